using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action to retieve the workspace locally for download.
    /// </summary>
    [Serializable]
    public class WorkspaceActionRetrieveWorkspaceForDownload : AbstractAction
    {
        #region Constructor
        /// <summary>
        /// Carries only the base id.
        /// </summary>
        public WorkspaceActionRetrieveWorkspaceForDownload(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
