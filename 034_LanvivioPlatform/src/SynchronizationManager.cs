/*
 * Acts as a process-wide front end over two communicators. The login communicator handles search
 * and sign-in data, and the ARC communicator handles most workspace, deal, CRM and IAM calls. It
 * also registers every returned business object with the object registry and keeps caches of all
 * workspaces and working sets. Sync work is staged into syncJobMap, then queued in the static
 * syncJobQueue under syncMutex. A monitor thread, started when the singleton is first built,
 * dequeues each QUEUED job, runs it to completion, sets its final status, persists the map and
 * cleans up saved command files in the background. While offline, workspace, template and
 * working-set lists come from files saved on earlier online calls. A Lightstreamer connection
 * feeds allocation notifications through a static event into NotificationSafeQueue, and a timer
 * retries the connection while ReconnectLightStreamer is set.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.NetworkTransfer;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.WorkingSet;
using System.Threading;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Common;
using Lanvivio.Platform.PersistenceHelper;
using System.Linq;
using System.Reflection;
using Lanvivio.Platform.Notifications;
using Lanvivio.Common.BusinessObject.Courier;
using Lightstreamer.DotNet.Client;
using System.Collections;
using System.Diagnostics;
using Lanvivio.Common.Utilities.Communication;
using System.Net;
using Lanvivio.Common.BusinessObject.DMS;
using System.ComponentModel;
using Lanvivio.Common.BusinessObject.WSB;

namespace Lanvivio.Platform
{
    /// <summary>
    /// Primary Communication Manager.
    /// </summary>
    public class SynchronizationManager : IDisposable
    {
        /// <summary>
        /// Client Name constant for Native Client.
        /// </summary>
        private const String CLIENT_NAME = "MELTEVEL";

        public IBulkOperationJob BulkOperationJob;

        /// <summary>
        /// Holds the internal reference to the communicator object
        /// used by this communications manager 
        /// </summary>
        internal ICommunicator LoginCommunicator;
        /// <summary>
        ///  Holds the internal reference to the communicator object
        /// used by this communications manager indirectly in login pages, By using this
        /// communication manager can  support login to WSB or Arc 
        /// </summary>
        private ICommunicator ArcCommunicator;

        /// <summary>
        /// Lightstreamer client built anew by each ConnectWithPushServer call. DisconnectPushServer
        /// closes it and sets it back to null, but only when subscribed table keys exist.
        /// </summary>
        private LSClient _lsClient;
        /// <summary>
        /// Table keys returned by the latest SubscribeItems call. They are copied into
        /// _allTableRefs only when at least one key came back, and that copy is what marks the
        /// connection as successful.
        /// </summary>
        private SubscribedTableKey[] _tableRefs;
        /// <summary>
        /// Copy of the subscribed table keys that DisconnectPushServer passes to UnsubscribeTables
        /// before it closes the client.
        /// </summary>
        private SubscribedTableKey[] _allTableRefs;

        /// <summary>
        /// Matches StartCleanUp, so the monitor thread can run the cleanup of persisted command
        /// files through BeginInvoke and move on to the next job without waiting.
        /// </summary>
        public delegate void StartCleanUpDelegate(List<SyncCreateDocumentCommand> createCmds, List<SyncUpdateDocumentCommand> updateCmds, String userName);
        /// <summary>
        /// Matches StartSyncProcess. RetryUpdateSyncJobs captures the user, session and proxy on
        /// the calling thread and hands them to the asynchronous call, which then builds and binds
        /// its own Context from them.
        /// </summary>
        public delegate void StartSyncProcessDelegate(User user, ISession clientSession, WProxy proxy);

        /// <summary>
        /// The SyncJob Progress Changed Event
        /// </summary>
        public delegate void FinalAllocationNotification(FinalAllocationNotificationEventArgs args);
        /// <summary>
        /// The event starts with an empty lambda, so FinalAllocationProcess can raise it without a
        /// null check. SubscribeToLSNotifications adds the queueing handler at most once.
        /// </summary>
        public static event FinalAllocationNotification FinalAllocationNotificationEvent = (FinalAllocationNotificationEventArgs a) => { };
        /// <summary>
        /// Receives each notification taken from NotificationSafeQueue, wrapped in new args.
        /// ReconnectTimer_Elapsed also raises it with null args when a reconnect is pending and no
        /// current context exists.
        /// </summary>
        public static event FinalAllocationNotification ReloginSyncMngrEventHandler;
        /// <summary>
        /// Written by FinalAllocationProcess just before the event is raised, so it holds the args
        /// of the most recent notification processed.
        /// </summary>
        public static FinalAllocationNotificationEventArgs FinalAllocationArgs { get; set; }
        /// <summary>
        /// Reads through FinalAllocationArgs, so it can only be read after at least one
        /// notification has set that property.
        /// </summary>
        public static String FinalAllocationTransferStatusId { get { return FinalAllocationArgs.TransferStatusId; } }

        /// <summary>
        /// Guards SaveSyncJobsMap only. It is kept separate from syncMutex because SaveSyncJobsMap
        /// is called both from inside syncMutex sections (AddToQueue, RemoveFromQueue, Remove) and
        /// from the monitor thread, which holds no mutex at that point.
        /// </summary>
        private Object thisLock = new Object();

        /// <summary>
        /// A Map to hold all the running sync jobs
        /// </summary>
        private Dictionary<long, SyncJob> syncJobMap = new Dictionary<long, SyncJob>();

        /// <summary>
        /// Queue which holds all the sync jobs.
        /// </summary>
        public static Queue<SyncJob> syncJobQueue = new Queue<SyncJob>();

        /// <summary>
        /// The mutex to wait and lock the queue access
        /// </summary>
        public static Mutex syncMutex = new Mutex();
        /// <summary>
        /// The mutex to wait and lock the job list 
        /// </summary>
        public static Mutex syncJobMutex = new Mutex();

        /// <summary>
        /// Thread that runs monitorSyncJobQueueThread. It is created and started together with the
        /// singleton and aborted by Nested.Stop.
        /// </summary>
        private static Thread monitorSyncQueueThread = null;

        private static Thread syncJobThread = null;
        public static System.Threading.Thread SyncJobThread
        {
            get { return SynchronizationManager.syncJobThread; }
            set { SynchronizationManager.syncJobThread = value; }
        }

        /// <summary>
        /// Holds the lazily created singleton. The first read of Instance builds the manager and
        /// starts the queue monitor, so no queued job runs until some code has touched Instance.
        /// </summary>
        private class Nested
        {
            private static SynchronizationManager _instance;
            public static SynchronizationManager instance
            {
                get
                {
                    if (_instance == null)
                    {
                        _instance = new SynchronizationManager();

                        // A thread created this way is a foreground thread by default. The endless
                        // monitor loop therefore keeps running until Stop aborts it.
                        monitorSyncQueueThread = new Thread(new ThreadStart(monitorSyncJobQueueThread));
                        monitorSyncQueueThread.Start();
                    }
                    return _instance;
                }
            }

            /// <summary>
            /// Aborts the monitor thread, disposes the manager and clears the field. The next
            /// Instance read then builds a fresh manager and starts a new monitor thread. Any
            /// exception from Abort is swallowed so disposal still happens.
            /// </summary>
            public static void Stop()
            {
                if (_instance != null)
                {
                    try
                    {
                        monitorSyncQueueThread.Abort();
                    }
                    catch (Exception) { }
                    _instance.Dispose();
                    _instance = null;
                }
            }
        }

        /// <summary>
        /// Every read goes through Nested.instance. The first read also has the side effect of
        /// starting the background queue monitor.
        /// </summary>
        public static SynchronizationManager Instance
        {
            get
            {
                return Nested.instance;
            }
        }

        /// <summary>
        /// Tears down the singleton and its monitor thread, which also clears the object registry
        /// through Dispose.
        /// </summary>
        public static void StopInstance()
        {
            Nested.Stop();
        }

        /// <summary>
        /// Buffers allocation notifications. Instance_FinalAllocationNotificationEvent enqueues
        /// into it and dispatches at once only while IsLocked is false.
        /// ProcessNextMessageFromSafeQueue clears IsLocked and dispatches the next entry.
        /// </summary>
        public static Lanvivio.Common.Utilities.SafeQueue<NotificationEventData> NotificationSafeQueue = new Lanvivio.Common.Utilities.SafeQueue<NotificationEventData>();
        private static System.ComponentModel.BackgroundWorker _bw = new BackgroundWorker();
        /// <summary>
        /// Set to true when a connect attempt fails or the connection listener reports
        /// DISCONNECTED. ReconnectTimer_Elapsed polls it and clears it before reconnecting.
        /// </summary>
        public bool ReconnectLightStreamer { get; set; }
        /// <summary>
        /// Passed to the timer constructor, but the Interval set right after from
        /// ReconnectExpireSeconds overrides it. With both at 30, the timer fires every 30 * 1000 =
        /// 30000 ms.
        /// </summary>
        static int ReconnectIntervalSeconds = 30;
        static int ReconnectExpireSeconds = 30;
        /// <summary>
        /// Static guard so the queueing handler is attached to FinalAllocationNotificationEvent
        /// only once, however many times SubscribeToLSNotifications runs.
        /// </summary>
        private static bool _isNotificationEventsSubscribed = false;
        public static System.Timers.Timer ReconnectTimer;
        /// <summary>
        /// Set by SetReconnectTimer so LSConnectSubscribe creates the timer only on the first call.
        /// </summary>
        static bool ReconnectTimerConfigured;

        /// <summary>
        /// The login communicator serves workspace search, country and challenge-question lists,
        /// the profile, GetILCWorkspaces and GetSessionToken. GetWorkspaceById falls back to it
        /// when no ARC communicator is set.
        /// </summary>
        public void setLoginCommunicator(ICommunicator loginCommunicator)
        {
            this.LoginCommunicator = loginCommunicator;
        }

        /// <summary>
        /// Serves as the setter for the communicator for non login operations for Synchronization manager
        /// </summary>
        /// <param name="arcComm">
        /// The Communicator object as an Inretface  
        /// </param>
        public void SetArcCommunicator(ICommunicator arcCommunicator)
        {
            // Most methods below use this communicator. Some of them return a default value when
            // it is null, while others, such as GetDealGroupUsers and getWorkspaces, call it
            // directly and need it to be set first.
            this.ArcCommunicator = arcCommunicator;
        }

        /// <summary>
        /// Gets the users who are a part of the DealGroup and whose DealGroupRole matches with the given role.
        /// </summary>
        /// <param name="DealGroupId">Id of the DealGroup.</param>
        /// <param name="Role">DealGroup role of the users to be fetched.</param>
        /// <returns></returns>
        public Dictionary<string, DmsUser> GetDealGroupUsers(string dealGroupId, string role)
        {
            // Direct pass-through; ArcCommunicator must already be set.
            return this.ArcCommunicator.GetDealGroupUsers(dealGroupId, role);
        }

        public Nullable<DateTime> GetLastPasswordResetDateTime(string userId)
        {
            return this.ArcCommunicator.GetLastPasswordResetDateTime(userId);
        }

        public Common.WSBResponse UpdateDMSTransferStatus(NotificationEventData ntv, TransferStatus transferStatus, string error)
        {
            // Builds a DMSTransferStatus from the notification parameters. The deal, deal group
            // and transfer status ids and the version come from the event, the status enum is
            // stored under its name through ToString, and the error text is passed through as
            // given.
            NotificationEventParams ntvParams = ntv.EventParams;
            DMSTransferStatus transfer = new DMSTransferStatus();
            transfer.DealId = ntvParams.DealId;
            transfer.DealGroupId = ntvParams.DealGroupId;
            transfer.TransferStatusId = ntvParams.TransferStatusId;
            transfer.TransferStatus = transferStatus.ToString();
            transfer.Version = ntvParams.VersionId;
            transfer.Error = error;
            return UpdateDMSTransferStatus(transfer);
        }

        public Common.WSBResponse UpdateDMSTransferStatus(DMSTransferStatus transferStatus)
        {
            // The response starts as SUCCESS. If the call succeeds, it is replaced by the
            // communicator's own response.
            Common.WSBResponse response = new Common.WSBResponse { MainResponse = Common.Response.SUCCESS };
            try
            {
                response = this.ArcCommunicator.UpdateDMSTransferStatus(transferStatus);
            }
            catch (Exception ex)
            {
                // Any failure is logged and marks the response as FAILURE.
                // ILCBaseApplicationException is then rethrown so callers can react to it, while
                // other exceptions only reach the caller as the FAILURE response.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                response.MainResponse = Common.Response.FAILURE;
                if (ex is ILCBaseApplicationException)
                {
                    throw;
                }
            }
            return response;
        }

        public List<WorkspaceUserDetails> CreateGudUsers(List<WorkspaceUserDetails> workspaceUserDetails)
        {
            // Direct pass-through to the ARC communicator.
            return this.ArcCommunicator.CreateGudUsers(workspaceUserDetails);
        }

        /// <summary>
        /// Serach for the exchanges available with the current user who is logged in and matching the search 
        /// criterias sent 
        /// </summary>
        /// <param name="user">
        /// The current user for whom exchanges are being searched 
        /// </param>
        /// <param name="p_workspaceName">
        /// The string containing the name for the search.
        /// </param>
        /// <param name="p_description">
        /// The string containing the Description for the search.
        /// </param>
        /// <param name="p_hostName">
        /// The string containing the HostName for the search.
        /// </param>
        /// <param name="p_industryCode">
        /// The string containing the IndustryCode for the search.
        /// </param>
        /// <param name="p_phase">
        /// The string containing the Phase for the search.
        /// </param>
        ///  <param name="p_viewType">
        /// The string containing the View Type for the search.
        /// </param>
        /// <returns>
        /// Returns a workspace collection matching the search criteria 
        /// </returns>
        public AbstractWorkspace[] searchWorkspaces(IUser user, String p_workspaceName, String p_description, String p_hostName,
                                                    String p_industryCode, String p_phase, String p_viewType, bool p_ExactMatchWithWSName)
        {
            AbstractWorkspace[] workspacesarray;
            AbstractWorkspace searchedWS = null;
            ObjectRegistry reg = ObjectRegistry.getInstance();
            // A disconnected user gets null at once, without any server call and without the saved
            // lists that getWorkspaces falls back to.
            if (user.NetWorkStatus == NetWorkStatus.DISCONNECTED)
            {
                return null;
            }
            else
            {



                // Search goes through the login communicator. Only the returned objects that are
                // kept below are brought online and registered.
                workspacesarray = this.LoginCommunicator.searchWorkspaces(user, p_workspaceName, p_description, p_hostName, p_industryCode, p_phase, p_viewType);
                if (p_ExactMatchWithWSName)
                {
                    if (workspacesarray != null)
                    {
                        foreach (AbstractWorkspace item in workspacesarray)
                        {
                            // Comparison is case-insensitive through ToLower on both sides. The
                            // first match wins and the loop stops, so this path needs a non-null
                            // p_workspaceName.
                            if (item.ILname.ToLower().Equals(p_workspaceName.ToLower()))
                            {
                                searchedWS = item;
                                searchedWS.online();
                                // Each registered object takes the next region id from the shared
                                // registry, so only the matched workspace uses one up here.
                                searchedWS.register(reg.NextRegionId);
                                break;
                            }
                        }
                    }
                    if (searchedWS != null)
                    {
                        // Exact-match mode returns either a one-element array or null. It never
                        // returns an empty array.
                        return new AbstractWorkspace[] { searchedWS };
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    if (workspacesarray != null)
                    {
                        foreach (AbstractWorkspace item in workspacesarray)
                        {
                            // Every search result is brought online and registered, in server
                            // order.
                            item.online();
                            item.register(reg.NextRegionId);
                        }
                    }
                    return workspacesarray;
                }
            }
        }

        /// <summary>
        /// Searches for the first ARC workspace to which the passed workspace is linked to.  
        /// </summary>
        /// <returns>
        /// Returns a workspace object.
        /// </returns>
        private AbstractWorkspace GetFirstArcWorkspace()
        {
            // Returns the first ArcEnabled entry of a freshly fetched list. getAllWorkspaces also
            // overwrites the cached list as a side effect. Any exception is logged and gives null.
            AbstractWorkspace arcWorkspace = null;
            try
            {
                AbstractWorkspace[] allWorkspaces = this.getAllWorkspaces(Context.currentContext.User);
                if (allWorkspaces != null && allWorkspaces.Length > 0)
                {
                    foreach (AbstractWorkspace _tempWorkspace in allWorkspaces)
                    {
                        if (_tempWorkspace.ArcEnabled)
                        {
                            arcWorkspace = _tempWorkspace;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
            }

            return arcWorkspace;
        }

        /// <summary>
        /// Retrieves the cross workspace batch details.
        /// </summary>
        /// <param name="batchId">Contains the batch Id.</param>
        /// <returns>
        /// Returns an Abstract Document collection.
        /// </returns>
        public IDocument[] GetCrossWSBatchDetails(String batchId)
        {
            IDocument[] documentCollection = null;
            // An empty or null batch id gives null without any server call.
            if (String.IsNullOrEmpty(batchId) == false)
            {
                AbstractWorkspace[] allWorkspaces = this.getAllWorkspaces(Context.currentContext.User);
                // The first ARC workspace is only used to reach a communicator. The batch query
                // itself receives the full workspace list. If there is no ARC workspace or no
                // list, the result is null.
                AbstractWorkspace dummyArcWorkspace = this.GetFirstArcWorkspace();

                if (dummyArcWorkspace != null && allWorkspaces != null && allWorkspaces.Length > 0)
                {
                    documentCollection = dummyArcWorkspace.getCommunicator().GetCrossWorkspaceBatchDetails(batchId, allWorkspaces);
                }
            }

            return documentCollection;
        }

        public AbstractWorkspace GetWorkspaceById(String workspaceId)
        {
            ObjectRegistry reg = ObjectRegistry.getInstance();
            AbstractWorkspace wsbWorkSpace = null;

            // Prefers the ARC communicator and falls back to the login communicator. The same
            // choice is made again further down for the search-exchange lookup.
            if (this.ArcCommunicator != null)
            {
                wsbWorkSpace = this.ArcCommunicator.GetWorkspaceById(workspaceId);
            }
            else
            {
                wsbWorkSpace = this.LoginCommunicator.GetWorkspaceById(workspaceId);
            }
            if (wsbWorkSpace != null)
            {
                this.LoadWorkSpaceSettings(wsbWorkSpace);
                // Any security level other than NONE marks the workspace as secured.
                // AssignHtmlViewProperty relies on that flag to grant both HTML-view flags.
                if (wsbWorkSpace.WorkspaceSettings.WorkspaceSecurityLevel != Lanvivio.Common.BusinessObject.WorkspaceSecurity.NONE)
                {
                    wsbWorkSpace.IsSecuredWorkspace = true;
                }
                AbstractWorkspace[] searchedWorkspaces = null;
                searchedWorkspaces = (this.ArcCommunicator ?? this.LoginCommunicator).GetSearchExchanges();
                // The found/not-found result is ignored here. A workspace missing from the search
                // results is still returned, and it keeps its default HTML-view flags.
                AssignHtmlViewProperty(wsbWorkSpace, searchedWorkspaces);
                wsbWorkSpace.online();
                wsbWorkSpace.register(reg.NextRegionId);
            }

            return wsbWorkSpace;
        }

        /// <summary>
        /// This method return collection of user details for specified collection of user emailId
        /// </summary>
        /// <param name="emailIds">UserEmail Collection</param>
        /// <returns>Collection of WorkspaceUserDetails</returns>
        public List<WorkspaceUserDetails> getUserDetails(params string[] emailIds)
        {
            // Session-expiry and multi-factor exceptions propagate so the caller can
            // re-authenticate. Any other failure is logged and gives null.
            List<WorkspaceUserDetails> userDetails = null;
            try
            {
                userDetails = this.ArcCommunicator.GetMasterUserDetails(emailIds);
            }
            catch (SessionExpiredException)
            {
                throw;
            }
            catch (MultiFactorAuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return userDetails;
        }

        /// <summary>
        /// This method return collection of user details for specified collection of user emailId
        /// </summary>
        /// <param name="allUserDetails">Boolean flag to get all users</param>
        /// <param name="emailIds">UserEmail Collection</param>
        /// <returns>Collection of WorkspaceUserDetails</returns>
        public List<WorkspaceUserDetails> getUserDetails(bool allUserDetails, params string[] emailIds)
        {
            // Same error policy as the overload above. allUserDetails is passed through to the
            // communicator.
            List<WorkspaceUserDetails> userDetails = null;
            try
            {
                userDetails = this.ArcCommunicator.GetMasterUserDetails(allUserDetails, emailIds);
            }
            catch (SessionExpiredException)
            {
                throw;
            }
            catch (MultiFactorAuthenticationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return userDetails;
        }

        /// <summary>
        /// Gets All the Arc powered workspaces  the user is  a part of 
        /// </summary>
        /// <returns>
        /// Returns array of Abstract Arc Enabled Workspace 
        /// Will return null if there is no arc workspace for the given user .
        /// </returns>
        public AbstractWorkspace[] getWorkspaces(IUser user)
        {
            // Collects only the workspaces that also appear in the search-exchange results. This
            // both removes duplicates and copies the HTML-view flags.
            List<AbstractWorkspace> ilcWorkspaces = new List<AbstractWorkspace>();
            AbstractWorkspace[] workspacesarraylist;
            AbstractWorkspace[] workspacesarray = null;
            ObjectRegistry reg = ObjectRegistry.getInstance();
            if (user.NetWorkStatus == NetWorkStatus.DISCONNECTED)
            {
                // Offline path: uses the list saved by an earlier online call. Entries whose own
                // workspace file is missing are flagged DisableForWork.
                workspacesarraylist = this.RetreiveWorkspaceList(user.Name);

                if (workspacesarraylist != null)
                {
                    workspacesarraylist = this.UpdateWorkspaceList(workspacesarraylist, user.Name);
                }
                else
                {
                    // If no saved list exists, offline mode cannot continue, so a communication
                    // exception with a fixed error code is thrown.
                    WSBCommunicationException ex = new WSBCommunicationException("There is no saved workspace list.", null);
                    ex.ErrorCode = "IL_2_002_001";
                    throw ex;
                }
            }
            else
            {
                // Online path: fetches only the workspaces the user can update, plus the
                // search-exchange list used to filter them.
                workspacesarraylist = this.ArcCommunicator.GetAllWorkspacesWhereCanUpdate(user);
                var searchedWorkspaces= ArcCommunicator.GetSearchExchanges();
                // To avoid adding duplicate WorkSpaces.
                if (workspacesarraylist != null)
                {
                    foreach (AbstractWorkspace ws in workspacesarraylist)
                    {
                        // Keeps a workspace only if AssignHtmlViewProperty finds it in the search
                        // results. When that list is null or empty, every workspace is dropped and
                        // the result is an empty array.
                        if (AssignHtmlViewProperty(ws, searchedWorkspaces))
                        {
                            ilcWorkspaces.Add(ws);
                        }

                    }
                    workspacesarraylist = ilcWorkspaces.ToArray();
                }
            }

            if (workspacesarraylist != null)
            {
                foreach (AbstractWorkspace ws in workspacesarraylist)
                {
                    ws.online();
                    ws.register(reg.NextRegionId);
                }
                // Both online and offline results are saved again, so the next disconnected call
                // sees the latest list.
                this.SaveWorkspaceList(workspacesarraylist, user.Name);
            }

            workspacesarray = workspacesarraylist;


            return workspacesarray;
        }

        /// <summary>
        /// Get the IDs of all workspaces where can update .
        /// </summary>
        /// <returns>
        /// Returns Array of workspace IDs .
        /// </returns>
        public String[] GetAllWorkspaceIDs()
        {
            // Direct pass-through; ArcCommunicator must already be set.
            return this.ArcCommunicator.GetAllWorkspaceIDs();
        }

        /// <summary>
        /// Gets the list of arc powered workspaces i.e all the workspace including reader comment viewer and folder plus
        /// and the user is a lias on .
        /// </summary>
        /// <param name ="user">
        /// The logged in user object to get all linked workspaces.
        /// </param>
        /// <returns>
        /// AbstractWorkspace[] containing all arc linked workspaces .
        /// </returns>
        public AbstractWorkspace[] getAllWorkspaces(IUser user, IWorkspace workspaceToInclude)
        {
            // Returns the cached allWorkspaces when it is set. Otherwise it fills the cache, but
            // only when the user's network status is NORMAL. In any other status the cache stays
            // null and null is returned.
            if (allWorkspaces == null)
            {
                ObjectRegistry reg = ObjectRegistry.getInstance();
                AbstractWorkspace workspaceToIncludeAsWorkspaceType = workspaceToInclude as AbstractWorkspace;
                //Once Login communicator is deprecated we need to change the var to Communicator instead of 
                // ArcCommunicator.

                if (user.NetWorkStatus == NetWorkStatus.NORMAL)
                {
                    AbstractWorkspace[] all = ArcCommunicator.GetAllWorkspaces(user);
                    allWorkspaces = new AbstractWorkspace[all.Length];
                    for (int i = 0; i < all.Length; i++)
                    {
                        // Entries with the same ILuri as workspaceToInclude are replaced by that
                        // instance. The caller's object then becomes the one held in the cache,
                        // and no second copy is made.
                        if (all[i].ILuri == workspaceToIncludeAsWorkspaceType.ILuri)
                        {
                            allWorkspaces[i] = workspaceToIncludeAsWorkspaceType;
                        }
                        else
                        {
                            allWorkspaces[i] = all[i];
                        }

                    }
                }

                if (allWorkspaces != null)
                {
                    // To avoid adding duplicate WorkSpaces.
                    AbstractWorkspace[] searchedWorkspaces = null;
                    searchedWorkspaces = ArcCommunicator.GetSearchExchanges();
                    List<AbstractWorkspace> ilcWorkspaces = new List<AbstractWorkspace>();
                    foreach (AbstractWorkspace ws in allWorkspaces)
                    {
                        // The same search-exchange filter as getWorkspaces. Workspaces missing
                        // from the search results drop out of the cache.
                        if (AssignHtmlViewProperty(ws, searchedWorkspaces))
                        {
                            ilcWorkspaces.Add(ws);
                        }

                    }
                    allWorkspaces = ilcWorkspaces.ToArray();
                    foreach (AbstractWorkspace ws in allWorkspaces)
                    {
                        // The included workspace is the caller's instance, so it is skipped here.
                        // Only the other entries are brought online and registered.
                        if (ws.ILuri != workspaceToIncludeAsWorkspaceType.ILuri)
                        {
                            ws.online();
                            ws.register(reg.NextRegionId);

                        }
                    }
                }

                return allWorkspaces;
            }
            else
            {
                return allWorkspaces;
            }
        }

        public AbstractWorkspace[] GetAllLoadedWorkspaces(IUser user)
        {
            // Uses the cache when present. Otherwise the one-argument getAllWorkspaces fetches and
            // fills it.
            if (allWorkspaces == null)
            {
                return this.getAllWorkspaces(user);
            }
            else
            {
                return allWorkspaces;
            }
        }

        public AbstractWorkspace[] getAllWorkspaces(IUser user)
        {
            // Always queries the server, even when a cache exists, and overwrites allWorkspaces
            // with the result. When the network status is not NORMAL, the cache is reset to null.
            AbstractWorkspace[] all = null;
            AbstractWorkspace[] searchedWorkspaces = null;
            List<AbstractWorkspace> ilcWorkspaces = new List<AbstractWorkspace>();
            ObjectRegistry reg = ObjectRegistry.getInstance();
            if (user.NetWorkStatus == NetWorkStatus.NORMAL)
            {
                all = ArcCommunicator.GetAllWorkspaces(user);
                searchedWorkspaces = ArcCommunicator.GetSearchExchanges();
            }

            if (all != null)
            {
                // To avoid adding duplicate WorkSpaces.
                foreach (AbstractWorkspace ws in all)
                {
                    // Drops workspaces that are not in the search-exchange list and copies the
                    // HTML-view flags of those that are. A null search list leaves the result
                    // empty.
                    if (AssignHtmlViewProperty(ws, searchedWorkspaces))
                    {
                        ilcWorkspaces.Add(ws);
                    }
                }
                all = ilcWorkspaces.ToArray();
                foreach (AbstractWorkspace ws in all)
                {
                    ws.online();
                    ws.register(reg.NextRegionId);
                }
            }

            this.allWorkspaces = all;
            return this.allWorkspaces;
        }
        /// <summary>
        /// Checks if the passed ILC workspace is available in search collection.
        /// if Workspace is availabe, assigns the HTML view properties to ILC Workspace. 
        /// </summary>
        /// <param name="workspace">ILC Workspace object which has to be checked in search collection.</param>
        /// <param name="searchedWorkspaces">Search Result Collection</param>
        /// <returns>True is the ILC Workspace is in search collection.</returns>
        private bool AssignHtmlViewProperty(AbstractWorkspace workspace, AbstractWorkspace[] searchedWorkspaces)
        {
            // Matches by workspace ID. Example: a secured workspace whose search entry has HTML
            // view enabled gets both IsHTMLViewEnabledWorkspace and
            // IsHTMLViewEnabledSecuredWorkspace set to true. An unsecured one only copies the
            // search entry's IsHTMLViewEnabledWorkspace value. A workspace that is not found is
            // left unchanged and false is returned.
            bool workspaceFound = false;
            if (searchedWorkspaces != null && searchedWorkspaces.Length > 0)
            {
                string currentID = workspace.getWorkSpaceID();
                AbstractWorkspace SearchedWorkspace = (from i in searchedWorkspaces where i.WorkSpaceID == currentID select i).FirstOrDefault();
                if (SearchedWorkspace != null)
                {
                    workspaceFound = true;
                    if (workspace.IsSecuredWorkspace && SearchedWorkspace.IsHTMLViewEnabledWorkspace)
                    {
                        workspace.IsHTMLViewEnabledWorkspace = true;
                        workspace.IsHTMLViewEnabledSecuredWorkspace = true;
                    }
                    else
                    {
                        workspace.IsHTMLViewEnabledWorkspace = SearchedWorkspace.IsHTMLViewEnabledWorkspace;
                    }
                }
            }
            return workspaceFound;
        }

        /// <summary>
        /// Gets the list of all working sets the user is a part of 
        /// </summary>
        /// <param name ="user">
        /// the logged in user 
        /// </param>
        /// <returns>
        /// an array of working sets 
        /// </returns>
        public AbstractWorkingSet[] GetAllWorkingSets(IUser user)
        {
            // Cached after the first call. The cache is only filled from the server when the
            // network status is NORMAL, and CleanUpAllWorkspaces does not reset it.
            if (allWorkingSets == null)
            {
                AbstractWorkingSet[] workingSets = null;
                ObjectRegistry reg = ObjectRegistry.getInstance();
                if (user.NetWorkStatus == NetWorkStatus.NORMAL)
                {
                    workingSets = this.ArcCommunicator.GetWorkingSets(user, WorkingSetType.ALL);
                }

                if (workingSets != null)
                {
                    foreach (AbstractWorkingSet ws in workingSets)
                    {
                        ws.online();
                        ws.register(reg.NextRegionId);
                    }
                }

                this.allWorkingSets = workingSets;
                return this.allWorkingSets;
            }
            else
            {
                return this.allWorkingSets;
            }
        }

        /// <summary>
        /// Reset all cached workspaces, (useful for a restart when userName and password are reused).
        /// </summary>
        public void CleanUpAllWorkspaces()
        {
            // Clears only the workspace cache, so the next getAllWorkspaces or
            // GetAllLoadedWorkspaces call fetches again. Cached working sets are kept until
            // Dispose.
            allWorkspaces = null;
        }
        /// <summary>
        /// To get the collection of DocumentInfo structure for the document collection passed as parameter 
        /// </summary>
        /// <param name="documentParameterList"></param>
        /// <returns></returns>
        public List<DocumentInfo> GetDocumentListForDownLoad(DocumentParameter documentParameterList)
        {
            return ArcCommunicator.GetDocumentListForDownLoad(documentParameterList);
        }

        /// <summary>
        /// This function loads the workspace with automatic download of comments
        /// as part of the load process .
        /// </summary>
        /// <param name ="workspace">
        /// The workspace to be loaded 
        /// </param>
        public void LoadWorkspaceWithComments(AbstractWorkspace workspace)
        {


            ICommunicator arcComm = workspace.getCommunicator();

            // ARC workspaces apply settings first, then ask for the multi-factor entry if the
            // workspace is secured, then accept the agreement, and then download. Only this branch
            // sets AgreementAccepted.
            if (workspace.ArcEnabled)
            {
                arcComm.SetWorkspaceSettings(workspace);

                if (workspace.IsSecuredWorkspace)
                {
                    workspace.GetMultiFactorEntry(null, null,null);
                }
                arcComm.acceptWorkspaceAgreement(workspace.ILuri);

                workspace.isAgreementCallDone = true;

                workspace.AgreementAccepted = true;
                arcComm.DownloadWorkspaceWithComments(workspace);


            }
            else
            {
                // Other workspaces accept the agreement through their separate
                // AgreementCommunicator before settings are applied. There is no multi-factor
                // step.
                AgreementCommunicator agCom = workspace.AgreementCommunicator;
                agCom.acceptWorkspaceAgreement(workspace.ILuri);
                workspace.isAgreementCallDone = true;
                arcComm.SetWorkspaceSettings(workspace);
                arcComm.DownloadWorkspaceWithComments(workspace);
            }

        }
        /// <summary>
        /// This function loads the workspace with automatic download of comments and  down load the latest  permissions
        /// as part of the load process .
        /// </summary>
        /// <param name ="workspace">
        /// The workspace to be loaded 
        /// </param>
        public void LoadWorkspaceForTimebound(AbstractWorkspace workspace)
        {
            // Same sequence as LoadWorkspaceWithComments, followed in both branches by a download
            // of the workspace's content permissions.
            ICommunicator arcComm = workspace.getCommunicator();

            if (workspace.ArcEnabled)
            {
                arcComm.SetWorkspaceSettings(workspace);

                if (workspace.IsSecuredWorkspace)
                {
                    workspace.GetMultiFactorEntry(null, null,null);
                }
                arcComm.acceptWorkspaceAgreement(workspace.ILuri);

                workspace.isAgreementCallDone = true;

                workspace.AgreementAccepted = true;

                arcComm.DownloadWorkspaceWithComments(workspace);

                arcComm.GetWorkspaceContentPermissions(workspace);
            }
            else
            {
                AgreementCommunicator agCom = workspace.AgreementCommunicator;
                agCom.acceptWorkspaceAgreement(workspace.ILuri);
                workspace.isAgreementCallDone = true;
                arcComm.SetWorkspaceSettings(workspace);
                arcComm.DownloadWorkspaceWithComments(workspace);
                arcComm.GetWorkspaceContentPermissions(workspace);
            }
        }
        /// <summary>
        /// This function loads the workspace with comments after the specified date as part of the load process .
        /// </summary>
        /// <param name ="workspace">
        /// The workspace to be loaded 
        /// </param>
        /// <param name ="retrievalDate">
        /// The date after which content and comments are to be retrived 
        /// </param>        
        public void LoadWorkspaceWithComments(AbstractWorkspace workspace, DateTime retrievalDate)
        {
            ICommunicator arcComm = workspace.getCommunicator();
            // The date-based load runs the communicator's open checks in place of the agreement
            // and multi-factor steps, then downloads only content and comments after
            // retrievalDate.
            arcComm.OpenWorkspaceChecks(workspace);
            arcComm.SetWorkspaceSettings(workspace);
            arcComm.DownloadWorkspaceByDate(workspace, retrievalDate);
        }

        public Country[] GetAllSupportedCountries()
        {
            // Country, challenge-question and profile lookups use the login communicator, so they
            // can run before an ARC communicator is set.
            return this.LoginCommunicator.GetAllSupportedCountries();
        }

        public ChallengeQuestion[] GetAllSupportedChallengeQuestions()
        {
            return this.LoginCommunicator.GetAllSupportedChallengeQuestions();
        }

        public Dictionary<string, string> GetUsersEmailChangeHistory(List<string> userList)
        {
            // Pass-through to the ARC communicator.
            return this.ArcCommunicator.GetUsersEmailChangeHistory(userList);
        }

        public UserProfileData GetMyUserProfileData()
        {
            return this.LoginCommunicator.GetMyUserProfileData();
        }

        public AbstractWorkspace[] GetILCWorkspaces(IUser user, IWorkspace workspaceToInclude)
        {
            // The included workspace, if any, is placed first in the result, and matching search
            // results follow it.
            List<AbstractWorkspace> searchedWorkspaces = new List<AbstractWorkspace>();
            if (workspaceToInclude != null)
            {
                searchedWorkspaces.Add(workspaceToInclude as AbstractWorkspace);
            }
            Dictionary<String, AbstractWorkspace> myExchanges = new Dictionary<string, AbstractWorkspace>();
            ObjectRegistry reg = ObjectRegistry.getInstance();
            AbstractWorkspace[] workspacesarray = null;
            // Searches by the resource-defined prefix through the login communicator, with all
            // other criteria left empty.
            AbstractWorkspace[] workspacesarraylist = LoginCommunicator.searchWorkspaces(user, Common.ILResources.ILResources.GetString("WS_MyExchange_Prefix"), "", "", "", "", "");
            if (workspacesarraylist != null && workspacesarraylist.Length > 0)
            {
                foreach (AbstractWorkspace ws in workspacesarraylist)
                {
                    // Keeps ARC-enabled workspaces whose name starts with the prefix and has an
                    // '@' after its first character, and skips the workspace already included by
                    // ID.
                    if ((ws.ArcEnabled) &&
                        ws.getName().StartsWith(Common.ILResources.ILResources.GetString("WS_MyExchange_Prefix")) &&
                        ws.getName().IndexOf('@') > 0 &&
                        (workspaceToInclude == null || ws.getWorkSpaceID() != workspaceToInclude.getWorkSpaceID()))
                    {
                        // The display prefix is swapped for the replacement resource string. The
                        // key used for the lookup below is what remains after that replacement
                        // prefix is removed and the text is trimmed.
                        ws.ILname = ws.getName().Replace(Common.ILResources.ILResources.GetString("WS_MyExchange_Prefix"), Common.ILResources.ILResources.GetString("WS_MyExchange_Replace_Prefix"));
                        searchedWorkspaces.Add(ws);
                        ws.online();
                        ws.register(reg.NextRegionId);
                        String userName = ws.ILname.Replace(Common.ILResources.ILResources.GetString("WS_MyExchange_Replace_Prefix"), "").Trim();
                        myExchanges.Add(userName, ws);
                    }
                }
            }

            if (myExchanges.Count > 0)
            {
                List<string> userNames = new List<string>(myExchanges.Keys);
                Dictionary<string, string> userLoginIdsAndUserNames = new Dictionary<string, string>();
                try
                {
                    // Session-expiry and multi-factor exceptions propagate. Any other lookup
                    // failure is logged, and the names keep their replaced prefix without the
                    // user-name substitution.
                    userLoginIdsAndUserNames = LoginCommunicator.GetMasterUserNames(userNames);
                }
                catch (SessionExpiredException)
                {
                    throw;
                }
                catch (MultiFactorAuthenticationException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex);
                }

                if (userLoginIdsAndUserNames != null && userLoginIdsAndUserNames.Count > 0)
                {
                    foreach (string userNameEmailId in userLoginIdsAndUserNames.Keys)
                    {
                        if (myExchanges.ContainsKey(userNameEmailId))
                        {
                            AbstractWorkspace ilcWs = myExchanges[userNameEmailId];
                            // Each key returned by the lookup is replaced inside the workspace
                            // name by the value mapped to it. Keys without a matching workspace
                            // are ignored.
                            ilcWs.ILname = ilcWs.ILname.Replace(userNameEmailId, userLoginIdsAndUserNames[userNameEmailId]);
                        }
                    }
                }
            }

            workspacesarray = searchedWorkspaces.ToArray();

            return workspacesarray;
        }

        /// <summary>
        /// This function to get the last login date and time
        /// </summary>
        /// <returns>
        /// DateTime object
        /// </returns>
        public DateTime GetLastLoginDate()
        {
            // Returns DateTime.MinValue when no ARC communicator is set, so callers can tell that
            // no date is available.
            if (this.ArcCommunicator != null)
            {
                return ArcCommunicator.GetLastLoginDate();
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// This function to get the session token to be sent with collaboration APIs.
        /// </summary>
        /// <returns>
        /// A string as session token (if ARC is available) else empty string
        /// </returns>
        public string GetSessionToken()
        {
            string sessionToken = string.Empty;
            // The token comes from the communicator of the dummy ARC workspace that the login
            // communicator supplies. Without one, the result is an empty string.
            AbstractWorkspace arcWorkspace = LoginCommunicator.GetDummyArcWorkspace();
            if (arcWorkspace != null)
            {
                sessionToken = arcWorkspace.getCommunicator().GetSessionToken();
            }
            return sessionToken;
        }

        // GetSessionTimeout has been enhanced to set default value to 60 minuts in case of failure/exception
        // this has been done to facilate any failure within the client memeber functionality when atttempting to generate
        // hyperlink for email
        public int GetSessionTimeout()
        {
            int sessionTimeout = 60;
            // A login counts as IAM when the current session has a non-empty connect SID. That
            // choice selects which server timeout is asked for.
            bool isIAM = false;

            // check IAM login
            if ((Context.currentContext != null) &&
                (Context.currentContext.ClientSession != null) &&
                (!string.IsNullOrEmpty(Context.currentContext.ClientSession.getConnectSid())))
            {
                isIAM = true;
            }

            if (this.ArcCommunicator != null)
            {
                if (isIAM)
                {
                    sessionTimeout = ArcCommunicator.GetIAMSessionTimeout();
                }
                else
                {
                    sessionTimeout = ArcCommunicator.GetSessionTimeout();
                }
            }

            return sessionTimeout;
        }

        /// <summary>
        /// This function to get the session token to be sent with collaboration APIs.
        /// </summary>
        /// <returns>
        /// A string as session token (if ARC is available) else empty string
        /// </returns>
        public string GetTempSessionToken()
        {
            string sessionToken = string.Empty;

            // Empty string when no ARC communicator is set.
            if (this.ArcCommunicator != null)
            {
                sessionToken = ArcCommunicator.GetTempSessionToken();
            }

            return sessionToken;
        }

        /// <summary>
        ///Loads a workspace which is yet to be loaded , identified by the workspace object .
        /// </summary>
        /// <param name ="workspace">
        /// The workspace object .
        /// </param>
        public void loadWorkspace(AbstractWorkspace workspace)
        {
            // Disabled workspaces are skipped silently. Otherwise the order is: fetch workspace
            // data, ask for the multi-factor entry if secured, accept the agreement, run the limit
            // check, then download.
            if (!workspace.hasStatus(ChangeStatus.DISABLED))
            {
                ICommunicator wsComm = workspace.getCommunicator();

                wsComm.getWorkspaceData(workspace);

                if (workspace.IsSecuredWorkspace)
                {
                    workspace.GetMultiFactorEntry(null, null,null);
                }
                wsComm.acceptWorkspaceAgreement(workspace.ILuri);
                workspace.isAgreementCallDone = true;

                // Limits are checked once per workspace object. The flag is set before the error
                // is raised, so a later call to loadWorkspace skips the check and goes on to the
                // download.
                if (workspace.ArcEnabled && workspace.isExchangeLimitValidationDone == false)
                {
                    String errorMessage = workspace.ValidateLimits();
                    workspace.isExchangeLimitValidationDone = true;

                    if (!String.IsNullOrEmpty(errorMessage))
                        throw new ExchangeValidationException(errorMessage);
                }

                wsComm.downloadWorkspace(workspace);
            }
        }

        /// <summary>
        /// This function loads the workspace as light weight independendt of the 
        /// complete workspace list structure (folders ) , the workspace object is 
        /// assumed to be light weight with only its IPA filled in the objects 
        /// security attribute.
        /// </summary>
        /// <param name="workspace">
        /// The light weight workspace object to be downloaded 
        /// </param>
        public void LoadOnlyDocuments(AbstractWorkspace workspace)
        {
            if (!workspace.hasStatus(ChangeStatus.DISABLED))
            {
                // Only ARC workspaces are loaded here. Other workspaces, like disabled ones,
                // return without doing anything.
                if (workspace.ArcEnabled)
                {
                    ICommunicator wsComm = workspace.getCommunicator();
                    wsComm.getWorkspaceData(workspace);

                    if (workspace.IsSecuredWorkspace)
                    {
                        workspace.GetMultiFactorEntry(null, null,null);
                    }
                    wsComm.acceptWorkspaceAgreement(workspace.ILuri);
                    workspace.isAgreementCallDone = true;
                    wsComm.DownloadOnlyDocuments(workspace);
                }
            }
        }

        /// <summary>
        /// This function loads the workspace as light weight independendt of the 
        /// complete workspace list structure (folders ) , the workspace object is 
        /// assumed to be light weight with only its IPA filled in the objects 
        /// security attribute.
        /// </summary>
        /// <param name="workspace">
        /// The light weight workspace object to be downloaded 
        /// </param>
        public void LoadOnlyFolders(AbstractWorkspace workspace)
        {
            if (!workspace.hasStatus(ChangeStatus.DISABLED))
            {
                // Unlike LoadOnlyDocuments, this runs for any workspace that is not disabled,
                // whether or not it is ARC-enabled.
                ICommunicator wsComm = workspace.getCommunicator();
                wsComm.getWorkspaceData(workspace);

                if (workspace.IsSecuredWorkspace)
                {
                    workspace.GetMultiFactorEntry(null, null,null);
                }
                wsComm.acceptWorkspaceAgreement(workspace.ILuri);
                workspace.isAgreementCallDone = true;
                wsComm.DownloadOnlyFolders(workspace);


            }
        }

        public void LoadOnlyDocumentsBySmartFilters(AbstractWorkspace workspace, List<string> workspaceFolderIds)
        {
            // Same preparation steps as LoadOnlyFolders, then downloads only the documents under
            // the given folder ids.
            if (!workspace.hasStatus(ChangeStatus.DISABLED))
            {
                ICommunicator wsComm = workspace.getCommunicator();
                wsComm.getWorkspaceData(workspace);

                if (workspace.IsSecuredWorkspace)
                {
                    workspace.GetMultiFactorEntry(null, null, null);
                }
                wsComm.acceptWorkspaceAgreement(workspace.ILuri);
                workspace.isAgreementCallDone = true;
                wsComm.DownloadOnlyDocumentsBySmartFilters(workspace, workspaceFolderIds);
            }
        }

        public void SetDocuments(AbstractWorkspace workspace, List<ContentObject> documents)
        {
            if (!workspace.hasStatus(ChangeStatus.DISABLED))
            {
                // Hands the given documents to the workspace's own communicator. Disabled
                // workspaces are skipped.
                workspace.getCommunicator().SetDocuments(workspace, documents);
            }
        }

        /// <summary>
        /// This function loads the batch by querying using the batchid
        /// </summary>
        /// <param name="workspace">
        /// The cross workspace type
        /// </param>
        /// <param name="batchId">
        /// The batch id
        /// </param>
        public void RetrieveDocumentsByBatchId(AbstractWorkspace workspace, string batchId)
        {
            if (!workspace.hasStatus(ChangeStatus.DISABLED))
            {
                // Same data, multi-factor and agreement steps as the other loaders, then fetches
                // the documents that belong to the batch id.
                ICommunicator wsComm = workspace.getCommunicator();
                wsComm.getWorkspaceData(workspace);

                if (workspace.IsSecuredWorkspace)
                {
                    workspace.GetMultiFactorEntry(null, null,null);
                }
                wsComm.acceptWorkspaceAgreement(workspace.ILuri);
                workspace.isAgreementCallDone = true;
                wsComm.RetrieveDocumentsByBatchId(workspace, batchId);
            }
        }

        /// <summary>
        /// Loads a workspace structure by populating only the top level folders for the workspace.
        /// </summary>
        /// <param name ="workspace">
        /// The workspace object whose structure is to be loaded . 
        /// </param>
        public void loadTopFolders(AbstractWorkspace workspace)
        {
            if (!workspace.hasStatus(ChangeStatus.DISABLED))
            {
                // Skips the workspace-data and multi-factor steps that the other loaders run. It
                // only accepts the agreement and downloads.
                ICommunicator wsComm = workspace.getCommunicator();
                wsComm.acceptWorkspaceAgreement(workspace.ILuri);
                workspace.isAgreementCallDone = true;
                wsComm.downloadWorkspace(workspace);

            }
        }


        public bool IsInSynchQueue(AbstractWorkspace workspace)
        {
            // Scans syncJobMap without taking syncMutex. Only jobs that are STAGED, UPDATING or
            // QUEUED count, matched by workspace ID.
            bool result = false;

            foreach (KeyValuePair<long, SyncJob> sj in this.syncJobMap)
            {
                if ((SyncJobStatus)sj.Value.DisplayStatus == SyncJobStatus.STAGED || (SyncJobStatus)sj.Value.DisplayStatus == SyncJobStatus.UPDATING || (SyncJobStatus)sj.Value.DisplayStatus == SyncJobStatus.QUEUED)
                {
                    if (workspace.getWorkSpaceID().Equals(sj.Value.WorkspaceID))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;

        }


        /// <summary>
        /// Adds workspace object as a staged sync job to the sync job queue.
        /// </summary>
        /// <param name="currentWorkspace"> 
        /// curent Workspace 
        /// </param>
        /// <returns>
        /// A response indicating status of the queing process
        /// </returns>
        private Common.Response AddWorkspaceToSyncQueueAsStaged(AbstractWorkspace currentWorkspace)
        {
            Common.Response returnResponse = Common.Response.FAILURE;
            WorkspaceComparer wps = new WorkspaceComparer();
            // Each job gets a clone of the current context and the comparison result for the
            // workspace. CreateCommandStack turns that result into commands further down.
            SyncJob sj = new SyncJob(Context.currentContext.Clone(), currentWorkspace);
            sj.CompareResultList = wps.CompareWorkspaces(currentWorkspace);
            sj.WorkspaceID = currentWorkspace.getWorkSpaceID();
            sj.WorkspaceName = currentWorkspace.getDisplayName();
            sj.DisplayName = currentWorkspace.getDisplayName();
            sj.LastUpdateDate = DateTime.Now;
            sj.ArcEnabled = currentWorkspace.ILArcEnabled;
            sj.IsSecuredWorkspace = currentWorkspace.IsSecuredWorkspace;
            sj.IsHTMLViewEnabledWorkspace = currentWorkspace.IsHTMLViewEnabledWorkspace;
            sj.IsHTMLViewEnabledSecuredWorkspace = currentWorkspace.IsHTMLViewEnabledSecuredWorkspace;
            sj.IsDRMEnabled = currentWorkspace.IsDRMEnabled;
            // The job records whether the workspace index is frozen, based on isFreezeIndex
            // reporting SUCCESS.
            if(currentWorkspace.isFreezeIndex() == Common.Response.SUCCESS)
                sj.IsWorkspaceFreezed = true;
            else
                sj.IsWorkspaceFreezed = false;

            sj.setStatus(SyncJobStatus.STAGED);
            sj.Workspace = currentWorkspace;

            // The user's options are refreshed before the job is registered and its commands are
            // built.
            Context.currentContext.User.RetrieveUserOption();
            sj.online();
            // The job is registered under the workspace's own WorkspaceId, not under a new region
            // id from the registry.
            sj.register(currentWorkspace.Id.WorkspaceId);
            bool isCommandsQueued = sj.CreateCommandStack();
            // When no commands are created, the job is not added to syncJobMap and FAILURE is
            // returned.
            if (isCommandsQueued)
            {
                // Default alert text is filled in only when both the subject and the message are
                // empty, so a partly filled alert is kept as the user set it.
                if (String.IsNullOrEmpty(currentWorkspace.DocumentAlertWrapper.AlertMessage) && String.IsNullOrEmpty(currentWorkspace.DocumentAlertWrapper.AlertSubject))
                {
                    DocumentAlertSubjectMessage defaultSubjectAndMessage = sj.GetDocumentAlertSubjectMessage();
                    if (defaultSubjectAndMessage != null)
                    {
                        currentWorkspace.DocumentAlertWrapper.AlertMessage = defaultSubjectAndMessage.DocumentAlertMessageText;
                        currentWorkspace.DocumentAlertWrapper.AlertSubject = defaultSubjectAndMessage.DocumentAlertSubjectText;
                    }
                }

                // Handles files/folders having the same name in different exchanges
                sj.ReOrderDeleteCommandsForArcWS();

                sj.ReOrderUpdateFolderCommandsForArcWS();

                int multiThreadLimit = 0;
                // A missing or non-numeric setting leaves multiThreadLimit at 0. Example: "4" or
                // "" both lead to size reordering, and only an exact "1" skips it.
                int.TryParse(Common.Utilities.BusinessConfiguration.GetConfigurationValue("MultiThreadLimit"), out multiThreadLimit);
                if (multiThreadLimit != 1)
                {
                    sj.ReOrderCreateDocBySize();
                }

                // The job enters the map as STAGED. AddToQueue later moves it into the run queue.
                syncJobMap.Add(sj.SyncJobId, sj);

                bool hasSendAlertAcl=false;
                bool hasAnyDocumentCommand=false;

                var commandProxyList = sj.getCommandProxyList();
                if (commandProxyList != null && commandProxyList.Length > 0)
                {
                    foreach (Lanvivio.Common.BusinessObject.Interface.ISyncCommand item in commandProxyList)
                    {
                        if (item != null)
                        {
                            // Any command whose item type is DOCUMENT or FOLDER marks the job as
                            // touching documents. This drives the PDF-conversion and
                            // HasAnyDocumentCommand flags below.
                            if (item.ItemType == Common.ItemType.DOCUMENT || item.ItemType == Common.ItemType.FOLDER)
                            {
                                hasAnyDocumentCommand = true;
                                break;
                            }
                        }
                    }

                    foreach (Lanvivio.Common.BusinessObject.Interface.ISyncCommand item in commandProxyList)
                    {
                        if (item != null)
                        {
                            // Each recognised command type asks the workspace whether its document
                            // or folder has permissioned content. Update commands only count when
                            // the document is a NEW_FILE. The scan stops at the first positive
                            // answer.
                            if (item is SyncUpdateDocumentPermissionCommand)
                            {
                                hasSendAlertAcl = currentWorkspace.IsAnyContentPermissioned(((SyncUpdateDocumentPermissionCommand)item).Document);                                    
                            }
                            else if (item is SyncCreateDocumentCommand)
                            {
                                hasSendAlertAcl = currentWorkspace.IsAnyContentPermissioned(((SyncCreateDocumentCommand)item).Document);                                    
                            }
                            else if (item is SyncUpdateDocumentCommand)
                            {
                                if (((SyncUpdateDocumentCommand)item).Document.hasStatus(ChangeStatus.NEW_FILE))
                                {
                                    hasSendAlertAcl = currentWorkspace.IsAnyContentPermissioned(((SyncUpdateDocumentCommand)item).Document);                                        
                                }                                    
                            }
                            else if (item is SyncMoveDocumentCommand)
                            {
                                hasSendAlertAcl = currentWorkspace.IsAnyContentPermissioned(((SyncMoveDocumentCommand)item).Document);
                            }
                            else if (item is SyncCreateFolderCommand)
                            {
                                hasSendAlertAcl = currentWorkspace.IsAnyContentPermissioned(((SyncCreateFolderCommand)item).Folder);
                            }
                            else if (item is SyncUpdateFolderPermissionCommand)
                            {
                                hasSendAlertAcl = currentWorkspace.IsAnyContentPermissioned(((SyncUpdateFolderPermissionCommand)item).Folder);
                            }
                            else if (item is SyncMoveFolderCommand)
                            {
                                hasSendAlertAcl = currentWorkspace.IsAnyContentPermissioned(((SyncMoveFolderCommand)item).Folder);
                            }

                            if (hasSendAlertAcl)                                
                                break;
                            
                        }
                    }

                    // Alerts are enabled (1) only for workspaces that are not cloned and have a
                    // permissioned item. They are set to 0 otherwise, and left untouched when the
                    // command list is empty.
                    if (!currentWorkspace.IsExchangeCloned && hasSendAlertAcl)                    
                        sj.SendAlertEnabled = 1;                    
                    else                    
                        sj.SendAlertEnabled = 0;
                }

                if (!currentWorkspace.IsExchangeCloned && hasAnyDocumentCommand)                    
                    sj.IsPDFConversionAvailable = true;

                // Example: a job whose only command is a permissioned folder move sets
                // HasAnyDocumentCommand through the ACL flag even when no DOCUMENT or FOLDER item
                // type was found.
                sj.HasAnyDocumentCommand = hasSendAlertAcl || hasAnyDocumentCommand;

                returnResponse = Common.Response.SUCCESS;
            }
            return returnResponse;
        }

        public SyncJob GetSyncJob(string workspaceId)
        {
            foreach (SyncJob job in this.syncJobMap.Values)
            {
                if (job.WorkspaceID == workspaceId)
                {
                    return job;
                }
            }
            return null;
        }

        /// <summary>
        /// Update workspace object as a staged sync job to the sync job queue.
        /// </summary>
        /// <param name="currentWorkspace"> 
        /// Current Workspace
        /// </param>
        /// <returns>
        /// A response indicating status of the queing process
        /// </returns>
        public Common.Response UpdateWorkspace(AbstractWorkspace currentWorkspace)
        {
            // Public entry point for staging a workspace. A null workspace leaves the response as
            // FAILURE. Exceptions are logged and rethrown after the mutex is released in finally.
            String methodName = "SynchronizationManager.UpdateWorksapce";
            ILCLogging.HandleLogging("Enter Method: " + methodName + " at:" + DateTime.Now, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
            Common.Response returnResponse = Common.Response.FAILURE;

            // syncMutex serialises every change to syncJobMap and syncJobQueue among UI calls. The
            // monitor thread also takes it to dequeue the next job.
            syncMutex.WaitOne();

            // Recreates the map if it has been set to null, so staging can go ahead.
            if (this.syncJobMap == null)
            {
                this.syncJobMap = new Dictionary<long, SyncJob>();
            }

            try
            {
                if (currentWorkspace != null)
                {
                    returnResponse = this.AddWorkspaceToSyncQueueAsStaged(currentWorkspace);
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
            finally
            {
                syncMutex.ReleaseMutex();
            }

            ILCLogging.HandleLogging("Exit Method: " + methodName + " at:" + DateTime.Now, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
            return returnResponse;
        }

        public Common.Response UpdateDealGroup(DealGroup dealGroup)
        {
            // Same locking and error pattern as UpdateWorkspace, but for a deal group.
            String methodName = "SynchronizationManager.UpdateDealGroup";
            ILCLogging.HandleLogging("Enter Method: " + methodName + " at:" + DateTime.Now, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
            Common.Response returnResponse = Common.Response.FAILURE;
            syncMutex.WaitOne();


            if (this.syncJobMap == null)
            {
                this.syncJobMap = new Dictionary<long, SyncJob>();
            }

            try
            {
                if (dealGroup != null)
                {
                    returnResponse = this.AddDealGroupToSyncQueueAsStaged(dealGroup);
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                throw e;
            }
            finally
            {
                syncMutex.ReleaseMutex();
            }

            ILCLogging.HandleLogging("Exit Method: " + methodName + " at:" + DateTime.Now, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
            return returnResponse;
        }


        private Common.Response AddDealGroupToSyncQueueAsStaged(DealGroup dealGroup)
        {
            // Deal-group jobs carry only the comparison result, display name and deal group. They
            // skip the alert, reordering and flag logic that workspace jobs get.
            Common.Response returnResponse = Common.Response.FAILURE;
            DealGroupComparer wps = new DealGroupComparer();
            SyncJob sj = new SyncJob(Context.currentContext.Clone(), dealGroup);
            sj.CompareResultList = wps.CompareDealGroup(dealGroup);
            sj.DealGroupID = dealGroup.DealGroupID;
            sj.DisplayName = dealGroup.getDisplayName();
            sj.LastUpdateDate = DateTime.Now;

            sj.setStatus(SyncJobStatus.STAGED);
            sj.DMSDealGroup = dealGroup;
            sj.online();
            sj.register(dealGroup.Id.WorkspaceId);
            bool isCommandsQueued = sj.CreateCommandStack();
            if (isCommandsQueued)
            {

                syncJobMap.Add(sj.SyncJobId, sj);
                returnResponse = Common.Response.SUCCESS;
            }

            return returnResponse;
        }


        /// <summary>
        /// This function puts an already submitted(updated with a given ID)
        /// job in the queue and sets its status to queued  .
        /// </summary>
        /// <param name="syncJobId">
        /// Sync Job id is a long value which the unique signature that identifies the sync job that needs to be queued .
        /// </param>
        /// <returns>
        /// A boolean true if Job is successfully queued .
        /// </returns>
        public bool AddToQueue(long syncJobId)
        {
            // Enqueues the job whatever its status, but only moves STAGED to QUEUED and returns
            // true for that case. The monitor thread runs only QUEUED jobs.
            syncMutex.WaitOne();
            SyncJob syncJob;
            bool returnStatus = false;
            try
            {
                this.syncJobMap.TryGetValue(syncJobId, out syncJob);
                if (syncJob != null)
                {
                    SynchronizationManager.syncJobQueue.Enqueue(syncJob);
                    if (syncJob.hasStatus(SyncJobStatus.STAGED))
                    {
                        syncJob.setStatus(SyncJobStatus.QUEUED);
                        returnStatus = true;
                    }
                    // The map is persisted after every enqueue so a restart can rebuild the queue
                    // through InitializeSyncJobsQueue.
                    SaveSyncJobsMap(Context.currentContext.User.Name);
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
            finally
            {
                syncMutex.ReleaseMutex();
            }

            return returnStatus;
        }


        /// <summary>
        /// This function puts an already submitted (updated with a given ID)
        /// job in the stages status if the sync job is currently queued and not running .
        /// </summary>
        /// <param name="syncJobId">
        /// Sync Job id is a long value which the unique signature that identifies the sync job that needs to be  de queued
        /// </param> 
        /// <returns>
        /// Returns true if the job was successfully un queued 
        /// </returns>
        public WSBResponse RemoveFromQueue(long syncJobId)
        {
            // The job stays in syncJobQueue. Setting it back to STAGED makes the monitor thread
            // discard it when it is dequeued, because only QUEUED jobs run.
            syncMutex.WaitOne();
            WSBResponse response = new WSBResponse { MainResponse = Response.FAILURE };

            SyncJob syncJob;
            this.syncJobMap.TryGetValue(syncJobId, out syncJob);

            if (syncJob != null)
            {
                try
                {
                    // Acts only when the job is still in the queue and not STOPPED. A job that is
                    // not in the map or already dequeued leaves the response as FAILURE.
                    if (SynchronizationManager.syncJobQueue.Contains(syncJob) && !syncJob.hasStatus(SyncJobStatus.STOPPED))
                    {
                        syncJob.setStatus(SyncJobStatus.STAGED);
                        SaveSyncJobsMap(Context.currentContext.User.Name);
                        response.MainResponse = Response.SUCCESS;
                    }
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e);
                    response.MainResponse = Response.FAILURE;
                }
                finally
                {
                    syncMutex.ReleaseMutex();
                }
            }
            else
            {
                // Releases the mutex on the path where the job was not in the map. The other path
                // releases it in its finally block.
                syncMutex.ReleaseMutex();
            }

            return response;
        }

        /// <summary>
        /// This function puts an already submitted (updated with a given ID)
        /// job in the stages status if the sync job is currently queued and not running .
        /// </summary>
        /// <param name="syncJobId">
        /// Sync Job id is a long value which the unique signature that identifies the sync job that needs to be  de queued
        /// </param> 
        /// <returns>
        /// Returns true if the job was successfully un queued 
        /// </returns>

        public WSBResponse Remove(long syncJobId)
        {
            WSBResponse response = new WSBResponse();
            try
            {
                // Removes the job from the map only. The run queue is left as it is, and STOPPED
                // jobs are kept.
                syncMutex.WaitOne();
                response.MainResponse = Response.FAILURE;

                SyncJob syncJob;
                this.syncJobMap.TryGetValue(syncJobId, out syncJob);

                if (syncJob != null)
                {
                    try
                    {
                        if (!syncJob.hasStatus(SyncJobStatus.STOPPED))
                        {
                            this.syncJobMap.Remove(syncJobId);
                            SaveSyncJobsMap(Context.currentContext.User.Name);
                            response.MainResponse = Response.SUCCESS;
                        }
                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex);
                        response.MainResponse = Response.FAILURE;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any outer failure is only written to the console. The mutex is still released in
                // finally, and the response stays FAILURE.
                Console.WriteLine(ex.Message);
            }
            finally
            {
                syncMutex.ReleaseMutex();

            }
            return response;
        }

        /// <summary>
        /// Change the order of a SyncJob in the queue.
        /// </summary>
        /// <param name="syncJobId"> 
        /// The syncJobId of the job to move.
        /// </param>
        /// <param name="newPosition"> 
        /// the position where the job should be moved. newPosition=1 (move the job to the top of the queue, the next to run),
        /// newPosition=2 (move the job to be second in the queue).
        /// </param>
        /// <returns>
        /// A boolean indicating the success of the operation
        /// </returns>
        public bool ChangeSyncJobOrder(long syncJobId, int newPosition)
        {
            // Works only on a job that is QUEUED. The whole queue is drained and rebuilt, then the
            // map is rebuilt grouped by status.
            syncMutex.WaitOne();
            bool returnStatus = false;

            try
            {
                Dictionary<long, SyncJob> newDictionary = new Dictionary<long, SyncJob>();
                List<SyncJob> newQueuedSyncJobList = new List<SyncJob>();
                List<SyncJob> updatingSyncJobList = new List<SyncJob>();
                List<SyncJob> restOfTheJobsSyncJobList = new List<SyncJob>();
                List<SyncJob> stopSyncJobList = new List<SyncJob>();
                SyncJob movedSyncJob = null;
                SyncJob syncJob = null;

                this.syncJobMap.TryGetValue(syncJobId, out syncJob);

                if (syncJob != null && syncJob.hasStatus(SyncJobStatus.QUEUED))
                {
                    //building the queued jobs sync job list
                    SyncJob job = null;
                    if (syncJobQueue.Count > 0)
                    {
                        // The whole queue is drained and rebuilt under syncMutex, which the
                        // monitor thread also takes to dequeue the next job.
                        job = syncJobQueue.Dequeue();
                    }
                    // Drains every queued job into a list, leaving out the one being moved.
                    // Example: queue A,B,C,D with C moved gives list A,B,D and movedSyncJob C.
                    while (job != null)
                    {
                        if (job.SyncJobId != syncJobId)
                            newQueuedSyncJobList.Add(job);
                        else
                            movedSyncJob = job;
                        if (syncJobQueue.Count > 0)
                        {
                            job = syncJobQueue.Dequeue();
                        }
                        else
                        {
                            job = null;
                        }
                    }

                    //insert the job at the requested position
                    if (movedSyncJob != null)
                    {
                        // The position is 1-based. Moving C to 1 inserts at index 0, giving
                        // C,A,B,D. A position past the end, such as 5 with three remaining jobs,
                        // appends it, giving A,B,D,C.
                        if (newQueuedSyncJobList.Count >= newPosition)
                        {
                            newQueuedSyncJobList.Insert(newPosition - 1, movedSyncJob);
                        }
                        else
                        {
                            newQueuedSyncJobList.Add(movedSyncJob);
                        }
                    }

                    //re-queue all the other jobs
                    foreach (SyncJob j in newQueuedSyncJobList)
                    {
                        syncJobQueue.Enqueue(j);
                    }

                    //regrouping the jobs by status
                    foreach (KeyValuePair<long, SyncJob> job2 in this.syncJobMap)
                    {
                        // Jobs are grouped as STAGED, STOPPED and all remaining non-QUEUED jobs.
                        // QUEUED jobs are taken from the rebuilt queue list and not from the map.
                        if (job2.Value.hasStatus(SyncJobStatus.STAGED))
                        {
                            updatingSyncJobList.Add(job2.Value);
                        }
                        else if (job2.Value.hasStatus(SyncJobStatus.STOPPED))
                        {
                            stopSyncJobList.Add(job2.Value);
                        }
                        else if (!job2.Value.hasStatus(SyncJobStatus.QUEUED))
                        {
                            restOfTheJobsSyncJobList.Add(job2.Value);
                        }
                    }

                    //rebuilding the sync job map
                    foreach (SyncJob j in restOfTheJobsSyncJobList)
                    {
                        // The new map is filled in this order: other statuses, stopped, queued in
                        // their new order, then staged. Listing code that follows map order sees
                        // this order.
                        newDictionary.Add(j.SyncJobId, j);
                    }

                    foreach (SyncJob j in stopSyncJobList)
                    {
                        newDictionary.Add(j.SyncJobId, j);
                    }

                    foreach (SyncJob j in newQueuedSyncJobList)
                    {
                        newDictionary.Add(j.SyncJobId, j);
                    }

                    foreach (SyncJob j in updatingSyncJobList)
                    {
                        newDictionary.Add(j.SyncJobId, j);
                    }

                    syncJobMap.Clear();
                    syncJobMap = newDictionary;

                    returnStatus = true;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, Common.Utilities.LogMessageType.ERROR);
                returnStatus = false;
            }
            finally
            {
                syncMutex.ReleaseMutex();
            }

            return returnStatus;
        }

        /// <summary>
        /// Get a summary report for a sync job.
        /// </summary>
        /// <returns>
        /// A SyncJobSummary report containing the job summary.
        /// </returns>
        public SyncJobSummaryReport getSyncJobSummaryReport()
        {
            // Returns a new, empty report. The mutex is held only while it is constructed.
            syncMutex.WaitOne();
            SyncJobSummaryReport sjsr = new SyncJobSummaryReport();
            syncMutex.ReleaseMutex();
            return sjsr;
        }

        /// <summary>
        /// Set specific document settings for the specified sync job.
        /// </summary>
        /// <param name="docSettings"> 
        /// The SyncDocSettings containing the specific settings to set for the sync job.
        /// </param>
        public void setSyncJobDocumentSettings(SyncDocSettings docSettings)
        {
            syncMutex.WaitOne();
            // The job id must already be in the map, because the indexer is used and not
            // TryGetValue.
            this.syncJobMap[docSettings.SyncJobId].DocSettings = docSettings;
            syncMutex.ReleaseMutex();
        }


        /// <summary>
        /// Create a sync job object from a given list of Compare results.
        /// </summary>
        /// <param name="changeResultList"> 
        /// The changelist used to build the sync job
        /// </param>
        public void createSyncJob(IList<CompareResult> changeResultList)
        {
        }

        /// <summary>
        /// The thread execution function.
        /// </summary>
        private static void monitorSyncJobQueueThread()
        {
            while (true)
            {
                // Polls once a second. The first Count check is made without the mutex only to
                // avoid locking when the queue is empty. The count is checked again under the
                // mutex before the dequeue.
                Thread.Sleep(1000);
                try
                {
                    if (syncJobQueue.Count > 0)
                    {
                        SyncJob syncJob = null;
                        syncMutex.WaitOne();
                        try
                        {
                            if (syncJobQueue.Count > 0)
                                syncJob = syncJobQueue.Dequeue();
                        }
                        finally
                        {
                            // The mutex is released before the job runs, so UI calls can stage,
                            // queue or reorder other jobs while this one runs.
                            syncMutex.ReleaseMutex();
                        }

                        if (syncJob != null)
                        {
                            // Jobs that are STOPPED, or no longer QUEUED (for example set back to
                            // STAGED by RemoveFromQueue), are dropped once dequeued and never run.
                            if (!syncJob.hasStatus(SyncJobStatus.STOPPED))
                            {
                                if (syncJob.hasStatus(SyncJobStatus.QUEUED))
                                {
                                    try
                                    {
                                        // The local copy of the workspace is deleted before the
                                        // job starts. waitForSyncJob then blocks this thread until
                                        // the job ends, so jobs run one at a time.
                                        if (syncJob.Workspace != null)
                                            syncJob.Workspace.DeleteLocalWorkspace();

                                        syncJob.start();
                                        syncJob.waitForSyncJob();

                                        // When the job ended with an unhandled exception, the
                                        // status and cleanup steps below are skipped. The
                                        // exception stays on the job for GetSyncJobProxyList to
                                        // rethrow.
                                        if (syncJob.UnhandleException == null)
                                        {
                                            if (syncJob.Workspace != null)
                                                syncJob.Workspace.RemoveWorkspaceFromCache();

                                            if (syncJob.Workspace != null && syncJob.Workspace.IsExchangeCloned &&
                                                !String.IsNullOrEmpty(syncJob.Workspace.ILSourceuri))
                                            {
                                                // For a cloned exchange, the source id is the text
                                                // after the last '.' in ILSourceuri. Example:
                                                // "x.y.42" gives "42". The source workspace is also
                                                // removed from the cache.
                                                string id = syncJob.Workspace.ILSourceuri.Substring(syncJob.Workspace.ILSourceuri.LastIndexOf(".") + 1);

                                                if (syncJob.SyncJobContext != null && syncJob.SyncJobContext.User.GetWorkspaceById(id) is Lanvivio.Platform.ObjectImpl.AbstractWorkspace)
                                                    ((Lanvivio.Platform.ObjectImpl.AbstractWorkspace)syncJob.SyncJobContext.User.GetWorkspaceById(id)).RemoveWorkspaceFromCache();
                                            }

                                            syncJob.UpdateProgress();
                                            // Final status: FAILED when every command errored (10
                                            // of 10), PARTIALLY_COMPLETED when only some did (3 of
                                            // 10), otherwise STOPPED if cancelled, else COMPLETED.
                                            // Only STOPPED records an end time here.
                                            if (syncJob.hasAnyCommandErroredOut)
                                            {
                                                if (syncJob.totalCommands == syncJob.totalErroredOut)
                                                    syncJob.setStatus(SyncJobStatus.FAILED);
                                                else
                                                    syncJob.setStatus(SyncJobStatus.PARTIALLY_COMPLETED);
                                            }
                                            else if (syncJob.hasCancelled)
                                            {
                                                syncJob.setStatus(SyncJobStatus.STOPPED);
                                                syncJob.EndDateTime = DateTime.Now;
                                            }
                                            else
                                            {
                                                syncJob.setStatus(SyncJobStatus.COMPLETED);
                                            }

                                            // Persists the new status, then deletes the job's
                                            // saved command files through an asynchronous delegate
                                            // call so the monitor can take the next job.
                                            Instance.SaveSyncJobsMap(syncJob.userName);
                                            StartCleanUpDelegate dlgt = new StartCleanUpDelegate(Instance.StartCleanUp);
                                            dlgt.BeginInvoke(syncJob.createDocumentCommands, syncJob.updateDocumentCommands, syncJob.userName, null, null);
                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                        // A failure inside one job is logged and the loop goes on.
                                        // The outer catch only writes to the console, so the
                                        // monitor thread keeps running.
                                        ILCException.HandleException(ex);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        private void StartCleanUp(List<SyncCreateDocumentCommand> createCmds, List<SyncUpdateDocumentCommand> updateCmds, String userName)
        {
            ILCLogging.HandleLogging("Start Calling - SynchronizationManager.StartCleanUp", LogMessageType.CONTENTMANAGEMENT, LogMessagePriority.MIDDLE);
            // Deletes the saved file for every create command. Replace-command files are deleted
            // only when the document has a non-empty SysFilePath. The workspace ID is passed as
            // the sync job name.
            foreach (SyncCreateDocumentCommand cmd in createCmds)
            {
                this.DeleteCreateDocumentCommand(cmd.Document.Workspace.getWorkSpaceID(), userName, cmd.DocumentID.ToString());
            }
            foreach (SyncUpdateDocumentCommand cmd in updateCmds)
            {
                if( !String.IsNullOrEmpty( cmd.Document.SysFilePath ))
                {
                    this.DeleteReplaceDocumentCommand(cmd.Document.Workspace.getWorkSpaceID(), userName, cmd.DocumentID.ToString());
                }
            }
            ILCLogging.HandleLogging("End Calling - SynchronizationManager.StartCleanUp", LogMessageType.CONTENTMANAGEMENT, LogMessagePriority.MIDDLE);
        }

        private AbstractWorkspace[] RetreiveWorkspaceList(String userName)
        {
            String methodName = "SynchronizationManager.RetreiveWorkspaceList";
            ILCLogging.HandleLogging("Enter Method: " + methodName, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
            // Returns null both when no list was saved and when reading it fails. The cast gives
            // null as well when the saved data is not a workspace array.
            try
            {
                AbstractWorkspace[] workspaces = null;

                String fileName = CommonUtilities.GetWorkspaceListFileName(userName);
                if (PersistenceHelper.PersistenceHelper.IsWorkspaceListPersisted(userName, ""))
                {
                    workspaces = PersistenceHelper.PersistenceHelper.retrieveWorkspaceList(userName) as AbstractWorkspace[];
                    ILCLogging.HandleLogging("Exit Method: " + methodName + " with Workspace List.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                    return workspaces;
                }
                else
                {
                    ILCLogging.HandleLogging("Exit Method: " + methodName + " without Workspace List.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                    return workspaces;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, Common.Utilities.LogMessageType.ERROR);
                ILCLogging.HandleLogging("Exit Method: " + methodName + " with Exception.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                return null;
            }
        }

        private WorkspaceTemplate[] RetreiveWorkspaceTemplateList(String userName)
        {
            String methodName = "SynchronizationManager.RetreiveWorkspaceTemplateList";
            ILCLogging.HandleLogging("Enter Method: " + methodName, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
            // Same read pattern as RetreiveWorkspaceList, for the saved template list used by
            // GetAllWorkspaceTemplates when offline.
            try
            {
                WorkspaceTemplate[] workspaceTemplates = null;

                String fileName = CommonUtilities.GetWorkspaceTemplateListFileName(userName);
                if (PersistenceHelper.PersistenceHelper.IsWorkspaceTemplateListPersisted(userName, ""))
                {
                    workspaceTemplates = PersistenceHelper.PersistenceHelper.RetrieveWorkspaceTemplateList(userName) as WorkspaceTemplate[];
                    ILCLogging.HandleLogging("Exit Method: " + methodName + " with workspace template List.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                    return workspaceTemplates;
                }
                else
                {
                    ILCLogging.HandleLogging("Exit Method: " + methodName + " without workspace template List.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                    return workspaceTemplates;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, Common.Utilities.LogMessageType.ERROR);
                ILCLogging.HandleLogging("Exit Method: " + methodName + " with Exception.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                return null;
            }
        }

        private AbstractWorkingSet[] RetreiveWorkingSetList(String userName)
        {
            String methodName = "SynchronizationManager.RetreiveWorkingSetList";
            ILCLogging.HandleLogging("Enter Method: " + methodName, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
            // Same read pattern, for the saved working-set list that GetWorkingSets uses offline.
            try
            {
                AbstractWorkingSet[] workingSets = null;

                String fileName = CommonUtilities.GetWorkingSetListFileName(userName);
                if (PersistenceHelper.PersistenceHelper.IsWorkingSetListPersisted(userName, ""))
                {
                    workingSets = PersistenceHelper.PersistenceHelper.RetrieveWorkingSetList(userName) as AbstractWorkingSet[];
                    ILCLogging.HandleLogging("Exit Method: " + methodName + " with working set List.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                    return workingSets;
                }
                else
                {
                    ILCLogging.HandleLogging("Exit Method: " + methodName + " without Workspace List.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                    return workingSets;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, Common.Utilities.LogMessageType.ERROR);
                ILCLogging.HandleLogging("Exit Method: " + methodName + " with Exception.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                return null;
            }
        }

        private Boolean SaveWorkspaceList(AbstractWorkspace[] workspaces, String userName)
        {
            String methodName = "SynchronizationManager.SaveWorkspaceList";
            ILCLogging.HandleLogging("Enter Method: " + methodName, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
            // Overwrites the saved workspace list for the user. Any failure is logged and reported
            // as false, and callers ignore that result.
            try
            {
                String fileName = CommonUtilities.GetWorkspaceListFileName(userName);
                PersistenceHelper.PersistenceHelper.persistWorkspaceList(workspaces, userName, "");
                ILCLogging.HandleLogging("Exit Method: " + methodName + " after saving workspace list.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                return true;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, Common.Utilities.LogMessageType.ERROR);
                ILCLogging.HandleLogging("Exit Method: " + methodName + " with Exception.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                return false;
            }
        }

        private AbstractWorkspace[] UpdateWorkspaceList(AbstractWorkspace[] workspaces, String userName)
        {
            String methodName = "SynchronizationManager.UpdateWorkspaceList";
            ILCLogging.HandleLogging("Enter Method: " + methodName, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
            // Flags each saved workspace as DisableForWork when its own data file is not
            // persisted, so offline users can see but not open it. On an exception the array is
            // returned as it stands.
            try
            {
                if (workspaces != null)
                {
                    foreach (AbstractWorkspace ws in workspaces)
                    {

                        if (!PersistenceHelper.PersistenceHelper.isPersistedDataAvailable(CommonUtilities.GetWorkspaceFileName(ws.getWorkSpaceID(), userName), userName, ""))
                        {
                            ws.DisableForWork = true;
                        }
                    }
                    ILCLogging.HandleLogging("Exit Method: " + methodName + " after updating workspace list.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                }
                return workspaces;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, Common.Utilities.LogMessageType.ERROR);
                ILCLogging.HandleLogging("Exit Method: " + methodName + " with Exception.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                return workspaces;
            }
        }


        public Boolean SaveReplaceDocumentCommand(CreateDocumentField command, String syncJobName, String userName, String docNo)
        {
            // Writes the command only when the AutoResume setting equals "true", in any letter
            // case. Otherwise it returns true without writing anything.
            if (Common.Utilities.BusinessConfiguration.GetConfigurationValue("AutoResume").ToLower() == "true")
            {
                String methodName = "SynchronizationManager.SaveCreateDocumentCommand";
                ILCLogging.HandleLogging("Enter Method: " + methodName, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                try
                {
                    String fileName = CommonUtilities.GetSyncReplaceDocFileName(userName, syncJobName, docNo);
                    // Replace commands are written with persistData, while create commands below
                    // use persistWithoutDictionary. The two file names come from different name
                    // builders.
                    PersistenceHelper.PersistenceHelper.persistData(command, fileName, userName, "", false, "");
                    ILCLogging.HandleLogging("Exit Method: " + methodName + " after saving create doc command.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                    return true;
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex, Common.Utilities.LogMessageType.ERROR);
                    ILCLogging.HandleLogging("Exit Method: " + methodName + " with Exception.", LogMessageType.NORMAL, LogMessagePriority.LOW);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// This function deletes the command that has been persisted to
        /// the drive for sync job resumption.
        /// </summary>
        ///<param name="syncJobName">
        /// Is the syncjob name
        /// </param>
        ///<param name="userName">
        /// Is the usérname
        /// </param>
        /// <param name="docNo">
        /// Is the DocumentNo
        /// </param>
        /// <returns>
        /// A boolean true if the deletion was successful
        /// </returns>
        public bool DeleteReplaceDocumentCommand(String syncJobName, String userName, String docNo)
        {
            String methodName = "SynchronizationManager.DeleteReplaceDocumentCommand";
            ILCLogging.HandleLogging("Enter Method: " + methodName, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
            // Deletes the saved replace-command file named from the user, job name and document
            // number. Failures are logged and give false.
            try
            {

                PersistenceHelper.PersistenceHelper.DeletePersistedData(CommonUtilities.GetSyncReplaceDocFileName(userName, syncJobName, docNo), userName, "");
                ILCLogging.HandleLogging("Exit Method: " + methodName + " after deleting replace doc command.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                return true;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, Common.Utilities.LogMessageType.ERROR);
                ILCLogging.HandleLogging("Exit Method: " + methodName + " with Exception.", LogMessageType.NORMAL, LogMessagePriority.LOW);
                return false;
            }
        }

        /// <summary>
        /// This function deletes the command that has been persisted to
        /// the drive for sync job resumption.
        /// </summary>
        ///<param name="syncJobName">
        /// Is the syncjob name
        /// </param>
        ///<param name="userName">
        /// Is the usérname
        /// </param>
        /// <param name="docNo">
        /// Is the DocumentNo
        /// </param>
        /// <returns>
        /// A boolean true if the deletion was successful
        /// </returns>
        public bool DeleteCreateDocumentCommand(String syncJobName, String userName, String docNo)
        {
            String methodName = "SynchronizationManager.DeleteCreateDocumentCommand";
            ILCLogging.HandleLogging("Enter Method: " + methodName, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
            // Same as the replace version, but for the file name built by
            // GetSyncCreateDocFileName.
            try
            {

                PersistenceHelper.PersistenceHelper.DeletePersistedData(CommonUtilities.GetSyncCreateDocFileName(userName, syncJobName, docNo), userName, "");
                ILCLogging.HandleLogging("Exit Method: " + methodName + " after deleting create doc command.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                return true;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, Common.Utilities.LogMessageType.ERROR);
                ILCLogging.HandleLogging("Exit Method: " + methodName + " with Exception.", LogMessageType.NORMAL, LogMessagePriority.LOW);
                return false;
            }
        }

        public Boolean SaveCreateDocumentCommand(CreateDocumentField command, String syncJobName, String userName, String docNo)
        {
            // Same AutoResume gate as SaveReplaceDocumentCommand. It returns true when nothing is
            // written.
            if (Common.Utilities.BusinessConfiguration.GetConfigurationValue("AutoResume").ToLower() == "true")
            {
                String methodName = "SynchronizationManager.SaveCreateDocumentCommand";
                ILCLogging.HandleLogging("Enter Method: " + methodName, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                try
                {
                    String fileName = CommonUtilities.GetSyncCreateDocFileName(userName, syncJobName, docNo);
                    PersistenceHelper.PersistenceHelper.persistWithoutDictionary(command, fileName, userName);
                    ILCLogging.HandleLogging("Exit Method: " + methodName + " after saving create doc command.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                    return true;
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex, Common.Utilities.LogMessageType.ERROR);
                    ILCLogging.HandleLogging("Exit Method: " + methodName + " with Exception.", LogMessageType.NORMAL, LogMessagePriority.LOW);
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// This function saves the sync jobs map before starting the sync jobs queue
        /// </summary>
        /// <param name ="userName">
        /// Is the user name
        /// </param>
        /// <returns>
        /// A boolean true if the persistence was successful.
        /// </returns>
        public bool SaveSyncJobsMap(System.String userName)
        {
            // Does nothing and reports success unless auto-resume is set. The whole map is written
            // on every call, including jobs that are already completed.
            if (CommonUtilities.IsAutoResumeSet())
            {
                lock (thisLock)
                {
                    String methodName = "SynchronizationManager.SaveSyncJobsMap";
                    ILCLogging.HandleLogging("Enter Method: " + methodName, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                    try
                    {
                        String fileName = CommonUtilities.GetSyncJobsFileName(userName);
                        PersistenceHelper.PersistenceHelper.persistData(this.syncJobMap, fileName, userName, "", false, "");
                        bool isAnySyncJob = false;
                        // The saved flag is true when any job is STAGED, QUEUED or STOPPED,
                        // meaning there is work to resume. UPDATING and COMPLETED jobs do not set
                        // it.
                        foreach (KeyValuePair<long, SyncJob> job2 in this.syncJobMap)
                        {
                            switch ((SyncJobStatus)job2.Value.DisplayStatus)
                            {
                                case SyncJobStatus.STAGED:
                                    isAnySyncJob = true;
                                    break;
                                case SyncJobStatus.QUEUED:
                                    isAnySyncJob = true;
                                    break;
                                case SyncJobStatus.STOPPED:
                                    isAnySyncJob = true;
                                    break;
                                case SyncJobStatus.UPDATING:
                                    break;
                                case SyncJobStatus.COMPLETED:
                                    break;
                            }
                        }
                        PersistenceHelper.PersistenceHelper.SaveFlagForSavedWorkspaceOrSyncJobs(isAnySyncJob, "IsAnySavedSyncJobs");
                        ILCLogging.HandleLogging("Exit Method: " + methodName + " after saving sync jobs list.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, Common.Utilities.LogMessageType.ERROR);
                        ILCLogging.HandleLogging("Exit Method: " + methodName + " with Exception.", LogMessageType.NORMAL, LogMessagePriority.LOW);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// This function initializes the sync job queue from the saved state;
        /// presumably, this should call into platform, the workspace list and 
        /// initialize the Sync Jobs Map which is then saved
        /// </summary>
        /// <returns>
        /// A boolean true if the initialization was successful.
        /// </returns>
        public void InitializeSyncJobsQueue(String userName)
        {
            String methodName = "SynchronizationManager.InitializeSyncJobsQueue";
            ILCLogging.HandleLogging("Enter Method: " + methodName, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);

            // Holds syncMutex for the whole rebuild so the monitor thread cannot dequeue while the
            // map and queue are refilled.
            syncMutex.WaitOne();

            syncJobMap.Clear();
            List<long> syncJobIdsList = new List<long>();
            try
            {

                Dictionary<long, SyncJob> syncJobsCollection = SyncJobsPersistenceManager.GetSyncJobsCollection(userName);

                if (syncJobsCollection != null)
                {
                    //Online
                    foreach (KeyValuePair<long, SyncJob> s in syncJobsCollection)
                    {
                        // Only STOPPED, QUEUED and STAGED jobs are brought online, registered
                        // under their workspace id and given a clone of the current context. Every
                        // job's saved exception is cleared.
                        if (s.Value.hasStatus(SyncJobStatus.STOPPED) || s.Value.hasStatus(SyncJobStatus.QUEUED) || s.Value.hasStatus(SyncJobStatus.STAGED))
                        {
                            s.Value.online();
                            s.Value.register(s.Value.Workspace.Id.WorkspaceId);
                            s.Value.SetContext(Context.currentContext.Clone());
                        }
                        s.Value.UnhandleException = null;
                    }

                    //Checking for any sync job is in updating status. If sync job is in updating status then reset sync job status as queued. 
                    SyncJob syncJobUpdating = SyncJobsPersistenceManager.GetSyncJobUpdating(userName);
                    // A job saved while UPDATING was interrupted. It is set back to QUEUED before
                    // the enqueue pass below.
                    if (null != syncJobUpdating)
                    {
                        syncJobUpdating.setStatus(SyncJobStatus.QUEUED);
                    }

                    foreach (KeyValuePair<long, SyncJob> s in syncJobsCollection)
                    {
                        syncJobIdsList.Add(s.Key);
                        // QUEUED jobs are enqueued only when the user's network status is NORMAL.
                        // Offline, they stay in the map as QUEUED without being run.
                        if (s.Value.hasStatus(SyncJobStatus.QUEUED) && Context.currentContext.User.NetWorkStatus == NetWorkStatus.NORMAL)
                        {
                            syncJobQueue.Enqueue(s.Value);
                        }
                    }

                    if (syncJobIdsList.Count > 0)
                    {
                        // Sets the job counter one above the highest saved id. Example: ids 3, 7,
                        // 5 sort descending to 7, 5, 3, giving a counter of 8.
                        syncJobIdsList.Sort();
                        syncJobIdsList.Reverse();
                        AbstractSyncJob.syncJobCounter = syncJobIdsList[0] + 1;
                    }

                    foreach (KeyValuePair<long, SyncJob> s in syncJobsCollection)
                    {
                        if (s.Value.hasStatus(SyncJobStatus.STOPPED) || s.Value.hasStatus(SyncJobStatus.QUEUED) || s.Value.hasStatus(SyncJobStatus.STAGED))
                        {
                            // The map keeps only resumable jobs. Completed, failed and updating
                            // entries from the saved collection are left out.
                            syncJobMap.Add(s.Value.SyncJobId, s.Value);
                        }
                    }
                }
                ILCLogging.HandleLogging("Exit Method: " + methodName, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, Common.Utilities.LogMessageType.ERROR);
                ILCLogging.HandleLogging("Exit Method: " + methodName + " with Exception." + "Exp Message: " + ex.Message, LogMessageType.NORMAL, LogMessagePriority.LOW);
            }
            finally
            {
                syncMutex.ReleaseMutex();
                // Even when loading fails, the network-retry flag is cleared for the client whose
                // id matches CLIENT_NAME.
                if (ConnectionParameters.GetClientId() == CLIENT_NAME && CommonUtilities.IsNetworkRetry)
                    CommonUtilities.IsNetworkRetry = false;
            }
        }
        /// <summary>
        /// Get a detailed report for a sync job.
        /// </summary>
        /// <param name="syncJobId">
        /// The sync job Id to retrieve the report for.
        /// </param>
        /// <returns>
        /// The SyncJobDetailReport containing the job details.
        /// </returns>
        public SyncJobDetailReport getSyncJobDetailReport(long syncJobId)
        {
            syncMutex.WaitOne();
            SyncJobDetailReport report;
            try
            {
                // The job id must be present in the map, because the indexer is used. The mutex is
                // released in finally on every path.
                report = this.syncJobMap[syncJobId].getJobDetailReport();
            }
            finally
            {
                syncMutex.ReleaseMutex();
            }
            return report;
        }


        public void RetryUpdateSyncJobs( String userName )
        {
            StartSyncProcessDelegate dlgt = new StartSyncProcessDelegate(this.StartSyncProcess);
            // Returns at once. The queue is rebuilt on a pool thread from the current user,
            // session and proxy passed in.
            dlgt.BeginInvoke(Context.currentContext.User, Context.currentContext.ClientSession, Context.currentContext.Proxy, null, null);
        }

        private void StartSyncProcess(Lanvivio.Platform.ObjectImpl.User user, ISession clientSession, WProxy proxy)
        {
            // Builds and binds a context for the worker thread, reloads the saved jobs, then
            // unbinds the context.
            Context currentContext = new Context(clientSession, user, proxy);
            currentContext.bind();
            ILCLogging.HandleLogging("Start Calling - SynchronizationManager.InitializeSyncJobsQueue", LogMessageType.CONTENTMANAGEMENT, LogMessagePriority.MIDDLE);
            this.InitializeSyncJobsQueue(user.Name);
            ILCLogging.HandleLogging("End Calling - SynchronizationManager.InitializeSyncJobsQueue", LogMessageType.CONTENTMANAGEMENT, LogMessagePriority.MIDDLE);
            currentContext.unbind();
        }

        /// <summary>
        /// This function gets the list of sync jobs.
        /// </summary>
        /// <returns>
        /// An array of sync jobs.
        /// </returns>
        public ISyncJob[] GetSyncJobProxyList()
        {
            ILCLogging.HandleLogging("Enter Method SynchronizationManager.GetSyncJobs:", LogMessageType.REQUEST, LogMessagePriority.LOW);
            syncMutex.WaitOne();
            List<SyncJob> syncJobArr = new List<SyncJob>();
            try
            {
                // Holds syncMutex while listing. COMPLETED jobs are skipped, and progress and
                // update size are refreshed on each listed job.
                foreach (KeyValuePair<long, SyncJob> pair in this.syncJobMap)
                {
                    if (!pair.Value.hasStatus(SyncJobStatus.COMPLETED))
                    {
                        // A STOPPED job holding an unhandled exception makes the whole call throw
                        // that exception. The monitor thread leaves it there for exactly this.
                        if (pair.Value.hasStatus(SyncJobStatus.STOPPED) && pair.Value.UnhandleException != null)
                        {
                            throw pair.Value.UnhandleException;
                        }
                        SyncJob j = pair.Value;
                        if (j != null)
                        {
                            j.UpdateProgress();
                            j.UpdateSize = j.getUpdateSize();
                            syncJobArr.Add(j);
                        }
                    }
                }
                return syncJobArr.ToArray();
            }
            catch (ILCBaseApplicationException ex)
            {
                // When the rethrown error is an ILCBaseApplicationException, the entire job map is
                // cleared before it propagates.
                syncJobMap.Clear();
                throw ex;
            }
            catch (Exception e)
            {
                ILCLogging.HandleLogging("Exception raised in SynchronizationManager.GetSyncJobs", LogMessageType.REQUEST, LogMessagePriority.LOW);
                ILCException.HandleException(e);
                throw e;
            }
            finally
            {
                ILCLogging.HandleLogging("Exiting Method GetSyncJobs ", LogMessageType.REQUEST, LogMessagePriority.LOW);
                syncMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// This function gets the list of sync jobs.
        /// </summary>
        /// <returns>
        /// An array of sync jobs.
        /// </returns>
        public ISyncJob[] GetSyncJobList()
        {
            ILCLogging.HandleLogging("Enter Method SynchronizationManager.GetSyncJobs:", LogMessageType.REQUEST, LogMessagePriority.LOW);
            List<SyncJob> syncJobArr = new List<SyncJob>();
            try
            {
                // Same listing as GetSyncJobProxyList, but without syncMutex and without
                // rethrowing a job's saved exception. Any failure is logged and gives null.
                foreach (KeyValuePair<long, SyncJob> pair in this.syncJobMap)
                {
                    if (!pair.Value.hasStatus(SyncJobStatus.COMPLETED))
                    {
                        SyncJob j = pair.Value;
                        if (j != null)
                        {
                            j.UpdateProgress();
                            j.UpdateSize = j.getUpdateSize();
                            syncJobArr.Add(j);
                        }
                    }
                }
                return syncJobArr.ToArray();
            }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging("Exception raised in SynchronizationManager.GetSyncJobList", LogMessageType.REQUEST, LogMessagePriority.LOW);
                ILCException.HandleException(ex);
                return null;
            }
            finally
            {
                ILCLogging.HandleLogging("Exiting Method GetSyncJobList ", LogMessageType.REQUEST, LogMessagePriority.LOW);
            }
        }

        /// <summary>
        /// This function gets the list of sync jobs for debug purpose to monitor the sync job process.
        /// </summary>
        /// <returns>
        /// An array of sync jobs.
        /// </returns>
        public ISyncJob[] GetFSSyncJobProxyList()
        {
            ILCLogging.HandleLogging("Enter Method SynchronizationManager.GetFSSyncJobProxyList:", LogMessageType.REQUEST, LogMessagePriority.LOW);
            List<SyncJob> syncJobArr = new List<SyncJob>();
            try
            {
                // Lists jobs that are not completed without refreshing their progress. A STOPPED
                // job's saved exception is rethrown, but unlike GetSyncJobProxyList the map is not
                // cleared.
                foreach (KeyValuePair<long, SyncJob> pair in this.syncJobMap)
                {
                    if (!pair.Value.hasStatus(SyncJobStatus.COMPLETED))
                    {
                        if (pair.Value.hasStatus(SyncJobStatus.STOPPED) && pair.Value.UnhandleException != null)
                        {
                            throw pair.Value.UnhandleException;
                        }
                        SyncJob j = pair.Value;
                        if (j != null)
                        {
                            syncJobArr.Add(j);
                        }
                    }
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                ILCLogging.HandleLogging("Exception raised in SynchronizationManager.GetSyncJobs", LogMessageType.REQUEST, LogMessagePriority.LOW);
                ILCException.HandleException(e);
                throw e;
            }
            ILCLogging.HandleLogging("Exiting Method GetSyncJobs ", LogMessageType.REQUEST, LogMessagePriority.LOW);
            return syncJobArr.ToArray();
        }

        /// <summary>
        /// This function downloads a file specified by a document entry object.
        /// </summary>
        /// <param name="documentEntry">
        /// The document entry containing the information about what document should be downloaded.
        /// </param>
        /// <returns>
        /// A boolean stating weither the download was successfull or not
        /// </returns>
        public bool DownloadFile(IBulkJobDocumentEntry documentEntry)
        {
            // Binds the context stored on the download job two parents above the entry, then
            // downloads through the document's workspace communicator.
            Context currentContext = ((DownloadJob)documentEntry.Parent.Parent).CurrentContext;
            currentContext.bind();
            ICommunicator arcCom = ((AbstractDocument)documentEntry.Document).Workspace.getCommunicator();
            return arcCom.DownloadDocument(documentEntry);
        }

        public void LoadWorkSpaceSettings(AbstractWorkspace workSpace)
        {
            // Settings are loaded through the workspace's own communicator. FreezeExchange and
            // GetWorkspaceById call this after a change.
            workSpace.getCommunicator().LoadWorkSapceSettings(workSpace);
        }

        public Lanvivio.Common.WSBResponse SetAssetLocation(AbstractWorkspace workspace)
        {
            return workspace.getCommunicator().SetAssetLocation(workspace);
        }

        public void LoadWorkspaceSettingsData(AbstractWorkspace workSpace)
        {
             workSpace.getCommunicator().LoadWorkspaceSettingsData(workSpace);
        }

        /// <summary>
        /// This function downloads a file specified by a document entry object to view in integrated Client(IE, Office).
        /// </summary>
        /// <param name="documentEntry">
        /// The document entry containing the information about what document should be downloaded.
        /// </param>
        /// <returns>
        /// A boolean stating weither the download was successfull or not
        /// </returns>
        public bool DownloadFileForView(IBulkJobDocumentEntry documentEntry)
        {
            // Binds the caller's current context for the view download and unbinds it afterwards.
            Context currentContext = Context.currentContext;
            currentContext.bind();
            ICommunicator arcCom = ((AbstractDocument)documentEntry.Document).Workspace.getCommunicator();
            bool status = arcCom.DownloadDocumentForView(documentEntry);
            currentContext.unbind();
            return status;
        }

        /// <summary>
        /// This function downloads a file notes specified by document entry object separately if applicable.
        /// </summary>
        /// <param name="documentEntry">
        /// The document entry containing the information about what document associated notes should be downloaded.
        /// </param>        
        public void DownloadDocumentNote(IBulkJobDocumentEntry documentEntry)
        {
            Context currentContext = ((DownloadJob)documentEntry.Parent.Parent).CurrentContext;
            currentContext.bind();
            AbstractDocument document = documentEntry.Document as AbstractDocument;
            // A note is fetched only when the document reports that it has one, by workspace id
            // and current document id.
            if (document.HasNote)
            {
                ICommunicator arcCom = document.Workspace.getCommunicator();
                document.Note = arcCom.GetDocumentNote(document.Workspace.getWorkSpaceID(), document.CurrentID);
            }
            currentContext.unbind();
        }
        /// <summary>
        /// This function gets the folder details specified by a folder object.
        /// </summary>
        /// <param name="folderObject">
        /// The Folder object sets the folder details.
        /// </param>
        /// <returns>
        /// Response 
        /// </returns>
        public Lanvivio.Common.Response GetFolderDetails(IFolder folderObject)
        {
            // The folder must be an AbstractFolder, because the cast reaches its workspace's
            // communicator.
            return ((AbstractFolder)folderObject).Workspace.getCommunicator().GetFolderDetails(folderObject);

        }
        /// <summary>
        /// This function to retrieve file to convert PDF
        /// </summary>
        /// <returns>content retrieval item details</returns>
        public ContentRetrievalItem GetNextFileForPDFConversion(string fileTypesToProcess)
        {
            // Returns null when no ARC communicator is set, so a caller that polls for the next
            // file gets nothing to convert.
            if (null != this.ArcCommunicator)
            {
                return this.ArcCommunicator.GetNextFileForPDFConversion(fileTypesToProcess);
            }
            return null;

        }
        /// <summary>
        /// This function to write back the converted PDF
        /// </summary>
        /// <param name="contentWriterItem">To Hold the converted pdf content</param>
        /// <returns></returns>
        public bool WriteConvertedPDFFileToServer(ContentWriterItem contentWriterItem)
        {
            // Returns false without an ARC communicator.
            if (null != this.ArcCommunicator)
            {
                return this.ArcCommunicator.WriteConvertedPDFFileToServer(contentWriterItem);
            }
            return false;
        }
        /// <summary>
        /// This function to setuserprofile for an user
        /// </summary>
        /// <param name="user">user object</param>
        /// <returns></returns>
        public void SetUserProfileData(User user)
        {
            // Does nothing when no ARC communicator is set.
            if (null != this.ArcCommunicator)
            {
                this.ArcCommunicator.SetUserProfileData(user);
            }
        }

        public BusinessGroup[] GetAllBusinessGroups()
        {
            // The courier and business-group calls below pass through to the ARC communicator,
            // which must already be set.
            return this.ArcCommunicator.GetAllBusinessGroups();
        }

        public CourierExchangeAccount ProcessCourierAccount(CourierExchangeAccount account)
        {
            return this.ArcCommunicator.ProcessCourierAccount(account);
        }

        public CourierExchangeAccount[] GetCourierAccounts()
        {
            return this.ArcCommunicator.GetCourierAccounts();
        }

        public CourierPolicy[] GetCourierPolicy()
        {
            return this.ArcCommunicator.GetCourierPolicy();

        }

        /// <summary>
        /// To create a workspace from workspace template.
        /// </summary>
        /// <param name="templateId">workspace template id</param>
        /// <param name="workspaceName">workspace name to be created</param>
        /// <param name="hostName">workspace host name to be created</param>
        /// <returns>IWorkspace Object on success else null.</returns>
        public IWorkspace CreateWorkspace(string templateId, string workspaceName, string hostName)
        {
            if (this.ArcCommunicator != null)
            {
                bool isTemplateIdExist = false;

                // The template list is fetched again, which also persists it. The id must still
                // exist on the server before anything is created.
                WorkspaceTemplate[] arcWorkspaceTemplates = this.GetAllWorkspaceTemplates(Context.currentContext.User);
                if (arcWorkspaceTemplates != null && arcWorkspaceTemplates.Length > 0)
                {
                    foreach (WorkspaceTemplate _temp in arcWorkspaceTemplates)
                    {
                        if (_temp.WorkspaceTemplateId == templateId)
                        {
                            isTemplateIdExist = true;
                            break;
                        }
                    }
                }

                if (isTemplateIdExist)
                {
                    // An empty id from the server gives null. Otherwise the user's workspace list
                    // is refreshed so the new workspace can be found by id.
                    string wsId = this.ArcCommunicator.CreateWorkspace(templateId, workspaceName, hostName);
                    if (!String.IsNullOrEmpty(wsId))
                    {
                        Context.currentContext.User.RefreshWorkspaceList();
                        return Context.currentContext.User.GetWorkspaceById(wsId) as AbstractWorkspace;
                    }

                }
                else
                {
                    // A template id that is no longer listed raises CreateWorkspaceException with
                    // the resource text for a deleted template.
                    throw new CreateWorkspaceException(Common.ILResources.ILResources.GetString("Create_WS_Template_Deleted"));
                }
            }
            return null;
        }

        public IWorkspace CreateWorkspace(string templateId, string workspaceName, string hostName, string description, string cusipId)
        {
            IWorkspace workspace = CreateWorkspace(templateId, workspaceName, hostName);

            if (workspace != null)
            {
                // The update is sent whenever either value is non-empty, even if no property
                // matched. Property names are compared case-insensitively.
                if (!String.IsNullOrEmpty(description) || !String.IsNullOrEmpty(cusipId))
                {
                    var wsWorkspaceData = (workspace as AbstractWorkspace).GetWorkspaceData();
                    if (wsWorkspaceData != null && wsWorkspaceData.Count > 0)
                    {
                        foreach (var item in wsWorkspaceData)
                        {
                            if (!String.IsNullOrEmpty(description) && String.Compare(item.PropertyName, "WorkSpaceDescription", true) == 0)
                                item.PropertyValue = description;
                            if (!String.IsNullOrEmpty(cusipId) && String.Compare(item.PropertyName, "CUSIP", true) == 0)
                                item.PropertyValue = cusipId;
                        }
                    }
                    (workspace as AbstractWorkspace).getCommunicator().UpdateWorkspaceData(workspace as AbstractWorkspace);
                }
            }
            return workspace;
        }

        /// <summary>
        /// To update the workspace settings.
        /// </summary>
        /// <param name="workspace">IWorkspace object which contains IWorkspaceSettings object.</param>
        /// <returns>boolean true in success else false.</returns>
        public bool UpdateWorkspaceSettings(AbstractWorkspace workspace)
        {
            if (workspace != null)
            {
                return workspace.getCommunicator().UpdateWorkspaceSettings(workspace);
            }
            return false;
        }

        /// <summary>
        /// To Update workspace data.
        /// </summary>
        /// <param name="workspace">IWorkspace object which contains ord collection of IWorkspaceData objects.</param>
        /// <returns>Lanvivio.Common.WSBResponse isSuccess True for success else false on failure</returns>
        public Lanvivio.Common.WSBResponse UpdateWorkspaceData(AbstractWorkspace workspace)
        {
            // Null workspace gives FAILURE with no error code. Application exceptions are
            // rethrown. Any other failure gives FAILURE with error code WS_Save_Error.
            Lanvivio.Common.WSBResponse response = new Lanvivio.Common.WSBResponse { MainResponse = Lanvivio.Common.Response.FAILURE };
            try
            {
                if (workspace != null)
                {
                    workspace.getCommunicator().UpdateWorkspaceData(workspace);
                    response.MainResponse = Lanvivio.Common.Response.SUCCESS;
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                response.ErrorCode = "WS_Save_Error";
            }
            return response;
        }

        public Lanvivio.Common.WSBResponse UpdateFooterImageData(FooterImageData[] fImageDatas, AbstractWorkspace workspace)
        {
            // Same response and error policy as UpdateWorkspaceData, for footer image data.
            Lanvivio.Common.WSBResponse response = new Common.WSBResponse { MainResponse = Lanvivio.Common.Response.FAILURE };
            try
            {
                if (workspace != null)
                {
                    workspace.getCommunicator().SynchronizeFooterImageData(fImageDatas, workspace);
                    response.MainResponse = Lanvivio.Common.Response.SUCCESS;
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                response.ErrorCode = "WS_Save_Error";
            }
            return response;
        }

        public Lanvivio.Common.WSBResponse UpdateFooterTextData(FooterTextData[] fTextDatas, AbstractWorkspace workspace)
        {
            // Same response and error policy as UpdateWorkspaceData, for footer text data.
            Lanvivio.Common.WSBResponse response = new Common.WSBResponse { MainResponse = Lanvivio.Common.Response.FAILURE };
            try
            {
                if (workspace != null)
                {
                    workspace.getCommunicator().SynchronizeFooterTextData(fTextDatas, workspace);
                    response.MainResponse = Lanvivio.Common.Response.SUCCESS;
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                response.ErrorCode = "WS_Save_Error";
            }
            return response;
        }

        public Lanvivio.Common.WSBResponse UpdateSplashData(SplashDataDetails splashDataDetails, AbstractWorkspace workspace)
        {
            // Same response and error policy as UpdateWorkspaceData, for splash data.
            Lanvivio.Common.WSBResponse response = new Lanvivio.Common.WSBResponse { MainResponse = Lanvivio.Common.Response.FAILURE };
            try
            {
                if (workspace != null)
                {
                    workspace.getCommunicator().UpdateSplashData(splashDataDetails, workspace);
                    response.MainResponse = Lanvivio.Common.Response.SUCCESS;
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                response.ErrorCode = "WS_Save_Error";
            }
            return response;
        }

        public Lanvivio.Common.WSBResponse UpdateWorkspaceSettingData(AbstractWorkspace workspace)
        {
            // Same response and error policy as UpdateWorkspaceData, for workspace setting data.
            Lanvivio.Common.WSBResponse response = new Common.WSBResponse { MainResponse = Lanvivio.Common.Response.FAILURE };
            try
            {
                if (workspace != null)
                {
                    workspace.getCommunicator().UpdateWorkspaceSettingsData(workspace);
                    response.MainResponse = Lanvivio.Common.Response.SUCCESS;
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                response.ErrorCode = "WS_Save_Error";
            }
            return response;
        }

        public void GetTemplateDetails(WorkspaceTemplate tempalte)
        {
            this.ArcCommunicator.getTemplateDetails(tempalte);
        }

        public WorkspaceTemplate[] GetAllWorkspaceTemplates(User user)
        {
            WorkspaceTemplate[] workspacesTemplatesList = null;
            ObjectRegistry reg = ObjectRegistry.getInstance();
            // Offline, templates come from the saved list, and those without their own saved file
            // are flagged DisableForWork. Without a saved list, the same communication error as
            // for workspaces is raised.
            if (user.NetWorkStatus == NetWorkStatus.DISCONNECTED)
            {
                workspacesTemplatesList = this.RetreiveWorkspaceTemplateList(user.Name);

                if (workspacesTemplatesList != null)
                {
                    workspacesTemplatesList = this.UpdateWorkspaceTemplateList(workspacesTemplatesList, user.Name);
                }
                else
                {
                    WSBCommunicationException ex = new WSBCommunicationException("There is no saved template list.", null);
                    ex.ErrorCode = "IL_2_002_001";
                    throw ex;
                }
            }
            else
            {
                workspacesTemplatesList = this.ArcCommunicator.GetAllWorkspaceTemplates();
                if (workspacesTemplatesList != null)
                {
                    // Online results are sorted by TemplateName with String.CompareTo, which is
                    // culture-sensitive.
                    Array.Sort(workspacesTemplatesList,
                                delegate(WorkspaceTemplate t1, WorkspaceTemplate t2)
                                {
                                    return t1.TemplateName.CompareTo(t2.TemplateName);
                                });
                }
            }

            if (workspacesTemplatesList != null)
            {
                foreach (WorkspaceTemplate t in workspacesTemplatesList)
                {
                    t.online();
                    t.register(reg.NextRegionId);
                }
                // Templates are registered and the list is saved on both paths, so an offline
                // session has a list to read.
                this.SaveWorkspaceTemplateList(workspacesTemplatesList, user.Name);
            }

            return workspacesTemplatesList;
        }

        /// <summary>
        /// Unlike GetAllWorkingSets, this always queries (or reads the saved list) and never uses
        /// or fills the allWorkingSets cache.
        /// </summary>
        internal AbstractWorkingSet[] GetWorkingSets(User user)
        {
            AbstractWorkingSet[] workingSets = null;
            ObjectRegistry reg = ObjectRegistry.getInstance();
            if (user.NetWorkStatus == NetWorkStatus.DISCONNECTED)
            {
                workingSets = this.RetreiveWorkingSetList(user.Name);

                if (workingSets != null)
                {
                    workingSets = this.UpdateWorkingSetList(workingSets, user.Name);
                }
                else
                {
                    WSBCommunicationException ex = new WSBCommunicationException("There is no saved working set list.", null);
                    ex.ErrorCode = "IL_2_002_001";
                    throw ex;
                }
            }
            else
            {
                workingSets = this.ArcCommunicator.GetWorkingSets(user, WorkingSetType.ALL);
            }

            if (workingSets != null)
            {
                foreach (AbstractWorkingSet w in workingSets)
                {
                    w.online();
                    w.register(reg.NextRegionId);
                }
                this.SaveWorkingSetList(workingSets, user.Name);
            }

            return workingSets;

        }

        private Boolean SaveWorkingSetList(AbstractWorkingSet[] workingSets, String userName)
        {
            String methodName = "SynchronizationManager.SaveWorkingSetList";
            ILCLogging.HandleLogging("Enter Method: " + methodName, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
            try
            {
                // Overwrites the saved working-set list. Failures are logged and give false.
                String fileName = CommonUtilities.GetWorkingSetListFileName(userName);
                PersistenceHelper.PersistenceHelper.persistWorkingSetList(workingSets, userName, "");
                ILCLogging.HandleLogging("Exit Method: " + methodName + " after saving workspace list.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                return true;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, Common.Utilities.LogMessageType.ERROR);
                ILCLogging.HandleLogging("Exit Method: " + methodName + " with Exception.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                return false;
            }
        }

        private Boolean SaveWorkspaceTemplateList(WorkspaceTemplate[] workspaceTemplates, String userName)
        {
            String methodName = "SynchronizationManager.SaveWorkspaceTemplateList";
            ILCLogging.HandleLogging("Enter Method: " + methodName, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
            try
            {
                // Overwrites the saved template list. Failures are logged and give false.
                String fileName = CommonUtilities.GetWorkspaceTemplateListFileName(userName);
                PersistenceHelper.PersistenceHelper.persistWorkspaceTemplateList(workspaceTemplates, userName, "");
                ILCLogging.HandleLogging("Exit Method: " + methodName + " after saving workspace templates.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                return true;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, Common.Utilities.LogMessageType.ERROR);
                ILCLogging.HandleLogging("Exit Method: " + methodName + " with Exception.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                return false;
            }
        }

        private AbstractWorkingSet[] UpdateWorkingSetList(AbstractWorkingSet[] workingSets, String userName)
        {
            String methodName = "SynchronizationManager.UpdateWorkingSetList";
            ILCLogging.HandleLogging("Enter Method: " + methodName, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
            try
            {
                if (workingSets != null)
                {
                    // Flags working sets whose own saved file is missing as DisableForWork.
                    foreach (AbstractWorkingSet ws in workingSets)
                    {
                        if (!PersistenceHelper.PersistenceHelper.isPersistedDataAvailable(CommonUtilities.GetWorkingSetFileName(ws.WorkingSetId, userName), userName, ""))
                        {
                            ws.DisableForWork = true;
                        }
                    }
                    ILCLogging.HandleLogging("Exit Method: " + methodName + " after updating working set list.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                }
                return workingSets;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, Common.Utilities.LogMessageType.ERROR);
                ILCLogging.HandleLogging("Exit Method: " + methodName + " with Exception.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                return workingSets;
            }
        }

        private WorkspaceTemplate[] UpdateWorkspaceTemplateList(WorkspaceTemplate[] workspaceTemplates, String userName)
        {
            String methodName = "SynchronizationManager.UpdateWorkspaceTemplateList";
            ILCLogging.HandleLogging("Enter Method: " + methodName, LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
            try
            {
                if (workspaceTemplates != null)
                {
                    // Flags templates whose own saved file is missing as DisableForWork.
                    foreach (WorkspaceTemplate t in workspaceTemplates)
                    {
                        if (!PersistenceHelper.PersistenceHelper.isPersistedDataAvailable(CommonUtilities.GetWorkspaceTemplateFileName(t.WorkspaceTemplateId, userName), userName, ""))
                        {
                            t.DisableForWork = true;
                        }
                    }
                    ILCLogging.HandleLogging("Exit Method: " + methodName + " after updating workspace template list.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                }
                return workspaceTemplates;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, Common.Utilities.LogMessageType.ERROR);
                ILCLogging.HandleLogging("Exit Method: " + methodName + " with Exception.", LogMessageType.NORMAL, LogMessagePriority.MIDDLE);
                return workspaceTemplates;
            }
        }

        public List<WorkspaceUserGroup> GetContentPermissionedGroups(AbstractWorkspace workspace, List<WorkspaceUserGroup> existingGroups)
        {
            List<WorkspaceUserGroup> groupsWithBypassPermission = new List<WorkspaceUserGroup>();
            try
            {
                List<AbstractFolder> folders = new List<AbstractFolder>();
                IBusinessObject[] newObjects = workspace.GetNewlyCreatedContentList();
                if (newObjects != null && newObjects.Length > 0)
                {
                    foreach (IBusinessObject obj in newObjects)
                    {
                        // Collects the distinct parent folders of documents that are new and not
                        // moved. Only those folders are sent to the permission query.
                        if (obj.hasStatus(ChangeStatus.NEW) && !obj.hasStatus(ChangeStatus.MOVED) && obj is AbstractDocument && (obj as AbstractDocument).Parent != null &&
                            !folders.Contains((obj as AbstractDocument).Parent as AbstractFolder))
                        {
                            folders.Add((obj as AbstractDocument).Parent as AbstractFolder);
                        }
                    }
                }
                if (folders != null && folders.Count > 0)
                {
                    groupsWithBypassPermission = workspace.getCommunicator().GetPermissionedContentGroups(workspace, folders, existingGroups);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and the list is returned as it stands, which is empty
                // unless the communicator call had already returned.
                ILCException.HandleException(ex);
            }
            return groupsWithBypassPermission;
        }

        public void Dispose(bool disposing)
        {
            // Safe to call more than once. After the first call, the cached working sets and
            // workspaces are disposed and the registry is cleared.
            if (isDisposed)
            {
                return;
            }

            if (allWorkingSets != null)
            {
                foreach (AbstractWorkingSet ws in allWorkingSets)
                {
                    ws.Dispose();
                }
                allWorkingSets = null;
            }
            if (allWorkspaces != null)
            {
                foreach (AbstractWorkspace ws in allWorkspaces)
                {
                    ws.Dispose();
                }
                allWorkspaces = null;
            }
            // Clears the shared object registry, so objects registered through this manager lose
            // their region entries.
            ObjectRegistry.ClearRegistry();
            isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cache shared by getAllWorkspaces, GetAllLoadedWorkspaces and Dispose.
        /// CleanUpAllWorkspaces resets it to null.
        /// </summary>
        private AbstractWorkspace[] allWorkspaces = null;
        /// <summary>
        /// Cache filled by GetAllWorkingSets and cleared only by Dispose.
        /// </summary>
        private AbstractWorkingSet[] allWorkingSets = null;
        private bool isDisposed = false;

        /// <summary>
        /// will refresh the user session at IAM
        /// </summary>
        public void RefreshUserSession()
        {
            // Does nothing without an ARC communicator. IAM logins refresh the IAM session first,
            // and both paths then call GetUserId.
            if (this.ArcCommunicator != null)
            {
                bool isIAM = false;

                // check IAM login
                if ((Context.currentContext != null) &&
                    (Context.currentContext.ClientSession != null) &&
                    (!string.IsNullOrEmpty(Context.currentContext.ClientSession.getConnectSid())))
                {
                    isIAM = true;
                }

                if (isIAM)
                {
                    this.ArcCommunicator.RefreshIAMSession();
                    this.ArcCommunicator.GetUserId();
                }
                else
                {
                    this.ArcCommunicator.GetUserId();
                }
            }
        }

        /// <summary>
        /// This function will log out the current logged in user one the UI tier server
        /// </summary>
        /// <returns>Success (True) or Failure (False)</returns>
        public bool UserLogout()
        {
            bool retVal = false;

            if (this.ArcCommunicator != null)
            {
                bool isIAM = false;

                // check IAM login
                if ((Context.currentContext != null) &&
                    (Context.currentContext.ClientSession != null) &&
                    (!string.IsNullOrEmpty(Context.currentContext.ClientSession.getConnectSid()) ||
                     !string.IsNullOrEmpty(Context.currentContext.ClientSession.getIAMAccessToken())))
                {
                    isIAM = true;
                }


                if (isIAM)
                {
                    retVal = this.ArcCommunicator.iamLogout();
                }
                else
                {
                    retVal = this.ArcCommunicator.logout();
                }
                
            }

            // Returns false when no ARC communicator is set.
            return retVal;
        }

        public DealGroup GetDealGroup()
        {
            DealGroup dealGroup = null;
            ObjectRegistry reg = ObjectRegistry.getInstance();
            // Fetched only when the network status is NORMAL. The deal group is registered under a
            // new region id from the registry.
            if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.NORMAL)
            {
                dealGroup = this.ArcCommunicator.GetDealGroup();
            }

            if (dealGroup != null)
            {
                dealGroup.online();
                dealGroup.register(reg.NextRegionId);
            }

            return dealGroup;
        }

        public CrmOrganization[] GetCrmOrganizations()
        {
            CrmOrganization[] crmOrganizations = null;
            IUser user = Context.currentContext.User;

            if (user.NetWorkStatus == NetWorkStatus.NORMAL)
            {
                crmOrganizations = this.ArcCommunicator.GetCrmOrganizations();
            }

            // Each organisation gets the user's deal group as its parent and is registered under
            // that deal group's WorkspaceId.
            if (crmOrganizations != null && crmOrganizations.Length > 0)
            {
                foreach (CrmOrganization org in crmOrganizations)
                {
                    IDealGroup deal = user.GetDealGroup();
                    org.Parent = deal as DealGroup;
                    org.online();
                    org.register(deal.Id.WorkspaceId);
                }
            }

            return crmOrganizations;
        }


        public CrmOrganization[] CreateCrmOrganizationsCache(List<string> crmOrganizationList)
        {
            CrmOrganization[] crmOrganizations = null;
            IUser user = Context.currentContext.User;

            // Same parenting and registration as GetCrmOrganizations, for the organisations the
            // server returns for the given list.
            if (user.NetWorkStatus == NetWorkStatus.NORMAL)
            {
                crmOrganizations = this.ArcCommunicator.CreateCrmOrganizationsCache(crmOrganizationList);
            }

            if (crmOrganizations != null && crmOrganizations.Length > 0)
            {
                foreach (CrmOrganization org in crmOrganizations)
                {
                    IDealGroup deal = user.GetDealGroup();
                    org.Parent = deal as DealGroup;
                    org.online();
                    org.register(deal.Id.WorkspaceId);
                }
            }

            return crmOrganizations;
        }

        public CrmOrganization GetCrmOrganizationByID(string crmOrganizationId)
        {
            // Searches the organisations fetched from the server for the first one whose details
            // carry the requested id.
            CrmOrganization crmOrganizationToBeFetched = GetCrmOrganizations().FirstOrDefault(o => o.CrmOrganizationDetails.CrmOrganizationId == crmOrganizationId);

            if (crmOrganizationToBeFetched != null && crmOrganizationToBeFetched.CrmOrganizationDetails.CrmOrganizationId == crmOrganizationId)
            {
                return crmOrganizationToBeFetched;
            }
            return null;
        }

        public Deal GetDeal(String dealId)
        {
            Deal deal = null;
            IUser user = Context.currentContext.User;
            // An online-only fetch. The deal is parented to the user's deal group and registered
            // under its WorkspaceId.
            if (user.NetWorkStatus == NetWorkStatus.NORMAL)
            {
                deal = this.ArcCommunicator.GetDeal(dealId);
            }

            if (deal != null)
            {
                IDealGroup d = user.GetDealGroup();
                deal.Parent = d as DealGroup;
                deal.online();
                deal.register(d.Id.WorkspaceId);
            }


            return deal;
        }

        public Deal[] GetDeals()
        {
            Deal[] dealArray = null;
            IUser user = Context.currentContext.User;

            if (user.NetWorkStatus == NetWorkStatus.NORMAL)
            {
                dealArray = this.ArcCommunicator.GetDeals();
            }

            // Each deal is parented and registered the same way as in GetDeal.
            if (dealArray != null)
            {
                foreach (Deal deal in dealArray)
                {
                    IDealGroup d = user.GetDealGroup();
                    deal.Parent = d as DealGroup;
                    deal.online();
                    deal.register(d.Id.WorkspaceId);
                }
            }

            return dealArray;
        }

        public TrancheDetail[] GetTrancheDetails(Deal deal, bool includeInactive)
        {
            TrancheDetail[] tranches = null;

            if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.NORMAL)
            {
                tranches = this.ArcCommunicator.GetTrancheDetails(deal, includeInactive);
            }
            // Tranches are parented to the deal and registered under the deal's parent
            // WorkspaceId.
            if (tranches != null && tranches.Length > 0)
            {
                foreach (TrancheDetail t in tranches)
                {
                    t.Parent = deal;
                    t.online();
                    t.register(deal.Parent.Id.WorkspaceId);
                }
            }

            return tranches;
        }

        public TrancheAllocation GetTrancheAllocation(Deal deal, TrancheDetail tranche)
        {
            TrancheAllocation allocation = null;

            if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.NORMAL)
            {
                allocation = this.ArcCommunicator.GetTrancheAllocation(deal, tranche);
            }

            // The allocation is registered two levels up, under the deal group's WorkspaceId
            // reached through tranche, deal and deal group.
            if (allocation != null)
            {
                allocation.Parent = tranche;
                allocation.online();
                allocation.register(tranche.Parent.Parent.Id.WorkspaceId);
            }

            return allocation;

        }



        public void ProcessNextMessageFromSafeQueue(FinalAllocationNotificationEventArgs args)
        {
            // Unlocks the queue and dispatches the next waiting notification, if any. The args
            // parameter is not read.
            NotificationSafeQueue.IsLocked = false;
            NotificationEventData globalArgs;
            if (NotificationSafeQueue.Dequeue(out globalArgs))
            {
                ReloginSyncMngrEventHandler(new FinalAllocationNotificationEventArgs(globalArgs));
            }
        }


        /// <summary>
        /// Sequence counter that prefixes each debug console line.
        /// </summary>
        static Int32 _step = 0;

        private void SetReconnectTimer()
        {
            // The constructor interval is replaced at once by the Interval property, so the
            // elapsed time comes from ReconnectExpireSeconds. The timer is started at the end.
            ReconnectTimer = new System.Timers.Timer(ReconnectIntervalSeconds * 1000) { Interval = ReconnectExpireSeconds * 1000 };
            ReconnectTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.ReconnectTimer_Elapsed);
            ReconnectTimerConfigured = true;
            ReconnectTimer.Enabled = true;
        }

        private void ReconnectTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // With a pending reconnect and no current context, subscribers of the relogin event
            // are raised with null args.
            if (this.ReconnectLightStreamer && Context.currentContext == null)
            {
                if (ReloginSyncMngrEventHandler != null)
                {
                    ReloginSyncMngrEventHandler(null);
                }
            }
            // With a pending reconnect and a current user, the flag is cleared before the
            // reconnect, so only one attempt is made per pending reconnect.
            if (this.ReconnectLightStreamer && Context.currentContext != null && Context.currentContext.User != null)
            {
                this.ReconnectLightStreamer = false;
                Context.currentContext.User.LightStreamerConnect();
            }
        }

        public void TriggerFinalAllocationNotificationEvent(FinalAllocationNotificationEventArgs args)
        {
            // Returns at once. FinalAllocationProcess runs through an asynchronous delegate call.
            FinalAllocationNotification dlgt = new FinalAllocationNotification(this.FinalAllocationProcess);
            dlgt.BeginInvoke(args, null, null);
        }

        private void FinalAllocationProcess(FinalAllocationNotificationEventArgs args)
        {
            // Stores the args before raising the event, so handlers can read FinalAllocationArgs
            // and FinalAllocationTransferStatusId.
            FinalAllocationArgs = args;
            FinalAllocationNotificationEvent(args);
        }

        /// <summary>
        /// Establishes connection with LS server and immediately subscribes to LS notifications.
        /// </summary>
        /// <returns></returns>
        public String LSConnectSubscribe()
        {
            // The reconnect timer is created only on the first call. It stays running and retries
            // whenever a connect fails.
            if (!ReconnectTimerConfigured)
                SetReconnectTimer();

            ILCLogging.LogEnter();
            String returnVal = null;

            // Success subscribes to notifications and clears the reconnect flag. Failure sets the
            // flag and returns "not connected", and null means success.
            if (ConnectWithPushServer())
            {
                SubscribeToLSNotifications();
                this.ReconnectLightStreamer = false;
            }
            else
            {
                this.ReconnectLightStreamer = true;
                returnVal = "not connected";
            }
            ILCLogging.LogExit();
            return returnVal;
        }

        /// <summary>
        /// Connect to the Lightstreamer server, add table for subscription.
        /// </summary>
        /// <returns>true if connection was established, false otherwise</returns>
        public Boolean ConnectWithPushServer()
        {
            ILCLogging.LogEnter();
            string pushServerUrl = BusinessConfiguration.GetConfigurationValue("PushServerUrl");

            String userId = Context.currentContext.User.getUserID();
            String GlobalSessionId = Context.currentContext.ClientSession.getGlobalSessionID();
            WProxy _wproxy = Context.currentContext.Proxy;

            // Returns false without trying to connect if the push URL, user id or global session
            // id is empty.
            if (String.IsNullOrEmpty(pushServerUrl) || String.IsNullOrEmpty(userId) || String.IsNullOrEmpty(GlobalSessionId))
            {
                ILCLogging.LogDebug(string.Format("one of strings is emtpy: pushServerUrl='{0}'; userId='{1}'; GlobalSessionId='{2}'", pushServerUrl, userId, GlobalSessionId));
                ILCLogging.LogExit(false);
                return false;
            }

            bool success = false;
            try
            {
                // make sure there is no previous connection to LS
                DisconnectPushServer();

                // When the context carries a proxy, it becomes the process-wide default web proxy
                // before the connection opens.
                if (_wproxy != null && _wproxy.CurrentProxy!=null)
                {
                    System.Net.WebRequest.DefaultWebProxy = _wproxy.CurrentProxy;
                }   

                // establish connection with LS
                ConnectionInfo connectionInfo = new ConnectionInfo()
                {
                    PushServerUrl = pushServerUrl,
                    Adapter = "IL",
                    Polling = true,
                    User = GlobalSessionId
                };


                this._lsClient = new LSClient();
                // The connection listener reports status changes to
                // NotificationConnectionListener_StatusUpdate, which sets the reconnect flag on
                // DISCONNECTED.
                NotificationConnectionListener nconn = new NotificationConnectionListener();
                nconn.StatusUpdate += this.NotificationConnectionListener_StatusUpdate;
                this._lsClient.OpenConnection(connectionInfo, nconn);

                // Waits two seconds after opening the connection before subscribing.
                Thread.Sleep(2000);

                // subscribe to notification queue
                string mailboxName = BusinessConfiguration.GetConfigurationValue("LightStreamer_Events");
                // The subscribed item is the user id and the configured mailbox name joined by
                // "_".
                string table = userId + "_" + mailboxName;
                ExtendedTableInfo tableInfo = new ExtendedTableInfo(new string[] { table }, "DISTINCT", new string[] { " message" }, false)
                {
                    DataAdapter = "IL_DEFAULT"
                };
                this._tableRefs = this._lsClient.SubscribeItems(tableInfo, new NotificationTableListener());
                // Success requires at least one subscribed table key. The keys are copied into
                // _allTableRefs for the next disconnect.
                if (this._tableRefs != null && this._tableRefs.Length > 0)
                {
                    var temp = this._tableRefs.ToList<SubscribedTableKey>();
                    ArrayList _tableList = new ArrayList(temp);
                    _allTableRefs = new SubscribedTableKey[_tableList.Count];
                    for (int i = 0; i < _tableList.Count; i++)
                    {
                        _allTableRefs[i] = (SubscribedTableKey)_tableList[i];
                    }
                    success = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the method returns false, which LSConnectSubscribe
                // turns into a pending reconnect.
                ILCLogging.LogError(ex);
            }
            ILCLogging.LogExit(success);
            return success;
        }

        private void NotificationConnectionListener_StatusUpdate(object sender, LightStreamerDisconnectedEventArgs e)
        {
            // Only the exact message "DISCONNECTED" sets the reconnect flag. Other status updates
            // are ignored.
            if (e.Message == "DISCONNECTED")
                this.ReconnectLightStreamer = true;
        }

        /// <summary>
        /// Close connections with LS.
        /// </summary>
        public void DisconnectPushServer()
        {
            ILCLogging.LogEnter();
            try
            {
                // Unsubscribes all stored tables, waits three seconds, then closes the connection
                // and drops the client. Nothing is closed when there are no stored table keys.
                if (this._lsClient != null && _allTableRefs!=null && _allTableRefs.Length > 0)
                {
                    this._lsClient.UnsubscribeTables(_allTableRefs);
                    Thread.Sleep(3000);
                    this._lsClient.CloseConnection();
                    _lsClient = null;
                }
            }
            catch (Exception ex)
            {
                ILCLogging.LogError(ex);
            }
            ILCLogging.LogExit();
        }

        /// <summary>
        /// Subscribe to LS notification events
        /// </summary>
        public void SubscribeToLSNotifications()
        {
            ILCLogging.LogEnter();
            // The static flag makes repeated subscribe calls harmless, because the handler is
            // attached only once.
            if (!_isNotificationEventsSubscribed)
            {
                _isNotificationEventsSubscribed = true;
                FinalAllocationNotificationEvent += new FinalAllocationNotification(Instance_FinalAllocationNotificationEvent);
            }
            ILCLogging.LogExit();
        }

        private void Test_Instance_FinalAllocationNotificationEvent(string env)
        {
            FinalAllocationNotificationEventArgs param;
            // Builds fixed notification args, choosing one of two sets by a case-insensitive
            // comparison of env, and passes them straight to the handler without raising the
            // event.
            if (env.Equals("QC4", StringComparison.OrdinalIgnoreCase))
            {
                param = new FinalAllocationNotificationEventArgs()
                {
                    DealGroupId = "10057",
                    DealId = "281057",
                    MessageType = "TEST_LS_NOTIFICATION",
                    SenderFirstName = "Alex_" + env,
                    SenderLastName = "Sample_" + System.DateTime.Now.ToString("yyyy-dd-MM"),
                    TransferStatusId = System.DateTime.Now.Ticks.ToString(),
                    Version = "0"
                };
            }
            else
            {
                param = new FinalAllocationNotificationEventArgs() { DealGroupId = "3213", DealId = "77213", MessageType = "TEST_LS_NOTIFICATION", SenderFirstName = "Alex", SenderLastName = "Sample", TransferStatusId = System.DateTime.Now.Ticks.ToString(), Version = "0" };
            }
            Instance_FinalAllocationNotificationEvent(param);
        }

        private static void Instance_FinalAllocationNotificationEvent(FinalAllocationNotificationEventArgs args)
        {
            ILCLogging.LogEnter(args);
            // Notifications without a DealId are ignored. The queue is recreated if it has been
            // set to null.
            if (args == null || String.IsNullOrEmpty(args.DealId))
            {
                ILCLogging.LogExit("Instance_FinalAllocationNotificationEvent args==null, exiting.");
                return;
            }
            if (NotificationSafeQueue == null)
            {
                NotificationSafeQueue = new Common.Utilities.SafeQueue<NotificationEventData>();
            }
            NotificationSafeQueue.Enqueue(args.GetNotificationEventData);

            // The notification is always queued first. The oldest entry is dispatched at once only
            // when a relogin handler exists and the queue is not locked.
            if (ReloginSyncMngrEventHandler != null && !NotificationSafeQueue.IsLocked)
            {
                NotificationEventData globalArgs;
                NotificationSafeQueue.Dequeue(out globalArgs);
                ReloginSyncMngrEventHandler(new FinalAllocationNotificationEventArgs(globalArgs));
            }
            ILCLogging.LogExit();
        }

        /// <summary>
        /// With the Conditional attribute, calls to this overload are removed unless DEBUG is
        /// defined.
        /// </summary>
        [Conditional("DEBUG")]
        public static void WriteToConsole(string message, int severity)
        {
        }

        [Conditional("DEBUG")]
        public static void WriteToConsole(string message, int severity, int frame)
        {
            // Also removed outside DEBUG builds. Colour by severity: 1 or less gray, up to 10
            // white, up to 20 yellow, up to 30 magenta, up to 40 green, above that red. Example:
            // 15 prints yellow. The previous colour is restored afterwards.
            string methodAndMsg = string.Format("{0}. {1}: {2}", _step++, ClassMethod(frame), message);
            ConsoleColor before = Console.ForegroundColor;
            if (severity <= 1)
            {
                Console.ForegroundColor = ConsoleColor.Gray;
            }
            else if (severity <= 10)
            {
                Console.ForegroundColor = ConsoleColor.White;
            }
            else if (severity <= 20)
            {
                Console.ForegroundColor = ConsoleColor.Yellow;
            }
            else if (severity <= 30)
            {
                Console.ForegroundColor = ConsoleColor.Magenta;
            }
            else if (severity <= 40)
            {
                Console.ForegroundColor = ConsoleColor.Green;
            }
            else
            {
                Console.ForegroundColor = ConsoleColor.Red;
            }
            Console.WriteLine(methodAndMsg);
            Console.ForegroundColor = before;
        }

        /// <summary>
        /// To return the class name and method name which collect to write the console log.
        /// e.g. namespace.classname.methodname
        /// </summary>
        public static string ClassMethod()
        {
            // Frame 2 counted from the innermost overload skips both overloads and names the
            // caller of ClassMethod().
            return ClassMethod(2, false);
        }

        /// <summary>
        /// To return the class name and method name which collect to write the console log.
        /// e.g. namespace.classname.methodname
        /// </summary>
        /// <param name="frame">Index option.</param>
        public static string ClassMethod(Int32 frame)
        {
            // The frame is counted from inside the two-argument overload, so frame 2 names the
            // caller of this overload.
            return ClassMethod(frame, false);
        }

        /// <summary>
        /// To return the class name and method name which collect to write the console log.
        /// e.g. namespace.classname.methodname
        /// </summary>
        /// <param name="frame">Index option.</param>
        /// <param name="useParamNames">option to write the parameters of the method to the string.</param>

        public static string ClassMethod(Int32 frame, Boolean useParamNames)
        {
            // A negative frame falls back to 2. The result has the form Namespace.Class.Method,
            // with "|name" added for each parameter when useParamNames is true.
            if (frame < 0)
            {
                frame = 2;
            }

            MethodBase mb = new StackTrace().GetFrame(frame).GetMethod();
            string classMethod = string.Format("{0}.{1}", mb.ReflectedType.FullName, mb.Name);
            if (useParamNames)
            {
                var mp = mb.GetParameters();
                foreach (ParameterInfo p in mp)
                {
                    classMethod += string.Format("|{0}", p.Name);
                }
            }

            return classMethod;
        }
        public CrmContact[] GetCrmContacts(CrmOrganization crmOrganization)
        {
            CrmContact[] crmContacts = null;
            // Online-only. Contacts are parented to the organisation and registered under its deal
            // group's WorkspaceId.
            if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.NORMAL)
            {
                crmContacts = this.ArcCommunicator.GetCrmContacts(crmOrganization);
            }
            if (crmContacts != null)
            {
                foreach (CrmContact c in crmContacts)
                {
                    c.Parent = crmOrganization;
                    c.online();
                    c.register(crmOrganization.Parent.Id.WorkspaceId);
                }
            }

            return crmContacts;
        }

        public DMSWorkingGroupMember[] GetWorkingGroupMembers(Deal deal)
        {
            DMSWorkingGroupMember[] dMSWorkingGroupMembers = null;

            // Online-only pass-through. Members are not registered.
            if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.NORMAL)
            {
                dMSWorkingGroupMembers = this.ArcCommunicator.GetWorkingGroupMembers(deal);
            }
            return dMSWorkingGroupMembers;
        }

        public DMSInvestorContact[] GetInvestorContacts(TrancheAllocation trancheAllocation, string investorName)
        {
            DMSInvestorContact[] dmsInvestorContacts = null;

            // Online-only pass-through. Investor contacts are not registered.
            if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.NORMAL)
            {
                dmsInvestorContacts = this.ArcCommunicator.GetInvestorContacts(trancheAllocation, investorName);
            }
            return dmsInvestorContacts;
        }

        public bool PingURL(string urlToPing, WebProxy webProxy)
        {
            bool isPingSucceeded = false;
            // The ping and domain-failure report return false without an ARC communicator.
            if (this.ArcCommunicator != null)
            {
                isPingSucceeded = this.ArcCommunicator.PingURL(urlToPing, webProxy);
            }
            return isPingSucceeded;
        }

        public bool ReportDownloadDomainPingFailure()
        {
            bool isReportingSucceeded = false;
            if (this.ArcCommunicator != null)
            {
                isReportingSucceeded = this.ArcCommunicator.ReportDownloadDomainPingFailure();
            }
            return isReportingSucceeded;
        }

        public string RetrieveSSOPartnerIdpId(string emailAddress)
        {
            string ssoIdpId = string.Empty;
            // Returns an empty string without an ARC communicator.
            if (this.ArcCommunicator != null)
            {
                ssoIdpId = this.ArcCommunicator.RetrieveSSOPartnerIdpId(emailAddress);
            }
            return ssoIdpId;
        }

        public bool IAMLoginPreCheck(string emailAddress)
        {
            bool isSkipIAMPassword = false;
            // Returns false without an ARC communicator, meaning the password step is not skipped.
            if (this.ArcCommunicator != null)
            {
                isSkipIAMPassword = this.ArcCommunicator.IAMLoginPreCheck(emailAddress);
            }
            return isSkipIAMPassword;
        }

        public Tuple<string, string, List<List<Tuple<string, string>>>> DoIAMAuthentication(string username, string password, string deviceToken)
        {
            Tuple<string, string, List<List<Tuple<string, string>>>> retVal = null;
            // The IAM calls from here on return null (or false) when no ARC communicator is set,
            // so callers must check for null before reading the tuple parts.
            if (this.ArcCommunicator != null)
            {
                retVal = this.ArcCommunicator.DoIAMAuthentication(username, password, deviceToken);
            }
            return retVal;
        }

        public Tuple<string, List<List<Tuple<string, string>>>> DoIAM_MFAChallenge(string mfaIdentifier, string jwt)
        {
            Tuple<string, List<List<Tuple<string, string>>>> retVal = null;
            if (this.ArcCommunicator != null)
            {
                retVal = this.ArcCommunicator.DoIAM_MFAChallenge(mfaIdentifier, jwt);
            }
            return retVal;
        }

        public Tuple<string, string> DoIAM_MFAChallengeVerify(string mfaIdentifier, string verificationCode, string jwt)
        {
            Tuple<string, string> retVal = null;
            if (this.ArcCommunicator != null)
            {
                retVal = this.ArcCommunicator.DoIAM_MFAChallengeVerify(mfaIdentifier, verificationCode, jwt);
            }
            return retVal;
        }

        public Tuple<string, string> DoIAMProviderCallback(string providerId, string ilAuthCookie)
        {
            Tuple<string, string> retVal = null;
            if (this.ArcCommunicator != null)
            {
                retVal = this.ArcCommunicator.DoIAMProviderCallback(providerId, ilAuthCookie);
            }
            return retVal;
        }

        public string DoInitialIAMAuthentication(string emailAddress)
        {
            string ssoIdpId = string.Empty;
            if (this.ArcCommunicator != null)
            {
                ssoIdpId = this.ArcCommunicator.DoInitialIAMAuthentication(emailAddress);
            }
            return ssoIdpId;
        }

        public Tuple<string, string> DoIAMAuthentication(string clientId, string clientSecret)
        {
            Tuple<string, string> retVal = null;
            if (this.ArcCommunicator != null)
            {
                retVal = this.ArcCommunicator.DoIAMAuthentication(clientId, clientSecret);
            }
            return retVal;
        }

        public Tuple<string, string> RefreshIAMAccessToken()
        {
            Tuple<string, string> retVal = null;
            if (this.ArcCommunicator != null)
            {
                retVal = this.ArcCommunicator.RefreshIAMAccessToken();
            }
            return retVal;
        }

        public bool IsNewIAMAuthServiceAvailable()
        {
            bool retVal = false;
            if (this.ArcCommunicator != null)
            {
                retVal = this.ArcCommunicator.IsNewIAMAuthServiceAvailable();
            }
            return retVal;
        }

        public string GetBatchId(string workspaceId, IList<IBusinessObject> selectedObjects)
        {
            // Returns an empty string without an ARC communicator.
            string retValue = string.Empty;
            if (this.ArcCommunicator != null)
            {
                retValue = this.ArcCommunicator.GetBatchId(workspaceId, selectedObjects);
            }
            return retValue;
        }

        public bool GetSystemSettings()
        {
            bool retVal = false;
            if (this.ArcCommunicator != null)
            {
                // Asks the ARC communicator for the settings group named "SYSTEM". Returns false
                // without a communicator.
                retVal = this.ArcCommunicator.GetSystemSetting("SYSTEM");
            }
            return retVal;
        }

        public Deal GetDealFromId(String dealId)
        {
            Deal deal = null;
            IUser user = Context.currentContext.User;
            // Same online-only fetch, parenting and registration as GetDeal, using the by-id
            // communicator call.
            if (user.NetWorkStatus == NetWorkStatus.NORMAL)
            {
                deal = this.ArcCommunicator.GetDealFromId(dealId);
            }

            if (deal != null)
            {
                IDealGroup d = user.GetDealGroup();
                deal.Parent = d as DealGroup;
                deal.online();
                deal.register(d.Id.WorkspaceId);
            }


            return deal;
        }

        /// <summary>
        /// This function gets the list of sync jobs.
        /// </summary>
        /// <returns>
        /// An array of sync jobs.
        /// </returns>
        internal ISyncJob[] GetSyncJobs()
        {
            ILCLogging.HandleLogging("Enter Method SynchronizationManager.GetSyncJobs:", LogMessageType.REQUEST, LogMessagePriority.LOW);
            List<SyncJob> syncJobArr = new List<SyncJob>();
            try
            {
                // Internal listing without syncMutex. On an exception it logs and returns whatever
                // jobs were collected before the failure.
                foreach (KeyValuePair<long, SyncJob> pair in this.syncJobMap)
                {
                    if (!pair.Value.hasStatus(SyncJobStatus.COMPLETED))
                    {
                        SyncJob j = pair.Value;
                        if (j != null)
                        {
                            j.UpdateProgress();
                            j.UpdateSize = j.getUpdateSize();
                            syncJobArr.Add(j);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging("Exception raised in SynchronizationManager.GetSyncJobs", LogMessageType.REQUEST, LogMessagePriority.LOW);
                ILCException.HandleException(ex);
            }
            finally
            {
                ILCLogging.HandleLogging("Exiting Method GetSyncJobs ", LogMessageType.REQUEST, LogMessagePriority.LOW);
            }
            return syncJobArr.ToArray();
        }

        public Boolean FreezeExchange(string workspaceId)
        {
            bool isSuccessful = false;
            if (this.ArcCommunicator != null)
            {
                try
                {
                    // Success requires the freeze command to report SUCCESS. The workspace's
                    // settings are then reloaded so its freeze state is current. Any exception is
                    // swallowed and gives false.
                    if (this.ArcCommunicator.FreezUnFreezIndex(workspaceId, FREEZEUNFREEZEINDEX.FREEZE).CommandStatus == SyncCommandStatus.SUCCESS)
                    {
                        AbstractWorkspace workspace = Context.currentContext.User.GetWorkspaceById(workspaceId) as AbstractWorkspace;
                        this.LoadWorkSpaceSettings(workspace);
                        isSuccessful = true;
                    }
                }

                catch (Exception)
                {
                }
            }

            return isSuccessful;
        }

        /// <summary>
        /// This function downloads a file specified by a document response object.
        /// </summary>
        /// <param name="IDownloadDocumentResponse">
        /// The document response containing the information about what document should be downloaded.
        /// </param>
        /// <returns>
        /// A boolean stating weither the download was successfull or not
        /// </returns>
        public Boolean DownloadSingleDocument(IDownloadDocumentResponse downloadDocumentResponse, String folderPath, Context context)
        {
         
            // Returns false for a null response or a missing ARC communicator. Otherwise it
            // downloads using the given folder path and context.
            if (downloadDocumentResponse == null)
                return false;
            if (this.ArcCommunicator == null)
                return false;
            return this.ArcCommunicator.DownloadSingleDocument(downloadDocumentResponse, folderPath, context);

        }
    }
}
