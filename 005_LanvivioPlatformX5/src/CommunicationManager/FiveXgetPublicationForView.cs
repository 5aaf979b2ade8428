/*
 * Fetches the data of one publication for viewing from the publication web service.
 * getPublicationForView stores the publication URI, runs the inherited performWebServiceOperation
 * and returns publicationData. performOperation fills that field by calling getPublicationForView
 * with the publication service context and the URI. A SOAP header fault is translated by its fault
 * name into a session, permission or generic exception with an error code, which is logged, handed
 * to HandleException and thrown. Input and result are carried in fields, so the URI must be set
 * before the operation runs.
 */
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService;
using System;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// This class provides the method to retrieve publication details for viewing.
    /// </summary>
    internal class FiveXgetPublicationForView: WSBBaseCommunication
    {
        /// <summary>
        /// Read by performOperation; getPublicationForView assigns it first and it is not checked
        /// for null or format.
        /// </summary>
        private string publicationURI;
        /// <summary>
        /// A single object rather than an array; it stays null until a call returns without
        /// throwing.
        /// </summary>
        private apiPublicationData publicationData;
        private WebserviceObjectsClass m_webserviceObjectsClass;
        public FiveXgetPublicationForView(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }
        /// <summary>
        /// This method gets the publication for view using Publication Uri
        /// </summary>
        /// <param name="p_publicationURI">Publication URI</param>
        /// <returns>apiPublicationData</returns>
        internal apiPublicationData getPublicationForView(string p_publicationURI)
        {
            // Must precede performWebServiceOperation, since the web call takes the URI from this
            // field.
            publicationURI = p_publicationURI;
            performWebServiceOperation();
            return publicationData;
        }

        /// <summary>
        /// This method calls the web method inside a try catch block and hadles all exceptions with proper exception codes and messages.
        /// It calls getPublicationForView(publicationServiceContext, publicationURI) web method.
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                // Logs the service URL at Verbose level; reading the client here means a null
                // holder fails outside the SOAP header handling.
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetpublicationServiceObject.Url + " (Webmethod Name: getPublicationForView)", LogMessageType.Verbose);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    // When the current context has no proxy, the client keeps its earlier Proxy
                    // value.
                    m_webserviceObjectsClass.GetpublicationServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                
                // The returned object is stored unchanged, so a null answer from the service is
                // returned to the caller.
                publicationData = m_webserviceObjectsClass.GetpublicationServiceObject.getPublicationForView(m_webserviceObjectsClass.publicationServiceILContext, publicationURI);
            }
            catch (SoapHeaderException soapHE)
            {
                // Only SoapHeaderException is translated; any other exception from the try block
                // is left as it is.
                ILCBaseApplicationException customException;
                if (soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) ||
                    soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    customException = new SessionExpiredException("Session Expired.", soapHE);
                    // Example: a fault whose name equals ERROR_CODE_INVALID_SESSION_EXCEPTION or
                    // ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION leads here, giving ErrorCode
                    // IL_3_002_001.
                    customException.ErrorCode = "IL_3_002_001";
                }
                else if (soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    customException = new PermissionException("User not authorized", soapHE);
                    customException.ErrorCode = "IL_3_003_003";
                }
                else if (soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    customException = new PermissionException("User not authorized", soapHE);
                    customException.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    customException = new WSBSoapHeaderException("Soap Header Error.", soapHE);
                    // Fallback for unmatched names: ConvertWSBErrorCode gets the fault name twice
                    // and destination QAD.
                    customException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapHE.Code.Name, soapHE.Code.Name, ErrorCodeDestination.QAD);
                }

                // Logged at Exception type and High priority, then passed to HandleException
                // before the exception is thrown.
                ILCLogging.HandleLogging("Exiting Method: FiveXgetPublicationForView.performOperation with Exception  " + customException.Message, LogMessageType.Exception, LogMessagePriority.High);
                ILCException.HandleException(customException, LogMessageType.Exception);
                throw customException;
            }
        }
    }
}
