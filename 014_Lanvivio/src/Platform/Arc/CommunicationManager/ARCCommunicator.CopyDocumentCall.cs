/*
 * Copies a document on the server from a reference document, records the outcome on a sync command
 * and, when a user context exists, saves it through the synchronization manager. CopyDocumentCall
 * binds the context and marks the command Processing. It builds a one-item copy request from the
 * new document's metadata, serializes it to XML and sends it through the shared communicator. It
 * then sets the command to Completed or Failed from the reply. Whatever happens, the finally block
 * unbinds the context, stores the reply in returnValue and sets the context's Evt so that a
 * waiting caller can read the fields.
 */
#region Typical using directives
using HighSpeedFileTransfer;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Communicator.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Arc.SynchronizationManager;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.SynchronizationManager;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
#endregion

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// Serializable communicator that also takes file-transfer callbacks; this part holds only the
    /// nested worker that runs a synchronous document copy.
    /// </summary>
    [Serializable]
    public class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Holds the state of one copy run: the bound context, the reply handed back to the caller
        /// and any exception that escaped the copy, which is stored rather than thrown.
        /// </summary>
        private class CreateDocument
        {
            /// <summary>
            /// Context bound for the length of the run; its Evt is set at the end to release the
            /// caller waiting on the result.
            /// </summary>
            Context context;
            /// <summary>
            /// Raw server reply published in the finally block before Evt is set; null when the
            /// call threw before a reply came back.
            /// </summary>
            ARCResponse returnValue;
            /// <summary>
            /// Reply kept by whichever status branch ran; it is left unset when an exception skips
            /// those branches.
            /// </summary>
            ARCResponse docResponse;
            /// <summary>
            /// Thread that runs CopyDocumentCall, captured on entry.
            /// </summary>
            private Thread createDocumentThread;
            /// <summary>
            /// Exception that escaped the copy; session-expired and communication errors end up
            /// here, and so does any other exception after being wrapped.
            /// </summary>
            public ILCBaseApplicationException UnhandledException { get; set; }
            public Context Context
            {
                get
                {
                    return context;
                }
            }
            /// <summary>
            /// Expects objt to be a CreateDocCallParam carrying the sync command. referenceDocument
            /// supplies only the source ID for the copy, while the name, parent, index and other
            /// metadata come from the command's document.
            /// </summary>
            public void CopyDocumentCall(object objt, AbstractDocument referenceDocument)
            {
                createDocumentThread = Thread.CurrentThread;
                CreateDocCallParam param = objt as CreateDocCallParam;
                SyncCreateDocumentCommand syncCreateDoc = param.syncCreateDoc;
                // msg, httpCode, ilcode and errorCode start empty; the failure branch tests msg
                // for empty, and a non-empty ilcode takes precedence over the computed error code.
                string msg = string.Empty;
                string httpCode = string.Empty;
                string ilcode = string.Empty;
                string errorCode = string.Empty;
                CopyDocumentRequest request = new CopyDocumentRequest();
                CopyDocumentResponse response = null;
                ARCResponse copyResponse = null;
                #region Sync create document
                try
                {
                    // Binding happens inside the try, so the finally block's unbind and Evt.Set
                    // run on every path that gets this far.
                    this.context.bind();
                    #region Document Create Start

                    // The start time and Processing status are set before any request building, so
                    // even a run that fails while building shows as started.
                    syncCreateDoc.StartDateTime = System.DateTime.Now;
                    syncCreateDoc.setStatus(SyncCommandStatus.Processing);
                    #region Add Document Create Request
                    Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentCopyRequest documentCopyRequest = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentCopyRequest();
                    // The copy request carries a single entry, so each call copies exactly one
                    // document.
                    documentCopyRequest.m_documentsCopy = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.documentCreate[1];
                    RequestProperty Property = new RequestProperty();
                    // Workspace ID must parse as a long; otherwise a FormatException reaches the
                    // outer catch and is stored wrapped in a WSBCommunicationException.
                    Property.WorkspaceId = long.Parse(syncCreateDoc.Document.Workspace.getWorkSpaceID());
                    request.SourceWorkspaceId = syncCreateDoc.Document.Workspace.getWorkSpaceID();
                    request.SyncCopy = true;
                    documentCopyRequest.m_documentsCopy[0] = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.documentCreate();
                    Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.documentCreate documentCreate = documentCopyRequest.m_documentsCopy[0];
                    Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document doc = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document();
                    // The command's document must be an MnADocument; otherwise source is null, the
                    // first member read on it throws, and the outer catch records the failure.
                    Lanvivio.Platform.Arc.ObjectImpl.MnADocument source = syncCreateDoc.Document as Lanvivio.Platform.Arc.ObjectImpl.MnADocument;
                    documentCreate.SourceDocumentId = referenceDocument.CurrentID;
                    Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.destination destination = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.destination();
                    Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId entityid = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId();
                    entityid.Type = EntityType.Folder;
                    entityid.Id = source.ParentID;
                    destination.m_entityId = entityid;
                    doc.m_indexNumber = source.Indexer.Index;
                    // Extension is dropped from the sent name, so "Report.pdf" is sent as
                    // "Report".
                    doc.m_name = LongPaths.Path.GetFileNameWithoutExtension(source.Name);
                    doc.m_parentId = source.ParentID;
                    doc.m_orderNumber = source.getOrderNumber().ToString();
                    doc.m_mimeType = source.MimeType;
                    // Effective date is sent only when the workspace enables it and the document
                    // has one; the helper turns it into a millisecond count sent as a string.
                    if ((source.Workspace as ArcWorkspace).EffectiveDateEnabled)
                    {
                        if (source.EffectiveDate.HasValue)
                        {
                            Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.effectiveDate effectiveDate = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.effectiveDate();
                            effectiveDate.Milliseconds = Convert.ToString(effectiveDate.ConvertDateTimeToJavaMiliSecond(source.EffectiveDate.Value));
                            doc.m_effectiveDate = effectiveDate;
                        }
                    }
                    doc.m_note = source.Note;
                    // Flags go to the server as "T" or "F" strings, here and for IsPrivate below.
                    doc.m_noteRequired = source.NoteRequired ? "T" : "F";
                    doc.m_updateReason = source.UpdateReason;
                    // Only changed custom fields are sent; when the dictionary is null or empty,
                    // CustomFields stays unset.
                    Dictionary<string, string> updatedCustomFields = source.getUpdatedCustomFields();
                    if (updatedCustomFields != null && updatedCustomFields.Count > 0)
                    {
                        doc.CustomFields = new CustomFields();
                        // Array is sized to the dictionary count and filled in enumeration order
                        // via i, so three changed fields fill slots 0, 1 and 2.
                        doc.CustomFields.fields = new Field[updatedCustomFields.Count];
                        int i = 0;
                        foreach (KeyValuePair<string, string> ucf in updatedCustomFields)
                        {
                            doc.CustomFields.fields[i] = new Field();
                            doc.CustomFields.fields[i].Id = ucf.Key;
                            doc.CustomFields.fields[i].FieldValue = ucf.Value;
                            i++;
                        }
                    }


                    // Ownership goes in only when the workspace turns document ownership on, the
                    // document's type is not None, and an owning group or user is set.
                    if (source.Workspace != null && source.Workspace.WorkspaceSettings != null && source.Workspace.WorkspaceSettings.DocumentOwnershipEnabled)
                    {
                        if (source.OwnershipType != DocumentOwnershipType.None)
                        {
                            if (source.OwningGroup != null || source.OwningUser != null)
                            {
                                doc.Ownership = new Ownership();
                                if (source.OwningGroup != null && source.OwningGroup.GroupDetails != null)
                                {
                                    doc.Ownership.OwnershipType = "GROUP";
                                    doc.Ownership.OwnershipGroup = new OwnershipGroup();
                                    doc.Ownership.OwnershipGroup.GroupId = source.OwningGroup.CurrentID;
                                    doc.Ownership.OwnershipGroup.GroupName = source.OwningGroup.GroupDetails.GroupName;
                                    doc.Ownership.OwnershipGroup.GroupType = source.OwningGroup.GroupDetails.GroupType.ToString();
                                }
                                // The user block overwrites the type set by the group block: a
                                // group alone gives "GROUP", a user alone gives "USER", and a user
                                // together with a non-null OwningGroup gives "GROUPUSER".
                                if (source.OwningUser != null && source.OwningUser.UserDetails != null)
                                {
                                    doc.Ownership.OwnershipType = "USER";
                                    if (source.OwningGroup != null)
                                    {
                                        doc.Ownership.OwnershipType = "GROUPUSER";
                                    }
                                    doc.Ownership.OwnershipUser = new OwnershipUser();
                                    doc.Ownership.OwnershipUser.Id = source.OwningUser.CurrentId;
                                    doc.Ownership.OwnershipUser.EmailId = source.OwningUser.UserDetails.EmailId;
                                    doc.Ownership.OwnershipUser.FirstName = source.OwningUser.UserDetails.FirstName;
                                    doc.Ownership.OwnershipUser.LastName = source.OwningUser.UserDetails.LastName;
                                    doc.Ownership.OwnershipUser.Organization = source.OwningUser.UserDetails.Organization;
                                    // Login ID is read through AbstractWorkspaceUser because it is
                                    // not reached through UserDetails like the other owner fields.
                                    doc.Ownership.OwnershipUser.UserId = (source.OwningUser as AbstractWorkspaceUser).UserID;
                                }
                            }
                        }
                    }
                    doc.m_isPrivate = source.IsPrivate ? "T" : "F";
                    documentCreate.Permission = CommunicatorUtility.CreateDocumentPermission(source);
                    documentCreate.document = doc;
                    // Request object is serialized to XML and trimmed; the trimmed XML becomes the
                    // request body.
                    string xml = ARCCommunicator.SerializeToXml(documentCopyRequest, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentCopyRequest));
                    Property.Xml = xml.Trim();
                    try
                    {
                        request.copyDocumentRequest(Property);
                        // Sent through the shared static communicator; if the reply is not a
                        // CopyDocumentResponse, response becomes null but copyResponse still holds
                        // any failureResponse for the branch below.
                        copyResponse = ARCCommunicator.m_communicator.Invoke(request);
                        response = copyResponse as CopyDocumentResponse;
                    }
                    catch (ILCBaseApplicationException applicationException)
                    {
                        ILCException.HandleException(applicationException, LogMessageType.Error);

                        // Session-expired and communication errors are rethrown to the outer
                        // catch, so the command is not marked Failed here and only
                        // UnhandledException records them.
                        if (applicationException is SessionExpiredException || applicationException is WebServiceCommunicationException)
                        {
                            throw applicationException;
                        }

                        // Other application errors are not rethrown: their code is kept in ilcode
                        // and used over any computed WSB code.
                        ilcode = applicationException.ErrorCode;
                        msg = applicationException.Message;
                        response = null;
                    }
                    catch (ThreadAbortException tae)
                    {
                        // The runtime raises the abort again when this catch ends, so the status
                        // branches are skipped and the finally block still signals the caller.
                        ILCException.HandleException(tae);
                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.Error);
                        msg = ex.Message;
                        response = null;
                    }
                    #endregion

                    // No usable copy reply: the server's failure status is used when present;
                    // otherwise the caught message or a generic one is used with code "400" and
                    // subcode "GEN_0000".
                    if (response == null || response.documentCopyResponse == null)
                    {
                        if (copyResponse != null && copyResponse.failureResponse != null && copyResponse.failureResponse.m_status != null)
                        {
                            msg = copyResponse.failureResponse.m_status.message;
                            httpCode = copyResponse.failureResponse.m_status.code;
                            errorCode = copyResponse.failureResponse.m_status.subcode;
                        }
                        else
                        {
                            if (msg == string.Empty)
                            {
                                msg = "Please contact the System Admin";
                            }
                            httpCode = "400";
                            errorCode = "GEN_0000";
                        }

                        syncCreateDoc.setStatus(SyncCommandStatus.Failed);
                        syncCreateDoc.Progress = 100;
                        syncCreateDoc.ErrorReason = msg;
                        syncCreateDoc.EndDateTime = System.DateTime.Now;
                        // A code from a caught application exception wins; otherwise the HTTP code
                        // and subcode are turned into a WSB code.
                        if (string.IsNullOrEmpty(ilcode))
                        {
                            syncCreateDoc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(httpCode, errorCode, ErrorCodeDestination.Feature);
                        }
                        else { syncCreateDoc.WSBErrorCode = ilcode; }
                        docResponse = copyResponse;
                    }
                    else if ((int)HttpStatusCodeParser.ResponseStatus(int.Parse(response.documentCopyResponse.Status.code)) == (int)HttpStatusCode.OK)
                    {
                        syncCreateDoc.setStatus(SyncCommandStatus.Completed);
                        syncCreateDoc.EndDateTime = System.DateTime.Now;
                        syncCreateDoc.Progress = 100;
                        syncCreateDoc.NewItemIndex = syncCreateDoc.Document.Indexer.Index;
                        syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;
                        // The document takes the server's ID and version from the first returned
                        // partial, so after a copy it points at the new server item.
                        syncCreateDoc.Document.CurrentID = response.documentCopyResponse.DocumentPartial[0].id.ToString();
                        (syncCreateDoc.Document as Lanvivio.Platform.Arc.ObjectImpl.MnADocument).Version = response.documentCopyResponse.DocumentPartial[0].version;
                        syncCreateDoc.ErrorReason = response.documentCopyResponse.Status.message;
                        // The status code is passed as both the HTTP code and the subcode when
                        // building the success WSB code.
                        syncCreateDoc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.documentCopyResponse.Status.code, response.documentCopyResponse.Status.code, ErrorCodeDestination.Feature);
                        syncCreateDoc.OldItemIndex = syncCreateDoc.Document.Indexer.Index;
                        syncCreateDoc.OldItemName = syncCreateDoc.Document.Name;
                        docResponse = copyResponse;
                    }
                    else
                    {
                        syncCreateDoc.setStatus(SyncCommandStatus.Failed);
                        syncCreateDoc.EndDateTime = System.DateTime.Now;
                        syncCreateDoc.Progress = 100;
                        syncCreateDoc.ErrorReason = response.documentCopyResponse.Status.message;
                        // A non-OK reply builds its WSB code from the status code plus the reply's
                        // own subcode.
                        syncCreateDoc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.documentCopyResponse.Status.code, response.documentCopyResponse.Status.m_subcode, ErrorCodeDestination.Feature);
                        syncCreateDoc.OldItemIndex = syncCreateDoc.Document.Indexer.Index;
                        syncCreateDoc.OldItemName = syncCreateDoc.Document.Name;
                        docResponse = copyResponse;
                    }
                    // End time is stamped again after every branch, so the saved record gets this
                    // value.
                    syncCreateDoc.EndDateTime = System.DateTime.Now;

                    // Persisted only when a current context with a user exists; the saved record
                    // reads AggregateStatus rather than the status set above.
                    if (Context.currentContext != null)
                    {
                        CreateDocumentField field = new CreateDocumentField();
                        field.StartDateTime = syncCreateDoc.StartDateTime;
                        field.Status = (SyncCommandStatus)syncCreateDoc.AggregateStatus;
                        field.Progress = syncCreateDoc.Progress;
                        field.ErrorReason = syncCreateDoc.ErrorReason;
                        field.WSBErrorCode = syncCreateDoc.WSBErrorCode;
                        field.NewItemIndex = syncCreateDoc.NewItemIndex;
                        field.NewItemName = syncCreateDoc.NewItemName;
                        field.OldItemIndex = syncCreateDoc.OldItemIndex;
                        field.OldItemName = syncCreateDoc.OldItemName;
                        field.EndDateTime = syncCreateDoc.EndDateTime;
                        // Record is keyed by workspace ID, current user name and document ID.
                        SynchronizationManager.Instance.SaveCreateDocumentCommand(field, syncCreateDoc.Document.Workspace.getWorkSpaceID(), Context.currentContext.User.Name, syncCreateDoc.DocumentID.ToString());

                    }
                    #endregion
                }
                catch (ILCBaseApplicationException le)
                {
                    ILCException.HandleException(le);
                    // Application exceptions are stored unchanged for the caller to inspect after
                    // Evt is set.
                    this.UnhandledException = le;
                }

                catch (Exception le)
                {
                    ILCException.HandleException(le);
                    // Any other exception is wrapped so the caller always sees an application
                    // exception type.
                    WSBCommunicationException wsbce = new WSBCommunicationException("Unexpected error occured.", le);
                    this.UnhandledException = wsbce;
                }
                finally
                {
                    // Unbinds on every path, including errors thrown while building the request.
                    this.context.unbind();
                    // copyResponse stays null when the call threw before returning. It is assigned
                    // before Set so a released caller reads it.
                    returnValue = copyResponse;
                    // Must stay last: the caller waiting on Evt reads returnValue and
                    // UnhandledException as soon as it is set.
                    this.context.Evt.Set();
                }
                #endregion
            }
        }
    }
}
