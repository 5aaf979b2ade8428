/*
 * Forms the abstract base for client-side bulk-operation jobs. It gives derived surrogates an
 * IBulkOperationJob whose queue management, job control, progress reporting, failed-download retry
 * and cleanup members all forward to the wrapped core. Because the class is abstract, it is used
 * only through derived surrogates, which inherit these forwarding members. Nothing is stored here
 * beyond the inherited core, so queue and job state live entirely in the core, and any required
 * call order is whatever the core enforces.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;

namespace Lanvivio.Client.Surrogate
{
    [Serializable]
    public abstract class BulkOperationSurrogate
        : AbstractSurrogate, IBulkOperationJob
    {
        #region Constructor
        public BulkOperationSurrogate() { }

        public BulkOperationSurrogate(IBulkOperationJob core)
            : base(core) { }

        /// <summary>
        /// Private, so derived surrogates cannot reach the typed core through it; an as-cast yields
        /// null for a missing or mismatched core, and the forwarding member then throws
        /// NullReferenceException.
        /// </summary>
        private IBulkOperationJob getCore()
        {
            return core as IBulkOperationJob;
        }
        #endregion

        /// <summary>
        /// StartJob and CancelJob add no state checks here; any guard against repeated or
        /// out-of-order calls must come from the core.
        /// </summary>
        public void StartJob()
        {
            getCore().StartJob();
        }

        public void CancelJob()
        {
            getCore().CancelJob();
        }

        /// <summary>
        /// The caller's list is passed on as is, with no null or empty check here.
        /// </summary>
        public void AddToQueue(IList<IBusinessObject> selectedObjects)
        {
            getCore().AddToQueue(selectedObjects);
        }

        public void DeleteFromQueue(IList<IBusinessObject> selectedObjects)
        {
            getCore().DeleteFromQueue(selectedObjects);
        }

        public void ClearQueue()
        {
            getCore().ClearQueue();
        }

        public IBulkJobEntry[] GetBulkJobEntries()
        {
            return getCore().GetBulkJobEntries();
        }
        public void SkipCurrent()
        {
            getCore().SkipCurrent();
        }
        public void SortDocumentEntriesBySize()
        {
            getCore().SortDocumentEntriesBySize();
        }

        /// <summary>
        /// Together with ViewIRMDocumentsAsPDF, the only writable property in this class; both
        /// write straight through to the core.
        /// </summary>
        public BulkOperationType OperationType
        {
            get { return getCore().OperationType; }
            set { getCore().OperationType = value; }
        }

        public long GetQueueSize()
        {
            return getCore().GetQueueSize();
        }

        public BulkOperationStatus Status
        {
            get { return getCore().Status; }
        }

        public int PercentageComplete
        {
            get { return getCore().PercentageComplete; }
        }

        public long TimeRemaining
        {
            get { return getCore().TimeRemaining; }
        }

        public IBulkJobEntry ActiveEntry
        {
            get { return getCore().ActiveEntry; }
        }

        public string GetBulkOperationReport()
        {
            return getCore().GetBulkOperationReport();
        }

        public void CleanUp()
        {
            getCore().CleanUp();
        }

        public void CleanUpTempFolder()
        {
            getCore().CleanUpTempFolder();
        }

        /// <summary>
        /// The two overloads resolve the corresponding workspace either from a workspace object or
        /// from its id string; both lookups happen in the core.
        /// </summary>
        public IWorkspace GetCorrespondingDWWorkspace(IWorkspace workspace)
        {
            return getCore().GetCorrespondingDWWorkspace(workspace);
        }

        public IWorkspace GetCorrespondingDWWorkspace(string workspaceId)
        {
            return getCore().GetCorrespondingDWWorkspace(workspaceId);
        }

        public void AddCorrespondingObjectToDWQueue(IList<IBusinessObject> selectedObjects, IWorkspace workspace)
        {
            getCore().AddCorrespondingObjectToDWQueue(selectedObjects, workspace);
        }

        public void DeleteByContentFromQueue(IList<IBusinessObject> selectedObjects)
        {
            getCore().DeleteByContentFromQueue(selectedObjects);
        }

        /// <summary>
        /// One overload describes the resources by type, subtype, id and workspace, the other names
        /// only a batchId; the core handles both.
        /// </summary>
        public void AddObjectsToDWQueue(DWQueueResourceType resourceType, DWQueueResourceType resourceSubType, string resourceId, IWorkspace workspace)
        {
            getCore().AddObjectsToDWQueue(resourceType, resourceSubType, resourceId, workspace);
        }

        public void AddObjectsToDWQueue(string batchId)
        {
            getCore().AddObjectsToDWQueue(batchId);
        }

        public void ThrowDownloadQueueDirtyObjects()
        {
            getCore().ThrowDownloadQueueDirtyObjects();
        }

        public string DownloadSingleDocument(IBulkJobDocumentEntry documentEntry)
        {
            return getCore().DownloadSingleDocument(documentEntry);
        }

        public bool IsAnyDocumentIRMProtected()
        {
            return getCore().IsAnyDocumentIRMProtected();
        }

        public bool ViewIRMDocumentsAsPDF
        {
            get { return getCore().ViewIRMDocumentsAsPDF; }
            set { getCore().ViewIRMDocumentsAsPDF = value; }
        }
        public bool IsIRMPluginInstalled() { return getCore().IsIRMPluginInstalled(); }

        /// <summary>
        /// The retry members that follow all delegate, so the failed-download list, the active
        /// retry entry and the retry progress count are kept by the core, not by this wrapper.
        /// </summary>
        public bool RetryFailedDownloads()
        {
            return getCore().RetryFailedDownloads();
        }

        public bool IsAnyDownloadFailed()
        {
            return getCore().IsAnyDownloadFailed();
        }

        public IBulkJobDocumentEntry[] FailedDownloadedDocs
        {
            get { return getCore().FailedDownloadedDocs; }
        }
        public void SetupFailedDownloadDocs()
        {
            getCore().SetupFailedDownloadDocs();
        }

        public void RemoveFromFailedDownloadDocs(IBulkJobDocumentEntry[] documentEntries)
        {
            getCore().RemoveFromFailedDownloadDocs(documentEntries);
        }

        public IBulkJobDocumentEntry ActiveRetryDocEntry
        {
            get { return getCore().ActiveRetryDocEntry; }
        }

        public int TotalRetryDocsCompleted
        {
            get { return getCore().TotalRetryDocsCompleted; }
        }

        public void CancelDownloadRetry()
        {
            getCore().CancelDownloadRetry();
        }
        public void ResetBulkOperationStatus()
        {
            getCore().ResetBulkOperationStatus();
        }

        public BulkOperationStatus ContentVersionDownloadStatus
        { get { return getCore().ContentVersionDownloadStatus; } }

        public void DownloadPreviousVersionsOfContent()
        {
            getCore().DownloadPreviousVersionsOfContent();
        }

        /// <summary>
        /// ResetBulkOperationStatus and ResetBulkOperationJob each forward to their own core
        /// method; this wrapper does not relate one to the other.
        /// </summary>
        public void ResetBulkOperationJob()
        {
            getCore().ResetBulkOperationJob();
        }

        public bool IsAnySuspiciousFileType()
        {
            return getCore().IsAnySuspiciousFileType();
        }
        /// <summary>
        /// Overload that passes a status through to the core, alongside the parameterless version
        /// above.
        /// </summary>
        public bool IsAnySuspiciousFileType(BulkOperationStatus bulkOperationStatus)
        {
            return getCore().IsAnySuspiciousFileType(bulkOperationStatus);
        }
    }
}
