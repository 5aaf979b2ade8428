/*
 * Sends client-side sync changes to the server: folder updates, document updates and file
 * replacements, and folder and document permission changes. After that it can send an alert.
 * update reads call-wide settings from the first command. It then either packs the commands into
 * chunked aggregate requests, or runs Updatefolders, UpdateDocuments and the permission updaters
 * one after another. In the aggregate path, file-replacing documents are sent one by one and their
 * responses are spliced back into chunk order. Each helper marks a command in progress, calls the
 * server, and records failures in the shared ResponseError. Every outcome, null on failure, goes
 * to that helper's process step. Documents gathered in ListOfPDFDocUpdOrCreated feed the alert,
 * and the per-call lists are cleared before returning.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System.Linq;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region ICommunicator Members
        /// <summary>
        /// All four command lists must be non-null, because each is read with Count or foreach
        /// without a null check on at least one path. The returned reports come only from the
        /// direct Updatefolders and UpdateDocuments paths. Results of aggregate chunks are applied
        /// to the commands through processResponse and are not added to the returned list.
        /// </summary>
        public List<ServerReport> update(List<SyncUpdateFolderCommand> syncFolderCmds, List<SyncUpdateDocumentCommand> syncDocumentCmds,
                                    List<SyncUpdateFolderPermissionCommand> syncFolderPermCmds, List<SyncUpdateDocumentPermissionCommand> syncDocumentPermCmds, bool forceImmediateAlert)
        {
            logInfo("Communication Update - Start - Time -> ");
            ARCResponse response = null;
            List<ServerReport> list = new List<ServerReport>();
            List<ARCResponse> responselist = new List<ARCResponse>();
            Dictionary<string, IGroupPermission[]> grpPermCollection = new Dictionary<string, IGroupPermission[]>();
            // Call-wide settings come from the first command of the first non-empty list, in the
            // order documents, document permissions, folder permissions. These settings are the
            // alert flag, the PDF conversion flags, the permissioned group and the workspace.
            // Folder update commands alone never set them, so these fields then keep the values
            // they already held.
            if (syncDocumentCmds.Count > 0)
            {
                sendAlert = (syncDocumentCmds[0]).SendAlertForPermissioning;
                convertOfficeDocsToPDF = (syncDocumentCmds[0]).ConvertOfficeDocsToPDF;
                convertImagesToPDF = (syncDocumentCmds[0]).ConvertImagesToPDF;
                // groupId is overwritten only when the first command carries a group key.
                // groupName is set only when a group id is then present, so either can still hold
                // a value from an earlier call.
                if ((syncDocumentCmds[0].PermissionedWorkspaceGroup).Key != null)
                {
                    groupId = (syncDocumentCmds[0].PermissionedWorkspaceGroup).Key.ToString();
                }
                if ((syncDocumentCmds[0].PermissionedWorkspaceGroup).Value != null && groupId != null)
                {
                    groupName = (syncDocumentCmds[0].PermissionedWorkspaceGroup).Value;
                }
                // The cast needs the command's workspace to be an ArcWorkspace; any other type
                // throws InvalidCastException before any server work starts.
                wSpace = (ArcWorkspace)syncDocumentCmds[0].Document.Workspace;
                workspaceID = wSpace.getWorkSpaceID();
            }
            else if (syncDocumentPermCmds != null && syncDocumentPermCmds.Count > 0)
            {
                sendAlert = (syncDocumentPermCmds[0]).SendAlertForPermissioning;
                convertOfficeDocsToPDF = (syncDocumentPermCmds[0]).ConvertOfficeDocsToPDF;
                convertImagesToPDF = (syncDocumentPermCmds[0]).ConvertImagesToPDF;
                if ((syncDocumentPermCmds[0].PermissionedWorkspaceGroup).Key != null)
                {
                    groupId = (syncDocumentPermCmds[0].PermissionedWorkspaceGroup).Key.ToString();
                }
                if ((syncDocumentPermCmds[0].PermissionedWorkspaceGroup).Value != null && groupId != null)
                {
                    groupName = (syncDocumentPermCmds[0].PermissionedWorkspaceGroup).Value;
                }
                wSpace = (ArcWorkspace)syncDocumentPermCmds[0].Document.Workspace;
                workspaceID = wSpace.getWorkSpaceID();
            }
            else if (syncFolderPermCmds != null && syncFolderPermCmds.Count > 0)
            {
                sendAlert = (syncFolderPermCmds[0]).SendAlertForPermissioning;
                convertOfficeDocsToPDF = (syncFolderPermCmds[0]).ConvertOfficeDocsToPDF;
                convertImagesToPDF = (syncFolderPermCmds[0]).ConvertImagesToPDF;
                if ((syncFolderPermCmds[0].PermissionedWorkspaceGroup).Key != null)
                {
                    groupId = (syncFolderPermCmds[0].PermissionedWorkspaceGroup).Key.ToString();
                }
                if ((syncFolderPermCmds[0].PermissionedWorkspaceGroup).Value != null && groupId != null)
                {
                    groupName = (syncFolderPermCmds[0].PermissionedWorkspaceGroup).Value;
                }
                wSpace = (ArcWorkspace)syncFolderPermCmds[0].Folder.Workspace;
                workspaceID = wSpace.getWorkSpaceID();
            }

            #region This is for Workspace Aggregator - Add Folder + Add doc + Add Doc group perm + Move Doc + change doc permission


            // Only the exact configuration value "T" turns on aggregation; any other value,
            // including a missing one, runs the per-type sequence in the else branch.
            if (Common.Utilities.BusinessConfiguration.GetConfigurationValue(AGGREGATORENABLED) == "T")
            {
                // comm collects every command that goes into aggregate requests, in the order
                // folders, documents (when not handled directly), folder permissions, document
                // permissions.
                List<SyncCommand> comm = new List<SyncCommand>();
                foreach (SyncUpdateFolderCommand sufc in syncFolderCmds)
                {
                    comm.Add(sufc);
                }
                // When the workspace is set and IsNonDCNExchange is false, document commands skip
                // aggregation and go one by one through UpdateDocuments, whose reports are
                // returned to the caller. Otherwise (no workspace, or IsNonDCNExchange true) they
                // are added to comm.
                if (wSpace != null && !wSpace.IsNonDCNExchange)
                {
                    if (syncDocumentCmds.Count > 0)
                    {
                        responselist = UpdateDocuments(syncDocumentCmds);
                        // CreateUpdateDocumentServerReports is called twice, once to test for any
                        // reports and once to add them.
                        if (CreateUpdateDocumentServerReports(responselist).Count > 0)
                        {
                            list.AddRange(CreateUpdateDocumentServerReports(responselist));
                        }
                    }
                    // Clearing here leaves responselist empty before the chunk loop, which refills
                    // it for each chunk.
                    responselist.Clear();
                }
                else
                {
                    foreach (SyncUpdateDocumentCommand sufc in syncDocumentCmds)
                    {
                        comm.Add(sufc);
                    }

                }
                foreach (SyncUpdateFolderPermissionCommand sufpc in syncFolderPermCmds)
                {
                    comm.Add(sufpc);
                }
                foreach (SyncUpdateDocumentPermissionCommand sudpc in syncDocumentPermCmds)
                {
                    comm.Add(sudpc);
                }
                if (comm.Count > 0)
                {
                    // Each chunk is handled on its own: its commands are marked and sorted, the
                    // non-file ones are aggregated, file replacements are sent singly, and the
                    // combined responses go to processResponse.
                    List<List<SyncCommand>> comList = BreakIntoChunks(comm);
                    for (int k = 0; k < comList.Count; k++)
                    {
                        List<SyncCommand> synCommands = comList[k];
                        //we need this for retaining the inex of successful response with the same index cmd.So that we will get the response to related cmd from successfull response list.
                        //Below logic is required as some requests within the aggregate requests can go positive while due to some error one or more requests go negative or, worst case
                        //the entire aggregate request fails.
                        List<int> successfulIndex = new List<int>();
                        // j is the position of the current command within the chunk. It advances
                        // for every command of the four handled types, so successfulIndex can
                        // record where each file-replacing document sits.
                        int j = 0;
                        List<SyncCommand> sCommand = new List<SyncCommand>();
                        //cmd with successful document going to bew updated/created
                        List<SyncCommand> sCommandWithDoc = new List<SyncCommand>();
                        //reset
                        responselist.Clear();
                        //to sort the aggregate requests output
                        foreach (SyncCommand s in synCommands)
                        {
                            //setting up the start date in the sync command here.
                            s.StartDateTime = System.DateTime.Now;
                            //Setting Status to IN PROGRESS.
                            s.setStatus(SyncCommandStatus.InProgress);
                            //see if it is folder command
                            if (s is SyncUpdateFolderCommand)
                            {
                                // Folder, folder-permission and document-permission commands
                                // always go into the aggregate request.
                                sCommand.Add(s as SyncUpdateFolderCommand);
                                j++;
                            }
                            else if (s is SyncUpdateDocumentCommand)
                            {
                                // A document with a non-blank SysFilePath carries a file to
                                // upload, so it is kept out of the aggregate and replaced on its
                                // own below. Its chunk position j is saved for putting its
                                // response back in place.
                                if ((s as SyncUpdateDocumentCommand).Document.SysFilePath != null && (s as SyncUpdateDocumentCommand).Document.SysFilePath.Trim() != "")
                                {
                                    IGroupPermission[] t = ((AbstractContent)(s as SyncUpdateDocumentCommand).Document).GetGroupPermissions();

                                    if (t != null && t.Length > 0)
                                    {

                                        // Keyed by the document's CurrentID; a second command for
                                        // the same ID keeps the first permissions seen.
                                        if (!grpPermCollection.ContainsKey((s as SyncUpdateDocumentCommand).Document.CurrentID))
                                        {
                                            grpPermCollection.Add((s as SyncUpdateDocumentCommand).Document.CurrentID, t);
                                        }
                                    }

                                    sCommandWithDoc.Add(s as SyncUpdateDocumentCommand);
                                    successfulIndex.Add(j);
                                    // Queues the document for the alert list when it has group
                                    // permissions and no specific permissioned group.
                                    AddIfDocumentHasPermissions(t, s as SyncUpdateDocumentCommand);
                                }
                                else
                                {
                                    IGroupPermission[] t = ((AbstractContent)(s as SyncUpdateDocumentCommand).Document).GetGroupPermissions();
                                    if (t != null && t.Length > 0)
                                    {
                                        if (!grpPermCollection.ContainsKey((s as SyncUpdateDocumentCommand).Document.CurrentID))
                                        {
                                            grpPermCollection.Add((s as SyncUpdateDocumentCommand).Document.CurrentID, t);
                                        }
                                    }
                                    // A document without a file is a metadata or permission update
                                    // and travels in the aggregate request.
                                    sCommand.Add(s as SyncUpdateDocumentCommand);
                                }
                                j++;
                            }
                            else if (s is SyncUpdateFolderPermissionCommand)
                            {
                                sCommand.Add(s as SyncUpdateFolderPermissionCommand);
                                j++;
                            }
                            else if (s is SyncUpdateDocumentPermissionCommand)
                            {
                                sCommand.Add(s as SyncUpdateDocumentPermissionCommand);
                                j++;
                            }
                        }
                        // When every command in the chunk is a file replacement, no aggregate call
                        // is made and responselist stays empty. The inserts below then fill it
                        // from index 0 upward.
                        if (sCommand.Count > 0)
                        {
                            List<ServerReport> rs = workspaceAggregator(sCommand);
                            // Only the first report's aggregate response is read. ExtractResponse
                            // turns it into the per-command response list that the replacement
                            // responses are spliced into.
                            responselist = ExtractResponse(rs[0].AggResponse);
                            // PDF documents created or updated by the aggregate are merged into
                            // ListOfPDFDocUpdOrCreated, and only the newly added ones get Alert
                            // set to true.
                            foreach (MnADocument md in AggregatorReqestCreator.ListOfPDFDocUpdOrCreatedInAgg)
                            {
                                if (!ListOfPDFDocUpdOrCreated.Contains(md))
                                {
                                    ListOfPDFDocUpdOrCreated.Add(md);
                                    md.Alert = true;
                                }
                            }
                        }
                        if (sCommandWithDoc.Count > 0)
                        {
                            for (int i = 0; i <= sCommandWithDoc.Count - 1; i++)
                            {
                                response = null;
                                try
                                {
                                    AbstractDocument doc = (sCommandWithDoc[i] as SyncUpdateDocumentCommand).Document;
                                    bool docConvertedtoPDF = (sCommandWithDoc[i] as SyncUpdateDocumentCommand).ConvertOfficeDocsToPDF;
                                    bool imgDocConvertedtoPDF = (sCommandWithDoc[i] as SyncUpdateDocumentCommand).ConvertImagesToPDF;
                                    // Each file replacement is a separate server call that uses
                                    // this command's own conversion flags, not the call-wide
                                    // fields set at the top.
                                    response = repalceDocument(doc, sCommandWithDoc[i].PermissionedWorkspaceGroup, sCommandWithDoc[i].Permissions, docConvertedtoPDF, imgDocConvertedtoPDF);
                                }
                                catch (ILCBaseApplicationException ex)
                                {
                                    ILCException.HandleException(ex, LogMessageType.Error);
                                    //throw the exception to the caller.
                                    if (ex is SessionExpiredException)
                                    {
                                        throw ex;
                                    }

                                    ResponseError.ErrorCode = ex.ErrorCode;
                                    ResponseError.Message = ex.Message;
                                }
                                catch (ThreadAbortException ex)
                                {
                                    ILCException.HandleException(ex);
                                }
                                catch (Exception ex)
                                {
                                    ILCException.HandleException(ex, LogMessageType.Error);
                                    ResponseError.Message = ex.Message;
                                }
                                // Runs even when the replace threw. response is then null, and
                                // that same value is inserted below.
                                processdocumentUpdate(response, sCommandWithDoc[i] as SyncUpdateDocumentCommand);
                                // The replace command's timing, status, error details and item
                                // names and indices are saved through SynchronizationManager only
                                // when a current context exists, since the user name comes from
                                // it.
                                if (Context.currentContext != null)
                                {
                                    CreateDocumentField cdf = new CreateDocumentField();

                                    cdf.StartDateTime = sCommandWithDoc[i].StartDateTime;
                                    cdf.Status = (SyncCommandStatus)sCommandWithDoc[i].AggregateStatus;
                                    cdf.Progress = sCommandWithDoc[i].Progress;
                                    cdf.ErrorReason = sCommandWithDoc[i].ErrorReason;
                                    cdf.WSBErrorCode = sCommandWithDoc[i].WSBErrorCode;
                                    cdf.NewItemIndex = sCommandWithDoc[i].NewItemIndex;
                                    cdf.NewItemName = sCommandWithDoc[i].NewItemName;
                                    cdf.OldItemIndex = sCommandWithDoc[i].OldItemIndex;
                                    cdf.OldItemName = sCommandWithDoc[i].OldItemName;
                                    cdf.EndDateTime = sCommandWithDoc[i].EndDateTime;
                                    SynchronizationManager.Instance.SaveReplaceDocumentCommand(cdf, (sCommandWithDoc[i] as SyncUpdateDocumentCommand).Document.Workspace.getWorkSpaceID(), Context.currentContext.User.Name, (sCommandWithDoc[i] as SyncUpdateDocumentCommand).DocumentID.ToString());
                                }
                                // Inserting in ascending index order restores chunk order, given
                                // that the aggregate yields one response per aggregated command,
                                // in order. Example: chunk [folder, fileDoc, docPerm] gives j = 0,
                                // 1, 2 and successfulIndex = [1]. The aggregate returns [rFolder,
                                // rPerm], and inserting rDoc at 1 gives [rFolder, rDoc, rPerm],
                                // which matches synCommands.
                                responselist.Insert(successfulIndex[i], response);
                            }
                        }
                        //actual logic for updating home class objects status who have been part of aggregated request to appropriate status.
                        processResponse(responselist, synCommands);
                    }

                }
            }

            #endregion This is for Workspace Aggregator

            #region existingCode
            else
            {
                // Each group runs only if the earlier ones finished. Any exception is logged and
                // swallowed here, including a SessionExpiredException rethrown by a helper. The
                // remaining groups are then skipped, but update still goes on to alerts and
                // returns the reports gathered so far.
                try
                {
                    if (syncFolderCmds.Count > 0)
                    {
                        responselist = Updatefolders(syncFolderCmds, forceImmediateAlert);
                        if (CreateUpdateFolderServerReports(responselist).Count > 0)
                        {
                            list.AddRange(CreateUpdateFolderServerReports(responselist));
                        }

                    }
                    // Clearing is harmless here because the folder reports built from these
                    // responses were already copied into list by AddRange.
                    responselist.Clear();
                    if (syncDocumentCmds.Count > 0)
                    {
                        responselist = UpdateDocuments(syncDocumentCmds);
                        if (CreateUpdateDocumentServerReports(responselist).Count > 0)
                        {
                            list.AddRange(CreateUpdateDocumentServerReports(responselist));
                        }
                    }
                    responselist.Clear();
                    if (syncFolderPermCmds.Count > 0)
                    {
                        // The permission updaters' results are not kept, so permission changes add
                        // no server reports to the returned list.
                        UpdateFolderPermissions(syncFolderPermCmds);
                    }
                    responselist.Clear();
                    if (syncDocumentPermCmds.Count > 0)
                    {
                        UpdateDocumentPermissions(syncDocumentPermCmds);
                    }
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);
                }
            }
            #endregion existingCode


            // sendAlert is a field and is reassigned above only when a document or permission
            // command exists. A call with only folder commands therefore uses the value left by an
            // earlier call.
            if (sendAlert == true)
            {


                IWorkspaceUserGroup[] inGroupsToSendAlert = null;
                string inCustomAlertSubject = string.Empty;
                string inCustomAlertNote = string.Empty;
                Dictionary<IBusinessObject, CustomAlertBody> inWSGroupAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();
                // Alert recipients, subject, note and per-group bodies come from the first command
                // of the first non-empty list. The order here is folders, documents, document
                // permissions, folder permissions, which differs from the order used for the
                // settings above. If all lists are empty, recipients stay null and subject and
                // note stay empty.
                if (syncFolderCmds.Count > 0)
                {
                    inGroupsToSendAlert = (syncFolderCmds[0]).GroupsToSendAlert;
                    inCustomAlertSubject = syncFolderCmds[0].CustomAlertSubject;
                    inCustomAlertNote = syncFolderCmds[0].CustomAlertNote;
                    inWSGroupAlerts = (syncFolderCmds[0]).WSGroupAlerts;
                }
                else if (syncDocumentCmds.Count > 0)
                {
                    inGroupsToSendAlert = (syncDocumentCmds[0]).GroupsToSendAlert;
                    inCustomAlertSubject = syncDocumentCmds[0].CustomAlertSubject;
                    inCustomAlertNote = syncDocumentCmds[0].CustomAlertNote;
                    inWSGroupAlerts = (syncDocumentCmds[0]).WSGroupAlerts;
                }
                else if (syncDocumentPermCmds.Count > 0)
                {
                    inGroupsToSendAlert = (syncDocumentPermCmds[0]).GroupsToSendAlert;
                    inCustomAlertSubject = syncDocumentPermCmds[0].CustomAlertSubject;
                    inCustomAlertNote = syncDocumentPermCmds[0].CustomAlertNote;
                    inWSGroupAlerts = (syncDocumentPermCmds[0]).WSGroupAlerts;
                }
                else if (syncFolderPermCmds.Count > 0)
                {
                    inGroupsToSendAlert = (syncFolderPermCmds[0]).GroupsToSendAlert;
                    inCustomAlertSubject = syncFolderPermCmds[0].CustomAlertSubject;
                    inCustomAlertNote = syncFolderPermCmds[0].CustomAlertNote;
                    inWSGroupAlerts = (syncFolderPermCmds[0]).WSGroupAlerts;
                }
                // Alerts cover the documents gathered in ListOfPDFDocUpdOrCreated, including those
                // added by AddIfDocumentHasPermissions and by the aggregate merge above.
                SendAlert(ListOfPDFDocUpdOrCreated, inGroupsToSendAlert, UPDATE_ALERT_EVENT_TYPE, inCustomAlertSubject, inCustomAlertNote, inWSGroupAlerts, forceImmediateAlert);
            }
            // The per-call collections are emptied after the alert so the next call starts fresh.
            // This is skipped when an exception leaves update early, such as a
            // SessionExpiredException from the aggregate path, which has no catch.
            listOfPDFDocUpdOrCreated.Clear();
            successfulyCompletd.Clear();
            AggregatorReqestCreator.ListOfPDFDocUpdOrCreatedInAgg.Clear();
            logInfo("Communication Update - End - Time -> ");
            return list;
        }


        /// <summary>
        /// Adds the command's document to ListOfPDFDocUpdOrCreated only when four things hold: no
        /// specific permissioned group is set (key null, empty or "0"), grpPerm has entries, the
        /// document is an MnADocument, and it is not yet in the list. Example: key "12" returns at
        /// once; key "0" with two group permissions adds the document once, even if called again
        /// for it.
        /// </summary>
        private void AddIfDocumentHasPermissions(IGroupPermission[] grpPerm, SyncUpdateDocumentCommand command)
        {
            if (!String.IsNullOrEmpty(command.PermissionedWorkspaceGroup.Key))
            {
                if (!command.PermissionedWorkspaceGroup.Key.Equals("0"))
                    return;
            }
            if (grpPerm == null) return;
            if (grpPerm.Length > 0)
            {
                if (command.Document is MnADocument && !ListOfPDFDocUpdOrCreated.Contains(command.Document as MnADocument))
                {
                    ListOfPDFDocUpdOrCreated.Add(command.Document as MnADocument);
                }
            }
        }
        /// <summary>
        /// Updates each folder in order and returns responses only for successful calls, so the
        /// returned list can be shorter than syncFolderCmds and its indices need not match the
        /// commands. SessionExpiredException and WebServiceCommunicationException end the loop and
        /// reach the caller, skipping processFolderUpdate for that command and all later ones.
        /// Other failures are logged, noted in ResponseError, and the loop continues.
        /// </summary>
        private List<ARCResponse> Updatefolders(List<SyncUpdateFolderCommand> syncFolderCmds, bool forceImmediateAlert)
        {
            List<ARCResponse> list = new List<ARCResponse>();
            ARCResponse response = null;
            foreach (SyncUpdateFolderCommand s in syncFolderCmds)
            {
                //setting up the start date in the sync command here.
                s.StartDateTime = System.DateTime.Now;
                //Setting Status to IN PROGRESS.
                s.setStatus(SyncCommandStatus.InProgress);
                AbstractFolder folder = s.Folder;
                response = null;
                try
                {
                    response = updateFolder(folder, "updateFolder", forceImmediateAlert);
                    list.Add(response);
                }
                catch (ILCBaseApplicationException ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);
                    //throw the exception to the caller.
                    if (ex is SessionExpiredException || ex is WebServiceCommunicationException)
                    {
                        throw ex;
                    }

                    // ResponseError is shared, so after the loop it reflects the last failure. The
                    // generic catch below sets only Message, leaving ErrorCode as whatever last
                    // assigned it.
                    ResponseError.ErrorCode = ex.ErrorCode;
                    ResponseError.Message = ex.Message;
                }
                catch (ThreadAbortException ex)
                {
                    // On .NET Framework the runtime raises a ThreadAbortException again at the end
                    // of this catch unless the abort is reset, so logging it here does not stop
                    // the abort.
                    ILCException.HandleException(ex);
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);
                    ResponseError.Message = ex.Message;
                }
                // Called for every command, even after a failure, with this folder's response,
                // which is null after a failure.
                processFolderUpdate(response, s);
            }
            return list;
        }

        /// <summary>
        /// Chooses per document between a metadata update and a file replacement by SysFilePath. A
        /// null, empty or whitespace-only path uses updateDocument; anything else calls
        /// repalceDocument with the command's PDF conversion flags. Only SessionExpiredException
        /// propagates, unlike Updatefolders, so a WebServiceCommunicationException here is logged
        /// and the next document is tried. The returned list holds only successful responses.
        /// </summary>
        private List<ARCResponse> UpdateDocuments(List<SyncUpdateDocumentCommand> syncDocumentsCmds)
        {
            List<ARCResponse> list = new List<ARCResponse>();
            ARCResponse response = null;
            foreach (SyncUpdateDocumentCommand s in syncDocumentsCmds)
            {
                //setting up the start date in the sync command here.
                s.StartDateTime = System.DateTime.Now;
                //Setting Status to IN PROGRESS.
                s.setStatus(SyncCommandStatus.InProgress);
                AbstractDocument doc = s.Document;
                response = null;
                try
                {
                    if (doc.SysFilePath == null || doc.SysFilePath == String.Empty || doc.SysFilePath.Trim() == "")
                    {
                        response = updateDocument(doc, s.PermissionedWorkspaceGroup, s.Permissions);
                    }
                    else
                    {
                        bool docConvertedtoPDF = s.ConvertOfficeDocsToPDF;
                        bool imgDocConvertedtoPDF = s.ConvertImagesToPDF;
                        response = repalceDocument(doc, s.PermissionedWorkspaceGroup, s.Permissions, docConvertedtoPDF, imgDocConvertedtoPDF);
                    }
                    list.Add(response);
                }
                catch (ILCBaseApplicationException ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);
                    //throw the exception to the caller.
                    if (ex is SessionExpiredException)
                    {
                        throw ex;
                    }

                    ResponseError.ErrorCode = ex.ErrorCode;
                    ResponseError.Message = ex.Message;
                }
                catch (ThreadAbortException ex)
                {
                    ILCException.HandleException(ex);
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);
                    ResponseError.Message = ex.Message;
                }
                // Runs for every document that did not throw a propagating exception, receiving
                // null after a failure, so each such command's status gets settled.
                processdocumentUpdate(response, s);
            }
            return list;
        }
        /// <summary>
        /// Moves each command's folder with moveFolder, following the same pattern as
        /// Updatefolders. Successful responses are returned, SessionExpiredException and
        /// WebServiceCommunicationException propagate and end the loop, and processMove receives
        /// every other outcome, null on failure.
        /// </summary>
        private List<ARCResponse> Movefolders(List<SyncMoveFolderCommand> syncFolderCmds)
        {
            List<ARCResponse> list = new List<ARCResponse>();
            ARCResponse response = null;
            foreach (SyncMoveFolderCommand s in syncFolderCmds)
            {
                //setting up the start date in the sync command here.
                s.StartDateTime = System.DateTime.Now;
                //Setting Status to IN PROGRESS.
                s.setStatus(SyncCommandStatus.InProgress);
                AbstractFolder folder = s.Folder;
                response = null;
                try
                {
                    response = moveFolder(folder);
                    list.Add(response);
                }
                catch (ILCBaseApplicationException ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);
                    //throw the exception to the caller.
                    if (ex is SessionExpiredException || ex is WebServiceCommunicationException)
                    {
                        throw ex;
                    }

                    ResponseError.ErrorCode = ex.ErrorCode;
                    ResponseError.Message = ex.Message;
                }
                catch (ThreadAbortException ex)
                {
                    ILCException.HandleException(ex);
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);
                    ResponseError.Message = ex.Message;
                }
                processMove(response, s);
            }
            return list;
        }
        #endregion ICommunicator Members
    }
}
