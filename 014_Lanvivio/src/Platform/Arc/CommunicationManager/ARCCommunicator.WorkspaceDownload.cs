/*
 * Loads a workspace's folders, documents, settings and the signed-in user's rights from the server
 * into an ArcWorkspace, as part of the partial ARCCommunicator class. The full download first
 * loads the IRM flag and workspace settings, then derives user rights from the user's role. It
 * then fetches folders and documents on two parallel threads and copies the results from the
 * shared downloadedFolders and downloadedDocuments fields into the workspace. The file-split entry
 * points reuse parts of that path: folders only, documents only, documents by folder ids or batch
 * id, or documents built locally from a supplied list. The methods that go through
 * downloadedDocuments reset it to null first and call setDocuments only when it holds a non-empty
 * array afterwards.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Infrastructure;
using Lanvivio.Platform.Arc.Util;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using System.Threading;
using Lanvivio.Common.Utilities.Logger;
using Lanvivio.Platform.Arc.ObjectImpl.TransferObjects;
using Lanvivio.Platform.Arc.CommunicationManager.Request.Document;
using HighSpeedFileTransfer;
using Lanvivio.Processes.Constants;
using Lanvivio.Platform.Arc.CommunicationManager.Request.SmartFilters;
using Lanvivio.Communicator.ARC.Response.DTO;
using Lanvivio.Platform.ObjectImpl.Sconstants;
using StringHelper = Lanvivio.Common.Utilities.StringHelper;
using Lanvivio.CommonHelpers;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        ///  Make working setting for ws(Flipping the key in case of PDF Watermarking)
        /// </summary>
        /// <param name="typeName"></param>
        /// <param name="typeValue"></param>
        /// <returns></returns>
        private string GetWorkspaceSettingValue(string typeName, string typeValue)
        {
            // This starting value only survives for DOC_WATERMARKING_LOCKED when typeValue is none
            // of T, F, D or A; for example typeValue "X" returns "F".
            string settingValue = "F";
            // ToUpper and Trim let " doc_watermarking_locked " match the case label; a null
            // typeName throws here.
            string normalizedTypeName = typeName.ToUpper().Trim();
            switch (normalizedTypeName)
            {
                case "DOC_WATERMARKING_LOCKED":
                    // The mapping works both ways: T becomes D and F becomes A, and in the next
                    // test D becomes T and A becomes F. Both tests read typeValue, not
                    // settingValue, so "T" turns into "D" and is not flipped back by the second
                    // test.
                    if (typeValue == "T" || typeValue == "F")
                        settingValue = typeValue == "T" ? "D" : "A";
                    if (typeValue == "D" || typeValue == "A")
                        settingValue = typeValue == "D" ? "T" : "F";
                    break;
                default:
                    // Every other setting name returns its value unchanged, including null or
                    // empty values.
                    settingValue = typeValue;
                    break;
            }

            return settingValue;
        }
        /// <summary>
        /// Downloads a workspace.
        /// </summary>
        /// <param name="workspace">workspace(Object)</param>
        /// <returns>returns serverReport List</returns>
        public List<ServerReport> downloadWorkspace(AbstractWorkspace workspace)
        {
            // The list is emptied first so entries from an earlier download do not remain
            // alongside the folders and documents set below.
            workspace.ServerObjectList.Clear();
            logInfo("Communication Downloadworkspace - Start - Time -> ");
            // Nothing is added to this list in this method, so callers receive an empty list; the
            // downloaded data reaches them through the workspace.
            List<ServerReport> list = new List<ServerReport>();
            CommonUtilities.ValidateParameter("downloadWorkspace", workspace);

            //Cast to ARC implementation of Lanvivio.Platform.ObjectImpl.HubWorkspace.
            ArcWorkspace arcWorkspace = (ArcWorkspace)workspace;

            //GET and SET IsIRMEnabled value from Cache or from Service call
            GetSystemSetting(SYSTEM);


            // Copies the class-level isIRMEnabled value after GetSystemSetting(SYSTEM) has run, so
            // whatever that call stores is what the workspace receives.
            arcWorkspace.IsIRMEnabled = isIRMEnabled;
            //GET and SET WorkspaceSetting for RightsEnforced(Basic means allow DDL) and MicrosoftIRM value from Cache or from Service call
            if (!arcWorkspace.IsWorkSpaceSettingLoad)
            {
                // Settings must be in place before GetWorkspaceUserRights, because
                // AddAllUserRights and AddLimitedPublisherUserRights read WorkspaceSettings flags
                // such as FolderPermissioningEnabled. The IsWorkSpaceSettingLoad flag skips the
                // call when settings are already on the workspace.
                getWorkspaceSetting(arcWorkspace);
            }

            //GET and SET UserRights (for Workspace or of logged in user)
            GetWorkspaceUserRights(arcWorkspace, Context.currentContext.User.GetUserId());

            // Both shared result fields are cleared before the threads start, so the null checks
            // below cannot pick up arrays left over from an earlier call.
            this.downloadedFolders = null;
            this.downloadedDocuments = null;
            // Both worker threads get the user's language culture instead of the default thread
            // culture; an unknown culture name throws CultureNotFoundException here, before any
            // download starts.
            CultureInfo ci = new CultureInfo(Context.currentContext.User.LanguagePreference);
            // The helper receives the current user, session, proxy and this communicator. Each
            // lambda captures folderEx or docEx, so a thread reports its failure back through its
            // out argument instead of crashing the process.
            DownloadWorkspace dw = new DownloadWorkspace(Context.currentContext.User, Context.currentContext.ClientSession, Context.currentContext.Proxy,this);
            Exception folderEx = null, docEx = null;
            Thread t1 = new Thread(new ThreadStart(() => dw.DownloadWorkspaceFolder(arcWorkspace, out folderEx))) { CurrentCulture = ci };
            Thread t2 = new Thread(new ThreadStart(() => dw.DownloadWorkspaceDocument(arcWorkspace, out docEx))) { CurrentCulture = ci };

            // Start the thread.
            t1.Start();
            // Folders and documents are fetched at the same time; both must finish before any
            // result or error is read.
            t2.Start();

            // Wait till threads done with their tasks
            t1.Join();
            // Join waits for both threads even when one has failed, so no exception is thrown
            // while the other thread is still running.
            t2.Join();

            #region Exception Handling
            // When both threads fail, only the folder exception is thrown and the document
            // exception is dropped. In either failure case, the workspace folders and documents
            // are not set.
            if (folderEx != null)
                throw folderEx;
            if (docEx != null)
                throw docEx;
            #endregion

            // Add all downloaded folders in workspace.serverObjectList
            if (this.downloadedFolders != null && this.downloadedFolders.Length > 0)
                arcWorkspace.setFolders(this.downloadedFolders);

            // Add all downloaded documents in workspace.serverObjectList 
            if (this.downloadedDocuments != null && this.downloadedDocuments.Length > 0)
                arcWorkspace.setDocuments(this.downloadedDocuments);


            //call  content permission API for Document and folder.
            if (!Context.currentContext.User.IsFileSplitMode() && workspace.CanFetchContentPermissions())
                GetWorkspaceContentPermissions(workspace);

            logInfo("Communication Downloadworkspace - End - Time -> ");

            return list;
        }
        /// <summary>
        /// Download only documents for File Split
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public ServerReport DownloadOnlyDocuments(AbstractWorkspace workspace)
        {
            // The report is returned empty; the results go to the workspace and to
            // downloadedDocuments.
            ServerReport report = new ServerReport();
            CommonUtilities.ValidateParameter("Download Document Metadata For FileSplit", workspace);
            ArcWorkspace arcWorkspace = (ArcWorkspace)workspace;
            // Reset so that an empty fetch leaves the field null and the setDocuments step below
            // is skipped.
            this.downloadedDocuments = null;
            if (arcWorkspace != null)
            {
                // Unlike downloadWorkspace, this path does not clear ServerObjectList, load
                // settings or resolve user rights before fetching documents.
                this.downloadDocuments(arcWorkspace);
                if (this.downloadedDocuments != null && this.downloadedDocuments.Length > 0)
                {
                    arcWorkspace.setDocuments(this.downloadedDocuments);
                    //Register Documents
                    foreach (var entry in this.downloadedDocuments)
                    {
                        // Null slots in the array are skipped; each other document is marked
                        // online and then registered under the workspace id, in that order.
                        if (entry != null)
                        {
                            entry.online();
                            entry.register(workspace.Id.WorkspaceId);
                        }
                    }
                }
            }
            logInfo("Communication Download TopLevelFolders For FileSplit - End - Time -> ");
            return report;
        }

        /// <summary>
        /// Download only top level folders for File Split
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public ServerReport DownloadOnlyFolders(AbstractWorkspace workspace)
        {
            //Clearing the ServerObjectList here to remove old entries.
            workspace.ServerObjectList.Clear();
            logInfo("Communication Download TopLevelFolders For FileSplit - Start - Time -> ");
            
            ServerReport report = new ServerReport();
            CommonUtilities.ValidateParameter("Download TopLevelFolders For FileSplit", workspace);
            //Cast to ARC implementation of Lanvivio.Platform.ObjectImpl.HubWorkspace.
            ArcWorkspace arcWorkspace = (ArcWorkspace)workspace;

            //GET and SET IsIRMEnabled value from Cache or from Service call
            GetSystemSetting(SYSTEM);


            arcWorkspace.IsIRMEnabled = isIRMEnabled;
            //GET and SET WorkspaceSetting for RightsEnforced(Basic means allow DDL) and MicrosoftIRM value from Cache or from Service call
            if (!arcWorkspace.IsWorkSpaceSettingLoad)
            {
                // Uses the same setting and rights preparation as downloadWorkspace. It is needed
                // here too because folder rights such as FOLDER_VIEW and FOLDER_UPLOAD depend on
                // WorkspaceSettings.
                getWorkspaceSetting(arcWorkspace);
            }
            //GET and SET UserRights (for Workspace or of logged in user)
            GetWorkspaceUserRights(arcWorkspace, Context.currentContext.User.GetUserId());

            this.downloadedFolders = null;
            // Only folders are fetched, on the calling thread; documents and content permissions
            // are not loaded by this method.
            this.DownloadFoldersOnly(arcWorkspace);

            // Add all downloaded folders in workspace.serverObjectList
            if (this.downloadedFolders != null && this.downloadedFolders.Length > 0)
                arcWorkspace.setFolders(this.downloadedFolders);

            logInfo("Communication Download TopLevelFolders For FileSplit - End - Time -> ");

            return report;
        }

        /// <summary>
        /// Download only documents for File Split
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public ServerReport DownloadOnlyDocumentsBySmartFilters(AbstractWorkspace workspace, List<string> workspaceFolderIds)
        {
            logInfo("Communication Download Documents For FileSplit - Start - Time -> ");
            ServerReport report = new ServerReport();
            CommonUtilities.ValidateParameter("downloadDocuments", workspace);
            ArcWorkspace arcWorkspace = (ArcWorkspace)workspace;

            //GET and SET IsIRMEnabled value from Cache or from Service call
            GetSystemSetting(SYSTEM);

            // Only the IRM flag is refreshed here; workspace settings and user rights are not
            // loaded.
            arcWorkspace.IsIRMEnabled = isIRMEnabled;

            //Set the documents list to null
            this.downloadedDocuments = null;

            // A null workspaceFolderIds throws NullReferenceException here. An empty list is
            // passed to ILCException.HandleException, and the download below still runs if that
            // call returns.
            if (workspaceFolderIds.Count == 0)
            {
                ILCException.HandleException ( new Exception("No documents downloaded with smart filter api as passed list of folder ids is empty."));
            }

            // Whatever downloadedDocuments holds after this call decides the branch below.
            DownloadDocumentsOnly(arcWorkspace, workspaceFolderIds);
            if (downloadedDocuments != null && downloadedDocuments.Length > 0)
            {
                arcWorkspace.setDocuments(downloadedDocuments);
            }
            else
            {
                // A null result and a zero-length result both count as no documents and take the
                // same error path, leaving the workspace documents unset.
                ILCException.HandleException(new Exception("No documents downloaded with smart filter api. Either user is not permissioned or documents not exist in the passed list of folder ids."));
            }
            logInfo("Communication Download Documents For FileSplit - End - Time -> ");
            return report;
        }

        /// <summary>
        /// Set documents
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public ServerReport SetDocuments(AbstractWorkspace workspace, List<ContentObject> documents)
        {
            logInfo("Set Documents For FileSplit - Start - Time -> ");
            ServerReport report = new ServerReport();
            CommonUtilities.ValidateParameter("SetDocuments", workspace);
            // No server call is made: the caller's ContentObject list is turned into MnADocument
            // objects by SetDocumentsByDistribution.
            ArcWorkspace arcWorkspace = (ArcWorkspace)workspace;
            this.downloadedDocuments = null;
            this.SetDocumentsByDistribution(arcWorkspace, documents);
            // An empty input list gives a zero-length array, so setDocuments is skipped.
            if (downloadedDocuments != null && downloadedDocuments.Length > 0)
            {
                arcWorkspace.setDocuments(downloadedDocuments);
            }
            logInfo("Set Documents For FileSplit - End - Time -> ");
            return report;
        }

        /// <summary>
        /// Set documents
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        private ServerReport SetDocumentsByDistribution(ArcWorkspace workspace, List<ContentObject> documents)
        {
            logInfo("Set Documents By Distribution FileSplit - Start - Time -> ");
            ServerReport report = new ServerReport();
            CommonUtilities.ValidateParameter("SetDocumentsByDistribution", workspace);
            List<MnADocument> documentList = new List<MnADocument>();
            // NoOfDocuments counts every input entry, duplicates included; a null documents list
            // throws NullReferenceException here.
            workspace.NoOfDocuments = documents.Count;
            for (int i = 0; i < documents.Count; i++)
            {
                MnADocument objDocument = new MnADocument(workspace);

                // Title and original name both start out as the content name.
                objDocument.ILtitle = documents[i].Name;
                objDocument.OriginalName = documents[i].Name;
                objDocument.CurrentID = documents[i].ContentId;
                objDocument.ParentID = documents[i].ParentId;
                objDocument.ILorderNumber = documents[i].ILorderNumber;
                // VersionNumber and Version are both taken from the single Version value of the
                // content object.
                objDocument.VersionNumber = documents[i].Version;
                objDocument.Version = documents[i].Version;
                // A ContentId already in ServerObjectList is not added again, but the document
                // still goes into the array. For ids A, B, A on an empty map, the map gains A and
                // B, while downloadedDocuments has three entries and NoOfDocuments is 3.
                if (!workspace.ServerObjectList.ContainsKey(objDocument.CurrentID))
                    workspace.ServerObjectList.Add(objDocument.CurrentID, objDocument);
                documentList.Add(objDocument);
            }

            // Stores the result in the shared field that SetDocuments reads right after this call
            // returns.
            downloadedDocuments = documentList.ToArray();
            logInfo("Set Documents By Distribution FileSplit - End - Time -> ");
            return report;
        }

        /// <summary>
        /// Download only documents only for Batch Id.
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public ServerReport RetrieveDocumentsByBatchId(AbstractWorkspace workspace, string batchId)
        {
            logInfo("Retrieve documents by Batch Id For FileSplit - Start - Time -> ");
            ServerReport report = new ServerReport();
            CommonUtilities.ValidateParameter("RetrieveDocumentsByBatchId", workspace);
            ArcWorkspace arcWorkspace = (ArcWorkspace)workspace;

            //GET and SET IsIRMEnabled value from Cache or from Service call
            GetSystemSetting(SYSTEM);

            // As in DownloadOnlyDocumentsBySmartFilters, only the IRM flag is refreshed. Unlike
            // that method, an empty result raises no error and just leaves the workspace documents
            // unset.
            arcWorkspace.IsIRMEnabled = isIRMEnabled;

            //Set the documents list to null
            this.downloadedDocuments = null;

            DownloadDocumentsByBatchId(arcWorkspace, batchId);
            if (downloadedDocuments != null && downloadedDocuments.Length > 0)
            {
                arcWorkspace.setDocuments(downloadedDocuments);
            }
            logInfo("Retrieve documents by Batch Id for FileSplit - End - Time -> ");
            return report;
        }


        /// <summary>
        /// Call workspace settings api to fetch the current roles. As front end workspace setting cache may contain the old roles 
        /// for which we have to refresh the roles again.
        /// </summary>
        /// <param name="arcWorkspace"></param>
        /// <param name="userId"></param>
        public void GetLoginUserRole(AbstractWorkspace arcWorkspace, string userId)
        {
           // Any workspace that is not an ArcWorkspace, including null, is ignored without error;
           // otherwise the role and rights are rebuilt from the server.
           if(arcWorkspace is ArcWorkspace)
                GetWorkspaceUserRights((ArcWorkspace)arcWorkspace, userId);
        }
        #region GetUserAccess
        /// <summary>
        /// Download and Set the user rights in workspace object.
        /// </summary>
        /// <param name="arcWorkspace"></param>
        /// <param name="userId"></param>
        public void GetWorkspaceUserRights(ArcWorkspace arcWorkspace, string userId)
        {
            CommonUtilities.ValidateParameter("GetworkspaceActions", arcWorkspace);
            // The rights list is replaced before the server call, so a response without a usable
            // entry or an unmatched role leaves the workspace with no rights.
            arcWorkspace.WorkspaceUserRights = new List<WorkspaceUserRights>();
            if (this.requestPro == null)
                this.requestPro = new RequestProperty();

            // The request asks for workspace data only and accepts any HTTP status; long.Parse
            // throws if the workspace id is not numeric.
            RequestProperty requestPro = new RequestProperty();
            requestPro.Providecontext = PROVIDECONTEXT.WORKSPACE_DATA_ONLY.ToString();
            requestPro.Httpstatus = HTTPSTATUS.ANY_STATUS.ToString();
            requestPro.WorkspaceId = long.Parse(arcWorkspace.getWorkSpaceID());
            // The lookup uses the current context user's name.
            GetWorkspaceUserDataResponce responce = this.getUserData(requestPro, Context.currentContext.User.Name);
            // Rights are set only when the response holds exactly one user entry. With zero or
            // several entries, the role is left as it was and the rights list stays empty.
            if (responce != null && responce.m_UserDataResponce != null && responce.m_UserDataResponce.GetUserDatas != null && responce.m_UserDataResponce.GetUserDatas.m_GetUserData != null && responce.m_UserDataResponce.GetUserDatas.m_GetUserData.Length > 0 && responce.m_UserDataResponce.GetUserDatas.m_GetUserData.Length == 1)
            {
               
                // Manager, publisher, REVIEWER_PLUS and HIDDEN_MANAGER_PLUS roles get the full
                // rights set, while PREVIEWER and REVIEWER get the limited-publisher set. Any role
                // string not listed becomes ROLE_NONE with no rights added.
                switch (responce.m_UserDataResponce.GetUserDatas.m_GetUserData[0].roleType)
                {
                    case "HIDDEN_MANAGER_PLUS":
                        arcWorkspace.WorkspaceUserRole = WorkspaceUserRoleType.HIDDEN_MANAGER_PLUS;
                        AddAllUserRights(arcWorkspace);
                        break;
                    case "MANAGER":
                        arcWorkspace.WorkspaceUserRole = WorkspaceUserRoleType.MANAGER;
                        AddAllUserRights(arcWorkspace);
                        break;
                    case "MANAGER_LTD":
                        arcWorkspace.WorkspaceUserRole = WorkspaceUserRoleType.MANAGER_LTD;
                        AddAllUserRights(arcWorkspace);
                        break;
                    case "MANAGER_PLUS":
                        arcWorkspace.WorkspaceUserRole = WorkspaceUserRoleType.MANAGER_PLUS;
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
                        arcWorkspace.WorkspaceUserRole = WorkspaceUserRoleType.PUBLISHER_PLUS;
                        AddAllUserRights(arcWorkspace);
                        break;
                    case "REVIEWER":
                        arcWorkspace.WorkspaceUserRole = WorkspaceUserRoleType.REVIEWER;
                        AddLimitedPublisherUserRights(arcWorkspace);
                        break;
                    case "REVIEWER_PLUS":
                        arcWorkspace.WorkspaceUserRole = WorkspaceUserRoleType.REVIEWER_PLUS;
                        AddAllUserRights(arcWorkspace);
                        break;
                    // WS_ADMIN gets full rights, but WorkspaceUserRole keeps whatever value it had
                    // before this call.
                    case "WS_ADMIN":
                        AddAllUserRights(arcWorkspace);
                        break;
                    default:
                        arcWorkspace.WorkspaceUserRole = WorkspaceUserRoleType.ROLE_NONE;
                        break;
                }
            
            }
        }
        #endregion

        /// <summary>
        /// Folder rights depend on the limited-publisher settings: LimitedPublisherFolderEnabled
        /// gives view and upload, otherwise LimitedPublishingEnabled gives view only, and with
        /// neither no folder right is added. LimitedPublisherCFEnabled adds
        /// ATTACH_CONFIDENTIAL_FILE on its own. DOWNLOAD_DOCUMENT and UPLOAD_DOCUMENT are not added
        /// by this method.
        /// </summary>
        private void AddLimitedPublisherUserRights(ArcWorkspace workspace)
        {
            if (workspace.WorkspaceSettings.LimitedPublisherFolderEnabled)
            {
                // The Contains checks keep each right in the list at most once if the method runs
                // again on the same list.
                if (!workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.LIMITED_PUBLISHER_FOLDER_VIEW))
                    workspace.WorkspaceUserRights.Add(WorkspaceUserRights.LIMITED_PUBLISHER_FOLDER_VIEW);
                if (!workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.LIMITED_PUBLISHER_FOLDER_UPLOAD))
                    workspace.WorkspaceUserRights.Add(WorkspaceUserRights.LIMITED_PUBLISHER_FOLDER_UPLOAD);
            }
            else
            {
                if (workspace.WorkspaceSettings.LimitedPublishingEnabled && !workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.LIMITED_PUBLISHER_FOLDER_VIEW))
                    workspace.WorkspaceUserRights.Add(WorkspaceUserRights.LIMITED_PUBLISHER_FOLDER_VIEW);
            }
            //Permission to Attach Confidential Files
            if (workspace.WorkspaceSettings.LimitedPublisherCFEnabled)
            {
                if (!workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.ATTACH_CONFIDENTIAL_FILE))
                    workspace.WorkspaceUserRights.Add(WorkspaceUserRights.ATTACH_CONFIDENTIAL_FILE);
            }
        }



        /// <summary>
        /// FolderPermissioningEnabled decides between FOLDER_VIEW (when off) and FOLDER_UPLOAD
        /// (when on), so this method never adds both. DOWNLOAD_DOCUMENT, PROJECT_CHANGELOG,
        /// COVERPAGE_PRINT and UPLOAD_DOCUMENT are added whatever the settings, unless already
        /// present.
        /// </summary>
        private void AddAllUserRights(ArcWorkspace workspace)
        {
            if (!workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.DOWNLOAD_DOCUMENT))
                workspace.WorkspaceUserRights.Add(WorkspaceUserRights.DOWNLOAD_DOCUMENT);

            if (!workspace.WorkspaceSettings.FolderPermissioningEnabled && !workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.FOLDER_VIEW))
                workspace.WorkspaceUserRights.Add(WorkspaceUserRights.FOLDER_VIEW);

            if (!workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.PROJECT_CHANGELOG))
                workspace.WorkspaceUserRights.Add(WorkspaceUserRights.PROJECT_CHANGELOG);

            if (!workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.COVERPAGE_PRINT))
                workspace.WorkspaceUserRights.Add(WorkspaceUserRights.COVERPAGE_PRINT);

            if (workspace.WorkspaceSettings.FolderPermissioningEnabled && !workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.FOLDER_UPLOAD))
                workspace.WorkspaceUserRights.Add(WorkspaceUserRights.FOLDER_UPLOAD);

            if (!workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.UPLOAD_DOCUMENT))
                workspace.WorkspaceUserRights.Add(WorkspaceUserRights.UPLOAD_DOCUMENT);
        }

        #region Smart folders
        /// <summary>
        /// Fetch smart folder documents for the passed smart folder type.
        /// </summary>
        /// <param name="workspace"></param>
        /// <param name="smartFolderType"></param>
        /// <returns></returns>
        public List<string> DownloadSmartFolders(ArcWorkspace workspace, SmartFolderType smartFolderType)
        {
            // Collects the Id of each entry in contentList.document of the response.
            List<string> workspaceFolders = new List<string>();
            GetSmartFolderContent getSmartContent = new GetSmartFolderContent();
            getSmartContent.WorkspaceId = workspace.getWorkSpaceID();
            getSmartContent.SmartFolderType = smartFolderType;
            // Called on the request before it is passed to m_communicator.Invoke.
            getSmartContent.getSmartFolderContent();
            // A response of any other type becomes null through the as cast and yields an empty
            // list.
            GetDocumentResponse smartFolderResponse = m_communicator.Invoke(getSmartContent) as GetDocumentResponse;
            // Any missing link in the response chain gives an empty list rather than an exception;
            // m_status must be present, but its contents are not checked.
            if (smartFolderResponse != null && smartFolderResponse.m_getSmartFolderItems != null && smartFolderResponse.m_getSmartFolderItems.m_status != null && smartFolderResponse.m_getSmartFolderItems.contentList != null &&
                smartFolderResponse.m_getSmartFolderItems.contentList.document != null)
            {
                // The bound i <= Length - 1 visits every index once; a zero-length array runs no
                // iterations.
                for (int i = 0; i <= smartFolderResponse.m_getSmartFolderItems.contentList.document.Length - 1; i++)
                    workspaceFolders.Add(smartFolderResponse.m_getSmartFolderItems.contentList.document[i].Id);
            }

            return workspaceFolders;
        }

        /// <summary>
        /// Fetch deleted documents for workspace
        /// </summary>
        /// <param name="workspace"></param>
        /// <param name="smartFolderType"></param>
        /// <returns></returns>
        public List<AbstractDocument> DownloadDeletedDocuments(AbstractWorkspace workspace, SmartFolderType smartFolderType)
        {
            // Each deleted document is rebuilt as an MnADocument from the smart-folder response
            // and also entered in ServerObjectList.
            List<AbstractDocument> deletedDocumentList = new List<AbstractDocument>();

            GetSmartFolderContent getSmartFolderContent = new GetSmartFolderContent();
            getSmartFolderContent.WorkspaceId = workspace.getWorkSpaceID();
            getSmartFolderContent.SmartFolderType = smartFolderType;
            // This request sets UsePrivoNo, and DownloadSmartFolders does not.
            getSmartFolderContent.UsePrivoNo = true; // as we have new logic for smart content now.
            getSmartFolderContent.getSmartFolderContent();
            GetDocumentResponse smartFolderResponse = m_communicator.Invoke(getSmartFolderContent) as GetDocumentResponse;

            // Same null checks as DownloadSmartFolders: any missing part of the response returns
            // an empty list.
            if (smartFolderResponse != null && smartFolderResponse.m_getSmartFolderItems != null && smartFolderResponse.m_getSmartFolderItems.m_status != null && smartFolderResponse.m_getSmartFolderItems.contentList != null &&
                smartFolderResponse.m_getSmartFolderItems.contentList.document != null)
            {
                for (int i = 0; i <= smartFolderResponse.m_getSmartFolderItems.contentList.document.Length - 1; i++)
                {
                    MnADocument objDocument = new MnADocument(workspace);

                    // ILtitle and OriginalName both start as the server-side name.
                    objDocument.ILtitle = smartFolderResponse.m_getSmartFolderItems.contentList.document[i].Name;
                    objDocument.OriginalName = smartFolderResponse.m_getSmartFolderItems.contentList.document[i].Name;
                    objDocument.CurrentID = smartFolderResponse.m_getSmartFolderItems.contentList.document[i].Id;
                    objDocument.ParentID = ""; // we don't have parent id when we call Azure service.
                    // A present index number sets both the current and the original index.
                    // Otherwise the index is set to an empty string and OriginalIndex is left as
                    // it was.
                    if (!string.IsNullOrEmpty(smartFolderResponse.m_getSmartFolderItems.contentList.document[i].IndexNumber))
                    {
                        objDocument.Indexer.SetIndex(smartFolderResponse.m_getSmartFolderItems.contentList.document[i].IndexNumber);
                        objDocument.Indexer.OriginalIndex = smartFolderResponse.m_getSmartFolderItems.contentList.document[i].IndexNumber;
                    }
                    else
                        objDocument.Indexer.Index = string.Empty;

                    // LastModifiedDate is filled only from a non-empty Milliseconds string.
                    // LastModifiedOn further down comes from GetDateTime on the same object, so
                    // the two fields are set independently.
                    if (smartFolderResponse.m_getSmartFolderItems.contentList.document[i].LastModifiedOn != null && !string.IsNullOrEmpty(smartFolderResponse.m_getSmartFolderItems.contentList.document[i].LastModifiedOn.Milliseconds))
                    {
                        objDocument.LastModifiedDate = ConvertJavaMiliSecondToDateTime(smartFolderResponse.m_getSmartFolderItems.contentList.document[i].LastModifiedOn.Milliseconds);
                    }
                    
                    objDocument.Extension = smartFolderResponse.m_getSmartFolderItems.contentList.document[i].Extension;
                    objDocument.setMimeType(smartFolderResponse.m_getSmartFolderItems.contentList.document[i].MimeType);
                    // The display type is derived from the mime type and extension set just above,
                    // so those two assignments must come first.
                    objDocument.setDisplayType(MimeTypeToDisplayType.GetDocumentFileExtension(objDocument.MimeType, objDocument.Extension));
                    objDocument.Note = smartFolderResponse.m_getSmartFolderItems.contentList.document[i].Note;
                    objDocument.PDFProtection = smartFolderResponse.m_getSmartFolderItems.contentList.document[i].PdfProtection;
                    // long.Parse throws on a null, empty or non-numeric FileSize, which aborts the
                    // whole list, not just this document.
                    objDocument.setSize(long.Parse(smartFolderResponse.m_getSmartFolderItems.contentList.document[i].FileSize));
                    objDocument.VersionNumber = smartFolderResponse.m_getSmartFolderItems.contentList.document[i].VersionNumber;
                    objDocument.Version = smartFolderResponse.m_getSmartFolderItems.contentList.document[i].Version;
                    // Only the exact string "T" counts as true; "t", "true" or null give false.
                    objDocument.NoteRequired = smartFolderResponse.m_getSmartFolderItems.contentList.document[i].NoteRequired == "T" ? true : false;
                    objDocument.HasNote = smartFolderResponse.m_getSmartFolderItems.contentList.document[i].HasNote == "T" ? true : false;
                    if (smartFolderResponse.m_getSmartFolderItems.contentList.document[i].CreatedOn != null)
                    {
                        objDocument.CreatedOn = smartFolderResponse.m_getSmartFolderItems.contentList.document[i].CreatedOn.GetDateTime();
                    }
                    // The name format is read from resources once per document and applied to both
                    // CreatedBy and LastModifiedBy.
                    var nameFormat = Lanvivio.Common.ILResources.ILResources.GetString("FirstName_LastName_Format");

                    if (smartFolderResponse.m_getSmartFolderItems.contentList.document[i].CreatedBy != null)
                    {
                        // Missing name parts become empty strings before formatting.
                        var lastName = string.IsNullOrEmpty(smartFolderResponse.m_getSmartFolderItems.contentList.document[i].CreatedBy.Secondname)
                                        ? "" : smartFolderResponse.m_getSmartFolderItems.contentList.document[i].CreatedBy.Secondname;
                        var firstName = string.IsNullOrEmpty(smartFolderResponse.m_getSmartFolderItems.contentList.document[i].CreatedBy.Firstname)
                                        ? "" : smartFolderResponse.m_getSmartFolderItems.contentList.document[i].CreatedBy.Firstname;
                        if (!string.IsNullOrEmpty(nameFormat))
                        {
                            // The resource format receives the first name as {0} and the last name
                            // as {1}, so a format such as "{1}, {0}" puts the last name first.
                            objDocument.CreatedBy = string.Format(nameFormat, firstName, lastName);
                        }
                        else
                        {
                            // Without a resource format, the first name comes first, followed by
                            // one space. A first name with no last name gets a trailing space, and
                            // a document with neither part gets a single space.
                            objDocument.CreatedBy =  string.Format("{0} {1}", firstName, lastName);
                        }
                    }
                   
                    if (smartFolderResponse.m_getSmartFolderItems.contentList.document[i].LastModifiedOn != null)
                    {
                        objDocument.LastModifiedOn = smartFolderResponse.m_getSmartFolderItems.contentList.document[i].LastModifiedOn.GetDateTime();
                    }
                    if (smartFolderResponse.m_getSmartFolderItems.contentList.document[i].LastModifiedBy != null)
                    {
                        var lastName = string.IsNullOrEmpty(smartFolderResponse.m_getSmartFolderItems.contentList.document[i].LastModifiedBy.Secondname)
                                        ? "" : smartFolderResponse.m_getSmartFolderItems.contentList.document[i].LastModifiedBy.Secondname;
                        var firstName= string.IsNullOrEmpty(smartFolderResponse.m_getSmartFolderItems.contentList.document[i].LastModifiedBy.FirstName)
                                       ? "" : smartFolderResponse.m_getSmartFolderItems.contentList.document[i].LastModifiedBy.FirstName;
                        if (!string.IsNullOrEmpty(nameFormat))
                        {
                            objDocument.LastModifiedBy = string.Format(nameFormat, firstName, lastName);
                        }
                        else
                        {
                            objDocument.LastModifiedBy = string.Format("{0} {1}", firstName, lastName);
                        }
                    }
                    if (smartFolderResponse.m_getSmartFolderItems.contentList.document[i].EffectiveDate != null)
                    {
                        // The effective date is set only when the response carries one; otherwise
                        // setEffectiveDate is not called.
                        objDocument.setEffectiveDate(smartFolderResponse.m_getSmartFolderItems.contentList.document[i].EffectiveDate.GetDateTime());
                    }
                    objDocument.PageCount = smartFolderResponse.m_getSmartFolderItems.contentList.document[i].PageCount;
                    objDocument.ILorderNumber = smartFolderResponse.m_getSmartFolderItems.contentList.document[i].OrderNumber;
                    // An id that is already present in ServerObjectList is not added again, as in
                    // SetDocumentsByDistribution. The document is still added to the returned
                    // list.
                    if (!workspace.ServerObjectList.ContainsKey(objDocument.CurrentID))
                        workspace.ServerObjectList.Add(objDocument.CurrentID, objDocument);
                    deletedDocumentList.Add(objDocument);
                }
            }

            // Returns every built document in response order, including ids that were already in
            // ServerObjectList.
            return deletedDocumentList;
        }
        #endregion
    }
}
