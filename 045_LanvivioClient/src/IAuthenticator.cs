using System;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client
{
    /// <summary>
    /// Delegate method for login 
    /// </summary>
    /// <param name="cred">Credential object containing credentials for login </param>
    /// <param name="endSession"> if previous session has to be ended</param>
    /// <param name="fingerPrint">finger print of the client computer</param>
    /// <returns>LoginResponse</returns>
    public delegate LoginResponse LoginHandler(Credential cred, bool endSession, string fingerPrint);

    /// <summary>
    /// Delegate method for login with SSO sessions
    /// </summary>
    /// <param name="cred">Credential object containing credentials for login</param>
    /// <param name="sessions">sessions to log in with</param>
    /// <returns>LoginResponse</returns>
    public delegate LoginResponse LoginWithSSOSessionHandler(Credential cred, Sessions sessions);

    /// <summary>
    /// Delegate method for login with an existing session
    /// </summary>
    /// <param name="sessionId">id of the session</param>
    /// <param name="endSession"> if previous session has to be ended</param>
    /// <returns>LoginResponse</returns>
    public delegate LoginResponse LoginWithSessionHandler(string sessionId, bool endSession);

    /// <summary>
    /// Login interface that needs to be implemented by client
    /// </summary>
    public interface IAuthenticator
    {
        /// <summary>
        /// This method is called when client wants to login 
        /// </summary>
        /// <param name="handler">delegate method that needs to be called</param>
        /// <param name="endSession"> if previous session has to be ended</param>
        /// <param name="fingerPrint">finger print of the client</param>
        void Login(LoginHandler handler, bool endSession, string fingerPrint);
    }

}
