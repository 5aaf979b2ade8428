/*
 * Builds and sends ARC server requests for single-document downloads, viewer links, workspace
 * lookup and agreement checks, master user lookup and bulk-print batch creation. Each public
 * method fills a request object, sends it through m_communicator.Invoke and maps the reply onto
 * business objects, status fields or a plain return value. The requestPro field is shared:
 * GetMasterUserDetails creates it lazily and overwrites its Xml, and
 * NeedToAcceptWorkspaceAgreement passes the same object. OpenWorkspaceChecks calls
 * NeedToAcceptWorkspaceAgreement before acceptWorkspaceAgreement, and DownloadSingleDocument runs
 * a pre-check before the byte download and wraps that download in a session refresh start and
 * stop. Most failures are logged through ILCException.HandleException and become error codes on
 * response objects, while session expiry is passed up to the caller.
 */
#pragma warning disable 1591
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.BusinessObject.PM;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Common.Utilities.WSBException.CustomException;
    using Lanvivio.Communicator.ARC.Request;
    using Lanvivio.Communicator.ARC.Response;
    using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
    using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
    using Lanvivio.Platform.Arc.CommunicationManager.Request;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
    using Lanvivio.Platform.Arc.Interface.ObjectInterface;
    using Lanvivio.Platform.ObjectImpl;
    using DownloadDocumentResponse = Lanvivio.Platform.ObjectImpl.DownloadDocumentResponse;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Web.Services.Protocols;

    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Generate Authenticate viewer URL
        /// </summary>
        /// <param name="p_request">Indicate the request Property</param>
        /// <param name="viewer">the viewer</param>
        /// <param name="getDocumentUrl">the doc Link</param>
        /// <returns>url string</returns>
        private string ViewDocumentInILViewerURL(RequestProperty p_request, string userId, string viewer, string getDocumentUrl)
        {
            // These fragments are joined in order into the query string; url starts with
            // "?language=en", so every later fragment begins with '&'.
            string strVConn = "ui/flex/";
            string language = "&faqId=3140";
            string strDocumentLink = "&getDocUrl=";
            string locale = "&locale=en_US";
            string defaultLanguage = "?language=en";
            string learnLinkPLILink = "&learnLinkPLI=";

            string strViewer = string.Empty;

            StringBuilder url = new StringBuilder();

            // strViewer becomes "ui/flex/" followed by the viewer name, which is the path placed
            // after the server root.
            strViewer = strViewer + strVConn + viewer;

            url.Append(defaultLanguage);
            url.Append(locale);
            url.Append(language);
            // getDocumentUrl is appended exactly as given, with no encoding applied in this
            // method.
            url.Append(strDocumentLink + getDocumentUrl.ToString());

            // The user id is lowercased before the call; the learnLinkPLI parameter is added only
            // when the encoded value comes back non-empty.
            var learnLinkPLIParam = GetLearnLinkPLI(userId.ToLower());
            if (!string.IsNullOrEmpty(learnLinkPLIParam))
            {
                url.Append(learnLinkPLILink + learnLinkPLIParam);
            }

            // ArcServerURL is used as a composite format string, with the scheme as {0} and the
            // host as {1}; the configured scheme and host are replaced by the ConnectionParameters
            // values when those are non-empty.
            var serverURL = BusinessConfiguration.GetConfigurationValue("ArcServerURL");
            var scheme = BusinessConfiguration.GetConfigurationValue("URLScheme");
            var hostName = BusinessConfiguration.GetConfigurationValue("ArcHostName");
            if (!string.IsNullOrEmpty(ConnectionParameters.UrlScheme) && ConnectionParameters.UrlScheme.Length > 0)
            {
                scheme = ConnectionParameters.UrlScheme;
            }

            if (!string.IsNullOrEmpty(ConnectionParameters.ArcHostName) && ConnectionParameters.ArcHostName.Length > 0)
            {
                hostName = ConnectionParameters.ArcHostName;
            }

            return string.Format(CultureInfo.InvariantCulture, serverURL, scheme, hostName).Replace("/services", "/") + strViewer + url.ToString();
        }

        /// <summary>
        /// Generate the LearnLinkPLI prameter for SAML URL
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        private string GetLearnLinkPLI(string userId)
        {
            // Builds an ampersand-separated key=value list. The lowercased user id fills both
            // p_userid and p_email.addr, p_passwd is left empty, and the workspace type and role
            // are fixed. The whole list is UTF-8 encoded and returned as Base64.
            StringBuilder learnLinkPLI = new StringBuilder();
            learnLinkPLI.Append("p_userid=" + userId.ToLower());
            learnLinkPLI.Append("&p_passwd=");
            learnLinkPLI.Append("&p_email.addr=" + userId.ToLower());
            learnLinkPLI.Append("&p_workspace_type=ARC");
            learnLinkPLI.Append("&p_workspace_role=MANAGER_PLUS");
            learnLinkPLI.Append("&p_li_passwd=<LI_PASSWORD>");
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(learnLinkPLI.ToString()));
        }

        /// <summary>
        /// Download Single Document from IL (implementation of Platform\Arc\Interface\ICommunicator.cs)
        /// </summary>
        /// <param name="downloadDocumentResponse"></param>
        /// <param name="folderPath"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public bool DownloadSingleDocument(IDownloadDocumentResponse downloadDocumentResponse, string folderPath, Context context)
        {
            // The caller reads the outcome from the fields set on downloadDocumentResponse. That
            // object is cast to the concrete DownloadDocumentResponse type wherever it is updated,
            // so an object of another IDownloadDocumentResponse type makes those casts throw.
            bool isSuccess = false;

            if (context != null)
            {
                // A given context is bound for the work below and unbound near the end of the
                // method.
                context.bind();
            }

            // A null response object or an empty folder path skips all work. So does an empty
            // workspace id, document id or document name, and in each of these cases the response
            // object is left unchanged.
            if (downloadDocumentResponse != null && !string.IsNullOrEmpty(folderPath))
            {
                bool downloadCheckStatus = false;
                string downloadCheckErrorCode = string.Empty;

                if (!string.IsNullOrEmpty(downloadDocumentResponse.WorkspaceId) && !string.IsNullOrEmpty(downloadDocumentResponse.DocumentId) && !string.IsNullOrEmpty(downloadDocumentResponse.DocumentName))
                {
                    try
                    {
                        // The pre-check asks about the native form of the requested version. Its
                        // result decides whether the byte download is attempted at all.
                        downloadCheckStatus = this.DownloadDocumentPreCheck(downloadDocumentResponse.WorkspaceId, downloadDocumentResponse.DocumentId, downloadDocumentResponse.VersionNumber, false, DownloadVersions.native.ToString());
                    }
                    catch (SessionExpiredException ex)
                    {
                        // Session expiry is logged and then passed up to the caller. Every other
                        // pre-check failure is turned into an error code on the response instead.
                        ILCException.HandleException(ex);
                        throw ex;
                    }
                    catch (WebServiceCommunicationException ex)
                    {
                        downloadCheckStatus = false;
                        // The service error code is kept so that it is reported on the response in
                        // place of the default code.
                        downloadCheckErrorCode = ex.ErrorCode;
                        ILCException.HandleException(ex);
                    }
                    catch (Exception ex)
                    {
                        downloadCheckStatus = false;
                        ILCException.HandleException(ex);
                    }
                    //in some scenerio isvalid returns true even if document is not downloadable, hence adding few  conditions to use download pre check method call
                    if (!downloadCheckStatus)
                    {
                        if (string.IsNullOrEmpty(downloadCheckErrorCode))
                        {
                            // A failed pre-check with no service error code gets this fixed
                            // default code. That covers both a plain false result and a
                            // non-service exception.
                            downloadCheckErrorCode = "IL_ARC_400_0_0_0";
                        }

                        ((DownloadDocumentResponse)downloadDocumentResponse).Percentage = 100;
                        ((DownloadDocumentResponse)downloadDocumentResponse).Status = ProcessingStatus.Failed;
                        ((DownloadDocumentResponse)downloadDocumentResponse).ErrorCode = downloadCheckErrorCode;
                        ((DownloadDocumentResponse)downloadDocumentResponse).DownloadPath = string.Empty;

                        // Returning here skips the temp token lookup, the session refresh and the
                        // byte download.
                        return false;
                    }


                    bool tempSessionTokenStatus = false;
                    string tempSessionToken = "";

                    // Temp session tokens are used only when this setting parses as boolean true;
                    // a missing or unparsable value leaves them off.
                    string IsTempSessionTokenDL = BusinessConfiguration.GetConfigurationValue("UseTempSessionTokenForDL");
                    if (!string.IsNullOrEmpty(IsTempSessionTokenDL))
                    {
                        bool.TryParse(IsTempSessionTokenDL, out tempSessionTokenStatus);
                    }

                    if (tempSessionTokenStatus)
                    {
                        try
                        {
                            // Any failure while getting the token is swallowed, and the request is
                            // then sent without a token.
                            tempSessionToken = GetTempSessionToken();
                        }
                        catch
                        {
                            //ignore exception and proceed wihtout dlconnector
                        }
                    }
                    // The request is for a direct download of the stored file: IsDownloadForView
                    // and ViewAsPDF are both false.
                    DownloadDocumentRequest request = new DownloadDocumentRequest();

                    request.WorkspaceId = downloadDocumentResponse.WorkspaceId;
                    request.DocumentId = downloadDocumentResponse.DocumentId;
                    request.DocumentName = downloadDocumentResponse.DocumentName;
                    request.IsDownloadForView = false;

                    if (!string.IsNullOrEmpty(tempSessionToken)) request.TempSessionToken = tempSessionToken;

                    request.VersionNumber = downloadDocumentResponse.VersionNumber;
                    request.ViewAsPDF = false;

                    // This call comes after all request fields, including the optional token, have
                    // been set.
                    request.downloadDocumentRequest();

                    string responseCode = string.Empty;
                    string subCode = string.Empty;

                    // Renew session when time is nearing a timeout
                    string refreshToken = Context.currentContext.User.StartRefreshSession();

                    ARCResponse byteStreamResponse = null;
                    Stream responseStream = null;

                    try
                    {
                        // Download the Document Bytes 
                        byteStreamResponse = m_communicator.Invoke(request);

                        if (byteStreamResponse.failureResponse != null)
                        {
                            if (byteStreamResponse.failureResponse.errors != null && byteStreamResponse.failureResponse.errors.Length > 0)
                            {
                                responseCode = byteStreamResponse.failureResponse.errors[0].code;
                                subCode = byteStreamResponse.failureResponse.errors[0].subcode;
                            }
                        }
                        else
                        {
                            responseStream = byteStreamResponse.DataStream;
                        }

                        // Save the file in the destination location
                        if (responseStream != null)
                        {
                            // DownloadFileManager.DownloadFile receives the response object, the
                            // stream and folderPath and returns a file path. When that path is
                            // empty, none of the response fields are changed here.
                            DownloadFileManager f = new DownloadFileManager();
                            string filePath = f.DownloadFile(downloadDocumentResponse as DownloadDocumentResponse, responseStream, folderPath);
                            if (!string.IsNullOrEmpty(filePath))
                            {
                                ((DownloadDocumentResponse)downloadDocumentResponse).Percentage = 100;
                                ((DownloadDocumentResponse)downloadDocumentResponse).Status = ProcessingStatus.Completed;
                                ((DownloadDocumentResponse)downloadDocumentResponse).DownloadPath = filePath;
                                ((DownloadDocumentResponse)downloadDocumentResponse).ErrorCode = string.Empty;
                            }
                        }
                        else
                        {
                            ((DownloadDocumentResponse)downloadDocumentResponse).Percentage = 100;
                            ((DownloadDocumentResponse)downloadDocumentResponse).Status = ProcessingStatus.Failed;
                            ((DownloadDocumentResponse)downloadDocumentResponse).DownloadPath = string.Empty;
                            ((DownloadDocumentResponse)downloadDocumentResponse).ErrorCode = CommonUtilities.ConvertWSBErrorCode(responseCode, subCode, ErrorCodeDestination.Desktop);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception while invoking or saving is logged, and the response is
                        // marked failed with the fixed code "DW_DownloadError" instead of the
                        // exception being rethrown.
                        ILCException.HandleException(ex);
                        ((DownloadDocumentResponse)downloadDocumentResponse).Percentage = 100;
                        ((DownloadDocumentResponse)downloadDocumentResponse).Status = ProcessingStatus.Failed;
                        ((DownloadDocumentResponse)downloadDocumentResponse).DownloadPath = string.Empty;
                        ((DownloadDocumentResponse)downloadDocumentResponse).ErrorCode = "DW_DownloadError";
                    }
                    finally
                    {
                        // Close the Response Stream
                        if (byteStreamResponse != null && byteStreamResponse.DataStream != null)
                            byteStreamResponse.DataStream.Close();

                        // Dispose the Response
                        if (byteStreamResponse != null)
                        {
                            // The data stream is closed first and the response is disposed after
                            // it, both guarded against a null response.
                            byteStreamResponse.Dispose();
                        }

                        Context.currentContext.User.StopRefreshSession(refreshToken);
                    }
                }
            }
            if (context != null)
            {
                context.unbind();
            }

            return isSuccess;
        }

        /// <summary>
        /// Download a Document for view from the server (implementation of Platform\Arc\Interface\ICommunicator.cs)
        /// </summary>
        /// <param name="documentEntry"></param>
        /// <returns></returns>
        public bool DownloadDocumentForView(IBulkJobDocumentEntry documentEntry)
        {
            // Passes the entry to CoreDownloadDocument with the flag set to true; DownloadDocument
            // passes false for the same kind of entry.
            return this.CoreDownloadDocument(documentEntry, true);
        }

        /// <summary>
        /// Download Document from IL (implementation of Platform\Arc\Interface\ICommunicator.cs)
        /// </summary>
        /// <param name="documentEntry"></param>
        /// <returns></returns>
        public bool DownloadDocument(IBulkJobDocumentEntry documentEntry)
        {
            return this.CoreDownloadDocument(documentEntry, false);
        }

        /// <summary>
        /// Open and load workspace meta data - accept agreement, load folder/document meta data and manage user
        /// (implementation of Platform\Arc\Interface\ICommunicator.cs)
        /// </summary>
        /// <param name="workspace"></param>
        public void OpenWorkspaceChecks(AbstractWorkspace workspace)
        {

            // Accepting workspace Agreement for Needed only
            if (!workspace.AgreementAccepted)
            {
                // The server check runs first. When it reports that an agreement must be accepted,
                // a DownloadWizardException with code "IL_1_50_4" is thrown and none of the later
                // steps run.
                if (this.NeedToAcceptWorkspaceAgreement(workspace.getWorkSpaceID()))
                {
                    DownloadWizardException downloadWizardException = new DownloadWizardException("Please accept agreement for this Workspace.");
                    downloadWizardException.ErrorCode = "IL_1_50_4";
                    throw downloadWizardException;
                }

                // private is enable for this workspace, perform necessary actions
                if (workspace.WorkspaceSettings.IsPublicPrivateEnable)
                {
                    // A content declaration is sent only when the workspace requires one and the
                    // user's choice is not Default.
                    var content = workspace.GetContentDeclaration();
                    if (content != null && content.ContentDeclarationRequired)
                    {
                        if (content.ContentDeclaration != UserPvPDeclaration.Default)
                        {
                            UpdateContentDeclaration(workspace, content.ContentDeclaration);
                        }
                    }
                }

                // isAgreementCallDone makes acceptWorkspaceAgreement run at most once per
                // workspace object while AgreementAccepted stays false. The flag is set after this
                // check whether or not the call was made.
                if (!workspace.isAgreementCallDone)
                {
                    this.acceptWorkspaceAgreement(workspace.ILuri);
                }

                workspace.isAgreementCallDone = true;
            }
        }

        /// <summary>
        /// Get the Workspace Using the Id  (implementation of Platform\Arc\Interface\ICommunicator.cs)
        /// </summary>
        /// <param name="workspaceId"></param>
        /// <returns></returns>
        public AbstractWorkspace GetWorkspaceById(string workspaceId)
        {
            // Returns null when the id is empty, or when the metadata response or its
            // WorkspaceMetadata is missing.
            AbstractWorkspace iLWorkspace = null;

            if (!string.IsNullOrEmpty(workspaceId))
            {
                // The URN prefix is stripped so only the numeric id remains;
                // "urn:Lanvivio:WORKSPACE.42" becomes "42". A non-numeric remainder makes
                // long.Parse throw.
                if (workspaceId.Contains(@"urn:Lanvivio:WORKSPACE."))
                {
                    workspaceId = workspaceId.Replace(@"urn:Lanvivio:WORKSPACE.", "");
                }

                RequestProperty property = new RequestProperty();
                property.WorkspaceId = long.Parse(workspaceId);

                GetWorkspaceMetaDataRequest request = new GetWorkspaceMetaDataRequest();
                request.getWorkspaceMetaData(property);

                WorkspaceMetaDataResponse response = m_communicator.Invoke(request) as WorkspaceMetaDataResponse;

                if (response != null && response.getWorkspaceMetaDataResponse != null && response.getWorkspaceMetaDataResponse.WorkspaceMetadata != null)
                {
                    // Type "IL5" selects the X5 workspace class, which is created by name from
                    // asmPlatformX5; any other type uses the ARC factory. Either object gets
                    // FreezeIndex(true) before its fields are filled.
                    if (response.getWorkspaceMetaDataResponse.WorkspaceMetadata.Type == "IL5")
                    {
                        try
                        {
                            // Create X5 Object
                            iLWorkspace = (AbstractWorkspace)this.asmPlatformX5.CreateInstance("Lanvivio.Platform.X5.ObjectImpl.X5Workspace");
                            iLWorkspace.FreezeIndex(true);

                        }
                        catch (Exception ex)
                        {
                            // A failure to create the X5 object is wrapped in
                            // WSBCommunicationException, with the original exception as the inner
                            // exception.
                            throw new WSBCommunicationException("X5Assembly Load Error : ", ex);
                        }
                    }
                    else
                    {
                        // Create ARC Object
                        iLWorkspace = factory.createWorkspace();
                        iLWorkspace.FreezeIndex(true);
                    }


                    // Both flags are false for type "IL5" and true for every other type.
                    iLWorkspace.ILArcEnabled = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.Type == "IL5" ? false : true;
                    iLWorkspace.ArcEnabled = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.Type == "IL5" ? false : true;

                    iLWorkspace.ILname = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.WorkspaceName;
                    // The uri is rebuilt from the stripped numeric id. An input of "42" and an
                    // input of "urn:Lanvivio:WORKSPACE.42" both give "urn:Lanvivio:WORKSPACE.42".
                    iLWorkspace.ILuri = "urn:Lanvivio:WORKSPACE." + workspaceId;
                    iLWorkspace.ILhost = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.Host;
                    iLWorkspace.OrganizationName = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.OrganizationName;

                    //Set the workspace secured property based on securiity level
                    if (!string.IsNullOrEmpty(response.getWorkspaceMetaDataResponse.WorkspaceMetadata.SecurityLevel))
                    {
                        // When the metadata has no security level, IsSecuredWorkspace keeps
                        // whatever value the newly created object already holds.
                        iLWorkspace.IsSecuredWorkspace = this.IsWorkspaceSecured(response.getWorkspaceMetaDataResponse.WorkspaceMetadata.SecurityLevel);
                    }

                    // Dates are set only when LastModifiedOn is present and its string form is
                    // non-empty. The same converted value goes to ILLastUpdatedDate and to
                    // setLastUpdatedDate.
                    if (response.getWorkspaceMetaDataResponse.WorkspaceMetadata.LastModifiedOn != null && !string.IsNullOrEmpty(response.getWorkspaceMetaDataResponse.WorkspaceMetadata.LastModifiedOn.GetDateTime()))
                    {
                        iLWorkspace.ILLastUpdatedDate = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.LastModifiedOn.GetAsDateTime();
                        iLWorkspace.setLastUpdatedDate(response.getWorkspaceMetaDataResponse.WorkspaceMetadata.LastModifiedOn.GetAsDateTime());
                    }
                }
            }

            return iLWorkspace;
        }

        /// <summary>
        /// Get Master Users Details from IL server (implementation of Platform\Arc\Interface\ICommunicator.cs)
        /// </summary>
        /// <param name="emailIdList"> List of E-mail IDs </param>
        /// <returns></returns>
        public List<WorkspaceUserDetails> GetMasterUserDetails(params string[] emailIdList)
        {
            CommonUtilities.ValidateParameter("GetMasterUserDetails", emailIdList);

            List<WorkspaceUserDetails> userDetailsCollection = new List<WorkspaceUserDetails>();

            // requestPro is a shared field created on first use. Its Xml is overwritten on every
            // call, so the last serialized request stays on it for later users of the same field,
            // such as NeedToAcceptWorkspaceAgreement.
            if (this.requestPro == null)
            {
                this.requestPro = new RequestProperty();
            }

            GetMasterUsersRequest request = new GetMasterUsersRequest();
            MasterUsersRequest masterusersrequest = new MasterUsersRequest();
            masterusersrequest.emailds = new string[emailIdList.Length];


            // The email ids are copied in order into the serialized request, one array slot per
            // id.
            int i = 0;
            foreach (string s in emailIdList)
            {
                masterusersrequest.emailds[i] = s;
                i++;
            }
            string xml = SerializeToXml(masterusersrequest, typeof(MasterUsersRequest));


            this.requestPro.Xml = xml;

            request.masterUsersManagerRequest(this.requestPro);

            GetMasterUsersResponse response = m_communicator.Invoke(request) as GetMasterUsersResponse;

            // A missing level anywhere in the response, or an empty profile list, yields an empty
            // list rather than null.
            if (response != null && response.m_UserProfileResponse != null && response.m_UserProfileResponse.Users != null && response.m_UserProfileResponse.Users.UserProfileList != null && response.m_UserProfileResponse.Users.UserProfileList.Length > 0)
            {
                foreach (MasterUserProfile masterUserProfile in response.m_UserProfileResponse.Users.UserProfileList)
                {
                    // Null entries and entries with an empty UserId are skipped, so the result can
                    // be shorter than the list of ids asked for.
                    if (masterUserProfile != null && !string.IsNullOrEmpty(masterUserProfile.UserId))
                    {
                        WorkspaceUserDetails userDetail = new WorkspaceUserDetails();

                        userDetail.UserID = masterUserProfile.UserId;
                        userDetail.EmailId = masterUserProfile.EmailId;

                        userDetail.FirstName = masterUserProfile.FirstName;
                        userDetail.LastName = masterUserProfile.LastName;
                        userDetail.Organization = masterUserProfile.Organization;
                        userDetail.Phone = masterUserProfile.OfficePhone;


                        userDetail.UserFields = new List<UserField>();
                        // Four sort fields are added: a Numeric and an Alphabet field for each of
                        // first name and last name. The Numeric fields take the profile's sort
                        // values and the Alphabet fields take its alphabetical values.
                        userDetail.UserFields.Add(new UserField("First Name", UserFieldTypes.Numeric, (masterUserProfile.FirstNameSort)));
                        userDetail.UserFields.Add(new UserField("Last Name", UserFieldTypes.Numeric, (masterUserProfile.LastNameSort)));
                        userDetail.UserFields.Add(new UserField("First Name", UserFieldTypes.Alphabet, (masterUserProfile.FirstNameAlphabetical)));
                        userDetail.UserFields.Add(new UserField("Last Name", UserFieldTypes.Alphabet, (masterUserProfile.LastNameAlphabetical)));

                        if (!string.IsNullOrEmpty(masterUserProfile.LanguagePreference))
                        {
                            // The culture string has underscores replaced by hyphens before
                            // lookup, so "en_US" is looked up as "en-US".
                            userDetail.LanguagePreference = LanguagePreferences.GetUserLangEnumFormCulture(masterUserProfile.LanguagePreference.Replace('_', '-'));
                        }

                        userDetailsCollection.Add(userDetail);
                    }
                }
            }

            return userDetailsCollection;
        }

        /// <summary>
        /// Get Master Users Details from IL server (implementation of Platform\Arc\Interface\ICommunicator.cs)
        /// </summary>
        /// <param name="allUserDetails"> Get all User details or users without empty userid </param>
        /// <param name="emailIdList"> List of E-mail IDs </param>
        /// <returns></returns>
        public List<WorkspaceUserDetails> GetMasterUserDetails(bool allUserDetails, params string[] emailIdList)
        {
            // Builds and sends the same request and maps users the same way as the overload above;
            // only the filter on entries differs.
            CommonUtilities.ValidateParameter("GetMasterUserDetails", emailIdList);

            List<WorkspaceUserDetails> userDetailsCollection = new List<WorkspaceUserDetails>();

            if (this.requestPro == null)
            {
                this.requestPro = new RequestProperty();
            }

            GetMasterUsersRequest request = new GetMasterUsersRequest();
            MasterUsersRequest masterusersrequest = new MasterUsersRequest();
            masterusersrequest.emailds = new string[emailIdList.Length];


            int i = 0;
            foreach (string s in emailIdList)
            {
                masterusersrequest.emailds[i] = s;
                i++;
            }
            string xml = SerializeToXml(masterusersrequest, typeof(MasterUsersRequest));


            this.requestPro.Xml = xml;

            request.masterUsersManagerRequest(this.requestPro);

            GetMasterUsersResponse response = m_communicator.Invoke(request) as GetMasterUsersResponse;

            if (response != null && response.m_UserProfileResponse != null && response.m_UserProfileResponse.Users != null && response.m_UserProfileResponse.Users.UserProfileList != null && response.m_UserProfileResponse.Users.UserProfileList.Length > 0)
            {
                foreach (MasterUserProfile masterUserProfile in response.m_UserProfileResponse.Users.UserProfileList)
                {

                    // When allUserDetails is true, entries with an empty UserId are kept as well.
                    // Null entries are skipped in both cases.
                    if (masterUserProfile != null && ((allUserDetails) || !string.IsNullOrEmpty(masterUserProfile.UserId)))
                    {
                        WorkspaceUserDetails userDetail = new WorkspaceUserDetails();

                        userDetail.UserID = masterUserProfile.UserId;
                        userDetail.EmailId = masterUserProfile.EmailId;

                        userDetail.FirstName = masterUserProfile.FirstName;
                        userDetail.LastName = masterUserProfile.LastName;
                        userDetail.Organization = masterUserProfile.Organization;
                        userDetail.Phone = masterUserProfile.OfficePhone;


                        userDetail.UserFields = new List<UserField>();
                        userDetail.UserFields.Add(new UserField("First Name", UserFieldTypes.Numeric, (masterUserProfile.FirstNameSort)));
                        userDetail.UserFields.Add(new UserField("Last Name", UserFieldTypes.Numeric, (masterUserProfile.LastNameSort)));
                        userDetail.UserFields.Add(new UserField("First Name", UserFieldTypes.Alphabet, (masterUserProfile.FirstNameAlphabetical)));
                        userDetail.UserFields.Add(new UserField("Last Name", UserFieldTypes.Alphabet, (masterUserProfile.LastNameAlphabetical)));

                        if (!string.IsNullOrEmpty(masterUserProfile.LanguagePreference))
                        {
                            userDetail.LanguagePreference = LanguagePreferences.GetUserLangEnumFormCulture(masterUserProfile.LanguagePreference.Replace('_', '-'));
                        }

                        userDetailsCollection.Add(userDetail);
                    }
                }
            }

            return userDetailsCollection;
        }

        /// <summary>
        /// Whether need to accept Workspace agreement or not
        /// </summary>
        /// <param name="workspaceId">will accept Workspace object which has uri propert populated</param>
        /// <returns>returns bool value</returns>
        public bool NeedToAcceptWorkspaceAgreement(string workspaceId)
        {
            // Returns false unless the server's first splash entry has SplashRequired exactly
            // equal to "T".
            bool TriggerAgreement = false;
            string responseCode = string.Empty;
            string subResponseCode = string.Empty;

            ARCResponse response = null;

            if (this.requestPro == null)
            {
                this.requestPro = new RequestProperty();
            }

            if (!string.IsNullOrEmpty(workspaceId))
            {
                // The id is expected in the "urn:Lanvivio:WORKSPACE.42" form, and Split('.')[1]
                // yields "42". An id with no '.' throws IndexOutOfRangeException, and an empty id
                // reaches long.Parse and throws there.
                workspaceId = workspaceId.Split('.')[1].ToString();
            }

            // The parsed numeric id and the shared requestPro both go into the request.
            GetNeedToAcceptWorkspaceAgreementRequest request = new GetNeedToAcceptWorkspaceAgreementRequest(long.Parse(workspaceId), this.requestPro);
            response = m_communicator.Invoke(request);

            if (response.failureResponse == null)
            {
                GetNeedToAcceptWorkspaceAgreementResponse agreementResponse = response as GetNeedToAcceptWorkspaceAgreementResponse;

                if (agreementResponse != null && agreementResponse.getWorkspaceEntryResponse != null && agreementResponse.getWorkspaceEntryResponse.Splash != null && agreementResponse.getWorkspaceEntryResponse.Splash.Length > 0)
                {
                    // Only the first splash entry is examined; any value other than "T" gives
                    // false.
                    TriggerAgreement = agreementResponse.getWorkspaceEntryResponse.Splash[0].SplashRequired == "T" ? true : false;
                }
            }
            else if (response != null && response.failureResponse != null)
            {
                // A failure response is converted to a desktop error code and handed to
                // ILCException.HandleException instead of being thrown here; the method then
                // returns false.
                WSBCommunicationException wse = new WSBCommunicationException(response.failureResponse.m_status.message);
                responseCode = response.failureResponse.m_status.code;
                subResponseCode = response.failureResponse.m_status.subcode;
                wse.ErrorCode = CommonUtilities.ConvertWSBErrorCode(responseCode, subResponseCode, ErrorCodeDestination.Desktop);
                ILCException.HandleException(wse);
            }

            return TriggerAgreement;
        }

        /// <summary>
        /// Creates a server-side batch for the selected objects in one workspace and returns its
        /// id. The id is empty when the server returns none or when an error is logged without
        /// being rethrown. workspaceId must already be numeric, because long.Parse is applied with
        /// no URN stripping.
        /// </summary>
        public string GetBatchId(string workspaceId, IList<IBusinessObject> selectedObjects)
        {
            string batchId = string.Empty;
            bool needTohandleWorkspace = false;
            RequestProperty property = null;
            ARCResponse response = null;
            BatchItemRequest batchItemRequest = new BatchItemRequest();

            property = new RequestProperty();
            property.WorkspaceId = long.Parse(workspaceId);
            // The operation type is fixed as "Bulk Print" for every batch created here.
            property.OperationType = "Bulk Print";

            List<Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId> itemIdList = new List<Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId>();
            foreach (IBusinessObject item in selectedObjects)
            {
                // A workspace item adds no entity id; it only sets the flag that is passed to
                // CreateBatchIdRequest.
                if (item is IWorkspace)
                {
                    needTohandleWorkspace = true;
                }
                else
                {
                    Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId itemEntityId = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId();

                    if (item is IFolder)
                    {
                        // Folders and documents are sent as their CurrentID together with the
                        // matching entity type.
                        itemEntityId.Id = (item as IFolder).CurrentID;
                        itemEntityId.Type = Lanvivio.Common.Utilities.EntityType.Folder;
                    }
                    else if (item is IDocument)
                    {
                        itemEntityId.Id = (item as IDocument).CurrentID;
                        itemEntityId.Type = Lanvivio.Common.Utilities.EntityType.Document;
                    }

                    itemIdList.Add(itemEntityId);
                }
            }

            batchItemRequest.ContentId = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.ContentId();
            // The entity ids are sent in the order the objects were selected.
            batchItemRequest.ContentId.EntityId = itemIdList.ToArray();

            try
            {
                var xml = SerializeToXml(batchItemRequest, typeof(BatchItemRequest));
                property.Xml = xml;

                CreateBatchIdRequest request = new CreateBatchIdRequest(property, needTohandleWorkspace);

                response = m_communicator.Invoke(request) as CreateBatchResponse;

                // A missing response body or an empty BatchID leaves batchId as an empty string.
                if (response != null && (response as CreateBatchResponse).createBatchxmlResponse != null && !string.IsNullOrEmpty((response as CreateBatchResponse).createBatchxmlResponse.BatchID))
                {
                    batchId = (response as CreateBatchResponse).createBatchxmlResponse.BatchID;
                }
            }
            catch (ILCBaseApplicationException exception)
            {
                ILCException.HandleException(exception, LogMessageType.Error);
                // Session expiry and web service communication failures are passed up after
                // logging. Other application exceptions are logged, and the method returns the
                // empty batch id.
                if ((exception is SessionExpiredException) || (exception is WebServiceCommunicationException))
                {
                    throw exception;
                }
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetBatchId() at :" + System.DateTime.Now, LogMessageType.Calling, LogMessagePriority.High);
            }
            catch (System.Threading.ThreadAbortException scanStopException)
            {
                // The runtime raises ThreadAbortException again at the end of this catch block,
                // even though the code does not rethrow it.
                ILCException.HandleException(scanStopException);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetBatchId() at :" + System.DateTime.Now, LogMessageType.Calling, LogMessagePriority.High);
            }
            catch (Exception ex)
            {
                // Any other exception is logged, and the empty batch id is returned.
                ILCException.HandleException(ex, LogMessageType.Error);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetBatchId() " + System.DateTime.Now, LogMessageType.Calling, LogMessagePriority.High);
            }

            return batchId;
        }
    }
}
#pragma warning restore 1591
