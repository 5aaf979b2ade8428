/*
 * Sends one publication with a single attachment to the publication web service and turns session
 * and permission faults into application exceptions. createPubWithOneAttachment stores its
 * arguments in instance fields and then calls the inherited performWebServiceOperation.
 * performOperation takes no parameters, so it reads those fields, builds a reduced publication
 * record and passes the file path and name through unchanged. Nothing is returned, so a caller can
 * tell success only by the absence of an exception.
 */
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System;
using System.Linq;
using System.Web.Services.Protocols;
using Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService;
using Lanvivio.Platform.X5.PlatformX5WebProxies.FolderService;
using Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    ///     This class is useful for calling business method 
    ///     interact with Web service
    ///     is related create publication with one attachment
    ///     5x CreatePublicationWithOneAttachment Service
    /// </summary>
    internal class FiveXcreatePubWithOneAttachment : WSBBaseCommunication
    {
        /// <summary>
        /// The caller's publication record. Only its title, folder URI and workspace URI are read
        /// when the request is built.
        /// </summary>
        private apiPublicationData m_oneAttachmentPublication = null;
        private String m_workspaceURI;
        /// <summary>
        /// The file path and name go to the service call exactly as given. There is no null or
        /// empty check here.
        /// </summary>
        private string m_filePath = null;
        private string m_fileName = null;
        /// <summary>
        /// Holds the service proxy objects and their context values. It is set by the constructor
        /// and never replaced afterwards.
        /// </summary>
        WebserviceObjectsClass m_webserviceObjectsClass = null;

        /// <summary>
        ///     constructor of FiveXcreatePubWithOneAttachment
        /// </summary>
        public FiveXcreatePubWithOneAttachment(WebserviceObjectsClass p_webserviceObjectsClass)
        {
            m_webserviceObjectsClass = p_webserviceObjectsClass;
        }

        /// <summary>
        ///     Create Publication With One Attachment
        /// </summary>
        internal void createPubWithOneAttachment(apiPublicationData p_oneAttachmentPublication,
            String p_workspaceURI, String p_filePath, string p_fileName)
        {
            // These fields are overwritten on every call and never cleared, so one instance keeps
            // the arguments of its most recent request.
            m_oneAttachmentPublication = p_oneAttachmentPublication;
            m_workspaceURI = p_workspaceURI;
            m_filePath = p_filePath;
            m_fileName = p_fileName;
            performWebServiceOperation();
        }

        /// <summary>
        /// Web service to call 5X create publication with one attachment
        /// Catching exception and transforming to submit fail exceptions
        /// </summary>
        protected override void performOperation()
        {
            try
            {

                // The proxy is copied from the current context only when both the context and its
                // proxy are non-null. Otherwise the service object keeps whatever proxy it already
                // had.
                if (Context.currentContext != null && Context.currentContext.Proxy != null)
                {
                    m_webserviceObjectsClass.GetmodifiedPublicationServiceObject.Proxy = Context.currentContext.Proxy.CurrentProxy;
                }
                //unset unwanted attribute
                apiPublicationData oneAttachmentPub = new apiPublicationData ();
                // The request uses a fresh record rather than the caller's object. Any other
                // fields set by the caller are therefore left out, and the caller's object itself
                // is not modified.
                oneAttachmentPub.title = m_oneAttachmentPublication.title;
                oneAttachmentPub.folderURI = m_oneAttachmentPublication.folderURI;
                oneAttachmentPub.workspaceURI = m_oneAttachmentPublication.workspaceURI;
                // The record is always marked as private content, whatever value the caller's
                // record held.
                oneAttachmentPub.privateContent = true;
                ILCLogging.HandleLogging("WebService started URL: " + m_webserviceObjectsClass.GetmodifiedPublicationServiceObject.Url + " (Webmethod Name: createPublicationWithAttachment)", LogMessageType.WEBSERVICE_JAVA, LogMessagePriority.LOW);             
                // The third argument is passed as null. The caller's file path and name take the
                // last two positions.
                m_webserviceObjectsClass.GetmodifiedPublicationServiceObject.createPublicationWithAttachment(m_webserviceObjectsClass.publicationServiceILContext, oneAttachmentPub, null, m_filePath, m_fileName);
            }
            //catching WSB Exceptions
            catch (SoapHeaderException exception)
            {
                // Only SOAP header faults are translated here; any other exception leaves this
                // method untouched. The fault code name chooses the result: either session code
                // gives a session-expired error, the permission code and the private-content code
                // each give a permission error with its own fixed code, and any other code gives a
                // generic header error whose code is converted from the fault code name.
                ILCBaseApplicationException exceptiontobethrown;
                //converting exceptions
                if (exception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_INVALID_SESSION_EXCEPTION) || exception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION))
                {
                    exceptiontobethrown = new SessionExpiredException("Session Expired.", exception);
                    //Setting the Error Code from UBB Webservice Exception.
                    exceptiontobethrown.ErrorCode = "IL_3_002_001";
                }
                else if (exception.Code.Name.Equals(MessageErrorCode.ERROR_CODE_PERMISSION_EXCEPTION))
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


                // The translated exception is logged, then passed to the shared handler, then
                // thrown. Callers receive the application exception built from the original fault,
                // not the fault itself.
                ILCLogging.HandleLogging("Exiting Method: FiveXcreatePubWithOneAttachment.performOperation with Exception  " + exceptiontobethrown.Message, LogMessageType.WEBSERVICE_JAVA, LogMessagePriority.HIGH);
                ILCException.HandleException(exceptiontobethrown, LogMessageType.EXCEPTION);
                throw exceptiontobethrown;
            }

        }
    }
}
