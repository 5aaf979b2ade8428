/*
 * Updates a publication and its permissions through the publication service's updatePublication,
 * and hands back the publication the service returns. updatePublication stores both inputs in
 * fields and runs the base class's performWebServiceOperation. It then returns
 * returnPublicationData, which only performOperation assigns. SOAP header faults become session,
 * permission, or generic header exceptions with error codes, and are logged and rethrown. Other
 * exceptions are not caught here.
 */
using System;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using PlatformX5WebProxies=Lanvivio.Platform.X5.PlatformX5WebProxies;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>Class to take action on saving publications.</summary>

    class FiveXUpdatePublication : WSBBaseCommunication
    {
        /// <summary>
        /// Filled by performOperation from the service response. It stays null until a call
        /// succeeds.
        /// </summary>
        PlatformX5WebProxies.PublicationService.apiPublicationData returnPublicationData = null;
        /// <summary>
        /// The two inputs are parked here for performOperation and replaced on every call.
        /// </summary>
        PlatformX5WebProxies.PublicationService.apiPublicationData m_publicationData = null;
        /// <summary>
        /// Passed to the service as given, so a null array is forwarded as null.
        /// </summary>
        PlatformX5WebProxies.PublicationService.apiPermissionData[] m_permissionData = null;
        WebserviceObjectsClass m_webserviceObjectsClass = null;

        public FiveXUpdatePublication(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            this.m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>Method that calls performOperation method and relevant methods.</summary>
        /// <param name="p_publicationData">publication to be saved.</param>
        /// <param name="p_permissionData">permissions of the publication.</param>
        /// <returns>the updated publication.</returns>
        internal PlatformX5WebProxies.PublicationService.apiPublicationData updatePublication(PlatformX5WebProxies.PublicationService.apiPublicationData p_publicationData, PlatformX5WebProxies.PublicationService.apiPermissionData[] p_permissionData)
        {
            m_publicationData = p_publicationData;
            m_permissionData = p_permissionData;
            performWebServiceOperation();

            // Returns whatever object the service sent back, not the publication that was passed
            // in.
            return returnPublicationData;
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetpublicationServiceObject.Url + " (Webmethod Name: UpdatePublication)", LogMessageType.INFO, LogMessagePriority.LOW);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    // The current context's proxy is applied only when both the context and its
                    // Proxy are non-null.
                    m_webserviceObjectsClass.GetpublicationServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                returnPublicationData = m_webserviceObjectsClass.GetpublicationServiceObject.updatePublication(m_webserviceObjectsClass.publicationServiceILContext, m_publicationData, m_permissionData);
            }
            catch (System.Web.Services.Protocols.SoapHeaderException _wsSoapException)
            {
                ILCBaseApplicationException _appEx;

                // Both the invalid-session and session-not-found codes produce a
                // SessionExpiredException with code IL_3_002_001.
                if (_wsSoapException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || _wsSoapException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    _appEx = new SessionExpiredException("Session Expired.", _wsSoapException);
                    _appEx.ErrorCode = "IL_3_002_001";
                }
                else if (_wsSoapException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    _appEx = new PermissionException("User not authorized to create publication for any workspace.", _wsSoapException);
                    _appEx.ErrorCode = "IL_3_003_003";
                }
                else
                {
                    // Any other fault code, including private-content permission, ends up here as
                    // a WSBSoapHeaderException with a code converted from the fault code name.
                    _appEx = new WSBSoapHeaderException("Soap Header Error.", _wsSoapException);
                    _appEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(_wsSoapException.Code.Name, _wsSoapException.Code.Name, ErrorCodeDestination.PLATFORM);
                }

                // This path logs at ERROR type, whereas the workspace operations log the mapped
                // exception at INFO.
                ILCLogging.HandleLogging("Exiting Method: FiveXUpdatePublication.performOperation with Exception  " + _appEx.Message, LogMessageType.ERROR, LogMessagePriority.LOW);
                ILCException.HandleException(_appEx, LogMessageType.ERROR);
                // The exception is rethrown after handling, so updatePublication never returns on
                // this path.
                throw _appEx;
            }
        }
    }
}
