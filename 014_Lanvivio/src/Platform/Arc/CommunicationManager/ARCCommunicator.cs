/*
 * Connects the business layer to the ARC server by turning client actions into serialized XML
 * requests and sending them through a communicator shared by all instances. The constructor sets
 * that shared communicator, loads the workspace assembly named in configuration and sets
 * process-wide TLS, so an instance must be built before login can send anything.
 * SetConcurrentUploadSettings reads the parallel upload limits from app settings. login builds a
 * proxy and a Context, sends a logon request and fills in the User from the reply.
 * createDocumentAsperaSetAllValues turns the finished files of a high speed transfer batch into
 * one create-document request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using System.Net;
using System.Configuration;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Arc.SessionManager;
using Lanvivio.Platform.Arc.Security;
using Lanvivio.Platform.SyncManager.Interface;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Exceptions;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common;
using HighSpeedFileTransfer;
using Lanvivio.Platform.ObjectExtension.ActiveX;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using System.Threading;
using System.Net.Mail;
using Lanvivio.Platform.Arc.WorkspaceManager;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using LogonRequest = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.LogonRequest;
using DestinationEntityId = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId;
using ResponseSerialize = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// This is the main class, which will be invoked by the Business Object.
    /// While fine or coarse grained call made from the Business object, this class is responsible for 
    /// invoking the Communication.
    /// In this layer exception should be handled and consumed as much as possible
    /// </summary>
    [Serializable]
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        #region Constant

        /// <summary>
        /// Keys and literal values used by this class: the proxy entries are looked up as
        /// configuration keys in login, while DRM_NONE, GRANTEETYPE_WORKSPACE and PERMISSION are
        /// written directly into create-document permission data.
        /// </summary>
        private const string AUTHETICATIONTYPE = "AuthenticationType";
        private const string PROXYCRED = "PROXYCREDS";
        private const string NETWORKCRED = "NETWORKCREDS";
        private const string PROCESSVISIBILITY = "processvisibility";
        private const string TARGETGROUPIDRULE = "targetgroupidrule";
        private const string PACFILEURL = "PACFileURL";
        private const string PROXYIP = "ProxyIp";
        private const string PROXYAUTHETICATIONTYPE = "ProxyAuthenticationTypes";
        private const string AGGREGATORENABLED = "AggregatorEnabled";
        private const string DRM_NOSAVENOPRINT = "NOSAVENOPRINT";
        private const string DRM_NOSAVE = "NOSAVE";
        private const string DRM_NONE = "NONE";
        private const string GRANTEETYPE_WORKSPACE = "WORKSPACE";
        private const string PERMISSION = "SEE";
        private const string WORKSPACE_SETTING_FREEZE = "DOC_FOL_FREEZE_INDEX";
        private const string AGGREGATORBULKCALLLIMIT = "AggregatorBulkCallLimitForARC";
        private const string SYSTEM = "SYSTEM";
        private const string AGGREGATOR_MAX_LIMIT = "AGGREGATOR_MAX_LIMIT";
        private const string LARGE_FOLDER_NAMES_ENABLED = "FolderLengthIncreaseToggle";
        private const string LARGE_FOLDER_NAMES_ENABLED_DCN = "DCNFolderLengthIncreaseToggle";
        private const string IRM_ENABLED = "IRM_ENABLED";
        private const string CREATE_ALERT_EVENT_TYPE = "CREATE_EVENT";
        private const string UPDATE_ALERT_EVENT_TYPE = "UPDATE_EVENT";
        private const string UPDATED_DOCUMENT_ALERT = "UPDATED_DOCUMENT_ALERT";
        private const string NEW_DOCUMENT_ALERT = "NEW_DOCUMENT_ALERT";
        private const string BULK_DOCUMENT_ALERT = "BULK_DOCUMENT_ALERT";
        private const string SPLASH_OPTION_DISPLAY_NEVER = "DISPLAY_NEVER";
        private const string SPLASH_OPTION_DISPLAY_ONCE = "DISPLAY_ONCE";
        private const string SPLASH_OPTION_DISPLAY_EVERYTIME = "DISPLAY_EVERYTIME";
        private const string SPLASH_TYPE_PUBLIC = "PUBLIC";
        private const string SPLASH_TYPE_PRIVATE = "PRIVATE";
        private const string SPLASH_BUTTON_AGREE = "agree";
        private const string SPLASH_BUTTON_CONTINUE = "continue";
        private const string INVALID_MIME_TYPES = "INVALID_MIME_TYPES";
        private const string DOWNLOAD_DOMAIN = "DOWNLOAD_DOMAIN";
        private const string DOWNLOAD_URL = "DOWNLOAD_URL";
        private const string DOWNLOAD_DOMAIN_CLIENT = "DOWNLOAD_DOMAIN_CLIENT";
        private const string ENABLE_MULTI_THREAD_DOWNLOAD = "ENABLE_MULTI_THREAD_DOWNLOAD";
        private const string LARGE_FILE_UPLOAD_CHUNK_SIZE = "LARGE_FILE_UPLOAD_CHUNK_SIZE";
        private const string LARGE_FILE_UPLOAD_MIN_FILE_SIZE = "LARGE_FILE_UPLOAD_MIN_FILE_SIZE";
        private const string LARGE_FILE_UPLOAD_PARALLEL_CHUNK_COUNT = "LARGE_FILE_UPLOAD_PARALLEL_CHUNK_COUNT";
        private const string DCN_LARGE_FILE_UPLOAD_CHUNK_SIZE = "SMP_LARGE_FILE_UPLOAD_CHUNK_SIZE";
        private const string DCN_LARGE_FILE_UPLOAD_MIN_FILE_SIZE = "SMP_LARGE_FILE_UPLOAD_MIN_FILE_SIZE";
        private const string DCN_FILE_UPLOAD_PARALLEL_CHUNK_COUNT = "SMP_LARGE_FILE_UPLOAD_PARALLEL_CHUNK_COUNT";
        private const string DCN_MAX_LARGE_FILE_UPLOAD_SIZE = "SMP_LARGE_FILE_UPLOAD_MAX_FILE_SIZE";
        private const string MAX_LARGE_FILE_UPLOAD_SIZE = "LARGE_FILE_UPLOAD_MAX_FILE_SIZE";
        #endregion

        #region Internal Data Members
        /// <summary>
        /// Returns the cached IRM flag held in isIRMEnabled; it reads only the field and makes no
        /// server call.
        /// </summary>
        internal bool GetIRMEnabled()
        {
            return isIRMEnabled;
        }

        #endregion // internal data members
        /// <summary>
        /// Static, so one communicator is shared by every instance; each constructor call replaces
        /// it with the factory's configured communicator, and login sends its logon request through
        /// it.
        /// </summary>
        static IArcCommunicator m_communicator = null;
        /// <summary>
        /// Holds the request property of the most recent logon request; login replaces it on every
        /// call.
        /// </summary>
        RequestProperty requestPro;
        int AggregatorBulkLimit;
        bool sendAlert = false;
        bool convertOfficeDocsToPDF = false;
        bool convertImagesToPDF = false;
        private ArcWorkspace wSpace;
        private MnAFolder[] downloadedFolders;
        private MnADocument[] downloadedDocuments;                
        private List<string> ilcPackageDetails;
        private bool isIRMEnabled;
        private bool isILViewerEnabled;

        /// Holds Data about document protected by password  
        private bool isPasswordProtected;
        /// Holds Data about document protected by file password  
        private bool isFilePasswordProtected;
        // Holds Data about Native conversion
        private bool isNativeAllowedOnConversionFail;
        List<ServerReport> allServerReports;
        private bool monitorAsperaQueues = false;
        private bool asperaFailedOver = false;
        private List<ManualResetEvent> queueMonitorEvents;
        private bool cancelAsperaTransferWasSelected = false;
        /// <summary>
        /// Thread count compared with 1 in createDocumentAsperaSetAllValues; a document's order
        /// number is sent only when exactly one monitor thread is in use.
        /// </summary>
        private int numAsperaMonitorThreads;
        private List<SyncCreateDocumentCommand> currentSyncDocumentCmds = null;

        /// <summary>
        /// Secure Data Room migration changes - AssemblyName which will be used to load PE SDR assembly.
        /// </summary>
        private AssemblyName ArcAssemblyName;
        private Assembly asmPlatformArc;
        private MnAFactory factory;
        private int fldC;
        private WebProxy externalAppWebProxy;
        private ClientType clientType;

        /// <summary>
        /// Thread-safe list, so documents can be added from several upload threads without the
        /// caller taking a lock.
        /// </summary>
        private ThreadSafeList<MnADocument> successfulyCompletd = new ThreadSafeList<MnADocument>();
        private string groupId = string.Empty;
        private string groupName = string.Empty;
        private string workspaceID = string.Empty;
        /// <summary>
        /// Separate lock objects keep unrelated operations from blocking each other; code that
        /// shares a resource must use the same object.
        /// </summary>
        private object Lock = new object();
        private object sendDocLock = new object();
        private object sendDocumentToCglLock = new object();
        private List<ResponseSerialize.folderNode> fnode = new List<ResponseSerialize.folderNode>();
        private ServerReport responseReport = new ServerReport();

        /// <summary>
        /// Static, so every ARCCommunicator instance in the process reads and replaces the same
        /// list.
        /// </summary>
        public static ThreadSafeList<MnADocument> ListOfPDFDocUpdOrCreated
        {
            get
            {
                return listOfPDFDocUpdOrCreated;
            }
            set
            {
                listOfPDFDocUpdOrCreated = value;
            }
        }

        #region Constructor
        public ARCCommunicator()
        {
            // Set before the try block, so the shared communicator is in place even if assembly
            // loading below fails.
            m_communicator = CommunicatorFactory.Instance.ConfiguredCommunicator;
            try
            {
                factory = new MnAFactory();

                // The configured value may be a full path or a name relative to this assembly's
                // folder; both forms are handled below.
                string configPath = BusinessConfiguration.GetConfigurationValue("ArcWorkspaceAssembly");
                string arcAssemblyConfigpath = string.Empty;

                // A path that exists as given is used unchanged. Otherwise it is resolved against
                // the folder of the executing assembly, so a value such as "Workspace.dll" points
                // to that file beside this assembly.
                if (LongPaths.File.Exists(configPath))
                {
                    arcAssemblyConfigpath = configPath;
                }
                else
                {
                    arcAssemblyConfigpath = LongPaths.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    arcAssemblyConfigpath = LongPaths.Path.Combine(arcAssemblyConfigpath, configPath);
                }
                // GetAssemblyName reads only the file's identity, and Assembly.Load then loads by
                // that identity. A missing file raises an exception that the catch below does not
                // handle, so it reaches the caller.
                ArcAssemblyName = AssemblyName.GetAssemblyName(arcAssemblyConfigpath);
                asmPlatformArc = Assembly.Load(ArcAssemblyName);
                // ServicePointManager.SecurityProtocol applies to the whole process, so building
                // any instance limits every later connection to TLS 1.0 to 1.2.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                // A new handler is added each time an instance is built, so creating several
                // instances adds the handler several times.
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            }
            catch (ILCConfigurationException e)
            {
                ILCLogging.HandleLogging("ARCCommunicator() exception" + e.StackTrace, LogMessageType.ERROR, LogMessagePriority.LOW);
                ILCException.HandleException(e);
            }
        }
        #endregion
        public void SetConcurrentUploadSettings()
        {
            bool concurrentUploadsEnabled = false;
            bool createDocAPIFailCheckEnabled = false;
            // RefreshSection forces the next reads to come from the config file, so edits made
            // while the program runs take effect on the next call.
            ConfigurationManager.RefreshSection("appSettings");
            bool.TryParse(ConfigurationManager.AppSettings["EnableConcurrentUploads"], out concurrentUploadsEnabled);
            bool.TryParse(ConfigurationManager.AppSettings["EnableCreateDocAPIFailCheck"], out createDocAPIFailCheckEnabled);
            // The create-document failure check turns concurrent uploads off even when they are
            // enabled, because both flags are applied only after this override.
            if (createDocAPIFailCheckEnabled)
            {
                concurrentUploadsEnabled = false;
            }
            CommonUtilities.EnableCreateDocAPIFailCheck = createDocAPIFailCheckEnabled;
            enableConcurrentDocUploads = concurrentUploadsEnabled;
            if (concurrentUploadsEnabled)
            {
                // TryParse leaves 0 when the setting is missing or not a number, and the check
                // that follows raises any value of 0 or below to 1. For example "abc" gives 0 and
                // then 1, while "4" stays 4.
                int.TryParse(ConfigurationManager.AppSettings["ParallelDocUpload_0To5MB_Limit"], out parallelDocUploadLimit_0To5MB);
                if (parallelDocUploadLimit_0To5MB <= 0)
                {
                    parallelDocUploadLimit_0To5MB = 1;
                }
                int.TryParse(ConfigurationManager.AppSettings["ParallelDocUpload_5To20MB_Limit"], out parallelDocUploadLimit_5To20MB);
                if (parallelDocUploadLimit_5To20MB <= 0)
                {
                    parallelDocUploadLimit_5To20MB = 1;
                }
                int.TryParse(ConfigurationManager.AppSettings["ParallelDocUpload_Over20MB_Limit"], out parallelDocUploadLimit_Over20MB);
                if (parallelDocUploadLimit_Over20MB <= 0)
                {
                    parallelDocUploadLimit_Over20MB = 1;
                }
            }
            else
            {
                // With concurrency off, every size band is limited to one upload at a time.
                parallelDocUploadLimit_0To5MB = 1;
                parallelDocUploadLimit_5To20MB = 1;
                parallelDocUploadLimit_Over20MB = 1;
            }
        }
        #region Createing Session
        /// <summary>
        /// This function is used to login to the system.
        /// And it also creates the user and stores it in the current context
        /// </summary>
        /// <param name="credential"> Encrypted credentials of user.</param>
        /// <param name="endOtherSessions"> Flag used to end other sessions</param>
        /// <param name="user"> Login user, created when null</param>
        /// <param name="proxy"> Proxy. If Null a new proxy will created from the parameter is set in the app setting.</param>
        /// <returns> Returns the ISession</returns>
        public ISession login(Credential credential, bool endOtherSessions, ref User user, ref WProxy proxy)
        {
            WebProxy p2 = null;
            ArcSession session = new ArcSession();
            ILCLogging.LogEnter(new Object[] { credential, endOtherSessions, user, proxy });
            // A missing proxy is built from the PAC file URL, proxy IP and authentication settings
            // in configuration together with the credential's proxy login, and is written back
            // through the ref parameter for the caller to reuse.
            if (proxy == null)
            {
                ILCLogging.HandleLogging("Start setting web proxy", LogMessageType.DEBUG, LogMessagePriority.HIGH);
                p2 = new ProxyTestUtility.ProxyInfo().DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL), BusinessConfiguration.GetProxySettingConfigValue(PROXYIP), BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE), BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), credential.ProxyId, credential.ProxyPassword);
                WProxy proxy2 = new WProxy();
                proxy2.CurrentProxy = p2;
                proxy = proxy2;
                ILCLogging.HandleLogging("Web proxy setting completed", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            }
            if (user == null)
            {
                user = new User();
            }
            // The context is published with an empty session before the logon call, and is
            // replaced below only if the server returns a session id.
            Context.currentContext = new Context(session, user, proxy);
            // Starts as browser-only. It becomes SessionConnected only when the reply is present,
            // carries a logonResponse and has a non-empty SessionId.
            NetWorkStatus netWorkStatus = NetWorkStatus.BrowserServerConnected;
            // The credential is serialized as a LogonRequest into XML, and that XML travels in the
            // request property alongside the credential.
            string xml = SerializeToXml(new LogonRequest(credential), typeof(LogonRequest));
            requestPro = new RequestProperty();
            requestPro.Xml = xml;
            CreateLogonRequest request = new CreateLogonRequest(requestPro, credential);
            CreateLogonResponse cLgnRes = m_communicator.Invoke(request) as CreateLogonResponse;
            if (cLgnRes != null && cLgnRes.logonResponse != null && !string.IsNullOrEmpty(cLgnRes.logonResponse.SessionId))
            {
                session = new ArcSession(cLgnRes.logonResponse.SessionId, string.Empty, string.Empty, string.Empty, string.Empty);
                netWorkStatus = NetWorkStatus.SessionConnected;
                Context.currentContext = new Context(session, user, proxy);
            }
            // The server name is the domain of the logon request's URI, taken whether or not logon
            // succeeded; it is stored on the user only when a session exists.
            string serverName = CommonUtilities.GetDomainNameFromURL(request.URI);
            ILCLogging.HandleLogging("Start Creating User", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            if (user == null)
            {
                user = factory.createUser();
            }
            user.setNetWorkStatus(netWorkStatus);
            switch (netWorkStatus)
            {
                case NetWorkStatus.SessionConnected:
                    // User details are looked up by the credential's email. A null result leaves
                    // name and URI unset but still records the server and loads flags.
                    WorkspaceUserDetails arcUser = GetUserData(credential.Email);
                    if (arcUser != null)
                    {
                        // Builds the user URI from the server user id, e.g. id 42 gives
                        // "urn:Lanvivio:USER.42".
                        user.SetUserURI(string.Format("urn:Lanvivio:USER.{0}", arcUser.UserID));
                        user.setName(arcUser.EmailId);
                        // First and last names are copied only when non-empty, so existing values
                        // on a reused User are not cleared by a blank server field.
                        if (!string.IsNullOrEmpty(arcUser.FirstName))
                        {
                            user.FirstName = arcUser.FirstName;
                        }
                        if (!string.IsNullOrEmpty(arcUser.LastName))
                        {
                            user.LastName = arcUser.LastName;
                        }
                    }
                    user.setConnectedTo(serverName);
                    // Flags are loaded only after a session is established, because this branch
                    // runs only in the connected case.
                    GetFlags();
                    break;
                case NetWorkStatus.BrowserServerConnected:
                    // Without a session the user is named from the credential email, and an empty
                    // email yields a null name; connectedTo is cleared in both cases.
                    if (!string.IsNullOrEmpty(credential.Email))
                    {
                        user.setName(credential.Email);
                    }
                    else
                    {
                        user.setName(null);
                    }
                    user.setConnectedTo(string.Empty);
                    break;
                default:
                    user.setName(credential.Email);
                    user.setConnectedTo(string.Empty);
                    break;
            }
            ILCLogging.HandleLogging("End Creating User in:- Date Time " + DateTime.Now + " Done  ", LogMessageType.DEBUG, LogMessagePriority.HIGH);
            ILCLogging.LogExit(new Object[] { credential, endOtherSessions, user, proxy });
            // If logon failed, this is still the empty ArcSession created at the start, so callers
            // must check the user's network status rather than rely on a null result.
            return session;
        }

        /// <summary>
        /// To perform SAML based login, first we have to capture the SSO OpenToken
        /// so that we can get session from SSO OpenToken.
        /// This method will call the SSO OpenToken webservice to get the SSO OpenToken.
        /// </summary>
        /// <param name="credential">Login credentias</param>
        /// <returns>SSO OpenToken</returns>
        public string GetSSOOpenToken(Credential credential)
        {
            // Two steps in order: the SAML response is built from the credential, then posted with
            // the credential to obtain the OpenToken.
            var service = new ILSessionService();
            string xmlToBePosted = service.GetPostSamlResponse(credential);
            return service.GetSsoOpenToken(credential, xmlToBePosted);
        }
        #endregion

        /// <summary>
        /// Builds the create document request for all documents of a batch whose high speed transfer has completed.
        /// </summary>
        /// <param name="abObject">The transfer batch</param>
        /// <returns>Request property holding the serialized request</returns>
        public RequestProperty createDocumentAsperaSetAllValues(object abObject)
        {
            AsperaBatch batch = (AsperaBatch)abObject;
            DocumentCreateAsperaRequest createRequest = new DocumentCreateAsperaRequest();
            RequestProperty requestProperty = new RequestProperty();
            string requestXml;
            // Each call parameter is one document of the batch. Documents whose transfer did not
            // complete are skipped, so a batch with none completed yields a request with an empty
            // document list.
            foreach (CreateDocCallParam callParam in batch.createDocCallParamList)
            {
                if (callParam.asperaTransferStatus != "transferCompleted")
                {
                    continue;
                }

                SyncCreateDocumentCommand syncCommand = callParam.syncCreateDoc;
                createRequest.batchId = callParam.batchID;
                string batchId = callParam.batchID;
                // The command is stamped and marked in progress only for documents that are
                // actually added to this request.
                syncCommand.StartDateTime = DateTime.Now;
                syncCommand.setStatus(SyncCommandStatus.InProgress);

                bool hasWorkspaceGroup = false;
                string workspaceGroupId = string.Empty;
                documentCreateAspera documentCreate = new documentCreateAspera();
                document documentData = new document();
                MnADocument mnaDocument = syncCommand.Document as MnADocument;
                // The upload batch id is sent as the source document id, linking the server record
                // to the transferred file.
                documentCreate.sourceDocumentId = batch.asperaUploadBatchId;

                destination target = new destination();
                DestinationEntityId targetEntity = new DestinationEntityId();
                // The destination is the document's parent folder, identified by ParentID.
                targetEntity.Type = EntityType.FOLDER;
                targetEntity.Id = mnaDocument.ParentID;
                target.m_entityId = targetEntity;
                documentCreate.destination = target;

                documentData.m_indexNumber = mnaDocument.Indexer.Index;
                // Placeholders keep their full name, while real files drop the extension, so
                // "Report.pdf" is sent as "Report".
                if (mnaDocument.DisplayType.Trim() == TypeCollection.PLACEHOLDER_TYPE)
                {
                    documentData.m_name = mnaDocument.Name;
                }
                else
                {
                    documentData.m_name = LongPaths.Path.GetFileNameWithoutExtension(mnaDocument.Name);
                }
                if (numAsperaMonitorThreads == 1)
                {
                    documentData.m_orderNumber = mnaDocument.getOrderNumber().ToString();
                }
                documentData.m_parentId = ((IContent)mnaDocument.GetContentParent()).CurrentID;
                documentData.m_mimeType = mnaDocument.MimeType;

                // The effective date is sent only when the workspace enables effective dates and
                // the document has one, converted to a millisecond count in the format the server
                // expects.
                if (((ArcWorkspace)mnaDocument.Workspace).EffectiveDateEnabled && mnaDocument.EffectiveDate.HasValue)
                {
                    ResponseSerialize.effectiveDate effective = new ResponseSerialize.effectiveDate();
                    effective.Milliseconds = Convert.ToString(effective.ConvertDateTimeToJavaMiliSecond(mnaDocument.EffectiveDate.Value));
                    documentData.m_effectiveDate = effective;
                }
                documentData.m_note = mnaDocument.Note;
                // Boolean fields are sent as "T" or "F" strings.
                documentData.m_noteRequired = mnaDocument.NoteRequired ? "T" : "F";
                documentData.m_updateReason = mnaDocument.UpdateReason;

                Dictionary<string, string> updatedFields = mnaDocument.getUpdatedCustomFields();
                // The field array is sized to the dictionary count and filled in enumeration
                // order; with no changed fields, CustomFields stays unset.
                if (updatedFields != null && updatedFields.Count > 0)
                {
                    documentData.CustomFields = new CustomFields();
                    documentData.CustomFields.fields = new Field[updatedFields.Count];
                    int fieldIndex = 0;
                    foreach (KeyValuePair<string, string> updatedField in updatedFields)
                    {
                        documentData.CustomFields.fields[fieldIndex] = new Field();
                        documentData.CustomFields.fields[fieldIndex].Id = updatedField.Key;
                        documentData.CustomFields.fields[fieldIndex].FieldValue = updatedField.Value;
                        fieldIndex++;
                    }
                }

                // Ownership is sent only when the workspace enables it, the type is not None and a
                // group or user is set.
                if (mnaDocument.Workspace.WorkspaceSettings.DocumentOwnershipEnabled
                    && mnaDocument.OwnershipType != DocumentOwnershipType.None
                    && (mnaDocument.OwningGroup != null || mnaDocument.OwningUser != null))
                {
                    documentData.Ownership = new Ownership();
                    if (mnaDocument.OwningGroup != null)
                    {
                        documentData.Ownership.OwnershipType = "GROUP";
                        documentData.Ownership.OwnershipGroup = new OwnershipGroup();
                        documentData.Ownership.OwnershipGroup.GroupId = ((IUserGroup)mnaDocument.OwningGroup).CurrentID;
                        documentData.Ownership.OwnershipGroup.GroupName = mnaDocument.OwningGroup.GroupDetails.GroupName;
                        documentData.Ownership.OwnershipGroup.GroupType = mnaDocument.OwningGroup.GroupDetails.GroupType.ToString();
                    }
                    if (mnaDocument.OwningUser != null)
                    {
                        // The user branch runs after the group branch and overwrites the type, so
                        // a group alone gives "GROUP", a user alone gives "USER" and both give
                        // "GROUPUSER".
                        documentData.Ownership.OwnershipType = mnaDocument.OwningGroup != null ? "GROUPUSER" : "USER";
                        documentData.Ownership.OwnershipUser = new OwnershipUser();
                        documentData.Ownership.OwnershipUser.Id = mnaDocument.OwningUser.CurrentId;
                        documentData.Ownership.OwnershipUser.EmailId = mnaDocument.OwningUser.UserDetails.EmailId;
                        documentData.Ownership.OwnershipUser.FirstName = mnaDocument.OwningUser.UserDetails.FirstName;
                        documentData.Ownership.OwnershipUser.LastName = mnaDocument.OwningUser.UserDetails.LastName;
                        documentData.Ownership.OwnershipUser.Organization = mnaDocument.OwningUser.UserDetails.Organization;
                        AbstractWorkspaceUser owningUser = mnaDocument.OwningUser as AbstractWorkspaceUser;
                        owningUser.getUserId();
                        documentData.Ownership.OwnershipUser.UserId = owningUser.UserID;
                    }
                }

                documentData.m_isPrivate = mnaDocument.IsPrivate ? "T" : "F";
                // FilePath, BatchID and WorkspaceId are written on each pass through the loop, so
                // the returned property carries the values of the last completed document.
                requestProperty.FilePath = mnaDocument.SysFilePath;
                requestProperty.BatchID = batchId;
                // long.Parse throws if the workspace id is not numeric.
                requestProperty.WorkspaceId = long.Parse(mnaDocument.Workspace.getWorkSpaceID());
                // The default permission comes from the document itself and is replaced below when
                // a workspace group is given.
                documentCreate.Permission = CommunicatorUtility.CreateDocumentPermission(mnaDocument);

                // A workspace group counts only when its display value is not blank; its key is
                // the group id.
                if (callParam.permissionedWorkspaceGroup.Value != null && callParam.permissionedWorkspaceGroup.Value.Trim() != string.Empty)
                {
                    workspaceGroupId = callParam.permissionedWorkspaceGroup.Key;
                    hasWorkspaceGroup = true;
                }

                if (hasWorkspaceGroup)
                {
                    string drm = string.Empty;
                    // The DRM value has three outcomes. It is taken from the permission list when
                    // permissions exist, the workspace has DRM and the MIME type can be protected.
                    // It is NONE when the workspace has DRM but those checks fail, and empty when
                    // the workspace has no DRM.
                    if (callParam.permissions != null && callParam.permissions.Count > 0
                        && mnaDocument.Workspace.IsDRMEnabled
                        && CommonUtilities.IsValidProtectionDocument(mnaDocument.MimeType, mnaDocument.Workspace.IsIRMEnabled))
                    {
                        drm = GetPermission(callParam.permissions);
                    }
                    else if (mnaDocument.Workspace.IsDRMEnabled)
                    {
                        drm = DRM_NONE;
                    }

                    ResponseSerialize.GranteeInfo grantee = new ResponseSerialize.GranteeInfo();
                    // Convert.ToInt64 throws if the group key is not numeric.
                    grantee.GranteeId = Convert.ToInt64(workspaceGroupId);
                    grantee.GranteeType = GRANTEETYPE_WORKSPACE;

                    ResponseSerialize.permissionInfo permissionData = new ResponseSerialize.permissionInfo();
                    permissionData.GranteeInfo = grantee;
                    permissionData.Permission = PERMISSION;
                    permissionData.Drm = drm;

                    // A workspace group grant replaces the default permission with exactly one SEE
                    // entry for that group.
                    ResponseSerialize.permission documentPermission = new ResponseSerialize.permission();
                    documentPermission.PermissionInfo = new ResponseSerialize.permissionInfo[1];
                    documentPermission.PermissionInfo[0] = permissionData;
                    documentCreate.Permission = documentPermission;
                }
                else if (documentCreate.Permission == null || documentCreate.Permission.PermissionInfo == null || documentCreate.Permission.PermissionInfo.Length == 0)
                {
                    mnaDocument.Workspace.IsUserLimitedPublisher();
                }

                documentCreate.document = documentData;
                // The workspace id comes from the file transfer client singleton, not from the
                // document.
                documentCreate.document.m_workspaceId = FileTransferClient.getInstance().getWorkspaceId();
                createRequest.m_documentCreateList.Add(documentCreate);
            }
            // All documents are serialized together into one request, and the XML is trimmed
            // before it is returned.
            requestXml = SerializeToXml(createRequest, typeof(DocumentCreateAsperaRequest));
            requestProperty.Xml = requestXml.Trim();
            return requestProperty;
        }
    }
}
