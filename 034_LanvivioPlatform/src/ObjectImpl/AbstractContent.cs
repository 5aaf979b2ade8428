/*
 * Provides the shared base for content objects such as folders and documents: identity, naming,
 * size, index and sync state, plus lists of applied, staged and original group permissions and
 * generated user permissions. Action objects reach it through handlers registered in addHandlers
 * and AddReverseHandlers, which delegate to public methods or to abstract members that subclasses
 * implement. Staged permissions are merged up the parent chain, and aggregated permissions are
 * pushed down into child folders. The Can* checks turn workspace and status state into Response
 * values. The index repair methods set a new index, mark a change status and log old and new
 * display names to an IndexErrorReport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// Subclasses supply naming, indexing, permission, proxy and comparison behaviour through the
    /// abstract members. This class keeps the common state and gives it to proxies, serialization
    /// and the registered action handlers.
    /// </summary>
    [Serializable]
    public abstract class AbstractContent : AbstractBusinessObject, IContent, IComparable<AbstractContent>
    {
        public string suffix;
        protected bool resetAvailActionsListFlag;
        public bool IsPermissionLoaded;
        private string originalParent;
        private string parentID;
        private string currentID;
        private string sourceCurrentID;
        private string version;
        private string iLorderNumber;
        private long iLsortOrder;
        /// <summary>
        /// Created only by the workspace constructor and replaced by the deserialization
        /// constructor. After the parameterless constructor it stays null until the Indexer setter
        /// is called, so the index methods below need an Indexer assigned first.
        /// </summary>
        private Indexer indexer;
        private string localSystemFilePath;
        private bool isErrorConvertingToPDF;
        private DateTime? lastUpdatedDate;
        private long level;
        private SynchronizeStatus synchStatus;
        private bool hasSynchronize;
        private string originalName;
        private string name;
        private long size;
        private string displayType;
        private bool hasNotDeletedContainerChildrens;
        private bool hasDeletedContainerChildrens;
        public abstract DateTime? getLastUpdatedDate();
        public abstract void CopyPrefix();
        public abstract void appendSuffix(int number);
        public abstract string getName();
        public abstract Response Rename(string newName);
        public abstract NameValidationResponse validateRename(string newName);
        public abstract IndexingErrorResponce validateIndexing(string newIndex);
        public abstract long getSize();
        public abstract string getDisplayType();
        public abstract bool checkForTheParent(AbstractFolder content);
        public abstract WSBResponse SetContentGroupPermissions(GroupPermissionObject[] groupPermissions, bool replace);
        public abstract void SetStagedGroupPermissions(IGroupPermission[] groupPermission, bool createNew);
        public abstract void replaceThis(AbstractContent abc);
        public abstract long MaxNameLength { get; }
        public abstract void setParent(AbstractFolder folder);
        public abstract bool EffectiveDateHasChanged { get; set; }
        public abstract DateTime? GetEffectiveDate();
        public abstract void setEffectiveDate(DateTime? newEffectiveDate);
        public abstract Response setDCMSettings(IBusinessObject[] items, DateTime? p_EffectiveDate, bool p_privateContent);
        public abstract int getOrderNumber();
        public abstract void setOrderNumber();
        public abstract int getOrderNumberRelativeToCollection();
        public abstract void RemoveIndexFromUnindexFolder(IndexErrorReport indexErrorReportCol);
        public abstract bool EvaluateAndAdjustDuplicateNames(bool onlyEvaluate);
        public abstract bool EvaluateDuplicateNames(string contentName);
        protected abstract ContentProxy createDerivedProxy();
        public abstract List<CompareResult> Compare();
        public abstract GroupPermissionSet GetPermissionApplied(IWorkspaceUserGroup workspaceGroup);
        protected abstract void ApplySuffix(int suffixVal);

        /// <summary>
        /// Calls the base registration first and then adds the undo handler for rename. It reads
        /// the property snapshot that handleRename stores on the same FolderActionRename instance.
        /// </summary>
        protected override void AddReverseHandlers()
        {
            base.AddReverseHandlers();
            AddReverseHandler(typeof(FolderActionRename), reverseHandleRename);
        }

        /// <summary>
        /// Reverse handle for rename
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private Object reverseHandleRename(IReversibleAction baseAction)
        {
            // Undoes a rename by writing back the values that handleRename saved under the keys
            // "Name" and "AggregateStatus". The keys must match those used there exactly, or the
            // lookup below silently finds nothing. Values are written to the acting object, which
            // may be a different content than this one.
            if (null != baseAction && baseAction is FolderActionRename)
            {
                //Dirty check
                FolderActionRename folderActionRename = baseAction as FolderActionRename;
                if (null != folderActionRename.ActingObject && folderActionRename.ActingObject is AbstractContent &&
                    null != folderActionRename.PropertyList && folderActionRename.PropertyList.Count > 0)
                {
                    AbstractContent abscontent = folderActionRename.ActingObject as AbstractContent;
                    // Each key is restored on its own, so a snapshot that holds only one of the
                    // two entries still restores that one. Restoring Name sets the backing field
                    // directly and does not go through the abstract Rename.
                    if (folderActionRename.PropertyList.ContainsKey("Name"))
                    {
                        abscontent.Name = (string)folderActionRename.PropertyList["Name"];
                    }
                    if (folderActionRename.PropertyList.ContainsKey("AggregateStatus"))
                    {
                        abscontent.AggregateStatus = (ChangeStatus)folderActionRename.PropertyList["AggregateStatus"];
                    }
                    //Mark the imgae object as dirty so that the folderobject reflects modified status
                    abscontent.MarkDirty();
                }

                // Reverses the Workspace dirty flag
                if (folderActionRename.WorkspaceContentChanged.HasValue)
                {
                    // Puts the workspace's changed flag back to the value captured before the
                    // rename. This runs even when the property list was empty.
                    Workspace.IsContainChanged = folderActionRename.WorkspaceContentChanged.Value;
                }
            }
            // The reverse handler returns no value whether or not anything was restored.
            return null;
        }

        /// <summary>
        /// Calls the one-argument SetContentGroupPermissions overload, which replaces
        /// groupPermissionList, and not the abstract two-argument overload. It then flags
        /// PermissionChanged and marks the object dirty so the change is picked up later.
        /// </summary>
        public virtual void SetGroupPermissions(IGroupPermission[] groupPermission)
        {
            SetContentGroupPermissions(groupPermission);
            setStatus(ChangeStatus.PermissionChanged);
            MarkDirty();
        }

        public string OriginalParent
        {
            get
            {
                return originalParent;
            }
            set
            {
                originalParent = value;
            }
        }

        public string ParentID
        {
            get
            {
                return parentID;
            }
            set
            {
                parentID = value;
            }
        }

        public string CurrentID
        {
            get
            {
                return currentID;
            }
            set
            {
                currentID = value;
            }
        }

        public string SourceCurrentID
        {
            get
            {
                return sourceCurrentID;
            }
            set
            {
                sourceCurrentID = value;
            }
        }

        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }

        public string ILorderNumber
        {
            get
            {
                return iLorderNumber;
            }
            set
            {
                iLorderNumber = value;
            }
        }

        public long ILsortOrder
        {
            get
            {
                return iLsortOrder;
            }
            set
            {
                iLsortOrder = value;
            }
        }

        /// <summary>
        /// Filled lazily by GetUserPermissions. IsPermissionApplied treats any entry here as an
        /// applied permission.
        /// </summary>
        private List<UserPermission> userPermissionList = new List<UserPermission>();
        private List<GroupPermission> groupPermissionList = new List<GroupPermission>();
        /// <summary>
        /// Read by SetAggregatedPermissionsFromParent. When the current list is empty but this one
        /// is not, it still marks the content as permission-changed.
        /// </summary>
        private List<GroupPermission> originalPermissionList = new List<GroupPermission>();
        /// <summary>
        /// Read by MergeStagingPermissions as the source of staged entries.
        /// SetStagedGroupPermissions and RevertStagedGroupPermissions clear this list in place,
        /// while SetNewContentStagedGroupPermissions replaces it with a new list.
        /// </summary>
        private List<GroupPermission> stagedGroupPermissionList = new List<GroupPermission>();
        private List<GroupPermission> revokedGroupPermissionList = new List<GroupPermission>();
        public Dictionary<IWorkspaceUserGroup, GroupPermissionSet> wsGroupPermissionList = new Dictionary<IWorkspaceUserGroup, GroupPermissionSet>();
        private string updateReason = string.Empty;
        /// <summary>
        /// Returned only as a copy through ContentVersions. SetContentVersions swaps in the
        /// caller's list object.
        /// </summary>
        private List<ContentVersion> contentVersions = new List<ContentVersion>();
        protected List<CompareResult> compareResults = new List<CompareResult>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="workspace"></param>
        public AbstractContent(AbstractWorkspace workspace) : base(workspace)
        {
            // Only this constructor and the deserialization constructor create an Indexer; the
            // parameterless constructor leaves it null.
            indexer = new Indexer();
        }

        public Indexer Indexer
        {
            get
            {
                return indexer;
            }
            set
            {
                indexer = value;
            }
        }

        /// <summary>
        /// Determines if the content supports permissions.
        /// No group or user permissions needs to be set on inherit permissions
        /// </summary>
        /// <returns></returns>
        public virtual bool IsPermissionSupported
        {
            get
            {
                // Defaults to false; subclasses that support permissions override this.
                return false;
            }
        }

        /// <summary>
        /// Determines if the content supports permissions.
        /// No group or user permissions needs to be set on inherit permissions
        /// </summary>
        /// <returns></returns>
        public virtual IPermission Permission
        {
            get
            {
                return permission;
            }
            set
            {
                this.permission = value;
            }
        }

        /// <summary>
        /// Excludes the permission object from field-based serialization, and the deserialization
        /// constructor does not restore it. After a round trip Permission is null until it is set
        /// again.
        /// </summary>
        [NonSerialized]
        private IPermission permission;

        public string LocalSystemFilePath
        {
            get
            {
                return localSystemFilePath;
            }
            set
            {
                localSystemFilePath = value;
            }
        }

        public string UpdateReason
        {
            get
            {
                return updateReason;
            }
            set
            {
                updateReason = value;
            }
        }

        /// <summary>
        /// Returns if the document could be converted to PDF
        /// </summary>
        public bool IsErrorConvertingToPDF
        {
            get
            {
                return isErrorConvertingToPDF;
            }
            set
            {
                isErrorConvertingToPDF = value;
            }
        }

        /// <summary>
        /// Returns the document versions for the document
        /// </summary>
        public ContentVersion[] ContentVersions
        {
            get
            {
                // Hands out an array copy, so callers cannot change the stored list through it.
                // This throws if SetContentVersions was given null.
                return contentVersions.ToArray();
            }
        }

        /// <summary>
        /// Sets the document versions for the document
        /// </summary>
        public void SetContentVersions(List<ContentVersion> contentVersions)
        {
            // Stores the caller's list itself, so later changes the caller makes to that list show
            // up here.
            this.contentVersions = contentVersions;
        }

        /// <summary>
        /// Lets the subclass create its specific proxy, then copies the shared state onto it. Any
        /// new shared field has to be added here to reach the proxy.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            ContentProxy contentProxy = createDerivedProxy();
            contentProxy.HasDeletedContainerChildrens = HasDeletedContainerChildrens;
            contentProxy.HasNotDeletedContainerChildrens = HasNotDeletedContainerChildrens;
            contentProxy.DisplayType = DisplayType;
            contentProxy.Size = Size;
            contentProxy.LastUpdatedDate = LastUpdatedDate;
            // The proxy name comes from the abstract getName, not from the Name property, so a
            // subclass can present a name different from the stored field.
            contentProxy.Name = getName();
            contentProxy.CurrentID = CurrentID;

            return contentProxy;
        }

        /// <summary>
        /// Read-only here; the value changes only through setLastUpdatedDate or deserialization,
        /// separate from the abstract getLastUpdatedDate.
        /// </summary>
        public DateTime? LastUpdatedDate
        {
            get
            {
                return lastUpdatedDate;
            }
        }

        public DateTime? EffectiveDate
        {
            get
            {
                // Always delegates to the subclass's GetEffectiveDate; nothing is cached in this
                // class.
                return GetEffectiveDate();
            }
        }

        public void setLastUpdatedDate(DateTime? pLastUpdatedDate)
        {
            lastUpdatedDate = pLastUpdatedDate;
        }

        /// <summary>
        /// Chooses the name length limit from the runtime class name, not through polymorphism. A
        /// subclass with an unlisted name gets 0, and renaming one of the listed classes silently
        /// falls back to 0.
        /// </summary>
        public int GetMaxLimit()
        {
            long maxLength = 0;
            // Matches GetType().Name, the short name of the most derived class. A subclass of
            // X5Folder with its own name does not match the X5Folder case.
            switch (GetType().Name)
            {
                case "X5Publication":
                    maxLength = X5PublicationValidation.Length;
                    break;
                case "X5Folder":
                    maxLength = X5FolderValidation.Length;
                    break;
                case "X5Attachment":
                    maxLength = X5AttachmentValidation.Length;
                    break;
                case "MnAFolder":
                    // This is the only case that asks the workspace at run time; the other cases
                    // read fixed Length values from validation types.
                    maxLength = Workspace.GetMaxFolderNameLength();
                    break;
                case "MnADocument":
                    maxLength = ArcDocumentValidation.Length;
                    break;
                // The 0 written here is the same value as the initializer, so unknown types report
                // a limit of 0.
                default:
                    maxLength = 0;
                    break;
            }

            // Convert.ToInt32 throws OverflowException if the long limit is outside the Int32
            // range.
            return Convert.ToInt32(maxLength);
        }

        public long Level
        {
            get
            {
                return level;
            }
            set
            {
                level = value;
            }
        }

        public SynchronizeStatus SynchStatus
        {
            get
            {
                return synchStatus;
            }
            set
            {
                synchStatus = value;
            }
        }

        public bool HasSynchronize
        {
            get
            {
                return hasSynchronize;
            }
            set
            {
                hasSynchronize = value;
            }
        }

        public string OriginalName
        {
            get
            {
                return originalName;
            }
            set
            {
                originalName = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Size and DisplayType are set through setSize and setDisplayType. The abstract getSize
        /// and getDisplayType are separate, and the index methods use getDisplayType, not
        /// DisplayType.
        /// </summary>
        public long Size
        {
            get
            {
                return size;
            }
        }

        public void setSize(long pSize)
        {
            size = pSize;
        }

        public string DisplayType
        {
            get
            {
                return displayType;
            }
        }

        public void setDisplayType(string pDisplayType)
        {
            displayType = pDisplayType;
        }

        public bool HasNotDeletedContainerChildrens
        {
            get
            {
                return hasNotDeletedContainerChildrens;
            }
        }

        public void setHasNotDeletedContainerChildrens(bool pHasNotDeletedContainerChildrens)
        {
            hasNotDeletedContainerChildrens = pHasNotDeletedContainerChildrens;
        }

        public bool HasDeletedContainerChildrens
        {
            get
            {
                return hasDeletedContainerChildrens;
            }
        }

        public void setHasDeletedContainerChildrens(bool pHasDeletedContainerChildrens)
        {
            hasDeletedContainerChildrens = pHasDeletedContainerChildrens;
        }

        /// <summary>
        /// Method to generate the new index of the item different and auto assign it. Currently not implemented.
        /// </summary>
        /// <returns></returns>
        public string createIndexForMovedEntity()
        {
            return null;
        }

        /// <summary>
        /// Method to find the empty index on the same iLevel and re-assign it.
        /// </summary>
        /// <param name="newIndex"></param>
        /// <param name="indexErrorReportCol"></param>
        public void MakeIndexContigousOnSameLevel(string newIndex, IndexErrorReport indexErrorReportCol)
        {
            //Earlier Index Persisted in Object Registry
            string oldName = getDisplayName();

            //Save the new Index in Object Registry
            Indexer.SetIndex(newIndex);

            //New Index save in object registry
            string newName = getDisplayName();

            //Set the index status
            setStatus(ChangeStatus.Reindexed);

            //Get Content Type
            string type = getDisplayType();
            // The display name is read before and after SetIndex so both can go to
            // CreateIndexError, new name first and old name second. The report code depends only
            // on whether getDisplayType returns the folder type, the publication type or anything
            // else.
            if (type == TypeCollection.FOLDER_TYPE)
            {
                indexErrorReportCol.CreateIndexError(newName, oldName, "IL_2_13_011", type);
            }
            else if (type == TypeCollection.PUBLICATION_TYPE)
            {
                indexErrorReportCol.CreateIndexError(newName, oldName, "IL_2_13_010", type);
            }
            else
            {
                // Any type other than folder and publication, including a null type, gets this
                // third code.
                indexErrorReportCol.CreateIndexError(newName, oldName, "IL_2_13_009", type);
            }
        }

        /// <summary>
        /// Method to change the index of the items that are not in their original location 
        /// (lower-level content that moved to a different hierarchy) or that are out of order 
        /// (correct Index node value, but no parent folder) to match the hierarchy of the items.
        /// </summary>
        /// <param name="newIndex"></param>
        /// <param name="indexErrorReportCol"></param>
        public void ChangeIndexAsPerParentHierarchy(string newIndex, IndexErrorReport indexErrorReportCol)
        {
            //Earlier Index Persisted in Object Registry
            string oldName = getDisplayName();

            //Save the new Index in Object Registry
            Indexer.SetIndex(newIndex);

            //New Index save in object registry
            string newName = getDisplayName();

            //Set the index status
            setStatus(ChangeStatus.Reindexed);

            //Get Content Type
            string type = getDisplayType();
            // Same flow as MakeIndexContigousOnSameLevel: set the index, flag Reindexed and
            // report. Only the three report codes differ, which lets the report tell the two
            // repair cases apart.
            if (type == TypeCollection.FOLDER_TYPE)
            {
                indexErrorReportCol.CreateIndexError(newName, oldName, "IL_2_13_008", type);
            }
            else if (type == TypeCollection.PUBLICATION_TYPE)
            {
                indexErrorReportCol.CreateIndexError(newName, oldName, "IL_2_13_007", type);
            }
            else
            {
                indexErrorReportCol.CreateIndexError(newName, oldName, "IL_2_13_006", type);
            }
        }

        /// <summary>
        /// Method to change the index of lower-level content that contained a values as 
        /// its Index node to values that are contiguous with the first item that contains Index.
        /// Method would be used for unindexed item which is after index item
        /// </summary>
        /// <param name="newIndex"></param>
        /// <param name="indexErrorReportCol"></param>
        public void SetIndexForUnindexItemUnderIndexItem(string newIndex, IndexErrorReport indexErrorReportCol)
        {
            //Earlier Index Persisted in Object Registry
            string oldName = getDisplayName();

            //Save the new Index in Object Registry
            Indexer.SetIndex(newIndex);

            //New Index save in object registry
            string newName = getDisplayName();

            //Set the index status
            setStatus(ChangeStatus.Indexed);

            //Get Content Type
            string type = getDisplayType();
            // Unlike the other repair methods, this one flags Indexed, not Reindexed. The content
            // had no index before, and CheckIfIndexChanged treats the two statuses as separate
            // flags.
            if (type == TypeCollection.FOLDER_TYPE)
            {
                indexErrorReportCol.CreateIndexError(newName, oldName, "IL_2_13_005", type);
            }
            else if (type == TypeCollection.PUBLICATION_TYPE)
            {
                indexErrorReportCol.CreateIndexError(newName, oldName, "IL_2_13_004", type);
            }
            else
            {
                indexErrorReportCol.CreateIndexError(newName, oldName, "IL_2_13_003", type);
            }
        }

        /// <summary>
        /// Method to change the index of a top-level content where it contained a value such that Index node set to 1. 
        /// Method would be used for unindexed item which is after index item
        /// </summary>
        /// <param name="newIndex"></param>
        /// <param name="indexErrorReportCol"></param>
        public void SetIndexOneForTopLevelContent(string newIndex, IndexErrorReport indexErrorReportCol)
        {
            //Earlier Index Persisted in Object Registry
            string oldName = getDisplayName();

            //Save the new Index in Object Registry
            Indexer.SetIndex(newIndex);

            //New Index save in object registry
            string newName = getDisplayName();

            //Set the index status
            setStatus(ChangeStatus.Reindexed);

            //Get Content Type
            string type = getDisplayType();
            // Top-level repairs always use a single report code, whatever the content type.
            indexErrorReportCol.CreateIndexError(newName, oldName, "IL_2_13_002", type);
        }

        /// <summary>
        /// Method to remove the Indexes from the items that do not support 1-level deep containers.
        /// </summary>
        /// <param name="indexErrorReportCol"></param>
        public void RemoveIndex(IndexErrorReport indexErrorReportCol)
        {
            //Earlier Index Persisted in Object Registry
            string oldName = getDisplayName();

            //Remove the Index
            Indexer.RemoveIndex();
            // Runs after the index is removed and before the new display name is read, so any
            // rename it makes to settle duplicate names appears in the name reported. Passing
            // false asks it to adjust, not just evaluate.
            EvaluateAndAdjustDuplicateNames(false);

            //New Index save in object registry
            string newName = getDisplayName();

            //Set the index status
            setStatus(ChangeStatus.IndexRemoved);

            //Get Content Type
            string type = getDisplayType();
            // The entry records the name before and after index removal and duplicate adjustment,
            // with IndexRemoved already set on the object.
            indexErrorReportCol.CreateIndexError(newName, oldName, "IL_2_13_001", type);
        }

        /// <summary>
        /// Search for index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns>SearchResult</returns>
        public virtual Platform.Preprocess.SearchResult SearchIndex(Platform.Preprocess.Index index)
        {
            // Compares the searched index with one built from this content's current index. This
            // has side effects: when replacement is allowed, a matching content deletes itself.
            Platform.Preprocess.SearchResult searchResult = new Platform.Preprocess.SearchResult();

            // Get workspace preference
            WorkspacePreferences workspacePreferences = Workspace.RetrieveWorkspaceOption();

            // Get the current index
            Platform.Preprocess.Index currentIndex          = Preprocess.Index.Create(this.Indexer.Index);

            // Are we looking for the current index?
            if (index.Equals(currentIndex))
            {
                // With replacement off, a match reports the index as taken and returns this
                // content as the holder, so the caller can point to it.
                if (workspacePreferences.ReplacementOption == false)
                {
                    searchResult.Status = Platform.Preprocess.IndexStatus.INDEX_TAKEN;
                    searchResult.Target = this;
                }
                else
                {
                    // With replacement on, the matching content frees the index by deleting
                    // itself, and the caller sees INDEX_AVAIL.
                    searchResult.Status = Platform.Preprocess.IndexStatus.INDEX_AVAIL;
                    
                    //Remove this content from its parent
                    this.Delete();
                    // Marking dirty after Delete makes sure the removal is picked up as a change.
                    this.MarkDirty();
                }
            }
            else
            {
                // A different index gives INDEX_ILLEGAL, not available. The result only describes
                // whether this content holds the index.
                searchResult.Status = Platform.Preprocess.IndexStatus.INDEX_ILLEGAL;
            }

            return searchResult;
        }
        /// <summary>
        /// To determine whether the user can set Permission
        /// </summary>
        /// <param name="selectedObjects"></param>
        /// <returns>Response. No - 0, Yes - 1</returns>
        public Response CanPermission(IBusinessObject[] selectedObjects)
        {
            // Each check, in order, can end with Success. Failure is returned only when no rule
            // applies. Example: in a workspace without Arc, not frozen, with two uncommitted
            // documents selected and at least one group not deleted, every check fails and the
            // result is Failure.
            ILCLogging.HandleLogging("Entered AbstractContent CanPermission ");
            Response option = Response.Failure;
            try
            {
                // The freeze check comes first. When isFreezeIndex returns Failure, the method
                // returns Success at once without looking at the selection.
                if (Workspace.isFreezeIndex() == Response.Failure)
                {
                    option = Response.Success;
                    return option;
                }
                // In Arc workspaces, a user who has neither workspace lead rights nor folder
                // permission rights gets Success here and returns early.
                if (Workspace.ArcEnabled)
                {
                    if (!(Workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.WORKSPACE_LEAD) 
                        || (Workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.FolderPermission))))
                    {
                        // does not have workspace permission or lead rights
                        option = Response.Success;
                        return option;
                    }
                }
                // If any selected item has committed status, option becomes Success. Later checks
                // only run their change when option is still Failure, so this result stands.
                foreach (IBusinessObject item in selectedObjects)
                {
                    if (item.hasStatus(ChangeStatus.STATUS_COMMITTED))
                    {
                        option = Response.Success;
                        break;
                    }
                }

                // With folder permissioning on, a selection with no folders and no documents,
                // including an empty one, gives Success. Other object types are not counted.
                if (Workspace.ArcEnabled)
                {
                    if (Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                    {
                        int folderCount = 0;
                        int documentCount = 0;

                        foreach (IBusinessObject item in selectedObjects)
                        {
                            if (item is AbstractFolder)
                            {
                                folderCount++;
                            }
                            else if (item is AbstractDocument)
                            {
                                documentCount++;
                            }
                        }

                        // Counts of one or more in either category leave option unchanged for the
                        // next step.
                        if (folderCount == 0 && documentCount == 0)
                        {
                            option = Response.Success;
                        }
                    }
                }

                // Reached only while option is still Failure. The last step depends on the
                // workspace's groups.
                if (option == Response.Failure)
                {
                    // With Arc folder permissioning, the answer depends only on
                    // IsAllGroupsDeleted: Success if every group is deleted, Failure otherwise.
                    if (Workspace.ArcEnabled && Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                    {
                        if (Workspace.IsAllGroupsDeleted())
                        {
                            option = Response.Success;
                        }
                        else
                        {
                            option = Response.Failure;
                        }
                    }
                    else
                    {
                        // GetFlatContentList expands the selection, and GetWorkspaceGroups is
                        // called with true. If either result is null or empty, the code jumps to
                        // the else branch, which returns Success.
                        IBusinessObject[] wsCompleteContentList = Workspace.GetFlatContentList(selectedObjects);
                        IWorkspaceUserGroup[] wsGroupList = Workspace.GetWorkspaceGroups(true);

                        // Only when there is content and there are groups does the outcome depend
                        // on IsAllGroupsDeleted, the same way as in the Arc branch.
                        if ((wsCompleteContentList != null && wsCompleteContentList.Length > 0)
                            && (wsGroupList != null && wsGroupList.Length > 0))
                        {
                            if (Workspace.IsAllGroupsDeleted())
                            {
                                option = Response.Success;
                            }
                            else
                            {
                                option = Response.Failure;
                            }
                        }
                        else
                        {
                            option = Response.Success;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during the checks, including a null selection array, is passed to
                // ILCException.HandleException and the result becomes Success.
                option = Response.Success;
                ILCException.HandleException(ex);
            }
            ILCLogging.HandleLogging("Exiting AbstractContent CanPermission ");
            return option;
        }

        /// <summary>
        /// To determine whether the user can Delete
        /// </summary>
        /// <param name="selectedObjects"></param>
        /// <returns>Response. No - 0, Yes - 1</returns>
        public Response CanDelete(IBusinessObject[] selectedObjects)
        {
            // Success if the freeze check returns Failure or any selected item is committed;
            // otherwise Failure. An empty selection gives Failure.
            ILCLogging.HandleLogging("Entered AbstractContent CanDelete ");
            Response option = Response.Failure;
            try
            {
                if (Workspace.isFreezeIndex() == Response.Failure)
                {
                    option = Response.Success;
                    return option;
                }
                // The loop stops at the first committed item; later items are not checked.
                foreach (IBusinessObject item in selectedObjects)
                {
                    if (item.hasStatus(ChangeStatus.STATUS_COMMITTED))
                    {
                        option = Response.Success;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception, such as from a null selection array, is handled and turns the
                // result into Success.
                option = Response.Success;
                ILCException.HandleException(ex);
            }
            ILCLogging.HandleLogging("Exiting AbstractContent CanDelete ");
            return option;
        }

        /// <summary>
        /// To determine whether the user can un-delete
        /// </summary>
        /// <param name="selectedObjects"></param>
        /// <returns>Response. No - 0, Yes - 1</returns>
        public Response CanUndelete(IBusinessObject[] selectedObjects)
        {
            // Stops at the first item that decides the result. A committed item counts only if its
            // parent is also committed. Any uncommitted item gives Success. Failure remains only
            // when every item is committed without a committed parent, or when the selection is
            // empty.
            ILCLogging.HandleLogging("Entered AbstractContent CanUndelete ");
            Response option = Response.Failure;
            try
            {
                if (Workspace.isFreezeIndex() == Response.Failure)
                {
                    option = Response.Success;
                    return option;
                }
                // Example: with [committed folder whose parent is not committed, uncommitted
                // document], the folder is skipped by continue and the document gives Success.
                foreach (IBusinessObject item in selectedObjects)
                {
                    if (item.hasStatus(ChangeStatus.STATUS_COMMITTED))
                    {
                        // Do not show Undelete Action if the parent is deleted
                        if (item is AbstractFolder)
                        {
                            AbstractFolder folder = (item as AbstractFolder);
                            // A committed folder with no parent, such as a root folder, is skipped
                            // rather than giving Success.
                            if (folder.Parent != null && (((IBusinessObject)folder.Parent).hasStatus(ChangeStatus.STATUS_COMMITTED)))
                            {
                                option = Response.Success;
                                break;
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else if (item is AbstractDocument && (((IBusinessObject)((item as AbstractDocument).Parent)).hasStatus(ChangeStatus.STATUS_COMMITTED)))
                        {
                            // Do not show Undelete Action if the parent is deleted
                            option = Response.Success;
                            // A committed document whose parent is committed decides the result at
                            // once.
                            break;
                        }
                        else
                        {
                            // Committed items that are neither folders nor documents, or documents
                            // whose parent is not committed, are skipped.
                            continue;
                        }
                    }
                    else
                    {
                        // The first uncommitted item gives Success, even if later items would have
                        // been skipped.
                        option = Response.Success;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                option = Response.Success;
                ILCException.HandleException(ex);
            }
            ILCLogging.HandleLogging("Exiting AbstractContent CanUndelete ");
            return option;
        }

        /// <summary>
        /// Determines whether the user can rename the item.
        /// </summary>
        /// <returns>Response</returns>
        public virtual Response CanRename()
        {
            // Success when isFreezeIndex returns Failure or this object has committed status;
            // Failure otherwise. Virtual, so subclasses can add rules.
            Response option = Response.Failure;
            if (Workspace.isFreezeIndex() == Response.Failure)
            {
                option = Response.Success;
                return option;
            }
            if (hasStatus(ChangeStatus.STATUS_COMMITTED))
            {
                option = Response.Success;
                return option;
            }
            return option;
        }

        #region IComparable<AbstractContent> Members

        /// <summary>
        /// Simple comparable implementation to compare two objects by Name
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(AbstractContent other)
        {
            // Sorts by Name using String.CompareTo, which is culture-sensitive. A null Name on
            // this object throws NullReferenceException, a null other throws as well, and a null
            // other.Name sorts before any non-null name.
            return Name.CompareTo(other.Name);
        }

        #endregion

        /// <summary>
        /// Gets the the PermissionApplied status
        /// </summary>
        public bool IsPermissionApplied
        {
            get
            {
                // True as soon as there is any user permission entry. Otherwise the virtual
                // GetGroupPermissions decides, so an override there also changes this result.
                bool isPermissionApplied = false;

                if ((userPermissionList != null) && (userPermissionList.Count > 0))
                {
                    isPermissionApplied = true;
                }

                if (isPermissionApplied == false)
                {
                    // This local array hides the groupPermissionList field within the getter.
                    IGroupPermission[] groupPermissionList = GetGroupPermissions();

                    if ((groupPermissionList != null) &&
                        (groupPermissionList.Length > 0))
                    {
                        isPermissionApplied = true;
                    }
                }

                return isPermissionApplied;
            }
        }

        /// <summary>
        /// Loads and returns the user permission for the document
        /// </summary>
        public IUserPermission[] GetUserPermissions()
        {
            // IMAGE EVENT REFRENCE TABLE
            if (this is AbstractDocument && Workspace != null && Workspace.ArcEnabled && hasStatus(ChangeStatus.Created))
            {
                // For a newly created Arc document, user permissions are built once and cached.
                // Later calls return the cached list as long as it is not empty.
                if (userPermissionList != null && userPermissionList.Count > 0)
                {
                    return userPermissionList.ToArray();
                }

                if (userPermissionList == null)
                {
                    userPermissionList = new List<UserPermission>();
                }

                // If the workspace returns no users, nothing is generated and the empty list is
                // returned as an empty array, not null.
                IWorkspaceUser[] wsUserList = Workspace.GetWorkspaceUsers();

                if (wsUserList != null && wsUserList.Length > 0)
                {
                    foreach (IWorkspaceUser wsUser in wsUserList)
                    {
                        if (wsUser != null && wsUser.UserDetails != null)
                        {
                            // Only these five roles get a generated entry. Each entry uses
                            // SecureView with full rights in the first two permission slots and
                            // none in the last three.
                            if (wsUser.UserDetails.Role == WorkspaceUserRoleType.STANDARD_USER
                                || wsUser.UserDetails.Role == WorkspaceUserRoleType.INVITED_OBSERVER
                                || wsUser.UserDetails.Role == WorkspaceUserRoleType.PRIMARY_OBSERVER
                                || wsUser.UserDetails.Role == WorkspaceUserRoleType.STANDARD_OBSERVER
                                || wsUser.UserDetails.Role == WorkspaceUserRoleType.UNREGISTERED_USER)
                            {
                                UserPermission userPermission = UserPermissionGenerator.Instance.GenerateUserPermission(Workspace, wsUser, ProtectionType.SecureView, PermissionApplied.Full, PermissionApplied.Full, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None);
                                // Add it to the permission list.
                                userPermissionList.Add(userPermission);
                            }
                        }
                    }
                    // The current user is added with the same settings when not already present,
                    // matched by CurrentId. A user outside the five roles still gets an entry this
                    // way. Only the current user is checked for duplicates in this branch.
                    if (Context.currentContext.User != null)
                    {
                        IWorkspaceUser currentUser = Workspace.GetUserByUserId(Context.currentContext.User.getUserID());
                        if (currentUser != null && userPermissionList.Find(userPermObj => userPermObj.WorkspaceUser.CurrentId == currentUser.CurrentId) == null)
                        {
                            UserPermission userPermission = UserPermissionGenerator.Instance.GenerateUserPermission(Workspace, currentUser, ProtectionType.SecureView, PermissionApplied.Full, PermissionApplied.Full, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None);
                            // Add it to the permission list.
                            userPermissionList.Add(userPermission);
                        }
                    }
                }

                // This branch always returns an array, possibly empty, unlike the branch below.
                return userPermissionList.ToArray();
            }
            // ORIGINAL IMAGING TABLE
            else if (this is AbstractDocument && Workspace != null && Workspace.ArcEnabled)
            {
                // For Arc documents that are not newly created, the list is not reset. Each call
                // adds only users of the listed roles that are missing, matched by CurrentId, so
                // repeated calls do not duplicate entries.
                if (userPermissionList == null)
                {
                    userPermissionList = new List<UserPermission>();
                }

                IWorkspaceUser[] wsUserList = Workspace.GetWorkspaceUsers();

                if (wsUserList != null && wsUserList.Length > 0)
                {
                    foreach (IWorkspaceUser wsUser in wsUserList)
                    {
                        if (wsUser != null && wsUser.UserDetails != null)
                        {
                            if (wsUser.UserDetails.Role == WorkspaceUserRoleType.STANDARD_USER
                                || wsUser.UserDetails.Role == WorkspaceUserRoleType.INVITED_OBSERVER
                                || wsUser.UserDetails.Role == WorkspaceUserRoleType.PRIMARY_OBSERVER
                                || wsUser.UserDetails.Role == WorkspaceUserRoleType.STANDARD_OBSERVER
                                || wsUser.UserDetails.Role == WorkspaceUserRoleType.UNREGISTERED_USER)
                            {
                                // The duplicate check lets the list grow as users join the
                                // workspace, without rebuilding entries that already exist.
                                if (userPermissionList.Find(userPermObj => userPermObj.WorkspaceUser.CurrentId == wsUser.CurrentId) == null)
                                {
                                    UserPermission userPermission = UserPermissionGenerator.Instance.GenerateUserPermission(Workspace, wsUser, ProtectionType.SecureView, PermissionApplied.Full, PermissionApplied.Full, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None);
                                    // Add it to the permission list.
                                    userPermissionList.Add(userPermission);
                                }
                            }
                        }
                    }
                }

                // An empty result here falls through to the final null return.
                if (userPermissionList != null && userPermissionList.Count > 0)
                {
                    return userPermissionList.ToArray();
                }
            }

            // Non-documents, documents without a workspace, and workspaces without Arc always
            // return null.
            return null;
        }

        /// <summary>
        /// Returns all group permissions and staged group permissions for the document
        /// Looks up the image version referance table to load group permission for the given Event
        /// </summary>
        public virtual IGroupPermission[] GetGroupPermissions()
        {
            // Returns a copy of the applied list. Subclasses can override this to merge staged or
            // inherited entries, and IsPermissionApplied and IsGroupPermissionApplied follow the
            // override.
            return GetContentGroupPermissions();
        }

        /// <summary>
        /// Returns all group permissions and staged group permissions for the document
        /// Looks up the image committed event to load group permission for the given Event
        /// </summary>
        public virtual IGroupPermission[] GetStagingGroupPermissions()
        {
            // Default returns a copy of the staged list; subclasses can override this.
            return GetContentStagingGroupPermissions();
        }

        public IGroupPermission[] GetContentStagingGroupPermissions()
        {
            // Array copies protect the lists from changes made to the returned array, but the
            // GroupPermission objects are shared.
            return stagedGroupPermissionList.ToArray();
        }

        public IGroupPermission[] GetContentGroupPermissions()
        {
            return groupPermissionList.ToArray();
        }

        public void SetAggregatedPermissionsForFolder(AbstractFolder folderObject, List<GroupPermission> aggregatedPermisisons)
        {
            // Walks down from folderObject, not from this. Every nested child folder, at any
            // depth, gets the same aggregatedPermisisons list, not its parent's newly aggregated
            // list. Documents are skipped, and folderObject itself is not changed.
            List<AbstractContent> lChildContent = folderObject.ChildrenObjects;

            if (lChildContent != null && lChildContent.Count > 0)
            {
                foreach (AbstractContent child in lChildContent)
                {
                    if (child is AbstractFolder)
                    {
                        (child as AbstractFolder).SetAggregatedPermissionsFromParent(aggregatedPermisisons);
                        // The recursion follows only folders, so depth is limited by the folder
                        // tree.
                        SetAggregatedPermissionsForFolder(child as AbstractFolder, aggregatedPermisisons);
                    }
                }
            }
        }

        public void RemoveSubFolderGroupPermissions(AbstractFolder folderObject)
        {
            // Gives every nested child folder of folderObject a new empty group list, at any
            // depth. folderObject's own list and all documents are left as they are.
            List<AbstractContent> lChildContent = folderObject.ChildrenObjects;

            if (lChildContent != null && lChildContent.Count > 0)
            {
                foreach (AbstractContent child in lChildContent)
                {
                    if (child is AbstractFolder)
                    {
                        (child as AbstractFolder).GroupPermissionList = new List<GroupPermission>();
                        // Each child gets a new empty list rather than having its old one cleared,
                        // so other holders of the old list still see its entries.
                        RemoveSubFolderGroupPermissions(child as AbstractFolder);
                    }
                }
            }
        }

        public List<GroupPermission> MergeStagingPermissions(List<GroupPermission> groupPermissionList)
        {
            // Adds staged entries from this content and then from each ancestor in turn into the
            // given list, changing that list in place. Entries are matched by group Id.Index and
            // WorkspaceId, and the first entry for a group wins. Example: the caller passes [G1],
            // this object stages [G1', G2], the parent stages [G2'', G3]; the result is [G1, G2,
            // G3].
            if (groupPermissionList == null)
            {
                groupPermissionList = new List<GroupPermission>();
            }

            try
            {
                // Reads through the StagingGroupPermissionList property, so it sees whichever list
                // object is currently set, including one assigned from outside.
                List<GroupPermission> stgPermissionList = this.StagingGroupPermissionList;

                // Add permissions that are staged.
                // The staging list will contain latest changes.
                if (stgPermissionList != null && stgPermissionList.Count > 0)
                {
                    foreach (var grpPermission in stgPermissionList)
                    {
                        // A group already in the list, from the caller or a closer level, keeps
                        // its entry, so values nearer the content override staged values from
                        // ancestors.
                        bool isGroupPermAlreadyPresent = false;

                        // Add it to the permission list.
                        if (groupPermissionList.Count > 0 && groupPermissionList.Find(grpPermObj => (grpPermObj.WorkspaceUserGroup.Id.Index == grpPermission.WorkspaceUserGroup.Id.Index && grpPermObj.WorkspaceUserGroup.Id.WorkspaceId == grpPermission.WorkspaceUserGroup.Id.WorkspaceId)) != null)
                        {
                            isGroupPermAlreadyPresent = true;
                        }

                        if (!isGroupPermAlreadyPresent)
                        {
                            groupPermissionList.Add(grpPermission);
                        }
                    }
                }

                // Only folders and documents have a parent. Other content stops the walk here.
                AbstractFolder parent = null;

                // Check if image has parent
                // Get the aggregated permissions
                if (this is AbstractDocument)
                {
                    parent = (this as AbstractDocument).Parent as AbstractFolder;
                }
                else if (this is AbstractFolder)
                {
                    parent = (this as AbstractFolder).Parent as AbstractFolder;
                }

                if (parent != null)
                {
                    // The recursion ends at the first ancestor that has no AbstractFolder parent.
                    groupPermissionList = parent.MergeStagingPermissions(groupPermissionList);
                }
            }
            catch (Exception ex)
            {
                // On an exception the error is handled and the list is returned as far as it was
                // merged.
                ILCException.HandleException(ex);
            }

            return groupPermissionList;
        }
        /// <summary>
        /// To set the Content Nrw Group Permissions
        /// </summary>
        /// <param name="groupPermissions"></param>
        public void SetContentGroupPermissions(IGroupPermission[] groupPermissions)
        {
            // Replaces the list object rather than clearing it, so earlier references to the old
            // list, such as one passed in through GroupPermissionList, keep their entries. A null
            // or empty input leaves this content with no applied group permissions.
            groupPermissionList = new List<GroupPermission>();

            if (groupPermissions != null && groupPermissions.Length > 0)
            {
                foreach (IGroupPermission groupPermission in groupPermissions)
                {
                    // The as cast adds null for any element that is not a GroupPermission.
                    this.groupPermissionList.Add(groupPermission as GroupPermission);
                }
            }
        }
        /// <summary>
        /// To set the Content new Staged Group Permissions
        /// </summary>
        /// <param name="groupPermissions"></param>
        public void SetNewContentStagedGroupPermissions(IGroupPermission[] groupPermissions)
        {
            // Unlike SetStagedGroupPermissions, this builds new GroupPermission and Permission
            // objects, so the staged entries do not share objects with the input.
            stagedGroupPermissionList = new List<GroupPermission>();

            if (groupPermissions != null && groupPermissions.Length > 0)
            {
                foreach (IGroupPermission groupPermission in groupPermissions)
                {
                    GroupPermission stagedGrpPerm = new GroupPermission();
                    // Each new object is registered in the ObjectRegistry under this content's
                    // workspace id and brought online before use.
                    stagedGrpPerm.Id = ObjectRegistry.getInstance().register(Id.WorkspaceId,stagedGrpPerm);
                    stagedGrpPerm.online();
                    stagedGrpPerm.WorkspaceUserGroup = groupPermission.WorkspaceUserGroup;

                    // This local Permission hides the permission field. Only control, see and
                    // protection type are copied; any other settings stay at their defaults.
                    Permission permission = new Permission();
                    permission.Id = ObjectRegistry.getInstance().register(Id.WorkspaceId, permission);
                    permission.online();
                    permission.IsControlAllowed = groupPermission.Permission.IsControlAllowed;
                    permission.IsSeeAllowed = groupPermission.Permission.IsSeeAllowed;
                    permission.ProtectionType = groupPermission.Permission.ProtectionType;
                    stagedGrpPerm.Permission = permission;

                    // Each new entry keeps the input's workspace group object, which is the only
                    // thing it shares with the input.
                    stagedGroupPermissionList.Add(stagedGrpPerm);
                }
            }
        }

        /// <summary>
        /// The setter stores the given list itself. Code such as RemoveSubFolderGroupPermissions
        /// and SetAggregatedPermissionsFromParent uses it to swap in new lists.
        /// </summary>
        public List<GroupPermission> GroupPermissionList
        {
            get
            {
                return groupPermissionList;
            }
            set
            {
                groupPermissionList = value;
            }
        }

        public List<UserPermission> UserPermissionList
        {
            get
            {
                return userPermissionList;
            }
            set
            {
                userPermissionList = value;
            }
        }

        /// <summary>
        /// The getter returns the live staged list that MergeStagingPermissions reads. Changes
        /// through this reference take effect right away.
        /// </summary>
        public List<GroupPermission> StagingGroupPermissionList
        {
            get
            {
                return stagedGroupPermissionList;
            }
            set
            {
                stagedGroupPermissionList = value;
            }
        }

        public List<GroupPermission> OriginalPermissionList
        {
            get
            {
                return originalPermissionList;
            }
            set
            {
                originalPermissionList = value;
            }
        }

        /// <summary>
        /// Applies and saves the permissions on the image 
        /// </summary>
        /// <param name="workspaceGroup"></param>
        /// <param name="permissionOptionType"></param>
        /// <param name="optionValue"></param>
        /// <returns></returns>
        public virtual WSBResponse SetPermissionApplied(IWorkspaceUserGroup workspaceGroup, PermissionOptionType permissionOptionType, bool optionValue)
        {
            // The workspace does the work: Workspace.SetContentGroupPermission receives this
            // content, the group and the option, and its Response becomes MainResponse.
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Failure;

            try
            {
                wsbResponse.MainResponse = Workspace.SetContentGroupPermission(this, workspaceGroup, permissionOptionType, optionValue);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                wsbResponse.MainResponse = Response.Success;
            }

            return wsbResponse;
        }

        /// <summary>
        /// method to check whether the index of the content changed or not
        /// </summary>
        protected void CheckIfIndexChanged()
        {
            // Clears the index change flags when the index is back at its original value, so an
            // index changed and then changed back is not reported as modified. The check uses ==
            // on the Index and OriginalIndex values.
            if (hasStatus(ChangeStatus.Indexed) || hasStatus(ChangeStatus.IndexRemoved) || hasStatus(ChangeStatus.Reindexed))
            {
                // When the index still differs, all three flags stay as they were.
                if (Indexer.Index == Indexer.OriginalIndex)
                {
                    if (hasStatus(ChangeStatus.Indexed))
                    {
                        removeStatus(ChangeStatus.Indexed);
                    }
                    if (hasStatus(ChangeStatus.IndexRemoved))
                    {
                        removeStatus(ChangeStatus.IndexRemoved);
                    }
                    if (hasStatus(ChangeStatus.Reindexed))
                    {
                        removeStatus(ChangeStatus.Reindexed);
                    }
                }
            }

        }

        /// <summary>
        /// Copies the image permissions
        /// </summary>
        /// <param name="targetContent"></param>
        protected void CopyContentPermissions(AbstractContent targetContent)
        {
            // Gives the target a new list built from this content's entries. Each group is looked
            // up again by CurrentID in the target's workspace, so the copies refer to the target's
            // own group objects.
            if (targetContent != null)
            {
                // The target's list is replaced before copying, so it ends up empty even if this
                // content has no entries.
                targetContent.GroupPermissionList = new List<GroupPermission>();

                // Copy Group Permission
                if ((GroupPermissionList != null) && GroupPermissionList.Count > 0)
                {
                    foreach (var grpPermission in GroupPermissionList)
                    {
                        if (grpPermission != null && grpPermission.WorkspaceUserGroup != null)
                        {
                            // Groups missing from the target workspace are skipped, as are null
                            // entries, entries without a group, and null results from the
                            // generator.
                            var wsGroup = targetContent.Workspace.GetGroup(grpPermission.WorkspaceUserGroup.CurrentID);
                            if (wsGroup != null)
                            {
                                // Protection type, see, control, create, folder create and folder
                                // update settings are all copied into a permission newly generated
                                // for the target.
                                GroupPermission newGrpPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(targetContent.Workspace, wsGroup, grpPermission.ProtectionType, grpPermission.SeeAllowed, grpPermission.ControlAllowed, grpPermission.CreateAllowed, grpPermission.FolderCreateAllowed, grpPermission.FolderCFUpdateAllowed);

                                // Add it to the permission list.
                                if (newGrpPermission != null)
                                {
                                    targetContent.GroupPermissionList.Add(newGrpPermission);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Save the content information in case of serialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void SetContentSerializationInfo(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // The key names here must match the ones read in the deserialization constructor.
                // Fields not written here, such as Version, user permissions and the staged and
                // original lists, come back with their initial values after a round trip.
                info.AddValue("Id", Id);
                info.AddValue("CurrentID", CurrentID);
                info.AddValue("SourceCurrentID", SourceCurrentID);
                info.AddValue("DisplayType", DisplayType);
                info.AddValue("GroupPermissionList", GroupPermissionList);
                info.AddValue("HasDeletedContainerChildrens", HasDeletedContainerChildrens);
                info.AddValue("HasNotDeletedContainerChildrens", HasNotDeletedContainerChildrens);
                info.AddValue("HasSynchronize", HasSynchronize);
                info.AddValue("ILorderNumber", ILorderNumber);
                info.AddValue("ILsortOrder", ILsortOrder);
                info.AddValue("Indexer", Indexer);
                info.AddValue("LastUpdatedDate", LastUpdatedDate);
                info.AddValue("Level", Level);
                info.AddValue("LocalSystemFilePath", LocalSystemFilePath);
                info.AddValue("Name", Name);
                info.AddValue("OriginalName", OriginalName);
                info.AddValue("OriginalParent", OriginalParent);
                info.AddValue("ParentID", ParentID);
                info.AddValue("Size", Size);
                info.AddValue("SynchStatus", SynchStatus);
                info.AddValue("UpdateReason", UpdateReason);

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                // The failure is logged and then rethrown as SaveRetrievePersistedDataException
                // with the original exception inside.
                throw new SaveRetrievePersistedDataException("Error saving AbstractContent", ex);
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public AbstractContent()
        {
        }

        /// <summary>
        /// Parameterized constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public AbstractContent(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // The Indexer set here is overwritten a few lines down by the deserialized one.
                indexer = new Indexer();
                Id = (ObjectId)PersistenceUtility.GetObjectPropertyValue(info, "Id", typeof(ObjectId));
                CurrentID = PersistenceUtility.GetStringPropertyValue(info, "CurrentID");
                SourceCurrentID = PersistenceUtility.GetStringPropertyValue(info, "SourceCurrentID");
                // Fields with no public setter (displayType, the two children flags,
                // lastUpdatedDate, size) are assigned directly. The others go through their
                // properties.
                displayType = PersistenceUtility.GetStringPropertyValue(info, "DisplayType");
                GroupPermissionList = (List<GroupPermission>)PersistenceUtility.GetObjectPropertyValue(info, "GroupPermissionList", typeof(List<GroupPermission>));
                hasDeletedContainerChildrens = PersistenceUtility.SetSerializedBoolValue(info, "HasDeletedContainerChildrens", false);
                hasNotDeletedContainerChildrens = PersistenceUtility.SetSerializedBoolValue(info, "HasNotDeletedContainerChildrens", false);
                HasSynchronize = PersistenceUtility.SetSerializedBoolValue(info, "HasSynchronize", false);
                ILorderNumber = PersistenceUtility.GetStringPropertyValue(info, "ILorderNumber");
                ILsortOrder = PersistenceUtility.GetLongPropertyValue(info, "ILsortOrder");
                // This replaces the new Indexer with whatever PersistenceUtility returns for the
                // key.
                Indexer = (Indexer)PersistenceUtility.GetObjectPropertyValue(info, "Indexer", typeof(Indexer));
                lastUpdatedDate = PersistenceUtility.GetDatePropertyValue(info, "LastUpdatedDate");
                Level = PersistenceUtility.GetLongPropertyValue(info, "Level");
                LocalSystemFilePath = PersistenceUtility.GetStringPropertyValue(info, "LocalSystemFilePath");
                Name = PersistenceUtility.GetStringPropertyValue(info, "Name");
                // Runs after Name is read so the display name matches the stored name.
                setDisplayName(Name);
                OriginalName = PersistenceUtility.GetStringPropertyValue(info, "OriginalName");
                OriginalParent = PersistenceUtility.GetStringPropertyValue(info, "OriginalParent");
                ParentID = PersistenceUtility.GetStringPropertyValue(info, "ParentID");
                // The size field is set directly because the Size property has no setter.
                size = PersistenceUtility.GetLongPropertyValue(info, "Size");
                SynchStatus = (SynchronizeStatus)PersistenceUtility.GetObjectPropertyValue(info, "SynchStatus", typeof(SynchronizeStatus));
                UpdateReason = PersistenceUtility.GetStringPropertyValue(info, "UpdateReason");

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                // The failure is logged and rethrown as SaveRetrievePersistedDataException, so a
                // partly restored object is not returned.
                throw new SaveRetrievePersistedDataException("Error retrieving AbstractContent", ex);
            }
        }

        /// <summary>
        /// Adds the Staged permission, also clears the staging permission collections before adding the new list
        /// To set the Staged Group Permissions
        /// </summary>
        /// <param name="groupPermissions"></param>
        public void SetStagedGroupPermissions(IGroupPermission[] groupPermissions)
        {
            // Clears the existing list in place, so anyone holding the list from
            // StagingGroupPermissionList sees it emptied and then refilled. A null input leaves it
            // empty.
            if (stagedGroupPermissionList != null)
            {
                stagedGroupPermissionList.Clear();
            }
            else
            {
                stagedGroupPermissionList = new List<GroupPermission>();
            }

            if (groupPermissions != null && groupPermissions.Length > 0)
            {
                foreach (IGroupPermission groupPermission in groupPermissions)
                {
                    // Input objects are stored as they are, without copies. The as cast turns any
                    // element that is not a GroupPermission into a null entry.
                    this.stagedGroupPermissionList.Add(groupPermission as GroupPermission);
                }
            }
        }

        /// <summary>
        /// Clears the Staged Group Permissions for Image.
        /// </summary>
        public void RevertStagedGroupPermissions()
        {
            // Empties the staged list in place, or creates one if it is null, so later reads never
            // see null.
            if (stagedGroupPermissionList != null)
            {
                stagedGroupPermissionList.Clear();
            }
            else
            {
                stagedGroupPermissionList = new List<GroupPermission>();
            }
        }

        /// <summary>
        /// Generate the content path string
        /// </summary>
        /// <returns></returns>
        public string GetContentPath()
        {
            // Builds a backslash-separated path from the top folder down to this content. Example:
            // document "Report" with Extension ".pdf" in folder "B" under root folder "A" collects
            // [Report.pdf, B, A], reverses it to [A, B, Report.pdf] and returns "A\B\Report.pdf".
            string path = string.Empty;
            List<string> pathNames = new List<string>();

            if (this is AbstractFolder)
            {
                pathNames.Add(Name);
            }
            else if (this is AbstractDocument)
            {
                // Documents get their Extension appended to the name as it is, with nothing added
                // between them.
                pathNames.Add(Name + ((this as AbstractDocument).Extension));
            }

            AbstractContent abstractContent = this;
            // Climbs through GetParent until a parent is missing or is not an AbstractFolder,
            // adding each folder's Name.
            while (true)
            {
                AbstractFolder parentFolder = abstractContent.GetParent() as AbstractFolder;
                if (parentFolder == null)
                {
                    break;
                }
                else
                {
                    pathNames.Add(parentFolder.Name);
                    abstractContent = parentFolder;
                }
            }

            // Reverse the path so that it would start from the content
            pathNames.Reverse();

            foreach (string name in pathNames)
            {
                path += name + "\\";
            }

            // Drops the trailing backslash added after the last name. This assumes at least one
            // name was collected, which holds for folders and documents.
            path = path.Remove(path.Length - 1, 1);

            return path;
        }

        /// <summary>
        /// Returns the parent of the content.
        /// </summary>
        /// <returns>Lanvivio.Common.BusinessObject.Interface.IFolder</returns>
        public IFolder GetParent()
        {
            // The parent comes from the subclass's Parent property. Content that is neither a
            // folder nor a document returns null.
            IFolder parentFolder = null;
            if (this is AbstractFolder)
            {
                parentFolder = (this as AbstractFolder).Parent;
            }
            if (this is AbstractDocument)
            {
                parentFolder = (this as AbstractDocument).Parent;
            }
            return parentFolder;
        }

        /// <summary>
        /// Disposes the image object
        /// </summary>
        public override void Dispose()
        {
            // Calls the static UserPermissionGenerator.ClearInstance before the base disposal.
            UserPermissionGenerator.ClearInstance();
            base.Dispose();
        }

        /// <summary>
        ///  Default implementations. Should be overridden
        /// </summary>
        /// <returns></returns>
        public virtual WSBResponse CopyPermissions()
        {
            // The default reports Success together with the error code
            // "Permissions_Copy_NotSupported". The same response comes from PastePermissions
            // unless a subclass overrides them.
            return new WSBResponse
            {
                MainResponse = Response.Success,
                ErrorCode = "Permissions_Copy_NotSupported"
            };
        }

        /// <summary>
        ///  Default implementations. Should be overridden
        /// </summary>
        /// <returns></returns>
        public virtual WSBResponse PastePermissions()
        {
            return new WSBResponse
            {
                MainResponse = Response.Success,
                ErrorCode = "Permissions_Copy_NotSupported"
            };
        }

        /// <summary>
        /// Determine if Workspace group permissions is applied 
        /// </summary>
        /// <returns></returns>
        public bool IsGroupPermissionApplied()
        {
            // True only when the virtual GetGroupPermissions returns a non-null, non-empty array.
            IGroupPermission[] groupPermissions = GetGroupPermissions();
            return groupPermissions != null && groupPermissions.Length > 0;
        }

        /// <summary>
        /// Returns the parent of the content.
        /// </summary>
        /// <returns>Lanvivio.Common.BusinessObject.Interface.IFolder</returns>
        public IFolder GetContentParent()
        {
            // Same result as GetParent: a folder without a parent gives null either way.
            IFolder parent = null;

            // Check if image has parent
            // Get the aggregated permissions
            if (this is AbstractDocument)
            {
                parent = (this as AbstractDocument).Parent;
            }
            else if (this is AbstractFolder && ((this as AbstractFolder).Parent != null))
            {
                parent = (this as AbstractFolder).Parent;
            }

            return parent;
        }

        public void SetAggregatedPermissionsFromParent(List<GroupPermission> aggregatedPermissions)
        {
            // Rebuilds this content's own group entries from the parent's aggregated list. Own
            // entries whose group does not appear in aggregatedPermissions are dropped.
            if (GroupPermissionList != null && GroupPermissionList.Count > 0)
            {
                List<GroupPermission> aggregatedGroupPermissionList = new List<GroupPermission>();
                foreach (var grpPerm in GroupPermissionList)
                {
                    // Groups are matched by Id.Index and Id.WorkspaceId, the same key used by
                    // MergeStagingPermissions.
                    GroupPermission matchingPermission = aggregatedPermissions.Find(gp => (gp.WorkspaceUserGroup.Id.Index == grpPerm.WorkspaceUserGroup.Id.Index && gp.WorkspaceUserGroup.Id.WorkspaceId == grpPerm.WorkspaceUserGroup.Id.WorkspaceId));

                    if (matchingPermission != null)
                    {
                        // The parent's value is used unless it defers: InheritedPermissions
                        // protection or an InheritFromSelf see or control value takes this
                        // content's own value instead. Example: parent (Inherited, Full,
                        // InheritFromSelf) and own (SecureView, None, Full) give (SecureView,
                        // Full, Full). The last three rights are always None.
                        GroupPermission aggregatedPerm =
                        GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, matchingPermission.WorkspaceUserGroup,
                        matchingPermission.ProtectionType == ProtectionType.InheritedPermissions
                            ? grpPerm.ProtectionType
                            : matchingPermission.ProtectionType,
                        matchingPermission.SeeAllowed == PermissionApplied.InheritFromSelf
                             ? grpPerm.SeeAllowed
                             : matchingPermission.SeeAllowed,
                        matchingPermission.ControlAllowed == PermissionApplied.InheritFromSelf
                             ? grpPerm.ControlAllowed
                             : matchingPermission.ControlAllowed, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None);

                        grpPerm.CompareTo(aggregatedPerm);
                        aggregatedGroupPermissionList.Add(aggregatedPerm);
                    }
                }
                // The rebuilt list replaces the old one, even when it is empty because no group
                // matched.
                GroupPermissionList = aggregatedGroupPermissionList;

                setStatus(ChangeStatus.PermissionChanged);
                MarkDirty();
            }
            else if (OriginalPermissionList != null && OriginalPermissionList.Count > 0)
            {
                // With no current entries but a non-empty original list, the content is still
                // flagged as changed and dirty. This covers permissions that were removed.
                setStatus(ChangeStatus.PermissionChanged);
                MarkDirty();
            }
        }

        /// <summary>
        ///  Handlers implementations for abstract content
        /// </summary>
        protected override void addHandlers()
        {


            // Base handlers are registered first, then each content action type is mapped to its
            // handler. An action type is answered only if it appears in this list.
            base.addHandlers();
            addHandler(typeof(FolderActionRename), handleRename);

            addHandler(typeof(ContentActionGetPermission), handleGetPermission);
            addHandler(typeof(ContentActionCanRename), handleCanRename);
            addHandler(typeof(ContentActionValidateRename), handleValidateRename);
            addHandler(typeof(ContentActionHasStatus), handleHasStatus);
            addHandler(typeof(ContentActionValidateIndexing), handleValidateIndexing);
            addHandler(typeof(ContentActionIsPermissionApplied), handleIsPermissionApplied);
            addHandler(typeof(ContentActionGetPermissionApplied), handleGetPermissionApplied);
            addHandler(typeof(ContentActionSetPermissionApplied), handleSetPermissionApplied);
            addHandler(typeof(ContentActionGetContentVersions), handleGetContentVersions);
            addHandler(typeof(ContentActionGetGroupPermissions), handleGetGroupPermissions);
            addHandler(typeof(ContentActionGetUserPermissions), handleGetUserPermissions);
            addHandler(typeof(ContentActionEffectiveDate), handleEffectiveDate);
            addHandler(typeof(ContentActionSetContentGroupPermissions), handleSetContentGroupPermissions);
            addHandler(typeof(ContentActionCopyPermissions), handleCopyPermissions);
            addHandler(typeof(ContentActionPastePermissions), handlePastePermissions);
        }

        /// <summary>
        /// Method that handles copy permissions initiated from the UI
        /// Copy Permissions is only supported for X5 workspace at this juncture
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object handleCopyPermissions(AbstractAction baseAction)
        {
            // If the action is null or of another type, the handler returns a plain Success
            // response without calling CopyPermissions.
            WSBResponse wsbResponse = new WSBResponse
            {
                MainResponse = Response.Success
            };

            // Check if this is permission action
            if (baseAction != null && baseAction is ContentActionCopyPermissions)
            {
                wsbResponse = CopyPermissions();
            }

            return wsbResponse;
        }

        /// <summary>
        /// Method that handles paste permissions initiated from the UI
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object handlePastePermissions(AbstractAction baseAction)
        {
            // Works the same way as handleCopyPermissions, but calls PastePermissions.
            WSBResponse wsbResponse = new WSBResponse
            {
                MainResponse = Response.Success
            };

            // Check if this is permission action
            if (baseAction != null && baseAction is ContentActionPastePermissions)
            {
                wsbResponse = PastePermissions();
            }

            return wsbResponse;
        }

        /// <summary>
        ///  Handler To set Content Applied Permissions
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object handleSetContentGroupPermissions(AbstractAction baseAction)
        {
            // The default Success response is returned for null actions or actions of the wrong
            // type.
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;

            // Check if this is permission action
            if (baseAction != null && baseAction is ContentActionSetContentGroupPermissions)
            {
                ContentActionSetContentGroupPermissions action = baseAction as ContentActionSetContentGroupPermissions;

                //Updating group object from ObjRegistry
                if (action.GroupPermissions != null && action.GroupPermissions.Length > 0)
                {
                    ObjectRegistry objReg =ObjectRegistry.getInstance();

                    foreach (GroupPermissionObject grpPermObj in action.GroupPermissions)
                    {
                        // Each group is replaced by the registry's object with the same Id. If the
                        // registry finds nothing, or finds something that is not a
                        // WorkspaceUserGroup, the group becomes null.
                        WorkspaceUserGroup objRegGrp = objReg.find(grpPermObj.WorkspaceGroup.Id) as WorkspaceUserGroup;
                        grpPermObj.WorkspaceGroup = objRegGrp;
                    }
                }
                // The abstract two-argument overload gets the action's Replace flag. Its
                // WSBResponse goes back to the caller even when GroupPermissions is null.
                wsbResponse = SetContentGroupPermissions(action.GroupPermissions, action.Replace);
            }

            return wsbResponse;
        }

        /// <summary>
        /// Handler for updating effective date
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object handleUpdateEffectiveDate(AbstractAction baseAction)
        {
            DateTime? effectiveDate = null;

            // Check if this is permission action
            if (baseAction != null && baseAction is ContentActionEffectiveDate)
            {
                effectiveDate = this.EffectiveDate;
            }

            return effectiveDate;
        }

        /// <summary>
        /// Handler for retrieving effective date
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object handleEffectiveDate(AbstractAction baseAction)
        {
            // Returns the boxed EffectiveDate, or null when the action is missing or of another
            // type.
            DateTime? effectiveDate = null;

            // Check if this is permission action
            if (baseAction != null && baseAction is ContentActionEffectiveDate)
            {
                effectiveDate = this.EffectiveDate;
            }

            return effectiveDate;
        }

        private object handleGetGroupPermissions(AbstractAction baseAction)
        {
            // Get the aggregated permissions , named ggropu permissions
            if (baseAction != null && baseAction is ContentActionGetGroupPermissions)
            {
                // Goes through the virtual GetGroupPermissions, so subclass overrides decide the
                // result.
                return (GetGroupPermissions());
            }

            return null;
        }

        /// <summary>
        /// Method to return the User Permissions on the Document
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object handleGetUserPermissions(AbstractAction baseAction)
        {
            // Check if this is permission action
            if (baseAction != null && baseAction is ContentActionGetUserPermissions)
            {
                return (GetUserPermissions());
            }

            return null;
        }

        private object handleGetContentVersions(AbstractAction baseAction)
        {
            ContentVersion[] contentVersions = null;

            // Any non-null action returns a copy of the versions; the action type is not checked.
            if (baseAction != null)
            {
                contentVersions = ContentVersions;
            }

            return contentVersions;
        }

        /// <summary>
        /// Handler to set permissions
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object handleSetPermissionApplied(AbstractAction baseAction)
        {
            ContentActionSetPermissionApplied contentActionSetPermissionApplied = baseAction as ContentActionSetPermissionApplied;
            if (contentActionSetPermissionApplied != null)
            {
                // The group is resolved through the ObjectRegistry by Id before use. A group the
                // registry does not know reaches SetPermissionApplied as null.
                IWorkspaceUserGroup userGroup = ObjectRegistry.getInstance().find(contentActionSetPermissionApplied.WorkspaceGroup.Id) as IWorkspaceUserGroup;
                return (SetPermissionApplied(userGroup, contentActionSetPermissionApplied.PermissionOptionType, contentActionSetPermissionApplied.OptionValue));
            }

            return null;
        }

        private object handleGetPermissionApplied(AbstractAction baseAction)
        {
            // As in handleSetPermissionApplied, the group comes from the registry and is passed to
            // the abstract GetPermissionApplied.
            ContentActionGetPermissionApplied contentActionGetPermisionApplied = baseAction as ContentActionGetPermissionApplied;
            if (contentActionGetPermisionApplied != null)
            {
                IWorkspaceUserGroup userGroup = ObjectRegistry.getInstance().find(contentActionGetPermisionApplied.WorkspaceGroup.Id) as IWorkspaceUserGroup;
                return (GetPermissionApplied(userGroup));
            }

            return null;
        }

        /// <summary>
        /// Is added for yellow events. This determines if a permission applied icon should be seen
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object handleIsPermissionApplied(AbstractAction baseAction)
        {
            // The action's contents are ignored; only the IsPermissionApplied getter is evaluated.
            return IsPermissionApplied;
        }

        /// <summary>
        /// Handle the validate Rename
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private Object handleValidateRename(AbstractAction baseAction)
        {
            // Passes the requested name to the abstract validateRename and returns its result.
            // Returns null when the action is not a rename validation.
            Object validateResult = null;
            ContentActionValidateRename action = baseAction as ContentActionValidateRename;
            if (action != null)
            {
                validateResult = validateRename(action.NewName);
            }
            return validateResult;
        }

        private Object handleValidateIndexing(AbstractAction baseAction)
        {
            // Passes the requested index to the abstract validateIndexing. Returns null for other
            // action types.
            object validateResult = null;
            ContentActionValidateIndexing action = baseAction as ContentActionValidateIndexing;
            if (action != null)
            {
                validateResult = validateIndexing(action.NewIndex);
            }
            return validateResult;
        }

        private Object handleCanRename(AbstractAction baseAction)
        {
            // Any action of a type other than ContentActionCanRename gives null, not a Response.
            object result = null;
            // Check if this is an rename action
            if ((baseAction is ContentActionCanRename))
            {
                result = CanRename();
            }
            return result;
        }

        private Object handleRename(AbstractAction baseAction)
        {
            // When transactional actions or undo/redo are active, the current Name,
            // AggregateStatus and workspace changed flag are saved on the action before renaming,
            // so reverseHandleRename can restore them.
            Object result = null;
            try
            {
                FolderActionRename action = baseAction as FolderActionRename;
                if (null != action)
                {
                    // The snapshot is taken before Rename runs, because afterwards Name would
                    // already hold the new value.
                    if (Context.currentContext.User.IsTransactionalActionsStarted || UndoRedoManager.Instance.IsUndoRedoEnabled())
                    {
                        action.ActingObject = this;
                        action.WorkspaceContentChanged = Workspace.IsContainChanged;
                        action.PropertyList = new Dictionary<string, Object>();
                        action.PropertyList.Add("Name", Name);
                        action.PropertyList.Add("AggregateStatus", AggregateStatus);
                        action.WorkspaceContentChanged = Workspace.IsContainChanged;
                    }
                    // Rename is abstract. Its Response becomes the handler's result, and the cast
                    // below expects a Response.
                    result = Rename((string)action.NewName);
                    // After any result other than Failure, the last transactional action is popped
                    // from the current user.
                    if ((Response)result != Response.Failure)
                    {
                        Context.currentContext.User.PopLastTransactionalAction();
                    }
                }
            }
            catch (Exception ex)
            {
                // The pop runs here only if result already holds a non-Failure Response. The
                // exception is then logged at error level and rethrown.
                if (result != null && (Response)result != Response.Failure)
                {
                    Context.currentContext.User.PopLastTransactionalAction();
                }
                ILCException.HandleException(ex, LogMessageType.ERROR);
                throw (ex);
            }
            return result;
        }

        private Object handleGetPermission(AbstractAction baseAction)
        {
            // Returns the Permission property, which is null after deserialization until it is set
            // again.
            return (this.Permission);
        }

        /// <summary>
        /// Method to determined the current local status of an object
        /// </summary>
        /// <param name="hasStatusAction"></param>
        /// <returns></returns>
        private Object handleHasStatus(AbstractAction hasStatusAction)
        {
            // The direct cast throws InvalidCastException for other action types. It relies on
            // addHandlers registering this handler only for ContentActionHasStatus.
            ContentActionHasStatus action = (ContentActionHasStatus)hasStatusAction;
            return (hasStatus(action.LocalChangeStatus));
        }
    }
}
