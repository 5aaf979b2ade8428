namespace Lanvivio.Platform
{
	/// <summary>
	/// Callers read the current session's identifiers, authentication flag and tokens through these
	/// getters; the interface sets no rule on null or empty results.
	/// </summary>
	public interface ISession
	{
		/// <summary>
		/// This method returns us the global SessionID.
		/// </summary>
		string getGlobalSessionID();

        /// <summary>
        /// This method returns us SessionID.
        /// </summary>
        string getSessionID();

		/// <summary>
		/// This method return CSFToken.
		/// </summary>
        string getCsfToken();

		/// <summary>
		/// This method returns User Authentication flag.
		/// </summary>
		Lanvivio.Common.UserAuthenticationFlag getUserAuthenticationFlag();
		string getIAMToken();			
		string getConnectSid();

        string getIAMAccessToken();
        string getIAMRefreshToken();
    }
}
