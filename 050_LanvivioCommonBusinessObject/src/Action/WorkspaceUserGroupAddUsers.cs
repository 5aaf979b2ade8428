using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that adds users to a group, together with a role array. Nothing here checks that the
    /// role array matches the users in length.
    /// </summary>
    [Serializable]
    public class WorkspaceUserGroupAddUsers : AbstractAction
    {
        /// <summary>
        /// The users
        /// </summary>
        private IWorkspaceUser[] users;

        /// <summary>
        /// The group member roles
        /// </summary>
        private string[] groupMemberRoles;

        /// <summary>
        /// Gets or sets the users
        /// </summary>
        public IWorkspaceUser[] Users
        {
            // Null until assigned, and the array is held by reference.
            get { return users; }
            set { users = value; }
        }

        /// <summary>
        /// Gets or sets the group member roles
        /// </summary>
        public string[] GroupMemberRoles
        {
            // Null until assigned; its length is not checked against Users.
            get { return groupMemberRoles; }
            set { groupMemberRoles = value; }
        }

        /// <summary>
        /// Initializes a new instance of the WorkspaceUserGroupAddUsers class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceUserGroupAddUsers(ObjectId id) : base(id)
        { }
    }
}
