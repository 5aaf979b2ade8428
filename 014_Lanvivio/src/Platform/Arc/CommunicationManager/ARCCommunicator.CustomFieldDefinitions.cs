/*
 * Wraps the server calls for workspace entry, resource bundles, user identity and profile, and the
 * business processes, custom field definitions and tag definitions of a workspace. Each method
 * builds a request object and a RequestProperty, often the shared requestPro field whose
 * WorkspaceId is overwritten from the workspace on every call. It sends the request through
 * m_communicator.Invoke and casts the returned ARCResponse to the expected response type. Success
 * payloads are mapped into platform objects through CommunicationHelper or copied onto the
 * caller's User. Failures become an exception whose ErrorCode is ConvertWSBErrorCode applied to
 * the server code and subcode, handed to ILCException.HandleException and, in GetUserData and the
 * delete and update methods, thrown as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Common.Utilities;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Logging.ILCFileLogService;

using Intra = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Request = Lanvivio.Platform.Arc.CommunicationManager.Request;
using Response = Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.ObjectImpl.Tags;
using Lanvivio.Platform.ObjectImpl.BusinessProcesses;
using FaspManager;
using IOFile = System.IO.File;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.CAS;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.AccessManager;
using System.Security.Principal;
using Lanvivio.Common.BusinessObject.Support;
using Lanvivio.Common.Enums;
using Lanvivio.Common.Enums.QB;
using Lanvivio.Workspace.Caching;
using System.Diagnostics;



namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
	#region Authentication

        /// <summary>
        /// Asks the server which step the user must complete to enter workspaceId, and records the
        /// answer on user rather than returning it: WorkspaceEntryState, the challenge question
        /// key, the attempt count, the mobile numbers and the email. The one-time password and the
        /// challenge answer are passed straight through, so the same call serves both the first
        /// probe and each follow-up step. Every exception is caught inside the method and sets the
        /// state to Block, so callers learn of failures only through user.
        /// </summary>
        public void GetWorkspaceEntry(string workspaceId, Lanvivio.Platform.ObjectImpl.User user, string oneTimePassword, string challengeAnswer, string mobileNumber)
        {
            try
            {
                ARCResponse response;
                Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.WorkspaceEntryRequest workspaceEntryRequest = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.WorkspaceEntryRequest();
                // The splash flag is sent as "T" on every call; the method has no parameter that
                // could send another value.
                workspaceEntryRequest.AcceptSplash = "T";
                workspaceEntryRequest.Answer = challengeAnswer;
                workspaceEntryRequest.OneTimePassword = oneTimePassword;
                
                if (!string.IsNullOrEmpty(mobileNumber) && mobileNumber.Contains('@'))
                {
                    workspaceEntryRequest.Email = mobileNumber;
                }
                else
                {
                    workspaceEntryRequest.MobileNumber = mobileNumber;
                }

                // The fingerprint is read from the global context, not from the user argument, so
                // Context.currentContext.User must be set before this call. Otherwise the property
                // access throws, and the catch below sets the state to Block.
                workspaceEntryRequest.Fingerprint = Context.currentContext.User.FingerPrint;

                string xMLUpdate = SerializeToXml(workspaceEntryRequest, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.WorkspaceEntryRequest));

                RequestProperty propertiesRequest = new RequestProperty();
                // The request body is the serialized entry request, trimmed so that surrounding
                // whitespace from the serializer is not sent.
                propertiesRequest.Xml = xMLUpdate.Trim();

                Lanvivio.Communicator.ARC.Request.GetWorkspaceEntryRequest getWorkspaceEntryRequest = new Lanvivio.Communicator.ARC.Request.GetWorkspaceEntryRequest(workspaceId, propertiesRequest);
                response = m_communicator.Invoke(getWorkspaceEntryRequest);

                if (response.failureResponse == null)
                {
                    Lanvivio.Platform.Arc.CommunicationManager.Response.WorkspaceEntryDataResponse workspaceEntryDataResponse = response as Lanvivio.Platform.Arc.CommunicationManager.Response.WorkspaceEntryDataResponse;
                    // Each State string maps to one WorkspaceEntryResponse value. A state not
                    // listed here leaves user.WorkspaceEntryState as it was, but the fields below
                    // are still copied.
                    if (workspaceEntryDataResponse.getWorkspaceEntryResponse.State == "SECURITY_QUESTION")
                    {
                        user.WorkspaceEntryState = Lanvivio.Common.Utilities.WorkspaceEntryResponse.SecurityQuestion;
                    }
                    else if (workspaceEntryDataResponse.getWorkspaceEntryResponse.State == "ONE_TIME_PASSWORD")
                    {
                        user.WorkspaceEntryState = Lanvivio.Common.Utilities.WorkspaceEntryResponse.OneTimePassword;
                    }
                    else if (workspaceEntryDataResponse.getWorkspaceEntryResponse.State == "OFFLINE")
                    {
                        user.WorkspaceEntryState = Lanvivio.Common.Utilities.WorkspaceEntryResponse.Offline;
                    }
                    else if (workspaceEntryDataResponse.getWorkspaceEntryResponse.State == "BLOCK")
                    {
                        user.WorkspaceEntryState = Lanvivio.Common.Utilities.WorkspaceEntryResponse.Block;
                    }
                    else if (workspaceEntryDataResponse.getWorkspaceEntryResponse.State == "ACCEPT_SPLASH")
                    {
                        user.WorkspaceEntryState = Lanvivio.Common.Utilities.WorkspaceEntryResponse.Splash;
                    }
                    else if (workspaceEntryDataResponse.getWorkspaceEntryResponse.State == "ALLOW")
                    {
                        user.WorkspaceEntryState = Lanvivio.Common.Utilities.WorkspaceEntryResponse.Allow;
                    }
                    else if (workspaceEntryDataResponse.getWorkspaceEntryResponse.State == "OTP_DELIVERY_OPTION")
                    {
                        user.WorkspaceEntryState = Lanvivio.Common.Utilities.WorkspaceEntryResponse.OneTimePasswordDelivery;
                    }             
                    // These four values are copied for every successful response, whatever the
                    // state, and replace whatever user held with what this response carries.
                    user.ChallengeQuestion = workspaceEntryDataResponse.getWorkspaceEntryResponse.SecurityQuestionKey;
                    user.NumOfAttempts = workspaceEntryDataResponse.getWorkspaceEntryResponse.NumOfAttempts;
                    user.MobileNummbers = workspaceEntryDataResponse.getWorkspaceEntryResponse.MobileNumbers;
                    user.Email = workspaceEntryDataResponse.getWorkspaceEntryResponse.Email;
                }
                // SARA-54331 Error handling in Toolbar to authenticate the user with workspace
                else if (response.failureResponse != null && response.failureResponse.errors != null && response.failureResponse.errors.Length > 0)
                {
                    // Only the first error in the list is examined; any later errors are ignored.
                    string subCode = string.Empty;
                    string errorCode = string.Empty;
                    errorCode = response.failureResponse.errors[0].code;
                    subCode = response.failureResponse.errors[0].subcode;
                    //400.32-6 - Valid user who has not downloaded the fingerprint.
                    if (errorCode == "400" && subCode == "32-6")
                    {
                        // This code and subcode pair gets its own state, TriggerLaunchApplication,
                        // instead of Block. ErrorCode is still filled with the converted code so
                        // the caller can show it.
                        user.WorkspaceEntryState = Lanvivio.Common.Utilities.WorkspaceEntryResponse.TriggerLaunchApplication;
                        user.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.SelfErrorCode);
                    }
                    //Just for log in any error - Reload the page and display error.
                    else if (!string.IsNullOrEmpty(errorCode))
                    {
                        // Any other error with a non-empty code blocks entry. An error whose code
                        // is empty leaves the state and ErrorCode untouched.
                        user.WorkspaceEntryState = Lanvivio.Common.Utilities.WorkspaceEntryResponse.Block;
                        user.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.SelfErrorCode);
                    }
                }


            }
            catch (Exception e)
            {
                // A session expiry gets a fixed ErrorCode string so callers can tell it apart from
                // other failures. Every exception, this one included, then sets the state to
                // Block.
                if (e is SessionExpiredException) // SARA-53159
                {
                    user.ErrorCode = "SessionExpiredException";
                }

                user.WorkspaceEntryState = Lanvivio.Common.Utilities.WorkspaceEntryResponse.Block;
                // The exception goes to the shared handler and is not rethrown here, so the caller
                // sees the outcome only through user.
                ILCException.HandleException(e);
            }
        }

        #endregion

        /// <summary>
        /// Downloads a named resource bundle for a locale and returns it as a dictionary whose keys
        /// are all lower-cased, so lookups must use lower-case keys. A failure response is reported
        /// and an empty dictionary is returned. A successful reply without Properties or Items also
        /// yields an empty dictionary.
        /// </summary>
        public Dictionary<string, string> GetResourceBundle(string bundleName, string locale)
        {
            string errorCode = string.Empty;
            string subCode = string.Empty;

            Dictionary<string, string> resourceStringsList = new Dictionary<string, string>();

            ARCResponse getResourceBundleResponse = null;

            // A fresh, empty RequestProperty is used here instead of the shared requestPro, so
            // this call neither reads nor changes the workspace id that other methods set.
            RequestProperty requestProperties = new RequestProperty();
            Request.GetResourceBundleRequest getResourceBundleRequest =
                new Request.GetResourceBundleRequest(bundleName, locale,
                                       requestProperties);

            getResourceBundleResponse = m_communicator.Invoke(getResourceBundleRequest);

            // Only a reply without failureResponse is read. The as-cast and the null checks below
            // turn a reply of another type, or one without Properties, into an empty dictionary.
            if (getResourceBundleResponse.failureResponse == null)
            {
                Lanvivio.Platform.Arc.CommunicationManager.Response.ResourceBundleResponse resourceBundleResponse =
                    (getResourceBundleResponse as Lanvivio.Platform.Arc.CommunicationManager.Response.ResourceBundleResponse);

                if (resourceBundleResponse != null && resourceBundleResponse.getResourceBundleResponse != null
                    && resourceBundleResponse.getResourceBundleResponse.Properties != null)
                {
                    if (resourceBundleResponse.getResourceBundleResponse.Properties.Items != null)
                    {
                        foreach (Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.ResourceBundleItem bundleItem in resourceBundleResponse.getResourceBundleResponse.Properties.Items)
                        {
                            // Dictionary.Add throws ArgumentException on a repeated key. After
                            // lower-casing, keys such as "Title" and "TITLE" count as the same
                            // key, and no check is made before adding.
                            resourceStringsList.Add(bundleItem.Key.ToLower(), bundleItem.Value);
                        }
                    }
                }
            }
            else
            {
                if (getResourceBundleResponse != null && getResourceBundleResponse.failureResponse != null)
                {
                    // The exception is built only to carry the server message and the converted
                    // ErrorCode into HandleException; it is not thrown here.
                    WSBCommunicationException checkError = new WSBCommunicationException(getResourceBundleResponse.failureResponse.m_status.message);
                    errorCode = getResourceBundleResponse.failureResponse.m_status.code;
                    subCode = getResourceBundleResponse.failureResponse.m_status.subcode;
                    checkError.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.SelfErrorCode);
                    ILCException.HandleException(checkError);
                }
            }

            return resourceStringsList;
        }

        /// <summary>
        /// This function gets the User Data from the server. The user data is based on the
        /// workspace from whom the id is required.
        /// This function calls two methods. First it calls a method to get the user id from the 
        /// server and based on the user id, it calls another method to get the user profile data.
        /// </summary>
        /// <returns>It returns a User Object.</returns>
        public WorkspaceUserDetails GetUserData(string emailId)
        {
            // Invoking the 'get user id' command to retrieve user ID for Notification Settings.
            WorkspaceUserDetails workspaceUserDetails = null;

            // Makes two calls in sequence: the first fetches the authenticated user id, and the
            // second fetches the profile for that id. If the first call yields neither an id nor a
            // failure with a message, the second call is skipped and the method returns null.
            string userId = string.Empty;
            Request.GetUserIdRequest userIdRequest = new Request.GetUserIdRequest();

            // To support proxy for web service calls
            if (!((Context.currentContext != null)
                  && (Context.currentContext.Proxy != null)))
            {
                ProxyTestUtility.ProxyInfo proxyInfo = new ProxyTestUtility.ProxyInfo();
             System.Net.WebProxy currentProxy = proxyInfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL),
                                  BusinessConfiguration.GetProxySettingConfigValue(PROXYIP),
                                  BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE),
                                  BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE),
                                  string.Empty,
                                  string.Empty);

                WProxy proxy = new WProxy();
                proxy.CurrentProxy = currentProxy;
             // Only the resolved WebProxy is taken from the WProxy wrapper and placed on the
             // request.
             userIdRequest.Proxy = proxy.CurrentProxy;
            }

            RequestProperty properties = new RequestProperty();
            userIdRequest.getUserIdRequest(properties);

            Lanvivio.Platform.Arc.CommunicationManager.Response.GetUserIdResponse userIdResp
                = m_communicator.Invoke(userIdRequest) as Lanvivio.Platform.Arc.CommunicationManager.Response.GetUserIdResponse;

            // Success is recognised by the presence of AuthenticatedUserId, not by the absence of
            // failureResponse.
            if (userIdResp != null
                && userIdResp.m_UserIdResponce != null
                && userIdResp.m_UserIdResponce.AuthenticatedUserId != null)
            {
                userId = userIdResp.m_UserIdResponce.AuthenticatedUserId.UserId;
            }
            else if(userIdResp != null && userIdResp.failureResponse != null &&
                                    userIdResp.failureResponse.m_status != null && !String.IsNullOrEmpty(userIdResp.failureResponse.m_status.message)) // SARA-48698
            {
                WSBCommunicationException checkError = new WSBCommunicationException(userIdResp.failureResponse.m_status.message);
                string errorCode = userIdResp.failureResponse.m_status.code;
                string subCode = userIdResp.failureResponse.m_status.subcode;
                checkError.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.SelfErrorCode);
                ILCException.HandleException(checkError);
                throw checkError;
            }

            // Invoking the 'get user profile' command to retrieve user profile details.
            if (!string.IsNullOrEmpty(userId))
            {
                ARCResponse response = null;

                Lanvivio.Communicator.ARC.Request.GetUserProfileData command = new Lanvivio.Communicator.ARC.Request.GetUserProfileData();
                command.UserId = userId;
                // The id is set on the command before getUserProfileData() is called, in the same
                // order SetUserProfileData uses.
                command.getUserProfileData();

                response = m_communicator.Invoke(command);

                // A failure response on the profile call is not reported, and the method returns
                // null.
                if (response.failureResponse == null)
                {
                    Lanvivio.Platform.Arc.CommunicationManager.Response.GetUserProfileResponse userProfileResponse =
                        response as Lanvivio.Platform.Arc.CommunicationManager.Response.GetUserProfileResponse;

                    // Details are built only when the list has a first profile and that profile
                    // has a UserLocale; otherwise null is returned. Profiles after the first are
                    // not read.
                    if (userProfileResponse != null && userProfileResponse.m_UserProfileResponse != null && userProfileResponse.m_UserProfileResponse.UserProfiles != null &&
                            userProfileResponse.m_UserProfileResponse.UserProfiles.UserProfileList != null && userProfileResponse.m_UserProfileResponse.UserProfiles.UserProfileList.Length > 0)
                    {

                        Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.UserProfile userProfile = userProfileResponse.m_UserProfileResponse.UserProfiles.UserProfileList[0];
                        if (userProfile != null && userProfile.UserLocale != null)
                        {
                            workspaceUserDetails = new WorkspaceUserDetails();

                            workspaceUserDetails.UserID = userProfile.UserId;
                            workspaceUserDetails.EmailId = userProfile.EmailId;
                            workspaceUserDetails.FirstName = userProfile.FirstName;
                            workspaceUserDetails.LastName = userProfile.LastName;
                        }
                    }
                }
            }

            return workspaceUserDetails;

        }

        /// <summary>
        /// Method to set the language for a given user and workspace.
        /// It uses the get user profile data to get the user profile details.
        /// </summary>

        public void SetUserProfileData(User user)
        {
            // Fetches the profile for the user's id and copies its locale, time zone and
            // organization onto the same User object. A null user returns at once. Any exception
            // is caught and passed to HandleException, so a failed call leaves user as it was
            // before the failing step and does not signal the caller.
            try
            {
                if (!(user != null))
                {
                    return;
                }

                ARCResponse response = null;

                Lanvivio.Communicator.ARC.Request.GetUserProfileData command = new Lanvivio.Communicator.ARC.Request.GetUserProfileData();
                command.UserId = user.getUserID();
                command.getUserProfileData();

                response = m_communicator.Invoke(command);



                // When failureResponse is set, no branch runs: nothing is reported and user keeps
                // its earlier values.
                if (response.failureResponse == null)
                {
                    Lanvivio.Platform.Arc.CommunicationManager.Response.GetUserProfileResponse userProfileResponse =
                        response as Lanvivio.Platform.Arc.CommunicationManager.Response.GetUserProfileResponse;

                    if (userProfileResponse != null && userProfileResponse.m_UserProfileResponse != null && userProfileResponse.m_UserProfileResponse.UserProfiles != null &&
                            userProfileResponse.m_UserProfileResponse.UserProfiles.UserProfileList != null && userProfileResponse.m_UserProfileResponse.UserProfiles.UserProfileList.Length > 0)
                    {

                        Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.UserProfile userProfile = userProfileResponse.m_UserProfileResponse.UserProfiles.UserProfileList[0];
                        if (userProfile != null)
                        {
                            if (userProfile.UserLocale != null)
                            {
                                // Builds a tag from language and country. "en" with "US" gives
                                // "en-US", "en" alone gives "en-", "US" alone gives "US", and two
                                // empty parts give an empty string, which still overwrites
                                // LanguagePreference.
                                string userLanguageLocale = string.Empty;

                                if (!string.IsNullOrEmpty(userProfile.UserLocale.Language))
                                {
                                    userLanguageLocale = userProfile.UserLocale.Language;
                                }

                                if (!string.IsNullOrEmpty(userLanguageLocale))
                                {
                                    userLanguageLocale += "-";
                                }

                                if (!string.IsNullOrEmpty(userProfile.UserLocale.Country))
                                {
                                    userLanguageLocale += userProfile.UserLocale.Country;
                                }

                                user.LanguagePreference = userLanguageLocale;
                            }

                            // The time zone is copied only when it is non-empty, whereas
                            // OrganizationId below is copied whatever its value, null included.
                            if (!string.IsNullOrEmpty(userProfile.TimeZone))
                            {
                                user.TimeZone = userProfile.TimeZone;
                            }

                            user.OrganizationId = userProfile.OrganizationId;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Lists the business processes of a workspace, turning each server entry into a
        /// BusinessProcess through CommunicationHelper with the workspace attached. The success
        /// payload is checked first. The failure branch runs only when that payload is missing, and
        /// it reports without throwing, so the caller then gets an empty list. A null or
        /// differently typed reply also gives an empty list.
        /// </summary>
        public List<BusinessProcess> GetBusinessProcesses(AbstractWorkspace workspace)
        {
            CommonUtilities.ValidateParameter("GetBusinessProcesses", workspace);

            // requestPro is a field shared with the other workspace methods in this class. It is
            // created on first use, and its WorkspaceId is overwritten on every call.
            if ((requestPro == null))
            {
                requestPro = new RequestProperty();
            }

            // long.Parse throws FormatException for a non-numeric id and OverflowException for a
            // value outside the range of long. ValidateParameter above has already checked the
            // workspace argument itself.
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            Request.GetBusinessProcessesRequest command = new Request.GetBusinessProcessesRequest();
            command.GetBusinessProcesses(requestPro);

            Lanvivio.Platform.Arc.CommunicationManager.Response.GetBusinessProcessesResponse routingGetBusinessProcessResponse =
                m_communicator.Invoke(command) as Lanvivio.Platform.Arc.CommunicationManager.Response.GetBusinessProcessesResponse;

            // The list is created before any check, so every path that does not throw returns a
            // list, never null.
            List<BusinessProcess> businessProcesses = new List<BusinessProcess>();
            string errorCode = string.Empty;
            string subCode = string.Empty;

            //904493291.7 - Null check on success response object and it's property.
            if (routingGetBusinessProcessResponse != null && routingGetBusinessProcessResponse.getBusinessProcessListResponse != null &&
                routingGetBusinessProcessResponse.getBusinessProcessListResponse.BusinessProcesses != null)
            {
                if (routingGetBusinessProcessResponse.getBusinessProcessListResponse.BusinessProcesses.Length > 0)
                {
                    int routingGetBusinessProcessesCount = routingGetBusinessProcessResponse.getBusinessProcessListResponse.BusinessProcesses.Length;
                    Intra.BusinessProcessResponse[] routingGetBusinessProcessResponseArray = routingGetBusinessProcessResponse.getBusinessProcessListResponse.BusinessProcesses;
                    // Entries are read from the array by index, and each entry's fields are passed
                    // to CreateBusinessProcess one by one, in order.
                    for (int condition = 0; condition < routingGetBusinessProcessesCount; condition++)
                    {
                        BusinessProcess businessProcess = CommunicationHelper.CreateBusinessProcess(routingGetBusinessProcessResponseArray[condition].ProcessId,
                            routingGetBusinessProcessResponseArray[condition].ProcessName, routingGetBusinessProcessResponseArray[condition].Description,
                            routingGetBusinessProcessResponseArray[condition].Status, routingGetBusinessProcessResponseArray[condition].WorkspaceId,
                            routingGetBusinessProcessResponseArray[condition].WorkspaceName, routingGetBusinessProcessResponseArray[condition].ReleaseVersion,
                            routingGetBusinessProcessResponseArray[condition].Actions, routingGetBusinessProcessResponseArray[condition].ProcessNodes, workspace);
                        businessProcesses.Add(businessProcess);
                    }
                }
            }
            else if (routingGetBusinessProcessResponse != null && routingGetBusinessProcessResponse.failureResponse != null)
            {
                // The error is wrapped with its message and converted code for HandleException
                // only. It is not thrown, so the caller receives the empty list created above.
                WSBCommunicationException checkError = new WSBCommunicationException(routingGetBusinessProcessResponse.failureResponse.m_status.message);
                errorCode = routingGetBusinessProcessResponse.failureResponse.m_status.code;
                subCode = routingGetBusinessProcessResponse.failureResponse.m_status.subcode;
                checkError.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.SelfErrorCode);
                ILCException.HandleException(checkError);
            }//END 904493291.7
            return businessProcesses;
        }

        /// <summary>
        /// Reads the custom field definitions of a workspace and maps each one with
        /// CreateCustomField. It follows the same request, null-check and report pattern as
        /// GetBusinessProcesses: a failure or a missing payload returns an empty list.
        /// </summary>
        public List<CustomField> GetCustomFieldDefinitions(AbstractWorkspace workspace)
        {
            CommonUtilities.ValidateParameter("GetCustomFieldDefinitions", workspace);

            if ((requestPro == null))
            {
                requestPro = new RequestProperty();
            }

            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            Request.GetCustomFieldDefinitionRequest command = new Request.GetCustomFieldDefinitionRequest();
            // IncludeInUse is set only when the ClientName configuration value equals the literal
            // compared here, using an exact, case-sensitive comparison. Other clients send the
            // request without the flag.
            if(BusinessConfiguration.GetConfigurationValue("ClientName") == "ILC-WSB") // fix for SARA-40956
            {
                command.IncludeInUse = true;
            }
            command.getCustomFieldDefinitions(requestPro);

            Lanvivio.Platform.Arc.CommunicationManager.Response.GetCustomFieldDefinitionResponse getCustomFieldDefinitionResponse =
                m_communicator.Invoke(command) as Lanvivio.Platform.Arc.CommunicationManager.Response.GetCustomFieldDefinitionResponse;

            List<CustomField> customFields = new List<CustomField>();
            string errorCode = string.Empty;
            string subCode = string.Empty;

            //904493291.7 - Null check on success response object and it's property.
            if (getCustomFieldDefinitionResponse != null && getCustomFieldDefinitionResponse.getFieldDefinitionsResponse != null &&
                getCustomFieldDefinitionResponse.getFieldDefinitionsResponse.FieldDefinitions != null)
            {
                // Process response
                if (getCustomFieldDefinitionResponse.getFieldDefinitionsResponse.FieldDefinitions.Length > 0)
                {
                    int getSearchFieldDefinitionResponseCount = getCustomFieldDefinitionResponse.getFieldDefinitionsResponse.FieldDefinitions.Length;
                    Intra.FieldDefinition[] getSearchFieldDefinitionResponseArray = getCustomFieldDefinitionResponse.getFieldDefinitionsResponse.FieldDefinitions;
                    for (int condition = 0; condition < getSearchFieldDefinitionResponseCount; condition++)
                    {
                        // Each definition is handed whole to CreateCustomField together with the
                        // workspace, unlike business processes, whose fields are passed one by
                        // one.
                        CustomField val = CommunicationHelper.CreateCustomField(getSearchFieldDefinitionResponseArray[condition], workspace);
                        customFields.Add(val);

                    }
                }
            }
            else if (getCustomFieldDefinitionResponse != null && getCustomFieldDefinitionResponse.failureResponse != null)
            {
                // As in GetBusinessProcesses, the error is reported but not thrown, and the empty
                // list is returned.
                WSBCommunicationException checkError = new WSBCommunicationException(getCustomFieldDefinitionResponse.failureResponse.m_status.message);
                errorCode = getCustomFieldDefinitionResponse.failureResponse.m_status.code;
                subCode = getCustomFieldDefinitionResponse.failureResponse.m_status.subcode;
                checkError.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.SelfErrorCode);
                ILCException.HandleException(checkError);
            }//END 904493291.7



            return customFields;
        }

        /// <summary>
        /// Reads the tag sets of a workspace's collection and maps each one to a TagDefinition from
        /// its collection id, leaf flag, name and tag set id. Collection and TagSets must both be
        /// present for anything to be mapped. In every other case a failure response, if there is
        /// one, is reported, and an empty list is returned.
        /// </summary>
        public List<TagDefinition> GetTagDefinitions(AbstractWorkspace workspace)
        {
            CommonUtilities.ValidateParameter("GetTagDefinitions", workspace);

            if ((requestPro == null))
            {
                requestPro = new RequestProperty();
            }

            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            Request.GetTagDefinitionRequest command = new Request.GetTagDefinitionRequest();
            command.getTagDefinitions(requestPro);

            Lanvivio.Platform.Arc.CommunicationManager.Response.GetTagDefinitionResponse tagDefinitionsResponse =
                m_communicator.Invoke(command) as Lanvivio.Platform.Arc.CommunicationManager.Response.GetTagDefinitionResponse;

            List<TagDefinition> tagDefinitions = new List<TagDefinition>();
            string errorCode = string.Empty;
            string subCode = string.Empty;

            //904493291.7 - Null check on success response object and it's property.
            if (tagDefinitionsResponse != null && tagDefinitionsResponse.tagDefinitionsResponse != null &&
                tagDefinitionsResponse.tagDefinitionsResponse.Collection != null && tagDefinitionsResponse.tagDefinitionsResponse.Collection.TagSets != null)
            {
                // Process response
                if (tagDefinitionsResponse.tagDefinitionsResponse.Collection.TagSets.Length > 0)
                {
                    int tagDefinitionResponseCount = tagDefinitionsResponse.tagDefinitionsResponse.Collection.TagSets.Length;
                    Intra.TagSetResponse[] tagDefinitionResponseArray = tagDefinitionsResponse.tagDefinitionsResponse.Collection.TagSets;
                    for (int condition = 0; condition < tagDefinitionResponseCount; condition++)
                    {
                        // Only these four values and the workspace reach CreateTag; any other data
                        // on the tag set is not passed on.
                        TagDefinition tagDefinition = CommunicationHelper.CreateTag(tagDefinitionResponseArray[condition].CollectionId,
                                                      tagDefinitionResponseArray[condition].IsLeaf, tagDefinitionResponseArray[condition].Name,
                                                      tagDefinitionResponseArray[condition].TagSetId, workspace);
                        tagDefinitions.Add(tagDefinition);
                    }
                }
            }
            else if (tagDefinitionsResponse != null && tagDefinitionsResponse.failureResponse != null)
            {
                // The error is reported, not thrown; the caller receives an empty list.
                WSBCommunicationException checkError = new WSBCommunicationException(tagDefinitionsResponse.failureResponse.m_status.message);
                errorCode = tagDefinitionsResponse.failureResponse.m_status.code;
                subCode = tagDefinitionsResponse.failureResponse.m_status.subcode;
                checkError.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.SelfErrorCode);
                ILCException.HandleException(checkError);
            }//END 904493291.7

            return tagDefinitions;
        }

        /// <summary>
        /// Asks the server to delete the custom field definitions of a workspace and reports the
        /// outcome as a ServerReport. A failure response is reported and thrown, so no report is
        /// returned for it. Without a failure, CommandStatus is OK when the reply carries a Status
        /// and ERROR otherwise, and EndTime is stamped in both cases.
        /// </summary>
        public ServerReport DeleteAllCustomFieldDefinitions(AbstractWorkspace workspace)
        {
            CommonUtilities.ValidateParameter("DeleteCustomFieldDefinitions", workspace);

            // The report is created up front so that both the OK and the ERROR path fill and stamp
            // the same object.
            ServerReport serverReport = new ServerReport();
            if ((requestPro == null))
            {
                requestPro = new RequestProperty();
            }

            // Xml is emptied because requestPro is shared, and UpdateCustomFieldDefinitions stores
            // a serialized field list in it.
            requestPro.Xml = string.Empty;
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            Request.DeleteCustomFieldDefinitionRequest command = new Request.DeleteCustomFieldDefinitionRequest();
            command.deleteCustomFieldDefinitionRequest(requestPro);

            Lanvivio.Platform.Arc.CommunicationManager.Response.DeleteCustomFieldDefinitionResponse deleteCustomFieldDefinitionResponse =
                m_communicator.Invoke(command) as Lanvivio.Platform.Arc.CommunicationManager.Response.DeleteCustomFieldDefinitionResponse;

            string errorCode = string.Empty;
            string subCode = string.Empty;

            //904383713.2 - Null check on success response object and it's property.
            if (deleteCustomFieldDefinitionResponse != null && deleteCustomFieldDefinitionResponse.failureResponse != null)
            {
                WSBCommunicationException checkError = new WSBCommunicationException(deleteCustomFieldDefinitionResponse.failureResponse.m_status.message);
                errorCode = deleteCustomFieldDefinitionResponse.failureResponse.m_status.code;
                subCode = deleteCustomFieldDefinitionResponse.failureResponse.m_status.subcode;
                checkError.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.SelfErrorCode);
                ILCException.HandleException(checkError);
                throw checkError;
            }	//END 904383713.2
            if (deleteCustomFieldDefinitionResponse != null && deleteCustomFieldDefinitionResponse.deleteCustomFieldDefinitionResponse != null &&
                deleteCustomFieldDefinitionResponse.deleteCustomFieldDefinitionResponse.Status != null)
            {
                // OK here means only that the reply carried a Status; the server's own result is
                // in Code and SubCode. WsbErrorCode is that same code and subcode passed through
                // ConvertWSBErrorCode.
                serverReport.CommandStatus = SyncCommandStatus.OK;
                serverReport.Code = deleteCustomFieldDefinitionResponse.deleteCustomFieldDefinitionResponse.Status.code;
                serverReport.SubCode = deleteCustomFieldDefinitionResponse.deleteCustomFieldDefinitionResponse.Status.subCode;
                serverReport.ErrorCode = deleteCustomFieldDefinitionResponse.deleteCustomFieldDefinitionResponse.Status.errorId;
                serverReport.Message = deleteCustomFieldDefinitionResponse.deleteCustomFieldDefinitionResponse.Status.message;
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(deleteCustomFieldDefinitionResponse.deleteCustomFieldDefinitionResponse.Status.code,
                                            deleteCustomFieldDefinitionResponse.deleteCustomFieldDefinitionResponse.Status.subCode, ErrorCodeDestination.SelfErrorCode);
            }
            else
            {
                // Reached when the reply is null, is of another type, or lacks a Status.
                serverReport.CommandStatus = SyncCommandStatus.ERROR;
            }
            serverReport.EndTime = DateTime.Now;

            return serverReport;
        }

        /// <summary>
        /// Sends the changed custom field definitions of a workspace to the server, then folds the
        /// server's copies back into the local fields. If no field qualifies for update, no request
        /// is sent and null is returned, with no EndTime and no log entry. Failures are thrown:
        /// code 400 with subcode 4-17-18 as a PermissionException, and anything else as a
        /// WSBCommunicationException, each reported to HandleException first.
        /// </summary>
        public ServerReport UpdateCustomFieldDefinitions(AbstractWorkspace workspace)
        {
            CommonUtilities.ValidateParameter("UpdateCustomFieldDefinitions", workspace);
            ServerReport serverReport = new ServerReport();
            if ((requestPro == null))
            {
                requestPro = new RequestProperty();
            }

            // This uses the same shared requestPro and the same id parsing as the read methods
            // above.
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            Request.UpdateCustomFieldDefinitionRequest command = new Request.UpdateCustomFieldDefinitionRequest();
            Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CustomFieldDefinitionRequest customFieldDefinitionRequest =
                new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CustomFieldDefinitionRequest();
            // The request wraps its fields in a FieldDefinitionList, whose fields array is filled
            // after the loop.
            customFieldDefinitionRequest.FieldDefinitionList = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.FieldDefinitionRequestList();
            List<Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.FieldDefinitionRequest> fieldDefinitionRequestList =
                new List<Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.FieldDefinitionRequest>();
            bool isAvailableForUpdate = false;
            // CommunicationHelper.UpdateFieldDefinitionRequest decides for each field, through its
            // out flag, whether the field goes into the request. For example, five local fields
            // with two flagged produce a request listing two entries.
            foreach (CustomField customField in workspace.FieldDefinitions)
            {
                isAvailableForUpdate = false;
                Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.FieldDefinitionRequest fieldDefinitionRequest =
                    CommunicationHelper.UpdateFieldDefinitionRequest(customField, out isAvailableForUpdate);
                if (isAvailableForUpdate)
                {
                    fieldDefinitionRequestList.Add(fieldDefinitionRequest);
                }
            }
            // The array is assigned before the count check, but the XML body is built and sent
            // only when at least one field qualifies.
            customFieldDefinitionRequest.FieldDefinitionList.fields = fieldDefinitionRequestList.ToArray();
            if (fieldDefinitionRequestList.Count > 0)
            {
                string xMLUpdate = SerializeToXml(customFieldDefinitionRequest,
                                                  typeof(
                                                      Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.
                                                          CustomFieldDefinitionRequest));
                // The serialized list stays on the shared requestPro after this call, which is why
                // DeleteAllCustomFieldDefinitions empties Xml before its own request.
                requestPro.Xml = xMLUpdate;

                command.UpdateCustomFieldDefinition(requestPro);

                // The update reply is read as a GetCustomFieldDefinitionResponse. A reply of
                // another type casts to null, skips both branches below and ends as an ERROR
                // report.
                Lanvivio.Platform.Arc.CommunicationManager.Response.GetCustomFieldDefinitionResponse customFieldDefinitionResponse =
                    m_communicator.Invoke(command) as Lanvivio.Platform.Arc.CommunicationManager.Response.GetCustomFieldDefinitionResponse;

                string errorCode = string.Empty;
                string subCode = string.Empty;

                //904383713.2 - Null check on success response object and it's property.
                if (customFieldDefinitionResponse != null && customFieldDefinitionResponse.failureResponse != null)
                {
                    // This code and subcode pair is singled out so that callers can catch
                    // PermissionException separately from other communication failures.
                    if (customFieldDefinitionResponse.failureResponse.m_status.code == "400" && customFieldDefinitionResponse.failureResponse.m_status.subcode == "4-17-18")
                    {
                        PermissionException ex = new PermissionException(customFieldDefinitionResponse.failureResponse.m_status.message);
                        errorCode = customFieldDefinitionResponse.failureResponse.m_status.code;
                        subCode = customFieldDefinitionResponse.failureResponse.m_status.subcode;
                        ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.SelfErrorCode);
                        ILCException.HandleException(ex);
                        throw ex;
                    }
                    WSBCommunicationException checkError = new WSBCommunicationException(customFieldDefinitionResponse.failureResponse.m_status.message);
                    errorCode = customFieldDefinitionResponse.failureResponse.m_status.code;
                    subCode = customFieldDefinitionResponse.failureResponse.m_status.subcode;
                    checkError.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.SelfErrorCode);
                    ILCException.HandleException(checkError);
                    throw checkError;
                }

                if (customFieldDefinitionResponse != null && customFieldDefinitionResponse.getFieldDefinitionsResponse != null &&
                    customFieldDefinitionResponse.getFieldDefinitionsResponse.Status != null)
                {
                    // As in the delete report, OK records only that a Status came back; Code and
                    // SubCode hold the server's actual result.
                    serverReport.CommandStatus = SyncCommandStatus.OK;
                    serverReport.Code = customFieldDefinitionResponse.getFieldDefinitionsResponse.Status.code;
                    serverReport.SubCode = customFieldDefinitionResponse.getFieldDefinitionsResponse.Status.subCode;
                    serverReport.ErrorCode = customFieldDefinitionResponse.getFieldDefinitionsResponse.Status.errorId;
                    serverReport.Message = customFieldDefinitionResponse.getFieldDefinitionsResponse.Status.message;
                    serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(customFieldDefinitionResponse.getFieldDefinitionsResponse.Status.code,
                                                customFieldDefinitionResponse.getFieldDefinitionsResponse.Status.subCode, ErrorCodeDestination.SelfErrorCode);

                    // Status.code is parsed with int.Parse, so a non-numeric code throws
                    // FormatException. Local fields are refreshed only when the parser classifies
                    // the code as OK.
                    if (HttpStatusCodeParser.ResponseStatus(int.Parse(customFieldDefinitionResponse.getFieldDefinitionsResponse.Status.code)) == HttpStatusCodeParser.HttpStatusCodeType.OK)
                    {
                        foreach (CustomField localCustomField in workspace.FieldDefinitions)
                        {
                            foreach (Intra.FieldDefinition apiCustomField in customFieldDefinitionResponse.getFieldDefinitionsResponse.FieldDefinitions)
                            {
                                // A local field matches a returned one when their labels agree
                                // after lower-casing and trimming and their data types are the
                                // same, so " Hello" matches "hello". Every pair is compared, so a
                                // local field that matches several returned entries is passed to
                                // UpdateFieldDefinitionResponse once for each.
                                if (localCustomField.Label.ToLower().Trim().Equals(apiCustomField.Label.ToLower().Trim()) && 
                                    CommunicationHelper.IsCustomFieldDataTypeSame(localCustomField.FieldType, apiCustomField.CustomFieldType))
                                {
                                    CommunicationHelper.UpdateFieldDefinitionResponse(localCustomField, apiCustomField);
                                }
                            }
                        }
                    }
                    // The local change markers are reset whenever the reply has a Status, even
                    // when the status code is not OK and no field was refreshed.
                    workspace.ResetUpdatedCustomFields();
                }
                else
                {
                    serverReport.CommandStatus = SyncCommandStatus.ERROR;
                }
            }
            else
            {
                return null;
            }

            // EndTime and the log line are reached only on the path that sent a request and did
            // not throw.
            serverReport.EndTime = DateTime.Now;
            logInfo("End of update custom field definitions comm.");
            return serverReport;
        }
    }

}
