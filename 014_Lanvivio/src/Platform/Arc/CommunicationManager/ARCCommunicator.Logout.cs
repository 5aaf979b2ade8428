/*
 * Sends workspace requests and IAM logout calls, and turns their results into ServerReport lists,
 * true/false results or SyncCommand status changes. Requests to the workspace service go through
 * the shared m_communicator. workspaceAggregator and CreateWorkspaceEntry share the requestPro
 * field: it is created when null, filled with the request payload and handed to a request object.
 * The folder and document mappers also write a workspace id into requestPro, so it must already
 * exist when they run. Most failures pass through ILCException.HandleException; session-expired
 * exceptions are rethrown to the caller, and other errors come back as reports, false results or
 * Failed commands. BulkFolderCreation splits long folder lists into batches of a configured size
 * before calling createFolderTree.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    #region Using Directive
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Security.Cryptography.X509Certificates;
    using System.Net;
    using System.Xml;
    using System.Xml.Serialization;
    using System.IO;
    using System.Resources;
    using System.Security;
    using System.Threading;
    using System.Net.Security;
    using System.Runtime.Remoting.Messaging;
    using System.Linq;
    using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Common.DataBase;
    using Lanvivio.Common.Job.FileSystem;
    using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
    using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Platform.SyncManager;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Common;
    using Lanvivio.Platform.Arc.CommunicationManager.Request;
    using Lanvivio.Platform.Arc.ObjectImpl;
    using Lanvivio.Platform.DispatchManager;
    #endregion


    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// this function will supply the aggregator request 
        /// to the communication manager to commmunicate with communication maneger this
        ///  will return the response from WS Lanvivio.Common.Utilities.Exceptions 
        /// </summary>
        /// <param name="SyncCommands">
        ///SyncCommands -the sync command is received by this API from the enging which
        ///is the collection of sync command whcih need to communcate with chanells
        /// </param>
        /// <returns>the response from web sevices </returns>
        public List<ServerReport> workspaceAggregator(List<SyncCommand> SyncCommands)
        {
            List<Response.SerializedRequestObject.request> requests = new List<Response.SerializedRequestObject.request>();
            List<ARCResponse> arcResponses = new List<ARCResponse>();
            // reportCollection holds at most one ServerReport. It stays empty when the response is
            // null or has neither an aggregator body nor a failure status.
            List<ServerReport> reportCollection = new List<ServerReport>();
            StringBuilder requestBuilder = new StringBuilder();
            AggregatorRequest aggregatorRequest = new AggregatorRequest();
            Response.SerializedRequestObject.aggregatorSerializeRequest reqObject = new Response.SerializedRequestObject.aggregatorSerializeRequest();
            Response.SerializedRequestObject.request requst = new Response.SerializedRequestObject.request();

            CommonUtilities.ValidateParameter("aggregator Method", SyncCommands);
            // This RequestProperty is replaced by the one aggRequest builds below, so this only
            // gives a non-null value until then.
            if (this.requestPro == null)
            {
                this.requestPro = new RequestProperty();
            }
            // report is created before the try so that the catch can fill in and return the same
            // object.
            ServerReport report = new ServerReport();
            try
            {
                AggregatorReqestCreator reqCreator = new AggregatorReqestCreator();
                // Commands are marked InProcess with a start time before the request is built, and
                // the catch below moves them to Failed if anything goes wrong. A null entry in the
                // list throws NullReferenceException here, which this method's catch does not
                // handle.
                ChangeTaskToProgress(SyncCommands);
                this.requestPro = reqCreator.aggRequest(SyncCommands);
                aggregatorRequest.WorkSpaceId = this.workspaceID;
                aggregatorRequest.aggregatorRequest(this.requestPro);
                // requestPro is cleared once it has been passed to aggregatorRequest, so a later
                // method that checks it for null creates a fresh RequestProperty instead of
                // reusing this payload.
                this.requestPro = null;
                // The as-cast gives null when Invoke returns anything other than an
                // AggregatorResponse, and the report list then stays empty.
                AggregatorResponse response = (m_communicator.Invoke(aggregatorRequest)) as AggregatorResponse;
                if (response != null && response.m_aggregatorResponse != null)
                {
                    report.AggResponse = response.m_aggregatorResponse.Responses;
                    reportCollection.Add(report);
                }
                else if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
                {
                    // A failure is reported only when its status object is present; a
                    // failureResponse without m_status also leaves the list empty.
                    report.Code = response.failureResponse.m_status.code;
                    report.ErrorMessage = response.failureResponse.m_status.message;
                    reportCollection.Add(report);
                }
            }
            catch (ILCBaseApplicationException exception)
            {
                #region Handling Session Expired Exception with in the functions.
                // The exception is logged first. A SessionExpiredException then goes on to the
                // caller, while every other application exception becomes a failed report. Only
                // ILCBaseApplicationException is caught here, so other exception types propagate
                // unchanged.
                ILCException.HandleException(exception);
                if (exception is SessionExpiredException)
                {
                    throw exception;
                }
                #endregion

                report.Code = exception.ErrorCode;
                report.ErrorMessage = exception.Message;
                reportCollection.Add(report);
                // Every non-null command gets the exception message in both Message and
                // ErrorReason and is marked Failed with progress 100. A command keeps its earlier
                // WSBErrorCode when the exception carries no code.
                if (SyncCommands != null && SyncCommands.Count > 0)
                {
                    foreach (SyncCommand syncCmd in SyncCommands)
                    {
                        if (syncCmd != null)
                        {
                            syncCmd.EndDateTime = DateTime.Now;
                            syncCmd.Message = exception.Message;
                            syncCmd.ErrorReason = exception.Message;
                            syncCmd.setStatus(SyncCommandStatus.Failed);
                            if (!string.IsNullOrEmpty(exception.ErrorCode))
                            {
                                syncCmd.WSBErrorCode = exception.ErrorCode;
                            }

                            syncCmd.Progress = 100;
                        }
                    }
                }
            }
            return reportCollection;
        }
        /// <summary>
        /// function for changing the status of the commmand to progress
        /// </summary>
        /// <param name="syncCommands">syncCommands -list of sync commands</param>
        private void ChangeTaskToProgress(List<SyncCommand> syncCommands)
        {
            // There is no null check here, so the list and each of its entries must be non-null.
            foreach (SyncCommand command in syncCommands)
            {
                command.StartDateTime = DateTime.Now;
                command.setStatus(SyncCommandStatus.InProcess);
            }
        }

        private List<ARCResponse> ExtractResponse(string[] responses)
        {
            // Each string is parsed as XML and dispatched on the name of its root element. A root
            // name not listed below is skipped, so the result can be shorter than the input.
            // Malformed XML makes LoadXml throw and ends the whole extraction, because nothing
            // here catches it.
            List<ARCResponse> arcResponses = new List<ARCResponse>();
            foreach (string response in responses)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(response);
                string responseKey = doc.DocumentElement.Name;
                switch (responseKey)
                {
                    case "folderUpdateResponse":
                        {
                            UpdateFolderResponse updateFolderResponse = new UpdateFolderResponse();
                            updateFolderResponse.processResponseXML(response);
                            arcResponses.Add(updateFolderResponse);
                        }
                        break;
                    case "folderCreateResponse":
                        {
                            CreateFolderResponse createfolderResponse = new CreateFolderResponse();
                            createfolderResponse.processResponseXML(response);
                            arcResponses.Add(createfolderResponse);
                        }
                        break;
                    case "xmlWorkspaceContainedResponse":
                        {
                            // A root named xmlWorkspaceContainedResponse is read as a
                            // ContentDeleteResponse.
                            ContentDeleteResponse deleteResponse = new ContentDeleteResponse();
                            deleteResponse.processResponseXML(response);
                            arcResponses.Add(deleteResponse);
                        }
                        break;
                    case "documentCreateResponse":
                        {
                            CreateDocumentResponse createResponse = new CreateDocumentResponse();
                            createResponse.processResponseXML(response);
                            arcResponses.Add(createResponse);
                        }
                        break;
                    case "documentUpdateResponse":
                        {
                            UpdateDocumentResponse updateResponse = new UpdateDocumentResponse();
                            updateResponse.processResponseXML(response);
                            arcResponses.Add(updateResponse);
                        }
                        break;
                    case "movedContentResponse":
                        {
                            MoveContentResponse moveResponse = new MoveContentResponse();
                            moveResponse.processResponseXML(response);
                            arcResponses.Add(moveResponse);
                        }
                        break;
                    case "xmlResponse":
                        {
                            // The raw XML is also kept on the ErrorResponse as ResponseXML, which
                            // HandleARCError later attaches to the logged exception as
                            // AdditionalInfo.
                            ErrorResponse error = new ErrorResponse();
                            error.processResponseXML(response);
                            error.ResponseXML = response;
                            arcResponses.Add(error);
                        }
                        break;
                }
            }
            return arcResponses;
        }

        /// <summary>
        /// This method do DELETE operation towards to IAM host for external application to logout.
        /// Example for Creating an HttpWebRequest object:
        /// "DELETE <IAM_HOST>/v3/apis/il-iam/logout" 
        /// Request content:  
        /// NA
        /// </summary>
        /// <returns>bool: if it is done successfully return true, othewise return false</returns>
        public bool IAMExternalAppLogout(string accessToken, string connectSid)
        {
            // Returns true only when IAM_HOST is set, at least one credential is non-empty and the
            // DELETE answers with one of the listed status codes. Every other path, including any
            // exception, returns false.
            bool status = false;
            HttpWebRequest webRequestToExternalApp = null;

            try
            {
                string IAMHost = BusinessConfiguration.GetConfigurationValue("IAM_HOST");

                // ServicePointManager.SecurityProtocol is process-wide, so this setting applies to
                // every later HTTPS connection in the process, not just to this request.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                if (!string.IsNullOrEmpty(IAMHost))
                {
                    if (!string.IsNullOrEmpty(connectSid) || !string.IsNullOrEmpty(accessToken))
                    {
                        WebProxy currentWebProxy = null;
                        // The proxy resolved from the PAC file and proxy settings is cached in
                        // externalAppWebProxy for later calls. When DoProxyCheck returns null,
                        // nothing is cached, the check runs again on the next call, and this
                        // request uses the system proxy.
                        if (this.externalAppWebProxy == null)
                        {
                            currentWebProxy = new ProxyTestUtility.ProxyInfo().DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL),
                                                                   BusinessConfiguration.GetProxySettingConfigValue(PROXYIP),
                                                                   BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE),
                                                                   BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE),
                                                                   string.Empty, string.Empty
                                                                   );
                            this.externalAppWebProxy = currentWebProxy;
                        }
                        else
                        {
                            currentWebProxy = this.externalAppWebProxy;
                        }
                        // The configured host is joined with the logout path by plain string
                        // formatting, with nothing added or trimmed.
                        webRequestToExternalApp = WebRequest.Create(string.Format("{0}/v3/apis/il-iam/logout", IAMHost)) as HttpWebRequest;

                        if (currentWebProxy != null)
                        {
                            webRequestToExternalApp.Proxy = currentWebProxy;
                        }
                        else
                        {
                            webRequestToExternalApp.Proxy = WebRequest.GetSystemWebProxy();
                        }

                        webRequestToExternalApp.Method = "DELETE";
                        // Timeout is in milliseconds, so 100000 allows 100 seconds. KeepAlive
                        // false closes the connection after this single request.
                        webRequestToExternalApp.Timeout = 100000;
                        webRequestToExternalApp.KeepAlive = false;
                        webRequestToExternalApp.Headers.Add(HttpRequestHeader.AcceptEncoding, "application/json");
                        // Only one credential is sent: the connect.sid cookie is used when
                        // present, and the bearer token only when no session id is given. A header
                        // string in "Name: value" form is split into name and value by
                        // WebHeaderCollection.Add.
                        if (!string.IsNullOrEmpty(connectSid))
                        {
                            webRequestToExternalApp.Headers.Add("Cookie: connect.sid=" + connectSid);
                        }
                        else if (!string.IsNullOrEmpty(accessToken))
                        {
                            webRequestToExternalApp.Headers.Add("Authorization: Bearer " + accessToken);
                        }
                        // GetResponse throws a WebException for error statuses such as 401 or 500.
                        // Those cases reach the catch and return false without getting to the
                        // status check.
                        using (HttpWebResponse WebResponse = (HttpWebResponse)webRequestToExternalApp.GetResponse())
                        {
                            if (WebResponse != null)
                            {
                                // Any status in this list, all drawn from the 1xx, 2xx and 3xx
                                // ranges, counts as a successful logout. Other codes that arrive
                                // without an exception leave status false.
                                if (WebResponse.StatusCode == HttpStatusCode.OK
                                || WebResponse.StatusCode == HttpStatusCode.Accepted
                                || WebResponse.StatusCode == HttpStatusCode.Continue
                                || WebResponse.StatusCode == HttpStatusCode.Created
                                || WebResponse.StatusCode == HttpStatusCode.NoContent
                                || WebResponse.StatusCode == HttpStatusCode.Found
                                || WebResponse.StatusCode == HttpStatusCode.MovedPermanently
                                || WebResponse.StatusCode == HttpStatusCode.NonAuthoritativeInformation
                                || WebResponse.StatusCode == HttpStatusCode.PartialContent
                                || WebResponse.StatusCode == HttpStatusCode.Found
                                || WebResponse.StatusCode == HttpStatusCode.TemporaryRedirect
                                || WebResponse.StatusCode == HttpStatusCode.SeeOther
                                || WebResponse.StatusCode == HttpStatusCode.ResetContent
                                || WebResponse.StatusCode == HttpStatusCode.SeeOther
                                || WebResponse.StatusCode == HttpStatusCode.TemporaryRedirect
                                || WebResponse.StatusCode == HttpStatusCode.Unused
                                )
                                {
                                    status = true;
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // The exception is logged and swallowed, so callers get false for a network error
                // just as they do for a missing host or missing credentials.
                ILCException.HandleException(ex);
                status = false;
            }

            return status;
        }


        /// <summary>
        /// This method do DELETE operation towards to IAM host to logout the current session.
        /// </summary>
        /// <returns>bool: if it is done successfully return true, othewise return false</returns>
        public bool iamLogout()
        {
            // Sends the same DELETE as IAMExternalAppLogout, but takes the credentials and the
            // proxy from Context.currentContext instead of from parameters and the cached
            // externalAppWebProxy.
            bool status = false;
            HttpWebRequest webRequestObject = null;
            try
            {
                string IAMHost = BusinessConfiguration.GetConfigurationValue("IAM_HOST");

                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                string connectSid = string.Empty;
                string accessToken = string.Empty;
                // Without a current context or client session, both credentials stay empty, no
                // request is sent and the method returns false.
                if (Context.currentContext != null && Context.currentContext.ClientSession != null)
                {
                    connectSid = Context.currentContext.ClientSession.getConnectSid();
                    accessToken = Context.currentContext.ClientSession.getIAMAccessToken();
                }

                if (!string.IsNullOrEmpty(IAMHost))
                {
                    if (!string.IsNullOrEmpty(connectSid) || !string.IsNullOrEmpty(accessToken))
                    {
                        webRequestObject = WebRequest.Create(string.Format("{0}/v3/apis/il-iam/logout", IAMHost)) as HttpWebRequest;
                        // The context's CurrentProxy is assigned even if it is null, in which case
                        // HttpWebRequest connects without a proxy. The system proxy is used only
                        // when the context or its Proxy object is missing.
                        if (Context.currentContext != null && Context.currentContext.Proxy != null)
                        {
                            webRequestObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                        }
                        else
                        {
                            webRequestObject.Proxy = WebRequest.GetSystemWebProxy();
                        }

                        webRequestObject.Method = "DELETE";
                        webRequestObject.Timeout = 100000;
                        webRequestObject.KeepAlive = false;
                        webRequestObject.Headers.Add(HttpRequestHeader.AcceptEncoding, "application/json");
                        if (!string.IsNullOrEmpty(connectSid))
                        {
                            webRequestObject.Headers.Add("Cookie: connect.sid=" + connectSid);
                        }
                        else if (!string.IsNullOrEmpty(accessToken))
                        {
                            webRequestObject.Headers.Add("Authorization: Bearer " + accessToken);
                        }
                        using (HttpWebResponse WebResponse = (HttpWebResponse)webRequestObject.GetResponse())
                        {
                            if (WebResponse != null)
                            {
                                if (WebResponse.StatusCode == HttpStatusCode.OK
                                || WebResponse.StatusCode == HttpStatusCode.Accepted
                                || WebResponse.StatusCode == HttpStatusCode.Continue
                                || WebResponse.StatusCode == HttpStatusCode.Created
                                || WebResponse.StatusCode == HttpStatusCode.NoContent
                                || WebResponse.StatusCode == HttpStatusCode.Found
                                || WebResponse.StatusCode == HttpStatusCode.MovedPermanently
                                || WebResponse.StatusCode == HttpStatusCode.NonAuthoritativeInformation
                                || WebResponse.StatusCode == HttpStatusCode.PartialContent
                                || WebResponse.StatusCode == HttpStatusCode.Found
                                || WebResponse.StatusCode == HttpStatusCode.TemporaryRedirect
                                || WebResponse.StatusCode == HttpStatusCode.SeeOther
                                || WebResponse.StatusCode == HttpStatusCode.ResetContent
                                || WebResponse.StatusCode == HttpStatusCode.SeeOther
                                || WebResponse.StatusCode == HttpStatusCode.TemporaryRedirect
                                || WebResponse.StatusCode == HttpStatusCode.Unused
                                )
                                {
                                    status = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                status = false;
            }

            return status;
        }



        /// <summary>
        /// this method will foward the logout request to communication manager and 
        /// retrieves the response 
        /// </summary>
        /// <returns></returns>
        public bool logout()
        {
            // state becomes true after a clean server logout or when the session had already
            // expired; every other outcome leaves it false.
            bool state = false;
            try
            {
                LogoutRequest request = new LogoutRequest();
                request.PrepareLogout();
                // The direct cast throws InvalidCastException if Invoke returns another response
                // type; that exception lands in the general catch and the method returns false.
                GetLogoutResponse response = (GetLogoutResponse)m_communicator.Invoke(request);
                // A failure status with a non-empty message becomes a WSBCommunicationException
                // whose ErrorCode combines the code and subcode through ConvertWSBErrorCode. It is
                // logged here and again by whichever catch below matches it. A failure with an
                // empty message passes neither this check nor the success check, so the method
                // returns false.
                if (response != null
                    && response.failureResponse != null
                    && response.failureResponse.m_status != null
                    && !string.IsNullOrEmpty(response.failureResponse.m_status.message))
                {
                    WSBCommunicationException exception = new WSBCommunicationException(response.failureResponse.m_status.message);
                    string wsbErrCode = response.failureResponse.m_status.code;
                    string wsbErrSubcode = response.failureResponse.m_status.subcode;
                    exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsbErrCode, wsbErrSubcode, ErrorCodeDestination.Both);
                    ILCException.HandleException(exception);
                    throw exception;
                }
                if (response != null && response.failureResponse == null)
                {
                    // The cached asset-location entries are cleared only after a successful
                    // logout; a failed attempt keeps them.
                    if (CommonUtilities.assetLocationInfoDictionary != null
                        && CommonUtilities.assetLocationInfoDictionary.Count() > 0)
                    {
                        CommonUtilities.assetLocationInfoDictionary.Clear();
                    }
                    state = true;
                }
            }
            catch (ILCBaseApplicationException exBase)
            {
                ILCException.HandleException(exBase, LogMessageType.SYSTEM);
                // An expired session counts as logged out, so a SessionExpiredException makes the
                // method return true instead of propagating.
                if (exBase is SessionExpiredException)
                {
                    state = true;
                }
            }
            catch (ThreadAbortException threadEx)
            {
                // The runtime raises a ThreadAbortException again at the end of this catch, so
                // after logging, the abort still reaches the caller.
                ILCException.HandleException(threadEx);
                ILCLogging.HandleLogging(string.Concat("Exiting Method with Exception - ARCCommunicator.GetUserId() at :", DateTime.Now), LogMessageType.DEBUG, LogMessagePriority.LOW);
            }
            catch (Exception ex)
            {
                // Any other exception, such as a cast failure or an error raised by Invoke, is
                // logged at SYSTEM level and false is returned.
                ILCException.HandleException(ex, LogMessageType.SYSTEM);
                ILCLogging.HandleLogging(string.Concat("Exiting Method with Exception - ARCCommunicator.GetUserId() ", DateTime.Now), LogMessageType.DEBUG, LogMessagePriority.LOW);

            }
            return state;
        }

        /// <summary>
        /// to set the state of command currently it use wehter to set for document update
        /// </summary>
        /// <param name="sufc"></param>
        /// <param name="arcRespone"></param>
        /// <param name="commAction"></param>
        /// <returns></returns>
        private List<ARCResponse> SetCommandStatus(ref SyncCommand sufc, ARCResponse arcRespone, communicationAction commAction)
        {
            // Only the five actions listed below change the command's status. For any other action
            // the status is left as it was and an empty list is returned, though EndDateTime is
            // still stamped.
            List<ARCResponse> arcResponses = new List<ARCResponse>();


            switch (commAction)
            {
                case communicationAction.UpdateDoc:
                case communicationAction.DeleteDoc:
                case communicationAction.DeleteFolder:
                case communicationAction.UpdateFolder:
                case communicationAction.ServiceResultAggregator:
                    // All five actions are judged as an UpdateDocumentResponse. A response of any
                    // other type marks the command Failed with progress 100 and is still returned
                    // in the list.
                    UpdateDocumentResponse docUpdateObj = arcRespone as UpdateDocumentResponse;
                    if (docUpdateObj == null)
                    {
                        sufc.setStatus(SyncCommandStatus.Failed);
                        sufc.Progress = 100;
                        arcResponses.Add(arcRespone);
                    }
                    else
                    {
                        // The status code string is parsed as an integer, mapped by
                        // HttpStatusCodeParser and compared with 200. A mapped value of 200
                        // completes the command and anything else fails it; either way progress
                        // ends at 100. A non-numeric code makes Int32.Parse throw FormatException
                        // out of this method.
                        if ((int)HttpStatusCodeParser.ResponseStatus(Int32.Parse(docUpdateObj.m_updateDocumentResponse.Status.code)) == 200)
                        {
                            sufc.setStatus(SyncCommandStatus.Completed);
                            sufc.Progress = 100;
                        }
                        else
                        {
                            sufc.setStatus(SyncCommandStatus.Failed);
                            sufc.Progress = 100;
                        }
                        arcResponses.Add(docUpdateObj);
                    }
                    break;
                default:
                    break;
            }
            sufc.EndDateTime = DateTime.Now;
            return arcResponses;
        }

        /// <summary>
        /// This API was written to implement a behaviour where we can accept or cancel  a workspace terms
        /// </summary>
        /// <param name="workspaceUri"></param>
        public void acceptWorkspaceAgreement(string workspaceUri)
        {
            // Passes true, so the entry request carries AcceptSplash "T".
            CreateWorkspaceEntry(workspaceUri, true);
        }

        public void CancelWorkspaceAgreement(string workspaceUri)
        {
            // Sends the same entry request as acceptWorkspaceAgreement, but with AcceptSplash "F".
            CreateWorkspaceEntry(workspaceUri, false);
        }
        /// <summary>
        ///  Private method to Create posting object having Action has AcceptSplash
        ///  with respect to workspaceId.
        /// </summary>
        /// <param name="workspaceUri"> Workspace URI</param>
        /// <param name="isAcceptSplash"> True see if Request have AcceptSplash</param>
        private void CreateWorkspaceEntry(String workspaceUri, bool isAcceptSplash)
        {
            // requestPro must exist because its Xml is set below; unlike in workspaceAggregator,
            // it is not cleared afterwards.
            if (this.requestPro == null)
            {
                this.requestPro = new RequestProperty();
            }
            CreateWorkspaceEntryResponse createWorkspaceEntryObj = null;
            string wsbErrCode = string.Empty;
            string wsbErrSubcode = string.Empty;
            WorkspaceEntryRequest enrty = new WorkspaceEntryRequest();
            String workspace_Id = String.Empty;
            // The workspace id is the second dot-separated part of the URI; for example "ws.42.x"
            // gives "42". A non-empty URI without a dot throws IndexOutOfRangeException on the
            // next line, outside the try, and that exception reaches the caller. An empty URI
            // leaves workspace_Id empty and AcceptSplash unset.
            if (!String.IsNullOrEmpty(workspaceUri))
            {
                workspace_Id = workspaceUri.Split('.')[1].ToString();
                if (isAcceptSplash) { enrty.AcceptSplash = "T"; } else { enrty.AcceptSplash = "F"; }
            }
            try
            {
                // An empty or non-numeric id throws FormatException here. The last catch logs it
                // and the method returns without sending any request.
                long workspaceId = long.Parse(workspace_Id);
                String xml = SerializeToXml(enrty, enrty.GetType());
                this.requestPro.Xml = xml;
                CreateWorkspaceEntryRequest CreateWrkSpaceEntryReq = new CreateWorkspaceEntryRequest(workspaceId, requestPro);
                createWorkspaceEntryObj = (m_communicator.Invoke(CreateWrkSpaceEntryReq)) as CreateWorkspaceEntryResponse;
                // A failure response is logged and thrown as a WSBCommunicationException, which
                // leaves the method only if it matches one of the types rethrown by the catch
                // below. m_status must be present; otherwise the resulting NullReferenceException
                // is logged by the general catch.
                if (createWorkspaceEntryObj != null && createWorkspaceEntryObj.failureResponse != null)
                {
                    WSBCommunicationException exception = new WSBCommunicationException(createWorkspaceEntryObj.failureResponse.m_status.message);
                    wsbErrCode = createWorkspaceEntryObj.failureResponse.m_status.code;
                    wsbErrSubcode = createWorkspaceEntryObj.failureResponse.m_status.subcode;
                    exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsbErrCode, wsbErrSubcode, ErrorCodeDestination.Both);
                    ILCException.HandleException(exception);
                    throw exception;
                }
            }
            catch (ILCBaseApplicationException exBase)
            {
                ILCException.HandleException(exBase, LogMessageType.SYSTEM);
                #region "Exception Handling"
                // Only session-expired, permission and web-service communication errors reach the
                // caller. Other application exceptions are logged and the method returns normally.
                if (exBase is SessionExpiredException ||
                    exBase is PermissionException ||
                    exBase is WebServiceCommunicationException)
                {
                    throw exBase;
                }
                #endregion
            }
            catch (ThreadAbortException threadEx)
            {
                // The runtime raises the ThreadAbortException again once this catch finishes, so
                // the abort still propagates after logging.
                ILCException.HandleException(threadEx);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.SYSTEM);
            }
        }

        private void logInfo(string message)
        {
            // The current time is appended directly after the message text, with no separator
            // added.
            ILCLogging.HandleLogging(message + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.MEDIUM);
        }

        private object MapActualSerializableFolderObject(AbstractFolder aFolders, communicationAction action)
        {
            string xml = string.Empty;
            // Wraps exactly one mapped folder in a one-element array. Mapping also writes the
            // folder's workspace id into requestPro, so requestPro must be non-null when this
            // runs.
            FolderUpdateRequest folderRequest = new FolderUpdateRequest();
            folder[] serializedFolders = new folder[1];
            int i = 0;
            serializedFolders[i] = mapBusinessWithSerialize(aFolders);
            folderRequest.folders = serializedFolders;
            return folderRequest;


        }

        private folder mapBusinessWithSerialize(AbstractBusinessObject aFolder)
        {
            // aFolder must be an MnAFolder; for any other type the as-cast gives null and the
            // first property read throws NullReferenceException.
            MnAFolder folder = aFolder as MnAFolder;
            Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.folder serilizedFolder = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.folder();
            serilizedFolder.Name = folder.ILname;
            serilizedFolder.Id = folder.CurrentID;
            serilizedFolder.IndexingDisabled = folder.Indexer.IndexingDisabled;
            serilizedFolder.ParentID = folder.ParentID;
            serilizedFolder.Version = folder.Version;
            // The workspace id string is parsed as Int64 into the shared requestPro, which must
            // already exist; a non-numeric id throws FormatException.
            this.requestPro.WorkspaceId = Int64.Parse(folder.Workspace.getWorkSpaceID());
            return serilizedFolder;
        }

        private object MapActualSerializableDocumentObject(List<AbstractDocument> adocuments)
        {
            // The array is sized to the input count and filled in input order, and an empty list
            // returns an empty array. Each element must be an MnADocument, or the property reads
            // throw NullReferenceException.
            document[] docs = new document[adocuments.Count];
            int count = 0;
            foreach (AbstractDocument doc in adocuments)
            {
                MnADocument mdoc = doc as MnADocument;
                Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document serDoc = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document();
                serDoc.m_name = mdoc.ILtitle;
                serDoc.m_id = mdoc.CurrentID;
                serDoc.m_orderNumber = mdoc.ILorderNumber;
                serDoc.m_parentId = mdoc.ParentID;
                serDoc.m_version = mdoc.Version;
                docs[count] = serDoc;
                // WorkspaceId is overwritten for every document, so when documents come from
                // several workspaces, the id of the last one remains.
                this.requestPro.WorkspaceId = Int64.Parse(mdoc.Workspace.getWorkSpaceID());
                count++;
            }
            return docs;
        }

        private void HandleARCError(ARCResponse p_arcResponse)
        {
            // Logs the failure's status message and code, with the raw response XML as
            // AdditionalInfo, at SYSTEM level without throwing. failureResponse, m_status and
            // ResponseXML must all be non-null.
            ILCException.HandleException(new Lanvivio.Common.Utilities.WSBException.CustomException.ARCCommunicationExceptionException(p_arcResponse.failureResponse.m_status.message) { ErrorCode = p_arcResponse.failureResponse.m_status.code, AdditionalInfo = p_arcResponse.ResponseXML.ToString() }, LogMessageType.SYSTEM);
        }

        public List<ServerReport> BulkFolderCreation(List<SyncCreateFolderCommand> syncFolderCmds)
        {
            List<ServerReport> serverReport = new List<ServerReport>();
            // batchSize stays 0 when FolderTreeBatchSize is missing or not an integer, and a value
            // of 0 or below turns batching off.
            int batchSize = 0;
            string batchSizeStr = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue("FolderTreeBatchSize");
            if (!string.IsNullOrEmpty(batchSizeStr))
            {
                Int32.TryParse(batchSizeStr, out batchSize);
            }

            if (batchSize > 0)
            {
                // Batching is used only when the list is longer than one batch. For example, 25
                // commands with a batch size of 10 give the ranges (0,10), (10,10) and (20,5),
                // which are sent to createFolderTree one after another in input order.
                if (syncFolderCmds.Count > 0 && syncFolderCmds.Count > batchSize)
                {
                    List<List<SyncCreateFolderCommand>> breadthFirstTraversalCollection = new List<List<SyncCreateFolderCommand>>();
                    for (int i = 0; i < syncFolderCmds.Count;)
                    {
                        breadthFirstTraversalCollection.Add(syncFolderCmds.GetRange(i, Math.Min(batchSize, syncFolderCmds.Count - i)));
                        i = i + batchSize;
                    }

                    if (breadthFirstTraversalCollection.Count > 0)
                    {
                        foreach (List<SyncCreateFolderCommand> bfs in breadthFirstTraversalCollection)
                        {
                            // Each batch's reports are appended in batch order. An empty result
                            // from one batch adds nothing and does not stop the batches after it.
                            List<ServerReport> serverReportTemp = createFolderTree(bfs);
                            if (serverReportTemp.Count > 0)
                            {
                                serverReport.AddRange(serverReportTemp);
                            }
                        }
                    }
                }
                else
                {
                    // A list no longer than one batch, including an empty list, goes to
                    // createFolderTree in a single call.
                    serverReport = createFolderTree(syncFolderCmds);
                }
            }
            else
            {
                serverReport = createFolderTree(syncFolderCmds);
            }
            return serverReport;
        }
    }

}
