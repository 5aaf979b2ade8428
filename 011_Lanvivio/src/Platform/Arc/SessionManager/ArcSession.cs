namespace Lanvivio.Platform.Arc.SessionManager
{
    #region Imports

    using Lanvivio.Common;
    using Lanvivio.Platform.Arc.CommunicationManager;

    #endregion Imports

    /// <summary>
    /// The class ArcSession.
    /// </summary>
    /// <remarks>
    /// This class manages all the APIs pertaining to session. This internally manages the session related information, such as session 
    /// </remarks>
    /// <seealso cref="ISession"/>
    class ArcSession : ISession
    {
        private string globalSessionId = string.Empty;
        private string sessionId = string.Empty;
        private UserAuthenticationFlag userAuthenticationFlag;

        /// <summary>
        /// All fields start as empty strings, so an instance built with the parameterless
        /// constructor returns empty strings, not null, from every string getter.
        /// </summary>
        private string iamToken = string.Empty;
        private string connectSid = string.Empty;
        private string iamAccessToken = string.Empty;
        private string iamRefreshToken = string.Empty;
        private string csfToken = string.Empty;


        /// <summary>
        /// Required for booking and reanimation only.
        /// </summary>
        public ArcSession()
        {

        }

        /// <summary>
        /// Arguments are stored without checks. A null passed here is returned as null by the
        /// matching getter. sessionId and csfToken keep their empty defaults, and the CSF token is
        /// supplied later through setCsfToken.
        /// </summary>
        public ArcSession(string globalSessionId, string iamToken, string connectSid, string iamAccessToken, string iamRefreshToken)
        {
            this.globalSessionId = globalSessionId;
            this.iamToken = iamToken;
            this.connectSid = connectSid;
            this.iamAccessToken = iamAccessToken;
            this.iamRefreshToken = iamRefreshToken;
        }

        /// <summary>
        /// This function set csf token in session
        /// </summary>
        /// <param name="csfToken"></param>
        public void setCsfToken(string csfToken)
        {
            // Replaces any earlier value. A null is stored as is.
            this.csfToken = csfToken;
        }

        /// <summary>
        /// Provides a communicator the session object which contains attributes like default domain setting, multirequest etc.
        /// </summary>
        /// <returns></returns>
        /// <remarks>This function provides a communicator the session object which contains attributes like default domain setting, multirequest etc.</remarks>
        /// 
        public ICommunicator getCommunicator()
        {
            // Each call creates a new ARCCommunicator, so callers get a separate instance every
            // time, not one kept by this session.
            return new ARCCommunicator();
        }

        /// <summary>
        /// Gets the session ID.
        /// </summary>
        /// <returns>The session ID.</returns>
        /// <remarks>This function returns the session ID of the current session.</remarks>
        public string getSessionID()
        {
            return sessionId;
        }

        /// <summary>
        /// Gets the global session ID.
        /// </summary>
        /// <returns>The global session ID.</returns>
        /// <remarks>This function returns the global session ID of the current session.</remarks>
        public string getGlobalSessionID()
        {
            return globalSessionId;
        }

        /// <summary>
        /// Gets the user authentication flag.
        /// </summary>
        /// <returns></returns>
        public UserAuthenticationFlag getUserAuthenticationFlag()
        {
            return userAuthenticationFlag;
        }

        /// <summary>
        /// Gets the CSF token.
        /// </summary>
        /// <returns>The CSF token.</returns>
        /// <remarks>This function returns the CSF token of the current session.</remarks>
        public string getCsfToken()
        {
            // Empty until setCsfToken has been called.
            return csfToken;
        }

        #region IAM Tokens
        /// <summary>
        ///     This Method can be used to get the IAM Token in Arc.
        /// </summary>
        /// <returns></returns>
        public string getIAMToken()
        {
            return iamToken;
        }

        /// <summary>
        ///     This Method can be used to connectSid in Arc.
        /// </summary>
        /// <returns></returns>
        public string getConnectSid()
        {
            return connectSid;
        }

        /// <summary>
        ///     This Method can be used to get IAM access Token in Arc.
        /// </summary>
        /// <returns></returns>
        public string getIAMAccessToken()
        {
            return iamAccessToken;
        }

        /// <summary>
        ///     This Method can be used to get IAM refresh Token in Arc.
        /// </summary>
        /// <returns></returns>
        public string getIAMRefreshToken()
        {
            return iamRefreshToken;
        }
        #endregion
    }
}
