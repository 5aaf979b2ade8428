/*
 * Sends a batch of organizer actions for one workspace to the organizer web service and returns
 * the result array from the response. entitiesInBulk stores the workspace URI and action array in
 * fields, calls the inherited performWebServiceOperation, and then returns the resultData field,
 * which only performOperation assigns. SOAP header faults become session, permission or generic
 * header exceptions, carrying either a fixed error code or one converted from the fault code name.
 */
using System;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.X5.PlatformX5WebProxies.OrganizerService;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    internal class FiveXentitiesInBulk : WSBBaseCommunication
    {
        /// <summary>
        /// The workspace URI and action array are kept in fields because performOperation takes no
        /// parameters and reads them from there.
        /// </summary>
        String m_workspaceURI;
        /// <summary>
        /// Stores the necessary data organizer result
        /// </summary>
        apiOrganizerResultData[] resultData;

        /// <summary>
        /// Store the necessary data organizer action 
        /// </summary>
        private apiOrganizerActionData[] m_bulkAction;

        /// <summary>
        /// Supplies the organizer service object and its context value. It is assigned once in the
        /// constructor.
        /// </summary>
        WebserviceObjectsClass m_webserviceObjectsClass = null;
        /// <summary>
        /// Default Constructor 
        /// </summary>
        public FiveXentitiesInBulk(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Entities In Bulk.
        /// </summary>
        internal apiOrganizerResultData[] entitiesInBulk(String p_workspaceURI,
            apiOrganizerActionData[] p_bulkAction)
        {
            
            // Fields are not cleared between calls. resultData keeps the previous response until a
            // later organize call replaces it.
            m_workspaceURI = p_workspaceURI;
            m_bulkAction = p_bulkAction;
            performWebServiceOperation();
            // The service's array is returned as-is, so an empty or null result reaches the caller
            // unchanged.
            return resultData;
        }

        /// <summary>
        /// Gettting the organizer result for action
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                // The service URL is logged before any proxy is applied.
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetorganizerServiceObject.Url + " (Webmethod Name: organize)", LogMessageType.WEBSERVICE_JAVA, LogMessagePriority.LOW);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    // The proxy is changed only when both the current context and its proxy are
                    // non-null. Otherwise the service object's existing proxy stays in use.
                    m_webserviceObjectsClass.GetorganizerServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                // The whole action array goes out in one call. There is no splitting and no
                // per-action check here.
                resultData = m_webserviceObjectsClass.GetorganizerServiceObject.organize(m_webserviceObjectsClass.organizerServiceILContext, m_workspaceURI, m_bulkAction);
            }
            catch (SoapHeaderException exception)
            {
                ILCBaseApplicationException exceptiontobethrown;
                // Both session codes map to the same session-expired error. Permission and
                // private-content codes each get a fixed permission code, and every other code is
                // converted from the fault code name.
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

                ILCLogging.HandleLogging("Exiting Method: FiveXentitiesInBulk.performOperation with Exception  " + exceptiontobethrown.Message, LogMessageType.EXCEPTION, LogMessagePriority.HIGH);
                ILCException.HandleException(exceptiontobethrown, LogMessageType.EXCEPTION);
                // The exception is thrown only after it is logged and passed to the shared
                // handler. Exceptions other than SOAP header faults are not caught and propagate
                // unchanged.
                throw exceptiontobethrown;
            }
        }

    }
}
