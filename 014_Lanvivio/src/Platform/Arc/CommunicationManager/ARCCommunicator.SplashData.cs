/*
 * Reads and writes workspace data on the ARC server and maps the replies into business objects:
 * group permissions on a folder, lazily loaded top-level folders, exchange statistics, the flags
 * returned on entering a workspace, and the workspace splash screen. Each method builds a request
 * object, sends it through m_communicator.Invoke and casts the reply to the expected response
 * type. A failed cast or a missing nested payload ends in an empty, default or null result. The
 * shared requestPro field is created on first use and then partly overwritten per call, so any
 * field a method does not set keeps what an earlier call left in it. Failure replies become a
 * WSBCommunicationException passed to ILCException.HandleException, and only UpdateSplashData also
 * throws it.
 */
#region "Using"
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Communicator.ARC.SerializedClass.ARCSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Common.BusinessObject.Workspace;
using System.Xml.Serialization;

using HighSpeedFileTransfer;
#endregion

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback 
    {
        #region Custom Code

        /// <summary>
        /// Returns one GroupPermission per group grantee of the folder, or an empty list when the
        /// server is not asked or sends nothing usable; IsPermissionLoaded is read here but never
        /// set.
        /// </summary>
        public List<GroupPermission> GetGroupPermissionsOnFolder(AbstractFolder folderObject)
        {
            List<GroupPermission> groupPermissions = new List<GroupPermission>();
            bool view = false;
            bool admin = false;
            bool create = false;
            bool createFolder = false;
            bool updateCF = false;
            ProtectionType controlApplied = ProtectionType.NoProtection;

            // The server is only asked for a folder that already exists there (not in CREATE
            // status), in a lazily loaded workspace, whose permissions are not yet loaded; the
            // null check comes first so the later member accesses cannot run on a null folder.
            if (folderObject != null && folderObject.hasStatus(ChangeStatus.CREATE) == false && folderObject.Workspace.IsWorkspaceLazyLoaded && folderObject.IsPermissionLoaded == false)
            {
                GetPermissionsOnFolderRequest permissionsOnFolderRequest = new GetPermissionsOnFolderRequest();
                permissionsOnFolderRequest.PreparePermissionsRequest(folderObject.Workspace.getWorkSpaceID(), folderObject.CurrentID);
                // The request carries the workspace id and the folder's CurrentID; a reply of any
                // other type becomes null through the cast and yields an empty list.
                GetContentPermissionedGroupsResponse response = m_communicator.Invoke(permissionsOnFolderRequest) as GetContentPermissionedGroupsResponse;

                if (response != null && response.permissionedGroupsResponse != null
                    && response.permissionedGroupsResponse.Permissions != null && response.permissionedGroupsResponse.Permissions.Permissioned != null
                    && response.permissionedGroupsResponse.Permissions.Permissioned.PermissionInfo != null &&response.permissionedGroupsResponse.Permissions.Permissioned.PermissionInfo.Length > 0)
                {
                    foreach (GroupPermissionInfo permissionInfo in response.permissionedGroupsResponse.Permissions.Permissioned.PermissionInfo)
                    {
                        // Only grantees whose IsWorkspaceUser is exactly "F" are processed, and an
                        // id that does not resolve to a workspace group is skipped without error.
                        if (permissionInfo != null && permissionInfo.GranteeInfo != null && permissionInfo.GranteeInfo.IsWorkspaceUser == "F")
                        {
                            WorkspaceUserGroup workspaceUserGroup = folderObject.Workspace.GetWorkspaceUserGroup(permissionInfo.GranteeInfo.GranteeId);
                            if (workspaceUserGroup != null)
                            {
                                // The flags are reset for every grantee so values from the
                                // previous entry in the loop never carry over.
                                view = false;
                                admin = false;
                                create = false;
                                createFolder = false;
                                updateCF = false;
                                controlApplied = ProtectionType.NoProtection;

                                // "CONTROL" sets admin and PERMISSION sets view, and any other
                                // value leaves both false; for example "CONTROL" ends with view
                                // and admin both Applied.
                                if (permissionInfo.Permission == "CONTROL")
                                {
                                    admin = true;
                                }
                                else if (permissionInfo.Permission == PERMISSION)
                                {
                                    view = true;
                                }

                                // Admin implies view, and the following check keeps the pair
                                // consistent so admin is never reported without view.
                                if (admin == true)
                                {
                                    view = true;
                                }

                                if (view == false)
                                {
                                    admin = false;
                                }

                                // Only the two DRM constants change the protection, and any other
                                // DRM value keeps NoProtection.
                                if (permissionInfo.DRM == DRM_NOSAVE)
                                {
                                    controlApplied = ProtectionType.NoSave;
                                }
                                else if (permissionInfo.DRM == DRM_NOSAVENOPRINT)
                                {
                                    controlApplied = ProtectionType.NoSaveNoPrint;
                                }

                                // These grantee flags are true only for an exact "T"; null, "F",
                                // lowercase or padded values all give false.
                                create = (permissionInfo.GranteeInfo.CreateAllowed == "T");
                                createFolder = (permissionInfo.GranteeInfo.CreateFolderAllowed == "T");
                                updateCF = (permissionInfo.GranteeInfo.UpdateFolderCFAllowed == "T");

                                // Each boolean is turned into PermissionApplied.Applied or
                                // NotApplied before the generator builds the permission for this
                                // workspace and group.
                                GroupPermission groupPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(
                                    folderObject.Workspace, workspaceUserGroup, controlApplied,
                                    view ? PermissionApplied.Applied : PermissionApplied.NotApplied,
                                    admin ? PermissionApplied.Applied : PermissionApplied.NotApplied,
                                    create ? PermissionApplied.Applied : PermissionApplied.NotApplied,
                                    createFolder ? PermissionApplied.Applied : PermissionApplied.NotApplied,
                                    updateCF ? PermissionApplied.Applied : PermissionApplied.NotApplied);
                                
                                // Inheritance is set after generation and also needs an exact "T"
                                // to count as Applied.
                                groupPermission.IsInherited = permissionInfo.IsInherited == "T" ? PermissionApplied.Applied : PermissionApplied.NotApplied;
                                groupPermissions.Add(groupPermission);
                            }
                        }
                    }
                }
            }
            return groupPermissions;
        }

        /// <summary>
        /// Fetches the workspace's top-level folders only when it has none yet; if folders are
        /// already present it returns an empty list rather than the existing ones and leaves the
        /// workspace untouched.
        /// </summary>
        public List<AbstractFolder> LazyLoadGetTopLevelFolders(AbstractWorkspace workspace)
        {
            List<AbstractFolder> topLevelFolders = new List<AbstractFolder>();

            if (workspace != null)
            {
                if (workspace.TopLevelFolders == null || workspace.TopLevelFolders.Count == 0)
                {
                    GetSystemSetting(SYSTEM);

                    LazyLoadGetTopLevelFoldersRequest topLevelFolderRequest = new LazyLoadGetTopLevelFoldersRequest();
                    // The request is keyed only by the workspace id, and a reply without a
                    // non-empty folderList yields an empty list.
                    topLevelFolderRequest.PrepareLazyLoadRequest(workspace.getWorkSpaceID());

                    GetFolderEntityResponce response = m_communicator.Invoke(topLevelFolderRequest) as GetFolderEntityResponce;

                    if (response != null && response.m_getFolderEntityResponse != null
                        && response.m_getFolderEntityResponse.contentList != null
                        && response.m_getFolderEntityResponse.contentList.folderList != null
                        && response.m_getFolderEntityResponse.contentList.folderList.Length > 0)
                    {
                        foreach (folder folder in response.m_getFolderEntityResponse.contentList.folderList)
                        {
                            // Each server folder becomes an MnAFolder owned by this workspace;
                            // OriginalName and OriginalIndex keep the server values beside the
                            // editable ILname and index.
                            MnAFolder abstractFolder = new MnAFolder(workspace);
                            abstractFolder.ILname = folder.Name;
                            abstractFolder.OriginalName = folder.Name;
                            abstractFolder.ParentID = folder.ParentID;
                            abstractFolder.CurrentID = folder.Id;
                            // A folder without an index number has any index cleared through
                            // RemoveIndex instead of keeping a default.
                            if (folder.IndexNumber != null)
                            {
                                abstractFolder.Indexer.SetIndex(folder.IndexNumber);
                                abstractFolder.Indexer.OriginalIndex = folder.IndexNumber;
                            }
                            else
                            {
                                abstractFolder.Indexer.RemoveIndex();
                            }

                            abstractFolder.ILorderNumber = folder.OrderNumber;
                            abstractFolder.Version = folder.Version;
                            // The modification time arrives as a millisecond string and is
                            // converted only when present, so a missing value leaves
                            // LastModifiedDate at its default.
                            if (folder.LastModifiedOn != null && (string.IsNullOrEmpty(folder.LastModifiedOn.Milliseconds) == false))
                                abstractFolder.LastModifiedDate = ConvertJavaMiliSecondToDateTime(folder.LastModifiedOn.Milliseconds);

                            // overwrite folder.CreateAllowed, in case, folder.CreateAllowed set to false when actually it should support createing file.
                            if ((workspace.WorkspaceUserRights != null) && workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.Sender) && workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.Admin))
                            {
                                // if user are set as Sender & Admin, then this user are assumed to have the permission to Create
                                abstractFolder.CreateAllowed = true;
                            }
                            else if (string.IsNullOrEmpty(folder.CreateAllowed) == false)
                            {
                                // The flag is compared after trimming and uppercasing, so " f "
                                // gives false, and any other non-empty value, "X" included, gives
                                // true; a null or empty flag leaves CreateAllowed as the
                                // constructor set it.
                                if (folder.CreateAllowed.Trim().ToUpper() == "F")
                                    abstractFolder.CreateAllowed = false;
                                else
                                    abstractFolder.CreateAllowed = true;
                            }

                            // HasFolders is true only for "T" after trimming and uppercasing, and
                            // an empty value leaves it unchanged.
                            if (string.IsNullOrEmpty(folder.HasChildFolders) == false)
                            {
                                abstractFolder.HasFolders = (folder.HasChildFolders.Trim().ToUpper() == "T");
                            }

                            // The folder is added to the result even when its id is already
                            // registered, so the list and ServerObjectList can hold different
                            // objects for one id.
                            topLevelFolders.Add(abstractFolder);

                            // Add the current object to Session
                            if (workspace.ServerObjectList.ContainsKey(abstractFolder.CurrentID) == false)
                            {
                                // ServerObjectList is keyed by CurrentID, and the first object
                                // registered under an id is kept.
                                workspace.ServerObjectList.Add(abstractFolder.CurrentID, abstractFolder);
                            }
                        }
                    }
                }
            }
            // Folders are pushed into the workspace only when at least one was built; setFolders
            // requires the workspace to be an ArcWorkspace.
            if (topLevelFolders.Count > 0)
            {
                (workspace as ArcWorkspace).setFolders(topLevelFolders.ToArray());
            }
            return topLevelFolders;
        }

        /// <summary>
        /// Asks for statistics of one workspace and always returns a details object, which keeps
        /// its default values when the reply has no statistics or is a failure.
        /// </summary>
        public ExchangeStatisticsDetails GetExchangeStatistics(string workspaceId)
        {
            WorkspaceStatisticsRequest request = new WorkspaceStatisticsRequest();
            // The request body is an array holding just this id, serialized to XML and carried in
            // requestPro.Xml.
            request.WorkspaceIds = new string[] { workspaceId };

            
            if (requestPro == null) requestPro = new RequestProperty();
            
            string param1 = this.SerializeToXml(request,typeof(WorkspaceStatisticsRequest));
            requestPro.Xml = param1;

            // The whole serialized request XML is written to the info log before sending.
            this.logInfo("Communication - exchange statistics XML-> " + param1);
            
            GetExchangeStatisticsRequest getExchangeStatisticsRequest = new GetExchangeStatisticsRequest();
            getExchangeStatisticsRequest.WorkspaceId = workspaceId;
            // The XML must already be in requestPro before CreateExchangeStatisticsRequest reads
            // it, which is why serializing comes first.
            getExchangeStatisticsRequest.CreateExchangeStatisticsRequest(requestPro);
            ExchangeStatisticsResponse response = m_communicator.Invoke(getExchangeStatisticsRequest) as ExchangeStatisticsResponse;

            

            ExchangeStatisticsDetails exchangeStatisticsDetails = new ExchangeStatisticsDetails();

            // Process response data
            if (response != null && response.workspaceStatisticsResponse != null
                && response.workspaceStatisticsResponse.WorkspaceStatistics != null && response.workspaceStatisticsResponse.WorkspaceStatistics != null
                && response.workspaceStatisticsResponse.WorkspaceStatistics.Count() > 0)
            {
                // Only the first statistics entry is read, and any further entries in the reply
                // are ignored.
                exchangeStatisticsDetails.WorkspaceId = response.workspaceStatisticsResponse.WorkspaceStatistics[0].WorkspaceId;

                // Each count string is read the same way: null gives 0, otherwise Int32.Parse runs
                // without a guard, so "12" gives 12 while a non-numeric value throws a
                // FormatException out of this method.
                if (response.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfDocuments == null)
                    exchangeStatisticsDetails.NumOfDocuments = 0;
                else
                    exchangeStatisticsDetails.NumOfDocuments = Int32.Parse(response.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfDocuments);

                if (response.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfFolders == null)
                    exchangeStatisticsDetails.NumOfFolder = 0;
                else
                    exchangeStatisticsDetails.NumOfFolder = Int32.Parse(response.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfFolders);

                if (response.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfGroups == null)
                    exchangeStatisticsDetails.NumOfGroups = 0;
                else
                    exchangeStatisticsDetails.NumOfGroups = Int32.Parse(response.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfGroups);

                if (response.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfPermissions == null)
                    exchangeStatisticsDetails.NumOfPermissions = 0;
                else
                    exchangeStatisticsDetails.NumOfPermissions = Int32.Parse(response.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfPermissions);

                if (response.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfPermissionsForWS == null)
                    exchangeStatisticsDetails.NumOfPermissionsForWS = 0;
                else
                    exchangeStatisticsDetails.NumOfPermissionsForWS = Int32.Parse(response.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfPermissionsForWS);

                if (response.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfUsers == null)
                    exchangeStatisticsDetails.NumOfUsers = 0;
                else
                    exchangeStatisticsDetails.NumOfUsers = Int32.Parse(response.workspaceStatisticsResponse.WorkspaceStatistics[0].NumOfUsers);
            }

            // data check and send out result
            if (response != null && response.failureResponse != null)
            {
                // The failure message becomes the exception text, and the code and subcode are
                // mapped to an error code for ArcNextGenerationUi; when HandleException returns,
                // the method still returns the details object.
                WSBCommunicationException exc = new WSBCommunicationException(response.failureResponse.m_status.message);
                string status = response.failureResponse.m_status.code;
                string subCode = response.failureResponse.m_status.subcode;
                exc.ErrorCode = CommonUtilities.ConvertWSBErrorCode(status, subCode, ErrorCodeDestination.ArcNextGenerationUi);
                ILCException.HandleException(exc);
            }

            return exchangeStatisticsDetails;

        }

        /// <summary>
        /// Enters a workspace and reports its content declaration and content gatekeeper state; a
        /// null workspace or a missing reply section leaves the matching property of the flags
        /// object null.
        /// </summary>
        public EnterWorkspaceFlags EnterWorkspace(AbstractWorkspace workspace)
        {
            EnterWorkspaceFlags enterWorkspaceFlags = new EnterWorkspaceFlags();
            if (workspace != null)
            {
                EnterWorkspaceRequest enterWorkspaceRequest = new EnterWorkspaceRequest();
                enterWorkspaceRequest.WorkspaceId = workspace.getWorkSpaceID();
                // The server is asked to always return the content declaration and never the
                // splash, since the splash is fetched separately through GetSplashData.
                enterWorkspaceRequest.ReturnContentDeclaration = EnterWorkspaceReturnFlag.Always;
                enterWorkspaceRequest.ReturnSplash = EnterWorkspaceReturnFlag.Never; 
                enterWorkspaceRequest.enterWorkspaceRequest();
                
                EnterWorkspaceResponse response = m_communicator.Invoke(enterWorkspaceRequest) as EnterWorkspaceResponse;
                if (response != null && response.WorkspaceEntryResponse != null && response.WorkspaceEntryResponse.ContentDeclaration != null)
                {
                    enterWorkspaceFlags.ContentDeclaration = new ContentDeclarationDetails();
                    // The declaration counts as required only for an exact "T".
                    enterWorkspaceFlags.ContentDeclaration.ContentDeclarationRequired = (response.WorkspaceEntryResponse.ContentDeclaration.ContentDeclarationRequired == "T" ? true : false);
                }

                if (response != null && response.WorkspaceEntryResponse != null && response.WorkspaceEntryResponse.WorkspaceUserAccess != null)
                {
                    enterWorkspaceFlags.ContentGatekeeperDetails = new ContentGatekeeperDetails();
                    // The gatekeeper flag uses the string "true" instead of "T" and is case
                    // sensitive, so "True" or "T" both give false.
                    enterWorkspaceFlags.ContentGatekeeperDetails.BlockedByCG = (response.WorkspaceEntryResponse.WorkspaceUserAccess.CGFlag == "true" ? true : false);
                }

                //data check and send out result
                if (response != null && response.failureResponse != null)
                {
                    // Failure handling matches GetExchangeStatistics and does not stop the flags
                    // object from being returned.
                    WSBCommunicationException exc = new WSBCommunicationException(response.failureResponse.m_status.message);
                    string status = response.failureResponse.m_status.code;
                    string subCode = response.failureResponse.m_status.subcode;
                    exc.ErrorCode = CommonUtilities.ConvertWSBErrorCode(status, subCode, ErrorCodeDestination.ArcNextGenerationUi);
                    ILCException.HandleException(exc);
                }
            }

            return enterWorkspaceFlags;

        }

        /// <summary>
        /// Returns null when the reply has no splash array; otherwise the first entry supplies the
        /// button, URL, image title, display option and image flag, and the text is routed by
        /// SplashType.
        /// </summary>
        public SplashDataDetails GetSplashData(AbstractWorkspace workspace)
        {
            SplashDataDetails outSplashData = null;

            if (requestPro == null) requestPro = new RequestProperty();
            // The parsed workspace id is stored in the shared requestPro, which the image request
            // below sends again, so it must be set before both calls.
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());            
            GetWorkspaceSplashRequest getSplashDataRequest = new GetWorkspaceSplashRequest();
            getSplashDataRequest.getWorkspaceSplash(requestPro); // Prepare the request
            GetWorkspaceSplashResponse response = m_communicator.Invoke(getSplashDataRequest) as GetWorkspaceSplashResponse; // Get the response

            if ((response != null) && (response.workspaceSplashGetResponse != null) && (response.workspaceSplashGetResponse.WorkspaceSplash != null))
            {
                outSplashData = new SplashDataDetails();
                // A null AcceptText, or one that equals SPLASH_BUTTON_AGREE once lowercased, gives
                // AGREE, and every other value gives CONTINUE.
                outSplashData.SplashButtonTitle = ((response.workspaceSplashGetResponse.WorkspaceSplash[0].AcceptText == null) || (response.workspaceSplashGetResponse.WorkspaceSplash[0].AcceptText.ToLower().Equals(SPLASH_BUTTON_AGREE))) ? SplashButtonType.AGREE : SplashButtonType.CONTINUE;
                outSplashData.SplashImageURL = response.workspaceSplashGetResponse.WorkspaceSplash[0].SplashUrl;
                outSplashData.SplashImageTitle = response.workspaceSplashGetResponse.WorkspaceSplash[0].SplashImageName;
                if (response.workspaceSplashGetResponse.WorkspaceSplash[0].DisplayType != null)
                {
                    // DisplayType is uppercased before matching the constants, and an unmatched
                    // value leaves SplashOption at its default.
                    switch (response.workspaceSplashGetResponse.WorkspaceSplash[0].DisplayType.ToUpper()) // Set Option Type
                    {
                        case SPLASH_OPTION_DISPLAY_NEVER:
                            outSplashData.SplashOption = SplashOptionsType.DISPLAY_NEVER;
                            break;
                        case SPLASH_OPTION_DISPLAY_ONCE:
                            outSplashData.SplashOption = SplashOptionsType.DISPLAY_ONCE;
                            break;
                        case SPLASH_OPTION_DISPLAY_EVERYTIME:
                            outSplashData.SplashOption = SplashOptionsType.DISPLAY_EVERYTIME;
                            break;
                    }
                }

                if (response.workspaceSplashGetResponse.WorkspaceSplash[0].SplashType != null)
                {
                    // The first entry's text goes to the private text for SPLASH_TYPE_PRIVATE and
                    // to the public text for any other type.
                    if (response.workspaceSplashGetResponse.WorkspaceSplash[0].SplashType.ToUpper() == SPLASH_TYPE_PRIVATE)
                    {
                        outSplashData.SplashPrivateText = response.workspaceSplashGetResponse.WorkspaceSplash[0].SplashText;
                    }
                    else
                    {
                        outSplashData.SplashPublicText = response.workspaceSplashGetResponse.WorkspaceSplash[0].SplashText;
                    }

                    // A second typed entry, when present, is routed by its own type, so if
                    // both carry the same type the second one's text replaces the first.
                    if (response.workspaceSplashGetResponse.WorkspaceSplash.Length > 1 && response.workspaceSplashGetResponse.WorkspaceSplash[1] != null && response.workspaceSplashGetResponse.WorkspaceSplash[1].SplashType != null)
                    {
                        if (response.workspaceSplashGetResponse.WorkspaceSplash[1].SplashType.ToUpper() == SPLASH_TYPE_PRIVATE)
                        {
                            outSplashData.SplashPrivateText = response.workspaceSplashGetResponse.WorkspaceSplash[1].SplashText;
                        }
                        else
                        {
                            outSplashData.SplashPublicText = response.workspaceSplashGetResponse.WorkspaceSplash[1].SplashText;
                        }
                    }
                }
                else
                {
                    // With no SplashType the first entry's text counts as private, and no second
                    // entry is examined.
                    outSplashData.SplashPrivateText = response.workspaceSplashGetResponse.WorkspaceSplash[0].SplashText;
                }

                // Only an exact "T" on the first entry triggers a second request for the image
                // bytes, sent with the same requestPro.
                if (response.workspaceSplashGetResponse.WorkspaceSplash[0].HasImage == "T")
                {
                    GetWorkspaceSplashImageRequest getSplashDataImageRequest = new GetWorkspaceSplashImageRequest();
                    getSplashDataImageRequest.getWorkspaceSplashImage(requestPro); // Prepare the request
                    GetWorkspaceSplashImageResponse responseSplashImg = m_communicator.Invoke(getSplashDataImageRequest) as GetWorkspaceSplashImageResponse; // Get the response
                    try
                    {
                        if ((responseSplashImg != null) && (responseSplashImg.DataStream != null))
                        {
                            using (MemoryStream memStream = new MemoryStream())
                            {
                                // The stream is copied in 1024-byte blocks until Read returns 0,
                                // and readCount starts at 1 so the loop runs at least once; a
                                // 2500-byte stream is read as 1024, 1024, 452 and then 0, and the
                                // final write adds nothing.
                                byte[] data = new byte[1024];
                                int readCount = 1;
                                while (readCount > 0)
                                {
                                    readCount = responseSplashImg.DataStream.Read(data, 0, data.Length);
                                    memStream.Write(data, 0, readCount);
                                }
                                // The bytes are assigned only after the whole stream has been
                                // read, so an exception while reading leaves SplashImage unset.
                                outSplashData.SplashImage = memStream.ToArray(); // Image
                            }
                        }
                    }
                    finally
                    {
                        // Whether or not copying succeeded, the data stream is closed and cleared,
                        // the internal response closed and the response disposed, each only when
                        // present.
                        if ((responseSplashImg != null) && (responseSplashImg.DataStream != null))
                        {
                            responseSplashImg.DataStream.Close();
                            responseSplashImg.DataStream = null;
                        }
                        if ((responseSplashImg != null) && (responseSplashImg.InternalResponse != null))
                        {
                            responseSplashImg.InternalResponse.Close();
                        }
                        if (responseSplashImg != null)
                        {
                            responseSplashImg.Dispose();
                        }
                    }
                }
            }
            else if (response != null && response.failureResponse != null)
            {
                // Adding Exception Handling
                WSBCommunicationException exc = new WSBCommunicationException(response.failureResponse.m_status.message);
                // This failure branch is reached only when the splash payload is missing; after
                // HandleException the method returns null instead of throwing.
                string status = response.failureResponse.m_status.code;
                string subCode = response.failureResponse.m_status.subcode;
                exc.ErrorCode = CommonUtilities.ConvertWSBErrorCode(status, subCode, ErrorCodeDestination.ArcNextGenerationUi);
                ILCException.HandleException(exc);
            }
            return outSplashData;
        }

        /// <summary>
        /// Writes the splash settings of a workspace; a null splashDatas returns without any
        /// request, and otherwise one or two WorkspaceSplash entries are built, serialized and sent
        /// by one of three request variants.
        /// </summary>
        public void UpdateSplashData(SplashDataDetails splashDatas, AbstractWorkspace workspace)
        {
            if (splashDatas == null)
                return;

            if (requestPro == null) requestPro = new RequestProperty();
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
            // FilePath is cleared on every call because the choice of request variant below
            // depends on it, so a path from an earlier call must not cause an attachment upload.
            requestPro.FilePath = null;

            UpdateWorkspaceSplashRequest updateSplashRequest = new UpdateWorkspaceSplashRequest();
            WorkspaceSplashUpdateRequest request = new WorkspaceSplashUpdateRequest();
            if (workspace.IsPublicPrivateEnabled() == Lanvivio.Common.Response.YES)
            {
                // With public/private enabled both entries share display type, image flag, button
                // text and URL, and they differ only in type and text: entry 0 is public, entry 1
                // private.
                request.WorkspaceSplash = new WorkspaceSplash[2]; // 2 Splash (1 Public and 1 Private)
                request.WorkspaceSplash[0] = new WorkspaceSplash();
                request.WorkspaceSplash[1] = new WorkspaceSplash();
                // An option outside the three handled values leaves DisplayType null on both
                // entries.
                switch (splashDatas.SplashOption)
                {
                    case SplashOptionsType.DISPLAY_NEVER:
                        request.WorkspaceSplash[0].DisplayType = SPLASH_OPTION_DISPLAY_NEVER;
                        request.WorkspaceSplash[1].DisplayType = SPLASH_OPTION_DISPLAY_NEVER;
                        break;
                    case SplashOptionsType.DISPLAY_ONCE:
                        request.WorkspaceSplash[0].DisplayType = SPLASH_OPTION_DISPLAY_ONCE;
                        request.WorkspaceSplash[1].DisplayType = SPLASH_OPTION_DISPLAY_ONCE;
                        break;
                    case SplashOptionsType.DISPLAY_EVERYTIME:
                        request.WorkspaceSplash[0].DisplayType = SPLASH_OPTION_DISPLAY_EVERYTIME;
                        request.WorkspaceSplash[1].DisplayType = SPLASH_OPTION_DISPLAY_EVERYTIME;
                        break;
                }
                request.WorkspaceSplash[0].SplashType = SPLASH_TYPE_PUBLIC;
                request.WorkspaceSplash[1].SplashType = SPLASH_TYPE_PRIVATE;
                request.WorkspaceSplash[0].SplashText = splashDatas.SplashPublicText;
                request.WorkspaceSplash[1].SplashText = splashDatas.SplashPrivateText;
                // A non-empty image path wins and is also stored as FilePath; otherwise missing
                // bytes give "F" and present bytes give "T"; for example an empty path with bytes
                // set gives "T" while FilePath stays null.
                if (string.IsNullOrEmpty(splashDatas.SplashImagePath) == false)
                {
                    request.WorkspaceSplash[0].HasImage = "T";
                    request.WorkspaceSplash[1].HasImage = "T";
                    requestPro.FilePath = splashDatas.SplashImagePath;
                }
                else if (splashDatas.SplashImage == null)
                {
                    request.WorkspaceSplash[0].HasImage = "F";
                    request.WorkspaceSplash[1].HasImage = "F";
                }
                else
                {
                    request.WorkspaceSplash[0].HasImage = "T";
                    request.WorkspaceSplash[1].HasImage = "T";
                }
                // The button type maps back to the same constants that GetSplashData reads, AGREE
                // to SPLASH_BUTTON_AGREE and all else to SPLASH_BUTTON_CONTINUE.
                request.WorkspaceSplash[0].AcceptText = ((splashDatas.SplashButtonTitle == SplashButtonType.AGREE) ? SPLASH_BUTTON_AGREE : SPLASH_BUTTON_CONTINUE);
                request.WorkspaceSplash[1].AcceptText = ((splashDatas.SplashButtonTitle == SplashButtonType.AGREE) ? SPLASH_BUTTON_AGREE : SPLASH_BUTTON_CONTINUE);
                request.WorkspaceSplash[0].SplashUrl = splashDatas.SplashImageURL;
                request.WorkspaceSplash[1].SplashUrl = splashDatas.SplashImageURL;
            }
            else
            {
                // Without public/private support a single entry is sent, typed SPLASH_TYPE_PUBLIC
                // but carrying SplashPrivateText.
                request.WorkspaceSplash = new WorkspaceSplash[1]; // 1 Splash (1 Default)
                request.WorkspaceSplash[0] = new WorkspaceSplash();
                switch (splashDatas.SplashOption)
                {
                    case SplashOptionsType.DISPLAY_NEVER:
                        request.WorkspaceSplash[0].DisplayType = SPLASH_OPTION_DISPLAY_NEVER;
                        break;
                    case SplashOptionsType.DISPLAY_ONCE:
                        request.WorkspaceSplash[0].DisplayType = SPLASH_OPTION_DISPLAY_ONCE;
                        break;
                    case SplashOptionsType.DISPLAY_EVERYTIME:
                        request.WorkspaceSplash[0].DisplayType = SPLASH_OPTION_DISPLAY_EVERYTIME;
                        break;
                }
                request.WorkspaceSplash[0].SplashType = SPLASH_TYPE_PUBLIC;
                request.WorkspaceSplash[0].SplashText = splashDatas.SplashPrivateText;
                // The image flag follows the same precedence as in the two-entry case.
                if (string.IsNullOrEmpty(splashDatas.SplashImagePath) == false)
                {
                    request.WorkspaceSplash[0].HasImage = "T";
                    requestPro.FilePath = splashDatas.SplashImagePath;
                }
                else if (splashDatas.SplashImage == null)
                {
                    request.WorkspaceSplash[0].HasImage = "F";
                }
                else
                {
                    request.WorkspaceSplash[0].HasImage = "T";
                }
                request.WorkspaceSplash[0].AcceptText = ((splashDatas.SplashButtonTitle == SplashButtonType.AGREE) ? SPLASH_BUTTON_AGREE : SPLASH_BUTTON_CONTINUE);
                request.WorkspaceSplash[0].SplashUrl = splashDatas.SplashImageURL;
            }

            // 1 - Serialize
            string xml = SerializeToXml(request,typeof(WorkspaceSplashUpdateRequest));
            // The serialized request is trimmed and placed in requestPro.Xml before any of the
            // three request variants reads it.
            requestPro.Xml = xml.Trim();
            // A - Workspace has been created
            // B - Requires to save an updated splash image
            if ((workspace.hasStatus(ChangeStatus.CREATE)) && (!string.IsNullOrEmpty(splashDatas.SplashImageTitle)) && (splashDatas.SplashImage != null))
            {
                // The inline-bytes branch takes precedence over the other two even when an image
                // path was also set, and it sends SplashImageTitle as the file name.
                requestPro.FileName = splashDatas.SplashImageTitle;
                updateSplashRequest.UpdateWorkspaceSplashWithContentBytes(requestPro, splashDatas.SplashImage);
            }
            else if (String.IsNullOrEmpty(requestPro.FilePath))
            {
                // This plain XML update is also used when only image bytes are present on a
                // workspace that is not in CREATE status, so those bytes are not uploaded while
                // HasImage stays "T".
                updateSplashRequest.UpdateWorkspaceSplash(requestPro);
            }
            else // Normal Scenario
            {
                // Here FilePath holds the image path, and the file is sent as an attachment next
                // to the XML.
                updateSplashRequest.UpdateWorkspaceSplashWithAttachment(requestPro);
            }
            // Success is judged only by a non-null workspaceSplashUpdateResponse, and a null reply
            // without failure details returns silently.
            UpdateWorkspaceSplashResponse response = m_communicator.Invoke(updateSplashRequest) as UpdateWorkspaceSplashResponse;
            if (response == null || response.workspaceSplashUpdateResponse == null)
            {
                if (response != null && response.failureResponse != null)
                {
                    // Adding Exception Handling
                    WSBCommunicationException exception = new WSBCommunicationException(response.failureResponse.m_status.message);
                    string status = response.failureResponse.m_status.code;
                    string subCode = response.failureResponse.m_status.subcode;
                    exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(status, subCode, ErrorCodeDestination.ArcNextGenerationUi);
                    ILCException.HandleException(exception);
                    // After HandleException the same exception is rethrown, so callers of this
                    // method, unlike the read methods, see the failure directly.
                    throw exception;
                }
            }
        }
        
        #endregion
    }
}
