/*
 * Tracks one document download: the workspace, id, name, size and version of the document are set
 * at construction, while Status, Percentage, DownloadPath, ErrorCode and ErrorMessage are filled
 * in through setters as the download proceeds. The constructor starts Status at InProgress,
 * registers the object in ObjectRegistry under the next region id to obtain its Id, and then calls
 * online(). createProxy copies only the document identity and the IRM flag into the proxy. The
 * changing values are returned instead by the action handlers that addHandlers maps to each
 * DownloadDocResponseAction type.
 */
using Lanvivio.Common;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Action;
using System;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public class DownloadDocumentResponse : AbstractBusinessObject, IDownloadDocumentResponse
    {
        #region Instance Variables

        /// <summary>
        /// The progress and result fields below are read and written only through their properties;
        /// no value is checked for range or format here.
        /// </summary>
        private string errorCode;
        private int percentage;
        private ProcessingStatus status;
        private string downloadPath;
     	private string documentId;
		private string workspaceId;
		private string documentName;
		private long documentSize;
		private string versionNumber;
        #endregion
        #region Constructors

        public DownloadDocumentResponse(string workspaceId, string documentId, string documentName, long documentSize, string versionNumber)
        {
            this.DocumentId = documentId;
            this.WorkspaceId = workspaceId;
            this.DocumentName = documentName;
            this.DocumentSize = documentSize;
            this.VersionNumber = versionNumber;
            // Status reads InProgress from construction until a setter changes it.
            this.Status = ProcessingStatus.InProgress;
            // The identity fields are assigned before registration, so the object is fully filled
            // when the registry receives it; the value that register returns becomes Id, which
            // createProxy later passes to the proxy.
            Id = ObjectRegistry.getInstance().register(ObjectRegistry.getInstance().NextRegionId, this);
            online();
        }
        #endregion
        #region Properties
        public string ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                errorCode = value;
            }
        }
        public int Percentage
        {
            get
            {
                return percentage;
            }
            set
            {
                percentage = value;
            }
        }
        public ProcessingStatus Status 
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }
        public string DownloadPath
        {
            get
            {
                return downloadPath;
            }
            set
            {
                downloadPath = value;
            }
        }

        /// <summary>
        /// Status, Percentage, DownloadPath, ErrorCode and ErrorMessage are not copied to the
        /// proxy; they are read through the handlers registered in addHandlers.
        /// </summary>
        override protected AbstractProxy createProxy() 
        { 
            DownloadDocumentResponseProxy proxy = new DownloadDocumentResponseProxy(Id);
            proxy.Id = this.Id;
            proxy.DocumentId = this.DocumentId;
            proxy.WorkspaceId = this.WorkspaceId;
            proxy.DocumentName = this.DocumentName;
            proxy.DocumentSize = this.DocumentSize;
            proxy.VersionNumber = this.VersionNumber;
            proxy.IsIRMProtected = this.IsIRMProtected;
            return proxy; 
        }
        public override ValueType DisplayStatus
        {
            get
            {
                // Reports Created regardless of Status or any other field.
                return ChangeStatus.Created;
            }
        }

        /// <summary>
        /// Document Id
        /// </summary>
		public string DocumentId 
		{
			get
			{
				return documentId;
			}
			set
			{
				documentId = value;
			}
		}
        /// <summary>
        /// Workspace Id
        /// </summary>
		public string WorkspaceId 
		{
			get
			{
				return workspaceId;
			}
			set
			{
				workspaceId = value;
			}
		}
        /// <summary>
        /// Document Name
        /// </summary>
		public string DocumentName 
		{
			get
			{
				return documentName;
			}
			set
			{
				documentName = value;
			}
		}
        /// <summary>
        /// Document Size
        /// </summary>
		public long DocumentSize 
		{
			get
			{
				return documentSize;
			}
			set
			{
				documentSize = value;
			}
		}
        /// <summary>
        /// Version Number
        /// </summary>
		public string VersionNumber 
		{
			get
			{
				return versionNumber;
			}
			set
			{
				versionNumber = value;
			}
		}
        #endregion
        
        #region Methods

        override protected void addHandlers()
		{
			// Each action type maps to a handler that returns the current value of one property,
			// so the caller gets a snapshot taken when the action is handled; there are five
			// mappings, one per progress value.
			addHandler(typeof( DownloadDocResponseActionDownloadPath ), new ActionHandler(handleDownloadPath ));
			addHandler(typeof( DownloadDocResponseActionErrorCode ), new ActionHandler(handleErrorCode ));
			addHandler(typeof( DownloadDocResponseActionPercentage ), new ActionHandler(handlePercentage ));
			addHandler(typeof( DownloadDocResponseActionStatus ), new ActionHandler(handleStatus ));
			addHandler(typeof( DownloadDocResponseActionErrorMessage ), new ActionHandler(handleErrorMessage ));
			}
        /// <summary>
        /// return DownloadPath
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
		private object handleDownloadPath(AbstractAction baseAction)
		{
			// The action argument is unused here and in the other handlers; only its type selected
			// this handler.
			return DownloadPath;
		}
        /// <summary>
        /// return ErrorCode
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
		private object handleErrorCode(AbstractAction baseAction)
		{
			return ErrorCode;
		}
        /// <summary>
        /// return Percentage
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
		private object handlePercentage(AbstractAction baseAction)
		{
			// Percentage is returned boxed as an int.
			return Percentage;
		}
        /// <summary>
        /// return Status
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
		private object handleStatus(AbstractAction baseAction)
		{
			// Status is returned boxed as its ProcessingStatus value.
			return Status;
		}
        #endregion

        /// <summary>
        /// Readable text of the error, next to ErrorCode.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Set when the downloaded document is IRM protected.
        /// </summary>
        public bool IsIRMProtected { get; set; }

        private object handleErrorMessage(AbstractAction baseAction)
        {
            // Null until a setter assigns it, since neither the constructor nor createProxy sets
            // ErrorMessage.
            return ErrorMessage;
        }
    }
}
