namespace Lanvivio.Common.Protocol.Remoting
{
    using System;
    using Lanvivio.Common.BusinessObject.Action;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.BusinessObject;
    using System.Windows.Forms;

    /// <summary>
    /// This is the main controller class.  The application programmer extends
    /// this to create a class for their specific application.
    /// </summary>
    public abstract class AbstractController : IDisposable
    {
        #region "Variables"
        /// <summary>
        /// This single shared instance is public and writable, so it is null until a subclass
        /// assigns it. Every proxy send goes through it, and a call made before assignment or after
        /// CloseInstance fails with a null reference.
        /// </summary>
        public static AbstractController m_instance = null;

        public event EventHandler<EventArgs> StartProgress;

        public event EventHandler<EventArgs> FinishProgress;

        public event EventHandler<EventArgs> UpdateProgress;
        #endregion

        public static AbstractController getInstance()
        {
            return m_instance;
        }    
        public static void CloseInstance()
        {
            // The shutdown runs before Dispose so the server environment is closed while the
            // controller can still talk to it. The field is cleared last, so repeated calls after
            // the first do nothing.
            if (m_instance != null)
            {
                m_instance.shutdownPlatform();
                m_instance.Dispose();
                m_instance = null;
            }
        }

        public abstract void Dispose();

        /// <summary>
        /// This method takes an AbstractAction which executes remote invocation if the object isn't local. 
        /// (If it's a local object, the call is routed to a local method call, to avoid needless round trip
        /// to server)  The server will invoke the proper method and return a valid object or data structure.
        /// This object or data 
        /// structure can be passed right back to the caller.
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public abstract object invoke(AbstractAction action);

        /// <summary>
        /// This method tries to reestablish communication to a server.
        /// </summary>
        /// <returns></returns>
        public abstract bool Retry();

        /// <summary>
        /// This method gets the user object
        /// </summary>
        /// <returns></returns>
        public abstract IUser User { get; }

        #region "Progress Bar Event Methods"
        /// <summary>
        /// Raises StartProgress when enabling, FinishProgress otherwise.
        /// </summary>
        /// <param name="activeForm"></param>
        /// <param name="enable"></param>
        /// <param name="eventArgs"></param>
        protected void EnableProgress(Form activeForm, bool enable, EventArgs eventArgs)
        {
            // Only one of the two events fires for each call. A subscriber to StartProgress must
            // also listen to FinishProgress to learn when the work ends.
            if (enable)
            {
                // If no handler is attached the call is silently skipped.
                if (StartProgress != null)
                {
                    // The active form is passed as the event sender, so handlers receive a Form
                    // and not this controller.
                    StartProgress(activeForm, eventArgs);
                }
            }
            else
            {
                if (FinishProgress != null)
                {
                    FinishProgress(activeForm, eventArgs);
                }
            }
        }

        /// <summary>
        /// Raises UpdateProgress.
        /// </summary>
        /// <param name="activeForm"></param>
        /// <param name="eventArgs"></param>
        protected void UpdateProgressStatus(Form activeForm, EventArgs eventArgs)
        {
            if (UpdateProgress != null)
            {
                UpdateProgress(activeForm, eventArgs);
            }
        }
        #endregion
        /// <summary>
        /// This is an abstract method that clients must implement to shut down their environment.  It is expected
        /// that the environment will be shut down when the application is exited normally.  This SHOULD be an
        /// explicit user action (or timeout).  It is expected that the server environment will be explicitly 
        /// shut down.  If the client process is killed or crashes, it MAY leave unusable objects in the
        /// server environment if this method is not called before shutdown.
        /// </summary>       
        public abstract bool shutdownPlatform();
               
        /// <summary>
        /// Gets the proxy object should be used to connect user agent.
        /// </summary>
        /// <returns>WProxy object</returns>
        public abstract WProxy GetWebProxy();

        /// <summary>
        /// Gets the global id
        /// </summary>
        /// <returns>The Global Session Id</returns>
        public abstract string GetGlobalSessionId();

        /// <summary>
        /// Gets the session id
        /// </summary>
        /// <returns>Session Id</returns>
        public abstract string GetSessionId();

        /// <summary>
        /// Gets the session token
        /// </summary>
        /// <returns>The Session Token</returns>
        public abstract string GetSessionToken();

        /// <summary>
        /// Gets the connect sid
        /// </summary>
        /// <returns></returns>
        public abstract string GetConnectSid();

        /// <summary>
        /// Gets the iam token
        /// </summary>
        /// <returns></returns>
        public abstract string GetIAMToken();

        /// <summary>
        /// Gets the iam access token
        /// </summary>
        /// <returns></returns>
        public abstract string GetIAMAccessToken();

        /// <summary>
        /// Gets the iam refresh token
        /// </summary>
        /// <returns></returns>
        public abstract string GetIAMRefreshToken();

        /// <summary>
        /// Returns a flag rather than a delegate, unlike the session manager method with the same
        /// name.
        /// </summary>
        public abstract bool GetServiceDelegate();

        /// <summary>
        /// Updates the latest registry in the registry
        /// </summary>
        /// <param name="workspaceList">workspace list</param>
        public abstract void CleanUpRegistry(IWorkspace[] workspaceList);
    }
}
