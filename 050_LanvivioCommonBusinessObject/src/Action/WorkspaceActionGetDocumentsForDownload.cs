using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform to Get documents of a workspace.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetDocumentsForDownload : AbstractAction
    {        
        /// <summary>
        /// Parameters that choose which documents are returned for download.
        /// </summary>
        public DocumentParameter DocumentInfoParameter { get; set; }
        public WorkspaceActionGetDocumentsForDownload(ObjectId id) : base(id)
        {
        }
    }
}
