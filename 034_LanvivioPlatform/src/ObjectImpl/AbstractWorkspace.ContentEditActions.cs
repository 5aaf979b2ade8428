/*
 * Implements the workspace's action handlers: each takes an AbstractAction, checks or casts it to
 * the expected action type, and forwards to a workspace method whose result comes back boxed as
 * object. When the action has another type, the handler returns null, a failure or denied
 * Response, or a type default, and does no work. The move, delete, unindex, undelete and
 * copy-paste handlers first look up each selected object again in ObjectRegistry by its id, so the
 * operation acts on the registered instances rather than on the objects the action carried. If
 * undo/redo is enabled, these handlers also write a snapshot of the workspace's current state onto
 * the action before the change runs. That snapshot holds the acting workspace, the prior
 * IsContainChanged flag, and the affected contents with their aggregate status.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System;
using System.Collections.Generic;

namespace Lanvivio.Platform.ObjectImpl
{
    public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
    {
        #region Action handlers

        #region overriden Action Handlers

        /// <summary>
        /// Returns the boxed HasAnyChangesToBeUploaded value for a
        /// WorkspaceActionHasAnyChangesToBeUploaded, and null for any other action type.
        /// </summary>
        private object handleWorkspaceActionHasAnyChangesToBeUploaded(AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is WorkspaceActionHasAnyChangesToBeUploaded)
            {
                retVal = HasAnyChangesToBeUploaded;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the boxed IsContainChanged flag, the same value the undoable handlers below
        /// record as WorkspaceContentChanged before they edit content.
        /// </summary>
        private object handleWorkspaceActionIsContainChanged(AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is WorkspaceActionIsContainChanged)
            {
                retVal = IsContainChanged;
            }
            return retVal;
        }

        /// <summary>
        /// Reports IsWorkspaceAvailableLocally only for a WorkspaceActionIsAvailableLocally; other
        /// actions get null instead of false.
        /// </summary>
        private object handleIsWorkspaceAvailableLocally(AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is WorkspaceActionIsAvailableLocally)
            {
                retVal = this.IsWorkspaceAvailableLocally();
            }
            return retVal;
        }

        /// <summary>
        /// The as-cast is needed because the save reads FilePath and ParamLocalStoragePath from the
        /// action itself.
        /// </summary>
        private object handleSaveWorkspaceToLocally(AbstractAction baseAction)
        {
            object retVal = null;
            WorkspaceActionSaveWorkspace saveWorkspaceAction = baseAction as WorkspaceActionSaveWorkspace;
            if (saveWorkspaceAction != null)
            {
                retVal = SaveWorkspaceToLocally(saveWorkspaceAction.FilePath, saveWorkspaceAction.ParamLocalStoragePath);
            }
            return retVal;
        }

        /// <summary>
        /// Forwards to RemoveWorkspaceFromCache only for a matching action and returns its result
        /// as object.
        /// </summary>
        private object handleRemoveWorkspaceFromCache(AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is WorkspaceActionRemoveWorkspaceFromCache)
            {
                retVal = RemoveWorkspaceFromCache();
            }
            return retVal;
        }

        private object handleSaveWorkspaceOption(AbstractAction baseAction)
        {
            SaveWorkspaceOptionAction saveOption = baseAction as SaveWorkspaceOptionAction;
            // The workspace to save comes from the action's Workspace property, not from this
            // instance. A mismatched action gets default(WSBResponse) back rather than an explicit
            // null.
            WSBResponse retVal = default(WSBResponse);
            if (saveOption != null)
            {
                retVal = SaveWorkspaceOption(saveOption.Workspace);
            }
            return retVal;
        }

        /// <summary>
        /// Returns whatever RetrieveWorkspaceOption produces for this workspace when the action
        /// type matches.
        /// </summary>
        private object handleRetrieveWorkspaceOption(AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is RetrieveWorkspaceOptionAction)
            {
                retVal = RetrieveWorkspaceOption();
            }
            return retVal;
        }

        /// <summary>
        /// Same pattern as the handler above, but returns the default options from
        /// RetrieveDefaultWorkspaceOption.
        /// </summary>
        private object handleRetrieveDefaultWorkspaceOption(AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is RetrieveDefaultWorkspaceOptionAction)
            {
                retVal = RetrieveDefaultWorkspaceOption();
            }
            return retVal;
        }

        /// <summary>
        /// Retrieves the workspace from the server for a
        /// WorkspaceActionRetrieveWorkspaceFromServer; otherwise returns null.
        /// </summary>
        private object handleRetrieveWorkspaceFromServer(AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is WorkspaceActionRetrieveWorkspaceFromServer)
            {
                retVal = RetrieveWorkspaceFromServer();
            }
            return retVal;
        }
        /// <summary>
        /// Uses the download-specific retrieval, RetrieveWorkspaceFromServerForDownload, which is a
        /// separate path from the plain server retrieval above.
        /// </summary>
        private object handleRetrieveWorkspaceForDownload(AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is WorkspaceActionRetrieveWorkspaceForDownload)
            {
                retVal = RetrieveWorkspaceFromServerForDownload();
            }
            return retVal;
        }

        private object handleRetrieveWorkspacefromLocally(AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is WorkspaceActionRetrieveWorkspace)
            {
                retVal = RetrieveWorkspaceFromLocally();
            }
            // This line sits outside the type check, so every call empties the current user's undo
            // and redo stacks. That happens even when the action did not match and nothing was
            // loaded.
            Context.currentContext.User.ClearUndoRedoStacks();
            return retVal;
        }

        /// <summary>
        /// Calls UpdateWorkspace only for a WorkspaceActionUpdateWorkspace and passes its result
        /// through.
        /// </summary>
        private object handleWorkspaceUpdate(AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is WorkspaceActionUpdateWorkspace)
            {
                retVal = UpdateWorkspace();
            }
            return retVal;
        }

        /// <summary>
        /// Passes the action's FreezeIndex value to FreezeIndex, so the value to freeze is carried
        /// on the action.
        /// </summary>
        private object handleFreezeIndex(AbstractAction baseAction)
        {
            object retVal = null;
            WorkspaceActionFreezeIndex freezeIndex = baseAction as WorkspaceActionFreezeIndex;
            if (freezeIndex != null)
            {
                retVal = FreezeIndex(freezeIndex.FreezeIndex);
            }
            return retVal;
        }

        /// <summary>
        /// Forwards the action's IsRollBackRequired flag to SetFreezeIndexRollbackRequired.
        /// </summary>
        private object handleSetFreezeIndexRollbackRequired(AbstractAction baseAction)
        {
            object retVal = null;
            WorkspaceActionSetFreezeIndexRollbackRequired setFIRollBackRequired = baseAction as WorkspaceActionSetFreezeIndexRollbackRequired;
            if (setFIRollBackRequired != null)
            {
                retVal = SetFreezeIndexRollbackRequired(setFIRollBackRequired.IsRollBackRequired);
            }
            return retVal;
        }

        /// <summary>
        /// Returns the boxed result of isFreezeIndex for a matching action, and null otherwise.
        /// </summary>
        private object handleIsFreezeIndex(AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is WorkspaceActionIsFreezeIndex)
            {
                retVal = isFreezeIndex();
            }
            return retVal;
        }

        private object handleWorkspaceActionResetWorkSpaceSettingLoad(AbstractAction baseAction)
        {
            // The reset runs only for a matching action, but this handler returns null in both
            // cases, so callers cannot tell from the result whether a reset happened.
            if (baseAction is WorkspaceActionResetWorkSpaceSettingLoad)
                this.ResetWorkSpaceSettingLoad();
            return null;
        }

        /// <summary>
        /// Primary Purpose is to move items
        /// </summary>
        private object handleMoveItem(AbstractAction baseAction)
        {
            // The result stays Response.Failure unless the cast succeeds and Move returns
            // something else.
            WorkspaceActionMove actionMove = baseAction as WorkspaceActionMove;
            Response retVal = Response.Failure;
            if (actionMove != null)
            {
                // The array has one slot per selected object, and each slot is filled from the
                // registry by that object's id, in the same order as the selection.
                IBusinessObject[] sourceObjects = new IBusinessObject[actionMove.SelectedObjects.Length];
                int count = 0;
                foreach (IBusinessObject item in actionMove.SelectedObjects)
                {
                    sourceObjects[count++] = (ObjectRegistry.getInstance().find(item.Id));
                }
                // The destination is also looked up again by id, so Move and GetParentFolder see
                // the registered instance.
                IBusinessObject destinationObject = ObjectRegistry.getInstance().find(actionMove.DestinationObject.Id);
               
                // The snapshot below is built only when undo/redo is enabled. When it is disabled,
                // the move runs with nothing recorded on the action.
                if (UndoRedoManager.Instance.IsUndoRedoEnabled())
                {
                    actionMove.ActingObject = this;
                    // Records the workspace's changed flag as it was before the move, since Move
                    // may change it.
                    actionMove.WorkspaceContentChanged = this.IsContainChanged;
                    actionMove.SourceContentList = new Dictionary<IBusinessObject, object>();

                    // The destination parent is resolved with the action's own ContentLocation.
                    // The source parent, just below, always uses ContentLocation.WORKSPACE.
                    AbstractBusinessObject destinationParent = GetParentFolder(destinationObject, actionMove.ContentLocation);
                    AbstractBusinessObject srcParent = null;

                    if (sourceObjects != null && sourceObjects.Length > 0)
                    {
                        // Only the first selected object decides the source parent, so every
                        // object in the selection is treated as sharing that parent.
                        srcParent = GetParentFolder(sourceObjects[0], ContentLocation.WORKSPACE);
                        // A null parent means the object sits at the top level, so the workspace
                        // itself stands in as the parent for both source and destination.
                        if (destinationParent == null)
                            destinationParent = this;

                        if (srcParent == null)
                            srcParent = this;

                        // These two values, together with the content lists, are written before
                        // Move runs. They describe the tree as it was before the change.
                        actionMove.OriginalSourceParent = srcParent;
                        actionMove.OriginalDestinationParent = destinationParent;

                        /*Adding Source List content*/
                        if (srcParent is AbstractWorkspace)
                        {
                            // When the source parent is the workspace, the snapshot is every
                            // top-level folder with its current AggregateStatus.
                            if (topFolders != null && topFolders.Count > 0)
                            {
                                foreach (AbstractFolder af in topFolders)
                                {
                                    actionMove.SourceContentList.Add(af, af.AggregateStatus);
                                }
                            }
                        }
                        else if (srcParent is AbstractFolder)
                        {
                            // When the source parent is a folder, the snapshot is each of its
                            // children with its AggregateStatus. Dictionary.Add throws if the same
                            // child appears twice.
                            if ((srcParent as AbstractFolder).Children != null && (srcParent as AbstractFolder).Children.Length > 0)
                            {
                                foreach (IContent dr in (srcParent as AbstractFolder).Children)
                                {
                                    actionMove.SourceContentList.Add(dr, (dr as AbstractContent).AggregateStatus);
                                }
                            }
                        }
                        /*Adding Source Content List End*/

                        /*Adding Target List content*/

                        if (destinationParent != srcParent)
                        {
                            // A target list is built only when the parents differ. For example,
                            // moving two documents from folder A to folder B records A's children
                            // as the source list and B's children as the target list. A move
                            // within A records only A's list and leaves TargetContentList
                            // unassigned.
                            actionMove.TargetContentList = new Dictionary<IBusinessObject, object>();
                            if (destinationParent is AbstractWorkspace)
                            {
                                if (topFolders != null && topFolders.Count > 0)
                                {
                                    foreach (AbstractFolder af in topFolders)
                                    {
                                        actionMove.TargetContentList.Add(af, af.AggregateStatus);
                                    }
                                }
                            }
                            else if (destinationParent is AbstractFolder)
                            {
                                if ((destinationParent as AbstractFolder).Children != null && (destinationParent as AbstractFolder).Children.Length > 0)
                                {
                                    foreach (IContent dr in (destinationParent as AbstractFolder).Children)
                                    {
                                        actionMove.TargetContentList.Add(dr, (dr as AbstractContent).AggregateStatus);
                                    }
                                }
                            }
                        }
                        /*Adding Target List content End*/
                    }
                }
                // The move runs whether or not a snapshot was taken, and its Response becomes the
                // handler's result.
                retVal = Move(sourceObjects, destinationObject, actionMove.ContentLocation);
            }
            return retVal;
        }

        /// <summary>
        /// Resolves the selection and destination the same way as the move handler, but only asks
        /// CanMove and records nothing on the action.
        /// </summary>
        private object handleCanMoveItem(AbstractAction baseAction)
        {
            WorkspaceActionCanMove actionMove = baseAction as WorkspaceActionCanMove;
            Response retVal = Response.Failure;
            if (actionMove != null)
            {
                IBusinessObject[] sourceObjects = new IBusinessObject[actionMove.SelectedObjects.Length];
                int count = 0;
                foreach (IBusinessObject item in actionMove.SelectedObjects)
                {
                    sourceObjects[count++] = (ObjectRegistry.getInstance().find(item.Id));
                }
                IBusinessObject destinationObject = ObjectRegistry.getInstance().find(actionMove.DestinationObject.Id);
                // The answer depends on the resolved objects and the action's ContentLocation, the
                // same inputs Move receives.
                retVal = CanMove(sourceObjects, destinationObject, actionMove.ContentLocation);
            }
            return retVal;
        }

        private object handleDeleteItem(AbstractAction baseAction)
        {
            // The same message is logged again at the end, so the log entries come in pairs around
            // the delete.
            ILCLogging.HandleLogging("Entered handleDeleteItem ", LogMessageType.INFO, LogMessagePriority.HIGH);
            WorkspaceActionDelete actionDelete = baseAction as WorkspaceActionDelete;
            IBusinessObject[] items;
            Response retVal = Response.Failure;
            if (actionDelete != null)
            {
                items = new IBusinessObject[actionDelete.Items.Length];
                int count = 0;
                foreach (IBusinessObject item in actionDelete.Items)
                {
                    if (item != null)
                    {
                        // Null entries in the action's item list are skipped, so only non-null
                        // items are looked up in the registry.
                        items[count++] = ObjectRegistry.getInstance().find(item.Id);
                    }
                }
                // With undo/redo enabled, the delete records the acting workspace, the prior
                // changed flag, and a list of content data taken before anything is removed.
                if (UndoRedoManager.Instance.IsUndoRedoEnabled())
                {
                    actionDelete.ActingObject = this;
                    actionDelete.WorkspaceContentChanged = this.IsContainChanged;
                    actionDelete.ContentBOList = new List<WorkspaceActionDelete.ContentData>();
                    if (items != null && items.Length > 0)
                    {
                        // Only AbstractContent items go into the snapshot. Other business objects
                        // in the selection are still passed to Delete but are not recorded.
                        List<AbstractContent> selectedBOList = new List<AbstractContent>();
                        foreach (IBusinessObject item in items)
                        {
                            if (item is AbstractContent)
                            {
                                selectedBOList.Add(item as AbstractContent);
                            }
                        }
                        if (selectedBOList != null && selectedBOList.Count > 0)
                        {
                            // The snapshot is built from the list GetFullContentList returns for
                            // the selection, not directly from the selected items.
                            List<AbstractContent> completeContents = GetFullContentList(selectedBOList);
                            if (completeContents != null && completeContents.Count > 0)
                            {
                                foreach (AbstractContent ab in completeContents)
                                {
                                    // Each entry keeps the object together with its Name and
                                    // AggregateStatus as they were before deletion.
                                    WorkspaceActionDelete.ContentData conData = new WorkspaceActionDelete.ContentData();
                                    conData.BusinessObject = ab;
                                    conData.Name = ab.Name;
                                    conData.AggregateStatus = ab.AggregateStatus;
                                    actionDelete.ContentBOList.Add(conData);
                                }
                            }
                        }
                    }
                }
                // The whole resolved array, including any non-content items, goes to Delete, and
                // its Response is returned.
                retVal = Delete(items);
            }
            ILCLogging.HandleLogging("Entered handleDeleteItem ", LogMessageType.INFO, LogMessagePriority.HIGH);
            return retVal;
        }

        /// <summary>
        /// Primary Purpose is to internalrename Document 
        /// </summary>
        private object handleDocumentActionInternalRename(AbstractAction baseAction)
        {
            ILCLogging.HandleLogging("Entered handleDocumentActionInternalRename ", LogMessageType.INFO, LogMessagePriority.HIGH);
            DocumentActionInternalRename dai = baseAction as DocumentActionInternalRename;


            // The action is cast without a type check and its OriginalPath and RenamedDocumentPath
            // go straight to DocumentInternalRename.
            Response retVal = DocumentInternalRename(dai.OriginalPath, dai.RenamedDocumentPath);
            ILCLogging.HandleLogging("Entered handleDocumentActionInternalRename ", LogMessageType.INFO, LogMessagePriority.HIGH);
            return retVal;
        }

        private object handleUnindexFolders(AbstractAction baseAction)
        {
            ILCLogging.HandleLogging("Entered handleUnindexItem ", LogMessageType.INFO, LogMessagePriority.HIGH);
            // Follows the delete handler's pattern: folders are re-resolved by id, a snapshot is
            // taken if undo/redo is enabled, then Unindex runs.
            WorkspaceActionUnindex actionUnindex = baseAction as WorkspaceActionUnindex;
            IBusinessObject[] selectedFolders;
            Response retVal = Response.Failure;
            if (actionUnindex != null)
            {
                selectedFolders = new IBusinessObject[actionUnindex.SelectedFolders.Length];
                int count = 0;
                foreach (IBusinessObject selectedFolder in actionUnindex.SelectedFolders)
                {
                    if (selectedFolder != null)
                    {
                        selectedFolders[count++] = ObjectRegistry.getInstance().find(selectedFolder.Id);
                    }
                }
                // ContentBOList is assigned only when there is at least one selected folder and at
                // least one top-level folder. Otherwise it keeps whatever value the action already
                // had.
                if (UndoRedoManager.Instance.IsUndoRedoEnabled())
                {
                    actionUnindex.ActingObject = this;
                    actionUnindex.WorkspaceContentChanged = this.IsContainChanged;
                    if (selectedFolders != null && selectedFolders.Length > 0)
                    {
                        // The snapshot covers every top-level folder, not just the selected ones,
                        // recording each folder's status and indexing state.
                        if (topFolders != null && topFolders.Count > 0)
                        {
                            actionUnindex.ContentBOList = new List<WorkspaceActionUnindex.ContentData>();
                            foreach (AbstractFolder af in topFolders)
                            {
                                WorkspaceActionUnindex.ContentData conData = new WorkspaceActionUnindex.ContentData();
                                conData.BusinessObject = af;
                                conData.AggregateStatus = af.AggregateStatus;
                                // The indexer's Index is read only for folders that are indexed.
                                conData.IsIndexed = af.Indexer.IsIndexed;
                                if (conData.IsIndexed)
                                {
                                    conData.Index = af.Indexer.Index;
                                }
                                else
                                {
                                    // Unindexed folders store an empty string as their index in
                                    // the snapshot.
                                    conData.Index = "";
                                }
                                actionUnindex.ContentBOList.Add(conData);
                            }
                        }
                    }
                }
                // Unindex receives the re-resolved folders, and its Response is the handler's
                // result.
                retVal = Unindex(selectedFolders);
            }
            ILCLogging.HandleLogging("Entered handleUnindexItem ", LogMessageType.INFO, LogMessagePriority.HIGH);
            return retVal;
        }

        private object handleUndeleteItem(AbstractAction baseAction)
        {
            ILCLogging.HandleLogging("Entered handleUndeleteItem ", LogMessageType.INFO, LogMessagePriority.HIGH);
            // Resolves items exactly as the delete handler does, skipping null entries.
            WorkspaceActionUndelete actionUndelete = baseAction as WorkspaceActionUndelete;
            IBusinessObject[] items;
            Response retVal = Response.Failure;
            if (actionUndelete != null)
            {
                items = new IBusinessObject[actionUndelete.Items.Length];
                int count = 0;
                foreach (IBusinessObject item in actionUndelete.Items)
                {
                    if (item != null)
                    {
                        items[count++] = ObjectRegistry.getInstance().find(item.Id);
                    }
                }
                // Unlike delete, undelete records only the acting workspace and the prior changed
                // flag, with no content list.
                if (UndoRedoManager.Instance.IsUndoRedoEnabled())
                {
                    actionUndelete.ActingObject = this;
                    actionUndelete.WorkspaceContentChanged = this.IsContainChanged;
                }
                // The restore is done by Undelete on the re-resolved items.
                retVal = Undelete(items);
            }
            ILCLogging.HandleLogging("Entered handleUndeleteItem ", LogMessageType.INFO, LogMessagePriority.HIGH);
            return retVal;
        }

        /// <summary>
        /// This handler and the five that follow ignore the action argument entirely and return the
        /// result of the matching folder query on this workspace.
        /// </summary>
        private object handleGetTopLevelFoldersForDownload(AbstractAction baseAction)
        {
            return getTopLevelFoldersForDownload();
        }

        private object handleLazyGetTopLevelFolders(AbstractAction baseAction)
        {
            return LazyGetTopLevelFolders();
        }

        private object handleGetTopLevelFolders(AbstractAction baseAction)
        {
            return getTopLevelFolders();
        }

        private object handleGetTopLevelFoldersForTimeBound(AbstractAction baseAction)
        {
            return GetTopLevelFoldersForTimeBound();
        }
        private object handleGetOnlyFolders(AbstractAction baseAction)
        {
            return GetOnlyFolders();
        }

        private object handleGetBackupFolders(AbstractAction baseAction)
        {
            return getBackupFolders();
        }

        private object handleWorkspaceCopyPaste(AbstractAction baseAction)
        {
            // A mismatched action gets Response.DENIED here, whereas the move and delete handlers
            // default to Response.Failure.
            WorkspaceActionCopyPaste actionCopyPaste = baseAction as WorkspaceActionCopyPaste;
            Response retVal = Response.DENIED;
            if (actionCopyPaste != null)
            {

                int count = 0;
                // SelectedObjects holds ObjectId values, so each one is passed straight to the
                // registry lookup without reading an Id property.
                IBusinessObject[] sourceObjects = new IBusinessObject[actionCopyPaste.SelectedObjects.Length];
                foreach (ObjectId id in actionCopyPaste.SelectedObjects)
                {
                    sourceObjects[count++] = ObjectRegistry.getInstance().find(id);
                }
                IBusinessObject destinationObject = ObjectRegistry.getInstance().find(actionCopyPaste.DestinationObject);
                // The snapshot records which objects already existed under the destination parent
                // before the paste.
                if (UndoRedoManager.Instance.IsUndoRedoEnabled())
                {
                    actionCopyPaste.ActingObject = this;
                    actionCopyPaste.WorkspaceContentChanged = this.IsContainChanged;
                    actionCopyPaste.ExistingContent = new List<IBusinessObject>();
                    // A null destination parent means a top-level paste, so the workspace's top
                    // folders become the existing content.
                    AbstractBusinessObject destinationParent = GetParentFolder(destinationObject, actionCopyPaste.ContentLocation);

                    if (destinationParent == null)
                        destinationParent = this;

                    if (destinationParent is AbstractWorkspace)
                    {
                        if (topFolders != null && topFolders.Count > 0)
                        {
                            foreach (AbstractFolder af in topFolders)
                            {
                                actionCopyPaste.ExistingContent.Add(af);
                            }
                        }
                    }
                    else if (destinationParent is AbstractFolder)
                    {
                        // For a folder destination, each current child is recorded without its
                        // status, as a plain list of objects.
                        if ((destinationParent as AbstractFolder).Children != null && (destinationParent as AbstractFolder).Children.Length > 0)
                        {
                            foreach (IContent dr in (destinationParent as AbstractFolder).Children)
                            {
                                actionCopyPaste.ExistingContent.Add(dr);
                            }
                        }
                    }
                }

                // CopiedSourceIds from the action are passed through with the resolved sources,
                // destination and ContentLocation.
                retVal = CopyPaste(sourceObjects, destinationObject, actionCopyPaste.CopiedSourceIds, actionCopyPaste.ContentLocation);
            }

            return retVal;
        }

        private object handleWorkspaceCanPaste(AbstractAction baseAction)
        {
            // Resolves ids as the paste handler does, then only queries CanPaste and leaves the
            // action untouched.
            WorkspaceActionCanPaste actionCopyPaste = baseAction as WorkspaceActionCanPaste;
            Response retVal = Response.DENIED;
            if (actionCopyPaste != null)
            {

                int count = 0;
                IBusinessObject[] sourceObjects = new IBusinessObject[actionCopyPaste.SelectedObjects.Length];
                foreach (ObjectId id in actionCopyPaste.SelectedObjects)
                {
                    sourceObjects[count++] = ObjectRegistry.getInstance().find(id);
                }
                IBusinessObject destinationObject = ObjectRegistry.getInstance().find(actionCopyPaste.DestinationObject);
                // The check receives the same inputs as CopyPaste apart from CopiedSourceIds.
                retVal = CanPaste(sourceObjects, destinationObject, actionCopyPaste.ContentLocation);
            }

            return retVal;
        }

        private object handleWorkspaceCanCopy(AbstractAction baseAction)
        {
            // Only the selected objects matter for CanCopy; the destination plays no part in this
            // check.
            WorkspaceActionCanCopy actionCopyPaste = baseAction as WorkspaceActionCanCopy;
            Response retVal = Response.DENIED;
            if (actionCopyPaste != null)
            {
                int count = 0;
                IBusinessObject[] sourceObjects = new IBusinessObject[actionCopyPaste.SelectedObjects.Length];
                foreach (ObjectId id in actionCopyPaste.SelectedObjects)
                {
                    sourceObjects[count++] = ObjectRegistry.getInstance().find(id);
                }
                retVal = CanCopy(sourceObjects);
            }

            return retVal;
        }

        /// <summary>
        /// Primary Purpose is to return name of the object
        /// </summary>

        private object handleGetName(AbstractAction baseAction)
        {
            // Ignores the action and returns this workspace's getName result.
            return getName();
        }

        /// <summary>
        /// Ignores the action and returns the result of getSavedWorkspaceDetail for this workspace.
        /// </summary>
        private object handleGetSavedWorkspaceDetail(AbstractAction baseAction)
        {
            return getSavedWorkspaceDetail();
        }

        #endregion Action Handlers
        #endregion Action handlers
    }
}
