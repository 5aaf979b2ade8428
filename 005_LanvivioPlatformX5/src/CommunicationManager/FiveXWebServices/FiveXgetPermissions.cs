/*
 * Reads the permission entries for one resource URI from the permission service. getPermission
 * stores the URI in a field, calls the inherited performWebServiceOperation, and returns
 * permissionList, which performOperation replaces with the service's getPermissions reply. The
 * service object and its context come from the shared WebserviceObjectsClass, and a context proxy,
 * when present, is applied before the request. SOAP header faults are mapped to session,
 * permission or generic header exceptions with error codes, passed to
 * ILCException.HandleException, and thrown.
 */
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System;
using System.Net;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.CommunicationManager.FiveXWebServices
{
    /// <summary>
    /// No access modifier, so the class is internal to its assembly.
    /// </summary>
    class FiveXgetPermissions : WSBBaseCommunication
    {
        /// <summary>
        /// Starts null and is only ever replaced by a service reply, so getPermission returns null
        /// if nothing has been stored yet.
        /// </summary>
        private PlatformX5WebProxies.PermissionService.apiPermissionData[] permissionList = null;
        WebserviceObjectsClass m_webserviceObjectsClass;
        private string m_resourceUri;

        /// <summary>
        /// Initializes a new instance of the <see cref="FiveXgetPermissions"/> class.
        /// </summary>
        /// <param name="p_webserviceObjectsClass">P_webservice objects class.</param>
        public FiveXgetPermissions(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Gets the permissions of a resource.
        /// </summary>
        /// <returns>The permissions.</returns>
        internal PlatformX5WebProxies.PermissionService.apiPermissionData[] getPermission(string p_resourceUri)
        {
            // Each call overwrites the URI left by the previous one, because this field is the
            // only way the value reaches performOperation.
            m_resourceUri = p_resourceUri;
            performWebServiceOperation();
            return permissionList;
        }
        /// <summary>
        /// Performs the operation.
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetpermissionServiceObject.Url + " (Webmethod Name: getPermission)", LogMessageType.DEBUG, LogMessagePriority.MEDIUM);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetpermissionServiceObject.Proxy = (IWebProxy)Context.currentContext.Proxy.CurrentProxy;
                }
                // One resource URI per request, sent with permissionServiceILContext from the
                // holder; the reply replaces the earlier list.
                permissionList = m_webserviceObjectsClass.GetpermissionServiceObject.getPermissions(m_webserviceObjectsClass.permissionServiceILContext, m_resourceUri);
            }
            catch (SoapHeaderException e)
            {
                ILCBaseApplicationException newedilcexception;
                // Four outcomes, checked in order. Session faults give IL_3_002_001, and the
                // permission fault gives IL_3_003_003. The private-content fault also gives a
                // PermissionException but with IL_3_003_005, so callers can tell the two apart
                // only by ErrorCode. Any other name goes to WSBSoapHeaderException.
                if (e.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || e.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    newedilcexception = new SessionExpiredException("Session Expired.", e);
                    newedilcexception.ErrorCode = "IL_3_002_001";
                }
                else if (e.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    newedilcexception = new PermissionException("User not authorized.", e);
                    newedilcexception.ErrorCode = "IL_3_003_003";
                }
                else if (e.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    newedilcexception = new PermissionException("User not authorized.", e);
                    newedilcexception.ErrorCode = "IL_3_003_005";
                }
                else
                {
                    newedilcexception = new WSBSoapHeaderException("Soap Header Error.", e);
                    // The fault name is passed as both of the first two arguments, with
                    // LEGACY_ERROR as the destination.
                    newedilcexception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(e.Code.Name, e.Code.Name , ErrorCodeDestination.LEGACY_ERROR);
                }
                ILCLogging.HandleLogging("Exiting Method: FiveXgetUserData.performOperation with Exception  " + newedilcexception.Message, LogMessageType.DEBUG, LogMessagePriority.LOW);
                ILCException.HandleException(newedilcexception, LogMessageType.EXCEPTION);
                throw newedilcexception;
            }
        }
    }
}
