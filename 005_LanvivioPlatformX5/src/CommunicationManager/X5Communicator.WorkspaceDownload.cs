using System;
using System.Collections.Generic;
using System.Threading;
using Lanvivio.Platform.X5.PlatformX5WebProxies.FolderService;
using Lanvivio.Platform.X5.PlatformX5WebProxies.CommentService;
using Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService;
using Session = Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilContext;
using Workspace = Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService.ilContext;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.X5.ObjectImpl;
using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
using Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService;
using Lanvivio.Platform.X5.Utils;

using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    public partial class X5Communicator : ICommunicator
    {
        #region Workspace

        /// <summary>
        /// Looks up a template's view data and copies its collaboration mode, Q&amp;A, full-text
        /// search and, when present, the info-based settings onto template.TemplateSettings.
        /// Nothing changes when WorkspaceTemplateId is null or empty or when the service returns no
        /// data.
        /// </summary>
        public void getTemplateDetails(Lanvivio.Platform.ObjectImpl.WorkspaceTemplate template)
        {
            Context context = Context.currentContext;
            Session session = new Session();
            session.globalSessionID = context.ClientSession.getGlobalSessionID();
            session.sessionID = context.ClientSession.getSessionID();
            // The IAM access token is preferred, and the older IAM token is used only when the
            // access token is null or empty. Every method here chooses authToken by the same rule.
            session.authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken();
            session.connectSid = context.ClientSession.getConnectSid();

            FiveXCommunicator impl = new FiveXCommunicator(session);
            X5Session xSession = new X5Session(session);
            // The IAM token pair is pushed onto the X5Session only when an access token exists, so
            // sessions authenticated with the older token carry that token in authToken alone.
            if (!string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()))
            {
                xSession.SetIAMTokens(context.ClientSession.getIAMAccessToken(), context.ClientSession.getIAMRefreshToken());
            }

            Workspace ILContext = new Workspace();
            // Only sessionID is copied into the workspace-service context here, whereas
            // getWorkspaceDataForView copies all five session fields.
            ILContext.sessionID = xSession.getILContext().sessionID;

            if (!string.IsNullOrEmpty(template.WorkspaceTemplateId))
            {
                // The template URI is the fixed prefix plus the id; for example, id "42" gives
                // "urn:Lanvivio:TEMPLATE.42".
                string templateUri = "urn:Lanvivio:TEMPLATE." + template.WorkspaceTemplateId;
                apiWorkspaceData data = impl.getWorkspaceDataForView(ILContext, templateUri);
                if (data != null)
                {
                    // The buyer and collaboration group flags are kept mutually exclusive:
                    // COLLABORATION turns on only the collaboration group, BUYER turns on only the
                    // buyer group, and NONE clears both. Any other value, including null, matches
                    // no case and leaves both flags unchanged.
                    switch (data.collaborationTypeEnabled)
                    {
                        case "COLLABORATION":
                            {
                                template.TemplateSettings.BuyerGroupEnabled = false;
                                template.TemplateSettings.CollaborationGroupEnabled = true;
                                break;
                            }
                        case "BUYER":
                            {
                                template.TemplateSettings.CollaborationGroupEnabled = false;
                                template.TemplateSettings.BuyerGroupEnabled = true;
                                break;
                            }
                        case "NONE":
                            {
                                template.TemplateSettings.CollaborationGroupEnabled = false;
                                template.TemplateSettings.BuyerGroupEnabled = false;
                                break;
                            }
                    }
                    template.TemplateSettings.QAEnabled = data.qnAEnabled;
                    template.TemplateSettings.FullTextSearchEnabled = data.fullTextSearchEnabled;
                    // The four flags are looked up by setting name in the info collection through
                    // GetWorkspaceSettingValue. When info is null they keep whatever values the
                    // template already held.
                    if (data.info != null)
                    {
                        template.TemplateSettings.FolderPermissioningEnabled = GetWorkspaceSettingValue(data.info, "folderLevelpermissioningEnabled");
                        template.TemplateSettings.CustomFieldEnabled = GetWorkspaceSettingValue(data.info, "customFieldsEnabled");
                        template.TemplateSettings.DocumentOwnershipEnabled = GetWorkspaceSettingValue(data.info, "documentOwnershipEnabled");
                        template.TemplateSettings.NamingRuleEnabled = GetWorkspaceSettingValue(data.info, "namingConventionsEnabled");
                    }
                }
            }
        }

        /// <summary>
        /// Fills a workspace from its view data: the collaboration flags, the template id, the
        /// phase, and a list of WorkspaceData entries that describe each displayed property with
        /// its type, length limit and whether it is read-only. When the service returns null, the
        /// workspace is left untouched.
        /// </summary>
        public void getWorkspaceData(AbstractWorkspace workspace)
        {
            Context context = Context.currentContext;
            Session session = new Session();
            session.globalSessionID = context.ClientSession.getGlobalSessionID();
            session.sessionID = context.ClientSession.getSessionID();

            session.authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken();
            session.connectSid = context.ClientSession.getConnectSid();

            FiveXCommunicator impl = new FiveXCommunicator(session);
            X5Session xSession = new X5Session(session);
            if (!string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()))
            {
                xSession.SetIAMTokens(context.ClientSession.getIAMAccessToken(), context.ClientSession.getIAMRefreshToken());
            }

            Workspace ILContext = new Workspace();
            ILContext.sessionID = xSession.getILContext().sessionID;

            apiWorkspaceData wsPartialData = impl.getWorkspaceDataForView(ILContext, workspace.ILuri);
            if (wsPartialData != null)
            {
                switch (wsPartialData.collaborationTypeEnabled)
                {
                    case "COLLABORATION":
                        {
                            workspace.BuyerGroupEnabled = false;
                            workspace.CollaborationGroupEnabled = true;
                            break;
                        }
                    case "BUYER":
                        {
                            workspace.CollaborationGroupEnabled = false;
                            workspace.BuyerGroupEnabled = true;
                            break;
                        }
                    case "NONE":
                        {
                            workspace.CollaborationGroupEnabled = false;
                            workspace.BuyerGroupEnabled = false;
                            break;
                        }
                }
                // The template id is the text after the last '.' of parentTemplateURI; for
                // example, "urn:Lanvivio:TEMPLATE.42" yields "42". If the URI contains no '.',
                // LastIndexOf returns -1 and the whole URI is kept. parentTemplateURI must be
                // non-null at this point.
                workspace.WorkspaceTemplateId = wsPartialData.parentTemplateURI.Substring(wsPartialData.parentTemplateURI.LastIndexOf('.') + 1);
                // The clone template id starts out equal to the template the workspace came from.
                workspace.CloneWorkspaceTemplateId = workspace.WorkspaceTemplateId;
                workspace.PhaseName = wsPartialData.phaseName;

                // Entries are appended to any list that already exists, so each call adds another
                // full set of property entries.
                if (workspace.workspaceDatas == null)
                {
                    workspace.workspaceDatas = new List<WorkspaceData>();
                }

                // Each entry stores the server value both as PropertyValue and as
                // PropertyOriginalValue, which keeps the fetched value beside any later edit.
                // MaxLength is held as text, here 100 characters.
                WorkspaceData name = new WorkspaceData();
                name.PropertyName = "WorkspaceName";
                name.PropertyValue = wsPartialData.name;
                name.PropertyOriginalValue = wsPartialData.name;
                name.IsReadOnly = false;
                name.MaxLength = "100";
                name.PropertyType = PropertyType.FreeText;
                workspace.workspaceDatas.Add(name);

                WorkspaceData description = new WorkspaceData();
                description.PropertyName = "WorkSpaceDescription";
                description.PropertyValue = wsPartialData.description;
                description.PropertyOriginalValue = wsPartialData.description;
                description.IsReadOnly = false;
                description.MaxLength = "500";
                description.PropertyType = PropertyType.MultiLineText;
                workspace.workspaceDatas.Add(description);

                WorkspaceData phase = new WorkspaceData();
                phase.PropertyName = "WorkSpacePhase";
                phase.PropertyValue = wsPartialData.phaseName;
                phase.PropertyOriginalValue = wsPartialData.phaseName;
                phase.IsReadOnly = false;
                phase.PropertyType = PropertyType.SingleSelection;
                // The phase selector offers three fixed options, hold, preparation and open. The
                // server's phaseName is stored as the value whether or not it is one of them.
                phase.OptionValues = new String[3];
                phase.OptionValues[0] = "hold";
                phase.OptionValues[1] = "preparation";
                phase.OptionValues[2] = "open";
                workspace.workspaceDatas.Add(phase);

                WorkspaceData host = new WorkspaceData();
                host.PropertyName = "WorkSpaceHost";
                host.PropertyValue = wsPartialData.host;
                host.PropertyOriginalValue = wsPartialData.host;
                host.IsReadOnly = false;
                host.PropertyType = PropertyType.FreeText;
                workspace.workspaceDatas.Add(host);

                // The workspace number comes from the local workspace's getWorkSpaceID rather than
                // from the service data, and it is read-only. Name, description, phase and host
                // are the editable entries.
                WorkspaceData number = new WorkspaceData();
                number.PropertyName = "WorkSpaceNumber";
                number.PropertyValue = workspace.getWorkSpaceID();
                number.PropertyOriginalValue = workspace.getWorkSpaceID();
                number.IsReadOnly = true;
                number.PropertyType = PropertyType.FreeText;
                workspace.workspaceDatas.Add(number);

                // The contract, organization, business unit and template entries hold the raw URIs
                // returned by the service and are all read-only.
                WorkspaceData contractNumber = new WorkspaceData();
                contractNumber.PropertyName = "WorkSpaceContractNumber";
                contractNumber.PropertyValue = wsPartialData.contractURI;
                contractNumber.PropertyOriginalValue = wsPartialData.contractURI;
                contractNumber.IsReadOnly = true;
                contractNumber.PropertyType = PropertyType.FreeText;
                workspace.workspaceDatas.Add(contractNumber);

                WorkspaceData Org = new WorkspaceData();
                Org.PropertyName = "WorkSpaceOrg";
                Org.PropertyValue = wsPartialData.organizationURI;
                Org.PropertyOriginalValue = wsPartialData.organizationURI;
                Org.IsReadOnly = true;
                Org.PropertyType = PropertyType.FreeText;
                workspace.workspaceDatas.Add(Org);

                WorkspaceData BG = new WorkspaceData();
                BG.PropertyName = "WorkSpaceBG";
                BG.PropertyValue = wsPartialData.businessUnitURI;
                BG.PropertyOriginalValue = wsPartialData.businessUnitURI;
                BG.IsReadOnly = true;
                BG.PropertyType = PropertyType.FreeText;
                workspace.workspaceDatas.Add(BG);

                WorkspaceData template = new WorkspaceData();
                template.PropertyName = "WorkSpaceTemplate";
                template.PropertyValue = wsPartialData.parentTemplateURI;
                template.PropertyOriginalValue = wsPartialData.parentTemplateURI;
                template.IsReadOnly = true;
                template.PropertyType = PropertyType.FreeText;
                workspace.workspaceDatas.Add(template);

                // The CUSIP entry is added only when industry code data exists, its name contains
                // "CUSIP" (an ordinal, case-sensitive match), and the workspace has
                // IsCusipEnabled. When added it is editable, with a 50-character limit.
                if ((wsPartialData.industryCodeData != null) && ((!string.IsNullOrEmpty(wsPartialData.industryCodeData.name)) && wsPartialData.industryCodeData.name.Contains("CUSIP")
                    && workspace.IsCusipEnabled))
                {
                    WorkspaceData cusip = new WorkspaceData();
                    cusip.PropertyName = "CUSIP";
                    cusip.PropertyValue = wsPartialData.industryCodeValue;
                    cusip.PropertyOriginalValue = wsPartialData.industryCodeValue;
                    cusip.IsReadOnly = false;
                    cusip.MaxLength = "50";
                    cusip.PropertyType = PropertyType.FreeText;
                    workspace.workspaceDatas.Add(cusip);
                }

                // EffectiveDateEnabled comes from the data object itself, but it is assigned only
                // inside this check, so with a null info both settings keep their previous values.
                if (wsPartialData.info != null)
                {
                    workspace.WorkspaceSettings.RemoveUserAlertEnabled = GetWorkspaceSettingValue(wsPartialData.info, "removeUserAlertEnabled");

                    workspace.WorkspaceSettings.EffectiveDateEnabled = wsPartialData.effectiveDateEnabled;
                }
            }
        }

        /// <summary>
        /// Builds the current user's session and refreshes only the workspace's public settings.
        /// Unlike SetWorkspaceSettings, it does not touch the organizer limit or
        /// AreWorkspaceSettingsSet and does not check for bulk download.
        /// </summary>
        internal void PopulateWorkspacePublicDataForView(X5Workspace workspace)
        {
            Context context = Context.currentContext;
            Session session = new Session();
            session.globalSessionID = context.ClientSession.getGlobalSessionID();
            session.sessionID = context.ClientSession.getSessionID();

            session.authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken();
            session.connectSid = context.ClientSession.getConnectSid();

            FiveXCommunicator impl = new FiveXCommunicator(session);
            X5Session xSession = new X5Session(session);
            if (!string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()))
            {
                xSession.SetIAMTokens(context.ClientSession.getIAMAccessToken(), context.ClientSession.getIAMRefreshToken());
            }

            getWorkspaceDataForView(workspace, impl, xSession);
        }

        /// <summary>
        /// Copies all five IL context fields (sessionID, globalSessionID, authToken, connectSid and
        /// gwSessionId) from the X5Session into the workspace-service context before asking for the
        /// public data.
        /// </summary>
        private void getWorkspaceDataForView(X5Workspace workspace, FiveXCommunicator impl, X5Session session)
        {
            Workspace workspaceILContext = new Workspace();
            workspaceILContext.sessionID = session.getILContext().sessionID;
            workspaceILContext.globalSessionID = session.getILContext().globalSessionID;
            workspaceILContext.authToken = session.getILContext().authToken;
            workspaceILContext.connectSid = session.getILContext().connectSid;
            workspaceILContext.gwSessionId = session.getILContext().gwSessionId;

            // A null result changes nothing. Otherwise all six values are overwritten, including
            // PhaseName, which replaces any phase set earlier by getWorkspaceData.
            apiWorkspacePublicData publicData = impl.getWorkspacePublicDataForView(workspaceILContext, workspace.ILuri);
            if (publicData != null)
            {
                workspace.BulkDownloadEnabled = publicData.bulkDownloadEnabled;
                workspace.IsDRMEnabled = publicData.DRMEnabled;
                workspace.EffectiveDateEnabled = publicData.effectiveDateEnabled;
                workspace.PublicPrivateEnabled = publicData.publicPrivateEnabled;
                workspace.HasAllParticipantPermissionDisabled = publicData.disableAllParticipantsPermissioning;
                workspace.PhaseName = publicData.phaseName;
            }
        }

        #region Organizer Bulk

        /// <summary>
        /// Lets the server's organizer limit for the workspace override the configured value, but
        /// only when that limit is non-zero; a zero keeps the configured limit. The long is
        /// converted to int through its text, so 500 becomes 500, while a value outside the Int32
        /// range throws OverflowException.
        /// </summary>
        private void setOrganizerLimit(string workspaceUri, FiveXCommunicator impl)
        {
            long orgLimit = 0;
            orgLimit = impl.getOrganizerLimit(workspaceUri);
            if (orgLimit != 0)
            {
                OrganizerBulkLimit = Int32.Parse(orgLimit.ToString());
            }
        }

        #endregion Organizer Bulk End
        /// <summary>
        /// Set the Workspace Settings and the workspace Related Data Values
        /// </summary>
        /// <param name="workspace">Workspace Object to be populated</param>
        public void SetWorkspaceSettings(AbstractWorkspace workspace)
        {
            // The flag makes repeat calls return at once without any service call. It is set
            // before the bulk-download check below, so a workspace without bulk download throws on
            // the first call and returns quietly on later ones.
            if (workspace.AreWorkspaceSettingsSet)
                return;

            //Initializing the Session
            Context context = Context.currentContext;
            Session session = new Session();
            session.globalSessionID = context.ClientSession.getGlobalSessionID();
            session.sessionID = context.ClientSession.getSessionID();
            session.authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken();
            session.connectSid = context.ClientSession.getConnectSid();
            FiveXCommunicator impl = new FiveXCommunicator(session);
            X5Session xSession = new X5Session(session);

            //IAM Changes
            if (!string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()))
            {
                xSession.SetIAMTokens(context.ClientSession.getIAMAccessToken(), context.ClientSession.getIAMRefreshToken());
            }

            // The cast requires an X5Workspace; any other AbstractWorkspace type throws
            // InvalidCastException.
            X5Workspace ws = ((X5Workspace)workspace);

            #region Organizer

            // The configured limit is applied first and must parse as an int, then
            // setOrganizerLimit may replace it with the server's non-zero limit.
            OrganizerBulkLimit = Int32.Parse(BusinessConfiguration.GetConfigurationValue(ORGANIZERBULKCALLLIMIT));
            setOrganizerLimit(ws.ILuri, impl);

            #endregion Organizer End

            // This call supplies BulkDownloadEnabled, which the check below depends on.
            getWorkspaceDataForView(ws, impl, xSession);

            workspace.AreWorkspaceSettingsSet = true;

            // Without bulk download permission, the workspace is marked as loaded and a
            // DownloadWizardException carrying error code IL_1_50_1 is thrown to the caller.
            if (!ws.BulkDownloadEnabled)
            {
                ws.SetIsLoaded(true);
                DownloadWizardException exception = new DownloadWizardException("This workspace does not have Bulk Download Permissions.");
                exception.ErrorCode = "IL_1_50_1";
                throw exception;
            }
        }

        #endregion Workspace

        /// <summary>
        /// This method called to get the Last Login Date
        /// </summary>
        /// <returns>Last Login Date</returns>
        public DateTime GetLastLoginDate()
        {
            // Builds the session inline with the same token rule as the other methods but without
            // an X5Session, so no IAM refresh token is set, and returns the date that
            // FiveXCommunicator reports.
            Context context = Context.currentContext;
            FiveXCommunicator impl = new FiveXCommunicator(new Session() { globalSessionID = context.ClientSession.getGlobalSessionID(), sessionID = context.ClientSession.getSessionID(), authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(), connectSid = context.ClientSession.getConnectSid() });
            return impl.GetLastLoginDate();
        }

        /// <summary>
        /// Performs the same threaded download of folders, publications and comments as
        /// DownloadWorkspaceWithComments and returns that method's list.
        /// </summary>
        public List<ServerReport> DownloadWorkspaceByDate(AbstractWorkspace workspace, DateTime retrievalDate)
        {
            return DownloadWorkspaceWithComments(workspace);
        }

        /// <summary>
        /// Downloads a workspace's folders, publications and comments in parallel, loads the smart
        /// folders, then attaches all results to the workspace. The shared result fields are
        /// cleared first, so values from an earlier download cannot be handed to this workspace.
        /// </summary>
        public List<ServerReport> DownloadWorkspaceWithComments(AbstractWorkspace workspace)
        {
            List<ServerReport> reportList = new List<ServerReport>();

            Context context = Context.currentContext;

            FiveXCommunicator impl = new FiveXCommunicator(new Session()
            {
                globalSessionID = context.ClientSession.getGlobalSessionID(),
                sessionID = context.ClientSession.getSessionID(),
                authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                connectSid = context.ClientSession.getConnectSid()
            });

            X5Workspace ws = ((X5Workspace)workspace);
            // The smart folders are created before any download. At least three top-level folders
            // must exist afterwards, because indexes 0, 1 and 2 are used below.
            ws.CreateSmartFolders();

            // Fresh lists are created on each call, so smart-folder ids from a previous download
            // do not carry over into AssociateSmartFolderDocuments.
            newSinceLastLoginSF = new List<string>();
            newSinceLastWeekSF = new List<string>();
            newSinceLastMonthSF = new List<string>();

            publications = null;
            folders = null;
            comments = null;

            // The current user, client session and proxy are read here on the calling thread and
            // passed in, along with this communicator and the FiveXCommunicator.
            DownloadWorkspace dwnldWs = new DownloadWorkspace(Context.currentContext.User, Context.currentContext.ClientSession, Context.currentContext.Proxy, this, impl);

            // The three downloads run concurrently against the same workspace. All three are
            // joined before the shared results are read, so no result is used while a thread may
            // still be writing it.
            Thread fThread = new Thread(new ParameterizedThreadStart(dwnldWs.DownloadWorkspaceFolders));
            Thread pThread = new Thread(new ParameterizedThreadStart(dwnldWs.DownloadWorkspacePubs));
            Thread cThread = new Thread(new ParameterizedThreadStart(dwnldWs.DownloadWorkspaceComments));
            fThread.Start(ws);
            pThread.Start(ws);
            cThread.Start(ws);
            fThread.Join();
            pThread.Join();
            cThread.Join();
            // The helper's threadException is checked only after every thread has finished. If it
            // is set, it is rethrown here and none of the results below are applied to the
            // workspace.
            if (dwnldWs.threadException != null)
                throw dwnldWs.threadException;

            // The smart folders are loaded after the threads finish and before the results are set
            // on the workspace.
            downloadSmartFolders(ws);

            // Folders are set first, then publications, then comments. Any field the helpers left
            // unset is passed on as null because of the reset above.
            ws.setFolders(folders);
            ws.setPublications(publications);
            ws.SetComments(comments);

            // Index 0 is paired with newSinceLastLoginSF, index 1 with newSinceLastWeekSF and
            // index 2 with newSinceLastMonthSF.
            ws.AssociateSmartFolderDocuments(ws.TopLevelFolders[0], newSinceLastLoginSF);

            ws.AssociateSmartFolderDocuments(ws.TopLevelFolders[1], newSinceLastWeekSF);

            ws.AssociateSmartFolderDocuments(ws.TopLevelFolders[2], newSinceLastMonthSF);

            ServerReport report = new ServerReport();

            // No report is added to the list, so callers receive an empty list.
            return reportList;
        }

        /// <summary>
        /// This method is responsible for call the folder and publication services for the workspace
        /// to recover the information of them and create the tree structure
        /// </summary>
        /// <param name="workspace">Workspace object to be recovered</param>
        public List<ServerReport> downloadWorkspace(AbstractWorkspace workspace)
        {
            // Sequential download that clears the shared fields and ServerObjectList, applies the
            // organizer limit, refreshes the public data, then loads folders and publications on
            // the calling thread. Comments are not fetched, and neither AreWorkspaceSettingsSet
            // nor bulk-download permission is checked.
            publications = null;
            folders = null;
            comments = null;
            // Clearing ServerObjectList means the id lookup is rebuilt only from objects
            // registered during this download.
            workspace.ServerObjectList.Clear();
            List<ServerReport> reportList = new List<ServerReport>();

            // Getting userSession
            Context context = Context.currentContext;
            Session session = new Session();
            session.globalSessionID = context.ClientSession.getGlobalSessionID();
            session.sessionID = context.ClientSession.getSessionID();

            //IAM Changes
            session.authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken();
            session.connectSid = context.ClientSession.getConnectSid();

            FiveXCommunicator impl = new FiveXCommunicator(session);
            X5Session xSession = new X5Session(session);

            //IAM Changes
            if (!string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()))
            {
                xSession.SetIAMTokens(context.ClientSession.getIAMAccessToken(), context.ClientSession.getIAMRefreshToken());
            }

            X5Workspace ws = ((X5Workspace)workspace);

            #region Organizer

            // Same limit rule as in SetWorkspaceSettings: the configured value first, then any
            // non-zero server limit.
            OrganizerBulkLimit = Int32.Parse(BusinessConfiguration.GetConfigurationValue(ORGANIZERBULKCALLLIMIT));
            setOrganizerLimit(ws.ILuri, impl);

            #endregion Organizer End

            getWorkspaceDataForView(ws, impl, xSession);

            // Getting the workspace folders tree structure
            downloadFolders(ws, impl);

            // Getting the workspace publications
            downloadPublications(ws, impl);

            // When the folder service returns null, folders stays null from the reset above and is
            // passed to setFolders as null.
            ws.setFolders(folders);
            ws.setPublications(publications);

            return null;
        }

        /// <summary>
        /// this method is called to download the all documents
        /// </summary>
        /// <param name="workspace">Localized Workspace Object</param>
        /// <returns>Server Report</returns>
        public ServerReport DownloadOnlyDocuments(AbstractWorkspace workspace)
        {
            // Returns a new, empty ServerReport without calling any service.
            return new ServerReport();
        }

        /// <summary>
        /// This method is called to download the Folder Tree For the given workspace
        /// </summary>
        /// <param name="workspace">Localized Workspace Object</param>
        /// <returns>Server Report</returns>
        public ServerReport DownloadOnlyFolders(AbstractWorkspace workspace)
        {
            // Folders are loaded by running the whole of downloadWorkspace, which also loads
            // publications and refreshes the public data.
            ServerReport report = new ServerReport();
            downloadWorkspace(workspace);
            return null;
        }

        public ServerReport DownloadOnlyDocumentsBySmartFilters(AbstractWorkspace workspace,
            List<string> workspaceFolderIds)
        {
            // Runs downloadWorkspace for the entire workspace.
            ServerReport report = new ServerReport();
            downloadWorkspace(workspace);
            return null;
        }

        /// <summary>
        /// This method is called to set the Documents
        /// </summary>
        /// <param name="workspace">Workspace Object for which documents are Set</param>
        /// <param name="documents">Documents to be Set</param>
        /// <returns>Server Report</returns>
        public ServerReport SetDocuments(AbstractWorkspace workspace, List<ContentObject> documents)
        {
            // Returns a new ServerReport without calling any service.
            return new ServerReport();
        }

        #region Folder
        /// <summary>
        /// Unlike downloadFolders, keeps every folder entry the server returns, so the array is
        /// exactly as long as the result. It also zeroes a folder's sort order under some parents
        /// and marks that folder as updated.
        /// </summary>
        private void downloadFoldersWithNoFolder(X5Workspace workspace, FiveXCommunicator impl)
        {
            X5Workspace wsp = ((X5Workspace)workspace);
            apiFolderPartial[] partialFolders = impl.getFolderFromWorkspace(wsp.ILuri);
            if (partialFolders != null)
            {
                folders = new X5Folder[partialFolders.Length];
                int i = 0;
                bool containsIndexOnFolder = false;
                foreach (apiFolderPartial partialFolder in partialFolders)
                {
                    X5Folder folder = new X5Folder(workspace);

                    folder.ILname = partialFolder.name;
                    // OriginalIndex and OriginalName are captured right after ILname is assigned.
                    // When IndexExtractor finds an index in the raw server name, SetIndex
                    // reapplies the indexer's current index and the workspace's index is later
                    // frozen.
                    folder.Indexer.OriginalIndex = folder.Indexer.Index;
                    folder.OriginalName = folder.Name;
                    if (checkIndexNumber(partialFolder.name))
                    {
                        folder.Indexer.SetIndex(folder.Indexer.Index);
                        containsIndexOnFolder = true;
                    }

                    folder.CurrentID = partialFolder.URI;
                    folder.ParentID = partialFolder.parentFolderURI;
                    folder.ILsortOrder = partialFolder.sortOrder;

                    long sortOrderId = 0;
                    // The text after the last "." of ParentID is parsed as a long, and a failed
                    // parse leaves 0. For example, parent "x.123" with sort order 5 becomes sort
                    // order 0 with status Updated, while parent "x.abc" or a sort order of 0
                    // leaves the folder unchanged. ParentID must be non-null.
                    long.TryParse(folder.ParentID.Substring(folder.ParentID.LastIndexOf(".") + 1), out sortOrderId);
                    if (folder.ILsortOrder != 0 && sortOrderId != 0)
                    {
                        folder.ILsortOrder = 0;
                        folder.setStatus(ChangeStatus.Updated);
                    }

                    // The id is the text after the last "."; for example, "a.b.77" gives "77".
                    // Only the first object with a given id is registered, while later duplicates
                    // still go into the folders array. Folders and comments share the same key
                    // space.
                    String folderId = folder.CurrentID.Substring(folder.CurrentID.LastIndexOf(".") + 1);

                    if (!workspace.ServerObjectList.ContainsKey(folderId))
                    {
                        workspace.ServerObjectList.Add(folderId, folder);
                    }

                    folders[i++] = folder;
                }
                // FreezeIndex receives true when at least one folder name carried an index.
                workspace.FreezeIndex(containsIndexOnFolder);
            }
        }

        /// <summary>
        /// This method request the folders for the give workspace using the services
        /// </summary>
        /// <param name="workspace">Workspace which contains the folders</param>
        /// <param name="impl">FiveXCommunicator to use the services</param>
        private void downloadFolders(X5Workspace workspace, FiveXCommunicator impl)
        {
            X5Workspace wsp = ((X5Workspace)workspace);
            apiFolderPartial[] partialFolders = impl.getFolderFromWorkspace(wsp.ILuri);
            if (partialFolders != null)
            {
                // A non-null result must have at least one entry, because entry 0 is read here.
                // The array is one slot shorter only when the first entry is named "[no folder]"
                // or has sort order -1. For example, ["[no folder]", A, B] gives an array of 2
                // filled by A and B. Skipped entries elsewhere leave null slots at the end.
                if (partialFolders[0].name != "[no folder]" && partialFolders[0].sortOrder != -1)
                {
                    folders = new X5Folder[partialFolders.Length];
                }
                else
                {
                    folders = new X5Folder[partialFolders.Length - 1];
                }
                int i = 0;
                bool containsIndexOnFolder = false;
                foreach (apiFolderPartial partialFolder in partialFolders)
                {
                    // Entries named "[no folder]" or with sort order -1 are left out entirely:
                    // they are not registered in ServerObjectList and not counted for the index
                    // freeze.
                    if (partialFolder.name != "[no folder]" && partialFolder.sortOrder != -1)
                    {
                        X5Folder folder = new X5Folder(workspace);

                        folder.ILname = partialFolder.name;
                        folder.Indexer.OriginalIndex = folder.Indexer.Index;
                        folder.OriginalName = folder.Name;
                        if (checkIndexNumber(partialFolder.name))
                        {
                            folder.Indexer.SetIndex(folder.Indexer.Index);
                            containsIndexOnFolder = true;
                        }

                        folder.CurrentID = partialFolder.URI;
                        folder.ParentID = partialFolder.parentFolderURI;
                        folder.ILsortOrder = partialFolder.sortOrder;

                        String folderId = folder.CurrentID.Substring(folder.CurrentID.LastIndexOf(".") + 1);

                        if (!workspace.ServerObjectList.ContainsKey(folderId))
                        {
                            workspace.ServerObjectList.Add(folderId, folder);
                        }

                        folders[i++] = folder;
                    }
                }
                workspace.FreezeIndex(containsIndexOnFolder);
            }
        }

        /// <summary>
        /// This method uses the folder name to check if it fits the name pattern or not
        /// </summary>
        /// <param name="stringName">String name to check for the pattern</param>
        /// <returns>True if the name fits the pattern, false otherwise</returns>
        private bool checkIndexNumber(String stringName)
        {
            // A name counts as indexed when IndexExtractor.parse returns a non-null, non-empty
            // first element.
            String[] index = IndexExtractor.parse(stringName);
            if (index[0] != null && index[0] != "")
            {
                return true;
            }
            return false;
        }
        #endregion Folder


        #region Comment
        /// <summary>
        /// This method request the Comments for the given workspace using the services
        /// </summary>
        /// <param name="workspace">Workspace which contains the comments</param>
        /// <param name="impl">FiveXCommunicator to use the services</param>
        private void downloadComments(X5Workspace workspace, FiveXCommunicator impl)
        {
            // Builds an X5Comment for each comment the service returns and downloads its
            // attachments. When the service returns null, comments stays as it was.
            X5Workspace wsp = ((X5Workspace)workspace);

            apiCommentData[] partialComments = impl.getCommentsWithAttachments(wsp.ILuri);
            if (partialComments != null)
            {
                comments = new X5Comment[partialComments.Length];
                int i = 0;
                foreach (apiCommentData partialComment in partialComments)
                {
                    X5Comment comment = new X5Comment(wsp);
                    // The comment's parent is the folder URI from the service, which links the
                    // comment to a folder.
                    comment.ParentID = partialComment.folderURI;
                    comment.Name = partialComment.title;
                    comment.OriginalName = partialComment.title;
                    comment.PrivateContent = partialComment.privateContent;
                    comment.CurrentID = partialComment.URI;

                    // The key is the text after the last "." of the comment URI. It shares
                    // ServerObjectList with the folders, so a comment whose suffix matches an
                    // already registered id is not added to the lookup.
                    string folderId = comment.CurrentID.Substring(comment.CurrentID.LastIndexOf(".") + 1);

                    if (!workspace.ServerObjectList.ContainsKey(folderId))
                    {
                        workspace.ServerObjectList.Add(folderId, comment);
                    }

                    // Attachments are fetched for each comment before the comment is stored. An
                    // exception here stops the loop, leaving later slots of comments empty.
                    downloadAttachments(wsp, comment, partialComment);

                    comments[i++] = comment;
                }
            }
        }
        #endregion Comment


    }
}
