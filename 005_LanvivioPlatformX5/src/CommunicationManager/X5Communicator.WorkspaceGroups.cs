/*
 * Implements the workspace-group, document download, workspace-agreement, public/private view
 * preference and alert-sending parts of ICommunicator against the X5 web services. Most methods
 * build a fresh FiveXCommunicator from the current Context's client session and delegate one call
 * to it. They then map the proxy result into platform types such as ServerReport,
 * X5WorkspaceUserGroup, WorkspaceAgreementData or PublicPrivateContent. Nothing is cached between
 * calls; the only shared state is what Context.currentContext exposes. Downloads flow from
 * DownloadDocument or DownloadDocumentForView through the entry-based CoreDownloadDocument to the
 * id-based overload, which wraps the service call in a user refresh session.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.SyncManager;
using PlatformX5WebProxies = Lanvivio.Platform.X5.PlatformX5WebProxies;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    #region Class Definition
    public partial class X5Communicator : ICommunicator
    {
       
        #region X5Communicator ICommunicator Members

        /// <summary>
        /// Creates a group on the server and returns a new X5WorkspaceUserGroup bound to the same
        /// workspace as the input, filled from the server's reply rather than from the input
        /// object.
        /// </summary>
        public Lanvivio.Common.BusinessObject.Interface.IWorkspaceUserGroup CreateWorkspaceGroup(Platform.ObjectImpl.AbstractUserGroup absCreateGroup)
        {
            // The client session on the current context supplies every credential field of the
            // service context, so a call made with no current context cannot reach the server.
            Context context = Context.currentContext;
            // The auth token prefers the IAM access token and falls back to the plain IAM token
            // only when the access token is null or empty; this same construction is repeated in
            // each method of this class.
            FiveXCommunicator objFiveXCommunicator =
               new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext
               {
                   globalSessionID = context.ClientSession.getGlobalSessionID(),
                   sessionID = context.ClientSession.getSessionID(),
                   authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                   connectSid = context.ClientSession.getConnectSid()
               });
            ServerReport serverReport = new ServerReport();
            // Request payload: always a non-buyer group, carrying name, workspace URI, group type,
            // FTS flag and description from the abstract group.
            PlatformX5WebProxies.GroupService.apiGroupData apiGroup = new PlatformX5WebProxies.GroupService.apiGroupData();
            apiGroup.isBuyerGroup = false;
            apiGroup.name = absCreateGroup.Name;
            apiGroup.workspaceURI = absCreateGroup.Workspace.ILuri;
            apiGroup.groupType = absCreateGroup.GroupType;
            apiGroup.FTS = absCreateGroup.FtsEnabled;
            apiGroup.description = absCreateGroup.Description;
            // No initial members are sent with the create request; membership is handled
            // separately.
            PlatformX5WebProxies.GroupService.apiUserPartial[] apiUser = null;
            // The workspace URI is passed both as the call argument and inside the payload.
            PlatformX5WebProxies.GroupService.apiGroupData apiGrpData =
                objFiveXCommunicator.createWorkspaceGroup(absCreateGroup.Workspace.ILuri, apiGroup, apiUser);
            // The result object is created before the call result is checked, so a null reply
            // still yields a group tied to the workspace.
            ObjectImpl.X5WorkspaceUserGroup absCreatedGroup = new ObjectImpl.X5WorkspaceUserGroup(absCreateGroup.Workspace);
            // When the service returns null, the returned group keeps its default ID, name and FTS
            // values, so callers must check CurrentID to detect that nothing was created.
            if (apiGrpData != null)
            {
                // The server-assigned URI becomes the group's CurrentID, which
                // DeleteWorkspaceGroup later sends back as the group identifier.
                absCreatedGroup.CurrentID = apiGrpData.URI;
                // Only URI, name and FTS are copied from the reply; description and group type are
                // not read back onto the returned object.
                absCreatedGroup.Name = apiGrpData.name;
                absCreatedGroup.FtsEnabled = apiGrpData.FTS;
            }
            return absCreatedGroup;
        }

        /// <summary>
        /// Deletes a group by workspace URI and group CurrentID, returning the service's status, or
        /// false when a non-propagated error occurs.
        /// </summary>
        public bool DeleteWorkspaceGroup(Platform.ObjectImpl.AbstractUserGroup absDeleteGroup)
        {
            // Starts as false so that any swallowed exception below results in a false return.
            bool status = false;
            Context context = Context.currentContext;
            FiveXCommunicator objFiveXCommunicator =
               new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext
               {
                   globalSessionID = context.ClientSession.getGlobalSessionID(),
                   sessionID = context.ClientSession.getSessionID(),
                   authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                   connectSid = context.ClientSession.getConnectSid()
               });
            try
            {
                // Both identifiers come from the abstract group: the workspace's ILuri and the
                // group's CurrentID, as set by CreateWorkspaceGroup.
                status = objFiveXCommunicator.deleteWorkspaceGroup(absDeleteGroup.Workspace.ILuri, absDeleteGroup.CurrentID);
            }
            catch (ILCBaseApplicationException ilcEx)
            {
                // Every application exception is logged at Error level before deciding whether to
                // propagate it.
                ILCException.HandleException(ilcEx, LogMessageType.Error);
                // Only session-expired, permission and web-service-communication failures reach
                // the caller, letting upper layers re-authenticate or report connectivity; other
                // application errors fall through to return false.
                if (ilcEx is SessionExpiredException || ilcEx is PermissionException || ilcEx is WebServiceCommunicationException)
                {                    
                    throw ilcEx;
                }                
            }
            catch (System.Threading.ThreadAbortException tex)
            {
                // Thread aborts get their own handler so they are logged through the overload
                // without a message type, separate from the general Error-level path.
                ILCException.HandleException(tex);
            }
            catch (Exception ex)
            {
                // Any other exception is logged and suppressed, leaving status false.
                ILCException.HandleException(ex, LogMessageType.Error);
            }

            return status;
        }

        /// <summary>
        /// Lists a workspace's groups and returns them in the report's WorkspaceGroups collection
        /// keyed by group URI with the group name as value.
        /// </summary>
        public ServerReport GetGroupsInWorkspace(String workspaceId, bool p_getParticipantGroup)
        {
            Context context = Context.currentContext;
            FiveXCommunicator objFiveXCommunication =
               new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext
               {
                   globalSessionID = context.ClientSession.getGlobalSessionID(),
                   sessionID = context.ClientSession.getSessionID(),
                   authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                   connectSid = context.ClientSession.getConnectSid()
               });
            ServerReport serverReport = new ServerReport();
            // The participant flag is passed through unchanged to the service, which decides which
            // groups the array contains.
            PlatformX5WebProxies.GroupService.apiGroupPartial[] apiGroupPartial = objFiveXCommunication.getGroupsInWorkspace(workspaceId, p_getParticipantGroup);
            // A null array from the service yields a report with an empty WorkspaceGroups
            // collection rather than an error.
            if (apiGroupPartial != null)
            {
                foreach (var apiGroupPartialRef in apiGroupPartial)
                {
                    // Each entry is added with URI as key, so a caller can map a group URI
                    // straight to its display name.
                    serverReport.WorkspaceGroups.Add(apiGroupPartialRef.URI, apiGroupPartialRef.name);
                }
            }

            return serverReport;
        }

        public ServerReport FreezUnFreezIndex(string workspaceId, FREEZEUNFREEZEINDEX wsSettings)
        {
            return new ServerReport { CommandStatus = SyncCommandStatus.Complete, ErrorCode = "IL_FX_0" };
        }

        /// <summary>
        /// Debug-level logging helper that stamps the message with the local time.
        /// </summary>
        private void logInfo(string message)
        {
            // The timestamp is concatenated directly after the message with no separator, for
            // example "Sync started" logs as "Sync started" immediately followed by the DateTime
            // string.
            ILCLogging.HandleLogging(message + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Medium);
        }

        public List<ServerReport> updateUnIndexFolder(List<SyncUpdateFolderCommand> syncFolderCmds, bool forceImmediateAlert)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public List<ServerReport> createFolderTree(List<SyncCreateFolderCommand> syncFolderCmds)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Splits a list into consecutive chunks of at most chunkSize items, consuming the input
        /// list as it goes.
        /// </summary>
        public static List<List<T>> BreakIntoChunks<T>(List<T> list, int chunkSize)
        {
            // The size is validated before the list is touched, so a bad size leaves the input
            // intact.
            if (chunkSize <= 0)
            {
                throw new ArgumentException("chunkSize must be greater than 0.");
            }

            List<List<T>> returnList = new List<List<T>>();
            // Each pass moves the first count items into a new list and removes them from the
            // input, so the input list is empty on return; an empty input gives an empty result.
            while (list.Count > 0)
            {
                // Example: 5 items with chunkSize 2 take counts 2, 2, then 1, producing [a,b],
                // [c,d], [e] in the original order.
                int count = list.Count > chunkSize ? chunkSize : list.Count;
                // GetRange copies the slice into a new list before RemoveRange shifts the
                // remaining items down, so chunks do not share storage with the input.
                returnList.Add(list.GetRange(0, count));
                list.RemoveRange(0, count);
            }

            return returnList;
        }

        public List<ServerReport> update(List<SyncUpdateFolderCommand> syncFolderCmds, List<SyncUpdateDocumentCommand> syncDocumentCmds,
            List<SyncUpdateFolderPermissionCommand> syncFolderPermCmds, List<SyncUpdateDocumentPermissionCommand> syncDocumentPermCmds, bool forceImmediateAlert)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public List<ServerReport> MoveDelete(List<SyncMoveFolderCommand> syncMoveFolderCmds, List<SyncMoveDocumentCommand> syncMoveDocumentCmds,
    List<SyncDeleteFolderCommand> syncDeleteFolderCmds, List<SyncDeleteDocumentCommand> syncDeleteDocumentCmds, bool forceImmediateAlert)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Reports whether the configured proxy authentication type matches the credential-based
        /// proxy type.
        /// </summary>
        public bool IsRequireProxyAuth()
        {
            // Reads the authentication-type setting from the proxy section of the business
            // configuration; the value must be non-null for the comparison below.
            string proxtAuthType = BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE);
            // The configured value is upper-cased and trimmed while the reference value is only
            // trimmed, so the match is case-insensitive only when the reference value is itself
            // upper-case.
            if (proxtAuthType.ToUpper().Trim() == Common.Creds.Proxycreds.Trim())
                return true;
            else
                return false;
        }

        public ServerReport GetGroupsInWorkspace(string workspaceId)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Downloads one document through the service while keeping the user session refreshed for
        /// the duration of the transfer.
        /// </summary>
        private bool CoreDownloadDocument(string workspaceId, string documentId)
        {
            bool retValue;
            // Initialised to empty so the finally block has a value to pass even if
            // StartRefreshSession throws before assigning one.
            string refreshSessionId = "";
            Context context = Context.currentContext;
            FiveXCommunicator objFiveXCommunicator =
                new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext
                {
                    globalSessionID = context.ClientSession.getGlobalSessionID(),
                    sessionID = context.ClientSession.getSessionID(),
                    authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                    connectSid = context.ClientSession.getConnectSid()
                });

            try
            {
                // The refresh session is started before the download so that a long transfer does
                // not outlive the session; the returned id is needed to stop it.
                refreshSessionId = Context.currentContext.User.StartRefreshSession();
                // The first argument is passed as an empty string; the workspace and document ids
                // identify the attachment.
                retValue = objFiveXCommunicator.DownloadAttachment(string.Empty, workspaceId, documentId);
            }
            catch (Exception ex)
            {
                // Failures are logged and then rethrown, so callers see the error; the finally
                // block still runs first.
                ILCException.HandleException(ex);
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, so every started refresh session is stopped
                // exactly once per call.
                Context.currentContext.User.StopRefreshSession(refreshSessionId);
            }
            return retValue;
        }

        /// <summary>
        /// Adapts a bulk-job entry to the id-based overload, taking the workspace id and the
        /// document's CurrentID from the entry's document.
        /// </summary>
        private bool CoreDownloadDocument(IBulkJobDocumentEntry documentEntry)
        {
            // The entry's Document must be an AbstractDocument; the as-cast yields null otherwise
            // and the next line then fails on member access.
            Platform.ObjectImpl.AbstractDocument document = documentEntry.Document as Platform.ObjectImpl.AbstractDocument;
            return CoreDownloadDocument(document.Workspace.getWorkSpaceID(), document.CurrentID);
        }

        /// <summary>
        /// View downloads use the same path as regular downloads but skip the local-file check done
        /// in DownloadDocument.
        /// </summary>
        public bool DownloadDocumentForView(IBulkJobDocumentEntry documentEntry)
        {
            return CoreDownloadDocument(documentEntry);
        }

        /// <summary>
        /// Downloads the document and then verifies that a finished or held entry has a local file
        /// path recorded.
        /// </summary>
        public bool DownloadDocument(IBulkJobDocumentEntry documentEntry)
        {
            // The download runs first; the entry's Status and LocalFilePathForView are read only
            // after it returns.
            bool retValue = CoreDownloadDocument(documentEntry);
            // The check applies only to Completed and Hold statuses; entries in any other status
            // return the download result without inspection.
            if (documentEntry.Status == BulkOperationStatus.Completed || documentEntry.Status == BulkOperationStatus.Hold)
            {
                if (string.IsNullOrEmpty(documentEntry.LocalFilePathForView))
                {                    
                    // The error text comes from the localized resource key DW_DownloadError, shown
                    // by the download wizard.
                    throw new Common.Utilities.WSBException.CustomException.DownloadWizardException(Lanvivio.Common.ILResources.ILResources.GetString("DW_DownloadError"));
                }
            }
            return retValue;
        }



        /// <summary>
        /// Asks the server whether it is reachable, using the current session's credentials.
        /// </summary>
        public bool IsServerAlive()
        {
            Context context = Context.currentContext;
            FiveXCommunicator objCommunicator =
               new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext
               {
                   globalSessionID = context.ClientSession.getGlobalSessionID(),
                   sessionID = context.ClientSession.getSessionID(),
                   authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                   connectSid = context.ClientSession.getConnectSid()
               });
            // The service result is returned as is; exceptions from the call are not caught here.
            return objCommunicator.IsServerAlive();
        }

        /// <summary>
        /// Returns whether the user must accept the workspace agreement before using the workspace,
        /// as reported by the service.
        /// </summary>
        public bool NeedToAcceptWorkspaceAgreement(string workspaceId)
        {
            Context context = Context.currentContext;
            FiveXCommunicator objFiveXCommunicator =
               new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext
               {
                   globalSessionID = context.ClientSession.getGlobalSessionID(),
                   sessionID = context.ClientSession.getSessionID(),
                   authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                   connectSid = context.ClientSession.getConnectSid()
               });
            return objFiveXCommunicator.NeedWorkspaceAgreement(workspaceId);
        }

        /// <summary>
        /// Returns whether the service wants the user to choose a public/private view preference
        /// for the workspace.
        /// </summary>
        public bool NeedToSetViewPrivatePreference(string workspaceId)
        {
            Context context = Context.currentContext;
            FiveXCommunicator objFiveXCommunicator =
               new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext
               {
                   globalSessionID = context.ClientSession.getGlobalSessionID(),
                   sessionID = context.ClientSession.getSessionID(),
                   authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                   connectSid = context.ClientSession.getConnectSid()
               });
            return objFiveXCommunicator.NeedToSetViewPrivatePreference(workspaceId);
        }
        /// <summary>
        /// Reads the user's view preference for a workspace and maps the service's integer code to
        /// PublicPrivateContent.
        /// </summary>
        public PublicPrivateContent GetMyPVPPreferences(string workspaceId)
        {
            // PublicOnly is the default, so any code outside 0 to 2 maps to PublicOnly.
            PublicPrivateContent prefs = PublicPrivateContent.PublicOnly;
            Context context = Context.currentContext;
            FiveXCommunicator objFiveXCommunicator =
               new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext
               {
                   globalSessionID = context.ClientSession.getGlobalSessionID(),
                   sessionID = context.ClientSession.getSessionID(),
                   authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                   connectSid = context.ClientSession.getConnectSid()
               });
            int prefRetVal = objFiveXCommunicator.GetMyPVPPreferences(workspaceId);
            // Code mapping: 0 gives PrivateOnly, 1 gives PublicAndPrivate, 2 gives PublicOnly; for
            // example a returned 1 yields PublicAndPrivate.
            if (prefRetVal == 0) { prefs = PublicPrivateContent.PrivateOnly; }
            else if (prefRetVal == 1) { prefs = PublicPrivateContent.PublicAndPrivate; }
            else if (prefRetVal == 2) { prefs = PublicPrivateContent.PublicOnly; }

            return prefs;
        }

        /// <summary>
        /// Stores the user's view preference for a workspace by sending a string value to the
        /// service.
        /// </summary>
        public void SetMyPVPPreferences(string workspaceId, PublicPrivateContent contentType)
        {
            Context context = Context.currentContext;
            FiveXCommunicator objFiveXCommunicator =
               new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext
               {
                   globalSessionID = context.ClientSession.getGlobalSessionID(),
                   sessionID = context.ClientSession.getSessionID(),
                   authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                   connectSid = context.ClientSession.getConnectSid()
               });
            // Only PublicAndPrivate sends "all"; PublicOnly and PrivateOnly both send "public".
            string content = contentType == PublicPrivateContent.PublicAndPrivate ? "all" : "public";
            objFiveXCommunicator.SetMyPVPPreferences(workspaceId, content);
        }

        /// <summary>
        /// Fetches the workspace's splash/agreement page and chooses which splash text to show from
        /// the user's preference and the workspace's local preference state.
        /// </summary>
        public WorkspaceAgreementData GetWorkspaceAgreement(Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            // Returned even when the service gives nothing back, in which case all fields keep
            // their defaults.
            WorkspaceAgreementData workspaceAgreementData = new WorkspaceAgreementData();
            Context context = Context.currentContext;
            FiveXCommunicator objFiveXCommunicator =
               new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext
               {
                   globalSessionID = context.ClientSession.getGlobalSessionID(),
                   sessionID = context.ClientSession.getSessionID(),
                   authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                   connectSid = context.ClientSession.getConnectSid()
               });
            // The workspace's ILuri identifies it to the service.
            var apiSplashPageData = objFiveXCommunicator.GetWorkspaceAgreement(workspace.ILuri);
            if (apiSplashPageData != null)
            {
                // Button title, image, text and image URL are copied first; SplashText may then be
                // replaced by the private variant below.
                workspaceAgreementData.SplashButtonTitle = apiSplashPageData.splashButtonTitle;
                workspaceAgreementData.SplashImage = apiSplashPageData.splashImage;
                workspaceAgreementData.SplashText = apiSplashPageData.splashText;
                workspaceAgreementData.SplashUrl = apiSplashPageData.splashImageURL;
                // With the server preference "notset", the private text is used only when the
                // workspace needs a preference, one has been set locally, and the local choice is
                // PublicAndPrivate.
                if (apiSplashPageData.userPreference == "notset")
                {
                    if (workspace.NeedToSetPublicPrivatePreferences && workspace.PublicPrivatePreferencesSet && workspace.PublicPrivateContent == PublicPrivateContent.PublicAndPrivate)
                    {
                        workspaceAgreementData.SplashText = apiSplashPageData.splashTextPrivate;
                    }
                }
                else if (apiSplashPageData.userPreference == "all")
                {
                    if (!string.IsNullOrEmpty(apiSplashPageData.splashTextPrivate) && apiSplashPageData.splashTextPrivate.Length > 0)
                    {
                        workspaceAgreementData.SplashText = apiSplashPageData.splashTextPrivate;
                    }
                }
            }
            return workspaceAgreementData;
        }

        /// <summary>
        /// Sends each alert in the list through the alert service and returns one ServerReport per
        /// alert, in input order.
        /// </summary>
        public List<ServerReport> SendAlert(List<ILAlert> ilAlerts)
        {
            // Reports are only returned if the loop finishes; a propagated exception discards
            // them.
            List<ServerReport> serverReports = new List<ServerReport>();

            foreach (ILAlert ilAlert in ilAlerts)
            {
                // Error fields are reset for each alert, so a report carries only that alert's
                // failure.
                string error = string.Empty;
                string errorMessage = string.Empty;
                // Cached per alert so the workspace lookup happens at most once while expanding a
                // group into its members.
                Lanvivio.Platform.ObjectImpl.AbstractWorkspace currentWorkspace = null;
                try
                {

                    Context context = Context.currentContext;
                    // A new communicator is built for each alert inside the try, so a failure
                    // while building it is recorded against that alert.
                    FiveXCommunicator objFiveXCommunicator =
                       new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext
                       {
                           globalSessionID = context.ClientSession.getGlobalSessionID(),
                           sessionID = context.ClientSession.getSessionID(),
                           authToken = !string.IsNullOrEmpty(context.ClientSession.getIAMAccessToken()) ? context.ClientSession.getIAMAccessToken() : context.ClientSession.getIAMToken(),
                           connectSid = context.ClientSession.getConnectSid()
                       });
                    // An alert with an empty PublicationList sends nothing and still gets a report
                    // with empty error fields.
                    if (ilAlert.PublicationList.Count > 0)
                    {
                        // Single-publication alerts use alert preference "I"; multi-publication
                        // alerts below use "S".
                        if (ilAlert.PublicationList.Count == 1)
                        {
                            foreach (KeyValuePair<string, string> alert in ilAlert.PublicationList)
                            {
                                // Without the override, one alert addressed to the whole group is
                                // sent; with it, the group is expanded and one alert is sent to
                                // each member.
                                if (!ilAlert.OverridePreferenceImmediateAlert)
                                {
                                    // The service prepares subject and body for the publication
                                    // and event type; those values take precedence over the
                                    // alert's own text.
                                    var alertData = objFiveXCommunicator.prepareAlert(alert.Key, ilAlert.EventType);
                                    PlatformX5WebProxies.AlertService.apiAlertData apiAlert = new PlatformX5WebProxies.AlertService.apiAlertData();
                                    PlatformX5WebProxies.AlertService.apiAlerteeData[] alertees = new PlatformX5WebProxies.AlertService.apiAlerteeData[1];
                                    alertees[0] = new PlatformX5WebProxies.AlertService.apiAlerteeData();
                                    alertees[0].alerteeURI = ilAlert.GroupId;
                                    // doForceImmediateSending mirrors the override flag, which is
                                    // false on this path.
                                    alertees[0].alertPreference = "I";
                                    alertees[0].doForceImmediateSending = ilAlert.OverridePreferenceImmediateAlert;
                                    apiAlert.alertees = alertees;
                                    apiAlert.alertType = 0;                                    
                                    apiAlert.sourceURI = alert.Key;
                                    // Falls back to the alert's own subject prefixed by a space
                                    // when the prepared subject is empty; both go through
                                    // TruncateAlertSubject.
                                    if (!string.IsNullOrEmpty(alertData.subject))
                                    {
                                        apiAlert.subject = CommonUtilities.TruncateAlertSubject(alertData.subject);
                                    }
                                    else
                                    {
                                        apiAlert.subject = CommonUtilities.TruncateAlertSubject(" " + ilAlert.Subject);
                                    }
                                    // Falls back to the publication value, a space and the alert
                                    // body, for example value "Q3 report" and body "was updated"
                                    // give "Q3 report was updated".
                                    if (!string.IsNullOrEmpty(alertData.body))
                                    {
                                        apiAlert.body = alertData.body;
                                    }
                                    else
                                    {
                                        apiAlert.body = alert.Value + " " + ilAlert.Body;
                                    }
                                    apiAlert.eventType = ilAlert.EventType;
                                    // Sent against the alert's workspace URI, not the publication
                                    // key.
                                    objFiveXCommunicator.sendAlert(ilAlert.WorkspaceURI, apiAlert);
                                }
                                else
                                {

                                    // Looks up the workspace by the part of WorkspaceURI after its
                                    // last dot, for example "x.y.42" gives "42"; with no dot the
                                    // whole URI is used because LastIndexOf returns -1.
                                    if (currentWorkspace == null)
                                    {
                                        currentWorkspace = (Lanvivio.Platform.ObjectImpl.AbstractWorkspace)Context.currentContext.User.getWorkspace
                                            (ilAlert.WorkspaceURI.Substring(ilAlert.WorkspaceURI.LastIndexOf(".") + 1));
                                    }
                                   // The group is resolved by GroupId within that workspace and
                                   // its member list is fetched for per-user delivery.
                                   List<Platform.ObjectImpl.GroupMembers> groupMembers = ((Platform.ObjectImpl.AbstractUserGroup)currentWorkspace.GetWorkspaceUserGroup(ilAlert.GroupId)).getMembers();

                                    // A null or empty member list sends nothing for this
                                    // publication and is not treated as an error.
                                    if (groupMembers != null && groupMembers.Count > 0)
                                    {
                                        foreach (Platform.ObjectImpl.GroupMembers member in groupMembers)
                                        {
                                            // Prepared once per member, so a group of N members
                                            // makes N prepare calls and N send calls for the same
                                            // publication.
                                            var alertData = objFiveXCommunicator.prepareAlert(alert.Key, ilAlert.EventType);
                                            PlatformX5WebProxies.AlertService.apiAlertData apiAlert = new PlatformX5WebProxies.AlertService.apiAlertData();
                                            PlatformX5WebProxies.AlertService.apiAlerteeData[] alertees = new PlatformX5WebProxies.AlertService.apiAlerteeData[1];
                                            alertees[0] = new PlatformX5WebProxies.AlertService.apiAlerteeData();
                                            // Each alert targets a single user's CurrentId instead
                                            // of the group id.
                                            alertees[0].alerteeURI = member.User.CurrentId;
                                            alertees[0].alertPreference = "I";
                                            // True on this path, forcing immediate delivery to
                                            // each member.
                                            alertees[0].doForceImmediateSending = ilAlert.OverridePreferenceImmediateAlert;
                                            apiAlert.alertees = alertees;
                                            apiAlert.alertType = 0;                                            
                                            apiAlert.sourceURI = alert.Key;
                                            if (!string.IsNullOrEmpty(alertData.subject))
                                            {
                                                apiAlert.subject = CommonUtilities.TruncateAlertSubject(alertData.subject);
                                            }
                                            else
                                            {
                                                apiAlert.subject = CommonUtilities.TruncateAlertSubject(" " + ilAlert.Subject);
                                            }
                                            if (!string.IsNullOrEmpty(alertData.body))
                                            {
                                                apiAlert.body = alertData.body;
                                            }
                                            else
                                            {
                                                apiAlert.body = alert.Value + " " + ilAlert.Body;
                                            }
                                            apiAlert.eventType = ilAlert.EventType;
                                            objFiveXCommunicator.sendAlert(ilAlert.WorkspaceURI, apiAlert);
                                        }
                                    }


                                }
                            }
                        }
                        else
                        {
                            // With several publications, the override again expands the group into
                            // members; otherwise one group-addressed alert is sent per
                            // publication.
                            if (ilAlert.OverridePreferenceImmediateAlert)
                            {
                                foreach (KeyValuePair<string, string> alert in ilAlert.PublicationList)
                                {
                                    // The workspace is resolved on the first publication and
                                    // reused for the rest within this alert.
                                    if (currentWorkspace == null)
                                    {
                                        currentWorkspace = (Lanvivio.Platform.ObjectImpl.AbstractWorkspace)Context.currentContext.User.getWorkspace
                                            (ilAlert.WorkspaceURI.Substring(ilAlert.WorkspaceURI.LastIndexOf(".") + 1));
                                    }
                                    // The member list is fetched again for every publication, so P
                                    // publications and N members give P times N sends.
                                    List<Platform.ObjectImpl.GroupMembers> groupMembers = ((Platform.ObjectImpl.AbstractUserGroup)currentWorkspace.GetWorkspaceUserGroup(ilAlert.GroupId)).getMembers();

                                    if (groupMembers != null && groupMembers.Count > 0)
                                    {
                                        foreach (Platform.ObjectImpl.GroupMembers member in groupMembers)
                                        {
                                            var alertData = objFiveXCommunicator.prepareAlert(alert.Key, ilAlert.EventType);
                                            PlatformX5WebProxies.AlertService.apiAlertData apiAlert = new PlatformX5WebProxies.AlertService.apiAlertData();
                                            PlatformX5WebProxies.AlertService.apiAlerteeData[] alertees = new PlatformX5WebProxies.AlertService.apiAlerteeData[1];
                                            alertees[0] = new PlatformX5WebProxies.AlertService.apiAlerteeData();
                                            alertees[0].alerteeURI = member.User.CurrentId;
                                            // Multi-publication alerts use preference "S" even
                                            // when delivery is forced immediate.
                                            alertees[0].alertPreference = "S";
                                            alertees[0].doForceImmediateSending = ilAlert.OverridePreferenceImmediateAlert;
                                            apiAlert.alertees = alertees;
                                            apiAlert.alertType = 0;
                                            apiAlert.sourceURI = alert.Key;
                                            if (!string.IsNullOrEmpty(alertData.subject))
                                            {
                                                apiAlert.subject = CommonUtilities.TruncateAlertSubject(alertData.subject);
                                            }
                                            else
                                            {
                                                apiAlert.subject = CommonUtilities.TruncateAlertSubject(" " + ilAlert.Subject);
                                            }
                                            if (!string.IsNullOrEmpty(alertData.body))
                                            {
                                                apiAlert.body = alertData.body;
                                            }
                                            else
                                            {
                                                apiAlert.body = alert.Value + " " + ilAlert.Body;
                                            }
                                            apiAlert.eventType = ilAlert.EventType;
                                            objFiveXCommunicator.sendAlert(ilAlert.WorkspaceURI, apiAlert);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Non-override path: each publication becomes one alert to the
                                // group id.
                                foreach (KeyValuePair<string, string> alert in ilAlert.PublicationList)
                                {
                                    var alertData = objFiveXCommunicator.prepareAlert(alert.Key, ilAlert.EventType);
                                    PlatformX5WebProxies.AlertService.apiAlertData apiAlert = new PlatformX5WebProxies.AlertService.apiAlertData();
                                    PlatformX5WebProxies.AlertService.apiAlerteeData[] alertees = new PlatformX5WebProxies.AlertService.apiAlerteeData[1];
                                    alertees[0] = new PlatformX5WebProxies.AlertService.apiAlerteeData();

                                    // Addressed to the group id, leaving member expansion to the
                                    // service.
                                    alertees[0].alerteeURI = ilAlert.GroupId;
                                    alertees[0].alertPreference = "S";
                                    // False on this path, so the recipients' own delivery
                                    // preferences apply.
                                    alertees[0].doForceImmediateSending = ilAlert.OverridePreferenceImmediateAlert;
                                    apiAlert.alertees = alertees;
                                    apiAlert.alertType = 0;                                    
                                    apiAlert.sourceURI = alert.Key;
                                    if (!string.IsNullOrEmpty(alertData.subject))
                                    {
                                        apiAlert.subject = CommonUtilities.TruncateAlertSubject(alertData.subject);
                                    }
                                    else
                                    {
                                        apiAlert.subject = CommonUtilities.TruncateAlertSubject(" " + ilAlert.Subject);                                    
                                    }
                                    if (!string.IsNullOrEmpty(alertData.body))
                                    {
                                        apiAlert.body = alertData.body;
                                    }
                                    else
                                    {
                                        apiAlert.body = alert.Value + " " + ilAlert.Body;
                                    }
                                    apiAlert.eventType = ilAlert.EventType;
                                    objFiveXCommunicator.sendAlert(ilAlert.WorkspaceURI, apiAlert);

                                }
                            }
                        }

                    }
                }
                catch (ILCBaseApplicationException ilcEx)
                {
                    // Application errors are logged before deciding whether the batch can
                    // continue.
                    ILCException.HandleException(ilcEx, LogMessageType.Error);
                    // Session-expired, permission and communication failures stop the whole batch,
                    // since later alerts would fail the same way.
                    if (ilcEx is SessionExpiredException || ilcEx is PermissionException || ilcEx is WebServiceCommunicationException)
                    {
                        throw ilcEx;
                    }                    
                    // Other application errors are recorded in this alert's report and processing
                    // moves on to the next alert.
                    error = ilcEx.ErrorCode;
                    errorMessage = ilcEx.Message;
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);
                    // Non-application errors set only the message; ErrorCode stays empty for them.
                    errorMessage = ex.Message;
                }

                // Exactly one report is added per alert that does not propagate an exception,
                // whether it succeeded, failed or sent nothing.
                ServerReport serverReport = new ServerReport();
                serverReport.ErrorCode = error;
                serverReport.ErrorMessage = errorMessage;
                serverReports.Add(serverReport);
            }
            return serverReports;
        }
        #endregion ICommunicator Members
    }
    #endregion Class Definition
}
