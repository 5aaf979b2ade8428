/*
 * Marks user and group sync commands as failed, and reads or writes workspace and content data
 * through the shared m_communicator. The error helpers come in two shapes: list helpers put one
 * code and message on every command in a list, and per-item helpers copy the status of the
 * response entry at index i, passing its code through getCGLErrorCode. The workspace methods build
 * a request, send it with m_communicator.Invoke and copy the typed response onto the workspace;
 * getWorkspaceData loads settings first, then metadata, each only while its loaded flag is false.
 * The PDF methods fetch the next file to convert and save it through DownloadFileManager, then
 * upload the converted file or a failure reason. Both PDF methods close the response stream and
 * dispose the response in finally, whichever way they exit.
 */
using HighSpeedFileTransfer;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using System;
using System.Collections.Generic;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Puts the same error code and message on every update-group command in the list and
        /// stamps each with the current time as its end time. An empty list changes nothing.
        /// </summary>
        private static void SetUpdateGroupCommandsErrorOut(List<SyncUpdateGroupCommand> syncUpdateGroupCmds, string errorcode, string message)
        {
            foreach (var updateCmd in syncUpdateGroupCmds)
            {
                updateCmd.EndDateTime = DateTime.Now;
                updateCmd.setStatus(SyncCommandStatus.Error);
                updateCmd.ErrorReason = message;
                updateCmd.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Same as the update-group helper, but for delete-group commands: every command in the
        /// list gets the Error status, the current end time, and the shared code and message.
        /// </summary>
        private static void SetDeleteGroupCommandsErrorOut(List<SyncDeleteGroupCommand> syncDeleteGroupCmds, string errorcode, string message)
        {
            foreach (var deleteCmd in syncDeleteGroupCmds)
            {
                deleteCmd.EndDateTime = DateTime.Now;
                deleteCmd.setStatus(SyncCommandStatus.Error);
                deleteCmd.ErrorReason = message;
                deleteCmd.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Marks each update-user command in the list as failed with one shared code and message.
        /// It is used when a failure applies to the whole batch rather than to a single user entry.
        /// </summary>
        private static void SetUpdateUserCommandsErrorOut(List<SyncUpdateUserCommand> syncUpdateUserCmds, string errorcode, string message)
        {
            foreach (var updateCmd in syncUpdateUserCmds)
            {
                updateCmd.EndDateTime = DateTime.Now;
                updateCmd.setStatus(SyncCommandStatus.Error);
                updateCmd.ErrorReason = message;
                updateCmd.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Marks each delete-user command in the list as failed with the shared code and message,
        /// stamping the current time as the end time of each.
        /// </summary>
        private static void SetDeleteUserCommandsErrorOut(List<SyncDeleteUserCommand> syncDeleteUserCmds, string errorcode, string message)
        {
            foreach (var deleteCmd in syncDeleteUserCmds)
            {
                deleteCmd.EndDateTime = DateTime.Now;
                deleteCmd.setStatus(SyncCommandStatus.Error);
                deleteCmd.ErrorReason = message;
                deleteCmd.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Fails one update-user command using the entry at index i of updateUsersResponse.user.
        /// The caller must pair the command with its own response entry, and i must lie within that
        /// array.
        /// </summary>
        private static void SetUpdateUserCommandErrorOut(UsersManagerResponse usersMgrResponse, int i, SyncUpdateUserCommand updateCmd)
        {
            updateCmd.EndDateTime = DateTime.Now;
            updateCmd.setStatus(SyncCommandStatus.Error);
            updateCmd.ErrorReason = usersMgrResponse.m_userManagementResponse.updateUsersResponse.user[i].status.message;
            // The raw status code from the response is passed through getCGLErrorCode before it is
            // stored, so WSBErrorCode holds the translated code rather than the server's own
            // value.
            updateCmd.WSBErrorCode = getCGLErrorCode(usersMgrResponse.m_userManagementResponse.updateUsersResponse.user[i].status.code);
        }

        /// <summary>
        /// Fails one delete-user command from entry i of removeUsersResponse.user, taking the
        /// message as-is and translating the code through getCGLErrorCode.
        /// </summary>
        private static void SetDeleteUserCommandErrorOut(UsersManagerResponse usersMgrResponse, int i, SyncDeleteUserCommand deleteCmd)
        {
            deleteCmd.EndDateTime = DateTime.Now;
            deleteCmd.setStatus(SyncCommandStatus.Error);
            deleteCmd.ErrorReason = usersMgrResponse.m_userManagementResponse.removeUsersResponse.user[i].status.message;
            deleteCmd.WSBErrorCode = getCGLErrorCode(usersMgrResponse.m_userManagementResponse.removeUsersResponse.user[i].status.code);
        }

        /// <summary>
        /// Fails one update-group command from entry i of updateGroupsResponse.group. It follows
        /// the same pattern as the user helpers: the end time, the Error status, the message, then
        /// the translated code.
        /// </summary>
        private static void SetUpdateGroupCommandErrorOut(GroupsManagerResponse groupsMgrResponse, int i, SyncUpdateGroupCommand updateCmd)
        {
            updateCmd.EndDateTime = DateTime.Now;
            updateCmd.setStatus(SyncCommandStatus.Error);
            updateCmd.ErrorReason = groupsMgrResponse.m_groupManagementResponse.updateGroupsResponse.group[i].status.message;
            updateCmd.WSBErrorCode = getCGLErrorCode(groupsMgrResponse.m_groupManagementResponse.updateGroupsResponse.group[i].status.code);
        }

        /// <summary>
        /// Fails one delete-group command from entry i of deleteGroupsResponse.group, translating
        /// the status code through getCGLErrorCode.
        /// </summary>
        private static void SetDeleteGroupCommandErrorOut(GroupsManagerResponse groupsMgrResponse, int i, SyncDeleteGroupCommand deleteCmd)
        {
            deleteCmd.EndDateTime = DateTime.Now;
            deleteCmd.setStatus(SyncCommandStatus.Error);
            deleteCmd.ErrorReason = groupsMgrResponse.m_groupManagementResponse.deleteGroupsResponse.group[i].status.message;
            deleteCmd.WSBErrorCode = getCGLErrorCode(groupsMgrResponse.m_groupManagementResponse.deleteGroupsResponse.group[i].status.code);
        }

        /// <summary>
        /// Batch variant for create-user commands. It sets the status before the end time, and each
        /// command ends with the same code and message.
        /// </summary>
        private static void SetCreateUserCommandsErrorOut(List<SyncCreateUserCommand> syncCreateUserCmds, string errorcode, string message)
        {
            foreach (var createCmd in syncCreateUserCmds)
            {
                createCmd.setStatus(SyncCommandStatus.Error);
                createCmd.EndDateTime = DateTime.Now;
                createCmd.ErrorReason = message;
                createCmd.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Batch variant for create-group commands; every command in the list receives the shared
        /// error code and message.
        /// </summary>
        private static void SetCreateGroupCommandsErrorOut(List<SyncCreateGroupCommand> syncCreateGroupCmds, string errorcode, string message)
        {
            foreach (var createCmd in syncCreateGroupCmds)
            {
                createCmd.setStatus(SyncCommandStatus.Error);
                createCmd.EndDateTime = DateTime.Now;
                createCmd.ErrorReason = message;
                createCmd.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Fails one create-user command from entry i of addUsersResponse.user. Unlike the other
        /// per-item helpers, it also copies the user record returned by the server whenever that
        /// entry carries a detail.
        /// </summary>
        private static void SetCreateUserCommandErrorOut(UsersManagerResponse usersMgrResponse, int i, SyncCreateUserCommand createCmd)
        {
            createCmd.EndDateTime = DateTime.Now;
            createCmd.setStatus(SyncCommandStatus.Error);
            createCmd.ErrorReason = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].status.message;
            createCmd.WSBErrorCode = getCGLErrorCode(usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].status.code);

            //Add Ids of Newly Added User
            if (usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail != null)
            {
                // Stores the server-assigned id (as a string) and version on the command's user,
                // so the local user reflects what the server returned for this entry.
                createCmd.User.CurrentId = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.id.ToString();
                createCmd.User.Version = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.version;
                createCmd.User.UserDetails.EmailId = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.email;
                // The placeholder flag is true only when the server value is exactly "T"; any
                // other value, including null, gives false.
                createCmd.User.UserDetails.IsPlaceHolderUser = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.isPlaceholderUser == "T";
                createCmd.User.UserDetails.FirstName = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.firstName;
                createCmd.User.UserDetails.LastName = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.lastName;
                createCmd.User.UserDetails.Organization = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.org;
                createCmd.User.UserDetails.Phone = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.phone;
                createCmd.User.UserDetails.Fax = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.fax;
                createCmd.User.UserDetails.Mobile = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.mobile;
                createCmd.User.UserDetails.JobTitle = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.jobTitle;
                createCmd.User.UserDetails.IndustryName = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.industryName;
                createCmd.User.UserDetails.FunctionalArea = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.functionalArea;
                createCmd.User.UserDetails.TimeZone = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.timeZone;
                createCmd.User.UserDetails.City = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.city;
                createCmd.User.UserDetails.Country = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.country;
                createCmd.User.UserDetails.State = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.state;
                createCmd.User.UserDetails.Zip = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.zip;
                createCmd.User.UserDetails.Address1 = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.address1;
                createCmd.User.UserDetails.Address2 = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.address2;
                createCmd.User.UserDetails.Address3 = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.address3;
                // The user field list is created only when it is missing. The four entries below
                // are appended to whatever the list already holds, not put in place of it.
                if (createCmd.User.UserDetails.UserFields == null)
                    createCmd.User.UserDetails.UserFields = new List<UserField>();
                // A sort value is kept only when it differs from the plain name, otherwise an
                // empty string is stored. For example, firstName "Ann" with firstNameSort "Ann"
                // stores "", while firstNameSort "ann" stores "ann".
                createCmd.User.UserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.Sort, (usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.firstNameSort != usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.firstName) ? usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.firstNameSort : ""));
                createCmd.User.UserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.Sort, (usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.lastNameSort != usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.lastName) ? usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.lastNameSort : ""));
                // The alphabetical forms of the first and last name are stored as they arrive,
                // with no comparison against the plain name.
                createCmd.User.UserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.Alphabet, usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.firstNameAlphabetical));
                createCmd.User.UserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.Alphabet, usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.lastNameAlphabetical));
            }

        }

        /// <summary>
        /// Fails one create-group command from entry i of createGroupsResponse.group. Unlike the
        /// create-user helper, it copies no group details back onto the command.
        /// </summary>
        private static void SetCreateGroupCommandErrorOut(GroupsManagerResponse groupsMgrResponse, int i, SyncCreateGroupCommand createCmd)
        {
            createCmd.EndDateTime = DateTime.Now;
            createCmd.setStatus(SyncCommandStatus.Error);
            createCmd.ErrorReason = groupsMgrResponse.m_groupManagementResponse.createGroupsResponse.group[i].status.message;
            createCmd.WSBErrorCode = getCGLErrorCode(groupsMgrResponse.m_groupManagementResponse.createGroupsResponse.group[i].status.code);
        }


        #region ICommunicator Members

        /// <summary>
        /// Fetches workspace metadata from the server and rebuilds workspace.workspaceDatas as a
        /// list of editable or read-only properties. It then applies any custom field values the
        /// response carries.
        /// </summary>
        public void GetWorkspaceMetaData(AbstractWorkspace workspace)
        {
            logInfo("Communication Get Workspace Meta Data - Start - Time -> ");
            RequestProperty requestProperty = new RequestProperty();
            // long.Parse throws if the workspace id is not a valid integer, so no request is sent
            // in that case.
            requestProperty.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            GetWorkspaceMetaDataRequest workspaceMetaDataIRequest = new GetWorkspaceMetaDataRequest();
            workspaceMetaDataIRequest.getWorkspaceMetaData(requestProperty);

            // The as-cast yields null if Invoke returns some other response type, which is why
            // every later use first checks the response for null.
            WorkspaceMetaDataResponse workspaceMetaDataResponse = m_communicator.Invoke(workspaceMetaDataIRequest) as WorkspaceMetaDataResponse;

            // The loaded flag is set even when the response is null or empty, so getWorkspaceData
            // will not call this method again for the same workspace.
            workspace.IsWorkSpaceMetaDataLoaded = true;

            if (workspaceMetaDataResponse != null && workspaceMetaDataResponse.getWorkspaceMetaDataResponse != null && workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata != null)
            {
                workspace.PhaseName = workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.Phase;
                workspace.WorkspaceTemplateId = workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.ParentTemplateId;
                workspace.CloneWorkspaceTemplateId = workspace.WorkspaceTemplateId; // Needed to compare with existing value in case of edit workspace to know if Template has issue and need to change
                workspace.OrganizationName = workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.OrganizationName;
                // workspaceDatas is replaced only when metadata came back; with no metadata, any
                // earlier list stays as it was.
                workspace.workspaceDatas = new List<WorkspaceData>();

                WorkspaceData workspaceName = new WorkspaceData();
                workspaceName.PropertyName = "WorkspaceName";
                workspaceName.PropertyValue = workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.WorkspaceName;
                workspaceName.PropertyOriginalValue = workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.WorkspaceName;
                workspaceName.IsReadOnly = false;
                // MaxLength is held as a string. Only the name (100), the description (500) and
                // CUSIP (50) set it; the other properties leave it unset.
                workspaceName.MaxLength = "100";
                workspaceName.PropertyType = PropertyType.FreeText;
                workspace.workspaceDatas.Add(workspaceName);

                WorkspaceData workspaceDescription = new WorkspaceData();
                workspaceDescription.PropertyName = "WorkSpaceDescription";
                workspaceDescription.PropertyValue = workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.Description;
                workspaceDescription.PropertyOriginalValue = workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.Description;
                workspaceDescription.IsReadOnly = false;
                workspaceDescription.MaxLength = "500";
                workspaceDescription.PropertyType = PropertyType.MultiLineText;
                workspace.workspaceDatas.Add(workspaceDescription);

                WorkspaceData workSpacePhase = new WorkspaceData();
                workSpacePhase.PropertyName = "WorkSpacePhase";
                workSpacePhase.PropertyValue = workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.Phase;
                workSpacePhase.PropertyOriginalValue = workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.Phase;
                workSpacePhase.IsReadOnly = false;
                workSpacePhase.PropertyType = PropertyType.REF;
                // Phase is a REF property whose choices are limited to these three option values,
                // in this order.
                workSpacePhase.OptionValues = new string[3];
                workSpacePhase.OptionValues[0] = "hold";
                workSpacePhase.OptionValues[1] = "preparation";
                workSpacePhase.OptionValues[2] = "open";
                workspace.workspaceDatas.Add(workSpacePhase);

                WorkspaceData workSpaceHost = new WorkspaceData();
                workSpaceHost.PropertyName = "WorkSpaceHost";
                workSpaceHost.PropertyValue = workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.Host;
                workSpaceHost.PropertyOriginalValue = workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.Host;
                workSpaceHost.IsReadOnly = false;
                workSpaceHost.PropertyType = PropertyType.FreeText;
                workspace.workspaceDatas.Add(workSpaceHost);

                WorkspaceData workspaceVersion = new WorkspaceData();
                workspaceVersion.PropertyName = "Version";
                workspaceVersion.PropertyValue = workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.Version;
                workspaceVersion.PropertyOriginalValue = workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.Version;
                workspaceVersion.IsReadOnly = false;
                workspaceVersion.PropertyType = PropertyType.FreeText;
                workspace.workspaceDatas.Add(workspaceVersion);

                WorkspaceData workSpaceNumber = new WorkspaceData();
                workSpaceNumber.PropertyName = "WorkSpaceNumber";
                // The workspace number is taken from the local workspace id rather than from the
                // response, and it is read-only.
                workSpaceNumber.PropertyValue = workspace.getWorkSpaceID();
                workSpaceNumber.PropertyOriginalValue = workspace.getWorkSpaceID();
                // The number and template entries are read-only, while the other properties are
                // marked editable.
                workSpaceNumber.IsReadOnly = true;
                workSpaceNumber.PropertyType = PropertyType.FreeText;
                workspace.workspaceDatas.Add(workSpaceNumber);

                WorkspaceData workspaceTemplateNumber = new WorkspaceData();
                workspaceTemplateNumber.PropertyName = "WorkSpaceTemplate";
                // The template id is appended to a fixed prefix. For example, a ParentTemplateId
                // of 42 gives "urn:Lanvivio:TEMPLATE .42".
                workspaceTemplateNumber.PropertyValue = "urn:Lanvivio:TEMPLATE ." + workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.ParentTemplateId;
                workspaceTemplateNumber.PropertyOriginalValue = "urn:Lanvivio:TEMPLATE ." + workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.ParentTemplateId;
                workspaceTemplateNumber.IsReadOnly = true;
                workspaceTemplateNumber.PropertyType = PropertyType.FreeText;
                workspace.workspaceDatas.Add(workspaceTemplateNumber);

                // Only add CUSIP property if filled in
                if (!String.IsNullOrEmpty(workspace.CusipId))
                {
                    WorkspaceData workSpacecusip = new WorkspaceData();
                    workSpacecusip.PropertyName = "CUSIP";
                    workSpacecusip.PropertyValue = workspace.CusipId;
                    workSpacecusip.PropertyOriginalValue = workspace.CusipId;
                    workSpacecusip.IsReadOnly = false;
                    workSpacecusip.MaxLength = "50";
                    workSpacecusip.PropertyType = PropertyType.FreeText;
                    workspace.workspaceDatas.Add(workSpacecusip);
                }

                // The organization entry is added only when the server sent a non-empty
                // organization name; OrganizationName itself was already set above, even if empty.
                if (!String.IsNullOrEmpty(workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.OrganizationName))
                {
                    WorkspaceData workSpaceOrg = new WorkspaceData();
                    workSpaceOrg.PropertyName = "WorkSpaceOrg";
                    workSpaceOrg.PropertyValue = workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.OrganizationName;
                    workSpaceOrg.PropertyOriginalValue = workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.OrganizationName;
                    workSpaceOrg.IsReadOnly = false;
                    workSpaceOrg.PropertyType = PropertyType.FreeText;
                    workspace.workspaceDatas.Add(workSpaceOrg);
                }
            }

            // Custom fields are processed only when the full chain down to a non-empty fields
            // array is present; otherwise the workspace's custom field values are left untouched.
            if (workspaceMetaDataResponse != null && workspaceMetaDataResponse.getWorkspaceMetaDataResponse != null && workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata != null && workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.CustomFields != null && workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.CustomFields.fields != null && workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.CustomFields.fields.Length > 0)
            {
                // Exchange settings are loaded before the published custom field configuration is
                // read, and that configuration is read once, before the loop.
                workspace.LoadExchangeSettings();
                ICustomField[] customFieldsConfiguration = workspace.GetActivePublishedCustomFields(CustomFieldType.CUSTOM_FIELD_WORKSPACE); // Get Published Customfields for configuration
                // Each returned field id and value is handed to SetCustomFields together with the
                // published configuration, which matches the value to its field definition.
                foreach (Field tempCustomField in workspaceMetaDataResponse.getWorkspaceMetaDataResponse.WorkspaceMetadata.CustomFields.fields)
                {
                    (workspace as ArcWorkspace).SetCustomFields(tempCustomField.Id, tempCustomField.FieldValue, customFieldsConfiguration); //Pass publish WF custom fields as param
                }
            }

            logInfo("Communication Get Workspace Meta Data - End - Time -> ");
        }

        /// <summary>
        /// Loads whatever workspace data is still missing: settings first, then metadata, each
        /// skipped once its flag is set.
        /// </summary>
        public void getWorkspaceData(AbstractWorkspace workspace)
        {
            ArcWorkspace syncWorkspace = workspace as ArcWorkspace;

            // Settings are loaded before metadata. If both flags are already set, the call does
            // nothing.
            if (!syncWorkspace.IsWorkSpaceSettingLoad)
            {
                getWorkspaceSetting(syncWorkspace);
            }

            if (!syncWorkspace.IsWorkSpaceMetaDataLoaded)
            {
                GetWorkspaceMetaData(syncWorkspace);
            }
        }

        /// <summary>
        /// Asks the server for the next file to convert and saves it locally. It returns a
        /// ContentRetrievalItem whose FilePath and ContentId are set only on the paths below that
        /// reach them.
        /// </summary>
        public ContentRetrievalItem GetNextFileForPDFConversion(string fileTypesToProcess)
        {
            ARCResponse contentRetrievalResponse = null;
            ContentRetrievalItem contentRetrievalItem = new ContentRetrievalItem();
            // mimeType, error code and subcode all start empty and are filled only by the branch
            // that applies, so DownloadContentToConvert always receives non-null strings.
            DownloadFileManager downloadFileManager = new DownloadFileManager();

            try
            {
                string strErrorCode = string.Empty;
                string strSubErrorCode = string.Empty;
                string strMimeType = string.Empty;

                ContentRetrievalRequest contentRetrievalRequest = new ContentRetrievalRequest();
                contentRetrievalRequest.FileTypesToProcess = fileTypesToProcess;
                contentRetrievalRequest.PrepareContentRetrievalRequest();
                // The returned response owns DataStream. The finally block closes it after any
                // return inside the try, so the download must finish reading the stream before
                // this method returns.
                contentRetrievalResponse = m_communicator.Invoke(contentRetrievalRequest);

                // On failure, only the first error's code and subcode are used.
                // DownloadContentToConvert is still called, with a null stream and an empty
                // content id, and its result becomes FilePath.
                if (contentRetrievalResponse.failureResponse != null)
                {
                    if (contentRetrievalResponse.failureResponse.errors != null && contentRetrievalResponse.failureResponse.errors.Length > 0)
                    {
                        strErrorCode = contentRetrievalResponse.failureResponse.errors[0].code;
                        strSubErrorCode = contentRetrievalResponse.failureResponse.errors[0].subcode;
                    }
                    var result = downloadFileManager.DownloadContentToConvert(null, strMimeType, string.Empty, strErrorCode, strSubErrorCode);
                    contentRetrievalItem.FilePath = result;
                    return contentRetrievalItem;
                }
                else
                {
                    // Header names are trimmed and lower-cased before the comparison, so "
                    // Content-Type" matches. If a name repeats, the value read last wins.
                    if (contentRetrievalResponse.Headers != null && contentRetrievalResponse.Headers.Count > 0)
                    {
                        for (int i = 0; i < contentRetrievalResponse.Headers.Count; i++)
                        {
                            if (contentRetrievalResponse.Headers.Keys[i].Trim().ToLower() == "content-type")
                                strMimeType = contentRetrievalResponse.Headers[i];
                            else if (contentRetrievalResponse.Headers.Keys[i].Trim().ToLower() == "uuid")
                                contentRetrievalItem.ContentId = contentRetrievalResponse.Headers[i];
                        }
                    }

                    // The content is downloaded only when both the uuid and the content type were
                    // found. Otherwise control falls through to the final return with no FilePath
                    // set.
                    if (!string.IsNullOrEmpty(contentRetrievalItem.ContentId) && !string.IsNullOrEmpty(strMimeType))
                    {
                        string filePath = string.Empty;
                        // The empty error code and subcode are passed on this success path as
                        // well, so DownloadContentToConvert gets the same arguments in both
                        // branches.
                        filePath = downloadFileManager.DownloadContentToConvert(contentRetrievalResponse.DataStream, strMimeType, contentRetrievalItem.ContentId, strErrorCode, strSubErrorCode);
                        contentRetrievalItem.FilePath = filePath;
                        return contentRetrievalItem;
                    }
                }//content response check
            }
            catch (Exception exp)
            {
                // On any exception the item is still returned, possibly with ContentId already set
                // from the headers but with no FilePath.
                ILCException.HandleException(exp);
                return contentRetrievalItem;
            }
            finally
            {
                // The stream is closed before the response is disposed, and both steps run after
                // every return, including the one in the catch block.
                if (contentRetrievalResponse != null && contentRetrievalResponse.DataStream != null)
                {
                    contentRetrievalResponse.DataStream.Close();
                }

                if (contentRetrievalResponse != null)
                {
                    contentRetrievalResponse.Dispose();
                }
            }

            // Reached when the response has no failure but lacks a uuid or a content type; the
            // item returned then has no FilePath.
            return contentRetrievalItem;
        }

        /// <summary>
        /// Uploads a conversion result, or a failure report, for one content id. It returns true
        /// only when the server response has no failureResponse and nothing threw along the way.
        /// </summary>
        public bool WriteConvertedPDFFileToServer(ContentWriterItem contentWriterItem)
        {
            bool result = false;
            ARCResponse contentWriterResponse = null;

            try
            {
                ContentWriterRequest contentWriterRequest = new ContentWriterRequest();
                contentWriterRequest.ContentId = contentWriterItem.ContentId;
                contentWriterRequest.FilePath = contentWriterItem.ConvertedFilePath;
                contentWriterRequest.FailedReason = contentWriterItem.FailureReason;

                // Size and processing time are reported only for a successful conversion. When a
                // failure reason is present, both are sent as zero.
                if (string.IsNullOrEmpty(contentWriterItem.FailureReason))
                {
                    contentWriterRequest.ProcessedSize = contentWriterItem.ConvertedFileSize;
                    contentWriterRequest.ProcessedTime = contentWriterItem.ProcessTime;
                }
                else
                {
                    contentWriterRequest.ProcessedSize = 0;
                    contentWriterRequest.ProcessedTime = 0;
                }

                // The converted file is attached only when a path is given, so a pure failure
                // report goes out without a file.
                if (!string.IsNullOrEmpty(contentWriterItem.ConvertedFilePath))
                {
                    contentWriterRequest.ContentWriterWithAttachment();
                }
                contentWriterResponse = m_communicator.Invoke(contentWriterRequest);

                // Error details are appended to any existing ExceptionDetails. For example, code
                // "E1" and subcode "S2" give "Error Code: E1", then a newline, then "Sub Error
                // Code: S2".
                if (contentWriterResponse.failureResponse != null)
                {
                    result = false;
                    if (contentWriterResponse.failureResponse.errors != null && contentWriterResponse.failureResponse.errors.Length > 0)
                    {
                        if (!string.IsNullOrEmpty(contentWriterResponse.failureResponse.errors[0].code))
                        {
                            // Each part is added only if it is non-empty. When the code is empty,
                            // the text starts with a newline before the subcode or message.
                            contentWriterItem.ExceptionDetails = contentWriterItem.ExceptionDetails + "Error Code: " + contentWriterResponse.failureResponse.errors[0].code;
                        }

                        if (!string.IsNullOrEmpty(contentWriterResponse.failureResponse.errors[0].subcode))
                        {
                            contentWriterItem.ExceptionDetails = contentWriterItem.ExceptionDetails + Environment.NewLine + "Sub Error Code: " + contentWriterResponse.failureResponse.errors[0].subcode;
                        }

                        if (!string.IsNullOrEmpty(contentWriterResponse.failureResponse.errors[0].message))
                        {
                            contentWriterItem.ExceptionDetails = contentWriterItem.ExceptionDetails + Environment.NewLine + "Exception: " + contentWriterResponse.failureResponse.errors[0].message;
                        }
                    }
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // This message is logged as a high-priority error rather than passed to
                // ILCException.HandleException. In both cases result stays false.
                if (ex.Message == "Root element is missing.")
                {
                    ILCLogging.HandleLogging("Root element is missing.", LogMessageType.ERROR, LogMessagePriority.HIGH);
                }
                else
                {
                    ILCException.HandleException(ex);
                }
            }
            finally
            {
                // Cleanup runs on every exit, closing the response stream and then disposing the
                // response.
                if (contentWriterResponse != null && contentWriterResponse.DataStream != null)
                {
                    contentWriterResponse.DataStream.Close();
                }

                if (contentWriterResponse != null)
                {
                    contentWriterResponse.Dispose();
                }
            }

            // This is false when the request failed, when the server returned a failureResponse,
            // or when an exception was caught.
            return result;
        }
        #endregion

    }
}
