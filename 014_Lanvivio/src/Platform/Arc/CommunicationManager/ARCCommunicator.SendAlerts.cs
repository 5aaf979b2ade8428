/// <summary>
///     This file contains the implementation of Communication Interface.
///     This file should access the services provided by the Server
///     and should encapsulate the logic of how to access these services.
/// </summary>
// Namespaces

#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.RemoteData;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.ClientData;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC;
using Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.CacheManager;
using Lanvivio.Platform.ClientDataManager;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.PerformanceCountersManager;
using Lanvivio.Platform.PermissionManager;
using Lanvivio.Platform.SyncManager;

using HighSpeedFileTransfer;
using DocumentMetadataExtendFields = Lanvivio.Communicator.ARC.Response.SerializedRequestObject.DocumentMetadataExtendFields;
using DocumentData =  Lanvivio.Communicator.ARC.Response.SerializedRequestObject.DocumentData;
using Lanvivio.Platform.Arc.CommunicationManager.Request.SerializedRequestObject;
using system = global::System;
#endregion

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    #region ARCCommunicator Class

    /// <summary>
    /// This class is responsible for communicating with the server.
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        #region Responder Methods

        /// <summary>
        ///  This method will retrieve the details of physically moved Document from Server.
        /// </summary>
        /// <param name="absDoc"></param>
        /// <returns></returns>
        private MnADocument[] GetDocumentDetails(AbstractDocument absDoc)
        {
            // Fetches one document from the server and maps it into a new MnADocument bound to the
            // caller's workspace. On success the result is a one-element array. When the response,
            // its document part or its entity is missing, the result is null, so callers must
            // check for null rather than for an empty array.
            logInfo("Get the Document Details - Start - Time -> ");

            ServerReport report = new ServerReport();
            CommonUtilities.ValidateParameter("Get Documents Details", absDoc);

            // The `as` cast yields null for any AbstractDocument that is not an MnADocument, and
            // building the request below then throws a NullReferenceException when it reads
            // doc.Workspace.
            MnADocument doc = absDoc as MnADocument;

            MnADocument[] returnDoc = null;

            GetDocumentEntityRequest getDocEntRequest = new GetDocumentEntityRequest();

            // Items would be returned from the respective folder Id
            getDocEntRequest.getArcMnADocumentRequest(int.Parse(doc.Workspace.getWorkSpaceID()), Int64.Parse(doc.CurrentID), doc.VersionNumber, "F", "F", "F", ConnectionParameters.GetClientId());
            // The request built just above parses the workspace id as int and the current id as
            // Int64, so a non-numeric id throws FormatException before any server call. The reply
            // is cast with `as`, so a response of another type is handled the same as no response.
            GetDocumentEntityResponse getDocEntResponse = m_communicator.Invoke(getDocEntRequest) as GetDocumentEntityResponse;


            // Any of the three levels can be absent; if one is missing, mapping is skipped and the
            // method returns null.
            if (getDocEntResponse != null && getDocEntResponse.getDocumentResponse != null && getDocEntResponse.getDocumentResponse.entityDocument!=null)
            {
                returnDoc = new MnADocument[1];

                // A new object is built instead of updating the input, so the caller's document
                // keeps its old name, parent and index until it copies values from this result.
                MnADocument retDoc = new MnADocument(doc.Workspace);
                retDoc.ILtitle = getDocEntResponse.getDocumentResponse.entityDocument.Name;
                retDoc.OriginalName = getDocEntResponse.getDocumentResponse.entityDocument.Name;
                retDoc.CurrentID = getDocEntResponse.getDocumentResponse.entityDocument.Id;
                retDoc.ParentID = getDocEntResponse.getDocumentResponse.entityDocument.ParentId;

                retDoc.CurrentID = getDocEntResponse.getDocumentResponse.entityDocument.Id;
                retDoc.ParentID = getDocEntResponse.getDocumentResponse.entityDocument.ParentId;

                // A null IndexNumber clears any index on the new object. When an index is present
                // it is stored both as the current and as the original index, so the two start
                // equal.
                if (getDocEntResponse.getDocumentResponse.entityDocument.IndexNumber != null)
                {
                    retDoc.Indexer.SetIndex(getDocEntResponse.getDocumentResponse.entityDocument.IndexNumber);
                    retDoc.Indexer.OriginalIndex = getDocEntResponse.getDocumentResponse.entityDocument.IndexNumber;
                }
                else
                {
                    retDoc.Indexer.RemoveIndex();
                }

                // LastModifiedOn holds epoch milliseconds as a string in Java form. The date is
                // converted only when that string is present and non-empty; otherwise
                // LastModifiedDate keeps its default value.
                if (getDocEntResponse.getDocumentResponse.entityDocument.LastModifiedOn != null && !string.IsNullOrEmpty(getDocEntResponse.getDocumentResponse.entityDocument.LastModifiedOn.Milliseconds))
                {
                    retDoc.LastModifiedDate = ConvertJavaMiliSecondToDateTime(getDocEntResponse.getDocumentResponse.entityDocument.LastModifiedOn.Milliseconds);
                }

                retDoc.Extension = getDocEntResponse.getDocumentResponse.entityDocument.Extension;
                retDoc.setMimeType(getDocEntResponse.getDocumentResponse.entityDocument.MimeType);
                // The display type is derived from the MIME type and extension set just above, so
                // those two assignments must stay before this line.
                retDoc.setDisplayType(MimeTypeToDisplayType.GetDocumentFileExtension(retDoc.MimeType, retDoc.Extension));
                retDoc.PDFProtection = getDocEntResponse.getDocumentResponse.entityDocument.PdfProtection;
                // long.Parse throws if FileSize is null or not a whole number, and nothing in this
                // method catches that exception.
                retDoc.setSize(long.Parse(getDocEntResponse.getDocumentResponse.entityDocument.FileSize));
                retDoc.VersionNumber = getDocEntResponse.getDocumentResponse.entityDocument.VersionNumber;
                retDoc.Version = getDocEntResponse.getDocumentResponse.entityDocument.Version;

                returnDoc[0] = retDoc;
            }

            logInfo("Get the Document Details - End - Time -> ");
            return returnDoc;
        }
        #endregion Responder Methods

        #region ICommunicator Members

        /// <summary>
        /// function used to move documents.
        /// </summary>
        /// <param name="syncDocumentCmds"></param>
        /// <returns></returns>
        public List<ServerReport> moveDocument(List<SyncMoveDocumentCommand> syncDocumentCmds, RequestProperty requestP)
        {
            requestPro = requestP;
            return moveDocument(syncDocumentCmds);
        }

        /// <summary>
        /// Function used to delete documents.
        /// </summary>
        /// <param name="syncDocumentCmds"></param>
        /// <returns></returns>
        public List<ServerReport> deleteDocument(List<SyncDeleteDocumentCommand> syncDocumentCmds)
        {
            // Deletes all given documents with one server request and writes the outcome onto each
            // command. The returned list is created empty and never filled, so callers read
            // status, error text and error code from the commands themselves.
            logInfo("Communication Delete Document - Start - Time -> ");

            List<ServerReport> reports = new List<ServerReport>();

            try
            {
                CommonUtilities.ValidateParameter("Delete Document Method", syncDocumentCmds);
                                
                // requestPro is an instance field shared by the methods of this class. It is
                // created here only when no earlier call has set it.
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }

                string subCode = string.Empty;
                string errorCode = string.Empty;
                string errorMesg = string.Empty;
                string clientErrorCode = string.Empty;

                // An empty command list skips all work: no request is sent and the empty report
                // list is returned.
                if (syncDocumentCmds != null && syncDocumentCmds.Count > 0)
                {
                    // Every command is marked STARTED with a start time before the request, so the
                    // later COMPLETED or FAILED status and end time describe the same run.
                    foreach (SyncDeleteDocumentCommand cmd in syncDocumentCmds)
                    {
                        cmd.setStatus(SyncCommandStatus.STARTED);
                        cmd.StartDateTime = DateTime.Now;
                    }

                    string workspaceId = string.Empty;

                    // The workspace id comes only from the first command, and the single request
                    // sends every command to that workspace. If the first command has no document
                    // or workspace, the id stays empty.
                    if (syncDocumentCmds[0] != null && syncDocumentCmds[0].Document != null && syncDocumentCmds[0].Document.Workspace != null)
                    {
                        workspaceId = syncDocumentCmds[0].Document.Workspace.getWorkSpaceID();
                    }

                    DeleteFolderItemsRequest deleteFolderItemsRequest = new DeleteFolderItemsRequest();

                    Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderItemsDeleteRequest requestObject = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderItemsDeleteRequest();

                    // Need to Delete sub-folders as well as documents
                    List<Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId> entityIds = new List<Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId>();

                    // Each command becomes one DOCUMENT entity id carrying its current id and
                    // version. A command whose Document is null raises an exception here, which
                    // the outer catch turns into WSBCommunicationException.
                    foreach (SyncDeleteDocumentCommand srcDoc in syncDocumentCmds)
                    {
                        Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId entId = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId()
                               {
                                   Id = srcDoc.Document.CurrentID,
                                   Type = EntityType.DOCUMENT,
                                   Version = srcDoc.Document.Version
                               };
                        entityIds.Add(entId);
                    }

                    requestObject.EntityId = entityIds.ToArray();

                    // The entity list is serialized to XML and passed, together with the workspace
                    // id, as the payload of the delete request.
                    string tempXml = SerializeToXml(requestObject, typeof(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.folderItemsDeleteRequest));

                    deleteFolderItemsRequest.deleteFolderItems(workspaceId, tempXml);

                    DeleteFolderItemsResponse response = null;
                    // Session expiry and web-service communication errors are rethrown to the
                    // caller. Any other application error stores its own code in clientErrorCode,
                    // which later takes precedence over server codes. General exceptions keep only
                    // their message, and the response stays null so the failure branch runs.
                    try
                    {
                        //m_communicator will invoke the method in server-side. 
                        response = (DeleteFolderItemsResponse)m_communicator.Invoke(deleteFolderItemsRequest);
                    }
                    catch (ILCBaseApplicationException ilcException)
                    {
                        ILCException.HandleException(ilcException, LogMessageType.Error);
                        if (ilcException is SessionExpiredException || ilcException is WebServiceCommunicationException)
                        {
                            throw;
                        }
                        clientErrorCode = ilcException.ErrorCode;
                        errorMesg = ilcException.Message;
                        response = null;
                    }
                    catch (system.Threading.ThreadAbortException exthread)
                    {
                        ILCException.HandleException(exthread); 
                        // Need not do anything. That is Lanvivio specific thread abort.
                        // Server has timed out for request, thread is going to be aborted.
                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.Error);
                        errorMesg = ex.Message;
                        response = null;
                    }

                    // Success needs a response with no failure part and a status. Every command is
                    // then marked COMPLETED at 100 percent and carries the server status message
                    // and code. The code is converted for the sync destination, with the status
                    // code passed as both code and subcode.
                    if (response != null && response.failureResponse == null &&  response.m_deleteResponse!=null && response.m_deleteResponse.Status != null)
                    {
                        foreach (SyncDeleteDocumentCommand cmd in syncDocumentCmds)
                        {
                            cmd.setStatus(SyncCommandStatus.COMPLETED);
                            cmd.Progress = 100;
                            cmd.EndDateTime = DateTime.Now;
                            cmd.ErrorReason = response.m_deleteResponse.Status.message;
                            cmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.m_deleteResponse.Status.code, response.m_deleteResponse.Status.code, ErrorCodeDestination.SYNC);
                        }
                    }
                    else if (response == null || response.failureResponse != null)
                    {
                        // This branch runs only when the response is missing or carries a failure.
                        // A response with neither a failure nor a status matches no branch and
                        // leaves every command STARTED. Here the first server error supplies the
                        // message, code and subcode.
                        if (response != null && response.failureResponse != null && response.failureResponse.errors != null && response.failureResponse.errors.Length > 0)
                        {
                            errorMesg = response.failureResponse.errors[0].message;
                            errorCode = response.failureResponse.errors[0].code;
                            subCode = response.failureResponse.errors[0].subcode;
                        }
                        else
                        {
                            // Without a server error list, a message captured from a caught
                            // exception is kept. Otherwise the localized contact-administrator
                            // text is used. In both cases the generic code 400 with subcode
                            // GEN_0000 is applied.
                            if (errorMesg == string.Empty)
                            {
                                errorMesg = ILResources.GetString("SyncRpt_ContactAdmin");
                            }

                            errorCode = "400";
                            subCode = "GEN_0000";
                        }

                        // All commands share one outcome because a single request carried them
                        // all. A client error code captured from an exception is copied as it is;
                        // otherwise the server code and subcode are converted for the sync
                        // destination.
                        foreach (SyncDeleteDocumentCommand cmd in syncDocumentCmds)
                        {
                            cmd.setStatus(SyncCommandStatus.FAILED);
                            cmd.Progress = 100;
                            cmd.ErrorReason = errorMesg;
                            cmd.EndDateTime = DateTime.Now;
                            if (string.IsNullOrEmpty(clientErrorCode))
                            {
                                cmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.SYNC);
                            }
                            else
                            {
                                cmd.WSBErrorCode = clientErrorCode;
                            }
                        }
                    }
                }

                logInfo("Communication Delete Document - End - Time -> ");

            }
            catch (ILCBaseApplicationException ilcException)
            {
                // Application exceptions are logged and rethrown without being wrapped. This
                // includes the session and communication errors rethrown from the inner catch.
                ILCException.HandleException(ilcException, LogMessageType.Error);
                throw ilcException; 
            }
            catch (system.Threading.ThreadAbortException exthread)
            {
                // The runtime raises a ThreadAbortException again at the end of this catch block
                // unless the abort is reset, so the return below is normally not reached on abort.
                ILCException.HandleException(exthread);

                // Need not do anything. That is Lanvivio specific thread abort.
                // Server has timed out for request, thread is going to be aborted.
            }
            catch (Exception ex)
            {
                // Any other exception is logged and wrapped in WSBCommunicationException, with the
                // original kept as the inner exception.
                ILCException.HandleException(ex, LogMessageType.Error);
                throw new WSBCommunicationException(ex.Message,ex); 
            }

            return reports;
        }

        /// <summary>
        /// Function used to delete documents.
        /// </summary>
        /// <param name="syncDocumentCmds"></param>
        /// <returns></returns>
        public List<ServerReport> deleteDocument(List<SyncDeleteDocumentCommand> syncDocumentCmds, RequestProperty requestP)
        {
            // The given property replaces the shared requestPro field before delegating, and it
            // stays set for later calls on this instance.
            requestPro = requestP;
            return deleteDocument(syncDocumentCmds);
        }

        /// <summary>
        /// This method is used to check whether the group is in the group list.
        /// </summary>
        /// <param name="groupList"></param>
        /// <param name="wsGroup"></param>
        /// <returns>Boolean</returns>
        private bool IsWSGroupPresentInList(IWorkspaceUserGroup[] groupList, IWorkspaceUserGroup wsGroup)
        {            
            // Starts true so that a null or empty group list means no filter. For example, with
            // groupList null any wsGroup counts as present. With groups whose CurrentID are "5"
            // and "7", a group with CurrentID "9" returns false.
            bool isWSGroupPresent = true;

            try
            {
                if (groupList != null && groupList.Length > 0)
                {
                    isWSGroupPresent = false;

                    foreach (IWorkspaceUserGroup currentWsGroup in groupList)
                    {
                        if (currentWsGroup.CurrentID == wsGroup.CurrentID)
                        {
                            isWSGroupPresent = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception, for example from a null entry or a null wsGroup, is logged and
                // swallowed. The method then returns whatever the flag held, which is false if the
                // throw came before a match in a non-empty list.
                ILCException.HandleException(ex);
            }

            return isWSGroupPresent;
        }


        /// <summary>
        /// Function used to send welcome text alert to how federatedID.
        /// </summary>
        /// <param name="workspaceId"></param>
        /// <param name="userList"></param>
        /// <returns>Boolean</returns>
        public Boolean SendWelcomeAlert(string workspaceId, List<string> userList)
        {
            // Returns true only when the send request gets a response without a failure part. A
            // null or empty user list returns false without any server call.
            Boolean retVal = false;

            try
            {
                if (userList != null && userList.Count > 0)
                {
                    string customSubject = string.Empty;
                    string customText = string.Empty;

                    #region Get_Customize_ALert_Text

                    // The shared requestPro field is replaced here and again before the send, so
                    // any property set earlier by another method is discarded. A non-numeric
                    // workspaceId makes Int64.Parse throw FormatException, which the catch below
                    // logs before returning false.
                    requestPro = new RequestProperty();

                    //Create request object for "GetAlertWelcomeText"
                    GetAlertTextRequest getTextRequestObj = new GetAlertTextRequest();


                    //Set appropriate Attribute
                    requestPro.WorkspaceId = Int64.Parse(workspaceId);
                    requestPro.WorkspaceAlertType = "WELCOME_EXISTING_USER";

                    getTextRequestObj.getAlertTextRequest(requestPro);


                    //m_communicator will invoke the method in server-side. 
                    GetAlertTextResponse getTextResponseObj = m_communicator.Invoke(getTextRequestObj) as GetAlertTextResponse;

                    // When the saved welcome text cannot be read, subject and note stay empty
                    // strings and the alert is still sent.
                    if (getTextResponseObj != null && getTextResponseObj.getAlertTextResponse != null && getTextResponseObj.getAlertTextResponse.AlertText != null)
                    {
                        customSubject = getTextResponseObj.getAlertTextResponse.AlertText.CustomSubject;
                        customText = getTextResponseObj.getAlertTextResponse.AlertText.CustomNote;
                    }
                    #endregion Get_Customize_ALert_Text

                    SendWelcomeAlertRequest sendWelcomeAlertRequestObj = new SendWelcomeAlertRequest();

                    Lanvivio.Communicator.ARC.Response.SerializedRequestObject.SendWelcomeAlertSerializedRequest sendWelcomeAlertContentsObj = 
                        new Lanvivio.Communicator.ARC.Response.SerializedRequestObject.SendWelcomeAlertSerializedRequest();

                    sendWelcomeAlertContentsObj.SendWelcomeAlertDetails = new Lanvivio.Communicator.ARC.Response.SerializedRequestObject.SendWelcomeAlertDetails();

                    sendWelcomeAlertContentsObj.SendWelcomeAlertDetails.CustomNote = customText;
                    sendWelcomeAlertContentsObj.SendWelcomeAlertDetails.CustomSubject = customSubject;
                    sendWelcomeAlertContentsObj.SendWelcomeAlertDetails.SaveAlertSettings = "F";
                    sendWelcomeAlertContentsObj.SendWelcomeAlertDetails.UserId = new Lanvivio.Communicator.ARC.Response.SerializedRequestObject.SendWelcomeAlertsUserIds();

                    // Every user id in the list goes into one request, so all listed users are
                    // handled by a single server call.
                    sendWelcomeAlertContentsObj.SendWelcomeAlertDetails.UserId.Id = userList.ToArray(); 

                    string requestXml = SerializeToXml(sendWelcomeAlertContentsObj, typeof(Lanvivio.Communicator.ARC.Response.SerializedRequestObject.SendWelcomeAlertSerializedRequest));

                    // A fresh property object carries only the workspace id and the serialized
                    // XML, so the alert type set for the text lookup is not part of the send
                    // request.
                    requestPro = new RequestProperty();

                    requestPro.WorkspaceId = Int64.Parse(workspaceId);
                    requestPro.Xml = requestXml;

                    /* Preparing SendWelcomeAlertToExchangeRequest */
                    sendWelcomeAlertRequestObj.PrepareWelcomeToExchangeAlert(requestPro);

                    SendWelcomeAlertResponse sendWelcomeAlertResponseObj = m_communicator.Invoke(sendWelcomeAlertRequestObj) as SendWelcomeAlertResponse;

                    // A null response counts as failure, and so does a response of another type,
                    // which the `as` cast turns into null.
                    if (sendWelcomeAlertResponseObj != null && sendWelcomeAlertResponseObj.failureResponse == null)
                    {
                        retVal = true;
                    }
                }               
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                // Session expiry and communication exceptions are rethrown after logging. Every
                // other exception, parse errors included, makes the method return false.
                if (ex is SessionExpiredException || ex is WSBCommunicationException)
                {
                    throw;
                }
            }
            return retVal;
        }


        /// <summary>
        /// Function used To send New Document/New final version alert to user or user group.
        /// </summary>
        /// <param name="successfulyCompletd"></param>
        /// <param name="groupsToSendAlert"></param>
        public ServerReport SendAlert(ThreadSafeList<MnADocument> successfulyCompletd,IWorkspaceUserGroup[] groupsToSendAlert, string alertEventType, string customAlertSubject, string customAlertNote, Dictionary<IBusinessObject, CustomAlertBody> wsGroupAlerts,
            bool forceImmediateAlert)
        {
            // Sends a new-document or updated-document alert for the completed documents. When
            // custom texts are supplied, alerts go per group. Otherwise one batch request is
            // built, whose recipients are workspace groups taken from the documents' permissions
            // or, for a limited publisher, straight from groupsToSendAlert. The batch path returns
            // null, and nothing is sent when no recipient group is found.
            logInfo("Communication Send Alert - Start - Time -> ");

            try
            {
                // Analytics tracking sits in an empty catch, so any failure in it cannot stop the
                // alert.
                if (Context.currentContext.User != null)
                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.Synchronization,
                        new Dictionary<string, object>
                    {
                        {"Alert Type", alertEventType},
                        {"Force Immediate", forceImmediateAlert}
                    });
            }
            catch
            {
            }
            //if custom alert texts are available, alerts should be sent per group
            if (wsGroupAlerts != null && wsGroupAlerts.Count > 0)
            {
                // With custom texts the batch logic below is skipped and an empty ServerReport is
                // returned, whereas the batch path returns null.
                SendCustomAlertsToGroups(wsGroupAlerts, successfulyCompletd, alertEventType, forceImmediateAlert);
                return new ServerReport();
            }
            
            //otherwise alerts should be sent in a batch to all groups at once
            
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }

            ServerReport report = new ServerReport();

            string xml = string.Empty;

            //Create request object for sending document alerts
            SendAlertRequest alertRequestObj = new SendAlertRequest();

            //specify the repsonse and request types
          
            Lanvivio.Communicator.ARC.Response.SerializedRequestObject.documentAlertsRequest alertsRequest = new Lanvivio.Communicator.ARC.Response.SerializedRequestObject.documentAlertsRequest();

            documentAlerts newDocAlerts = new documentAlerts();

            // The id array is sized to all completed documents, but only documents with Alert set
            // are written, from index 0 up, so later slots stay null. For example, 3 documents of
            // which 2 alert give two ids and one null entry. A null list throws here.
            newDocAlerts.DocumentIds = new string[successfulyCompletd.Count];
           
            // Keyed by group CurrentID, so each group becomes one recipient however many documents
            // grant it access. The first group object seen for an id is the one kept.
            Dictionary<string, WorkspaceUserGroup> groupLists = new Dictionary<string,WorkspaceUserGroup>();
            int ifDocIds = 0;
            if (successfulyCompletd.Count > 0)
            {
                // The workspace of the first document decides the branch for the whole batch.
                if (successfulyCompletd[0].Workspace.IsUserLimitedPublisher())
                {
                    // A limited publisher sends to the caller's groups directly, without checking
                    // document permissions. If no groups are given, no document ids are collected
                    // and groupLists stays empty, so nothing is sent.
                    if (groupsToSendAlert != null && groupsToSendAlert.Length > 0)
                    {
                        foreach (IWorkspaceUserGroup group in groupsToSendAlert)
                        {
                            if (!groupLists.ContainsKey(group.CurrentID))
                            {
                                groupLists.Add(group.CurrentID, group as WorkspaceUserGroup);
                            }
                        }

                        foreach (MnADocument mnAdoc in successfulyCompletd)
                        {
                            if (mnAdoc.Alert)
                            {
                                newDocAlerts.DocumentIds[ifDocIds++] = mnAdoc.CurrentID;
                            }
                        }
                    }
                }
                else
                {
                    // Otherwise recipients are gathered per alerting document. A group qualifies
                    // when it is not marked deleted, passes IsWSGroupPresentInList (any group
                    // passes when groupsToSendAlert is null or empty) and has See or Create
                    // allowed.
                    foreach (MnADocument mnAdoc in successfulyCompletd)
                    {
                        if (mnAdoc.Alert)
                        {
                            IGroupPermission[] groupPermissions = mnAdoc.GetGroupPermissions();

                            if (groupPermissions != null && groupPermissions.Length > 0)
                            {
                                foreach (IGroupPermission group in groupPermissions)
                                {
                                    if (!group.WorkspaceUserGroup.hasStatus(ChangeStatus.DELETED) && !groupLists.ContainsKey(group.WorkspaceUserGroup.CurrentID))
                                    {
                                        if (IsWSGroupPresentInList(groupsToSendAlert, group.WorkspaceUserGroup))
                                        {
                                            if (group.SeeAllowed == PermissionApplied.ALLOWED || group.CreateAllowed == PermissionApplied.ALLOWED)
                                            {
                                                groupLists.Add(group.WorkspaceUserGroup.CurrentID, group.WorkspaceUserGroup as WorkspaceUserGroup);
                                            }
                                        }
                                    }
                                }
                            }

                            // The document id is recorded even when none of its own groups
                            // qualify, because recipients are collected for the whole batch.
                            newDocAlerts.DocumentIds[ifDocIds] = mnAdoc.CurrentID;
                            ifDocIds++;
                        }
                    }
                }   

                // Without at least one recipient group no request is built or sent, and the method
                // still ends by returning null.
                if (groupLists.Count > 0)
                {
                    List<Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.alertRecipient> alertRecipients = new List<Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.alertRecipient>();

                    foreach (string key in groupLists.Keys)
                    {
                        Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.alertRecipient recipient = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.alertRecipient();
                        recipient.Id = key;
                        recipient.GroupName = groupLists[key].getDisplayName();
                        recipient.Type = "WORKSPACEGROUP";
                        // ForceImmediate is only ever set to "T"; when not forced, the field is
                        // left unset.
                        if (forceImmediateAlert)
                            recipient.ForceImmediate = "T";

                        alertRecipients.Add(recipient);
                    }

                    newDocAlerts.DocumentAlertEventType = alertEventType;

                    // Bulk is the default type. A single-document type is chosen only for a create
                    // or update event with exactly one completed document. Count includes
                    // documents whose Alert flag is false, so two completed documents with one
                    // alerting still give the bulk type.
                    string alertType = BULK_DOCUMENT_ALERT;

                    if (alertEventType == CREATE_ALERT_EVENT_TYPE)
                    {
                        if (successfulyCompletd.Count == 1)
                        {
                            alertType = NEW_DOCUMENT_ALERT;
                        }
                    }
                    else if (alertEventType == UPDATE_ALERT_EVENT_TYPE)
                    {
                        if (successfulyCompletd.Count == 1)
                        {
                            alertType = UPDATED_DOCUMENT_ALERT;
                        }
                    }

                    // GetCustomizeAlertText is called with the first document's workspace id and
                    // the chosen alert type. A null response or missing body is replaced with
                    // empty objects, so the note checks below can read it.
                    GetAlertTextResponse alertTextRes = GetCustomizeAlertText(successfulyCompletd[0].Workspace.getWorkSpaceID(), alertType);

                    if (alertTextRes == null)
                    {
                        alertTextRes = new GetAlertTextResponse();
                    }

                    if (alertTextRes.getAlertTextResponse == null)
                    {
                        alertTextRes.getAlertTextResponse = new Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.AlertTextResponse();
                    }

                    // Defaults before the event branches: note not modified, subject modified,
                    // default note in use.
                    newDocAlerts.IsNoteModified = "F";
                    newDocAlerts.IsSubjectModified = "T";
                    newDocAlerts.AlertType = alertType;
                    newDocAlerts.IsDefaultNote = "T";

                    if (alertEventType == CREATE_ALERT_EVENT_TYPE)
                    {
                        // A caller subject is trimmed and truncated. Without one,
                        // IsSubjectModified becomes "F" only when the workspace has custom alerts
                        // enabled. A localized subject is then built from the document and
                        // workspace names for one document, or from the [WS_NAME] template for
                        // several.
                        if (!string.IsNullOrEmpty(customAlertSubject) && customAlertSubject.Length > 0)
                        {
                            newDocAlerts.Subject = CommonUtilities.TruncateAlertSubject(customAlertSubject.Trim());
                        }
                        else
                        {
                            if (successfulyCompletd[0].Workspace.WorkspaceSettings.IsCustomAlertEnable)
                            {
                                newDocAlerts.IsSubjectModified = "F";
                            }
                            
                            if (successfulyCompletd.Count == 1)
                            {                                
                                newDocAlerts.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(ILResources.GetString("Alert_ARC_Subject_Create_Doc"), successfulyCompletd[0].Name, successfulyCompletd[0].Workspace.DisplayName);
                            }
                            else
                            {
                                newDocAlerts.Subject = CommonUtilities.TruncateAlertSubject(ILResources.GetString("Alert_ARC_Subject_Create_Docs").Replace("[WS_NAME]", successfulyCompletd[0].Workspace.DisplayName));
                            }
                        }

                        // Note priority is the caller's note first, then the CustomNote from the
                        // fetched alert text with its own IsDefaultNote when given, then a fixed
                        // English sentence naming the workspace. Only the caller's note marks the
                        // note as modified.
                        if (!string.IsNullOrEmpty(customAlertNote) && customAlertNote.Length > 0)
                        {
                            newDocAlerts.Note = customAlertNote.Trim();
                            newDocAlerts.IsNoteModified = "T";
                            newDocAlerts.IsDefaultNote = "F";
                        }
                        else if (alertTextRes.getAlertTextResponse.AlertText != null && !string.IsNullOrEmpty(alertTextRes.getAlertTextResponse.AlertText.CustomNote))
                        {
                            newDocAlerts.Note = alertTextRes.getAlertTextResponse.AlertText.CustomNote;
                            if (!string.IsNullOrEmpty(alertTextRes.getAlertTextResponse.AlertText.IsDefaultNote))
                            {
                                newDocAlerts.IsDefaultNote = alertTextRes.getAlertTextResponse.AlertText.IsDefaultNote;
                            }
                        }
                        else
                        {
                            newDocAlerts.Note = "New documents are available in " + successfulyCompletd[0].Workspace.getDisplayName();
                            newDocAlerts.IsDefaultNote = "F";
                        }
                    }
                    else if (alertEventType == UPDATE_ALERT_EVENT_TYPE)
                    {
                        if (!string.IsNullOrEmpty(customAlertSubject) && customAlertSubject.Length > 0)
                        {
                            newDocAlerts.Subject = CommonUtilities.TruncateAlertSubject(customAlertSubject.Trim());
                        }
                        else
                        {
                            if (successfulyCompletd[0].Workspace.WorkspaceSettings.IsCustomAlertEnable)
                            {
                                newDocAlerts.IsSubjectModified = "F";
                            }

                            bool isPrivatePresentInDocs = false;

                            // Find returns the first private document. The private subject
                            // variants are used only when that document's workspace has
                            // public/private enabled.
                            MnADocument privateDocument = successfulyCompletd.Find(item => item.IsPrivate);
                            if (privateDocument != null && privateDocument.Workspace.IsPublicPrivateEnabled() == Lanvivio.Common.Response.TRUE && privateDocument.IsPrivate)
                            {
                                isPrivatePresentInDocs = true;
                            }

                            if (successfulyCompletd.Count == 1)
                            {
                                string altSubject = isPrivatePresentInDocs ? ILResources.GetString("Alert_ARC_Subject_Update_Doc_Private") : ILResources.GetString("Alert_ARC_Subject_Update_Doc"); 
                                newDocAlerts.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(altSubject, successfulyCompletd[0].Name, successfulyCompletd[0].Workspace.DisplayName);
                            }
                            else
                            {
                                string altSubject = isPrivatePresentInDocs ? ILResources.GetString("Alert_ARC_Subject_Update_Docs_Private") : ILResources.GetString("Alert_ARC_Subject_Update_Docs"); 
                                newDocAlerts.Subject = CommonUtilities.TruncateAlertSubject(altSubject.Replace("[WS_NAME]", successfulyCompletd[0].Workspace.DisplayName));
                            }
                        }


                        // Same note priority as the create branch, with an update sentence as the
                        // last fallback.
                        if (!string.IsNullOrEmpty(customAlertNote) && customAlertNote.Length > 0)
                        {
                            newDocAlerts.Note = customAlertNote.Trim();
                            newDocAlerts.IsNoteModified = "T";
                            newDocAlerts.IsDefaultNote = "F";
                        }
                        else if (!string.IsNullOrEmpty(alertTextRes.getAlertTextResponse.AlertText.CustomNote))
                        {
                            newDocAlerts.Note = alertTextRes.getAlertTextResponse.AlertText.CustomNote;
                            if (!string.IsNullOrEmpty(alertTextRes.getAlertTextResponse.AlertText.IsDefaultNote))
                            {
                                newDocAlerts.IsDefaultNote = alertTextRes.getAlertTextResponse.AlertText.IsDefaultNote;
                            }
                        }
                        else
                        {
                            newDocAlerts.Note = "Documents are updated and available in " + successfulyCompletd[0].Workspace.getDisplayName();
                            newDocAlerts.IsDefaultNote = "F";
                        }
                    }

                    // For an event type other than create or update, Subject and Note stay unset
                    // and the defaults set above are sent. All recipients share this one alert
                    // entry.
                    newDocAlerts.AlertRecipient = alertRecipients.ToArray();

                    alertsRequest.documentAlerts = new documentAlerts[1];
                    alertsRequest.documentAlerts[0] = newDocAlerts;

                    // The single-entry request is serialized and stored on the shared requestPro
                    // field, which keeps any other values an earlier call set on it.
                    xml = SerializeToXml(alertsRequest, typeof(Lanvivio.Communicator.ARC.Response.SerializedRequestObject.documentAlertsRequest));

                    requestPro.Xml = xml;

                    // The result of the invoke below is not examined, so a failure reported by the
                    // server does not reach the caller of this method.
                    alertRequestObj.SendDocumentAlertRequest(requestPro);

                    //m_communicator will invoke the method in server-side. 
                    m_communicator.Invoke(alertRequestObj);
                }
                logInfo("Communication Send Alert - End - Time -> ");
            }
            // Both the path that sent a batch and the path with no recipient group return null
            // here.
            return null;
        }
        #endregion
    }

    #endregion ARCCommunicator
}
