/*
 * Loads a workspace's document list from the server through CGLGetDocumentsImpl and turns each
 * returned record into an MnADocument bound to that workspace. Each new document is registered in
 * workspace.ServerObjectList unless its id is already there, and the result is stored in the
 * shared downloadedDocuments field. Both loaders return a ServerReport copied from whichever
 * status block the response carries. On a failure block or an unusable response they mark
 * workspace.DocumentsLoadFailed. A separate path splits a list of workspace ids into configurable
 * batches and asks the server for each batch's modified documents, merging the id pairs into one
 * list.
 */
using System;


using System.Collections.Generic;

using System.Linq;
using System.Text;


using System.Runtime.Serialization.Formatters.Binary;



using System.Net.Security;

using System.Xml;

using System.Xml.Serialization;

using System.Security.Cryptography.X509Certificates;



using Newtonsoft.Json;

using Newtonsoft.Json.Linq;



using Lanvivio.Common;

using Lanvivio.Common.BusinessObject;

using Lanvivio.Common.BusinessObject.Interface;

using Lanvivio.Platform;

using Lanvivio.Common.Utilities;

using Lanvivio.Platform.Arc.AuthenticationManager;

using Lanvivio.Platform.Arc.AccessManager;

using Lanvivio.Platform.Arc.NotificationManager;

using Lanvivio.Platform.Arc.MyNotesManager;

using Lanvivio.Platform.Arc.StampManager;

using Lanvivio.Platform.Arc.SearchManager;

using Lanvivio.Platform.Arc.EdgarManager;

using Lanvivio.Platform.Arc.DownloadManager;

using Lanvivio.Platform.Arc.RedactionManager;

using Lanvivio.Platform.Arc.FileFormatManager;

using Lanvivio.Platform.Arc.OntologyManager;

using Lanvivio.Platform.Arc.OntologyAssignmentManager;

using Lanvivio.Platform.Arc.ObjectImpl;

using Lanvivio.Platform.Arc.CreateFRLManager;

using Lanvivio.Platform.Arc.ActivityLogManager;

using Lanvivio.Platform.Arc.HistoryMgmt;

using Lanvivio.Platform.Arc.CreateFolderStructureFromCSVManager;

using Lanvivio.Platform.Arc.UsersManager;

using Lanvivio.Platform.Arc.CommunicationManager;

using Lanvivio.Platform.Arc.CommunicationManager.Request;

using Lanvivio.Platform.Arc.CommunicationManager.Response;

using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;

using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

using Lanvivio.JSONQuery.ARC.SerializedClass.SerializedRequestObject;



using Lanvivio.Common.ILResources;



using Lanvivio.Platform.ObjectImpl;

using Business = Lanvivio.Business;

using Lanvivio.Platform.Fasp;

using Lanvivio.Platform.Config;

using Lanvivio.Platform.Proxy;





namespace Lanvivio.Platform.Arc.CommunicationManager

{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback

    {

        /// <summary>
        /// Loads the workspace's documents but keeps only those whose ParentId is in
        /// workspaceFolderIds, and skips custom fields and ownership mapping. The status, whether
        /// from the success or the failure block, is returned in the ServerReport. The kept
        /// documents replace downloadedDocuments only when the server sent a document array.
        /// </summary>
        public ServerReport DownloadDocumentsOnly(Lanvivio.Platform.Arc.ObjectImpl.ArcWorkspace workspace, List<string> workspaceFolderIds)
        {
            logInfo("Communication Download Only Document For FileSplit - Start - Time -> ");
            // The report starts empty; each of the three branches below fills it, so every call
            // returns a populated report.
            ServerReport report = new ServerReport();

            // Validation happens before any request is built, so a rejected workspace never
            // reaches the server.
            CommonUtilities.ValidateParameter("downloadDocument For FileSplit", workspace);
            GetDocumentRequest request = new GetDocumentRequest();
            // Ownership data is requested only when the workspace setting enables it; this method
            // still does not read ownership from the reply.
            request.ReturnDocumentOwnership = workspace.WorkspaceSettings.DocumentOwnershipEnabled;
            // The workspace id is parsed to an int here; an id string that is not an integer makes
            // int.Parse throw before any server call.
            request.getDocuments(int.Parse(workspace.getWorkSpaceID()));

            GetDocumentResponse response = CGLGetDocumentsImpl(request);

            
            // The success block wins if present; its status is copied as-is, so the report can
            // carry a server-side error code even on this branch.
            if (response != null && response.m_getDocumentResponse != null && response.m_getDocumentResponse.m_statuss != null)
            {
                report.Code = response.m_getDocumentResponse.m_statuss.code;
                report.Message = response.m_getDocumentResponse.m_statuss.message;
                report.ErrorCode = response.m_getDocumentResponse.m_statuss.errorId;
                report.SubCode = response.m_getDocumentResponse.m_statuss.subCode;
                // The server code and subcode are translated into the CIS error code the callers
                // display.
                report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.m_getDocumentResponse.m_statuss.code, response.m_getDocumentResponse.m_statuss.subCode, Lanvivio.Common.Utilities.ErrorCodeDestination.CIS);

                // With no document array, downloadedDocuments keeps whatever an earlier call left
                // in it.
                if (response.m_getDocumentResponse.document != null)
                {
                    List<MnADocument> outputList = new List<MnADocument>();
                    // NoOfDocuments counts every document the server returned, before folder
                    // filtering: 10 returned with 3 in the listed folders gives NoOfDocuments 10
                    // but only 3 kept.
                    workspace.NoOfDocuments = response.m_getDocumentResponse.document.Length;

                    for (int i = 0; i <= (response.m_getDocumentResponse.document.Length - 1); i++)
                    {
                        // List.Contains is an exact, case-sensitive string match, so a folder id
                        // must match ParentId exactly to keep the document.
                        if (workspaceFolderIds.Contains(response.m_getDocumentResponse.document[i].ParentId))
                        {
                            MnADocument mnADocument = new MnADocument(workspace);
                            mnADocument.ILtitle = response.m_getDocumentResponse.document[i].Name;    //Title same as the Document name while downloading
                            mnADocument.OriginalName = response.m_getDocumentResponse.document[i].Name;
                            mnADocument.CurrentID = response.m_getDocumentResponse.document[i].Id;
                            mnADocument.ParentID = response.m_getDocumentResponse.document[i].ParentId;
                            mnADocument.ILorderNumber = response.m_getDocumentResponse.document[i].OrderNumber;

                            // A non-empty server index sets both the working index and
                            // OriginalIndex; otherwise only Index is cleared and OriginalIndex is
                            // left as constructed.
                            if (!string.IsNullOrEmpty(response.m_getDocumentResponse.document[i].IndexNumber))
                            {
                                mnADocument.Indexer.SetIndex(response.m_getDocumentResponse.document[i].IndexNumber);
                                mnADocument.Indexer.OriginalIndex = response.m_getDocumentResponse.document[i].IndexNumber;
                            }
                            else
                            {
                                mnADocument.Indexer.Index = string.Empty;
                            }

                            // LastModifiedDate comes from the raw millisecond string, separate
                            // from LastModifiedOn set further down from the same object.
                            if (response.m_getDocumentResponse.document[i].LastModifiedOn != null && !string.IsNullOrEmpty(response.m_getDocumentResponse.document[i].LastModifiedOn.Milliseconds))
                            {
                                mnADocument.LastModifiedDate = ConvertJavaMiliSecondToDateTime(response.m_getDocumentResponse.document[i].LastModifiedOn.Milliseconds);
                            }
                            mnADocument.Extension = response.m_getDocumentResponse.document[i].Extension;
                            // The MIME type must be set first, because the display type on the
                            // next line reads mnADocument.MimeType back.
                            mnADocument.setMimeType(response.m_getDocumentResponse.document[i].MimeType);
                            // Get Display Type for selected document.
                            mnADocument.setDisplayType(MimeTypeToDisplayType.GetDocumentFileExtension(mnADocument.MimeType, mnADocument.Extension));
                            mnADocument.Note = response.m_getDocumentResponse.document[i].Note;
                            mnADocument.PDFProtection = response.m_getDocumentResponse.document[i].PdfProtection;
                            // FileSize arrives as a string; a value that is not an integer makes
                            // Int64.Parse throw and ends the whole download.
                            mnADocument.setSize(Int64.Parse(response.m_getDocumentResponse.document[i].FileSize));
                            mnADocument.VersionNumber = response.m_getDocumentResponse.document[i].VersionNumber;
                            mnADocument.Version = response.m_getDocumentResponse.document[i].Version;
                            // Flags arrive as strings; only an exact "T" gives true, and "F", "t",
                            // null or anything else gives false.
                            mnADocument.NoteRequired = (response.m_getDocumentResponse.document[i].NoteRequired == "T") ? true : false;
                            mnADocument.CreatedOn = response.m_getDocumentResponse.document[i].CreatedOn.GetDateTime();
                            mnADocument.IsPrivate = (response.m_getDocumentResponse.document[i].IsPrivate == "T") ? true : false;
                            if (response.m_getDocumentResponse.document[i].SubmittedOn != null)
                            {
                                mnADocument.SubmittedOn = response.m_getDocumentResponse.document[i].SubmittedOn.GetDateTime();
                            }
                            mnADocument.HasNote = (response.m_getDocumentResponse.document[i].HasNote == "T") ? true : false;
                            // The resource string is a composite format taking first name then
                            // second name, as the string.Format calls below pass them.
                            string format = Lanvivio.Common.ILResources.ILResources.GetString("FirstName_LastName_Format");

                            if (response.m_getDocumentResponse.document[i].LastModifiedOn != null)
                            {
                                mnADocument.LastModifiedOn = response.m_getDocumentResponse.document[i].LastModifiedOn.GetDateTime();
                            }
                            // Without a format resource, names are joined with one space; a null
                            // part becomes empty, so a missing second name leaves a trailing
                            // space, e.g. "Ann ".
                            if (!string.IsNullOrEmpty(format))
                            {
                                if (response.m_getDocumentResponse.document[i].LastModifiedBy != null)
                                {
                                    mnADocument.LastModifiedBy = string.Format(format, response.m_getDocumentResponse.document[i].LastModifiedBy.FirstName, response.m_getDocumentResponse.document[i].LastModifiedBy.Secondname);
                                }
                                if (response.m_getDocumentResponse.document[i].CreatedBy != null)
                                {
                                    mnADocument.CreatedBy = string.Format(format, response.m_getDocumentResponse.document[i].CreatedBy.Firstname, response.m_getDocumentResponse.document[i].CreatedBy.Secondname);
                                }
                                if (response.m_getDocumentResponse.document[i].SubmittedBy != null)
                                {
                                    mnADocument.SubmittedBy = string.Format(format, response.m_getDocumentResponse.document[i].SubmittedBy.Firstname, response.m_getDocumentResponse.document[i].SubmittedBy.Secondname);
                                }
                            }
                            else
                            {
                                if (response.m_getDocumentResponse.document[i].LastModifiedBy != null)
                                {
                                    mnADocument.LastModifiedBy = response.m_getDocumentResponse.document[i].LastModifiedBy.FirstName + " " + response.m_getDocumentResponse.document[i].LastModifiedBy.Secondname;
                                }
                                if (response.m_getDocumentResponse.document[i].CreatedBy != null)
                                {
                                    mnADocument.CreatedBy = response.m_getDocumentResponse.document[i].CreatedBy.Firstname + " " + response.m_getDocumentResponse.document[i].CreatedBy.Secondname;
                                }
                                if (response.m_getDocumentResponse.document[i].SubmittedBy != null)
                                {
                                    mnADocument.SubmittedBy = response.m_getDocumentResponse.document[i].SubmittedBy.Firstname + " " + response.m_getDocumentResponse.document[i].SubmittedBy.Secondname;
                                }
                            }
                            if (response.m_getDocumentResponse.document[i].EffectiveDate != null)
                            {
                                mnADocument.setEffectiveDate(response.m_getDocumentResponse.document[i].EffectiveDate.GetDateTime());
                            }
                            mnADocument.PageCount = response.m_getDocumentResponse.document[i].PageCount;
                            mnADocument.ILorderNumber = response.m_getDocumentResponse.document[i].OrderNumber;
                            // The first object registered under an id stays in the cache; a repeat
                            // id is still added to outputList, so the list and the cache can hold
                            // different objects for it.
                            if (!workspace.ServerObjectList.ContainsKey(mnADocument.CurrentID))
                            {
                                workspace.ServerObjectList.Add(mnADocument.CurrentID, mnADocument);
                            }
                            outputList.Add(mnADocument);
                        }
                    }
                    // downloadedDocuments is replaced, not merged, so it holds only this call's
                    // filtered documents.
                    downloadedDocuments = outputList.ToArray();
                }
            }
            else if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
            {
                // Used when the server replied with a failure block instead of a document
                // response; the status field here is spelled subcode, unlike subCode above.
                report.Code = response.failureResponse.m_status.code;
                report.Message = response.failureResponse.m_status.message;
                report.ErrorCode = response.failureResponse.m_status.errorId;
                report.SubCode = response.failureResponse.m_status.subcode;
                report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, Lanvivio.Common.Utilities.ErrorCodeDestination.CIS);
                // Marks the workspace so later code can tell the document list did not load; the
                // success branch never sets this flag.
                workspace.DocumentsLoadFailed = true;
            }
            else
            {
                // Reached when the response is null or carries neither status block; a fixed
                // generic error and a contact-administrator message are reported.
                report.Code = "400";
                report.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                report.ErrorCode = "IL_ARC_GEN_0000";
                report.SubCode = "IL_ARC_GEN_0000";
                report.ResponseString = "";
                report.WsbErrorCode = "IL_ARC_GEN_0000";
                workspace.DocumentsLoadFailed = true;
            }
            logInfo("Communication Download Documents - End - Time -> ");
            return report;
        }
        /// <summary>
        /// Loads every document of the workspace with custom fields and, when enabled, ownership,
        /// and fills downloadedDocuments with one entry per returned record in server order. It
        /// registers new documents in workspace.ServerObjectList and reports status the same way as
        /// DownloadDocumentsOnly.
        /// </summary>
        public ServerReport downloadDocumentsWithNotes(Lanvivio.Platform.Arc.ObjectImpl.ArcWorkspace workspace)
        {
            logInfo("Communication Download Documents - Start - Time -> ");
            ServerReport report = new ServerReport();

            CommonUtilities.ValidateParameter("downloadDocuments", workspace);
            GetDocumentRequest request = new GetDocumentRequest();
            // Custom field values are requested here so SetCustomFields below has data to apply.
            request.ReturnCustomFields = true;
            request.ReturnDocumentOwnership = workspace.WorkspaceSettings.DocumentOwnershipEnabled;
            request.getDocuments(int.Parse(workspace.getWorkSpaceID()));

            GetDocumentResponse response = CGLGetDocumentsImpl(request);

            if (response != null && response.m_getDocumentResponse != null && response.m_getDocumentResponse.m_statuss != null)
            {
                report.Code = response.m_getDocumentResponse.m_statuss.code;
                report.Message = response.m_getDocumentResponse.m_statuss.message;
                report.ErrorCode = response.m_getDocumentResponse.m_statuss.errorId;
                report.SubCode = response.m_getDocumentResponse.m_statuss.subCode;
                report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.m_getDocumentResponse.m_statuss.code, response.m_getDocumentResponse.m_statuss.subCode, Lanvivio.Common.Utilities.ErrorCodeDestination.CIS);

                // Collects the ids of documents whose HasNote flag is "T", in server order.
                List<String> documentsWithNotes = new List<String>();

                if (response.m_getDocumentResponse.document != null)
                {
                    // Fetched lazily at most once per call and only if some document carries
                    // custom fields, so workspaces without them skip the lookup.
                    Lanvivio.Common.BusinessObject.Interface.CustomFields.ICustomField[] activeCustomFields = null;
                    // The array is sized to the server count and filled by index, so entry i
                    // always matches server record i.
                    downloadedDocuments = new MnADocument[response.m_getDocumentResponse.document.Length];
                    for (int i = 0; i <= (response.m_getDocumentResponse.document.Length - 1); i++)
                    {
                        MnADocument mnADocument = new MnADocument(workspace);
                        mnADocument.ILtitle = response.m_getDocumentResponse.document[i].Name;    //Title same as the Document name while downloading
                        mnADocument.OriginalName = response.m_getDocumentResponse.document[i].Name;
                        mnADocument.CurrentID = response.m_getDocumentResponse.document[i].Id;
                        mnADocument.ParentID = response.m_getDocumentResponse.document[i].ParentId;
                        // Same index handling as in DownloadDocumentsOnly: OriginalIndex is set
                        // only when the server sends a non-empty index.
                        if (!string.IsNullOrEmpty(response.m_getDocumentResponse.document[i].IndexNumber))
                        {
                            mnADocument.Indexer.SetIndex(response.m_getDocumentResponse.document[i].IndexNumber);
                            mnADocument.Indexer.OriginalIndex = (response.m_getDocumentResponse.document[i].IndexNumber);
                        }
                        else
                        {
                            mnADocument.Indexer.Index = string.Empty;
                        }

                        if (response.m_getDocumentResponse.document[i].LastModifiedOn != null && !string.IsNullOrEmpty(response.m_getDocumentResponse.document[i].LastModifiedOn.Milliseconds))
                        {
                            mnADocument.LastModifiedDate = ConvertJavaMiliSecondToDateTime(response.m_getDocumentResponse.document[i].LastModifiedOn.Milliseconds);
                        }
                        mnADocument.Extension = response.m_getDocumentResponse.document[i].Extension;
                        mnADocument.setMimeType(response.m_getDocumentResponse.document[i].MimeType);
                        // Get Display Type for selected document.
                        mnADocument.setDisplayType(MimeTypeToDisplayType.GetDocumentFileExtension(mnADocument.MimeType, mnADocument.Extension));
                        mnADocument.Note = response.m_getDocumentResponse.document[i].Note;
                        mnADocument.PDFProtection = response.m_getDocumentResponse.document[i].PdfProtection;
                        // A FileSize that is not an integer string makes Int64.Parse throw and
                        // stops the whole download.
                        mnADocument.setSize(Int64.Parse(response.m_getDocumentResponse.document[i].FileSize));
                        mnADocument.VersionNumber = response.m_getDocumentResponse.document[i].VersionNumber;
                        mnADocument.Version = response.m_getDocumentResponse.document[i].Version;
                        mnADocument.NoteRequired = (response.m_getDocumentResponse.document[i].NoteRequired == "T") ? true : false;
                        // Only an exact "T" sets the flag; this flag also decides inclusion in
                        // documentsWithNotes below.
                        mnADocument.HasNote = (response.m_getDocumentResponse.document[i].HasNote == "T") ? true : false;
                        if (response.m_getDocumentResponse.document[i].CreatedOn != null)
                        {
                            mnADocument.CreatedOn = response.m_getDocumentResponse.document[i].CreatedOn.GetDateTime();
                        }
                        // Read once per document and reused for created-by, last-modified-by and
                        // submitted-by names.
                        string createdByWithFormat = Lanvivio.Common.ILResources.ILResources.GetString("FirstName_LastName_Format");

                        if (response.m_getDocumentResponse.document[i].CreatedBy != null)
                        {
                            // Null or empty parts become "", so the format never receives null;
                            // e.g. first "Ann" with no second name gives "Ann " without a format.
                            string lName = string.IsNullOrEmpty(response.m_getDocumentResponse.document[i].CreatedBy.Secondname) ? "" : response.m_getDocumentResponse.document[i].CreatedBy.Secondname;
                            string fName = string.IsNullOrEmpty(response.m_getDocumentResponse.document[i].CreatedBy.Firstname) ? "" : response.m_getDocumentResponse.document[i].CreatedBy.Firstname;
                            if (!string.IsNullOrEmpty(createdByWithFormat))
                            {
                                mnADocument.CreatedBy = string.Format(createdByWithFormat, fName, lName);
                            }
                            else
                            {
                                mnADocument.CreatedBy = fName + " " + lName;
                            }
                        }
                        if (response.m_getDocumentResponse.document[i].LastModifiedOn != null)
                        {
                            mnADocument.LastModifiedOn = response.m_getDocumentResponse.document[i].LastModifiedOn.GetDateTime();
                        }
                        if (response.m_getDocumentResponse.document[i].LastModifiedBy != null)
                        {
                            string lName = string.IsNullOrEmpty(response.m_getDocumentResponse.document[i].LastModifiedBy.Secondname) ? "" : response.m_getDocumentResponse.document[i].LastModifiedBy.Secondname;
                            string fName = string.IsNullOrEmpty(response.m_getDocumentResponse.document[i].LastModifiedBy.FirstName) ? "" : response.m_getDocumentResponse.document[i].LastModifiedBy.FirstName;
                            if (!string.IsNullOrEmpty(createdByWithFormat))
                            {
                                mnADocument.LastModifiedBy = string.Format(createdByWithFormat, fName, lName);
                            }
                            else
                            {
                                mnADocument.LastModifiedBy = fName + " " + lName;
                            }
                        }
                        if (response.m_getDocumentResponse.document[i].EffectiveDate != null)
                        {
                            mnADocument.setEffectiveDate(response.m_getDocumentResponse.document[i].EffectiveDate.GetDateTime());
                        }
                        mnADocument.PageCount = response.m_getDocumentResponse.document[i].PageCount;
                        mnADocument.ILorderNumber = response.m_getDocumentResponse.document[i].OrderNumber;
                        // A document is touched only when it has at least one custom field; each
                        // field is applied by id against the active published document fields.
                        if (response.m_getDocumentResponse.document[i].CustomFields != null && response.m_getDocumentResponse.document[i].CustomFields.fields.Length > 0)
                        {
                            if (activeCustomFields == null)
                            {
                                activeCustomFields = workspace.GetActivePublishedCustomFields(Lanvivio.Common.CustomFieldType.Document);
                            }
                            foreach (Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field serializableClass in response.m_getDocumentResponse.document[i].CustomFields.fields)
                            {
                                // activeCustomFields is passed so SetCustomFields can match each
                                // field id to a workspace field definition.
                                mnADocument.SetCustomFields(serializableClass.Id, serializableClass.FieldValue, activeCustomFields);
                            }
                        }
                        if (response.m_getDocumentResponse.document[i].SubmittedBy != null)
                        {
                            string lName = string.IsNullOrEmpty(response.m_getDocumentResponse.document[i].SubmittedBy.Secondname) ? "" : response.m_getDocumentResponse.document[i].SubmittedBy.Secondname;
                            string fName = string.IsNullOrEmpty(response.m_getDocumentResponse.document[i].SubmittedBy.Firstname) ? "" : response.m_getDocumentResponse.document[i].SubmittedBy.Firstname;
                            if (!string.IsNullOrEmpty(createdByWithFormat))
                            {
                                mnADocument.SubmittedBy = string.Format(createdByWithFormat, fName, lName);
                            }
                            else
                            {
                                mnADocument.SubmittedBy = fName + " " + lName;
                            }
                        }
                        if (response.m_getDocumentResponse.document[i].SubmittedOn != null)
                        {
                            mnADocument.SubmittedOn = response.m_getDocumentResponse.document[i].SubmittedOn.GetDateTime();
                        }
                        // Ownership is read only when the server sent ownership with a group or a
                        // user; the type then starts as Unidentified and stays so for an unknown
                        // OwnershipType string.
                        if ((response.m_getDocumentResponse.document[i].Ownership != null) && (response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup != null ||
                                response.m_getDocumentResponse.document[i].Ownership.OwnershipUser != null))
                        {
                            mnADocument.OwnershipType = DocumentOwnershipType.Unidentified;
                            // Case-sensitive match: only "GROUP", "USER" and "GROUPUSER" change
                            // the type.
                            switch (response.m_getDocumentResponse.document[i].Ownership.OwnershipType)
                            {
                                case "GROUP":
                                    // GROUP: the type becomes Group only when a group object is
                                    // present; a lone user is still attached but the type stays
                                    // Unidentified.
                                    if (response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup != null)
                                    {
                                        mnADocument.OwnershipType = DocumentOwnershipType.Group;
                                        // Lookup uses both name and id; if the workspace has no
                                        // such group, OwningGroup is left unset while the type is
                                        // already Group.
                                        IWorkspaceUserGroup documentGroup = workspace.FindWorkspaceGroup(response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup.GroupName, response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup.GroupId);
                                        if (documentGroup != null)
                                        {
                                            mnADocument.OwningGroup = documentGroup;
                                        }
                                    }
                                    if (response.m_getDocumentResponse.document[i].Ownership.OwnershipUser != null)
                                    {
                                        // Users are loaded only when the workspace list is null or
                                        // empty, so at most the first ownership lookup of a call
                                        // pays for loading them.
                                        if (workspace.workspaceUsers == null || workspace.workspaceUsers.Count == 0)
                                        {
                                            workspace.GetWorkspaceUsers(); //load users
                                        }
                                        IWorkspaceUser documentUser = workspace.GetUserById(response.m_getDocumentResponse.document[i].Ownership.OwnershipUser.Id);
                                        if (documentUser != null)
                                        {
                                            mnADocument.OwningUser = documentUser;
                                        }
                                    }
                                    break;
                                case "USER":
                                    // USER: the type becomes User only with a user object; a group
                                    // sent alongside is still attached without changing the type.
                                    if (response.m_getDocumentResponse.document[i].Ownership.OwnershipUser != null)
                                    {
                                        if (workspace.workspaceUsers == null || workspace.workspaceUsers.Count == 0)
                                        {
                                            workspace.GetWorkspaceUsers(); //load users
                                        }
                                        mnADocument.OwnershipType = DocumentOwnershipType.User;
                                        IWorkspaceUser documentUser = workspace.GetUserById(response.m_getDocumentResponse.document[i].Ownership.OwnershipUser.Id);
                                        if (documentUser != null)
                                        {
                                            mnADocument.OwningUser = documentUser;
                                        }
                                    }
                                    if (response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup != null)
                                    {
                                        IWorkspaceUserGroup documentGroup = workspace.FindWorkspaceGroup(response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup.GroupName, response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup.GroupId);
                                        if (documentGroup != null)
                                        {
                                            mnADocument.OwningGroup = documentGroup;
                                        }
                                    }
                                    break;
                                case "GROUPUSER":
                                    // GROUPUSER: a present group takes precedence and sets the
                                    // type to Group; the user is then attached too, but only
                                    // inside this branch.
                                    if (response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup != null)
                                    {
                                        mnADocument.OwnershipType = DocumentOwnershipType.Group;
                                        IWorkspaceUserGroup documentGroup = workspace.FindWorkspaceGroup(response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup.GroupName, response.m_getDocumentResponse.document[i].Ownership.OwnershipGroup.GroupId);
                                        if (documentGroup != null)
                                        {
                                            mnADocument.OwningGroup = documentGroup;
                                        }
                                        if (response.m_getDocumentResponse.document[i].Ownership.OwnershipUser != null)
                                        {
                                            if (workspace.workspaceUsers == null || workspace.workspaceUsers.Count == 0)
                                            {
                                                workspace.GetWorkspaceUsers(); //load users
                                            }
                                            IWorkspaceUser documentUser = workspace.GetUserById(response.m_getDocumentResponse.document[i].Ownership.OwnershipUser.Id);
                                            if (documentUser != null)
                                            {
                                                mnADocument.OwningUser = documentUser;
                                            }
                                        }
                                    }
                                    else if (response.m_getDocumentResponse.document[i].Ownership.OwnershipUser != null)
                                    {
                                        if (workspace.workspaceUsers == null || workspace.workspaceUsers.Count == 0)
                                        {
                                            workspace.GetWorkspaceUsers(); //load users
                                        }
                                        mnADocument.OwnershipType = DocumentOwnershipType.User;
                                        IWorkspaceUser documentUser = workspace.GetUserById(response.m_getDocumentResponse.document[i].Ownership.OwnershipUser.Id);
                                        if (documentUser != null)
                                        {
                                            mnADocument.OwningUser = documentUser;
                                        }
                                    }
                                    break;
                            }
                        }
                        else if (workspace.WorkspaceSettings.DocumentOwnershipEnabled)
                        {
                            mnADocument.OwnershipType = DocumentOwnershipType.Unidentified;
                        }
                        mnADocument.IsPrivate = (response.m_getDocumentResponse.document[i].IsPrivate == "T") ? true : false;
                        // Existing cache entries are kept; a repeated id still fills its own array
                        // slot with the new object.
                        if (!workspace.ServerObjectList.ContainsKey(mnADocument.CurrentID))
                        {
                            workspace.ServerObjectList.Add(mnADocument.CurrentID, mnADocument);
                        }
                        if (mnADocument.HasNote)
                        {
                            documentsWithNotes.Add(mnADocument.CurrentID);
                        }
                        // Every server record gets a slot, with no folder filtering, unlike
                        // DownloadDocumentsOnly.
                        downloadedDocuments[i] = mnADocument;
                    }
                }
			} 
			else if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
            {
                // Failure block present: its status is copied and the workspace is marked as
                // failed to load documents.
                report.Code = response.failureResponse.m_status.code;
                report.Message = response.failureResponse.m_status.message;
                report.ErrorCode = response.failureResponse.m_status.errorId;
                report.SubCode = response.failureResponse.m_status.subcode;
                report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, Lanvivio.Common.Utilities.ErrorCodeDestination.CIS);
                workspace.DocumentsLoadFailed = true;
            }
            else
            {
                // Null or unrecognised response: a fixed generic error is reported and the
                // workspace is marked as failed.
                report.Code = "400";
                report.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                report.ErrorCode = "IL_ARC_GEN_0000";
                report.SubCode = "IL_ARC_GEN_0000";
                report.ResponseString = "";
                report.WsbErrorCode = "IL_ARC_GEN_0000";
                workspace.DocumentsLoadFailed = true;
            }
            logInfo("Communication Download Documents - End - Time -> ");
            return report;
		}
		/// <summary>
		/// Splits the id list into consecutive chunks of the configured size, keeping input order,
		/// so each server request stays bounded.
		/// </summary>
		private List<List<string>> GenerateWorkspaceBatch(List<string> workspaceList)
        {
            // Stays 0 when the config value is missing or not an integer, which the check below
            // turns into the default.
            int numberOfExchangeFromWSBConfigValue = 0;
            string configName = "NumberOfExchange";
            // The batch size comes from the business configuration entry NumberOfExchange.
            string numberOfExchangeFromWSBConfig = BusinessConfiguration.GetConfigurationValue(configName);
            if (!string.IsNullOrEmpty(numberOfExchangeFromWSBConfig))
            {
                // TryParse's result is ignored because a failed parse leaves the value at 0,
                // already handled below.
                int.TryParse(numberOfExchangeFromWSBConfig, out numberOfExchangeFromWSBConfigValue);
            }
            // Zero, negative, missing or unparsable sizes all fall back to 500.
            if (numberOfExchangeFromWSBConfigValue <= 0)
            {
                numberOfExchangeFromWSBConfigValue = 500;
            }
            // Grouping by index / size puts ids 0–499 in batch 0 and 500–999 in batch 1; 1201 ids
            // at size 500 give batches of 500, 500 and 201, and an empty list gives no batches.
            return workspaceList.Select((x, i) => new { Index = i, Value = x })
                               .GroupBy(x => x.Index / numberOfExchangeFromWSBConfigValue)
                               .Select(x => x.Select(v => v.Value).ToList()).ToList();
        }
        /// <summary>
        /// Returns the (exchange id, document id) pairs of modified documents for all requested
        /// workspaces by sending one request per batch and concatenating the results in batch
        /// order.
        /// </summary>
        public List<DocumentInfo> GetDocumentListForDownLoad(DocumentParameter documentParameterList)
        {
            List<DocumentInfo> documentInfoList = new List<DocumentInfo>();
            // ExchangeID is copied into a list first, because the loop below overwrites ExchangeID
            // on the same object.
            List<List<string>> chunkWorkspaceIds = GenerateWorkspaceBatch(documentParameterList.ExchangeID.ToList());
            foreach (List<string> value in chunkWorkspaceIds)
            {
                // The caller's parameter object is changed in place; after the call it holds only
                // the last batch, or its original ids if there were none to batch.
                documentParameterList.ExchangeID = value.ToArray();
                List<DocumentInfo> temp = GetDocumentListForDownLoadByBatch(documentParameterList);
                // Empty or null batch results are skipped; a batch with no modified documents adds
                // nothing.
                if (temp != null && temp.Count() > 0)
                {
                    documentInfoList.AddRange(temp);
                }
            }
            return documentInfoList;
        }
        /// <summary>
        /// Sends one modified-documents request for the workspace ids currently in ExchangeID and
        /// the parameter's document type and date range, and maps each returned entry to a
        /// DocumentInfo.
        /// </summary>
        private List<DocumentInfo> GetDocumentListForDownLoadByBatch(DocumentParameter documentParameterList)
        {
            List<DocumentInfo> documentInfoList = new List<DocumentInfo>();
            GetWorkspaceDocumentsResponse response = new GetWorkspaceDocumentsResponse();
            logInfo("Communication Download DocumentList - Start - Time -> ");

            // Validates the parameter object before its dates are converted below.
            CommonUtilities.ValidateParameter("GetWorkspaceDocumentsResponse", documentParameterList);
            RequestProperty objReqProperty = new RequestProperty();
            // FromDate and ToDate are parsed with the invariant culture, so the same date string
            // means the same instant under any machine locale, and are sent as Java-style
            // millisecond values.
            Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.WorkspaceDocumentRequest serializableClass = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.WorkspaceDocumentRequest()
            {
                WorkspaceId = documentParameterList.ExchangeID,
                DocumentType = documentParameterList.DocumentType,
                FromDate = CommonUtilities.ConvertDateTimeToJavaMiliSecond(Convert.ToDateTime(documentParameterList.FromDate, System.Globalization.CultureInfo.InvariantCulture)),
                ToDate = CommonUtilities.ConvertDateTimeToJavaMiliSecond(Convert.ToDateTime(documentParameterList.ToDate, System.Globalization.CultureInfo.InvariantCulture))
            };

            // The request travels as XML produced by SerializeToXml from the serializable request
            // type.
            string xml = SerializeToXml(serializableClass, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.WorkspaceDocumentRequest));
            objReqProperty.Xml = xml;
            GetWorkspaceDocumentRequest wsbWorkspaceDocumentRequest = new GetWorkspaceDocumentRequest();
            // Wraps the XML request property into the request object that the communicator sends.
            wsbWorkspaceDocumentRequest.GetDocumentRequest(objReqProperty);

            // The as cast yields null if the communicator returns another response type, which the
            // check below turns into an empty result.
            response = m_communicator.Invoke(wsbWorkspaceDocumentRequest) as GetWorkspaceDocumentsResponse;

            // Anything missing along the response chain, or zero modified documents, returns an
            // empty list rather than failing; Status is checked only for presence, not for its
            // code.
            if (response != null && response.workspaceDocumentsResponse != null
                                    && response.workspaceDocumentsResponse.Status != null
                                    && response.workspaceDocumentsResponse.Documents != null
                                    && response.workspaceDocumentsResponse.Documents.ModifiedDocument != null
                                    && response.workspaceDocumentsResponse.Documents.ModifiedDocument.Length > 0)
            {
                // Only the workspace id and document id of each modified document are kept.
                foreach (var objDocument in response.workspaceDocumentsResponse.Documents.ModifiedDocument)
                {
                    DocumentInfo documentInfo = new DocumentInfo();
                    documentInfo.ExchangeId = objDocument.WorkspaceId;
                    documentInfo.DocumentId = objDocument.DocumentId;
                    documentInfoList.Add(documentInfo);
                }
            }
            // Never null: callers always get a list, possibly empty.
            return documentInfoList; 
        }
    }
}
