/*
 * Exchanges requests with the remote platform for workspace entry, resource strings, user data,
 * business processes, tag definitions and custom field definitions. Each method builds a request
 * object, passes it to m_communicator.Invoke, casts the reply to the expected response type and
 * copies its data into domain objects or onto a User it was given. When a reply carries a
 * failureResponse, its status code and subcode go through CommonUtilities.ConvertWSBErrorCode into
 * an exception. That exception is passed to ILCException.HandleException and, in some methods,
 * also thrown. The workspace methods share the requestPro field, creating it on first use and
 * overwriting its WorkspaceId on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HighSpeedFileTransfer;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    using global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
    using global::Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
    using Arc.CommunicationManager.Request;
    using Arc.CommunicationManager.Response;
    using Common.Utilities;
    using Lanvivio.Common.BusinessObject;
    using Common.BusinessObject.PM;
    using Common.Utilities.Exceptions;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Common;
    using Lanvivio.Platform.ObjectImpl.Tags;
    using global::Lanvivio.Communicator.ARC.Request;
    using Lanvivio.Platform.ObjectImpl.BusinessProcesses;
    using HighSpeedFileTransfer;

    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {        
        /// <summary>
        /// Returns nothing; the outcome is written onto user. WorkspaceEntryState is set from the
        /// server's state string, and the security question, attempt count, mobile numbers and
        /// email are copied from the reply. Every failure path, including any exception, ends with
        /// the state set to BLOCK, so callers can treat BLOCK as the catch-all denial.
        /// </summary>
        public void GetWorkspaceEntry(String workspaceId, User user, String oneTimePassword, String challengeAnswer, String mobileNumber)
        {
            try
            {
                ARCResponse response = null;
                WorkspaceEntryRequest entryRequest = new WorkspaceEntryRequest();
                entryRequest.AcceptSplash = "T";
                entryRequest.Answer = challengeAnswer;
                entryRequest.OneTimePassword = oneTimePassword;
                if (!string.IsNullOrEmpty(mobileNumber) && mobileNumber.Contains('@'))
                {
                    entryRequest.Email = mobileNumber;
                }
                else
                {
                    entryRequest.MobileNumber = mobileNumber;
                }
                // The fingerprint comes from the current context's user, not from the user
                // parameter, so both must refer to the same session for the request to match.
                entryRequest.Fingerprint = Context.currentContext.User.FingerPrint;

                string requestxml = SerializeToXml(entryRequest, typeof(WorkspaceEntryRequest));

                RequestProperty property = new RequestProperty();
                property.Xml = requestxml.Trim();

                GetWorkspaceEntryRequest request = new GetWorkspaceEntryRequest(workspaceId, property);
                response = (ARCResponse)m_communicator.Invoke(request);
                // A reply with no failureResponse is read as a success and cast with as. The state
                // string is then compared against seven literals.
                if (response.failureResponse == null)
                {
                    WorkspaceEntryDataResponse dataResponse = response as WorkspaceEntryDataResponse;

                    // A state string matching none of the literals leaves WorkspaceEntryState at
                    // its previous value, but the lines after the chain still copy the other reply
                    // fields.
                    if (dataResponse.getWorkspaceEntryResponse.State == "SECURITY_QUESTION")
                    {
                        user.WorkspaceEntryState = WorkspaceEntryResponse.ASK_QUESTION;
                    }
                    else if (dataResponse.getWorkspaceEntryResponse.State == "ONE_TIME_PASSWORD")
                    {
                        user.WorkspaceEntryState = WorkspaceEntryResponse.OTP;
                    }
                    else if (dataResponse.getWorkspaceEntryResponse.State == "OFFLINE")
                    {
                        user.WorkspaceEntryState = WorkspaceEntryResponse.OFFLINE;
                    }
                    else if (dataResponse.getWorkspaceEntryResponse.State == "BLOCK")
                    {
                        user.WorkspaceEntryState = WorkspaceEntryResponse.BLOCK;
                    }
                    else if (dataResponse.getWorkspaceEntryResponse.State == "ACCEPT_SPLASH")
                    {
                        user.WorkspaceEntryState = WorkspaceEntryResponse.ACCEPT_SPLASH;
                    }
                    else if (dataResponse.getWorkspaceEntryResponse.State == "ALLOW")
                    {
                        user.WorkspaceEntryState = WorkspaceEntryResponse.ALLOW;
                    }
                    else if (dataResponse.getWorkspaceEntryResponse.State == "OTP_DELIVERY_OPTION")
                    {
                        user.WorkspaceEntryState = WorkspaceEntryResponse.SELECT_OTP_DELIVERY_OPTION;
                    }

                    // These fields are copied on every success, whatever state was matched, so a
                    // stale question or attempt count is replaced even when the state is ALLOW.
                    user.ChallengeQuestion = dataResponse.getWorkspaceEntryResponse.SecurityQuestionKey;
                    user.NumOfAttempts = dataResponse.getWorkspaceEntryResponse.NumOfAttempts;
                    user.MobileNummbers = dataResponse.getWorkspaceEntryResponse.MobileNumbers;
                    user.Email = dataResponse.getWorkspaceEntryResponse.Email;
                }
                else if (response.failureResponse != null && response.failureResponse.errors != null && response.failureResponse.errors.Length > 0 )
                {
                    // Only the first error in the array is converted. For a reply with errors [A,
                    // B], only A's code and subcode set user.ErrorCode.
                    string code = string.Empty;
                    string subCode = string.Empty;

                    code = response.failureResponse.errors[0].code;
                    subCode = response.failureResponse.errors[0].subcode;                    

                    // The state is set to BLOCK before the code check, so a failure with an empty
                    // code still blocks entry but leaves ErrorCode untouched.
                    user.WorkspaceEntryState = WorkspaceEntryResponse.BLOCK;
                    if (!string.IsNullOrEmpty(code))
                    {
                        user.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ILC);
                    }
                }
                else
                {
                    // A failureResponse with a null or empty errors array carries no code to
                    // convert, so entry is simply blocked.
                    user.WorkspaceEntryState = WorkspaceEntryResponse.BLOCK;
                }
            }
            catch (Exception ex)
            {
                // Session expiry is the only exception given its own ErrorCode string. Other
                // exceptions leave ErrorCode as it was and only force BLOCK.
                if (ex is SessionExpiredException)
                {
                    user.ErrorCode = "SessionExpiredException";
                }
                
                // Blocking comes before HandleException, so the user's state is already final
                // whether HandleException returns or rethrows.
                user.WorkspaceEntryState = WorkspaceEntryResponse.BLOCK;
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Method : GetResourceBundle
        /// Purpose: To communicate with platform to get all the resource string
        /// </summary>
        /// <param name="bundleName">Bundle Name</param>
        /// <param name="locale">Locale</param>
        /// <returns>Dictionary of resource</returns>
        public Dictionary<string, string> GetResourceBundle(string bundleName, string locale)
        {
            string code = string.Empty;
            string subCode = string.Empty;
            // The dictionary is returned empty when the reply has no items or is a failure, so
            // callers cannot tell "no strings" from "request failed" by the result alone.
            Dictionary<string, string> translateString = new Dictionary<string, string>();
            ARCResponse response = null;
            RequestProperty property = new RequestProperty();            
            
            GetResourceBundleRequest resourceReq = new GetResourceBundleRequest(bundleName, locale, property);
            response = (ARCResponse)m_communicator.Invoke(resourceReq);          

            // Success is judged only by the absence of failureResponse. The chain of null checks
            // below then guards against a reply of another type or one missing its property list.
            if (response.failureResponse == null)
            {
                ResourceBundleResponse dataResponse = response as ResourceBundleResponse;
                if (dataResponse != null && dataResponse.getResourceBundleResponse != null
                    && dataResponse.getResourceBundleResponse.Properties != null && 
                    dataResponse.getResourceBundleResponse.Properties.Items != null)
                {
                    foreach (var item in dataResponse.getResourceBundleResponse.Properties.Items)
                    {
                        // Keys are lower-cased on the way in, so lookups must use lower-case keys.
                        // Two server keys that differ only in case, such as "Title" and "title",
                        // make Dictionary.Add throw ArgumentException.
                        translateString.Add(item.Key.ToLower(), item.Value);
                    }
                }
            }
            else if (response != null && response.failureResponse != null)
            {
                // The failure's status message, code and subcode feed the exception. It is handed
                // to HandleException but not thrown here, so execution continues to return the
                // empty dictionary.
                WSBCommunicationException wsb = new WSBCommunicationException(response.failureResponse.m_status.message);
                code = response.failureResponse.m_status.code;
                subCode = response.failureResponse.m_status.subcode;
                wsb.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ILC);
                ILCException.HandleException(wsb);
            }
            // The dictionary is freshly built on each call, so the caller owns it and repeated
            // calls do not share entries.
            return translateString;
        }


        /// <summary>
        /// Method : GetUserData
        /// Purpose: To communicate with platform to get all the user information of peticn logged in user
        /// </summary>
        /// <param name="emailId">EmailId of the logged in user on PE</param>
        /// <returns>Object of WorkspaceUserDetails</returns>
        public WorkspaceUserDetails GetUserData(string emailId)
        {
            // Takes two round trips. The first asks for the authenticated user's ID, and only if
            // one is found does the second fetch that ID's profile. The emailId argument is not
            // sent in either request.
            WorkspaceUserDetails userDetails = null;
            string userId = string.Empty;
            GetUserIdRequest userIdRequest = new GetUserIdRequest();
            RequestProperty property = new RequestProperty();
            userIdRequest.getUserIdRequest(property);
            // A reply of another type casts to null with as, and both branches below are then
            // skipped, leaving userId empty.
            GetUserIdResponse response = m_communicator.Invoke(userIdRequest) as GetUserIdResponse;

            // The user ID is taken only when the whole chain down to AuthenticatedUserId is
            // present.
            if (response != null && response.m_UserIdResponce != null && response.m_UserIdResponce.AuthenticatedUserId != null)
            {
                userId = response.m_UserIdResponce.AuthenticatedUserId.UserId;
            }
            else if (response != null && response.failureResponse != null && response.failureResponse.m_status != null && !string.IsNullOrEmpty(response.failureResponse.m_status.message))
            {
                // A failure is raised only when its status carries a non-empty message; a failure
                // without one falls through with an empty userId and the method returns null.
                WSBCommunicationException wsb = new WSBCommunicationException(response.failureResponse.m_status.message);               
                string code = response.failureResponse.m_status.code;
                string subCode = response.failureResponse.m_status.subcode;                
                wsb.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ILC);               
                ILCException.HandleException(wsb);

                // Unlike the workspace methods in this class, this failure is thrown after
                // HandleException, so a failed ID lookup never reaches the profile request.
                throw wsb;
            }
            // An empty userId skips the profile request entirely, and null is returned.
            if (!string.IsNullOrEmpty(userId))
            {
                ARCResponse userProfileResponce = null;
                Lanvivio.Communicator.ARC.Request.GetUserProfileData userProfileRequest = new global::Lanvivio.Communicator.ARC.Request.GetUserProfileData();
                userProfileRequest.UserId = userId;
                // The profile request object prepares itself from UserId, so UserId must be
                // assigned before this call.
                userProfileRequest.getUserProfileData();
                userProfileResponce = m_communicator.Invoke(userProfileRequest);
                if (userProfileResponce.failureResponse == null)
                {
                    GetUserProfileResponse fullResponse = userProfileResponce as GetUserProfileResponse;
                    if (fullResponse != null && fullResponse.m_UserProfileResponse != null && fullResponse.m_UserProfileResponse.UserProfiles != null && fullResponse.m_UserProfileResponse.UserProfiles.UserProfileList != null && fullResponse.m_UserProfileResponse.UserProfiles.UserProfileList.Length > 0)
                    {
                        // Only the first profile in the list is used; any further profiles in the
                        // reply are ignored.
                        Response.SerializedResponseObject.UserProfile userProfile = fullResponse.m_UserProfileResponse.UserProfiles.UserProfileList[0];
                        if (userProfile != null)
                        {
                            // The details object is created only when the profile has a locale, so
                            // a profile without one yields null even though its ID, email and
                            // names are present.
                            if (userProfile.UserLocale != null)
                            {
                                userDetails = new WorkspaceUserDetails();

                                userDetails.UserID = userProfile.UserId;
                                userDetails.EmailId = userProfile.EmailId;
                                userDetails.FirstName = userProfile.FirstName;
                                userDetails.LastName = userProfile.LastName;
                            }
                        }
                    }
                }
            }
            // Null means no ID was found, no profile came back, the server reported a failure
            // without a message, or the profile lacked a locale.
            return userDetails;
        }

        /// <summary>
        /// Fills language preference, time zone and organization on the given user from its first
        /// server profile. It returns nothing, and every exception is passed to HandleException,
        /// not propagated by this method.
        /// </summary>
        public void SetUserProfileData(User user)
        {
            try
            {
                // A null user returns without any request.
                if (user == null)
                {
                    return;
                }
                ARCResponse response = null;
                Lanvivio.Communicator.ARC.Request.GetUserProfileData req = new global::Lanvivio.Communicator.ARC.Request.GetUserProfileData();
                // The request object is prepared from UserId, so the ID must be set before
                // getUserProfileData is called.
                req.UserId = user.getUserID();
                req.getUserProfileData();
                response = m_communicator.Invoke(req);
                if (response.failureResponse == null)
                {
                    GetUserProfileResponse fullResponse = response as GetUserProfileResponse;
                    if (fullResponse != null && fullResponse.m_UserProfileResponse != null && fullResponse.m_UserProfileResponse.UserProfiles != null && fullResponse.m_UserProfileResponse.UserProfiles.UserProfileList != null && fullResponse.m_UserProfileResponse.UserProfiles.UserProfileList.Length > 0)
                    {
                        Response.SerializedResponseObject.UserProfile userProfile = fullResponse.m_UserProfileResponse.UserProfiles.UserProfileList[0];
                        if (userProfile != null)
                        {
                            if (userProfile.UserLocale != null)
                            {
                                // The culture string joins language and country with a hyphen.
                                // Language "en" with country "US" gives "en-US", and an empty
                                // language with country "DE" gives "DE". LanguagePreference is
                                // overwritten whenever a locale object exists, even if both parts
                                // are empty.
                                string culture = string.Empty;
                                if (!string.IsNullOrEmpty(userProfile.UserLocale.Language))
                                    culture = userProfile.UserLocale.Language;
                                if (!string.IsNullOrEmpty(culture))
                                    culture += "-";
                                if (!string.IsNullOrEmpty(userProfile.UserLocale.Country))
                                    culture += userProfile.UserLocale.Country;

                                user.LanguagePreference = culture;
                            }
                            // An empty time zone leaves the user's existing TimeZone in place,
                            // while OrganizationId is always overwritten once a profile is found.
                            if (!string.IsNullOrEmpty(userProfile.TimeZone))
                                user.TimeZone = userProfile.TimeZone;

                            user.OrganizationId = userProfile.OrganizationId;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures here only reach HandleException, so callers see an unchanged or partly
                // updated user rather than an exception.
                ILCException.HandleException(e);
            }
        }

        /// <summary>
        /// Returns the workspace's business processes, or an empty list when the reply has none or
        /// is a failure. A failure is passed to HandleException but not thrown.
        /// </summary>
        public List<BusinessProcess> GetBusinessProcesses(AbstractWorkspace workspace)
        {
            CommonUtilities.ValidateParameter("GetBusinessProcesses", workspace);
            // requestPro is shared by the workspace methods of this class and created on first
            // use. Each call then overwrites WorkspaceId before sending.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }

            // The workspace ID string must parse as a 64-bit integer; Int64.Parse throws
            // FormatException or OverflowException otherwise, before any request is sent.
            requestPro.WorkspaceId = Int64.Parse(workspace.getWorkSpaceID());
            GetBusinessProcessesRequest request = new GetBusinessProcessesRequest();
            request.GetBusinessProcesses(requestPro);
            GetBusinessProcessesResponse response = m_communicator.Invoke(request) as GetBusinessProcessesResponse;

            List<BusinessProcess> processList = new List<BusinessProcess>();

            var code = string.Empty;
            var subCode = string.Empty;

            // A present but empty process array skips the loop and yields an empty list, and the
            // failure branch is not checked in that case.
            if (response != null && response.getBusinessProcessListResponse != null && response.getBusinessProcessListResponse.BusinessProcesses != null)
            {
                if (response.getBusinessProcessListResponse.BusinessProcesses.Length > 0)
                {
                    int totalProcesses = response.getBusinessProcessListResponse.BusinessProcesses.Length;
                    Response.SerializedResponseObject.BusinessProcessResponse[] workFlows = response.getBusinessProcessListResponse.BusinessProcesses;
                    for (int i = 0; i < totalProcesses; i++)
                    {
                        // CommunicationHelper builds each domain process from the reply's fields
                        // plus the owning workspace, so every result refers back to the workspace
                        // passed in.
                        BusinessProcess bProcess = CommunicationHelper.CreateBusinessProcess(
                                                    workFlows[i].ProcessId,
                                                    workFlows[i].ProcessName,
                                                    workFlows[i].Description,
                                                    workFlows[i].Status,
                                                    workFlows[i].WorkspaceId,
                                                    workFlows[i].WorkspaceName,
                                                    workFlows[i].ReleaseVersion,
                                                    workFlows[i].Actions,
                                                    workFlows[i].ProcessNodes,
                                                    workspace);

                        processList.Add(bProcess);
                    }
                }
            }
            else if (response != null && response.failureResponse != null)
            {
                // The failure status is converted to an exception and reported but not thrown, so
                // callers still receive the empty list.
                WSBCommunicationException wsb = new WSBCommunicationException(response.failureResponse.m_status.message);
                code = response.failureResponse.m_status.code;
                subCode = response.failureResponse.m_status.subcode;
                wsb.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ILC);
                ILCException.HandleException(wsb);
            }

            // The list keeps the server's order, one entry per returned process.
            return processList;
        }
        /// <summary>
        /// Returns the workspace's custom field definitions in server order, or an empty list on no
        /// data or failure. It uses the shared requestPro the same way as GetBusinessProcesses.
        /// </summary>
        public List<CustomField> GetCustomFieldDefinitions(AbstractWorkspace  workspace)
        {
            CommonUtilities.ValidateParameter("GetCustomFieldDefinitions", workspace);
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }

            requestPro.WorkspaceId = Int64.Parse(workspace.getWorkSpaceID());
            GetCustomFieldDefinitionRequest request = new GetCustomFieldDefinitionRequest();
            
            // The IncludeInUse flag is set only when the ClientName configuration value equals the
            // literal "ILC-WSB"; any other value leaves the request's default.
            if (BusinessConfiguration.GetConfigurationValue("ClientName") == "ILC-WSB")
            {
                request.IncludeInUse = true;
            }
            request.getCustomFieldDefinitions(requestPro);
            GetCustomFieldDefinitionResponse response = m_communicator.Invoke(request) as GetCustomFieldDefinitionResponse;

            List<CustomField> fieldDefinitonList = new List<CustomField>();

            var code = string.Empty;
            var subCode = string.Empty;

            if (response != null && response.getFieldDefinitionsResponse != null && response.getFieldDefinitionsResponse.FieldDefinitions != null)
            {
                if (response.getFieldDefinitionsResponse.FieldDefinitions.Length > 0)
                {
                    int totalFieldDefinitions = response.getFieldDefinitionsResponse.FieldDefinitions.Length;
                    Response.SerializedResponseObject.FieldDefinition[] fieldDefinitions = response.getFieldDefinitionsResponse.FieldDefinitions;
                    for (int i = 0; i < totalFieldDefinitions; i++)
                    {
                        // Each server definition is turned into a CustomField tied to this
                        // workspace; the per-field mapping lives in
                        // CommunicationHelper.CreateCustomField.
                        CustomField tag = CommunicationHelper.CreateCustomField(fieldDefinitions[i], workspace);
                        fieldDefinitonList.Add(tag);
                    }
                }
            }
            else if (response != null && response.failureResponse != null)
            {
                WSBCommunicationException wsb = new WSBCommunicationException(response.failureResponse.m_status.message);
                code = response.failureResponse.m_status.code;
                subCode = response.failureResponse.m_status.subcode;
                wsb.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ILC);
                ILCException.HandleException(wsb);
            }

            // A failure reply was reported through HandleException above but not thrown, so an
            // empty list here may mean either no fields or a failed request.
            return fieldDefinitonList;
        }
        /// <summary>
        /// Returns one TagDefinition per tag set in the reply's collection, in server order. A
        /// failure is reported but not thrown, and an empty list is returned then.
        /// </summary>
        public List<TagDefinition> GetTagDefinitions(AbstractWorkspace workspace)
        {
            CommonUtilities.ValidateParameter("GetTagDefinitions", workspace);
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }

            requestPro.WorkspaceId = Int64.Parse(workspace.getWorkSpaceID());
            GetTagDefinitionRequest request = new GetTagDefinitionRequest();
            request.getTagDefinitions(requestPro);
            GetTagDefinitionResponse response = m_communicator.Invoke(request) as GetTagDefinitionResponse;

            List<TagDefinition> tagDefinitonList = new List<TagDefinition>();

            var code = string.Empty;
            var subCode = string.Empty;

            // Tag sets sit one level deeper, under Collection, so both Collection and TagSets must
            // be present before the loop runs.
            if (response != null && response.tagDefinitionsResponse != null && response.tagDefinitionsResponse.Collection != null && response.tagDefinitionsResponse.Collection.TagSets != null)
            {
                if (response.tagDefinitionsResponse.Collection.TagSets.Length > 0)
                {
                    int totalTagSet = response.tagDefinitionsResponse.Collection.TagSets.Length;
                    Response.SerializedResponseObject.TagSetResponse[] tagSets = response.tagDefinitionsResponse.Collection.TagSets;
                    for (int i = 0; i < totalTagSet; i++)
                    {
                        // Each tag keeps its collection ID, leaf flag, name and tag-set ID along
                        // with the owning workspace.
                        TagDefinition tag = CommunicationHelper.CreateTag(
                                                    tagSets[i].CollectionId,
                                                    tagSets[i].IsLeaf,
                                                    tagSets[i].Name,                                                    
                                                    tagSets[i].TagSetId,
                                                    workspace);
                        tagDefinitonList.Add(tag);
                    }
                }
            }
            else if (response != null && response.failureResponse != null)
            {
                WSBCommunicationException wsb = new WSBCommunicationException(response.failureResponse.m_status.message);
                code = response.failureResponse.m_status.code;
                subCode = response.failureResponse.m_status.subcode;
                wsb.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ILC);
                ILCException.HandleException(wsb);
            }

            return tagDefinitonList;
        }

        /// <summary>
        /// Asks the server to delete the workspace's custom field definitions and reports the
        /// outcome in a ServerReport. A failure is thrown after being handed to HandleException.
        /// </summary>
        public ServerReport DeleteAllCustomFieldDefinitions(AbstractWorkspace workspace)
        {
            CommonUtilities.ValidateParameter("DeleteCustomFieldDefinitions", workspace);
            ServerReport serverReport = new ServerReport();
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }

            // Xml is cleared because requestPro is shared; an XML payload left by an earlier
            // update call would otherwise go out with the delete request.
            requestPro.Xml = string.Empty;
            requestPro.WorkspaceId = Int64.Parse(workspace.getWorkSpaceID());
            DeleteCustomFieldDefinitionRequest request = new DeleteCustomFieldDefinitionRequest();
            request.deleteCustomFieldDefinitionRequest(requestPro);
            DeleteCustomFieldDefinitionResponse response = m_communicator.Invoke(request) as DeleteCustomFieldDefinitionResponse;

            string code = string.Empty;
            string subCode = string.Empty;
            // A failure reply is checked first and thrown, so the status branch below only sees
            // replies without failureResponse.
            if (response != null && response.failureResponse != null)
            {
                WSBCommunicationException wsb = new WSBCommunicationException(response.failureResponse.m_status.message);
                code = response.failureResponse.m_status.code;
                subCode = response.failureResponse.m_status.subcode;
                wsb.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ILC);
                ILCException.HandleException(wsb);
                throw wsb;
            }

            else if (response != null && response.deleteCustomFieldDefinitionResponse != null && response.deleteCustomFieldDefinitionResponse.Status != null)
            {
                // Complete means the server answered with a status; the status's own code,
                // subcode, error ID and message are copied so the caller can still tell success
                // from a server-side error.
                serverReport.CommandStatus = SyncCommandStatus.Complete;
                serverReport.Code = response.deleteCustomFieldDefinitionResponse.Status.code;
                serverReport.SubCode = response.deleteCustomFieldDefinitionResponse.Status.subCode;
                serverReport.ErrorCode = response.deleteCustomFieldDefinitionResponse.Status.errorId;
                serverReport.Message = response.deleteCustomFieldDefinitionResponse.Status.message;
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.deleteCustomFieldDefinitionResponse.Status.code, response.deleteCustomFieldDefinitionResponse.Status.subCode, ErrorCodeDestination.ILC);
            }
            else
            {
                // NO_WORK covers a null reply, a reply of another type, or one without a status.
                serverReport.CommandStatus = SyncCommandStatus.NO_WORK;
            }
            // EndTime is stamped on both the Complete and NO_WORK paths.
            serverReport.EndTime = DateTime.Now;
            return serverReport;
        }

        /// <summary>
        /// Sends only the workspace's changed custom field definitions and merges the server's
        /// reply back into the local fields. It returns null when no field reported a change, a
        /// ServerReport otherwise, and throws on a failure reply.
        /// </summary>
        public ServerReport UpdateCustomFieldDefinitions(AbstractWorkspace workspace)
        {
            CommonUtilities.ValidateParameter("UpdateCustomFieldDefinitions", workspace);
            ServerReport serverReport = new ServerReport();
            
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            requestPro.WorkspaceId = Int64.Parse(workspace.getWorkSpaceID());
            UpdateCustomFieldDefinitionRequest request = new UpdateCustomFieldDefinitionRequest();
            CustomFieldDefinitionRequest customFieldDefintion = new CustomFieldDefinitionRequest();
            customFieldDefintion.FieldDefinitionList = new FieldDefinitionRequestList();
            List<FieldDefinitionRequest> fieldList = new List<FieldDefinitionRequest>();
            bool isUpdated;
            // CommunicationHelper decides per field whether it changed through the isUpdated out
            // value. Only changed fields are collected, so two changed fields out of ten give a
            // request of two entries.
            foreach (CustomField field in workspace.FieldDefinitions)
            {
                isUpdated = false;
                // isUpdated is reset to false before each call so that a value from the previous
                // field cannot carry over.
                FieldDefinitionRequest fieldRequest = CommunicationHelper.UpdateFieldDefinitionRequest(field, out isUpdated);
                if (isUpdated)
                {
                    fieldList.Add(fieldRequest);
                }
            }
            // The array is assigned before the count check, but it is serialized and sent only
            // when it has entries.
            customFieldDefintion.FieldDefinitionList.fields = fieldList.ToArray();

            // Serializing into requestPro.Xml leaves that payload on the shared requestPro after
            // this call returns.
            if (fieldList.Count > 0)
            {
                string customFieldDefinitionXml = SerializeToXml(customFieldDefintion, typeof(CustomFieldDefinitionRequest));
                requestPro.Xml = customFieldDefinitionXml;
                request.UpdateCustomFieldDefinition(requestPro);
                // The update reply is read as a GetCustomFieldDefinitionResponse, whose
                // getFieldDefinitionsResponse holds both the status and the saved definitions.
                GetCustomFieldDefinitionResponse response = m_communicator.Invoke(request) as GetCustomFieldDefinitionResponse;

                string code = string.Empty;
                string subCode = string.Empty;
                if (response != null && response.failureResponse != null)
                {
                    // Status code "400" with subcode "4-17-18" is turned into a
                    // PermissionException rather than the general communication exception; both
                    // kinds are reported and then thrown.
                    if (response.failureResponse.m_status.code == "400" &&
                        response.failureResponse.m_status.subcode == "4-17-18")
                    {
                        PermissionException ex = new PermissionException(response.failureResponse.m_status.message);
                        code = response.failureResponse.m_status.code;
                        subCode = response.failureResponse.m_status.subcode;
                        ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ILC);
                        ILCException.HandleException(ex);
                        throw ex;
                    }

                    // Every other failure is raised as WSBCommunicationException with the
                    // converted error code.
                    WSBCommunicationException wsb = new WSBCommunicationException(response.failureResponse.m_status.message);
                    code = response.failureResponse.m_status.code;
                    subCode = response.failureResponse.m_status.subcode;
                    wsb.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.ILC);
                    ILCException.HandleException(wsb);
                    throw wsb;
                }

                else if (response != null && response.getFieldDefinitionsResponse != null && response.getFieldDefinitionsResponse.Status != null)
                {

                    // The status fields are copied into the report before the OK check, so a
                    // non-OK status still produces a Complete report carrying its code and
                    // message.
                    serverReport.CommandStatus = SyncCommandStatus.Complete;
                    serverReport.Code = response.getFieldDefinitionsResponse.Status.code;
                    serverReport.SubCode = response.getFieldDefinitionsResponse.Status.subCode;
                    serverReport.ErrorCode = response.getFieldDefinitionsResponse.Status.errorId;
                    serverReport.Message = response.getFieldDefinitionsResponse.Status.message;
                    serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.getFieldDefinitionsResponse.Status.code, response.getFieldDefinitionsResponse.Status.subCode, ErrorCodeDestination.ILC);


                    // The status code string must parse as a 32-bit integer; Int32.Parse throws
                    // otherwise. Local fields are merged and their change flags reset only when
                    // the code maps to Ok, so on any other status the changes stay flagged and are
                    // sent again next time.
                    if (HttpStatusCodeParser.ResponseStatus(Int32.Parse(response.getFieldDefinitionsResponse.Status.code)) == Lanvivio.Common.Utilities.ILHttpStatusCode.Ok)
                    {
                        // The nested loops compare every local field with every returned
                        // definition. A local field whose label and type match several server
                        // entries is updated from each match, the last one applied last.
                        foreach (Lanvivio.Platform.ObjectImpl.CustomField ilcField in workspace.FieldDefinitions)
                        {
                            foreach(Response.SerializedResponseObject.FieldDefinition arcField in response.getFieldDefinitionsResponse.FieldDefinitions)
                            {
                                // Labels are matched case-insensitively and ignoring surrounding
                                // spaces, so local "Due Date " matches server "due date". The data
                                // types must also agree, so a relabelled field of another type is
                                // not merged.
                                if (ilcField.Label.ToLower().Trim().Equals(arcField.Label.ToLower().Trim()) && CommunicationHelper.IsCustomFieldDataTypeSame(ilcField.FieldType, arcField.CustomFieldType))
                                {
                                    CommunicationHelper.UpdateFieldDefinitionResponse(ilcField, arcField);
                                }
                            }
                        }

                        // Change flags are reset once the server's reply has been merged.
                        workspace.ResetUpdatedCustomFields();
                    }
                }
                else
                {
                    serverReport.CommandStatus = SyncCommandStatus.NO_WORK;
                }
            }
            else
            {
                // With nothing changed no request is sent, and null is returned instead of a
                // report, so callers must check for null before reading a report.
                return null;
            }
            // EndTime is stamped and the log line written only for calls that sent a request.
            serverReport.EndTime = DateTime.Now;
            logInfo("End of update custom field definitions comm.");
            return serverReport;
        }

    }
}
