/*
 * Saves changes to an existing publication by calling the publication service's updatePublication
 * with permission data set to null. savePublication keeps the publication and a workspace URI in
 * fields, then runs the base class's performWebServiceOperation. performOperation applies the
 * current proxy and makes the call. The service's returned publication is discarded, so nothing
 * comes back to the caller. SOAP header faults are mapped to typed exceptions with error codes,
 * logged, and rethrown.
 */
using System;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using PlatformX5WebProxies=Lanvivio.Platform.X5.PlatformX5WebProxies;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// Class to take action on saving publications.
    /// </summary>
    class FiveXsavePublication : WSBBaseCommunication
    {
        #region member variables

        /// <summary>
        /// Set by savePublication and read by performOperation, because the override takes no
        /// parameters.
        /// </summary>
        PlatformX5WebProxies.PublicationService.apiPublicationData m_updatePublicationData = null;
        /// <summary>
        /// Stored on each call, but performOperation does not pass it to the service.
        /// </summary>
        string m_workspaceURI = null;
        WebserviceObjectsClass m_webserviceObjectsClass = null;
        #endregion

        #region Constructor
        public FiveXsavePublication(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            //Assign the webserviceObject.
            this.m_webserviceObjectsClass = p_webserviceObjectsClass;
        }
        #endregion

        #region member methods
        /// <summary>
        /// Method that calls performOperation method and relevant methods.
        /// </summary>
        /// <param name="p_updatePublicationData">publication to be saved.</param>
        /// <param name="p_workspaceURI">uri of the workspace.</param>
        internal void savePublication(PlatformX5WebProxies.PublicationService.apiPublicationData p_updatePublicationData, string p_workspaceURI)
        {
            //Assign the inputs.
            this.m_updatePublicationData = p_updatePublicationData;
            // The workspace URI is kept alongside the publication, but only the publication
            // reaches the service call.
            this.m_workspaceURI = p_workspaceURI;
            //Invoke performWebServiceOperation
            performWebServiceOperation();
        }
        #endregion
        #region helper methods
        protected override void performOperation()
        {
            try
            {
                // This start-of-call line is logged with message type ERROR, unlike the INFO type
                // used by the other operations.
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetpublicationServiceObject.Url + " (Webmethod Name: updatePublication)", LogMessageType.ERROR, LogMessagePriority.LOW);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {

                    // The proxy is copied only when both the current context and its Proxy exist.
                    m_webserviceObjectsClass.GetpublicationServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                // Permission data is always sent as null here, and the returned publication is
                // ignored. Callers that need the updated publication must use
                // FiveXUpdatePublication.
                m_webserviceObjectsClass.GetpublicationServiceObject.updatePublication(m_webserviceObjectsClass.publicationServiceILContext, m_updatePublicationData, null);
            }
            catch (System.Web.Services.Protocols.SoapHeaderException _wsSoapException)
            {
                ILCBaseApplicationException _appEx;

                // The invalid-session and session-not-found codes both map to a
                // SessionExpiredException with IL_3_002_001.
                if (_wsSoapException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || _wsSoapException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    _appEx = new SessionExpiredException("Session Expired.", _wsSoapException);
                    _appEx.ErrorCode = "IL_3_002_001";
                }
                else if (_wsSoapException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    // A general permission fault gets IL_3_003_003.
                    _appEx = new PermissionException("User not authorized to create publication for any workspace.", _wsSoapException);
                    _appEx.ErrorCode = "IL_3_003_003";

                }
                else if (_wsSoapException.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    // A private-content permission fault always gets IL_3_003_005, because this
                    // class does not inspect the message.
                    _appEx = new PermissionException("User not authorized", _wsSoapException);
                    _appEx.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    // Any unmatched fault code becomes a WSBSoapHeaderException with an error code
                    // converted from the fault code name.
                    _appEx = new WSBSoapHeaderException("Soap Header Error.", _wsSoapException);
                    _appEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(_wsSoapException.Code.Name, _wsSoapException.Code.Name, ErrorCodeDestination.PLATFORM); ;
                }
                ILCLogging.HandleLogging("Exiting Method: FiveXsavePublication.performOperation with Exception  " + _appEx.Message, LogMessageType.ERROR, LogMessagePriority.LOW);
                ILCException.HandleException(_appEx, LogMessageType.ERROR);
                // The caller receives the mapped exception once it has been logged and handled.
                throw _appEx;
            }
        }
        #endregion
    }
}
