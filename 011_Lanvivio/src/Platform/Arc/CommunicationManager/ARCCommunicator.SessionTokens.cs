/*
 * Wraps several server calls for the communicator: fetching a workspace's entry agreement and its
 * optional splash image, checking that a URL answers, reporting a failed download-domain ping,
 * getting permanent and temporary session tokens, reading the session timeout, and listing a
 * batch's package ids. Each call builds a request object, fills it through a RequestProperty,
 * sends it with m_communicator.Invoke and casts the reply to the expected response type. A failed
 * cast gives null, so each method checks for null before reading fields. Most methods log errors
 * and return a default value, and rethrow only session-expiry and web-service communication
 * errors. The two session-token methods also write the server's session timeout into
 * Context.currentContext.User, but only when no timeout is stored there yet.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Net;
using System.IO;
using HighSpeedFileTransfer;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Communicator;
using Lanvivio.Communicator.ARC;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using ProxyTestUtility;
using SerializedResponseObject = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// Communication class that handles communication for all ARC Communications.
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Returns WorkspaceAgreementData
        /// </summary>
        /// <param name="workspace">Workspace</param>
        /// <returns>WorkspaceAgreementData</returns>
        public WorkspaceAgreementData GetWorkspaceAgreement(AbstractWorkspace workspace)
        {
            // Stays null unless the server returns at least one splash entry, so null means there
            // is no agreement to show or the call failed.
            WorkspaceAgreementData workspaceAgreementData = null;
            string sCode = string.Empty;
            string sSubCode = string.Empty;

            string sFailureMessage = string.Empty;
            string sOtherFailureMessage = string.Empty;

            // requestPro is a class field created on first use and reused by later calls, so any
            // values left on it by other methods go out with this request too.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            try
            {
                // Int64.Parse throws FormatException for a workspace id that is not numeric; the
                // general catch below logs it and the method returns null.
                GetNeedToAcceptWorkspaceAgreementRequest req = new GetNeedToAcceptWorkspaceAgreementRequest(Int64.Parse(workspace.getWorkSpaceID()), requestPro);
                GetNeedToAcceptWorkspaceAgreementResponse agreementResponse = m_communicator.Invoke(req) as GetNeedToAcceptWorkspaceAgreementResponse;

                // A failure reply is turned into a WSBCommunicationException whose error code maps
                // the server's code and subcode to ILC codes. The exception is passed to the
                // handler but not thrown here, so the caller still gets null.
                if (agreementResponse != null && agreementResponse.failureResponse != null)
                {
                    WSBCommunicationException wsbException = null;
                    wsbException = new WSBCommunicationException(agreementResponse.failureResponse.m_status.message);
                    sCode = agreementResponse.failureResponse.m_status.code;
                    sSubCode = agreementResponse.failureResponse.m_status.subcode;

                    wsbException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(sCode, sSubCode, ErrorCodeDestination.ILC);

                    ILCException.HandleException(wsbException);
                }
                else if (agreementResponse != null && agreementResponse.getWorkspaceEntryResponse != null && agreementResponse.getWorkspaceEntryResponse.Splash != null && agreementResponse.getWorkspaceEntryResponse.Splash.Length > 0)
                {
                    workspaceAgreementData = new WorkspaceAgreementData();

                    #region Retrieve splash text
                    SerializedResponseObject.Splash splash = null; 
                    // With one entry there is nothing to choose between, so the content
                    // declaration lookup below, which costs another call, is skipped.
                    if (agreementResponse.getWorkspaceEntryResponse.Splash.Length == 1)
                    {
                        splash = agreementResponse.getWorkspaceEntryResponse.Splash[0];
                    }
                    else if (agreementResponse.getWorkspaceEntryResponse.Splash.Length > 1)
                    {
                        // Private is the default type. It is switched to public only when the
                        // declaration is IsPublic or NoAnswer, so a null declaration or any other
                        // answer keeps private.
                        string splashTypeToRetrieve = SPLASH_TYPE_PRIVATE;
                        ContentDeclarationDetails contentDeclarationDetails = this.GetContentDeclaration(workspace);
                        if (contentDeclarationDetails != null)
                        {
                            if (contentDeclarationDetails.ContentDeclaration == UserPvPDeclaration.IsPublic || contentDeclarationDetails.ContentDeclaration == UserPvPDeclaration.NoAnswer)
                            {
                                splashTypeToRetrieve = SPLASH_TYPE_PUBLIC;
                            }
                        }

                        foreach (SerializedResponseObject.Splash splashValue in agreementResponse.getWorkspaceEntryResponse.Splash)
                        {
                            // The type match ignores case, and the first matching entry wins. For
                            // example, with entries of types "PUBLIC" and "private" and a private
                            // declaration, the second entry is used.
                            if (string.Compare(splashValue.SplashType, splashTypeToRetrieve, true) == 0)
                            {
                                splash = splashValue;
                                break;
                            }
                        }

                        // When no entry has the wanted type, the first entry is used, so several
                        // entries always yield a splash.
                        if (splash == null)
                        {
                            splash = agreementResponse.getWorkspaceEntryResponse.Splash[0];
                        }
                    }
                    #endregion

                    if (splash != null)
                    {
                        workspaceAgreementData.SplashButtonTitle = splash.AcceptText;
                        workspaceAgreementData.SplashText = splash.SplashText;
                        workspaceAgreementData.SplashUrl = splash.SplashUrl;

                        // The image is fetched only when HasImage is "T", in either case;
                        // otherwise SplashImage stays unset.
                        if (string.Compare(splash.HasImage, "T", true) == 0)   // T return that Image is available for download
                        {
                            // The image request gets its own RequestProperty carrying just the
                            // workspace id, instead of the shared requestPro.
                            RequestProperty splashImageRequestProperty = new RequestProperty();
                            splashImageRequestProperty.WorkspaceId = Int64.Parse(workspace.getWorkSpaceID());
                            GetWorkspaceSplashImageRequest splashImageRequest = new GetWorkspaceSplashImageRequest();
                            splashImageRequest.getWorkspaceSplashImage(splashImageRequestProperty);

                            GetWorkspaceSplashImageResponse workspaceSplashImageResponse = m_communicator.Invoke(splashImageRequest) as GetWorkspaceSplashImageResponse;
                            try
                            {
                                if (workspaceSplashImageResponse != null && workspaceSplashImageResponse.DataStream != null)
                                {
                                    using (MemoryStream imageData = new MemoryStream())
                                    {
                                        byte[] bytes = new byte[1024];
                                        // read starts at 1 so the loop runs at least once. The
                                        // loop copies the stream in 1024-byte blocks until Read
                                        // returns 0 at the end of the stream. For example, 2500
                                        // bytes arrive as reads of up to 1024 bytes each, and the
                                        // final 0 ends the loop. A zero-length Write is harmless.
                                        int read = 1;
                                        while (read > 0)
                                        {
                                            read = workspaceSplashImageResponse.DataStream.Read(bytes, 0, bytes.Length);
                                            imageData.Write(bytes, 0, read);
                                        }

                                        workspaceAgreementData.SplashImage = imageData.ToArray();
                                    }
                                }
                            }
                            finally
                            {
                                // The finally block closes the data stream, then the underlying
                                // internal response, then disposes the response object, even if
                                // reading failed. Setting DataStream to null keeps later code from
                                // reading a closed stream.
                                if (workspaceSplashImageResponse != null && workspaceSplashImageResponse.DataStream != null)
                                {
                                    workspaceSplashImageResponse.DataStream.Close();
                                    workspaceSplashImageResponse.DataStream = null;
                                }
                                if (workspaceSplashImageResponse != null && workspaceSplashImageResponse.InternalResponse != null)
                                {
                                    workspaceSplashImageResponse.InternalResponse.Close();
                                }
                                if (workspaceSplashImageResponse != null)
                                {
                                    workspaceSplashImageResponse.Dispose();
                                }

                            }

                        }
                    }
                }
            }
            catch (ILCBaseApplicationException appEx)
            {
                ILCException.HandleException(appEx, LogMessageType.Error);
                // Session expiry, permission and web-service communication errors are passed on to
                // the caller. Any other application error is logged, and the method returns
                // whatever agreement data was built before the failure, which can be null or
                // partly filled.
                if (appEx is SessionExpiredException || appEx is PermissionException || appEx is WebServiceCommunicationException)
                {
                    throw appEx;
                }
                else
                {
                    string sErrorCode = appEx.ErrorCode;

                    sOtherFailureMessage = appEx.Message;
                }

            }
            catch (ThreadAbortException tax)
            {
                ILCException.HandleException(tax);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.Error);
                sOtherFailureMessage = e.Message;
            }

            return workspaceAgreementData;
        }

        /// <summary>
        /// Returns true only when a GET to the URL comes back with status 200 OK. A null or empty
        /// URL returns false without making a request.
        /// </summary>
        public bool PingURL(string urlToPing, WebProxy webProxy)
        {
            HttpWebRequest httpWebRequest = null;
            HttpWebResponse response = null;
            bool isDownloadDomainValid = false;
            try
            {
                if (!string.IsNullOrEmpty(urlToPing))
                {
                    httpWebRequest = WebRequest.Create(urlToPing) as HttpWebRequest;
                    // A null proxy leaves the request's default proxy setting in place.
                    if (webProxy != null)
                    {
                        httpWebRequest.Proxy = webProxy;
                    }
                    httpWebRequest.Method = "GET";
                    // GetResponse throws WebException for error statuses such as 404 or 500, so
                    // those cases reach the catch below. A success code other than 200, such as
                    // 204, returns normally but still gives false.
                    response = httpWebRequest.GetResponse() as HttpWebResponse;
                    isDownloadDomainValid = (response.StatusCode == HttpStatusCode.OK);
                }
            }
            catch (WebException webException)
            {
                ILCException.HandleException(webException);
                // The flag starts as false, so every exception path returns false whatever its
                // status. These assignments only state that for the listed connection failures.
                if (webException.Status == WebExceptionStatus.ConnectFailure || webException.Status == WebExceptionStatus.ConnectionClosed || webException.Status == WebExceptionStatus.Timeout)
                {
                    isDownloadDomainValid = false;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                isDownloadDomainValid = false;
            }
            finally
            {
                // The response is closed in finally so its connection is released whether or not
                // the status check succeeded.
                if (response != null)
                {
                    response.Close();
                }
            }
            return isDownloadDomainValid;

        }

        /// <summary>
        /// Sends the ping-check failure report through a GetUserIdRequest set up by
        /// ReportDownloadDomainPingCheckFailure. Returns true when the server answers without a
        /// failure message.
        /// </summary>
        public bool ReportDownloadDomainPingFailure()
        {
            bool success = false;
            try
            {
                GetUserIdRequest getUserIdRequestObj = new GetUserIdRequest();
                RequestProperty requestProp = new RequestProperty();
                getUserIdRequestObj.ReportDownloadDomainPingCheckFailure(requestProp);

                GetUserIdResponse getUserIdResponse = m_communicator.Invoke(getUserIdRequestObj) as GetUserIdResponse;

                // A reply with no message in its failure status counts as success, even if
                // failureResponse itself is present.
                if (getUserIdResponse == null || (getUserIdResponse.failureResponse != null
                    && getUserIdResponse.failureResponse.m_status != null && !string.IsNullOrEmpty(getUserIdResponse.failureResponse.m_status.message)))
                {
                    string sCodeForWSB;
                    string SubCodeForWSB;


                    // The server's code and subcode are mapped to an ILC error code before the
                    // exception is logged and thrown. The throw is handled by whichever catch
                    // below matches its type.
                    WSBCommunicationException wsbEx = new WSBCommunicationException(getUserIdResponse.failureResponse.m_status.message);
                    sCodeForWSB = getUserIdResponse.failureResponse.m_status.code;
                    SubCodeForWSB = getUserIdResponse.failureResponse.m_status.subcode;
                    wsbEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(sCodeForWSB, SubCodeForWSB, ErrorCodeDestination.ILC);
                    ILCException.HandleException(wsbEx);
                    throw wsbEx;
                }
                // Reached only when neither Invoke nor the failure check threw, so success stays
                // false on every exception path.
                success = true;

            }
            catch (ILCBaseApplicationException ilcAppEx)
            {
                ILCException.HandleException(ilcAppEx, LogMessageType.Error);
                // Only session expiry and web-service communication errors are rethrown here.
                // Unlike GetWorkspaceAgreement, a permission error is logged and turns into a
                // false result.
                if (ilcAppEx is SessionExpiredException || ilcAppEx is WebServiceCommunicationException)
                {
                    throw ilcAppEx;
                }
                else
                {
                    ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.ReportDownloadDomainPingFailure() at :" + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Low);
                }

            }
            catch (ThreadAbortException tax)
            {
                ILCException.HandleException(tax);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.ReportDownloadDomainPingFailure() at :" + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Low);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.Error);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.ReportDownloadDomainPingFailure() " + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Low);
            }

            return success;
        }

        /// <summary>
        /// Asks the server for a user id with GenerateSessionToken set and returns the SessionToken
        /// from the authenticated user. Returns an empty string when no authenticated user comes
        /// back or when the error is swallowed.
        /// </summary>
        public string GetSessionToken()
        {
            string globalSessionID = string.Empty;
            try
            {
                GetUserIdRequest reqUser = new GetUserIdRequest();
                reqUser.GenerateSessionToken = true;
                RequestProperty requestProp = new RequestProperty();
                reqUser.getUserIdRequest(requestProp);
                GetUserIdResponse resUser = m_communicator.Invoke(reqUser) as GetUserIdResponse;

                if (resUser != null && resUser.m_UserIdResponce != null && resUser.m_UserIdResponce.AuthenticatedUserId != null)
                {
                    globalSessionID = resUser.m_UserIdResponce.AuthenticatedUserId.SessionToken;

                    // A timeout already stored in the user context is never overwritten, so the
                    // first successful call that carries a timeout decides it.
                    if (!Context.currentContext.User.SessionTimeout.HasValue)
                    {
                        if (!string.IsNullOrEmpty(resUser.m_UserIdResponce.AuthenticatedUserId.SessionTimeout))
                        {
                            int timeout = 0;
                            // TryParse leaves timeout at 0 when the text is not a number, so a
                            // value such as "abc" or "-5" becomes the 60 default, while "30" is
                            // stored as 30.
                            int.TryParse(resUser.m_UserIdResponce.AuthenticatedUserId.SessionTimeout, out timeout);
                            if (timeout <= 0)
                            {
                                timeout = 60;
                            }
                            Context.currentContext.User.SessionTimeout = timeout;
                        }
                    }
                }
                else if (resUser != null && resUser.failureResponse != null && resUser.failureResponse.m_status != null && !string.IsNullOrEmpty(resUser.failureResponse.m_status.message))
                {
                    string sCodeForWSB;
                    string SubCodeForWSB;


                    WSBCommunicationException wsbEx = new WSBCommunicationException(resUser.failureResponse.m_status.message);
                    sCodeForWSB = resUser.failureResponse.m_status.code;
                    SubCodeForWSB = resUser.failureResponse.m_status.subcode;
                    wsbEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(sCodeForWSB, SubCodeForWSB, ErrorCodeDestination.ILC);
                    ILCException.HandleException(wsbEx);
                    throw wsbEx;
                }
            }
            catch (ILCBaseApplicationException ilcAppEx)
            {
                ILCException.HandleException(ilcAppEx, LogMessageType.Error);

                // The thrown WSBCommunicationException is rethrown only if it is one of these two
                // types; otherwise it is logged and the empty token is returned.
                if (ilcAppEx is SessionExpiredException || ilcAppEx is WebServiceCommunicationException)
                {
                    throw ilcAppEx;
                }
                else
                {
                    ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetSessionToken() at :" + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Low);
                }

            }
            catch (ThreadAbortException tax)
            {
                ILCException.HandleException(tax);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetSessionToken() at :" + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Low);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.Error);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetSessionToken() " + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Low);
            }

            return globalSessionID;
        }

        /// <summary>
        /// Fetches a temporary session token. Returns an empty string when the reply, any of its
        /// nested objects, or the token itself is missing or empty. Unlike the other calls here, it
        /// does not inspect failureResponse.
        /// </summary>
        public string GetTempSessionToken()
        {
            string tempSessionToken = string.Empty;
            try
            {
                GetTempSessionTokenRequest requestObj = new GetTempSessionTokenRequest();
                RequestProperty requestProp = new RequestProperty();
                requestObj.getTempSessionTokenRequest(requestProp);
                GetTempSessionTokenResponse responseObj = m_communicator.Invoke(requestObj) as GetTempSessionTokenResponse;

                // Each link of the reply chain is checked before the token is read, so a partial
                // reply gives an empty result instead of an exception.
                if (responseObj != null && responseObj.m_TempSessionTokenGetResponse != null && responseObj.m_TempSessionTokenGetResponse.TempSessionToken != null && !string.IsNullOrEmpty(responseObj.m_TempSessionTokenGetResponse.TempSessionToken.SessionToken))
                {
                    tempSessionToken = responseObj.m_TempSessionTokenGetResponse.TempSessionToken.SessionToken;
                }
            }
            catch (ILCBaseApplicationException ilcAppEx)
            {
                ILCException.HandleException(ilcAppEx, LogMessageType.Error);

                if (ilcAppEx is SessionExpiredException || ilcAppEx is WebServiceCommunicationException)
                {
                    throw ilcAppEx;
                }
                else
                {
                    ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetTempSessionToken() at :" + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Low);
                }
            }
            catch (ThreadAbortException tax)
            {
                ILCException.HandleException(tax);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetTempSessionToken() at :" + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Low);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.Error);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetTempSessionToken() " + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Low);
            }

            return tempSessionToken;
        }

        /// <summary>
        /// Reads the session timeout from a user id request and returns it without storing it in
        /// the user context. The result is 60 when the server gives no value, a non-numeric value,
        /// a value of 0 or less, or when the error is swallowed.
        /// </summary>
        public int GetSessionTimeout()
        {
            int sessionTimeout = 60;//default time. R3 session timmeout is optional hence if not value found this default value would be taken

            try
            {
                GetUserIdRequest UserIdRequest = new GetUserIdRequest();
                RequestProperty requestProp = new RequestProperty();
                UserIdRequest.getUserIdRequest(requestProp);


                GetUserIdResponse UserIdResponse = m_communicator.Invoke(UserIdRequest) as GetUserIdResponse;

                if (UserIdResponse != null && UserIdResponse.m_UserIdResponce != null && UserIdResponse.m_UserIdResponce.AuthenticatedUserId != null && !string.IsNullOrEmpty(UserIdResponse.m_UserIdResponce.AuthenticatedUserId.SessionTimeout))
                {
                    // TryParse writes 0 into sessionTimeout when it fails, which overwrites the 60
                    // default. The check below puts 60 back.
                    int.TryParse(UserIdResponse.m_UserIdResponce.AuthenticatedUserId.SessionTimeout, out sessionTimeout);
                    if (sessionTimeout <= 0)
                    {
                        sessionTimeout = 60;//default time. R3 session timmeout is optional hence if not value found this default value would be taken
                    }
                }
                else if (UserIdResponse != null && UserIdResponse.failureResponse != null && UserIdResponse.failureResponse.m_status != null && !string.IsNullOrEmpty(UserIdResponse.failureResponse.m_status.message))
                {
                    string sCodeForWSB;
                    string SubCodeForWSB;


                    WSBCommunicationException wsbEx = new WSBCommunicationException(UserIdResponse.failureResponse.m_status.message);
                    sCodeForWSB = UserIdResponse.failureResponse.m_status.code;
                    SubCodeForWSB = UserIdResponse.failureResponse.m_status.subcode;
                    wsbEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(sCodeForWSB, SubCodeForWSB, ErrorCodeDestination.ILC);
                    ILCException.HandleException(wsbEx);

                    throw wsbEx;
                }
            }
            catch (ILCBaseApplicationException ilcAppEx)
            {
                ILCException.HandleException(ilcAppEx, LogMessageType.Error);
                if (ilcAppEx is SessionExpiredException || ilcAppEx is WebServiceCommunicationException)
                {
                    throw ilcAppEx;
                }
                else
                {
                    ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetSessionTimeout() at :" + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Low);
                }

            }
            catch (ThreadAbortException tax)
            {
                ILCException.HandleException(tax);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetSessionTimeout() at :" + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Low);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.Error);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetSessionTimeout() " + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Low);
            }

            return sessionTimeout;
        }

        /// <summary>
        /// Exchanges a temporary session token for a Sessions object that holds the global session
        /// id and, when present, the CSF token. The request goes through a proxy built from the
        /// configured proxy settings. An empty Sessions object is returned when the server gives no
        /// authenticated user.
        /// </summary>
        public Sessions GetSessionToken(string tempSessionToken)
        {
            ILCLogging.HandleLogging("Entering Method - ARCCommunicator.GetSessionToken(string tempSessionToken) at :" + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Low);
            Sessions sessions = new Sessions();

            try
            {
                GetUserIdRequest UserIdRequest = new GetUserIdRequest();

                ProxyInfo proxyInfo = new ProxyInfo();
                // The proxy is worked out from four configuration values, the PAC file URL, proxy
                // IP and two authentication types, with empty strings for the last two arguments.
                // It is then wrapped in a WProxy whose CurrentProxy goes on the request.
                WebProxy webproxy = proxyInfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), string.Empty, string.Empty);
                WProxy wproxy = new WProxy()
                {
                    CurrentProxy = webproxy
                };
                UserIdRequest.Proxy = wproxy.CurrentProxy;
                // The temporary token must be set before getUserIdRequest builds the request from
                // requestProp.
                UserIdRequest.TempSessionToken = tempSessionToken;

                RequestProperty requestProp = new RequestProperty();

                UserIdRequest.getUserIdRequest(requestProp);
                GetUserIdResponse resUser = m_communicator.Invoke(UserIdRequest) as GetUserIdResponse;

                if (resUser != null && resUser.m_UserIdResponce != null && resUser.m_UserIdResponce.AuthenticatedUserId != null)
                {
                    sessions.globalSessionID = resUser.m_UserIdResponce.AuthenticatedUserId.GlobalSessionId;

                    // An empty CSF token is not copied, so csfToken keeps whatever value a new
                    // Sessions object has.
                    if (!string.IsNullOrEmpty(resUser.m_UserIdResponce.AuthenticatedUserId.CsfToken))
                    {
                        sessions.csfToken = resUser.m_UserIdResponce.AuthenticatedUserId.CsfToken;
                    }
                    // As in GetSessionToken(), the user context timeout is written only once, and
                    // a missing, non-numeric or non-positive value becomes 60.
                    if (!Context.currentContext.User.SessionTimeout.HasValue)
                    {
                        if (!string.IsNullOrEmpty(resUser.m_UserIdResponce.AuthenticatedUserId.SessionTimeout))
                        {
                            int timeout = 0;
                            int.TryParse(resUser.m_UserIdResponce.AuthenticatedUserId.SessionTimeout, out timeout);
                            if (timeout <= 0)
                            {
                                timeout = 60;
                            }
                            Context.currentContext.User.SessionTimeout = timeout;
                        }
                    }

                }
            }
            catch (ILCBaseApplicationException ilcAppEx)
            {
                ILCException.HandleException(ilcAppEx, LogMessageType.Error);

                // Only web-service communication errors are rethrown. Session expiry is not
                // rethrown; instead the session fields are cleared to empty strings, so the caller
                // gets a Sessions object with no usable ids.
                if (ilcAppEx is WebServiceCommunicationException)
                {
                    throw ilcAppEx;
                }
                else if (ilcAppEx is SessionExpiredException)
                {
                    //#298132 - Do not generate session token again when session expired.
                    sessions.globalSessionID = "";
                    sessions.connectsid = "";
                    sessions.iamToken = "";
                }
                else
                {
                    ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetSessionToken(string tempSessionToken) at :" + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Low);
                }

            }
            catch (ThreadAbortException tax)
            {
                ILCException.HandleException(tax);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetSessionToken(string tempSessionToken)  at :" + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Low);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.Error);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetSessionToken(string tempSessionToken)  " + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Low);
            }
            // The exit log includes the returned global session id, which is empty when no
            // authenticated user came back or session expiry cleared it.
            ILCLogging.HandleLogging("Exiting Method - ARCCommunicator.GetSessionToken(string tempSessionToken) with retVal: " + sessions.globalSessionID + " at :" + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Low);
            return sessions;
        }

        /// <summary>
        /// R3.2 CR-AddILCtoBatchPackage, this method calls webservice and will return the icl package ids of the batch
        /// </summary>
        /// <param name="batchId">current Batch Id</param>
        /// <param name="workspaceId">current workspace ID</param>
        /// <returns></returns>
        public List<string> GetBatchDetails(string batchId, string workspaceId)
        {
            // When the ilcPackageDetails field already holds a list, that list is returned as is,
            // with no request and no regard to the batchId or workspaceId passed in. This method
            // reads the field but never assigns it.
            if (ilcPackageDetails != null)
            {
                return ilcPackageDetails;
            }
            List<string> iclPackageIdList = new List<string>();
            // Unlike the other calls in this class, nothing here is wrapped in try/catch, so
            // exceptions from Invoke propagate to the caller.
            GetBatchDetailsRequest getBatchDetailsRequestObj = new GetBatchDetailsRequest();
            getBatchDetailsRequestObj.WorkspaceId = workspaceId;
            getBatchDetailsRequestObj.BatchId = batchId;

            getBatchDetailsRequestObj.getBatchDetailsRequest();
            GetDocumentResponse getBatchDetailsResponse = m_communicator.Invoke(getBatchDetailsRequestObj) as GetDocumentResponse;

            // The ids are collected only when the status and the document array are present. Any
            // missing link gives an empty list rather than null. The status content itself is not
            // checked, so a reply with a failure status but documents still returns their ids.
            if (getBatchDetailsResponse != null && getBatchDetailsResponse.m_getBatchItemResponse != null && getBatchDetailsResponse.m_getBatchItemResponse.m_status != null && getBatchDetailsResponse.m_getBatchItemResponse.contentList != null && getBatchDetailsResponse.m_getBatchItemResponse.contentList.document != null)
            {
                // Ids are added in the order the server returns the documents. Duplicates are
                // kept.
                for (int i = 0; i <= getBatchDetailsResponse.m_getBatchItemResponse.contentList.document.Length - 1; i++)
                {
                    iclPackageIdList.Add(getBatchDetailsResponse.m_getBatchItemResponse.contentList.document[i].Id);
                }
            }
            return iclPackageIdList;
        }
        /// <summary>
        ///Returns the workspace from a <see cref=" AbstractWorkspace"/> given the workspaceId.
        /// </summary>
        /// <param name="workspaceList">List of workspace </param>
        /// <param name="workspaceId">Id of the workspace to be matched.</param>
        /// <returns>workspaceId</returns>
        private AbstractWorkspace GetWorkspaceFromList(AbstractWorkspace[] workspaceList, string workspaceId)
        {
            AbstractWorkspace workspace = null;
            // A null or empty list, or a null or empty id, returns null without searching.
            if (workspaceList != null && workspaceList.Length > 0 && !string.IsNullOrEmpty(workspaceId))
            {
                foreach (var item in workspaceList)
                {
                    // Only the requested id is trimmed, and the comparison is exact and
                    // case-sensitive. For example, " 42 " matches a workspace whose id is "42",
                    // but a workspace id of "42 " would not match. The first match in the array
                    // wins.
                    if (item.getWorkSpaceID() == workspaceId.Trim())
                    {
                        workspace = item;
                        break;
                    }
                }
            }
            return workspace;
        }
    }

}
