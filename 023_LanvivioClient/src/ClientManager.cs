using System;
using System.Threading;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Windows.Forms;
using System.Net;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using ClientType=Lanvivio.Common.Utilities.ClientType;
using System.Net.Sockets;

namespace Lanvivio.Client
{
	/// <summary>
	/// ClientManager.
	/// </summary>
	public sealed class ClientManager : AbstractController
	{
		private IDirtyObjectsConsumer consumer;
		private IAuthenticator authenticator;
		private ObjectManager objectManager;
		private AbstractSessionManager m_sessionManager;
		private IUser m_user;
		private AbstractServiceDelegate m_serviceDelegate;
		private string channelUri;
		private Thread m_invokeThread;
		private AutoResetEvent m_invokeStartEvent;
		private AutoResetEvent m_invokeResultEvent;
		private InvokeAction m_invokeObj;
		private ClientType clientType;
		private int m_sockExceptionCount;
		private bool shuttingDown;

		public ClientType ClientType
		{
			get { return clientType; }
			set { clientType = value; }
		}

		#region InitializeMethods

		/// <summary>
		/// Initializes the client state to prepare for login and do work for the user.
		/// </summary>
		/// <param name="consumer">Class that can process dirty objects.</param>
		/// <param name="portNumber">Port number where remote object controlling the application is residing.</param>
		private void InitializeClientManager(IDirtyObjectsConsumer consumer, long portNumber)
		{
			// Create a channel to listen for callbacks from the server.
			// The session manager runs on this machine, so callbacks are only accepted over loopback.
			IDictionary channelProperties = new Hashtable();
			// Port 0 lets the system pick any free port; the actual address is read back from the
			// channel data once it is bound.
			channelProperties["port"] = 0;
			channelProperties["bindTo"] = IPAddress.Loopback.ToString();
			channelProperties["rejectRemoteRequests"] = true;
			TcpChannel channel = new TcpChannel(channelProperties, null, null);

			// Register the channel with the ChannelServices. 
			try
			{
				// Registration can throw RemotingException when a channel is already registered,
				// for example when a second ClientManager is created in the same process.
				ChannelServices.RegisterChannel(channel,false);
			}
			catch(RemotingException)
			{
				//Ignore exception that occurs when the same channel is registered again
			}
			
			// register the client as a remoting server
			RemotingConfiguration.RegisterWellKnownServiceType(
				new WellKnownServiceTypeEntry(typeof(Lanvivio.Client.ClientListener), "ILClient", 
				WellKnownObjectMode.Singleton)); 

			// Expose an object that can be called remotely for callbacks.
			ChannelDataStore cds = channel.ChannelData as ChannelDataStore;
				
			if (cds != null) 
			{
				// The callback URI is only set when channel data is available; login methods skip
				// RegisterClient when it is empty.
				channelUri = cds.ChannelUris[0] + "/ILClient";
			}

			// Create event that starts service proxy on InvokeThread.
			m_invokeStartEvent = new AutoResetEvent(false);

			// Create event signifying the result of trip hamlet shuttle.
			m_invokeResultEvent = new AutoResetEvent(false);

			// Create object (action + result) to pass on trip to hamlet.
			m_invokeObj = new InvokeAction();

			// Build hamlet - started on wagon train consist.
			// This thread services work requests using the server proxy.
			// Knowing the hamlet is started, the train can proceed.
			m_invokeThread = new Thread(new ThreadStart(InvokeProc));
			m_invokeThread.Start();

			this.consumer = consumer;

			objectManager = new ObjectManager();
			// Activator.GetObject only creates a proxy; no connection is made until the first
			// remote call, so a session manager that is not running shows up later as a
			// RemotingException or SocketException.
			m_sessionManager = (AbstractSessionManager)Activator.GetObject(typeof(AbstractSessionManager),
				"tcp://"+IPAddress.Loopback.ToString()+":" + Convert.ToString(portNumber,CultureInfo.CurrentCulture) + "/SessionManager");
		}

		/// <summary>
		/// Uses an existing session manager and sets up no callback channel, so channelUri stays
		/// empty and logins do not register a callback URI.
		/// </summary>
		private void InitializeClientManager(IDirtyObjectsConsumer consumer, AbstractSessionManager sessionMgr)
		{
            // Web clients get no invoke thread, so invoke must never take the asynchronous path
            // for them.
            if (ClientType != ClientType.Web)
            {
                // Create event that starts service proxy on InvokeThread.
                m_invokeStartEvent = new AutoResetEvent(false);

                // Create event signifying the result of trip hamlet shuttle.
                m_invokeResultEvent = new AutoResetEvent(false);

                // Create object (action + result) to pass on trip to hamlet.
                m_invokeObj = new InvokeAction();

                // Build hamlet - started on wagon train consist.
                // This thread services work requests using the server proxy.
                // Knowing the hamlet is started, the train can proceed.
                m_invokeThread = new Thread(new ThreadStart(InvokeProc));
                m_invokeThread.Start();
            }
			this.consumer = consumer;
			objectManager = new ObjectManager();
			m_sessionManager = sessionMgr;
		}
		
		#endregion

		#region Constructors

		
		/// <summary>
		/// Creates a ClientManager that connects to the session manager listening on the given port.
		/// </summary>
		/// <param name="consumer">Dirty object consumer.</param>
		/// <param name="portNumber">Port number where remote object controlling the application is residing.</param>
		public ClientManager(IDirtyObjectsConsumer consumer, long portNumber)
		{
			InitializeClientManager(consumer,portNumber);
		}

		/// <summary>
		/// This version of the ClientManager constructor allows a custom Authenticator controller to be
		/// supplied by the caller.
		/// </summary>
		/// <param name="consumer">Dirty object consumer.</param>
		/// <param name="authenticator">Authenticator Controller</param>
		/// <param name="portNumber">Port number where remote object controlling the application is residing.</param>
		public ClientManager(IDirtyObjectsConsumer consumer, IAuthenticator authenticator, long portNumber)
		{
			ILCLogging.HandleLogging(string.Format("ClientManager start (port={0})", portNumber), LogMessageType.Trace, LogMessagePriority.Levelll);
			InitializeClientManager(consumer,portNumber);
			this.authenticator = authenticator;
			// Login starts from the constructor, so the authenticator may call back into
			// LoginHandler before the constructor returns.
			this.authenticator.Login(LoginHandler, false, null);
			ILCLogging.HandleLogging("ClientManager end", LogMessageType.Trace, LogMessagePriority.Levelll);
		}

		/// <summary>
		/// This version of the ClientManager constructor allows a custom Authenticator controller to be
		/// supplied by the caller.
		/// </summary>
		/// <param name="consumer">Dirty object consumer.</param>
		/// <param name="authenticator">Authenticator Controller</param>
		/// <param name="sessionMgr">instance of sessionManger </param>
		public ClientManager(IDirtyObjectsConsumer consumer, IAuthenticator authenticator, AbstractSessionManager sessionMgr)
		{
			ILCLogging.HandleLogging("ClientManager start", LogMessageType.Trace, LogMessagePriority.Levelll);
			InitializeClientManager(consumer, sessionMgr);
			this.authenticator = authenticator;
			this.authenticator.Login(LoginHandler, false, null);
			ILCLogging.HandleLogging("ClientManager end", LogMessageType.Trace, LogMessagePriority.Levelll);
		}
		
		/// <summary>
		/// Sets the authenticator object.
		/// </summary>
		/// <param name="authenticator">Authenticator object.</param>
		public void SetAuthenticator(IAuthenticator authenticator) 
		{
			this.authenticator = authenticator;
			this.authenticator.Login(LoginHandler, false, null);
		}

		#endregion		

		public override IUser User
		{
			get
			{
				return m_user;
			}
		}

		/// <summary>
		/// Gets the user.
		/// </summary>
		/// <value>The user.</value>
		public IUser GetUser
		{
			get
			{
				if(objectManager!=null && m_serviceDelegate!=null)
				{
					// Each read asks the service delegate for the principal again and replaces the
					// cached user; if there is no delegate, the last cached user is returned.
					m_user = objectManager.convertToSurrogate(m_serviceDelegate.getPrincipal()) as IUser;

				}
				if(m_user==null)
				{
					ILCLogging.HandleLogging("GetUser - NULL User", LogMessageType.Error, LogMessagePriority.Highest);
				}
				return m_user;
			}
		}

		public bool PublicSystemAccess()
		{
			bool retVal = false;

			bool retryLogin = true;
			int exceptionCount = 0;
			while(retryLogin)
			{
				try
				{
					m_serviceDelegate = m_sessionManager.PublicSystemAccess();
					m_user = objectManager.convertToSurrogate(m_serviceDelegate.getPrincipal()) as IUser;
					if(m_user==null)
					{
						ILCLogging.HandleLogging("LoginHandler - NULL User", LogMessageType.Error, LogMessagePriority.Highest);
					}
					retVal = true;
					retryLogin = false;
				}
					//Retrying sockets exceptions, This happens when PC connected through VPN
				catch(SocketException e)
				{
					ILCException.HandleException(e,LogMessageType.Error);

					exceptionCount++;
					// With a limit of 3 a socket failure leads to at most four attempts, 500 ms
					// apart, before the exception is rethrown.
					retryLogin = (exceptionCount <= 3);
					if(!retryLogin)
						throw(e);
					System.Threading.Thread.Sleep(500);

				}
				catch(SessionExpiredException e)
				{
					// An expired session clears the stored session id and is handed to the
					// consumer; the method then returns false instead of throwing.
					ConnectionParameters.SessionId = "";
					ILCException.HandleException(e);
					consumer.ConsumeException(e);
					retryLogin = false;
				}
			}
			return retVal;
		}

		public LoginResponse RenewIAMSessionWithNewTokens(Credential cred, Sessions sessions)
		{
			LoginResponse loginResponse = new LoginResponse();

			bool retryLogin = true;
			int exceptionCount = 0;
			while(retryLogin)
			{
				try
				{
					m_serviceDelegate = m_sessionManager.RenewSessionWithIAMTokens(cred, sessions);
					//REQ 961578: Open CTR - Forget Me NOT (Check Create Multiple Sessions)
					if(!String.IsNullOrEmpty(channelUri))
					{
						// Registering the callback URI lets the session manager call back into
						// this client through ClientListener.
						m_serviceDelegate.RegisterClient(channelUri);
					}
					m_user = objectManager.convertToSurrogate(m_serviceDelegate.getPrincipal()) as IUser;
					if(m_user==null)
					{
						ILCLogging.HandleLogging("LoginHandler - NULL User", LogMessageType.Error, LogMessagePriority.Highest);
					}

					loginResponse.Status = LoginStatus.Success;
					retryLogin = false;
				}
				catch(RemotingException e)
				{
					ILCException.HandleException(e,LogMessageType.Error);

					exceptionCount++;
					// The RemotingException and SocketException branches share one counter, so
					// mixed failures still total at most four attempts.
					retryLogin = (exceptionCount <= 3);
					if(!retryLogin)
						throw(e);
					System.Threading.Thread.Sleep(500);
				}
					//Retrying sockets exceptions, This happens when PC connected through VPN
				catch(SocketException e)
				{
					ILCException.HandleException(e,LogMessageType.Error);

					exceptionCount++;
					retryLogin = (exceptionCount <= 3);
					if(!retryLogin)
						throw(e);
					System.Threading.Thread.Sleep(500);
				}
			}
			return loginResponse;
		}

		public LoginResponse LoginWithSession(Credential cred, Sessions sessions)
		{
			LoginResponse loginResponse = new LoginResponse();

			bool retryLogin = true;
			int exceptionCount = 0;
			while (retryLogin)
			{
				try
				{
					m_serviceDelegate = m_sessionManager.loginWithSession(cred, sessions);
					//REQ 961578: Open CTR - Forget Me NOT (Check Create Multiple Sessions)
					if (!String.IsNullOrEmpty(channelUri))
						m_serviceDelegate.RegisterClient(channelUri);
					m_user = objectManager.convertToSurrogate(m_serviceDelegate.getPrincipal()) as IUser;
					if (m_user == null)
					{
						ILCLogging.HandleLogging("LoginHandler - NULL User", LogMessageType.Error, LogMessagePriority.Highest);
					}

					loginResponse.Status = LoginStatus.Success;
					retryLogin = false;
				}
				catch (RemotingException e)
				{
					ILCException.HandleException(e, LogMessageType.Error);

					exceptionCount++;
					retryLogin = (exceptionCount <= 3);
					if (!retryLogin)
						throw (e);
					System.Threading.Thread.Sleep(500);
				}
				//Retrying sockets exceptions, This happens when PC connected through VPN
				catch (SocketException e)
				{
					ILCException.HandleException(e, LogMessageType.Error);

					exceptionCount++;
					retryLogin = (exceptionCount <= 3);
					if (!retryLogin)
						throw (e);
					System.Threading.Thread.Sleep(500);
				}
			}
			return loginResponse;
		}

		public LoginResponse LoginWithSession(string sessionId, string iamToken, string connectSid, string iamAccessToken, string iamRefreshToken, bool isRealSession, bool endSession, string csfToken = "")
		{
			LoginResponse loginResponse = new LoginResponse();

			bool retryLogin = true;
			int exceptionCount = 0;
			while(retryLogin)
			{
				try
				{
					m_serviceDelegate = m_sessionManager.loginWithSession(sessionId, iamToken, connectSid, iamAccessToken, iamRefreshToken, isRealSession, endSession, csfToken);
					//REQ 961578: Open CTR - Forget Me NOT (Check Create Multiple Sessions)
					if(!String.IsNullOrEmpty(channelUri))
						m_serviceDelegate.RegisterClient(channelUri);
					m_user = objectManager.convertToSurrogate(m_serviceDelegate.getPrincipal()) as IUser;
					if(m_user==null)
					{
						ILCLogging.HandleLogging("LoginHandler - NULL User", LogMessageType.Error, LogMessagePriority.Highest);
					}

					loginResponse.Status = LoginStatus.Success;
					retryLogin = false;
				}
					//Retrying sockets exceptions, This happens when PC connected through VPN
				catch(SocketException e)
				{
					ILCException.HandleException(e,LogMessageType.Error);

					exceptionCount++;
					retryLogin = (exceptionCount <= 3);
					if(!retryLogin)
						throw(e);
					System.Threading.Thread.Sleep(500);
				}
				catch(RemotingException e)
				{
					ILCException.HandleException(e,LogMessageType.Error);

					exceptionCount++;
					retryLogin = (exceptionCount <= 3);
					if(!retryLogin)
						throw(e);
					System.Threading.Thread.Sleep(500);
				}
				catch(MissingMethodException e)
				{
					// Starting IL 5.12 loginwithsession signature is modified by adding addtional parameter iamAccessToken and iamRefreshToken.
					// There could be scenarios (updating old individual module over 5.12) we can't modify all modules at a time.
					// We can't use reflection to invoke loginwithsession because it acts like a proxy.
					// Added this catch block to handle this scenario with out break application.
					ILCException.HandleException(e,LogMessageType.Error);

					exceptionCount++;
					retryLogin = (exceptionCount <= 3);
					if(!retryLogin)
						throw(e);
					System.Threading.Thread.Sleep(500);
				}
				catch(SessionExpiredException e)
				{
					// An expired session ends the loop with a default response whose status was
					// never set to Success.
					ConnectionParameters.SessionId = "";
					ILCException.HandleException(e);
					consumer.ConsumeException(e);
					retryLogin = false;
				}
			}
			return loginResponse;
		}

		public LoginResponse AcceptEULA()
		{
			LoginResponse loginResponse = new LoginResponse();

			try
			{
				// Depends on m_user from an earlier login, because the platform is addressed by
				// the user's name.
				m_serviceDelegate = m_sessionManager.AcceptEULA(m_user.Name);
				loginResponse.Status = LoginStatus.Success;
				loginResponse.UserAuthenticationFlag=m_serviceDelegate.getUserAuthenticationFlag();
			}
			catch(SocketException e)
			{
				ILCException.HandleException(e,LogMessageType.Error);
				throw(e);
			}

			return loginResponse;

		}

        public Credential GetSSOOpenToken(Credential credential)
        {
            credential = m_sessionManager.GetSSOOpenToken(credential);
            return credential;
        }

		public LoginResponse ContinueLogonEndOtherSessions()
		{
			LoginResponse loginResponse = new LoginResponse();

			try
			{
				m_serviceDelegate = m_sessionManager.ContinueLogonEndOtherSessions(m_user.Name);
				loginResponse.Status = LoginStatus.Success;
				loginResponse.UserAuthenticationFlag=m_serviceDelegate.getUserAuthenticationFlag();
			}
			catch(SocketException e)
			{
				ILCException.HandleException(e,LogMessageType.Error);
				throw(e);
			}

			return loginResponse;
		}

		public LoginResponse SetMyBasicUserProfileData(string newPassword, string challengeQuestionId, string challengeAnswer, Int64 countryId)
		{
			LoginResponse loginResponse = new LoginResponse();

			try
			{
				m_serviceDelegate = m_sessionManager.SetMyBasicUserProfileData(m_user.Name, newPassword, challengeQuestionId, challengeAnswer, countryId);
				loginResponse.Status = LoginStatus.Success;
				loginResponse.UserAuthenticationFlag=m_serviceDelegate.getUserAuthenticationFlag();
			}
			catch(SocketException e)
			{
				ILCException.HandleException(e,LogMessageType.Error);
				throw(e);
			}

			return loginResponse;
		}

        /// <summary>
        /// This is the local method, which is passed off to the authenticator controller, as the login handler the
        /// authenticator should callback when it wants to actually login the login credentials. This can be called
        /// in multiple ways from an authenticator controller.
        /// </summary>
        /// <example>credential = this.controller.authenticator.login(
        ///			new LoginHandler(this.controller.LoginHandler), false);</example>
        /// <param name="cred">Username and password.</param>
        /// <param name="endSession">Determines whether or not to end any sessions.</param>
        /// <returns>LoginResponse object.</returns>
        public LoginResponse LoginHandler(Credential cred, bool endSession, string fingerPrint)
        {
            LoginResponse loginResponse = new LoginResponse();

            bool retryLogin = true;
            int exceptionCount = 0;
            while (retryLogin)
            {
                try
                {
                    // The comparison ignores case, so "ILC-C" also takes the AuthenticateUser
                    // path.
                    if (ConnectionParameters.ClientId.ToLower() == "ilc-c")
                    {
                        m_serviceDelegate = m_sessionManager.AuthenticateUser(cred, endSession);
                    }
                    else
                        m_serviceDelegate = m_sessionManager.login(cred, endSession);
                    // Registration and user lookup below run only after the loop ends, so they are
                    // not retried on network failures.
                    retryLogin = false;
                }
                catch (RemotingException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);

                    exceptionCount++;
                    retryLogin = (exceptionCount <= 3);
                    if (!retryLogin)
                        throw (e);

                    System.Threading.Thread.Sleep(500);
                }
                catch (SocketException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    
                    exceptionCount++;
                    retryLogin = (exceptionCount <= 3);
                    if (!retryLogin)
                        throw (e);
                    System.Threading.Thread.Sleep(500);

                }

            }

            //REQ 961578: Open CTR - Forget Me NOT (Check Create Multiple Sessions)
            if (!String.IsNullOrEmpty(channelUri))
                m_serviceDelegate.RegisterClient(channelUri);

            m_user = objectManager.convertToSurrogate(m_serviceDelegate.getPrincipal()) as IUser;

            loginResponse.Status = LoginStatus.Success;
            loginResponse.UserAuthenticationFlag = m_serviceDelegate.getUserAuthenticationFlag();

            // Only a user with a network status other than None, who asked to be remembered, gets
            // a ticket saved; single sign-on users never save a ticket.
            if (cred.RememberMe && m_user.NetWorkStatus != NetWorkStatus.None)
            {
                string ticketNumber = string.Empty;
                if (!cred.IsSSOUser)
                {
                    // The session manager passes the new ticket number back through the remoting
                    // call context, not as a return value.
                    ticketNumber = Convert.ToString(System.Runtime.Remoting.Messaging.CallContext.GetData("NewTicketNumber"));
                }
                
                if (!String.IsNullOrEmpty(ticketNumber))
                {
                    TicketStorage.SaveNewTicketNumber(ticketNumber, m_user.Name);
                }
            }            
            return loginResponse;    
        }

		/// <summary>
		/// LogOutHandler.
		/// </summary>
		public bool LogOut()
		{
            //In case of error due to WCF Policy change, the following check prevents the NullReferenceException
            if (m_sessionManager == null || m_user ==null)
                return false;

			bool retVal = false;
			bool retryLogin = true;
			int exceptionCount = 0;
			while(retryLogin)
			{
				try
				{
					retVal = m_sessionManager.logOut(m_user.Name);
					retryLogin = false;
				}
				catch(SocketException e)
				{
					ILCException.HandleException(e,LogMessageType.Error);

					exceptionCount++;
					retryLogin = (exceptionCount <= 3);
					if(!retryLogin)
						throw(e);
					System.Threading.Thread.Sleep(500);
				}
			}
			try
			{
				// Clears the separate local session manager process, when it is running, after the
				// platform logout; any failure there is only logged so the logout result is still
				// returned.
				if (CommonUtilities.IsProcessAlreadyRunning("ILC-SessionManager"))
				{
					Int32 portNum = CommonUtilities.RetrieveILCSessionMgrPortNumber();
					ILCSessionManager imgr = (ILCSessionManager)Activator.GetObject(typeof(ILCSessionManager),
						"tcp://localhost:"+ Convert.ToString(portNum) +"/ILCSessionManager");
					imgr.ClearSession();
				}
			}
			catch(Exception e)
			{
				ILCException.HandleException(e);
			}

			return retVal;

		}

		public IWorkspace[] GetWorkspaces()
		{
			ILCLogging.HandleLogging("Getting Workspace List from platform started at: " + DateTime.Now, LogMessageType.Trace, LogMessagePriority.Levell);
			IWorkspace[] retWorkspaces = m_user.getWorkspaceList();
			ILCLogging.HandleLogging("Getting Workspace List from platform end at: " + DateTime.Now, LogMessageType.Trace, LogMessagePriority.Levell);
			return retWorkspaces;
		}
		public IBusinessObject[] GetUserRootItems()
		{
			ILCLogging.HandleLogging("Getting GetUsersRootItems List from platform started at: " + DateTime.Now, LogMessageType.Trace, LogMessagePriority.Levell);
			IBusinessObject[] retBusinessObjects = m_user.GetUsersRootItems();
			ILCLogging.HandleLogging("Getting GetUsersRootItems List from platform end at: " + DateTime.Now, LogMessageType.Trace, LogMessagePriority.Levell);
			return retBusinessObjects;
		}

		public IBusinessObject[] RefreshUserRootItems()
		{
			ILCLogging.HandleLogging("Getting RefreshUserRootItems List from platform started at: " + DateTime.Now, LogMessageType.Trace, LogMessagePriority.Levell);
			IBusinessObject[] retBusinessObjects = m_user.RefreshUsersRootItems();
			ILCLogging.HandleLogging("Getting RefreshUserRootItems List from platform end at: " + DateTime.Now, LogMessageType.Trace, LogMessagePriority.Levell);
			return retBusinessObjects;
		}

		public IWorkspace[] RefreshWorkspaces()
		{
			ILCLogging.HandleLogging("Refresh Workspace List from platform started at: " + DateTime.Now, LogMessageType.Trace, LogMessagePriority.Levell);
			IWorkspace[] retWorkspaces = null;
			// Returns null when no user is signed in.
			if(m_user != null)
			   retWorkspaces =m_user.RefreshWorkspaceList();
			ILCLogging.HandleLogging("Refresh Workspace List from platform end at: " + DateTime.Now, LogMessageType.Trace, LogMessagePriority.Levell);
			return retWorkspaces;
		}

		public IWorkspace[] GetAllWorkspaces()
		{
			ILCLogging.HandleLogging("Getting Workspace List from platform started at: " + DateTime.Now, LogMessageType.Trace, LogMessagePriority.Levell);
			IWorkspace[] retWorkspaces = m_user.getAllWorkspaceList();
			ILCLogging.HandleLogging("Getting Workspace List from platform end at: " + DateTime.Now, LogMessageType.Trace, LogMessagePriority.Levell);
			return retWorkspaces;
		}

		public IWorkspace[] RefreshAllWorkspaces()
		{
			ILCLogging.HandleLogging("Refresh Workspace List from platform started at: " + DateTime.Now, LogMessageType.Trace, LogMessagePriority.Levell);
			IWorkspace[] retWorkspaces = m_user.RefreshAllWorkspaceList();
			ILCLogging.HandleLogging("Refresh Workspace List from platform end at: " + DateTime.Now, LogMessageType.Trace, LogMessagePriority.Levell);
			return retWorkspaces;
		}


		public bool ResetPassword(Credential credential)
		{
			ILCLogging.HandleLogging("ResetPassword begin", LogMessageType.Trace, LogMessagePriority.Levelll);
			bool res = true;
			try
			{
				m_sessionManager.ResetPassword(credential);
			}
			catch(Exception e)
			{
				ILCException.HandleException(e);
				// All failures are logged and returned as false instead of being thrown.
				res = false;
			}

			ILCLogging.HandleLogging("ResetPassword end", LogMessageType.Trace, LogMessagePriority.Levelll);
			return res;
		}

		/// <summary>
		/// Gets the last password reset date time.
		/// </summary>
		/// <returns>DateTime who recently reset its password.</returns>
		public DateTime? GetLastPasswordResetDateTime()
		{
			ILCLogging.HandleLogging("GetLastPasswordResetDateTime begin", LogMessageType.Trace, LogMessagePriority.Levelll);
			DateTime? dateTimeLastPasswordReset = m_user.GetLastPasswordResetDateTime();
			ILCLogging.HandleLogging("GetLastPasswordResetDateTime end", LogMessageType.Trace, LogMessagePriority.Levelll);
			return dateTimeLastPasswordReset;
		}

		public void SetClientType(ClientType clientType)
		{
			this.ClientType = clientType ;
		}

		/// <summary>
		/// Invokes an action on the platform through the service delegate and hands any
		/// dirty objects of the result to the consumer.
		/// </summary>
		/// <param name="action">Incoming action object from controller.</param>
		public override System.Object invoke(AbstractAction action)
		{
			ILCLogging.HandleLogging("invoke() begin: " + action, LogMessageType.Trace, LogMessagePriority.Levell);
			InvocationResult res = null;

			bool retryInvoke = false;
			do {
				try
				{
					bool invokedAsync = false;

					//This can be done better but it work for now
					if (action is UserActionRefreshWorkspaces||
						action is UserActionRefreshAllWorkspaces ||
						action is WorkspaceActionRetrieveWorkspaceFromServer ||
						action is WorkspaceActionUpdateWorkspace ||
						action is UserActionGetWorkspaces||
						action is WorkspaceActionGetIndexErrorReport||
						action is WorkspaceActionGetTopLevelFolders||
						action is WorkspaceActionGetTopLevelFoldersForDownload||
						action is UserActionGetAllWorkspaces||
						action is BulkJobActionAddToQueue ||
						action is BulkJobActionDeleteFromQueue ||
						action is BulkJobActionDeleteByContent ||
						action is BulkJobActionAddObjectToDWQueue ||
						action is BulkJobActionDownloadSingleDocument ||
						action is UserActionGetILCWorkspaces||
						action is UserActionGetWorkspaceById||
						(action is WorkspaceActionPDFLinkRemapping && ((WorkspaceActionPDFLinkRemapping)action).Status != PDFLinkRemappingStatus.InProgress) ||
						action is WorkspaceActionGetWorkspaceUsers ||
						action is WorkspaceActionGetWorkspaceUser ||
						action is GetDistributionsListAction ||
						action is UserActionStartBulkImport ||
						action is Lanvivio.Common.BusinessObject.Action.LinkRemapping.WorkspaceActionCancelLinkRemapping ||
						action is Lanvivio.Common.BusinessObject.Action.CommitImportedUserChangesAction ||
						action is ContentActionGetPermissionApplied ||
						action is WorkspaceActionApplyGroupPermissions ||
						action is UserActionCreateWorkspace ||
						action is WorkspaceActionSetContentGroupPermission ||
						action is WorkspaceActionRevertStagedPermissions ||
						action is UserActionCloneWorkspace ||
						action is UpdateTemplateFilePathAction ||
						action is ExecuteDistributionAction ||
						action is UpdateDataFilePathAction ||
						action is ReportManagerAction ||
						action is UserActionGetCloneableWorkspaces ||
						action is PopulateUserObjectFromDataAction ||
						action is GetImportedWorkspaceUserDataErrorsAction ||
						action is GetImportedWorkspaceGroupDataErrorsAction ||
						action is ImportedGroupsAction ||
						action is ImportedUsersAction ||
						action is WorkspaceActionLazyGetTopLevelFolders ||
						action is FolderActionGetFolderContents ||
						action is CreateLocalContentAction ||
						action is WorkspaceActionSetStagingPermissions ||
						action is WorkspaceActionLazyLoadCFDefinitions ||
						action is WorkspaceCloningOptionsActionSetTemplate||
						action is WorkspaceActionSaveCloningSelection ||
						action is WorkspaceActionGetWorkspaceAgreementData ||
						action is WorkspaceActionIsAvailableLocally ||
						action is WorkspaceActionRetrieveWorkspace ||
						action is WorkspaceActionIsInSynchQueue ||
						action is WorkspaceActionSetGroupPermissionApplied||
						action is UserActionGetDealGroup||
						action is UserActionLightStreamerConnect||
						action is UserActionUpdateDMSTransferStatus||
						action is UpdateWorkspaceIDIDistributionSettingAction
						)
					{
						// Web clients have no invoke thread or progress form, so these actions run
						// synchronously through the service delegate like all others.
						if (ClientType != ClientType.Web)
						{
							// Only one asynchronous action can be in flight, because there is a
							// single shared m_invokeObj and one pair of events; a second request
							// while busy fails with InvokeBusyException instead of overwriting the
							// pending action.
							if (m_invokeObj.IsBusy)
							{
								InvokeBusyException invokeEx = new InvokeBusyException();
								invokeEx.ErrorCode = "IL_1_01_001";
								throw invokeEx;
							}
							m_invokeObj.IsBusy = true;
							
							Form progressForm = Form.ActiveForm;

							EnableProgress(progressForm,true,new ProgressEventArgs(Convert.ToString(action),string.Empty,0));
			
							// Action, Exception and Result must all be set or cleared before
							// m_invokeStartEvent is signalled, because the worker thread reads
							// them as soon as it wakes; clearing them keeps a previous call's
							// result or exception from leaking into this one.
							m_invokeObj.Action = action;
							m_invokeObj.Exception = null;
							m_invokeObj.Result = null;
							
							m_invokeStartEvent.Set();

							// Pump the UI message loop every 50 ms while the worker thread runs
							// the action, so the active form keeps repainting and showing
							// progress; invoke therefore re-enters the message loop and event
							// handlers can run before it returns.
							while (m_invokeResultEvent.WaitOne(50, false) == false) 
							{
								Application.DoEvents();
							}
							EnableProgress(progressForm,false,new ProgressEventArgs(Convert.ToString(action),string.Empty,100));
							
							res = m_invokeObj.Result;

							// IsBusy is cleared before a worker exception is rethrown, so a failed
							// action does not leave later asynchronous calls blocked.
							m_invokeObj.IsBusy = false;
							if (m_invokeObj.Exception != null) 
							{
								throw m_invokeObj.Exception;					// didn't expect this to happen
							}
							invokedAsync = true;
						}
						//	continue on even if there is no asynchronous invocation support
					}

					// Reached for actions not in the list above, and for every action when the
					// client type is Web.
					if (!invokedAsync)
					{
                        res = m_serviceDelegate.invoke(action);
						
					}

					// Let sync job background progress processing display to status bar
					if (res != null && res.ReturnValue is IJob)
					{
						if(ClientType != ClientType.Web)
						{
							IJob job = res.ReturnValue as IJob;
							Form progressForm = Form.ActiveForm;
							EnableProgress(progressForm, true, new ProgressEventArgs(Convert.ToString(action), string.Empty, 0));
				
							JobProgress progressInfo;
							progressInfo = job.GetProcessStatus();
							if(null!=progressInfo)
								UpdateProgressStatus(Form.ActiveForm,
									new ProgressEventArgs(Convert.ToString(action), progressInfo.StatusMessage,  progressInfo.PercentCompleted));
			
							while (!job.IsJobCompleted())
							{
								progressInfo = job.GetProcessStatus();
								if(null!=progressInfo)
									UpdateProgressStatus(Form.ActiveForm,
									new ProgressEventArgs(Convert.ToString(action), progressInfo.StatusMessage, progressInfo.PercentCompleted));
							
								System.Windows.Forms.Application.DoEvents();
							}
							EnableProgress(progressForm, false, new ProgressEventArgs(Convert.ToString(action), string.Empty, 100));
						}
						else
						{
							IJob job = res.ReturnValue as IJob;
							while (!job.IsJobCompleted())
							{
								
							}
						}
						
					}

					// A successful call clears the shared socket failure count, so the next
					// failure starts a fresh budget of retries.
					if (m_sockExceptionCount > 0)
					{
						m_sockExceptionCount = 0;
					}

					retryInvoke = false;
				}
				catch(Lanvivio.Common.Utilities.Exceptions.WebServiceCommunicationException ex)
				{
					ILCException.HandleException(ex,LogMessageType.Error);
					// The consumer decides whether the action is repeated: a true return loops
					// back and invokes the same action again.
					retryInvoke = consumer.ConsumeException(ex);
					// Sync job updates are restarted before the retry of this action.
					if (retryInvoke && action is UserActionGetSyncJobProxyList)
					{
						m_user.RetryUpdateSyncJobs();
					}
				}
				catch(SessionExpiredException ex)
				{
					ILCException.HandleException(ex,LogMessageType.Error);
					retryInvoke = consumer.ConsumeException(ex);
				}
				catch(PermissionException ex)
				{
					if (ClientType != ClientType.Web)
					{
						// The progress display opened before the call is closed here, because a
						// permission failure skips the normal path that disables it.
						EnableProgress(Form.ActiveForm,false,new ProgressEventArgs(Convert.ToString(action),string.Empty,100));
					}
					ILCException.HandleException(ex,LogMessageType.Error);
					retryInvoke = consumer.ConsumeException(ex);
				}
				//Retrying sockets exceptions, This happens when PC connected through VPN
				catch(RemotingException e)
				{
					ILCException.HandleException(e,LogMessageType.Error);

					// This counter is a field, not a local, so failures add up across invoke calls
					// and only a successful invoke resets it; with the limit of 3 an action is
					// tried at most four times, sleeping 500 ms between tries (1.5 s in total)
					// before the exception is rethrown.
					m_sockExceptionCount++;
					retryInvoke = (m_sockExceptionCount <= 3);
					if(!retryInvoke)
						throw(e);
					System.Threading.Thread.Sleep(500);

				}
				catch(SocketException e)
				{
					ILCException.HandleException(e,LogMessageType.Error);

					m_sockExceptionCount++;
					retryInvoke = (m_sockExceptionCount <= 3);
					if(!retryInvoke)
						throw(e);
					System.Threading.Thread.Sleep(500);

				}
				catch(InvokeBusyException ex)
				{
					ILCException.HandleException(ex,LogMessageType.Error);
					retryInvoke = consumer.ConsumeException(ex);
					// Keeps res null after a busy rejection so that, when no retry is asked for,
					// invoke logs and returns null rather than an older value.
					res = null; // set it to null explicitly to avoid ambiguity
				}
				catch(MultiFactorAuthenticationException ex)
				{
					ILCException.HandleException(ex,LogMessageType.Error);
					retryInvoke = consumer.ConsumeException(ex);
					if (retryInvoke && action is UserActionGetSyncJobProxyList)
					{
						m_user.RetryUpdateSyncJobs();
					}
				}
			} while (retryInvoke);

			if (res == null)
			{
				ILCLogging.HandleLogging("invoke() result is null", LogMessageType.Error, LogMessagePriority.Highest);
				return null;
			}
			// Dirty objects are turned into surrogates and passed on only when there is at least
			// one and the client is not shutting down.
			if (res.DirtyObjects != null && res.DirtyObjects.Count > 0 && !shuttingDown)
			{
				List<IBusinessObject> surrogateList = new List<IBusinessObject>();
				foreach(AbstractProxy proxy in res.DirtyObjects)
				{
					surrogateList.Add((IBusinessObject)(objectManager.convertToSurrogate(proxy) as Surrogate.AbstractSurrogate));
				}
				consumer.consume(surrogateList);
			}

			ILCLogging.HandleLogging("invoke() finish: " + action, LogMessageType.Trace, LogMessagePriority.Levell);
			// The return value is handed back as a surrogate, not as the remote proxy.
			return objectManager.convertToSurrogate(res.ReturnValue);
		}

		private void InvokeProc()
		{
			ILCLogging.HandleLogging("InvokeProc Starting", LogMessageType.Trace, LogMessagePriority.Levell);

			try
			{
				while (true)
				{
					// Blocks until invoke or shutdownPlatform signals; each wake-up runs at most
					// one action from the shared m_invokeObj.
					m_invokeStartEvent.WaitOne();
					try
					{
						if (m_invokeObj != null)
						{
							if (m_invokeObj.Action != null)
							{
								m_invokeObj.Result = m_serviceDelegate.invoke(m_invokeObj.Action);
							}
						}
					}
					catch (Exception exception)
					{
						if (m_invokeObj != null)
						{
							m_invokeObj.Exception = exception;
						}
					}
					finally
					{
						// Signalled in finally so the waiting UI loop in invoke always resumes,
						// whether the action returned, threw, or there was no action to run.
						m_invokeResultEvent.Set();				// shuttle arrived
					}
				}
			}
			catch (ThreadAbortException)
			{
				ILCLogging.HandleLogging("InvokeProc Shutting Down", LogMessageType.Trace, LogMessagePriority.Levell);
			}
		}


		// dispose object to be controlled on server and attempt to kill server
		/// <summary></summary>
		/// <returns>true if sucessful</returns>
		public override bool shutdownPlatform()
		{
			// Set first so that any invoke completing after this point skips handing dirty objects
			// to the consumer.
			shuttingDown = true;
			
			// Releases a caller still waiting in invoke so the UI loop can return during shutdown.
			if (m_invokeResultEvent != null)
				m_invokeResultEvent.Set();		// stop waiting for answer

			if (m_invokeThread != null)
			{
				m_invokeThread.Abort();
				// The start event is also signalled after Abort so a worker blocked in WaitOne
				// wakes up and the abort can take effect.
				m_invokeStartEvent.Set();	// give thread something to chew on before it gets eaten
				return true;
			}

			return false;
		}

		public bool IsProxyAuthRequired()
		{
			// Without a session manager the answer is false and no remote call is made.
			if (m_sessionManager == null)
				return false;
			bool isProxyAuthRequired = false;
			bool retryLogin = true;
			int exceptionCount = 0;
			while (retryLogin)
			{
				try
				{
					isProxyAuthRequired = m_sessionManager.IsProxyAuthRequire();
					retryLogin = false;
				}
				catch (RemotingException e)
				{
					ILCException.HandleException(e, LogMessageType.Error);

					exceptionCount++;
					retryLogin = (exceptionCount <= 3);
					if (!retryLogin)
						throw (e);
					System.Threading.Thread.Sleep(500);
				}
				catch (SocketException e)
				{
					ILCException.HandleException(e, LogMessageType.Error);

					exceptionCount++;
					retryLogin = (exceptionCount <= 3);
					if (!retryLogin)
						throw (e);
					System.Threading.Thread.Sleep(500);

				}

			}
			return isProxyAuthRequired;
		}

		#region Identity & Access management Calls
        /// <summary>
        /// Retrieves IAM IDP Id for an email address.
        /// </summary>
        /// <param name="emailAddress">emailAddress of User</param>
        /// <returns></returns>
        /// <exception cref="RemotingException"></exception>
        /// <exception cref="SocketException"></exception>
        public string RetrieveSSOPartnerIdpId(string emailAddress)
        {
            string idpId = string.Empty;
            // Without a session manager an empty id is returned instead of throwing.
            if (m_sessionManager != null)
            {
                try
                {
                    idpId = m_sessionManager.RetrieveSSOPartnerIdpId(emailAddress);
                }
                catch (RemotingException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    throw (e);
                }
                catch (SocketException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    throw (e);
                }
            }
            return idpId;
        }

        /// <summary>
        /// Identity & Access Management authentication back end call.
        /// </summary>
        /// <param name="emailAddress"></param>
        /// <returns></returns>
        /// <exception cref="RemotingException"></exception>
        /// <exception cref="SocketException"></exception>
        public string DoInitialIAMAuthentication(string emailAddress)
        {
            string loginRedirectURL = null;
            // Returns null when there is no session manager; network failures are logged and
            // rethrown without retry.
            if (m_sessionManager != null)
            {
                try
                {
                    loginRedirectURL = m_sessionManager.DoInitialIAMAuthentication(emailAddress);
                }
                catch (RemotingException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    throw (e);
                }
                catch (SocketException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    throw (e);
                }
            }
            return loginRedirectURL;
        }

        /// <summary>
        /// Checks if IAM server is available.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public bool IsNewIAMAuthServiceAvailable()
        {
            bool isNewIAMAuthAvailable = false;
            if (m_sessionManager != null)
            {
                try
                {
                    isNewIAMAuthAvailable = m_sessionManager.IsNewIAMAuthServiceAvailable();
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    throw e;
                }
            }
            return isNewIAMAuthAvailable;
        }

        /// <summary>
        /// Client credential IAM authentication call.
        /// Uses session manager to authenticate with the given client id and client secret.
        /// </summary>
        /// <param name="clientId">client id</param>
        /// <param name="clientSecret">client secret</param>
        /// <returns>response of the authentication as a pair of strings</returns>
        /// <exception cref="RemotingException"></exception>
        /// <exception cref="SocketException"></exception>
        public Tuple<string, string> DoIAMAuthentication(string clientId, string clientSecret)
        {
            Tuple<string, string> clientCredentialIAMResponse = null;
            if (m_sessionManager != null)
            {
                try
                {
                    clientCredentialIAMResponse = m_sessionManager.DoIAMAuthentication(clientId, clientSecret);
                }
                catch (RemotingException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    throw (e);
                }
                catch (SocketException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    throw (e);
                }
            }
            return clientCredentialIAMResponse;
        }

        /// <summary>
        /// Pre check of IAM
        /// </summary>
        /// <param name="emailAddress">email address of a user</param>
        /// <returns>returns true if we need to continue on iam authentication.</returns>
        /// <exception cref="RemotingException"></exception>
        /// <exception cref="SocketException"></exception>
        public bool IAMLoginPreCheck(string emailAddress)
        {
            bool doContinueIAMAuth = false;
            if (m_sessionManager != null)
            {
                try
                {
                    doContinueIAMAuth = m_sessionManager.IAMLoginPreCheck(emailAddress);
                }
                catch (RemotingException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    throw (e);
                }
                catch (SocketException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    throw (e);
                }
            }
            return doContinueIAMAuth;
        }

        /// <summary>
        /// LoginChallenge rest call.
        /// Uses session manager to do rest call and returns redirecturl and jwt
        /// </summary>
        /// <param name="username">user name</param>
        /// <param name="password">password</param>
        /// <param name="deviceToken">device token</param>
        /// <returns>returns redirectURL and jwt in Tuple<string, string></returns>
        /// <exception cref="RemotingException"></exception>
        /// <exception cref="SocketException"></exception>
        public Tuple<string, string, List<List<Tuple<string, string>>>> DoIAMAuthentication(string username, string password, string deviceToken)
        {
            Tuple<string, string, List<List<Tuple<string, string>>>> response = null;
            if (m_sessionManager != null)
            {
                try
                {
                    response = m_sessionManager.DoIAMAuthentication(username, password, deviceToken);
                }
                catch (RemotingException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    throw (e);
                }
                catch (SocketException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    throw (e);
                }
            }
            return response;
        }

        /// <summary>
        /// MFChallenge rest call.
        /// Uses session manager to do rest call and returns mfa challenge metadata success if all goes well ortherwise throws error.
        /// </summary>
        /// <param name="mfaIdentifier">selected factor id</param>
        /// <param name="jwt">jwt</param>
        /// <returns>challenge metadata</returns>
        /// <exception cref="RemotingException"></exception>
        /// <exception cref="SocketException"></exception>        
        public Tuple<string, List<Tuple<string, string>>> DoIAM_MFAChallenge(string mfaIdentifier, string jwt)
        {
            Tuple<string, List<Tuple<string, string>>> response = null;
            if (m_sessionManager != null)
            {
                try
                {
                    response = m_sessionManager.DoIAM_MFAChallenge(mfaIdentifier, jwt);
                }
                catch (RemotingException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    throw (e);
                }
                catch (SocketException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    throw (e);
                }
            }
            return response;
        }

        /// <summary>
        /// MFA Challenge verify rest call.
        /// Uses session manager to do rest call and returns redirecturl and jwt upon success.
        /// </summary>
        /// <param name="verificationCode">entered verification code</param>
        /// <param name="jwt">jwt</param>
        /// <returns></returns>
        /// <exception cref="RemotingException"></exception>
        /// <exception cref="SocketException"></exception>        
        public Tuple<string, string> DoIAM_MFAChallengeVerify(string mfaIdentifier, string verificationCode, string jwt)
        {
            Tuple<string, string> response = null;
            if (m_sessionManager != null)
            {
                try
                {
                    response = m_sessionManager.DoIAM_MFAChallengeVerify(mfaIdentifier, verificationCode, jwt);
                }
                catch (RemotingException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    throw (e);
                }
                catch (SocketException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    throw (e);
                }
            }
            return response;
        }

        /// <summary>
        /// IDP callback by adding ilauthcookie to url.
        /// Returns redirect url and jwt
        /// </summary>
        /// <param name="providerId">provider id</param>
        /// <param name="ilAuthCookie">il auth cookie</param>
        /// <returns></returns>
        /// <exception cref="RemotingException"></exception>
        /// <exception cref="SocketException"></exception>
        public Tuple<string, string> DoIAMProviderCallback(string providerId, string ilAuthCookie)
        {
            Tuple<string, string> response = null;
            if (m_sessionManager != null)
            {
                try
                {
                    response = m_sessionManager.DoIAMProviderCallback(providerId, ilAuthCookie);
                }
                catch (RemotingException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    throw (e);
                }
                catch (SocketException e)
                {
                    ILCException.HandleException(e, LogMessageType.Error);
                    throw (e);
                }
            }
            return response;
        }
        #endregion

		public override bool Retry()
		{
			return false;
		}

		/// <summary>
		/// This call is used to get distribution settings list from the platform
		/// </summary>
		/// <param name="distSettingType">distsettingtype Enum value </param>
		/// <param name="includeNone">include 'None' item</param>
		/// <returns>Array of IDistributionSetting</returns>
		public IDistributionSetting[] GetDistributionsSettingList(DistributionSettingType distSettingType, bool includeNone)
		{
			return (m_user.GetDistributionsSettingList(distSettingType, includeNone, false ));
		}

		
		public override Lanvivio.Common.BusinessObject.WProxy GetWebProxy()
		{
            return m_serviceDelegate.getWebProxy();
		}

		public override string GetGlobalSessionId()
		{
			return m_serviceDelegate.getGlobalSessionId();
		}

		public override string GetConnectSid()
		{
			return m_serviceDelegate.getConnectSid();
		}

		public override string GetIAMToken()
		{
			return m_serviceDelegate.getIAMToken();
		}

		public override string GetIAMAccessToken()
		{
			return m_serviceDelegate.getIAMAccessToken();
		}

		public override string GetIAMRefreshToken()
		{
			return m_serviceDelegate.getIAMRefreshToken();
		}

		public override bool GetServiceDelegate()
		{
			bool retVal = false;

			// The loop continues while exitLoop is true; a null delegate counts as a failed
			// attempt, and after four null results the method returns false without throwing.
			bool exitLoop = true;
			int exceptionCount = 0;
			while(exitLoop)
			{
				try
				{
					m_serviceDelegate = m_sessionManager.GetServiceDelegate();
					if (null!= m_serviceDelegate)
					{
						retVal = true;
						exitLoop = false;
					}
					else
					{
						exceptionCount ++;
						exitLoop = (exceptionCount <= 3);
						System.Threading.Thread.Sleep(500);						
					}
				}
				catch(RemotingException e)
				{
					ILCException.HandleException(e,LogMessageType.Error);

					exceptionCount ++;
					exitLoop = (exceptionCount <= 3);
					if(!exitLoop)
						throw(e);
					System.Threading.Thread.Sleep(500);
				}
					//Retrying sockets exceptions, This happens when PC connected through VPN
				catch(SocketException e)
				{
					ILCException.HandleException(e,LogMessageType.Error);

					exceptionCount ++;
					exitLoop = (exceptionCount <= 3);
					if(!exitLoop)
						throw(e);
					System.Threading.Thread.Sleep(500);
				}
				catch(Exception e)
				{
					ILCException.HandleException(e);

					exceptionCount ++;
					exitLoop = (exceptionCount <= 3);
					if(exitLoop)
						System.Threading.Thread.Sleep(500);
				}
			}

			return retVal;
		}

		public override String GetSessionId()
		{
			return m_serviceDelegate.getSessionId();
		}

		public override String GetSessionToken()
		{
			return m_serviceDelegate.getSessionToken();
		}

		public override void CleanUpRegistry(IWorkspace[] workspaceList)
		{
			// Nothing to remove for a null or empty list.
			if(workspaceList==null || workspaceList.Length==0)
				return;

			foreach (IWorkspace workspace in workspaceList)
			{
				objectManager.RemoveRegion(workspace.Id.WorkspaceId);
			}
		}

		public override void Dispose()
		{

			// The session manager is disposed before the workspace regions are cleared; the
			// workspace list is still requested from the user afterwards.
			if (m_sessionManager != null)
			{
				m_sessionManager.Dispose();
			}

			if (m_user != null)
			{
				CleanUpRegistry(m_user.getAllWorkspaceList());
			}

			if (m_serviceDelegate != null)
			{
				m_serviceDelegate = null;
			}
		}
		/// <summary>
		/// This call is used to get DealGroup Info from the platform
		/// </summary>
		/// <returns>DealGroup Object</returns>
		public IDealGroup GetDealGroup()
		{
			ILCLogging.HandleLogging("Get dealgroup for the User from platform started at: " + DateTime.Now, LogMessageType.Trace, LogMessagePriority.Levell);
			IDealGroup retDealGroup = m_user.GetDealGroup();
			ILCLogging.HandleLogging("Get dealgroup for the User from platform end at: " + DateTime.Now, LogMessageType.Trace, LogMessagePriority.Levell);
			return retDealGroup;
		}
		public void LightStreamerConnect()
		{
			// The global session id is put in the call context before connecting, so the remote
			// call can read it from there.
			System.Runtime.Remoting.Messaging.CallContext.SetData("GlobalSessionId",GetGlobalSessionId());
			m_user.LightStreamerConnect();
		}
	}
}
