/*
 * Turns ARC server responses from a batch into results on the sync commands that caused them.
 * processResponse walks the response list and the command list side by side, so response i is
 * always matched with command i, and routes each non-null response by its runtime class name to a
 * handler. The document update, delete, move and permission handlers read the server status, set
 * the command to Complete or Error with Progress 100, fill ErrorReason and a converted WSB code,
 * and stamp EndDateTime. The delete, move and permission handlers keep their status in the shared
 * ResponseError object, so its values carry over between calls. CreateUpdateDocumentServerReports
 * builds one ServerReport per update response and does not touch any command.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using HighSpeedFileTransfer;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Platform.Arc.ObjectImpl;
    using Lanvivio.Platform.SyncManager;
    using Lanvivio.Common;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.ILResources;

    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        #region private

        /// <summary>
        /// Create update Pdf document server response
        /// </summary>
        /// <param name="listResponse"></param>
        /// <returns></returns>
        private List<ServerReport> CreateUpdateDocumentServerReports(List<ARCResponse> listResponse)
        {
            // One report is added per input entry, null entries included, so the output has the
            // same length and order as listResponse; an empty input gives an empty list.
            var listServerResponse = new List<ServerReport>();

            foreach (var response in listResponse)
            {
                // Set by either fallback path; the generic values are then written after the
                // branch.
                bool returnDefaultErrorResponse = false;

                ServerReport serverResponse = new ServerReport();

                if (response != null)
                {
                    // The as cast gives null for any other response type, which then falls to the
                    // failureResponse check or to the default.
                    var arcRespUpdate = response as UpdateDocumentResponse;

                    // Success case: the server returned at least one document entry. Only the
                    // first entry is read and any further entries are ignored. Code, Message and
                    // ErrorCode are left unset on this path.
                    if (arcRespUpdate != null && arcRespUpdate.m_updateDocumentResponse != null && arcRespUpdate.m_updateDocumentResponse.DocumentPartial != null && arcRespUpdate.m_updateDocumentResponse.DocumentPartial.Any() && arcRespUpdate.m_updateDocumentResponse.DocumentPartial[0] != null)
                    {
                        serverResponse.Id = arcRespUpdate.m_updateDocumentResponse.DocumentPartial[0].id.ToString();
                        serverResponse.IndexNumber = arcRespUpdate.m_updateDocumentResponse.DocumentPartial[0].indexNumber;
                        serverResponse.Name = arcRespUpdate.m_updateDocumentResponse.DocumentPartial[0].name;
                        serverResponse.OrderNumber = arcRespUpdate.m_updateDocumentResponse.DocumentPartial[0].orderNumber.ToString();
                        serverResponse.Version = arcRespUpdate.m_updateDocumentResponse.DocumentPartial[0].version;
                        // The raw XML is kept only on this success path; the default path below
                        // clears it and the two error paths leave it unset.
                        serverResponse.ResponseString = arcRespUpdate.ResponseXML;
                        // The WSB code is still derived from the status here when one is present,
                        // so a successful report with a status also carries a converted code.
                        if (arcRespUpdate.m_updateDocumentResponse.Status != null)
                        {
                            serverResponse.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(arcRespUpdate.m_updateDocumentResponse.Status.code, arcRespUpdate.m_updateDocumentResponse.Status.m_subcode, ErrorCodeDestination.ServerSetting);
                        }
                    }
                    else if (arcRespUpdate != null && arcRespUpdate.m_updateDocumentResponse != null && arcRespUpdate.m_updateDocumentResponse.Status != null)
                    {
                        // Reached when the typed response has a Status but no document entry, so
                        // the report carries the server's own error details.
                        serverResponse.Code = arcRespUpdate.m_updateDocumentResponse.Status.code;
                        serverResponse.Message = arcRespUpdate.m_updateDocumentResponse.Status.message;
                        serverResponse.ErrorCode = arcRespUpdate.m_updateDocumentResponse.Status.m_errorId;
                        serverResponse.SubCode = arcRespUpdate.m_updateDocumentResponse.Status.m_subcode;
                        serverResponse.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(arcRespUpdate.m_updateDocumentResponse.Status.code, arcRespUpdate.m_updateDocumentResponse.Status.m_subcode, ErrorCodeDestination.ServerSetting);
                    }
                    else if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
                    {
                        // Failure status from the generic failureResponse part of ARCResponse,
                        // copied into the same four fields plus the converted code.
                        serverResponse.Code = response.failureResponse.m_status.code;
                        serverResponse.Message = response.failureResponse.m_status.message;
                        serverResponse.ErrorCode = response.failureResponse.m_status.errorId;
                        serverResponse.SubCode = response.failureResponse.m_status.subcode;
                        serverResponse.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, ErrorCodeDestination.ServerSetting);
                        // Only this branch also passes the response to HandleARCError before the
                        // report is added.
                        this.HandleARCError(response);
                    }
                    else
                    {
                        returnDefaultErrorResponse = true;
                    }
                }
                else
                {
                    returnDefaultErrorResponse = true;
                }

                if (returnDefaultErrorResponse)
                {
                    // Generic report: code "400", the localized contact-admin text, and the same
                    // IL_ARC_GEN_0000 value in ErrorCode, SubCode and WsbErrorCode; here
                    // WsbErrorCode is set directly rather than converted.
                    serverResponse.Code = "400";
                    serverResponse.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                    serverResponse.ErrorCode = "IL_ARC_GEN_0000";
                    serverResponse.SubCode = "IL_ARC_GEN_0000";
                    serverResponse.ResponseString = string.Empty;
                    serverResponse.WsbErrorCode = "IL_ARC_GEN_0000";
                }

                listServerResponse.Add(serverResponse);
            }

            return listServerResponse;
        }

        /// <summary>
        /// Process Document Update response.
        /// </summary>
        /// <param name="p_response"></param>
        /// <param name="p_command"></param>
        private void processdocumentUpdate(ARCResponse p_response, SyncUpdateDocumentCommand p_command)
        {
            // These start empty, so if the update body has no Status the command gets empty
            // strings for its reason and converted code, and its status is not changed.
            string errorMessage = string.Empty;
            string errorCode = string.Empty;
            string subCode = string.Empty;

            var response = p_response;
            var updResponse = p_response as UpdateDocumentResponse;

            if (updResponse != null && updResponse.m_updateDocumentResponse != null)
            {
                if (updResponse.m_updateDocumentResponse != null && updResponse.m_updateDocumentResponse.Status!=null)
                {
                    // subCode and errorCode both take Status.code; the status message becomes the
                    // error reason.
                    subCode = updResponse.m_updateDocumentResponse.Status.code;
                    errorCode = updResponse.m_updateDocumentResponse.Status.code;
                    errorMessage = updResponse.m_updateDocumentResponse.Status.message;

                    // The code must be a decimal integer string, since int.Parse throws on
                    // anything else; for "404" the parser receives 404, and the command becomes
                    // Complete only if the category returned is Ok.
                    if (HttpStatusCodeParser.ResponseStatus(int.Parse(subCode)) == ILHttpStatusCode.Ok)
                    {
                        p_command.setStatus(SyncCommandStatus.Complete);
                        p_command.Progress = 100;

                        // The new index, name and order number go to the command, and version, id
                        // and name are written back onto the command's document, which must be an
                        // MnADocument for these casts to give an object.
                        if (updResponse.m_updateDocumentResponse.DocumentPartial != null && updResponse.m_updateDocumentResponse.DocumentPartial[0] != null)
                        {
                            p_command.NewItemIndex = updResponse.m_updateDocumentResponse.DocumentPartial[0].indexNumber;
                            p_command.NewItemName = updResponse.m_updateDocumentResponse.DocumentPartial[0].name;
                            p_command.NewItemLocation = updResponse.m_updateDocumentResponse.DocumentPartial[0].orderNumber.ToString();
                            (p_command.Document as MnADocument).Version = updResponse.m_updateDocumentResponse.DocumentPartial[0].version;
                            (p_command.Document as MnADocument).CurrentID = (updResponse.m_updateDocumentResponse.DocumentPartial[0].id.ToString());
                            (p_command.Document as MnADocument).Name = (updResponse.m_updateDocumentResponse.DocumentPartial[0].name);


                        // The alert data below is prepared only when the success answer holds an
                        // entry.
                        MnADocument documentSuccessful = new MnADocument(wSpace);

                        (documentSuccessful).CurrentID = (updResponse.m_updateDocumentResponse.DocumentPartial[0].id.ToString());
                        // documentSuccessful is a fresh MnADocument for the current workspace
                        // holding only id, name, alert flag, group and permissions, not the full
                        // document.
                        documentSuccessful.Name = (updResponse.m_updateDocumentResponse.DocumentPartial[0].name.ToString());

                        // Alert is only ever set to true here; when sendAlert is false it keeps
                        // whatever value the MnADocument constructor gives.
                        if (this.sendAlert)
                        {
                            documentSuccessful.Alert = true;
                        }

                        documentSuccessful.GroupId = this.groupId;
                        documentSuccessful.GroupName = this.groupName;
                        documentSuccessful.SetContentGroupPermissions(p_command.Document.GetGroupPermissions());

                        // Entries in listOfPDFDocUpdOrCreated are matched on both name and id
                        // against the first server entry. Each match gets the alert flag, group
                        // and permissions, and documentSuccessful is added to successfulyCompletd
                        // once per match, so two matching entries add the same instance twice.
                        if (listOfPDFDocUpdOrCreated != null && listOfPDFDocUpdOrCreated.Count > 0)
                        {
                            foreach (MnADocument doc in listOfPDFDocUpdOrCreated)
                            {
                                if (doc.Name == updResponse.m_updateDocumentResponse.DocumentPartial[0].name && doc.CurrentID == updResponse.m_updateDocumentResponse.DocumentPartial[0].id.ToString())
                                {
                                    doc.Alert = documentSuccessful.Alert;
                                    doc.GroupId = this.groupId;
                                    doc.GroupName = this.groupName;
                                    doc.SetContentGroupPermissions(p_command.Document.GetGroupPermissions());
                                    this.successfulyCompletd.Add(documentSuccessful);
                                }
                            }
                        }
                        }
                    }
                    else
                    {
                        // A Status with a non-Ok code marks the command failed; the details are
                        // filled in just below.
                        p_command.setStatus(SyncCommandStatus.Error);
                        p_command.Progress = 100;
                    }
                }

                // Runs whether or not a Status was present, so the reason and converted code
                // always match what was read above.
                p_command.ErrorReason = errorMessage;

                p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.ServerSetting);
                // The old index and name are read from the command's document, whose Name was
                // replaced with the server's name on success, so OldItemName then equals the new
                // name.
                p_command.OldItemIndex = p_command.Document.Indexer.Index;
                p_command.OldItemName = p_command.Document.Name;
                // Logged for every response that took this branch, successful ones included.
                logInfo("Server Send Error Response -- Code --> " + errorCode + " Sub Code--> " + subCode + " Error Message--> " + errorMessage);
            }
            else
            {
                // No typed update body: use the generic failure status if there is one.
                if (response != null && response.failureResponse != null && response.failureResponse.m_status!=null){

                    errorMessage = response.failureResponse.m_status.message;
                    errorCode = response.failureResponse.m_status.code;
                    subCode = response.failureResponse.m_status.subcode;
                   }
                else
                {                  
                    // errorMessage is still empty at this point, so the localized contact-admin
                    // text is always used here.
                    if (errorMessage == string.Empty)
                    {
                        errorMessage = ILResources.GetString("SyncRpt_ContactAdmin");
                    }

                    // Generic codes; the converted WSB code is then derived from "400" and
                    // "GEN_0000".
                    errorCode = "400";
                    subCode = "GEN_0000";
                }

                // Every path through this branch ends in Error with full progress.
                p_command.setStatus(SyncCommandStatus.Error);
                p_command.Progress = 100;

                p_command.ErrorReason = errorMessage;

                p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.ServerSetting);

                // The raw XML, when present, is appended to the exception text so the failing
                // payload reaches the handler; null or empty XML leaves "XML = " with nothing
                // after it.
                string xml = "";
                if (p_response != null && !String.IsNullOrEmpty(p_response.ResponseXML))
                {
                    xml = p_response.ResponseXML;
                }

                // The exception is created only to be passed to HandleException; this method does
                // not throw it, so control continues to EndDateTime.
                Common.Utilities.Exceptions.ILCException.HandleException(new Exception("Error Code = " + errorCode + " Sub Error Code = " + subCode + " Message = " + errorMessage + Environment.NewLine + "XML = " + xml));
            }

            // Stamped in local time on both paths.
            p_command.EndDateTime = DateTime.Now;
        }

        /// <summary>
        /// Process Delete response.
        /// </summary>
        /// <param name="p_response"></param>
        /// <param name="p_command"></param>
        private void processDelete(ARCResponse p_response, SyncCommand p_command)
        {
            var response = p_response;
            var delResponse = p_response as ContentDeleteResponse;

            // Typed delete body present: the status comes from its Status, or from generic codes
            // when Status is missing.
            if (delResponse != null && delResponse.m_deleteResponse != null)
            {

                if (delResponse.m_deleteResponse != null && delResponse.m_deleteResponse.Status != null)
                {
                    // ResponseError is shared instance state. Without a Status the generic codes
                    // below replace the values of a previous call, and the command fails.
                    ResponseError.SubCode = delResponse.m_deleteResponse.Status.code;
                    ResponseError.Code = delResponse.m_deleteResponse.Status.code;
                    ResponseError.Message = delResponse.m_deleteResponse.Status.message;
                }
                else
                {
                    ResponseError.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                    ResponseError.Code = "400";
                    ResponseError.SubCode = "GEN_0000";
                }

                // The Status null check comes first, so the generic SubCode "GEN_0000" never
                // reaches int.Parse. With a Status such as code "200", the value 200 goes to the
                // parser, and only an Ok result gives Complete.
                if (delResponse.m_deleteResponse.Status != null && HttpStatusCodeParser.ResponseStatus(int.Parse(ResponseError.SubCode)) == ILHttpStatusCode.Ok)
                {
                    p_command.setStatus(SyncCommandStatus.Complete);
                    p_command.Progress = 100;
                }
                else
                {
                    p_command.setStatus(SyncCommandStatus.Error);
                    p_command.Progress = 100;
                }

                // In this branch WSBErrorCode is always converted, even if ResponseError.ErrorCode
                // holds a value.
                p_command.ErrorReason = ResponseError.Message;
                p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ResponseError.Code, ResponseError.SubCode, ErrorCodeDestination.ServerSetting);
            }
            else
            {
                // No typed body: copy the failure status into ResponseError, or fall back to
                // generic codes.
                if (response != null && response.failureResponse != null && response.failureResponse.m_status!=null)
                {
                    ResponseError.Message = response.failureResponse.m_status.message;
                    ResponseError.Code = response.failureResponse.m_status.code;
                    ResponseError.SubCode = response.failureResponse.m_status.subcode;
                }
                else
                {
                    // Only an empty message is replaced; a message left in ResponseError by an
                    // earlier call is kept and reported for this command.
                    if (ResponseError.Message == string.Empty)
                    {
                        ResponseError.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                    }

                    ResponseError.Code = "400";
                    ResponseError.SubCode = "GEN_0000";
                }

                p_command.setStatus(SyncCommandStatus.Error);
                p_command.Progress = 100;

                p_command.ErrorReason = ResponseError.Message;
                // ResponseError.ErrorCode is not written by any of these handlers, so a value set
                // elsewhere is passed through unchanged as the WSB code; otherwise the code is
                // converted from Code and SubCode.
                if (string.IsNullOrEmpty(ResponseError.ErrorCode))
                {             
                    p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ResponseError.Code, ResponseError.SubCode, ErrorCodeDestination.ServerSetting);
                }
                else
                {
                    p_command.WSBErrorCode = ResponseError.ErrorCode;
                }

                string xml = "";
                if (p_response != null && !String.IsNullOrEmpty(p_response.ResponseXML))
                {
                    xml = p_response.ResponseXML;
                }

                // Built from ResponseError after the updates above, so it carries the same values
                // the command received.
                Common.Utilities.Exceptions.ILCException.HandleException(new Exception("Error Code = " + ResponseError.Code + " Sub Error Code = " + ResponseError.SubCode + " Message = " + ResponseError.Message + Environment.NewLine + "XML = " + xml));
            }

            p_command.EndDateTime = DateTime.Now;
        }


        /// <summary>
        /// Process Update Permission response.
        /// </summary>
        /// <param name="p_response"></param>
        /// <param name="p_command"></param>
        private void processUpdatePermission(ARCResponse p_response, SyncCommand p_command)
        {
            // Every call ends with the command in Error: there is no success branch, and the
            // response is read only for its failure status.
            var response = p_response;

            // No type check is made; any response with a failure status supplies the message, code
            // and subcode.
            if (response != null && response.failureResponse != null && response.failureResponse.m_status!=null)
            {

                ResponseError.Message = response.failureResponse.m_status.message;
                ResponseError.Code = response.failureResponse.m_status.code;
                ResponseError.SubCode = response.failureResponse.m_status.subcode;
            }
            else
            {
                // As in the other handlers, a non-empty message left in ResponseError by an
                // earlier call is kept.
                if (ResponseError.Message == string.Empty)
                {
                    ResponseError.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                }

                ResponseError.Code = "400";
                ResponseError.SubCode = "GEN_0000";
            }

            p_command.setStatus(SyncCommandStatus.Error);
            p_command.Progress = 100;

            p_command.ErrorReason = ResponseError.Message;
            if (string.IsNullOrEmpty(ResponseError.ErrorCode))
            {
                p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ResponseError.Code, ResponseError.SubCode, ErrorCodeDestination.ServerSetting);
            }
            else
            {
                p_command.WSBErrorCode = ResponseError.ErrorCode;
            }

            string xml = "";
            if (p_response != null && !String.IsNullOrEmpty(p_response.ResponseXML))
            {
                xml = p_response.ResponseXML;
            }

            // Reported through HandleException with the codes, message and any raw XML, in the
            // same way as the delete and move failure paths.
            Common.Utilities.Exceptions.ILCException.HandleException(new Exception("Error Code = " + ResponseError.Code + " Sub Error Code = " + ResponseError.SubCode + " Message = " + ResponseError.Message + Environment.NewLine + "XML = " + xml));

            p_command.EndDateTime = DateTime.Now;
        }

        /// <summary>
        /// Process Move response.
        /// </summary>
        /// <param name="p_response"></param>
        /// <param name="p_command"></param>
        private void processMove(ARCResponse p_response, SyncCommand p_command)
        {
            var response = p_response;
            var delResponse = p_response as MoveContentResponse;

            // delResponse holds the response cast to MoveContentResponse; a failed cast or a
            // missing body sends it to the failure path.
            if (delResponse != null && delResponse.m_movedContentResponse != null)
            {
                
                // Unlike delete, the status is read without a null check, so a typed body here
                // must carry m_status; SubCode and Code both take its code.
                ResponseError.SubCode = delResponse.m_movedContentResponse.m_status.code;
                ResponseError.Code = delResponse.m_movedContentResponse.m_status.code;
                ResponseError.Message = delResponse.m_movedContentResponse.m_status.message;

                // The code must parse as an integer; the command is Complete only when the parser
                // maps it to Ok.
                if (HttpStatusCodeParser.ResponseStatus(int.Parse(ResponseError.SubCode)) == ILHttpStatusCode.Ok)
                {
                    p_command.setStatus(SyncCommandStatus.Complete);
                    p_command.Progress = 100;
                    // Only the first moved entry is read for the new index and name, so on success
                    // the move body must hold at least one entry.
                    p_command.NewItemIndex = delResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].indexNumber;
                    p_command.NewItemName = delResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].name;

                    // The version goes to the moved document for a SyncMoveDocumentCommand; any
                    // other command is cast to SyncMoveFolderCommand, and its folder, taken as an
                    // MnAFolder, gets the version.
                    if (p_command is SyncMoveDocumentCommand)
                    {
                        ((p_command as SyncMoveDocumentCommand).Document as MnADocument).Version = delResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Version;
                    }
                    else
                    {
                        ((p_command as SyncMoveFolderCommand).Folder as MnAFolder).Version = delResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Version;
                    }

                }
                else
                {
                    p_command.setStatus(SyncCommandStatus.Error);
                    p_command.Progress = 100;
                }

                p_command.ErrorReason = ResponseError.Message;
                // This branch always converts the code and does not consult
                // ResponseError.ErrorCode.
                p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ResponseError.Code, ResponseError.SubCode, ErrorCodeDestination.ServerSetting);
            }
            else
            {
                // No typed move body: same failure handling as delete, including keeping an
                // earlier non-empty message.
                if (response != null && response.failureResponse != null && response.failureResponse.m_status!=null)
                {
                    ResponseError.Message = response.failureResponse.m_status.message;
                    ResponseError.Code = response.failureResponse.m_status.code;
                    ResponseError.SubCode = response.failureResponse.m_status.subcode;
                }
                else
                {
                    if (ResponseError.Message == string.Empty)
                    {
                        ResponseError.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                    }

                    ResponseError.Code = "400";
                    ResponseError.SubCode = "GEN_0000";
                }

                p_command.setStatus(SyncCommandStatus.Error);
                p_command.Progress = 100;

                p_command.ErrorReason = ResponseError.Message;
                if (string.IsNullOrEmpty(ResponseError.ErrorCode))
                {
                    p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ResponseError.Code, ResponseError.SubCode, ErrorCodeDestination.ServerSetting);
                }
                else
                {
                    p_command.WSBErrorCode = ResponseError.ErrorCode;
                }

                string xml = "";
                if (p_response != null && !String.IsNullOrEmpty(p_response.ResponseXML))
                {
                    xml = p_response.ResponseXML;
                }

                Common.Utilities.Exceptions.ILCException.HandleException(new Exception("Error Code = " + ResponseError.Code + " Sub Error Code = " + ResponseError.SubCode + " Message = " + ResponseError.Message + Environment.NewLine + "XML = " + xml));
            }

            // Logged on both success and failure, using whatever ResponseError holds after either
            // branch.
            logInfo("Server Send Error Response -- Code --> " + ResponseError.Code + " Sub Code--> " + ResponseError.SubCode + " Error Message--> " + ResponseError.Message);

            p_command.EndDateTime = DateTime.Now;
        }

        /// <summary>
        /// Processes the MultiPart responses recieved.
        /// </summary>
        /// <param name="p_response"></param>
        /// <param name="p_syncCommand"></param>
        private void processResponse(List<ARCResponse> p_response, List<SyncCommand> p_syncCommand)
        {

            // p_syncCommand is indexed with the same i, so it must have at least as many entries
            // as p_response, in matching order.
            for (int i = 0; i <= p_response.Count - 1; i++)
            {
                // Null responses are skipped, which leaves their commands untouched.
                if (p_response[i] != null)
                {
                    ARCResponse response = p_response[i];
                    // Dispatch uses the runtime class name as a string, so a response whose class
                    // name matches no case is ignored, and so is a subclass of a listed type.
                    switch (p_response[i].GetType().Name.ToString())
                    {
                        case "UpdateFolderResponse":
                            // The as cast gives null if the command at i is not a
                            // SyncUpdateFolderCommand, and that null is passed on as is.
                            processFolderUpdate(response, p_syncCommand[i] as SyncUpdateFolderCommand);
                            break;

                        // Create responses get no handling here, so their commands are left as
                        // they are.
                        case "CreateFolderResponse":
                            break;

                        case "ContentDeleteResponse":
                            processDelete(response, p_syncCommand[i]);
                            break;

                        case "CreateDocumentResponse":
                            break;

                        case "UpdateDocumentResponse":
                            // As with folders, a command of another type arrives in the handler as
                            // null.
                            processdocumentUpdate(response, p_syncCommand[i] as SyncUpdateDocumentCommand);
                            break;

                        case "MoveContentResponse":
                            processMove(response, p_syncCommand[i]);
                            break;

                        case "ErrorResponse":
                            // Error responses go to processErrorResponse together with their
                            // command, without a cast.
                            processErrorResponse(response, p_syncCommand[i]);
                            break;
                    }
                }
            }
        }

        #endregion
    }
}
