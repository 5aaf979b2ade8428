/*
 * Sends one document's metadata changes to the ARC service, and uploads a large file there in
 * chunks. updateDocument copies the changed fields of a single MnADocument into a
 * DocumentUpdateRequest. It can also add a workspace grantee permission, and it picks the plain or
 * attachment form of the update call from whether a file path is set. UploadChunkedDocCall cuts
 * the file into chunks and makes its calls in this order: StartChunking, SetupUploadChunking,
 * UploadChunk for each chunk, EndChunking, then GetEndFileChunkingStatus until a final state, then
 * GetDocumentEntity to read the new version. The chunk size and the number of parallel uploads
 * come from instance fields, configuration and, optionally, a bandwidth measured on the first
 * chunk; the parallel counts from configuration are written back into the shared fields.
 */
#region namespace
using System;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using System.Web;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Threading.Tasks;

using Lanvivio.Platform.ObjectInterface;
using Lanvivio.Platform.ObjectInterface.Interface;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.BusinessObject.Interfaces;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common_Services;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Impl;
using Lanvivio.Common;

using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.Utilities.WSBException.CustomException.ProcessSpecific;
using System.Linq;
using System.IO;
using Lanvivio.Plugin.PersistantList;
using System.Collections.Concurrent;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject.Impl.Constants;
using System.Configuration;
using Lanvivio.Communicator.ARC;
using SerializedClass = Lanvivio.Communicator.ARC.SerializedClass;
using LanvivioPath = Lanvivio.Common.Utilities.LongPaths;

#endregion
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Builds a one-document update request from absdocument and returns the reply of
        /// m_communicator.Invoke. The Key of permissionedWorkspaceGroup is used as the workspace
        /// grantee id only when its Value is non-blank. permissions is read only when DRM is on and
        /// the document type is protectable.
        /// </summary>
        private ARCResponse updateDocument(AbstractDocument absdocument, KeyValuePair<string, string> permissionedWorkspaceGroup, List<Permissions> permissions)
        {
            string strWorkSpaceID = string.Empty;
            bool blnNeedUpdatePermissions = false;
            bool blnFileUpload = false;
            CommonSerializeClass.permission defaultPermission = new CommonSerializeClass.permission();
            CommonSerializeClass.GranteeInfo granteeInfo = new CommonSerializeClass.GranteeInfo();
            CommonSerializeClass.permissionInfo permissionInfo = new CommonSerializeClass.permissionInfo();
            // The document is validated before any of its fields are read below.
            CommonUtilities.ValidateParameter("Update Document - Abstract Document", absdocument);

            RequestProperty request = new RequestProperty();
            UpdateDocumentRequest request_updateDocument = new UpdateDocumentRequest();
            SerializedClass.SerializedRequestObject.DocumentUpdateRequest m_documentUpdateRequest = new SerializedClass.SerializedRequestObject.DocumentUpdateRequest();
            // The request format carries an array of documents; here it has one slot, which the
            // single pass of the loop below fills at index 0.
            SerializedClass.CommonSerializeClass.document[] lstDocuments = new SerializedClass.CommonSerializeClass.document[1];

            // Runs exactly once, with i = 0.
            for (int i = 0; i < 1; i++)
            {
                MnADocument obj = absdocument as MnADocument;
                SerializedClass.CommonSerializeClass.document objDoc = new SerializedClass.CommonSerializeClass.document();
                objDoc.m_id = obj.CurrentID;
                objDoc.m_name = obj.Name;
                objDoc.m_mimeType = obj.MimeType;
                objDoc.m_orderNumber = obj.ILorderNumber;
                objDoc.m_parentId = obj.ParentID;
                objDoc.m_version = obj.Version;
                objDoc.m_indexNumber = obj.Indexer.Index;
                // The size is sent in its string form.
                objDoc.m_fileSize = Convert.ToString(obj.Size);
                request.FilePath = obj.SysFilePath;

                // CurrentID must be a valid long here; long.Parse throws FormatException on
                // anything else.
                request.DocumentId = long.Parse(obj.CurrentID);

                // The effective date is sent only when the workspace enables it and the date has
                // changed. A changed date that is now null is sent as an effectiveDate object with
                // no Milliseconds assigned. An unchanged date leaves m_effectiveDate unset.
                CommonSerializeClass.effectiveDate effDate = null;
                if (((ArcWorkspace)obj.Workspace).EffectiveDateEnabled)
                {
                    if (obj.EffectiveDate != null && obj.EffectiveDateHasChanged)
                    {
                        effDate = new CommonSerializeClass.effectiveDate();
                        // The DateTime is converted by ConvertDateTimeToJavaMiliSecond on the new
                        // object and sent as a decimal string.
                        effDate.Milliseconds = Convert.ToString(effDate.ConvertDateTimeToJavaMiliSecond((DateTime)obj.EffectiveDate));
                        objDoc.m_effectiveDate = effDate;
                    }
                    else if (obj.EffectiveDate == null && obj.EffectiveDateHasChanged)
                    {
                        effDate = new CommonSerializeClass.effectiveDate();
                        objDoc.m_effectiveDate = effDate;
                    }
                }
                // The note and its required flag are sent only when the note changed; the flag is
                // encoded as "T" or "F".
                if (obj.NoteHasChanged)
                {
                    objDoc.m_note = obj.Note;
                    objDoc.m_noteRequired = obj.NoteRequired ? "T" : "F";
                }

                // Only the fields reported by getUpdatedCustomFields are sent. A null or empty
                // dictionary leaves CustomFields unset; otherwise each pair becomes one Field (Id
                // = key, FieldValue = value) in enumeration order.
                Dictionary<string, string> dict = obj.getUpdatedCustomFields();
                if (dict != null && dict.Count > 0)
                {
                    objDoc.CustomFields = new Response.SerializedResponseObject.CustomFields();
                    objDoc.CustomFields.fields = new Response.SerializedResponseObject.Field[dict.Count];
                    int index = 0;
                    foreach (KeyValuePair<string, string> pair in dict)
                    {
                        objDoc.CustomFields.fields[index] = new Response.SerializedResponseObject.Field();
                        objDoc.CustomFields.fields[index].Id = pair.Key;
                        objDoc.CustomFields.fields[index].FieldValue = pair.Value;
                        index++;
                    }
                }
                // The private flag is sent on every update, unlike the note and date, which depend
                // on change flags.
                objDoc.m_isPrivate = obj.IsPrivate ? "T" : "F";
                // Ownership is sent only when the workspace enables it, the type is not None, and
                // at least one owner is set. With a group alone the type is "GROUP", with a user
                // alone "USER", and with both "GROUPUSER", with both sub-objects filled.
                if (obj.Workspace.WorkspaceSettings.DocumentOwnershipEnabled && obj.OwnershipType != DocumentOwnershipType.None)
                {
                    if (obj.OwningGroup != null || obj.OwningUser != null)
                    {
                        objDoc.Ownership = new Response.SerializedResponseObject.Ownership();
                        if (obj.OwningGroup != null)
                        {
                            objDoc.Ownership.OwnershipType = "GROUP";
                            objDoc.Ownership.OwnershipGroup = new Response.SerializedResponseObject.OwnershipGroup();
                            objDoc.Ownership.OwnershipGroup.GroupId = obj.OwningGroup.CurrentID;
                            objDoc.Ownership.OwnershipGroup.GroupName = obj.OwningGroup.GroupDetails.GroupName;
                            objDoc.Ownership.OwnershipGroup.GroupType = obj.OwningGroup.GroupDetails.GroupType.ToString();
                        }
                        if (obj.OwningUser != null)
                        {
                            objDoc.Ownership.OwnershipType = "USER";
                            if (obj.OwningGroup != null)
                            {
                                objDoc.Ownership.OwnershipType = "GROUPUSER";
                            }
                            objDoc.Ownership.OwnershipUser = new Response.SerializedResponseObject.OwnershipUser();
                            objDoc.Ownership.OwnershipUser.Id = obj.OwningUser.CurrentId;
                            objDoc.Ownership.OwnershipUser.EmailId = obj.OwningUser.UserDetails.EmailId;
                            objDoc.Ownership.OwnershipUser.FirstName = obj.OwningUser.UserDetails.FirstName;
                            objDoc.Ownership.OwnershipUser.LastName = obj.OwningUser.UserDetails.LastName;
                            objDoc.Ownership.OwnershipUser.Organization = obj.OwningUser.UserDetails.Organization;
                            (obj.OwningUser as AbstractWorkspaceUser).getUserId();
                            objDoc.Ownership.OwnershipUser.UserId = (obj.OwningUser as AbstractWorkspaceUser).UserID;
                        }
                    }
                }

                // A non-empty file path switches the final call to the attachment variant of the
                // update request.
                if (obj.SysFilePath != "" && obj.SysFilePath != null)
                {
                    blnFileUpload = true;
                }
                // A blank or null Value leaves blnNeedUpdatePermissions false, so no permission is
                // attached; otherwise the Key must convert to Int64 at the grantee step below.
                if (permissionedWorkspaceGroup.Value != null && permissionedWorkspaceGroup.Value.Trim() != string.Empty)
                {
                    strWorkSpaceID = permissionedWorkspaceGroup.Key;
                    blnNeedUpdatePermissions = true;
                }

                if (blnNeedUpdatePermissions)
                {
                    // drmPermission ends up as one of three values: GetPermission(permissions) for
                    // a protectable document with DRM on and a non-empty list; DRM_NONE when DRM
                    // is on but that test fails; an empty string when DRM is off.
                    string drmPermission = string.Empty;
                    if (permissions != null && permissions.Count > 0 && obj.Workspace.IsDRMEnabled && CommonUtilities.IsValidProtectionDocument(obj.MimeType, obj.Workspace.IsIRMEnabled))
                    {
                        drmPermission = GetPermission(permissions);
                    }
                    //DRM: Pass DRM NONE for Non-Protection Document
                    else if (obj.Workspace.IsDRMEnabled)
                    {
                        drmPermission = DRM_NONE;
                    }
                    // The grantee is the workspace itself, given PERMISSION with the DRM value
                    // chosen above.
                    granteeInfo.GranteeId = Convert.ToInt64(strWorkSpaceID);
                    granteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                    permissionInfo.GranteeInfo = granteeInfo;
                    permissionInfo.Permission = PERMISSION;
                    // PermissionInfo holds this single entry.
                    defaultPermission.PermissionInfo = new CommonSerializeClass.permissionInfo[1];
                    defaultPermission.PermissionInfo[0] = permissionInfo;

                    defaultPermission.PermissionInfo[0].Drm = drmPermission;

                    // Documents that receive a permission are recorded in
                    // ListOfPDFDocUpdOrCreated.
                    ListOfPDFDocUpdOrCreated.Add(obj);
                }
                else if (defaultPermission != null && defaultPermission.PermissionInfo != null && defaultPermission.PermissionInfo.Length > 0)
                {
                    ListOfPDFDocUpdOrCreated.Add(obj);
                }

                lstDocuments[i] = objDoc;

                // The workspace id must also parse as a long.
                request.WorkspaceId = long.Parse(obj.Workspace.getWorkSpaceID());
            }
            // A request without a permission leaves Permission unset, so none is serialized.
            if (blnNeedUpdatePermissions || defaultPermission.PermissionInfo != null)
            {
                m_documentUpdateRequest.Permission = defaultPermission;
            }
            m_documentUpdateRequest.documents = lstDocuments;

            // The request is serialized to XML and logged before it is sent.
            string xml = SerializeToXml(m_documentUpdateRequest, typeof(SerializedClass.SerializedRequestObject.DocumentUpdateRequest));
            request.Xml = xml;
            logInfo("Communication - Update Document Request XML-> " + xml);
            // Both branches fill request_updateDocument from the same RequestProperty; only the
            // call shape differs.
            if (blnFileUpload)
            {
                request_updateDocument.updateDocumentWithAttRequest(request);
            }
            else
            {
                request_updateDocument.updateDocumentRequest(request);
            }

            // The communicator's reply is returned as-is.
            return m_communicator.Invoke(request_updateDocument);
        }

        /// <summary>
        /// UploadChunkedDocCall
        /// Perform Chunk File Uploading
        /// </summary>
        public ARCResponse UploadChunkedDocCall(AbstractDocument absDocument, string documentId, string documentVersion, bool blnUtilizeNetworkBandwidth = false, NetworkBandwidthRate bandwidthRate = NetworkBandwidthRate.None)
        {
            // Stays null unless status polling reaches "C", "F" or a failure with errors. Most
            // exceptions in the inner block are logged and not rethrown, so a null return also
            // covers failed uploads.
            ARCResponse objARCResponse = null;
            try
            {
                // Same object as absDocument, so changes made through obj below are seen by the
                // caller.
                AbstractDocument dupDoc = absDocument;

                RequestProperty request = new RequestProperty();
                SerializedClass.CommonSerializeClass.document objDocumentCreate = new SerializedClass.CommonSerializeClass.document();

                MnADocument obj = dupDoc as MnADocument;
                // When the sendAlert field is set, the document is flagged for alerting.
                if (obj != null && sendAlert)
                {
                    obj.Alert = true;
                }
                SerializedClass.CommonSerializeClass.destination objParent = new SerializedClass.CommonSerializeClass.destination();
                // Parent destination entity, with Type 0 and the document's ParentID.
                SerializedClass.CommonSerializeClass.entityId.entityId entityId = new SerializedClass.CommonSerializeClass.entityId.entityId();
                entityId.Type = 0;
                entityId.Id = obj.ParentID;
                objParent.m_entityId = entityId;

                // Chunk size: start from largeFileUploadChunkSize, or dcnLargeFileUploadChunkSize
                // for DCN exchange workspaces. A positive configured value then replaces either
                // one.
                long largeFileUploadChunkSizeToApply = largeFileUploadChunkSize;
                if (dupDoc != null && dupDoc.Workspace != null && dupDoc.Workspace.IsDCNExchange())
                {
                    largeFileUploadChunkSizeToApply = dcnLargeFileUploadChunkSize;
                }

                string configuredChunkSize = string.Empty;
                // With the fail-check switch on, the appSettings key is tried first. When it is
                // empty, or the switch is off, the business configuration key
                // UploadChunkSize_Local is used.
                if (Common.Utilities.CommonUtilities.EnableCreateDocAPIFailCheck)
                {
                    configuredChunkSize = ConfigurationManager.AppSettings["CreateDocAPIFailCheck_ChunkSize"];
                }
                if (string.IsNullOrEmpty(configuredChunkSize))
                {
                    configuredChunkSize = Common.Utilities.BusinessConfiguration.GetConfigurationValue("UploadChunkSize_Local");
                }

                if (!string.IsNullOrEmpty(configuredChunkSize))
                {
                    long chunkSizeInMb = 0;
                    // TryParse leaves 0 on bad input, so non-numeric or non-positive text keeps
                    // the earlier size. A valid value is applied without scaling.
                    long.TryParse(configuredChunkSize, out chunkSizeInMb);

                    if (chunkSizeInMb > 0)
                    {
                        //Enabled only for local host, for other env will be overridden from Config
                        largeFileUploadChunkSizeToApply = chunkSizeInMb;
                    }
                }

                //Fall back
                if (largeFileUploadChunkSizeToApply <= 0)
                {
                    // Last resort: 10 * 2^20 = 10,485,760.
                    largeFileUploadChunkSizeToApply = 10 * (Convert.ToInt64(Math.Pow(2, 20)));
                }

                // DisplayType must not be null, because Trim is called on it.
                objDocumentCreate.m_indexNumber = obj.Indexer.Index;
                //SFDC #15934897
                if (obj.DisplayType.Trim() == Lanvivio.Common.TypeCollection.PLACEHOLDER_TYPE)
                    objDocumentCreate.m_name = obj.Name;
                else
                    objDocumentCreate.m_name = LanvivioPath.Path.GetFileNameWithoutExtension(obj.Name);
                objDocumentCreate.m_parentId = obj.ParentID;
                objDocumentCreate.m_mimeType = obj.MimeType;

                // A missing file at this path makes the open below throw; the inner catch blocks
                // log that error.
                request.FilePath = obj.SysFilePath;
                request.WorkspaceId = long.Parse(obj.Workspace.getWorkSpaceID());
                // Declared outside the try so that the finally block can close them on every path.
                FileWrapperDetail fileWrapperDetail = null;
                Stream fileStream = null;
                try
                {
                    string strChunkedFileId = string.Empty;
                    List<string> lstChunkedFileId = null;
                    bool isCreateDocumentSuccess = false;

                    LanvivioPath.FileInfo fileInfo = new LanvivioPath.FileInfo(request.FilePath);
                    fileStream = fileInfo.OpenRead();

                    fileWrapperDetail = new FileWrapperDetail(fileStream);
                    fileWrapperDetail.File = fileStream;
                    fileWrapperDetail.FileData = fileInfo;
                    // The size is cast to int for WrapFile, which fills Chunks and TotalChunks
                    // from the open stream.
                    fileWrapperDetail.WrapFile((int)largeFileUploadChunkSizeToApply);

                    lstChunkedFileId = new List<string>();
                    // StartChunking must return a chunk request id. An exception, or a reply
                    // without one, is logged and passed to the handlers below; the communicator
                    // has already retried the call.
                    while (!isCreateDocumentSuccess)
                    {
                        try
                        {
                            // Receives the workspace, name, extension, parent, chunk count, size,
                            // current id and version. The returned ChunkRequestId keys every later
                            // chunk, end and status call.
                            ILPStartDocChunkingResponse response = StartChunking(obj.Workspace.getWorkSpaceID(), obj.Name, obj.Extension, objDocumentCreate.m_parentId, fileWrapperDetail.TotalChunks, obj.Size, obj.CurrentID, obj.Version);
                            if (response != null && response.startChunkingSerializedResponse != null)
                            {
                                strChunkedFileId = response.startChunkingSerializedResponse.ChunkRequestId;
                                lstChunkedFileId.Add(strChunkedFileId);
                                isCreateDocumentSuccess = true;
                            }
                            else
                            {
                                throw new Exception("Start document chunking returned no response body - " + obj.Name);
                            }
                        }
                        catch (Exception ilcdex)
                        {
                            ILCException.HandleException(ilcdex, LogMessageType.FatalError);
                            // The exception is logged as fatal and rethrown to the catch blocks of
                            // the enclosing try.
                            throw;
                        }
                    }

                    // Must run after the chunk request id is known and before any UploadChunk
                    // call.
                    SetupUploadChunking(strChunkedFileId, obj.Workspace.getWorkSpaceID(), obj.Name);

                    //Configuable Parallel file chunk upload thread
                    string configuredParallelChunkCount = Common.Utilities.BusinessConfiguration.GetConfigurationValue("ParallelChunkCount_Local");
                    if (!String.IsNullOrEmpty(configuredParallelChunkCount))
                    {
                        int parallelChunkCount = 0;

                        int.TryParse(configuredParallelChunkCount, out parallelChunkCount);
                        if (parallelChunkCount > 0)
                        {
                            largeFileUploadParallelChunkCount = parallelChunkCount;
                            dcnLargeFileUploadParallelChunkCount = parallelChunkCount;
                        }
                    }

                    // Fields that are still zero or negative are reset to 1, so at least one
                    // upload runs at a time.
                    if (largeFileUploadParallelChunkCount <= 0)
                    {
                        //Set default count if config not set 
                        largeFileUploadParallelChunkCount = 1;
                    }

                    if (dcnLargeFileUploadParallelChunkCount <= 0)
                    {
                        //Set default count if config not set 
                        dcnLargeFileUploadParallelChunkCount = 1;
                    }

                    int parallelChunksToApply = largeFileUploadParallelChunkCount;

                    // DCN exchange workspaces use their own parallel count, matching the chunk
                    // size choice above.
                    if (dupDoc != null && dupDoc.Workspace != null && dupDoc.Workspace.IsDCNExchange())
                    {
                        parallelChunksToApply = dcnLargeFileUploadParallelChunkCount;
                    }

                    // chunkFileIndex marks the first chunk still to send; it becomes 1 after the
                    // bandwidth probe below.
                    int count = fileWrapperDetail.Chunks.Count;
                    int chunkFileIndex = 0;


                    // With the fail-check switch on, concurrency follows the
                    // EnableConcurrentUploads appSetting; a missing or unparsable value parses to
                    // false and means sequential. Otherwise enableConcurrentDocUploads false
                    // forces 1, and bandwidth tuning happens only when the count is above 1.
                    if (Common.Utilities.CommonUtilities.EnableCreateDocAPIFailCheck)
                    {
                        bool concurrentUploadConfigValue = false;
                        bool.TryParse(ConfigurationManager.AppSettings["EnableConcurrentUploads"], out concurrentUploadConfigValue);

                        if (concurrentUploadConfigValue)
                        {
                            //ParallelChunkCount override with config is only valid when concurrent uploads is enabled
                            string configuredParallelChunkCount_APICheck1 = ConfigurationManager.AppSettings["CreateDocAPIFailCheck_ParallelChunkCount"];
                            int parallelChunkCount_APICheck1 = 0;
                            if (!string.IsNullOrEmpty(configuredParallelChunkCount_APICheck1))
                            {
                                int.TryParse(configuredParallelChunkCount_APICheck1, out parallelChunkCount_APICheck1);
                            }

                            // A missing, unparsable or non-positive override keeps the count
                            // computed so far.
                            if (parallelChunkCount_APICheck1 <= 0)
                            {
                                //Set default count if config not set 
                                parallelChunkCount_APICheck1 = parallelChunksToApply;
                            }
                            parallelChunksToApply = parallelChunkCount_APICheck1;
                        }
                        else
                        {
                            parallelChunksToApply = 1;
                        }
                    }
                    else if (!enableConcurrentDocUploads)
                    {
                        parallelChunksToApply = 1;
                    }
                    //Dynamic thread count change only when parallelChunkCount > 1
                    else if (enableConcurrentDocUploads && parallelChunksToApply > 1)
                    {
                        // A caller-supplied rate adjusts the count directly: Fastest adds 2,
                        // Slowest subtracts 3 with a floor of 1, and Normal leaves it unchanged.
                        // For example, 4 becomes 6 for Fastest and 1 for Slowest.
                        if (blnUtilizeNetworkBandwidth && bandwidthRate != NetworkBandwidthRate.None)
                        {
                            if (bandwidthRate == NetworkBandwidthRate.Fastest)
                            {
                                parallelChunksToApply = parallelChunksToApply + 2;
                            }
                            else if (bandwidthRate == NetworkBandwidthRate.Slowest)
                            {
                                parallelChunksToApply = parallelChunksToApply - 3;
                                if (parallelChunksToApply <= 0)
                                {
                                    parallelChunksToApply = 1;
                                }
                            }
                        }
                        else if (blnUtilizeNetworkBandwidth && bandwidthRate == NetworkBandwidthRate.None)
                        {
                            //Bypass initializer in desktop applications. Set to None for immediate calculation
                            //Step#0 : Send 1 chunk to check bandwidth
                            //Step#1 : Identify the bandwidth speed from 1st chunk
                            //Step#2 : Calculate new Parallel thread count
                            //Step#3 : Continue to send chunks with new calculated parallel thread count to the service

                            //Step#0 : Send 1 chunk and set count = 1
                            chunkFileIndex = 0;
                            FileChunkDetail chunk1 = fileWrapperDetail.Chunks[chunkFileIndex];
                            // The first chunk is uploaded on its own with the current context, and
                            // the final argument is true. Its timing is measured below.
                            ILPUploadDocChunkRespose chunkUploadResponse = UploadChunk(strChunkedFileId, chunk1, obj.Workspace.getWorkSpaceID(), obj.Name, dupDoc.SysFilePath, Context.currentContext, true);

                            //Step#1 : Identify the bandwidth speed from 1st chunk
                            //50 Mbps or more for Fastest; Between 10 to <50 Mbps for Normal; Less than 10 Mbps for Slowest
                            if (chunkUploadResponse != null && chunkUploadResponse.uploadDocChunkSerializedResponse != null && chunkUploadResponse.uploadDocChunkSerializedResponse.Status != null)
                            {
                                // Status.code must parse as an int. The sample is used only for a
                                // 200 status with a positive elapsed time; otherwise the rate
                                // stays None and the count is unchanged.
                                var status = HttpStatusCodeParser.ResponseStatus(Int32.Parse(chunkUploadResponse.uploadDocChunkSerializedResponse.Status.code));
                                if (chunkUploadResponse.TimeElapsed.TotalSeconds > 0 && (int)status == 200)
                                {
                                    double fileSizeInByte = (double)chunk1.ChunkSize;
                                    double timeTakenInSecond = (double)chunkUploadResponse.TimeElapsed.TotalSeconds;

                                    double bandWidthInBytePerSec = fileSizeInByte / timeTakenInSecond;
                                    if (bandWidthInBytePerSec > 0)
                                    {
                                        // Bytes per second are converted to megabits per second.
                                        // Example: a 10,485,760-byte chunk in 2 s gives 5,242,880
                                        // B/s, which is 5 MiB/s, times 8 = 40, so Normal, and the
                                        // count is unchanged.
                                        double bandWidthInMbPerSec = (bandWidthInBytePerSec / 1024.0 / 1024.0) * 8.0;
                                        if (bandWidthInMbPerSec >= 50)
                                        {
                                            bandwidthRate = NetworkBandwidthRate.Fastest; //Fastest
                                        }
                                        else if (bandWidthInMbPerSec >= 10 && bandWidthInMbPerSec < 50)
                                        {
                                            bandwidthRate = NetworkBandwidthRate.Normal; //Normal
                                        }
                                        else if (bandWidthInMbPerSec < 10)
                                        {
                                            bandwidthRate = NetworkBandwidthRate.Slowest; //Slowest
                                        }

                                        //Step#2 : Calculate new Parallel thread count
                                        if (bandwidthRate == NetworkBandwidthRate.Fastest)
                                        {
                                            parallelChunksToApply = parallelChunksToApply + 2;
                                        }
                                        else if (bandwidthRate == NetworkBandwidthRate.Slowest)
                                        {
                                            parallelChunksToApply = parallelChunksToApply - 3; //min 1 thread
                                            if (parallelChunksToApply <= 0)
                                            {
                                                parallelChunksToApply = 1;
                                            }
                                        }
                                    }
                                }
                            }
                            //Step#3 : Continue to send chunks with new calculated parallel thread count to the service
                            chunkFileIndex++;
                        }

                        // HandleException is used here only to log the chosen rate and thread
                        // count.
                        ILCException.HandleException(new Exception("For chunking network bandwidth speed = " + bandwidthRate.ToString() + " - parallel thread counts set to - " + parallelChunksToApply));
                    }

                    if (parallelChunksToApply > 1)
                    {
                        // Captured once so that every parallel upload runs with the caller's
                        // context instead of the worker thread's.
                        Context tmpContext = Context.currentContext;

                        List<System.Action> tasksList = new System.Collections.Generic.List<System.Action>();
                        System.Action[] myTasks;
                        for (int chunkFileIndex2 = chunkFileIndex; chunkFileIndex2 < count; chunkFileIndex2++)
                        {
                            FileChunkDetail chunkDetail = fileWrapperDetail.Chunks[chunkFileIndex2];
                            // chunkDetail is declared inside the loop, so each closure captures
                            // its own chunk, not the last one.
                            tasksList.Add(() => UploadChunk(strChunkedFileId, chunkDetail, obj.Workspace.getWorkSpaceID(), obj.Name, dupDoc.SysFilePath, tmpContext));
                        }

                        myTasks = null;
                        if (tasksList.Count > 0)
                        {
                            myTasks = tasksList.ToArray();
                        }
                        if (myTasks != null && myTasks.Length > 0)
                        {
                            // Parallel.Invoke blocks until every upload finishes, with at most
                            // parallelChunksToApply running at once. A failing action surfaces as
                            // an AggregateException, which reaches the general catch below.
                            Parallel.Invoke(new ParallelOptions { MaxDegreeOfParallelism = parallelChunksToApply }, myTasks);
                        }

                    }
                    else
                    {
                        for (int chunkFileIndex5 = chunkFileIndex; chunkFileIndex5 < count; chunkFileIndex5++)
                        {
                            FileChunkDetail chunk = fileWrapperDetail.Chunks[chunkFileIndex5];
                            // In the sequential path, a chunk with no File is pointed back at its
                            // wrapper before upload.
                            if (chunk.File == null)
                            {
                                chunk.File = fileWrapperDetail;
                            }
                            UploadChunk(strChunkedFileId, chunk, obj.Workspace.getWorkSpaceID(), obj.Name, dupDoc.SysFilePath);
                        }
                    }

                    // Called only after every chunk upload has returned.
                    ILPEndDocChunkingResponse endChunkingResponse = EndChunking(strChunkedFileId, obj.Workspace.getWorkSpaceID());
                    ILCException.HandleException(new SystemException("Starting Finalization For - " + obj.SysFilePath));

                    string strVersion = string.Empty;
                    if (endChunkingResponse != null)
                    {
                        // Polling starts only when the end call returned a body and no failure. It
                        // waits 2 s, then checks every 15 s. The loop exits only on status "C",
                        // status "F" (case-insensitive) or a failure carrying errors; a null
                        // response or any other status keeps it polling.
                        if (endChunkingResponse.endChunkingSerializedResponse != null && endChunkingResponse.failureResponse == null)
                        {

                            Thread.Sleep(2000);
                            while (true)
                            {
                                ILPGetDocChunkingStatusResponse endChunkingStatusResponse = GetEndFileChunkingStatus(obj.Workspace.getWorkSpaceID(), strChunkedFileId);
                                if (endChunkingStatusResponse != null)
                                {
                                    if (endChunkingStatusResponse.geDocChunkingStatusSerializedResponse != null)
                                    {
                                        if (string.Compare(endChunkingStatusResponse.geDocChunkingStatusSerializedResponse.RequestStatus, "C", true) == 0)
                                        {
                                            // The server's new document id replaces the documentId
                                            // parameter and is used to fetch the entity's version.
                                            // strVersion stays empty if any part of that reply is
                                            // missing.
                                            documentId = endChunkingStatusResponse.geDocChunkingStatusSerializedResponse.DocumentId;
                                            GetDocumentEntityResponse entityResponse = GetDocumentEntity(obj.Workspace.getWorkSpaceID(), documentId);
                                            if (entityResponse != null)
                                            {
                                                if (entityResponse.getDocumentResponse != null)
                                                {
                                                    if (entityResponse.getDocumentResponse.entityDocument != null)
                                                        strVersion = entityResponse.getDocumentResponse.entityDocument.Version;
                                                }
                                            }
                                            // The result takes the shape of an
                                            // UpdateDocumentResponse with one DocumentPartial
                                            // holding id, version and name. TryParse leaves id at
                                            // 0 if the id is not numeric.
                                            UpdateDocumentResponse updateDocumentResponse = new UpdateDocumentResponse();
                                            updateDocumentResponse.failureResponse = endChunkingStatusResponse.failureResponse;
                                            updateDocumentResponse.m_updateDocumentResponse = new SerializedClass.SerializedResponseObject.DocumentUpdateResponse();
                                            updateDocumentResponse.m_updateDocumentResponse.Status = endChunkingStatusResponse.geDocChunkingStatusSerializedResponse.Status;
                                            updateDocumentResponse.m_updateDocumentResponse.DocumentPartial = new SerializedClass.CommonSerializeClass.DocumentPartial[1];
                                            SerializedClass.CommonSerializeClass.DocumentPartial documentPartial = new SerializedClass.CommonSerializeClass.DocumentPartial();
                                            Int64.TryParse(documentId, out documentPartial.id);
                                            documentPartial.version = strVersion;
                                            documentPartial.name = obj.Name;
                                            updateDocumentResponse.m_updateDocumentResponse.DocumentPartial[0] = documentPartial;
                                            objARCResponse = updateDocumentResponse;
                                            // The version is set on the shared object before
                                            // UpdateDocumentAfterChunking runs, so that call sees
                                            // the new version through dupDoc.
                                            obj.Version = documentPartial.version;
                                            UpdateDocumentAfterChunking(dupDoc);
                                            break;
                                        }
                                        else if (string.Compare(endChunkingStatusResponse.geDocChunkingStatusSerializedResponse.RequestStatus, "F", true) == 0)
                                        {
                                            // A failed chunking request is reported with the fixed
                                            // code IL_ARC_400_0_0_0 and its localized message from
                                            // ILResources.
                                            UpdateDocumentResponse updateDocumentResponse = new UpdateDocumentResponse();
                                            updateDocumentResponse.failureResponse = new Response.FailureResponse();
                                            updateDocumentResponse.failureResponse.m_status = new Response.errorStatus();
                                            updateDocumentResponse.failureResponse.m_status.code = "IL_ARC_400_0_0_0";
                                            updateDocumentResponse.failureResponse.m_status.message = Lanvivio.Common.ILResources.ILResources.GetString("IL_ARC_400_0_0_0");
                                            objARCResponse = updateDocumentResponse;
                                            break;
                                        }
                                    }
                                    else if (endChunkingStatusResponse.failureResponse != null && endChunkingStatusResponse.failureResponse.errors != null && endChunkingStatusResponse.failureResponse.errors.Length > 0)
                                    {
                                        //Raise fatal to Dynatrace
                                        ILCLogging.HandleLogging("End file chunking failed - " + obj.Name, LogMessageType.FatalError, LogMessagePriority.Normal);

                                        UpdateDocumentResponse documentResponse = new UpdateDocumentResponse();
                                        documentResponse.failureResponse = endChunkingStatusResponse.failureResponse;
                                        objARCResponse = documentResponse;
                                        break;
                                    }
                                }
                                // Pause between status polls.
                                Thread.Sleep(15000);
                            }
                        }
                    }

                    // Also logged when EndChunking returned nothing or a failure, in which case
                    // objARCResponse stays null.
                    ILCException.HandleException(new SystemException("Completed Finalization For - " + obj.SysFilePath));
                }
                catch (FileAccessException dataEx)
                {
                    ILCException.HandleException(dataEx, LogMessageType.FatalError);
                }
                catch (ILCBaseApplicationException baseEx)
                {
                    ILCException.HandleException(baseEx, LogMessageType.FatalError);
                    // Session need to be re-initialize or user should be logout
                    if (baseEx is SessionExpiredException)
                    {
                        throw baseEx;
                    }
                }
                catch (ThreadAbortException thrAbortEx)
                {
                    // Logged without the fatal level used by the other handlers.
                    ILCException.HandleException(thrAbortEx);
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex, LogMessageType.FatalError);
                }
                finally
                {
                    // fileWrapperDetail.File was assigned fileStream above, so both references
                    // name the stream opened from fileInfo. Each is closed, disposed and cleared
                    // on every exit from the try.
                    if (fileWrapperDetail != null && fileWrapperDetail.File != null)
                    {
                        fileWrapperDetail.File.Close();
                        fileWrapperDetail.File.Dispose();
                        fileWrapperDetail.File = null;
                    }
                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                        fileStream = null;
                    }
                }
            }
            catch (ILCBaseApplicationException baseEx)
            {
                ILCException.HandleException(baseEx);
                throw baseEx;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                // Any other escaping exception is wrapped in WSBCommunicationException with the
                // original as its inner exception.
                throw new WSBCommunicationException("Unexpected error occured.", ex);
            }
            return objARCResponse;
        }

        /// <summary>
        /// Fetches one document entity by id. workspaceId must parse as an int and documentId as a
        /// long, or Parse throws. The request sends an empty string, three "F" flags and the
        /// connection's client id. The as-cast returns null if the reply is of another type.
        /// </summary>
        public static GetDocumentEntityResponse GetDocumentEntity(string workspaceId, string documentId)
        {
            GetDocumentEntityRequest request_GetDocumentEntityRequest = new GetDocumentEntityRequest();
            request_GetDocumentEntityRequest.getArcMnADocumentRequest(int.Parse(workspaceId), long.Parse(documentId), "", "F", "F", "F", ConnectionParameters.GetClientId());

            ARCResponse response = m_communicator.Invoke(request_GetDocumentEntityRequest);
            return response as GetDocumentEntityResponse;
        }

        /// <summary>
        /// Builds the chunking status request for one chunk request id and sends it through the
        /// shared communicator. The as-cast returns null if the reply is not a status response; the
        /// polling loop above treats that as "keep waiting".
        /// </summary>
        public static ILPGetDocChunkingStatusResponse GetEndFileChunkingStatus(string workspaceId, string chunkedFileId)
        {
            Communicator.ARC.Request.ILPGetDocChunkingStatusRequest request = new Communicator.ARC.Request.ILPGetDocChunkingStatusRequest();
            request.PrepareGetChunkingInfoRequest(workspaceId, chunkedFileId);
            ARCResponse response = m_communicator.Invoke(request);
            return response as ILPGetDocChunkingStatusResponse;
        }
    }
}
