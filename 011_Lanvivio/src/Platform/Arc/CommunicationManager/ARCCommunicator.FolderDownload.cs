/*
 * Fetches folder and document metadata from the server through m_communicator and turns each
 * returned record into an MnAFolder or MnADocument bound to the given workspace. Each object is
 * stored in two places: an instance field (downloadedFolders or downloadedDocuments), and
 * workspace.ServerObjectList, keyed by the object's CurrentID. Each method returns a ServerReport
 * filled from one of three sources: the success envelope's status, the failure envelope's status,
 * or a fixed generic error when neither is present. downloadFolders and DownloadFoldersOnly send
 * the same folder request. Only downloadFolders applies the server's custom field values to the
 * folders it builds.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using HighSpeedFileTransfer;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.ObjectImpl;

using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator:ICommunicator, FileTransferClient_Callback
    {

        #region Private

       

        #endregion

        #region Public
        /// <summary>
        /// Builds the full folder list for a workspace, including custom field values, and returns
        /// the server status as a ServerReport. The report's Code is copied from the server as is,
        /// so callers must inspect it to tell success from failure. Exceptions from parsing the
        /// workspace id or from the communicator are not caught here and reach the caller.
        /// </summary>
        public ServerReport downloadFolders(ArcWorkspace workspace)
        {
            logInfo("Communication Download Folders - Start - Time -> ");
            ServerReport l_report = new ServerReport();

            // Validation runs before the first use of workspace, because the next request line
            // dereferences it.
            CommonUtilities.ValidateParameter("downloadFolders", workspace);

            GetFolderRequest r_getFolderRequest = new GetFolderRequest();

            // The workspace id must parse as an int, or int.Parse throws a FormatException or
            // OverflowException that escapes this method. The fixed arguments after the id match
            // those in DownloadFoldersOnly, so both methods request the same folder set.
            r_getFolderRequest.getArcMnAFolderRequest(int.Parse(workspace.getWorkSpaceID()), 0, "F", "F", "T", ConnectionParameters.GetClientId());

            logInfo("Communication Download Folders from Comm Mgr - Start - Time -> ");
            // The as cast yields null if Invoke returns any other response type. That case then
            // falls through to the generic error branch below instead of throwing.
            GetFolderResponse r_getFolderResponse = m_communicator.Invoke(r_getFolderRequest) as GetFolderResponse;
            logInfo("Communication Download Folders from Comm Mgr - End - Time -> ");

            // Custom field definitions are loaded lazily. They are fetched at most once per call,
            // and only when the first folder carrying field values is reached. If no folder has
            // fields, this stays null and the workspace is never queried.
            ICustomField[] r_CustomFields = null;

            // There are three mutually exclusive outcomes. A success envelope with a status fills
            // the report and builds folders. Otherwise a failure envelope with a status fills only
            // the report. Anything else, including a null response, gets the generic error values.
            if (r_getFolderResponse != null && r_getFolderResponse.m_getFolderResponse != null && r_getFolderResponse.m_getFolderResponse.Status != null)
            {
                l_report.Code = r_getFolderResponse.m_getFolderResponse.Status.code;
                l_report.Message = r_getFolderResponse.m_getFolderResponse.Status.message;
                l_report.ErrorCode = r_getFolderResponse.m_getFolderResponse.Status.errorId;
                l_report.SubCode = r_getFolderResponse.m_getFolderResponse.Status.subCode;
                // WsbErrorCode is derived from the same code and subCode just copied, so the two
                // fields in the report always come from one status.
                l_report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(r_getFolderResponse.m_getFolderResponse.Status.code,
                                                                                r_getFolderResponse.m_getFolderResponse.Status.subCode,
                                                                                ErrorCodeDestination.WSB);

                // When the server sends no folder array, the report still carries the status. In
                // that case downloadedFolders and workspace.NoOfFolders keep whatever values they
                // had before this call.
                if (r_getFolderResponse.m_getFolderResponse.Folders != null)
                {
                    // The array is replaced on every successful download and sized to the server's
                    // count. Slot i holds the folder built from server record i, so server order
                    // is preserved.
                    downloadedFolders = new MnAFolder[r_getFolderResponse.m_getFolderResponse.Folders.Length];

                    workspace.NoOfFolders = r_getFolderResponse.m_getFolderResponse.Folders.Length;

                    // The bound i <= Length - 1 is the same as i < Length. With zero folders the
                    // loop body never runs, leaving an empty array and NoOfFolders set to 0.
                    for (int i = 0; i <= r_getFolderResponse.m_getFolderResponse.Folders.Length - 1; i++)
                    {
                        MnAFolder l_folder = new MnAFolder(workspace);

                        // ILname and OriginalName both start from the same server Name, so right
                        // after download the two are equal.
                        l_folder.ILname = r_getFolderResponse.m_getFolderResponse.Folders[i].Name;
                        l_folder.OriginalName = r_getFolderResponse.m_getFolderResponse.Folders[i].Name;
                        l_folder.ParentID = r_getFolderResponse.m_getFolderResponse.Folders[i].ParentID;
                        l_folder.CurrentID = r_getFolderResponse.m_getFolderResponse.Folders[i].Id;


                        // A non-empty index sets both the current and the original index. A null
                        // or empty index calls RemoveIndex and leaves OriginalIndex untouched.
                        if (!string.IsNullOrEmpty(r_getFolderResponse.m_getFolderResponse.Folders[i].IndexNumber))
                        {
                            l_folder.Indexer.SetIndex(r_getFolderResponse.m_getFolderResponse.Folders[i].IndexNumber);
                            l_folder.Indexer.OriginalIndex = r_getFolderResponse.m_getFolderResponse.Folders[i].IndexNumber;
                        }
                        else
                        {
                            l_folder.Indexer.RemoveIndex();
                        }

                        l_folder.ILorderNumber = r_getFolderResponse.m_getFolderResponse.Folders[i].OrderNumber;

                        l_folder.Version = r_getFolderResponse.m_getFolderResponse.Folders[i].Version;
                        // LastModifiedDate is set only when the server sends both the timestamp
                        // object and a non-empty milliseconds string. Otherwise the folder keeps
                        // the value MnAFolder starts with.
                        if (r_getFolderResponse.m_getFolderResponse.Folders[i].LastModifiedOn != null && !string.IsNullOrEmpty(r_getFolderResponse.m_getFolderResponse.Folders[i].LastModifiedOn.Milliseconds))
                        {
                            l_folder.LastModifiedDate = ConvertJavaMiliSecondToDateTime(r_getFolderResponse.m_getFolderResponse.Folders[i].LastModifiedOn.Milliseconds);
                        }
                        // Each permission flag is compared after Trim and ToUpper, so "F", "f" and
                        // " f " all give false. Any other non-empty value, such as "T" or "X",
                        // gives true. A null or empty value leaves the flag at its default.
                        if (!string.IsNullOrEmpty(r_getFolderResponse.m_getFolderResponse.Folders[i].CreateAllowed))
                        {
                            if (r_getFolderResponse.m_getFolderResponse.Folders[i].CreateAllowed.Trim().ToUpper() == "F")
                                l_folder.CreateAllowed = false;
                            else
                                l_folder.CreateAllowed = true;
                        }
                        if (!string.IsNullOrEmpty(r_getFolderResponse.m_getFolderResponse.Folders[i].FolderCreateAllowed))
                        {
                            if (r_getFolderResponse.m_getFolderResponse.Folders[i].FolderCreateAllowed.Trim().ToUpper() == "F")
                                l_folder.FolderCreateAllowed = false;
                            else
                                l_folder.FolderCreateAllowed = true;
                        }
                        if (!string.IsNullOrEmpty(r_getFolderResponse.m_getFolderResponse.Folders[i].FolderCFUpdateAllowed))
                        {
                            if (r_getFolderResponse.m_getFolderResponse.Folders[i].FolderCFUpdateAllowed.Trim().ToUpper() == "F")
                                l_folder.FolderCFUpdateAllowed = false;
                            else
                                l_folder.FolderCFUpdateAllowed = true;
                        }

                        // Custom fields are applied only when the folder carries at least one
                        // field value.
                        if (r_getFolderResponse.m_getFolderResponse.Folders[i].CustomFields != null && r_getFolderResponse.m_getFolderResponse.Folders[i].CustomFields.fields.Length > 0)
                        {
                            if (r_CustomFields == null)
                            {
                                // Definitions are requested with CustomFieldType.BOTH. The result
                                // is cached in r_CustomFields and reused for every later folder in
                                // this loop.
                                r_CustomFields = workspace.GetActivePublishedCustomFields(CustomFieldType.BOTH);
                            }

                            foreach (var l_serverCf in r_getFolderResponse.m_getFolderResponse.Folders[i].CustomFields.fields)
                            {
                                // Each server value is matched by its field id against the
                                // workspace definitions passed in. How an unmatched id is handled
                                // is up to SetCustomFields.
                                l_folder.SetCustomFields(l_serverCf.Id, l_serverCf.FieldValue, r_CustomFields);
                            }

                        }

                        // Existing entries win: an id already present keeps its earlier object, so
                        // a second download does not replace it in ServerObjectList even though
                        // the new object still lands in downloadedFolders.
                        // The documents are downloaded into the same list on another thread.
                        lock (workspace.ServerObjectList)
                        {
                            if (!workspace.ServerObjectList.ContainsKey(l_folder.CurrentID))
                            {
                                workspace.ServerObjectList.Add(l_folder.CurrentID, l_folder);
                            }
                        }

                        // This slot is filled for every server record, even when the id was
                        // already in ServerObjectList. Duplicate ids therefore give distinct
                        // objects here but only one entry there.
                        downloadedFolders[i] = l_folder;
                    }
                }

            }
            else if (r_getFolderResponse != null && r_getFolderResponse.failureResponse != null && r_getFolderResponse.failureResponse.m_status != null)
            {
                // The failure envelope spells its sub code field as subcode, unlike the success
                // status's subCode. No folders are built on this path, so downloadedFolders is
                // left as it was.
                l_report.Code = r_getFolderResponse.failureResponse.m_status.code;
                l_report.Message = r_getFolderResponse.failureResponse.m_status.message;
                l_report.ErrorCode = r_getFolderResponse.failureResponse.m_status.errorId;
                l_report.SubCode = r_getFolderResponse.failureResponse.m_status.subcode;
                // The error code is mapped with the same conversion as on the success path, so
                // callers read WsbErrorCode the same way in both cases.
                l_report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(r_getFolderResponse.failureResponse.m_status.code, r_getFolderResponse.failureResponse.m_status.subcode, ErrorCodeDestination.WSB); ;
            }
            else
            {
                // Generic fallback used when no status is present in either envelope. It reports
                // code "400", a localized contact-the-administrator message and one fixed error
                // code in ErrorCode, SubCode and WsbErrorCode. Only this branch sets
                // ResponseString, clearing it to an empty string.
                l_report.Code = "400";
                l_report.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                l_report.ErrorCode = "IL_ARC_GEN_0000";
                l_report.SubCode = "IL_ARC_GEN_0000";
                l_report.ResponseString = "";
                l_report.WsbErrorCode = "IL_ARC_GEN_0000";
            }
            
            logInfo("Communication Download Folders - End - Time -> ");
            // The report is returned on all three paths. Callers must check Code, because no
            // exception signals a server-side failure.
            return l_report;
        }

        /// <summary>
        /// This method to download the foldersonly
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public ServerReport DownloadFoldersOnly(ArcWorkspace workspace)
        {
            // Builds the folder list for the same request as downloadFolders, but does not read or
            // apply custom field values, so no custom field definitions are loaded from the
            // workspace. Folder fields, flags, indexes and the ServerObjectList update otherwise
            // follow the same rules.
            logInfo("Communication Download Folders For FileSplit - Start - Time -> ");
            ServerReport l_report = new ServerReport();
            CommonUtilities.ValidateParameter("downloadFolders For FileSplit", workspace);
            GetFolderRequest r_getFolderRequest = new GetFolderRequest();
            // This request is identical to the one in downloadFolders, including the fixed
            // arguments and the parsing of the workspace id as an int.
            r_getFolderRequest.getArcMnAFolderRequest(int.Parse(workspace.getWorkSpaceID()), 0, "F", "F", "T", ConnectionParameters.GetClientId());

            logInfo("Communication Download Folders For FileSplit from Comm Mgr - Start - Time -> ");
            // A null result from the as cast leads to the generic error branch below.
            GetFolderResponse r_getFolderResponse = m_communicator.Invoke(r_getFolderRequest) as GetFolderResponse;
            logInfo("Communication Download Folders For FileSplit from Comm Mgr - End - Time -> ");
            if (r_getFolderResponse != null && r_getFolderResponse.m_getFolderResponse != null && r_getFolderResponse.m_getFolderResponse.Status != null)
            {
                l_report.Code = r_getFolderResponse.m_getFolderResponse.Status.code;
                l_report.Message = r_getFolderResponse.m_getFolderResponse.Status.message;
                l_report.ErrorCode = r_getFolderResponse.m_getFolderResponse.Status.errorId;
                l_report.SubCode = r_getFolderResponse.m_getFolderResponse.Status.subCode;
                l_report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(r_getFolderResponse.m_getFolderResponse.Status.code,
                                                                                r_getFolderResponse.m_getFolderResponse.Status.subCode,
                                                                                ErrorCodeDestination.WSB);
                // With no folder array, the status is still reported, and downloadedFolders and
                // NoOfFolders keep their previous values.
                if (r_getFolderResponse.m_getFolderResponse.Folders != null)
                {
                    downloadedFolders = new MnAFolder[r_getFolderResponse.m_getFolderResponse.Folders.Length];

                    workspace.NoOfFolders = r_getFolderResponse.m_getFolderResponse.Folders.Length;

                    // The bound runs i from 0 to Length - 1. Slot i of downloadedFolders matches
                    // server record i.
                    for (int i = 0; i <= r_getFolderResponse.m_getFolderResponse.Folders.Length - 1; i++)
                    {
                        MnAFolder l_folder = new MnAFolder(workspace);

                        l_folder.ILname = r_getFolderResponse.m_getFolderResponse.Folders[i].Name;
                        l_folder.OriginalName = r_getFolderResponse.m_getFolderResponse.Folders[i].Name;
                        l_folder.ParentID = r_getFolderResponse.m_getFolderResponse.Folders[i].ParentID;
                        l_folder.CurrentID = r_getFolderResponse.m_getFolderResponse.Folders[i].Id;


                        // An empty or null index removes the index, and a present one sets both
                        // the current and the original index, exactly as in downloadFolders.
                        if (!string.IsNullOrEmpty(r_getFolderResponse.m_getFolderResponse.Folders[i].IndexNumber))
                        {
                            l_folder.Indexer.SetIndex(r_getFolderResponse.m_getFolderResponse.Folders[i].IndexNumber);
                            l_folder.Indexer.OriginalIndex = r_getFolderResponse.m_getFolderResponse.Folders[i].IndexNumber;
                        }
                        else
                        {
                            l_folder.Indexer.RemoveIndex();
                        }

                        l_folder.ILorderNumber = r_getFolderResponse.m_getFolderResponse.Folders[i].OrderNumber;

                        l_folder.Version = r_getFolderResponse.m_getFolderResponse.Folders[i].Version;
                        if (r_getFolderResponse.m_getFolderResponse.Folders[i].LastModifiedOn != null && !string.IsNullOrEmpty(r_getFolderResponse.m_getFolderResponse.Folders[i].LastModifiedOn.Milliseconds))
                        {
                            l_folder.LastModifiedDate = ConvertJavaMiliSecondToDateTime(r_getFolderResponse.m_getFolderResponse.Folders[i].LastModifiedOn.Milliseconds);
                        }
                        // The three permission flags follow the same trimmed, case-insensitive
                        // rule: only "F" turns a flag off, any other non-empty value turns it on,
                        // and null or empty leaves it unchanged.
                        if (!string.IsNullOrEmpty(r_getFolderResponse.m_getFolderResponse.Folders[i].CreateAllowed))
                        {
                            if (r_getFolderResponse.m_getFolderResponse.Folders[i].CreateAllowed.Trim().ToUpper() == "F")
                                l_folder.CreateAllowed = false;
                            else
                                l_folder.CreateAllowed = true;
                        }
                        if (!string.IsNullOrEmpty(r_getFolderResponse.m_getFolderResponse.Folders[i].FolderCreateAllowed))
                        {
                            if (r_getFolderResponse.m_getFolderResponse.Folders[i].FolderCreateAllowed.Trim().ToUpper() == "F")
                                l_folder.FolderCreateAllowed = false;
                            else
                                l_folder.FolderCreateAllowed = true;
                        }
                        if (!string.IsNullOrEmpty(r_getFolderResponse.m_getFolderResponse.Folders[i].FolderCFUpdateAllowed))
                        {
                            if (r_getFolderResponse.m_getFolderResponse.Folders[i].FolderCFUpdateAllowed.Trim().ToUpper() == "F")
                                l_folder.FolderCFUpdateAllowed = false;
                            else
                                l_folder.FolderCFUpdateAllowed = true;
                        }

                        // The documents are downloaded into the same list on another thread.
                        lock (workspace.ServerObjectList)
                        {
                            // The first object stored under an id is kept. A later download with
                            // the same id leaves the earlier folder in ServerObjectList while the
                            // new one still goes into downloadedFolders.
                            if (!workspace.ServerObjectList.ContainsKey(l_folder.CurrentID))
                            {
                                workspace.ServerObjectList.Add(l_folder.CurrentID, l_folder);
                            }
                        }

                        // Every record is placed in the array, whether or not its id was newly
                        // added to ServerObjectList.
                        downloadedFolders[i] = l_folder;
                    }
                }

            }
            else if (r_getFolderResponse != null && r_getFolderResponse.failureResponse != null && r_getFolderResponse.failureResponse.m_status != null)
            {
                // On the failure path only the report is filled. No folders are built and the
                // workspace folder count is not changed.
                l_report.Code = r_getFolderResponse.failureResponse.m_status.code;
                l_report.Message = r_getFolderResponse.failureResponse.m_status.message;
                l_report.ErrorCode = r_getFolderResponse.failureResponse.m_status.errorId;
                l_report.SubCode = r_getFolderResponse.failureResponse.m_status.subcode;
                l_report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(r_getFolderResponse.failureResponse.m_status.code, r_getFolderResponse.failureResponse.m_status.subcode, ErrorCodeDestination.WSB); ;
            }
            else
            {
                // The generic fallback values are the same as in downloadFolders, so callers can
                // handle both methods' errors alike.
                l_report.Code = "400";
                l_report.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                l_report.ErrorCode = "IL_ARC_GEN_0000";
                l_report.SubCode = "IL_ARC_GEN_0000";
                l_report.ResponseString = "";
                l_report.WsbErrorCode = "IL_ARC_GEN_0000";
            }

            logInfo("Communication Download Folders For FileSplit - End - Time -> ");
            return l_report;
        }

        /// <summary>
        /// This method to download the documents by batchid for filesplit
        /// </summary>
        /// <param name="workspace"></param>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public ServerReport DownloadDocumentsByBatchId(ArcWorkspace workspace, string batchId)
        {
            // Requests the documents of one batch in the workspace and builds an MnADocument per
            // record. It returns the server status as a ServerReport and replaces
            // downloadedDocuments when the server sends a document list.
            logInfo("Download Documents By BatchId For FileSplit - Start - Time -> ");
            ServerReport l_report = new ServerReport();

            // Only workspace is validated. batchId is passed into the request as given, including
            // null or empty values.
            CommonUtilities.ValidateParameter("DownloadDocumentsByBatchId", workspace);

            GetBatchDetailsRequest r_getBatchRequest = new GetBatchDetailsRequest();
            r_getBatchRequest.WorkspaceId = workspace.getWorkSpaceID();
            r_getBatchRequest.BatchId = batchId;

            // WorkspaceId and BatchId are assigned before this call, so the request is built after
            // both are in place.
            r_getBatchRequest.getBatchDetailsRequest();

            // This request's response is read as a GetDocumentResponse. Its batch data sits in
            // m_getBatchItemResponse rather than in a folder envelope.
            GetDocumentResponse r_getBatchResponse = m_communicator.Invoke(r_getBatchRequest) as GetDocumentResponse;
            if (r_getBatchResponse != null && r_getBatchResponse.m_getBatchItemResponse != null && r_getBatchResponse.m_getBatchItemResponse.m_status != null)
            {
                l_report.Code = r_getBatchResponse.m_getBatchItemResponse.m_status.code;
                l_report.Message = r_getBatchResponse.m_getBatchItemResponse.m_status.message;
                l_report.ErrorCode = r_getBatchResponse.m_getBatchItemResponse.m_status.errorId;
                l_report.SubCode = r_getBatchResponse.m_getBatchItemResponse.m_status.subCode;
                l_report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(r_getBatchResponse.m_getBatchItemResponse.m_status.code,
                                                                                r_getBatchResponse.m_getBatchItemResponse.m_status.subCode,
                                                                                ErrorCodeDestination.WSB);
                // Documents are built only when both the content list and its document array
                // exist. Otherwise the report carries the status and downloadedDocuments keeps its
                // previous value.
                if (r_getBatchResponse.m_getBatchItemResponse.contentList != null && r_getBatchResponse.m_getBatchItemResponse.contentList.document != null)
                {
                    List<MnADocument> l_documents = new List<MnADocument>();

                    // NoOfDocuments is set to the server's record count before any document is
                    // built, so it reflects the batch even if a later record fails to parse.
                    workspace.NoOfDocuments = r_getBatchResponse.m_getBatchItemResponse.contentList.document.Length;

                    for (int i = 0; i <= r_getBatchResponse.m_getBatchItemResponse.contentList.document.Length - 1; i++)
                    {
                        MnADocument l_doc = new MnADocument(workspace);

                        l_doc.ILtitle = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].Name;

                        l_doc.OriginalName = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].Name;
                        l_doc.CurrentID = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].Id;
                        l_doc.ParentID = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].ParentId;
                                                                        l_doc.ILorderNumber = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].OrderNumber;

                        // Unlike folders, a document with no index gets Index set to an empty
                        // string rather than RemoveIndex. OriginalIndex is left untouched.
                        if (!string.IsNullOrEmpty(r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].IndexNumber))
                        {
                            l_doc.Indexer.SetIndex(r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].IndexNumber);
                            l_doc.Indexer.OriginalIndex = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].IndexNumber;
                        }
                        else
                        {
                            l_doc.Indexer.Index = string.Empty;
                        }

                        // LastModifiedDate needs both the timestamp object and a non-empty
                        // milliseconds string, the same rule as for folders.
                        if (r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].LastModifiedOn != null && !string.IsNullOrEmpty(r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].LastModifiedOn.Milliseconds))
                        {
                            l_doc.LastModifiedDate = ConvertJavaMiliSecondToDateTime(r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].LastModifiedOn.Milliseconds);
                        }

                        l_doc.setMimeType(r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].MimeType);
                        // The display type is derived from l_doc.MimeType, read after setMimeType
                        // has run on the line above.
                        l_doc.setDisplayType(MimeTypeToDisplayType.GetDocumentFileExtension(l_doc.MimeType));

                        l_doc.Extension = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].Extension;
                        l_doc.Note = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].Note;
                        l_doc.PDFProtection = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].PdfProtection;
                        // FileSize must be a numeric string that fits in a long. For example,
                        // "2048" becomes 2048, while null, empty, non-numeric or too-large values
                        // make long.Parse throw, and the exception leaves this method.
                        l_doc.setSize(long.Parse(r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].FileSize));
                        l_doc.VersionNumber = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].VersionNumber;
                        l_doc.Version = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].Version;

                        // These flags need an exact "T": the comparison is neither trimmed nor
                        // case-insensitive, so "t" or " T" gives false. This is stricter than the
                        // folder permission flags.
                        l_doc.NoteRequired = (r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].NoteRequired == "T" ? true : false);
                        // CreatedOn is read without a null check, so every record must carry it.
                        // SubmittedOn, on the next lines, is optional and stays unset when absent.
                        l_doc.CreatedOn = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].CreatedOn.GetDateTime();
                        l_doc.IsPrivate = (r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].IsPrivate == "T" ? true : false);
                        if (r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].SubmittedOn != null)
                        {
                            l_doc.SubmittedOn = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].SubmittedOn.GetDateTime();
                        }
                        l_doc.HasNote = (r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].HasNote == "T" ? true : false);

                        // When the resource format string is non-empty, names are built with
                        // string.Format, where {0} is the first name and {1} the second. For
                        // example, the format "{1}, {0}" with "A" and "B" gives "B, A". An empty
                        // or null format falls back to first name, a space, then second name.
                        string l_FormatString = ILResources.GetString("FirstName_LastName_Format");
                        // Like LastModifiedDate above, LastModifiedOn is only set when the server
                        // sends it.
                        if (r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].LastModifiedOn != null)
                        {
                            l_doc.LastModifiedOn = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].LastModifiedOn.GetDateTime();
                        }
                        if (!string.IsNullOrEmpty(l_FormatString))
                        {
                            // LastModifiedBy and CreatedBy must be present on every record because
                            // they are read without a check. SubmittedBy is formatted only when
                            // the server sends it.
                            l_doc.LastModifiedBy = string.Format(l_FormatString, r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].LastModifiedBy.FirstName, r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].LastModifiedBy.Secondname);
                            l_doc.CreatedBy = string.Format(l_FormatString, r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].CreatedBy.Firstname, r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].CreatedBy.Secondname);
                            if (r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].SubmittedBy != null)
                            {
                                l_doc.SubmittedBy = string.Format(l_FormatString, r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].SubmittedBy.Firstname, r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].SubmittedBy.Secondname);
                            }
                        }
                        else
                        {
                            // The fallback joins first and second names with one space, giving "A
                            // B" for "A" and "B".
                            l_doc.LastModifiedBy = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].LastModifiedBy.FirstName + " " + r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].LastModifiedBy.Secondname;
                            l_doc.CreatedBy = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].CreatedBy.Firstname + " " + r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].CreatedBy.Secondname;
                            if (r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].SubmittedBy != null)
                            {
                                l_doc.SubmittedBy = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].SubmittedBy.Firstname + " " + r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].SubmittedBy.Secondname;
                            }
                        }
                        // The effective date is optional and is set through setEffectiveDate only
                        // when present.
                        if (r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].EffectiveDate != null)
                        {
                            l_doc.setEffectiveDate(r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].EffectiveDate.GetDateTime());
                        }

                        l_doc.PageCount = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].PageCount;
                                                                        l_doc.ILorderNumber = r_getBatchResponse.m_getBatchItemResponse.contentList.document[i].OrderNumber;
                        
                        // As with folders, an id already in ServerObjectList keeps its earlier
                        // object, and the new document is not stored there.
                        if (!workspace.ServerObjectList.ContainsKey(l_doc.CurrentID))
                        {
                            workspace.ServerObjectList.Add(l_doc.CurrentID,l_doc);
                        }
                        // Every built document is added to the list, duplicates included, so
                        // downloadedDocuments matches the server record count and order.
                        l_documents.Add(l_doc);
                    }
                    // downloadedDocuments is replaced with a new array only on this path. With
                    // zero records it becomes an empty array.
                    downloadedDocuments = l_documents.ToArray();
                }
            }
            else if (r_getBatchResponse != null && r_getBatchResponse.failureResponse != null && r_getBatchResponse.failureResponse.m_status != null)
            {
                // The failure status fills only the report. downloadedDocuments and NoOfDocuments
                // keep their earlier values.
                l_report.Code = r_getBatchResponse.failureResponse.m_status.code;
                l_report.Message = r_getBatchResponse.failureResponse.m_status.message;
                l_report.ErrorCode = r_getBatchResponse.failureResponse.m_status.errorId;
                l_report.SubCode = r_getBatchResponse.failureResponse.m_status.subcode;
                l_report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(r_getBatchResponse.failureResponse.m_status.code, r_getBatchResponse.failureResponse.m_status.subcode, ErrorCodeDestination.WSB); ;
            }
            else
            {
                // The generic fallback also covers a response of a type other than
                // GetDocumentResponse, because the as cast leaves r_getBatchResponse null.
                l_report.Code = "400";
                l_report.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                l_report.ErrorCode = "IL_ARC_GEN_0000";
                l_report.SubCode = "IL_ARC_GEN_0000";
                l_report.ResponseString = "";
                l_report.WsbErrorCode = "IL_ARC_GEN_0000";
            }

            logInfo("Download Documents By BatchId For FileSplit - End - Time -> ");

            // Callers must read Code to tell server success from failure. Parsing errors in the
            // records surface as exceptions instead of report values.
            return l_report;
        }

        #endregion
    }
}
