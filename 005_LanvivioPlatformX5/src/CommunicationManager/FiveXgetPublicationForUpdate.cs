/*
 * Loads one publication's data for update from the publication web service.
 * getPublicationForUpdate stores the publication URI in a field, calls the inherited
 * performWebServiceOperation, and then returns publicationData, which only performOperation
 * assigns from the service response. SOAP header faults are translated by fault code name into
 * session-expired, permission or generic header exceptions, then logged, handled and rethrown.
 */
using System;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System.Web.Services.Protocols;
using Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    internal class FiveXgetPublicationForUpdate : WSBBaseCommunication
    {
        /// <summary>
        /// Stored as a field because performOperation takes no parameters and reads the URI from
        /// here.
        /// </summary>
        private String publicationURI;
        /// <summary>
        /// Stores the Publication Updata data
        /// </summary>
        private apiPublicationData publicationData;

        /// <summary>
        /// Provides the publication service object and its context value. It is assigned once in
        /// the constructor.
        /// </summary>
        WebserviceObjectsClass m_webserviceObjectsClass;

        /// <summary>
        /// Default Constructor 
        /// </summary>
        public FiveXgetPublicationForUpdate(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            // The holder is kept as given, with no null check.
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Gets the apiPublicationData for web service getPublicationForUpdate
        /// </summary>
        /// <returns>the publication data</returns>
        internal apiPublicationData getPublicationForUpdate(String p_publicationURI)
        {
            // The URI is overwritten on each call and never cleared, so the instance reflects only
            // its latest request.
            publicationURI = p_publicationURI;
            performWebServiceOperation();
            // Returns exactly what the service sent, including null.
            return publicationData;
        }

        /// <summary>
        /// Performs the web service operation  
        /// to GetPublicationForUpdate
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                // The URL is logged before the proxy is applied.
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetpublicationServiceObject.Url + " (Webmethod Name: getPublicationForUpdate)", LogMessageType.WEBSERVICE_JAVA, LogMessagePriority.LOW);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    // The proxy is set only when both the current context and its proxy are
                    // non-null. Otherwise the service object keeps its existing proxy.
                    m_webserviceObjectsClass.GetpublicationServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                // The field changes only when this call returns normally. A failed call leaves the
                // earlier value in place.
                publicationData = m_webserviceObjectsClass.GetpublicationServiceObject.getPublicationForUpdate(m_webserviceObjectsClass.publicationServiceILContext, publicationURI);
            }
            catch (SoapHeaderException exception)
            {
                ILCBaseApplicationException exceptiontobethrown;
                // Both session codes give the same session-expired error. The permission code and
                // the private-content code each give a permission error with its own fixed code,
                // and any other code is converted from the fault code name into a generic header
                // error.
                if (exception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || exception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    exceptiontobethrown = new SessionExpiredException("Session Expired.", exception);
                    //Setting the Error Code from UBB Webservice Exception.
                    exceptiontobethrown.ErrorCode = "IL_3_002_001";
                }
                else
                    if (exception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                    {
                        exceptiontobethrown = new PermissionException("User not authorized", exception);
                        //Setting the Error Code from UBB Webservice Exception.
                        exceptiontobethrown.ErrorCode = "IL_3_003_003";
                    }
                    else
                        if (exception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                        {
                            exceptiontobethrown = new PermissionException("User not authorized", exception);
                            //Setting the Error Code from UBB Webservice Exception.
                            exceptiontobethrown.ErrorCode = "IL_3_003_005";
                        }
                        else
                        {
                            //WSBException is thrown
                            exceptiontobethrown = new WSBSoapHeaderException("Soap Header Error.", exception);
                            //Setting the Error Code from UBB Webservice Exception.
                            exceptiontobethrown.ErrorCode = CommonUtilities.ConvertWSBErrorCode(exception.Code.Name, exception.Code.Name, ErrorCodeDestination.IL_100);
                        }

                ILCLogging.HandleLogging("Exiting Method: FiveXgetPublicationForUpdate.performOperation with Exception  " + exceptiontobethrown.Message, LogMessageType.EXCEPTION, LogMessagePriority.HIGH);
                ILCException.HandleException(exceptiontobethrown, LogMessageType.EXCEPTION);
                // The exception is thrown after it is logged and passed to the shared handler.
                // Other exception types are not caught here.
                throw exceptiontobethrown;
            }
        }

    }
}
