/*
 * Builds and sends the ARC requests for a chunked document upload, plus the document update that
 * can follow it. StartChunking turns a document's name, size, parent and optional custom fields
 * into serialized XML for either a create or an update. SetupUploadChunking, UploadChunk and
 * EndChunking each wrap a single request keyed by a chunk file id and a workspace id, which the
 * caller supplies. UpdateDocumentAfterChunking maps an MnADocument onto a one-element
 * DocumentUpdateRequest, serializes it and sends it. All of them go through the shared
 * m_communicator and return its result cast to the expected response type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.File.Enums;
using Lanvivio.Communicator.ARC;
using Lanvivio.Communicator.ARC.Request.InnerRequest;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.InnerResponseObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.SerializedResponseObject;
using Lanvivio.Communicator.BusinessObject.ContentManager.Request.InnerRequest;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Util;
using Conflict = Lanvivio.Communicator.BusinessObject.ContentManager.Request.InnerRequest.Conflict;
using CorpQuota = Lanvivio.Common.Utilities.CorpQuota;
using End = Lanvivio.Communicator.ARC.Request.InnerRequest.End;
using GuestUserDefaultPermissionReponse = Lanvivio.Communicator.ARC.Response.GuestUserDefaultPermissionReponse;
using GuestUserDefaultPermissionsRequest = Lanvivio.Communicator.ARC.Request.GuestUserDefaultPermissionsRequest;
using InternalUserDefaultPermissionResponse = Lanvivio.Communicator.ARC.Response.InternalUserDefaultPermissionResponse;
using LocationUpdate = Lanvivio.Communicator.ARC.Request.InnerRequest.LocationUpdate;
using Permission = Lanvivio.Communicator.ARC.Request.InnerRequest.Permission;
using ServiceOwner = Lanvivio.Common.Utilities.ServiceOwner;
using Start = Lanvivio.Communicator.ARC.Request.InnerRequest.Start;
using UploadedFile = Lanvivio.Communicator.ARC.Request.InnerRequest.UploadedFile;
using UserDetailResponse = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.SerializedResponseObject.UserDetailResponse;
using Lanvivio.Communicator.ARC.Response.SerializedResponseObject.IPManagement;
using Lanvivio.Platform.ObjectImpl.ContentManager.BusinessObject;
using Lanvivio.Platform.ObjectImpl.WorkspaceManager.BusinessObject;
using ILPLogger;
using System.Xml.XPath;
using Lanvivio.Communicator.ARC.Request.InnerRequest.Uploadfileinwsbulk;
using Lanvivio.Platform.ObjectImpl.ContentManager.Object;
using Lanvivio.Common.SyncManager.Request;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.SerializedResponseObject.SerializedRequestObject;
using Lanvivio.Platform.ObjectImpl.MessageManager.Object;
using Document = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.Document;
using Response = Lanvivio.Communicator.ARC.Response.InnerResponse.Response;
using UserDetailsResponse = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.UserDetailsResponse;
using ilpData = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Common.BusinessObject.PostMapping;
using Lanvivio.Platform.ObjectImpl.PostMapping;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {

        /// <summary>
        /// 
        /// Function calling communicator function to setup the initial connection for starting the document chunking so that document can be 
        /// uploaded in chunks.
        /// </summary>
        public static Response.ILPStartDocChunkingResponse StartChunking(string workspaceId, string documentName, string docExtension,
            string parentId, int totalChunks, long fileSize, string documentId = "", string documentVersion = "", ObjectImpl.MnADocument mnADocument = null)
        {
            Response.ILPStartDocChunkingResponse oResponse = null;
            try
            {
                // The extension is stripped from the document name, for example "report.pdf"
                // becomes "report". That bare name is sent as Name, while the extension travels
                // separately in docExtension.
                string folderName = LongPaths.Path.GetFileNameWithoutExtension(documentName);

                Communicator.ARC.Response.SerializedRequestObject.ILPStartChunkingSerializedRequest requestParams =
                  new Communicator.ARC.Response.SerializedRequestObject.ILPStartChunkingSerializedRequest();

                // The chunk count and, below, the file size are serialized as strings, for example
                // 12 chunks becomes "12".
                requestParams.ChunkRequestInfo = new Communicator.ARC.Response.SerializedRequestObject.ILPChunkRequestInfo() { NumberOfChunks = totalChunks.ToString() };

                // An update request is built only when both documentId and documentVersion are
                // non-empty. If either is missing, for example id "42" with an empty version, the
                // create branch runs and the document is described only by name, extension, size
                // and parentId.
                if (!string.IsNullOrEmpty(documentId) && !string.IsNullOrEmpty(documentVersion))
                {
                    requestParams.ChunkDocumentUpdateRequest = new Communicator.ARC.Response.SerializedRequestObject.ILPChunkDocumentUpdateRequest();
                    requestParams.ChunkDocumentUpdateRequest.ChunkDocument = new Communicator.ARC.Response.SerializedRequestObject.ILPChunkDocument() { Extension = docExtension, FileSize = fileSize.ToString(), Id = documentId, Name = folderName, ParentId = parentId, Version = documentVersion };
                }
                else
                {
                    requestParams.ChunkDocumentCreateRequest = new Communicator.ARC.Response.SerializedRequestObject.ILPChunkDocumentCreateRequest();
                    requestParams.ChunkDocumentCreateRequest.ChunkDocumentCreate = new Communicator.ARC.Response.SerializedRequestObject.ILPChunkDocumentCreate();
                    requestParams.ChunkDocumentCreateRequest.ChunkDocumentCreate.ChunkDocument = new Communicator.ARC.Response.SerializedRequestObject.ILPChunkDocument() { Extension = docExtension, FileSize = fileSize.ToString(), Name = folderName, ParentId = parentId };
                }

                // Custom fields are attached only to the create request. On the update path
                // ChunkDocumentCreateRequest is null, so the check below fails and the fields are
                // not sent.
                if (mnADocument != null)
                {
                    Dictionary<string, string> customFields = mnADocument.getUpdatedCustomFields();
                    if (customFields != null && customFields.Count > 0)
                    {
                        if (requestParams.ChunkDocumentCreateRequest != null && requestParams.ChunkDocumentCreateRequest.ChunkDocumentCreate != null && requestParams.ChunkDocumentCreateRequest.ChunkDocumentCreate.ChunkDocument != null)
                        {
                            requestParams.ChunkDocumentCreateRequest.ChunkDocumentCreate.ChunkDocument.CustomFields = new Communicator.ARC.Response.SerializedRequestObject.ILPChunkCustomFields();
                            requestParams.ChunkDocumentCreateRequest.ChunkDocumentCreate.ChunkDocument.CustomFields.Fields = new Communicator.ARC.Response.SerializedRequestObject.ILPChunkCustomField[customFields.Count];
                            // The array is sized to customFields.Count and filled in dictionary
                            // enumeration order. For example, two fields fill slots 0 and 1.
                            int i = 0;
                            foreach (KeyValuePair<string, string> fieldVal in customFields)
                            {
                                requestParams.ChunkDocumentCreateRequest.ChunkDocumentCreate.ChunkDocument.CustomFields.Fields[i] = new Communicator.ARC.Response.SerializedRequestObject.ILPChunkCustomField();
                                requestParams.ChunkDocumentCreateRequest.ChunkDocumentCreate.ChunkDocument.CustomFields.Fields[i].Id = fieldVal.Key;
                                requestParams.ChunkDocumentCreateRequest.ChunkDocumentCreate.ChunkDocument.CustomFields.Fields[i].FieldValue = fieldVal.Value;
                                i++;
                            }
                        }
                    }
                }
                // The whole request object is serialized to XML, and that XML becomes the payload
                // of the start request.
                string requestXML = SerializeToXml(requestParams, typeof(Communicator.ARC.Response.SerializedRequestObject.ILPStartChunkingSerializedRequest));
                Communicator.ARC.Request.ILPStartDocChunkingRequest oRequest = new Communicator.ARC.Request.ILPStartDocChunkingRequest();
                // documentId is passed on here as well, so in the create case it is the default
                // empty string.
                oRequest.PrepareStartChunkingRequest(workspaceId, requestXML, documentId);
                // The as-cast yields null when the communicator returns some other response type,
                // and that null is what the method returns.
                oResponse = m_communicator.Invoke(oRequest) as Response.ILPStartDocChunkingResponse;
            }
            catch
            {
                // Any exception from building, serializing or invoking goes to the caller
                // unchanged.
                throw;
            }
            return oResponse;
        }

        /// <summary>
        /// 
        /// Function calling communicator function to setup the document upload chunking.
        /// </summary>
        public static Response.ILPUploadDocChunkRespose SetupUploadChunking(string chunkFileId, string workspaceId, string fileName)
        {
            Response.ILPUploadDocChunkRespose oResponse = null;
            try
            {
                Communicator.ARC.Request.ILPSetupDocChunkingRequest oRequest = new Communicator.ARC.Request.ILPSetupDocChunkingRequest();
                // The second argument is always string.Empty here.
                oRequest.PrepareSetupChunkRequest(chunkFileId, string.Empty, workspaceId, fileName);
                // If the returned object is not an ILPUploadDocChunkRespose, the result is null.
                oResponse = m_communicator.Invoke(oRequest) as Response.ILPUploadDocChunkRespose;
            }
            catch
            {
                throw;
            }
            return oResponse;
        }

        /// <summary>
        /// 
        /// Function calling communicator function to upload the actual chunk.
        /// </summary>
        public static Response.ILPUploadDocChunkRespose UploadChunk(string chunkFileId, Communicator.ARC.FileChunkDetail chunk, string workspaceId, string fileName, string filePath, Context context, bool measurePerformance = false)
        {
            Response.ILPUploadDocChunkRespose oResponse = null;
            try
            {
                // The supplied context is bound before the request is built, so the rest of the
                // call runs under it. A null context skips binding.
                if (context != null)
                {
                    context.bind();
                }

                Communicator.ARC.Request.ILPUploadDocChunkRequest oRequest = new Communicator.ARC.Request.ILPUploadDocChunkRequest();
                // The chunk is stored on the request and is also passed to
                // PrepareUploadChunkRequest along with the file path and name.
                oRequest.ChunkInfo = chunk;
                oRequest.PrepareUploadChunkRequest(chunkFileId, string.Empty, chunk, workspaceId, fileName, filePath);
                // The flag is set on the request before Invoke, so timing applies to that call.
                oRequest.MeasurePerformance = measurePerformance;
                oResponse = m_communicator.Invoke(oRequest) as Response.ILPUploadDocChunkRespose;
                if (measurePerformance == true)
                {
                    // After the call, the elapsed time recorded on the request is copied onto the
                    // response.
                    oResponse.TimeElapsed = oRequest.TimeElapsed;                    
                }
            }
            catch(Exception ex)
            {
                // Unlike the other chunking calls, failures here are not rethrown but handed to
                // ILCException.HandleException. If that handler returns, the method returns
                // oResponse, which is still null when the failure came before the Invoke result
                // was assigned.
                ILCException.HandleException(ex);
            }
            return oResponse;
        }

        /// <summary>
        /// 
        /// Function calling communicator function to finish off the document chunking. No more chunks will be uploaded beyond this point.
        /// </summary>
        public static Response.ILPEndDocChunkingResponse EndChunking(string chunkedFileId, string workspaceId)
        {
            Response.ILPEndDocChunkingResponse oResponse = null;
            try
            {
                Communicator.ARC.Request.ILPEndDocChunkingRequest oRequest = new Communicator.ARC.Request.ILPEndDocChunkingRequest();
                // The prepare method takes workspaceId first and the chunked file id second, the
                // reverse of this method's parameter order.
                oRequest.PrepareEndChunkingRequest(workspaceId, chunkedFileId);
                // A response of any other type becomes null here.
                oResponse = m_communicator.Invoke(oRequest) as Response.ILPEndDocChunkingResponse;
            }
            catch
            {
                throw;
            }
            return oResponse;
        }

        /// <summary>
        /// 
        /// Function calling communicator function to update the Document object after the document has been uploaded in chunks.
        /// </summary>
        public ARCResponse UpdateDocumentAfterChunking(AbstractDocument absdocument)
        {
            string reqXML = string.Empty;
            // The document is validated before anything is built from it.
            CommonUtilities.ValidateParameter("Update Document - Abstract Document", absdocument);
            // This local requestPro shadows the field that the updateDocument overload assigns, so
            // this method never touches that field.
            RequestProperty requestPro = new RequestProperty();
            UpdateDocumentRequest oRequest = new UpdateDocumentRequest();

            var oUpdateDocumentRequest = new Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentUpdateRequest();
            var updatedDocuments = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document[1];

            // The loop body runs exactly once and fills the single slot of updatedDocuments.
            for (int i = 0; i < 1; ++i)
            {
                // absdocument must be an MnADocument. Any other type leaves updatedDocument null,
                // and the member reads that follow throw.
                MnADocument updatedDocument = ((absdocument is MnADocument) ? (((MnADocument)absdocument)) : null);
                var clientDocument = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document();
                clientDocument.m_id = updatedDocument.CurrentID;
                clientDocument.m_name = updatedDocument.Name;
                clientDocument.m_mimeType = updatedDocument.MimeType;
                clientDocument.m_orderNumber = updatedDocument.ILorderNumber;
                clientDocument.m_parentId = updatedDocument.ParentID;
                clientDocument.m_version = updatedDocument.Version;
                clientDocument.m_indexNumber = updatedDocument.Indexer.Index;
                clientDocument.m_fileSize = updatedDocument.Size.ToString();

                requestPro.FilePath = updatedDocument.SysFilePath;

                // CurrentID must be a numeric string, because long.Parse throws on anything else.
                requestPro.DocumentId = long.Parse(updatedDocument.CurrentID);

                Response.CommonSerializeClass.effectiveDate effDate = null;

                // The document's workspace must be an ArcWorkspace for this check to work. An
                // effective date is sent only when the workspace enables it and
                // EffectiveDateHasChanged is set.
                if ((updatedDocument.Workspace as ArcWorkspace).EffectiveDateEnabled)
                {
                    if (updatedDocument.EffectiveDate.HasValue && updatedDocument.EffectiveDateHasChanged)
                    {
                        effDate = new Response.CommonSerializeClass.effectiveDate();
                        // A set date is sent as milliseconds from the conversion helper, written
                        // as a string.
                        effDate.Milliseconds = Convert.ToString(effDate.ConvertDateTimeToJavaMiliSecond(updatedDocument.EffectiveDate.Value));
                        clientDocument.m_effectiveDate = effDate;
                    }
                }

                if ((updatedDocument.Workspace as ArcWorkspace).EffectiveDateEnabled)
                {
                    // When the date was changed to no value, an effectiveDate element is still
                    // attached but its Milliseconds is left unset.
                    if (!updatedDocument.EffectiveDate.HasValue && updatedDocument.EffectiveDateHasChanged)
                    {
                        effDate = new Response.CommonSerializeClass.effectiveDate();
                        clientDocument.m_effectiveDate = effDate;
                    }
                }

                // Note and NoteRequired are sent only when the note changed. NoteRequired is
                // encoded as "T" or "F".
                if (updatedDocument.NoteHasChanged)
                {
                    clientDocument.m_note = updatedDocument.Note;
                    clientDocument.m_noteRequired = (updatedDocument.NoteRequired == true ? "T" : "F");
                }

                // IsPrivate is always sent as "T" or "F", whether or not it changed.
                clientDocument.m_isPrivate = (updatedDocument.IsPrivate == true ? "T" : "F");

                #region Ownership               
                // Ownership is sent only when the workspace setting enables it, the ownership type
                // is not None, and a group or a user owns the document.
                if (updatedDocument.Workspace.WorkspaceSettings.DocumentOwnershipEnabled)
                {
                    if (updatedDocument.OwnershipType != DocumentOwnershipType.None)
                    {
                        if (updatedDocument.OwningGroup != null || updatedDocument.OwningUser != null)
                        {
                            clientDocument.Ownership = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Ownership();

                            if (updatedDocument.OwningGroup != null)
                            {
                                // A group owner sets the type to "GROUP" and copies the group's
                                // id, name and type.
                                clientDocument.Ownership.OwnershipType = "GROUP";
                                clientDocument.Ownership.OwnershipGroup = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.OwnershipGroup();
                                clientDocument.Ownership.OwnershipGroup.GroupId = updatedDocument.OwningGroup.CurrentID;
                                clientDocument.Ownership.OwnershipGroup.GroupName = updatedDocument.OwningGroup.GroupDetails.GroupName;
                                clientDocument.Ownership.OwnershipGroup.GroupType = updatedDocument.OwningGroup.GroupDetails.GroupType.ToString();
                            }

                            if (updatedDocument.OwningUser != null)
                            {
                                // A user owner overrides the type. It becomes "USER" when there is
                                // no owning group and "GROUPUSER" when there is one as well. For
                                // example, group plus user gives "GROUPUSER".
                                clientDocument.Ownership.OwnershipType = "USER";
                                if (updatedDocument.OwningGroup != null)
                                {
                                    clientDocument.Ownership.OwnershipType = "GROUPUSER";
                                }
                                clientDocument.Ownership.OwnershipUser = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.OwnershipUser();
                                clientDocument.Ownership.OwnershipUser.Id = (updatedDocument.OwningUser.CurrentId);
                                clientDocument.Ownership.OwnershipUser.EmailId = updatedDocument.OwningUser.UserDetails.EmailId;
                                clientDocument.Ownership.OwnershipUser.FirstName = updatedDocument.OwningUser.UserDetails.FirstName;
                                clientDocument.Ownership.OwnershipUser.LastName = updatedDocument.OwningUser.UserDetails.LastName;
                                clientDocument.Ownership.OwnershipUser.Organization = updatedDocument.OwningUser.UserDetails.Organization;
                                (updatedDocument.OwningUser as AbstractWorkspaceUser).getUserId();
                                clientDocument.Ownership.OwnershipUser.UserId = (updatedDocument.OwningUser as AbstractWorkspaceUser).UserID;
                            }
                        }
                    }
                }
                #endregion

                // Only the fields returned by getUpdatedCustomFields are sent. A null or empty
                // result leaves CustomFields unset.
                Dictionary<string, string> customFields = updatedDocument.getUpdatedCustomFields();
                if (customFields != null && customFields.Count > 0)
                {
                    clientDocument.CustomFields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields();
                    clientDocument.CustomFields.fields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field[customFields.Count];
                    // fieldIndex walks the array sized to the field count, one slot per dictionary
                    // entry.
                    int fieldIndex = 0;
                    foreach (KeyValuePair<string, string> fieldVal in customFields)
                    {
                        clientDocument.CustomFields.fields[fieldIndex] = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field();
                        clientDocument.CustomFields.fields[fieldIndex].Id = fieldVal.Key;
                        clientDocument.CustomFields.fields[fieldIndex].FieldValue = fieldVal.Value;
                        ++fieldIndex;
                    }
                }

                updatedDocuments[i] = clientDocument;

                // The workspace id must also parse as a long. It is set inside the loop because
                // that is where the document is in scope.
                requestPro.WorkspaceId = long.Parse(updatedDocument.Workspace.getWorkSpaceID());
                
            }

            // The one-element array becomes the document list of the update request.
            oUpdateDocumentRequest.documents = updatedDocuments;

            reqXML = SerializeToXml(oUpdateDocumentRequest, typeof(Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentUpdateRequest));
            // The serialized XML is carried on the request property object with the file path,
            // document id and workspace id set above.
            requestPro.Xml = reqXML;           

            // The full request XML is logged, including note text and owner details when present.
            logInfo("Communication - Update Document Request XML-> " + reqXML);

            oRequest.updateDocumentRequest(requestPro);
            // The raw ARCResponse from the communicator is returned without a cast.
            return m_communicator.Invoke(oRequest);
        }

        public List<ServerReport> updateDocument(List<SyncUpdateDocumentCommand> syncDocumentCmds, RequestProperty requestP)
        {
            // The passed request property is assigned to the requestPro field before the
            // single-argument overload runs, so that overload sees requestP in the field.
            requestPro = requestP;
            return updateDocument(syncDocumentCmds);
        }
    }
}
