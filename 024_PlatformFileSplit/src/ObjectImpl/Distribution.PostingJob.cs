/*
 * Runs the background job that posts a distribution's generated files into a workspace, plus a
 * lighter job that only loads the distribution. The posting job loads the distribution and checks
 * that the workspace is not queued, exists and has something to upload. It then saves a draft and
 * walks the items, creating folders, documents, custom fields and permissions for each. Last, it
 * pushes the workspace update and queues a sync job. Progress goes through
 * CurrentJob.UpdateStatus, and an audit text is built up in postingLog and written out in the
 * finally block. A session refresh token is held for the item loop, and unexpected failures go
 * through HandleJobException, which fails the distribution and every item.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Common.Utilities.WSBException.CustomException;

using Lanvivio.Common.Utilities.LongPaths;

namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        #region ProcessJob

        /// <summary>
        /// Processes the posting job.
        /// </summary>
        public void ProcessPostingJob()
        {
            // Stays null until the session refresh starts; the finally block stops a session only
            // when this is non-empty, so early returns before StartRefreshSession have nothing to
            // stop.
            string refreshId = null;
            try
            {
                // Set for the whole job and reset to false in the finally block, whichever way the
                // method leaves.
                CommonUtilities.IgnoreAutoResumeSet = true;
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 25, ProcessingStatus.InProgress, null, null);

                LoadDistribution();
                ILCLogging.HandleLogging("Execution started for " + Name, LogMessageType.Information, LogMessagePriority.Low);

                // A stored last login equal to DateTime.MinValue is treated as "no login", so the
                // field ends up null rather than holding the minimum date.
                lastLoginDateTime = Context.currentContext.User.LastLoginDate;

                if (lastLoginDateTime.HasValue && lastLoginDateTime == DateTime.MinValue)
                    lastLoginDateTime = null;

                SynchronizationManager.Instance.RefreshUserSession();

                // Every early exit below follows one pattern: remove the workspace's
                // rollback-required entry, then report Failed at progress 0 with the preparing
                // message filled as 1 of distributionItems.Count (e.g. "1" of "4" for four items).
                // Here the error code comes from the queue response.
                WSBResponse response = CheckIfWorkspaceInQueue();
                if (response.MainResponse == Response.Failure)
                {
                    Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(workspaceId);
                    CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessagePreparingPostings").Replace("<PreparedCounter>", "1".ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 0, ProcessingStatus.Failed, response.ErrorCode, null);
                    return;
                }

                //get user token for this job; it is stopped after the item loop, or in the finally
                // block on any other exit.
                refreshId = Context.currentContext.User.StartRefreshSession();

                // Checked for null right after the cast; a missing workspace fails the job with a
                // fixed error key.
                AbstractWorkspace ws = (AbstractWorkspace)Context.currentContext.User.getWorkspace(workspaceId);
                if (ws == null)
                {
                    Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(workspaceId);
                    CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessagePreparingPostings").Replace("<PreparedCounter>", "1".ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 0, ProcessingStatus.Failed, "FileSplit_WorkspaceNotFoundWithSpecifiedID", null);
                    return;
                }

                // Only EDAP distributions fail when no item is marked for upload; other types
                // carry on to the next check.
                if (!HasAnyDistItemForUpload() && DistributionType == DistributionType.EDAP)
                {
                    Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(workspaceId);
                    CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessagePreparingPostings").Replace("<PreparedCounter>", "1".ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 0, ProcessingStatus.Failed, "FileSplit_DistributionHasNoItemToUpload", null);
                    return;
                }

                // This check applies to every distribution type.
                if (!HasAnyExistingPostingReportToSubmit())
                {
                    Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(workspaceId);
                    CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessagePreparingPostings").Replace("<PreparedCounter>", "1".ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 0, ProcessingStatus.Failed, "FileSplit_HasNoItemToUpload", null);
                    return;
                }

                // logging storage information
                LogStorageDetails();

                // The workspace agreement is accepted before any folder or document is created in
                // it.
                ws.ExplicitAcceptWorkspaceAgreement();

                // Logging for audit purposes
                postingLog = postingLog + System.Environment.NewLine + "Posting execution log for posting name:" + name;
                postingLog = postingLog + System.Environment.NewLine + "Exchange Id:" + ws.getWorkSpaceID();
                

                // Default value of allow folder creation of ini file is true
                bool canCreateFolder = true;
                // Folder and document permission steps further down run only when the flup setting
                // is off; with it on, both flags are false and those branches are skipped.
                bool folderPermissions = !IsFlupEnabled;
                bool documentPermissions = !isFlupEnabled;

                // If the setting is missing or is not "true" or "false", the default true set
                // above is kept.
                if (!Boolean.TryParse(BusinessConfiguration.GetConfigurationValue("FileSplitAllowFolderCreation"), out canCreateFolder))
                    canCreateFolder = true;

                if (!isFlupEnabled)
                {
                    // Only the audit log reflects this setting here; the permission branches in
                    // the item loop read FolderPermissioningEnabled again for each document.
                    if (ws.GetWorkspaceSettings().FolderPermissioningEnabled == true)
                    {
                        postingLog = postingLog + System.Environment.NewLine + "Folder permissioning is enabled";

                        var getPermission = ws.getCommunicator().GetWorkspaceContentPermissions(ws);
                    }
                    else
                    {
                        postingLog = postingLog + System.Environment.NewLine + "Folder permissioning is disabled";
                    }
                }

                // The distribution is marked as processing before the first draft save, so that
                // save stores the Processing status and stage.
                lastProcessingDateTime = DateTime.Now;
                status = DistributionStatus.Processing;
                stage = DistributionStage.Processing;

                // Documents are approved in this first draft save only when flup is on; the
                // failure path later saves with false.
                bool approveDocuments = false;
                if (isFlupEnabled)
                    approveDocuments = true;

                SaveAsDraft(approveDocuments);
                // Becomes true once any item gets through the upload branch; if it stays false
                // while uploads were expected, the distribution is marked Incomplete after the
                // loop.
                bool isPreparedSuccessfully = false;

                // A 1-based index of the item being prepared, raised once per item, including
                // skipped and failed ones, and used both in the progress text and as the progress
                // value.
                int count = 1;

                // Workspace groups are created once, before the item loop, and only when flup is
                // off.
                if (!isFlupEnabled)
                    CreateGroups(ws);

                ILCLogging.HandleLogging("Started creating folders, documents and groups for each posting item of posting " + Name, LogMessageType.Debug, LogMessagePriority.Low);
                foreach (DistributionItem item in DistributionItems)
                {
                    try
                    {
                        // An item a resumed run found posted already is not posted again; it ends
                        // as a posted document's item does, so its alert goes with the others.
                        if (item.Status == DistributionItemStatus.UPLOADING || item.Status == DistributionItemStatus.UPLOADING_WITH_CONTENT_SUCCEEDED)
                        {
                            // A resumed item becomes COMPLETED when it neither assigns permissions
                            // on execution nor uses flup, and SUCCESS otherwise; e.g.
                            // AssignPermissionsOnExecution = true gives SUCCESS.
                            item.Status = !item.AssignPermissionsOnExecution && item.IsFlupEnabled == false ? DistributionItemStatus.COMPLETED : DistributionItemStatus.SUCCESS;
                            count++;
                            continue;
                        }

                        // A null or empty FileName logs as an empty name rather than failing the
                        // string concatenation.
                        string fileName = string.Empty;
                        if (!string.IsNullOrEmpty(item.FileName))
                        {
                            fileName = item.FileName;
                        }

                        postingLog = postingLog + System.Environment.NewLine + " Preparing Counter: " + count + " " + fileName;

                        // For the third of ten items this reports "3" of "10" with progress value
                        // 3.
                        CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessagePreparingPostings").Replace("<PreparedCounter>", count.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), count, ProcessingStatus.InProgress, null, null);

                        List<GroupPermission> groupPermissionList = new List<GroupPermission>();
                        List<AbstractContent> contentList = new List<AbstractContent>();
                        AbstractFolder targetFolder = null;
                        // Only items marked Upload with a generated file get content; any other
                        // item just has its alert switched off in the else branch.
                        if (item.Upload && item.GeneratedFilePath != null)
                        {
                            if (distributionType != DistributionType.ExistingWorkspace)
                            {
                                // The target path is split on backslashes, e.g. "Reports\North\Q1"
                                // gives three segments; the folder returned for the top level is
                                // the starting point passed to CreateSubFolders with the same
                                // segments.
                                string[] pathSplitValues = item.TargetFolderPath.Split('\\');
                                targetFolder = CreateTopLevelFolder(item, pathSplitValues, ws, canCreateFolder);
                                targetFolder = CreateSubFolders(item, pathSplitValues, ws, targetFolder, canCreateFolder);
                            }
                            else
                            {
                                // Distributions into an existing workspace reuse the stored folder
                                // id instead of building the path.
                                targetFolder = WSBHelper.GetFolderById(item.WorkspaceId, item.folderId);
                            }


                            // In non-Arc workspaces an item with a publication title gets a
                            // publication, which replaces targetFolder, so the document is created
                            // inside it.
                            if (item.PublicationTitle != null && !ws.ArcEnabled)
                            {
                                targetFolder = CreatePublication(item, ws, targetFolder, contentList);
                            }

                            IDocument matchingDocument = null;
                            // An existing document is looked up for replacement only when folder
                            // permissions apply, the workspace is Arc-enabled, replacing is
                            // switched on and the item was flagged as having a match.
                            if (folderPermissions && ws.ArcEnabled && ReplaceExistingDocuments && item.MatchingDocumentFound)
                            {
                                matchingDocument = GetMatchingDocument(item, ws);
                            }

                            // CreateContent takes an array of paths, so the single generated file
                            // is wrapped in a one-element array.
                            string[] fileToBePosted = new string[1];
                            fileToBePosted[0] = item.GeneratedFilePath;
                            var docName = Path.GetFileNameWithoutExtension(fileToBePosted[0]);

                            // EDAP names are stripped of characters invalid for the workspace
                            // kind; other types keep the plain name without extension, e.g.
                            // "Statement.pdf" gives "Statement".
                            if (DistributionType == DistributionType.EDAP)
                            {
                                if (ws.ArcEnabled)
                                {
                                    docName = RemoveInvalidArcDocumentCharacters(Path.GetFileNameWithoutExtension(fileToBePosted[0]));
                                }
                                else
                                {
                                    docName = RemoveInvalid5XDocumentCharacters(Path.GetFileNameWithoutExtension(fileToBePosted[0]));
                                }
                            }


                            AbstractDocument doc = null;
                            // A matching document gets the new file as its attachment and is
                            // renamed to its own current name, so the replacement keeps the
                            // existing name.
                            if (matchingDocument != null && folderPermissions)
                            {
                                string documentName = matchingDocument.getName();
                                matchingDocument.UpdateAttachment(fileToBePosted[0]);
                                matchingDocument.Rename(documentName);
                                doc = matchingDocument as AbstractDocument;
                            }
                            else
                            {
                                // Otherwise the file is created as new content in targetFolder,
                                // and the created document is then found by its cleaned name and
                                // extension.
                                ws.CreateContent(fileToBePosted, targetFolder, Lanvivio.Common.BusinessObject.ContentLocation.Into, false, false, false);

                                // Leading dots are trimmed before the lookup, e.g. ".notes.pdf"
                                // gives ".notes" from GetFileNameWithoutExtension and then
                                // "notes".
                                if (!string.IsNullOrEmpty(docName) && docName.StartsWith("."))
                                {
                                    docName = docName.TrimStart('.');
                                }

                                doc = WSBHelper.GetMappedChildDocument(targetFolder, docName, Path.GetExtension(fileToBePosted[0]));

                                // These statuses mark the new document as added under its parent
                                // and as carrying custom field changes before ApplyCF and the
                                // later UpdateWorkspace call.
                                doc.setParentStatus(ChangeStatus.ChildrenAdded);
                                doc.setStatus(ChangeStatus.UpdatedCustomField);

                                // EDAP documents take FileName as is; other types get ".pdf"
                                // appended, e.g. "Statement" becomes "Statement.pdf".
                                if (DistributionType == DistributionType.EDAP)
                                    doc.Name = item.FileName;
                                else
                                    doc.Name = item.FileName + ".pdf";

                                // Runs after the name is set, so any duplicate adjustment works on
                                // the final name.
                                ws.checkNameForDupAndAdjustIfNeeded(doc);

                                if (documentPermissions)
                                {
                                    // A non-empty default subject is rebuilt from the workspace's
                                    // create-alert subject when one exists, or from the resource
                                    // text otherwise, with the document and workspace names filled
                                    // in.
                                    DocumentAlertSubjectMessage docAlertSubMsg = ws.GetDocumentAlertSubjectMessage(DocumentAlertType.Create);
                                    if (!string.IsNullOrEmpty(item.Subject) && item.IsDefaultSubject)
                                    {
                                        if (null != docAlertSubMsg)
                                        {
                                            item.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(docAlertSubMsg.DocumentAlertSubjectText, doc.Name, WorkspaceName);
                                        }
                                        else
                                        {
                                            item.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(ILResources.GetString("Alert_ARC_Subject_Create_Doc"), doc.Name, WorkspaceName);
                                        }
                                    }
                                }
                            }

                            // The new or replaced document's index is kept on the item.
                            item.documentIndex = doc.Id.Index;
                            // Effective dates are set only when the workspace is Arc-enabled with
                            // effective dates on; the same condition triggers Reindex after the
                            // loop.
                            if (ws.ArcEnabled && ws.EffectiveDateEnabled)
                            {
                                doc.setDCMSettings(new IBusinessObject[] { doc }, item.EffectiveDate, false);
                            }

                            ApplyCF(doc, ws);

                            // Three permission paths follow: without flup and without
                            // assign-on-execution, permissions are reset here; without flup but
                            // with assign-on-execution, the item's own rules apply; with flup,
                            // nothing is done here.
                            if (!isFlupEnabled && !item.AssignPermissionsOnExecution)
                            {
                                if (ws.WorkspaceSettings.FolderPermissioningEnabled == true)
                                {
                                    // The explicit list is created if missing and then emptied, so
                                    // the document starts with no explicit permissions before new
                                    // ones are set.
                                    if (doc.GroupPermissionList == null)
                                    {
                                        doc.GroupPermissionList = new List<GroupPermission>();
                                    }
                                    doc.GroupPermissionList.Clear();

                                    if (doc.Parent != null)
                                    {
                                        List<IGroupPermission> contentGroupPermissions = new List<IGroupPermission>();
                                        // Each group on the parent folder gets a Do_Not_Protect
                                        // permission with PermissionApplied.None for all five
                                        // values, so the document lists the same groups as its
                                        // folder.
                                        IGroupPermission[] folderGroupPermissions = (doc.Parent as AbstractFolder).GetGroupPermissions();

                                        if (folderGroupPermissions != null && folderGroupPermissions.Length > 0)
                                        {
                                            foreach (IGroupPermission folderGroupPermission in folderGroupPermissions)
                                            {
                                                GroupPermission groupPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(ws, folderGroupPermission.WorkspaceUserGroup, ProtectionType.Do_Not_Protect, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None);
                                                contentGroupPermissions.Add(groupPermission);
                                            }
                                        }

                                        // This also runs when the folder has no groups, which
                                        // leaves the document with an empty permission array.
                                        doc.SetContentGroupPermissions(contentGroupPermissions.ToArray());
                                    }
                                    doc.setStatus(ChangeStatus.PermissionChanged);
                                }
                                else if (ws.WorkspaceSettings.FolderPermissioningEnabled == false && matchingDocument != null)
                                {
                                    // Without folder permissioning, only a replaced document is
                                    // reset, using every group returned by
                                    // GetWorkspaceGroups(false).
                                    if (doc.GroupPermissionList == null)
                                    {
                                        doc.GroupPermissionList = new List<GroupPermission>();
                                    }
                                    doc.GroupPermissionList.Clear();

                                    List<IGroupPermission> contentGroupPermissions = new List<IGroupPermission>();
                                    IWorkspaceUserGroup[] workspaceGroups = ws.GetWorkspaceGroups(false);

                                    if (workspaceGroups != null && workspaceGroups.Length > 0)
                                    {
                                        foreach (IWorkspaceUserGroup group in workspaceGroups)
                                        {
                                            GroupPermission groupPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(ws, group, ProtectionType.Do_Not_Protect, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None);
                                            contentGroupPermissions.Add(groupPermission);
                                        }

                                        // Permissions are set only when the workspace has groups,
                                        // but the status below is set either way.
                                        doc.SetContentGroupPermissions(contentGroupPermissions.ToArray());
                                    }
                                    doc.setStatus(ChangeStatus.PermissionChanged);
                                }

                            }
                            else if (!isFlupEnabled)
                            {
                                // Marks the case where the item uses folder permissions, or none
                                // of its own, in a workspace with folder permissioning; then only
                                // a replaced document's explicit list is cleared.
                                bool folderPermissionsHandled = false;
                                if ((!item.ApplyPermissions) || item.ApplyFolderPermissions)
                                {
                                    if (ws.WorkspaceSettings.FolderPermissioningEnabled == true)
                                    {
                                        if (matchingDocument != null)
                                        {
                                            if (doc.GroupPermissionList == null)
                                            {
                                                doc.GroupPermissionList = new List<GroupPermission>();
                                            }
                                            doc.GroupPermissionList.Clear();
                                            doc.setStatus(ChangeStatus.PermissionChanged);
                                        }
                                        folderPermissionsHandled = true;
                                    }
                                }

                                if (!folderPermissionsHandled)
                                {
                                    // When folder permissions were not handled above, a replaced
                                    // document is still cleared before group permissions are
                                    // assigned.
                                    if (matchingDocument != null)
                                    {
                                        if (doc.GroupPermissionList == null)
                                        {
                                            doc.GroupPermissionList = new List<GroupPermission>();
                                        }
                                        doc.GroupPermissionList.Clear();
                                        doc.setStatus(ChangeStatus.PermissionChanged);
                                    }

                                    if (item.GroupName != null)
                                    {
                                        // In Arc workspaces the document joins contentList, which
                                        // may already hold a publication, before
                                        // AssignGroupPermissions runs on the list.
                                        if (ws.ArcEnabled)
                                        {
                                            contentList.Add(doc);
                                        }
                                        AssignGroupPermissions(item, ws, contentList);
                                    }
                                }
                            }

                            isPreparedSuccessfully = true;

                        }

                        else
                        {
                            // Items that post nothing send no alert.
                            item.SendAlert = SendAlertType.Off;
                        }
                    }
                    catch (CreateContentException)
                    {
                        // Only CreateContentException is caught per item: the item is marked Error
                        // and dirty and the loop goes on, while any other exception leaves the
                        // loop for the outer handlers.
                        item.AddErrorMessage(ILResources.GetString("FileSplit_NoPermissiontoCreate"));
                        item.Status = DistributionItemStatus.Error;
                        item.MarkDirty();
                    }

                    // Reached for successful, skipped-upload and failed items alike, so the
                    // counter tracks the next item's position.
                    count++;
                }

                // The token is stopped here and cleared so the finally block does not stop it a
                // second time.
                if (!string.IsNullOrEmpty(refreshId))
                {
                    Context.currentContext.User.StopRefreshSession(refreshId);
                    refreshId = null;
                }

                DumpDistributionDetails();

                // Posting goes on when any upload was flagged, or when an EDAP distribution has
                // items for upload; otherwise no further status is reported here.
                if (hasAnyUpload || ((HasAnyDistItemForUpload() && DistributionType == DistributionType.EDAP)))
                {
                    // No item got through: the distribution becomes Incomplete at its final stage,
                    // is saved as a draft without approval, temp files are removed and the job is
                    // reported Failed at progress 1.
                    if (!isPreparedSuccessfully)
                    {
                        CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 25, ProcessingStatus.InProgress, null, null);

                        // Logging for audit purposes
                        postingLog = postingLog + System.Environment.NewLine + ILResources.GetString("Filesplit_NoPemissionToCreate") + Name;

                        this.status = DistributionStatus.Incomplete;
                        this.stage = DistributionStage.Final;
                        this.isAnyError = true;
                        CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, ProcessingStatus.InProgress, null, null);
                    
                        // Drafting for Filesplit
                        SaveAsDraft(false);
                        this.MarkDirty();

                        // Distribution Status has been changed from incomplete to complete in Workspace List Page, need to retain the page total.
                        // This call will help in retaining the page total
                        Context.currentContext.User.MarkDirty();

                        CurrentJob.UpdateStatus(ILResources.GetString("FS_CleaningUpTempFiles"), 25, ProcessingStatus.InProgress, null, null);
                        CleanupTempFiles();

                        Context.currentContext.User.RemoveIsRollbackRequiredFromDictionary(workspaceId);
                        CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_ExecutionFailed"), 1, ProcessingStatus.Failed, null, null);
                    }
                    else
                    {
                        // Reindex only for dcm workspace 
                        if (ws.ArcEnabled && ws.EffectiveDateEnabled)
                        {
                            // Rebuilds the index so the effective dates set per document are taken
                            // in.
                            ws.Reindex();
                        }

                        // The index is unfrozen before the workspace update is pushed.
                        ws.FreezeIndex(false);

                        CurrentJob.UpdateStatus(ILResources.GetString("FS_BegunPosting"), 25, ProcessingStatus.InProgress, null, null);

                        //update documents and folders
                        ws.UpdateWorkspace();

                        {
                            //sync files

                            ILCLogging.HandleLogging("Getting syncjob list for posting " + Name, LogMessageType.Debug, LogMessagePriority.Low);
                            // The sync job for this workspace is taken from the proxy list; when
                            // none is found, the job ends here without a sync step.
                            ISyncJob[] jobList = SynchronizationManager.Instance.GetSyncJobProxyList();
                            SyncJob job = GetSyncJob(jobList, workspaceId);
                            if (job != null)
                            {
                                // The job is set up with the client type and posting name before
                                // being queued, and its id is kept in syncJobId for the monitor
                                // started next with the current context.
                                job.ClientType = ClientType.Rmi;
                                job.PostingName = Name;
                                SynchronizationManager.Instance.AddToQueue(job.SyncJobId);
                                syncJobId = job.SyncJobId;
                                ILCLogging.HandleLogging("Started Sync queue thread for posting " + Name, LogMessageType.Debug, LogMessagePriority.Low);
                                monitorSyncJobQueueThread(Context.currentContext);
                            }
                        }
                    }
                }
            }
            catch (WebServiceCommunicationException wsce)
            {
                // Each of the four known exception types fails the job at progress 1, keeps the
                // exception in jobException and adds an audit line; unlike the general case, the
                // distribution and its items are left unchanged.
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.Failed, null, wsce);
                jobException = wsce;
                ILCException.HandleException(wsce);

                // Logging for audit
                postingLog = postingLog + System.Environment.NewLine + "Cannot connect ILP for posting: " + Name;
            }
            catch (MultiFactorAuthenticationException mfae)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.Failed, null, mfae);
                jobException = mfae;
                ILCException.HandleException(mfae);

                // Logging for audit
                postingLog = postingLog + System.Environment.NewLine + "MFA exception thrown with posting: " + Name;
            }
            catch (SessionExpiredException see)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.Failed, null, see);
                jobException = see;
                ILCException.HandleException(see);

                // Logging for audit
                postingLog = postingLog + System.Environment.NewLine + "Session expired exception thrown with posting: " + Name;
            }
            catch (PermissionException pe)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.Failed, null, pe);
                jobException = pe;
                ILCException.HandleException(pe);

                // Logging for audit
                postingLog = postingLog + System.Environment.NewLine + "Permission exception thrown with posting: " + Name;
            }
            catch (Exception ex)
            {
                // Any other exception fails the distribution and every item through
                // HandleJobException.
                HandleJobException(DistributionStatus.Incomplete, DistributionStage.Final, DistributionItemStatus.Error, ILResources.GetString("Filesplit_ExecutePostingFailed"), ex);

                // Logging for audit
                postingLog = postingLog + System.Environment.NewLine + "Exception thrown with posting: " + Name;
            }
            finally
            {
                // Runs after every exit path, early returns included.
                CommonUtilities.IgnoreAutoResumeSet = false;
                if (!string.IsNullOrEmpty(refreshId))
                {
                    // The token is still held only when an exception or return came after it was
                    // started and before the loop finished; the audit text is then written out
                    // through the exception handler.
                    Context.currentContext.User.StopRefreshSession(refreshId);
                }
                // Logging just before execution ends
                ILCException.HandleException(new Exception(postingLog));
            }
            // Reached only when the try block finishes or a catch handles the exception; early
            // returns skip it.
            ILCLogging.HandleLogging("Completed Processing posting job for posting: " + Name, LogMessageType.Debug, LogMessagePriority.Low);
        }

        /// <summary>
        /// Fails the whole distribution: it logs the exception and sets the given status and stage
        /// plus the error flag. It gives every item the given status and error message, with
        /// HasChanges set to false. It then saves a draft without approval, marks the job Failed at
        /// progress 100 and stores a wrapped exception.
        /// </summary>
        public void HandleJobException(DistributionStatus failStatus, DistributionStage distributionStage, DistributionItemStatus distributionItemStatus,
                                       string distributionItemErrorMessage, Exception ex)
        {
            ILCException.HandleException(ex);
            Status = failStatus;
            stage = distributionStage;
            isAnyError = true;
            // A null or empty item list skips the per-item marking; the distribution itself is
            // still failed.
            if (distributionItems != null && distributionItems.Count > 0)
            {
                foreach (DistributionItem item in distributionItems)
                {
                    item.HasChanges = false;
                    item.Status = distributionItemStatus;
                    item.AddErrorMessage(distributionItemErrorMessage);
                }
            }
            SaveAsDraft(false);
            this.MarkDirty();
            // Distribution Status has been changed from incomplete to complete in Workspace List Page, need to retain the page total.
            // This call will help in retaining the page total
            Context.currentContext.User.MarkDirty();

            CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, ex);
            // The wrapper is built from ex.ToString(), so its message carries the type, message
            // and stack trace of the original exception.
            jobException = new ILCBaseApplicationException(ex.ToString());
        }

        #endregion



        #region ProcessLoadDistributionJob

        /// <summary>
        /// Loads the distribution as a job, reporting progress 25 before the load and 100 Completed
        /// after it.
        /// </summary>
        public void ProcessLoadDistributionJob()
        {
            CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 25, ProcessingStatus.InProgress, null, null);

            ILCLogging.HandleLogging("Entering Method - " + "Distribution.ProcessLoadDistributionJob at :" + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Medium);
            try
            {
                LoadDistribution();
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Completed, null, null);
            }
            catch (WebServiceCommunicationException wsce)
            {
                // The four known exception types fail the job at progress 100, store the exception
                // in jobException and log an information line, leaving the method normally.
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, wsce);
                jobException = wsce;
                ILCException.HandleException(wsce);
                ILCLogging.HandleLogging("During load distribution web service communication exception thrown with posting: " + Name, LogMessageType.Information, LogMessagePriority.Low);
            }
            catch (MultiFactorAuthenticationException mfae)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, mfae);
                jobException = mfae;
                ILCException.HandleException(mfae);
                ILCLogging.HandleLogging("During load distribution MultiFactorAuthentication exception thrown with posting: " + Name, LogMessageType.Information, LogMessagePriority.Low);
            }
            catch (SessionExpiredException see)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, see);
                jobException = see;
                ILCException.HandleException(see);
                ILCLogging.HandleLogging("During load distribution session expired exception thrown with posting: " + Name, LogMessageType.Information, LogMessagePriority.Low);
            }
            catch (PermissionException pe)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, pe);
                jobException = pe;
                ILCException.HandleException(pe);
                ILCLogging.HandleLogging("During load distribution Permission exception thrown with posting: " + Name, LogMessageType.Information, LogMessagePriority.Low);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                ILCLogging.HandleLogging("Exception thrown when load distribution with posting: " + Name, LogMessageType.Information, LogMessagePriority.Low);
                // Any other exception is logged and rethrown to the caller, so the exit log line
                // below is skipped.
                throw e;
            }

            // Written after a successful load or a handled known exception.
            ILCLogging.HandleLogging("Existing Method - " + "Distribution.ProcessLoadDistributionJob at :" + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Medium);
        }

        #endregion
    }

}
