/*
 * Fetches folder and batch document metadata from the server and turns each entry into a local
 * MnAFolder or MnADocument tied to an ArcWorkspace. Each method builds a request, sends it
 * (folders through CGLGetFoldersImpl, documents through m_communicator.Invoke) and copies the
 * success or failure status into the ServerReport it returns. On success the objects are stored in
 * the class fields downloadedFolders or downloadedDocuments, not returned, and each is added to
 * workspace.ServerObjectList under its CurrentID unless that ID is already there. When the
 * response carries neither a success nor a failure status, a generic "400" report is built
 * instead, and the folder methods also set workspace.FoldersLoadFailed on both failure paths.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.CommonBusinessObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Request.SerializedRequestObject;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Common.ExcludedObject;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.SecureServer;


namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Downloads every folder of the workspace and applies folder custom fields. The
        /// ServerReport only describes the outcome; the folder objects are left in
        /// downloadedFolders, so that field must be read after this call returns.
        /// </summary>
        public ServerReport downloadFolders(ArcWorkspace workspace)
        {
            logInfo("Communication Download Folders - Start - Time -> ");

            ServerReport serverReport = new ServerReport();

            CommonUtilities.ValidateParameter("downloadFolders", workspace);

            GetFolderRequest getfolderRequest = new GetFolderRequest();
            // int.Parse throws a FormatException for a non-numeric workspace ID before any request
            // is sent. DownloadFoldersOnly passes the same arguments, so both methods ask the
            // server for the same folder set.
            getfolderRequest.getArcMnAFolderRequest(int.Parse(workspace.getWorkSpaceID()), 0, "F", "F", "F", ConnectionParameters.GetClientId());

            logInfo("Communication Download Folders from Comm Mgr - Start - Time -> ");

            // The response may be null; the branches below treat a null response like a response
            // without any status and fall through to the generic report.
            GetFolderResponse getfolderResponse = CGLGetFoldersImpl(getfolderRequest);

            logInfo("Communication Download Folders from Comm Mgr - End - Time -> ");


            // This branch is taken whenever a success wrapper with a Status exists. The status is
            // copied as-is, so the report carries whatever code the server put there, and
            // ConvertWSBErrorCode derives the UI error code from the code and subCode pair.
            if (getfolderResponse != null && getfolderResponse.m_getFolderResponse != null && getfolderResponse.m_getFolderResponse.Status != null)
            {
                serverReport.Code = getfolderResponse.m_getFolderResponse.Status.code;
                serverReport.Message = getfolderResponse.m_getFolderResponse.Status.message;
                serverReport.ErrorCode = getfolderResponse.m_getFolderResponse.Status.errorId;
                serverReport.SubCode = getfolderResponse.m_getFolderResponse.Status.subCode;
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(getfolderResponse.m_getFolderResponse.Status.code, getfolderResponse.m_getFolderResponse.Status.subCode, ErrorCodeDestination.CoreUI);
                
                // With a null folder list the report still holds the status, but downloadedFolders
                // and workspace.NoOfFolders keep the values from any earlier call.
                if (getfolderResponse.m_getFolderResponse.Folders != null)
                {
                    // The published folder custom field definitions are looked up lazily, at most
                    // once per call, and only when some folder actually carries fields; later
                    // folders reuse the same array.
                    ICustomField[] customFields = null; 
                    // The array is replaced, not appended to, and sized to the server count. Slot
                    // i holds server entry i, so the server's order is kept. An empty list gives
                    // an empty array and NoOfFolders of 0.
                    downloadedFolders = new MnAFolder[getfolderResponse.m_getFolderResponse.Folders.Length];
                    workspace.NoOfFolders = getfolderResponse.m_getFolderResponse.Folders.Length;
                    for (int i = 0; i <= getfolderResponse.m_getFolderResponse.Folders.Length - 1; i++)
                    {
                        MnAFolder objfolder = new MnAFolder(workspace);
                        objfolder.ILname = getfolderResponse.m_getFolderResponse.Folders[i].Name;
                        // ILname and OriginalName both start as the server name, so the two can
                        // later be compared to tell whether the name was changed locally.
                        objfolder.OriginalName = getfolderResponse.m_getFolderResponse.Folders[i].Name;
                        objfolder.ParentID = getfolderResponse.m_getFolderResponse.Folders[i].ParentID;
                        objfolder.CurrentID = getfolderResponse.m_getFolderResponse.Folders[i].Id;
                        // A non-empty index number is both applied and remembered as
                        // OriginalIndex. A null or empty one clears the index through RemoveIndex.
                        if (!string.IsNullOrEmpty(getfolderResponse.m_getFolderResponse.Folders[i].IndexNumber))
                        {
                            objfolder.Indexer.SetIndex(getfolderResponse.m_getFolderResponse.Folders[i].IndexNumber);
                            objfolder.Indexer.OriginalIndex = getfolderResponse.m_getFolderResponse.Folders[i].IndexNumber;
                        }
                        else
                        {
                            objfolder.Indexer.RemoveIndex();
                        }
                        objfolder.ILorderNumber = getfolderResponse.m_getFolderResponse.Folders[i].OrderNumber;
                        objfolder.Version = getfolderResponse.m_getFolderResponse.Folders[i].Version;
                        // LastModifiedDate is set only when the milliseconds string is present and
                        // non-empty; otherwise the folder keeps whatever value its constructor
                        // gave it.
                        if (getfolderResponse.m_getFolderResponse.Folders[i].LastModifiedOn != null && !string.IsNullOrEmpty(getfolderResponse.m_getFolderResponse.Folders[i].LastModifiedOn.Milliseconds))
                        {
                            objfolder.LastModifiedDate = ConvertJavaMiliSecondToDateTime(getfolderResponse.m_getFolderResponse.Folders[i].LastModifiedOn.Milliseconds);
                        }
                        // Flag rule: the trimmed, upper-cased value "F" means false, and any other
                        // non-empty value means true. For example " f " becomes "F" and gives
                        // false, while "T" or "x" gives true. A null or empty value leaves the
                        // property at its default.
                        if (!string.IsNullOrEmpty(getfolderResponse.m_getFolderResponse.Folders[i].CreateAllowed))
                        {
                            if (getfolderResponse.m_getFolderResponse.Folders[i].CreateAllowed.Trim().ToUpper() == "F")
                                objfolder.CreateAllowed = false;
                            else
                                objfolder.CreateAllowed = true;
                        }

                        // Same flag rule as CreateAllowed: only a trimmed, case-insensitive "F"
                        // gives false.
                        if (!string.IsNullOrEmpty(getfolderResponse.m_getFolderResponse.Folders[i].FolderCreateAllowed))
                        {
                            if (getfolderResponse.m_getFolderResponse.Folders[i].FolderCreateAllowed.Trim().ToUpper() == "F")
                                objfolder.FolderCreateAllowed = false;
                            else
                                objfolder.FolderCreateAllowed = true;
                        }

                        // Same flag rule again, applied to the permission to update folder custom
                        // fields.
                        if (!string.IsNullOrEmpty(getfolderResponse.m_getFolderResponse.Folders[i].FolderCFUpdateAllowed))
                        {
                            if (getfolderResponse.m_getFolderResponse.Folders[i].FolderCFUpdateAllowed.Trim().ToUpper() == "F")
                                objfolder.FolderCFUpdateAllowed = false;
                            else
                                objfolder.FolderCFUpdateAllowed = true;
                        }

                        // Only folders with at least one field reach this block, so the definition
                        // lookup never runs for a workspace whose folders have no custom fields.
                        if (getfolderResponse.m_getFolderResponse.Folders[i].CustomFields != null && getfolderResponse.m_getFolderResponse.Folders[i].CustomFields.fields.Length > 0)
                        {
                            if(customFields == null)
                                customFields = workspace.GetActivePublishedCustomFields(CustomFieldType.Folder);

                            foreach (Field field in getfolderResponse.m_getFolderResponse.Folders[i].CustomFields.fields)
                            {
                                // Each server field is matched by its Id against the published
                                // definitions, which SetCustomFields receives together with the
                                // value.
                                objfolder.SetCustomFields(field.Id, field.FieldValue, customFields);
                            }
                        }

                        // With duplicate IDs the first object registered stays in
                        // ServerObjectList. downloadedFolders still gets the new object, so for a
                        // repeated ID the array and the map can hold different instances.
                        if (!workspace.ServerObjectList.ContainsKey(objfolder.CurrentID))
                        {
                            workspace.ServerObjectList.Add(objfolder.CurrentID, objfolder);
                        }


                        downloadedFolders[i] = objfolder;
                    }
                }
            }
            else if (getfolderResponse != null && getfolderResponse.failureResponse != null && getfolderResponse.failureResponse.m_status != null)
            {
                serverReport.Code = getfolderResponse.failureResponse.m_status.code;
                serverReport.Message = getfolderResponse.failureResponse.m_status.message;
                serverReport.ErrorCode = getfolderResponse.failureResponse.m_status.errorId;
                serverReport.SubCode = getfolderResponse.failureResponse.m_status.subcode;
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(getfolderResponse.failureResponse.m_status.code, getfolderResponse.failureResponse.m_status.subcode, ErrorCodeDestination.CoreUI);
                workspace.FoldersLoadFailed = true;
            }
            else
            {
                // Generic fallback used when there is no response or no status at all. The fixed
                // code "400", the generic error codes and the localized contact-admin message
                // replace server data, and ResponseString is cleared only on this path.
                serverReport.Code = "400";
                serverReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                serverReport.ErrorCode = "IL_ARC_GEN_0000";
                serverReport.SubCode = "IL_ARC_GEN_0000";
                serverReport.ResponseString = "";
                serverReport.WsbErrorCode = "IL_ARC_GEN_0000";
                workspace.FoldersLoadFailed = true;
            }

            logInfo("Communication Download Folders - End - Time -> ");

            return serverReport;
        }

        /// <summary>
        /// Same request, branches and folder mapping as downloadFolders, except that folder custom
        /// fields are never read or applied. The log text also marks the call as the file-split
        /// variant. Results likewise go to downloadedFolders and workspace.ServerObjectList.
        /// </summary>
        public ServerReport DownloadFoldersOnly(ArcWorkspace workspace)
        {
            logInfo("Communication Download Folders For FileSplit - Start - Time -> ");

            ServerReport serverReport = new ServerReport();

            CommonUtilities.ValidateParameter("downloadFolders For FileSplit", workspace);

            GetFolderRequest getfolderRequest = new GetFolderRequest();
            // Uses the same request arguments as downloadFolders, so both methods see an identical
            // folder list.
            getfolderRequest.getArcMnAFolderRequest(int.Parse(workspace.getWorkSpaceID()), 0, "F", "F", "F", ConnectionParameters.GetClientId());

            logInfo("Communication Download Folders For FileSplit from Comm Mgr - Start - Time -> ");

            GetFolderResponse getfolderResponse = CGLGetFoldersImpl(getfolderRequest);

            logInfo("Communication Download Folders For FileSplit from Comm Mgr - End - Time -> ");


            // The status handling matches downloadFolders: any success wrapper with a Status fills
            // the report from that Status.
            if (getfolderResponse != null && getfolderResponse.m_getFolderResponse != null && getfolderResponse.m_getFolderResponse.Status != null)
            {
                serverReport.Code = getfolderResponse.m_getFolderResponse.Status.code;
                serverReport.Message = getfolderResponse.m_getFolderResponse.Status.message;
                serverReport.ErrorCode = getfolderResponse.m_getFolderResponse.Status.errorId;
                serverReport.SubCode = getfolderResponse.m_getFolderResponse.Status.subCode;
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(getfolderResponse.m_getFolderResponse.Status.code, getfolderResponse.m_getFolderResponse.Status.subCode, ErrorCodeDestination.CoreUI);

                if (getfolderResponse.m_getFolderResponse.Folders != null)
                {
                    // The previous downloadedFolders array is discarded here as well; without a
                    // folder list it is left untouched.
                    downloadedFolders = new MnAFolder[getfolderResponse.m_getFolderResponse.Folders.Length];
                    workspace.NoOfFolders = getfolderResponse.m_getFolderResponse.Folders.Length;
                    for (int i = 0; i <= getfolderResponse.m_getFolderResponse.Folders.Length - 1; i++)
                    {
                        MnAFolder objfolder = new MnAFolder(workspace);
                        objfolder.ILname = getfolderResponse.m_getFolderResponse.Folders[i].Name;
                        objfolder.OriginalName = getfolderResponse.m_getFolderResponse.Folders[i].Name;
                        objfolder.ParentID = getfolderResponse.m_getFolderResponse.Folders[i].ParentID;
                        objfolder.CurrentID = getfolderResponse.m_getFolderResponse.Folders[i].Id;
                        // The index rule matches downloadFolders: apply it and record it as
                        // OriginalIndex, or remove it when empty.
                        if (!string.IsNullOrEmpty(getfolderResponse.m_getFolderResponse.Folders[i].IndexNumber))
                        {
                            objfolder.Indexer.SetIndex(getfolderResponse.m_getFolderResponse.Folders[i].IndexNumber);
                            objfolder.Indexer.OriginalIndex = getfolderResponse.m_getFolderResponse.Folders[i].IndexNumber;
                        }
                        else
                        {
                            objfolder.Indexer.RemoveIndex();
                        }
                        objfolder.ILorderNumber = getfolderResponse.m_getFolderResponse.Folders[i].OrderNumber;
                        objfolder.Version = getfolderResponse.m_getFolderResponse.Folders[i].Version;
                        if (getfolderResponse.m_getFolderResponse.Folders[i].LastModifiedOn != null && !string.IsNullOrEmpty(getfolderResponse.m_getFolderResponse.Folders[i].LastModifiedOn.Milliseconds))
                        {
                            objfolder.LastModifiedDate = ConvertJavaMiliSecondToDateTime(getfolderResponse.m_getFolderResponse.Folders[i].LastModifiedOn.Milliseconds);
                        }
                        // Only a trimmed, case-insensitive "F" clears each of the three permission
                        // flags below; empty values leave the defaults.
                        if (!string.IsNullOrEmpty(getfolderResponse.m_getFolderResponse.Folders[i].CreateAllowed))
                        {
                            if (getfolderResponse.m_getFolderResponse.Folders[i].CreateAllowed.Trim().ToUpper() == "F")
                                objfolder.CreateAllowed = false;
                            else
                                objfolder.CreateAllowed = true;
                        }

                        if (!string.IsNullOrEmpty(getfolderResponse.m_getFolderResponse.Folders[i].FolderCreateAllowed))
                        {
                            if (getfolderResponse.m_getFolderResponse.Folders[i].FolderCreateAllowed.Trim().ToUpper() == "F")
                                objfolder.FolderCreateAllowed = false;
                            else
                                objfolder.FolderCreateAllowed = true;
                        }

                        if (!string.IsNullOrEmpty(getfolderResponse.m_getFolderResponse.Folders[i].FolderCFUpdateAllowed))
                        {
                            if (getfolderResponse.m_getFolderResponse.Folders[i].FolderCFUpdateAllowed.Trim().ToUpper() == "F")
                                objfolder.FolderCFUpdateAllowed = false;
                            else
                                objfolder.FolderCFUpdateAllowed = true;
                        }


                        // The first object registered for an ID wins, as in downloadFolders.
                        if (!workspace.ServerObjectList.ContainsKey(objfolder.CurrentID))
                        {
                            workspace.ServerObjectList.Add(objfolder.CurrentID, objfolder);
                        }


                        downloadedFolders[i] = objfolder;
                    }
                }
            }
            else if (getfolderResponse != null && getfolderResponse.failureResponse != null && getfolderResponse.failureResponse.m_status != null)
            {
                serverReport.Code = getfolderResponse.failureResponse.m_status.code;
                serverReport.Message = getfolderResponse.failureResponse.m_status.message;
                serverReport.ErrorCode = getfolderResponse.failureResponse.m_status.errorId;
                serverReport.SubCode = getfolderResponse.failureResponse.m_status.subcode;
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(getfolderResponse.failureResponse.m_status.code, getfolderResponse.failureResponse.m_status.subcode, ErrorCodeDestination.CoreUI);
                workspace.FoldersLoadFailed = true;
            }
            else
            {
                serverReport.Code = "400";
                serverReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                serverReport.ErrorCode = "IL_ARC_GEN_0000";
                serverReport.SubCode = "IL_ARC_GEN_0000";
                serverReport.ResponseString = "";
                serverReport.WsbErrorCode = "IL_ARC_GEN_0000";
                workspace.FoldersLoadFailed = true;
            }

            logInfo("Communication Download Folders For FileSplit - End - Time -> ");

            return serverReport;
        }

        /// <summary>
        /// Downloads the documents of one batch and maps each into an MnADocument. The documents go
        /// to the downloadedDocuments field and the report carries only the status. Unlike the
        /// folder methods, no failure flag is set on the workspace.
        /// </summary>
        public ServerReport DownloadDocumentsByBatchId(ArcWorkspace workspace, string batchId)
        {
            logInfo("Download Documents By BatchId For FileSplit - Start - Time -> ");

            ServerReport serverReport = new ServerReport();

            CommonUtilities.ValidateParameter("DownloadDocumentsByBatchId", workspace);

            GetBatchDetailsRequest getDocsRequest = new GetBatchDetailsRequest();
            // The workspace ID is passed as a string here and is not parsed, so a non-numeric ID
            // does not throw at this point.
            getDocsRequest.WorkspaceId = workspace.getWorkSpaceID();
            getDocsRequest.BatchId = batchId;
            // getBatchDetailsRequest runs after WorkspaceId and BatchId are assigned, so both
            // values are already set when it executes.
            getDocsRequest.getBatchDetailsRequest();

            // The as cast turns a response of any other type into null, which sends control to the
            // generic fallback branch.
            GetDocumentResponse getdocsResponse = m_communicator.Invoke(getDocsRequest) as GetDocumentResponse;

            // The success status is read from m_status with a camel-case subCode, while the
            // failure status below uses subcode.
            if (getdocsResponse != null && getdocsResponse.m_getBatchItemResponse != null && getdocsResponse.m_getBatchItemResponse.m_status != null)
            {
                serverReport.Code = getdocsResponse.m_getBatchItemResponse.m_status.code;
                serverReport.Message = getdocsResponse.m_getBatchItemResponse.m_status.message;
                serverReport.ErrorCode = getdocsResponse.m_getBatchItemResponse.m_status.errorId;
                serverReport.SubCode = getdocsResponse.m_getBatchItemResponse.m_status.subCode;
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(getdocsResponse.m_getBatchItemResponse.m_status.code, getdocsResponse.m_getBatchItemResponse.m_status.subCode, ErrorCodeDestination.CoreUI);

                // The documents are collected into a list and copied to downloadedDocuments only
                // when both contentList and its document array exist; otherwise
                // downloadedDocuments keeps its earlier value.
                if (getdocsResponse.m_getBatchItemResponse.contentList != null && getdocsResponse.m_getBatchItemResponse.contentList.document != null)
                {
                    List<MnADocument> downloadedDocuments1 = new List<MnADocument>();
                    // NoOfDocuments equals the server count, which matches the number of objects
                    // added, since every entry becomes one document.
                    workspace.NoOfDocuments = getdocsResponse.m_getBatchItemResponse.contentList.document.Length;
                    for (int i = 0; i <= getdocsResponse.m_getBatchItemResponse.contentList.document.Length - 1; i++)
                    {
                        MnADocument objDocument = new MnADocument(workspace);
                        objDocument.ILtitle = getdocsResponse.m_getBatchItemResponse.contentList.document[i].Name;
                        objDocument.OriginalName = getdocsResponse.m_getBatchItemResponse.contentList.document[i].Name;
                        objDocument.CurrentID = getdocsResponse.m_getBatchItemResponse.contentList.document[i].Id;
                        objDocument.ParentID = getdocsResponse.m_getBatchItemResponse.contentList.document[i].ParentId;
                        objDocument.ILorderNumber = getdocsResponse.m_getBatchItemResponse.contentList.document[i].OrderNumber;
                        // A present index is applied and recorded as OriginalIndex. An empty one
                        // sets Index to an empty string rather than calling RemoveIndex as the
                        // folder methods do, and OriginalIndex is left unchanged.
                        if (!string.IsNullOrEmpty(getdocsResponse.m_getBatchItemResponse.contentList.document[i].IndexNumber))
                        {
                            objDocument.Indexer.SetIndex(getdocsResponse.m_getBatchItemResponse.contentList.document[i].IndexNumber);
                            objDocument.Indexer.OriginalIndex = getdocsResponse.m_getBatchItemResponse.contentList.document[i].IndexNumber;
                        }
                        else
                        {
                            objDocument.Indexer.Index = string.Empty;
                        }
                        // LastModifiedDate comes from the milliseconds string only when that
                        // string is non-empty. LastModifiedOn is filled separately below from the
                        // same server object through GetDateTime.
                        if (getdocsResponse.m_getBatchItemResponse.contentList.document[i].LastModifiedOn != null && !string.IsNullOrEmpty(getdocsResponse.m_getBatchItemResponse.contentList.document[i].LastModifiedOn.Milliseconds))
                        {
                            objDocument.LastModifiedDate = ConvertJavaMiliSecondToDateTime(getdocsResponse.m_getBatchItemResponse.contentList.document[i].LastModifiedOn.Milliseconds);
                        }
                        objDocument.Extension = getdocsResponse.m_getBatchItemResponse.contentList.document[i].Extension;
                        objDocument.setMimeType(getdocsResponse.m_getBatchItemResponse.contentList.document[i].MimeType);
                        // This line reads objDocument.MimeType and objDocument.Extension, so it
                        // has to stay after the two lines above that set them.
                        objDocument.setDisplayType(MimeTypeToDisplayType.GetDocumentFileExtension(objDocument.MimeType, objDocument.Extension));
                        objDocument.Note = getdocsResponse.m_getBatchItemResponse.contentList.document[i].Note;
                        objDocument.PDFProtection = getdocsResponse.m_getBatchItemResponse.contentList.document[i].PdfProtection;
                        // long.Parse throws on a null or non-numeric FileSize, and that exception
                        // leaves the method without returning a report.
                        objDocument.setSize(long.Parse(getdocsResponse.m_getBatchItemResponse.contentList.document[i].FileSize));
                        objDocument.VersionNumber = getdocsResponse.m_getBatchItemResponse.contentList.document[i].VersionNumber;
                        objDocument.Version = getdocsResponse.m_getBatchItemResponse.contentList.document[i].Version;
                        // The flag rule here is stricter than for folders: only an exact "T" gives
                        // true, with no trimming or case folding, so "t", " T" or null all give
                        // false.
                        objDocument.NoteRequired = getdocsResponse.m_getBatchItemResponse.contentList.document[i].NoteRequired == "T" ? true : false;
                        // CreatedOn is read without a null check, so every document returned by
                        // the server must include it. SubmittedOn is optional and is set only when
                        // present.
                        objDocument.CreatedOn = getdocsResponse.m_getBatchItemResponse.contentList.document[i].CreatedOn.GetDateTime();
                        objDocument.IsPrivate = getdocsResponse.m_getBatchItemResponse.contentList.document[i].IsPrivate == "T" ? true : false;
                        if (getdocsResponse.m_getBatchItemResponse.contentList.document[i].SubmittedOn != null)
                        {
                            objDocument.SubmittedOn = getdocsResponse.m_getBatchItemResponse.contentList.document[i].SubmittedOn.GetDateTime();
                        }
                        // Only an exact "T" gives true, as with NoteRequired and IsPrivate.
                        objDocument.HasNote = getdocsResponse.m_getBatchItemResponse.contentList.document[i].HasNote == "T" ? true : false;

                        // The name format comes from resources and takes the first name as
                        // argument 0 and the second name as argument 1.
                        string firstNameLastNameFormat = ILResources.GetString("FirstName_LastName_Format");
                        if (getdocsResponse.m_getBatchItemResponse.contentList.document[i].LastModifiedOn != null)
                            objDocument.LastModifiedOn = getdocsResponse.m_getBatchItemResponse.contentList.document[i].LastModifiedOn.GetDateTime();
                        // When the resource string is empty, the names are joined with a single
                        // space, so "Ann" and "Lee" become "Ann Lee". LastModifiedBy and CreatedBy
                        // are read unconditionally in both branches, while SubmittedBy is
                        // optional.
                        if (!string.IsNullOrEmpty(firstNameLastNameFormat))
                        {
                            objDocument.LastModifiedBy = string.Format(firstNameLastNameFormat, getdocsResponse.m_getBatchItemResponse.contentList.document[i].LastModifiedBy.FirstName, getdocsResponse.m_getBatchItemResponse.contentList.document[i].LastModifiedBy.Secondname);
                            objDocument.CreatedBy = string.Format(firstNameLastNameFormat, getdocsResponse.m_getBatchItemResponse.contentList.document[i].CreatedBy.Firstname, getdocsResponse.m_getBatchItemResponse.contentList.document[i].CreatedBy.Secondname);
                            if (getdocsResponse.m_getBatchItemResponse.contentList.document[i].SubmittedBy != null)
                            {
                                objDocument.SubmittedBy = string.Format(firstNameLastNameFormat, getdocsResponse.m_getBatchItemResponse.contentList.document[i].SubmittedBy.Firstname, getdocsResponse.m_getBatchItemResponse.contentList.document[i].SubmittedBy.Secondname);
                            }
                        }
                        else
                        {
                            objDocument.LastModifiedBy = getdocsResponse.m_getBatchItemResponse.contentList.document[i].LastModifiedBy.FirstName + " "
                                + getdocsResponse.m_getBatchItemResponse.contentList.document[i].LastModifiedBy.Secondname;
                            objDocument.CreatedBy = getdocsResponse.m_getBatchItemResponse.contentList.document[i].CreatedBy.Firstname + " "
                                + getdocsResponse.m_getBatchItemResponse.contentList.document[i].CreatedBy.Secondname;
                            if (getdocsResponse.m_getBatchItemResponse.contentList.document[i].SubmittedBy != null)
                            {
                                objDocument.SubmittedBy = getdocsResponse.m_getBatchItemResponse.contentList.document[i].SubmittedBy.Firstname + " "
                                    + getdocsResponse.m_getBatchItemResponse.contentList.document[i].SubmittedBy.Secondname;
                            }
                        }

                        // The effective date is applied only when the server sends one; otherwise
                        // the document keeps its default.
                        if (getdocsResponse.m_getBatchItemResponse.contentList.document[i].EffectiveDate != null)
                        {
                            objDocument.setEffectiveDate(getdocsResponse.m_getBatchItemResponse.contentList.document[i].EffectiveDate.GetDateTime());
                        }
                        objDocument.PageCount = getdocsResponse.m_getBatchItemResponse.contentList.document[i].PageCount;
                        objDocument.ILorderNumber = getdocsResponse.m_getBatchItemResponse.contentList.document[i].OrderNumber;
                        // The first object registered for a CurrentID stays in the map, as for
                        // folders, while the list still collects every document.
                        if (!workspace.ServerObjectList.ContainsKey(objDocument.CurrentID))
                        {
                            workspace.ServerObjectList.Add(objDocument.CurrentID, objDocument);
                        }

                        downloadedDocuments1.Add(objDocument);
                    }
                    // ToArray copies the list, so downloadedDocuments holds exactly the documents
                    // mapped in this call, in server order.
                    downloadedDocuments = downloadedDocuments1.ToArray();
                }
            }
            else if (getdocsResponse != null && getdocsResponse.failureResponse != null && getdocsResponse.failureResponse.m_status != null)
            {
                serverReport.Code = getdocsResponse.failureResponse.m_status.code;
                serverReport.Message = getdocsResponse.failureResponse.m_status.message;
                serverReport.ErrorCode = getdocsResponse.failureResponse.m_status.errorId;
                serverReport.SubCode = getdocsResponse.failureResponse.m_status.subcode;
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(getdocsResponse.failureResponse.m_status.code, getdocsResponse.failureResponse.m_status.subcode, ErrorCodeDestination.CoreUI);
            }
            else
            {
                // Same generic fallback values as the folder methods, but the workspace is not
                // marked as failed.
                serverReport.Code = "400";
                serverReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                serverReport.ErrorCode = "IL_ARC_GEN_0000";
                serverReport.SubCode = "IL_ARC_GEN_0000";
                serverReport.ResponseString = "";
                serverReport.WsbErrorCode = "IL_ARC_GEN_0000";
            }

            logInfo("Download Documents By BatchId For FileSplit - End - Time -> ");

            return serverReport;
        }
    }

}
