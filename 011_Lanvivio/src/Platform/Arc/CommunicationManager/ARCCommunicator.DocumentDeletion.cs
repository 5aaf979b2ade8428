/*
 * Sends document-deletion commands to the ARC service and turns the replies into per-command
 * statuses and a list of ServerReport entries; it also sends workspace welcome alerts and checks
 * group membership. The public list method either hands all commands to workspaceAggregator in one
 * batch, when the AGGREGATORENABLED setting is "T", or calls the private single-document delete
 * once per command. Both paths set each command's status, progress, error reason, error code and
 * end time, then build one report per collected response. The requestPro field is shared state:
 * the overload taking a RequestProperty stores it before delegating, the delete methods create one
 * only when it is null, and SendWelcomeAlert replaces it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.SerializedRequestObject;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region ICommunicator Members

        /// <summary>
        /// Deletes the document.
        /// </summary>
        /// <param name="syncDocumentCmds">The sync document CMDS.</param>
        /// <returns></returns>
        public List<ServerReport> deleteDocument(List<SyncDeleteDocumentCommand> syncDocumentCmds)
        {
            logInfo("Communication Delete Document - Start - Time -> ");
            List<ServerReport> serverReport = new List<ServerReport>();
            try
            {
                CommonUtilities.ValidateParameter("Delete Document Method", syncDocumentCmds);
                // The field may already hold a RequestProperty supplied through the overload, so
                // one is created only when none is set; the per-document delete later writes
                // WorkspaceId and Xml into it.
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }
                ContentDeleteResponse Response = null;
                ARCResponse deleteResult = null;
                List<ARCResponse> deleteResultList = new List<ARCResponse>();
                // These status variables live across loop iterations rather than per command; each
                // branch below reassigns code and subCode before use, while message gets the
                // resource text only when it is still empty.
                string errorCode = string.Empty;
                string code = string.Empty;
                string subCode = string.Empty;
                string message = string.Empty;
                bool isMessageNull;
                // The batch path is taken only when the configuration value is exactly "T"; any
                // other value uses the per-document path.
                if (BusinessConfiguration.GetConfigurationValue(AGGREGATORENABLED) == "T")
                {
                    //Converting the collection into List type                    
                    List<SyncCommand> lstAggrSyncCmds = new List<SyncCommand>();
                    // Copying widens each delete command to SyncCommand, the element type the
                    // aggregator accepts.
                    if (syncDocumentCmds.Count > 0)//Addtionaly added the code,in future to avoid if no item in list
                    {
                        foreach (SyncDeleteDocumentCommand syncDocumentCmd in syncDocumentCmds)
                        {
                            lstAggrSyncCmds.Add(syncDocumentCmd);
                        }
                    }
                    //Invoking the Aggregator Layer
                    if (lstAggrSyncCmds.Count > 0)
                    {
                        // All commands go to the aggregator in a single call; only the first
                        // report's AggResponse is read, and ExtractResponse turns it into the
                        // ARCResponse list that the loop below pairs with the commands by
                        // position.
                        List<ServerReport> lstServerReport = workspaceAggregator(lstAggrSyncCmds);
                        //Extracting the ARC webservice output 
                        deleteResultList = ExtractResponse(lstServerReport[0].AggResponse);
                    }
                    // Response i is applied to syncDocumentCmds[i], so the extracted responses are
                    // expected in command order and no more numerous than the commands; with an
                    // empty list no command status changes here and the returned report list is
                    // empty.
                    for (int index = 0; index <= deleteResultList.Count - 1; ++index)
                    {
                        //Marketplace Status - Success/failure
                        deleteResult = deleteResultList[index];
                        Response = deleteResultList[index] as ContentDeleteResponse;
                        // A reply that is not a ContentDeleteResponse with a delete body counts as
                        // failure: status text comes from failureResponse when present, otherwise
                        // a resource message with the defaults "400" and "GEN_0000", and the
                        // command is marked Error at 100 percent progress.
                        if (Response == null || Response.m_deleteResponse == null)
                        {
                            if (deleteResult != null && deleteResult.failureResponse != null && deleteResult.failureResponse.m_status != null)
                            {
                                message = deleteResult.failureResponse.m_status.message;
                                code = deleteResult.failureResponse.m_status.code;
                                subCode = deleteResult.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                if (message == string.Empty)
                                {
                                    message = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                code = "400";
                                subCode = "GEN_0000";
                            }

                            syncDocumentCmds[index].setStatus(SyncCommandStatus.Error);
                            syncDocumentCmds[index].Progress = 100;
                            syncDocumentCmds[index].ErrorReason = message;
                            syncDocumentCmds[index].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ProcessStateBroker);
                        }
                        else
                        {
                            if (Response.m_deleteResponse != null)
                            {
                                if (Response.m_deleteResponse.Status != null)
                                {
                                    subCode = Response.m_deleteResponse.Status.code;
                                    code = Response.m_deleteResponse.Status.code;
                                    message = Response.m_deleteResponse.Status.message;
                                    // Status.code is used as both code and subCode, parsed as an
                                    // integer and mapped through HttpStatusCodeParser; only a
                                    // mapped value of 200 marks the command Complete. A
                                    // non-numeric code makes Int32.Parse throw a FormatException,
                                    // which the outer catch wraps in WSBCommunicationException.
                                    if (Convert.ToInt32(HttpStatusCodeParser.ResponseStatus(Int32.Parse(subCode))) == 200)
                                    {
                                        syncDocumentCmds[index].setStatus(SyncCommandStatus.Complete);
                                        syncDocumentCmds[index].Progress = 100;
                                    }
                                    else
                                    {
                                        syncDocumentCmds[index].setStatus(SyncCommandStatus.Error);
                                        syncDocumentCmds[index].Progress = 100;
                                    }
                                }
                            }

                            syncDocumentCmds[index].ErrorReason = message;
                            syncDocumentCmds[index].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ProcessStateBroker);
                            // After any reply carrying a delete body, the deleted item's index and
                            // name are copied from its Document onto the command.
                            syncDocumentCmds[index].OldItemIndex = syncDocumentCmds[index].Document.Indexer.Index;
                            syncDocumentCmds[index].OldItemName = syncDocumentCmds[index].Document.Name;
                        }

                        // Every command paired with a response gets its end time, whether it
                        // succeeded or failed.
                        syncDocumentCmds[index].EndDateTime = DateTime.Now;
                    }

                }
                else
                {
                    foreach (SyncDeleteDocumentCommand syncCmd in syncDocumentCmds)
                    {
                        // Each command is marked InProgress just before its own request, so
                        // commands not yet reached keep their earlier status if a rethrown
                        // exception stops the loop.
                        syncCmd.setStatus(SyncCommandStatus.InProgress);
                        AbstractDocument document = syncCmd.Document;

                        //Added as part of PH5 Sync Exp 

                        try
                        {
                            // This method will just Delete the document form Server.
                            deleteResult = deleteDocument(document);

                            // The cast yields null for any response that is not a
                            // ContentDeleteResponse, which routes it to the failure branch below.
                            Response = deleteResult as ContentDeleteResponse;
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            //Added try catch block as part of PH5 Sync Exp. 
                            //Handling Exception and throwing it back with error code.
                            ILCException.HandleException(ex, LogMessageType.Error);

                            // Session expiry and web service communication failures abort the
                            // whole batch and go to the caller; other application exceptions keep
                            // their ErrorCode, which later takes precedence over the converted
                            // code.
                            if (ex is SessionExpiredException || ex is WebServiceCommunicationException)
                                throw ex;
                            else
                            {
                                errorCode = ex.ErrorCode;
                            }
                            message = ex.Message;
                            // deleteResult still holds the previous item's response after an
                            // exception. The failure branch below may therefore read that earlier
                            // failureResponse.
                            Response = null;
                        }
                        //end catch - PH5 Sync Exp
                        catch (ThreadAbortException ex)
                        {
                            // The runtime raises a ThreadAbortException again at the end of this
                            // catch unless the abort is reset, so the loop does not simply
                            // continue.
                            ILCException.HandleException(ex);
                        }
                        catch (Exception ex)
                        {
                            // Any other failure is logged and turned into a failed command with
                            // the exception text as its reason, and the loop moves on to the next
                            // command.
                            ILCException.HandleException(ex, LogMessageType.Error);
                            message = ex.Message;
                            Response = null;
                        }

                        //Marketplace Status - Success/failure
                        if (Response == null || Response.m_deleteResponse == null)
                        {

                            if (deleteResult != null && deleteResult.failureResponse != null && deleteResult.failureResponse.m_status != null)
                            {
                                message = deleteResult.failureResponse.m_status.message;
                                code = deleteResult.failureResponse.m_status.code;
                                subCode = deleteResult.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                // The resource message is used only when message holds no
                                // exception text or earlier status message.
                                if (message == string.Empty)
                                {
                                    message = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                code = "400"; //default
                                subCode = "GEN_0000"; //default
                            }

                            syncCmd.setStatus(SyncCommandStatus.Error);
                            syncCmd.Progress = 100;
                            syncCmd.ErrorReason = message; //Added as part of Marketplace(B3)

                            // A non-empty errorCode from a caught application exception is stored
                            // as it is; otherwise code and subCode are converted for the
                            // ProcessStateBroker destination.
                            if (string.IsNullOrEmpty(errorCode))
                            {
                                syncCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ProcessStateBroker); // Added as part of Marketplace (B3)
                            }
                            else
                            {
                                syncCmd.WSBErrorCode = errorCode;
                            }
                            // A failure adds the raw response, which may be null, so
                            // deleteResultList stays one-to-one with the commands and the report
                            // loop can emit a generic entry for it.
                            deleteResultList.Add(deleteResult);
                        }
                        else
                        {
                            if (Response.m_deleteResponse != null)
                            {
                                if (Response.m_deleteResponse.Status != null)
                                {
                                    subCode = Response.m_deleteResponse.Status.code;
                                    code = Response.m_deleteResponse.Status.code;
                                    message = Response.m_deleteResponse.Status.message;
                                }

                                // Here subCode equals Status.code when a status is present; after
                                // parsing and mapping, only 200 completes the command, any other
                                // value marks it Error, and both end at 100 percent progress.
                                if (Convert.ToInt32(HttpStatusCodeParser.ResponseStatus(Int32.Parse(subCode))) == 200)
                                {
                                    syncCmd.setStatus(SyncCommandStatus.Complete);
                                    syncCmd.Progress = 100;
                                }
                                else
                                {
                                    syncCmd.setStatus(SyncCommandStatus.Error);
                                    syncCmd.Progress = 100;
                                }
                            }

                            syncCmd.ErrorReason = message; //Added as part of Marketplace(B3)
                            syncCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ProcessStateBroker); // Added as part of Marketplace (B3)
                            syncCmd.OldItemIndex = syncCmd.Document.Indexer.Index;
                            syncCmd.OldItemName = syncCmd.Document.Name;

                            // The typed response is stored so the report loop can copy its status
                            // fields and ResponseXML.
                            deleteResultList.Add(Response);
                        }

                        syncCmd.EndDateTime = DateTime.Now;

                    }

                }

                // isMessageNull is reset for each entry, so only a response without a usable
                // status gets the generic "IL_ARC_GEN_0000" values.
                foreach (ARCResponse deleteResultEntry in deleteResultList)
                {
                    isMessageNull = false;
                    ServerReport temp = new ServerReport();
                    // A null entry, added for a failed command that had no response object, falls
                    // through to the generic values.
                    if (deleteResultEntry != null)
                    {

                        ContentDeleteResponse deleteResponse = deleteResultEntry as ContentDeleteResponse;
                        // A delete body with a status supplies code, error id, subcode, message,
                        // the raw response XML and the converted WSB code.
                        if (deleteResponse != null && deleteResponse.m_deleteResponse != null && deleteResponse.m_deleteResponse.Status != null)
                        {
                            temp.Code = deleteResponse.m_deleteResponse.Status.code;
                            temp.ErrorCode = deleteResponse.m_deleteResponse.Status.m_errorId;
                            temp.SubCode = deleteResponse.m_deleteResponse.Status.m_subcode;
                            temp.Message = deleteResponse.m_deleteResponse.Status.message;
                            temp.ResponseString = deleteResponse.ResponseXML;
                            temp.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(deleteResponse.m_deleteResponse.Status.code, deleteResponse.m_deleteResponse.Status.m_subcode, ErrorCodeDestination.ProcessStateBroker); // Added as part of Marketplace (B3)

                        }
                        else if (deleteResultEntry != null && deleteResultEntry.failureResponse != null && deleteResultEntry.failureResponse.m_status != null)
                        {
                            temp.Code = deleteResultEntry.failureResponse.m_status.code;
                            temp.Message = deleteResultEntry.failureResponse.m_status.message;
                            temp.ErrorCode = deleteResultEntry.failureResponse.m_status.errorId;
                            temp.SubCode = deleteResultEntry.failureResponse.m_status.subcode;
                            temp.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(deleteResultEntry.failureResponse.m_status.code, deleteResultEntry.failureResponse.m_status.subcode, ErrorCodeDestination.ProcessStateBroker); // Added as part of Marketplace (B3)
                            // Failure statuses are copied without a ResponseString, and the entry
                            // is then passed to HandleARCError.
                            HandleARCError(deleteResultEntry);
                        }
                        else
                        {
                            isMessageNull = true;
                        }

                    }
                    else
                    {
                        isMessageNull = true;
                    }

                    if (isMessageNull)
                    {
                        temp.Code = "400";
                        temp.Message = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                        temp.ErrorCode = "IL_ARC_GEN_0000";
                        temp.SubCode = "IL_ARC_GEN_0000";
                        temp.ResponseString = "";
                        temp.WsbErrorCode = "IL_ARC_GEN_0000"; // Added as part of Marketplace (B3)
                    }
                    serverReport.Add(temp);
                }
                logInfo("Communication Delete Document - End - Time -> ");
            }
            catch (ILCBaseApplicationException ex)
            {
                // Application exceptions, including those rethrown from the per-document loop,
                // reach the caller as they are.
                throw ex;
            }
            catch (ThreadAbortException ex)
            {
                ILCException.HandleException(ex);
            }
            catch (Exception ex)
            {
                // Any other exception, such as a parse failure on a status code, is logged and
                // wrapped in WSBCommunicationException.
                ILCException.HandleException(ex, LogMessageType.Error);
                throw new WSBCommunicationException(ex.Message, ex);

            }
            // The list holds one report per entry of deleteResultList, so in the per-document path
            // its count equals the number of commands processed.
            return serverReport;
        }

        /// <summary>
        /// Delete a file/folder from the server.
        /// </summary>
        private ARCResponse deleteDocument(AbstractDocument aDocument)
        {
            // The document is expected to be an MnADocument, since its CurrentID, Version and
            // Workspace are read to fill the request.
            CommonUtilities.ValidateParameter("Delete Document Method - Abstract", aDocument);
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            DeleteDocumentRequest aRequest = new DeleteDocumentRequest();

            DocumentDeleteRequest deleteDocumentRequest = new DocumentDeleteRequest();

            //Marketplace - Resolution of compilation issues.    

            MnADocument Document = aDocument as MnADocument;

            Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId objEntityId = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId();
            // The document to delete is identified by its id, the Document entity type and its
            // version.
            objEntityId.Id = Document.CurrentID;
            objEntityId.Type = EntityType.Document;
            objEntityId.Version = Document.Version;

            deleteDocumentRequest.EntityId = objEntityId;
            // The workspace id string is parsed as a long, so a non-numeric value throws
            // FormatException; WorkspaceId and Xml are written into the shared requestPro,
            // replacing values left by any earlier document.
            requestPro.WorkspaceId = long.Parse(Document.Workspace.getWorkSpaceID());

            // The request body is serialized to XML, logged and attached to the request property
            // before the request object is built from that property.
            string DeleteDocumentRequestXML = SerializeToXml(deleteDocumentRequest, typeof(DocumentDeleteRequest));
            requestPro.Xml = DeleteDocumentRequestXML;
            logInfo("Communication - Delete Document Request XML-> " + DeleteDocumentRequestXML);

            aRequest.deleteDocumentRequest(requestPro);
            // The raw ARCResponse is returned; the caller decides success or failure by casting it
            // to ContentDeleteResponse.
            return m_communicator.Invoke(aRequest);
        }

        #endregion

        #region ICommunicator Members - Added method overloading (with RequestProperty) for Exchange Sync feature

        /// <summary>
        /// Deletes the document.
        /// </summary>
        /// <param name="syncDocumentCmds">The sync document CMDS.</param>
        /// <param name="requestP">The requestProperty object.</param>
        /// <returns></returns>
        public List<ServerReport> deleteDocument(List<SyncDeleteDocumentCommand> syncDocumentCmds, RequestProperty requestP)
        {
            // The caller's request property goes into the shared field, so the list method's null
            // check keeps it and the per-document delete fills its WorkspaceId and Xml.
            requestPro = requestP;
            return deleteDocument(syncDocumentCmds);

        }
        #endregion

        /// <summary>
        /// Sends the workspace welcome alert to the given user ids in two calls: it first fetches
        /// the custom subject and note for the WELCOME_EXISTING_USER alert type, then sends the
        /// alert with them. It returns true only when the send response exists and has no
        /// failureResponse; a null or empty list returns false without any request.
        /// </summary>
        public bool SendWelcomeAlert(string workspaceId, List<string> userList)
        {
            bool isAlertSent = false;
            try
            {
                if (userList != null && userList.Count > 0)
                {
                    string customSubject = string.Empty;
                    string customNote = string.Empty;
                    // This replaces the shared requestPro, so a property set earlier through the
                    // delete overload is no longer held.
                    requestPro = new RequestProperty();
                    GetAlertTextRequest getText = new GetAlertTextRequest();
                    requestPro.WorkspaceId = long.Parse(workspaceId);
                    requestPro.WorkspaceAlertType = "WELCOME_EXISTING_USER";
                    getText.getAlertTextRequest(requestPro);
                    GetAlertTextResponse textResponse = m_communicator.Invoke(getText) as GetAlertTextResponse;
                    // If the alert text is missing, subject and note stay empty and the alert is
                    // still sent.
                    if (textResponse != null && textResponse.getAlertTextResponse != null && textResponse.getAlertTextResponse.AlertText != null)
                    {
                        customSubject = textResponse.getAlertTextResponse.AlertText.CustomSubject;
                        customNote = textResponse.getAlertTextResponse.AlertText.CustomNote;
                    }
                    SendWelcomeAlertRequest welcomeAlertReq = new SendWelcomeAlertRequest();
                    Lanvivio.Communicator.ARC.Response.SerializedRequestObject.SendWelcomeAlertSerializedRequest sendWelcomeAlertSerializedRequest = new Lanvivio.Communicator.ARC.Response.SerializedRequestObject.SendWelcomeAlertSerializedRequest();
                    sendWelcomeAlertSerializedRequest.SendWelcomeAlertDetails = new Lanvivio.Communicator.ARC.Response.SerializedRequestObject.SendWelcomeAlertDetails();
                    sendWelcomeAlertSerializedRequest.SendWelcomeAlertDetails.CustomNote = customNote;
                    sendWelcomeAlertSerializedRequest.SendWelcomeAlertDetails.CustomSubject = customSubject;
                    sendWelcomeAlertSerializedRequest.SendWelcomeAlertDetails.SaveAlertSettings = "F";
                    sendWelcomeAlertSerializedRequest.SendWelcomeAlertDetails.UserId = new Lanvivio.Communicator.ARC.Response.SerializedRequestObject.SendWelcomeAlertsUserIds();
                    // Every id in userList goes into one request, in list order.
                    sendWelcomeAlertSerializedRequest.SendWelcomeAlertDetails.UserId.Id = userList.ToArray();
                    string sendWelcomeAlertRequest = SerializeToXml(sendWelcomeAlertSerializedRequest, typeof(Lanvivio.Communicator.ARC.Response.SerializedRequestObject.SendWelcomeAlertSerializedRequest));
                    // A fresh property carries only the workspace id and the alert XML, not the
                    // alert type used for the text lookup.
                    requestPro = new RequestProperty();
                    requestPro.WorkspaceId = long.Parse(workspaceId);
                    requestPro.Xml = sendWelcomeAlertRequest;
                    welcomeAlertReq.PrepareWelcomeToExchangeAlert(requestPro);
                    SendWelcomeAlertResponse welcomeAlertRes = m_communicator.Invoke(welcomeAlertReq) as SendWelcomeAlertResponse;
                    if (welcomeAlertRes != null && welcomeAlertRes.failureResponse == null)
                    {
                        isAlertSent = true;
                    }
                }




            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                // Session expiry and communication exceptions propagate; any other failure, such
                // as a non-numeric workspaceId, is logged and the method returns false.
                if (ex is SessionExpiredException || ex is WSBCommunicationException)
                    throw ex;
            }
            return isAlertSent;
        }
        /// <summary>
        /// Returns true when groupList is null or empty, so a missing list places no restriction;
        /// otherwise true only if some entry has the same CurrentID as wsGroup. Example: entries
        /// with ids 5 and 7 and a wsGroup id of 7 give true, while an id of 9 gives false.
        /// </summary>
        private bool IsWSGroupPresentInList(IWorkspaceUserGroup[] groupList, IWorkspaceUserGroup wsGroup)
        {
            bool groupPresent = true;
            try
            {
                if (groupList != null && groupList.Length > 0)
                {
                    groupPresent = false;
                    foreach (IWorkspaceUserGroup grp in groupList)
                    {
                        if (grp.CurrentID == wsGroup.CurrentID)
                        {
                            groupPresent = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception, for example from a null wsGroup or a null entry, is logged and the
                // current flag is returned, which is false once the loop has started.
                ILCException.HandleException(ex);
            }
            return groupPresent;
        }


    }
}
