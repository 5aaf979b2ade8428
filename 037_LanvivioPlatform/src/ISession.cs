/*
 * Declares a read-only contract with parameterless getters for a session's global and local IDs,
 * several tokens, a connect SID and an authentication flag.
 */
using Lanvivio.Common;

namespace Lanvivio.Platform
{
    public interface ISession
    {
        /// <summary>
        /// To Retrieve the global session ID
        /// </summary>
        string getGlobalSessionID();
        string getSessionID();
        string getCsfToken();
        UserAuthenticationFlag getUserAuthenticationFlag();
        string getIAMToken();
        string getConnectSid();
        string getIAMAccessToken();
        string getIAMRefreshToken();
    }
}
