using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request asking for the applied permission state of content for one workspace group. It
    /// carries no data beyond the action id and the group to ask about.
    /// </summary>
    [Serializable]
    public class ContentActionGetPermissionApplied : AbstractAction
    {
        /// <summary>
        /// Gets sets workspaceGroup
        /// </summary>
        public IWorkspaceUserGroup WorkspaceGroup
        {
            // Returns the field as stored; it is null until a caller assigns a group.
            get { return workspaceGroup; }
            set { workspaceGroup = value; }
        }

        /// <summary>
        /// Initializes a new instance of the ContentActionGetPermissionApplied class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public ContentActionGetPermissionApplied(ObjectId id) : base(id)
        {}

        /// <summary>
        /// The IWorkspaceUserGroup interface to get the workspace group
        /// </summary>
        private IWorkspaceUserGroup workspaceGroup;
    }
}
