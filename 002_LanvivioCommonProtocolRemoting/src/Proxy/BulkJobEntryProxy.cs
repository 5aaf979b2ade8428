namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    using System;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.BusinessObject.Action;
    using Lanvivio.Common.BusinessObject;

    /// <summary>
    /// Counts and status are read from the server on every access. Read each one once if several
    /// values must agree with each other.
    /// </summary>
    [Serializable]
    public class BulkJobEntryProxy : AbstractProxy, IBulkJobEntry
    {
        public BulkJobEntryProxy(ObjectId id)
            : base(id)
        { }

        public IWorkspace Workspace
        {
            get
            {
                BulkJobEntryActionGetWorkspace action = new BulkJobEntryActionGetWorkspace(Id);
                return (IWorkspace)send(action);
            }
        }


        public IBulkJobDocumentEntry[] Documents
        {
            get
            {
                BulkJobEntryGetDocuments action = new BulkJobEntryGetDocuments(Id);
                return (IBulkJobDocumentEntry[])send(action);
            }
        }

        /// <summary>
        /// The entry object itself is put on the action, so it has to be serializable for remoting.
        /// </summary>
        public void DeleteDocumentEntry(IBulkJobDocumentEntry documentEntry)
        {
            BulkJobEntryActionDeleteDocumentEntry action = new BulkJobEntryActionDeleteDocumentEntry(Id);
            action.DocumentEntry = documentEntry;
            send(action);
        }

        public IBulkJobDocumentEntry ActiveDocumentEntry
        {
            get
            {
                BulkJobEntryActionGetActiveDocumentEntry action = new BulkJobEntryActionGetActiveDocumentEntry(Id);
                return (IBulkJobDocumentEntry)send(action);
            }
            set
            {
                // Assigning the active entry is ignored.
                ;
            }
        }

        public BulkOperationStatus Status
        {
            get
            {
                BulkJobEntryActionGetStatus action = new BulkJobEntryActionGetStatus(Id);
                return (BulkOperationStatus)send(action);
            }
            set
            {
                ;
            }
        }

        public Int64 TotalItems
        {
            get
            {
                BulkJobEntryGetTotalItems action = new BulkJobEntryGetTotalItems(Id);
                // Counts come back as Int64, and the cast fails if the server returns another
                // numeric type.
                return (Int64)send(action);
            }
        }

        public Int64 TotalSize
        {
            get
            {
                BulkJobEntryGetSize action = new BulkJobEntryGetSize(Id);
                return (Int64)send(action);
            }
        }

        public int PercentageComplete
        {
            get
            {
                BulkJobEntryGetPercentageComplete action = new BulkJobEntryGetPercentageComplete(Id);
                // Percentage, completed and failed counts are separate calls, so they can come
                // from different moments of a running job.
                return (int)send(action);
            }
        }

        public Int64 TotalItemsCompleted
        {
            get
            {
                BulkJobEntryGetTotalItemsCompleted action = new BulkJobEntryGetTotalItemsCompleted(Id);
                return (Int64)send(action);
            }
            set
            {
                ;
            }
        }

        public IBulkOperationJob Parent
        {
            get
            {
                BulkJobEntryGetParent action = new BulkJobEntryGetParent(Id);
                return (IBulkOperationJob)send(action);
            }
        }

        public Int64 TotalItemsFailed
        {
            get
            {
                BulkJobEntryTotalItemsFailed action = new BulkJobEntryTotalItemsFailed(Id);
                return (Int64)send(action);
            }
        }

        // return a list of failed document entries
        public IBulkJobDocumentEntry[] GetFailedDocumentEntries()
        {
            BulkJobEntryGetFailedDocuments action = new BulkJobEntryGetFailedDocuments(Id);
            return (IBulkJobDocumentEntry[])send(action);
        }

        /// <summary>
        /// Gets the folders to be created in 2.0 Local Folder Structure
        /// </summary>
        public IFolder[] GetPublications()
        {
            BulkJobEntryGetPublications action = new BulkJobEntryGetPublications(Id);
            return (IFolder[])send(action);
        }

        /// <summary>
        /// Gets the DocumentEntries for a particular folder
        /// </summary>
        public IBulkJobDocumentEntry[] GetDocumentEntriesByFolder(IFolder folderObject)
        {
            BulkJobEntryGetDocEntriesByFolder action = new BulkJobEntryGetDocEntriesByFolder(Id);
            action.FolderObject = folderObject;
            // The folder is sent as an object and not by id, so it must cross the remoting
            // boundary.
            return (IBulkJobDocumentEntry[])send(action);
        }

        /// <summary>
        /// Checks whether file type is suspicious or not.
        /// </summary>
        public bool IsAnySuspiciousFileType()
        {
            BulkJobEntryIsAnySuspiciousFileType action = new BulkJobEntryIsAnySuspiciousFileType(Id);
            // This asks once for the whole job, which avoids calling IsSuspiciousFileType once per
            // document entry.
            return (bool)send(action);
        }
    }
}
