/*
 * Sends a nameValueNode array to the user service's setMyBasicUserProfileData call and returns the
 * ilLogonFlowContext the service gives back. SetBasicUserProfileData stores the array in a field,
 * calls the inherited performWebServiceOperation, and returns logonFlowContext, which
 * performOperation assigns from the reply. The user service object and its request context come
 * from the shared WebserviceObjectsClass. A SOAP header fault is mapped by its code name to a
 * session, permission or generic header exception, handed to ILCException.HandleException, and
 * thrown.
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
    /// Declared without an access modifier, so the class is internal to its assembly.
    /// </summary>
    class FiveXSetBasicUserProfileData : WSBBaseCommunication
    {
        WebserviceObjectsClass m_webserviceObjectsClass;
        private PlatformX5WebProxies.UserService.nameValueNode[] basicProfileDetails;
        /// <summary>
        /// Null until a call succeeds. This context is the service's reply and is separate from the
        /// userServiceILContext sent with the request.
        /// </summary>
        private PlatformX5WebProxies.UserService.ilLogonFlowContext logonFlowContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="FiveXSetBasicUserProfileData"/> class.
        /// </summary>
        /// <param name="p_webserviceObjectsClass">P_webservice objects class.</param>
        public FiveXSetBasicUserProfileData(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Sets the user basic profile data.
        /// </summary>
        /// <returns>The logon flow context.</returns>
        internal PlatformX5WebProxies.UserService.ilLogonFlowContext SetBasicUserProfileData(PlatformX5WebProxies.UserService.nameValueNode[] p_basicProfileDetails)
        {
            // The array is stored by reference, not copied, so the request sends the caller's own
            // array instance.
            basicProfileDetails = p_basicProfileDetails;
            performWebServiceOperation();
            return logonFlowContext;
        }

        /// <summary>
        /// Performs the operation.
        /// </summary>
        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetuserServiceObject.Url + " (Webmethod Name: setMyBasicUserProfileData)", LogMessageType.DEBUG, LogMessagePriority.MEDIUM);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetuserServiceObject.Proxy = (IWebProxy)Context.currentContext.Proxy.CurrentProxy;
                }
                // The request uses userServiceILContext from the shared holder, and the reply
                // replaces any context stored by an earlier call.
                logonFlowContext = m_webserviceObjectsClass.GetuserServiceObject.setMyBasicUserProfileData(m_webserviceObjectsClass.userServiceILContext, basicProfileDetails);
            }
            catch (SoapHeaderException e)
            {
                ILCBaseApplicationException newedilcexception;
                // Checks run in order. A session-invalid or session-not-found fault becomes
                // SessionExpiredException with IL_3_002_001, and the permission fault becomes
                // PermissionException with IL_3_003_003. Every other name, including the
                // private-content fault, goes to WSBSoapHeaderException with a code converted from
                // the fault name.
                if (e.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || e.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    newedilcexception = new SessionExpiredException("Session Expired.", e);
                    newedilcexception.ErrorCode = "IL_3_002_001";
                }
                else if (e.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    newedilcexception = new PermissionException("User not authorized to create publication for any workspace.", e);
                    newedilcexception.ErrorCode = "IL_3_003_003";
                }
                else
                {
                    newedilcexception = new WSBSoapHeaderException("Soap Header Error.", e);
                    newedilcexception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(e.Code.Name, e.Code.Name, ErrorCodeDestination.LEGACY_ERROR);
                }
                ILCLogging.HandleLogging("Exiting Method: FiveXUpdatePublication.performOperation with Exception  " + newedilcexception.Message, LogMessageType.EXCEPTION, LogMessagePriority.MEDIUM);
                ILCException.HandleException(newedilcexception, LogMessageType.EXCEPTION);
                throw newedilcexception;
            }
        }

    }
}
