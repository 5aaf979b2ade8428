using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Request for data errors recorded while importing a workspace user. The user is its only
    /// input.
    /// </summary>
    [Serializable]
    public class GetImportedWorkspaceUserDataErrorsAction : AbstractAction
    {
        /// <summary>
        /// the workspace user instance
        /// </summary>
        private IWorkspaceUser workspaceUser;

        /// <summary>
        /// Gets or sets the workspace user 
        /// </summary>
        public IWorkspaceUser WorkspaceUser
        {
            // Null until assigned, and the reference is stored without copying.
            get { return workspaceUser; }
            set { workspaceUser = value; }
        }

        /// <summary>
        /// Initializes a new instance of the GetImportedWorkspaceUserDataErrorsAction class
        /// </summary>
        /// <param name="id">The unique identifier of action</param>
        public GetImportedWorkspaceUserDataErrorsAction(ObjectId id)
            : base(id)
        {
        }
    }
}
