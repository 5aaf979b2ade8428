using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that restores removed users to a group. The users are its only input.
    /// </summary>
    [Serializable]
    public class WorkspaceUserGroupUnRemoveUsers : AbstractAction
    {
        /// <summary>
        /// The users
        /// </summary>
        private IWorkspaceUser[] users;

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
        /// Initializes a new instance of the WorkspaceUserGroupUnRemoveUsers class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceUserGroupUnRemoveUsers(ObjectId id) : base(id)
        { }
    }
}
