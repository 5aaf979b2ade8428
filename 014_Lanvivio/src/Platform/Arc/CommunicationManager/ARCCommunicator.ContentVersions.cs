/*
 * Builds version lists, working-set children, single-version downloads, a batch-limit value and
 * revoked group permissions for ARC content, with every server call sent through the shared
 * m_communicator. PopulateContentVersionInfo fetches a document history report, then sends one
 * entity request for each distinct viewed version to build DocumentVersion objects.
 * DownloadContentVersion runs a precheck and may fetch a temporary session token. It then sends
 * the download request and passes either the data stream or the error codes to
 * DownloadFileManager, closing the stream afterwards. ApplyExplicitlyRevokedPermissions adds
 * no-rights group permissions to content whose parent groups are missing from the explicit grantee
 * list, then calls ApplyRevokePermToNoPermContent for content absent from that list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Lanvivio.Common.ProxyObjects;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.ILResources;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.WorkingSet;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// This class is used by platform to get all data related to drag and drop bulk Job pages.
    /// It talks to the arc DB and gets all required details to manage bulk job related activity
    /// .i.e uploading, downloading etc.
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// This method populates the version list of the passed document from its
        /// history report.
        /// </summary>
        /// <param name="contentObject">
        /// Document object whose versions need to be populated.
        /// </param>
        public void PopulateContentVersionInfo(AbstractContent contentObject)
        {            
            // Only MnADocument instances are handled; any other content type leaves its existing
            // version list untouched.
            if (contentObject is MnADocument)
            {
                MnADocument arcDocument = contentObject as MnADocument;
                contentObject.SetContentVersions(new List<ContentVersion>());
                List<ContentVersion> contentVersionList = new List<ContentVersion>();
                DocumentHistoryReportRequest documentHistoryReportRequest = new DocumentHistoryReportRequest();
                // The report is requested for the document's workspace ID and its current ID.
                documentHistoryReportRequest.PrepareDocumentHistoryReport(arcDocument.Workspace.getWorkSpaceID(),
                    contentObject.CurrentID);
                DocumentHistoryReportResponse documentHistoryReportResponse =
                    m_communicator.Invoke(documentHistoryReportRequest) as DocumentHistoryReportResponse;
                // A missing link anywhere in this response chain, or a report with zero rows,
                // skips the loop and leaves the empty list set above.
                if (documentHistoryReportResponse != null
                    && documentHistoryReportResponse.m_workspaceReportResponse != null
                    && documentHistoryReportResponse.m_workspaceReportResponse.ReportResponse != null
                    && documentHistoryReportResponse.m_workspaceReportResponse.ReportResponse.DataSet != null
                    && documentHistoryReportResponse.m_workspaceReportResponse.ReportResponse.DataSet.Rows != null
                    && documentHistoryReportResponse.m_workspaceReportResponse.ReportResponse.DataSet.Rows.Length > 0)
                {
                    // Holds version strings already fetched, so report rows that repeat a version
                    // such as "3" cause only one entity request; the match is on the exact string.
                    List<string> versionNoList = new List<string>();

                    for (int counter = 0;
                        counter < documentHistoryReportResponse.m_workspaceReportResponse.ReportResponse.DataSet.Rows.Length;
                        counter++)
                    {
                        Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.DataSetRow currentRow =
                            documentHistoryReportResponse.m_workspaceReportResponse.ReportResponse.DataSet.Rows[
                                counter];

                        // Null rows, empty versions and version "0" (after trimming, so " 0 " is
                        // skipped too) are ignored.
                        if (currentRow != null && !string.IsNullOrEmpty(currentRow.ViewedVersion)
                            && currentRow.ViewedVersion.Trim() != "0" && !versionNoList.Contains(currentRow.ViewedVersion))
                        {
                            versionNoList.Add(currentRow.ViewedVersion);
                            GetDocumentEntityRequest getDocumentEntityRequest = new GetDocumentEntityRequest();
                            // The workspace ID and current ID are parsed as int and long, so a
                            // non-numeric ID throws FormatException out of this method. The
                            // version string is passed on unchanged.
                            getDocumentEntityRequest.getArcMnADocumentRequest(int.Parse(arcDocument.Workspace.getWorkSpaceID()),
                                long.Parse(contentObject.CurrentID),
                                currentRow.ViewedVersion, "F", "T", "F", Common.BusinessObject.ConnectionParameters.GetClientId());
                            GetDocumentEntityResponse getDocumentEntityResponse =
                                m_communicator.Invoke(getDocumentEntityRequest) as GetDocumentEntityResponse;
                            // When the entity lookup returns nothing usable, that version is
                            // dropped and the remaining rows are still processed.
                            if (getDocumentEntityResponse != null && getDocumentEntityResponse.getDocumentResponse != null
                            && getDocumentEntityResponse.getDocumentResponse.entityDocument != null)
                            {
                                DocumentVersion documentVersion = new DocumentVersion();
                                // The version number and FileSize are parsed with int.Parse and
                                // Int64.Parse, so a non-numeric value throws instead of skipping
                                // the row.
                                documentVersion.VersionNumber = int.Parse(currentRow.ViewedVersion);
                                documentVersion.ContentName = getDocumentEntityResponse.getDocumentResponse.entityDocument.Name;
                                documentVersion.ContentExtension = getDocumentEntityResponse.getDocumentResponse.entityDocument.Extension;
                                documentVersion.Size = Int64.Parse(getDocumentEntityResponse.getDocumentResponse.entityDocument.FileSize);
                                documentVersion.ParentContent = contentObject;

                                // UpdatedBy is built from the creator's first and second name.
                                // With only a second name present, the result begins with a space,
                                // for example " Smith".
                                if (!string.IsNullOrEmpty(getDocumentEntityResponse.getDocumentResponse.entityDocument.CreatedBy.Firstname))
                                {
                                    documentVersion.UpdatedBy = getDocumentEntityResponse.getDocumentResponse.entityDocument.CreatedBy.Firstname;
                                }
                                if (!string.IsNullOrEmpty(getDocumentEntityResponse.getDocumentResponse.entityDocument.CreatedBy.Secondname))
                                {
                                    documentVersion.UpdatedBy = documentVersion.UpdatedBy + " " + getDocumentEntityResponse.getDocumentResponse.entityDocument.CreatedBy.Secondname;
                                }
                                // UpdatedOn is set only when the Milliseconds string is non-empty;
                                // the value is converted through GetAsDateTime and formatted with
                                // DateTime.ToString.
                                if (!string.IsNullOrEmpty(getDocumentEntityResponse.getDocumentResponse.entityDocument.CreatedOn.Milliseconds))
                                {
                                    documentVersion.UpdatedOn = getDocumentEntityResponse.getDocumentResponse.entityDocument.CreatedOn.GetAsDateTime().ToString();
                                }

                                // Both note flags become true only on an exact "T"; any other
                                // value leaves them at their defaults.
                                if (getDocumentEntityResponse.getDocumentResponse.entityDocument.HasNote == "T")
                                {
                                    documentVersion.HasNote = true;
                                }

                                if (getDocumentEntityResponse.getDocumentResponse.entityDocument.NoteRequired == "T")
                                {
                                    documentVersion.IsNoteRequired = true;
                                }
                                // The list keeps the order in which each version first appears in
                                // the report rows.
                                contentVersionList.Add(documentVersion);
                            }
                        }
                    }
                }

                if (contentVersionList.Count > 0)
                {
                    contentObject.SetContentVersions(contentVersionList);
                }
            }
        }

        /// <summary>
        /// This method sets the child workspaces of the passed working set.
        /// </summary>
        /// <param name="workspaces">Workspaces the children are picked from.</param>
        /// <param name="workingSet">
        /// Working set details whose child details are needed.
        /// </param>
        public void SetWorkingSetChildrens(IWorkspace[] workspaces, AbstractWorkingSet workingSet)
        {
            ILCLogging.HandleLogging("Entering Method - ArcCommunicator.GetWorkingSets", LogMessageType.INFORMATION, LogMessagePriority.LOW);
            // The request carries a fresh RequestProperty and the ID of the working set whose
            // children are wanted.
            WorkingSetChildrensRequest request = new WorkingSetChildrensRequest();
            RequestProperty requestProperty = new RequestProperty();
            request.GetWorkingSetChildrensRequest(requestProperty, workingSet.WorkingSetId);
            WorkingSetChildrenResponse workingSetListResponse = m_communicator.Invoke(request) as WorkingSetChildrenResponse;
            // workingSets collects matching workspace objects from the passed array, and
            // workspaceIds collects their IDs in the same order.
            List<AbstractBusinessObject> workingSets = new List<AbstractBusinessObject>();
            string errorCode = string.Empty;
            string subErrorCode = string.Empty;
            List<string> workspaceIds = new List<string>();
            if (workingSetListResponse != null && workingSetListResponse.m_GetWorkingSetChildrensResponse != null &&
                workingSetListResponse.m_GetWorkingSetChildrensResponse.workspaces != null)
            {
                if (workingSetListResponse.m_GetWorkingSetChildrensResponse.workspaces.Length > 0)
                {
                    int length = workingSetListResponse.m_GetWorkingSetChildrensResponse.workspaces.Length;
                    for (int counter = 0; counter < length; counter++)
                    {
                        // Children are matched only when their type is "ARC" and the working set
                        // is SHARED_BY_ME. For any other working-set type, both collections stay
                        // empty and the working set ends with no children.
                        if (workingSetListResponse.m_GetWorkingSetChildrensResponse.workspaces[counter].WorkspaceType == "ARC" &&
                            workingSet.WorkingSetType == WorkingSetType.SHARED_BY_ME)
                        {
                            // Each child ID is compared against every passed workspace, so a
                            // workspace appearing twice in the array is added twice. The cast to
                            // AbstractBusinessObject throws if the workspace is not one.
                            foreach (IWorkspace workspace in workspaces)
                            {
                                if (workingSetListResponse.m_GetWorkingSetChildrensResponse.workspaces[counter].Id != null &&
                                        workingSetListResponse.m_GetWorkingSetChildrensResponse.workspaces[counter].Id == workspace.getWorkSpaceID())
                                {
                                    workingSets.Add((AbstractBusinessObject)workspace);
                                    workspaceIds.Add(workingSetListResponse.m_GetWorkingSetChildrensResponse.workspaces[counter].Id);
                                }
                            }
                        }
                    }
                }
            }
            else if (workingSetListResponse != null && workingSetListResponse.failureResponse != null)
            {
                // On failure, the message, code and subcode are turned into a platform exception
                // whose error code comes from ConvertWSBErrorCode for the ARC destination. It is
                // then handed to HandleException.
                WSBCommunicationException exception = new WSBCommunicationException(workingSetListResponse.failureResponse.m_status.message);
                errorCode = workingSetListResponse.failureResponse.m_status.code;
                subErrorCode = workingSetListResponse.failureResponse.m_status.subcode;
                exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subErrorCode, ErrorCodeDestination.ARC);
                ILCException.HandleException(exception);
            }
            if (workspaceIds != null)
            {
                // childrenIds is replaced with the matched IDs, and is empty when nothing matched
                // or the call failed.
                workingSet.childrenIds = workspaceIds.ToArray();
            }
            // childrens is overwritten on every call that gets this far, so any earlier children
            // are discarded.
            workingSet.childrens = workingSets;
            ILCLogging.HandleLogging("Exit Method - ArcCommunicator.GetWorkingSets with list from arc Server", LogMessageType.INFORMATION, LogMessagePriority.LOW);
        }

        /// <summary>
        /// This method will call another method that will download the file associated with the version.
        /// </summary>
        /// <param name="contentVersion">Content version object need to be downloaded.</param>
        /// <param name="documentEntry">Document entry that contains information about the file that need to be saved.</param>
        /// <returns>
        /// <para>True if content version is sucessfully downloaded.</para>
        /// <para>False if unable to downloaded content version.</para>
        /// </returns>
        public bool DownloadContentVersion(ContentVersion contentVersion, IBulkJobDocumentEntry
            documentEntry)
        {            
            // success stays false unless DownloadFileManager reports success.
            bool success = false;            
            ARCResponse response = null;
            // "native" is the view mode passed to the precheck; the download request below also
            // disables view and PDF modes.
            string viewMode = "native";
            DownloadFileManager downloadFileManager = new DownloadFileManager();
            DocumentVersion documentVersion = contentVersion as DocumentVersion;
            try
            {
                // Input that is not a DocumentVersion skips all work, and the method returns false
                // without changing any status.
                if (documentVersion != null)
                {
                    string errorCode = string.Empty;
                    bool downloadPrecheckFailed = false;                   
                    try
                    {
                        // The precheck uses the parent's workspace ID, the parent's current ID and
                        // this version's number; any exception it raises sets the failure flag in
                        // the catches below.
                        DownloadDocumentPreCheck(((AbstractDocument)contentVersion.ParentContent).Workspace.getWorkSpaceID(),
                            ((AbstractContent)contentVersion.ParentContent).CurrentID, contentVersion.VersionNumber.ToString(), false, viewMode);
                    }
                    //Catching Session Expired exception explicitly and setting a flag. Since for session expired exception,
                    //error code will be overridden with the one returned by downloadPrecheck. We need to set correct error code for
                    //session expire also. Hence a flag is used, which indicates to throw error code obtained during downloadDocumentPrecheck.
                    catch (SessionExpiredException sessionExpiredException)
                    {
                        downloadPrecheckFailed = true;
                        errorCode = sessionExpiredException.ErrorCode;
                        ILCException.HandleException(sessionExpiredException);
                    }
                    catch (WebServiceCommunicationException webServiceCommunicationException)
                    {
                        downloadPrecheckFailed = true;
                        // Only web-service error codes with the "DW_" prefix are kept. Other codes
                        // leave errorCode empty, and it is replaced by the generic code further
                        // down.
                        if(webServiceCommunicationException.ErrorCode.StartsWith("DW_"))
                        {
                            errorCode = webServiceCommunicationException.ErrorCode;
                        }
                        ILCException.HandleException(webServiceCommunicationException);
                    }
                    catch (Exception exception)
                    {
                        // Any other exception leaves errorCode empty, so the generic fallback code
                        // is used.
                        downloadPrecheckFailed = true;
                        ILCException.HandleException(exception);
                    }

                    if (downloadPrecheckFailed)
                    {
                        // Fallback code for a failed precheck without a usable code, for example a
                        // generic exception or a web-service code that lacks the "DW_" prefix.
                        if (errorCode.Trim() == string.Empty) { errorCode = "IL_ARC_400_0_0_0"; }
                        // A null stream together with the error code lets DownloadFileManager
                        // record the failure, and its result is returned at once. The finally
                        // block still runs but finds no response to close.
                        success = downloadFileManager.DownloadArcDocumentVersion(documentVersion,
                            documentEntry, null, errorCode, string.Empty);
                        return success;
                    }

                    AbstractDocument document = contentVersion.ParentContent as AbstractDocument;
                    // The document name is the content name and extension joined with no separator
                    // added between them.
                    string id = documentVersion.ContentName + documentVersion.ContentExtension;

                    bool retrieveSessionTokenFromWS = false;
                    string tempSessTok = "";

                    // A missing, empty or unparsable "UseTempSessionTokenForDL" value leaves
                    // retrieveSessionTokenFromWS false, so no temporary token is requested.
                    string UseTempSessionTokenFlag = BusinessConfiguration.GetConfigurationValue("UseTempSessionTokenForDL");
                    if (!String.IsNullOrEmpty(UseTempSessionTokenFlag))
                    {
                        Boolean.TryParse(UseTempSessionTokenFlag, out retrieveSessionTokenFromWS);
                    }

                    if (retrieveSessionTokenFromWS)
                    {
                        try
                        {
                            // Any error while fetching the temporary token is swallowed, and the
                            // request is then sent without a TempSessionToken.
                            tempSessTok = GetTempSessionToken();
                        }
                        catch { }
                    }

                    DownloadDocumentRequest downloadDocumentRequest = new DownloadDocumentRequest();
                    downloadDocumentRequest.WorkspaceId = document.Workspace.getWorkSpaceID();
                    downloadDocumentRequest.DocumentId = document.CurrentID;
                    downloadDocumentRequest.DocumentName = id;
                    downloadDocumentRequest.IsDownloadForView = false;
                    // The version number is sent as a string, which selects this specific version
                    // rather than the current one.
                    downloadDocumentRequest.VersionNumber = documentVersion.VersionNumber.ToString();
                    downloadDocumentRequest.ViewAsPDF = false;
                    if (!String.IsNullOrEmpty(tempSessTok))
                    {
                        downloadDocumentRequest.TempSessionToken = tempSessTok;
                    }
                    downloadDocumentRequest.downloadDocumentRequest();

                    string responseErrorCode = string.Empty;
                    string responseSubErrorCode = string.Empty;

                    response = m_communicator.Invoke(downloadDocumentRequest);
                    if (response.failureResponse != null)
                    {
                        if (response.failureResponse.errors != null && response.failureResponse.errors.Length != 0)
                        {
                            // Only the first error's code and subcode are passed on; if the errors
                            // array is missing or empty, both stay empty strings.
                            responseErrorCode = response.failureResponse.errors[0].code;
                            responseSubErrorCode = response.failureResponse.errors[0].subcode;
                        }
                        success = downloadFileManager.DownloadArcDocumentVersion(documentVersion,
                            documentEntry, null, responseErrorCode, responseSubErrorCode);
                    }
                    else
                    {
                        // On success, the response's DataStream goes to DownloadFileManager with
                        // empty error codes.
                        success = downloadFileManager.DownloadArcDocumentVersion(documentVersion,
                            documentEntry, response.DataStream, responseErrorCode, responseSubErrorCode);
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception from the main path is logged and the version is marked FAIL. The
                // method then returns false, because success is only assigned by the final
                // DownloadFileManager calls.
                ILCException.HandleException(exception);
                documentVersion.DownloadStatus = BulkOperationStatus.FAIL;
            }
            finally
            {
                // The stream is closed before the response is disposed. This runs on every exit
                // path, including the early return and the exception path.
                if (response != null && response.DataStream != null)
                {
                    response.DataStream.Close();
                }
                if (response != null)
                {
                    response.Dispose();
                }
            }
            return success;
        }

        /// <summary>
        /// Get CGL config values as well as PM_Batch_Limit details
        /// </summary>
        /// <returns>PM_Batch_Limit details</returns>
        public int GetCGLPMConfigValues()
        {
            int PmBatchLimit = 0;
            // requestPro is a shared field created on first use and reused by later calls.
            if (requestPro == null) { requestPro = new RequestProperty(); }
            GetCGLConfigValuesRequest request = new GetCGLConfigValuesRequest();
            request.getCGLConfigValuesRequest(requestPro);
            GetCGLConfigValuesResponse response = null;
            try
            {
                response = m_communicator.Invoke(request) as GetCGLConfigValuesResponse;
                // If the response has no config values or no PM_BATCH_LIMIT entry, the method
                // returns 0.
                if (response != null && response.m_CGLConfigValuesResponse != null && response.m_CGLConfigValuesResponse.CGLConfigValues != null && response.m_CGLConfigValuesResponse.CGLConfigValues.Length > 0)
                {
                    foreach (Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.folderUpdateResponse.ConfigValue prop in response.m_CGLConfigValuesResponse.CGLConfigValues)
                    {
                        // Names are compared in upper case, so "pm_batch_limit" also matches; the
                        // first match ends the search.
                        if (prop.Name.ToUpper().Equals("PM_BATCH_LIMIT"))
                        {
                            // int.TryParse sets the limit to 0 when the value is not numeric.
                            int.TryParse(prop.Value, out PmBatchLimit);
                            break;
                        }
                    }
                }
            }
            catch (ILCBaseApplicationException exception)
            {
                ILCException.HandleException(exception, LogMessageType.ERROR);
                // Session-expired and permission errors are rethrown to the caller. Other
                // application exceptions are logged and fall back to a limit of 100, while
                // exceptions of other types are not caught here.
                if (exception is SessionExpiredException || exception is PermissionException) { throw exception; }
                else
                {
                    PmBatchLimit = 100;
                }
            }
            return PmBatchLimit;
        }

        /// <summary>
        /// Not supported by this communicator.
        /// </summary>
        /// <param name="user">the user to check the group permissions for</param>
        /// <returns>Always null.</returns>
        public AbstractWorkingSet[] GetAllWorkingSetsWhereCanUpdate(IUser user)
        {
            return null;
        }

        /// <summary>
        /// For each explicit content permission that maps to an AbstractContent in the workspace's
        /// ServerObjectList, compares the parent's group permissions with the entry's grantees.
        /// Each parent group not found gets a no-rights permission on the child. Content that has
        /// no explicit entry is then handled by ApplyRevokePermToNoPermContent.
        /// </summary>
        private void ApplyExplicitlyRevokedPermissions(AbstractWorkspace workspace, Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ContentPermissions[] contentPermissions)
        {
            // Records the IDs handled here so the second pass skips them; a content ID repeated in
            // the array makes Dictionary.Add throw ArgumentException.
            Dictionary<string, IBusinessObject> permissionedContentList = new Dictionary<string, IBusinessObject>();
            if (contentPermissions != null && contentPermissions.Length > 0)
            {
                foreach (Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ContentPermissions content in contentPermissions)
                {
                    if (content != null && content.Content != null && content.Permissions != null && content.Permissions.ContentPermissionInfo != null && content.Permissions.ContentPermissionInfo.Length > 0 &&
                        workspace.ServerObjectList != null && workspace.ServerObjectList.ContainsKey(content.Content.Id))
                    {
                        IBusinessObject serverObject = workspace.ServerObjectList[content.Content.Id];
                        if (serverObject != null && serverObject is Lanvivio.Platform.ObjectImpl.AbstractContent)
                        {
                            // Content is recorded even when its parent cannot be resolved, so the
                            // second pass still skips it.
                            permissionedContentList.Add(content.Content.Id, serverObject);

                            //Get parent
                            Common.BusinessObject.Interface.IFolder contentParent = null;
                            // A parent is resolved only for documents and folders; for other
                            // content, no parent groups are processed.
                            if (serverObject is Lanvivio.Platform.ObjectImpl.AbstractDocument)
                            {
                                contentParent = (serverObject as Lanvivio.Platform.ObjectImpl.AbstractDocument).Parent;
                            }
                            else if (serverObject is Lanvivio.Platform.ObjectImpl.AbstractFolder)
                            {
                                contentParent = (serverObject as Lanvivio.Platform.ObjectImpl.AbstractFolder).Parent;
                            }

                            if (contentParent != null)
                            {
                                IGroupPermission[] parentGrpPermsList = (contentParent as Lanvivio.Platform.ObjectImpl.AbstractContent).GetGroupPermissions();
                                if (parentGrpPermsList != null && parentGrpPermsList.Length > 0)
                                {
                                    foreach (IGroupPermission parentGrpPerm in parentGrpPermsList)
                                    {
                                        // Example: the parent has groups A and B, and the entry
                                        // lists A as a grantee with IsWorkspaceUser "F". Only B
                                        // then gets a revoked permission on the child.
                                        if (!IsParentContentPermissionFound(parentGrpPerm, content.Permissions.ContentPermissionInfo))
                                        {
                                            //ApplyRevokedPermission
                                            ApplyRevokedPermission(workspace, parentGrpPerm, serverObject);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Runs even when contentPermissions is null or empty; in that case every content in
            // the workspace gets revoked entries for each of its parent's groups.
            ApplyRevokePermToNoPermContent(workspace, permissionedContentList);
        }

        /// <summary>
        /// Builds a permission for the parent's workspace user group with ProtectionType.NONE and
        /// all five access flags FALSE. The same object is appended to both the current and the
        /// original permission lists of the content.
        /// </summary>
        private void ApplyRevokedPermission(AbstractWorkspace workspace, IGroupPermission parentGrpPerm, IBusinessObject contentObject)
        {
            //Setting this by default false for All Permissions
            bool seeChildrens = false;
            bool seeContents = false;
            bool seeActivityLevel = false;
            bool canDownload = false;
            bool canPrint = false;
            ProtectionType protection = ProtectionType.NONE;
            // The booleans above are mapped to PermissionApplied values, so every flag passed here
            // is PermissionApplied.FALSE.
            GroupPermission grpPerm = GroupPermissionGenerator.Instance.GenerateGroupPermission(workspace,
                parentGrpPerm.WorkspaceUserGroup, protection, ((seeChildrens) ? PermissionApplied.TRUE : PermissionApplied.FALSE),
                ((seeContents) ? PermissionApplied.TRUE : PermissionApplied.FALSE),
                ((seeActivityLevel) ? PermissionApplied.TRUE : PermissionApplied.FALSE),
                ((canDownload) ? PermissionApplied.TRUE : PermissionApplied.FALSE),
                ((canPrint) ? PermissionApplied.TRUE : PermissionApplied.FALSE)
            );

            // When the generator returns null, nothing is added. Existing entries for the same
            // group are not removed here.
            if (grpPerm != null)
            {
                (contentObject as AbstractContent).GroupPermissionList.Add(grpPerm);
                //Set original permission
                (contentObject as AbstractContent).OriginalPermissionList.Add(grpPerm);
            }
        }

        private void ApplyRevokePermToNoPermContent(AbstractWorkspace workspace, Dictionary<string, IBusinessObject> permissionedContentList)
        {
            // A null list is treated as empty, so every content in the workspace qualifies.
            if (permissionedContentList == null)
            {
                permissionedContentList = new Dictionary<string, IBusinessObject>();
            }
            if (workspace == null) { return; }
            if (workspace.ServerObjectList != null && workspace.ServerObjectList.Count > 0)
            {
                foreach (KeyValuePair<string, IBusinessObject> content in workspace.ServerObjectList)
                {
                    // Only entries with a non-empty key and an IContent value are considered.
                    if (!string.IsNullOrEmpty(content.Key) && content.Value != null && content.Value is IContent)
                    {
                        if (!permissionedContentList.ContainsKey(content.Key))
                        {
                            //Get parent
                            Common.BusinessObject.Interface.IFolder contentParent = null;
                            if (content.Value is Lanvivio.Platform.ObjectImpl.AbstractDocument)
                            {
                                contentParent = (content.Value as Lanvivio.Platform.ObjectImpl.AbstractDocument).Parent;
                            }
                            else if (content.Value is Lanvivio.Platform.ObjectImpl.AbstractFolder)
                            {
                                contentParent = (content.Value as Lanvivio.Platform.ObjectImpl.AbstractFolder).Parent;
                            }

                            if (contentParent != null)
                            {
                                IGroupPermission[] parentGrpPermsList = (contentParent as Lanvivio.Platform.ObjectImpl.AbstractContent).GetGroupPermissions();
                                if (parentGrpPermsList != null && parentGrpPermsList.Length > 0)
                                {
                                    foreach (IGroupPermission parentGrpPerm in parentGrpPermsList)
                                    {
                                        // Unlike the explicit pass, no grantee comparison is made:
                                        // every parent group gets a revoked entry on the content.
                                        ApplyRevokedPermission(workspace, parentGrpPerm, content.Value);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when some entry has IsWorkspaceUser "F" and a GranteeId equal to the
        /// group's CurrentID. Entries with any other IsWorkspaceUser value never match, and a null
        /// or empty array returns false.
        /// </summary>
        private bool IsParentContentPermissionFound(IGroupPermission grpPermission, Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ContentPermissionInfo[] permissionInfos)
        {
            bool isPermissionFound = false;
            if (permissionInfos != null && permissionInfos.Length > 0)
            {
                foreach (Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ContentPermissionInfo info in permissionInfos)
                {
                    if (info.IsWorkspaceUser == "F" && info.GranteeId == grpPermission.WorkspaceUserGroup.CurrentID)
                    {
                        isPermissionFound = true;
                        break;
                    }
                }
            }
            return isPermissionFound;
        }
    }
}
