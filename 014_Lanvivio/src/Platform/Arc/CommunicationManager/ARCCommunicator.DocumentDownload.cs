/*
 * Downloads a workspace's documents from the ARC server, maps each returned record onto an
 * INT.MnADocument, and fetches the workspace's index settings. downloadDocuments builds a
 * GetDocumentRequest and sends it through CGLGetDocumentsImpl. It copies whichever status came
 * back into a ServerReport and, on success, fills the downloadedDocuments field and the
 * workspace's ServerObjectList with one mapped document per record. While mapping, it may lazily
 * load the workspace's published custom document fields and its user list, and it resolves owners
 * against the workspace's groups and users. getWorkspaceSetting sends an IndexSettingRequest
 * through the static m_communicator and hands the response to AssignWorkspaceSettings along with
 * the workspace's current settings object.
 */
#region

using System;
using System.Text;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Interface.Query;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.ViewController;
using Lanvivio.Platform.BusinessObject;
using Lanvivio.Platform.BusinessObject.Interface;
using Lanvivio.Platform.BusinessObject.Interface.Query;
using Lanvivio.Platform.Communication;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Exceptions;
using Lanvivio.Platform.ExceptionsV2.Arc;
using Lanvivio.Platform.ObjectImpl;
using INT = Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Utilities;

#endregion

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    [Serializable]
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region Variables

        /// <summary>
        /// Static, so one communicator is shared by every ARCCommunicator instance;
        /// getWorkspaceSetting sends its IndexSettingRequest through it.
        /// </summary>
        static IArcCommunicator m_communicator;

        #endregion
        /// <summary>
        /// Result of the latest downloadDocuments call whose success status carried a document
        /// array, one entry per server record in response order; the two failure paths and a
        /// success without documents leave the previous array in place.
        /// </summary>
        private INT.MnADocument[] downloadedDocuments;

        #region Member Functions

        /// <summary>
        /// Requests all documents of the workspace and returns a ServerReport holding the server
        /// status. Which status is present decides the path: a success status is taken whatever its
        /// code, a failure status also marks the workspace's documents as failed to load, and a
        /// missing response or status yields a fixed generic error. Server errors come back in the
        /// report, but parse failures on the workspace id or a file size throw.
        /// </summary>
        public ServerReport downloadDocuments(INT.ArcWorkspace workspace)
        {
            logInfo("Communication Download Documents - Start - Time -> ");
            ServerReport serverReport = new ServerReport();
            // Runs after the start log and the report object are created, and before any member of
            // workspace is read in the next steps.
            CommonUtilities.ValidateParameter("downloadDocuments", workspace);
            GetDocumentRequest request = new GetDocumentRequest();
            request.ReturnCustomFields = true;
            // Ownership data is only asked for when the workspace has document ownership enabled;
            // custom fields are always asked for.
            request.ReturnDocumentOwnership = workspace.WorkspaceSettings.DocumentOwnershipEnabled;
            // int.Parse throws for a workspace id that is not numeric or exceeds Int32 range, e.g.
            // "3000000000", whereas getWorkspaceSetting parses the same id as Int64.
            request.getDocuments(int.Parse(workspace.getWorkSpaceID()));
            GetDocumentResponse response = CGLGetDocumentsImpl(request);

            // Each link of the chain is checked, so a null response or null inner object falls
            // through to the failure or generic branch instead of throwing here.
            if (response != null && response.m_getDocumentResponse != null &&
                response.m_getDocumentResponse.m_statuss != null)
            {
                serverReport.Code = response.m_getDocumentResponse.m_statuss.code;
                serverReport.Message = response.m_getDocumentResponse.m_statuss.message;
                serverReport.ErrorCode = response.m_getDocumentResponse.m_statuss.errorId;
                serverReport.SubCode = response.m_getDocumentResponse.m_statuss.subCode;
                // Code and SubCode both feed the conversion, so they are assigned before it.
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(serverReport.Code, serverReport.SubCode, ErrorCodeDestination.ARC);

                // A success status with a null document array still returns the filled report but
                // leaves downloadedDocuments and NoOfDocuments as they were; an empty array
                // replaces them with an empty result and a count of 0.
                if (response.m_getDocumentResponse.document != null)
                {
                    // Cache for the workspace's active published custom document fields, fetched
                    // at most once per call and only when some document carries at least one
                    // custom field.
                    ICustomField[] defCustomFields = null;
                    this.downloadedDocuments = new INT.MnADocument[response.m_getDocumentResponse.document.Length];
                    // The workspace count is set from the array length before mapping starts, so
                    // it holds the full total even if mapping a later record throws.
                    workspace.NoOfDocuments = response.m_getDocumentResponse.document.Length;
                    for (int i = 0; i <= response.m_getDocumentResponse.document.Length - 1; i++)
                    {
                        // Each record gets a fresh document bound to the workspace; title and
                        // original name both start as the server name.
                        INT.MnADocument document = new INT.MnADocument(workspace);
                        document.ILtitle = response.m_getDocumentResponse.document[i].Name;
                        document.OriginalName = response.m_getDocumentResponse.document[i].Name;
                        document.CurrentID = response.m_getDocumentResponse.document[i].Id;
                        document.ParentID = response.m_getDocumentResponse.document[i].ParentId;
                        document.ILorderNumber = response.m_getDocumentResponse.document[i].OrderNumber;

                        // With an index number, both the current index and OriginalIndex take the
                        // server value; without one, only Index is cleared and OriginalIndex keeps
                        // the document's default.
                        if (!string.IsNullOrEmpty(response.m_getDocumentResponse.document[i].IndexNumber))
                        {
                            document.Indexer.SetIndex(response.m_getDocumentResponse.document[i].IndexNumber);
                            document.Indexer.OriginalIndex = response.m_getDocumentResponse.document[i].IndexNumber;
                        }
                        else
                        {
                            document.Indexer.Index = string.Empty;
                        }

                        // The millisecond string is converted only when the timestamp object
                        // exists and the string is non-empty; otherwise LastModifiedDate keeps its
                        // default.
                        if (response.m_getDocumentResponse.document[i].LastModifiedOn != null &&
                            !string.IsNullOrEmpty(
                                response.m_getDocumentResponse.document[i].LastModifiedOn.Milliseconds))
                        {
                            document.LastModifiedDate =
                                ConvertJavaMiliSecondToDateTime(
                                    response.m_getDocumentResponse.document[i].LastModifiedOn.Milliseconds);
                        }

                        document.Extension = response.m_getDocumentResponse.document[i].Extension;
                        document.setMimeType(response.m_getDocumentResponse.document[i].MimeType);
                        // Must follow setMimeType and the Extension assignment, because it reads
                        // document.MimeType and document.Extension to choose the display type.
                        document.setDisplayType(MimeTypeToDisplayType.GetDocumentFileExtension(document.MimeType,
                            document.Extension));
                        document.Note = response.m_getDocumentResponse.document[i].Note;
                        document.PDFProtection = response.m_getDocumentResponse.document[i].PdfProtection;
                        // FileSize arrives as a string; long.Parse turns e.g. "20480" into 20480
                        // and throws on null or non-numeric text, which ends the whole call.
                        document.setSize(long.Parse(response.m_getDocumentResponse.document[i].FileSize));
                        document.VersionNumber = response.m_getDocumentResponse.document[i].VersionNumber;
                        document.Version = response.m_getDocumentResponse.document[i].Version;
                        // This flag and the IsPrivate and HasNote flags below are true only for
                        // the exact string "T"; "F", "t", empty or null all give false.
                        document.NoteRequired = (response.m_getDocumentResponse.document[i].NoteRequired == "T");
                        document.CreatedOn = response.m_getDocumentResponse.document[i].CreatedOn.GetDateTime();
                        document.IsPrivate = (response.m_getDocumentResponse.document[i].IsPrivate == "T");

                        // SubmittedOn is optional and only set when the server sent it.
                        if (response.m_getDocumentResponse.document[i].SubmittedOn != null)
                        {
                            document.SubmittedOn = response.m_getDocumentResponse.document[i].SubmittedOn.GetDateTime();
                        }

                        document.HasNote = (response.m_getDocumentResponse.document[i].HasNote == "T");

                        // Localized name pattern, fetched once per document; when it is empty the
                        // names are joined with a single space instead.
                        String tempStr = ILResources.GetString("FirstName_LastName_Format");

                        document.LastModifiedOn = response.m_getDocumentResponse.document[i].LastModifiedOn.GetDateTime();

                        if (!string.IsNullOrEmpty(tempStr))
                        {
                            // The pattern receives the first name as {0} and the second name as
                            // {1}; with a pattern such as "{1}, {0}" and names Ann and Lee the
                            // result is "Lee, Ann".
                            document.LastModifiedBy =
                                String.Format(tempStr,
                                    response.m_getDocumentResponse.document[i].LastModifiedBy.FirstName,
                                    response.m_getDocumentResponse.document[i].LastModifiedBy.Secondname);
                            document.CreatedBy = String.Format(tempStr,
                                response.m_getDocumentResponse.document[i].CreatedBy.Firstname,
                                response.m_getDocumentResponse.document[i].CreatedBy.Secondname);
                            if (response.m_getDocumentResponse.document[i].SubmittedBy != null)
                            {
                                document.SubmittedBy = String.Format(tempStr,
                                    response.m_getDocumentResponse.document[i].SubmittedBy.Firstname,
                                    response.m_getDocumentResponse.document[i].SubmittedBy.Secondname);
                            }
                        }
                        else
                        {
                            // Fallback join of first name, a space and second name, so Ann and Lee
                            // become "Ann Lee"; a null part just leaves its side of the space
                            // empty.
                            document.LastModifiedBy = response.m_getDocumentResponse.document[i].LastModifiedBy.FirstName +
                                                      " " +
                                                      response.m_getDocumentResponse.document[i].LastModifiedBy.Secondname;
                            document.CreatedBy = response.m_getDocumentResponse.document[i].CreatedBy.Firstname + " " +
                                                 response.m_getDocumentResponse.document[i].CreatedBy.Secondname;
                            if (response.m_getDocumentResponse.document[i].SubmittedBy != null)
                            {
                                document.SubmittedBy = response.m_getDocumentResponse.document[i].SubmittedBy.Firstname +
                                                       " " +
                                                       response.m_getDocumentResponse.document[i].SubmittedBy.Secondname;
                            }
                        }

                        // Only set when the server sent an effective date; otherwise the
                        // document's default is kept.
                        if (response.m_getDocumentResponse.document[i].EffectiveDate != null)
                        {
                            document.setEffectiveDate(response.m_getDocumentResponse.document[i].EffectiveDate.GetDateTime());
                        }

                        document.PageCount = response.m_getDocumentResponse.document[i].PageCount;
                        document.ILorderNumber = response.m_getDocumentResponse.document[i].OrderNumber;


                        // Each field is applied by id and value against the cached definitions,
                        // which are loaded on the first document that has any field and reused for
                        // the rest.
                        if (response.m_getDocumentResponse.document[i].CustomFields != null && response.m_getDocumentResponse.document[i].CustomFields.fields.Length > 0)
                        {
                            if (defCustomFields == null)
                            {
                                defCustomFields =
                                    workspace.GetActivePublishedCustomFields(CustomFieldType.CustomDocField);
                            }

                            foreach (SerializedResponseObject.Field field in response.m_getDocumentResponse.document[i].CustomFields.fields)
                            {
                                document.SetCustomFields(field.Id, field.FieldValue, defCustomFields);
                            }
                        }

                        // Tracks whether the server sent a usable owner, so the Everyone default
                        // after the switch only applies to documents without one.
                        bool ownershipAssigned = false;

                        if (response.m_getDocumentResponse.document[i].Ownership != null)
                        {
                            // An ownership block with neither a group nor a user counts as no
                            // ownership. Once either is present, the type starts as Everyone and
                            // only a matching case below narrows it; an unrecognized OwnershipType
                            // string leaves Everyone with no owner attached.
                            if (response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup != null ||
                                response.m_getDocumentResponse.document[i].Ownership.OwnershipUser != null)
                            {
                                ownershipAssigned = true;
                                document.OwnershipType = DocumentOwnershipType.Everyone;

                                
                                switch (response.m_getDocumentResponse.document[i].Ownership.OwnershipType)
                                {
                                    // GROUP: the type becomes Group only when a group is sent; a
                                    // user sent alongside is still attached, so a GROUP record
                                    // with only a user keeps type Everyone but gets OwningUser.
                                    case "GROUP":
                                    {
                                        if (response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup != null)
                                        {
                                            document.OwnershipType = DocumentOwnershipType.Group;

                                            // Lookup by name and id; if no group matches,
                                            // OwningGroup stays unset while the type remains
                                            // Group.
                                            IWorkspaceUserGroup group =
                                                workspace.FindWorkspaceGroup(
                                                    response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup
                                                        .GroupName,
                                                    response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup
                                                        .GroupId);
                                            if (group != null)
                                            {
                                                document.OwningGroup = group;
                                            }
                                        }

                                        if (response.m_getDocumentResponse.document[i].Ownership.OwnershipUser != null)
                                        {
                                            // The workspace user list is loaded on demand, only
                                            // while it is null or empty, before the id lookup.
                                            if (workspace.workspaceUsers == null ||
                                                workspace.workspaceUsers.Count == 0)
                                            {
                                                workspace.GetWorkspaceUsers();
                                            }

                                            IWorkspaceUser user =
                                                workspace.GetUserById(
                                                    response.m_getDocumentResponse.document[i].Ownership.OwnershipUser
                                                        .Id);
                                            if (user != null)
                                            {
                                                document.OwningUser = user;
                                            }
                                        }
                                    }
                                        break;
                                    // USER: the type becomes User only when a user is sent; a
                                    // group sent alongside is attached without changing the type.
                                    case "USER":
                                    {
                                        if (response.m_getDocumentResponse.document[i].Ownership.OwnershipUser != null)
                                        {
                                            {
                                                if (workspace.workspaceUsers == null ||
                                                    workspace.workspaceUsers.Count == 0)
                                                {
                                                    workspace.GetWorkspaceUsers();
                                                }
                                                document.OwnershipType = DocumentOwnershipType.User;

                                                IWorkspaceUser user =
                                                    workspace.GetUserById(
                                                        response.m_getDocumentResponse.document[i].Ownership.OwnershipUser
                                                            .Id);
                                                if (user != null)
                                                {
                                                    document.OwningUser = user;
                                                }
                                            }
                                        }

                                        if (response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup != null)
                                        {
                                            IWorkspaceUserGroup group =
                                                workspace.FindWorkspaceGroup(
                                                    response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup
                                                        .GroupName,
                                                    response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup
                                                        .GroupId);
                                            if (group != null)
                                            {
                                                document.OwningGroup = group;
                                            }
                                        }
                                    }
                                        break;
                                    // GROUPUSER: a group wins the type, giving Group with any user
                                    // also attached; only when no group is sent does a user make
                                    // it User.
                                    case "GROUPUSER":
                                    {
                                        if (response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup != null)
                                        {
                                            document.OwnershipType = DocumentOwnershipType.Group;

                                            IWorkspaceUserGroup group =
                                                workspace.FindWorkspaceGroup(
                                                    response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup
                                                        .GroupName,
                                                    response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup
                                                        .GroupId);
                                            if (group != null)
                                            {
                                                document.OwningGroup = group;
                                            }

                                            if (response.m_getDocumentResponse.document[i].Ownership.OwnershipUser !=
                                                null)
                                            {
                                                {
                                                    if (workspace.workspaceUsers == null ||
                                                        workspace.workspaceUsers.Count == 0)
                                                    {
                                                        workspace.GetWorkspaceUsers();
                                                    }

                                                    IWorkspaceUser user =
                                                        workspace.GetUserById(
                                                            response.m_getDocumentResponse.document[i].Ownership
                                                                .OwnershipUser.Id);
                                                    if (user != null)
                                                    {
                                                        document.OwningUser = user;
                                                    }
                                                }
                                            }
                                        }
                                        else if (response.m_getDocumentResponse.document[i].Ownership.OwnershipUser !=
                                                 null)
                                        {
                                            {
                                                if (workspace.workspaceUsers == null ||
                                                    workspace.workspaceUsers.Count == 0)
                                                {
                                                    workspace.GetWorkspaceUsers();
                                                }
                                                document.OwnershipType = DocumentOwnershipType.User;

                                                IWorkspaceUser user =
                                                    workspace.GetUserById(
                                                        response.m_getDocumentResponse.document[i].Ownership.OwnershipUser
                                                            .Id);
                                                if (user != null)
                                                {
                                                    document.OwningUser = user;
                                                }
                                            }
                                        }
                                    }
                                        break;
                                }
                            }
                        }

                        // Documents without usable ownership data default to Everyone only when
                        // the workspace has ownership enabled; otherwise OwnershipType keeps the
                        // document's own default.
                        if (!ownershipAssigned && workspace.WorkspaceSettings.DocumentOwnershipEnabled)
                        {
                            document.OwnershipType = DocumentOwnershipType.Everyone;
                        }

                        // Keyed by CurrentID; when two records share an id, or the id is already
                        // registered, the existing entry is kept, yet the new document still goes
                        // into downloadedDocuments.
                        if (!workspace.ServerObjectList.ContainsKey(document.CurrentID))
                            workspace.ServerObjectList.Add(document.CurrentID, document);

                        // Slot i matches record i, so the array keeps the server's order.
                        downloadedDocuments[i] = document;
                    }
                }
            }

            else if (response != null && response.failureResponse != null &&
                     response.failureResponse.m_status != null)
            {
                // Failure path: the report mirrors the failure status and the workspace is flagged
                // so callers can tell its documents did not load; downloadedDocuments is not
                // touched.
                serverReport.Code = response.failureResponse.m_status.code;
                serverReport.Message = response.failureResponse.m_status.message;
                serverReport.ErrorCode = response.failureResponse.m_status.errorId;
                serverReport.SubCode = response.failureResponse.m_status.subcode;
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(serverReport.Code, serverReport.SubCode, ErrorCodeDestination.ARC);
                workspace.DocumentsLoadFailed = true;
            }
            else
            {
                // Reached when the response is null or carries neither status; the report gets
                // fixed generic codes, the contact-administrator message from resources and an
                // empty ResponseString, which is set on this path only.
                serverReport.Code = "400";
                serverReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                serverReport.ErrorCode = "IL_ARC_GEN_0000";
                serverReport.SubCode = "IL_ARC_GEN_0000";
                serverReport.ResponseString = "";
                serverReport.WsbErrorCode = "IL_ARC_GEN_0000";
                workspace.DocumentsLoadFailed = true;
            }

            // The end log runs on every path that does not throw.
            logInfo("Communication Download Documents - End - Time -> ");
            return serverReport;
        }

        /// <summary>
        /// Requests the workspace's index settings by workspace id and passes the result, together
        /// with the workspace's current WorkspaceSettings object, to AssignWorkspaceSettings;
        /// nothing is returned.
        /// </summary>
        internal void getWorkspaceSetting(INT.ArcWorkspace workspace)
        {
            logInfo("Communication Get Workspace Setting - Start - Time -> ");
            Lanvivio.Common.Utilities.RequestProperty requestProperty = new Lanvivio.Common.Utilities.RequestProperty();
            // Int64.Parse throws on a non-numeric id but accepts ids beyond Int32 range.
            requestProperty.WorkspaceId = Int64.Parse(workspace.getWorkSpaceID());

            Lanvivio.Communicator.ARC.Request.IndexSettingRequest indexSettingRequest =
                new Lanvivio.Communicator.ARC.Request.IndexSettingRequest();
            indexSettingRequest.getIndexSettingRequest(requestProperty);
            var responseObj = m_communicator.Invoke(indexSettingRequest);
            // The as-cast yields null when Invoke returns null or an object of another type, and
            // that null is passed on to AssignWorkspaceSettings unchanged.
            IndexSettingResponse response = (object)responseObj as IndexSettingResponse;

            AssignWorkspaceSettings(workspace, workspace.WorkspaceSettings, response);
            logInfo("Communication Get Workspace Setting - End - Time -> ");
        }

        #endregion
    }
}
