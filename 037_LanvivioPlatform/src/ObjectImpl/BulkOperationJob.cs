/*
 * Runs a queue of document downloads, grouped by workspace entry, on a thread-pool thread, and
 * keeps the job's status, progress, failure list and retry state. Queue edits go through
 * DownloadQueueHelper, which shares the bulkJobEntries list; after each edit the cached total size
 * is refreshed and registered dirty views are marked. StartJob captures the caller's context and
 * queues ExecuteFileDownloads. That method splits each entry's documents into three size batches
 * and a byte-range group, can probe network speed with a few documents to tune thread counts, and
 * runs the batches with Parallel.Invoke. Cancel and stop flags are read between documents and
 * entries and decide the final status, while separate entry points retry failures, fetch previous
 * content versions or download one document for viewing.
 */
#region Using statements

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.ILResources;
using System.Threading;
using Lanvivio.Common;
using System.IO;
using Microsoft.Win32;

using Message;
using Lanvivio.Common.Communicator;
using Lanvivio.Common.Utilities.LongPaths;
using System.Threading.Tasks;
using Lanvivio.Common.BusinessObject.WebServices.Request;
using System.Configuration;
using Lanvivio.Common.BusinessObject.WebServices.Response;
#endregion

namespace Lanvivio.Platform.ObjectImpl
{
    #region BulkOperationJob Class

    /// <summary>
    /// Represents a job that contains multiple document downloads
    /// </summary>
    [Serializable]
    public abstract class BulkOperationJob : AbstractBusinessObject, IBulkOperationJob
    {
        #region Properties

        /// <summary>
        /// Per-workspace entries of the job. The constructor hands this same list instance to
        /// DownloadQueueHelper, so edits made there and reads made here see one list; assigning a
        /// new list to this field would detach the helper from it.
        /// </summary>
        private List<BulkJobEntry> bulkJobEntries;
        /// <summary>
        /// Failed document entries gathered by SetupFailedDownloadDocs and consumed by
        /// RunFailedDownloads; it starts empty, so a retry started before setup finds nothing to
        /// run.
        /// </summary>
        private List<IBulkJobDocumentEntry> failedDownloadedDocs = new List<IBulkJobDocumentEntry>();
        public DownloadQueueHelper DownloadQueueHelper;
        /// <summary>
        /// Cached queue size returned by GetQueueSize. It is refreshed from
        /// DownloadQueueHelper.GetQueueSize after queue edits, but not when ClearQueue runs.
        /// </summary>
        protected Int64 totalSize;
        /// <summary>
        /// Set by CancelJob and read by DownloadSingleDocument before each document and after each
        /// workspace entry; it wins over IsStopRequested when the final status is chosen.
        /// RetryFailedDownloads resets it.
        /// </summary>
        public bool IsCancelRequested = false;
        /// <summary>
        /// Read by RunFailedDownloads only after a document finishes, so a retry cancel takes
        /// effect before the next document, not during the current one.
        /// </summary>
        public bool IsRetryCancelRequested = false;
        /// <summary>
        /// Ends the run like a cancel, but the final status becomes Stopped and StopAllJobEntries
        /// is called instead of the cancel handling.
        /// </summary>
        public bool IsStopRequested = false;
        /// <summary>
        /// Context captured on the calling thread by StartJob, RetryFailedDownloads and
        /// DownloadPreviousVersionsOfContent; the pool thread uses it for culture, the session
        /// refresh and the per-entry contexts it builds.
        /// </summary>
        public Context CurrentContext;
        private bool viewIRMDocumentsAsPDF = false;
        private BulkOperationType operationType;

        /// <summary>
        /// Views to notify after queue edits; ThrowDownloadQueueDirtyObjects marks every value
        /// dirty. Keyed by ObjectId, so one view object per id.
        /// </summary>
        internal Dictionary<ObjectId, DownloadQueueDirtyObject> DirtyObjectList;
        /// <summary>
        /// Stays DateTime.MinValue until ExecuteFileDownloads starts; EndTime is set in that
        /// method's finally block, so it is filled in even after a failure.
        /// </summary>
        public DateTime StartTime = DateTime.MinValue;
        public DateTime EndTime = DateTime.MinValue;
        /// <summary>
        /// Progress of RunPreviousVersions: Running while it works, Complete at the end, Stopped if
        /// it throws.
        /// </summary>
        private BulkOperationStatus contentVersionDownloadStatus;
        private AttachmentInfo attachmentVersionInfo;
        /// <summary>
        /// Result of IsConcurrentDownloadEnabled from the last run. It is copied onto each document
        /// entry before it runs, including the entries run again by a retry.
        /// </summary>
        private bool blnIsConcurrentDownloadsEnabled;
        /// <summary>
        /// The entry last passed to the public DownloadSingleDocument for viewing;
        /// DownloadPreviousVersionsOfContent sets it back to null.
        /// </summary>
        public IBulkJobDocumentEntry DocumentEntryForView;

        #endregion

        #region Constructor

        /// <summary>
        /// public constructor for the class
        /// </summary>
        public BulkOperationJob()
        {
            // The job registers itself in the object registry under the next region id first, so
            // it has its Id before the helper is built; the helper then receives the same entry
            // list this class reads.
            this.Id = ObjectRegistry.getInstance().register(ObjectRegistry.getInstance().NextRegionId, this);
            this.online();
            this.bulkJobEntries = new List<BulkJobEntry>();
            this.DownloadQueueHelper = new DownloadQueueHelper(this.bulkJobEntries, this);
            this.DirtyObjectList = new Dictionary<ObjectId, DownloadQueueDirtyObject>();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// getDisplayName shows this value's name as the job's display text.
        /// </summary>
        public BulkOperationType OperationType
        {
            get { return operationType; }
            set { operationType = value; }
        }

        ///<summary>
        /// public get/set contentVersionDownloadStatus : BulkOperationStatus
        /// </summary>        
        public BulkOperationStatus ContentVersionDownloadStatus
        {
            get { return contentVersionDownloadStatus; }
            set { contentVersionDownloadStatus = value; }
        }

        ///<summary>
        /// public get/set AttachmentVersionInfo : AttachmentInfo
        /// </summary>        
        public AttachmentInfo AttachmentVersionInfo
        {
            get { return attachmentVersionInfo; }
            set { attachmentVersionInfo = value; }
        }

        /// <summary>
        /// Add to DownloadQueue
        /// </summary>
        /// <param name="selectedObjects"></param>
        public void AddToQueue(IList<IBusinessObject> selectedObjects)
        {
            // The helper edits the shared entry list, the cached size is recomputed right after so
            // GetQueueSize matches the new queue, and the dirty views are marked last so they
            // redraw from the updated state. The two delete methods below follow the same order.
            this.DownloadQueueHelper.AddToQueue(selectedObjects);
            this.totalSize = this.DownloadQueueHelper.GetQueueSize();

            this.ThrowDownloadQueueDirtyObjects();
        }

        /// <summary>
        /// Delete From DownloadQueue
        /// </summary>
        /// <param name="selectedObjects"></param>
        public void DeleteFromQueue(IList<IBusinessObject> selectedObjects)
        {            
            this.DownloadQueueHelper.DeleteFromQueue(selectedObjects);
            this.totalSize = this.DownloadQueueHelper.GetQueueSize();

            this.ThrowDownloadQueueDirtyObjects();
        }

        /// <summary>
        /// Delete From DownloadQueue by content
        /// </summary>
        /// <param name="selectedObjects"></param>
        public void DeleteByContentFromQueue(IList<IBusinessObject> selectedObjects)
        {
            // Matching queued items by content is done inside the helper; size and views are
            // refreshed afterwards as for the other edits.
            this.DownloadQueueHelper.DeleteByContentFromQueue(selectedObjects);
            this.totalSize = this.DownloadQueueHelper.GetQueueSize();

            this.ThrowDownloadQueueDirtyObjects();
        }

        /// <summary>
        /// Update visible status of Download Queue View when object is added or removed to queue
        /// </summary>
        public void ThrowDownloadQueueDirtyObjects()
        {
            // Does nothing when no views are registered. Views are only marked, never removed, so
            // a registered view stays registered across every later edit.
            if (this.DirtyObjectList != null && this.DirtyObjectList.Count > 0)
            {
                foreach (DownloadQueueDirtyObject dirtyObject in this.DirtyObjectList.Values)
                    dirtyObject.MarkDirty();
            }
        }        

        /// <summary>
        /// Clear download queue
        /// </summary>
        public void ClearQueue()
        {
            // Empties the list shared with the helper. Neither totalSize nor the dirty views are
            // updated here, so GetQueueSize keeps returning the previous size until the next queue
            // edit.
            this.bulkJobEntries.Clear();
        }

        /// <summary>
        /// Get Bulk Job Entries
        /// </summary>
        /// <returns></returns>
        public IBulkJobEntry[] GetBulkJobEntries()
        {
            // Returns a new array, so callers can't add or remove entries of the job through it;
            // the entry objects themselves are shared.
            return this.bulkJobEntries.ToArray();
        }

        /// <summary>
        /// Sort Document Entries By Size
        /// </summary>
        public void SortDocumentEntriesBySize()
        {
            if (this.bulkJobEntries != null && this.bulkJobEntries.Count > 0)
            {
                foreach (BulkJobEntry bulkJobEntry in this.bulkJobEntries)
                {
                    if (bulkJobEntry != null)
                    {
                        try
                        {

                            if (bulkJobEntry.Documents != null && bulkJobEntry.Documents.Length > 0)
                            {
                                // The sort works on a clone so the entry's own array is never
                                // reordered in place; the sorted copy replaces it through
                                // UpdateDocumentList only when sorting succeeds.
                                IBulkJobDocumentEntry[] clonedDocumentEntries = (IBulkJobDocumentEntry[])bulkJobEntry.Documents.Clone();

                                if (clonedDocumentEntries != null && clonedDocumentEntries.Length > 0)
                                {
                                    // Ascending by Size: sizes 30, 5 and 12 become 5, 12 and 30.
                                    // Array.Sort is not stable, so documents of equal size may
                                    // change places. A null Document makes the comparer throw; the
                                    // catch logs it, that entry keeps its old order and the loop
                                    // moves on.
                                    Array.Sort(clonedDocumentEntries, (x, y) => x.Document.Size.CompareTo(y.Document.Size));

                                    bulkJobEntry.UpdateDocumentList(clonedDocumentEntries);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get Bulk Job Entries List
        /// </summary>
        /// <returns></returns>
        public List<BulkJobEntry> GetBulkJobEntriesList()
        {
            // Returns the live list, unlike GetBulkJobEntries, so changes made through it change
            // the queue directly.
            return this.bulkJobEntries;
        }

        /// <summary>
        /// Skip the current download
        /// </summary>
        public void SkipCurrent()
        {
            // Skip marks the active document as cancelled without setting IsCancelRequested, so
            // the rest of the job keeps running.
            this.CancelCurrentDocumentEntry();
        }


        /// <summary>
        /// Start the Job
        /// </summary>
        public void StartJob()
        {
            // The context is read on the calling thread here, because Run executes on a
            // thread-pool thread and works from this field.
            this.CurrentContext = Context.currentContext;
            this.CurrentContext.User.SetCurrentCulture();
            // Returns at once; the run reports through Status, ActiveEntry, the entry counters and
            // StartTime/EndTime.
            ThreadPool.QueueUserWorkItem(new WaitCallback(Run));
        }

        /// <summary>
        /// Cancel the Job
        /// </summary>
        public void CancelJob()
        {
            this.IsCancelRequested = true;
            this.CancelCurrentDocumentEntry();
        }


        /// <summary>
        /// Cleanup the ObjectRegistry after the Job is Complete
        /// </summary>
        public void CleanUp()
        {
            try
            {
                // Uses Context.currentContext rather than CurrentContext, so the calling thread
                // needs a current context. An exception is logged and skips whatever cleanup was
                // still left.
                AbstractWorkspace[] workspaces = SynchronizationManager.Instance.GetAllLoadedWorkspaces(Context.currentContext.User);

                if (workspaces != null && workspaces.Length > 0)
                {
                    ObjectRegistry objectRegistry = ObjectRegistry.getInstance();

                    foreach (AbstractWorkspace workspaceToRemove in workspaces)
                    {
                        // For each loaded workspace the objects are cleared before its registry
                        // region is cleaned.
                        workspaceToRemove.ClearWorkspaceObjects();
                        objectRegistry.CleanUpRegion(workspaceToRemove);
                    }
                }

                SynchronizationManager.Instance.CleanUpAllWorkspaces();
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }

        }

        /// <summary>
        /// Linear search over the current user's loaded workspaces for an exact id match; null
        /// comes back when nothing matches, nothing is loaded or the lookup throws.
        /// </summary>
        public IWorkspace GetCorrespondingDWWorkspace(string workspaceId)
        {
            IWorkspace correspondingWorkspace = null;

            try
            {
                AbstractWorkspace[] workspaces = SynchronizationManager.Instance.GetAllLoadedWorkspaces(Context.currentContext.User);

                if (workspaces != null && workspaces.Length > 0)
                {
                    foreach (AbstractWorkspace workspace in workspaces)
                    {
                        if (workspace.getWorkSpaceID() == workspaceId)
                        {
                            correspondingWorkspace = workspace;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }

            return correspondingWorkspace;
        }

        public IWorkspace GetCorrespondingDWWorkspace(IWorkspace workspace)
        {
            IWorkspace correspondingWorkspace = null;

            try
            {
                // The id is read from the given workspace; a null workspace throws here and the
                // method returns null.
                string workspaceId = workspace.getWorkSpaceID();

                correspondingWorkspace = this.GetCorrespondingDWWorkspace(workspaceId);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }

            return correspondingWorkspace;
        }
       
        /// <summary>
        /// Add to DownloadQueue for the Corresponding DW Workspace
        /// </summary>
        /// <param name="selectedObjects"></param>
        public void AddCorrespondingObjectToDWQueue(IList<IBusinessObject> selectedObjects, IWorkspace workspace)
        {
            // Maps each selected object to the object with the same server id in the given
            // workspace and queues those. Documents map one to one, while folders and workspaces
            // are first expanded into their documents by the helper.
            IList<IBusinessObject> selectedObjectsInOtherWorkspace = new List<IBusinessObject>();

            try
            {
                // If the given workspace is not an AbstractWorkspace, w is null; the first lookup
                // then throws, the catch logs it and whatever was collected before is still queued
                // below.
                AbstractWorkspace w = workspace as AbstractWorkspace;

                foreach (IBusinessObject businessObject in selectedObjects)
                {
                    if (businessObject is AbstractDocument)
                    {
                        AbstractDocument doc = businessObject as AbstractDocument;

                        if (doc.CurrentID != null)
                        {
                            // The server id is the text after the last dot of CurrentID, so a.b.42
                            // gives 42. With no dot LastIndexOf returns -1 and the whole id is
                            // used; an id ending in a dot gives an empty string, which is skipped.
                            string objectID = doc.CurrentID.Substring(doc.CurrentID.LastIndexOf(".") + 1);

                            if (!string.IsNullOrEmpty(objectID) && w.ServerObjectList.ContainsKey(objectID))
                            {
                                IBusinessObject correspondingObject = w.ServerObjectList[objectID];
                                selectedObjectsInOtherWorkspace.Add(correspondingObject);
                            }
                        }

                    }
                    else if (businessObject is AbstractFolder)
                    {
                        // A selected folder is expanded into its documents by the helper, and each
                        // document is mapped through its server id in the same way.
                        List<AbstractDocument> otherWorkspaceDocList = this.DownloadQueueHelper.GetDocumentList(businessObject as AbstractFolder);

                        if (otherWorkspaceDocList != null && otherWorkspaceDocList.Count > 0)
                        {
                            foreach (AbstractDocument doc in otherWorkspaceDocList)
                            {
                                if (doc.CurrentID != null)
                                {
                                    string objectID = doc.CurrentID.Substring(doc.CurrentID.LastIndexOf(".") + 1);

                                    if (!string.IsNullOrEmpty(objectID) && w.ServerObjectList.ContainsKey(objectID))
                                    {
                                        IBusinessObject correspondingObject = w.ServerObjectList[objectID];
                                        selectedObjectsInOtherWorkspace.Add(correspondingObject);
                                    }
                                }
                            }
                        }
                    }
                    else if (businessObject is AbstractWorkspace)
                    {
                        List<AbstractDocument> otherWorkspaceDocList = this.DownloadQueueHelper.GetDocumentList(businessObject as AbstractWorkspace);

                        if (otherWorkspaceDocList != null && otherWorkspaceDocList.Count > 0)
                        {
                            foreach (AbstractDocument doc in otherWorkspaceDocList)
                            {
                                if (doc.CurrentID != null)
                                {
                                    string objectID = doc.CurrentID.Substring(doc.CurrentID.LastIndexOf(".") + 1);

                                    if (!string.IsNullOrEmpty(objectID) && w.ServerObjectList.ContainsKey(objectID))
                                    {
                                        IBusinessObject correspondingObject = w.ServerObjectList[objectID];
                                        selectedObjectsInOtherWorkspace.Add(correspondingObject);
                                    }
                                }
                            }
                        }
                    }
                }

                this.totalSize = this.DownloadQueueHelper.GetQueueSize();
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }

            // Objects are queued only after the scan, so matches found before a caught exception
            // are still added. AddToQueue refreshes the size and marks the views, and the views
            // are marked once more below even when nothing matched.
            if (selectedObjectsInOtherWorkspace.Count > 0)
            {
                this.AddToQueue(selectedObjectsInOtherWorkspace);
            }

            this.ThrowDownloadQueueDirtyObjects();
        }

        /// <summary>
        /// Add to DownloadQueue from the given batchid
        /// </summary>
        /// <param name="batchId"></param>
        public void AddObjectsToDWQueue(string batchId)
        {
            // The helper resolves the batch id into objects; the size and views are then refreshed
            // as for the other queue edits.
            this.DownloadQueueHelper.AddObjectsToQueueFromCrossWSBatch(batchId);
            this.totalSize = this.DownloadQueueHelper.GetQueueSize();

            this.ThrowDownloadQueueDirtyObjects();
        }

        //Add to DownloadQueue by resource type
        public void AddObjectsToDWQueue(DWQueueResourceType resourceType, DWQueueResourceType resourceSubType, string resourceId, IWorkspace workspace)
        {
            // Batch and Document need a resource id, else nothing is added. Comment and
            // Publication without an id add every object of that type in the workspace, with an id
            // only that object. A Document with subtype Comment or Publication adds that
            // document's items of the subtype. Other resource types add nothing, yet the refresh
            // below still runs.
            switch (resourceType)
            {
                case DWQueueResourceType.Batch:
                    if (!string.IsNullOrEmpty(resourceId))
                        this.DownloadQueueHelper.AddObjectToQueueFromBatch(workspace, resourceId);
                    break;
                case DWQueueResourceType.Document:
                    if (!string.IsNullOrEmpty(resourceId))
                    {
                        if (resourceSubType == DWQueueResourceType.Comment)
                            this.DownloadQueueHelper.AddObjectsToQueueBySubType(workspace, resourceId, TypeCollection.COMMENT_TYPE);
                        else if (resourceSubType == DWQueueResourceType.Publication)
                            this.DownloadQueueHelper.AddObjectsToQueueBySubType(workspace, resourceId, TypeCollection.PUBLICATION_TYPE);
                        else this.DownloadQueueHelper.AddObjectToQueueById(workspace, resourceId);
                    }
                    break;
                case DWQueueResourceType.Comment:
                    if (string.IsNullOrEmpty(resourceId))
                        this.DownloadQueueHelper.AddObjectsToQueueByType(workspace, TypeCollection.COMMENT_TYPE);
                    else this.DownloadQueueHelper.AddObjectToQueueById(workspace, resourceId);
                    break;
                case DWQueueResourceType.Publication:
                    if (string.IsNullOrEmpty(resourceId))
                        this.DownloadQueueHelper.AddObjectsToQueueByType(workspace, TypeCollection.PUBLICATION_TYPE);
                    else this.DownloadQueueHelper.AddObjectToQueueById(workspace, resourceId);
                    break;
            }
            this.totalSize = this.DownloadQueueHelper.GetQueueSize();

            this.ThrowDownloadQueueDirtyObjects();
        }

        /// <summary>
        /// Get the total Size of the Files in the Download Queue
        /// </summary>
        /// <returns></returns>
        public Int64 GetQueueSize()
        {
            // Returns the value cached after the last queue edit without asking the helper again.
            return this.totalSize;
        }


        /// <summary>
        /// Get Bulk Operation Report
        /// </summary>
        /// <returns></returns>
        public string GetBulkOperationReport()
        {
            // The culture is set before the report is generated; this needs CurrentContext to have
            // been set, as StartJob and the retry and version methods do.
            this.CurrentContext.User.SetCurrentCulture();
            BulkOperationReport bulkOperationReport = new BulkOperationReport();
            return bulkOperationReport.GenerateBulkOperationJobReport(this);
        }
        #endregion

        #region IBulkOperationJob Members
        private BulkOperationStatus status;
        /// <summary>
        /// Status of Bulk Operation
        /// </summary>
        public BulkOperationStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        /// <summary>
        /// Percentage Completion
        /// </summary>
        public Int32 PercentageComplete
        {
            get
            {
                // Sums items over all entries and returns the completed share as a rounded
                // percentage. Example: 3 of 8 items is 37.5, which Convert.ToInt32 rounds to the
                // even 38, and 1 of 8 is 12.5, rounded to 12. With no items it returns 0 instead
                // of dividing by zero.
                Int64 totalItems = 0;
                Int64 itemsCompleted = 0;
                foreach (BulkJobEntry jobEntry in this.bulkJobEntries)
                {
                    totalItems += jobEntry.TotalItems;
                    itemsCompleted += jobEntry.TotalItemsCompleted;
                }

                if (totalItems <= 0)
                    return 0;

                return Convert.ToInt32((Convert.ToDouble(itemsCompleted) / Convert.ToDouble(totalItems)) * 100);
            }
        }

        /// <summary>
        /// Time Remaining to Complete the Job
        /// </summary>
        public virtual Int64 TimeRemaining
        {
            get
            {
                // The base job gives no estimate and reports 0; a subclass can override this.
                return 0;
            }
        }

        /// <summary>
        /// Entry being processed. ExecuteFileDownloads sets it per workspace entry, and
        /// RunFailedDownloads and DownloadPreviousVersionsOfContent clear it, which keeps
        /// CancelCurrentDocumentEntry away from documents of an earlier run.
        /// </summary>
        private IBulkJobEntry activeEntry;
        /// <summary>
        /// Bulk Job Entry that is being processed in a Bulk Operation
        /// </summary>
        public IBulkJobEntry ActiveEntry
        {
            get
            {
                return this.activeEntry;
            }
            set
            {
                this.activeEntry = value;
            }
        }
        #endregion

        #region AbstractBusinessObject Methods

        public override string getDisplayName()
        {
            return this.operationType.ToString();
        }
        public override ValueType DisplayStatus
        {
            get { return (ValueType)ChangeStatus.OLD; }
        }       
        #endregion

        #region Private Methods

        /// <summary>
        /// Pre-assigns unique file names when concurrent downloads go into one flat folder per
        /// workspace with overwrite set to Ignore; in any other setup it does nothing. Names are
        /// chosen here in list order, before any parallel download starts, so they don't depend on
        /// which download finishes first.
        /// </summary>
        private void SetSuffixForFlatDownlod(FileDownloadOptions fileDownloadOptions)
        {
            if (fileDownloadOptions != null && fileDownloadOptions.EnableConcurrentDownloads &&
                !string.IsNullOrEmpty(fileDownloadOptions.DownloadPath) &&
                fileDownloadOptions.FileOrganizationOptions == DownloadFileOrganizationOptions.Flat &&
                this.bulkJobEntries != null && fileDownloadOptions.FileOverwriteOptions == DownloadFileOverwriteOptions.Ignore)
            {
                DownloadFileManager downloadFileManager = new DownloadFileManager();

                foreach (BulkJobEntry je in this.bulkJobEntries)
                {
                    if (je != null && je.Documents != null && je.Documents.Length > 0)
                    {
                        // Names already handed out in this entry, compared ignoring case; kept per
                        // entry because each entry's workspace has its own folder.
                        List<string> docNames = new List<string>();
                        // The workspace folder is derived from the entry's first document and used
                        // for all of its documents.
                        string workSpaceName = downloadFileManager.GetWorkspaceName(je.Documents[0], fileDownloadOptions);
                        workSpaceName = downloadFileManager.ReplaceSpecialCharacters(workSpaceName, true);
                        string localFolder = LongPaths.Path.Combine(fileDownloadOptions.DownloadPath, workSpaceName);

                        foreach (IBulkJobDocumentEntry doce in je.Documents)
                        {
                            if(doce != null && doce.Document != null)
                            { 
                                string documentName = GetDocumentNameFromDocumentEntry(doce, downloadFileManager, fileDownloadOptions);

                                if (!string.IsNullOrEmpty(documentName))
                                {
                                    // A name is kept unchanged only when no file with it exists in
                                    // the folder and no earlier document of this entry took it;
                                    // otherwise a numbered name is searched for. Example: two
                                    // documents named a.docx become a.docx and a(2).docx.
                                    if (!LongPaths.File.Exists(LongPaths.Path.Combine(localFolder, documentName)) && 
                                        !docNames.Any(x => x.Equals(documentName, StringComparison.OrdinalIgnoreCase)))
                                    {
                                        docNames.Add(documentName);
                                        (doce as BulkJobDocumentEntry).NewDocumentNameWithSuffix = documentName;
                                    }
                                    else
                                    {                                        
                                        string newDocNameWithSuffix = GetDocumentNameWithSuffix(docNames, documentName, localFolder);                                        
                                        
                                        // An empty result leaves NewDocumentNameWithSuffix unset
                                        // for that document.
                                        if (!string.IsNullOrEmpty(newDocNameWithSuffix))
                                        {
                                            docNames.Add(newDocNameWithSuffix);
                                            (doce as BulkJobDocumentEntry).NewDocumentNameWithSuffix = newDocNameWithSuffix;
                                        }                                        
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loops until a candidate is free on disk, has no matching metadata file on disk and isn't
        /// in docNames. The first pass tests the name as given; each later pass rebuilds it as
        /// base(n)ext with n starting at 2. Example: with a.docx taken and a(2).docx on disk, the
        /// result is a(3).docx.
        /// </summary>
        private string GetDocumentNameWithSuffix(List<string> docNames, string documentName, string localPath)
        {
            string newDocNameWithSuffix = string.Empty;
            bool nameTaken = true;
            int suffix = 1;
            string tempDocumentName = documentName;

            try
            {
                while (nameTaken)
                {
                    nameTaken = true; //Once when new suffixedfile name also is taken and yet to find an unique suffix
                                        
                    if (!LongPaths.File.Exists(LongPaths.Path.Combine(localPath, documentName)) &&
                        !LongPaths.File.Exists(LongPaths.Path.Combine(localPath, documentName + ILResources.ILResources.GetString("DW_MetadataFileExtension"))) &&
                        !docNames.Any(x => x.Equals(documentName, StringComparison.OrdinalIgnoreCase)))
                        nameTaken = false;

                    if (nameTaken)
                    {
                        suffix++; //Trying to find a proper suffix
                        // Always rebuilt from tempDocumentName, so suffixes don't stack into
                        // a(2)(3).docx.
                        documentName = LongPaths.Path.GetFileNameWithoutExtension(tempDocumentName) + "(" + suffix.ToString() + ")" + LongPaths.Path.GetExtension(tempDocumentName);
                    }
                }

                newDocNameWithSuffix = documentName;
            }
            catch
            {
                //Exception happened while generating the new suffixed file name, use the original name
                newDocNameWithSuffix = tempDocumentName;
            }

            return newDocNameWithSuffix;
        }

        /// <summary>
        /// Builds the file name a document will be saved under and returns empty when the entry or
        /// its document is null. The name passes through four steps in order: extension added, IRM
        /// PDF extension swap, special characters replaced, then GetFilenameWithIndex.
        /// </summary>
        private string GetDocumentNameFromDocumentEntry(IBulkJobDocumentEntry documentEntry, DownloadFileManager downloadFileManager, FileDownloadOptions fileDownloadOptions)
        {
            string documentName = string.Empty;

            if (documentEntry != null && documentEntry.Document != null)
            {
                string originalDocName = documentEntry.Document.getName();

                // With no extension the MIME type supplies one through the grandparent cast to
                // DownloadJob, so that branch needs the entry to belong to a DownloadJob.
                // Otherwise the extension is appended when the name doesn't end with it; that test
                // is case-sensitive, so a name ending in an upper-case form still gets it added.
                if (string.IsNullOrEmpty(documentEntry.Document.Extension) && !string.IsNullOrEmpty(documentEntry.Document.MimeType))
                    originalDocName = originalDocName + ((documentEntry.Parent.Parent as DownloadJob).GetExtensionFromMimeType(documentEntry.Document.MimeType));
                else if (!string.IsNullOrEmpty(documentEntry.Document.Extension) && !originalDocName.EndsWith(documentEntry.Document.Extension))
                    originalDocName = originalDocName + documentEntry.Document.Extension;

                // Only when the owning job's ViewIRMDocumentsAsPDF is on; the old extension is
                // dropped, so x.docx becomes x.pdf.
                if (documentEntry.IsIRMProtectedDocument() && documentEntry.Parent.Parent.ViewIRMDocumentsAsPDF)
                    originalDocName = LongPaths.Path.GetFileNameWithoutExtension(originalDocName) + ".pdf";

                originalDocName = downloadFileManager.ReplaceSpecialCharacters(originalDocName, true);

                // Runs after sanitizing, so whatever it adds is not passed through
                // ReplaceSpecialCharacters.
                originalDocName = downloadFileManager.GetFilenameWithIndex(originalDocName, documentEntry, fileDownloadOptions);

                documentName = originalDocName;
            }

            return documentName;
        }

        /// <summary>
        /// Is concurrent download enabled
        /// </summary>
        /// <param name="fileDownloadOptions"></param>
        /// <returns></returns>
        private bool IsConcurrentDownloadEnabled(FileDownloadOptions fileDownloadOptions)
        {
            // True only when the appSettings value EnableConcurrentDownloads parses as true and
            // the job's download options also enable it. RefreshSection rereads the section from
            // the config file, so an edited value applies on the next run; a missing or unparsable
            // value counts as false.
            bool blnConcurrentDownloadEnabled = false;
            bool enableConcurrentDownloads = false;

            ConfigurationManager.RefreshSection("appSettings");

            //1. appsettings.config value
            bool.TryParse(ConfigurationManager.AppSettings["EnableConcurrentDownloads"], out enableConcurrentDownloads);

            //2. icmconfig value
            if (enableConcurrentDownloads && fileDownloadOptions != null &&
                fileDownloadOptions.EnableConcurrentDownloads)
                blnConcurrentDownloadEnabled = true;
            return blnConcurrentDownloadEnabled;
        }

        /// <summary>
        /// Get number of parallel threads depending on the file size limit
        /// </summary>
        /// <param name="batchSize"></param>
        /// <param name="isConcurrentDLEnabled"></param>
        /// <returns></returns>
        private int GetParallelThreadCount(DownloadFileSizeBatch batchSize, bool isConcurrentDLEnabled)
        {
            // Starts at one thread and stays there when concurrency is off, the batch has no key,
            // or the value is missing, unparsable, zero or negative. Example: a value of 4 under
            // the 0 to 5MB key gives four threads for that batch.
            int parallelCount = 1;

            if (isConcurrentDLEnabled)
            {
                int noOfThreads = 0;
                string noOfThreadsStr = string.Empty;

                if (batchSize == DownloadFileSizeBatch.Size_0To5MB)
                    noOfThreadsStr = ConfigurationManager.AppSettings["ParallelDocDownload_0To5MB_Limit"];
                else if (batchSize == DownloadFileSizeBatch.Size_5To20MB)
                    noOfThreadsStr = ConfigurationManager.AppSettings["ParallelDocDownload_5To20MB_Limit"];
                else if (batchSize == DownloadFileSizeBatch.Size_Over_20MB)
                    noOfThreadsStr = ConfigurationManager.AppSettings["ParallelDocDownload_Over20MB_Limit"];

                if (!string.IsNullOrEmpty(noOfThreadsStr))
                    int.TryParse(noOfThreadsStr, out noOfThreads);

                if (noOfThreads > 0)
                    parallelCount = noOfThreads;
            }

            return parallelCount;
        }

        /// <summary>
        /// Upper bounds in bytes: 5,242,880 is 5 x 1024 x 1024 and 20,971,520 is 20 x 1024 x 1024.
        /// Any other batch gets -1; GetDocumentsByBatchSize doesn't use that value, since its
        /// over-20MB filter only needs the 20MB bound.
        /// </summary>
        private long GetMaxFileSizeForBatch(DownloadFileSizeBatch batchSize)
        {
            long maxFileSizeForBatch = 0;
            if (batchSize == DownloadFileSizeBatch.Size_0To5MB)
                maxFileSizeForBatch = 5242880;
            else if (batchSize == DownloadFileSizeBatch.Size_5To20MB)
                maxFileSizeForBatch = 20971520;
            else
                maxFileSizeForBatch = -1; //unlimited file size
            return maxFileSizeForBatch;
        }

        /// <summary>
        /// Get documents by batch size
        /// </summary>
        /// <param name="documentEntries"></param>
        /// <param name="batchSize"></param>
        /// <returns></returns>
        private IBulkJobDocumentEntry[] GetDocumentsByBatchSize(IBulkJobDocumentEntry[] documentEntries, DownloadFileSizeBatch batchSize, List<string> lstByteRangeDocIds)
        {
            // Splits documents into three disjoint size ranges, and each range drops documents
            // whose CurrentID is in the byte-range list, so those run only in the byte-range
            // group. Example: exactly 5,242,880 bytes goes to batch 1, 5,242,881 to batch 2 and
            // 20,971,521 to batch 3. Null or empty input gives null.
            IBulkJobDocumentEntry[] docsByBatchSize = null;

            if (documentEntries != null && documentEntries.Length > 0)
            {
                if (batchSize == DownloadFileSizeBatch.Size_0To5MB)
                {
                    long batch_0To5MB_MaxSize = GetMaxFileSizeForBatch(DownloadFileSizeBatch.Size_0To5MB);

                    docsByBatchSize = Array.FindAll(documentEntries, x => x.Document.Size <= batch_0To5MB_MaxSize && !lstByteRangeDocIds.Contains(x.Document.CurrentID));
                }
                else if (batchSize == DownloadFileSizeBatch.Size_5To20MB)
                {
                    long batch_0To5MB_MaxSize = GetMaxFileSizeForBatch(DownloadFileSizeBatch.Size_0To5MB);
                    long batch_5T020MB_MaxSize = GetMaxFileSizeForBatch(DownloadFileSizeBatch.Size_5To20MB);

                    docsByBatchSize = Array.FindAll(documentEntries, x => x.Document.Size > batch_0To5MB_MaxSize && x.Document.Size <= batch_5T020MB_MaxSize && !lstByteRangeDocIds.Contains(x.Document.CurrentID));
                }
                else if (batchSize == DownloadFileSizeBatch.Size_Over_20MB)
                {
                    long batch_5T020MB_MaxSize = GetMaxFileSizeForBatch(DownloadFileSizeBatch.Size_5To20MB);

                    docsByBatchSize = Array.FindAll(documentEntries, x => x.Document.Size > batch_5T020MB_MaxSize && !lstByteRangeDocIds.Contains(x.Document.CurrentID));
                }
            }

            return docsByBatchSize;
        }

        /// <summary>
        /// Get documents that support byte range
        /// </summary>
        /// <param name="documentEntries"></param>
        /// <returns></returns>
        private IBulkJobDocumentEntry[] GetByteRangeSupportedDocuments(IBulkJobDocumentEntry[] documentEntries, bool isConcurrentDLEnabled, FileDownloadOptions fileDownloadOptions)
        {
            // Selects documents for byte-range download: concurrency and UseByteRangeDownload must
            // be on, the size must reach the threshold, and the lower-cased extension must be in
            // the configured comma-separated list. Any missing condition, or an empty list, gives
            // null rather than an empty array.
            IBulkJobDocumentEntry[] byteRangeSupportedDocs = null;

            if(fileDownloadOptions == null || documentEntries == null)
            {
                return byteRangeSupportedDocs;
            }

            if (isConcurrentDLEnabled && fileDownloadOptions.UseByteRangeDownload)
            {
                //Get file types that support byte range                
                List<string> byteRangeFileTypes = new List<string>();
                string sByteRangeSupportedFileTypes = BusinessConfiguration.GetConfigurationValue("ByteRangeSupportedFileTypes");

                if (!string.IsNullOrEmpty(sByteRangeSupportedFileTypes))
                {
                    // Entries are split on commas only, without trimming or lower-casing, so an
                    // entry with a leading space or capital letters never matches the lower-cased
                    // extension.
                    string[] fileTypes = sByteRangeSupportedFileTypes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                    if (fileTypes != null && fileTypes.Length > 0)
                        byteRangeFileTypes.AddRange(fileTypes);
                }
                
                //Get file size threshold for using byte range download
                long byteRangeThreshold = 0;
                string sByteRangeThreshold = BusinessConfiguration.GetConfigurationValue("ByteRangeThreshold");

                if (!string.IsNullOrEmpty(sByteRangeThreshold))
                    long.TryParse(sByteRangeThreshold, out byteRangeThreshold);

                // A missing, unparsable, zero or negative threshold falls back to 524,288,000
                // bytes, which is 500 x 1024 x 1024.
                if (byteRangeThreshold <= 0)
                    byteRangeThreshold = 524288000; //default value

                //Make a list of byte range supported file documents
                if (documentEntries != null && documentEntries.Length > 0 && byteRangeFileTypes != null && byteRangeFileTypes.Count > 0 && byteRangeThreshold > 0)
                {
                    // Example: with the default threshold, a 600,000,000-byte document with a
                    // listed extension qualifies, while a 500,000,000-byte one doesn't.
                    byteRangeSupportedDocs = Array.FindAll(documentEntries, x => x.Document != null && x.Document.Size >= byteRangeThreshold && 
                                !string.IsNullOrEmpty(x.Document.Extension) && 
                                byteRangeFileTypes.Contains(x.Document.Extension.ToLower()));
                }
            }
            else
            {
                return byteRangeSupportedDocs;
            }

            return byteRangeSupportedDocs;
        }

        /// <summary>
        /// Runs one document on the calling thread. It returns at once after a cancel or stop, so
        /// actions still waiting in Parallel.Invoke finish as no-ops and aren't counted. Several
        /// threads set ActiveDocumentEntry, leaving it on the most recently started document, which
        /// is the one SkipCurrent and CancelJob then act on.
        /// </summary>
        private void DownloadSingleDocument(IBulkJobDocumentEntry documentEntry, Context context, bool measurePerformance = false, bool utilizeNetworkBandwidth = false, NetworkBandwidthRate networkBandwidthRate = NetworkBandwidthRate.NotSet)
        {
            if (this.IsCancelRequested || this.IsStopRequested)
                return;

            if (documentEntry != null && context != null)
            {
                this.ActiveEntry.ActiveDocumentEntry = documentEntry;
                (documentEntry as BulkJobDocumentEntry).Context = context;
                (documentEntry as BulkJobDocumentEntry).IsConcurrentDownloadsEnabled = this.blnIsConcurrentDownloadsEnabled;

                // These flags are only ever switched on here, never off, so a flag set on an entry
                // earlier stays set.
                if (measurePerformance)
                    (documentEntry as BulkJobDocumentEntry).MeasurePerformance = true;

                if (utilizeNetworkBandwidth)
                {
                    (documentEntry as BulkJobDocumentEntry).UtilizeNetworkBandwidth = utilizeNetworkBandwidth;
                    (documentEntry as BulkJobDocumentEntry).BandwidthRate = networkBandwidthRate;
                }

                // The completed count rises after Run returns whatever the document's outcome. If
                // Run throws, the count isn't raised and the exception leaves through
                // Parallel.Invoke into the catch of ExecuteFileDownloads, which stops the whole
                // job.
                documentEntry.Run(new object());
                (documentEntry.Parent as BulkJobEntry).IncrementTotalItemsCompleted();
            }
        }

        /// <summary>
        /// Convert MB to Bytes
        /// </summary>
        /// <param name="mb"></param>
        /// <returns></returns>
        private long GetSizeInBytesFromMB(int mb)
        {
            // Zero or negative input gives 0. Example: 2 gives 2,097,152 and 5 gives 5,242,880.
            // The multiplication is done in int and widened to long afterwards.
            long totalBytes = 0;
            if (mb > 0)
                totalBytes = (mb * 1024 * 1024);
            return totalBytes;
        }

        /// <summary>
        /// Network Bandwidth Rate formula
        /// </summary>
        /// <param name="docEntries"></param>
        /// <returns></returns>
        private NetworkBandwidthRate GetNetworkBandwidthRate(List<IBulkJobDocumentEntry> docEntries)
        {
            // Rates each completed document that has a measured time, then keeps the best rating
            // seen: Excellent, once reached, always stays; Fair replaces Slow or Fair; Slow is
            // taken only while nothing better is set. So a single Excellent among Slow and Fair
            // ratings gives Excellent. NotSet is returned when no document qualifies, and any
            // exception gives Fair.
            NetworkBandwidthRate networkRate = NetworkBandwidthRate.NotSet;

            try
            {
                //Get Network rate based on minimum time taken to download documents of different preset sizes
                if (docEntries != null && docEntries.Count > 0)
                {
                    foreach (IBulkJobDocumentEntry docEntry in docEntries)
                    {
                        NetworkBandwidthRate docNetworkRate = NetworkBandwidthRate.NotSet;

                        if (docEntry != null && docEntry.Status == BulkOperationStatus.Complete)
                        {
                            // Documents with zero elapsed time are skipped, which also keeps the
                            // speed division below from dividing by zero.
                            if ((docEntry as BulkJobDocumentEntry).TimeElapsed.TotalSeconds > 0)
                            {
                                // Small documents are rated by time alone. Up to 2 MB: 1,200 ms or
                                // less is Excellent, up to 2,500 ms Fair, more is Slow; from 2 to
                                // 5 MB the limits are 2,000 and 3,500 ms. Example: a 1 MB file
                                // taking 1.8 s is Fair.
                                if (docEntry.Document.Size <= GetSizeInBytesFromMB(2))
                                {
                                    if ((docEntry as BulkJobDocumentEntry).TimeElapsed.TotalMilliseconds <= 1200)
                                        docNetworkRate = NetworkBandwidthRate.Excellent;
                                    else if ((docEntry as BulkJobDocumentEntry).TimeElapsed.TotalMilliseconds > 1200 &&
                                        (docEntry as BulkJobDocumentEntry).TimeElapsed.TotalMilliseconds <= 2500)
                                        docNetworkRate = NetworkBandwidthRate.Fair;
                                    else if ((docEntry as BulkJobDocumentEntry).TimeElapsed.TotalMilliseconds > 2500)
                                        docNetworkRate = NetworkBandwidthRate.Slow;
                                }
                                else if (docEntry.Document.Size > GetSizeInBytesFromMB(2) && docEntry.Document.Size <= GetSizeInBytesFromMB(5))
                                {
                                    if ((docEntry as BulkJobDocumentEntry).TimeElapsed.TotalMilliseconds <= 2000)
                                        docNetworkRate = NetworkBandwidthRate.Excellent;
                                    else if ((docEntry as BulkJobDocumentEntry).TimeElapsed.TotalMilliseconds > 2000 &&
                                        (docEntry as BulkJobDocumentEntry).TimeElapsed.TotalMilliseconds <= 3500)
                                        docNetworkRate = NetworkBandwidthRate.Fair;
                                    else if ((docEntry as BulkJobDocumentEntry).TimeElapsed.TotalMilliseconds > 3500)
                                        docNetworkRate = NetworkBandwidthRate.Slow;
                                }
                                else if (docEntry.Document.Size > GetSizeInBytesFromMB(5))
                                {
                                    // Larger documents are rated by throughput: bytes per second
                                    // divided by 1,048,576 and multiplied by 8. Example:
                                    // 20,971,520 bytes in 2 s is 10,485,760 bytes per second,
                                    // giving 80, which is Excellent; 50 or more is Excellent, 10
                                    // to under 50 Fair, below 10 Slow.
                                    double downloadSpeedInBytesPerSec = (docEntry.Document.Size / (docEntry as BulkJobDocumentEntry).TimeElapsed.TotalSeconds);

                                    double currentDownloadSpeedInMbps = 0;

                                    if (downloadSpeedInBytesPerSec > 0)
                                    {
                                        currentDownloadSpeedInMbps = (downloadSpeedInBytesPerSec / (1024 * 1024)) * 8;

                                        if (currentDownloadSpeedInMbps >= 50)
                                            docNetworkRate = NetworkBandwidthRate.Excellent;
                                        else if (currentDownloadSpeedInMbps >= 10 && currentDownloadSpeedInMbps < 50)
                                            docNetworkRate = NetworkBandwidthRate.Fair;
                                        else if (currentDownloadSpeedInMbps < 10)
                                            docNetworkRate = NetworkBandwidthRate.Slow;
                                    }

                                    // The size, time and speed are recorded by passing a new
                                    // exception to the handler as a log entry; it is never thrown.
                                    ILCException.HandleException(new Exception("GetNetworkBandwidthRate() DL - Size = " + docEntry.Document.Size +
                                        ", Time In Secs = " + (docEntry as BulkJobDocumentEntry).TimeElapsed.TotalSeconds +
                                        ", Speed = " + downloadSpeedInBytesPerSec + "Mbps"));
                                }
                                
                                #region Assumption
                                //Suppose 5  docs are there and we stored its results as
                                //1 doc - Slow 
                                //2 doc - fair 
                                //3 doc  - Fair
                                //4 doc - Excellent
                                //5 doc - Excellent
                                //Ans: Fair
                                #endregion
                                if (docNetworkRate != NetworkBandwidthRate.NotSet)
                                {
                                    if (docNetworkRate == NetworkBandwidthRate.Slow)                                        
                                    {
                                        if (networkRate == NetworkBandwidthRate.NotSet || networkRate == NetworkBandwidthRate.Slow)
                                            networkRate = docNetworkRate;
                                    }
                                    else if (docNetworkRate == NetworkBandwidthRate.Fair)
                                    {
                                        if (networkRate == NetworkBandwidthRate.NotSet || networkRate == NetworkBandwidthRate.Slow || networkRate == NetworkBandwidthRate.Fair)
                                            networkRate = docNetworkRate;
                                    }
                                    else if (docNetworkRate == NetworkBandwidthRate.Excellent)
                                        networkRate = docNetworkRate;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                networkRate = NetworkBandwidthRate.Fair; //Use Fair in case of exception
            }
            
            return networkRate;
        }

        /// <summary>
        /// Body of a run, executed on a pool thread. For each workspace entry it separates the
        /// byte-range group from three size batches, downloads the batches in size order and the
        /// byte-range group last, then records the entry's status and analytics. After the loop the
        /// final job status is chosen; an exception that escapes marks the job Stopped.
        /// </summary>
        private void ExecuteFileDownloads()
        {
            string authId = "";

            try
            {
                //To fix 5 concurrent refresh sessions issue (Perf issue)
                //Start Session Refresh                
                if (this.CurrentContext != null && this.CurrentContext.User != null)
                    authId = CurrentContext.User.StartRefreshSession();

                // The time zone table is loaded once per run, before any document is processed.
                Common.Utilities.TimeZoneInformation.PopulateILTimeZones();

                // Completed counters are reset so that running the same job again starts its
                // progress from zero; PercentageComplete reads them.
                List<BulkJobEntry> workspaces = this.bulkJobEntries;

                if (workspaces != null && workspaces.Count > 0)
                {
                    foreach (BulkJobEntry jobEntry in workspaces)
                        jobEntry.TotalItemsCompleted = 0;
                }

                // The culture is set again here, on the pool thread that runs the job.
                this.CurrentContext.User.SetCurrentCulture();
                this.StartTime = DateTime.Now;

                this.Status = BulkOperationStatus.Running;

                // One analytics event with the chosen download options is sent per run, before any
                // document is downloaded.
                this.SendTrackingEvent(workspaces);

                FileDownloadOptions fileDownloadOptions = null;

                // Only DownloadJob and PrintJob supply options. For other job types they stay
                // null, which turns off flat-name suffixes, concurrency and byte-range selection,
                // so each batch runs on one thread.
                if (this is DownloadJob)
                    fileDownloadOptions = (this as DownloadJob).GetFileDownloadOptions();
                else if (this is PrintJob)
                    fileDownloadOptions = (this as PrintJob).GetFileDownloadOptions();

                // File names have to be fixed before any parallel batch starts.
                this.SetSuffixForFlatDownlod(fileDownloadOptions);

                // Kept in a field so every document entry of this run, and later retries, get the
                // same setting.
                blnIsConcurrentDownloadsEnabled = this.IsConcurrentDownloadEnabled(fileDownloadOptions);

                //If concurrent DL enabled - Batch 1 : 0 - 5MB, Batch 2 : 5 - 20MB, Batch 3: >20MB
                int parallelCountForBatch1 = this.GetParallelThreadCount(DownloadFileSizeBatch.Size_0To5MB, blnIsConcurrentDownloadsEnabled);
                // Each size batch reads its own thread limit; all three are 1 when concurrency is
                // off.
                int parallelCountForBatch2 = this.GetParallelThreadCount(DownloadFileSizeBatch.Size_5To20MB, blnIsConcurrentDownloadsEnabled);
                int parallelCountForBatch3 = this.GetParallelThreadCount(DownloadFileSizeBatch.Size_Over_20MB, blnIsConcurrentDownloadsEnabled);

                // Probe settings are read only when concurrency is on; otherwise they stay false
                // and 0 and the probe never runs.
                bool isNwSpeedCheckEnabled = false;
                int nwSpeedThreshold = 0;                

                if (blnIsConcurrentDownloadsEnabled)
                {
                    // Rereads the config section so probe settings changed since the last run
                    // apply.
                    ConfigurationManager.RefreshSection("appSettings");

                    string checkNWBandwidthForFileTransfer = ConfigurationManager.AppSettings["CheckNetworkBandwidthForFileTransfer"];

                    if (!string.IsNullOrEmpty(checkNWBandwidthForFileTransfer))
                        bool.TryParse(checkNWBandwidthForFileTransfer, out isNwSpeedCheckEnabled);

                    string networkBandwidthCheckThreshold = ConfigurationManager.AppSettings["NWBandwidthCheck_Threshold"];

                    if (!string.IsNullOrEmpty(networkBandwidthCheckThreshold))
                        int.TryParse(networkBandwidthCheckThreshold, out nwSpeedThreshold);
                }

                // A null entry is skipped entirely, including the cancel and stop check at the end
                // of the loop body.
                foreach (BulkJobEntry bulkJobEntry in workspaces)
                {
                    Context fwContext;

                    if (bulkJobEntry != null)
                    {
                        // Published so SkipCurrent and CancelJob reach this entry's active
                        // document.
                        this.ActiveEntry = bulkJobEntry;
                        // A fresh list for this run; the view download uses it to fetch each
                        // publication's folder details only once.
                        bulkJobEntry.ViewPublicationsForDownload = new List<IFolder>();
                        bulkJobEntry.Status = BulkOperationStatus.Running;

                        IBulkJobDocumentEntry[] byteRangeSupportedDocEntries = this.GetByteRangeSupportedDocuments(bulkJobEntry.Documents, blnIsConcurrentDownloadsEnabled, fileDownloadOptions);
                        // Ids of the byte-range documents, used to keep those documents out of all
                        // three size batches.
                        List<string> lstByteRangeDocIds = new List<string>();
                        if (byteRangeSupportedDocEntries != null && byteRangeSupportedDocEntries.Length > 0)
                        {
                            foreach (IBulkJobDocumentEntry de in byteRangeSupportedDocEntries)
                            {
                                if (de != null)
                                    lstByteRangeDocIds.Add(de.Document.CurrentID);
                            }
                        }

                        IBulkJobDocumentEntry[] jobs1 = this.GetDocumentsByBatchSize(bulkJobEntry.Documents, DownloadFileSizeBatch.Size_0To5MB, lstByteRangeDocIds);
                        IBulkJobDocumentEntry[] jobs2 = this.GetDocumentsByBatchSize(bulkJobEntry.Documents, DownloadFileSizeBatch.Size_5To20MB, lstByteRangeDocIds);
                        IBulkJobDocumentEntry[] jobs3 = this.GetDocumentsByBatchSize(bulkJobEntry.Documents, DownloadFileSizeBatch.Size_Over_20MB, lstByteRangeDocIds);

                        // A new context built from the job's session, user and proxy is bound on
                        // this thread and passed to every download of the entry.
                        fwContext = new Context(CurrentContext.ClientSession, CurrentContext.User, CurrentContext.Proxy);
                        fwContext.bind();

                        // Probe mode: a few documents are downloaded first with measurement on,
                        // and their timings raise or lower the thread counts for the rest. Without
                        // the probe, the three batches and the byte-range group run with the
                        // configured counts.
                        if (blnIsConcurrentDownloadsEnabled &&  isNwSpeedCheckEnabled)
                        {
                            NetworkBandwidthRate networkBandwidthRate_firstBatch = NetworkBandwidthRate.NotSet;
                            NetworkBandwidthRate networkBandwidthRate_others = NetworkBandwidthRate.NotSet;

                            // An unset or non-positive threshold means 10; a side is probed only
                            // when it holds more documents than the threshold.
                            if (nwSpeedThreshold <= 0)
                                nwSpeedThreshold = 10;

                            // jobs1ClonedForNwTest holds the batch 1 probe, and
                            // jobs3ClonedForNwTest holds the same documents so they can be removed
                            // from jobs1 afterwards. jobs2ClonedForNwTest holds one shared probe
                            // for batches 2 and 3, and the FromBatch2 and FromBatch3 lists record
                            // which batch each of its documents came from.
                            List<IBulkJobDocumentEntry> jobs1ClonedForNwTest = new List<IBulkJobDocumentEntry>();
                            List<IBulkJobDocumentEntry> jobs2ClonedForNwTest = new List<IBulkJobDocumentEntry>();
                            List<IBulkJobDocumentEntry> jobs3ClonedForNwTest = new List<IBulkJobDocumentEntry>();

                            List<IBulkJobDocumentEntry> jobs2ClonedForNwTestFromBatch2 = new List<IBulkJobDocumentEntry>();
                            List<IBulkJobDocumentEntry> jobs3ClonedForNwTestFromBatch3 = new List<IBulkJobDocumentEntry>();

                            //Suppose if total docs = 15
                            //set nwSpeedThreshold = 5, 3 docs per network test
                            //Download in progress, Iteration 1
                            //Batch 1 docs = 10 (0-5MB), Batch 2 docs = 4 (5-20MB), Batch 3 docs = 1 (>20MB)                            
                            //take 3 docs from Batch 1 to test network speed

                            //Download in progress, Iteration 2 ...n                            
                            //Batch 1 docs = 7 (0-5MB), Batch 2 docs = 4 (5-20MB), Batch 3 docs = 1 (>20MB)

                            if (jobs1 != null && jobs1.Length != 0 && jobs1.Length > nwSpeedThreshold)
                            {
                                // Takes up to the first three documents of batch 1. Example:
                                // threshold 10 and 12 small documents give three probe documents,
                                // leaving nine for the batch run.
                                int maxCountOfDocsForNW = 0;
                                if (jobs1.Length >= 3) //at leat 3 docs
                                    maxCountOfDocsForNW = 3;
                                else if (jobs1.Length >= 2) //at leat 2 docs
                                    maxCountOfDocsForNW = 2;
                                else if (jobs1.Length >= 1) //at leat 1 docs
                                    maxCountOfDocsForNW = 1;

                                if (maxCountOfDocsForNW > 0)
                                {
                                    for (int nwDocCount = 0; nwDocCount < maxCountOfDocsForNW; nwDocCount++)
                                    {
                                        IBulkJobDocumentEntry tempDocForNwTest = jobs1[nwDocCount];
                                        jobs1ClonedForNwTest.Add(tempDocForNwTest);
                                        jobs3ClonedForNwTest.Add(tempDocForNwTest);
                                    }
                                }
                            }

                            //1. Batch 2 clone
                            int batch2CheckDocs = 0;

                            // Batches 2 and 3 share one probe, so their combined count is compared
                            // with the threshold. Example: threshold 10 with 4 documents in batch
                            // 2 and 8 in batch 3 gives 12, so the first three of batch 2 are
                            // probed.
                            if (jobs2 != null && jobs2.Length > 0)
                            {
                                batch2CheckDocs += jobs2.Length;
                            }

                            if (jobs3 != null && jobs3.Length > 0)
                            {
                                batch2CheckDocs += jobs3.Length; //only for web upload error case
                            }
                            
                            if (jobs2 != null && jobs2.Length != 0 && batch2CheckDocs > nwSpeedThreshold)
                            {
                                int maxCountOfDocsForNW = 0;
                                if (jobs2.Length >= 3) //at leat 3 docs
                                    maxCountOfDocsForNW = 3;
                                else if (jobs2.Length >= 2) //at leat 2 docs
                                    maxCountOfDocsForNW = 2;
                                else if (jobs2.Length >= 1) //at leat 1 docs
                                    maxCountOfDocsForNW = 1;

                                if (maxCountOfDocsForNW > 0)
                                {
                                    for (int nwDocCount = 0; nwDocCount < maxCountOfDocsForNW; nwDocCount++)
                                    {
                                        IBulkJobDocumentEntry tempDocForNwTest = jobs2[nwDocCount];
                                        jobs2ClonedForNwTest.Add(tempDocForNwTest);

                                        jobs2ClonedForNwTestFromBatch2.Add(tempDocForNwTest);

                                        if (jobs2ClonedForNwTest.Count >= 3) //Overall - according to the NW alogorithm
                                            break;
                                    }
                                }
                            }

                            //2. Batch 3 clone
                            if (jobs2ClonedForNwTest.Count < 3 && jobs3 != null && jobs3.Length > 0 && batch2CheckDocs > nwSpeedThreshold)
                            {
                                // Batch 3 only fills the shared probe up to three documents.
                                // Example: threshold 10 with 1 document in batch 2 and 12 in batch
                                // 3 probes that one plus the first two of batch 3; with batch 2
                                // empty, the first three of batch 3 are probed.
                                int maxCountOfDocsForNW = 0;
                                if (jobs3.Length >= 3) //at leat 3 docs
                                    maxCountOfDocsForNW = 3;
                                else if (jobs3.Length >= 2) //at leat 2 docs
                                    maxCountOfDocsForNW = 2;
                                else if (jobs3.Length >= 1) //at leat 1 docs
                                    maxCountOfDocsForNW = 1;

                                if (maxCountOfDocsForNW > 0)
                                {
                                    for (int nwDocCount = 0; nwDocCount < maxCountOfDocsForNW; nwDocCount++)
                                    {
                                        IBulkJobDocumentEntry tempDocForNwTest = jobs3[nwDocCount];
                                        jobs2ClonedForNwTest.Add(tempDocForNwTest);

                                        jobs3ClonedForNwTestFromBatch3.Add(tempDocForNwTest);

                                        if (jobs2ClonedForNwTest.Count >= 3) //Batch 2 overall checklist - according to the NW alogorithm
                                            break;
                                    }
                                }
                            }                           

                            #region NW Batch 1 - 0 - 5MB
                            if (jobs1ClonedForNwTest != null && jobs1ClonedForNwTest.Count > 0)
                            {
                                // Probe documents all run at once, one thread each, with
                                // measurement and bandwidth flags on. Each lambda reads the rate
                                // variable when it runs, before the result below is assigned, so
                                // the probe downloads receive NotSet.
                                List<Action> downloadActions = new List<Action>();

                                foreach (IBulkJobDocumentEntry item in jobs1ClonedForNwTest)
                                    downloadActions.Add(() => this.DownloadSingleDocument(item, fwContext, true, true, networkBandwidthRate_firstBatch));

                                if (downloadActions != null && downloadActions.Count > 0)
                                    Parallel.Invoke(new ParallelOptions { MaxDegreeOfParallelism = jobs1ClonedForNwTest.Count }, downloadActions.ToArray());

                                //***Capture Network Bandwidth Info - Only for Batch 1 (0 to 5MB)***
                                if (jobs1ClonedForNwTest != null && jobs1ClonedForNwTest.Count > 0)
                                {
                                    // The probe's timings give the batch 1 rate; a NotSet result
                                    // is treated as Fair.
                                    networkBandwidthRate_firstBatch = this.GetNetworkBandwidthRate(jobs1ClonedForNwTest);
                                }

                                if (networkBandwidthRate_firstBatch == NetworkBandwidthRate.NotSet)
                                    networkBandwidthRate_firstBatch = NetworkBandwidthRate.Fair; //Set to Fair in case of any issue calculating network bandwidth
                                //***Capture Network Bandwidth Info***

                                jobs1ClonedForNwTest.Clear();

                                if (jobs3ClonedForNwTest != null && jobs3ClonedForNwTest.Count > 0)
                                {
                                    //Theoretically the removal will succeed - since references are checks instead of objects
                                    List<IBulkJobDocumentEntry> remainingItems = new List<IBulkJobDocumentEntry>(jobs1);

                                    // Probe documents are removed from batch 1 by reference, so
                                    // they aren't downloaded a second time.
                                    foreach (IBulkJobDocumentEntry itemToRemove in jobs3ClonedForNwTest)
                                        remainingItems.Remove(itemToRemove);

                                    jobs1 = remainingItems.ToArray();
                                    jobs3ClonedForNwTest.Clear();
                                }

                                //Modify no. of threads for next batch (to be executed asynchronously) if in current iteration of batch, very good or very bad network speed was found
                                if (networkBandwidthRate_firstBatch == NetworkBandwidthRate.Excellent)
                                    parallelCountForBatch1 = parallelCountForBatch1 + 2; //Excellent - increase threads by 2
                                else if(networkBandwidthRate_firstBatch == NetworkBandwidthRate.Slow)
                                    parallelCountForBatch1 = parallelCountForBatch1 - 2; //Slow - decrease threads by 2

                                // Records the chosen rate and thread count through the exception
                                // handler as a log entry; nothing is thrown.
                                ILCException.HandleException(new Exception("For network bandwidth speed for download (0 to 5MB) = " + networkBandwidthRate_firstBatch.ToString() + " - parallel thread counts set to - " + parallelCountForBatch1));
                            }
                            #endregion

                            // Excellent added two threads and Slow took two away; anything at or
                            // below zero goes back to one. Example: a configured 4 becomes 6 or 2,
                            // while a default of 1 on a Slow network drops to -1 and is raised
                            // back to 1.
                            if (parallelCountForBatch1 <= 0)
                                parallelCountForBatch1 = 1; //not much benefit from parallle

                            #region Batch 1 - 0 - 5MB
                            // The rest of batch 1 runs with the adjusted limit. Each lambda holds
                            // its own document, since C# gives every foreach iteration a fresh
                            // loop variable.
                            if (jobs1 != null && jobs1.Length > 0)
                            {
                                List<Action> downloadActions = new List<Action>();

                                foreach (IBulkJobDocumentEntry item in jobs1)
                                    downloadActions.Add(() => this.DownloadSingleDocument(item, fwContext));

                                if (downloadActions != null && downloadActions.Count > 0)
                                    Parallel.Invoke(new ParallelOptions { MaxDegreeOfParallelism = parallelCountForBatch1 }, downloadActions.ToArray());
                            }
                            #endregion

                            #region NW Batch 2 - 5 - 20 MB - Sort N Test
                            // The shared probe for batches 2 and 3 starts only after batch 1 has
                            // finished, because Parallel.Invoke returns only when all its actions
                            // are done, so its timings aren't taken alongside batch 1.
                            if (jobs2ClonedForNwTest != null && jobs2ClonedForNwTest.Count > 0)
                            {
                                List<Action> downloadActions = new List<Action>();

                                foreach (IBulkJobDocumentEntry item in jobs2ClonedForNwTest)
                                    downloadActions.Add(() => this.DownloadSingleDocument(item, fwContext, true, true, networkBandwidthRate_others));

                                if (downloadActions != null && downloadActions.Count > 0)
                                    Parallel.Invoke(new ParallelOptions { MaxDegreeOfParallelism = jobs2ClonedForNwTest.Count }, downloadActions.ToArray());

                                //***Capture Network Bandwidth Info - Only for Batch 5MB - 500MB***
                                if (jobs2ClonedForNwTest != null && jobs2ClonedForNwTest.Count > 0)
                                {                                    
                                    // This rate drives the batch 2 and batch 3 thread counts and
                                    // is also handed to the byte-range downloads.
                                    networkBandwidthRate_others = this.GetNetworkBandwidthRate(jobs2ClonedForNwTest);
                                }

                                if (networkBandwidthRate_others == NetworkBandwidthRate.NotSet)
                                    networkBandwidthRate_others = NetworkBandwidthRate.Fair; //Set to Fair in case of any issue calculating network bandwidth
                                //***Capture Network Bandwidth Info***

                                jobs2ClonedForNwTest.Clear();

                                // Each probe document is removed, by reference, from the batch it
                                // was taken from.
                                if (jobs2ClonedForNwTestFromBatch2 != null && jobs2ClonedForNwTestFromBatch2.Count > 0)
                                {
                                    //Theoretically the removal will succeed - since references are checks instead of objects
                                    List<IBulkJobDocumentEntry> remainingItems = new List<IBulkJobDocumentEntry>(jobs2);

                                    foreach (IBulkJobDocumentEntry itemToRemove in jobs2ClonedForNwTestFromBatch2)
                                        remainingItems.Remove(itemToRemove);

                                    jobs2 = remainingItems.ToArray();
                                    jobs2ClonedForNwTestFromBatch2.Clear();
                                }

                                if (jobs3ClonedForNwTestFromBatch3 != null && jobs3ClonedForNwTestFromBatch3.Count > 0)
                                {
                                    //Theoretically the removal will succeed - since references are checks instead of objects
                                    List<IBulkJobDocumentEntry> remainingItems = new List<IBulkJobDocumentEntry>(jobs3);

                                    foreach (IBulkJobDocumentEntry itemToRemove in jobs3ClonedForNwTestFromBatch3)
                                        remainingItems.Remove(itemToRemove);

                                    jobs3 = remainingItems.ToArray();
                                    jobs3ClonedForNwTestFromBatch3.Clear();
                                }

                                //Modify no. of threads for next batch (to be executed asynchronously) if in current iteration of batch, very good or very bad network speed was found
                                if (networkBandwidthRate_others == NetworkBandwidthRate.Excellent)
                                {
                                    // Both counts move by two together, so 3 and 2 become 5 and 4
                                    // on an Excellent network.
                                    parallelCountForBatch2 = parallelCountForBatch2 + 2; //Excellent - increase threads by 2
                                    parallelCountForBatch3 = parallelCountForBatch3 + 2;
                                }
                                else if (networkBandwidthRate_others == NetworkBandwidthRate.Slow)
                                {
                                    parallelCountForBatch2 = parallelCountForBatch2 - 2; //Slow - decrease threads by 2
                                    parallelCountForBatch3 = parallelCountForBatch3 - 2;
                                }

                                ILCException.HandleException(new Exception("For network bandwidth speed for download (over 5MB) = " + networkBandwidthRate_others.ToString() + " - parallel thread counts set to - " + parallelCountForBatch2 + "," + parallelCountForBatch3));
                            }
                            #endregion

                            // Clamped to at least one thread, as batch 1 is.
                            if (parallelCountForBatch2 <= 0)
                                parallelCountForBatch2 = 1;

                            if (parallelCountForBatch3 <= 0)
                                parallelCountForBatch3 = 1;

                            #region Batch 2 - 5MB & 20MB
                            // Batch 2 and then batch 3 run in turn, each waiting for all of its
                            // documents before the next starts.
                            if (jobs2 != null && jobs2.Length > 0)
                            {
                                List<Action> downloadActions = new List<Action>();

                                foreach (IBulkJobDocumentEntry item in jobs2)
                                    downloadActions.Add(() => this.DownloadSingleDocument(item, fwContext));

                                if (downloadActions != null && downloadActions.Count > 0)
                                    Parallel.Invoke(new ParallelOptions { MaxDegreeOfParallelism = parallelCountForBatch2 }, downloadActions.ToArray());
                            }
                            #endregion

                            #region Batch 3 Web Upload Error Ones - NW 12MB, - 10 - 15 MB sample size
                            if (jobs3 != null && jobs3.Length > 0)
                            {
                                List<Action> downloadActions = new List<Action>();

                                foreach (IBulkJobDocumentEntry item in jobs3)
                                    downloadActions.Add(() => this.DownloadSingleDocument(item, fwContext));

                                if (downloadActions != null && downloadActions.Count > 0)
                                    Parallel.Invoke(new ParallelOptions { MaxDegreeOfParallelism = parallelCountForBatch3 }, downloadActions.ToArray());
                            }
                            #endregion

                            #region Batch 4 - Files having byterange support - ppt, xls > 500MB                            
                            //Do not create thread for active document downloads for Batch 4.
                            if (byteRangeSupportedDocEntries != null && byteRangeSupportedDocEntries.Length > 0)
                            {
                                // Byte-range documents run one after another on this thread with
                                // measurement on; bandwidth use follows the probe setting, with
                                // the rate found by the shared probe.
                                foreach (IBulkJobDocumentEntry doc in byteRangeSupportedDocEntries)
                                    this.DownloadSingleDocument(doc, fwContext, true, isNwSpeedCheckEnabled, networkBandwidthRate_others);                                
                            }
                            #endregion
                        }
                        else
                        {
                            //NW Download normal process
                            //if non positive counter value found, then set to 1
                            if (parallelCountForBatch1 <= 0)
                                parallelCountForBatch1 = 1;

                            if (parallelCountForBatch2 <= 0)
                                parallelCountForBatch2 = 1;

                            if (parallelCountForBatch3 <= 0)
                                parallelCountForBatch3 = 1;

                            // Without the probe the batches run in the same order with the
                            // configured counts, each clamped to at least one.
                            if (jobs1 != null && jobs1.Length > 0)
                            {
                                List<Action> downloadActions = new List<Action>();

                                foreach (IBulkJobDocumentEntry item in jobs1)
                                    downloadActions.Add(() => this.DownloadSingleDocument(item, fwContext));

                                if (downloadActions != null && downloadActions.Count > 0)
                                    Parallel.Invoke(new ParallelOptions { MaxDegreeOfParallelism = parallelCountForBatch1 }, downloadActions.ToArray());
                            }

                            if (jobs2 != null && jobs2.Length > 0)
                            {
                                List<Action> downloadActions = new List<Action>();

                                foreach (IBulkJobDocumentEntry item in jobs2)
                                    downloadActions.Add(() => this.DownloadSingleDocument(item, fwContext));

                                if (downloadActions != null && downloadActions.Count > 0)
                                    Parallel.Invoke(new ParallelOptions { MaxDegreeOfParallelism = parallelCountForBatch2 }, downloadActions.ToArray());
                            }

                            if (jobs3 != null && jobs3.Length > 0)
                            {
                                List<Action> downloadActions = new List<Action>();

                                foreach (IBulkJobDocumentEntry item in jobs3)
                                    downloadActions.Add(() => this.DownloadSingleDocument(item, fwContext));

                                if (downloadActions != null && downloadActions.Count > 0)
                                    Parallel.Invoke(new ParallelOptions { MaxDegreeOfParallelism = parallelCountForBatch3 }, downloadActions.ToArray());
                            }

                            //Batch 4 - Files having byterange support - ppt, xls > 500MB
                            if (byteRangeSupportedDocEntries != null && byteRangeSupportedDocEntries.Length > 0)
                            {
                                // Byte-range documents run one at a time here too, measured but
                                // with no bandwidth rate.
                                foreach (IBulkJobDocumentEntry doc in byteRangeSupportedDocEntries)
                                    this.DownloadSingleDocument(doc, fwContext, true, false, NetworkBandwidthRate.NotSet);                                
                            }
                        }

                        // Skipped after a cancel; cancelled entries are handled by
                        // CancelAllJobEntries after the loop.
                        if (!this.IsCancelRequested)
                            this.DownloadQueueHelper.SetBulkJobEntryStatus(bulkJobEntry);

                        // A cancel or stop ends the run after this entry: its remaining downloads
                        // already returned early, and no analytics are sent for it.
                        if (this.IsCancelRequested || this.IsStopRequested)
                            break;
                        else
                        {
                            // The analytics event depends on the client id. Two fixed ids send
                            // their own events and report the whole queue's size; any other client
                            // sends one only for download jobs, picks download or print from the
                            // connection's action, and reports the entry's own size.
                            if (Common.BusinessObject.ConnectionParameters.GetClientId() == "MELTEVEL")
                            {
                                CurrentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.IL_Download_Actions, new Dictionary<string, object> { { "Action", "Download" }, { "Exchange ID", bulkJobEntry.Workspace.getWorkSpaceID() }, { "Total Number of Documents", bulkJobEntry.Documents.Length }
                            , { "Total Number of Failed Documents",bulkJobEntry.GetFailedDocumentCount().ToString()},{"Total Content Size",MetadataUtility.BytesToString(this.DownloadQueueHelper.GetQueueSize())}});
                            }
                            else if (Common.BusinessObject.ConnectionParameters.GetClientId() == "ILC-WSB")
                            {
                                // Here download or print is chosen from IsDownloadForPrint on the
                                // job rather than the connection action, and the job must be a
                                // DownloadJob.
                                if ((this as IDownloadJob) != null && !(this as DownloadJob).IsDownloadForPrint())
                                {
                                    CurrentContext.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.Download, new Dictionary<string, object> { { "Action", "Download" }, { "Exchange ID", bulkJobEntry.Workspace.getWorkSpaceID() }, { "Batch ID", (this as DownloadJob).DummyBatchId() }, { "Total Number of Documents", bulkJobEntry.Documents.Length }
                                , { "Total Number of Failed Documents",bulkJobEntry.GetFailedDocumentCount().ToString()}, { "Total Content Size",MetadataUtility.BytesToString(this.DownloadQueueHelper.GetQueueSize())} });
                                }
                                else if ((this as IDownloadJob) != null && (this as DownloadJob).IsDownloadForPrint())
                                {
                                    CurrentContext.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.Print, new Dictionary<string, object> { { "Action", "Print" }, { "Exchange ID", bulkJobEntry.Workspace.getWorkSpaceID() }, { "Batch ID", (this as DownloadJob).DummyBatchId() }, { "Total Number of Documents", bulkJobEntry.Documents.Length }
                                , { "Total Number of Failed Documents",bulkJobEntry.GetFailedDocumentCount().ToString()}, { "Total Content Size",MetadataUtility.BytesToString(this.DownloadQueueHelper.GetQueueSize())} });

                                }
                            }
                            else if ((this as IDownloadJob) != null)
                            {
                                // An action other than download, print or BulkPrint sends no
                                // event.
                                if (Common.BusinessObject.ConnectionParameters.Action == "download")
                                {
                                    CurrentContext.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.Download, new Dictionary<string, object> { { "Action", "Download" }, { "Batch ID", Common.BusinessObject.ConnectionParameters.BatchId }, { "Exchange ID", bulkJobEntry.Workspace.getWorkSpaceID() }, { "Total Number of Documents", bulkJobEntry.Documents.Length }
                                    , { "Total Number of Failed Documents",bulkJobEntry.GetFailedDocumentCount().ToString()},{"Total Content Size",MetadataUtility.BytesToString(bulkJobEntry.TotalSize)} });
                                }
                                else if (Common.BusinessObject.ConnectionParameters.Action == "print" || Common.BusinessObject.ConnectionParameters.Action == "BulkPrint")
                                {
                                    CurrentContext.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.Print, new Dictionary<string, object> { { "Action", "Print" }, { "Batch ID", Common.BusinessObject.ConnectionParameters.BatchId }, { "Exchange ID", bulkJobEntry.Workspace.getWorkSpaceID() }, { "Total Number of Documents", bulkJobEntry.Documents.Length }
                                    , { "Total Number of Failed Documents",bulkJobEntry.GetFailedDocumentCount().ToString()}, {"Total Content Size",MetadataUtility.BytesToString(bulkJobEntry.TotalSize)} });
                                }
                            }
                        }
                    }
                }

                // With neither flag set the helper derives the job status from its entries; when
                // both are set, cancel wins over stop.
                if (!this.IsCancelRequested && !this.IsStopRequested)
                    this.DownloadQueueHelper.SetBulkOperationJobStatus();
                else if (this.IsCancelRequested)
                {
                    this.Status = BulkOperationStatus.Cancelled;
                    this.DownloadQueueHelper.CancelAllJobEntries();
                }
                else if (this.IsStopRequested)
                {
                    this.Status = BulkOperationStatus.Stopped;
                    this.DownloadQueueHelper.StopAllJobEntries();
                }

                // Print jobs wait three seconds after the final status is set and then delete the
                // temporary folders.
                if (this is IPrintJob)
                {
                    Thread.Sleep(3000);
                    CleanUpTempFolder();
                }
            }
            catch (Exception ex)
            {
                // Any exception reaching here, including one raised inside a parallel download,
                // leaves the job Stopped.
                this.Status = BulkOperationStatus.Stopped;
                ILCException.HandleException(ex);
            }
            finally
            {
                // EndTime is set whether the run finished, was cancelled or failed; the session
                // refresh started at the top is then stopped on both paths when one was started.
                this.EndTime = DateTime.Now;
            }

            //To fix 5 concurrent refresh sessions issue (Perf issue)
            //Stop Session Refresh
            if(!string.IsNullOrEmpty(authId) && CurrentContext != null && CurrentContext.User != null)
                this.CurrentContext.User.StopRefreshSession(authId);
        }
        /// <summary>
        /// Thread-pool entry point; its state argument is not used.
        /// </summary>
        private void Run(object thisDoesNothing)
        {
            this.ExecuteFileDownloads();
        }

        /// <summary>
        /// Sends one analytics event with the chosen download options, only for download jobs whose
        /// first entry has at least one document. The options come from the first document's job
        /// through Parent.Parent. The entry count is always added, so the event is sent whenever
        /// these checks pass.
        /// </summary>
        private void SendTrackingEvent(List<BulkJobEntry> bulkJobEntries)
        {
            if (bulkJobEntries != null && bulkJobEntries.Count > 0 && bulkJobEntries[0].Documents != null && bulkJobEntries[0].Documents.Length > 0)
            {
                IBulkJobDocumentEntry bulkJobDocument = bulkJobEntries[0].Documents[0];

                if (bulkJobDocument.Parent != null && bulkJobDocument.Parent.Parent != null && this is IDownloadJob)
                {
                    FileDownloadOptions fileDownloadOptions = (bulkJobDocument.Parent.Parent as DownloadJob).GetFileDownloadOptions();
                    Dictionary<string, object> attributes = new Dictionary<string, object>();

                    if (bulkJobEntries != null && bulkJobEntries.Count > 0)
                        attributes.Add("The Number of Exchanges Selected For Download", bulkJobEntries.Count);

                    if (fileDownloadOptions != null)
                    {
                        attributes.Add("File Organization Options", fileDownloadOptions.FileOrganizationOptions.ToString());
                        attributes.Add("Options For The Files With Same Name", fileDownloadOptions.FileOverwriteOptions.ToString());
                        attributes.Add("Lanvivio 5 Exchanges", fileDownloadOptions.X5FileOrganizationOptions.ToString());
                        attributes.Add("DownLoad Comments", fileDownloadOptions.CommentsOptions.ToString());
                        attributes.Add("System Error Options", fileDownloadOptions.FileErrorOptions);
                        attributes.Add("Enable Concurrent Download",fileDownloadOptions.EnableConcurrentDownloads);
                        attributes.Add("Add Exchange ID To Exchange Folder Name",fileDownloadOptions.SubFolderPerWorkspace);
                        attributes.Add("Add Date And Time To Exchange Folder Name",fileDownloadOptions.UseTimeStampAsExtension);
                        attributes.Add("Use Index As File Name Prefix",fileDownloadOptions.FileIndexOptions.ToString());
                        attributes.Add("Always DownLoad MetaData For Documents", fileDownloadOptions.AlwaysDownloadMetadata);
                        
                    }
                    if (attributes.Count > 0)
                    {
                        this.CurrentContext.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.Download, attributes);
                        attributes.Clear();
                    }
                }
            }
        }

        /// <summary>
        ///  This is used when a specific publication is been downloaded to view
        /// </summary>
        /// <param name="bulkJobDocumentEntry"></param>
        private void DownloadDocumentsOneByOne(BulkJobDocumentEntry bulkJobDocumentEntry)
        {
            // Queues the entry's Run on the pool and blocks the caller until the event of the
            // entry's context is signalled, so the entry's Context has to be set before this is
            // called.
            ManualResetEvent[] events = new ManualResetEvent[1];

            ThreadPool.QueueUserWorkItem(new WaitCallback(bulkJobDocumentEntry.Run));
            events[0] = bulkJobDocumentEntry.Context.Evt;

            WaitHandle.WaitAll(events);
        }

        /// <summary>
        /// Cleanup the Temp Folder after Document Download
        /// </summary>
        public void CleanUpTempFolder()
        {
            // Deletes both temporary folders recursively when they exist; an exception is logged,
            // and if it came from the first delete the second folder is left.
            try
            {
                if (LongPaths.Directory.Exists(LongPaths.Path.Combine(BusinessConfiguration.GetTempDataStoragePath(), ILResources.ILResources.GetString("DW_LanvivioFolder"))))
                    LongPaths.Directory.Delete(LongPaths.Path.Combine(BusinessConfiguration.GetTempDataStoragePath(), ILResources.ILResources.GetString("DW_LanvivioFolder")), true);

                if (LongPaths.Directory.Exists(LongPaths.Path.Combine(BusinessConfiguration.GetTempDataStoragePath(), ILResources.ILResources.GetString("DW_TempDirName"))))
                    LongPaths.Directory.Delete(LongPaths.Path.Combine(BusinessConfiguration.GetTempDataStoragePath(), ILResources.ILResources.GetString("DW_TempDirName")), true);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Cancel the current entry that is being processed
        /// </summary>
        private void CancelCurrentDocumentEntry()
        {
            // Only status fields change: the active document is marked Cancelled with the cancel
            // message and an end time, and BytesDownloaded is set to the full size, so it reports
            // all its bytes as received. Nothing happens when no entry or document is active.
            if (this.ActiveEntry != null && this.ActiveEntry.ActiveDocumentEntry != null)
            {
                this.ActiveEntry.ActiveDocumentEntry.Status = BulkOperationStatus.Cancelled;
                this.ActiveEntry.ActiveDocumentEntry.Comment = ILResources.ILResources.GetString("DW_Cancel_Download");
                (this.ActiveEntry.ActiveDocumentEntry as BulkJobDocumentEntry).EndTime = DateTime.Now;
                this.ActiveEntry.ActiveDocumentEntry.BytesDownloaded = this.ActiveEntry.ActiveDocumentEntry.Document.Size;
            }
        }

        /// <summary>
        /// Download a single document
        /// </summary>
        /// <param name="documentEntry"></param>
        /// <returns></returns>
        public string DownloadSingleDocument(IBulkJobDocumentEntry documentEntry)
        {
            // Downloads one document for viewing and returns its local path, or an empty string
            // when the entry is incomplete or anything fails.
            string downloadedDocumentPath = string.Empty;

            try
            {
                if (documentEntry != null && documentEntry.Document != null)
                {
                    // For workspaces that aren't ArcEnabled, the parent folder's details are
                    // fetched once per entry before the file download; when
                    // ViewPublicationsForDownload is null this step is skipped.
                    this.DocumentEntryForView = documentEntry;
                    //Get folder details for the publication that owns the document
                    if (!(documentEntry.Document as AbstractDocument).Workspace.ArcEnabled && (documentEntry.Parent as BulkJobEntry).ViewPublicationsForDownload != null
                        && !(documentEntry.Parent as BulkJobEntry).ViewPublicationsForDownload.Contains(documentEntry.Document.Parent))
                    {
                        // On a thread without a current context, the owning job's captured context
                        // is installed before the synchronization calls.
                        if (Context.currentContext == null)
                            Context.currentContext = (documentEntry.Parent.Parent as BulkOperationJob).CurrentContext;

                        SynchronizationManager.Instance.GetFolderDetails(documentEntry.Document.Parent);
                        (documentEntry.Parent as BulkJobEntry).ViewPublicationsForDownload.Add(documentEntry.Document.Parent);
                    }

                    SynchronizationManager.Instance.DownloadFileForView(documentEntry);
                    downloadedDocumentPath = documentEntry.LocalFilePathForView;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                downloadedDocumentPath = string.Empty;
            }

            return downloadedDocumentPath;
        }
        
        /// <summary>
        ///  To check if any of the selected document has IRMProtection
        /// </summary>
        /// <returns></returns>
        public bool IsAnyDocumentIRMProtected()
        {
            // Stops at the first IRM-protected document found; only entries whose workspace is
            // ArcEnabled are checked.
            bool isAnyDocumentIRMProtected = false;
            bool breakLoop = false;

            if (bulkJobEntries != null && bulkJobEntries.Count > 0)
            {
                foreach (BulkJobEntry jobEntries in bulkJobEntries)
                {
                    if (jobEntries.Workspace.ArcEnabled && jobEntries.Documents != null && jobEntries.Documents.Length > 0)
                    {
                        foreach (IBulkJobDocumentEntry bulkJobDocEntry in jobEntries.Documents)
                        {
                            if (bulkJobDocEntry.Document != null &&
                                (bulkJobDocEntry.Document as AbstractDocument).IsIRMProtectedDocument())
                            {
                                isAnyDocumentIRMProtected = true;
                                breakLoop = true;
                                break;
                            }
                        }
                    }

                    if (breakLoop)
                        break;
                }
            }
            return isAnyDocumentIRMProtected;
        }

        /// <summary>
        /// Get Document Extension based upon Mime Type
        /// </summary>
        /// <param name="mimeType"></param>
        /// <returns></returns>
        public string GetExtensionFromMimeType(string mimeType)
        {
            return this.DownloadQueueHelper.GetDocumentFileExtension(mimeType);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// When on, IRM-protected documents are named with a .pdf extension by
        /// GetDocumentNameFromDocumentEntry.
        /// </summary>
        public bool ViewIRMDocumentsAsPDF
        {
            get { return viewIRMDocumentsAsPDF; }
            set { viewIRMDocumentsAsPDF = value; }
        }

        /// <summary>
        /// To check if IRM Plug in For PDF and Work is installed
        /// </summary>
        /// <returns></returns>
        public bool IsIRMPluginInstalled()
        {
            // Looks up one add-in key under HKLM, first in the default view and then under
            // WOW6432Node; either key present gives true. Any exception is logged and gives false.
            bool blnIRMPluginInstalled = false;

            try
            {                
                if (Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Office\Word\Addins\Authentica.SRAddin") != null)
                    blnIRMPluginInstalled = true;
                else if (Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432NODE\Microsoft\Office\Word\Addins\Authentica.SRAddin") != null)
                    blnIRMPluginInstalled = true;                
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                blnIRMPluginInstalled = false;
            }

            return blnIRMPluginInstalled;
        }

        /// <summary>
        /// To  the current failed downloads
        /// </summary>
        /// <returns></returns>
        public bool RetryFailedDownloads()
        {
            // Every cancel and stop flag and the retry counter are reset before queuing, so a job
            // cancelled earlier can still retry. It always returns true; progress is read from
            // TotalRetryDocsCompleted and ActiveRetryDocEntry.
            CurrentContext = Context.currentContext;
            CurrentContext.User.SetCurrentCulture();
            totalRetryDocsCompleted = 0;
            IsRetryCancelRequested = false;
            this.IsCancelRequested = false;
            this.IsStopRequested = false;
            ThreadPool.QueueUserWorkItem(new WaitCallback(RunFailedDownloads));
            return true;
        }

        private void RunFailedDownloads(object thisDoesNothing)
        {
            try
            {
                this.CurrentContext.User.SetCurrentCulture();

                // Works on the list built by SetupFailedDownloadDocs; without that call the list
                // is empty and nothing runs.
                if (this.failedDownloadedDocs != null && this.failedDownloadedDocs.Count > 0)
                {
                    // The active entry is cleared so SkipCurrent and CancelJob don't act on a
                    // document of the earlier run during the retry.
                    if (this.ActiveEntry != null)
                        this.ActiveEntry.ActiveDocumentEntry = null;

                    this.ActiveEntry = null;

                    foreach (IBulkJobDocumentEntry jobDocEntry in this.failedDownloadedDocs)
                    {
                        ActiveRetryDocEntry = jobDocEntry;
                        (jobDocEntry as BulkJobDocumentEntry).IsConcurrentDownloadsEnabled = this.blnIsConcurrentDownloadsEnabled;
                        // Documents run one at a time and the count rises after each, even if it
                        // fails again. A retry cancel is checked only after the current document;
                        // IsCancelRequested is not read here. Changing failedDownloadedDocs during
                        // the loop makes the enumerator throw, and the catch ends the retry.
                        jobDocEntry.Run(null);
                        totalRetryDocsCompleted++;

                        if (IsRetryCancelRequested)
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// To check if any of the selected document has failed during the download
        /// </summary>
        /// <returns></returns>
        public bool IsAnyDownloadFailed()
        {
            bool isAnyDownloadFailed = false;

            try
            {
                if (bulkJobEntries != null && bulkJobEntries.Count > 0)
                {
                    foreach (BulkJobEntry jobEntries in bulkJobEntries)
                    {
                        // Only entries with failures are inspected. Failures of documents whose
                        // PDFProtection is NOSAVENOPRINT or NOSAVE, compared ignoring case, and of
                        // placeholder documents don't count; the first failure that counts ends
                        // the search.
                        if (jobEntries.TotalItemsFailed > 0)
                        {
                            IBulkJobDocumentEntry[] docEntries = jobEntries.GetFailedDocumentEntries();

                            if (docEntries != null && docEntries.Length != 0)
                            {
                                foreach (IBulkJobDocumentEntry docEntry in docEntries)
                                {
                                    //Issue #108697 - not display the following (download failed) error
                                    if (string.Compare(docEntry.Document.PDFProtection, "NOSAVENOPRINT", true) != 0 && string.Compare(docEntry.Document.PDFProtection, "NOSAVE", true) != 0
                                        && docEntry.Document.DisplayType != TypeCollection.PLACEHOLDER_TYPE)
                                    {
                                        isAnyDownloadFailed = true;
                                        break;
                                    }
                                }
                            }

                            if (isAnyDownloadFailed)
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }

            return isAnyDownloadFailed;
        }

        /// <summary>
        /// Documents whose download failed
        /// </summary>
        public IBulkJobDocumentEntry[] FailedDownloadedDocs
        {
            get
            {
                // Returns null, not an empty array, when nothing failed. The entries are copied
                // into a BulkJobDocumentEntry array, so every failed entry has to be of that class
                // or the copy throws.
                if (failedDownloadedDocs.Count > 0)
                {
                    BulkJobDocumentEntry[] bulkJobDocumentEntries = new BulkJobDocumentEntry[failedDownloadedDocs.Count];

                    failedDownloadedDocs.CopyTo(bulkJobDocumentEntries, 0);
                    return bulkJobDocumentEntries;
                }

                return null;
            }
        }
                
        /// <summary>
        /// Collect the failed document entries of all bulk job entries
        /// </summary>
        public void SetupFailedDownloadDocs()
        {
            // Replaces the list and resets the retry counter, so a later retry covers only the
            // failures present now; an entry that throws while collecting leaves the list partly
            // filled.
            this.failedDownloadedDocs = new List<IBulkJobDocumentEntry>();

            this.totalRetryDocsCompleted = 0;

            try
            {
                if (this.bulkJobEntries != null && this.bulkJobEntries.Count > 0)
                {
                    foreach (BulkJobEntry jobEntries in this.bulkJobEntries)
                    {
                        IBulkJobDocumentEntry[] failedDownloadDocEntries = jobEntries.GetFailedDocumentEntries();

                        if (failedDownloadDocEntries != null && failedDownloadDocEntries.Length > 0)
                            this.failedDownloadedDocs.AddRange(failedDownloadDocEntries);
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        public void RemoveFromFailedDownloadDocs(IBulkJobDocumentEntry[] documentEntries)
        {
            // Removes the first occurrence of each given entry; entries not in the list are
            // ignored.
            if (this.failedDownloadedDocs != null && this.failedDownloadedDocs.Count > 0)
            {
                foreach (IBulkJobDocumentEntry entry in documentEntries)
                {
                    if (this.failedDownloadedDocs.Contains(entry))
                        this.failedDownloadedDocs.Remove(entry);
                }
            }
        }

        private IBulkJobDocumentEntry activeRetryDocEntry;

        /// <summary>
        /// Get or Set ActiveRetryDocEntry - public property
        /// </summary>
        public IBulkJobDocumentEntry ActiveRetryDocEntry
        {
            get { return activeRetryDocEntry; }
            set { activeRetryDocEntry = value; }
        }

        /// <summary>
        /// Retries finished in the current retry run; reset by RetryFailedDownloads and
        /// SetupFailedDownloadDocs.
        /// </summary>
        private int totalRetryDocsCompleted;

        /// <summary>
        /// Get or Set TotalRetryDocsCompleted - public property
        /// </summary>
        public int TotalRetryDocsCompleted
        {
            get { return totalRetryDocsCompleted; }
            set { totalRetryDocsCompleted = value; }
        }

        /// <summary>
        /// To Cancel Failed Downloads
        /// </summary>
        public void CancelDownloadRetry()
        {
            // Takes effect between documents only, as RunFailedDownloads checks it after each one.
            this.IsRetryCancelRequested = true;
        }

        /// <summary>
        /// Once a bulk job is complete, there is a chance that the user may retry but in the same screen, so the
        /// status of the complete job is retained, but the job is again processed - reset it then
        /// </summary>
        public void ResetBulkOperationStatus()
        {
            // Each entry is reset through the helper before the job status is recomputed from
            // them.
            if (this.bulkJobEntries != null && this.bulkJobEntries.Count > 0)
            {
                foreach (BulkJobEntry jobEntry in this.bulkJobEntries)
                    this.DownloadQueueHelper.ResetBulkJobEntryStatus(jobEntry);
            }

            this.DownloadQueueHelper.SetBulkOperationJobStatus();
        }

        /// <summary>
        /// To get all the Previous Versions of the Document's Content
        /// </summary>
        public void DownloadPreviousVersionsOfContent()
        {
            // Captures the context, clears the active entry and view document, and registers this
            // job with the synchronization manager before queuing RunPreviousVersions;
            // ResetBulkOperationJob removes that registration.
            CurrentContext = Context.currentContext;
            CurrentContext.User.SetCurrentCulture();

            if (this.ActiveEntry != null)
                this.ActiveEntry.ActiveDocumentEntry = null;

            ActiveEntry = null;

            //it is called when a single document is downloaded to open so set it to null
            DocumentEntryForView = null;
            SynchronizationManager.Instance.BulkOperationJob = this;
            ThreadPool.QueueUserWorkItem(new WaitCallback(RunPreviousVersions));
        }

        private void RunPreviousVersions(object thisDoesNothing)
        {
            try
            {
                this.CurrentContext.User.SetCurrentCulture();
                // Running until all versions are handled, then Complete; an exception leaves
                // Stopped, so callers can poll ContentVersionDownloadStatus.
                contentVersionDownloadStatus = BulkOperationStatus.Running;

                if (this.bulkJobEntries != null && this.bulkJobEntries.Count > 0)
                {
                    foreach (BulkJobEntry jobEntries in this.bulkJobEntries)
                    {
                        jobEntries.ViewPublicationsForDownload = new List<IFolder>();

                        // ArcEnabled workspaces fetch versions per document and pass the document
                        // entry to each download; other workspaces work per publication folder,
                        // fetch its details once and download versions without a document entry.
                        if (jobEntries.Workspace.ArcEnabled)
                        {
                            if (jobEntries.Documents != null && jobEntries.Documents.Length > 0)
                            {
                                foreach (IBulkJobDocumentEntry bulkJobDocEntry in jobEntries.Documents)
                                {
                                    AbstractDocument document = bulkJobDocEntry.Document as AbstractDocument;

                                    if (document != null)
                                    {
                                        ICommunicator communicator = document.Workspace.getCommunicator();
                                        // The job's context is installed on this pool thread
                                        // before the communicator calls.
                                        Context.currentContext = this.CurrentContext;
                                        communicator.PopulateContentVersionInfo(document);

                                        if (document.ContentVersions != null && document.ContentVersions.Length > 0)
                                        {
                                            foreach (ContentVersion contentVersion in document.ContentVersions)
                                            {
                                                communicator.DownloadContentVersion(contentVersion, bulkJobDocEntry);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            IFolder[] publications = jobEntries.GetPublications();
                            if (publications != null && publications.Length > 0)
                            {
                                foreach (IFolder pub in publications)
                                {
                                    AbstractFolder pubFolder = pub as AbstractFolder;

                                    if (pubFolder != null)
                                    {
                                        if (jobEntries.ViewPublicationsForDownload != null && !jobEntries.ViewPublicationsForDownload.Contains(pubFolder)) // Prevent duplicate entries
                                        {
                                            Context.currentContext = this.CurrentContext;
                                            SynchronizationManager.Instance.GetFolderDetails(pubFolder);
                                            jobEntries.ViewPublicationsForDownload.Add(pubFolder);
                                        }

                                        // Versions are populated and downloaded for every
                                        // publication returned, including ones whose details were
                                        // fetched earlier.
                                        ICommunicator communicator = pubFolder.Workspace.getCommunicator();
                                        communicator.PopulateContentVersionInfo(pubFolder);

                                        if (pubFolder.ContentVersions != null && pubFolder.ContentVersions.Length > 0)
                                        {
                                            foreach (ContentVersion contentVersion in pubFolder.ContentVersions)
                                            {
                                                communicator.DownloadContentVersion(contentVersion, null);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                this.contentVersionDownloadStatus = BulkOperationStatus.Complete;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                this.contentVersionDownloadStatus = BulkOperationStatus.Stopped;
            }
        }

        /// <summary>
        /// Get the datetime based on user's selected time zone
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public DateTime GetDateTimeByTimeZone(DateTime dateTime)
        {
            DateTime dtTime = dateTime;

            // Prefers the current thread's context and falls back to the job's captured one; the
            // date is returned unchanged when no context, user or time zone is set.
            Context context = Context.currentContext == null ? this.CurrentContext : Context.currentContext;

            if (context != null && context.User != null)
            {
                string userSelectedTimeZone = context.User.TimeZone;

                if (!string.IsNullOrEmpty(userSelectedTimeZone))
                    dtTime = Common.Utilities.TimeZoneInformation.GetDateByTimeZone(dateTime, userSelectedTimeZone);
            }

            return dtTime;            
        }

        /// <summary>
        /// Reset bulk operation job once the process is completed
        /// </summary>
        public void ResetBulkOperationJob()
        {
            // Clears whatever job is registered with the synchronization manager, whether or not
            // it is this one.
            if (SynchronizationManager.Instance.BulkOperationJob != null)
                SynchronizationManager.Instance.BulkOperationJob = null;
        }

        #endregion

        #region Suspicious File Types

        /// <summary>
        /// Only entries whose status equals the given one are checked; the first of them reporting
        /// a suspicious file type gives true.
        /// </summary>
        public bool IsAnySuspiciousFileType(BulkOperationStatus bulkOperationStatus)
        {
            bool isAnySuspiciousFileType = false;

            if (this.bulkJobEntries != null && this.bulkJobEntries.Count > 0)
            {
                foreach (BulkJobEntry jobEntries in this.bulkJobEntries)
                {
                    if (jobEntries.Status == bulkOperationStatus)
                    {
                        isAnySuspiciousFileType = jobEntries.IsAnySuspiciousFileType();
                    }
                    if (isAnySuspiciousFileType)
                        break;
                }
            }

            return isAnySuspiciousFileType;
        }

        /// <summary>
        /// Checking if any suspicious file types are present in any of the bulk job entries
        /// </summary>
        /// <returns></returns>
        public bool IsAnySuspiciousFileType()
        {
            // Same check over every entry regardless of status, returning true at the first match.
            bool isAnySuspiciousFileType = false;

            if (this.bulkJobEntries != null && this.bulkJobEntries.Count > 0)
            {
                foreach (BulkJobEntry jobEntries in this.bulkJobEntries)
                {
                    isAnySuspiciousFileType = jobEntries.IsAnySuspiciousFileType();

                    if (isAnySuspiciousFileType)
                        break;
                }
            }

            return isAnySuspiciousFileType;
        }
        #endregion
    }

    #endregion
}
