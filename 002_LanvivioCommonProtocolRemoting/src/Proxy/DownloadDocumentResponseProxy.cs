using System;
using Action = Lanvivio.Common.BusinessObject.Action;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    /// <summary>
    /// Mixes two kinds of member: the progress properties ask the back end on each read, while the
    /// document fields live only in this object.
    /// </summary>
    [System.Serializable]
    public class DownloadDocumentResponseProxy : AbstractProxy, Lanvivio.Common.BusinessObject.Interface.IDownloadDocumentResponse
    {

        private string documentId;
        private string workspaceId;
        private string documentName;
        private long documentSize;
        private string versionNumber;
        private bool isIRMProtected;

        public DownloadDocumentResponseProxy(Lanvivio.Common.BusinessObject.ObjectId id) : base(id) { }

        #region IDownloadDocumentResponse Members

        /// <summary>
        /// Gets the error code.
        /// </summary>
        /// <value>The error code.</value>
        public string ErrorCode
        {
            get
            {
                // A new request per read, so ErrorCode can change between two reads while a
                // download runs.
                Action.DownloadDocResponseActionErrorCode request = new Action.DownloadDocResponseActionErrorCode(this.Id);
                return (string)this.send(request);
            }
        }

        /// <summary>
        /// Gets the progress.
        /// </summary>
        /// <value>The progress.</value>
        public int Percentage
        {
            get
            {
                Action.DownloadDocResponseActionPercentage request = new Action.DownloadDocResponseActionPercentage(this.Id);
                return (int)this.send(request);
            }

        }

        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <value>The status.</value>
        public ProcessingStatus Status
        {
            get
            {
                Action.DownloadDocResponseActionStatus request = new Action.DownloadDocResponseActionStatus(this.Id);
                // Unboxing to ProcessingStatus needs the reply to be that enum or its underlying
                // type; null throws.
                return (ProcessingStatus)this.send(request);
            }

        }

        /// <summary>
        /// Gets the download path.
        /// </summary>
        /// <value>The download path.</value>
        public string DownloadPath
        {
            get
            {
                Action.DownloadDocResponseActionDownloadPath request = new Action.DownloadDocResponseActionDownloadPath(this.Id);
                return (string)this.send(request);
            }
        }

        /// <summary>
        /// Gets or sets the document id.
        /// </summary>
        /// <value>The document id.</value>
        public string DocumentId
        {
            // The fields from here on are local: setting them sends nothing, and the back end's
            // copy is never read.
            get { return documentId; }
            set { documentId = value; }
        }

        /// <summary>
        /// Gets or sets the work space id.
        /// </summary>
        /// <value>The work space id.</value>
        public string WorkspaceId
        {
            get { return workspaceId; }
            set { workspaceId = value; }
        }

        /// <summary>
        /// Gets or sets the name of the document.
        /// </summary>
        /// <value>The name of the document.</value>
        public string DocumentName
        {
            get { return documentName; }
            set { documentName = value; }
        }

        /// <summary>
        /// Gets or sets the size of the document.
        /// </summary>
        /// <value>The size of the document.</value>
        public long DocumentSize
        {
            get { return documentSize; }
            set { documentSize = value; }
        }

        /// <summary>
        /// Gets or sets the version number.
        /// </summary>
        /// <value>The version number.</value>
        public string VersionNumber
        {
            get { return versionNumber; }
            set { versionNumber = value; }
        }
        #endregion

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage
        {
            get
            {
                Action.DownloadDocResponseActionErrorMessage request = new Action.DownloadDocResponseActionErrorMessage(this.Id);
                return (string)this.send(request);
            }
        }

        /// <summary>
        /// Gets or sets whether the document is IRM protected.
        /// </summary>
        public bool IsIRMProtected
        {
            get { return isIRMProtected; }
            set { isIRMProtected = value; }
        }
    }
}
