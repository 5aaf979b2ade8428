/*
 * Wraps a holder of SOAP client proxies, a WebserviceObjectsClass, and sends most platform
 * operations through a small helper object that is built per call on that one shared holder.
 * Construction first sets up the holder. The session id and Credential constructors resolve an
 * outbound web proxy from configuration and apply it, then bind the login endpoints. The ilContext
 * constructors bind endpoints, an existing session context, user agent, timeouts and cookies. A
 * login method authenticates, keeps the returned session context and binds it to the proxies, and
 * later workspace, publication, user, group, alert and permission calls run under it. Session
 * cookies sit in one static container that every instance shares.
 */
namespace Lanvivio.Platform.X5.CommunicationManager
{
    using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
    using System;
    using Lanvivio.Common.BusinessObject;
    using ProxyTestUtility;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService;
    using Lanvivio.Platform.X5.PlatformX5WebProxies.UserService;
    using Lanvivio.Platform.X5.PlatformX5WebProxies.FolderService;
    using Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService;
    using Lanvivio.Platform.X5.PlatformX5WebProxies.CommentService;
    using Lanvivio.Platform.X5.PlatformX5WebProxies.GroupManagerService;
    using Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService;
    using Lanvivio.Platform.X5.PlatformX5WebProxies.GroupService;
    using System.Net;
    using Lanvivio.Common.Utilities.WSBException.CustomException;
    using Lanvivio.Common.ILResources;
    using Lanvivio.Platform.X5.PlatformX5WebProxies.AlertService;
    using Lanvivio.Platform.X5.PlatformX5WebProxies.PermissionService;
    using Lanvivio.Common;
    using Lanvivio.Platform.ObjectImpl;
    using System.Web.Services.Protocols;
    using Lanvivio.Platform.X5.CommunicationManager.ILAuthenticationWebService;
    using System.Threading;
    using Lanvivio.Common.Utilities.Exceptions;
    using System.Web.Services;
    using Lanvivio.Platform.X5.PlatformX5WebProxies.OrganizerService;
    using Lanvivio.Platform.X5.CommunicationManager.ILCGLWebService;
    using Lanvivio.Platform.X5.CommunicationManager.FiveXWebServices;
    using Lanvivio.Common.Utilities.Logging;
    using System.Collections.Generic;
    using ilContext = Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilContext;
    using ilLogonFlowContext = Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilLogonFlowContext;
    using apiUserPartial = Lanvivio.Platform.X5.PlatformX5WebProxies.UserService.apiUserPartial;
    using nameValueNode = Lanvivio.Platform.X5.PlatformX5WebProxies.UserService.nameValueNode;
    using SessionService = Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
    using WorkspaceService = Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService;
    using UserService = Lanvivio.Platform.X5.PlatformX5WebProxies.UserService;
    using GroupService = Lanvivio.Platform.X5.PlatformX5WebProxies.GroupService;
    using PublicationService = Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService;
    using PermissionService = Lanvivio.Platform.X5.PlatformX5WebProxies.PermissionService;

    /// <summary>
    /// Communicates with the X5 web services.
    /// </summary>
    public class FiveXCommunicator : IFiveXCommunicator
    {
        /// <summary>
        /// Configuration key names read through BusinessConfiguration. URLScheme and X5HostName are
        /// fallbacks that a non-empty ConnectionParameters value overrides in bindWebServiceURL.
        /// </summary>
        private const string URLSCHEME = "URLScheme";

        private const string HOSTNAME = "X5HostName";

        /// <summary>
        /// Key of a format string in which bindWebServiceURL puts the URL scheme at {0} and the
        /// host name at {1}.
        /// </summary>
        private const string FIVEXSERVERURL = "FiveXServerURL";

        private const string CGLSERVICEURL = "CGLServiceURL";

        private const string CGLHOSTNAME = "CGLHostName";

        /// <summary>
        /// Read by acceptWorkspaceAgreement. When its value equals COMPAREVALUE, that method skips
        /// the service call.
        /// </summary>
        private const string CONFIGCOMMUNICATOR = "ARC.usestub";

        private const string COMPAREVALUE = "0";

        /// <summary>
        /// The four proxy keys go to ProxyInfo.DoProxyCheck in this order: PAC file, proxy IP,
        /// proxy authentication types, authentication type. The proxy user and password follow
        /// them.
        /// </summary>
        private const string PACFILEURL = "PACFileURL";

        private const string AUTHETICATIONTYPE = "AuthenticationType";

        private const string PROXYIP = "ProxyIp";

        private const string PROXYAUTHETICATIONTYPE = "ProxyAuthenticationTypes";

        /// <summary>
        /// Represents the workspace service proxy
        /// </summary>
        private WProxy workSpaceProxy;

        /// <summary>
        /// Compared with the RequestTimeOut setting after upper-casing and trimming, so any casing
        /// or padding of this word selects the timeout field.
        /// </summary>
        private const string INFINITETIME = "INFINITE";

        private const string REQUESTTIMEOUT = "RequestTimeOut";

        private string m_strPACFileURL;

        /// <summary>
        /// Session context from the last successful login, session login or user authentication on
        /// this instance. It is bound to every proxy before being returned.
        /// </summary>
        private ilContext sessionServiceILContext;

        /// <summary>
        /// Holds every service proxy. Each helper created in the wrapper methods receives this same
        /// instance, so URL, proxy, agent, timeout, cookie and context settings made here apply to
        /// all of them.
        /// </summary>
        private WebserviceObjectsClass m_webServiceObject;

        /// <summary>
        /// Kept from the last acceptWorkspaceAgreement call that reached the service.
        /// </summary>
        private FiveXAcceptWorkspaceAgreement accWrkspcAgree;

        /// <summary>
        /// Timeout Value for the webservice.
        /// </summary>
        protected int timeout = -1;

        /// <summary>
        /// Represents the Web service url
        /// </summary>
        private string strWebServiceURL = string.Empty;

        /// <summary>
        /// Base URL for the authentication and the user and group manager endpoints.
        /// bindWebServiceURL rebuilds it from ConnectionParameters on each call.
        /// </summary>
        private string strCGLServiceURL = string.Empty;

        /// <summary>
        /// Stores the url scheme
        /// </summary>
        private string strURLScheme = string.Empty;

        /// <summary>
        /// Represents the host name
        /// </summary>
        private string strHostName = string.Empty;

        /// <summary>
        /// Stores cookies for API calls
        /// </summary>
        private static CookieContainer cookieCollection = new CookieContainer();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sessionId">The session id</param>
        public FiveXCommunicator(string sessionId)
        {
            //Proxy Setting
            if (null == workSpaceProxy)
            {
                // A new instance always starts with a null workSpaceProxy, so this block runs on
                // every construction. It resolves the proxy from configuration with empty proxy
                // credentials.
                ProxyInfo proxyInfo1 = new ProxyInfo();
                System.Net.WebProxy webProxy1 = proxyInfo1.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), string.Empty, string.Empty);
                WProxy proxyIp = new WProxy();
                proxyIp.CurrentProxy = webProxy1;
                workSpaceProxy = proxyIp;
            }

            if (m_webServiceObject == null)
            {
                // The holder is built around the resolved proxy. It must exist before
                // setProxyForWebService and bindWebServiceURL run, because both write into its
                // proxies.
                m_webServiceObject = new WebserviceObjectsClass(workSpaceProxy.CurrentProxy);
            }

            // Set the proxy
            setProxyForWebService(workSpaceProxy.CurrentProxy);

            // Bind webservice URL
            bindWebServiceURL(objectActionType.SessionService);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cred">The Credential Iobject</param>
        public FiveXCommunicator(Credential cred)
        {
            // Same setup as the session id constructor, except that the credential's ProxyId and
            // ProxyPassword reach DoProxyCheck for an authenticating proxy. A null cred throws
            // here when those fields are read.
            if (null == workSpaceProxy)
            {
                ProxyInfo proxyInfo = new ProxyInfo();
                System.Net.WebProxy webProxy = proxyInfo.DoProxyCheck(Lanvivio.Common.Utilities.BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), Lanvivio.Common.Utilities.BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), Lanvivio.Common.Utilities.BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), Lanvivio.Common.Utilities.BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), cred.ProxyId, cred.ProxyPassword);
                WProxy proxyObject = new WProxy();
                proxyObject.CurrentProxy = webProxy;
                workSpaceProxy = proxyObject;
            }

            if (m_webServiceObject == null)
            {
                m_webServiceObject = new WebserviceObjectsClass(workSpaceProxy.CurrentProxy);
            }

            // set the proxy
            setProxyForWebService(workSpaceProxy.CurrentProxy);

            // Bind webservice URL
            bindWebServiceURL(objectActionType.SessionService);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sessionILCtx">The Session ilContext</param>
        public FiveXCommunicator(ilContext sessionILCtx)
        {
            
            // The two ilContext constructors use the parameterless holder and never call
            // setProxyForWebService, so workSpaceProxy stays null. login dereferences
            // workSpaceProxy.CurrentProxy, so it needs an instance made by one of the first two
            // constructors.
            if (m_webServiceObject == null)
            {
                m_webServiceObject = new WebserviceObjectsClass();
            }

            // Bind webservice URL
            bindWebServiceURL(objectActionType.ALL);
            // The given context is attached to the proxies, so operations can run under an
            // existing session without a login method. SetUserAgent then applies agent and
            // timeout, and SetCookieContainer adds the session cookies, which needs
            // strWebServiceURL from the binding above.
            m_webServiceObject.bindWebServicesILContext(sessionILCtx);
            SetUserAgent();
            SetCookieContainer(m_webServiceObject, sessionILCtx);
        }

        /// <summary>
        /// Adds the context's session ids as cookies scoped to strWebServiceURL, then hands the
        /// container to each cookie-carrying proxy. strWebServiceURL must already be a valid
        /// absolute URL, since a Uri is built from it. The container is static, so cookies added by
        /// one instance are also sent by every other instance.
        /// </summary>
        private void SetCookieContainer(WebserviceObjectsClass webServiceObject, ilContext sessionILCtx)
        {
            // Null or empty ids are skipped, so only values that are present become cookies.
            if (!String.IsNullOrEmpty(sessionILCtx.globalSessionID))
            {
                cookieCollection.Add(new System.Uri(strWebServiceURL), new Cookie("ssoGlobalSessionID", sessionILCtx.globalSessionID));
            }
            if (!String.IsNullOrEmpty(sessionILCtx.gwSessionId))
            {
                // gwSessionId and connectSid both become a cookie named connect.sid for the same
                // URL. CookieContainer keeps one cookie per name, domain and path, so when both
                // are set, the connectSid value added next replaces this one.
                cookieCollection.Add(new System.Uri(strWebServiceURL), new Cookie("connect.sid", sessionILCtx.gwSessionId));
            }
            if (!String.IsNullOrEmpty(sessionILCtx.connectSid))
            {
                cookieCollection.Add(new System.Uri(strWebServiceURL), new Cookie("connect.sid", sessionILCtx.connectSid));
            }

            ((HttpWebClientProtocol)webServiceObject.GetattachmentServiceObject).CookieContainer = cookieCollection;
            // The MIME attachment proxy and the modified publication proxy take the container
            // through their own properties, without the HttpWebClientProtocol cast used for the
            // rest.
            webServiceObject.GetattachmentServiceMIMEObject.CookieContainer = cookieCollection;
            ((HttpWebClientProtocol)webServiceObject.GetfolderServiceObject).CookieContainer = cookieCollection;
            ((HttpWebClientProtocol)webServiceObject.GetpublicationServiceObject).CookieContainer = cookieCollection;
            ((HttpWebClientProtocol)webServiceObject.GetsessionServiceObject).CookieContainer = cookieCollection;
            ((HttpWebClientProtocol)webServiceObject.GetilAuthenticationServiceObject).CookieContainer = cookieCollection;
            ((HttpWebClientProtocol)webServiceObject.GetuserServiceObject).CookieContainer = cookieCollection;
            ((HttpWebClientProtocol)webServiceObject.GetworkspaceServiceObject).CookieContainer = cookieCollection;
            ((HttpWebClientProtocol)webServiceObject.GetorganizerServiceObject).CookieContainer = cookieCollection;
            webServiceObject.GetmodifiedPublicationServiceObject.CookieContainer = cookieCollection;
            ((HttpWebClientProtocol)webServiceObject.GetcommentServiceObject).CookieContainer = cookieCollection;
            ((HttpWebClientProtocol)webServiceObject.GetUserManagerServiceObject).CookieContainer = cookieCollection;
            ((HttpWebClientProtocol)webServiceObject.GetGroupManagerServiceObject).CookieContainer = cookieCollection;

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sessionILCtx">The Session ilContext</param>
        /// <param name="actionType">The Action type Session or Workspace</param>
        public FiveXCommunicator(ilContext sessionILCtx, objectActionType actionType)
        {
            if (m_webServiceObject == null)
            {
                m_webServiceObject = new WebserviceObjectsClass();
            }

            // Bind webservice URL
            bindWebServiceURL(actionType);
            m_webServiceObject.bindWebServicesILContext(sessionILCtx);
            SetUserAgent();
            SetCookieContainer(m_webServiceObject, sessionILCtx);
        }

        /// <summary>
        /// Gets the Time out
        /// </summary>
        public int Timeout
        {
            // Computed on each read from the RequestTimeOut setting, in milliseconds.
            get
            {
                string timeoutValue = string.Empty;
                timeoutValue = BusinessConfiguration.GetConfigurationValue(REQUESTTIMEOUT);

                Int32 _timeout = 100;

                // An INFINITE setting returns the timeout field, -1 unless a subclass changes it.
                // WebClientProtocol treats -1 as no time limit.
                if (timeoutValue != null && timeoutValue.ToUpper().Trim() == INFINITETIME)
                {
                    _timeout = timeout;
                }
                else
                {
                    try
                    {
                        // Any other value is read as seconds and scaled to milliseconds, so a
                        // setting of 30 gives 30000.
                        _timeout = Int32.Parse(timeoutValue);
                        _timeout = _timeout * 1000;
                    }
                    catch (Exception ex)
                    {
                        // A null, empty or non-numeric value makes Int32.Parse throw and lands
                        // here. The result falls back to 100000 milliseconds, that is 100 seconds,
                        // and an error entry is logged.
                        _timeout = 100000;
                        ILCLogging.HandleLogging("Request TimeOut entry is not proper in Config. Inner message: " + ex.Message, LogMessageType.Error, LogMessagePriority.Low);
                    }
                }
                return _timeout;
            }
        }

        /// <summary>
        /// This function sets the user agent.
        /// </summary>
        public void SetUserAgent()
        {
            // Resolves the agent string and the timeout once, then writes both to every proxy in
            // the holder. Decompression is switched on for the proxies that set
            // EnableDecompression below.
            string UserAgent = string.Empty;
            // Without a current context or user, the agent stays an empty string.
            // bindWebServiceURL instead falls back to the client name and version.
            if ((Context.currentContext != null) && (Context.currentContext.User != null))
            {
                UserAgent = Context.currentContext.User.GetUserAgent();
            }
            // Timeout reads configuration on each access, so it is captured once and reused for
            // all proxies.
            Int32 localTimeout = Timeout;

            ((HttpWebClientProtocol)m_webServiceObject.GetuserServiceObject).UserAgent = UserAgent;
            ((HttpWebClientProtocol)m_webServiceObject.GetuserServiceObject).EnableDecompression = true;
            ((WebClientProtocol)m_webServiceObject.GetuserServiceObject).Timeout = localTimeout;

            ((HttpWebClientProtocol)m_webServiceObject.GetworkspaceServiceObject).UserAgent = UserAgent;
            ((HttpWebClientProtocol)m_webServiceObject.GetworkspaceServiceObject).EnableDecompression = true;
            ((WebClientProtocol)m_webServiceObject.GetworkspaceServiceObject).Timeout = localTimeout;

            ((HttpWebClientProtocol)m_webServiceObject.GetpublicationServiceObject).UserAgent = UserAgent;
            ((HttpWebClientProtocol)m_webServiceObject.GetpublicationServiceObject).EnableDecompression = true;
            ((WebClientProtocol)m_webServiceObject.GetpublicationServiceObject).Timeout = localTimeout;

            ((HttpWebClientProtocol)m_webServiceObject.GetfolderServiceObject).UserAgent = UserAgent;
            ((HttpWebClientProtocol)m_webServiceObject.GetfolderServiceObject).EnableDecompression = true;
            ((WebClientProtocol)m_webServiceObject.GetfolderServiceObject).Timeout = localTimeout;

            ((HttpWebClientProtocol)m_webServiceObject.GetattachmentServiceObject).UserAgent = UserAgent;
            ((HttpWebClientProtocol)m_webServiceObject.GetattachmentServiceObject).EnableDecompression = true;
            // The MIME attachment proxy receives the same agent and timeout through its own typed
            // properties.
            m_webServiceObject.GetattachmentServiceMIMEObject.UserAgent = UserAgent;
            ((WebClientProtocol)m_webServiceObject.GetattachmentServiceObject).Timeout = localTimeout;
            m_webServiceObject.GetattachmentServiceMIMEObject.Timeout = localTimeout;

            // The modified publication proxy is set the same way, with no decompression flag.
            m_webServiceObject.GetmodifiedPublicationServiceObject.UserAgent = UserAgent;
            m_webServiceObject.GetmodifiedPublicationServiceObject.Timeout = localTimeout;

            ((HttpWebClientProtocol)m_webServiceObject.GetorganizerServiceObject).UserAgent = UserAgent;
            ((HttpWebClientProtocol)m_webServiceObject.GetorganizerServiceObject).EnableDecompression = true;
            ((WebClientProtocol)m_webServiceObject.GetorganizerServiceObject).Timeout = localTimeout;

            ((HttpWebClientProtocol)m_webServiceObject.GetgroupServiceObject).UserAgent = UserAgent;
            ((WebClientProtocol)m_webServiceObject.GetgroupServiceObject).Timeout = localTimeout;

            ((HttpWebClientProtocol)m_webServiceObject.GetalertServiceObject).UserAgent = UserAgent;
            ((WebClientProtocol)m_webServiceObject.GetalertServiceObject).Timeout = localTimeout;

            ((HttpWebClientProtocol)m_webServiceObject.GetpermissionServiceObject).UserAgent = UserAgent;
            ((WebClientProtocol)m_webServiceObject.GetpermissionServiceObject).Timeout = localTimeout;

            ((HttpWebClientProtocol)m_webServiceObject.GetcommentServiceObject).UserAgent = UserAgent;
            ((HttpWebClientProtocol)m_webServiceObject.GetcommentServiceObject).EnableDecompression = true;
            ((WebClientProtocol)m_webServiceObject.GetcommentServiceObject).Timeout = localTimeout;

            ((HttpWebClientProtocol)m_webServiceObject.GetUserManagerServiceObject).UserAgent = UserAgent;
            ((HttpWebClientProtocol)m_webServiceObject.GetUserManagerServiceObject).EnableDecompression = true;
            ((WebClientProtocol)m_webServiceObject.GetUserManagerServiceObject).Timeout = localTimeout;

            ((HttpWebClientProtocol)m_webServiceObject.GetGroupManagerServiceObject).UserAgent = UserAgent;
            ((HttpWebClientProtocol)m_webServiceObject.GetGroupManagerServiceObject).EnableDecompression = true;
            ((WebClientProtocol)m_webServiceObject.GetGroupManagerServiceObject).Timeout = localTimeout;
        }

        /// <summary>
        /// Set the web service URLS
        /// </summary>
        public void bindWebServiceURL(objectActionType objAction)
        {
            // Resolves scheme and host, formats the base URL, builds the CGL base URL, and then
            // points a subset of proxies at their endpoints according to objAction.
            ILCLogging.HandleLogging("******* Start - bindWebServiceURL ******" + System.DateTime.Now.ToString(), LogMessageType.Information, LogMessagePriority.Low);
            string userAgent = string.Empty;
            //Reading Url Scheme from config file
            strURLScheme = BusinessConfiguration.GetConfigurationValue(URLSCHEME);

            // A non-empty ConnectionParameters.UrlScheme overrides the configured scheme.
            if (!string.IsNullOrEmpty(ConnectionParameters.UrlScheme) && ConnectionParameters.UrlScheme.Length > 0)
            {
                strURLScheme = ConnectionParameters.UrlScheme;
            }
            //Reading HostName from config file
            strHostName = BusinessConfiguration.GetConfigurationValue(HOSTNAME);

            // Same rule for the host: a non-empty ConnectionParameters.X5HostName wins over
            // configuration. The configured FiveXServerURL is then used as a format string, with
            // the scheme filled in at {0} and the host at {1}.
            if (!string.IsNullOrEmpty(ConnectionParameters.X5HostName) && ConnectionParameters.X5HostName.Length > 0)
            {
                strHostName = ConnectionParameters.X5HostName;
            }
            //Reading Web service URL from config file
            strWebServiceURL = BusinessConfiguration.GetConfigurationValue(FIVEXSERVERURL);

            //Formatting the host name and url scheme to the url
            strWebServiceURL = string.Format(strWebServiceURL, strURLScheme, strHostName);

            
            //Building the CGL service URL
            strCGLServiceURL = CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme);
            // The CGL base above is built from ConnectionParameters alone, without the
            // configuration fallback used for the main base. SessionService binds only the
            // session, user and authentication endpoints used at login. Every other value, ALL
            // included, takes the else branch.
            if (objAction == objectActionType.SessionService)
            {
                // Endpoint names are appended to the base URL. The authentication endpoint hangs
                // off the CGL base rather than the main one.
                m_webServiceObject.GetsessionServiceObject.Url = strWebServiceURL + "\\SessionService";
                m_webServiceObject.GetuserServiceObject.Url = strWebServiceURL + "\\UserService";
                m_webServiceObject.GetilAuthenticationServiceObject.Url = strCGLServiceURL + "\\ilauthentication";

                // The agent comes from the current user when one exists, otherwise from the client
                // name and version. It is set only on the three login-time proxies.
                if ((Context.currentContext != null) && (Context.currentContext.User != null))
                {
                    userAgent = Context.currentContext.User.GetUserAgent();
                }
                else
                {
                    userAgent = CommonUtilities.GetClientNameVersion();
                }

                ((HttpWebClientProtocol)m_webServiceObject.GetsessionServiceObject).UserAgent = userAgent;
                ((HttpWebClientProtocol)m_webServiceObject.GetuserServiceObject).UserAgent = userAgent;
                ((HttpWebClientProtocol)m_webServiceObject.GetilAuthenticationServiceObject).UserAgent = userAgent;
            }
            else
            {
                // This branch rebinds the session and user endpoints as well as the workspace-side
                // ones, but leaves the authentication endpoint untouched.
                m_webServiceObject.GetworkspaceServiceObject.Url = strWebServiceURL + "\\WorkspaceService";
                m_webServiceObject.GetpublicationServiceObject.Url = strWebServiceURL + "\\PublicationService";
                m_webServiceObject.GetuserServiceObject.Url = strWebServiceURL + "\\UserService";
                m_webServiceObject.GetfolderServiceObject.Url = strWebServiceURL + "\\FolderService";
                m_webServiceObject.GetattachmentServiceObject.Url = strWebServiceURL + "\\AttachmentService";
                // The MIME attachment proxy shares the AttachmentService endpoint with the plain
                // attachment proxy. Likewise, the modified publication proxy shares
                // PublicationService below.
                m_webServiceObject.GetattachmentServiceMIMEObject.Url = strWebServiceURL + "\\AttachmentService";
                m_webServiceObject.GetmodifiedPublicationServiceObject.Url = strWebServiceURL + "\\PublicationService";
                ((WebClientProtocol)m_webServiceObject.GetorganizerServiceObject).Timeout = Timeout;
                // The organizer proxy also gets the configured timeout here, in addition to
                // SetUserAgent.
                m_webServiceObject.GetorganizerServiceObject.Url = strWebServiceURL + "\\OrganizerService";
                m_webServiceObject.GetgroupServiceObject.Url = strWebServiceURL + "\\GroupService";
                m_webServiceObject.GetalertServiceObject.Url = strWebServiceURL + "\\AlertService";
                m_webServiceObject.GetpermissionServiceObject.Url = strWebServiceURL + "\\PermissionService";
                m_webServiceObject.GetcommentServiceObject.Url = strWebServiceURL + "\\CommentService";
                m_webServiceObject.GetsessionServiceObject.Url = strWebServiceURL + "\\SessionService";
                // The user and group manager endpoints live on the CGL base URL, which ManageUsers
                // and ManageGroups reach.
                m_webServiceObject.GetUserManagerServiceObject.Url = strCGLServiceURL + "\\UserManagerService";
                m_webServiceObject.GetGroupManagerServiceObject.Url = strCGLServiceURL + "\\GroupManagerService";
            }
            ILCLogging.HandleLogging("******* Start - bindWebServiceURL ******" + System.DateTime.Now.ToString(), LogMessageType.Information, LogMessagePriority.Low);
        }

        /// <summary>
        /// Sets the proxy on the web services.
        /// </summary>
        /// <param name="localProxy">The proxy to use</param>
        private void setProxyForWebService(System.Net.WebProxy localProxy)
        {
            // Applies one WebProxy, with PreAuthenticate enabled, to each proxy listed. The
            // timeout read here goes only to the user and group manager proxies; the others get
            // theirs in SetUserAgent.
            Int32 localTimeout = Timeout;

            ((HttpWebClientProtocol)m_webServiceObject.GetattachmentServiceObject).Proxy = localProxy;
            ((WebClientProtocol)m_webServiceObject.GetattachmentServiceObject).PreAuthenticate = true;

            // The MIME attachment proxy is configured through its own typed properties, like the
            // modified publication proxy further down.
            m_webServiceObject.GetattachmentServiceMIMEObject.Proxy = localProxy;
            m_webServiceObject.GetattachmentServiceMIMEObject.PreAuthenticate = true;

            ((HttpWebClientProtocol)m_webServiceObject.GetfolderServiceObject).Proxy = localProxy;
            ((WebClientProtocol)m_webServiceObject.GetfolderServiceObject).PreAuthenticate = true;

            ((HttpWebClientProtocol)m_webServiceObject.GetpublicationServiceObject).Proxy = localProxy;
            ((WebClientProtocol)m_webServiceObject.GetpublicationServiceObject).PreAuthenticate = true;

            ((HttpWebClientProtocol)m_webServiceObject.GetsessionServiceObject).Proxy = localProxy;
            ((WebClientProtocol)m_webServiceObject.GetsessionServiceObject).PreAuthenticate = true;

            ((HttpWebClientProtocol)m_webServiceObject.GetilAuthenticationServiceObject).Proxy = localProxy;
            ((WebClientProtocol)m_webServiceObject.GetilAuthenticationServiceObject).PreAuthenticate = true;

            ((HttpWebClientProtocol)m_webServiceObject.GetuserServiceObject).Proxy = localProxy;
            ((WebClientProtocol)m_webServiceObject.GetuserServiceObject).PreAuthenticate = true;

            ((HttpWebClientProtocol)m_webServiceObject.GetworkspaceServiceObject).Proxy = localProxy;
            ((WebClientProtocol)m_webServiceObject.GetworkspaceServiceObject).PreAuthenticate = true;

            ((HttpWebClientProtocol)m_webServiceObject.GetorganizerServiceObject).Proxy = localProxy;
            ((WebClientProtocol)m_webServiceObject.GetorganizerServiceObject).PreAuthenticate = true;

            m_webServiceObject.GetmodifiedPublicationServiceObject.Proxy = localProxy;
            m_webServiceObject.GetmodifiedPublicationServiceObject.PreAuthenticate = true;

            ((HttpWebClientProtocol)m_webServiceObject.GetcommentServiceObject).Proxy = localProxy;
            ((WebClientProtocol)m_webServiceObject.GetcommentServiceObject).PreAuthenticate = true;

            ((HttpWebClientProtocol)m_webServiceObject.GetUserManagerServiceObject).Proxy = localProxy;
            ((WebClientProtocol)m_webServiceObject.GetUserManagerServiceObject).PreAuthenticate = true;

            ((WebClientProtocol)m_webServiceObject.GetUserManagerServiceObject).Timeout = localTimeout;

            ((HttpWebClientProtocol)m_webServiceObject.GetGroupManagerServiceObject).Proxy = localProxy;
            ((WebClientProtocol)m_webServiceObject.GetGroupManagerServiceObject).PreAuthenticate = true;

            ((WebClientProtocol)m_webServiceObject.GetGroupManagerServiceObject).Timeout = localTimeout;
        }

        /// <summary>
        /// Reset the Password
        /// </summary>
        /// <param name="ticket"></param>
        /// <param name="platformType"></param>
        /// <param name="deviceId"></param>
        public void ResetPassword(string ticket, string platformType = "", string deviceId = "")
        {
            // Runs through the shared holder, so the request uses the URLs and proxy this instance
            // already set. platformType and deviceId default to empty strings.
            ILResetPassword objILResetPassword = new ILResetPassword(m_webServiceObject);
            ILCLogging.HandleLogging("Start Calling - ILResetPassword.ResetPassword", LogMessageType.Information, LogMessagePriority.High);
            objILResetPassword.ResetPassword(ticket, platformType, deviceId);
            ILCLogging.HandleLogging("End Calling - ILResetPassword.ResetPassword", LogMessageType.Debug, LogMessagePriority.High);
        }

        /// <summary>
        /// This logs in the user
        /// </summary>
        /// <param name="cred">The user credentials</param>
        /// <param name="endOtherSessions">Indicates whether to end other sessions or not</param>
        /// <param name="p_networkStatus">Returns the networkstatus for the call</param>
        /// <param name="proxy">Returns the proxy for the call</param>
        /// <returns>Returns the session ilcontext</returns>
        public ilContext login(Credential cred, bool endOtherSessions, out NetWorkStatus p_networkStatus, out string connectedTo, ref WProxy proxy, out ILServicesStatus ilServicesStatus)
        {
            //Proxy Setting            
            setProxyForWebService(workSpaceProxy.CurrentProxy);
            // The caller's proxy reference is replaced with the proxy resolved at construction.
            // That proxy is applied again below and handed to MaintenanceModeUtility.
            proxy = workSpaceProxy;
            // Online is the default. Only the two Authentication branches overwrite it; the
            // update-password branch leaves it Online.
            ilServicesStatus = ILServicesStatus.Online;
            if (null != proxy && null != proxy.CurrentProxy)
            {
                setProxyForWebService(proxy.CurrentProxy);
                Lanvivio.Common.Utilities.MaintenanceModeUtility.Instance.SetProxy(proxy.CurrentProxy);
            }

            // Gives the out parameter a value up front. Every branch below overwrites it through
            // the helper's out argument.
            p_networkStatus = NetWorkStatus.InvalidResponse;

            // Counts failed attempts for the retry rule in the catch block.
            bool continueCall = true;
            int count = 0;

            while (continueCall)
            {
                try
                {
                    // RememberMe takes precedence over UpdatePassword, so a credential with both
                    // set uses ticket authentication.
                    if (cred.RememberMe)
                    {
                        ILAuthentication objILAuthentication = new ILAuthentication(m_webServiceObject);
                        ILCLogging.HandleLogging("Start Calling - ILAuthentication.Authentication", LogMessageType.Information, LogMessagePriority.High);
                        // A non-empty ticket forces endOtherSessions to true, whatever the caller
                        // passed.
                        if (!string.IsNullOrEmpty(cred.Ticket))
                        {
                            endOtherSessions = true;
                        }
                        sessionServiceILContext = objILAuthentication.Authentication(cred.Email, cred.Password, cred.Ticket, endOtherSessions, out p_networkStatus, out ilServicesStatus, cred.PlatformType, cred.UniqueDeviceId);
                        ILCLogging.HandleLogging("End Calling - ILAuthentication.Authentication", LogMessageType.Debug, LogMessagePriority.High);

                        // No exception has to be thrown in this case.
                        continueCall = false;
                    }
                    else
                    {
                        // A password change during logon. This branch sets only the network
                        // status.
                        if (cred.UpdatePassword)
                        {
                            FiveXuserLogonUpdatePassword objUserLogonUpdatePassword = new Lanvivio.Platform.X5.CommunicationManager.FiveXuserLogonUpdatePassword(m_webServiceObject);
                            ILCLogging.HandleLogging("Start Calling - FiveXuserLogonUpdatePassword.UserLogonUpdatePassword", LogMessageType.Information, LogMessagePriority.High);
                            sessionServiceILContext = objUserLogonUpdatePassword.UserLogonUpdatePassword(cred.Email, cred.Password, cred.NewPassword, out p_networkStatus);
                            ILCLogging.HandleLogging("End Calling - FiveXuserLogonUpdatePassword.UserLogonUpdatePassword", LogMessageType.Debug, LogMessagePriority.High);

                            // No exception has to be thrown in this case.
                            continueCall = false;
                        }
                        else
                        {
                            // Plain email and password authentication, using the overload without
                            // a ticket.
                            ILAuthentication objIlAuthentication = new ILAuthentication(m_webServiceObject);
                            ILCLogging.HandleLogging("Start Calling - FiveXLogin.UserLogOn", LogMessageType.Information, LogMessagePriority.High);
                            sessionServiceILContext = objIlAuthentication.Authentication(cred.Email, cred.Password, endOtherSessions, out p_networkStatus, out ilServicesStatus, cred.PlatformType, cred.UniqueDeviceId);
                            ILCLogging.HandleLogging("End Calling - FiveXLogin.UserLogOn", LogMessageType.Debug, LogMessagePriority.High);

                            // No exception has to be thrown in this case.
                            continueCall = false;
                        }
                    }

                }
                catch (Exception webSvcEx)
                {
                    // Retry rule: if there is no inner exception or its message lacks the ###
                    // marker, and the ClientName setting is ilc-wsb in any casing, the attempt
                    // repeats after a pause. The first three failures bring count to 1, 2 and 3
                    // and retry. The fourth sets it to 4 and rethrows, giving at most four
                    // attempts and 15 seconds of waiting. Other failures rethrow at once.
                    if ((webSvcEx.InnerException == null || !webSvcEx.InnerException.Message.Contains("###")) && BusinessConfiguration.GetConfigurationValue("ClientName").ToLower().Equals("ilc-wsb"))
                    {
                        count++;

                        if (count <= 3)
                        {
                            continueCall = true;
                            // Blocks the calling thread for five seconds before the next attempt.
                            Thread.Sleep(5000);
                        }
                        else
                        {
                            continueCall = false;
                            throw webSvcEx;
                        }
                    }
                    else
                    {
                        continueCall = false;
                        throw webSvcEx;
                    }
                }
            }

            ILCLogging.HandleLogging("Start binding session context to webservice", LogMessageType.Information, LogMessagePriority.High);
            // Reached only after a successful attempt. Binding makes every later call on this
            // instance carry the new session context.
            m_webServiceObject.bindWebServicesILContext(sessionServiceILContext);
            ILCLogging.HandleLogging("End binding session context to webservice", LogMessageType.Information, LogMessagePriority.High);

            // connectedTo is the domain of the base URL that bindWebServiceURL set.
            connectedTo = CommonUtilities.GetDomainNameFromURL(strWebServiceURL);
            return sessionServiceILContext;
        }

        /// <summary>
        /// Login with the specified sessions.
        /// </summary>
        /// <param name="cred">The user credential.</param>
        /// <param name="sessions">The login sessions.</param>
        /// <param name="p_networkStatus"></param>
        /// <param name="connectedTo"></param>
        /// <param name="proxy"></param>
        /// <param name="ilServicesStatus"></param>
        /// <returns></returns>
        public ilContext loginWithSession(Credential cred, Sessions sessions, out NetWorkStatus p_networkStatus, out string connectedTo, ref WProxy proxy, out ILServicesStatus ilServicesStatus)
        {
            //Proxy Setting
            ProxyInfo proxyInfo1 = new ProxyInfo();
            // Unlike login, the proxy is resolved afresh with the credential's proxy account. It
            // goes to the caller and the proxies but is not stored in workSpaceProxy.
            System.Net.WebProxy webProxy1 = proxyInfo1.DoProxyCheck(Lanvivio.Common.Utilities.BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), Lanvivio.Common.Utilities.BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), Lanvivio.Common.Utilities.BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), Lanvivio.Common.Utilities.BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), cred.ProxyId, cred.ProxyPassword);
            WProxy proxyIp = new WProxy();
            proxyIp.CurrentProxy = webProxy1;
            ilServicesStatus = ILServicesStatus.Online;
            proxy = proxyIp;
            if (null != proxy && null != proxy.CurrentProxy)
            {
                setProxyForWebService(proxy.CurrentProxy);
                Lanvivio.Common.Utilities.MaintenanceModeUtility.Instance.SetProxy(proxy.CurrentProxy);
            }

            FiveXLoginWithSession objLoginWithSession = new FiveXLoginWithSession(m_webServiceObject);
            ILCLogging.HandleLogging("Start Calling - FiveXLoginWithSession.UserLogOnWithSession", LogMessageType.Information, LogMessagePriority.High);
            // All six session values are passed through. Failures from the helper propagate
            // directly, with none of login's retries.
            sessionServiceILContext = objLoginWithSession.UserLogOnWithSession(sessions.globalSessionID, sessions.sessionID, sessions.iamToken, sessions.connectsid, sessions.iamAccessToken, sessions.iamRefreshToken,out p_networkStatus,out ilServicesStatus);
            ILCLogging.HandleLogging("End Calling - FiveXLoginWithSession.UserLogOnWithSession", LogMessageType.Debug, LogMessagePriority.High);

            ILCLogging.HandleLogging("Start binding session context to webservice", LogMessageType.Information, LogMessagePriority.High);
            // The returned context replaces the one bound on all proxies, so later operations run
            // under the resumed session.
            m_webServiceObject.bindWebServicesILContext(sessionServiceILContext);
            ILCLogging.HandleLogging("End binding session context to webservice", LogMessageType.Information, LogMessagePriority.High);

            connectedTo = CommonUtilities.GetDomainNameFromURL(strWebServiceURL);
            return sessionServiceILContext;
        }

        /// <summary>
        /// Resolves and applies a proxy with no proxy credentials and reports the domain, but makes
        /// no service call. p_networkStatus therefore always comes back InvalidResponse, and
        /// MaintenanceModeUtility is not given the proxy.
        /// </summary>
        public void PublicSystemAccess(out NetWorkStatus p_networkStatus, out string connectedTo, ref WProxy proxy)
        {
            //Proxy Setting
            ProxyInfo proxyInfo = new ProxyInfo();
            System.Net.WebProxy webproxyPublic = proxyInfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), String.Empty, String.Empty);
            WProxy proxyObject = new WProxy();
            proxyObject.CurrentProxy = webproxyPublic;
            proxy = proxyObject;
            if (null != proxy && null != proxy.CurrentProxy)
            {
                setProxyForWebService(proxy.CurrentProxy);
            }

            connectedTo = CommonUtilities.GetDomainNameFromURL(strWebServiceURL);
            p_networkStatus = NetWorkStatus.InvalidResponse;
        }

        /// <summary>
        /// Login with the session
        /// </summary>
        /// <returns>The session response</returns>
        public ilContext loginWithSession(string sessionId, string iamToken, string connectSid, string iamAccessToken, string iamRefreshToken, bool endOtherSessions, out NetWorkStatus p_networkStatus, out string connectedTo, ref WProxy proxy, out ILServicesStatus ilServicesStatus)
        {
            //Proxy Setting
            ProxyInfo proxyInfo = new ProxyInfo();
            // Same proxy setup as PublicSystemAccess, with empty proxy credentials, but the proxy
            // is also passed to MaintenanceModeUtility before the session login.
            System.Net.WebProxy webproxyPublic = proxyInfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), String.Empty, String.Empty);
            WProxy proxyObject = new WProxy();
            proxyObject.CurrentProxy = webproxyPublic;
            ilServicesStatus = ILServicesStatus.Online;
            proxy = proxyObject;
            if (null != proxy && null != proxy.CurrentProxy)
            {
                setProxyForWebService(proxy.CurrentProxy);
                Lanvivio.Common.Utilities.MaintenanceModeUtility.Instance.SetProxy(proxy.CurrentProxy);
            }
            
            FiveXLogin objIlAuthentication = new FiveXLogin(m_webServiceObject);
            // Uses FiveXLogin rather than FiveXLoginWithSession, with separate session values and
            // endOtherSessions. The result is stored and bound before it is returned.
            sessionServiceILContext = objIlAuthentication.UserLogOnWithSession(sessionId, iamToken, connectSid, iamAccessToken, iamRefreshToken, endOtherSessions, out p_networkStatus, out ilServicesStatus);
            m_webServiceObject.bindWebServicesILContext(sessionServiceILContext);

            connectedTo = CommonUtilities.GetDomainNameFromURL(strWebServiceURL);
            return sessionServiceILContext;
        }

        /// <summary>
        /// Returns the list of API workspace objects where the user has rights to create a publication.
        /// </summary>
        /// <returns>The retrieved workspace API Objects</returns>
        /// <param name="sessionServiceILContext">The context</param>
        public apiWorkspacePartial[] GetWorkspacesWhereCanCreatePublication(ilContext sessionServiceILContext)
        {
            // The helper reads the session context already bound to the shared holder, so a login
            // or an ilContext constructor must come first.
            ILCLogging.HandleLogging("Start Calling - FiveXgetWorkspacesWhereCanCreatePublication.GetWorkspacesWhereCanCreatePublication", LogMessageType.Error, LogMessagePriority.High);
            FiveXgetWorkspacesWhereCanCreatePublication objFiveXgetWorkspacesWhereCanCreatePublication = new FiveXgetWorkspacesWhereCanCreatePublication(m_webServiceObject);
            apiWorkspacePartial[] _workspacesWhereCanCreatePublication = objFiveXgetWorkspacesWhereCanCreatePublication.GetWorkspacesWhereCanCreatePublication();
            ILCLogging.HandleLogging("End Calling - FiveXgetWorkspacesWhereCanCreatePublication.GetWorkspacesWhereCanCreatePublication", LogMessageType.Error, LogMessagePriority.High);
            return _workspacesWhereCanCreatePublication;
        }

        /// <summary>
        /// Gets the workspaces
        /// </summary>
        /// <returns>The retrieved workspace workspace API Objects</returns>
        /// <param name="sessionServiceILContext">The context</param>
        public apiWorkspacePartial[] getWorkspaces(ilContext sessionServiceILContext)
        {
            // Returns the helper's array as is, with no filtering here.
            ILCLogging.HandleLogging("Start Calling - FiveXgetWorkspaces.getWorkspaces", LogMessageType.Error, LogMessagePriority.High);
            FiveXgetWorkspaces objFiveXgetWorkspaces = new FiveXgetWorkspaces(m_webServiceObject);
            apiWorkspacePartial[] _workspaces = objFiveXgetWorkspaces.getWorkspaces();
            ILCLogging.HandleLogging("End Calling - FiveXgetWorkspaces.getWorkspaces", LogMessageType.Information, LogMessagePriority.High);
            return _workspaces;
        }

        /// <summary>
        /// Gets all the active workspaces
        /// </summary>
        /// <returns>Returns all the active workspaces which the user has update permission</returns>
        /// <param name="sessionServiceILContext">The context</param>
        public apiWorkspacePartial[] GetAllWorkspacesWhereCanUpdate(ilContext sessionServiceILContext)
        {
            // Same pattern: a fresh helper on the shared holder, with start and end log entries
            // around the call.
            ILCLogging.HandleLogging("Start Calling - FiveXGetAllWorkspacesWhereCanUpdate.GetAllWorkspacesWhereCanUpdate", LogMessageType.Error, LogMessagePriority.High);
            FiveXGetAllWorkspacesWhereCanUpdate objFiveXgetWorkspaces = new FiveXGetAllWorkspacesWhereCanUpdate(m_webServiceObject);
            apiWorkspacePartial[] _workspaces = objFiveXgetWorkspaces.GetAllWorkspacesWhereCanUpdate();
            ILCLogging.HandleLogging("End Calling - FiveXGetAllWorkspacesWhereCanUpdate.GetAllWorkspacesWhereCanUpdate", LogMessageType.Information, LogMessagePriority.High);
            return _workspaces;
        }

        /// <summary>
        /// Gets all workspace templates which the user is signed as creator
        /// </summary>
        /// <returns>Returns all workspace templates</returns>
        /// <param name="sessionServiceILContext">The context</param>
        public apiWorkspacePartial[] GetAllWorkspaceTemplates(ilContext sessionServiceILContext)
        {
            // An exception from the helper skips the end log entry and reaches the caller.
            ILCLogging.HandleLogging("Start Calling - FiveXGetAllWorkspaceTemplates.GetAllWorkspaceTemplates", LogMessageType.Error, LogMessagePriority.High);
            FiveXGetAllWorkspaceTemplates objFiveXgetAllWorkspaceTemplates = new FiveXGetAllWorkspaceTemplates(m_webServiceObject);
            apiWorkspacePartial[] _workspacesTemplate = objFiveXgetAllWorkspaceTemplates.GetAllWorkspaceTemplates();
            ILCLogging.HandleLogging("End Calling - FiveXGetAllWorkspaceTemplates.GetAllWorkspaceTemplates", LogMessageType.Information, LogMessagePriority.High);
            return _workspacesTemplate;
        }

        /// <summary>
        /// Creates a workspace
        /// </summary>
        /// <param name="sessionServiceILContext">The context</param>
        /// <param name="templateURI">The template URI</param>
        /// <param name="workspaceName">The name of the workspace</param>
        /// <param name="hostName">Hostname of the workspace</param>
        /// <returns>Returns whether the create call worked or not</returns>
        public string CreateWorkspace(ilContext sessionServiceILContext, string templateURI, string workspaceName, string hostName)
        {
            // A SOAP header failure is turned into CreateWorkspaceException carrying the localized
            // Create_WS_Error text. Other exceptions pass through unchanged, and the end entry is
            // logged only on success.
            ILCLogging.HandleLogging("Start Calling - FiveXCreateWorkspace.CreateWorkspace", LogMessageType.Error, LogMessagePriority.High);
            FiveXCreateWorkspace objFiveXCreateWorkspace = new FiveXCreateWorkspace(m_webServiceObject);
            string p_workSpaceUri = string.Empty;
            try
            {
                p_workSpaceUri = objFiveXCreateWorkspace.CreateWorkspace(templateURI, workspaceName, hostName);
                ILCLogging.HandleLogging("End Calling - FiveXCreateWorkspace.CreateWorkspace", LogMessageType.Information, LogMessagePriority.High);
            }
            catch (WSBSoapHeaderException)
            {
                throw new CreateWorkspaceException(ILResources.GetString("Create_WS_Error"));
            }
            return p_workSpaceUri;
        }
        public void UpdateSuppressWelcomeAlert(string p_workspaceUri)
        {
            // Only the suppress-welcome-alert setting of the given workspace is changed.
            FiveXUpdateWorkspaceSettings objFiveXUpdateWorkspaceSettings = new FiveXUpdateWorkspaceSettings(m_webServiceObject);
            objFiveXUpdateWorkspaceSettings.UpdateSuppressWelcomeAlertOnly(p_workspaceUri);
        }

        public bool UpdateWorkspaceData(string p_workspaceUri, string description, string host, string workspaceName, string phase, string cusipId)
        {

            // Sends the five fields with null in place of a settings object.
            // UpdateWorkspaceSettings below does the opposite: it sends the workspace's settings
            // and empty host, name and phase.
            FiveXUpdateWorkspaceSettings objFiveXUpdateWorkspaceSettings = new FiveXUpdateWorkspaceSettings(m_webServiceObject);
            return objFiveXUpdateWorkspaceSettings.UpdateWorkspaceSettings(p_workspaceUri, description, host, workspaceName, phase, cusipId, null);

        }

        /// <summary>
        /// Update workspace settings.
        /// </summary>
        /// <param name="sessionServiceILContext">Session context.</param>
        /// <param name="workspace">Workspace.</param>
        /// <returns></returns>
        public bool UpdateWorkspaceSettings(ilContext sessionServiceILContext, AbstractWorkspace workspace)
        {
            ILCLogging.HandleLogging("Start Calling - FiveXCreateWorkspace.CreateWorkspace", LogMessageType.Error, LogMessagePriority.High);
            FiveXUpdateWorkspaceSettings objFiveXUpdateWorkspaceSettings = new FiveXUpdateWorkspaceSettings(m_webServiceObject);
            // Returns the helper's result. As in CreateWorkspace, a SOAP header failure surfaces
            // as CreateWorkspaceException.
            bool isSuccess = false;
            try
            {
                // The workspace is addressed by its ILuri. Its description, CUSIP id and settings
                // are sent, while host, name and phase go as empty strings.
                isSuccess = objFiveXUpdateWorkspaceSettings.UpdateWorkspaceSettings(workspace.ILuri, workspace.Description, "", "", "", workspace.CusipId, workspace.WorkspaceSettings);
                ILCLogging.HandleLogging("End Calling - FiveXCreateWorkspace.CreateWorkspace", LogMessageType.Information, LogMessagePriority.High);
            }
            catch (WSBSoapHeaderException)
            {
                throw new CreateWorkspaceException(ILResources.GetString("Create_WS_Error"));
            }
            return isSuccess;
        }

        /// <summary>
        /// Searches the workspace
        /// </summary>
        /// <param name="p_workspaceName">The name of the workspace to be searched</param>
        /// <param name="p_description">The description of the workspace to be searched</param>
        /// <param name="p_hostName">The host name of the workspace to be searched</param>
        /// <param name="p_industryCode">The industry code of the workspace to be searched</param>
        /// <param name="p_phase">The phase of the workspace to be searched</param>
        /// <param name="p_viewType">The workspace view type</param>
        /// <returns></returns>
        public apiWorkspacePartial[] searchWorkspaces(string p_workspaceName, string p_description, string p_hostName, string p_industryCode, string p_phase, string p_viewType)
        {
            ILCLogging.HandleLogging("Start Calling - FiveXgetWorkspaces.searchWorkspaces", LogMessageType.Error, LogMessagePriority.High);
            FiveXsearchWorkspaces objFiveXsearchWorkspaces = new FiveXsearchWorkspaces(m_webServiceObject);
            // The six filters are forwarded in the same order they arrive.
            apiWorkspacePartial[] _searchWorkspaces = objFiveXsearchWorkspaces.searchWorksapces(p_workspaceName, p_description, p_hostName, p_industryCode, p_phase, p_viewType);
            ILCLogging.HandleLogging("End Calling - FiveXgetWorkspaces.searchWorkspaces", LogMessageType.Information, LogMessagePriority.High);
            return _searchWorkspaces;
        }

        /// <summary>
        /// Gets the login details of the user
        /// </summary>
        /// <returns>Returns the login details</returns>
        public DateTime GetLastLoginDate()
        {
            // Answered by the user service under the bound session context.
            FiveXGetLastLoginDate objFiveXGetLastLoginDate = new FiveXGetLastLoginDate(m_webServiceObject);
            return objFiveXGetLastLoginDate.GetLastLoginDate();
        }

        public apiPublicationData getPublicationForUpdate(string p_publicationURI)
        {
            // The update form is also what uploadAttachment reads before it saves a publication.
            FiveXgetPublicationForUpdate objFiveXgetPublicationForUpdate = new FiveXgetPublicationForUpdate(m_webServiceObject);
            return objFiveXgetPublicationForUpdate.getPublicationForUpdate(p_publicationURI);
        }

        public apiPublicationData getPublicationForView(string p_publicationURI)
        {
            // Same call shape as the update fetch, through the view helper.
            FiveXgetPublicationForView objFiveXgetPublicationForView = new FiveXgetPublicationForView(m_webServiceObject);
            return objFiveXgetPublicationForView.getPublicationForView(p_publicationURI);
        }

        public apiUserData getUserData()
        {
            // Returns the data of the user whose session is bound.
            FiveXgetUserData objFiveXgetUserData = new FiveXgetUserData(m_webServiceObject);
            return objFiveXgetUserData.getUserData();
        }

        public apiCountryData[] GetAllSupportedCountries()
        {
            FiveXGetAllSupportedCountries objFiveXGetAllSupportedCountries = new FiveXGetAllSupportedCountries(m_webServiceObject);
            return objFiveXGetAllSupportedCountries.GetAllSupportedCountries();
        }

        public apiChallengeQuestionData[] GetAllSupportedChallengeQuestions()
        {
            FiveXGetAllSupportedChallengeQuestions objFiveXGetAllSupportedChallengeQuestions = new FiveXGetAllSupportedChallengeQuestions(m_webServiceObject);
            return objFiveXGetAllSupportedChallengeQuestions.GetAllSupportedChallengeQuestions();
        }

        public UserService.ilLogonFlowContext SetMyBasicUserProfileData(string newPassword, string challengeQuestionId, string challengeAnswer, long countryId)
        {
            // Builds a name-value list holding only the fields that carry a value: empty strings
            // are left out, and countryId is sent only when above zero. For example, an empty
            // password, question id 7, some answer text and country 0 yield two nodes,
            // challengeQuestion and challengeAnswer.
            FiveXSetBasicUserProfileData objFiveXSetBasicUserProfileData = new FiveXSetBasicUserProfileData(m_webServiceObject);

            List<nameValueNode> lstBasicUserDetails = new List<nameValueNode>();

            if (!string.IsNullOrEmpty(newPassword))
            {
                nameValueNode objNewPassword = new nameValueNode();
                objNewPassword.name = "newPassword";
                objNewPassword.value = newPassword;
                lstBasicUserDetails.Add(objNewPassword);
            }
            if (!string.IsNullOrEmpty(challengeQuestionId))
            {
                nameValueNode objchallengeQuestion = new nameValueNode();
                objchallengeQuestion.name = "challengeQuestion";
                objchallengeQuestion.value = challengeQuestionId;
                lstBasicUserDetails.Add(objchallengeQuestion);
            }
            if (!string.IsNullOrEmpty(challengeAnswer))
            {
                nameValueNode objchallengeAnswer = new nameValueNode();
                objchallengeAnswer.name = "challengeAnswer";
                objchallengeAnswer.value = challengeAnswer;
                lstBasicUserDetails.Add(objchallengeAnswer);
            }
            if (countryId > 0)
            {
                nameValueNode objcountryID = new nameValueNode();
                objcountryID.name = "countryID";
                // Sent as its decimal string, so 44 becomes "44".
                objcountryID.value = countryId.ToString();
                lstBasicUserDetails.Add(objcountryID);
            }
            // Call the SetBasicUserProfileData on the user service
            UserService.ilLogonFlowContext objilLogonFlowContext = objFiveXSetBasicUserProfileData.SetBasicUserProfileData(lstBasicUserDetails.ToArray());

            // The service returns a user-service flow context. Its globalSessionID, sessionID,
            // authToken and connectSid are copied into a session-service ilContext, which is then
            // bound to the proxies.
            ilContext objilContext = new ilContext();
            objilContext.globalSessionID = objilLogonFlowContext.ILContext.globalSessionID;
            objilContext.sessionID = objilLogonFlowContext.ILContext.sessionID;
            objilContext.authToken = objilLogonFlowContext.ILContext.authToken;
            objilContext.connectSid=objilLogonFlowContext.ILContext.connectSid;
            //Bind the ilcontext  back to the service proxy
            m_webServiceObject.bindWebServicesILContext(objilContext);
            // The caller gets the user-service flow context itself, not the rebuilt ilContext.
            return objilLogonFlowContext;
        }

        public ilLogonFlowContext AcceptEULA()
        {
            FiveXAcceptEULA objFiveXAcceptEULA = new FiveXAcceptEULA(m_webServiceObject);
            ilLogonFlowContext objilLogonFlowContext = objFiveXAcceptEULA.AcceptEULA();
            // Accepting the EULA yields a new context, which replaces the one bound on all proxies
            // before returning.
            m_webServiceObject.bindWebServicesILContext(objilLogonFlowContext.ILContext);
            return objilLogonFlowContext;
        }

        public ilLogonFlowContext ContinueLogonEndOtherSessions()
        {
            FiveXContinueLogonEndOtherSessions objFiveXContinueLogonEndOtherSessions = new FiveXContinueLogonEndOtherSessions(m_webServiceObject);
            // Continues the logon by ending other sessions. The returned context is rebound in the
            // same way as in AcceptEULA.
            ilLogonFlowContext objilLogonFlowContext = objFiveXContinueLogonEndOtherSessions.ContinueUserLogonEndOtherSessions();
            m_webServiceObject.bindWebServicesILContext(objilLogonFlowContext.ILContext);
            return objilLogonFlowContext;
        }
        public apiUserPartial[] GetMasterUsers(string[] emailIdList)
        {
            FiveXGetMasterUsers objFiveXGetMasterUsers = new FiveXGetMasterUsers(m_webServiceObject);
            // The email list goes to the helper unchanged.
            return objFiveXGetMasterUsers.GetMasterUsers(emailIdList);
        }

        public apiUserProfileData GetMyUserProfileData()
        {
            FiveXGetMyUserProfileData objFiveXGetMyUserProfileData = new FiveXGetMyUserProfileData(m_webServiceObject);
            return objFiveXGetMyUserProfileData.GetMyUserProfileData();
        }



        /// <summary>
        /// This authenticates the user
        /// </summary>
        /// <param name="cred">The user credentials</param>
        /// <param name="endOtherSessions">Indicates whether to end other sessions or not</param>
        /// <param name="p_networkStatus">Returns the networkstatus for the call</param>
        /// <param name="proxy">Returns the proxy for the call</param>
        /// <returns>Returns the logon flow context</returns>
        public ilLogonFlowContext AuthenticateUser(Credential cred, bool endOtherSessions, out NetWorkStatus p_networkStatus, out string connectedTo, ref WProxy proxy, out ILServicesStatus ilServicesStatus)
        {
            //Proxy Setting
            ProxyInfo proxyInfo = new ProxyInfo();
            // Resolves a proxy with the credential's proxy account, as loginWithSession does. It
            // then authenticates without ticket or platform details and returns the whole flow
            // context.
            System.Net.WebProxy webProxy = proxyInfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), cred.ProxyId, cred.ProxyPassword);
            WProxy proxyObject = new WProxy();
            proxyObject.CurrentProxy = webProxy;
            proxy = proxyObject;
            ilServicesStatus = ILServicesStatus.Online;
            if (null != proxy && null != proxy.CurrentProxy)
            {
                setProxyForWebService(proxy.CurrentProxy);
                Lanvivio.Common.Utilities.MaintenanceModeUtility.Instance.SetProxy(proxy.CurrentProxy);
            }

            FiveXAuthenticateUser objIlAuthentication = new FiveXAuthenticateUser(m_webServiceObject);
            ILCLogging.HandleLogging("Start Calling - FiveXAuthenticateUser.AuthenticateUser", LogMessageType.Information, LogMessagePriority.High);
            ilLogonFlowContext objilLogonFlowContext = objIlAuthentication.AuthenticateUser(cred.Email, cred.Password, endOtherSessions, out p_networkStatus, out ilServicesStatus);
            // The flow context's ILContext becomes the stored session context and is bound to the
            // proxies. The rest of the flow context goes back to the caller.
            sessionServiceILContext = objilLogonFlowContext.ILContext;
            ILCLogging.HandleLogging("End Calling - FiveXAuthenticateUser.AuthenticateUser", LogMessageType.Debug, LogMessagePriority.High);

            ILCLogging.HandleLogging("Start binding session context to webservice", LogMessageType.Information, LogMessagePriority.High);
            m_webServiceObject.bindWebServicesILContext(sessionServiceILContext);
            ILCLogging.HandleLogging("End binding session context to webservice", LogMessageType.Information, LogMessagePriority.High);

            connectedTo = CommonUtilities.GetDomainNameFromURL(strWebServiceURL);
            return objilLogonFlowContext;
        }

        public apiUserPartial[] getUsersFromGroupInWorkspace(string p_WorkspaceURI, string p_GroupURI)
        {
            FiveXgetUsersFromGroupInWorkspace objFiveXgetUsersFromGroupInWorkspace = new FiveXgetUsersFromGroupInWorkspace(m_webServiceObject);
            // Both URIs are forwarded in the order received.
            return objFiveXgetUsersFromGroupInWorkspace.getUsersFromGroupInWorkspace(p_WorkspaceURI, p_GroupURI);
        }

        public apiUserPartial[] getUsersFromGroup(string p_GroupURI)
        {
            FiveXgetUsersFromGroup objFiveXgetUsersFromGroup = new FiveXgetUsersFromGroup(m_webServiceObject);
            return objFiveXgetUsersFromGroup.getUsersFromGroup(p_GroupURI);
        }

        public apiFolderPartial[] getFolderFromWorkspace(string p_workspaceURI)
        {
            FiveXgetFolderFromWorkspace objFiveXgetFolderFromWorkspace = new FiveXgetFolderFromWorkspace(m_webServiceObject);
            // Lists folders of one workspace under the bound session.
            return objFiveXgetFolderFromWorkspace.getFolderFromWorkspace(p_workspaceURI);
        }

        public apiFolderData getFolderDetails(string p_workspaceURI, string p_folderUri)
        {
            FiveXgetFolderDataForView objFiveXgetFolderDataForView = new FiveXgetFolderDataForView(m_webServiceObject);
            // The helper's method name differs from this wrapper's, but the arguments pass through
            // in the same order.
            return objFiveXgetFolderDataForView.getFolderDetailDataFromWorkspace(p_workspaceURI, p_folderUri);
        }

        public void acceptWorkspaceAgreement(string p_workspaceUri)
        {
            // Check the Web Config
            string stub = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue(CONFIGCOMMUNICATOR);
            string comp = COMPAREVALUE;

            // A missing setting is null and also differs from "0". So the agreement is accepted
            // unless the ARC.usestub value is exactly 0.
            if (stub != comp)
            {
                // The helper is kept in accWrkspcAgree rather than in a local.
                accWrkspcAgree = new FiveXAcceptWorkspaceAgreement(m_webServiceObject);
                accWrkspcAgree.acceptWorkspaceAgreement(p_workspaceUri);
            }
        }

        public apiPublicationPartial[] getPublicationInWorkspace(string p_workspaceURI)
        {
            FiveXgetPublicationInWorkspace objFiveXgetPublicationInWorkspace = new FiveXgetPublicationInWorkspace(m_webServiceObject);
            return objFiveXgetPublicationInWorkspace.getPublicationInWorkspace(p_workspaceURI);
        }

        public apiPublicationPartial[] GetPublicationsWithAttachments(string p_workspaceURI)
        {
            FiveXGetPublicationsAndAttachmentsInWS objFiveXGetPublicationsAndAttachmentsInWS = new FiveXGetPublicationsAndAttachmentsInWS(m_webServiceObject);
            // Fetches publications together with their attachments for one workspace.
            return objFiveXGetPublicationsAndAttachmentsInWS.GetPublicationsWithAttachments(p_workspaceURI);
        }

        public apiPublicationPartial[] getPublicationUpdatedSince(string p_workspaceURI, System.DateTime updatedSinceDate)
        {
            FiveXGetPublicationsUpdatedSince objFiveXGetPublicationsUpdatedSince = new FiveXGetPublicationsUpdatedSince(m_webServiceObject);
            // updatedSinceDate is passed through as given; no time zone conversion happens here.
            return objFiveXGetPublicationsUpdatedSince.getPublicationsUpdatedSince(p_workspaceURI, updatedSinceDate);
        }

        public apiCommentPartial[] getCommentsInWorkspace(string p_workspaceURI)
        {
            FiveXGetCommentsInWorkspace objFiveXGetCommentsInWorkspace = new FiveXGetCommentsInWorkspace(m_webServiceObject);
            return objFiveXGetCommentsInWorkspace.getCommentsInWorkspace(p_workspaceURI);
        }

        public apiCommentData[] getCommentsWithAttachments(string p_workspaceURI)
        {
            FiveXGetCommentsWithAttachments objFiveXGetCommentsWithAttachments = new FiveXGetCommentsWithAttachments(m_webServiceObject);
            return objFiveXGetCommentsWithAttachments.getCommentsWithAttachments(p_workspaceURI);
        }

        public apiCommentData getCommentData(string p_commentURI)
        {
            FiveXGetCommentData objFiveXGetCommentData = new FiveXGetCommentData(m_webServiceObject);
            return objFiveXGetCommentData.getCommentData(p_commentURI);
        }

        public apiPublicationData uploadAttachment(string p_parentURI, string p_filePath, string p_fileName, string p_workspaceURI, out string p_newAttachURI)
        {
            FiveXuploadAttachment objFiveXUploadAttachment = new FiveXuploadAttachment(m_webServiceObject);
            // Redirects are enabled and the configured timeout reapplied on the MIME proxy before
            // the upload. The publication is read for update first, and that pre-upload copy is
            // then saved through the publication proxy with its bound context and no permission
            // data. The saved result is what returns.
            m_webServiceObject.GetattachmentServiceMIMEObject.AllowAutoRedirect = true;
            m_webServiceObject.GetattachmentServiceMIMEObject.Timeout = Timeout;
            apiPublicationData Result = getPublicationForUpdate(p_parentURI);
            // p_newAttachURI receives the new attachment's URI from the helper.
            objFiveXUploadAttachment.uploadAttachment(p_parentURI, p_filePath, p_fileName, p_workspaceURI, out p_newAttachURI);
            return m_webServiceObject.GetpublicationServiceObject.updatePublication(m_webServiceObject.publicationServiceILContext, Result, null);
        }

        public bool DownloadAttachment(string p_parentURI, string p_workspaceURI, string p_attachmentURI)
        {
            FiveXDownloadAttachment objFiveXDownloadAttachment = new FiveXDownloadAttachment(m_webServiceObject);
            // Same MIME proxy setup as uploadAttachment before the download starts.
            m_webServiceObject.GetattachmentServiceMIMEObject.AllowAutoRedirect = true;
            m_webServiceObject.GetattachmentServiceMIMEObject.Timeout = Timeout;
            // The helper takes the attachment URI before the workspace URI, the reverse of this
            // method's parameter order.
            return objFiveXDownloadAttachment.DownloadAttachment(p_parentURI, p_attachmentURI, p_workspaceURI);
        }

        public void createPubWithOneAttachment(apiPublicationData p_oneAttachmentPublication, string p_workspaceURI, string p_filePath, string p_fileName)
        {
            FiveXcreatePubWithOneAttachment objFiveXcreatePubWithOneAttachment = new FiveXcreatePubWithOneAttachment(m_webServiceObject);
            objFiveXcreatePubWithOneAttachment.createPubWithOneAttachment(p_oneAttachmentPublication, null, p_filePath, p_fileName);
        }

        public void savePublication(apiPublicationData p_updatePublicationData, string p_workspaceURI)
        {
            FiveXsavePublication objFiveXsavePublication = new FiveXsavePublication(m_webServiceObject);
            // Forwards the data and workspace URI to FiveXsavePublication.
            objFiveXsavePublication.savePublication(p_updatePublicationData, p_workspaceURI);
        }

        public GroupManagementResponse ManageGroups(GroupManagementRequest p_request)
        {
            GroupsManagerService objGroupsManagerService = new GroupsManagerService(m_webServiceObject);
            // Goes to the group manager endpoint on the CGL base bound by bindWebServiceURL.
            return objGroupsManagerService.ManageGroups(p_request);
        }

        public UserManagementResponse ManageUsers(UserManagementRequest p_request)
        {
            UsersManagerService objUsersManagerService = new UsersManagerService(m_webServiceObject);
            // Goes to the user manager endpoint on the CGL base, like ManageGroups.
            return objUsersManagerService.ManageUsers(p_request);
        }

        public apiOrganizerResultData[] entitiesInBulk(string p_workspaceURI, apiOrganizerActionData[] p_bulkAction)
        {
            FiveXentitiesInBulk objFiveXentitiesInBulk = new FiveXentitiesInBulk(m_webServiceObject);
            // Sends the whole batch of organizer actions in one call and returns the helper's
            // result array.
            return objFiveXentitiesInBulk.entitiesInBulk(p_workspaceURI, p_bulkAction);
        }

        public long getOrganizerLimit(string p_workspaceURI)
        {
            FiveXOrganizerLimit objFiveXOrganizerLimit = new FiveXOrganizerLimit(m_webServiceObject);
            // Reads the workspace's organizer limit as a long.
            return objFiveXOrganizerLimit.getOrganizerLimit(p_workspaceURI);
        }

        public apiWorkspaceData getWorkspaceDataForView(WorkspaceService.ilContext p_workspaceServiceILContext, string p_workspaceURI)
        {
            FiveXgetWorkspaceDataForView objFiveXgetWorkspaceDataForView = new FiveXgetWorkspaceDataForView(m_webServiceObject);
            // Unlike most wrappers, this one passes the caller's workspace-service context on to
            // the helper.
            return objFiveXgetWorkspaceDataForView.getWorkspaceDataForView(p_workspaceServiceILContext, p_workspaceURI);
        }

        public apiWorkspacePublicData getWorkspacePublicDataForView(WorkspaceService.ilContext p_workspaceServiceILContext, string p_workspaceURI)
        {


            // Null comes back when an error other than the two rethrown below goes to
            // ILCException.HandleException and that handler returns.
            apiWorkspacePublicData _result = null;
            try
            {
                FiveXGetWorkspacePublicDataForView objGetWorkspacePublicDataForView = new FiveXGetWorkspacePublicDataForView(m_webServiceObject);
                _result = objGetWorkspacePublicDataForView.getWorkspacePublicDataForView(p_workspaceServiceILContext, p_workspaceURI);
            }
            catch (Exception ex)
            {
                // Session expiry and web service communication failures are rethrown to the
                // caller; any other exception goes to the handler.
                if (ex is SessionExpiredException || ex is Common.Utilities.Exceptions.WebServiceCommunicationException)
                {
                    throw ex;
                }
                else
                {
                    ILCException.HandleException(ex);
                }
            }    
            return _result;
        }
        public apiGroupPartial[] getWorkspaceGroupsContainingUser(string p_workspaceUri, string p_userUri)
        {
            FiveXgetWorkspaceGroupsContainingUser objFiveXgetWorkspaceGroupsContainingUser = new FiveXgetWorkspaceGroupsContainingUser(m_webServiceObject);
            // Groups in the workspace that contain the given user.
            return objFiveXgetWorkspaceGroupsContainingUser.getWorkspaceGroupsContainingUser(p_workspaceUri, p_userUri);
        }

        public apiGroupPartial[] getGroupsInWorkspace(string p_workspaceUri, bool p_getParticipantGroup)
        {
            FiveXgetGroupsInWorkspace objFiveXgetGroupsInWorkspace = new FiveXgetGroupsInWorkspace(m_webServiceObject);
            // p_getParticipantGroup is forwarded as is.
            return objFiveXgetGroupsInWorkspace.getGroupsInWorkspace(p_workspaceUri, p_getParticipantGroup);
        }

        public apiUserPartial[] getUsersFromWorkspace(string p_workspaceURI)
        {
            FiveXgetUsersFromWorkspace objFiveXgetUsersFromWorkspace = new FiveXgetUsersFromWorkspace(m_webServiceObject);
            return objFiveXgetUsersFromWorkspace.getUsersFromWorkspace(p_workspaceURI);
        }

        public apiUserPartial[] getRemovedUsersFromWorkspace(string p_workspaceURI)
        {
            FiveXgetRemovedUsersFromWorkspace objFiveXgetRemovedUsersFromWorkspace = new FiveXgetRemovedUsersFromWorkspace(m_webServiceObject);
            return objFiveXgetRemovedUsersFromWorkspace.getRemovedUsersFromWorkspace(p_workspaceURI);
        }

        public apiRolePartial[] getWorkspaceRoles(string p_workspaceUri)
        {
            FiveXgetWorkspaceRoles objFiveXgetWorkspaceRoles = new FiveXgetWorkspaceRoles(m_webServiceObject);
            return objFiveXgetWorkspaceRoles.getWorkspaceRoles(p_workspaceUri);
        }

        public apiGroupData createWorkspaceGroup(string p_workspaceUri, apiGroupData apiGroupData, GroupService.apiUserPartial[] aPIUserPartials)
        {
            FiveXCreateWorkspaceGroup objFiveXCreateWorkspaceGroup = new FiveXCreateWorkspaceGroup(m_webServiceObject);
            // The group data and its member list go to the group service in one call.
            return objFiveXCreateWorkspaceGroup.createWorkspaceGroup(p_workspaceUri, apiGroupData, aPIUserPartials);
        }

        public bool deleteWorkspaceGroup(string p_workspaceUri, string p_GroupUri)
        {
            FiveXDeleteWorkspaceGroup objFiveXDeleteWorkspaceGroup = new FiveXDeleteWorkspaceGroup(m_webServiceObject);
            return objFiveXDeleteWorkspaceGroup.deleteWorkspaceGroup(p_workspaceUri, p_GroupUri);
        }

        public apiPublicationData updatePublication(string p_workspaceURI, apiPublicationData p_publicationData, PublicationService.apiPermissionData[] p_permissionData)
        {
            FiveXUpdatePublication objFiveXUpdatePublication = new FiveXUpdatePublication(m_webServiceObject);
            // The publication and its permission data are sent together.
            return objFiveXUpdatePublication.updatePublication(p_publicationData, p_permissionData);
        }

        public apiAlertData prepareAlert(string p_resourceURI, string p_evenType)
        {
            FiveXPrepareAlert objFiveXPrepareAlert = new FiveXPrepareAlert(m_webServiceObject);
            // Builds alert data for a resource and event type, for later use with sendAlert.
            return objFiveXPrepareAlert.prepareAlert(p_resourceURI, p_evenType);
        }

        public string[] sendAlert(string p_workspaceURI, apiAlertData p_alertData)
        {
            FiveXSendAlert objFiveXSendAlert = new FiveXSendAlert(m_webServiceObject);
            // Returns the string array produced by the alert service.
            return objFiveXSendAlert.sendAlert(p_alertData);
        }

        public PermissionService.apiPermissionData[] getPermission(string p_workspaceUri, string p_resourceUri)
        {
            FiveXgetPermissions objFiveXgetPermissions = new FiveXgetPermissions(m_webServiceObject);
            // Only the resource URI reaches the helper.
            return objFiveXgetPermissions.getPermission(p_resourceUri);
        }

        /// <summary>
        /// checks whether the server is alive
        /// </summary>
        /// <returns></returns>
        public bool IsServerAlive()
        {
            // Returns the helper's IsAlive answer for the bound session. Exceptions from the
            // helper skip the end log entry and reach the caller.
            ILCLogging.HandleLogging("Start Calling - IsSessionAlive.IsAlive()", LogMessageType.Error, LogMessagePriority.High);
            FiveXisSessionAlive objIsSessionAlive = new FiveXisSessionAlive(m_webServiceObject);
            bool isalive = objIsSessionAlive.IsAlive();
            ILCLogging.HandleLogging("End Calling - IsSessionAlive.IsAlive()", LogMessageType.Error, LogMessagePriority.High);
            return isalive;
        }

        public bool NeedWorkspaceAgreement(string p_workspaceUri)
        {
            FiveXNeedWorkspaceAgreement objFiveXNeedWorkspaceAgreement = new FiveXNeedWorkspaceAgreement(m_webServiceObject);
            // NeedWorkspaceAgreement, GetWorkspaceAgreement and acceptWorkspaceAgreement each use
            // their own helper over the same holder.
            return objFiveXNeedWorkspaceAgreement.NeedWorkspaceAgreement(p_workspaceUri);
        }

        public bool NeedToSetViewPrivatePreference(string p_workspaceUri)
        {
            FiveXNeedToSetViewPrivatePreference objFiveXNeedToSetViewPrivatePreference = new FiveXNeedToSetViewPrivatePreference(m_webServiceObject);
            // Asks whether the user still has to set the private view preference for the
            // workspace.
            return objFiveXNeedToSetViewPrivatePreference.NeedToSetViewPrivatePreference(p_workspaceUri);
        }

        public apiSplashPageData GetWorkspaceAgreement(string p_workspaceUri)
        {
            FiveXGetWorkspaceAgreement objFiveXGetWorkspaceAgreement = new FiveXGetWorkspaceAgreement(m_webServiceObject);
            // Returns the agreement page data for display before acceptance.
            return objFiveXGetWorkspaceAgreement.GetWorkspaceAgreement(p_workspaceUri);
        }

        public int GetMyPVPPreferences(string p_workspaceUri)
        {
            FiveXGetMyPVPPreferences objFiveXGetMyPVPPreferences = new FiveXGetMyPVPPreferences(m_webServiceObject);
            // The read side returns an int, while SetMyPVPPreferences below takes a string.
            return objFiveXGetMyPVPPreferences.GetMyPVPPreferences(p_workspaceUri);
        }

        public void SetMyPVPPreferences(string p_workspaceUri, string pvpPreferences)
        {
            FiveXSetPVPPreferences objFiveXSetPVPPreferences = new FiveXSetPVPPreferences(m_webServiceObject);
            // The preference string is forwarded unchanged.
            objFiveXSetPVPPreferences.SetPVPPreferences(p_workspaceUri, pvpPreferences);
        }

        public DateTime[] GetParticipantAccessHistory(string workspaceUri, string userUri)
        {
            FiveXGetParticipantAccessHistory objFiveXGetParticipantAccessHistory = new FiveXGetParticipantAccessHistory(m_webServiceObject);
            // The helper takes the user URI before the workspace URI, the reverse of this method's
            // parameter order.
            return objFiveXGetParticipantAccessHistory.getParticipantAccessHistory(userUri, workspaceUri);
        }

        public apiArchivedPublicationPartial[] GetPublicationVersions(string publicationUri)
        {
            FiveXGetPublicationPastUpdates objFiveXGetPublicationPastUpdates = new FiveXGetPublicationPastUpdates(m_webServiceObject);
            // Past updates of the publication come back as archived partial entries.
            return objFiveXGetPublicationPastUpdates.GetPublicationPastUpdates(publicationUri);

        }


    }
}
