namespace Lanvivio.Common.Protocol.Remoting
{
    using System;
    using System.Security.Permissions;
    using System.Runtime.Remoting.Lifetime;
    using Lanvivio.Common.BusinessObject;

    /// <summary>
    /// This class holds the current session identifiers and credential for the client. It extends
    /// MarshalByRefObject, so remote callers share one instance instead of receiving copies.
    /// </summary>
    public class ILCSessionManager : MarshalByRefObject
    {
        //session        
        private String _sessionId;
        private String _globalSessionId;
        private String _iamToken;
        private String _connectSid;
        private String _iamAccessToken;
        private String _iamRefreshToken;
        private Credential _credentials;

        public ILCSessionManager()
        {
        }

        /// <summary>
        /// Every field is overwritten, including with null, unlike SetSession, which only replaces
        /// non-empty values.
        /// </summary>
        public void SetILCSessionManager(string sessionId, string globalSessionId, string iamToken, string connectSid, string iamAccessToken, string iamRefreshToken, Credential credential)
        {
            _sessionId = sessionId;
            _globalSessionId = globalSessionId;
            _credentials = credential;
            _iamToken = iamToken;
            _connectSid = connectSid;
            _iamAccessToken = iamAccessToken;
            _iamRefreshToken = iamRefreshToken;
        }

        // gets the session id
        public String GetSessionId()
        {
            return _sessionId;
        }

        // gets the global session id
        public String GetGlobaSessionId()
        {
            return _globalSessionId;
        }

        // gets the IAM token
        public String GetIAMToken()
        {
            return _iamToken;
        }

        // gets the connect sid
        public string GetConnectSid()
        {
            return _connectSid;
        }

        // gets the WS credentilas
        public Credential GetCredentials()
        {
            return _credentials;
        }

        //gets IAM access toke
        public String GetIAMAccessToken()
        {
            return _iamAccessToken;
        }

        // gets IAM refresh token
        public String GetIAMRefreshToken()
        {
            return _iamRefreshToken;
        }
        
        /// <summary>
        /// Sets the iam tokens and access tokens
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="globalSessionId"></param>
        /// <param name="iamToken"></param>
        /// <param name="connectSid"></param>
        public void SetSession(string sessionId, string globalSessionId, string iamToken, string connectSid, String iamAccessToken, String iamRefreshToken)
        {
            // A null or empty argument keeps the value already stored. This lets a partial
            // refresh, for example one that returns only new IAM tokens, update those tokens
            // without wiping the other ids. It also means SetSession can never clear a field; only
            // ClearSession can.
            if (!string.IsNullOrEmpty(sessionId))
                _sessionId = sessionId;
            if (!string.IsNullOrEmpty(globalSessionId))
                _globalSessionId = globalSessionId;
            if (!string.IsNullOrEmpty(iamToken))
                _iamToken = iamToken;
            if (!string.IsNullOrEmpty(connectSid))
                _connectSid = connectSid;      
            if(!string.IsNullOrEmpty(iamAccessToken))
                _iamAccessToken = iamAccessToken;
            if (!string.IsNullOrEmpty(iamRefreshToken))
                _iamRefreshToken = iamRefreshToken;
        }

        /// <summary>
        /// Clear the session
        /// </summary>
        public void ClearSession()
        {
            // The credential is cleared along with every token, so after logout a Get method
            // returns null until SetILCSessionManager is called again.
            _credentials = null;
            _sessionId = null;
            _globalSessionId = null;
            _connectSid = null;
            _iamToken = null;
            _iamRefreshToken = null;
            _iamAccessToken = null;
        }

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.RemotingConfiguration)]
        public override object InitializeLifetimeService()
        {
            ILease lease = (ILease)base.InitializeLifetimeService();
            if (lease.CurrentState == LeaseState.Initial)
            {
                // The holder gets a year-long lease, matching the session manager, so the stored
                // tokens survive long idle periods.
                lease.InitialLeaseTime = TimeSpan.FromDays(365);
                lease.SponsorshipTimeout = TimeSpan.FromDays(365);
                lease.RenewOnCallTime = TimeSpan.FromDays(365);
            }
            return lease;
        }
    }
}
