/*
 * Builds a document-create request from a sync command's document, sends it through
 * m_communicator, and records the result on the command. Request building binds the context, may
 * convert the document to PDF, and fills name, order, effective date, custom fields, ownership,
 * privacy and permissions before serializing to XML. A create call that throws
 * DocumentCreateSlownessException triggers polling of the parent folder, and a matching new
 * document becomes a synthesized OK response. Status, progress and error codes are then set on the
 * command and, when a context exists, saved via SynchronizationManager. Session expiry is rethrown
 * to the caller; any other failure marks the command Failed.
 */
using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Web;
using System.Runtime.CompilerServices;

using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using Newtonsoft.Json.Linq;

using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Communicator.Ctx;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.AlternateService;
using Lanvivio.Platform.ObjectImpl.NotificationService;

using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.Arc.ObjectImpl;

using System.Threading;
using Unity;
using Unity.Injection;
using HighSpeedFileTransfer;
using System.IO.Compression;
using System.Xml;
using Polly;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform.Arc.CommunicationManager.SynchronizationService;
using Lanvivio.Communicator.ARC;
using System.Configuration;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator,FileTransferClient_Callback
    {
/// <summary>
/// The method returns nothing and works through side effects on syncCreateDocument. Callers read
/// Status, Progress, ErrorReason, WSBErrorCode and the document's new CurrentID from it afterwards.
/// measurePerformance only decides whether the request's TimeElapsed is copied back onto the
/// command.
/// </summary>
private void CreateDocumentImplemtation(SyncCreateDocumentCommand syncCreateDocument, Context context, bool measurePerformance = false)
        {
            // A null command makes the whole method a no-op: no status is set and nothing is
            // saved.
            if (syncCreateDocument != null)
            {
                KeyValuePair<string, string> PermissionedWorkspaceGroup = syncCreateDocument.PermissionedWorkspaceGroup;
                List<Permissions> lstPermissions = syncCreateDocument.Permissions;
                string batchID = syncCreateDocument.BatchID;
                bool convertOfficeDocsToPDF = syncCreateDocument.ConvertOfficeDocsToPDF;
                bool convertImagesToPDF = syncCreateDocument.ConvertImagesToPDF;
                bool sendAlertForPermissioning = syncCreateDocument.SendAlertForPermissioning;
                // These are filled by whichever catch or failure branch runs, then combined into
                // WSBErrorCode further down. An errorCode taken from an exception takes precedence
                // over the httpStatus/subcode pair.
                string errorMessage = string.Empty;
                string httpStatus = string.Empty;
                string errorCode = string.Empty;
                string subcode = string.Empty;


                // Declared outside the inner try so the failure branch can still read
                // failureResponse from a server reply, and so the slowness recovery can replace it
                // with a synthesized response.
                ARCResponse arcResponse = null;
                Response.CreateDocumentResponse response = null;
                try
                {
                    // A null context is accepted, but then the outcome is not saved through
                    // SynchronizationManager at the end.
                    if (context != null)
                        context.bind();

                    // The start time and InProgress status are set before any request building, so
                    // a later failure still leaves a start time next to the Failed status.
                    syncCreateDocument.StartDateTime = DateTime.Now;
                    syncCreateDocument.setStatus(SyncCommandStatus.InProgress);
                    AbstractDocument document = syncCreateDocument.Document;
                    bool permission = false;
                    string granteeId = string.Empty;
                    string granteeType = string.Empty;

                    bool attachmentExist = false;

                    RequestProperty rProperty = new RequestProperty();

                    CreateDocumentRequest request = new CreateDocumentRequest();
                    SerializedRequestObject.DocumentCreateRequest documentReq = new SerializedRequestObject.DocumentCreateRequest();
                    SerializedRequestObject.documentCreate docCreate = new SerializedRequestObject.documentCreate();
                    CommonSerializeClass.document doc = new CommonSerializeClass.document();
                    if (convertOfficeDocsToPDF || convertImagesToPDF)
                    {
                        // From here on the local document refers to whatever the workspace
                        // returns. Lines that read syncCreateDocument.Document use the command's
                        // own object instead.
                        document = document.Workspace.ConvertDocumentToPDF(document, convertOfficeDocsToPDF, convertImagesToPDF);
                    }

                    MnADocument arcDocument = document as MnADocument;
                    if (arcDocument != null && sendAlert)
                    {
                        arcDocument.Alert = true;
                    }                    

                    CommonSerializeClass.destination destination = new CommonSerializeClass.destination();
                    CommonSerializeClass.entityId.entityId entityId = new CommonSerializeClass.entityId.entityId();

                    entityId.Type = EntityType.Folder;
                    entityId.Id = arcDocument.ParentID;
                    destination.m_entityId = entityId;


                    doc.m_indexNumber = arcDocument.Indexer.Index;
                    // Placeholders keep their full name; any other document loses only its last
                    // extension, e.g. "Report.final.docx" becomes "Report.final". This stripped
                    // name is also the prefix the slowness recovery matches against.
                    if (arcDocument.DisplayType.Trim() == TypeCollection.PLACEHOLDER_TYPE)
                        doc.m_name = arcDocument.Name;
                    else
                        doc.m_name = Path.GetFileNameWithoutExtension(arcDocument.Name);
                    doc.m_parentId = arcDocument.ParentID;
                    // The order number is sent only when concurrent uploads are disabled;
                    // otherwise m_orderNumber stays unset.
                    if(!enableConcurrentDocUploads)
                        doc.m_orderNumber = arcDocument.getOrderNumber().ToString();
                    doc.m_mimeType = arcDocument.MimeType;
                    // An effective date is sent only when the workspace enables the feature and
                    // the document has a date. The DateTime goes through
                    // ConvertDateTimeToJavaMiliSecond and is sent as that number's string form.
                    if (((ArcWorkspace)arcDocument.Workspace).EffectiveDateEnabled)
                    {
                        if (arcDocument.EffectiveDate != null)
                        {
                            Response.CommonSerializeClass.effectiveDate effectiveDateField = new Response.CommonSerializeClass.effectiveDate();
                            effectiveDateField.Milliseconds = Convert.ToString(effectiveDateField.ConvertDateTimeToJavaMiliSecond((DateTime)arcDocument.EffectiveDate));
                            doc.m_effectiveDate = effectiveDateField;
                        }
                    }
                    doc.m_note = arcDocument.Note;
                    // Flags in the serialized request are strings "T" or "F"; IsPrivate below uses
                    // the same convention.
                    doc.m_noteRequired = arcDocument.NoteRequired ? "T" : "F";
                    doc.m_updateReason = arcDocument.UpdateReason;

                    // Only custom fields reported as updated are sent. The array is sized to the
                    // dictionary count and filled in enumeration order, so two entries become
                    // fields[0] and fields[1]. A null or empty dictionary leaves CustomFields
                    // null.
                    Dictionary<string, string> dictionary = arcDocument.getUpdatedCustomFields();
                    if (dictionary != null && dictionary.Count > 0)
                    {
                        doc.CustomFields = new Response.SerializedResponseObject.CustomFields();
                        doc.CustomFields.fields = new Response.SerializedResponseObject.Field[dictionary.Count];
                        int i = 0;
                        foreach (KeyValuePair<string, string> kvp in dictionary)
                        {
                            doc.CustomFields.fields[i] = new Response.SerializedResponseObject.Field();
                            doc.CustomFields.fields[i].Id = kvp.Key;
                            doc.CustomFields.fields[i].FieldValue = kvp.Value;
                            i++;
                        }
                    }

                    // Ownership is attached only when the workspace enables it, the type is not
                    // None and at least one owner is set. The type string follows the owners:
                    // group only gives GROUP, user only gives USER. With both, the user branch
                    // runs second and sets GROUPUSER.
                    if ((arcDocument.Workspace).WorkspaceSettings.DocumentOwnershipEnabled && arcDocument.OwnershipType != DocumentOwnershipType.None)
                    {
                        if (arcDocument.OwningGroup != null || arcDocument.OwningUser != null)
                        {
                            doc.Ownership = new Response.SerializedResponseObject.Ownership();
                            if (arcDocument.OwningGroup != null)
                            {
                                doc.Ownership.OwnershipType = "GROUP";
                                doc.Ownership.OwnershipGroup = new Response.SerializedResponseObject.OwnershipGroup();
                                doc.Ownership.OwnershipGroup.GroupId = arcDocument.OwningGroup.CurrentID;
                                doc.Ownership.OwnershipGroup.GroupName = arcDocument.OwningGroup.GroupDetails.GroupName;
                                doc.Ownership.OwnershipGroup.GroupType = arcDocument.OwningGroup.GroupDetails.GroupType.ToString();
                            }
                            if (arcDocument.OwningUser != null)
                            {
                                doc.Ownership.OwnershipType = "USER";
                                if (arcDocument.OwningGroup != null)
                                {
                                    doc.Ownership.OwnershipType = "GROUPUSER";
                                }
                                doc.Ownership.OwnershipUser = new Response.SerializedResponseObject.OwnershipUser();
                                doc.Ownership.OwnershipUser.Id = arcDocument.OwningUser.CurrentId;
                                doc.Ownership.OwnershipUser.EmailId = arcDocument.OwningUser.UserDetails.EmailId;
                                doc.Ownership.OwnershipUser.FirstName = arcDocument.OwningUser.UserDetails.FirstName;
                                doc.Ownership.OwnershipUser.LastName = arcDocument.OwningUser.UserDetails.LastName;
                                doc.Ownership.OwnershipUser.Organization = arcDocument.OwningUser.UserDetails.Organization;
                                ((AbstractWorkspaceUser)arcDocument.OwningUser).getUserId();
                                doc.Ownership.OwnershipUser.UserId = ((AbstractWorkspaceUser)arcDocument.OwningUser).UserID;

                            }
                        }
                    }


                    if (arcDocument.IsPrivate)
                    {
                        doc.m_isPrivate = "T";
                    }
                    else
                    {
                        doc.m_isPrivate = "F";
                    }
                    // A non-empty SysFilePath marks the request as carrying an attachment, which
                    // selects createDocumentWithAttRequest below; an empty path sends metadata
                    // only.
                    rProperty.FilePath = arcDocument.SysFilePath;
                    rProperty.BatchID = batchID;
                    if (!string.IsNullOrEmpty(arcDocument.SysFilePath))
                    {
                        attachmentExist = true;
                    }


                    // permissionExisted depends only on whether a batch id was supplied: a null or
                    // empty BatchID passes false to the request builders.
                    bool permissionExisted = true;
                    if (string.IsNullOrEmpty(rProperty.BatchID))
                    {
                        permissionExisted = false;
                    }

                    // Int64.Parse throws on a non-numeric workspace id. That exception reaches the
                    // outer catch and marks the command failed before any request is sent.
                    rProperty.WorkspaceId = Int64.Parse(arcDocument.Workspace.getWorkSpaceID());
                    // Permissions start from the document itself and are replaced below when a
                    // permissioned workspace group is supplied.
                    docCreate.Permission = CommunicatorUtility.CreateDocumentPermission(arcDocument);

                    // The group counts only when its Value is non-blank; Key holds the grantee id.
                    // A default KeyValuePair has a null Value, so no group is applied.
                    if (PermissionedWorkspaceGroup.Value != null && PermissionedWorkspaceGroup.Value.Trim() != string.Empty)
                    {
                        granteeId = PermissionedWorkspaceGroup.Key;
                        granteeType = PermissionedWorkspaceGroup.Value;
                        permission = true;
                    }

                    if (permission)
                    {
                        // The DRM text comes from GetPermission only when permissions were passed,
                        // DRM is on and the mime type is a valid protection document. DRM on
                        // without those gives DRM_NONE, and DRM off leaves it empty.
                        string drm = string.Empty;
                        if (lstPermissions != null && lstPermissions.Count > 0 && arcDocument.Workspace.IsDRMEnabled && CommonUtilities.IsValidProtectionDocument(arcDocument.MimeType, arcDocument.Workspace.IsIRMEnabled))
                        {
                            drm = GetPermission(lstPermissions);
                        }
                        else if (arcDocument.Workspace.IsDRMEnabled)
                        {
                            drm = DRM_NONE;
                        }

                        Response.CommonSerializeClass.GranteeInfo gInfo = new Response.CommonSerializeClass.GranteeInfo();
                        // Convert.ToInt64 throws on a non-numeric Key, and the outer catch turns
                        // that into a Failed status.
                        gInfo.GranteeId = Convert.ToInt64(granteeId);
                        gInfo.GranteeType = GRANTEETYPE_WORKSPACE;

                        Response.CommonSerializeClass.permissionInfo permissionInfo = new Response.CommonSerializeClass.permissionInfo();
                        permissionInfo.GranteeInfo = gInfo;
                        permissionInfo.Permission = PERMISSION;
                        permissionInfo.Drm = drm;

                        Response.CommonSerializeClass.permission permission1 = new Response.CommonSerializeClass.permission();
                        permission1.PermissionInfo = new Response.CommonSerializeClass.permissionInfo[1];
                        permission1.PermissionInfo[0] = permissionInfo;
                        docCreate.Permission = permission1;
                        // The document joins ListOfPDFDocUpdOrCreated when it has group
                        // permissions, document-level permission entries, a limited-publisher
                        // workspace or an alert-for-permissioning request. A document matching
                        // none of these is not added.
                        ListOfPDFDocUpdOrCreated.Add((MnADocument)document);
                    }
                    else if (docCreate.Permission != null && docCreate.Permission.PermissionInfo != null && docCreate.Permission.PermissionInfo.Length > 0)
                    {
                        ListOfPDFDocUpdOrCreated.Add((MnADocument)document);
                    }
                    else if (arcDocument.Workspace.IsUserLimitedPublisher() || sendAlertForPermissioning)
                    {
                        ListOfPDFDocUpdOrCreated.Add((MnADocument)document);
                    }
                    
                    docCreate.document = doc;
                    documentReq.m_documentCreate = docCreate;
                    // The request builders below read rProperty, so its Xml, FilePath, BatchID and
                    // WorkspaceId must all be set before this point.
                    string strXml = SerializeToXml(documentReq, typeof(SerializedRequestObject.DocumentCreateRequest));
                    rProperty.Xml = strXml.Trim();
                    Response.SerializedResponseObject.documentDW realItem = null;
                    try
                    {
                        if (attachmentExist)
                        {
                            request.createDocumentWithAttRequest(rProperty, permissionExisted);
                        }
                        else
                        {
                            request.createDocumentRequest(rProperty, permissionExisted);
                        }
                        // MeasurePerformance is set after the builder call and before Invoke.
                        // TimeElapsed is copied back only when measuring.
                        request.MeasurePerformance = measurePerformance;
                        arcResponse = (ARCResponse)m_communicator.Invoke(request);
                        if (measurePerformance)
                        {
                            syncCreateDocument.TimeElapsed = request.TimeElapsed;
                        }
                        // The as-cast yields null if a different ARCResponse type comes back. The
                        // check after the catches treats that as a failure and reads
                        // failureResponse instead.
                        response = arcResponse as Response.CreateDocumentResponse;
                    }
                    catch (DocumentCreateSlownessException e)
                    {
                        // A slow create may still have succeeded on the server. The exception is
                        // logged, and the parent folder is then polled for a new document matching
                        // the one sent.
                        ILCException.HandleException(e);

                        // The poll count comes from app settings. A missing, non-numeric, zero or
                        // negative value falls back to 10, e.g. "3" gives three checks and "abc"
                        // gives ten.
                        string maxCheckCount = ConfigurationManager.AppSettings["CreateDocAPIFailCheck_MaxCheckCount"];
                        int checkCount = 0;
                        if (!string.IsNullOrEmpty(maxCheckCount))
                        {
                            Int32.TryParse(maxCheckCount, out checkCount);
                        }
                        if (checkCount <= 0)
                        {
                            checkCount = 10;// default count
                        }


                        for (int i = 0; i < checkCount; i++)
                        {
                            // Each attempt sleeps a full minute first, so the default ten attempts
                            // can block this thread for about ten minutes.
                            Thread.Sleep(60000);
                            try
                            {
                                GetFolderEntityRequest getFolderEntityRequest = new GetFolderEntityRequest();
                                getFolderEntityRequest.getFolderEntityData(Int64.Parse(arcDocument.Workspace.getWorkSpaceID()), Int64.Parse(arcDocument.ParentID), "F", "F", "F", ConnectionParameters.GetClientId());
                                var res = ((ARCResponse)m_communicator.Invoke(getFolderEntityRequest)) as GetFolderEntityResponce;
                                // Each level from the response down to documentList is
                                // null-checked, so an incomplete listing just means no match this
                                // round.
                                if (res != null && res.m_getFolderEntityResponse != null && res.m_getFolderEntityResponse.contentList != null && res.m_getFolderEntityResponse.contentList.documentList != null && res.m_getFolderEntityResponse.contentList.documentList.Length > 0)
                                {
                                    foreach (var docItem in res.m_getFolderEntityResponse.contentList.documentList)
                                    {
                                        if (docItem != null && !string.IsNullOrEmpty(docItem.Id))
                                        {
                                            // A listed document is a candidate only if no child
                                            // already known under the local parent has its id. If
                                            // Parent.Children is null, no candidate passes.
                                            if (arcDocument.Parent.Children != null && (Array.Find(arcDocument.Parent.Children, (x) => string.Compare(x.CurrentID, docItem.Id) == 0)) == null)
                                            {
                                                // Matching is by prefix against the extension-less
                                                // name, so "Report" matches "Report.pdf" and also
                                                // "Report 2". The first candidate that passes every
                                                // check is taken.
                                                if (docItem.Name.StartsWith(doc.m_name))
                                                {
                                                    // The creator check defaults to a match and is only
                                                    // tested when both creator and context user have
                                                    // first names. First names compare
                                                    // case-insensitively, and last names only when the
                                                    // first names match and both are present. "ann"
                                                    // against "Ann" with a missing last name still
                                                    // counts as the same user.
                                                    bool IsSameUserCreatedDoc = true;
                                                    if (docItem.CreatedBy != null && context != null && context.User != null && !string.IsNullOrEmpty(docItem.CreatedBy.Firstname) && !string.IsNullOrEmpty(context.User.FirstName))
                                                    {
                                                        if (string.Compare(docItem.CreatedBy.Firstname, context.User.FirstName, true) == 0)
                                                        {
                                                            IsSameUserCreatedDoc = true;
                                                        }
                                                        else
                                                        {
                                                            IsSameUserCreatedDoc = false;
                                                        }
                                                        if (IsSameUserCreatedDoc == true)
                                                        {
                                                            if (!string.IsNullOrEmpty(docItem.CreatedBy.Secondname) && !string.IsNullOrEmpty(context.User.LastName))
                                                            {
                                                                if (string.Compare(docItem.CreatedBy.Secondname, context.User.LastName, true) == 0)
                                                                {
                                                                    IsSameUserCreatedDoc = true;
                                                                }
                                                                else
                                                                {
                                                                    IsSameUserCreatedDoc = false;
                                                                }
                                                            }
                                                        }

                                                    }

                                                    if (IsSameUserCreatedDoc)
                                                    {
                                                        realItem = docItem;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                // The doc is not yet uploaded lets try again in next one minute
                            }

                            // The inner break only ends the foreach, so this break leaves the
                            // polling loop once a document is found.
                            if (realItem != null)
                            {
                                break;
                            }
                        }
                        // we got the doc 
                        if (realItem != null)
                        {
                            // A found document is wrapped in a synthesized response with code
                            // "201" so the normal success path handles it. Id and OrderNumber go
                            // through Int64.Parse, so a non-numeric value throws into the outer
                            // catch. With no match after all attempts, response stays null and the
                            // failure branch reports it.
                            arcResponse = new Response.CreateDocumentResponse()
                            {
                                StatusCode = ILHttpStatusCode.OK,
                                documentCreateResponse = new Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.DocumentCreateResponse()
                                {
                                    DocumentPartial = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.DocumentPartial() { id = Int64.Parse(realItem.Id), indexNumber = realItem.IndexNumber, name = realItem.Name, orderNumber = Int64.Parse(realItem.OrderNumber), version = realItem.Version },
                                    Status = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.status()
                                    {
                                        code = "201",
                                        message = "The entities have been created",
                                        m_errorId = string.Empty,
                                        m_subcode = string.Empty
                                    }
                                }
                            };

                            response = arcResponse as Response.CreateDocumentResponse;
                        }
 
                    }
                    catch (Common.Utilities.WSBException.CustomException.FileAccessException e)
                    {
                        // File access failures keep their own ErrorCode. The failure branch runs
                        // next with response null, and that errorCode then replaces the generic
                        // WSBErrorCode set here.
                        ILCException.HandleException(e, LogMessageType.Error);

                        errorCode = e.ErrorCode;
                        errorMessage = e.Message;
                        syncCreateDocument.setStatus(SyncCommandStatus.Failed);
                        syncCreateDocument.Progress = 100;
                        syncCreateDocument.ErrorReason = errorMessage;
                        syncCreateDocument.Message = errorMessage;
                        syncCreateDocument.EndDateTime = DateTime.Now;

                        syncCreateDocument.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("400", "GEN_0000", ErrorCodeDestination.ConnectorImpl);
                        response = null;
                    }
                    catch (ILCBaseApplicationException e)
                    {
                        ILCException.HandleException(e, LogMessageType.Error);
                        // Session expiry is logged and rethrown instead of becoming a Failed
                        // status; the outer catch rethrows it again to the caller.
                        if (e is SessionExpiredException)
                        {
                            throw e;
                        }

                        errorCode = e.ErrorCode;
                        errorMessage = e.Message;
                        syncCreateDocument.setStatus(SyncCommandStatus.Failed);
                        syncCreateDocument.Progress = 100;
                        syncCreateDocument.ErrorReason = errorMessage;
                        syncCreateDocument.Message = errorMessage;
                        syncCreateDocument.EndDateTime = DateTime.Now;

                        syncCreateDocument.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("400", "GEN_0000", ErrorCodeDestination.ConnectorImpl);
                        response = null;
                    }
                    catch (Exception e)
                    {
                        // This handler leaves errorCode empty, so the failure branch below derives
                        // WSBErrorCode from httpStatus "400" and subcode "GEN_0000".
                        ILCException.HandleException(e, LogMessageType.Error);

                        errorMessage = e.Message;
                        syncCreateDocument.setStatus(SyncCommandStatus.Failed);
                        syncCreateDocument.Progress = 100;
                        syncCreateDocument.ErrorReason = errorMessage;
                        syncCreateDocument.Message = errorMessage;
                        syncCreateDocument.EndDateTime = DateTime.Now;

                        syncCreateDocument.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("400", "GEN_0000", ErrorCodeDestination.ConnectorImpl);
                        response = null;
                    }
                    // Reached when the call threw, returned a non-create response, or recovery
                    // found nothing. Server status text and codes are used when failureResponse
                    // exists; otherwise an exception message is kept, or the admin message is
                    // used, with "400" and "GEN_0000".
                    if (response == null || response.documentCreateResponse == null)
                    {
                        if (arcResponse != null && arcResponse.failureResponse != null && arcResponse.failureResponse.m_status != null)
                        {
                            errorMessage = arcResponse.failureResponse.m_status.message;
                            httpStatus = arcResponse.failureResponse.m_status.code;
                            subcode = arcResponse.failureResponse.m_status.subcode;
                        }
                        else
                        {
                            if (errorMessage == string.Empty)
                            {
                                errorMessage = "Please contact the System Admin";
                            }
                            httpStatus = "400";
                            subcode = "GEN_0000";
                        }

                        syncCreateDocument.setStatus(SyncCommandStatus.Failed);
                        syncCreateDocument.Progress = 100;
                        syncCreateDocument.ErrorReason = errorMessage;
                        syncCreateDocument.Message = errorMessage;
                        syncCreateDocument.EndDateTime = DateTime.Now;

                        // An errorCode from an exception wins over the code derived from
                        // httpStatus and subcode.
                        if (string.IsNullOrEmpty(errorCode))
                        {
                            syncCreateDocument.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(httpStatus, subcode, ErrorCodeDestination.ConnectorImpl);
                        }
                        else
                        {
                            syncCreateDocument.WSBErrorCode = errorCode;
                        }

                        response = (arcResponse as Response.CreateDocumentResponse);
                    }
                    else if (HttpStatusCodeParser.ResponseStatus(Int32.Parse(response.documentCreateResponse.Status.code)) == ILHttpStatusCode.OK)
                    {
                        // Status.code passes through Int32.Parse and must map to OK, which "201"
                        // from the recovery path does. The server id and version are written to
                        // the command's document, and the New and Old item fields record the same
                        // index and name.
                        syncCreateDocument.setStatus(SyncCommandStatus.Completed);
                        syncCreateDocument.Progress = 100;
                        syncCreateDocument.NewItemIndex = syncCreateDocument.Document.Indexer.Index;
                        syncCreateDocument.NewItemName = syncCreateDocument.Document.Name;
                        syncCreateDocument.Document.CurrentID = response.documentCreateResponse.DocumentPartial.id.ToString();
                        (syncCreateDocument.Document as MnADocument).Version = response.documentCreateResponse.DocumentPartial.version;
                        syncCreateDocument.ErrorReason = response.documentCreateResponse.Status.message;
                        // Here the status code is passed as both arguments, while the non-OK
                        // branch below passes the subcode as the second.
                        syncCreateDocument.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.documentCreateResponse.Status.code, response.documentCreateResponse.Status.code, ErrorCodeDestination.ConnectorImpl);
                        syncCreateDocument.OldItemIndex = syncCreateDocument.Document.Indexer.Index;
                        syncCreateDocument.OldItemName = syncCreateDocument.Document.Name;
                        syncCreateDocument.EndDateTime = DateTime.Now;
                        
                        response = (arcResponse as Response.CreateDocumentResponse);
                    }
                    else
                    {
                        // A well-formed create response with a non-OK code: the server's message
                        // and its code and subcode become the error.
                        syncCreateDocument.setStatus(SyncCommandStatus.Failed);
                        syncCreateDocument.Progress = 100;
                        syncCreateDocument.ErrorReason = response.documentCreateResponse.Status.message;
                        syncCreateDocument.Message = response.documentCreateResponse.Status.message;
                        syncCreateDocument.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.documentCreateResponse.Status.code, response.documentCreateResponse.Status.m_subcode, ErrorCodeDestination.ConnectorImpl);
                        syncCreateDocument.OldItemIndex = syncCreateDocument.Document.Indexer.Index;
                        syncCreateDocument.OldItemName = syncCreateDocument.Document.Name;
                        syncCreateDocument.EndDateTime = DateTime.Now;
                        
                        response = (arcResponse as Response.CreateDocumentResponse);
                    }

                    // The result is saved only when a context exists.
                    if (context != null)
                    {
                        // The record is built after the status is settled, and its Status comes
                        // from AggregateStatus. An exception that reaches the outer catch skips
                        // this save, because those handlers only update the command.
                        CreateDocumentField createDocumentField = new CreateDocumentField();
                        createDocumentField.StartDateTime = syncCreateDocument.StartDateTime;
                        createDocumentField.Status = (SyncCommandStatus)syncCreateDocument.AggregateStatus;
                        createDocumentField.Progress = syncCreateDocument.Progress;
                        createDocumentField.ErrorReason = syncCreateDocument.ErrorReason;
                        createDocumentField.WSBErrorCode = syncCreateDocument.WSBErrorCode;
                        createDocumentField.NewItemIndex = syncCreateDocument.NewItemIndex;
                        createDocumentField.NewItemName = syncCreateDocument.NewItemName;
                        createDocumentField.OldItemIndex = syncCreateDocument.OldItemIndex;
                        createDocumentField.OldItemName = syncCreateDocument.OldItemName;
                        createDocumentField.EndDateTime = syncCreateDocument.EndDateTime;
                        // The record is keyed by workspace id, the context user's Name and the
                        // command's DocumentID.
                        SynchronizationManager.Instance.SaveCreateDocumentCommand(createDocumentField, syncCreateDocument.Document.Workspace.getWorkSpaceID(), context.User.Name, syncCreateDocument.DocumentID.ToString());
                    }
                   
                }
                catch (ILCBaseApplicationException e)
                {
                    // Covers failures outside the create call itself, such as PDF conversion, id
                    // parsing or building the recovery response. Session expiry is rethrown;
                    // anything else marks the command Failed without saving it.
                    ILCException.HandleException(e);
                    if (e is SessionExpiredException)
                    {
                        throw e;
                    }

                    errorCode = e.ErrorCode;
                    errorMessage = e.Message;
                    syncCreateDocument.setStatus(SyncCommandStatus.Failed);
                    syncCreateDocument.Progress = 100;
                    syncCreateDocument.ErrorReason = errorMessage;
                    syncCreateDocument.Message = errorMessage;
                    syncCreateDocument.EndDateTime = DateTime.Now;

                    syncCreateDocument.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("400", "GEN_0000", ErrorCodeDestination.ConnectorImpl);
                    response = null;
                }
                catch (Exception e)
                {
                    // Any other exception becomes a Failed status with the generic
                    // "400"/"GEN_0000" code, and nothing is rethrown.
                    ILCException.HandleException(e);

                    errorMessage = e.Message;
                    syncCreateDocument.setStatus(SyncCommandStatus.Failed);
                    syncCreateDocument.Progress = 100;
                    syncCreateDocument.ErrorReason = errorMessage;
                    syncCreateDocument.Message = errorMessage;
                    syncCreateDocument.EndDateTime = DateTime.Now;

                    syncCreateDocument.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("400", "GEN_0000", ErrorCodeDestination.ConnectorImpl);
                }
            }
        }
    }


}
