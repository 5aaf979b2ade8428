/*
 * Copies an existing server document into a new document described by a sync create command, and
 * records the outcome on that command. CopyDocumentCall stores the current thread and binds the
 * context. It then fills a one-entry DocumentCopyRequest from the target MnADocument, serializes
 * it to XML and sends it through the shared ARCCommunicator.m_communicator. The response leads to
 * one of three outcomes: a failure with no copy payload, a success whose status is HTTP OK, or any
 * other status. Each outcome sets the command's status, progress, error fields and docResponse,
 * and a summary is saved when a current context exists. The finally block unbinds the context,
 * stores the raw response in returnValue and then sets context.Evt, so a caller waiting on that
 * event sees the results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Threading;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Newtonsoft.Json;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        private partial class CreateDocument
        {
            public void CopyDocumentCall(Object objt, AbstractDocument referenceDocument)
            {
                // The thread running this call is kept in the createDocumentThread field of
                // CreateDocument; this method only writes to it.
                createDocumentThread = Thread.CurrentThread;
                // objt must be a CreateDocCallParam. For any other type the as-cast gives null,
                // and the next line throws before the try is entered, so neither the finally nor
                // the event signal runs.
                CreateDocCallParam parameters = objt as CreateDocCallParam;
                Lanvivio.Platform.SyncManager.SyncCreateDocumentCommand syncCreateDoc = parameters.syncCreateDoc;
                var permissionedWorkspaceGroup = parameters.permissionedWorkspaceGroup;
                var permissions = parameters.permissions;
                string batchID = parameters.batchID;
                bool convertOfficeDocsToPDF = parameters.convertOfficeDocsToPDF;
                bool convertImagesToPDF = parameters.convertImagesToPDF;
                bool sendAlertForPermissioning = syncCreateDoc.SendAlertForPermissioning;
                // These four start empty. Later steps test errorMessage and errorCode for
                // emptiness to choose between an exception's details and the default or
                // server-supplied codes.
                string errorMessage = string.Empty;
                string code = string.Empty;
                string subCode = string.Empty;
                string errorCode = string.Empty;

                // request is the XML body that gets serialized, while copyDocumentRequest is the
                // object handed to the communicator. copyResponse keeps the raw reply, and
                // copyDocResponse keeps the same reply as a CopyDocumentResponse.
                Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentCopyRequest request = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentCopyRequest();
                Lanvivio.Platform.Arc.CommunicationManager.Request.CopyDocumentRequest copyDocumentRequest = new Lanvivio.Platform.Arc.CommunicationManager.Request.CopyDocumentRequest();
                Lanvivio.Platform.Arc.CommunicationManager.Response.CopyDocumentResponse copyDocResponse = null;
                ARCResponse copyResponse = null;
                try
                {
                    // Binding happens inside the try, and the matching unbind is in the finally,
                    // so every path through the method releases the context.
                    context.bind();
                    // The start time and InProgress status are set before any request is built.
                    // This means even a failure during building leaves a started command.
                    syncCreateDoc.StartDateTime = DateTime.Now;
                    syncCreateDoc.setStatus(SyncCommandStatus.InProgress);

                    // document is used below without a null check, so the command's Document must
                    // be an MnADocument.
                    MnADocument document = (object)syncCreateDoc.Document as MnADocument;
                    // A one-element array means each call copies exactly one document.
                    request.m_documentsCopy = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.documentCreate[1];
                    RequestProperty reqestProperty = new RequestProperty();
                    // long.Parse throws on a workspace id that is not numeric. The outer catch
                    // (Exception) then turns that into a WSBCommunicationException on
                    // UnhandledException.
                    reqestProperty.WorkspaceId = long.Parse(syncCreateDoc.Document.Workspace.getWorkSpaceID());
                    copyDocumentRequest.SourceWorkspaceId = syncCreateDoc.Document.Workspace.getWorkSpaceID();
                    copyDocumentRequest.SyncCopy = true;
                    request.m_documentsCopy[0] = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.documentCreate();
                    Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.documentCreate documentCreate = request.m_documentsCopy[0];
                    Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document requestDocument = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document();
                    // The copy's source is the reference document's current id. All remaining
                    // fields below describe the new document.
                    documentCreate.SourceDocumentId = referenceDocument.CurrentID;
                    Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.destination destination = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.destination()
                    {
                        m_entityId = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId()
                        {
                            Type = EntityType.DOCUMENTFOLDER,
                            Id = document.ParentID
                        }
                    };

                    requestDocument.m_indexNumber = document.Indexer.Index;
                    // Only the name without its extension is sent, so "Report.pdf" goes out as
                    // "Report".
                    requestDocument.m_name = Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(document.Name);
                    requestDocument.m_parentId = document.ParentID;
                    requestDocument.m_orderNumber = document.getOrderNumber().ToString();
                    requestDocument.m_mimeType = document.MimeType;
                    // The cast requires an ArcWorkspace. An effective date is sent only when the
                    // workspace enables it and the document has one; otherwise m_effectiveDate
                    // stays unset.
                    if (((ArcWorkspace)document.Workspace).EffectiveDateEnabled)
                    {
                        if (document.EffectiveDate != null)
                        {
                            Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.effectiveDate m_effectiveDate = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.effectiveDate();
                            // The date is sent as a string holding the Java-style millisecond
                            // value produced by ConvertDateTimeToJavaMiliSecond.
                            m_effectiveDate.Milliseconds = Convert.ToString(m_effectiveDate.ConvertDateTimeToJavaMiliSecond(document.EffectiveDate.Value));
                            requestDocument.m_effectiveDate = m_effectiveDate;
                        } 
                    }
                    requestDocument.m_note = document.Note;
                    // Booleans travel as "T" or "F" strings, as m_isPrivate does below.
                    requestDocument.m_noteRequired = document.NoteRequired ? "T" : "F";
                    requestDocument.m_updateReason = document.UpdateReason;
                    // Only the custom fields reported as updated are sent. A null or empty
                    // dictionary leaves CustomFields unset.
                    Dictionary<string, string> updatedCustomFields = document.getUpdatedCustomFields();
                    if (updatedCustomFields != null && updatedCustomFields.Count > 0)
                    {
                        requestDocument.CustomFields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields();
                        requestDocument.CustomFields.fields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field[updatedCustomFields.Count];
                        // count walks the array in dictionary order. For two entries, the first
                        // fills fields[0] and the second fills fields[1], and the array size
                        // equals the entry count.
                        int count = 0;
                        foreach (KeyValuePair<string, string> customField in updatedCustomFields)
                        {
                            requestDocument.CustomFields.fields[count] = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field();
                            requestDocument.CustomFields.fields[count].Id = customField.Key;
                            requestDocument.CustomFields.fields[count].FieldValue = customField.Value;
                            count++;
                        }
                    }

                    // Ownership is sent only when the workspace settings enable document ownership
                    // and the document's ownership type is not None.
                    if (document.Workspace != null && document.Workspace.WorkspaceSettings != null &&  document.Workspace.WorkspaceSettings.DocumentOwnershipEnabled
                        && document.OwnershipType != DocumentOwnershipType.None)
                    {
                        // The Ownership object is created when either owner is set, even if
                        // neither has details. In that case it goes out with no OwnershipType.
                        if (document.OwningGroup != null || document.OwningUser != null)
                        {
                            requestDocument.Ownership = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Ownership();
                            // A group with details gives "GROUP". A user with details then
                            // overrides this with "USER", or with "GROUPUSER" when any owning
                            // group exists.
                            if (document.OwningGroup != null && document.OwningGroup.GroupDetails != null)
                            {
                                requestDocument.Ownership.OwnershipType = "GROUP";
                                requestDocument.Ownership.OwnershipGroup = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.OwnershipGroup();
                                requestDocument.Ownership.OwnershipGroup.GroupId = document.OwningGroup.CurrentID;
                                requestDocument.Ownership.OwnershipGroup.GroupName = document.OwningGroup.GroupDetails.GroupName;
                                requestDocument.Ownership.OwnershipGroup.GroupType = document.OwningGroup.GroupDetails.GroupType.ToString();
                            }
                            if (document.OwningUser != null && document.OwningUser.UserDetails != null)
                            {
                                requestDocument.Ownership.OwnershipType = "USER";
                                // This tests OwningGroup rather than its details. So a group
                                // without GroupDetails still yields "GROUPUSER", but no
                                // OwnershipGroup is filled.
                                if (document.OwningGroup != null)
                                {
                                    requestDocument.Ownership.OwnershipType = "GROUPUSER";
                                }
                                requestDocument.Ownership.OwnershipUser = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.OwnershipUser();
                                requestDocument.Ownership.OwnershipUser.Id = document.OwningUser.CurrentId;
                                requestDocument.Ownership.OwnershipUser.EmailId = document.OwningUser.UserDetails.EmailId;
                                requestDocument.Ownership.OwnershipUser.FirstName = document.OwningUser.UserDetails.FirstName;
                                requestDocument.Ownership.OwnershipUser.LastName = document.OwningUser.UserDetails.LastName;
                                requestDocument.Ownership.OwnershipUser.Organization = document.OwningUser.UserDetails.Organization;
                                // The cast requires the owning user to be an
                                // AbstractWorkspaceUser; otherwise the as-cast gives null and
                                // reading UserID throws.
                                requestDocument.Ownership.OwnershipUser.UserId = (document.OwningUser as AbstractWorkspaceUser).UserID;
                            }
                        }
                    }



                    requestDocument.m_isPrivate = document.IsPrivate ? "T" : "F";
                    // Permissions are built from the document by
                    // CommunicatorUtility.CreateDocumentPermission and attached beside the
                    // document entry.
                    documentCreate.Permission = CommunicatorUtility.CreateDocumentPermission(document);
                    documentCreate.document = requestDocument;
                    // Serialization runs only after every field is set, so later changes to
                    // requestDocument would not reach the XML.
                    string xml = SerializeToXml(request, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentCopyRequest));
                    reqestProperty.Xml = xml.Trim();
                    try
                    {
                        copyDocumentRequest.copyDocumentRequest(reqestProperty);
                        copyResponse = ARCCommunicator.m_communicator.Invoke(copyDocumentRequest);
                        // If the reply is not a CopyDocumentResponse, copyDocResponse stays null
                        // while copyResponse keeps the reply. The failure branch below then reads
                        // failureResponse from it.
                        copyDocResponse = copyResponse as Lanvivio.Platform.Arc.CommunicationManager.Response.CopyDocumentResponse;
                    }
                    catch (ILCBaseApplicationException localException)
                    {
                        ILCException.HandleException(localException, LogMessageType.Warning);
                        // Session expiry and web-service communication failures are rethrown to
                        // the outer catch, which records them on UnhandledException and skips the
                        // command status updates. Other application exceptions keep their error
                        // code and message for the failure branch.
                        if (localException is SessionExpiredException || localException is WebServiceCommunicationException)
                        {
                            throw localException;
                        }
                        else
                        {
                            errorCode = localException.ErrorCode;
                            errorMessage = localException.Message;
                            copyDocResponse = null;
                        }
                    }
                    catch (ThreadAbortException localException)
                    {
                        // On .NET Framework the runtime raises a ThreadAbortException again at the
                        // end of each catch block, so the steps after this block do not run; the
                        // finally still executes.
                        ILCException.HandleException(localException);
                    }
                    catch (Exception localException)
                    {
                        // For non-application exceptions only the message is kept. errorCode stays
                        // empty, so the failure branch derives the code from code and subCode.
                        ILCException.HandleException(localException, LogMessageType.Warning);
                        errorMessage = localException.Message;
                        copyDocResponse = null;
                    }

                    // The failure branch covers both a missing typed response and one without a
                    // documentCopyResponse payload.
                    if (copyDocResponse == null || (copyDocResponse != null && copyDocResponse.documentCopyResponse == null))
                    {
                        // A server status takes priority. Without one, the defaults "400" and
                        // "GEN_0000" are used, and an exception's message is kept unless it is
                        // empty.
                        if (copyResponse != null && copyResponse.failureResponse != null && copyResponse.failureResponse.m_status != null)
                        {
                            errorMessage = copyResponse.failureResponse.m_status.message;
                            code = copyResponse.failureResponse.m_status.code;
                            subCode = copyResponse.failureResponse.m_status.subcode;
                        }
                        else
                        {
                            if (errorMessage == string.Empty)
                            {
                                errorMessage = "Please contact the System Admin";
                            }
                            code = "400";
                            subCode = "GEN_0000";
                        }
                        syncCreateDoc.setStatus(SyncCommandStatus.Error);
                        syncCreateDoc.Progress = 100;
                        syncCreateDoc.ErrorReason = errorMessage;
                        syncCreateDoc.EndDateTime = DateTime.Now;
                        // An error code taken from an application exception wins over conversion.
                        // For example, a caught error code is stored as given, while an empty
                        // errorCode converts code "400" with subCode "GEN_0000".
                        if (string.IsNullOrEmpty(errorCode))
                        {
                            syncCreateDoc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.DESTINATION_SYNC);
                        }
                        else
                        {
                            syncCreateDoc.WSBErrorCode = errorCode;
                        }
                        docResponse = copyResponse;
                    }
                    else if (Lanvivio.Common.Utilities.HttpStatusCodeParser.ResponseStatus(int.Parse(copyDocResponse.documentCopyResponse.Status.code)) == ILHttpStatusCode.Ok)
                    {
                        syncCreateDoc.setStatus(SyncCommandStatus.Complete);
                        syncCreateDoc.EndDateTime = DateTime.Now;
                        syncCreateDoc.Progress = 100;
                        syncCreateDoc.NewItemIndex = syncCreateDoc.Document.Indexer.Index;
                        syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;
                        // The local document takes the server's new id and version from the first
                        // DocumentPartial entry, so a successful reply must contain at least one.
                        syncCreateDoc.Document.CurrentID = copyDocResponse.documentCopyResponse.DocumentPartial[0].id.ToString();
                        ((syncCreateDoc.Document as MnADocument) as AbstractContent).Version = copyDocResponse.documentCopyResponse.DocumentPartial[0].version;
                        // Even on success, the server's status message is copied into ErrorReason.
                        syncCreateDoc.ErrorReason = copyDocResponse.documentCopyResponse.Status.message;
                        syncCreateDoc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(copyDocResponse.documentCopyResponse.Status.code, copyDocResponse.documentCopyResponse.Status.code, ErrorCodeDestination.DESTINATION_SYNC);
                        // On this path the old and new index and name are read from the same
                        // document, after its id and version are updated, so they match.
                        syncCreateDoc.OldItemIndex = syncCreateDoc.Document.Indexer.Index;
                        syncCreateDoc.OldItemName = syncCreateDoc.Document.Name;
                        docResponse = copyResponse;
                    }
                    else
                    {
                        syncCreateDoc.setStatus(SyncCommandStatus.Error);
                        syncCreateDoc.EndDateTime = DateTime.Now;
                        syncCreateDoc.Progress = 100;
                        syncCreateDoc.ErrorReason = copyDocResponse.documentCopyResponse.Status.message;
                        syncCreateDoc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(copyDocResponse.documentCopyResponse.Status.code, copyDocResponse.documentCopyResponse.Status.m_subcode, ErrorCodeDestination.DESTINATION_SYNC);
                        // On a non-OK status, only the old index and name are recorded;
                        // NewItemIndex and NewItemName keep whatever values they had.
                        syncCreateDoc.OldItemIndex = syncCreateDoc.Document.Indexer.Index;
                        syncCreateDoc.OldItemName = syncCreateDoc.Document.Name;
                        docResponse = copyResponse;
                    }

                    // This overwrites each branch's end time with a slightly later one and also
                    // covers the persistence step below.
                    syncCreateDoc.EndDateTime = DateTime.Now;

                    // The summary is saved only when a current context exists. It is keyed by
                    // workspace id, current user name and the command's document id.
                    if (Context.currentContext != null)
                    {
                        CreateDocumentField createDocumentField = new CreateDocumentField()
                        {
                            StartDateTime = syncCreateDoc.StartDateTime,
                            Status = (SyncCommandStatus)syncCreateDoc.AggregateStatus,
                            Progress = syncCreateDoc.Progress,
                            ErrorReason = syncCreateDoc.ErrorReason,
                            WSBErrorCode = syncCreateDoc.WSBErrorCode,
                            NewItemIndex = syncCreateDoc.NewItemIndex,
                            NewItemName = syncCreateDoc.NewItemName,
                            OldItemIndex = syncCreateDoc.OldItemIndex,
                            OldItemName = syncCreateDoc.OldItemName,
                            EndDateTime = syncCreateDoc.EndDateTime
                        };
                        SynchronizationManager.Instance.SaveCreateDocumentCommand(createDocumentField, syncCreateDoc.Document.Workspace.getWorkSpaceID(), Context.currentContext.User.Name, syncCreateDoc.DocumentID.ToString());
                    }

                }
                catch (ILCBaseApplicationException localException)
                {
                    ILCException.HandleException(localException);
                    // Application exceptions are stored as they are and not rethrown. A waiting
                    // caller learns of them through UnhandledException after the event is set.
                    UnhandledException = localException;
                }
                catch (Exception localException)
                {
                    ILCException.HandleException(localException);
                    // Any other exception is wrapped in a WSBCommunicationException, which keeps
                    // the original as its inner exception.
                    var convertedException = new WSBCommunicationException("Unexpected error occured.", localException);
                    UnhandledException = convertedException;
                }
                finally
                {
                    // Unbinding runs on every path that entered the try, matching the bind made at
                    // its start.
                    context.unbind();
                    // The raw response, not the typed CopyDocumentResponse, is returned; it stays
                    // null when the call threw. It is assigned before Set, so a woken caller
                    // reads it.
                    returnValue = copyResponse;
                    context.Evt.Set();
                }
            }
        }
    }
}
