/*
 * Marks synchronization commands as failed, loads a workspace's metadata into editable property
 * rows, and fetches files for PDF conversion and writes the results back. Each network request
 * here is built as a request object and sent through m_communicator.Invoke. The bulk failure
 * helpers give every command in a list one error code and message. The per-item helpers read the
 * message and code from entry i of a user or group management response, and the code goes through
 * getCGLErrorCode. getWorkspaceData loads settings and metadata lazily through load flags on the
 * workspace.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.SecurityManager.Authentication;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Arc.OfflineManager;
using Lanvivio.Platform.Arc.SessionManager;
using Lanvivio.Platform.Arc.DownloadManager;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SecurityManager;
using Lanvivio.Platform.SessionManager;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.Utilities;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    [Serializable]
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region Sync Manager

        /// <summary>
        /// Marks every update-group command in the list as failed with the same code and message.
        /// DateTime.Now is read once per command, so end times can differ slightly within one
        /// batch. An empty list changes nothing. A null list throws when the foreach starts.
        /// </summary>
        private static void SetUpdateGroupCommandsErrorOut(List<SyncUpdateGroupCommand> syncUpdateGroupCmds, string errorcode, string message)
        {
            foreach (SyncUpdateGroupCommand updGroupCmd in syncUpdateGroupCmds)
            {
                updGroupCmd.EndDateTime = DateTime.Now;
                updGroupCmd.setStatus(SyncCommandStatus.sync_failed);
                updGroupCmd.ErrorReason = message;
                // The caller's errorcode is stored as given, unlike the per-item helpers, which
                // pass the response code through getCGLErrorCode.
                updGroupCmd.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Bulk failure for delete-group commands. It fills the same four fields, in the same
        /// order, as the other bulk helpers.
        /// </summary>
        private static void SetDeleteGroupCommandsErrorOut(List<SyncDeleteGroupCommand> syncDeleteGroupCmds, string errorcode, string message)
        {
            foreach (SyncDeleteGroupCommand delGroupCmd in syncDeleteGroupCmds)
            {
                delGroupCmd.EndDateTime = DateTime.Now;
                delGroupCmd.setStatus(SyncCommandStatus.sync_failed);
                delGroupCmd.ErrorReason = message;
                delGroupCmd.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Bulk failure for update-user commands, with one shared error code and message for the
        /// whole list.
        /// </summary>
        private static void SetUpdateUserCommandsErrorOut(List<SyncUpdateUserCommand> syncUpdateUserCmds, string errorcode, string message)
        {
            foreach (SyncUpdateUserCommand updCmd in syncUpdateUserCmds)
            {
                updCmd.EndDateTime = DateTime.Now;
                updCmd.setStatus(SyncCommandStatus.sync_failed);
                updCmd.ErrorReason = message;
                updCmd.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Bulk failure for delete-user commands. It takes String parameters, which are the same
        /// type as the string used by the sibling helpers.
        /// </summary>
        private static void SetDeleteUserCommandsErrorOut(List<SyncDeleteUserCommand> syncDeleteUserCmds, String errorcode, String message)
        {
            foreach (SyncDeleteUserCommand delUserCmd in syncDeleteUserCmds)
            {
                delUserCmd.EndDateTime = DateTime.Now;
                delUserCmd.setStatus(SyncCommandStatus.sync_failed);
                delUserCmd.ErrorReason = message;
                delUserCmd.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Fails a single update-user command from entry i of the response's
        /// updateUsersResponse.user array. The caller must pass the index of the entry that belongs
        /// to this command. An i outside the array throws, and so does a missing
        /// updateUsersResponse.
        /// </summary>
        private static void SetUpdateUserCommandErrorOut(UsersManagerResponse usersMgrResponse, int i, SyncUpdateUserCommand updateCmd)
        {
            updateCmd.EndDateTime = DateTime.Now;
            updateCmd.setStatus(SyncCommandStatus.sync_failed);
            updateCmd.ErrorReason = usersMgrResponse.m_userManagementResponse.updateUsersResponse.user[i].status.message;
            // The stored WSBErrorCode is what getCGLErrorCode returns for the server's status
            // code, not the raw code.
            updateCmd.WSBErrorCode = getCGLErrorCode(usersMgrResponse.m_userManagementResponse.updateUsersResponse.user[i].status.code);
        }

        /// <summary>
        /// Per-item failure for a delete-user command. It reads from removeUsersResponse, not from
        /// a delete-named member, at index i.
        /// </summary>
        private static void SetDeleteUserCommandErrorOut(UsersManagerResponse usersMgrResponse, int i, SyncDeleteUserCommand deleteCmd)
        {
            deleteCmd.EndDateTime = DateTime.Now;
            deleteCmd.setStatus(SyncCommandStatus.sync_failed);
            deleteCmd.ErrorReason = usersMgrResponse.m_userManagementResponse.removeUsersResponse.user[i].status.message;
            deleteCmd.WSBErrorCode = getCGLErrorCode(usersMgrResponse.m_userManagementResponse.removeUsersResponse.user[i].status.code);
        }

        /// <summary>
        /// Per-item failure for an update-group command, taken from updateGroupsResponse.group[i].
        /// </summary>
        private static void SetUpdateGroupCommandErrorOut(GroupsManagerResponse groupsMgrResponse, int i, SyncUpdateGroupCommand updateCmd)
        {
            updateCmd.EndDateTime = DateTime.Now;
            updateCmd.setStatus(SyncCommandStatus.sync_failed);
            updateCmd.ErrorReason = groupsMgrResponse.m_groupManagementResponse.updateGroupsResponse.group[i].status.message;
            updateCmd.WSBErrorCode = getCGLErrorCode(groupsMgrResponse.m_groupManagementResponse.updateGroupsResponse.group[i].status.code);
        }

        /// <summary>
        /// Per-item failure for a delete-group command, taken from deleteGroupsResponse.group[i].
        /// </summary>
        private static void SetDeleteGroupCommandErrorOut(GroupsManagerResponse groupsMgrResponse, int i, SyncDeleteGroupCommand deleteCmd)
        {
            deleteCmd.EndDateTime = DateTime.Now;
            deleteCmd.setStatus(SyncCommandStatus.sync_failed);
            deleteCmd.ErrorReason = groupsMgrResponse.m_groupManagementResponse.deleteGroupsResponse.group[i].status.message;
            deleteCmd.WSBErrorCode = getCGLErrorCode(groupsMgrResponse.m_groupManagementResponse.deleteGroupsResponse.group[i].status.code);
        }

        /// <summary>
        /// Bulk failure for create-user commands. Status is set before EndDateTime here, the
        /// reverse of the update and delete helpers. No dependency on that order is shown.
        /// </summary>
        private static void SetCreateUserCommandsErrorOut(List<SyncCreateUserCommand> syncCreateUserCmds, string errorcode, string message)
        {
            foreach (SyncCreateUserCommand creCmd in syncCreateUserCmds)
            {
                creCmd.setStatus(SyncCommandStatus.sync_failed);
                creCmd.EndDateTime = DateTime.Now;
                creCmd.ErrorReason = message;
                creCmd.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Bulk failure for create-group commands, with one code and message for the whole list.
        /// </summary>
        private static void SetCreateGroupCommandsErrorOut(List<SyncCreateGroupCommand> syncCreateGroupCmds, string errorcode, string message)
        {
            foreach (SyncCreateGroupCommand creCmd in syncCreateGroupCmds)
            {
                creCmd.setStatus(SyncCommandStatus.sync_failed);
                creCmd.EndDateTime = DateTime.Now;
                creCmd.ErrorReason = message;
                creCmd.WSBErrorCode = errorcode;
            }
        }

        /// <summary>
        /// Fails a create-user command from addUsersResponse.user[i]. When that entry also carries
        /// a detail object, it copies the server's view of the user onto createCmd.User: id,
        /// version, contact fields and sort fields. A failed create can therefore still leave the
        /// local user holding server values.
        /// </summary>
        private static void SetCreateUserCommandErrorOut(UsersManagerResponse usersMgrResponse, int i, SyncCreateUserCommand createCmd)
        {
            createCmd.EndDateTime = DateTime.Now;
            createCmd.setStatus(SyncCommandStatus.sync_failed);
            createCmd.ErrorReason = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].status.message;
            createCmd.WSBErrorCode = getCGLErrorCode(usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].status.code);
            // A null detail leaves the user object untouched, so only the four failure fields
            // change.
            if (usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail != null)
            {
                // The server id is numeric or otherwise formatted by ToString and is stored as the
                // user's CurrentId string.
                createCmd.User.CurrentId = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.id.ToString();
                createCmd.User.Version = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.version;
                createCmd.User.UserDetails.EmailId = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.email;
                // Only the exact string "T" gives true. "t", "F", an empty string or null all give
                // false.
                createCmd.User.UserDetails.IsPlaceHolderUser = usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.isPlaceholderUser == "T" ? true : false;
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

                // UserFields is created only when null. Existing entries are kept, so calling this
                // twice on the same command appends the four fields a second time.
                if (createCmd.User.UserDetails.UserFields == null)
                {
                    createCmd.User.UserDetails.UserFields = new List<UserField>();
                }
                // The MetaData entry holds the sort name only when it differs from the display
                // name, and an empty string otherwise. Example: firstName "Ann" with firstNameSort
                // "Ann" stores "". With firstNameSort "ANN" it stores "ANN".
                createCmd.User.UserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.MetaData, (usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.firstNameSort != usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.firstName ? usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.firstNameSort : "")));
                createCmd.User.UserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.MetaData, (usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.lastNameSort != usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.lastName ? usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.lastNameSort : "")));
                // The Alphabetical entries are copied with no comparison, so a null from the
                // server is stored as null.
                createCmd.User.UserDetails.UserFields.Add(new UserField("First Name", UserFieldTypes.Alphabetical, usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.firstNameAlphabetical));
                createCmd.User.UserDetails.UserFields.Add(new UserField("Last Name", UserFieldTypes.Alphabetical, usersMgrResponse.m_userManagementResponse.addUsersResponse.user[i].detail.lastNameAlphabetical));
            }
        }

        /// <summary>
        /// Per-item failure for a create-group command. Unlike the create-user case, no group
        /// details are copied back from the response.
        /// </summary>
        private static void SetCreateGroupCommandErrorOut(GroupsManagerResponse groupsMgrResponse, int i, SyncCreateGroupCommand createCmd)
        {
            createCmd.EndDateTime = DateTime.Now;
            createCmd.setStatus(SyncCommandStatus.sync_failed);
            createCmd.ErrorReason = groupsMgrResponse.m_groupManagementResponse.createGroupsResponse.group[i].status.message;
            createCmd.WSBErrorCode = getCGLErrorCode(groupsMgrResponse.m_groupManagementResponse.createGroupsResponse.group[i].status.code);
        }

        #endregion

        #region Workspace Functions

        /// <summary>
        /// Requests the workspace metadata and rebuilds workspace.workspaceDatas as a list of
        /// property rows. Each row's value and original value start out equal, and rows that a user
        /// may edit have IsReadOnly false. Custom field values are applied in a separate step
        /// afterwards.
        /// </summary>
        public void GetWorkspaceMetaData(AbstractWorkspace workspace)
        {
            logInfo("Communication Get Workspace Meta Data - Start - Time -> ");

            // long.Parse requires a numeric workspace id. A non-numeric id throws FormatException,
            // and a null id throws ArgumentNullException, before any request is sent.
            var requestProperties = new RequestProperty { WorkspaceId = long.Parse(workspace.getWorkSpaceID()) };

            var request = new GetWorkspaceMetaDataRequest();
            request.getWorkspaceMetaData(requestProperties);

            // The as cast gives null when Invoke returns some other response type. The null checks
            // below then skip all population.
            var response = m_communicator.Invoke(request) as WorkspaceMetaDataResponse;

            // The flag is set before the response is checked. A null or empty response still
            // counts as loaded, so getWorkspaceData will not request the metadata again.
            workspace.IsWorkSpaceMetaDataLoaded = true;

            if (response != null && response.getWorkspaceMetaDataResponse != null && response.getWorkspaceMetaDataResponse.WorkspaceMetadata != null)
            {
                workspace.PhaseName = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.Phase;
                workspace.WorkspaceTemplateId = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.ParentTemplateId;
                // The clone template id starts out equal to the parent template id taken from the
                // response.
                workspace.CloneWorkspaceTemplateId = workspace.WorkspaceTemplateId;
                workspace.OrganizationName = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.OrganizationName;
                // The list is replaced, not appended to, so rows from an earlier load are
                // discarded.
                workspace.workspaceDatas = new List<WorkspaceData>();
                var workspaceData = new WorkspaceData();
                workspaceData.PropertyName = "WorkspaceName";
                workspaceData.PropertyValue = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.WorkspaceName;
                workspaceData.PropertyOriginalValue = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.WorkspaceName;
                workspaceData.IsReadOnly = false;
                // MaxLength is held as a string. The name row allows 100 characters, the
                // description 500, and CUSIP 50. Rows without a MaxLength leave it unset.
                workspaceData.MaxLength = "100";
                workspaceData.PropertyType = PropertyType.Text;
                workspace.workspaceDatas.Add(workspaceData);

                var wkspcDesData = new WorkspaceData();
                wkspcDesData.PropertyName = "WorkSpaceDescription";
                wkspcDesData.PropertyValue = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.Description;
                wkspcDesData.PropertyOriginalValue = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.Description;
                wkspcDesData.IsReadOnly = false;
                wkspcDesData.MaxLength = "500";
                wkspcDesData.PropertyType = PropertyType.TextArea;
                workspace.workspaceDatas.Add(wkspcDesData);

                var wkspcPhaseData = new WorkspaceData();
                wkspcPhaseData.PropertyName = "WorkSpacePhase";
                wkspcPhaseData.PropertyValue = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.Phase;
                wkspcPhaseData.PropertyOriginalValue = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.Phase;
                wkspcPhaseData.IsReadOnly = false;
                wkspcPhaseData.PropertyType = PropertyType.Option;
                // The phase row is an option list restricted to these three values, whatever phase
                // the server returned.
                wkspcPhaseData.OptionValues = new[] { "hold", "preparation", "open" };
                workspace.workspaceDatas.Add(wkspcPhaseData);

                var wkspcHostData = new WorkspaceData();
                wkspcHostData.PropertyName = "WorkSpaceHost";
                wkspcHostData.PropertyValue = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.Host;
                wkspcHostData.PropertyOriginalValue = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.Host;
                wkspcHostData.IsReadOnly = false;
                wkspcHostData.PropertyType = PropertyType.Text;
                workspace.workspaceDatas.Add(wkspcHostData);

                var versionData = new WorkspaceData();
                versionData.PropertyName = "Version";
                versionData.PropertyValue = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.Version;
                versionData.PropertyOriginalValue = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.Version;
                versionData.IsReadOnly = false;
                versionData.PropertyType = PropertyType.Text;
                workspace.workspaceDatas.Add(versionData);

                // The workspace number comes from the local workspace id, not from the response,
                // and is read-only.
                var wsNumberData = new WorkspaceData();
                wsNumberData.PropertyName = "WorkSpaceNumber";
                wsNumberData.PropertyValue = workspace.getWorkSpaceID();
                wsNumberData.PropertyOriginalValue = workspace.getWorkSpaceID();
                wsNumberData.IsReadOnly = true;
                wsNumberData.PropertyType = PropertyType.Text;
                workspace.workspaceDatas.Add(wsNumberData);

                var wsTemplateData = new WorkspaceData();
                wsTemplateData.PropertyName = "WorkSpaceTemplate";
                // The value is built from a fixed prefix. Example: ParentTemplateId 42 gives
                // "urn:Lanvivio:TEMPLATE .42", with the space before the dot kept.
                wsTemplateData.PropertyValue = "urn:Lanvivio:TEMPLATE ." + response.getWorkspaceMetaDataResponse.WorkspaceMetadata.ParentTemplateId;
                // The original value uses the same concatenation, so the read-only template row
                // starts unchanged.
                wsTemplateData.PropertyOriginalValue = "urn:Lanvivio:TEMPLATE ." + response.getWorkspaceMetaDataResponse.WorkspaceMetadata.ParentTemplateId;
                wsTemplateData.IsReadOnly = true;
                wsTemplateData.PropertyType = PropertyType.Text;
                workspace.workspaceDatas.Add(wsTemplateData);

                // The CUSIP row is added only when the workspace already holds a non-empty
                // CusipId, because its value comes from the workspace and not from the response.
                if (!String.IsNullOrEmpty(workspace.CusipId))
                {
                    var wsCusipData = new WorkspaceData();
                    wsCusipData.PropertyName = "CUSIP";
                    wsCusipData.PropertyValue = workspace.CusipId;
                    wsCusipData.PropertyOriginalValue = workspace.CusipId;
                    wsCusipData.IsReadOnly = false;
                    wsCusipData.MaxLength = "50";
                    wsCusipData.PropertyType = PropertyType.Text;
                    workspace.workspaceDatas.Add(wsCusipData);
                }

                // The organization row is added only when the response has a non-empty name, and
                // it is read-only. OrganizationName on the workspace is set above either way.
                if (!string.IsNullOrEmpty(response.getWorkspaceMetaDataResponse.WorkspaceMetadata.OrganizationName))
                {
                    var workspaceOrganizationData = new WorkspaceData();
                    workspaceOrganizationData.PropertyName = "WorkSpaceOrg";
                    workspaceOrganizationData.PropertyValue = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.OrganizationName;
                    workspaceOrganizationData.PropertyOriginalValue = response.getWorkspaceMetaDataResponse.WorkspaceMetadata.OrganizationName;
                    workspaceOrganizationData.IsReadOnly = true;
                    workspaceOrganizationData.PropertyType = PropertyType.Text;
                    workspace.workspaceDatas.Add(workspaceOrganizationData);
                }
            }

            // This block is guarded independently of the one above, with the same null chain plus
            // a non-empty fields array. It applies server custom field values on top of the
            // freshly built rows.
            if (response != null && response.getWorkspaceMetaDataResponse != null
                && response.getWorkspaceMetaDataResponse.WorkspaceMetadata != null
                && response.getWorkspaceMetaDataResponse.WorkspaceMetadata.CustomFields != null
                && response.getWorkspaceMetaDataResponse.WorkspaceMetadata.CustomFields.fields != null
                && response.getWorkspaceMetaDataResponse.WorkspaceMetadata.CustomFields.fields.Length > 0)
            {
                // LoadExchangeSettings runs before the active published WorkspaceMetadata custom
                // field definitions are fetched. The same definitions list is then passed for
                // every field.
                workspace.LoadExchangeSettings();
                var customFieldsMetaData = workspace.GetActivePublishedCustomFields(CustomFieldType.WorkspaceMetadata);
                // The cast to ArcWorkspace throws InvalidCastException for any other
                // AbstractWorkspace subtype. It is reached only when custom fields are present.
                foreach (var field in response.getWorkspaceMetaDataResponse.WorkspaceMetadata.CustomFields.fields)
                {
                    ((ArcWorkspace)workspace).SetCustomFields(field.Id, field.FieldValue, customFieldsMetaData);
                }
            }

            logInfo("Communication Get Workspace Meta Data - End - Time -> ");
        }

        /// <summary>
        /// Loads workspace settings and metadata on demand, each at most once per workspace while
        /// its load flag stays set. Settings are requested before metadata. The workspace must be
        /// an ArcWorkspace, because otherwise the as cast yields null and reading the flag throws.
        /// </summary>
        public void getWorkspaceData(AbstractWorkspace workspace)
        {
            var arcWorkspace = workspace as ArcWorkspace;
            if (!arcWorkspace.IsWorkSpaceSettingLoad)
            {
                getWorkspaceSetting(arcWorkspace);
            }

            if (!arcWorkspace.IsWorkSpaceMetaDataLoaded)
            {
                GetWorkspaceMetaData(arcWorkspace);
            }
        }

       
        #endregion


        /// <summary>
        /// Asks the server for the next file to convert and saves it locally through
        /// DownloadFileManager. It returns an item whose ContentId and FilePath are filled only in
        /// the paths below. Exceptions are passed to ILCException.HandleException, and the item
        /// built so far is still returned.
        /// </summary>
        public ContentRetrievalItem GetNextFileForPDFConversion(string fileTypesToProcess)
        {
            ARCResponse arcRes = null;
            var item = new ContentRetrievalItem();
            var objFileMgr = new DownloadFileManager();
            try
            {
                // These stay empty on the success path. DownloadContentToConvert then receives
                // empty failure codes when content was found.
                var failureCode = string.Empty;
                var failureSubCode = string.Empty;
                string contentType = string.Empty;

                var request = new ContentRetrievalRequest();
                request.FileTypesToProcess = fileTypesToProcess;
                request.PrepareContentRetrievalRequest();
                arcRes = m_communicator.Invoke(request);
                // A null arcRes would throw here and land in the catch block. The finally block
                // guards against null.
                if (arcRes.failureResponse != null)
                {
                    // Only the first error's code and subcode are passed on, and any further
                    // errors are ignored.
                    if (arcRes.failureResponse.errors != null && arcRes.failureResponse.errors.Length > 0)
                    {
                        failureCode = arcRes.failureResponse.errors[0].code;
                        failureSubCode = arcRes.failureResponse.errors[0].subcode;
                    }
                    // On failure, DownloadContentToConvert is still called, with a null stream and
                    // an empty id and content type. The path it returns becomes the item's
                    // FilePath.
                    string filePath = objFileMgr.DownloadContentToConvert(null, contentType, String.Empty, failureCode, failureSubCode);
                    item.FilePath = filePath;
                }
                else
                {
                    if (arcRes.Headers != null && arcRes.Headers.Count > 0)
                    {
                        for (int i = 0; i < arcRes.Headers.Count; i++)
                        {
                            // Header names are trimmed and lowercased before comparing, so "
                            // Content-Type " matches. When a header name repeats, the last
                            // occurrence wins.
                            if (arcRes.Headers.Keys[i].Trim().ToLower() == "content-type")
                                contentType = arcRes.Headers[i];
                            else if (arcRes.Headers.Keys[i].Trim().ToLower() == "uuid")
                                item.ContentId = arcRes.Headers[i];
                        }
                    }
                    // A file is saved only when both a uuid header and a content-type header were
                    // found. If either is missing, the item is returned with only ContentId
                    // possibly set and FilePath left unset.
                    if (!string.IsNullOrEmpty(item.ContentId) && !string.IsNullOrEmpty(contentType))
                    {
                        string filePath = string.Empty;
                        filePath = objFileMgr.DownloadContentToConvert(arcRes.DataStream, contentType, item.ContentId, failureCode, failureSubCode);
                        item.FilePath = filePath;
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            finally
            {
                // The data stream is closed before the response is disposed. Both steps run on the
                // success, failure and exception paths.
                if (arcRes != null && arcRes.DataStream != null)
                {
                    arcRes.DataStream.Close();
                }
                if (arcRes != null)
                {
                    arcRes.Dispose();
                }
            }

            return item;
        }

       


        /// <summary>
        /// Sends a converted file, or a failure reason, for a content id back to the server. It
        /// returns true only when the server response has no failureResponse. On failure, error
        /// details are appended to contentWriterItem.ExceptionDetails. Any exception leaves the
        /// result false.
        /// </summary>
        public bool WriteConvertedPDFFileToServer(ContentWriterItem contentWriterItem)
        {
            bool fileConverted = false;
            try
            {
                ARCResponse arcRes=null;
                var request = new ContentWriterRequest();
                request.ContentId = contentWriterItem.ContentId;
                request.FilePath = contentWriterItem.ConvertedFilePath;
                request.FailedReason = contentWriterItem.FailureReason;
                // When a failure reason is present, size and time are sent as zero whatever the
                // item holds. Example: FailureReason "timeout" with ConvertedFileSize 5000 sends
                // ProcessedSize 0.
                if (String.IsNullOrEmpty(contentWriterItem.FailureReason))
                {
                    request.ProcessedSize = contentWriterItem.ConvertedFileSize;
                    request.ProcessedTime = contentWriterItem.ProcessTime;
                }
                else
                {
                    request.ProcessedSize = 0;
                    request.ProcessedTime = 0;
                }
                // The file is attached only when a converted path exists, so a failure report can
                // be sent without a file.
                if (!string.IsNullOrEmpty(contentWriterItem.ConvertedFilePath))
                {
                    request.ContentWriterWithAttachment();
                }
                // The request is sent whether or not a file was attached.
                arcRes = m_communicator.Invoke(request);
                if (arcRes.failureResponse != null)
                {
                    fileConverted = false;
                    if (arcRes.failureResponse.errors != null && arcRes.failureResponse.errors.Length > 0)
                    {
                        
                        // Only the first error is reported. The code is appended with no leading
                        // newline, so it joins directly onto any existing ExceptionDetails text.
                        if (!string.IsNullOrEmpty(arcRes.failureResponse.errors[0].code))
                        {
                            contentWriterItem.ExceptionDetails = contentWriterItem.ExceptionDetails + "Error Code: " + arcRes.failureResponse.errors[0].code;
                        }
                        if (!string.IsNullOrEmpty(arcRes.failureResponse.errors[0].subcode))
                        {
                            // Each later part starts on a new line. Example: code "E1" and subcode
                            // "S2" add "Error Code: E1", a newline, then "Sub Error Code: S2".
                            contentWriterItem.ExceptionDetails = contentWriterItem.ExceptionDetails + Environment.NewLine + "Sub Error Code: " + arcRes.failureResponse.errors[0].subcode;
                        }
                        if (!string.IsNullOrEmpty(arcRes.failureResponse.errors[0].message))
                        {
                            contentWriterItem.ExceptionDetails = contentWriterItem.ExceptionDetails + Environment.NewLine + "Exception: " + arcRes.failureResponse.errors[0].message;
                        }

                    }
                }
                else
                    fileConverted = true;
            }
            catch(Exception ex)
            {
                // This exception is recognised by its exact message text. It is written as a
                // medium-priority error log entry instead of going through
                // ILCException.HandleException. Either way the method returns false.
                if (ex.Message == "Root element is missing.")
                {
                    ILCLogging.HandleLogging("Root element is missing.", LogMessageType.Error, LogMessagePriority.Medium);
                }
                else
                    ILCException.HandleException(ex);
            }
            return fileConverted;
        }
    }
}
