/*
 * Lists the publications of one workspace from the publication web service.
 * getPublicationInWorkspace stores the workspace URI in a field, calls the inherited
 * performWebServiceOperation, and then returns publicationDataList, which only performOperation
 * assigns from the getPublicationsInWorkspace response. SOAP header faults become session-expired,
 * permission or generic header exceptions according to the fault code name.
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
    /// <summary>
    /// One instance can serve repeated requests, since each call overwrites the stored URI and, on
    /// success, the stored list.
    /// </summary>
    internal class FiveXgetPublicationInWorkspace : WSBBaseCommunication
    {

        /// <summary>
        /// Kept in a field because performOperation takes no parameters and reads the URI from
        /// here.
        /// </summary>
        private String m_WorkspaceURI;

        /// <summary>
        /// Stores the necessary data for publication
        /// </summary>
        private apiPublicationPartial[] publicationDataList;

        /// <summary>
        /// Provides the publication service object and its context value. It is set once in the
        /// constructor.
        /// </summary>
        WebserviceObjectsClass m_webserviceObjectsClass = null;

        /// <summary>
        /// Default Constructor 
        /// </summary>
        public FiveXgetPublicationInWorkspace(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Gets the publication in work space from get publications web service
        /// </summary>
        /// <returns>list of publication</returns>
        internal apiPublicationPartial[] getPublicationInWorkspace(String p_workspaceUri)
        {
            // The URI is stored before the operation starts, so it must be assigned first.
            m_WorkspaceURI = p_workspaceUri;
            performWebServiceOperation();
            // The service array is returned as received, so an empty or null result reaches the
            // caller.
            return publicationDataList;

        }

        /// <summary>
        /// Performs the web service operation from getPublicationInWorkspace
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                // The service URL is logged before the proxy is applied.
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetpublicationServiceObject.Url + " (Webmethod Name: getPublicationsInWorkspace)", LogMessageType.WEBSERVICE_JAVA, LogMessagePriority.LOW);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    // The proxy is applied only when both the current context and its proxy are
                    // non-null. Otherwise the service object keeps its existing proxy.
                    m_webserviceObjectsClass.GetpublicationServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                // The two trailing arguments are fixed literals, so every call sends the same
                // values and the caller cannot change them.
                publicationDataList = m_webserviceObjectsClass.GetpublicationServiceObject.getPublicationsInWorkspace(m_webserviceObjectsClass.publicationServiceILContext,m_WorkspaceURI,"current",true);
            }
            catch (SoapHeaderException exception)
            {
                ILCBaseApplicationException exceptiontobethrown;
                // Either session code gives a session-expired error. The permission and
                // private-content codes each give a permission error with a distinct fixed code,
                // and any other code gets an error code converted from the fault code name.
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

                ILCLogging.HandleLogging("Exiting Method: FiveXgetPublicationInWorkspace.performOperation with Exception  " + exceptiontobethrown.Message, LogMessageType.EXCEPTION, LogMessagePriority.HIGH);
                ILCException.HandleException(exceptiontobethrown, LogMessageType.EXCEPTION);
                // The exception is thrown after it is logged and handled. Exceptions other than
                // SOAP header faults pass through uncaught.
                throw exceptiontobethrown;
            }
        }
    }
}
