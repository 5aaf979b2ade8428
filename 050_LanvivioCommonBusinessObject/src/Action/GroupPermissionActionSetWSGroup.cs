using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that assigns the workspace group of a group permission. The group goes in as an
    /// interface reference.
    /// </summary>
    [Serializable]
    public class GroupPermissionActionSetWSGroup : AbstractAction
    {
        /// <summary>
        /// The workspace user group
        /// </summary>
        private IWorkspaceUserGroup workspaceUserGroup;

        /// <summary>
        /// Gets or sets WorkspaceUserGroup
        /// </summary>
        public IWorkspaceUserGroup WorkspaceUserGroup
        {
            // Null until a caller assigns it, and the reference is stored without copying.
            get { return workspaceUserGroup; }
            set { workspaceUserGroup = value; }
        }

        /// <summary>
        /// Initializes a new instance of the GroupPermissionActionSetWSGroup class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public GroupPermissionActionSetWSGroup(ObjectId id): base(id)
        { }
    }
}
