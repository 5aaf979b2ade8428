using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that assigns the workspace user of a user permission. The user goes in as an
    /// interface reference.
    /// </summary>
    [Serializable]
    public class UserPermissionActionSetWSUser : AbstractAction
    {
        /// <summary>
        /// The workspace user
        /// </summary>
        private IWorkspaceUser workspaceUser;

        /// <summary>
        /// Gets or sets WorkspaceUser
        /// </summary>
        public IWorkspaceUser WorkspaceUser
        {
            // Null until a caller assigns it, and the reference is stored without copying.
            get { return workspaceUser; }
            set { workspaceUser = value; }
        }

        /// <summary>
        /// Initializes a new instance of the UserPermissionActionSetWSUser class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public UserPermissionActionSetWSUser(ObjectId id) : base(id)
        { }
    }
}
