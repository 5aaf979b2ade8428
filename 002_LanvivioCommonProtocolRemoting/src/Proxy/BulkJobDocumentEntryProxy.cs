namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    using System;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.BusinessObject.Action;
    using Lanvivio.Common.BusinessObject;

    /// <summary>
    /// Every getter asks the server each time. The setters with empty bodies ignore the value, so
    /// assigning those properties has no effect locally or remotely.
    /// </summary>
    [Serializable]
    public class BulkJobDocumentEntryProxy : AbstractProxy, IBulkJobDocumentEntry
    {
        public BulkJobDocumentEntryProxy(ObjectId id)
            : base(id)
        {
        }

        public IDocument Document
        {
            get
            {
                BulkJobDocumentEntryGetDocument action = new BulkJobDocumentEntryGetDocument(Id);
                return ((IDocument)send(action));
            }
        }

        public IBulkJobEntry Parent
        {
            get
            {
                BulkJobDocumentEntryGetParent action = new BulkJobDocumentEntryGetParent(Id);
                return (IBulkJobEntry)send(action);
            }
        }

        public BulkOperationStatus Status
        {
            get
            {
                BulkJobDocumentEntryGetStatus action = new BulkJobDocumentEntryGetStatus(Id);
                return (BulkOperationStatus)send(action);
            }
            set
            {
                // Assigning a status is ignored, and the server status is the only source.
                ;
            }
        }

        public int PercentageComplete
        {
            get
            {
                BulkJobDocumentEntryGetPercentageComplete action = new BulkJobDocumentEntryGetPercentageComplete(Id);
                return (int)send(action);
            }
        }

        public Int64 BytesDownloaded
        {
            get
            {
                BulkJobDocumentEntryGetBytesDownloaded action = new BulkJobDocumentEntryGetBytesDownloaded(Id);
                // Unboxing needs the result to be exactly Int64. A boxed int would throw
                // InvalidCastException.
                return (Int64)send(action);
            }
            set
            {
                ;
            }
        }

        public Int64 TimeRemaining
        {
            get
            {
                BulkJobDocumentEntryGetTimeRemaining action = new BulkJobDocumentEntryGetTimeRemaining(Id);
                return (Int64)send(action);
            }
        }

        public DateTime StartTime
        {
            get
            {
                BulkJobDocumentEntryGetStartTime action = new BulkJobDocumentEntryGetStartTime(Id);
                return (DateTime)send(action);
            }
        }

        public DateTime EndTime
        {
            get
            {
                BulkJobDocumentEntryGetEndTime action = new BulkJobDocumentEntryGetEndTime(Id);
                return (DateTime)send(action);
            }
        }

        /// <summary>
        /// The argument is never read. Only Id is sent.
        /// </summary>
        public void Run(object thisDoesNothing)
        {
            BulkJobDocumentEntryActionRun action = new BulkJobDocumentEntryActionRun(Id);
            send(action);
        }

        public String LocalFilePath
        {
            get
            {
                BulkJobDocumentEntryGetLocalPath action = new BulkJobDocumentEntryGetLocalPath(Id);
                return (String)send(action);
            }
            set
            {
                ;
            }
        }

        public String LocalFilePathForView
        {
            get
            {
                BulkJobDocumentEntryGetLocalPathForView action = new BulkJobDocumentEntryGetLocalPathForView(Id);
                return (String)send(action);
            }
            set
            {
                ;
            }
        }


        public String MetadataFilePath
        {
            get
            {
                BulkJobDocumentEntryGetMetadataFilePath action = new BulkJobDocumentEntryGetMetadataFilePath(Id);
                return (String)send(action);
            }
            set
            {
                ;
            }
        }

        public String Comment
        {
            get
            {
                BulkJobDocumentEntryGetComment action = new BulkJobDocumentEntryGetComment(Id);
                return (String)send(action);
            }
            set
            {
                ;
            }
        }

        public String ErrorCode
        {
            get
            {
                BulkJobDocumentEntryGetErrorCode action = new BulkJobDocumentEntryGetErrorCode(Id);
                return (String)send(action);
            }
            set
            {
                ;
            }
        }

        public Boolean IsUserResponseRequired
        {
            get
            {
                BulkJobDocumentEntryGetUserResponseRequired action = new BulkJobDocumentEntryGetUserResponseRequired(Id);
                return (Boolean)send(action);
            }
            // This setter, like OverwriteActiveFile, really sends the value to the server.
            set
            {
                BulkJobDocumentEntrySetUserResponseRequired action = new BulkJobDocumentEntrySetUserResponseRequired(Id);
                action.IsUserResponseRequired = value;
                send(action);
            }
        }

        public Boolean OverwriteActiveFile
        {
            get
            {
                BulkJobDocumentEntryGetOverwriteActiveFile action = new BulkJobDocumentEntryGetOverwriteActiveFile(Id);
                return (Boolean)send(action);
            }
            set
            {
                BulkJobDocumentEntrySetOverwriteActiveFile action = new BulkJobDocumentEntrySetOverwriteActiveFile(Id);
                action.OverwriteActiveFile = value;
                send(action);
            }
        }

        public Boolean IsIRMProtectedDocument()
        {
            BulkJobDocumentEntryIsIRMProtected action = new BulkJobDocumentEntryIsIRMProtected(Id);
            return (Boolean)send(action);
        }

        public Boolean IsSuspiciousFileType()
        {
            BulkJobDocumentEntryIsSuspiciousFileType action = new BulkJobDocumentEntryIsSuspiciousFileType(Id);
            return (Boolean)send(action);
        }


        /// <summary>
        /// Both password properties send the same action, so they always report the same value.
        /// </summary>
        public bool IsPasswordProtectedDocument
        {
            get
            {
                BulkJobDocumentEntryGetPasswordProtectedFile action = new BulkJobDocumentEntryGetPasswordProtectedFile(Id);
                return (Boolean)send(action);
            }
            set
            {
            }
        }

        public bool IsFilePasswordProtectedDocument
        {
            get
            {
                BulkJobDocumentEntryGetPasswordProtectedFile action = new BulkJobDocumentEntryGetPasswordProtectedFile(Id);
                return (Boolean)send(action);
            }
            set
            {
            }
        }
        

        /// <summary>
        /// Local state only, like the fields set by whoever builds the proxy.
        /// </summary>
        public bool IsFilepathTruncated { get; set; }
    }
}
