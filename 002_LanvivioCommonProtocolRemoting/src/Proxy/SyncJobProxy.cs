/*
 * Represents a sync job to its callers, keeping the job's settings in local fields and sending
 * actions for the operations that read or change the job elsewhere. Each operation builds one
 * action keyed by the inherited Id, copies any arguments onto it, passes it to send and casts the
 * reply. addToQueue and SaveSyncJobDetails also copy the locally held syncJobId onto their action,
 * so SyncJobId must be assigned before either is called, or 0 is sent. None of these calls refresh
 * the local properties.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.PM;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    /// <summary>
    /// Marked serializable, so all backing fields, including the permissions list, go with the
    /// instance when it is serialized.
    /// </summary>
    [Serializable]
    public class SyncJobProxy : AbstractProxy, ISyncJob
    {
        /// <summary>
        /// Plain int that defaults to 0. It is the only local field copied onto outgoing actions,
        /// and it is exposed both through SyncJobId and, widened to long, through GetSyncJobId.
        /// </summary>
        private int syncJobId;
        #region Code added to have the PDF functionality for Laptop Sync
        private bool isPDFConversionAvailable;
        #endregion
        private DateTime startDateTime;
        /// <summary>
        /// Held as an int rather than a bool; any value is stored as given and nothing in this
        /// class interprets it.
        /// </summary>
        private int sendAlertEnabled;
        private DateTime endDateTime;
        private long updateSize;
        private int progress;
        private string workspaceID;
        private string workspaceName;
        private bool arcEnabled;
        private bool isSecuredWorkspace;
        private bool isWorkspaceFreezed;
        private bool isHTMLViewEnabledWorkspace;
        private bool isHTMLViewEnabledSecuredWorkspace;
        private bool isDRMEnabled;    //not very comprehensive, as the sync should consider that the drm proeprty might be changed.. but it will be handled in the database level too, so need not worry
        private bool convertOfficeDocsToPDF;
        private bool convertImagesToPDF;
        private List<Permissions> permissions;
        /// <summary>
        /// Struct field, so until it is set its Key and Value are null while the pair itself is
        /// not.
        /// </summary>
        private KeyValuePair<string, string> selectedWorkspaceGroup;

        //Added for XBRL feature. Also used for playback LTL uploads
        private ClientType clientType;

        //Folder name could be changed from command. Needed for analytics.
        private string postingName;

        //Code added to determine whether the permissions for the sync job should ne executed or not..
        //so if no doc commands for sync job like addition, modification and remove: there will not be p
        //permission for it
        private bool hasPermissionedItems = false;



        public int SyncJobId
        {
            get { return syncJobId; }
            set { syncJobId = value; }
        }

        public SyncJobProxy(ObjectId id)
            : base(id)
        {

        }

        public DateTime StartDateTime
        {
            get { return startDateTime; }
            set { startDateTime = value; }
        }

        public int SendAlertEnabled
        {
            get { return sendAlertEnabled; }
            set { sendAlertEnabled = value; }
        }

        public DateTime EndDateTime
        {
            get { return endDateTime; }
            set { endDateTime = value; }
        }

        public long UpdateSize
        {
            get { return updateSize; }
            set { updateSize = value; }
        }

        public int Progress
        {
            get { return progress; }
            set { progress = value; }
        }

        public string WorkspaceID
        {
            get { return workspaceID; }
            set { workspaceID = value; }
        }
        //Q2 2009 DRM
        public long DealGroupID { get; set; }

        public string WorkspaceName
        {
            get { return workspaceName; }
            set { workspaceName = value; }
        }

        public bool ArcEnabled
        {
            get { return arcEnabled; }
            set { arcEnabled = value; }
        }

        public bool IsSecuredWorkspace
        {
            get { return isSecuredWorkspace; }
            set { isSecuredWorkspace = value; }
        }

        public bool IsWorkspaceFreezed
        {
            get { return isWorkspaceFreezed; }
            set { isWorkspaceFreezed = value; }
        }

        public bool IsHTMLViewEnabledWorkspace
        {
            get { return isHTMLViewEnabledWorkspace; }
            set { isHTMLViewEnabledWorkspace = value; }
        }

        public bool IsHTMLViewEnabledSecuredWorkspace
        {
            get { return isHTMLViewEnabledSecuredWorkspace; }
            set { isHTMLViewEnabledSecuredWorkspace = value; }
        }

        public bool IsDRMEnabled
        {
            get { return isDRMEnabled; }
            set { isDRMEnabled = value; }
        }

        public bool ConvertOfficeDocsToPDF
        {
            get { return convertOfficeDocsToPDF; }
            set { convertOfficeDocsToPDF = value; }
        }

        public bool ConvertImagesToPDF
        {
            get { return convertImagesToPDF; }
            set { convertImagesToPDF = value; }
        }

        /// <summary>
        /// The setter keeps the caller's list reference. SaveSyncJobDetails sends its own
        /// uploadPermissions argument, not this list, so filling this property alone sends nothing.
        /// </summary>
        public List<Permissions> Permissions
        {
            get { return permissions; }
            set { permissions = value; }
        }

        /// <summary>
        /// Like Permissions, this value is only held locally; SaveSyncJobDetails sends its
        /// selectedSyncJobWorkspaceGroup argument instead.
        /// </summary>
        public KeyValuePair<string, string> SelectedWorkspaceGroup
        {
            get { return selectedWorkspaceGroup; }
            set { selectedWorkspaceGroup = value; }
        }

        #region Code added to have the PDF functionality for Laptop Sync
        public bool IsPDFConversionAvailable
        {
            get { return isPDFConversionAvailable; }
            set { isPDFConversionAvailable = value; }
        }
        #endregion


        public ISyncCommand[] getCommandProxyList()
        {
            SyncJobActionGetCommandList action = new SyncJobActionGetCommandList(Id);
            // The as conversion gives null when the reply is null or not an ISyncCommand array, so
            // an empty job and a failed conversion can look different only if the reply is an
            // empty array.
            return (send(action) as ISyncCommand[]);

        }

        public bool ChangeSyncJobOrder(int newPosition)
        {
            SyncJobActionChangeSyncJobOrder action = new SyncJobActionChangeSyncJobOrder(Id);
            action.NewPosition = newPosition;
            // Unboxing with (Boolean) throws NullReferenceException on a null reply and
            // InvalidCastException on a non-bool reply, unlike the as conversions elsewhere in
            // this class.
            return (Boolean)send(action);
        }


        public void generateSyncReportLogFile()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void addToQueue()
        {
            SyncJobActionAddSyncJobToQueue action = new SyncJobActionAddSyncJobToQueue(Id);
            // Id and syncJobId travel separately, so a proxy whose SyncJobId was never set sends 0
            // here. The reply of send is discarded, so this method gives the caller no result to
            // check.
            action.SyncJobId = this.syncJobId;
            send(action);
        }

        public DocumentAlertSubjectMessage GetDocumentAlertSubjectMessage()
        {
            SyncJobActionGetDocumentAlertSubjectMessage action = new SyncJobActionGetDocumentAlertSubjectMessage(Id);
            // Cast directly, so a reply of another type throws InvalidCastException instead of
            // producing null.
            return (DocumentAlertSubjectMessage)send(action);
        }

        public ISyncJob SaveSyncJobDetails(List<Permissions> uploadPermissions, 
            KeyValuePair<string, string> selectedSyncJobWorkspaceGroup, bool convertOfficeDocsToPDF, bool convertImagesToPDF)
        {
            // All four arguments plus the local syncJobId are copied onto the action; the proxy's
            // own ConvertOfficeDocsToPDF, ConvertImagesToPDF, Permissions and
            // SelectedWorkspaceGroup are neither read nor updated, and the returned ISyncJob is a
            // separate object from this proxy.
            SyncJobActionSaveSyncJobDetails action = new SyncJobActionSaveSyncJobDetails(Id);
            action.SyncJobId = this.syncJobId;
            action.SelectedSyncJobWorkspaceGroup = selectedSyncJobWorkspaceGroup;
            action.UploadPermissions = uploadPermissions;
            action.ConvertOfficeDocsToPDF = convertOfficeDocsToPDF;
            action.ConvertImagesToPDF = convertImagesToPDF;
            return (ISyncJob)send(action);
        }

        public WSBResponse cancel()
        {
            // Cancel, RemoveFromQueue and remove each send an action carrying only Id and cast the
            // reply straight to WSBResponse.
            SyncJobActionCancel action = new SyncJobActionCancel(Id);
            return (WSBResponse)send(action);
        }

        public WSBResponse RemoveFromQueue()
        {
            SyncJobActionRemoveFromQueue action = new SyncJobActionRemoveFromQueue(Id);
            return (WSBResponse)send(action);
        }


        public WSBResponse remove()
        {
            SyncJobActionRemove action = new SyncJobActionRemove(Id);
            return (WSBResponse)send(action);
        }

        public string getGeneratedSyncReportLogFilePath()
        {
            SyncJobActionGetGeneratedSyncReportLogFilePath action = new SyncJobActionGetGeneratedSyncReportLogFilePath(Id);
            // Returns null if the reply is null or not a string.
            return (send(action) as string);
        }

        public Dictionary<string, string> getWorkspacePermissionedGroups()
        {
            SyncJobActionGetWorkspacePermissionedGroups action = new SyncJobActionGetWorkspacePermissionedGroups(Id);
            // Returns null if the reply is null or not a Dictionary of string to string.
            return (send(action) as Dictionary<string, string>);
        }

        //to have client id in analytics
        public ClientType ClientType
        {
            get { return clientType; }
            set { clientType = value; }
        }

        public string PostingName
        {
            get { return postingName; }
            set { postingName = value; }
        }

        public bool HasAnyDocumentCommand
        {
            // Reads and writes hasPermissionedItems, which starts false, so a job reports no
            // document commands until a caller sets this.
            get { return hasPermissionedItems; }
            set { hasPermissionedItems = value; }
        }

        public WSBResponse SetAdditionForSelfRemovedUsers(bool allowReadd)
        {
            // The flag is copied onto AllowReaddSelfDeletedUsers; the outcome comes back only in
            // the WSBResponse.
            SyncJobActionSetAdditionForSelfRemovedUsers action = new SyncJobActionSetAdditionForSelfRemovedUsers(Id);
            action.AllowReaddSelfDeletedUsers = allowReadd;
            return (WSBResponse)send(action);
        }

        public WorkspaceUserDetails[] GetSynchronizedUserDetails()
        {
            SyncJobActionGetSynchronizedUserDetails action = new SyncJobActionGetSynchronizedUserDetails(Id);
            // The as conversion gives null when the reply is null or not a WorkspaceUserDetails
            // array.
            return (send(action) as WorkspaceUserDetails[]);
        }

        public bool SetIsSentAnalyticsData(bool isSentAnalyticsData)
        {
            // This setter and GetIsSentAnalyticsData are separate remote calls, and the value is
            // not cached locally, so a read after a set goes back to the remote side.
            SyncJobActionSetIsSentAnalyticsData action = new SyncJobActionSetIsSentAnalyticsData(Id);
            action.IsSentAnalyticsData = isSentAnalyticsData;
            return (Boolean)send(action);
        }

        public bool GetIsSentAnalyticsData()
        {
            SyncJobActionGetIsSentAnalyticsData action = new SyncJobActionGetIsSentAnalyticsData(Id);
            return (Boolean)send(action);
        }

        public long GetSyncJobId()
        {
            // Local read with no remote call; the int field is widened to long, so a SyncJobId of
            // 42 comes back as 42L.
            return syncJobId;
        }
    }

}
