using System;
using System.Net;

using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// This is a convenience class to use an existing web service proxy and
    /// still utilize the new context object.  The web service holds the session information
    /// and the context contains the user in the session.  This object should be
    /// created to fit to an existing Context and then use the web services
    /// available.
    /// 
    /// Call this object first, it sets up all the proxies.  This object is stored in the context
    /// so be sure to remove it from the context when you are done!
    /// </summary>
    public class WebserviceObjectsClass
    {
        # region Connection Objects

        /// <summary>
        /// pointer to sessionService web service proxy
        /// </summary>
        PlatformX5WebProxies.SessionService.SessionService sessionService;
        /// <summary>
        /// pointer to workspaceService web service proxy
        /// </summary>
        Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService.WorkspaceService workspaceService;
        /// <summary>
        /// pointer to publicationService web service proxy
        /// </summary>
        Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService.PublicationService publicationService;
        /// <summary>
        /// pointer to userService web service proxy
        /// </summary>
        PlatformX5WebProxies.UserService.UserService userService;
        /// <summary>
        /// pointer to folderService web service proxy
        /// </summary>
        Lanvivio.Platform.X5.PlatformX5WebProxies.FolderService.FolderService folderService;
        /// <summary>
        /// pointer to attachmentService web service proxy
        /// </summary>
        Lanvivio.Platform.X5.PlatformX5WebProxies.AttachmentService.AttachmentService attachmentService;

        /// <summary>
        /// pointer to attachmentServiceMIME web service proxy
        /// </summary>
        Lanvivio.Platform.X5.CommunicationManager.AttachmentMIMEService.AttachmentServiceMIME attachmentServiceMIME;

        /// <summary>
        /// pointer to modifiedPublicationService web service proxy
        /// </summary>
        Lanvivio.Platform.X5.CommunicationManager.ModifiedPublicationService.ModifiedPublicationService modifiedPublicationService;
        /// <summary>
        /// pointer to organizerService web service proxy
        /// </summary>
        Lanvivio.Platform.X5.PlatformX5WebProxies.OrganizerService.OrganizerService organizerService;
        /// <summary>
        /// pointer to groupService web service proxy
        /// </summary>
        Lanvivio.Platform.X5.PlatformX5WebProxies.GroupService.GroupService groupSerivce;
        /// <summary>
        /// pointer to alertService web service proxy
        /// </summary>
        Lanvivio.Platform.X5.PlatformX5WebProxies.AlertService.AlertService alertService;
        /// <summary>
        /// pointer to permissionService web service proxy
        /// </summary>
        Lanvivio.Platform.X5.PlatformX5WebProxies.PermissionService.PermissionService permissionService;

        /// <summary>
        /// pointer to commentservice web service proxy
        /// </summary>
        Lanvivio.Platform.X5.PlatformX5WebProxies.CommentService.CommentService commentService;

        /// <summary>
        /// pointer to ilAuthenticationService web service proxy
        /// </summary>
        Lanvivio.Platform.X5.PlatformX5WebProxies.ILCGLServices.ILAuthenticationService ilAuthenticationService;

        /// <summary>
        ///  pointer to userManagerService service proxy.
        /// </summary>
        Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService.UserManagerService userManagerService;

        /// <summary>
        /// pointer to GroupManagerService web service proxy
        /// </summary>
        Lanvivio.Platform.X5.PlatformX5WebProxies.GroupManagerService.GroupManagerService groupManagerService;

        /// <summary>
        /// The proxy passed in by the caller or taken from the current context.
        /// </summary>
        WebProxy proxy = null;

        # endregion Connection Objects

        # region Instances

        /// <summary>
        /// This class has a full instance of the accessible web service proxies
        /// </summary>
        public PlatformX5WebProxies.SessionService.SessionService GetsessionServiceObject
        {
            // Each getter creates its proxy on first use and then hands back that same instance,
            // so every caller of this object shares one proxy per service.
            get
            {
                if (sessionService == null)
                {
                    sessionService = new PlatformX5WebProxies.SessionService.SessionService();
                    // The web proxy is copied only when the service proxy is created; changing the
                    // proxy field or the current context later does not reach a service proxy that
                    // already exists.
                    sessionService.Proxy = proxy;
                }
                return sessionService;
            }
        }

        /// <summary>
        /// get method to return UserManagerService proxy
        /// </summary>
        public PlatformX5WebProxies.UserManagerService.UserManagerService GetUserManagerServiceObject
        {
            get
            {
                if (userManagerService == null)
                {
                    // Created lazily like the others; the finalizer disposes it only if this
                    // getter was ever called.
                    userManagerService = new PlatformX5WebProxies.UserManagerService.UserManagerService();
                    userManagerService.Proxy = proxy;
                }
                return userManagerService;
            }
        }

        /// <summary>
        /// get method to return groupManagerService web proxy
        /// </summary>
        public Lanvivio.Platform.X5.PlatformX5WebProxies.GroupManagerService.GroupManagerService GetGroupManagerServiceObject
        {
            get
            {
                if (groupManagerService == null)
                {
                    // Created lazily; no matching ilContext is bound for this service in
                    // bindWebServicesILContext, so callers supply their own session context.
                    groupManagerService = new PlatformX5WebProxies.GroupManagerService.GroupManagerService();
                    groupManagerService.Proxy = proxy;
                }
                return groupManagerService;
            }
        }

        /// <summary>
        /// get method to return ilAuthenticationService
        /// </summary>
        public PlatformX5WebProxies.ILCGLServices.ILAuthenticationService GetilAuthenticationServiceObject
        {
            get
            {
                if (ilAuthenticationService == null)
                {
                    // Created lazily; bindWebServicesILContext binds no ilContext for this
                    // service.
                    ilAuthenticationService = new PlatformX5WebProxies.ILCGLServices.ILAuthenticationService();
                    ilAuthenticationService.Proxy = proxy;
                }
                return ilAuthenticationService;
            }
        }

        /// <summary>
        /// This class has a full instance of the accessible web service proxies
        /// </summary>
        public PlatformX5WebProxies.WorkspaceService.WorkspaceService GetworkspaceServiceObject
        {
            get
            {
                if (workspaceService == null)
                {
                    workspaceService = new PlatformX5WebProxies.WorkspaceService.WorkspaceService();
                    workspaceService.Proxy = proxy;
                }
                return workspaceService;
            }
        }

        /// <summary>
        /// This class has a full instance of the accessible web service proxies
        /// </summary>
        public PlatformX5WebProxies.PublicationService.PublicationService GetpublicationServiceObject
        {
            get
            {
                if (publicationService == null)
                {
                    publicationService = new PlatformX5WebProxies.PublicationService.PublicationService();
                    publicationService.Proxy = proxy;
                }
                return publicationService;
            }
        }

        /// <summary>
        /// This class has a full instance of the accessible web service proxies
        /// </summary>
        public PlatformX5WebProxies.CommentService.CommentService GetcommentServiceObject
        {
            get
            {
                if (commentService == null)
                {
                    commentService = new PlatformX5WebProxies.CommentService.CommentService();
                    commentService.Proxy = proxy;
                }
                return commentService;
            }
        }

        /// <summary>
        /// This class has a full instance of the accessible web service proxies
        /// </summary>
        public PlatformX5WebProxies.UserService.UserService GetuserServiceObject
        {
            get
            {
                if (userService == null)
                {
                    userService = new PlatformX5WebProxies.UserService.UserService();
                    userService.Proxy = proxy;
                }
                return userService;
            }
        }

        /// <summary>
        /// This class has a full instance of the accessible web service proxies
        /// </summary>
        public PlatformX5WebProxies.FolderService.FolderService GetfolderServiceObject
        {
            get
            {
                if (folderService == null)
                {
                    folderService = new PlatformX5WebProxies.FolderService.FolderService();
                    folderService.Proxy = proxy;
                }
                return folderService;
            }
        }

        /// <summary>
        /// This class has a full instance of the accessible web service proxies
        /// </summary>
        public PlatformX5WebProxies.AttachmentService.AttachmentService GetattachmentServiceObject
        {
            get
            {
                if (attachmentService == null)
                {
                    attachmentService = new PlatformX5WebProxies.AttachmentService.AttachmentService();
                    attachmentService.Proxy = proxy;
                }
                return attachmentService;
            }
        }

        /// <summary>
        /// This class has a full instance of the accessible web service proxies
        /// </summary>
        public Lanvivio.Platform.X5.CommunicationManager.AttachmentMIMEService.AttachmentServiceMIME GetattachmentServiceMIMEObject
        {
            get
            {
                if (attachmentServiceMIME == null)
                {
                    // Created lazily; bindWebServicesILContext binds no ilContext for this
                    // service.
                    attachmentServiceMIME = new Lanvivio.Platform.X5.CommunicationManager.AttachmentMIMEService.AttachmentServiceMIME();
                    attachmentServiceMIME.Proxy = proxy;
                }
                return attachmentServiceMIME;
            }
        }

        /// <summary>
        /// This class has a full instance of the accessible web service proxies
        /// </summary>
        public Lanvivio.Platform.X5.CommunicationManager.ModifiedPublicationService.ModifiedPublicationService GetmodifiedPublicationServiceObject
        {
            get
            {
                if (modifiedPublicationService == null)
                {
                    // Created lazily; bindWebServicesILContext binds no ilContext for this
                    // service.
                    modifiedPublicationService = new Lanvivio.Platform.X5.CommunicationManager.ModifiedPublicationService.ModifiedPublicationService();
                    modifiedPublicationService.Proxy = proxy;
                }
                return modifiedPublicationService;
            }
        }

        /// <summary>
        /// This class has a full instance of the accessible web service proxies
        /// </summary>
        public PlatformX5WebProxies.OrganizerService.OrganizerService GetorganizerServiceObject
        {
            get
            {
                if (organizerService == null)
                {
                    organizerService = new PlatformX5WebProxies.OrganizerService.OrganizerService();
                    organizerService.Proxy = proxy;
                }
                return organizerService;
            }
        }

        /// <summary>
        /// This class has a full instance of the accessible web service proxies
        /// </summary>
        public PlatformX5WebProxies.GroupService.GroupService GetgroupServiceObject
        {
            get
            {
                if (groupSerivce == null)
                {
                    groupSerivce = new PlatformX5WebProxies.GroupService.GroupService();
                    groupSerivce.Proxy = proxy;
                }
                return groupSerivce;
            }
        }

        /// <summary>
        /// This class has a full instance of the accessible web service proxies
        /// </summary>
        public PlatformX5WebProxies.AlertService.AlertService GetalertServiceObject
        {
            get
            {
                if (alertService == null)
                {
                    alertService = new PlatformX5WebProxies.AlertService.AlertService();
                    alertService.Proxy = proxy;
                }
                return alertService;
            }
        }

        /// <summary>
        /// This class has a full instance of the accessible web service proxies
        /// </summary>
        public PlatformX5WebProxies.PermissionService.PermissionService GetpermissionServiceObject
        {
            get
            {
                if (permissionService == null)
                {
                    permissionService = new PlatformX5WebProxies.PermissionService.PermissionService();
                    permissionService.Proxy = proxy;
                }
                return permissionService;
            }
        }

        # endregion Instances

        # region Web Service Context

        /// <summary>
        /// pointer to context filled with params for invoking 'login'
        /// </summary>
        public Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilContext sessionServiceILContext;
        /// <summary>
        /// pointer to context filled with params for invoking 'login'
        /// </summary>
        public Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService.ilContext publicationServiceILContext;
        /// <summary>
        /// pointer to context filled with params for invoking 'login'
        /// </summary>
        public Lanvivio.Platform.X5.PlatformX5WebProxies.UserService.ilContext userServiceILContext;
        /// <summary>
        /// pointer to context filled with params for invoking 'login'
        /// </summary>
        public Lanvivio.Platform.X5.PlatformX5WebProxies.FolderService.ilContext folderServiceILContext;
        /// <summary>
        /// pointer to context filled with params for invoking 'login'
        /// </summary>
        public Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService.ilContext workspaceServiceILContext;
        /// <summary>
        /// pointer to context filled with params for invoking 'login'
        /// </summary>
        public Lanvivio.Platform.X5.PlatformX5WebProxies.AttachmentService.ilContext attachmentServiceILContext;
        /// <summary>
        /// pointer to context filled with params for invoking 'login'
        /// </summary>
        public Lanvivio.Platform.X5.PlatformX5WebProxies.OrganizerService.ilContext organizerServiceILContext;
        /// <summary>
        /// pointer to context filled with params for invoking 'login'
        /// </summary>
        public Lanvivio.Platform.X5.PlatformX5WebProxies.GroupService.ilContext groupServiceILContext;
        /// <summary>
        /// pointer to context filled with params for invoking 'login'
        /// </summary>
        public Lanvivio.Platform.X5.PlatformX5WebProxies.AlertService.ilContext alertServiceILContext;
        /// <summary>
        /// pointer to context filled with params for invoking 'login'
        /// </summary>
        public Lanvivio.Platform.X5.PlatformX5WebProxies.PermissionService.ilContext permissionServiceILContext;
        /// <summary>
        /// pointer to context filled with params for invoking 'login'
        /// </summary>
        public Lanvivio.Platform.X5.PlatformX5WebProxies.CommentService.ilContext commentServiceILContext;

        # endregion Context

        # region Constructor/Destructor

        /// <summary>
        /// Constructor that takes in an existing proxy
        /// </summary>
        /// <param name="webProxy"></param>
        public WebserviceObjectsClass(WebProxy webProxy)
        {
            // A null argument leaves the proxy field null, so every service proxy made by this
            // instance is given a null Proxy.
            if (webProxy != null)
            {
                proxy = webProxy;
            }
        }

        /// <summary>
        /// default constructor with no parms.
        /// </summary>
        public WebserviceObjectsClass()
        {
            ILCLogging.HandleLogging("******* Start - " + "WebserviceObjectsClass " + "******" + DateTime.Now, LogMessageType.INFO, LogMessagePriority.Low);
            // Both the current context and its Proxy holder may be null; in that case the proxy
            // field stays null.
            if (Context.currentContext != null && Context.currentContext.Proxy != null)
            {
                // The proxy is read once here, so later changes to the current context's proxy are
                // not picked up by this instance.
                proxy = Context.currentContext.Proxy.CurrentProxy;
            }
            ILCLogging.HandleLogging("******* End - " + "WebserviceObjectsClass " + "******" + DateTime.Now, LogMessageType.INFO, LogMessagePriority.Low);
        }

        /// <summary>
        /// destructor - dispose() of the web service proxies.
        /// </summary>
        ~WebserviceObjectsClass()
        {
            // get rid of the web service proxies
            if (sessionService != null)
                sessionService.Dispose();
            // Only proxies that a getter actually created are non-null, so each one is checked
            // before it is disposed; the order of disposal carries no meaning.
            if (workspaceService != null)
                workspaceService.Dispose();
            if (publicationService != null)
                publicationService.Dispose();
            if (userService != null)
                userService.Dispose();
            if (folderService != null)
                folderService.Dispose();
            if (attachmentService != null)
                attachmentService.Dispose();
            if (attachmentServiceMIME != null)
                attachmentServiceMIME.Dispose();
            if (modifiedPublicationService != null)
                modifiedPublicationService.Dispose();
            if (organizerService != null)
                organizerService.Dispose();
            if (groupSerivce != null)
                groupSerivce.Dispose();
            if (alertService != null)
                alertService.Dispose();
            if (permissionService != null)
                permissionService.Dispose();
            if (commentService != null)
                commentService.Dispose();
            if (ilAuthenticationService != null)
                ilAuthenticationService.Dispose();
            if (userManagerService != null)
                userManagerService.Dispose();
            if (groupManagerService != null)
                groupManagerService.Dispose();
        }

        # endregion Constructor/Destructor

        # region Method

        /// <summary>
        /// Binds all web service contexts from the Session web service context
        /// </summary>
        /// <param name="p_sessionServiceILContext"></param>
        public void bindWebServicesILContext(PlatformX5WebProxies.SessionService.ilContext p_sessionServiceILContext)
        {
            // Every proxy namespace has its own generated ilContext type, so one instance cannot
            // be shared and the four session values are copied into each type.
            ILCLogging.HandleLogging("******* Start - " + "bindWebServicesILContext " + "******" + DateTime.Now, LogMessageType.INFO, LogMessagePriority.Low);
            // The session context is also rebuilt as a new object, so later changes to the
            // caller's object are not seen here. A null argument throws on the next line after
            // this field has already been replaced.
            sessionServiceILContext = new PlatformX5WebProxies.SessionService.ilContext();
            sessionServiceILContext.sessionID = p_sessionServiceILContext.sessionID;
            sessionServiceILContext.globalSessionID = p_sessionServiceILContext.globalSessionID;
            sessionServiceILContext.authToken = p_sessionServiceILContext.authToken;
            sessionServiceILContext.connectSid = p_sessionServiceILContext.connectSid;

            // Each per-service context is replaced on every call, so calling this again after a
            // new login rebinds all of them to the new session.
            workspaceServiceILContext = new PlatformX5WebProxies.WorkspaceService.ilContext();
            workspaceServiceILContext.sessionID = p_sessionServiceILContext.sessionID;
            workspaceServiceILContext.globalSessionID = p_sessionServiceILContext.globalSessionID;
            workspaceServiceILContext.authToken = p_sessionServiceILContext.authToken;
            workspaceServiceILContext.connectSid = p_sessionServiceILContext.connectSid;

            publicationServiceILContext = new PlatformX5WebProxies.PublicationService.ilContext();
            publicationServiceILContext.sessionID = p_sessionServiceILContext.sessionID;
            publicationServiceILContext.globalSessionID = p_sessionServiceILContext.globalSessionID;
            publicationServiceILContext.authToken = p_sessionServiceILContext.authToken;
            publicationServiceILContext.connectSid = p_sessionServiceILContext.connectSid;

            userServiceILContext = new PlatformX5WebProxies.UserService.ilContext();
            userServiceILContext.sessionID = p_sessionServiceILContext.sessionID;
            userServiceILContext.globalSessionID = p_sessionServiceILContext.globalSessionID;
            userServiceILContext.authToken = p_sessionServiceILContext.authToken;
            userServiceILContext.connectSid = p_sessionServiceILContext.connectSid;

            folderServiceILContext = new PlatformX5WebProxies.FolderService.ilContext();
            folderServiceILContext.sessionID = p_sessionServiceILContext.sessionID;
            folderServiceILContext.globalSessionID = p_sessionServiceILContext.globalSessionID;
            folderServiceILContext.authToken = p_sessionServiceILContext.authToken;
            folderServiceILContext.connectSid = p_sessionServiceILContext.connectSid;

            attachmentServiceILContext = new PlatformX5WebProxies.AttachmentService.ilContext();
            attachmentServiceILContext.sessionID = p_sessionServiceILContext.sessionID;
            attachmentServiceILContext.globalSessionID = p_sessionServiceILContext.globalSessionID;
            attachmentServiceILContext.authToken = p_sessionServiceILContext.authToken;
            attachmentServiceILContext.connectSid = p_sessionServiceILContext.connectSid;

            organizerServiceILContext = new PlatformX5WebProxies.OrganizerService.ilContext();
            organizerServiceILContext.sessionID = p_sessionServiceILContext.sessionID;
            organizerServiceILContext.globalSessionID = p_sessionServiceILContext.globalSessionID;
            organizerServiceILContext.authToken = p_sessionServiceILContext.authToken;
            organizerServiceILContext.connectSid = p_sessionServiceILContext.connectSid;

            groupServiceILContext = new PlatformX5WebProxies.GroupService.ilContext();
            groupServiceILContext.sessionID = p_sessionServiceILContext.sessionID;
            groupServiceILContext.globalSessionID = p_sessionServiceILContext.globalSessionID;
            groupServiceILContext.authToken = p_sessionServiceILContext.authToken;
            groupServiceILContext.connectSid = p_sessionServiceILContext.connectSid;

            alertServiceILContext = new PlatformX5WebProxies.AlertService.ilContext();
            alertServiceILContext.sessionID = p_sessionServiceILContext.sessionID;
            alertServiceILContext.globalSessionID = p_sessionServiceILContext.globalSessionID;
            alertServiceILContext.authToken = p_sessionServiceILContext.authToken;
            alertServiceILContext.connectSid = p_sessionServiceILContext.connectSid;

            permissionServiceILContext = new PlatformX5WebProxies.PermissionService.ilContext();
            permissionServiceILContext.sessionID = p_sessionServiceILContext.sessionID;
            permissionServiceILContext.globalSessionID = p_sessionServiceILContext.globalSessionID;
            permissionServiceILContext.authToken = p_sessionServiceILContext.authToken;
            permissionServiceILContext.connectSid = p_sessionServiceILContext.connectSid;

            // Only the eleven contexts declared above are bound; the user manager, group manager,
            // authentication, MIME attachment and modified publication services get none here.
            commentServiceILContext = new PlatformX5WebProxies.CommentService.ilContext();
            commentServiceILContext.sessionID = p_sessionServiceILContext.sessionID;
            commentServiceILContext.globalSessionID = p_sessionServiceILContext.globalSessionID;
            commentServiceILContext.authToken = p_sessionServiceILContext.authToken;
            commentServiceILContext.connectSid = p_sessionServiceILContext.connectSid;
            ILCLogging.HandleLogging("******* End - " + "bindWebServicesILContext " + "******" + DateTime.Now, LogMessageType.INFO, LogMessagePriority.Low);
        }

        /// <summary>
        /// call this before every methodIdentifier
        /// 
        /// This method is no longer necessary, however I wanted to leave this code in place and doing this as a method
        /// so that the can be easily found.
        /// </summary>
        public void SetUserAgentForWebServiceCalls()
        {
            // The result is discarded, so this call has no effect beyond reading UserUri.
            string user = GetUserId(UserUri);
        }

        private string userUri;
        /// <summary>
        /// The Uri of the user, from which the user id is taken.
        /// </summary>
        public string UserUri
        {
            get { return userUri; }

            set { userUri = value; }
        }

        /// <summary>
        /// Method to get userId
        /// </summary>
        /// <param name="p_userUri"></param>
        /// <returns></returns>
        public string GetUserId(string p_userUri)
        {
            // The dot must appear after the first character; an input such as ".abc" fails the
            // test and is returned unchanged, as are null and the empty string.
            if (p_userUri != null && p_userUri != "" && p_userUri.IndexOf(".") > 0)
            {
                // Takes the text between the first and second dots, for example "u.42.x" gives
                // "42". An input ending in its only dot, such as "u.", gives the empty string.
                return p_userUri.Split('.')[1].ToString();
            }
            return p_userUri;
        }

        # endregion Methods
    }
}
