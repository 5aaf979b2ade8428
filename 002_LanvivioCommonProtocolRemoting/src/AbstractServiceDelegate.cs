namespace Lanvivio.Common.Protocol.Remoting
{
    using System;
    using System.Security.Permissions;
    using System.Runtime.Remoting.Lifetime;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Action;
    using Lanvivio.Common.BusinessObject.Interface;

    ///<summary>
    /// AbstractServiceDelegate is the plug in point for client specific logic.
    /// This class is not intended to be changed without modifcation of all 
    /// clients of this remoting layer. It maintains all session specific information 
    /// on behalf of different clients, and does not depend on thread affinity
    /// to maintain its state.
    ///</summary>
    public abstract class AbstractServiceDelegate : MarshalByRefObject
    {
        /// <summary>
        /// This is the public interface that is exposed by mirror layer to clients sitting on top of it.
        /// This method is not intended to be changed and becomes the public api of mirror layer
        /// It passes the action to the client defined logic and returns the results
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public abstract InvocationResult invoke(AbstractAction action);

        /// <summary>
        /// Get the user information of this session
        /// </summary>
        /// <returns></returns>
        public abstract IUser getPrincipal();

        /// <summary>
        /// Get the proxy to be used 
        /// </summary>
        /// <returns></returns>
        public abstract WProxy getWebProxy();

        /// <summary>
        /// Gets the global session id(GSID) for the user.
        /// </summary>
        /// <returns>The global session id</returns>
        public abstract string getGlobalSessionId();

        /// <summary>
        /// Gets the SessionId.
        /// </summary>
        /// <returns>The session id</returns>
        public abstract string getSessionId();

        /// <summary>
        /// Gets the IAMToken.
        /// </summary>
        /// <returns>The iam token</returns>
        public abstract string getIAMToken();

        /// <summary>
        /// Gets the connect.sid.
        /// </summary>
        /// <returns>The connect sid</returns>
        public abstract string getConnectSid();

        /// <summary>
        /// Gets the IAMAccessToken.
        /// </summary>
        /// <returns>The iam access token</returns>
        public abstract string getIAMAccessToken();

        /// <summary>
        /// Gets the IAMRefreshToken.
        /// </summary>
        /// <returns>The iam refresh token</returns>
        public abstract string getIAMRefreshToken();

        /// <summary>
        /// indicates the user's structure and ILC authentication flag 
        /// </summary>
        /// <returns>The authentication flag</returns>
        public abstract UserAuthenticationFlag getUserAuthenticationFlag();

        /// <summary>
        /// Gets the session token.
        /// </summary>
        /// <returns>The session token</returns>
        public abstract string getSessionToken(); 
        /// <summary>
        /// Sets clients callback channel uri
        /// </summary>
        /// <param name="channelUri">Channel Uri</param>
        public abstract void RegisterClient(string channelUri);

        /// <summary>
        /// The lease is tuned only while it is still in its initial state, because lease properties
        /// can be changed only before the object is registered. Without this override the default
        /// remoting lease would let an idle delegate be collected and drop the session.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.RemotingConfiguration)]
        public override object InitializeLifetimeService()
        {
            // The base call supplies the lease that remoting would otherwise use, and it is
            // adjusted here rather than replaced.
            ILease lease = (ILease)base.InitializeLifetimeService();
            if (lease.CurrentState == LeaseState.Initial) {
                // An idle delegate lives two days from activation. Each remote call then
                // guarantees at least one more day, so a session used at least once a day stays
                // alive.
                lease.InitialLeaseTime = TimeSpan.FromDays(2);
                lease.SponsorshipTimeout = TimeSpan.FromDays(2);
                lease.RenewOnCallTime = TimeSpan.FromDays(1);
            }
            return lease;
        }
    }
}
