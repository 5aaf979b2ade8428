namespace Lanvivio.Platform.ObjectImpl
{
    using System;
    using System.Collections.Generic;

    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Action;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.Protocol.Remoting.Proxy;

    /// <summary>
    /// This class represents a SyncCommand domain object.
    /// </summary>
    [Serializable]
    public abstract class AbstractSyncCommand : AbstractBusinessObject, ISyncCommand
    {
        #region Members

        /// <summary>
        /// Permissions of Sync command.
        /// </summary>
        private List<Permissions> permissions;

        /// <summary>
        /// User/Group in workspace to add/remove permissions.
        /// </summary>
        private KeyValuePair<string, string> permissionedWorkspaceGroup;

        /// <summary>
        /// Indicator that specifies whether alert is sent permission changes.
        /// </summary>
        private bool sendAlertForPermissioning;

        /// <summary>
        /// Indicator that specifies whether office document will be converted to PDF file.
        /// </summary>
        private bool convertOfficeDocsToPDF;

        /// <summary>
        /// Indicator that specifies whether image document will be converted to PDF file.
        /// </summary>
        private bool convertImagesToPDF;

        /// <summary>
        /// Subject of custom email
        /// </summary>
        private string customAlertSubject;

        /// <summary>
        /// Message of custom email
        /// </summary>
        private string customAlertNote;

        /// <summary>
        /// Groups in WSB 
        /// </summary>
        private Dictionary<IBusinessObject, CustomAlertBody> wsGroupAlerts = null;

        /// <summary>
        /// Specifies whether force immediate alert regardless of the check interval or not
        /// </summary>
        private bool forceImmediateAlert = false;

        /// <summary>
        /// Error code reason.
        /// </summary>
        private string errorReason;

        /// <summary>
        /// WSB error code.
        /// </summary>
        private string wsbErrorCode;

        /// <summary>
        /// The old name of domain object (folder/document name)
        /// </summary>
        private string oldItemName;

        /// <summary>
        /// Old index of domain object
        /// </summary>
        private string oldItemIndex;

        /// <summary>
        /// old location of domain object
        /// </summary>
        private string oldItemLocation;

        /// <summary>
        /// Error Code
        /// </summary>
        private string errorCode;

        /// <summary>
        /// SubCode
        /// </summary>
        private string subCode;

        /// <summary>
        /// Error Message
        /// </summary>
        private string message;

        /// <summary>
        /// The new name of domain object (folder/document name)
        /// </summary>
        private string newItemName;

        /// <summary>
        /// New Index of domain object
        /// </summary>
        private string newItemIndex;

        /// <summary>
        /// New location of domain object
        /// </summary>
        private string newItemLocation;

        /// <summary>
        /// New item changed reason
        /// </summary>
        private string newItemChangeReason;

        /// <summary>
        /// New item changed date and time
        /// </summary>
        private DateTime newItemChangeDateTime;

        /// <summary>
        /// Time elapsed
        /// </summary>
        private TimeSpan timeElapsed;

        /// <summary>
        /// File size of docuemnt in byte.
        /// </summary>
        private long uploadFileSize;

        /// <summary>
        /// Upload progress
        /// </summary>
        private int progress;

        /// <summary>
        /// Command Type
        /// </summary>
        private CommandType commandType;

        /// <summary>
        /// Total number of files
        /// </summary>
        private int numTotalFiles;

        /// <summary>
        /// Folder of root or Index.html for this site or file of root
        /// </summary>
        private string objectName;

        /// <summary>
        /// Index of domain object
        /// </summary>
        private string objectIndex;

        /// <summary>
        /// Sync object type
        /// </summary>
        private ItemType itemType;
        
        /// <summary>
        /// For WSB cloning process, specify whether command verified or not.
        /// </summary>
        private bool verifiedForCloning;

        /// <summary>
        /// Current status of command.
        /// </summary>
        private SyncCommandStatus aggregateStatus;

        /// <summary>
        /// Indicator that specifies whether disable check interval option is set.
        /// </summary>
        private bool disabled;
        
        /// <summary>
        /// The date and time of operation started
        /// </summary>
        private DateTime startDateTime;

        /// <summary>
        /// The date and time of operation ended
        /// </summary>
        private DateTime endDateTime;

        /// <summary>
        /// Number of folders added
        /// </summary>
        private long numAddFolders;

        /// <summary>
        /// Number of documents added
        /// </summary>
        private long numAddDocuments;

        /// <summary>
        /// Number of folders deleted
        /// </summary>
        private long numDeleteFolders;

        /// <summary>
        /// Number of documents deleted
        /// </summary>
        private long numDeleteDocuments;

        /// <summary>
        /// Number of folders updated
        /// </summary>
        private long numUpdateFolders;

        /// <summary>
        /// Number of documents updated
        /// </summary>
        private long numUpdateDocuments;

        /// <summary>
        /// Groups in WSB targeted for alert
        /// </summary>
        private IWorkspaceUserGroup[] groupsToSendAlert = null;
        
        #endregion

        #region Methods

        public abstract string CurrentID { get; }

        public abstract string Version { get; }

        /// <summary>
        /// Returns information of SyncCommand item as interfcae object.
        /// </summary>
        /// <returns>ISyncCommand</returns>
        public abstract ISyncCommand getCommandDetails();

        /// <summary>
        /// Creates <see cref="SyncCommandProxy"/> instance.
        /// </summary>
        /// <returns><see cref="SyncCommandProxy"/> instance.</returns>
        protected abstract SyncCommandProxy createSyncCommandProxy();

        /// <summary>
        /// Create the instance of internal business object embedded in this domain object.
        /// </summary>
        /// <returns>AbstractBusinessObject</returns>
        protected abstract IBusinessObject getInternalBusinessObject();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the permissions.
        /// </summary>
        /// <value>The permissions.</value>
        public List<Permissions> Permissions
        {
            get
            {
                return this.permissions;
            }

            set
            {
                this.permissions = value;
            }
        }

        /// <summary>
        /// Gets or sets Generic dictionary set containing the permissioned workspace and group
        /// </summary>
        /// <value>The dictionary<string-os.Name,string-wkGroup.Name>.</value>
        public KeyValuePair<string, string> PermissionedWorkspaceGroup
        {
            get 
            {
                return this.permissionedWorkspaceGroup; 
            }

            set 
            {
                this.permissionedWorkspaceGroup = value; 
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [send alert for permissioning].
        /// </summary>
        /// <value><c>true</c> if [send alert for permissioning]; otherwise, <c>false</c>.</value>
        public bool SendAlertForPermissioning
        {
            get 
            {
                return this.sendAlertForPermissioning;
            }

            set 
            {
                this.sendAlertForPermissioning = value; 
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether convert office docs to Adobe PDF.
        /// </summary>
        /// <value><c>true</c> if [convert office docs to PDF]; otherwise, <c>false</c>.</value>
        public bool ConvertOfficeDocsToPDF
        {
            get
            {
                return this.convertOfficeDocsToPDF;
            }

            set
            {
                this.convertOfficeDocsToPDF = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether convert images docs to Adobe PDF.
        /// </summary>
        /// <value><c>true</c> if [convert images docs to PDF]; otherwise, <c>false</c>.</value>
        public bool ConvertImagesToPDF
        {
            get
            {
                return this.convertImagesToPDF;
            }

            set
            {
                this.convertImagesToPDF = value;
            }
        }

        /// <summary>
        /// Gets or sets the subject of custom alert mail
        /// </summary>
        /// <value>The custom alert subject.</value>
        public string CustomAlertSubject
        {
            get
            {
                return this.customAlertSubject;
            }

            set
            {
                this.customAlertSubject = value;
            }
        }

        /// <summary>
        /// Gets or sets the note of custom alert mail
        /// </summary>
        /// <value>The custom alert note.</value>
        public string CustomAlertNote
        {
            get
            {
                return this.customAlertNote;
            }

            set
            {
                this.customAlertNote = value;
            }
        }

        /// <summary>
        /// Gets or sets workspace group to which alert will be sent
        /// </summary>
        /// <value>The WS group alerts.</value>
        public Dictionary<IBusinessObject, CustomAlertBody> WSGroupAlerts
        {
            get
            {
                return this.wsGroupAlerts;
            }

            set
            {
                this.wsGroupAlerts = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [force immediate alert].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [force immediate alert]; otherwise, <c>false</c>.
        /// </value>
        public bool ForceImmediateAlert
        {
            get
            {
                return this.forceImmediateAlert;
            }

            set
            {
                this.forceImmediateAlert = value;
            }
        }

        /// <summary>
        /// Gets or sets the reason of error.
        /// </summary>
        /// <value>The reason.</value>
        public string ErrorReason
        {
            get
            {
                return this.errorReason;
            }

            set
            {
                this.errorReason = value;
            }
        }

        /// <summary>
        /// Gets or sets the WSB error code.
        /// </summary>
        /// <value>The WSB error code.</value>
        public string WSBErrorCode
        {
            get
            {
                return this.wsbErrorCode;
            }

            set
            {
                this.wsbErrorCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the old name of domain object (folder/document name)
        /// </summary>
        /// <value>The old name of domain object (folder/document name)</value>
        public string OldItemName
        {
            get
            {
                return this.oldItemName;
            }

            set
            {
                this.oldItemName = value;
            }
        }

        /// <summary>
        /// Gets or sets old Index of domain object
        /// </summary>
        /// <value>Old index of domain object</value>
        public string OldItemIndex
        {
            get
            {
                return this.oldItemIndex;
            }

            set
            {
                this.oldItemIndex = value;
            }
        }
       
        /// <summary>
        /// Gets or sets the old location of domain object
        /// </summary>
        /// <value>The old location of domain object</value>
        public string OldItemLocation
        {
            get
            {
                return this.oldItemLocation;
            }

            set
            {
                this.oldItemLocation = value;
            }
        }

        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        /// <value>The error code.</value>
        public string ErrorCode
        {
            get
            {
                return this.errorCode;
            }

            set
            {
                this.errorCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the sub code.
        /// </summary>
        /// <value>The sub code.</value>
        public string SubCode
        {
            get
            {
                return this.subCode;
            }

            set
            {
                this.subCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            get
            {
                return this.message;
            }

            set
            {
                this.message = value;
            }
        }

        /// <summary>
        /// Gets or sets the new name of domain object (folder/document name)
        /// </summary>
        /// <value>The new name of domain object (folder/document name)</value>
        public string NewItemName
        {
            get
            {
                return this.newItemName;
            }

            set
            {
                this.newItemName = value;
            }
        }

        /// <summary>
        /// Gets or sets the new Index of domain object
        /// </summary>
        /// <value>new index of domain object</value>
        public string NewItemIndex
        {
            get
            {
                return this.newItemIndex;
            }

            set
            {
                this.newItemIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the new location of domain object
        /// </summary>
        /// <value>The new location of domain object</value>
        public string NewItemLocation
        {
            get
            {
                return this.newItemLocation;
            }

            set
            {
                this.newItemLocation = value;
            }
        }

        /// <summary>
        /// Gets or sets the new item changed reason
        /// </summary>
        /// <value>The new item changed reason</value>
        public string NewItemChangeReason
        {
            get
            {
                return this.newItemChangeReason;
            }

            set
            {
                this.newItemChangeReason = value;
            }
        }

        /// <summary>
        /// Gets or sets the new item changed date and time
        /// </summary>
        /// <value>The new item changed date time</value>
        public DateTime NewItemChangeDateTime
        {
            get
            {
                return this.newItemChangeDateTime;
            }

            set
            {
                this.newItemChangeDateTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the time elapsed.
        /// </summary>
        /// <value>The time elapsed.</value>
        public TimeSpan TimeElapsed 
        {
            get
            {
                return this.timeElapsed;
            }

            set
            {
                this.timeElapsed = value;
            }
        }

        /// <summary>
        /// Gets or sets file size of document.
        /// </summary>
        /// <value>File size of document</value>
        public long UploadFileSize 
        {
            get
            {
                return this.uploadFileSize;
            }

            set 
            {
                this.uploadFileSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the progress.
        /// </summary>
        /// <value>The progress.</value>
        public int Progress
        {
            get
            {
                return this.progress;
            }

            set
            {
                this.progress = value;
            }
        }

        /// <summary>
        /// Gets or sets the CommandType of Sync command.
        /// </summary>
        /// <value>The CommandType of Sync command.</value>
        public CommandType CommandType
        {
            get
            {
                return this.commandType;
            }

            set
            {
                this.commandType = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the num total files.
        /// </summary>
        /// <value>The num total files.</value>
        public int NumTotalFiles 
        {
            get
            {
                return this.numTotalFiles;
            }

            set
            {
                this.numTotalFiles = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of root  object (folder/site or file) or Index.html for this site
        /// </summary>
        /// <value>the name of Object</value>
        public string ObjectName
        {
            get
            {
                return this.objectName;
            }

            set
            {
                this.objectName = value;
            }
        }

        /// <summary>
        /// Gets or sets Index of domain object
        /// </summary>
        /// <value>Index of domain object</value>
        public string ObjectIndex
        {
            get
            {
                return this.objectIndex;
            }

            set
            {
                this.objectIndex = value;
            }
        }
        /// <summary>
        /// Gets or sets the item type of this sync command.
        /// </summary>
        /// <value>The ItemType</value>
        public ItemType ItemType
        {
            get
            {
                return this.itemType;
            }

            set
            {
                this.itemType = value;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether [verified for cloning].
        /// </summary>
        /// <value><c>true</c> if [verified for cloning]; otherwise, <c>false</c>.</value>
        public bool VerifiedForCloning
        {
            get
            {
                return this.verifiedForCloning;
            }

            set
            {
                this.verifiedForCloning = value;
            }
        }

        /// <summary>
        /// Returns the most appropriate status based on the setted states.
        /// The ordering is in terms of most significant error.  That is, if an error state is establisted 
        /// it preceeds a warning state, which preceeds an information state and so forth.  See status flag
        /// attribute and SyncCommandStatus enumeration for tags associated with each status.
        /// </summary>
        /// <seealso cref="Lanvivio.Common.SyncCommandStatus"/>
        /// <value>The display status.</value>
        public override ValueType DisplayStatus
        {
            get
            {
                // Worked out on every read from aggregateStatus, so it never goes stale, but a
                // single value hides the lower flags.
                return this.getDisplayStatus();
            }
        }

        /// <summary>
        /// Returns the most appropriate status based on the setted states.
        /// The ordering is error, stopped, check interval, disabled, warning and finally OK.
        /// See SyncCommandStatus enumeration for tags associated with each status.
        /// </summary>
        /// <seealso cref="Lanvivio.Common.SyncCommandStatus"/>
        /// <returns>Aggregated status</returns>
        private SyncCommandStatus getDisplayStatus()
        {
            // Checks run from most to least serious, so Error wins even when Stopped, Warning or
            // other flags are set too. Example: Error and Warning both set gives Error.
            if (this.hasStatus(SyncCommandStatus.Error))
            {
                return SyncCommandStatus.Error;
            }
            else if (this.hasStatus(SyncCommandStatus.Stopped))
            {
                return SyncCommandStatus.Stopped;
            }
            else if (this.hasStatus(SyncCommandStatus.CheckInterval))
            {
                return SyncCommandStatus.CheckInterval;
            }
            else if (this.hasStatus(SyncCommandStatus.Disabled))
            {
                return SyncCommandStatus.Disabled;
            }
            else if (this.hasStatus(SyncCommandStatus.Warning))
            {
                return SyncCommandStatus.Warning;
            }
            else
            {
                // OK is reported when none of the five flags above is set, whatever other bits the
                // aggregate holds.
                return SyncCommandStatus.OK;
            }
        }
                
        /// <summary>
        /// Gets or sets the aggregate status of this SyncCommand transaction.
        /// </summary>
        /// <value>The status of this SyncCommand transaction.</value>
        public override ValueType AggregateStatus
        {
            get
            {
                // Returns the raw combined flags, unlike DisplayStatus, which picks only the most
                // serious one.
                return this.aggregateStatus;
            }

            set
            {
                // The cast throws when the value is not a boxed SyncCommandStatus, so callers must
                // pass that enum type.
                this.aggregateStatus = (SyncCommandStatus)value;
            }
        }

        /// <summary>
        /// Sets the appropriate status value.
        /// <remarks>Don't set OK status explicitly</remarks>
        /// </summary>
        /// <param name="status"></param>
        public override void setStatus(ValueType status)
        {
            // The flag is OR-ed in only when absent; the combined value keeps every earlier flag.
            if (!this.hasStatus(status))
            {
                // OK is not to be set this way. If OK is zero, hasStatus(OK) is always true, so
                // this line never runs for it.
                this.aggregateStatus |= (SyncCommandStatus)status;
            }
        }

        /// <summary>
        /// Removes the appropriate status value.
        /// </summary>
        /// <param name="status">The type of status to remove.</param>
        public override void removeStatus(ValueType status)
        {
            // The presence check matters because XOR toggles: without it, removing an absent flag
            // would set it instead.
            if (this.hasStatus(status))
            {
                // A status made of several bits is removed only when all of them are present, and
                // then all of them are cleared.
                this.aggregateStatus ^= (SyncCommandStatus)status;
            }
        }
        
        /// <summary>
        /// Determines whether this SyncCommand transaction has the provided status.
        /// </summary>
        /// <param name="status">The type of status to check for.</param>
        /// <returns>
        /// 	<c>true</c> if [has status] [the specified status]; otherwise, <c>false</c>.
        /// </returns>
        public override bool hasStatus(ValueType status)
        {
            // True only when every bit of the given status is present, so a combined status needs
            // all of its parts. A zero status is always reported as present.
            if ((this.aggregateStatus & (SyncCommandStatus)status) == (SyncCommandStatus)status)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this job is disabled.
        /// </summary>
        /// <value><c>true</c> if disabled; otherwise, <c>false</c>.</value>
        public bool Disabled
        {
            get
            {
                return this.disabled;
            }

            set
            {
                this.disabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the start date time.
        /// </summary>
        /// <value>The start date time.</value>
        public DateTime StartDateTime
        {
            get
            {
                return this.startDateTime;
            }

            set
            {
                this.startDateTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the end date time.
        /// </summary>
        /// <value>The end date time.</value>
        public DateTime EndDateTime
        {
            get
            {
                return this.endDateTime;
            }

            set
            {
                this.endDateTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of add folders.
        /// </summary>
        /// <value>The number of add folders.</value>
        public long NumAddFolders
        {
            get
            {
                return this.numAddFolders;
            }

            set
            {
                this.numAddFolders = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of add documents.
        /// </summary>
        /// <value>The number of add documents.</value>
        public long NumAddDocuments
        {
            get
            {
                return this.numAddDocuments;
            }

            set
            {
                this.numAddDocuments = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of delete folders.
        /// </summary>
        /// <value>The number of delete folders.</value>
        public long NumDeleteFolders
        {
            get
            {
                return this.numDeleteFolders;
            }

            set
            {
                this.numDeleteFolders = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of delete documents.
        /// </summary>
        /// <value>The number of delete documents.</value>
        public long NumDeleteDocuments
        {
            get
            {
                return this.numDeleteDocuments;
            }

            set
            {
                this.numDeleteDocuments = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of update folders.
        /// </summary>
        /// <value>The number of update folders.</value>
        public long NumUpdateFolders1
        {
            // Reads and writes the same field as NumUpdateFolders, so the two properties always
            // hold the same value.
            get
            {
                return this.numUpdateFolders;
            }

            set
            {
                this.numUpdateFolders = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of update folders.
        /// </summary>
        /// <value>The number of update folders.</value>
        public long NumUpdateFolders
        {
            get
            {
                return this.numUpdateFolders;
            }

            set
            {
                this.numUpdateFolders = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of update documents.
        /// </summary>
        /// <value>The number of update documents.</value>
        public long NumUpdateDocuments 
        {
            get
            {
                return this.numUpdateDocuments;
            }

            set
            {
                this.numUpdateDocuments = value;
            }
        }

        /// <summary>
        /// Creates and returns the proxy.
        /// </summary>
        /// <returns>The proxy.</returns>
        protected override AbstractProxy createProxy()
        {
            // The base proxy factory is routed to the subclass's sync-specific proxy.
            return this.createSyncCommandProxy();
        }

        /// <summary>
        /// Gets or sets the groupsToSendAlert.
        /// </summary>
        /// <value>The groupsToSendAlert.</value>
        public IWorkspaceUserGroup[] GroupsToSendAlert
        {
            get 
            {
                return this.groupsToSendAlert; 
            }

            set 
            {
                this.groupsToSendAlert = value; 
            }
        }

        /// <summary>
        /// Instance of internal business object
        /// </summary>
        /// <value></value>
        public IBusinessObject InternalBusinessObject
        {
            get
            {
                // Not cached: each read calls the subclass factory again, which may build a new
                // object every time.
                return this.getInternalBusinessObject();
            }
        }

        /// <summary>
        /// Add handling logic of action to the dictionary of handlers
        /// </summary>
        protected override void addHandlers()
        {
            // Each action type maps to one handler, so a proxy call with that action is sent here.
            this.addHandler(typeof(SyncCommandActionGetCommandDetails), new ActionHandler(this.handleGetCommandDetails));
            this.addHandler(typeof(SyncCommandActionInternalBusinessObject), new ActionHandler(this.handleGetInternalBusinessObject));
        }

        /// <summary>
        /// Handles the get internal business object.
        /// </summary>
        /// <param name="baseAction">The base action.</param>
        /// <returns></returns>
        private object handleGetInternalBusinessObject(AbstractAction baseAction)
        {
            object returnObject = null;

            // Anything other than this action type gets null back instead of an exception.
            if (baseAction is SyncCommandActionInternalBusinessObject)
            {
                returnObject = this.InternalBusinessObject;
            }

            return returnObject;
        }

        /// <summary>
        /// Handles the get command details.
        /// </summary>
        /// <param name="baseAction">The base action.</param>
        /// <returns></returns>
        private object handleGetCommandDetails(AbstractAction baseAction)
        {
            // Delegates to the subclass, so the content of the details depends on the concrete
            // command.
            return this.getCommandDetails();
        }
        #endregion

        /// <summary>
        /// Display name of the object the command works on.
        /// </summary>
        public string DisplayNameInternalObject
        {
            get
            {
                IBusinessObject internalObject = InternalBusinessObjectRef;
                return (internalObject == null) ? null : internalObject.DisplayName;
            }
        }

        /// <summary>
        /// The object the command works on, as the subclass gives it.
        /// </summary>
        public IBusinessObject InternalBusinessObjectRef
        {
            get { return this.getInternalBusinessObject(); }
        }
    }
}
