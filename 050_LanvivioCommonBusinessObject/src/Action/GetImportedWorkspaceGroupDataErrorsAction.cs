using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for data errors recorded while importing a workspace group. The group is its only
    /// input.
    /// </summary>
    [Serializable]
    public class GetImportedWorkspaceGroupDataErrorsAction : AbstractAction
    {
        /// <summary>
        /// the workspace user group instance
        /// </summary>
        private IWorkspaceUserGroup workspaceUserGroup;

        /// <summary>
        /// Gets or sets the workspace user group
        /// </summary>
        public IWorkspaceUserGroup WorkspaceUserGroup
        {
            // Null until assigned, and the reference is stored without copying.
            get { return workspaceUserGroup; }
            set { workspaceUserGroup = value; }
        }

        /// <summary>
        /// Initializes a new instance of the GetImportedWorkspaceGroupDataErrorsAction class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public GetImportedWorkspaceGroupDataErrorsAction(ObjectId id)
            : base(id)
        {
        }
    }
}
