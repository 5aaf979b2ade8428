/*
 * Builds and reads ARC server data for the client through typed request objects sent with
 * m_communicator.Invoke, with each response cast back with `as` and null-checked. It builds an
 * MnADocument's version list from a history report plus one entity call per version. It resolves a
 * working set's child workspaces. It downloads one document version after a precheck and hands the
 * stream or an error code to DownloadFileManager. It reads the PM batch limit setting. It adds
 * no-access group permissions to workspace content: ApplyExplicitlyRevokedPermissions handles
 * items in the pushed permission list first, then passes what it handled to
 * ApplyRevokePermToNoPermContent, which covers every other content object in the workspace's
 * ServerObjectList.
 */
using System;
using System.Collections.Generic;
using HighSpeedFileTransfer;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.folderUpdateResponse;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.WorkingSet;
using DocumentVersion = Lanvivio.Common.BusinessObject.DocumentVersion;
using ResponseContentPermission = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ContentPermissions;
using ContentPermissionInfo = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ContentPermissionInfo;
using SerializedResponseObject = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Task = System.Threading.Tasks.Task;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        #region "ICommunicator Interface methods"
        /// <summary>
        /// Acts only on MnADocument; any other content is left untouched. It makes one history
        /// report call, then one entity call for each distinct version number found in that report.
        /// </summary>
        public void PopulateContentVersionInfo(AbstractContent contentObject)
        {
            if (contentObject is MnADocument)
            {
                MnADocument mnaDoc = (MnADocument)contentObject;

                // Resetting to an empty list first means that if the report has no rows, or every
                // entity call fails, the document ends with no versions rather than keeping an
                // older list.
                mnaDoc.SetContentVersions(new List<ContentVersion>());
                List<ContentVersion> listofVersions = new List<ContentVersion>();

                //Get the docreport service requets
                DocumentHistoryReportRequest currentVersionReport = new DocumentHistoryReportRequest();
                // The IDs go in as strings here, but the per-version request parses them with
                // int.Parse and long.Parse, so a non-numeric ID throws there, and nothing in this
                // method catches it.
                currentVersionReport.PrepareDocumentHistoryReport(mnaDoc.Workspace.getWorkSpaceID(), mnaDoc.CurrentID);

                DocumentHistoryReportResponse currentVersionResponse = m_communicator.Invoke(currentVersionReport) as DocumentHistoryReportResponse;

                //check on number of rows present, if not present nothing else to do

                if ((currentVersionResponse != null) && (currentVersionResponse.m_workspaceReportResponse != null) && (currentVersionResponse.m_workspaceReportResponse.ReportResponse != null) &&
                    (currentVersionResponse.m_workspaceReportResponse.ReportResponse.DataSet != null) && (currentVersionResponse.m_workspaceReportResponse.ReportResponse.DataSet.Rows != null) &&
                    (currentVersionResponse.m_workspaceReportResponse.ReportResponse.DataSet.Rows.Length > 0))
                {
                    var rows = currentVersionResponse.m_workspaceReportResponse.ReportResponse.DataSet.Rows;
                    var versionNumbersFromDocumentHistoryReport = new List<string>();

                    // Collects distinct version strings in order of first appearance, skipping
                    // null rows, empty values and "0" (compared after trimming). Example:
                    // ViewedVersion values "2", "1", "2", "0" give ["2", "1"].
                    for (int i = 0; i < rows.Length; i++)
                    {
                        if (rows[i] != null && !string.IsNullOrEmpty(rows[i].ViewedVersion) &&
                            (rows[i].ViewedVersion.Trim() != "0") &&
                            (!(versionNumbersFromDocumentHistoryReport.Contains(rows[i].ViewedVersion))))
                        {
                            versionNumbersFromDocumentHistoryReport.Add(rows[i].ViewedVersion);
                        }
                    }

                    for (int i = 0; i < versionNumbersFromDocumentHistoryReport.Count; i++)
                    {
                        GetDocumentEntityRequest getdocumentRequest = new GetDocumentEntityRequest();
                        // One request per distinct version, with the version string passed
                        // unchanged together with the fixed flag values and the client ID.
                        getdocumentRequest.getArcMnADocumentRequest(int.Parse(mnaDoc.Workspace.getWorkSpaceID()), long.Parse(mnaDoc.CurrentID),
                            versionNumbersFromDocumentHistoryReport[i],
                            "F",
                            "T", "F", ConnectionParameters.GetClientId());

                        GetDocumentEntityResponse getDocumentResponse = m_communicator.Invoke(getdocumentRequest) as GetDocumentEntityResponse;

                        // Versions whose entity call returns null or no entityDocument are skipped
                        // silently, so the final list can be shorter than the distinct version
                        // list.
                        if (getDocumentResponse != null && getDocumentResponse.getDocumentResponse != null && getDocumentResponse.getDocumentResponse.entityDocument != null)
                        {
                            DocumentVersion contentVersion = new DocumentVersion();
                            // The version string and FileSize are parsed here; a non-numeric value
                            // throws out of the whole method, and versions already collected are
                            // not stored.
                            contentVersion.VersionNumber = int.Parse(versionNumbersFromDocumentHistoryReport[i]);
                            contentVersion.ContentName = getDocumentResponse.getDocumentResponse.entityDocument.Name;
                            contentVersion.ContentExtension = getDocumentResponse.getDocumentResponse.entityDocument.Extension;
                            contentVersion.Size = Int64.Parse(getDocumentResponse.getDocumentResponse.entityDocument.FileSize);
                            contentVersion.ParentContent = mnaDoc;

                            // UpdatedBy is built from Firstname, then a space and Secondname.
                            // Example: "Ann" and "Lee" give "Ann Lee"; with only "Lee" present the
                            // result is " Lee".
                            if (!string.IsNullOrEmpty(getDocumentResponse.getDocumentResponse.entityDocument.CreatedBy.Firstname))
                            {
                                contentVersion.UpdatedBy = getDocumentResponse.getDocumentResponse.entityDocument.CreatedBy.Firstname;
                            }

                            if (!string.IsNullOrEmpty(getDocumentResponse.getDocumentResponse.entityDocument.CreatedBy.Secondname))
                            {
                                contentVersion.UpdatedBy = contentVersion.UpdatedBy + " " + getDocumentResponse.getDocumentResponse.entityDocument.CreatedBy.Secondname;
                            }
                            // UpdatedOn is set only when the milliseconds string is present, and
                            // is stored as the DateTime's default ToString text.
                            if (!string.IsNullOrEmpty(getDocumentResponse.getDocumentResponse.entityDocument.CreatedOn.Milliseconds))
                            {
                                contentVersion.UpdatedOn = getDocumentResponse.getDocumentResponse.entityDocument.CreatedOn.GetAsDateTime().ToString();
                            }
                            // Only the exact string "T" sets these flags; any other value leaves
                            // them at their defaults.
                            if (getDocumentResponse.getDocumentResponse.entityDocument.HasNote == "T")
                            {
                                contentVersion.HasNote = true;
                            }
                            if (getDocumentResponse.getDocumentResponse.entityDocument.NoteRequired == "T")
                            {
                                contentVersion.IsNoteRequired = true;
                            }
                            listofVersions.Add(contentVersion);
                        }
                    }
                }
                // Replaces the empty list set at the start only when at least one version was
                // built.
                if (listofVersions.Count > 0)
                {
                    mnaDoc.SetContentVersions(listofVersions);
                }
            }
        }

       
        /// <summary>
        /// Fetches the server's children of the working set and matches them by ID against the
        /// supplied workspaces array. Children are matched only when their WorkspaceType is "ARC"
        /// and the working set is ALL_WORKSPACES; for any other working set type the children end
        /// up empty.
        /// </summary>
        public void SetWorkingSetChildrens(IWorkspace[] workspaces, AbstractWorkingSet workingSet)
        {
            ILCLogging.HandleLogging("Entering Method - ArcCommunicator.GetWorkingSets", LogMessageType.INFO, LogMessagePriority.LOW);
            var getWorkingSetRequest = new WorkingSetChildrensRequest();

            var request = new Lanvivio.Common.Utilities.RequestProperty();
            getWorkingSetRequest.GetWorkingSetChildrensRequest(request, workingSet.WorkingSetId);

            var getWorkingSetResponse = m_communicator.Invoke(getWorkingSetRequest) as WorkingSetChildrenResponse;

            var childrenWorkspaces = new List<AbstractBusinessObject>();
            var errorCode = string.Empty;
            var errorSubCode = string.Empty;
            List<string> childrenIds = new List<string>();
            if (getWorkingSetResponse != null && getWorkingSetResponse.m_GetWorkingSetChildrensResponse != null &&
                getWorkingSetResponse.m_GetWorkingSetChildrensResponse.workspaces != null)
            {
                if (getWorkingSetResponse.m_GetWorkingSetChildrensResponse.workspaces.Length > 0)
                {
                    var length = getWorkingSetResponse.m_GetWorkingSetChildrensResponse.workspaces.Length;
                    for (var i = 0; i < length; i++)
                    {
                        // Each child is compared with every entry in workspaces, so duplicate IDs
                        // in that array add the same ID more than once. Children with a null Id
                        // never match.
                        if (getWorkingSetResponse.m_GetWorkingSetChildrensResponse.workspaces[i].WorkspaceType == "ARC" && workingSet.WorkingSetType == WorkingSetType.ALL_WORKSPACES)
                        {
                            // Find the workspace in ALLWorkspaces and add it to the working set childrens
                            foreach (var workspace in workspaces)
                            {
                                if ((getWorkingSetResponse.m_GetWorkingSetChildrensResponse.workspaces[i].Id != null) && (getWorkingSetResponse.m_GetWorkingSetChildrensResponse.workspaces[i].Id == workspace.getWorkSpaceID()))
                                {
                                    childrenWorkspaces.Add((AbstractBusinessObject)workspace);
                                    childrenIds.Add(getWorkingSetResponse.m_GetWorkingSetChildrensResponse.workspaces[i].Id);
                                }

                            }
                        }
                    }
                }
            }
            else if (getWorkingSetResponse != null && getWorkingSetResponse.failureResponse != null)
            {
                // A failure response becomes a WSBCommunicationException carrying a UI error code
                // converted from code and subcode. If HandleException returns, the method goes on
                // and still stores the empty lists below.
                var webException = new WSBCommunicationException(getWorkingSetResponse.failureResponse.m_status.message);
                errorCode = getWorkingSetResponse.failureResponse.m_status.code;
                errorSubCode = getWorkingSetResponse.failureResponse.m_status.subcode;
                webException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.USERINTERFACE);
                ILCException.HandleException(webException);
            }

            //Setting the children Ids to the workingset
            if (childrenIds != null)
            {
                // childrenIds is created at the top and never reassigned, so this always runs; on
                // failure or no match, both childrenIds and childrens become empty.
                workingSet.childrenIds = childrenIds.ToArray();
            }
            workingSet.childrens = childrenWorkspaces;
            ILCLogging.HandleLogging("Exit Method - ArcCommunicator.GetWorkingSets with list from arc Server", LogMessageType.INFO, LogMessagePriority.LOW);
        }

        /// <summary>
        /// Download the content version and hand it to the download file manager
        /// </summary>
        public bool DownloadContentVersion(ContentVersion contentVersion, IBulkJobDocumentEntry documentEntry)
        {
            // Returns false unless the file manager reports success.
            var downloadContentVersionSuccess = false;
            ARCResponse response = null;
            string sessionId = "";
            string pViewType = "native";
            var downloadFileManager = new DownloadFileManager();
            // Only DocumentVersion is handled; any other ContentVersion skips the whole block and
            // returns false without calling the file manager.
            var contentVersionToDownload = contentVersion as DocumentVersion;
            try
            {
                if (contentVersionToDownload != null)
                {
                    var errorCode = string.Empty;
                    var isError = false;
                    try
                    {
                        // The precheck uses the parent document's workspace ID, document ID and
                        // version number with the "native" view type. Any exception here stops the
                        // download and is turned into an error code below.
                        DownloadDocumentPreCheck((((AbstractDocument)(((ContentVersion)contentVersionToDownload).ParentContent))).Workspace.getWorkSpaceID(),
                                                 (((AbstractContent)(((ContentVersion)contentVersionToDownload).ParentContent))).CurrentID,
                                                 ((ContentVersion)contentVersionToDownload).VersionNumber.ToString(),
                                                 false,
                                                 pViewType);
                    }
                    catch (SessionExpiredException ex)
                    {
                        isError = true;
                        errorCode = ex.ErrorCode;
                        ILCException.HandleException(ex);
                    }
                    catch (WebServiceCommunicationException webex)
                    {
                        isError = true;
                        // Only web service codes that start with "DW_" are kept; other codes leave
                        // errorCode empty so that the default below applies.
                        if (webex.ErrorCode.StartsWith("DW_"))
                        {
                            errorCode = webex.ErrorCode;
                        }
                        ILCException.HandleException(webex);
                    }
                    catch (Exception ex)
                    {
                        isError = true;
                        ILCException.HandleException(ex);
                    }
                    if (isError)
                    {
                        // An empty code becomes the default "IL_ARC_400_0_0_0". The file manager
                        // is then called with a null stream so the bulk entry records the failure.
                        // The finally block still runs with a null response and an empty session
                        // ID.
                        if (errorCode.Trim() == string.Empty)
                        {
                            errorCode = "IL_ARC_400_0_0_0";
                        }
                        downloadContentVersionSuccess = downloadFileManager.DownloadArcDocumentVersion(contentVersionToDownload, documentEntry, null, errorCode,  string.Empty);
                        return downloadContentVersionSuccess;
                    }

                    var parentDocument = (contentVersionToDownload).ParentContent as AbstractDocument;
                    string fileName = (contentVersionToDownload).ContentName + (contentVersionToDownload).ContentExtension;
                    bool useTempSessionToken = false;
                    string tempSessionToken = "";
                    // bool.TryParse accepts "true" or "false" in any letter case; a missing or
                    // unparsable value leaves the temp token off.
                    string configurationValue = BusinessConfiguration.GetConfigurationValue("UseTempSessionTokenForDL");
                    if (!string.IsNullOrEmpty(configurationValue))
                    {
                        bool.TryParse(configurationValue, out useTempSessionToken);
                    }
                    if (useTempSessionToken)
                    {
                        // A failure to get the token is swallowed and the download goes ahead
                        // without it, because the token is set on the request only when it is
                        // non-empty.
                        try
                        {
                            tempSessionToken = GetTempSessionToken();
                        }
                        catch { }
                    }
                    var downloadRequest = new DownloadDocumentRequest();
                    downloadRequest.WorkspaceId = parentDocument.Workspace.getWorkSpaceID();
                    downloadRequest.DocumentId = parentDocument.CurrentID;
                    downloadRequest.DocumentName = fileName;
                    downloadRequest.IsDownloadForView = false;
                    downloadRequest.VersionNumber = (contentVersionToDownload).VersionNumber.ToString();
                    downloadRequest.ViewAsPDF = false;
                    if (!string.IsNullOrEmpty(tempSessionToken))
                    {
                        downloadRequest.TempSessionToken = tempSessionToken;
                    }
                    // Called only after every property above has been set on the request.
                    downloadRequest.downloadDocumentRequest();
                    // The session refresh runs only around the transfer; the finally block stops
                    // it with this ID even when Invoke or the file manager throws.
                    sessionId = Context.currentContext.User.StartRefreshSession();
                    string downloadErrorCode = string.Empty;
                    string downloadErrorSubCode = string.Empty;
                    response = m_communicator.Invoke(downloadRequest);

                    // On failure, the first error's code and subcode go to the file manager with a
                    // null stream. Otherwise the DataStream is passed on, and it is closed in
                    // finally once that call returns, so reading it has to finish inside that
                    // call.
                    if (response.failureResponse != null)
                    {
                        if ((response.failureResponse.errors != null) && (response.failureResponse.errors.Length > 0))
                        {
                            downloadErrorCode = response.failureResponse.errors[0].code;
                            downloadErrorSubCode = response.failureResponse.errors[0].subcode;
                        }
                        downloadContentVersionSuccess = downloadFileManager.DownloadArcDocumentVersion(contentVersionToDownload, documentEntry, null, downloadErrorCode, downloadErrorSubCode);
                    }
                    else
                    {
                        downloadContentVersionSuccess = downloadFileManager.DownloadArcDocumentVersion(contentVersionToDownload, documentEntry, response.DataStream, downloadErrorCode, downloadErrorSubCode);
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                // Marks the caller's version object as failed; the method then returns false
                // unless the file manager had already returned true.
                contentVersion.DownloadStatus = BulkOperationStatus.Failed;
            }
            finally
            {
                if (response != null && response.DataStream != null)
                {
                    response.DataStream.Close();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                Context.currentContext.User.StopRefreshSession(sessionId);
            }

            return downloadContentVersionSuccess;
        }

        /// <summary>
        /// Returns PM_BATCH_LIMIT parsed as an int. It returns 0 when the setting is absent, empty
        /// or unparsable. It returns 100 when an application exception other than session expiry or
        /// permission occurs, and rethrows those two. Exceptions outside
        /// ILCBaseApplicationException are not caught here.
        /// </summary>
        public int GetCGLPMConfigValues()
        {
            int recommendedBatchSize = 0;

            // requestPro is a shared field, created on first use and reused on later calls.
            if (requestPro == null)
            {
                requestPro = new Lanvivio.Common.Utilities.RequestProperty();
            }

            GetCGLConfigValuesRequest request = new GetCGLConfigValuesRequest();
            request.getCGLConfigValuesRequest(requestPro);
            GetCGLConfigValuesResponse response = null;
            try
            {
                response = m_communicator.Invoke(request) as GetCGLConfigValuesResponse;
                if (response != null && response.m_CGLConfigValuesResponse != null && response.m_CGLConfigValuesResponse.CGLConfigValues != null
                    && response.m_CGLConfigValuesResponse.CGLConfigValues.Length > 0)
                {
                    foreach (ConfigValue configValue in response.m_CGLConfigValuesResponse.CGLConfigValues)
                    {
                        // The name is compared after ToUpper and the first match ends the loop.
                        // Example: "pm_batch_limit" = "250" returns 250; "abc" leaves 0.
                        if (configValue.Name.ToUpper().Equals("PM_BATCH_LIMIT"))
                        {
                            int.TryParse(configValue.Value, out recommendedBatchSize);
                            break;
                        }
                    }
                }
            }
            catch(ILCBaseApplicationException exp)
            {
                ILCException.HandleException(exp,LogMessageType.ERROR);
                if(exp is SessionExpiredException || exp is PermissionException)
                {
                    throw exp;
                }
                else
                {
                    recommendedBatchSize = 100;
                }
            }

            return recommendedBatchSize;
        }

        public AbstractWorkingSet[] GetAllWorkingSetsWhereCanUpdate(IUser user)
        {
            return null;
        }

        /// <summary>
        /// For each pushed item whose content ID is in ServerObjectList and which carries
        /// permission info, every group permission of the parent folder that the item's own group
        /// grants do not list is added to the content as a no-access permission. Items without
        /// permission info are not recorded, so the final pass treats them like content that was
        /// never pushed.
        /// </summary>
        private void ApplyExplicitlyRevokedPermissions(AbstractWorkspace workspace, ResponseContentPermission[] contentPermissions)
        {
            Dictionary<string, IBusinessObject> permissionedContentList = new Dictionary<string, IBusinessObject>();

            //Act on the pushed objects
            if (contentPermissions != null && contentPermissions.Length > 0)
            {
                foreach (ResponseContentPermission item in contentPermissions)
                {
                    if (item != null && item.Content != null && item.Permissions != null &&
                        item.Permissions.ContentPermissionInfo != null && item.Permissions.ContentPermissionInfo.Length > 0
                        && workspace.ServerObjectList != null && workspace.ServerObjectList.ContainsKey(item.Content.Id))
                    {
                        IBusinessObject contentObject = workspace.ServerObjectList[item.Content.Id];

                        if (contentObject != null && contentObject is AbstractContent)
                        {
                            // Dictionary.Add throws on a repeated content ID, so each content ID
                            // may appear only once in contentPermissions.
                            permissionedContentList.Add(item.Content.Id, contentObject);

                            //Get parent object and its group permissions to see if child content is explicitly revoked of permission
                            IFolder parentFolder = null;
                            // Only documents and folders have a parent looked up; any other
                            // AbstractContent is recorded but gets no revoked permissions.
                            if (contentObject is AbstractDocument)
                            {
                                parentFolder = ((AbstractDocument)contentObject).Parent;
                            }
                            else if (contentObject is AbstractFolder)
                            {
                                parentFolder = ((AbstractFolder)contentObject).Parent;
                            }
                            if (parentFolder != null)
                            {
                                IGroupPermission[] parentGroupPermission = ((AbstractContent)parentFolder).GetGroupPermissions();

                                if (parentGroupPermission != null && parentGroupPermission.Length > 0)
                                {
                                    //For each parent's group permission, check the child response contentpermission.Permissions.ContentPermissionInfo array to see if it is available. 
                                    foreach (IGroupPermission grpPermission in parentGroupPermission)
                                    {
                                        if (!IsParentContentPermissionFound(grpPermission, item.Permissions.ContentPermissionInfo))
                                        {
                                            //apply RevokePermission
                                            ApplyRevokedPermission(workspace, grpPermission, contentObject);
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }

            //Apply the revoked permissions for content items which are there in the server object list but does not contain any permission info in permission call. 
            ApplyRevokePermToNoPermContent(workspace, permissionedContentList);
        }

        /// <summary>
        /// All rights are false and the protection type is Do_Not_Protect, so the generated
        /// permission gives the parent's user group None for read, write, upload, download and
        /// printing on this content.
        /// </summary>
        private void ApplyRevokedPermission(AbstractWorkspace workspace, IGroupPermission parentGrpPerm, IBusinessObject contentObject)
        {
            bool read = false;
            bool write = false;
            bool upload = false;
            bool download = false;
            bool printing = false;
            ProtectionType protectionType;
            protectionType = ProtectionType.Do_Not_Protect;

            GroupPermission tempGrpPerm = GroupPermissionGenerator.Instance.GenerateGroupPermission(workspace, parentGrpPerm.WorkspaceUserGroup,
                                        protectionType, read ? PermissionApplied.Full : PermissionApplied.None,
                                        write ? PermissionApplied.Full : PermissionApplied.None,
                                        upload ? PermissionApplied.Full : PermissionApplied.None,
                                        download ? PermissionApplied.Full : PermissionApplied.None,
                                        printing ? PermissionApplied.Full : PermissionApplied.None);
            // The same object is added to both the current and original permission lists. Nothing
            // checks for an existing entry, so repeated calls for one group add repeated entries.
            if (tempGrpPerm != null)
            {
                ((AbstractContent)contentObject).GroupPermissionList.Add(tempGrpPerm);
                ((AbstractContent)contentObject).OriginalPermissionList.Add(tempGrpPerm);
            }
        }

        /// <summary>
        /// A null dictionary is treated as empty, which means every content object in the workspace
        /// gets all of its parent's groups revoked. A null workspace does nothing.
        /// </summary>
        private void ApplyRevokePermToNoPermContent(AbstractWorkspace workspace, Dictionary<string, IBusinessObject> permissionedContentList)
        {
            //ForEach Content in the Serverobjectlist check if this is available in the below list, if not get parent permissions and apply
            if (permissionedContentList == null)
            {
                permissionedContentList = new Dictionary<string, IBusinessObject>();
            }
            if (workspace == null)
            {
                return;
            }
            if ((workspace.ServerObjectList != null) && (workspace.ServerObjectList.Count > 0))
            {
                // The loop changes only the permission lists of the values, never ServerObjectList
                // itself, so the enumeration is not disturbed by its own writes.
                foreach (KeyValuePair<string, IBusinessObject> serverObject in workspace.ServerObjectList)
                {
                    // The check uses IContent, but only AbstractDocument and AbstractFolder get a
                    // parent looked up; any other content has no parent here and is skipped.
                    if (!string.IsNullOrEmpty(serverObject.Key) && serverObject.Value != null &&
                        serverObject.Value is IContent && !permissionedContentList.ContainsKey(serverObject.Key))
                    {
                        //Apply parent grp permissions to this item
                        IFolder parentFolder = null;
                        if (serverObject.Value is AbstractDocument)
                        {
                            parentFolder = ((AbstractDocument)serverObject.Value).Parent;
                        }
                        else if (serverObject.Value is AbstractFolder)
                        {
                            parentFolder = ((AbstractFolder)serverObject.Value).Parent;
                        }
                        if (parentFolder != null)
                        {
                            IGroupPermission[] parentGroupPermission = ((AbstractContent)parentFolder).GetGroupPermissions();

                            if (parentGroupPermission != null && parentGroupPermission.Length > 0)
                            {
                                foreach (IGroupPermission grpPermission in parentGroupPermission)
                                {
                                    //apply RevokePermission
                                    ApplyRevokedPermission(workspace, grpPermission, serverObject.Value);

                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reports whether the parent's group appears as a group grantee (IsWorkspaceUser "F") in
        /// the child's permission info. Example: for parent group "g7", infos
        /// [{"T","g7"},{"F","g3"}] give false, because the "g7" entry is a user grant. Null or
        /// empty infos also give false, which leads to a revocation.
        /// </summary>
        private bool IsParentContentPermissionFound(IGroupPermission grpPermission, ContentPermissionInfo[] permissionInfos)
        {
            bool isFound = false;
            if (permissionInfos != null && permissionInfos.Length > 0)
            {
                foreach (ContentPermissionInfo item in permissionInfos)
                {
                    if (item.IsWorkspaceUser == "F" && item.GranteeId == grpPermission.WorkspaceUserGroup.CurrentID)
                    {
                        isFound = true;
                        break;
                    }
                }
            }
            return isFound;
        }
        #endregion
    }
}
