/*
 * Reads the signed-in user's profile data from the user web service. GetMyUserProfileData wraps
 * the inherited performWebServiceOperation with entry and exit logging, and returns the
 * userProfileData field that performOperation fills. Unlike the other service wrappers in this
 * folder, performOperation sets no proxy from the current context before calling
 * getMyUserProfileData with the shared user-service context. Each SOAP header fault branch builds,
 * records and throws its own typed exception.
 */
using System;
using System.Web.Services.Protocols;
using Lanvivio.Platform.X5.PlatformX5WebProxies.UserService;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;

namespace Lanvivio.Platform.X5.CommunicationManager.FiveXWebServices
{
    internal class FiveXGetMyUserProfileData : WSBBaseCommunication
    {
        private WebserviceObjectsClass m_webserviceObjectsClass;
        /// <summary>
        /// Starts as null and is assigned only from the getMyUserProfileData reply.
        /// </summary>
        private apiUserProfileData userProfileData = null;

        public FiveXGetMyUserProfileData(WebserviceObjectsClass p_WebserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_WebserviceObjectsClass;
        }

        internal apiUserProfileData GetMyUserProfileData()
        {
            // Entry and exit are both logged at high priority. The exit line is written only when
            // the operation finishes without throwing.
            ILCLogging.HandleLogging("Entering Method: GetMyUserProfileData", LogMessageType.Inforamtion, LogMessagePriority.High);
            try
            {
                performWebServiceOperation();
                ILCLogging.HandleLogging("Exiting Method: GetMyUserProfileData", LogMessageType.Inforamtion, LogMessagePriority.High);
                // This can be null if the user service returned no profile data.
                return userProfileData;
            }
            catch (WebServiceCommunicationException ilcEx)
            {
                // Only WebServiceCommunicationException is caught at this level. It is logged at
                // critical priority, handled and rethrown, so callers still receive it. Exceptions
                // of other types pass through without this extra logging.
                ILCLogging.HandleLogging("Exception grabbing GetMyUserProfileData", LogMessageType.Inforamtion, LogMessagePriority.Critical);
                ILCException.HandleException(ilcEx, LogMessageType.ExceptionMessage);
                throw ilcEx;
            }
        }

        /// <summary>
        /// The service URL is logged at debug level here, where the other wrappers log it as
        /// information.
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                //Logging webservice
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetuserServiceObject.Url + " (Webmethod Name: getMyUserProfileData)", LogMessageType.Debug, LogMessagePriority.High);

                //Call getMyUserProfileData on the UserService web-method and store the user profile data
                userProfileData = m_webserviceObjectsClass.GetuserServiceObject.getMyUserProfileData(m_webserviceObjectsClass.userServiceILContext);
            }
            catch (SoapHeaderException ilcex)
            {
                // Session faults produce SessionExpiredException with IL_3_002_001. Each branch
                // calls HandleException itself and throws right away, so no shared exit log is
                // written.
                if (ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    SessionExpiredException se = new SessionExpiredException("Session Expired." , ilcex);
                    se.ErrorCode = "IL_3_002_001";
                    ILCException.HandleException(se, LogMessageType.ExceptionMessage);
                    throw se;
                }
                else if (ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    // The plain permission fault is given IL_3_003_003. The private-content fault
                    // in the next branch gets the same message but IL_3_003_005.
                    PermissionException pe = new PermissionException("User not authorized" , ilcex);
                    pe.ErrorCode = "IL_3_003_003";
                    ILCException.HandleException(pe, LogMessageType.ExceptionMessage);
                    throw pe;
                }
                else if (ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    PermissionException pe = new PermissionException("User not authorized" , ilcex);
                    pe.ErrorCode = "IL_3_003_005";
                    ILCException.HandleException(pe, LogMessageType.ExceptionMessage);
                    throw pe;
                }
                else
                {
                    WSBSoapHeaderException wsbEx = new WSBSoapHeaderException("Soap Header Error.", ilcex);
                    // Any other fault code is converted from its name by ConvertWSBErrorCode and
                    // wrapped in WSBSoapHeaderException with the original fault as its inner
                    // exception.
                    wsbEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(ilcex.Code.Name, ilcex.Code.Name, ErrorCodeDestination.IL);
                    ILCException.HandleException(wsbEx, LogMessageType.ExceptionMessage);
                    throw wsbEx;
                }
            }
        }
    }
}
