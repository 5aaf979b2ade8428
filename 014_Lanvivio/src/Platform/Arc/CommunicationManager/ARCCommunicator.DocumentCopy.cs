/*
 * Copies documents and Q&A categories from a source workspace into a target workspace by building
 * XML requests and sending them through a shared ARC communicator. CopyDocument puts every
 * document copy command into one request and then writes the outcome back onto each command.
 * CopyQnACategories sends one request per command: it fetches the source categories through
 * GetThreadedQnACategories or GetQnACategories and clones each one through CreateCategory.
 * Commands move from Processing to Complete or Error, and their error codes pass through
 * CommonUtilities.ConvertWSBErrorCode. Session-expiry and web-service communication exceptions are
 * rethrown to the caller, while other failures are recorded on the commands.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Security;
    using System.Xml;
    using System.Security.Cryptography.X509Certificates;
    using Lanvivio.Common.BusinessObject.Interface;
    using SB = Lanvivio.Common.Utilities.SystemParameterBag;
    using ILIssue = Lanvivio.Common.Utilities.Issue;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Log.Logger;
    using Lanvivio.Log.LoggerFactory;
    using Lanvivio.Communication;
    using Lanvivio.MeetingSpace;
    using Lanvivio.Communication.CommunicationPackage;
    using Lanvivio.Common.Utilities.Properties;
    using Lanvivio.Common;
    using Lanvivio.DocumentMailer.ObjectImpl;
    using Lanvivio.Platform.ObjectImpl;
    using System.Reflection.Emit;
    using Communicator.ARC.SerializedClass;
    using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
    using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
    using Lanvivio.Platform.Arc.CommunicationManager.Request;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Platform.Arc.ObjectImpl;
    using HighSpeedFileTransfer;
    using Lanvivio.UserPreferenceManager.CommunicationManager;
    using Lanvivio.Platform.SyncManager;
    using Lanvivio.Platform.IntegrationInterface.Notification;
    using SerializedResponseObject = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
    using QnACategoryResponse = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.QnACategoryResponse;

    /// <summary>
    /// Serves as an ICommunicator and a FileTransferClient_Callback; the methods below turn sync
    /// commands and workspace objects into serialized ARC request objects and map the replies back
    /// onto those commands.
    /// </summary>
    [Serializable]
    public class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// arcCommuncator
        /// </summary>
        private static IArcCommunicator m_communicator = null; // THIS IS THE INTERFACE CONTAINING COMMUNICATION SERVICES

        /// <summary>
        /// Sends one batched copy request for all commands and records the result on each command:
        /// status, start and end times, progress, error reason and code, and on success the new ID
        /// and version. The workspace and source workspace IDs come only from the first command's
        /// document, so the request uses that workspace pair for the whole list.
        /// </summary>
        public List<ServerReport> CopyDocument(List<SyncCopyDocumentCommand> syncDocumentCmds)
        {
            List<ServerReport> lstServerReport = new List<ServerReport>();
            // A null or empty list sends nothing and returns the empty list.
            if (syncDocumentCmds != null && syncDocumentCmds.Count > 0)
            {
                // message and errorCode are filled from a caught exception; strErrorCode and
                // strSubErrorCode are filled from a failure response or from the fallback values
                // below.
                string message = string.Empty;
                string strErrorCode = string.Empty;
                string strSubErrorCode = string.Empty;
                string errorCode = string.Empty;
                CopyDocumentRequest reqCopyDocument = new CopyDocumentRequest();
                CopyDocumentResponse copyDocResponseObj = null;
                ARCResponse response = null;
                DocumentCopyRequest copyDocumentsObj = new DocumentCopyRequest();
                // One documentCreate slot per command, filled in list order; the success path
                // later reads the reply's DocumentPartial entries by the same positions.
                copyDocumentsObj.m_documentsCopy = new documentCreate[syncDocumentCmds.Count];
                RequestProperty reqProperty = new RequestProperty();
                // long.Parse throws FormatException if the workspace ID is not numeric, and that
                // happens before any command is marked Processing.
                reqProperty.WorkspaceId = long.Parse(syncDocumentCmds[0].Document.Workspace.getWorkSpaceID());

                reqCopyDocument.SourceWorkspaceId = syncDocumentCmds[0].Document.Workspace.getSourceWorkSpaceID();
                reqCopyDocument.SyncCopy = true;
                int documentCount = 0;

                foreach (SyncCopyDocumentCommand syncDocCmd in syncDocumentCmds)
                {
                    // Each command is stamped and marked Processing before its entry is built, so
                    // an exception thrown while building leaves this command and the earlier ones
                    // in Processing.
                    syncDocCmd.StartDateTime = System.DateTime.Now;
                    syncDocCmd.setStatus(SyncCommandStatus.Processing);
                    copyDocumentsObj.m_documentsCopy[documentCount] = new documentCreate();
                    documentCreate documentRequestObj = copyDocumentsObj.m_documentsCopy[documentCount];
                    document docObj = new document();
                    // Precondition: each command's document must be an MnADocument, because the as
                    // cast yields null otherwise and the next line dereferences it.
                    MnADocument document = syncDocCmd.Document as MnADocument;
                    documentRequestObj.SourceDocumentId = document.SourceCurrentID;

                    // Only when custom fields are enabled and the workspace carries the
                    // CustomFieldsMap change status, the source document is looked up in the
                    // source workspace and its custom field values are copied onto the new
                    // document.
                    if (syncDocCmd.Document.Workspace.IsCustomFieldEnabled && syncDocCmd.Document.Workspace.hasStatus(ChangeStatus.CustomFieldsMap))
                    {
                        string sourceWS = document.Workspace.getSourceWorkSpaceID();
                        AbstractWorkspace sourceWorkspace = Context.currentContext.User.GetWorkspaceById(sourceWS) as AbstractWorkspace;
                        sourceWorkspace.getTopLevelFolders();
                        AbstractDocument sourceDoc = sourceWorkspace.GetContentAsBusinessObject(documentRequestObj.SourceDocumentId) as AbstractDocument;
                        document.CopyCustomFieldsValue(sourceDoc.CustomFields as CustomFieldValue[]);
                    }

                    // Ownership comes from the source document: the type is copied as is, while
                    // the owning group and user are resolved by their IDs among the target
                    // workspace's own groups and users. When both settings are on, the source
                    // lookup runs twice.
                    if (syncDocCmd.Document.Workspace.WorkspaceSettings.DocumentOwnershipEnabled)
                    {
                        string sourceWS = document.Workspace.getSourceWorkSpaceID();
                        AbstractWorkspace sourceWorkspace = Context.currentContext.User.GetWorkspaceById(sourceWS) as AbstractWorkspace;
                        sourceWorkspace.getTopLevelFolders();
                        AbstractDocument sourceDoc = sourceWorkspace.GetContentAsBusinessObject(documentRequestObj.SourceDocumentId) as AbstractDocument;
                        document.OwnershipType = sourceDoc.OwnershipType;
                        if (sourceDoc.OwningGroup != null)
                        {
                            document.OwningGroup = (IWorkspaceUserGroup)document.Workspace.GetGroup(sourceDoc.OwningGroup.CurrentID);
                        }
                        if (sourceDoc.OwningUser != null)
                        {
                            document.OwningUser = (IWorkspaceUser)document.Workspace.GetUser(sourceDoc.OwningUser.CurrentId);
                        }
                    }

                    destination destinationObj = new destination();
                    Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId entityObj = new Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId();
                    entityObj.Type = EntityType.folder;
                    entityObj.Id = document.ParentID;
                    destinationObj.m_entityId = entityObj;

                    // Core document fields; the order number is sent as a string.
                    docObj.m_indexNumber = document.Indexer.Index;
                    docObj.m_name = document.Name;
                    docObj.m_parentId = document.ParentID;
                    docObj.m_orderNumber = document.getOrderNumber().ToString();
                    docObj.m_mimeType = document.MimeType;

                    // The workspace is cast to ArcWorkspace to read EffectiveDateEnabled; an
                    // effective date is sent only when that flag is on and the document has a
                    // date.
                    if ((document.Workspace as ArcWorkspace).EffectiveDateEnabled)
                    {
                        if (document.EffectiveDate != null)
                        {
                            Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.effectiveDate objeffectiveDate = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.effectiveDate();
                            // The date goes over the wire as the digits of the millisecond value
                            // returned by ConvertDateTimeToJavaMiliSecond.
                            objeffectiveDate.Milliseconds = Convert.ToString(objeffectiveDate.ConvertDateTimeToJavaMiliSecond(document.EffectiveDate.Value));
                            docObj.m_effectiveDate = objeffectiveDate;
                        }
                    }
                    docObj.m_note = document.Note;
                    // Boolean flags are sent as the strings T and F.
                    docObj.m_noteRequired = (document.NoteRequired) ? "T" : "F";
                    docObj.m_updateReason = document.UpdateReason;

                    // Only updated custom fields are sent. Each dictionary entry becomes one Field
                    // with the key as Id and the value as FieldValue, so three updated fields
                    // produce a three-element array. A null or empty dictionary leaves
                    // CustomFields unset.
                    Dictionary<string, string> updatedCustomFields = document.getUpdatedCustomFields();
                    if (updatedCustomFields != null && updatedCustomFields.Count > 0)
                    {
                        docObj.CustomFields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields();
                        docObj.CustomFields.fields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field[updatedCustomFields.Count];
                        int index = 0;
                        foreach (KeyValuePair<string, string> customFieldPair in updatedCustomFields)
                        {
                            docObj.CustomFields.fields[index] = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field();
                            docObj.CustomFields.fields[index].Id = customFieldPair.Key;
                            docObj.CustomFields.fields[index].FieldValue = customFieldPair.Value;
                            index++;
                        }
                    }

                    // Ownership is sent only when ownership is enabled, the type is not None, and
                    // at least one of group or user is set.
                    if (document.Workspace.WorkspaceSettings.DocumentOwnershipEnabled && document.OwnershipType != DocumentOwnershipType.None)
                    {
                        if (document.OwningGroup != null || document.OwningUser != null)
                        {
                            docObj.Ownership = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Ownership();
                            if (document.OwningGroup != null)
                            {
                                docObj.Ownership.OwnershipType = "GROUP";

                                docObj.Ownership.OwnershipGroup = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.OwnershipGroup();
                                docObj.Ownership.OwnershipGroup.GroupId = document.OwningGroup.CurrentID;
                                docObj.Ownership.OwnershipGroup.GroupName = document.OwningGroup.GroupDetails.GroupName;
                                docObj.Ownership.OwnershipGroup.GroupType = document.OwningGroup.GroupDetails.GroupType.ToString();
                            }

                            // The type ends as GROUP with only a group, USER with only a user, and
                            // GROUPUSER with both, because the GROUP set above is overwritten to
                            // USER and then to GROUPUSER.
                            if (document.OwningUser != null)
                            {
                                docObj.Ownership.OwnershipType = "USER";
                                if (document.OwningGroup != null)
                                {
                                    docObj.Ownership.OwnershipType = "GROUPUSER";
                                }
                                docObj.Ownership.OwnershipUser = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.OwnershipUser();
                                docObj.Ownership.OwnershipUser.Id = document.OwningUser.CurrentId;
                                docObj.Ownership.OwnershipUser.EmailId = document.OwningUser.UserDetails.EmailId;
                                docObj.Ownership.OwnershipUser.FirstName = document.OwningUser.UserDetails.FirstName;
                                docObj.Ownership.OwnershipUser.LastName = document.OwningUser.UserDetails.LastName;
                                docObj.Ownership.OwnershipUser.Organization = document.OwningUser.UserDetails.Organization;
                                // UserID is read through a cast to AbstractWorkspaceUser, so the
                                // owning user must be of that type.
                                docObj.Ownership.OwnershipUser.UserId = (document.OwningUser as AbstractWorkspaceUser).UserID;
                            }
                        }
                    }

                    docObj.m_isPrivate = (document.IsPrivate) ? "T" : "F";
                    // Permissions are built from the document by
                    // CommunicatorUtility.CreateDocumentPermission.
                    documentRequestObj.Permission = CommunicatorUtility.CreateDocumentPermission(document);
                    documentRequestObj.document = docObj;
                    documentCount++;
                }
                // The whole batch is serialized once and the trimmed XML is stored on the request
                // property, which copyDocumentRequest receives before Invoke sends the request.
                string writeStream = SerializeToXml(copyDocumentsObj, typeof(DocumentCopyRequest));
                reqProperty.Xml = writeStream.Trim();
                try
                {
                    reqCopyDocument.copyDocumentRequest(reqProperty);
                    // If the reply is not a CopyDocumentResponse, the as cast leaves
                    // copyDocResponseObj null and the failure branch below falls back to
                    // response.failureResponse.
                    response = m_communicator.Invoke(reqCopyDocument);
                    copyDocResponseObj = response as CopyDocumentResponse;
                }
                catch (ILCBaseApplicationException bAseException)
                {
                    ILCException.HandleException(bAseException, LogMessageType.Error);
                    // Session-expiry and web-service communication exceptions stop the whole batch
                    // and reach the caller, leaving every command in Processing. Other application
                    // exceptions keep their ErrorCode and message for the commands.
                    if (bAseException is SessionExpiredException || bAseException is WebServiceCommunicationException)
                    {
                        throw bAseException;
                    }
                    errorCode = bAseException.ErrorCode;
                    message = bAseException.Message;
                    copyDocResponseObj = null;
                }
                catch (ThreadAbortException thAbortExce)
                {
                    ILCException.HandleException(thAbortExce);
                }
                catch (Exception exce)
                {
                    // Any other exception keeps only its message; errorCode stays empty, so the
                    // command error code is derived from the fallback codes below.
                    ILCException.HandleException(exce, LogMessageType.Error);
                    message = exce.Message;
                    copyDocResponseObj = null;
                }

                // Failure path, reached when Invoke threw (response stays null), when the reply
                // was not a CopyDocumentResponse, or when it has no documentCopyResponse.
                if (copyDocResponseObj == null || copyDocResponseObj.documentCopyResponse == null)
                {
                    // A server failure status supplies the message, code and subcode.
                    if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
                    {
                        message = response.failureResponse.m_status.message;
                        strErrorCode = response.failureResponse.m_status.code;
                        strSubErrorCode = response.failureResponse.m_status.subcode;
                    }
                    else
                    {
                        // Fallback: keep the exception message if there is one, otherwise use a
                        // generic text, with code 400 and subcode GEN_0000.
                        if (message == string.Empty)
                        {
                            message = "Please contact the System Admin";
                        }
                        strErrorCode = "400";
                        strSubErrorCode = "GEN_0000";
                    }
                    // Every command in the batch fails together, since all of them were sent as
                    // one request.
                    foreach (SyncCopyDocumentCommand syncDocCmd in syncDocumentCmds)
                    {
                        syncDocCmd.setStatus(SyncCommandStatus.Error);
                        syncDocCmd.Progress = 100;
                        syncDocCmd.ErrorReason = message;
                        syncDocCmd.EndDateTime = DateTime.Now;
                        // An application exception's own ErrorCode is used as is; otherwise the
                        // code and subcode are converted. Example: a plain Exception leaves
                        // errorCode empty, so ConvertWSBErrorCode receives 400 and GEN_0000.
                        if (String.IsNullOrEmpty(errorCode))
                        {
                            syncDocCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(strErrorCode, strSubErrorCode, ErrorCodeDestination.CommandResultError);
                        }
                        else
                        {
                            syncDocCmd.WSBErrorCode = errorCode;
                        }
                    }
                }
                else if ((int)HttpStatusCodeParser.ResponseStatus(int.Parse(copyDocResponseObj.documentCopyResponse.Status.code)) == 200)
                {
                    // Replies are matched to commands by position: the command at index i takes
                    // its new ID and version from DocumentPartial[i], so the reply must list at
                    // least as many partials as there are commands, in request order.
                    int index = 0;
                    foreach (SyncCopyDocumentCommand syncDocCmd in syncDocumentCmds)
                    {
                        syncDocCmd.setStatus(SyncCommandStatus.Complete);
                        syncDocCmd.EndDateTime = DateTime.Now;
                        syncDocCmd.Progress = 100;
                        syncDocCmd.NewItemIndex = syncDocCmd.Document.Indexer.Index;
                        syncDocCmd.NewItemName = syncDocCmd.Document.Name;
                        syncDocCmd.Document.CurrentID = copyDocResponseObj.documentCopyResponse.DocumentPartial[index].id.ToString();
                        (syncDocCmd.Document as MnADocument).Version = copyDocResponseObj.documentCopyResponse.DocumentPartial[index].version;
                        
                        syncDocCmd.ErrorReason = copyDocResponseObj.documentCopyResponse.Status.message;
                        // On success the status code is passed to ConvertWSBErrorCode as both code
                        // and subcode.
                        syncDocCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(copyDocResponseObj.documentCopyResponse.Status.code, copyDocResponseObj.documentCopyResponse.Status.code, ErrorCodeDestination.CommandResultError);                        
                        // OldItemIndex and OldItemName are taken from the same document values as
                        // NewItemIndex and NewItemName.
                        syncDocCmd.OldItemIndex = syncDocCmd.Document.Indexer.Index;
                        syncDocCmd.OldItemName = syncDocCmd.Document.Name;
                        index++;
                    }
                }
                else
                {
                    // Any other status fails every command with the server's message, and the code
                    // is converted together with m_subcode.
                    foreach (SyncCopyDocumentCommand syncDocCmd in syncDocumentCmds)
                    {
                        syncDocCmd.setStatus(SyncCommandStatus.Error);
                        syncDocCmd.EndDateTime = DateTime.Now;
                        syncDocCmd.Progress = 100;
                        syncDocCmd.ErrorReason = copyDocResponseObj.documentCopyResponse.Status.message;
                        syncDocCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(copyDocResponseObj.documentCopyResponse.Status.code, copyDocResponseObj.documentCopyResponse.Status.m_subcode, ErrorCodeDestination.CommandResultError);
                        syncDocCmd.OldItemIndex = syncDocCmd.Document.Indexer.Index;
                        syncDocCmd.OldItemName = syncDocCmd.Document.Name;
                    }
                }
            }
            return lstServerReport;
        }

        /// <summary>
        /// Fetches the threaded Q&amp;A categories of the given workspace. A failureResponse
        /// becomes a WSBCommunicationException whose ErrorCode is converted from the status code
        /// and subcode, and that exception is logged and thrown. Otherwise the reply's
        /// qnaCategoryResponse is returned.
        /// </summary>
        public QnACategoryResponse GetThreadedQnACategories(AbstractWorkspace workspace)
        {
            RequestProperty request = new RequestProperty();
            string message = string.Empty;
            string errorCode = string.Empty;
            // The workspace ID must parse as a long, or long.Parse throws before any request is
            // sent.
            request.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
            GetThreadedQnACategoryRequest getThreadedQnACategoryRequest = new GetThreadedQnACategoryRequest();
            getThreadedQnACategoryRequest.getThreadedQnACategoryRequest(request);
            GetQnACategoryResponse response = m_communicator.Invoke(getThreadedQnACategoryRequest) as GetQnACategoryResponse;

            if (response != null && response.failureResponse != null)
            {
                WSBCommunicationException wsbException = new WSBCommunicationException(response.failureResponse.m_status.message);
                // message receives the status code and errorCode receives the subcode;
                // ConvertWSBErrorCode takes them in that code-then-subcode order.
                message = response.failureResponse.m_status.code;
                errorCode = response.failureResponse.m_status.subcode;
                wsbException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(message, errorCode, ErrorCodeDestination.CommandResultError);
                ILCException.HandleException(wsbException);
                throw wsbException;
            }
            return response.qnaCategoryResponse;
        }

        /// <summary>
        /// Same flow as GetThreadedQnACategories, but it sends a GetQnACategoryRequest for the
        /// non-threaded category list; both replies are read as GetQnACategoryResponse.
        /// </summary>
        public QnACategoryResponse GetQnACategories(AbstractWorkspace workspace)
        {
            RequestProperty request = new RequestProperty();
            string message = string.Empty;
            string errorCode = string.Empty;
            request.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
            GetQnACategoryRequest getQnACategoryRequest = new GetQnACategoryRequest();
            getQnACategoryRequest.getQnACategoryRequest(request);
            GetQnACategoryResponse response = m_communicator.Invoke(getQnACategoryRequest) as GetQnACategoryResponse;

            if (response != null && response.failureResponse != null)
            {
                WSBCommunicationException wsbException = new WSBCommunicationException(response.failureResponse.m_status.message);
                message = response.failureResponse.m_status.code;
                errorCode = response.failureResponse.m_status.subcode;
                wsbException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(message, errorCode, ErrorCodeDestination.CommandResultError);
                ILCException.HandleException(wsbException);
                throw wsbException;
            }
            return response.qnaCategoryResponse;
        }

        /// <summary>
        /// Builds a copy of a source category for the target workspace, translating folder and
        /// group IDs through cloneExchange. Returns null if either argument is null.
        /// </summary>
        public SerializedResponseObject.Category CreateCategory(SerializedResponseObject.Category sourceCategory, AbstractWorkspace cloneExchange)
        {
            SerializedResponseObject.Category category = null;
            if (sourceCategory != null && cloneExchange != null)
            {
                category = new SerializedResponseObject.Category();
                category.Name = sourceCategory.Name;
                category.Note = sourceCategory.Note;
                // GetFolderId translates the linked folder ID into the matching folder of the
                // target workspace.
                category.LinkedFolderId = cloneExchange.GetFolderId(sourceCategory.LinkedFolderId);
                // Null or empty collaboration flags default to F.
                category.IsCollaboration = string.IsNullOrEmpty(sourceCategory.IsCollaboration) ? "F" : sourceCategory.IsCollaboration;
                category.IsOverrideCollaborationEnabled = string.IsNullOrEmpty(sourceCategory.IsOverrideCollaborationEnabled) ? "F" : sourceCategory.IsOverrideCollaborationEnabled;

                // DaysUntilDue starts from the category's own value (null when empty), and any
                // destination with a non-empty value overrides it, with the last one winning.
                // Example: a category value of 5 with destination values empty, 3 and 7 ends as 7;
                // a value of 5 with no destination values stays 5.
                string daysUntilDue = !string.IsNullOrEmpty(sourceCategory.DaysUntilDue) ? sourceCategory.DaysUntilDue : null;

                // Each new destination keeps its AlertRequired flag and gets its group ID
                // translated by GetGroupId; no DaysUntilDue value is set on the new destinations.
                if (sourceCategory.Destinations != null && sourceCategory.Destinations.Length != 0)
                {
                    category.Destinations = new SerializedResponseObject.Destination[sourceCategory.Destinations.Length];
                    int index = 0;
                    foreach (var destination in sourceCategory.Destinations)
                    {
                        category.Destinations[index] = new SerializedResponseObject.Destination();
                        category.Destinations[index].AlertRequired = destination.AlertRequired;
                        category.Destinations[index].WorkspaceGroupId = cloneExchange.GetGroupId(destination.WorkspaceGroupId);
                        if (!string.IsNullOrEmpty(destination.DaysUntilDue))
                        {
                            daysUntilDue = destination.DaysUntilDue;
                        }
                        index++;
                    }
                }
                category.DaysUntilDue = daysUntilDue;
            }
            return category;
        }

        /// <summary>
        /// Copies Q&amp;A categories for each command separately, with one create request per
        /// command. For each command it reads the categories of the source workspace, clones them
        /// with CreateCategory and sends them to the command's own workspace. A failure is recorded
        /// on that command and the loop continues, except for session-expiry, permission and
        /// web-service communication exceptions, which are rethrown and leave the remaining
        /// commands unprocessed.
        /// </summary>
        public void CopyQnACategories(List<SyncCopyQnACategoriesCommand> syncCopyQnACategoriesCommands)
        {
            string message = string.Empty;
            string errorCode = string.Empty;
            string strErrorCode = string.Empty;
            string strSubErrorCode = string.Empty;
            bool isValid = true;

            QnACategoryCreateResponse createQnaCategoriesResponse = null;


            if (syncCopyQnACategoriesCommands != null)
            {
                foreach (SyncCopyQnACategoriesCommand syncCopyQnACategoriesCommand in syncCopyQnACategoriesCommands)
                {
                    isValid = true;
                    createQnaCategoriesResponse = null;
                    syncCopyQnACategoriesCommand.StartDateTime = System.DateTime.Now;
                    syncCopyQnACategoriesCommand.setStatus(SyncCommandStatus.Processing);
                    try
                    {
                        AbstractWorkspace currentWorkspace = syncCopyQnACategoriesCommand.Workspace;
                        string sourceWS = currentWorkspace.getSourceWorkSpaceID();
                        // The source workspace is found among the current user's workspaces by the
                        // source workspace ID.
                        AbstractWorkspace sourceWorkspace = Context.currentContext.User.GetWorkspaceById(sourceWS) as AbstractWorkspace;

                        QnACategoryResponse getCategoryResponse = null;
                        // Threaded categories are read only when both Q&A and threaded Q&A are
                        // enabled on the source workspace; otherwise the plain category list is
                        // read.
                        if (sourceWorkspace.WorkspaceSettings.QAEnabled && sourceWorkspace.WorkspaceSettings.ThreadedQAEnabled)
                        {
                            getCategoryResponse = GetThreadedQnACategories(sourceWorkspace);
                        }
                        else
                        {
                            getCategoryResponse = GetQnACategories(sourceWorkspace);
                        }

                        // With no source categories no create request is sent, and the command
                        // still completes below.
                        if (getCategoryResponse != null && getCategoryResponse.Category != null && getCategoryResponse.Category.Length != 0)
                        {
                            RequestProperty requestProperty = new RequestProperty();
                            requestProperty.WorkspaceId = long.Parse(currentWorkspace.getWorkSpaceID());
                            QnACategoryCreateRequest createQnaCategories = new QnACategoryCreateRequest();
                            SerializedResponseObject.CategoryCreateRequest createQnaCategoriesRequestObj = new SerializedResponseObject.CategoryCreateRequest();

                            createQnaCategoriesRequestObj.Category = new SerializedResponseObject.Category[getCategoryResponse.Category.Length];
                            int index = 0;
                            foreach (var category in getCategoryResponse.Category)
                            {
                                // Each clone has its folder and group IDs translated against the
                                // target workspace; a null source entry leaves a null slot.
                                createQnaCategoriesRequestObj.Category[index] = CreateCategory(category, currentWorkspace);
                                index++;
                            }

                            string writeStream = SerializeToXml(createQnaCategoriesRequestObj, typeof(SerializedResponseObject.CategoryCreateRequest));
                            requestProperty.Xml = writeStream.Trim();

                            createQnaCategories.createQnACategoryRequest(requestProperty);

                            createQnaCategoriesResponse = m_communicator.Invoke(createQnaCategories) as QnACategoryCreateResponse;

                            // A failure reply is raised as a WSBCommunicationException that is
                            // logged, thrown and caught by the handlers below, so it is recorded
                            // on this command.
                            if (createQnaCategoriesResponse != null && createQnaCategoriesResponse.failureResponse != null)
                            {
                                WSBCommunicationException wsbException = new WSBCommunicationException(createQnaCategoriesResponse.failureResponse.m_status.message);
                                strErrorCode = createQnaCategoriesResponse.failureResponse.m_status.code;
                                strSubErrorCode = createQnaCategoriesResponse.failureResponse.m_status.subcode;
                                wsbException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(strErrorCode, strSubErrorCode, ErrorCodeDestination.CommandResultError);
                                ILCException.HandleException(wsbException);
                                throw wsbException;
                            }
                        }
                        // isValid is cleared only when the try block finishes without an
                        // exception, so false marks success and true marks failure.
                        isValid = false;
                    }
                    catch (ILCBaseApplicationException bAseException)
                    {
                        ILCException.HandleException(bAseException, LogMessageType.Error);
                        // Unlike CopyDocument, PermissionException is rethrown here as well; a
                        // rethrow leaves the current command in Processing with no end time.
                        if (bAseException is SessionExpiredException || bAseException is PermissionException || bAseException is WebServiceCommunicationException)
                        {
                            throw bAseException;
                        }
                        errorCode = bAseException.ErrorCode;
                        message = bAseException.Message;
                    }
                    catch (ThreadAbortException thAbortExce)
                    {
                        ILCException.HandleException(thAbortExce);
                    }
                    catch (Exception exce)
                    {
                        ILCException.HandleException(exce, LogMessageType.Error);
                        message = exce.Message;
                    }
                    // The end time is stamped for every command that reaches this point, whether
                    // it succeeded or failed.
                    syncCopyQnACategoriesCommand.EndDateTime = System.DateTime.Now;

                    if (!isValid)
                    {
                        syncCopyQnACategoriesCommand.setStatus(SyncCommandStatus.Complete);
                        // Default success code, kept as is when no create reply status exists,
                        // such as when the source had no categories.
                        syncCopyQnACategoriesCommand.WSBErrorCode = "IL_ARC_200_200";
                        if (createQnaCategoriesResponse != null && createQnaCategoriesResponse.categroyCreateResponse != null && createQnaCategoriesResponse.categroyCreateResponse.Status != null)
                        {
                            syncCopyQnACategoriesCommand.ErrorReason = createQnaCategoriesResponse.categroyCreateResponse.Status.message;

                            // For 200, 201 or 202 the status code is passed as both code and
                            // subcode; other codes are converted with m_subcode.
                            if (createQnaCategoriesResponse.categroyCreateResponse.Status.code == "200" || createQnaCategoriesResponse.categroyCreateResponse.Status.code == "201" || createQnaCategoriesResponse.categroyCreateResponse.Status.code == "202")
                            {
                                syncCopyQnACategoriesCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(createQnaCategoriesResponse.categroyCreateResponse.Status.code, createQnaCategoriesResponse.categroyCreateResponse.Status.code, ErrorCodeDestination.CommandResultError);

                            }
                            else
                            {
                                syncCopyQnACategoriesCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(createQnaCategoriesResponse.categroyCreateResponse.Status.code, createQnaCategoriesResponse.categroyCreateResponse.Status.m_subcode, ErrorCodeDestination.CommandResultError);
                            }
                        }
                    }
                    else
                    {
                        // Failure keeps the caught exception's ErrorCode, which is not set for
                        // non-application exceptions, together with its message.
                        syncCopyQnACategoriesCommand.setStatus(SyncCommandStatus.Error);
                        syncCopyQnACategoriesCommand.WSBErrorCode = errorCode;
                        syncCopyQnACategoriesCommand.ErrorReason = message;
                    }
                }
            }
        }
    }
}
