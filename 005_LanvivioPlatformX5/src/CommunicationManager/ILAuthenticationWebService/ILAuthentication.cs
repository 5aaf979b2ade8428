/*
 * Signs a user in against the ILCGLServices authentication web service and returns an ilContext.
 * On success that context holds the global session ID and session ID; it holds only empty strings
 * during maintenance or after a WebServiceCommunicationException. Both Authentication overloads
 * fill the shared authenticateRequest field, check MaintenanceModeUtility, call
 * performWebServiceOperation when online, and then return the sessionServiceILContext field that
 * performOperation assigns. performOperation sends the request through the proxy held by
 * WebserviceObjectsClass and turns SOAP header faults into LoginException objects with
 * IL_3_001_xxx codes, using ExtractCodeMessage. The ticket overload also records the returned
 * ticket, and it falls back to offline only when saved credentials validate.
 */
using System;
using System.Configuration;
using System.Web.Services.Protocols;
using Lanvivio.Common;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.X5.PlatformX5WebProxies.ILCGLServices;
using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
using Lanvivio.Platform.X5.SessionManager;

namespace Lanvivio.Platform.X5.CommunicationManager.ILAuthenticationWebService
{
    /// <summary>
    /// This class contacts ILAuthenticationWebService.asmx(CGL) and gets authenticate with credential provided
    /// </summary>
    internal class ILAuthentication : WSBBaseCommunication
    {
        /// <summary>
        /// Built once per instance and reused by every call. A property that a call leaves
        /// unassigned, such as LoginPlatformType, DeviceId, ClientId or Ticket, keeps whatever an
        /// earlier call on the same instance put there. performOperation sends this exact object.
        /// </summary>
        private AuthenticationRequest authenticateRequest = new AuthenticationRequest();
        /// <summary>
        /// Replaced by the proxy's reply in performOperation. The ticket overload reads its
        /// TicketNumber right after a successful online call.
        /// </summary>
        private AuthenticationReply authenticateReply = new AuthenticationReply();
        /// <summary>
        /// Holds the proxy whose Url is logged and whose Authentication method performOperation
        /// calls. It is stored as given, with no null check.
        /// </summary>
        private WebserviceObjectsClass m_webserviceObjectsClass;

        /// <summary>
        /// This is to Store the Session Context Information with Dummy values while user is going in Offline Mode.
        /// </summary>
        private ilContext sessionServiceILContext;

        /// <summary>
        /// Initializes a new instance of the ILAuthentication class
        /// </summary>
        /// <param name="p_WebserviceObjectsClass">Web Service class (CGL) which holds web service objects</param>
        public ILAuthentication(WebserviceObjectsClass p_WebserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_WebserviceObjectsClass;
        }

        /// <summary>
        /// This method authenticates the user login and retrieves GlobalSessionID and SessionID
        /// for given user
        /// </summary>
        /// <param name="userName">User Name</param>
        /// <param name="password">Password</param>
        /// <param name="endOtherSessions"> End all other sessions?</param>
        /// <param name="networkStatus">It gives the status that Offline Mode is enable or user is online.</param>
        /// <returns></returns>
        internal ilContext Authentication(string userName, string password, bool endOtherSessions, out NetWorkStatus networkStatus, out ILServicesStatus ilServicesStatus, string platformType = "", string uniqueDeviceId = "")
        {
            //Logger Entry
            ILCLogging.HandleLogging("Entering Method: Authentication", LogMessageType.METHOD_CALL, LogMessagePriority.HIGH);

            // Only WebServiceCommunicationException is handled here; any other exception type
            // leaves this method to its caller.
            try
            {
                //Assigning the Authentication Request parameters
                authenticateRequest.Username = userName;
                authenticateRequest.Password = password;
                authenticateRequest.EndOtherSessions = endOtherSessions;

                // A null or empty platformType leaves LoginPlatformType as it already stood on the
                // shared request. The same value also feeds ClientId below.
                if (string.IsNullOrEmpty(platformType) == false)
                {
                    authenticateRequest.LoginPlatformType = platformType;
                }

                // DeviceId is likewise overwritten only when a device id is supplied.
                if (string.IsNullOrEmpty(uniqueDeviceId) == false)
                {
                    authenticateRequest.DeviceId = uniqueDeviceId;
                }
                if (string.IsNullOrEmpty(platformType) == false)
                {
                    authenticateRequest.ClientId = platformType;
                }

                // This overload always asks the service not to remember the login; the ticket
                // overload never sets this flag.
                authenticateRequest.DoNotRememberMe = true;

                // Both out parameters start as Online so that every normal return has them
                // assigned. The maintenance check below may downgrade ilServicesStatus.
                ilServicesStatus = ILServicesStatus.Online;
                networkStatus = NetWorkStatus.Online;

                ILCLogging.HandleLogging("Start Checking Is ILServices In Maintenance", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
                //For calling ILServices maintenance mode
                if (MaintenanceModeUtility.Instance.IsILServicesInMaintenance())
                {
                    // Maintenance switches only ilServicesStatus; networkStatus is settled by the
                    // branch that follows.
                    ilServicesStatus = ILServicesStatus.Offline;
                    ILCLogging.HandleLogging("Is ILServices In Maintenance: True", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
                }
                ILCLogging.HandleLogging("End Checking Is ILServices In Maintenance", LogMessageType.INFORMATION, LogMessagePriority.HIGH);

                // On the online path, after performWebServiceOperation, the field holds whatever
                // performOperation put there: the two session IDs from the reply, with the other
                // three fields empty.
                if (ilServicesStatus == ILServicesStatus.Online)
                {
                    // Call the web service for authentication
                    performWebServiceOperation();
                    //change internal or external state
                    networkStatus = NetWorkStatus.Online;
                }
                else
                {
                    // On the maintenance path no service call is made. A fresh context of empty
                    // strings stands in for a session, so callers tell this case by the Offline
                    // network status rather than by a null result.
                    sessionServiceILContext = new ilContext();
                    sessionServiceILContext.globalSessionID = string.Empty;
                    sessionServiceILContext.sessionID = string.Empty;
                    sessionServiceILContext.authToken = string.Empty;
                    sessionServiceILContext.gwSessionId = string.Empty;
                    sessionServiceILContext.connectSid = string.Empty;

                    // Indicate the network out side scenario.
                    networkStatus = NetWorkStatus.Offline;
                }

                //Logger Exit
                ILCLogging.HandleLogging("Exiting Method: Authentication", LogMessageType.METHOD_CALL, LogMessagePriority.HIGH);
                // Returns the field itself, so the caller holds the same instance this class
                // keeps.
                return sessionServiceILContext;
            }
            catch (WebServiceCommunicationException wscExp)
            {
                // Blanks the IDs in the context currently held by the field, in place. The caller
                // gets the same empty-string shape as on the maintenance path.
                sessionServiceILContext.globalSessionID = string.Empty;
                sessionServiceILContext.sessionID = string.Empty;
                sessionServiceILContext.authToken = string.Empty;
                sessionServiceILContext.gwSessionId = string.Empty;
                sessionServiceILContext.connectSid = string.Empty;

                // Return the credential and indicate the network out side scenario.
                networkStatus = NetWorkStatus.Offline;
                // Both out values are assigned again because C# cannot assume the assignments
                // inside the try ran before the exception.
                ilServicesStatus = ILServicesStatus.Offline;

                // The exception is logged but not rethrown. This overload always falls back to
                // offline on a communication failure, without consulting CredentialStorage.
                ILCException.HandleException(wscExp, LogMessageType.EXCEPTION);

                ILCLogging.HandleLogging("Saved Web Service Exception and Exiting Method with dummy credential.", LogMessageType.METHOD_CALL, LogMessagePriority.LOW);
                return sessionServiceILContext;
            }

        }

        /// <summary>
        /// This method authenticates the user login and retrieves GlobalSessionID and SessionID
        /// for given user
        /// </summary>
        /// <param name="p_Username">User Name</param>
        /// <param name="p_Password">Password</param>
        /// <param name="p_Ticket">Ticket</param>
        /// <param name="endOtherSessions"> End all other sessions?</param>
        /// <param name="p_NetworkStatus">It gives the status that Offline Mode is enable or user is online.</param>
        /// <returns></returns>
        internal ilContext Authentication(string p_Username, string p_Password, string p_Ticket, bool endOtherSessions, out NetWorkStatus p_NetworkStatus, out ILServicesStatus ilServicesStatus, string platformType = "", string uniqueDeviceId = "")
        {
            //Logger Entry
            ILCLogging.HandleLogging("Entering Method: Authentication", LogMessageType.METHOD_CALL, LogMessagePriority.HIGH);

            // Unlike the first overload, a WebServiceCommunicationException here leads to offline
            // mode only when saved credentials exist; otherwise it is rethrown.
            try
            {
                //Assigning the Authentication Request parameters
                authenticateRequest.Username = p_Username;
                authenticateRequest.Password = p_Password;
                // The ticket is sent only when no password is given. Example: password "" with
                // ticket "T1" sends Ticket T1, while password "x" leaves Ticket as it was on the
                // shared request.
                if (string.IsNullOrEmpty(p_Password))
                {
                    authenticateRequest.Ticket = p_Ticket;
                }
                authenticateRequest.EndOtherSessions = endOtherSessions;
                
                // Platform and device handling matches the first overload, but DoNotRememberMe is
                // not set here.
                if (string.IsNullOrEmpty(platformType) == false)
                {
                    authenticateRequest.LoginPlatformType = platformType;
                }

                if (string.IsNullOrEmpty(uniqueDeviceId) == false)
                {
                    authenticateRequest.DeviceId = uniqueDeviceId;
                }
                if (string.IsNullOrEmpty(platformType) == false)
                {
                    authenticateRequest.ClientId = platformType;
                }

                // Assigned before the maintenance check so every normal return has both out
                // values.
                p_NetworkStatus = NetWorkStatus.Online;
                ilServicesStatus = ILServicesStatus.Online;

                ILCLogging.HandleLogging("Start Checking Is ILServices In Maintenance", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
                //For calling ILServices maintenance mode
                if (MaintenanceModeUtility.Instance.IsILServicesInMaintenance())
                {
                    ilServicesStatus = ILServicesStatus.Offline;
                    ILCLogging.HandleLogging("Is ILServices In Maintenance: True", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
                }
                ILCLogging.HandleLogging("End Checking Is ILServices In Maintenance", LogMessageType.INFORMATION, LogMessagePriority.HIGH);

                if (ilServicesStatus == ILServicesStatus.Online)
                {
                    ILCLogging.HandleLogging("ILServicesStatus is Online", LogMessageType.METHOD_CALL, LogMessagePriority.LOW);
                    // Call the web service for authentication
                    performWebServiceOperation();

                    // Runs only after performWebServiceOperation returns normally, so the stored
                    // ticket comes from the fresh reply, paired with the username that was sent.
                    // The ticket is then also put into the remoting CallContext under the
                    // NewTicketNumber key, wrapped in CallContextTicketNumber, where code running
                    // later on the same logical call can read it.
                    ILCLogging.HandleLogging("CredentialStorage.AddTicketUser Start", LogMessageType.METHOD_CALL, LogMessagePriority.LOW);
                    //Add ticketnumber and user into tickedstorage
                    CredentialStorage.AddTicketUser(authenticateReply.TicketNumber, authenticateRequest.Username);
                    //Set ticketnumber in callcontext Data
                    System.Runtime.Remoting.Messaging.CallContext.SetData("NewTicketNumber", new CallContextTicketNumber(authenticateReply.TicketNumber));

                    ILCLogging.HandleLogging("CredentialStorage.AddTicketUser End", LogMessageType.METHOD_CALL, LogMessagePriority.LOW);
                    // The ticket appears in the log only as **** or as nothing.
                    ILCLogging.HandleLogging("Login call Authentication Response Success =>AuthenticateReply.TicketNumber:" + (string.IsNullOrEmpty(authenticateReply.TicketNumber) ? string.Empty : "****"), LogMessageType.METHOD_CALL, LogMessagePriority.LOW);

                    //change internal or external state
                    p_NetworkStatus = NetWorkStatus.Online;
                }
                else
                {
                    ILCLogging.HandleLogging("ILServicesStatus is Offline", LogMessageType.METHOD_CALL, LogMessagePriority.LOW);

                    // The maintenance path matches the first overload: no service call, an
                    // empty-string context, and Offline for both statuses.
                    sessionServiceILContext = new ilContext();
                    sessionServiceILContext.globalSessionID = string.Empty;
                    sessionServiceILContext.sessionID = string.Empty;
                    sessionServiceILContext.authToken = string.Empty;
                    sessionServiceILContext.gwSessionId = string.Empty;
                    sessionServiceILContext.connectSid = string.Empty;

                    // Indicate the network out side scenario.
                    p_NetworkStatus = NetWorkStatus.Offline;
                }                

                //Logger Exit
                ILCLogging.HandleLogging("Exiting Method: Authentication", LogMessageType.METHOD_CALL, LogMessagePriority.HIGH);
                return sessionServiceILContext;
            }
            catch (WebServiceCommunicationException wscExp)
            {
                ILCLogging.HandleLogging("Login call Authentication Response Exception =>WebServiceCommunicationException:" + wscExp, LogMessageType.METHOD_CALL, LogMessagePriority.LOW);

                // Check for the save credential
                ILCLogging.HandleLogging("Checking for Save Credential - Offline Mode", LogMessageType.METHOD_CALL, LogMessagePriority.LOW);
                // The offline fallback needs either the ticket that was sent or the username to be
                // known to CredentialStorage. Ticket may still hold an earlier call's value when a
                // password was given this time, because it is set only when the password is empty.
                if (CredentialStorage.ValidateTicket(authenticateRequest.Ticket) ||
                    CredentialStorage.ValidateUser(authenticateRequest.Username))
                {
                    ILCLogging.HandleLogging("Save Credential is available", LogMessageType.METHOD_CALL, LogMessagePriority.LOW);

                    // Blanks the held context in place, as in the first overload.
                    sessionServiceILContext.globalSessionID = string.Empty;
                    sessionServiceILContext.sessionID = string.Empty;
                    sessionServiceILContext.authToken = string.Empty;
                    sessionServiceILContext.gwSessionId = string.Empty;
                    sessionServiceILContext.connectSid = string.Empty;

                    // Return the credential and indicate the network out side scenario.
                    p_NetworkStatus = NetWorkStatus.Offline;
                    ilServicesStatus = ILServicesStatus.Offline;

                    ILCException.HandleException(wscExp, LogMessageType.EXCEPTION);

                    ILCLogging.HandleLogging("Saved Web Service Exception and Exiting Method with dummy credential.", LogMessageType.METHOD_CALL, LogMessagePriority.LOW);
                    return sessionServiceILContext;
                }
                else
                {
                    //rethrow the exception                
                    ILCLogging.HandleLogging("Save Credential is Not available", LogMessageType.METHOD_CALL, LogMessagePriority.LOW);
                    // With no saved credentials, the exception is logged and thrown again. The
                    // caller sees the communication failure, and neither out value reaches it.
                    ILCException.HandleException(wscExp, LogMessageType.EXCEPTION);
                    throw wscExp;
                }
            }
        }

        /// <summary>
        /// This method performs the operation to peform webservice method
        /// </summary>
        protected override void performOperation()
        {
            // Each SOAP header fault becomes a LoginException with an IL_3_001_xxx ErrorCode, and
            // a WebException passes through unwrapped. Any other exception becomes a
            // LoginException with IL_3_001_999. The SoapHeaderException clause has to stay ahead
            // of the general Exception clause.
            try
            {
                // A fresh context is created before the request is sent. If the call then throws,
                // the field holds an empty ilContext rather than an earlier login's IDs, and the
                // Authentication catch blocks have an object to blank.
                sessionServiceILContext = new ilContext();
                //Logger Web Service Entry
                ILCLogging.HandleLogging(
                    "WebService started URL: " + m_webserviceObjectsClass.GetilAuthenticationServiceObject.Url + " (Webmethod Name: Authentication)",
                    LogMessageType.INFORMATION, LogMessagePriority.HIGH);
                ILCLogging.HandleLogging("Login call to ILCGLServices started at  " + System.DateTime.Now, LogMessageType.INFORMATION, LogMessagePriority.HIGH);
                // The username is logged as given; password and ticket appear only as **** when
                // present, or as nothing.
                ILCLogging.HandleLogging("Login call Authentication Request =>AuthenticateRequest.Username:" + authenticateRequest.Username + "AuthenticateRequest.Password:" + (string.IsNullOrEmpty(authenticateRequest.Password) ? string.Empty : "****") + "AuthenticateRequest.Ticket:" + (string.IsNullOrEmpty(authenticateRequest.Ticket) ? string.Empty : "****"), LogMessageType.METHOD_CALL, LogMessagePriority.LOW);

                //Performing the Web Service operation
                authenticateReply = m_webserviceObjectsClass.GetilAuthenticationServiceObject.Authentication(authenticateRequest);

                // Only the two session IDs come from the reply; authToken, gwSessionId and
                // connectSid are always empty strings in this class.
                sessionServiceILContext.globalSessionID = authenticateReply.GlobalSessionID;
                sessionServiceILContext.sessionID = authenticateReply.SessionID;
                sessionServiceILContext.authToken = string.Empty;
                sessionServiceILContext.gwSessionId = string.Empty;
                sessionServiceILContext.connectSid = string.Empty;

                ILCLogging.HandleLogging("Login call Authentication Response Success =>AuthenticateReply.GlobalSessionID:" + authenticateReply.GlobalSessionID + "AuthenticateReply.SessionID" + authenticateReply.SessionID, LogMessageType.METHOD_CALL, LogMessagePriority.LOW);

                //Logger Web Service Exit
                ILCLogging.HandleLogging("Login call to ILCGLServices end at  " + System.DateTime.Now, LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            }
            catch (SoapHeaderException he)
            {
                ILCLogging.HandleLogging("Login call Authentication Response Exception =>SoapHeaderException:" + he, LogMessageType.METHOD_CALL, LogMessagePriority.LOW);

                // Map the error code and message returned by the service to a login failure error code
                string errorCode = string.Empty;
                string errorMessage = string.Empty;

                // errorCode and errorMessage start empty but are always overwritten, since
                // ExtractCodeMessage assigns both on every path.
                ExtractCodeMessage(he, out errorCode, out errorMessage);

                LoginException lex = new LoginException("Login Failure", he);

                // The branches are tried in this order and the first match wins. A fault whose
                // code matches an earlier branch never reaches the message-text checks of later
                // ones.
                if (errorCode.Equals(MessageErrorCode.ERROR_CODE_USER_AUTHENTICATION_EXCEPTION))
                {
                    lex = new LoginException("Login Failure:" + errorMessage, he);

                    // For a user authentication fault, a message equal to the configured EULA
                    // text, ignoring case, gives IL_3_001_001; any other message gives
                    // IL_3_001_004. A missing setting makes Get return null, the comparison is
                    // then false, and the result is IL_3_001_004.
                    if (errorMessage.Equals(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_MSG_EULA_ACCEPTANCE_REQUIRED"), StringComparison.OrdinalIgnoreCase))
                    { lex.ErrorCode = "IL_3_001_001"; }
                    else
                    {lex.ErrorCode = "IL_3_001_004";}
                }
                else if (errorCode.Equals(MessageErrorCode.ERROR_CODE_PASSWORD_NO_LONGER_VALID_EXCEPTION))
                {
                    lex = new LoginException("Login Failure:" + errorMessage, he);

                    // For a password-no-longer-valid fault, the message is searched first for the
                    // configured temporary-password text (IL_3_001_002), then for the
                    // expired-password text (IL_3_001_003), and otherwise gets IL_3_001_999. These
                    // are substring checks, so the settings must exist. Contains throws
                    // ArgumentNullException on a null argument, and that exception would leave
                    // this catch block in place of the LoginException.
                    if (errorMessage.Contains(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_MSG_TEMP_PASSWORD")))
                    { lex.ErrorCode = "IL_3_001_002"; }
                    else
                        if (errorMessage.Contains(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_MSG_EXPIRED_PASSWORD")))
                        { lex.ErrorCode = "IL_3_001_003"; }
                        else
                        { lex.ErrorCode = "IL_3_001_999"; }
                }
                else if (errorCode.Equals(MessageErrorCode.ERROR_CODE_MULTI_LOGON_EXCEPTION))
                {
                    // A multi-logon fault maps to IL_3_001_005 with no message check.
                    lex = new LoginException("Login Failure:" + errorMessage, he);
                    lex.ErrorCode = "IL_3_001_005";
                }
                else if (errorCode.Equals(MessageErrorCode.ERROR_CODE_TICKET_NOT_FOUND) || errorMessage.Contains(ConfigurationManager.AppSettings.Get("WSBCONFIG_CGL_ERROR_MSG_TICKET_NOT_FOUND")))
                {
                    // Ticket-not-found matches either by code or by the configured text appearing
                    // in the message, giving IL_3_001_006. The text check also applies to faults
                    // whose code matched nothing above.
                    lex = new LoginException("Login Failure:" + errorMessage, he);
                    lex.ErrorCode = "IL_3_001_006";
                }
                else if (errorCode.Equals(MessageErrorCode.ERROR_CODE_PASSWORD_RESET_EXCEPTION) || errorMessage.Contains(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_CODE_PASSWORD_RESET_EXCEPTION")))
                {
                    // Password reset matches the same way, by code or by configured text in the
                    // message, giving IL_3_001_007.
                    lex = new LoginException("Login Failure:" + errorMessage, he);
                    lex.ErrorCode = "IL_3_001_007";
                }
                else
                {
                    // Any fault not matched above gets IL_3_001_999 and still carries the
                    // service's message text.
                    lex = new LoginException("Login Failure:" + errorMessage, he);
                    lex.ErrorCode = "IL_3_001_999";
                }
                // The mapped exception is logged before it is thrown, so each header fault is
                // recorded twice: raw above, and mapped here.
                ILCException.HandleException(lex, LogMessageType.EXCEPTION);
                throw lex;
            }
            catch (System.Net.WebException we)
            {
                // Logged and rethrown without wrapping, so the caller receives the original
                // network exception type rather than a LoginException.
                ILCLogging.HandleLogging("Login call Authentication Response Exception =>System.Net.WebException:" + we, LogMessageType.METHOD_CALL, LogMessagePriority.LOW);

                throw we;
            }
            catch (Exception exc)
            {
                ILCLogging.HandleLogging("Login call Authentication Response Exception =>General Exception:" + exc, LogMessageType.METHOD_CALL, LogMessagePriority.LOW);

                //Saving the exception and sending the error code.
                LoginException lex = new LoginException("Login Failure", exc);
                // Any other failure ends as IL_3_001_999; for example, a null proxy or reply
                // raises NullReferenceException and lands here.
                lex.ErrorCode = "IL_3_001_999";
                ILCException.HandleException(lex, LogMessageType.EXCEPTION);
                throw lex;
            }
        }

        /// <summary>
        /// Extract the Code and Message from the exp 
        /// </summary>
        /// <param name="exp"></param>
        /// <param name="errorCode"></param>
        /// <param name="message"></param>
        private void ExtractCodeMessage(SoapHeaderException exp, out string errorCode, out string message)
        {
            // The fault message is expected as code###text. Example: "E42###Bad login" gives
            // errorCode "E42" and message "Bad login"; with "A###B###C" only "A" and "B" are used.
            string[] del = new string[] { "###" };
            if (exp.Message.Contains("###"))
            {
                // StringSplitOptions.None keeps empty parts, so a message containing ### always
                // yields at least two entries and Values[1] exists. For example, "###x" gives an
                // empty code.
                string[] Values = exp.Message.Split(del, StringSplitOptions.None);
                errorCode = Values[0]; //ID 1st part of response
                message = Values[1]; //Description; //2nd Part of Response
            }
            else
            {
                // Without the separator, the code falls back to IL_3_001_999 and the message to
                // the generic service-exception text, so a fault in any other format still yields
                // a code and a message.
                errorCode = "IL_3_001_999";
                message = MessageTextResource.MESSAGE_TEXT_SERVICE_EXCEPTION;
            }
        }
    }
}
