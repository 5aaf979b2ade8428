/*
 * Monitors one file-split sync job on a worker thread until it reaches a final state, then records
 * the outcome on this distribution. monitorSyncJobQueueThread polls the synchronization manager's
 * job list. When the job with this distribution's id is Completed, PartiallyCompleted or Failed,
 * it copies command results into the items, sets status and stage, may send an alert, saves a
 * draft and calls CleanupTempFiles. If polling throws, the exception path marks still-processing
 * items and unfinished sync commands as failed before saving. IsAnyDelayPermissionDistributionItem
 * feeds the status choice, and the per-posting text log collected in postingLog is written once
 * the thread exits.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        /// <summary>
        /// Runs until one of the three final-state branches or the exception handler returns. Any
        /// other job state just reports progress and polls again. objContext must be a Context, or
        /// the cast on the first line throws before the try block, so no unbind runs.
        /// </summary>
        public void monitorSyncJobQueueThread(object objContext)
        {

            Context c = (Context)objContext;
            // Alerts are sent only when FLUP is off for this distribution. The initial true is
            // always replaced on the next line.
            bool isNotificationFlag = true;
            isNotificationFlag = !IsFlupEnabled;
            try
            {
                postingLog += Environment.NewLine + "Posting execution log for sync queue thread of posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();
                // Binds the passed context before any work. The finally block unbinds it on every
                // exit from the try.
                c.bind();
                // Keeps the last job that matched this distribution. The exception handler can
                // then mark it failed; it stays null if the failure happened before any match.
                SyncJob syncjob = null; 
                // Polls every 10 ms with no time limit. If no listed job ever carries this
                // distribution's syncJobId, the thread keeps polling.
                while (true)
                {
                    Thread.Sleep(10);
                    try
                    {
                        // The job list is fetched fresh on each pass, so status changes made
                        // elsewhere show up on the next poll.
                        ISyncJob[] syncJobs = SynchronizationManager.Instance.GetFSSyncJobProxyList();
                        foreach (ISyncJob iSyncJob in syncJobs)
                        {
                            SyncJob sSyncJob = (SyncJob)iSyncJob;
                            if (sSyncJob != null)
                            {
                                // Only the job whose id equals this distribution's syncJobId is
                                // acted on. Every other job in the list is skipped.
                                if (sSyncJob.SyncJobId == this.syncJobId)
                                {
                                    syncjob = sSyncJob;
                                    if ((SyncJobStatus)sSyncJob.DisplayStatus == SyncJobStatus.Completed)
                                    {
                                        postingLog += Environment.NewLine + "Filesplit sync job completed for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();

                                        // Both placeholders get the item count, so the message
                                        // shows all items as prepared, for example 12 of 12.
                                        this.CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessagePreparingPostings").Replace("<PreparedCounter>", this.distributionItems.Count.ToString()).Replace("<TotalCount>", this.distributionItems.Count.ToString()));
                                        // Copies per-command results from the sync job into the
                                        // distribution items. This must run before the status
                                        // checks below, which read item statuses.
                                        UpdateDistributionItemDetails(sSyncJob.getCommandProxyList());
                                        postingLog += Environment.NewLine + "Completed retrieving all posting Ids from ILP for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();
                                        // On full completion, the delay-permission status is
                                        // chosen only when FLUP is off and at least one item is
                                        // still waiting on delayed permission; otherwise the
                                        // distribution is Executed.
                                        if (!this.distributionSettings.IsFLUPEnabled && IsAnyDelayPermissionDistributionItem())
                                        {
                                            this.status = DistributionStatus.ProcessingWithDelayPermission;
                                        }
                                        else
                                        {
                                            this.status = DistributionStatus.Executed;
                                        }
                                        this.stage = DistributionStage.final;
                                        this.isAnyError = false;
                                        // Marks both the distribution and the current user dirty
                                        // so that the draft save below persists the new status.
                                        this.MarkDirty();
                                        Context.currentContext.User.MarkDirty();
                                        this.CurrentJob.UpdateStatus(ILResources.GetString("FS_ProcessingAlerts"));
                                        if (isNotificationFlag)
                                        {
                                            SendAlert();
                                        }
                                        postingLog += Environment.NewLine + "Completed sending alert for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();
                                        this.CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"));
                                        // The draft is saved before temp files are removed, so the
                                        // saved state reflects the final status while generated
                                        // files still exist.
                                        SaveAsDraft(false);
                                        this.CurrentJob.UpdateStatus(ILResources.GetString("FS_CleaningUpTempFiles"));
                                        CleanupTempFiles();
                                        postingLog += Environment.NewLine + "Completed cleaning up of temp files and posting execution for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();
                                        // The final update reports 100 percent and Completed,
                                        // which ends the job as seen by the user.
                                        this.CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_Executed"), 100, ProcessingStatus.Completed);
                                        return;
                                    }
                                    else if ((SyncJobStatus)sSyncJob.DisplayStatus == SyncJobStatus.PartiallyCompleted)
                                    {
                                        postingLog += Environment.NewLine + "Filesplit sync job partially completed for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();
                                        this.CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessagePreparingPostings").Replace("<PreparedCounter>", this.distributionItems.Count.ToString()).Replace("<TotalCount>", this.distributionItems.Count.ToString()));
                                        UpdateDistributionItemDetails(sSyncJob.getCommandProxyList());
                                        postingLog += Environment.NewLine + "Completed retrieving all posting Ids from ILP for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();
                                        // Unlike the completed branch, this branch does not check
                                        // FLUP. Any delay-permission item switches the status away
                                        // from PostingPartiallyCompleted.
                                        if (IsAnyDelayPermissionDistributionItem())
                                        {
                                            this.status = DistributionStatus.ProcessingWithDelayPermission;
                                        }
                                        else
                                        {
                                            this.status = DistributionStatus.PostingPartiallyCompleted;
                                        }
                                        this.stage = DistributionStage.final;
                                        // A partial completion counts as an error even though the
                                        // job ended, which sets it apart from the Completed
                                        // branch.
                                        this.isAnyError = true;
                                        this.MarkDirty();
                                        Context.currentContext.User.MarkDirty();
                                        this.CurrentJob.UpdateStatus(ILResources.GetString("FS_ProcessingAlerts"));
                                        if (isNotificationFlag)
                                        {
                                            SendAlert();
                                        }
                                        postingLog += Environment.NewLine + "Completed sending alert for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();
                                        this.CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"));
                                        SaveAsDraft(false);
                                        this.CurrentJob.UpdateStatus(ILResources.GetString("FS_CleaningUpTempFiles"));
                                        CleanupTempFiles();
                                        postingLog += Environment.NewLine + "Completed cleaning up of temp files and posting execution for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();
                                        this.CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_PostingPartiallyCompleted"), 100, ProcessingStatus.CompletedWithErrors);
                                        return;
                                    }
                                    else if ((SyncJobStatus)sSyncJob.DisplayStatus == SyncJobStatus.Failed)
                                    {
                                        // The failed branch sends no alert. It saves the draft
                                        // before marking the distribution and user dirty, and ends
                                        // as CompletedWithErrors.
                                        this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"));
                                        postingLog += Environment.NewLine + "Filesplit sync job failed for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();
                                        UpdateDistributionItemDetails(sSyncJob.getCommandProxyList());
                                        postingLog += Environment.NewLine + "Completed retrieving all posting Ids from ILP for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();
                                        this.status = DistributionStatus.ExecutionFailed;
                                        this.stage = DistributionStage.final;
                                        this.isAnyError = true;
                                        this.CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"));
                                        SaveAsDraft(false);
                                        this.MarkDirty();
                                        Context.currentContext.User.MarkDirty();
                                        this.CurrentJob.UpdateStatus(ILResources.GetString("FS_CleaningUpTempFiles"));
                                        CleanupTempFiles();
                                        postingLog += Environment.NewLine + "Completed cleaning up of temp files and posting execution for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();
                                        this.CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_ExecutionFailed"), 100, ProcessingStatus.CompletedWithErrors);
                                        return;
                                    }
                                    else
                                    {
                                        // Any state other than the three final ones refreshes the
                                        // job's progress and shows it as a percentage, then the
                                        // loop polls again.
                                        sSyncJob.UpdateProgress();
                                        this.CurrentJob.UpdateStatus(string.Format(ILResources.GetString("FS_UploadProgress"), sSyncJob.Progress.ToString()));
                                    }
                                }
                            }
                            else
                            {
                                // A null entry in the job list is only logged, and monitoring
                                // continues with the next entry.
                                ILCLogging.HandleLogging("While monitoring syncjob queue thread got null snycjob for posting " + this.Name, LogMessageType.Info);
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // If this handling itself throws, the inner catch logs that second
                        // exception and the while loop resumes polling.
                        try
                        {
                            this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"));
                            ILCException.HandleException(ex, LogMessageType.Error);
                            this.status = DistributionStatus.ExecutionFailed;
                            this.stage = DistributionStage.final;
                            this.isAnyError = true;
                            // Set when any item still needs a permission decision. In that case
                            // the overall status becomes PostingPartiallyCompleted instead of
                            // ExecutionFailed.
                            bool AtLeastOneItemHasPermissionRequired = false;
                            if (this.distributionItems != null && distributionItems.Count > 0)
                            {
                                foreach (DistributionItem distributionitem in this.distributionItems)
                                {
                                    if (distributionitem != null)
                                    {
                                        // Only items still in Processing become errors. Items that
                                        // already reached another status keep it, apart from the
                                        // permission check below.
                                        if (distributionitem.Status == DistributionItemStatus.Processing)
                                        {
                                            distributionitem.HasChanges = false;
                                            distributionitem.Status = DistributionItemStatus.Error;
                                            string FailureReason = string.Empty;

                                            // The error text follows the exception type: network,
                                            // session-expired, or a generic execution failure. For
                                            // example, a SessionExpiredException gives every
                                            // processing item the session-expired message.
                                            if (ex is WebServiceCommunicationException)
                                            {
                                                FailureReason = ILResources.GetString("FS_NetworkConnectivityError");
                                            }
                                            else if (ex is SessionExpiredException)
                                            {
                                                FailureReason = ILResources.GetString("FS_SessionExpiredError");
                                            }
                                            else
                                            {
                                                FailureReason = ILResources.GetString("Filesplit_PostingExecutionFailed");
                                            }

                                            distributionitem.AddErrorMessage(FailureReason);
                                        }
                                        else if (
                                            distributionitem.Status == DistributionItemStatus.PermissionNotInherited ||
                                            distributionitem.Status == DistributionItemStatus.PermissionNotInheritedOnChildData ||
                                            distributionitem.Status == DistributionItemStatus.PermissionNotInheritedOnFolderOrDataOrDocument)
                                        {
                                            AtLeastOneItemHasPermissionRequired = true;
                                        }
                                    }
                                }
                            }
                            // Example: with one Processing item and one PermissionNotInherited
                            // item, the first becomes Error and the distribution ends as
                            // PostingPartiallyCompleted.
                            if (AtLeastOneItemHasPermissionRequired)
                            {
                                this.status = DistributionStatus.PostingPartiallyCompleted;
                            }
                            this.CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"));

                            // The job is closed as Failed with an end time only if it was matched
                            // before the exception. Otherwise no sync job state is changed.
                            if (syncjob != null)
                            {
                                ((AbstractSyncJob)syncjob).setStatus(SyncJobStatus.Failed);
                                syncjob.EndDateTime = DateTime.Now;
                                ISyncCommand[] cmds = ((AbstractSyncJob)syncjob).getCommandProxyList();
                                if (cmds != null && cmds.Count() > 0)
                                {
                                    foreach (Lanvivio.Common.BusinessObject.Interface.ISyncCommand syncCommand in cmds)
                                    {
                                        Lanvivio.Platform.SyncManager.SyncCommand command = (Lanvivio.Platform.SyncManager.SyncCommand)syncCommand;
                                        if (command.ItemType == ItemType.Document
                                            && command is Lanvivio.Platform.SyncManager.SyncCreateDocumentCommand)
                                        {
                                            Lanvivio.Platform.SyncManager.SyncCreateDocumentCommand doccommand = command as Lanvivio.Platform.SyncManager.SyncCreateDocumentCommand;
                                            // Takes the batch id from document-creation commands
                                            // that have one. When several commands carry one, the
                                            // last in list order wins.
                                            if (!string.IsNullOrEmpty(doccommand.BatchID))
                                            {
                                                this.BatchID = doccommand.BatchID;
                                            }
                                        }
                                        // Completed commands keep their state. Every other command
                                        // gets the same error code in both error fields and is set
                                        // to Failed.
                                        if (!command.hasStatus(SyncCommandStatus.Completed))
                                        {
                                            command.ErrorReason = ILErrorCodes.IL_FX_1_2.ToString();
                                            command.WSBErrorCode = ILErrorCodes.IL_FX_1_2.ToString();
                                            // A command that never started also gets a start time
                                            // now, so every failed command has both start and end
                                            // times.
                                            if (!command.hasStatus(SyncCommandStatus.InProgress))
                                            {
                                                command.StartDateTime = DateTime.Now;
                                            }
                                            command.EndDateTime = DateTime.Now;
                                            command.setStatus(SyncCommandStatus.Failed);
                                        }
                                    }
                                }
                                // Saves the updated job map for the job's user, so the failed job
                                // and command states are kept.
                                SynchronizationManager.Instance.SaveSyncJobsMap(syncjob.userName);
                            }
                            SaveAsDraft(false);
                            this.MarkDirty();
                            Context.currentContext.User.MarkDirty();
                            this.CurrentJob.UpdateStatus(ILResources.GetString("FS_CleaningUpTempFiles"));
                            CleanupTempFiles();
                            this.CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_ExecutionFailed"), 100, ProcessingStatus.CompletedWithErrors);
                            return;
                        }
                        catch (System.Exception ex_other)
                        {
                            //As catch block is preparing to exist from this method with failure status, let us not overwrite ex with ex_other.
                            ILCException.HandleException(ex_other, LogMessageType.Error);
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit from the try, whether after a final-state branch or after the
                // exception handler returns.
                c.unbind();
                // The accumulated posting log is written through the exception handler at Error
                // level, no matter how monitoring ended.
                ILCException.HandleException(new Exception(postingLog), LogMessageType.Error);
                ILCLogging.HandleLogging("Completed executing Sync queue thread for posting " + this.Name , LogMessageType.Info);

            }
        }

        /// <summary>
        /// Deletes each item's generated file, and a temp folder above it when that folder sits
        /// under the mail-merge temp location. It does nothing for list-type distributions or when
        /// there are no items.
        /// </summary>
        private void CleanupTempFiles()
        {
            ILCLogging.HandleLogging("Started CleanupTempFiles for posting " + this.Name , LogMessageType.Info);

            if (this.DistributionItems != null && this.DistributionType != DistributionType.List)
            {
                foreach (DistributionItem item in this.DistributionItems)
                {
                    // Each item is handled in its own try, so a delete that fails for one item
                    // does not stop cleanup of the rest.
                    try
                    {
                        if (item != null && !string.IsNullOrEmpty(item.GeneratedFilePath) && File.Exists(item.GeneratedFilePath))
                        {
                            // The FileInfo is built before the file is deleted. Its Directory and
                            // Parent values are then used to decide which folder to remove.
                            FileInfo fInfo = new FileInfo(item.GeneratedFilePath);
                            File.Delete(item.GeneratedFilePath);
                            // For a file at temp/A/file, A's parent matches, so folder A is
                            // removed with everything in it.
                            if (fInfo != null && fInfo.Directory != null && fInfo.Directory.Parent != null && fInfo.Directory.Parent.Name.ToLower().Trim() == CommonUtilities.GetMailMergeTempFolderPath().ToLower())
                            {
                                fInfo.Directory.Delete(true);
                            }
                            else if (fInfo != null && fInfo.Directory != null && fInfo.Directory.Parent != null && fInfo.Directory.Parent.Parent != null && fInfo.Directory.Parent.Parent.Name.ToLower().Trim() == CommonUtilities.GetMailMergeTempFolderPath().ToLower())
                            {
                                fInfo.Directory.Parent.Delete(true);
                            }
                        }
                    }
                    catch (Exception ex)
                    { }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as one item has ProcessingWithDelayPermission status. It returns
        /// false for a null or empty list. The final-state branches above use it to pick a
        /// delay-permission status.
        /// </summary>
        private bool IsAnyDelayPermissionDistributionItem() {
            bool isAtLeastOneRequest = false;
            if (distributionItems != null && distributionItems.Count > 0)
            {
                foreach (DistributionItem item in distributionItems)
                {
                    if (item.Status == DistributionItemStatus.ProcessingWithDelayPermission)
                    {
                        isAtLeastOneRequest = true;
                        break;
                    }
                }
            }
            return isAtLeastOneRequest;
        }
    }
}
