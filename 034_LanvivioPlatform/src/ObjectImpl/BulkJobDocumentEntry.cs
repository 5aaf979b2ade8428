/*
 * Holds the state of one document within a bulk job and answers remote queries about it through a
 * table of action handlers. The constructor registers the object in the object registry to get its
 * Id, and createProxy gives that same Id to the proxy. Each action type registered in addHandlers
 * maps to one handle method, which checks the action's type and then reads or writes a property.
 * When the type does not match, getters fall back to a default value and setters return false.
 * Progress, timing, paths, comments and protection flags are plain settable properties.
 * PercentageComplete, TimeRemaining and Run are virtual and do nothing or return zero in this base
 * class.
 */
using System;
using Lanvivio.Common.BusinessObject.BaseInterface;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.ObjectImpl
{
	/// <summary>
	/// Marked serializable so the entry's fields, including the referenced document, parent and
	/// context, can be serialized; each referenced type must itself be serializable for that to
	/// succeed.
	/// </summary>
	[Serializable]
	public abstract class BulkJobDocumentEntry : AbstractBusinessObject, IBulkJobDocumentEntry
	{
	#region Members
		/// <summary>
		/// The document this entry refers to; IsIRMProtectedDocument and IsSuspiciousFileType cast
		/// it to AbstractDocument and delegate their checks to it.
		/// </summary>
		private IDocument document;
		/// <summary>
		/// The bulk job entry that owns this document entry, returned by handleGetParent.
		/// </summary>
		private IBulkJobEntry parent;
		private BulkOperationStatus status;
		private Context context;
		/// <summary>
		/// Byte count reported through BytesDownloaded; nothing in this class updates it, so a
		/// derived entry or caller has to set it.
		/// </summary>
		private long bytesDownloaded;
		/// <summary>
		/// DateTime.MinValue marks a time that has not been set; the time getters also return
		/// MinValue for a mismatched action, so a caller cannot tell the two cases apart.
		/// </summary>
		private DateTime startTime = DateTime.MinValue;
		private DateTime endTime = DateTime.MinValue;
		/// <summary>
		/// Paths and text start as empty strings rather than null, so their getters return
		/// string.Empty until something assigns them.
		/// </summary>
		private string localFilePath = string.Empty;
		private string localFilePathForView = string.Empty;
		private string metadataFilePath = string.Empty;
		/// <summary>
		/// Both flags are read and written remotely through the paired get and set handlers.
		/// </summary>
		private bool isUserResponseRequired;
		private bool overwriteActiveFile;
		private string comment = string.Empty;
		private string errorcode = string.Empty;
		private bool implicitlyAddedComment;
        private bool isFilepathTruncated;
        #endregion Members

        /// <summary>
        /// Binds each action type to the method that serves it. Only three handlers change
        /// anything: SetUserResponseRequired, SetOverwriteActiveFile and ActionRun. The IRM and
        /// suspicious-file checks call into the document instead of reading a field.
        /// </summary>
        protected override void addHandlers()
        {
            addHandler(typeof(BulkJobDocumentEntryGetDocument), new ActionHandler(handleGetDocument));
            addHandler(typeof(BulkJobDocumentEntryGetParent), new ActionHandler(handleGetParent));
            addHandler(typeof(BulkJobDocumentEntryGetStatus), new ActionHandler(handleGetStatus));
            addHandler(typeof(BulkJobDocumentEntryGetPercentageComplete), new ActionHandler(handleGetPercentageComplete));
            addHandler(typeof(BulkJobDocumentEntryGetBytesDownloaded), new ActionHandler(handleGetBytesDownloaded));
            addHandler(typeof(BulkJobDocumentEntryGetTimeRemaining), new ActionHandler(handleGetTimeRemaining));
            addHandler(typeof(BulkJobDocumentEntryGetStartTime), new ActionHandler(handleGetStartTime));
            addHandler(typeof(BulkJobDocumentEntryGetEndTime), new ActionHandler(handleGetEndTime));
            addHandler(typeof(BulkJobDocumentEntryActionRun), new ActionHandler(handleActionRun));
            addHandler(typeof(BulkJobDocumentEntryGetLocalPath), new ActionHandler(handleGetLocalPath));
            addHandler(typeof(BulkJobDocumentEntryGetLocalPathForView), new ActionHandler(handleGetLocalPathForView));
            addHandler(typeof(BulkJobDocumentEntryGetComment), new ActionHandler(handleGetComment));
            addHandler(typeof(BulkJobDocumentEntryGetErrorCode), new ActionHandler(handleGetErrorCode));
            addHandler(typeof(BulkJobDocumentEntryGetUserResponseRequired), new ActionHandler(handleGetUserResponseRequired));
            addHandler(typeof(BulkJobDocumentEntrySetUserResponseRequired), new ActionHandler(handleSetUserResponseRequired));
            addHandler(typeof(BulkJobDocumentEntryGetOverwriteActiveFile), new ActionHandler(handleGetOverwriteActiveFile));
            addHandler(typeof(BulkJobDocumentEntrySetOverwriteActiveFile), new ActionHandler(handleSetOverwriteActiveFile));
            addHandler(typeof(BulkJobDocumentEntryIsIRMProtected), new ActionHandler(handleIsIRMProtectedDocument));
            addHandler(typeof(BulkJobDocumentEntryIsSuspiciousFileType), new ActionHandler(handleIsSuspiciousFileType));
            addHandler(typeof(BulkJobDocumentEntryGetPasswordProtectedFile), new ActionHandler(handleGetPasswordProtectedFile));
            addHandler(typeof(BulkJobDocumentEntryGetPasswordProtectedMicrosoftFile), new ActionHandler(handleGetPasswordProtectedMicrosoftFile));
            
        }

        /// <summary>
        /// Tests only that the action is non-null rather than checking its type, so any non-null
        /// action runs the check; a null action yields false.
        /// </summary>
        private Object handleIsSuspiciousFileType(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return IsSuspiciousFileType();
            }
            return false;
        }
        /// <summary>
        /// Same shape as handleIsSuspiciousFileType: any non-null action triggers the document's
        /// IRM check, and null yields false.
        /// </summary>
        private Object handleIsIRMProtectedDocument(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return IsIRMProtectedDocument();
            }
            return false;
        }

        /// <summary>
        /// The as-cast means a mismatched action leaves the flag untouched and returns false. On a
        /// match the action's value is copied and true is returned; for example, an action carrying
        /// true sets IsUserResponseRequired to true and the caller receives true.
        /// </summary>
        private Object handleSetUserResponseRequired(AbstractAction baseAction)
        {
            bool result = false;
            BulkJobDocumentEntrySetUserResponseRequired action = baseAction as BulkJobDocumentEntrySetUserResponseRequired;
            if (action != null)
            {
                result = true;
                this.IsUserResponseRequired = action.IsUserResponseRequired;
            }
            return result;
        }

        /// <summary>
        /// Same pattern applied to OverwriteActiveFile; it goes through the virtual setter, so a
        /// derived override of that setter also runs.
        /// </summary>
        private Object handleSetOverwriteActiveFile(AbstractAction baseAction)
        {
            bool result = false;
            BulkJobDocumentEntrySetOverwriteActiveFile action = baseAction as BulkJobDocumentEntrySetOverwriteActiveFile;
            if (action != null)
            {
                result = true;
                this.OverwriteActiveFile = action.OverwriteActiveFile;
            }
            return result;
        }

        /// <summary>
        /// Getters share one shape: return the property when the action matches its type, else the
        /// type's default, here false.
        /// </summary>
        private object handleGetUserResponseRequired(AbstractAction baseAction)
        {
            bool result = false;
            if (baseAction is BulkJobDocumentEntryGetUserResponseRequired)
            {
                result = this.IsUserResponseRequired;
            }
            return result;
        }

        private object handleGetOverwriteActiveFile(AbstractAction baseAction)
        {
            bool result = false;
            if (baseAction is BulkJobDocumentEntryGetOverwriteActiveFile)
            {
                result = this.OverwriteActiveFile;
            }
            return result;
        }

        private Object handleGetDocument(AbstractAction baseAction)
        {
            IDocument result = null;
            if (baseAction is BulkJobDocumentEntryGetDocument)
            {
                result = this.Document;
            }
            return result;
        }

        private Object handleGetParent(AbstractAction baseAction)
        {
            IBulkJobEntry result = null;
            if (baseAction is BulkJobDocumentEntryGetParent)
            {
                result = this.Parent;
            }
            return result;
        }

        /// <summary>
        /// default(BulkOperationStatus) is the enum's zero value, returned when the action type
        /// does not match.
        /// </summary>
        private Object handleGetStatus(AbstractAction baseAction)
        {
            BulkOperationStatus result = default(BulkOperationStatus);
            if (baseAction is BulkJobDocumentEntryGetStatus)
            {
                result = this.Status;
            }
            return result;
        }

        /// <summary>
        /// Reads the virtual PercentageComplete, so the value comes from the derived class; the
        /// base version is always 0.
        /// </summary>
        private Object handleGetPercentageComplete(AbstractAction baseAction)
        {
            int result = 0;
            if (baseAction is BulkJobDocumentEntryGetPercentageComplete)
            {
                result = this.PercentageComplete;
            }
            return result;
        }

        private Object handleGetBytesDownloaded(AbstractAction baseAction)
        {
            long result = 0;
            if (baseAction is BulkJobDocumentEntryGetBytesDownloaded)
            {
                result = this.BytesDownloaded;
            }
            return result;
        }

        /// <summary>
        /// TimeRemaining is virtual and 0 in this class; the value is returned boxed as a long.
        /// </summary>
        private Object handleGetTimeRemaining(AbstractAction baseAction)
        {
            long result = 0;
            if (baseAction is BulkJobDocumentEntryGetTimeRemaining)
            {
                result = this.TimeRemaining;
            }
            return result;
        }

        private Object handleGetStartTime(AbstractAction baseAction)
        {
            DateTime result = DateTime.MinValue;
            if (baseAction is BulkJobDocumentEntryGetStartTime)
            {
                result = this.StartTime;
            }
            return result;
        }

        private Object handleGetEndTime(AbstractAction baseAction)
        {
            DateTime result = DateTime.MinValue;
            if (baseAction is BulkJobDocumentEntryGetEndTime)
            {
                result = this.EndTime;
            }
            return result;
        }

        /// <summary>
        /// Calls Run synchronously with a null argument and returns true once Run returns. An
        /// exception from Run propagates to the caller rather than turning into false.
        /// </summary>
        private Object handleActionRun(AbstractAction baseAction)
        {
            bool result = false;
            if (baseAction is BulkJobDocumentEntryActionRun)
            {
                result = true;
                this.Run(null);
            }
            return result;
        }

        /// <summary>
        /// Returns the virtual LocalFilePath, so remote callers see whatever a derived override
        /// produces.
        /// </summary>
        private Object handleGetLocalPath(AbstractAction baseAction)
        {
            string result = string.Empty;
            if (baseAction is BulkJobDocumentEntryGetLocalPath)
            {
                result = this.LocalFilePath;
            }
            return result;
        }

        private Object handleGetLocalPathForView(AbstractAction baseAction)
        {
            string result = string.Empty;
            if (baseAction is BulkJobDocumentEntryGetLocalPathForView)
            {
                result = this.LocalFilePathForView;
            }
            return result;
        }

        private Object handleGetPasswordProtectedFile(AbstractAction baseAction)
        {
            bool result = false;
            if (baseAction is BulkJobDocumentEntryGetPasswordProtectedFile)
            {
                result = this.IsPasswordProtectedDocument;
            }
            return result;
        }


        /// <summary>
        /// Serves the Microsoft-file action from IsFilePasswordProtectedDocument, while
        /// handleGetPasswordProtectedFile reads IsPasswordProtectedDocument; the two flags are set
        /// independently.
        /// </summary>
        private Object handleGetPasswordProtectedMicrosoftFile(AbstractAction baseAction)
        {
            bool result = false;
            if (baseAction is BulkJobDocumentEntryGetPasswordProtectedMicrosoftFile)
            {
                result = this.IsFilePasswordProtectedDocument;
            }
            return result;
        }

        private Object handleGetComment(AbstractAction baseAction)
        {
            string result = string.Empty;
            if (baseAction is BulkJobDocumentEntryGetComment)
            {
                result = this.Comment;
            }
            return result;
        }

        private Object handleGetErrorCode(AbstractAction baseAction)
        {
            string result = string.Empty;
            if (baseAction is BulkJobDocumentEntryGetErrorCode)
            {
                result = this.ErrorCode;
            }
            return errorcode;
        }

		#region Constructors
		/// <summary>
		/// Id comes from the registry's register call, which takes NextRegionId and this instance.
		/// createProxy copies this Id, so registration has to happen before any proxy is created.
		/// online() runs only after registration.
		/// </summary>
		public BulkJobDocumentEntry()
		{
			Id = ObjectRegistry.getInstance().register(ObjectRegistry.getInstance().NextRegionId, this);
			online();
		}
		#endregion Constructors

		#region IBulkJobDocumentEntry Members
		public IDocument Document
		{
			get { return document; }
			set { document = value; }
		}
		public IBulkJobEntry Parent
		{
			get { return parent; }
			set { parent = value; }
		}
		public BulkOperationStatus Status
		{
			get { return status; }
			set { status = value; }
		}
		public Context Context
		{
			get { return context; }
			set { context = value; }
		}

		/// <summary>
		/// The base value is a constant 0; a derived entry has to override it to report anything
		/// else.
		/// </summary>
		public virtual int PercentageComplete
		{
			get { return 0; }
		}

		public long BytesDownloaded
		{
			get { return bytesDownloaded; }
			set { bytesDownloaded = value; }
		}

		/// <summary>
		/// Constant 0 here, just like PercentageComplete, until a derived class overrides it.
		/// </summary>
		public virtual long TimeRemaining
		{
			get { return 0; }
		}

		public DateTime StartTime
		{
			get { return startTime; }
			set { startTime = value; }
		}

		public DateTime EndTime
		{
			get { return endTime; }
			set { endTime = value; }
		}

		/// <summary>
		/// Virtual, so a derived entry can compute the path while handleGetLocalPath still serves
		/// it unchanged.
		/// </summary>
		public virtual string LocalFilePath
		{
			get { return localFilePath; }
			set { localFilePath = value; }
		}

		public virtual string LocalFilePathForView
		{
			get { return localFilePathForView; }
			set { localFilePathForView = value; }
		}

		public virtual string MetadataFilePath
		{
			get { return metadataFilePath; }
			set { metadataFilePath = value; }
		}
        
        public virtual string Comment
		{
			get { return comment; }
			set { comment = value; }
		}

		public virtual string ErrorCode
		{
			get { return errorcode; }
			set { errorcode = value; }
		}

		public virtual bool IsUserResponseRequired
		{
			get { return isUserResponseRequired; }
			set { isUserResponseRequired = value; }
		}

		public virtual bool OverwriteActiveFile
		{
			get { return overwriteActiveFile; }
			set { overwriteActiveFile = value; }
		}

		public virtual bool ImplicitlyAddedComment
		{
			get { return implicitlyAddedComment; }
			set { implicitlyAddedComment = value; }
		}

		/// <summary>
		/// Does nothing in this base class; handleActionRun always passes null as the argument.
		/// </summary>
		public virtual void Run(Object thisDoesNothing)
		{
		}
		#endregion IBulkJobDocumentEntry Members

		#region IBusinessObject Members
		/// <summary>
		/// Passes the Id to the proxy's constructor and then assigns it again to the proxy's Id
		/// property, so the proxy carries the same Id as this object's registry entry.
		/// </summary>
		protected override AbstractProxy createProxy()
		{
			BulkJobDocumentEntryProxy _proxy = new BulkJobDocumentEntryProxy(this.Id);
			_proxy.Id = this.Id;
			return _proxy;
		}

		/// <summary>
		/// Reports a fixed ChangeStatus.Enumerated, boxed as a ValueType, whatever the entry's
		/// Status is.
		/// </summary>
		public override ValueType DisplayStatus
		{
			get { return Common.ChangeStatus.Enumerated; }
		}

      public Boolean IsFilepathTruncated
        {
            get { return isFilepathTruncated; }
            set { isFilepathTruncated = value; }
        }
        #endregion IBusinessObject Members
        #region Password Protected File
      

        /// <summary>
        /// This method returns true if file is IRM protected
        /// </summary>
        public Boolean IsIRMProtectedDocument()
        {
            // Casts Document to AbstractDocument and delegates the check to it, so the entry's
            // document must be an AbstractDocument.
            return (this.Document as AbstractDocument).IsIRMProtectedDocument();
        }


        /// <summary>
        /// This method returns true if file is suspicious file type
        /// </summary>
        public Boolean IsSuspiciousFileType()
        {
            // Delegates to the document in the same way as IsIRMProtectedDocument, with the same
            // requirement that Document be an AbstractDocument.
            return (this.Document as AbstractDocument).IsSuspiciousFileType();
        }

        #endregion Password Protected File

        /// <summary>
        /// Gets or sets whether the file is password protected
        /// </summary>
        public Boolean IsPasswordProtectedDocument { get; set; }

        /// <summary>
        /// Gets or sets whether the Microsoft file is password protected
        /// </summary>
        public Boolean IsFilePasswordProtectedDocument { get; set; }

    }
}
