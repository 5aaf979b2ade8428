/*
 * Retrieves the list of supported countries from the session web service, mapping SOAP header
 * faults to application exceptions. GetAllSupportedCountries takes no arguments. It runs the
 * inherited performWebServiceOperation and returns the countryList field that performOperation
 * sets. performOperation logs the session service URL, applies the current context's proxy when
 * present, and calls getAllSupportedCountries with only the shared session-service context.
 */
using System;
using System.Web.Services.Protocols;
using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;



namespace Lanvivio.Platform.X5.CommunicationManager.FiveXWebServices
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly.
    /// </summary>
    class FiveXGetAllSupportedCountries : WSBBaseCommunication
    {
        /// <summary>
        /// The array comes straight from getAllSupportedCountries and is returned as is, with no
        /// copy and no null check.
        /// </summary>
        private apiCountryData[] countryList;
        private WebserviceObjectsClass m_webserviceObjectsClass;


        public FiveXGetAllSupportedCountries(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }


        /// <summary>
        /// Each call repeats the web service request. Nothing is cached between calls beyond the
        /// field that the next call overwrites.
        /// </summary>
        internal apiCountryData[] GetAllSupportedCountries()
        {
            performWebServiceOperation();
            return countryList;
        }


        protected override void performOperation()
        {
            try
            {

                //Logging webservice
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetsessionServiceObject.Url + " (Webmethod Name: getAllSupportedCountries)", LogMessageType.Inforamtion, LogMessagePriority.High);

                // When the current context has a proxy, it replaces the session service object's
                // proxy before the request. Otherwise the existing proxy setting stays.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetsessionServiceObject.Proxy = (System.Net.IWebProxy)Context.currentContext.Proxy.CurrentProxy;
                }

                countryList = m_webserviceObjectsClass.GetsessionServiceObject.getAllSupportedCountries(m_webserviceObjectsClass.sessionServiceILContext);
            }
            catch (SoapHeaderException ilcex)
            {
                ILCBaseApplicationException ile;
                // Fault code names choose the exception: session invalid or not found gives
                // IL_3_002_001, a permission fault gives IL_3_003_003, and a private-content
                // permission fault gives IL_3_003_005. The messages here end with a full stop.
                if (ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    ile = new SessionExpiredException("Session Expired.", (Exception)ilcex);
                    ile.ErrorCode = "IL_3_002_001";
                }
                else if (ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    ile = new PermissionException("User not authorized.", (Exception)ilcex);
                    ile.ErrorCode = "IL_3_003_003";
                }
                else if (ilcex.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    ile = new PermissionException("User not authorized.", (Exception)ilcex);
                    ile.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    ile = new WSBSoapHeaderException("Soap Header Error.", (Exception)ilcex);
                    // For unrecognised fault codes, the error code comes from ConvertWSBErrorCode
                    // applied to the fault code name.
                    ile.ErrorCode = CommonUtilities.ConvertWSBErrorCode(ilcex.Code.Name, ilcex.Code.Name, ErrorCodeDestination.IL);
                }
                // Logged as an information message at critical priority, then recorded by
                // HandleException as an exception message before being thrown.
                ILCLogging.HandleLogging("Exiting Method: FiveXGetAllSupportedCountries.performOperation with Exception  " + ile.Message, LogMessageType.Inforamtion, LogMessagePriority.Critical);
                ILCException.HandleException(ile, LogMessageType.ExceptionMessage);
                throw ile;
            }
        }
    }
}
