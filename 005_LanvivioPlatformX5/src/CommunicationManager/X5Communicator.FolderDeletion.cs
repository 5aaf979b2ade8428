/*
 * Deletes folders and publications, and updates attachments, on the X5 organizer service through
 * bulk requests, then writes each outcome back onto the sync commands. Both sync methods open a
 * FiveXCommunicator from the current session and call setOrganizerLimit with the first command's
 * workspace. They then split the work with BreakIntoChunks by OrganizerBulkLimit and send each
 * chunk through entitiesInBulk. Folder deletion first orders its commands in the shared deleteList
 * field through buildDeleteList, which also writes the shared parentURI field. Results are matched
 * to commands by position, and when a chunk returns no results every command in it is marked as an
 * error.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;

using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.X5.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using CommonUtilities = Lanvivio.Common.Utilities.CommonUtilities;

using Lanvivio.Platform.X5.PlatformX5WebProxies.OrganizerService;
using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
using ilContext = Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilContext;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    public partial class X5Communicator : ICommunicator
    {
        #region Sync

        /// <summary>
        /// Adds one command to the shared deleteList field. The new command goes either to the
        /// front or directly ahead of the first entry that searchInDeleteList matches, so it never
        /// lands at the end of a non-empty list. For example, with [A] and no match, adding B gives
        /// [B, A]; with [A, C] and a match at C, it gives [A, B, C].
        /// </summary>
        private void buildDeleteList(SyncDeleteFolderCommand p_folder)
        {
            // An empty list needs no search, so the first command is simply appended.
            if (deleteList.Count <= 0)
            {
                deleteList.Add(p_folder);
            }
            else
            {
                // The shared parentURI field is assigned before FindIndex runs, so it holds this
                // folder's parent while searchInDeleteList is evaluated. The cast throws if the
                // folder is not an AbstractContent.
                parentURI = ((AbstractContent)p_folder.Folder).ParentID;
                int index = deleteList.FindIndex(searchInDeleteList);
                if (index == -1)
                {
                    deleteList.Insert(0, p_folder);
                }
                else
                {
                    // Inserting at the found index shifts the matched entry one place back, so the
                    // new command comes before it.
                    deleteList.Insert(index, p_folder);
                }
            }
        }

        /// <summary>
        /// Marks each command as in progress and queues the deletable ones in deleteList. It sends
        /// them chunk by chunk and then sets status, reason, error code, progress and end time on
        /// each sent command. Only sent commands that get a result produce a ServerReport, so the
        /// returned list can be shorter than the input.
        /// </summary>
        public List<ServerReport> deleteFolder(List<SyncDeleteFolderCommand> syncFolderCmds)
        {
            logInfo(" Five X Delete Folder Start");
            ServerReport sr = new ServerReport();
            List<ServerReport> deleteReports = new List<ServerReport>();
            Context context = Context.currentContext;

            // The auth token is the IAM access token when one is present, and otherwise the IAM
            // token.
            FiveXCommunicator communicator = new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext() { globalSessionID = context.ClientSession.getGlobalSessionID(), sessionID = context.ClientSession.getSessionID(), authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(), connectSid = context.ClientSession.getConnectSid() });
            if (syncFolderCmds.Count > 0)
            {
                // This is skipped for an empty input list. The first command's workspace stands
                // for the whole batch.
                this.setOrganizerLimit(syncFolderCmds[0].Folder.Workspace.ILuri, communicator);
            }
            string faultDescription = string.Empty;
            string wsbErrorCode = string.Empty;
            apiOrganizerActionData actionData = null;
			
			for (int i = 0; i <= syncFolderCmds.Count - 1; i++)
            {
                syncFolderCmds[i].setStatus(Common.SyncCommandStatus.InProgress);
                syncFolderCmds[i].StartDateTime = System.DateTime.Now;

                if (syncFolderCmds[i].Folder is X5Folder)
                {
                    X5Folder currentFolder = (X5Folder)syncFolderCmds[i].Folder;
                    buildDeleteList(syncFolderCmds[i]);

                }
                else
                {
                    // Anything that is not an X5Folder is cast to X5Publication, and the cast
                    // throws for any other folder type.
                    X5Publication currentPublication = (X5Publication)syncFolderCmds[i].Folder;
                    // With DeleteFolderContents equal to "F", a publication that still has
                    // attachments is refused locally. It is finished as an error here, never sent,
                    // and gets no ServerReport.
                    if (syncFolderCmds[i].DeleteFolderContents == "F")
                    {
                        PlatformX5WebProxies.PublicationService.apiPublicationData publicationInfo = communicator.getPublicationForView(currentPublication.CurrentID);
                        if (publicationInfo.attachments.Length > 0)
                        {
                            syncFolderCmds[i].setStatus(Common.SyncCommandStatus.Error);
                            syncFolderCmds[i].ErrorReason = "Could Not Delete Publication(s), some may not have been empty";
                            syncFolderCmds[i].Progress = 100;
                            syncFolderCmds[i].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("1-1-1-1", "1-1-1-1", ErrorCodeDestination.WORKSPACE_BUILDER);
                            syncFolderCmds[i].EndDateTime = System.DateTime.Now;
                        }
                        else
                        {
                            buildDeleteList(syncFolderCmds[i]);
                        }
                    }
                    else
                    {
                        buildDeleteList(syncFolderCmds[i]);
                    }
                }
            }

            // The chunks are taken from the ordered deleteList, so the order set by
            // buildDeleteList carries into the bulk requests.
            List<List<SyncDeleteFolderCommand>> res = BreakIntoChunks<SyncDeleteFolderCommand>(deleteList, OrganizerBulkLimit);


            for (int q = 0; q < res.Count; q++)
            {
                // The shared field is repointed at the current chunk, so the indexing below works
                // within the chunk. After the method returns, the field holds the last chunk.
                deleteList = res[q];
                apiOrganizerActionData[] actions = new apiOrganizerActionData[res[q].Count];
                if (deleteList.Count > 0)
                {
                    for (int j = 0; j <= deleteList.Count - 1; j++)
                    {
                        // Action j is built from deleteList[j], which keeps the actions in the
                        // same order as the commands.
                        actionData = ActionCreator.GetActionDataForDeleteEntity(deleteList[j].Folder.CurrentID);

                        actions[j] = actionData;
                    }
                }

                apiOrganizerResultData[] results = null;
                try
                {
                    // The whole chunk goes to the workspace of its first command.
                    results = communicator.entitiesInBulk(deleteList[0].Folder.Workspace.ILuri, actions);
                }
                catch (ILCBaseApplicationException ex)
                {
                    Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException((System.Exception)ex, LogMessageType.WARN);

                    // Session, permission and web-service communication failures leave the method
                    // at once, so no later chunk is sent.
                    if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                    {
                        throw ex;
                    }

                    // Other application errors are recorded, and results stays null, so the whole
                    // chunk is marked failed below.
                    wsbErrorCode = ex.ErrorCode;
                    faultDescription = ex.Message;
                }
                catch (System.Threading.ThreadAbortException ex)
                {
                    // On .NET Framework a ThreadAbortException is raised again at the end of this
                    // catch unless the abort is reset.
                    Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException((System.Exception)ex);
                }
                catch (Exception ex)
                {
                    Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.WARN);

                    faultDescription = ex.Message;
                }

                // count walks deleteList in step with results, so the n-th result is applied to
                // the n-th command of the chunk.
                int count = 0;
                if (results != null && results.Length > 0)
                {
                    foreach (apiOrganizerResultData result in results)
                    {
                        sr = new ServerReport();
                        // The fault code "0" means success. Any other code marks that command
                        // alone as an error.
                        if (result.faultCode == "0")
                        {
                            sr.FaultCode = result.faultCode;
                            sr.Id = result.resourceURI;
                            sr.UploadMessage = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_UpdateSuccess");
                            deleteList[count].setStatus(Common.SyncCommandStatus.Complete);
                            deleteList[count].ErrorReason = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_UpdateSuccess");
                            deleteList[count].Progress = 100;
                        }
                        else
                        {
                            sr.FaultCode = result.faultCode;
                            sr.FaultDescription = result.faultDescription;
                            sr.UploadMessage = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_UpdateFailed");
                            deleteList[count].setStatus(Common.SyncCommandStatus.Error);
                            deleteList[count].ErrorReason = result.faultDescription;
                            deleteList[count].Progress = 100;
                        }
                        // The raw fault code is converted for both outcomes.
                        deleteList[count].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(result.faultCode, result.faultCode, ErrorCodeDestination.WORKSPACE_BUILDER);

                        deleteList[count].EndDateTime = System.DateTime.Now;
                        count = count + 1;
                        deleteReports.Add(sr);
                    }
                }
                else
                {
                    // No results at all means every command in the chunk failed. The recorded
                    // message and code are used, and when they are empty the contact-admin text
                    // and a code converted from "400" and "GEN_0000" are used instead.
                    for (int j = 0; j <= deleteList.Count - 1; j++)
                    {
                        deleteList[j].setStatus(Common.SyncCommandStatus.Error);

                        if (faultDescription == string.Empty)
                        {
                            deleteList[j].ErrorReason = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                        }
                        else
                        {
                            deleteList[j].ErrorReason = faultDescription;
                        }
                        if (string.IsNullOrEmpty(wsbErrorCode))
                        {
                            deleteList[j].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("400", "GEN_0000", ErrorCodeDestination.WORKSPACE_BUILDER);
                        }
                        else
                        {
                            deleteList[j].WSBErrorCode = wsbErrorCode;
                        }
                        deleteList[j].Progress = 100;
                        deleteList[j].EndDateTime = System.DateTime.Now;
                    }
                }
            }
            
            return deleteReports;
        }

        public List<ServerReport> deleteFolder(List<SyncDeleteFolderCommand> syncFolderCmds, RequestProperty requestP)
        {
            throw new Exception("The method or operation is not implemented.");
        }

		/// <summary>
		/// Renames attachments in bulk. Each command's document becomes an update action carrying
		/// its display name and id, the actions are sent chunk by chunk, and the outcomes are
		/// written back onto the commands the same way as in deleteFolder.
		/// </summary>
		public List<ServerReport> updateDocument(List<SyncUpdateDocumentCommand> syncDocumentCmds)
        {
            logInfo("Five X Update document Start");
            ServerReport sr = new ServerReport();
            List<ServerReport> updateReports = new List<ServerReport>();
            Context context = Context.currentContext;
            FiveXCommunicator communicator = new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext() { globalSessionID = context.ClientSession.getGlobalSessionID(), sessionID = context.ClientSession.getSessionID(), authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(), connectSid = context.ClientSession.getConnectSid() });
            if (syncDocumentCmds.Count > 0)
            {
                this.setOrganizerLimit(syncDocumentCmds[0].Document.Workspace.ILuri, communicator);
            }
            string faultDescription = string.Empty;
            string wsbErrorCode = string.Empty;
            // The parameter is reassigned to each chunk in turn. Commands in later chunks are only
            // marked in progress when their own chunk is reached.
            List<List<SyncUpdateDocumentCommand>> res = BreakIntoChunks<SyncUpdateDocumentCommand>(syncDocumentCmds, OrganizerBulkLimit);
            for (int z = 0; z < res.Count; z++)
            {
                syncDocumentCmds = res[z];
                apiOrganizerActionData[] actions = new apiOrganizerActionData[syncDocumentCmds.Count];
                for (int i = 0; i <= syncDocumentCmds.Count - 1; i++)
                {

                    // The cast throws if a document is not an X5Attachment.
                    X5Attachment attachment = (X5Attachment)syncDocumentCmds[i].Document;
                    syncDocumentCmds[i].setStatus(Common.SyncCommandStatus.InProgress);
                    syncDocumentCmds[i].StartDateTime = System.DateTime.Now;
                    // The action carries the type name, the display name and the id, with an empty
                    // string and 0 as the last two arguments.
                    actions[i] = ActionCreator.GetActionDataForUpdateEntity("X5Attachment",
                        attachment.getDisplayName(), attachment.CurrentID, string.Empty, 0);

                    ActionCreator.GetActionDataForUpdateEntity("X5Attachment", attachment.getDisplayName(), attachment.CurrentID, string.Empty, 0);
                }

                apiOrganizerResultData[] results = null;
                try
                {
                    // An empty chunk sends nothing and leaves results null.
                    if (syncDocumentCmds.Count > 0)
                    {
                        // As in deleteFolder, the first command's workspace is used for the whole
                        // chunk.
                        results = communicator.entitiesInBulk(syncDocumentCmds[0].Document.Workspace.ILuri, actions);
                    }
                }
                catch (ILCBaseApplicationException ex)
                {
                    Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException((System.Exception)ex, LogMessageType.WARN);

                    if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                    {
                        // This aborts the whole update, and later chunks are not sent.
                        throw ex;
                    }

                    wsbErrorCode = ex.ErrorCode;
                    faultDescription = ex.Message;
                }
                catch (System.Threading.ThreadAbortException ex)
                {
                    Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException((System.Exception)ex);
                }
                catch (Exception ex)
                {
                    Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.WARN);

                    faultDescription = ex.Message;
                }

                int count = 0;
                // Results are applied by position to the commands of the current chunk, and each
                // result adds one report.
                if (results != null && results.Length > 0)
                {
                    foreach (apiOrganizerResultData result in results)
                    {
                        sr = new ServerReport();
                        if (result.faultCode == "0")
                        {
                            sr.FaultCode = result.faultCode;
                            sr.SubCode = result.faultCode;
                            // The report's code is converted from an empty first argument and the
                            // fault code, while the command's code below uses the fault code for
                            // both arguments.
                            sr.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode("", result.faultCode, ErrorCodeDestination.WORKSPACE_BUILDER);
                            sr.Id = result.resourceURI;
                            sr.UploadMessage = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_UpdateSuccess");
                            syncDocumentCmds[count].setStatus(Common.SyncCommandStatus.Complete);
                            syncDocumentCmds[count].ErrorReason = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_UpdateSuccess");


                        }
                        else
                        {
                            sr.FaultCode = result.faultCode;
                            sr.SubCode = result.faultCode;
                            sr.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode("", result.faultCode, ErrorCodeDestination.WORKSPACE_BUILDER);
                            // Failed reports also carry the server description in Message.
                            sr.Message = result.faultDescription;
                            sr.FaultDescription = result.faultDescription;
                            sr.UploadMessage = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_UpdateFailed");
                            syncDocumentCmds[count].setStatus(Common.SyncCommandStatus.Error);
                            syncDocumentCmds[count].ErrorReason = result.faultDescription;
                        }
                        // Progress, error code and end time are set for both outcomes once the
                        // branch is done.
                        syncDocumentCmds[count].Progress = 100;
                        syncDocumentCmds[count].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(result.faultCode, result.faultCode, ErrorCodeDestination.WORKSPACE_BUILDER);
                        syncDocumentCmds[count].EndDateTime = System.DateTime.Now;
                        count = count + 1;
                        updateReports.Add(sr);
                    }
                }
                else
                {
                    // This is the same fallback as in deleteFolder. Every command in the chunk is
                    // set to error, with the recorded message or the contact-admin text, and the
                    // recorded code or the converted "400"/"GEN_0000" code.
                    for (int j = 0; j <= syncDocumentCmds.Count - 1; j++)
                    {
                        syncDocumentCmds[j].setStatus(Common.SyncCommandStatus.Error);

                        if (faultDescription == string.Empty)
                        {
                            syncDocumentCmds[j].ErrorReason = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                        }
                        else
                        {
                            syncDocumentCmds[j].ErrorReason = faultDescription;
                        }
                        if (string.IsNullOrEmpty(wsbErrorCode))
                        {
                            syncDocumentCmds[j].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("400", "GEN_0000", ErrorCodeDestination.WORKSPACE_BUILDER);
                        }
                        else
                        {
                            syncDocumentCmds[j].WSBErrorCode = wsbErrorCode;
                        }
                        syncDocumentCmds[j].Progress = 100;
                        syncDocumentCmds[j].EndDateTime = System.DateTime.Now;
                    }
                }
            }

            logInfo("Five X Update document End");
            return updateReports;
        }

        /// <summary>
        /// Returns true when groupList is null or empty, or when any entry has the same CurrentID
        /// as wsGroup; otherwise it returns false. For example, null gives true, [g1, g2] with a
        /// match on g2 gives true, and [g1] with no match gives false.
        /// </summary>
        private bool IsWSGroupPresentInList(IWorkspaceUserGroup[] groupList, IWorkspaceUserGroup wsGroup)
        {
            bool result = true;
            try
            {
                if (groupList != null && groupList.Length > 0)
                {
                    // A non-empty list starts from false, so only a match turns the result back to
                    // true.
                    result = false;
                    foreach (IWorkspaceUserGroup ws in groupList)
                    {
                        if (ws.CurrentID == wsGroup.CurrentID)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception the method returns the value held at that moment, which is
                // false if the loop had started without finding a match.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
            }
            return result;
        }
        #endregion
    }
}
