/*
 * Sends document metadata updates and document replacements to the ARC server, and receives Aspera
 * high-speed transfer callbacks for batched document creation. The two request builders turn an
 * MnADocument into a one-element document array, serialize it to XML into a RequestProperty, log
 * it and hand it to m_communicator.Invoke. The replace path can first convert the file to PDF,
 * attach a workspace-group permission, and choose between a chunked upload and a single replace
 * call based on configured size limits. The callback methods read shared state from the
 * FileTransferClient singleton, mark the matching create-document commands complete or failed, and
 * register finished batches back on that singleton.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using Lanvivio.Common.Utilities;
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using System.Security.Cryptography.X509Certificates;
using Lanvivio.Platform.ObjectImpl;
using System.Collections.Generic;
using System.Collections;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using HighSpeedFileTransfer;
using Aspera.Transfer;
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// The ARC communication will be used ot handle all
    /// the request and response to be sent to ARC.
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// This method is used to Update the Chunked document after UploadChunk call.
        /// </summary>
        public ARCResponse UpdateDocumentAfterChunking(AbstractDocument absdocument)
        {
            string funcName = string.Empty;
            string xmlResp = string.Empty;

            // Validation happens before anything is built, so a null document fails here rather
            // than partway through the request.
            CommonUtilities.ValidateParameter("Update Document - Abstract Document", absdocument);

            RequestProperty prp = new RequestProperty();
            UpdateDocumentRequest updateRequest = new UpdateDocumentRequest();

            DocumentUpdateRequest objDocumentUpdate = new DocumentUpdateRequest();
            // The array holds exactly one element, so the loop below runs once with i = 0 and
            // fills that single slot.
            document[] listOfDocumentInWs = new document[1];
            string xmlReq;

            for (int i = listOfDocumentInWs.Length - 1; i >= 0; i--)
            {
                // The caller must pass an MnADocument: with any other subtype the as-cast gives
                // null and the next line throws NullReferenceException.
                MnADocument doc = absdocument as MnADocument;
                document objDoc = new document();
                objDoc.m_id = doc.CurrentID;
                objDoc.m_name = doc.Name;
                objDoc.m_mimeType = doc.MimeType;
                // Order number, index number and file size are sent here but not in
                // repalceDocument, which fills only the core identity fields.
                objDoc.m_orderNumber = doc.ILorderNumber;
                objDoc.m_parentId = doc.ParentID;
                objDoc.m_version = doc.Version;
                objDoc.m_indexNumber = doc.Indexer.Index;

                objDoc.m_fileSize = doc.Size.ToString();
                prp.FilePath = doc.SysFilePath;
                // CurrentID must be a numeric string; long.Parse throws FormatException otherwise,
                // before any request is sent.
                prp.DocumentId = long.Parse(doc.CurrentID);

                effectiveDate objEffetiveDate = null;
                // Effective date is sent only when the workspace enables it and the document flags
                // it as changed; an unchanged date leaves m_effectiveDate unset.
                if (((ArcWorkspace)doc.Workspace).EffectiveDateEnabled
                    && doc.EffectiveDate != null
                        && doc.EffectiveDateHasChanged == true)
                {
                    objEffetiveDate = new effectiveDate();
                    // The DateTime is converted to a millisecond count by the effectiveDate helper
                    // and sent as its decimal string.
                    objEffetiveDate.Milliseconds
                        = Convert.ToString(objEffetiveDate.ConvertDateTimeToJavaMiliSecond(doc.EffectiveDate.Value));
                    objDoc.m_effectiveDate = objEffetiveDate;
                }
                else if (((ArcWorkspace)doc.Workspace).EffectiveDateEnabled
                    && doc.EffectiveDate == null
                        && doc.EffectiveDateHasChanged == true)
                {
                    // A changed date that is now null is sent as an effectiveDate with no
                    // Milliseconds set.
                    objEffetiveDate = new effectiveDate();
                    objDoc.m_effectiveDate = objEffetiveDate;
                }
                // The note and its required flag travel only when the note changed, so an
                // unchanged note is left out of the XML.
                if (doc.NoteHasChanged == true)
                {
                    objDoc.m_note = doc.Note;
                    objDoc.m_noteRequired = doc.NoteRequired ? "T" : "F";
                }

                // Booleans are encoded as the strings "T" and "F" throughout this request.
                objDoc.m_isPrivate = doc.IsPrivate ? "T" : "F";

                //if owner details are enabled
                if (doc.Workspace.WorkspaceSettings.DocumentOwnershipEnabled
                    && doc.OwnershipType != DocumentOwnershipType.None)
                {
                    // Ownership requires the workspace setting, a type other than None, and at
                    // least one owner; otherwise no Ownership element is written.
                    if (doc.OwningGroup != null || doc.OwningUser != null)
                    {
                        objDoc.Ownership = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Ownership();

                        if (doc.OwningGroup != null)
                        {
                            objDoc.Ownership.OwnershipType = "GROUP";
                            objDoc.Ownership.OwnershipGroup = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.OwnershipGroup();
                            objDoc.Ownership.OwnershipGroup.GroupId = doc.OwningGroup.CurrentID;
                            objDoc.Ownership.OwnershipGroup.GroupName = doc.OwningGroup.GroupDetails.GroupName;
                            objDoc.Ownership.OwnershipGroup.GroupType = doc.OwningGroup.GroupDetails.GroupType.ToString();
                        }
                        if (doc.OwningUser != null)
                        {
                            // The type ends as GROUP for a group alone, USER for a user alone, and
                            // GROUPUSER when both are set, because this block overwrites the GROUP
                            // value written above.
                            objDoc.Ownership.OwnershipType = "USER";
                            if (doc.OwningGroup != null)
                            {
                                objDoc.Ownership.OwnershipType = "GROUPUSER";
                            }

                            objDoc.Ownership.OwnershipUser = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.OwnershipUser();
                            objDoc.Ownership.OwnershipUser.Id = doc.OwningUser.CurrentId;
                            objDoc.Ownership.OwnershipUser.EmailId = doc.OwningUser.UserDetails.EmailId;
                            objDoc.Ownership.OwnershipUser.FirstName = doc.OwningUser.UserDetails.FirstName;
                            objDoc.Ownership.OwnershipUser.LastName = doc.OwningUser.UserDetails.LastName;
                            objDoc.Ownership.OwnershipUser.Organization = doc.OwningUser.UserDetails.Organization;

                            AbstractWorkspaceUser useradded = (AbstractWorkspaceUser)doc.OwningUser;
                            // The return value is discarded; the call runs first so that UserID is
                            // read after it on the next line.
                            useradded.getUserId();
                            objDoc.Ownership.OwnershipUser.UserId = useradded.UserID;
                        }
                    }
                }

                //Custom Fields
                Dictionary<string, string> customFields = doc.getUpdatedCustomFields();

                if (customFields != null && customFields.Count > 0)
                {
                    objDoc.CustomFields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields();
                    // The array is sized to the dictionary count and fieldIndex walks it in
                    // enumeration order, so three updated fields fill slots 0, 1 and 2.
                    objDoc.CustomFields.fields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field[customFields.Count];

                    int fieldIndex = 0;
                    foreach (KeyValuePair<string, string> aCustomField in customFields)
                    {

                        objDoc.CustomFields.fields[fieldIndex] = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field();
                        objDoc.CustomFields.fields[fieldIndex].Id = aCustomField.Key;
                        objDoc.CustomFields.fields[fieldIndex].FieldValue = aCustomField.Value;

                        fieldIndex++;
                    }
                }

                listOfDocumentInWs[i] = objDoc;

                // WorkspaceId is parsed from the workspace ID string and throws FormatException if
                // it is not numeric.
                prp.WorkspaceId = long.Parse(doc.Workspace.getWorkSpaceID());
            }

            objDocumentUpdate.documents = listOfDocumentInWs;
            // Only the document array is serialized here; this request carries no permission
            // element.
            xmlReq = SerializeToXml(objDocumentUpdate, typeof(DocumentUpdateRequest));

            prp.Xml = xmlReq;
            logInfo("Communication - Update Document Request XML-> "
                + xmlReq);
            // The request is built from prp, which carries the XML, file path, document ID and
            // workspace ID gathered above.
            updateRequest.updateDocumentRequest(prp);

            return m_communicator.Invoke(updateRequest);
        }


        /// <summary>
        /// Stores the request property in the requestPro field before delegating, so the other
        /// overload and later calls on this instance see it.
        /// </summary>
        public List<ServerReport> updateDocument(List<SyncUpdateDocumentCommand> syncDocumentCmds, RequestProperty requestP)
        {
            this.requestPro = requestP;
            return updateDocument(syncDocumentCmds);
        }

        /// <summary>
        /// Replace a document by attachment.
        /// </summary>
        /// <returns>ARCResponse</returns>
        public ARCResponse repalceDocument(AbstractDocument aDocument,
             KeyValuePair<string, string> permissionedWorkspaceGroup,
                List<Permissions> permissions, bool convertOfficeDocsToPDF, bool convertImagesToPDF)
        {

            string xmlResp = string.Empty,
            funcName = string.Empty,
            psWorkSpaceGroup = string.Empty;
            bool isPermissionedGroup = false,
                isUploadFileRequired = false;

            CommonUtilities.ValidateParameter("Update Document - Abstract Document", aDocument);
            RequestProperty prp = new RequestProperty();
            ReplaceDocumentWithAttachment replaceRequest = new ReplaceDocumentWithAttachment();

            DocumentUpdateRequest objDocumentUpdate = new DocumentUpdateRequest();
            document[] listOfDocumentInWs = new document[1];

            permission objPermission = new permission();
            GranteeInfo objGranteeInfo = new GranteeInfo();
            permissionInfo objArcPermissionInfo = new permissionInfo();
            // A permissioned group is selected only when the pair's Value is non-blank; its Key,
            // not the Value, is then used as the grantee ID.
            if (permissionedWorkspaceGroup.Value != null
                 && permissionedWorkspaceGroup.Value.Trim() != string.Empty)
            {
                psWorkSpaceGroup = permissionedWorkspaceGroup.Key;
                isPermissionedGroup = true;
            }

            for (int i = listOfDocumentInWs.Length - 1; i >= 0; i--)
            {
                // Conversion replaces aDocument itself, so the later size check and chunked upload
                // use the converted document rather than the one passed in.
                if (convertOfficeDocsToPDF | convertImagesToPDF)
                {
                    aDocument = aDocument.Workspace.ConvertDocumentToPDF(aDocument, convertOfficeDocsToPDF, convertImagesToPDF);
                }
                // As in UpdateDocumentAfterChunking, a document that is not an MnADocument leaves
                // doc null and the next line throws.
                MnADocument doc = aDocument as MnADocument;
                document objDoc = new document();
                objDoc.m_id = doc.CurrentID;
                objDoc.m_name = doc.Name;
                objDoc.m_mimeType = doc.MimeType;
                objDoc.m_parentId = doc.ParentID;
                objDoc.m_version = doc.Version;

                prp.FilePath = doc.SysFilePath;
                prp.DocumentId = long.Parse(doc.CurrentID);

                effectiveDate objEffetiveDate = null;
                if (((ArcWorkspace)doc.Workspace).EffectiveDateEnabled
                            && doc.EffectiveDate != null
                                && doc.EffectiveDateHasChanged == true)
                {
                    objEffetiveDate = new effectiveDate();
                    objEffetiveDate.Milliseconds
                            = Convert.ToString(objEffetiveDate.ConvertDateTimeToJavaMiliSecond(doc.EffectiveDate.Value));
                    objDoc.m_effectiveDate = objEffetiveDate;
                }
                else if (((ArcWorkspace)doc.Workspace).EffectiveDateEnabled
                    && doc.EffectiveDate == null
                        && doc.EffectiveDateHasChanged == true)
                {
                    objEffetiveDate = new effectiveDate();
                    objDoc.m_effectiveDate = objEffetiveDate;
                }
                if (doc.NoteHasChanged == true)
                {
                    objDoc.m_note = doc.Note;
                    objDoc.m_noteRequired = doc.NoteRequired ? "T" : "F";
                }

                //Custom Fields
                Dictionary<string, string> customFields = doc.getUpdatedCustomFields();

                if (customFields != null && customFields.Count > 0)
                {
                    objDoc.CustomFields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields();
                    objDoc.CustomFields.fields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field[customFields.Count];

                    int fieldIndex = 0;
                    foreach (KeyValuePair<string, string> aCustomField in customFields)
                    {

                        objDoc.CustomFields.fields[fieldIndex] = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field();
                        objDoc.CustomFields.fields[fieldIndex].Id = aCustomField.Key;
                        objDoc.CustomFields.fields[fieldIndex].FieldValue = aCustomField.Value;

                        fieldIndex++;
                    }
                }

                objDoc.m_isPrivate = doc.IsPrivate ? "T" : "F";

                //if owner details are enabled
                if (doc.Workspace.WorkspaceSettings.DocumentOwnershipEnabled
                    && doc.OwnershipType != DocumentOwnershipType.None)
                {
                    if (doc.OwningGroup != null || doc.OwningUser != null)
                    {
                        objDoc.Ownership = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Ownership();

                        if (doc.OwningGroup != null)
                        {
                            objDoc.Ownership.OwnershipType = "GROUP";
                            objDoc.Ownership.OwnershipGroup = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.OwnershipGroup();
                            objDoc.Ownership.OwnershipGroup.GroupId = doc.OwningGroup.CurrentID;
                            objDoc.Ownership.OwnershipGroup.GroupName = doc.OwningGroup.GroupDetails.GroupName;
                            objDoc.Ownership.OwnershipGroup.GroupType = doc.OwningGroup.GroupDetails.GroupType.ToString();
                        }
                        if (doc.OwningUser != null)
                        {
                            objDoc.Ownership.OwnershipType = "USER";
                            if (doc.OwningGroup != null)
                            {
                                objDoc.Ownership.OwnershipType = "GROUPUSER";
                            }

                            objDoc.Ownership.OwnershipUser = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.OwnershipUser();
                            objDoc.Ownership.OwnershipUser.Id = doc.OwningUser.CurrentId;
                            objDoc.Ownership.OwnershipUser.EmailId = doc.OwningUser.UserDetails.EmailId;
                            objDoc.Ownership.OwnershipUser.FirstName = doc.OwningUser.UserDetails.FirstName;
                            objDoc.Ownership.OwnershipUser.LastName = doc.OwningUser.UserDetails.LastName;
                            objDoc.Ownership.OwnershipUser.Organization = doc.OwningUser.UserDetails.Organization;

                            AbstractWorkspaceUser useradded = (AbstractWorkspaceUser)doc.OwningUser;
                            useradded.getUserId();
                            objDoc.Ownership.OwnershipUser.UserId = useradded.UserID;
                        }
                    }
                }
                // Only a non-empty SysFilePath triggers a server call; without one the method
                // returns null and the built XML is never sent.
                if (doc.SysFilePath != "" && doc.SysFilePath != null)
                {
                    isUploadFileRequired = true;
                }
                if (isPermissionedGroup)
                {
                    string drmPermission = string.Empty;
                    // Explicit DRM permissions need a non-empty list, DRM on the workspace and a
                    // mime type that IsValidProtectionDocument accepts; DRM alone yields DRM_NONE,
                    // and with DRM off the value stays an empty string.
                    if (permissions != null
                        && permissions.Count > 0
                            && doc.Workspace.IsDRMEnabled
                                && CommonUtilities.IsValidProtectionDocument(doc.MimeType,
                                doc.Workspace.IsIRMEnabled))
                    {
                        drmPermission = GetPermission(permissions);
                    }
                    else if (doc.Workspace.IsDRMEnabled)
                    {
                        drmPermission = DRM_NONE;
                    }

                    // The group key must be numeric: Convert.ToInt64 throws FormatException for
                    // any other string, which aborts the replace before any server call.
                    objGranteeInfo.GranteeId = Convert.ToInt64(psWorkSpaceGroup);
                    objGranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;

                    objArcPermissionInfo.GranteeInfo = objGranteeInfo;
                    objArcPermissionInfo.Permission = PERMISSION;

                    // The permission always carries exactly one entry, granting PERMISSION to the
                    // workspace group with the DRM value chosen above.
                    objPermission.PermissionInfo = new permissionInfo[1];
                    objPermission.PermissionInfo[0] = objArcPermissionInfo;
                    objPermission.PermissionInfo[0].Drm = drmPermission;
                    // Adding this object to a static list
                    ListOfPDFDocUpdOrCreated.Add(doc);
                }
                else
                {
                    // Without a permissioned group the document is recorded only if objPermission
                    // already carries permission entries.
                    if (objPermission != null &&
                        objPermission.PermissionInfo != null
                         && objPermission.PermissionInfo.Length != 0)
                    {
                        ListOfPDFDocUpdOrCreated.Add(doc);
                    }
                }

                listOfDocumentInWs[i] = objDoc;
                prp.WorkspaceId = long.Parse(doc.Workspace.getWorkSpaceID());
            }

            // The permission is attached to the request only when a group was selected or
            // permission entries exist, so a plain replace sends no Permission element.
            if (isPermissionedGroup || objPermission.PermissionInfo != null)
            {
                objDocumentUpdate.Permission = objPermission;
            }

            objDocumentUpdate.documents = listOfDocumentInWs;
            string refreshSessionToken = "";

            string xmlReq = SerializeToXml(objDocumentUpdate, typeof(DocumentUpdateRequest));

            prp.Xml = xmlReq;
            logInfo("Communication - Update Document Request XML-> "
                + xmlReq);
            ARCResponse arcResponse = null;
            bool enableDocChunking = false;
            // TryParse leaves enableDocChunking false when the setting is missing or not a valid
            // boolean, so chunking is off by default.
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("EnableDocUploadChunking"), out enableDocChunking);
            long chunkingThreshold = 0;
            try
            {
                long.TryParse(BusinessConfiguration.GetConfigurationValue("UploadChunkThreshold"), out chunkingThreshold);
                if (chunkingThreshold <= 0)
                {
                    chunkingThreshold = 100;           // Default 100 Mb
                }
                // The setting is in megabytes; for the 100 default the threshold becomes 100 *
                // 1024 * 1024 = 104857600 bytes.
                chunkingThreshold = chunkingThreshold * 1024 * 1024;
            }
            catch (Exception)
            {
                // This fallback is the same 100 MB already expressed in bytes, so it is not
                // multiplied again.
                chunkingThreshold = 104857600;  // Default 100 Mb
            }
            try
            {
                // The refresh session is opened before any upload, and the finally block closes it
                // with the same token even if the upload throws.
                refreshSessionToken = Context.currentContext.User.StartRefreshSession();
                if (isUploadFileRequired)
                {
                    // Files strictly larger than the threshold go through the chunked upload when
                    // chunking is enabled; a file of exactly 104857600 bytes still uses the single
                    // replace call.
                    if (enableDocChunking && aDocument.getSize() > chunkingThreshold)
                    {
                        MnADocument doc = aDocument as MnADocument;
                        // The chunked call receives only the document, its ID and version; the XML
                        // in prp, including any permission, is not passed to it.
                        arcResponse = UploadChunkedDocCall(aDocument, doc.CurrentID, doc.Version);
                    }
                    else
                    {
                        replaceRequest.replaceDocumentRequest(prp);
                        arcResponse = m_communicator.Invoke(replaceRequest);
                    }
                }
            }

            finally
            {
                Context.currentContext.User.StopRefreshSession(refreshSessionToken);
            }

            return arcResponse;
        }

        private static string GetPermission(List<Permissions> p_permissions)
        {
            // DRM_NONE is the result for a null or empty list and for any case not matched below.
            string xmlPermission = DRM_NONE;
            if (p_permissions != null && p_permissions.Count > 0 && p_permissions.Count > 0)
            {
                // A single NoSavePrint maps to DRM_NOSAVENOPRINT and a single NoSaveAllow to
                // DRM_NOSAVE; any other single value keeps DRM_NONE.
                if (p_permissions.Count == 1)
                {
                    if (p_permissions[0].Equals(Permissions.NoSavePrint))
                    {
                        xmlPermission = DRM_NOSAVENOPRINT;
                    }
                    else if (p_permissions[0].Equals(Permissions.NoSaveAllow))
                    {
                        xmlPermission = DRM_NOSAVE;
                    }
                }
                else if (p_permissions.Count == 2)
                {
                    // Any two permissions map to the strictest value regardless of which two they
                    // are; three or more fall through to DRM_NONE.
                    xmlPermission = DRM_NOSAVENOPRINT;
                }
            }
            return xmlPermission;
        }

        #region FileTransferClient_Callback Implementation
        public void processingBatch(int batchNumber)
        {
            // The map groups create-document parameters by key, and every entry is scanned for
            // each transferred file, so the cost grows with files times parameters.
            Dictionary<string, List<Object>> filePath_docDetailsMap = FileTransferClient.getInstance().getCreateDocCallParam();
            // The batch's file list is cast to ArrayList; a null list skips all updates.
            ArrayList transferedFileList = (ArrayList)FileTransferClient.getInstance().getFileTransferClientConfig().getFilePathList(batchNumber);
            List<Object> createDocCallParamList = new List<Object>();
            AsperaBatch asperaUploadBatch = new AsperaBatch();
            asperaUploadBatch.asperaUploadBatchId = FileTransferClient.getInstance().getFileTransferClientConfig().getAsperaBatchId(batchNumber);
            if (transferedFileList != null)
            {
                for (int k = 0; k < transferedFileList.Count; k++)
                {
                    string uploadedFile = (string)transferedFileList[k];
                    foreach (KeyValuePair<string, List<Object>> entry in filePath_docDetailsMap)
                    {
                        // Each value in the map must hold CreateDocCallParam objects; any other
                        // element type makes this foreach throw InvalidCastException.
                        foreach (CreateDocCallParam cdcp in entry.Value)
                        {
                            // Matching is an exact, case-sensitive string comparison against the
                            // document's SysFilePath.
                            if (uploadedFile.Equals(cdcp.syncCreateDoc.Document.SysFilePath))
                            {
                                cdcp.syncCreateDoc.EndDateTime = DateTime.Now;
                                cdcp.syncCreateDoc.setStatus(Common.SyncCommandStatus.Complete);
                                // Progress is set to 50 rather than 100 while the status is
                                // already Complete, as in the other callbacks.
                                cdcp.syncCreateDoc.Progress = 50;
                            }
                        }
                    }
                }
            }
        }

        public void asperaBatchCompleted(int batchNumber)
        {
            // Unlike processingBatch, this works straight from the batch's own parameter list with
            // no path matching.
            ArrayList docCallParamList = FileTransferClient.getInstance().getFileTransferClientConfig().getDocCallParamList(batchNumber);
            List<CreateDocCallParam> createDocCallParamList = new List<CreateDocCallParam>();
            AsperaBatch asperaUploadBatch = new AsperaBatch();
            asperaUploadBatch.asperaUploadBatchId = FileTransferClient.getInstance().getFileTransferClientConfig().getAsperaBatchId(batchNumber);
            if (docCallParamList != null)
            {
                foreach (CreateDocCallParam cdcp in docCallParamList)
                {
                    cdcp.syncCreateDoc.EndDateTime = DateTime.Now;
                    cdcp.syncCreateDoc.setStatus(Common.SyncCommandStatus.Complete);
                    cdcp.syncCreateDoc.Progress = 50;
                    // The transferCompleted marker is what distinguishes these parameters from
                    // ones tagged transferFailed by processTransferEvent.
                    cdcp.asperaTransferStatus = "transferCompleted";
                    createDocCallParamList.Add(cdcp);
                }
            }
            // An empty or null batch registers nothing and leaves the completed-transfer state
            // untouched.
            if (createDocCallParamList.Count > 0)
            {
                asperaUploadBatch.createDocCallParamList = createDocCallParamList;
                FileTransferClient.getInstance().addAsperaBatch(asperaUploadBatch);
                // The reset happens only after the batch is registered, so completed transfers are
                // handed over before they are cleared.
                FileTransferClient.getInstance().resetCompletedTransfers();
            }
        }

        public void processTransferEvent(TransferEvent asperaEvent, SessionStats sessionStats, FileStats fileStats)
        {

            // Session progress events are frequent and are ignored so they do no lookup work.
            if (asperaEvent == TransferEvent.TRANSFER_SESSION_PROGRESS)
            {
                return;
            }

            if (asperaEvent == TransferEvent.TRANSFER_FILE_PRESTART)
            {
                // The prestart lookup uses fileStats.name as given, without the slash replacement
                // applied on finish.
                SyncCreateDocumentCommand syncCreateDocCmd = FileTransferClient.getInstance().getFileTransferClientConfig().getSyncCreateDocCommandForPath(fileStats.name);
                if (syncCreateDocCmd != null)
                {
                    syncCreateDocCmd.setStatus(Common.SyncCommandStatus.Complete);
                }
                return;
            }

            if (asperaEvent == TransferEvent.TRANSFER_FILE_FINISH)
            {
                // Only the finish and failure states are handled; a file-finish event in any other
                // state just returns.
                if (fileStats.state == FileState.FILE_STATE_FINISH
                    || fileStats.state == FileState.FILE_STATE_FAILURE)
                {
                    if (fileStats.state == FileState.FILE_STATE_FINISH)
                    {
                        // Aspera reports paths with forward slashes, so they are rewritten to
                        // backslashes to match the keys the commands were stored under, e.g.
                        // C:/docs/a.pdf becomes C:\docs\a.pdf.
                        SyncCreateDocumentCommand syncCreateDocCmd = FileTransferClient.getInstance().getFileTransferClientConfig().getSyncCreateDocCommandForPath(fileStats.name.Replace("/", "\\"));
                        if (syncCreateDocCmd != null)
                        {
                            syncCreateDocCmd.EndDateTime = DateTime.Now;
                            syncCreateDocCmd.setStatus(Common.SyncCommandStatus.Complete);
                            syncCreateDocCmd.Progress = 50;

                        }
                    }
                    else if (fileStats.state == FileState.FILE_STATE_FAILURE)
                    {
                        Dictionary<string, List<Object>> filePath_docDetailsMap = FileTransferClient.getInstance().getCreateDocCallParam();
                        // The failure lookup gets the same slash replacement as above, and the
                        // dictionary indexer throws if that path is not a key.
                        List<Object> createDocCallParam = (List<Object>)filePath_docDetailsMap[fileStats.name.Replace("/", "\\")];
                        foreach (CreateDocCallParam cdcp in createDocCallParam)
                        {
                            cdcp.asperaTransferStatus = "transferFailed";
                        }
                    }
                    // Counts come from the singleton after this file is handled; when total equals
                    // succeeded plus failed, every file has reported an outcome.
                    int total = FileTransferClient.getInstance().getTotalCount();
                    int succeeded = FileTransferClient.getInstance().getSucceededCount();
                    int failed = FileTransferClient.getInstance().getFailedCount();
                    if (total == (succeeded + failed))
                    {
                        AsperaBatch asperaUploadBatch = new AsperaBatch();
                        // The batch with ID "completed" and no parameter list marks the end of the
                        // whole transfer rather than one batch.
                        asperaUploadBatch.asperaUploadBatchId = "completed";
                        FileTransferClient.getInstance().addAsperaBatch(asperaUploadBatch);
                    }
                }
                // Events other than progress, prestart and file finish fall through and are
                // ignored.
                return;
            }
        }
        #endregion
    }
}
