/*
 * Runs one posting (distribution) end to end on behalf of the session user and reports progress
 * and failures through CurrentJob. It loads the distribution and checks the workspace and its
 * items, returning early with a failed job status if any check fails. Each upload item then gets a
 * folder, a new or replaced document, a name and group permissions. If at least one item reached
 * the end of the upload path, the workspace is saved and its sync job is queued and monitored;
 * otherwise the posting is saved as a failed draft. HandleJobException is the shared failure path
 * that marks the posting and all its items failed, and the finally block uses it when Status still
 * reads Executing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.Words;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.ExportLog;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Platform.ResendLogic;
using Lanvivio.DataAccess.Interface;
using Lanvivio.ServiceProvider.Interface;

namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        /// <summary>
        /// Process File Splitting.
        /// </summary>
        //<summary>
        //Process Posting job to session user work
        //Retriev Posting table from DB.
        //Process the Posting for each upload of item that will be created.
        //Process the csv or excel files with distribution types (5.2/5.1/5.0/vopp/fusion).
        //For each posting items, this method wil retriev the specified folder, check wheter the folder is available.
        //If the folder available then the document wil be added.
        //Then, the system will assign the folder name to the WorkspaceUserGroup if the group specified on line items table is available.
        //</summary>
        public void  ProcessPostingJob()
        {
            // Stays null until the refresh session starts, so the finally block stops a session
            // only if one was started.
            string token = null;
            try
            {
                // Set for the whole run and reset in the finally block on every exit path.
                CommonUtilities.IgnoreAutoResumeSet = true;
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 25, ProcessingStatus.Running ,null,null);
                // Must run before anything below reads distributionItems, because the
                // early-failure messages use its Count.
                LoadDistribution();
                ILCLogging.HandleLogging("Execution started for " + Name, LogMessageType.WARNING,
                                         LogMessagePriority.NORMAL);
               
                // A DateTime.MinValue login date is turned into null, so later code sees either a
                // real date or no value.
                lastLoginDateTime = Context.currentContext.User.LastLoginDate;
                if (lastLoginDateTime.HasValue)
                {
                    if (lastLoginDateTime == DateTime.MinValue)
                    {
                        lastLoginDateTime = null;
                    }
                }
                // The session is refreshed before the queue check so the check runs against
                // current session state.
                SynchronizationManager.Instance.RefreshUserSession();
                WSBResponse wsbResponse = CheckIfWorkspaceInQueue();
                // If the workspace check fails, the rollback flag for this workspace is removed
                // and the job fails with the response's error code. The message shows the counter
                // as 1 over the item total, for example "1" and "12" for twelve items.
                if (wsbResponse.MainResponse == Response.Failed)
                {
                    Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(workspaceId);
                    CurrentJob.UpdateStatus(
                                ILResources.GetString("FS_ProgressMessagePreparingPostings").Replace("<PreparedCounter>",
                                                                                                     (1).ToString
                                                                                                         ()).Replace(
                                                                                                             "<TotalCount>",
                                                                                                             distributionItems
                                                                                                                 .Count.
                                                                                                                 ToString
                                                                                                                 ()),
                                 0, ProcessingStatus.Failed, wsbResponse.ErrorCode, null);
                    // Returning here still runs the finally block, but token is still null, so no
                    // refresh session is stopped.
                    return;
                }

                // The refresh session started here is stopped after the item loop completes
                // normally, or in the finally block on any other exit.
                token = Context.currentContext.User.StartRefreshSession();
                // From here on every exit, including the early returns below, passes a non-empty
                // token to StopRefreshSession in the finally block.
                AbstractWorkspace workspace =
                    (AbstractWorkspace)Context.currentContext.User.getWorkspace(workspaceId);
                // A missing workspace fails the job with a fixed resource key as the error code
                // and no exception.
                if (workspace == null)
                {
                    Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(workspaceId);
                    CurrentJob.UpdateStatus(
                            ILResources.GetString("FS_ProgressMessagePreparingPostings").Replace("<PreparedCounter>",
                                                                                                 (1).ToString()).Replace(
                                                                                                     "<TotalCount>",
                                                                                                     distributionItems.
                                                                                                         Count.ToString()),
                            0,ProcessingStatus.Failed, "FileSplit_WorkspaceNotFoundWithSpecifiedID", null);
                    return;
                }

                // Only Document-type postings need at least one upload item; other types continue
                // to the next check.
                if (HasAnyDistItemForUpload() == false && DistributionType == DistributionType.Document)
                {
                    Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(workspaceId);
                    CurrentJob.UpdateStatus(
                            ILResources.GetString("FS_ProgressMessagePreparingPostings").Replace("<PreparedCounter>",
                                                                                                 (1).ToString()).Replace(
                                                                                                     "<TotalCount>",
                                                                                                     distributionItems.
                                                                                                         Count.ToString()),
                            0, ProcessingStatus.Failed, "FileSplit_DistributionHasNoItemToUpload", null);
                    return;
                }

                // Applies to every distribution type and fails the job when
                // HasAnyExistingPostingReportToSubmit returns false.
                if (HasAnyExistingPostingReportToSubmit() == false)
                {
                    Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(workspaceId);
                    CurrentJob.UpdateStatus(
                            ILResources.GetString("FS_ProgressMessagePreparingPostings").Replace("<PreparedCounter>",
                                                                                                 (1).ToString()).Replace(
                                                                                                     "<TotalCount>",
                                                                                                     distributionItems.
                                                                                                         Count.ToString()),
                            0, ProcessingStatus.Failed, "FileSplit_HasNoItemToUpload", null);
                    return;
                }
                LogStorageDetails();

                // The agreement is accepted before any folder or document is created in the
                // workspace.
                workspace.ExplicitAcceptWorkspaceAgreement();
                // postingLog builds up across the whole run and is written out as one entry in the
                // finally block.
                postingLog = postingLog + Environment.NewLine + "Posting execution log for posting name:" + this.name;
                postingLog = postingLog + Environment.NewLine + "Exchange Id:" + workspace.getWorkSpaceID();
                // True exactly when IsFlupEnabled is false; it gates the replace-existing-document
                // path below.
                bool isArcWithOutFLUP = IsFlupEnabled == false ? true : false;
                Boolean canCreateFolders = true;
                // TryParse sets canCreateFolders to false when the setting is missing or not a
                // boolean, so the initial true only survives a value that parses as true.
                bool.TryParse(BusinessConfiguration.GetConfigurationValue("FileSplitAllowFolderCreation"), out canCreateFolders);
                // Folder permissions and default alert subjects are handled only when FLUP is off.
                bool allowFolderPermissions = isFlupEnabled == false ? true : false;
                if (isFlupEnabled == false)
                {
                    // With folder permissioning on, existing content permissions are fetched
                    // first, if the workspace allows it, so later permission changes start from
                    // current server state.
                    if (workspace.GetWorkspaceSettings().FolderPermissioningEnabled == true)
                    {
                        postingLog = postingLog + Environment.NewLine + "Folder permissioning is enabled";
                        if (workspace.CanFetchContentPermissions())
                        {
                            workspace.getCommunicator().GetWorkspaceContentPermissions(workspace);
                        }
                    }
                    else
                    {
                        postingLog = postingLog + Environment.NewLine + "Folder permissioning is disabled";
                    }
                }
                // Status becomes Executing before the item loop; the finally block treats a Status
                // still reading Executing as a failed run.
                lastProcessingDateTime = DateTime.Now;
                status = DistributionStatus.Executing;
                stage = DistributionStage.Processing;

                // The draft is saved with true only when FLUP is enabled, otherwise with false.
                bool saveProcessingToDraft = false;
                if (isFlupEnabled == true)
                {
                    saveProcessingToDraft = true;
                }
                SaveAsDraft(saveProcessingToDraft);
                
                // Set to true once any item reaches the end of the upload path; it decides later
                // whether the workspace is pushed and synced.
                bool isAnyStorageBreach = false;
                // Counter starts at 1 and feeds both the log and the progress message, for example
                // "3" of "10" for the third item.
                int counter = 1;
                if (isFlupEnabled == false)
                {
                    // Groups are created once, before the item loop, and only when FLUP is off.
                    CreateGroups(workspace);
                }

                ILCLogging.HandleLogging("Started creating folders, documents and groups for each posting item of posting " + Name,
                        LogMessageType.INFO, LogMessagePriority.NORMAL);

                // Each item is handled in its own try block, so a CreateContentException fails
                // only that item; any other exception leaves the loop and reaches the outer catch
                // blocks.
                foreach (DistributionItem item in DistributionItems)
                {

                    try
                    {
                        // Items with no file name are logged with an empty name.
                        string itemName = "";
                        if (!string.IsNullOrEmpty(item.FileName))
                        {
                            itemName = item.FileName;
                        }
                        postingLog = postingLog + Environment.NewLine + " Preparing Counter: " + counter + " " + itemName;
                        // The counter is passed as the progress value, so it rises by one per item
                        // and is not scaled to a percentage.
                        CurrentJob.UpdateStatus(
                            ILResources.GetString("FS_ProgressMessagePreparingPostings").Replace("<PreparedCounter>",
                                                                                                 counter.ToString()).
                                Replace("<TotalCount>", distributionItems.Count.ToString()), counter,
                            ProcessingStatus.Running, null, null);
                        // Collects content for AssignGroupPermissions; CreatePublication may add
                        // to it before the new document is added in Arc workspaces.
                        List<AbstractContent> docs = new List<AbstractContent>();
                        AbstractFolder targetFolder = null;
                        // Only items flagged for upload that have a generated file get content;
                        // all other items just have their alert turned off.
                        if (item.Upload == true && item.GeneratedFilePath != null)
                        {
                            string[] folders = null;
                            if (distributionType != DistributionType.Viewable)
                            {

                                // The target path is split on backslashes, so "Reports\Finance\Q1"
                                // gives three segments; CreateTopLevelFolder receives them first,
                                // and its folder is then passed to CreateSubFolders, whose result
                                // is the target.
                                folders = item.TargetFolderPath.Split('\\');
                                targetFolder = CreateTopLevelFolder(item, folders, workspace, canCreateFolders);
                                targetFolder = CreateSubFolders(item, folders, workspace, targetFolder, canCreateFolders);
                            }
                            else
                            {
                                // Viewable postings do not build a path; they use the existing
                                // folder found by the item's workspace and folder ids.
                                targetFolder = WSBHelper.GetFolderById(item.WorkspaceId, item.folderId);
                            }

                            // In non-Arc workspaces a titled item goes through CreatePublication,
                            // which can replace the target folder and receives the docs list.
                            if (item.PublicationTitle != null && !workspace.ArcEnabled)
                            {
                                targetFolder = CreatePublication(item, workspace, targetFolder, docs);
                            }

                            //check for replace
                            IDocument document = null;
                            // Replacing an existing document needs all of: FLUP off, Arc enabled,
                            // ReplaceExistingDocuments set and a match recorded on the item;
                            // otherwise document stays null and a new document is created.
                            if (isArcWithOutFLUP && workspace.ArcEnabled && ReplaceExistingDocuments)
                            {
                                if (item.MatchingDocumentFound)
                                {
                                    document = GetMatchingDocument(item, workspace);
                                }
                            }

                            // A one-element array, because CreateContent takes a list of
                            // attachment paths.
                            string[] attachmentList = { item.GeneratedFilePath };
                            // For Document type posting, remove invalid 5x character:\|/*?"<>
                            string docName = Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(attachmentList[0]);
                            // Only Document postings have characters removed, using the Arc rules
                            // in Arc workspaces and the other rules elsewhere.
                            if (DistributionType == DistributionType.Document)
                            {
                                if (workspace.ArcEnabled)
                                    docName = RemoveInvalidArcDocumentCharacters(Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(attachmentList[0]));
                                else
                                    docName = RemoveInvalid5XDocumentCharacters(Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(attachmentList[0]));
                            }

                            AbstractDocument contentObject = null;
                            // Replace path: the existing document gets the new file instead of a
                            // new document being created.
                            if (document != null && isArcWithOutFLUP == true)
                            {
                                // Stays true, letting the update go ahead, unless
                                // CheckFileExceedsMaxLimit returns true; with no current user the
                                // size check is skipped and the update goes ahead.
                                bool isFileExceedsMaxLimit = true;
                                if (Context.currentContext.User != null)
                                {
                                    if (Context.currentContext.User.CheckFileExceedsMaxLimit(attachmentList[0], workspace.IsDCNExchange()))
                                    {
                                        isFileExceedsMaxLimit = false;
                                    }
                                }

                                if (isFileExceedsMaxLimit)
                                {
                                    // The current name is read before UpdateAttachment and applied
                                    // again afterwards, so the replaced document keeps its
                                    // existing name.
                                    string contentname = document.getName();
                                    document.UpdateAttachment(attachmentList[0]);
                                    document.Rename(contentname);
                                    contentObject = document as AbstractDocument;
                                }
                                else
                                {
                                    // The limit shown in the message depends on whether the
                                    // workspace is a DCN exchange and is formatted for display
                                    // with BytesToString.
                                    long maxSupportedFileSize = 0;
                                    if (workspace.IsDCNExchange())
                                    {
                                        maxSupportedFileSize = Context.currentContext.User.GetMaxSupportedDCNFileSize();
                                    }
                                    else
                                    {
                                        maxSupportedFileSize = Context.currentContext.User.GetMaxSupportedFileSize();
                                    }
                                    string contentmaxSizeException = string.Format(ILResources.GetString("Max_File_Size_Error"), CommonUtilities.BytesToString(maxSupportedFileSize));

                                    item.AddErrorMessage(contentmaxSizeException);
                                    item.Status = DistributionItemStatus.Failed;
                                    item.MarkDirty();
                                    // continue skips counter++ at the end of the loop body, so the
                                    // next item is reported with the same counter; it also leaves
                                    // isAnyStorageBreach unchanged.
                                    continue;
                                }
                            }
                            else
                            {
                                // Same size rule as the replace path: content is created unless
                                // the size check reports the file over the limit.
                                bool contentFileSizeCheck = true;
                                if (Context.currentContext.User != null)
                                {
                                    if (Context.currentContext.User.CheckFileExceedsMaxLimit(attachmentList[0], workspace.IsDCNExchange()))
                                    {
                                        contentFileSizeCheck = false;
                                    }
                                }

                                if (contentFileSizeCheck)
                                {
                                    // CreateContent does not return the new document here, so it
                                    // is found next as a child of the target folder by base name
                                    // and extension.
                                    workspace.CreateContent(attachmentList, targetFolder, ContentLocation.WorkspaceCabinet, false, false, false);

                                    if (!string.IsNullOrEmpty(docName))
                                    {
                                        // Leading dots are trimmed before the lookup, so a base
                                        // name ".draft" is looked up as "draft".
                                        if (docName.StartsWith(".")) { docName = docName.TrimStart('.'); }
                                    }
                                    contentObject = WSBHelper.GetMappedChildDocument(targetFolder, docName, LongPaths.Path.GetExtension(attachmentList[0]));
                                    // These status flags mark the document as created and renamed
                                    // so later workspace updates handle it as such.
                                    contentObject.setParentStatus(ChangeStatus.STATUS_CONTENT_CREATED);
                                    contentObject.setStatus(ChangeStatus.STATUS_CAB_DOC_NAME_CHANGED);

                                    if (DistributionType == DistributionType.Document)
                                    {
                                        contentObject.Name = item.FileName;
                                    }
                                    else
                                    {
                                        // Non-Document postings always get ".pdf" appended, so a
                                        // FileName "Invoice" becomes "Invoice.pdf".
                                        contentObject.Name = item.FileName + ".pdf";
                                    }
                                    
                                    // Runs after the final name is set, so the duplicate check
                                    // sees the name that will be stored.
                                    workspace.checkNameForDupAndAdjustIfNeeded(contentObject);

                                    if (allowFolderPermissions)
                                    {
                                        DocumentAlertSubjectMessage documentAlertSubjectMessage = workspace.GetDocumentAlertSubjectMessage(DocumentAlertType.CreateDocument);
                                        // Only a non-empty default subject is replaced; it is
                                        // built from the workspace's create-document alert text,
                                        // or the built-in resource text when the workspace has
                                        // none, truncated together with the document name and
                                        // workspace name.
                                        if (!string.IsNullOrEmpty(item.Subject) && item.IsDefaultSubject)
                                        {
                                            if (documentAlertSubjectMessage != null)
                                                item.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(documentAlertSubjectMessage.DocumentAlertSubjectText, contentObject.Name, WorkspaceName);
                                            else
                                                item.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(ILResources.GetString("Alert_ARC_Subject_Create_Doc"), contentObject.Name, WorkspaceName);
                                        }

                                    }
                                }
                                else
                                {
                                    long maxSupportedFileSize = 0;

                                    if (workspace.IsDCNExchange())
                                    {
                                        maxSupportedFileSize = Context.currentContext.User.GetMaxSupportedDCNFileSize();
                                    }
                                    else
                                    {
                                        maxSupportedFileSize = Context.currentContext.User.GetMaxSupportedFileSize();
                                    }
                                    string contentmaxSizeException = string.Format(ILResources.GetString("Max_File_Size_Error"), CommonUtilities.BytesToString(maxSupportedFileSize));
                                    // Same outcome as the replace path: the item fails with the
                                    // size message and the loop moves on without advancing the
                                    // counter.
                                    item.AddErrorMessage(contentmaxSizeException);

                                    item.Status = DistributionItemStatus.Failed;
                                    item.MarkDirty();
                                    continue;

                                }
                            }

                            // Both the replace and create paths arrive here with contentObject
                            // set, so the item always records the index of the document it
                            // produced.
                            item.documentIndex = contentObject.Id.Index;

                            if (workspace.ArcEnabled && workspace.EffectiveDateEnabled)
                            {
                                // The item's effective date is applied only when the workspace has
                                // both Arc and effective dates enabled.
                                contentObject.setDCMSettings(new IBusinessObject[] { contentObject },
                                                             item.EffectiveDate, false);
                            }

                            ApplyCF(contentObject, workspace);
                            // USECASE: Options - Document: UNCHECK, Team:UNCHECK
                            //When FLUP is not enabled and user opted to inherit permission, then inherit team assigned to parent folder
                            if (isFlupEnabled == false && item.AssignPermissionsOnExecution == false)
                            {
                                // Any permissions already on the document are cleared, then one
                                // entry is added per group on the parent folder, each with Print
                                // protection and every other option set to No; with no parent the
                                // list stays empty.
                                if (workspace.WorkspaceSettings.FolderPermissioningEnabled)
                                {
                                    if (contentObject.GroupPermissionList == null)
                                        contentObject.GroupPermissionList = new List<GroupPermission>();
                                    contentObject.GroupPermissionList.Clear();
                                    if (contentObject.Parent != null)
                                    {
                                        List<IGroupPermission> groupPermissionList = new List<IGroupPermission>();
                                        var groupPermissions1 = ((AbstractContent)(contentObject.Parent as AbstractFolder)).GetGroupPermissions();
                                        if (groupPermissions1 != null && groupPermissions1.Length > 0)
                                        {
                                            foreach (var permission in groupPermissions1)
                                            {
                                                GroupPermission groupPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(workspace, permission.WorkspaceUserGroup, ProtectionType.Print, PermissionApplied.No, PermissionApplied.No, PermissionApplied.No, PermissionApplied.No, PermissionApplied.No);
                                                groupPermissionList.Add(groupPermission);
                                            }
                                        }
                                        contentObject.SetContentGroupPermissions(groupPermissionList.ToArray());
                                    }
                                    // Marked as changed even when no parent groups were found, so
                                    // the cleared list is what gets saved.
                                    contentObject.setStatus(ChangeStatus.STATUS_CAB_DOC_GROUP_PERMISSION_CHANGED);
                                }
                                //ARC not enabled then apply permissions on doc level from team assigned at workspace
                                //This permissioning is not needed for exhange, just for create
                                else if (workspace.WorkspaceSettings.FolderPermissioningEnabled == false && document != null)
                                {
                                    if (contentObject.GroupPermissionList == null)
                                        contentObject.GroupPermissionList = new List<GroupPermission>();
                                    contentObject.GroupPermissionList.Clear();
                                    List<IGroupPermission> groupPermissionList = new List<IGroupPermission>();
                                    var groupsInWorkspace = workspace.GetWorkspaceGroups(false);
                                    if (groupsInWorkspace != null && groupsInWorkspace.Length > 0)
                                    {
                                        foreach (var group in groupsInWorkspace)
                                        {
                                            GroupPermission groupPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(workspace, group, ProtectionType.Print, PermissionApplied.No, PermissionApplied.No, PermissionApplied.No, PermissionApplied.No, PermissionApplied.No);
                                            groupPermissionList.Add(groupPermission);
                                        }
                                        // When the workspace has no groups,
                                        // SetContentGroupPermissions is not called and only the
                                        // cleared list is saved.
                                        contentObject.SetContentGroupPermissions(groupPermissionList.ToArray());
                                    }
                                    contentObject.setStatus(ChangeStatus.STATUS_CAB_DOC_GROUP_PERMISSION_CHANGED);
                                }
                            }
                            else if (isFlupEnabled == false)
                            {
                                // Assign case: when the item does not apply permissions or wants
                                // folder permissions, and folder permissioning is on, the only
                                // action is clearing a replaced document's permissions.
                                if ((item.ApplyPermissions == false || item.ApplyFolderPermissions) && workspace.WorkspaceSettings.FolderPermissioningEnabled)
                                {
                                    if (document != null)
                                    {
                                        if (contentObject.GroupPermissionList == null)
                                            contentObject.GroupPermissionList = new List<GroupPermission>();
                                        contentObject.GroupPermissionList.Clear();
                                        contentObject.setStatus(ChangeStatus.STATUS_CAB_DOC_GROUP_PERMISSION_CHANGED);
                                    }

                                }
                                else
                                {
                                    // Otherwise a replaced document's permissions are cleared
                                    // first, so AssignGroupPermissions starts from an empty list.
                                    if (document != null)
                                    {
                                        if (contentObject.GroupPermissionList == null)
                                            contentObject.GroupPermissionList = new List<GroupPermission>();
                                        contentObject.GroupPermissionList.Clear();
                                        contentObject.setStatus(ChangeStatus.STATUS_CAB_DOC_GROUP_PERMISSION_CHANGED);
                                    }
                                    if (item.GroupName != null)
                                    {
                                        // In Arc workspaces the new document is added to docs, so
                                        // AssignGroupPermissions can reach it; elsewhere docs
                                        // holds only what CreatePublication added.
                                        if (workspace.ArcEnabled)
                                        {
                                            docs.Add(contentObject);
                                        }
                                        AssignGroupPermissions(item, workspace, docs);
                                    }
                                }
                            }

                            // Reached only by items that got through every step above without
                            // continue or an exception.
                            isAnyStorageBreach = true;
                        }
                        else
                        {
                            // Items that upload nothing send no alert.
                            item.SendAlert = SendAlertType.No;
                        }
                    }
                    catch (CreateContentException e)
                    {
                        ILCException.HandleException(e);
                        item.AddErrorMessage(ILResources.GetString("FileSplit_NoPermissiontoCreate"));
                        item.Status = DistributionItemStatus.Failed;
                        item.MarkDirty();
                    }

                    counter++;
                }

                // The refresh session is stopped as soon as the loop ends, and token is cleared so
                // the finally block does not stop it again.
                if (!string.IsNullOrEmpty(token))
                {
                    Context.currentContext.User.StopRefreshSession(token);
                    token = null;
                }

                DumpDistributionDetails();
                // Continues if hasAnyUpload is set, or if a Document posting still has an upload
                // item; when neither holds, nothing more is done here and the finally block
                // decides the outcome.
                if (hasAnyUpload || (HasAnyDistItemForUpload() == true && DistributionType == DistributionType.Document)) 
                {
                    // When at least one item was fully prepared, the workspace is pushed and
                    // synced; otherwise the posting is failed and saved as a draft.
                    if (isAnyStorageBreach)
                    {
                        //This is to verify if Arc is enabled in workspace and effective date (from settings) is enabled, do reindex as before
                        if (workspace.ArcEnabled && workspace.EffectiveDateEnabled)
                        {
                            // Reindex runs before FreezeIndex is called, and only for Arc
                            // workspaces with effective dates enabled.
                            workspace.Reindex();
                        }
                        //This is for Arc and Non Arc workspace to stop indexing when posting executed by user. For VOPP not set this value to false
                        workspace.FreezeIndex(false);

                        CurrentJob.UpdateStatus(ILResources.GetString("FS_BegunPosting"), 25, ProcessingStatus.Running, null, null);
                        // Pending folder, document and permission changes are sent by
                        // UpdateWorkspace before the sync job is looked up.
                        workspace.UpdateWorkspace();
                        //Put the job in the queue !!!                      
                        ILCLogging.HandleLogging("Getting syncjob list for posting " + Name, LogMessageType.INFO,
                                                 LogMessagePriority.NORMAL);
                        ISyncJob[] syncJobList = SynchronizationManager.Instance.GetSyncJobProxyList();
                        // Finds the sync job for this workspace in the manager's list; if none is
                        // found nothing is queued and no monitor thread starts.
                        SyncJob syncJob = GetSyncJob(syncJobList, workspaceId);
                        if (syncJob != null)
                        {
                            syncJob.ClientType = ClientType.Filesplit;
                            syncJob.PostingName = Name;
                            SynchronizationManager.Instance.AddToQueue(syncJob.SyncJobId);
                            // The id is kept on the posting, and the monitor receives the current
                            // context.
                            syncJobId = syncJob.SyncJobId;
                            ILCLogging.HandleLogging("Started Sync queue thread for posting " + Name, LogMessageType.INFO,
                                                     LogMessagePriority.NORMAL);
                            monitorSyncJobQueueThread(Context.currentContext);
                        }
                    }
                    else
                    {
                        // No item was fully prepared: the posting is marked failed at the
                        // archiving stage and saved as a non-processing draft.
                        CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 25, ProcessingStatus.Running, null, null);
                        postingLog = postingLog + Environment.NewLine + ILResources.GetString("Filesplit_NoPemissionToCreate") + this.Name;
                        this.status = DistributionStatus.Failed;
                        this.stage = DistributionStage.Archiving;
                        isAnyError = true;
                        // Save As Draft
                        CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, ProcessingStatus.Running, null, null);
                        SaveAsDraft(false);
                        MarkDirty();

                        //CRITICAL
                        ((AbstractBusinessObject)Context.currentContext.User).MarkDirty();

                        //CleanUp All temp Files
                        CurrentJob.UpdateStatus(ILResources.GetString("FS_CleaningUpTempFiles"), 25, ProcessingStatus.Running, null, null);
                        // Temp files are cleaned and the rollback flag removed before the final
                        // failed status, which is reported with progress 1.
                        CleanupTempFiles();
                        Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(workspaceId);
                        CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_ExecutionFailed"), 1, ProcessingStatus.Failed, null, null);
                    }
                }

            }
            catch (WebServiceCommunicationException webServiceException)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.Failed, null, webServiceException);
                // Kept on the posting; a later HandleJobException call replaces it with its own
                // wrapped exception.
                jobException = webServiceException;
                ILCException.HandleException(webServiceException);
                postingLog = postingLog + Environment.NewLine + "Cannot connect ILP for posting: " + this.Name;
            }
            catch (MultiFactorAuthenticationException multiFactorException)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.Failed, null, multiFactorException);
                jobException = multiFactorException;
                ILCException.HandleException(multiFactorException);
                postingLog = postingLog + Environment.NewLine + "MFA exception thrown with posting: " + this.Name;
            }
            catch (SessionExpiredException sessionException)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.Failed, null, sessionException);
                jobException = sessionException;
                ILCException.HandleException(sessionException);
                postingLog = postingLog + Environment.NewLine + "Session expired exception thrown with posting: " + this.Name;
            }
            catch (PermissionException permissionException)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.Failed, null, permissionException);
                jobException = permissionException;
                ILCException.HandleException(permissionException);
                postingLog = postingLog + Environment.NewLine + "Permission exception thrown with posting: " + this.Name;
            }
            catch (Exception exc)
            {
                // Any other exception fails the posting and every item through HandleJobException,
                // which sets Status before the finally block checks it.
                HandleJobException(DistributionStatus.Failed, DistributionStage.Archiving, DistributionItemStatus.Failed,
                                   ILResources.GetString("Filesplit_ExecutePostingFailed"), exc);
                postingLog = postingLog + Environment.NewLine + "Exception thrown with posting: " + this.Name;
            }
            finally
            {
                // Runs on every exit, including the early returns.
                CommonUtilities.IgnoreAutoResumeSet = false;
                if (!string.IsNullOrEmpty(token))
                {
                    // Stops the session only if the item loop did not stop it, for example after
                    // an early return or an exception.
                    Context.currentContext.User.StopRefreshSession(token);
                }
                // The whole postingLog is written through the exception handler as one entry,
                // whatever the outcome.
                ILCException.HandleException(new Exception(postingLog));
                // Any run that leaves Status still reading Executing is treated as a failure, so a
                // posting is never left looking like it is still executing after this method.
                if (Status == DistributionStatus.Executing)
                {
                    Exception exception = new Exception(ILResources.GetString("FileSplit_PostingFailed"));
                    HandleJobException(DistributionStatus.Failed, DistributionStage.Archiving, DistributionItemStatus.Failed,
                                   ILResources.GetString("Filesplit_ExecutePostingFailed"), exception);
                }

            }

            ILCLogging.HandleLogging("Completed Processing posting job for posting: " + this.Name,
                LogMessageType.INFO, LogMessagePriority.NORMAL);

        }
        /// <summary>
        /// To handle fail scenarios
        /// </summary>
        /// <param name="failStatus"></param>
        /// <param name="distributionStage"></param>
        /// <param name="distributionItemStatus"></param>
        /// <param name="distributionItemErrorMessage"></param>
        /// <param name="ex"></param>
        public void HandleJobException(DistributionStatus failStatus, DistributionStage distributionStage,
            DistributionItemStatus distributionItemStatus, string distributionItemErrorMessage, Exception ex)
        {
            // The exception is logged first, before any state changes.
            ILCException.HandleException(ex);
            Status = failStatus;
            stage = distributionStage;
            isAnyError = true;
            // Every item gets the same status and error message; clearing HasChanges drops pending
            // item changes, and an empty or null list is skipped.
            if (distributionItems != null && distributionItems.Count > 0)
            {
                foreach (DistributionItem di in distributionItems)
                {
                    di.HasChanges = false;
                    di.Status = distributionItemStatus;
                    di.AddErrorMessage(distributionItemErrorMessage);
                }

            }
            // The posting is saved as a non-processing draft, and both the posting and the user
            // are marked dirty so the failed state is saved.
            SaveAsDraft(false);
            MarkDirty();
            //CRITICAL
            ((AbstractBusinessObject)Context.currentContext.User).MarkDirty();
            // The job is reported failed at progress 100 with the original exception attached.
            CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, ex);
            // Replaces any jobException set earlier with an application exception built from the
            // full text of ex.
            jobException = new ILCBaseApplicationException(ex.ToString());
        }

    }
}
