/*
 * Resets a user's password through the authentication service using a ticket, and passes the new
 * ticket and password back through the remoting call context. ResetPassword fills the shared
 * resetPasswordRequest field with the ticket, client id and device id, invokes the inherited
 * performWebServiceOperation, and then reads resetPasswordReply, which the performOperation
 * override assigns from the service. Fault text here may carry a code and a message joined by
 * "###", so ExtractCodeMessage splits it before the pair is used to choose an IL_3_001_xxx error
 * code. Network failures are rethrown after logging, and any other failure becomes a generic
 * LoginException.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Web.Services.Protocols;
using Lanvivio.Platform.X5.PlatformX5WebProxies.ILCGLServices;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using System.Configuration;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System.Net;

namespace Lanvivio.Platform.X5.CommunicationManager.ILAuthenticationWebService
{
    class ILResetPassword : WSBBaseCommunication
    {
        WebserviceObjectsClass m_webserviceObjectsClass = null;        
        /// <summary>
        /// Reused across calls: ResetPassword overwrites the Ticket, ClientId and DeviceId
        /// properties each time, before the request is sent.
        /// </summary>
        ResetPasswordRequest resetPasswordRequest = new ResetPasswordRequest();
        /// <summary>
        /// Starts as an empty reply and is replaced by the service result; ResetPassword reads it
        /// only after performWebServiceOperation returns.
        /// </summary>
        ResetPasswordReply resetPasswordReply = new ResetPasswordReply();

        public ILResetPassword(WebserviceObjectsClass p_WebserviceObjectsClass)
        {            
            m_webserviceObjectsClass = p_WebserviceObjectsClass;
            
        }

        /// <summary>
        /// platformType is sent as the request's ClientId. Both optional values default to an empty
        /// string, not null.
        /// </summary>
        internal void ResetPassword(string p_Ticket, string platformType = "", string deviceId = "")
        {
            ILCLogging.HandleLogging("Entering Method: ResetPassword", LogMessageType.Information, LogMessagePriority.Medium);
            try
            {                     
                resetPasswordRequest.Ticket = p_Ticket;
                resetPasswordRequest.ClientId = platformType;
                resetPasswordRequest.DeviceId = deviceId;

                performWebServiceOperation();

                // If there is a Success case and a new ticket is returned, this callContext object will store the
                // new ticket number and send it back the client.  If there is an error then the 
                // correct Exception will be returned.
                // 30.09.2009 - need to pass back a new ticket and the password
                CallContext.SetData("NewTicketNumber", new CallContextTicketNumber(resetPasswordReply.Ticket));
                // The password is wrapped in the same CallContextTicketNumber type as the ticket,
                // so only the slot names tell the two entries apart. Both entries are set only
                // when performWebServiceOperation returns without throwing, so a failed reset
                // leaves whatever the call context already held.
                CallContext.SetData("NewPassword", new CallContextTicketNumber(resetPasswordReply.Password));
                ILCLogging.HandleLogging("Reset Password Login call to ILCGLServices Success we got New Ticket Number",
                    LogMessageType.Information, LogMessagePriority.Low);
                ILCLogging.HandleLogging("Exiting Method: ResetPassword", LogMessageType.Information, LogMessagePriority.Medium);
            }
            catch (WebServiceCommunicationException WSCE)
            {
                ILCLogging.HandleLogging("Reset Password Login call to ILCGLServices Response Exception =>WebServiceCommunicationException:" + WSCE, LogMessageType.Information, LogMessagePriority.Low);
                ILCException.HandleException(WSCE);
                throw WSCE;
            }
        }
               
        protected override void performOperation()
        {            
            try
            {
                // Below is added to handle SoapHeader Exception
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetilAuthenticationServiceObject.Url +
                " (Webmethod Name: resetPassword)", LogMessageType.Activity, LogMessagePriority.Medium);
                ILCLogging.HandleLogging("Reset Password WebService started URL: " + m_webserviceObjectsClass.GetilAuthenticationServiceObject.Url +
                " (Webmethod Name: resetPassword)", LogMessageType.Information, LogMessagePriority.Low);
                ILCLogging.HandleLogging("Login call to ILCGLServices started at  " + DateTime.Now.ToString(), LogMessageType.Activity, LogMessagePriority.Medium);
                ILCLogging.HandleLogging("Reset Password Login call to ILCGLServices started at resetPasswordRequest =>" + DateTime.Now.ToString(),
                    LogMessageType.Information, LogMessagePriority.Low);
                // Sends the request field filled by ResetPassword, so ResetPassword must set it
                // before this override runs.
                resetPasswordReply = m_webserviceObjectsClass.GetilAuthenticationServiceObject.resetPassword(resetPasswordRequest);
                ILCLogging.HandleLogging("Login call to ILCGLServices end at  " + DateTime.Now.ToString(), LogMessageType.Activity, LogMessagePriority.Medium);
                ILCLogging.HandleLogging("Reset Password Login call to ILCGLServices end at  " + DateTime.Now.ToString(), LogMessageType.Information, LogMessagePriority.Low);
            }
            catch (SoapHeaderException soapHeaderException)
            {
                ILCLogging.HandleLogging("Reset Password Login call to ILCGLServices Response Exception =>SoapHeaderException:" + soapHeaderException, LogMessageType.Information, LogMessagePriority.Low);
                string errCode = string.Empty;
                string errMsg = string.Empty;
                // From here on, errCode and errMsg stand in for the fault's Code.Name and Message
                // that the session-service calls use; the SOAP fault code itself is not checked.
                ExtractCodeMessage(soapHeaderException, out errCode, out errMsg);
                LoginException wsbException = new LoginException("Login Failure", soapHeaderException);

                // For an authentication code, a message equal to the configured EULA-acceptance
                // text, ignoring case, gives IL_3_001_001, and any other message gives
                // IL_3_001_004.
                if (errCode.Equals(MessageErrorCode.ERROR_CODE_USER_AUTHENTICATION_EXCEPTION))
                {
                    wsbException = new LoginException("Login Failure:" + errMsg, soapHeaderException);

                    if (errMsg.Equals(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_MSG_EULA_ACCEPTANCE_REQUIRED"),StringComparison.OrdinalIgnoreCase))
                    {
                        wsbException.ErrorCode = "IL_3_001_001";
                    }
                    else
                    {
                        wsbException.ErrorCode = "IL_3_001_004";
                    }
                }
                else if (errCode.Equals(MessageErrorCode.ERROR_CODE_PASSWORD_NO_LONGER_VALID_EXCEPTION))
                {
                    wsbException = new LoginException("Login Failure:" + errMsg, soapHeaderException);

                    // Substrings are tried in order, so a message containing both the
                    // temporary-password text and the expired-password text gets IL_3_001_002.
                    // Both settings must be present, because Contains throws ArgumentNullException
                    // for null.
                    if (errMsg.Contains(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_MSG_TEMP_PASSWORD")))
                    {
                        wsbException.ErrorCode = "IL_3_001_002";
                    }
                    else if (errMsg.Contains(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_MSG_EXPIRED_PASSWORD")))
                    {
                        wsbException.ErrorCode = "IL_3_001_003";
                    }
                    else
                    {
                        wsbException.ErrorCode = "IL_3_001_999";
                    }

                }
                else if (errCode.Equals(MessageErrorCode.ERROR_CODE_MULTI_LOGON_EXCEPTION))
                {
                    wsbException = new LoginException("Login Failure:" + errMsg, soapHeaderException);
                    wsbException.ErrorCode = "IL_3_001_005";
                }
                else if (errCode.Equals(MessageErrorCode.ERROR_CODE_TICKET_NOT_FOUND) || errMsg.Contains(ConfigurationManager.AppSettings.Get("WSBCONFIG_CGL_ERROR_MSG_TICKET_NOT_FOUND")))
                {
                    wsbException = new LoginException("Login Failure:" + errMsg, soapHeaderException);
                    wsbException.ErrorCode = "IL_3_001_006";
                }
                else if (errCode.Equals(MessageErrorCode.ERROR_CODE_PASSWORD_RESET_EXCEPTION) || errMsg.Contains(ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_CODE_PASSWORD_RESET_EXCEPTION")))
                {
                    wsbException = new LoginException("Login Failure:" + errMsg, soapHeaderException);
                    wsbException.ErrorCode = "IL_3_001_007";
                }
                else
                {
                    wsbException = new LoginException("Login Failure:" + errMsg, soapHeaderException);
                    wsbException.ErrorCode = "IL_3_001_999";
                }
                ILCException.HandleException(wsbException);
                throw wsbException;
            }
            catch (WebException webException)
            {
                // Unlike the session-service authentication call, this path passes the
                // WebException to HandleException and logs it before rethrowing it unchanged.
                ILCException.HandleException(webException);
                ILCLogging.HandleLogging("Reset Password Login call to ILCGLServices Response Exception =>System.Net.WebException:" + webException, LogMessageType.Information, LogMessagePriority.Low);
                throw webException;
            }
            catch (Exception exception)
            {
                ILCLogging.HandleLogging("Reset Password Login call to ILCGLServices Response Exception =>General Exception:" + exception, LogMessageType.Information, LogMessagePriority.Low);
                // Any other exception becomes a LoginException with IL_3_001_999, and the original
                // is kept as the inner exception.
                LoginException wsbException = new LoginException("Login Failure", exception);
                wsbException.ErrorCode = "IL_3_001_999";
                ILCException.HandleException(wsbException);
                throw wsbException;
            }
        }

        //This function will split the exception message into separate code and message value which can be returned in exception.
        private void ExtractCodeMessage(SoapHeaderException exp, out string errorCode, out string message)
        {
            // The text is split at every "###". For example, "E1###Bad ticket" gives errorCode
            // "E1" and message "Bad ticket", and "A###B###C" gives "A" and "B", because pieces
            // after the second are dropped. Text with no separator yields the whole message for
            // both outputs, so the code comparisons then run against the full text.
            string[] arr = exp.Message.Split(new string[] { "###" }, StringSplitOptions.None);
            errorCode = arr[0];
            message = arr.Length > 1 ? arr[1] : exp.Message;
        }
    }
}
