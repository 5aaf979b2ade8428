/*
 * Turns ARC server responses into sync outcomes: each handler marks a SyncCommand as SUCCESS or
 * ERROR, sets Progress to 100, fills ErrorReason and WSBErrorCode, and stamps EndDateTime.
 * processErrorResponse picks the handler from the command's runtime type name. The folder and
 * delete handlers pass the error they read through the static ARCCommunicator.ResponseError, so
 * values from one call can remain visible to the next; the document handler uses local strings
 * instead. The Create…ServerReports methods map a list of responses to a list of ServerReport, one
 * per response and in the same order. Each report is filled from the most specific data the
 * response holds and falls back to a generic 400 report.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.OBjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.Interface;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.Utilities;
using Lanvivio.Platform.Utilities.FMInterface;
using Lanvivio.Platform.Utilities.PrivoNoFacade;
using Lanvivio.Platform.Utilities.ResValues;
using DataAccessLib;
using Lanvivio.Platform.Utilities.OperationResult;
using Lanvivio.Common.Utilities.Perfomarce;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Routes a finished command to the handler for its kind, passing on the raw response;
        /// command types whose names are not listed fall through with no status change.
        /// </summary>
        private void processErrorResponse(ARCResponse p_response, SyncCommand p_command)
        {
            // Matches on the exact runtime class name, so a subclass with another name will not
            // match any case here.
            switch (p_command.GetType().Name)
            {
                case "SyncUpdateFolderCommand":
                    processFolderUpdate(p_response, p_command as SyncUpdateFolderCommand);
                    break;
                case "SyncUpdateDocumentCommand":
                    processdocumentUpdate(p_response, p_command as SyncUpdateDocumentCommand);
                    break;
                // Folder and document deletes share one handler, which takes the base SyncCommand
                // because it reads no kind-specific members.
                case "SyncDeleteFolderCommand":
                case "SyncDeleteDocumentCommand":
                    processDelete(p_response, p_command);
                    break;
                case "SyncMoveFolderCommand":
                case "SyncMoveDocumentCommand":
                    processMove(p_response, p_command);
                    break;
                case "SyncUpdateFolderPermissionCommand":
                case "SyncUpdateDocumentPermissionCommand":
                    processUpdatePermission(p_response, p_command);
                    break;
            }
        }
      
        /// <summary>
        /// Reads an update-folder response into the command: status, error text and code, and on
        /// success the folder's new index, name, location and version.
        /// </summary>
        private void processFolderUpdate(ARCResponse p_response, SyncUpdateFolderCommand p_command)
        {
            ARCResponse responseG = p_response;
            UpdateFolderResponse response = (p_response as UpdateFolderResponse);
            // The failure path runs when the response is not an UpdateFolderResponse, including a
            // null response, or when it carries no update body.
            if (response == null || response.m_updateFolderResponse == null)
            {

                // A transport-level failure body, when present, supplies the error that the
                // command will report.
                if (responseG != null && responseG.failureResponse!=null && responseG.failureResponse.m_status != null)
                {
                    ARCCommunicator.ResponseError.Message = responseG.failureResponse.m_status.message;
                    ARCCommunicator.ResponseError.Code = responseG.failureResponse.m_status.code;
                    ARCCommunicator.ResponseError.SubCode = responseG.failureResponse.m_status.subcode;
                }
                else
                {
                    // A message already in ResponseError from an earlier call is kept; only an
                    // empty message is replaced with the localized contact-admin text.
                    if (ARCCommunicator.ResponseError.Message == string.Empty)
                        ARCCommunicator.ResponseError.Message = ILResources.GetString("SyncRpt_ContactAdmin");

                    // With no server status at all, the error becomes code 400 and sub-code
                    // GEN_0000, and these are then mapped through ConvertWSBErrorCode below.
                    ARCCommunicator.ResponseError.Code = "400";
                    ARCCommunicator.ResponseError.SubCode = "GEN_0000";
                }

                // Every failure path ends the command as ERROR at 100 percent, so callers treat it
                // as finished rather than pending.
                p_command.setStatus(SyncCommandStatus.ERROR);
                p_command.Progress = 100;
                p_command.ErrorReason = ARCCommunicator.ResponseError.Message;
                // ConvertWSBErrorCode turns the ARC code and sub-code pair into the code stored on
                // the command.
                p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ARCCommunicator.ResponseError.Code, ARCCommunicator.ResponseError.SubCode, ErrorCodeDestination.ARC);
                string responseXML = "";
                if (p_response != null && !string.IsNullOrEmpty(p_response.ResponseXML))
                {
                    responseXML = p_response.ResponseXML;
                }
                // The exception is not thrown here; it goes to ILCException.HandleException with
                // the codes, the message and the raw XML (empty when absent).
                ILCException.HandleException(new Exception("Error Code = " + ARCCommunicator.ResponseError.Code + " Sub Error Code = " + ARCCommunicator.ResponseError.SubCode + " Message = " + ARCCommunicator.ResponseError.Message + Environment.NewLine + "XML = " + responseXML));
            }
            else
            {
                // When the update body has no Status, the command status is left as it was, and
                // ErrorReason and WSBErrorCode below take whatever ResponseError already holds.
                if (response.m_updateFolderResponse != null && response.m_updateFolderResponse.Status != null)
                {
                    // Code and SubCode both take Status.code, and SubCode is the value parsed as
                    // the HTTP status below.
                    ARCCommunicator.ResponseError.SubCode = response.m_updateFolderResponse.Status.code;
                    ARCCommunicator.ResponseError.Code = response.m_updateFolderResponse.Status.code;
                    ARCCommunicator.ResponseError.Message = response.m_updateFolderResponse.Status.message;
                    // int.Parse throws FormatException if the status code is not a plain integer;
                    // for example "200" parses to 200 and then goes to ResponseStatus for the OK
                    // test.
                    if (HttpStatusCodeParser.ResponseStatus(int.Parse(ARCCommunicator.ResponseError.SubCode)) == HttpStatusCode.OK)
                    {
                        p_command.setStatus(SyncCommandStatus.SUCCESS);
                        p_command.Progress = 100;
                        // Only the first FolderPartial entry is used for the new index, name,
                        // order number and version.
                        if (response.m_updateFolderResponse.FolderPartial !=null && response.m_updateFolderResponse.FolderPartial[0] != null)
                        {
                            p_command.NewItemIndex = response.m_updateFolderResponse.FolderPartial[0].indexNumber;
                            p_command.NewItemName = response.m_updateFolderResponse.FolderPartial[0].name;
                            // The cast requires the command's Folder to be an MnAFolder at runtime
                            // for the version to be stored.
                            p_command.NewItemLocation = response.m_updateFolderResponse.FolderPartial[0].orderNumber.ToString();
                            (p_command.Folder as MnAFolder).Version = response.m_updateFolderResponse.FolderPartial[0].version;
                        }
                    }
                    else
                    {
                        p_command.setStatus(SyncCommandStatus.ERROR);
                        p_command.Progress = 100;
                    }
                }

                p_command.ErrorReason = ARCCommunicator.ResponseError.Message;
                p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ARCCommunicator.ResponseError.Code, ARCCommunicator.ResponseError.SubCode, ErrorCodeDestination.ARC);

                // The old index and name are read from the command's folder after the response is
                // handled, so both old and new values sit on the command.
                p_command.OldItemIndex = p_command.Folder.Indexer.Index;
                p_command.OldItemName = p_command.Folder.Name;
                logInfo("Server Send Error Response -- Code --> " + ARCCommunicator.ResponseError.Code + " Sub Code--> " + ARCCommunicator.ResponseError.SubCode + " Error Message--> " + ARCCommunicator.ResponseError.Message);
            }
            // Reached on every path, so each handled command gets an end time.
            p_command.EndDateTime = DateTime.Now;
        }
        /// <summary>
        /// Builds one ServerReport per move response, in input order; null entries still yield a
        /// report, so the output count equals the input count.
        /// </summary>
        private List<ServerReport> CreateMoveServerReports(List<ARCResponse> listResponse)
        {
            List<ServerReport> listServerReport = new List<ServerReport>();
            bool noResponse = false;
            // Branches are tried in order: full move detail, move status only, transport failure,
            // and finally the generic fallback.
            foreach (ARCResponse response in listResponse)
            {
                ServerReport sReport = new ServerReport();
                // Reset on each pass so a fallback for one response does not carry into the next.
                noResponse = false;
                if (response != null)
                {
                    MoveContentResponse result = (response as MoveContentResponse);
                    // The detailed branch needs the whole chain down to the first moved content
                    // entry; only entry [0] is reported even if more were moved.
                    if (result != null && result.m_movedContentResponse != null && result.m_movedContentResponse.m_moveDetail != null && result.m_movedContentResponse.m_moveDetail.m_movedContentList != null && result.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0] != null)
                    {
                        if (result.m_movedContentResponse.m_status != null)
                        {
                            sReport.Code = result.m_movedContentResponse.m_status.code;
                            sReport.Message = result.m_movedContentResponse.m_status.message;
                        }
                        sReport.SourceFolderId = result.m_movedContentResponse.m_moveDetail.m_sourceFolderId;
                        // Id, type and version come from the moved item's entity id, while the
                        // source folder comes from the move detail itself.
                        sReport.Id = result.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Id;
                        sReport.Type = result.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Type;
                        sReport.Version = result.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Version;
                        sReport.SortOrderAtSource = result.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].sortOrderAtSource;
                        sReport.Name = result.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].name;
                        sReport.IndexNumber = result.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].indexNumber;
                        sReport.ResponseString = result.ResponseXML;

                    }
                    else if (result != null && result.m_movedContentResponse != null && result.m_movedContentResponse.m_status != null)//failure scenario
                    {
                        // Holds only the code and message; ErrorCode, SubCode and WsbErrorCode
                        // stay at their defaults in this branch.
                        sReport.Code = result.m_movedContentResponse.m_status.code;
                        sReport.Message = result.m_movedContentResponse.m_status.message;
                    }
                    else if (response != null && response.failureResponse !=null && response.failureResponse.m_status !=null)
                    {
                        // Transport-level failures fill every error field, and WsbErrorCode is
                        // derived from the same code and sub-code.
                        sReport.Code = response.failureResponse.m_status.code;
                        sReport.Message = response.failureResponse.m_status.message;
                        sReport.ErrorCode = response.failureResponse.m_status.errorId;
                        sReport.SubCode = response.failureResponse.m_status.subcode;
                        sReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, ErrorCodeDestination.ARC);
                        // HandleARCError is called only in this branch, and with the whole
                        // response.
                        HandleARCError(response);
                    }
                    else
                        noResponse = true;
                }
                else
                    noResponse = true;

                // The fallback fills a report whose response had no usable data: code 400, the
                // localized contact-admin text, and IL_ARC_GEN_0000 used as is for error, sub and
                // WSB codes without conversion.
                if (noResponse == true)
                {
                    sReport.Code = "400";
                    sReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                    sReport.ErrorCode = "IL_ARC_GEN_0000";
                    sReport.SubCode = "IL_ARC_GEN_0000";
                    sReport.ResponseString = "";
                    sReport.WsbErrorCode = "IL_ARC_GEN_0000";
                }
                // Added on every iteration, including fallbacks, which keeps reports aligned with
                // responses by position.
                listServerReport.Add(sReport);
            }
            return listServerReport;
        }
        /// <summary>
        /// Builds one ServerReport per update-folder response, in input order, using the same
        /// priority chain as the move reports.
        /// </summary>
        private List<ServerReport> CreateUpdateFolderServerReports(List<ARCResponse> listResponse)
        {
            List<ServerReport> listServerReport = new List<ServerReport>();
            bool noResponse = false;
            foreach (ARCResponse response in listResponse)
            {
                ServerReport sReport = new ServerReport();
                noResponse = false;
                if (response != null)
                {
                    UpdateFolderResponse folderUpdResponse = (UpdateFolderResponse)(response as UpdateFolderResponse);
                    // Success is judged by the presence of a first FolderPartial entry, not by the
                    // status code.
                    if (folderUpdResponse != null && folderUpdResponse.m_updateFolderResponse != null && folderUpdResponse.m_updateFolderResponse.FolderPartial != null && folderUpdResponse.m_updateFolderResponse.FolderPartial[0] != null)
                    {
                        sReport.Id = folderUpdResponse.m_updateFolderResponse.FolderPartial[0].id.ToString();
                        sReport.IndexNumber = folderUpdResponse.m_updateFolderResponse.FolderPartial[0].indexNumber;
                        sReport.Name = folderUpdResponse.m_updateFolderResponse.FolderPartial[0].name;
                        sReport.OrderNumber = folderUpdResponse.m_updateFolderResponse.FolderPartial[0].orderNumber.ToString();
                        sReport.Version = folderUpdResponse.m_updateFolderResponse.FolderPartial[0].version;
                        sReport.ResponseString = folderUpdResponse.ResponseXML;
                        // In this branch the WSB code is built from Status.code and
                        // Status.m_subcode, while Code and Message stay unset.
                        sReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(folderUpdResponse.m_updateFolderResponse.Status.code, folderUpdResponse.m_updateFolderResponse.Status.m_subcode, ErrorCodeDestination.ARC);
                    }
                    else if (folderUpdResponse != null && folderUpdResponse.m_updateFolderResponse != null && folderUpdResponse.m_updateFolderResponse.Status != null)
                    {
                        // A status without a folder entry fills the error fields from m_errorId
                        // and m_subcode, which differ from the errorId and subcode names on the
                        // failure body.
                        sReport.Code = folderUpdResponse.m_updateFolderResponse.Status.code;
                        sReport.Message = folderUpdResponse.m_updateFolderResponse.Status.message;
                        sReport.ErrorCode = folderUpdResponse.m_updateFolderResponse.Status.m_errorId;
                        sReport.SubCode = folderUpdResponse.m_updateFolderResponse.Status.m_subcode;
                        sReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(folderUpdResponse.m_updateFolderResponse.Status.code, folderUpdResponse.m_updateFolderResponse.Status.m_subcode, ErrorCodeDestination.ARC);
                    }
                    else if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
                    {
                        sReport.Code = response.failureResponse.m_status.code;
                        sReport.Message = response.failureResponse.m_status.message;
                        sReport.ErrorCode = response.failureResponse.m_status.errorId;
                        sReport.SubCode = response.failureResponse.m_status.subcode;
                        sReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, ErrorCodeDestination.ARC);
                        // As in the move reports, only transport-level failures are passed to
                        // HandleARCError.
                        HandleARCError(response);
                    }
                    else
                        noResponse = true;
                }
                else
                    noResponse = true;

                // Same generic 400 fallback as the other report builders.
                if (noResponse == true)
                {
                    sReport.Code = "400";
                    sReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                    sReport.ErrorCode = "IL_ARC_GEN_0000";
                    sReport.SubCode = "IL_ARC_GEN_0000";
                    sReport.ResponseString = "";
                    sReport.WsbErrorCode = "IL_ARC_GEN_0000";
                }
                listServerReport.Add(sReport);
            }
            // Written once per batch, after all reports are built.
            logInfo("Communication Update Folder - End - Time -> " );
            return listServerReport;
        }
        /// <summary>
        /// Builds one ServerReport per update-document response, with the same branch order and
        /// fallback as the folder version.
        /// </summary>
        private List<ServerReport> CreateUpdateDocumentServerReports(List<ARCResponse> listResponse)
        {
            List<ServerReport> listServerReport = new List<ServerReport>();
            bool noResponse = false;
            foreach (ARCResponse response in listResponse)
            {
                ServerReport sReport = new ServerReport();
                noResponse = false;
                if (response != null)
                {
                    UpdateDocumentResponse docUpdResponse = (UpdateDocumentResponse)(response as UpdateDocumentResponse);
                    // The first DocumentPartial entry decides the detailed branch, and only that
                    // entry's id, index, name, order number and version are copied.
                    if (docUpdResponse != null && docUpdResponse.m_updateDocumentResponse != null && docUpdResponse.m_updateDocumentResponse.DocumentPartial != null && docUpdResponse.m_updateDocumentResponse.DocumentPartial[0] != null)
                    {
                        sReport.Id = docUpdResponse.m_updateDocumentResponse.DocumentPartial[0].id.ToString();
                        sReport.IndexNumber = docUpdResponse.m_updateDocumentResponse.DocumentPartial[0].indexNumber;
                        sReport.Name = docUpdResponse.m_updateDocumentResponse.DocumentPartial[0].name;
                        sReport.OrderNumber = docUpdResponse.m_updateDocumentResponse.DocumentPartial[0].orderNumber.ToString();
                        sReport.Version = docUpdResponse.m_updateDocumentResponse.DocumentPartial[0].version;
                        sReport.ResponseString = docUpdResponse.ResponseXML;
                        sReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(docUpdResponse.m_updateDocumentResponse.Status.code, docUpdResponse.m_updateDocumentResponse.Status.m_subcode, ErrorCodeDestination.ARC);

                        if (HttpStatusCodeParser.ResponseStatus(int.Parse(docUpdResponse.m_updateDocumentResponse.Status.code)) == HttpStatusCode.OK)
                        {
                        }
                    }
                    else if (docUpdResponse != null && docUpdResponse.m_updateDocumentResponse != null && docUpdResponse.m_updateDocumentResponse.Status != null)
                    {
                        // A status without a document entry fills all error fields.
                        sReport.Code = docUpdResponse.m_updateDocumentResponse.Status.code;
                        sReport.Message = docUpdResponse.m_updateDocumentResponse.Status.message;
                        sReport.ErrorCode = docUpdResponse.m_updateDocumentResponse.Status.m_errorId;
                        sReport.SubCode = docUpdResponse.m_updateDocumentResponse.Status.m_subcode;
                        sReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(docUpdResponse.m_updateDocumentResponse.Status.code, docUpdResponse.m_updateDocumentResponse.Status.m_subcode, ErrorCodeDestination.ARC);
                    }
                    else if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
                    {
                        sReport.Code = response.failureResponse.m_status.code;
                        sReport.Message = response.failureResponse.m_status.message;
                        sReport.ErrorCode = response.failureResponse.m_status.errorId;
                        sReport.SubCode = response.failureResponse.m_status.subcode;
                        sReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, ErrorCodeDestination.ARC);
                        HandleARCError(response);
                    }
                    else
                        noResponse = true;
                }
                else
                    noResponse = true;

                // Same generic 400 fallback as the move and folder reports.
                if (noResponse == true)
                {
                    sReport.Code = "400";
                    sReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                    sReport.ErrorCode = "IL_ARC_GEN_0000";
                    sReport.SubCode = "IL_ARC_GEN_0000";
                    sReport.ResponseString = "";
                    sReport.WsbErrorCode = "IL_ARC_GEN_0000";
                }
                listServerReport.Add(sReport);
            }
            return listServerReport;
        }
        /// <summary>
        /// Reads an update-document response into the command; unlike the folder handler, the error
        /// text and codes live in local strings, so nothing passes through ResponseError.
        /// </summary>
        private void processdocumentUpdate(ARCResponse p_response, SyncUpdateDocumentCommand p_command)
        {
            // All three locals start empty, so on any path that does not set them, an empty code,
            // sub-code and message reach ConvertWSBErrorCode.
            string responseErrMsg = string.Empty;
            string responseErrCode = string.Empty;
            string responseSubCode = string.Empty;
            ARCResponse responseG = p_response;
            UpdateDocumentResponse response = (p_response as UpdateDocumentResponse);
            // Failure when the response is not an UpdateDocumentResponse, including null, or has
            // no update body.
            if (response == null || response.m_updateDocumentResponse == null)
            {
                if (responseG != null && responseG.failureResponse != null && responseG.failureResponse.m_status != null)
                {
                    responseErrMsg = responseG.failureResponse.m_status.message;
                    responseErrCode = responseG.failureResponse.m_status.code;
                    responseSubCode = responseG.failureResponse.m_status.subcode;
                }
                else
                {
                    // The locals start empty, so in this branch the message is always the
                    // localized contact-admin text.
                    if (responseErrMsg == string.Empty)
                        responseErrMsg = ILResources.GetString("SyncRpt_ContactAdmin");

                    responseErrCode = "400";
                    responseSubCode = "GEN_0000";
                }

                p_command.setStatus(SyncCommandStatus.ERROR);
                p_command.Progress = 100;
                p_command.ErrorReason = responseErrMsg;
                p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(responseErrCode, responseSubCode, ErrorCodeDestination.ARC);
                string responseXML = "";
                if (p_response != null && !string.IsNullOrEmpty(p_response.ResponseXML))
                {
                    responseXML = p_response.ResponseXML;
                }
                ILCException.HandleException(new Exception("Error Code = " + responseErrCode + " Sub Error Code = " + responseSubCode + " Message = " + responseErrMsg + Environment.NewLine + "XML = " + responseXML));
            }
            else
            {
                // When Status is missing, the command status is not changed here and ErrorReason
                // is set to an empty string below.
                if (response.m_updateDocumentResponse != null && response.m_updateDocumentResponse.Status != null)
                {
                    responseSubCode = response.m_updateDocumentResponse.Status.code;
                    responseErrCode = response.m_updateDocumentResponse.Status.code;
                    responseErrMsg = response.m_updateDocumentResponse.Status.message;
                    // As in the folder handler, Status.code is used both as code and as sub-code,
                    // and int.Parse throws on a non-numeric value.
                    if (HttpStatusCodeParser.ResponseStatus(int.Parse(responseSubCode)) == HttpStatusCode.OK)
                    {
                        p_command.setStatus(SyncCommandStatus.SUCCESS);
                        p_command.Progress = 100;
                        // On success the command's MnADocument is updated in place with the
                        // server's version, id and name from the first entry.
                        if (response.m_updateDocumentResponse.DocumentPartial != null && response.m_updateDocumentResponse.DocumentPartial[0] != null)
                        {
                            p_command.NewItemIndex = response.m_updateDocumentResponse.DocumentPartial[0].indexNumber;
                            p_command.NewItemName = response.m_updateDocumentResponse.DocumentPartial[0].name;
                            p_command.NewItemLocation = response.m_updateDocumentResponse.DocumentPartial[0].orderNumber.ToString();
                            (p_command.Document as MnADocument).Version = response.m_updateDocumentResponse.DocumentPartial[0].version;
                            (p_command.Document as MnADocument).CurrentID = response.m_updateDocumentResponse.DocumentPartial[0].id.ToString();
                            (p_command.Document as MnADocument).Name = response.m_updateDocumentResponse.DocumentPartial[0].name;
                        // A separate MnADocument is created for the synced item, carrying the
                        // server id and name plus the current alert, group and permission
                        // settings.
                        MnADocument objSynced = new MnADocument(wSpace);
                        objSynced.CurrentID = response.m_updateDocumentResponse.DocumentPartial[0].id.ToString();
                        objSynced.Name = response.m_updateDocumentResponse.DocumentPartial[0].name.ToString();
                        // Alert is set only when sendAlert is on; otherwise the new object keeps
                        // its default.
                        if (sendAlert)
                        {
                            objSynced.Alert = true;
                        }
                        objSynced.GroupId = groupId;
                        objSynced.GroupName = groupName;
                        // Group permissions are copied from the command's document onto the synced
                        // object.
                        objSynced.SetContentGroupPermissions(p_command.Document.GetGroupPermissions());
                        // Entries in the PDF list that match by both name and server id get the
                        // same alert, group and permission settings.
                        if (listOfPDFDocUpdOrCreated != null && listOfPDFDocUpdOrCreated.Count > 0)
                        {
                            foreach (var item in listOfPDFDocUpdOrCreated)
                            {
                                // Both name and id must match; the id is compared as the string
                                // form of the server id.
                                if (item.Name == response.m_updateDocumentResponse.DocumentPartial[0].name && item.CurrentID == response.m_updateDocumentResponse.DocumentPartial[0].id.ToString())
                                {
                                    // objSynced is added once for each matching entry, so two
                                    // matching entries add it twice, and it is added nowhere if
                                    // none match.
                                    item.Alert = objSynced.Alert;
                                    item.GroupId = groupId;
                                    item.GroupName = groupName;
                                    item.SetContentGroupPermissions(p_command.Document.GetGroupPermissions());
                                    successfulyCompletd.Add(objSynced);  // for execute Alert On pdf conversion completion
        
                                }
                            }
                        }
                        }
                    }
                    else
                    {
                        p_command.setStatus(SyncCommandStatus.ERROR);
                        p_command.Progress = 100;
                    }
                }

                // Set on both success and error, so a successful command also carries the server's
                // status message.
                p_command.ErrorReason = responseErrMsg;
                p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(responseErrCode, responseSubCode, ErrorCodeDestination.ARC);

                // Old index and name are taken from the command's document after the in-place
                // update above, so OldItemName holds the name the server returned.
                p_command.OldItemIndex = p_command.Document.Indexer.Index;
                p_command.OldItemName = p_command.Document.Name;
                logInfo("Server Send Error Response -- Code --> " + responseErrCode + " Sub Code--> " + responseSubCode + " Error Message--> " + responseErrMsg);

            }
            // Every path ends by stamping the end time.
            p_command.EndDateTime = DateTime.Now;
        }
        
        /// <summary>
        /// Reads a delete response for either a folder or a document command and sets its status,
        /// error text, WSB code and end time.
        /// </summary>
        private void processDelete(ARCResponse p_response, SyncCommand p_command)
        {
            ARCResponse responseG = p_response;
            ContentDeleteResponse response = (p_response as ContentDeleteResponse);
            // Failure when the response is not a ContentDeleteResponse, including null, or has no
            // delete body.
            if (response == null || response.m_deleteResponse == null)
            {

                if (responseG != null && responseG.failureResponse != null && responseG.failureResponse.m_status != null)
                {
                    ARCCommunicator.ResponseError.Message = responseG.failureResponse.m_status.message;
                    ARCCommunicator.ResponseError.Code = responseG.failureResponse.m_status.code;
                    ARCCommunicator.ResponseError.SubCode = responseG.failureResponse.m_status.subcode;
                }
                else
                {
                    if (ARCCommunicator.ResponseError.Message == string.Empty)
                        ARCCommunicator.ResponseError.Message = ILResources.GetString("SyncRpt_ContactAdmin");

                    ARCCommunicator.ResponseError.Code = "400";
                    ARCCommunicator.ResponseError.SubCode = "GEN_0000";
                }

                p_command.setStatus(SyncCommandStatus.ERROR);
                p_command.Progress = 100;
                p_command.ErrorReason = ARCCommunicator.ResponseError.Message;
                // A non-empty ResponseError.ErrorCode is used directly as the WSB code; ErrorCode
                // is not set in this method, so its value is what ResponseError held before this
                // call.
                if (string.IsNullOrEmpty(ARCCommunicator.ResponseError.ErrorCode))
                {
                    p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ARCCommunicator.ResponseError.Code, ARCCommunicator.ResponseError.SubCode, ErrorCodeDestination.ARC);
                }
                else
                {
                    p_command.WSBErrorCode = ARCCommunicator.ResponseError.ErrorCode;
                }
                string responseXML = "";
                if (p_response != null && !string.IsNullOrEmpty(p_response.ResponseXML))
                {
                    responseXML = p_response.ResponseXML;
                }
                ILCException.HandleException(new Exception("Error Code = " + ARCCommunicator.ResponseError.Code + " Sub Error Code = " + ARCCommunicator.ResponseError.SubCode + " Message = " + ARCCommunicator.ResponseError.Message + Environment.NewLine + "XML = " + responseXML));
            }
            else
            {
                // Unlike the folder handler, a missing Status here still gives a definite result:
                // the fallback values are stored and the command ends as ERROR.
                if (response.m_deleteResponse != null && response.m_deleteResponse.Status != null)
                {
                    ARCCommunicator.ResponseError.SubCode = response.m_deleteResponse.Status.code;
                    ARCCommunicator.ResponseError.Code = response.m_deleteResponse.Status.code;
                    ARCCommunicator.ResponseError.Message = response.m_deleteResponse.Status.message;
                }
                else
                {
                    // This fallback always replaces the message, unlike the failure path above,
                    // which keeps a non-empty earlier message.
                    ARCCommunicator.ResponseError.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                    ARCCommunicator.ResponseError.Code = "400";
                    ARCCommunicator.ResponseError.SubCode = "GEN_0000";
                }
                // The null check on Status comes first, so int.Parse runs only on a
                // server-supplied code; for example "200" that ResponseStatus reports as OK makes
                // the command SUCCESS.
                if (response.m_deleteResponse.Status != null && HttpStatusCodeParser.ResponseStatus(int.Parse(ARCCommunicator.ResponseError.SubCode)) == HttpStatusCode.OK)
                {
                    p_command.setStatus(SyncCommandStatus.SUCCESS);
                    p_command.Progress = 100;
                }
                else
                {
                    p_command.setStatus(SyncCommandStatus.ERROR);
                    p_command.Progress = 100;
                }
                // In this branch the WSB code is always converted from code and sub-code, and
                // ResponseError.ErrorCode is not consulted.
                p_command.ErrorReason = ARCCommunicator.ResponseError.Message;
                p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ARCCommunicator.ResponseError.Code, ARCCommunicator.ResponseError.SubCode, ErrorCodeDestination.ARC);
            }
            // Stamped on both paths, so every delete command gets an end time.
            p_command.EndDateTime = DateTime.Now;
        }
     
    }
}
