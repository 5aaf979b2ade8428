using System;
using Lanvivio.Common;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.Utilities;
using System.Windows.Forms;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Action.LinkRemapping;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Client.Surrogate;

namespace Lanvivio.Client
{
    /// <summary>
    /// Manages all Client Tasks
    /// Provides an interface for user interface related tasks.
    /// </summary>
    public sealed class ClientManager : AbstractController
    {   
        private IDirtyObjectsConsumer consumer;
        private IAuthenticator authenticator;
        private ObjectManager objectManager;
        private AbstractSessionManager m_sessionManager;
        private IUser m_user;
        private AbstractServiceDelegate m_serviceDelegate;
        private String channelUri;

        private Thread m_invokeThread;
        private AutoResetEvent m_invokeStartEvent;
        private AutoResetEvent m_invokeResultEvent;
        private InvokeAction m_invokeObj;
        private ClientType clientType;       
        private bool shuttingDown;

        #region Accessor validation
                
        /// <summary>
        /// Gets or Sets the current ClientType value.
        /// </summary>
        public ClientType ClientType 
        {
            get { return clientType; }
            set { clientType = value; }
        }                      

        #endregion

        #region Constructor validation

        /// <summary>
        /// Initializes all internal objects
        /// </summary>
        private void InitializeClientManager(IDirtyObjectsConsumer consumer)
        {
            m_invokeStartEvent = new AutoResetEvent(false);
            m_invokeResultEvent = new AutoResetEvent(false);
            m_invokeObj = new InvokeAction();
            // The background thread is started at construction and lives until shutdownPlatform
            // aborts it; it is a foreground thread, so it keeps the process alive if
            // shutdownPlatform is never called.
            m_invokeThread = new Thread(new ThreadStart(InvokeProc));
            m_invokeThread.Start();
            this.consumer = consumer;
            objectManager = new ObjectManager();
            m_sessionManager = PlatformSetupLibrary.SetupHelper.GetInstance().SessionManager;
        }
        /// <summary>
        /// Initializes with already setup SessionManager
        /// </summary>
        /// <param name="consumer"></param>
        /// <param name="sessionMgr"></param>
        private void InitializeClientManager(IDirtyObjectsConsumer consumer, AbstractSessionManager sessionMgr)
        {
            // ClientType has to be set before this constructor path runs; it falls back to its
            // default value otherwise, and a StandAlone manager leaves the invoke thread, events
            // and m_invokeObj null.
            if (ClientType != ClientType.StandAlone)
            {
                m_invokeStartEvent = new AutoResetEvent(false);
                m_invokeResultEvent = new AutoResetEvent(false);
                m_invokeObj = new InvokeAction();
                m_invokeThread = new Thread(new ThreadStart(InvokeProc));
                m_invokeThread.Start();
            }
            this.consumer = consumer;
            objectManager = new ObjectManager();
            m_sessionManager = sessionMgr;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="consumer"></param>
        public ClientManager(IDirtyObjectsConsumer consumer)
        {
            InitializeClientManager(consumer);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="consumer"></param>
        /// <param name="authenticator"></param>
        public ClientManager(IDirtyObjectsConsumer consumer , IAuthenticator authenticator)
        {
            ILCLogging.HandleLogging("ClientManager start", LogMessageType.Informational, LogMessagePriority.Debug);
            InitializeClientManager(consumer);
            this.authenticator = authenticator;
            // Construction ends by starting login through the authenticator, which calls back into
            // LoginHandler; the invoke thread and session manager must be set up before that
            // point.
            this.authenticator.Login(new LoginHandler(this.LoginHandler), false, null);
            ILCLogging.HandleLogging("ClientManager end", LogMessageType.Informational, LogMessagePriority.Debug);
        }

        /// <summary>
        /// Constructor to initialize with already setup SessionManager
        /// </summary>
        /// <param name="consumer"></param>
        /// <param name="authenticator"></param>
        /// <param name="sessionMgr"></param>
        public ClientManager(IDirtyObjectsConsumer consumer, IAuthenticator authenticator, AbstractSessionManager sessionMgr)
        {
            Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("ClientManager start", LogMessageType.Informational, LogMessagePriority.Debug);
            InitializeClientManager(consumer, sessionMgr);
            this.authenticator = authenticator;
            this.authenticator.Login(new LoginHandler(this.LoginHandler), false, null);
            Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("ClientManager end", LogMessageType.Informational, LogMessagePriority.Debug);
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Associates an authenticator object with the ClientManager
        /// </summary>
        /// <param name="authenticator">IAuthenticator</param>
        public void SetAuthenticator(IAuthenticator authenticator)
        {
            this.authenticator = authenticator;
            this.authenticator.Login(new LoginHandler(this.LoginHandler), false, null);
        }

        /// <summary>
        /// User accessor method.
        /// </summary>
        public override Lanvivio.Common.BusinessObject.Interface.IUser User
        {
            get
            {
                
                return m_user;
            }
        }

        /// <summary>
        /// User accessor method from serviceDelegate.
        /// </summary>
        public Lanvivio.Common.BusinessObject.Interface.IUser GetUser
        {
            get
            {
                if (objectManager != null && m_serviceDelegate != null)
                {
                    // Every read fetches the principal again from the service delegate and
                    // overwrites the cached m_user; the old value is kept only if no delegate
                    // exists yet.
                    m_user = objectManager.convertToSurrogate(m_serviceDelegate.getPrincipal()) as Lanvivio.Common.BusinessObject.Interface.IUser;
                }
                if (m_user == null)
                {
                    Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("GetUser - NULL User", LogMessageType.Error, LogMessagePriority.Low);
                }
                return m_user;
            }
        }

        /// <summary>
        ///This method is used to open the public system
        /// </summary>
        /// <returns></returns>
        public bool PublicSystemAccess()
        {
            bool result = false;
            try
            {
                m_serviceDelegate = m_sessionManager.PublicSystemAccess();
                m_user = objectManager.convertToSurrogate(m_serviceDelegate.getPrincipal()) as Lanvivio.Common.BusinessObject.Interface.IUser;
                if (m_user == null)
                {
                    Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("LoginHandler - NULL User", LogMessageType.Error, LogMessagePriority.Low);
                }
                result = true;
            }
            catch (SessionExpiredException sException)
            {
                // The stored session id is cleared so that the expired session is not reused, and
                // the method then returns false.
                ConnectionParameters.SessionId = "";
                ILCException.HandleException(sException);
                consumer.ConsumeException(sException);
            }
            return result;
        }


        /// <summary>
        /// Method to renew the IAM Session with the credential and the new tokens recieved from the code flow call within the client application.
        /// </summary>
        /// <param name="cred"></param>
        /// <param name="sessions"></param>
        /// <returns></returns>
        public LoginResponse RenewIAMSessionWithNewTokens(Credential cred, Sessions sessions)
        {
            LoginResponse response = new LoginResponse();
                m_serviceDelegate = m_sessionManager.RenewSessionWithIAMTokens(cred, sessions);
                if (!string.IsNullOrEmpty(channelUri))
                {
                    m_serviceDelegate.RegisterClient(channelUri);
                }
                m_user = objectManager.convertToSurrogate(m_serviceDelegate.getPrincipal()) as Lanvivio.Common.BusinessObject.Interface.IUser;
                if (m_user == null)
                {
                    Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("LoginHandler - NULL User", LogMessageType.Error, LogMessagePriority.Low);
                }
                response.Status = LoginStatus.Success;

            return response;
        }


        /// <summary>
        /// This method is used to login with the session id and jwt tokens provided by foxtrot login UI.
        /// </summary>
        /// <param name="cred"></param>
        /// <param name="sessions"></param>
        /// <returns></returns>
        public LoginResponse LoginWithSession(Credential cred, Sessions sessions)
        {
            LoginResponse response = new LoginResponse();

                m_serviceDelegate = m_sessionManager.loginWithSession(cred, sessions);
                if(!string.IsNullOrEmpty(channelUri))
                {
                    m_serviceDelegate.RegisterClient(channelUri);
                }
                m_user = objectManager.convertToSurrogate(m_serviceDelegate.getPrincipal()) as Lanvivio.Common.BusinessObject.Interface.IUser;
                if (m_user == null)
                {
                    Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("LoginHandler - NULL User", LogMessageType.Error, LogMessagePriority.Low);
                }
                response.Status = LoginStatus.Success;
            
            return response;
        }

        /// <summary>
        /// This method is used to login with the session id and jwt tokens provided by foxtrot login UI.
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="iamToken"></param>
        /// <param name="connectSid"></param>
        /// <param name="iamAccessToken"></param>
        /// <param name="iamRefreshToken"></param>
        /// <param name="isRealSession"></param>
        /// <param name="endSession"></param>
        /// <param name="csfToken"></param>
        /// <returns></returns>
        public LoginResponse LoginWithSession(string sessionId, string iamToken, string connectSid, string iamAccessToken, string iamRefreshToken, bool isRealSession, bool endSession, string csfToken = "")
        {
            LoginResponse response = new LoginResponse();
            try
            {
                m_serviceDelegate = m_sessionManager.loginWithSession(sessionId, iamToken, connectSid, iamAccessToken, iamRefreshToken, isRealSession, endSession, csfToken);
                // As in the other login paths, channelUri is registered only when it is set.
                if (!string.IsNullOrEmpty(channelUri))
                {
                    m_serviceDelegate.RegisterClient(channelUri);
                }
                m_user = objectManager.convertToSurrogate(m_serviceDelegate.getPrincipal()) as Lanvivio.Common.BusinessObject.Interface.IUser;
                if (m_user == null)
                {
                    Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("LoginHandler - NULL User", LogMessageType.Error, LogMessagePriority.Low);
                }
                response.Status = LoginStatus.Success;
            }
            catch (SessionExpiredException sException)
            {
                // On an expired session the response is returned without a success status.
                ConnectionParameters.SessionId = "";
                ILCException.HandleException(sException);
                consumer.ConsumeException(sException);
            }
            
            return response;
        }

        /// <summary>
        ///This method is used to authenticate user external id with IAM GUAC.
        /// </summary>
        /// <param name="credential"></param>
        /// <returns></returns>
        public Credential GetSSOOpenToken(Credential credential)
        {            
                credential = m_sessionManager.GetSSOOpenToken(credential);
            
            return credential;
        }

        /// <summary>
        /// Login User
        /// </summary>
        /// <param name="cred"></param>
        /// <param name="endSession"></param>
        public LoginResponse LoginHandler(Credential cred, bool endSession,  string fingerPrint)
        {
            LoginResponse response = new LoginResponse();
            // The client id is compared without regard to case, choosing between user
            // authentication and normal login on the session manager.
            if (ConnectionParameters.ClientId.ToLower() == "calderix-c")
                m_serviceDelegate = m_sessionManager.AuthenticateUser(cred, endSession);
            else
                m_serviceDelegate = m_sessionManager.login(cred, endSession);
            // Registration of the remoting callback channel is skipped when no channel URI has
            // been set.
            if(!string.IsNullOrEmpty(channelUri))
            {
                m_serviceDelegate.RegisterClient(channelUri);
            }
            m_user = objectManager.convertToSurrogate(m_serviceDelegate.getPrincipal()) as Lanvivio.Common.BusinessObject.Interface.IUser;
            response.Status = LoginStatus.Success;            
            response.UserAuthenticationFlag = m_serviceDelegate.getUserAuthenticationFlag();
            // A remembered ticket is stored only for online, non-SSO users, and only when a new
            // ticket number has been placed in the call context; m_user must not be null at this
            // point.
            if (cred.RememberMe && m_user.NetWorkStatus != NetWorkStatus.Offline)
            {
                string newTicketNumber = string.Empty;
                if (!cred.IsSSOUser)
                {
                    // GetData returns null when no ticket was placed in the call context, in which
                    // case the conversion yields an empty string.
                    newTicketNumber = Convert.ToString(CallContext.GetData("NewTicketNumber"));
                }
                if (!string.IsNullOrEmpty(newTicketNumber))
                {
                    TicketStorage.SaveNewTicketNumber(newTicketNumber, m_user.Name);                    
                }
            }
            return response;
        }
        /// <summary>
        /// This method is used to log out the authenticated user.
        /// </summary> 
        /// <returns></returns>
        public bool LogOut()
        {
            // Without a session manager or a signed-in user, no logout is attempted and the method
            // reports false.
            if ((m_sessionManager == null) || (m_user == null))
                return false;
            return m_sessionManager.logOut(m_user.Name);
        }
        /// <summary>
        /// This method is used to get all workspaces (not all fields).
        /// </summary>
        /// <returns>IWorkspace[]</returns>
        public IWorkspace[] GetWorkspaces()
        {
            ILCLogging.HandleLogging(("Getting Workspace List from platform started at: " + DateTime.Now), LogMessageType.Informational, LogMessagePriority.Medium);
            IWorkspace[] workspaceList = m_user.getWorkspaceList();
            ILCLogging.HandleLogging(("Getting Workspace List from platform end at: " + DateTime.Now), LogMessageType.Informational, LogMessagePriority.Medium);
            return workspaceList;
        }

        /// <summary>
        /// This method is used to get all  Users Root Items.
        /// </summary>
        /// <returns>IBusinessObject[]</returns>
        public IBusinessObject[] GetUserRootItems()
        {
            ILCLogging.HandleLogging(("Getting GetUsersRootItems List from platform started at: " + DateTime.Now), LogMessageType.Informational, LogMessagePriority.Medium);
            IBusinessObject[] workspaceList = m_user.GetUsersRootItems();
            ILCLogging.HandleLogging(("Getting GetUsersRootItems List from platform end at: " + DateTime.Now), LogMessageType.Informational, LogMessagePriority.Medium);
            return workspaceList;
        }

        /// <summary>
        /// This method is used to Refresh User Root Items.
        /// </summary>
        /// <returns>IBusinessObject[]</returns>
        public IBusinessObject[] RefreshUserRootItems()
        {
            ILCLogging.HandleLogging(("Getting RefreshUserRootItems List from platform started at: " + DateTime.Now), LogMessageType.Informational, LogMessagePriority.Medium);
            IBusinessObject[] workspaceList = m_user.RefreshUsersRootItems();
            ILCLogging.HandleLogging(("Getting RefreshUserRootItems List from platform end at: " + DateTime.Now), LogMessageType.Informational, LogMessagePriority.Medium);
            return workspaceList;
        }

        /// <summary>
        /// This method is used to refresh all workspaces (not all fields).
        /// </summary>
        /// <returns>IWorkspace[]</returns>
        public IWorkspace[] RefreshWorkspaces()
        {
            ILCLogging.HandleLogging(("Refresh Workspace List from platform started at: " + DateTime.Now), LogMessageType.Informational, LogMessagePriority.Medium);
            IWorkspace[] returnValue = null;
            // Returns null instead of throwing when no user is signed in; the other workspace
            // fetches dereference m_user directly and need a prior login.
            if (m_user != null)
            {
                returnValue = m_user.RefreshWorkspaceList();
            }
            ILCLogging.HandleLogging(("Refresh Workspace List from platform end at: " + DateTime.Now), LogMessageType.Informational, LogMessagePriority.Medium);
            return returnValue;
        }

        /// <summary>
        /// This method is used to refresh all workspaces and activities 
        /// (both ids - PARENT_WORkSPACE_ID and WORKSPACE_ID)
        /// </summary>
        /// <returns>IWorkspace[] </returns>
        public IWorkspace[] GetAllWorkspaces()
        {
            ILCLogging.HandleLogging(("Getting Workspace List from platform started at: " + DateTime.Now), LogMessageType.Informational, LogMessagePriority.Medium);
            IWorkspace[] returnValue = m_user.getAllWorkspaceList();
            ILCLogging.HandleLogging(("Getting Workspace List from platform end at: " + DateTime.Now), LogMessageType.Informational, LogMessagePriority.Medium);
            return returnValue;
        }

        /// <summary>
        /// This method is used to refresh all workspaces and activities 
        /// (both ids - PARENT_WORkSPACE_ID and WORKSPACE_ID)
        /// </summary>
        /// <returns>IWorkspace[] </returns>
        public IWorkspace[] RefreshAllWorkspaces()
        {
            ILCLogging.HandleLogging(("Refresh Workspace List from platform started at: " + DateTime.Now), LogMessageType.Informational, LogMessagePriority.Medium);
            IWorkspace[] returnValue = m_user.RefreshAllWorkspaceList();
            ILCLogging.HandleLogging(("Refresh Workspace List from platform end at: " + DateTime.Now), LogMessageType.Informational, LogMessagePriority.Medium);
            return returnValue;
        }

        /// <summary>
        /// Get Time of last password reset
        /// </summary>
        /// <returns></returns>
        public DateTime?GetLastPasswordResetDateTime()
        {
            ILCLogging.HandleLogging("GetLastPasswordResetDateTime begin", LogMessageType.Informational, LogMessagePriority.Debug);
            DateTime? date = m_user.GetLastPasswordResetDateTime();
            ILCLogging.HandleLogging("GetLastPasswordResetDateTime end", LogMessageType.Informational, LogMessagePriority.Debug);
            return date;
        }

        /// <summary>
        /// Reset the password of the user in the credential
        /// </summary>
        /// <param name="credential"></param>
        /// <returns>false if the reset failed</returns>
        public bool ResetPassword(Credential credential)
        {
            ILCLogging.HandleLogging("ResetPassword begin", LogMessageType.Informational, LogMessagePriority.Debug);
            bool result = true;
            try
            {
                m_sessionManager.ResetPassword(credential);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                result = false;
            }
            ILCLogging.HandleLogging("ResetPassword end", LogMessageType.Informational, LogMessagePriority.Debug);
            return result;
        }

        /// <summary>
        /// Set the type of client application.
        /// </summary>
        /// <param name="clientType"><see cref="Lanvivio.Common.Utilities.ClientType"/> enum value.</param>
        public void SetClientType(ClientType clientType)
        {
            ClientType = clientType;
        }
     #endregion

           /// <summary>
        /// Handles all synchronous action invocations to the platform
        /// </summary>
        /// <param name="action">Action to be invoked on the platform.</param>
        /// <returns></returns>
        public override Object invoke(AbstractAction action)
        {
            ILCLogging.HandleLogging("invoke() begin: " + action, LogMessageType.Informational, LogMessagePriority.Medium);
            InvocationResult result = null;
            // If the soft exception is consumed then invoke() will be called again until this flag
            //  is set to false
            bool consumeException;

            // The whole call is retried while the consumer reports that it consumed the exception,
            // for instance after the user re-authenticates; if the consumer returns false, the
            // loop ends and invoke() returns null or the last result.
            do
            {
                try
                {
                  
                    // Check to see if the action needs to be invoked asynchronously
                    if ((action is UserActionRefreshWorkspaces) ||
                        (action is UserActionRefreshAllWorkspaces) ||
                        (action is WorkspaceActionRetrieveWorkspaceFromServer) ||
                        (action is WorkspaceActionUpdateWorkspace) ||
                        (action is UserActionGetWorkspaces) ||
                        (action is WorkspaceActionGetIndexErrorReport) ||
                        (action is WorkspaceActionGetTopLevelFolders) ||
                        (action is WorkspaceActionGetTopLevelFoldersForDownload) ||
                        (action is UserActionGetAllWorkspaces) ||
                        (action is BulkJobActionAddToQueue)  ||
                        (action is BulkJobActionDeleteFromQueue ) ||
                        (action is BulkJobActionDeleteByContent ) ||
                        (action is BulkJobActionAddObjectToDWQueue) ||
                        (action is BulkJobActionDownloadSingleDocument) ||
                        (action is UserActionGetILCWorkspaces) ||
                        (action is UserActionGetWorkspaceById) ||
                        (action is WorkspaceActionPDFLinkRemapping && ((WorkspaceActionPDFLinkRemapping)action).Status != PDFLinkRemappingStatus.ForAnnotationCorrection) ||
                        (action is WorkspaceActionGetWorkspaceUsers) ||
                        ( action is WorkspaceActionGetWorkspaceUser) ||
                        (action is GetDistributionsListAction)   ||
                        (action is UserActionStartBulkImport) ||
                        (action is WorkspaceActionCancelLinkRemapping) ||
                        (action is CommitImportedUserChangesAction) ||
                        (action is ContentActionGetPermissionApplied)||
                        (action is WorkspaceActionApplyGroupPermissions) ||
                        (action is UserActionCreateWorkspace) ||
                        (action is WorkspaceActionSetContentGroupPermission)||
                        (action is WorkspaceActionRevertStagedPermissions) || 
                        (action is UserActionCloneWorkspace) ||
                        (action is UpdateTemplateFilePathAction) ||
                        (action is ExecuteDistributionAction) ||
                        (action is UpdateDataFilePathAction) ||
                        (action is ReportManagerAction) ||
                        (action is UserActionGetCloneableWorkspaces) ||
                        (action is PopulateUserObjectFromDataAction) ||
                        (action is GetImportedWorkspaceUserDataErrorsAction) ||
                        (action is GetImportedWorkspaceGroupDataErrorsAction) ||
                        (action is ImportedGroupsAction) ||
                        (action is ImportedUsersAction) ||
                        (action is WorkspaceActionLazyGetTopLevelFolders) ||
                        (action is FolderActionGetFolderContents) ||
                        (action is CreateLocalContentAction) ||
                        (action is WorkspaceActionSetStagingPermissions) ||
                        (action is WorkspaceActionLazyLoadCFDefinitions)||
                        (action is WorkspaceCloningOptionsActionSetTemplate)||
                        (action is WorkspaceActionSaveCloningSelection) || 
                        (action is WorkspaceActionGetWorkspaceAgreementData ) ||
                        (action is WorkspaceActionIsAvailableLocally) ||
                        (action is WorkspaceActionRetrieveWorkspace) ||
                        (action is WorkspaceActionIsInSynchQueue)||
                        (action is WorkspaceActionSetGroupPermissionApplied)||
                        (action is UserActionGetDealGroup)||
                        (action is UserActionLightStreamerConnect)||
                        (action is UserActionUpdateDMSTransferStatus)||
                        (action is UpdateWorkspaceIDIDistributionSettingAction))  
                    {

                        // StandAlone clients call the service delegate directly on the calling
                        // thread; the constructor taking a session manager starts no invoke thread
                        // or events for them, so this branch must not be reached for StandAlone.
                        if (ClientType != ClientType.StandAlone)
                        {
                            // Make sure that there are no other calls being processed
                            if (m_invokeObj.IsBusy)
                            {
                                InvokeBusyException busyException = new InvokeBusyException();
                                busyException.ErrorCode = "IL_1_01_001";
                                throw busyException;
                            }

                            // Set up the object that transfers the data to the asynchronous thread 
                            m_invokeObj.IsBusy = true;
                            // The active form is captured once so that progress is switched off on
                            // the same form it was switched on, even if focus moves while messages
                            // are pumped.
                            Form activeForm = Form.ActiveForm;
                            try
                            {
                                EnableProgress(activeForm, true, new ProgressEventArgs(Convert.ToString(action), string.Empty, 0));
                            }
                            catch (Exception ex)
                            {
                                // Under Mono a form's progress handler may run on a worker thread
                                // that invokes and fail there; the call goes on, so that the busy
                                // flag is cleared below.
                                ILCException.HandleException(ex);
                            }
                            // Result and Exception are cleared before the thread is started so
                            // that values from the previous call are never returned for this one.
                            m_invokeObj.Action = action;
                            m_invokeObj.Exception = null;
                            m_invokeObj.Result = null;
                            // Activate the asynchronous thread
                            m_invokeStartEvent.Set();
                            // Block until the invoke thread signals a result, waking every 50 ms
                            // to pump the message loop so the window keeps repainting and the
                            // progress display stays live. The loop ends only when
                            // m_invokeResultEvent is set, which InvokeProc always does in its
                            // finally block, and which shutdownPlatform also does.
                            while (m_invokeResultEvent.WaitOne(50,false) == false)
                            {
                                // Refresh UI before the invoke thread is available
                                //  Refreshing the UI here will allow the client to do the enable/disable
                                //    operation without number of repaints
                                Application.DoEvents();
                            }
                            try
                            {
                                EnableProgress(activeForm, false, new ProgressEventArgs(Convert.ToString(action), string.Empty, 100));
                            }
                            catch (Exception ex)
                            {
                                ILCException.HandleException(ex);
                            }
                            result = m_invokeObj.Result;
                            // IsBusy is cleared before the saved exception is rethrown, so a
                            // failed call does not leave every later asynchronous invoke rejected
                            // as busy.
                            m_invokeObj.IsBusy = false;
                            if (m_invokeObj.Exception != null)
                            {

                                // Pass the exception from the asynchronous thread to the caller of invoke
                                throw m_invokeObj.Exception;
                            }
                                       
                        }
                        else
                        {
                            result = m_serviceDelegate.invoke(action);
                        }
                    }
                    else
                    {
                        result = m_serviceDelegate.invoke(action);
                    }

                    // Check for Async operation
                    if ((result != null) && (result.ReturnValue is IJob))
                    {
                        IJob job = result.ReturnValue as IJob;

                        if (ClientType != ClientType.StandAlone)
                        {
                            // Poll for a result
                            Form activeForm = Form.ActiveForm;
                            EnableProgress(activeForm, true, new ProgressEventArgs(Convert.ToString(action), string.Empty, 0));
                            JobProgress progress = job.GetProcessStatus();
                            if (progress != null)
                            {
                                UpdateProgressStatus(Form.ActiveForm, new ProgressEventArgs(Convert.ToString(action), progress.StatusMessage, progress.PercentCompleted));
                            }
                            // Polls job status as fast as it can without delay, pumping messages
                            // after each poll so the progress bar and window stay responsive.
                            while (!job.IsJobCompleted())
                            {
                                JobProgress status = job.GetProcessStatus();
                                if (status != null)
                                {
                                    UpdateProgressStatus(Form.ActiveForm, new ProgressEventArgs(Convert.ToString(action), status.StatusMessage, status.PercentCompleted));
                                }
                                Application.DoEvents();
                            }
                            EnableProgress(activeForm, false, new ProgressEventArgs(Convert.ToString(action), string.Empty, 100));
                        }
                        else
                        {
                            // Poll for a result
                            do
                            {
                            } while (!job.IsJobCompleted());
                        }
                    }
                    // Reached only on success, which ends the retry loop.
                    consumeException = false;
                }
                catch (WebServiceCommunicationException ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);
                    consumeException = consumer.ConsumeException(ex);
                    // Sync job list fetches also need their own retry callback once the consumer
                    // has dealt with the failure.
                    if (consumeException && action is UserActionGetSyncJobProxyList)
                    {
                        //Invoke the callback for make retry action after the authentication.
                        m_user.RetryUpdateSyncJobs();
                    }
                }
                catch (SessionExpiredException sException)
                {
                    ILCException.HandleException(sException, LogMessageType.Error);
                    consumeException = consumer.ConsumeException(sException);
                }
                catch (PermissionException pException)
                {
                    if (ClientType != ClientType.StandAlone)
                    {
                        // The progress display is switched off here because a permission failure
                        // thrown by the rethrow above skips the EnableProgress(false) call in the
                        // normal path.
                        EnableProgress(Form.ActiveForm, false, new ProgressEventArgs(Convert.ToString(action), string.Empty, 100));
                    }
                    ILCException.HandleException(pException, LogMessageType.Error);
                    //This means that the exception is not consumed
                    consumeException = consumer.ConsumeException(pException);
                }
                catch (InvokeBusyException invException)
                {
                    ILCException.HandleException(invException, LogMessageType.Error);
                    //This means that the exception is not consumed
                    consumeException = consumer.ConsumeException(invException);
                    // The busy rejection must not return a stale result left over from an earlier
                    // pass of the loop.
                    result = null;
                }
                catch (MultiFactorAuthenticationException mfaException)
                {
                    ILCException.HandleException(mfaException , LogMessageType.Error);
                    consumeException = consumer.ConsumeException(mfaException);
                    if (consumeException && action is UserActionGetSyncJobProxyList)
                    {
                        //Invoke the callback for make retry action after the MFA authentication.
                        m_user.RetryUpdateSyncJobs();
                    }
                }

            } while (consumeException);

            // A null result here means either the delegate returned none or the last exception was
            // not consumed.
            if (result == null)
            {
                ILCLogging.HandleLogging("invoke() result is null", LogMessageType.Error, LogMessagePriority.Low);
                return null;
            }

            // Check for entities to update
            // Only update if the user has logged out then the consumer may not still exist
            if ((result.DirtyObjects != null) && (result.DirtyObjects.Count > 0) && !shuttingDown)
            {
                List<IBusinessObject> dirtyBO = new List<IBusinessObject>();
                foreach (AbstractProxy o in result.DirtyObjects)
                {
                    dirtyBO.Add((IBusinessObject)(objectManager.convertToSurrogate(o) as AbstractSurrogate));
                }
                consumer.consume(dirtyBO);
            }
            // End of entity update

            ILCLogging.HandleLogging("invoke() finish: " + action, LogMessageType.Informational, LogMessagePriority.Medium);

            // Translate the return value and return it
            return objectManager.convertToSurrogate(result.ReturnValue);
        }

        // Runs the invocations in a separate thread to process events from the message pump in the meantime
        private void InvokeProc()
        {
            ILCLogging.HandleLogging("InvokeProc Starting", LogMessageType.Informational, LogMessagePriority.Medium);
            try
            {
                // Thread infinite loop
                while (true)
                {
                    // The thread sleeps here between calls; each Set of m_invokeStartEvent runs
                    // exactly one action, since AutoResetEvent resets itself after releasing one
                    // waiter.
                    m_invokeStartEvent.WaitOne();
                    try
                    {
                        // Float all exceptions back to the calling thread
                        try
                        {
                            // Need to check for value here in case the main thread has a timing 
                            //   window where it shuts things down without telling the
                            //   background thread to halt.
                            if ((m_invokeObj != null) && (m_invokeObj.Action != null))
                            {
                                // Only this line runs on the background thread; the caller's
                                // thread is parked in the WaitOne loop in invoke() until
                                // m_invokeResultEvent is set, so m_invokeObj is not touched by
                                // both threads at once during a call.
                                m_invokeObj.Result = m_serviceDelegate.invoke(m_invokeObj.Action);
                            }
                        }
                        catch (Exception ex)
                        {
                            if (m_invokeObj != null)
                            {
                                // Save exception and pass it to the caller
                                m_invokeObj.Exception = ex;
                            }
                        }
                    }
                    finally
                    {
                        // Setting the result event in finally guarantees the waiting caller is
                        // released even when the action is null or the call throws; without it
                        // invoke() would spin in its DoEvents loop forever.
                        m_invokeResultEvent.Set();
                    }
                }
            }
            catch (ThreadAbortException)
            {
                ILCLogging.HandleLogging("InvokeProc Shutting Down", LogMessageType.Informational, LogMessagePriority.Medium);
            }
        }

        /// <summary>
        /// Shuts down the session manager
        /// </summary>
        /// <returns></returns>
        public override bool shutdownPlatform()
        {
            // Set first so that an invoke() released by the event below skips handing dirty
            // objects to a consumer that may be going away.
            shuttingDown = true;
            // Release the invoke thread in case it is waiting
            if (m_invokeResultEvent != null)
                m_invokeResultEvent.Set();
            if (m_invokeThread != null )
            {
                // Shut down the thread
                m_invokeThread.Abort();

                // Setting the start event after Abort lets a thread blocked in WaitOne wake up so
                // the pending abort can be raised and the thread can exit.
                m_invokeStartEvent.Set();

                return true;
            }            
            return false;
        }

        /// <summary>
        /// Whether proxy authentication is required.
        /// </summary>
        /// <returns></returns>
        public bool IsProxyAuthRequired()
        {
            if (m_sessionManager == null)
                return false;
            return m_sessionManager.IsProxyAuthRequire();
        }

        /// <summary>
        /// Method to fetch the partner idp id, if it is assigned to a user.
        /// </summary>
        /// <param name="emailAddress"></param>
        /// <returns></returns>
        public string RetrieveSSOPartnerIdpId(string emailAddress)
        {
            string ssoPartnerIdpId = string.Empty;
            if (m_sessionManager != null)
                ssoPartnerIdpId = m_sessionManager.RetrieveSSOPartnerIdpId(emailAddress);
            return ssoPartnerIdpId;
        }

        /// <summary>
        /// First call the client application makes to the platform. If the user has a valid JWT token,
        /// proceed to further process. If JWT is not present then return the 
        /// IAM GUAC URL for the IAM authentication process.
        /// </summary>
        /// <param name="emailAddress"></param>
        /// <returns></returns>
        public string DoInitialIAMAuthentication(string emailAddress)
        {
            string initialIAMAuthResponse = null;
            if (m_sessionManager != null)
            {
                initialIAMAuthResponse = m_sessionManager.DoInitialIAMAuthentication(emailAddress);
            }
            return initialIAMAuthResponse;
        }

        /// <summary>
        /// Check if new IAM Authentication service is available on the platform.
        /// </summary>
        public bool IsNewIAMAuthServiceAvailable()
        {
            bool isNewIAMAPIServiceAvailable = false;
            if (m_sessionManager != null)
            {
                try
                {
                    isNewIAMAPIServiceAvailable = m_sessionManager.IsNewIAMAuthServiceAvailable();
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    // Rethrowing with "throw e" resets the stack trace to this method.
                    throw e;
                }
            }
            return isNewIAMAPIServiceAvailable;
        }

        /// <summary>
        /// Method will be called from client application when authentication by IAM client id and client secret is required.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        /// <returns></returns>
        public Tuple<string, string> DoIAMAuthentication(string clientId, string clientSecret)
        {
            Tuple<string, string> clientResponse = null;
            if (m_sessionManager != null)
            {
                clientResponse = m_sessionManager.DoIAMAuthentication(clientId, clientSecret);
            }
            return clientResponse;
        }

        /// <summary>
        /// Method will be called from client application to check user's email address with the 
        /// IAM provisional service.
        /// </summary>
        /// <param name="emailAddress"></param>
        /// <returns></returns>
        public bool IAMLoginPreCheck(string emailAddress)
        {
            bool precheckSuccessful = false;
            if (m_sessionManager != null)
            {
                precheckSuccessful = m_sessionManager.IAMLoginPreCheck(emailAddress);
            }
            return precheckSuccessful;
        }

        /// <summary>
        /// Method will be called from client application to initiate Authentication with the username and password.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="deviceToken"></param>
        /// <returns></returns>
        public Tuple<string,string,List<List<Tuple<string, string>>>> DoIAMAuthentication(string username, string password, string deviceToken)
        {
            Tuple<string, string, List<List<Tuple<string, string>>>> clientResponse = null;
            if (m_sessionManager != null)
            {
                clientResponse = m_sessionManager.DoIAMAuthentication(username, password, deviceToken);
            }
            return clientResponse;
        }

        /// <summary>
        /// Method will be called from client application to send the user's unique mfa indentifier and Jwt token for further processing at the IAM MFA provider.
        /// </summary>
        /// <param name="mfaIdentifier"></param>
        /// <param name="jwt"></param>
        /// <returns></returns>
        public Tuple<string, List<Tuple<string, string>>> DoIAM_MFAChallenge(string mfaIdentifier, string jwt)
        {
            Tuple<string, List<Tuple<string, string>>> clientResponse = null;
            if (m_sessionManager != null)
            {
                clientResponse = m_sessionManager.DoIAM_MFAChallenge(mfaIdentifier, jwt);
            }
            return clientResponse;
        }

        /// <summary>
        /// Method will be called from client application to send the user's unique mfa indentifier and verification code for further processing at the provisional services.
        /// </summary>
        /// <param name="mfaIdentifier"></param>
        /// <param name="verificationCode"></param>
        /// <param name="jwt"></param>
        /// <returns></returns>
        public Tuple<string, string> DoIAM_MFAChallengeVerify(string mfaIdentifier, string verificationCode, string jwt)
        {
            Tuple<string, string> clientResponse = null;
            if (m_sessionManager != null)
            {
                clientResponse = m_sessionManager.DoIAM_MFAChallengeVerify(mfaIdentifier, verificationCode, jwt);
            }
            return clientResponse;
        }

        /// <summary>
        /// Method to handle the Provider Callback received from Okta for 3 Way Handshake
        /// </summary>
        /// <param name="providerId"></param>
        /// <param name="ilAuthCookie"></param>
        /// <returns></returns>
        public Tuple<string,string> DoIAMProviderCallback(string providerId, string ilAuthCookie)
        {
            Tuple<string, string> clientResponse = null;
            if (m_sessionManager != null)
            {
                clientResponse = m_sessionManager.DoIAMProviderCallback(providerId, ilAuthCookie);
            }
            return clientResponse;
        }

        /// <summary>
        /// Implementation for retry scenario for connection errors to webservices.
        /// </summary>
        /// <returns></returns>
        public override bool Retry()
        {
            // Connection retries are never performed by this controller.
            return false;
        }

        /// <summary>
        /// Return IDistributionsSetting list populated with DistSettingType for Draft
        /// </summary>
        /// <param name="distSettingType">Specifies whether to populate DistSetting Type for Draft or All.</param>
        /// <param name="includeNone">To Include None AS first entry DistSetting list</param>
        /// <returns></returns>
        public IDistributionSetting[] GetDistributionsSettingList(DistributionSettingType distSettingType, bool includeNone)
        {
            
            return m_user.GetDistributionsSettingList(distSettingType, includeNone, false);
        }

        /// <summary>
        /// GetWebProxy method is used to get Web Proxy details.
        /// </summary> 
        /// <returns>WProxy</returns>
        public override WProxy GetWebProxy()
        {
            return m_serviceDelegate.getWebProxy();
        }
         /// <summary>
        ///GetGlobalSessionId method is used to get Global Session Id.
        /// </summary> 
        /// <returns>string</returns>
        public override String GetGlobalSessionId()
        {
            return m_serviceDelegate.getGlobalSessionId();
        }

        /// <summary>
        ///Method for getting ConnectSid.
        /// </summary>
        /// <returns>string</returns>
        /// 
        public override string GetConnectSid()
        {
            return m_serviceDelegate.getConnectSid();
        }

        /// <summary>
        ///Method for getting IAMToken.
        /// </summary>
        /// <returns>string</returns>
        public override string GetIAMToken()
        {
            return m_serviceDelegate.getIAMToken();
        }

        /// <summary>
        ///Method for getting IAMAccessToken.
        /// </summary>
        /// <returns>string</returns>
        public override string GetIAMAccessToken()
        {
            return m_serviceDelegate.getIAMAccessToken();
        }

        /// <summary>
        ///Method for getting IAMRefreshToken.
        /// </summary>
        /// <returns>string</returns>
        public override string GetIAMRefreshToken()
        {
            return m_serviceDelegate.getIAMRefreshToken();
        }

        /// <summary>
        /// GetServiceDelegate method is used to get Service Delegate.
        /// </summary> 
        /// <returns>bool</returns>
        public override bool GetServiceDelegate()
        {
            bool result = false;
            try
            {
                // Any failure is logged and reported as false instead of being propagated.
                m_serviceDelegate = m_sessionManager.GetServiceDelegate();
                if (m_serviceDelegate != null)
                {
                    result = true;
                }
            }
            catch(Exception exception)
            {
                ILCException.HandleException(exception);
            }
            return result;
        }

        /// <summary>
        /// GetSessionId method is used to get SessionId.
        /// </summary> 
        /// <returns>string</returns>
        public override String GetSessionId()
        {
            return m_serviceDelegate.getSessionId();
        }
        /// <summary>
        /// GetSessionToken method is used to get SessionToken.
        /// </summary> 
        /// <returns>string</returns>
        public override String GetSessionToken()
        {
            return m_serviceDelegate.getSessionToken();
        }

        /// <summary>
        /// Cleans up the registry of all connected services afetr a user has logged out.
        /// </summary>
        /// <param name="workspaceList"></param>
        public override void CleanUpRegistry(IWorkspace[] workspaceList)
        {
            // A null or empty list does nothing, so the StandAlone path in Dispose removes no
            // regions.
            if (workspaceList == null || workspaceList.Length == 0)
            {
                return;
            }

            foreach (IWorkspace workspace in workspaceList)
            {
                objectManager.RemoveRegion(workspace.Id.WorkspaceId);
            }
        }
        /// <summary>
        /// Disposes of all remote and local resources used by the ClientManager
        /// </summary>
        public override void Dispose()
        {
            if (m_sessionManager != null)
            {
                // The session manager is disposed before the workspace list is fetched below, so
                // that fetch runs after the session has already been torn down.
                m_sessionManager.Dispose();
            }
            if (ClientType == ClientType.StandAlone)
            {
                CleanUpRegistry(null);
            }
            else if (m_user != null)
        {
                CleanUpRegistry(m_user.getAllWorkspaceList());
        }
            if (m_serviceDelegate != null)
            {
                // Only the reference is dropped; nothing further is released on the delegate.
                m_serviceDelegate = null;

            }
        }

        /// <summary>
        /// This method is used to get dealgroup for the User.
        /// </summary>
        /// <returns>IDealGroup</returns>
        public IDealGroup GetDealGroup()
        {
            ILCLogging.HandleLogging(("Get dealgroup for the User from platform started at: " + DateTime.Now), LogMessageType.Informational, LogMessagePriority.Medium);
            IDealGroup dealGroup = m_user.GetDealGroup();
            ILCLogging.HandleLogging(("Get dealgroup for the User from platform end at: " + DateTime.Now), LogMessageType.Informational, LogMessagePriority.Medium);
            return dealGroup;
        }

        /// <summary>
        /// This method is used to establish connection with light streamer
        /// </summary>
        public void LightStreamerConnect()
        {
            // The global session id is stored in the logical call context so that the user
            // object's connect call can read it.
            CallContext.SetData("GlobalSessionId", this.GetGlobalSessionId());
            m_user.LightStreamerConnect();
        }
    }
}
