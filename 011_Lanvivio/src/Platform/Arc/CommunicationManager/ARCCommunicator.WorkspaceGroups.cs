/*
 * Sends requests to the ARC server through m_communicator.Invoke and turns the typed responses
 * into settings on the current user, ServerReport objects or group and folder objects. Most
 * methods share the lazily created requestPro field: each one overwrites its WorkspaceId and,
 * where a body is needed, its Xml, which SerializeToXml builds from a serializable request class.
 * The report builders follow one pattern: copy the status from a normal response, copy the code,
 * subcode and message from failureResponse otherwise, and fall back to a generic
 * "400"/"IL_ARC_GEN_0000" report when neither is present. GetSystemSetting also updates
 * AggregatorBulkLimit, isIRMEnabled and Context.currentContext.User, which other code reads later.
 * GetFolderChildrens goes through getFolderEntity and stores the results on the workspace. The two
 * public folder update methods pass an update type string to updateFolderInternal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;
using System.Xml.Serialization;
using System.IO;
using System.Text.RegularExpressions;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Common.Utilities;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.BusinessObject;
using HighSpeedFileTransfer;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using System.Xml;



namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Fetches every setting in settingCategory and walks the returned Settings array, matching
        /// each Name against the known setting constants. A match writes to this communicator
        /// (AggregatorBulkLimit, isIRMEnabled) or to Context.currentContext.User. Some names are
        /// matched by upper-casing and trimming, others by a case-insensitive string.Compare on the
        /// trimmed name. The method returns true on every path, including a null response, so the
        /// result carries no success information. The only step that always runs is the clamping of
        /// AggregatorBulkLimit at the end.
        /// </summary>
        public bool GetSystemSetting(String settingCategory)
        {
            Lanvivio.Common.Utilities.RequestProperty requestPro = new Lanvivio.Common.Utilities.RequestProperty();
            Lanvivio.Communicator.ARC.Request.SystemSettingRequest systemSettingRequest = new Lanvivio.Communicator.ARC.Request.SystemSettingRequest();
            systemSettingRequest.getSystemSettingRequest(requestPro, settingCategory);
            Lanvivio.Platform.Arc.CommunicationManager.Response.SystemSettingResponse systemSettingResponse = m_communicator.Invoke(systemSettingRequest) as Lanvivio.Platform.Arc.CommunicationManager.Response.SystemSettingResponse;

            if (systemSettingResponse != null && systemSettingResponse.m_SystemSettingResponse != null && systemSettingResponse.m_SystemSettingResponse.Settings != null)
            {
                for (int i = 0; i <= systemSettingResponse.m_SystemSettingResponse.Settings.Length - 1; i++)
                {
                    // The constant is compared against an upper-cased, trimmed name, so the server
                    // may send the name in any case.
                    if (systemSettingResponse.m_SystemSettingResponse.Settings[i].Name.ToUpper().Trim() == AGGREGATOR_MAX_LIMIT)
                    {
                        int iAggregatorBulkLimit = 0;
                        // When TryParse fails it leaves 0, for example a value of "abc". The
                        // clamping below then replaces that 0 with the configured limit.
                        int.TryParse(systemSettingResponse.m_SystemSettingResponse.Settings[i].Value.ToUpper().Trim(), out iAggregatorBulkLimit);
                        AggregatorBulkLimit = iAggregatorBulkLimit;
                    }

                    else if (string.Compare(systemSettingResponse.m_SystemSettingResponse.Settings[i].Name.Trim(), LARGE_FOLDER_NAMES_ENABLED, true) == 0)
                    {
                        // An empty or null Value leaves the user's flag unchanged. Otherwise only
                        // "T" enables it, in any case and with any surrounding spaces, so " t "
                        // gives true and "F" or "yes" gives false.
                        if (!string.IsNullOrEmpty(systemSettingResponse.m_SystemSettingResponse.Settings[i].Value) && Context.currentContext.User != null)
                        {
                            var strLargerFolderFlag = systemSettingResponse.m_SystemSettingResponse.Settings[i].Value.ToUpper().Trim();
                            Context.currentContext.User.IsLongFolderNamesEnabled = strLargerFolderFlag == "T";
                        }
                    }

                    else if (string.Compare(systemSettingResponse.m_SystemSettingResponse.Settings[i].Name.Trim(), LARGE_FOLDER_NAMES_ENABLED_DCN, true) == 0)
                    {
                        // Uses the same "T"-only rule as the flag above, but applies it to the DCN
                        // variant of the long folder names setting.
                        if (!string.IsNullOrEmpty(systemSettingResponse.m_SystemSettingResponse.Settings[i].Value) && Context.currentContext.User != null)
                        {
                            var strLargerFolderFlag = systemSettingResponse.m_SystemSettingResponse.Settings[i].Value.ToUpper().Trim();
                            Context.currentContext.User.IsLongFolderNamesDCNEnabled = strLargerFolderFlag == "T";
                        }
                    }

                    else if (systemSettingResponse.m_SystemSettingResponse.Settings[i].Name.ToUpper().Trim() == IRM_ENABLED)
                    {
                        // This is the reverse of the long-folder rule: any value other than "F"
                        // enables IRM, including an empty string.
                        var strRMEnable = systemSettingResponse.m_SystemSettingResponse.Settings[i].Value.ToUpper().Trim();
                        isIRMEnabled = strRMEnable == "F" ? false : true;

                    }
                    else if (systemSettingResponse.m_SystemSettingResponse.Settings[i].Name.ToUpper().Trim() == INVALID_MIME_TYPES)
                    {
                        var strMimeTypes = systemSettingResponse.m_SystemSettingResponse.Settings[i].Value.ToUpper().Trim();
                        // The types are taken only while the user has no list yet, so the first
                        // non-empty value wins on repeated calls. The value is upper-cased and
                        // split on ';' without trimming each part, so "a/b; c/d" gives "A/B" and "
                        // C/D".
                        if (!string.IsNullOrEmpty(strMimeTypes) && Context.currentContext.User != null && (Context.currentContext.User.InvalidMimeTypes == null ||
                            Context.currentContext.User.InvalidMimeTypes.Length == 0))
                        {
                            Context.currentContext.User.InvalidMimeTypes = strMimeTypes.Split(';');
                        }
                    }
                    else if (systemSettingResponse.m_SystemSettingResponse.Settings[i].Name.ToUpper().Trim() == DOWNLOAD_DOMAIN_CLIENT)
                    {
                        var DOWNLOAD_DOMAIN_TO_APPND = systemSettingResponse.m_SystemSettingResponse.Settings[i].Value.ToUpper().Trim();
                        // The same first-value-wins rule applies here. The value is upper-cased
                        // and split on commas into a List, for example "x,y" gives ["X","Y"].
                        if (!string.IsNullOrEmpty(DOWNLOAD_DOMAIN_TO_APPND) && Context.currentContext.User != null && (Context.currentContext.User.AllowableDownloadDomainClients == null ||
                            Context.currentContext.User.AllowableDownloadDomainClients.Count == 0))
                        {
                            Context.currentContext.User.AllowableDownloadDomainClients = DOWNLOAD_DOMAIN_TO_APPND.Split(',').ToList<string>();
                        }
                    }
                    else if (systemSettingResponse.m_SystemSettingResponse.Settings[i].Name.ToUpper().Trim() == DOWNLOAD_DOMAIN)
                    {
                        var DOWNLOAD_URL_TO_APPND = systemSettingResponse.m_SystemSettingResponse.Settings[i].Value.ToUpper().Trim();
                        // DownloadDomain is written only while it is null or empty, so a domain
                        // that is already set is never replaced by this loop.
                        if (!string.IsNullOrEmpty(DOWNLOAD_URL_TO_APPND) && Context.currentContext.User != null && string.IsNullOrEmpty(Context.currentContext.User.DownloadDomain))
                        {
                            Context.currentContext.User.DownloadDomain = DOWNLOAD_URL_TO_APPND;
                        }
                    }
                    else if (systemSettingResponse.m_SystemSettingResponse.Settings[i].Name.ToUpper().Trim() == DOWNLOAD_URL)
                    {
                        var DOWNLOAD_IPS = systemSettingResponse.m_SystemSettingResponse.Settings[i].Value.ToUpper().Trim();
                        // Despite the setting's name, this fills DownloadURLs. The value is
                        // comma-split and upper-cased, and only while the list is null or empty.
                        if (!string.IsNullOrEmpty(DOWNLOAD_IPS) && Context.currentContext.User != null && (Context.currentContext.User.DownloadURLs == null ||
                            Context.currentContext.User.DownloadURLs.Count == 0))
                        {
                            Context.currentContext.User.DownloadURLs = DOWNLOAD_IPS.Split(',').ToList<string>();
                        }
                    }
                    else if (systemSettingResponse.m_SystemSettingResponse.Settings[i].Name.ToUpper().Trim() == ENABLE_MULTI_THREAD_DOWNLOAD)
                    {
                        // A null Value leaves the flag untouched, but an empty Value gets through
                        // this check and enables multi-thread download.
                        if (systemSettingResponse.m_SystemSettingResponse.Settings[i].Value != null && Context.currentContext.User != null)
                        {
                            var strMultiThreadDownload = systemSettingResponse.m_SystemSettingResponse.Settings[i].Value.ToUpper().Trim();
                            // Multi-thread download uses the same rule as IRM: anything but "F"
                            // enables it.
                            Context.currentContext.User.EnableMultiThreadDownload = strMultiThreadDownload == "F" ? false : true;
                        }

                    }
                }
            }
            // Clamps the limit: a zero or negative value is replaced by the configured
            // AGGREGATORBULKCALLLIMIT, and a positive value is capped by it. For example, server
            // 500 with config 200 gives 200, and server 100 with config 200 gives 100.
            // AggregatorBulkLimit is not reset at the start, so without a server setting the
            // previous value is the one clamped. Int32.Parse throws if the configured value is not
            // an integer.
            if (AggregatorBulkLimit <= 0)
                AggregatorBulkLimit = Int32.Parse(BusinessConfiguration.GetConfigurationValue(AGGREGATORBULKCALLLIMIT));
            else if (AggregatorBulkLimit > 0)
            {
                int limit = Int32.Parse(BusinessConfiguration.GetConfigurationValue(AGGREGATORBULKCALLLIMIT));
                if (limit < AggregatorBulkLimit)
                    AggregatorBulkLimit = limit;
            }
            return true;
        }

        /// <summary>
        /// Builds a create-document-with-attachment request from p_request and returns the response
        /// cast to CreateDocumentResponse. The cast yields null if Invoke returns another response
        /// type.
        /// </summary>
        public Lanvivio.Platform.Arc.CommunicationManager.Response.CreateDocumentResponse createDocumentWithAttachment(Lanvivio.Common.Utilities.RequestProperty p_request, string batchID)
        {
            Boolean isBatch = false;
            Lanvivio.Platform.Arc.CommunicationManager.Request.CreateDocumentRequest createDocumentRequest = new Lanvivio.Platform.Arc.CommunicationManager.Request.CreateDocumentRequest();

            // A non-empty batchID is written into the caller's p_request itself and switches the
            // request to batch mode. A null or empty batchID leaves p_request untouched.
            if (!String.IsNullOrEmpty(batchID) && batchID != "")
            {
                p_request.BatchID = batchID;
                isBatch = true;
            }

            createDocumentRequest.createDocumentWithAttRequest(p_request, isBatch);
            return m_communicator.Invoke(createDocumentRequest) as Lanvivio.Platform.Arc.CommunicationManager.Response.CreateDocumentResponse;
        }


        /// <summary>
        /// Sets the workspace freeze setting to "T" for FREEZE and to "F" for any other enum
        /// value. A response carrying any Status counts as Success, even when the status code
        /// reports an error, so callers should also check Code and SubCode.
        /// </summary>
        public ServerReport FreezUnFreezIndex(string workspaceId, Lanvivio.Common.Utilities.FREEZEUNFREEZEINDEX wsFreezeSetting)
        {

            logInfo("Communication Freeze & Unfreeze Workspace - Start - Setting Set From Platform ->" + wsFreezeSetting.ToString() + " Time -> ");
            // After validation, long.Parse throws for a workspaceId that is not numeric, before
            // any request is sent.
            CommonUtilities.ValidateParameter("FreezUnFreezIndex", workspaceId);
            // requestPro is a shared field that is created once and then reused. Here only
            // WorkspaceId and Xml are overwritten, so other properties set by earlier calls, such
            // as Version set by DeleteWorkspaceGroup, remain on it.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            requestPro.WorkspaceId = long.Parse(workspaceId);
            FreezUnFreezWorkspaceRequest freezeUnfreezereq = new FreezUnFreezWorkspaceRequest();


            // The freeze state travels as a one-element workspaceSetting array inside a
            // WorkspaceSettingsUpdateRequest. That request is serialized into requestPro.Xml
            // before FreezUnFreezIndexRequest is given requestPro.
            WorkspaceSettingsUpdateRequest workspareSetting = new WorkspaceSettingsUpdateRequest();
            workspaceSetting[] m_workspaceSetting = new workspaceSetting[1];
            workspaceSetting workspaceSeting = new workspaceSetting();

            workspaceSeting.TypeName = WORKSPACE_SETTING_FREEZE;
            if (wsFreezeSetting == FREEZEUNFREEZEINDEX.FREEZE)
            {
                workspaceSeting.Value = "T";
            }
            else
            {
                workspaceSeting.Value = "F";
            }
            m_workspaceSetting[0] = workspaceSeting;
            workspareSetting.m_workspaceSetting = m_workspaceSetting;
            String reqXml = SerializeToXml(workspareSetting, typeof(WorkspaceSettingsUpdateRequest));
            requestPro.Xml = reqXml;

            ServerReport reports = new ServerReport();
            // StartTime and EndTime bracket the server round trip, so the difference between them
            // is the call's duration.
            reports.StartTime = DateTime.Now;

            freezeUnfreezereq.FreezUnFreezIndexRequest(requestPro);

            FreezUnFreezWorkspaceResponse freezeUnfreezerResponse = m_communicator.Invoke(freezeUnfreezereq) as FreezUnFreezWorkspaceResponse;

            if (freezeUnfreezerResponse != null && freezeUnfreezerResponse.m_workspaceSettingsListResponse != null && freezeUnfreezerResponse.m_workspaceSettingsListResponse.Status != null)
            {
                reports.CommandStatus = Lanvivio.Common.SyncCommandStatus.Complete;

                reports.Code = freezeUnfreezerResponse.m_workspaceSettingsListResponse.Status.code;
                reports.SubCode = freezeUnfreezerResponse.m_workspaceSettingsListResponse.Status.m_subcode;
                // When the server sends no subcode, SubCode takes the value of Code. For example,
                // code "200" with no subcode gives SubCode "200".
                if (string.IsNullOrEmpty(reports.SubCode))
                {
                    reports.SubCode = reports.Code;
                }
                reports.ErrorCode = freezeUnfreezerResponse.m_workspaceSettingsListResponse.Status.m_errorId;
                reports.Message = freezeUnfreezerResponse.m_workspaceSettingsListResponse.Status.message;
                reports.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(freezeUnfreezerResponse.m_workspaceSettingsListResponse.Status.code, freezeUnfreezerResponse.m_workspaceSettingsListResponse.Status.m_subcode, ErrorCodeDestination.PLATFORM);
            }
            else
            {
                // Without a status, a failureResponse is converted into a
                // WSBCommunicationException carrying the mapped platform error code and passed to
                // ILCException.HandleException. The report gets Code and SubCode but no Message.
                // With neither status nor failureResponse, the report is only marked Error, with
                // no codes.
                if (freezeUnfreezerResponse != null && freezeUnfreezerResponse.failureResponse != null)
                {
                    WSBCommunicationException cuex = new WSBCommunicationException(freezeUnfreezerResponse.failureResponse.m_status.message);
                    reports.Code = freezeUnfreezerResponse.failureResponse.m_status.code;
                    reports.SubCode = freezeUnfreezerResponse.failureResponse.m_status.subcode;//SubCode
                    cuex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(reports.Code, reports.SubCode, ErrorCodeDestination.PLATFORM);
                    ILCException.HandleException(cuex);
                }
                reports.CommandStatus = Lanvivio.Common.SyncCommandStatus.Error;

            }

            reports.EndTime = DateTime.Now;
            logInfo("Communication Freeze & Unfreeze Workspace - End - Time -> ");

            return reports;
        }

        /// <summary>
        /// Returns a ServerReport whose WorkspaceGroups maps each group Id, as a string, to its
        /// GroupName. The report also carries the server status or a generic error.
        /// </summary>
        public ServerReport GetGroupsInWorkspace(string workspaceId)
        {
            logInfo("Communication Get Workspace Group - Start - Time -> ");
            Boolean isResponseEmpty = false;
            CommonUtilities.ValidateParameter("GetGroupsInWorkspace", workspaceId);
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            requestPro.WorkspaceId = long.Parse(workspaceId);

            GetWorkspaceGroupRequest workspaceUsersReq = new GetWorkspaceGroupRequest();
            workspaceUsersReq.getWorkspaceGroup(requestPro);
            WorkspaceGroupResponse workspaceUsersResponse = m_communicator.Invoke(workspaceUsersReq) as WorkspaceGroupResponse;


            int groupCount = 0;
            var reports = new ServerReport();


            // There are three outcomes: a normal response, whose group count and status are read;
            // a failureResponse with a status, whose code, message and mapped error are copied;
            // and anything else, which is treated as empty.
            if (workspaceUsersResponse != null && workspaceUsersResponse.getWorkspaceGroupResponse != null)
            {
                if (workspaceUsersResponse.getWorkspaceGroupResponse.WorkspaceGroup != null)
                {
                    groupCount = workspaceUsersResponse.getWorkspaceGroupResponse.WorkspaceGroup.Length;
                }
                if (workspaceUsersResponse.getWorkspaceGroupResponse.Status != null)
                {
                    reports.Code = workspaceUsersResponse.getWorkspaceGroupResponse.Status.code;
                    reports.SubCode = workspaceUsersResponse.getWorkspaceGroupResponse.Status.subCode;
                }
                else
                {
                    // A normal response without a Status is treated as empty even when it lists
                    // groups. groupCount has already been set, so such a report carries the
                    // generic error codes and the groups together.
                    isResponseEmpty = true;
                }
            }
            else if (workspaceUsersResponse != null && workspaceUsersResponse.failureResponse != null && workspaceUsersResponse.failureResponse.m_status != null)
            {
                reports.Code = workspaceUsersResponse.failureResponse.m_status.code;
                reports.Message = workspaceUsersResponse.failureResponse.m_status.message;
                reports.SubCode = workspaceUsersResponse.failureResponse.m_status.subcode;
                reports.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(workspaceUsersResponse.failureResponse.m_status.code, workspaceUsersResponse.failureResponse.m_status.subcode, ErrorCodeDestination.PLATFORM);
            }
            else
            {
                isResponseEmpty = true;
            }

            if (isResponseEmpty)
            {
                // These are the generic fallback values, and GetFolderChildrens uses the same set.
                // The message text comes from the "SyncRpt_ContactAdmin" resource.
                reports.Code = "400";
                reports.SubCode = "IL_ARC_GEN_0000";
                reports.Message = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                reports.ErrorCode = "IL_ARC_GEN_0000";
                reports.ResponseString = "";
                reports.WsbErrorCode = "IL_ARC_GEN_0000";
            }

            // groupCount is 0 on every path except a normal response with a WorkspaceGroup array,
            // so the loop runs only in that case. Null entries in the array are skipped.
            for (int i = 0; i <= groupCount - 1; i++)
            {
                if (workspaceUsersResponse != null && workspaceUsersResponse.getWorkspaceGroupResponse != null && workspaceUsersResponse.getWorkspaceGroupResponse.WorkspaceGroup[i] != null)
                {
                    reports.WorkspaceGroups.Add(workspaceUsersResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].Id.ToString(), workspaceUsersResponse.getWorkspaceGroupResponse.WorkspaceGroup[i].GroupName);
                }
            }
            logInfo("Communication Get Workspace Group - End - Time -> ");
            return reports;
        }

        public Lanvivio.Common.BusinessObject.Interface.IWorkspaceUserGroup CreateWorkspaceGroup(AbstractUserGroup absCreateGroup)
        {
            // Creates one group in the group's own workspace and wraps the outcome in an
            // ArcWorkspaceUserGroup. On success that object carries the new CurrentID and Version;
            // on failure it carries the mapped status code and message.
            CommonUtilities.ValidateParameter("Create Group Method - Abstract", absCreateGroup);

            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            // The workspace id comes from absCreateGroup.Workspace.getWorkSpaceID(), and
            // long.Parse throws if that id is not numeric.
            requestPro.WorkspaceId = long.Parse(absCreateGroup.Workspace.getWorkSpaceID());

            CreateGroupRequest createGroupReq = new CreateGroupRequest();

            #region "Group Create Request Parameter"
            GroupCreateRequest groupCreate = new GroupCreateRequest();
            workspaceGroup[] wsGroup = new workspaceGroup[1];
            // The array has length 1, so this loop runs exactly once and sends a single group with
            // FtsEnabled, GroupName and GroupType from absCreateGroup.
            for (int i = 0; i < wsGroup.Length; i++)
            {
                workspaceGroup group = new workspaceGroup();
                group.FtsEnabled = absCreateGroup.FtsEnabled;
                group.GroupName = absCreateGroup.Name;
                group.GroupType = absCreateGroup.GroupType;
                wsGroup[i] = group;
            }
            groupCreate.WorkspaceGroupsCreate = wsGroup;
            #endregion "Group Create Request Parameter"

            String bulkGroupCreateRequestXML = SerializeToXml(groupCreate, typeof(GroupCreateRequest));

            requestPro.Xml = bulkGroupCreateRequestXML;
            createGroupReq.createGroupRequest(requestPro);

            CreateGroupResponse createGroupResponse = m_communicator.Invoke(createGroupReq) as CreateGroupResponse;

            // This object is returned on every path. If the response has neither a created group
            // nor a failureResponse, CreateStatus and StatusCode keep whatever defaults
            // ArcWorkspaceUserGroup gives them.
            ArcWorkspaceUserGroup response = new ArcWorkspaceUserGroup(absCreateGroup.Workspace);

            String code = String.Empty;
            string subCode = String.Empty;

            // Only the first returned group is read, which matches the single group sent.
            if (createGroupResponse != null && createGroupResponse.m_GroupCreateResponse != null && createGroupResponse.m_GroupCreateResponse.WorkspaceGroups[0] != null)
            {
                response.CreateStatus = Lanvivio.Common.Response.Success;
                response.CurrentID = createGroupResponse.m_GroupCreateResponse.WorkspaceGroups[0].WorkspaceGroupId;
                response.Version = createGroupResponse.m_GroupCreateResponse.WorkspaceGroups[0].Version;
            }
            else if (createGroupResponse != null && createGroupResponse.failureResponse != null)
            {
                response.CreateStatus = Common.Response.Failure;
                code = createGroupResponse.failureResponse.m_status.code;
                subCode = createGroupResponse.failureResponse.m_status.subcode;
                response.StatusCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.PLATFORM);
                response.StatusMessage = createGroupResponse.failureResponse.m_status.message;
            }

            return response;
        }

        public bool DeleteWorkspaceGroup(Lanvivio.Platform.ObjectImpl.AbstractUserGroup absDeleteGroup)
        {

            // Reports a deletion whenever Invoke returns a response with no failureResponse. The
            // response body is not examined further.
            bool isGroupDeleted = false;

            CommonUtilities.ValidateParameter("Delete Group Method - Abstract", absDeleteGroup);

            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }

            requestPro.WorkspaceId = long.Parse(absDeleteGroup.Workspace.getWorkSpaceID());
            DeleteGroupRequest deleteGroupReq = new DeleteGroupRequest();
            // The group's Version goes on the shared requestPro, and the group's CurrentID is
            // passed alongside it. The Version value stays on requestPro for later calls.
            requestPro.Version = absDeleteGroup.Version;
            deleteGroupReq.deleteGroupRequest(requestPro, absDeleteGroup.CurrentID);
            ARCResponse response = m_communicator.Invoke(deleteGroupReq);

            if (response != null && response.failureResponse == null)
            {
                isGroupDeleted = true;
            }

            return isGroupDeleted;
        }

        public IndexSettingResponse getIndexSetting(Common.Utilities.RequestProperty p_request)
        {
            // This is a pass-through: the caller's RequestProperty is used as given, and the
            // result is null if the response is not an IndexSettingResponse.
            global::Lanvivio.Communicator.ARC.Request.IndexSettingRequest indexSettingRequest = new global::Lanvivio.Communicator.ARC.Request.IndexSettingRequest();
            indexSettingRequest.getIndexSettingRequest(p_request);
            return m_communicator.Invoke(indexSettingRequest) as IndexSettingResponse;
        }

        public GetPDFContentResponse getPDFContent(int p_workspaceID, long p_documentID)
        {
            // Builds the request from the workspace and document ids alone, without touching
            // requestPro. The result is null if the response is of another type.
            GetPDFContentRequest getPDFContentRequest = new GetPDFContentRequest();
            getPDFContentRequest.getPDFContentRequest(p_workspaceID, p_documentID);
            return m_communicator.Invoke(getPDFContentRequest) as GetPDFContentResponse;
        }





        public Lanvivio.Platform.Arc.CommunicationManager.Response.GetFolderEntityResponce getFolderEntity(long p_workspaceID, long p_folderID)
        {
            // requestPro is created if it is absent, but this request is built only from the
            // arguments, three literal "F" values and the client id from ConnectionParameters.
            if (requestPro == null)
            {
                requestPro = new Lanvivio.Common.Utilities.RequestProperty();

            }

            GetFolderEntityRequest getFolderEntityRequest = new GetFolderEntityRequest();
            getFolderEntityRequest.getFolderEntityData(p_workspaceID, p_folderID, "F", "F", "F", ConnectionParameters.GetClientId());
            return m_communicator.Invoke(getFolderEntityRequest) as Lanvivio.Platform.Arc.CommunicationManager.Response.GetFolderEntityResponce;
        }

        public ServerReport GetFolderChildrens(AbstractWorkspace p_workspace, long p_folderID)
        {
            ServerReport reports = new ServerReport();
            // The workspace is cast directly to ArcWorkspace, so any other AbstractWorkspace
            // causes an InvalidCastException before any request is made.
            Lanvivio.Platform.Arc.ObjectImpl.ArcWorkspace  arcwrksp = (ArcWorkspace)p_workspace;
            Lanvivio.Platform.Arc.CommunicationManager.Response.GetFolderEntityResponce response = getFolderEntity(long.Parse(arcwrksp.getWorkSpaceID()), p_folderID);
            // When the entity response has a status, the report copies that status even if the
            // status describes an error. The folder and document lists are then converted and
            // stored on the workspace.
            if (response != null && response.m_getFolderEntityResponse != null && response.m_getFolderEntityResponse.m_status != null)
            {
                reports.Code = response.m_getFolderEntityResponse.m_status.code;
                reports.Message = response.m_getFolderEntityResponse.m_status.message;
                reports.ErrorCode = response.m_getFolderEntityResponse.m_status.errorId;
                reports.SubCode = response.m_getFolderEntityResponse.m_status.subCode;
                reports.WsbErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(response.m_getFolderEntityResponse.m_status.code, response.m_getFolderEntityResponse.m_status.subCode, ErrorCodeDestination.PLATFORM);

                AbstractFolder[] res = CommunicationHelper.CreateFolders(response.m_getFolderEntityResponse.contentList.folderList, (ArcWorkspace)p_workspace);
                AbstractDocument[] res1 = CommunicationHelper.CreateDocuments(response.m_getFolderEntityResponse.contentList.documentList, (ArcWorkspace)p_workspace);
                // setFolders and setDocuments are called only for non-empty results, so a folder
                // with no children leaves the workspace's existing lists as they were.
                if (res != null && res.Length != 0)
                {
                    ((ArcWorkspace)p_workspace).setFolders(res);
                }
                if (res1 != null && res1.Length != 0)
                {
                    ((ArcWorkspace)p_workspace).setDocuments(res1);
                }
            }
            else if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
            {
                reports.Code = response.failureResponse.m_status.code;
                reports.Message = response.failureResponse.m_status.message;
                reports.ErrorCode = response.failureResponse.m_status.errorId;
                reports.SubCode = response.failureResponse.m_status.subcode;
                reports.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, ErrorCodeDestination.PLATFORM);
            }
            else
            {
                // This is the same generic fallback used by GetGroupsInWorkspace, applied when
                // neither a status nor a failure status came back.
                reports.Code = "400";
                reports.Message = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                reports.ErrorCode = "IL_ARC_GEN_0000";
                reports.SubCode = "IL_ARC_GEN_0000";
                reports.ResponseString = "";
                reports.WsbErrorCode = "IL_ARC_GEN_0000";
            }
            return reports;
        }

        public GetWorkspaceUserDataResponce getUserData(Common.Utilities.RequestProperty p_request, string emailId)
        {

            // This is a pass-through that sends the caller's RequestProperty and the email id. The
            // result is null if the response is not a GetWorkspaceUserDataResponce.
            GetUserDataRequest getUserDataRequest = new GetUserDataRequest();
            getUserDataRequest.getUserData(p_request, emailId);
            return m_communicator.Invoke(getUserDataRequest) as GetWorkspaceUserDataResponce;

        }

        private DateTime ConvertJavaMiliSecondToDateTime(string iLMS)
        {
            // The string is read as milliseconds since 1970-01-01 UTC and the result is converted
            // to local time. For example, "86400000" is one day, which gives 1970-01-02 00:00 UTC
            // shown in local time. long.Parse throws on non-numeric input.
            long javaTimeStamp = long.Parse(iLMS);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return dt.Add(new TimeSpan(javaTimeStamp * TimeSpan.TicksPerMillisecond)).ToLocalTime();
        }

        // serialize-reusable-function
        private static string SerializeToXml(object serializeObject, Type type)
        {
            string result = string.Empty;
            try
            {
                // Mapping the empty prefix to the empty namespace keeps the serializer from adding
                // the xsi and xsd namespace declarations to the root element.
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                ns.Add("", "");

                MemoryStream ms = new MemoryStream();
                XmlSerializer s = new XmlSerializer(type);

                // UTF8Encoding(false) writes no byte order mark, so the decoded string does not
                // begin with a U+FEFF character.
                System.Text.Encoding utf8 = new System.Text.UTF8Encoding(false);


                XmlTextWriter xmlTW = new XmlTextWriter(ms, utf8);
                s.Serialize(xmlTW, serializeObject, ns); //ns removes the default namespace.

                // The bytes are taken from the writer's underlying MemoryStream and decoded back
                // into a string for requestPro.Xml.
                result = UTF8ByteArrayToString(((MemoryStream)xmlTW.BaseStream).ToArray());



            }



            catch (Exception e)
            {
                // Any failure during serialization is rethrown as a WSBCommunicationException that
                // wraps the original exception and names this method.
                throw new WSBCommunicationException("Method Name - SerializeToXml", e);
            }
            return result.Trim();


        }

        /// <summary>
        /// Decodes the bytes as UTF-8. SerializeToXml writes no byte order mark, so none appears in
        /// its output.
        /// </summary>
        private static string UTF8ByteArrayToString(byte[] characters)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            string constructedString = encoding.GetString(characters);
            return (constructedString);
        }

         private byte[] StringToUTF8ByteArray(string pXmlString)
        {
            // Encodes the string as UTF-8. GetBytes never emits a byte order mark, so the array
            // holds only the encoded characters.
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();

            return encoding.GetBytes(pXmlString);
        }

        // serialize-reusable-function -end

        public List<ServerReport> updateUnIndexFolder(List<SyncUpdateFolderCommand> syncFolderCmds, bool forceImmediateAlert)
        {
            // The string "updateUnIndexFolder" is the exact value that the private updateFolder
            // compares against to take its alternate path.
            return updateFolderInternal(syncFolderCmds, "updateUnIndexFolder", forceImmediateAlert);
        }

        public List<ServerReport> updateFolder(List<SyncUpdateFolderCommand> syncFolderCmds, bool forceImmediateAlert)
        {
            // Passes "updateFolder", which the private updateFolder handles on its default path.
            return updateFolderInternal(syncFolderCmds, "updateFolder", forceImmediateAlert);
        }
        private ARCResponse updateFolder(AbstractFolder absfolder, string updateType, bool forceImmediateAlert)
        {
            // Sends a one-folder FolderUpdateRequest and returns the raw ARCResponse, leaving the
            // caller to interpret success or failure. Id, Name and IndexingDisabled always come
            // from the folder cast to MnAFolder. Only ParentID and Version differ between the two
            // paths.
            Lanvivio.Common.Utilities.CommonUtilities.ValidateParameter("Update folder", absfolder);

            if (requestPro == null)
            {
                requestPro = new Lanvivio.Common.Utilities.RequestProperty();
            }

            UpdateFolderRequest updateFolderReq = new UpdateFolderRequest();
            FolderUpdateRequest bulkUpdateFolderRequest = new FolderUpdateRequest();
            Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.folder[] folder = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.folder[1];

            // The comparison is exact and case-sensitive; any other updateType, including
            // "updateunindexfolder", takes the default path.
            if (updateType == "updateUnIndexFolder")
            {
                AbstractFolder[] folderDetails = GetFolderDetails(absfolder);
                // ParentID and Version come from GetFolderDetails instead of the local folder.
                // Each iteration overwrites folder[0], so with several details the last one wins.
                // With no details, folder[0] stays null, WorkspaceId keeps its earlier value and
                // no custom fields are attached.
                for (int i = 0; i <= folderDetails.Length - 1; i++)
                {
                    MnAFolder objMnAfolder = absfolder as MnAFolder;
                    Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.folder objMNAFolder = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.folder();
                    objMNAFolder.Id = objMnAfolder.CurrentID;
                    objMNAFolder.Name = objMnAfolder.Name;
                    objMNAFolder.IndexingDisabled = objMnAfolder.Indexer.IndexingDisabled;
                    objMNAFolder.ParentID = folderDetails[i].ParentID;
                    objMNAFolder.Version = folderDetails[i].Version;
                    folder[0] = objMNAFolder;
                    requestPro.WorkspaceId = long.Parse(objMnAfolder.Workspace.getWorkSpaceID());
                }
            }
            else
            {
                // This loop runs once and fills folder[0] using the folder's own ParentID and
                // Version.
                for (var i = 0; i < 1; i++)
                {
                    MnAFolder objMnAfolder = absfolder as MnAFolder;
                    Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.folder objMNAFolder = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.folder();
                    objMNAFolder.Id = objMnAfolder.CurrentID;
                    objMNAFolder.Name = objMnAfolder.Name;
                    objMNAFolder.IndexingDisabled = objMnAfolder.Indexer.IndexingDisabled;
                    objMNAFolder.ParentID = objMnAfolder.ParentID;
                    objMNAFolder.Version = objMnAfolder.Version;
                    folder[i] = objMNAFolder;
                    requestPro.WorkspaceId = long.Parse(objMnAfolder.Workspace.getWorkSpaceID());
                }
            }
            // The folder's changed custom field values go with the update, as in the aggregated
            // folder update.
            Dictionary<string, string> cfPair = (absfolder as MnAFolder).getUpdatedCustomFields();
            // Custom fields are attached only when a folder entry exists and at least one changed
            // field is present. Each key becomes a Field Id and each value becomes its FieldValue.
            if (folder[0] != null && cfPair != null && cfPair.Count > 0)
            {
                folder[0].CustomFields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields();
                folder[0].CustomFields.fields = cfPair.Select(p => new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field { Id = p.Key, FieldValue = p.Value }).ToArray();
            }
            bulkUpdateFolderRequest.folders = folder;
            String bulkUpdateFolderReqXML = SerializeToXml(bulkUpdateFolderRequest, typeof(FolderUpdateRequest));
            requestPro.Xml = bulkUpdateFolderReqXML;
            // The complete request XML, including folder names and custom field values, is written
            // to the info log.
            logInfo("Communication - Update Folder Request -> " + bulkUpdateFolderReqXML);


            updateFolderReq.updateFolderRequest(requestPro);
            // Returns the response exactly as Invoke gave it, with no status checks or conversion.
            return m_communicator.Invoke(updateFolderReq);
        }


   

    }



}
