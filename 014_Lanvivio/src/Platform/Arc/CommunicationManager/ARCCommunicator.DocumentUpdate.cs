/*
 * Sends document updates to the server and records each outcome on the sync commands, and also
 * reads a document's note. updateDocument takes a batch of update commands and goes one of two
 * ways depending on the aggregator setting: either it splits the batch between the aggregator and
 * per-document uploads, or it sends each document on its own. Both ways fill arcResponseList,
 * which is then turned into one ServerReport per collected response. For successfully updated
 * documents found in listOfPDFDocUpdOrCreated, it collects alert documents and optionally passes
 * them to SendAlert. GetDocumentNote builds a one-id notes request through GetDocumentNotes, which
 * serializes it and invokes m_communicator.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Authentication;
using System.Data;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.ILResources;
using CommunicationManager = Lanvivio.Platform.Proxy;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Enums;
using Lanvivio.Common.BusinessObject;
using System.Configuration;
using Lanvivio.Platform.Proxy;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities.ServerReports;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Common.BusinessObject.Document;
using System.Xml;
using ReturnedAlertInfo = Lanvivio.Platform.Proxy.ReturnedAlertInfo;
using Lanvivio.Common.BusinessObject.Document.BindingClasses;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region ICommunicator Members

        /// <summary>
        /// Update Document
        /// </summary>
        /// <param name="syncDocumentCmds">List of SyncCommand</param>
        /// <returns>serverreport list</returns>
        public List<ServerReport> updateDocument(System.Collections.Generic.List<SyncUpdateDocumentCommand> syncDocumentCmds)
        {

            logInfo("Communication Update Document - Start - Time -> ");
            List<ServerReport> returnValue = new List<ServerReport>();

            try
            {
                // An invalid command list is rejected here, before any state is read. Any
                // exception it raises goes to the outer catch handlers.
                CommonUtilities.ValidateParameter("Update Document Method", syncDocumentCmds);
                string groupId = string.Empty;
                string groupName = string.Empty;
                bool sendAlert = false;
                bool convertOfficeDoc = false;
                bool convertImageDoc = false;
                string workspaceID = string.Empty;
                Dictionary<string, IGroupPermission[]> documentIdGroupPermissonMapping = new Dictionary<string, IGroupPermission[]>();
                ArcWorkspace arcworkspace = null;

                // Alert, PDF-conversion, permission-group and workspace settings are read from the
                // first command only and applied to the whole batch. With an empty list,
                // arcworkspace stays null and workspaceID stays empty. Neither is then used,
                // because both processing branches iterate over nothing.
                if (syncDocumentCmds.Count > 0)
                {              

                   

                    sendAlert = syncDocumentCmds[0].SendAlertForPermissioning;
                    convertOfficeDoc = syncDocumentCmds[0].ConvertOfficeDocsToPDF;
                    convertImageDoc = syncDocumentCmds[0].ConvertImagesToPDF;
                    // Permission Group added to the sync command.
                    if (syncDocumentCmds[0].PermissionedWorkspaceGroup.Key != null)
                    {
                        groupId = syncDocumentCmds[0].PermissionedWorkspaceGroup.Key.ToString();
                    }
                    if (syncDocumentCmds[0].PermissionedWorkspaceGroup.Value != null && groupId != null)
                    {
                        groupName = syncDocumentCmds[0].PermissionedWorkspaceGroup.Value;
                    }
                    
                    // The cast requires the first document's workspace to be an ArcWorkspace.
                    // Otherwise an InvalidCastException reaches the outer catch, which rethrows it
                    // as a WSBCommunicationException.
                    arcworkspace = (ArcWorkspace)syncDocumentCmds[0].Document.Workspace;
                    workspaceID = arcworkspace.getWorkSpaceID();
                }

                // This list collects the documents that will be passed to SendAlert at the end. It
                // is filled only in the report loop, for successful responses that match an entry
                // in listOfPDFDocUpdOrCreated.
                ThreadSafeList<MnADocument> listOfMnADocument = new ThreadSafeList<MnADocument>();

                // The shared requestPro is created on demand so later calls on this communicator
                // find a request property already set up.
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }

                UpdateDocumentResponse updateDocResponse = null;
                ARCResponse arcResponse = null;
                List<ARCResponse> arcResponseList = new List<ARCResponse>();

                // These code and message variables are declared once for the whole batch and are
                // not reset per command. A later command can therefore see values left by an
                // earlier one until they are overwritten.
                string strWSBErrorCode = string.Empty;
                string strWSBStatusCode = string.Empty;
                string strWSBSubCode = string.Empty;
                string errorMessage = string.Empty;
                // The aggregator path runs only when the configuration value is exactly "T". Any
                // other value, including a missing one, takes the one-by-one path below.
                if (BusinessConfiguration.GetConfigurationValue(AGGREGATORENABLED) == "T")
                {
                    List<SyncCommand> syncDocResps = new List<SyncCommand>();
                    List<SyncCommand> moveDocResps = new List<SyncCommand>();
                    // indexes records the original position of each command that has a file path,
                    // so its upload response can be placed back in command order. For example,
                    // with commands A(no file), B(file), C(no file), indexes becomes [1].
                    List<int> indexes = new List<int>();
                    int count = 0;

                    if (syncDocumentCmds.Count > 0)
                    {
                        foreach (SyncUpdateDocumentCommand doc in syncDocumentCmds)
                        {
                            // Commands whose document has a SysFilePath are uploaded individually
                            // through createDocument. Commands without one are sent together to
                            // the aggregator. In both cases the document's group permissions are
                            // remembered by CurrentID; only the first non-empty set per id is
                            // kept.
                            if (doc.Document.SysFilePath != null)
                            {
                                IGroupPermission[] groupPermissions = doc.Document.GetGroupPermissions();
                                if (groupPermissions != null && groupPermissions.Length != 0 && !documentIdGroupPermissonMapping.ContainsKey(doc.Document.CurrentID))
                                {
                                    documentIdGroupPermissonMapping.Add(doc.Document.CurrentID, groupPermissions);
                                }
                                syncDocResps.Add(doc);
                                indexes.Add(count);
                            }
                            else
                            {
                                IGroupPermission[] groupPermissions = doc.Document.GetGroupPermissions();
                                if (groupPermissions != null && groupPermissions.Length != 0 && !documentIdGroupPermissonMapping.ContainsKey(doc.Document.CurrentID))
                                {
                                    documentIdGroupPermissonMapping.Add(doc.Document.CurrentID, groupPermissions);
                                }
                                moveDocResps.Add(doc);
                            }
                            count++;
                        }
                    }
                    if (moveDocResps.Count != 0)
                    {
                        // All file-less commands go to the aggregator in one call. Only the first
                        // report's AggResponse is unpacked, so arcResponseList starts with the
                        // aggregator's responses. The mapping to commands assumes that list holds
                        // one response per moved command, in the same order.
                        List<ServerReport> aggMoveDocResps = workspaceAggregator(moveDocResps);
                        arcResponseList = ExtractResponse(aggMoveDocResps[0].AggResponse);
                        // PDF documents the aggregator created or updated are appended to the
                        // shared list. The alert filter later consults this list when deciding
                        // which documents are alerted.
                        ListOfPDFDocUpdOrCreated.AddRange(AggregatorReqestCreator.ListOfPDFDocUpdOrCreatedInAgg);
                    }

                    string batchID = string.Empty;

                    for (int syncCmdositionResp = 0; syncCmdositionResp <= syncDocResps.Count - 1; syncCmdositionResp++)
                    {
                        // Each upload command is marked PROCESSING and time-stamped before its
                        // batch and document requests are made.
                        syncDocResps[syncCmdositionResp].StartDateTime = DateTime.Now;
                        syncDocResps[syncCmdositionResp].setStatus(SyncCommandStatus.PROCESSING);
                        // A batch is requested on every pass, sized to the number of upload
                        // commands. int.Parse throws if the workspace id is not numeric. If the
                        // response has no batch id, the previous pass's batchID (or the empty
                        // string) is reused.
                        CreateBatchResponse createBatchResponse = createBatch(int.Parse(workspaceID), syncDocResps.Count) as CreateBatchResponse;
                        if (createBatchResponse != null && createBatchResponse.createBatchxmlResponse != null)
                        {
                            batchID = createBatchResponse.createBatchxmlResponse.BatchID;
                        }

                        AbstractDocument updateDoc = ((syncDocResps[syncCmdositionResp] as SyncUpdateDocumentCommand).Document);
                        arcResponse = createDocument(updateDoc, syncDocResps[syncCmdositionResp].PermissionedWorkspaceGroup, syncDocResps[syncCmdositionResp].Permissions, batchID, convertOfficeDoc, convertImageDoc);
                        // Inserting at the recorded index restores command order. Continuing the
                        // example, aggregator responses [rA, rC] become [rA, rB, rC] after rB is
                        // inserted at position 1, so respCount below matches syncDocumentCmds.
                        arcResponseList.Insert(indexes[syncCmdositionResp], arcResponse);
                    }

                    for (int respCount = 0; respCount <= arcResponseList.Count - 1; respCount++)
                    {
                        arcResponse = arcResponseList[respCount];
                        updateDocResponse = arcResponseList[respCount] as UpdateDocumentResponse;

                        // A missing update body means failure. The failure status is used if the
                        // server sent one; otherwise a generic 400 / GEN_0000 is assigned. The
                        // ContactAdmin text is used only when no message has been set earlier in
                        // this call.
                        if (updateDocResponse == null || updateDocResponse.m_updateDocumentResponse == null)
                        {
                            if (arcResponse != null && arcResponse.failureResponse != null && arcResponse.failureResponse.m_status != null)
                            {
                                errorMessage = arcResponse.failureResponse.m_status.message;
                                strWSBErrorCode = arcResponse.failureResponse.m_status.code;
                                strWSBSubCode = arcResponse.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                if (errorMessage == string.Empty)
                                {
                                    errorMessage = ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                strWSBErrorCode = "400";
                                strWSBSubCode = "GEN_0000";
                            }
                            syncDocumentCmds[respCount].setStatus(SyncCommandStatus.FAILED);
                            syncDocumentCmds[respCount].Progress = 100;
                            syncDocumentCmds[respCount].ErrorReason = errorMessage;
                            syncDocumentCmds[respCount].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(strWSBErrorCode, strWSBSubCode, ErrorCodeDestination.Assemble);
                        }
                        else
                        {
                            // The status code is used both as error code and sub code, then parsed
                            // as an integer to decide success. A non-numeric code throws a
                            // FormatException, which ends the whole call through the outer catch.
                            if (updateDocResponse.m_updateDocumentResponse != null && updateDocResponse.m_updateDocumentResponse.Status != null)
                            {
                                strWSBSubCode = updateDocResponse.m_updateDocumentResponse.Status.code;
                                strWSBErrorCode = updateDocResponse.m_updateDocumentResponse.Status.code;
                                errorMessage = updateDocResponse.m_updateDocumentResponse.Status.message;
                                if (HttpStatusCodeParser.ResponseStatus(int.Parse(strWSBSubCode)) == HTTPSTATUS.HTTP_OK)
                                {
                                    syncDocumentCmds[respCount].setStatus(SyncCommandStatus.SUCCESS);
                                    syncDocumentCmds[respCount].Progress = 100;
                                }
                                else
                                {
                                    syncDocumentCmds[respCount].setStatus(SyncCommandStatus.FAILED);
                                    syncDocumentCmds[respCount].Progress = 100;
                                }
                            }
                            syncDocumentCmds[respCount].ErrorReason = errorMessage;
                            syncDocumentCmds[respCount].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(strWSBErrorCode, strWSBSubCode, ErrorCodeDestination.Assemble);

                            // The local document's current index and name are kept as the "old"
                            // values for any response that has a body, whether it succeeded or
                            // failed.
                            syncDocumentCmds[respCount].OldItemIndex = syncDocumentCmds[respCount].Document.Indexer.Index;
                            syncDocumentCmds[respCount].OldItemName = syncDocumentCmds[respCount].Document.Name;

                        }

                        syncDocumentCmds[respCount].EndDateTime = DateTime.Now;

                    }

                }
                else
                {
                    // Without the aggregator, each command is sent and evaluated in turn. Its
                    // outcome is written onto the command and its response is appended, so the
                    // list follows command order.
                    foreach (SyncUpdateDocumentCommand doc in syncDocumentCmds)
                    {
                        doc.setStatus(SyncCommandStatus.PROCESSING);

                        AbstractDocument updateDoc = doc.Document;

                        // Group permissions are remembered by document id so the report loop can
                        // attach them to the alert document built from the server's reply.
                        IGroupPermission[] groupPermissions = updateDoc.GetGroupPermissions();
                        if (groupPermissions != null && groupPermissions.Length != 0 && !documentIdGroupPermissonMapping.ContainsKey(updateDoc.CurrentID))
                        {
                            documentIdGroupPermissonMapping.Add(updateDoc.CurrentID, groupPermissions);
                        }

                        logInfo("Update Document Start uploading");
                        arcResponse = null;

                        try
                        {
                            arcResponse = updateDocument(updateDoc, doc.PermissionedWorkspaceGroup, doc.Permissions);
                            updateDocResponse = arcResponse as UpdateDocumentResponse;
                        }
                        catch (ILCBaseApplicationException ilcBaseAppEx)
                        {
                            ILCException.HandleException(ilcBaseAppEx, LogMessageType.Error);
                            // Session expiry and web-service communication failures abort the
                            // whole batch: the outer catch rethrows them to the caller. Other
                            // application errors only fail this command, and their ErrorCode is
                            // kept for use as the command's WSB error code.
                            if (ilcBaseAppEx is SessionExpiredException || ilcBaseAppEx is WebServiceCommunicationException)
                            {
                                throw ilcBaseAppEx;
                            }
                            strWSBStatusCode = ilcBaseAppEx.ErrorCode;
                            errorMessage = ilcBaseAppEx.Message;
                            updateDocResponse = null;
                        }
                        catch (System.Threading.ThreadAbortException ilcTAx)
                        {
                            ILCException.HandleException(ilcTAx);
                        }
                        catch (Exception updateDocException)
                        {
                            ILCException.HandleException(updateDocException, LogMessageType.Error);
                            errorMessage = updateDocException.Message;
                            updateDocResponse = null;

                        }

                        // Failure handling mirrors the aggregator path. A code captured from an
                        // application exception takes precedence over the converted server status
                        // when setting WSBErrorCode.
                        if (updateDocResponse == null || updateDocResponse.m_updateDocumentResponse == null)
                        {
                            if (arcResponse != null && arcResponse.failureResponse != null && arcResponse.failureResponse.m_status != null)
                            {
                                errorMessage = arcResponse.failureResponse.m_status.message;
                                strWSBErrorCode = arcResponse.failureResponse.m_status.code;
                                strWSBSubCode = arcResponse.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                if (errorMessage == string.Empty)
                                {
                                    errorMessage = ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                strWSBErrorCode = "400";
                                strWSBSubCode = "GEN_0000";
                            }
                            doc.setStatus(SyncCommandStatus.FAILED);
                            doc.Progress = 100;
                            doc.ErrorReason = errorMessage;
                            if (string.IsNullOrEmpty(strWSBStatusCode))
                            {
                                doc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(strWSBErrorCode, strWSBSubCode, ErrorCodeDestination.Assemble);
                            }
                            else
                            {
                                doc.WSBErrorCode = strWSBStatusCode;
                            }
                            // The failed response is added even when it is null, so the report
                            // loop still produces a generic error report for this command.
                            arcResponseList.Add(arcResponse);
                        }
                        else if (updateDocResponse.m_updateDocumentResponse != null && updateDocResponse.m_updateDocumentResponse.Status != null)
                        {

                            strWSBSubCode = updateDocResponse.m_updateDocumentResponse.Status.code;
                            strWSBErrorCode = updateDocResponse.m_updateDocumentResponse.Status.code;
                            errorMessage = updateDocResponse.m_updateDocumentResponse.Status.message;

                            if (HttpStatusCodeParser.ResponseStatus(int.Parse(strWSBSubCode)) == HTTPSTATUS.HTTP_OK)
                            {
                                doc.setStatus(SyncCommandStatus.SUCCESS);
                                doc.Progress = 100;

                                // On success, the server's index number, name and order number
                                // from the first DocumentPartial entry become the command's new
                                // item values. The order number is stored as a string.
                                if (updateDocResponse.m_updateDocumentResponse.DocumentPartial[0] != null)
                                {
                                    doc.NewItemIndex = updateDocResponse.m_updateDocumentResponse.DocumentPartial[0].indexNumber;
                                    doc.NewItemName = updateDocResponse.m_updateDocumentResponse.DocumentPartial[0].name;
                                    doc.NewItemLocation = updateDocResponse.m_updateDocumentResponse.DocumentPartial[0].orderNumber.ToString();
                                }

                            }
                            else
                            {
                                doc.setStatus(SyncCommandStatus.FAILED);
                                doc.Progress = 100;

                            }
                            doc.ErrorReason = errorMessage;
                            doc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(strWSBErrorCode, strWSBSubCode, ErrorCodeDestination.Assemble);

                            doc.OldItemIndex = doc.Document.Indexer.Index;
                            doc.OldItemName = doc.Document.Name;

                            arcResponseList.Add(updateDocResponse);
                        }

                        doc.EndDateTime = DateTime.Now;
                    }
                }

                // One ServerReport is produced per collected response, in list order. A response
                // with a usable first DocumentPartial gets full details; one with only a status
                // gets code fields; one with a failure status gets those codes; anything else gets
                // the generic report.
                bool shouldAddExceptionResponse = false;
                foreach (ARCResponse tempResponse in arcResponseList)
                {
                    shouldAddExceptionResponse = false;
                    ServerReport tempServerReport = new ServerReport();
                    if (tempResponse != null)
                    {
                        UpdateDocumentResponse updateDocMethodResponse = tempResponse as UpdateDocumentResponse;
                        if (updateDocMethodResponse != null && updateDocMethodResponse.m_updateDocumentResponse != null &&
                            updateDocMethodResponse.m_updateDocumentResponse.DocumentPartial != null &&
                            updateDocMethodResponse.m_updateDocumentResponse.DocumentPartial.Length > 0 &&
                            updateDocMethodResponse.m_updateDocumentResponse.DocumentPartial[0] != null)
                        {

                            tempServerReport.Id = updateDocMethodResponse.m_updateDocumentResponse.DocumentPartial[0].id.ToString();
                            tempServerReport.IndexNumber = updateDocMethodResponse.m_updateDocumentResponse.DocumentPartial[0].indexNumber;
                            tempServerReport.Name = updateDocMethodResponse.m_updateDocumentResponse.DocumentPartial[0].name;
                            tempServerReport.OrderNumber = updateDocMethodResponse.m_updateDocumentResponse.DocumentPartial[0].orderNumber.ToString();
                            tempServerReport.Version = updateDocMethodResponse.m_updateDocumentResponse.DocumentPartial[0].version;
                            tempServerReport.ResponseString = updateDocMethodResponse.ResponseXML;
                            // The sub code here comes from Status.m_subcode, while the
                            // sync-command updates above pass Status.code as the sub code.
                            tempServerReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(updateDocMethodResponse.m_updateDocumentResponse.Status.code, updateDocMethodResponse.m_updateDocumentResponse.Status.m_subcode, ErrorCodeDestination.Assemble);

                            // Only HTTP-OK responses produce an alert document. It carries the
                            // server's id and name, the batch-wide alert flag and permission
                            // group, and any group permissions recorded under that id.
                            if (HttpStatusCodeParser.ResponseStatus(int.Parse(updateDocMethodResponse.m_updateDocumentResponse.Status.code)) == HTTPSTATUS.HTTP_OK)
                            {

                                MnADocument mnaDocument = new MnADocument(arcworkspace);
                                mnaDocument.CurrentID = updateDocMethodResponse.m_updateDocumentResponse.DocumentPartial[0].id.ToString();
                                mnaDocument.Name = updateDocMethodResponse.m_updateDocumentResponse.DocumentPartial[0].name.ToString();

                                if (sendAlert)
                                {
                                    mnaDocument.Alert = true;
                                }

                                //Liquid - Setting the permission Group values to MnADocument
                                mnaDocument.GroupId = groupId;
                                mnaDocument.GroupName = groupName;

                                if (documentIdGroupPermissonMapping.ContainsKey(mnaDocument.CurrentID))
                                {
                                    mnaDocument.SetContentGroupPermissions(documentIdGroupPermissonMapping[mnaDocument.CurrentID]);
                                } 
                              
                                // The alert document is added once for each entry in
                                // listOfPDFDocUpdOrCreated whose name and id both match the
                                // server's reply. With no match, or an empty list, the document is
                                // not alerted.
                                if (listOfPDFDocUpdOrCreated != null && listOfPDFDocUpdOrCreated.Count > 0)
                                {
                                    foreach (MnADocument doc in listOfPDFDocUpdOrCreated)
                                    {
                                        if (doc.Name == updateDocMethodResponse.m_updateDocumentResponse.DocumentPartial[0].name && doc.CurrentID == updateDocMethodResponse.m_updateDocumentResponse.DocumentPartial[0].id.ToString())
                                        {
                                            listOfMnADocument.Add(mnaDocument);
                                        }
                                    }
                                }
                            }
                        }
                        else if (updateDocMethodResponse != null && updateDocMethodResponse.m_updateDocumentResponse != null &&
                            updateDocMethodResponse.m_updateDocumentResponse.Status != null)
                        {
                            tempServerReport.Code = updateDocMethodResponse.m_updateDocumentResponse.Status.code;
                            tempServerReport.Message = updateDocMethodResponse.m_updateDocumentResponse.Status.message;
                            tempServerReport.ErrorCode = updateDocMethodResponse.m_updateDocumentResponse.Status.m_errorId;
                            tempServerReport.SubCode = updateDocMethodResponse.m_updateDocumentResponse.Status.m_subcode;
                            tempServerReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(updateDocMethodResponse.m_updateDocumentResponse.Status.code, updateDocMethodResponse.m_updateDocumentResponse.Status.m_subcode, ErrorCodeDestination.Assemble);
                        }
                        else if (tempResponse != null && tempResponse.failureResponse != null && tempResponse.failureResponse.m_status != null)
                        {
                            tempServerReport.Code = tempResponse.failureResponse.m_status.code;
                            tempServerReport.Message = tempResponse.failureResponse.m_status.message;
                            tempServerReport.ErrorCode = tempResponse.failureResponse.m_status.errorId;
                            tempServerReport.SubCode = tempResponse.failureResponse.m_status.subcode;
                            tempServerReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(tempResponse.failureResponse.m_status.code, tempResponse.failureResponse.m_status.subcode, ErrorCodeDestination.Assemble);
                            // Failure responses are also passed to HandleARCError after their
                            // codes are copied into the report.
                            HandleARCError(tempResponse);
                        }
                        else
                        {
                            shouldAddExceptionResponse = true;
                        }
                    }
                    else
                    {
                        shouldAddExceptionResponse = true;
                    }

                    // Null responses and responses without any recognizable status get this fixed
                    // IL_ARC_GEN_0000 report with the ContactAdmin message and an empty response
                    // string.
                    if (shouldAddExceptionResponse)
                    {
                        tempServerReport.Code = "400";
                        tempServerReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                        tempServerReport.ErrorCode = "IL_ARC_GEN_0000";
                        tempServerReport.SubCode = "IL_ARC_GEN_0000";
                        tempServerReport.ResponseString = string.Empty;
                        tempServerReport.WsbErrorCode = "IL_ARC_GEN_0000";
                    }
                    returnValue.Add(tempServerReport);
                }

                // Alert recipients, subject, note, per-group custom bodies and the force flag all
                // come from the first command. Only the documents collected in listOfMnADocument
                // are sent, under the update event type.
                if (sendAlert)
                {
                    IWorkspaceUserGroup[] listOfGroups = null;
                    string alertMessage = string.Empty;
                    string emailMessage = string.Empty;
                    Dictionary<IBusinessObject, CustomAlertBody> customAlertsMap = new Dictionary<IBusinessObject, CustomAlertBody>();
                    bool forceSendAlert = false;

                    if (syncDocumentCmds.Count > 0)
                    {
                        listOfGroups = syncDocumentCmds[0].GroupsToSendAlert;
                        alertMessage = syncDocumentCmds[0].CustomAlertSubject;
                        emailMessage = syncDocumentCmds[0].CustomAlertNote;
                        customAlertsMap = syncDocumentCmds[0].WSGroupAlerts;
                        forceSendAlert = syncDocumentCmds[0].ForceImmediateAlert;
                    }
                    SendAlert(listOfMnADocument, listOfGroups, UPDATE_ALERT_EVENT_TYPE, alertMessage, emailMessage, customAlertsMap, forceSendAlert);
                }
                logInfo("Communication Update Document - End - Time -> ");
            }
            catch (ILCBaseApplicationException ilcApplicationEx)
            {
                // Application exceptions pass to the caller unwrapped, including session expiry
                // rethrown from the per-command loop. Other exceptions are logged and wrapped in
                // WSBCommunicationException below.
                throw ilcApplicationEx;
            }
            catch (System.Threading.ThreadAbortException ilcTAx)
            {
                ILCException.HandleException(ilcTAx);
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception, LogMessageType.Error);
                throw new WSBCommunicationException(exception.Message, exception);

            }
            // The report list is returned only on normal completion. When the thread-abort handler
            // runs, the exception is normally raised again and this line is not reached.
            return returnValue;
        }

        #endregion

        /// <summary>
        /// Method to Get Document Note
        /// </summary>
        /// <param name="workspaceId"></param>
        /// <param name="documentId"></param>
        /// <returns></returns>
        public string GetDocumentNote(string workspaceId, string documentId)
        {
            // When the response lacks any of the checked parts, or the first entry has no notes,
            // the empty string is returned.
            string note = string.Empty;
            List<string> documentNoteId = new List<string>();
            documentNoteId.Add(documentId);
            // The single document id is wrapped in a list because GetDocumentNotes takes several
            // ids. long.Parse throws a FormatException if workspaceId is not numeric.
            GetDocumentNotesResponse notesResponse = GetDocumentNotes(documentNoteId, long.Parse(workspaceId)) as GetDocumentNotesResponse;
            if (notesResponse != null && notesResponse.m_getContentNotesResponse != null &&
                notesResponse.m_getContentNotesResponse.m_status != null && notesResponse.m_getContentNotesResponse.contentNotes != null &&
                notesResponse.m_getContentNotesResponse.contentNotes.Length > 0)
            {
                if (notesResponse.m_getContentNotesResponse.contentNotes[0].documentNote != null &&
                    notesResponse.m_getContentNotesResponse.contentNotes[0].documentNote.Length > 0)
                {
                    // The loop breaks on its first pass, so only the first note of the first
                    // content-notes entry is returned.
                    for (int i = 0; i <= notesResponse.m_getContentNotesResponse.contentNotes[0].documentNote.Length - 1; i++)
                    {
                        note = notesResponse.m_getContentNotesResponse.contentNotes[0].documentNote[i].Note;
                        break;
                    }
                }
            }
            return note;
        }

        /// <summary>
        /// Gets the document notes.
        /// </summary>
        /// <param name="documentNoteIds">The document note ids.</param>
        /// <param name="workspaceId">The workspace id.</param>
        /// <returns></returns>
        private ARCResponse GetDocumentNotes(List<string> documentNoteIds, long workspaceId)
        {
            // A new RequestProperty is built for each call rather than using the shared
            // requestPro. It starts in the INITIAL status and is scoped to the given workspace.
            RequestProperty requestProperty = new RequestProperty();
            requestProperty.HttpStatus = HTTPSTATUS.INITIAL;
            requestProperty.WorkspaceId = workspaceId;

            GetDocumentNotesRequest request = new GetDocumentNotesRequest();
            ContentNotesRequest docNotesRequest = new ContentNotesRequest();

            // One NoteEntityId is created per requested id, in the same order, each typed as a
            // document note.
            docNotesRequest.entityIds = new NoteEntityId[documentNoteIds.Count];
            for (int noteIdIterator = 0; noteIdIterator < documentNoteIds.Count; noteIdIterator++)
            {
                docNotesRequest.entityIds[noteIdIterator] = new NoteEntityId();
                docNotesRequest.entityIds[noteIdIterator].Id = documentNoteIds[noteIdIterator];
                docNotesRequest.entityIds[noteIdIterator].Type = EntityType.DocumentNote; // Integer 1 is corresponding to Document Note in Entity ID
            }

            // The notes request is serialized to XML and attached to the request property. The
            // request object is then built from that property before m_communicator sends it and
            // returns the raw ARCResponse.
            string serializeToXml = SerializeToXml(docNotesRequest, typeof(ContentNotesRequest));
            requestProperty.Xml = serializeToXml;
            request.getDocumentNotesRequest(requestProperty);
            return m_communicator.Invoke(request);
        }

    }
}
