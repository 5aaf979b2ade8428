/*
 * Logs the user out of the IAM service over HTTP. It also builds and sends document alerts to
 * workspace groups and users, and reads alert text templates for a workspace. It sends a batch of
 * sync commands as one aggregated request and turns the raw XML replies into typed response
 * objects. All server calls except the logout go through m_communicator.Invoke. Several methods
 * share the requestPro field: GetCustomizeAlertText creates it if it is null before
 * SendCustomAlertsToGroups puts the serialized alert XML into it. workspaceAggregator sets it to
 * null after use, so the next caller gets a fresh one.
 */
using Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.ILResources;
using Lanvivio.Platform;
using Lanvivio.Platform.Alert;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {

        /// <summary>
        /// Sends an HTTP DELETE to the IAM logout endpoint using the current session's credentials.
        /// Returns true only when a request went out and its status is one of those listed below.
        /// Returns false when there is no host or no credential, and when anything throws. Note
        /// that HttpWebRequest.GetResponse throws a WebException for 4xx and 5xx replies, so those
        /// reach the catch block.
        /// </summary>
        public bool iamLogout()
        {
            bool result = false;
            HttpWebRequest request = null;
            try
            {
                string host = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
                // ServicePointManager.SecurityProtocol is process-wide, so this also affects every
                // later connection made through ServicePointManager in the process.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                string connectSID = string.Empty;
                string accessToken = string.Empty;
                // Both credentials stay empty when there is no context or client session, and the
                // check below then skips the request.
                if (Context.currentContext != null && Context.currentContext.ClientSession != null)
                {
                    connectSID = Context.currentContext.ClientSession.getConnectSid();
                    accessToken = Context.currentContext.ClientSession.getIAMAccessToken();
                }

                // The host must be configured and at least one credential must be present.
                // Otherwise no request is made and the method returns false.
                if (!string.IsNullOrEmpty(host) && (!string.IsNullOrEmpty(connectSID) || !string.IsNullOrEmpty(accessToken)))
                {

                    request = WebRequest.Create(string.Format("{0}/v3/apis/il-iam/logout", host)) as HttpWebRequest;
                    // Uses the proxy held by the current context when there is one, and falls back
                    // to the system proxy otherwise.
                    if ((Context.currentContext != null) && (Context.currentContext.Proxy != null))
                    {
                        request.Proxy = Context.currentContext.Proxy.CurrentProxy;
                    }
                    else
                    {
                        request.Proxy = WebRequest.GetSystemWebProxy();
                    }
                    request.Method = "DELETE";
                    // A timeout of -1 means the call waits with no time limit.
                    request.Timeout = -1;
                    request.KeepAlive = true;
                    request.Headers.Add(HttpRequestHeader.AcceptEncoding, "application/json");
                    
                    // Only one credential is sent: the connect.sid cookie is preferred, and the
                    // bearer token is used only when there is no cookie value.
                    if (!string.IsNullOrEmpty(connectSID))
                    {
                        request.Headers.Add("Cookie: connect.sid=" + connectSID);
                    }
                    else if (!string.IsNullOrEmpty(accessToken)) 
                        request.Headers.Add("Authorization: Bearer "+ accessToken);

                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        if (response != null)
                        {
                            // Any of these success or redirect codes counts as a completed logout;
                            // any other status that does not throw leaves result false.
                            if (response.StatusCode == HttpStatusCode.OK
                                || response.StatusCode == HttpStatusCode.Accepted
                                || response.StatusCode == HttpStatusCode.Continue
                                || response.StatusCode == HttpStatusCode.Created
                                || response.StatusCode == HttpStatusCode.NoContent
                                || response.StatusCode == HttpStatusCode.Found
                                || response.StatusCode == HttpStatusCode.MovedPermanently
                                || response.StatusCode == HttpStatusCode.NonAuthoritativeInformation
                                || response.StatusCode == HttpStatusCode.PartialContent
                                || response.StatusCode == HttpStatusCode.Found
                                || response.StatusCode == HttpStatusCode.TemporaryRedirect
                                || response.StatusCode == HttpStatusCode.SeeOther
                                || response.StatusCode == HttpStatusCode.ResetContent
                                || response.StatusCode == HttpStatusCode.SeeOther
                                || response.StatusCode == HttpStatusCode.TemporaryRedirect
                                || response.StatusCode == HttpStatusCode.Unused
                                )
                            {
                                result = true;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are passed to the shared exception handler rather than rethrown, so
                // callers only see the boolean.
                ILCException.HandleException(e);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Builds one alert entry per recipient key that can see at least one alerted document,
        /// merges entries that are identical apart from their recipients, and sends them all in one
        /// request. Returns false only when there are no completed documents. Otherwise it returns
        /// true after the send, even if the server reported some failed alerts; those are recorded
        /// on the workspace instead.
        /// </summary>
        private bool SendCustomAlertsToGroups(Dictionary<IBusinessObject, CustomAlertBody> wsGroupUserAlerts, List<MnADocument> successfulyCompletd, string alertEventType, bool forceImmediateAlert)
        {
            bool alertsSentSuccessful = false;
            IBusinessObject[] arrIBusinessObjectKeys = new IBusinessObject[wsGroupUserAlerts.Count];

            wsGroupUserAlerts.Keys.CopyTo(arrIBusinessObjectKeys, 0);
            
            if (successfulyCompletd != null && successfulyCompletd.Count > 0)
            {
                // Picks the alert type from the event and the document count. For example, one
                // created document gives NEW_DOCUMENT_ALERT, one updated document gives
                // UPDATED_DOCUMENT_ALERT, and three created documents or any other event type stay
                // BULK_DOCUMENT_ALERT.
                string alertType = BULK_DOCUMENT_ALERT;
                if(alertEventType == CREATE_ALERT_EVENT_TYPE)
                {
                    if(successfulyCompletd.Count == 1)
                    {
                        alertType = NEW_DOCUMENT_ALERT;
                    }
                }
                else if(alertEventType == UPDATE_ALERT_EVENT_TYPE)
                {
                    if (successfulyCompletd.Count == 1)
                    {
                        alertType = UPDATED_DOCUMENT_ALERT;
                    }
                }


                // The template, the workspace names used in subjects and notes, and the
                // failed-alert lookups all come from the first document's workspace. The call also
                // makes sure requestPro is non-null before it is used further down.
                GetAlertTextResponse GATR = GetCustomizeAlertText(successfulyCompletd[0].Workspace.getWorkSpaceID(), alertType);
                // These empty placeholders let the later note fallbacks test only AlertText for
                // null.
                if (GATR == null)
                {
                    GATR = new GetAlertTextResponse();
                }
                if (GATR.getAlertTextResponse == null)
                {
                    GATR.getAlertTextResponse = new AlertTextResponse();
                }
                SendAlertRequest SAR = new SendAlertRequest();
                documentAlertsRequest request = new documentAlertsRequest();
                List<documentAlerts> documentAlerts = new List<documentAlerts>();
               
                // This starting value is replaced by each recipient's own body inside the loop.
                CustomAlertBody alertBody = new CustomAlertBody();

                // Each key is one recipient, either a workspace group or a workspace user. A key
                // whose list of documents ends up empty gets no entry.
                foreach(IBusinessObject bo in wsGroupUserAlerts.Keys)
                {
                    List<string> alertDocumentList = new List<string>();
                    foreach (MnADocument doc in successfulyCompletd)
                    {
                        // A document counts for this recipient only when its Alert flag is set and
                        // it is permissioned to the group or user. Duplicate IDs are skipped, so
                        // each list holds distinct IDs.
                        if (doc.Alert && IsDocumentPermissionedToGrpUser(doc, bo) && !alertDocumentList.Contains(doc.CurrentID))
                        {
                            alertDocumentList.Add(doc.CurrentID);
                        }
                    }

                    if (alertDocumentList != null && alertDocumentList.Count > 0)
                    {
                        documentAlerts documentAlert = new documentAlerts();
                        documentAlert.DocumentIds = alertDocumentList.ToArray();
                        List<alertRecipient> recipientLst = new List<alertRecipient>();

                        alertRecipient recip = new alertRecipient();
                        // A group is sent with its display name. A user is sent with its email
                        // address in the GroupName field, and the Type string tells the two apart.
                        if (bo is IWorkspaceUserGroup)
                        {
                            recip.Id = ((AbstractUserGroup)bo).CurrentID;
                            recip.GroupName = ((WorkspaceUserGroup)(bo as WorkspaceUserGroup)).getDisplayName();
                            recip.Type = "WORKSPACEGROUP";
                        }
                        else
                        {
                            recip.Id = ((AbstractWorkspaceUser)bo).CurrentId;
                            recip.GroupName = ((AbstractWorkspaceUser)bo).UserDetails.EmailId;
                            recip.Type = "WORKSPACEUSER";
                        }

                        recip.ForceImmediate = forceImmediateAlert ? "T" : "F";
                        recipientLst.Add(recip);
                        alertBody = wsGroupUserAlerts[bo];
                        documentAlert.DocumentAlertEventType = alertEventType;
                        // These flag values are defaults. The subject and note choices below may
                        // change IsNoteModified and IsDefaultNote.
                        documentAlert.IsNoteModified = "F";
                        documentAlert.IsSubjectModified = "T";
                        documentAlert.AlertType = alertType;
                        documentAlert.IsDefaultNote = "T";

                        // Subject order: the recipient's own subject, trimmed and truncated. Then,
                        // for a single document, the create template filled with the document and
                        // workspace names. Otherwise, the multi-document template with [WS_NAME]
                        // replaced by the workspace display name.
                        if (alertEventType == CREATE_ALERT_EVENT_TYPE)
                        {
                            if (!string.IsNullOrEmpty(alertBody.AlertSubject) && alertBody.AlertSubject.Length > 0)
                            {

                                documentAlert.Subject = CommonUtilities.TruncateAlertSubject(alertBody.AlertSubject.Trim());
                            }
                            else if (successfulyCompletd.Count == 1)
                            {
                                documentAlert.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(ILResources.GetString("Alert_ARC_Subject_Create_Doc"),
                                ((AbstractContent)successfulyCompletd[0]).Name,
                                ((AbstractWorkspace)successfulyCompletd[0].Workspace).DisplayName);
                            }
                            else
                            {
                                documentAlert.Subject = CommonUtilities.TruncateAlertSubject(ILResources.GetString("Alert_ARC_Subject_Create_Docs").Replace("[WS_NAME]", ((AbstractWorkspace)successfulyCompletd[0].Workspace).DisplayName));
                            }

                            // Note order: the recipient's own note, which marks the note as
                            // modified and not default. Then the workspace custom note from the
                            // server, taking its IsDefaultNote flag when one is given. Then a
                            // fixed English sentence naming the workspace.
                            if (!string.IsNullOrEmpty(alertBody.AlertNote) && alertBody.AlertNote.Length > 0)
                            {

                                documentAlert.Note = alertBody.AlertNote.Trim();
                                documentAlert.IsNoteModified = "T";
                                documentAlert.IsDefaultNote = "F";
                            }
                            else if (GATR.getAlertTextResponse.AlertText != null && !string.IsNullOrEmpty(GATR.getAlertTextResponse.AlertText.CustomNote))
                            {
                                documentAlert.Note = GATR.getAlertTextResponse.AlertText.CustomNote;
                                if (!string.IsNullOrEmpty(GATR.getAlertTextResponse.AlertText.IsDefaultNote))
                                {
                                    documentAlert.IsDefaultNote = GATR.getAlertTextResponse.AlertText.IsDefaultNote;
                                }

                            }
                            else
                            {
                                documentAlert.Note = "New documents are available in " + ((AbstractWorkspace)successfulyCompletd[0].Workspace).getDisplayName();
                                documentAlert.IsDefaultNote = "F";
                            }
                        }
                        else if (alertEventType == UPDATE_ALERT_EVENT_TYPE)
                        {
                            if (!string.IsNullOrEmpty(alertBody.AlertSubject) && alertBody.AlertSubject.Length > 0)
                            {

                                documentAlert.Subject = CommonUtilities.TruncateAlertSubject(alertBody.AlertSubject.Trim());
                            }
                            else if (successfulyCompletd.Count == 1)
                            {
                                documentAlert.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(ILResources.GetString("Alert_ARC_Subject_Update_Doc"),
                                                                                                                ((AbstractContent)successfulyCompletd[0]).Name,
                                                                                                                ((AbstractWorkspace)successfulyCompletd[0].Workspace).DisplayName);
                            }
                            else
                            {
                                documentAlert.Subject = CommonUtilities.TruncateAlertSubject(ILResources.GetString("Alert_ARC_Subject_Update_Docs").Replace("[WS_NAME]", ((AbstractWorkspace)successfulyCompletd[0].Workspace).DisplayName));
                            }

                            if (!string.IsNullOrEmpty(alertBody.AlertNote) && alertBody.AlertNote.Length > 0)
                            {

                                documentAlert.Note = alertBody.AlertNote.Trim();
                                documentAlert.IsNoteModified = "T";
                                documentAlert.IsDefaultNote = "F";
                            }
                            else if (GATR.getAlertTextResponse.AlertText != null && !string.IsNullOrEmpty(GATR.getAlertTextResponse.AlertText.CustomNote))
                            {
                                documentAlert.Note = GATR.getAlertTextResponse.AlertText.CustomNote;
                                if (!string.IsNullOrEmpty(GATR.getAlertTextResponse.AlertText.IsDefaultNote))
                                {
                                    documentAlert.IsDefaultNote = GATR.getAlertTextResponse.AlertText.IsDefaultNote;
                                }
                            }
                            else
                            {
                                documentAlert.Note = "Documents are updated and available in " + ((AbstractWorkspace)successfulyCompletd[0].Workspace).getDisplayName();
                                documentAlert.IsDefaultNote = "F";
                            }
                        }

                        // Each entry starts with exactly one recipient; the merge step below may
                        // combine several.
                        documentAlert.AlertRecipient = recipientLst.ToArray();
                        documentAlerts.Add(documentAlert);
                    }
                }

                // Entries with the same subject, the same note and the same set of document IDs
                // become one entry carrying all of their recipients. For example, group A and user
                // B both getting documents {1,2} with the same text become one entry with two
                // recipients. Entries are compared only with those already in the combined list,
                // so order is kept.
                List<documentAlerts> combinedDocumentAlerts = new List<documentAlerts>();
                foreach(documentAlerts item in documentAlerts)
                {
                    documentAlerts combinedItem = combinedDocumentAlerts.Find(x => x.Subject == item.Subject && x.Note == item.Note && IsDocumentIdsEqual(x.DocumentIds, item.DocumentIds));
                    if (combinedItem == null)
                    {
                        combinedDocumentAlerts.Add(item);
                    }
                    else
                    {
                        List<alertRecipient> recipientLst = new List<alertRecipient>();
                        recipientLst.AddRange(combinedItem.AlertRecipient);
                        recipientLst.AddRange(item.AlertRecipient);
                        combinedItem.AlertRecipient = recipientLst.ToArray();                   
                    }
                }
                request.documentAlerts = combinedDocumentAlerts.ToArray();
                // The serialized XML goes into the shared requestPro, which GetCustomizeAlertText
                // created earlier if it was null.
                string requestString = SerializeToXml(request, typeof(documentAlertsRequest));

                requestPro.Xml = requestString;
                SAR.SendFailureResponse = true;
                SAR.SendDocumentAlertRequest(requestPro);
                SendAlertResponce SARS = m_communicator.Invoke(SAR) as SendAlertResponce;
                // For each failed document and recipient pair reported by the server, the document
                // is looked up in the workspace. The recipient ID is looked up as a workspace
                // user, and the pair is added to the workspace's failed alerts unless it is
                // already there.
                if (SARS.m_SendAlertResponce != null && SARS.m_SendAlertResponce.failedDocumentAlerts != null && SARS.m_SendAlertResponce.failedDocumentAlerts.Length > 0)
                {
                    AbstractWorkspace workspace = successfulyCompletd[0].Workspace;
                    foreach (FailedDocumentAlert failedDocAlert in SARS.m_SendAlertResponce.failedDocumentAlerts)
                    {
                        IDocument document = workspace.GetContentAsBusinessObject(failedDocAlert.DocumentId) as IDocument;
                        foreach (alertRecipient failedRecipient in failedDocAlert.alertRecipients)
                        {
                            IWorkspaceUser failedAlertRecipient = workspace.GetUserById(failedRecipient.Id);
                            KeyValuePair<IBusinessObject, IWorkspaceUser> failedAlertsPair = new KeyValuePair<IBusinessObject, IWorkspaceUser>(document, failedAlertRecipient);
                            if (workspace.GetFailedAlerts() == null || !workspace.GetFailedAlerts().Contains(failedAlertsPair))
                            {
                                workspace.AddFailedAlerts(new KeyValuePair<IBusinessObject, IWorkspaceUser>(document, failedAlertRecipient));
                            }
                        }
                    }
                }
                // Reached once the request has been sent, whether or not some alerts failed.
                alertsSentSuccessful = true;
            }
            return alertsSentSuccessful;
        }

        /// <summary>
        /// Treats two ID arrays as equal when they have the same length and every source ID appears
        /// somewhere in the destination, so order does not matter. For example, {1,2} and {2,1} are
        /// equal. The lists built in SendCustomAlertsToGroups hold no duplicates, so this amounts
        /// to set equality there.
        /// </summary>
        private bool IsDocumentIdsEqual(string[] source, string[] destination)
        {
            bool isEqual = true;
            if(source !=null && destination != null && source.Length == destination.Length)
            {
                for (int i = 0; i < source.Length ; i++)
                {
                    if(!destination.Contains(source[i]))
                    {
                        isEqual = false;
                        break;
                    }
                }
            }
            else if (source != destination)
            {
                isEqual = false;
            }
            return isEqual;
        }

        /// <summary>
        /// Fetches the workspace's alert text and maps it to the subject, message and alert type
        /// for the requested kind of document alert. A null workspace, or a reply without
        /// AlertText, gives back an empty DocumentAlertText. The shared requestPro keeps the
        /// workspace ID and alert type set here after the call. long.Parse throws if the workspace
        /// ID is not numeric.
        /// </summary>
        public DocumentAlertText GetDocumentAlertText(AbstractWorkspace workspace, DocumentAlertType documentAlertType)
        {
            DocumentAlertText alertText = new DocumentAlertText();
            if (workspace != null)
            {
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }
                GetAlertTextRequest getAlertText = new GetAlertTextRequest();
                requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
                // Bulk requests use the bulk alert type and also send the workspace name. Every
                // other kind asks for the NEW_UPDATE_PUBLICATION_COMMENT text.
                if (documentAlertType == DocumentAlertType.Bulk)
                {
                    requestPro.WorkspaceAlertType = BULK_DOCUMENT_ALERT;
                    getAlertText.WorkspaceName = workspace.getName();
                }
                else
                {
                    requestPro.WorkspaceAlertType = "NEW_UPDATE_PUBLICATION_COMMENT";
                }
                getAlertText.getAlertTextRequest(requestPro);

                GetAlertTextResponse GATR = m_communicator.Invoke(getAlertText) as GetAlertTextResponse;
                if (GATR != null && GATR.getAlertTextResponse != null && GATR.getAlertTextResponse.AlertText != null)
                {
                    // For each kind, the subject comes from the local resource string when custom
                    // alerts are off and from the server's custom subject when they are on. The
                    // message is always the server's custom note. Bulk and any other kind fall to
                    // the last branch.
                    if (documentAlertType == DocumentAlertType.Create)
                    {
                        if (!workspace.WorkspaceSettings.IsCustomAlertEnable)
                        {
                            alertText.DocumentAlertSubjectText = ILResources.GetString("Alert_ARC_Subject_Create_Doc");
                        }
                        else
                        {
                            alertText.DocumentAlertSubjectText = GATR.getAlertTextResponse.AlertText.CustomSubject;
                        }
                        alertText.DocumentAlertMessageText = GATR.getAlertTextResponse.AlertText.CustomNote;
                        alertText.WorkspaceAlertType = NEW_DOCUMENT_ALERT;
                    }
                    else if (documentAlertType == DocumentAlertType.Update)
                    {
                        if (!workspace.WorkspaceSettings.IsCustomAlertEnable)
                        {
                            alertText.DocumentAlertSubjectText = ILResources.GetString("Alert_ARC_Subject_Update_Doc");
                        }
                        else
                        {
                            alertText.DocumentAlertSubjectText = GATR.getAlertTextResponse.AlertText.CustomSubject;
                        }
                        alertText.DocumentAlertMessageText = GATR.getAlertTextResponse.AlertText.CustomNote;
                        alertText.WorkspaceAlertType = UPDATED_DOCUMENT_ALERT;
                    }
                    else
                    {
                        if (!workspace.WorkspaceSettings.IsCustomAlertEnable)
                        {
                            alertText.DocumentAlertSubjectText = ILResources.GetString("Alert_ARC_Subject_Create_Update_Docs");
                        }
                        else
                        {
                            alertText.DocumentAlertSubjectText = GATR.getAlertTextResponse.AlertText.CustomSubject;
                        }
                        alertText.DocumentAlertMessageText = GATR.getAlertTextResponse.AlertText.CustomNote;
                        alertText.WorkspaceAlertType = BULK_DOCUMENT_ALERT;
                    }
                }

            }
            return alertText;
        }

        /// <summary>
        /// Asks the server for the workspace's NEW_UPDATE_PUBLICATION_COMMENT alert text using the
        /// shared requestPro, creating it if needed. Returns null when the reply is not a
        /// GetAlertTextResponse.
        /// </summary>
        private GetAlertTextResponse GetCustomizeAlertText(string workspaceID, string alertType)
        {
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            GetAlertTextRequest getAlertText = new GetAlertTextRequest();
            requestPro.WorkspaceId = long.Parse(workspaceID);
            requestPro.WorkspaceAlertType = "NEW_UPDATE_PUBLICATION_COMMENT";
            getAlertText.getAlertTextRequest(requestPro);
            return m_communicator.Invoke(getAlertText) as GetAlertTextResponse;
        }

        /// <summary>
        /// Stores the caller's request properties in the shared requestPro field, then runs the
        /// single-argument overload.
        /// </summary>
        public List<ServerReport> workspaceAggregator(List<SyncCommand> SyncCommands,RequestProperty requestP)
        {
            requestPro = requestP;
            return workspaceAggregator(SyncCommands);
        }

        /// <summary>
        /// Sends all sync commands as one aggregated request and returns at most one ServerReport.
        /// It holds the server's responses on success, or the server's code and message on a
        /// failure reply. The list is empty when the reply has neither. Application errors other
        /// than session expiry are turned into a report and mark every command as failed, while
        /// session expiry is rethrown to the caller.
        /// </summary>
        public List<ServerReport> workspaceAggregator(List<SyncCommand> SyncCommands)
        {
            List<ServerReport> AggregatorResponses = new List<ServerReport>();
            AggregatorRequest ARequest = new AggregatorRequest();

            CommonUtilities.ValidateParameter("aggregator Method", SyncCommands);
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            string sessionRefreshId = String.Empty;
            ServerReport serverReport = new ServerReport(); // Object for Server
            try
            {
                //// Check session
                sessionRefreshId = Context.currentContext.User.StartRefreshSession();

                AggregatorReqestCreator aggregatorReqestCreator = new AggregatorReqestCreator();
                // The commands are marked in progress before the request is built, so they show as
                // running while the call is made.
                ChangeTaskToProgress(SyncCommands);
                requestPro = aggregatorReqestCreator.aggRequest(SyncCommands);
                ARequest.WorkSpaceId = workspaceID;
                ARequest.aggregatorRequest(requestPro);
                // Clearing the shared field makes the next method that needs requestPro create a
                // fresh one instead of reusing the aggregate request's properties.
                requestPro = null;
                AggregatorResponse aggregatorResponse = m_communicator.Invoke(ARequest) as AggregatorResponse;
                if (aggregatorResponse != null && aggregatorResponse.m_aggregatorResponse != null)// we got aggregator response
                {
                    serverReport.AggResponse = aggregatorResponse.m_aggregatorResponse.Responses;
                    AggregatorResponses.Add(serverReport);
                }
                else if (aggregatorResponse != null && aggregatorResponse.failureResponse != null && aggregatorResponse.failureResponse.m_status != null)
                {
                    serverReport.Code = aggregatorResponse.failureResponse.m_status.code;
                    serverReport.ErrorMessage = aggregatorResponse.failureResponse.m_status.message;
                    AggregatorResponses.Add(serverReport);
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex);
                if (ex is SessionExpiredException)
                {
                    //// if it SessionExpire exception we will throw to parents
                    throw ex;
                }
                else
                {
                    serverReport.Code = ex.ErrorCode;
                    serverReport.ErrorMessage = ex.Message;
                    AggregatorResponses.Add(serverReport);   // Binding Aggregator Report with Server Report
                    // Each non-null command is closed out as an error: end time, message and
                    // reason from the exception, the server error code when one exists, and
                    // progress 100, so it is not left showing as in progress.
                    if ((SyncCommands != null) && (SyncCommands.Count > 0))
                    {
                        foreach (SyncCommand element in SyncCommands)
                        {
                            if (element != null)
                            {
                                element.EndDateTime = System.DateTime.Now;
                                element.Message = ex.Message;
                                element.ErrorReason = ex.Message;
                                element.setStatus(SyncCommandStatus.Error);
                                if (!string.IsNullOrEmpty(ex.ErrorCode))
                                {
                                    // Setting the command's error code from the server
                                    element.WSBErrorCode = ex.ErrorCode;
                                }
                                element.Progress = 100;
                            }
                        }

                    }
                }
            }
            finally
            {
                // Stops the refresh only when StartRefreshSession returned an ID. This runs on
                // success, on a handled error and on the rethrown session expiry.
                if (!string.IsNullOrEmpty(sessionRefreshId))
                {
                    Context.currentContext.User.StopRefreshSession(sessionRefreshId);
                }
            }

            return AggregatorResponses;
        }

        //code to  Change pending or ready to in progress
        private void ChangeTaskToProgress(List<SyncCommand> SyncCommands)
        {
            // Every command gets the same start time and the InProgress status; a null entry in
            // the list would throw here.
            foreach (SyncCommand element in SyncCommands)
            {
                element.StartDateTime = System.DateTime.Now;
                element.setStatus(SyncCommandStatus.InProgress);
            }
        }

        /// <summary>
        /// Parses each reply string and uses the name of its root XML element to choose which
        /// response object is built. Each object then parses the same string itself. Output order
        /// follows input order, a root name not listed is skipped without an entry, and malformed
        /// XML throws from LoadXml and stops the whole batch.
        /// </summary>
        private List<ARCResponse> ExtractResponse(string[] responses)
        {
            List<ARCResponse> arcResponses = new List<ARCResponse>();

            foreach (string response in responses)
            {
                XmlDocument responseDoc = new XmlDocument();
                responseDoc.LoadXml(response);
                string innerResponse = responseDoc.DocumentElement.Name;
                switch (innerResponse)
                {
                    case "folderUpdateResponse":
                        UpdateFolderResponse updatedFolder = new UpdateFolderResponse();
                        updatedFolder.processResponseXML(response);
                        arcResponses.Add(updatedFolder);
                        break;
                    case "folderCreateResponse":
                        CreateFolderResponse createdFolder = new CreateFolderResponse();
                        createdFolder.processResponseXML(response);
                        arcResponses.Add(createdFolder);
                        break;
                    case "xmlWorkspaceContainedResponse":
                        ContentDeleteResponse deletedContent = new ContentDeleteResponse();
                        deletedContent.processResponseXML(response);
                        arcResponses.Add(deletedContent);
                        break;
                    case "documentCreateResponse":
                        CreateDocumentResponse documentCreateResponse = new CreateDocumentResponse();
                        documentCreateResponse.processResponseXML(response);
                        arcResponses.Add(documentCreateResponse);
                        break;
                    case "documentUpdateResponse":
                        UpdateDocumentResponse documentUpdateResponse = new UpdateDocumentResponse();
                        documentUpdateResponse.processResponseXML(response);
                        arcResponses.Add(documentUpdateResponse);
                        break;
                    case "movedContentResponse":
                        MoveContentResponse movedContentResponse = new MoveContentResponse();
                        movedContentResponse.processResponseXML(response);
                        arcResponses.Add(movedContentResponse);
                        break;
                    case "xmlResponse":
                        ErrorResponse errorResponse = new ErrorResponse();
                        errorResponse.processResponseXML(response);
                        // The error response also keeps the raw XML, unlike the other response
                        // types.
                        errorResponse.ResponseXML = response;
                        arcResponses.Add(errorResponse);
                        break;
                }
            }

            return arcResponses;
        }

    }
}
