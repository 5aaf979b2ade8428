///////////////////////////////////////////////////////////////////////////
//
// ARCCommunicator.cs
//
// ARCCommunicator provides methods used for Communicator with ARC through ARC Rest APIs
//
///////////////////////////////////////////////////////////////////////////

#region Using statements

using System;
using System.Text;
using System.Threading;
using System.Security.Cryptography.X509Certificates;

using System.Collections;
using System.Collections.Generic;

using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.ObjectImpl;

using BusinessObjectTypes = Lanvivio.Common.BusinessObject.BusinessObjectTypes;
using PersistenceProtocols = Lanvivio.Common.BusinessObject.PersistenceProtocols;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;

using System.Xml.Serialization;
using System.Xml;


using Communicator = Lanvivio.Communicator;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.ConfigUtility;
using Lanvivio.Common.Utilities.Exceptions;

using Lanvivio.SystemModel;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using System.Net.Mail;
using System.Configuration;
using Fasp;

using HighSpeedFileTransfer;
using System.Security;
using System.Security.Permissions;

using ARC = Lanvivio.Communicator.ARC;
using ARCSerializedClass = Lanvivio.Communicator.ARC.SerializedClass;
using ARCResponse = Lanvivio.Platform.Arc.CommunicationManager.Response;
using ARCSerializedResponseObject = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
#endregion

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        #region Public Functions

        /// <summary>
        /// Sends a replace request for a single document, carrying its metadata, its permission
        /// block and, when it has a file, its content. The document must be an MnADocument with
        /// numeric CurrentID and workspace ID, or the cast or the Int64.Parse calls fail. Large
        /// files go through the chunked upload path. If the server signals a slow create, the
        /// method polls the parent folder until a new version appears. It returns the server's
        /// response, a built success response, or null when nothing was sent and no new version was
        /// found.
        /// </summary>
        public ARCResponse.ARCResponse repalceDocument(AbstractDocument aDocument, KeyValuePair<string, string> permissionedWorkspaceGroup, List<Permissions> permissions, bool convertOfficeDocsToPDF, bool convertImagesToPDF)
        {
            // Set inside the loop and read after it: the permission flag decides whether the
            // permission block is attached to the request.
            string grantees = string.Empty;
            string sPermission = string.Empty;
            bool isPermissioned = false;
            bool isFile = false;
            // These three objects form the single-grantee permission block. They are filled only
            // when a workspace group permission is supplied.
            ARCResponse.CommonSerializeClass.permission objpermission = new ARCResponse.CommonSerializeClass.permission();
            ARCResponse.CommonSerializeClass.GranteeInfo objGranteeInfo = new ARCResponse.CommonSerializeClass.GranteeInfo();
            ARCResponse.CommonSerializeClass.permissionInfo objPermissioninfo = new ARCResponse.CommonSerializeClass.permissionInfo();

            //NOTE : Below Validate call will verify only if there is a valid object. 
            //       Validation for Permisisoned user and permissions will be verified in below logic once the project is sent to ARC.
      				CommonUtilities.ValidateParameter("Update Document - Abstract Document", aDocument);
            // requestProperty collects the file path, document ID, workspace ID and XML body.
            // replaceDocumentRequest wraps it for m_communicator.Invoke.
            RequestProperty requestProperty = new RequestProperty();
            ReplaceDocumentWithAttachment replaceDocumentRequest = new ReplaceDocumentWithAttachment();
            
            ARC.SerializedClass.SerializedRequestObject.DocumentUpdateRequest aDocUpdateRequest = new Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentUpdateRequest();
            // The request always carries exactly one document entry, matching the single pass of
            // the loop below.
            ARC.SerializedClass.CommonSerializeClass.document[] aDocuments = new Communicator.ARC.SerializedClass.CommonSerializeClass.document[1];

            // Runs exactly once, for index 0, and fills aDocuments[0].
            for (int i = 0; i < 1; i++)
            {
                // The converted PDF document replaces aDocument, so every later field, including
                // SysFilePath and MimeType, comes from the converted copy.
                if (convertOfficeDocsToPDF || convertImagesToPDF)
                    aDocument = aDocument.Workspace.ConvertDocumentToPDF(aDocument, convertOfficeDocsToPDF, convertImagesToPDF);


                MnADocument aArcDocument = aDocument as MnADocument;
                Communicator.ARC.SerializedClass.CommonSerializeClass.document updateDocumentObj = new Communicator.ARC.SerializedClass.CommonSerializeClass.document();

                // The ID and version sent are the current local values, so the server can identify
                // which version is being replaced.
                updateDocumentObj.m_id = aArcDocument.CurrentID;
                updateDocumentObj.m_name = aArcDocument.Name;
                updateDocumentObj.m_mimeType = aArcDocument.MimeType;
                updateDocumentObj.m_parentId = aArcDocument.ParentID;
                updateDocumentObj.m_version = aArcDocument.Version;

                requestProperty.FilePath = aArcDocument.SysFilePath;
                // Throws FormatException if CurrentID is not a whole number, before any request is
                // built.
                requestProperty.DocumentId = Int64.Parse(aArcDocument.CurrentID);

                ARCResponse.CommonSerializeClass.effectiveDate effectiveDateObj = null;
                // Effective date is sent only when the workspace has it enabled and the date
                // changed. A set date becomes a millisecond string through
                // ConvertDateTimeToJavaMiliSecond.
                if(((ArcWorkspace)aDocument.Workspace).EffectiveDateEnabled)
                {
                    if (aDocument.EffectiveDate.HasValue && aDocument.EffectiveDateHasChanged)
                    {
                        effectiveDateObj = new ARCResponse.CommonSerializeClass.effectiveDate();
                        effectiveDateObj.Milliseconds = Convert.ToString(effectiveDateObj.ConvertDateTimeToJavaMiliSecond(aDocument.EffectiveDate.Value));
                        updateDocumentObj.m_effectiveDate = effectiveDateObj;
                    }
                }
                // A changed but now empty date sends an effectiveDate object with no Milliseconds.
                // An unchanged date sends no effectiveDate element at all.
                if (((ArcWorkspace)aDocument.Workspace).EffectiveDateEnabled)
                {
                    if (!aDocument.EffectiveDate.HasValue && aDocument.EffectiveDateHasChanged)
                    {
                        effectiveDateObj = new ARCResponse.CommonSerializeClass.effectiveDate();
                        updateDocumentObj.m_effectiveDate = effectiveDateObj;
                    }
                }
                // Note and its required flag are sent only when the note changed. Booleans are
                // encoded as "T"/"F" here and for m_isPrivate.
                if (aArcDocument.NoteHasChanged)
                {
                    updateDocumentObj.m_note = aArcDocument.Note;
                    updateDocumentObj.m_noteRequired = aArcDocument.NoteRequired ? "T" : "F";
                }
                // Only fields reported as updated are sent. A null or empty dictionary leaves
                // CustomFields unset, and i1 fills the array in the dictionary's enumeration
                // order.
                Dictionary<String, String> updatedCustomFields = aArcDocument.getUpdatedCustomFields();
                if (updatedCustomFields != null && updatedCustomFields.Count > 0)
                {
                    updateDocumentObj.CustomFields = new ARCResponse.SerializedResponseObject.CustomFields();
                    updateDocumentObj.CustomFields.fields = new ARCResponse.SerializedResponseObject.Field[updatedCustomFields.Count];
                    int i1 = 0;
                    foreach (KeyValuePair<String, String> aEntry in updatedCustomFields)
                    {
                        updateDocumentObj.CustomFields.fields[i1] = new ARCResponse.SerializedResponseObject.Field();
                        updateDocumentObj.CustomFields.fields[i1].Id = aEntry.Key;
                        updateDocumentObj.CustomFields.fields[i1].FieldValue = aEntry.Value;

                        i1 += 1;
                    }
                }
                // m_isPrivate is always sent, unlike the change-gated fields above.
                updateDocumentObj.m_isPrivate = aArcDocument.IsPrivate ? "T" : "F";

                // Ownership is sent only when the workspace enables it, the type is not none, and
                // an owning group or user exists.
                if (aDocument.Workspace.WorkspaceSettings.DocumentOwnershipEnabled == true && aArcDocument.OwnershipType != DocumentOwnershipType.none)
                {
                    if (aArcDocument.OwningGroup != null || aArcDocument.OwningUser != null)
                    {

                        updateDocumentObj.Ownership = new ARCResponse.SerializedResponseObject.Ownership();

                        if (aArcDocument.OwningGroup != null)
                        {
                            // Group is written first so that a user, if present, can overwrite the
                            // type below.
                            updateDocumentObj.Ownership.OwnershipType = "GROUP";
                            updateDocumentObj.Ownership.OwnershipGroup = new ARCResponse.SerializedResponseObject.OwnershipGroup();
                            updateDocumentObj.Ownership.OwnershipGroup.GroupId = aArcDocument.OwningGroup.CurrentID;

                            updateDocumentObj.Ownership.OwnershipGroup.GroupName = aArcDocument.OwningGroup.GroupDetails.GroupName;
                            updateDocumentObj.Ownership.OwnershipGroup.GroupType = aArcDocument.OwningGroup.GroupDetails.GroupType.ToString();
                        }

                        if (aArcDocument.OwningUser != null)
                        {
                            updateDocumentObj.Ownership.OwnershipType = "USER";
                            // Resulting type: group only gives "GROUP", user only gives "USER",
                            // both give "GROUPUSER".
                            if (aArcDocument.OwningGroup != null)
                            {
                                updateDocumentObj.Ownership.OwnershipType = "GROUPUSER";
                            }
                            updateDocumentObj.Ownership.OwnershipUser = new ARCResponse.SerializedResponseObject.OwnershipUser();
                            updateDocumentObj.Ownership.OwnershipUser.Id = aArcDocument.OwningUser.CurrentId;
                            updateDocumentObj.Ownership.OwnershipUser.EmailId = aArcDocument.OwningUser.UserDetails.EmailId;
                            updateDocumentObj.Ownership.OwnershipUser.FirstName = aArcDocument.OwningUser.UserDetails.FirstName;
                            updateDocumentObj.Ownership.OwnershipUser.LastName = aArcDocument.OwningUser.UserDetails.LastName;
                            updateDocumentObj.Ownership.OwnershipUser.Organization = aArcDocument.OwningUser.UserDetails.Organization;

                            //Setting User ID
                            Lanvivio.Platform.ObjectImpl.AbstractWorkspaceUser workspaceUser = aArcDocument.OwningUser as Lanvivio.Platform.ObjectImpl.AbstractWorkspaceUser;
                            // getUserId is called first so that the UserID property read on the
                            // next line holds a value. The as-cast yields null if OwningUser is
                            // not an AbstractWorkspaceUser.
                            workspaceUser.getUserId();
                            updateDocumentObj.Ownership.OwnershipUser.UserId = workspaceUser.UserID;
                        }
                    }
                }
                // isFile decides later whether any upload call is made. With a null or empty path
                // the method makes no replace call.
                if (aArcDocument.SysFilePath != "" && aArcDocument.SysFilePath != null)
                {
                    isFile = true;
                }

                // Permission Added
                if (permissionedWorkspaceGroup.Value != null && !permissionedWorkspaceGroup.Value.Trim().Equals(string.Empty))
                {
                    // The pair's Key is the grantee ID and its Value the permission text. A
                    // default pair has a null Value and leaves the document unpermissioned.
                    grantees = permissionedWorkspaceGroup.Key;
                    sPermission = permissionedWorkspaceGroup.Value;
                    isPermissioned = true;
                }

                if (isPermissioned)
                {
                    string drm = string.Empty;
                    // DRM is set from the permissions only when the workspace has DRM enabled and
                    // CommonUtilities accepts the MIME type for protection. Otherwise it is
                    // DRM_NONE when DRM is enabled and an empty string when it is not.
                    if (permissions != null && permissions.Count > 0
                        && aArcDocument.Workspace.IsDRMEnabled
                        && CommonUtilities.IsValidProtectionDocument(aArcDocument.MimeType, aArcDocument.Workspace.IsIRMEnabled))
                    {
                        drm = GetPermission(permissions);
                    }
                    else if (aArcDocument.Workspace.IsDRMEnabled)
                    {
                        drm = DRM_NONE;
                    }

                    // Convert.ToInt64 throws if the group key is not numeric, before the request
                    // is sent.
                    objGranteeInfo.GranteeId = Convert.ToInt64(grantees);
                    objGranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                    objPermissioninfo.GranteeInfo = objGranteeInfo;
                    objPermissioninfo.Permission = PERMISSION;
                    // The permission block holds one entry: the workspace grantee with the fixed
                    // PERMISSION value and the chosen DRM string.
                    objpermission.PermissionInfo = new ARCResponse.CommonSerializeClass.permissionInfo[1];
                    objpermission.PermissionInfo[0] = objPermissioninfo;
                    objpermission.PermissionInfo[0].Drm = drm;

                    // Permissioned documents are recorded in the shared ListOfPDFDocUpdOrCreated
                    // list.
                    ListOfPDFDocUpdOrCreated.Add(aArcDocument);
                }
                else if (objpermission != null && objpermission.PermissionInfo != null && objpermission.PermissionInfo.Length > 0)
                {
                    ListOfPDFDocUpdOrCreated.Add(aArcDocument);
                }
                aDocuments[i] = updateDocumentObj;

                // WorkspaceId must be set before replaceDocumentRequest reads requestProperty
                // after the loop.
                requestProperty.WorkspaceId = Int64.Parse(aArcDocument.Workspace.getWorkSpaceID());

            }

            // The permission element is attached only when a grantee was set or PermissionInfo was
            // filled. Otherwise the XML omits it.
            if (isPermissioned || objpermission.PermissionInfo != null)
            {
                aDocUpdateRequest.Permission = objpermission;
            }
            aDocUpdateRequest.documents = aDocuments;
            
            // The XML body is serialized once, after every document field and the permission block
            // are complete, and is logged before sending.
            String requestXmlString = SerializeToXml(aDocUpdateRequest, typeof(Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentUpdateRequest));
            requestProperty.Xml = requestXmlString;
            logInfo("Communication - Update Document Request XML-> " + requestXmlString);


            ARCResponse.ARCResponse aResponce = null;

            bool enableDocUploadChunking = false;

            // A missing or unparsable setting leaves chunking off, because TryParse yields false.
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("EnableDocUploadChunking"), out enableDocUploadChunking);

            // Local copies let a configured threshold override the fields for this call only,
            // leaving the shared values unchanged.
            long largeFileUploadMinFileSizeLocal = largeFileUploadMinFileSize;
            long dcnLargeFileUploadMinFileSizeLocal = dcnLargeFileUploadMinFileSize;
            string uploadChunkThresholdLocal = string.Empty;

            // When the fail-check mode is on, its chunking threshold setting takes precedence.
            // UploadChunkThreshold_Local is used only when that setting is empty.
            if (CommonUtilities.EnableCreateDocAPIFailCheck)
            {
                uploadChunkThresholdLocal = ConfigurationManager.AppSettings["CreateDocAPIFailCheck_ChunkingThreshold"];
            }

            if (string.IsNullOrEmpty(uploadChunkThresholdLocal))
            {
                uploadChunkThresholdLocal = BusinessConfiguration.GetConfigurationValue("UploadChunkThreshold_Local");
            }

            // Example: "500" sets both the normal and the exchange thresholds to 500. "0" or "abc"
            // parse to 0 and leave both fields as they were.
            if (!string.IsNullOrEmpty(uploadChunkThresholdLocal))
            {
                long localThreshold = 0;
                long.TryParse(uploadChunkThresholdLocal, out localThreshold);
                if (localThreshold > 0)
                {
                    largeFileUploadMinFileSizeLocal = localThreshold;
                    dcnLargeFileUploadMinFileSizeLocal = localThreshold;
                }
            }

            // Any threshold still zero or negative falls back to 2147483648 (2^31), so small files
            // are not chunked by default.
            if (largeFileUploadMinFileSizeLocal <= 0)
            {
                largeFileUploadMinFileSizeLocal = 2147483648;
            }

            if (dcnLargeFileUploadMinFileSizeLocal <= 0)
            {
                dcnLargeFileUploadMinFileSizeLocal = 2147483648;
            }

            // Exchange workspaces, detected by IsDCNExchange, use their own threshold. All others
            // use the normal one.
            long minSizeForChunkUpload = largeFileUploadMinFileSizeLocal;

            if (aDocument != null && aDocument.Workspace != null
                && aDocument.Workspace.IsDCNExchange())
            {
                minSizeForChunkUpload = dcnLargeFileUploadMinFileSizeLocal;
            }

            // Holds the server's folder entry when polling finds a newer version after a
            // slow-create exception.
            ARCResponse.SerializedResponseObject.documentDW dcnCheckResponse = null;

            try
            {
                if (isFile)
                {
                    // Chunking needs both the config flag and a size strictly above the threshold.
                    // A size equal to the threshold goes through the single replace request.
                    if (enableDocUploadChunking
                        && aDocument.getSize() > minSizeForChunkUpload)
                    {
                        MnADocument document = aDocument as MnADocument;
                        // The chunked path builds its own request from the document, its ID and
                        // its version, so requestProperty and the XML above are not used on this
                        // branch.
                        aResponce = UploadChunkedDocCall(aDocument, document.CurrentID, document.Version, false, NetworkBandwidthRate.High);
                    }
                    else
                    {
                        replaceDocumentRequest.replaceDocumentRequest(requestProperty);
                        aResponce = m_communicator.Invoke(replaceDocumentRequest);
                    }
                }
            }
            catch (DocumentCreateSlownessException docSlownessEx)
            {
                // Only DocumentCreateSlownessException is handled here. Any other exception from
                // the upload propagates to the caller.
                ILCException.HandleException(docSlownessEx);

                // Example: a missing, zero or unparsable CreateDocAPIFailCheck_MaxCheckCount
                // yields 10 checks.
                string maxCheckCountSetting = ConfigurationManager.AppSettings["CreateDocAPIFailCheck_MaxCheckCount"];
                int maxCheckCount = 0;
                if (!string.IsNullOrEmpty(maxCheckCountSetting))
                {
                    int.TryParse(maxCheckCountSetting, out maxCheckCount);
                }
                if (maxCheckCount <= 0)
                {
                    maxCheckCount = 10;
                }

                for (int checkCount = 0; checkCount < maxCheckCount; checkCount++)
                {
                    // Each check first blocks this thread for 60 seconds, so the default 10 checks
                    // can hold the call for about ten minutes.
                    Thread.Sleep(60000);

                    // Errors in a single check are swallowed, so one failed listing does not end
                    // the polling.
                    try
                    {
                        MnADocument document = aDocument as MnADocument;
                        GetFolderEntityRequest objGetFolderEntityRequest = new GetFolderEntityRequest();
                        // Lists the document's parent folder. The three "F" flags and the client
                        // ID are passed through to the request as given.
                        objGetFolderEntityRequest.getFolderEntityData(Int64.Parse(document.Workspace.getWorkSpaceID()), Int64.Parse(document.ParentID), "F", "F", "F", ConnectionParameters.GetClientId());
                        ARCResponse.GetFolderEntityResponce objGetFolderEntityResponce = m_communicator.Invoke(objGetFolderEntityRequest) as ARCResponse.GetFolderEntityResponce;
                        if (objGetFolderEntityResponce != null)
                        {
                            var entityResponse = objGetFolderEntityResponce.m_getFolderEntityResponse;
                            if (entityResponse != null && entityResponse.contentList != null
                                && entityResponse.contentList.documentList != null && entityResponse.contentList.documentList.Length > 0)
                            {
                                foreach(var item in entityResponse.contentList.documentList)
                                {
                                    // A match is the same ID, compared case-insensitively, with a
                                    // version different from the local one. For example, local
                                    // version "3" and server version "4" means the replace was
                                    // applied despite the slowness error.
                                    if (item != null && !string.IsNullOrEmpty(item.Id)
                                        && string.Compare(item.Id, document.CurrentID, true) == 0
                                        && document.Parent.Children != null
                                        && string.Compare(item.Version, document.Version) != 0)
                                    {
                                        dcnCheckResponse = item;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    // Polling stops at the first match; otherwise it runs all checks.
                    if (dcnCheckResponse != null)
                    {
                        break;
                    }
                }

            }

            // When polling found the new version, an OK response is built in the shape of a normal
            // update response. Callers then see success with the server's ID, index number, name,
            // order number and version.
            if (dcnCheckResponse != null)
            {
                // Create a aResponce instance and map DW response here
                aResponce = new ARCResponse.UpdateDocumentResponse()
                {
                    StatusCode = ILHttpStatusCode.OK,
                    m_updateDocumentResponse = new Communicator.ARC.SerializedClass.SerializedResponseObject.DocumentUpdateResponse()
                    {
                        DocumentPartial = new Communicator.ARC.SerializedClass.CommonSerializeClass.DocumentPartial[1],
                        Status = new Communicator.ARC.SerializedClass.CommonSerializeClass.status()
                        {
                            code = "201",
                            message = "The entities have been created",
                            m_errorId = string.Empty,
                            m_subcode = string.Empty
                        }
                    }
                };

                // Int64.Parse on Id and OrderNumber throws if the folder listing returns
                // non-numeric values.
                if ((aResponce as ARCResponse.UpdateDocumentResponse).m_updateDocumentResponse != null && (aResponce as ARCResponse.UpdateDocumentResponse).m_updateDocumentResponse.DocumentPartial != null)
                {
                    (aResponce as ARCResponse.UpdateDocumentResponse).m_updateDocumentResponse.DocumentPartial[0] = new Communicator.ARC.SerializedClass.CommonSerializeClass.DocumentPartial()
                    {
                        id = Int64.Parse(dcnCheckResponse.Id),
                        indexNumber = dcnCheckResponse.IndexNumber,
                        name = dcnCheckResponse.Name,
                        orderNumber = Int64.Parse(dcnCheckResponse.OrderNumber),
                        version = dcnCheckResponse.Version
                    };
                }
            }

            // Returns null when no file was sent and no new version was found, for example when
            // the document has no file path.
            return aResponce;
        }

        /// <summary>
        /// Maps the selected permissions to a DRM string. A single DRM_NOSAVENOPRINT or DRM_NOSAVE
        /// maps to its own value, and any two permissions give DRM_NOSAVENOPRINT. A null list, an
        /// empty list, any other single value, or three or more give DRM_NONE.
        /// </summary>
        private static string GetPermission(List<Permissions> p_permissions)
        {
            var drm = DRM_NONE;

            if (p_permissions != null && p_permissions.Count >0 && p_permissions.Count > 0)
            {
                if (p_permissions.Count == 1)
                {
                    if (p_permissions[0] == Permissions.DRM_NOSAVENOPRINT)
                    {
                        drm = DRM_NOSAVENOPRINT;
                    }
                    else if (p_permissions[0] == Permissions.DRM_NOSAVE)
                    {
                        drm = DRM_NOSAVE;
                    }
                }
                else if (p_permissions.Count == 2)
                {
                    // With two entries the stricter no-save-no-print value is used, whatever the
                    // two entries are.
                    drm = DRM_NOSAVENOPRINT;
                }
            }
            return drm;
        }
        #endregion
        /// <summary>
        /// Callback for a batch being processed. Every file path in the batch is matched to its
        /// create-document parameters, which are marked Uploading at 50% with the current time as
        /// end time.
        /// </summary>
        public void processingBatch(int batchNumber)
        {
            // The dictionary and path list both come from the FileTransferClient singleton, so
            // this reads whatever sendAllFilesAspera registered.
            Dictionary<string, List<object>> currentBatchCreateDocCallParams
                = FileTransferClient.getInstance().getCreateDocCallParam();

            ArrayList currentBatchFilePathList = FileTransferClient.getInstance().getFileTransferClientConfig().getFilePathList(batchNumber);

            List<object> currentBatchCreateDocCallParamsList = new List<object>();

            AsperaBatch asperaBatch = new AsperaBatch();
            asperaBatch.asperaUploadBatchId = FileTransferClient.getInstance().getFileTransferClientConfig().getAsperaBatchId(batchNumber);
            if (currentBatchFilePathList != null)
            {
                for (int j = 0; j < currentBatchFilePathList.Count; j++)
                {
                    String filePathLocal = (String)currentBatchFilePathList[j];

                    // Every dictionary entry is scanned for each path. A path that matches several
                    // parameters updates all of them.
                    foreach (KeyValuePair<string, List<object>> entry in currentBatchCreateDocCallParams)
                    {
                        foreach (CreateDocCallParam cdParam in entry.Value)
                        {
                            if (filePathLocal.Equals(cdParam.syncCreateDoc.Document.SysFilePath))
                            {
                                cdParam.syncCreateDoc.EndDateTime = DateTime.Now;
                                cdParam.syncCreateDoc.setStatus(SyncCommandStatus.Uploading);
                                cdParam.syncCreateDoc.Progress = 50;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Callback for a finished transfer batch. Each parameter in the batch is marked uploaded
        /// at 50% and "transferCompleted", and the batch is queued on the client.
        /// </summary>
        public void asperaBatchCompleted(int batchNumber)
        {
            ArrayList currentBatchFilePathList = FileTransferClient.getInstance().getFileTransferClientConfig().getDocCallParamList(batchNumber);
            List<CreateDocCallParam> currentBatchCreateDocCallParams = new List<CreateDocCallParam>();

            AsperaBatch asperaBatch = new AsperaBatch();
            asperaBatch.asperaUploadBatchId = FileTransferClient.getInstance().getFileTransferClientConfig().getAsperaBatchId(batchNumber);
            if (currentBatchFilePathList != null)
            {
                // The list holds CreateDocCallParam objects, despite its name. A null list queues
                // nothing.
                foreach (CreateDocCallParam cdParam in currentBatchFilePathList)
                {
                    cdParam.syncCreateDoc.EndDateTime = DateTime.Now;
                    cdParam.syncCreateDoc.setStatus(SyncCommandStatus.Uploading);
                    cdParam.syncCreateDoc.Progress = 50;
                    cdParam.asperaTransferStatus = "transferCompleted";
                    currentBatchCreateDocCallParams.Add(cdParam);
                }
            }

            // An empty batch is neither queued nor allowed to reset the completed-transfer count.
            if (currentBatchCreateDocCallParams.Count > 0)
            {
                asperaBatch.createDocCallParamList = currentBatchCreateDocCallParams;
                FileTransferClient.getInstance().addAsperaBatch(asperaBatch);
                FileTransferClient.getInstance().resetCompletedTransfers();
            }
        }

        /// <summary>
        /// Per-file transfer events update the matching sync command. NEW_FILE is ignored,
        /// STARTING_FILE marks Uploading, and FILE with COMPLETED or FAILED records the outcome.
        /// </summary>
        public void processTransferEvent(Aspera.Transfer.TransferEvent asperaEvent, Aspera.Transfer.SessionStats sessionStats, Aspera.Transfer.FileStats fileStats)
        {
            if (asperaEvent.Equals(Aspera.Transfer.TransferEvent.NEW_FILE))
                return;

            if (asperaEvent.Equals(Aspera.Transfer.TransferEvent.STARTING_FILE))
            {
                // This lookup uses the reported name as is, while the COMPLETED branch below swaps
                // forward slashes for backslashes first.
                SyncCreateDocumentCommand cdc = FileTransferClient.getInstance().getFileTransferClientConfig().getSyncCreateDocCommandForPath(fileStats.name);
                if (cdc != null)
                {
                    cdc.setStatus(SyncCommandStatus.Uploading);
                }
            }
            else if (asperaEvent.Equals(Aspera.Transfer.TransferEvent.FILE))
            {
                if (fileStats.state == Aspera.Transfer.FileState.COMPLETED ||
                    fileStats.state == Aspera.Transfer.FileState.FAILED)
                {
                    if (fileStats.state == Aspera.Transfer.FileState.COMPLETED)
                    {
                        // The name is converted to backslashes to match the Windows paths stored
                        // as keys. A command found this way is marked at 50%.
                        SyncCreateDocumentCommand cdc = FileTransferClient.getInstance().getFileTransferClientConfig().getSyncCreateDocCommandForPath(fileStats.name.Replace(@"/", @"\"));
                        if (cdc != null)
                        {
                            cdc.EndDateTime = DateTime.Now;
                            cdc.setStatus(SyncCommandStatus.Uploading);
                            cdc.Progress = 50;
                        }

                        // When succeeded plus failed equals the total, every file has reported,
                        // and a batch with ID "completed" is queued as an end marker.
                        int totalCount = FileTransferClient.getInstance().getTotalCount();
                        int succeededCount = FileTransferClient.getInstance().getSucceededCount();
                        int failedCount = FileTransferClient.getInstance().getFailedCount();

                        if (totalCount == succeededCount + failedCount)
                        {
                            AsperaBatch asperaBatch = new AsperaBatch();
                            asperaBatch.asperaUploadBatchId = "completed";

                            FileTransferClient.getInstance().addAsperaBatch(asperaBatch);
                        }

                    }
                    else if (fileStats.state == Aspera.Transfer.FileState.FAILED)
                    {
                        Dictionary<string, List<object>> dictionaryList = FileTransferClient.getInstance().getCreateDocCallParam();
                        // The failed file's name gets the same slash replacement as above, and the
                        // indexer throws if that key is missing.
                        List<object> synccreatedoclist = dictionaryList[fileStats.name.Replace(@"/", @"\")];

                        // Every parameter registered under the failed path is marked
                        // "transferFailed". Other statuses are left unchanged.
                        foreach (CreateDocCallParam item in synccreatedoclist)
                        {
                            item.asperaTransferStatus = "transferFailed";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uploads the files of the given create-document commands through FileTransferClient in
        /// batches, with monitor threads watching completed batches. Non-ASCII paths, and the
        /// current batch when the session fails, go through createDocumentNormal. syncDocumentCmds
        /// must not be empty, since element 0 is read before any check. Returns the collected
        /// server reports.
        /// </summary>
        public List<ServerReport> sendAllFilesAspera(List<SyncCreateDocumentCommand> syncDocumentCmds, ARCSerializedResponseObject.DocumentCreateResponseAspera documentCreateResponseAspera, string batchId)
        {
            monitorAsperaQueues = true;

            allServerReports = new List<ServerReport>();
            // The FileTransferClient singleton holds the state for this run: limits, counters,
            // call parameters, context and alert flag are all reset here.
            FileTransferClient.getInstance().setPMBatchLimitForAspera(GetCGLPMConfigValues());
            FileTransferClient.getInstance().clearCglCurrentCompletedCount();

            FileTransferClient.getInstance().clearCreateDocCallParam();
            FileTransferClient.getInstance().setCurrentContextObj(Context.currentContext);

            FileTransferClient_Config fileTransferClientConfig = new FileTransferClient_Config();

            // The alert setting is taken from the first command only and applies to the whole run.
            FileTransferClient.getInstance().setIsSendAlerts(false);
            if (syncDocumentCmds[0].SendAlertForPermissioning == true)
            {
                FileTransferClient.getInstance().setIsSendAlerts(true);
            }

            // Each monitor thread gets its own unsignalled ManualResetEvent. processingEvent is
            // declared inside the loop, so each lambda captures a different event.
            queueMonitorEvents = new List<ManualResetEvent>();
            for (int idx = 0; idx < numAsperaMonitorThreads; idx++)
            {
                ManualResetEvent processingEvent = new ManualResetEvent(false);

                queueMonitorEvents.Add(processingEvent);

                Thread queueMonitorThread = new Thread(() =>
                {
                    monitorCompletedBatchQueue(processingEvent);
                });
                queueMonitorThread.Start();
            }
            try
            {
                // If no command has a file path, the method returns the empty report list. The
                // finally block still shuts the job down.
                bool IsFileUpload = false;
                foreach (SyncCreateDocumentCommand item in syncDocumentCmds)
                {
                    if (!string.IsNullOrEmpty(item.Document.SysFilePath))
                    {
                        IsFileUpload = true;
                        break;
                    }
                }


                if (IsFileUpload)
                {
                    bool sendAlertForPermissioning = syncDocumentCmds[0].SendAlertForPermissioning;
                    FileTransferClient.getInstance().setBatchId(batchId);

                    string asperaServer = documentCreateResponseAspera.servername;
                    string asperaUsername = documentCreateResponseAspera.username;
                    string asperaPassword = documentCreateResponseAspera.password;
                    // The server sends the rate as targetRateKbps. It is applied as Kbps below,
                    // and a missing value defaults to "20000".
                    string asperaTargetRateMbps = documentCreateResponseAspera.targetRateKbps;

                    if (string.IsNullOrEmpty(asperaTargetRateMbps))
                    {
                        asperaTargetRateMbps = "20000";
                    }

                    // All three credentials must be non-empty. Otherwise nothing is transferred
                    // and the empty report list is returned.
                    if (!string.IsNullOrEmpty(asperaServer) && !string.IsNullOrEmpty(asperaUsername)
                        && !string.IsNullOrEmpty(asperaPassword))
                    {
                        fileTransferClientConfig.setAsperaServer(asperaServer);
                        fileTransferClientConfig.setAsperaUserName(asperaUsername);
                        fileTransferClientConfig.setAsperaPassword(asperaPassword);

                        Aspera.Transfer.XferParams xferParams = new Aspera.Transfer.XferParams();

                        // Convert.ToInt32 throws on a non-numeric rate. DIFFERENT overwrites only
                        // differing files, createDirs creates target folders, and persist keeps
                        // the session open.
                        xferParams.targetRateKbps = Convert.ToInt32(asperaTargetRateMbps);
                        xferParams.overwritePolicy = Aspera.Transfer.OverwritePolicy.DIFFERENT;
                        xferParams.createDirs = true;
                        xferParams.persist = true;

                        fileTransferClientConfig.setXferParams(xferParams);


                        // Files are grouped in batches of 10 unless asperaFileBatchSize is set. A
                        // non-numeric setting throws.
                        int fileBatchSize = 10;
                        string configuredFileBatchSize = BusinessConfiguration.GetConfigurationValue("asperaFileBatchSize");

                        if (!string.IsNullOrEmpty(configuredFileBatchSize))
                        {
                            fileBatchSize = Convert.ToInt32(configuredFileBatchSize);
                        }

                        String userId = null;
                        String workspaceId = null;

                        fileTransferClientConfig.clearBatchFilePath();
                        FileTransferClient.getInstance().clearCreateDocCallParamDictionary();

                        // Batch IDs are random numbers from 0 to 9999998, written as strings. A
                        // new one starts each batch.
                        Random rnd = new Random();
                        string asperaBatchId = (rnd.Next(9999999)).ToString();

                        int batchSize = 0;

                        ArrayList asperaAddedFileList = new ArrayList();
                        List<SyncCreateDocumentCommand> additionalFileList = new List<SyncCreateDocumentCommand>();

                        foreach (SyncCreateDocumentCommand createCmd in syncDocumentCmds)
                        {
                            if (createCmd.Document.SysFilePath != null)
                            {

                                // Workspace and user IDs are taken from the first command with a
                                // file and set once on the client for the whole run.
                                if (workspaceId == null)
                                {
                                    workspaceId = ((ArcWorkspace)createCmd.Document.Workspace).getWorkSpaceID();

                                    userId = Context.currentContext.User.GetUserId();
                                    FileTransferClient.getInstance().setWorkspaceId(workspaceId);
                                    FileTransferClient.getInstance().setUserId(userId);
                                }

                                CreateDocCallParam createDocCallParam = new CreateDocCallParam();

                                // Conversion runs before the parameters are built, so the path
                                // queued for transfer is the converted document's path.
                                if (convertOfficeDocsToPDF || convertImagesToPDF)
                                    createCmd.Document = createCmd.Document.Workspace.ConvertDocumentToPDF(createCmd.Document, convertOfficeDocsToPDF, convertImagesToPDF);


                                createDocCallParam.syncCreateDoc = createCmd;
                                createDocCallParam.permissionedWorkspaceGroup = createCmd.PermissionedWorkspaceGroup;
                                createDocCallParam.permissions = createCmd.Permissions;
                                createDocCallParam.batchID = FileTransferClient.getInstance().getBatchId();
                                createDocCallParam.convertOfficeDocsToPDF = convertOfficeDocsToPDF;
                                createDocCallParam.convertImagesToPDF = convertImagesToPDF;
                                createDocCallParam.asperaTransferStatus = "ready";
                                // The UTF-8 byte count differs from the character count only when
                                // the path has a non-ASCII character. For example, "é.txt" is 5
                                // characters but 6 bytes, so it goes to additionalFileList for
                                // normal upload.
                                if (Encoding.UTF8.GetByteCount(createCmd.Document.SysFilePath) != createCmd.Document.SysFilePath.Length)
                                {
                                    additionalFileList.Add(createCmd);
                                }
                                else
                                {
                                    // A path already queued triggers a new batch ID before it is
                                    // added, so the duplicate lands in a separate batch from its
                                    // first copy.
                                    bool fileAlreadyAdded = false;
                                    foreach (string addedFilePath in asperaAddedFileList)
                                    {
                                        if (addedFilePath.Equals(createCmd.Document.SysFilePath))
                                        {
                                            asperaBatchId = (rnd.Next(9999999)).ToString();
                                            fileAlreadyAdded = true;
                                            break;
                                        }
                                    }
                                    if (fileAlreadyAdded == false)
                                    {
                                        asperaAddedFileList.Add(createCmd.Document.SysFilePath);
                                    }
                                    // Every command with an ASCII path is added, including
                                    // duplicates, under the current batch ID and the server's
                                    // target filePath. It is also registered by local path for the
                                    // callbacks.
                                    fileTransferClientConfig.addFilePathToBatch(createDocCallParam, createCmd.Document.SysFilePath, documentCreateResponseAspera.filePath, createCmd, asperaBatchId);

                                    FileTransferClient.getInstance().addCreateDocCallParam(createCmd.Document.SysFilePath, createDocCallParam);

                                    // Example: with size 10 and 25 files, IDs change after the
                                    // 10th and 20th files, giving batches of 10, 10 and 5. A
                                    // duplicate's new ID does not reset this counter.
                                    batchSize += 1;
                                    if (batchSize == fileBatchSize)
                                    {
                                        asperaBatchId = (rnd.Next(9999999)).ToString();
                                        batchSize = 0;
                                    }

                                }
                            }
                        }

                        // Passes this instance as the callback object, so the transfer client can
                        // call the callbacks defined in this class.
                        FileTransferClient.getInstance().initTransferJob(this, fileTransferClientConfig);

                        FileTransferClient.getInstance().waitForAllCglServiceThreadsToComplete();
                        // If the session failed, every command of the current batch is resent by
                        // normal upload, and those reports replace the ones collected so far. The
                        // non-ASCII files in additionalFileList follow in either case.
                        List<ServerReport> failoverReports = null;
                        if (asperaFailedOver || FileTransferClient.getInstance().getLastSessionFailed())
                        {
                            logInfo("Aspera transfer failed (session error). Calling HTTP upload");
                            failoverReports = createDocumentNormal(FileTransferClient.getInstance().getFileTransferClientConfig().getCurrentBatchSyncDocumentCmds());
                        }

                        // The transfer is stopped and monitoring turned off only after any
                        // failover upload has run.
                        FileTransferClient.getInstance().stopTransfer();
                        monitorAsperaQueues = false;
                        if (failoverReports != null)
                        {
                            allServerReports = failoverReports;
                        }

                        // Non-ASCII files are uploaded by the normal path after the transfer, and
                        // their reports are appended.
                        if (additionalFileList.Count > 0)
                        {

                            foreach (ServerReport rpt in createDocumentNormal(additionalFileList))
                            {
                                allServerReports.Add(rpt);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure marks the transfer as cancelled before rethrowing.
                cancelAsperaTransferWasSelected = true;
                throw e;
            }
            finally
            {
                // Runs on success and on failure, so the job is shut down and the monitor flag
                // cleared either way.
                FileTransferClient.getInstance().shutdownJob();
                FileTransferClient.getInstance().stopTransfer();
                monitorAsperaQueues = false;
            }
            // Holds failover reports when the session failed, otherwise whatever was collected
            // during the run, plus reports for the non-ASCII files.
            return allServerReports;
        }
    }




}
