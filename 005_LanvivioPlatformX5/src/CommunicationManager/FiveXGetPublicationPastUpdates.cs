/*
 * Retrieves the archived past updates of one publication from the publication web service.
 * GetPublicationPastUpdates stores the publication URI in a field, runs the inherited
 * performWebServiceOperation and returns archivedPublications, which performOperation fills by
 * calling getPastUpdates with the publication service context and that URI. A SOAP header fault
 * becomes a session, permission or generic application exception with an error code, which is
 * logged, passed to HandleException and thrown. Because input and result are fields, the URI must
 * be stored before the operation runs.
 */
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService;
using System;
using System.Collections.Generic;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// This class provides the method to retrieve past updates of the publication.
    /// </summary>
    public class FiveXGetPublicationPastUpdates:WSBBaseCommunication
    {
        /// <summary>
        /// Input to getPastUpdates, assigned by GetPublicationPastUpdates immediately before the
        /// operation runs.
        /// </summary>
        private string publicationURI;
        private WebserviceObjectsClass m_webserviceObjectsClass;
        /// <summary>
        /// Null on a new instance and only replaced when the web method returns without throwing.
        /// </summary>
        private apiArchivedPublicationPartial[] archivedPublications;
        public FiveXGetPublicationPastUpdates(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }
        /// <summary>
        /// This method returns the list of archieved publications for the given public Uri.
        /// </summary>
        /// <param name="publicationURI">Publication Uri</param>
        /// <returns>List of archieved publications</returns>
        internal apiArchivedPublicationPartial[] GetPublicationPastUpdates(string publicationURI)
        {
            // The this qualifier separates the field from the parameter of the same name; the URI
            // is not checked before being sent.
            this.publicationURI = publicationURI;
            performWebServiceOperation();
            return archivedPublications;
        }
        /// <summary>
        /// This method calls the web method inside a try catch block and hadles all exceptions with proper exception codes and messages.
        /// It calls getPastUpdates(publicationServiceContext, publicationURI) web method.
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                // Logs the service URL at Verbose level; this reads the client, so a null holder
                // fails here, outside the SOAP header handling.
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetpublicationServiceObject.Url + " (Webmethod Name: getPublicationPastUpdates)", LogMessageType.Verbose);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    // Without a current context proxy, the client keeps whatever Proxy it already
                    // had.
                    m_webserviceObjectsClass.GetpublicationServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                
                // The returned array is stored as is, so an empty or null answer reaches the
                // caller unchanged.
                archivedPublications = m_webserviceObjectsClass.GetpublicationServiceObject.getPastUpdates(m_webserviceObjectsClass.publicationServiceILContext, publicationURI);
            }
            catch (SoapHeaderException soapHE)
            {
                // Only SoapHeaderException is caught; any other exception leaves the method
                // untranslated.
                ILCBaseApplicationException customException;
                if (soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) ||
                    soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    customException = new SessionExpiredException("Session Expired.", soapHE);
                    customException.ErrorCode = "IL_3_002_001";
                }
                else if (soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    // Example: a fault whose name equals ERROR_CODE_PERMISSION_EXCEPTION leads to
                    // a PermissionException with ErrorCode IL_3_003_003.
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
                    // Fallback for all other fault names, with the code computed by
                    // ConvertWSBErrorCode from the name given twice and destination QAD.
                    customException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapHE.Code.Name, soapHE.Code.Name, ErrorCodeDestination.QAD);
                }

                // Logged at Exception type and High priority, then handed to HandleException
                // before being thrown.
                ILCLogging.HandleLogging("Exiting Method: FiveXGetPublicationPastUpdates.performOperation with Exception  " + customException.Message, LogMessageType.Exception, LogMessagePriority.High);
                ILCException.HandleException(customException, LogMessageType.Exception);
                throw customException;
            }
        }
    }
}
