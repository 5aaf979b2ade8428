/*
 * Builds ARC document update requests and runs the chunked upload of a document file to ARC; each
 * request is serialized to XML and sent through the shared m_communicator. updateDocument copies
 * the changed fields of an MnADocument, plus an optional workspace permission, into a
 * single-document update and picks the variant with or without an attached file.
 * UploadChunkedDocCall splits the local file into chunks, then calls StartChunking, UploadChunk
 * for each chunk, EndChunking and GetEndFileChunkingStatus in that order, since each later call
 * needs the chunked file id the start call returns. The status is polled until the server reports
 * completion or failure, and the result is reshaped into an UpdateDocumentResponse.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Threading;
    using System.Xml;
    using System.Xml.Serialization;
    using HighSpeedFileTransfer;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Communicator.ARC;
    using Lanvivio.Communicator.ARC.Response;
    using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
    using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
    using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
    using Lanvivio.Communicator.ARC.SerializedObjects;
    using Lanvivio.Platform.Arc.CommunicationManager.Request;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
    using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
    using Lanvivio.Platform.Arc.ObjectImpl;
    using Lanvivio.Platform.ObjectImpl;

    using EntityType = Lanvivio.Common.Utilities.EntityType;
    using LogMessageType = Lanvivio.Common.Utilities.LogMessageType;
    using LogMessagePriority = Lanvivio.Common.Utilities.LogMessagePriority;
    using Path = Lanvivio.Common.Utilities.LongPaths.Path;

    ///<summary>
    /// ARCCommunicator class inherits interface ICommunicator to override the ARC specific functionality.
    ///</summary>
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Overriding the Update Document to work with ARC
        /// </summary>
        /// <param name="absdocument"></param>
        /// <param name="permissionedWorkspaceGroup"> List of one workspace and its projected SEE permission</param>
        /// <param name="permissions"> List of Permissions that are applicable if DRM is enabled for specified workspace </param>
        /// <returns></returns>
        private ARCResponse updateDocument(AbstractDocument absdocument, KeyValuePair<string, string> permissionedWorkspaceGroup, List<Permissions> permissions)
        {
            // flag becomes true when a workspace permission is to be sent; flag2 becomes true when
            // the document has a local file path, which selects the update-with-attachment request
            // at the end.
            string workspaceId = string.Empty;
            bool flag = false;
            bool flag2 = false;
            // These permission objects are filled only inside the permission branch below;
            // permissionObject is attached to the request only when flag is set or its
            // PermissionInfo is non-null.
            permission permissionObject = new permission();
            GranteeInfo granteeinfo = new GranteeInfo();
            permissionInfo permissioninfo = new permissionInfo();
            Common.Utilities.CommonUtilities.ValidateParameter("Update Document - Abstract Document", absdocument);
            RequestProperty objRequestProperty = new RequestProperty();
            UpdateDocumentRequest request = new UpdateDocumentRequest();
            DocumentUpdateRequest objUpdateDocRequest = new DocumentUpdateRequest();
            // The request carries exactly one document, so the array has one slot and the loop
            // below runs once (count2 is 1), writing slot 0.
            global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document[] doc = new global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document[1];
            int count2 = 1;
            for (int i = 0; i < count2; i++)
            {
                // absdocument must be an MnADocument; for any other type the cast yields null and
                // the first member access below throws.
                MnADocument mnADoc = absdocument as MnADocument;
                global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document document = new global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document();
                document.m_id = mnADoc.CurrentID;
                document.m_name = mnADoc.Name;
                document.m_mimeType = mnADoc.MimeType;
                document.m_orderNumber = mnADoc.ILorderNumber;
                document.m_parentId = mnADoc.ParentID;
                document.m_version = mnADoc.Version;
                document.m_indexNumber = mnADoc.Indexer.Index;
                document.m_fileSize = mnADoc.Size.ToString();
                objRequestProperty.FilePath = mnADoc.SysFilePath;
                // CurrentID must be a numeric string; long.Parse throws a FormatException
                // otherwise, before any request is sent.
                objRequestProperty.DocumentId = long.Parse(mnADoc.CurrentID);
                Response.CommonSerializeClass.effectiveDate effectiveDate = null;

                // The effective date is sent only when the workspace enables it and the date
                // changed. A changed, non-null date is sent as its converted millisecond value; a
                // date changed to null is sent as an empty effectiveDate element with no
                // Milliseconds. An unchanged date leaves m_effectiveDate null, so the XML tells a
                // cleared date apart from an untouched one.
                if ((mnADoc.Workspace as ArcWorkspace).EffectiveDateEnabled)
                {
                    if (mnADoc.EffectiveDate != null && mnADoc.EffectiveDateHasChanged)
                    {
                        effectiveDate = new Response.CommonSerializeClass.effectiveDate();
                        effectiveDate.Milliseconds = Convert.ToString(effectiveDate.ConvertDateTimeToJavaMiliSecond((DateTime)(mnADoc.EffectiveDate)));
                        document.m_effectiveDate = effectiveDate;
                    }
                    else if (mnADoc.EffectiveDate == null && mnADoc.EffectiveDateHasChanged)
                    {
                        effectiveDate = new Response.CommonSerializeClass.effectiveDate();
                        document.m_effectiveDate = effectiveDate;
                    }
                }

                // The note and its required flag are sent only when the note changed; booleans go
                // into the request as "T" or "F".
                if (mnADoc.NoteHasChanged)
                {
                    document.m_note = mnADoc.Note;
                    document.m_noteRequired = mnADoc.NoteRequired ? "T" : "F";
                }

                // Only changed custom fields are sent. Each key becomes a field Id and each value
                // its FieldValue, with j filling the array in dictionary order; with two changed
                // fields the array has length 2 and j takes 0 and 1. A null or empty dictionary
                // leaves CustomFields null.
                Dictionary<string, string> oUpdatedCustomfields = mnADoc.getUpdatedCustomFields();
                if (oUpdatedCustomfields != null && oUpdatedCustomfields.Count > 0)
                {
                    document.CustomFields = new CustomFields();
                    document.CustomFields.fields = new Response.SerializedResponseObject.Field[oUpdatedCustomfields.Count];
                    int j = 0;
                    foreach (KeyValuePair<string, string> pair in oUpdatedCustomfields)
                    {
                        document.CustomFields.fields[j] = new Response.SerializedResponseObject.Field();
                        document.CustomFields.fields[j].Id = pair.Key;
                        document.CustomFields.fields[j].FieldValue = pair.Value;
                        j++;
                    }
                }

                // IsPrivate is sent on every update, whether or not it changed.
                document.m_isPrivate = mnADoc.IsPrivate ? "T" : "F";

                // Ownership is sent only when the workspace enables it, the ownership type is not
                // None and at least one owner is set. The type is "GROUP" for a group alone,
                // "USER" for a user alone and "GROUPUSER" when both are set, because the user
                // block overwrites the type the group block chose.
                if (mnADoc.Workspace.WorkspaceSettings.DocumentOwnershipEnabled && mnADoc.OwnershipType != Common.DocumentOwnershipType.None)
                {
                    if (mnADoc.OwningGroup != null || mnADoc.OwningUser != null)
                    {
                        document.Ownership = new Ownership();

                        if (mnADoc.OwningGroup != null)
                        {
                            document.Ownership.OwnershipType = "GROUP";
                            document.Ownership.OwnershipGroup = new OwnershipGroup();
                            document.Ownership.OwnershipGroup.GroupId = mnADoc.OwningGroup.CurrentID;
                            document.Ownership.OwnershipGroup.GroupName = mnADoc.OwningGroup.GroupDetails.GroupName;
                            document.Ownership.OwnershipGroup.GroupType = mnADoc.OwningGroup.GroupDetails.GroupType.ToString();
                        }

                        if (mnADoc.OwningUser != null)
                        {
                            document.Ownership.OwnershipType = "USER";

                            if (mnADoc.OwningGroup != null)
                            {
                                document.Ownership.OwnershipType = "GROUPUSER";
                            }

                            document.Ownership.OwnershipUser = new OwnershipUser();
                            document.Ownership.OwnershipUser.Id = mnADoc.OwningUser.CurrentId;
                            document.Ownership.OwnershipUser.EmailId = mnADoc.OwningUser.UserDetails.EmailId;
                            document.Ownership.OwnershipUser.FirstName = mnADoc.OwningUser.UserDetails.FirstName;
                            document.Ownership.OwnershipUser.LastName = mnADoc.OwningUser.UserDetails.LastName;
                            document.Ownership.OwnershipUser.Organization = mnADoc.OwningUser.UserDetails.Organization;
                            (mnADoc.OwningUser as AbstractWorkspaceUser).getUserId();
                            document.Ownership.OwnershipUser.UserId = ((AbstractWorkspaceUser)mnADoc.OwningUser).UserID;
                        }
                    }
                }

                // A non-empty local file path means the file content is updated too, which selects
                // updateDocumentWithAttRequest below.
                if (mnADoc.SysFilePath != "" && mnADoc.SysFilePath != null)
                {
                    flag2 = true;
                }

                #region New-Permission implementation

                // A permission is sent only when the group value is non-blank. The key is then
                // used as the grantee workspace id and must parse as a 64-bit integer at
                // Convert.ToInt64 below.
                if (permissionedWorkspaceGroup.Value != null && permissionedWorkspaceGroup.Value.Trim() != String.Empty)
                {
                    workspaceId = permissionedWorkspaceGroup.Key;
                    flag = true;
                }

                if (flag)
                {
                    string drm = string.Empty;

                    // The DRM value is the permission list mapped by GetPermission when
                    // permissions exist, DRM is enabled and the mime type qualifies for
                    // protection. It is DRM_NONE when DRM is enabled but those tests fail, and
                    // stays an empty string when DRM is off.
                    if (permissions != null && permissions.Count > 0 && (mnADoc.Workspace.IsDRMEnabled && CommonUtilities.IsValidProtectionDocument(mnADoc.MimeType, mnADoc.Workspace.IsIRMEnabled)))
                    {
                        drm = GetPermission(permissions);
                    }
                    else if (mnADoc.Workspace.IsDRMEnabled)
                    {
                        drm = DRM_NONE;
                    }


                    // One permissionInfo grants PERMISSION to the workspace as grantee with the
                    // chosen DRM value; the document is also recorded in ListOfPDFDocUpdOrCreated.
                    granteeinfo.GranteeId = Convert.ToInt64(workspaceId);
                    granteeinfo.GranteeType = GRANTEETYPE_WORKSPACE;
                    permissioninfo.GranteeInfo = granteeinfo;
                    permissioninfo.Permission = PERMISSION;
                    permissionObject.PermissionInfo = new permissionInfo[1];
                    permissionObject.PermissionInfo[0] = permissioninfo;
                    permissionObject.PermissionInfo[0].Drm = drm;
                    ListOfPDFDocUpdOrCreated.Add(mnADoc);
                }
                else if (permissionObject != null && permissionObject.PermissionInfo != null && permissionObject.PermissionInfo.Length > 0)
                {
                    ListOfPDFDocUpdOrCreated.Add(mnADoc);
                }

                #endregion New-Permission implementation

                doc[i] = document;
                // The workspace id must be numeric; long.Parse throws otherwise.
                objRequestProperty.WorkspaceId = long.Parse(mnADoc.Workspace.getWorkSpaceID());
            }


            if (flag || permissionObject.PermissionInfo != null)
            {
                objUpdateDocRequest.Permission = permissionObject;
            }


            objUpdateDocRequest.documents = doc;
            // The full serialized request is logged before it is sent.
            string xml = SerializeToXml(objUpdateDocRequest, typeof(DocumentUpdateRequest));
            objRequestProperty.Xml = xml;
            logInfo("Communication - Update Document Request XML-> " + xml);
            if (flag2)
            {
                request.updateDocumentWithAttRequest(objRequestProperty);
            }
            else
            {
                request.updateDocumentRequest(objRequestProperty);
            }
            // The communicator's response is returned without further inspection here.
            return m_communicator.Invoke(request);

        }

        /// <summary>
        /// Uploads the document's local file in chunks and returns an UpdateDocumentResponse built
        /// from the final status. It returns null in these cases: the start call yields no response
        /// data, the end call reports failure, a file-access error occurs, or an application error
        /// other than session expiry or web-service communication is caught. documentId and
        /// documentVersion are reset and then set from the final status for use inside this method.
        /// </summary>
        public ARCResponse UploadChunkedDocCall(AbstractDocument absDocument, string documentId, string documentVersion)
        {
            UpdateDocumentResponse objResponse = null;
            int chunkSize = 0;
            try
            {
                // UploadChunkSize is read in megabytes and converted to bytes, falling back to 10
                // when missing, unparsable or not positive. For example, "25" gives 25 × 1024 ×
                // 1024 = 26,214,400 bytes and "0" gives 10,485,760. TryParse leaves chunkSize at 0
                // on failure, so the catch only handles errors from reading the configuration.
                int.TryParse(BusinessConfiguration.GetConfigurationValue("UploadChunkSize"), out chunkSize);
                if (chunkSize <= 0)
                    chunkSize = 10;
                chunkSize = chunkSize * 1024 * 1024;
            }
            catch (Exception ex)
            {
                chunkSize = 10 * 1024 * 1024;
            }

            try
            {
                AbstractDocument document = (absDocument);

                #region .Property

                RequestProperty objRequestProperty = new RequestProperty();

                global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document doc = new global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document();
                MnADocument mnaDoc = document as MnADocument;

                destination dest = new destination();
                global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId _entityId = new global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId();
                _entityId.Type = EntityType.Folder;
                _entityId.Id = mnaDoc.ParentID;
                dest.m_entityId = _entityId;
                doc.m_indexNumber = mnaDoc.Indexer.Index;

                // Placeholder documents keep their full name; others drop the extension, e.g.
                // "Plan.v2.docx" becomes "Plan.v2".
                if (mnaDoc.DisplayType.Trim() == TypeCollection.PLACEHOLDER_TYPE)
                {
                    doc.m_name = mnaDoc.Name;
                }
                else
                {
                    doc.m_name = Path.GetFileNameWithoutExtension(mnaDoc.Name);
                }

                doc.m_parentId = mnaDoc.ParentID;
                doc.m_mimeType = mnaDoc.MimeType;

                objRequestProperty.FilePath = mnaDoc.SysFilePath;
                objRequestProperty.WorkspaceId = long.Parse(mnaDoc.Workspace.getWorkSpaceID());
                #endregion .Property
                FileWrapperDetail objFileSplitDetail = null;
                Stream fsSource = null;
                try
                {
                    string ChunkFileId = string.Empty;
                    List<string> ChunkIdList = null;
                    bool flagChunkStatus = false;
                    // The local file is opened for reading and FileWrapperDetail splits it into
                    // chunks of chunkSize bytes. TotalChunks and Chunks, used below, come from
                    // this step.
                    Common.Utilities.LongPaths.FileInfo fileData = new Common.Utilities.LongPaths.FileInfo(objRequestProperty.FilePath);
                    fsSource = fileData.OpenRead();
                    objFileSplitDetail = new FileWrapperDetail(fsSource);
                    objFileSplitDetail.File = fsSource;
                    objFileSplitDetail.FileData = fileData;
                    objFileSplitDetail.WrapFile(chunkSize);


                    // ChunkIdList holds the chunked file id returned by the start call; it is
                    // later sent as the only id in the status query.
                    ChunkIdList = new List<string>();

                    // An exception while starting the chunked upload is logged and passed to the
                    // handlers below; the communicator has already retried the call. A reply
                    // without response data ends the upload with no response.
                    while (!flagChunkStatus)
                    {
                        try
                        {
                            // The document's current id and version are passed along;
                            // StartChunking leaves them out of the request when they are empty.
                            CreatDocumentChunkingResponse createResponse = StartChunking(long.Parse(mnaDoc.Workspace.getWorkSpaceID()), mnaDoc.Name, mnaDoc.Extension, doc.m_parentId.ToString(), objFileSplitDetail.TotalChunks, mnaDoc.CurrentID, mnaDoc.Version);
                            if (createResponse != null && createResponse.responseData != null)
                            {
                                ChunkFileId = createResponse.responseData.chunkedFileId;
                                ChunkIdList.Add(ChunkFileId);
                                flagChunkStatus = true;
                            }
                            else
                            {
                                return objResponse;
                            }
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex, LogMessageType.Error);
                            throw;
                        }

                    }

                    // Chunks are uploaded one at a time in list order under the same chunked file
                    // id. A chunk without a reference to its file is pointed at the wrapper before
                    // upload. Exceptions from UploadChunk go to the handlers below.
                    int count = objFileSplitDetail.Chunks.Count;
                    for (int i = 0; i < count; i++)
                    {
                        FileChunkDetail chunk = objFileSplitDetail.Chunks[i];
                        if (chunk.File == null)
                            chunk.File = objFileSplitDetail;

                        UploadChunk(ChunkFileId, chunk, mnaDoc.Workspace.getWorkSpaceID(), mnaDoc.Name, mnaDoc.SysFilePath);
                    }
                    // The end call asks for neither size nor hash. The stored document's id and
                    // version come from the status polling that follows, so both are cleared first
                    // and stay empty unless completion is reported.
                    EndDocumentChunkingResponse FileEndResponse = EndChunking(ChunkFileId, long.Parse(mnaDoc.Workspace.getWorkSpaceID()), false, false);
                    documentId = string.Empty;
                    documentVersion = string.Empty;
                    if (FileEndResponse != null && FileEndResponse.responseData != null && FileEndResponse.failureResponse == null)
                    {
                        // Polling waits 2 seconds before the first status query and 30 seconds
                        // between later ones. Status "F" builds a failure response from the
                        // returned code and message, "C" builds a success response and refreshes
                        // the local document, and "I" is only logged. A failure response with
                        // errors also ends the loop, and any other reply leads to another query.
                        // The loop therefore runs until one of these ends is reached or an
                        // exception escapes.
                        Thread.Sleep(2000);
                        while (true)
                        {
                            EndDocumentChunkingStatusResponse FileEndStatusResponse = GetEndFileChunkingStatus(ChunkFileId, ChunkIdList.ToArray());
                            // A usable status carries exactly one uploadStatus entry, matching the
                            // single chunk id queried.
                            if (FileEndStatusResponse != null && FileEndStatusResponse.responseData != null && FileEndStatusResponse.responseData.uploadStatus != null && FileEndStatusResponse.responseData.uploadStatus.Length == 1)
                            {
                                if (FileEndStatusResponse.responseData.uploadStatus[0].Status == "F")
                                {
                                    UpdateDocumentResponse updateDocResponse = new UpdateDocumentResponse();
                                    updateDocResponse.failureResponse = new FailureResponse();
                                    updateDocResponse.failureResponse.m_status = new errorStatus();
                                    updateDocResponse.failureResponse.m_status.code = FileEndStatusResponse.responseData.uploadStatus[0].ErrorCode;
                                    updateDocResponse.failureResponse.m_status.message = FileEndStatusResponse.responseData.uploadStatus[0].ErrorMessage;
                                    objResponse = updateDocResponse;
                                    break;
                                }
                                else if (FileEndStatusResponse.responseData.uploadStatus[0].Status == "C")
                                {
                                    // On completion, the new id and version go into a one-element
                                    // DocumentPartial list; an unparsable id leaves partial.id at
                                    // 0, since TryParse writes 0 on failure. The status
                                    // failureResponse is copied as-is and may be null. The local
                                    // document takes the new version before
                                    // UpdateDocumentAfterChunking is called with it.
                                    documentId = FileEndStatusResponse.responseData.uploadStatus[0].documentId;
                                    documentVersion = FileEndStatusResponse.responseData.uploadStatus[0].documentVersion;
                                    UpdateDocumentResponse updateDocResponse = new UpdateDocumentResponse();
                                    updateDocResponse.failureResponse = FileEndStatusResponse.failureResponse;
                                    updateDocResponse.m_updateDocumentResponse = new DocumentUpdateResponse();
                                    updateDocResponse.m_updateDocumentResponse.Status = FileEndStatusResponse.responseData.status;
                                    updateDocResponse.m_updateDocumentResponse.DocumentPartial = new global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.DocumentPartial[1];
                                    global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.DocumentPartial partial = new global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.DocumentPartial();
                                    Int64.TryParse(documentId, out partial.id);
                                    partial.version = documentVersion;
                                    partial.name = mnaDoc.Name;
                                    updateDocResponse.m_updateDocumentResponse.DocumentPartial[0] = partial;
                                    objResponse = updateDocResponse;
                                    document.Version = partial.version;
                                    UpdateDocumentAfterChunking(document);
                                    break;
                                }
                                else if (FileEndStatusResponse.responseData.uploadStatus[0].Status == "I")
                                {
                                    ILCLogging.HandleLogging("File chunking finalization in progress for - " + mnaDoc.Name);
                                }
                            }
                            else if (FileEndStatusResponse != null && FileEndStatusResponse.failureResponse != null && FileEndStatusResponse.failureResponse.errors != null && FileEndStatusResponse.failureResponse.errors.Length > 0)
                            {
                                // In this branch the status failure response is passed through
                                // unchanged as the result.
                                ILCLogging.HandleLogging("End file chunking failed - " + mnaDoc.Name, LogMessageType.Error, LogMessagePriority.High);
                                if (FileEndStatusResponse.failureResponse != null)
                                {
                                    UpdateDocumentResponse updateDocResponse = new UpdateDocumentResponse();
                                    updateDocResponse.failureResponse = FileEndStatusResponse.failureResponse;
                                    objResponse = updateDocResponse as UpdateDocumentResponse;
                                }
                                break;
                            }
                            Thread.Sleep(30000);//To query the Polling
                        }
                    }

                }
                catch (Common.Utilities.WSBException.CustomException.FileAccessException ex)
                {
                    // A file-access error is logged and swallowed, so the method returns whatever
                    // objResponse holds at that point.
                    ILCException.HandleException(ex, LogMessageType.Error);
                }
                catch (ILCBaseApplicationException ex)
                {
                    // Other application errors are logged. Only session expiry and web-service
                    // communication errors are rethrown, to the outer handler, which logs them
                    // again and rethrows them; the rest are swallowed.
                    ILCException.HandleException(ex, LogMessageType.Error);
                    if (ex is SessionExpiredException || ex is WebServiceCommunicationException)
                        throw ex;
                }
                catch (ThreadAbortException ex)
                {
                    // A thread abort is logged here; the runtime raises ThreadAbortException again
                    // at the end of the catch block, so it still leaves the method.
                    ILCException.HandleException(ex);

                }

                finally
                {
                    // The finally block runs on every exit, including the early return when the
                    // start call gives no data, and releases the file stream. The wrapper's File
                    // was set to fsSource, so both blocks may close the same stream.
                    if (objFileSplitDetail != null && objFileSplitDetail.File != null)
                    {
                        objFileSplitDetail.File.Close();
                        objFileSplitDetail.File.Dispose();
                        objFileSplitDetail.File = null;
                    }
                    if (fsSource != null)
                    {
                        fsSource.Close();
                        fsSource.Dispose();
                        fsSource = null;
                    }
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                // Application exceptions are logged and rethrown. Anything else, such as a
                // FormatException from parsing a non-numeric workspace id, is logged and wrapped
                // in WSBCommunicationException.
                ILCException.HandleException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new WSBCommunicationException("Unexpected error occured.", ex);
            }
            return objResponse;
        }

        /// <summary>
        /// Queries ARC for the completion state of a chunked upload: the chunk ids go into the XML
        /// body and the chunked file id into the request itself. The result is null when the
        /// communicator returns any other response type.
        /// </summary>
        public static EndDocumentChunkingStatusResponse GetEndFileChunkingStatus(string chunkedFileId, string[] chunkIds)
        {

            GetEndChunkingStatusRequest request = new GetEndChunkingStatusRequest();
            global::Lanvivio.Communicator.ARC.Response.SerializedRequestObject.EndDocumentChunkingStatusRequest endFileChunkStatusReq = new global::Lanvivio.Communicator.ARC.Response.SerializedRequestObject.EndDocumentChunkingStatusRequest();
            endFileChunkStatusReq.Chunks = new global::Lanvivio.Communicator.ARC.Response.SerializedRequestObject.ChunkDocumentUploadsStatus();
            endFileChunkStatusReq.Chunks.ChunkId = chunkIds;

            string xml = SerializeToXml(endFileChunkStatusReq, typeof(global::Lanvivio.Communicator.ARC.Response.SerializedRequestObject.EndDocumentChunkingStatusRequest));
            request.PrepareGetEndChunkingStatusRequest(chunkedFileId, xml);

            return (m_communicator.Invoke(request) as EndDocumentChunkingStatusResponse);
        }

        /// <summary>
        /// Starts a chunked upload and returns the server's reply, whose chunked file id
        /// UploadChunk, EndChunking and the status query all need. The name is sent without its
        /// extension and the extension separately, so "Budget.xlsx" is sent as name "Budget". The
        /// CRC is sent as 0 and numberOfChunks as the count the caller gives. Id and version are
        /// included only when non-empty. Exceptions propagate unchanged.
        /// </summary>
        public static CreatDocumentChunkingResponse StartChunking(long workspaceId, string documentName, string docExtension, string parentId, int totalChunks, string documentId = "", string documentVersion = "")
        {
            CreatDocumentChunkingResponse responseObject = null;
            try
            {
                string chunkedName = Path.GetFileNameWithoutExtension(documentName);
                global::Lanvivio.Communicator.ARC.Response.SerializedRequestObject.StartDocumentChunkingRequest documentChunkingRequest = new global::Lanvivio.Communicator.ARC.Response.SerializedRequestObject.StartDocumentChunkingRequest();
                documentChunkingRequest.chunkingInfo = new global::Lanvivio.Communicator.ARC.Response.SerializedRequestObject.ChunkingInfo();
                documentChunkingRequest.chunkingInfo.crc = 0;
                documentChunkingRequest.chunkingInfo.numberOfChunks = totalChunks;

                documentChunkingRequest.docInfo = new global::Lanvivio.Communicator.ARC.Response.SerializedRequestObject.ChunkedDocument();
                documentChunkingRequest.docInfo.extension = docExtension;
                documentChunkingRequest.docInfo.name = chunkedName;
                documentChunkingRequest.docInfo.parentId = parentId;

                if (!string.IsNullOrEmpty(documentId))
                    documentChunkingRequest.docInfo.id = documentId;
                if (!string.IsNullOrEmpty(documentVersion))
                    documentChunkingRequest.docInfo.version = documentVersion;

                string xml = SerializeToXml(documentChunkingRequest, typeof(global::Lanvivio.Communicator.ARC.Response.SerializedRequestObject.StartDocumentChunkingRequest));
                Lanvivio.Communicator.ARC.Request.DocumentChunkingStartRequest request = new Lanvivio.Communicator.ARC.Request.DocumentChunkingStartRequest();
                request.prepareRequest(workspaceId, xml);
                responseObject = m_communicator.Invoke(request) as CreatDocumentChunkingResponse;

            }
            catch (Exception ex)
            {
                throw;
            }
            return responseObject;

        }

        /// <summary>
        /// Sends one chunk, with its chunk number and a CRC of 0 in the XML body. The chunk itself,
        /// the workspace id, the file name and the path are handed to the request for transfer.
        /// Returns null when the reply is not a ChunkCreateDetailResponse; exceptions are rethrown.
        /// </summary>
        public static ChunkCreateDetailResponse UploadChunk(string chunkFileId, FileChunkDetail chunk, string workspaceId, string fileName, string FilePath)
        {
            ChunkCreateDetailResponse responseObject = null;
            try
            {
                CreateDocumentChunkRequest uploadChunkReq = new CreateDocumentChunkRequest();
                uploadChunkReq.chunkNumber = chunk.ChunkNumber;
                uploadChunkReq.crc = 0;
                string xml = SerializeToXml(uploadChunkReq, typeof(CreateDocumentChunkRequest));
                global::Lanvivio.Communicator.ARC.Request.DocumentUploadChunkRequest request = new global::Lanvivio.Communicator.ARC.Request.DocumentUploadChunkRequest();
                request.RequestType = RequestType.UploadChunk;
                request.prepareRequest(chunkFileId, xml, chunk, workspaceId, fileName, FilePath);
                responseObject = m_communicator.Invoke(request) as ChunkCreateDetailResponse;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return responseObject;

        }

        /// <summary>
        /// Asks ARC to finish a chunked upload, optionally returning size and hash. When a user
        /// context exists, a refresh session starts before the call and is stopped in finally with
        /// the same handle, whether or not the call throws. With no context or an empty handle,
        /// nothing is stopped.
        /// </summary>
        public static EndDocumentChunkingResponse EndChunking(string chunkedFileId, long workspaceId, bool returnSize, bool returnHash)
        {
            EndDocumentChunkingResponse responseObject = null;
            string refreshHandle = "";
            if (Context.currentContext != null && Context.currentContext.User != null)
                refreshHandle = Context.currentContext.User.StartRefreshSession();
            try
            {
                global::Lanvivio.Communicator.ARC.Request.DocumentEndChunkingRequest request = new global::Lanvivio.Communicator.ARC.Request.DocumentEndChunkingRequest();
                request.prepareRequest(chunkedFileId, workspaceId.ToString(), returnSize, returnHash);
                responseObject = m_communicator.Invoke(request) as EndDocumentChunkingResponse;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                if (!string.IsNullOrEmpty(refreshHandle) && Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.StopRefreshSession(refreshHandle);
            }
            return responseObject;
        }

        /// <summary>
        /// Builds the same status body as GetEndFileChunkingStatus but sends it with a
        /// DocumentEndChunkingStatus request prepared from the chunked file id and XML. It returns
        /// null for any other response type.
        /// </summary>
        public static EndDocumentChunkingStatusResponse CheckEndChunkingStatus(string chunkedFileId, string[] chunkIds)
        {

            global::Lanvivio.Communicator.ARC.Response.SerializedRequestObject.EndDocumentChunkingStatusRequest endFileChunkStatusReq = new global::Lanvivio.Communicator.ARC.Response.SerializedRequestObject.EndDocumentChunkingStatusRequest();
            endFileChunkStatusReq.Chunks = new global::Lanvivio.Communicator.ARC.Response.SerializedRequestObject.ChunkDocumentUploadsStatus();
            endFileChunkStatusReq.Chunks.ChunkId = chunkIds;

            string xml = SerializeToXml(endFileChunkStatusReq, typeof(global::Lanvivio.Communicator.ARC.Response.SerializedRequestObject.EndDocumentChunkingStatusRequest));
            global::Lanvivio.Communicator.ARC.Request.DocumentEndChunkingStatus request = new global::Lanvivio.Communicator.ARC.Request.DocumentEndChunkingStatus();
            request.prepareRequest(chunkedFileId, xml);

            return (m_communicator.Invoke(request) as EndDocumentChunkingStatusResponse);
        }
    }
}
