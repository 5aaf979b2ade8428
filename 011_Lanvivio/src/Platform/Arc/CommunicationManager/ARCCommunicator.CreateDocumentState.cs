/*
 * Holds the per-call state types for document creation, plus several ARCCommunicator members:
 * building a placeholder workspace, signing in, downloading one document of a bulk job, and
 * forwarding 5.x service calls. CreateDocCallParam and AsperaBatch carry the inputs a create
 * worker needs. CreateDocument keeps the context, thread, response and exception that a worker
 * reports back. loginWithSession builds a proxy and session, binds a Context, then fills in the
 * user through a communicator taken from the placeholder workspace. CoreDownloadDocument runs a
 * pre-check, requests the file stream, and always hands the stream or an error code to a
 * DownloadFileManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.Interface.ObjectInterface;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Arc.SessionManager;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using ProxyTestUtility;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Static, so one list is shared by every ARCCommunicator and every thread; List&lt;T&gt;
        /// does no locking of its own.
        /// </summary>
        private static List<MnADocument> listOfPDFDocUpdOrCreated = new List<MnADocument>();
        private static WebProxy IAMWebProxy = null;

        /// <summary>
        /// Per-document inputs for one create call.
        /// </summary>
        private class CreateDocCallParam
        {
            public SyncCreateDocumentCommand syncCreateDoc;
            public KeyValuePair<string, string> permissionedWorkspaceGroup;
            public List<Permissions> permissions;
            public string batchID;
            public bool convertOfficeDocsToPDF;
            public bool convertImagesToPDF;
            public string asperaTransferStatus;
        }
        private class AsperaBatch
        {
            public string asperaUploadBatchId;
            /// <summary>
            /// A batch id together with the create parameters it covers.
            /// </summary>
            public List<CreateDocCallParam> createDocCallParamList;
        }

        private partial class CreateDocument
        {
            /// <summary>
            /// The worker binds this context on its own thread and sets its Evt when it finishes,
            /// which is how the caller learns the work is done.
            /// </summary>
            private Context context;
            /// <summary>
            /// Assigned as the last step of UploadChunkedDocCall.
            /// </summary>
            private ARCResponse returnValue;
            private ARCResponse docResponse;
            /// <summary>
            /// Filled by the worker's outer catch blocks; stays null when nothing escaped to them.
            /// </summary>
            private ILCBaseApplicationException unhandledException;
            private IGroupPermission[] groupPermission;
            /// <summary>
            /// Set by the worker to its own thread as soon as it starts.
            /// </summary>
            private Thread createDocumentThread;

            public List<MnADocument> ListOfPDFDocCreated
            {
                get { return listOfPDFDocCreated; }
                set { listOfPDFDocCreated = value; }
            }

            public bool IsBulkCopy { get; set; }
            public List<SyncCreateDocumentCommand> BulkCopyCommands { get; set; }

            #region Properties

            /// <summary>
            /// Holds the DocumentResponse
            /// </summary>
            public ARCResponse DocumentResponse
            {
                get { return docResponse; }
            }

            /// <summary>
            /// Holds groupPermission details
            /// </summary>
            public IGroupPermission[] GroupPermissionList
            {
                get { return groupPermission; }
            }

            public ILCBaseApplicationException UnhandledException
            {
                get { return unhandledException; }
                set { unhandledException = value; }
            }

            public Context Context
            {
                get { return context; }
            }

            /// <summary>
            /// Kept per instance, unlike the static list on ARCCommunicator.
            /// </summary>
            private List<MnADocument> listOfPDFDocCreated = new List<MnADocument>();
            #endregion

            #region Constructors

            public CreateDocument(Context ctx)
            {
                context = ctx;
            }

            public Thread CreateDocumentThread
            {
                get { return createDocumentThread; }
            }
            #endregion

            /// <summary>
            /// The current time is appended directly after the message, with no separator.
            /// </summary>
            private static void logInfo(string message)
            {
                ILCLogging.HandleLogging(message + System.DateTime.Now, LogMessageType.General, LogMessagePriority.Low);
            }
        }

        /// <summary>
        /// Gets the Dummy Workspace object
        /// </summary>
        /// <returns></returns>
        public AbstractWorkspace GetDummyArcWorkspace()
        {
            // The placeholder has a frozen index and an empty URI and host; loginWithSession uses
            // it to obtain a communicator.
            var dummyArcWorkspace = factory.createWorkspace();
            dummyArcWorkspace.FreezeIndex(true);
            dummyArcWorkspace.ArcEnabled = true;
            dummyArcWorkspace.ILname = "Dummy Arc WS";
            dummyArcWorkspace.ILuri = "";
            dummyArcWorkspace.ILhost = "";
            dummyArcWorkspace.ILLastUpdatedDate = DateTime.Now;

            return dummyArcWorkspace;
        }

        /*ARC COMMUNICATOR*/
        public ISession loginWithSession(Credential cred, Sessions sessions, ref User user, ref WProxy proxy)
        {
            ILCLogging.HandleLogging("Entering Method - ARCCommunicator.loginWithSession at :" + DateTime.Now, LogMessageType.Error, LogMessagePriority.LOW); //Leave this.
            ArcSession session = null;
            try
            {
                // Proxy settings come from configuration, and the resulting proxy, when there is
                // one, is also passed to MaintenanceModeUtility.
                WebProxy webProxy = new ProxyInfo().DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), string.Empty, string.Empty);
                proxy = new WProxy();
                proxy.CurrentProxy = webProxy;

                if (proxy != null && proxy.CurrentProxy != null)
                {
                    MaintenanceModeUtility.Instance.SetProxy(proxy.CurrentProxy);
                }
                // ArcServerURL is a format string filled in with the scheme and host; only its
                // domain is later stored on the user.
                string connectedTo = string.Format(BusinessConfiguration.GetConfigurationValue("ArcServerURL"), BusinessConfiguration.GetConfigurationValue("URLScheme"), BusinessConfiguration.GetConfigurationValue("ArcHostName"));
                // A caller-supplied user is reused and updated in place; a new one is created only
                // when none is passed.
                if (user == null)
                {
                    user = factory.createUser();
                }
                user.setNetWorkStatus(NetWorkStatus.Online);
                // The Context is bound before the user-data lookup, so the communicator called
                // next can already reach this session, user and proxy.
                session = new ArcSession(sessions.globalSessionID, sessions.iamToken, sessions.connectsid, sessions.iamAccessToken, sessions.iamRefreshToken);
                Context context = new Context(session, user, proxy);
                context.bind();

                WorkspaceUserDetails userdata = null;
                ICommunicator impl = null;
                AbstractWorkspace arcWorkspace = GetDummyArcWorkspace();
                if (arcWorkspace != null)
                {
                    impl = arcWorkspace.getCommunicator();
                }
                // When no communicator is obtained, impl stays null. The GetFlags call at the end
                // then throws, which the catch below swallows, but the session is still returned
                // because it was created first.
                if (impl != null)
                    userdata = impl.GetUserData(cred.Email);

                // With user data, the URI becomes urn:Lanvivio:USER. followed by the user ID, and
                // the name is the returned email. Otherwise the name is the credential email, and
                // the first and last names are left as they were.
                if (userdata != null)
                {
                    user.SetUserURI("urn:Lanvivio:USER." + userdata.UserID);
                    user.setName(userdata.EmailId);
                    user.FirstName = userdata.FirstName;
                    user.LastName = userdata.LastName;
                }
                else
                    user.setName(cred.Email);
                user.setConnectedTo(CommonUtilities.GetDomainNameFromURL(connectedTo));

                impl.GetFlags();
            }
            catch (Exception ex)
            {
                // Every failure is logged and swallowed. The returned session is null only if the
                // failure happened before the session was created, and user and proxy may already
                // have been changed.
                ILCException.HandleException(ex, LogMessageType.Exception);
            }
            return session;
        }

        /// <summary>
        /// Downloads one document of a bulk download job: the pre-check first, then the file itself.
        /// The download file manager writes the file and reports the outcome on the entry; a failed
        /// pre-check or a server error reaches it as the error code.
        /// </summary>
        private bool CoreDownloadDocument(IBulkJobDocumentEntry documentEntry, bool isDownloadForView)
        {
            AbstractDocument workingDocument = documentEntry.Document as AbstractDocument;
            DownloadFileManager fileManager = new DownloadFileManager();
            bool downloadCheckStatus = false;
            string errorCode = string.Empty;
            string errorSubCode = string.Empty;

            try
            {
                // View downloads use the ILV pre-check, others the normal one. A session expiry is
                // rethrown; a web service error keeps its code; any other failure leaves the code
                // empty, so the generic code is used below.
                if (isDownloadForView)
                {
                    downloadCheckStatus = this.DownloadILVEnabledDocumentPreCheck(documentEntry);
                }
                else
                {
                    downloadCheckStatus = this.DownloadDocumentPreCheck(documentEntry);
                }
            }
            catch (SessionExpiredException ex)
            {
                ILCException.HandleException(ex);
                throw;
            }
            catch (WebServiceCommunicationException ex)
            {
                downloadCheckStatus = false;
                errorCode = ex.ErrorCode;
                ILCException.HandleException(ex);
            }
            catch (Exception ex)
            {
                downloadCheckStatus = false;
                ILCException.HandleException(ex);
            }

            Stream responseStream = null;
            ARCResponse byteStreamResponse = null;
            string refreshToken = null;
            try
            {
                if (downloadCheckStatus)
                {
                    string tempSessionToken = string.Empty;
                    bool tempSessionTokenStatus = false;
                    // UseTempSessionTokenForDL must parse as a bool, and "true" is accepted in any
                    // case. A failure to get the token is ignored, and the request is sent without
                    // one.
                    string IsTempSessionTokenDL = BusinessConfiguration.GetConfigurationValue("UseTempSessionTokenForDL");
                    if (!string.IsNullOrEmpty(IsTempSessionTokenDL))
                    {
                        bool.TryParse(IsTempSessionTokenDL, out tempSessionTokenStatus);
                    }
                    if (tempSessionTokenStatus)
                    {
                        try
                        {
                            tempSessionToken = GetTempSessionToken();
                        }
                        catch
                        {
                            //ignore exception and proceed wihtout dlconnector
                        }
                    }

                    DownloadDocumentRequest request = new DownloadDocumentRequest();
                    request.WorkspaceId = workingDocument.Workspace.getWorkSpaceID();
                    request.DocumentId = workingDocument.CurrentID;
                    request.DocumentName = workingDocument.Name;
                    request.IsDownloadForView = isDownloadForView;
                    if (!string.IsNullOrEmpty(tempSessionToken)) request.TempSessionToken = tempSessionToken;
                    request.VersionNumber = (workingDocument as MnADocument).VersionNumber;
                    // A PDF view is requested only when the job asks for it, the workspace
                    // converts IRM documents, and the document is IRM-protected.
                    request.ViewAsPDF = documentEntry.Parent.Parent.ViewIRMDocumentsAsPDF && workingDocument.Workspace.ConvertIRMDocsToPDF && workingDocument.IsIRMProtectedDocument();
                    request.downloadDocumentRequest();

                    // Renew session when time is nearing a timeout
                    refreshToken = Context.currentContext.User.StartRefreshSession();
                    byteStreamResponse = m_communicator.Invoke(request);

                    // A failure response yields the first error's code and subcode and no stream;
                    // only a success passes DataStream on.
                    if (byteStreamResponse.failureResponse != null)
                    {
                        if (byteStreamResponse.failureResponse.errors != null && byteStreamResponse.failureResponse.errors.Length > 0)
                        {
                            errorCode = byteStreamResponse.failureResponse.errors[0].code;
                            errorSubCode = byteStreamResponse.failureResponse.errors[0].subcode;
                        }
                    }
                    else
                    {
                        responseStream = byteStreamResponse.DataStream;
                    }
                }
                else if (string.IsNullOrEmpty(errorCode))
                {
                    // A failed pre-check with no code of its own gets this generic code.
                    errorCode = "IL_ARC_400_0_0_0";
                }
            }
            catch (SessionExpiredException ex)
            {
                ILCException.HandleException(ex);
                throw;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                // Any other failure while requesting the file is reported as DW_DownloadError.
                errorCode = "DW_DownloadError";
            }

            // The file manager is called on every path, with a null stream on failure, and its
            // result is the method's result. The stream is closed and the response disposed only
            // after it returns, because it reads from that stream.
            try
            {
                if (isDownloadForView)
                {
                    return fileManager.DownloadArcFileForView(documentEntry, responseStream, errorCode, errorSubCode);
                }
                return fileManager.DownloadArcFile(documentEntry, responseStream, errorCode, errorSubCode);
            }
            finally
            {
                if (byteStreamResponse != null && byteStreamResponse.DataStream != null)
                    byteStreamResponse.DataStream.Close();
                if (byteStreamResponse != null)
                {
                    byteStreamResponse.Dispose();
                }
                if (refreshToken != null)
                {
                    Context.currentContext.User.StopRefreshSession(refreshToken);
                }
            }
        }

        #region 5.x services
        /// <summary>
        /// Sign-in steps, the user profile, the public/private preferences and the workspace
        /// search belong to the 5.x services, so these calls go to the communicator of the 5.x
        /// workspaces from the assembly loaded in the constructor.
        /// </summary>
        private ICommunicator GetX5Communicator()
        {
            // Each call creates a fresh X5Workspace by name from asmPlatformX5 and asks it for its
            // communicator; nothing is cached between calls.
            AbstractWorkspace x5Workspace = (AbstractWorkspace)this.asmPlatformX5.CreateInstance("Lanvivio.Platform.X5.ObjectImpl.X5Workspace");
            return x5Workspace.getCommunicator();
        }

        /// <summary>
        /// This and the members below only forward their arguments and results to the 5.x
        /// communicator.
        /// </summary>
        public AbstractWorkspace[] searchWorkspaces(IUser user, string p_workspaceName, string p_description, string p_hostName, string p_industryCode, string p_phase, string p_viewType)
        {
            return GetX5Communicator().searchWorkspaces(user, p_workspaceName, p_description, p_hostName, p_industryCode, p_phase, p_viewType);
        }

        public void ResetPassword(Credential cred)
        {
            GetX5Communicator().ResetPassword(cred);
        }

        public bool IsServerAlive()
        {
            return GetX5Communicator().IsServerAlive();
        }

        public bool NeedToSetViewPrivatePreference(string workspaceId)
        {
            return GetX5Communicator().NeedToSetViewPrivatePreference(workspaceId);
        }

        public PublicPrivateContent GetMyPVPPreferences(string workspaceId)
        {
            return GetX5Communicator().GetMyPVPPreferences(workspaceId);
        }

        public void SetMyPVPPreferences(string workspaceId, PublicPrivateContent contentType)
        {
            GetX5Communicator().SetMyPVPPreferences(workspaceId, contentType);
        }

        public Country[] GetAllSupportedCountries()
        {
            return GetX5Communicator().GetAllSupportedCountries();
        }

        public ChallengeQuestion[] GetAllSupportedChallengeQuestions()
        {
            return GetX5Communicator().GetAllSupportedChallengeQuestions();
        }

        public ISession AcceptEULA()
        {
            return GetX5Communicator().AcceptEULA();
        }

        public UserProfileData GetMyUserProfileData()
        {
            return GetX5Communicator().GetMyUserProfileData();
        }

        public ISession SetMyBasicUserProfileData(string newPassword, string challengeQuestionId, string challengeAnswer, long countryId)
        {
            return GetX5Communicator().SetMyBasicUserProfileData(newPassword, challengeQuestionId, challengeAnswer, countryId);
        }

        public ISession ContinueLogonEndOtherSessions()
        {
            return GetX5Communicator().ContinueLogonEndOtherSessions();
        }

        public Dictionary<string, string> GetMasterUserNames(List<string> emailIdList)
        {
            return GetX5Communicator().GetMasterUserNames(emailIdList);
        }
        #endregion
    }
}
