/*
 * Asks the publication web service for the publications in a workspace that changed after a given
 * date. getPublicationsUpdatedSince stores the workspace URI and the date, runs
 * performWebServiceOperation and returns publicationDataList as performOperation left it. SOAP
 * header faults are handled in two ways. Session faults and unlisted codes are passed to
 * ILCException.HandleException and thrown. The two permission faults are passed to it, the result
 * is set to null, and the method returns without throwing. A caller can therefore get null for a
 * denial and must handle null separately from a list.
 */
using System;
using Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    class FiveXGetPublicationsUpdatedSince : WSBBaseCommunication
    {
        private string m_WorkspaceURI;
        /// <summary>
        /// Cutoff date sent with the request; it is kept in a field because performOperation takes
        /// no arguments.
        /// </summary>
        private DateTime updatedSinceDate;
        /// <summary>
        /// Last result. The permission branches set it to null, so a list from an earlier call on
        /// this instance is not returned after a denial.
        /// </summary>
        private apiPublicationPartial[] publicationDataList;
        WebserviceObjectsClass m_webserviceObjectsClass = null;
        public FiveXGetPublicationsUpdatedSince(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            this.m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        /// Parameters come workspace first, then date; both are stored before the request and
        /// passed on unchanged.
        /// </summary>
        internal apiPublicationPartial[] getPublicationsUpdatedSince(string p_workspaceUri, DateTime updatedSinceDate)
        {
            this.updatedSinceDate = updatedSinceDate;
            this.m_WorkspaceURI = p_workspaceUri;
            performWebServiceOperation();
            return publicationDataList;
        }

        protected override void performOperation()
        {
            try
            {
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetpublicationServiceObject.Url + " (Webmethod Name: getPublicationsInWorkspace)", LogMessageType.Informational, LogMessagePriority.Low);
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetpublicationServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                // The literal "current" is passed as the third argument on every call, between the
                // workspace URI and the date.
                publicationDataList = m_webserviceObjectsClass.GetpublicationServiceObject.getPublicationsUpdatedSince(m_webserviceObjectsClass.publicationServiceILContext, m_WorkspaceURI, "current", (DateTime)updatedSinceDate);
            }
            catch (System.Web.Services.Protocols.SoapHeaderException we)
            {
                // Each branch builds and hands off its own typed exception; only the session
                // branch and the final branch throw it.
                if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    // The SOAP fault becomes the inner exception of the session exception.
                    SessionExpiredException e = new SessionExpiredException("Session Expired.", we);
                    e.ErrorCode = "IL_3_002_001";
                    Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(e, Lanvivio.Common.Utilities.LogMessageType.Error);
                    throw e;
                }
                else if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
                {
                    // A plain permission fault is recorded with IL_3_003_003 but not thrown, so
                    // the call ends with a null list.
                    PermissionException e = new PermissionException("User not authorized", we);
                    e.ErrorCode = "IL_3_003_003";
                    Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(e, Lanvivio.Common.Utilities.LogMessageType.Error);
                    publicationDataList = null;
                }
                else if (we.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION))
                {
                    // A private-content fault gets the same treatment with IL_3_003_005.
                    PermissionException e = new PermissionException("User not authorized", we);
                    e.ErrorCode = "IL_3_003_005";
                    Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(e, Lanvivio.Common.Utilities.LogMessageType.Error);
                    publicationDataList = null;

                }
                else
                {
                    // Any other fault code is converted for the FiveXATService destination and
                    // thrown, as in the session case.
                    WSBSoapHeaderException e = new WSBSoapHeaderException("Soap Header Error.", we);
                    e.ErrorCode = CommonUtilities.ConvertWSBErrorCode(we.Code.Name, we.Code.Name, ErrorCodeDestination.FiveXATService);
                    Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(e, Lanvivio.Common.Utilities.LogMessageType.Error);
                    throw e;

                }

            }

        }
    }
}
