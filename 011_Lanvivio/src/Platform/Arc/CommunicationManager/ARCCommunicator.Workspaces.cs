/*
 * Turns server workspace data into workspace objects and loads workspace settings. All server
 * calls go through m_communicator.Invoke. The getWorkspaces path maps each returned workspace to
 * an ARC or X5 workspace object, and GetSearchExchanges asks for a name-sorted list of exchanges.
 * DownloadWorkspaceWithComments fetches folders and documents on two threads, then reads results
 * left in the downloadedFolders and downloadedDocuments fields after both threads join, and then
 * attaches smart-folder contents. LoadWorkspaceSettingsData fetches settings and nests child
 * settings under parents in a fixed order. Each step works on the list the previous one returned.
 * The requestPro field is shared: it is created on first use and its Xml is overwritten per
 * request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Communicator.ARC.Response;
using CommonSerializeClass = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// Class for ARC Communicator
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region Workspace Related
        /// <summary>
        /// Gets the workspaces.
        /// </summary>
        public AbstractWorkspace[] getWorkspaces(bool createDocRight, bool returnIndustryTemplateId)
        {
            // Builds one GetWorkspacesRequest from the two flags and maps each returned workspace
            // in server order; returns null, not an empty array, when the response or its
            // workspace list is missing or empty.
            ILCLogging.HandleLogging("Entering Method - ARCCommunicator.getWorkspaces(bool docCreateRight, bool returnIndustryTemplateId)", LogMessageType.Debug, LogMessagePriority.Medium);
            AbstractWorkspace[] workspaces = null;
            // requestPro is created once and reused across calls, so values set on it by earlier
            // requests stay in place.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }           
            GetWorkspacesRequest getWorkspacesRequest = new GetWorkspacesRequest();
            getWorkspacesRequest.CreateDocRight = createDocRight;
            getWorkspacesRequest.ReturnIndustryTemplateId = returnIndustryTemplateId;
            getWorkspacesRequest.getWorkspacesRequest(requestPro);
            
            // The `as` cast yields null for any other response type, which lands in the same
            // null-result path as no response.
            GetWorkspacesResponse workspacesResponse = m_communicator.Invoke(getWorkspacesRequest) as GetWorkspacesResponse;
            if (workspacesResponse != null)
            {
                if (workspacesResponse.m_WorkspacesResponse != null && workspacesResponse.m_WorkspacesResponse.Workspaces != null && workspacesResponse.m_WorkspacesResponse.Workspaces.Length > 0)
                {
                    CommonSerializeClass.WorkSpace[] workSpaceArray = workspacesResponse.m_WorkspacesResponse.Workspaces;


                    // The result array matches the server array one to one, so index count in both
                    // refers to the same workspace.
                    workspaces = new AbstractWorkspace[workSpaceArray.Length];
                    for (int count = 0; count < workSpaceArray.Length; count++)
                    {
                        CommonSerializeClass.WorkSpace currentWorkspace = workSpaceArray[count];
                        AbstractWorkspace workspace;
                        // Only the exact string "T" counts as enabled; null, "F" or lowercase "t"
                        // all produce an X5 workspace.
                        var isArcWorkspace = currentWorkspace.ArcEnabled == "T" ? true : false;
                        if(!isArcWorkspace)
                            try
                            {
                                // The X5 type is built by reflection from asmPlatformX5. If the
                                // type is not found, CreateInstance returns null and the
                                // FreezeIndex call throws; that error, like a load failure, is
                                // wrapped in WSBCommunicationException.
                                workspace = (AbstractWorkspace)asmPlatformX5.CreateInstance("Lanvivio.Platform.X5.ObjectImpl.X5Workspace");
                                workspace.FreezeIndex(true);
                            }
                            catch (Exception e)
                            {
                                throw new WSBCommunicationException("X5Assembly Load Error : ", e);
                            }                                                       
                        else
                        {
                            // ARC-enabled workspaces come from the factory; both kinds get
                            // FreezeIndex(true) before any property is set.
                            workspace = factory.createWorkspace();
                            workspace.FreezeIndex(true);
                        }
                        // Both flags get the same value, so ILArcEnabled and ArcEnabled never
                        // disagree for a workspace built here.
                        workspace.ILArcEnabled = isArcWorkspace;
                        workspace.ArcEnabled = isArcWorkspace;
                        workspace.ILname = currentWorkspace.Name;
                        // The Id is trimmed before being appended, e.g. Id " 42 " gives
                        // "urn:Lanvivio:WORKSPACE.42"; a null Id throws here.
                        workspace.ILuri = "urn:Lanvivio:WORKSPACE." + currentWorkspace.Id.Trim();
                        workspace.ILhost = currentWorkspace.Host;
                        workspace.IsDRMEnabled = currentWorkspace.DrmEnabled == "T" ? true : false;
                        workspace.EffectiveDateEnabled = currentWorkspace.EffectiveDateEnabled == "T" ? true : false;
                        // Without a last-accessed date, ILLastUpdatedDate keeps whatever default
                        // the new workspace object has.
                        if (currentWorkspace.LastAccessedDate != null)
                        {
                            workspace.ILLastUpdatedDate = currentWorkspace.LastAccessedDate.GetAsDateTime();
                        }
                        // IsSecuredWorkspace is only evaluated for a non-empty security level;
                        // otherwise the object's default is kept.
                        if (!string.IsNullOrEmpty(currentWorkspace.WsSecurityLevel))
                        {
                            workspace.IsSecuredWorkspace = this.IsWorkspaceSecured(currentWorkspace.WsSecurityLevel);
                        }
                        workspace.IsCusipEnabled = currentWorkspace.CusipEnabled == "T" ? true : false;
                        workspace.IndustryTemplateId = currentWorkspace.IndustryTemplateId;
                        workspace.CusipId = currentWorkspace.CusipId;

                        workspaces[count] = workspace;
                    }
                }
            }
            // Logged on the way out whether or not any workspaces were mapped.
            ILCLogging.HandleLogging("Exit Method - RCCommunicator.getWorkspaces(bool docCreateRight, bool returnIndustryTemplateId)", LogMessageType.Debug, LogMessagePriority.Medium);
            return workspaces;
        }
        public AbstractWorkspace[] GetSearchExchanges()
        {
            // Returns an empty array, never null, when the response has no search result items.
            List<AbstractWorkspace> arcWorkspaces = new List<AbstractWorkspace>();
            GetSearchExchangesResponse workspaceSearchExchangesData = null;

            ILCLogging.HandleLogging("Entering Method - ARCCommunicator.GetAllSearchExchanges()", LogMessageType.Debug, LogMessagePriority.Medium);
            // Shares the same lazily created requestPro as getWorkspaces; its Xml is replaced
            // below by this request's serialized body.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
        
            SearchExchangesGetRequest request = new SearchExchangesGetRequest();
            // The search covers workspace working sets, with courier and delta exchange types
            // excluded through the exclude_exchange_types field.
            request.EntityType = "WORKSPACEWORKINGSET";
            request.CheckWorkspacesFiltered = "F";
            List<FieldDetail> fieldDetails = new List<FieldDetail>();
            FieldDetail fieldDetail = new FieldDetail();
            fieldDetail.Name = "exclude_exchange_types";
            fieldDetail.Terms = new string[] { "courier", "delta" };

            fieldDetails.Add(fieldDetail);
            request.Fields = fieldDetails.ToArray();
            // Results are requested sorted by name ascending, and the returned list keeps the
            // server's order.
            SortOrder searchExchangeSortOrder = new SortOrder();
            searchExchangeSortOrder.FieldName = "name";
            searchExchangeSortOrder.Direction = "ASCENDING";
            request.SortOrder = searchExchangeSortOrder;
            // The filter object is serialized to XML and carried inside requestPro rather than
            // passed as a typed request.
            request.DashboardView = "T";
            requestPro.Xml = SerializeToXml(request, typeof(SearchExchangesGetRequest));

            GetSearchExchangesRequest getSearchExchangesRequest = new GetSearchExchangesRequest(requestPro);
            // A response of another type becomes null through the `as` cast, and the property
            // check on the next line dereferences it.
            workspaceSearchExchangesData = m_communicator.Invoke(getSearchExchangesRequest) as GetSearchExchangesResponse;

            if (workspaceSearchExchangesData.m_WorkspacesResponse != null && workspaceSearchExchangesData.m_WorkspacesResponse.ItemListDetail != null && workspaceSearchExchangesData.m_WorkspacesResponse.ItemListDetail.SearchResultItems != null && workspaceSearchExchangesData.m_WorkspacesResponse.ItemListDetail.SearchResultItems.Length > 0)
            {
                foreach (SearchResultItem searchResultItem in workspaceSearchExchangesData.m_WorkspacesResponse.ItemListDetail.SearchResultItems)
                {
                    // Items without a Workspace are skipped, so the result can be shorter than
                    // SearchResultItems.
                    if (searchResultItem.Workspace != null)
                    {
                        // Only the Id (trimmed), name and HTML-view flag are copied; other
                        // workspace fields keep their defaults.
                        AbstractWorkspace workspace = factory.createWorkspace();
                        workspace.WorkSpaceID = searchResultItem.Workspace.Id.Trim();
                        workspace.ILname = searchResultItem.Workspace.WorkspaceName;
                        // As with the other flags, only the exact string "T" enables the HTML
                        // view.
                        workspace.IsHTMLViewEnabledWorkspace = searchResultItem.Workspace.HTMLViewEnabled == "T" ? true : false;
                        arcWorkspaces.Add(workspace);
                    }
                }
            }

            ILCLogging.HandleLogging("Exit Method - ARCCommunicator.GetAllSearchExchanges()", LogMessageType.Debug, LogMessagePriority.Medium);
            return arcWorkspaces.ToArray();
        }
        public AbstractWorkspace[] GetAllWorkspaces(IUser user)
        {
            // Sends both request flags as false; the user argument is not passed on.
            return this.getWorkspaces(false, false);
        }
        public AbstractWorkspace[] GetAllWorkspacesWhereCanUpdate(IUser user)
        {
            // Sends both the create-document-right flag and the industry-template-id flag as true.
            return this.getWorkspaces(true, true);
        }
        public void SetWorkspaceSettings(AbstractWorkspace workspace)
        {
            // Throws through ValidateParameter for a null workspace before any cast or server
            // call.
            CommonUtilities.ValidateParameter("downloadWorkspace", workspace);
            // Settings are fetched at most once per workspace object; later calls return at once
            // while the flag stays set.
            if (workspace.AreWorkspaceSettingsSet)
            {
                return;
            }
            // The direct cast throws InvalidCastException for a workspace that is not an
            // ArcWorkspace, such as an X5 workspace.
            ArcWorkspace arcWorkspace = (ArcWorkspace)workspace;
            this.getWorkspaceSetting(arcWorkspace);
            // The flag is set before the bulk-download check, so after the exception below a
            // second call returns quietly instead of throwing again.
            arcWorkspace.AreWorkspaceSettingsSet = true;
            if (!arcWorkspace.BulkDownloadEnabled)
            {
                // The workspace is marked loaded before throwing, so callers see it as finished
                // and do not try to download it.
                arcWorkspace.SetIsLoaded(true);
                DownloadWizardException exception = new DownloadWizardException("This workspace does not have Bulk Download Permissions.");
                exception.ErrorCode = "IL_1_50_1";
                throw exception;
            }
        }
     
        public List<ServerReport> DownloadWorkspaceByDate(AbstractWorkspace workspace, DateTime retrievalDate)
        {
            // Delegates straight to the full download with comments.
            return this.DownloadWorkspaceWithComments(workspace);
        }
        public List<ServerReport> DownloadWorkspaceWithComments(AbstractWorkspace workspace)
        {
            logInfo("Communication DownloadWorkspaceWithComments - Start - Time -> ");
            // Validates the argument, then casts directly, so a non-ARC workspace throws
            // InvalidCastException.
            CommonUtilities.ValidateParameter("downloadWorkspace", workspace);
            List<ServerReport> downloadStates = new List<ServerReport>();
            ArcWorkspace arcWorkspace = (ArcWorkspace)workspace;
            // Refreshes system settings first so that isIRMEnabled holds the current value when it
            // is copied onto the workspace.
            GetSystemSetting(SYSTEM);
            arcWorkspace.IsIRMEnabled = isIRMEnabled;
            this.GetWorkspaceUserRights(arcWorkspace, Context.currentContext.User.GetUserId());
            // The three result fields are cleared so that results from an earlier download cannot
            // be applied to this workspace.
            downloadedFolders = null;
            downloadedDocuments = null;
            ilcPackageDetails = null;
            // This communicator is passed in as the callback target. After both threads finish,
            // downloadedFolders and downloadedDocuments are read from it.
            DownloadWorkspace downloadWS = new DownloadWorkspace(Context.currentContext.User, Context.currentContext.ClientSession, Context.currentContext.Proxy, this); //this -- callback instance
            // Both worker threads get the user's preferred culture, so culture-dependent
            // formatting inside the downloads follows the user's language, not the process
            // default.
            CultureInfo culture_info = new CultureInfo(Context.currentContext.User.LanguagePreference);
            // Start the folder download in its own Thread
            Thread thrd1 = new Thread(new ParameterizedThreadStart(downloadWS.DownloadWorkspaceFolder));
            thrd1.CurrentCulture = culture_info;
            Thread thrd2 = new Thread(new ParameterizedThreadStart(downloadWS.DownloadWorkspaceDocumentsWithNotes));
            thrd2.CurrentCulture = culture_info;
            // The folder and document downloads run at the same time on the same workspace object;
            // the two Join calls below block until both have finished.
            thrd1.Start(arcWorkspace);
            //// Start the document download in its own Thread
            thrd2.Start(arcWorkspace);
            //// Wait for the Folder downlaod to complete
            thrd1.Join();
            //// Wait for the Document download to complete            
            thrd2.Join();
            // Smart folders are created after the downloads and before setFolders; the index
            // lookups below read them through TopLevelFolders.
            arcWorkspace.CreateSmartFolders();
            // A null or empty result leaves the workspace's existing folders or documents
            // unchanged.
            if (downloadedFolders != null && downloadedFolders.Length > 0)
            {
                arcWorkspace.setFolders(downloadedFolders);
            }
            if (downloadedDocuments != null && downloadedDocuments.Length > 0)
            {
                arcWorkspace.setDocuments(downloadedDocuments);
            }
            // The client id is lowercased before comparing, so any casing of "ilc-c" selects this
            // branch.
            if (ConnectionParameters.ClientId.ToLower() == "ilc-c")
            {
                // Batch details are only fetched when this is the configured workspace and a batch
                // id is set; folder filtering below runs for every workspace in this client mode.
                if (arcWorkspace.getWorkSpaceID() == ConnectionParameters.WorkspaceId && !string.IsNullOrEmpty(ConnectionParameters.BatchId))
                {
                    ilcPackageDetails = GetBatchDetails(ConnectionParameters.BatchId, arcWorkspace.getWorkSpaceID());
                    // The batch's items are attached to the first top-level folder.
                    AbstractFolder folderDetails = arcWorkspace.TopLevelFolders[0];
                    arcWorkspace.AssociateSmartFolderDocuments(folderDetails, ilcPackageDetails);
                }
                arcWorkspace.FilterFoldersForILCWorkspace();
            }
            else
            {
                // Each smart-folder type is downloaded and attached to a fixed index: recency to
                // 0, recently updated to 1, popular to 2, my documents to 3. TopLevelFolders must
                // hold at least four entries or indexing throws.
                List<string> documentsInFolder = this.DownloadSmartFolders(arcWorkspace, SmartFolderType.SmartFolder_Id_RECENCY);
                AbstractFolder folderDetails = arcWorkspace.TopLevelFolders[0];
                arcWorkspace.AssociateSmartFolderDocuments(folderDetails, documentsInFolder);
                List<string> documentsInFolder1 = this.DownloadSmartFolders(arcWorkspace, SmartFolderType.SmartFolder_Id_RECENTLY_UPDATED);
                AbstractFolder updatedFolderDetails = arcWorkspace.TopLevelFolders[1];
                arcWorkspace.AssociateSmartFolderDocuments(updatedFolderDetails, documentsInFolder1);
                List<string> documentsInFolder2 = this.DownloadSmartFolders(arcWorkspace, SmartFolderType.SmartFolder_Id_POPULAR);
                AbstractFolder popularFolderDetails = arcWorkspace.TopLevelFolders[2];
                arcWorkspace.AssociateSmartFolderDocuments(popularFolderDetails, documentsInFolder2);            
                List<string> documentsInFolder3 = this.DownloadSmartFolders(arcWorkspace, SmartFolderType.SmartFolder_Id_MY_DOCUMENTS);
                AbstractFolder myDocumentFolderDetails = arcWorkspace.TopLevelFolders[3];
                arcWorkspace.AssociateSmartFolderDocuments(myDocumentFolderDetails, documentsInFolder3);
            }
            logInfo("Communication DownloadWorkspaceWithComments - End - Time -> ");
            // downloadStates is created empty at the start and is returned as is.
            return downloadStates;
        }
        /// <summary>
        /// This method Loads the WorkSpace Setting (needed by the AbstractWorkSpace Class) for a particular WorkSpace(Factory)
        /// </summary>
        public void LoadWorkSapceSettings(AbstractWorkspace workSpace) 
        {
            logInfo("Communication Loads workspace settings - Start - Time -> ");
            // The `as` cast passes null on to getWorkspaceSetting when the workspace is not an
            // ArcWorkspace. Unlike SetWorkspaceSettings, this path neither checks nor sets
            // AreWorkspaceSettingsSet.
            this.getWorkspaceSetting(workSpace as ArcWorkspace);
            logInfo("Communication Loads workspace settings - Start - End -> ");
        }
          
        /// <summary>
        /// This method Loads the WorkSpace Setting Data (FIRMLock for Document Download) for a particular WorkSpace(Factory)
        /// </summary>
        public void LoadWorkspaceSettingsData(AbstractWorkspace workSpace)
        {
            // Fetches raw settings, nests dependent settings under their parents, and appends the
            // result to workSpace.workspaceSettingsData.
            logInfo("Communication Get Workspace Setting data - Start - Time -> ");
            RequestProperty reqProp = new RequestProperty();
            // long.Parse throws FormatException for an id that is not numeric, before any request
            // is sent.
            reqProp.WorkspaceId = long.Parse(workSpace.getWorkSpaceID());
            WorkspaceSettingsRequest workspaceSetingsRequest = new WorkspaceSettingsRequest();
            workspaceSetingsRequest.getWorkspaceSettingsRequest(reqProp);
            IndexSettingResponse workspaceSetingsResponse = m_communicator.Invoke(workspaceSetingsRequest) as IndexSettingResponse;
            if (workspaceSetingsResponse != null && workspaceSetingsResponse.m_IndexSettingResponse != null && workspaceSetingsResponse.m_IndexSettingResponse.workspaceSettings != null && workspaceSetingsResponse.m_IndexSettingResponse.workspaceSettings.Length > 0)
            {
                // Existing entries are kept, so calling this twice on the same workspace appends
                // the settings a second time.
                if (workSpace.workspaceSettingsData == null)
                {
                    workSpace.workspaceSettingsData = new List<WorkspaceSetting>();
                }
                // If CreateAllWSSettings returns null, each wiring call below returns null too and
                // nothing is appended.
                List<WorkspaceSetting> workspaceSettings = CreateAllWSSettings(workspaceSetingsResponse.m_IndexSettingResponse.workspaceSettings, workSpace);
                if (workspaceSettings != null)
                {
                    workspaceSettings.Sort(new SortByOrderNumber());
                }
                // Pdf_Protection related settings
                List<string> pdfSubScribedSettings = new List<string>();
                pdfSubScribedSettings.Add("PLUGINLESS_IRM_ENABLED");
                pdfSubScribedSettings.Add("DOC_PDF_PREVENT_PRINTSCREEN");
                pdfSubScribedSettings.Add("DOC_PDF_RESTRICT_ID_TO_PC");
                // Each WiredDependentSettings call returns the list without the children it
                // matched, so later calls only see the remaining settings; this makes the order of
                // the calls matter.
                workspaceSettings = WiredDependentSettings("DOC_PDF_PROTECTION", pdfSubScribedSettings, workspaceSettings);
                // Pdf Water marking related setting
                List<string> waterMarkSettings = new List<string>();
                waterMarkSettings.Add("DOC_WATERMARKING_TEXT_LABEL");
                // DOC_WATERMARKING_TEXT_LABEL is nested under DOC_WATERMARKING_TEXT_LABEL_LIST
                // first. That list setting is itself moved under DOC_WATERMARKING below.
                workspaceSettings = WiredDependentSettings("DOC_WATERMARKING_TEXT_LABEL_LIST", waterMarkSettings, workspaceSettings);
                List<string> colorDependeSttng = new List<string>();
                colorDependeSttng.Add("DOC_WATERMARKING_HEADFOOT");
                colorDependeSttng.Add("DOC_WATERMARKING_FOURCORNERS");
                colorDependeSttng.Add("DOC_WATERMARKING_CENTER");
                // Subscription links settings without removing them from the list, so the position
                // settings stay visible for the later DOC_WATERMARKING wiring.
                WiredSubscribedSettings("DOC_WATERMARKING_POSITIONS_ALL", colorDependeSttng, workspaceSettings);
                List<string> headFootDependtSttng = new List<string>();
                headFootDependtSttng.Add("DOC_WATERMARKING_POSITIONS_ALL");
                headFootDependtSttng.Add("DOC_WATERMARKING_FOURCORNERS");
                headFootDependtSttng.Add("DOC_WATERMARKING_CENTER");
                // The same list is reused by swapping one name each time: HEADFOOT subscribes to
                // POSITIONS_ALL, FOURCORNERS and CENTER. FOURCORNERS subscribes to POSITIONS_ALL,
                // CENTER and HEADFOOT. CENTER subscribes to POSITIONS_ALL, HEADFOOT and
                // FOURCORNERS. Each position setting is never in its own list.
                WiredSubscribedSettings("DOC_WATERMARKING_HEADFOOT", headFootDependtSttng, workspaceSettings);
                headFootDependtSttng.Add("DOC_WATERMARKING_HEADFOOT");
                headFootDependtSttng.Remove("DOC_WATERMARKING_FOURCORNERS");
                WiredSubscribedSettings("DOC_WATERMARKING_FOURCORNERS", headFootDependtSttng, workspaceSettings);
                headFootDependtSttng.Add("DOC_WATERMARKING_FOURCORNERS");
                headFootDependtSttng.Remove("DOC_WATERMARKING_CENTER");
                WiredSubscribedSettings("DOC_WATERMARKING_CENTER", headFootDependtSttng, workspaceSettings);
                List<string> dependeSttng = new List<string>();
                dependeSttng.Add("DOC_WATERMARKING_LOCKED");
                dependeSttng.Add("DOC_WATERMARKING_USERNAME");
                dependeSttng.Add("DOC_WATERMARKING_ORGANIZATION");
                dependeSttng.Add("DOC_WATERMARKING_TIMESTAMP");
                dependeSttng.Add("DOC_WATERMARKING_TEXT_LABEL_1");
                dependeSttng.Add("DOC_WATERMARKING_TEXT_LABEL_LIST");
                dependeSttng.Add("DOC_WATERMARKING_COLOR");
                dependeSttng.Add("DOC_WATERMARKING_INTENSITY");
                dependeSttng.Add("DOC_WATERMARKING_HEADFOOT");
                dependeSttng.Add("DOC_WATERMARKING_FOURCORNERS");
                dependeSttng.Add("DOC_WATERMARKING_CENTER");
                dependeSttng.Add("DOC_WATERMARKING_ALL");
                dependeSttng.Add("DOC_WATERMARKING_POSITIONS_ALL");
                dependeSttng.Add("DOC_WATERMARKING_INDEX");
                dependeSttng.Add("DOC_WATERMARKING_NAME");
                // All watermarking settings are nested under DOC_WATERMARKING here, including the
                // subscribed position settings and the text label list.
                workspaceSettings = WiredDependentSettings("DOC_WATERMARKING", dependeSttng, workspaceSettings);
                //Wiring setting for Buyer Group
                List<string> buyerGroup = new List<string>();
                buyerGroup.Add("BUYER_GROUP");
                // BUYER_GROUP goes under COLLABORATION_GROUP first; the next call then moves
                // COLLABORATION_GROUP, with its child, under WORKSPACE_GROUP.
                workspaceSettings = WiredDependentSettings("COLLABORATION_GROUP", buyerGroup, workspaceSettings);
                //Wiring setting for Workspace Group
                List<string> groupList = new List<string>();
                groupList.Add("COLLABORATION_GROUP");
                workspaceSettings = WiredDependentSettings("WORKSPACE_GROUP", groupList, workspaceSettings);
                //Wiring setting for Q&A question limit and coordinator
                List<string> q_A_Question_Limit = new List<string>();
                q_A_Question_Limit.Add("QA_QUESTION_LIMIT");
                q_A_Question_Limit.Add("QA_REVPLUS_COORDINATOR");
                workspaceSettings = WiredDependentSettings("QA_ENABLED", q_A_Question_Limit, workspaceSettings);
                //Wiring setting for Undeclared user
                List<string> undeclared_user = new List<string>();
                undeclared_user.Add("REMIND_UNDECLARED_USER_ENABLED");
                workspaceSettings = WiredDependentSettings("PUBLIC_PRIVATE_ENABLED", undeclared_user, workspaceSettings);
                if (workspaceSettings != null && workspaceSettings.Count > 0)
                {
                    workSpace.workspaceSettingsData.AddRange(workspaceSettings);
                }
                // The whole list is sorted again after appending, so earlier entries and new
                // entries are ordered together by order number.
                workSpace.workspaceSettingsData.Sort(new SortByOrderNumber());
            }
            logInfo("Communication Get Workspace Setting data - End - Time -> ");
        }      
        /// <summary>
        /// Finds the provider setting by name and registers every setting named in
        /// subscribeSettingsType with it. Unlike WiredDependentSettings, the list passed in is not
        /// changed.
        /// </summary>
        private void WiredSubscribedSettings(string providerSettingType, List<string> subscribeSettingsType, List<WorkspaceSetting> allSettings)
        {
            List<WorkspaceSetting> dependentWorkspaceSettings = new List<WorkspaceSetting>();
            WorkspaceSetting providerWorkspaceSettings = null;
            if ((allSettings != null) && (!string.IsNullOrEmpty(providerSettingType)) && (subscribeSettingsType != null))
            {
                foreach (WorkspaceSetting workspaceSetting in allSettings)
                {
                    // A setting whose name is in the subscriber list is never taken as the
                    // provider, even if it matches providerSettingType.
                    if (!subscribeSettingsType.Contains(workspaceSetting.WorkspaceSettingData.SettingName))
                    {
                        // With duplicate provider names, the last match wins.
                        if (workspaceSetting.WorkspaceSettingData.SettingName.Equals(providerSettingType))
                        {
                            providerWorkspaceSettings = workspaceSetting;
                        }
                    }
                    else
                    {
                        dependentWorkspaceSettings.Add(workspaceSetting);
                    }
                }
            }
            // Nothing is linked when the provider is absent or no subscriber was found.
            if (providerWorkspaceSettings != null && (dependentWorkspaceSettings.Count > 0))
            {
                foreach (WorkspaceSetting workspaceSetting in dependentWorkspaceSettings)
                {
                    providerWorkspaceSettings.SetSubcribedSettings(workspaceSetting);
                }
            }
        }
        /// <summary>
        /// Removes the parent child settings from all settings & returns one list with only parent setting
        /// </summary>
        private List<WorkspaceSetting> WiredDependentSettings(string parentSettingType, List<string> dependentSettingsType, List<WorkspaceSetting> allSettings)
        {
            // worspaceSettings collects everything except the children and is the list returned;
            // parentSeetingValues collects the matched children.
            List<WorkspaceSetting> worspaceSettings = new List<WorkspaceSetting>();
            List<WorkspaceSetting> parentSeetingValues = new List<WorkspaceSetting>();
            WorkspaceSetting parentWorkspaceSettings = null;
            if ((allSettings != null) && (!string.IsNullOrEmpty(parentSettingType)) && (dependentSettingsType != null))
            {
                foreach (WorkspaceSetting workspaceSetting in allSettings)
                {
                    if (!dependentSettingsType.Contains(workspaceSetting.WorkspaceSettingData.SettingName))
                    {
                        worspaceSettings.Add(workspaceSetting);
                        // With duplicate parent names, the last match receives all the children.
                        if (workspaceSetting.WorkspaceSettingData.SettingName.Equals(parentSettingType))
                        {
                            parentWorkspaceSettings = workspaceSetting;
                        }
                    }
                    else
                    {
                        parentSeetingValues.Add(workspaceSetting);
                    }
                }
                // If no parent is found, the children are still missing from the returned list and
                // are attached to nothing.
                if (parentWorkspaceSettings != null && (parentSeetingValues.Count > 0))
                {
                    foreach (WorkspaceSetting workspaceSetting in parentSeetingValues)
                    {
                        // A list parent holds a preset rather than "T"; it only disables the
                        // children when it is disabled itself.
                        if (parentWorkspaceSettings.WorkspaceSettingData.SettingType.Equals(PropertyType.SingleSelection))
                        {
                            // For a single-selection parent, e.g. parent Enable false, each child
                            // becomes disabled. With parent Enable true, a child keeps its own
                            // value.
                            workspaceSetting.WorkspaceSettingData.Enable &= parentWorkspaceSettings.WorkspaceSettingData.Enable;
                        }
                        else if (parentWorkspaceSettings.WorkspaceSettingData.SettingValue != "T")
                        {
                            // For any other parent type, a value other than exactly "T" disables
                            // every child, e.g. "F" or null. With "T", the children keep their own
                            // Enable.
                            workspaceSetting.WorkspaceSettingData.Enable = false;
                        }
                        parentWorkspaceSettings.SetDependentSettings(workspaceSetting);
                    }
                }
            }
            // When every setting matched as a child, the filtered list is empty and allSettings is
            // returned unchanged. A null allSettings returns null.
            if ((worspaceSettings != null) && (worspaceSettings.Count > 0))
            {
                return worspaceSettings;
            }
            return allSettings;
        }
        #endregion
    }
}
