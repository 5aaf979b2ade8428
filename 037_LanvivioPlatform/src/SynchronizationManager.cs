/*
 * Acts as the process-wide singleton between the client and its server communicators, and runs the
 * staging, queuing and execution of sync jobs. Workspace, working set, template, deal, CRM and
 * identity calls go to ArcCommunicator or LoginCommunicator, so those must be set first.
 * UpdateWorkspace or UpdateDealGroup compares local data, builds a SyncJob in Staged state and
 * adds it to syncJobMap. AddToQueue moves the job to Ready and puts it on the static syncJobQueue,
 * where the monitor thread or ProcessSyncJob runs it, sets its final status, persists the map and
 * starts cleanup in the background. Push-server connection and notification queueing share the
 * same static state.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Timers;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Courier;
using Lanvivio.Common.BusinessObject.DMS;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.WorkingSet;
using Lanvivio.Platform.Notifications;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Platform.SyncManager;
using Lightstreamer.DotNet.Client;

namespace Lanvivio.Platform
{
    public class SynchronizationManager : IDisposable
    {
        #region class variables

        /// <summary>
        /// Serializes the file write in SaveSyncJobsMap, so two finishing jobs cannot persist the
        /// map at the same moment.
        /// </summary>
        private object thisLock = new object();
        /// <summary>
        /// Holds every known sync job keyed by SyncJobId, whatever its status, including finished
        /// ones until Remove is called. ChangeSyncJobOrder replaces this reference with a newly
        /// built dictionary, and UpdateWorkspace and UpdateDealGroup recreate it if it is null.
        /// </summary>
        private ConcurrentDictionary<long, SyncJob> syncJobMap = new ConcurrentDictionary<long, SyncJob>();
        /// <summary>
        /// Guards changes to syncJobMap and syncJobQueue in the staging, queue, remove, reorder and
        /// settings methods. Each of those takes it only when the client name differs from
        /// CLIENT_NAME; for that client the methods run without it.
        /// </summary>
        private object lockObject_UpdateWS = new object();
        /// <summary>
        /// In-memory snapshot filled by PersistSyncJobsLocally. InitializeSyncJobsQueue prefers it
        /// over the persisted file when it has entries, and clears it after restoring from it.
        /// </summary>
        private Dictionary<long, SyncJob> syncJobDictCopy = new Dictionary<long, SyncJob>();
        /// <summary>
        /// Taken by InitializeSyncJobsQueue so two restores cannot rebuild syncJobMap and the queue
        /// at the same time; skipped for the CLIENT_NAME client.
        /// </summary>
        private object lockObject_InitSyncJobQueue = new object();
        /// <summary>
        /// Taken by getSyncJobDetailReport around the report lookup, except for the CLIENT_NAME
        /// client.
        /// </summary>
        private object lockObject_GetSyncJobReport = new object();

        // Holds all the Sync Jobs For Admin Review.
        public IBulkOperationJob BulkOperationJob;

        /// <summary>
        /// Lock held by GetSyncJobProxyList while it walks syncJobMap and refreshes each job's
        /// progress and size.
        /// </summary>
        private object lockObject_syncJob = new object();

        /// <summary>
        /// Compared case-insensitively with CommonUtilities.StaticClientName throughout the class.
        /// On a match, no monitor thread is started, the Monitor locks are skipped, and
        /// SaveSyncJobsMap returns true without writing anything.
        /// </summary>
        private const string CLIENT_NAME = "MELTEVEL";

        // Stores all workspaces of the user.
        private AbstractWorkspace[] allWorkspaces = null;
        /// <summary>
        /// Cache filled by GetAllWorkingSets on its first non-null result and reused after that.
        /// Dispose disposes every cached entry and sets this back to null.
        /// </summary>
        private AbstractWorkingSet[] allWorkingSets = null;

        // Communicator Object of Login Communication
        internal ICommunicator LoginCommunicator;
        /// <summary>
        /// Set through SetArcCommunicator. Many pass-through methods call it without a null check,
        /// so they need it set first; others return a default value such as null, false or an empty
        /// string when it is missing.
        /// </summary>
        private ICommunicator ArcCommunicator;

        //Sync Job Queue
        public static ConcurrentQueue<SyncJob> syncJobQueue = new ConcurrentQueue<SyncJob>();
        
        /// <summary>
        /// Started by Nested.instance on first access for any client other than CLIENT_NAME, and
        /// aborted by Nested.Stop. It runs monitorSyncJobQueueThread, which drains syncJobQueue one
        /// job at a time.
        /// </summary>
        private static Thread monitorSyncQueueThread = null;


        /// <summary>
        /// Flag to check Sync Job is In progress or not
        /// </summary>    

        private static Thread syncJobThread = null;

        /// <summary>
        /// Static accessor over syncJobThread, so the value is shared by every caller and not tied
        /// to the singleton instance.
        /// </summary>
        public static Thread SyncJobThread
        {
            get { return syncJobThread; }
            set { syncJobThread = value; }
        }

        /// <summary>
        /// Set at the end of Dispose(bool), so a second Dispose call returns at once without
        /// disposing the caches again.
        /// </summary>
        private bool isDisposed = false;
        /// <summary>
        /// Created the first time LSConnectSubscribe runs and raises ReconnectTimer_Elapsed every
        /// ReconnectExpireSeconds seconds to retry a dropped push-server connection.
        /// </summary>
        public static System.Timers.Timer ReconnectTimer;

        /// <summary>
        /// Signature of StartCleanUp. A finished job's command lists and user name are passed
        /// through BeginInvoke, so file cleanup runs on a thread-pool thread and does not delay the
        /// next queued job.
        /// </summary>
        public delegate void StartCleanUpDelegate(List<SyncCreateDocumentCommand> createCmds, List<SyncUpdateDocumentCommand> updateCmds, string userName);

        /// <summary>
        /// Ensures LSConnectSubscribe creates and starts ReconnectTimer once per process, even when
        /// connect is called again after a failure.
        /// </summary>
        private static Boolean ReconnectTimerConfigured = false;

        /// <summary>
        /// Holds notification data that waits for ReloginSyncMngrEventHandler. Its IsLocked flag
        /// decides whether Instance_FinalAllocationNotificationEvent dispatches at once or leaves
        /// the item for ProcessNextMessageFromSafeQueue.
        /// </summary>
        public static SafeQueue<NotificationEventData> NotificationSafeQueue = new SafeQueue<NotificationEventData>();

        /// <summary>
        /// Extensions that may use byte-range download, loaded from the comma-separated
        /// ByteRangeSupportedFileTypes setting on first use by DownloadFile or
        /// DownloadSingleDocument. Entries are kept exactly as split, with no trimming.
        /// </summary>
        private List<string> byteRangeFileTypes;
        /// <summary>
        /// Minimum size in bytes for byte-range download. Zero means it has not been loaded yet. A
        /// missing, unparsable or non-positive setting becomes 524288000.
        /// </summary>
        private long byteRangeThreshold;
        /// <summary>
        /// Null until DownloadSingleDocument first reads the UseByteRangeDownload app setting;
        /// after that the cached value is used and the setting is not read again.
        /// </summary>
        private bool? configUseByteRange;

        #endregion

        #region Singleton

        /// <summary>
        /// Holds the lazily created singleton. The first read of instance builds it and, for any
        /// client other than CLIENT_NAME, starts the queue monitor thread.
        /// </summary>
        private class Nested
        {
            private static SynchronizationManager _instance = null;

            public static SynchronizationManager instance
            {
                get
                {
                    if (_instance == null)
                    {
                        // Construction comes before the thread start, so the monitor's calls to
                        // Instance inside a finished job find this object instead of creating
                        // another.
                        _instance = new SynchronizationManager();

                        if (String.Compare(CommonUtilities.StaticClientName, SynchronizationManager.CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
                        {
                            SynchronizationManager.monitorSyncQueueThread = new Thread(monitorSyncJobQueueThread);
                            SynchronizationManager.monitorSyncQueueThread.Start();
                        }
                    }
                    return _instance;
                }
            }

            /// <summary>
            /// Aborts the monitor thread and ignores any exception from the abort. It then disposes
            /// the instance and clears it, so the next Instance access creates a new object and
            /// starts a new monitor thread.
            /// </summary>
            public static void Stop()
            {
                if (_instance != null)
                {
                    try
                    {
                        if (SynchronizationManager.monitorSyncQueueThread != null)
                        {
                            SynchronizationManager.monitorSyncQueueThread.Abort();
                        }
                    }
                    catch
                    {
                    }
                    _instance.Dispose();
                    _instance = null;
                }
            }
        }

        /// <summary>
        /// Entry point for every caller. It delegates to Nested.instance, so the first access also
        /// starts the monitor thread where that applies.
        /// </summary>
        public static SynchronizationManager Instance
        {
            get
            {
                return Nested.instance;
            }
        }

        /// <summary>
        /// Tears down the singleton through Nested.Stop: the monitor thread is aborted, the caches
        /// and ObjectRegistry are cleared, and the next Instance access starts over.
        /// </summary>
        public static void StopInstance()
        {
            Nested.Stop();
        }

        #endregion

        public delegate void FinalAllocationNotification(FinalAllocationNotificationEventArgs args);
        /// <summary>
        /// Raised by Instance_FinalAllocationNotificationEvent and ProcessNextMessageFromSafeQueue
        /// with queued notification data. ReconnectTimer_Elapsed raises it with null to request a
        /// session-only relogin when no context is bound.
        /// </summary>
        public static event FinalAllocationNotification ReloginSyncMngrEventHandler;
        /// <summary>
        /// Last arguments stored by FinalAllocationProcess; FinalAllocationTransferStatusId reads
        /// from it.
        /// </summary>
        public static FinalAllocationNotificationEventArgs FinalAllocationArgs { set; get; }

        /// <summary>
        /// Set to true when a connect attempt fails or the listener reports DISCONNECTED.
        /// ReconnectTimer_Elapsed clears it once a bound user is asked to reconnect.
        /// </summary>
        public bool ReconnectLightStreamer { get; set; }

        /// <summary>
        /// Event published when Final Allocation Notification is received so that any info about 
        /// that notification can be displayed to the user.
        /// </summary>
        public static event FinalAllocationNotification FinalAllocationNotificationEvent = delegate { };

        /// <summary>
        /// Reads TransferStatusId from the last stored arguments, so it needs
        /// FinalAllocationProcess to have run at least once; before that FinalAllocationArgs is
        /// null.
        /// </summary>
        public static String FinalAllocationTransferStatusId
        {
            get
            {
                return FinalAllocationArgs.TransferStatusId;
            }
        }

        public void TriggerFinalAllocationNotificationEvent(FinalAllocationNotificationEventArgs args)
        {
            // BeginInvoke runs FinalAllocationProcess on a thread-pool thread and returns at once.
            // No EndInvoke is called, so the caller sees neither completion nor exceptions from
            // the handlers.
            new FinalAllocationNotification(FinalAllocationProcess).BeginInvoke(args, null, null);
        }

        private void FinalAllocationProcess(FinalAllocationNotificationEventArgs args)
        {
            // The arguments are stored before the event is raised, so handlers that read
            // FinalAllocationTransferStatusId see the new value and not the previous one.
            FinalAllocationArgs = args;
            FinalAllocationNotificationEvent(args);
        }

        /// <summary>
        /// Initial timer interval passed to the Timer constructor in SetReconnectTimer; the
        /// Interval assignment there replaces it with ReconnectExpireSeconds.
        /// </summary>
        private static int ReconnectIntervalSeconds = 30;
        /// <summary>
        /// Effective reconnect tick in seconds, because SetReconnectTimer assigns Interval from
        /// this value after construction.
        /// </summary>
        private static int ReconnectExpireSeconds = 30;
        /// <summary>
        /// Static guard in SubscribeToLSNotifications, so the notification handler is attached once
        /// per process even when the instance is recreated.
        /// </summary>
        private static Boolean _isNotificationEventsSubscribed = false;
        private static BackgroundWorker _bw=new BackgroundWorker();

        public void setLoginCommunicator(ICommunicator loginCommunicator)
        {
            LoginCommunicator = loginCommunicator;
        }
        public ICommunicator GetArcCommunicator
        {
            get
            {
                return ArcCommunicator;
            }
        }
        public void SetArcCommunicator(ICommunicator arcCommunicator)
        {
            ArcCommunicator = arcCommunicator;
        }

        /// <summary>
        /// Retrieves the list of existing users for the specified dealgroup
        /// </summary>
        /// <param name="dealGroupId">Id of a dealgroup</param>
        /// <returns>A dictionary of <user id, user details> containing master contact list of the dealgroup</returns>
        public Dictionary<string, DmsUser> GetDealGroupUsers(string dealGroupId, string role)
        {
            return ArcCommunicator.GetDealGroupUsers(dealGroupId, role);
        }

        /// <summary>  
        /// Retrievesthe last password reset date of IAM user.  
        /// </summary>  
        /// <param name="userId">User id.</param>  
        /// <returns>Last password reset date of IAM user.</returns>  
        public DateTime? GetLastPasswordResetDateTime(string userId)
        {
            return ArcCommunicator.GetLastPasswordResetDateTime(userId);
        }

        /// <summary>
        /// Copies deal, deal group, transfer-status id and version from the notification
        /// parameters. The enum's name becomes the status text, and the result is sent through the
        /// overload below.
        /// </summary>
        public WSBResponse UpdateDMSTransferStatus(NotificationEventData ntv, TransferStatus transferStatus, string error)
        {
            NotificationEventParams p = ntv.EventParams;
            DMSTransferStatus s = new DMSTransferStatus();
            s.DealId = p.DealId;
            s.DealGroupId = p.DealGroupId;
            s.TransferStatusId = p.TransferStatusId;
            s.TransferStatus = transferStatus.ToString();
            s.Version = p.VersionId;
            s.Error = error;
            return UpdateDMSTransferStatus(s);
        }

        public WSBResponse UpdateDMSTransferStatus(DMSTransferStatus transferStatus)
        {
            // Starts as Success but is replaced by the communicator's response when the call
            // returns. This value with Failure set is returned only when the call throws a
            // non-application exception.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            try
            {
                response = ArcCommunicator.UpdateDMSTransferStatus(transferStatus);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                response.MainResponse = Response.Failure;
                // Application exceptions are logged and then rethrown so callers can handle them;
                // any other exception is logged and reported through a Failure response.
                if (ex is ILCBaseApplicationException)
                    throw;
            }
            return response;
        }


        public List<WorkspaceUserDetails> CreateGudUsers(List<WorkspaceUserDetails> workspaceUserDetails)
        {
            return ArcCommunicator.CreateGudUsers(workspaceUserDetails);
        }

        /// <summary>
        /// Used to get the first arc enabled workspace which can be used for crosswsb calls
        /// Null if no such workspace is available
        /// </summary>
        /// <returns></returns>
        private AbstractWorkspace GetFirstArcWorkspace()
        {
            // Returns the first ArcEnabled workspace in server order, or null if there is none. It
            // fetches through getAllWorkspaces, which calls the server and overwrites the
            // allWorkspaces cache, and any exception is logged and yields null.
            AbstractWorkspace workspace = null;
            try
            {
                AbstractWorkspace[] userWorkspaces = getAllWorkspaces(Context.currentContext.User);
                if (userWorkspaces != null && userWorkspaces.Length > 0)
                {
                    foreach (var workSpace in userWorkspaces)
                    {
                        if (workSpace.ArcEnabled)
                        {
                            workspace = workSpace;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return workspace;
        }

        /// <summary>
        /// Used to get any Details for CrossWSB documents
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public IDocument[] GetCrossWSBatchDetails(string batchId)
        {
            // Returns null for an empty batch id, when no ArcEnabled workspace exists, or when the
            // workspace list is empty. Otherwise the first Arc workspace's communicator is asked
            // for details across the whole list.
            IDocument[] details = null;
            if (!string.IsNullOrEmpty(batchId))
            {
                AbstractWorkspace[] workspaces = this.getAllWorkspaces(Context.currentContext.User);
                AbstractWorkspace workspace = this.GetFirstArcWorkspace();
                if (workspace != null && workspaces != null && workspaces.Length > 0)
                {
                    details = workspace.getCommunicator().GetCrossWorkspaceBatchDetails(batchId, workspaces);
                }
            }
            return details;
        }

        /// <summary>
        /// Method returns a workspace object of a given workspaceId.
        /// </summary>
        /// <param name="workspaceId">Workspace ID.</param>
        /// <returns>Abstract Workspace Object.</returns>
        public AbstractWorkspace GetWorkspaceById(String workspaceId)
        {
            // Prefers ArcCommunicator and falls back to LoginCommunicator. A found workspace gets
            // its settings loaded, is marked secured unless the security level is DISABLED, gets
            // its HTML-view flags, is brought online and is registered under a fresh region id.
            ObjectRegistry registry = ObjectRegistry.getInstance();
            AbstractWorkspace workspace = null;
            if (ArcCommunicator != null)
            {
                workspace = ArcCommunicator.GetWorkspaceById(workspaceId);
            }
            else
            {
                workspace = LoginCommunicator.GetWorkspaceById(workspaceId);
            }
            if (workspace != null)
            {

                LoadWorkSpaceSettings(workspace);

                if (workspace.WorkspaceSettings.WorkspaceSecurityLevel != WorkspaceSecurity.DISABLED)
                    workspace.IsSecuredWorkspace = true;
                AbstractWorkspace[] allSearchableWorkspaces = null;
                allSearchableWorkspaces = (ArcCommunicator ?? LoginCommunicator).GetSearchExchanges();
                // The boolean result is ignored here, so the workspace is returned even when it is
                // absent from the search-exchange list; getWorkspaces and getAllWorkspaces drop
                // such workspaces.
                AssignHtmlViewProperty(workspace, allSearchableWorkspaces);
                workspace.online();
                workspace.register(registry.NextRegionId);
            }
            return workspace;

        }

        /// <summary>
        /// Returns List of WorkspaceUserDetails for given user ids.
        /// </summary>
        /// <param name="emailIds">
        /// Email Ids of users whose details are required.
        /// </param>
        /// <returns>
        /// List of WorkspaceUserDetails for user ids specified.
        /// </returns>
        public List<WorkspaceUserDetails> getUserDetails(params string[] emailIds)
        {
            // Session-expiry and multi-factor exceptions propagate so the caller can
            // re-authenticate. Any other failure is logged and gives a null list.
            List<WorkspaceUserDetails> userDetails = null;
            try
            {
                userDetails = ArcCommunicator.GetMasterUserDetails(emailIds);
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
        /// Returns List of WorkspaceUserDetails for given user ids.
        /// </summary>
        /// <param name="emailIds">
        /// Email Ids of users whose details are required.
        /// </param>
        /// <returns>
        /// List of WorkspaceUserDetails for user ids specified.
        /// </returns>
        /// 
        public List<WorkspaceUserDetails> getUserDetails(bool allUserDetails, params string[] emailIds)
        {
            // Same error handling as the overload above; allUserDetails is passed through to the
            // communicator unchanged.
            List<WorkspaceUserDetails> userDetails = null;
            try
            {
                userDetails = ArcCommunicator.GetMasterUserDetails(allUserDetails, emailIds);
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
        /// Method returns a workspace object collection of a given user.
        /// </summary>
        /// <param name="user">given user ID.</param>
        /// <returns>Abstract Workspace Object.</returns>
        public AbstractWorkspace[] getWorkspaces(IUser user)
        {
            // The offline path reads the list saved by an earlier online call, marks entries
            // without a saved file as DisableForWork, and throws code IL_2_002_001 when nothing
            // was saved. The online path keeps only workspaces found in the search-exchange list.
            // Either way the result is registered and saved.
            List<AbstractWorkspace> lstExchange = new List<AbstractWorkspace>();
            AbstractWorkspace[] workspaces;
            AbstractWorkspace[] searchedWorkspaces = null;
            ObjectRegistry registry = ObjectRegistry.getInstance();
            if (user.NetWorkStatus == NetWorkStatus.Offline)
            {
                workspaces = this.RetreiveWorkspaceList(user.Name);
                if (workspaces != null)
                {
                    workspaces = UpdateWorkspaceList(workspaces, user.Name);
                }
                else
                {
                    WSBCommunicationException exception = new WSBCommunicationException("There is no saved workspace list.", null);
                    exception.ErrorCode = "IL_2_002_001";
                    throw exception;
                }
            }
            else
            {
                // If the search-exchange list comes back null or empty, AssignHtmlViewProperty
                // returns false for each workspace, so the online branch yields an empty array.
                // For example, 4 updatable workspaces with no search list give 0.
                workspaces = ArcCommunicator.GetAllWorkspacesWhereCanUpdate(user);
                searchedWorkspaces = ArcCommunicator.GetSearchExchanges();
                if (workspaces != null)
                {
                    foreach (AbstractWorkspace w in workspaces)
                    {
                        if (AssignHtmlViewProperty(w, searchedWorkspaces))
                        {
                            lstExchange.Add(w);
                        }
                    }
                    workspaces = lstExchange.ToArray();
                }
            }
            if (workspaces != null)
            {
                foreach (AbstractWorkspace w in workspaces)
                {
                    w.online();
                    w.register(registry.NextRegionId);
                }
                // Saving here is what makes the offline branch work on a later call; the save is
                // skipped when auto-resume is not set.
                this.SaveWorkspaceList(workspaces, user.Name);
            }

            return workspaces;
        }

        /// <summary>
        /// get all  workspace ids
        /// </summary>
        /// <returns></returns>
        public string[] GetAllWorkspaceIDs()
        {
            return ArcCommunicator.GetAllWorkspaceIDs();
        }

        /// <summary>
        /// Method returns workspace objects collection of a given user.
        /// It also adds a workspace to the list of workspaces returned.
        /// This overload is created due to specific requirement for Add New Work Space.
        /// </summary>
        /// <param name="user">given user ID.</param>
        /// <returns>Abstract Workspace Object.</returns>
        public AbstractWorkspace[] getAllWorkspaces(IUser user, IWorkspace workspaceToInclude)
        {
            // Fetches only when the cache is empty and the user is online; offline leaves the
            // cache null and returns null. workspaceToInclude must be a non-null AbstractWorkspace
            // because its ILuri is read. Example: server [A,B,C] with B' sharing B's ILuri gives
            // [A,B',C] before filtering.
            if (allWorkspaces == null)
            {
                ObjectRegistry registry = ObjectRegistry.getInstance();
                AbstractWorkspace searchWorkspace = workspaceToInclude as AbstractWorkspace;
                if (user.NetWorkStatus == NetWorkStatus.Online)
                {
                    AbstractWorkspace[] workspaces = ArcCommunicator.GetAllWorkspaces(user);
                    allWorkspaces = new AbstractWorkspace[workspaces.Length];
                    for (int i = 0; i < workspaces.Length; i++)
                    {
                        if (workspaces[i].ILuri == searchWorkspace.ILuri)
                        {
                            // The caller's own object replaces the server copy, so state already
                            // held on it is kept in the cache.
                            allWorkspaces[i] = searchWorkspace;
                        }
                        else
                        {
                            allWorkspaces[i] = workspaces[i];
                        }
                    }
                }
                if (allWorkspaces != null)
                {
                    AbstractWorkspace[] allSearchableWorkspaces = null;
                    allSearchableWorkspaces = ArcCommunicator.GetSearchExchanges();
                    List<AbstractWorkspace> lstExchange = new List<AbstractWorkspace>();
                    foreach (AbstractWorkspace w in allWorkspaces)
                    {
                        if (AssignHtmlViewProperty(w, allSearchableWorkspaces))
                        {
                            lstExchange.Add(w);
                        }
                    }
                    allWorkspaces = lstExchange.ToArray();
                    foreach (AbstractWorkspace w in allWorkspaces)
                    {
                        // The included workspace is skipped when bringing entries online and
                        // registering them, which leaves its existing registration untouched.
                        if (w.ILuri != searchWorkspace.ILuri)
                        {
                            w.online();
                            w.register(registry.NextRegionId);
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

        /// <summary>
        /// Returns an array of all the AbstractWorkspace objects for the current user
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        /// 
        public AbstractWorkspace[] GetAllLoadedWorkspaces(IUser user)
        {
            // Serves the cached list when present. Otherwise getAllWorkspaces(user) fetches from
            // the server and fills the cache.
            if (allWorkspaces == null)
            {
                return getAllWorkspaces(user);
            }
            else
            {
                return allWorkspaces;
            }
        }

        /// <summary>
        /// Method returns workspace objects collection of a given user.
        /// </summary>
        /// <param name="user">given user ID.</param>
        /// <returns>Abstract Workspace Object.</returns>
        public AbstractWorkspace[] GetWorkspaces(IUser user, string[] workspaceIds, bool docCreateRight)
        {
            // Looks up each non-empty id one by one, keeping input order. Ids that return null or
            // throw are skipped after logging. Example: ids 1, empty and 2, where 2 throws, give a
            // one-element array holding workspace 1. An empty or null id list gives an empty
            // array.
            List<AbstractWorkspace> lstWorkspaces = new List<AbstractWorkspace>();
            if (workspaceIds != null && workspaceIds.Length > 0)
            {
                foreach (string workSpaceId in workspaceIds)
                {
                    if (!string.IsNullOrEmpty(workSpaceId))
                    {
                        try
                        {
                            AbstractWorkspace abstractWs = ArcCommunicator.GetWorkspaceById(workSpaceId);
                            if(abstractWs != null)
                                lstWorkspaces.Add(abstractWs);
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex);
                        }

                    }
                }

            }
            return lstWorkspaces.ToArray();
        }

        /// <summary>
        /// Method returns a workspace object collection of a given user.
        /// </summary>
        /// <param name="user">given user ID.</param>
        /// <returns>Abstract Workspace Object.</returns>
        public AbstractWorkspace[] getAllWorkspaces(IUser user)
        {
            // Unlike the two-argument overload, this refetches when online and overwrites
            // allWorkspaces. When the user is offline it sets the cache to null and returns null.
            AbstractWorkspace[] workspaces = null;
            AbstractWorkspace[] searchedWorkspaces = null;
            List<AbstractWorkspace> lstExchange = new List<AbstractWorkspace>();
            ObjectRegistry registry = ObjectRegistry.getInstance();
            if (user.NetWorkStatus == NetWorkStatus.Online)
            {
                workspaces = ArcCommunicator.GetAllWorkspaces(user);
                searchedWorkspaces = ArcCommunicator.GetSearchExchanges();
            }
            if (workspaces != null)
            {
                foreach (AbstractWorkspace w in workspaces)
                {
                    if (AssignHtmlViewProperty(w, searchedWorkspaces))
                    {
                        lstExchange.Add(w);
                    }
                }
                workspaces = lstExchange.ToArray();
                foreach (AbstractWorkspace w in workspaces)
                {
                    w.online();
                    w.register(registry.NextRegionId);
                }
            }

            // The cache is replaced even when the filtered result is empty, so later
            // GetAllLoadedWorkspaces calls return that empty array without refetching.
            allWorkspaces = workspaces;
            return allWorkspaces;
        }
        

        /// <summary>
        /// Returns true when the workspace's id appears in the search list. A secured workspace
        /// whose match allows HTML view gets both HTML flags set; otherwise the plain flag is
        /// copied and the secured flag is left as it was. A null or empty list returns false.
        /// </summary>
        private Boolean AssignHtmlViewProperty(AbstractWorkspace workspace, AbstractWorkspace[] searchedWorkspaces)
        {

            Boolean isSerachExchange = false;

            if (searchedWorkspaces != null && searchedWorkspaces.Length > 0)
            {
                string currentWorkspaceId = workspace.getWorkSpaceID();
                var searchedWorkspace = searchedWorkspaces.Where(i => i.WorkSpaceID == currentWorkspaceId).FirstOrDefault();
                if (searchedWorkspace != null)
                {
                    isSerachExchange = true;
                    if (workspace.IsSecuredWorkspace && searchedWorkspace.IsHTMLViewEnabledWorkspace)
                    {
                        workspace.IsHTMLViewEnabledWorkspace = true;
                        workspace.IsHTMLViewEnabledSecuredWorkspace = true;
                    }
                    else
                    {
                        workspace.IsHTMLViewEnabledWorkspace = searchedWorkspace.IsHTMLViewEnabledWorkspace;
                    }
                }
            }

            return isSerachExchange;
        }


        /// <summary>
        /// Method returns working set objects collection of a given user.
        /// </summary>
        /// <param name="user">given user ID.</param>
        /// <returns>Abstract Workspace Object.</returns>
        public AbstractWorkingSet[] GetAllWorkingSets(IUser user)
        {
            // The first online result is cached and returned from then on. Offline leaves the
            // cache null, so a later online call fetches.
            if (allWorkingSets == null)
            {
                AbstractWorkingSet[] workingSets = null;
                ObjectRegistry registry = ObjectRegistry.getInstance();
                if (user.NetWorkStatus == NetWorkStatus.Online)
                {
                    workingSets = ArcCommunicator.GetWorkingSets(user, WorkingSetType.PERSONAL);
                }
                if (workingSets != null)
                {
                    foreach (AbstractWorkingSet ws in workingSets)
                    {
                        ws.online();
                        ws.register(registry.NextRegionId);
                    }
                }
                allWorkingSets = workingSets;

                return allWorkingSets;
            }
            else
            {
                return allWorkingSets;
            }
        }

              /// <summary>
              /// Clears only the workspace cache, so the next GetAllLoadedWorkspaces call fetches
              /// again; cached working sets are kept.
              /// </summary>
              public void CleanUpAllWorkspaces()
        {
            allWorkspaces = null;
        }

        /// <summary>
        /// List of document objects for given parameter which contains workspaceid and Documentid.
        /// </summary>
        /// <param name="documentParameterList">documentid and workspaceid.</param>
        /// <returns>Document Object.</returns>
        public List<DocumentInfo> GetDocumentListForDownLoad(DocumentParameter documentParameterList)
        {
            return ArcCommunicator.GetDocumentListForDownLoad(documentParameterList);
        }

        /// <summary>
        /// Load the current workspace.
        /// </summary>
        /// <param name="workspace">Workspace that is to be loaded.</param>
        public void LoadWorkspaceWithComments(AbstractWorkspace workspace)
        {
            // Order differs by kind. Arc workspaces load settings first, prompt for multi-factor
            // entry when secured, accept the agreement through their own communicator and record
            // AgreementAccepted. Others accept through AgreementCommunicator before loading
            // settings and do not set AgreementAccepted. Both then download with comments.
            ICommunicator communicator = workspace.getCommunicator();
            if (workspace.ArcEnabled)
            {
                communicator.SetWorkspaceSettings(workspace);
                if (workspace.IsSecuredWorkspace)
                {
                    workspace.GetMultiFactorEntry(null, null, null);
                }
                communicator.acceptWorkspaceAgreement(workspace.ILuri);
                workspace.isAgreementCallDone = true;
                workspace.AgreementAccepted = true;
                communicator.DownloadWorkspaceWithComments(workspace);
            }
            else
            {
                workspace.AgreementCommunicator.acceptWorkspaceAgreement(workspace.ILuri);
                workspace.isAgreementCallDone = true;
                communicator.SetWorkspaceSettings(workspace);
                communicator.DownloadWorkspaceWithComments(workspace);
            }
        }

        /// <summary>
        /// Load the current workspace.
        /// </summary>
        /// <param name="workspace">Workspace that is to be loaded.</param>
        public void LoadWorkspaceForTimebound(AbstractWorkspace workspace)
        {
            // Same sequence as LoadWorkspaceWithComments, then fetches content permissions. Arc
            // workspaces do this only when CanFetchContentPermissions allows it; others do it
            // unconditionally.
            ICommunicator communicator = workspace.getCommunicator();
            if (workspace.ArcEnabled)
            {
                communicator.SetWorkspaceSettings(workspace);
                if (workspace.IsSecuredWorkspace)
                {
                    workspace.GetMultiFactorEntry(null, null, null);
                }
                communicator.acceptWorkspaceAgreement(workspace.ILuri);
                workspace.isAgreementCallDone = true;
                workspace.AgreementAccepted = true;
                communicator.DownloadWorkspaceWithComments(workspace);
                if (workspace.CanFetchContentPermissions())
                {
                    communicator.GetWorkspaceContentPermissions(workspace);
                }
            }
            else
            {
                workspace.AgreementCommunicator.acceptWorkspaceAgreement(workspace.ILuri);
                workspace.isAgreementCallDone = true;
                communicator.SetWorkspaceSettings(workspace);
                communicator.DownloadWorkspaceWithComments(workspace);
                communicator.GetWorkspaceContentPermissions(workspace);
            }
        }

        public void LoadWorkspaceWithComments(AbstractWorkspace workspace, DateTime retrievalDate)
        {
            // Here OpenWorkspaceChecks takes the place of the agreement and multi-factor steps,
            // and the download is limited to the given retrieval date.
            ICommunicator communicator = workspace.getCommunicator();
            communicator.OpenWorkspaceChecks(workspace);
            communicator.SetWorkspaceSettings(workspace);
            communicator.DownloadWorkspaceByDate(workspace, retrievalDate);
        }

        public Dictionary<string, string> GetUsersEmailChangeHistory(List<string> userList)
        {
            return ArcCommunicator.GetUsersEmailChangeHistory(userList);
        }

        public DateTime GetLastLoginDate()
        {
            // Returns DateTime.MinValue when no Arc communicator is set, so callers can tell that
            // no last-login date is available.
            if (ArcCommunicator != null)
            {
                return ArcCommunicator.GetLastLoginDate();
            }
            else
            {
                return DateTime.MinValue;
            }
        }

        public string GetSessionToken()
        {
            string sessionToken = string.Empty;
            // The token comes from the communicator of the placeholder Arc workspace returned by
            // LoginCommunicator. The result is an empty string when there is no such workspace,
            // and LoginCommunicator must be set.
            Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace = LoginCommunicator.GetDummyArcWorkspace();
            if (workspace != null)
            {
                sessionToken = workspace.getCommunicator().GetSessionToken();
            }
            return sessionToken;

        }

        public int GetSessionTimeout()
        {
            // Default of 60 seconds when no Arc communicator is set. A non-empty connect SID on
            // the bound session marks an IAM user, who gets the IAM timeout instead of the regular
            // one.
            int timeoutSec = 60;
            bool isIAMUser = false;
            if (Context.currentContext != null && Context.currentContext.ClientSession != null && !string.IsNullOrEmpty(Context.currentContext.ClientSession.getConnectSid()))
            {
                isIAMUser = true;
            }

            if (ArcCommunicator != null)
            {
                if (isIAMUser)
                {
                    timeoutSec = ArcCommunicator.GetIAMSessionTimeout();
                }
                else
                {
                    timeoutSec = ArcCommunicator.GetSessionTimeout();
                }
            }
            return timeoutSec;
        }

        /// <summary>
        /// Gets the temporary session token of the end user
        /// </summary>
        /// <returns></returns>
        public string GetTempSessionToken()
        {
            // Returns an empty string when no Arc communicator is set; otherwise returns whatever
            // the communicator gives.
            string sessionToken = string.Empty;
            if (ArcCommunicator != null)
            {
                sessionToken = ArcCommunicator.GetTempSessionToken();
            }
            return sessionToken;
        }


        /// <summary>
        /// Load the current workspace.
        /// </summary>
        /// <param name="workspace">Workspace that is to be loaded.</param>
        public void loadWorkspace(AbstractWorkspace workspace)
        {
            // Workspaces pending deletion are skipped entirely. Otherwise workspace data is
            // fetched, multi-factor entry is prompted for secured workspaces, the agreement is
            // accepted, and Arc limits are validated once before the download.
            if (!workspace.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
            {
                ICommunicator communicator = workspace.getCommunicator();

                communicator.getWorkspaceData(workspace);
                if (workspace.IsSecuredWorkspace)
                {
                    workspace.GetMultiFactorEntry(null, null, null);
                }
                communicator.acceptWorkspaceAgreement(workspace.ILuri);
                workspace.isAgreementCallDone = true;
                if (workspace.ArcEnabled && !workspace.isExchangeLimitValidationDone)
                {
                    String exchangeLimitValidation = workspace.ValidateLimits();
                    // The done flag is set before any throw below, so a later call on the same
                    // workspace skips validation and goes straight to the download.
                    workspace.isExchangeLimitValidationDone = true;
                    // If it is offline showing soft limit exceed alert also for B2C (This is how it is already implemented for offline)
                    if (String.Compare(BusinessConfiguration.GetConfigurationValue("ClientName"), CLIENT_NAME, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        if (!String.IsNullOrEmpty(exchangeLimitValidation))
                        {
                            throw new ExchangeValidationException(exchangeLimitValidation);
                        }
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(exchangeLimitValidation) || workspace.ContentPermissionsOverLimit)
                        {
                            throw new ExchangeValidationException(exchangeLimitValidation);
                        }
                    }
                }
                communicator.downloadWorkspace(workspace);
            }
        }

        public void LoadOnlyDocuments(AbstractWorkspace workspace)
        {
            // Unlike the sibling loaders, this one runs only for ArcEnabled workspaces, so a
            // non-Arc workspace returns without any server call.
            if (!workspace.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE) && workspace.ArcEnabled)
            {
                ICommunicator communicator = workspace.getCommunicator();

                communicator.getWorkspaceData(workspace);
                if (workspace.IsSecuredWorkspace)
                {
                    workspace.GetMultiFactorEntry(null, null, null);
                }
                communicator.acceptWorkspaceAgreement(workspace.ILuri);
                workspace.isAgreementCallDone = true;
                communicator.DownloadOnlyDocuments(workspace);
            }
        }

        public void LoadOnlyFolders(AbstractWorkspace workspace)
        {
            // Same prelude as loadWorkspace, without limit validation, followed by a folders-only
            // download.
            if (!workspace.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
            {
                ICommunicator communicator = workspace.getCommunicator();

                communicator.getWorkspaceData(workspace);
                if (workspace.IsSecuredWorkspace)
                {
                    workspace.GetMultiFactorEntry(null, null, null);
                }
                communicator.acceptWorkspaceAgreement(workspace.ILuri);
                workspace.isAgreementCallDone = true;
                communicator.DownloadOnlyFolders(workspace);
            }
        }

        public void LoadOnlyDocumentsBySmartFilters(AbstractWorkspace workspace, List<string> workspaceFolderIds)
        {
            // Same prelude, then downloads only the documents selected by the given folder ids.
            if (!workspace.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
            {
                ICommunicator communicator = workspace.getCommunicator();

                communicator.getWorkspaceData(workspace);
                if (workspace.IsSecuredWorkspace)
                {
                    workspace.GetMultiFactorEntry(null, null, null);
                }
                communicator.acceptWorkspaceAgreement(workspace.ILuri);
                workspace.isAgreementCallDone = true;
                communicator.DownloadOnlyDocumentsBySmartFilters(workspace, workspaceFolderIds);
            }
        }

        public void SetDocuments(AbstractWorkspace workspace, List<ContentObject> documents)
        {
            // Hands the supplied content objects to the communicator unless the workspace is
            // pending deletion; no agreement or multi-factor step runs here.
            if (!workspace.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
            {
                workspace.getCommunicator().SetDocuments(workspace, documents);
            }
        }

        public void RetrieveDocumentsByBatchId(AbstractWorkspace workspace, string batchId)
        {
            // Same prelude as the other loaders, then fetches only the documents that belong to
            // the batch.
            if (!workspace.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
            {
                ICommunicator communicator = workspace.getCommunicator();

                communicator.getWorkspaceData(workspace);
                if (workspace.IsSecuredWorkspace)
                {
                    workspace.GetMultiFactorEntry(null, null, null);
                }
                communicator.acceptWorkspaceAgreement(workspace.ILuri);
                workspace.isAgreementCallDone = true;
                communicator.RetrieveDocumentsByBatchId(workspace, batchId);
            }
        }

        /// <summary>
        /// Load the current workspace.
        /// </summary>
        /// <param name="workspace">Workspace that is to be loaded.</param>
        public void loadTopFolders(AbstractWorkspace workspace)
        {
            // Skips fetching workspace data and the multi-factor prompt; it accepts the agreement
            // and runs the full download call directly.
            if (!workspace.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
            {
                ICommunicator communicator = workspace.getCommunicator();
                communicator.acceptWorkspaceAgreement(workspace.ILuri);
                workspace.isAgreementCallDone = true;
                communicator.downloadWorkspace(workspace);
            }
        }

        /// <summary>
        /// Method to check whether the work is inside a queue or not.
        /// </summary>
        /// <param name="workspace">AbstractWorkSpace</param>
        /// <returns>true or false</returns>
        public bool IsInSynchQueue(AbstractWorkspace workspace)
        {

            // Returns true if any job whose DisplayStatus is Staged, Updating or Ready belongs to
            // the workspace; finished jobs do not count. The ConcurrentDictionary enumerator
            // tolerates changes made while the loop runs.
            bool isExist = false;
            if (syncJobMap == null || syncJobMap.Count == 0)
                return isExist;
            foreach (KeyValuePair<long, SyncJob> kvPair in syncJobMap)
            {

                if (kvPair.Value.DisplayStatus.Equals(SyncJobStatus.Staged) || kvPair.Value.DisplayStatus.Equals(SyncJobStatus.Updating) || kvPair.Value.DisplayStatus.Equals(SyncJobStatus.Ready))
                {
                    if (workspace.getWorkSpaceID().Equals(kvPair.Value.WorkspaceID))
                    {
                        isExist = true;
                        break;
                    }
                }
            }


            return isExist;
        }

        private Response AddWorkspaceToSyncQueueAsStaged(AbstractWorkspace currentWorkspace)
        {
            // Builds a job from the comparison between the workspace and its snapshot. It returns
            // Failure and adds nothing when CreateCommandStack returns false, which leaves an
            // unchanged workspace out of the map.
            Response result = Response.Failure;
            WorkspaceComparer comparer = new WorkspaceComparer();
            SyncJob syncJob = new SyncJob(Context.currentContext.Clone(), currentWorkspace);
            syncJob.CompareResultList = comparer.CompareWorkspaces(currentWorkspace);
            syncJob.WorkspaceID = currentWorkspace.getWorkSpaceID();
            syncJob.WorkspaceName = currentWorkspace.getDisplayName();
            syncJob.DisplayName = currentWorkspace.getDisplayName();
            syncJob.LastUpdateDate = System.DateTime.Now;
            syncJob.ArcEnabled = currentWorkspace.ILArcEnabled;
            syncJob.IsSecuredWorkspace = currentWorkspace.IsSecuredWorkspace;
            syncJob.IsHTMLViewEnabledWorkspace = currentWorkspace.IsHTMLViewEnabledWorkspace;
            syncJob.IsHTMLViewEnabledSecuredWorkspace = currentWorkspace.IsHTMLViewEnabledSecuredWorkspace;
            syncJob.IsDRMEnabled = currentWorkspace.IsDRMEnabled;
            // Freeze state is captured once, when the job is staged; later freezes are not
            // reflected in this job.
            if (currentWorkspace.isFreezeIndex() == Response.Success)
            {
                syncJob.IsWorkspaceFreezed = true;
            }
            else
            {
                syncJob.IsWorkspaceFreezed = false;
            }
            
            syncJob.setStatus(SyncJobStatus.Staged);

            syncJob.Workspace = currentWorkspace;

            // The user's options are refreshed before command creation below, so the job is built
            // with current settings.
            Context.currentContext.User.RetrieveUserOption();

            syncJob.online();
            syncJob.register(currentWorkspace.Id.WorkspaceId);

            // Only a job that produced a command stack goes on to have its document-alert text
            // filled in, its commands reordered and its alert and PDF flags computed.
            if (syncJob.CreateCommandStack())
            {
                // The alert text is filled from the job only when both subject and message are
                // still blank, so text the user already entered is kept.
                if (string.IsNullOrEmpty(currentWorkspace.DocumentAlertWrapper.AlertMessage) && string.IsNullOrEmpty(currentWorkspace.DocumentAlertWrapper.AlertSubject))
                {
                    DocumentAlertSubjectMessage docAlertSubjectMessage = syncJob.GetDocumentAlertSubjectMessage();
                    if (docAlertSubjectMessage != null)
                    {
                        currentWorkspace.DocumentAlertWrapper.AlertMessage = docAlertSubjectMessage.DocumentAlertMessageText;
                        currentWorkspace.DocumentAlertWrapper.AlertSubject = docAlertSubjectMessage.DocumentAlertSubjectText;
                    }
                }
                //Sort create update delete commands for Arc workspaces to avoid issue while deleting Docs and Permissions
                syncJob.ReOrderDeleteCommandsForArcWS();

                //Reordering Update folder Commands so that it does not override the Permissions
                syncJob.ReOrderUpdateFolderCommandsForArcWS();
                Boolean enableConcurrentUploadsFlag = false;
                Boolean createDocAPIFailCheckFlag = false;
                // The section is re-read on each staging, so edits to the two flags below take
                // effect on the next sync without restarting.
                ConfigurationManager.RefreshSection("appSettings");
                string enableConcurrentUploads = ConfigurationManager.AppSettings["EnableConcurrentUploads"];
                string createDocAPIFailCheckEnabled = ConfigurationManager.AppSettings["EnableCreateDocAPIFailCheck"];

                Boolean.TryParse(enableConcurrentUploads, out enableConcurrentUploadsFlag);
                Boolean.TryParse(createDocAPIFailCheckEnabled, out createDocAPIFailCheckFlag);

                // Enabling the create-document failure check turns concurrent uploads off,
                // whatever EnableConcurrentUploads says. Unparsable values count as false.
                if (createDocAPIFailCheckFlag)
                {
                    enableConcurrentUploadsFlag = false;
                }

                CommonUtilities.EnableCreateDocAPIFailCheck = createDocAPIFailCheckFlag;
                // Size-based reordering runs only when concurrent uploads remain enabled and the
                // job has commands of that kind.
                if (enableConcurrentUploadsFlag && syncJob.createDocumentCommands != null && syncJob.createDocumentCommands.Count > 0)                
                    syncJob.ReOrderCreateDocBySize();

                if (enableConcurrentUploadsFlag && syncJob.updateDocumentCommands != null && syncJob.updateDocumentCommands.Count > 0)
                    syncJob.ReOrderUpdateDocBySize();

                // The job enters the map before its alert and PDF flags are set; the caller's lock
                // keeps other locked methods from seeing it in between.
                syncJobMap.TryAdd(syncJob.SyncJobId, syncJob);
                //Set permission
                Boolean isAnyDocumentEligibleForRoleChange = false;
                Boolean isPDFConversionRequired = false;
                ISyncCommand[] syncCmdList = syncJob.getCommandProxyList();
                if (syncCmdList != null && syncCmdList.Length > 0)
                {

                    // Any document or multi-file document command marks the job as needing PDF
                    // conversion; the loop stops at the first one found.
                    foreach (ISyncCommand item in syncCmdList)
                    {
                        if (item != null)
                        {
                            if (item.ItemType == ItemType.Document || item.ItemType == ItemType.MULTIFILEDOCUMENT )
                            {
                                isPDFConversionRequired = true;
                                break;
                            }
                        }
                    }
                    // Stops at the first command whose content is permissioned. Update-document
                    // commands are checked only when the document was renamed; commands of other
                    // types leave the flag unchanged.
                    foreach (ISyncCommand item in syncCmdList)
                    {
                        if (item != null)
                        {

                            if (item is SyncUpdateDocumentPermissionCommand)
                            {
                                isAnyDocumentEligibleForRoleChange = currentWorkspace.IsAnyContentPermissioned(((SyncUpdateDocumentPermissionCommand)item).Document);
                            }
                            else if (item is SyncCreateDocumentCommand)
                            {
                                isAnyDocumentEligibleForRoleChange = currentWorkspace.IsAnyContentPermissioned(((SyncCreateDocumentCommand)item).Document);
                            }
                            //Params required for setting SendAlertFlag for Update
                            else if (item is SyncUpdateDocumentCommand)
                            {
                                if (((SyncUpdateDocumentCommand)item).Document.hasStatus(ChangeStatus.Renamed))
                                    isAnyDocumentEligibleForRoleChange = currentWorkspace.IsAnyContentPermissioned(((SyncUpdateDocumentCommand)item).Document);
                            }

                            //for Move document

                            else if (item is SyncMoveDocumentCommand)
                            {
                                isAnyDocumentEligibleForRoleChange = currentWorkspace.IsAnyContentPermissioned(((SyncMoveDocumentCommand)item).Document);
                            }
                            else if (item is SyncCreateFolderCommand)
                            {
                                isAnyDocumentEligibleForRoleChange = currentWorkspace.IsAnyContentPermissioned(((SyncCreateFolderCommand)item).Folder);
                            }
                            else if (item is SyncUpdateFolderPermissionCommand)
                            {
                                isAnyDocumentEligibleForRoleChange = currentWorkspace.IsAnyContentPermissioned(((SyncUpdateFolderPermissionCommand)item).Folder);
                            }

                            else if (item is SyncMoveFolderCommand)
                            {
                                isAnyDocumentEligibleForRoleChange = currentWorkspace.IsAnyContentPermissioned(((SyncMoveFolderCommand)item).Folder);
                            }
                            if (isAnyDocumentEligibleForRoleChange)
                            {
                                break;
                            }
                        }
                    }

                    //Send Alert for Exchanges where
                    //folder/file move or
                    //permission change or
                    //document rename
                    //will not apply for business group and exchange clone
                    if (!currentWorkspace.IsExchangeCloned & isAnyDocumentEligibleForRoleChange)
                    {
                        // Alerts are enabled only for workspaces that are not clones and that have
                        // at least one permissioned change; every other case is set to 0.
                        syncJob.SendAlertEnabled = 1;
                    }
                    else
                    {
                        syncJob.SendAlertEnabled = 0;
                    }

                }

                // Without a command list the flag stays false, so PDF conversion is not marked
                // available.
                if (!currentWorkspace.IsExchangeCloned & isPDFConversionRequired)
                {
                    syncJob.IsPDFConversionAvailable = true;
                }
                
                // True when either scan above found something; both are false when the job has no
                // commands.
                syncJob.HasAnyDocumentCommand = isAnyDocumentEligibleForRoleChange || isPDFConversionRequired;
                result = Response.Success;
            }
            return result;

        }

        public SyncJob GetSyncJob(String workspaceId)
        {
            // Returns the first job in map enumeration order whose WorkspaceID matches, whatever
            // its status, so a finished job that was not removed can be returned. Null when
            // nothing matches.
            foreach (var item in this.syncJobMap.Values)
            {
                if (item.WorkspaceID == workspaceId)
                    return item;
            }
            return null;    
        }


        /// <summary>
        /// Used to add or modify a workspace item to sync queue. 
        /// It create a <see cref="SyncJob">SyncJob</see> object and compares the current content of <see cref="AbstractWorkspace">AbstractWorkspace</see>
        /// with data contained in the snapshot folder. The result of comparison used to create <see cref="ISyncCommand">ISyncCommand</see> items
        /// The sync job will not be added to the sync Job queue until it is moved out of the 'Staged' mode.
        /// </summary>
        /// <param name="currentWorkspace">The current workspace to be synchronized.</param>
        /// <returns>0=Success, 1=Failure.</returns>
        public Response UpdateWorkspace(AbstractWorkspace currentWorkspace)
        {
            string CLASS_METHOD = "SynchronizationManager.UpdateWorksapce";
            ILCLogging.HandleLogging("Enter Method: " + CLASS_METHOD + " at:" + DateTime.Now, LogMessageType.Normal, LogMessagePriority.High);
            Response result = Response.Failure;

            // Lock taken for all clients except CLIENT_NAME; the matching exit in finally uses the
            // same test.
            if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
            {
                Monitor.Enter(lockObject_UpdateWS);
            }
            if (syncJobMap == null )
            {
                syncJobMap = new ConcurrentDictionary<long, SyncJob>();
            }
            
            try
            {

                // A null workspace returns Failure without logging an error.
                if (currentWorkspace != null)
                {
                    result = AddWorkspaceToSyncQueueAsStaged(currentWorkspace);

                }

            }
            catch (Exception ex)
            {
                // The exception is logged and then rethrown, so callers see the staging failure.
                ILCException.HandleException(ex);
                throw ex;
            }
            finally
            {
                if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    Monitor.Exit(lockObject_UpdateWS);
                }
            }

            ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " at:" + DateTime.Now, LogMessageType.Normal, LogMessagePriority.High);
            return result;
        }

        #region DealGroup

        public Response UpdateDealGroup(DealGroup dealGroup)
        {
            string CLASS_METHOD = "SynchronizationManager.UpdateDealGroup";
            ILCLogging.HandleLogging("Enter Method: " + CLASS_METHOD + " at:" + DateTime.Now, LogMessageType.Normal, LogMessagePriority.High);
            Response result = Response.Failure;

            // Same locking and null-map handling as UpdateWorkspace, applied to a deal group.
            if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
            {
                Monitor.Enter(lockObject_UpdateWS);
            }
            if (syncJobMap == null)
            {
                syncJobMap = new ConcurrentDictionary<long, SyncJob>();
            }

            try
            {
                if (dealGroup != null)
                {
                    result = AddDealGroupToSyncQueueAsStaged(dealGroup);
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
            finally
            {
                if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    Monitor.Exit(lockObject_UpdateWS);
                }
            }

            ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " at:" + DateTime.Now, LogMessageType.Normal, LogMessagePriority.High);
            return result;
        }

        private Response AddDealGroupToSyncQueueAsStaged(DealGroup dealGroup)
        {
            Response result = Response.Failure;
            // Deal-group jobs use a DealGroupComparer and skip the alert, reorder and PDF steps of
            // workspace staging. They enter the map only when CreateCommandStack returns true.
            DealGroupComparer comparer = new DealGroupComparer();
            SyncJob syncJob = new SyncJob(Context.currentContext.Clone(), dealGroup);
            syncJob.CompareResultList = comparer.CompareDealGroup(dealGroup);
            syncJob.DealGroupID = dealGroup.DealGroupID;
            syncJob.DisplayName = dealGroup.getDisplayName();
            syncJob.LastUpdateDate = System.DateTime.Now;
            syncJob.setStatus(SyncJobStatus.Staged);
            syncJob.DMSDealGroup = dealGroup;
            syncJob.online();
            syncJob.register(dealGroup.Id.WorkspaceId);
            if (syncJob.CreateCommandStack())
            {
                syncJobMap.TryAdd(syncJob.SyncJobId, syncJob);
                result = Response.Success;
            }
            return result;

        }

        #endregion

        /// <summary>
        /// Used to add the sync job to the sync queue.
        /// Before the sync job is added the status of the job was set to Staged.
        /// </summary>
        /// <param name="syncJobId">The unique ID of the sync job.</param>
        /// <returns>True or False</returns>
        public bool AddToQueue(long syncJobId)
        {
            if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
            {
                Monitor.Enter(lockObject_UpdateWS);
            }
            SyncJob syncJob;
            bool result = false;

            try
            {
                // Any job found in the map is enqueued, whatever its status. It returns true only
                // when the job was Staged and is now Ready; the monitor thread skips dequeued jobs
                // that are not Ready.
                syncJobMap.TryGetValue(syncJobId, out syncJob);
                if (syncJob != null)
                {
                   
                    syncJobQueue.Enqueue(syncJob);
                    if (syncJob.hasStatus(SyncJobStatus.Staged))
                    {
                        syncJob.setStatus(SyncJobStatus.Ready);
                        result = true;
                    }
                    // Persisting after the status change lets a restart restore the job as Ready
                    // and queue it again.
                    this.SaveSyncJobsMap(Context.currentContext.User.Name);

                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
            finally
            {
                if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    Monitor.Exit(lockObject_UpdateWS);
                }
            }
            return result;
        }

        /// <summary>
        /// Used to remove a sync job from the sync queue, when the sync job is in STAGED or QUEUED state only.
        /// </summary>
        /// <param name="syncJobId">The unique ID of the sync job.</param>
        /// <returns>0=Success, 1=Failure</returns>
        public WSBResponse RemoveFromQueue(long syncJobId)
        {
            WSBResponse removeResponse = new WSBResponse();
            removeResponse.MainResponse = Response.Failure;
            if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
            {
                Monitor.Enter(lockObject_UpdateWS);
            }
            SyncJob syncJob;
            syncJobMap.TryGetValue(syncJobId, out syncJob);
            if (syncJob != null)
            {
                try
                {
                    // Nothing is removed from the queue. A queued job that is not running is set
                    // back to Staged, so the monitor thread, which runs only Ready jobs, skips it
                    // when dequeued. Example: a Ready job returns Success and stays in the map as
                    // Staged.
                    if (syncJobQueue.Contains(syncJob) && !syncJob.hasStatus(SyncJobStatus.Updating))
                    {
                        syncJob.setStatus(SyncJobStatus.Staged);
                        this.SaveSyncJobsMap(Context.currentContext.User.Name);
                        removeResponse.MainResponse = Response.Success;
                    }
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex);
                    removeResponse.MainResponse = Response.Failure;
                }
                finally
                {
                    if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        Monitor.Exit(lockObject_UpdateWS);
                    }
                }

            }
            else if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
            {
                Monitor.Exit(lockObject_UpdateWS);
            }
            return removeResponse;
        }

        /// <summary>
        /// Used to remove a sync job, unless it is being updated.
        /// </summary>
        /// <param name="syncJobId">The unique ID of the sync job.</param>
        /// <returns>0=Success, 1=Failure</returns>
        public WSBResponse Remove(long syncJobId)
        {

            WSBResponse removeResponse = new WSBResponse();

            try
            {
                if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    Monitor.Enter(lockObject_UpdateWS);
                }
                removeResponse.MainResponse = Response.Failure;

                SyncJob syncJob;
                syncJobMap.TryGetValue(syncJobId, out syncJob);
                if (syncJob != null)
                {
                    try
                    {
                        // A running job is kept and Failure is returned. Otherwise the job leaves
                        // the map and the map is persisted, while any queue entry for it stays
                        // where it is.
                        if (!syncJob.hasStatus(SyncJobStatus.Updating))
                        {
                            SyncJob syncJobToRemove = null;
                            syncJobMap.TryRemove(syncJobId, out syncJobToRemove);
                            this.SaveSyncJobsMap(Context.currentContext.User.Name);
                            removeResponse.MainResponse = Response.Success;
                        }
                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex);
                        removeResponse.MainResponse = Response.Failure;
                    }

                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            finally
            {
                if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    Monitor.Exit(lockObject_UpdateWS);
                }
            }

            return removeResponse;

        }

        /// <summary>
        /// Used to change the order of the selected sync job object.
        /// The SyncJob can only be selected if the select the SyncJob is in QUEUED state.
        /// </summary>
        /// <param name="syncJobId">The unique ID of the sync job.</param>
        /// <param name="newPosition">The new position, it should be between 1 to <see cref="AbstractSyncJob.MAX_QUEUE_SIZE">AbstractSyncJob.MAX_QUEUE_SIZE</see> </param>
        /// <returns>true or false</returns>
        public bool ChangeSyncJobOrder(long syncJobId, int newPosition)
        {

            if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
            {
                Monitor.Enter(lockObject_UpdateWS);
            }
            bool result = false;
            try
            {
                ConcurrentDictionary<long, SyncJob> tempSyncJobMap = new ConcurrentDictionary<long, SyncJob>();
                List<SyncJob> tempQueuedJobs = new List<SyncJob>();
                List<SyncJob> tempDownloadJobs = new List<SyncJob>();
                List<SyncJob> tempOtherJobs = new List<SyncJob>();
                SyncJob currentUpdationJob = null;
                SyncJob selectedSyncJob = null;

                SyncJob syncJob;
                syncJobMap.TryGetValue(syncJobId, out syncJob);
                // Only a Ready job can be moved; any other status returns false with nothing
                // changed.
                if ((syncJob != null && syncJob.hasStatus(SyncJobStatus.Ready)))
                {
                    SyncJob tempObj = null;
                    if (syncJobQueue.Count > 0)
                    {
                        // Drains the whole queue, keeping every other job in order and setting the
                        // selected one aside.
                        syncJobQueue.TryDequeue(out tempObj);
                        while (tempObj != null)
                        {
                            if (tempObj.SyncJobId != syncJobId)
                                tempQueuedJobs.Add(tempObj);
                            else
                                selectedSyncJob = tempObj;

                            if (syncJobQueue.Count > 0)
                                syncJobQueue.TryDequeue(out tempObj);
                            else
                                tempObj = null;
                        }
                    }

                    if (selectedSyncJob != null)
                    {
                        // Positions are 1-based among the other queued jobs. Example: queue
                        // A,B,C,D with D moved to 2 gives A,D,B,C. A position past the end
                        // appends, so D to 9 gives A,B,C,D.
                        if (tempQueuedJobs.Count >= newPosition)
                        {
                            tempQueuedJobs.Insert(newPosition - 1, selectedSyncJob);
                        }
                        else
                        {
                            tempQueuedJobs.Add(selectedSyncJob);
                        }

                    }

                    // Refills the shared queue in the new order. If the selected job was not in
                    // the queue, the order comes back unchanged.
                    foreach (var model in tempQueuedJobs)
                    {
                        syncJobQueue.Enqueue(model);
                    }
                    // Splits the map by status: Staged jobs, the Updating job, and jobs in any
                    // status other than Ready.
                    foreach (KeyValuePair<long, SyncJob> kvp in syncJobMap)
                    {

                        if (kvp.Value.hasStatus(SyncJobStatus.Staged))
                        {
                            tempDownloadJobs.Add(kvp.Value);
                        }
                        else if (kvp.Value.hasStatus(SyncJobStatus.Updating))
                        {
                            currentUpdationJob = kvp.Value;
                        }
                        else if (!kvp.Value.hasStatus(SyncJobStatus.Ready))//others job
                        {
                            tempOtherJobs.Add(kvp.Value);
                        }

                    }
                    // The new dictionary is filled in this order: other-status jobs, the running
                    // job, queued jobs in their new order, then staged jobs.
                    foreach (var item in tempOtherJobs)
                    {
                        tempSyncJobMap.TryAdd(item.SyncJobId, item);
                    }
                    if (currentUpdationJob != null)
                    {
                        tempSyncJobMap.TryAdd(currentUpdationJob.SyncJobId, currentUpdationJob);
                    }
                    foreach (var item in tempQueuedJobs)
                    {
                        tempSyncJobMap.TryAdd(item.SyncJobId, item);
                    }
                    foreach (var item in tempDownloadJobs)
                    {
                        tempSyncJobMap.TryAdd(item.SyncJobId, item);
                    }
                    syncJobMap.Clear();
                    // The field now points at the new dictionary. The old one was cleared first,
                    // so code still holding it sees no entries.
                    syncJobMap = tempSyncJobMap;
                    result = true;

                }

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                result = false;
            }
            finally
            {
                if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    Monitor.Exit(lockObject_UpdateWS);
                }
            }
            return result;
        }


        /// <summary>
        /// Used to get the sync job summary report.
        /// </summary>
        /// <returns></returns>
        public SyncJobSummaryReport getSyncJobSummaryReport()
        {
            // Returns a new, empty report object; the method does not read the job map.
            return new SyncJobSummaryReport();
        }

        /// <summary>
        /// Used to set the document settings of a sync job.
        /// </summary>
        /// <param name="docSettings">Document settings holding the sync job id.</param>
        public void setSyncJobDocumentSettings(SyncDocSettings docSettings)
        {
            try
            {
                if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    Monitor.Enter(lockObject_UpdateWS);
                }
                // An unknown id makes the indexer throw KeyNotFoundException, which is logged here
                // and not passed to the caller.
                syncJobMap[docSettings.SyncJobId].DocSettings = docSettings;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            finally
            {
                if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    Monitor.Exit(lockObject_UpdateWS);
                }
            }
        }

        public void createSyncJob(IList<CompareResult> changeResultList)
        {
        }


        #region Log to view sync jos status and commands.

        /// <summary>
        /// File sink and in-memory list set by ProcessSyncJob before a job runs. The Write* methods
        /// skip whichever is null.
        /// </summary>
        public AsyncLoggingToFile AsyncLoggingToFile { get; set; }
        public List<string> LogEntries { get; set; }
        public SyncJob ActiveSyncJob { get; set; }
        public void WriteUpdateSyncJob(AbstractSyncJob syncJob)
        {
            try
            {
                if (syncJob == null)
                    return;

                // Example entry: "Sync Job:42:Completed:100", made from workspace id, display
                // status and progress.
                string s = string.Format("Sync Job:{0}:{1}:{2}", syncJob.WorkspaceID, syncJob.DisplayStatus, syncJob.Progress);
                if (LogEntries != null)
                    LogEntries.Add(s);
                if (AsyncLoggingToFile != null)
                    AsyncLoggingToFile.WriteEntry(s);
            }
            catch
            {
            }
        }
        public void WriteUpdateSyncJobForDealGroup(AbstractSyncJob syncJob)
        {
            try
            {
                if (syncJob == null)
                    return;

                // Same line format as WriteUpdateSyncJob, with the deal-group id in place of the
                // workspace id.
                string s = string.Format("Sync Job:{0}:{1}:{2}", syncJob.DealGroupID, syncJob.DisplayStatus, syncJob.Progress);
                if (LogEntries != null)
                    LogEntries.Add(s);
                if (AsyncLoggingToFile != null)
                    AsyncLoggingToFile.WriteEntry(s);
            }
            catch
            {
            }
        }

        public void WriteUpdateSync(string workspaceId, ISyncCommand cmd, int index)
        {
            try
            {
                if (cmd == null)
                    return;

                // Nothing is written unless both sinks are set, unlike the job-level writers,
                // which write to whichever one exists.
                if (LogEntries == null)
                    return;
                if (AsyncLoggingToFile == null)
                    return;
                int progress = cmd.Progress;
                // A completed command that reports 0 progress is logged as 100, so finished steps
                // do not appear stuck at zero.
                if ((progress == 0) && (cmd.DisplayStatus.Equals(SyncCommandStatus.Complete)))
                    progress = 100;
                string s = string.Format("Sync Cmd:{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}", workspaceId, index, ObjectIdToString(cmd.Id), cmd.CommandType, cmd.ItemType, progress, cmd.DisplayStatus, cmd.DisplayNameInternalObject);
                if (LogEntries != null)
                    LogEntries.Add(s);

                if (AsyncLoggingToFile != null)
                    AsyncLoggingToFile.WriteEntry(s);
            }
            catch
            {
            }
        }

        private string ObjectIdToString(ObjectId objectId)
        {
            // Formats an id as "workspace-index", such as "12-7". A null id or any failure while
            // formatting yields "0-0".
            string s = "0-0";
            try
            {
                if (objectId != null)
                {
                    s = string.Concat(objectId.WorkspaceId.ToString(), "-", objectId.Index.ToString());
                }
            }
            catch
            {
                s = "0-0";
            }
            return s;
        }

        #endregion

        public bool ProcessSyncJob(long syncJobId, AsyncLoggingToFile asyncLoggingToFile, List<string> logEntries)
        {
            try
            {

                if (syncJobQueue != null && syncJobQueue.Count > 0)
                {
                    // Runs the job on the caller's thread instead of waiting for the monitor. It
                    // returns false when the id is not queued or an exception occurs.
                    if (syncJobQueue.Any(x => x.SyncJobId == syncJobId))
                    {
                        List<SyncJob> tempQueue = new List<SyncJob>();
                        SyncJob selectedSyncJob = null;
                        // Drains the queue, takes out the requested job and re-enqueues the rest
                        // in their original order.
                        while (syncJobQueue.Count > 0)
                        {
                            SyncJob tempSyncJob = null;
                           syncJobQueue.TryDequeue(out tempSyncJob);
                            if (tempSyncJob != null && tempSyncJob.SyncJobId == syncJobId)
                            {
                                selectedSyncJob = tempSyncJob;
                            }
                            else if (tempSyncJob != null)
                            {
                                tempQueue.Add(tempSyncJob);
                            }

                        }
                        if (tempQueue != null && tempQueue.Count > 0)
                        {
                            foreach (var model in tempQueue)
                            {
                                syncJobQueue.Enqueue(model);
                            }
                        }
                        if (selectedSyncJob != null)
                        {
                            AsyncLoggingToFile = asyncLoggingToFile;
                            LogEntries = logEntries;
                            // The logging sinks and the active job are stored on the singleton
                            // before the run, so the Write* methods called during execution can
                            // find them.
                            ActiveSyncJob = selectedSyncJob;
                            selectedSyncJob.BuildCommandList();
                            // True is returned once the job is found, even if PorcessSyncJobImpl
                            // then does nothing because the job is not Ready.
                            PorcessSyncJobImpl(selectedSyncJob);
                            return true;

                        }

                    }
                }


            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);

            }

            return false;
        }

        private void PorcessSyncJobImpl(SyncJob syncJob)
        {
            // Runs only a job that is Ready and not Removed, so a job set back to Staged by
            // RemoveFromQueue is ignored here.
            if (syncJob != null && !syncJob.hasStatus(SyncJobStatus.Removed) && syncJob.hasStatus(SyncJobStatus.Ready))
            {
                try
                {
                    // Local workspace settings are deleted before execute, so the run cannot reuse
                    // stale local state.
                    if (syncJob.Workspace != null)
                    {
                        // Delete local workspace settings on start of sync
                        syncJob.Workspace.DeleteLocalWorkspace();
                       
                    }
                   
                    // Runs synchronously on this thread, whereas the monitor calls start and then
                    // waitForSyncJob.
                    syncJob.execute();
                    // Cache cleanup, final status, persistence and cleanup start only when no
                    // unhandled exception was recorded; otherwise the status is left as the run
                    // set it.
                    if (syncJob.UnhandleException == null)
                    {
                        // Delete local workspace settings on successful sync 
                        if (syncJob.Workspace != null)
                        {
                            syncJob.Workspace.RemoveWorkspaceFromCache();
                        }
                        if (syncJob.Workspace != null && syncJob.Workspace.IsExchangeCloned && !string.IsNullOrEmpty(syncJob.Workspace.ILSourceuri))
                        {
                            // The source workspace id is the text after the last dot of
                            // ILSourceuri, for example "a.b.77" gives "77". Without a dot,
                            // LastIndexOf gives -1 and the whole string is used.
                            string sourceUriToClean = syncJob.Workspace.ILSourceuri.Substring(syncJob.Workspace.ILSourceuri.LastIndexOf(".") + 1);
                            if(syncJob.SyncJobContext != null)
                            {
                               AbstractWorkspace sourceWorkspace = syncJob.SyncJobContext.User.GetWorkspaceById(sourceUriToClean) as AbstractWorkspace;
                                if (sourceWorkspace != null)
                                {
                                    sourceWorkspace.RemoveWorkspaceFromCache();
                                }
                            }
                        }
                        syncJob.UpdateProgress();
                        // Example with 5 commands: 5 errored gives Failed, 2 errored gives
                        // PartiallyCompleted. With no errors, a cancelled job becomes Cancelled
                        // and gets an end time; otherwise it becomes Completed.
                        if (syncJob.hasAnyCommandErroredOut && (syncJob.totalCommands == syncJob.totalErroredOut))
                        {
                            syncJob.setStatus(SyncJobStatus.Failed);
                        }
                        else if (syncJob.hasAnyCommandErroredOut && (syncJob.totalCommands != syncJob.totalErroredOut))
                        {
                            syncJob.setStatus(SyncJobStatus.PartiallyCompleted);
                        }
                        else if (syncJob.hasCancelled)
                        {
                            syncJob.setStatus(SyncJobStatus.Cancelled);
                            syncJob.EndDateTime=System.DateTime.Now;
                        }
                        else
                        {
                            syncJob.setStatus(SyncJobStatus.Completed);
                        }

                        // For the CLIENT_NAME client the map is not saved and no cleanup starts
                        // from here.
                        if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
                        {
                            Instance.SaveSyncJobsMap(syncJob.userName);
                            StartCleanUpDelegate startCleanUpDelegate = new StartCleanUpDelegate(Instance.StartCleanUp);
                            startCleanUpDelegate.BeginInvoke(syncJob.createDocumentCommands, syncJob.updateDocumentCommands, syncJob.userName, null, null);
                        }

                    }
                    
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex);
                }
            }
        }

        private static void monitorSyncJobQueueThread()
        {
            do
            {
                // Polls the queue once per second and takes at most one job per pass. The loop has
                // no exit, so it ends only when Nested.Stop aborts the thread.
                Thread.Sleep(1000);
                try
                {
                    if (syncJobQueue.Count > 0)
                    {
                        SyncJob syncJob = null;
                        syncJobQueue.TryDequeue(out syncJob);

                        // Dequeued jobs that are not Ready, such as those set back to Staged by
                        // RemoveFromQueue, are dropped from the queue without running.
                        if (syncJob != null && !syncJob.hasStatus(SyncJobStatus.Removed) && syncJob.hasStatus(SyncJobStatus.Ready))
                        {
                            try
                            {

                                if (syncJob.Workspace != null)
                                {
                                    // Delete local workspace settings on start of sync
                                    syncJob.Workspace.DeleteLocalWorkspace();
                                }
                               
                                syncJob.start();
                                // Blocks this thread until the job finishes, so queued jobs run
                                // one after another.
                                syncJob.waitForSyncJob();

                                if (syncJob.UnhandleException == null)
                                {
                                    // Delete local workspace settings on successful sync 
                                    if (syncJob.Workspace != null)
                                    {
                                        syncJob.Workspace.RemoveWorkspaceFromCache();
                                    }
                                    if (syncJob.Workspace != null && syncJob.Workspace.IsExchangeCloned && !string.IsNullOrEmpty(syncJob.Workspace.ILSourceuri))
                                    {
                                        string sourceUriToClean = syncJob.Workspace.ILSourceuri.Substring(syncJob.Workspace.ILSourceuri.LastIndexOf(".") + 1);
                                        if (syncJob.SyncJobContext != null)
                                        {
                                            AbstractWorkspace sourceWorkspace = syncJob.SyncJobContext.User.GetWorkspaceById(sourceUriToClean) as AbstractWorkspace;
                                            if (sourceWorkspace != null)
                                            {
                                                sourceWorkspace.RemoveWorkspaceFromCache();
                                            }
                                        }
                                    }
                                    syncJob.UpdateProgress();
                                    if (syncJob.hasAnyCommandErroredOut && (syncJob.totalCommands == syncJob.totalErroredOut))
                                    {
                                        syncJob.setStatus(SyncJobStatus.Failed);
                                    }
                                    else if (syncJob.hasAnyCommandErroredOut && (syncJob.totalCommands != syncJob.totalErroredOut))
                                    {
                                        syncJob.setStatus(SyncJobStatus.PartiallyCompleted);
                                    }
                                    else if (syncJob.hasCancelled)
                                    {
                                        syncJob.setStatus(SyncJobStatus.Cancelled);
                                        syncJob.EndDateTime = System.DateTime.Now;
                                    }
                                    else
                                    {

                                        syncJob.setStatus(SyncJobStatus.Completed);

                                    }

                                    // Unlike PorcessSyncJobImpl there is no client-name test here,
                                    // because this thread is started only for clients other than
                                    // CLIENT_NAME.
                                    Instance.SaveSyncJobsMap(syncJob.userName);
                                    StartCleanUpDelegate startCleanUpDelegate = new StartCleanUpDelegate(Instance.StartCleanUp);
                                    startCleanUpDelegate.BeginInvoke(syncJob.createDocumentCommands, syncJob.updateDocumentCommands, syncJob.userName, null, null);
                                
                                }

                            }
                            catch (Exception ex)
                            {
                                ILCException.HandleException(ex);

                            }
                        }
                    }



                }
                catch (Exception ex)
                {
                    // Failures outside a job's run are logged and the loop goes on to the next
                    // pass.
                    ILCException.HandleException(ex);

                }
            } while (true);
        }

        private void StartCleanUp(List<SyncCreateDocumentCommand> createCmds, List<SyncUpdateDocumentCommand> updateCmds, string userName)
        {
            ILCLogging.HandleLogging("Start Calling - SynchronizationManager.StartCleanUp", LogMessageType.Debug, LogMessagePriority.High);
            // Every create command has its persisted file deleted. Replace files are deleted only
            // for update commands whose document has a SysFilePath. The workspace id is passed in
            // the syncJobName position, matching how those file names are built.
            foreach (SyncCreateDocumentCommand item in createCmds)
            {
                DeleteCreateDocumentCommand(item.Document.Workspace.getWorkSpaceID(), userName, item.DocumentID.ToString());
            }
            foreach (SyncUpdateDocumentCommand item in updateCmds)
            {
                if (!string.IsNullOrEmpty(item.Document.SysFilePath))
                {
                    DeleteReplaceDocumentCommand(item.Document.Workspace.getWorkSpaceID(), userName, item.DocumentID.ToString());
                }
            }
            ILCLogging.HandleLogging("End Calling - SynchronizationManager.StartCleanUp", LogMessageType.Debug, LogMessagePriority.High);
        }

        /// <summary>
        /// call to retreive the workspaces saved locally
        /// </summary>
        /// <returns></returns>
        private AbstractWorkspace[] RetreiveWorkspaceList(string userName)
        {
            string CLASS_METHOD = "SynchronizationManager.RetreiveWorkspaceList";
            ILCLogging.HandleLogging("Enter Method: " + CLASS_METHOD, LogMessageType.Normal, LogMessagePriority.High);
            try
            {
                AbstractWorkspace[] workspaces = null;
                // Returns null when auto-resume is off, when nothing is persisted, or on any
                // exception, which getWorkspaces turns into its no-saved-list error.
                if (!CommonUtilities.IsAutoResumeSet())
                {
                    return workspaces;
                }
                string workspaceListFileName = CommonUtilities.GetWorkspaceListFileName(userName);
                if (PersistenceHelper.PersistenceHelper.IsWorkspaceListPersisted(userName, ""))
                {
                    workspaces = (AbstractWorkspace[])PersistenceHelper.PersistenceHelper.retrieveWorkspaceList(userName);
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " with Workspace List.", LogMessageType.Normal, LogMessagePriority.High);
                    return workspaces;
                }
                else
                {
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " without Workspace List.", LogMessageType.Normal, LogMessagePriority.High);
                    return workspaces;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " with Exception.", LogMessageType.Normal, LogMessagePriority.High);
                return null;
            }
        }


        /// <summary>
        /// call to retreive the workspace templates saved locally
        /// </summary>
        /// <returns></returns>
        private WorkspaceTemplate[] RetreiveWorkspaceTemplateList(string userName)
        {
            string CLASS_METHOD = "SynchronizationManager.RetreiveWorkspaceTemplateList";
            ILCLogging.HandleLogging("Enter Method: " + CLASS_METHOD, LogMessageType.Normal, LogMessagePriority.High);
            try
            {
                WorkspaceTemplate[] workspaceTemplates = null;
                // Same pattern as RetreiveWorkspaceList, for the template list used by
                // GetAllWorkspaceTemplates when offline.
                if (!CommonUtilities.IsAutoResumeSet())
                {
                    return workspaceTemplates;
                }
                string workspaceTemplateListFileName = CommonUtilities.GetWorkspaceTemplateListFileName(userName);
                if (PersistenceHelper.PersistenceHelper.IsWorkspaceTemplateListPersisted(userName, ""))
                {
                    workspaceTemplates = (WorkspaceTemplate[])PersistenceHelper.PersistenceHelper.RetrieveWorkspaceTemplateList(userName);
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " with workspace template List.", LogMessageType.Normal, LogMessagePriority.High);
                    return workspaceTemplates;
                }
                else
                {
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " without workspace template List.", LogMessageType.Normal, LogMessagePriority.High);
                    return workspaceTemplates;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " with Exception.", LogMessageType.Normal, LogMessagePriority.High);
                return null;
            }
        }

        /// <summary>
        /// call to retreive the working sets saved locally
        /// </summary>
        /// <returns></returns>
        private AbstractWorkingSet[] RetreiveWorkingSetList(string userName)
        {
            string CLASS_METHOD = "SynchronizationManager.RetreiveWorkingSetList";
            ILCLogging.HandleLogging("Enter Method: " + CLASS_METHOD, LogMessageType.Normal, LogMessagePriority.High);
            try
            {
                AbstractWorkingSet[] workingSets = null;
                // Same pattern again, for the working-set list used by GetWorkingSets when
                // offline.
                if (!CommonUtilities.IsAutoResumeSet())
                {
                    return workingSets;
                }
                string workingSetListFileName = CommonUtilities.GetWorkingSetListFileName(userName);
                if (PersistenceHelper.PersistenceHelper.IsWorkingSetListPersisted(userName, ""))
                {
                    workingSets = (AbstractWorkingSet[])PersistenceHelper.PersistenceHelper.RetrieveWorkingSetList(userName);
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " with working set List.", LogMessageType.Normal, LogMessagePriority.High);
                    return workingSets;
                }
                else
                {
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " without Workspace List.", LogMessageType.Normal, LogMessagePriority.High);
                    return workingSets;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " with Exception.", LogMessageType.Normal, LogMessagePriority.High);
                return null;
            }
        }

        /// <summary>
        /// call to save the workspace objects/workspace list on a local file
        /// </summary>
        /// <param name="workspaces"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        private bool SaveWorkspaceList(AbstractWorkspace[] workspaces, string userName)
        {
            string CLASS_METHOD = "SynchronizationManager.SaveWorkspaceList";
            ILCLogging.HandleLogging("Enter Method: " + CLASS_METHOD, LogMessageType.Normal, LogMessagePriority.High);

            try
            {
                // Returns false when auto-resume is off; the working-set and template savers
                // return true in that case.
                if (CommonUtilities.IsAutoResumeSet())
                {
                    string workspaceListFileName = CommonUtilities.GetWorkspaceListFileName(userName);
                    PersistenceHelper.PersistenceHelper.persistWorkspaceList(workspaces, userName, "");
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " after saving workspace list.", LogMessageType.Normal, LogMessagePriority.High);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " with Exception.", LogMessageType.Normal, LogMessagePriority.High);
                return false;
            }
        }

        /// <summary>
        /// compare current workspace list with locally saved workspace list  and update the isAvailablOffline field for those removed from server
        /// </summary>
        /// <param name="workspaces"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        private AbstractWorkspace[] UpdateWorkspaceList(AbstractWorkspace[] workspaces, string userName)
        {
            string CLASS_METHOD = "SynchronizationManager.UpdateWorkspaceList";
            ILCLogging.HandleLogging("Enter Method: " + CLASS_METHOD, LogMessageType.Normal, LogMessagePriority.High);

            try
            {
                // With auto-resume off the list is returned untouched. Otherwise any workspace
                // without its own persisted file is marked DisableForWork, so it can be listed
                // offline but not opened.
                if (!CommonUtilities.IsAutoResumeSet())
                {
                    return workspaces;
                }
                if (workspaces != null)
                {
                    foreach (AbstractWorkspace ws in workspaces)
                    {
                        if (!PersistenceHelper.PersistenceHelper.isPersistedDataAvailable(CommonUtilities.GetWorkspaceFileName(ws.getWorkSpaceID(), userName), userName, ""))
                            ws.DisableForWork = true;
                    }
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " after updating workspace list.", LogMessageType.Normal, LogMessagePriority.High);
                }
                return workspaces;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " with Exception.", LogMessageType.Normal, LogMessagePriority.High);
                return workspaces;
            }
        }

        /// <summary>
        /// Update the replace document sync commands with details of the document after retreival.
        /// </summary>
        /// <param name="command"></param>
        /// <param name="syncJobName"></param>
        /// <param name="userName"></param>
        /// <param name="docNo"></param>
        /// <returns></returns>
        public Boolean SaveReplaceDocumentCommand(CreateDocumentField command, string syncJobName, string userName, string docNo)
        {
            // Writes only when auto-resume is set; otherwise it reports true without writing, as
            // do the delete and create counterparts below.
            if (CommonUtilities.IsAutoResumeSet())
            {
                string CLASS_METHOD = "SynchronizationManager.SaveCreateDocumentCommand";
                ILCLogging.HandleLogging("Enter Method: " + CLASS_METHOD, LogMessageType.Normal, LogMessagePriority.High);

                try
                {
                    string createDocCmdFileName = CommonUtilities.GetSyncReplaceDocFileName(userName, syncJobName, docNo);
                    PersistenceHelper.PersistenceHelper.persistData(command, createDocCmdFileName, userName, "", false, "");
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " after saving create doc command.", LogMessageType.Normal, LogMessagePriority.High);
                    return true;

                }
                catch (Exception ex)
                {

                    ILCException.HandleException(ex, LogMessageType.Error);
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " with Exception.", LogMessageType.Normal, LogMessagePriority.Low);
                    return false;
                }
            }
            return true;
        }

        public Boolean DeleteReplaceDocumentCommand(string syncJobName, string userName, string docNo)
        {
            // Removes the persisted replace-document file keyed by user, job name and document
            // number; failures are logged and return false.
            if (CommonUtilities.IsAutoResumeSet())
            {
                string CLASS_METHOD = "SynchronizationManager.DeleteReplaceDocumentCommand";
                ILCLogging.HandleLogging("Enter Method: " + CLASS_METHOD, LogMessageType.Normal, LogMessagePriority.High);

                try
                {
                    PersistenceHelper.PersistenceHelper.DeletePersistedData( CommonUtilities.GetSyncReplaceDocFileName(userName, syncJobName, docNo), userName, "");
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " after deleting replace doc command.", LogMessageType.Normal, LogMessagePriority.High);
                    return true;

                }
                catch (Exception ex)
                {

                    ILCException.HandleException(ex, LogMessageType.Error);
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " with Exception.", LogMessageType.Normal, LogMessagePriority.Low);
                    return false;
                }
            }
            return true;
        }

        public Boolean DeleteCreateDocumentCommand(string syncJobName, string userName, string docNo)
        {
            // Same as DeleteReplaceDocumentCommand but for the create-document file name, which
            // StartCleanUp removes after each finished job.
            if (CommonUtilities.IsAutoResumeSet())
            {
                string CLASS_METHOD = "SynchronizationManager.DeleteCreateDocumentCommand";
                ILCLogging.HandleLogging("Enter Method: " + CLASS_METHOD, LogMessageType.Normal, LogMessagePriority.High);

                try
                {
                    PersistenceHelper.PersistenceHelper.DeletePersistedData( CommonUtilities.GetSyncCreateDocFileName(userName, syncJobName, docNo),userName, "");
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " after deleting create doc command.", LogMessageType.Normal, LogMessagePriority.High);
                    return true;

                }
                catch (Exception ex)
                {

                    ILCException.HandleException(ex, LogMessageType.Error);
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " with Exception.", LogMessageType.Normal, LogMessagePriority.Low);
                    return false;
                }
            }
            return true;
        }
        //Save new document command fields
        public Boolean SaveCreateDocumentCommand(CreateDocumentField command, string syncJobName, string userName, string docNo)
        {
            // Unlike SaveReplaceDocumentCommand, this writes through persistWithoutDictionary to
            // the create-document file name.
            if (CommonUtilities.IsAutoResumeSet())
            {
                string CLASS_METHOD = "SynchronizationManager.SaveCreateDocumentCommand";
                ILCLogging.HandleLogging("Enter Method: " + CLASS_METHOD, LogMessageType.Normal, LogMessagePriority.High);

                try
                {
                    string createDocCmdFileName = CommonUtilities.GetSyncCreateDocFileName(userName, syncJobName, docNo);
                    PersistenceHelper.PersistenceHelper.persistWithoutDictionary(command, createDocCmdFileName,userName);
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " after saving create doc command.", LogMessageType.Normal, LogMessagePriority.High);
                    return true;

                }
                catch (Exception ex)
                {

                    ILCException.HandleException(ex, LogMessageType.Error);
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " with Exception.", LogMessageType.Normal, LogMessagePriority.Low);
                    return false;
                }
            }
            return true;
        }



        /// <summary>
        /// Keeps an in-memory copy of the current sync jobs.
        /// </summary>
        public void PersistSyncJobsLocally()
        {
            // A fresh dictionary is created and filled with references to the same SyncJob
            // objects, not copies. Nothing is written to disk, and an empty map leaves an empty
            // copy.
            syncJobDictCopy = new Dictionary<long, SyncJob>();
            if (syncJobMap != null && syncJobMap.Count > 0)
            {
                foreach (KeyValuePair<long, SyncJob> kvp in syncJobMap)
                {
                    syncJobDictCopy.Add(kvp.Key, kvp.Value);
                }
            }
        }

        public bool SaveSyncJobsMap(string userName)
        {
            // For the CLIENT_NAME client this reports success without writing, which is why
            // callers do not test the client name before calling it.
            if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }
            if (CommonUtilities.IsAutoResumeSet())
            {
                lock (thisLock)
                {


                    string CLASS_METHOD = "SynchronizationManager.SaveSyncJobsMap";
                    ILCLogging.HandleLogging("Enter Method: " + CLASS_METHOD, LogMessageType.Normal, LogMessagePriority.High);

                    try
                    {
                        string syncJobsFileName = CommonUtilities.GetSyncJobsFileName(userName);
                       
                        // The whole map is written, finished jobs included, and is what
                        // InitializeSyncJobsQueue reads back after a restart.
                        PersistenceHelper.PersistenceHelper.persistData(syncJobMap, syncJobsFileName, userName, "", false, "");
                        Boolean isQueueSaved = false;
                        //Save flag to indicate whether saved workspaces are present or not
                        foreach (var item in syncJobMap)
                        {
                            switch (item.Value.DisplayStatus)
                            {

                                case SyncJobStatus.Ready:
                                    isQueueSaved = true;

                                    break;
                                case SyncJobStatus.Updating:
                                    isQueueSaved = true;
                                    break;
                                case SyncJobStatus.Staged:
                                    isQueueSaved = true;
                                    break;
                                case SyncJobStatus.Removed:
                                    break;
                                default:
                                    break;
                            }
                        }
                        // The IsAnySavedSyncJobs flag becomes true when at least one job is Ready,
                        // Updating or Staged. Example: one Completed job and one Staged job give
                        // true; only Completed or Removed jobs give false.
                        PersistenceHelper.PersistenceHelper.SaveFlagForSavedWorkspaceOrSyncJobs(isQueueSaved, "IsAnySavedSyncJobs");
                        ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " after saving sync jobs list.", LogMessageType.Normal, LogMessagePriority.High);
                        return true;

                    }
                    catch (Exception ex)
                    {

                        ILCException.HandleException(ex, LogMessageType.Error);
                        ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " with Exception.", LogMessageType.Normal, LogMessagePriority.Low);
                        return false;
                    }
                }
            }
            return true;
        }

        #region AutoRestart
        public void InitializeSyncJobsQueue(string userName)
        {
            
            string CLASS_METHOD = "SynchronizationManager.InitializeSyncJobsQueue";
            ILCLogging.HandleLogging("Enter Method: " + CLASS_METHOD, LogMessageType.Normal, LogMessagePriority.High);
            if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
            {
                Monitor.Enter(lockObject_InitSyncJobQueue);
            }

            // The map is emptied before either source is read. If loading fails, the map stays
            // empty or partly filled.
            syncJobMap.Clear();
            List<long> syncJobIdList = new List<long>();
            try
            {
                // The in-memory copy wins when present. Each job is re-registered, given a clone
                // of the current context and put back in the map, and the copy is cleared. The
                // queue is not refilled on this path.
                if (syncJobDictCopy != null && syncJobDictCopy.Count > 0)
                {
                    foreach (KeyValuePair<long, SyncJob> kvp in syncJobDictCopy)
                    {
                        kvp.Value.online();
                        kvp.Value.register(kvp.Value.Workspace.Id.WorkspaceId);
                        kvp.Value.SetContext(Context.currentContext.Clone());
                        syncJobMap.TryAdd(kvp.Key, kvp.Value);
                    }
                    syncJobDictCopy.Clear();
                }
                else
                {
                    Dictionary<long, SyncJob> myCollection = null;
                    myCollection = SyncJobsPersistenceManager.GetSyncJobsCollection(userName);
                    if (myCollection != null)
                    {
                        foreach (KeyValuePair<long, SyncJob> kvp in myCollection)
                        {
                            // Only active jobs are re-registered and given a context. Every job's
                            // stored exception is cleared so an old failure is not rethrown by
                            // GetSyncJobProxyList.
                            if (kvp.Value.hasStatus(SyncJobStatus.Updating) || kvp.Value.hasStatus(SyncJobStatus.Ready) || kvp.Value.hasStatus(SyncJobStatus.Staged))
                            {
                                kvp.Value.online();
                                kvp.Value.register(kvp.Value.Workspace.Id.WorkspaceId);
                                kvp.Value.SetContext(Context.currentContext.Clone());
                            }
                            kvp.Value.UnhandleException=null;
                        }
                        SyncJob currentupdatingSyncJob = SyncJobsPersistenceManager.GetSyncJobUpdating(userName);
                        if (currentupdatingSyncJob != null)
                        {
                            // The job recorded as running when the map was saved is reset to Ready
                            // before the enqueue pass below.
                            currentupdatingSyncJob.setStatus(SyncJobStatus.Ready);
                        }

                        foreach (KeyValuePair<long, SyncJob> item in myCollection)
                        {
                            syncJobIdList.Add(item.Key);
                            // Ready jobs are queued only while the user is online; offline, they
                            // stay in the map as Ready without being queued.
                            if (item.Value.hasStatus(SyncJobStatus.Ready) && Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
                            {
                                syncJobQueue.Enqueue(item.Value);
                            }

                        }

                        if (syncJobIdList.Count > 0)
                        {
                            //Initialize  Current Sync Job Status
                            syncJobIdList.Sort();
                            // Sets the job-id counter past the highest stored id. Example: ids 3,
                            // 7 and 5 sort to 3, 5, 7, reverse to 7, 5, 3, and the counter becomes
                            // 8, so new jobs do not reuse an id.
                            syncJobIdList.Reverse();
                            AbstractSyncJob.syncJobCounter = syncJobIdList[0] + 1;
                        }
                        foreach (KeyValuePair<long, SyncJob> item in myCollection)
                        {
                            // Finished and removed jobs are left out of the map, so the job list
                            // after a restart shows only pending work.
                            if (item.Value.hasStatus(SyncJobStatus.Updating) || item.Value.hasStatus(SyncJobStatus.Ready) || item.Value.hasStatus(SyncJobStatus.Staged))
                            {
                                syncJobMap.TryAdd(item.Value.SyncJobId, item.Value);
                            }

                        }
                    }
                }

                ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD, LogMessageType.Normal, LogMessagePriority.High);

            }
            catch (Exception ex)
            {

                ILCException.HandleException(ex, LogMessageType.Error);
                ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " with Exception.Exp Message: " + ex.Message, LogMessageType.Normal, LogMessagePriority.Low);
            }
            finally
            {
                if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    Monitor.Exit(lockObject_InitSyncJobQueue);
                }
                // Compared with case-sensitive == against ConnectionParameters.GetClientId(),
                // unlike the case-insensitive checks elsewhere. For that client the network-retry
                // flag is reset.
                if (ConnectionParameters.GetClientId() == CLIENT_NAME && CommonUtilities.IsNetworkRetry)
                {
                    CommonUtilities.IsNetworkRetry = false;
                }
            }
        }
        #endregion


        public SyncJobDetailReport getSyncJobDetailReport(long syncJobId)
        {
            try
            {
                if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    Monitor.Enter(lockObject_GetSyncJobReport);
                }
                // An unknown id throws KeyNotFoundException, which is logged and rethrown to the
                // caller.
                return syncJobMap[syncJobId].getJobDetailReport();
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw ex;
            }
            finally
            {
                if (String.Compare(CommonUtilities.StaticClientName, CLIENT_NAME, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    Monitor.Exit(lockObject_GetSyncJobReport);
                }
            }
        }

        #region Retry
        public void RetryUpdateSyncJobs(string userName)
        {
            StartSyncProcessDelegate startSyncDelegate = new StartSyncProcessDelegate(StartSyncProcess);
            // The user, session and proxy are captured on the calling thread, and the restore runs
            // later on a thread-pool thread.
            startSyncDelegate.BeginInvoke(Context.currentContext.User, Context.currentContext.ClientSession, Context.currentContext.Proxy, null, null);
        }
        public delegate void StartSyncProcessDelegate(User user, ISession clientSession, WProxy proxy);
        private void StartSyncProcess(User user, ISession clientSession, WProxy proxy)
        {

            // A new Context is built and bound because InitializeSyncJobsQueue reads
            // Context.currentContext and clones it for each restored job; unbind follows once the
            // restore returns.
            Context context = new Context(clientSession, user, proxy);
            context.bind();

            ILCLogging.HandleLogging("Start Calling - SynchronizationManager.InitializeSyncJobsQueue", LogMessageType.Debug, LogMessagePriority.High);
            InitializeSyncJobsQueue(user.Name);
            ILCLogging.HandleLogging("End Calling - SynchronizationManager.InitializeSyncJobsQueue", LogMessageType.Debug, LogMessagePriority.High);

            context.unbind();


        }
        #endregion

        /// <summary>
        /// Method to retrieve List of Sync Jobs for an Admin.
        /// </summary>
        /// <returns>List of Sync Jobs.</returns>
        public Lanvivio.Common.BusinessObject.Interface.ISyncJob[] GetSyncJobProxyList()
        {

            ILCLogging.HandleLogging("Enter Method SynchronizationManager.GetSyncJobs:", LogMessageType.Normal, LogMessagePriority.Medium);

            try
            {
                lock (lockObject_syncJob)
                {
                    List<SyncJob> syncJobList = new List<SyncJob>();
                    // Returns null for a missing or empty map, whereas GetSyncJobList and
                    // GetFSSyncJobProxyList return empty arrays.
                    if (syncJobMap == null || syncJobMap.Count== 0)
                        return null;

                    foreach (KeyValuePair<long, SyncJob> item in syncJobMap)
                    {
                        if (!item.Value.hasStatus(SyncJobStatus.Removed))
                        {
                            // A running job that recorded an unhandled exception causes that
                            // exception to be thrown here, so the failure reaches the caller of
                            // the job list.
                            if (item.Value.hasStatus(SyncJobStatus.Updating) && item.Value.UnhandleException != null)
                            {
                                throw item.Value.UnhandleException;
                            }
                            SyncJob syncJob = item.Value;
                            if (syncJob != null)
                            {
                                syncJob.UpdateProgress();
                                syncJob.UpdateSize = syncJob.getUpdateSize();
                                syncJobList.Add(syncJob);
                            }
                        }
                    }

                    return syncJobList.ToArray();
                }
            }
            catch (ILCBaseApplicationException exe)
            {
                ILCException.HandleException(exe);
                // An application exception clears the entire job map before rethrowing, so all
                // jobs disappear from later lists.
                syncJobMap.Clear();
                throw exe;
            }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging("Exception raised in SynchronizationManager.GetSyncJobs", LogMessageType.Normal, LogMessagePriority.Medium);
                ILCException.HandleException(ex);
                throw ex;
            }
            finally
            {
                ILCLogging.HandleLogging("Exiting Method GetSyncJobs ", LogMessageType.Normal, LogMessagePriority.Medium);
            }
        }
        /// <summary>
        /// Method to retrieve List of Sync Jobs for an Admin.
        /// </summary>
        /// <returns>List of Sync Jobs.</returns>
        public Lanvivio.Common.BusinessObject.Interface.ISyncJob[] GetSyncJobList()
        {

            ILCLogging.HandleLogging("Enter Method SynchronizationManager.GetSyncJobs:", LogMessageType.Normal, LogMessagePriority.Medium);
            // Same filtering and progress refresh as GetSyncJobProxyList, but without the lock or
            // exception surfacing; any failure returns null.
            List<SyncJob> syncJobList = new List<SyncJob>();
            try
            {

                foreach (KeyValuePair<long, SyncJob> item in syncJobMap)
                {
                    if (!item.Value.hasStatus(SyncJobStatus.Removed))
                    {
                        SyncJob syncJob = item.Value;
                        if (syncJob != null)
                        {
                            syncJob.UpdateProgress();
                            syncJob.UpdateSize = syncJob.getUpdateSize();
                            syncJobList.Add(syncJob);
                        }
                    }
                }

                return syncJobList.ToArray();
            }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging("Exception raised in SynchronizationManager.GetSyncJobList", LogMessageType.Normal, LogMessagePriority.Medium);
                ILCException.HandleException(ex);
                return null;
            }
            finally
            {
                ILCLogging.HandleLogging("Exiting Method GetSyncJobList ", LogMessageType.Normal, LogMessagePriority.Medium);
            }
        }
        /// <summary>
        /// Method to retrieve List of Sync Jobs for an Admin.
        /// </summary>
        /// <returns>List of Sync Jobs.</returns>
        public Lanvivio.Common.BusinessObject.Interface.ISyncJob[] GetFSSyncJobProxyList()
        {

            ILCLogging.HandleLogging("Enter Method SynchronizationManager.GetFSSyncJobProxyList:", LogMessageType.Normal, LogMessagePriority.Medium);
            List<SyncJob> syncJobList = new List<SyncJob>();
            try
            {
                // Lists non-removed jobs without refreshing progress or size. It throws a running
                // job's stored exception, as the proxy list does, but does not clear the map.
                foreach (KeyValuePair<long, SyncJob> item in syncJobMap)
                {
                    if (!item.Value.hasStatus(SyncJobStatus.Removed))
                    {
                        if (item.Value.hasStatus(SyncJobStatus.Updating) && item.Value.UnhandleException != null)
                        {
                            throw item.Value.UnhandleException;
                        }
                        SyncJob syncJob = item.Value;
                        if (syncJob != null)
                        {
                            syncJobList.Add(syncJob);
                        }
                    }
                }
            }
            catch (ILCBaseApplicationException exe)
            {
                throw exe;
            }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging("Exception raised in SynchronizationManager.GetSyncJobs", LogMessageType.Normal, LogMessagePriority.Medium);
                ILCException.HandleException(ex);
                throw ex;
            }
            ILCLogging.HandleLogging("Exiting Method GetSyncJobs ", LogMessageType.Normal, LogMessagePriority.Medium);
            return syncJobList.ToArray();


        }


        /// <summary>
        /// Method to pull/push offline document to/from server.
        /// </summary>
        /// <param name="documentEntry">DocumentEntry with source and Destination.</param>
        public bool DownloadFile(IBulkJobDocumentEntry documentEntry, bool useByteRange = false)
        {
            bool isSuccess = false;
            // Binds the context of the download job two levels up from the entry, so communicator
            // calls run for that job's user and session.
            Context currentContext = ((DownloadJob)documentEntry.Parent.Parent).CurrentContext;
            currentContext.bind();
            AbstractDocument document = (AbstractDocument)documentEntry.Document;
           ICommunicator communcator = document.Workspace.getCommunicator();
            Boolean isFullDownload = false;
            if (useByteRange)
            {
                if (byteRangeFileTypes == null)
                {
                    byteRangeFileTypes = new List<string>();
                    string byteRangeIncludeTypes = BusinessConfiguration.GetConfigurationValue("ByteRangeSupportedFileTypes");
                    if (!string.IsNullOrEmpty(byteRangeIncludeTypes))
                    {
                        string[] fileExtensions = byteRangeIncludeTypes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (fileExtensions != null && fileExtensions.Length > 0)
                        {
                            byteRangeFileTypes.AddRange(fileExtensions);
                        }
                    }
                }
                // The threshold is read once. Unparsable text leaves 0 from TryParse and falls
                // back below, as does a non-positive value.
                if (byteRangeThreshold == 0)
                {
                    string byteRangeThresholdString = BusinessConfiguration.GetConfigurationValue("ByteRangeThreshold");
                    if (!string.IsNullOrEmpty(byteRangeThresholdString))
                    {
                        Int64.TryParse(byteRangeThresholdString, out byteRangeThreshold);
                    }
                    if (byteRangeThreshold<=0)
                    {
                        byteRangeThreshold = 524288000; //500MB
                    }
                }
                string ext = document.Extension;
                // Byte-range is used when the extension matches a configured entry ignoring case
                // and the size reaches the threshold. Example: 600,000,000 bytes against
                // 524,288,000 uses it; 100 MB does not. Without useByteRange the plain download is
                // used.
                if (!string.IsNullOrEmpty(byteRangeFileTypes.Find(x => string.Compare(ext, x, true) == 0)) && document.Size >= byteRangeThreshold) 
                {
                    isFullDownload = true;
                }
            }

            if (isFullDownload)
            {
                isSuccess = communcator.DownloadDocumentByteRange(documentEntry, currentContext);
            }
            else
            {
                isSuccess = communcator.DownloadDocument(documentEntry);
            }
            currentContext.unbind();

            
            return isSuccess;

        }

        /// <summary>
        /// Method to set Work Space Settings.
        /// </summary>
        /// <param name="workSpace">Workspace.</param>
        public void LoadWorkSpaceSettings(AbstractWorkspace workSpace)
        {
            workSpace.getCommunicator().LoadWorkSapceSettings(workSpace);
        }

        /// <summary>
        /// Method to set Work Space asset location.
        /// </summary>
        /// <param name="workspace">Workspace.</param>
        public WSBResponse SetAssetLocation(AbstractWorkspace workspace)
        {
            return workspace.getCommunicator().SetAssetLocation(workspace);
        }

        /// <summary>
        /// Method to set Workspace Settings DATA and SILENTLOGLeve.
        /// </summary>
        /// <param name="workSpace">Workspace.</param>
        public void LoadWorkspaceSettingsData(AbstractWorkspace workSpace)
        {
            workSpace.getCommunicator().LoadWorkspaceSettingsData(workSpace);
        }

        /// <summary>
        /// Method to download a document for viewing.
        /// </summary>
        /// <param name="documentEntry">DocumentEntry with source and Destination.</param>
        public bool DownloadFileForView(IBulkJobDocumentEntry documentEntry)
        {
            // Binds whatever context is current on this thread, not the download job's context as
            // DownloadFile does.
            Context ccContext = Context.currentContext;
            ccContext.bind();
            bool isSuccess = ((AbstractDocument)documentEntry.Document).Workspace.getCommunicator().DownloadDocumentForView(documentEntry);
            ccContext.unbind();

            return isSuccess;

        }

        /// <summary>
        /// Method to pull offline document Note from server.
        /// </summary>
        /// <param name="documentEntry">DocumentEntry with source and Destination.</param>
        public void DownloadDocumentNote(IBulkJobDocumentEntry documentEntry)
        {
            Context ccContext = ((DownloadJob)documentEntry.Parent.Parent).CurrentContext;
            ccContext.bind();
            AbstractDocument document = (AbstractDocument)documentEntry.Document;
            // The note is fetched only when the document reports one; otherwise the context is
            // bound and unbound with no server call.
            if (document.HasNote)
            {
                ICommunicator communcator = document.Workspace.getCommunicator();
                document.Note = communcator.GetDocumentNote(document.Workspace.getWorkSpaceID(), document.CurrentID);
            }
            ccContext.unbind();
        }


        /// <summary>
        /// Method to retrieve folder details from server.
        /// </summary>
        /// <param name="folderObject">Folder whose details are retrieved.</param>
        public Response GetFolderDetails(IFolder folderObject)
        {
            // The folder must be an AbstractFolder, since its workspace's communicator is reached
            // through a cast.
            return ((AbstractFolder)folderObject).Workspace.getCommunicator().GetFolderDetails(folderObject);
        }

    

        /// <summary>
        /// Method to retrieve next file for PDF conversion
        /// </summary>
        /// <returns>Next file to convert.</returns>
        public ContentRetrievalItem GetNextFileForPDFConversion(String fileTypesToProcess)
        {
            if (ArcCommunicator != null)
            {
                // Returns null without a communicator; otherwise asks for the next file of the
                // listed types to convert.
                return ArcCommunicator.GetNextFileForPDFConversion(fileTypesToProcess);
            }
            else
            {
                return null;
            }
        }

        public Boolean WriteConvertedPDFFileToServer(ContentWriterItem contentWriterItem)
        {
            // Short-circuit returns false without a communicator instead of throwing.
            return ArcCommunicator != null && ArcCommunicator.WriteConvertedPDFFileToServer(contentWriterItem);
        }

        public void SetUserProfileData(User user)
        {
            if (ArcCommunicator != null)
            {
                ArcCommunicator.SetUserProfileData(user);
            }
        }

        public BusinessGroup[] GetAllBusinessGroups()
        {
            return ArcCommunicator.GetAllBusinessGroups();
        }

        public CourierExchangeAccount ProcessCourierAccount(CourierExchangeAccount account)
        {
            return ArcCommunicator.ProcessCourierAccount(account);
        }

        /// <summary>
        /// GEt all Courier Accounts.
        /// </summary>
        /// <returns></returns>
        public CourierExchangeAccount[] GetCourierAccounts()
        {
            return ArcCommunicator.GetCourierAccounts();
        }

        /// <summary>
        /// Method to get all the policies for creating courier workspaces.
        /// </summary>
        /// <returns></returns>
        public CourierPolicy[] GetCourierPolicy()
        {
            return ArcCommunicator.GetCourierPolicy();
        }

        public string CreateWorkspaceReturnSingle(string templateId, string workspaceName, string hostName)
        {
            if (ArcCommunicator != null)
            {
                bool isTemplateAccessible = false;
                // Confirms the template id is still in the user's template list.
                // GetAllWorkspaceTemplates also persists that list and, offline, may throw when
                // none was saved.
                WorkspaceTemplate[] templates = this.GetAllWorkspaceTemplates(Context.currentContext.User);
                if (templates != null && templates.Length > 0)
                {
                    foreach (WorkspaceTemplate workspaceTemplate in templates)
                    {
                        if (workspaceTemplate.WorkspaceTemplateId == templateId)
                        {
                            isTemplateAccessible = true;
                            break;
                        }
                    }
                }
                if (isTemplateAccessible)
                {
                    // Returns the created workspace's URL, or null when the server returns an
                    // empty one. A template missing from the list throws CreateWorkspaceException
                    // with a localized message.
                    string workspaceUrl = ArcCommunicator.CreateWorkspace(templateId, workspaceName, hostName);
                    if (!String.IsNullOrEmpty(workspaceUrl))
                    {
                        return workspaceUrl;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    throw new CreateWorkspaceException(ILResources.GetString("Create_WS_Template_Deleted"));
                }
            }
            else { return null; }
        }

        public IWorkspace CreateWorkspace(string templateId, string workspaceName, string hostName)
        {
            if (ArcCommunicator != null)
            {

                bool isTemplateAccessible = false;
                WorkspaceTemplate[] templates = this.GetAllWorkspaceTemplates(Context.currentContext.User);
                if (templates != null && templates.Length > 0)
                {
                    foreach (WorkspaceTemplate workspaceTemplate in templates)
                    {
                        if (workspaceTemplate.WorkspaceTemplateId == templateId)
                        {
                            isTemplateAccessible = true;
                            break;
                        }
                    }
                }
                if (isTemplateAccessible)
                {
                    string workspaceUri = ArcCommunicator.CreateWorkspace(templateId, workspaceName, hostName);
                    if (!String.IsNullOrEmpty(workspaceUri))
                    {
                        // The user's workspace list is refreshed before the lookup so the new
                        // workspace can be found by the returned URI.
                        Context.currentContext.User.RefreshWorkspaceList();
                        return Context.currentContext.User.GetWorkspaceById(workspaceUri) as AbstractWorkspace;
                    }
                    else
                    {
                        return null;
                    }
                }
                else { throw new CreateWorkspaceException(ILResources.GetString("Create_WS_Template_Deleted")); }
            }
            else { return null; }
        }

        public IWorkspace CreateWorkspace(string templateId, string workspaceName, string hostName, string description, string cusipId)
        {
            IWorkspace newWorkspace = CreateWorkspace(templateId, workspaceName, hostName);
            if (newWorkspace != null)
            {
                // Only non-empty values are applied, matched ignoring case to the
                // WorkSpaceDescription and CUSIP properties. The data is sent back once either
                // value is non-empty, even if neither property exists.
                if (!string.IsNullOrEmpty(description) || !string.IsNullOrEmpty(cusipId))
                {
                    List<WorkspaceData> workspaceData = ((AbstractWorkspace)newWorkspace).GetWorkspaceData();
                    if (workspaceData != null && workspaceData.Count > 0)
                    {
                        foreach (WorkspaceData data in workspaceData)
                        {
                            if (!string.IsNullOrEmpty(description) && string.Compare(data.PropertyName, "WorkSpaceDescription", true) == 0)
                            {
                                data.PropertyValue = description;
                            }
                            if (!string.IsNullOrEmpty(cusipId) && string.Compare(data.PropertyName, "CUSIP", true) == 0)
                            {
                                data.PropertyValue = cusipId;
                            }
                        }
                    }
                    ( ((AbstractWorkspace)newWorkspace).getCommunicator()).UpdateWorkspaceData((AbstractWorkspace)newWorkspace);
                }
            }
            return newWorkspace;
        }

        public bool UpdateWorkspaceSettings(AbstractWorkspace workspace)
        {
            if (workspace != null)
            {
                // Returns false for a null workspace; otherwise returns the communicator's result.
                return workspace.getCommunicator().UpdateWorkspaceSettings(workspace);
            }
            else { return false; }
        }

        public WSBResponse UpdateWorkspaceData(AbstractWorkspace workspace)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            // A null workspace gives Failure with no error code. Application exceptions are
            // rethrown after logging; other exceptions give Failure with WS_Save_Error.
            try
            {
                if (workspace == null)
                {
                    return response;
                }
                workspace.getCommunicator().UpdateWorkspaceData(workspace);
                response.MainResponse = Response.Success;
            }
            catch (ILCBaseApplicationException exe)
            {
                ILCException.HandleException(exe);
                throw exe;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                response.ErrorCode = "WS_Save_Error";
            }
            return response;
        }

        public WSBResponse UpdateFooterImageData(FooterImageData[] fImageDatas, AbstractWorkspace workspace)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            // Same response pattern as UpdateWorkspaceData, for footer image data.
            try
            {
                if (workspace == null)
                {
                    return response;
                }
                workspace.getCommunicator().SynchronizeFooterImageData(fImageDatas, workspace);
                response.MainResponse = Response.Success;
            }
            catch (ILCBaseApplicationException exe)
            {
                ILCException.HandleException(exe);
                throw exe;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                response.ErrorCode = "WS_Save_Error";
            }
            return response;
        }

        public WSBResponse UpdateFooterTextData(FooterTextData[] fTextDatas, AbstractWorkspace workspace)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            // Same response pattern as UpdateWorkspaceData, for footer text data.
            try
            {
                if (workspace == null)
                {
                    return response;
                }
                workspace.getCommunicator().SynchronizeFooterTextData(fTextDatas, workspace);
                response.MainResponse = Response.Success;
            }
            catch (ILCBaseApplicationException exe)
            {
                ILCException.HandleException(exe);
                throw exe;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                response.ErrorCode = "WS_Save_Error";
            }
            return response;
        }

        public WSBResponse UpdateSplashData(SplashDataDetails splashDataDetails, AbstractWorkspace workspace)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            // Same response pattern as UpdateWorkspaceData, for splash data.
            try
            {
                if (workspace == null)
                {
                    return response;
                }
                workspace.getCommunicator().UpdateSplashData(splashDataDetails, workspace);
                response.MainResponse = Response.Success;
            }
            catch (ILCBaseApplicationException exe)
            {
                ILCException.HandleException(exe);
                throw exe;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                response.ErrorCode = "WS_Save_Error";
            }
            return response;
        }

        public WSBResponse UpdateWorkspaceSettingData(AbstractWorkspace workspace)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            // Same response pattern as UpdateWorkspaceData, for workspace settings data.
            try
            {
                if (workspace == null)
                {
                    return response;
                }

                workspace.getCommunicator().UpdateWorkspaceSettingsData(workspace);
                response.MainResponse = Response.Success;
            }
            catch (ILCBaseApplicationException exe)
            {
                ILCException.HandleException(exe);
                throw exe;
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
            ArcCommunicator.getTemplateDetails(tempalte);
        }

        public WorkspaceTemplate[] GetAllWorkspaceTemplates(User user)
        {
            WorkspaceTemplate[] workSpaceTemplates;
            ObjectRegistry registry = ObjectRegistry.getInstance();
            // Offline reads the saved template list and marks templates without a saved file; a
            // missing list throws code IL_2_002_001. Online fetches from the server and sorts by
            // TemplateName.
            if (user.NetWorkStatus == NetWorkStatus.Offline)
            {
                workSpaceTemplates = this.RetreiveWorkspaceTemplateList(user.Name);
                if (workSpaceTemplates != null)
                {
                    workSpaceTemplates = UpdateWorkspaceTemplateList(workSpaceTemplates, user.Name);
                }
                else
                {
                    WSBCommunicationException exception = new WSBCommunicationException("There is no saved template list.", null);
                    exception.ErrorCode = "IL_2_002_001";
                    throw exception;
                }
            }
            else
            {
                workSpaceTemplates = ArcCommunicator.GetAllWorkspaceTemplates();
                if (workSpaceTemplates != null)
                {
                    Array.Sort(workSpaceTemplates, delegate(WorkspaceTemplate t1, WorkspaceTemplate t2)
                    {
                        return t1.TemplateName.CompareTo(t2.TemplateName);
                    });
                }
            }
            if (workSpaceTemplates != null)
            {
                foreach (WorkspaceTemplate w in workSpaceTemplates)
                {
                    w.online();
                    w.register(registry.NextRegionId);
                }
                // The list is saved on both paths, so the offline branch has data after any
                // earlier online call.
                this.SaveWorkspaceTemplateList(workSpaceTemplates, user.Name);
            }
            return (WorkspaceTemplate[])workSpaceTemplates;
        }

        internal AbstractWorkingSet[] GetWorkingSets(User user)
        {
            AbstractWorkingSet[] workingSets;
            ObjectRegistry registry = ObjectRegistry.getInstance();
            // Mirrors GetAllWorkspaceTemplates for personal working sets, without sorting and
            // without touching the allWorkingSets cache.
            if (user.NetWorkStatus == NetWorkStatus.Offline)
            {
                workingSets = this.RetreiveWorkingSetList(user.Name);
                if (workingSets != null)
                {
                    workingSets = UpdateWorkingSetList(workingSets, user.Name);
                }
                else
                {
                    WSBCommunicationException exception = new WSBCommunicationException("There is no saved working set list.", null);
                    exception.ErrorCode = "IL_2_002_001";
                    throw exception;
                }
            }
            else
            {
                workingSets = ArcCommunicator.GetWorkingSets(user, WorkingSetType.PERSONAL);
            }
            if (workingSets != null)
            {
                foreach (AbstractWorkingSet w in workingSets)
                {
                    w.online();
                    w.register(registry.NextRegionId);
                }
                this.SaveWorkingSetList(workingSets, user.Name);
            }
            return (AbstractWorkingSet[])workingSets;
        }

        /// <summary>
        /// call to save the workingset objects/WorkingSet list on a local file
        /// </summary>
        private bool SaveWorkingSetList(AbstractWorkingSet[] workingSets, string userName)
        {
            string CLASS_METHOD = "SynchronizationManager.SaveWorkingSetList";
            ILCLogging.HandleLogging("Enter Method: " + CLASS_METHOD, LogMessageType.Normal, LogMessagePriority.High);

            try
            {
                // When auto-resume is off this returns true, unlike SaveWorkspaceList, which
                // returns false.
                if (CommonUtilities.IsAutoResumeSet())
                {
                    string workspaceListFileName = CommonUtilities.GetWorkingSetListFileName(userName);
                    PersistenceHelper.PersistenceHelper.persistWorkingSetList(workingSets, userName, "");
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " after saving workspace list.", LogMessageType.Normal, LogMessagePriority.High);
                    return true;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " with Exception.", LogMessageType.Normal, LogMessagePriority.High);
                return false;
            }
        }

        /// <summary>
        /// call to save the workspacetemplateobjects/WorkingSet list on a local file
        /// </summary>
        private bool SaveWorkspaceTemplateList( WorkspaceTemplate[] workspaceTemplates, string userName)
        {
            string CLASS_METHOD = "SynchronizationManager.SaveWorkspaceTemplateList";
            ILCLogging.HandleLogging("Enter Method: " + CLASS_METHOD, LogMessageType.Normal, LogMessagePriority.High);

            try
            {
                // Same pattern as SaveWorkingSetList, for templates.
                if (CommonUtilities.IsAutoResumeSet())
                {
                    string workspaceTemplateListFileName = CommonUtilities.GetWorkspaceTemplateListFileName(userName);
                    PersistenceHelper.PersistenceHelper.persistWorkspaceTemplateList(workspaceTemplates, userName, "");
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " after saving workspace templates.", LogMessageType.Normal, LogMessagePriority.High);
                    return true;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " with Exception.", LogMessageType.Normal, LogMessagePriority.High);
                return false;
            }
        }

        /// <summary>
        /// compare current workspaceSetting List with locally saved workingset list  and update the isAvailablOffline field for those removed from server
        /// </summary>
        private AbstractWorkingSet[] UpdateWorkingSetList(AbstractWorkingSet[] workingSets, string userName)
        {
            string CLASS_METHOD = "SynchronizationManager.UpdateWorkingSetList";
            ILCLogging.HandleLogging("Enter Method: " + CLASS_METHOD, LogMessageType.Normal, LogMessagePriority.High);

            try
            {
                // Marks working sets that lack a saved file as DisableForWork; returns the input
                // unchanged when auto-resume is off.
                if (!CommonUtilities.IsAutoResumeSet())
                {
                    return workingSets;
                }
                if (workingSets != null)
                {
                    foreach (AbstractWorkingSet ws in workingSets)
                    {
                        if (!PersistenceHelper.PersistenceHelper.isPersistedDataAvailable(CommonUtilities.GetWorkingSetFileName(ws.WorkingSetId, userName), userName, ""))
                            ws.DisableForWork = true;
                    }
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " after updating working set list.", LogMessageType.Normal, LogMessagePriority.High);
                }
                return workingSets;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " with Exception.", LogMessageType.Normal, LogMessagePriority.High);
                return workingSets;
            }
        }

        /// <summary>
        /// compare current WorkspaceTemplate List with locally saved WorkspaceTemplate list  and update the isAvailablOffline field for those removed from server
        /// </summary>
        private WorkspaceTemplate[] UpdateWorkspaceTemplateList(WorkspaceTemplate[] workspaceTemplates, string userName)
        {
            string CLASS_METHOD = "SynchronizationManager.UpdateWorkspaceTemplateList";
            ILCLogging.HandleLogging("Enter Method: " + CLASS_METHOD, LogMessageType.Normal, LogMessagePriority.High);

            try
            {
                // Same marking as UpdateWorkingSetList, keyed by template id.
                if (!CommonUtilities.IsAutoResumeSet())
                {
                    return workspaceTemplates;
                }
                if (workspaceTemplates != null)
                {
                    foreach (WorkspaceTemplate ws in workspaceTemplates)
                    {
                        if (!PersistenceHelper.PersistenceHelper.isPersistedDataAvailable(CommonUtilities.GetWorkspaceTemplateFileName(ws.WorkspaceTemplateId, userName), userName, ""))
                            ws.DisableForWork = true;
                    }
                    ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " after updating workspace template list.", LogMessageType.Normal, LogMessagePriority.High);
                }
                return workspaceTemplates;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                ILCLogging.HandleLogging("Exit Method: " + CLASS_METHOD + " with Exception.", LogMessageType.Normal, LogMessagePriority.High);
                return workspaceTemplates;
            }
        }

        public List<WorkspaceUserGroup> GetContentPermissionedGroups(AbstractWorkspace workspace, List<WorkspaceUserGroup> existingGroups)
        {
            List<WorkspaceUserGroup> groupsToAdd = new List<WorkspaceUserGroup>();
            try
            {
                List<AbstractFolder> foldersCreated = new List<AbstractFolder>();
                IBusinessObject[] workspaceContents = workspace.GetNewlyCreatedContentList();
                if (workspaceContents != null && workspaceContents.Length > 0)
                {
                    foreach (IBusinessObject content in workspaceContents)
                    {
                        // Collects each distinct parent folder of newly created documents that
                        // carry PENDING_WORKSPACE_DELETE and are not Moved. Only such folders are
                        // sent to the communicator.
                        if (content.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE) && !content.hasStatus(ChangeStatus.Moved) && content is AbstractDocument && ((AbstractDocument)content).Parent != null && (!foldersCreated.Contains((AbstractFolder)((AbstractDocument)content).Parent)))
                        {
                            foldersCreated.Add((AbstractFolder)((AbstractDocument)content).Parent);
                        }
                    }
                }
                if (foldersCreated != null && foldersCreated.Count > 0)
                {
                    // With no qualifying folders, or on any exception, the result is an empty list
                    // rather than null.
                    groupsToAdd = workspace.getCommunicator().GetPermissionedContentGroups(workspace, foldersCreated, existingGroups);
                }

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return groupsToAdd;
        }

        public void Dispose(bool disposing)
        {
            // Runs once: later calls return here. It disposes the cached working sets and
            // workspaces, then clears ObjectRegistry, which drops the registrations made by the
            // methods above.
            if (isDisposed == true)
            {
                return;
            }

            if (allWorkingSets != null)
            {
                foreach (AbstractWorkingSet item in allWorkingSets)
                {
                    item.Dispose();
                }
                allWorkingSets = null;
            }

            if (allWorkspaces != null)
            {
                foreach (AbstractWorkspace item in allWorkspaces)
                {
                    item.Dispose();
                }
                allWorkspaces = null;
            }
            ObjectRegistry.ClearRegistry();
            isDisposed = true;
        }

        public void Dispose()
        {
            // SuppressFinalize follows the standard dispose pattern, though the class declares no
            // finalizer.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void RefreshUserSession()
        {
            if (ArcCommunicator != null)
            {
                bool isIAMUser = false;
                // A non-empty connect SID marks an IAM session. It is refreshed first, and both
                // paths then call GetUserId, whose returned value is not used here.
                if (Context.currentContext != null && Context.currentContext.ClientSession != null && !string.IsNullOrEmpty(Context.currentContext.ClientSession.getConnectSid()))
                {
                    isIAMUser = true;
                }

                if (isIAMUser)
                {
                    ArcCommunicator.RefreshIAMSession();
                    ArcCommunicator.GetUserId();
                }
                else
                {                   
                    ArcCommunicator.GetUserId();
                }

            }
        }


        public bool UserLogout()
        {
            bool isSuccess = false;
            if (ArcCommunicator != null)
            {
                bool islogoutd = false;
                if (Context.currentContext != null && Context.currentContext.ClientSession != null)
                {
                    // IAM logout is used when the session has a connect SID or an IAM access
                    // token; otherwise the regular logout runs. Without a communicator the result
                    // is false.
                    if (!string.IsNullOrEmpty(Context.currentContext.ClientSession.getConnectSid()) || !string.IsNullOrEmpty(Context.currentContext.ClientSession.getIAMAccessToken()))
                    {
                        islogoutd = true;
                    }
                }

                if (islogoutd)
                {
                    isSuccess = ArcCommunicator.iamLogout();
                }
                else
                {
                    isSuccess = ArcCommunicator.logout();
                }
            }

            return isSuccess;
        }

        #region DealGroup

        public DealGroup GetDealGroup()
        {
            DealGroup dealGroup = null;
            ObjectRegistry registry = ObjectRegistry.getInstance();
            // Fetched only when online. A returned deal group is brought online and registered
            // under a fresh region id.
            if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                dealGroup = ArcCommunicator.GetDealGroup();
            }
            if (dealGroup != null)
            {
                dealGroup.online();
                dealGroup.register(registry.NextRegionId);
            }
            return dealGroup;
        }

        public CrmOrganization[] GetCrmOrganizations()
        {
            CrmOrganization[] crmOrganizations = null;
            IUser user = Context.currentContext.User;
            if (user.NetWorkStatus == NetWorkStatus.Online)
            {
                crmOrganizations = ArcCommunicator.GetCrmOrganizations();
            }
            if (crmOrganizations != null && crmOrganizations.Length > 0)
            {
                // Each organization gets the user's deal group as parent and is registered under
                // that group's workspace id, so the group must exist.
                foreach (CrmOrganization crmOrganization in crmOrganizations)
                {
                    IDealGroup dealGroup = user.GetDealGroup();
                    crmOrganization.Parent = dealGroup as DealGroup;
                    crmOrganization.online();
                    crmOrganization.register(dealGroup.Id.WorkspaceId);
                }
            }
            return crmOrganizations;
        }

        public CrmOrganization[] CreateCrmOrganizationsCache(List<string> crmOrganizationList)
        {
            CrmOrganization[] crmOrganizations = null;
            IUser user = Context.currentContext.User;
            if (user.NetWorkStatus == NetWorkStatus.Online)
            {
                crmOrganizations = ArcCommunicator.CreateCrmOrganizationsCache(crmOrganizationList);
            }
            // Same attaching and registration as GetCrmOrganizations, for the organizations
            // created in the cache.
            if (crmOrganizations != null && crmOrganizations.Length > 0)
            {
                foreach (CrmOrganization crmOrganization in crmOrganizations)
                {
                    IDealGroup dealGroup = user.GetDealGroup();
                    crmOrganization.Parent = dealGroup as DealGroup;
                    crmOrganization.online();
                    crmOrganization.register(dealGroup.Id.WorkspaceId);
                }
            }
            return crmOrganizations;
        }

        public CrmOrganization GetCrmOrganizationByID(string crmOrganizationId)
        {
            // Returns the first organization with a matching id, or null. It fetches the full list
            // from GetCrmOrganizations on each call.
            CrmOrganization organization = GetCrmOrganizations().FirstOrDefault(o => o.CrmOrganizationDetails.CrmOrganizationId == crmOrganizationId);
            if (organization != null && organization.CrmOrganizationDetails.CrmOrganizationId == crmOrganizationId)
            {
                return organization;
            }
            return null;
        }

        public Deal GetDeal(string dealId)
        {
            Deal deal = null;
            IUser user = Context.currentContext.User;
            if (user.NetWorkStatus == NetWorkStatus.Online)
            {
                deal = ArcCommunicator.GetDeal(dealId);
            }
            // The deal is parented to and registered under the user's deal group, which
            // GetTrancheDetails later reads through deal.Parent.
            if (deal != null)
            {
                IDealGroup dealGroup = user.GetDealGroup();
                deal.Parent = dealGroup as DealGroup;
                deal.online();
                deal.register(dealGroup.Id.WorkspaceId);
            }
            return deal;
        }

        public Deal[] GetDeals()
        {
            Deal[] deals = null;
            IUser user = Context.currentContext.User;
            if (user.NetWorkStatus == NetWorkStatus.Online)
            {
                deals = ArcCommunicator.GetDeals();
            }
            if (deals != null)
            {
                // Same parenting and registration as GetDeal, repeated for each returned deal.
                foreach (Deal deal in deals)
                {
                    IDealGroup dealGroup = user.GetDealGroup();
                    deal.Parent = dealGroup as DealGroup;
                    deal.online();
                    deal.register(dealGroup.Id.WorkspaceId);
                }
            }
            return deals;
        }
        public TrancheDetail[] GetTrancheDetails(Deal deal, bool includeInactive)
        {
            TrancheDetail[] trancheDetail = null;
            if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                trancheDetail = ArcCommunicator.GetTrancheDetails(deal, includeInactive);
            }
            if (trancheDetail != null)
            {
                foreach (TrancheDetail eachTrancheDetail in trancheDetail)
                {
                    // Registered under the deal's parent group id, so the deal must already have
                    // its parent set, as GetDeal and GetDeals do.
                    eachTrancheDetail.Parent = deal;
                    eachTrancheDetail.online();
                    eachTrancheDetail.register(deal.Parent.Id.WorkspaceId);
                }
            }
            return trancheDetail;
        }
        public TrancheAllocation GetTrancheAllocation(Deal deal, TrancheDetail tranche)
        {
            TrancheAllocation tAllocations = null;
            if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                tAllocations = ArcCommunicator.GetTrancheAllocation(deal, tranche);
            }
            if (tAllocations != null)
            {
                // Registers under tranche.Parent.Parent, the deal group, so the tranche must come
                // from GetTrancheDetails with its deal parented.
                tAllocations.Parent = tranche;
                tAllocations.online();
                tAllocations.register(tranche.Parent.Parent.Id.WorkspaceId);
            }
            return tAllocations;
        }


        /// <summary>
        /// Process the next notification message from the Final Allocation notification calls.  This
        /// method is called to update the view to take items out of the Notification Holder.
        /// </summary>
        /// <param name="args"></param>
        public void ProcessNextMessageFromSafeQueue(FinalAllocationNotificationEventArgs args)
        {
            // Unlocks the queue and dispatches at most one queued item. The args parameter is not
            // read; the handler gets the dequeued data.
            NotificationSafeQueue.IsLocked = false;

            NotificationEventData event_Notification;
            bool isDequeued = NotificationSafeQueue.Dequeue(out event_Notification);
            if (isDequeued)
            {
                ReloginSyncMngrEventHandler(new FinalAllocationNotificationEventArgs(event_Notification));
            }
        }

        //Relogin Timer
        private void SetReconnectTimer()
        {
            ReconnectTimer = new System.Timers.Timer(ReconnectIntervalSeconds * 1000);
            
            // This assignment replaces the constructor's interval, so the timer fires every
            // ReconnectExpireSeconds seconds. System.Timers.Timer repeats by default and raises
            // Elapsed on a thread-pool thread.
            ReconnectTimer.Interval = 1000 * ReconnectExpireSeconds;
            ReconnectTimer.Elapsed += new ElapsedEventHandler(ReconnectTimer_Elapsed);
            ReconnectTimerConfigured = true;

            // Start the timer
            ReconnectTimer.Enabled = true;
        }

        private void ReconnectTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // With no context bound, a pending reconnect asks the relogin handler, passing null,
            // to log in with the session id.
            if(ReconnectLightStreamer && Context.currentContext == null && ReloginSyncMngrEventHandler != null)
            { 
                   
                    //caller from Contextbinder  to login just with session id
                    ReloginSyncMngrEventHandler(null);
            }
            
            // Both checks run in the same tick. Once a context with a user is bound, the flag is
            // cleared and the user reconnects to the push server.
            if (ReconnectLightStreamer && Context.currentContext != null && Context.currentContext.User != null)
            {
                ReconnectLightStreamer = false;
                Context.currentContext.User.LightStreamerConnect();
            }
            

        }

        public string LSConnectSubscribe()
        {
            // The timer is set up on the first call, so failed connects below are retried by
            // ReconnectTimer_Elapsed.
            if(!ReconnectTimerConfigured)
                    SetReconnectTimer();

            ILCLogging.LogEnter();
            string errMsg = null;
            // Returns null on success and "not connected" on failure; a failure also sets
            // ReconnectLightStreamer so the timer retries.
            if (ConnectWithPushServer())
            {
                SubscribeToLSNotifications();
                ReconnectLightStreamer = false;
            }
            else
            {
                ReconnectLightStreamer = true;
                errMsg = "not connected";
            }
            ILCLogging.LogExit();
            return errMsg;
        }

        /// <summary>
        /// Connects to the push server and subscribes to the user's notification events.
        /// </summary>
        /// <returns>Connection end status.</returns>
        public Boolean ConnectWithPushServer()
        {
            ILCLogging.LogEnter();

            string pushServerUrl = BusinessConfiguration.GetConfigurationValue("PushServerUrl");
            string userId = Context.currentContext.User.getUserID();
            string globalSessionId = Context.currentContext.ClientSession.getGlobalSessionID();
            WProxy proxySettings = Context.currentContext.Proxy;

            // Returns false before touching any connection when the push URL, user id or global
            // session id is empty.
            if (string.IsNullOrEmpty(pushServerUrl) || string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(globalSessionId))
            {
                ILCLogging.LogDebug(string.Format( "one of strings is emtpy: pushServerUrl='{0}'; userId='{1}'; GlobalSessionId='{2}'", pushServerUrl, userId, globalSessionId));
                ILCLogging.LogExit(false);
                return false;
            }
            Boolean subscribeStatus = false;
            try
            {
                // Any previous subscription is dropped first, so repeated connects do not stack
                // subscriptions.
                DisconnectPushServer();
                // Setting WebRequest.DefaultWebProxy changes the default proxy for every
                // WebRequest in the process, not only the Lightstreamer client.
                if (proxySettings != null && proxySettings.CurrentProxy != null)
                    WebRequest.DefaultWebProxy = proxySettings.CurrentProxy;

                ConnectionInfo cInfo = new ConnectionInfo();
                cInfo.PushServerUrl = pushServerUrl;
                cInfo.Adapter = "IL";
                cInfo.Polling = true;
                // The global session id, not the user id, is sent as the connection user.
                cInfo.User = globalSessionId;
                _lsClient = new LSClient();

                NotificationConnectionListener notificationConnectionListener = new NotificationConnectionListener();
                notificationConnectionListener.StatusUpdate += NotificationConnectionListener_StatusUpdate;
                _lsClient.OpenConnection(cInfo, notificationConnectionListener);
                
                // Waits two seconds after opening the connection before subscribing.
                Thread.Sleep(2000);

                string ping_events = BusinessConfiguration.GetConfigurationValue("LightStreamer_Events");
                // Item name is the user id, an underscore, then the configured events value; for
                // user u1 and value E the item is "u1_E".
                String item = userId + "_"+ ping_events;
                
                ExtendedTableInfo tInfo = new ExtendedTableInfo(new string[] { item }, "DISTINCT", new string[] { " message" }, false);
                tInfo.DataAdapter = "IL_DEFAULT";
                _tableRefs = _lsClient.SubscribeItems(tInfo, new NotificationTableListener());
                // Success requires at least one table key back. The keys are copied to
                // _allTableRefs, which DisconnectPushServer uses to unsubscribe.
                if (_tableRefs != null && _tableRefs.Length > 0)
                {
                    ArrayList list = new ArrayList(_tableRefs.ToList());

                    _allTableRefs = new SubscribedTableKey[list.Count];

                    for (int i = 0; i < list.Count; i++)
                        _allTableRefs[i] = (SubscribedTableKey)list[i];

                    subscribeStatus = true;
                }

            }
            catch (Exception exe)
            {
                //Usually this comes from multiple connect calls -- not really an issue
                ILCLogging.LogError(exe);
            }

            ILCLogging.LogExit(subscribeStatus);
            return subscribeStatus;

        }

        private void NotificationConnectionListener_StatusUpdate(object sender, LightStreamerDisconnectedEventArgs e)
        {
            // Only an exact "DISCONNECTED" message flags a reconnect; other status messages are
            // ignored.
            if (e.Message == "DISCONNECTED")
            {
                ReconnectLightStreamer = true;
            } 
        }

        private LSClient _lsClient;
        private SubscribedTableKey[] _tableRefs;
        private SubscribedTableKey[] _allTableRefs;

        public void DisconnectPushServer()
        {
            ILCLogging.LogEnter();
            try
            {
                // Unsubscribes, waits three seconds, then closes the connection and drops the
                // client. Nothing happens unless both the client and stored table keys exist.
                if ((_lsClient != null) && (_allTableRefs != null) && (_allTableRefs.Length > 0))
                {
                    _lsClient.UnsubscribeTables(_allTableRefs);
                    Thread.Sleep(3000);
                    _lsClient.CloseConnection();
                    _lsClient = null;
                }
            }
            catch (Exception e)
            {
                ILCLogging.LogError(e);
            }
            ILCLogging.LogExit();
        }

        public void SubscribeToLSNotifications()
        {
            ILCLogging.LogEnter();
            if (!_isNotificationEventsSubscribed)
            {
                // The flag is set before the handler is attached, so later calls on any instance
                // skip attaching it again.
                _isNotificationEventsSubscribed = true;
                FinalAllocationNotificationEvent += Instance_FinalAllocationNotificationEvent;
                
            }
            ILCLogging.LogExit();
        }

        private void Test_Instance_FinalAllocationNotificationEvent(string env)
        {
            FinalAllocationNotificationEventArgs args;
            // Builds one of two fixed sample argument sets, chosen by a case-insensitive match on
            // env, with TransferStatusId from the current ticks. It routes them through the
            // handler used for real notifications.
            if (env.Equals("QC4", StringComparison.OrdinalIgnoreCase))
            {
                 args = new FinalAllocationNotificationEventArgs()
                {
                    DealGroupId = "10057",
                    DealId = "281057",
                    MessageType = "TEST_LS_NOTIFICATION",
                    SenderFirstName = "Alex_" + env,
                    SenderLastName = "Sample_" + DateTime.Now.ToString("yyyy-dd-MM"),
                    TransferStatusId = DateTime.Now.Ticks.ToString(),
                    Version = "0"
                };
            }
            else
            {
                args = new FinalAllocationNotificationEventArgs()
                {
                    DealGroupId = "3213",
                    DealId = "77213",
                    MessageType = "TEST_LS_NOTIFICATION",
                    SenderFirstName = "Alex" ,
                    SenderLastName = "Sample",
                    TransferStatusId = DateTime.Now.Ticks.ToString(),
                    Version = "0"
                };
            }
            Instance_FinalAllocationNotificationEvent(args);
        }
        
        private static void Instance_FinalAllocationNotificationEvent(FinalAllocationNotificationEventArgs args)
        {
            ILCLogging.LogEnter(args);
            // Notifications without a deal id are ignored.
            if (args == null || string.IsNullOrEmpty(args.DealId))
            {
                ILCLogging.LogExit("Instance_FinalAllocationNotificationEvent args==null, exiting.");
                return;
            }
            //Enqueue the notification message into a Holder in case it needs to be relogged in order to process it.
            if(NotificationSafeQueue == null)
                NotificationSafeQueue = new SafeQueue<NotificationEventData>();

            // Every valid notification is queued first, so it is kept even when no handler is
            // attached or the queue is locked.
            NotificationSafeQueue.Enqueue(args.GetNotificationEventData);

          
                // Dispatches one queued item at once when a handler is attached and the queue is
                // unlocked. Otherwise items wait for ProcessNextMessageFromSafeQueue.
                if (ReloginSyncMngrEventHandler != null && !NotificationSafeQueue.IsLocked)
        {
            NotificationEventData event_Notification;
                bool isDequeued = NotificationSafeQueue.Dequeue(out event_Notification);
                ReloginSyncMngrEventHandler(new FinalAllocationNotificationEventArgs(event_Notification));
            }
            ILCLogging.LogExit();
        }
        /// <summary>
        /// A simple logging routine that is a complete compile out in release code.  Allows for
        /// debugging / profiling of release code with out having performance issues or the need
        /// to rebuild the code to release performance.
        /// </summary>
        /// <param name="message">The message to be outputted to the console.</param>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void WriteToConsole(string message, int severity)
        {
        }

        /// <summary>
        /// A simple logging routine that is a complete compile out in release code.  Allows for
        /// debugging / profiling of release code with out having performance issues or the need
        /// to rebuild the code to release performance.  By default will use the calling point to
        /// document the step information.
        /// </summary>
        /// <param name="message">The message to write to the console output.</param>
        /// <param name="frame">The frame where the method should walk.</param>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void WriteToConsole(string message, int severity, int frame)
        {
            // The DEBUG-only attribute removes calls from other builds. Severity chooses a color:
            // up to 1 gray, 10 white, 20 yellow, 30 magenta, 40 green, higher red; severity 15
            // prints yellow. Each line is numbered by _step, and the original color is restored
            // afterwards.
            string output = String.Format("{0}. {1}: {2}", _step++, ClassMethod(frame), message);
            ConsoleColor originalColor = Console.ForegroundColor;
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
            Console.WriteLine(output);
            Console.ForegroundColor = originalColor;
        }

        /// <summary>
        /// Running step number shared by all WriteToConsole output and incremented once per line.
        /// </summary>
        private static int _step = 0;

        /// <summary>
        /// Default Class/Method retrieval.
        /// </summary>
        /// <returns>Standard Class/Method syntax.</returns>
        public static string ClassMethod()
        {
            // Frame 2 skips this method and the overload it calls, which names this method's
            // caller.
            return ClassMethod(2, false);
        }

        /// <summary>
        /// Walk the specified stack frame to gather the class and method name.
        /// </summary>
        /// <param name="frame">Specify the stack frame to walk.</param>
        /// <returns>Standard formatted Class.Method Syntax.</returns>
        public static string ClassMethod(int frame)
        {
            return ClassMethod(frame, false);
        }

        /// <summary>
        /// Get the pretty formatted Class.Method information including optionally the 
        /// parameter names themselves.
        /// </summary>
        /// <param name="frame">Specify the stack frame to walk for the information to build.</param>
        /// <param name="useParamNames">Indicate whether to also show the parameter names.</param>
        /// <returns></returns>
        public static string ClassMethod(int frame, bool useParamNames)
        {
            // Handle the default condition.
            if (frame < 0)
            {
                // Negative frames fall back to 2. Frame 0 is this method, so when called through
                // ClassMethod(), frame 2 is that method's caller.
                frame = 2;
            }
            var method = new System.Diagnostics.StackTrace().GetFrame(frame).GetMethod();
            string result = string.Format("{0}.{1}",
                method.ReflectedType.FullName,
                method.Name);
            // Adds each parameter name after a bar, for example "Ns.Type.Method|a|b" for a method
            // taking a and b.
            if (useParamNames)
            {
                System.Reflection.ParameterInfo[] pars = method.GetParameters();
                foreach (System.Reflection.ParameterInfo par in pars)
                {
                    result += string.Format("|{0}", par.Name);
                }
            }
            return result;
        }

        #endregion

        public CrmContact[] GetCrmContacts(CrmOrganization crmOrganization)
        {
            CrmContact[] crmContacts = null;
            if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                crmContacts = ArcCommunicator.GetCrmContacts(crmOrganization);
            }
            if (crmContacts != null)
            {
                // Each contact is parented to the organization and registered under the
                // organization's parent group, so the organization must come from
                // GetCrmOrganizations.
                foreach (CrmContact crmContact in crmContacts)
                {
                    crmContact.Parent = crmOrganization;
                    crmContact.online();
                    crmContact.register(crmOrganization.Parent.Id.WorkspaceId);
                }
            }
            return crmContacts;
        }


        public DMSWorkingGroupMember[] GetWorkingGroupMembers(Deal deal)
        {
            DMSWorkingGroupMember[] workingGroupMembers = null;
            if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                // Fetched only when online; returned members are neither parented nor registered.
                workingGroupMembers = ArcCommunicator.GetWorkingGroupMembers(deal);
            }           
            return workingGroupMembers;
        }


        public DMSInvestorContact[] GetInvestorContacts(TrancheAllocation trancheAllocation, string investorName)
        {
            DMSInvestorContact[] investorContacts = null;
            if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                // Fetched only when online; returned contacts are neither parented nor registered.
                investorContacts = ArcCommunicator.GetInvestorContacts(trancheAllocation, investorName);
            }
            return investorContacts;
        }
        #region Ping url

        public bool PingURL(string urlToPing, WebProxy webProxy)
        {
            bool isSuccess = false;

            // Returns false without a communicator; otherwise returns the communicator's ping
            // result.
            if (ArcCommunicator != null)
            {
                isSuccess = ArcCommunicator.PingURL(urlToPing, webProxy);
            }

            return isSuccess;
        }

        #endregion
        #region Download document

        public bool ReportDownloadDomainPingFailure() 
        {
            bool isSuccess = false;

            // Returns false when no communicator is set.
            if (ArcCommunicator != null)
            {
                isSuccess = ArcCommunicator.ReportDownloadDomainPingFailure();
            }

            return isSuccess;
        }

        #endregion

        public string RetrieveSSOPartnerIdpId(String emailAddress)
        {
            string SSOPartnerIdpId = string.Empty;

            // Returns an empty string when no communicator is set.
            if (ArcCommunicator != null)
            {
                SSOPartnerIdpId = ArcCommunicator.RetrieveSSOPartnerIdpId(emailAddress);
            }

            return SSOPartnerIdpId;
        }

        public bool IAMLoginPreCheck(String emailAddress)
        {
            bool hasSSOAccess = false;

            // Returns false when no communicator is set.
            if (ArcCommunicator != null)
            {
                hasSSOAccess = ArcCommunicator.IAMLoginPreCheck(emailAddress);
            }

            return hasSSOAccess;
        }

        /// <summary>
        /// Calls Orion/Hestia API to perform external app logout for IAM users.
        /// </summary>
        /// <param name="accessToken"></param>
        public bool IAMExternalAppLogout(String accessToken)
        {
            bool isLogoutSuccess = false;

            if (ArcCommunicator != null)
            {
                // An empty string is passed as the communicator's second argument.
                isLogoutSuccess = ArcCommunicator.IAMExternalAppLogout(accessToken, string.Empty);
            }

            return isLogoutSuccess;

        }

        /// <summary>
        /// Calls Orion/Hestia API to get external app access token/refresh token for IAM users.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        public Tuple<string, string> IAMExternalAppAuthentication(String clientId, String clientSecret)
        {
            Tuple<string, string> tokenTuple = null;
            // Returns null when no communicator is set.
            if (ArcCommunicator != null)
            {
                tokenTuple = ArcCommunicator.IAMExternalAppAuthentication(clientId, clientSecret);
            }

            return tokenTuple;
        }

        /// <summary>
        /// Calls Orion/Hestia token API to get access token and refresh token for IAM users.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="deviceToken"></param>
        public Tuple<string, string, List<List<Tuple<string, string>>>> DoIAMAuthentication(String username, String password, String deviceToken)
        {
            Tuple<string, string, List<List<Tuple<string, string>>>> iamLoginTokenTuple = null;

            // Returns null when no communicator is set; otherwise returns the communicator's token
            // tuple.
            if (ArcCommunicator != null)
            {
                iamLoginTokenTuple = ArcCommunicator.DoIAMAuthentication(username, password, deviceToken);
            }

            return iamLoginTokenTuple;
        }

        /// <summary>
        /// Calls IAM MFA Challenge API.
        /// </summary>
        /// <param name="mfaIdentifier"></param>
        /// <param name="jwt"></param>
        public Tuple<string, List<Tuple<string, string>>> DoIAM_MFAChallenge(String mfaIdentifier, String jwt)
        {
            Tuple<string, List<Tuple<string, string>>> iamMFATokenTuple = null;

            // Returns null when no communicator is set.
            if (ArcCommunicator != null)
            {
                iamMFATokenTuple = ArcCommunicator.DoIAM_MFAChallenge(mfaIdentifier, jwt);
            }

            return iamMFATokenTuple;
        }

        /// <summary>
        /// Calls IAM MFA Challenge Verification API.
        /// </summary>
        /// <param name="mfaIdentifier"></param>
        /// <param name="verificationCode"></param>
        /// <param name="jwt"></param>
        public Tuple<string,string> DoIAM_MFAChallengeVerify(String mfaIdentifier, String verificationCode, String jwt)
        {
            Tuple<string, string> iamMFATokenTuple = null;

            // Returns null when no communicator is set.
            if (ArcCommunicator != null)
            {
                iamMFATokenTuple = ArcCommunicator.DoIAM_MFAChallengeVerify(mfaIdentifier, verificationCode, jwt);
            }

            return iamMFATokenTuple;
        }

        /// <summary>
        /// Calls Orion/Hestia API to get IdP user name response
        /// </summary>
        /// <param name="providerId"></param>
        /// <param name="ilAuthCookie"></param>
        /// <returns></returns>
        public Tuple<string, string> DoIAMProviderCallback(string providerId, string ilAuthCookie)
        {
            Tuple<string, string> responseParam = null;
            // Returns null when no communicator is set.
            if (ArcCommunicator != null)
            {
                responseParam = ArcCommunicator.DoIAMProviderCallback(providerId, ilAuthCookie);
            }

            return responseParam;
        }

        /// <summary>
        /// Calls fedProcssor service to get the login URL for IAM users.
        /// </summary>
        /// <param name="emailAddress"></param>
        public string DoInitialIAMAuthentication(String emailAddress)
        {
            string loginURL = string.Empty;

            // Returns an empty string when no communicator is set.
            if (ArcCommunicator != null)
            {
                loginURL = ArcCommunicator.DoInitialIAMAuthentication(emailAddress);
            }

            return loginURL;
        }

        /// <summary>
        /// Calls Orion/Hestia token API to get access token and refresh token for IAM users.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        public Tuple<string, string> DoIAMAuthentication(String clientId, String clientSecret)
        {
            Tuple<string, string> iamLoginTokenTuple = null;

            // The two-argument overload, told apart from the three-argument user login only by
            // parameter count; returns null without a communicator.
            if (ArcCommunicator != null)
            {
                iamLoginTokenTuple = ArcCommunicator.DoIAMAuthentication(clientId, clientSecret);
            }

            return iamLoginTokenTuple;
        }

        /// <summary>
        /// Calls Orion/Hestia token API to Refresh Access Token API to get Access Token and Refresh Token for IAM users using existing Refresh Token.
        /// </summary>
        public Tuple<string, string> RefreshIAMAccessToken()
        {
            Tuple<string, string> iamLoginTokenTuple = null;

            // Returns null when no communicator is set.
            if (ArcCommunicator != null)
            {
                iamLoginTokenTuple = ArcCommunicator.RefreshIAMAccessToken();
            }

            return iamLoginTokenTuple;
        }

        /// <summary>
        /// Check if new IAM Auth service is available or not
        /// </summary>
        /// <returns></returns>
        public bool IsNewIAMAuthServiceAvailable()
        {
            bool isNewIAMAuthService = false;

            // Returns false when no communicator is set.
            if (ArcCommunicator != null)
            {
                isNewIAMAuthService = ArcCommunicator.IsNewIAMAuthServiceAvailable();
            }

            return isNewIAMAuthService;
        }

        public string GetBatchId(string workspaceId, IList<IBusinessObject> selectedObjects)
        {
            string batchId = string.Empty;
            // Returns an empty string when no communicator is set.
            if (ArcCommunicator != null)
            {
                batchId = ArcCommunicator.GetBatchId(workspaceId, selectedObjects);
            }
            return batchId;
        }

        public bool GetSystemSettings()
        {
            // Queries the "SYSTEM" setting; returns false without a communicator.
            return ArcCommunicator != null && ArcCommunicator.GetSystemSetting("SYSTEM");
        }
        public Deal GetDealFromId(string dealId)
        {
            Deal deal = null;

            IUser user = Context.currentContext.User;
            // Same parenting and registration as GetDeal, using the id-based lookup.
            if (user.NetWorkStatus == NetWorkStatus.Online)
            {
                deal = ArcCommunicator.GetDealFromId(dealId);
            }

            if (deal != null)
            {
                IDealGroup dealGroup = user.GetDealGroup();
                deal.Parent = dealGroup as DealGroup;
                deal.online();
                deal.register(dealGroup.Id.WorkspaceId);
            }

            return deal;
        }


        #region Sync job admin APIS



        /// <summary>
        /// Method to retrieve List of Sync Jobs for an Admin.
        /// </summary>
        /// <returns>List of Sync Jobs.</returns>
        internal ISyncJob[] GetSyncJobs()
        {

            ILCLogging.HandleLogging("Enter Method SynchronizationManager.GetSyncJobs:", LogMessageType.Normal, LogMessagePriority.Medium);
            // Same filtering and progress refresh as GetSyncJobList. On failure it returns
            // whatever jobs were collected before the exception instead of null.
            List<SyncJob> syncJobList = new List<SyncJob>();
            try
            {

                foreach (KeyValuePair<long, SyncJob> item in syncJobMap)
                {
                    if (!item.Value.hasStatus(SyncJobStatus.Removed))
                    {
                        SyncJob syncJob = item.Value;
                        if (syncJob != null)
                        {
                            syncJob.UpdateProgress();
                            syncJob.UpdateSize = syncJob.getUpdateSize();
                            syncJobList.Add(syncJob);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ILCLogging.HandleLogging("Exception raised in SynchronizationManager.GetSyncJobs", LogMessageType.Normal, LogMessagePriority.Medium);
                ILCException.HandleException(ex);
            }
            finally
            {
                ILCLogging.HandleLogging("Exiting Method GetSyncJobs ", LogMessageType.Normal, LogMessagePriority.Medium);
            }
            return syncJobList.ToArray();

        }

        /// <summary>
        /// Method to freeze exchange.
        /// </summary>
        /// <param name="workspaceId"></param>
        /// <returns></returns>
        public bool FreezeExchange(string workspaceId)
        {
            bool isSuccess = false;
            if (ArcCommunicator != null)
            {
                try
                {
                    // Success requires a Complete command status. The workspace's settings are
                    // then reloaded from the user's list so the freeze shows locally; any
                    // exception gives false without logging.
                    ServerReport resp = ArcCommunicator.FreezUnFreezIndex(workspaceId, FREEZEUNFREEZEINDEX.FREEZE);
                    if (resp.CommandStatus == SyncCommandStatus.Complete)
                    {
                        AbstractWorkspace workspace = Context.currentContext.User.GetWorkspaceById(workspaceId) as AbstractWorkspace;
                        this.LoadWorkSpaceSettings(workspace);
                        isSuccess = true;
                    }
                }
                catch (Exception)
                {

                } 
            }
            return isSuccess;
        }

        public void SetConnectionLimit(int limit)
        {
            try
            {
                // Non-positive limits and a missing communicator are ignored.
                if (ArcCommunicator != null && limit > 0)
                {
                    ArcCommunicator.SetConnectionLimit(limit);
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        public bool DownloadSingleDocument(IDownloadDocumentResponse downloadDocumentResponse, string folderPath, Context context)
        {
            bool isSuccess = false;
            if (downloadDocumentResponse != null && ArcCommunicator != null)
            {
                bool blUseByteRangeDownload = false;
                // The UseByteRangeDownload setting is read on first call and cached, so later
                // edits need a restart. The extension list and threshold are shared with
                // DownloadFile, so whichever method runs first loads them.
                if (configUseByteRange == null)
                {
                    bool useByteRange = false;
                    string byteRangeDownload = ConfigurationManager.AppSettings["UseByteRangeDownload"];
                    if (!string.IsNullOrEmpty(byteRangeDownload))
                    {
                        Boolean.TryParse(byteRangeDownload, out useByteRange);
                    }
                    configUseByteRange = useByteRange;
                }
                if (Convert.ToBoolean(configUseByteRange))
                {
                    if (byteRangeFileTypes == null)
                    {
                        byteRangeFileTypes = new List<string>();
                        string byteRangeIncludeTypes = BusinessConfiguration.GetConfigurationValue("ByteRangeSupportedFileTypes");
                        if (!string.IsNullOrEmpty(byteRangeIncludeTypes))
                        {
                            string[] fileExtensions = byteRangeIncludeTypes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            if (fileExtensions != null && fileExtensions.Length > 0)
                            {
                                byteRangeFileTypes.AddRange(fileExtensions);
                            }
                        }
                    }
                    if (byteRangeThreshold == 0)
                    {
                        string byteRangeThresholdString = BusinessConfiguration.GetConfigurationValue("ByteRangeThreshold");
                        if (!string.IsNullOrEmpty(byteRangeThresholdString))
                        {
                            Int64.TryParse(byteRangeThresholdString, out byteRangeThreshold);
                        }
                        if (byteRangeThreshold <= 0)
                        {
                            byteRangeThreshold = 524288000; //500MB
                        }
                    }

                    #region Retrieve File Size
                    string ext = Lanvivio.Common.Utilities.LongPaths.Path.GetExtension(downloadDocumentResponse.DocumentName);
                    // Same rule as DownloadFile, except the extension comes from the document name
                    // and the size from the download response.
                    if (!string.IsNullOrEmpty(byteRangeFileTypes.Find(x => string.Compare(ext, x, true) == 0)) && downloadDocumentResponse.DocumentSize >= byteRangeThreshold)
                    {
                        blUseByteRangeDownload = true;
                    }
                    #endregion
                }
                if (blUseByteRangeDownload)
                {
                    isSuccess = ArcCommunicator.DownloadSingleDocumentByteRange(downloadDocumentResponse, folderPath, context);
                }
                else
                {
                    isSuccess = ArcCommunicator.DownloadSingleDocument(downloadDocumentResponse, folderPath, context);
                }
            }
            return isSuccess;
        }

        #endregion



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
            // Returns null when offline without calling the server.
            if (user.NetWorkStatus == NetWorkStatus.Offline)
            {
                return null;
            }
            else
            {



                workspacesarray = this.LoginCommunicator.searchWorkspaces(user, p_workspaceName, p_description, p_hostName, p_industryCode, p_phase, p_viewType);
                if (p_ExactMatchWithWSName)
                {
                    if (workspacesarray != null)
                    {
                        foreach (AbstractWorkspace item in workspacesarray)
                        {
                            // Exact mode compares names ignoring case and keeps the first match.
                            // Only that match is registered, and it is returned as a one-element
                            // array, or null when nothing matches.
                            if (item.ILname.ToLower().Equals(p_workspaceName.ToLower()))
                            {
                                searchedWS = item;
                                searchedWS.online();
                                searchedWS.register(reg.NextRegionId);
                                break;
                            }
                        }
                    }
                    if (searchedWS != null)
                    {
                        return new AbstractWorkspace[] { searchedWS };
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // Non-exact mode brings every result online and registers it.
                    if (workspacesarray != null)
                    {
                        foreach (AbstractWorkspace item in workspacesarray)
                        {
                            item.online();
                            item.register(reg.NextRegionId);
                        }
                    }
                    return workspacesarray;
                }
            }
        }

        public Country[] GetAllSupportedCountries()
        {
            return this.LoginCommunicator.GetAllSupportedCountries();
        }

        public ChallengeQuestion[] GetAllSupportedChallengeQuestions()
        {
            return this.LoginCommunicator.GetAllSupportedChallengeQuestions();
        }

        public UserProfileData GetMyUserProfileData()
        {
            return this.LoginCommunicator.GetMyUserProfileData();
        }

        public AbstractWorkspace[] GetILCWorkspaces(IUser user, IWorkspace workspaceToInclude)
        {
            List<AbstractWorkspace> searchedWorkspaces = new List<AbstractWorkspace>();
            // The included workspace, when given, is placed first in the result.
            if (workspaceToInclude != null)
            {
                searchedWorkspaces.Add(workspaceToInclude as AbstractWorkspace);
            }
            Dictionary<String, AbstractWorkspace> myExchanges = new Dictionary<string, AbstractWorkspace>();
            ObjectRegistry reg = ObjectRegistry.getInstance();
            AbstractWorkspace[] workspacesarray = null;
            AbstractWorkspace[] workspacesarraylist = LoginCommunicator.searchWorkspaces(user, Common.ILResources.ILResources.GetString("WS_MyExchange_Prefix"), "", "", "", "", "");
            if (workspacesarraylist != null && workspacesarraylist.Length > 0)
            {
                foreach (AbstractWorkspace ws in workspacesarraylist)
                {
                    // Keeps Arc workspaces whose name starts with the prefix, has an '@' after
                    // position 0, and is not the included workspace.
                    if ((ws.ArcEnabled) &&
                        ws.getName().StartsWith(Common.ILResources.ILResources.GetString("WS_MyExchange_Prefix")) &&
                        ws.getName().IndexOf('@') > 0 &&
                        (workspaceToInclude == null || ws.getWorkSpaceID() != workspaceToInclude.getWorkSpaceID()))
                    {
                        // The prefix is swapped for the replacement prefix, and the rest of the
                        // name, trimmed, becomes the lookup key. Dictionary.Add throws
                        // ArgumentException when two workspaces produce the same key.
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
                    // Session-expiry and multi-factor exceptions propagate; any other failure is
                    // logged and the names keep their lookup keys.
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
                            // The key inside the name is replaced by the name the server returned.
                            // Example: key K mapped to N turns "R K" into "R N".
                            ilcWs.ILname = ilcWs.ILname.Replace(userNameEmailId, userLoginIdsAndUserNames[userNameEmailId]);
                        }
                    }
                }
            }

            workspacesarray = searchedWorkspaces.ToArray();

            return workspacesarray;
        }
      }

}
