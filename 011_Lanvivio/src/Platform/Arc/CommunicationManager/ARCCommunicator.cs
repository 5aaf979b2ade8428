/*
 * Builds and sends this client's requests to the server through one shared communicator, and holds
 * process-wide setup for them. The constructor stores the factory's configured communicator in a
 * static field. It also loads the assembly named by the "X5Assembly" setting and sets the TLS
 * protocols. login detects a proxy, publishes a Context, sends the logon XML and fills in the
 * User. RefreshIAMAccessToken reads that Context's proxy and the session's refresh token.
 * createDocumentAsperaSetAllValues turns the completed entries of an Aspera batch into one
 * document-create request. GetAllWorkspaceIDs sends a workspace query through the same static
 * communicator, so an instance must be constructed before any of these calls.
 */
using ExcelHelper;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Arc.Security;
using Lanvivio.Platform.Arc.SessionManager;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Newtonsoft.Json.Linq;
using ProxyTestUtility;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using Path = Lanvivio.Common.Utilities.LongPaths.Path;
using SerializedDocument = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document;
using CommonSerializeClass = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using SerializedResponseObject = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;


namespace Lanvivio.Platform.Arc.CommunicationManager
{
	[Serializable]
	public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
	{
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
		/// <summary>
		/// Fallback thread limit used by the constructor when the "MultiThreadLimit" setting is
		/// missing, not a number, zero or negative.
		/// </summary>
		private const int MULTI_THREAD_LIMIT = 4;
		/// <summary>
		/// Static, so it is shared by every instance and each constructor overwrites it; every
		/// server call in this file goes through its Invoke.
		/// </summary>
		private static IArcCommunicator m_communicator;
		/// <summary>
		/// After login this holds the logon request's XML; GetAllWorkspaceIDs reuses it, or creates
		/// an empty one when login has not run.
		/// </summary>
		private RequestProperty requestPro;

		private int AggregatorBulkLimit;

		private bool sendAlert;

		private bool convertOfficeDocsToPDF;

		private bool convertImagesToPDF;

		private ArcWorkspace wSpace;

		private MnAFolder[] downloadedFolders;

		private MnADocument[] downloadedDocuments;

		private List<string> ilcPackageDetails;

		private bool isIRMEnabled;
		private bool isILViewerEnabled;

		private bool isPasswordProtected;

		private bool isFilePasswordProtected;

		private bool isNativeAllowedOnConversionFail;

		private List<ServerReport> allServerReports;

		private bool monitorAsperaQueues;

		private bool asperaFailedOver;

		private List<ManualResetEvent> queueMonitorEvents;

		private bool cancelAsperaTransferWasSelected;

		/// <summary>
		/// When this is exactly 1, createDocumentAsperaSetAllValues adds each document's order
		/// number to the request; any other value leaves it out.
		/// </summary>
		private int numAsperaMonitorThreads;

		private List<SyncCreateDocumentCommand> currentSyncDocumentCmds;

		private AssemblyName x5AssemblyName;

		private Assembly asmPlatformX5;

		private MnAFactory factory;

		private int fldC;

		private List<MnADocument> successfulyCompletd = new List<MnADocument>();

		private string groupId = string.Empty;

		private string groupName = string.Empty;

		private string workspaceID = string.Empty;

		private object Lock = new object();

		private object sendDocLock = new object();

		private List<CommonSerializeClass.folderNode> fnode = new List<CommonSerializeClass.folderNode>();

		private ClientType clientType;

		private List<string> folderIdsToBeProcessed = new List<string>();

		private object sendDocumentToCglLock = new object();

		private ServerReport responseReport = new ServerReport();

		/// <summary>
		/// Backed by a static field, so the list is shared by every instance rather than held per
		/// communicator.
		/// </summary>
		public static List<MnADocument> ListOfPDFDocUpdOrCreated
		{
			get
			{
				return ARCCommunicator.listOfPDFDocUpdOrCreated;
			}
			set
			{
				ARCCommunicator.listOfPDFDocUpdOrCreated = value;
			}
		}

		internal bool GetIRMEnabled()
		{
			return this.isIRMEnabled;
		}

		/// <summary>
		/// abObject must be an AsperaBatch, or the cast throws. Only entries whose status is
		/// "transferCompleted" are used; each is marked InProgress and becomes one
		/// documentCreateAspera in a single request. The returned RequestProperty carries the XML
		/// for all of them, but its FilePath, BatchID and WorkspaceId come from the last completed
		/// entry. If no entry is completed, those three keep their defaults.
		/// </summary>
		public RequestProperty createDocumentAsperaSetAllValues(object abObject)
		{
			AsperaBatch asperaBatch = (AsperaBatch)abObject;
			DocumentCreateAsperaRequest createRequest = new DocumentCreateAsperaRequest();
			RequestProperty requestProperty = new RequestProperty();
			foreach (CreateDocCallParam callParam in asperaBatch.createDocCallParamList)
			{
				if (callParam.asperaTransferStatus == "transferCompleted")
				{
					SyncCreateDocumentCommand syncCreateDoc = callParam.syncCreateDoc;
					// Overwritten on each completed entry, so the serialized request carries the
					// batch id of the last one.
					createRequest.batchId = callParam.batchID;
					string batchId = callParam.batchID;
					syncCreateDoc.StartDateTime = DateTime.Now;
					syncCreateDoc.setStatus(SyncCommandStatus.InProgress);
					bool hasWorkspaceGroup = false;
					string workspaceGroupId = string.Empty;
					documentCreateAspera documentCreate = new documentCreateAspera();
					SerializedDocument document = new SerializedDocument();
					MnADocument mnaDocument = syncCreateDoc.Document as MnADocument;
					// Every entry gets the same source id, the batch's Aspera upload id.
					documentCreate.sourceDocumentId = asperaBatch.asperaUploadBatchId;
					document.m_indexNumber = mnaDocument.Indexer.Index;
					// Placeholders keep their full name; other documents drop the extension, so
					// "Report.pdf" is sent as "Report".
					if (mnaDocument.DisplayType.Trim() == Lanvivio.Common.TypeCollection.PLACEHOLDER_TYPE)
					{
						document.m_name = mnaDocument.Name;
					}
					else
					{
						document.m_name = Path.GetFileNameWithoutExtension(mnaDocument.Name);
					}
					if (this.numAsperaMonitorThreads == 1)
					{
						document.m_orderNumber = mnaDocument.getOrderNumber().ToString();
					}
					document.m_parentId = mnaDocument.GetContentParent().CurrentID;
					document.m_mimeType = mnaDocument.MimeType;
					// The effective date is sent only when the workspace enables it and the
					// document has one, converted to a Java-style millisecond count in string
					// form.
					if (((ArcWorkspace)mnaDocument.Workspace).EffectiveDateEnabled)
					{
						if (mnaDocument.EffectiveDate.HasValue)
						{
							CommonSerializeClass.effectiveDate effectiveDate = new CommonSerializeClass.effectiveDate();
							effectiveDate.Milliseconds = Convert.ToString(effectiveDate.ConvertDateTimeToJavaMiliSecond(mnaDocument.EffectiveDate.Value));
							document.m_effectiveDate = effectiveDate;
						}
					}
					document.m_note = mnaDocument.Note;
					// The server expects flags as "T" or "F", as with m_isPrivate below.
					document.m_noteRequired = mnaDocument.NoteRequired ? "T" : "F";
					document.m_updateReason = mnaDocument.UpdateReason;
					// Only changed custom fields are sent; the array is sized to the dictionary's
					// count and filled in enumeration order, so 3 updated fields give indexes 0 to
					// 2.
					Dictionary<string, string> updatedCustomFields = mnaDocument.getUpdatedCustomFields();
					if (updatedCustomFields != null && updatedCustomFields.Count > 0)
					{
						document.CustomFields = new SerializedResponseObject.CustomFields();
						document.CustomFields.fields = new SerializedResponseObject.Field[updatedCustomFields.Count];
						int fieldIndex = 0;
						foreach (KeyValuePair<string, string> customField in updatedCustomFields)
						{
							document.CustomFields.fields[fieldIndex] = new SerializedResponseObject.Field();
							document.CustomFields.fields[fieldIndex].Id = customField.Key;
							document.CustomFields.fields[fieldIndex].FieldValue = customField.Value;
							fieldIndex++;
						}
					}
					// Ownership type follows what is set. A group only gives "GROUP" and a user
					// only gives "USER". With both, the user branch runs second and sets
					// "GROUPUSER".
					if (mnaDocument.Workspace.WorkspaceSettings.DocumentOwnershipEnabled && mnaDocument.OwnershipType != DocumentOwnershipType.None)
					{
						if (mnaDocument.OwningGroup != null || mnaDocument.OwningUser != null)
						{
							document.Ownership = new SerializedResponseObject.Ownership();
							if (mnaDocument.OwningGroup != null)
							{
								document.Ownership.OwnershipType = "GROUP";
								document.Ownership.OwnershipGroup = new SerializedResponseObject.OwnershipGroup();
								document.Ownership.OwnershipGroup.GroupId = mnaDocument.OwningGroup.CurrentID;
								document.Ownership.OwnershipGroup.GroupName = mnaDocument.OwningGroup.GroupDetails.GroupName;
								document.Ownership.OwnershipGroup.GroupType = mnaDocument.OwningGroup.GroupDetails.GroupType.ToString();
							}
							if (mnaDocument.OwningUser != null)
							{
								document.Ownership.OwnershipType = "USER";
								if (mnaDocument.OwningGroup != null)
								{
									document.Ownership.OwnershipType = "GROUPUSER";
								}
								document.Ownership.OwnershipUser = new SerializedResponseObject.OwnershipUser();
								document.Ownership.OwnershipUser.Id = mnaDocument.OwningUser.CurrentId;
								document.Ownership.OwnershipUser.EmailId = mnaDocument.OwningUser.UserDetails.EmailId;
								document.Ownership.OwnershipUser.FirstName = mnaDocument.OwningUser.UserDetails.FirstName;
								document.Ownership.OwnershipUser.LastName = mnaDocument.OwningUser.UserDetails.LastName;
								document.Ownership.OwnershipUser.Organization = mnaDocument.OwningUser.UserDetails.Organization;
								// The owning user must be an AbstractWorkspaceUser here;
								// getUserId() is called on it before its UserID property is read
								// into the request.
								AbstractWorkspaceUser owningWorkspaceUser = mnaDocument.OwningUser as AbstractWorkspaceUser;
								owningWorkspaceUser.getUserId();
								document.Ownership.OwnershipUser.UserId = owningWorkspaceUser.UserID;
							}
						}
					}
					document.m_isPrivate = mnaDocument.IsPrivate ? "T" : "F";
					requestProperty.FilePath = mnaDocument.SysFilePath;
					requestProperty.BatchID = batchId;
					// long.Parse throws a FormatException if the workspace id is not numeric.
					requestProperty.WorkspaceId = long.Parse(mnaDocument.Workspace.getWorkSpaceID());
					// This is the default permission; a permissioned workspace group replaces it
					// entirely below.
					documentCreate.Permission = CommunicatorUtility.CreateDocumentPermission(mnaDocument);
					// A group counts only when the pair's value is non-blank; the pair's key is
					// the group id, later converted with Convert.ToInt64.
					if (callParam.permissionedWorkspaceGroup.Value != null && callParam.permissionedWorkspaceGroup.Value.Trim() != string.Empty)
					{
						workspaceGroupId = callParam.permissionedWorkspaceGroup.Key;
						hasWorkspaceGroup = true;
					}
					if (hasWorkspaceGroup)
					{
						string drm = string.Empty;
						// The DRM value is chosen in three cases. With DRM enabled, permissions
						// given and a mime type valid for protection, it comes from GetPermission.
						// With DRM enabled otherwise, it is "NONE". With DRM disabled, it stays
						// empty.
						if (callParam.permissions != null && callParam.permissions.Count > 0 && mnaDocument.Workspace.IsDRMEnabled && CommonUtilities.IsValidProtectionDocument(mnaDocument.MimeType, mnaDocument.Workspace.IsIRMEnabled))
						{
							drm = GetPermission(callParam.permissions);
						}
						else if (mnaDocument.Workspace.IsDRMEnabled)
						{
							drm = DRM_NONE;
						}
						// Builds a one-entry permission that grants "SEE" to the workspace group
						// as grantee, with the chosen DRM value.
						CommonSerializeClass.GranteeInfo granteeInfo = new CommonSerializeClass.GranteeInfo();
						granteeInfo.GranteeId = Convert.ToInt64(workspaceGroupId);
						granteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
						CommonSerializeClass.permissionInfo permissionInfo = new CommonSerializeClass.permissionInfo();
						permissionInfo.GranteeInfo = granteeInfo;
						permissionInfo.Permission = PERMISSION;
						permissionInfo.Drm = drm;
						CommonSerializeClass.permission permission = new CommonSerializeClass.permission();
						permission.PermissionInfo = new CommonSerializeClass.permissionInfo[1];
						permission.PermissionInfo[0] = permissionInfo;
						documentCreate.Permission = permission;
					}
					else if (documentCreate.Permission == null || documentCreate.Permission.PermissionInfo == null || documentCreate.Permission.PermissionInfo.Length == 0)
					{
						mnaDocument.Workspace.IsUserLimitedPublisher();
					}
					documentCreate.document = document;
					// The workspace id in the document comes from the file transfer client
					// singleton, not from the document's own workspace.
					documentCreate.document.m_workspaceId = HighSpeedFileTransfer.FileTransferClient.getInstance().getWorkspaceId();
					createRequest.m_documentCreateList.Add(documentCreate);
				}
			}
			// Serialized once after the loop, so a single XML body covers every completed entry.
			string xml = SerializeToXml(createRequest, typeof(DocumentCreateAsperaRequest));
			requestProperty.Xml = xml.Trim();
			return requestProperty;
		}

		#region Constructor
		/// <summary>
		/// Sets the static communicator, then loads the X5 assembly. With ApplicationType "PLUGIN",
		/// the configured file name is resolved against the executing assembly's directory;
		/// otherwise the configured value is used as the path. A configuration error is logged and
		/// passed to ILCException.HandleException; other exceptions leave the constructor.
		/// </summary>
		public ARCCommunicator()
		{
			ARCCommunicator.m_communicator = CommunicatorFactory.Instance.ConfiguredCommunicator;
			try
			{
				this.factory = new MnAFactory();
				string text = ConfigurationSettings.AppSettings["ApplicationType"];
				if (!string.IsNullOrEmpty(text))
				{
					if (string.Compare(text, "PLUGIN") == 0)
					{
						string fileName = BusinessConfiguration.GetConfigurationValue("X5Assembly");
						// The directory comes from the CodeBase URI; Substring(6) cuts its first
						// six characters, the length of a "file:\" prefix, before the directory is
						// combined with the file name.
						string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6).Trim();
						this.x5AssemblyName = AssemblyName.GetAssemblyName(Path.Combine(directoryName, fileName));
						this.asmPlatformX5 = Assembly.Load(this.x5AssemblyName);
					}
					else
					{
						this.x5AssemblyName = AssemblyName.GetAssemblyName(BusinessConfiguration.GetConfigurationValue("X5Assembly"));
						this.asmPlatformX5 = Assembly.Load(this.x5AssemblyName);
					}
				}
				else
				{
					this.x5AssemblyName = AssemblyName.GetAssemblyName(BusinessConfiguration.GetConfigurationValue("X5Assembly"));
					this.asmPlatformX5 = Assembly.Load(this.x5AssemblyName);
				}

				#region Setting MultiThreadLimit config value
				int multiThreadLimit = 0;
				// TryParse leaves 0 on failure, so "abc", "" and "-2" all end up as
				// MULTI_THREAD_LIMIT, 4.
				int.TryParse(BusinessConfiguration.GetConfigurationValue("MultiThreadLimit"), out multiThreadLimit);
				if (multiThreadLimit <= 0)
				{
					multiThreadLimit = MULTI_THREAD_LIMIT;
				}
				#endregion

				#region Enable TLS 1.1 and 1.2
				// This is process-wide and limits every ServicePointManager connection to TLS 1.1
				// and 1.2; RefreshIAMAccessToken later narrows it to TLS 1.2.
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
				#endregion

				// Each constructed instance adds another subscription to the app domain's handler.
				AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
			}
			catch (ILCConfigurationException ex)
			{
				ILCLogging.HandleLogging("ARCCommunicator() exception" + ex.StackTrace, LogMessageType.CRITICAL, LogMessagePriority.CRITICAL);
				ILCException.HandleException(ex);
			}
		}
		#endregion

		#region InterfaceMethods

		#region Login

		/// <summary>
		/// Works in two steps: the SAML post response is fetched for the credential, then passed
		/// back with it to obtain the open token.
		/// </summary>
		public string GetSSOOpenToken(Lanvivio.Common.BusinessObject.Credential credential)
		{
			ILSessionService ilss = new ILSessionService();
			string postResponse = ilss.GetPostSamlResponse(credential);
			return ilss.GetSsoOpenToken(credential, postResponse);
		}

		/// <summary>
		/// When proxy is null, one is detected from the proxy settings and the credential's proxy
		/// id and password, and returned through the ref. The logon XML goes through the shared
		/// communicator. A non-empty session id yields a real ArcSession and Online status;
		/// otherwise the returned session is the empty one built first, and the status stays PROXY.
		/// </summary>
		public ISession login(Lanvivio.Common.BusinessObject.Credential credential, bool endOtherSessions, ref User user, ref WProxy proxy)
		{
			System.Net.WebProxy wProxy = null;
			ArcSession session = new ArcSession();
			ILCLogging.LogEnter(new object[]
			{
				credential,
				endOtherSessions,
				user,
				proxy
			});
			if (proxy == null)
			{
				ILCLogging.HandleLogging("Start setting web proxy", LogMessageType.INFO, LogMessagePriority.HIGH);
				ProxyInfo proxyInfo = new ProxyInfo();
				wProxy = proxyInfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue("PACFileURL"), BusinessConfiguration.GetProxySettingConfigValue("ProxyIp"), BusinessConfiguration.GetProxySettingConfigValue("ProxyAuthenticationTypes"), BusinessConfiguration.GetProxySettingConfigValue("AuthenticationType"), credential.ProxyId, credential.ProxyPassword);
				proxy = new WProxy
				{
					CurrentProxy = wProxy
				};
				ILCLogging.HandleLogging("Web proxy setting completed", LogMessageType.INFO, LogMessagePriority.HIGH);
			}
			if (user == null)
			{
				user = new User();
			}
			// Context is published before the logon call and replaced only after a successful one,
			// so during the call it holds the session-less ArcSession.
			Context.currentContext = new Context(session, user, proxy);
			// Defaults to PROXY; only a logon response with a non-empty session id switches it to
			// Online.
			NetWorkStatus networkStatus = NetWorkStatus.PROXY;
			string text = SerializeToXml(new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.LogonRequest(credential), typeof(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject.LogonRequest));
			this.requestPro = new RequestProperty();
			this.requestPro.Xml = text;
			CreateLogonRequest createLogonRequest = new CreateLogonRequest(this.requestPro, credential);
			CreateLogonResponse createLogonResponse = (ARCCommunicator.m_communicator.Invoke(createLogonRequest) as CreateLogonResponse);
			if (createLogonResponse != null && createLogonResponse.logonResponse != null && !string.IsNullOrEmpty(createLogonResponse.logonResponse.SessionId))
			{
				session = new ArcSession(createLogonResponse.logonResponse.SessionId, "", "", "", "");
				networkStatus = NetWorkStatus.Online;
				Context.currentContext = new Context(session, user, proxy);
			}
			string domainNameFromURL = CommonUtilities.GetDomainNameFromURL(createLogonRequest.URI);
			ILCLogging.HandleLogging("Start Creating User", LogMessageType.INFO, LogMessagePriority.HIGH);
			if (user == null)
			{
				user = this.factory.createUser();
			}
			user.setNetWorkStatus(networkStatus);
			switch (networkStatus)
			{
				case NetWorkStatus.Online:
					{
						// Online: the user URI is built from the server's user id, so UserID 42
						// gives "urn:Lanvivio:USER.42". First and last names are overwritten only
						// when non-empty. The user is connected to the logon URI's domain, and
						// then GetFlags runs.
						WorkspaceUserDetails userData = this.GetUserData(credential.Email);
						if (userData != null)
						{
							user.SetUserURI(string.Format("urn:Lanvivio:USER.{0}", userData.UserID));
							user.setName(userData.EmailId);
							if (!string.IsNullOrEmpty(userData.FirstName))
							{
								user.FirstName = userData.FirstName;
							}
							if (!string.IsNullOrEmpty(userData.LastName))
							{
								user.LastName = userData.LastName;
							}
						}
						user.setConnectedTo(domainNameFromURL);
						this.GetFlags();
						break;
					}
				// Without a session, the user is named by the credential's email, or null when it
				// is empty, and is connected to nothing.
				case NetWorkStatus.PROXY:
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
			ILCLogging.HandleLogging("End Creating User in:- Date Time " + DateTime.Now + " Done  ", LogMessageType.INFO, LogMessagePriority.HIGH);
			ILCLogging.LogExit(new object[]
			{
				credential,
				endOtherSessions,
				user,
				proxy
			});
			return session;
		}

		public ISession loginWithSession(string sessionId, string iamToken, string connectSid, string iamAccessToken, string iamRefreshToken, bool isRealSession, bool endOtherSessions, string csfToken, ref User user, ref WProxy proxy)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Refreshes the IAM access token (OAuth) and returns the new access and refresh tokens.
		/// </summary>
		/// <returns></returns>
		public Tuple<string, string> RefreshIAMAccessToken()
		{
			// Stays null unless both tokens come back non-empty; Item1 is the access token and
			// Item2 the refresh token.
			Tuple<string, string> tokenPair = null;
			try
			{
				string iamHostUrl = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
				// Replaces the process-wide protocol setting from the constructor with TLS 1.2
				// only.
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

				string iamRefreshToken = string.Empty;
				if ((Context.currentContext != null) && (Context.currentContext.ClientSession != null))
				{
					iamRefreshToken = Context.currentContext.ClientSession.getIAMRefreshToken();
				}

				// Without a configured IAM host or a stored refresh token, no request is sent and
				// null is returned.
				if (!string.IsNullOrEmpty(iamHostUrl) && !string.IsNullOrEmpty(iamRefreshToken))
				{
					// The refresh token travels in the query string; the body only carries the
					// grant type.
					var request = WebRequest.Create(string.Format("{0}/v3/apis/il-iam/oauth/token?refresh_token={1}", iamHostUrl, iamRefreshToken)) as HttpWebRequest;
					// Uses the proxy stored at login when a Context has one, otherwise the system
					// proxy.
					if ((Context.currentContext != null) && (Context.currentContext.Proxy != null))
					{
						request.Proxy = Context.currentContext.Proxy.CurrentProxy;
					}
					else
					{
						request.Proxy = WebRequest.GetSystemWebProxy();
					}

					request.Method = "POST";
					request.Accept = @"application/json";
					request.ContentType = @"application/json";
					request.KeepAlive = true;
					// -1 means no timeout, so the call waits until the server answers or the
					// connection fails.
					request.Timeout = -1;

					using (var streamWriter = new StreamWriter(request.GetRequestStream()))
					{
						string json = "{\"data\":{\"grant_type\":\"refresh_token\"}}";
						streamWriter.Write(json);
					}

					using (var response = (HttpWebResponse)request.GetResponse())
					{
						using (var reader = new StreamReader(response.GetResponseStream()))
						{
							string response_body = reader.ReadToEnd();
							if (!string.IsNullOrEmpty(response_body))
							{
								// The tokens are read from the "data" object; a body without it
								// leaves tokenPair null.
								var o = JObject.Parse(response_body);
								if (o["data"] != null)
								{
									string tmpAccessToken = (string)o["data"]["accessToken"];
									string tmpRefreshToken = (string)o["data"]["refreshToken"];

									if (!string.IsNullOrEmpty(tmpAccessToken) && !string.IsNullOrEmpty(tmpRefreshToken))
									{
										tokenPair = new Tuple<string, string>(tmpAccessToken, tmpRefreshToken);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// If HandleException returns, a WebException with a 401 response becomes
				// SessionExpiredException. Any other failure falls through and returns tokenPair,
				// still null.
				ILCException.HandleException(ex);
				if (ex is WebException)
				{
					using (var resp = ((HttpWebResponse)((WebException)ex).Response))
					{
						if (resp != null && ((HttpWebResponse)resp).StatusCode == HttpStatusCode.Unauthorized)
						{
							throw new SessionExpiredException("Session Expired");
						}
					}
				}
			}

			return tokenPair;
		}

		public void PublicSystemAccess(ref User user, ref WProxy proxy)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public ISession AuthenticateUser(Lanvivio.Common.BusinessObject.Credential cred, bool endOtherSessions, ref User user, ref WProxy proxy)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		/// <summary>
		/// After trimming, only "1" counts as unsecured: " 1 " gives false, "2" or "" gives true,
		/// and a null argument throws on Trim.
		/// </summary>
		private bool IsWorkspaceSecured(string wsSecurityLevel)
		{
			bool retval = false;

			if (wsSecurityLevel.Trim() != "1")
			{
				retval = true;
			}
			return retval;
		}

		/// <summary>
		/// Returns the ids in server order, or null, not an empty array, when the response, its
		/// workspace list or the list's contents are missing.
		/// </summary>
		public string[] GetAllWorkspaceIDs()
		{
			ILCLogging.HandleLogging("Entering Method - ARCCommunicator.GetAllWorkspaceIDs", LogMessageType.CRITICAL, LogMessagePriority.HIGH);
            string[] workspaceIDs = null;
            if (requestPro == null)
			{
				requestPro = new RequestProperty();
			}

            GetWorkspacesRequest request = new GetWorkspacesRequest();
            // Both options are turned off, so the request asks for neither the create-document
            // right nor industry template ids.
            request.CreateDocRight = false;
			request.ReturnIndustryTemplateId = false;

            // The request is configured from requestPro, which after login still holds the logon
            // XML.
            request.getWorkspacesRequest(requestPro);

            var serverResponse = ARCCommunicator.m_communicator.Invoke(request) as GetWorkspacesResponse;
            if ((serverResponse != null) && (serverResponse.m_WorkspacesResponse != null) && (serverResponse.m_WorkspacesResponse.Workspaces != null) && (serverResponse.m_WorkspacesResponse.Workspaces.Length!=0))
			{
				CommonSerializeClass.WorkSpace[] workspaces = serverResponse.m_WorkspacesResponse.Workspaces;
				workspaceIDs = new string[workspaces.Length];
				for (int i = 0; i < workspaces.Length; i++)
				{
                    CommonSerializeClass.WorkSpace wsp = workspaces[i];
					workspaceIDs[i] = wsp.Id;
				}
			}
			ILCLogging.HandleLogging("Exit Method - ARCCommunicator.GetAllWorkspaceIDs", LogMessageType.CRITICAL, LogMessagePriority.HIGH);
			return workspaceIDs;
		}
		#endregion
	}
}
