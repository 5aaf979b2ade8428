/*
 * Copies documents and Q&A categories from a source workspace into a destination workspace over
 * the ARC service, and records each outcome on the sync command objects rather than in a return
 * value. CopyDocument puts a whole batch of document-copy commands into one XML request, sends it
 * through m_communicator, and then gives every command the batch result, matching new ids back by
 * position. CopyQnACategories handles each category-copy command on its own. It reads the source
 * workspace's categories through GetThreadedQnACategories or GetQnACategories, converts each one
 * with CreateCategory, and posts them all in a single create request. Every request is built in
 * the same order: fill a RequestProperty with the workspace id and the trimmed XML, pass it to the
 * request object, then call Invoke.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;

using HighSpeedFileTransfer;
using System.Threading;
using CommonSerializeClass = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;


namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Sends every command in the list as one copy request, so they all succeed or fail
        /// together. Afterwards each command gets its status, progress of 100, timestamps, error
        /// reason and WSB error code. On success it also gets the new document id and version from
        /// the response.
        /// </summary>
        public List<ServerReport> CopyDocument(List<SyncCopyDocumentCommand> syncDocumentCmds)
        {
            // This list is returned as created. Results go onto the command objects instead, and a
            // null or empty input returns the empty list without touching any command.
            List<ServerReport> mnaCopyResponse = new List<ServerReport>();
            if (syncDocumentCmds != null && syncDocumentCmds.Count > 0)
            {
                // These hold the error details gathered from a caught exception or from the
                // service's failure response. The result branches after the call read them.
                string strEntityErrorCode = string.Empty;
                string httpStatusCode = string.Empty;
                string subCode = string.Empty;
                string mnaCopyDocumentErrorCode = string.Empty;
                CopyDocumentRequest copyDocReq = new CopyDocumentRequest();
                CopyDocumentResponse copyDocResponse = null;
                ARCResponse arcReponse = null;
                DocumentCopyRequest documentCopyRequest = new DocumentCopyRequest();
                // The array has one slot per command, in list order. The success branch later
                // reads DocumentPartial by the same position, so this order must stay the same.
                documentCopyRequest.m_documentsCopy = new documentCreate[syncDocumentCmds.Count];
                RequestProperty reqProperty = new RequestProperty();
                // The whole batch is sent under the first command's workspace id and source
                // workspace id. long.Parse throws a FormatException if that id is not numeric.
                reqProperty.WorkspaceId = long.Parse(syncDocumentCmds[0].Document.Workspace.getWorkSpaceID());
                copyDocReq.SourceWorkspaceId = syncDocumentCmds[0].Document.Workspace.getSourceWorkSpaceID();
                copyDocReq.SyncCopy = true;
                int loopIndex = 0;
                foreach (SyncCopyDocumentCommand syncCopyDocCommandObject in syncDocumentCmds)
                {
                    // Each command is marked InProgress with a start time while its entry is
                    // built. The status changes again only after the single service call.
                    syncCopyDocCommandObject.StartDateTime = DateTime.Now;
                    syncCopyDocCommandObject.setStatus((int)SyncCommandStatus.InProgress);
                    documentCopyRequest.m_documentsCopy[loopIndex] = new documentCreate();
                    documentCreate documentCopyEntry = documentCopyRequest.m_documentsCopy[loopIndex];
                    CommonSerializeClass.document docObject = new CommonSerializeClass.document();

                    // The as cast gives null for any document that is not an MnADocument, and the
                    // next line then throws a NullReferenceException.
                    MnADocument copyDocument = syncCopyDocCommandObject.Document as MnADocument;
                    documentCopyEntry.SourceDocumentId = copyDocument.SourceCurrentID;

                    // Custom field values are pulled from the matching source document only when
                    // the destination workspace has custom fields enabled and carries the Updated
                    // change status.
                    if (syncCopyDocCommandObject.Document.Workspace.IsCustomFieldEnabled && syncCopyDocCommandObject.Document.Workspace.hasStatus((int)ChangeStatus.Updated))
                    {
                        string SourceWorkSpaceID = copyDocument.Workspace.getSourceWorkSpaceID();
                        AbstractWorkspace sourceWorkspace = Context.currentContext.User.GetWorkspaceById(SourceWorkSpaceID) as AbstractWorkspace;
                        // getTopLevelFolders runs on the source workspace before the source
                        // document is looked up by its id there. Keep this order if the block is
                        // moved.
                        sourceWorkspace.getTopLevelFolders();
                        AbstractDocument sourceDoc = (sourceWorkspace.GetContentAsBusinessObject(documentCopyEntry.SourceDocumentId) as AbstractDocument);
                        copyDocument.CopyCustomFieldsValue(sourceDoc.CustomFields as CustomFieldValue[]);
                    }

                    // With document ownership enabled, the copy takes the source document's
                    // ownership type. The owning group and user are found again in the destination
                    // workspace by their CurrentID, so the copy points at destination objects.
                    if (syncCopyDocCommandObject.Document.Workspace.WorkspaceSettings.DocumentOwnershipEnabled)
                    {
                        string SourceWorkSpaceID = copyDocument.Workspace.getSourceWorkSpaceID();
                        AbstractWorkspace sourceWorkspace = Context.currentContext.User.GetWorkspaceById(SourceWorkSpaceID) as AbstractWorkspace;
                        sourceWorkspace.getTopLevelFolders();
                        AbstractDocument sourceDoc = (sourceWorkspace.GetContentAsBusinessObject(documentCopyEntry.SourceDocumentId) as AbstractDocument);
                        copyDocument.OwnershipType = sourceDoc.OwnershipType;
                        if (sourceDoc.OwningGroup != null)
                        {
                            copyDocument.OwningGroup = (IWorkspaceUserGroup)copyDocument.Workspace.GetGroup(sourceDoc.OwningGroup.CurrentID);
                        }
                        if (sourceDoc.OwningUser != null)
                        {
                            copyDocument.OwningUser = (IWorkspaceUser)copyDocument.Workspace.GetUser(sourceDoc.OwningUser.CurrentId);
                        }
                    }

                    CommonSerializeClass.destination destinationObject = new CommonSerializeClass.destination();
                    CommonSerializeClass.entityId.entityId entityIdObject = new CommonSerializeClass.entityId.entityId();
                    entityIdObject.Type = Lanvivio.Common.Utilities.EntityType.WORKSPACE;
                    entityIdObject.Id = copyDocument.ParentID;
                    destinationObject.m_entityId = entityIdObject;
                    // The document's index, name, parent, order number and MIME type are copied
                    // into the serialized document. The order number is sent as a string.
                    docObject.m_indexNumber = copyDocument.Indexer.Index;
                    docObject.m_name = copyDocument.Name;
                    docObject.m_parentId = copyDocument.ParentID;
                    docObject.m_orderNumber = copyDocument.getOrderNumber().ToString();
                    docObject.m_mimeType = copyDocument.MimeType;
                    // The cast to ArcWorkspace throws InvalidCastException for any other workspace
                    // type. An effective date is sent only when the feature is on and the document
                    // has a date.
                    if (((ArcWorkspace)copyDocument.Workspace).EffectiveDateEnabled)
                    {
                        if (copyDocument.EffectiveDate != null)
                        {
                            Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.effectiveDate effectiveDateObj = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.effectiveDate();
                            // The DateTime is turned into a Java-style millisecond count, then
                            // into a string, before it is sent.
                            effectiveDateObj.Milliseconds = Convert.ToString(effectiveDateObj.ConvertDateTimeToJavaMiliSecond((System.DateTime)copyDocument.EffectiveDate));
                            docObject.m_effectiveDate = effectiveDateObj;
                        }
                    }
                    docObject.m_note = copyDocument.Note;
                    // Booleans travel as the strings "T" and "F", here and for m_isPrivate below.
                    docObject.m_noteRequired = copyDocument.NoteRequired ? "T" : "F";
                    docObject.m_updateReason = copyDocument.UpdateReason;

                    // Only the custom fields reported as updated are sent, one Field per
                    // dictionary entry. If there are none, the CustomFields element is left null.
                    Dictionary<string, string> updatedCustomFields = copyDocument.getUpdatedCustomFields();
                    if (updatedCustomFields != null && updatedCustomFields.Count > 0)
                    {
                        docObject.CustomFields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields();
                        docObject.CustomFields.fields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field[updatedCustomFields.Count];
                        int field_index = 0;

                        // field_index walks the array in the dictionary's enumeration order. The
                        // array was sized from Count, so every slot gets filled.
                        foreach (KeyValuePair<String, String> customField in updatedCustomFields)
                        {
                            docObject.CustomFields.fields[field_index] = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field();
                            docObject.CustomFields.fields[field_index].Id = customField.Key;
                            docObject.CustomFields.fields[field_index].FieldValue = customField.Value;
                            field_index += 1;
                        }
                    }

                    // An Ownership element is built only when ownership is enabled, the type is
                    // not None, and there is an owning group or an owning user.
                    if (copyDocument.Workspace.WorkspaceSettings.DocumentOwnershipEnabled && copyDocument.OwnershipType != DocumentOwnershipType.None)
                    {
                        if (copyDocument.OwningGroup != null || copyDocument.OwningUser != null)
                        {
                            docObject.Ownership = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Ownership();
                            if (copyDocument.OwningGroup != null)
                            {
                                docObject.Ownership.OwnershipType = "GROUP";
                                docObject.Ownership.OwnershipGroup = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.OwnershipGroup();
                                docObject.Ownership.OwnershipGroup.GroupId = copyDocument.OwningGroup.CurrentID;
                                docObject.Ownership.OwnershipGroup.GroupName = copyDocument.OwningGroup.GroupDetails.GroupName;
                                docObject.Ownership.OwnershipGroup.GroupType = copyDocument.OwningGroup.GroupDetails.GroupType.ToString();
                            }
                            if (copyDocument.OwningUser != null)
                            {
                                // The type is set in steps. A group alone ends as "GROUP" and a
                                // user alone as "USER". With both, it goes "GROUP", then "USER",
                                // then "GROUPUSER", and both sub-objects are filled.
                                docObject.Ownership.OwnershipType = "USER";
                                if (copyDocument.OwningGroup != null)
                                    docObject.Ownership.OwnershipType = "GROUPUSER";
                                docObject.Ownership.OwnershipUser = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.OwnershipUser();
                                docObject.Ownership.OwnershipUser.Id = copyDocument.OwningUser.CurrentId;
                                docObject.Ownership.OwnershipUser.EmailId = copyDocument.OwningUser.UserDetails.EmailId;
                                docObject.Ownership.OwnershipUser.FirstName = copyDocument.OwningUser.UserDetails.FirstName;
                                docObject.Ownership.OwnershipUser.LastName = copyDocument.OwningUser.UserDetails.LastName;
                                docObject.Ownership.OwnershipUser.Organization = copyDocument.OwningUser.UserDetails.Organization;
                                // UserID is read through an as cast to AbstractWorkspaceUser. Any
                                // other IWorkspaceUser type would give null here and throw.
                                docObject.Ownership.OwnershipUser.UserId = (copyDocument.OwningUser as AbstractWorkspaceUser).UserID;
                            }
                        }
                    }
                    docObject.m_isPrivate = copyDocument.IsPrivate ? "T" : "F";
                    // The permission block comes from CommunicatorUtility for each document and
                    // sits next to the document in the same entry.
                    documentCopyEntry.Permission = CommunicatorUtility.CreateDocumentPermission(copyDocument);
                    documentCopyEntry.document = docObject;
                    loopIndex += 1;
                }
                // The batch is serialized once, after the loop, so every entry must be complete
                // before this point.
                string documentCopyRequestXml = SerializeToXml(documentCopyRequest, typeof(DocumentCopyRequest));
                reqProperty.Xml = documentCopyRequestXml.Trim();
                try
                {
                    // The request object must be given the property (workspace id and XML) before
                    // Invoke. The cast gives null if the reply is not a CopyDocumentResponse, and
                    // that null leads into the failure branch.
                    copyDocReq.copyDocumentRequest(reqProperty);
                    arcReponse = m_communicator.Invoke(copyDocReq);
                    copyDocResponse = (arcReponse as CopyDocumentResponse);
                }
                catch (ILCBaseApplicationException mnaEx)
                {
                    ILCException.HandleException(mnaEx, LogMessageType.WARNING);
                    // A session expiry or a transport failure is thrown back to the caller, and
                    // the commands stay InProgress. Any other application error becomes a
                    // per-command error below.
                    if (mnaEx is SessionExpiredException || mnaEx is WebServiceCommunicationException)
                    {
                        throw mnaEx;
                    }
                    else
                    {
                        // The application's own error code is kept here. When it is set, it takes
                        // priority over the HTTP-derived code in the failure loop.
                        mnaCopyDocumentErrorCode = mnaEx.ErrorCode;
                        strEntityErrorCode = mnaEx.Message;
                        copyDocResponse = null;
                    }
                }
                catch (ThreadAbortException ex)
                {
                    // This is logged without the warning level. On .NET Framework the runtime
                    // raises the abort again when the catch block ends.
                    ILCException.HandleException(ex);
                }
                catch (Exception ex)
                {
                    // Unexpected exceptions keep only their message. With no application error
                    // code, the failure loop falls back to the converted HTTP code.
                    ILCException.HandleException(ex, LogMessageType.WARNING);
                    strEntityErrorCode = ex.Message;
                    copyDocResponse = null;
                } //catch
                // A missing typed response or a missing copy-response body counts as failure for
                // the whole batch.
                if (copyDocResponse == null || copyDocResponse.documentCopyResponse == null)
                {
                    // When the service sent a failure status, its message, code and subcode are
                    // used in place of any exception text.
                    if (arcReponse != null && arcReponse.failureResponse != null && arcReponse.failureResponse.m_status != null)
                    {
                        strEntityErrorCode = arcReponse.failureResponse.m_status.message;
                        httpStatusCode = arcReponse.failureResponse.m_status.code;
                        subCode = arcReponse.failureResponse.m_status.subcode;

                    }
                    else
                    {
                        // This fallback applies when nothing at all came back. Example: a null
                        // reply with no exception yields the admin message, with "400" and
                        // "GEN_0000" going into ConvertWSBErrorCode.
                        if (strEntityErrorCode == string.Empty)
                        {
                            strEntityErrorCode = "Please contact the System Admin";
                        }
                        httpStatusCode = "400";
                        subCode = "GEN_0000";
                    }
                    foreach (SyncCopyDocumentCommand syncCopyDocCommandObj in syncDocumentCmds)
                    {
                        syncCopyDocCommandObj.setStatus((int)SyncCommandStatus.Error);
                        syncCopyDocCommandObj.Progress = 100;
                        syncCopyDocCommandObj.ErrorReason = strEntityErrorCode;
                        syncCopyDocCommandObj.EndDateTime = DateTime.Now;
                        // WSB error code choice: a captured exception error code is used as it is;
                        // otherwise the code comes from the HTTP code and subcode.
                        if (string.IsNullOrEmpty(mnaCopyDocumentErrorCode))
                        {
                            syncCopyDocCommandObj.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(httpStatusCode, subCode, ErrorCodeDestination.DB);
                        }
                        else
                        {
                            syncCopyDocCommandObj.WSBErrorCode = mnaCopyDocumentErrorCode;
                        }
                    }
                }//if
                else if (HttpStatusCodeParser.ResponseStatus(int.Parse(copyDocResponse.documentCopyResponse.Status.code)) == ILHttpStatusCode.Ok)
                {
                    int index = 0;
                    foreach (SyncCopyDocumentCommand syncCopyDocCommandObj in syncDocumentCmds)
                    {
                        syncCopyDocCommandObj.setStatus((int)SyncCommandStatus.Complete);
                        syncCopyDocCommandObj.EndDateTime = DateTime.Now;
                        syncCopyDocCommandObj.Progress = 100;
                        syncCopyDocCommandObj.NewItemIndex = syncCopyDocCommandObj.Document.Indexer.Index;
                        syncCopyDocCommandObj.NewItemName = syncCopyDocCommandObj.Document.Name;
                        // New ids are matched by position. With three commands, DocumentPartial[0]
                        // through [2] go to the first, second and third command. A shorter
                        // response array throws IndexOutOfRangeException.
                        syncCopyDocCommandObj.Document.CurrentID = copyDocResponse.documentCopyResponse.DocumentPartial[index].id.ToString();
                        (syncCopyDocCommandObj.Document as Lanvivio.Platform.Arc.ObjectImpl.MnADocument).Version = copyDocResponse.documentCopyResponse.DocumentPartial[index].version;
                        syncCopyDocCommandObj.ErrorReason = copyDocResponse.documentCopyResponse.Status.message;
                        // On success the status code is passed as both the code and the subcode.
                        // For example, "200" and "200" produce the stored success code.
                        syncCopyDocCommandObj.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(copyDocResponse.documentCopyResponse.Status.code, copyDocResponse.documentCopyResponse.Status.code, ErrorCodeDestination.DB);
                        syncCopyDocCommandObj.OldItemIndex = syncCopyDocCommandObj.Document.Indexer.Index;
                        syncCopyDocCommandObj.OldItemName = syncCopyDocCommandObj.Document.Name;
                        index += 1;
                    }

                }
                else
                {
                    // Here the response arrived but its status is not Ok. Every command gets the
                    // service's message and a code built from its status code and m_subcode.
                    foreach (SyncCopyDocumentCommand syncCopyDocCommandObj in syncDocumentCmds)
                    {
                        syncCopyDocCommandObj.setStatus((int)SyncCommandStatus.Error);
                        syncCopyDocCommandObj.EndDateTime = DateTime.Now;
                        syncCopyDocCommandObj.Progress = 100;
                        syncCopyDocCommandObj.ErrorReason = copyDocResponse.documentCopyResponse.Status.message;
                        syncCopyDocCommandObj.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(copyDocResponse.documentCopyResponse.Status.code, copyDocResponse.documentCopyResponse.Status.m_subcode, ErrorCodeDestination.DB);
                        syncCopyDocCommandObj.OldItemIndex = syncCopyDocCommandObj.Document.Indexer.Index;
                        syncCopyDocCommandObj.OldItemName = syncCopyDocCommandObj.Document.Name;
                    }

                }
            }
            return mnaCopyResponse;
        }

        /// <summary>
        /// Fetches the Q&amp;A categories of a workspace with threaded Q&amp;A. It fails by
        /// throwing a WSBCommunicationException that carries the converted service error code.
        /// </summary>
        public QnACategoryResponse GetThreadedQnACategories(AbstractWorkspace workspace)
        {
            RequestProperty requestProperty = new RequestProperty();
            string errorMessage = string.Empty;
            string errorCode = string.Empty;
            requestProperty.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            GetThreadedQnACategoryRequest getThreadedQnACategoryRequest = new GetThreadedQnACategoryRequest();
            getThreadedQnACategoryRequest.getThreadedQnACategoryRequest(requestProperty);
            GetQnACategoryResponse getThreadedQnACategoryResponse = (m_communicator.Invoke(getThreadedQnACategoryRequest) as GetQnACategoryResponse);
            // A failure response is logged and then thrown, so callers never see a partial
            // category list.
            if (getThreadedQnACategoryResponse != null && getThreadedQnACategoryResponse.failureResponse != null)
            {
                WSBCommunicationException wsbEx = new WSBCommunicationException(getThreadedQnACategoryResponse.failureResponse.m_status.message);
                errorCode = getThreadedQnACategoryResponse.failureResponse.m_status.code;
                string subCode = getThreadedQnACategoryResponse.failureResponse.m_status.subcode;
                wsbEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.DB);
                ILCException.HandleException(wsbEx);
                throw wsbEx;
            }
            // The category payload is returned as it is and may hold no categories. The caller
            // checks for null and for an empty array.
            return getThreadedQnACategoryResponse.qnaCategoryResponse;
        }

        /// <summary>
        /// This is the non-threaded version of GetThreadedQnACategories. It uses the same request
        /// flow and the same rule for turning failures into exceptions.
        /// </summary>
        public QnACategoryResponse GetQnACategories(AbstractWorkspace workspace)
        {
            RequestProperty requestProperty = new RequestProperty();
            string errorMessage = string.Empty;
            string errorCode = string.Empty;
            requestProperty.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            GetQnACategoryRequest getQnACategoryRequest = new GetQnACategoryRequest();
            getQnACategoryRequest.getQnACategoryRequest(requestProperty);
            GetQnACategoryResponse getQnACategoryResponse = (m_communicator.Invoke(getQnACategoryRequest) as GetQnACategoryResponse);
            if (getQnACategoryResponse != null && getQnACategoryResponse.failureResponse != null)
            {
                WSBCommunicationException wsbEx = new WSBCommunicationException(getQnACategoryResponse.failureResponse.m_status.message);
                errorCode = getQnACategoryResponse.failureResponse.m_status.code;
                string subCode = getQnACategoryResponse.failureResponse.m_status.subcode;
                wsbEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.DB);
                ILCException.HandleException(wsbEx);
                throw wsbEx;
            }
            return getQnACategoryResponse.qnaCategoryResponse;
        }
        /// <summary>
        /// Builds a destination category from a source category, mapping folder and group ids into
        /// the clone workspace. It returns null when either argument is null.
        /// </summary>
        public Category CreateCategory(Category sourceCategory, AbstractWorkspace cloneExchange)
        {
            Category copyCategory = null;
            if (sourceCategory != null && cloneExchange != null)
            {

                copyCategory = new Category();
                copyCategory.Name = sourceCategory.Name;
                copyCategory.Note = sourceCategory.Note;
                // The linked folder id is translated through the clone workspace, so the copy
                // points at the matching destination folder.
                copyCategory.LinkedFolderId = cloneExchange.GetFolderId(sourceCategory.LinkedFolderId);
                // Empty or null collaboration flags default to "F". Non-empty values are copied as
                // they are.
                copyCategory.IsCollaboration = string.IsNullOrEmpty(sourceCategory.IsCollaboration) ? "F" : sourceCategory.IsCollaboration;
                copyCategory.IsOverrideCollaborationEnabled = string.IsNullOrEmpty(sourceCategory.IsOverrideCollaborationEnabled) ? "F" : sourceCategory.IsOverrideCollaborationEnabled;
                // Days-until-due starts from the category's own value, and each destination with a
                // non-empty value replaces it, so the last such destination wins. Example:
                // category "5", destinations "", "3", "7" gives "7".
                string daysUntilDue = !string.IsNullOrEmpty(sourceCategory.DaysUntilDue) ? sourceCategory.DaysUntilDue : null;
                if (sourceCategory.Destinations != null && sourceCategory.Destinations.Length > 0)
                {
                    copyCategory.Destinations = new Destination[sourceCategory.Destinations.Length];
                    int index = 0;
                    foreach (Destination SourceDestination in sourceCategory.Destinations)
                    {
                        copyCategory.Destinations[index] = new Destination();
                        copyCategory.Destinations[index].AlertRequired = SourceDestination.AlertRequired;
                        // Each destination's group id is translated into the clone workspace.
                        // AlertRequired is copied unchanged.
                        copyCategory.Destinations[index].WorkspaceGroupId = cloneExchange.GetGroupId(SourceDestination.WorkspaceGroupId);
                        if (!string.IsNullOrEmpty(SourceDestination.DaysUntilDue))
                        {
                            daysUntilDue = SourceDestination.DaysUntilDue;
                        }
                        index++;
                    }
                }
                copyCategory.DaysUntilDue = daysUntilDue;
            }
            return copyCategory;
        }

        /// <summary>
        /// Processes each category-copy command on its own. A failure marks only that command as
        /// Error, except for exception types that are thrown on to the caller.
        /// </summary>
        public void CopyQnACategories(List<SyncCopyQnACategoriesCommand> syncCopyQnACategoriesCommands)
        {
            // These values are declared once for the whole loop and shared by every command. Only
            // the success flag is reset at the start of each pass.
            string exceptionErrorCode = string.Empty;
            string errorMessage = string.Empty;
            string errorCode = string.Empty;
            string subCode = string.Empty;
            bool isQnACategoryCopySuccessful = true;
            QnACategoryCreateResponse qnaCategoryCreateResponse = null;
            if (syncCopyQnACategoriesCommands != null)
            {
                foreach (SyncCopyQnACategoriesCommand syncCopyCommand in syncCopyQnACategoriesCommands)
                {
                    // The flag starts true on every pass. It becomes false only when the try block
                    // runs to its end, so any caught exception leaves it true.
                    isQnACategoryCopySuccessful = true;
                    syncCopyCommand.StartDateTime = DateTime.Now;
                    syncCopyCommand.setStatus((int)SyncCommandStatus.InProgress);
                    try
                    {
                        AbstractWorkspace destinationWorkspace = syncCopyCommand.Workspace;
                        string sourceWorkspaceId = destinationWorkspace.getSourceWorkSpaceID();
                        AbstractWorkspace sourceWorkspace = Context.currentContext.User.GetWorkspaceById(sourceWorkspaceId) as AbstractWorkspace;
                        QnACategoryResponse sourceQnACategoryResponse = null;
                        // The threaded endpoint is used only when both Q&A and threaded Q&A are
                        // enabled on the source workspace. Otherwise the plain category call is
                        // used.
                        if (sourceWorkspace.WorkspaceSettings.QAEnabled && sourceWorkspace.WorkspaceSettings.ThreadedQAEnabled)
                        {
                            sourceQnACategoryResponse = GetThreadedQnACategories(sourceWorkspace);
                        }
                        else
                        {
                            sourceQnACategoryResponse = GetQnACategories(sourceWorkspace);
                        }

                        // If the source has no categories, no create request is sent, and the
                        // command still finishes through the normal path.
                        if (sourceQnACategoryResponse != null && sourceQnACategoryResponse.Category != null && sourceQnACategoryResponse.Category.Length > 0)
                        {
                            RequestProperty requestProperty = new RequestProperty();
                            requestProperty.WorkspaceId = long.Parse(destinationWorkspace.getWorkSpaceID());
                            QnACategoryCreateRequest qnaCategoryCreateRequest = new QnACategoryCreateRequest();
                            Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CategoryCreateRequest categoryCreateRequest = new Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CategoryCreateRequest();
                            categoryCreateRequest.Category = new Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.Category[sourceQnACategoryResponse.Category.Length];
                            int index = 0;
                            foreach (Category SourceCategory in sourceQnACategoryResponse.Category)
                            {
                                // Each source category becomes one entry at the same index, mapped
                                // into the destination workspace's folders and groups.
                                categoryCreateRequest.Category[index] = CreateCategory(SourceCategory, destinationWorkspace);
                                index += 1;
                            }
                            string categoryCreateRequestXml = SerializeToXml(categoryCreateRequest, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CategoryCreateRequest));
                            requestProperty.Xml = categoryCreateRequestXml.Trim();
                            qnaCategoryCreateRequest.createQnACategoryRequest(requestProperty);
                            qnaCategoryCreateResponse = (m_communicator.Invoke(qnaCategoryCreateRequest) as QnACategoryCreateResponse);
                            // A failure response becomes a thrown WSBCommunicationException. That
                            // skips the flag update, so this command is recorded through the catch
                            // handlers.
                            if (qnaCategoryCreateResponse != null && qnaCategoryCreateResponse.failureResponse != null)
                            {
                                WSBCommunicationException wsbEx = new WSBCommunicationException(qnaCategoryCreateResponse.failureResponse.m_status.message);
                                errorCode = qnaCategoryCreateResponse.failureResponse.m_status.code;
                                subCode = qnaCategoryCreateResponse.failureResponse.m_status.subcode;
                                wsbEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.DB);
                                ILCException.HandleException(wsbEx);
                                throw wsbEx;
                            }
                        }
                        // Reached only when no exception occurred. The branch below treats false
                        // as the completed case.
                        isQnACategoryCopySuccessful = false;
                    }
                    catch (ILCBaseApplicationException ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.WARNING);
                        // Session expiry, permission and transport exceptions stop the whole
                        // batch. Other application exceptions keep their code and message for this
                        // command.
                        if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                        {
                            throw ex;
                        }
                        else
                        {
                            exceptionErrorCode = ex.ErrorCode;
                            errorMessage = ex.Message;
                        }
                    }
                    catch (ThreadAbortException ex)
                    {
                        ILCException.HandleException(ex);
                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.WARNING);
                        errorMessage = ex.Message;
                    }
                    // The end time is set for every command that reaches this point, whatever its
                    // outcome.
                    syncCopyCommand.EndDateTime = DateTime.Now;
                    if (!isQnACategoryCopySuccessful)
                    {
                        syncCopyCommand.setStatus((int)SyncCommandStatus.Complete);
                        // This default code stays when no create response with a status is
                        // available, for example when the source had no categories.
                        syncCopyCommand.WSBErrorCode = "IL_ARC_200_200";
                        if (qnaCategoryCreateResponse != null && qnaCategoryCreateResponse.categroyCreateResponse != null && qnaCategoryCreateResponse.categroyCreateResponse.Status != null)
                        {
                            syncCopyCommand.ErrorReason = qnaCategoryCreateResponse.categroyCreateResponse.Status.message;

                            // A status of 200, 201 or 202 is passed as both code and subcode. Any
                            // other status is passed with its own m_subcode.
                            if (qnaCategoryCreateResponse.categroyCreateResponse.Status.code == "200" || qnaCategoryCreateResponse.categroyCreateResponse.Status.code == "201" || qnaCategoryCreateResponse.categroyCreateResponse.Status.code == "202")
                            {
                                syncCopyCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(qnaCategoryCreateResponse.categroyCreateResponse.Status.code, qnaCategoryCreateResponse.categroyCreateResponse.Status.code, ErrorCodeDestination.DB);
                            }
                            else
                            {
                                syncCopyCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(qnaCategoryCreateResponse.categroyCreateResponse.Status.code, qnaCategoryCreateResponse.categroyCreateResponse.Status.m_subcode, ErrorCodeDestination.DB);
                            }
                        }
                    }
                    else
                    {
                        // The Error branch stores the captured exception code and message. Both
                        // are empty strings if the caught exception gave none.
                        syncCopyCommand.setStatus((int)SyncCommandStatus.Error);
                        syncCopyCommand.WSBErrorCode = exceptionErrorCode;
                        syncCopyCommand.ErrorReason = errorMessage;
                    }
                }
            }
        }
    }

}
