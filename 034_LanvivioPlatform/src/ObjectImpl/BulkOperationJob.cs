/*
 * Holds a queue of workspace entries, each with its document entries, and runs them as a
 * background bulk job that downloads or prints documents while tracking status, progress and
 * timing for each entry and for the whole job. Queue changes go through DownloadQueueHelper, after
 * which the cached total size is recomputed and every registered dirty object is marked dirty.
 * StartJob, RetryFailedDownloads and DownloadPreviousVersionsOfContent each capture the caller's
 * Context into CurrentContext and then queue a worker on the thread pool, so the worker methods
 * rely on that captured context. Cancel, stop and retry-cancel requests are plain flags that the
 * workers read between documents, while CancelCurrentDocumentEntry marks only the active document
 * as cancelled. Failed documents are gathered by SetupFailedDownloadDocs before a retry reruns
 * them one at a time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.LongPaths;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Win32;
using LongPathWindowsFile = Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// Abstract base for bulk jobs; Run's IPrintJob and IDownloadJob checks decide where download
    /// options come from, which analytics are sent and whether temporary folders are removed
    /// afterwards.
    /// </summary>
    [Serializable()]
    public abstract class BulkOperationJob : AbstractBusinessObject, IBulkOperationJob
    {
        /// <summary>
        /// Ordered list of workspace entries that Run walks in order. The constructor hands this
        /// same instance to DownloadQueueHelper, and GetBulkJobEntriesList returns it directly
        /// rather than a copy.
        /// </summary>
        private List<BulkJobEntry> bulkJobEntries;

        /// <summary>
        /// Performs every queue add and delete and computes the queue size; it is created in the
        /// constructor around the entry list and this job.
        /// </summary>
        public DownloadQueueHelper DownloadQueueHelper;

        /// <summary>
        /// Both stay DateTime.MinValue until Run sets them; EndTime is written in Run's finally
        /// block, so it is set even when the run fails.
        /// </summary>
        public DateTime StartTime = DateTime.MinValue;
        public DateTime EndTime = DateTime.MinValue;
        /// <summary>
        /// Cached queue size, in bytes as the analytics pass it to BytesToString; refreshed after
        /// each add or delete through the helper and returned as is by GetQueueSize.
        /// </summary>
        protected long totalSize;


        /// <summary>
        /// Request flags read by the worker threads between documents; setting one does not
        /// interrupt a document already running. RetryFailedDownloads clears all three before a
        /// retry starts.
        /// </summary>
        public bool IsCancelRequested = false;
        public bool IsRetryCancelRequested = false;
        public bool IsStopRequested = false;

        // In case of Long running bulk operation jobs chances are there that the user session will get expired eventually.
        // So CurrentContext from which the long running Job has started  is stored here
        public Context CurrentContext = null;
        private bool viewIRMDocumentsAsPDF = false;
        private BulkOperationType operationType;

        /// <summary>
        /// Objects keyed by ObjectId whose MarkDirty is called after every queue change; internal
        /// so other classes in the assembly can register or remove them.
        /// </summary>
        internal Dictionary<ObjectId, DownloadQueueDirtyObject> DirtyObjectList;

        #region For Content Version downloads

        /// <summary>
        /// Progress of RunPreviousVersions, kept apart from Status so a version download leaves the
        /// job's main status alone.
        /// </summary>
        private BulkOperationStatus contentVersionDownloadStatus;
        AttachmentInfo attachmentVersionInfo;

        #endregion

        private BulkOperationStatus status;
        /// <summary>
        /// Workspace entry Run is processing now; CancelCurrentDocumentEntry reads it, and the
        /// retry and version downloads clear it so a cancel cannot reach a document from an earlier
        /// run.
        /// </summary>
        private IBulkJobEntry activeEntry;
        /// <summary>
        /// Document entries to rerun on retry; rebuilt by SetupFailedDownloadDocs and read by
        /// RunFailedDownloads and FailedDownloadedDocs.
        /// </summary>
        private List<IBulkJobDocumentEntry> failedDownloadedDocs = new List<IBulkJobDocumentEntry>();

        /// <summary>
        /// Entry last passed to DownloadSingleDocument; DownloadPreviousVersionsOfContent clears
        /// it.
        /// </summary>
        public IBulkJobDocumentEntry DocumentEntryForView;

        /// <summary>
        /// Entry RunFailedDownloads is rerunning now and the number of reruns finished, both used
        /// to show progress during a retry.
        /// </summary>
        private IBulkJobDocumentEntry activeRetryDocEntry;
        private int totalRetryDocsCompleted = 0;

        /// <summary>
        /// Registers the job in the ObjectRegistry under the next region id to obtain its Id, and
        /// calls online() before the entry list exists; the sort handler added there reads the list
        /// only when a sort action arrives later.
        /// </summary>
        public BulkOperationJob()
        {
            this.Id = ObjectRegistry.getInstance().register(ObjectRegistry.getInstance().NextRegionId, this);
            online();
            bulkJobEntries = new List<BulkJobEntry>();
            // The helper receives the same list instance, so it has to be created after the list.
            this.DownloadQueueHelper = new DownloadQueueHelper(bulkJobEntries, this);
            this.DirtyObjectList = new Dictionary<ObjectId, DownloadQueueDirtyObject>();
        }

        public BulkOperationType OperationType
        {
            get { return operationType; }
            set { operationType = value; }
        }

        #region For Content Version downloads

        public BulkOperationStatus ContentVersionDownloadStatus
        {
            get { return contentVersionDownloadStatus; }
            set { this.contentVersionDownloadStatus = value; }
        }

        public AttachmentInfo AttachmentVersionInfo
        {
            get { return this.attachmentVersionInfo; }
            set { this.attachmentVersionInfo = value; }
        }

        #endregion
        /// <summary>
        /// Each queue change follows one pattern: the helper edits the queue, totalSize is
        /// recomputed from the helper, then the dirty objects are notified so observers pick up the
        /// new size.
        /// </summary>
        public void AddToQueue(IList<IBusinessObject> selectedObjects)
        {
            this.DownloadQueueHelper.AddToQueue(selectedObjects);
            totalSize = this.DownloadQueueHelper.GetQueueSize();
            ThrowDownloadQueueDirtyObjects();
        }

        public void DeleteFromQueue(IList<IBusinessObject> selectedObjects)
        {
            this.DownloadQueueHelper.DeleteFromQueue(selectedObjects);
            totalSize = this.DownloadQueueHelper.GetQueueSize();
            ThrowDownloadQueueDirtyObjects();
        }

        public void DeleteByContentFromQueue(IList<IBusinessObject> selectedObjects)
        {
            this.DownloadQueueHelper.DeleteByContentFromQueue(selectedObjects);
            totalSize = this.DownloadQueueHelper.GetQueueSize();
            ThrowDownloadQueueDirtyObjects();
        }

        /// <summary>
        /// Marks Status Dirty for the queue job.
        /// </summary>
        public void ThrowDownloadQueueDirtyObjects()
        {
            // Does nothing when no dirty objects are registered.
            if (this.DirtyObjectList != null && this.DirtyObjectList.Count > 0)
            {
                foreach (DownloadQueueDirtyObject queueDirtyObject in this.DirtyObjectList.Values)
                {
                    queueDirtyObject.MarkDirty();
                }
            }
        }


        /// <summary>
        /// Empties the entry list in place; totalSize and the dirty objects are left as they were.
        /// </summary>
        public void ClearQueue()
        {
            bulkJobEntries.Clear();
        }

        /// <summary>
        /// Returns a new array, so adding or removing through it leaves the queue unchanged, though
        /// the entry objects themselves are shared.
        /// </summary>
        public IBulkJobEntry[] GetBulkJobEntries()
        {
            return bulkJobEntries.ToArray();
        }

        /// <summary>
        /// Returns the live list, so any change a caller makes to it changes the queue Run will
        /// process.
        /// </summary>
        public List<BulkJobEntry> GetBulkJobEntriesList()
        {
            return bulkJobEntries;
        }

        /// <summary>
        /// Cancels only the document now running; Run moves on to the next one because
        /// IsCancelRequested stays false.
        /// </summary>
        public void SkipCurrent()
        {
            CancelCurrentDocumentEntry();
        }

        /// <summary>
        /// Context.currentContext is read on the calling thread before queuing, because Run
        /// executes on a thread-pool thread and takes culture, session refresh and the per-document
        /// contexts from CurrentContext.
        /// </summary>
        public void StartJob()
        {
            // This is to take care of Long running Jobs cross session time
            this.CurrentContext = Context.currentContext;
            this.CurrentContext.User.SetCurrentCulture();
            // Returns at once; completion shows up through Status, EndTime and PercentageComplete.
            ThreadPool.QueueUserWorkItem(Run);
        }

        /// <summary>
        /// Sets the flag before cancelling the active document so that Run, once that document
        /// returns, breaks out of both loops and ends Cancelled.
        /// </summary>
        public void CancelJob()
        {
            IsCancelRequested = true;
            CancelCurrentDocumentEntry();
        }

        /// <summary>
        /// For each workspace loaded for the current user, clears its objects and then drops its
        /// ObjectRegistry region, and finally asks the SynchronizationManager to clean every
        /// workspace; an exception is handled and not rethrown, so the remaining steps are skipped.
        /// </summary>
        public void CleanUp()
        {
            try
            {
                // Reads Context.currentContext, not the stored CurrentContext, so a context has to
                // be bound on the calling thread; a null one throws into the catch.
                AbstractWorkspace[] matchingWorkspaces = SynchronizationManager.Instance.GetAllLoadedWorkspaces(Context.currentContext.User);
                if (null != matchingWorkspaces && matchingWorkspaces.Length > 0)
                {
                    ObjectRegistry objectRegistry = ObjectRegistry.getInstance();
                    foreach (AbstractWorkspace workspace in matchingWorkspaces)
                    {
                        workspace.ClearWorkspaceObjects();
                        objectRegistry.CleanUpRegion(workspace);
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
        /// Finds and returns the corresponding Workspace from the loaded workspaces in DW synchronization manager for a given workspaceId
        /// </summary>
        /// <param name="workspaceId"></param>
        /// <returns></returns>
        public IWorkspace GetCorrespondingDWWorkspace(string workspaceId)
        {
            IWorkspace matchingDWWorkspace = null;

            try
            {
                AbstractWorkspace[] matchingWorkspaces = SynchronizationManager.Instance.GetAllLoadedWorkspaces(Context.currentContext.User);
                if (null != matchingWorkspaces && matchingWorkspaces.Length > 0)
                {
                    foreach (AbstractWorkspace workspace in matchingWorkspaces)
                    {
                        // Matching is exact, case-sensitive string equality on the workspace id;
                        // the first match wins, and null is returned when none matches or the
                        // lookup throws.
                        if (workspace.getWorkSpaceID() == workspaceId)
                        {
                            matchingDWWorkspace = workspace;
                            break;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return matchingDWWorkspace;
        }

        /// <summary>
        /// A null workspace throws inside the try and so yields null.
        /// </summary>
        public IWorkspace GetCorrespondingDWWorkspace(IWorkspace workspace)
        {
            IWorkspace correspDWWorkspace = null;
            try
            {
                string workspaceId = workspace.getWorkSpaceID();
                correspDWWorkspace = GetCorrespondingDWWorkspace(workspaceId);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return correspDWWorkspace;
        }

        /// <summary>
        /// Finds the corresponding objects in DW for a given set of objects in ILC Platform and adds them to the queue
        /// </summary>
        /// <param name="selectedObjects"></param>
        /// <param name="workspace"></param>
        public void AddCorrespondingObjectToDWQueue(IList<IBusinessObject> selectedObjects, IWorkspace workspace)
        {
            // Matches are collected first and queued after the try, so any found before an
            // exception are still added.
            IList<IBusinessObject> corrDWObjects = new List<IBusinessObject>();
            try

            {
                // If the given workspace is not an AbstractWorkspace this is null, and the first
                // ServerObjectList lookup throws into the catch below.
                AbstractWorkspace matchingDWWorkspace = workspace as AbstractWorkspace;

                foreach (IBusinessObject businessObject in selectedObjects)
                {
                    if (businessObject is AbstractDocument)
                    {
                        AbstractDocument doc = businessObject as AbstractDocument;
                        if (doc.CurrentID != null)
                        {
                            // The key is the part of CurrentID after its last dot: "a.b.123" gives
                            // "123". With no dot LastIndexOf returns -1, so the whole id is used;
                            // a trailing dot yields an empty key, which the next check skips.
                            string responseId = doc.CurrentID.Substring((doc.CurrentID.LastIndexOf(".")) + 1);

                            if (!string.IsNullOrEmpty(responseId))
                            {
                                if (matchingDWWorkspace.ServerObjectList.ContainsKey(responseId))
                                {
                                    IBusinessObject corrDWObject = matchingDWWorkspace.ServerObjectList[responseId];
                                    corrDWObjects.Add(corrDWObject);
                                }
                            }
                        }
                    }
                    else if (businessObject is AbstractFolder)
                    {
                        // For folders and workspaces, every document the helper lists under them
                        // is matched by the same key rule as a single document.
                        List<AbstractDocument> folderDocuments = this.DownloadQueueHelper.GetDocumentList(businessObject as AbstractFolder);
                        if (folderDocuments != null && folderDocuments.Count > 0)
                        {
                            foreach (AbstractDocument doc in folderDocuments)
                            {
                                if (doc.CurrentID != null)
                                {
                                    string responseId = doc.CurrentID.Substring((doc.CurrentID.LastIndexOf(".")) + 1);

                                    if (!string.IsNullOrEmpty(responseId))
                                    {
                                        if (matchingDWWorkspace.ServerObjectList.ContainsKey(responseId))
                                        {
                                            IBusinessObject corrDWObject = matchingDWWorkspace.ServerObjectList[responseId];
                                            corrDWObjects.Add(corrDWObject);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (businessObject is AbstractWorkspace)
                    {
                        List<AbstractDocument> workDocuments = this.DownloadQueueHelper.GetDocumentList(businessObject as AbstractWorkspace);
                        if (workDocuments != null && workDocuments.Count > 0)
                        {
                            foreach (AbstractDocument doc in workDocuments)
                            {
                                if (doc.CurrentID != null)
                                {
                                    string responseId = doc.CurrentID.Substring((doc.CurrentID.LastIndexOf(".")) + 1);

                                    if (!string.IsNullOrEmpty(responseId))
                                    {
                                        if (matchingDWWorkspace.ServerObjectList.ContainsKey(responseId))
                                        {
                                            IBusinessObject corrDWObject = matchingDWWorkspace.ServerObjectList[responseId];
                                            corrDWObjects.Add(corrDWObject);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Computed before the matches are queued; AddToQueue below recomputes it.
                totalSize = this.DownloadQueueHelper.GetQueueSize();

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }

            // When matches are added, AddToQueue already marks the dirty objects, so they are
            // marked a second time on the next line.
            if (corrDWObjects.Count > 0)
            {
                AddToQueue(corrDWObjects);
            }
            ThrowDownloadQueueDirtyObjects();
        }

        public void AddObjectsToDWQueue(string batchId)
        {
            // Queues the objects of a cross-workspace batch by its id, then refreshes the size and
            // dirty objects like the other queue changes.
            this.DownloadQueueHelper.AddObjectsToQueueFromCrossWSBatch(batchId);
            totalSize = this.DownloadQueueHelper.GetQueueSize();
            ThrowDownloadQueueDirtyObjects();
        }

        public void AddObjectsToDWQueue(DWQueueResourceType resourceType, DWQueueResourceType resourceSubType, string resourceId, IWorkspace workspace)
        {
            // A batch or folder needs an id and is otherwise ignored; for comments and
            // publications an empty id queues every object of that type in the workspace and a
            // given id queues that one object. Any other type queues nothing, yet the size and
            // dirty objects are still refreshed.
            switch (resourceType)
            {
                case DWQueueResourceType.Batch:
                    if (!string.IsNullOrEmpty(resourceId))
                    {
                        this.DownloadQueueHelper.AddObjectToQueueFromBatch(workspace, resourceId);
                    }
                    break;

                case DWQueueResourceType.Folder:
                    if (!string.IsNullOrEmpty(resourceId))
                    {
                        // For a folder, the subtype picks the comments or publications inside it
                        // by type; any other subtype queues the folder itself by id.
                        if (resourceSubType == DWQueueResourceType.Comment)
                        {
                            this.DownloadQueueHelper.AddObjectsToQueueBySubType(workspace, resourceId, TypeCollection.COMMENT_TYPE);
                        }
                        else if (resourceSubType == DWQueueResourceType.Publication)
                        {
                            this.DownloadQueueHelper.AddObjectsToQueueBySubType(workspace, resourceId, TypeCollection.PUBLICATION_TYPE);
                        }
                        else
                        {
                            this.DownloadQueueHelper.AddObjectToQueueById(workspace, resourceId);
                        }
                    }
                    break;

                case DWQueueResourceType.Comment:
                    if (string.IsNullOrEmpty(resourceId))
                    {
                        this.DownloadQueueHelper.AddObjectsToQueueByType(workspace, TypeCollection.COMMENT_TYPE);
                    }
                    else
                    {
                        this.DownloadQueueHelper.AddObjectToQueueById(workspace, resourceId);
                    }
                    break;

                case DWQueueResourceType.Publication:
                    if (string.IsNullOrEmpty(resourceId))
                    {
                        this.DownloadQueueHelper.AddObjectsToQueueByType(workspace, TypeCollection.PUBLICATION_TYPE);
                    }
                    else
                    {
                        this.DownloadQueueHelper.AddObjectToQueueById(workspace, resourceId);
                    }
                    break;
            }
            totalSize = this.DownloadQueueHelper.GetQueueSize();
            ThrowDownloadQueueDirtyObjects();
        }

        public long GetQueueSize()
        {
            // Returns the value cached by the last queue change; it is not recomputed here.
            return totalSize;
        }

        public string GetBulkOperationReport()
        {
            // Needs CurrentContext set by one of the start methods; otherwise this line throws a
            // NullReferenceException.
            this.CurrentContext.User.SetCurrentCulture();
            BulkOperationReport bulkOperationReport = new BulkOperationReport();
            string bulkOperationResult = bulkOperationReport.GenerateBulkOperationJobReport(this);
            return bulkOperationResult;
        }

        public BulkOperationStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        public int PercentageComplete
        {
            get
            {
                // Sums TotalItems and TotalItemsCompleted over all entries and rounds with
                // Convert.ToInt32, which rounds halves to even: entries at 3 of 10 and 2 of 10
                // give 5/20 = 25, and 2 of 3 gives 66.67, shown as 67. An empty queue or entries
                // with no items give 0.
                long totalItems = 0;
                long totalItemsCompleted = 0;

                foreach (BulkJobEntry bulkJobEntry in bulkJobEntries)
                {
                    totalItems = totalItems + bulkJobEntry.TotalItems;
                    totalItemsCompleted = totalItemsCompleted + bulkJobEntry.TotalItemsCompleted;
                }

                if (totalItems == 0)
                    return 0;
                return Convert.ToInt32(((Convert.ToDouble(totalItemsCompleted)) / (Convert.ToDouble(totalItems))) * 100.0);
            }
        }

        public virtual long TimeRemaining
        {
            get
            {
                // Always 0 in this class; being virtual, derived classes can override it.
                return 0;
            }
        }

        public IBulkJobEntry ActiveEntry
        {
            get
            {
                return activeEntry;
            }
            set
            {
                activeEntry = value;
            }
        }

        public override string getDisplayName()
        {
            // The display name is the operation type's enum name.
            return this.operationType.ToString();
        }

        public override ValueType DisplayStatus
        {
            // Always reports NotChanged.
            get { return ChangeStatus.NotChanged; }
        }

        /// <summary>
        /// Worker body queued by StartJob. It opens a session refresh, resets every entry's
        /// completed count, marks the job InProgress and sends the start event, then runs each
        /// entry's documents one at a time or up to three at once, sets the entry status, sends
        /// per-entry analytics, and finally sets the job status from the cancel and stop flags.
        /// </summary>
        private void Run(object thisDoesNothing)
        {
            string refreshSessionKey = "";
            try
            {
                if (this.CurrentContext != null && this.CurrentContext.User != null)
                {
                    // StartRefreshSession returns a key that is passed back to StopRefreshSession
                    // after the run; an empty key means no refresh was started and none is
                    // stopped.
                    refreshSessionKey = this.CurrentContext.User.StartRefreshSession();
                }

                // Shadows the field with the same list reference.
                List<BulkJobEntry> bulkJobEntries = this.bulkJobEntries;
                if (bulkJobEntries != null && bulkJobEntries.Count > 0)
                {
                    foreach (BulkJobEntry bulkJobEntry in bulkJobEntries)
                    {
                        // Resetting the completed counts makes a rerun of the same job report
                        // progress from zero.
                        bulkJobEntry.TotalItemsCompleted = 0;
                    }
                }
                FileDownloadOptions downloadOptions;
                CurrentContext.User.SetCurrentCulture();
                StartTime = System.DateTime.Now;
                Status = BulkOperationStatus.InProgress;
                downloadOptions = null;
                // downloadOptions is passed as null; SendTrackingEvent's assignment to its
                // parameter does not reach this variable.
                SendTrackingEvent(bulkJobEntries, downloadOptions);

                foreach (BulkJobEntry bulkJobEntry in bulkJobEntries)
                {
                    // Number of concurrent slots in use for this entry, at most three.
                    int jobCount = 0;
                    IBulkJobDocumentEntry bulkJobDocumentEntry = null;
                    ManualResetEvent[] document_set1 = null;
                    ManualResetEvent[] document_set2 = null;
                    if (bulkJobEntry.Documents != null)
                    {
                        // Documents[0] is read before any length check, so a non-null Documents
                        // array is expected to hold at least one entry.
                        bulkJobDocumentEntry = bulkJobEntry.Documents[0];

                        // Options come from the job two parents up from the first document, cast
                        // according to this job's interface. Because downloadOptions is declared
                        // outside the loop, an entry whose first document lacks that parent chain
                        // keeps the options of the previous entry.
                        if (bulkJobDocumentEntry.Parent != null && bulkJobDocumentEntry.Parent.Parent != null)
                        {
                            if (this is IPrintJob)
                            {
                                downloadOptions = (bulkJobDocumentEntry.Parent.Parent as PrintJob).GetFileDownloadOptions();
                            }
                            else if (this is IDownloadJob)
                            {
                                downloadOptions = (bulkJobDocumentEntry.Parent.Parent as DownloadJob).GetFileDownloadOptions();
                            }
                            else
                            {
                                downloadOptions = null;
                            }



                        }
                    }
                    // Entries without documents are skipped entirely: their status is not set and
                    // no analytics are sent for them.
                    if (bulkJobEntry.Documents == null)
                        continue;
                    ActiveEntry = bulkJobEntry;
                    // Reset per entry so folder details for viewing are fetched again during this
                    // run.
                    bulkJobEntry.ViewPublicationsForDownload = new List<IFolder>();
                    bulkJobEntry.Status = BulkOperationStatus.InProgress;

                    document_set1 = new ManualResetEvent[bulkJobEntry.Documents.Length];


                    // A pool of three wait handles, used only when the entry has more than three
                    // documents.
                    document_set2 = new ManualResetEvent[3];



                    for (int i = 0; i < bulkJobEntry.Documents.Length; i++)
                    {
                        bulkJobEntry.ActiveDocumentEntry = bulkJobEntry.Documents[i];
                        // Each document gets its own Context built from the stored session, user
                        // and proxy and bound here; its Evt is the handle the job waits on, so the
                        // document's Run has to signal it or the waits below block.
                        Context tempContext = new Context(CurrentContext.ClientSession, CurrentContext.User, CurrentContext.Proxy);
                        tempContext.bind();
                        ((bulkJobEntry.Documents[i] as BulkJobDocumentEntry)).Context = tempContext;
                        if (downloadOptions != null)
                        {
                            // Concurrency needs the options flag, the user's multi-thread setting
                            // read through Context.currentContext and an ArcEnabled workspace; if
                            // any is missing, documents run one by one.
                            if (downloadOptions.EnableConcurrentDownloads && Context.currentContext.User.EnableMultiThreadDownload && bulkJobEntry.Workspace.ArcEnabled)
                            {
                                // With three or fewer documents each one starts at once in its own
                                // slot; after the last is queued the job waits for all of them and
                                // sets the completed count to the total.
                                if (bulkJobEntry.Documents.Length <= 3)
                                {
                                    downloadOptions.IsEnableConcurrentDownload = true;
                                    if (jobCount < 3)
                                    {
                                        ThreadPool.QueueUserWorkItem(
                                               (bulkJobEntry.Documents[i] as BulkJobDocumentEntry).Run);
                                        document_set1[jobCount] = (bulkJobEntry.Documents[i] as BulkJobDocumentEntry).Context.Evt;
                                        jobCount++;
                                        if (document_set1 != null && i >= bulkJobEntry.Documents.Length - 1)
                                        {
                                            WaitHandle.WaitAll(document_set1);
                                            bulkJobEntry.TotalItemsCompleted = bulkJobEntry.Documents.Length;
                                        }
                                    }
                                }
                                else if (bulkJobEntry.Documents.Length > 3)
                                {
                                    downloadOptions.IsEnableConcurrentDownload = true;
                                    if (jobCount < 3)
                                    {
                                        ThreadPool.QueueUserWorkItem(
                                              (bulkJobEntry.Documents[i] as BulkJobDocumentEntry).Run);
                                        document_set2[jobCount] = (bulkJobEntry.Documents[i] as BulkJobDocumentEntry).Context.Evt;
                                        jobCount++;

                                    }
                                    else
                                    {
                                        downloadOptions.IsEnableConcurrentDownload = true;
                                        int index = 0;
                                        if (document_set2 != null)
                                        {
                                            // WaitAny returns the index of a signaled handle, and
                                            // that slot is the one the next document takes.
                                            index = WaitHandle.WaitAny(document_set2);
                                            bulkJobEntry.TotalItemsCompleted = bulkJobEntry.TotalItemsCompleted + 1;
                                        }

                                        jobCount -= 1;

                                        ThreadPool.QueueUserWorkItem(
                                             (bulkJobEntry.Documents[i] as BulkJobDocumentEntry).Run);
                                        document_set2[index] = (bulkJobEntry.Documents[i] as BulkJobDocumentEntry).Context.Evt;
                                        jobCount++;
                                        if (document_set2 != null && i >= (bulkJobEntry.Documents.Length - 1))
                                        {
                                            WaitHandle.WaitAll(document_set2);
                                            bulkJobEntry.TotalItemsCompleted = bulkJobEntry.Documents.Length;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Sequential path: DownloadDocumentsOneByOne queues the document
                                // and blocks until its event is set, and only then does the count
                                // rise by one.
                                downloadOptions.IsEnableConcurrentDownload = false;
                                BulkJobDocumentEntry bDocEntry = bulkJobEntry.Documents[i] as BulkJobDocumentEntry;
                                if (bDocEntry != null)
                                {
                                    DownloadDocumentsOneByOne(bDocEntry);
                                    bulkJobEntry.TotalItemsCompleted = bulkJobEntry.TotalItemsCompleted + 1;
                                }
                            }
                        }
                        else
                        {
                            BulkJobDocumentEntry bDocEntry = bulkJobEntry.Documents[i] as BulkJobDocumentEntry;
                            if (bDocEntry != null)
                            {
                                DownloadDocumentsOneByOne(bDocEntry);
                                bulkJobEntry.TotalItemsCompleted = bulkJobEntry.TotalItemsCompleted + 1;
                            }
                        }
                        // Read after each document, so cancel or stop takes effect only between
                        // documents; the loop does not wait for documents already started on other
                        // threads.
                        if (IsCancelRequested || IsStopRequested)
                            break;
                    }
                    // A stopped entry still has its status set; a cancelled one is left for
                    // CancelAllJobEntries below.
                    if (!IsCancelRequested)
                        this.DownloadQueueHelper.SetBulkJobEntryStatus(bulkJobEntry);
                    if (IsCancelRequested || IsStopRequested)
                        break;


                    // Analytics Tracking Event
                    if (Lanvivio.Common.BusinessObject.ConnectionParameters.GetClientId() == "MELTEVEL")
                    {
                        Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.WorkspaceDownload, new Dictionary<String, Object> { 
                                                                                                            { "Action", "Download" },
                                                                                                            { "Exchange ID", bulkJobEntry.Workspace.getWorkSpaceID() },
                                                                                                            { "Total Number of Documents", bulkJobEntry.Documents.Length },
                                                                                                            { "Total Number of Failed Documents", bulkJobEntry.GetFailedDocumentCount().ToString() },
                                                                                                            { "Total Content Size", MetadataUtility.BytesToString(this.DownloadQueueHelper.GetQueueSize()) }});
                    }
                    else if (Lanvivio.Common.BusinessObject.ConnectionParameters.GetClientId() == "ILC-WSB")
                    {
                        // Under this client id only download jobs send events, split by
                        // IsDownloadForPrint into the download and the print event.
                        if ((this is IDownloadJob) && !(this as DownloadJob).IsDownloadForPrint())
                        {
                            Context.currentContext.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.WSB_Download,
                                                                    new Dictionary<String, Object> { 
                                                                    { "Action", "Download" },
                                                                    { "Exchange ID", bulkJobEntry.Workspace.getWorkSpaceID() },
                                                                    { "Batch ID", (this as DownloadJob).DummyBatchId() },
                                                                    { "Total Number of Documents", bulkJobEntry.Documents.Length },
                                                                    { "Total Number of Failed Documents", bulkJobEntry.GetFailedDocumentCount().ToString() },
                                                                    { "Total Content Size", MetadataUtility.BytesToString(this.DownloadQueueHelper.GetQueueSize()) }});
                        }
                        else if ((this is IDownloadJob) && (this as DownloadJob).IsDownloadForPrint())
                        {
                            Context.currentContext.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.WSB_Print,
                                                                            new Dictionary<String, Object> { 
                                                                            { "Action", "Print" },
                                                                            { "Exchange ID", bulkJobEntry.Workspace.getWorkSpaceID() },
                                                                            { "Batch ID", (this as DownloadJob).DummyBatchId() },
                                                                            { "Total Number of Documents", bulkJobEntry.Documents.Length },
                                                                            { "Total Number of Failed Documents", bulkJobEntry.GetFailedDocumentCount().ToString() },
                                                                            { "Total Content Size", MetadataUtility.BytesToString(this.DownloadQueueHelper.GetQueueSize()) }});
                        }
                    }
                    else if (this is Lanvivio.Common.BusinessObject.Interface.IDownloadJob)
                    {
                        // The values "print" and "BulkPrint" both send the print event; any other
                        // action sends nothing.
                        if (Lanvivio.Common.BusinessObject.ConnectionParameters.Action == "download")
                        {
                            Context.currentContext.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.WSB_Download,
                                                                            new Dictionary<String, Object> { 
                                                                            { "Action", "Download" },
                                                                            { "Batch ID", Lanvivio.Common.BusinessObject.ConnectionParameters.BatchId },
                                                                            { "Exchange ID", bulkJobEntry.Workspace.getWorkSpaceID() },
                                                                            { "Total Number of Documents", bulkJobEntry.Documents.Length },
                                                                            { "Total Number of Failed Documents", bulkJobEntry.GetFailedDocumentCount().ToString() },
                                                                            { "Total Content Size", MetadataUtility.BytesToString(bulkJobEntry.TotalSize) }});
                        }
                        else if (Lanvivio.Common.BusinessObject.ConnectionParameters.Action == "print" || Lanvivio.Common.BusinessObject.ConnectionParameters.Action == "BulkPrint")
                        {
                            Context.currentContext.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.WSB_Print,
                                                                            new Dictionary<String, Object> { 
                                                                            { "Action", "Print" },
                                                                            { "Batch ID", Lanvivio.Common.BusinessObject.ConnectionParameters.BatchId },
                                                                            { "Exchange ID", bulkJobEntry.Workspace.getWorkSpaceID() },
                                                                            { "Total Number of Documents", bulkJobEntry.Documents.Length },                                                                                        
                                                                            { "Total Number of Failed Documents", bulkJobEntry.GetFailedDocumentCount().ToString() },
                                                                            { "Total Content Size", MetadataUtility.BytesToString(bulkJobEntry.TotalSize) }});
                        }
                    }// End Analytics Tracking Code

                }
                // With neither flag set, the helper sets the job status. Cancel takes precedence
                // over stop when both are set.
                if (!IsCancelRequested && !IsStopRequested)
                    this.DownloadQueueHelper.SetBulkOperationJobStatus();
                else if (IsCancelRequested)
                {
                    Status = BulkOperationStatus.Cancelled;
                    this.DownloadQueueHelper.CancelAllJobEntries();
                }
                else if (IsStopRequested)
                {
                    // A job stopped on a document's error ends Failed, for print jobs too.
                    Status = BulkOperationStatus.Failed;
                    this.DownloadQueueHelper.StopAllJobEntries();
                }
                // For Print
                if (this is IPrintJob)
                {
                    // Print jobs remove the temporary folders after a three-second pause whatever
                    // the final status, but this step is skipped when an exception reaches the
                    // catch.
                    Thread.Sleep(3000);
                    CleanUpTempFolder();
                }

            }

            catch (Exception ex)
            {
                // Any unhandled error ends the job as Failed. EndTime is still set by the finally
                // block.
                Status = BulkOperationStatus.Failed;
                ILCException.HandleException(ex);
            }
            finally
            {
                //end time
                EndTime = System.DateTime.Now;
            }

            // Placed after the try, so the refresh is stopped both on success and after a handled
            // failure.
            if (!string.IsNullOrEmpty(refreshSessionKey) && this.CurrentContext != null && this.CurrentContext.User != null)
            {
                this.CurrentContext.User.StopRefreshSession(refreshSessionKey);

            }
        }

        /// <summary>
        /// Sends one start event for download jobs, holding the number of exchanges in the queue
        /// and the options of the first document's job; nothing is sent for other job kinds, an
        /// empty queue or a first entry without documents.
        /// </summary>
        private void SendTrackingEvent(List<BulkJobEntry> bulkJobEntries, FileDownloadOptions downloadOptions)
        {
            // Checks the field's first entry but reads the parameter's; Run passes the field, so
            // both are the same list.
            if (bulkJobEntries != null && bulkJobEntries.Count > 0 && this.bulkJobEntries[0].Documents != null)
            {
                IBulkJobDocumentEntry bulkJobDocumentEntry = bulkJobEntries[0].Documents[0];
                if (bulkJobDocumentEntry.Parent != null && bulkJobDocumentEntry.Parent.Parent != null && this is IDownloadJob)
                {
                    
                    // Assigning the parameter changes only this local copy.
                    downloadOptions = (bulkJobDocumentEntry.Parent.Parent as DownloadJob).GetFileDownloadOptions();
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    if (bulkJobEntries != null && bulkJobEntries.Count > 0)
                    {
                        dict.Add("The Number of Exchanges Selected For Download", bulkJobEntries.Count);
                    }
                    if (downloadOptions != null)
                    {
                        // The dictionary already holds the exchange count, so it is not empty at
                        // the check below and the event is sent.
                        dict.Add("File Organization Options", downloadOptions.FileOrganizationOptions.ToString());
                        dict.Add("Options For The Files With Same Name", downloadOptions.FileOverwriteOptions.ToString());
                        dict.Add("Lanvivio 5 Exchanges", downloadOptions.X5FileOrganizationOptions.ToString());
                        dict.Add("DownLoad Comments", downloadOptions.CommentsOptions.ToString());
                        dict.Add("System Error Options", downloadOptions.FileErrorOptions);
                        dict.Add("Enable Concurrent Download", downloadOptions.EnableConcurrentDownloads);
                        dict.Add("Add Exchange ID To Exchange Folder Name", downloadOptions.SubFolderPerWorkspace);
                        dict.Add("Add Date And Time To Exchange Folder Name", downloadOptions.UseTimeStampAsExtension);
                        dict.Add("Use Index As File Name Prefix", downloadOptions.FileIndexOptions.ToString());
                        dict.Add("Always DownLoad MetaData For Documents", downloadOptions.AlwaysDownloadMetadata);
                    }
                    if (dict.Count > 0)
                    {
                        // Uses the stored CurrentContext because this runs on the worker thread.
                        this.CurrentContext.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.WSB_Download, dict);
                        dict.Clear();
                    }

                }
            }
        }

        /// <summary>
        /// Queues the document's Run on the thread pool and blocks until its context event is set,
        /// so documents finish one after another while each still executes off the job thread.
        /// </summary>
        private void DownloadDocumentsOneByOne(BulkJobDocumentEntry bulkJobDocumentEntry)
        {
            ManualResetEvent[] document_set = new ManualResetEvent[1];
            ThreadPool.QueueUserWorkItem(bulkJobDocumentEntry.Run);
            document_set[0] = bulkJobDocumentEntry.Context.Evt;
            WaitHandle.WaitAll(document_set);
        }
        public void CleanUpTempFolder()
        {
            try
            {
                // Recursively deletes two folders under the temp data storage path, named by
                // resource strings, when they exist; an error stops the deletion and is handled
                // without being rethrown.
                if (LongPathWindowsFile.Directory.Exists(LongPathWindowsFile.Path.Combine(BusinessConfiguration.GetTempDataStoragePath(), ILResources.GetString("DW_LanvivioFolder"))))
                {
                    LongPathWindowsFile.Directory.Delete(LongPathWindowsFile.Path.Combine(BusinessConfiguration.GetTempDataStoragePath(), ILResources.GetString("DW_LanvivioFolder")), true);
                }

                if (LongPathWindowsFile.Directory.Exists(LongPathWindowsFile.Path.Combine(BusinessConfiguration.GetTempDataStoragePath(), ILResources.GetString("DW_TempDirName"))))
                {
                    LongPathWindowsFile.Directory.Delete(LongPathWindowsFile.Path.Combine(BusinessConfiguration.GetTempDataStoragePath(), ILResources.GetString("DW_TempDirName")), true);
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        private void CancelCurrentDocumentEntry()
        {
            // Does nothing when no entry or document is active, as during a retry or a version
            // download, where ActiveEntry is cleared.
            if (ActiveEntry != null && ActiveEntry.ActiveDocumentEntry != null)
            {
                ActiveEntry.ActiveDocumentEntry.Status = BulkOperationStatus.Cancelled;
                ActiveEntry.ActiveDocumentEntry.Comment = ILResources.GetString("DW_Cancel_Download");

                (ActiveEntry.ActiveDocumentEntry as BulkJobDocumentEntry).EndTime = System.DateTime.Now;
                // Setting BytesDownloaded to the full document size makes the cancelled document's
                // progress read as complete.
                ActiveEntry.ActiveDocumentEntry.BytesDownloaded = ActiveEntry.ActiveDocumentEntry.Document.Size;
            }
        }

        #region For View IRM Document as PDF Information

        /// <summary>
        /// Initiates download of selected document if not already downloaded and returns the local path of this document.
        /// </summary>
        /// <param name="documentEntry"></param>
        /// <returns></returns>
        public string DownloadSingleDocument(IBulkJobDocumentEntry documentEntry)
        {
            // Returns the local file path for viewing, or an empty string for null input or any
            // error.
            string filePath = string.Empty;
            try
            {
                if (documentEntry != null && documentEntry.Document != null)
                {
                    this.DocumentEntryForView = documentEntry;

                    // For a workspace that is not ArcEnabled, the folder details of the document's
                    // parent are fetched once per entry and remembered in
                    // ViewPublicationsForDownload; a null list, as before Run has set it, skips
                    // the fetch.
                    if (!(documentEntry.Document as AbstractDocument).Workspace.ArcEnabled)
                    {
                        if ((documentEntry.Parent as BulkJobEntry).ViewPublicationsForDownload != null && !((documentEntry.Parent as BulkJobEntry).ViewPublicationsForDownload.Contains(documentEntry.Document.Parent)))
                        {
                            // Binds the owning job's stored context when this thread has none, so
                            // the synchronization calls below run with the job's context.
                            if (Context.currentContext == null)
                            {
                                Context.currentContext = (documentEntry.Parent.Parent as BulkOperationJob).CurrentContext;
                            }
                            SynchronizationManager.Instance.GetFolderDetails(documentEntry.Document.Parent);
                            (documentEntry.Parent as BulkJobEntry).ViewPublicationsForDownload.Add(documentEntry.Document.Parent);
                        }
                    }
                    SynchronizationManager.Instance.DownloadFileForView(documentEntry);
                    filePath = documentEntry.LocalFilePathForView;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                filePath = string.Empty;
            }
            return filePath;
        }

        public bool IsAnyDocumentIRMProtected()
        {
            bool isIRMProtected = false;
            bool isIRMChecked = false;
            // Looks only at entries in ArcEnabled workspaces and returns true at the first
            // IRM-protected document; isIRMChecked carries the inner break out to the outer loop.
            if (bulkJobEntries != null && bulkJobEntries.Count > 0)
            {
                foreach (var jobEntry in bulkJobEntries)
                {
                    if (jobEntry.Workspace.ArcEnabled && jobEntry.Documents != null && jobEntry.Documents.Length > 0)
                    {
                        foreach (var documentEntry in jobEntry.Documents)
                        {
                            if (documentEntry.Document != null)
                            {
                                if ((documentEntry.Document as AbstractDocument).IsIRMProtectedDocument())
                                {
                                    isIRMProtected = true;
                                    isIRMChecked = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (isIRMChecked)
                    {
                        break;
                    }
                }
            }
            return isIRMProtected;
        }

        /// <summary>
        /// Gives the corresponding file extension for a given docuemnt mimeType
        /// </summary>
        /// <param name="mimeType"></param>
        /// <returns></returns>
        public string GetExtensionFromMimeType(string mimeType)
        {
            return this.DownloadQueueHelper.GetDocumentFileExtension(mimeType);
        }

        /// <summary>
        /// Flag to indicate whether the IRM protected documents will be viewed as PDF
        /// </summary>
        public bool ViewIRMDocumentsAsPDF
        {
            get
            {
                return viewIRMDocumentsAsPDF;
            }
            set
            {
                viewIRMDocumentsAsPDF = value;
            }
        }

        /// <summary>
        /// Checks whether IRM Plugin is installed or not in a system
        /// </summary>
        /// <returns></returns>
        public bool IsIRMPluginInstalled()
        {
            bool isInstalled = false;
            try
            {
                // Reports installed when a fixed add-in key exists under HKLM, looked up first in
                // the native view and then under WOW6432NODE; a registry error counts as not
                // installed.
                RegistryKey regkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Office\Word\Addins\Authentica.SRAddin");
                if (regkey != null)
                {
                    isInstalled = true;
                }
                else
                {
                    RegistryKey regkey64 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432NODE\Microsoft\Office\Word\Addins\Authentica.SRAddin");
                    if (regkey64 != null)
                    {
                        isInstalled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                isInstalled = false;
            }
            return isInstalled;
        }
        #endregion

        #region For Downloading Failed Documents

        public bool RetryFailedDownloads()
        {
            // Captures the caller's context, clears the retry count and all three request flags,
            // and starts RunFailedDownloads; it returns true at once, before any retry has run.
            // SetupFailedDownloadDocs has to fill the failed list first, or the worker finds
            // nothing to do.
            CurrentContext = Context.currentContext;
            CurrentContext.User.SetCurrentCulture();
            totalRetryDocsCompleted = 0;
            IsRetryCancelRequested = false;
            IsCancelRequested = false;
            IsStopRequested = false;

            ThreadPool.QueueUserWorkItem(RunFailedDownloads);

            return true;
        }

        private void RunFailedDownloads(object thisDoesNothing)
        {
            try
            {
                CurrentContext.User.SetCurrentCulture();
                if (failedDownloadedDocs != null && failedDownloadedDocs.Count > 0)
                {
                    // ActiveEntry is cleared so SkipCurrent and CancelJob find no active document
                    // during the retry.
                    if (ActiveEntry != null)
                    {
                        ActiveEntry.ActiveDocumentEntry = null;
                    }
                    ActiveEntry = null;
                    foreach (IBulkJobDocumentEntry failedDoc in failedDownloadedDocs)
                    {
                        ActiveRetryDocEntry = failedDoc;
                        // Run is called directly rather than queued, so entries retry strictly in
                        // list order on this one thread, and CancelDownloadRetry takes effect only
                        // after the document in progress.
                        failedDoc.Run(null);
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
        /// Checks whether any document has failed during downloads or not
        /// </summary>
        /// <returns></returns>
        public bool IsAnyDownloadFailed()
        {
            bool isFailed = false;
            try
            {
                // True when some entry has failed items and at least one of its documents is
                // neither NOSAVENOPRINT nor NOSAVE protected (compared ignoring case) nor a
                // placeholder; every document of that entry is checked, not only the failed ones.
                // An exception returns whatever was found before it.
                if (bulkJobEntries != null && bulkJobEntries.Count > 0)
                {
                    foreach (BulkJobEntry job in bulkJobEntries)
                    {
                        if (job.TotalItemsFailed > 0)
                        {
                            var bulkJobDocumentEntries = job.Documents;
                            if (bulkJobDocumentEntries != null && bulkJobDocumentEntries.Length > 0)
                            {
                                foreach (var bulkJobDocumentEntry in bulkJobDocumentEntries)
                                {
                                    if (string.Compare(bulkJobDocumentEntry.Document.PDFProtection, "NOSAVENOPRINT", true) != 0 &&
                                        string.Compare(bulkJobDocumentEntry.Document.PDFProtection, "NOSAVE", true) != 0 &&
                                        bulkJobDocumentEntry.Document.DisplayType != TypeCollection.PLACEHOLDER_TYPE)
                                    {
                                        isFailed = true;
                                        break;
                                    }
                                }
                            }
                            if (isFailed)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return isFailed;
        }

        /// <summary>
        /// Failed Bulk Job document entries in an enumerable format.
        /// </summary>
        public IBulkJobDocumentEntry[] FailedDownloadedDocs
        {
            get
            {
                // Returns null, not an empty array, when nothing failed. The copy goes into a
                // BulkJobDocumentEntry array through array covariance, so every listed entry has
                // to be of that class.
                if (failedDownloadedDocs.Count > 0)
                {
                    BulkJobDocumentEntry[] docArray = new BulkJobDocumentEntry[failedDownloadedDocs.Count];
                    failedDownloadedDocs.CopyTo(docArray, 0);
                    return docArray;
                }
                return null;
            }
        }

        public void SetupFailedDownloadDocs()
        {
            // Replaces the list and resets the retry count, then gathers each entry's failed
            // documents in entry order; an exception stops the gathering but keeps what was
            // already added.
            failedDownloadedDocs = new List<IBulkJobDocumentEntry>();
            totalRetryDocsCompleted = 0;
            try
            {
                if (bulkJobEntries != null)
                {
                    foreach (BulkJobEntry job in bulkJobEntries)
                    {
                        IBulkJobDocumentEntry[] failedDocs = job.GetFailedDocumentEntries();
                        if (failedDocs != null && failedDocs.Length > 0)
                        {
                            failedDownloadedDocs.AddRange(failedDocs);
                        }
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
            // Removes the first equal match of each given entry from the failed list; entries not
            // in it are ignored.
            if (failedDownloadedDocs != null && failedDownloadedDocs.Count > 0)
            {
                foreach (IBulkJobDocumentEntry docEntry in documentEntries)
                {
                    if (failedDownloadedDocs.Contains(docEntry))
                    {
                        failedDownloadedDocs.Remove(docEntry);
                    }
                }
            }
        }

        public IBulkJobDocumentEntry ActiveRetryDocEntry
        {
            get
            {
                return activeRetryDocEntry;
            }
            set
            {
                activeRetryDocEntry = value;
            }
        }

        public int TotalRetryDocsCompleted
        {
            get
            {
                return totalRetryDocsCompleted;
            }
            set
            {
                totalRetryDocsCompleted = value;
            }
        }

        public void CancelDownloadRetry()
        {
            // Only sets the flag; the retry loop stops after its current document.
            IsRetryCancelRequested = true;
        }

        public void ResetBulkOperationStatus()
        {
            //Resetting the Bulk Job Entries status
            if (bulkJobEntries != null)
            {
                // Entries are reset before the helper recomputes the job status below.
                foreach (BulkJobEntry bulkJobEntry in bulkJobEntries)
                {
                    this.DownloadQueueHelper.ResetBulkJobEntryStatus(bulkJobEntry);
                }
            }
            //Resetting the Operation Status
            this.DownloadQueueHelper.SetBulkOperationJobStatus();
        }

        #endregion

        #region For Downloading Content Versions

        public void DownloadPreviousVersionsOfContent()
        {
            // This is to take care of Long running Jobs cross session time
            CurrentContext = Context.currentContext;
            CurrentContext.User.SetCurrentCulture();
            if (ActiveEntry != null)
            {
                ActiveEntry.ActiveDocumentEntry = null;
            }
            ActiveEntry = null;
            this.DocumentEntryForView = null;
            SynchronizationManager.Instance.BulkOperationJob = this;
            ThreadPool.QueueUserWorkItem(RunPreviousVersions);
        }

        private void RunPreviousVersions(object thisDoesNothing)
        {
            try
            {
                CurrentContext.User.SetCurrentCulture();
                contentVersionDownloadStatus = BulkOperationStatus.InProgress;
                if (bulkJobEntries != null && bulkJobEntries.Count > 0)
                {
                    // For ArcEnabled entries, content-version info is loaded and every version
                    // downloaded for each document, passing its document entry; for other entries
                    // the same is done per publication folder, passing null as the entry.
                    foreach (BulkJobEntry bulkJobEntry in bulkJobEntries)
                    {
                        bulkJobEntry.ViewPublicationsForDownload = new List<IFolder>();
                        if (bulkJobEntry.Workspace.ArcEnabled)
                        {
                            if (bulkJobEntry.Documents != null && bulkJobEntry.Documents.Length > 0)
                            {
                                foreach (IBulkJobDocumentEntry bulkJobDocEntry in bulkJobEntry.Documents)
                                {
                                    AbstractDocument knowledgeworkdoc = bulkJobDocEntry.Document as AbstractDocument;

                                    if (knowledgeworkdoc != null)
                                    {

                                        ICommunicator communicator = knowledgeworkdoc.Workspace.getCommunicator();
                                        // Binds the stored context on this worker thread before
                                        // the communicator calls.
                                        Context.currentContext = CurrentContext;
                                        communicator.PopulateContentVersionInfo(knowledgeworkdoc);
                                        if (knowledgeworkdoc.ContentVersions != null && knowledgeworkdoc.ContentVersions.Length > 0)
                                        {
                                            foreach (ContentVersion contentversion in knowledgeworkdoc.ContentVersions)
                                            {
                                                communicator.DownloadContentVersion(contentversion, bulkJobDocEntry);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            IFolder[] publications = bulkJobEntry.GetPublications();
                            if (publications != null && publications.Length > 0)
                            {
                                foreach (IFolder publication in publications)
                                {
                                    AbstractFolder publicationFolder = publication as AbstractFolder;
                                    if (publicationFolder != null)
                                    {
                                        // The list was reset for this entry above, so each
                                        // publication's details are fetched once per run.
                                        if (bulkJobEntry.ViewPublicationsForDownload != null && !(bulkJobEntry.ViewPublicationsForDownload.Contains(publicationFolder)))
                                        {
                                            Context.currentContext = CurrentContext;
                                            SynchronizationManager.Instance.GetFolderDetails(publicationFolder);
                                            bulkJobEntry.ViewPublicationsForDownload.Add(publicationFolder);
                                        }

                                        ICommunicator communicator = publicationFolder.Workspace.getCommunicator();
                                        communicator.PopulateContentVersionInfo(publicationFolder);
                                        if (publicationFolder.ContentVersions != null && publicationFolder.ContentVersions.Length > 0)
                                        {
                                            foreach (ContentVersion contentversion in publicationFolder.ContentVersions)
                                            {
                                                communicator.DownloadContentVersion(contentversion, null);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Completed is set only if every entry went through without an exception. Any
                // failure leaves the status as Failed.
                contentVersionDownloadStatus = BulkOperationStatus.Completed;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                contentVersionDownloadStatus = BulkOperationStatus.Failed;
            }
        }

        #endregion

        /// <summary>
        /// This Method is made for converting dates from GMT to Local Time Zone.
        /// If the Datetime is in GMT Format not converting them to Local Time Zone.
        /// So used this function
        /// </summary>
        /// <param name="dateTime">Date Time</param>
        /// <returns>DateTime in Local Time Zone</returns>
        public DateTime GetDateTimeByTimeZone(DateTime dateTime)
        {
            DateTime dateByTimeZone = dateTime;
            // Uses the thread's context, falling back to the job's stored one; the input is
            // returned unchanged when there is no user or the user's time zone is empty.
            Context currentContext = Context.currentContext ?? (CurrentContext ?? null);
            if (currentContext != null && currentContext.User != null)
            {
                string timeZone = currentContext.User.TimeZone;
                if (!string.IsNullOrEmpty(timeZone))
                {
                    dateByTimeZone = TimeZoneInformation.GetDateByTimeZone(dateTime, timeZone);
                }
            }
            return dateByTimeZone;
        }
        /// <summary>
        /// Reset Bulk operationjob static variable after cancelling Download confirmation dialog. 
        /// </summary>
        public void ResetBulkOperationJob()
        {
            // Clears the shared slot whatever job it holds, not only this one.
            if (SynchronizationManager.Instance.BulkOperationJob != null)
            {
                SynchronizationManager.Instance.BulkOperationJob = null;
            }
        }

        public bool IsAnySuspiciousFileType(BulkOperationStatus bulkOperationStatus)
        {
            bool isSuspiciousFile = false;
            // Checks only entries whose Status equals the given status and returns true at the
            // first that reports a suspicious file type; false when none match.
            if (bulkJobEntries != null && bulkJobEntries.Count > 0)
            {
                foreach (BulkJobEntry job in bulkJobEntries)
                {
                    if (job.Status == bulkOperationStatus)
                    {
                        isSuspiciousFile = job.IsAnySuspiciousFileType();
                    }

                    if (isSuspiciousFile)
                    {
                        break;
                    }

                }
            }

            return isSuspiciousFile;
        }

        public bool IsAnySuspiciousFileType()
        {
            bool isSuspiciousFile = false;
            // Same check over every entry regardless of its status.
            if (bulkJobEntries != null && bulkJobEntries.Count > 0)
            {
                foreach (BulkJobEntry job in bulkJobEntries)
                {
                    isSuspiciousFile = job.IsAnySuspiciousFileType();

                    if (isSuspiciousFile)
                    {
                        break;
                    }

                }
            }

            return isSuspiciousFile;
        }


        /// <summary>
        /// The sort request reaches every kind of bulk job, so its handler is added here.
        /// </summary>
        public override void online()
        {
            base.online();
            // The handler runs SortDocumentEntriesBySize whenever an action of this type is
            // delivered to the job.
            addHandler(typeof(Lanvivio.Common.Protocol.Remoting.Proxy.BulkJobActionSortDocumentEntriesBySize), handleSortDocumentEntriesBySize);
        }

        /// <summary>
        /// Reorders the document entries of each workspace entry by document size, smallest first.
        /// </summary>
        public void SortDocumentEntriesBySize()
        {
            if (this.bulkJobEntries == null)
            {
                return;
            }
            foreach (BulkJobEntry bulkJobEntry in this.bulkJobEntries)
            {
                try
                {
                    // A null entry, or one with fewer than two documents, is left as it is.
                    IBulkJobDocumentEntry[] documentEntries = (bulkJobEntry == null) ? null : bulkJobEntry.Documents;
                    if (documentEntries != null && documentEntries.Length > 1)
                    {
                        // Array.Sort is not stable, so documents of equal size may change their
                        // relative order; a null Document makes the comparison throw, which the
                        // catch handles for this entry only while the other entries are still
                        // sorted.
                        Array.Sort(documentEntries, (x, y) => x.Document.Size.CompareTo(y.Document.Size));
                        // SetDocuments and AddDocuments then rebuild the entry's document list in
                        // the sorted order.
                        bulkJobEntry.SetDocuments();
                        foreach (IBulkJobDocumentEntry documentEntry in documentEntries)
                        {
                            bulkJobEntry.AddDocuments(documentEntry as BulkJobDocumentEntry);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex);
                }
            }
        }

        private object handleSortDocumentEntriesBySize(Lanvivio.Common.BusinessObject.Action.AbstractAction baseAction)
        {
            // Returns null as the action's result.
            SortDocumentEntriesBySize();
            return null;
        }
    }
}
