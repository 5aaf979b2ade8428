/*
 * Runs one document creation on a worker thread. It reads a sync create command and its settings
 * from a CreateDocCallParam, builds and serializes a create-document request, and sends it through
 * the shared ARCCommunicator.m_communicator. If the server reports a
 * DocumentCreateSlownessException, the outcome is unknown, so it polls the parent folder until it
 * finds a matching new document, and builds a success response from that. The result is then
 * written back onto the sync command, docResponse and returnValue, and persisted through
 * SynchronizationManager. The context is bound at the start and unbound in the finally block, and
 * Evt is signalled last, so waiters only wake after every result field is assigned.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.ExceptionHandler;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.Threading;
using Lanvivio.Common.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.Arc.CommunicationManager.Interface;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.RequestINF;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.Arc.Activities;
using Lanvivio.Platform.Trace;
using System.Security.Cryptography.X509Certificates;
using HighSpeedFileTransfer;
using System.Net.Security;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Communicator.ARC;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;


namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        #region ARCCommunicator -- CreateDocument class
        private partial class CreateDocument
        {
            /// <summary>
            /// This method is thread spawned to Create Doc.
            /// </summary>
            /// <param name="objt">CreateDocCallParam type object</param>
            public void createDocumentCall(object objt)
            {
                // Records the running thread in the shared createDocumentThread field before the
                // parameter is read, so it is set even if a later step throws.
                this.createDocumentThread = System.Threading.Thread.CurrentThread;
                // objt must be a CreateDocCallParam; its fields are copied into locals here,
                // before the try block starts.
                CreateDocCallParam param = objt as CreateDocCallParam;

                SyncCreateDocumentCommand syncCreateDoc = param.syncCreateDoc;
                KeyValuePair<string, string> permissionedWorkspaceGroup = param.permissionedWorkspaceGroup;
                List<Permissions> permissions = param.permissions;
                string batchID = param.batchID;
                bool convertOfficeDocsToPDF = param.convertOfficeDocsToPDF;
                bool convertImagesToPDF = param.convertImagesToPDF;

                // postAlert is one of the conditions that decides whether the document is added to
                // ListOfPDFDocCreated in the permission section below.
                bool postAlert = syncCreateDoc.SendAlertForPermissioning;
                // errorReason, code, subCode and errorId are filled by the inner catch blocks or
                // from the server failure status, and are only read when the create fails.
                string errorReason = string.Empty;
                string code = string.Empty; string subCode = string.Empty;
                string errorId = string.Empty;
                // response stays null until Invoke returns or the slowness recovery builds one; it
                // is the value the finally block publishes as returnValue.
                ARCResponse response = null;
                CreateDocumentResponse documentCreateResByteArray = null;

                try
                {
                    // Paired with context.unbind in the finally block, which runs whether or not
                    // this or any later step throws.
                    context.bind();

                    // The start time and INPROG status are set before any request work, so the
                    // failure path and the persisted record below always carry a start time.
                    syncCreateDoc.StartDateTime = System.DateTime.Now;
                    syncCreateDoc.setStatus(SyncCommandStatus.INPROG);
                    AbstractDocument doc = syncCreateDoc.Document;

                    // Flag to follow if we need to set permissions after creating the document
                    bool permissionDoc = false;
                    // groupID is filled only when permissionedWorkspaceGroup has a non-blank
                    // Value, and it is parsed with Convert.ToInt64 further down, so it must then
                    // be numeric.
                    string groupID = string.Empty;
                    // ReSharper disable UnusedVariable
                    string userID = string.Empty;
                    // ReSharper restore UnusedVariable

                    bool isAttachmentTypeDoc = false;

                    RequestProperty requestProperty = new RequestProperty();
                    CreateDocumentRequest request = new CreateDocumentRequest();
                    DocumentCreateRequest DocumentCreateRequest = new DocumentCreateRequest();
                    documentCreate documentCreate = new documentCreate();
                    Communicator.ARC.SerializedClass.CommonSerializeClass.document document = new Communicator.ARC.SerializedClass.CommonSerializeClass.document();
                    /////Convert Office Docs To PDF/////
                    if (convertOfficeDocsToPDF || convertImagesToPDF)
                    {
                        // The conversion can hand back a different document; the request below is
                        // built from that returned document, while the status block at the end
                        // reads syncCreateDoc.Document.
                        doc = doc.Workspace.ConvertDocumentToPDF(doc, convertOfficeDocsToPDF, convertImagesToPDF);
                    }

                    // The cast result is used without a null check on the next lines, so the
                    // document reaching this point must be an MnADocument.
                    MnADocument mnaDoc = doc as MnADocument;

                    Communicator.ARC.SerializedClass.CommonSerializeClass.destination destination = new Communicator.ARC.SerializedClass.CommonSerializeClass.destination();
                    Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId m_entityId = new Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId();
                    // The destination entity is the parent folder, identified by the document's
                    // ParentID.
                    m_entityId.Type = EntityType.FOLDER;
                    m_entityId.Id = mnaDoc.ParentID;
                    destination.m_entityId = m_entityId;
                    document.m_indexNumber = mnaDoc.Indexer.Index;

                    // Placeholders keep their full name; every other document has its extension
                    // stripped, so "Report.docx" is sent as "Report". The slowness recovery later
                    // uses this stripped name as a prefix to match documents in the folder.
                    if (mnaDoc.DisplayType.Trim() == Common.TypeCollection.PLACEHOLDER_TYPE)
                    {
                        document.m_name = mnaDoc.Name;
                    }
                    else
                    {
                        document.m_name = Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(mnaDoc.Name);
                    }

                    document.m_parentId = mnaDoc.ParentID;
                    // The order number is sent as a string, while the synthetic response built in
                    // the slowness recovery parses it back with Int64.Parse.
                    document.m_orderNumber = mnaDoc.getOrderNumber().ToString();
                    document.m_mimeType = mnaDoc.MimeType;

                    // An effective date is sent only when the workspace has the feature enabled
                    // and the document has a value. It is converted with
                    // ConvertDateTimeToJavaMiliSecond and sent as a decimal string.
                    if ((mnaDoc.Workspace as ArcWorkspace).EffectiveDateEnabled)
                    {
                        if (mnaDoc.EffectiveDate.HasValue)
                        {
                            effectiveDate effectiveDate = new effectiveDate();
                            effectiveDate.Milliseconds = Convert.ToString(effectiveDate.ConvertDateTimeToJavaMiliSecond(mnaDoc.EffectiveDate.Value));
                            document.m_effectiveDate = effectiveDate;
                        }
                    }

                    document.m_note = mnaDoc.Note;
                    // Boolean flags are serialized as the strings "T" and "F", here and for
                    // IsPrivate below.
                    document.m_noteRequired = mnaDoc.NoteRequired ? "T" : "F";
                    document.m_updateReason = mnaDoc.UpdateReason;

                    // Only updated custom fields are sent. A null or empty dictionary leaves
                    // CustomFields unset. Two updated fields produce a two-element array filled as
                    // fields[0] and fields[1], in dictionary enumeration order.
                    Dictionary<string, string> updatedFields = mnaDoc.getUpdatedCustomFields();
                    if (updatedFields != null && updatedFields.Count > 0)
                    {
                        document.CustomFields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields();
                        document.CustomFields.fields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field[updatedFields.Count];
                        int i = 0;
                        foreach (KeyValuePair<string, string> item in updatedFields)
                        {
                            document.CustomFields.fields[i] = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field();
                            document.CustomFields.fields[i].Id = item.Key;
                            document.CustomFields.fields[i].FieldValue = item.Value;
                            ++i;
                        }
                    }

                    // Ownership is sent only when the workspace enables document ownership, the
                    // type is not INDIVIDUAL, and at least one owner is set. A group alone gives
                    // "GROUP" and a user alone gives "USER". When both are set, the user branch
                    // runs second and changes the type to "GROUPUSER", keeping both the group and
                    // user blocks.
                    if (mnaDoc.Workspace.WorkspaceSettings.DocumentOwnershipEnabled && mnaDoc.OwnershipType != DocumentOwnershipType.INDIVIDUAL)
                    {
                        if (mnaDoc.OwningGroup != null || mnaDoc.OwningUser != null)
                        {
                            document.Ownership = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Ownership();
                            if (mnaDoc.OwningGroup != null)
                            {
                                document.Ownership.OwnershipType = "GROUP";
                                document.Ownership.OwnershipGroup = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.OwnershipGroup();
                                document.Ownership.OwnershipGroup.GroupId = mnaDoc.OwningGroup.CurrentID;
                                document.Ownership.OwnershipGroup.GroupName = mnaDoc.OwningGroup.GroupDetails.GroupName;
                                document.Ownership.OwnershipGroup.GroupType = mnaDoc.OwningGroup.GroupDetails.GroupType.ToString();
                            }
                            if (mnaDoc.OwningUser != null)
                            {
                                document.Ownership.OwnershipType = "USER";
                                if (mnaDoc.OwningGroup != null)
                                {
                                    document.Ownership.OwnershipType = "GROUPUSER";
                                }
                                document.Ownership.OwnershipUser = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.OwnershipUser();
                                document.Ownership.OwnershipUser.Id = mnaDoc.OwningUser.CurrentId;
                                document.Ownership.OwnershipUser.EmailId = mnaDoc.OwningUser.UserDetails.EmailId;
                                document.Ownership.OwnershipUser.FirstName = mnaDoc.OwningUser.UserDetails.FirstName;
                                document.Ownership.OwnershipUser.LastName = mnaDoc.OwningUser.UserDetails.LastName;
                                document.Ownership.OwnershipUser.Organization = mnaDoc.OwningUser.UserDetails.Organization;

                                // this call is just added to get UserDetails
                                (mnaDoc.OwningUser as AbstractWorkspaceUser).getUserId();
                                document.Ownership.OwnershipUser.UserId = (mnaDoc.OwningUser as AbstractWorkspaceUser).UserID;
                            }
                        }
                    }

                    document.m_isPrivate = mnaDoc.IsPrivate ? "T" : "F";


                    // The file path goes into the request properties. A non-empty path also marks
                    // the document as an attachment, which selects the with-attachment request
                    // variant below.
                    requestProperty.FilePath = mnaDoc.SysFilePath;
                    requestProperty.BatchID = batchID;

                    if (mnaDoc.SysFilePath != "" && mnaDoc.SysFilePath != null)
                    {
                        isAttachmentTypeDoc = true;
                    }

                    // A null or empty batch ID clears isWithBatchId; the flag is passed to
                    // whichever request builder is chosen.
                    bool isWithBatchId = true;
                    if (string.IsNullOrEmpty(requestProperty.BatchID))
                    {
                        isWithBatchId = false;
                    }

                    // The workspace ID must be numeric. A FormatException here skips the inner
                    // catches, reaches the outer catch (Exception), and is wrapped into
                    // UnhandledException.
                    requestProperty.WorkspaceId = Int64.Parse((mnaDoc.Workspace as AbstractWorkspace).getWorkSpaceID());

                    // This sets the document's default permission. It is replaced entirely when a
                    // permissioned workspace group is supplied below.
                    documentCreate.Permission = CommunicatorUtility.CreateDocumentPermission(mnaDoc);
                    #region Collecting the GroupId
                    // A group counts only when its Value is non-blank. The Key becomes the grantee
                    // ID, and setting permissionDoc switches to the explicit grant below.
                    if (permissionedWorkspaceGroup.Value != null && permissionedWorkspaceGroup.Value.Trim() != string.Empty)
                    {
                        groupID = permissionedWorkspaceGroup.Key;
                        userID = permissionedWorkspaceGroup.Value;
                        permissionDoc = true;
                    }
                    #endregion

                    #region Permission
                    if (permissionDoc)
                    {
                        // drmSetting is resolved in three ways. With a non-empty permission list,
                        // DRM enabled and a MIME type valid for protection, it comes from
                        // GetPermission. With DRM enabled otherwise, it is DRM_NONE. With DRM
                        // disabled, it stays an empty string.
                        string drmSetting = string.Empty;
                        if (permissions != null && permissions.Count > 0 && (mnaDoc.Workspace as AbstractWorkspace).IsDRMEnabled && CommonUtilities.IsValidProtectionDocument(mnaDoc.MimeType, (mnaDoc.Workspace as AbstractWorkspace).IsIRMEnabled))
                        {
                            drmSetting = GetPermission(permissions);
                        }
                        else if ((mnaDoc.Workspace as AbstractWorkspace).IsDRMEnabled)
                        {
                            drmSetting = DRM_NONE;
                        }
                        // This builds a single grant for the workspace group with the PERMISSION
                        // constant and the resolved DRM value, and it overwrites the default
                        // permission set above.
                        GranteeInfo granteeInfo = new GranteeInfo();
                        granteeInfo.GranteeId = Convert.ToInt64(groupID);
                        granteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;

                        permissionInfo permissionInfo = new permissionInfo();
                        permissionInfo.GranteeInfo = granteeInfo;
                        permissionInfo.Permission = PERMISSION;
                        permissionInfo.Drm = drmSetting;

                        permission permission = new permission();
                        permission.PermissionInfo = new permissionInfo[1];
                        permission.PermissionInfo[0] = permissionInfo;

                        documentCreate.Permission = permission;

                        // The document is added to ListOfPDFDocCreated in three cases: an explicit
                        // group grant, a default permission with at least one entry, or a
                        // limited-publisher user or alert request. Otherwise it is not added.
                        ListOfPDFDocCreated.Add(mnaDoc);
                    }
                    else if (documentCreate.Permission != null && documentCreate.Permission.PermissionInfo != null && documentCreate.Permission.PermissionInfo.Length > 0)
                    {
                        ListOfPDFDocCreated.Add(mnaDoc);
                    }
                    else if ((mnaDoc.Workspace as AbstractWorkspace).IsUserLimitedPublisher() || postAlert)
                    {
                        ListOfPDFDocCreated.Add(mnaDoc);
                    }
                    #endregion

                    documentCreate.document = document;
                    DocumentCreateRequest.m_documentCreate = documentCreate;

                    documentDW serializedresponse = null;
                    // The complete request object is serialized to XML only after every field is
                    // set. The trimmed XML is what the request properties carry to the server.
                    string xml = ARCCommunicator.SerializeToXml(DocumentCreateRequest, typeof(DocumentCreateRequest));
                    requestProperty.Xml = xml.Trim();

                    //Document is to be created
                    try
                    {
                        // Documents with a file path use the attachment request; the rest use the
                        // plain create request. Both receive the batch flag.
                        if (isAttachmentTypeDoc)
                        {
                            request.createDocumentWithAttRequest(requestProperty, isWithBatchId);
                        }
                        else
                        {
                            request.createDocumentRequest(requestProperty, isWithBatchId);
                        }
                        // The call goes through the shared static communicator. A reply of another
                        // ARCResponse type casts to null on the next line, which leads to the
                        // failure branch below.
                        response = ARCCommunicator.m_communicator.Invoke(request);
                        documentCreateResByteArray = response as CreateDocumentResponse;
                    }
                    catch (DocumentCreateSlownessException createDocEx)
                    {
                        ILCException.HandleException(createDocEx);
                        string createDocRetryCountFromConfigValidationCheck = System.Configuration.ConfigurationManager.AppSettings["CreateDocAPIFailCheck_MaxCheckCount"];
                        int value = 0;
                        if (!string.IsNullOrEmpty(createDocRetryCountFromConfigValidationCheck))
                        {
                            int.TryParse(createDocRetryCountFromConfigValidationCheck, out value);
                        }
                        if (value <= 0)
                        {
                            value = 10; //Default retry count    
                        }

                        // in this case, we dont know the status of doc creation so force it to wait.

                        //just sleep and try again
                        for (int maxCheckCount = 0; maxCheckCount < value; maxCheckCount++)
                        {
                            // Each check waits 60 seconds before querying, so the first check runs
                            // a minute after the failure. With the default count, polling can take
                            // up to ten minutes.
                            Thread.Sleep(60000);    //wait for 60 seconds since document creation has failed, so to validate completion of API call with this sleep.
                            try
                            {
                                // Each check fetches the contents of the parent folder by
                                // workspace ID and parent ID, to look for a document the failed
                                // call may have created.
                                GetFolderEntityRequest getFolderEntityRequest = new GetFolderEntityRequest();
                                getFolderEntityRequest.getFolderEntityData(Int64.Parse((mnaDoc.Workspace as AbstractWorkspace).getWorkSpaceID()), Int64.Parse(mnaDoc.ParentID),
                                    "F", "F", "F", ConnectionParameters.GetClientId());
                                GetFolderEntityResponce getFolderEntityResponce = ARCCommunicator.m_communicator.Invoke(getFolderEntityRequest) as GetFolderEntityResponce;

                                if (getFolderEntityResponce != null && getFolderEntityResponce.m_getFolderEntityResponse != null &&
                                    getFolderEntityResponce.m_getFolderEntityResponse.contentList != null
                                    && getFolderEntityResponce.m_getFolderEntityResponse.contentList.documentList != null &&
                                    getFolderEntityResponce.m_getFolderEntityResponse.contentList.documentList.Length > 0)
                                {
                                    documentDW[] docList = getFolderEntityResponce.m_getFolderEntityResponse.contentList.documentList;

                                    for (int index = 0; index < docList.Length; index++)
                                    {
                                        documentDW docItem = docList[index];

                                        // A candidate needs a non-empty ID, must not match the
                                        // CurrentID of any child the parent already holds, and
                                        // must have a name starting with the sent name. For
                                        // example, with m_name "Report", both "Report.pdf" and
                                        // "Report (2).pdf" qualify. If Parent.Children is null, no
                                        // item qualifies.
                                        if (docItem != null && !string.IsNullOrEmpty(docItem.Id))
                                        {
                                            if (mnaDoc.Parent.Children != null
                                                && Array.Find(mnaDoc.Parent.Children, x => string.Compare(x.CurrentID, docItem.Id) == 0) == null
                                                && docItem.Name.StartsWith(document.m_name))
                                            {
                                                //Compare with first name and second name of the person.  
                                                bool isUSerNameVerified = true;
                                                // The creator check runs only when both first names
                                                // are present, and compares them ignoring case.
                                                // Missing names leave the candidate verified.
                                                if (docItem.CreatedBy != null && this.context != null
                                                    && this.context.User != null && !string.IsNullOrEmpty(docItem.CreatedBy.Firstname)
                                                    && !string.IsNullOrEmpty(this.context.User.FirstName))
                                                {
                                                    if ((string.Compare(docItem.CreatedBy.Firstname, this.context.User.FirstName, true)) == 0)
                                                    {
                                                        isUSerNameVerified = true;
                                                    }
                                                    else
                                                    {
                                                        isUSerNameVerified = false;
                                                    }

                                                    // Last names are compared, ignoring case, only when
                                                    // the first names matched and both last names are
                                                    // present.
                                                    if (isUSerNameVerified && !string.IsNullOrEmpty(docItem.CreatedBy.Secondname)
                                                   && !string.IsNullOrEmpty(this.context.User.LastName))
                                                    {
                                                        if (string.Compare(docItem.CreatedBy.Secondname, this.context.User.LastName, true) == 0)
                                                        {
                                                            isUSerNameVerified = true;
                                                        }
                                                        else
                                                        {
                                                            isUSerNameVerified = false;
                                                        }
                                                    }
                                                }

                                                // The first verified candidate in folder order is
                                                // taken, and the scan of this listing stops.
                                                if (isUSerNameVerified)
                                                {
                                                    serializedresponse = docItem;
                                                    break;
                                                }
                                            }

                                        }
                                    }
                                }

                            }
                            catch
                            { }
                            // Once a match is found, the remaining checks and sleeps are skipped.
                            if (serializedresponse != null)
                            {
                                break;
                            }

                        }

                        // A found document is turned into a create response with status code
                        // "201", so it follows the same status handling as a direct server reply.
                        // Id and OrderNumber must parse as Int64. A FormatException thrown inside
                        // this catch block reaches the outer catch (Exception). If no match is
                        // found, documentCreateResByteArray stays null and the failure branch
                        // runs.
                        if (serializedresponse != null)
                        {
                            response = new CreateDocumentResponse()
                            {
                                StatusCode = ILHttpStatusCode.OK,
                                documentCreateResponse = new Communicator.ARC.SerializedClass.SerializedResponseObject.DocumentCreateResponse()
                                {
                                    DocumentPartial = new Communicator.ARC.SerializedClass.CommonSerializeClass.DocumentPartial()
                                    {  //"documentCreateResponse":{"documentPartial":{"id":"100049337p","indexNumber":"000003.178","name":"123.pdf","orderNumber":"0","version":"20170006"},"status":{"code":"201","message":"The entities have been created"}}}
                                        id = Int64.Parse(serializedresponse.Id),
                                        indexNumber = serializedresponse.IndexNumber,
                                        name = serializedresponse.Name,
                                        orderNumber = Int64.Parse(serializedresponse.OrderNumber),
                                        version = serializedresponse.Version
                                    },
                                    Status = new Communicator.ARC.SerializedClass.CommonSerializeClass.status()
                                    {
                                        code = "201",
                                        message = "The entities have been created",
                                        m_errorId = string.Empty,
                                        m_subcode = string.Empty

                                    }
                                }
                            };
                            documentCreateResByteArray = response as CreateDocumentResponse;
                        }
                       
                    }
                    catch (FileAccessException fileEx)
                    {
                        ILCException.HandleException(fileEx, LogMessageType.Error);
                        // A file access error's own code is kept in errorId, which later takes
                        // precedence over the converted server code.
                        errorId = fileEx.ErrorCode;
                        errorReason = fileEx.Message;
                        documentCreateResByteArray = null;
                    }
                    catch (ILCBaseApplicationException ilcEx)
                    {
                        ILCException.HandleException(ilcEx, LogMessageType.Error);
                        // Session expiry is not recorded as a create failure. It is rethrown to
                        // the outer ILCBaseApplicationException handler, which stores it in
                        // UnhandledException and skips the status handling below.
                        if (ilcEx is SessionExpiredException)
                        {
                            throw ilcEx;
                        }
                        errorId = ilcEx.ErrorCode;
                        errorReason = ilcEx.Message;
                        documentCreateResByteArray = null;
                    }
                    catch (ThreadAbortException threadAbortException)
                    {
                        // The runtime raises ThreadAbortException again at the end of each catch
                        // block unless the abort is reset. The outer catch (Exception) therefore
                        // wraps it into UnhandledException, and the finally block still unbinds
                        // and signals Evt.
                        ILCException.HandleException(threadAbortException);

                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.Error);
                        errorReason = ex.Message;
                        documentCreateResByteArray = null;
                    }

                    // The create counts as failed when no typed response or document payload
                    // exists. A server failure status supplies the message, code and subcode.
                    // Otherwise the code is "400" with subcode "GEN_0000", and the message is a
                    // generic admin prompt when no exception message was captured.
                    if (documentCreateResByteArray == null || documentCreateResByteArray.documentCreateResponse == null)
                    {   
                        if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
                        {
                            errorReason = response.failureResponse.m_status.message;
                            code = response.failureResponse.m_status.code;
                            subCode = response.failureResponse.m_status.subcode;
                        }
                        else
                        {
                            if (errorReason == string.Empty)
                            {
                                errorReason = "Please contact the System Admin";
                            }
                            code = "400";
                            subCode = "GEN_0000";
                        }

                        syncCreateDoc.setStatus(SyncCommandStatus.FAILED);
                        syncCreateDoc.Progress = 100;
                        syncCreateDoc.ErrorReason = errorReason;

                        // A code taken from a caught exception is used as is. Otherwise the code
                        // and subcode are converted by ConvertWSBErrorCode.
                        if (string.IsNullOrEmpty(errorId))
                        {
                            syncCreateDoc.WSBErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(code, subCode, Common.Utilities.ErrorCodeDestination.Miobject);
                        }
                        else
                        {
                            syncCreateDoc.WSBErrorCode = errorId;
                        }


                        // docResponse receives the raw response, which is null when Invoke threw
                        // or nothing was found during polling.
                        docResponse = response;
                    }
                    else if (HttpStatusCodeParser.ResponseStatus(Int32.Parse(documentCreateResByteArray.documentCreateResponse.Status.code)) == Common.Utilities.ILHttpStatusCode.OK)
                    {
                        // On success the command is marked COMPLETED. The new index and name are
                        // taken from the sync command's document.
                        syncCreateDoc.setStatus(SyncCommandStatus.COMPLETED);
                        syncCreateDoc.Progress = 100;
                        syncCreateDoc.NewItemIndex = syncCreateDoc.Document.Indexer.Index;
                        syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;

                        /// copy the new ID to the object
                        syncCreateDoc.Document.CurrentID = documentCreateResByteArray.documentCreateResponse.DocumentPartial.id.ToString();
                        (syncCreateDoc.Document as MnADocument).Version = documentCreateResByteArray.documentCreateResponse.DocumentPartial.version;

                        // Group permissions are kept on this.groupPermission only when the
                        // document has at least one.
                        IGroupPermission[] gp = (syncCreateDoc.Document as IContent).GetGroupPermissions();
                        if (gp != null && gp.Length > 0)
                        {
                            this.groupPermission = gp;
                        }
                        syncCreateDoc.ErrorReason = documentCreateResByteArray.documentCreateResponse.Status.message;
                        // The success status code is converted into the WSB error code field
                        // alongside the server message.
                        syncCreateDoc.WSBErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(documentCreateResByteArray.documentCreateResponse.Status.code, documentCreateResByteArray.documentCreateResponse.Status.code, Common.Utilities.ErrorCodeDestination.Miobject);

                        // On success, the old index and name are set to the same values as the new
                        // ones.
                        syncCreateDoc.OldItemIndex = syncCreateDoc.Document.Indexer.Index;
                        syncCreateDoc.OldItemName = syncCreateDoc.Document.Name;

                        docResponse = documentCreateResByteArray;
                    }
                    else
                    {
                        // The server answered, but with a non-OK status. The command is marked
                        // FAILED with the server message, code and subcode.
                        syncCreateDoc.setStatus(SyncCommandStatus.FAILED);
                        syncCreateDoc.Progress = 100;

                        syncCreateDoc.ErrorReason = documentCreateResByteArray.documentCreateResponse.Status.message;
                        syncCreateDoc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(documentCreateResByteArray.documentCreateResponse.Status.code,
                            documentCreateResByteArray.documentCreateResponse.Status.m_subcode, Common.Utilities.ErrorCodeDestination.Miobject);

                        syncCreateDoc.OldItemIndex = syncCreateDoc.Document.Indexer.Index;
                        syncCreateDoc.OldItemName = syncCreateDoc.Document.Name;

                        docResponse = documentCreateResByteArray;
                    }

                    //// if createdoc fails then the groupPermission will be null
                    syncCreateDoc.EndDateTime = System.DateTime.Now;

                    // The result is persisted only when a current context exists. The command's
                    // fields are copied into a CreateDocumentField and saved under the workspace
                    // ID, the context user's name and the document ID.
                    if(Context.currentContext != null)
					{                    
                        Common.Utilities.CreateDocumentField createDocField = new Common.Utilities.CreateDocumentField();
                        createDocField.StartDateTime = syncCreateDoc.StartDateTime;
                        // AggregateStatus is cast to SyncCommandStatus for the saved record.
                        createDocField.Status = (SyncCommandStatus)syncCreateDoc.AggregateStatus;
                        createDocField.Progress = syncCreateDoc.Progress;
                        createDocField.ErrorReason = syncCreateDoc.ErrorReason;
                        createDocField.WSBErrorCode = syncCreateDoc.WSBErrorCode;
                        createDocField.NewItemIndex = syncCreateDoc.NewItemIndex;
                        createDocField.NewItemName = syncCreateDoc.NewItemName;
                        createDocField.OldItemIndex = syncCreateDoc.OldItemIndex;
                        createDocField.OldItemName = syncCreateDoc.OldItemName;
                        createDocField.EndDateTime = syncCreateDoc.EndDateTime;

                        Lanvivio.Platform.SyncManager.SynchronizationManager.Instance.SaveCreateDocumentCommand(createDocField, syncCreateDoc.Document.Workspace.getWorkSpaceID(), Context.currentContext.User.Name, syncCreateDoc.DocumentID.ToString());
                    }
                }
                catch (ILCBaseApplicationException ilcEx)
                {
                    // Application exceptions, including a rethrown session expiry, are stored as
                    // they are. The sync command then keeps the status it had when the exception
                    // was thrown.
                    ILCException.HandleException(ilcEx);
                    this.UnhandledException = ilcEx;
                }
                catch (Exception ex)
                {
                    // Any other exception is wrapped in a WSBCommunicationException, so
                    // UnhandledException always holds an application exception type.
                    ILCException.HandleException(ex);
                    WSBCommunicationException te = new WSBCommunicationException("Unexpected error occured.", ex);
                    this.UnhandledException = te;
                }
                finally
                {
                    // Runs on every exit from the try block, so the binding made at its start is
                    // released before any waiter is woken.
                    context.unbind();
                    // returnValue is set before Set, so a waiter woken by Evt reads it. On any
                    // exception it holds whatever response was reached, possibly null.
                    this.returnValue = response;
                    // Set is the final step. By the time a thread waiting on Evt wakes,
                    // returnValue and, where reached, docResponse and UnhandledException have
                    // already been assigned.
                    context.Evt.Set();
                }
            }
        }
        #endregion

      
    }
}
