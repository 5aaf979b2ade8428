/*
 * Fetches the document list of an ARC workspace from the server, turns each returned record into
 * an MnADocument, and separately loads the workspace's index settings. downloadDocuments builds a
 * GetDocumentRequest, sends it through m_communicator.Invoke and copies the returned status into a
 * ServerReport. When documents come back it refills the shared downloadedDocuments array and
 * registers each new document in workspace.ServerObjectList by its id. A failure response, or a
 * response with no status at all, is mapped onto the report instead. getWorkspaceSetting sends an
 * IndexSettingRequest and passes the typed response on to AssignWorkspaceSettings.
 */
using System;
using System.Text;

using Newtonsoft.Json;

using Lanvivio.Communicator.ARC;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Communicator.ARC.Response;

using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.ILResources;

using HighSpeedFileTransfer;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using System.Linq;


namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        #region Download Documents

        /// <summary>
        /// Returns a ServerReport from one of three branches: the status of a normal response
        /// (which may still carry an error code), the status of a failure response, or a fixed
        /// generic error when neither status is present. Documents are only built in the first
        /// branch, and only when the server sent a document array.
        /// </summary>
        public ServerReport downloadDocuments(ArcWorkspace workspace)
        {
            logInfo("Communication Download Documents - Start - Time -> ");
            ServerReport serverReport = new ServerReport();

            //validating parameter
           CommonUtilities.ValidateParameter("downloadDocuments", workspace);

            // Custom fields are always requested; ownership data is requested only when the
            // workspace has document ownership enabled, so the ownership block further down
            // normally sees data only in that case.
            GetDocumentRequest request = new GetDocumentRequest();

            request.ReturnCustomFields = true;
            request.ReturnDocumentOwnership = workspace.WorkspaceSettings.DocumentOwnershipEnabled;

            // int.Parse throws if the workspace id is not a whole number within int range, and
            // nothing in this method catches that.
            request.getDocuments(int.Parse(workspace.getWorkSpaceID()));


            // The as cast yields null if Invoke returns anything other than a GetDocumentResponse,
            // which sends control to the generic fallback report at the end.
            GetDocumentResponse m_response =m_communicator.Invoke(request) as GetDocumentResponse;

            if (m_response != null && m_response.m_getDocumentResponse != null && m_response.m_getDocumentResponse.m_statuss != null)
            {
                serverReport.Code = m_response.m_getDocumentResponse.m_statuss.code;
                serverReport.Message = m_response.m_getDocumentResponse.m_statuss.message;
                serverReport.ErrorCode = m_response.m_getDocumentResponse.m_statuss.errorId;
                serverReport.SubCode = m_response.m_getDocumentResponse.m_statuss.subCode;
                // The WSB error code is derived from the same code and subcode just copied, with
                // ErrorCodeDestination.Undefined as the target.
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(m_response.m_getDocumentResponse.m_statuss.code, m_response.m_getDocumentResponse.m_statuss.subCode, ErrorCodeDestination.Undefined);

                if (m_response.m_getDocumentResponse.document != null)
                {
                    // Filled lazily on the first document that has custom fields and then reused
                    // for the rest of the loop, so the active field list is fetched at most once
                    // per call.
                    ICustomField[] activeFields = null;
                    // The shared array is replaced only when a document array was returned; if
                    // document is null, downloadedDocuments keeps whatever an earlier call left in
                    // it. An empty array gives a zero-length result and NoOfDocuments of 0.
                    downloadedDocuments = new MnADocument[m_response.m_getDocumentResponse.document.Length];
                    workspace.NoOfDocuments = m_response.m_getDocumentResponse.document.Length;
                    // Slot i of downloadedDocuments always receives the document built from record
                    // i, so the array keeps server order.
                    for (int i = 0; i <= m_response.m_getDocumentResponse.document.Length - 1; i++)
                    {
                        MnADocument document = new MnADocument(workspace);
                        // The server name is stored both as the title and as OriginalName.
                        document.ILtitle = m_response.m_getDocumentResponse.document[i].Name;
                        document.OriginalName = m_response.m_getDocumentResponse.document[i].Name;
                        document.CurrentID = m_response.m_getDocumentResponse.document[i].Id;
                        document.ParentID = m_response.m_getDocumentResponse.document[i].ParentId;
                        document.ILorderNumber = m_response.m_getDocumentResponse.document[i].OrderNumber;
                        // A non-empty index goes through SetIndex and is also kept as
                        // OriginalIndex; a null or empty index only clears Index and leaves
                        // OriginalIndex untouched.
                        if (!String.IsNullOrEmpty(m_response.m_getDocumentResponse.document[i].IndexNumber))
                        {
                            document.Indexer.SetIndex(m_response.m_getDocumentResponse.document[i].IndexNumber);
                            document.Indexer.OriginalIndex = m_response.m_getDocumentResponse.document[i].IndexNumber;
                        }
                        else
                        {
                            document.Indexer.Index = string.Empty;
                        }

                        // The date is read twice from the same field. The millisecond form is used
                        // for LastModifiedDate only when present. LastModifiedOn is likewise read
                        // only when present.
                        if (m_response.m_getDocumentResponse.document[i].LastModifiedOn != null &&  !String.IsNullOrEmpty(m_response.m_getDocumentResponse.document[i].LastModifiedOn.Milliseconds))
                        {
                            document.LastModifiedDate = ConvertJavaMiliSecondToDateTime(m_response.m_getDocumentResponse.document[i].LastModifiedOn.Milliseconds);
                        }

                        // setMimeType must run before the next line, because the display type is
                        // derived from document.MimeType as it stands after this call.
                        document.setMimeType(m_response.m_getDocumentResponse.document[i].MimeType);
                        document.setDisplayType(MimeTypeToDisplayType.GetDocumentFileExtension(document.MimeType));
                        document.Extension = m_response.m_getDocumentResponse.document[i].Extension;
                        document.Note = m_response.m_getDocumentResponse.document[i].Note;
                        document.PDFProtection = m_response.m_getDocumentResponse.document[i].PdfProtection;
                        // Int64.Parse throws on a null or non-numeric FileSize, which aborts the
                        // whole download with downloadedDocuments only partly filled.
                        document.setSize(Int64.Parse(m_response.m_getDocumentResponse.document[i].FileSize));
                        document.VersionNumber = m_response.m_getDocumentResponse.document[i].VersionNumber;
                        document.Version = m_response.m_getDocumentResponse.document[i].Version;
                        // Only the exact string "T" counts as true here and for IsPrivate and
                        // HasNote; "t", "F", null or anything else gives false.
                        document.NoteRequired = (m_response.m_getDocumentResponse.document[i].NoteRequired == "T" ? true : false);
                        // CreatedOn is read without a null check, unlike SubmittedOn and
                        // LastModifiedOn, so a record missing it throws.
                        document.CreatedOn = m_response.m_getDocumentResponse.document[i].CreatedOn.GetDateTime();
                        document.IsPrivate = (m_response.m_getDocumentResponse.document[i].IsPrivate == "T" ? true : false);
                        if (m_response.m_getDocumentResponse.document[i].SubmittedOn != null)
                        {
                            document.SubmittedOn = m_response.m_getDocumentResponse.document[i].SubmittedOn.GetDateTime();
                        }
                        document.HasNote = (m_response.m_getDocumentResponse.document[i].HasNote == "T" ? true : false);
                        // The name pattern is looked up once per document; when present it is used
                        // as a String.Format pattern with the first name as {0} and the second
                        // name as {1}, so a pattern "{1}, {0}" with parts "first" and "second"
                        // yields "second, first".
                        string displayForName = ILResources.GetString("FirstName_LastName_Format");
                        if (m_response.m_getDocumentResponse.document[i].LastModifiedOn != null)
                        {
                            document.LastModifiedOn = m_response.m_getDocumentResponse.document[i].LastModifiedOn.GetDateTime();
                        }
                        if(!String.IsNullOrEmpty(displayForName))
                        {
                            // LastModifiedBy and CreatedBy are dereferenced without a null check;
                            // only SubmittedBy is optional.
                            document.LastModifiedBy = String.Format(displayForName, m_response.m_getDocumentResponse.document[i].LastModifiedBy.FirstName, m_response.m_getDocumentResponse.document[i].LastModifiedBy.Secondname);
                            document.CreatedBy = String.Format(displayForName, m_response.m_getDocumentResponse.document[i].CreatedBy.Firstname, m_response.m_getDocumentResponse.document[i].CreatedBy.Secondname);
                            if (m_response.m_getDocumentResponse.document[i].SubmittedBy != null)
                            {
                                document.SubmittedBy = String.Format(displayForName, m_response.m_getDocumentResponse.document[i].SubmittedBy.Firstname, m_response.m_getDocumentResponse.document[i].SubmittedBy.Secondname);
                            }
                        }
                        else
                        {
                            // Without a pattern the two name parts are joined with one space; a
                            // null part becomes empty, leaving a stray leading or trailing space.
                            document.LastModifiedBy = m_response.m_getDocumentResponse.document[i].LastModifiedBy.FirstName + " " + m_response.m_getDocumentResponse.document[i].LastModifiedBy.Secondname;
                            document.CreatedBy = m_response.m_getDocumentResponse.document[i].CreatedBy.Firstname + " " + m_response.m_getDocumentResponse.document[i].CreatedBy.Secondname;                  
                            if (m_response.m_getDocumentResponse.document[i].SubmittedBy != null)
                            {
                                 document.SubmittedBy = m_response.m_getDocumentResponse.document[i].SubmittedBy.Firstname + " " + m_response.m_getDocumentResponse.document[i].SubmittedBy.Secondname;                  
                            }
                        }
        
                        if (m_response.m_getDocumentResponse.document[i].EffectiveDate != null)
                        {
                            document.setEffectiveDate(m_response.m_getDocumentResponse.document[i].EffectiveDate.GetDateTime());
                        }
                        document.PageCount = m_response.m_getDocumentResponse.document[i].PageCount;
                        document.ILorderNumber = m_response.m_getDocumentResponse.document[i].OrderNumber;
                        // Custom fields are read only when the container exists and holds at least
                        // one field; each field is applied by id and value against the active
                        // published document fields.
                        if (m_response.m_getDocumentResponse.document[i].CustomFields != null && m_response.m_getDocumentResponse.document[i].CustomFields.fields.Length > 0)
                        {
                            if(activeFields == null)
                            {
                                activeFields = workspace.GetActivePublishedCustomFields(CustomFieldType.Document);
                            }
                            
                            foreach(Field custField in m_response.m_getDocumentResponse.document[i].CustomFields.fields)
                            {
                                document.SetCustomFields(custField.Id,custField.FieldValue,activeFields);
                            }
                        }
                        // Entered only when the ownership record names a group or a user.
                        // OwnershipType is reset to None first, so an OwnershipType string other
                        // than the three exact, case-sensitive values below leaves the document
                        // with type None and no owner set.
                        if (m_response.m_getDocumentResponse.document[i].Ownership != null
                            && (m_response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup != null || m_response.m_getDocumentResponse.document[i].Ownership.OwnershipUser != null))
                        {
                            document.OwnershipType = DocumentOwnershipType.None;
                            switch (m_response.m_getDocumentResponse.document[i].Ownership.OwnershipType)
                            {
                                // For GROUP the type becomes Group only if a group is present; a
                                // user, if present, is also attached as OwningUser without
                                // changing the type, so a GROUP record carrying only a user ends
                                // with type None but an OwningUser.
                                case "GROUP":
                                    if (m_response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup != null)
                                    {
                                        document.OwnershipType = DocumentOwnershipType.Group;
                                        IWorkspaceUserGroup oGrp = workspace.FindWorkspaceGroup(m_response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup.GroupName, m_response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup.GroupId);
                                        // The group is looked up by both name and id; if not
                                        // found, OwningGroup stays unset while the type is already
                                        // Group.
                                        if (oGrp != null)
                                        {
                                            document.OwningGroup = oGrp;
                                        }
                                    }
                                    if (m_response.m_getDocumentResponse.document[i].Ownership.OwnershipUser != null)
                                    {
                                        // Workspace users are loaded on demand when the list is
                                        // null or empty; with a workspace that truly has no users
                                        // this reload repeats for every owned document.
                                        if (workspace.workspaceUsers == null || workspace.workspaceUsers.Count == 0)
                                        {
                                            workspace.GetWorkspaceUsers();
                                        }

                                        IWorkspaceUser tmpUser = workspace.GetUserById(m_response.m_getDocumentResponse.document[i].Ownership.OwnershipUser.Id);
                                        if (tmpUser != null)
                                        {
                                            document.OwningUser = tmpUser;
                                        }
                                    }
                                    break;
                                // For USER the type becomes Person only if a user is present; a
                                // group, if present, is also attached, so a USER record with only
                                // a group ends with type None and an OwningGroup.
                                case "USER":
                                    if (m_response.m_getDocumentResponse.document[i].Ownership.OwnershipUser != null)
                                    {
                                        if (workspace.workspaceUsers == null || workspace.workspaceUsers.Count == 0)
                                        {
                                            workspace.GetWorkspaceUsers();
                                        }

                                        document.OwnershipType = DocumentOwnershipType.Person;
                                        IWorkspaceUser tmpUser = workspace.GetUserById(m_response.m_getDocumentResponse.document[i].Ownership.OwnershipUser.Id);
                                        if (tmpUser != null)
                                        {
                                            document.OwningUser = tmpUser;
                                        }
                                    }
                                    if (m_response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup != null)
                                    {
                                        IWorkspaceUserGroup oGrp = workspace.FindWorkspaceGroup(m_response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup.GroupName, m_response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup.GroupId);
                                        if (oGrp != null)
                                        {
                                            document.OwningGroup = oGrp;
                                        }
                                    }
                                    break;
                                // For GROUPUSER a present group wins: the type is Group and any
                                // user is attached alongside it. Only when no group is present
                                // does a user make the type Person.
                                case "GROUPUSER":
                                    if (m_response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup != null)
                                    {
                                        document.OwnershipType = DocumentOwnershipType.Group;
                                        IWorkspaceUserGroup oGrp = workspace.FindWorkspaceGroup(m_response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup.GroupName, m_response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup.GroupId);
                                        if (oGrp != null)
                                        {
                                            document.OwningGroup = oGrp;
                                        }

                                        if (m_response.m_getDocumentResponse.document[i].Ownership.OwnershipUser != null)
                                        {
                                            if (workspace.workspaceUsers == null || workspace.workspaceUsers.Count == 0)
                                            {
                                                workspace.GetWorkspaceUsers();
                                            }

                                            IWorkspaceUser tmpUser = workspace.GetUserById(m_response.m_getDocumentResponse.document[i].Ownership.OwnershipUser.Id);
                                            if (tmpUser != null)
                                            {
                                                document.OwningUser = tmpUser;
                                            }
                                        }
                                    }
                                    else if (m_response.m_getDocumentResponse.document[i].Ownership.OwnershipUser != null)
                                    {
                                        if (workspace.workspaceUsers == null || workspace.workspaceUsers.Count == 0)
                                        {
                                            workspace.GetWorkspaceUsers();
                                        }

                                        document.OwnershipType = DocumentOwnershipType.Person;
                                        IWorkspaceUser tmpUser = workspace.GetUserById(m_response.m_getDocumentResponse.document[i].Ownership.OwnershipUser.Id);
                                        if (tmpUser != null)
                                        {
                                            document.OwningUser = tmpUser;
                                        }
                                    }
                                    break;
                            }
                        }
                        else if (workspace.WorkspaceSettings.DocumentOwnershipEnabled)
                        {
                            // With ownership enabled but no ownership data, the type is set to
                            // None explicitly; when ownership is disabled the type is left as the
                            // MnADocument constructor set it.
                            document.OwnershipType = DocumentOwnershipType.None;
                        }
                        // The first document registered under an id stays in ServerObjectList; a
                        // later record with the same id is not added there, yet it still gets its
                        // own slot in downloadedDocuments.
                        if (!workspace.ServerObjectList.ContainsKey(document.CurrentID))
                        {
                            workspace.ServerObjectList.Add(document.CurrentID, document);
                        }

                        downloadedDocuments[i] = document;
                    }


                }
            }

            else if (m_response != null && m_response.failureResponse != null && m_response.failureResponse.m_status != null)
            {
                // The failure status exposes its subcode under a differently named field (subcode
                // rather than subCode); the report fields are otherwise filled the same way as in
                // the normal branch.
                serverReport.Code = m_response.failureResponse.m_status.code;
                serverReport.Message = m_response.failureResponse.m_status.message;
                serverReport.ErrorCode = m_response.failureResponse.m_status.errorId;
                serverReport.SubCode = m_response.failureResponse.m_status.subcode;
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(m_response.failureResponse.m_status.code, m_response.failureResponse.m_status.subcode, ErrorCodeDestination.Undefined);

            }
             else
            {
                // Sometimes we receive empty XML from the server without any error/status defined.
                serverReport.Code = "400";
                // In this fallback every error identifier (ErrorCode, SubCode and WsbErrorCode) is
                // set to the same generic value, and the message comes from the
                // SyncRpt_ContactAdmin resource.
                serverReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                serverReport.ErrorCode = "IL_ARC_GEN_0000";
                serverReport.SubCode = "IL_ARC_GEN_0000";
                serverReport.ResponseString = "";
                serverReport.WsbErrorCode = "IL_ARC_GEN_0000";
            }
            logInfo("Communication Download Documents - End - Time -> ");
            // The report is returned in every branch; errors are only reported through it, except
            // for exceptions thrown while parsing.
            return serverReport;
        }
        #endregion



        #region Get setting from Workspace

        /// <summary>
        /// Sends an index setting request for the workspace and hands the workspace, its current
        /// WorkspaceSettings and the typed response to AssignWorkspaceSettings; nothing is returned
        /// here, so results only reach callers through what AssignWorkspaceSettings changes.
        /// </summary>
        internal void getWorkspaceSetting(ArcWorkspace workspace)
        {
            logInfo("Communication Get Workspace Setting - Start - Time -> ");

            RequestProperty requestProperty = new RequestProperty();
            // Here the workspace id is parsed with long.Parse, which throws on a non-numeric id.
            requestProperty.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            IndexSettingRequest request = new IndexSettingRequest();
            request.getIndexSettingRequest(requestProperty);
            // As in downloadDocuments, the as cast gives null for any other response type, and
            // that null is passed straight on to AssignWorkspaceSettings.
            IndexSettingResponse m_response = (m_communicator.Invoke(request) as IndexSettingResponse);
            AssignWorkspaceSettings(workspace, workspace.WorkspaceSettings, m_response);
            logInfo("Communication Get Workspace Setting - End - Time -> ");
        }
        #endregion
    }
}
