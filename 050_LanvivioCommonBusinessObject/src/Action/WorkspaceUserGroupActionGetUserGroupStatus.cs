using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for a user's status within a group. The user is its only input.
    /// </summary>
    [Serializable]
    public class WorkspaceUserGroupActionGetUserGroupStatus : AbstractAction
    {
        /// <summary>
        /// The workspace user
        /// </summary>
        private IWorkspaceUser user;

        /// <summary>
        /// Gets or sets the users
        /// </summary>
        public IWorkspaceUser User
        {
            // Null until assigned, and the reference is stored without copying.
            get { return user; }
            set { user = value; }
        }

        /// <summary>
        /// Initializes a new instance of the WorkspaceUserGroupActionGetUserGroupStatus class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceUserGroupActionGetUserGroupStatus(ObjectId id) : base(id)
        { }
    }
}
