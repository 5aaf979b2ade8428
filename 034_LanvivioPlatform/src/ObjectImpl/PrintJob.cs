/*
 * Implements a bulk print job as a business object that answers remote actions. addHandlers maps
 * each action type to a private handler. Each handler checks or casts the action, looks up any
 * object Ids in ObjectRegistry, calls the matching inherited BulkOperationJob member and returns
 * the result boxed as an object. Both constructors make the new instance SynchronizationManager's
 * current bulk job, and the one taking a download job also loads saved download options and fills
 * this job from that download job through DownloadQueueHelper. The remaining-time estimate scales
 * elapsed time by DownloadQueueHelper's file counts, and createProxy gives remote callers a
 * PrintJobProxy marked as a file-print operation.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.PersistenceHelper;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// This class represents a specialization of a BulkOperationJob that when run will
    /// print all documents in its queue.
    /// </summary>
    [Serializable]
    public class PrintJob : BulkOperationJob, IPrintJob
    {
        /// <summary>
        /// Download options for this job; only the constructor taking a download job sets it, so
        /// after the parameterless constructor it stays null and GetFileDownloadOptions returns
        /// null.
        /// </summary>
        FileDownloadOptions fileDownloadOptions;

        /// <summary>
        /// Makes this instance SynchronizationManager's current bulk job without loading options or
        /// copying any queue.
        /// </summary>
        public PrintJob()
        {

            // Any bulk job registered earlier is replaced by this one.
            SynchronizationManager.Instance.BulkOperationJob = this;

        }

        /// <summary>
        /// Builds a print job from an existing download job, in three steps whose order matters:
        /// options first, then registration, then population.
        /// </summary>
        public PrintJob(IDownloadJob downloadJob)
        {
            // Saved options are read only when the ILDWOptions.dat file is present.
            if (File.Exists("ILDWOptions.dat"))
            {
                // The "as" cast yields null when the stored object is not a FileDownloadOptions,
                // and the null check below then catches it.
                fileDownloadOptions = PersistenceHelper.PersistenceHelper.RetrieveDownloadOptions("ILDWOptions.dat") as FileDownloadOptions;
            }
            // Defaults are used when the file is missing or holds something other than
            // FileDownloadOptions, so this constructor never leaves the field null.
            if (fileDownloadOptions == null)
            {
                fileDownloadOptions = new FileDownloadOptions();
            }
            // Registration happens before population, so the job is already
            // SynchronizationManager's current bulk job while DownloadQueueHelper fills it.
            SynchronizationManager.Instance.BulkOperationJob = this;

            // The instance held in ObjectRegistry is used rather than the argument itself, and it
            // is passed on as a DownloadJob; if the registry entry is not one, the "as" cast hands
            // null to the helper.
            IBusinessObject iBmObj = ObjectRegistry.getInstance().find(downloadJob.Id);
            // Copies the download job's entries into this print job through DownloadQueueHelper.
            DownloadQueueHelper.PopulatePrintJobFromDownloadJob(this, iBmObj as DownloadJob); // PC-41176 Changes for calculating estimated time 
        }

        public FileDownloadOptions GetFileDownloadOptions()
        {
            return fileDownloadOptions;
        }

        /// <summary>
        /// Estimated seconds left, computed as the average seconds per completed file multiplied by
        /// the files still to go.
        /// </summary>
        public override long TimeRemaining
        {
            get
            {
                // Both counts come from DownloadQueueHelper's static totals rather than from this
                // job's own fields.
                long Filescompleted = DownloadQueueHelper.GetTotalFilesCompleted(); // PC-41176 Changes for calculating estimated time 
                long Totalfiles = DownloadQueueHelper.GetTotalFiles();
                TimeSpan TimeElapsed = DateTime.Now - StartTime;
                // Math.Abs keeps the elapsed time non-negative even if StartTime is later than
                // now. Convert.ToInt64 rounds the fractional seconds to the nearest whole number.
                long LapsedSeconds = Math.Abs(Convert.ToInt64(TimeElapsed.TotalSeconds));

                // With no files, or none finished yet, there is no average to use, so the estimate
                // is 0 instead of a division by zero.
                if (Totalfiles < 1 || Filescompleted < 1)
                {
                    return 0;
                }
                else
                {
                    // Example: 120 seconds elapsed with 4 of 10 files done gives 30 seconds per
                    // file.
                    double avgFileDLTime = (Convert.ToDouble(LapsedSeconds) / Convert.ToDouble(Filescompleted));
                    // Continuing the example, 6 remaining files times 30 seconds gives 180.
                    return Convert.ToInt64((Totalfiles - Filescompleted) * avgFileDLTime);
                }
            }
        }

        /// <summary>
        /// Gives remote callers a proxy that carries this job's Id and marks the operation as
        /// FilePrint, so the other side can tell a print job from other bulk jobs.
        /// </summary>
        protected override Lanvivio.Common.Protocol.Remoting.Proxy.AbstractProxy createProxy()
        {
            Lanvivio.Common.Protocol.Remoting.Proxy.PrintJobProxy bProx = new Lanvivio.Common.Protocol.Remoting.Proxy.PrintJobProxy(this.Id);
            // The Id is assigned through the property as well as passed to the constructor.
            bProx.Id = this.Id;
            bProx.OperationType = BulkOperationType.FilePrint;
            return bProx;
        }

        /// <summary>
        /// Registers one handler per action type. Some pairings do not match by name:
        /// BulkJobGetCorrespondingDWObjects goes to handleAddCorrespondingObjectToDWQueue,
        /// BulkJobGetDWWorkspaceById to handleGetDWWorkspaceId, and BulkJobActionResetBulkJob to
        /// handleResetBulkOperation.
        /// </summary>
        protected override void addHandlers()
        {
            addHandler(typeof(BulkJobActionAddToQueue), new AbstractBusinessObject.ActionHandler(handleAddToQueue));
            addHandler(typeof(BulkJobActionDeleteFromQueue), new AbstractBusinessObject.ActionHandler(handleDeleteFromQueue));
            addHandler(typeof(BulkJobGetBulkJobEntries), new AbstractBusinessObject.ActionHandler(handleGetBulkJobEntries));
            addHandler(typeof(BulkJobGetQueueSize), new AbstractBusinessObject.ActionHandler(handleGetQueueSize));
            addHandler(typeof(BulkJobActionStartJob), new AbstractBusinessObject.ActionHandler(handleStartJob));
            addHandler(typeof(BulkJobActionCancelJob), new AbstractBusinessObject.ActionHandler(handleCancelJob));
            addHandler(typeof(BulkJobActionSkipCurrent), new AbstractBusinessObject.ActionHandler(handleSkipCurrent));
            addHandler(typeof(BulkJobActionGetStatus), new AbstractBusinessObject.ActionHandler(handleGetStatus));
            addHandler(typeof(BulkJobGetPercentageComplete), new AbstractBusinessObject.ActionHandler(handleGetPercentageComplete));
            addHandler(typeof(BulkJobGetTimeRemaining), new AbstractBusinessObject.ActionHandler(handleGetTimeRemaining));
            addHandler(typeof(BulkJobGetActiveEntry), new AbstractBusinessObject.ActionHandler(handleGetActiveEntry));
            addHandler(typeof(BulkJobGetBulkOperationReport), new AbstractBusinessObject.ActionHandler(handleGetBulkOperationReport));
            addHandler(typeof(BulkJobActionCleanUp), new AbstractBusinessObject.ActionHandler(handleCleanUp));
            addHandler(typeof(BulkJobGetCorrespondingDWWorkspace), new AbstractBusinessObject.ActionHandler(handleGetCorrespondingDWWorkspace));
            addHandler(typeof(BulkJobGetCorrespondingDWObjects), new AbstractBusinessObject.ActionHandler(handleAddCorrespondingObjectToDWQueue));
            addHandler(typeof(BulkJobGetDWWorkspaceById), new AbstractBusinessObject.ActionHandler(handleGetDWWorkspaceId));
            addHandler(typeof(BulkJobActionAddObjectToDWQueue), new AbstractBusinessObject.ActionHandler(handleAddObjectsToDWQueue));
            addHandler(typeof(BulkJobActionGetDirtyObjectList), new AbstractBusinessObject.ActionHandler(handleGetDirtyObjectList));
            addHandler(typeof(BulkJobActionDownloadSingleDocument), new AbstractBusinessObject.ActionHandler(handleDownloadSingleDocument));
            addHandler(typeof(BulkJobActionCleanUpTempFolder), new AbstractBusinessObject.ActionHandler(handleCleanUpTempFolder));
            addHandler(typeof(BulkJobActionIsAnyDocumentIRMProtected), new AbstractBusinessObject.ActionHandler(handleIsAnyDocumentIRMProtected));
            addHandler(typeof(BulkJobActionIsIRMPluginInstalled), new AbstractBusinessObject.ActionHandler(handleIsIRMPluginInstalled));
            addHandler(typeof(BulkJobActionViewIRMAsPDF), new AbstractBusinessObject.ActionHandler(handleViewIRMDocumentsAsPDF));
            addHandler(typeof(BulkOperationRetryFailedDownloads), new AbstractBusinessObject.ActionHandler(handleRetryFailedDownloads));
            addHandler(typeof(BulkOperationIsAnyDownloadFailed), new AbstractBusinessObject.ActionHandler(handleIsAnyDownloadFailed));
            addHandler(typeof(BulkJobActionFailedDownloadedDocs), new AbstractBusinessObject.ActionHandler(handleFailedDownloadedDocs));
            addHandler(typeof(BulkJobActionSetupFailedDocs), new AbstractBusinessObject.ActionHandler(handleSetupFailedDocs));
            addHandler(typeof(BulkJobActionRemoveFromFailedDocs), new AbstractBusinessObject.ActionHandler(handleRemoveFromFailedDocs));
            addHandler(typeof(BulkJobActionActiveRetryEntry), new AbstractBusinessObject.ActionHandler(handleActiveRetryEntry));
            addHandler(typeof(BulkJobActionTotalRetryDocsCompleted), new AbstractBusinessObject.ActionHandler(handleTotalRetryDocsCompleted));
            addHandler(typeof(BulkJobActionCancelDownloadRetry), new AbstractBusinessObject.ActionHandler(handleCancelDownloadRetry));
            addHandler(typeof(BulkJobActionResetStatus), new AbstractBusinessObject.ActionHandler(handleResetStatus));
            addHandler(typeof(BulkJobActionResetBulkJob), new AbstractBusinessObject.ActionHandler(handleResetBulkOperation));
            addHandler(typeof(BulkOperationJobIsAnySuspiciousFileType), new AbstractBusinessObject.ActionHandler(handleIsAnySuspiciousFileType));
        }

        /// <summary>
        /// Returns the inherited suspicious-file-type check, or false when no action is given.
        /// </summary>
        private object handleIsAnySuspiciousFileType(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return IsAnySuspiciousFileType();


            }
            return false;
        }

        #region Handle Actions
        /// <summary>
        /// Resets the whole bulk job and reports true; a null action does nothing and reports
        /// false.
        /// </summary>
        private object handleResetBulkOperation(AbstractAction baseAction)
        {
            bool result = false;
            if (baseAction != null)
            {

                ResetBulkOperationJob();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Resets only the job's status, unlike handleResetBulkOperation, and reports whether it
        /// ran.
        /// </summary>
        private object handleResetStatus(AbstractAction baseAction)
        {
            bool result = false;
            if (baseAction != null)
            {

                ResetBulkOperationStatus();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Cancels a retry that is in progress; returns false without acting when the action is
        /// null.
        /// </summary>
        private object handleCancelDownloadRetry(AbstractAction baseAction)
        {
            bool result = false;
            if (baseAction != null)
            {

                CancelDownloadRetry();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns the document entry currently being retried, or null when there is no action.
        /// </summary>
        private object handleActiveRetryEntry(AbstractAction baseAction)
        {
            IBulkJobDocumentEntry activeEntry = null;

            if (baseAction != null)
            {
                activeEntry = ActiveRetryDocEntry;
            }
            return activeEntry;

        }

        /// <summary>
        /// Returns how many retried documents have completed, boxed as an int, or 0 for a null
        /// action.
        /// </summary>
        private object handleTotalRetryDocsCompleted(AbstractAction baseAction)
        {
            int totalRetryDocs = 0;
            if (baseAction != null)
            {
                totalRetryDocs = TotalRetryDocsCompleted;
            }
            return totalRetryDocs;
        }

        /// <summary>
        /// Returns the array of documents whose download failed, or null for a null action.
        /// </summary>
        private object handleFailedDownloadedDocs(AbstractAction baseAction)
        {
            IBulkJobDocumentEntry[] failedDocs = null;
            if (baseAction != null)
            {
                failedDocs = FailedDownloadedDocs;
            }
            return failedDocs;
        }

        /// <summary>
        /// Prepares the failed-download list by calling SetupFailedDownloadDocs and reports true.
        /// </summary>
        private object handleSetupFailedDocs(AbstractAction baseAction)
        {
            bool result = false;
            if (baseAction != null)
            {
                SetupFailedDownloadDocs();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Accepts only a BulkJobActionRemoveFromFailedDocs with at least one entry. A null or
        /// empty list removes nothing and returns false.
        /// </summary>
        private object handleRemoveFromFailedDocs(AbstractAction baseAction)
        {
            bool result = false;
            BulkJobActionRemoveFromFailedDocs removeFailedDocsAction = baseAction as BulkJobActionRemoveFromFailedDocs;
            if (removeFailedDocsAction != null && removeFailedDocsAction.DocumentEntries != null && removeFailedDocsAction.DocumentEntries.Length > 0)
            {
                int idx = 0;
                // The array matches the request in length and order, but each slot holds the
                // instance found in the registry by Id, not the entry carried in the action.
                IBulkJobDocumentEntry[] listDocs = new IBulkJobDocumentEntry[removeFailedDocsAction.DocumentEntries.Length];
                foreach (IBulkJobDocumentEntry doc in removeFailedDocsAction.DocumentEntries)
                {
                    listDocs[idx] = ObjectRegistry.getInstance().find(doc.Id) as IBulkJobDocumentEntry;
                    idx++;

                }
                RemoveFromFailedDownloadDocs(listDocs);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Passes on RetryFailedDownloads' own result instead of a fixed true.
        /// </summary>
        private object handleRetryFailedDownloads(AbstractAction baseAction)
        {
            bool result = false;
            if (baseAction != null)
            {

                return RetryFailedDownloads();


            }
            return result;

        }

        /// <summary>
        /// Reports whether any download in the job failed, or false when no action is given.
        /// </summary>
        private object handleIsAnyDownloadFailed(AbstractAction baseAction)
        {
            bool result = false;
            if (baseAction != null)
            {

                return IsAnyDownloadFailed();
            }
            return result;
        }

        /// <summary>
        /// Reports whether the IRM plugin is installed, or false when no action is given.
        /// </summary>
        private object handleIsIRMPluginInstalled(AbstractAction baseAction)
        {
            bool result = false;
            if (baseAction != null)
            {

                return IsIRMPluginInstalled();


            }
            return result;
        }

        /// <summary>
        /// One action type serves as both getter and setter. When IsGet is set, it returns the
        /// current ViewIRMDocumentsAsPDF flag.
        /// </summary>
        private object handleViewIRMDocumentsAsPDF(AbstractAction baseAction)
        {
            bool result = false;
            BulkJobActionViewIRMAsPDF BulkJobViewIRMAsPDfAction = baseAction as BulkJobActionViewIRMAsPDF;
            if (BulkJobViewIRMAsPDfAction != null)
            {
                if (BulkJobViewIRMAsPDfAction.IsGet)
                {
                    // Returns here, so the assignment below runs only for a set request.
                    return ViewIRMDocumentsAsPDF;


                }
                //reaching this part only for set action.
                ViewIRMDocumentsAsPDF = BulkJobViewIRMAsPDfAction.ViewIRMDocumentsAsPDF;
            }
            // A set request also ends up returning false, so the result of a set does not show
            // whether the value was stored.
            return result;
        }

        private object handleIsAnyDocumentIRMProtected(AbstractAction baseAction)
        {
            bool result = false;
            if (baseAction != null)
            {
                return IsAnyDocumentIRMProtected();


            }
            return result;
        }

        /// <summary>
        /// Cleans the temp folder only for a BulkJobActionCleanUpTempFolder. result is set to true
        /// before the call, so it is true whenever that cleanup is started.
        /// </summary>
        private object handleCleanUpTempFolder(AbstractAction baseAction)
        {
            bool result = false;
            if ((baseAction as BulkJobActionCleanUpTempFolder) != null)
            {
                result = true;
                CleanUpTempFolder();
            }
            return result;
        }

        /// <summary>
        /// Downloads one entry, identified by the Id of the entry in the action, and returns
        /// whatever DownloadSingleDocument yields; an action of the wrong type yields an empty
        /// string.
        /// </summary>
        private object handleDownloadSingleDocument(AbstractAction baseAction)
        {
            BulkJobActionDownloadSingleDocument DownloadSingleDocumentAction = baseAction as BulkJobActionDownloadSingleDocument;
            if (DownloadSingleDocumentAction != null)
            {
                // The entry is looked up in ObjectRegistry so the download runs on the registered
                // instance.
                IBulkJobDocumentEntry DocumentEntryToDownload = ObjectRegistry.getInstance().find(DownloadSingleDocumentAction.DocumentEntry.Id) as IBulkJobDocumentEntry;
                return DownloadSingleDocument(DocumentEntryToDownload);
            }
            return String.Empty;
        }

        /// <summary>
        /// Ignores the action entirely: it calls ThrowDownloadQueueDirtyObjects and then returns
        /// true.
        /// </summary>
        private object handleGetDirtyObjectList(AbstractAction baseAction)
        {
            ThrowDownloadQueueDirtyObjects();
            return true;
        }

        /// <summary>
        /// Chooses the AddObjectsToDWQueue overload by whether the action names a workspace.
        /// </summary>
        private object handleAddObjectsToDWQueue(AbstractAction baseAction)
        {
            bool result = false;
            BulkJobActionAddObjectToDWQueue AddObjectstoDWQueueaction = baseAction as BulkJobActionAddObjectToDWQueue;
            if (AddObjectstoDWQueueaction != null)
            {

                if (AddObjectstoDWQueueaction.Workspace == null)
                {
                    // With no workspace, only the resource Id is passed on.
                    AddObjectsToDWQueue(AddObjectstoDWQueueaction.ResourceId);
                }
                else
                {
                    // With a workspace, it is looked up by Id in ObjectRegistry and passed on with
                    // the resource type, subtype and Id.
                    IWorkspace workspace = ObjectRegistry.getInstance().find(AddObjectstoDWQueueaction.Workspace.Id) as IWorkspace;
                    AddObjectsToDWQueue(AddObjectstoDWQueueaction.ResourceType, AddObjectstoDWQueueaction.ResourceSubType, AddObjectstoDWQueueaction.ResourceId, workspace);
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Looks up the matching download workspace by workspace Id and returns it, or null when
        /// the action is of another type.
        /// </summary>
        private object handleGetDWWorkspaceId(AbstractAction baseAction)
        {
            IWorkspace DWworkspace = null;
            BulkJobGetDWWorkspaceById GetDWworkspaceIdAction = baseAction as BulkJobGetDWWorkspaceById;
            if (GetDWworkspaceIdAction != null)
            {
                return GetCorrespondingDWWorkspace(GetDWworkspaceIdAction.WorkspaceId);
            }
            return DWworkspace;
        }
        /// <summary>
        /// Handles BulkJobGetCorrespondingDWObjects. It looks up the workspace and each selected
        /// object in ObjectRegistry by Id, then adds the matching objects to the download queue.
        /// </summary>
        private object handleAddCorrespondingObjectToDWQueue(AbstractAction baseAction)
        {
            bool result = false;
            BulkJobGetCorrespondingDWObjects GetDWobjectsaction = baseAction as BulkJobGetCorrespondingDWObjects;
            if (GetDWobjectsaction != null)
            {
                result = true;
                IWorkspace workspace = ObjectRegistry.getInstance().find(GetDWobjectsaction.Workspace.Id) as IWorkspace;
                System.Collections.Generic.IList<IBusinessObject> selectedObject = new System.Collections.Generic.List<IBusinessObject>();
                foreach (IBusinessObject obj in GetDWobjectsaction.SelectedObjects)
                {
                    // Objects are added in the order of SelectedObjects, each replaced by its
                    // registry instance.
                    selectedObject.Add(ObjectRegistry.getInstance().find(obj.Id));
                }
                AddCorrespondingObjectToDWQueue(selectedObject, workspace);
            }
            return result;
        }
        /// <summary>
        /// Returns the download workspace that matches the given workspace, looked up in
        /// ObjectRegistry first, or null for an action of another type.
        /// </summary>
        private object handleGetCorrespondingDWWorkspace(AbstractAction baseAction)
        {
            IWorkspace DWworkspace = null;
            BulkJobGetCorrespondingDWWorkspace GetDWworkspaceaction = baseAction as BulkJobGetCorrespondingDWWorkspace;
            if (GetDWworkspaceaction != null)
            {
                IWorkspace workspace = ObjectRegistry.getInstance().find(GetDWworkspaceaction.Workspace.Id) as IWorkspace;
                return GetCorrespondingDWWorkspace(workspace);

            }
            return DWworkspace;
        }
        /// <summary>
        /// Runs the general CleanUp only for a BulkJobActionCleanUp, and then returns true.
        /// </summary>
        private object handleCleanUp(AbstractAction baseAction)
        {
            bool result = false;
            if ((baseAction as BulkJobActionCleanUp) != null)
            {
                result = true;
                CleanUp();
            }
            return result;
        }
        /// <summary>
        /// Returns the text of the bulk operation report, or an empty string when the action is of
        /// another type.
        /// </summary>
        private object handleGetBulkOperationReport(AbstractAction baseAction)
        {
            string result = string.Empty;
            if ((baseAction as BulkJobGetBulkOperationReport) != null)
            {
                result = GetBulkOperationReport();
            }
            return result;
        }

        /// <summary>
        /// Returns the entry now being processed, or null when the action is of another type.
        /// </summary>
        private object handleGetActiveEntry(AbstractAction baseAction)
        {
            IBulkJobEntry activeEntry = null;
            if ((baseAction as BulkJobGetActiveEntry) != null)
            {
                activeEntry = ActiveEntry;
            }

            return activeEntry;
        }

        /// <summary>
        /// Returns PercentageComplete boxed as an int, or 0 for an action of another type.
        /// </summary>
        private object handleGetPercentageComplete(AbstractAction baseAction)
        {
            int percentComplete = 0;
            if ((baseAction as BulkJobGetPercentageComplete) != null)
            {
                percentComplete = PercentageComplete;
            }

            return percentComplete;
        }

        /// <summary>
        /// Returns TimeRemaining in seconds, as this class estimates it above, or 0 for an action
        /// of another type.
        /// </summary>
        private object handleGetTimeRemaining(AbstractAction baseAction)
        {
            long timeRemaining = 0;
            if ((baseAction as BulkJobGetTimeRemaining) != null)
            {
                timeRemaining = TimeRemaining;
            }

            return timeRemaining;
        }

        /// <summary>
        /// An action of another type gets Pending back, not the job's real status.
        /// </summary>
        private object handleGetStatus(AbstractAction baseAction)
        {
            BulkOperationStatus status = BulkOperationStatus.Pending;

            if ((baseAction as BulkJobActionGetStatus) != null)
            {
                status = Status;
            }

            return status;
        }
        /// <summary>
        /// BulkJobActionSkipCurrent action.
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns>Always true.</returns>
        private object handleSkipCurrent(AbstractAction baseAction)
        {
            // The result becomes true only when the cast succeeds; a null or other action returns
            // false.
            bool result = false;

            if ((baseAction as BulkJobActionSkipCurrent) != null)
            {
                result = true;
                SkipCurrent();
            }

            return result;
        }

        private object handleCancelJob(AbstractAction baseAction)
        {
            bool result = false;

            if ((baseAction as BulkJobActionCancelJob) != null)
            {
                result = true;
                CancelJob();
            }

            return result;
        }

        /// <summary>
        /// Starts the job only for a BulkJobActionStartJob and reports true once StartJob has been
        /// called.
        /// </summary>
        private object handleStartJob(AbstractAction baseAction)
        {
            bool result = false;

            if ((baseAction as BulkJobActionStartJob) != null)
            {
                result = true;
                StartJob();
            }

            return result;
        }

        /// <summary>
        /// Returns the queue size as a long, or 0 when the action is of another type.
        /// </summary>
        private object handleGetQueueSize(AbstractAction baseAction)
        {
            long queueSize = 0;

            if ((baseAction as BulkJobGetQueueSize) != null)
            {
                queueSize = GetQueueSize();
            }

            return queueSize;
        }

        /// <summary>
        /// BulkJobActionAddToQueue action. 
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns>Always true.</returns>
        private object handleAddToQueue(AbstractAction baseAction)
        {
            // As the summary above says, this returns true for a matching action, but a null or
            // other action still returns false.
            bool result = false;

            BulkJobActionAddToQueue addToQueueAction = baseAction as BulkJobActionAddToQueue;
            if (addToQueueAction != null)
            {
                result = true;
                // The array is sized to SelectedObjects.Count and filled in enumeration order with
                // the registry instances found by Id.
                IBusinessObject[] selectedObjects = new IBusinessObject[addToQueueAction.SelectedObjects.Count];
                int i = 0;
                foreach (var obj in addToQueueAction.SelectedObjects)
                {
                    selectedObjects[i++] = ObjectRegistry.getInstance().find(obj.Id);
                }
                AddToQueue(selectedObjects);
            }

            return result;
        }

        /// <summary>
        /// BulkJobActionDeleteFromQueue action. 
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns>Always true.</returns>
        private object handleDeleteFromQueue(AbstractAction baseAction)
        {
            bool result = false;

            BulkJobActionDeleteFromQueue deleteFromQueueAction = baseAction as BulkJobActionDeleteFromQueue;
            if (deleteFromQueueAction != null)
            {
                result = true;
                // Built the same way as in handleAddToQueue, so DeleteFromQueue gets registry
                // instances rather than the action's own copies.
                IBusinessObject[] selectedObjects = new IBusinessObject[deleteFromQueueAction.SelectedObjects.Count];
                int i = 0;
                foreach (var obj in deleteFromQueueAction.SelectedObjects)
                {
                    selectedObjects[i++] = ObjectRegistry.getInstance().find(obj.Id);
                }
                DeleteFromQueue(selectedObjects);
            }

            return result;
        }

        /// <summary>
        /// Returns whatever GetBulkJobEntries produces, or null when the action is of another type.
        /// </summary>
        private object handleGetBulkJobEntries(AbstractAction baseAction)
        {
            object result = null;

            if ((baseAction as BulkJobGetBulkJobEntries) != null)
            {
                result = GetBulkJobEntries();
            }

            return result;
        }
        #endregion

    }
}
