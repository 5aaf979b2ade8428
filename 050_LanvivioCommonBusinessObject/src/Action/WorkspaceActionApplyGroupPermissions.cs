using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request that applies group permissions for one workspace group. The group is its only input.
    /// </summary>
    [Serializable]
    public class WorkspaceActionApplyGroupPermissions : AbstractAction
    {
        /// <summary>
        /// The workspace group
        /// </summary>
        private IWorkspaceUserGroup workspaceGroup;

        /// <summary>
        /// Gets or sets workspaceGroup
        /// </summary>
        public IWorkspaceUserGroup WorkspaceGroup
        {
            // Null until assigned, and the reference is stored without copying.
            get { return workspaceGroup; }
            set { workspaceGroup = value; }
        }

        /// <summary>
        /// Initializes a new instance of the WorkspaceActionApplyGroupPermissions class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public WorkspaceActionApplyGroupPermissions(ObjectId id) : base(id)
        { }
    }
}
