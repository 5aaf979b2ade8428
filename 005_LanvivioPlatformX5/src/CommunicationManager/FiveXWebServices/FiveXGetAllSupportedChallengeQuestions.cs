/*
 * Fetches the list of challenge questions that the session service supports, as an
 * apiChallengeQuestionData array. GetAllSupportedChallengeQuestions calls the inherited
 * performWebServiceOperation and returns the challengeQuestionList field, which performOperation
 * fills. Before the service call, performOperation copies the current platform context's proxy
 * onto the session service client when one is set, and it passes the shared
 * sessionServiceILContext. SOAP faults are translated with the same code mapping as the call that
 * continues a logon.
 */
using System;
using System.Web.Services.Protocols;
using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Platform.X5.CommunicationManager.FiveXWebServices
{
    class FiveXGetAllSupportedChallengeQuestions : WSBBaseCommunication
    {
        WebserviceObjectsClass m_webserviceObjectsClass = null;
        /// <summary>
        /// Holds the service result for GetAllSupportedChallengeQuestions to return; it keeps its
        /// previous value until performOperation assigns a new one.
        /// </summary>
        apiChallengeQuestionData[] challengeQuestionList = null;

        public FiveXGetAllSupportedChallengeQuestions(WebserviceObjectsClass p_webserviceObjectsClass)
        { 
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Unlike the other calls in this document, this method does no logging or exception
        /// handling of its own.
        /// </summary>
        internal apiChallengeQuestionData[] GetAllSupportedChallengeQuestions()
        {
            performWebServiceOperation();
            return challengeQuestionList;
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetsessionServiceObject.Url +
                  " (Webmethod Name: getAllSupportedChallengeQuestions)", LogMessageType.Information, LogMessagePriority.Medium);

                // The proxy is copied only when both the current context and its Proxy are
                // non-null; otherwise the client keeps whatever proxy it already had, because
                // nothing here clears it.
                if (Lanvivio.Platform.Context.currentContext != null && Lanvivio.Platform.Context.currentContext.Proxy != null) {
                    m_webserviceObjectsClass.GetsessionServiceObject.Proxy = Lanvivio.Platform.Context.currentContext.Proxy.CurrentProxy ;
                }


                challengeQuestionList = m_webserviceObjectsClass.GetsessionServiceObject.getAllSupportedChallengeQuestions(m_webserviceObjectsClass.sessionServiceILContext);
            }
            catch (SoapHeaderException soapHeaderException)
            {
                ILCBaseApplicationException wsbException;

                // Invalid-session and session-not-found faults both become a
                // SessionExpiredException with IL_3_002_001. The two permission codes map to
                // IL_3_003_003 and IL_3_003_005 and carry the same message.
                if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) ||
                    soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    wsbException = new SessionExpiredException("Session Expired.", soapHeaderException);
                    wsbException.ErrorCode = "IL_3_002_001";
                }
                else if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    wsbException = new PermissionException("User not authorized.", soapHeaderException);
                    wsbException.ErrorCode = "IL_3_003_003";
                }
                else if (soapHeaderException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    wsbException = new PermissionException("User not authorized.", soapHeaderException);
                    wsbException.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    wsbException = new WSBSoapHeaderException("Soap Header Error.", soapHeaderException);
                    // Other fault codes are converted by CommonUtilities.ConvertWSBErrorCode,
                    // which gets the code name twice and PlatformInternal as the destination.
                    wsbException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapHeaderException.Code.Name, soapHeaderException.Code.Name, ErrorCodeDestination.PlatformInternal);

                }

                ILCLogging.HandleLogging("Exiting Method: FiveXGetAllSupportedChallengeQuestions.performOperation with Exception  " + wsbException.Message, LogMessageType.Information, LogMessagePriority.Low);
                ILCException.HandleException(wsbException);
                throw wsbException;
            }
        }
    }
}
