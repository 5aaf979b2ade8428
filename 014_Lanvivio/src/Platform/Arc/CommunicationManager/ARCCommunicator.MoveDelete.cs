/*
 * Moves and deletes synced folders and documents on the server, and queries an identity service
 * over HTTP. MoveDelete is the entry point. When the aggregator setting is "T", it batches move
 * commands into chunks through BreakIntoChunks and workspaceAggregator. Otherwise it moves
 * folders, then moves documents one by one through MoveDocuments. In both paths it then deletes
 * documents before folders, and it ends by gathering permissioned documents for one alert. It
 * shares the sendAlert, wSpace, workspaceID and ResponseError fields with the rest of the partial
 * class, and the IAM methods each build a fresh HttpWebRequest against the IAM_HOST setting and
 * read JSON replies with Newtonsoft.Json.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.BusinessObject;

using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common;
using System.IO;
using Lanvivio.Platform.SyncManager;
using System.Threading;
using Lanvivio.Platform.Arc.ObjectImpl;
using System.Linq;
using System.Net;
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Moves each document in turn and collects only the responses of calls that returned, so
        /// the result can be shorter than the command list. A failing document does not stop the
        /// loop unless its error is a session expiry or a web service communication failure, which
        /// propagates to MoveDelete.
        /// </summary>
        private List<ARCResponse> MoveDocuments(List<SyncMoveDocumentCommand> syncDocuemntCmds)
        {
            List<ARCResponse> responseList = new List<ARCResponse>();
            ARCResponse response = null;

            foreach (SyncMoveDocumentCommand sCommand in syncDocuemntCmds)
            {
                // Marks the command as started and in process before the server call, so a command
                // that later fails still carries a start time.
                sCommand.StartDateTime = DateTime.Now;
                sCommand.setStatus(SyncCommandStatus.InProcess);
                AbstractDocument doc2move = sCommand.Document;
                // Resetting response on each pass keeps a failure from handing the previous
                // document's response to processMove.
                response = null;

                try
                {
                    response = moveDocument(doc2move);
                    responseList.Add(response);
                }
                catch (ILCBaseApplicationException ibE)
                {
                    ILCException.HandleException(ibE, LogMessageType.ERROR);
                    // These two errors end the whole batch, since the remaining calls depend on
                    // the same session and service. Other application errors are recorded and the
                    // loop goes on.
                    if (ibE is SessionExpiredException || ibE is WebServiceCommunicationException)
                    {
                        throw ibE;
                    }

                    // ResponseError is a shared member, so it keeps the code and message of the
                    // latest failure only.
                    ResponseError.ErrorCode = ibE.ErrorCode;
                    ResponseError.Message = ibE.Message;
                }
                catch (ThreadAbortException e)
                {
                    // Logged without the ERROR level that the other handlers pass.
                    ILCException.HandleException(e);
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.ERROR);
                    ResponseError.Message = e.Message;
                }

                // processMove runs for every command and receives null when moveDocument threw;
                // ResponseError then holds what the catch blocks set.
                processMove(response, sCommand);
            }

            return responseList;
        }


        /// <summary>
        /// Passes the whole list to deleteFolder in one call, with no chunking.
        /// </summary>
        private void DeleteFolders(List<SyncDeleteFolderCommand> syncFolderCmds)
        {
            deleteFolder(syncFolderCmds);
        }

        private void DeleteDocuments(List<SyncDeleteDocumentCommand> syncDocuemntCmds)
        {
            deleteDocument(syncDocuemntCmds);
        }
        /// <summary>
        /// In both paths, moves run before deletes and documents are deleted before folders.
        /// serverReports is filled only in the non-aggregated path, from CreateMoveServerReports.
        /// </summary>
        public List<ServerReport> MoveDelete(List<SyncMoveFolderCommand> syncMoveFolderCmds, List<SyncMoveDocumentCommand> syncMoveDocumentCmds,
            List<SyncDeleteFolderCommand> syncDeleteFolderCmds, List<SyncDeleteDocumentCommand> syncDeleteDocumentCmds, bool forceImmediateAlert)
        {
            logInfo("Communication Update - Start - Time -> ");
            List<ServerReport> serverReports = new List<ServerReport>();
            List<ARCResponse> responseList = new List<ARCResponse>();

            // Any value other than exactly "T" takes the per-command path below.
            if (BusinessConfiguration.GetConfigurationValue(AGGREGATORENABLED) == "T")
            {
                // commands is a new list, so BreakIntoChunks, which empties the list it receives,
                // leaves the caller's move lists intact for the alert step below.
                List<SyncCommand> commands = new List<SyncCommand>();

                if (syncMoveFolderCmds.Count > 0)
                {
                    // When both folder and document moves are present, the document values
                    // assigned afterward replace these, so the first document command decides
                    // sendAlert and the workspace.
                    sendAlert = syncMoveFolderCmds[0].SendAlertForPermissioning;
                    foreach (SyncMoveFolderCommand cmd in syncMoveFolderCmds)
                    {
                        commands.Add(cmd);
                    }
                    if (syncMoveFolderCmds[0].Folder != null && syncMoveFolderCmds[0].Folder.Workspace != null)
                    {
                        // wSpace and workspaceID are shared fields taken from the first command's
                        // workspace. A command with no folder or workspace leaves their earlier
                        // values in place.
                        wSpace = (ArcWorkspace)syncMoveFolderCmds[0].Folder.Workspace;
                        workspaceID = wSpace.getWorkSpaceID();
                    }

                }
                if (syncMoveDocumentCmds.Count > 0)
                {
                    sendAlert = syncMoveDocumentCmds[0].SendAlertForPermissioning;
                    foreach (SyncMoveDocumentCommand cmd in syncMoveDocumentCmds)
                    {
                        commands.Add(cmd);
                    }
                    if (syncMoveDocumentCmds[0].Document != null && syncMoveDocumentCmds[0].Document.Workspace != null)
                    {
                        wSpace = (ArcWorkspace)syncMoveDocumentCmds[0].Document.Workspace;
                        workspaceID = wSpace.getWorkSpaceID();
                    }
                }
                // With no move commands, no aggregator call is made.
                if (commands.Count > 0)
                {
                    // Example: with a limit of 100 and 250 commands, three chunks of 100, 100 and
                    // 50 are sent one after another.
                    List<List<SyncCommand>> cmdList = BreakIntoChunks<SyncCommand>(commands);
                    List<ServerReport> aggregatedReport = new List<ServerReport>();
                    for (int i = 0; i < cmdList.Count; i++)
                    {
                        List<SyncCommand> moveCmd = cmdList[i];
                        aggregatedReport = workspaceAggregator(moveCmd);
                        // Only the first report returned for each chunk is read for responses.
                        responseList = ExtractResponse(aggregatedReport[0].AggResponse);
                        
                        processResponse(responseList, moveCmd);
                        // Each chunk is a separate list made by GetRange, so clearing it after
                        // processResponse leaves the commands themselves untouched.
                        moveCmd.Clear();
                    }
                }
                // Deletes are not chunked; each list goes whole to its delete method.
                if (syncDeleteDocumentCmds.Count > 0)
                {
                    DeleteDocuments(syncDeleteDocumentCmds);
                }
                if (syncDeleteFolderCmds.Count > 0)
                {
                    DeleteFolders(syncDeleteFolderCmds);
                }
            }
            else
            {
                // Any failure in this path is logged and rethrown, which skips the later steps,
                // including the alert.
                try
                {
                    if (syncMoveFolderCmds.Count > 0)
                    {
                        responseList = Movefolders(syncMoveFolderCmds);
                        if (CreateMoveServerReports(responseList).Count > 0)
                        {
                            serverReports.AddRange(CreateMoveServerReports(responseList));
                        }
                    }
                    // Reports were already copied into serverReports by AddRange, so clearing the
                    // response list does not affect them.
                    responseList.Clear();

                    if (syncMoveDocumentCmds.Count > 0)
                    {

                        // Document moves go one by one through MoveDocuments, where most errors
                        // are logged and skipped rather than ending this try block.
                        responseList = MoveDocuments(syncMoveDocumentCmds);
                        if (CreateMoveServerReports(responseList).Count > 0)
                        {
                            serverReports.AddRange(CreateMoveServerReports(responseList));
                        }
                    }
                    responseList.Clear();

                    if (syncDeleteDocumentCmds.Count > 0)
                    {
                        DeleteDocuments(syncDeleteDocumentCmds);
                    }
                    responseList.Clear();
                    if (syncDeleteFolderCmds.Count > 0)
                    {
                        DeleteFolders(syncDeleteFolderCmds);
                    }
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.ERROR);

                    throw e;
                }
            }
            // sendAlert is assigned only in the aggregated path; in the other path, the value
            // already in the shared field decides.
            if (sendAlert)
            {
                // A document can come from both a moved folder and a document command, so each Add
                // below is guarded by Contains to keep the set free of duplicates.
                ThreadSafeList<MnADocument> docsToAlert = new ThreadSafeList<MnADocument>();
                IWorkspaceUserGroup[] groupsToSendAlert = null;
                string customAlertSubject = string.Empty;
                string customAlertNote = string.Empty;
                // These defaults remain when neither move list has commands.
                Dictionary<IBusinessObject, CustomAlertBody> wsGroupAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();
                if (syncMoveFolderCmds.Count > 0)
                {
                    groupsToSendAlert = syncMoveFolderCmds[0].GroupsToSendAlert;
                    customAlertSubject = syncMoveFolderCmds[0].CustomAlertSubject;
                    customAlertNote = syncMoveFolderCmds[0].CustomAlertNote;
                    wsGroupAlerts = syncMoveFolderCmds[0].WSGroupAlerts;
                }

                // If both lists have commands, the document command's alert settings replace the
                // folder command's.
                if (syncMoveDocumentCmds.Count > 0)
                {
                    groupsToSendAlert = syncMoveDocumentCmds[0].GroupsToSendAlert;
                    customAlertSubject = syncMoveDocumentCmds[0].CustomAlertSubject;
                    customAlertNote = syncMoveDocumentCmds[0].CustomAlertNote;
                    wsGroupAlerts = syncMoveDocumentCmds[0].WSGroupAlerts;
                }

                // For each moved folder, collects the documents returned by
                // GetNotChangedDocumentWithPermission and adds each document only once.
                foreach (SyncMoveFolderCommand moveobject in syncMoveFolderCmds)
                {
                    if (moveobject.Folder != null)
                    {
                        List<MnADocument> docs = (moveobject.Folder as MnAFolder).GetNotChangedDocumentWithPermission();
                        if (docs != null && docs.Count > 0)
                        {
                            foreach (MnADocument doc in docs)
                            {
                                if (!docsToAlert.Contains(doc))
                                {
                                    docsToAlert.Add(doc);
                                }
                            }
                        }
                    }
                }
                foreach (SyncMoveDocumentCommand doccmd in syncMoveDocumentCmds)
                {
                    // A moved document is alerted only when its workspace reports permissioned
                    // content for it and it carries none of the listed statuses. It is also
                    // flagged with Alert set to true.
                    if (doccmd.Document.Workspace.IsAnyContentPermissioned(doccmd.Document) && !doccmd.Document.hasStatus(ChangeStatus.CONTENT_INIT)
                        && !doccmd.Document.hasStatus(ChangeStatus.PARENT_UNDELETE) && !doccmd.Document.hasStatus(ChangeStatus.UNDELETE_FROM_TRASH)
                        && !doccmd.Document.hasStatus(ChangeStatus.SUR_UNDELETE) && !doccmd.Document.hasStatus(ChangeStatus.UPDATED_TIMESTAMP_DURING_MOVE)
                        && !doccmd.Document.hasStatus(ChangeStatus.IS_PUSH) && !doccmd.Document.hasStatus(ChangeStatus.DO_NOT_SHOW)
                        && !doccmd.Document.hasStatus(ChangeStatus.MOVE_DISABLED) && !doccmd.Document.hasStatus(ChangeStatus.MIGRATED)
                        && !docsToAlert.Contains((MnADocument)doccmd.Document))
                    {
                        docsToAlert.Add((MnADocument)doccmd.Document);
                        ((MnADocument)doccmd.Document).Alert = true;
                    }
                }
                // SendAlert is called once for the combined set and skipped when nothing
                // qualifies.
                if (docsToAlert.Count > 0)
                {
                    SendAlert(docsToAlert, groupsToSendAlert, UPDATE_ALERT_EVENT_TYPE, customAlertSubject, customAlertNote, wsGroupAlerts, forceImmediateAlert);
                }
            }
            logInfo("Communication MoveDelete - End - Time -> ");

            return serverReports;
        }

        /// <summary>
        /// Picks out delete-folder commands whose WSBErrorCode equals one specific code. Other
        /// command types and codes are dropped, and an empty input gives an empty list.
        /// </summary>
        private List<SyncCommand> GetErroredSyncCommandsDuringFolderDelete(List<SyncCommand> syncCmds)
        {
            List<SyncCommand> erroredSyncCmds = new List<SyncCommand>();

            foreach (SyncCommand command in syncCmds)
            {
                if (command is SyncDeleteFolderCommand && command.WSBErrorCode == "IL_ARC_401_1_1_3")
                {
                    erroredSyncCmds.Add(command);
                }
            }
            return erroredSyncCmds;
        }

        /// <summary>
        /// Splits a list into consecutive pieces of at most AggregatorBulkLimit items and keeps
        /// their order. The input list is emptied as its items are moved out, so callers must pass
        /// a list they no longer need.
        /// </summary>
        public List<List<T>> BreakIntoChunks<T>(List<T> list)
        {
            // GetSystemSetting runs before AggregatorBulkLimit is read. A limit of zero or less
            // throws before any list is built; without that check, a zero limit would remove
            // nothing and loop forever.
            GetSystemSetting(SYSTEM);
            int chunkSize = AggregatorBulkLimit;
            if (chunkSize <= 0)
            {
                throw new ArgumentException("chunkSize must be greater than 0.");
            }
            List<List<T>> retVal = new List<List<T>>();
            while (list.Count > 0)
            {
                // Example: 7 items with a limit of 3 give chunks of 3, 3 and 1; an empty list
                // gives no chunks.
                int count = list.Count > chunkSize ? chunkSize : list.Count;
                retVal.Add(list.GetRange(0, count));
                list.RemoveRange(0, count);
            }
            return retVal;
        }

        public bool IsRequireProxyAuth()
        {
            // Only the configured value is upper-cased and trimmed; Creds.Proxycreds is only
            // trimmed, so the match depends on its case.
            if (BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE).ToUpper().Trim() == Creds.Proxycreds.Trim())
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Calls the session endpoint and discards the timeout. A 401 reply still surfaces as
        /// SessionExpiredException.
        /// </summary>
        public void RefreshIAMSession()
        {
            GetIAMSessionTimeoutInternal();
        }

        public int GetIAMSessionTimeout()
        {
            int timeout = 0;
            timeout = GetIAMSessionTimeoutInternal();
            if (timeout > 0)
            {
                // The service value is treated as milliseconds and cut to whole minutes: 1,800,000
                // gives 30, and 90,000 gives 1 (1.5 truncated). Zero or negative values are
                // returned as they are.
                timeout = (int)TimeSpan.FromMilliseconds(timeout).TotalMinutes;
            }
            return timeout;
        }

        /// <summary>
        /// Asks the IAM authStatus endpoint whether the new authentication is in use. It returns
        /// false when IAM_HOST is empty, when the status code is not 200, 201 or 202, or when
        /// newAuth is missing or not a boolean. Network and parse errors are logged and rethrown.
        /// </summary>
        public bool IsNewIAMAuthServiceAvailable()
        {
            bool retVal = false;
            HttpWebRequest httpWebReq = null;
            try
            {
                // The proxy is resolved afresh on each call here, unlike IAMLoginPreCheck, which
                // keeps it in IAMWebProxy.
                WebProxy webProxy = new ProxyTestUtility.ProxyInfo().DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL),
                                                                            BusinessConfiguration.GetProxySettingConfigValue(PROXYIP),
                                                                            BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE),
                                                                            BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), String.Empty, String.Empty);
                string hostUrl = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
                // ServicePointManager settings are process-wide, so this affects every later
                // request in the process, not just this one.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                if (!string.IsNullOrEmpty(hostUrl))
                {
                    httpWebReq = WebRequest.Create(string.Format("{0}/v3/apis/il-iam/authStatus", hostUrl)) as HttpWebRequest;
                    if (webProxy != null)
                    {
                        httpWebReq.Proxy = webProxy;
                    }
                    else
                    {
                        // When the proxy check gives no proxy, the system proxy settings are used.
                        httpWebReq.Proxy = WebRequest.GetSystemWebProxy();
                    }
                    httpWebReq.Method = "GET";
                    httpWebReq.KeepAlive = false;
                    httpWebReq.Timeout = 100000;//100 seconds.
                    using (HttpWebResponse response = (HttpWebResponse)httpWebReq.GetResponse())
                    {
                        using (var reader = new StreamReader(response.GetResponseStream()))
                        {
                            string responservice = reader.ReadToEnd();
                            if (!string.IsNullOrEmpty(responservice))
                            {
                                Newtonsoft.Json.Linq.JObject jsonRes = Newtonsoft.Json.Linq.JObject.Parse(responservice);
                                string responseCode = (string)jsonRes["_status"]["code"];
                                // The status code is read as text and compared ignoring case
                                // against the three accepted codes.
                                if (string.Compare(responseCode, "200", true) == 0 || string.Compare(responseCode, "201", true) == 0 || string.Compare(responseCode, "202", true) == 0)
                                {
                                    if (jsonRes["data"] != null && jsonRes["data"]["newAuth"] != null)
                                    {
                                        try
                                        {
                                            // A value that cannot convert to bool is swallowed,
                                            // leaving retVal false.
                                            retVal = (bool)jsonRes["data"]["newAuth"];
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
            return retVal;
        }

        /// <summary>
        /// Asks the IAM authentication check endpoint whether the given email needs migration. An
        /// empty email skips the request, and any failure is logged and yields false rather than
        /// throwing.
        /// </summary>
        public bool IAMLoginPreCheck(string emailAddress)
        {
            bool retVal = false;
            HttpWebRequest httpWebReq = null;
            try
            {
                WebProxy webProxy = null;
                // Once resolved, the proxy is kept in the static IAMWebProxy, so later calls reuse
                // it instead of running the proxy check again.
                if (ARCCommunicator.IAMWebProxy != null)
                {
                    webProxy = ARCCommunicator.IAMWebProxy;
                }
                else
                {
                    webProxy = new ProxyTestUtility.ProxyInfo().DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue(PACFILEURL),
                                                                                BusinessConfiguration.GetProxySettingConfigValue(PROXYIP),
                                                                                BusinessConfiguration.GetProxySettingConfigValue(PROXYAUTHETICATIONTYPE),
                                                                                BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE), String.Empty, String.Empty);
                    ARCCommunicator.IAMWebProxy = webProxy;
                }
                string hostUrl = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                if (!string.IsNullOrEmpty(emailAddress))
                {
                    // The client id is sent in the query string and again as the start of the user
                    // agent, followed by the app version.
                    httpWebReq = WebRequest.Create(string.Format("{0}/v3/apis/il-authentication/auth/check?method=POST&httpStatus=F&client={1}", hostUrl, ConnectionParameters.GetClientId())) as HttpWebRequest;
                    if (webProxy != null)
                    {
                        httpWebReq.Proxy = webProxy;
                    }
                    else
                    {
                        httpWebReq.Proxy = WebRequest.GetSystemWebProxy();
                    }
                    httpWebReq.Method = "POST";
                    httpWebReq.Accept = "application/json";
                    httpWebReq.ContentType = "application/json";
                    httpWebReq.UserAgent = ConnectionParameters.GetClientId() + "-" +CommonUtilities.GetAppVersion();
                    httpWebReq.KeepAlive = false;
                    httpWebReq.Timeout = 100000;//100 seconds.
                    // The body is written and the writer disposed before GetResponse, which sends
                    // the request.
                    using (StreamWriter streamWriter = new StreamWriter(httpWebReq.GetRequestStream()))
                    {
                        string json = "{\"data\":{\"email\":\"" + emailAddress + "\"}}";
                        streamWriter.Write(json);
                    }
                    using (HttpWebResponse response = (HttpWebResponse)httpWebReq.GetResponse())
                    {
                        using (var reader = new StreamReader(response.GetResponseStream()))
                        {
                            string responservice = reader.ReadToEnd();
                            if (!string.IsNullOrEmpty(responservice))
                            {
                                Newtonsoft.Json.Linq.JObject jsonRes = Newtonsoft.Json.Linq.JObject.Parse(responservice);
                                if (jsonRes["data"] != null)
                                {
                                    // TryParse accepts "true" or "false" in any case; a missing or
                                    // other value leaves retVal false.
                                    bool.TryParse((string)jsonRes["data"]["migrationRequired"], out retVal);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Reads the session timeout from the gateway session endpoint, using the current session's
        /// connect.sid cookie and IAM bearer token. With neither of them, or with no IAM_HOST, no
        /// request is made and 0 is returned.
        /// </summary>
        private int GetIAMSessionTimeoutInternal()
        {
            int timeout = 0;
            HttpWebRequest httpWebReq = null;
            try
            {
                string hostUrl = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                string sid = string.Empty, token = string.Empty;

                if (Context.currentContext != null && Context.currentContext.ClientSession != null)
                {
                    sid = Context.currentContext.ClientSession.getConnectSid();
                    token = Context.currentContext.ClientSession.getIAMAccessToken();
                }
                if (!string.IsNullOrEmpty(hostUrl))
                {
                    if ((!string.IsNullOrEmpty(sid)) || (!string.IsNullOrEmpty(token)))
                    {
                        httpWebReq = WebRequest.Create(string.Format("{0}/v3/apis/il-gateway/session", hostUrl)) as HttpWebRequest;
                        if (Context.currentContext != null && Context.currentContext.Proxy != null)
                        {
                            httpWebReq.Proxy = Context.currentContext.Proxy.CurrentProxy;
                        }
                        else
                        {
                            httpWebReq.Proxy = WebRequest.GetSystemWebProxy();
                        }
                        httpWebReq.Method = "GET";

                        if (!string.IsNullOrEmpty(sid))
                        {
                            httpWebReq.Headers.Add("Cookie: connect.sid=" + sid);
                        }
                        if (!string.IsNullOrEmpty(token))
                        {
                            httpWebReq.Headers.Add("Authorization: Bearer " + token);
                        }

                        httpWebReq.KeepAlive = false;
                        httpWebReq.Timeout = 100000;//100 seconds.
                        // The last request time is updated before sending, so it counts even when
                        // the call fails.
                        SessionInactivityHelper.UpdateLastRequestTime();
                        using (HttpWebResponse response = (HttpWebResponse)httpWebReq.GetResponse())
                        {
                            using (var reader = new StreamReader(response.GetResponseStream()))
                            {
                                string responservice = reader.ReadToEnd();
                                if (!string.IsNullOrEmpty(responservice))
                                {
                                    Newtonsoft.Json.Linq.JObject jsonRes = Newtonsoft.Json.Linq.JObject.Parse(responservice);
                                    if (jsonRes["data"] != null && jsonRes["data"]["timeout"] != null)
                                    {
                                        try
                                        {
                                            // A timeout that cannot convert to int is ignored,
                                            // leaving 0.
                                            timeout = (int)jsonRes["data"]["timeout"];
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                // Every failure yields 0 except an HTTP 401 reply, which becomes a
                // SessionExpiredException for callers such as RefreshIAMSession and
                // GetIAMSessionTimeout.
                timeout = 0;
                if (ex is WebException)
                {
                    // The using disposes the error response carried by the exception. Response is
                    // null when no reply arrived, and the type check then fails, so 0 is returned.
                    using (WebResponse response = (ex as WebException).Response)
                    {
                        if (response is HttpWebResponse && ((HttpWebResponse)response).StatusCode == HttpStatusCode.Unauthorized)
                        {
                            throw new SessionExpiredException("Session Expired");
                        }
                    }
                }
            }
            return timeout;
        }
    }


}
