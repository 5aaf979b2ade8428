/*
 * Performs a login through a handler delegate and turns the outcome into a message for display.
 * Login must run first to store the handler; DoLogin then calls it and returns null on success or
 * a resource message on failure, logging any caught exception through
 * ILCException.HandleException.
 */
using System;
using GARRORIX.AdminSettings.Platform.Properties;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Client.GARRORIX.AdminSettings.Platform
{
    /// <summary>
    /// Login Authenticate
    /// </summary>
    public class LoginAuthenticate : IAuthenticator
    {
        private LoginHandler m_handler = null;
        private bool m_endSession = false;

        public LoginAuthenticate() { }

        /// <summary>
        /// Uses its endSessions argument, not the value stored by Login. If Login was never called,
        /// invoking the null handler throws, which the final catch turns into the generic
        /// failed-login message.
        /// </summary>
        public string DoLogin(Credential creds, bool endSessions)
        {
            LoginResponse loginResponse = new LoginResponse();

            string errorMsg = null;
            try
            {
                loginResponse = m_handler(creds, endSessions, null);

                if (loginResponse.Status == LoginStatus.Success)
                {
                    errorMsg = null;
                }
                else
                {
                    errorMsg = Resources.LoginAuth_InvalidID;
                }
            }
            catch (Lanvivio.Common.Utilities.Exceptions.LoginException lex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(lex, Lanvivio.Common.Utilities.LogMessageType.Error);
                // The message is first looked up from the exception's error code, then two
                // specific codes are replaced by dedicated resource messages.
                errorMsg = Lanvivio.Common.ILResources.ILResources.GetString(lex.ErrorCode);
                if (lex.ErrorCode == "IL_3_001_003")
                
                { errorMsg = Resources.LoginAuth_PassExpired; }
                else if (lex.ErrorCode == "IL_3_001_006")
 
                { errorMsg = Resources.LoginAuth_FailValidation; }
            }
            catch (System.Net.Sockets.SocketException sex)
            {
                // Socket errors and web-service communication errors both map to the same
                // no-connection message.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(sex, Lanvivio.Common.Utilities.LogMessageType.Error);
                errorMsg = Resources.LoginAuth_NoConnection;
            }
            catch (Lanvivio.Common.Utilities.Exceptions.WebServiceCommunicationException wscex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(wscex, Lanvivio.Common.Utilities.LogMessageType.Error);
                errorMsg = Resources.LoginAuth_NoConnection;
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex, Lanvivio.Common.Utilities.LogMessageType.Error);
                errorMsg = Resources.LoginAuth_FailLogin;
            }
            return errorMsg;
        }

        /// <summary>
        /// Only stores the handler and flag for DoLogin; no login happens here.
        /// </summary>
        public void Login(LoginHandler handler, bool endSession, string fingerPrint)
        {
            m_handler = handler;
            m_endSession = endSession;
        }
    }
}
