/*
 * Undoes a distribution in its workspace: it removes the groups, folders, publications and
 * documents the distribution created, runs the matching sync job's delete commands, and records
 * how the rollback ended. ProcessRollBackJob first checks that the status allows rollback and that
 * CheckIfWorkspaceInQueue lets it go on. It then loads the distribution, saves it as
 * PREPARING_FOR_ROLLBACK, gathers what to delete and deletes it in the workspace. When GetSyncJob
 * finds a job for the workspace, the job is queued and StartRollbackAsync polls it until it ends,
 * setting the status, stage and item results through SetRollbackStatus and SaveAsDraft. Both
 * methods share the status, stage and syncJobId fields and CurrentJob progress; StartRollbackAsync
 * binds the context and ProcessRollBackJob's finally unbinds it.
 */
namespace PlatformFileSplit.ObjectImpl
{
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.BusinessObject.Interface.FileSplit;
    using Lanvivio.Common.ILResources;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Common.Utilities.WSBException.CustomException;
    using Lanvivio.Platform;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Platform.SyncManager;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Threading;

        /// <summary>
        /// Contains all the Distribution Activity.
        /// </summary>
    public partial class Distribution
        : AbstractFileSplitBusinessObject, IDistribution, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Rollback posting
        /// </summary>
        /// <returns>returns</returns>
        public FileSplitResponse ProcessRollBackJob()
        {
            // Collects every folder, publication and document object found for the items; it is
            // handed to workspace.DeleteSingle in one call, after both item loops and the journal
            // reset have run.
            List<AbstractBusinessObject> foldersAndDocumentsToDelete = new List<AbstractBusinessObject>();
            FileSplitResponse fileSplitResponse = new FileSplitResponse();
            // Defaults to Failure; the early exits and the no-sync-job branch overwrite it, while
            // the catch blocks keep it and at most add an ErrorCode.
            fileSplitResponse.MainResponse = Response.Failure;
            // Set only once a sync job is found for the workspace; the catch blocks test it to
            // decide whether that job and its commands must also be marked failed.
            SyncJob oldSyncJob = null;
            // Stays false unless the workspace is archive-enabled, has folders to search and
            // ffpFlag is set, because only that path reads it from configuration; the item loop
            // later uses it to choose between resetting and directly fetching documents.
            bool orderNumberFlag = false;
            AbstractWorkspace workspace = null;
            try
            {
                // Held true for the whole run and cleared in finally, so it is reset on every
                // return and exception path.
                CommonUtilities.IgnoreAutoResumeSet = true;
                // Only these seven states may be rolled back; any other status ends the job at
                // once as a Success at 100 percent progress, without touching the workspace, and
                // the finally block still runs.
                if (this.Status != DistributionStatus.Completed &&
                    this.Status != DistributionStatus.COMPLETED_WITH_ERROR &&
                    this.Status != DistributionStatus.CANCELLED &&
                    this.Status != DistributionStatus.Failed &&
                    this.Status != DistributionStatus.PARTIALLY_FAILED &&
                    this.Status != DistributionStatus.PREPARING_FOR_ROLLBACK &&
                    this.Status != DistributionStatus.PartiallyCompleted)
                {
                    fileSplitResponse.MainResponse = Response.Success;
                    this.CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessagePreparingForRollback"), 100, Lanvivio.Common.ProcessingStatus.Completed, null, null);
                    return fileSplitResponse;
                }

                this.CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_PreparingForRollback"), 25, Lanvivio.Common.ProcessingStatus.InProgress, null, null);
                // A FAILURE here means the rollback must not go further for this workspace. The
                // job is closed with that error code, and the workspace's rollback-required entry
                // is removed so it is not offered again.
                WSBResponse canJobMoveForward = CheckIfWorkspaceInQueue();
                if (canJobMoveForward.MainResponse == Response.Failure)
                {
                    fileSplitResponse.MainResponse = canJobMoveForward.MainResponse;
                    fileSplitResponse.ErrorCode = canJobMoveForward.ErrorCode;
                    Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(this.workspaceId);
                    this.CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_Executed"), 100, Lanvivio.Common.ProcessingStatus.Completed, fileSplitResponse.ErrorCode, null);
                    return fileSplitResponse;
                }
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 25, Lanvivio.Common.ProcessingStatus.InProgress, null, null);
                this.LoadDistribution();
                // Set after LoadDistribution and persisted by the SaveAsDraft call below, so the
                // stored distribution shows it is being rolled back before any deletion starts.
                this.Status = DistributionStatus.PREPARING_FOR_ROLLBACK;
                workspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(this.workspaceId);
                // Stays false when the workspace or its settings are missing; false selects the
                // group and publication path below, true selects the document reset path.
                bool ffpFlag = false;
                if (workspace != null && workspace.WorkspaceSettings != null)
                {
                    ffpFlag = workspace.WorkspaceSettings.Flp_with_Restriction_On_Doc_Permission;
                }
                // updateFFP always equals ffpFlag; it is passed to SaveAsDraft here and again
                // before the sync job is queued, while the later saves pass false.
                bool updateFFP = false;
                if (ffpFlag)
                {
                    updateFFP = true;
                }
                this.SaveAsDraft(updateFFP);
                
                // Without a workspace or items the whole rollback is skipped and the method
                // returns the default Failure response once finally has run.
                if (workspace != null && this.DistributionItems != null)
                {
                    // Delete the Private Group created during Upload
                    if (!ffpFlag)
                        workspace.RefreshWorkspaceGroups();

                    // Groups are gathered first and deleted in one engine call after the loop;
                    // only groups this distribution created, that now have no members, qualify,
                    // and only when ffpFlag is false.
                    List<AbstractUserGroup> groupsToBeDeleted = new List<AbstractUserGroup>();
                    foreach (DistributionItem distItem in this.DistributionItems)
                    {
                        if (distItem.Upload)
                        {
                            // Clears any message from an earlier attempt, so only the messages
                            // added during this rollback remain on the item.
                            distItem.ErrorMessage = string.Empty;
                            // If group is created by FS and not empty, do not delete it and throw proper message.
                            if (!ffpFlag && distItem.newGroupCreated)
                            {
                                AbstractUserGroup grpObject = workspace.GetWorkspaceUserGroup(distItem.groupId);
                                if (grpObject != null)
                                {
                                    List<GroupMembers> newGroupMembers = grpObject.getMembers();
                                    // A group with members is kept and the item records why.
                                    // Example: a created group with two members produces the
                                    // message, while one with zero members goes to
                                    // groupsToBeDeleted.
                                    if (newGroupMembers != null && newGroupMembers.Count > 0)
                                    {
                                        distItem.AddErrorMessage(distItem.GroupName + "-" + ILResources.GetString("IL_FileSplit_WSGroupNotEmpty"));
                                    }
                                    else
                                    {
                                        groupsToBeDeleted.Add(grpObject);
                                    }
                                }
                                else
                                {
                                    // The group id no longer resolves in the workspace, so nothing
                                    // is deleted for it and the item gets a message instead.
                                    distItem.AddErrorMessage(distItem.GroupName + "-" + ILResources.GetString("Filesplit_GroupAlreadyDeleted"));
                                }
                            }
                        }
                    }
                    this.CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_PreparingForRollback"), 25, Lanvivio.Common.ProcessingStatus.InProgress, null, null);

                    // Call the engine delete call 
                    if (!ffpFlag)
                    {
                        // Skipped when no created group is empty, so the engine is not called with
                        // an empty array.
                        if (groupsToBeDeleted != null && groupsToBeDeleted.Count > 0)
                            workspace.DeleteWorkspaceGroups(groupsToBeDeleted.ToArray(), false);
                    }

                    // Workspaces without archive support load their top-level folders here, while
                    // archive-enabled ones load content through the filtered retrieval below.
                    if (!workspace.ArcEnabled)
                        workspace.getTopLevelFolders();
                    var folders = new List<string>();
                    if (workspace.ArcEnabled)
                    {
                        var distributionItemsList = new List<DistributionItem>();
                        // OfType keeps only entries that are DistributionItem and drops nulls, so
                        // the filter below can read item fields safely.
                        distributionItemsList = this.DistributionItems.Select(item => item).OfType<DistributionItem>().ToList();
                        if (distributionItemsList != null)
                        {
                            // Because && binds tighter than ||, an item qualifies when it is an
                            // upload with a documentId or when it created a folder with a
                            // folderId, and its folderId is taken in both cases. Example: an
                            // upload with documentId D1 in folder F1 plus a created folder F2 give
                            // [F1, F2].
                            folders = distributionItemsList.Where(originalItem => originalItem.Upload && !string.IsNullOrEmpty(originalItem.documentId) ||
                                             originalItem.newFolderCreated && !string.IsNullOrEmpty(originalItem.folderId))
                                        .Select(originalItem => originalItem.folderId).ToList();
                            // Pull all contents using archive engine
                            if (folders != null && folders.Count() > 0)
                            {
                                // Added in order to get more minified amount of information of a folder in GetContainer 
                                workspace.GetOnlyFolders(true);
                                // Without ffpFlag, documents are pulled by the item folders; with
                                // it, they are pulled only when the configuration value parses as
                                // true, by batch id when one exists and otherwise by folder.
                                if (!ffpFlag)
                                {
                                    // Distinct Folder Names to avoid duplcate calls
                                    folders = folders.Distinct().ToList();
                                    // Receives the list with duplicates removed, e.g. [F1, F1, F2]
                                    // becomes [F1, F2]; the ffpFlag path further down passes
                                    // folders without Distinct.
                                    workspace.RetrieveDocumentsBySmartFilters(folders, true);
                                }
                                else
                                {
                                    // Access Configuration to get FSBatchIdSupportedForRollback variable
                                    bool.TryParse(BusinessConfiguration.GetConfigurationValue("FSBatchIdSupportedForRollback"), out orderNumberFlag);
                                    // bool.TryParse leaves orderNumberFlag false when the value is
                                    // missing or not a boolean; then nothing is retrieved here,
                                    // and the item loop sends every document to the reset list.
                                    if (orderNumberFlag)
                                    {
                                        // An empty BatchID falls back to folder-based retrieval
                                        // even though batch support is enabled.
                                        if (string.IsNullOrEmpty(this.BatchID))
                                        {
                                            workspace.RetrieveDocumentsBySmartFilters(folders, true);
                                        }
                                        else
                                        {
                                            workspace.RetrieveDocumentsByBatchId(this.BatchID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Holds uploaded documents that are reset through SetDocuments rather than
                    // fetched directly; it is filled only when ffpFlag is true and orderNumberFlag
                    // is false.
                    List<DistributionItem> docVersionsToReset = new List<DistributionItem>();
                    // Check if the folders/document exist 
                    foreach (DistributionItem distItem in DistributionItems)
                    {
                        if (distItem.Upload)
                        {
                            // deleteContent is reused within each item; the document check below
                            // runs only for an item with a documentId.
                            AbstractBusinessObject deleteContent = null;
                            // Only folders this distribution created are removed; a created folder
                            // that no longer resolves records a message and is not queued.
                            if (distItem.newFolderCreated && !string.IsNullOrEmpty(distItem.folderId))
                            {
                                deleteContent = workspace.GetContentAsBusinessObject(distItem.folderId) as AbstractBusinessObject;
                                if (deleteContent != null)
                                {
                                    foldersAndDocumentsToDelete.Add(deleteContent);
                                }
                                else
                                {
                                    distItem.AddErrorMessage(distItem.FolderName + "-" + ILResources.GetString("IL_FileSplit_Rollback_FolderMayBeDeleted"));
                                }
                            }
                            if (!ffpFlag)
                            {
                                // Created publications are removed only when ffpFlag is false;
                                // with ffpFlag set they are left in place.
                                if (distItem.newPublicationCreated && !string.IsNullOrEmpty(distItem.publicationId))
                                {
                                    deleteContent = workspace.GetContentAsBusinessObject(distItem.publicationId) as AbstractBusinessObject;
                                    if (deleteContent != null)
                                    {
                                        foldersAndDocumentsToDelete.Add(deleteContent);
                                    }
                                    else
                                    {
                                        distItem.AddErrorMessage(distItem.FolderName + "-" + ILResources.GetString("IL_FileSplit_Rollback_PubMayBeDeleted"));
                                    }
                                }
                            }

                            if (!string.IsNullOrEmpty(distItem.documentId))
                            {
                                // Splits on the same test as the condition below: ffpFlag without
                                // orderNumberFlag defers the document to docVersionsToReset, and
                                // every other case fetches it now. Example: ffpFlag true with
                                // orderNumberFlag false puts it in the reset list and skips the
                                // next block.
                                if (ffpFlag && !orderNumberFlag)
                                {
                                    // This document will be shifted to FS Journal folder , so add this document to list of documents to be reseted
                                    docVersionsToReset.Add(distItem);
                                }
                                else
                                {
                                    deleteContent = workspace.GetContentAsBusinessObject(distItem.documentId) as AbstractBusinessObject;
                                }
                            }
                            // Skip this folder and document version, if ffp is enabled and has been given a batch id.
                            if (!string.IsNullOrEmpty(distItem.documentId) && (!ffpFlag || (ffpFlag & orderNumberFlag)))
                            {
                                // This point is reached only in the fetched case, and the fetch
                                // has already overwritten deleteContent, so a found folder is not
                                // added twice; a null here means the document id no longer
                                // resolves.
                                if (deleteContent != null)
                                {
                                    foldersAndDocumentsToDelete.Add(deleteContent);
                                }
                                else
                                {
                                    distItem.AddErrorMessage(distItem.FolderName + "-" + ILResources.GetString("IL_FileSplit_Rollback_DocMayBeDeleted"));
                                }
                            }
                        }
                    }

                    // Reset the versions of the documents shifted to the FS journal, then add them for deletion
                    if (ffpFlag && !orderNumberFlag && docVersionsToReset.Count() > 0)
                    {
                        // Each reset entry carries the item's name, id, parent folder id, stored
                        // version and order number, and all of them are sent to SetDocuments in
                        // one call before any is looked up for deletion.
                        List<ContentObject> contentList = new List<ContentObject>();
                        foreach (var item in docVersionsToReset)
                        {
                            ContentObject cObj = new ContentObject();
                            cObj.Name = item.documentName;
                            cObj.ContentId = item.documentId;
                            cObj.ParentId = item.folderId;
                            cObj.Version = item.documentVersion;
                            cObj.ILorderNumber = item.iLorderNumber;
                            contentList.Add(cObj);
                        }
                        workspace.SetDocuments(contentList);
                        foreach (var item in docVersionsToReset)
                        {
                            AbstractBusinessObject docObject = null;
                            // Looked up only after SetDocuments; a document that no longer
                            // resolves gets the same message as on the direct path.
                            docObject = workspace.GetContentAsBusinessObject(item.documentId) as AbstractBusinessObject;
                            if (docObject != null)
                            {
                                foldersAndDocumentsToDelete.Add(docObject);
                            }
                            else
                            {
                                item.AddErrorMessage(item.FolderName + "-" + ILResources.GetString("IL_FileSplit_Rollback_DocMayBeDeleted"));
                            }
                        }
                    }

                    // Call the engine delete call 
                    workspace.DeleteSingle(foldersAndDocumentsToDelete.ToArray());
                    // DeleteSingle, just above, receives the full list even when it is empty, and
                    // UpdateWorkspace follows it before the sync job for this workspace is looked
                    // up.
                    workspace.UpdateWorkspace();

                    ISyncJob[] syncJobs;
                    syncJobs = SynchronizationManager.Instance.GetSyncJobProxyList();
                    // The job GetSyncJob finds for this workspace decides the path: when it is
                    // found, its delete commands are sent and monitored; when it is null, the
                    // rollback is recorded as finished without a sync job.
                    oldSyncJob = GetSyncJob(syncJobs, this.workspaceId);

                    if (oldSyncJob != null)
                    {                        
                        // The job is retagged with the desktop client type and this distribution's
                        // name before it is queued.
                        oldSyncJob.ClientType = Lanvivio.Common.Utilities.ClientType.DESKTOP;
                        oldSyncJob.PostingName = this.Name;
                        // Delete commands held in the removed lists are copied back into the
                        // active lists so they run with this sync job, and the folder loop below
                        // then covers the restored folder commands as well.
                        foreach (SyncDeleteDocumentCommand delDoc in oldSyncJob.removedDelDocCommands)
                        {
                            oldSyncJob.deleteDocumentCommands.Add(delDoc);
                        }

                        foreach (SyncDeleteFolderCommand delFolder in oldSyncJob.removedDelFolCommands)
                        {
                            oldSyncJob.deleteFolderCommands.Add(delFolder);
                        }

                        foreach (SyncDeleteFolderCommand folder in oldSyncJob.deleteFolderCommands)
                        {
                            // Set on every folder delete command after the restore above, so the
                            // restored commands get it too.
                            folder.DeleteFolderContents = "F";
                        }
                        
                        // status will be committted when SyncJob Completes
                        this.status = DistributionStatus.SENT_FOR_ROLLBACK;
                        this.CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_PreparingForRollback"), 25, Lanvivio.Common.ProcessingStatus.InProgress, null, null);                        
                        // Persists SENT_FOR_ROLLBACK with updateFFP before the job is queued.
                        this.SaveAsDraft(updateFFP);

                        SynchronizationManager.Instance.AddToQueue(oldSyncJob.SyncJobId);
                        // syncJobId must be assigned before StartRollbackAsync runs, because the
                        // monitor matches jobs against this field; the monitor is called directly,
                        // so this method does not return until the sync job ends.
                        syncJobId = oldSyncJob.SyncJobId;
                        // Monitor the status of the sync job.
                        this.StartRollbackAsync(Context.currentContext);                        
                    }
                    else
                    {
                        bool status;
                        this.status = DistributionStatus.ROLLED_BACK;
                        this.stage = DistributionStage.ROLLED_BACK;
                        // SetRollbackStatus gets null command lists here because no sync job ran.
                        this.SetRollbackStatus(null, null, null, out status);
                        this.SaveAsDraft(false);
                        fileSplitResponse.MainResponse = Response.Success;
                        // MainResponse is Success while this error code tells the caller there was
                        // nothing to send for rollback.
                        fileSplitResponse.ErrorCode = "FileSplit_NoItemstoRollback";
                        // Remove From Context
                        Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(this.workspaceId);
                        this.CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_RolledBack"), 100, Lanvivio.Common.ProcessingStatus.Completed, fileSplitResponse.ErrorCode, null);
                        return fileSplitResponse;
                    }
                }
            }

            catch (WebServiceCommunicationException communicationException)
            {
                // On a network failure the distribution is kept as a failed rollback draft, every
                // item not already rolled back is marked failed with a connectivity message, and
                // the sync job, if one was found, is failed along with its unfinished commands.
                ILCLogging.HandleLogging("During rollback web service communication exception thrown with posting: " + Name, LogMessageType.FATAL, LogMessagePriority.CRITICAL);
                this.status = DistributionStatus.ROLLBACK_FAILED;
                this.stage = DistributionStage.ROLLED_BACK;
                this.isAnyError = true;

                // Mark all the DistributionItems as FAILED
                if (this.distributionItems != null && this.distributionItems.Count > 0)
                {
                    foreach (DistributionItem item in this.distributionItems)
                    {
                        if (item != null && item.Status != DistributionItemStatus.ROLLBACK_SUCCESS)
                        {
                            // HasChanges is cleared before the status changes on each item not at
                            // ROLLBACK_SUCCESS; items that succeeded keep their state.
                            item.HasChanges = false;
                            item.Status = DistributionItemStatus.ROLLBACK_FAIL;
                            item.AddErrorMessage(ILResources.GetString("FS_NetworkConnectivityError"));
                        }
                    }
                }
                this.CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, Lanvivio.Common.ProcessingStatus.InProgress, null, null);
                // The draft is saved before the sync job is touched, so the failed state is stored
                // even if that cleanup throws.
                this.SaveAsDraft(false);

                if (oldSyncJob != null)
                {
                    // The job is failed and timestamped. Each command not Complete gets the error
                    // reason and code, a start time if it never entered InProgress, an end time
                    // and Error status, and then the sync job map is saved for the job's user.
                    oldSyncJob.setStatus(SyncJobStatus.Failed);
                    oldSyncJob.EndDateTime = DateTime.Now;
                    ISyncCommand[] syncCommands = oldSyncJob.getCommandProxyList();
                    if (syncCommands != null && syncCommands.Count()>0)
                    {
                        foreach (ISyncCommand part in syncCommands)
                        {
                            SyncCommand command = (SyncCommand)part;
                            if (!command.hasStatus(SyncCommandStatus.Complete))
                            {
                                ((SyncCommand)command).ErrorReason = "IL_FX_1_2";
                                ((SyncCommand)command).WSBErrorCode = "IL_FX_1_2";
                                if (!command.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    ((SyncCommand)command).StartDateTime = DateTime.Now;
                                }
                                ((SyncCommand)command).EndDateTime = DateTime.Now;
                                command.setStatus(SyncCommandStatus.Error);
                            }
                        }
                    }
                    SynchronizationManager.Instance.SaveSyncJobsMap(oldSyncJob.userName);
                    // This error code is set only when a sync job was found.
                    fileSplitResponse.ErrorCode = "GARRORIX_SvcNetOffline";
                }
                this.CurrentJob.UpdateStatus(ILResources.GetString("DistributionItemStatus_FailedRollback"), 100, Lanvivio.Common.ProcessingStatus.Completed, null, null);
                // Both the distribution and the user are marked dirty, and the exception is handed
                // to ILCException.HandleException only after all state is saved.
                this.MarkDirty();
                Context.currentContext.User.MarkDirty();
                ILCException.HandleException(communicationException);


            }

            catch (MultiFactorAuthenticationException e)
            {
                // Authentication, session and permission failures only close the job with the
                // exception and keep it in jobException; unlike the other two catches, they change
                // no status and do not save the draft.
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, Lanvivio.Common.ProcessingStatus.Completed, null, e);
                jobException = e;
                ILCException.HandleException(e);
                ILCLogging.HandleLogging("During rollback MultiFactorAuthentication exception thrown with posting: " + Name, LogMessageType.FATAL, LogMessagePriority.CRITICAL);
            }


            catch (SessionExpiredException e)
            {
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, Lanvivio.Common.ProcessingStatus.Completed, null, e);
                jobException = e;
                ILCException.HandleException(e);
                ILCLogging.HandleLogging("During rollback session expired exception thrown with posting: " + Name, LogMessageType.FATAL, LogMessagePriority.CRITICAL);
            }
            catch (PermissionException e)
            {
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, Lanvivio.Common.ProcessingStatus.Completed, null, e);
                jobException = e;
                ILCException.HandleException(e);
                ILCLogging.HandleLogging("During rollback Permission exception thrown with posting: " + Name, LogMessageType.FATAL, LogMessagePriority.CRITICAL);
            }
            catch (Exception)
            {
                // An unidentified exception has occurred while rolling back the posting.
                // Log the exception for tracking the issue.
                ILCLogging.HandleLogging("During rollback exception thrown with posting: " + Name, LogMessageType.FATAL, LogMessagePriority.CRITICAL);

                // Prepare the distribution status and distribution stage to hold the distribution as draft.
                this.status = DistributionStatus.ROLLBACK_FAILED;
                this.stage = DistributionStage.ROLLED_BACK;
                this.isAnyError = true;

                // Mark all the DistributionItems as FAILED
                bool isSAuccesfull = false;
                // Items not yet at ROLLBACK_SUCCESS become ROLLBACK_FAIL without an error message,
                // unlike the network case, and isSAuccesfull notes whether any item had already
                // succeeded.
                if (this.distributionItems != null && this.distributionItems.Count > 0)
                {
                    foreach (DistributionItem item in this.distributionItems)
                    {
                        if (item != null)
                        {
                            if (item.Status != DistributionItemStatus.ROLLBACK_SUCCESS)
                            {
                                item.HasChanges = false;
                                item.Status = DistributionItemStatus.ROLLBACK_FAIL;
                            }
                            else
                            {
                                isSAuccesfull = true;
                            }
                        }
                    }
                }
                // Any succeeded item lowers the result to ROLLED_BACK_WITH_ERROR. Example: three
                // items with one at ROLLBACK_SUCCESS give that status, with the other two at
                // ROLLBACK_FAIL, while no success leaves ROLLBACK_FAILED.
                if (isSAuccesfull)
                {
                    status = DistributionStatus.ROLLED_BACK_WITH_ERROR;
                }
                this.CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, Lanvivio.Common.ProcessingStatus.InProgress, null, null);
                this.SaveAsDraft(false);

                // Same sync job cleanup as the network case, but no ErrorCode is set on the
                // response.
                if (oldSyncJob != null)
                {
                    oldSyncJob.setStatus(SyncJobStatus.Failed);
                    oldSyncJob.EndDateTime = DateTime.Now;
                    ISyncCommand[] syncCommands = oldSyncJob.getCommandProxyList();
                    if (syncCommands != null && syncCommands.Count() > 0)
                    {
                        foreach (ISyncCommand part in syncCommands)
                        {
                            SyncCommand command = (SyncCommand)part;
                            if (!command.hasStatus(SyncCommandStatus.Complete))
                            {
                                ((SyncCommand)command).ErrorReason = "IL_FX_1_2";
                                ((SyncCommand)command).WSBErrorCode = "IL_FX_1_2";
                                if (!command.hasStatus(SyncCommandStatus.InProgress))
                                {
                                    ((SyncCommand)command).StartDateTime = DateTime.Now;
                                }
                                ((SyncCommand)command).EndDateTime = DateTime.Now;
                                command.setStatus(SyncCommandStatus.Error);
                            }
                        }
                    }
                    SynchronizationManager.Instance.SaveSyncJobsMap(oldSyncJob.userName);
                }
                this.CurrentJob.UpdateStatus(ILResources.GetString("DistributionItemStatus_FailedRollback"), 100, Lanvivio.Common.ProcessingStatus.Completed, null, null);

                // Mark this Distribution object as dirty so that this object is synchronized back with database.
                this.MarkDirty();

                // Seems there is an exception, mark the user as dirty so that any changes to user object can be synchronized back to database.
                Context.currentContext.User.MarkDirty();
            }
            finally
            {
                // Runs on every path, including the early returns, so the auto-resume flag is
                // cleared and the context that StartRollbackAsync binds on the sync path is
                // released here.
                CommonUtilities.IgnoreAutoResumeSet = false;
                Context.currentContext.unbind();
            }
            return fileSplitResponse;
        }

        /// <summary>
        /// Helper Method to monitor the Rollback sync job.
        /// </summary>
        /// <param name="objContext">Context Obj</param>
        public void StartRollbackAsync(object objContext)
        {
            ((Context)objContext).bind();
            // loopFlag ends the polling loop, and rollBackFlag receives the result of
            // SetRollbackStatus at each terminal status.
            bool loopFlag = false;
            bool rollBackFlag = true;
            while (!loopFlag)
            {
                // Waits 10 ms and rereads the sync job list on each pass; the loop ends only when
                // the job with syncJobId reports Completed, Cancelled or Failed.
                Thread.Sleep(10);
                ISyncJob[] syncJobs;
                syncJobs = SynchronizationManager.Instance.GetFSSyncJobProxyList();
                // Get the finished job syncjob.
                foreach (ISyncJob job in syncJobs)
                {
                    // Null entries are skipped, and only the job whose id equals syncJobId is
                    // examined.
                    SyncJob editSyncJob = (SyncJob)job;
                    if (editSyncJob != null)
                    {
                        if (editSyncJob.SyncJobId == syncJobId)
                        {
                            // Completed leads to ROLLED_BACK unless SetRollbackStatus returns
                            // false through rollBackFlag, which turns the result into
                            // ROLLED_BACK_WITH_ERROR with the partial-rollback message.
                            if ((SyncJobStatus)editSyncJob.DisplayStatus == SyncJobStatus.Completed)
                            {
                                this.status = DistributionStatus.ROLLED_BACK;
                                this.stage = DistributionStage.ROLLED_BACK;
                                this.SetRollbackStatus(editSyncJob.deleteFolderCommands, editSyncJob.deleteDocumentCommands, editSyncJob.deleteGroupCommands, out rollBackFlag);
                                if (!rollBackFlag)
                                {
                                    this.status = DistributionStatus.ROLLED_BACK_WITH_ERROR;
                                    this.stage = DistributionStage.ROLLED_BACK;
                                    this.CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, Lanvivio.Common.ProcessingStatus.InProgress, null, null);
                                    this.SaveAsDraft(false);
                                    this.MarkDirty();
                                    this.CurrentJob.UpdateStatus(ILResources.GetString("DistributionStage_PartiallyRollbacked"), 100, Lanvivio.Common.ProcessingStatus.Completed, null, null);
                                    // break leaves the foreach, and loopFlag then ends the while
                                    // loop.
                                    loopFlag = true;
                                    break;
                                }
                                // Save dist
                                this.CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, Lanvivio.Common.ProcessingStatus.InProgress, null, null);
                                this.SaveAsDraft(false);
                                this.MarkDirty();
                                this.CurrentJob.UpdateStatus(ILResources.GetString("DistributionItemStatus_SuccessfulRollback"), 100, Lanvivio.Common.ProcessingStatus.Completed, null, null);
                                loopFlag = true;
                                break;
                            }
                            else if ((SyncJobStatus)editSyncJob.DisplayStatus == SyncJobStatus.Cancelled)
                            {
                                // syncJob has been cancelled
                                this.status = DistributionStatus.ROLLED_BACK_WITH_ERROR;
                                // The command lists are still passed to SetRollbackStatus, but its
                                // flag does not change the outcome of a cancelled job.
                                this.stage = DistributionStage.ROLLED_BACK;
                                this.SetRollbackStatus(editSyncJob.deleteFolderCommands, editSyncJob.deleteDocumentCommands, editSyncJob.deleteGroupCommands, out rollBackFlag);
                                this.CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, Lanvivio.Common.ProcessingStatus.InProgress, null, null);
                                this.SaveAsDraft(false);
                                this.MarkDirty();
                                this.CurrentJob.UpdateStatus(ILResources.GetString("DistributionStage_PartiallyRollbacked"), 100, Lanvivio.Common.ProcessingStatus.Completed, null, null);
                                loopFlag = true;
                                break;
                            }
                            else if ((SyncJobStatus)editSyncJob.DisplayStatus == SyncJobStatus.Failed)
                            {
                                // A failed job ends at 1 percent progress with Completed state,
                                // unlike the 100 percent reported for the other outcomes.
                                this.status = DistributionStatus.ROLLBACK_FAILED;
                                this.stage = DistributionStage.ROLLED_BACK;
                                this.SetRollbackStatus(editSyncJob.deleteFolderCommands, editSyncJob.deleteDocumentCommands, editSyncJob.deleteGroupCommands, out rollBackFlag);
                                this.CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, Lanvivio.Common.ProcessingStatus.InProgress, null, null);
                                this.SaveAsDraft(false);
                                this.CurrentJob.UpdateStatus(ILResources.GetString("DistributionItemStatus_FailedRollback"), 1, Lanvivio.Common.ProcessingStatus.Completed, null, null);
                                this.MarkDirty();
                                loopFlag = true;
                                break;
                            }

                            else
                            {
                                // Any other status refreshes the job's progress and reports it at
                                // 25 percent through the FS_RollBackProgress format string.
                                editSyncJob.UpdateProgress();
                                CurrentJob.UpdateStatus(string.Format(ILResources.GetString("FS_RollBackProgress"), editSyncJob.Progress.ToString()), 25, Lanvivio.Common.ProcessingStatus.InProgress, null, null);
                            }
                        }
                    }
                }
            }
        }
    }
}
