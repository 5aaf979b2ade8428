/*
 * Reads and writes workspace data on the server for this communicator: the group permissions on a
 * folder, a workspace's top-level folders, its exchange statistics, the flags returned on entering
 * it, and its splash screen settings. Each method builds a request object, sends it through
 * m_communicator.Invoke, casts the ARCResponse to the expected response type with `as`, and maps
 * the serialized fields into business objects. A cast that fails or a missing nested field leaves
 * the defaults in the result. Server failures carried in failureResponse become a
 * WSBCommunicationException with a converted error code, which is passed to
 * ILCException.HandleException. The requestPro field is created lazily and shared by the
 * statistics and splash methods, so its WorkspaceId, Xml and FilePath carry over from one call to
 * the next.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using HighSpeedFileTransfer;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Workspace;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator,FileTransferClient_Callback
    {
        #region GROUP
        /// <summary>
        /// This method is responsible for sending request to get permissions on a content. This method parses
        /// the response from server and send the list of permissioned groups for a particular content.
        /// </summary>
        /// <param name="folderObject">Folder object</param>
        /// <returns>List of permissioned groups on a folder</returns>
        public List<GroupPermission> GetGroupPermissionsOnFolder(AbstractFolder folderObject)
        {
            // The list stays empty, and no request is sent, when the folder is null, is newly
            // created, belongs to a workspace that is not lazy loaded, or already has its
            // permissions loaded.
            List<GroupPermission> groupPermissions = new List<GroupPermission>();
            if (null != folderObject && false == folderObject.hasStatus(ChangeStatus.Created) && folderObject.Workspace.IsWorkspaceLazyLoaded && !folderObject.IsPermissionLoaded){
                GetPermissionsOnFolderRequest request = new GetPermissionsOnFolderRequest();
                request.PreparePermissionsRequest(folderObject.Workspace.getWorkSpaceID(), folderObject.CurrentID);
                ARCResponse response = m_communicator.Invoke(request);
                // The `as` cast yields null for any other response type, and the guard below then
                // returns the empty list.
                GetContentPermissionedGroupsResponse permissionedGroupsResponse = response as GetContentPermissionedGroupsResponse;
                // Every level of the nested response is null-checked, and an empty PermissionInfo
                // array is treated the same as a missing one.
                if (null != permissionedGroupsResponse && null != permissionedGroupsResponse.permissionedGroupsResponse && null != permissionedGroupsResponse.permissionedGroupsResponse.Permissions && null != permissionedGroupsResponse.permissionedGroupsResponse.Permissions.Permissioned
                     && null != permissionedGroupsResponse.permissionedGroupsResponse.Permissions.Permissioned.PermissionInfo && permissionedGroupsResponse.permissionedGroupsResponse.Permissions.Permissioned.PermissionInfo.Length > 0)
                {
                    foreach (var permission in permissionedGroupsResponse.permissionedGroupsResponse.Permissions.Permissioned.PermissionInfo)
                    {
                        // Only grantees whose IsWorkspaceUser is exactly "F" are mapped. Entries
                        // with "T", a null value or any other value are skipped, as are null
                        // entries.
                        if (null != permission && null != permission.GranteeInfo && permission.GranteeInfo.IsWorkspaceUser == "F")
                        {
                            // The grantee id is resolved against the workspace's own groups. An id
                            // the workspace does not know returns null, and that entry is dropped
                            // without error.
                            WorkspaceUserGroup usergroup = folderObject.Workspace.GetWorkspaceUserGroup(permission.GranteeInfo.GranteeId);
                            if (null != usergroup)
                            {
                                bool seeResult = false;
                                bool controlResult = false;
                                bool createContentResult = false;
                                bool createFolderResult = false;
                                bool updateFolderCFResult = false;
                                ProtectionType type = ProtectionType.Do_Not_Protect;
                                // "CONTROL" turns on control, and the PERMISSION constant turns on
                                // see only. Any other permission string leaves both off, so the
                                // group is still added, but with see and control set to None.
                                if (permission.Permission == "CONTROL")
                                { 
                                    controlResult = true;
                                }
                                else if (permission.Permission == PERMISSION)
                                {
                                    seeResult = true;
                                }
                                // Control implies see, so a CONTROL grant yields Full for both. A
                                // see-only grant keeps control off.
                                if (controlResult)
                                {
                                    seeResult = true;
                                }
                                else if (seeResult)
                                {
                                    controlResult = false;
                                }
                                // DRM_NOSAVE maps to Protect and DRM_NOSAVENOPRINT maps to
                                // Prevent_Print. Any other DRM value keeps Do_Not_Protect.
                                if (permission.DRM == DRM_NOSAVE)
                                {
                                    type = ProtectionType.Protect;
                                }
                                else if (permission.DRM == DRM_NOSAVENOPRINT)
                                {
                                    type = ProtectionType.Prevent_Print;
                                }
                                // The three grantee flags must be exactly "T" to count. The test
                                // is case-sensitive, so "t" or null gives false.
                                createContentResult = permission.GranteeInfo.CreateAllowed == "T";
                                createFolderResult = permission.GranteeInfo.CreateFolderAllowed == "T";
                                updateFolderCFResult = permission.GranteeInfo.UpdateFolderCFAllowed == "T";
                                // The argument order after the protection type is see, control,
                                // create content, create folder, then update folder CF. For
                                // example, Permission "CONTROL", DRM equal to DRM_NOSAVE and
                                // CreateAllowed "T", with the other flags "F", gives Protect with
                                // Full, Full, Full, None, None.
                                GroupPermission groupPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(folderObject.Workspace, usergroup, type, seeResult ? Lanvivio.Common.BusinessObject.PermissionApplied.Full : Lanvivio.Common.BusinessObject.PermissionApplied.None,
                                    controlResult ? Lanvivio.Common.BusinessObject.PermissionApplied.Full : Lanvivio.Common.BusinessObject.PermissionApplied.None, createContentResult ? Lanvivio.Common.BusinessObject.PermissionApplied.Full : Lanvivio.Common.BusinessObject.PermissionApplied.None,
                                    createFolderResult ? Lanvivio.Common.BusinessObject.PermissionApplied.Full : Lanvivio.Common.BusinessObject.PermissionApplied.None, updateFolderCFResult ? Lanvivio.Common.BusinessObject.PermissionApplied.Full : Lanvivio.Common.BusinessObject.PermissionApplied.None);
                                // Inheritance uses the same exact "T" rule: "T" gives Full and
                                // anything else gives None.
                                groupPermission.IsInherited = permission.IsInherited == "T" ? Lanvivio.Common.BusinessObject.PermissionApplied.Full : Lanvivio.Common.BusinessObject.PermissionApplied.None;
                                groupPermissions.Add(groupPermission);
                            }
                        }
                    }
                }
            }
            return groupPermissions;
        }
        #endregion 
        #region FOLDER
        /// <summary>
        /// This method prepares a request for lazy load folder. In response to the request sent it gets the response with
        /// Folder entities. The response is parsed from the XML to FolderEntity object.
        /// </summary>
        /// <param name="workspace">Workspace</param>
        /// <returns>List of folder entity</returns>
        public List<AbstractFolder> LazyLoadGetTopLevelFolders(AbstractWorkspace workspace)
        {
            // The returned list holds only folders built by this call. It is empty when the
            // workspace is null or when folders are already cached.
            var folders = new List<AbstractFolder>();
            if (null != workspace) 
            {
                // The server is asked only when the workspace has no top-level folders yet. If
                // folders are cached, an empty list is returned and the cached folders are left
                // unchanged.
                if (null == workspace.TopLevelFolders || workspace.TopLevelFolders.Count == 0)
                { 
                        // System settings are requested before each folder fetch, ahead of the
                        // folder request itself.
                        GetSystemSetting("SYSTEM");
                        LazyLoadGetTopLevelFoldersRequest request = new LazyLoadGetTopLevelFoldersRequest();
                        request.PrepareLazyLoadRequest(workspace.getWorkSpaceID());
                        ARCResponse response = m_communicator.Invoke(request);
                        GetFolderEntityResponce folderEntityResponse = response as GetFolderEntityResponce;
                        // A missing response level or an empty folderList leaves the list empty,
                        // so setFolders below is skipped.
                        if (null != folderEntityResponse && null != folderEntityResponse.m_getFolderEntityResponse && null != folderEntityResponse.m_getFolderEntityResponse.contentList && null != folderEntityResponse.m_getFolderEntityResponse.contentList.folderList && folderEntityResponse.m_getFolderEntityResponse.contentList.folderList.Length > 0)
                        {
                            foreach (var folderEntity in folderEntityResponse.m_getFolderEntityResponse.contentList.folderList)
                            {
                                // Name is stored both as the working name and as the original
                                // name, so the two start out equal.
                                MnAFolder folder = new MnAFolder(workspace);
                                folder.ILname = folderEntity.Name;
                                folder.OriginalName = folderEntity.Name;
                                folder.ParentID = folderEntity.ParentID;
                                folder.CurrentID = folderEntity.Id;
                                // A server index sets both the current and the original index.
                                // Without one, any index is removed, so the folder carries no
                                // index.
                                if (null != folderEntity.IndexNumber)
                                {
                                    folder.Indexer.SetIndex(folderEntity.IndexNumber);
                                    folder.Indexer.OriginalIndex = folderEntity.IndexNumber;
                                }
                                else
                                {
                                    folder.Indexer.RemoveIndex();
                                }
                                folder.ILorderNumber = folderEntity.OrderNumber;
                                folder.Version = folderEntity.Version;
                                // The modified date is converted only when the milliseconds text
                                // is present and non-empty. Otherwise LastModifiedDate keeps its
                                // default.
                                if (null != folderEntity.LastModifiedOn && !string.IsNullOrEmpty(folderEntity.LastModifiedOn.Milliseconds))
                                {
                                    folder.LastModifiedDate = ConvertJavaMiliSecondToDateTime(folderEntity.LastModifiedOn.Milliseconds);
                                }
                                // A workspace user holding both EnterCreateContent and
                                // CreateContentAllowed gets create rights on every top-level
                                // folder, whatever the per-folder flag says. Otherwise a trimmed,
                                // case-insensitive "F" denies and any other non-empty value
                                // allows; an empty flag leaves the default.
                                if (null != workspace.WorkspaceUserRights && workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.EnterCreateContent) && workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.CreateContentAllowed))
                                {
                                    folder.CreateAllowed = true;
                                }
                                else if (!string.IsNullOrEmpty(folderEntity.CreateAllowed))
                                {
                                    folder.CreateAllowed = folderEntity.CreateAllowed.Trim().ToUpper() == "F" ? false : true;
                                }
                                // Only a trimmed, case-insensitive "T" marks child folders. Any
                                // other non-empty value clears the mark, and an empty value leaves
                                // the default.
                                if (!string.IsNullOrEmpty(folderEntity.HasChildFolders))
                                {
                                    folder.HasFolders = folderEntity.HasChildFolders.Trim().ToUpper() == "T" ? true : false;
                                }
                                folders.Add(folder);
                                // Each folder is registered by CurrentID, but an id already
                                // present keeps the object registered first. This avoids a
                                // duplicate-key Add when the same id arrives again.
                                if (!workspace.ServerObjectList.ContainsKey(folder.CurrentID))
                                {
                                    workspace.ServerObjectList.Add(folder.CurrentID, folder);
                                }
                            }
                        }
                }
            }
            // setFolders runs only when folders were built, and it requires the workspace to be an
            // ArcWorkspace; otherwise the cast gives null. A null workspace never reaches this
            // point, because its list is always empty.
            if (folders.Count > 0)
            {
                (workspace as ArcWorkspace).setFolders(folders.ToArray());
            }
            return folders;
        }
        #endregion
        #region WORKSPACE
        /// <summary>
        /// This method prepares a request to get the statistics for an exchange.
        ///  In response to the request sent it gets the response with exchange statistics. 
        /// The response is parsed from the XML to ExchangeStatisticsDetails object.
        /// </summary>
        /// <param name="workspaceId">Workspace id</param>
        /// <returns>Exchange statistics object</returns>
        public ExchangeStatisticsDetails GetExchangeStatistics(string workspaceId)
        {
            #region parse the response
            // The statistics query carries a single-element id array. It is serialized to XML,
            // stored in the shared requestPro, and then used to build the real request.
            WorkspaceStatisticsRequest exchangeStatisticsRequestDetails = new WorkspaceStatisticsRequest();
            exchangeStatisticsRequestDetails.WorkspaceIds = new string[] { workspaceId };
            // requestPro is created on first use and reused afterwards, so settings from earlier
            // calls can still be on it.
            if(requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            string sendingXml = SerializeToXml(exchangeStatisticsRequestDetails, typeof(WorkspaceStatisticsRequest));
            requestPro.Xml = sendingXml;
            // The full outgoing XML is written to the log.
            logInfo(("Communication - exchange statistics XML-> " + sendingXml)); 
            Lanvivio.Communicator.ARC.Request.GetExchangeStatisticsRequest request =new Lanvivio.Communicator.ARC.Request.GetExchangeStatisticsRequest();
            request.WorkspaceId = workspaceId;
            request.CreateExchangeStatisticsRequest(requestPro);
            ARCResponse response = m_communicator.Invoke(request);
            ExchangeStatisticsResponse exchangeResponse = response as ExchangeStatisticsResponse;
            // A details object is always returned. On failure or an empty response all of its
            // counts keep their defaults.
            ExchangeStatisticsDetails exchangeStatisticsDetails = new ExchangeStatisticsDetails();
            // Only the first statistics entry is read, even if the server returns several.
            if (null != exchangeResponse && null != exchangeResponse.workspaceStatisticsResponse && null != exchangeResponse.workspaceStatisticsResponse.WorkspaceStatistics && null != exchangeResponse.workspaceStatisticsResponse.WorkspaceStatistics && exchangeResponse.workspaceStatisticsResponse.WorkspaceStatistics.Count() > 0)
            {
                exchangeStatisticsDetails.WorkspaceId = exchangeResponse.workspaceStatisticsResponse.WorkspaceStatistics[0].WorkspaceId;
                // Each of the six counts becomes 0 when null and otherwise goes through int.Parse.
                // For example, "42" becomes 42, while non-numeric text throws FormatException and
                // a value beyond int range throws OverflowException.
                if (exchangeResponse.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfDocuments == null)
                {
                    exchangeStatisticsDetails.NumOfDocuments = 0;
                }
                else
                {
                    exchangeStatisticsDetails.NumOfDocuments = int.Parse(exchangeResponse.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfDocuments);
                }
                if (exchangeResponse.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfFolders == null)
                {
                    exchangeStatisticsDetails.NumOfFolder = 0;
                }
                else
                {
                    exchangeStatisticsDetails.NumOfFolder = int.Parse(exchangeResponse.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfFolders);
                }
                if (exchangeResponse.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfGroups == null)
                {
                    exchangeStatisticsDetails.NumOfGroups = 0;
                }
                else
                {   
                    exchangeStatisticsDetails.NumOfGroups = int.Parse(exchangeResponse.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfGroups);
                }
                if (exchangeResponse.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfPermissions == null)
                {
                    exchangeStatisticsDetails.NumOfPermissions = 0;
                }
                else
                {
                    exchangeStatisticsDetails.NumOfPermissions = int.Parse(exchangeResponse.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfPermissions);
                }
                if (exchangeResponse.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfPermissionsForWS == null)
                {
                    exchangeStatisticsDetails.NumOfPermissionsForWS = 0;
                }
                else
                {
                    exchangeStatisticsDetails.NumOfPermissionsForWS = int.Parse(exchangeResponse.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfPermissionsForWS);
                }
                if (exchangeResponse.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfUsers == null)
                {
                    exchangeStatisticsDetails.NumOfUsers = 0;
                }
                else
                {
                    exchangeStatisticsDetails.NumOfUsers = int.Parse(exchangeResponse.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfUsers);
                }
            }
            #endregion
            // Failure handling runs after the mapping, so the details object is still returned if
            // HandleException returns normally.
            if (null != exchangeResponse && exchangeResponse.failureResponse != null)
            {
                var exception = new WSBCommunicationException(exchangeResponse.failureResponse.m_status.message);
                var code = exchangeResponse.failureResponse.m_status.code;
                var subcode = exchangeResponse.failureResponse.m_status.subcode;
                // The server code and subcode are converted together for the ProtocolAdapter
                // destination and stored on the exception before it is handed off.
                exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subcode,
                                                                                          ErrorCodeDestination.
                                                                                              ProtocolAdapter);
                ILCException.HandleException(exception);
            }
            return exchangeStatisticsDetails;
            
        }

        /// <summary>
        /// This method prepares a request .In response to the request sent it gets the response with
        /// login result. The response is parsed from the XML to EnterWorkspaceFlags
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns>EnterWorkspaceFlags</returns>
        public EnterWorkspaceFlags EnterWorkspace(AbstractWorkspace workspace)
        {
            // A null workspace sends no request and returns flags with neither detail object set.
            EnterWorkspaceFlags enterWorkspaceFlags = new EnterWorkspaceFlags();
            if (null != workspace)
            {
                Lanvivio.Communicator.ARC.Request.EnterWorkspaceRequest request = new Lanvivio.Communicator.ARC.Request.EnterWorkspaceRequest();
                request.WorkspaceId = workspace.getWorkSpaceID();
                // The server is told to always return the content declaration and never the
                // splash, because splash data is fetched separately by GetSplashData.
                request.ReturnContentDeclaration = Lanvivio.Communicator.ARC.Request.EnterWorkspaceReturnFlag.Always;
                request.ReturnSplash = Lanvivio.Communicator.ARC.Request.EnterWorkspaceReturnFlag.Never;
                request.enterWorkspaceRequest();
                ARCResponse response = m_communicator.Invoke(request);
                EnterWorkspaceResponse enterWorkspaceResponse = response as EnterWorkspaceResponse;
                if (null != enterWorkspaceResponse && null != enterWorkspaceResponse.WorkspaceEntryResponse && null != enterWorkspaceResponse.WorkspaceEntryResponse.ContentDeclaration)
                {
                    enterWorkspaceFlags.ContentDeclaration = new ContentDeclarationDetails();
                    // ContentDeclaration is created only when the response carries it, and its
                    // required flag is true only for exactly "T".
                    enterWorkspaceFlags.ContentDeclaration.ContentDeclarationRequired = (enterWorkspaceResponse.WorkspaceEntryResponse.ContentDeclaration.ContentDeclarationRequired == "T") ? true : false;
                }
                if (null != enterWorkspaceResponse && null != enterWorkspaceResponse.WorkspaceEntryResponse && null != enterWorkspaceResponse.WorkspaceEntryResponse.WorkspaceUserAccess)
                {
                    enterWorkspaceFlags.ContentGatekeeperDetails = new ContentGatekeeperDetails();
                    // The gatekeeper flag is compared with the lowercase text "true", unlike the
                    // "T" used elsewhere, so "True" or "T" gives false.
                    enterWorkspaceFlags.ContentGatekeeperDetails.BlockedByCG = (enterWorkspaceResponse.WorkspaceEntryResponse.WorkspaceUserAccess.CGFlag == "true") ? true : false;
                }
                // Flags already filled from the response are kept and returned even when a failure
                // is also reported.
                if (null != enterWorkspaceResponse && null!=enterWorkspaceResponse.failureResponse)
                {
                    var exception = new WSBCommunicationException(enterWorkspaceResponse.failureResponse.m_status.message);
                    var code = enterWorkspaceResponse.failureResponse.m_status.code;
                    var subcode = enterWorkspaceResponse.failureResponse.m_status.subcode;
                    exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subcode,
                                                                                              ErrorCodeDestination.
                                                                                                  ProtocolAdapter);
                    ILCException.HandleException(exception);
                }
            }
            return enterWorkspaceFlags;
            
        }
        /// <summary>
        /// GetSplashData
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns>SplashDataDetails</returns>
        public SplashDataDetails GetSplashData(AbstractWorkspace workspace)
        {
            // The result stays null unless the response carries a WorkspaceSplash array, so
            // callers get null both on failure and when no splash is returned.
            SplashDataDetails splashDatas = null;
            if(requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            // The workspace must be non-null with a numeric id, because Int64.Parse throws
            // otherwise. The id set here on the shared requestPro is also used by the image
            // request below.
            requestPro.WorkspaceId = Int64.Parse(workspace.getWorkSpaceID());
            Lanvivio.Platform.Arc.CommunicationManager.Request.GetWorkspaceSplashRequest request = new Lanvivio.Platform.Arc.CommunicationManager.Request.GetWorkspaceSplashRequest();
            request.getWorkspaceSplash(requestPro);
            ARCResponse response = m_communicator.Invoke(request);
            GetWorkspaceSplashResponse getWorkspaceSplashResponse = response as GetWorkspaceSplashResponse;
           
            // Element 0 is read without a length check, so a non-null array is expected to hold at
            // least one entry.
            if (null != getWorkspaceSplashResponse && null != getWorkspaceSplashResponse.workspaceSplashGetResponse && null != getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash)
            {
                splashDatas = new SplashDataDetails();
                // AcceptText is lowercased before comparing, so "Agree" or "AGREE" gives Agree and
                // any other text gives Continue. A null AcceptText defaults to Agree, matching the
                // "agree"/"continue" text that UpdateSplashData writes.
                splashDatas.SplashButtonTitle = getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash[0].AcceptText != null ? (getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash[0].AcceptText.ToLower().Equals("agree") ? SplashButtonType.Agree : SplashButtonType.Continue) : SplashButtonType.Agree;
                // The image URL and image name come from the first entry only.
                splashDatas.SplashImageURL = getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash[0].SplashUrl;
                splashDatas.SplashImageTitle = getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash[0].SplashImageName;
                
                // Display types are upper-cased first. An unrecognised value matches no case and
                // leaves SplashOption at its default.
                if (getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash[0].DisplayType != null)
                {
                    switch (getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash[0].DisplayType.ToUpper())
                    {
                        case "DISPLAY_NEVER":
                            splashDatas.SplashOption = SplashOptionsType.Never;
                            break;
                        case "DISPLAY_ONCE":
                            splashDatas.SplashOption = SplashOptionsType.Once;
                            break;
                        case "DISPLAY_EVERYTIME":
                            splashDatas.SplashOption = SplashOptionsType.Everytime;
                            break;
                    }
                }
                // A typed first entry fills the text field for its own type. For example, [PUBLIC
                // "a", PRIVATE "b"] gives public "a" and private "b", and the reverse order gives
                // the same result.
                if (getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash[0].SplashType !=null)
                {
                    if (getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash[0].SplashType.ToUpper() == "PRIVATE")
                    {
                        splashDatas.SplashPrivateText = getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash[0].SplashText;
                    }
                    else
                    {
                        splashDatas.SplashPublicText = getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash[0].SplashText;
                    }
                    // The element at index 1 is read when the response holds a second typed
                    // entry; each entry fills the text field matching its own type, whatever its
                    // position.
                    if (getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash.Length > 1 && getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash[1].SplashType != null && getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash[1].SplashType.ToUpper() == "PRIVATE")
                    {
                        splashDatas.SplashPrivateText = getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash[1].SplashText;
                    }
                    else if (getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash.Length > 1 && getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash[1].SplashType != null)
                    {
                        splashDatas.SplashPublicText = getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash[1].SplashText;
                    }
                }
                else
                {
                    // An untyped first entry is taken as public text, and any second entry is then
                    // ignored.
                    splashDatas.SplashPublicText = getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash[0].SplashText;
                }
                // The image is fetched in a second request only when the first entry's HasImage is
                // exactly "T". That request reuses requestPro, so it targets the same workspace
                // id.
                if (getWorkspaceSplashResponse.workspaceSplashGetResponse.WorkspaceSplash[0].HasImage == "T")
                {
                    Lanvivio.Platform.Arc.CommunicationManager.Request.GetWorkspaceSplashImageRequest splashImageRequest = new Lanvivio.Platform.Arc.CommunicationManager.Request.GetWorkspaceSplashImageRequest();
                    splashImageRequest.getWorkspaceSplashImage(requestPro);
                    ARCResponse splashImageResponse = m_communicator.Invoke(splashImageRequest);
                    GetWorkspaceSplashImageResponse getWorkspaceSplashImageResponse = splashImageResponse as GetWorkspaceSplashImageResponse;

                    try
                    {
                        if (null != getWorkspaceSplashImageResponse && null != getWorkspaceSplashImageResponse.DataStream)
                        {
                            using (System.IO.MemoryStream writer = new System.IO.MemoryStream())
                            {
                                byte[] buffer = new byte[1024];
                                // read starts at 1 so the loop is entered once. The loop copies
                                // 1024-byte chunks until Read returns 0, and that final
                                // zero-length Write adds nothing.
                                int read = 1;

                                while (read > 0)
                                {
                                    read = getWorkspaceSplashImageResponse.DataStream.Read(buffer, 0, buffer.Length);
                                    writer.Write(buffer, 0, read);
                                }

                                // The image is stored only when a stream was returned. Otherwise
                                // SplashImage keeps its default.
                                splashDatas.SplashImage = writer.ToArray();

                            }
                        }
                        
                    }
                    finally
                    {
                        // Cleanup runs even if reading throws. It closes the data stream and
                        // clears it, then closes the internal response, then disposes the response
                        // object.
                        if(getWorkspaceSplashImageResponse != null && getWorkspaceSplashImageResponse.DataStream != null)
                        {
                            getWorkspaceSplashImageResponse.DataStream.Close();
                            getWorkspaceSplashImageResponse.DataStream = null;
                        }
                        if(getWorkspaceSplashImageResponse != null && getWorkspaceSplashImageResponse.InternalResponse != null)
                        {
                            getWorkspaceSplashImageResponse.InternalResponse.Close();
                        }
                        if(getWorkspaceSplashImageResponse != null)
                        {
                            getWorkspaceSplashImageResponse.Dispose();
                        }
                    }
                }
            }
            else if (null != getWorkspaceSplashResponse && null!=getWorkspaceSplashResponse.failureResponse )
            {
                // This branch runs only when no splash array came back. After HandleException the
                // method returns null if the handler does not throw.
                var exception = new WSBCommunicationException(getWorkspaceSplashResponse.failureResponse.m_status.message);
                var code = getWorkspaceSplashResponse.failureResponse.m_status.code;
                var subcode = getWorkspaceSplashResponse.failureResponse.m_status.subcode;
                exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subcode,
                                                                                          ErrorCodeDestination.
                                                                                              ProtocolAdapter);
                ILCException.HandleException(exception);
            }
            return splashDatas;
        }
        /// <summary>
        /// Sends the splash screen settings of a workspace to the server.
        /// </summary>
        /// <param name="splashDatas">Splash data to save</param>
        /// <param name="workspace">Workspace</param>
        public void UpdateSplashData(SplashDataDetails splashDatas,AbstractWorkspace workspace)
        {
            // Null splash data returns immediately without sending anything.
            if (null == splashDatas)
            {
                return;
            }
            if(requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            // FilePath is reset because requestPro is shared. A path left from an earlier call
            // would otherwise choose the attachment upload below.
            requestPro.WorkspaceId = Int64.Parse(workspace.getWorkSpaceID());
            requestPro.FilePath = null;
            Lanvivio.Platform.Arc.CommunicationManager.Request.UpdateWorkspaceSplashRequest request = new Lanvivio.Platform.Arc.CommunicationManager.Request.UpdateWorkspaceSplashRequest();
            WorkspaceSplashUpdateRequest splashUpdateRequest = new WorkspaceSplashUpdateRequest();
           
            // When public/private splash is enabled, two entries are sent: PUBLIC at index 0 and
            // PRIVATE at index 1, sharing display type, image flag, accept text and URL. Otherwise
            // a single PUBLIC entry is sent and the private text is not sent.
            if (workspace.IsPublicPrivateEnabled() == Common.Response.Success)
            {
                splashUpdateRequest.WorkspaceSplash = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.WorkspaceSplash[2];
                splashUpdateRequest.WorkspaceSplash[0] = new Platform.Arc.CommunicationManager.Response.SerializedResponseObject.WorkspaceSplash();
                splashUpdateRequest.WorkspaceSplash[1] = new Platform.Arc.CommunicationManager.Response.SerializedResponseObject.WorkspaceSplash();
                // Both entries get the same display type. An option outside these three cases
                // leaves DisplayType unset on both.
                switch (splashDatas.SplashOption)
                {
                    case SplashOptionsType.Never:
                        splashUpdateRequest.WorkspaceSplash[0].DisplayType = "DISPLAY_NEVER";
                        splashUpdateRequest.WorkspaceSplash[1].DisplayType = "DISPLAY_NEVER";
                        break;
                    case SplashOptionsType.Once:
                        splashUpdateRequest.WorkspaceSplash[0].DisplayType = "DISPLAY_ONCE";
                        splashUpdateRequest.WorkspaceSplash[1].DisplayType = "DISPLAY_ONCE";
                        break;
                    case SplashOptionsType.Everytime:
                        splashUpdateRequest.WorkspaceSplash[0].DisplayType = "DISPLAY_EVERYTIME";
                        splashUpdateRequest.WorkspaceSplash[1].DisplayType = "DISPLAY_EVERYTIME";
                        break;
                }
                splashUpdateRequest.WorkspaceSplash[0].SplashType = "PUBLIC";
                splashUpdateRequest.WorkspaceSplash[1].SplashType = "PRIVATE";
                splashUpdateRequest.WorkspaceSplash[0].SplashText = splashDatas.SplashPublicText;
                splashUpdateRequest.WorkspaceSplash[1].SplashText = splashDatas.SplashPrivateText;
                
                // A non-empty image path takes priority: HasImage is "T" and the path goes onto
                // requestPro for an attachment upload. With no path, HasImage is "F" when there
                // are no image bytes and "T" when bytes are present.
                if (!string.IsNullOrEmpty(splashDatas.SplashImagePath))
                {
                    splashUpdateRequest.WorkspaceSplash[0].HasImage = "T";
                    splashUpdateRequest.WorkspaceSplash[1].HasImage = "T";
                    requestPro.FilePath = splashDatas.SplashImagePath;
                }
                else if (null == splashDatas.SplashImage)
                {
                    splashUpdateRequest.WorkspaceSplash[0].HasImage = "F";
                    splashUpdateRequest.WorkspaceSplash[1].HasImage = "F";
                }
                else
                {
                    splashUpdateRequest.WorkspaceSplash[0].HasImage = "T";
                    splashUpdateRequest.WorkspaceSplash[1].HasImage = "T";
                }
                // Agree is written as "agree" and every other button type as "continue", which
                // GetSplashData reads back as Agree and Continue.
                splashUpdateRequest.WorkspaceSplash[0].AcceptText = splashDatas.SplashButtonTitle == SplashButtonType.Agree ? "agree" : "continue";
                splashUpdateRequest.WorkspaceSplash[1].AcceptText = splashDatas.SplashButtonTitle == SplashButtonType.Agree ? "agree" : "continue";
                splashUpdateRequest.WorkspaceSplash[0].SplashUrl = splashDatas.SplashImageURL;
                splashUpdateRequest.WorkspaceSplash[1].SplashUrl = splashDatas.SplashImageURL;

            }
            else
            {

                                
                // The single-entry form mirrors the two-entry branch for the PUBLIC entry only.
                splashUpdateRequest.WorkspaceSplash = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.WorkspaceSplash[1];
                splashUpdateRequest.WorkspaceSplash[0] = new Platform.Arc.CommunicationManager.Response.SerializedResponseObject.WorkspaceSplash();
                
                switch (splashDatas.SplashOption)
                {
                    case SplashOptionsType.Never:
                        splashUpdateRequest.WorkspaceSplash[0].DisplayType = "DISPLAY_NEVER";
                        break;
                    case SplashOptionsType.Once:
                        splashUpdateRequest.WorkspaceSplash[0].DisplayType = "DISPLAY_ONCE";
                        break;
                    case SplashOptionsType.Everytime:
                        splashUpdateRequest.WorkspaceSplash[0].DisplayType = "DISPLAY_EVERYTIME";
                        break;
                }
                
                
                splashUpdateRequest.WorkspaceSplash[0].SplashType = "PUBLIC";
                
                splashUpdateRequest.WorkspaceSplash[0].SplashText = splashDatas.SplashPublicText;
                        
                // The image rule here is the same as in the two-entry branch: path first, then
                // absent bytes give "F", and present bytes give "T".
                if (!string.IsNullOrEmpty(splashDatas.SplashImagePath))
                {
                    splashUpdateRequest.WorkspaceSplash[0].HasImage = "T";
                    requestPro.FilePath = splashDatas.SplashImagePath;
                }
                else if (null == splashDatas.SplashImage)
                {
                    splashUpdateRequest.WorkspaceSplash[0].HasImage = "F";
                }
                else
                {
                    splashUpdateRequest.WorkspaceSplash[0].HasImage = "T";
                }

                splashUpdateRequest.WorkspaceSplash[0].AcceptText = splashDatas.SplashButtonTitle == SplashButtonType.Agree ? "agree" : "continue";
                splashUpdateRequest.WorkspaceSplash[0].SplashUrl = splashDatas.SplashImageURL;
            }
            // The request object is serialized, trimmed and stored on requestPro, and all three
            // send paths below use it.
            string sendingXml = SerializeToXml(splashUpdateRequest, typeof(WorkspaceSplashUpdateRequest));
            requestPro.Xml = sendingXml.Trim();
            // A newly created workspace with an image title and bytes uploads the bytes under that
            // title, and this check wins even if a path is also set. Otherwise, no path means a
            // plain update with no file attached, even when HasImage is "T" from bytes; a path
            // means an attachment upload.
            if(workspace.hasStatus(ChangeStatus.Created) && !string.IsNullOrEmpty(splashDatas.SplashImageTitle) && null!=splashDatas.SplashImage)
            {
                requestPro.FileName = splashDatas.SplashImageTitle;
                request.UpdateWorkspaceSplashWithContentBytes(requestPro, splashDatas.SplashImage);
            }
            else if (string.IsNullOrEmpty(requestPro.FilePath))
            {
                request.UpdateWorkspaceSplash(requestPro);
            }
            else
            {
                request.UpdateWorkspaceSplashWithAttachment(requestPro);
            }

            // Nothing is returned. Success is seen only as a non-null
            // workspaceSplashUpdateResponse.
            ARCResponse response = m_communicator.Invoke(request);
            UpdateWorkspaceSplashResponse updateWorkspaceSplashResponse = response as UpdateWorkspaceSplashResponse;
            // A missing result without a failureResponse returns silently. A reported failure goes
            // to HandleException and is then rethrown, so the caller always sees it.
            if (null == updateWorkspaceSplashResponse || null == updateWorkspaceSplashResponse.workspaceSplashUpdateResponse)
            {
                if (null != updateWorkspaceSplashResponse && null != updateWorkspaceSplashResponse.failureResponse)
                {
                    var exception = new WSBCommunicationException(updateWorkspaceSplashResponse.failureResponse.m_status.message);
                    var code = updateWorkspaceSplashResponse.failureResponse.m_status.code;
                    var subcode = updateWorkspaceSplashResponse.failureResponse.m_status.subcode;
                    exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subcode,
                                                                                              ErrorCodeDestination.
                                                                                                  ProtocolAdapter);
                    ILCException.HandleException(exception);
                    throw exception;
                }
            }
        }

        
        #endregion 
    }
}
