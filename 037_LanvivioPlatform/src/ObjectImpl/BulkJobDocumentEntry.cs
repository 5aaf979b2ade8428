using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject;
using System.Collections.Generic;
using Lanvivio.Common;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// This class represent each LineItem (document operation) that happens in a bulk job.
    /// </summary>
    [Serializable()]
    public abstract class BulkJobDocumentEntry : AbstractBusinessObject, IBulkJobDocumentEntry
    {
        /// <summary>
        /// Associated Byte range File List
        /// </summary>
        private List<string> byteRangeTempFiles = new List<string>();
        /// <summary>
        /// The Document associated with this line item
        /// </summary>
        private IDocument document = null;

        /// <summary>
        /// The Parent (Bulk Job) of this Line Item
        /// </summary>
        private IBulkJobEntry parent = null;

        /// <summary>
        /// The status of the action happening on this Rep.
        /// </summary>
        private BulkOperationStatus status;

        /// <summary>
        /// The Context (Session) associated with this line item
        /// </summary>
        private Context context = null;

        /// <summary>
        ///The date and time when this line item was started processing
        /// </summary>
        private DateTime startTime = DateTime.MinValue;

        /// <summary>
        ///The date and time when this line item was stopped processing, maybe due to completion/termination/failure
        /// </summary>
        private DateTime endTime = DateTime.MinValue;

        /// <summary>
        ///The path of the local file where the actions which this line item stands for is to be performed
        /// </summary>
        private string localFilePath = string.Empty;

        /// <summary>
        /// This path is separate from localFilePath and starts empty until something asks to view
        /// the file.
        /// </summary>
        private string localFilePathForView = string.Empty; // Requested for View the file.

        /// <summary>
        ///The metadata/layer file path
        /// </summary>
        private string metadataFilePath = string.Empty;

        /// <summary>
        /// The Bytes downloaded/uploaded so far as part of the action
        /// </summary>
        private long bytesDownloaded = 0;

        /// <summary>
        /// The comment associated with this comment.
        /// </summary>
        private string comment = string.Empty;

        /// <summary>
        /// The errorcode returned from server.
        /// </summary>
        private string errorcode = string.Empty;

        /// <summary>
        /// If the user response is Required for the bulk operation.
        /// If web prompts to chose create reviision or create new file. Set this true  
        /// </summary>
        private bool isUserResponseRequired = false;

        /// <summary>
        /// Condition to Overwrite active file with deactivated file.
        /// If support users wants to put a deactivated file to active. set this true
        /// In checkout operation, user chose yes to active the deactivated file.   
        /// </summary>    
        private bool overwriteActiveFile = false;

        /// <summary>
        /// The flag starts false and is only changed through ImplicitlyAddedComment. No remote
        /// action in this class sets it.
        /// </summary>
        private bool implicitlyAddedComment = false;
        public BulkJobDocumentEntry()
        {
            // The registry assigns the Id before anything else runs, so it must come first;
            // createProxy and the remote handlers address this entry by that Id.
            Id = ObjectRegistry.getInstance().register(ObjectRegistry.getInstance().NextRegionId, this);
            // online() runs only after the Id is registered, so this entry is already reachable
            // through the registry when it goes online.
            online();
        }

        /// <summary>
        /// ByteRangeTempFiles
        /// <summary>
        public List<string> ByteRangeTempFiles
        {
            // The live list is returned, not a copy, so callers that add or remove temp file paths
            // change this entry's list directly.
            get
            {
                return byteRangeTempFiles;
            }
            // The setter accepts null, and a null list replaces the empty list created at
            // construction.
            set
            {
                byteRangeTempFiles = value;
            }
        }

        /// <summary>
        /// Document
        /// <summary>
        public IDocument Document
        {
            get
            {
                return document;
            }

            set
            {
                document = value;
            }
        }

        /// <summary>
        /// Gets a value indicating the bulk job this line item works for.
        /// </summary>
        public IBulkJobEntry Parent
        {
            get
            {
                return parent;
            }

            set
            {
                parent = value;
            }
        }

        /// <summary>
        ///  Gets a value indicating the status of the line item.
        /// </summary>
        public BulkOperationStatus Status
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

        /// <summary>
        /// Context
        /// </summary>
        public Context Context
        {
            get
            {
                return context;
            }
            set
            {
                context = value;
            }
        }

        /// <summary>
        /// The percenatage of the upload/download done.
        /// </summary>
        public virtual int PercentageComplete
        {
            // The base entry reports no progress. Derived entries override this to report their
            // real percentage.
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The bytes downloaded/uploaded so far as part of teh action.
        /// </summary>
        public long BytesDownloaded
        {
            get
            {
                return bytesDownloaded; ;
            }
            set
            {
                bytesDownloaded = value;
            }
        }

        /// <summary>
        /// Time Remaining
        /// </summary>
        public virtual long TimeRemaining
        {
            // The base entry reports no estimate. Derived entries override this with their own
            // estimate.
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// StartTime
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                return startTime;
            }

            set
            {
                startTime = value;
            }
        }

        /// <summary>
        /// EndTime
        /// </summary>
        public DateTime EndTime
        {
            get
            {
                return endTime;
            }
            set
            {
                endTime = value;
            }
        }

        /// <summary>
        /// LocalFilePath
        /// </summary>
        public virtual string LocalFilePath
        {
            get
            {
                return localFilePath;
            }
            set
            {
                localFilePath = value;
            }
        }

        /// <summary>
        /// LocalFilePathForView
        /// </summary>
        public virtual string LocalFilePathForView
        {
            get
            {
                return localFilePathForView;
            }
            set
            {
                localFilePathForView = value;
            }
        }

        /// <summary>
        /// LayerFilePath
        /// </summary>
        public virtual string MetadataFilePath
        {
            get
            {
                return metadataFilePath;
            }
            set
            {
                metadataFilePath = value;
            }
        }

        /// <summary>
        /// Comment
        /// </summary>
        public virtual string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                comment = value;
            }
        }

        /// <summary>
        /// ErrorCode Failed from Server.
        /// </summary>
        public virtual string ErrorCode
        {
            get
            {
                return errorcode;
            }
            set
            {
                errorcode = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user is required to 
        /// respond or the system can decide the responses while 
        /// performing the file operation
        /// </summary>
        public virtual bool IsUserResponseRequired
        {
            get
            {
                return isUserResponseRequired;
            }
            set
            {
                isUserResponseRequired = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether to overwrite a deactivated file in an
        /// active file overwrite operation
        /// </summary>
        public virtual bool OverwriteActiveFile
        {
            get
            {
                return overwriteActiveFile;
            }
            set
            {
                overwriteActiveFile = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the comment was added implicitly
        /// </summary>
        public virtual bool ImplicitlyAddedComment
        {
            get
            {
                return implicitlyAddedComment;
            }
            set
            {
                implicitlyAddedComment = value;
            }
        }

        /// <summary>
        /// Performs the job operations on the rep.
        /// </summary>
        public virtual void Run(object thisDoesNothing)
        {
        }

        /// <summary>
        /// Each proxy carries this entry's registry Id, so remote calls made through it are routed
        /// back to this instance.
        /// </summary>
        protected override Lanvivio.Common.Protocol.Remoting.Proxy.AbstractProxy createProxy()
        {
            // The Id is passed to the constructor and then assigned again to proxy.Id. The second
            // assignment keeps the proxy's Id equal to this entry's Id whatever the constructor
            // does with it.
            AbstractProxy proxy = new BulkJobDocumentEntryProxy(Id);
            proxy.Id = Id;
            return proxy;
        }

        /// <summary>
        /// DisplayStatus
        /// </summary>
        public override ValueType DisplayStatus { get { return ChangeStatus.NotChanged; } }
        /// <summary>
        /// Every remote query or command type maps to exactly one handler here. A new property
        /// exposed remotely needs both an action type and a registration in this list.
        /// </summary>
        protected override void addHandlers()
        {
            addHandler(typeof(BulkJobDocumentEntryGetDocument), handleGetDocument);
            addHandler(typeof(BulkJobDocumentEntryGetParent), handleGetParent);
            addHandler(typeof(BulkJobDocumentEntryGetStatus), handleGetStatus);
            addHandler(typeof(BulkJobDocumentEntryGetPercentageComplete), handleGetPercentageComplete);
            addHandler(typeof(BulkJobDocumentEntryGetBytesDownloaded), handleGetBytesDownloaded);
            addHandler(typeof(BulkJobDocumentEntryGetTimeRemaining), handleGetTimeRemaining);
            addHandler(typeof(BulkJobDocumentEntryGetStartTime), handleGetStartTime);
            addHandler(typeof(BulkJobDocumentEntryGetEndTime), handleGetEndTime);
            addHandler(typeof(BulkJobDocumentEntryActionRun), handleActionRun);
            addHandler(typeof(BulkJobDocumentEntryGetLocalPath), handleGetLocalPath);
            addHandler(typeof(BulkJobDocumentEntryGetLocalPathForView), handleGetLocalPathForView);
            addHandler(typeof(BulkJobDocumentEntryGetComment), handleGetComment);
            addHandler(typeof(BulkJobDocumentEntryGetErrorCode), handleGetErrorCode);
            addHandler(typeof(BulkJobDocumentEntryGetUserResponseRequired), handleGetUserResponseRequired);
            addHandler(typeof(BulkJobDocumentEntrySetUserResponseRequired), handleSetUserResponseRequired);
            addHandler(typeof(BulkJobDocumentEntryGetOverwriteActiveFile), handleGetOverwriteActiveFile);
            addHandler(typeof(BulkJobDocumentEntrySetOverwriteActiveFile), handleSetOverwriteActiveFile);
            addHandler(typeof(BulkJobDocumentEntryIsIRMProtected), handleIsIRMProtectedDocument);
            addHandler(typeof(BulkJobDocumentEntryIsSuspiciousFileType), handleIsSuspiciousFileType);
            addHandler(typeof(BulkJobDocumentEntryGetPasswordProtectedFile), handleGetPasswordProtectedFile);
            addHandler(typeof(BulkJobDocumentEntryGetPasswordProtectedMicrosoftFile), handleGetPasswordProtectedMicrosoftFile);
        }
        private object handleIsSuspiciousFileType(AbstractAction baseAction)
        {
            // Any non-null action triggers the check, whatever its type. Only a null action gets
            // the fallback of false.
            if (baseAction != null)
                return IsSuspiciousFileType();
            else
                return false;
        }
        private object handleIsIRMProtectedDocument(AbstractAction baseAction)
        {
            // As with the suspicious-type handler, only a null action returns false. Any other
            // action runs the IRM check and can throw if Document is not an AbstractDocument.
            if (baseAction != null)
                return IsIRMProtectedDocument();
            else
                return false;
        }
        /// <summary>
        /// This is one of only two handlers that change state. It returns true when the value was
        /// applied and false when the action is not of the expected type, in which case nothing
        /// changes.
        /// </summary>
        private object handleSetUserResponseRequired(AbstractAction baseAction)
        {
            bool ret = false;

            BulkJobDocumentEntrySetUserResponseRequired action = baseAction as BulkJobDocumentEntrySetUserResponseRequired;
            if (action != null)
            {
                ret = true;
                IsUserResponseRequired = action.IsUserResponseRequired;
            }
            return ret;
        }

        /// <summary>
        /// As with the user-response setter, a mismatched action type leaves OverwriteActiveFile
        /// untouched and returns false.
        /// </summary>
        private object handleSetOverwriteActiveFile(AbstractAction baseAction)
        {
            bool ret = false;

            BulkJobDocumentEntrySetOverwriteActiveFile action = baseAction as BulkJobDocumentEntrySetOverwriteActiveFile;
            if (action != null)
            {
                ret = true;
                OverwriteActiveFile = action.OverwriteActiveFile;
            }
            return ret;
        }
        /// <summary>
        /// The getters below share one pattern. When the action type does not match, they return a
        /// neutral default (false, 0, null, empty string, DateTime.MinValue or NotSubmitted) rather
        /// than throwing.
        /// </summary>
        private object handleGetUserResponseRequired(AbstractAction baseAction)
        {
            bool ret = false;

            if (baseAction is BulkJobDocumentEntryGetUserResponseRequired)
            {
                ret = IsUserResponseRequired;
            }
            return ret;
        }

        private object handleGetOverwriteActiveFile(AbstractAction baseAction)
        {
            bool ret = false;

            if (baseAction is BulkJobDocumentEntryGetOverwriteActiveFile)
            {
                ret = OverwriteActiveFile;
            }
            return ret;
        }
        /// <summary>
        /// A null result can mean either that no document is attached or that the action type did
        /// not match.
        /// </summary>
        private object handleGetDocument(AbstractAction baseAction)
        {
            IDocument ret = null;

            if (baseAction is BulkJobDocumentEntryGetDocument)
            {
                ret = Document;
            }
            return ret;
        }

        /// <summary>
        /// A null result can mean either that no parent job is set or that the action type did not
        /// match.
        /// </summary>
        private object handleGetParent(AbstractAction baseAction)
        {
            IBulkJobEntry ret = null;

            if (baseAction is BulkJobDocumentEntryGetParent)
            {
                ret = Parent;
            }
            return ret;
        }

        /// <summary>
        /// NotSubmitted is returned for a mismatched action, so callers cannot tell that case apart
        /// from an entry that really has not been submitted.
        /// </summary>
        private object handleGetStatus(AbstractAction baseAction)
        {
            // NotSubmitted is the neutral status returned for an action of the wrong type.
            BulkOperationStatus ret = BulkOperationStatus.Pending;

            if (baseAction is BulkJobDocumentEntryGetStatus)
            {
                ret = Status;
            }
            return ret;
        }

        /// <summary>
        /// Unless a derived class overrides PercentageComplete, the result is always 0.
        /// </summary>
        private object handleGetPercentageComplete(AbstractAction baseAction)
        {
            int ret = 0;

            if (baseAction is BulkJobDocumentEntryGetPercentageComplete)
            {
                ret = PercentageComplete;
            }
            return ret;
        }

        private object handleGetBytesDownloaded(AbstractAction baseAction)
        {
            long ret = 0;

            if (baseAction is BulkJobDocumentEntryGetBytesDownloaded)
            {
                ret = BytesDownloaded;
            }
            return ret;
        }

        /// <summary>
        /// Unless a derived class overrides TimeRemaining, the result is always 0.
        /// </summary>
        private object handleGetTimeRemaining(AbstractAction baseAction)
        {
            long ret = 0;

            if (baseAction is BulkJobDocumentEntryGetTimeRemaining)
            {
                ret = TimeRemaining;
            }
            return ret;
        }

        /// <summary>
        /// DateTime.MinValue doubles as "not started" and as the result for a mismatched action,
        /// matching the field's initial value.
        /// </summary>
        private object handleGetStartTime(AbstractAction baseAction)
        {
            DateTime ret = DateTime.MinValue;

            if (baseAction is BulkJobDocumentEntryGetStartTime)
            {
                ret = StartTime;
            }
            return ret;
        }

        /// <summary>
        /// DateTime.MinValue means the entry has not stopped yet, and it is also the result for a
        /// mismatched action.
        /// </summary>
        private object handleGetEndTime(AbstractAction baseAction)
        {
            DateTime ret = DateTime.MinValue;

            if (baseAction is BulkJobDocumentEntryGetEndTime)
            {
                ret = EndTime;
            }
            return ret;
        }

        /// <summary>
        /// Run executes synchronously on the thread that handles the remote action. The caller gets
        /// true only after Run returns, and an exception from Run reaches the caller instead.
        /// </summary>
        private object handleActionRun(AbstractAction baseAction)
        {
            bool ret = false;

            if (baseAction is BulkJobDocumentEntryActionRun)
            {

                ret = true;
                // The base Run ignores its argument and does nothing. Derived entries supply the
                // actual upload or download work.
                Run(null);
            }
            return ret;
        }

        private object handleGetLocalPath(AbstractAction baseAction)
        {
            // An empty string means no local path has been set. It is also the result for a
            // mismatched action.
            string ret = string.Empty;

            if (baseAction is BulkJobDocumentEntryGetLocalPath)
            {
                ret = LocalFilePath;
            }

            return ret;
        }

        private object handleGetLocalPathForView(AbstractAction baseAction)
        {
            // The view path falls back to an empty string the same way the local path does.
            string ret = string.Empty;

            if (baseAction is BulkJobDocumentEntryGetLocalPathForView)
            {
                ret = LocalFilePathForView;
            }

            return ret;
        }

        /// <summary>
        /// This handler reads IsPasswordProtectedDocument, which is a plain auto-property. It
        /// reports false until some other code sets it.
        /// </summary>
        private object handleGetPasswordProtectedFile(AbstractAction baseAction)
        {
            bool ret = false;

            if (baseAction is BulkJobDocumentEntryGetPasswordProtectedFile)
            {
                ret = this.IsPasswordProtectedDocument;
            }

            return ret;
        }

        /// <summary>
        /// This reads IsFilePasswordProtectedDocument, which is separate from
        /// IsPasswordProtectedDocument, so the two flags can differ.
        /// </summary>
        private object handleGetPasswordProtectedMicrosoftFile(AbstractAction baseAction)
        {
            bool ret = false;

            if (baseAction is BulkJobDocumentEntryGetPasswordProtectedMicrosoftFile)
            {
                ret = this.IsFilePasswordProtectedDocument;
            }

            return ret;
        }
        /// <summary>
        /// An empty comment covers both "no comment set" and a mismatched action.
        /// </summary>
        private object handleGetComment(AbstractAction baseAction)
        {
            string ret = string.Empty;

            if (baseAction is BulkJobDocumentEntryGetComment)
            {
                ret = Comment;
            }
            return ret;
        }

        /// <summary>
        /// The value sent back is the errorcode field, so a derived class that overrides ErrorCode
        /// does not affect what remote callers receive from this handler.
        /// </summary>
        private object handleGetErrorCode(AbstractAction baseAction)
        {
            string ret = string.Empty;
            if (baseAction is BulkJobDocumentEntryGetErrorCode)
            {
                ret = ErrorCode;
            }
            return errorcode;
        }

        /// <summary>
        /// This flag starts false. Nothing in this class sets or reads it apart from the property
        /// itself.
        /// </summary>
        public bool IsFilepathTruncated { get; set; } = false;

        public bool IsIRMProtectedDocument()
        {
            // Document must be an AbstractDocument. The "as" cast gives null for any other
            // IDocument or a null Document, and the call then throws NullReferenceException.
            return (this.Document as AbstractDocument).IsIRMProtectedDocument();
        }


        public bool IsSuspiciousFileType()
        {
            // This has the same precondition as IsIRMProtectedDocument: Document must be a
            // non-null AbstractDocument, or the call throws NullReferenceException.
            return (this.Document as AbstractDocument).IsSuspiciousFileType();
        }

        public bool IsPasswordProtectedDocument { get; set; }

        public bool IsFilePasswordProtectedDocument { get; set; }
        /// <summary>
        /// Requested suffix which is required to be appended. eg:uploadfilename(2).doc
        /// </summary>
        public string NewDocumentNameWithSuffix { get; set; }

        /// <summary>
        /// To Identify, if multi thread downloader is enabled in bulk view
        /// </summary>
        public bool IsConcurrentDownloadsEnabled { get; set; } = false;

        /// <summary>
        /// This flag defaults to false. It has no effect within this class; any timing it enables
        /// happens elsewhere.
        /// </summary>
        public bool MeasurePerformance { get; set; } = false;

        /// <summary>
        /// The elapsed time starts at zero.
        /// </summary>
        public TimeSpan TimeElapsed { get; set; } = new TimeSpan();

        /// <summary>
        /// BandwidthRate is null until it is assigned.
        /// </summary>
        public NetworkBandwidthRate BandwidthRate { get; set; }

        /// <summary>
        /// This flag defaults to false and is only read or written through the property.
        /// </summary>
        public bool UtilizeNetworkBandwidth { get; set; } = false;

        /// <summary>
        /// This property is left at its default value until it is assigned.
        /// </summary>
        public TimeSpan LastChunkTimeElapsed { get; set; }
    }
}
