/*
 * Implements the file-download form of a bulk operation job. It keeps the download options, a
 * print flag and a batch id, estimates the time left, and answers a fixed set of action types by
 * routing each one to a handler. addHandlers pairs every action type with a private handler. Each
 * handler checks or casts the incoming action and looks up any referenced objects or workspaces
 * again in ObjectRegistry by Id. It then calls the inherited job logic and returns the result
 * boxed as object, or a default value when the action does not match. The download options are
 * read from a local options file when the job is built, and that file is rewritten or deleted
 * whenever options are set.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public class DownloadJob : BulkOperationJob, IDownloadJob
    {
        /// <summary>
        /// Current download options. The constructor sets this to a non-null value, and after that
        /// only SetFileDownloadOptions replaces it, and only with options that pass validation.
        /// </summary>
        FileDownloadOptions fileDownloadOptions;

        /// <summary>
        /// Set through SetDownloadForPrint, including from handleSetDownloadForPrint, and read back
        /// through IsDownloadForPrint. It starts false for every new job.
        /// </summary>
        private bool isDownloadForPrint = false;

        /// <summary>
        /// Starts as an empty string until SetDummyBatchId is called, so readers of DummyBatchId
        /// must treat empty as "not set".
        /// </summary>
        private string dummybatchId = string.Empty;

        // Constructor
        public DownloadJob()
            : base()
        {
            // Saved options exist only if an earlier SetFileDownloadOptions call had
            // RememberMyOptions set. Otherwise that call deleted the file.
            if (File.Exists("ILDWOptions.dat"))
            {
                // Retrieve File Download Options from Local Persistence File
                fileDownloadOptions = PersistenceHelper.PersistenceHelper.RetrieveDownloadOptions("ILDWOptions.dat") as FileDownloadOptions; 
            }

            // Covers both a missing file and a stored object that is not FileDownloadOptions,
            // because the "as" cast yields null in that case. The job therefore never holds null
            // options.
            if (fileDownloadOptions == null)
            {
                fileDownloadOptions = new FileDownloadOptions();
            }

            // Makes this job the one the singleton synchronization manager refers to. Constructing
            // another DownloadJob overwrites this reference with the newer instance.
            SynchronizationManager.Instance.BulkOperationJob = this;
        }

        /// <summary>
        /// Returns the live options object, not a copy. Changes a caller makes to it skip the
        /// validation and persistence done in SetFileDownloadOptions.
        /// </summary>
        public FileDownloadOptions GetFileDownloadOptions()
        {
            return fileDownloadOptions;
        }

        /// <summary>
        /// Only stores the flag. Any effect on how downloads behave comes from code that reads
        /// IsDownloadForPrint.
        /// </summary>
        public void SetDownloadForPrint(bool isDownloadForPrint)
        {
            this.isDownloadForPrint = isDownloadForPrint;
        }

        public bool IsDownloadForPrint()
        {
            return this.isDownloadForPrint;
        }

        /// <summary>
        /// Validates first, then stores, then persists or deletes. If validation fails the
        /// exception is thrown before anything changes, so the previous options and the file on
        /// disk stay as they were.
        /// </summary>
        public void SetFileDownloadOptions(FileDownloadOptions fileDownloadOptions)
        {
            if (!DownloadQueueHelper.ValidateDownloadOptions(fileDownloadOptions))
            {
                string errorMsg = "Error saving Download Options. Please validate the Options";
                DownloadWizardException dEx = new DownloadWizardException(errorMsg);
                // The error code travels with the exception so callers can tell this validation
                // failure apart from other DownloadWizardException cases.
                dEx.ErrorCode = "IL_1_50_2";
                throw dEx;
            }

            this.fileDownloadOptions = fileDownloadOptions;

            // Remembering writes the new options to the file so the next constructed job loads
            // them. Not remembering removes the file so the next job falls back to default options
            // rather than stale ones.
            if (this.fileDownloadOptions.RememberMyOptions)
            {
                PersistenceHelper.PersistenceHelper.PersistDownloadOptions(this.fileDownloadOptions, "ILDWOptions.dat");   
            }
            else
            {
                // The existence check keeps this branch a no-op when nothing was ever saved.
                if (File.Exists("ILDWOptions.dat"))
                {
                    File.Delete("ILDWOptions.dat");
                }
            }
        }

        /// <summary>
        /// Gives an estimate in whole seconds by projecting the average time per completed byte
        /// over the bytes still outstanding.
        /// </summary>
        public override long TimeRemaining
        {
            get
            {
                //Returns the time in seconds for how long will it take to download the remaining files/downloads
                
                long bytesCompleted = DownloadQueueHelper.GetTotalBytesCompleted();

                // StartTime comes from the base job. Elapsed time is measured against the local
                // clock, so this assumes StartTime was also taken with DateTime.Now.
                TimeSpan span = DateTime.Now - this.StartTime;

                // Math.Abs turns a negative span, as from a StartTime later than now, into a
                // positive number of seconds.
                long totalTimeSec = Math.Abs(Convert.ToInt64(span.TotalSeconds));

                // Requiring at least one byte completed avoids dividing by zero. Requiring a
                // positive totalSize avoids estimating for an empty queue. In either case the
                // estimate is 0.
                if (totalSize >= 1 && bytesCompleted >= 1) 
                {
                    // Despite the variable name, this value is seconds per byte. For example, 100
                    // elapsed seconds with 500 bytes done gives 0.2.
                    double percentCompleted = Convert.ToDouble(totalTimeSec) / Convert.ToDouble(bytesCompleted);

                    // Continuing that example with totalSize 2000: (2000 - 500) * 0.2 = 300
                    // seconds remaining. If bytesCompleted ever exceeded totalSize, the result
                    // would be negative.
                    return Convert.ToInt64((totalSize - bytesCompleted) * percentCompleted);
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Builds the remoting proxy for this job. The proxy carries the job's Id and is tagged as
        /// a file-download operation so the receiving side can tell it apart from other bulk job
        /// kinds.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            DownloadJobProxy proxy = new DownloadJobProxy(Id);
            proxy.Id = Id;
            proxy.OperationType = BulkOperationType.FileDownload;
            return proxy;
        }

        public void SetDummyBatchId(string dummyBatchId)
        {
            this.dummybatchId = dummyBatchId;
        }

        public string DummyBatchId()
        {
            return dummybatchId;
        }

        /// <summary>
        /// Each action type has exactly one handler here. Every handler returns object, so callers
        /// must cast the result to the type that handler boxes, such as bool, int, long, a status,
        /// an entry or a workspace.
        /// </summary>
        protected override void addHandlers()
        {
            addHandler(typeof(BulkJobActionAddToQueue), handleAddToQueue);
            addHandler(typeof(BulkJobActionDeleteFromQueue), handleDeleteFromQueue);
            addHandler(typeof(BulkJobGetBulkJobEntries), handleGetBulkJobEntries);
            addHandler(typeof(BulkJobGetQueueSize), handleGetQueueSize);
            addHandler(typeof(BulkJobActionStartJob), handleStartJob);
            addHandler(typeof(BulkJobActionCancelJob), handleCancelJob);
            addHandler(typeof(BulkJobActionSkipCurrent), handleSkipCurrent);
            addHandler(typeof(BulkJobActionGetStatus), handleGetStatus);
            addHandler(typeof(BulkJobGetPercentageComplete), handleGetPercentageComplete);
            addHandler(typeof(BulkJobGetTimeRemaining), handleGetTimeRemaining);
            addHandler(typeof(BulkJobGetActiveEntry), handleGetActiveEntry);
            addHandler(typeof(BulkJobGetBulkOperationReport), handleGetBulkOperationReport);
            addHandler(typeof(DownloadJobActionGetOptions), handleGetDownloadOptions);
            addHandler(typeof(DownloadJobActionSetOptions), handleSetDownloadOptions);
            addHandler(typeof(BulkJobActionCleanUp), handleCleanUp);
            addHandler(typeof(BulkJobGetCorrespondingDWWorkspace), handleGetCorrespondingDWWorkspace);
            addHandler(typeof(BulkJobGetCorrespondingDWObjects), handleAddCorrespondingObjectToDWQueue);
            addHandler(typeof(BulkJobActionDeleteByContent), handleDeleteByContent);
            addHandler(typeof(BulkJobGetDWWorkspaceById), handleGetDWWorkspaceId);
            addHandler(typeof(BulkJobActionAddObjectToDWQueue), handleAddObjectsToDWQueue);
            addHandler(typeof(BulkJobActionGetDirtyObjectList), handleGetDirtyObjectList);
            addHandler(typeof(DownloadJobActionSetDownloadForPrint), handleSetDownloadForPrint);
            addHandler(typeof(BulkJobActionSetDummyBatchId), handleSetDummyBatchId);
            addHandler(typeof(BulkJobActionDownloadSingleDocument), handleDownloadSingleDocument);
            addHandler(typeof(BulkJobActionCleanUpTempFolder), handleCleanUpTempFolder);
            addHandler(typeof(BulkJobActionIsAnyDocumentIRMProtected), handleIsAnyDocumentIRMProtected);
            addHandler(typeof(BulkJobActionIsIRMPluginInstalled), handleIsIRMPluginInstalled);
            addHandler(typeof(BulkJobActionViewIRMAsPDF), handleViewIRMDocumentsAsPDF);
            addHandler(typeof(BulkOperationRetryFailedDownloads), handleRetryFailedDownloads);
            addHandler(typeof(BulkOperationIsAnyDownloadFailed), handleIsAnyDownloadFailed);
            addHandler(typeof(BulkJobActionFailedDownloadedDocs), handleFailedDownloadedDocs);
            addHandler(typeof(BulkJobActionSetupFailedDocs), handleSetupFailedDocs);
            addHandler(typeof(BulkJobActionRemoveFromFailedDocs), handleRemoveFromFailedDocs);
            addHandler(typeof(BulkJobActionActiveRetryEntry), handleActiveRetryEntry);
            addHandler(typeof(BulkJobActionTotalRetryDocsCompleted), handleTotalRetryDocsCompleted);
            addHandler(typeof(BulkJobActionCancelDownloadRetry), handleCancelDownloadRetry);
            addHandler(typeof(BulkJobActionResetStatus), handleResetStatus);
            addHandler(typeof(BulkJobActionContentVersionDownloadStatus), handleContentVersionDownloadStatus);
            addHandler(typeof(BulkJobActionDownloadPreviousVersions), handleDownloadPreviousVersions);
            addHandler(typeof(BulkJobActionResetBulkJob), handleResetBulkOperation);
            addHandler(typeof(BulkOperationJobIsAnySuspiciousFileType), handleIsAnySuspiciousFileType)
;        }

        /// <summary>
        /// Returns false when the action is null or of another type. When the action specifies a
        /// status, only that status is considered; otherwise the parameterless overload is used.
        /// </summary>
        private object handleIsAnySuspiciousFileType(AbstractAction baseAction)
        { 
            if (baseAction != null)
            {
                BulkOperationJobIsAnySuspiciousFileType action = baseAction as BulkOperationJobIsAnySuspiciousFileType;
                if (action != null)
                {
                    if (!action.IsStatusSpecified)
                    {
                        return IsAnySuspiciousFileType();
                    }
                    else if (action.IsStatusSpecified)
                    {
                        return IsAnySuspiciousFileType(action.BulkOperationStatus);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// This handler and the others that only test for null, rather than for a type, never read
        /// fields from the action, so any non-null action runs the operation and returns true.
        /// </summary>
        private object handleResetBulkOperation(AbstractAction baseAction)
        {
            bool actionPerformed = false;
            if (baseAction != null)
            {
                ResetBulkOperationJob();
                actionPerformed = true;
            }
            return actionPerformed;
        }

        /// <summary>
        /// A null action yields Cancelled rather than the real content-version status. Callers
        /// cannot tell that case apart from a genuinely cancelled job.
        /// </summary>
        private object handleContentVersionDownloadStatus(AbstractAction baseAction)
        {
            BulkOperationStatus status = BulkOperationStatus.Cancelled;
            if (baseAction != null)
            {
                status = ContentVersionDownloadStatus;
            }
            return status;
        }

        private object handleDownloadPreviousVersions(AbstractAction baseAction)
        {
            bool actionPerformed = false;
            if (baseAction != null)
            {
                DownloadPreviousVersionsOfContent();
                actionPerformed = true;
            }
            return actionPerformed;
        }

        private object handleResetStatus(AbstractAction baseAction)
        {
            bool actionPerformed = false;
            if (baseAction != null)
            {
                ResetBulkOperationStatus();
                actionPerformed = true;
            }
            return actionPerformed;
        }

        private object handleCancelDownloadRetry(AbstractAction baseAction)
        {
            bool actionPerformed = false;
            if (baseAction != null)
            {               
                CancelDownloadRetry();
                actionPerformed = true;
            }
            return actionPerformed;
        }

        /// <summary>
        /// Returns null both for a null action and when ActiveRetryDocEntry itself is null.
        /// </summary>
        private object handleActiveRetryEntry(AbstractAction baseAction)
        {
            IBulkJobDocumentEntry bulkJobDocumentEntry = null;
            if (baseAction != null)
            {
                bulkJobDocumentEntry = ActiveRetryDocEntry;
            }
            return bulkJobDocumentEntry;
        }

        /// <summary>
        /// The count is boxed as int, so callers must unbox it as int and not as long.
        /// </summary>
        private object handleTotalRetryDocsCompleted(AbstractAction baseAction)
        {
            int count = 0;
            if (baseAction != null)
            {
                count = TotalRetryDocsCompleted;
            }
            return count;
        }

        private object handleFailedDownloadedDocs(AbstractAction baseAction)
        {
            IBulkJobDocumentEntry[] failedDocEntries = null;
            if (baseAction != null)
            {
                failedDocEntries = FailedDownloadedDocs;
            }
            return failedDocEntries;
        }

        private object handleSetupFailedDocs(AbstractAction baseAction)
        {
            bool actionPerformed = false;
            if (baseAction != null)
            {
                SetupFailedDownloadDocs();
                actionPerformed = true;
            }
            return actionPerformed;
        }

        /// <summary>
        /// Requires a non-empty entries array. A null or empty array returns false without calling
        /// RemoveFromFailedDownloadDocs.
        /// </summary>
        private object handleRemoveFromFailedDocs(AbstractAction baseAction)
        {
            bool actionPerformed = false;
            BulkJobActionRemoveFromFailedDocs bulkJobActionRemoveFromFailedDocs = baseAction as BulkJobActionRemoveFromFailedDocs;
            if ((bulkJobActionRemoveFromFailedDocs != null) && (bulkJobActionRemoveFromFailedDocs.DocumentEntries != null) && (bulkJobActionRemoveFromFailedDocs.DocumentEntries.Length > 0))
            {
                // The incoming entries are used only for their Id. Each one is replaced by the
                // instance registered in ObjectRegistry, in the same order. If a lookup fails or
                // finds a non-entry object, the "as" cast leaves a null in that slot.
                IBulkJobDocumentEntry[] docEntries = new IBulkJobDocumentEntry[bulkJobActionRemoveFromFailedDocs.DocumentEntries.Length];
                int docCounter = 0;
                foreach (IBulkJobDocumentEntry docEntry in bulkJobActionRemoveFromFailedDocs.DocumentEntries)
                {
                    IBulkJobDocumentEntry bjdEntry = ObjectRegistry.getInstance().find(docEntry.Id) as IBulkJobDocumentEntry;
                    docEntries[docCounter] = bjdEntry;
                    docCounter++;
                }
                RemoveFromFailedDownloadDocs(docEntries);
                actionPerformed = true;
            }
            return actionPerformed;
        }

        /// <summary>
        /// Passes through whatever RetryFailedDownloads returns. False is returned only for a null
        /// action.
        /// </summary>
        private object handleRetryFailedDownloads(AbstractAction baseAction)
        {
            bool actionStarted = false;
            if (baseAction != null)
            {
                return RetryFailedDownloads();
            }
            return actionStarted;
        }

        private object handleIsAnyDownloadFailed(AbstractAction baseAction)
        {
            bool isFailed = false;
            if (baseAction != null)
            {
                return IsAnyDownloadFailed();
            }
            return isFailed;
        }

        private object handleIsIRMPluginInstalled(AbstractAction baseAction)
        {
            bool isInstalled = false;
            if (baseAction != null)
            {
                return IsIRMPluginInstalled();
            }
            return isInstalled;
        }

        /// <summary>
        /// One action serves as both getter and setter. With IsGet set, the current value is
        /// returned. Otherwise the value is stored and false is returned, so a set request's result
        /// carries no meaning.
        /// </summary>
        private object handleViewIRMDocumentsAsPDF(AbstractAction baseAction)
        {
            bool viewIRMDocumentAsPDF = false;
            BulkJobActionViewIRMAsPDF getSetPDFViewAction = baseAction as BulkJobActionViewIRMAsPDF;
            if (getSetPDFViewAction != null)
            {
                if (getSetPDFViewAction.IsGet)
                {
                    return ViewIRMDocumentsAsPDF;
                }
                else
                {
                    ViewIRMDocumentsAsPDF = getSetPDFViewAction.ViewIRMDocumentsAsPDF;
                }
            }
            return viewIRMDocumentAsPDF;
        }

        private object handleIsAnyDocumentIRMProtected(AbstractAction baseAction)
        {
            bool isAnyDocumentIRMProtected = false;
            if (baseAction != null)
            {
                return IsAnyDocumentIRMProtected();
            }
            return isAnyDocumentIRMProtected;
        }

        /// <summary>
        /// Returns true once the cleanup has been started. If CleanUpTempFolder throws, nothing is
        /// returned.
        /// </summary>
        private object handleCleanUpTempFolder(AbstractAction baseAction)
        {
            bool actionStarted = false;
            if (baseAction is BulkJobActionCleanUpTempFolder)
            {
                actionStarted = true;
                CleanUpTempFolder();
            }
            return actionStarted;
        }

        /// <summary>
        /// The entry is looked up again in the registry by Id before downloading. A non-matching
        /// action gets string.Empty, so callers should expect a string result.
        /// </summary>
        private object handleDownloadSingleDocument(AbstractAction baseAction)
        {
            BulkJobActionDownloadSingleDocument bulkJobActionDownloadSingleDocument = baseAction as BulkJobActionDownloadSingleDocument;
            if (bulkJobActionDownloadSingleDocument != null)
            {
                IBulkJobDocumentEntry docEntry = ObjectRegistry.getInstance().find(bulkJobActionDownloadSingleDocument.DocumentEntry.Id) as IBulkJobDocumentEntry;
                return DownloadSingleDocument(docEntry);
            }

            return string.Empty;
        }

        /// <summary>
        /// Ignores the action entirely, including null. Returns true whenever
        /// ThrowDownloadQueueDirtyObjects comes back without throwing.
        /// </summary>
        private object handleGetDirtyObjectList(AbstractAction baseAction)
        {
            ThrowDownloadQueueDirtyObjects();
            return true;
        }

        private object handleSetDownloadForPrint(AbstractAction baseAction)
        {
            bool actionPerformed = false;
            DownloadJobActionSetDownloadForPrint downloadJobSetDownloadForPrint = baseAction as DownloadJobActionSetDownloadForPrint;
            if (downloadJobSetDownloadForPrint != null)
            {
                actionPerformed = true;
                this.SetDownloadForPrint(downloadJobSetDownloadForPrint.IsDownloadForPrint);
            }
            return actionPerformed;        
        }

        private object handleSetDummyBatchId(AbstractAction baseAction)
        {
            bool actionPerformed = false;
            BulkJobActionSetDummyBatchId bulkJobSetDummybatchId = baseAction as BulkJobActionSetDummyBatchId;
            if (bulkJobSetDummybatchId != null)
            {
                actionPerformed = true;
                this.SetDummyBatchId(bulkJobSetDummybatchId.DummyBatchId);
            }
            return actionPerformed; 
        }

        /// <summary>
        /// A null Workspace selects the overload that takes only ResourceId. Otherwise the
        /// workspace is looked up again by Id and passed with the resource type and subtype.
        /// </summary>
        private object handleAddObjectsToDWQueue(AbstractAction baseAction)
        {
            bool actionPerformed = false;
            BulkJobActionAddObjectToDWQueue action = baseAction as BulkJobActionAddObjectToDWQueue;
            if (action != null)
            {
                if (action.Workspace == null)
                {
                    AddObjectsToDWQueue(action.ResourceId);
                }
                else
                {
                    IWorkspace ws = ObjectRegistry.getInstance().find(action.Workspace.Id) as IWorkspace;
                    AddObjectsToDWQueue(action.ResourceType, action.ResourceSubType, action.ResourceId, ws);
                }
                actionPerformed = true;
            }
            return actionPerformed;
        }

        /// <summary>
        /// Each selected object is replaced by its registered instance before deletion, so queue
        /// matching works on the objects the registry holds.
        /// </summary>
        private object handleDeleteByContent(AbstractAction baseAction)
        {
            bool actionPerformed = false;
            BulkJobActionDeleteByContent bulkJobDeleteByContent = baseAction as BulkJobActionDeleteByContent;
            if (bulkJobDeleteByContent != null)
            {
                actionPerformed = true;
                IList<IBusinessObject> selectedObjList = new List<IBusinessObject>();
                foreach (IBusinessObject selectedObj in bulkJobDeleteByContent.SelectedObjects)
                {
                    selectedObjList.Add(ObjectRegistry.getInstance().find(selectedObj.Id));
                }               
                DeleteByContentFromQueue(selectedObjList);
            }
            return actionPerformed;
        }

        /// <summary>
        /// The workspace and each selected object are looked up again in the registry. The local
        /// instances, not those carried by the action, are passed to
        /// AddCorrespondingObjectToDWQueue.
        /// </summary>
        private object handleAddCorrespondingObjectToDWQueue(AbstractAction baseAction)
        {
            bool actionPerformed = false;
            BulkJobGetCorrespondingDWObjects bulkJobGetCorrespondingObjects = baseAction as BulkJobGetCorrespondingDWObjects;
            if (bulkJobGetCorrespondingObjects != null)
            {
                actionPerformed = true;
                IWorkspace ws = ObjectRegistry.getInstance().find( bulkJobGetCorrespondingObjects.Workspace.Id) as IWorkspace;
                IList<IBusinessObject> selectedObjList = new List<IBusinessObject>();
                foreach (IBusinessObject selectedObj in bulkJobGetCorrespondingObjects.SelectedObjects)
                {
                    selectedObjList.Add(ObjectRegistry.getInstance().find(selectedObj.Id));
                }               
                AddCorrespondingObjectToDWQueue(selectedObjList, ws);
            }
            return actionPerformed;
        }

        /// <summary>
        /// Looks up the corresponding workspace by plain WorkspaceId. No registry lookup is needed
        /// here, unlike handleGetCorrespondingDWWorkspace, which starts from a workspace object.
        /// </summary>
        private object handleGetDWWorkspaceId(AbstractAction baseAction)
        {
            IWorkspace ws = null;
            BulkJobGetDWWorkspaceById action = baseAction as BulkJobGetDWWorkspaceById;
            if (action != null)
            {
                return GetCorrespondingDWWorkspace(action.WorkspaceId);
            }
            return ws;
        }

        /// <summary>
        /// The selected workspace is looked up again in the registry by Id before its corresponding
        /// workspace is found. A non-matching action returns null.
        /// </summary>
        private object handleGetCorrespondingDWWorkspace(AbstractAction baseAction)
        {
            IWorkspace ws = null;
            BulkJobGetCorrespondingDWWorkspace bulkJobGetCorrespondingWS = baseAction as BulkJobGetCorrespondingDWWorkspace;
            if (bulkJobGetCorrespondingWS != null)
            {
                IWorkspace selectedWS = ObjectRegistry.getInstance().find(bulkJobGetCorrespondingWS.Workspace.Id) as IWorkspace;
                return GetCorrespondingDWWorkspace(selectedWS);
            }
            return ws;
        }

        private object handleCleanUp(AbstractAction baseAction)
        {
            bool actionPerformed = false;
            if (baseAction is BulkJobActionCleanUp)
            {
                actionPerformed = true;
                CleanUp();
            }
            return actionPerformed;
        }

        /// <summary>
        /// A non-matching action gets an empty report string rather than null.
        /// </summary>
        private object handleGetBulkOperationReport(AbstractAction baseAction)
        {
            string report = string.Empty;
            if (baseAction is BulkJobGetBulkOperationReport)
            {
                report = GetBulkOperationReport();
            }
            return report;
        }

        /// <summary>
        /// Returns the same live options object as GetFileDownloadOptions, or null for a
        /// non-matching action.
        /// </summary>
        private object handleGetDownloadOptions(AbstractAction baseAction)
        {
            FileDownloadOptions fileDownloadOptions = null;
            if (baseAction is DownloadJobActionGetOptions)
            {
                fileDownloadOptions = this.GetFileDownloadOptions();
            }
            return fileDownloadOptions;
        }

        /// <summary>
        /// Validation errors from SetFileDownloadOptions reach the caller as a
        /// DownloadWizardException instead of a false result, so false here only means the action
        /// type did not match.
        /// </summary>
        private object handleSetDownloadOptions(AbstractAction baseAction)
        {
            bool actionPerformed = false;
            DownloadJobActionSetOptions downloadJobSetOtions = baseAction as DownloadJobActionSetOptions;
            if (downloadJobSetOtions != null)
            {
                actionPerformed = true;
                this.SetFileDownloadOptions(downloadJobSetOtions.FileDownloadOptions);
            }
            return actionPerformed;
        }

        private object handleGetActiveEntry(AbstractAction baseAction)
        {
            IBulkJobEntry bulkJobEntry = null;
            if (baseAction is BulkJobGetActiveEntry)
            {
                bulkJobEntry = ActiveEntry;
            }
            return bulkJobEntry;
        }

        /// <summary>
        /// The percentage is boxed as int.
        /// </summary>
        private object handleGetPercentageComplete(AbstractAction baseAction)
        {
            int percCompleted = 0;
            if (baseAction is BulkJobGetPercentageComplete)
            {
                percCompleted = PercentageComplete;
            }
            return percCompleted;
        }

        /// <summary>
        /// Reads the TimeRemaining estimate above and boxes it as long. The 0 default is a long
        /// too, so callers can unbox as long on both paths.
        /// </summary>
        private object handleGetTimeRemaining(AbstractAction baseAction)
        {
            long timeRemaining = 0;
            if (baseAction is BulkJobGetTimeRemaining)
            {
                timeRemaining = TimeRemaining;
            }
            return timeRemaining;
        }

        /// <summary>
        /// A non-matching action gets Pending, which looks the same as a job that really is
        /// pending.
        /// </summary>
        private object handleGetStatus(AbstractAction baseAction)
        {
            BulkOperationStatus status = BulkOperationStatus.Pending;
            if (baseAction is BulkJobActionGetStatus)
            {
                status = this.Status;
            }
            return status;
        }

        /// <summary>
        /// Only the action's type is checked, and it carries no data. The same pattern holds for
        /// cancel, start and cleanup.
        /// </summary>
        private object handleSkipCurrent(AbstractAction baseAction)
        {
            bool actionPerformed = false;
            if (baseAction is BulkJobActionSkipCurrent)
            {
                actionPerformed = true;
                this.SkipCurrent();
            }
            return actionPerformed;
        }

        private object handleCancelJob(AbstractAction baseAction)
        {
            bool actionPerformed = false;
            if (baseAction is BulkJobActionCancelJob)
            {
                actionPerformed = true;
                CancelJob();
            }
            return actionPerformed;
        }

        private object handleStartJob(AbstractAction baseAction)
        {
            bool actionPerformed = false;
            if (baseAction is BulkJobActionStartJob)
            {
                actionPerformed = true;
                this.StartJob();
            }
            return actionPerformed;
        }

        /// <summary>
        /// The size is boxed as long, and the 0 default is also long, so callers can unbox as long
        /// either way.
        /// </summary>
        private object handleGetQueueSize(AbstractAction baseAction)
        {
            long size = 0;
            if (baseAction is BulkJobGetQueueSize)
            {
                size = GetQueueSize();
            }
            return size;
        }

        /// <summary>
        /// The array is sized from SelectedObjects.Count and filled in order with registry lookups
        /// by Id. AddToQueue therefore gets registered instances, or null for any Id the registry
        /// does not find.
        /// </summary>
        private object handleAddToQueue(AbstractAction baseAction)
        {
            bool actionPerformed = false;
            BulkJobActionAddToQueue bulkJobAction = baseAction as BulkJobActionAddToQueue;
            if (bulkJobAction != null)
            {
                actionPerformed = true;
                IBusinessObject[] selectedObjects = new IBusinessObject[bulkJobAction.SelectedObjects.Count];
                int i = 0;
                foreach (IBusinessObject selectedObject in bulkJobAction.SelectedObjects)
                {
                    selectedObjects[i++] = ObjectRegistry.getInstance().find(selectedObject.Id);
                }
                AddToQueue(selectedObjects);
            }
            return actionPerformed;
        }

        /// <summary>
        /// Mirrors handleAddToQueue, resolving each selected object by Id before DeleteFromQueue is
        /// called.
        /// </summary>
        private object handleDeleteFromQueue(AbstractAction baseAction)
        {
            bool actionPerformed = false;
            BulkJobActionDeleteFromQueue bulkJobAction = baseAction as BulkJobActionDeleteFromQueue;
            if (bulkJobAction != null)
            {
                actionPerformed = true;
                IBusinessObject[] selectedObjects = new IBusinessObject[bulkJobAction.SelectedObjects.Count];
                int i = 0;
                foreach (IBusinessObject selectedObject in bulkJobAction.SelectedObjects)
                {
                    selectedObjects[i++] = ObjectRegistry.getInstance().find(selectedObject.Id);
                }
                DeleteFromQueue(selectedObjects);
            }
            return actionPerformed;
        }

        /// <summary>
        /// Returns whatever GetBulkJobEntries produces, or null for a non-matching action.
        /// </summary>
        private object handleGetBulkJobEntries(AbstractAction baseAction)
        {
            object returnValue = null;
            if (baseAction is BulkJobGetBulkJobEntries)
            {
                returnValue = GetBulkJobEntries();
            }
            return returnValue;
        }

    }
}
