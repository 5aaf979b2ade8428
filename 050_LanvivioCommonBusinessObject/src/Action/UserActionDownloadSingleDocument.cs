using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    using IRISinterface = Lanvivio.Common.BusinessObject.Interface;
    /// <summary>
    /// Represents the action to perform to download single document.
    /// </summary>
    [Serializable]
    public class UserActionDownloadSingleDocument : AbstractAction
    { 
        /// <summary>
        /// Carries a response already obtained, so the handler can write the document without
        /// fetching it again.
        /// </summary>
        public UserActionDownloadSingleDocument(ObjectId id) : base(id)
        { }

        public IRISinterface.IDownloadDocumentResponse DownloadDocumentResponse { get; set; }

        /// <summary>
        /// Destination folder on the local machine for the downloaded document.
        /// </summary>
        public string FolderPath { get; set; }
    }
}
