/*
 * Builds document alert requests for the ARC service, sends them, and reads back per-recipient
 * delivery status. SendAlert either hands per-group custom bodies to SendCustomAlertsToGroups or
 * works out which workspace groups to notify. It then picks the subject and note text, serializes
 * a documentAlertsRequest to XML on the shared requestPro field, and invokes it through
 * m_communicator. GetDocumentAlertStatus splits document ids with GenerateDocumentAlertStatusBatch
 * and sends one status request per batch through that same requestPro, so each request overwrites
 * the previous Xml. It flattens the replies into DocumentAlertStatus entries.
 * IsDocumentPermissionedToGrpUser checks whether a document's group or user permissions reach a
 * given group or user, matching on Id.Index and Id.WorkspaceId together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System.IO.Compression;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Alert;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Send alert service method.
        /// </summary>
        /// <param name="successfulyCompletd">Upload document object.</param>
        /// <returns>An empty report when custom group alerts are sent, otherwise null.</returns>
        public ServerReport SendAlert(List<MnADocument> successfulyCompletd, IWorkspaceUserGroup[] groupsToSendAlert, string alertEventType, string customAlertSubject, string customAlertNote, Dictionary<IBusinessObject, CustomAlertBody> wsGroupAlerts, bool forceImmediateAlert)
        {
            logInfo("Communication Send Alert - Start - Time -> ");

            // Analytics tracking sits inside an empty catch, so any failure while recording the
            // event never stops the alert from being sent.
            try
            {
                if (Context.currentContext.User != null)
                {
                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_MELTEVEL.SendAlert, new Dictionary<string, object>
                { { "Alert Type", alertEventType }, { "Force Immediate", forceImmediateAlert } });
                }
            }
            catch
            {

            }
            // Per-group custom bodies take precedence. On this path groupsToSendAlert,
            // customAlertSubject and customAlertNote are not used, and the caller gets an empty
            // ServerReport rather than the null returned by the other path.
            if (wsGroupAlerts != null && wsGroupAlerts.Count > 0)
            {
                SendCustomAlertsToGroups(wsGroupAlerts, successfulyCompletd, alertEventType, forceImmediateAlert);
                return new ServerReport();
            }
            else
            {

                // requestPro is created lazily and reused by the other requests of this
                // communicator. Its Xml is replaced further down before the request is invoked.
                if (requestPro == null)
                {
                    requestPro = new Lanvivio.Common.Utilities.RequestProperty();
                }

                SendAlertRequest sendAlertRequest = new SendAlertRequest();
                Lanvivio.Communicator.ARC.Response.SerializedRequestObject.documentAlertsRequest documentAlertRequest = new Lanvivio.Communicator.ARC.Response.SerializedRequestObject.documentAlertsRequest();
                global::documentAlerts documentArcAlerts = new global::documentAlerts();
                // The id array is sized to every document passed in, but only documents with Alert
                // set are written to it, in order through i. For example, three documents with
                // only the second alerted give [id2, null, null].
                documentArcAlerts.DocumentIds = new string[successfulyCompletd.Count];

                // Keyed by group CurrentID, so a group that is reachable through several
                // documents, or listed twice by the caller, becomes a single recipient.
                Dictionary<string, WorkspaceUserGroup> wsGroupsToSendAlert = new Dictionary<string, WorkspaceUserGroup>();
                int i = 0;
                // With an empty document list no request is built, the end message is not logged,
                // and the method returns null.
                if (successfulyCompletd.Count > 0)
                {
                    // Limited-publisher status is read from the first document's workspace only,
                    // so every document in the list is treated by that one workspace's rule.
                    if (successfulyCompletd[0].Workspace.IsUserLimitedPublisher())
                    {
                        //Special Handeling for Limited Publisher to Override 5.15.1 behaviour
                        if (groupsToSendAlert != null && groupsToSendAlert.Length > 0)
                        {
                            // For a limited publisher the caller's groups are taken directly,
                            // without consulting document permissions. The as cast stores null for
                            // any group that is not a WorkspaceUserGroup.
                            foreach (IWorkspaceUserGroup group in groupsToSendAlert)
                            {
                                if (!wsGroupsToSendAlert.ContainsKey(group.CurrentID))
                                {
                                    wsGroupsToSendAlert.Add(group.CurrentID, group as Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup);
                                }
                            }

                            // Document ids are collected only inside the groups check. With no
                            // groups given, the recipient dictionary stays empty and no request is
                            // sent.
                            foreach (MnADocument document in successfulyCompletd)
                            {
                                if (document.Alert)
                                {
                                    documentArcAlerts.DocumentIds[i++] = document.CurrentID;
                                }
                            }
                        }
                    }
                    else
                    {
                        // For other users, recipients come from each alerted document's own group
                        // permissions, filtered against the caller's group list.
                        foreach (MnADocument document in successfulyCompletd)
                        {
                            if (document.Alert)
                            {
                                //Step - 1 Gather Group Permission who have permission
                                //In case of Limited Publisher, permission will not return all group who has CUD permission
                                IGroupPermission[] groupPermissions = document.GetGroupPermissions();

                                if (groupPermissions != null && groupPermissions.Length > 0)
                                {
                                    foreach (IGroupPermission groupPermission in groupPermissions)
                                    {
                                        // A group qualifies only if it is not marked Deleted, has
                                        // not already been collected, and is accepted by
                                        // IsWSGroupPresentInList against groupsToSendAlert.
                                        if (!groupPermission.WorkspaceUserGroup.hasStatus(Common.ChangeStatus.Deleted) &&
                                            !wsGroupsToSendAlert.ContainsKey(groupPermission.WorkspaceUserGroup.CurrentID) &&
                                            IsWSGroupPresentInList(groupsToSendAlert, groupPermission.WorkspaceUserGroup))
                                        {
                                            // The group must also hold Full See or Full Create
                                            // permission on the document. Partial permission on
                                            // either does not make it a recipient.
                                            if (groupPermission.SeeAllowed == PermissionApplied.Full || groupPermission.CreateAllowed == PermissionApplied.Full)
                                            {
                                                wsGroupsToSendAlert.Add(groupPermission.WorkspaceUserGroup.CurrentID, groupPermission.WorkspaceUserGroup as Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup);
                                            }
                                        }
                                    }
                                }
                                // The id is recorded for every alerted document, even when none of
                                // its groups qualify as recipients.
                                documentArcAlerts.DocumentIds[i] = document.CurrentID;
                                i++;
                            }
                        }
                    }
                    // A request is sent only when at least one group qualifies. Alerted documents
                    // with no qualifying group produce no server call at all.
                    if (wsGroupsToSendAlert.Count > 0)
                    {
                        List<alertRecipient> alertRecipients = new List<alertRecipient>();
                        foreach (string id in wsGroupsToSendAlert.Keys)
                        {
                            // Every recipient is typed as a workspace group and named by its
                            // display name. ForceImmediate is set to "T" only when requested and
                            // is otherwise left unset.
                            alertRecipient alertRecepit = new alertRecipient();
                            alertRecepit.Id = id;
                            alertRecepit.GroupName = wsGroupsToSendAlert[id].getDisplayName();
                            alertRecepit.Type = "WORKSPACEGROUP";
                            if (forceImmediateAlert)
                            {
                                alertRecepit.ForceImmediate = "T";
                            }
                            alertRecipients.Add(alertRecepit);
                        }

                        documentArcAlerts.DocumentAlertEventType = alertEventType;
                        // The alert type defaults to bulk and narrows only for exactly one
                        // document. For example, one created document gives NEW_DOCUMENT_ALERT,
                        // and two created documents stay BULK_DOCUMENT_ALERT. The count covers the
                        // whole list, including documents without Alert.
                        string docAlertType = BULK_DOCUMENT_ALERT;
                        if (alertEventType == CREATE_ALERT_EVENT_TYPE)
                        {
                            if (successfulyCompletd.Count == 1)
                            {
                                docAlertType = NEW_DOCUMENT_ALERT;
                            }
                        }
                        else if (alertEventType == UPDATE_ALERT_EVENT_TYPE)
                        {
                            if (successfulyCompletd.Count == 1)
                            {
                                docAlertType = UPDATED_DOCUMENT_ALERT;
                            }
                        }

                        // Customized alert text is fetched for the first document's workspace and
                        // the chosen alert type. The two checks below replace a missing response,
                        // or a missing inner response, with empty objects so later reads of
                        // getAlertTextResponse do not meet null.
                        GetAlertTextResponse getAlertTextRespose = GetCustomizeAlertText(successfulyCompletd[0].Workspace.getWorkSpaceID(), docAlertType);

                        //Default response object if no response from communication
                        if (getAlertTextRespose == null)
                        {
                            getAlertTextRespose = new GetAlertTextResponse();
                        }

                        if (getAlertTextRespose.getAlertTextResponse == null)
                        {
                            getAlertTextRespose.getAlertTextResponse = new AlertTextResponse();
                        }

                        //Kept for backward compatibility until this is not fully removed from communicator
                        documentArcAlerts.IsNoteModified = "F";
                        // Starting flags are: subject modified, note not modified, default note.
                        // The create and update branches below override them as the text source
                        // changes.
                        documentArcAlerts.IsSubjectModified = "T";
                        documentArcAlerts.AlertType = docAlertType;
                        documentArcAlerts.IsDefaultNote = "T";


                        // Event types other than create and update leave Subject and Note unset,
                        // but the request is still built and sent with the recipients and ids.
                        if (alertEventType == CREATE_ALERT_EVENT_TYPE)
                        {
                            // A caller-supplied subject wins; it is trimmed and then passed
                            // through TruncateAlertSubject. The extra length check adds nothing
                            // beyond IsNullOrEmpty.
                            if (!string.IsNullOrEmpty(customAlertSubject) && customAlertSubject.Length > 0)
                            {
                                documentArcAlerts.Subject = CommonUtilities.TruncateAlertSubject(customAlertSubject.Trim());
                            }
                            else // User either modified alert text or chose default in which case Subject and note are updated
                            {
                                // When the workspace has custom alerts enabled, the generated
                                // subject is flagged as not modified.
                                if (successfulyCompletd[0].Workspace.WorkspaceSettings.IsCustomAlertEnable)
                                {
                                    documentArcAlerts.IsSubjectModified = "F";
                                }

                                if (successfulyCompletd.Count == 1)
                                {
                                    // A single document's subject is built by
                                    // TruncateAlertSubjectNewDoc from a resource template, the
                                    // document name and the workspace display name. Several
                                    // documents instead use a template whose [WS_NAME] placeholder
                                    // is replaced before truncation.
                                    documentArcAlerts.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(ILResources.GetString("Alert_ARC_Subject_Create_Doc"), successfulyCompletd[0].Name, ((AbstractBusinessObject)successfulyCompletd[0].Workspace).DisplayName);
                                }
                                else
                                {
                                    documentArcAlerts.Subject = CommonUtilities.TruncateAlertSubject(ILResources.GetString("Alert_ARC_Subject_Create_Docs").Replace("[WS_NAME]", successfulyCompletd[0].Workspace.DisplayName));
                                }
                            }

                            // Notes are chosen in this order. First comes the caller's trimmed
                            // note, marked modified and non-default. Next is the workspace custom
                            // note from the server, with its IsDefaultNote flag when present. Last
                            // is a fixed English sentence marked non-default.
                            if (!string.IsNullOrEmpty(customAlertNote) && customAlertNote.Length > 0)
                            {
                                documentArcAlerts.Note = customAlertNote.Trim();
                                documentArcAlerts.IsNoteModified = "T";
                                documentArcAlerts.IsDefaultNote = "F";
                            }
                            else if (getAlertTextRespose.getAlertTextResponse.AlertText != null && !string.IsNullOrEmpty(getAlertTextRespose.getAlertTextResponse.AlertText.CustomNote))
                            {
                                documentArcAlerts.Note = getAlertTextRespose.getAlertTextResponse.AlertText.CustomNote;
                                if (!string.IsNullOrEmpty(getAlertTextRespose.getAlertTextResponse.AlertText.IsDefaultNote))
                                {
                                    documentArcAlerts.IsDefaultNote = getAlertTextRespose.getAlertTextResponse.AlertText.IsDefaultNote;
                                }
                            }
                            else
                            {
                                documentArcAlerts.Note = "New documents are available in " + successfulyCompletd[0].Workspace.getDisplayName();
                                documentArcAlerts.IsDefaultNote = "F";
                            }
                        }
                        else if (alertEventType == UPDATE_ALERT_EVENT_TYPE)
                        {
                            if (!string.IsNullOrEmpty(customAlertSubject) && customAlertSubject.Length > 0)
                            {
                                documentArcAlerts.Subject = CommonUtilities.TruncateAlertSubject(customAlertSubject.Trim());
                            }
                            else // User either modified alert text or chose default in which case Subject and note are updated
                            {
                                if (successfulyCompletd[0].Workspace.WorkspaceSettings.IsCustomAlertEnable)
                                {
                                    documentArcAlerts.IsSubjectModified = "F";
                                }
                                bool isPrivate = false;
                                // Find returns the first private document in the list. Private
                                // subject templates are used when such a document exists and its
                                // workspace reports PUBLIC_PRIVATE_ENABLED. For example, two
                                // updated documents where one is private in an enabled workspace
                                // give Alert_ARC_Subject_Update_Docs_Private.
                                MnADocument privateDocumnet = successfulyCompletd.Find(item => item.IsPrivate);
                                if (privateDocumnet != null && privateDocumnet.Workspace.IsPublicPrivateEnabled() == Lanvivio.Common.Response.PUBLIC_PRIVATE_ENABLED && privateDocumnet.IsPrivate)
                                {
                                    isPrivate = true;
                                }

                                if (successfulyCompletd.Count == 1)
                                {
                                    string docUpdateAlertSubject = isPrivate == true ? ILResources.GetString("Alert_ARC_Subject_Update_Doc_Private") : ILResources.GetString("Alert_ARC_Subject_Update_Doc");
                                    documentArcAlerts.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(docUpdateAlertSubject, successfulyCompletd[0].Name, ((AbstractBusinessObject)successfulyCompletd[0].Workspace).DisplayName);
                                }
                                else
                                {
                                    string docUpdateAlertSubject = isPrivate == true ? ILResources.GetString("Alert_ARC_Subject_Update_Docs_Private") : ILResources.GetString("Alert_ARC_Subject_Update_Docs");
                                    documentArcAlerts.Subject = CommonUtilities.TruncateAlertSubject(docUpdateAlertSubject.Replace("[WS_NAME]", successfulyCompletd[0].Workspace.DisplayName));
                                }
                            }

                            // Notes follow the same priority as for created documents, with update
                            // wording in the fixed fallback sentence.
                            if (!string.IsNullOrEmpty(customAlertNote) && customAlertNote.Length > 0)
                            {
                                documentArcAlerts.Note = customAlertNote.Trim();
                                documentArcAlerts.IsNoteModified = "T";
                                documentArcAlerts.IsDefaultNote = "F";
                            }
                            else if (!string.IsNullOrEmpty(getAlertTextRespose.getAlertTextResponse.AlertText.CustomNote))
                            {
                                documentArcAlerts.Note = getAlertTextRespose.getAlertTextResponse.AlertText.CustomNote;
                                if (!string.IsNullOrEmpty(getAlertTextRespose.getAlertTextResponse.AlertText.IsDefaultNote))
                                {
                                    documentArcAlerts.IsDefaultNote = getAlertTextRespose.getAlertTextResponse.AlertText.IsDefaultNote;
                                }
                            }
                            else
                            {
                                documentArcAlerts.Note = "Documents are updated and available in " + successfulyCompletd[0].Workspace.getDisplayName();
                                documentArcAlerts.IsDefaultNote = "F";
                            }
                        }

                        documentArcAlerts.AlertRecipient = alertRecipients.ToArray();
                        // The request always carries exactly one documentAlerts entry, which holds
                        // all document ids and all recipients together.
                        documentAlertRequest.documentAlerts = new global::documentAlerts[1];
                        documentAlertRequest.documentAlerts[0] = documentArcAlerts;

                        // The serialized XML is put on the shared requestPro before
                        // SendDocumentAlertRequest reads it. The result of Invoke is not read, so
                        // no server outcome reaches the caller from here.
                        string completeXml = SerializeToXml(documentAlertRequest, typeof(Lanvivio.Communicator.ARC.Response.SerializedRequestObject.documentAlertsRequest));

                        requestPro.Xml = completeXml;

                        sendAlertRequest.SendDocumentAlertRequest(requestPro);
                        m_communicator.Invoke(sendAlertRequest);
                    }
                    logInfo("Communication Send Alert - End - Time -> ");
                }
                // Returns null on this path whether or not a request was actually sent.
                return null;
            }
        }

        /// <summary>
        /// Collects per-recipient alert status for documents in one workspace. It returns the
        /// entries gathered across all batches, or null if no batch yielded a status or failure
        /// entry before the method finished.
        /// </summary>
        public DocumentAlertStatus[] GetDocumentAlertStatus(string worksapceId, List<string> documentIds)
        {
            logInfo("Communication Get Document Alert Status - Start - Time -> ");
            DocumentAlertStatus[] objDocumentAlertStatus = null;
            List<DocumentAlertStatus> selDocumentAlertStatussArray = new List<DocumentAlertStatus>();
            string error = string.Empty;

            try
            {
                if (requestPro == null)
                {
                    requestPro = new Lanvivio.Common.Utilities.RequestProperty();
                }
                // long.Parse throws on a non-numeric workspace id. That exception is caught by the
                // general handler below, logged, and null is returned.
                requestPro.WorkspaceId = long.Parse(worksapceId);
                // Each batch makes its own round trip. The shared requestPro keeps the same
                // WorkspaceId, and its Xml is overwritten for every batch.
                foreach (List<string> documentIdList in GenerateDocumentAlertStatusBatch(documentIds))
                {
                    DocumentAlertsStatusGetRequest documentAlertStatus = new DocumentAlertsStatusGetRequest();
                    documentAlertStatus.DocumentIds = documentIdList.ToArray();
                    string completeXml = SerializeToXml(documentAlertStatus, typeof(DocumentAlertsStatusGetRequest));
                    requestPro.Xml = completeXml;

                    GetAlertStatusRequest alertRequest = new GetAlertStatusRequest();
                    alertRequest.GetDocumentAlertStatusRequest(requestPro);

                    GetAlertStatusResponce alertResponse = new GetAlertStatusResponce();
                    // The object created on the previous line is replaced at once. The as cast
                    // yields null for any other response type, which falls through to the generic
                    // error branch.
                    alertResponse = m_communicator.Invoke(alertRequest) as GetAlertStatusResponce;

                    // A success reply needs both Status and DocumentAlertsStatus. It yields one
                    // entry per recipient per document; for example, two documents with three
                    // recipients each give six entries.
                    if (alertResponse != null && alertResponse.getAlertStatusResponce != null && alertResponse.getAlertStatusResponce.Status != null && alertResponse.getAlertStatusResponce.DocumentAlertsStatus != null)
                    {
                        foreach (DocumentAlertsStatus documentAlerts in alertResponse.getAlertStatusResponce.DocumentAlertsStatus)
                        {
                            foreach (AlertRecipientsStatus alertRecipients in documentAlerts.AlertRecipientsStatus)
                            {
                                DocumentAlertStatus documentAlertStatus1 = new DocumentAlertStatus();
                                documentAlertStatus1.DocumentId = documentAlerts.DocumentId;
                                documentAlertStatus1.AlertRecipientEmailId = alertRecipients.AlertRecipientEmailId;
                                documentAlertStatus1.AlertStatus = alertRecipients.AlertStatus;
                                // A failure subcode is logged and stored with an "IL_ARC_" prefix,
                                // so a subcode X becomes IL_ARC_X.
                                if (!string.IsNullOrEmpty(alertRecipients.AlertFailureSubCode))
                                {
                                    ILCLogging.HandleLogging("Get Document Alert Status Error - " + "Sub Code:" + alertRecipients.AlertFailureSubCode + "Message:" + alertRecipients.AlertStatus, LogMessageType.Error, LogMessagePriority.High);
                                    documentAlertStatus1.AlertFailureSubCode = "IL_ARC_" + alertRecipients.AlertFailureSubCode;
                                }

                                // The sent date is filled only when milliseconds are present.
                                // ConvertJavaMiliSecondToDateTime turns that millisecond value
                                // into a DateTime.
                                if (alertRecipients.AlertSentDate != null && !string.IsNullOrEmpty(alertRecipients.AlertSentDate.MilliSeconds))
                                {
                                    documentAlertStatus1.AlertSentDate = ConvertJavaMiliSecondToDateTime(alertRecipients.AlertSentDate.MilliSeconds);
                                }

                                selDocumentAlertStatussArray.Add(documentAlertStatus1);
                            }
                        }
                        // The result array is rebuilt after every batch from the running list, so
                        // it holds the entries of all batches processed so far.
                        objDocumentAlertStatus = selDocumentAlertStatussArray.ToArray();
                    }
                    else if (alertResponse != null && alertResponse.failureResponse != null && alertResponse.failureResponse.m_status != null)
                    {
                        // A failure reply becomes one entry carrying the code, message, error id,
                        // subcode and a WSB error code mapped for the user interface.
                        // HandleARCError also receives the response. The entry joins the same
                        // list, so results can mix recipient statuses and failure entries.
                        DocumentAlertStatus documentAlertStatus1 = new DocumentAlertStatus();
                        documentAlertStatus1.Code = alertResponse.failureResponse.m_status.code;
                        documentAlertStatus1.Message = alertResponse.failureResponse.m_status.message;
                        documentAlertStatus1.ErrorCode = alertResponse.failureResponse.m_status.errorId;
                        documentAlertStatus1.SubCode = alertResponse.failureResponse.m_status.subcode;
                        documentAlertStatus1.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(alertResponse.failureResponse.m_status.code,
                            alertResponse.failureResponse.m_status.subcode, ErrorCodeDestination.IFS_TO_USER_INTERFACE);
                        HandleARCError(alertResponse);
                        ILCLogging.HandleLogging("Get Document Alert Status Error - " + "Error Code:" + documentAlertStatus1.ErrorCode +
                            "Sub Code:" + documentAlertStatus1.SubCode + "Message:" + documentAlertStatus1.Message,
                            LogMessageType.Error, LogMessagePriority.High);
                        selDocumentAlertStatussArray.Add(documentAlertStatus1);
                        objDocumentAlertStatus = selDocumentAlertStatussArray.ToArray();
                    }
                    else
                    {
                        // When neither reply shape matches, the batch is only logged with the
                        // fixed code 400 and GEN_0000 and adds no entry. error keeps its first
                        // message across later batches.
                        if ("" == error)
                        {
                            error = "Please contact the System Admin";
                        }
                        string errorCode = "400";
                        string subCode = "GEN_0000";
                        ILCLogging.HandleLogging("Get Document Alert Status Error - " + "Error Code:" + errorCode +
                            "Sub Code:" + subCode + "Message:" + error,
                            LogMessageType.Error, LogMessagePriority.High);
                    }
                }
            }
            catch (ILCBaseApplicationException ilce)
            {
                ILCException.HandleException(ilce, LogMessageType.Error);
                // Session-expired, permission and web-service communication exceptions propagate
                // to the caller. Other application exceptions are only logged, and the method
                // returns whatever earlier batches produced.
                if (ilce is SessionExpiredException || ilce is PermissionException || ilce is WebServiceCommunicationException)
                {
                    throw ilce;
                }
                else
                {
                    string errorCode = ilce.ErrorCode;
                    error = ilce.Message;
                    ILCLogging.HandleLogging("Get Document Alert Status Error - " + "Error Code:" + errorCode + "Message:" + error, LogMessageType.Error, LogMessagePriority.High);
                }
            }
            catch (Exception e)
            {
                // Any other exception, including a failed workspace id parse, is logged and
                // swallowed, and the entries gathered so far are returned.
                ILCException.HandleException(e, LogMessageType.Error);
                error = e.Message;
            }
            logInfo("Communication Get Document Alert Status - End - Time -> ");
            return objDocumentAlertStatus;
        }

        //Checks if a doc is permissioned to Ws Grp or Ws User passed as argument
        /// <summary>
        /// Checks if a document is permissioned to Ws Grop or Ws User passed as argument
        /// </summary>
        /// <param name="documentObject"> Document Object</param>
        /// <param name="wsGrpUser"> Workspace Group or Workspace User Object</param>
        /// <returns>True if permissioned, else false</returns>
        private bool IsDocumentPermissionedToGrpUser(MnADocument documentObject, IBusinessObject wsGrpUser)
        {
            // A null document or target yields false, and so does a target that is neither a
            // workspace group nor a workspace user.
            bool isPermissioned = false;
            if (documentObject != null && wsGrpUser != null)
            {
                if (wsGrpUser is IWorkspaceUserGroup)
                {
                    IGroupPermission[] groupPermissions = documentObject.GetGroupPermissions();
                    if (groupPermissions != null && groupPermissions.Length > 0)
                    {
                        foreach (IGroupPermission grpPerm in groupPermissions)
                        {
                            // Identity is compared by Id.Index and Id.WorkspaceId together rather
                            // than by reference, so separate instances that stand for the same
                            // group still match.
                            if (grpPerm.WorkspaceUserGroup != null && grpPerm.WorkspaceUserGroup.Id.Index == wsGrpUser.Id.Index && grpPerm.WorkspaceUserGroup.Id.WorkspaceId == wsGrpUser.Id.WorkspaceId)
                            {
                                isPermissioned = true;
                                break;
                            }
                        }
                    }
                }
                else if (wsGrpUser is IWorkspaceUser)
                {
                    IUserPermission[] userPermissions = documentObject.GetUserPermissions();
                    if (userPermissions != null && userPermissions.Length > 0)
                    {
                        foreach (IUserPermission userPerm in userPermissions)
                        {
                            if (userPerm.WorkspaceUser != null && userPerm.WorkspaceUser.Id.Index == wsGrpUser.Id.Index && userPerm.WorkspaceUser.Id.WorkspaceId == wsGrpUser.Id.WorkspaceId)
                            {
                                isPermissioned = true;
                                break;
                            }
                        }
                    }

                    // A user with no direct permission still counts when they are a member of any
                    // group holding a permission on the document. For example, a user listed in no
                    // user permission but belonging to a permissioned group gives true.
                    if (!isPermissioned)
                    {
                        IGroupPermission[] groupPermissions = documentObject.GetGroupPermissions();
                        if (groupPermissions != null && groupPermissions.Length > 0)
                        {
                            foreach (IGroupPermission grpPerm in groupPermissions)
                            {
                                if (grpPerm.WorkspaceUserGroup != null)
                                {
                                    IWorkspaceUser[] members = grpPerm.WorkspaceUserGroup.Members;
                                    if (members != null && members.Length > 0)
                                    {
                                        foreach (IWorkspaceUser member in members)
                                        {
                                            if (member != null && member.Id.Index == wsGrpUser.Id.Index && member.Id.WorkspaceId == wsGrpUser.Id.WorkspaceId)
                                            {
                                                isPermissioned = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                // The break inside the member loop leaves only that loop. This
                                // check ends the outer group loop once a match has been found.
                                if (isPermissioned)
                                    break;
                            }
                        }
                    }
                }
            }
            return isPermissioned;
        }
    }
}
