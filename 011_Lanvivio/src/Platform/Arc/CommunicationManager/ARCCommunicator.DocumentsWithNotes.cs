/*
 * Fetches a workspace's documents from the ARC server and turns each returned record into an
 * MnADocument, and separately lists changed documents across many workspaces in size-limited
 * batches. The two download methods send a GetDocumentRequest through m_communicator and copy the
 * response status into a ServerReport. They also register each built document in
 * workspace.ServerObjectList, keyed by its id. They leave the built documents in the
 * downloadedDocuments field, so a caller reads the documents from that field and the status from
 * the returned report. DownloadDocumentsOnly keeps only documents whose parent folder id is in a
 * given list, while downloadDocumentsWithNotes keeps every document and also maps custom fields
 * and ownership. GetDocumentListForDownLoad splits workspace ids with GenerateWorkspaceBatch,
 * sends one XML request per batch through GetDocumentListForDownLoadByBatch, and concatenates the
 * workspace and document id pairs each batch returns.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.Utilities;
using System.Globalization;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Common.BusinessObject;
using System.Linq;
using Lanvivio.Common.ILResources;
using Lanvivio.Common;
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// FileTransferClient_Callback
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region AMBR and DRM Functions  
        /// <summary>
        /// Add Sync documents
        /// </summary>
        public ServerReport DownloadDocumentsOnly(Lanvivio.Platform.Arc.ObjectImpl.ArcWorkspace workspace, List<string> workspaceFolderIds)
        {
            logInfo("Communication Download Only Document For FileSplit - Start - Time -> ");
            ServerReport serverReport = new ServerReport();
            CommonUtilities.ValidateParameter("downloadDocument For FileSplit", workspace);
            GetDocumentRequest request = new GetDocumentRequest();
            // Ownership data is requested only when the workspace has document ownership enabled,
            // yet this method never reads the Ownership part of the response; only
            // downloadDocumentsWithNotes maps it.
            request.ReturnDocumentOwnership = workspace.WorkspaceSettings.DocumentOwnershipEnabled;
            // The workspace id is held as a string and must parse as an int; int.Parse throws a
            // FormatException otherwise, before any request is sent.
            request.getDocuments(int.Parse(workspace.getWorkSpaceID()));
            // The as cast yields null when Invoke returns anything other than a
            // GetDocumentResponse, which sends control to the generic 400 branch at the end.
            GetDocumentResponse m_responses = m_communicator.Invoke(request) as GetDocumentResponse;
            // Three outcomes are told apart: a success payload carrying a status, a failure
            // payload carrying a status, or neither; the report fields are copied from whichever
            // payload has them.
            if (m_responses != null && m_responses.m_getDocumentResponse != null && m_responses.m_getDocumentResponse.m_statuss != null)
            {
                serverReport.Code = m_responses.m_getDocumentResponse.m_statuss.code;
                serverReport.Message = m_responses.m_getDocumentResponse.m_statuss.message;
                serverReport.ErrorCode = m_responses.m_getDocumentResponse.m_statuss.errorId;
                serverReport.SubCode = m_responses.m_getDocumentResponse.m_statuss.subCode;
                // ConvertWSBErrorCode derives WsbErrorCode from the server's code and subCode for
                // the class library destination, while the raw values stay in Code and SubCode.
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(m_responses.m_getDocumentResponse.m_statuss.code, m_responses.m_getDocumentResponse.m_statuss.subCode, ErrorCodeDestination.ClassLibrary);
                // With a null document array the report still carries the success status, but
                // NoOfDocuments is not updated and downloadedDocuments keeps whatever an earlier
                // call left in it.
                if (m_responses.m_getDocumentResponse.document != null)
                {
                    List<Lanvivio.Platform.Arc.ObjectImpl.MnADocument> documentList = new List<Lanvivio.Platform.Arc.ObjectImpl.MnADocument>();
                    // NoOfDocuments counts every document the server returned, before the folder
                    // filter below, so it can exceed the number kept: 40 returned documents of
                    // which 12 sit in the listed folders give NoOfDocuments 40 and a 12-element
                    // downloadedDocuments.
                    workspace.NoOfDocuments = m_responses.m_getDocumentResponse.document.Length;
                    for (int i = 0; i <= m_responses.m_getDocumentResponse.document.Length - 1; i++)
                    {
                        // Only documents whose ParentId equals one of workspaceFolderIds (ordinal
                        // string equality of List.Contains) are built; workspaceFolderIds must not
                        // be null once the response has documents.
                        if (workspaceFolderIds.Contains(m_responses.m_getDocumentResponse.document[i].ParentId))
                        {
                            Lanvivio.Platform.Arc.ObjectImpl.MnADocument item = new Lanvivio.Platform.Arc.ObjectImpl.MnADocument(workspace);
                            item.ILtitle = m_responses.m_getDocumentResponse.document[i].Name;
                            item.OriginalName = m_responses.m_getDocumentResponse.document[i].Name;
                            // CurrentID is the key used for ServerObjectList below, and ParentID
                            // is the value the folder filter just compared.
                            item.CurrentID = m_responses.m_getDocumentResponse.document[i].Id;
                            item.ParentID = m_responses.m_getDocumentResponse.document[i].ParentId;
                            item.ILorderNumber = m_responses.m_getDocumentResponse.document[i].OrderNumber;
                            // A non-empty IndexNumber is applied through SetIndex and also kept as
                            // OriginalIndex; a null or empty one clears Index and leaves
                            // OriginalIndex untouched.
                            if (!string.IsNullOrEmpty(m_responses.m_getDocumentResponse.document[i].IndexNumber))
                            {
                                item.Indexer.SetIndex(m_responses.m_getDocumentResponse.document[i].IndexNumber);
                                item.Indexer.OriginalIndex = m_responses.m_getDocumentResponse.document[i].IndexNumber;
                            }
                            else
                            {
                                item.Indexer.Index = string.Empty;
                            }
                            // LastModifiedDate is derived from the millisecond text only when both
                            // LastModifiedOn and its Milliseconds string are present;
                            // LastModifiedOn itself is filled separately further down from
                            // GetDateTime.
                            if (m_responses.m_getDocumentResponse.document[i].LastModifiedOn != null && !string.IsNullOrEmpty(m_responses.m_getDocumentResponse.document[i].LastModifiedOn.Milliseconds))
                            {
                                item.LastModifiedDate = (Nullable<DateTime>)ConvertJavaMiliSecondToDateTime(m_responses.m_getDocumentResponse.document[i].LastModifiedOn.Milliseconds);
                            }
                            item.setMimeType(m_responses.m_getDocumentResponse.document[i].MimeType);
                            // The display type is derived from the MIME type just stored, so
                            // setMimeType has to run before this line.
                            item.setDisplayType(MimeTypeToDisplayType.GetDocumentFileExtension(item.MimeType));
                            item.Extension = m_responses.m_getDocumentResponse.document[i].Extension;
                            item.Note = m_responses.m_getDocumentResponse.document[i].Note;
                            item.PDFProtection = m_responses.m_getDocumentResponse.document[i].PdfProtection;
                            // FileSize arrives as text and must be an integer string; long.Parse
                            // throws on null or non-numeric text, and the exception leaves the
                            // method with no report returned.
                            item.setSize(long.Parse(m_responses.m_getDocumentResponse.document[i].FileSize));
                            item.VersionNumber = m_responses.m_getDocumentResponse.document[i].VersionNumber;
                            item.Version = m_responses.m_getDocumentResponse.document[i].Version;
                            // Flags are encoded as strings: only an exact "T" maps to true, so
                            // "t", "Y", an empty string or null all give false.
                            item.NoteRequired = m_responses.m_getDocumentResponse.document[i].NoteRequired == "T"; 
                            item.CreatedOn = m_responses.m_getDocumentResponse.document[i].CreatedOn.GetDateTime();
                            item.IsPrivate = m_responses.m_getDocumentResponse.document[i].IsPrivate == "T";
                            if (m_responses.m_getDocumentResponse.document[i].SubmittedOn != null)
                            {
                                item.SubmittedOn = m_responses.m_getDocumentResponse.document[i].SubmittedOn.GetDateTime();
                            }
                            item.HasNote = m_responses.m_getDocumentResponse.document[i].HasNote == "T";
                            // The name format is read from resources for each document; when
                            // non-empty it is used with the first name as argument 0 and the
                            // second name as argument 1, so its placeholders decide the order,
                            // e.g. a format "{1}, {0}" turns first "First" and second "Second"
                            // into "Second, First".
                            string FirstNameLastNameFormat = ILResources.GetString("FirstName_LastName_Format");
                            if (m_responses.m_getDocumentResponse.document[i].LastModifiedOn != null)
                            {
                                item.LastModifiedOn = m_responses.m_getDocumentResponse.document[i].LastModifiedOn.GetDateTime();
                            }
                            if (!string.IsNullOrEmpty(FirstNameLastNameFormat))
                            {
                                if (m_responses.m_getDocumentResponse.document[i].LastModifiedBy != null)
                                {
                                    item.LastModifiedBy = string.Format(FirstNameLastNameFormat, m_responses.m_getDocumentResponse.document[i].LastModifiedBy.FirstName, m_responses.m_getDocumentResponse.document[i].LastModifiedBy.Secondname);
                                }
                                if (m_responses.m_getDocumentResponse.document[i].CreatedBy != null)
                                {
                                    item.CreatedBy = string.Format(FirstNameLastNameFormat, m_responses.m_getDocumentResponse.document[i].CreatedBy.Firstname, m_responses.m_getDocumentResponse.document[i].CreatedBy.Secondname);
                                }
                                if(m_responses.m_getDocumentResponse.document[i].SubmittedBy != null)
                                {
                                    item.SubmittedBy = string.Format(FirstNameLastNameFormat, m_responses.m_getDocumentResponse.document[i].SubmittedBy.Firstname, m_responses.m_getDocumentResponse.document[i].SubmittedBy.Secondname);
                                }                                
                            }
                            else
                            {
                                // Without a format the two parts are joined with one space; C#
                                // concatenation treats a null part as empty text, so a missing
                                // second name leaves a trailing space, as in "First ".
                                if (m_responses.m_getDocumentResponse.document[i].LastModifiedBy != null)
                                {
                                    item.LastModifiedBy = m_responses.m_getDocumentResponse.document[i].LastModifiedBy.FirstName + " " + m_responses.m_getDocumentResponse.document[i].LastModifiedBy.Secondname;
                                }
                                if (m_responses.m_getDocumentResponse.document[i].CreatedBy != null)
                                {
                                    item.CreatedBy = m_responses.m_getDocumentResponse.document[i].CreatedBy.Firstname + " " + m_responses.m_getDocumentResponse.document[i].CreatedBy.Secondname;
                                }
                                if(m_responses.m_getDocumentResponse.document[i].SubmittedBy != null)
                                {
                                    item.SubmittedBy = m_responses.m_getDocumentResponse.document[i].SubmittedBy.Firstname + " " + m_responses.m_getDocumentResponse.document[i].SubmittedBy.Secondname;
                                }                                
                            }
                            if (m_responses.m_getDocumentResponse.document[i].EffectiveDate != null)
                            {
                                item.setEffectiveDate((Nullable<DateTime>)m_responses.m_getDocumentResponse.document[i].EffectiveDate.GetDateTime());
                            }
                            item.PageCount = m_responses.m_getDocumentResponse.document[i].PageCount;
                            item.ILorderNumber = m_responses.m_getDocumentResponse.document[i].OrderNumber;
                            // An id already in ServerObjectList keeps its earlier object, but the
                            // new item is still added to documentList, so downloadedDocuments may
                            // hold a different object than the one registered for that id.
                            if (!workspace.ServerObjectList.ContainsKey(item.CurrentID))
                            {
                                workspace.ServerObjectList.Add(item.CurrentID, item);
                            }
                            documentList.Add(item);
                        }
                    }
                    // downloadedDocuments is replaced with only the filtered documents, in server
                    // order; when no document matches a folder it becomes an empty array.
                    downloadedDocuments = documentList.ToArray();
                }
            }
            else if (m_responses != null && m_responses.failureResponse != null && m_responses.failureResponse.m_status != null)
            {
                serverReport.Code = m_responses.failureResponse.m_status.code;
                serverReport.Message = m_responses.failureResponse.m_status.message;
                serverReport.ErrorCode = m_responses.failureResponse.m_status.errorId;
                // The failure payload maps the same way as the success status, except that its sub
                // code field is named subcode.
                serverReport.SubCode = m_responses.failureResponse.m_status.subcode;
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(m_responses.failureResponse.m_status.code, m_responses.failureResponse.m_status.subcode, ErrorCodeDestination.ClassLibrary);
            }
            else
            {
                // When neither payload carries a status, including a null or wrongly typed
                // response, a fixed 400 code with the contact-admin resource message is reported
                // and downloadedDocuments is left as it was.
                serverReport.Code = "400";
                serverReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                serverReport.ErrorCode = "IL_ARC_GEN_0000";
                serverReport.SubCode = "IL_ARC_GEN_0000";
                serverReport.ResponseString = "";
                serverReport.WsbErrorCode = "IL_ARC_GEN_0000";
            }
            logInfo("Communication Download Documents - End - Time -> ");
            return serverReport;
        }

        /// <summary>
        /// Add Sync documents
        /// </summary>
        public ServerReport downloadDocumentsWithNotes(Lanvivio.Platform.Arc.ObjectImpl.ArcWorkspace workspace)
        {
            logInfo("Communication Download Documents - Start - Time -> ");
            ServerReport serverReport = new ServerReport();
            
            CommonUtilities.ValidateParameter("downloadDocuments", workspace);
            GetDocumentRequest request = new GetDocumentRequest();
            // Unlike DownloadDocumentsOnly, this request also asks for custom field values, and
            // every returned document is kept without any folder filter.
            request.ReturnCustomFields = true;
            request.ReturnDocumentOwnership = workspace.WorkspaceSettings.DocumentOwnershipEnabled;
            // Same precondition as in DownloadDocumentsOnly: the workspace id text must parse as
            // an int or int.Parse throws before the request is sent.
            request.getDocuments(int.Parse(workspace.getWorkSpaceID()));

            // A null or differently typed result falls through to the generic 400 branch, as in
            // DownloadDocumentsOnly.
            GetDocumentResponse m_responses = m_communicator.Invoke(request) as GetDocumentResponse;

            if (m_responses != null && m_responses.m_getDocumentResponse != null && m_responses.m_getDocumentResponse.m_statuss != null)
            {
                serverReport.Code = m_responses.m_getDocumentResponse.m_statuss.code;
                serverReport.Message = m_responses.m_getDocumentResponse.m_statuss.message;
                serverReport.ErrorCode = m_responses.m_getDocumentResponse.m_statuss.errorId;
                serverReport.SubCode = m_responses.m_getDocumentResponse.m_statuss.subCode;
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(m_responses.m_getDocumentResponse.m_statuss.code,
                    m_responses.m_getDocumentResponse.m_statuss.subCode, ErrorCodeDestination.ClassLibrary);
                List<string> documentIds = new List<string>();
                if (m_responses.m_getDocumentResponse.document != null)
                {

                    // Starts null so the workspace's active published document custom fields are
                    // fetched at most once per call, and only if at least one document carries
                    // field values.
                    ICustomField[] appCustomFields = null;

                    // downloadedDocuments is sized to the full response and filled slot by slot,
                    // so position i matches the server's document i; a null document array leaves
                    // the field as an earlier call set it.
                    downloadedDocuments = new Lanvivio.Platform.Arc.ObjectImpl.MnADocument[m_responses.m_getDocumentResponse.document.Length];

                    for (int i = 0; i <= m_responses.m_getDocumentResponse.document.Length - 1; i++)
                    {
                        Lanvivio.Platform.Arc.ObjectImpl.MnADocument item = new Lanvivio.Platform.Arc.ObjectImpl.MnADocument(workspace);
                        item.ILtitle = m_responses.m_getDocumentResponse.document[i].Name;
                        item.OriginalName = m_responses.m_getDocumentResponse.document[i].Name;
                        item.CurrentID = m_responses.m_getDocumentResponse.document[i].Id;
                        item.ParentID = m_responses.m_getDocumentResponse.document[i].ParentId;
                        // Index handling matches DownloadDocumentsOnly: a non-empty IndexNumber
                        // sets both the index and OriginalIndex, otherwise Index is cleared.
                        if (!string.IsNullOrEmpty(m_responses.m_getDocumentResponse.document[i].IndexNumber))
                        {
                            item.Indexer.SetIndex(m_responses.m_getDocumentResponse.document[i].IndexNumber);
                            item.Indexer.OriginalIndex = m_responses.m_getDocumentResponse.document[i].IndexNumber;
                        }
                        else
                        {
                            item.Indexer.Index = string.Empty;
                        }
                        if (m_responses.m_getDocumentResponse.document[i].LastModifiedOn != null && !string.IsNullOrEmpty(m_responses.m_getDocumentResponse.document[i].LastModifiedOn.Milliseconds))
                        {
                            item.LastModifiedDate = (Nullable<DateTime>)ConvertJavaMiliSecondToDateTime(m_responses.m_getDocumentResponse.document[i].LastModifiedOn.Milliseconds);
                        }
                        item.Extension = m_responses.m_getDocumentResponse.document[i].Extension;
                        item.setMimeType(m_responses.m_getDocumentResponse.document[i].MimeType);
                        item.setDisplayType(MimeTypeToDisplayType.GetDocumentFileExtension(item.MimeType));
                        item.Note = m_responses.m_getDocumentResponse.document[i].Note;
                        item.PDFProtection = m_responses.m_getDocumentResponse.document[i].PdfProtection;
                        // Same integer-string requirement on FileSize as in DownloadDocumentsOnly;
                        // a bad value ends the call with an exception.
                        item.setSize(long.Parse(m_responses.m_getDocumentResponse.document[i].FileSize));
                        item.VersionNumber = m_responses.m_getDocumentResponse.document[i].VersionNumber;
                        item.Version = m_responses.m_getDocumentResponse.document[i].Version;
                        item.NoteRequired = m_responses.m_getDocumentResponse.document[i].NoteRequired == "T"; 
                        item.HasNote = m_responses.m_getDocumentResponse.document[i].HasNote == "T";
                        if (m_responses.m_getDocumentResponse.document[i].CreatedOn != null)
                        {
                            item.CreatedOn = m_responses.m_getDocumentResponse.document[i].CreatedOn.GetDateTime();
                        }
                        // Unlike DownloadDocumentsOnly, each name part is first turned into an
                        // empty string when null or empty, so neither the format nor the
                        // space-joined fallback ever receives null; a creator with first "First"
                        // and no second name still yields "First " in the fallback.
                        string FirstNameLastNameFormat = ILResources.GetString("FirstName_LastName_Format");
                        if (m_responses.m_getDocumentResponse.document[i].CreatedBy != null)
                        {
                            string createdByLast = string.IsNullOrEmpty(m_responses.m_getDocumentResponse.document[i].CreatedBy.Secondname) ? "" : m_responses.m_getDocumentResponse.document[i].CreatedBy.Secondname;
                            string createdByFirst = string.IsNullOrEmpty(m_responses.m_getDocumentResponse.document[i].CreatedBy.Firstname) ? "" : m_responses.m_getDocumentResponse.document[i].CreatedBy.Firstname;
                            if(!string.IsNullOrEmpty(FirstNameLastNameFormat))
                            {
                                item.CreatedBy = string.Format(FirstNameLastNameFormat, createdByFirst,createdByLast);
                            }
                            else
                            {
                                item.CreatedBy = createdByFirst + " " + createdByLast;
                            }
                        }
                        if (m_responses.m_getDocumentResponse.document[i].LastModifiedOn != null)
                        {
                            item.LastModifiedOn = m_responses.m_getDocumentResponse.document[i].LastModifiedOn.GetDateTime();
                        }
                        if (m_responses.m_getDocumentResponse.document[i].LastModifiedBy != null)
                        {
                            string lastModifiedByLast = string.IsNullOrEmpty(m_responses.m_getDocumentResponse.document[i].LastModifiedBy.Secondname) ? "" : m_responses.m_getDocumentResponse.document[i].LastModifiedBy.Secondname;
                            string lastModifiedByFirst = string.IsNullOrEmpty(m_responses.m_getDocumentResponse.document[i].LastModifiedBy.FirstName) ? "" : m_responses.m_getDocumentResponse.document[i].LastModifiedBy.FirstName;
                            if (!string.IsNullOrEmpty(FirstNameLastNameFormat))
                            {
                                item.LastModifiedBy = string.Format(FirstNameLastNameFormat, lastModifiedByFirst, lastModifiedByLast);
                            }
                            else
                            {
                                item.LastModifiedBy = lastModifiedByFirst + " " + lastModifiedByLast;
                            }
                        }
                        if (m_responses.m_getDocumentResponse.document[i].EffectiveDate != null)
                        {
                            item.setEffectiveDate((Nullable<DateTime>)m_responses.m_getDocumentResponse.document[i].EffectiveDate.GetDateTime());
                        }
                        item.PageCount = m_responses.m_getDocumentResponse.document[i].PageCount;
                        item.ILorderNumber = m_responses.m_getDocumentResponse.document[i].OrderNumber;
                        // Custom fields are mapped only when the document has a non-empty fields
                        // array; SetCustomFields gets each field's id and value together with the
                        // array returned by GetActivePublishedCustomFields.
                        if (m_responses.m_getDocumentResponse.document[i].CustomFields != null &&
                            m_responses.m_getDocumentResponse.document[i].CustomFields.fields.Length > 0)
                        {
                            //No need to get the custom field all the time on the synch
                            if (appCustomFields == null)
                            {
                                appCustomFields = workspace.GetActivePublishedCustomFields(CustomFieldType.Document);
                            }

                            foreach (Field field in m_responses.m_getDocumentResponse.document[i].CustomFields.fields)
                            {
                                item.SetCustomFields(field.Id, field.FieldValue, appCustomFields);
                            }
                        }
                        if (m_responses.m_getDocumentResponse.document[i].SubmittedBy != null)
                        {
                            string submittedByLast = string.IsNullOrEmpty(m_responses.m_getDocumentResponse.document[i].SubmittedBy.Secondname) ? "" : m_responses.m_getDocumentResponse.document[i].SubmittedBy.Secondname;
                            string submittedByFirst = string.IsNullOrEmpty(m_responses.m_getDocumentResponse.document[i].SubmittedBy.Firstname) ? "" : m_responses.m_getDocumentResponse.document[i].SubmittedBy.Firstname;
                            if (!string.IsNullOrEmpty(FirstNameLastNameFormat))
                            {
                                item.SubmittedBy = string.Format(FirstNameLastNameFormat, submittedByFirst, submittedByLast);
                            }
                            else
                            {
                                item.SubmittedBy = submittedByFirst + " " + submittedByLast;
                            }
                        }
                        if (m_responses.m_getDocumentResponse.document[i].SubmittedOn != null)
                        {
                            item.SubmittedOn = m_responses.m_getDocumentResponse.document[i].SubmittedOn.GetDateTime();
                        }
                        // Ownership is mapped only when the server sent an Ownership object naming
                        // a group or a user; OwnershipType is reset to None first, so an
                        // unrecognised OwnershipType string, or a case whose expected part is
                        // missing, leaves None.
                        if (m_responses.m_getDocumentResponse.document[i].Ownership != null &&
                            (m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipGroup != null ||
                            m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipUser != null))
                        {
                                item.OwnershipType = DocumentOwnershipType.None;
                                switch (m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipType)
                                {
                                    // GROUP: a present group sets type Group; a present user is
                                    // resolved and attached too, but a user alone leaves the type
                                    // at None.
                                    case "GROUP":
                                        if (m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipGroup != null)
                                        {
                                            item.OwnershipType = Common.DocumentOwnershipType.Group;
                                            // FindWorkspaceGroup is given both the group name and
                                            // id; a null result leaves OwningGroup unassigned
                                            // while the type still reads Group.
                                            IWorkspaceUserGroup workspaceGroup = workspace.FindWorkspaceGroup(m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipGroup.GroupName, m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipGroup.GroupId);
                                            if (workspaceGroup != null)
                                            {
                                                item.OwningGroup = workspaceGroup;
                                            }
                                        }
                                        if (m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipUser != null)
                                        {
                                            // workspaceUsers is loaded on demand:
                                            // GetWorkspaceUsers runs when the list is null or
                                            // empty, and if the workspace still has no users the
                                            // load runs again for the next owned document.
                                            if (workspace.workspaceUsers == null || workspace.workspaceUsers.Count == 0)
                                            {
                                                workspace.GetWorkspaceUsers();
                                            }
                                            // A user id not found in the workspace leaves
                                            // OwningUser unassigned rather than failing.
                                            IWorkspaceUser ownerUser = workspace.GetUserById(m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipUser.Id);
                                            if (ownerUser != null)
                                            {
                                                item.OwningUser = ownerUser;
                                            }
                                        }
                                        break;
                                    // USER: a present user sets type Person; a group sent
                                    // alongside is still attached as OwningGroup without changing
                                    // the type, and with no user the type stays None even when a
                                    // group is attached.
                                    case "USER":
                                        if(m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipUser != null)
                                        {
                                            if (workspace.workspaceUsers == null || workspace.workspaceUsers.Count == 0)
                                            {
                                                workspace.GetWorkspaceUsers();
                                            }
                                            item.OwnershipType = Common.DocumentOwnershipType.Person;
                                            IWorkspaceUser ownerUser = workspace.GetUserById(m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipUser.Id);
                                            if(ownerUser != null)
                                            {
                                                item.OwningUser = ownerUser;
                                            }
                                        }
                                        if(m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipGroup != null)
                                        {
                                            IWorkspaceUserGroup workspaceGroup = workspace.FindWorkspaceGroup(m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipGroup.GroupName, m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipGroup.GroupId);
                                            if(workspaceGroup != null)
                                            {
                                                item.OwningGroup = workspaceGroup;
                                            }
                                        }
                                        break;
                                    // GROUPUSER: the group takes precedence and sets type Group,
                                    // with any user attached as well; only when no group is sent
                                    // does a user alone set type Person.
                                    case "GROUPUSER":
                                        if (m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipGroup != null)
                                        {
                                            item.OwnershipType = Common.DocumentOwnershipType.Group;
                                            IWorkspaceUserGroup workspaceGroup = workspace.FindWorkspaceGroup(m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipGroup.GroupName, m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipGroup.GroupId);
                                            if (workspaceGroup != null)
                                            {
                                                item.OwningGroup = workspaceGroup;
                                            }
                                            if(m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipUser != null)
                                            {
                                                if (workspace.workspaceUsers == null || workspace.workspaceUsers.Count == 0)
                                                {
                                                    workspace.GetWorkspaceUsers();
                                                }
                                                IWorkspaceUser ownerUser = workspace.GetUserById(m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipUser.Id);
                                                if(ownerUser != null)
                                                {
                                                    item.OwningUser = ownerUser;
                                                }
                                            }
                                        }
                                        else if(m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipUser != null)
                                        {
                                            if (workspace.workspaceUsers == null || workspace.workspaceUsers.Count == 0)
                                            {
                                                workspace.GetWorkspaceUsers();
                                            }
                                            item.OwnershipType = Common.DocumentOwnershipType.Person;
                                            IWorkspaceUser ownerUser = workspace.GetUserById(m_responses.m_getDocumentResponse.document[i].Ownership.OwnershipUser.Id);
                                            if(ownerUser != null)
                                            {
                                                item.OwningUser = ownerUser;
                                            }                                            
                                        }
                                        break;
                                    default:
                                        break;
                                }
                        }                            
                        else if(workspace.WorkspaceSettings.DocumentOwnershipEnabled)
                        {
                            item.OwnershipType = DocumentOwnershipType.None;
                        }
                        item.IsPrivate = m_responses.m_getDocumentResponse.document[i].IsPrivate == "T";
                        // A document id already in ServerObjectList, from an earlier call or a
                        // duplicate in this response, is not added again.
                        lock (workspace.ServerObjectList)
                        {
                            if (!workspace.ServerObjectList.ContainsKey(item.CurrentID))
                            {
                                workspace.ServerObjectList.Add(item.CurrentID, item);
                            }
                        }
                        if (item.HasNote)
                        {
                            documentIds.Add(item.CurrentID);
                        }
                        downloadedDocuments[i] = item;
                    }
                }
                
            }
            else if (m_responses != null && m_responses.failureResponse != null && m_responses.failureResponse.m_status != null)
            {
                // Same mapping as the failure branch of DownloadDocumentsOnly, with the sub code
                // read from the field named subcode.
                serverReport.Code = m_responses.failureResponse.m_status.code;
                serverReport.Message = m_responses.failureResponse.m_status.message;
                serverReport.ErrorCode = m_responses.failureResponse.m_status.errorId;
                serverReport.SubCode = m_responses.failureResponse.m_status.subcode;
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(m_responses.failureResponse.m_status.code,
                    m_responses.failureResponse.m_status.subcode, ErrorCodeDestination.ClassLibrary);
            }
            else
            {
                // Same fallback as in DownloadDocumentsOnly; downloadedDocuments is left
                // unchanged.
                serverReport.Code = "400";
                serverReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                serverReport.ErrorCode = "IL_ARC_GEN_0000";
                serverReport.SubCode = "IL_ARC_GEN_0000";
                serverReport.ResponseString = "";
                serverReport.WsbErrorCode = "IL_ARC_GEN_0000";
            }
            logInfo("Communication Download Documents - End - Time -> ");
            return serverReport;
           
        }

        /// <summary>
        /// Splits workspace ids into consecutive batches whose size is the smaller of the DW
        /// setting NumberOfExchange and the general setting of the same name, or the general
        /// setting alone when the DW value does not parse. For example DW "300" with general "500"
        /// gives size 300, while a missing DW value and an unset general value give 500, so 1200
        /// ids become batches of 500, 500 and 200.
        /// </summary>
        private List<List<string>> GenerateWorkspaceBatch(List<string> workspaceList)
        {
            int NumberOfExchange = 0;
            int workspaceNumberOfExchange = 0;
            string DWconfigValue = BusinessConfiguration.GetDWConfigValue("NumberOfExchange");
            string workspaceNumberOfExchangeString = BusinessConfiguration.GetConfigurationValue("NumberOfExchange");
            // isParsedOk records whether the DW value is an integer; only then does it compete
            // with the general setting.
            bool isParsedOk = int.TryParse(DWconfigValue, out NumberOfExchange);
            // A missing, unparsable, zero or negative workspace setting falls back to 500.
            int.TryParse(workspaceNumberOfExchangeString, out workspaceNumberOfExchange);
            if (workspaceNumberOfExchange <= 0)
            {
                workspaceNumberOfExchange = 500;
            }
            if (isParsedOk)
            {
                // The smaller value wins: DW 800 against general 500 gives 500, DW 200 against 500
                // gives 200.
                if (workspaceNumberOfExchange < NumberOfExchange)
                {
                    NumberOfExchange = workspaceNumberOfExchange;
                }
            }
            else
            {
                NumberOfExchange = workspaceNumberOfExchange;
            }          
            // Each id is paired with its position and grouped by position divided by the batch
            // size, so with size 3 positions 0 to 2 form batch 0 and 3 to 5 form batch 1; GroupBy
            // keeps keys in first-seen order, so batches and the ids inside them stay in input
            // order, and an empty list yields no batches.
            return workspaceList.Select((x, i) => new { Index = i, Value = x })
                .GroupBy(x => x.Index / (NumberOfExchange))
                .Select(x => x.Select(v => v.Value).ToList())
                .ToList();
        }

        /// <summary>
        /// Requests the document list one batch of workspace ids at a time and concatenates the
        /// results in batch order. ExchangeID must not be null, since ToList throws on it; with no
        /// ids no request is sent and an empty list is returned.
        /// </summary>
        public List<DocumentInfo> GetDocumentListForDownLoad(DocumentParameter documentParameterList)
        {
            List<DocumentInfo> docInfoList = new List<DocumentInfo>();
            List<List<string>> workspaceList = GenerateWorkspaceBatch(documentParameterList.ExchangeID.ToList());
            foreach (List<string> workspace in workspaceList)
            {
                // The caller's parameter object is overwritten with each batch in turn, so after
                // the call ExchangeID holds the last batch rather than the full list; FromDate,
                // ToDate and DocumentType stay the same for every batch.
                documentParameterList.ExchangeID = workspace.ToArray();
                List<DocumentInfo> docList = GetDocumentListForDownLoadByBatch(documentParameterList);
                // A null or empty batch result is skipped while the other batches' lists are still
                // returned.
                if (docList != null && docList.Count() > 0)
                {
                    docInfoList.AddRange(docList);
                }
            }

            return docInfoList;
        }

        /// <summary>
        /// Sends one workspace-document request for the ids currently in ExchangeID and returns one
        /// DocumentInfo per modified document, holding only its workspace id and document id.
        /// </summary>
        private List<DocumentInfo> GetDocumentListForDownLoadByBatch(DocumentParameter documentParameterList)
        {
            List<DocumentInfo> docInfoList = new List<DocumentInfo>();
            // This new instance is replaced by the result of Invoke before it is ever read.
            Lanvivio.Platform.Arc.CommunicationManager.Response.GetWorkspaceDocumentsResponse m_Response = new GetWorkspaceDocumentsResponse();
            logInfo("Communication Download DocumentList - Start - Time -> ");
            CommonUtilities.ValidateParameter("GetWorkspaceDocumentsResponse", documentParameterList);
            Lanvivio.Common.Utilities.RequestProperty reqProp = new RequestProperty();
             // The request is sent as XML built by SerializeToXml from a WorkspaceDocumentRequest;
             // FromDate and ToDate are parsed with the invariant culture, so their text is read
             // the same way whatever the machine's culture, then converted by
             // ConvertDateTimeToJavaMiliSecond.
             string xml = SerializeToXml(new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.WorkspaceDocumentRequest
             {
                 WorkspaceId = documentParameterList.ExchangeID,
                 DocumentType = documentParameterList.DocumentType,
                 FromDate = CommonUtilities.ConvertDateTimeToJavaMiliSecond(Convert.ToDateTime(documentParameterList.FromDate, CultureInfo.InvariantCulture)),
                ToDate = CommonUtilities.ConvertDateTimeToJavaMiliSecond(Convert.ToDateTime(documentParameterList.ToDate, CultureInfo.InvariantCulture))
             },
            typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.WorkspaceDocumentRequest));
            reqProp.Xml = xml;
            Lanvivio.Platform.Arc.CommunicationManager.Request.GetWorkspaceDocumentRequest rt1 = new GetWorkspaceDocumentRequest();
            // GetDocumentRequest here is a method of GetWorkspaceDocumentRequest that takes the
            // request properties carrying the XML, not the GetDocumentRequest class used by the
            // download methods.
            rt1.GetDocumentRequest(reqProp);
            m_Response = m_communicator.Invoke(rt1) as Lanvivio.Platform.Arc.CommunicationManager.Response.GetWorkspaceDocumentsResponse;
            
            // Every link from the response down to a non-empty ModifiedDocument array must be
            // present; any gap, including a null or wrongly typed response, gives an empty list
            // with no error reported, and Status only has to be non-null, its value not being
            // examined.
            if (m_Response != null && m_Response.workspaceDocumentsResponse != null && m_Response.workspaceDocumentsResponse.Status != null &&
                m_Response.workspaceDocumentsResponse.Documents != null && m_Response.workspaceDocumentsResponse.Documents.ModifiedDocument != null &&
                m_Response.workspaceDocumentsResponse.Documents.ModifiedDocument.Length > 0)
            {
                foreach (Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.ModifiedDocument doc in m_Response.workspaceDocumentsResponse.Documents.ModifiedDocument)
                {
                    DocumentInfo docinfo = new DocumentInfo();
                    docinfo.ExchangeId = doc.WorkspaceId;
                    docinfo.DocumentId = doc.DocumentId;
                    docInfoList.Add(docinfo);
                }
            }
            return docInfoList;
        }

        #endregion
    }
}
