/*
 * Sends workspace and user requests through the shared m_communicator and turns the replies into
 * business objects or simple values. Each method builds a request object, often puts an XML body
 * on a RequestProperty, calls Invoke, and null-checks the reply level by level. Several methods
 * reuse the requestPro field, creating it only when it is null, so a property set by one call
 * stays on it for the next. Failure replies become WSBCommunicationException objects with a mobile
 * error code and go to ILCException.HandleException. Several methods pass on only session-expired
 * and web-service communication errors and otherwise return a default value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.ObjectImpl;
using Path = Lanvivio.Common.Utilities.LongPaths.Path;
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>

    /// </summary>
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region public methods
        /// <summary />
        /// <param name="emailIdList" />
        /// <returns />
        public List<WorkspaceUserDetails> GetMasterUserDetails(params string[] emailIdList)
        {
            CommonUtilities.ValidateParameter("GetMasterUserDetails", emailIdList);
            List<WorkspaceUserDetails> workspaceUserDetails = new List<WorkspaceUserDetails>();

            // requestPro is a shared field. It is created only when absent, so an existing
            // instance and whatever it already carries is reused, and its Xml is overwritten
            // below.
            if (requestPro == null)
                requestPro = new RequestProperty();

            GetMasterUsersRequest request = new GetMasterUsersRequest();
            MasterUsersRequest masterUserRequestObj = new MasterUsersRequest();
            // Copies the e-mail ids into a new array of the same length, keeping their order.
            masterUserRequestObj.emailds = new string[emailIdList.Length];
            int i = 0;
            foreach (string email in emailIdList)
            {
                masterUserRequestObj.emailds[i] = email;
                i++;
            }

            // The serialized MasterUsersRequest becomes the body on requestPro, and
            // masterUsersManagerRequest then hands that property to the request before Invoke.
            string requestBody = SerializeToXml(masterUserRequestObj, typeof(MasterUsersRequest));
            requestPro.Xml = requestBody;

            request.masterUsersManagerRequest(requestPro);
            // The as cast gives null if Invoke returns another response type, which ends in an
            // empty list rather than an exception.
            GetMasterUsersResponse masterUsersResponse = m_communicator.Invoke(request) as GetMasterUsersResponse;
            if (masterUsersResponse != null)
            {

                // Each level of the reply is checked for null, so any missing level returns the
                // empty list built above.
                if (masterUsersResponse.m_UserProfileResponse != null
                    && masterUsersResponse.m_UserProfileResponse.Users != null)
                {
                    if (masterUsersResponse.m_UserProfileResponse.Users.UserProfileList != null
                        && masterUsersResponse.m_UserProfileResponse.Users.UserProfileList.Length > 0)
                    {
                        foreach (MasterUserProfile userProfile in masterUsersResponse.m_UserProfileResponse.Users.UserProfileList)
                        {
                            // Profiles without a UserId are dropped, so the result need not match
                            // emailIdList one to one. For example, three returned profiles where
                            // one has no UserId give two entries.
                            if (userProfile != null && !string.IsNullOrEmpty(userProfile.UserId))
                            {
                                WorkspaceUserDetails userDetail = new WorkspaceUserDetails();
                                userDetail.UserID = userProfile.UserId;
                                userDetail.EmailId = userProfile.EmailId;
                                userDetail.FirstName = userProfile.FirstName;
                                userDetail.LastName = userProfile.LastName;
                                userDetail.Organization = userProfile.Organization;
                                userDetail.Phone = userProfile.OfficePhone;
                                userDetail.UserFields = new List<UserField>();
                                // Four sort fields are added: natural-order first and last name
                                // from the Sort properties, then alphabetical-order first and last
                                // name. Both pairs reuse the same labels and differ only by field
                                // type.
                                userDetail.UserFields.Add(new UserField("First Name", UserFieldTypes.UserLastNameFirstNameInNaturalOrder,userProfile.FirstNameSort));
                                userDetail.UserFields.Add(new UserField("Last Name", UserFieldTypes.UserLastNameFirstNameInNaturalOrder, userProfile.LastNameSort));
                                userDetail.UserFields.Add(new UserField("First Name", UserFieldTypes.UserLastNameFirstNameInAlphabeticalOrder, userProfile.FirstNameAlphabetical));
                                userDetail.UserFields.Add(new UserField("Last Name", UserFieldTypes.UserLastNameFirstNameInAlphabeticalOrder, userProfile.LastNameAlphabetical));
                                if (!string.IsNullOrEmpty(userProfile.LanguagePreference))
                                {
                                    // The preference is turned into hyphen form before lookup, so
                                    // "en_US" becomes "en-US".
                                    userDetail.LanguagePreference = LanguagePreferences.GetUserLangEnumFormCulture(userProfile.LanguagePreference.Replace('_', '-'));
                                }
                                workspaceUserDetails.Add(userDetail);
                            }
                        }
                    }
                }
            }
            return workspaceUserDetails;
        }

        /// <summary />
        /// <param name="allUserDetails" />
        /// <param name="emailIdList" />
        /// <returns />
        public List<WorkspaceUserDetails> GetMasterUserDetails(bool allUserDetails, params string[] emailIdList)
        {
            // The request is built the same way as in the single-argument overload. The only
            // difference is the profile filter further down.
            CommonUtilities.ValidateParameter("GetMasterUserDetails", emailIdList);
            List<WorkspaceUserDetails> workspaceUserDetails = new List<WorkspaceUserDetails>();

            if (requestPro == null)
                requestPro = new RequestProperty();

            GetMasterUsersRequest request = new GetMasterUsersRequest();
            MasterUsersRequest masterUserRequestObj = new MasterUsersRequest();
            masterUserRequestObj.emailds = new string[emailIdList.Length];
            int i = 0;
            foreach (string email in emailIdList)
            {
                masterUserRequestObj.emailds[i] = email;
                i++;
            }

            string requestBody = SerializeToXml(masterUserRequestObj, typeof(MasterUsersRequest));
            requestPro.Xml = requestBody;

            request.masterUsersManagerRequest(requestPro);

            GetMasterUsersResponse masterUsersResponse = m_communicator.Invoke(request) as GetMasterUsersResponse;
            if (masterUsersResponse != null)
            {

                if (masterUsersResponse.m_UserProfileResponse != null
                    && masterUsersResponse.m_UserProfileResponse.Users != null)
                {
                    if (masterUsersResponse.m_UserProfileResponse.Users.UserProfileList != null
                        && masterUsersResponse.m_UserProfileResponse.Users.UserProfileList.Length > 0)
                    {
                        foreach (MasterUserProfile userProfile in masterUsersResponse.m_UserProfileResponse.Users.UserProfileList)
                        {
                            if (userProfile != null)
                            {
                                // With allUserDetails true, profiles without a UserId are kept, so
                                // UserID may be null or empty in the result. With false, this
                                // matches the other overload.
                                if (allUserDetails || !string.IsNullOrEmpty(userProfile.UserId)) 
                                {
                                    WorkspaceUserDetails userDetail = new WorkspaceUserDetails();
                                    userDetail.UserID = userProfile.UserId;
                                    userDetail.EmailId = userProfile.EmailId;
                                    userDetail.FirstName = userProfile.FirstName;
                                    userDetail.LastName = userProfile.LastName;
                                    userDetail.Organization = userProfile.Organization;
                                    userDetail.Phone = userProfile.OfficePhone;
                                    userDetail.UserFields = new List<UserField>();
                                    userDetail.UserFields.Add(new UserField("First Name", UserFieldTypes.UserLastNameFirstNameInNaturalOrder, userProfile.FirstNameSort));
                                    userDetail.UserFields.Add(new UserField("Last Name", UserFieldTypes.UserLastNameFirstNameInNaturalOrder, userProfile.LastNameSort));
                                    userDetail.UserFields.Add(new UserField("First Name", UserFieldTypes.UserLastNameFirstNameInAlphabeticalOrder, userProfile.FirstNameAlphabetical));
                                    userDetail.UserFields.Add(new UserField("Last Name", UserFieldTypes.UserLastNameFirstNameInAlphabeticalOrder, userProfile.LastNameAlphabetical));
                                    if (!string.IsNullOrEmpty(userProfile.LanguagePreference))
                                    {
                                        userDetail.LanguagePreference = LanguagePreferences.GetUserLangEnumFormCulture(userProfile.LanguagePreference.Replace('_', '-'));
                                    }
                                    workspaceUserDetails.Add(userDetail);
                                }
                            }
                        }
                    }
                }
            }
            return workspaceUserDetails;
        }


        /// <summary>
        /// Returns the Need to Accept Concent for the current user
        /// </summary>
        public bool NeedToAcceptWorkspaceAgreement(string workspaceId)
        {
            // Defaults to false, which is also what the method returns when the call fails or the
            // reply has no splash entries.
            bool needToAcceptDisclaimer = false;
            string errorCode = string.Empty;
            string errorSubCode = string.Empty;

            ARCResponse response = null;
            if (requestPro == null)
                requestPro = new RequestProperty();
            if (!string.IsNullOrEmpty(workspaceId))
            {
                // The id is expected in dotted form and only the second segment is kept. For
                // example, "ws.12345" becomes "12345", which is then parsed as a long.
                workspaceId = workspaceId.Split('.')[1].ToString();
            }
            GetNeedToAcceptWorkspaceAgreementRequest request = new GetNeedToAcceptWorkspaceAgreementRequest(long.Parse(workspaceId), requestPro);
            // The reply is held as ARCResponse first, so failureResponse can be checked before
            // casting to the typed response.
            response = m_communicator.Invoke(request);

            if (response.failureResponse == null)
            {
                GetNeedToAcceptWorkspaceAgreementResponse getNeedToAcceptWorkspaceAgreementResponse = response as GetNeedToAcceptWorkspaceAgreementResponse;

                if (getNeedToAcceptWorkspaceAgreementResponse != null
                    && getNeedToAcceptWorkspaceAgreementResponse.getWorkspaceEntryResponse != null)
                {
                    if (getNeedToAcceptWorkspaceAgreementResponse.getWorkspaceEntryResponse.Splash != null
                        && getNeedToAcceptWorkspaceAgreementResponse.getWorkspaceEntryResponse.Splash.Length > 0)
                    {
                        // Only the first splash entry decides the result. Its SplashRequired must
                        // equal "T" exactly, case-sensitive, unlike the HasImage check in
                        // GetWorkspaceAgreement.
                        needToAcceptDisclaimer = getNeedToAcceptWorkspaceAgreementResponse.getWorkspaceEntryResponse.Splash[0].SplashRequired == "T" ? true : false;
                    }
                }
            }
            else
            {
                if (response != null && response.failureResponse != null)
                {
                    // Builds an exception from the failure status and converts code and subcode
                    // into a mobile error code. The exception is handed to HandleException rather
                    // than thrown here.
                    WSBCommunicationException exception = new WSBCommunicationException(response.failureResponse.m_status.message);
                    errorCode = response.failureResponse.m_status.code;
                    errorSubCode = response.failureResponse.m_status.subcode;
                    exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.Mobile);
                    ILCException.HandleException(exception);
                }
            }
            return needToAcceptDisclaimer;
        }

        /// <summary />
        /// <param name="workspaceId" />
        /// <param name="selectedObjects" />
        /// <returns />
        public string GetBatchId(string workspaceId, IList<IBusinessObject> selectedObjects)
        {
            // Stays empty whenever no batch id is obtained, including after an exception that is
            // handled and not passed on.
            string batchId = string.Empty;
            bool isWorkspacePrint = false;
            // Uses a fresh RequestProperty rather than the shared requestPro, tagged with the
            // parsed workspace id and the "Bulk Print" operation type.
            RequestProperty requestPropertie = new RequestProperty();
            requestPropertie.WorkspaceId = long.Parse(workspaceId);
            requestPropertie.OperationType = "Bulk Print";
            CreateBatchResponse response = null;
            BatchItemRequest reqObj = new BatchItemRequest();
            List<entityId> entityItemList = new List<entityId>();

            // A workspace in the selection is not sent as an entity; it only sets
            // isWorkspacePrint, which goes to CreateBatchIdRequest. Folders and documents become
            // entityId entries carrying their CurrentID.
            foreach (IBusinessObject busObject in selectedObjects)
            {
                if (busObject is IWorkspace)
                {
                    isWorkspacePrint = true;
                }
                else
                {
                    entityId newItem = new entityId();
                    if (busObject is IFolder)
                    {
                        newItem.Id = (busObject as IFolder).CurrentID;
                        newItem.Type = EntityType.FOLDER;
                    }
                    else if (busObject is IDocument)
                    {
                        newItem.Id = (busObject as IDocument).CurrentID;
                        newItem.Type = EntityType.DOCUMENT;
                    }
                    entityItemList.Add(newItem);
                }
            }

            // Entity order follows selectedObjects. A selection holding only workspaces sends an
            // empty EntityId array.
            reqObj.ContentId = new ContentId();
            reqObj.ContentId.EntityId = entityItemList.ToArray();

            // Serialization and the call share this try, so a serialization failure is handled
            // like a call failure and leaves the batch id empty.
            try
            {
                string requestBody = SerializeToXml(reqObj, typeof(BatchItemRequest));
                requestPropertie.Xml = requestBody;

                CreateBatchIdRequest request = new CreateBatchIdRequest(requestPropertie, isWorkspacePrint);


                response = m_communicator.Invoke(request) as CreateBatchResponse;
            }
            catch (ILCBaseApplicationException ilcException)
            {
                // Only session-expired and web-service communication errors reach the caller.
                // Other application exceptions are logged, and the method falls through to return
                // an empty id.
                ILCException.HandleException(ilcException, LogMessageType.CommunicationManager);
                if (ilcException is SessionExpiredException || ilcException is WebServiceCommunicationException)
                {
                    throw;
                }
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetBatchId() at :" + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Med);
            }

            catch (System.Threading.ThreadAbortException abortEx)
            {
                // This catch must come before the general Exception catch, which would otherwise
                // take the abort. On .NET Framework the runtime raises ThreadAbortException again
                // when this block ends.
                ILCException.HandleException(abortEx);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetBatchId() at :" + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Med);
            }

            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.CommunicationManager);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetBatchId() " + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Med);
            }

            // Each level is null-checked, and an empty BatchID also leaves the result empty.
            if (response != null)
            {
                if (response.createBatchxmlResponse != null)
                {
                    if (!string.IsNullOrEmpty(response.createBatchxmlResponse.BatchID))
                    {
                        batchId = response.createBatchxmlResponse.BatchID;
                    }
                }
            }
            return batchId;
        }


        /// <summary>
        /// Gets the workspace agreement.
        /// </summary>
        /// <param name="workspace">The workspace.</param>
        /// <returns>workspace agreement</returns>
        public WorkspaceAgreementData GetWorkspaceAgreement(AbstractWorkspace workspace)
        {
            // Stays null when the reply is a failure, has no splash entries, or an exception is
            // handled here. Otherwise an object is returned even when no image is attached.
            WorkspaceAgreementData wrAgreementData = null;
            string errorCode = string.Empty;
            string errorSubCode = string.Empty;

            if (requestPro == null)
                requestPro = new RequestProperty();

            try
            {
                // Sends the same agreement request as NeedToAcceptWorkspaceAgreement. Here the id
                // from getWorkSpaceID is parsed directly, without splitting on a dot.
                GetNeedToAcceptWorkspaceAgreementRequest request = new GetNeedToAcceptWorkspaceAgreementRequest(long.Parse(workspace.getWorkSpaceID()), requestPro);
                GetNeedToAcceptWorkspaceAgreementResponse response = m_communicator.Invoke(request) as GetNeedToAcceptWorkspaceAgreementResponse;
                // A failure reply is converted and handled the same way as in
                // NeedToAcceptWorkspaceAgreement, leaving the result null.
                if (null != response && response.failureResponse != null)
                {
                    WSBCommunicationException exception = new WSBCommunicationException(response.failureResponse.m_status.message);
                    errorCode = response.failureResponse.m_status.code;
                    errorSubCode = response.failureResponse.m_status.subcode;
                    exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.Mobile);
                    ILCException.HandleException(exception);
                }
                else if (null != response
                         && response.getWorkspaceEntryResponse != null
                         && response.getWorkspaceEntryResponse.Splash != null
                         && response.getWorkspaceEntryResponse.Splash.Length > 0)
                {
                    wrAgreementData = new WorkspaceAgreementData();
                    Splash selectedSplash = null;
                    
                    // With one entry, that entry is used whatever its type. With several, the
                    // preferred type comes from the user's content declaration.
                    if (response.getWorkspaceEntryResponse.Splash.Length == 1)
                    {
                        selectedSplash = response.getWorkspaceEntryResponse.Splash[0];
                    }
                    else if (response.getWorkspaceEntryResponse.Splash.Length > 1)
                    {
                        // Check for current user PVP declaration
                        string preferSplashType = SPLASH_TYPE_PRIVATE;
                        // GetContentDeclaration is an extra service call made only when there are
                        // several splash entries. PrivacyFlipOn or Public prefers the public
                        // splash type; anything else, including a null result, keeps the private
                        // preference.
                        ContentDeclarationDetails decDetails = GetContentDeclaration(workspace);
                        
                        if (decDetails != null && (decDetails.ContentDeclaration == UserPvPDeclaration.PrivacyFlipOn ||
                            decDetails.ContentDeclaration == UserPvPDeclaration.Public))
                        {
                            preferSplashType = SPLASH_TYPE_PUBLIC;
                        }
                        foreach (Splash workspaceSplash in response.getWorkspaceEntryResponse.Splash)
                        {
                            // The first entry whose SplashType matches, ignoring case, wins. For
                            // example, entries of type private then public, with a Public
                            // declaration, select the second.
                            if (string.Compare(workspaceSplash.SplashType, preferSplashType, true) == 0)
                            {
                                selectedSplash = workspaceSplash;
                                break;
                            }
                        }
                        // If splash screen of specified splash type is not found default value returned
                        if (selectedSplash == null)
                        {
                            selectedSplash = response.getWorkspaceEntryResponse.Splash[0];
                        }
                    }

                    if (selectedSplash != null)
                    {
                        wrAgreementData.SplashButtonTitle = selectedSplash.AcceptText;
                        wrAgreementData.SplashText = selectedSplash.SplashText;
                        wrAgreementData.SplashUrl = selectedSplash.SplashUrl;

                        // HasImage is compared with "T" ignoring case. Only then is a second
                        // request made for the attachment, using a fresh RequestProperty that
                        // carries just the workspace id.
                        if (string.Compare(selectedSplash.HasImage, "T", true) == 0)
                        {
                            RequestProperty getSplashRequestProperty = new RequestProperty();
                            getSplashRequestProperty.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

                            GetWorkspaceSplashImageRequest image_request = new GetWorkspaceSplashImageRequest();
                            image_request.getWorkspaceSplashImage(getSplashRequestProperty);
                            GetWorkspaceSplashImageResponse image_response
                            = m_communicator.Invoke(image_request) as GetWorkspaceSplashImageResponse;
                            // The try starts after Invoke, so the stream and the reply are
                            // released whether or not reading succeeds.
                            try
                            {
                                if (null != image_response)
                                {
                                    if (null != image_response.DataStream)
                                    {
                                        using (MemoryStream ms = new MemoryStream())
                                        {
                                            // read starts at 1 so the loop runs at least once. It
                                            // copies the stream in 1024-byte blocks until Read
                                            // returns 0. For example, a 2500-byte image takes
                                            // reads of up to 1024, 1024 and 452 bytes, then 0.
                                            int read = 1;
                                            byte[] buffer = new byte[1024];
                                            while (read > 0) // Need not to check the DataStream.Position for non chunk response.
                                            {
                                                read = image_response.DataStream.Read(buffer, 0, buffer.Length);
                                                ms.Write(buffer, 0, read);
                                            }
                                            bool isPDFDoc = false, isWordDoc = false;
                                            // The attachment kind comes only from the extension of
                                            // SplashImageName, compared ignoring case. ".pdf" goes
                                            // to SplashPDFDoc, ".docx" goes to SplashWordDoc, and
                                            // any other or missing name goes to SplashImage, so
                                            // exactly one of the three is filled.
                                            if (!string.IsNullOrEmpty(selectedSplash.SplashImageName) && string.Compare(".pdf", Path.GetExtension(selectedSplash.SplashImageName), true) == 0)
                                            {
                                                isPDFDoc = true;
                                            }
                                            else if (!string.IsNullOrEmpty(selectedSplash.SplashImageName) && string.Compare(".docx", Path.GetExtension(selectedSplash.SplashImageName), true) == 0)
                                            {
                                                isWordDoc = true;
                                            }

                                            if (isPDFDoc)
                                            {
                                                wrAgreementData.SplashPDFDoc = ms.ToArray();
                                            }
                                            else if (isWordDoc)
                                            {
                                                wrAgreementData.SplashWordDoc = ms.ToArray();
                                            }
                                            else
                                            {
                                                wrAgreementData.SplashImage = ms.ToArray();
                                            }
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                // Dispose the stream to release the net connection and also dispose image_response object
                                if (null != image_response)
                                {
                                    if (null != image_response.DataStream)
                                    {
                                        image_response.DataStream.Close();
                                        image_response.DataStream = null;
                                    }

                                    if (image_response.InternalResponse != null)
                                    {
                                        image_response.InternalResponse.Close();
                                    }

                                    image_response.Dispose();
                                }
                            }
                        }
                    }
                }
            }
            catch (ILCBaseApplicationException ilcException)
            {
                // Permission errors are also passed on here, besides session-expired and
                // web-service communication errors. For other failures the method returns whatever
                // wrAgreementData holds, which can be a partly filled object if the image step
                // failed after it was created.
                ILCException.HandleException(ilcException, LogMessageType.CommunicationManager);
                if (ilcException is SessionExpiredException || ilcException is PermissionException || ilcException is WebServiceCommunicationException)
                {
                    throw;
                }
            }
            catch (System.Threading.ThreadAbortException abortEx)
            {
                ILCException.HandleException(abortEx);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.CommunicationManager);
            }
            return wrAgreementData;
        }
        #endregion

        #region Public Support Methods

        /// <summary />
        /// <param name="urlToPing" />
        /// <param name="webProxy" />
        /// <returns />
        public bool PingURL(string urlToPing, WebProxy webProxy)
        {
            HttpWebRequest pingRequest = null;
            HttpWebResponse pingResponse = null;
            // True only for an HTTP 200 reply. An empty or null url returns false without making a
            // request.
            bool pingResult = false;
            try
            {
                if (!string.IsNullOrEmpty(urlToPing))
                {
                    pingRequest = WebRequest.Create(urlToPing) as HttpWebRequest;
                    if (webProxy != null)
                    {
                        // A null proxy leaves the request's default proxy setting in place.
                        pingRequest.Proxy = webProxy;
                    }
                    pingRequest.Method = "GET";
                    // GetResponse throws WebException for error statuses such as 404 or 500, so
                    // those replies end in the catch below rather than in this comparison.
                    pingResponse = pingRequest.GetResponse() as HttpWebResponse;
                    pingResult = pingResponse.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (WebException webEx)
            {
                ILCException.HandleException(webEx);
                // pingResult is set only after a successful GetResponse, so it is still false
                // whenever an exception is caught. Every web exception therefore returns false,
                // whatever its status.
                if (webEx.Status == WebExceptionStatus.ConnectFailure
                    || webEx.Status == WebExceptionStatus.ConnectionClosed
                    || webEx.Status == WebExceptionStatus.Timeout)
                {
                    pingResult = false;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                pingResult = false;
            }
            finally
            {
                // Closing the reply in finally releases the connection on both success and
                // failure.
                if (pingResponse != null)
                {
                    pingResponse.Close();
                }
            }
            return pingResult;
        }

        /// <summary />
        /// <returns />
        public bool ReportDownloadDomainPingFailure()
        {
            // True only when the call completes and no failure with a message is reported.
            bool reportResult = false;
            try
            {
                GetUserIdRequest request = new GetUserIdRequest();
                RequestProperty reqProperty = new RequestProperty();
                // Sends a GetUserIdRequest with a new RequestProperty, configured through
                // ReportDownloadDomainPingCheckFailure rather than getUserIdRequest.
                request.ReportDownloadDomainPingCheckFailure(reqProperty);

                GetUserIdResponse getUserIdResponse = m_communicator.Invoke(request) as GetUserIdResponse;

                // A failure reply with no status or an empty message is not treated as a failure,
                // so reportResult still becomes true.
                if (getUserIdResponse == null || (getUserIdResponse.failureResponse != null && getUserIdResponse.failureResponse.m_status != null && !string.IsNullOrEmpty(getUserIdResponse.failureResponse.m_status.message)))
                {
                    // The failure is converted, passed to HandleException and then thrown, so it
                    // lands in one of the catches below. There only session-expired and
                    // web-service communication errors leave the method.
                    WSBCommunicationException exception = new WSBCommunicationException(getUserIdResponse.failureResponse.m_status.message);
                    string errorCode = getUserIdResponse.failureResponse.m_status.code;
                    string errorSubCode = getUserIdResponse.failureResponse.m_status.subcode;
                    exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.Mobile);
                    ILCException.HandleException(exception);
                    throw exception;
                }
                reportResult = true;
            }
            catch (ILCBaseApplicationException ilcException)
            {
                ILCException.HandleException(ilcException, LogMessageType.CommunicationManager);
                if (ilcException is SessionExpiredException || ilcException is WebServiceCommunicationException)
                {
                    throw;
                }
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.ReportDownloadDomainPingFailure() at :" + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Med);
            }

            catch (System.Threading.ThreadAbortException abortEx)
            {
                ILCException.HandleException(abortEx);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.ReportDownloadDomainPingFailure() at :" + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Med);
            }

            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.CommunicationManager);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.ReportDownloadDomainPingFailure() " + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Med);
            }
            return reportResult;
        }

        /// <summary />
        /// <returns />
        public string GetSessionToken()
        {
            // Stays empty when the reply lacks an authenticated user id or when a failure is
            // handled here.
            string sessionToken = string.Empty;


            try
            {
                GetUserIdRequest request = new GetUserIdRequest();
                request.GenerateSessionToken = true;

                RequestProperty reqProperty = new RequestProperty();
                // GenerateSessionToken is set on the request before getUserIdRequest configures it
                // with a new RequestProperty.
                request.getUserIdRequest(reqProperty);

                GetUserIdResponse getUserIdResponse = m_communicator.Invoke(request) as GetUserIdResponse;

                if (getUserIdResponse != null && getUserIdResponse.m_UserIdResponce != null && getUserIdResponse.m_UserIdResponce.AuthenticatedUserId != null)
                {
                    sessionToken = getUserIdResponse.m_UserIdResponce.AuthenticatedUserId.SessionToken;
                    // The timeout is taken from the reply only when the current user has none yet,
                    // so later calls keep an existing value.
                    if (!Context.currentContext.User.SessionTimeout.HasValue && !string.IsNullOrEmpty(getUserIdResponse.m_UserIdResponce.AuthenticatedUserId.SessionTimeout))
                    {
                        int isessionTimeout = 0;
                        // A non-numeric, zero or negative SessionTimeout falls back to 60. For
                        // example, "abc" fails TryParse, leaves 0 and becomes 60, while "30" stays
                        // 30.
                        int.TryParse(getUserIdResponse.m_UserIdResponce.AuthenticatedUserId.SessionTimeout, out isessionTimeout);

                        if (isessionTimeout <= 0)
                        {
                            isessionTimeout = 60;
                        }

                        // The user context and SessionInactivityHelper receive the same value,
                        // which is at least 1 after the fallback.
                        Context.currentContext.User.SessionTimeout = isessionTimeout;

                        if (isessionTimeout > 0)
                        {
                            SessionInactivityHelper.SessionTimeout = isessionTimeout;
                        }
                    }
                }
                else if (getUserIdResponse != null && getUserIdResponse.failureResponse != null && getUserIdResponse.failureResponse.m_status != null && !string.IsNullOrEmpty(getUserIdResponse.failureResponse.m_status.message))
                {
                    // Reached only when no authenticated user id came back and the failure carries
                    // a message. The exception is thrown into the catches below; without a
                    // message, the method returns an empty token.
                    WSBCommunicationException exception = new WSBCommunicationException(getUserIdResponse.failureResponse.m_status.message);
                    string errorCode = getUserIdResponse.failureResponse.m_status.code;
                    string errorSubCode = getUserIdResponse.failureResponse.m_status.subcode;
                    exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.Mobile);
                    ILCException.HandleException(exception);
                    throw exception;
                }
            }
            catch (ILCBaseApplicationException ilcException)
            {
                // As in GetBatchId, only session-expired and web-service communication errors
                // leave the method. Anything else is logged and ends with the current token value.
                ILCException.HandleException(ilcException, LogMessageType.CommunicationManager);
                if (ilcException is SessionExpiredException || ilcException is WebServiceCommunicationException)
                {
                    throw;
                }
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetSessionToken() at :" + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Med);
            }
            catch (System.Threading.ThreadAbortException abortEx)
            {
                ILCException.HandleException(abortEx);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetSessionToken() at :" + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Med);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.CommunicationManager);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetSessionToken() " + DateTime.Now, LogMessageType.Debug, LogMessagePriority.Med);
            }
            return sessionToken;
        }



        #endregion
    }
}
