/*
 * Loads a workspace's folder and document metadata from the server into an ArcWorkspace and works
 * out the current user's role and rights on it. The full download refreshes system and workspace
 * settings and user rights, runs folder and document loading on two threads, and after both finish
 * copies the shared downloadedFolders and downloadedDocuments fields into the workspace. The
 * file-split methods do the same in separate steps: folders alone, documents by folder ids or
 * batch id, or documents built from supplied content objects. Each resets the shared field before
 * filling and reading it. Smart-folder methods return either ids or fully built documents for a
 * smart folder type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Communicator.ARC.Response;
using System.Threading;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using System.Security.Cryptography.X509Certificates;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Full workspace download. Settings and user rights are loaded before the content threads
        /// start, and content permissions are fetched only after both threads have joined.
        /// </summary>
        public List<ServerReport> downloadWorkspace(AbstractWorkspace workspace)
        {
            // Clears the id-to-object map first, so objects from an earlier download of this
            // workspace are not mixed with the new ones.
            workspace.ServerObjectList.Clear();
   
            logInfo("Communication Downloadworkspace - Start - Time -> ");
            List<ServerReport> reports = new List<ServerReport>();
            CommonUtilities.ValidateParameter("downloadWorkspace", workspace);
            ArcWorkspace objWorkspace = (ArcWorkspace)workspace;
            // Refreshes the system settings so isIRMEnabled holds the current server value before
            // it is copied onto the workspace.
            GetSystemSetting(SYSTEM);
            objWorkspace.IsIRMEnabled = isIRMEnabled;
            // Workspace settings are fetched only once per workspace object. Later downloads reuse
            // them while IsWorkSpaceSettingLoad stays true.
            if (!objWorkspace.IsWorkSpaceSettingLoad)
            {
                getWorkspaceSetting(objWorkspace);
            }
           
            // Sets user rights
            GetWorkspaceUserRights(objWorkspace, Context.currentContext.User.GetUserId());
            // Both shared result fields are reset so a value left by an earlier call cannot be
            // applied if nothing is set during this download. The checks after the joins rely on
            // this null start.
            downloadedFolders = null;
            downloadedDocuments = null;
            // Built from the user's language preference; an unknown culture name makes the
            // CultureInfo constructor throw before any thread starts.
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(Context.currentContext.User.LanguagePreference);
            // The worker object is given the current user, session and proxy explicitly, together
            // with this communicator, so the two threads can work on the caller's context.
            DownloadWorkspace downloadWS = new DownloadWorkspace(Context.currentContext.User, Context.currentContext.ClientSession, Context.currentContext.Proxy, this);
            System.Threading.Thread t1 = new System.Threading.Thread(downloadWS.DownloadWorkspaceFolder);
            // Each new thread gets the user's culture, so culture-sensitive formatting and parsing
            // there follow the user's language rather than the thread default.
            t1.CurrentCulture = ci;
            System.Threading.Thread t2 = new System.Threading.Thread(downloadWS.DownloadWorkspaceDocument);
            t2.CurrentCulture = ci;
            // Both threads receive the same workspace object and run at the same time: one for
            // folders, one for documents.
            t1.Start(objWorkspace);
            t2.Start(objWorkspace);
            // Waiting on both threads is required before the shared fields are read. Without the
            // joins the checks below could see null or partial results.
            t1.Join();
            t2.Join();
            // An empty or null array leaves the workspace's folders untouched rather than
            // replacing them with nothing.
            if (downloadedFolders != null && downloadedFolders.Length > 0)
            {
                objWorkspace.setFolders(downloadedFolders);
            }
            if (downloadedDocuments != null && downloadedDocuments.Length > 0)
            {
                objWorkspace.setDocuments(downloadedDocuments);
            }
            // Content permissions are requested only in normal mode. In file-split mode this step
            // is left out of the full download.
            if (!Context.currentContext.User.IsFileSplitMode())
            {
                GetWorkspaceContentPermissions(workspace);
            }
            logInfo("Communication Downloadworkspace - End - Time -> ");
            return reports;
        }

        #region File Split For Advanced Navigation
        /// <summary>
        /// File-split step that loads documents only. Unlike the other entry points it neither
        /// clears ServerObjectList nor refreshes settings or rights.
        /// </summary>
        public ServerReport DownloadOnlyDocuments(AbstractWorkspace workspace)
        {
            ServerReport report = new ServerReport();
            CommonUtilities.ValidateParameter("Download Document Metadata For FileSplit", workspace);
            // The cast throws InvalidCastException for a non-Arc workspace. A null workspace is
            // handled by the null check below rather than by the cast.
            ArcWorkspace objWorkspace = (ArcWorkspace)workspace;
            //GetDocuments Only
            downloadedDocuments = null;
            if (objWorkspace != null)
            {
                downloadDocuments(objWorkspace);
            }
            if (downloadedDocuments != null && downloadedDocuments.Length > 0)
            {
                objWorkspace.setDocuments(downloadedDocuments);
                // After the documents are set, each one is marked online and registered under the
                // workspace id. Null entries in the array are skipped.
                foreach (MnADocument doc in downloadedDocuments)
                {
                    if (doc != null)
                    {
                        doc.online();
                        doc.register(workspace.Id.WorkspaceId);
                    }
                }
            }
            logInfo("Communication Download TopLevelFolders For FileSplit - End - Time -> ");
            return report;
        }

        /// <summary>
        /// File-split step that loads folders only. It repeats the settings and user-rights
        /// preparation of the full download but runs synchronously on the calling thread.
        /// </summary>
        public ServerReport DownloadOnlyFolders(AbstractWorkspace workspace)
        {
            workspace.ServerObjectList.Clear();
            logInfo("Communication Download TopLevelFolders For FileSplit - Start - Time -> ");
            ServerReport report = new ServerReport();
            CommonUtilities.ValidateParameter("Download TopLevelFolders For FileSplit", workspace);
            ArcWorkspace objWorkspace = (ArcWorkspace)workspace;

            GetSystemSetting(SYSTEM);
            objWorkspace.IsIRMEnabled = isIRMEnabled;
            if (!objWorkspace.IsWorkSpaceSettingLoad)
            {
                getWorkspaceSetting(objWorkspace);
            }

            // Sets user rights
            GetWorkspaceUserRights(objWorkspace, Context.currentContext.User.GetUserId());
            downloadedFolders = null;
            // Runs on the calling thread. The code expects it to leave its result in
            // downloadedFolders, which was just reset to null.
            DownloadFoldersOnly(objWorkspace);
            if (downloadedFolders != null && downloadedFolders.Length > 0)
            {
                objWorkspace.setFolders(downloadedFolders);
            }
            logInfo("Communication Download TopLevelFolders For FileSplit - End - Time -> ");
            return report;
        }

        /// <summary>
        /// Loads documents for the given folder ids in file-split mode. Both an empty id list and
        /// an empty result are reported through ILCException.HandleException.
        /// </summary>
        public ServerReport DownloadOnlyDocumentsBySmartFilters(AbstractWorkspace workspace, List<string> workspaceFolderIds)
        {
            logInfo("Communication Download Documents For FileSplit - Start - Time -> ");
            ServerReport report = new ServerReport();

            CommonUtilities.ValidateParameter("downloadDocuments", workspace);
            ArcWorkspace objWorkspace = (ArcWorkspace)workspace;
            GetSystemSetting(SYSTEM);
            objWorkspace.IsIRMEnabled = isIRMEnabled;
            downloadedDocuments = null;
            // An empty id list is reported here. If HandleException returns, the document download
            // below still runs with that empty list.
            if (workspaceFolderIds.Count == 0)
            {
                ILCException.HandleException(new Exception("No documents downloaded with smart filter api as passed list of folder ids is empty."));
            }
            DownloadDocumentsOnly(objWorkspace, workspaceFolderIds);
            // Documents are set only when at least one came back. Otherwise the workspace keeps
            // its previous documents and the failure is reported.
            if (downloadedDocuments != null && downloadedDocuments.Length > 0)
            {
                objWorkspace.setDocuments(downloadedDocuments);
            }
            else
            {
                ILCException.HandleException(new Exception("No documents downloaded with smart filter api. Either user is not permissioned or documents not exist in the passed list of folder ids."));
            }
            logInfo("Communication Download Documents For FileSplit - End - Time -> ");
            return report;
        }

        /// <summary>
        /// Builds documents from content objects the caller already holds, with no server call,
        /// then sets them on the workspace.
        /// </summary>
        public ServerReport SetDocuments(AbstractWorkspace workspace, List<ContentObject> documents)
        {
            logInfo("Set Documents For FileSplit - Start - Time -> ");
            ServerReport report = new ServerReport();
            CommonUtilities.ValidateParameter("SetDocuments", workspace);
            ArcWorkspace objWorkspace = (ArcWorkspace)workspace;

            //GetDocuments Only
            downloadedDocuments = null;
            // Fills downloadedDocuments synchronously, which is why the field can be read straight
            // after this call.
            SetDocumentsByDistribution(objWorkspace, documents);
            if (downloadedDocuments != null && downloadedDocuments.Length > 0)
            {
                objWorkspace.setDocuments(downloadedDocuments);
            }
            logInfo("Set Documents For FileSplit - End - Time -> ");
            return report;
        }

        /// <summary>
        /// Turns each ContentObject into an MnADocument carrying name, ids, order number and
        /// version, and records it in ServerObjectList. The result goes to the shared
        /// downloadedDocuments field; the returned report is new and empty.
        /// </summary>
        private ServerReport SetDocumentsByDistribution(ArcWorkspace workspace, List<ContentObject> documents)
        {
            logInfo("Set Documents By Distribution FileSplit - Start - Time -> ");
            ServerReport report = new ServerReport();
            CommonUtilities.ValidateParameter("SetDocumentsByDistribution", workspace);
            List<MnADocument> lstDocuments = new List<MnADocument>();
            // NoOfDocuments counts every input item, duplicates included. A null list fails here
            // with NullReferenceException.
            workspace.NoOfDocuments = documents.Count; 
            for (int i = 0; i < documents.Count; i++)
            {
                MnADocument doc = new MnADocument(workspace);

                doc.ILtitle = documents[i].Name;
                // The name serves as both the display title and the original name, since no
                // separate title is supplied.
                doc.OriginalName = documents[i].Name;
                doc.CurrentID = documents[i].ContentId;
                doc.ParentID = documents[i].ParentId;
                doc.ILorderNumber = documents[i].ILorderNumber;
                // The single Version value is copied into both VersionNumber and Version.
                doc.VersionNumber = documents[i].Version;
                doc.Version = documents[i].Version;
                // Only the first document with a given ContentId enters the map. For input ids A,
                // B, A the map holds two entries (A from the first item, then B), while the
                // returned array still holds three documents.
                if (!workspace.ServerObjectList.ContainsKey(doc.CurrentID))
                {
                    workspace.ServerObjectList.Add(doc.CurrentID, doc);
                }
                lstDocuments.Add(doc);
            }
            // The array keeps input order and includes duplicates, so setDocuments receives
            // exactly one document per input item.
            downloadedDocuments = lstDocuments.ToArray();
            logInfo("Set Documents By Distribution FileSplit - End - Time -> ");
            return report;
        }

        /// <summary>
        /// Loads the documents belonging to one batch id. Settings are refreshed and the shared
        /// field is reset first, as in the smart-filter variant, but an empty result is not
        /// reported.
        /// </summary>
        public ServerReport RetrieveDocumentsByBatchId(AbstractWorkspace workspace, String batchId)
        {
            logInfo("Retrieve documents by Batch Id For FileSplit - Start - Time -> ");
            ServerReport report = new ServerReport();
            CommonUtilities.ValidateParameter("RetrieveDocumentsByBatchId", workspace);
            ArcWorkspace objWorkspace = (ArcWorkspace)workspace;
            GetSystemSetting(SYSTEM);
            objWorkspace.IsIRMEnabled = isIRMEnabled;
            downloadedDocuments = null;
            DownloadDocumentsByBatchId(objWorkspace, batchId);
            if (downloadedDocuments != null && downloadedDocuments.Length > 0)
            {
                objWorkspace.setDocuments(downloadedDocuments);
            }
            logInfo("Retrieve documents by Batch Id for FileSplit - End - Time -> ");
            return report;
        }

        #endregion 

        /// <summary>
        /// Entry point for role lookup on an abstract workspace. Any workspace that is not an
        /// ArcWorkspace is ignored with no error and no change.
        /// </summary>
        public void GetLoginUserRole(AbstractWorkspace arcWorkspace, String userId)
        {
            if (arcWorkspace is ArcWorkspace)
                GetWorkspaceUserRights((ArcWorkspace)arcWorkspace, userId);
        }


        /// <summary>
        /// Replaces the workspace's rights list with a new empty one, then asks the server for the
        /// user's data in this workspace. The role and rights are set only when the response holds
        /// exactly one user-data entry; otherwise the list stays empty and the role keeps its
        /// previous value.
        /// </summary>
        public void GetWorkspaceUserRights(ArcWorkspace arcWorkspace, String userId)
        {
            CommonUtilities.ValidateParameter("GetworkspaceActions", arcWorkspace);
            arcWorkspace.WorkspaceUserRights = new List<WorkspaceUserRights>();
            // The request built below uses its own new RequestProperty, so requestPro is only
            // created here when missing and is not used further in this method.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            RequestProperty prop = new RequestProperty();
            prop.Providecontext = PROVIDECONTEXT.USERDATA.ToString();
            prop.Httpstatus = HTTPSTATUS.READ.ToString();
            // The workspace id must parse as a long. A non-numeric id makes long.Parse throw
            // FormatException before any request is sent.
            prop.WorkspaceId = long.Parse(arcWorkspace.getWorkSpaceID());
            GetWorkspaceUserDataResponce response = getUserData(prop, Context.currentContext.User.Name);
            if (response != null && response.m_UserDataResponce != null && response.m_UserDataResponce.GetUserDatas != null &&
                response.m_UserDataResponce.GetUserDatas.m_GetUserData != null && response.m_UserDataResponce.GetUserDatas.m_GetUserData.Length > 0 &&
                response.m_UserDataResponce.GetUserDatas.m_GetUserData.Length == 1)
            {
                // The roleType string decides the role. Previewer and reviewer get the
                // limited-publisher rights; every other named role gets the full set.
                switch (response.m_UserDataResponce.GetUserDatas.m_GetUserData[0].roleType)
                {
                    case "HIDDEN_MANAGER_PLUS":
                        arcWorkspace.WorkspaceUserRole = WorkspaceUserRoleType.HIDDENMANAGERPLUS;
                        AddAllUserRights(arcWorkspace);

                        break;
                    case "MANAGER":
                        arcWorkspace.WorkspaceUserRole = WorkspaceUserRoleType.MANAGER;
                        AddAllUserRights(arcWorkspace);

                        break;
                    case "MANAGER_LTD":
                        arcWorkspace.WorkspaceUserRole = WorkspaceUserRoleType.MANAGERLTD;
                        AddAllUserRights(arcWorkspace);

                        break;
                    case "MANAGER_PLUS":
                        arcWorkspace.WorkspaceUserRole = WorkspaceUserRoleType.MANAGERPLUS;
                        AddAllUserRights(arcWorkspace);
                        break;
                    case "PREVIEWER":
                        arcWorkspace.WorkspaceUserRole = WorkspaceUserRoleType.PREVIEWER;
                        AddLimitedPublisherUserRights(arcWorkspace);
                        break;
                    case "PUBLISHER":
                        arcWorkspace.WorkspaceUserRole = WorkspaceUserRoleType.PUBLISHER;
                        AddAllUserRights(arcWorkspace);
                        break;
                    case "PUBLISHER_PLUS":
                        arcWorkspace.WorkspaceUserRole = WorkspaceUserRoleType.PUBLISHERPLUS;
                        AddAllUserRights(arcWorkspace);
                        break;
                    
                    case "REVIEWER":
                        arcWorkspace.WorkspaceUserRole = WorkspaceUserRoleType.REVIEWER;
                        AddLimitedPublisherUserRights(arcWorkspace);
                        break;
                    
                    case "REVIEWER_PLUS":
                        arcWorkspace.WorkspaceUserRole = WorkspaceUserRoleType.REVIEWERPLUS;
                        AddAllUserRights(arcWorkspace);
                        break;
                    // WS_ADMIN receives the full rights but leaves WorkspaceUserRole at whatever
                    // value it already had.
                    case "WS_ADMIN":
                        //Manager
                        AddAllUserRights(arcWorkspace);
                        break;
                    // Any unlisted role string, including null, maps to CONTENTVIEWER with no
                    // rights added, so the rights list stays empty.
                    default:
                        arcWorkspace.WorkspaceUserRole = WorkspaceUserRoleType.CONTENTVIEWER;                    
                        break;
                }
            }
        }

        /// <summary>
        /// Adds the limited-publisher rights that the workspace settings allow. Folder access comes
        /// either from the folder setting or from limited publishing, while content-flow access is
        /// decided separately.
        /// </summary>
        private void AddLimitedPublisherUserRights(ArcWorkspace workspace)
        {
            // The folder setting takes priority: when it is on, LimitedPublishingEnabled is not
            // consulted. For example, with both on, the user gets folder access plus
            // folder-permission management from this branch only.
            if (workspace.WorkspaceSettings.LimitedPublisherFolderEnabled)
            {
                //View All Content, so any LP role has access to this action.
                if (!workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.LIMITED_PUBLISHER_ACCESS_FROM_FOLDERS))
                {
                    workspace.WorkspaceUserRights.Add(WorkspaceUserRights.LIMITED_PUBLISHER_ACCESS_FROM_FOLDERS);
                }
                //Manage user permission
                if (!workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.ADD_FOLDER_AND_UPDATE_FOLDER_PERMISSION))
                {
                   workspace.WorkspaceUserRights.Add(WorkspaceUserRights.ADD_FOLDER_AND_UPDATE_FOLDER_PERMISSION);
                }
            }
            else if (workspace.WorkspaceSettings.LimitedPublishingEnabled)
            {
                if (!workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.LIMITED_PUBLISHER_ACCESS_FROM_FOLDERS))
                {
                    workspace.WorkspaceUserRights.Add(WorkspaceUserRights.LIMITED_PUBLISHER_ACCESS_FROM_FOLDERS);
                }
            }
            // Checked independently of the two settings above, so content-flow access can be
            // granted alongside either folder branch or alone.
            if (workspace.WorkspaceSettings.LimitedPublisherCFEnabled)
            {
                if (!workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.LIMITED_PUBLISHER_ACCESS_CONTENT_FLOW))
                {
                    workspace.WorkspaceUserRights.Add(WorkspaceUserRights.LIMITED_PUBLISHER_ACCESS_CONTENT_FLOW);
                }
            }
        }

        /// <summary>
        /// Grants the full rights set. Each right is added only if missing, except the two create
        /// rights at the end.
        /// </summary>
        private void AddAllUserRights(ArcWorkspace workspace)
        {
            if (!workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.ACCESS_FROM_FOLDERS))
            {
                workspace.WorkspaceUserRights.Add(WorkspaceUserRights.ACCESS_FROM_FOLDERS);
            }
            //Doesn't have folder permissioning  or same way use HasAdvancedPermission of Current user object
            if (!workspace.WorkspaceSettings.FolderPermissioningEnabled && !workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.MANAGE_WORKSPACE))
            {
                workspace.WorkspaceUserRights.Add(WorkspaceUserRights.MANAGE_WORKSPACE);
            }

            if (!workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.ACCESS_CONTENT_FLOW))
            {
                workspace.WorkspaceUserRights.Add(WorkspaceUserRights.ACCESS_CONTENT_FLOW);
            }
            //Manage permission for all folder
            if (!workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.MANAGE_ALL_FOLDER_PERMISSIONS))
            {
                workspace.WorkspaceUserRights.Add(WorkspaceUserRights.MANAGE_ALL_FOLDER_PERMISSIONS);
            }
            if (workspace.WorkspaceSettings.FolderPermissioningEnabled && !workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.MANAGE_FOLDER_PERMISSIONS))
            {
                workspace.WorkspaceUserRights.Add(WorkspaceUserRights.MANAGE_FOLDER_PERMISSIONS);
            }
            //Manage Groups and details tab opt
            if (!workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.MANAGE_WORKSPACE_GROUP))
            {
                workspace.WorkspaceUserRights.Add(WorkspaceUserRights.MANAGE_WORKSPACE_GROUP);
            }
            //Create folders and documents
            workspace.WorkspaceUserRights.Add(WorkspaceUserRights.FolderCreate);
            workspace.WorkspaceUserRights.Add(WorkspaceUserRights.DocumentCreate);
        }
        /// <summary>
        /// Download Smart Folder
        /// </summary>
        /// <param name="workspace">Workspace</param>
        /// <param name="smartFolderType">Smart Folder Type</param>
        /// <returns>List of File Ids</returns>
        public List<string> DownloadSmartFolders(ArcWorkspace workspace, SmartFolderType smartFolderType)
        {
            // Returns the ids of the documents in the smart folder of the given type, in the order
            // the server lists them. Any missing part of the response gives an empty list rather
            // than an error.
            List<string> lstFileIds = new List<string>();
            GetSmartFolderContent tobeSendRequest = new GetSmartFolderContent();
            tobeSendRequest.WorkspaceId = workspace.getWorkSpaceID();
            tobeSendRequest.SmartFolderType = smartFolderType;
            // Prepares the request from the workspace id and smart folder type set above, so those
            // two assignments must come before this call.
            tobeSendRequest.getSmartFolderContent();
            GetDocumentResponse response = m_communicator.Invoke(tobeSendRequest) as GetDocumentResponse;
            // Each level of the response is checked for null before the document array is read.
            // The status object must be present, but its value is not inspected.
            if (response != null && response.m_getSmartFolderItems != null && response.m_getSmartFolderItems.m_status != null && response.m_getSmartFolderItems.contentList != null && response.m_getSmartFolderItems.contentList.document != null)
            {
                for (int i = 0; i <= response.m_getSmartFolderItems.contentList.document.Length - 1; i++)
                {
                    lstFileIds.Add(response.m_getSmartFolderItems.contentList.document[i].Id);
                }
            }
            return lstFileIds;
        }

        /// <summary>
        /// Download Deleted Documents
        /// </summary>
        /// <param name="workspace">Workspace</param>
        /// <param name="smartFolderType">Smart Folder Type</param>
        /// <returns>List of Abstract Document</returns>
        public List<AbstractDocument> DownloadDeletedDocuments(AbstractWorkspace workspace, SmartFolderType smartFolderType)
        {
            // Like DownloadSmartFolders, but it also sets UsePrivoNo and builds a full MnADocument
            // for each returned entry instead of collecting ids.
            List<AbstractDocument> documents = new List<AbstractDocument>();
            GetSmartFolderContent tobeSendRequest = new GetSmartFolderContent();
            tobeSendRequest.WorkspaceId = workspace.getWorkSpaceID();
            tobeSendRequest.SmartFolderType = smartFolderType;
            tobeSendRequest.UsePrivoNo = true;
            tobeSendRequest.getSmartFolderContent();
            GetDocumentResponse response = m_communicator.Invoke(tobeSendRequest) as GetDocumentResponse;
            if (response != null && response.m_getSmartFolderItems != null && response.m_getSmartFolderItems.m_status != null && response.m_getSmartFolderItems.contentList != null && response.m_getSmartFolderItems.contentList.document != null)
            {
                for (int i = 0; i <= response.m_getSmartFolderItems.contentList.document.Length - 1; i++)
                {
                    MnADocument document = new MnADocument(workspace);
                    document.ILtitle = response.m_getSmartFolderItems.contentList.document[i].Name;
                    document.OriginalName = response.m_getSmartFolderItems.contentList.document[i].Name;
                    document.CurrentID = response.m_getSmartFolderItems.contentList.document[i].Id;
                    // Documents from this listing get an empty parent id rather than a folder
                    // reference.
                    document.ParentID = "";
                    // With an index number, the same value is both applied through SetIndex and
                    // kept as OriginalIndex. Without one, the index is set to an empty string and
                    // OriginalIndex is left as it was.
                    if (!string.IsNullOrEmpty(response.m_getSmartFolderItems.contentList.document[i].IndexNumber))
                    {
                        document.Indexer.SetIndex(response.m_getSmartFolderItems.contentList.document[i].IndexNumber);
                        document.Indexer.OriginalIndex = response.m_getSmartFolderItems.contentList.document[i].IndexNumber;
                    }
                    else
                    {
                        document.Indexer.Index = string.Empty;
                    }

                    // LastModifiedDate is converted from the millisecond value and set only when
                    // that value is present. LastModifiedOn further down is set from the same
                    // timestamp object through GetDateTime.
                    if (response.m_getSmartFolderItems.contentList.document[i].LastModifiedOn != null && !string.IsNullOrEmpty(response.m_getSmartFolderItems.contentList.document[i].LastModifiedOn.Milliseconds))
                    {
                        document.LastModifiedDate = ConvertJavaMiliSecondToDateTime(response.m_getSmartFolderItems.contentList.document[i].LastModifiedOn.Milliseconds);
                    }

                    document.Extension = response.m_getSmartFolderItems.contentList.document[i].Extension;
                    document.setMimeType(response.m_getSmartFolderItems.contentList.document[i].MimeType);

                    // The display type is derived from the MIME type just set, so setMimeType must
                    // run before this line.
                    document.setDisplayType(MimeTypeToDisplayType.GetDocumentFileExtension(document.MimeType));
                    document.Note = response.m_getSmartFolderItems.contentList.document[i].Note;
                    document.PDFProtection = response.m_getSmartFolderItems.contentList.document[i].PdfProtection;
                    // FileSize arrives as a string. A null or non-numeric value makes long.Parse
                    // throw and stops the whole listing.
                    document.setSize(long.Parse(response.m_getSmartFolderItems.contentList.document[i].FileSize));
                    document.VersionNumber = response.m_getSmartFolderItems.contentList.document[i].VersionNumber;
                    document.Version = response.m_getSmartFolderItems.contentList.document[i].Version;
                    // The server flags are the strings "T" or something else; only an exact "T"
                    // gives true.
                    document.NoteRequired = response.m_getSmartFolderItems.contentList.document[i].NoteRequired == "T" ? true : false;
                    document.HasNote = response.m_getSmartFolderItems.contentList.document[i].HasNote == "T" ? true : false;
                    if (response.m_getSmartFolderItems.contentList.document[i].CreatedOn != null)
                    {
                        document.CreatedOn = response.m_getSmartFolderItems.contentList.document[i].CreatedOn.GetDateTime();
                    }
                    // The resource format is looked up once per document and used for both the
                    // creator and the last modifier.
                    string nameFormat = Lanvivio.Common.ILResources.ILResources.GetString("FirstName_LastName_Format");
                    if (response.m_getSmartFolderItems.contentList.document[i].CreatedBy != null)
                    {
                        string surName = string.IsNullOrEmpty(response.m_getSmartFolderItems.contentList.document[i].CreatedBy.Secondname) ? "" : response.m_getSmartFolderItems.contentList.document[i].CreatedBy.Secondname;
                        string firstName = string.IsNullOrEmpty(response.m_getSmartFolderItems.contentList.document[i].CreatedBy.Firstname) ? "" : response.m_getSmartFolderItems.contentList.document[i].CreatedBy.Firstname;
                        // The format receives the first name as {0} and the surname as {1}.
                        // Without a format the two are joined by a space, so first name "Ana" with
                        // no surname gives "Ana ".
                        if (!string.IsNullOrEmpty(nameFormat))
                        {
                            document.CreatedBy = string.Format(nameFormat, firstName, surName);
                        }
                        else
                        {
                            document.CreatedBy = firstName + " " + surName;
                        }
                    }
                    if (response.m_getSmartFolderItems.contentList.document[i].LastModifiedOn != null)
                    {
                        document.LastModifiedOn = response.m_getSmartFolderItems.contentList.document[i].LastModifiedOn.GetDateTime();
                    }
                    // Built the same way as CreatedBy, but read from the LastModifiedBy object's
                    // FirstName property.
                    if (response.m_getSmartFolderItems.contentList.document[i].LastModifiedBy != null)
                    {
                        string surName = string.IsNullOrEmpty(response.m_getSmartFolderItems.contentList.document[i].LastModifiedBy.Secondname) ? "" : response.m_getSmartFolderItems.contentList.document[i].LastModifiedBy.Secondname;
                        string firstName = string.IsNullOrEmpty(response.m_getSmartFolderItems.contentList.document[i].LastModifiedBy.FirstName) ? "" : response.m_getSmartFolderItems.contentList.document[i].LastModifiedBy.FirstName;
                        if (!string.IsNullOrEmpty(nameFormat))
                        {
                            document.LastModifiedBy = string.Format(nameFormat, firstName, surName);
                        }
                        else
                        {
                            document.LastModifiedBy = firstName + " " + surName;
                        }
                    }
                    if (response.m_getSmartFolderItems.contentList.document[i].EffectiveDate != null)
                    {
                        document.setEffectiveDate(response.m_getSmartFolderItems.contentList.document[i].EffectiveDate.GetDateTime());
                    }
                    document.PageCount = response.m_getSmartFolderItems.contentList.document[i].PageCount;
                    // The server's OrderNumber becomes ILorderNumber, the same field
                    // SetDocumentsByDistribution fills from ContentObject.
                    document.ILorderNumber = response.m_getSmartFolderItems.contentList.document[i].OrderNumber;
                    // An id already in ServerObjectList is not added again, as in
                    // SetDocumentsByDistribution; the document is still returned.
                    if (!workspace.ServerObjectList.ContainsKey(document.CurrentID))
                        workspace.ServerObjectList.Add(document.CurrentID, document);
                    documents.Add(document);
                }
            }
            return documents;
        }
    }
}
