/*
 * Rolls back a file split distribution by deleting the workspace groups, folders, publications and
 * documents it created, then waiting until the sync job that carries those deletions finishes.
 * ProcessRollBackJob checks the distribution's status and reloads its items. It collects every
 * object to remove into one list for a single DeleteSingle call, then looks up the workspace's
 * sync job, queues it and calls StartRollbackAsync directly. StartRollbackAsync polls that job and
 * writes the final distribution status. Two switches decide the path: the workspace setting read
 * into isBatchIDSupported, and the configuration value FSBatchIdSupportedForRollback. The finally
 * block of ProcessRollBackJob clears the auto-resume switch and unbinds the current context on
 * every exit, including after StartRollbackAsync returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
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

namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        #region Rollback methods
        
        /// <summary>
        /// This method is called when the Distribution.Rollback method 
        /// is called out of another assembly.
        /// </summary>
        /// <returns>Returns the response of the rollback process</returns>
        public FileSplitResponse ProcessRollBackJob()
        {
            // Despite its name, this list holds the folder, publication and document objects that
            // the one DeleteSingle call further down will remove. An item whose object can no
            // longer be found gets an error message instead of an entry here.
            var backupItems = new List<AbstractBusinessObject>();
            FileSplitResponse fileSplitBackupResponse = new FileSplitResponse();
            // The result starts as SUCCESS. Only the explicit failure branches and two of the
            // catch blocks change it, so a path that deletes nothing still reports SUCCESS.
            fileSplitBackupResponse.MainResponse = Response.SUCCESS;
            // Declared outside the try so that the catch blocks can cancel the job's commands. It
            // stays null until GetSyncJob runs, so an exception thrown before that point skips the
            // sync job clean-up.
            SyncJob syncJob = null;
            // This is read from configuration only inside the ARC, batch-mode branch below. On
            // every other path it stays false, which sends batch-mode documents to the bulk
            // SetDocuments path.
            bool isBatchIDSupprtedForFSRollback = false;
            AbstractWorkspace workspace = null;
            try
            {
                // Set for the whole rollback and reset in the finally block, so every return,
                // early or late, clears it again.
                CommonUtilities.IgnoreAutoResumeSet = true;
                // Only these seven statuses allow a rollback. A distribution already in, for
                // example, ROLLING_BACK or ROLLEDBACK fails here with progress 100, and nothing is
                // loaded or saved.
                if (Status != DistributionStatus.COMPLETED_WITH_ERRORS &&
                    Status != DistributionStatus.COMPLETED_WITH_ERRORS_AND_ROLLEDBACK &&
                    Status != DistributionStatus.SAVED_AS_DRAFT &&
                    Status != DistributionStatus.DRAFT &&
                    Status != DistributionStatus.SUCCESSFUL &&
                    Status != DistributionStatus.INPROGRESS &&
                    Status != DistributionStatus.NONE)
                {
                    fileSplitBackupResponse.MainResponse = Response.FAILURE;
                    CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessagePreparingForRollback"), 100,
                        ProcessingStatus.FAILURE, null, null);
                    return fileSplitBackupResponse;
                }
                CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_PreparingForRollback"), 25,
                    ProcessingStatus.INPROGRESS, null, null);
                // If the workspace check fails, its MainResponse and ErrorCode are copied into the
                // result and the workspace's rollback-required entry is removed before returning.
                // None of the deletion steps run.
                WSBResponse wSBResponse = CheckIfWorkspaceInQueue();
                if (wSBResponse.MainResponse == Response.FAILURE)
                {
                    fileSplitBackupResponse.MainResponse = wSBResponse.MainResponse;
                    fileSplitBackupResponse.ErrorCode = wSBResponse.ErrorCode;
                    /*Remove the IS Rollback Required value from Dictionary for the workspace.*/
                    Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(this.workspaceId);
                    CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_Executed"),100,ProcessingStatus.FAILURE,fileSplitBackupResponse.ErrorCode, null);
                    return fileSplitBackupResponse;
                }
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 25, ProcessingStatus.INPROGRESS, null,
                    null);
                /*Load the Distribution from the database to get the Distribution items list*/
                LoadDistribution();
                // The status is set only in memory here. The SaveAsDraft call just below is the
                // first write of this run.
                Status = DistributionStatus.INPROGRESS;
                workspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(this.workspaceId);
                bool isBatchIDSupported = false;
                // If the workspace or its settings are missing, isBatchIDSupported stays false and
                // the non-batch path is taken. If the setting is true, group and publication
                // handling is skipped throughout.
                if (workspace != null && workspace.WorkspaceSettings != null)
                {
                    isBatchIDSupported = workspace.WorkspaceSettings.Flp_with_Restriction_On_Doc_Permission;
                }
                // isBatchRollback always ends up equal to isBatchIDSupported. It is passed only to
                // the two SaveAsDraft calls made before the sync job is queued; every later save
                // passes false.
                bool isBatchRollback = false;
                if(isBatchIDSupported)
                {
                    isBatchRollback = true;
                }
                /*save the Distribution as a Draft while Rollback begins*/
                this.SaveAsDraft(isBatchRollback);

                // If the workspace cannot be found or the distribution has no items, the whole
                // deletion is skipped and the method falls through to the final return, whose
                // response is still SUCCESS.
                if (workspace != null && this.DistributionItems != null)
                {
                    /*This will refresh the workspace's groups/users/personas.*/
                    if(!isBatchIDSupported)
                    {
                    workspace.RefreshWorkspaceGroups();
                    }
                    // Let us call DC to delete the Workspace groups that were distributed in the FS process.
                    List<AbstractUserGroup> users = new List<AbstractUserGroup>();
                    // For each uploaded item that created a new group (non-batch mode only), the
                    // group is queued for deletion only when it has no members. A group that still
                    // has members gets an error message and is kept, and continue moves on to the
                    // next item. A group that cannot be found also gets an error message, but is
                    // simply left out of the list.
                    foreach (DistributionItem item in this.DistributionItems)
                    {
                        if (item.Upload)
                        {
                            // Clearing the message first means the AddErrorMessage calls below
                            // start from an empty message.
                            item.ErrorMessage = string.Empty;
                            if (!isBatchIDSupported)
                            {
                                if (item.newGroupCreated == true)
                                {
                                    var users2 = workspace.GetWorkspaceUserGroup(item.groupId);
                                    if (users2 != null)
                                    {
                                        var groupmembers = users2.getMembers();
                                        if (groupmembers != null && groupmembers.Count > 0)
                                        {
                                            item.AddErrorMessage(item.GroupName + "-" + ILResources.GetString("IL_FileSplit_WSGroupNotEmpty"));
                                            continue;
                                        }
                                        users.Add(users2);
                                    }
                                    else
                                    {
                                        item.AddErrorMessage(item.GroupName + "-" + ILResources.GetString("Filesplit_GroupAlreadyDeleted"));
                                    }
                                }
                            }
                        }
                    }

                    CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_PreparingForRollback"), 25,
                        ProcessingStatus.INPROGRESS, null, null);
                    /*Here, we collect FLODERS, DOCS and PUBS that were created in the FS process.*/
                    if ((!isBatchIDSupported) && users != null && users.Count > 0)
                    {
                        // All empty groups are deleted in one call, before any content is
                        // collected. Batch mode never reaches this call.
                        workspace.DeleteWorkspaceGroups(users.ToArray(), false);
                    }

                    // We do not want to retrieve the other files in ARC.We are only Interested in folders
                    if (!workspace.ArcEnabled)
                    {
                        // Without ARC the top-level folders are loaded here. With ARC, the folders
                        // are loaded through the smart-filter or batch retrieval below instead.
                        workspace.getTopLevelFolders();
                    }
                    
				    // Example: items A (uploaded, documentId "d1", folderId "f1"), B
				    // (newFolderCreated, folderId "f2", not uploaded) and C (uploaded, documentId
				    // "d2", folderId "f1") yield the list ["f1","f2","f1"]. In non-batch mode
				    // Distinct reduces it to ["f1","f2"] before retrieval.
				    var arrFoldersAndDocumentsToRetrieve = new List<string>();
                    if (workspace.ArcEnabled) // We are only Interested in folders relative to Ssmartfilters
                    {
                        List<DistributionItem> distributionItems = new List<DistributionItem>();
                        // OfType keeps only DistributionItem instances and drops null entries, so
                        // the query below never sees a null item.
                        distributionItems = this.DistributionItems
                            .Select(item => item)
                            .OfType<DistributionItem>().ToList();

                        if(distributionItems != null)
                        {
                            /*Below we are prepopulating the Folder Hierarchy with distribution items with folderIds*/
                            arrFoldersAndDocumentsToRetrieve = (from originalItem in distributionItems
                            where ((originalItem.Upload && !string.IsNullOrEmpty(originalItem.documentId)) || (originalItem.newFolderCreated && !string.IsNullOrEmpty(originalItem.folderId)))
                            select originalItem.folderId).ToList();

                            if (arrFoldersAndDocumentsToRetrieve != null && arrFoldersAndDocumentsToRetrieve.Count() > 0)
                            {
                                // GetOnlyFolders(true) is called only when at least one folder id
                                // was collected. An empty list means no retrieval at all.
                                workspace.GetOnlyFolders(true);

                                if (!isBatchIDSupported)
                                {
                                    arrFoldersAndDocumentsToRetrieve =
                                       arrFoldersAndDocumentsToRetrieve.Distinct().ToList();
                                    workspace.RetrieveDocumentsBySmartFilters(arrFoldersAndDocumentsToRetrieve, true);
                                }
                                else
                                {
                                    // A missing or unparsable value leaves the flag false. In that
                                    // case batch mode retrieves nothing here, and every document
                                    // goes to the bulk path after the next loop.
                                    bool.TryParse(BusinessConfiguration.GetConfigurationValue("FSBatchIdSupportedForRollback"), out isBatchIDSupprtedForFSRollback);

                                    if (isBatchIDSupprtedForFSRollback)
                                    {
                                        // An empty BatchID falls back to smart-filter retrieval.
                                        // Unlike the non-batch branch, this list is not
                                        // deduplicated first.
                                        if (string.IsNullOrEmpty(BatchID))
                                        {
                                        workspace.RetrieveDocumentsBySmartFilters(arrFoldersAndDocumentsToRetrieve, true);
                                    }
                                        else
                                        {
                                            workspace.RetrieveDocumentsByBatchId(BatchID);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Collects items whose documents are not looked up one by one: batch mode
                    // without FSBatchIdSupportedForRollback. They are handled together after the
                    // loop.
                    var collectDocsForDocumentBulkSave = new List<DistributionItem>();

                    // Each uploaded item can add up to three objects: the folder it created, the
                    // publication it created (non-batch only) and its document. Items without
                    // Upload are ignored entirely.
                    foreach (DistributionItem distributionItem in this.DistributionItems)
                    {
                        /*We want to rollback only Uploaded Content.*/
                        if (distributionItem.Upload)
                        {
                            // abo is reused for the folder, the publication and the document. The
                            // check further down is reached only on paths where it was just
                            // reassigned by the document lookup.
                            AbstractBusinessObject abo = null;
                            // A folder is removed only if this distribution created it. An
                            // existing folder that merely received content stays.
                            if (distributionItem.newFolderCreated && !string.IsNullOrEmpty(distributionItem.folderId))
                            {
                                abo = workspace.GetContentAsBusinessObject(distributionItem.folderId) as AbstractBusinessObject;
                                if (abo != null)
                                {
                                    backupItems.Add(abo);
                                }
                                else
                                {
                                    distributionItem.AddErrorMessage(distributionItem.FolderName + "-" + ILResources.GetString("IL_FileSplit_Rollback_FolderMayBeDeleted"));
                                }                                
                            }

                            // Publications are never touched in batch mode, even if
                            // newPublicationCreated is set.
                            if (!isBatchIDSupported && distributionItem.newPublicationCreated &&
                                !string.IsNullOrEmpty(distributionItem.publicationId))
                            {
                                abo =
                                    workspace.GetContentAsBusinessObject(distributionItem.publicationId) as
                                        AbstractBusinessObject;
                                if (abo != null)
                                {
                                    backupItems.Add(abo);
                                }
                                else
                                {
                                    distributionItem.AddErrorMessage(distributionItem.FolderName + "-" + ILResources.GetString("IL_FileSplit_Rollback_PubMayBeDeleted"));
                                }
                            }

                            /*Rollback can happen only if the DocumentId is populated.*/
                            if (!string.IsNullOrEmpty(distributionItem.documentId))
                            {
                                // Routing: non-batch mode looks the document up now. Batch mode
                                // with the configuration flag true also looks it up now. Batch
                                // mode with the flag false defers the item to the bulk path.
                                if (isBatchIDSupported && !isBatchIDSupprtedForFSRollback)
                                {
                                    collectDocsForDocumentBulkSave.Add(distributionItem);
                                }
                                else
                                {
                            abo =
                                workspace.GetContentAsBusinessObject(distributionItem.documentId) as
                                AbstractBusinessObject;
                            }

                            }
                            // This condition is the same as the else branch above. So only items
                            // whose document was just looked up are added or flagged here, and
                            // deferred items are handled later.
                            if (!string.IsNullOrEmpty(distributionItem.documentId) &&
                                (!isBatchIDSupported || (isBatchIDSupported && isBatchIDSupprtedForFSRollback)))
                            {
                                if (abo != null)
                                {
                                    backupItems.Add(abo);
                                }
                                else
                                {
                                    distributionItem.AddErrorMessage(distributionItem.FolderName + "-" + ILResources.GetString("IL_FileSplit_Rollback_DocMayBeDeleted"));
                                }
                            }
                        }
                    }

                    // Bulk path: runs only in batch mode without the configuration flag, and only
                    // when at least one item has a documentId.
                    if (isBatchIDSupported && !isBatchIDSupprtedForFSRollback && collectDocsForDocumentBulkSave.Count() > 0)
                    {
                        List<ContentObject> docsList = new List<ContentObject>();
                        foreach (var distributionItem in collectDocsForDocumentBulkSave)
                        {
                            // Each ContentObject is built from the name, ids, version and order
                            // number stored on the item itself, not fetched from the server.
                            ContentObject temp = new ContentObject();
                            temp.Name = distributionItem.documentName;
                            temp.ContentId = distributionItem.documentId;
                            temp.ParentId = distributionItem.folderId;
                            temp.Version = distributionItem.documentVersion;
                            temp.ILorderNumber = distributionItem.iLorderNumber;
                            docsList.Add(temp);
                        }
                        // The whole list is handed to the workspace in one SetDocuments call
                        // before any of these documents is looked up in the loop below.
                        workspace.SetDocuments(docsList);

                        foreach (var distributionItem in collectDocsForDocumentBulkSave)
                        {
                            AbstractBusinessObject abo = null;
                            abo =
                            workspace.GetContentAsBusinessObject(distributionItem.documentId) as
                            AbstractBusinessObject;
                            if (abo != null)
                            {
                                backupItems.Add(abo);
                            }
                            else
                            {
                                distributionItem.AddErrorMessage(distributionItem.FolderName + "-" + ILResources.GetString("IL_FileSplit_Rollback_DocMayBeDeleted"));
                            }
                        }

                    }

                    // Every collected folder, publication and document goes through this one call.
                    // If nothing was collected, an empty array is passed.
                    workspace.DeleteSingle(backupItems.ToArray());
                    
                    // The workspace is updated after the delete and before the sync job is looked
                    // up.
                    workspace.UpdateWorkspace();

                    /*Get the Sync Job corresponding to the Sync Job Id.*/
                    ISyncJob[] syncJobProxies = SynchronizationManager.Instance.GetSyncJobProxyList();
                    // The job is matched by workspace id among the current proxies. A null result
                    // is handled by the else branch as a distribution with nothing to roll back.
                    syncJob = GetSyncJob(syncJobProxies, this.workspaceId);

                    //syncJob may be null
                    if (syncJob !=null)
                    {
                        // Client type and posting name are set before the job is queued.
                        syncJob.ClientType = ClientType.CLIENT_API;
                        syncJob.PostingName = this.Name;
                        // Delete commands held in the removed lists are copied back into the
                        // active lists, so the queued job runs them too. The removed lists
                        // themselves are not cleared here.
                        foreach (SyncDeleteDocumentCommand syncDeleteDocumentCommand in syncJob.removedDelDocCommands)
                        {
                            syncJob.deleteDocumentCommands.Add(syncDeleteDocumentCommand);
                        }
                        foreach (SyncDeleteFolderCommand syncDeleteFolderCommand in syncJob.removedDelFolCommands)
                        {
                            syncJob.deleteFolderCommands.Add(syncDeleteFolderCommand);
                        }
                        // This loop runs after the two copies above, so it also sets
                        // DeleteFolderContents on the folder commands just restored.
                        foreach (SyncDeleteFolderCommand syncDeleteFolderCommand in syncJob.deleteFolderCommands)
                        {
                            syncDeleteFolderCommand.DeleteFolderContents = "F";
                        }
                        // ROLLING_BACK is saved with the batch flag before queuing, so the stored
                        // state shows the rollback under way while the job runs.
                        this.status = DistributionStatus.ROLLING_BACK;
                        CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_PreparingForRollback"), 25, ProcessingStatus.INPROGRESS, null, null);
                        this.SaveAsDraft(isBatchRollback);

                        // syncJobId must be set before StartRollbackAsync, because its polling
                        // loop matches on it. StartRollbackAsync is called directly on this
                        // thread, so ProcessRollBackJob returns only after the poll loop ends.
                        SynchronizationManager.Instance.AddToQueue(syncJob.SyncJobId);

                        this.syncJobId = syncJob.SyncJobId;
                        this.StartRollbackAsync(Context.currentContext);
                    }
                    else
                    {
                        //No sync job was created, so it is a change only file distribution. no folder/document was created,
                        bool isLoopCancelled = true;
                        this.status = DistributionStatus.ROLLEDBACK;
                        this.stage = DistributionStage.ROLLINGBACK;
                        // With no sync job there are no delete commands, so all three command
                        // lists are passed as null. The out value assigned here is not used
                        // afterwards.
                        this.SetRollbackStatus(null, null, null, out isLoopCancelled);
                        this.SaveAsDraft(false);
                        // The distribution is stored as ROLLEDBACK, but the caller gets FAILURE
                        // with a specific error code and a job status of FAILURE.
                        fileSplitBackupResponse.MainResponse = Response.FAILURE;
                        fileSplitBackupResponse.ErrorCode = "FileSplit_NoItemstoRollback";
                        /*Remove the IS Rollback Required value from Dictionary for the workspace.*/
                        Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(this.workspaceId);
                        CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_RolledBack"),100,ProcessingStatus.FAILURE,"FileSplit_NoItemstoRollback",null);
                        return fileSplitBackupResponse;
                    }
                }
                return fileSplitBackupResponse;
            }
            catch (WebServiceCommunicationException ex)
            {
                // Network failure: the distribution becomes NETWORK_FAILURE in the ROLLINGBACK
                // stage, and isAnyError is set.
                ILCLogging.HandleLogging("During rollback web service communication exception thrown with posting: " + this.Name, LogMessageType.SESSION, LogMessagePriority.MEDIUM);
                fileSplitBackupResponse.MainResponse = Response.FAILURE;
                this.status = DistributionStatus.NETWORK_FAILURE;
                this.stage = DistributionStage.ROLLINGBACK;
                this.isAnyError = true;
                // Items already ROLLEDBACK keep their status. Every other non-null item becomes
                // NETWORK_FAILURE, gets the connectivity message and has HasChanges cleared.
                if (this.distributionItems != null && this.distributionItems.Count > 0)
                {
                    foreach (DistributionItem distributionItem in this.distributionItems)
                    {
                        if (distributionItem == null || distributionItem.Status == DistributionItemStatus.ROLLEDBACK) continue;
                        distributionItem.HasChanges = false;
                        distributionItem.Status = DistributionItemStatus.NETWORK_FAILURE;
                        distributionItem.AddErrorMessage(ILResources.GetString("FS_NetworkConnectivityError"));
                    }
                }
                // This would set the status to SAVED_AS_DRAFT 
                CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, ProcessingStatus.INPROGRESS, null,
                    null);
                // Saved with false regardless of batch mode, before the sync job is marked failed.
                this.SaveAsDraft(false);
                // Runs only if the exception came after GetSyncJob found a job.
                if (syncJob != null)
                {
                    syncJob.setStatus(SyncJobStatus.FAILURE);
                    syncJob.EndDateTime = DateTime.Now;
                    var commandProxyList = syncJob.getCommandProxyList();
                    if (commandProxyList != null && commandProxyList.Count() > 0)
                    {
                        // Commands already in SUCCESS are left alone. An EXECUTING command keeps
                        // its StartDateTime and gets EndDateTime now. A command that never started
                        // gets both set to the same moment. Every non-successful command becomes
                        // CANCELLED with the same error codes.
                        foreach (SyncCommand command in commandProxyList)
                        {
                            //if the command isnt already succeeded, update the status to Cancelled and update the error code
                            if (!command.hasStatus(SyncCommandStatus.SUCCESS))
                            {
                                command.ErrorReason = "IL_FX_1_2";
                                command.WSBErrorCode = "IL_FX_1_2";
                                if (!command.hasStatus(SyncCommandStatus.EXECUTING))
                                {
                                    command.StartDateTime = DateTime.Now;
                                }
                                command.EndDateTime = DateTime.Now;
                                command.setStatus(SyncCommandStatus.CANCELLED);
                            }
                        }
                    }
                    // The job map is saved for the job's user, so the cancelled commands are
                    // stored.
                    SynchronizationManager.Instance.SaveSyncJobsMap(syncJob.userName);
                    // ErrorCode is set only when a sync job existed. Otherwise the caller sees
                    // FAILURE without an error code.
                    fileSplitBackupResponse.ErrorCode = "GARRORIX_SvcNetOffline";
                }

                CurrentJob.UpdateStatus(ILResources.GetString("DistributionItemStatus_FailedRollback"), 100,
                    ProcessingStatus.FAILURE, null, null);
                // Both the distribution and the user are marked dirty, and the exception is passed
                // to the handler last, after all status writes.
                MarkDirty();
                Context.currentContext.User.MarkDirty();
                ILCException.HandleException(ex);
                return fileSplitBackupResponse;
            }
            catch (MultiFactorAuthenticationException mfaEx)
            {
                // In the MFA, session and permission catches, the exception goes into the job
                // status and jobException. MainResponse, the distribution status and the items are
                // left unchanged, and nothing is saved, so the caller gets whatever response value
                // existed when the exception was thrown.
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100,
                            ProcessingStatus.FAILURE, null, mfaEx);
                jobException = mfaEx;
                ILCException.HandleException(mfaEx);
                ILCLogging.HandleLogging("During rollback MultiFactorAuthentication exception thrown with posting: " + this.Name, LogMessageType.SESSION, LogMessagePriority.MEDIUM);
                return fileSplitBackupResponse;
            }
            catch (SessionExpiredException sessionEx)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100,
                    ProcessingStatus.FAILURE, null, sessionEx);
                jobException = sessionEx;
                ILCException.HandleException(sessionEx);
                ILCLogging.HandleLogging("During rollback session expired exception thrown with posting: " + this.Name, LogMessageType.SESSION, LogMessagePriority.MEDIUM);
                return fileSplitBackupResponse;
            }
            catch (PermissionException permissionEx)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100,
                    ProcessingStatus.FAILURE, null, permissionEx);
                jobException = permissionEx;
                ILCException.HandleException(permissionEx);
                ILCLogging.HandleLogging("During rollback Permission exception thrown with posting: " + this.Name, LogMessageType.SESSION, LogMessagePriority.MEDIUM);
                return fileSplitBackupResponse;
            }
            catch (Exception)
            {
                // Other exceptions are handled like the network case, with four differences: items
                // get no error message, no ErrorCode is set, the exception is not passed to
                // HandleException, and already rolled-back items change the final status.
                ILCLogging.HandleLogging("During rollback exception thrown with posting: " + this.Name, LogMessageType.SESSION, LogMessagePriority.MEDIUM);
                fileSplitBackupResponse.MainResponse = Response.FAILURE;
                this.status = DistributionStatus.NETWORK_FAILURE;
                this.stage = DistributionStage.ROLLINGBACK;
                this.isAnyError = true;
                bool hasPublishedItems = false;
                if (this.distributionItems != null && this.distributionItems.Count > 0)
                {
                    foreach (DistributionItem distributionItem in this.distributionItems)
                    {
                        if (distributionItem == null) continue;
                        if (distributionItem.Status != DistributionItemStatus.ROLLEDBACK)
                        {
                            distributionItem.HasChanges = false;
                            distributionItem.Status = DistributionItemStatus.NETWORK_FAILURE;
                        }
                        else
                        {
                            // Example: with three items, one already ROLLEDBACK, the other two
                            // become NETWORK_FAILURE and the distribution ends as
                            // ROLLEDBACK_WITH_ERRORS instead of NETWORK_FAILURE.
                            hasPublishedItems = true;
                        }
                    }
                }
                if (hasPublishedItems)
                {
                    this.status = DistributionStatus.ROLLEDBACK_WITH_ERRORS;
                }
                // This would set the status to SAVED_AS_DRAFT 
                CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, ProcessingStatus.INPROGRESS, null,
                    null);
                // Saved with false before the sync job's commands are cancelled, the same order as
                // in the network catch.
                this.SaveAsDraft(false);
                if (syncJob != null)
                {
                    syncJob.setStatus(SyncJobStatus.FAILURE);
                    syncJob.EndDateTime = DateTime.Now;
                    var commandProxyList = syncJob.getCommandProxyList();
                    if (commandProxyList != null && commandProxyList.Count() > 0)
                    {
                        foreach (SyncCommand command in commandProxyList)
                        {
                            //if the command isnt already succeeded, update the status to Cancelled and update the error code
                            if (!command.hasStatus(SyncCommandStatus.SUCCESS))
                            {
                                command.ErrorReason = "IL_FX_1_2";
                                command.WSBErrorCode = "IL_FX_1_2";
                                if (!command.hasStatus(SyncCommandStatus.EXECUTING))
                                {
                                    command.StartDateTime = DateTime.Now;
                                }
                                command.EndDateTime = DateTime.Now;
                                command.setStatus(SyncCommandStatus.CANCELLED);
                            }
                        }
                    }
                    // Persists the failed job and its cancelled commands for the job's user.
                    // Unlike the network catch, no error code is added to the response.
                    SynchronizationManager.Instance.SaveSyncJobsMap(syncJob.userName);

                }
                CurrentJob.UpdateStatus(ILResources.GetString("DistributionItemStatus_FailedRollback"), 100,
                    ProcessingStatus.FAILURE, null, null);
                // Marks the distribution and the user dirty after the final FAILURE status.
                MarkDirty();
                Context.currentContext.User.MarkDirty();
                return fileSplitBackupResponse;
            }
            finally
            {
                // Runs on every exit, so the context bound during polling is released even when a
                // catch block returned.
                CommonUtilities.IgnoreAutoResumeSet = false;
                Context.currentContext.unbind();
            }
        }

        /// <summary>
        /// Binds the given object, which must be a Context, to this thread. It then repeats scans
        /// of the file split sync job list until the job whose id equals syncJobId reaches SUCCESS,
        /// SKIPPED or FAILURE. Any other status only updates progress and leads to another scan.
        /// </summary>
        public void StartRollbackAsync(object objContext)
        {
            ((Context)objContext).bind();
            // isDone ends the outer loop. result starts true and is overwritten by each
            // SetRollbackStatus call.
            bool isDone = false;
            bool result = true;
            while (!isDone)
            {
                // The 10 ms pause comes before every scan, including the first.
                Thread.Sleep(10);

                /*Get the Sync Job corresponding to the Sync Job Id.*/
                var syncJobProxyList = SynchronizationManager.Instance.GetFSSyncJobProxyList();
                // This list comes from GetFSSyncJobProxyList, a different source from the
                // GetSyncJobProxyList used to find the job. Only the entry with the stored id is
                // acted on.
                foreach (ISyncJob iSyncJob in syncJobProxyList)
                {
                    var syncJob = (SyncJob)iSyncJob;
                    if (syncJob != null && syncJob.SyncJobId == this.syncJobId)
                    {
                        if ((SyncJobStatus)syncJob.DisplayStatus == SyncJobStatus.SUCCESS)
                        {
                            this.status = DistributionStatus.ROLLEDBACK;
                            this.stage = DistributionStage.ROLLINGBACK;
                            // The out value decides the outcome. False downgrades the status to
                            // ROLLEDBACK_WITH_ERRORS with a partial-rollback FAILURE message; true
                            // keeps ROLLEDBACK and reports SUCCESS.
                            this.SetRollbackStatus(syncJob.deleteFolderCommands, syncJob.deleteDocumentCommands,
                                syncJob.deleteGroupCommands, out result);
                            if (!result)
                            {
                                this.status = DistributionStatus.ROLLEDBACK_WITH_ERRORS;
                                this.stage = DistributionStage.ROLLINGBACK;
                                CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25,
                                    ProcessingStatus.INPROGRESS, null, null);
                                this.SaveAsDraft(false);
                                MarkDirty();
                                CurrentJob.UpdateStatus(ILResources.GetString("DistributionStage_PartiallyRollbacked"),
                                    100, ProcessingStatus.FAILURE, null, null);
                                isDone = true;
                                // break leaves only the foreach. It is isDone that stops the
                                // surrounding while loop.
                                break;
                            }
                            else
                            {
                                CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25,
                                   ProcessingStatus.INPROGRESS, null, null);
                                this.SaveAsDraft(false);
                                MarkDirty();
                                CurrentJob.UpdateStatus(
                                    ILResources.GetString("DistributionItemStatus_SuccessfulRollback"), 100,
                                    ProcessingStatus.SUCCESS, null, null);
                                isDone = true;
                                break;
                            }
                        }
                        if ((SyncJobStatus)syncJob.DisplayStatus == SyncJobStatus.SKIPPED)
                        {
                            // SKIPPED is always treated as a partial rollback, whatever
                            // SetRollbackStatus returns.
                            this.status = DistributionStatus.ROLLEDBACK_WITH_ERRORS;
                            this.stage = DistributionStage.ROLLINGBACK;
                            this.SetRollbackStatus(syncJob.deleteFolderCommands, syncJob.deleteDocumentCommands,
                                syncJob.deleteGroupCommands, out result);
                            CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25,
                               ProcessingStatus.INPROGRESS, null, null);
                            this.SaveAsDraft(false);
                            MarkDirty();
                            CurrentJob.UpdateStatus(ILResources.GetString("DistributionStage_PartiallyRollbacked"), 100,
                                ProcessingStatus.FAILURE, null, null);
                            isDone = true;
                            break;
                        }
                        if ((SyncJobStatus)syncJob.DisplayStatus == SyncJobStatus.FAILURE)
                        {
                            // FAILURE stores NETWORK_FAILURE, still in the ROLLINGBACK stage.
                            this.status = DistributionStatus.NETWORK_FAILURE;
                            this.stage = DistributionStage.ROLLINGBACK;
                            this.SetRollbackStatus(syncJob.deleteFolderCommands, syncJob.deleteDocumentCommands,
                                syncJob.deleteGroupCommands, out result);
                            CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25,
                                ProcessingStatus.INPROGRESS, null, null);
                            this.SaveAsDraft(false);
                            // Unlike the other final updates, which report 100, this one reports
                            // progress 1.
                            CurrentJob.UpdateStatus(ILResources.GetString("DistributionItemStatus_FailedRollback"), 1,
                                    ProcessingStatus.FAILURE, null, null);
                            MarkDirty();
                            isDone = true;
                            break;
                        }

                        // Reached only while the job is not in one of the three final statuses.
                        // UpdateProgress refreshes Progress, which is formatted into the progress
                        // message shown on each scan.
                        syncJob.UpdateProgress();
                        this.CurrentJob.UpdateStatus(
                            String.Format(ILResources.GetString("FS_RollBackProgress"), syncJob.Progress.ToString()),
                            25, ProcessingStatus.INPROGRESS, null, null);
                    }
                }
            }
        }
        #endregion

    }
}
