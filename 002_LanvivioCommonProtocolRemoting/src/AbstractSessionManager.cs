namespace Lanvivio.Common.Protocol.Remoting
{
    using System;
    using System.Security.Permissions;
    using System.Collections.Generic;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Interface;
    using System.Runtime.Remoting.Lifetime;
    ///<summary>
    /// AbstractSessionManager is the plug in point for client specific logic.
    /// This class is not intended to be changed without modifcation of all 
    /// clients of this remoting layer. It manages the creation of a new session,
    /// anthentication, and logging off   
    ///</summary>
    public abstract class AbstractSessionManager : MarshalByRefObject,IDisposable
    {
        /// <summary>
        /// Performs login in through the AbstractSessionManagers logSessionOn method
        /// and creates an object that subclasses AbstractServiceDelegate 
        /// </summary>
        /// <param name="cred"></param>
        /// <returns>AbstractServiceDelegate</returns>
        public abstract AbstractServiceDelegate login(Credential cred, bool endOtherSessions);
        
        /// <summary>
        /// Gets the object that subclasses AbstractServiceDelegate 
        /// </summary>
        /// <returns>AbstractServiceDelegate</returns>
        public abstract AbstractServiceDelegate GetServiceDelegate();

        /// <summary>
        /// Performs login in through the AbstractSessionManagers logSessionOn method with Session Id
        /// and creates an object that subclasses AbstractServiceDelegate 
        /// </summary>
        /// <returns>AbstractServiceDelegate</returns>
        public abstract AbstractServiceDelegate loginWithSession(string sessionId, string iamToken, string connectSid, string iamAccessToken, string iamRefreshToken, bool isRealSession, bool endOtherSessions, string csfToken);

        /// <summary>
        /// Performs login in through the AbstractSessionManagers logSessionOn method with Session Id
        /// and creates an object that subclasses AbstractServiceDelegate 
        /// </summary>
        /// <param name="cred"></param>
        /// <returns>AbstractServiceDelegate</returns>
        public abstract AbstractServiceDelegate loginWithSession(Lanvivio.Common.BusinessObject.Credential cred, Sessions sessions);

        /// <summary>
        /// Performs login in through the AbstractSessionManagers logSessionOn method with Session Id
        /// and creates an object that subclasses AbstractServiceDelegate 
        /// </summary>
        /// <param name="cred"></param>
        /// <returns>AbstractServiceDelegate</returns>
        public abstract AbstractServiceDelegate RenewSessionWithIAMTokens(Lanvivio.Common.BusinessObject.Credential cred, Sessions sessions);

        /// <summary>
        /// Access through Public ID
        /// </summary>
        /// <returns>AbstractServiceDelegate object - throws RemotingSessionManagerException</returns>
        public abstract AbstractServiceDelegate PublicSystemAccess();

        /// <summary>
        /// Performs logout through the AbstractSessionManagers logout method
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public abstract bool logOut(string userName);

        /// <summary>
        /// Returns only success or failure and no delegate. Callers fetch the delegate afterwards
        /// through GetServiceDelegate.
        /// </summary>
        public abstract bool ReConnect(Credential cred, bool endOtherSessions);
		public abstract bool IsProxyAuthRequire();

        public abstract string RetrieveSSOPartnerIdpId(string emailAddress);

        public abstract string DoInitialIAMAuthentication(string emailAddress);

        public abstract Tuple<string, string> DoIAMAuthentication(string clientId, string clientSecret);

        public abstract bool IsNewIAMAuthServiceAvailable();

        public abstract bool IAMLoginPreCheck(string emailAddress);

        /// <summary>
        /// Returns a three-part tuple whose items are left to the implementation. The nested list
        /// allows several groups of name/value pairs.
        /// </summary>
        public abstract Tuple<string, string, List<List<Tuple<string, string>>>> DoIAMAuthentication(string username, string password, string deviceToken);

        public abstract Tuple<string, List<Tuple<string, string>>> DoIAM_MFAChallenge(string mfaIdentifier, string jwt);

        public abstract Tuple<string, string> DoIAM_MFAChallengeVerify(string mfaIdentifier, string verificationCode, string jwt);

        public abstract Tuple<string, string> DoIAMProviderCallback(string providerId, string ilAuthCookie);

        public abstract AbstractServiceDelegate AuthenticateUser(Credential cred, bool endOtherSessions);

        public abstract AbstractServiceDelegate AcceptEULA(string userName);
        public abstract AbstractServiceDelegate ContinueLogonEndOtherSessions(string userName);
        public abstract AbstractServiceDelegate SetMyBasicUserProfileData(string userName, string newPassword, string challengeQuestionId, string challengeAnswer, long countryId);

        public abstract void ResetPassword(Credential cred);

        public abstract void Dispose();

        public abstract Credential GetSSOOpenToken(Lanvivio.Common.BusinessObject.Credential credential);

        /// <summary>
        /// The session manager uses a year-long lease, which is longer than the two days given to
        /// service delegates. The manager therefore outlives any single delegate it creates.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.RemotingConfiguration)]
		public override object InitializeLifetimeService()
        {
            ILease lease = (ILease)base.InitializeLifetimeService();
            if (lease.CurrentState == LeaseState.Initial)
            {
                // All three lease times are 365 days, so a renewal on call never lengthens a lease
                // that was just started.
                lease.InitialLeaseTime = TimeSpan.FromDays(365);
                lease.SponsorshipTimeout = TimeSpan.FromDays(365);
                lease.RenewOnCallTime = TimeSpan.FromDays(365);
            }
            return lease;
        }

    }
}
