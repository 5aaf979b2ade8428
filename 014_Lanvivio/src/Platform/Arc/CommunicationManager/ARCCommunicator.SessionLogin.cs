/*
 * Sets up ARC client sessions and reads workspace data for the signed-in user. The two
 * loginWithSession overloads detect a proxy, fill in a User, build an ArcSession from the session
 * ID and IAM tokens, and bind all three together in a Context. The temporary-session overload
 * first swaps the temporary ID for a global one, using a communicator taken from a dummy
 * workspace. RefreshIAMAccessToken and DownloadWorkspaceWithComments read Context.currentContext
 * for the session, user and proxy. The workspace listing calls share the lazily created requestPro
 * and send their requests through m_communicator. A workspace download fetches folders and
 * documents on two threads, waits for both, then fills the workspace and links its smart folders
 * to documents.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Platform.Arc.EntityObject;
using System.Xml;
using Lanvivio.Common;
using lanvivio.filetransferlib;
using Lanvivio.CryptFileHandling;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.CommBranch;
using Lanvivio.CommBranch.IlSecureDataFormat;
using System.Globalization;
using System.Threading;
using System.IO;
using System.Net;
using ProxyTestUtility;
using Lanvivio.Platform.Arc.SessionManager;
using Lanvivio.OneStreamDataFormat;
using Lanvivio.Common.Utilities.Serialization;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.Utilities.WSBException.CustomException.FmcException;
using Lanvivio.ItemOverflow;
using Lanvivio.Platform.TimeZoneConvertor;
using Lanvivio.Platform.Arc.CommunicationManager.FMC;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Communicator.Common.SerializedClass.SerializedRequestObject;
using Newtonsoft.Json;
using System.Linq;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;

using Newtonsoft.Json.Linq;


namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator: ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        # region Session
        /*ARC COMMUNICATOR*/
        public ISession loginWithSession(string sessionId, string iamToken, string connectSid, string iamAccessToken, string iamRefreshToken, bool isRealSession, bool endOtherSessions, string csfToken, ref User user, ref WProxy proxy)
        {
            // Builds and binds a client context from session identifiers obtained elsewhere. Every
            // failure inside the try block goes to ILCException.HandleException, and the method
            // then returns whatever session was assigned. That is null unless the ArcSession
            // construction was reached. The ref parameters are replaced: proxy gets a new WProxy
            // once the proxy check returns, and user is created through the factory only when the
            // caller passes null.
            ILCLogging.HandleLogging("Entering Method - ARCCommunicator.loginWithSession at :" + DateTime.Now, LogMessageType.Error, LogMessagePriority.LOW); //Leave this.
            ArcSession session = null;

            try
            {
                // A temporary session ID is exchanged for the real global session. The new ID and
                // tokens are written to ConnectionParameters before the proxy and user-data calls
                // below. The ArcSession built at the end uses the refreshed ID and tokens.
                if (!isRealSession)
                {
                    ILCLogging.HandleLogging("Get Actual Session From Temp Session at :" + DateTime.Now, LogMessageType.Error, LogMessagePriority.LOW); //Leave this.
                    // When GetDummyArcWorkspace returns null, no exchange takes place, and the
                    // temporary ID and the caller's tokens are kept unchanged for the rest of the
                    // login.
                    AbstractWorkspace dummyWorkspace = GetDummyArcWorkspace();
                    if (dummyWorkspace != null)
                    {
                        ICommunicator impl = dummyWorkspace.getCommunicator();
                        ILCLogging.HandleLogging("Get Actual Session From Temp Session(got communicator object) :" + DateTime.Now, LogMessageType.Error, LogMessagePriority.LOW); //Leave this.
                        ILCLogging.HandleLogging("arcCommunicator is  " + (impl != null ? "Not null" : "Null") + ":" + DateTime.Now, LogMessageType.Error, LogMessagePriority.LOW); //Leave this.
                        ILCLogging.HandleLogging("sessionId is  " + (string.IsNullOrEmpty(sessionId) ? "empty" : "set") + ":" + DateTime.Now, LogMessageType.Error, LogMessagePriority.LOW); //Leave this.
                        // A failed exchange is logged and swallowed, so login continues with the
                        // temporary ID and original tokens instead of aborting.
                        try
                        {
                            ILCLogging.HandleLogging("calling GetSessionToken- started :" + DateTime.Now, LogMessageType.Error, LogMessagePriority.LOW); //Leave this.
                            Sessions newSession = impl.GetSessionToken(sessionId);
                            ILCLogging.HandleLogging("calling GetSessionToken- ended :" + DateTime.Now, LogMessageType.Error, LogMessagePriority.LOW); //Leave this.
                            // Each local is reassigned together with its ConnectionParameters
                            // counterpart, so both always hold the same value afterwards. For
                            // example, a temporary ID exchanged for global ID G leaves both
                            // sessionId and ConnectionParameters.SessionId equal to G.
                            sessionId = newSession.globalSessionID;
                            ConnectionParameters.SessionId = sessionId;
                            ConnectionParameters.IAM_Token = iamToken = newSession.iamToken;
                            ConnectionParameters.Connect_Sid = connectSid = newSession.connectsid;

                            ConnectionParameters.IAM_Access_Token = iamAccessToken = newSession.iamAccessToken;
                            ConnectionParameters.IAM_Refresh_Token = iamRefreshToken = newSession.iamRefreshToken;
                        }
                        catch (Exception ex)
                        {
                            ILCLogging.HandleLogging(ex.Message + "###############" + ex.StackTrace, LogMessageType.Exception, LogMessagePriority.HIGH);
                        }
                    }
                    ILCLogging.HandleLogging("Get Actual Session From Temp Session with sessiong id:" + (string.IsNullOrEmpty(sessionId) ? "empty" : "set") + " at :" + DateTime.Now, LogMessageType.Error, LogMessagePriority.LOW); //Leave this.
                }

                // Proxy detection reads the PAC file URL, the proxy IP and two authentication
                // settings from the proxy configuration. The null test that follows allows for no
                // proxy being detected, but the WProxy wrapper is created either way.
                WebProxy webProxy = new ProxyInfo().DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), string.Empty, string.Empty);
                proxy = new WProxy();
                proxy.CurrentProxy = webProxy;

                // proxy was just assigned, so only CurrentProxy can be missing here.
                // Maintenance-mode handling is given a proxy only when one was actually detected.
                if (proxy != null && proxy.CurrentProxy != null)
                {
                    MaintenanceModeUtility.Instance.SetProxy(proxy.CurrentProxy);
                }

                // The ArcServerURL setting is used as a composite format string, with the URL
                // scheme as argument 0 and the ARC host name as argument 1. The result is reduced
                // to a domain name before it is passed to setConnectedTo.
                string connectedTo = string.Format(BusinessConfiguration.GetConfigurationValue("ArcServerURL"), BusinessConfiguration.GetConfigurationValue("URLScheme"), BusinessConfiguration.GetConfigurationValue("ArcHostName"));
                WorkspaceUserDetails userdata = null;
                ICommunicator impl1 = null;
                AbstractWorkspace arcWorkspace = GetDummyArcWorkspace();
                if (arcWorkspace != null)
                {
                    impl1 = arcWorkspace.getCommunicator();
                }
                if (impl1 != null)
                {
                    // GetUserData is called with an empty string here, whereas the
                    // credential-based overload passes the user's email.
                    userdata = impl1.GetUserData("");
                }
                ILCLogging.HandleLogging(" impl.getUserData completed :" + DateTime.Now, LogMessageType.Error, LogMessagePriority.LOW); //Leave this.
                if (user == null)
                {
                    user = factory.createUser();
                }

                user.setNetWorkStatus(NetWorkStatus.Default);
                ILCLogging.HandleLogging("setNetWorkStatus completed : " + DateTime.Now, LogMessageType.Error, LogMessagePriority.LOW); //Leave this.
                // userName falls back to an empty string when no user data came back. The later
                // setName call therefore leaves the name as the returned email, or empty when
                // there was no data.
                string userName = userdata != null ? userdata.EmailId : string.Empty;
                if (userdata != null)
                {
                    // User URIs are the urn:Lanvivio:USER. prefix followed by the server user ID;
                    // for example, user ID 42 gives urn:Lanvivio:USER.42.
                    user.SetUserURI("urn:Lanvivio:USER." + userdata.UserID);
                    user.setName(userdata.EmailId);
                    user.FirstName = userdata.FirstName;
                    user.LastName = userdata.LastName;
                }
                user.setName(userName);
                user.setConnectedTo(CommonUtilities.GetDomainNameFromURL(connectedTo));
                ILCLogging.HandleLogging("Exiting Method - ArcCommunicator.loginWithSession at :" + DateTime.Now, LogMessageType.Error, LogMessagePriority.LOW); //Leave this.
                session = new ArcSession(sessionId, iamToken, connectSid, iamAccessToken, iamRefreshToken);
                // The CSF token is attached only when it is non-empty; a null or empty value
                // leaves the session without one.
                if (!string.IsNullOrEmpty(csfToken))
                {
                    session.setCsfToken(csfToken);
                }
                Context context = new Context(session, user, proxy);
                // Binding is the last step. An exception before the ArcSession is created skips it
                // and leads to a null return. An exception after that point still returns the
                // created session, even though the context was not bound.
                context.bind();
            }
            catch (Exception ex)
            {
                // Exceptions are handled here and not rethrown, so callers must treat a null
                // return as a failed login.
                ILCException.HandleException(ex, LogMessageType.Exception);
            }
            return session;
        }

        /// <summary>
        /// Exchanges the bound session's IAM refresh token for a new access and refresh token pair
        /// by posting to the OAuth token endpoint on the IAM host. Item1 is the access token and
        /// Item2 the new refresh token. It returns null when IAM_HOST or the refresh token is
        /// missing, when the response is empty or has no data, or when either returned token is
        /// empty. Exceptions are handled and swallowed, except that an HTTP 401 reply becomes a
        /// SessionExpiredException.
        /// </summary>
        public Tuple<string, string> RefreshIAMAccessToken()
        {
            Tuple<string, string> refreshedTuple = null;
            try
            {
                string iamHost = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
                // ServicePointManager.SecurityProtocol is process-wide, so enabling TLS 1.0, 1.1
                // and 1.2 here affects every later HttpWebRequest in the process, not just this
                // one.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                string refreshToken = string.Empty;
                // Without a bound context or client session, the refresh token stays empty and no
                // request is sent.
                if (Context.currentContext != null && Context.currentContext.ClientSession != null)
                {
                    refreshToken = Context.currentContext.ClientSession.getIAMRefreshToken();
                }

                if (!string.IsNullOrEmpty(iamHost) && !string.IsNullOrEmpty(refreshToken))
                {
                    // The refresh token travels in the query string, while the JSON body written
                    // below only names the grant type.
                    HttpWebRequest httpWebRequest = WebRequest.Create(string.Format("{0}/v3/apis/il-iam/oauth/token?refresh_token={1}", iamHost, refreshToken)) as HttpWebRequest;

                    // The request uses the proxy from the bound context when there is one, and the
                    // system proxy otherwise. If the context's WProxy holds no CurrentProxy, the
                    // request gets a null proxy, which means a direct connection rather than the
                    // system proxy.
                    if (Context.currentContext != null && Context.currentContext.Proxy != null)
                    {
                        httpWebRequest.Proxy = Context.currentContext.Proxy.CurrentProxy;
                    }
                    else
                    {
                        httpWebRequest.Proxy = WebRequest.GetSystemWebProxy();
                    }

                    httpWebRequest.Method = WebRequestMethods.Http.Post;
                    httpWebRequest.Accept = "application/json";
                    httpWebRequest.ContentType = "application/json";
                    httpWebRequest.KeepAlive = false;
                    // The timeout is in milliseconds, so 100000 means 100 seconds for this single
                    // request.
                    httpWebRequest.Timeout = 100000;
                    // Disposing the writer closes the request stream, and that must happen before
                    // GetResponse is called.
                    using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        string postData = "{\"data\":{\"grant_type\":\"refresh_token\"}}";
                        streamWriter.Write(postData);
                    }

                    // The last-request time is updated before the response is read, so a call that
                    // then fails or times out still counts as activity.
                    SessionInactivityHelper.UpdateLastRequestTime();
                    using (HttpWebResponse webResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                    {
                        using (StreamReader streamReader = new StreamReader(webResponse.GetResponseStream()))
                        {
                            string responseFromServer = streamReader.ReadToEnd();
                            if (!string.IsNullOrEmpty(responseFromServer))
                            {
                                // JObject.Parse throws on malformed JSON, which ends in the catch
                                // block and a null result. For example,
                                // {"data":{"accessToken":"a","refreshToken":"r"}} returns
                                // ("a","r"). If refreshToken is absent, the cast yields null and
                                // nothing is returned.
                                JObject jResult = JObject.Parse(responseFromServer);
                                if (jResult["data"] != null)
                                {
                                    string accessToken = (string)jResult["data"]["accessToken"];
                                    string newRefreshToken = (string)jResult["data"]["refreshToken"];
                                    if (!string.IsNullOrEmpty(accessToken) && !string.IsNullOrEmpty(newRefreshToken))
                                    {
                                        refreshedTuple = new Tuple<string, string>(accessToken, newRefreshToken);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged first. Only a WebException carrying an HTTP 401 response
                // becomes a SessionExpiredException; every other failure results in a null return.
                ILCException.HandleException(ex);
                var webException = ex as WebException;
                if (webException != null)
                {
                    // webException.Response is null when no reply arrived. The using block and the
                    // as-cast both tolerate that, so such failures fall through to the null
                    // return.
                    using (var errResp = webException.Response)
                    {
                        HttpWebResponse httpErrResp = errResp as HttpWebResponse;
                        if (httpErrResp != null && httpErrResp.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            throw new SessionExpiredException("Session Expired");
                        }
                    }
                }
            }

            return refreshedTuple;
        }

        /// <summary>
        /// Prepares a proxy and an anonymous user without creating a session or binding a context.
        /// The user gets an empty name and the domain taken from the configured ARC server URL.
        /// Unlike the login methods, it does not hand the proxy to MaintenanceModeUtility and has
        /// no exception handling, so proxy-check and configuration failures reach the caller.
        /// </summary>
        public void PublicSystemAccess(ref User user, ref WProxy proxy)
        {
            WebProxy webProxy = new ProxyInfo().DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), string.Empty, string.Empty);
            proxy = new WProxy();
            proxy.CurrentProxy = webProxy;

            if (user == null)
            {
                user = factory.createUser();
            }
            user.setNetWorkStatus(NetWorkStatus.Default);
            string connectedTo = string.Format(BusinessConfiguration.GetConfigurationValue("ArcServerURL"), BusinessConfiguration.GetConfigurationValue("URLScheme"), BusinessConfiguration.GetConfigurationValue("ArcHostName"));
            user.setName("");
            user.setConnectedTo(CommonUtilities.GetDomainNameFromURL(connectedTo));
        }

        public ISession AuthenticateUser(Credential cred, bool endOtherSessions, ref User user, ref WProxy proxy)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /*ARC COMMUNICATOR*/
        public ISession loginWithSession(Credential cred, Sessions sessions, ref User user, ref WProxy proxy)
        {
            // Builds the client context from a Sessions object plus the user's credential. Unlike
            // the temporary-session overload, the context is bound before the user-data and flags
            // requests are made. The session is assigned before binding, so a failure in a later
            // step is handled and the created session is still returned.
            ILCLogging.HandleLogging("Entering Method - ARCCommunicator.loginWithSession at :" + DateTime.Now, LogMessageType.Error, LogMessagePriority.LOW); //Leave this.
            ArcSession session = null;
            try
            {
                WebProxy webProxy = new ProxyInfo().DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), string.Empty, string.Empty);
                proxy = new WProxy();
                proxy.CurrentProxy = webProxy;

                if (proxy != null && proxy.CurrentProxy != null)
                {
                    MaintenanceModeUtility.Instance.SetProxy(proxy.CurrentProxy);
                }
                string connectedTo = string.Format(BusinessConfiguration.GetConfigurationValue("ArcServerURL"), BusinessConfiguration.GetConfigurationValue("URLScheme"), BusinessConfiguration.GetConfigurationValue("ArcHostName"));
                if (user == null)
                {
                    user = factory.createUser();
                }
                user.setNetWorkStatus(NetWorkStatus.Default);
                // No token exchange happens here: all five values are taken from the Sessions
                // object exactly as given.
                session = new ArcSession(sessions.globalSessionID, sessions.iamToken, sessions.connectsid, sessions.iamAccessToken, sessions.iamRefreshToken);
                Context context = new Context(session, user, proxy);
                context.bind();

                WorkspaceUserDetails userdata = null;
                ICommunicator impl = null;
                AbstractWorkspace arcWorkspace = GetDummyArcWorkspace();
                if (arcWorkspace != null)
                {
                    impl = arcWorkspace.getCommunicator();
                }
                // User data is looked up by the credential's email. If none comes back, the email
                // itself becomes the user's name, and no URI or first and last names are set.
                if (impl != null)
                    userdata = impl.GetUserData(cred.Email);

                if (userdata != null)
                {
                    user.SetUserURI("urn:Lanvivio:USER." + userdata.UserID);
                    user.setName(userdata.EmailId);
                    user.FirstName = userdata.FirstName;
                    user.LastName = userdata.LastName;
                }
                else
                    user.setName(cred.Email);
                user.setConnectedTo(CommonUtilities.GetDomainNameFromURL(connectedTo));

                // GetFlags runs last, after the context is bound and the user is filled in. Any
                // exception it raises is handled below, and the created session is still returned.
                impl.GetFlags();
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Exception);
            }
            return session;
        }
        # endregion
        # region Get Admin Workspaces
        /// <summary>
        /// A trimmed security level of exactly "1" counts as unsecured and every other value as
        /// secured. For example, " 1 " gives false, while "2" or "01" gives true. The argument must
        /// be non-null because Trim is called on it; getWorkspaces checks for null or empty before
        /// calling.
        /// </summary>
        private bool IsWorkspaceSecured(string wsSecurityLevel)
        {
            bool isSecure = false;            
            if (wsSecurityLevel.Trim() != "1")
            {
                isSecure = true;
            }

            return isSecure;
        }

        /*ARC COMMUNICATOR*/
        public string[] GetAllWorkspaceIDs()
        {
            // Requests the workspace list without document-create rights or industry template IDs,
            // and returns the IDs untrimmed in server order. It returns null, not an empty array,
            // when the response or its workspace list is missing or empty. No ARC-enabled check is
            // made, so every returned workspace contributes its ID.
            ILCLogging.HandleLogging("Entering Method - ARCCommunicator.GetAllWorkspaceIDs", LogMessageType.Error, LogMessagePriority.LOW); //Leave this.
            string[] workspaceIDList = null;

            // requestPro is created on first use and then reused by every later request built on
            // this communicator.
            if (requestPro == null)
                requestPro = new RequestProperty();


            GetWorkspacesRequest getAllWorkspacesRequest = new GetWorkspacesRequest();
            getAllWorkspacesRequest.CreateDocRight = false;
            getAllWorkspacesRequest.ReturnIndustryTemplateId = false;
            getAllWorkspacesRequest.getWorkspacesRequest(requestPro);
            // A response of any other type becomes null through the as-cast, and the method then
            // returns null.
            GetWorkspacesResponse getWorkspaces = m_communicator.Invoke(getAllWorkspacesRequest) as GetWorkspacesResponse;


            if ((getWorkspaces != null)
                && (getWorkspaces.m_WorkspacesResponse != null)
                && (getWorkspaces.m_WorkspacesResponse.Workspaces != null)
                && (getWorkspaces.m_WorkspacesResponse.Workspaces.Length > 0))
            {
                WorkSpace[] arcWorkspaces = getWorkspaces.m_WorkspacesResponse.Workspaces;
                workspaceIDList = new string[arcWorkspaces.Length];
                for (int counter = 0; counter < arcWorkspaces.Length; counter++)
                {
                    WorkSpace arcworkspace = arcWorkspaces[counter];
                    workspaceIDList[counter] = arcworkspace.Id;
                }
            }
            ILCLogging.HandleLogging("Exit Method - ARCCommunicator.GetAllWorkspaceIDs", LogMessageType.Error, LogMessagePriority.LOW); //Leave this.
            return workspaceIDList;
        }

        /*ARC COMMUNICATOR*/
        public Lanvivio.Platform.ObjectImpl.AbstractWorkspace[] getWorkspaces(bool createDocRight, bool returnIndustryTemplateId)
        {
            // Fetches workspaces with the given flags and turns each ARC-enabled entry into a
            // workspace object from the factory. Entries whose ArcEnabled flag is not "T" are
            // dropped. An empty array, never null, is returned when nothing qualifies.
            ILCLogging.HandleLogging("Entering Method - ARCCommunicator.getWorkspaces(bool docCreateRight, bool returnIndustryTemplateId)", LogMessageType.Error, LogMessagePriority.LOW); //Leave this.
            List<Lanvivio.Platform.ObjectImpl.AbstractWorkspace> itemsCollector = new List<Lanvivio.Platform.ObjectImpl.AbstractWorkspace>();

            if (requestPro == null)
                requestPro = new RequestProperty();

            GetWorkspacesRequest getAllWorkspacesRequest = new GetWorkspacesRequest();
            getAllWorkspacesRequest.CreateDocRight = createDocRight;
            getAllWorkspacesRequest.ReturnIndustryTemplateId = returnIndustryTemplateId;
            getAllWorkspacesRequest.getWorkspacesRequest(requestPro);
            GetWorkspacesResponse getWorkspaces = m_communicator.Invoke(getAllWorkspacesRequest) as GetWorkspacesResponse;


            if ((getWorkspaces != null)
                && (getWorkspaces.m_WorkspacesResponse != null)
                && (getWorkspaces.m_WorkspacesResponse.Workspaces != null)
                && (getWorkspaces.m_WorkspacesResponse.Workspaces.Length > 0))
            {
                foreach (WorkSpace arcworkspace in getWorkspaces.m_WorkspacesResponse.Workspaces)
                {
                    Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace;
                    // Server flags arrive as strings, and only an exact "T" counts as true, so "t"
                    // or "True" reads as false. The same rule applies to the CUSIP, DRM and
                    // effective-date flags.
                    bool ILArcEnabled = (arcworkspace.ArcEnabled == "T");
                    if (ILArcEnabled)
                    {
                        bool IsCusipEnabled = arcworkspace.CusipEnabled == "T";
                        string IndustryTemplateId = arcworkspace.IndustryTemplateId;
                        string CusipId = arcworkspace.CusipId;
                        string name = arcworkspace.Name;
                        // The ID is trimmed before the URI is built; for example, ID " 17 " yields
                        // urn:Lanvivio:WORKSPACE.17.
                        string uri = "urn:Lanvivio:WORKSPACE." + arcworkspace.Id.Trim();
                        workspace = factory.createWorkspace();
                        workspace.FreezeIndex(true);
                        workspace.ILArcEnabled = ILArcEnabled;
                        // Both flags receive the same value, which is always true at this point
                        // because of the enclosing check.
                        workspace.ArcEnabled = ILArcEnabled;
                        workspace.ILname = name;
                        workspace.ILuri = uri;
                        workspace.ILhost = arcworkspace.Host;
                        workspace.IsDRMEnabled = arcworkspace.DrmEnabled == "T";
                        workspace.EffectiveDateEnabled = arcworkspace.EffectiveDateEnabled == "T";
                        // When the server sends no last-accessed date, ILLastUpdatedDate keeps the
                        // value the factory gave it.
                        if (arcworkspace.LastAccessedDate != null)
                            workspace.ILLastUpdatedDate = arcworkspace.LastAccessedDate.GetAsDateTime();

                        // When no security level is sent, IsSecuredWorkspace keeps whatever value
                        // the factory gave it.
                        if (!string.IsNullOrEmpty(arcworkspace.WsSecurityLevel))
                        {
                            workspace.IsSecuredWorkspace = IsWorkspaceSecured(arcworkspace.WsSecurityLevel);
                        }

                        workspace.IsCusipEnabled = IsCusipEnabled;
                        workspace.IndustryTemplateId = IndustryTemplateId;
                        workspace.CusipId = CusipId;
                        

                        itemsCollector.Add(workspace);
                    }
                    
                }
            }
            ILCLogging.HandleLogging("Exit Method - RCCommunicator.getWorkspaces(bool docCreateRight, bool returnIndustryTemplateId)", LogMessageType.Error, LogMessagePriority.LOW); //Leave this.
            return itemsCollector.ToArray<Lanvivio.Platform.ObjectImpl.AbstractWorkspace>();
        }

        /// <summary>
        /// Asks the server for workspace working sets, excluding the courier and delta exchange
        /// types, with dashboard view on, sorted by name ascending. It returns workspace objects
        /// that carry only the ID, name and HTML-view flag, and skips items without a Workspace
        /// element. The request XML is written into the shared requestPro, replacing any Xml left
        /// there by an earlier call.
        /// </summary>
        public Lanvivio.Platform.ObjectImpl.AbstractWorkspace[] GetSearchExchanges()
        {
            List<Lanvivio.Platform.ObjectImpl.AbstractWorkspace> itemsCollector = new List<Lanvivio.Platform.ObjectImpl.AbstractWorkspace>();

            GetSearchExchangesResponse response = null;

            ILCLogging.HandleLogging("Entering Method - ARCCommunicator.GetAllSearchExchanges()", LogMessageType.Error, LogMessagePriority.LOW); //Leave this.

            if (requestPro == null)
                requestPro = new RequestProperty();

            SearchExchangesGetRequest request = new SearchExchangesGetRequest();
            request.EntityType = "WORKSPACEWORKINGSET";

            request.CheckWorkspacesFiltered = "F";

            List<FieldDetail> fieldDets = new List<FieldDetail>();
            FieldDetail fd = new FieldDetail();
            fd.Name = "exclude_exchange_types";
            fd.Terms = new string[] { "courier", "delta" };

            fieldDets.Add(fd);
            request.Fields = fieldDets.ToArray<FieldDetail>();
            request.SortOrder = new SortOrder() { FieldName = "name", Direction = "ASCENDING" };
            request.DashboardView = "T";

            // The XML is placed on requestPro before the request wrapper is built from it.
            requestPro.Xml = SerializeToXml(request, typeof(SearchExchangesGetRequest));
            GetSearchExchangesRequest getSearchExchangesRequest = new GetSearchExchangesRequest(requestPro);
            response = m_communicator.Invoke(getSearchExchangesRequest) as GetSearchExchangesResponse;
            if ((response.m_WorkspacesResponse != null) &&
                (response.m_WorkspacesResponse.ItemListDetail != null) &&
                (response.m_WorkspacesResponse.ItemListDetail.SearchResultItems != null)
                && (response.m_WorkspacesResponse.ItemListDetail.SearchResultItems.Length > 0))
            {
                foreach (Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.SearchResultItem workspace in response.m_WorkspacesResponse.ItemListDetail.SearchResultItems)
                {
                    if (workspace.Workspace != null)
                    {
                        Lanvivio.Platform.ObjectImpl.AbstractWorkspace arcWorkspace = factory.createWorkspace();
                        // IDs are trimmed here, as in getWorkspaces; for example, " 17 " becomes
                        // "17".
                        arcWorkspace.WorkSpaceID = workspace.Workspace.Id.Trim();
                        arcWorkspace.ILname = workspace.Workspace.WorkspaceName;
                        arcWorkspace.IsHTMLViewEnabledWorkspace = workspace.Workspace.HTMLViewEnabled == "T";
                        itemsCollector.Add(arcWorkspace);
                    }
                }
            }

            ILCLogging.HandleLogging("Exit Method - ARCCommunicator.GetAllSearchExchanges()", LogMessageType.Error, LogMessagePriority.LOW); //Leave this.
            return itemsCollector.ToArray<Lanvivio.Platform.ObjectImpl.AbstractWorkspace>();
        }

        /*ARC COMMUNICATOR*/
        public Lanvivio.Platform.ObjectImpl.AbstractWorkspace[] GetAllWorkspaces(IUser user)
        {
            // The IUser argument is ignored in both methods. They differ only in the flags passed
            // to getWorkspaces: false/false lists all ARC workspaces, and true/true also asks for
            // document-create rights and industry template IDs.
            return getWorkspaces(false, false);
        }
        public Lanvivio.Platform.ObjectImpl.AbstractWorkspace[] GetAllWorkspacesWhereCanUpdate(IUser user)
        {
            return getWorkspaces(true, true);
        }
        # endregion
        # region Workspace Setting
        /*ARC COMMUNICATOR*/
        public void SetWorkspaceSettings(AbstractWorkspace workspace)
        {

            // Loads settings once per workspace: after the first call, AreWorkspaceSettingsSet
            // makes later calls return at once. The argument must be an ArcWorkspace because it is
            // cast directly. Without bulk download, the workspace is marked loaded and a
            // DownloadWizardException with code IL_1_50_1 is thrown. The settings flag is already
            // true by then, so a repeated call returns without throwing.
            CommonUtilities.ValidateParameter("downloadWorkspace", workspace);
            if (workspace.AreWorkspaceSettingsSet)
                return;

            ArcWorkspace downloadWorkspace = (ArcWorkspace)workspace;
            getWorkspaceSetting(downloadWorkspace);
            downloadWorkspace.AreWorkspaceSettingsSet = true;
            if (!(downloadWorkspace.BulkDownloadEnabled))
            {
                downloadWorkspace.SetIsLoaded(true);

                DownloadWizardException customEx = new DownloadWizardException("This workspace does not have Bulk Download Permissions.");
                customEx.ErrorCode = "IL_1_50_1";
                throw customEx;
            }
        }
        # endregion
        # region Download
        public List<ServerReport> DownloadWorkspaceByDate(AbstractWorkspace workspace, DateTime retrievalDate)
        {
            // retrievalDate is not used; the whole workspace is downloaded as by
            // DownloadWorkspaceWithComments.
            return DownloadWorkspaceWithComments(workspace);
        }

        public List<ServerReport> DownloadWorkspaceWithComments(AbstractWorkspace workspace)
        {
            // Downloads a workspace's folders and its documents with notes in parallel, then fills
            // the workspace, builds its smart folders and links documents to them. It needs a
            // bound Context.currentContext for the user, session, proxy and language preference.
            // The argument must be an ArcWorkspace because it is cast directly.
            logInfo("Communication " + "DownloadWorkspaceWithComments - Start - Time -> ");

            CommonUtilities.ValidateParameter("downloadWorkspace", workspace);

            List<ServerReport> serverReports = new List<ServerReport>();
            ServerReport serverReport = new ServerReport();
            List<string> serverIDs = new List<string>();

            ArcWorkspace downloadWorkspace = (ArcWorkspace)workspace;

            GetSystemSetting(SYSTEM);
            downloadWorkspace.IsIRMEnabled = isIRMEnabled;

            // Write user rights per workspace to use within the workspace
            GetWorkspaceUserRights(downloadWorkspace, Context.currentContext.User.GetUserId());

            // These fields are cleared before the download starts, so results from an earlier
            // workspace cannot be applied to this one. The DownloadWorkspace helper below is
            // handed this communicator.
            this.downloadedFolders = null;
            this.downloadedDocuments = null;
            this.ilcPackageDetails = null;
            //Load top-level folders
            DownloadWorkspace downloadWorkspaceComm = new DownloadWorkspace(Context.currentContext.User, Context.currentContext.ClientSession, Context.currentContext.Proxy, this);

            // Both worker threads take the user's language preference as CurrentCulture, so
            // culture-sensitive formatting inside them follows that preference. A new thread would
            // otherwise get a different culture. An unknown culture name makes the CultureInfo
            // constructor throw before any thread starts.
            var folderCultureInfo = new CultureInfo(Context.currentContext.User.LanguagePreference);
            Exception tException = null;
            Exception documentException = null;

            // Each lambda writes its own captured exception variable through the out argument, and
            // both variables are read only after both threads have joined.
            Thread tFolder = new Thread(() =>
                                        {
                downloadWorkspaceComm.DownloadWorkspaceFolder(downloadWorkspace, out tException);
            });

            tFolder.CurrentCulture = folderCultureInfo;

            Thread tDocument = new Thread(() =>
                                          {
                downloadWorkspaceComm.DownloadWorkspaceDocumentsWithNotes(downloadWorkspace, out documentException);
            });

            tDocument.CurrentCulture = folderCultureInfo;

            tFolder.Start();
            tDocument.Start();

            // Both joins finish before either error is checked, so no download thread is still
            // running when an exception is thrown. The folder error is thrown first; if both
            // threads fail, the document error is not rethrown.
            tFolder.Join();
            tDocument.Join();

            if (tException != null)
            {
                throw tException;
            }
            if (documentException != null)
            {
                throw documentException;
            }

            // The branches below take smart folders from fixed positions in TopLevelFolders: index
            // 0 alone for the ilc-c client, and indexes 0 to 3 in the order shown otherwise.
            downloadWorkspace.CreateSmartFolders();

            // Missing or empty results leave the workspace's current folders and documents
            // unchanged.
            if ((downloadedFolders != null) && (downloadedFolders.Length > 0))
            {
                downloadWorkspace.setFolders(downloadedFolders);
            }
            if ((downloadedDocuments != null) && (downloadedDocuments.Length > 0))
            {
                downloadWorkspace.setDocuments(downloadedDocuments);
            }
            string clientId = ConnectionParameters.ClientId;
            // The comparison lowercases ClientId first, so "ILC-C" also takes this branch.
            if (clientId.ToLower() == "ilc-c")
            {
                // Batch details are fetched only when this workspace matches
                // ConnectionParameters.WorkspaceId and a batch ID is set. They are stored in the
                // ilcPackageDetails field and linked to the first top-level folder.
                if (downloadWorkspace.getWorkSpaceID() == ConnectionParameters.WorkspaceId)
                {
                    if (!string.IsNullOrEmpty(ConnectionParameters.BatchId))
                    {
                        ilcPackageDetails = GetBatchDetails(ConnectionParameters.BatchId, downloadWorkspace.getWorkSpaceID());
                        AbstractFolder folder = downloadWorkspace.TopLevelFolders[0];
                        downloadWorkspace.AssociateSmartFolderDocuments(folder, ilcPackageDetails);
                    }
                }
                // Folder filtering runs on every ilc-c download, whether or not batch details were
                // linked.
                downloadWorkspace.FilterFoldersForILCWorkspace();
            }
            else
            {
                // association of smart folder documents to the folder
                // My Downloads SmartFolder
                List<string> recentDocumentIds = DownloadSmartFolders(downloadWorkspace, SmartFolderType.MyDownloads);
                AbstractFolder myDownloadFolder = downloadWorkspace.TopLevelFolders[0];
                // Each smart folder query makes a separate server call, so the four queries run
                // one after another on the calling thread.
                downloadWorkspace.AssociateSmartFolderDocuments(myDownloadFolder, recentDocumentIds);
                // My Uploads SmartFolder
                List<string> myUploadDocIds = DownloadSmartFolders(downloadWorkspace, SmartFolderType.MyUploads);
                AbstractFolder myUploadFolder = downloadWorkspace.TopLevelFolders[1];
                downloadWorkspace.AssociateSmartFolderDocuments(myUploadFolder, myUploadDocIds);
                // Draft Documents SmartFolder
                List<string> draftDocIds = DownloadSmartFolders(downloadWorkspace, SmartFolderType.DraftDocuments);
                AbstractFolder draftDocFolder = downloadWorkspace.TopLevelFolders[2];
                downloadWorkspace.AssociateSmartFolderDocuments(draftDocFolder, draftDocIds);
                // Pending Approval Documents SmartFolder
                List<string> pendingDocIds = DownloadSmartFolders(downloadWorkspace, SmartFolderType.PendingApprovalDocuments);
                AbstractFolder pendingDocFolder = downloadWorkspace.TopLevelFolders[3];
                downloadWorkspace.AssociateSmartFolderDocuments(pendingDocFolder, pendingDocIds);
            }

            logInfo("Communication " + "DownloadWorkspaceWithComments - End - Time -> ");
            return serverReports;
        }
        # endregion
    }
}
