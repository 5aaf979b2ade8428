/*
 * Fetches every workspace template from the workspace web service and returns the array it gives
 * back. GetAllWorkspaceTemplates logs entry and exit around the inherited
 * performWebServiceOperation, then returns the templateList field that the performOperation
 * override fills with the service result. performOperation sets the client's proxy from the
 * current context when there is one, makes the call, and turns a SoapHeaderException into an
 * application exception with an error code, which it logs, passes to HandleException and throws.
 * The result is passed through a field rather than a return value, so overlapping calls on one
 * instance would share that field.
 */
using System;
using Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService;
using Lanvivio.Common.Utilities.Logging;
using System.Web.Services.Protocols;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// This class provides methods to get list of all Workspace Templates.
    /// </summary>
    internal class FiveXGetAllWorkspaceTemplates:WSBBaseCommunication
    {
        /// <summary>
        /// Assigned only when the web method returns without throwing, so it is null on a new
        /// instance until a call succeeds and is never cleared afterwards.
        /// </summary>
        private apiWorkspacePartial[] templateList;
        /// <summary>
        /// The constructor keeps the reference it is given, so the Proxy assignment below is
        /// visible through any other reference to the same holder.
        /// </summary>
        private WebserviceObjectsClass m_webserviceObject;
        public FiveXGetAllWorkspaceTemplates(WebserviceObjectsClass p_webserviceObject)
        {
            m_webserviceObject = p_webserviceObject;
        }
        /// <summary>
        /// This method is used to get all the workspace templates.
        /// 
        /// Return Value: Array of apiWorkspacePartial
        /// </summary>
        /// <returns>array of apiWorkspacePartial</returns>
        internal apiWorkspacePartial[] GetAllWorkspaceTemplates()
        {
            ILCLogging.HandleLogging("Entering Method: FiveXGetAllWorkspaceTemplates.GetAllWorkspaceTemplates", LogMessageType.Verbose);
            performWebServiceOperation();
            ILCLogging.HandleLogging("Exiting Method: FiveXGetAllWorkspaceTemplates.GetAllWorkspaceTemplates", LogMessageType.Verbose);
            return templateList;
        }

        /// <summary>
        /// This method calls the web method inside a try catch block and hadles all exceptions with proper exception codes and messages.
        /// It calls getWorkspaceTemplates(workspaceServiceContext) web method.
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("Entering Method: FiveXGetAllWorkspaceTemplates.performOperation", LogMessageType.Verbose);
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObject.GetworkspaceServiceObject.Url + " (Webmethod Name: GetAllWorkspaceTemplates)", LogMessageType.Information);

                // Both parts are checked so that neither is dereferenced when null; with no
                // context or no proxy, the client keeps whatever Proxy it already had.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObject.GetworkspaceServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }                
                
                // The service's answer is stored unchanged, so a null or empty array from the
                // service reaches the caller as it is.
                templateList = m_webserviceObject.GetworkspaceServiceObject.getWorkspaceTemplates(m_webserviceObject.workspaceServiceILContext);
                
                ILCLogging.HandleLogging("Exiting Method: FiveXGetAllWorkspaceTemplates.performOperation with list of Workspaces", LogMessageType.Verbose);
            }
            catch (SoapHeaderException soapHE)
            {
                // Only SOAP header faults are translated; any other exception, including a
                // NullReferenceException from a null holder above, leaves performOperation
                // untranslated.
                ILCBaseApplicationException customException;
                // Code.Name is the local name of the fault code, compared exactly; for example, a
                // name equal to ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION yields a
                // SessionExpiredException with ErrorCode IL_3_002_001.
                if (soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) ||
                    soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    customException = new SessionExpiredException("Session Expired.", soapHE);
                    customException.ErrorCode = "IL_3_002_001";
                }
                else if (soapHE.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    customException = new PermissionException("User not authorized to access any workspace.", soapHE);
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
                    // Any fault name not matched above lands here and is passed as both of the
                    // first two arguments to ConvertWSBErrorCode with destination QAD.
                    customException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(soapHE.Code.Name, soapHE.Code.Name, ErrorCodeDestination.QAD);
                }

                ILCLogging.HandleLogging("Exiting Method: FiveXGetAllWorkspaceTemplates.performOperation with Exception " + customException.Message, LogMessageType.Verbose);
                // HandleException runs before the throw, so the handling happens here even if a
                // caller later catches the exception.
                ILCException.HandleException(customException, LogMessageType.Exception);
                throw customException;
            }
        }
    }
}
