/*
 * Base class for synchronization jobs that run against a workspace or a deal group. It holds each
 * job's settings and state, gives every job a process-wide sequence number, and exposes the job to
 * remote callers. Clients reach a job through action objects: addHandlers maps each action type to
 * a private handler, which unpacks the action and calls a method here or an abstract one that a
 * subclass supplies. createProxy copies part of the state into a SyncJobProxy snapshot for the
 * client side. Removal and queue removal go to the shared SynchronizationManager, keyed by
 * syncJobId, so changing SyncJobId changes which entry those calls target.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Security.Permissions;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Ilc = Lanvivio.Common;
using Lanvivio.Platform;
using Lanvivio.Common.Protocol.Remoting.Proxy;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable()]
    public abstract class AbstractSyncJob : AbstractBusinessObject, Ilc.BusinessObject.Interface.ISyncJob
    {
        /// <summary>
        /// Only the workspace constructor sets this, so it stays null for deal-group jobs; clone
        /// copies from it, which means cloning needs a job built from a workspace.
        /// </summary>
        protected AbstractWorkspace wsForBaseline = null;
        /// <summary>
        /// Only the deal-group constructor sets this, and this class never reads it after
        /// construction.
        /// </summary>
        protected DealGroup dealGroupForBaseline = null;

        /// <summary>
        /// Because this field is NonSerialized, a deserialized job has a null context until
        /// SetContext supplies one.
        /// </summary>
        [NonSerialized()]
        protected Context context = null;

        /// <summary>
        /// Shared by every job in the process and pre-incremented in both constructors, so the
        /// first job gets id 1, the next gets 2, and so on. It is public and never reset here.
        /// </summary>
        public static long syncJobCounter = 0;

        private bool isPDFConversionAvailable = false;

        public Context SyncJobContext
        {
            get
            {
                return context;
            }
        }
        protected long syncJobId = 0;
        protected bool hasPermissionedItems = false;
        protected DateTime lastUpdateDate;
        protected string displayName = null;
        protected long updateSize = 0;
        protected int progress = 0;
        protected string workspaceID = null;

        protected string workspaceName = null;
        protected bool arcEnabled = false;        
        private bool isSecuredWorkspace = false;
        private bool isWorkspaceFreezed = false;

        private bool isDRMEnabled = false;
        private bool convertOfficeDocsToPDF = false;
        private bool convertImagesToPDF = false;
        private List<Ilc.Permissions> permissions;
        private KeyValuePair<string, string> selectedWorkspaceGroup;
        private DateTime startDateTime;
        private DateTime endDateTime;
        /// <summary>
        /// Holds exactly one SyncJobStatus; DisplayStatus, AggregateStatus and the status methods
        /// all read or replace this single value.
        /// </summary>
        private Ilc.SyncJobStatus aggregateStatus;
        private Ilc.Utilities.ClientType clientType;
        private string postingName = null;

        /// <summary>
        /// Starts at -1 rather than 0; this class only stores and returns the value and never
        /// interprets it.
        /// </summary>
        private int sendAlertEnabled = -1;

        public abstract string getGeneratedSyncReportLogFilePath();

        /// <summary>
        /// Both constructors draw the next id from syncJobCounter; only this one records a
        /// workspace baseline.
        /// </summary>
        public AbstractSyncJob(Context pContext, AbstractWorkspace absws)
            : base(absws)
        {
            wsForBaseline = absws;
            this.context = pContext;
            this.syncJobId = ++syncJobCounter;
        }

        public AbstractSyncJob(Context pContext, DealGroup absDealGroup)
            : base(absDealGroup)
        {
            dealGroupForBaseline = absDealGroup;
            this.context = pContext;
            this.syncJobId = ++syncJobCounter;
        }

        /// <summary>
        /// Copies the job by building a new SyncJob from a clone of Context.currentContext (not
        /// this job's own context) and a clone of the workspace baseline, then brings it online
        /// before returning it. dl is raised around the copy and lowered afterwards. Only workspace
        /// state goes into the copy; settings such as permissions, group selection or status are
        /// not set on it here.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            dl = true;
            SyncJob copyBaseline = new SyncJob(Context.currentContext.Clone(), (AbstractWorkspace)wsForBaseline.clone());
            copyBaseline.online();
            dl = false;
            return copyBaseline;
        }

        /// <summary>
        /// Restores or replaces the context, which is needed after deserialization because the
        /// field is not serialized.
        /// </summary>
        public void SetContext(Context pContext)
        {
            this.context = pContext;
        }

        /// <summary>
        /// The setter can overwrite the counter-assigned id, and remove and RemoveFromQueue use
        /// whatever value is current.
        /// </summary>
        public long SyncJobId
        {
            get { return syncJobId; }
            set { syncJobId = value; }
        }

        #region ISyncJob members

        /// <summary>
        /// The public name differs from the backing field: this property reads and writes
        /// hasPermissionedItems.
        /// </summary>
        public bool HasAnyDocumentCommand
        {
            get { return hasPermissionedItems; }
            set { hasPermissionedItems = value; }
        }

        public DateTime LastUpdateDate
        {
            get { return lastUpdateDate; }
            set { lastUpdateDate = value; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public long UpdateSize
        {
            get { return updateSize; }
            set { updateSize = value; }
        }

        /// <summary>
        /// Callers going through IBusinessObject get WorkspaceName here. The public DisplayName and
        /// getDisplayName return the separate displayName field instead, and the proxy uses that
        /// field.
        /// </summary>
        string IBusinessObject.DisplayName
        {
            get
            {
                return WorkspaceName;
            }
           
        }

        public int Progress
        {
            get
            {
                return progress;
            }
            set
            {
                progress = value;
            }
        }

        public string WorkspaceID
        {
            get
            {
                return workspaceID;
            }
            set
            {
                workspaceID = value;
            }
        }

        public long DealGroupID
        {
            get;
            set;
        }

        public string WorkspaceName
        {
            get
            {
                return workspaceName;
            }
            set
            {
                workspaceName = value;
            }
        }

        public bool ArcEnabled
        {
            get
            {
                return arcEnabled;
            }
            set
            {
                arcEnabled = value;
            }
        }

        public bool IsSecuredWorkspace
        {
            get
            {
                return isSecuredWorkspace;
            }
            set
            {
                isSecuredWorkspace = value;
            }
        }

        public bool IsHTMLViewEnabledWorkspace 
        {
            get;
            set;
        }

        public bool IsHTMLViewEnabledSecuredWorkspace 
        {
            get;
            set;
        }

        public bool IsWorkspaceFreezed
        {

            get
            {
                return isWorkspaceFreezed;
            }
            set
            {
                isWorkspaceFreezed = value;
            }
        }

        public bool IsDRMEnabled
        {
            get
            {
                return isDRMEnabled;
            }
            set
            {
                isDRMEnabled = value;
            }
        }

        public bool ConvertOfficeDocsToPDF
        {
            get
            {
                return convertOfficeDocsToPDF;
            }
            set
            {
                convertOfficeDocsToPDF = value;
            }
        }

        public bool ConvertImagesToPDF
        {
            get
            {
                return convertImagesToPDF;
            }
            set
            {
                convertImagesToPDF = value;
            }
        }

        public System.Collections.Generic.List<Ilc.Permissions> Permissions
        {
            get
            {
                return permissions;
            }
            set
            {
                permissions = value;
            }
        }

        public KeyValuePair<string, string> SelectedWorkspaceGroup
        {
            get
            {
                return selectedWorkspaceGroup;
            }
            set
            {
                selectedWorkspaceGroup = value;
            }
        }

        /// <summary>
        /// Not stored: each read asks the current Workspace for its alert groups.
        /// </summary>
        public IWorkspaceUserGroup[] GroupsToSendAlert
        {
            get
            {
                return Workspace.GetGroupsToSendAlert();
            }
        }

        public abstract WorkspaceUserDetails[] GetSynchronizedUserDetails();

        public DateTime StartDateTime
        {
            get
            {
                return startDateTime;
            }
            set
            {
                startDateTime = value;
            }
        }

        public DateTime EndDateTime
        {
            get
            {
                return endDateTime;
            }
            set
            {
                endDateTime = value;
            }
        }

        /// <summary>
        /// Builds a map from group CurrentID to group Name out of the workspace's groups. A null
        /// array yields an empty map, and groups with a null or empty CurrentID are skipped. The
        /// foreach casts each element to WorkspaceUserGroup, so any other IWorkspaceUserGroup
        /// implementation throws InvalidCastException, and two groups with the same CurrentID make
        /// Add throw ArgumentException.
        /// </summary>
        public Dictionary<string, string> getWorkspacePermissionedGroups()
        {
            Dictionary<string, string> retGroups = new Dictionary<string, string>();
            IWorkspaceUserGroup[] permissionedGroups = Workspace.GetWorkspaceGroups(true);
            if (permissionedGroups != null)
            {
                foreach (WorkspaceUserGroup grp in permissionedGroups)
                {
                    if (!String.IsNullOrEmpty(grp.CurrentID))
                    {
                        retGroups.Add(grp.CurrentID, grp.Name);
                    }
                }
            }
            return retGroups;
        }

        public abstract ISyncCommand[] getCommandProxyList();

        /// <summary>
        /// Reports the stored aggregateStatus unchanged, boxed as a ValueType.
        /// </summary>
        public override ValueType DisplayStatus
        {
            get
            {
                return getDisplayStatus();
            }
        }

        private Ilc.SyncJobStatus getDisplayStatus()
        {
            return aggregateStatus;
        }

        public override ValueType AggregateStatus
        {
            get
            {
                return aggregateStatus;
            }

            // Unboxes the value as SyncJobStatus; a null value throws.
            set
            {
                this.aggregateStatus = (Ilc.SyncJobStatus)value;
            }
        }

        /// <summary>
        /// Replaces the status outright instead of combining it with the old one.
        /// </summary>
        public override void setStatus(System.ValueType status)
        {
            this.aggregateStatus = (Ilc.SyncJobStatus)status;
        }

        /// <summary>
        /// hasStatus is an equality test, so the XOR runs only when status equals the current value
        /// and always yields the zero value of SyncJobStatus. Removing any other status leaves the
        /// job unchanged.
        /// </summary>
        public override void removeStatus(System.ValueType status)
        {
            if (hasStatus(status))
            {
                this.aggregateStatus = this.aggregateStatus ^ (Ilc.SyncJobStatus)status;
            }
        }

        /// <summary>
        /// setStatus keeps a single status and SyncJobStatus values are not bit flags, so a job has
        /// exactly the status it was last given.
        /// </summary>
        public override bool hasStatus(System.ValueType status)
        {
            if (this.aggregateStatus == (Lanvivio.Common.SyncJobStatus)status)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the client-side snapshot. DisplayName comes from getDisplayName, which returns
        /// the displayName field and not WorkspaceName. IsWorkspaceFreezed, the PDF conversion
        /// flags, Permissions, SelectedWorkspaceGroup, the start and end times and SendAlertEnabled
        /// are not set on the proxy here.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            SyncJobProxy proxy = new SyncJobProxy(base.Id);

            proxy.ArcEnabled = ArcEnabled;
            proxy.IsSecuredWorkspace = IsSecuredWorkspace;
            proxy.IsDRMEnabled = IsDRMEnabled;
            proxy.DisplayName = this.getDisplayName();
            proxy.Id = base.Id;
            proxy.Progress = Progress;
            proxy.DisplayStatus = this.DisplayStatus;
            proxy.WorkspaceID = WorkspaceID;
            proxy.DealGroupID = DealGroupID;
            proxy.WorkspaceName = WorkspaceName;
            proxy.UpdateSize = UpdateSize;
            proxy.ClientType = ClientType;
            proxy.PostingName = PostingName;
            proxy.HasAnyDocumentCommand = HasAnyDocumentCommand;
            proxy.IsHTMLViewEnabledWorkspace = IsHTMLViewEnabledWorkspace;
            proxy.IsHTMLViewEnabledSecuredWorkspace = IsHTMLViewEnabledSecuredWorkspace;
            return proxy;
        }

        /// <summary>
        /// The shared SynchronizationManager performs the removal, looked up by syncJobId, and its
        /// response is returned as is.
        /// </summary>
        public WSBResponse remove()
        {
            return SynchronizationManager.Instance.Remove(this.syncJobId);
        }

        /// <summary>
        /// Uses the same syncJobId lookup as remove, but goes through the manager's queue-removal
        /// call.
        /// </summary>
        public WSBResponse RemoveFromQueue()
        {
            return SynchronizationManager.Instance.RemoveFromQueue(this.syncJobId);
        }

        public abstract Ilc.WSBResponse cancel();

        public abstract void addToQueue();

        public Ilc.Utilities.ClientType ClientType
        {
            get
            {
                return clientType;
            }
            set
            {
                clientType = value;
            }
        }

        public string PostingName
        {
            get
            {
                return postingName;
            }
            set
            {
                postingName = value;
            }
        }

        #endregion

        /// <summary>
        /// Registers one handler per action type. Most handlers re-check the action type and return
        /// null on a mismatch. The report-path, command-list, permissioned-groups and get-analytics
        /// handlers call straight through without a check, and the save handler casts directly.
        /// </summary>
        protected override void addHandlers()
        {
            this.addHandler(typeof(Ilc.BusinessObject.Action.SyncJobActionGetCommandList), new ActionHandler(this.handleGetCommandProxyList));
            this.addHandler(typeof(Ilc.BusinessObject.Action.SyncJobActionGetGeneratedSyncReportLogFilePath), new ActionHandler(this.handleGetGeneratedSyncReportLogFilePath));
            this.addHandler(typeof(Ilc.BusinessObject.Action.SyncJobActionGetWorkspacePermissionedGroups), new ActionHandler(this.handleGetWorkspaceGroups));
            this.addHandler(typeof(Ilc.BusinessObject.Action.SyncJobActionAddSyncJobToQueue), new ActionHandler(this.handleAddToQueue));
            this.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.SyncJobActionSaveSyncJobDetails), new ActionHandler(this.handleSyncJobActionSaveSyncJobDetails));
            this.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.SyncJobActionRemove), new ActionHandler(this.handleRemove));
            this.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.SyncJobActionCancel), new ActionHandler(this.handleCancel));
            this.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.SyncJobActionRemoveFromQueue), new ActionHandler(this.handleRemoveFromQueue));
            this.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.SyncJobActionChangeSyncJobOrder), new ActionHandler(this.handleChangeSyncJobOrder));
            this.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.SyncJobActionSetAdditionForSelfRemovedUsers), new ActionHandler(this.handleSetAdditionForSelfRemovedUsers));
            this.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.SyncJobActionSetIsSentAnalyticsData), new ActionHandler(this.handleSyncJobActionSetIsSentAnalyticsData));
            this.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.SyncJobActionGetSynchronizedUserDetails), new ActionHandler(this.handleSyncJobActionGetSynchronizedUserDetails));
            this.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.SyncJobActionGetIsSentAnalyticsData), new ActionHandler(this.handleSyncJobActionGetIsSentAnalyticsData));
            this.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.SyncJobActionGetSubjectErrorCode), new ActionHandler(this.handleSyncJobActionGetSubjectErrorCode));
            this.addHandler(typeof(Lanvivio.Common.BusinessObject.Action.SyncJobActionGetDocumentAlertSubjectMessage), new ActionHandler(this.handleGetDocumentAlertSubjectMessage));
        }

        /// <summary>
        /// Returns null unless the action is the expected type; the handlers below that test with
        /// is or as follow the same guard pattern.
        /// </summary>
        private object handleGetDocumentAlertSubjectMessage(Lanvivio.Common.BusinessObject.Action.AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is Lanvivio.Common.BusinessObject.Action.SyncJobActionGetDocumentAlertSubjectMessage)
            {
                retVal = GetDocumentAlertSubjectMessage();
            }
            return retVal;
        }

        /// <summary>
        /// Reads the subject error code from the workspace's alert wrapper, not from the job
        /// itself.
        /// </summary>
        private object handleSyncJobActionGetSubjectErrorCode(Lanvivio.Common.BusinessObject.Action.AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is Ilc.BusinessObject.Action.SyncJobActionGetSubjectErrorCode)
            {
                retVal = Workspace.DocumentAlertWrapper.SubjectErrorCode;
            }
            return retVal;
        }

        private object handleSyncJobActionGetSynchronizedUserDetails(Ilc.BusinessObject.Action.AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is Ilc.BusinessObject.Action.SyncJobActionGetSynchronizedUserDetails)
            {
                retVal = GetSynchronizedUserDetails();
            }
            return retVal;
        }

        /// <summary>
        /// Passes the action's NewPosition to the subclass and returns its bool result boxed; any
        /// other action type gives null.
        /// </summary>
        private object handleChangeSyncJobOrder(Ilc.BusinessObject.Action.AbstractAction baseAction)
        {
            object retVal = null;
            Lanvivio.Common.BusinessObject.Action.SyncJobActionChangeSyncJobOrder changeSyncOrderAction = baseAction as Lanvivio.Common.BusinessObject.Action.SyncJobActionChangeSyncJobOrder;
            if (changeSyncOrderAction != null)
            {
                retVal = ChangeSyncJobOrder(changeSyncOrderAction.NewPosition);
            }
            return retVal;
        }

        public abstract bool ChangeSyncJobOrder(int newPosition);

        private object handleRemoveFromQueue(Ilc.BusinessObject.Action.AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is Ilc.BusinessObject.Action.SyncJobActionRemoveFromQueue)
            {
                retVal = RemoveFromQueue();
            }
            return retVal;
        }

        private object handleCancel(Ilc.BusinessObject.Action.AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is Ilc.BusinessObject.Action.SyncJobActionCancel)
            {
                retVal = cancel();
            }
            return retVal;
        }

        private object handleRemove(Ilc.BusinessObject.Action.AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is Ilc.BusinessObject.Action.SyncJobActionRemove)
            {
                retVal = remove();
            }
            return retVal;
        }

        /// <summary>
        /// Unlike the other handlers this one is public, and it ignores the action argument.
        /// </summary>
        public object handleGetGeneratedSyncReportLogFilePath(Ilc.BusinessObject.Action.AbstractAction baseAction)
        {
            return getGeneratedSyncReportLogFilePath();
        }

        /// <summary>
        /// Returns whatever array the subclass builds, with no action type check.
        /// </summary>
        private object handleGetCommandProxyList(Ilc.BusinessObject.Action.AbstractAction baseAction)
        {
            return this.getCommandProxyList();
        }

        private object handleGetWorkspaceGroups(Ilc.BusinessObject.Action.AbstractAction baseAction)
        {
            return this.getWorkspacePermissionedGroups();
        }

        /// <summary>
        /// Always returns null, whether or not the job was queued.
        /// </summary>
        private object handleAddToQueue(Ilc.BusinessObject.Action.AbstractAction baseAction)
        {
            if (baseAction is Ilc.BusinessObject.Action.SyncJobActionAddSyncJobToQueue)
            {
                this.addToQueue();
            }
            return null;
        }

        /// <summary>
        /// Unpacks the save action, forwards its values to SaveSyncJobDetails and returns that
        /// result. Every access casts baseAction directly, so any other action type throws
        /// InvalidCastException.
        /// </summary>
        private object handleSyncJobActionSaveSyncJobDetails(Ilc.BusinessObject.Action.AbstractAction baseAction)
        {
            List<Ilc.Permissions> uploadPermissions = ((Ilc.BusinessObject.Action.SyncJobActionSaveSyncJobDetails)baseAction).UploadPermissions;
            KeyValuePair<string, string> selectedSyncJobWorkspaceGroup = ((Ilc.BusinessObject.Action.SyncJobActionSaveSyncJobDetails)baseAction).SelectedSyncJobWorkspaceGroup;            
            bool convertOfficeDocsToPDF = ((Ilc.BusinessObject.Action.SyncJobActionSaveSyncJobDetails)baseAction).ConvertOfficeDocsToPDF;
            bool convertImagesToPDF = ((Ilc.BusinessObject.Action.SyncJobActionSaveSyncJobDetails)baseAction).ConvertImagesToPDF;
            // WSGroupAlerts is rebuilt with keys resolved through ObjectRegistry and put on the
            // workspace's alert settings, where SaveSyncJobDetails reads the alert bodies.
            Dictionary<IBusinessObject, CustomAlertBody> WSGroupAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();
                // When the action carries no group alerts (null or empty), the workspace's
                // existing WSGroupAlerts stay as they were and are not cleared.
                if (((Ilc.BusinessObject.Action.SyncJobActionSaveSyncJobDetails)baseAction).WSGroupAlerts != null && ((Ilc.BusinessObject.Action.SyncJobActionSaveSyncJobDetails)baseAction).WSGroupAlerts.Count > 0)
                {
                    foreach (IBusinessObject grpAlertId in ((Ilc.BusinessObject.Action.SyncJobActionSaveSyncJobDetails)baseAction).WSGroupAlerts.Keys)
                    {
                        // Each key is replaced by the registered instance with the same Id. If
                        // find returns null, Add throws ArgumentNullException, and two keys that
                        // resolve to the same object throw ArgumentException.
                        IBusinessObject retGrp = ObjectRegistry.getInstance().find(grpAlertId.Id);
                        WSGroupAlerts.Add(retGrp, ((Ilc.BusinessObject.Action.SyncJobActionSaveSyncJobDetails)baseAction).WSGroupAlerts[grpAlertId]);
                    }
                    // Without a Workspace, the rebuilt map is dropped without any error.
                    if (Workspace != null)
                        Workspace.DocumentAlertWrapper.WSGroupAlerts = WSGroupAlerts;
                }

            return SaveSyncJobDetails(uploadPermissions, selectedSyncJobWorkspaceGroup, convertOfficeDocsToPDF, convertImagesToPDF);            
        }

        public override string getDisplayName()
        {
            return this.DisplayName;
        }

        /// <summary>
        /// Returns the subclass's WSBResponse for the action's AllowReaddSelfDeletedUsers flag, or
        /// null for any other action type.
        /// </summary>
        private object handleSetAdditionForSelfRemovedUsers(Ilc.BusinessObject.Action.AbstractAction baseAction)
        {
            object retVal = null;
            Lanvivio.Common.BusinessObject.Action.SyncJobActionSetAdditionForSelfRemovedUsers setUserActionaction = baseAction as Lanvivio.Common.BusinessObject.Action.SyncJobActionSetAdditionForSelfRemovedUsers;
            if (setUserActionaction != null)
            {
                retVal = SetAdditionForSelfRemovedUsers(setUserActionaction.AllowReaddSelfDeletedUsers);
            }
            return retVal;
        }

        public abstract Lanvivio.Common.WSBResponse SetAdditionForSelfRemovedUsers(bool allowReadd);

        
        private object handleSyncJobActionSetIsSentAnalyticsData(Ilc.BusinessObject.Action.AbstractAction baseAction)
        {
            object retVal = null;
            Ilc.BusinessObject.Action.SyncJobActionSetIsSentAnalyticsData setIsSentAnalyticsDataActionaction = baseAction as Ilc.BusinessObject.Action.SyncJobActionSetIsSentAnalyticsData;
            if (setIsSentAnalyticsDataActionaction != null)
            {
                retVal = SetIsSentAnalyticsData(setIsSentAnalyticsDataActionaction.IsSentAnalyticsData);
            }
            return retVal;

        }

        private object handleSyncJobActionGetIsSentAnalyticsData(Ilc.BusinessObject.Action.AbstractAction baseAction)
        {
            return GetIsSentAnalyticsData();
        }       

        public abstract Lanvivio.Common.BusinessObject.DocumentAlertSubjectMessage GetDocumentAlertSubjectMessage();
        
        public abstract ISyncJob SaveSyncJobDetails(List<Ilc.Permissions> uploadPermissions, KeyValuePair<string, string> selectedSyncJobWorkspaceGroup, bool convertOfficeDocsToPDF, bool convertImagesToPDF);       

        public abstract long getUpdateSize();

        public abstract void UpdateProgress();       

        public abstract bool SetIsSentAnalyticsData(bool isSentAnalyticsData);


        public int SendAlertEnabled
        {
            get
            {
                return sendAlertEnabled;
            }
            set
            {
                sendAlertEnabled = value;
            }
        }

        public abstract bool GetIsSentAnalyticsData();

        /// <summary>
        /// A plain flag: this class never reads it, and createProxy does not copy it.
        /// </summary>
        public bool IsPDFConversionAvailable
        {
            get
            {
                return isPDFConversionAvailable;
            }
            set
            {
                isPDFConversionAvailable = value;
            }
        }

        /// <summary>
        /// Returns the same value as the SyncJobId getter.
        /// </summary>
        public long GetSyncJobId()
        {
            return this.syncJobId;
        }
    }
}
