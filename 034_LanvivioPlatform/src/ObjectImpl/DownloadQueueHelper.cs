/*
 * Manages a download queue that groups document entries by workspace. Selected documents, folders
 * or workspaces are flattened to documents and added under one entry per workspace, and each
 * addition or removal is mirrored in the job's dirty-object list through
 * DownloadQueueDirtyObjectHelper. The entry list passed to the constructor is shared and changed
 * in place: entries are created when needed and dropped once deletions leave them empty. Cancel,
 * stop and status methods move unfinished items to Cancelled or CANCEL_PENDING and roll document
 * statuses up to entries, and entry statuses up to the job. Batch, id and type entry points
 * resolve business objects and hand them to AddToQueue, and a separate lookup maps MIME types to
 * file extensions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using System.Management;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.Exceptions;
using FileSystemInfo = Lanvivio.Common.Utilities.LongPaths.FileSystemInfo;
using DirectoryInfo = Lanvivio.Common.Utilities.LongPaths.DirectoryInfo;
using FileInfo = Lanvivio.Common.Utilities.LongPaths.FileInfo;
using Directory = Lanvivio.Common.Utilities.LongPaths.Directory;
using File = Lanvivio.Common.Utilities.LongPaths.File;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public class DownloadQueueHelper
    {
        /// <summary>
        /// Per-workspace entries of the queue. This is the same list the caller passed in, so
        /// entries added or removed here are seen by the caller as well.
        /// </summary>
        private List<BulkJobEntry> bulkJobEntries;
        /// <summary>
        /// Job whose dirty-object list and status are kept in step with the entries. Several
        /// methods cast it to BulkOperationJob, so it must be of that type when they run.
        /// </summary>
        private IBulkOperationJob bulkOperationJob;
        /// <summary>
        /// Lowercase MIME type to extension, including the leading period. Keys must be unique, but
        /// several keys share a value, such as ".prj" and ".mpg".
        /// </summary>
        private Dictionary<string, string> m_fileExtensions = new Dictionary<string, string>();

        public DownloadQueueHelper(List<BulkJobEntry> downloadJobEntries, IBulkOperationJob bulkOperationJob)
        {
            bulkJobEntries = downloadJobEntries;
            this.bulkOperationJob = bulkOperationJob;
            SetupMimeExtensionMapping();
        }

        /// <summary>
        /// Leaves both job fields null, so on such an instance only the MIME lookup and the
        /// GetDocumentList overloads can be used; the queue methods read the entry list or the job.
        /// </summary>
        public DownloadQueueHelper()
        {
            SetupMimeExtensionMapping();
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so adding a MIME type that is already listed
        /// would make every constructor call fail.
        /// </summary>
        private void SetupMimeExtensionMapping()
        {
            m_fileExtensions.Add("application/msword", ".doc");
            m_fileExtensions.Add("application/pdf", ".pdf");
            m_fileExtensions.Add("application/vnd.ms-excel", ".xls");
            m_fileExtensions.Add("application/vnd.ms-powerpoint", ".ppt");
            m_fileExtensions.Add("application/vnd.ms-project", ".prj");
            m_fileExtensions.Add("application/xml", ".xml");
            m_fileExtensions.Add("application/visio", ".vsd");
            m_fileExtensions.Add("application/x-zip", ".zip");
            m_fileExtensions.Add("application/x-gtar", ".gtar");
            m_fileExtensions.Add("application/microsoft+project", ".prj");
            m_fileExtensions.Add("application/vnd.openxmlformats-officedocument.presentationml.presentation", ".pptx");
            m_fileExtensions.Add("application/vnd.openxmlformats-officedocument.wordprocessingml.document", ".docx");
            m_fileExtensions.Add("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", ".xlsx");
            m_fileExtensions.Add("image/jpeg", ".jpg");
            m_fileExtensions.Add("image/gif", ".gif");
            m_fileExtensions.Add("image/mpeg", ".mpg");
            m_fileExtensions.Add("image/bmp", ".bmp");
            m_fileExtensions.Add("image/x-bitmap", ".xbm");
            m_fileExtensions.Add("image/x-pixmap", ".xpm");
            m_fileExtensions.Add("image/x-windowdump", ".xwd");
            m_fileExtensions.Add("image/tiff", ".tif");
            m_fileExtensions.Add("image/x-cmu-raster", ".ras");
            m_fileExtensions.Add("image/x-rgb", ".rgb");
            m_fileExtensions.Add("image/x-portable-graymap", ".pbm");
            m_fileExtensions.Add("image/x-portable-pixmap", ".ppm");
            m_fileExtensions.Add("image/ief", ".ief");
            m_fileExtensions.Add("video/mpeg", ".mpg");
            m_fileExtensions.Add("video/mpeg3", ".mpg");
            m_fileExtensions.Add("video/quicktime", ".mov");
            m_fileExtensions.Add("video/x-sgi-movie", ".movie");
            m_fileExtensions.Add("video/x-msvideo", ".avi");
            m_fileExtensions.Add("text/plain", ".txt");
            m_fileExtensions.Add("text/html", ".html");
            m_fileExtensions.Add("text/tab-separated-values", ".csv");
            m_fileExtensions.Add("audio/basic", ".au");
            m_fileExtensions.Add("audio/x-aif", ".aif");
            m_fileExtensions.Add("audio/x-wav", ".wav");
            m_fileExtensions.Add("audio/mpeg3", ".mp3");
            m_fileExtensions.Add("unknown/unknown", ".unknown");
        }

        /// <summary>
        /// Returns ".unknown" for null, empty or unmapped input. For example, " Application/PDF "
        /// is trimmed and lowercased to "application/pdf", which gives ".pdf".
        /// </summary>
        public String GetDocumentFileExtension(String mimeType)
        {
            String documentExtension = ".unknown";
            if (!String.IsNullOrEmpty(mimeType))
            {
                mimeType = mimeType.Trim().ToLower();
                if(m_fileExtensions.ContainsKey(mimeType))
                {
                    documentExtension = m_fileExtensions[mimeType];
                }
            }
            return documentExtension;
        }

        #region Download job methods

        /// <summary>
        /// Objects of any type other than document, folder or workspace are ignored. Any exception
        /// is passed to ILCException.HandleException. Items handled before the failure stay queued,
        /// and the dirty-list workspace update is then skipped.
        /// </summary>
        internal void AddToQueue(IList<IBusinessObject> selectedObjects)
        {
            try
            {
                foreach (IBusinessObject selectedObject in selectedObjects)
                {
                    if (selectedObject is AbstractDocument)
                    {
                        AbstractDocument documentObject = (selectedObject as AbstractDocument);
                        // A single document goes into the entry for its own workspace; true
                        // creates that entry if there is none yet.
                        BulkJobEntry bulkJobEntry = GetBulkJobEntry(documentObject.Workspace, true);
                        // Passing the document's own parent means the parent index check in
                        // AddDocumentToBulkJobEntry matches, so a directly chosen document is
                        // never flagged as an implicitly added comment.
                        AddDocumentToBulkJobEntry(bulkJobEntry, documentObject, documentObject.Parent as AbstractBusinessObject);
                    }
                    else if (selectedObject is AbstractFolder)
                    {
                        AbstractFolder folderObject = (selectedObject as AbstractFolder);
                        List<AbstractDocument> documentList = GetDocumentList(folderObject);
                        // Creating the entry only when there are documents keeps an empty folder
                        // from adding an empty workspace entry.
                        if (documentList.Count > 0)
                        {
                            BulkJobEntry bulkJobEntry = GetBulkJobEntry(folderObject.Workspace, true);
                            AddDocumentToBulkJobEntry(bulkJobEntry, documentList, folderObject);
                        }
                    }
                    else if (selectedObject is AbstractWorkspace)
                    {
                        AbstractWorkspace workspaceObject = (selectedObject as AbstractWorkspace);
                        List<AbstractDocument> documentList = GetDocumentList(workspaceObject);
                        if (documentList.Count > 0)
                        {
                            BulkJobEntry bulkJobEntry = GetBulkJobEntry(workspaceObject, true);
                            AddDocumentToBulkJobEntry(bulkJobEntry, documentList, workspaceObject);
                        }
                    }
                }

                // Runs once after the loop, so workspace records in the dirty list are refreshed
                // after all additions.
                DownloadQueueDirtyObjectHelper.UpdateWorkspacesInDirtyList(bulkOperationJob as BulkOperationJob);

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// This method will remove the documents from the lists in download job
        /// </summary>
        /// <param name="selectedObjects"></param>
        internal void DeleteFromQueue(IList<IBusinessObject> selectedObjects)
        {
            if (selectedObjects != null && selectedObjects.Count > 0)
            {
                foreach (IBusinessObject selectedObject in selectedObjects)
                {
                    // Each item must already be a queue document entry. Any other object casts to
                    // null, and the next line throws.
                    IBulkJobDocumentEntry downloadJobDocumentEntry = selectedObject as IBulkJobDocumentEntry;
                    // The entry is first removed from its workspace entry, then its dirty record
                    // is marked DELETED, and then folder records are cleaned up. The cleanup at
                    // 250 also runs when the document had no dirty record.
                    downloadJobDocumentEntry.Parent.DeleteDocumentEntry(downloadJobDocumentEntry);
                    DeleteFromDirtyObjectList(downloadJobDocumentEntry as BulkJobDocumentEntry);
                    BulkOperationJob boTemp = bulkOperationJob as BulkOperationJob;
                    DownloadQueueDirtyObjectHelper.DeleteFoldersFromDirtyList(downloadJobDocumentEntry as BulkJobDocumentEntry,boTemp.DirtyObjectList);
                }

                // After the loop, workspace dirty records are refreshed and entries left with no
                // documents are removed.
                DownloadQueueDirtyObjectHelper.UpdateWorkspacesInDirtyList(bulkOperationJob as BulkOperationJob);
                DeleteCleanUp();
            }
        }

        /// <summary>
        /// This method will remove the documents or their parent folder/workspace which are present in the download queue
        /// </summary>
        /// <param name="selectedObjects"></param>
        internal void DeleteByContentFromQueue(IList<IBusinessObject> selectedObjects)
        {
            // Business objects are first turned into the queue entries that already exist for
            // them. Objects that were never queued add nothing.
            IList<IBusinessObject> newObjectList = new List<IBusinessObject>();
            if (selectedObjects != null && selectedObjects.Count > 0)
            {
                foreach (IBusinessObject selectedObject in selectedObjects)
                {
                    if (selectedObject is AbstractDocument)
                    {
                        // Lookup only, with no entry created, so a document from a workspace that
                        // has no queue entry yields null and is skipped.
                        IBulkJobDocumentEntry downloadJobDocumentEntry = GetDocumentEntryByDocument(selectedObject as  AbstractDocument);
                        if (downloadJobDocumentEntry != null)
                        {
                            newObjectList.Add(downloadJobDocumentEntry);
                        }
                    }
                    else if (selectedObject is AbstractFolder)
                    {
                        List<AbstractDocument> documentList = GetDocumentList(selectedObject as AbstractFolder);
                        if (documentList != null && documentList.Count > 0)
                        {
                            foreach (AbstractDocument document in documentList)
                            {
                                IBulkJobDocumentEntry downloadJobDocumentEntry = GetDocumentEntryByDocument(document);
                                if (downloadJobDocumentEntry != null)
                                {
                                    newObjectList.Add(downloadJobDocumentEntry);
                                }
                            }
                        }
                    }
                    else if (selectedObject is AbstractWorkspace)
                    {
                        List<AbstractDocument> documentList = GetDocumentList(selectedObject as AbstractWorkspace);
                        if (documentList != null && documentList.Count > 0)
                        {
                            foreach (AbstractDocument document in documentList)
                            {
                                IBulkJobDocumentEntry downloadJobDocumentEntry = GetDocumentEntryByDocument(document);
                                if (downloadJobDocumentEntry != null)
                                {
                                    newObjectList.Add(downloadJobDocumentEntry);
                                }
                            }
                        }
                    }
                }
            }
            
            // When nothing matched, DeleteFromQueue is not called, so no dirty-list update or
            // empty-entry cleanup takes place.
            if (newObjectList.Count > 0)
            {
                DeleteFromQueue(newObjectList);
            }

        }

        /// <summary>
        /// This method will calculate the total size of the queue
        /// </summary>
        /// <returns></returns>
        internal long GetQueueSize()
        {
            // Besides returning the grand total, this also writes each entry's own TotalSize. For
            // example, an entry with documents of 100 and 250 bytes gets 350, an entry with no
            // documents gets 0, and the method returns 350.
            long queueSize = 0;
            foreach (BulkJobEntry bulkJobEntry in bulkJobEntries)
            {
                long jobEntryTotal = 0;
                if (bulkJobEntry.Documents != null && bulkJobEntry.Documents.Length != 0)
                {
                    foreach (BulkJobDocumentEntry downloadJobDocumentEntry in bulkJobEntry.Documents)
                    {
                        queueSize += downloadJobDocumentEntry.Document.Size;
                        jobEntryTotal += downloadJobDocumentEntry.Document.Size;
                    }
                }
                bulkJobEntry.TotalSize = jobEntryTotal;
            }
            return queueSize;
        }

        internal bool ValidateDownloadOptions(FileDownloadOptions fileDownloadOptions)
        {
            // False for a null or empty path and for a path that is not an existing directory. The
            // long-path Directory class does the existence check.
            bool doesPathExist = true;
            if (String.IsNullOrEmpty(fileDownloadOptions.DownloadPath))
            {
                doesPathExist = false;
            }
            else if (!Directory.Exists(fileDownloadOptions.DownloadPath))
            {
                doesPathExist = false;
            }
            return doesPathExist;
        }

        internal void CancelAllJobEntries()
        {
            // The entry status changes only from InProgress or Pending. Its documents are scanned
            // whatever the entry status is.
            foreach (BulkJobEntry bulkJobEntry in bulkJobEntries)
            {
                if (bulkJobEntry.Status == Lanvivio.Common.BusinessObject.BulkOperationStatus.InProgress
                     || bulkJobEntry.Status == Lanvivio.Common.BusinessObject.BulkOperationStatus.Pending)
                {
                    bulkJobEntry.Status = Lanvivio.Common.BusinessObject.BulkOperationStatus.Cancelled;
                }
                if (bulkJobEntry.Documents != null && bulkJobEntry.Documents.Length != 0)
                {
                    foreach (BulkJobDocumentEntry downloadJobDocumentEntry in bulkJobEntry.Documents)
                    {
                        //Update the incomplete jobs only
                        if (downloadJobDocumentEntry.Status == BulkOperationStatus.InProgress || downloadJobDocumentEntry.Status == BulkOperationStatus.Pending)
                        {
                            // Setting BytesDownloaded to the full size and counting the item as
                            // completed makes cancelled items count toward the byte and file
                            // progress totals, so those totals can reach the queue size. StartTime
                            // is kept as it was.
                            downloadJobDocumentEntry.Status = BulkOperationStatus.Cancelled;
                            downloadJobDocumentEntry.Comment = ILResources.GetString("DW_Cancel_Download");
                            downloadJobDocumentEntry.EndTime = DateTime.Now;
                            downloadJobDocumentEntry.BytesDownloaded = downloadJobDocumentEntry.Document.Size;
                            bulkJobEntry.TotalItemsCompleted++;
                        }
                    }
                }
            }
        }

        internal void StopAllJobEntries()
        {
            // Same pass as CancelAllJobEntries, except that items move to CANCEL_PENDING, which
            // the status roll-ups and CreatePrintJobEntry treat specially.
            foreach (BulkJobEntry bulkJobEntry in bulkJobEntries)
            {
                if (bulkJobEntry.Status == BulkOperationStatus.InProgress
                     || bulkJobEntry.Status == BulkOperationStatus.Pending)
                {
                    bulkJobEntry.Status = BulkOperationStatus.CANCEL_PENDING;
                }
                if (bulkJobEntry.Documents != null && bulkJobEntry.Documents.Length != 0)
                {
                    foreach (BulkJobDocumentEntry downloadJobDocumentEntry in bulkJobEntry.Documents)
                    {
                        //Update the incomplete jobs only
                        if (downloadJobDocumentEntry.Status == BulkOperationStatus.InProgress || downloadJobDocumentEntry.Status == BulkOperationStatus.Pending)
                        {
                            downloadJobDocumentEntry.Status = BulkOperationStatus.CANCEL_PENDING;
                            downloadJobDocumentEntry.Comment = ILResources.GetString("DW_Cancel_Download");
                            // StartTime and EndTime both get the same moment, so a stopped item
                            // shows zero duration.
                            downloadJobDocumentEntry.StartTime = DateTime.Now;
                            downloadJobDocumentEntry.EndTime = downloadJobDocumentEntry.StartTime;
                            downloadJobDocumentEntry.BytesDownloaded = downloadJobDocumentEntry.Document.Size;
                            bulkJobEntry.TotalItemsCompleted ++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The first matching rule wins. All COMPLETED gives COMPLETED, all CANCEL_PENDING gives
        /// CANCEL_PENDING, some completed or any partial gives PARTIALLY_COMPLETED, and then any
        /// failed gives FAILED. Otherwise the status is left as it was. With no entries, total is 0
        /// and the first rule marks the job COMPLETED.
        /// </summary>
        internal void SetBulkOperationJobStatus()
        {
            // Reads the job's own entries rather than the field list. Statuses that are not
            // counted here, such as Cancelled, InProgress or Pending, fall into no bucket.
            IBulkJobEntry[] bulkJobEntries = bulkOperationJob.GetBulkJobEntries();
            int total = bulkJobEntries.Length;
            int jobCompleted = 0;
            int jobInCancel = 0;
            int jobPartiallyCompleted = 0;
            int jobFailed = 0;

            foreach(IBulkJobEntry bulkJobEntry in bulkJobEntries)
            {
                if(bulkJobEntry.Status == BulkOperationStatus.Completed)
                {
                    jobCompleted++;
                }
                else if(bulkJobEntry.Status == BulkOperationStatus.CANCEL_PENDING)
                {
                    jobInCancel++;
                }
                else if(bulkJobEntry.Status == BulkOperationStatus.PartiallyCompleted)
                {
                    jobPartiallyCompleted++;
                }
                else if(bulkJobEntry.Status == BulkOperationStatus.Failed)
                {
                    jobFailed++;
                }
            }

            BulkOperationJob downloadJob = bulkOperationJob as BulkOperationJob;
            // Example with three entries, two Completed and one Failed: jobCompleted is 2, which
            // is below 3, so the job becomes PartiallyCompleted. With two Cancelled entries no
            // rule matches and the status stays as it was.
            if(jobCompleted == total)
            {
                downloadJob.Status = BulkOperationStatus.Completed;
            }
            else if(jobInCancel == total)
            {
                downloadJob.Status = BulkOperationStatus.CANCEL_PENDING;
            }
            else if ((jobCompleted > 0 && jobCompleted < total) || jobPartiallyCompleted > 0)
            {
                downloadJob.Status = BulkOperationStatus.PartiallyCompleted;
            }
            else if (jobFailed > 0)
            {
                downloadJob.Status = BulkOperationStatus.Failed;
            }
        }

        /// <summary>
        /// Only an InProgress entry is recomputed. Entries in any other state are left alone.
        /// </summary>
        internal void SetBulkJobEntryStatus(BulkJobEntry bulkJobEntry)
        {
            if(bulkJobEntry.Status == BulkOperationStatus.InProgress)
            {
                ResetBulkJobEntryStatus(bulkJobEntry);
            }
        }

        internal void ResetBulkJobEntryStatus(BulkJobEntry bulkJobEntry)
        {
            long completedItems  = 0;
            long cancelledItems = 0;
            long cancelPendingItems = 0;
            long failedItems = 0;

            // An entry with no documents skips everything here and keeps its status.
            if (bulkJobEntry.Documents != null && bulkJobEntry.Documents.Length != 0)
            {
                foreach (BulkJobDocumentEntry downloadJobDocumentEntry in bulkJobEntry.Documents)
                {
                    if (downloadJobDocumentEntry.Status == BulkOperationStatus.Completed)
                    {
                        completedItems ++;
                    }
                    else if (downloadJobDocumentEntry.Status == BulkOperationStatus.Cancelled)
                    {
                        cancelledItems ++;
                    }
                    else if (downloadJobDocumentEntry.Status == BulkOperationStatus.CANCEL_PENDING)
                    {
                       cancelPendingItems ++;
                    }
                    else if (downloadJobDocumentEntry.Status == BulkOperationStatus.Failed)
                    {
                        failedItems ++;
                    }
                    else if (downloadJobDocumentEntry.Status == BulkOperationStatus.InProgress || downloadJobDocumentEntry.Status == BulkOperationStatus.Pending)
                    {
                        // Pending or running items are stopped here and counted as CANCEL_PENDING.
                        // Unlike StopAllJobEntries, BytesDownloaded and TotalItemsCompleted are
                        // not changed.
                        downloadJobDocumentEntry.Status =  BulkOperationStatus.CANCEL_PENDING;
                        downloadJobDocumentEntry.Comment = ILResources.GetString("DW_Cancel_Download");
                        downloadJobDocumentEntry.StartTime = DateTime.Now;
                        downloadJobDocumentEntry.EndTime = downloadJobDocumentEntry.StartTime;
                        cancelPendingItems ++;
                    }
                }

                // The checks run in a fixed order. If all items are CANCEL_PENDING, that wins over
                // all COMPLETED. A mix with at least one completed and one cancelled, failed or
                // pending item becomes PARTIALLY_COMPLETED. With none completed, any failed item
                // makes it FAILED; otherwise the entry keeps its current status.
                if (cancelPendingItems == bulkJobEntry.Documents.Length)
                {
                    bulkJobEntry.Status = BulkOperationStatus.CANCEL_PENDING;
                    return;
                }
                if(completedItems == bulkJobEntry.Documents.Length)
                {
                    bulkJobEntry.Status = BulkOperationStatus.Completed;
                    return;
                }

                // Example: documents Completed, Failed and Pending. The Pending one becomes
                // CANCEL_PENDING, so the counts are 1 completed, 1 failed and 1 cancel-pending,
                // and the entry becomes PartiallyCompleted. If all documents are Cancelled, no
                // branch matches and the status is kept.
                if(completedItems > 0)
                {                    
                    if(cancelledItems > 0 || cancelPendingItems > 0 || failedItems > 0)
                    {
                        bulkJobEntry.Status = BulkOperationStatus.PartiallyCompleted;
                    }
                }
                else if (failedItems > 0)
                {
                    bulkJobEntry.Status = BulkOperationStatus.Failed;
                }
            }
        }

        internal long GetTotalBytesCompleted()
        {
            // Adds up BytesDownloaded for every document, including cancelled or stopped ones,
            // which were given their full size.
            long totalBytesCompleted = 0;
            foreach (BulkJobEntry bulkJobEntry in bulkJobEntries)
            {
                if (bulkJobEntry.Documents != null && bulkJobEntry.Documents.Length != 0)
                {
                    foreach (BulkJobDocumentEntry downloadJobDocumentEntry in bulkJobEntry.Documents)
                    {
                        totalBytesCompleted += downloadJobDocumentEntry.BytesDownloaded;
                    }
                }
            }
            return totalBytesCompleted;
        }

        internal long GetTotalFilesCompleted()
        {
            long totalCompleted = 0;
            foreach (BulkJobEntry bulkJobEntry in bulkJobEntries)
            {
                // Uses each entry's counter, which the cancel and stop passes increase along with
                // real completions.
                totalCompleted += bulkJobEntry.TotalItemsCompleted;
            }
            return totalCompleted;
        }

        internal long GetTotalFiles()
        {
            long total = 0;
            foreach (BulkJobEntry bulkJobEntry in bulkJobEntries)
            {
                total += bulkJobEntry.TotalItems;
            }
            return total;
        }

        #endregion

        #region Print job methods

        /// <summary>
        /// Fills the print job with entries built from the download job
        /// </summary>
        /// <param name="printJob"></param>
        /// <param name="downloadJob"></param>
        internal void PopulatePrintJobFromDownloadJob(IPrintJob printJob, IDownloadJob downloadJob)
        {
            //Copy any property from download job to print job
            printJob.ViewIRMDocumentsAsPDF = downloadJob.ViewIRMDocumentsAsPDF; 
            // Clears the print job before rebuilding it from the download job, with one print
            // entry per download entry in the same order.
            printJob.ClearQueue();
            // New entries are added to the list returned by GetBulkJobEntriesList, which needs the
            // print job to be a BulkOperationJob.
            List<BulkJobEntry> listBulkJobEntries = (printJob as BulkOperationJob).GetBulkJobEntriesList();
            IBulkJobEntry[] downloadJobEntries = downloadJob.GetBulkJobEntries();
            foreach(IBulkJobEntry jobEntry in downloadJobEntries)
            {
                BulkJobEntry printJobEntry = CreatePrintJobEntry(jobEntry, printJob);
                listBulkJobEntries.Add(printJobEntry);
            }
        }
        #endregion

        #region Convertor APIs
        /// <summary>
        /// This method will add the documents of a cross workspace batch to the download queue
        /// </summary>
        /// <param name="batchId"></param>
        internal void AddObjectsToQueueFromCrossWSBatch(string batchId)
        {
            IList<IBusinessObject> selectedObjects = new List<IBusinessObject>();
            // Each document is registered with its workspace id and put online before being
            // queued, and then all of them go to AddToQueue in one call. A null or empty result
            // adds nothing.
            IDocument[] documentObjectArr = SynchronizationManager.Instance.GetCrossWSBatchDetails(batchId);
            if (documentObjectArr != null && documentObjectArr.Length != 0)
            {
                foreach (IDocument documentObject in documentObjectArr)
                {
                    (documentObject as AbstractDocument).register((documentObject as AbstractDocument).Workspace.Id.WorkspaceId);
                    (documentObject as AbstractDocument).online();
                    selectedObjects.Add(documentObject);
                }
            }
            if (selectedObjects.Count > 0)
            {
                AddToQueue(selectedObjects);
            }
        }

        /// <summary>
        /// This method will add object from batch to the download queue
        /// </summary>
        /// <param name="workspace"></param>
        /// <param name="batchId"></param>
        internal void AddObjectToQueueFromBatch(IWorkspace workspace, string batchId)
        {
            IList<IBusinessObject> selectedObjects = new List<IBusinessObject>();
            AbstractWorkspace workspaceObject = (workspace as AbstractWorkspace);
            // Batch ids that are missing from ServerObjectList, or that map to null, are skipped.
            List<String> batchData = workspaceObject.GetBatchDetails(batchId);
            if (batchData != null && batchData.Count > 0)
            {
                foreach (String id in batchData)
                {
                    if (workspaceObject.ServerObjectList.ContainsKey(id))
                    {
                        IBusinessObject businessObject = workspaceObject.ServerObjectList[id];
                        if (businessObject != null)
                        {
                            selectedObjects.Add(businessObject);
                        }
                    }
                }
            }
            if (selectedObjects.Count > 0)
            {
                AddToQueue(selectedObjects);
            }
        }

        /// <summary>
        /// This method will add object from docs list to the download queue
        /// </summary>
        /// <param name="workspace"></param>
        /// <param name="resourceId"></param>
        internal void AddObjectToQueueById(IWorkspace workspace, string resourceId)
        {
            // The id is read directly through the indexer, so the null check covers only an id
            // that is present with a null value.
            IBusinessObject businessObject = (workspace as AbstractWorkspace).ServerObjectList[resourceId];
            if (businessObject != null)
            {
                IList<IBusinessObject> selectedObjects = new List<IBusinessObject>();
                selectedObjects.Add(businessObject);
                AddToQueue(selectedObjects);
            }
        }

        /// <summary>
        /// This method will add objects of the given type from docs list to the download queue
        /// </summary>
        /// <param name="workspace"></param>
        /// <param name="objectType"></param>
        internal void AddObjectsToQueueByType(IWorkspace workspace, string objectType)
        {
            AbstractWorkspace workspaceObject = (workspace as AbstractWorkspace);
            IList<IBusinessObject> selectedObjects = new List<IBusinessObject>();
            foreach (KeyValuePair<string, IBusinessObject> item in workspaceObject.ServerObjectList)
            {
                // Only content whose DisplayType equals objectType exactly, as an ordinal string
                // comparison, is selected. A selected folder is expanded by AddToQueue into all
                // the documents beneath it.
                AbstractContent content = item.Value as AbstractContent;
                if (content != null && content.DisplayType == objectType)
                {
                    selectedObjects.Add(content);
                }
            }
            if (selectedObjects.Count > 0)
            {
                AddToQueue(selectedObjects);
            }
        }

        /// <summary>
        /// This method will add objects of the given sub type from the supplied folder to the download queue
        /// </summary>
        /// <param name="workspace"></param>
        /// <param name="resourceId"></param>
        /// <param name="subType"></param>
        internal void AddObjectsToQueueBySubType(IWorkspace workspace, string resourceId, string subType)
        {
            // Nothing is added if the id maps to null or to something that is not a folder.
            IBusinessObject folder = (workspace as AbstractWorkspace).ServerObjectList[resourceId];
            if (folder != null && folder is AbstractFolder)
            {
                IList<IBusinessObject> selectedObjects = new List<IBusinessObject>();
                AbstractFolder folderObject = (folder as AbstractFolder);
                List<AbstractDocument> documentList = GetDocumentList(folderObject);
                // Collects the distinct direct parent folders of the documents under the folder,
                // keeping those whose DisplayType is subType. For example, two documents in
                // subfolder S of that type select S once. A folder with no direct documents is
                // never picked. AddToQueue then queues each chosen folder's whole subtree.
                foreach (AbstractDocument documentObj in documentList)
                {
                    AbstractFolder folderItem = documentObj.Parent as AbstractFolder;
                    if (folderItem != null && folderItem.DisplayType == subType && !selectedObjects.Contains(folderItem))
                    {
                        selectedObjects.Add(folderItem);
                    }
                }

                if (selectedObjects.Count > 0)
                {
                    AddToQueue(selectedObjects);
                }
            }
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Finds the entry for the document's workspace without creating one, then returns the
        /// first document entry whose workspace id and index both match, or null.
        /// </summary>
        private IBulkJobDocumentEntry GetDocumentEntryByDocument(AbstractDocument documentObject)
        {
            IBulkJobDocumentEntry downloadJobDocumentEntry = null;
            if (documentObject != null)
            {
                BulkJobEntry bulkJobEntryNF = GetBulkJobEntry(documentObject.Workspace, false);
                if (bulkJobEntryNF != null && bulkJobEntryNF.Documents.Length != 0)
                {
                    foreach (IBulkJobDocumentEntry djEntry in bulkJobEntryNF.Documents)
                    {
                        if (djEntry.Document.Id.WorkspaceId == documentObject.Id.WorkspaceId
                            && djEntry.Document.Id.Index == documentObject.Id.Index)
                        {
                            downloadJobDocumentEntry = djEntry;
                            break;
                        }
                    }
                }
            }
            return downloadJobDocumentEntry;
        }

        /// <summary>
        /// This method creates a new BulkJobEntry of type PrintJobEntry from the supplied downloadJobEntry
        /// </summary>
        /// <param name="downloadJobEntry"></param>
        /// <returns></returns>
        private BulkJobEntry CreatePrintJobEntry(IBulkJobEntry downloadJobEntry, IPrintJob printJob)
        {
            // The new entry is always Pending. Document and LocalFilePath are carried over, so
            // printing uses the same document objects and the paths of the downloaded files.
            BulkJobEntry printJobEntry = new PrintJobEntry();
            printJobEntry.Parent = printJob;
            printJobEntry.Status = BulkOperationStatus.Pending;
            printJobEntry.Workspace = downloadJobEntry.Workspace;
            if (downloadJobEntry.Documents != null && downloadJobEntry.Documents.Length != 0)
            {
                foreach (BulkJobDocumentEntry djEntry in downloadJobEntry.Documents)
                {
                    BulkJobDocumentEntry printJobDocumentEntry = new PrintJobDocumentEntry();
                    printJobDocumentEntry.Document = djEntry.Document;
                    printJobDocumentEntry.LocalFilePath = djEntry.LocalFilePath;
                    printJobDocumentEntry.Parent = printJobEntry;
                    printJobDocumentEntry.Status = BulkOperationStatus.Pending;
                    // A document stopped during download keeps its CANCEL_PENDING status, comment
                    // and error code, so it stays stopped in the print job. Every other document
                    // starts Pending.
                    if(djEntry.Status == BulkOperationStatus.CANCEL_PENDING)
                    {
                        printJobDocumentEntry.Comment = djEntry.Comment;
                        printJobDocumentEntry.Status = djEntry.Status;
                        printJobDocumentEntry.ErrorCode = djEntry.ErrorCode;
                    }
                    printJobEntry.AddDocuments(printJobDocumentEntry);
                }
            }
            return printJobEntry;
        }

        /// <summary>
        /// Entries are matched by workspace id and index rather than by reference, so separate
        /// workspace objects with the same id share one entry.
        /// </summary>
        private BulkJobEntry GetBulkJobEntry(AbstractWorkspace workspaceObject, bool createNewIfNotFound)
        {
            BulkJobEntry bulkJobEntry = null;
            foreach (BulkJobEntry job in bulkJobEntries)
            {
                if (job.Workspace.Id.WorkspaceId == workspaceObject.Id.WorkspaceId
                    && job.Workspace.Id.Index == workspaceObject.Id.Index)
                {
                    bulkJobEntry = job;
                    break;
                }
            }
            if (bulkJobEntry == null && createNewIfNotFound)
            {
                bulkJobEntry = CreateBulkJobEntry(workspaceObject);
            }
            return bulkJobEntry;
        }

        /// <summary>
        /// The new DownloadJobEntry is appended to the shared entry list, so later lookups find it.
        /// </summary>
        private BulkJobEntry CreateBulkJobEntry(AbstractWorkspace workspaceObject)
        {
            BulkJobEntry bulkJobEntry = new DownloadJobEntry();
            bulkJobEntry.Workspace = workspaceObject;
            bulkJobEntry.SetDocuments();
            bulkJobEntry.Parent = bulkOperationJob;
            bulkJobEntries.Add(bulkJobEntry);
            return bulkJobEntry;
        }

        private void AddDocumentToBulkJobEntry(BulkJobEntry bulkJobEntry, AbstractDocument documentObject, AbstractBusinessObject parentObject)
        {
            BulkJobDocumentEntry downloadJobDocumentEntry = new DownloadJobDocumentEntry();
            downloadJobDocumentEntry.Document = documentObject;
            downloadJobDocumentEntry.Parent = bulkJobEntry;
            // A document is flagged as an implicitly added comment when it sits under a
            // comment-type parent that is not the folder or workspace that was selected. Example:
            // choosing folder F queues a document under comment C inside F, and since C's index
            // differs from F's, the flag is set.
            if (parentObject != null && parentObject.Id != null)
            {
                if (documentObject.Parent.Id.Index != parentObject.Id.Index && documentObject.Parent.DisplayType == TypeCollection.COMMENT_TYPE)
                {
                    downloadJobDocumentEntry.ImplicitlyAddedComment = true;
                }
            }
            bulkJobEntry.AddDocuments(downloadJobDocumentEntry);

            // Deleted documents are still queued but get no dirty record.
            if ((ChangeStatus)documentObject.DisplayStatus != ChangeStatus.Deleted)
            {
                AddToDirtyObjectList(downloadJobDocumentEntry as BulkJobDocumentEntry);
            }
        }

        private void AddToDirtyObjectList(BulkJobDocumentEntry documentEntry)
        {
            BulkOperationJob boTemp = bulkOperationJob as BulkOperationJob;

            // Dirty records are keyed by document Id. A new key gets a NEW record plus its folder
            // records, and a DELETED record is revived to NEW. A record that is already NEW is
            // left alone, so folders are not added twice.
            if(!boTemp.DirtyObjectList.ContainsKey(documentEntry.Document.Id))
            {
                    DownloadQueueDirtyObject dqDirtyObj = new DownloadQueueDirtyObject();
                    dqDirtyObj.BusinessObject = documentEntry.Document;
                    dqDirtyObj.DirtyObjectStaus = DownloadQueueDirtyObjectStatus.NEW;
                    boTemp.DirtyObjectList.Add(documentEntry.Document.Id, dqDirtyObj);
                    DownloadQueueDirtyObjectHelper.AddFoldersToDirtyList(documentEntry, boTemp.DirtyObjectList);
            }
            else if (boTemp.DirtyObjectList[documentEntry.Document.Id] != null 
                && boTemp.DirtyObjectList[documentEntry.Document.Id].DirtyObjectStaus == DownloadQueueDirtyObjectStatus.DELETED)
            {
                boTemp.DirtyObjectList[documentEntry.Document.Id].DirtyObjectStaus = DownloadQueueDirtyObjectStatus.NEW;
                DownloadQueueDirtyObjectHelper.AddFoldersToDirtyList(documentEntry, boTemp.DirtyObjectList);
            }
        }

        private void DeleteFromDirtyObjectList(BulkJobDocumentEntry documentEntry)
        {
            BulkOperationJob boTemp = bulkOperationJob as BulkOperationJob;

            // Records are only flagged DELETED, not removed, so a later add can revive them at
            // 841.
            if (boTemp.DirtyObjectList.ContainsKey(documentEntry.Document.Id))
            {
                DownloadQueueDirtyObject tempDirtyObj  = boTemp.DirtyObjectList[documentEntry.Document.Id];
                if (tempDirtyObj != null)
                {
                    tempDirtyObj.DirtyObjectStaus = DownloadQueueDirtyObjectStatus.DELETED;
                    DownloadQueueDirtyObjectHelper.DeleteFoldersFromDirtyList(documentEntry, boTemp.DirtyObjectList);
                }
            }
        }

        private void AddDocumentToBulkJobEntry(BulkJobEntry bulkJobEntry, List<AbstractDocument> documentList, AbstractBusinessObject parentObject)
        {
            if (documentList != null && documentList.Count > 0)
            {
                foreach (AbstractDocument documentObject in documentList)
                {
                    AddDocumentToBulkJobEntry(bulkJobEntry, documentObject, parentObject);
                }
            }
        }

        /// <summary>
        /// Collects documents depth-first in the order of Children, going into subfolders where
        /// they appear.
        /// </summary>
        public List<AbstractDocument> GetDocumentList(AbstractFolder folderObject)
        {
            List<AbstractDocument> list = new List<AbstractDocument>();
            GetFlatDocumentList(folderObject, list);
            return list;
        }

        public List<AbstractDocument> GetDocumentList(AbstractWorkspace workspaceObject)
        {
            List<AbstractDocument> list = new List<AbstractDocument>();
            // Only documents reachable through TopLevelFolders are collected. A null or empty
            // folder list gives an empty list.
            if (workspaceObject.TopLevelFolders != null && workspaceObject.TopLevelFolders.Count > 0)
            {
                foreach (AbstractFolder subFolder in workspaceObject.TopLevelFolders)
                {
                    GetFlatDocumentList(subFolder, list);
                }
            }
            return list;
        }

        private void GetFlatDocumentList(AbstractFolder folderObject, List<AbstractDocument> documentList)
        {
            if (folderObject.Children != null && folderObject.Children.Length != 0)
            {
                // Children that are neither documents nor folders are skipped. Recursion depth
                // follows the folder nesting depth.
                foreach (IContent content in folderObject.Children)
                {
                    if (content is AbstractDocument)
                    {
                        documentList.Add(content as AbstractDocument);
                    }
                    else if (content is AbstractFolder)
                    {
                        GetFlatDocumentList(content as AbstractFolder, documentList);
                    }
                }
            }
        }

        private void DeleteCleanUp()
        {
            bool allChecked;
            //To remove the bulk job entries that are empty after the deletion of documents
            do
            {
                allChecked = true;
                // Removing an item during foreach would break the enumerator, so the loop stops
                // after each removal and starts over. Example: for entries [A empty, B, C empty],
                // pass one removes A, pass two removes C, and pass three finds none and ends.
                foreach (BulkJobEntry entry in bulkJobEntries)
                {
                    if (entry.Documents == null || entry.Documents.Length == 0)
                    {
                        bulkJobEntries.Remove(entry);
                        allChecked = false;
                        break;
                    }
                }
            } while (!allChecked);
        }

        #endregion
    }
}
