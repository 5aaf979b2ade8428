/*
 * Manages client login sessions as a list of ServiceDelegate connections, one per signed-in user,
 * matched by principal name without regard to case. Each sign-in path creates a fresh communicator
 * from the type given to the constructor and reuses or adds a connection. It calls the
 * communicator, which fills in the User and WProxy through ref parameters, then registers the
 * user, marks it online and stores the user, session and proxy on the connection. The
 * credential-based login paths also start the user's sync queue in the background. Follow-up steps
 * such as EULA acceptance bind a Context built from the stored connection around the communicator
 * call. Logout and the IAM helpers go through the SynchronizationManager singleton.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Configuration;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Notifications;

namespace Lanvivio.Platform
{
    /// <summary>
    /// Overrides the AbstractSessionManager entry points. Every connection it hands out is also
    /// kept in its own connection list, so later calls for the same user name find it again.
    /// </summary>
    public class SessionManager : AbstractSessionManager
    {
        #region READ ONLY VARIABLES
        /// <summary>
        /// Its signature matches StartGetWorkspaces: user, session, then proxy.
        /// </summary>
        public delegate void StartGetWorkspaceList(User user, ISession clientSession, WProxy proxy);
        /// <summary>
        /// Its signature matches StartSyncProcess. login and loginWithSession(Credential, Sessions)
        /// wrap that method in this delegate so BeginInvoke can run it on a thread-pool thread.
        /// </summary>
        public delegate void StartSyncProcessDelegate(User user, ISession clientSession, WProxy proxy);
        #endregion
        #region VARIABLE
        /// <summary>
        /// Each operation creates a new instance of this type with Activator.CreateInstance and
        /// casts it to ICommunicator. The type therefore needs a public parameterless constructor
        /// and must implement ICommunicator, or each call throws.
        /// </summary>
        private Type LoginCommunicatorType;
        /// <summary>
        /// Holds one entry per user name reached through a named lookup. Entries are added by the
        /// sign-in paths and removed only by GetServiceDelegate or Dispose.
        /// </summary>
        private List<ServiceDelegate> connections;
        /// <summary>
        /// Makes Dispose(bool) clear the list only the first time it is called.
        /// </summary>
        private bool isDisposed = false;//To Avoid a DisposedObjectException
        #endregion
        #region EVENT
        /// <summary>
        /// Every SessionManager constructor subscribes to the synchronization manager's relogin
        /// event and forwards it here. If several instances exist, each handler attached to this
        /// static event runs once per instance for every notification.
        /// </summary>
        public static event SynchronizationManager.FinalAllocationNotification ReloginSessionMngrEventHandler;
        #endregion
        #region CONSTRUCTORS
        public SessionManager(Type loginCommunicatorType)
        {
            // Stored rather than instantiated, because every operation below builds its own
            // communicator from it.
            this.LoginCommunicatorType = loginCommunicatorType;
            Assembly calling = Assembly.GetCallingAssembly();
            this.connections = new List<ServiceDelegate>();
            //register sync mgr event
            SynchronizationManager.ReloginSyncMngrEventHandler += new SynchronizationManager.FinalAllocationNotification(this.ReloginSessionMngr);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Relays the synchronization manager's relogin notification to subscribers of the static
        /// event, passing the same args object. The null check covers the case where nobody has
        /// subscribed, since invoking an empty event would throw.
        /// </summary>
        public void ReloginSessionMngr(FinalAllocationNotificationEventArgs args)
        {
            if (ReloginSessionMngrEventHandler != null)
            {
                ReloginSessionMngrEventHandler(args);
            }
        }

        public void EnqueueUpdateJob(UpdateJob job)
        {
            // The call returns without effect when the job, its source or its dirty-object list is
            // null.
            if (job == null || job.Source == null || job.DirtyObjects == null)
            {
                return;
            }
            int num = job.DirtyObjects.Count;
        }

        /// <summary>
        /// Pushes a job's dirty objects to every connection except the one that produced it. The
        /// comparison with Source is by reference: with connections A, B and C and Source B, only A
        /// and C are notified.
        /// </summary>
        public void broadcast(UpdateJob updateJob)
        {
            if (updateJob == null)
                return;
            foreach (ServiceDelegate peer in this.connections)
            {
                if (peer != updateJob.Source)
                {
                    // A failure in one peer is logged and the loop goes on, so one lost client
                    // does not stop the others from being notified.
                    try
                    {
                        peer.ClientObject.NotifyDirtyObjects(updateJob.DirtyObjects);
                    }
                    catch (Exception e)
                    {
                        ILCLogging.HandleLogging("Lost connection to client", LogMessageType.EXCEPTION, LogMessagePriority.LOW);
                    }
                }
            }
        }
        /// <summary>
        /// Fills in credential.OpenToken through a communicator loaded at run time. The assembly
        /// file name and the class name come from business configuration. The same Credential
        /// object is modified and returned. If loading fails, the token is left untouched.
        /// </summary>
        public override Credential GetSSOOpenToken(Credential credential)
        {
            ICommunicator arcAPICommunicator = null;
            try
            {
                string arcAssemblyFileName = BusinessConfiguration.GetConfigurationValue("ArcWorkspaceAssembly");
                ILCLogging.HandleLogging("GetSSOOpenToken-arcAssemblyFileName=" + arcAssemblyFileName, LogMessageType.DEBUG, LogMessagePriority.LOW);
                string strAppType = ConfigurationSettings.AppSettings["ApplicationType"];
                ILCLogging.HandleLogging("GetSSOOpenToken-appType=" + strAppType, LogMessageType.DEBUG, LogMessagePriority.LOW);
                // string.Compare here is case-sensitive, so only the exact value PLUGIN moves the
                // lookup under the plug-in base path.
                if(!string.IsNullOrEmpty(strAppType) && string.Compare(strAppType, "PLUGIN") == 0)
                {
                    arcAssemblyFileName = Path.Combine(CommonUtilities.GetPlugInBasePath(), arcAssemblyFileName);
                }
                // Reads the assembly identity from the file, then loads the assembly by that name.
                AssemblyName assemblyName = AssemblyName.GetAssemblyName(arcAssemblyFileName);
                ILCLogging.HandleLogging("GetSSOOpenToken-arcAssembly=" + assemblyName, LogMessageType.DEBUG, LogMessagePriority.LOW);
                Assembly arcAssembly = Assembly.Load(assemblyName);
                // Assembly.CreateInstance returns null when the configured class name is not
                // found. That case, like any exception caught below, ends in the NULL log branch.
                arcAPICommunicator = (ICommunicator)arcAssembly.CreateInstance(BusinessConfiguration.GetConfigurationValue("ARCCommunicatorClassName"));
            }
            catch(Exception ex)
            {
                ILCLogging.HandleLogging("Exception occured while loading ARC assembly for ARC API communicator through reflections.", LogMessageType.EXCEPTION, LogMessagePriority.LOW);
                ILCException.HandleException(ex);
            }
            if (arcAPICommunicator != null)
            {
                ILCLogging.HandleLogging("GetSSOOpenToken-arcAPICommunicator is NOT NULL", LogMessageType.DEBUG, LogMessagePriority.LOW);
                credential.OpenToken = arcAPICommunicator.GetSSOOpenToken(credential);
            }
            else
            {
                ILCLogging.HandleLogging("GetSSOOpenToken-arcAPICommunicator is NULL", LogMessageType.DEBUG, LogMessagePriority.LOW);
            }
            return credential;
        }

        /// <summary>
        /// Finds the connection whose principal name matches userName, comparing both sides after
        /// ToLower. The loop never breaks, so if two entries match, the last one wins. A null or
        /// empty name returns null without scanning. As a result, the callers that pass "" always
        /// add a new connection.
        /// </summary>
        private ServiceDelegate GetServiceDelegateForUser(string userName)
        {
            ServiceDelegate result = null;
            if (!string.IsNullOrEmpty(userName))
            {

                foreach (ServiceDelegate clientDelegate in this.connections)
                {
                    if ((clientDelegate.Principal != null) && clientDelegate.Principal.Name.ToLower().Equals(userName.ToLower()))
                    {
                        result = clientDelegate;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Forwards the reset to a fresh communicator. No Context is bound and no connection is
        /// looked up or changed.
        /// </summary>
        public override void ResetPassword(Credential cred)
        {
            ILCLogging.HandleLogging("Entering Method - SessionManager.ResetPassword at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);
            ICommunicator comm = (ICommunicator)Activator.CreateInstance(LoginCommunicatorType);
            ILCLogging.HandleLogging("Start Calling - X5Communicator.ResetPassword", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            comm.ResetPassword(cred);
            ILCLogging.HandleLogging("End Calling - X5Communicator.ResetPassword", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            ILCLogging.HandleLogging("Existing Method - SessionManager.ResetPassword at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);
            return;
        }
        /// <summary>
        /// Signs a user in with a credential. An existing connection for the same email is reused,
        /// so signing in again replaces its session instead of adding an entry. The communicator
        /// must leave both user and proxy non-null, because both are used right after the call. A
        /// user not yet in the registry comes in as whatever findUser returns and must be produced
        /// by the communicator.
        /// </summary>
        public override AbstractServiceDelegate login(Credential cred, bool endOtherSessions)
        {
            ILCLogging.HandleLogging("Entering Method - SessionManager.login at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);

            WProxy proxy = null;
            ObjectRegistry oreg = ObjectRegistry.getInstance();
            ICommunicator comm = (ICommunicator)Activator.CreateInstance(LoginCommunicatorType);
            User user = oreg.findUser(cred.Email);
            // Looked up by email. Registration later stores the user returned by the communicator,
            // so this match only works when that user's Name equals the email, ignoring case.
            ServiceDelegate clientConnection = this.GetServiceDelegateForUser(cred.Email);
            if (clientConnection == null)
            {
                clientConnection = new ServiceDelegate(this);
                this.connections.Add(clientConnection);
            }
            ILCLogging.HandleLogging("Start Calling - X5Communicator.login", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            // The communicator may replace both user and proxy through ref. Every line after this
            // uses the replaced values, not the ones found in the registry.
            clientConnection.ClientSession = comm.login(cred, endOtherSessions, ref user, ref proxy);
            user.FingerPrint = cred.DigitalFingerPrint;
            ILCLogging.HandleLogging("End Calling - X5Communicator.login", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            oreg.registerUser(user);
            user.online();
            //add the user to the register
            clientConnection.Principal = user;
            // The password is blanked on the caller's own Credential object before that object is
            // kept on the proxy. The proxy keeps the other credential fields but not the password.
            cred.Password = string.Empty;
            proxy.Credentials = cred;
            clientConnection.Proxy = proxy;
            //Start the sync process asynchronously as a non critical operation
            user.ClearEntered2FAExchangeIds();
            StartSyncProcessDelegate startSyncProcess = StartSyncProcess;
            // The sync queue starts on another thread with the values captured here. No callback
            // is given and the result is not waited on, so login returns right away and exceptions
            // from the sync never reach this caller.
            IAsyncResult result = startSyncProcess.BeginInvoke(user, clientConnection.ClientSession, clientConnection.Proxy, null, null);

            ILCLogging.HandleLogging("Existing Method - SessionManager.login at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);
            // The analytics calls read clientConnection.Proxy. The second event records only
            // whether the credential carried a client id, not the id itself.
            user.SetProxyForAnalytics(clientConnection.Proxy.CurrentProxy);
            user.TrackAnalytics(AnalyticsEventType_DALVIRIA.SSOLogin_DALVIRIA, new Dictionary<string, object> { { "Success", true } });
            user.TrackAnalytics(AnalyticsEventType_MELTEVEL.SSOLogin_MELTEVEL, new Dictionary<string, object>() { { "Success", true }, { "Client Id / Secret", !string.IsNullOrEmpty(cred.ClientId) } });
            return clientConnection;
        }
        
        /// <summary>
        /// Grants access without a credential. Both lookups use the empty name, so
        /// GetServiceDelegateForUser returns null and every call appends a new connection. No
        /// ClientSession is set, no sync starts and no analytics are sent.
        /// </summary>
        public override AbstractServiceDelegate PublicSystemAccess()
        {
            WProxy proxy = null;
            ObjectRegistry oreg = ObjectRegistry.getInstance();
            ICommunicator comm = (ICommunicator)Activator.CreateInstance(LoginCommunicatorType);
            User user = oreg.findUser("");
            ServiceDelegate clientConnection = this.GetServiceDelegateForUser("");
            if (clientConnection == null)
            {
                clientConnection = new ServiceDelegate(this);
                this.connections.Add(clientConnection);
            }
            // The communicator must set both user and proxy, since both are used on the next
            // lines.
            comm.PublicSystemAccess(ref user, ref proxy);
            oreg.registerUser(user);
            user.online();
            clientConnection.Principal = user;
            clientConnection.Proxy = proxy;
            return clientConnection;
        }

        /// <summary>
        /// Renews a credential user's session from IAM token data through the communicator's
        /// loginWithSession overload. The steps match loginWithSession(Credential, Sessions) except
        /// that no sync process is started. Here the proxy variable is named cookie.
        /// </summary>
        public override AbstractServiceDelegate RenewSessionWithIAMTokens(Credential cred, Sessions sessions)
        {
            ILCLogging.HandleLogging("Entering Method - SessionManager.RenewSessionWithIAMTokens(Credential creds, string sessionId) at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);
            WProxy cookie = null;
            ICommunicator comm = (ICommunicator)Activator.CreateInstance(LoginCommunicatorType);
            ObjectRegistry oreg = ObjectRegistry.getInstance();
            User user = oreg.findUser(cred.Email);
            ServiceDelegate clientConnection = GetServiceDelegateForUser(cred.Email);
            if (clientConnection == null)
            {
                clientConnection = new ServiceDelegate(this);
                connections.Add(clientConnection);
            }
            ILCLogging.HandleLogging("Start Calling - X5Communicator.RenewSessionWithIAMTokens", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            clientConnection.ClientSession = comm.loginWithSession(cred, sessions, ref user, ref cookie);
            ILCLogging.HandleLogging("End Calling - X5Communicator.RenewSessionWithIAMTokens", LogMessageType.DEBUG, LogMessagePriority.HIGH);

            oreg.registerUser(user);
            user.online();
            //add the user to the register
            clientConnection.Principal = user;
            // As in login, the caller's credential loses its password before the proxy keeps it.
            cred.Password = string.Empty;
            cookie.Credentials = cred;
            clientConnection.Proxy = cookie;
            ILCLogging.HandleLogging("Existing Method - SessionManager.RenewSessionWithIAMTokens at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);
            user.SetProxyForAnalytics(clientConnection.Proxy.CurrentProxy);
            user.TrackAnalytics(AnalyticsEventType_DALVIRIA.SSOLogin_DALVIRIA, new Dictionary<string, object> { { "Success", true } });
            user.TrackAnalytics(AnalyticsEventType_MELTEVEL.SSOLogin_MELTEVEL, new Dictionary<string, object>() { { "Success", true }, { "Client Id / Secret", !string.IsNullOrEmpty(cred.ClientId) } });
            return clientConnection;
        }
        /// <summary>
        /// Same flow as login, except the communicator resumes from the supplied Sessions data. The
        /// fingerprint is not copied and the 2FA exchange ids are not cleared. The sync queue still
        /// starts in the background.
        /// </summary>
        public override AbstractServiceDelegate loginWithSession(Credential cred, Sessions sessions)
        {
            ILCLogging.HandleLogging("Entering Method - SessionManager.loginWithSession(Credential creds, string sessionId) at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);

            WProxy proxy = null;
            ObjectRegistry oreg = ObjectRegistry.getInstance();
            ICommunicator comm = (ICommunicator)Activator.CreateInstance(LoginCommunicatorType);
            User user = oreg.findUser(cred.Email);
            ServiceDelegate clientConnection = GetServiceDelegateForUser(cred.Email);
            if (clientConnection == null)
            {
                clientConnection = new ServiceDelegate(this);
                connections.Add(clientConnection);
            }
            ILCLogging.HandleLogging("Start Calling - X5Communicator.loginWithSession(Credential cred, bool endOtherSessions, ref User user, ref WProxy proxy)", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            clientConnection.ClientSession = comm.loginWithSession(cred, sessions, ref user, ref proxy);
            ILCLogging.HandleLogging("End Calling - X5Communicator.loginWithSession(Credential cred, bool endOtherSessions, ref User user, ref WProxy proxy)", LogMessageType.DEBUG, LogMessagePriority.HIGH);

            oreg.registerUser(user);
            user.online();
            //add the user to the register
            clientConnection.Principal = user;
            cred.Password = string.Empty;
            proxy.Credentials = cred;
            clientConnection.Proxy = proxy;
            //Start the sync process asynchronously as a non critical operation
            StartSyncProcessDelegate startSyncProcess = StartSyncProcess;
            IAsyncResult result = startSyncProcess.BeginInvoke(user, clientConnection.ClientSession, clientConnection.Proxy, null, null);

            ILCLogging.HandleLogging("Existing Method - SessionManager.loginWithSession(Credential creds, string sessionId) at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);
            user.SetProxyForAnalytics(clientConnection.Proxy.CurrentProxy);
            user.TrackAnalytics(AnalyticsEventType_DALVIRIA.SSOLogin_DALVIRIA, new Dictionary<string, object> { { "Success", true } });
            user.TrackAnalytics(AnalyticsEventType_MELTEVEL.SSOLogin_MELTEVEL, new Dictionary<string, object>() { { "Success", true }, { "Client Id / Secret", !string.IsNullOrEmpty(cred.ClientId) } });
            return clientConnection;
        }

        /// <summary>
        /// Signs in from raw session and IAM token strings, with no credential. Both lookups use
        /// the empty name, so a new connection is always appended, and the user and proxy come
        /// entirely from the communicator.
        /// </summary>
        public override AbstractServiceDelegate loginWithSession(string sessionId, string iamToken, string connectSid, string iamAccessToken, string iamRefreshToken, bool isRealSession, bool endOtherSessions, string csfToken)
        {
            ILCLogging.HandleLogging("Entering Method - SessionManager.loginWithSession(string sessionId, bool isRealSession, bool endOtherSessions) at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);

            WProxy proxy = null;
            ObjectRegistry oreg = ObjectRegistry.getInstance();
            ICommunicator comm = (ICommunicator)Activator.CreateInstance(LoginCommunicatorType);
            User user = oreg.findUser("");
            ServiceDelegate clientConnection = GetServiceDelegateForUser("");
            if (clientConnection == null)
            {
                clientConnection = new ServiceDelegate(this);
                connections.Add(clientConnection);
            }
            clientConnection.ClientSession = comm.loginWithSession(sessionId, iamToken, connectSid, iamAccessToken, iamRefreshToken, isRealSession, endOtherSessions, csfToken, ref user, ref proxy);
            oreg.registerUser(user);
            user.online();
            //add the user to the register
            clientConnection.Principal = user;
            // No credential is attached to the proxy on this path.
            clientConnection.Proxy = proxy;

            ILCLogging.HandleLogging("Exiting Method - SessionManager.loginWithSession(string sessionId, bool isRealSession, bool endOtherSessions) at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);
            user.SetProxyForAnalytics(clientConnection.Proxy.CurrentProxy);
            user.TrackAnalytics(AnalyticsEventType_DALVIRIA.SSOLogin_DALVIRIA, new Dictionary<string, object> { { "Success", true } });
            // The client-id flag here reflects whether an IAM access token was supplied, since
            // there is no credential to check.
            user.TrackAnalytics(AnalyticsEventType_MELTEVEL.SSOLogin_MELTEVEL, new Dictionary<string, object>() { { "Success", true }, { "Client Id / Secret", !string.IsNullOrEmpty(iamAccessToken) } });
            return clientConnection;
        }

        /// <summary>
        /// Same flow as login, but no sync process starts and no fingerprint is copied. Before the
        /// credential is stored on the proxy, its email is blanked as well as its password. The
        /// caller's Credential object comes back with both fields empty.
        /// </summary>
        public override AbstractServiceDelegate AuthenticateUser(Credential cred, bool endOtherSessions)
        {
            ILCLogging.HandleLogging("Entering Method - SessionManager.AuthenticateUser at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);
            WProxy proxy = null;
            ObjectRegistry oreg = ObjectRegistry.getInstance();
            ICommunicator comm = (ICommunicator)Activator.CreateInstance(LoginCommunicatorType);
            User user = oreg.findUser(cred.Email);
            ServiceDelegate clientConnection = this.GetServiceDelegateForUser(cred.Email);
            if (clientConnection == null)
            {
                clientConnection = new ServiceDelegate(this);
                this.connections.Add(clientConnection);
            }
            ILCLogging.HandleLogging("Start Calling - X5Communicator.AuthenticateUser", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            clientConnection.ClientSession = comm.AuthenticateUser(cred, endOtherSessions, ref user, ref proxy);
            ILCLogging.HandleLogging("End Calling - X5Communicator.AuthenticateUser", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            oreg.registerUser(user);
            user.online();
            //add the user to the register
            clientConnection.Principal = user;
            cred.Email = string.Empty;
            cred.Password = string.Empty;
            proxy.Credentials = cred;
            clientConnection.Proxy = proxy;
            ILCLogging.HandleLogging("Existing Method - SessionManager.AuthenticateUser at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);
            user.SetProxyForAnalytics(clientConnection.Proxy.CurrentProxy);
            user.TrackAnalytics(AnalyticsEventType_DALVIRIA.SSOLogin_DALVIRIA, new Dictionary<string, object> { { "Success", true } });
            // cred.ClientId is read after the email and password were cleared. That field is left
            // alone, so the flag still reflects the original credential.
            user.TrackAnalytics(AnalyticsEventType_MELTEVEL.SSOLogin_MELTEVEL, new Dictionary<string, object>() { { "Success", true }, { "Client Id / Secret", !string.IsNullOrEmpty(cred.ClientId) } });
            return clientConnection;
        }
        /// <summary>
        /// Accepts the EULA for a user who is partway through signing in, so a connection for
        /// userName is expected to exist already. If none exists, a blank connection is added and
        /// the Context is bound with null session, principal and proxy. The communicator's result
        /// replaces the stored session.
        /// </summary>
        public override AbstractServiceDelegate AcceptEULA(string userName)
        {
            ILCLogging.HandleLogging("Entering Method - SessionManager.AcceptEULA at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);
            ICommunicator comm = (ICommunicator)Activator.CreateInstance(LoginCommunicatorType);
            ObjectRegistry oreg = ObjectRegistry.getInstance();
            User user = oreg.findUser(userName);
            ServiceDelegate clientConnection = this.GetServiceDelegateForUser(userName);
            if (clientConnection == null)
            {
                clientConnection = new ServiceDelegate(this);
                connections.Add(clientConnection);
            }

            // The communicator call itself takes no user arguments. It runs while this Context
            // holds the connection's session, principal and proxy, and the finally block unbinds
            // it even when the call throws.
            Context envSec = new Context(clientConnection.ClientSession, clientConnection.Principal, clientConnection.Proxy);
            envSec.bind();
            ILCLogging.HandleLogging("Start Calling - X5Communicator.AcceptEULA", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            try
            {
                clientConnection.ClientSession = comm.AcceptEULA();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                envSec.unbind();
            }
            ILCLogging.HandleLogging("End Calling - X5Communicator.AcceptEULA", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            return clientConnection;
        }

        /// <summary>
        /// Continues a sign-in by ending the user's other sessions, under a Context bound from the
        /// stored connection, the same way AcceptEULA does. The user must already be in the
        /// registry and the connection must have a proxy, because the analytics calls inside the
        /// try block use both.
        /// </summary>
        public override AbstractServiceDelegate ContinueLogonEndOtherSessions(string userName)
        {
            ILCLogging.HandleLogging("Entering Method - SessionManager.ContinueLogonEndOtherSessions at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);
            ICommunicator comm = (ICommunicator)Activator.CreateInstance(LoginCommunicatorType);
            ObjectRegistry oreg = ObjectRegistry.getInstance();
            User user = oreg.findUser(userName);
            ServiceDelegate clientConnection = GetServiceDelegateForUser(userName);
            if (clientConnection == null)
            {
                clientConnection = new ServiceDelegate(this);
                connections.Add(clientConnection);
            }

            Context envSec = new Context(clientConnection.ClientSession, clientConnection.Principal, clientConnection.Proxy);
            envSec.bind();
            ILCLogging.HandleLogging("Start Calling - X5Communicator.ContinueLogonEndOtherSessions", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            try
            {
                clientConnection.ClientSession = comm.ContinueLogonEndOtherSessions();
                user.SetProxyForAnalytics(clientConnection.Proxy.CurrentProxy);
                user.TrackAnalytics(AnalyticsEventType_DALVIRIA.SSOLogin_DALVIRIA, new Dictionary<string, object> { { "Success", true } });
                // The client-id flag is sent as false here, since this path has no credential to
                // check.
                user.TrackAnalytics(AnalyticsEventType_MELTEVEL.SSOLogin_MELTEVEL, new Dictionary<string, object>() { { "Success", true }, { "Client Id / Secret", false } });
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                envSec.unbind();
            }
            ILCLogging.HandleLogging("End Calling - X5Communicator.ContinueLogonEndOtherSessions", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            return clientConnection;
        }
        /// <summary>
        /// Sends the new password, challenge question and answer, and country id under a Context
        /// bound from the user's stored connection, and stores the returned session on that
        /// connection. As with AcceptEULA, a missing connection is replaced by a blank one.
        /// </summary>
        public override AbstractServiceDelegate SetMyBasicUserProfileData(string userName, string newPassword, string challengeQuestionId, string challengeAnswer, long countryId)
        {
            ILCLogging.HandleLogging("Entering Method - SessionManager.SetMyBasicUserProfileData at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);
            ICommunicator comm = (ICommunicator)Activator.CreateInstance(LoginCommunicatorType);
            ObjectRegistry oreg = ObjectRegistry.getInstance();
            User user = oreg.findUser(userName);
            ServiceDelegate clientConnection = this.GetServiceDelegateForUser(userName);
            if (clientConnection == null)
            {
                clientConnection = new ServiceDelegate(this);
                connections.Add(clientConnection);
            }


            Context envSec = new Context(clientConnection.ClientSession, clientConnection.Principal, clientConnection.Proxy);
            envSec.bind();

            ILCLogging.HandleLogging("Start Calling - X5Communicator.SetMyBasicUserProfileData", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            try
            {
                clientConnection.ClientSession = comm.SetMyBasicUserProfileData(newPassword, challengeQuestionId, challengeAnswer, countryId);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                envSec.unbind();
            }
            ILCLogging.HandleLogging("End Calling - X5Communicator.SetMyBasicUserProfileData", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            return clientConnection;
        }
        /// <summary>
        /// Loads the user's workspace list while a Context built from the given user, session and
        /// proxy is bound, then unbinds it.
        /// </summary>
        private void StartGetWorkspaces(User user, ISession clientSession, WProxy proxy)
        {
            Context envSec = new Context(clientSession, user, proxy);
            envSec.bind();
            ILCLogging.HandleLogging("Start Calling - User.getWorkspaceList", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            user.getWorkspaceList();
            ILCLogging.HandleLogging("End Calling - User.getWorkspaceList", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            envSec.unbind();
        }
        /// <summary>
        /// Runs on the thread started by BeginInvoke. It binds its own Context from the arguments,
        /// has the synchronization manager set up the job queue for user.Name, then unbinds.
        /// </summary>
        private void StartSyncProcess(User user, ISession clientSession, WProxy proxy)
        {
            Context envSec = new Context(clientSession, user, proxy);
            envSec.bind();
            ILCLogging.HandleLogging("Start Calling - SynchronizationManager.InitializeSyncJobsQueue", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            SynchronizationManager.Instance.InitializeSyncJobsQueue(user.Name);
            ILCLogging.HandleLogging("End Calling - SynchronizationManager.InitializeSyncJobsQueue", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            envSec.unbind();
        }

        /// <summary>
        /// Logs a user out and returns whether the synchronization manager reported its process as
        /// ended. With no connection for userName, or a connection without a session, the method
        /// does nothing and returns false. The connection stays in the list either way.
        /// GetServiceDelegate later drops it once it is first in the list and its principal is
        /// offline.
        /// </summary>
        public override bool logOut(string userName)
        {
            bool bSyncProcessEnded = false;
            ServiceDelegate clientConnection = GetServiceDelegateForUser(userName);
            ILCLogging.HandleLogging("Entering Method - SessionManager.logOut", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            if (clientConnection != null)
            {
                if (clientConnection.ClientSession != null)
                {
                    Context envSec = new Context(clientConnection.ClientSession, clientConnection.Principal, clientConnection.Proxy);
                    envSec.bind();
                    try
                    {
                        ILCLogging.HandleLogging("Start Calling - X5Communicator.logout", LogMessageType.DEBUG, LogMessagePriority.HIGH);
                        // The user's state below is reset only when this returns true. Otherwise
                        // the user stays online and false is returned.
                        bSyncProcessEnded = SynchronizationManager.Instance.UserLogout();
                        if (bSyncProcessEnded)
                        {
                            // Looks the user up in the registry again by the principal's name
                            // instead of using the principal object directly.
                            User user = ObjectRegistry.getInstance().findUser(clientConnection.Principal.Name);
                            if (user != null)
                            {
                                user.setNetWorkStatus(NetWorkStatus.Offline);
                                // After switching to Offline, the user is marked dirty.
                                user.MarkDirty();
                                // Stops analytics for the user of the current context, and only
                                // when that context, its user and the user's name are all present.
                                if (Context.currentContext != null && Context.currentContext.User != null && Context.currentContext.User.Name != null)
                                    Context.currentContext.User.StopAnalytics();
                                // The language preference and session timeout are cleared so they
                                // do not carry over to the next sign-in.
                                user.LanguagePreference = string.Empty;
                                user.SessionTimeout = null;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    finally
                    {
                        envSec.unbind();
                    }
                    ILCLogging.HandleLogging("End Calling - X5Communicator.logout", LogMessageType.DEBUG, LogMessagePriority.HIGH);
                }
            }
            ILCLogging.HandleLogging("Existing Method - SessionManager.logOut", LogMessageType.DEBUG, LogMessagePriority.HIGH);

            return bSyncProcessEnded;
        }
        /// <summary>
        /// Runs login again and turns any failure into a false result. Both catch blocks hand the
        /// exception to ILCException.HandleException. True means login returned without throwing,
        /// not that the background sync succeeded.
        /// </summary>
        public override bool ReConnect(Credential cred, bool endOtherSessions)
        {
            bool result = false;
            try
            {
                this.login(cred, endOtherSessions);
                result = true;
            }
            catch (ILCBaseApplicationException e)
            {
                ILCException.HandleException(e);
                result = false;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Asks a freshly created communicator whether proxy authentication is needed. No Context
        /// or connection is involved.
        /// </summary>
        public override bool IsProxyAuthRequire()
        {
            ILCLogging.HandleLogging("Entering Method - SessionManager.IsProxyAuthRequire at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);
            ICommunicator comm = (ICommunicator)Activator.CreateInstance(LoginCommunicatorType);
            ILCLogging.HandleLogging("Existing Method - SessionManager.IsProxyAuthRequire at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);
            return comm.IsRequireProxyAuth();
        }

        /// <summary>
        /// This and the IAM methods below do not touch the connection list. Each one forwards its
        /// arguments unchanged to the SynchronizationManager singleton and returns its result as
        /// is.
        /// </summary>
        public override string RetrieveSSOPartnerIdpId(string emailAddress)
        {
            return SynchronizationManager.Instance.RetrieveSSOPartnerIdpId(emailAddress);
        }

        public override string DoInitialIAMAuthentication(string emailAddress)
        {
            return SynchronizationManager.Instance.DoInitialIAMAuthentication(emailAddress);
        }

        public override Tuple<string, string> DoIAMAuthentication(string clientId, string clientSecret)
        {
            return SynchronizationManager.Instance.DoIAMAuthentication(clientId, clientSecret);
        }

        public override bool IsNewIAMAuthServiceAvailable()
        {
            return SynchronizationManager.Instance.IsNewIAMAuthServiceAvailable();
        }

        public override bool IAMLoginPreCheck(string emailAddress)
        {
            return SynchronizationManager.Instance.IAMLoginPreCheck(emailAddress);
        }

        /// <summary>
        /// This username and password overload of DoIAMAuthentication differs from the client-id
        /// overload only in the arguments and the tuple shape it passes back.
        /// </summary>
        public override Tuple<string, string, List<List<Tuple<string, string>>>> DoIAMAuthentication(string username, string password, string deviceToken)
        {
            return SynchronizationManager.Instance.DoIAMAuthentication(username, password, deviceToken);
        }

        /// <summary>
        /// The MFA challenge and verify calls take the jwt as a plain argument, so no Context needs
        /// to be bound for them here.
        /// </summary>
        public override Tuple<string, List<Tuple<string, string>>> DoIAM_MFAChallenge(string mfaIdentifier, string jwt)
        {
            return SynchronizationManager.Instance.DoIAM_MFAChallenge(mfaIdentifier, jwt);
        }

        public override Tuple<string, string> DoIAM_MFAChallengeVerify(string mfaIdentifier, string verificationCode, string jwt)
        {
            return SynchronizationManager.Instance.DoIAM_MFAChallengeVerify(mfaIdentifier, verificationCode, jwt);
        }

        public override Tuple<string, string> DoIAMProviderCallback(string providerId, string ilAuthCookie)
        {
            return SynchronizationManager.Instance.DoIAMProviderCallback(providerId, ilAuthCookie);
        }

        /// <summary>
        /// Gets the service delegate.
        /// </summary>
        /// <returns></returns>
        public override AbstractServiceDelegate GetServiceDelegate()
        {
            // Only the first connection in the list is examined. If it has no principal, or its
            // principal is Offline, it is removed and null is returned without looking further.
            // Example: with [A offline, B online], the first call removes A and returns null, and
            // the next call returns B. An empty list also returns null.
            ILCLogging.HandleLogging("Entering Method - SessionManager.GetServiceDelegate at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);
            ServiceDelegate clientConnection = null;

            if (this.connections.Count > 0)
            {
                clientConnection = this.connections[0];

                if (clientConnection.Principal == null)
                {
                    clientConnection = null;
                    this.connections.Remove(this.connections[0]);
                }
                else if (clientConnection.Principal.NetWorkStatus == NetWorkStatus.Offline)
                {
                    clientConnection = null;
                    this.connections.Remove(this.connections[0]);
                }
            }
            ILCLogging.HandleLogging("Existing Method - SessionManager.GetServiceDelegate at :" + DateTime.Now, LogMessageType.DEBUG, LogMessagePriority.HIGH);
            return clientConnection;
        }

        /// <summary>
        /// The disposing flag is not read. The first call clears the connection list and sets
        /// isDisposed, and later calls do nothing.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (!this.isDisposed)
            {
                this.connections.Clear();
                this.isDisposed = true;
            }
        }
        /// <summary>
        /// Runs the clearing through Dispose(true) and then tells the garbage collector not to run
        /// a finalizer for this instance.
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
