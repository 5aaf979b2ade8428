using System.Collections;
using System.Collections.Generic;
using Action = Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{    
    /// <summary>
    /// Proxy for bulk operations such as download and print.
    /// </summary>
    [System.Serializable]
    public abstract class BulkOperationProxy : AbstractProxy, IBulkOperationJob
    {
        /// <summary>
        /// Held only on the client; no request carries it, so the back end never learns the value
        /// set here.
        /// </summary>
        private Lanvivio.Common.BusinessObject.BulkOperationType operationType;

        public BulkOperationProxy(Lanvivio.Common.BusinessObject.ObjectId id) : base(id) { }

        #region IBulkJob Members

        /// <summary>
        /// Sets/gets the operation type of a job. Operation type can be Download,prints,copy etc,.
        /// </summary>
        public Lanvivio.Common.BusinessObject.BulkOperationType OperationType
        {
            set { this.operationType = value; }
            get { return this.operationType; }
        }

        /// <summary>
        /// Adds a list of selected objects to the queue.
        /// </summary>
        /// <param name="selectedObjects">The selected objects.</param>
        public void AddToQueue(IList<IBusinessObject> selectedObjects)
        {            
            // A null or empty list sends nothing, so no request reaches the service and the call
            // returns quietly.
            if ((null != selectedObjects) && (selectedObjects.Count > 0))
            {
                // Each request is built new for the call and keyed by this proxy's Id, so the back
                // end knows which job it acts on.
                Action.BulkJobActionAddToQueue request = new Action.BulkJobActionAddToQueue(this.Id);
                request.SelectedObjects = selectedObjects;
                this.send(request);

            }
        }

        /// <summary>
        /// Deletes a list of selected objects from the queue.
        /// </summary>
        /// <param name="selectedObjects">The selected objects.</param>
        public void DeleteFromQueue(IList<IBusinessObject> selectedObjects)
        {            
            // The same guard as AddToQueue: a null or empty list sends no delete request.
            if ((null != selectedObjects) && (selectedObjects.Count > 0))
            {
                Action.BulkJobActionDeleteFromQueue request = new Action.BulkJobActionDeleteFromQueue(this.Id);
                request.SelectedObjects = selectedObjects;
                this.send(request);
            }
        }

        /// <summary>
        /// No request is sent here, so the remote queue is left as it is.
        /// </summary>
        public void ClearQueue() {}

        /// <summary>
        /// Performs the clean up tasks for a bulk job.
        /// </summary>
        public void CleanUp()
        {
            Action.BulkJobActionCleanUp request = new Action.BulkJobActionCleanUp(this.Id);
            this.send(request);
        }

        /// <summary>
        /// Cleans up the temporary folder of a bulk job.
        /// </summary>
        public void CleanUpTempFolder()
        {
            Action.BulkJobActionCleanUpTempFolder request = new Action.BulkJobActionCleanUpTempFolder(this.Id);
            this.send(request);
        }

        /// <summary>
        /// Gets a corresponding dw workspace details of a safe workspace.
        /// </summary>
        /// <param name="workspace">The workspace.</param>
        /// <returns></returns>
        public IWorkspace GetCorrespondingDWWorkspace(IWorkspace workspace)
        {
            Action.BulkJobGetCorrespondingDWWorkspace request = new Action.BulkJobGetCorrespondingDWWorkspace(this.Id);
            request.Workspace = workspace;
            // The cast fails at run time if the service returns something that is not an
            // IWorkspace.
            return (IWorkspace)this.send(request);
        }

        /// <summary>
        /// Gets a corresponding dw workspace details of a safe workspace Id.
        /// </summary>
        /// <param name="workspaceId">Safe workspace id.</param>
        /// <returns></returns>
        public IWorkspace GetCorrespondingDWWorkspace(string workspaceId)
        {
            Action.BulkJobGetDWWorkspaceById request = new Action.BulkJobGetDWWorkspaceById(this.Id);
            request.WorkspaceId = workspaceId;
            return (IWorkspace)this.send(request);
        }

        /// <summary>
        /// Add the corresponding view object of a safe object to DW queue object for print 
        /// </summary>
        /// <param name="selectedObjects">The selected objects.</param>
        /// <param name="workspace"> The telescoped workspace.</param>
        public void AddCorrespondingObjectToDWQueue(IList<IBusinessObject> selectedObjects, IWorkspace workspace)
        {
            // No null or empty check here, unlike AddToQueue, so the request goes out whatever
            // list is given.
            Action.BulkJobGetCorrespondingDWObjects request = new Action.BulkJobGetCorrespondingDWObjects(this.Id);
            request.SelectedObjects = selectedObjects;
            request.Workspace = workspace;
            this.send(request);
        }

        /// <summary>
        /// Deletes the certain objects from queue according to the content.
        /// </summary>
        /// <param name="selectedObjects">Objects.</param>
        public void DeleteByContentFromQueue(IList<IBusinessObject> selectedObjects)
        {
            // Sent even when the list is null or empty; the back end decides what that means.
            Action.BulkJobActionDeleteByContent request = new Action.BulkJobActionDeleteByContent(this.Id);
            request.SelectedObjects = selectedObjects;
            this.send(request);
        }

        /// <summary>
        /// Informs the bulk Op that the DW queue object had been deleted or archived from safe site.
        /// </summary>
        public void ThrowDownloadQueueDirtyObjects()
        {
            Action.BulkJobActionGetDirtyObjectList request = new Action.BulkJobActionGetDirtyObjectList(this.Id);
            this.send(request);
        }

        /// <summary>
        /// Adds the files to Queue of a given resource type and resource sub type
        /// </summary>
        /// <param name="resourceType">The type of the resource.</param>
        /// <param name="resourceSubType">The type of the resource sub.</param>
        /// <param name="resourceId">The resource id.</param>
        /// <param name="workspace">file/version/batch/smartfolder belonging to workspace></param>
        public void AddObjectsToDWQueue(Lanvivio.Common.BusinessObject.DWQueueResourceType resourceType,
            Lanvivio.Common.BusinessObject.DWQueueResourceType resourceSubType, string resourceId,
            IWorkspace workspace)
        {
            Action.BulkJobActionAddObjectToDWQueue request = new Action.BulkJobActionAddObjectToDWQueue(this.Id);
            request.ResourceType = resourceType;
            request.ResourceSubType = resourceSubType;
            request.ResourceId = resourceId;
            request.Workspace = workspace;
            this.send(request);
        }

        /// <summary>
        /// Gets the list of selected objects.
        /// </summary>
        /// <returns>list of selected objects</returns>
        public IBulkJobEntry[] GetBulkJobEntries()
        {
            Action.BulkJobGetBulkJobEntries request = new Action.BulkJobGetBulkJobEntries(this.Id);
            // A direct cast, so a reply that is not an IBulkJobEntry array throws instead of
            // giving null.
            return  (IBulkJobEntry[]) this.send(request);            
        }

        /// <summary>
        /// Skips the currently processing job.
        /// </summary>
        /// <returns></returns>
        public void SkipCurrent()
        {
            Action.BulkJobActionSkipCurrent request = new Action.BulkJobActionSkipCurrent(this.Id);
            this.send(request);
        }

        /// <summary>
        /// Starts the job.
        /// </summary>
        public void StartJob()
        {
            Action.BulkJobActionStartJob request = new Action.BulkJobActionStartJob(this.Id);
            this.send(request);
        }

        /// <summary>
        /// Cancels the job.
        /// </summary>
        public void CancelJob()
        {
            Action.BulkJobActionCancelJob request = new Action.BulkJobActionCancelJob(this.Id);
            this.send(request);
        }

        /// <summary>
        /// Gets the current queue size of the bulk operation job.
        /// </summary>
        /// <returns>queue size</returns>
        public long GetQueueSize()
        {
            Action.BulkJobGetQueueSize request = new Action.BulkJobGetQueueSize(this.Id);
            // The reply must be a boxed long; a boxed int would fail this unboxing cast.
            return (long)this.send(request);
        }

        /// <summary>
        /// Gets the status of the bulk operation job.
        /// </summary>
        public Lanvivio.Common.BusinessObject.BulkOperationStatus Status
        {
            get
            {
                // Every read is a remote call, so polling this in a loop costs one round trip each
                // time.
                Action.BulkJobActionGetStatus request = new Action.BulkJobActionGetStatus(this.Id);
                return (Lanvivio.Common.BusinessObject.BulkOperationStatus)this.send(request);
            }
         }

        /// <summary>
        /// Gets the percentage complete.
        /// </summary>
        /// <value>The percentage complete.</value>
        public int PercentageComplete
        {
            get
            {
                Action.BulkJobGetPercentageComplete request = new Action.BulkJobGetPercentageComplete(this.Id);
                // Unboxing needs a boxed int exactly; a null reply throws.
                return (int)this.send(request);
            }
        }

        /// <summary>
        /// Gets the time remaining.
        /// </summary>
        /// <value>The time remaining.</value>
        public long TimeRemaining
        {
            get
            {
                Action.BulkJobGetTimeRemaining request = new Action.BulkJobGetTimeRemaining(this.Id);
                return (long) this.send(request);
            }
        }

        /// <summary>
        /// Gets the active bulk job entry.
        /// </summary>
        /// <returns>bulk job entry object</returns>
        public IBulkJobEntry ActiveEntry
        {
            get {
                Action.BulkJobGetActiveEntry request = new Action.BulkJobGetActiveEntry(this.Id);
                // "as" gives null for a null or wrong-typed reply, where the other getters throw.
                return this.send(request) as IBulkJobEntry;
            }
        }

        /// <summary>
        /// Generates the result file.
        /// </summary>
        /// <returns>Error file path</returns>
        public string GetBulkOperationReport()
        {
            Action.BulkJobGetBulkOperationReport request = new Action.BulkJobGetBulkOperationReport(this.Id);
            return (string)this.send(request);
        }

        /// <summary>
        /// Downloads the single document.
        /// </summary>
        /// <param name="documentEntry">The document entry.</param>
        /// <returns>The path at which the document is downloaded.</returns>
        public string DownloadSingleDocument(IBulkJobDocumentEntry documentEntry)
        {
            Action.BulkJobActionDownloadSingleDocument request = new Action.BulkJobActionDownloadSingleDocument(this.Id);
            request.DocumentEntry = documentEntry;
            // The returned path comes from the back end, so it is a location on the side that did
            // the download.
            return (string) send(request);
        }

        /// <summary>
        /// Adds the objects to DW queue.
        /// </summary>
        /// <param name="batchId">The batch id.</param>
        public void AddObjectsToDWQueue(string batchId)
        {
            Action.BulkJobActionAddObjectToDWQueue request = new Action.BulkJobActionAddObjectToDWQueue(this.Id);
            // A batch is queued with an UNDEFINED sub type and no workspace; only the batch id
            // names what to add.
            request.ResourceType = Lanvivio.Common.BusinessObject.DWQueueResourceType.Batch;
            request.ResourceSubType = Lanvivio.Common.BusinessObject.DWQueueResourceType.None;
            request.ResourceId = batchId;
            request.Workspace = null;
            this.send(request);
        }

        /// <summary>
        /// Determines whether [is any document IRM protected].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is any document IRM protected]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsAnyDocumentIRMProtected()
        {
            Action.BulkJobActionIsAnyDocumentIRMProtected request = new Action.BulkJobActionIsAnyDocumentIRMProtected(this.Id);
            return (bool)this.send(request);
        }

        /// <summary>
        /// Gets or sets a value indicating whether [view IRM documents as PDF].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [view IRM documents as PDF]; otherwise, <c>false</c>.
        /// </value>
        public bool ViewIRMDocumentsAsPDF
        {
            get
            {
                Action.BulkJobActionViewIRMAsPDF request = new Action.BulkJobActionViewIRMAsPDF(this.Id);
                // One action type serves both read and write; IsGet tells the back end which one
                // is meant.
                request.IsGet = true;
                return (bool)this.send(request);
            }
            set
            {
                Action.BulkJobActionViewIRMAsPDF request = new Action.BulkJobActionViewIRMAsPDF(this.Id);
                // IsGet is false so the back end applies ViewIRMDocumentsAsPDF instead of
                // reporting it.
                request.IsGet = false;
                request.ViewIRMDocumentsAsPDF = value;
                this.send(request);
            }
        }

        /// <summary>
        /// Determines whether [is IRM plugin installed].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is IRM plugin installed]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsIRMPluginInstalled()
        {
            Action.BulkJobActionIsIRMPluginInstalled request = new Action.BulkJobActionIsIRMPluginInstalled(this.Id);
            return (bool)this.send(request);
        }

        ///<summary>
        /// Starts failed download job.
        ///</summary>
        ///<returns></returns>
        public bool RetryFailedDownloads()
        {
            Action.BulkOperationRetryFailedDownloads request = new Action.BulkOperationRetryFailedDownloads(this.Id);
            return (bool)this.send(request);
        }

        /// <summary>
        /// Determines whether any download is failed.
        /// </summary>        
        ///<returns>true if any document download is failed</returns>
        public bool IsAnyDownloadFailed()
        {
            Action.BulkOperationIsAnyDownloadFailed request = new Action.BulkOperationIsAnyDownloadFailed(this.Id);
            return (bool)this.send(request);
        }

        /// <summary>
        /// Gets the failed downloaded files.
        /// </summary>
        /// <value>The failed downloaded Files list.</value>
        public IBulkJobDocumentEntry[] FailedDownloadedDocs
        {
            get
            {
                Action.BulkJobActionFailedDownloadedDocs request = new Action.BulkJobActionFailedDownloadedDocs(this.Id);
                return (IBulkJobDocumentEntry[])this.send(request);
            }
        }

        /// <summary>
        /// Creates the failed download entries.
        /// </summary>
        public void SetupFailedDownloadDocs()
        {
            Action.BulkJobActionSetupFailedDocs request = new Action.BulkJobActionSetupFailedDocs(this.Id);
            this.send(request);
        }

        /// <summary>
        /// Removes the document entry from download list in bulk job.
        /// </summary>
        /// <param name="documentEntries">The list of document entries.</param>
        public void RemoveFromFailedDownloadDocs(IBulkJobDocumentEntry[] documentEntries)
        {
            Action.BulkJobActionRemoveFromFailedDocs request = new Action.BulkJobActionRemoveFromFailedDocs(this.Id);
            request.DocumentEntries = documentEntries;
            this.send(request);
        }

        /// <summary>
        /// Gets the current document entry in retry download.
        /// </summary>
        /// <value>The current item being downloaded.</value>
        public IBulkJobDocumentEntry ActiveRetryDocEntry
        {
            get
            {
                Action.BulkJobActionActiveRetryEntry request = new Action.BulkJobActionActiveRetryEntry(this.Id);
                // A direct cast, so a reply of the wrong type throws; a null reply passes through
                // as null.
                return (IBulkJobDocumentEntry)this.send(request);
            }
        }

        /// <summary>
        /// Gets the total retry docs downloaded.
        /// </summary>
        public int TotalRetryDocsCompleted
        {
            get
            {
                Action.BulkJobActionTotalRetryDocsCompleted request = new Action.BulkJobActionTotalRetryDocsCompleted(this.Id);
                return (int)this.send(request);
            }
        }

        /// <summary>
        /// Stops the the retry downloads.
        /// </summary>
        public void CancelDownloadRetry()
        {
            Action.BulkJobActionCancelDownloadRetry request = new Action.BulkJobActionCancelDownloadRetry(this.Id);
            this.send(request);
        }

        /// <summary>
        /// Resets the status of a bulk job.
        /// </summary>
        public void ResetBulkOperationStatus()
        {
            Action.BulkJobActionResetStatus request = new Action.BulkJobActionResetStatus(this.Id);
            this.send(request);
        }

        /// <summary>
        /// Gets the content version download status.
        /// </summary>
        /// <value>The content version download status.</value>
        public Lanvivio.Common.BusinessObject.BulkOperationStatus ContentVersionDownloadStatus
        {
            get
            {
                Action.BulkJobActionContentVersionDownloadStatus request = new Action.BulkJobActionContentVersionDownloadStatus(this.Id);
                return (Lanvivio.Common.BusinessObject.BulkOperationStatus)this.send(request);
            }
        }

        /// <summary>
        /// Downloads the previous versions of content.
        /// </summary>
        public void DownloadPreviousVersionsOfContent()
        {
            Action.BulkJobActionDownloadPreviousVersions request = new Action.BulkJobActionDownloadPreviousVersions(this.Id);
            this.send(request);
        }

        /// <summary>
        /// Resets the whole bulk operation job.
        /// </summary>
        public void ResetBulkOperationJob()
        {
            Action.BulkJobActionResetBulkJob request = new Action.BulkJobActionResetBulkJob(this.Id);
            this.send(request);
        }

        #endregion

        /// <summary>
        /// Without a status filter, so IsStatusSpecified is false and BulkOperationStatus is left
        /// at its default.
        /// </summary>
        public bool IsAnySuspiciousFileType()
        {
            Action.BulkOperationJobIsAnySuspiciousFileType request = new Action.BulkOperationJobIsAnySuspiciousFileType(this.Id);
            // The back end must ignore BulkOperationStatus while this flag is false, or the
            // default value would filter.
            request.IsStatusSpecified = false;
            return (bool)this.send(request);
        }

        public bool IsAnySuspiciousFileType(Lanvivio.Common.BusinessObject.BulkOperationStatus bulkOperationStatus)
        {
            Action.BulkOperationJobIsAnySuspiciousFileType request = new Action.BulkOperationJobIsAnySuspiciousFileType(this.Id);
            // The flag is set so the back end limits the check to entries with the given status.
            request.IsStatusSpecified = true;
            request.BulkOperationStatus = bulkOperationStatus;
            return (bool)this.send(request);
        }

        /// <summary>
        /// Reorders the document entries in each workspace entry by their size.
        /// </summary>
        public void SortDocumentEntriesBySize()
        {
            BulkJobActionSortDocumentEntriesBySize request = new BulkJobActionSortDocumentEntriesBySize(this.Id);
            this.send(request);
        }
    }
}
