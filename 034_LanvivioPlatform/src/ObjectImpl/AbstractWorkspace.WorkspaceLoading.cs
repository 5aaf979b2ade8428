/*
 * Loads a workspace's folder and document tree into memory, either from the server through
 * SynchronizationManager or from a per-user local copy, in several modes: full, folders only,
 * documents only, for download and time-bound. After each load the workspace sets its loaded flag,
 * and each top-level folder is brought online and registered under the workspace id; ARC-enabled
 * workspaces then sort their folders. Workspace data and settings are fetched lazily, each guarded
 * by its own flag, which a reset clears so the next call fetches again. The same class checks and
 * carries out moves of content within the tree (CanMove before Move), and looks up positions by
 * index among the top-level folders.
 */
namespace Lanvivio.Platform.ObjectImpl
{
	#region Using Directives.

	using System;
	using System.Collections.Generic;

	using Lanvivio.Common;
	using Lanvivio.Common.BusinessObject;
	using Lanvivio.Common.BusinessObject.Interface;
	using Lanvivio.Common.Protocol.Remoting.Proxy;
	using Lanvivio.Common.Utilities;
	using Lanvivio.Common.Utilities.Exceptions;
	using Lanvivio.Common.Utilities.Logging;


	using Lanvivio.Platform.PersistenceHelper;
	using Lanvivio.Platform.Preprocess;


	using BusinessObject = Lanvivio.Common.BusinessObject;
	using ChangeStatus = Lanvivio.Common.ChangeStatus;
	using ContentPermission = Lanvivio.Common.BusinessObject.ContentPermission;
	using Response = Lanvivio.Common.Response;
	#endregion

	#region Abstract Workspace

	public abstract partial class AbstractWorkspace : AbstractBusinessObject, Lanvivio.Common.BusinessObject.Interface.IWorkspace
    {
        public string WorkspaceTemplateId = string.Empty;
        public string CloneWorkspaceTemplateId = string.Empty;
        protected List<AbstractFolder> smartFolderList = new List<AbstractFolder>();
        protected List<WorkspaceUserGroup> groupsToSendAlert = new List<WorkspaceUserGroup>();
        protected List<AbstractDocument> batchItems = new List<AbstractDocument>();
        private WorkspaceSettings workspaceSettings = new WorkspaceSettings();
        private WorkspaceSettings workspaceTemplateSettings = new WorkspaceSettings();
        private WorkspaceSettings cloneWorkspaceTemplateSettings = new WorkspaceSettings();
        /// <summary>
        /// Cleared at the start of every online full load in loadWorkspace, so staged group
        /// permissions never survive a reload from the server.
        /// </summary>
        protected internal List<GroupPermission> stagingGroupPermissionList = new List<GroupPermission>();
        private string description = string.Empty;
        private List<WorkspaceUserRights> workspaceUserRights = new List<WorkspaceUserRights>();
        /// <summary>
        /// Captured once in the constructor from the current user and left empty when there is no
        /// context or user; it names the local workspace file and is passed as the owner to every
        /// persistence call below.
        /// </summary>
        private string userName = string.Empty;
        private Dictionary<string, string> permissionMap = new Dictionary<string, string>();
        private List<ImportResult> importedResults = new List<ImportResult>();
        private string phaseName = string.Empty;
        private Dictionary<string, IBusinessObject> serverObjectList = new Dictionary<string, IBusinessObject>();
        private IndexErrorReport indexErrorReportCol = new IndexErrorReport();

        /// <summary>
        /// Checks if the folder with given name exists at workspace level
        /// </summary>
        /// <param name="newName">The new name for the folder</param>
        /// <returns></returns>
        public virtual Boolean IsDuplicateFolderAtWorkspace(string newName)
        {
            // Compares names with case-sensitive ordinal equality against every top-level folder,
            // including folders marked Removed, and does not stop at the first match. Returns
            // false when topFolders is null; a null newName throws as soon as there is at least
            // one folder.
            bool folderExists = false;
            if (topFolders != null)
            {
                foreach (AbstractFolder dfolder in topFolders)
                {
                    if (newName.Equals(dfolder.getName()))
                    {
                        folderExists = true;
                    }
                }
            }
            return folderExists;
        }
        public void ChangeContentName(AbstractFolder abstractFolder)
        {
            // A null folder is ignored; otherwise the work is left entirely to the folder's
            // CopyPrefix.
            if (abstractFolder != null)
            {
                abstractFolder.CopyPrefix();
            }
        }
        /// <summary>
        /// Checks if all objects in the list are deleted
        /// </summary>
        /// <param name="selectedObjects">The list of business objects</param>
        /// <returns>true if all the objects are deleted</returns>
        private static Boolean AreAllSelectedObjectsDeleted(IBusinessObject[] selectedObjects)
        {
            // Starts at true, so an empty array counts as all deleted; stops at the first object
            // that lacks Removed status.
            Boolean retVal = true;

            foreach (IBusinessObject selObject in selectedObjects)
            {
                if (!selObject.hasStatus(ChangeStatus.Removed))
                {
                    retVal = false;
                    break;
                }
            }

            return retVal;
        }


        /// <summary>
        /// Freezes or Unfreezes the index
        /// </summary>
        /// <param name="freezeValue">value to freeze or unfreeze</param>
        /// <returns>current index freezed value</returns>
        public bool FreezeIndex(Boolean freezeValue)
        {
            // The returned value is always the argument just stored.
            freezeIndex = freezeValue;
            return freezeIndex;
        }

        /// <summary>
        /// Sets whether a rollback of the freeze index is required for this workspace.
        /// </summary>
        /// <param name="isRollBackRequired">true if a rollback is required</param>
        /// <returns>The response of the operation</returns>
        public Response SetFreezeIndexRollbackRequired(Boolean isRollBackRequired)
        {
            // The flag is kept on the current user, keyed by this workspace's id, not on the
            // workspace itself; the call always reports Success.
            Context.currentContext.User.SetIsRollbackRequired(getWorkSpaceID(), isRollBackRequired);
            return Response.Success;
        }

        /// Flag to indentify that all the properties of the Workspace are loaded.
        public bool IsWorkSpaceSettingLoad { get; set; }
        /// Flag to indentify that the whole Workspace Meta Data Loaded or not
        public bool IsWorkSpaceMetaDataLoaded { get; set; }

        /// <summary>
        /// Loads the workspace data.
        /// </summary>
        public void LoadWorksapceData()
        {
            // Runs at most once per workspace: the flag is set only after an online fetch, so a
            // call made while offline leaves it false and a later online call fetches again.
            if (IsWorkSpaceDataLoaded == false)
            {
                // Load Workspace Users.
                if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
                {
                    ICommunicator communicator = getCommunicator();
                    communicator.getWorkspaceData(this);
                    IsWorkSpaceDataLoaded = true;
                }
            }
        }
        /// <summary>
        /// Gets the workspace data.
        /// Load workspace meta data and its groups.
        /// </summary>
        public void Load5xWorksapceData()
        {
            // Uses the same communicator call as LoadWorksapceData but its own flag, so calling
            // both methods fetches the workspace data twice.
            if (Is5xWorkSpaceDataLoaded == false)
            {
                // Load Workspace Users.
                if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
                {
                    ICommunicator communicator = getCommunicator();
                    communicator.getWorkspaceData(this);
                    Is5xWorkSpaceDataLoaded = true;
                }
            }
        }

        /// <summary>
        /// Load the Workspace Settings in lazy mode.
        /// </summary>
        public void LoadExchangeSettings()
        {
            // Skipped for a workspace that still has Created status. While offline the flag stays
            // false so the next online call loads the settings; ResetWorkSpaceSettingLoad and
            // RetrieveWorkspaceFromServer clear it to force a reload.
            if ((IsWorkSpaceSettingLoad == false) && (hasStatus(ChangeStatus.Created) == false))
            {
                if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
                {
                    SynchronizationManager.Instance.LoadWorkSpaceSettings(this);
                    IsWorkSpaceSettingLoad = true;
                }
            }
        }

        /// <summary>
        /// Sets the asset location of the workspace.
        /// </summary>
        public WSBResponse SetAssetLocation()
        {
            return SynchronizationManager.Instance.SetAssetLocation(this);
        }

        /// <summary>
        /// Gets the asset location of the given workspace.
        /// </summary>
        public String GetGeoMountPoint(string workspaceId)
        {
            // Looks up the cache by the workspace id passed in, not by this workspace's id, and
            // returns an empty string when the cache has no entry for it.
            string assetLocation = string.Empty;
            AssetLocationInfo assetLocInfoFromCache = CommonUtilities.GetAsssetLocation(workspaceId);
            if (assetLocInfoFromCache != null)
            {
                assetLocation = (assetLocInfoFromCache).AssetLocation;

            }
            return assetLocation;

        }

        public void ResetWorkSpaceSettingLoad()
        {
            IsWorkSpaceSettingLoad = false;
        }

        ///<summary>
        ///Checks if the index is frozen
        /// </summary>
        /// <returns>SUCCESS if the index is frozen. FAIL otherwise.</returns>
        public Response isFreezeIndex()
        {
            // Settings are loaded lazily first, so the freeze flag is read after any pending
            // settings load. Success here means frozen, which is why CanMove rejects a move when
            // this returns Success.
            LoadExchangeSettings();
            if (freezeIndex)
            {
                return Response.Success;
            }
            else
            {
                return Response.Failure;
            }
        }

        /// <summary>
        /// Gets the last updated date of the Workspace.
        /// </summary>
        /// <returns>The last updated date of the Workspace.</returns>
        public DateTime? getLastUpdatedDate()
        {
            return iLLastUpdatedDate;
        }
        /// <summary>
        /// Downloads Documents related to the Workspace
        /// </summary>
        public void GetOnlyDocuments()
        {
            // Documents are fetched only after a load has set both loaded and OnlyFoldersLoaded,
            // and only once; isDocsDownloaded also makes RetrieveDocumentsBySmartFilters skip its
            // own fetch.
            if (loaded)
            {
                if (OnlyFoldersLoaded)
                {
                    if (!isDocsDownloaded)
                    {
                        SynchronizationManager.Instance.LoadOnlyDocuments(this);
                        isDocsDownloaded = true;
                    }

                }
            }
        }
        ///<summary>
        ///Checks whether a particular content can be moved on not
        /// </summary>
        /// <param name="selectedObjects">Content objects which has to moved</param>
        /// <param name="destinationObject">destination object where the content object needs to be moved</param>
        /// <param name="contentLocation">move the content into location like above,below,inside of destination folder etc</param>
        /// <returns>
        ///Returns the response whether the content can be moved or not
        /// </returns>
        public virtual Response CanMove(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            // Checks run in a fixed order and the first failing check returns Failure: frozen
            // index, removed target parent, mismatched indexing, a deleted selection, a selection
            // that is the destination itself, and, when ARC is off, rules on parentless content.
            // Selected objects are cast to AbstractContent, so a selection holding anything else
            // throws instead of failing.
            Response result = Response.Success;
            if (isFreezeIndex() == Response.Success)
            {
                result = Response.Failure;
                return result;
            }
            // The folder that would receive the content for this destination and location is found
            // by GetParentFolder; it is null when there is no such folder.
            AbstractFolder parentFolder = GetParentFolder(destinationObject, contentLocation);
            if (parentFolder != null)
            {
                if (parentFolder.hasStatus(ChangeStatus.Removed))
                {
                    result = Response.Failure;
                    return result;
                }
            }

            // When the destination is content with no receiving folder, every selected object must
            // share the destination's indexing state. Example: an indexed destination and two
            // selected items, one of them not indexed, gives Failure at the second item.
            if (destinationObject is AbstractContent)
            {

                if (parentFolder == null)
                {

                    bool isIndexed = (destinationObject as AbstractContent).Indexer.IsIndexed;

                    if (!isIndexed)
                    {
                        foreach (IBusinessObject selectedObject in selectedObjects)
                        {

                            if (((AbstractContent)selectedObject).Indexer.IsIndexed)
                            {
                                result = Response.Failure;
                                return result;
                            }
                        }
                    }
                    else if (isIndexed)//destination  Indexing is not Paused
                    {
                        foreach (IBusinessObject selectedObject in selectedObjects)
                        {
                            if (!((AbstractContent)selectedObject).Indexer.IsIndexed)
                            {
                                result = Response.Failure;
                                return result;

                            }
                        }
                    }
                }

            }

            //destination object should be checked with selected objects
            if (IsAnyBusinessObjectDeleted(selectedObjects))
            {
                result = Response.Failure;
                return result;
            }
            if (IsSourceDestinationSameForMove(selectedObjects, destinationObject) == true)
            {
                result = Response.Failure;
                return result;
            }

            // With ARC off, parentless content (empty ParentID) may not be placed next to
            // parentless content at the top level, and may not be moved Into the workspace.
            if (arcEnabled == false)
            {
                //Checking Dest's source parent for false arc.
                if (contentLocation != ContentLocation.Into && parentFolder == null && String.IsNullOrEmpty((destinationObject as AbstractContent).ParentID))
                {
                    foreach (IBusinessObject selectedObject in selectedObjects)
                    {
                        if (String.IsNullOrEmpty((selectedObject as AbstractContent).ParentID))
                        {
                            result = Response.Failure;
                            return result;
                        }
                    }
                }

                //Checking Dest parent for ARC
                if (contentLocation == ContentLocation.Into && (destinationObject is AbstractWorkspace))
                {
                    foreach (IBusinessObject selectedObject in selectedObjects)
                    {
                        if (String.IsNullOrEmpty((selectedObject as AbstractContent).ParentID))
                        {
                            result = Response.Failure;
                            return result;
                        }
                    }
                }

            }
            return result;
        }

        /// <summary>
        ///Checks whether the selected objects and destination objects are same or not. 
        /// </summary>
        /// <param name="selectedObjects">The selected objects like folders, document etcetera</param>
        /// <param name="destinationObject">The destination Object</param>
        /// <returns>
        /// Returns True if any of the selected objects is the destination object. False otheriwse
        /// </returns>
        private Boolean IsSourceDestinationSameForMove(IBusinessObject[] selectedObjects, IBusinessObject destinationObject)
        {
            // Identity is decided by Id.Index together with Id.WorkspaceId, not by reference, so
            // two objects carrying the same ids count as the same. Only a direct match is found
            // here; nesting is checked by IsDestinationChildOfSource.
            Boolean retVal = false;
            foreach (IBusinessObject selObject in selectedObjects)
            {
                if (selObject.Id.Index == destinationObject.Id.Index && selObject.Id.WorkspaceId == destinationObject.Id.WorkspaceId)
                {
                    retVal = true;
                    break;
                }
            }

            return retVal;
        }
        /// <summary>
        /// Checks whether the destination is a child of the source.
        /// </summary>
        /// <param name="destinationParent">The parent of destination folder (it will be null in case of workspace level)</param>
        /// <param name="sourceParent">The parent of source folder (it will be null in case of workspace level)</param>
        /// <returns>True if destination is child of Source, False otherwise</returns>
        protected Boolean IsDestinationChildOfSource(AbstractFolder destinationParent, AbstractFolder sourceParent)
        {
            // Walks up the Parent chain from destinationParent, itself included, and compares only
            // Id.Index. A null destinationParent gives false; a null sourceParent throws once the
            // loop runs.
            Boolean isChild = false;
            while (destinationParent != null)
            {
                if (destinationParent.Id.Index == sourceParent.Id.Index)
                {
                    isChild = true;
                    break;
                }
                else
                {
                    destinationParent = destinationParent.Parent as AbstractFolder;
                }

            }
            return isChild;
        }

        /// <summary>
        /// Checks whether any of the business objects is deleted.
        /// </summary>
        /// <param name="selectedObjects">Objects which are to be selected</param>
        /// <returns>Returns true if any business Object is deleted , Otherwise false </returns>
        private Boolean IsAnyBusinessObjectDeleted(IBusinessObject[] selectedObjects)
        {
            // An empty array gives false; the loop stops at the first object with Removed status.
            Boolean retVal = false;
            foreach (IBusinessObject selObject in selectedObjects)
            {
                if (selObject.hasStatus(ChangeStatus.Removed))
                {
                    retVal = true;
                    break;
                }
            }
            return retVal;
        }
        ///<summary> 
        ///Moves a content based on selected object,destination object and content location
        /// </summary>
        /// <param name="selectedObjects">Content objects which has to moved</param>
        /// <param name="destinationObject">destination object where the content object needs to be moved</param>
        /// <param name="contentLocation">move the content into location like above,below,inside of destination folder etc</param>
        /// <returns>
        ///Returns the response whether the content has be moved or not successfully 
        /// </returns>
        public virtual Response Move(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            // For each selected object in turn: detach it from its old parent, drop its index,
            // attach it at the destination, fix its parent properties, then mark it Moved and
            // dirty. Reindexing and marking the parents happen once, after the loop. Any exception
            // returns Failure after the handler runs; changes already made to earlier objects are
            // not undone here.
            Response result = Response.Success;

            try
            {
                AbstractBusinessObject parentForFullPathMove = null;
                AbstractBusinessObject oldParentForFullPathMove = null;
                // saving clean copy of this object for shadowing.. it's a new clean object created
                // this has to be called before we make any change to the object
                workspaceHelper.SaveCleanObjectsForMove(selectedObjects, destinationObject, contentLocation);
                // parentForFullPathMove is set only by the first object and kept for the rest,
                // while oldParentForFullPathMove is overwritten each time and ends up holding the
                // old parent of the last object processed.
                foreach (IBusinessObject selectedObject in selectedObjects)
                {
                    // removing the Selected Object from its parent separately.
                    // Method DeleteChildFromParent checks whether the Selected Object is a topLevel Folder 
                    // or not and accordingly delete the object from its parent.
                    oldParentForFullPathMove = DeleteChildFromParent(selectedObject);

                    // The index is removed before the object is re-attached, and the single
                    // Reindex after the loop assigns fresh indexes to the whole tree.
                    RemoveIndex(selectedObject as AbstractContent);
                    switch (contentLocation)
                    {
                        case ContentLocation.Into:

                            // Into the workspace makes the object a top-level folder, and the
                            // workspace becomes the new parent.
                            if (destinationObject is AbstractWorkspace)
                            {
                                addTopLevelFolder(selectedObject as AbstractFolder);
                                if (parentForFullPathMove == null)
                                {
                                    parentForFullPathMove = this;
                                }

                            }
                            else if (destinationObject is AbstractFolder)
                            {
                                (destinationObject as AbstractFolder).addChild(selectedObject as AbstractContent);
                                if (parentForFullPathMove == null)
                                {
                                    parentForFullPathMove = destinationObject as AbstractBusinessObject;
                                }

                            }
                            break;
                        // Before is carried out through the destination's InsertAfter, and After
                        // through InsertBefore.
                        case ContentLocation.Before:
                            if (destinationObject is AbstractFolder)
                            {
                                (destinationObject as AbstractFolder).InsertAfter(selectedObject as AbstractContent);
                                // A destination folder with no parent is top-level, so the
                                // workspace becomes the new parent.
                                if ((destinationObject as AbstractFolder).Parent != null)
                                {
                                    if (parentForFullPathMove == null)
                                    {
                                        parentForFullPathMove = (destinationObject as AbstractFolder).Parent as AbstractBusinessObject;
                                    }
                                }
                                else
                                {
                                    if (parentForFullPathMove == null)
                                    {
                                        parentForFullPathMove = this;
                                    }
                                }
                            }
                            else if (destinationObject is AbstractDocument)
                            {
                                (destinationObject as AbstractDocument).InsertAfter(selectedObject as AbstractContent);
                                if (parentForFullPathMove == null)
                                {
                                    parentForFullPathMove = (destinationObject as AbstractDocument).Parent as AbstractBusinessObject;
                                }
                            }
                            break;
                        case ContentLocation.After:

                            if (destinationObject is AbstractFolder)
                            {
                                (destinationObject as AbstractFolder).InsertBefore(selectedObject as AbstractContent);
                                if ((destinationObject as AbstractFolder).Parent != null)
                                {
                                    if (parentForFullPathMove == null)
                                    {
                                        parentForFullPathMove = (destinationObject as AbstractFolder).Parent as AbstractBusinessObject;
                                    }
                                }
                                else
                                {
                                    if (parentForFullPathMove == null)
                                    {
                                        parentForFullPathMove = this;
                                    }
                                }

                            }
                            else if (destinationObject is AbstractDocument)
                            {
                                (destinationObject as AbstractDocument).InsertBefore(selectedObject as AbstractContent);
                                if (parentForFullPathMove == null)
                                {
                                    parentForFullPathMove = (destinationObject as AbstractDocument).Parent as AbstractBusinessObject;
                                }
                            }
                            break;
                    }

                    if (parentForFullPathMove != null)
                    {
                        // The resolved parent, which may be the workspace, is passed together with
                        // the original destination, because the indexing decision in that method
                        // depends on both.
                        SetParentPropertiesForMovedChild(parentForFullPathMove, selectedObject as AbstractContent, destinationObject, contentLocation);
                    }
                    (selectedObject as AbstractBusinessObject).setStatus(ChangeStatus.Updated | ChangeStatus.Moved);
                    checkNameForDupAndAdjustIfNeeded(selectedObject as AbstractContent);
                    (selectedObject as AbstractBusinessObject).MarkDirty();

                }
                // Runs only after every object has been moved, so the new indexes are computed
                // against the final layout.
                Reindex();
                if (oldParentForFullPathMove != null)
                {
                    oldParentForFullPathMove.MarkDirty();
                }
                if (parentForFullPathMove != null)
                {
                    // Only the new parent gets ChildMovedAdded; the old parent was already given
                    // ChildrenRemoved by DeleteChildFromParent.
                    parentForFullPathMove.setStatus(ChangeStatus.ChildMovedAdded);

                    // Resequencing by effective date applies only when the new parent is a folder,
                    // the workspace has ARC and effective dates enabled, the configuration value
                    // parses as true, and this workspace sorts by content. A missing or unparsable
                    // configuration value leaves resequencing off.
                    if (!(parentForFullPathMove is AbstractWorkspace))
                    {
                        bool resequenceRequired = false;

                        if (parentForFullPathMove.Workspace.arcEnabled && parentForFullPathMove.Workspace.EffectiveDateEnabled)
                        {
                            resequenceRequired = false;
                            Boolean.TryParse(BusinessConfiguration.GetConfigurationValue("AllowResequenceByEffectiveDate"), out resequenceRequired);

                            if (resequenceRequired && ContentSortOrderBy == ContentSort.CONTENT && parentForFullPathMove is AbstractFolder)
                            {
                                ((AbstractFolder)parentForFullPathMove).ResequenceContentByEffectiveDate(false);
                            }
                        }

                    }

                    parentForFullPathMove.MarkDirty();

                }
            }
            catch (Exception e)
            {
                result = Response.Failure;
                ILCException.HandleException(e);
            }
            return result;
        }

        ///<summary>
        ///Updates the moved business object and marks it dirty
        /// </summary>
        /// <param name="destinationObject">The destination Object</param>
        /// <param name="movedContent">The updated(destination parent) Object</param>
        /// <param name="passedDestinationObject">The passed destination Object</param>
        /// <param name="contentLocation">move the content into location like above,below,inside of destination folder etc</param>
        private void SetParentPropertiesForMovedChild(IBusinessObject destinationObject, AbstractContent movedContent, IBusinessObject passedDestinationObject, ContentLocation contentLocation)
        {
            // destinationObject is the resolved new parent and may be the workspace;
            // passedDestinationObject is the target the caller chose. Indexing follows the
            // receiving folder for Into, the sibling for Before or After, and otherwise the
            // workspace's own Indexed flag.
            AbstractFolder destinationFolder = null;
            bool shouldIndex = this.Indexed;

            if (destinationObject is AbstractFolder)
            {
                destinationFolder = destinationObject as AbstractFolder;

            }
            // A document's ParentID is cleared first so that a move out of any folder leaves it
            // null. A folder moved to the top level keeps its previous ParentID, because the
            // assignment further down runs only when there is a destination folder.
            if(movedContent is AbstractDocument)
            {
                movedContent.ParentID = null;
                if (destinationFolder != null)
                {
                    movedContent.ParentID = destinationFolder.CurrentID;
                }
            }
            // A null destinationFolder, as in a move to the workspace level, leaves the content
            // with no parent.
            movedContent.setParent(destinationFolder);

            if (destinationFolder != null)
            {
                movedContent.ParentID = destinationFolder.CurrentID;
            }

            if (contentLocation == ContentLocation.Into)
            {

                if (destinationObject is AbstractFolder)
                {
                    shouldIndex = (destinationObject as AbstractFolder).Indexer.IsIndexed;
                }
            }
            else
            {
                if (passedDestinationObject is AbstractContent)
                {
                    shouldIndex = (passedDestinationObject as AbstractContent).Indexer.IsIndexed;
                }
            }

            // Example: moving a document Into an indexed folder sets its index to "0.0", so the
            // Reindex that follows in Move gives it a real position.
            if (shouldIndex)
            {
                //Force the reindex.
                movedContent.Indexer.SetIndex("0.0");
            }
        }

        ///<summary>
        ///Deletes the moved Object from its parent
        /// </summary>
        /// <param name="businessObject">Object to be deleted from its parent</param>
        /// <returns>Parent of the deleted Object</returns>

        private AbstractBusinessObject DeleteChildFromParent(IBusinessObject businessObject)
        {
            // A folder whose parent is not a folder is treated as top-level and removed from the
            // workspace, which then gets ChildrenRemoved. A document's parent is assumed to be a
            // folder and a null parent throws. Any other type gives null and nothing is removed.
            AbstractBusinessObject parentBO = null;

            if (businessObject is AbstractFolder)
            {
                AbstractFolder selectedObjectParent = (businessObject as AbstractFolder).Parent as AbstractFolder;
                if (selectedObjectParent == null)
                {
                    removeTopLevelFolder(businessObject as AbstractFolder);
                    setStatus(ChangeStatus.ChildrenRemoved);
                    parentBO = this;
                }
                else
                {
                    selectedObjectParent.removeChild(businessObject as AbstractContent);
                    selectedObjectParent.setStatus(ChangeStatus.ChildrenRemoved);
                    parentBO = selectedObjectParent;
                }
            }
            else if (businessObject is AbstractDocument)
            {
                AbstractFolder docParent = (businessObject as AbstractDocument).Parent as AbstractFolder;
                docParent.removeChild(businessObject as AbstractContent);
                docParent.setStatus(ChangeStatus.ChildrenRemoved);
                parentBO = docParent;
            }
            return parentBO;
        }

		#region Constructor

		/// <summary>
		/// Starts with every loaded flag false, so the first load call always goes to its data
		/// source.
		/// </summary>
		public AbstractWorkspace()
		{
			loaded = false;
			OnlyDocumentLoaded = false;
			OnlyFoldersLoaded = false;
            isDocsDownloaded = false;
            // If User Session is Invalidated then LoginOut User object is null
			if (Context.currentContext != null && Context.currentContext.User != null)
			{
				// userName stays empty when no user is logged in, and that empty name is then used
				// for every local file operation.
				userName = Context.currentContext.User.Name;
			}
			// Initialize WorkspaceHelper here.
			workspaceHelper = new AbstractWorkspaceHelper(this);
            workspaceUsers = new List<AbstractWorkspaceUser> ();

		}

		#endregion Constructor

		#region Proxy

		protected override AbstractProxy createProxy()
		{
            // The proxy holds a snapshot of the workspace flags and ids as they are at this call.
            WorkspaceProxy proxy = new WorkspaceProxy(this.Id)
            {
                ArcEnabled = ILArcEnabled,
                WorkSpaceID = getWorkSpaceID(),
                Host = getHost(),
                IsCusipEnabled = IsCusipEnabled,
                IndustryTemplateId = IndustryTemplateId,
                CusipId = CusipId,
                HasAnyChangesToBeUploaded = HasAnyChangesToBeUploaded
            };
			   // This reapplies the workspace's own display name to the workspace itself; the
			   // proxy is not touched by it.
			   setDisplayName(getDisplayName());
			proxy.LastUpdatedDate = getLastUpdatedDate();
            proxy.DisableForWork = DisableForWork;
			// Resetting Proxy status.
			proxy.TopLevelFolders = null;
            proxy.IsCustomFieldEnabled = IsCustomFieldEnabled;
            proxy.IsSecuredWorkspace = IsSecuredWorkspace;
            proxy.IsHTMLViewEnabledWorkspace = IsHTMLViewEnabledWorkspace;
            proxy.IsHTMLViewEnabledSecuredWorkspace = IsHTMLViewEnabledSecuredWorkspace;
            proxy.IsCustomFieldStatusServerPublished = isCustomFieldStatusServerPublished;
			return proxy;
		}

		#endregion Proxy
		#region Functions
		public Boolean isLoaded()
		{
			return loaded;
		}

		#region loadWorkspace
		/// <summary>
		/// Clears the tree first, so while offline the workspace is left empty and loaded is not
		/// set.
		/// </summary>
		protected void LoadWorkspaceForDownload()
		{
			if (topFolders != null)
			{
				topFolders.Clear();
			}
			if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
			{
				// The comments-inclusive load must fill topFolders before the loop below brings
				// each folder online and registers it under this workspace id.
				SynchronizationManager.Instance.LoadWorkspaceWithComments(this);
				loaded = true;
				online();

				foreach (AbstractFolder folder in topFolders)
				{
					AbstractFolder child = (AbstractFolder) folder;
					child.online();
					child.register(this.Id.WorkspaceId);
				}

				// ARC workspaces sort the top-level folders and then each folder's children, in
				// that order.
				if (ILArcEnabled == true)
				{
					sortTopLevelFolders();
					foreach (AbstractFolder folder in topFolders)
					{
						((AbstractFolder) folder).sortChildren();
					}
				}
			}
		}

		/// <summary>
		/// Does nothing when already loaded. Either reads the local copy (if flagged to, or if
		/// offline) or loads from the server and then orders the tree; afterwards it fetches groups
		/// unless the user is a limited publisher.
		/// </summary>
		protected void loadWorkspace()
		{
              ILCLogging.HandleLogging("Started loading workspace at Datetime:" + System.DateTime.Now.ToString(), LogMessageType.POLLING, LogMessagePriority.LOW);
			if (isLoaded() == false)
			{
				// The alert wrapper is dropped and the permissions clipboard emptied only when a
				// tree already exists.
				if (topFolders != null)
				{
					topFolders.Clear();
					this.workspaceDocumentAlertWrapper = null;
					ContentPermissionsClipboard.Instance.EmptyClipboard();
				}
				// The local path clears loadFromLocally after use, so the next load goes to the
				// server again. It marks the workspace dirty and registers the folders, but
				// neither calls online on the workspace nor sorts.
				if (this.loadFromLocally || Context.currentContext.User.NetWorkStatus != NetWorkStatus.Online)
				{
					this.loadWrksFromLocally(this.getWorkSpaceID());
					MarkDirty();
					this.loadFromLocally = false;
					loaded = true;
					foreach (AbstractFolder folder in topFolders)
					{
						AbstractFolder child = (AbstractFolder)folder;
						child.online();
						child.register(this.Id.WorkspaceId);
					}
				}
				else
				{
					// Staging permissions, alerts and the redo stack are cleared before the server
					// load, so none of them refers to objects from the previous tree.
					stagingGroupPermissionList.Clear();
					this.workspaceDocumentAlertWrapper = null;
					UndoRedoManager.Instance.ClearRedoStack();
					SynchronizationManager.Instance.loadWorkspace(this);
					loaded = true;
					online();

					foreach (AbstractFolder folder in topFolders)
					{
						AbstractFolder child = (AbstractFolder)folder;
						child.online();
						child.register(this.Id.WorkspaceId);
						// Besides going online and registering, each folder has setOrderNumber
						// applied on this path only.
						child.setOrderNumber();
					}

	                // Without ARC the top-level folders are rearranged, with problems collected
	                // into IndexErrorReportCol, which is cleared first so it holds only this
	                // load's problems. The tree is then reindexed, and top-level folders that have
	                // no index get their children sorted by content type.
	                if (ILArcEnabled == false)
	                {
	                    IndexErrorReportCol.Clear();
	                    RearrangeTopLevelFolders(IndexErrorReportCol);
	                    reindexForFreshCopy();

	                    // sort children by content type
	                    foreach (AbstractFolder folder in TopLevelFolders)
	                    {
	                        if (String.IsNullOrEmpty(folder.Indexer.Index))
	                        {
	                            folder.sortChildrenByContentType();
	                        }
	                    }
	                }
	                else
	                {
	                    ILCLogging.HandleLogging("Started sorting:" + getWorkSpaceID() + " Datetime:" + System.DateTime.Now.ToString(), LogMessageType.POLLING, LogMessagePriority.LOW);
	                    // Sort Top Level Folders and their children accross all levels in recursive order
	                    sortTopLevelFolders();
	                    foreach (AbstractFolder folder in topFolders)
	                    {
	                        ((AbstractFolder)folder).sortChildren();
	                    }
	                    ILCLogging.HandleLogging("End of sorting:" + getWorkSpaceID() + " Datetime:" + System.DateTime.Now.ToString(), LogMessageType.POLLING, LogMessagePriority.LOW);

	                    // The flag is reset before the optional resequence, so an effective-date
	                    // sort runs against the freshly loaded tree.
	                    hasSortedForEffectiveDate = false;

	                    bool resequenceRequired = false;
	                    // TryParse leaves resequenceRequired false when the setting is missing or
	                    // not a boolean.
	                    Boolean.TryParse(BusinessConfiguration.GetConfigurationValue("AllowResequenceByEffectiveDate"), out resequenceRequired);

	                    if (resequenceRequired && this.EffectiveDateEnabled && this.ContentSortOrderBy == ContentSort.CONTENT)
	                    {
	                        ResequenceContentByEffectiveDate();
	                    }

	                }
				}
	            if (!IsUserLimitedPublisher())
	                this.GetWorkspaceGroups(false);
			}
            ILCLogging.HandleLogging("End of loading workspace at Datetime:" + System.DateTime.Now.ToString(), LogMessageType.POLLING, LogMessagePriority.LOW);
		}

		/// <summary>
		/// Same sequence as LoadWorkspaceForDownload but fetching folders only; offline it leaves
		/// an empty tree with loaded unchanged.
		/// </summary>
		protected void LoadOnlyFolders()
		{
			if (topFolders != null)
			{
				topFolders.Clear();
				ContentPermissionsClipboard.Instance.EmptyClipboard();
			}
			if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
			{

				SynchronizationManager.Instance.LoadOnlyFolders(this);
				loaded = true;
				online();

				foreach (AbstractFolder folder in topFolders)
				{
					AbstractFolder child = (AbstractFolder)folder;
					child.online();
					child.register(this.Id.WorkspaceId);
				}

				if (ILArcEnabled == true)
				{
					sortTopLevelFolders();
					foreach (AbstractFolder folder in topFolders)
					{
						((AbstractFolder)folder).sortChildren();
					}
				}
			}
		}
        /// <summary>
        /// Same sequence as LoadOnlyFolders, using the time-bound server load.
        /// </summary>
        protected void LoadWorkspaceForTimeBound()
        {
            if (topFolders != null)
            {
                topFolders.Clear();
                ContentPermissionsClipboard.Instance.EmptyClipboard();
            }
            if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                SynchronizationManager.Instance.LoadWorkspaceForTimebound(this);
                loaded = true;
                online();

                foreach (AbstractFolder folder in topFolders)
                {
                    AbstractFolder child = (AbstractFolder)folder;
                    child.online();
                    child.register(this.Id.WorkspaceId);
                }

                //Sorting the children collection 
                if (ILArcEnabled == true)
                {
                    sortTopLevelFolders();
                    foreach (AbstractFolder folder in topFolders)
                    {
                        ((AbstractFolder)folder).sortChildren();
                    }
                }
            }

        }
		#endregion loadWorkspace

		#region NameConflict

		/// <summary>
		/// Calling it on a type that does not override it throws System.Exception.
		/// </summary>
		public virtual String NameConflict(String name)
		{
			throw new System.Exception(Lanvivio.Common.Utilities.IntegratedFileStoreHelper.ApplicationSetting.UNDEFINED_EXCEPTION);
		}

		#endregion NameConflict

		#region SearchLocation

		/// <summary>
		/// Calling it on a type that does not override it throws System.Exception.
		/// </summary>
		public virtual Lanvivio.Platform.Preprocess.SearchResult SearchLocation(Index prepindexNumber)
		{
			throw new System.Exception(Lanvivio.Common.Utilities.IntegratedFileStoreHelper.ApplicationSetting.UNDEFINED_EXCEPTION);
		}

		/// <summary>
		/// An index with one number is looked up among the top-level folders: it is INDEX_TAKEN by
		/// a matching non-removed folder and INDEX_AVAIL otherwise. A longer index is handed to the
		/// first non-removed, indexed top-level folder it descends from. When nothing handles it,
		/// the result is INDEX_ILLEGAL.
		/// </summary>
		public SearchResult SearchIndex(Index index)
		{
			SearchResult searchResult = null;
			if (index.IndexNumbers.Count == 1)
			{
				searchResult = new SearchResult();
				searchResult.Status = IndexStatus.INDEX_AVAIL;
				searchResult.Target = null;

				// A null topFolders still gives INDEX_AVAIL for an index with one number.
				if (topFolders != null)
				{
					foreach (AbstractFolder folder in topFolders)
					{
						Index folderIndex = Index.Create(folder.Indexer.Index);
						if (!folder.hasStatus(ChangeStatus.Removed))
						{
							if (index.Equals(folderIndex))
							{
								searchResult.Status = IndexStatus.INDEX_TAKEN;
								searchResult.Target = folder;
								break;
							}
						}
					}
				}
			}
			else
			{
				if (topFolders != null)
				{
					foreach (AbstractFolder topFolder in topFolders)
					{
						if (!topFolder.hasStatus(ChangeStatus.Removed))
						{
							if (topFolder.Indexer.Index != null && (topFolder.Indexer.Index).Length > 0)
							{
								Index topFolderIndex = Index.Create(topFolder.Indexer.Index);
								if (index.IsDecendentOf(topFolderIndex))
								{
									searchResult = topFolder.SearchIndex(index);
									break;
								}
							}
						}
					}
				}
			}

			// Reached when no top-level folder is an ancestor of a longer index, or when the
			// delegated folder search returned null.
			if (searchResult == null)
			{
				searchResult = new SearchResult();
				searchResult.Status = IndexStatus.INDEX_ILLEGAL;
			}
			return searchResult;
		}

		#endregion SearchLocation

		#endregion Functions

		#region Offline Viewer

		public virtual Response IsWorkspaceAvailableLocally()
		{
            // The file name is built from the workspace id and the user name captured at
            // construction, so each user has a separate local copy.
            if (PersistenceHelper.isPersistedDataAvailable(CommonUtilities.GetWorkspaceFileName(getWorkSpaceID(), userName), userName, "") == true)
			{
				return Response.Success;
			}
			else
			{
				return Response.Failure;
			}
		}

        /// <summary>
        /// Saves workspace into local device
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="setParamPath"></param>
        /// <returns></returns>
		public virtual Response SaveWorkspaceToLocally(String filePath, Boolean setParamPath)
		{

            string retVal = string.Empty;

            // The saved-workspace flag is recorded right after the persist call, whether or not
            // that call succeeded.
            retVal = PersistenceHelper.persistData(this, CommonUtilities.GetWorkspaceFileName(getWorkSpaceID(), userName), userName, filePath, setParamPath, "");
            PersistenceHelper.SaveFlagForSavedWorkspaceOrSyncJobs(true, "IsAnySavedWorkspace");
			// A null or empty return from persistData means failure, and then both change flags
			// are left as they were.
			if (retVal != null && retVal != "")
			{
                // The pending change is carried into HasAnyChangesToBeUploaded before
                // IsContainChanged is cleared. Example: IsContainChanged true and
                // HasAnyChangesToBeUploaded false become false and true; if both start false they
                // stay false.
                Boolean isContentModified = IsContainChanged;
                if (HasAnyChangesToBeUploaded)
                {
                    isContentModified = true;
                }

                IsContainChanged = false;

                if(isContentModified)
                {
                    HasAnyChangesToBeUploaded = true;
                }
				
                return Response.Success;
			}
			else
			{
				return Response.Failure;
			}
		}

        
        /// <summary>
        /// Delete local workspace
        /// </summary>
        /// <returns></returns>
		public virtual Response DeleteLocalWorkspace()
		{
            if (PersistenceHelper.DeletePersistedData(CommonUtilities.GetWorkspaceFileName(getWorkSpaceID(), userName), userName, "") == true)
			{
				return Response.Success;
			}
			else
			{
				return Response.Failure;
			}
		}

        
		/// <summary>
        /// Loads the workspace from the local copy.
		/// </summary>
		/// <returns></returns>
		public virtual Response RetrieveWorkspaceFromLocally()
		{
			// Setting the local flag and clearing loaded makes the loadWorkspace call below read
			// the local copy. The method reports Success whatever that load finds.
			this.LoadFromLocally = true;
			loaded = false;
			
			if (topFolders != null)
			{
				topFolders.Clear();
			}
			
			loadWorkspace();
			
			return Response.Success;
		}
		#endregion Offline Viewer

        /// <summary>
        /// Load documents based on smart filters specified.
        /// </summary>
        /// <returns></returns>
        public virtual Response RetrieveDocumentsBySmartFilters(List<string> workspaceFolderIds, bool isLoadDocumentRequired = false)
        {
            // A forced call, or the first call, marks documents as loaded even when
            // isDocsDownloaded makes it skip the fetch; the result is always Success.
            if (!OnlyDocumentLoaded || isLoadDocumentRequired)
            {
                if (!isDocsDownloaded)
                {
                    LoadOnlyDocumentsBySmartFilters(workspaceFolderIds);
                }
                OnlyDocumentLoaded = true;
            }
            return Response.Success;
        }

        ///<summary>
        ///Sets the given documents into the workspace and registers them.
        /// </summary>
        /// <param name="documents"></param>
        /// <returns></returns>
        public Response SetDocuments(List<ContentObject> documents)
        {
            // After documents are placed, each top-level folder is brought online and registers
            // only its documents, leaving folder registration from the earlier load as it was.
            SynchronizationManager.Instance.SetDocuments(this, documents);
            foreach (AbstractFolder folder in topFolders)
            {
                AbstractFolder child = (AbstractFolder)folder;
                child.online();
				child.registerOnlyDocument(this.Id.WorkspaceId);
            }
            return Response.Success;
        }

        /// <summary>
        /// Retrieves the documents of the given batch.
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public Response RetrieveDocumentsByBatchId(String batchId)
        {
            // Same follow-up as SetDocuments, after the documents of the given batch are fetched.
            SynchronizationManager.Instance.RetrieveDocumentsByBatchId(this, batchId);

            foreach (AbstractFolder folder in topFolders)
            {
                AbstractFolder child = (AbstractFolder)folder;
                child.online();
                child.registerOnlyDocument(this.Id.WorkspaceId);
            }
            return Response.Success;
        }

		#region Load Documents
        protected void LoadOnlyDocumentsBySmartFilters(List<string> workspaceFolderIds)
        {
            // Same follow-up as SetDocuments, after the documents for the given folder ids are
            // fetched.
            SynchronizationManager.Instance.LoadOnlyDocumentsBySmartFilters(this, workspaceFolderIds);

            foreach (AbstractFolder folder in topFolders)
            {
                AbstractFolder child = (AbstractFolder)folder;
                child.online();
                child.registerOnlyDocument(this.Id.WorkspaceId);
            }

        }
		#endregion Load Documents.

		#region BULKDOCUMENTUPLOAD

		/// <summary>
		/// Resets the tree, users, groups and settings, together with their loaded flags, so that
		/// the following loadWorkspace and later lazy loads fetch everything again. If
		/// loadFromLocally is still set, or the user is offline, loadWorkspace reads the local copy
		/// instead. The result is always Success.
		/// </summary>
		public virtual Response RetrieveWorkspaceFromServer()
		{
			Response response = Response.Success;
			MarkForBulkDocumentUpload = false;
			IsContainChanged = false;
			loaded = false;

			IsWorkSpaceSettingLoad = false;
			IsWorkSpaceDataLoaded = false;
			WorkspaceSettings = null;
			WorkspaceSettings = new WorkspaceSettings();
			isAgreementCallDone = false;
			if (topFolders != null)
			{
				topFolders.Clear();
			}
			if (workspaceUsers != null)
			{
				workspaceUsers.Clear();
			}

			if (workspaceGroups != null)
			{
				workspaceGroups.Clear();
				// Groups are set to null rather than just cleared.
				workspaceGroups = null;
			}
			loadWorkspace();
			MarkDirty();

			return response;
		}

		#endregion

		#region JLXFER

		/// <summary>
		/// A lighter reset than RetrieveWorkspaceFromServer: settings and workspace-data flags,
		/// users and groups are kept, and only the tree is reloaded, through the download mode.
		/// </summary>
		public virtual Response RetrieveWorkspaceFromServerForDownload()
		{
			Response response = Response.Success;
			MarkForBulkDocumentUpload = false;
			IsContainChanged = false;
			loaded = false;
			if (topFolders != null)
			{
				topFolders.Clear();
			}
			LoadWorkspaceForDownload();
			MarkDirty();

			return response;
		}

		#endregion
	}

	#endregion Abstract Workspace
}
