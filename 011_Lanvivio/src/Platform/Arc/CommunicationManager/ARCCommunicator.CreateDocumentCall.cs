/*
 * Creates one document on the server from a queued sync command and records how it went.
 * createDocumentCall unpacks a CreateDocCallParam and may first convert the document to PDF. It
 * copies the document's name, order, dates, notes, custom fields, ownership and permissions into a
 * serialized create request, which it sends through m_communicator.Invoke. It then writes the
 * outcome onto the sync command and, when a current context exists, persists it through
 * SynchronizationManager. The work runs between context.bind and context.unbind. In the finally
 * block the raw response becomes returnValue and context.Evt is set last. Along the way it writes
 * the shared members createDocumentThread, ListOfPDFDocCreated, groupPermission, docResponse and
 * UnhandledException.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Web;
using System.Xml;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using CustomException = Lanvivio.Common.Utilities.WSBException.CustomException;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        private partial class CreateDocument
        {
            /// <summary>
            /// The outcome goes to the sync command, docResponse, UnhandledException and
            /// returnValue rather than to a return value. Errors inside the try never escape to the
            /// caller; they end up in UnhandledException or as an Error status.
            /// </summary>
            public void createDocumentCall(object objt)
            {
                // Stores the executing thread in a field of the enclosing CreateDocument before
                // any other work.
                createDocumentThread = Thread.CurrentThread;
                // The as cast yields null for any other type, so objt must be a non-null
                // CreateDocCallParam, because the next line dereferences it.
                CreateDocCallParam docCallParam = objt as CreateDocCallParam;
                SyncManager.SyncCreateDocumentCommand syncCreateDocument = docCallParam.syncCreateDoc;
                // Only the pair's Value is tested for being non-blank, while its Key is later
                // converted to an Int64 grantee id.
                KeyValuePair<string, string> permissionedWorkspaceGroup = docCallParam.permissionedWorkspaceGroup;
                List<Permissions> permissions = docCallParam.permissions;
                string batchId = docCallParam.batchID;
                bool convertOfficeDocsToPDF = docCallParam.convertOfficeDocsToPDF;
                bool convertImagesToPDF = docCallParam.convertImagesToPDF;
                bool sendAlertForPermissioning = docCallParam.syncCreateDoc.SendAlertForPermissioning;
                // These four strings stay empty unless a failure fills them; an errorReason still
                // empty at the error branch means no message was captured, and a default text is
                // used.
                string errorReason = string.Empty;
                string responseStatusCode = string.Empty;
                string responseSubCode = string.Empty;
                string wsbErrorCode = string.Empty;
                // Remains null unless Invoke returns; the finally block publishes it as
                // returnValue, even when the create failed.
                ARCResponse fileTransferResponse = null;
                Response.CreateDocumentResponse createResponse = null;
                try
                {
                    // Paired with context.unbind in the finally block, so the binding is released
                    // on every path that enters this try.
                    context.bind();
                    syncCreateDocument.StartDateTime = DateTime.Now;
                    syncCreateDocument.setStatus(SyncCommandStatus.InProgress);
                    AbstractDocument document = syncCreateDocument.Document;
                    bool addPDFDocumentToList = false;
                    string newWorkspaceGroupId = string.Empty;
                    bool isGroup = false;

                    Common.Utilities.RequestProperty requestProperty = new Common.Utilities.RequestProperty();
                    Request.CreateDocumentRequest createDocRequest = new Request.CreateDocumentRequest();
                    global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentCreateRequest documentCreateRequest = new global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentCreateRequest();
                    global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.documentCreate document1 = new global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.documentCreate();
                    global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document docV1 = new global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document();

                    // The converted result replaces only the local document;
                    // syncCreateDocument.Document is not reassigned here, and the success branch
                    // reads from syncCreateDocument.Document.
                    if ((convertOfficeDocsToPDF || convertImagesToPDF))
                    {
                        document = document.Workspace.ConvertDocumentToPDF(document, convertOfficeDocsToPDF, convertImagesToPDF);
                    }
                    // The code below dereferences mnAdocument without a null check, so the
                    // (possibly converted) document must be an MnADocument.
                    MnADocument mnAdocument = document as MnADocument;
                    global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.destination destination = new global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.destination();
                    global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId entityId = new global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId();
                    entityId.Type = Common.Utilities.EntityType.WORKSPACE;
                    entityId.Id = mnAdocument.ParentID;
                    destination.m_entityId = entityId;

                    docV1.m_indexNumber = mnAdocument.Indexer.Index;
                    // Placeholders keep their full name, while other documents lose the extension,
                    // for example "Report.docx" is sent as "Report".
                    if (mnAdocument.DisplayType.Trim() == TypeCollection.PLACEHOLDER_TYPE)
                    {
                        docV1.m_name = mnAdocument.Name;
                    }
                    else
                    {
                        docV1.m_name = Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(mnAdocument.Name);
                    }
                    docV1.m_parentId = mnAdocument.ParentID;
                    int multiThreadLimit = 0;
                    // A missing, unparsable, zero or negative setting leaves 0 or less, which
                    // becomes 4; for example "abc" fails TryParse, gives 0 and then 4, while "1"
                    // stays 1.
                    int.TryParse(Common.Utilities.BusinessConfiguration.GetConfigurationValue("MultiThreadLimit"), out multiThreadLimit);
                    multiThreadLimit = multiThreadLimit > 0 ? multiThreadLimit : 4;

                    // The order number is sent only when the configured limit is exactly 1; for
                    // any other limit the field is left unset.
                    if (multiThreadLimit == 1)
                    {
                        docV1.m_orderNumber = mnAdocument.getOrderNumber().ToString();
                    }

                    docV1.m_mimeType = mnAdocument.MimeType;
                    // The cast requires the workspace to be an ArcWorkspace; the date is sent only
                    // when the workspace enables it and the document has a value, converted by
                    // ConvertDateTimeToJavaMiliSecond and sent as a string.
                    if (((ArcWorkspace)mnAdocument.Workspace).EffectiveDateEnabled)
                    {
                        if (mnAdocument.EffectiveDate.HasValue)
                        {
                            Response.CommonSerializeClass.effectiveDate effectiveDate = new Response.CommonSerializeClass.effectiveDate();
                            effectiveDate.Milliseconds = Convert.ToString(effectiveDate.ConvertDateTimeToJavaMiliSecond(mnAdocument.EffectiveDate.Value));
                            docV1.m_effectiveDate = effectiveDate;
                        }
                    }                    
                    docV1.m_note = mnAdocument.Note;
                    // Flags are sent as the strings "T" and "F", not as booleans.
                    docV1.m_noteRequired = mnAdocument.NoteRequired ? "T" : "F";
                    docV1.m_updateReason = mnAdocument.UpdateReason;
                    // Only updated custom fields are sent; a null or empty dictionary leaves
                    // CustomFields unset. Otherwise the array is sized to the count and filled in
                    // enumeration order.
                    Dictionary<string, string> fields = mnAdocument.getUpdatedCustomFields();
                    if (fields != null && fields.Count > 0)
                    {
                        docV1.CustomFields = new Response.SerializedResponseObject.CustomFields();
                        docV1.CustomFields.fields = new Response.SerializedResponseObject.Field[fields.Count];
                        int count = 0;
                        foreach (KeyValuePair<string, string> field in fields)
                        {
                            docV1.CustomFields.fields[count] = new Response.SerializedResponseObject.Field();
                            docV1.CustomFields.fields[count].Id = field.Key;
                            docV1.CustomFields.fields[count].FieldValue = field.Value;
                            count++;
                        }
                    }
                    // Ownership is sent only when the workspace enables it, the type is not None
                    // and at least one owner exists.
                    if ((mnAdocument.Workspace.WorkspaceSettings.DocumentOwnershipEnabled && mnAdocument.OwnershipType != DocumentOwnershipType.None))
                    {
                        if((mnAdocument.OwningGroup != null) || (mnAdocument.OwningUser != null))
                        { 
                            docV1.Ownership = new Response.SerializedResponseObject.Ownership();

                            // The type is decided by which owners are set: group alone gives
                            // "GROUP", user alone gives "USER", and both give "GROUPUSER" with
                            // both the group and the user blocks filled.
                            if (mnAdocument.OwningGroup != null)
                            {
                                docV1.Ownership.OwnershipType = "GROUP";
                                docV1.Ownership.OwnershipGroup = new Response.SerializedResponseObject.OwnershipGroup();
                                docV1.Ownership.OwnershipGroup.GroupId = mnAdocument.OwningGroup.CurrentID;
                                docV1.Ownership.OwnershipGroup.GroupName = mnAdocument.OwningGroup.GroupDetails.GroupName;
                                docV1.Ownership.OwnershipGroup.GroupType = mnAdocument.OwningGroup.GroupDetails.GroupType.ToString();
                            }

                            if (mnAdocument.OwningUser != null)
                            {
                                docV1.Ownership.OwnershipType = "USER";

                                if (mnAdocument.OwningGroup != null)
                                {
                                    docV1.Ownership.OwnershipType = "GROUPUSER";
                                }

                                docV1.Ownership.OwnershipUser = new Response.SerializedResponseObject.OwnershipUser();
                                docV1.Ownership.OwnershipUser.Id = mnAdocument.OwningUser.CurrentId;
                                docV1.Ownership.OwnershipUser.EmailId = mnAdocument.OwningUser.UserDetails.EmailId;
                                docV1.Ownership.OwnershipUser.FirstName = mnAdocument.OwningUser.UserDetails.FirstName;
                                docV1.Ownership.OwnershipUser.LastName = mnAdocument.OwningUser.UserDetails.LastName;
                                docV1.Ownership.OwnershipUser.Organization = mnAdocument.OwningUser.UserDetails.Organization;
                                ((AbstractWorkspaceUser)mnAdocument.OwningUser).getUserId();
                                docV1.Ownership.OwnershipUser.UserId = ((AbstractWorkspaceUser)mnAdocument.OwningUser).UserID;
                            }
                        }
                    }
                    docV1.m_isPrivate = (mnAdocument.IsPrivate ? "T" : "F");
                    requestProperty.FilePath = mnAdocument.SysFilePath;
                    requestProperty.BatchID = batchId;

                    // A non-empty system file path selects the with-attachment request below, so
                    // isGroup reflects the presence of a file, not an owning group.
                    if (mnAdocument.SysFilePath != "" && mnAdocument.SysFilePath != null)
                    {
                        isGroup = true;
                    }

                    bool batch = true;

                    // A null or empty batch id sends the request as non-batched.
                    if (string.IsNullOrEmpty(requestProperty.BatchID))
                    {
                        batch = false;
                    }

                    // Int64.Parse throws on a non-numeric workspace id; the outer catch then wraps
                    // that in a WSBCommunicationException.
                    requestProperty.WorkspaceId = Int64.Parse(mnAdocument.Workspace.getWorkSpaceID());
                    //get the permission object
                    document1.Permission = CommunicatorUtility.CreateDocumentPermission(mnAdocument);
                    // A non-blank Value switches to granting the document to the workspace group
                    // named by the Key.
                    if ((permissionedWorkspaceGroup.Value != null) && (permissionedWorkspaceGroup.Value.Trim() != string.Empty))
                    {
                        newWorkspaceGroupId = permissionedWorkspaceGroup.Key;
                        addPDFDocumentToList = true;
                    }
                    if (addPDFDocumentToList)
                    {
                        string drmProperty = string.Empty;
                        // DRM is chosen as follows: with permissions present, DRM enabled and a
                        // protectable mime type, it is built from the permissions; with DRM
                        // enabled otherwise it is DRM_NONE; with DRM disabled it stays an empty
                        // string.
                        if (permissions != null && permissions.Count > 0 && mnAdocument.Workspace.IsDRMEnabled && Common.Utilities.CommonUtilities.IsValidProtectionDocument(mnAdocument.MimeType, mnAdocument.Workspace.IsIRMEnabled))
                        {
                            drmProperty = GetPermission(permissions);
                        }
                        else if (mnAdocument.Workspace.IsDRMEnabled)
                        {
                            drmProperty = DRM_NONE;
                        }
                        Response.CommonSerializeClass.GranteeInfo granteeInfo = new Response.CommonSerializeClass.GranteeInfo();
                        // Convert.ToInt64 throws on a non-numeric Key, and the outer catch handles
                        // that.
                        granteeInfo.GranteeId = Convert.ToInt64(newWorkspaceGroupId);
                        granteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;

                        Response.CommonSerializeClass.permissionInfo permissionInfo = new Response.CommonSerializeClass.permissionInfo();
                        permissionInfo.GranteeInfo = granteeInfo;
                        permissionInfo.Permission = PERMISSION;
                        permissionInfo.Drm = drmProperty;

                        Response.CommonSerializeClass.permission permission = new Response.CommonSerializeClass.permission();
                        // This replaces any default permission with exactly one entry for the
                        // workspace group.
                        permission.PermissionInfo = new Response.CommonSerializeClass.permissionInfo[1];
                        permission.PermissionInfo[0] = permissionInfo;
                        document1.Permission = permission;
                        // The document joins ListOfPDFDocCreated before the request is sent, so it
                        // stays in the list even if the create fails.
                        ListOfPDFDocCreated.Add(mnAdocument);
                    }
                   else if (document1.Permission != null && document1.Permission.PermissionInfo != null && document1.Permission.PermissionInfo.Length > 0)
                    {
                        ListOfPDFDocCreated.Add(mnAdocument);
                    }
                    else if (mnAdocument.Workspace.IsUserLimitedPublisher() || sendAlertForPermissioning)
                    {
                        ListOfPDFDocCreated.Add(mnAdocument);
                    }
                    document1.document = docV1;
                    documentCreateRequest.m_documentCreate = document1;
                    // The serialized XML is trimmed before it is stored as the request body.
                    string documentCreateRequestXml = SerializeToXml(documentCreateRequest, typeof(global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentCreateRequest));
                    requestProperty.Xml = documentCreateRequestXml.Trim();
                    // Failures of the call itself become an Error status below instead of
                    // propagating, except a SessionExpiredException, which is rethrown to the
                    // outer catch.
                    try
                    {
                        if (isGroup)
                        {
                            // The batch flag is passed to either request builder; both only
                            // prepare createDocRequest, and Invoke below sends it.
                            createDocRequest.createDocumentWithAttRequest(requestProperty, batch);
                        }
                        else
                        {
                            createDocRequest.createDocumentRequest(requestProperty, batch);
                        }
                        fileTransferResponse = m_communicator.Invoke(createDocRequest);
                        // The as cast leaves createResponse null if the response is of another
                        // type, so the error branch handles it.
                        createResponse = fileTransferResponse as Response.CreateDocumentResponse;
                    }
                    catch (CustomException.FileAccessException fileException)
                    {
                        Common.Utilities.Exceptions.ILCException.HandleException(fileException, Common.Utilities.LogMessageType.Error);
                        // The exception's own error code is kept and later takes precedence over
                        // codes derived from the status.
                        wsbErrorCode = fileException.ErrorCode;
                        errorReason = fileException.Message;
                        createResponse = null;
                    }
                    catch (Common.Utilities.Exceptions.ILCBaseApplicationException ilcAppException)
                    {
                        Common.Utilities.Exceptions.ILCException.HandleException(ilcAppException, Common.Utilities.LogMessageType.Error);
                        if (ilcAppException is Common.Utilities.Exceptions.SessionExpiredException)
                        {
                            throw (ilcAppException);
                        }
                        wsbErrorCode = ilcAppException.ErrorCode;
                        errorReason = ilcAppException.Message;
                        createResponse = null;
                    }
                    catch (ThreadAbortException threadException)
                    {
                        Common.Utilities.Exceptions.ILCException.HandleException(threadException);
                    }
                    catch (Exception ex)
                    {
                        Common.Utilities.Exceptions.ILCException.HandleException(ex, Common.Utilities.LogMessageType.Error);
                        errorReason = ex.Message;
                        createResponse = null;
                    }
                    // Example: a FileAccessException leaves both responses null, so errorReason
                    // keeps the exception message, the codes become "400" and "GEN_0000", and
                    // WSBErrorCode takes the exception's code.
                    if (createResponse == null || createResponse.documentCreateResponse == null)
                    {
                        // A server failure status, when present, supplies the message, code and
                        // subcode, overriding any captured exception message.
                        if (fileTransferResponse != null && fileTransferResponse.failureResponse != null && fileTransferResponse.failureResponse.m_status != null)
                        {
                            errorReason = fileTransferResponse.failureResponse.m_status.message;
                            responseStatusCode = fileTransferResponse.failureResponse.m_status.code;
                            responseSubCode = fileTransferResponse.failureResponse.m_status.subcode;
                        }
                        else
                        {
                            if (errorReason == string.Empty)
                            {
                                errorReason = "Please contact the System Admin";
                            }
                            responseStatusCode = "400";
                            responseSubCode = "GEN_0000";
                        }
                        syncCreateDocument.setStatus(SyncCommandStatus.Error);
                        syncCreateDocument.Progress = 100;
                        syncCreateDocument.ErrorReason = errorReason;
                        // Without an exception error code, the code is derived from the status
                        // code and subcode.
                        if (string.IsNullOrEmpty(wsbErrorCode))
                        {
                            syncCreateDocument.WSBErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(responseStatusCode, responseSubCode, Common.Utilities.ErrorCodeDestination.SYNC_MANAGER);
                        }
                        else
                        {
                            syncCreateDocument.WSBErrorCode = wsbErrorCode;
                        }
                        // docResponse receives the raw response, which is null when Invoke never
                        // returned.
                        docResponse = fileTransferResponse;
                    }
                    else
                    {
                        // int.Parse throws on a non-numeric status code, which the outer catch
                        // handles. Only a parsed result of 200 counts as success.
                        if (System.Convert.ToInt32(Common.Utilities.HttpStatusCodeParser.ResponseStatus(int.Parse(createResponse.documentCreateResponse.Status.code)))
                            == 200)
                        {

                            syncCreateDocument.setStatus(SyncCommandStatus.Complete);
                            syncCreateDocument.Progress = 100;
                            syncCreateDocument.NewItemIndex = syncCreateDocument.Document.Indexer.Index;
                            syncCreateDocument.NewItemName = syncCreateDocument.Document.Name;
                            // The server-assigned id and version are written onto
                            // syncCreateDocument.Document, the command's document, not onto the
                            // local converted copy.
                            syncCreateDocument.Document.CurrentID = createResponse.documentCreateResponse.DocumentPartial.id.ToString();
                            ((MnADocument)syncCreateDocument.Document).Version = createResponse.documentCreateResponse.DocumentPartial.version;
                            IGroupPermission[] grPerms = syncCreateDocument.Document.GetGroupPermissions();
                            // groupPermission is overwritten only by a non-empty array; otherwise
                            // it keeps its previous value.
                            if (grPerms != null && grPerms.Length > 0)
                            {
                                groupPermission = grPerms;
                            }
                            // A successful create still copies the server's status message and a
                            // converted code into the error fields.
                            syncCreateDocument.ErrorReason = createResponse.documentCreateResponse.Status.message;
                            syncCreateDocument.WSBErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(createResponse.documentCreateResponse.Status.code, createResponse.documentCreateResponse.Status.code, Common.Utilities.ErrorCodeDestination.SYNC_MANAGER);
                            // The old index and name are set after the update, so on success they
                            // equal the new ones.
                            syncCreateDocument.OldItemIndex = syncCreateDocument.Document.Indexer.Index;
                            syncCreateDocument.OldItemName = syncCreateDocument.Document.Name;
                            docResponse = createResponse;
                        }
                        else
                        {
                            // A parsed status other than 200 is an error even though a
                            // document-create response arrived.
                            syncCreateDocument.setStatus(SyncCommandStatus.Error);
                            syncCreateDocument.Progress = 100;
                            syncCreateDocument.ErrorReason = createResponse.documentCreateResponse.Status.message;
                            syncCreateDocument.WSBErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(createResponse.documentCreateResponse.Status.code, createResponse.documentCreateResponse.Status.m_subcode, Common.Utilities.ErrorCodeDestination.SYNC_MANAGER);
                            syncCreateDocument.OldItemIndex = syncCreateDocument.Document.Indexer.Index;
                            syncCreateDocument.OldItemName = syncCreateDocument.Document.Name;
                            docResponse = createResponse;
                        }
                    }
                    // The end time is recorded on every path that reaches here, success or error.
                    syncCreateDocument.EndDateTime = DateTime.Now;
                    // Persistence needs a current context for the user name; without one, the
                    // result stays only on the command.
                    if(Context.currentContext != null)
                    {
                        Common.Utilities.CreateDocumentField createDocField = new Common.Utilities.CreateDocumentField();
                        createDocField.StartDateTime = syncCreateDocument.StartDateTime;
                        // Status comes from AggregateStatus, not from the status set above, and is
                        // cast back to SyncCommandStatus.
                        createDocField.Status = (SyncCommandStatus)syncCreateDocument.AggregateStatus;
                        createDocField.Progress = syncCreateDocument.Progress;
                        createDocField.ErrorReason = syncCreateDocument.ErrorReason;
                        createDocField.WSBErrorCode = syncCreateDocument.WSBErrorCode;
                        createDocField.NewItemIndex = syncCreateDocument.NewItemIndex;
                        createDocField.NewItemName = syncCreateDocument.NewItemName;
                        createDocField.OldItemIndex = syncCreateDocument.OldItemIndex;
                        createDocField.OldItemName = syncCreateDocument.OldItemName;
                        createDocField.EndDateTime = syncCreateDocument.EndDateTime;

                        // The saved record is keyed by workspace id, the user name and the
                        // command's document id.
                        SynchronizationManager.Instance.SaveCreateDocumentCommand(createDocField, syncCreateDocument.Document.Workspace.getWorkSpaceID(), Context.currentContext.User.Name, syncCreateDocument.DocumentID.ToString());
                    }
                }
                catch (Common.Utilities.Exceptions.ILCBaseApplicationException ilcAppException)
                {
                    Common.Utilities.Exceptions.ILCException.HandleException(ilcAppException);
                    UnhandledException = ilcAppException;
                }
                catch (Exception ex)
                {
                    Common.Utilities.Exceptions.ILCException.HandleException(ex);
                    // Any other exception is wrapped with a generic message, keeping the original
                    // as the inner exception.
                    Common.Utilities.Exceptions.WSBCommunicationException wsbException = new Common.Utilities.Exceptions.WSBCommunicationException("Unexpected error occured.", ex);
                    UnhandledException = wsbException;
                }
                finally
                {
                    // Evt is set last so a waiting caller sees the context already unbound and the
                    // return value already assigned.
                    context.unbind();
                    // The raw response is published even on failure, and it is null when the
                    // request was never sent or Invoke threw.
                    returnValue = fileTransferResponse;
                    context.Evt.Set();
                }
            }
        }
    }
}
