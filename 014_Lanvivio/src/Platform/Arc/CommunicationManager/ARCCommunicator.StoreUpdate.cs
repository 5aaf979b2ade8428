/*
 * Pushes pending folder, document and permission changes for one workspace to the remote service
 * and returns the server reports built from the folder and document responses. `update` first
 * copies alert, PDF-conversion, group and workspace settings from the first command of the first
 * non-empty list into instance fields. It then takes one of two paths. When the aggregator setting
 * is on, commands are grouped into chunks and sent through `workspaceAggregator`, and documents
 * that carry a file are replaced one at a time. Otherwise it runs `Updatefolders`,
 * `UpdateDocuments` and the two permission updates in sequence. Afterwards it may send one alert
 * and clears the shared PDF-document lists, so each call starts with them empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Platform.Arc.ArcAdapter;
using Lanvivio.Common.Arc.ArcAdapter;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Arc.Communication;
using System.Web;
using System.Xml.Serialization;
using System.Xml.Schema;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using System.Threading;
using Lanvivio.Common.BusinessObject.Interface;
using System.Xml.XPath;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Common.Arc.ConversionStrategy;
using Lanvivio.Platform.Arc.Exceptions;
using Lanvivio.Common.Arc.Logging;
using Lanvivio.Common.SecurityModel;
using Newtonsoft.Json.Linq;
using HighSpeedFileTransfer;
using Lanvivio.Platform.Arc.CommunicationManager.RequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities.Log;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// The sole method that you need to update an existing store.
        /// The update commands are send in the following order: Folders, documents, folder permissions, document permissions
        /// </summary>
        public List<ServerReport> update(List<SyncUpdateFolderCommand> syncFolderCmds, List<SyncUpdateDocumentCommand> syncDocumentCmds, List<SyncUpdateFolderPermissionCommand> syncFolderPermCmds, List<SyncUpdateDocumentPermissionCommand> syncDocumentPermCmds, bool forceImmediateAlert)
        {
            // Pairs with the "End" entry logged just before the return, so the two entries bracket
            // the whole update.
            logInfo("Communication Update - Start - Time -> ");
            //This method update the ARC WS.
            ARCResponse response = null;
            // Collects only folder and document reports; the permission updates on either path add
            // nothing here.
            List<ServerReport> update_Reports = new List<ServerReport>();
            // Reused by both paths: it is replaced by helper results and cleared between stages.
            List<ARCResponse> responseList = new List<ARCResponse>();

            // Local map from a document's CurrentID to the first non-empty group-permission array
            // seen for it; later commands for the same ID do not overwrite it.
            Dictionary<string, IGroupPermission[]> grPermissions = new Dictionary<string, IGroupPermission[]>();

            //Determine if we should send alert (setting can be found in first SyncDocumentCommand object since it holds this this metadata)
            if (syncDocumentCmds.Count > 0)
            {
                // These settings are instance fields shared with the rest of the class. They come
                // from the first command of the first non-empty list, checked in the order
                // documents, document permissions, folder permissions. Folder commands alone never
                // set them, and if all three lists are empty the values from the previous call
                // stay in place.
                sendAlert = syncDocumentCmds[0].SendAlertForPermissioning;
                convertOfficeDocsToPDF = syncDocumentCmds[0].ConvertOfficeDocsToPDF;
                convertImagesToPDF = syncDocumentCmds[0].ConvertImagesToPDF;
                if (syncDocumentCmds[0].PermissionedWorkspaceGroup.Key != null)
                {
                    this.groupId = syncDocumentCmds[0].PermissionedWorkspaceGroup.Key.ToString();
                }
                // `groupName` is only taken when a group ID is present, which may be the ID set on
                // the line above or one left from an earlier call.
                if (syncDocumentCmds[0].PermissionedWorkspaceGroup.Value != null && groupId != null)
                {
                    this.groupName = syncDocumentCmds[0].PermissionedWorkspaceGroup.Value;

                }
                // The workspace comes from the command's document; `workspaceID` is derived from
                // it and used by later requests in the class.
                this.wSpace = syncDocumentCmds[0].Document.Workspace as ArcWorkspace;
                this.workspaceID = wSpace.getWorkSpaceID();
            }
            else if (syncDocumentPermCmds != null && syncDocumentPermCmds.Count > 0)
            {
                sendAlert = syncDocumentPermCmds[0].SendAlertForPermissioning;
                convertOfficeDocsToPDF = syncDocumentPermCmds[0].ConvertOfficeDocsToPDF;
                convertImagesToPDF = syncDocumentPermCmds[0].ConvertImagesToPDF;
                if (syncDocumentPermCmds[0].PermissionedWorkspaceGroup.Key != null)
                {
                    this.groupId = syncDocumentPermCmds[0].PermissionedWorkspaceGroup.Key.ToString();
                }
                if (syncDocumentPermCmds[0].PermissionedWorkspaceGroup.Value != null && groupId != null)
                {
                    this.groupName = syncDocumentPermCmds[0].PermissionedWorkspaceGroup.Value;

                }
                this.wSpace = syncDocumentPermCmds[0].Document.Workspace as ArcWorkspace;
                this.workspaceID = wSpace.getWorkSpaceID();
            }
            else if (syncFolderPermCmds != null && syncFolderPermCmds.Count > 0)
            {
                sendAlert = syncFolderPermCmds[0].SendAlertForPermissioning;
                convertOfficeDocsToPDF = syncFolderPermCmds[0].ConvertOfficeDocsToPDF;
                convertImagesToPDF = syncFolderPermCmds[0].ConvertImagesToPDF;
                if (syncFolderPermCmds[0].PermissionedWorkspaceGroup.Key != null)
                {
                    this.groupId = syncFolderPermCmds[0].PermissionedWorkspaceGroup.Key.ToString();
                }
                if (syncFolderPermCmds[0].PermissionedWorkspaceGroup.Value != null && groupId != null)
                {
                    this.groupName = syncFolderPermCmds[0].PermissionedWorkspaceGroup.Value;

                }
                this.wSpace = syncFolderPermCmds[0].Folder.Workspace as ArcWorkspace;
                this.workspaceID = wSpace.getWorkSpaceID();
            }

            // The aggregator path runs only when the configuration value is exactly "T"; any other
            // value, including a missing one, uses the sequential path below.
            if (BusinessConfiguration.GetConfigurationValue(AGGREGATORENABLED) == "T")
            {
                // Gathers every command that will be split into chunks. Folder commands are always
                // added first, so they keep their position ahead of the other kinds.
                List<SyncCommand> syncCommands = new List<SyncCommand>();

                foreach (SyncUpdateFolderCommand updateFolderCommand in syncFolderCmds)
                {
                    syncCommands.Add((SyncCommand)updateFolderCommand);
                }
                // For a workspace that is not a non-DCN exchange, document commands skip the
                // aggregator and go through `UpdateDocuments` at once, before any chunk is sent. A
                // SessionExpiredException thrown from there is not caught on this path and leaves
                // `update` entirely.
                if (this.wSpace != null && !this.wSpace.IsNonDCNExchange)
                {
                    if (syncDocumentCmds.Count > 0)
                    {
                        responseList = UpdateDocuments(syncDocumentCmds);
                        if (CreateUpdateDocumentServerReports(responseList).Count > 0)
                        {
                            update_Reports.AddRange(CreateUpdateDocumentServerReports(responseList));
                        }
                    }
                    responseList.Clear();
                }
                else
                {
                    // For a non-DCN exchange workspace (or when no workspace was resolved),
                    // document commands join the chunked batch instead.
                    foreach (SyncUpdateDocumentCommand updateDocumentCommand in syncDocumentCmds)
                    {
                        syncCommands.Add((SyncCommand)updateDocumentCommand);
                    }
                }
                // Permission commands are appended after folders and documents, so within
                // `syncCommands` the order is folders, documents, folder permissions, document
                // permissions.
                foreach (SyncUpdateFolderPermissionCommand updateFolderPermCommand in syncFolderPermCmds)
                {
                    syncCommands.Add((SyncCommand)updateFolderPermCommand);
                }
                foreach (SyncUpdateDocumentPermissionCommand updateDocumentPermCommand in syncDocumentPermCmds)
                {
                    syncCommands.Add((SyncCommand)updateDocumentPermCommand);
                }

                //Create Batches
                if (syncCommands.Count > 0)
                {
                    // Each chunk is processed on its own: one aggregator call for its non-file
                    // commands, then individual replace requests for documents with files, then
                    // `processResponse`.
                    List<List<SyncCommand>> chunks = BreakIntoChunks<SyncCommand>(syncCommands);

                    for (int i = 0; i < chunks.Count; i++)
                    {
                        List<SyncCommand> commandDataChunk = chunks[i];
                        // Records the position in the chunk of each document that has a file.
                        // These positions are later used to slot the replace responses back among
                        // the aggregator responses.
                        List<int> index_DocUpdateIndex = new List<int>();
                        // Counts every command in the chunk, whichever bucket it goes to, so it
                        // always equals the command's position in `commandDataChunk`.
                        int index = 0;
                        // Commands sent together in the aggregator request.
                        List<SyncCommand> listSyncDocCommands = new List<SyncCommand>();
                        // Documents with a file, replaced one at a time after the aggregator call.
                        List<SyncCommand> subset_docCmds = new List<SyncCommand>();

                        responseList.Clear();

                        foreach (SyncCommand syncCommand in commandDataChunk)
                        {
                            // Every command in the chunk is stamped and marked InProgress before
                            // any request is sent.
                            syncCommand.StartDateTime = DateTime.Now;
                            syncCommand.setStatus(SyncCommandStatus.InProgress);
                            if (syncCommand is SyncUpdateFolderCommand)
                            {
                                SyncUpdateFolderCommand updateFolderCommand = syncCommand as SyncUpdateFolderCommand;

                                listSyncDocCommands.Add((SyncCommand)updateFolderCommand);
                                index++;
                            }
                            else if (syncCommand is SyncUpdateDocumentCommand)
                            {
                                SyncUpdateDocumentCommand updateDocumentCommand = syncCommand as SyncUpdateDocumentCommand;
                                // Here only a null path counts as "no file". A document with a
                                // non-null path, even an empty one, goes to the individual replace
                                // list instead of the aggregator request.
                                if (updateDocumentCommand.Document.SysFilePath != null)
                                {
                                    IGroupPermission[] currentGrPermissions =
                                        updateDocumentCommand.Document.GetGroupPermissions();
                                    if ((currentGrPermissions != null) && (currentGrPermissions.Length > 0) &&
                                        !grPermissions.ContainsKey(updateDocumentCommand.Document.CurrentID))
                                    {
                                        grPermissions.Add(updateDocumentCommand.Document.CurrentID, currentGrPermissions);
                                    }

                                    subset_docCmds.Add((SyncCommand)updateDocumentCommand);
                                    // Example: for a chunk [folder, docA with file, docB without
                                    // file], the folder gets position 0, docA records 1, docB gets
                                    // 2. The aggregator request then holds [folder, docB].
                                    index_DocUpdateIndex.Add(index);
                                    // May add the document to the shared PDF list so it is
                                    // included in the update alert.
                                    AddIfDocumentHasPermissions(currentGrPermissions, updateDocumentCommand);
                                }
                                else
                                {
                                    IGroupPermission[] currentGrPermissions = updateDocumentCommand.Document.GetGroupPermissions();
                                    if ((currentGrPermissions != null) && (currentGrPermissions.Length > 0) &&
                                        !grPermissions.ContainsKey(updateDocumentCommand.Document.CurrentID))
                                    {
                                        grPermissions.Add(updateDocumentCommand.Document.CurrentID, currentGrPermissions);
                                    }
                                    listSyncDocCommands.Add((SyncCommand)updateDocumentCommand);
                                }
                                index++;
                            }
                            else if (syncCommand is SyncUpdateFolderPermissionCommand)
                            {
                                listSyncDocCommands.Add((SyncCommand)syncCommand);

                                index++;
                            }
                            else if (syncCommand is SyncUpdateDocumentPermissionCommand)
                            {
                                listSyncDocCommands.Add((SyncCommand)syncCommand);

                                index++;
                            }
                        }

                        // No aggregator request is made when every command in the chunk is a
                        // document with a file.
                        if (listSyncDocCommands.Count > 0)
                        {
                            //send request
                            List<ServerReport> lstServerReport = workspaceAggregator(listSyncDocCommands);
                            // Only the first report's aggregated response is parsed into
                            // per-command responses.
                            responseList = ExtractResponse(lstServerReport[0].AggResponse);

                            // PDF documents that the aggregator request created or updated are
                            // merged into the shared alert list without duplicates. Each newly
                            // added one is flagged for alerting.
                            foreach (MnADocument mnaDocument in AggregatorReqestCreator.ListOfPDFDocUpdOrCreatedInAgg)
                            {

                                if (!ListOfPDFDocUpdOrCreated.Contains(mnaDocument))
                                {
                                    ListOfPDFDocUpdOrCreated.Add(mnaDocument);
                                    mnaDocument.Alert = true;
                                }
                            }


                        }

                        ARCResponse batchResponse = null;
                        string batchId = string.Empty;

                        //Process documents
                        for (int j = 0; j <= subset_docCmds.Count - 1; j++)
                        {
                            response = null;
                            try
                            {
                                if (batchResponse is CreateBatchResponse)
                                {
                                    CreateBatchResponse resp = batchResponse as CreateBatchResponse;

                                    if (resp != null && resp.createBatchxmlResponse != null)
                                    {
                                        batchId = resp.createBatchxmlResponse.BatchID;
                                    }
                                }

                                AbstractDocument updatedDocument = ((SyncUpdateDocumentCommand)subset_docCmds[j]).Document;

                                bool tempconvertOfficeDocsToPDF = ((SyncUpdateDocumentCommand)subset_docCmds[j]).ConvertOfficeDocsToPDF;
                                bool tempconvertImagesToPDF = ((SyncUpdateDocumentCommand)subset_docCmds[j]).ConvertImagesToPDF;
                                // Each document keeps the PDF-conversion flags stored on its own
                                // command rather than the instance-level values set at the top of
                                // `update`.
                                response = repalceDocument(updatedDocument, subset_docCmds[j].PermissionedWorkspaceGroup, subset_docCmds[j].Permissions, tempconvertOfficeDocsToPDF, tempconvertImagesToPDF);
                            }
                            catch (ILCBaseApplicationException e)
                            {
                                ILCException.HandleException(e, LogMessageType.Error);

                                // A session expiry stops the whole update. Other application
                                // errors are recorded in ResponseError, and the loop goes on to
                                // the next document with a null response.
                                if (e is SessionExpiredException)
                                {
                                    throw e;
                                }

                                ResponseError.ErrorCode = e.ErrorCode;
                                ResponseError.Message = e.Message;
                            }
                            catch (ThreadAbortException e)
                            {
                                ILCException.HandleException(e);
                                ;
                            }
                            catch (Exception e)
                            {
                                ILCException.HandleException(e, LogMessageType.Error);
                                ResponseError.Message = e.Message;
                            }

                            // Runs even when the request failed and `response` is null, so the
                            // command's status is still updated.
                            processdocumentUpdate(response, (SyncUpdateDocumentCommand)subset_docCmds[j]);
                            // The replace event is stored only when a user context exists. It
                            // copies the command's timing, status, progress, error and item
                            // index/name fields together with the workspace ID, the user name and
                            // the document ID.
                            if (Context.currentContext != null)
                            {
                                CreateDocumentField eventDetails = new CreateDocumentField();

                                eventDetails.StartDateTime = subset_docCmds[j].StartDateTime;
                                eventDetails.Status = (SyncCommandStatus)subset_docCmds[j].AggregateStatus;
                                eventDetails.Progress = subset_docCmds[j].Progress;
                                eventDetails.ErrorReason = subset_docCmds[j].ErrorReason;
                                eventDetails.WSBErrorCode = subset_docCmds[j].WSBErrorCode;
                                eventDetails.NewItemIndex = subset_docCmds[j].NewItemIndex;
                                eventDetails.NewItemName = subset_docCmds[j].NewItemName;
                                eventDetails.OldItemIndex = subset_docCmds[j].OldItemIndex;
                                eventDetails.OldItemName = subset_docCmds[j].OldItemName;
                                eventDetails.EndDateTime = subset_docCmds[j].EndDateTime;
                                SynchronizationManager.Instance.SaveReplaceDocumentCommand(eventDetails, (((SyncUpdateDocumentCommand)subset_docCmds[j]).Document).Workspace.getWorkSpaceID(), Context.currentContext.User.Name, ((SyncUpdateDocumentCommand)subset_docCmds[j]).DocumentID.ToString());
                            }

                            // Inserting at the recorded chunk positions rebuilds chunk order. In
                            // the example, the aggregator responses [rFolder, rDocB] plus rDocA
                            // inserted at 1 give [rFolder, rDocA, rDocB]. This lines up with
                            // `commandDataChunk` when the extracted responses are one per
                            // aggregated command in request order.
                            responseList.Insert(index_DocUpdateIndex[j], response);
                        }

                        // Receives the whole chunk together with the merged responses, so
                        // responses are applied to commands by their order in the chunk.
                        processResponse(responseList, commandDataChunk);
                    }
                }
            }
            else
            {
                try
                {
                    // The sequential path sends in the order folders, documents, folder
                    // permissions, document permissions. Any exception from a stage is logged and
                    // ends the remaining stages, but the reports collected so far are still
                    // returned.
                    if (syncFolderCmds.Count > 0)
                    {
                        responseList = Updatefolders(syncFolderCmds, forceImmediateAlert);

                        if (CreateUpdateFolderServerReports(responseList).Count > 0)
                            update_Reports.AddRange(CreateUpdateFolderServerReports(responseList));
                    }
                    responseList.Clear();

                    if (syncDocumentCmds.Count > 0)
                    {
                        responseList = UpdateDocuments(syncDocumentCmds);
                        if (CreateUpdateDocumentServerReports(responseList).Count > 0)
                            update_Reports.AddRange(CreateUpdateDocumentServerReports(responseList));
                    }
                    responseList.Clear();

                    if (syncFolderPermCmds.Count > 0)
                    {
                        // Results of the permission updates are not collected into
                        // `update_Reports`.
                        UpdateFolderPermissions(syncFolderPermCmds);
                    }
                    responseList.Clear();

                    if (syncDocumentPermCmds.Count > 0)
                    {
                        UpdateDocumentPermissions(syncDocumentPermCmds);
                    }
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                }
            }

            //send alert - for most cases alert is sent via grant-permissions; however, there are a few cases where the alert needs to be sent via update commandstoo;
            if (sendAlert)
            {
                // The alert settings come from the first command of the first non-empty list,
                // checked in the order folders, documents, document permissions, folder
                // permissions. This order differs from the one used for `sendAlert` at the top.
                IWorkspaceUserGroup[] sendAlertGroup = null;
                string customAlertSubject = string.Empty, customAlertNote = string.Empty;
                Dictionary<IBusinessObject, CustomAlertBody> actionAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();

                if (syncFolderCmds.Count > 0)
                {
                    sendAlertGroup = syncFolderCmds[0].GroupsToSendAlert;
                    customAlertSubject = syncFolderCmds[0].CustomAlertSubject;
                    customAlertNote = syncFolderCmds[0].CustomAlertNote;
                    actionAlerts = syncFolderCmds[0].WSGroupAlerts;
                }
                else if (syncDocumentCmds.Count > 0)
                {
                    sendAlertGroup = syncDocumentCmds[0].GroupsToSendAlert;
                    customAlertSubject = syncDocumentCmds[0].CustomAlertSubject;
                    customAlertNote = syncDocumentCmds[0].CustomAlertNote;
                    actionAlerts = syncDocumentCmds[0].WSGroupAlerts;
                }
                else if (syncDocumentPermCmds.Count > 0)
                {
                    sendAlertGroup = syncDocumentPermCmds[0].GroupsToSendAlert;
                    customAlertSubject = syncDocumentPermCmds[0].CustomAlertSubject;
                    customAlertNote = syncDocumentPermCmds[0].CustomAlertNote;
                    actionAlerts = syncDocumentPermCmds[0].WSGroupAlerts;
                }
                else if (syncFolderPermCmds.Count > 0)
                {
                    sendAlertGroup = syncFolderPermCmds[0].GroupsToSendAlert;
                    customAlertSubject = syncFolderPermCmds[0].CustomAlertSubject;
                    customAlertNote = syncFolderPermCmds[0].CustomAlertNote;
                    actionAlerts = syncFolderPermCmds[0].WSGroupAlerts;
                }
                // A single alert covers every PDF document gathered in the shared list during this
                // call, whichever path added it.
                SendAlert(ListOfPDFDocUpdOrCreated, sendAlertGroup, UPDATE_ALERT_EVENT_TYPE, customAlertSubject, customAlertNote, actionAlerts, forceImmediateAlert);
            }
            // The shared collections are emptied after any alert is sent, so documents from this
            // call cannot appear in the next call's alert.
            listOfPDFDocUpdOrCreated.Clear();

            successfulyCompletd.Clear();
            AggregatorReqestCreator.ListOfPDFDocUpdOrCreatedInAgg.Clear();

            logInfo("Communication Update - End - Time -> ");
            return update_Reports;
        }

        #region Private methods

        /// <summary>
        /// Adds a document to the shared PDF alert list only when its group key is null, empty or
        /// "0", it has at least one group permission, it is an MnADocument and it is not already
        /// listed. Example: a key of "12" returns at once, while a key of "0" with two permissions
        /// adds the document.
        /// </summary>
        private void AddIfDocumentHasPermissions(IGroupPermission[] grpPerm, SyncUpdateDocumentCommand command)
        {

            if (!string.IsNullOrEmpty(command.PermissionedWorkspaceGroup.Key))
            {
                if (!command.PermissionedWorkspaceGroup.Key.Equals("0"))
                {
                    return;
                }
            }
            // Null permissions end the method; an empty array passes this check but fails the
            // length test below.
            if (grpPerm == null) return;
            {
                if (grpPerm.Length > 0 && command.Document is MnADocument && !ListOfPDFDocUpdOrCreated.Contains(command.Document as MnADocument))
                {
                    ListOfPDFDocUpdOrCreated.Add(command.Document as MnADocument);
                }
            }
        }
        /// <summary>
        /// Sends one update request per folder command. A response is added to the list only when
        /// its request succeeds, so the returned list can be shorter than the command list.
        /// </summary>
        private List<ARCResponse> Updatefolders(List<SyncUpdateFolderCommand> syncFolderCmds, bool forceImmediateAlert)
        {
            List<ARCResponse> responseList = new List<ARCResponse>();
            ARCResponse response = null;
            foreach (SyncUpdateFolderCommand updateFolderCommand in syncFolderCmds)
            {
                updateFolderCommand.StartDateTime = DateTime.Now;
                updateFolderCommand.setStatus(SyncCommandStatus.InProgress);
                AbstractFolder folder = updateFolderCommand.Folder;
                response = null;
                try
                {
                    // The operation name passed in is "updateFolder", and the caller's
                    // immediate-alert flag is passed through unchanged.
                    response = updateFolder(folder, "updateFolder", forceImmediateAlert);
                    responseList.Add(response);
                }
                catch (ILCBaseApplicationException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);

                    // Session expiry and web-service communication failures stop the whole batch.
                    // Other application errors go into ResponseError, and the loop continues with
                    // the next folder.
                    if ((e is SessionExpiredException) || (e is WebServiceCommunicationException))
                    {
                        throw e;
                    }

                    ResponseError.ErrorCode = e.ErrorCode;
                    ResponseError.Message = e.Message;
                }
                catch (ThreadAbortException e)
                {
                    ILCException.HandleException(e);
                    ;
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    ResponseError.Message = e.Message;
                }

                // Called for failed commands too, with a null response, so every folder command
                // gets a final status.
                processFolderUpdate(response, updateFolderCommand);
            }
            return responseList;
        }
        /// <summary>
        /// Sends one request per document command and returns only the successful responses, in
        /// command order. Documents with a blank path get a metadata update; the others get a
        /// replace request.
        /// </summary>
        private List<ARCResponse> UpdateDocuments(List<SyncUpdateDocumentCommand> syncDocumentsCmds)
        {
            List<ARCResponse> responseList = new List<ARCResponse>();
            ARCResponse response = null;
            foreach (SyncUpdateDocumentCommand updateDocumentCommand in syncDocumentsCmds)
            {
                updateDocumentCommand.StartDateTime = DateTime.Now;
                updateDocumentCommand.setStatus(SyncCommandStatus.InProgress);
                AbstractDocument document = updateDocumentCommand.Document;
                response = null;
                try
                {
                    // Null, empty and whitespace-only paths all choose the metadata-only
                    // `updateDocument` call.
                    if (String.IsNullOrEmpty(document.SysFilePath) || document.SysFilePath == string.Empty || document.SysFilePath.Trim() == "")
                    {
                        response = updateDocument(document, updateDocumentCommand.PermissionedWorkspaceGroup, updateDocumentCommand.Permissions);
                    }
                    else
                    {
                        // According to PM's confirmation, the 2 convert settings boolean can't be changed after the FDF created then replace/upload new doc, because it was done by user(platform) only.
                        // Just reuse the origin settings. 
                        bool tempconvertOfficeDocsToPDF = updateDocumentCommand.ConvertOfficeDocsToPDF;
                        bool tempconvertImagesToPDF = updateDocumentCommand.ConvertImagesToPDF;
                        // The replace request carries the group, the permissions and the two
                        // conversion flags taken from the command itself.
                        response = repalceDocument(document, updateDocumentCommand.PermissionedWorkspaceGroup, updateDocumentCommand.Permissions, tempconvertOfficeDocsToPDF, tempconvertImagesToPDF);
                    }
                    responseList.Add(response);
                }
                catch (ILCBaseApplicationException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);

                    // Unlike `Updatefolders`, only a session expiry is rethrown here. A
                    // WebServiceCommunicationException is recorded in ResponseError, and the loop
                    // continues.
                    if (e is SessionExpiredException)
                    {
                        throw e;
                    }

                    ResponseError.ErrorCode = e.ErrorCode;
                    ResponseError.Message = e.Message;
                }
                catch (ThreadAbortException e)
                {
                    ILCException.HandleException(e);
                    ;
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    ResponseError.Message = e.Message;
                }

                // Called for every command, even with a null response after a failure.
                processdocumentUpdate(response, updateDocumentCommand);
            }
            return responseList;
        }

        /// <summary>
        /// Sends one move request per folder command and returns the responses of the requests that
        /// succeeded, in command order.
        /// </summary>
        private List<ARCResponse> Movefolders(List<SyncMoveFolderCommand> syncFolderCmds)
        {
            List<ARCResponse> responseList = new List<ARCResponse>();
            ARCResponse response = null;
            foreach (SyncMoveFolderCommand syncFolderCmd in syncFolderCmds)
            {
                syncFolderCmd.StartDateTime = DateTime.Now;
                syncFolderCmd.setStatus(SyncCommandStatus.InProgress);
                AbstractFolder folder = syncFolderCmd.Folder;
                response = null;
                try
                {
                    response = moveFolder(folder);
                    responseList.Add(response);
                }
                catch (ILCBaseApplicationException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);

                    // The same rethrow rules as `Updatefolders`: session expiry and communication
                    // failures stop the batch, and other errors are recorded and skipped.
                    if ((e is SessionExpiredException) || (e is WebServiceCommunicationException))
                    {
                        throw e;
                    }

                    ResponseError.ErrorCode = e.ErrorCode;
                    ResponseError.Message = e.Message;
                }
                catch (ThreadAbortException e)
                {
                    ILCException.HandleException(e);
                    ;
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    ResponseError.Message = e.Message;
                }

                // Applied to every command, even with a null response after a failure.
                processMove(response, syncFolderCmd);
            }
            return responseList;
        }
        #endregion
    }
}
