/*
 * Undo handlers for workspace actions. Each private method checks the runtime type of a reversible
 * action and writes back the state that action saved before it ran. The move, paste and create
 * handlers rebuild the container's child list from a saved snapshot. When the container is the
 * workspace, they renumber top-level folders, then call Reindex and sortTopLevelFolders. The
 * property handlers go through a per-object dictionary of saved values keyed by property name, and
 * they apply only the keys that are present. Every handler copies the action's
 * WorkspaceContentChanged flag into IsContainChanged when it is set, and every handler returns
 * null.
 */
namespace Lanvivio.Platform.ObjectImpl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common;
    using Common.BusinessObject;
    using Common.BusinessObject.Action;
    using Common.BusinessObject.AmendmentVoting;
    using Common.BusinessObject.Interface;

    public abstract partial class AbstractWorkspace : AbstractBusinessObject,IWorkspace
    {
        /// <summary>
        /// Undoes a move by restoring both sides. The source container gets back the entries saved
        /// in SourceContentList, and the destination container gets back the entries in
        /// TargetContentList. Each entry pairs a content object with the ChangeStatus it had.
        /// Nothing is restored unless SourceContentList has at least one entry; in that case only
        /// IsContainChanged is updated.
        /// </summary>
        private object reverseHandleMove(IReversibleAction baseAction)
        {
            // Never assigned, so the handler always returns null.
            object ret = null;
            if (baseAction != null && baseAction is WorkspaceActionMove)
            {
                WorkspaceActionMove action = baseAction as WorkspaceActionMove;
                if (action.ActingObject != null && action.SourceContentList != null && action.SourceContentList.Count > 0)
                {
                    // Each selected object is looked up again in ObjectRegistry by its Id, so that
                    // the instances held in the registry are used rather than the references
                    // stored in the action.
                    IBusinessObject[] selectedObjects = new IBusinessObject[action.SelectedObjects.Length];
                    int ii = 0;
                    foreach (IBusinessObject selectedObject in action.SelectedObjects)
                    {
                        selectedObjects[ii++] = ObjectRegistry.getInstance().find(selectedObject.Id);
                    }
                    IBusinessObject destObject = ObjectRegistry.getInstance().find(action.DestinationObject.Id);
                    // The restore continues only when the action recorded at least one selected
                    // object.
                    if (selectedObjects != null && selectedObjects.Length > 0)
                    {
                        // The as casts give null for a parent that is not an
                        // AbstractBusinessObject. In that case neither branch below runs for that
                        // side.
                        AbstractBusinessObject sourceParent = action.OriginalSourceParent as AbstractBusinessObject;
                        AbstractBusinessObject destParent = action.OriginalDestinationParent as AbstractBusinessObject;
                        #region Handle Source Object Parent
                        //Case #2
                        if (sourceParent is AbstractWorkspace)
                        {
                            // The workspace's top folder list is emptied and rebuilt only from the
                            // saved source entries, so nothing from the current top level survives
                            // on this side.
                            if (this.topFolders == null)
                                this.topFolders = new List<AbstractFolder>();
                            else
                                this.topFolders.Clear();
                            #region Update Source
                            foreach (var item in action.SourceContentList)
                            {
                                // Top-level folders hang directly off the workspace, so each one
                                // is detached from any parent folder and gets its saved status
                                // back. Value is cast to ChangeStatus, so it must hold that enum.
                                this.topFolders.Add(item.Key as AbstractFolder);
                                (item.Key as AbstractFolder).setParent(null);
                                (item.Key as AbstractFolder).AggregateStatus = (ChangeStatus)item.Value;
                            }
                            #endregion
                        }
                        //Case #1
                        else if (sourceParent is AbstractFolder)
                        {
                            AbstractFolder parentFolder = sourceParent as AbstractFolder;
                            // The saved keys are handed over as the folder's full child list.
                            // Their statuses are restored afterwards on those same objects.
                            parentFolder.PopulateChildContent(new List<IBusinessObject>(action.SourceContentList.Keys));
                            #region Update Source

                            // Each key is cast to AbstractContent, so a saved entry that is not
                            // content would make the status assignment fail.
                            foreach (var item in action.SourceContentList)
                            {
                                (item.Key as AbstractContent).AggregateStatus = (ChangeStatus)item.Value;

                            }
                            // Only the folder is marked dirty here. The workspace itself is marked
                            // further down, and only if the top level was involved.
                            parentFolder.MarkDirty();
                            #endregion
                        }
                        #endregion

                        #region Handle Destination Object Parent
                        //Case #4
                        if (destParent is AbstractWorkspace)
                        {
                            // This repeats the reset from the source side. Suppose both original
                            // parents were the workspace, i.e. a move within the top level. Then
                            // this Clear drops the list just built from SourceContentList, and the
                            // top level ends up holding only the TargetContentList entries.
                            if (this.topFolders == null)
                                this.topFolders = new List<AbstractFolder>();
                            else
                                this.topFolders.Clear();
                            #region Update Destination
                            // On this side a null or empty TargetContentList is accepted, and the
                            // top-level list is simply left empty.
                            if (action.TargetContentList != null && action.TargetContentList.Count > 0)
                            {
                                foreach (var item in action.TargetContentList)
                                {
                                    this.topFolders.Add(item.Key as AbstractFolder);
                                    (item.Key as AbstractFolder).setParent(null);
                                    (item.Key as AbstractFolder).AggregateStatus = (ChangeStatus)item.Value;
                                }
                            }
                            #endregion
                        }
                        //Case #3
                        else if (destParent is AbstractFolder)
                        {
                            AbstractFolder parentFolder = (destParent as AbstractFolder);
                            // TargetContentList is read here without a null check. The action must
                            // therefore carry it whenever the original destination parent was a
                            // folder.
                            parentFolder.PopulateChildContent(new List<IBusinessObject>(action.TargetContentList.Keys));
                            #region Update Destination
                            foreach (var item in action.TargetContentList)
                            {
                                (item.Key as AbstractContent).AggregateStatus = (ChangeStatus)item.Value;
                            }
                            // As on the source side, only this folder is marked dirty.
                            parentFolder.MarkDirty();
                            #endregion
                        }
                        #endregion
                        #region Reset ILOrderNumber for TopLevelFolders.
                        // Renumbering happens only when the top level was one of the two parents
                        // and ArcEnabled is on. For example, three top folders get ILorderNumber
                        // "1", "2" and "3" in list order, replacing their earlier values. It runs
                        // before sortTopLevelFolders, so the numbers follow the restored order
                        // rather than the sorted order.
                        if ((sourceParent is AbstractWorkspace || destParent is AbstractWorkspace)
                            && this.ArcEnabled && this.TopLevelFolders != null && this.TopLevelFolders.Count > 0)
                        {
                            for (int i = 0; i < this.TopLevelFolders.Count; i++)
                            {
                                AbstractFolder folder = this.TopLevelFolders[i];
                                folder.ILorderNumber = (i + 1).ToString();
                            }
                        }
                        #endregion
                        // Reindex and the sort run on every restored move, even one that only
                        // touched folders.
                        Reindex();
                        sortTopLevelFolders();
                        if (sourceParent is AbstractWorkspace || destParent is AbstractWorkspace)
                        {
                            // Folder changes were already marked dirty on their own folders. The
                            // workspace is marked only when its top-level list was rebuilt.
                            MarkDirty();
                        }
                    }
                }
                // This flag is applied even when the guards above skipped the restore. An action
                // with an empty snapshot still resets IsContainChanged.
                if (action.WorkspaceContentChanged != null)
                    IsContainChanged = (bool)action.WorkspaceContentChanged;

            }
            return ret;
        }
        /// <summary>
        /// Undoes a paste by putting the saved child list back into the parent that received the
        /// pasted items. An empty saved list is accepted, which covers a paste into an empty
        /// parent.
        /// </summary>
        private object reverseHandleCopyPaste(IReversibleAction baseAction)
        {
            // Never assigned, so the method always returns null.
            object ret = null;
            if (baseAction != null && baseAction is WorkspaceActionCopyPaste)
            {
                WorkspaceActionCopyPaste action = baseAction as WorkspaceActionCopyPaste;
                if (action.ActingObject != null && action.ExistingContent != null)
                {
                    // The lookup passes DestinationObject itself to find, not an Id property of it
                    // as the move handler does.
                    IBusinessObject destObject = ObjectRegistry.getInstance().find(action.DestinationObject);
                    if (destObject != null)
                    {
                        // GetParentFolder resolves the container from the destination and
                        // ContentLocation. A null result falls back to the workspace, meaning the
                        // paste went to the top level.
                        AbstractBusinessObject parent = GetParentFolder(destObject, action.ContentLocation);
                        if (parent == null)
                            parent = this;
                        // The paste handler does not restore statuses. The saved list is written
                        // back as it is.
                        if (parent is AbstractWorkspace)
                        {
                            if (this.topFolders == null)
                                this.topFolders = new List<AbstractFolder>();
                            else
                                this.topFolders.Clear();
                            foreach (var item in action.ExistingContent)
                            {
                                // Each entry is cast with as, so any entry that is not a folder is
                                // added to the top level as null.
                                this.topFolders.Add(item as AbstractFolder);
                            }
                        }
                        else if (parent is AbstractFolder)
                        {
                            (parent as AbstractFolder).PopulateChildContent(action.ExistingContent);
                            (parent as AbstractFolder).MarkDirty();
                        }

                        #region Reset ILOrderNumber for TopLevelFolders.
                        // Top-level folders are numbered 1..n in list order, only when the
                        // workspace received the paste and ArcEnabled is on.
                        if (parent is AbstractWorkspace && this.ArcEnabled && this.TopLevelFolders != null && this.TopLevelFolders.Count > 0)
                        {
                            for (int i = 0; i < this.TopLevelFolders.Count; i++)
                            {
                                this.TopLevelFolders[i].ILorderNumber = (i + 1).ToString();
                            }
                        }
                        #endregion
                        // These calls run for both branches, so reindexing and sorting happen even
                        // when only a nested folder was restored.
                        Reindex();
                        sortTopLevelFolders();
                        // A folder parent was already marked dirty above. The workspace is marked
                        // only when its own list was replaced.
                        if (parent is AbstractWorkspace)
                        {
                            MarkDirty();
                        }
                    }
                }
                // Copied whether or not a restore happened.
                if (action.WorkspaceContentChanged != null)
                    IsContainChanged = (bool)action.WorkspaceContentChanged;
            }
            return ret;
        }
        /// <summary>
        /// Undoes content creation in the same way the paste handler does. ExistingContent is the
        /// container's child list from before the creation, and it is written back either as the
        /// whole top-level list or through PopulateChildContent. The only difference is that the
        /// workspace branch calls MarkDirty right away and again after sorting.
        /// </summary>
        private object reverseHandleCreateContent(IReversibleAction baseAction)
        {
            object ret = null;
            if (baseAction != null && baseAction is CreateContentAction)
            {
                CreateContentAction action = baseAction as CreateContentAction;
                if (action.ActingObject != null && action.ExistingContent != null)
                {
                    // The destination is resolved from the registry. If it cannot be found,
                    // nothing is restored, but the flag below is still applied.
                    IBusinessObject destObject = ObjectRegistry.getInstance().find(action.DestinationObject);
                    if (destObject != null)
                    {
                        // A null parent means the new content was created at the top level, so the
                        // workspace itself is used.
                        AbstractBusinessObject parent = GetParentFolder(destObject, action.ContentLocation);
                        if (parent == null)
                            parent = this;
                        if (parent is AbstractWorkspace)
                        {
                            if (this.topFolders == null)
                                this.topFolders = new List<AbstractFolder>();
                            else
                                this.topFolders.Clear();
                            foreach (var item in action.ExistingContent)
                            {
                                this.topFolders.Add(item as AbstractFolder);
                            }
                            // The workspace is marked dirty here and again after sorting, because
                            // the later check on parent also matches.
                            MarkDirty();
                        }
                        else if (parent is AbstractFolder)
                        {
                            (parent as AbstractFolder).PopulateChildContent(action.ExistingContent);
                            (parent as AbstractFolder).MarkDirty();
                        }
                        #region Reset ILOrderNumber for TopLevelFolders.
                        // Numbering runs before sorting, so ILorderNumber follows the restored
                        // order.
                        if (parent is AbstractWorkspace && this.ArcEnabled && this.TopLevelFolders != null && this.TopLevelFolders.Count > 0)
                        {
                            for (int i = 0; i < this.TopLevelFolders.Count; i++)
                            {
                                this.TopLevelFolders[i].ILorderNumber = (i + 1).ToString();
                            }
                        }
                        #endregion
                        // These run in both branches. Reindex goes before the sort, as in the
                        // other structural handlers.
                        Reindex();
                        sortTopLevelFolders();
                        if (parent is AbstractWorkspace)
                        {
                            MarkDirty();
                        }
                    }
                }
                if (action.WorkspaceContentChanged != null)
                    IsContainChanged = (bool)action.WorkspaceContentChanged;

            }
            return ret;
        }

        /// <summary>
        /// Undoes local content creation. The steps are the same as in reverseHandleCreateContent,
        /// but for CreateLocalContentAction: the saved ExistingContent list is written back to the
        /// resolved container, top folders are renumbered when ArcEnabled is on, then the workspace
        /// reindexes and sorts.
        /// </summary>
        private object reverseHandleCreateLocalContent(IReversibleAction baseAction)
        {
            object ret = null;
            if (baseAction != null && baseAction is CreateLocalContentAction)
            {
                CreateLocalContentAction action = baseAction as CreateLocalContentAction;
                if (action.ActingObject != null && action.ExistingContent != null)
                {
                    IBusinessObject destObject = ObjectRegistry.getInstance().find(action.DestinationObject);
                    if (destObject != null)
                    {
                        // A null parent from GetParentFolder falls back to the workspace, meaning
                        // the content was created at the top level.
                        AbstractBusinessObject parent = GetParentFolder(destObject, action.ContentLocation);
                        if (parent == null)
                            parent = this;
                        if (parent is AbstractWorkspace)
                        {
                            if (this.topFolders == null)
                                this.topFolders = new List<AbstractFolder>();
                            else
                                this.topFolders.Clear();
                            foreach (var item in action.ExistingContent)
                            {
                                this.topFolders.Add(item as AbstractFolder);
                            }
                            // The workspace is marked dirty here and again below after sorting.
                            MarkDirty();
                        }
                        else if (parent is AbstractFolder)
                        {
                            (parent as AbstractFolder).PopulateChildContent(action.ExistingContent);
                            (parent as AbstractFolder).MarkDirty();
                        }
                        #region Reset ILOrderNumber for TopLevelFolders.
                        // Renumbers 1..n only for a top-level restore with ArcEnabled on.
                        if (parent is AbstractWorkspace && this.ArcEnabled && this.TopLevelFolders != null && this.TopLevelFolders.Count > 0)
                        {
                            for (int i = 0; i < this.TopLevelFolders.Count; i++)
                            {
                                this.TopLevelFolders[i].ILorderNumber = (i + 1).ToString();
                            }
                        }
                        #endregion
                        // Reindex and sort run whichever branch restored the list.
                        Reindex();
                        sortTopLevelFolders();
                        if (parent is AbstractWorkspace)
                        {
                            MarkDirty();
                        }
                    }
                }
                if (action.WorkspaceContentChanged != null)
                    IsContainChanged = (bool)action.WorkspaceContentChanged;

            }
            return ret;
        }

        /// <summary>
        /// Reverses an undelete by deleting the same items again. Each item is looked up in the
        /// registry by Id, and an item that cannot be found is skipped, so only found objects reach
        /// Delete.
        /// </summary>
        private object reverseHandleUnDeleteContent(IReversibleAction baseAction)
        {
            object ret = null;
            if (baseAction != null && baseAction is WorkspaceActionUndelete)
            {
                WorkspaceActionUndelete action = baseAction as WorkspaceActionUndelete;
                // Nothing happens when Items is null or empty, apart from the flag update below.
                if (action.ActingObject != null && action.Items != null && action.Items.Length > 0)
                {
                    List<IBusinessObject> objects = new List<IBusinessObject>();
                    foreach (var item in action.Items)
                    {
                        IBusinessObject rel = ObjectRegistry.getInstance().find(item.Id);
                        if (rel != null)
                        {
                            objects.Add(rel);
                        }
                    }
                    if (objects != null && objects.Count > 0)
                    {
                        // All found objects go to Delete in one call, in the order they appear in
                        // Items.
                        Delete(objects.ToArray());
                    }
                }
                if (action.WorkspaceContentChanged != null)
                    IsContainChanged = (bool)action.WorkspaceContentChanged;

            }
            return ret;
        }

        /// <summary>
        /// Reverses a delete by writing each saved AggregateStatus and Name back onto its content
        /// object. It does not change any child list; only the properties held in each
        /// ContentBOList entry are restored.
        /// </summary>
        private object reverseHandleDeleteContent(IReversibleAction baseAction)
        {
            object ret = null;
            if (baseAction != null && baseAction is WorkspaceActionDelete)
            {
                WorkspaceActionDelete action = baseAction as WorkspaceActionDelete;
                // The acting object must itself be a workspace, because its Reindex is called
                // afterwards. That workspace is the one cast from ActingObject, not necessarily
                // this.
                if (action.ActingObject != null && action.ActingObject is AbstractWorkspace
                    && action.ContentBOList != null && action.ContentBOList.Count > 0)
                {
                    foreach (var item in action.ContentBOList)
                    {
                        // Entries with a null BusinessObject are skipped. A non-null one is cast
                        // to AbstractContent, so other types would make these assignments fail.
                        if (item.BusinessObject != null)
                        {
                            (item.BusinessObject as AbstractContent).AggregateStatus = item.AggregateStatus;
                            (item.BusinessObject as AbstractContent).Name = item.Name;
                            (item.BusinessObject as AbstractContent).MarkDirty();
                        }
                    }
                    (action.ActingObject as AbstractWorkspace).Reindex();
                }
                if (action.WorkspaceContentChanged != null)
                    IsContainChanged = (bool)action.WorkspaceContentChanged;
            }
            return ret;
        }

        /// <summary>
        /// Restores IsPrivate and AggregateStatus on documents. BOPropertyList maps each object to
        /// a dictionary of saved values keyed by property name. A property whose key is missing
        /// stays as it is, and non-document keys or empty dictionaries are skipped.
        /// </summary>
        private object reverseHandleSetContentDeclaration(IReversibleAction baseAction)
        {
            object ret = null;
            if (baseAction != null && baseAction is WorkspaceActionSetContentDeclaration)
            {
                WorkspaceActionSetContentDeclaration action = baseAction as WorkspaceActionSetContentDeclaration;
                // The acting object must be a workspace and the list non-empty. Otherwise only
                // IsContainChanged is updated.
                if (action.ActingObject != null && action.ActingObject is AbstractWorkspace
                    && action.BOPropertyList != null && action.BOPropertyList.Count > 0)
                {
                    foreach (var item in action.BOPropertyList)
                    {
                        AbstractDocument abstractDoc = item.Key as AbstractDocument;
                        if (abstractDoc != null && item.Value != null && item.Value.Count > 0)
                        {
                            // Saved values are stored as object and cast back. IsPrivate must hold
                            // a boxed bool, or the cast throws.
                            if (item.Value.ContainsKey("IsPrivate"))
                                abstractDoc.IsPrivate = (bool)item.Value["IsPrivate"];
                            if (item.Value.ContainsKey("AggregateStatus"))
                                abstractDoc.AggregateStatus = (ChangeStatus)item.Value["AggregateStatus"];
                            // Any document with a non-empty dictionary is marked dirty, even if
                            // neither key was present.
                            abstractDoc.MarkDirty();
                        }
                    }
                }
                if (action.WorkspaceContentChanged != null)
                    IsContainChanged = (bool)action.WorkspaceContentChanged;
            }
            return ret;
        }
        /// <summary>
        /// Restores document ownership from a saved DocumentOwnership under the key
        /// "DocumentOwnership", together with AggregateStatus. Each document with a non-empty
        /// dictionary is marked dirty.
        /// </summary>
        private object reverseHandleSetOwnershipType(IReversibleAction baseAction)
        {
            object ret = null;
            if (baseAction != null && baseAction is WorkspaceActionSetOwnershipType)
            {
                WorkspaceActionSetOwnershipType action = baseAction as WorkspaceActionSetOwnershipType;
                if (action.ActingObject != null && action.ActingObject is AbstractWorkspace
                    && action.BOPropertyList != null && action.BOPropertyList.Count > 0)
                {
                    foreach (var item in action.BOPropertyList)
                    {
                        AbstractDocument abstractDoc = item.Key as AbstractDocument;
                        if (abstractDoc != null && item.Value != null && item.Value.Count > 0)
                        {
                            if (item.Value.ContainsKey("DocumentOwnership"))
                            {
                                // All three ownership fields come from one saved snapshot, so
                                // type, group and user are reverted together.
                                DocumentOwnership ownership = (DocumentOwnership)item.Value["DocumentOwnership"];
                                abstractDoc.OwnershipType = ownership.OwnershipType;
                                abstractDoc.OwningGroup = ownership.OwningGroup;
                                abstractDoc.OwningUser = ownership.OwningUser;
                            }
                            // The status is restored independently of ownership, so a dictionary
                            // may carry either key alone.
                            if (item.Value.ContainsKey("AggregateStatus"))
                                abstractDoc.AggregateStatus = (ChangeStatus)item.Value["AggregateStatus"];
                            abstractDoc.MarkDirty();
                        }
                    }
                }
                if (action.WorkspaceContentChanged != null)
                    IsContainChanged = (bool)action.WorkspaceContentChanged;
            }
            return ret;
        }
        /// <summary>
        /// Same steps as reverseHandleSetOwnershipType, for WorkspaceActionSetOwningGroup. The
        /// whole ownership triple is written back, not just the group.
        /// </summary>
        private object reverseHandleSetOwningGroup(IReversibleAction baseAction)
        {
            object ret = null;
            if (baseAction != null && baseAction is WorkspaceActionSetOwningGroup)
            {
                WorkspaceActionSetOwningGroup action = baseAction as WorkspaceActionSetOwningGroup;
                if (action.ActingObject != null && action.ActingObject is AbstractWorkspace
                    && action.BOPropertyList != null && action.BOPropertyList.Count > 0)
                {
                    foreach (var item in action.BOPropertyList)
                    {
                        AbstractDocument abstractDoc = item.Key as AbstractDocument;
                        if (abstractDoc != null && item.Value != null && item.Value.Count > 0)
                        {
                            if (item.Value.ContainsKey("DocumentOwnership"))
                            {
                                // Type, group and user are all taken from the saved snapshot.
                                DocumentOwnership ownership = (DocumentOwnership)item.Value["DocumentOwnership"];
                                abstractDoc.OwnershipType = ownership.OwnershipType;
                                abstractDoc.OwningGroup = ownership.OwningGroup;
                                abstractDoc.OwningUser = ownership.OwningUser;
                            }
                            if (item.Value.ContainsKey("AggregateStatus"))
                                abstractDoc.AggregateStatus = (ChangeStatus)item.Value["AggregateStatus"];
                            abstractDoc.MarkDirty();
                        }
                    }
                }
                if (action.WorkspaceContentChanged != null)
                    IsContainChanged = (bool)action.WorkspaceContentChanged;
            }
            return ret;
        }
        /// <summary>
        /// Same steps as reverseHandleSetOwnershipType, for WorkspaceActionSetOwningUser. The whole
        /// ownership triple is restored, not just the user.
        /// </summary>
        private object reverseHandleSetOwningUser(IReversibleAction baseAction)
        {
            object ret = null;
            if (baseAction != null && baseAction is WorkspaceActionSetOwningUser)
            {
                WorkspaceActionSetOwningUser action = baseAction as WorkspaceActionSetOwningUser;
                if (action.ActingObject != null && action.ActingObject is AbstractWorkspace
                    && action.BOPropertyList != null && action.BOPropertyList.Count > 0)
                {
                    foreach (var item in action.BOPropertyList)
                    {
                        AbstractDocument abstractDoc = item.Key as AbstractDocument;
                        if (abstractDoc != null && item.Value != null && item.Value.Count > 0)
                        {
                            if (item.Value.ContainsKey("DocumentOwnership"))
                            {
                                // Type, group and user are all taken from the saved snapshot.
                                DocumentOwnership ownership = (DocumentOwnership)item.Value["DocumentOwnership"];
                                abstractDoc.OwnershipType = ownership.OwnershipType;
                                abstractDoc.OwningGroup = ownership.OwningGroup;
                                abstractDoc.OwningUser = ownership.OwningUser;
                            }
                            if (item.Value.ContainsKey("AggregateStatus"))
                                abstractDoc.AggregateStatus = (ChangeStatus)item.Value["AggregateStatus"];
                            abstractDoc.MarkDirty();
                        }
                        
                    }
                }
                if (action.WorkspaceContentChanged != null)
                    IsContainChanged = (bool)action.WorkspaceContentChanged;

            }
            return ret;
        }

        /// <summary>
        /// Undoes the action by checking the type of each BOPropertyList key. A workspace gets
        /// HasSortedForEffectiveDate back. A folder, only when ArcEnabled is on, gets its status,
        /// ILorderNumber, index and child list. A document gets its effective date, change flag,
        /// status, ILorderNumber, index and privacy. Each entry goes to the first branch whose type
        /// test matches.
        /// </summary>
        private object reverseHandleSetDCM(IReversibleAction baseAction)
        {
            object ret = null;
            if (baseAction != null && baseAction is WorkspaceActionSetDCM)
            {
                WorkspaceActionSetDCM action = baseAction as WorkspaceActionSetDCM;
                if (action.ActingObject != null && action.ActingObject is AbstractWorkspace
                    && action.BOPropertyList != null && action.BOPropertyList.Count > 0)
                {
                    foreach (var item in action.BOPropertyList)
                    {
                        // The workspace branch checks item.Value for null. The folder and document
                        // branches below do not, so their dictionaries must be non-null.
                        if (item.Key is AbstractWorkspace)
                        {
                            if (item.Value != null && item.Value.Count > 0)
                            {
                                if (item.Value.ContainsKey("HasSortedForEffectiveDate"))
                                    (item.Key as AbstractWorkspace).HasSortedForEffectiveDate = (bool)item.Value["HasSortedForEffectiveDate"];
                            }
                        }
                        else if (item.Key is AbstractFolder)
                        {
                            // Folder entries are ignored completely when ArcEnabled is off,
                            // including MarkDirty.
                            if (ArcEnabled)
                            {
                                if (item.Value.ContainsKey("AggregateStatus"))
                                    (item.Key as AbstractFolder).AggregateStatus = (ChangeStatus)item.Value["AggregateStatus"];

                                if (item.Value.ContainsKey("ILorderNumber"))
                                    (item.Key as AbstractFolder).ILorderNumber = (string)item.Value["ILorderNumber"];

                                // The saved "IndexNumber" string is written to the folder's
                                // Indexer.Index.
                                if (item.Value.ContainsKey("IndexNumber"))
                                    (item.Key as AbstractFolder).Indexer.Index = (string)item.Value["IndexNumber"];

                                // The saved child list replaces ChildrenObjects in place using
                                // Clear and AddRange, not PopulateChildContent. A null or empty
                                // saved list leaves the current children untouched.
                                if (item.Value.ContainsKey("ChildrenObjects"))
                                {
                                    List<AbstractContent> originalchildren = (List<AbstractContent>)item.Value["ChildrenObjects"];
                                    if (originalchildren != null && originalchildren.Count > 0)
                                    {
                                        (item.Key as AbstractFolder).ChildrenObjects.Clear();
                                        (item.Key as AbstractFolder).ChildrenObjects.AddRange(originalchildren);
                                    }
                                }
                                (item.Key as AbstractFolder).MarkDirty();
                            }
                        }
                        else if (item.Key is AbstractDocument)
                        {
                            // The value is cast to DateTime?, so a saved null clears the effective
                            // date.
                            if (item.Value.ContainsKey("EffectiveDate"))
                                (item.Key as AbstractDocument).setEffectiveDate((DateTime?)item.Value["EffectiveDate"]);

                            // EffectiveDateHasChanged is written after the date, so when it is
                            // saved, its value is the one left in place.
                            if (item.Value.ContainsKey("EffectiveDateHasChanged"))
                                (item.Key as AbstractDocument).EffectiveDateHasChanged = (bool)item.Value["EffectiveDateHasChanged"];

                            if (item.Value.ContainsKey("AggregateStatus"))
                                (item.Key as AbstractDocument).AggregateStatus = (ChangeStatus)item.Value["AggregateStatus"];

                            if (item.Value.ContainsKey("ILorderNumber"))
                                (item.Key as AbstractDocument).ILorderNumber = (string)item.Value["ILorderNumber"];

                            // As with folders, the saved "IndexNumber" string is written to the
                            // document's Indexer.Index.
                            if (item.Value.ContainsKey("IndexNumber"))
                                (item.Key as AbstractDocument).Indexer.Index = (string)item.Value["IndexNumber"];

                            if (item.Value.ContainsKey("IsPrivate"))
                                (item.Key as AbstractDocument).IsPrivate = (bool)item.Value["IsPrivate"];

                            (item.Key as AbstractDocument).MarkDirty();
                        }
                    }
                }
                // Copied even when no entry was applied.
                if (action.WorkspaceContentChanged != null)
                    IsContainChanged = (bool)action.WorkspaceContentChanged;

            }
            return ret;
        }
    }
}
