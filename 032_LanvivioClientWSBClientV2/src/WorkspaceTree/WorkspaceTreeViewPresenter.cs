/*
 * Presents a workspace as a lazily built folder tree and turns tree gestures into workspace
 * operations. Opening a workspace builds only the root node. Each expansion unbinds the old child
 * bindings and creates nodes for the subfolders that are not deleted, binding each UI node to its
 * business object so later lookups work in both directions. Dirty-object notifications refresh the
 * bound nodes and, when the selection is affected, move focus up to the nearest ancestor that
 * still has a node. View actions pass through one dispatcher, focus changes rebuild the context
 * menu for the selected type, and a delay-load flag defers building the tree until the view mode
 * toggles back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common;


using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common.Protocol.Remoting;
using System.Collections;

namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    /// <summary>
    /// Presenter for the tree pane. It keeps the currently selected tree node in sync with the
    /// shared selection in CommonData, and it relies on the base presenter's bind, unbind,
    /// findBusinessObject and findUIObject to map UI nodes to business objects.
    /// </summary>
    public class WorkspaceTreeViewPresenter : WorkspacePresenter
    {
        /// <summary>
        /// Typed reference to the same view passed to the base constructor, so tree-specific
        /// members such as createUIObject, Display and ChangeTreeFocus can be called without
        /// casting.
        /// </summary>
        private IWorkspaceTreeView mView;
        /// <summary>
        /// Last node the user or this presenter focused. OnDirtyObject uses it to find the
        /// previously selected business object, and OnExpandFolder uses it as the fallback node to
        /// expand.
        /// </summary>
        private UITreeNodeItem selectedUITreeNodeItem;

        /// <summary>
        /// True while the view mode asks for tree loading to be held back. While it is set,
        /// ClientGetTopLevelFolder does nothing.
        /// </summary>
        private bool m_delayLoad = false;
        /// <summary>
        /// Records that a workspace open arrived while loading was held back, so OnToggleViewMode
        /// knows a rebuild is still owed once delay loading is switched off.
        /// </summary>
        private bool m_isDelay = false;
        private Form m_parentWindow;

        /// <summary>
        /// Wires the view's tree events and the shared CommonData events to handlers in this class.
        /// Every handler therefore runs whenever CommonData raises its event, whether or not this
        /// tree currently has focus.
        /// </summary>
        public WorkspaceTreeViewPresenter(IWorkspaceTreeView view)
            : base(view)
        {
            mView = view;
            m_parentWindow = MainForm.WSBMainForm;

            // Dirty-object notifications come from the shared renderer rather than from the view,
            // so external changes to folders or the workspace reach OnDirtyObject.
            DirtyObjectsRenderer.dirtyObjectHandler += OnDirtyObject;
            mView.ProcessAction += OnProcessAction;
            mView.FocusChanged += OnFocusChanged;
            mView.TreeExpanded += OnTreeExpanded;
            mView.TreeDragDrop += OnTreeDragDrop;
            // CommonData.Instance() is a shared singleton, so these subscriptions connect the tree
            // to workspace opening, preference changes, clipboard text and renaming that other
            // panes start.
            CommonData.Instance().OpenWorkspace += OnOpenWorkspace;
            CommonData.Instance().PreferenceChanged += OnPreferenceChanged;
            CommonData.Instance().ExpandWSFolder += OnExpandFolder;
            CommonData.Instance().CopyEditText += OnCopyEditText;
            CommonData.Instance().PasteEditText += OnPasteEditText;
            CommonData.Instance().CurrentActionsChanged += OnCurrentActionsChanged;
            CommonData.Instance().Rename +=OnRenameRequested;
            CommonData.Instance().AppLostFocus += OnAppLostFocus;
            CommonData.Instance().ToggleViewMode += OnToggleViewMode;
        }

        #region Tree BasedEvents

        /// <summary>
        /// Handles a drop onto a tree node in two ways. Site content (web items) is first handed to
        /// CommonData for processing and then created from the downloaded files. Anything else is
        /// treated as a move of existing workspace objects into the target node.
        /// </summary>
        private void OnTreeDragDrop(object sender, TreeDragDropEventArgs e)
        {
            IBusinessObject targetINode = findBusinessObject(e.TargetNodeItem);
            if (e != null && e.DropRequest != null && e.DropRequest.SiteContent != null && e.DropRequest.SiteContent.Count > 0)
            {                
                // Processing is requested before DownloadedSiteContent is read, because that
                // collection is checked only after this call returns.
                CommonData.Instance().RequestSiteContentProcessing(sender, e);
                if (e.DropRequest.DownloadedSiteContent != null && e.DropRequest.DownloadedSiteContent.Count > 0)
                {
                    // The downloaded paths are turned into file-system content and created under
                    // the drop target, the same route used when files are dragged from the
                    // desktop.
                    ProcessCreateFromDeskTop(CreateFileSystemContentFromPath(e.DropRequest.DownloadedSiteContent), targetINode, ContentLocation.DayLightContent);
                }
            }
            else
            {
                ICollection<IBusinessObject> SourceINodeItem = new List<IBusinessObject>();
                // A workspace move already carries its business objects in the drop request. A
                // plain drag move carries UI nodes, which must be mapped back to their bound
                // objects one by one.
                if (e.IsWorkspaceMove)
                {
                    SourceINodeItem = e.DropRequest.BusinessObjectList;
                }
                else // event is drag move
                {
                    foreach (UITreeNodeItem item in e.SourceNodeItem)
                    {
                        // An unbound node maps to whatever findBusinessObject returns for it, and
                        // that value is added to the list unchanged.
                        SourceINodeItem.Add(findBusinessObject(item));
                    }
                }

                // ContentLocation.Into places the sources inside the target node rather than
                // beside it.
                ProcessMove(SourceINodeItem, targetINode, ContentLocation.Into);
            }
        }

        /// <summary>
        /// Called by the view when a node is expanded. A null node is ignored, so no children are
        /// loaded.
        /// </summary>
        private void OnTreeExpanded(object sender, TreeExpandedEventArgs e)
        {
            if (e.UiTreeNodeItem != null)
                expandTree(e.UiTreeNodeItem);
        }

        /// <summary>
        /// Loads one level of children under a node. The children come from the workspace's
        /// top-level folders or from the folder's Children. Only folders whose status is not
        /// Deleted get nodes, so documents never appear as tree nodes.
        /// </summary>
        private void expandTree(UITreeNodeItem item)
        {
            if (item != null)
            {

                IBusinessObject m_obj = findBusinessObject(item);
                IContent[] children = null;

                if (m_obj is IWorkspace)
                {
                    // For the root node, the children are the top-level folders, read fresh on
                    // every expansion.
                    children = (m_obj as IWorkspace).getTopLevelFolders();
                    if (children == null)
                    {
                        // A null result for the workspace is logged and the expansion is abandoned
                        // before any binding is touched. A folder with null Children simply adds
                        // nothing.
                        ILCLogging.HandleLogging("getTopLevelFolders returned null for " + (m_obj as IWorkspace).DisplayName,
                            LogMessageType.ERROR, LogMessagePriority.High);
                        return;
                    }

                }

                else if (m_obj is IFolder)
                {
                    children = (m_obj as IFolder).Children;
                }

                if (children != null)
                {
                    // All children are unbound first, including deleted folders and documents.
                    // Re-expanding a node therefore drops any stale mapping before new nodes are
                    // bound, so each child ends up bound to at most the node created in this pass.
                    for (int i = 0; i < children.Length; i++)
                        unbind(children[i]);

                    for (int i = 0; i < children.Length; i++)
                    {
                        // The status is cast to ChangeStatus and compared with Deleted. Example: a
                        // folder with subfolders A (Created) and B (Deleted) shows only A.
                        if (children[i] is IFolder && (ChangeStatus)children[i].DisplayStatus != ChangeStatus.Deleted)
                        {
                            UITreeNodeItem tItem = mView.createUIObject();
                            tItem.DisplayStatus = (ChangeStatus)children[i].DisplayStatus;
                            // The expand arrow is shown if the folder has any container children,
                            // deleted or not, so a folder whose only subfolders are deleted still
                            // looks expandable.
                            tItem.HasChildern = children[i].HasNotDeletedContainerChildrens || children[i].HasDeletedContainerChildrens;
                            tItem.DisplayName = children[i].DisplayName;
                            tItem.Name = children[i].getName();
                            tItem.Type = children[i].DisplayType;                            
                            // Parent links the new node to the expanded one. OnExpandFolder later
                            // relies on Parent to expand the right ancestor.
                            tItem.Parent = item;
                            mView.Display(tItem);
                            // Binding happens after Display, so findUIObject on this child returns
                            // the new node only from this point on.
                            bind(tItem, children[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reacts to changed business objects by refreshing their nodes and, if the selection was
        /// affected or lost its binding, refocusing the tree on the nearest ancestor that still has
        /// a node. Empty or null input does nothing.
        /// </summary>
        protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
        {
            if (bizObjectList == null || bizObjectList.Count < 1)
                return;

            // to avoid int the call from the bindings changes.
            IBusinessObject selectedBizObject = findBusinessObject(selectedUITreeNodeItem);
            List<UITreeNodeItem> dirtyItems = ProcessDirtyObjects(bizObjectList);
            // If none of the changed objects has a node in the tree, nothing is redrawn and the
            // focus is left alone.
            if (dirtyItems == null || dirtyItems.Count < 1)
                return;

            mView.RefreshDirtyItems(dirtyItems);

            // The comparison is on Id, so a changed object counts as the selection even when it is
            // a different instance with the same Id.
            bool isSelectedObject = SelectedObjectIsDirty(selectedBizObject, bizObjectList);

            // The second test catches a selection whose binding was just removed, for example a
            // folder marked Deleted, even if the selected object itself was not in the dirty list.
            if (isSelectedObject == true || findBusinessObject(selectedUITreeNodeItem) == null)
            {
                UITreeNodeItem tItem = null;
                // This walks up from the previously selected object until an ancestor still has a
                // tree node. GetParentObjectItem ends at the selected workspace. If the workspace
                // has no node either, the walk ends there instead of repeating that same object.
                // It stops when a node is found or the object becomes null.
                do
                {
                    if (selectedBizObject == null)
                    {
                        break;
                    }
                    // Example: the selected folder C sits inside B inside workspace W. If C was
                    // deleted and unbound, findUIObject(C) fails, the walk moves to B, B's node is
                    // found and the loop exits with focus on B.
                    tItem = findUIObject(selectedBizObject) as UITreeNodeItem;
                    IBusinessObject parentBizObject = GetParentObjectItem(selectedBizObject);
                    selectedBizObject = parentBizObject == selectedBizObject ? null : parentBizObject;
                } while (tItem == null);
                if (tItem != null)
                {
                    // The view may return a different node than the one requested, so the returned
                    // node is the one stored as the selection. A null return is logged and the
                    // selection is left unchanged.
                    tItem = mView.ChangeTreeFocus(tItem);
                    if (tItem == null)
                    {
                        ILCLogging.HandleLogging(String.Format(CultureInfo.CurrentCulture,"{0}: {1} ", DateTime.Now, "OnDirtyObject: ChangeTreeFocus return null"),
                            LogMessageType.ERROR, LogMessagePriority.High);
                        return;
                    }
                    // FocusChanged refreshes the context menu and the shared selection for the
                    // node the focus moved to.
                    FocusChanged(tItem);
                    selectedUITreeNodeItem = tItem;
                }
            }
        }

        /// <summary>
        /// Returns the parent of a folder. A top-level folder (null Parent), a workspace, or any
        /// other object maps to the selected workspace. Because a workspace maps to itself, the
        /// walk in OnDirtyObject needs its self-comparison to stop.
        /// </summary>
        private static IBusinessObject GetParentObjectItem(IBusinessObject selectedBizObject)
        {
            if (selectedBizObject is IFolder)
            {
                IFolder parentFolder = selectedBizObject as IFolder;
                if (parentFolder.Parent != null)
                    return parentFolder.Parent;
            }
            return WorkspacePresenter.SelectedWorkspace;
        }

        /// <summary>
        /// Reports whether the selected object appears in the dirty list, matching on Id. A null
        /// selection, a null Id or an empty list gives false, and dirty entries with null Ids are
        /// skipped.
        /// </summary>
        private static bool SelectedObjectIsDirty(IBusinessObject selectedBizObject, ICollection<IBusinessObject> bizObjectList)
        {
            if (selectedBizObject == null
                || selectedBizObject.Id == null
                || bizObjectList == null
                || bizObjectList.Count < 1)
            {
                return false;
            }

            foreach (IBusinessObject dirtyBizObject in bizObjectList)
            {
                if (dirtyBizObject != null
                    && dirtyBizObject.Id != null
                    && (dirtyBizObject.Id == selectedBizObject.Id))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Single dispatcher for every action the tree view raises. Each case either calls a base
        /// presenter operation, shows a dialog through CommonData, or guards workspace-level
        /// dialogs behind a check for pending changes. After the switch, EnableUpdateCommand runs
        /// for all cases except an early return.
        /// </summary>
        private void OnProcessAction(object sender, ActionEventArgs e)
        {
            switch (e.Command)
            {
                case Common.Action.Copy:
                    {
                        ExecuteCopy();
                        break;
                    }
                case Common.Action.Rename:
                    {
                        // Rename resolves the edited node to its business object, and the base
                        // presenter applies the new name.
                        ProcessRename(GetBusinessObject(e.Item), e.NewName);
                        break;
                    }
                case Common.Action.Delete:
                    {
                        Delete();
                        break;
                    }
                case Common.Action.Paste:
                    {
                        Paste();
                        break;
                    }
                case Common.Action.UndoDelete:
                    {
                        UnDelete();
                        break;
                    } 
                case Common.Action.RefreshActions:
                    {                        
                        // Pushes the shared action set to the view. OnCurrentActionsChanged does
                        // the same when CommonData announces a change.
                        mView.SetAvailableActions(CommonData.Instance().CurrentActions);                               
                        break;
                    }
                case Common.Action.NewFolder:
                    {
                        RequestNewItem(NewItemType.Folder);
                        break;
                    }
                case Common.Action.NewPublication:
                    {
                        RequestNewItem(NewItemType.Publication);
                        break;
                    }
                case Common.Action.ValidateRename:
                    {
                        // Validation runs while the user is still typing. KeyDownCheck is passed
                        // in and can also be changed through the KeyDownCheck override further
                        // down.
                        ProcessValidateRename(GetBusinessObject(e.Item), e.NewName, mView.KeyDownCheck);
                        break;
                    }
                case Common.Action.CreateFromDeskTop:
                    {
                        ProcessCreateFromDeskTop(e.FileSystemContent, GetBusinessObject(e.Item), ContentLocation.DayLightContent);
                        break;
                    }
                case Common.Action.Index:
                    {
                        IndexFolderandContents();
                        break;
                    }
                case Common.Action.UnIndex:
                    {
                        UnIndexFolderandContents();
                        break;
                    }
                case Common.Action.AllowDrop:
                    {
                        // A drop request means a move of workspace objects, which AllowMove
                        // checks. Without one, the drag carries outside content, which AllowDrop
                        // checks. The result only sets whether the view accepts the drop.
                        mView.DropAllowed = e.DropRequest != null ? AllowMove(e.DropRequest, GetBusinessObject(e.Item),
                            ContentLocation.DayLightContent) : AllowDrop(GetBusinessObject(e.Item), e.DragContent);
                        break;
                    }
                case Common.Action.NewPlaceHolder:
                    {
                        CreateNewPlaceholder();
                        break;
                    }
                case Common.Action.EditorActivated:
                    {
                        processEditorStateChange(true);
                        break;
                    }
                case Common.Action.EditorDeactivated:
                    {
                        processEditorStateChange(false);
                        break;
                    }
                case Common.Action.Leave:
                    {
                        OnLeaveControl(e);
                        break;
                    }
                case Common.Action.Download:
                    {
                        processDownload(e);
                        break;
                    }
                case Common.Action.PrintExchange:
                    {
                        PrintDocumentsInExchange(e);
                        break;
                    }
                case Common.Action.PrintDocumentsInThisView:
                    {
                        PrintDocumentsInThisView(e);
                        break;
                    }
                case Common.Action.PrintFolder:
                    {
                        PrintDocument(e);
                        break;
                    }
                case Common.Action.SetPermissions:
                    {
                        // The two permission cases open the same dialog and differ only in the
                        // last flag, which is true for AllowAdd.
                        CommonData.Instance().ShowPermissions(mView, false, false);
                        break;
                    }               
                case Common.Action.AllowAdd:
                    {
                        CommonData.Instance().ShowPermissions(mView, false, true);
                        break;
                    }
                case Common.Action.EditCustomFieldValues:
                    {
                        // When the parent item is the workspace, only the exchange-level custom
                        // fields dialog opens and the selection is not examined.
                        if (CommonData.Instance().ParentItem is IWorkspace)
                        {
                            CommonData.Instance().ShowApplyCustomFieldsView(this, new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.Edit, Lanvivio.Common.CustomFieldType.Exchange));
                            break;
                        }
                        ICollection<IBusinessObject> selectedBizObjects = CommonData.Instance().SelectedItems;
                        if (selectedBizObjects == null || selectedBizObjects.Count < 1)
                        {
                            // An empty selection returns here, which skips the EnableUpdateCommand
                            // call after the switch.
                            return;
                        }
                        else if (selectedBizObjects.Count >= 1)
                        {
                            // A mixed selection opens two dialogs one after the other. Example:
                            // one folder plus one document shows the folder fields dialog, then
                            // the document fields dialog.
                            if (WorkspacePresenter.HasAnyFolder(selectedBizObjects))
                            {
                                CommonData.Instance().ShowApplyCustomFieldsView(this, new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.Edit, Lanvivio.Common.CustomFieldType.Folder));
                            }
                            if (WorkspacePresenter.HasAnyDocumentAvailable(selectedBizObjects))
                            {
                                CommonData.Instance().ShowApplyCustomFieldsView(this, new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.Edit, Lanvivio.Common.CustomFieldType.Document));
                            }
                        }
                        break;
                    }
                case Common.Action.FreezeExchangeItems:
                    {
                        // The freeze status passed on is true only when the current actions
                        // include Freeze_Index. A null action set gives false.
                        CommonData.Instance().RaiseFreezeStatusChange(this, new StatusEventArgs(CommonData.Instance().CurrentActions != null && CommonData.Instance().CurrentActions.Contains(AvailableActions.Freeze_Index)));
						// Records a usage event tagged with the current workspace's id.
						AbstractController.m_instance.User.TrackAnalytics( AnalyticsEventType_DALVIRIA.EXCHANGE_FEATURE, new Dictionary<string, object>{
                                    { "Action", "Freeze Exchange" }, { "Feature", "Exchange Freeze" },{ "Exchange Frozen", true },{ "Exchange ID", CommonData.Instance().CurrentWorkspace.WorkSpaceID }});
                        break;
                    }
                case Common.Action.NewLinkedFolder:
                    {
                        if (CommonData.Instance().CurrentWorkspace != null)
                        {
                            // Creating a linked folder is refused while the workspace has unsaved
                            // or unuploaded changes. The user sees a warning instead.
                            if (CommonData.Instance().CurrentWorkspace.IsContainChanged || CommonData.Instance().CurrentWorkspace.HasAnyChangesToBeUploaded)
                            {
                                mView.ShowErrorMessage(GetErrorMessage("WS_LinkedFolder_SavePendingChanges_WarningTitle"), GetErrorMessage("WS_LinkedFolder_SavePendingChanges_WarningDetail"));
                            }
                            else
                            {
                                CommonData.Instance().CreateLinkedFolder(this, EventArgs.Empty);
                                if (CommonData.Instance().CurrentWorkspace != null)
                                {
                                    // The workspace is dropped from the cache before begin-open is
                                    // raised for the same workspace, so the tree is rebuilt after
                                    // the linked folder is created.
                                    CommonData.Instance().CurrentWorkspace.RemoveWorkspaceFromCache();
                                }
                                CommonData.Instance().RaiseBeginOpenWorkspace(this, new WorkspaceEventArgs(CommonData.Instance().CurrentWorkspace));
                                
                            }
                        }
                        break;
                    }
                case Common.Action.ViewUpdateSettings:
                    {
                        if (CommonData.Instance().CurrentWorkspace != null)
                        {
                            // The settings, custom-field and export cases below use the same
                            // pending-changes guard. Each shows its own warning and does nothing
                            // else when the workspace has local changes.
                            if (CommonData.Instance().CurrentWorkspace.IsContainChanged || CommonData.Instance().CurrentWorkspace.HasAnyChangesToBeUploaded)
                            {
                                mView.ShowErrorMessage(GetErrorMessage("WS_SavePendingChanges_WarningTitle"), GetErrorMessage("WS_SavePendingChanges_WarningDetail"));
                            }
                            else
                            {
                                CommonData.Instance().ShowExchangeSettingsView(this, EventArgs.Empty);
                            }
                        }
                        break;
                    }
                case Common.Action.CopyExchange:
                    {
                        CommonData.Instance().ShowCloneExchangeView(this, new WorkspaceEventArgs(CommonData.Instance().CurrentWorkspace));
                        break;
                    }
                case Common.Action.ConfigureCustomFields:
                    {
                        if (CommonData.Instance().CurrentWorkspace != null)
                        {
                            if (CommonData.Instance().CurrentWorkspace.IsContainChanged || CommonData.Instance().CurrentWorkspace.HasAnyChangesToBeUploaded)
                            {
                                mView.ShowErrorMessage(GetErrorMessage("WS_SaveChanges_ConfigCF_Title"), GetErrorMessage("WS_SaveChanges_ConfigCF_Detail"));
                            }
                            else
                                CommonData.Instance().ShowCustomFieldsView(this, EventArgs.Empty);
                        }
                        break;
                    }
                case Common.Action.ExportDocMetadata:
                    {
                        if (CommonData.Instance().CurrentWorkspace != null)
                        {
                            if (CommonData.Instance().CurrentWorkspace.IsContainChanged || CommonData.Instance().CurrentWorkspace.HasAnyChangesToBeUploaded)
                            {
                                mView.ShowErrorMessage(GetErrorMessage("WS_SaveChanges_ExportCF_Title"), GetErrorMessage("WS_SaveChanges_ExportDocMetadata"));
                            }
                            else
                                if (CommonData.Instance().CurrentWorkspace != null)
                                {
                                    AbstractController.m_instance.User.TrackAnalytics( AnalyticsEventType_DALVIRIA.EXCHANGE_FEATURE, new Dictionary<string, object>{
                                    { "Action", "Export Document And Folder Details" }, { "Feature", "Export Document And Folder Details" },{ "Exchange ID", CommonData.Instance().CurrentWorkspace.WorkSpaceID }});
                                    // The export writes to the path the view supplies. A failure
                                    // shows a message only when it carries an error code, so a
                                    // failure without a code passes silently.
                                    WSBResponse response = CommonData.Instance().CurrentWorkspace.ExportDocumentMetaData(mView.DocReportPath);
                                    if (response.MainResponse == Response.Failure)
                                    {
                                        if (!String.IsNullOrEmpty(response.ErrorCode))
                                        {
                                            mView.ShowErrorMessage(GetErrorMessage("BulkImport_ExportReportFailedTitle"),GetErrorMessage(response.ErrorCode));
                                        }
                                    }
                                }
                        }
                        break;
                    }
                case Common.Action.ImportDocMetadata:
                    {
                        AbstractController.m_instance.User.TrackAnalytics( AnalyticsEventType_DALVIRIA.EXCHANGE_FEATURE, new Dictionary<string, object>{
                                    { "Action", "Import Document And Folder Updates" }, { "Feature", "Import Document And Folder Updates" },{ "Exchange ID", CommonData.Instance().CurrentWorkspace.WorkSpaceID }});
                        // Import opens the metadata import view for the current workspace after
                        // recording a usage event.
                        CommonData.Instance().ImportDocMetadataView(this, new WorkspaceEventArgs(CommonData.Instance().CurrentWorkspace));
                        break;
                    }
                case Common.Action.CopyContentPermissions:
                    {
                        // Permission copy and paste act on the object bound to the clicked node,
                        // not on the whole selection.
                        CopyContentPermissions(GetBusinessObject(e.Item));
                        break;
                    }
                case Common.Action.PasteContentPermissions:
                    {
                        PasteContentPermissions(GetBusinessObject(e.Item));
                        break;
                    }
            }

            // Refreshes the update command after every handled action, including actions that did
            // nothing.
            EnableUpdateCommand();
        }

        /// <summary>
        /// Asks the content to copy its permissions. A null object or an object that is not
        /// IContent is ignored. Success and failure are both logged, and only a failure with an
        /// error code is shown to the user.
        /// </summary>
        private void CopyContentPermissions(IBusinessObject contentObject)
        {
            if (contentObject == null || !(contentObject is IContent))
                return;

            WSBResponse response = (contentObject as IContent).CopyPermissions();

            if (response.MainResponse == Response.Success)
                ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture,"Copy Content Permissions Request Sucess Response from Platform at  {0} ",
                    DateTime.Now), LogMessageType.DEBUG, LogMessagePriority.Low);
            else if (response.MainResponse == Response.Failure)
            {
                ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture,"Copy Content Permissions Request Failure Response from Platform at  {0} ",
                    DateTime.Now), LogMessageType.DEBUG, LogMessagePriority.Low);

                if (!string.IsNullOrEmpty(response.ErrorCode))
                {
                    mView.ShowErrorMessage(GetErrorMessage("WS_CopyPaste_Permissions_Error"), GetErrorMessage(response.ErrorCode));
                }
            }
        }

        /// <summary>
        /// Pastes previously copied permissions onto the content, but only after the user confirms.
        /// Declining does nothing. Failure handling matches CopyContentPermissions.
        /// </summary>
        private void PasteContentPermissions(IBusinessObject contentObject)
        {
            if (contentObject == null || !(contentObject is IContent))
                return;

            if (mView.ShowConfirmationMessage(GetErrorMessage("WS_Paste_Permissions_Confirmation")))
            {
                WSBResponse response = (contentObject as IContent).PastePermissions();

                if (response.MainResponse == Response.Success)
                    ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture,"Paste Content Permissions Request Sucess Response from Platform at  {0} ", DateTime.Now),
                        LogMessageType.DEBUG, LogMessagePriority.Low);
                else if (response.MainResponse == Response.Failure)
                {
                    ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture,"Paste Content Permissions Request Failure Response from Platform at  {0} ", DateTime.Now),
                        LogMessageType.DEBUG, LogMessagePriority.Low);

                    if (!string.IsNullOrEmpty(response.ErrorCode))
                    {
                        mView.ShowErrorMessage(GetErrorMessage("WS_CopyPaste_Permissions_Error"), GetErrorMessage(response.ErrorCode));
                    }
                }
            }
        }


        /// <summary>
        /// The new node is stored before FocusChanged runs, so later dirty-object handling starts
        /// from this node even if it has no bound object.
        /// </summary>
        private void OnFocusChanged(object sender, FocusEventArgs e)
        {
            selectedUITreeNodeItem = e.UiTreeNodeItem;
            FocusChanged(e.UiTreeNodeItem);
        }

        /// <summary>
        /// A null node, or a node with no bound object, leaves the context menu and the shared
        /// selection unchanged.
        /// </summary>
        private void FocusChanged(UITreeNodeItem item)
        {
            if (item == null)
                return;
            IBusinessObject mBIO = findBusinessObject(item);
            if (mBIO != null)
                UpdateSelections(mBIO);
        }


        /// <summary>
        /// Handles a workspace being opened anywhere in the client. A null workspace is ignored.
        /// While delay loading is on, the open is only recorded through m_isDelay, because
        /// ClientGetTopLevelFolder returns early in that state.
        /// </summary>
        private void OnOpenWorkspace(object sender, WorkspaceEventArgs e)
        {
            if (e.CurrentWorkSpace != null)
            {
                if (m_delayLoad)
                {
                    m_isDelay = true;
                }
                // Document objects on the client clipboard are cleared so content copied from the
                // previous workspace cannot be pasted into this one.
                ILClipBoard.ClearDocObjects();
                ClientGetTopLevelFolder();
                // The two add-folder menu items are mutually exclusive. When ArcEnabled is true
                // the linked-folder item shows and the plain folder item hides, and the reverse
                // when it is false.
                mView.ShowContextMenuItem(AvailableActions.AddLinkedFolder, e.CurrentWorkSpace.ArcEnabled);
                mView.ShowContextMenuItem(AvailableActions.AddFolder, !e.CurrentWorkSpace.ArcEnabled);
            }
        }

        /// <summary>
        /// Rebuilds the tree from scratch with just the root node for the selected workspace.
        /// Folders are added later through expandTree. It does nothing while delay loading is on or
        /// no workspace is selected.
        /// </summary>
        private void ClientGetTopLevelFolder()
        {
            if (WorkspacePresenter.SelectedWorkspace != null && 
                !m_delayLoad)
            {
                // Clearing m_isDelay here means any deferred rebuild is now satisfied.
                m_isDelay = false;
                // Nodes are cleared and all bindings dropped before the new root is bound, so no
                // lookup can return a node from the previous tree.
                mView.ClearAllNodes();
                UnbindAll();
                IFolder[] topLevelFolders = WorkspacePresenter.SelectedWorkspace.getTopLevelFolders();

                if (topLevelFolders == null)
                {
                    // A null folder list is only logged. The root is still shown, but without an
                    // expand arrow.
                    ILCLogging.HandleLogging("getTopLevelFolders returned null for " + WorkspacePresenter.SelectedWorkspace.DisplayName,
                        LogMessageType.ERROR, LogMessagePriority.High);
                }

                UITreeNodeItem tItem = mView.createUIObject();

                tItem.DisplayStatus = (ChangeStatus)WorkspacePresenter.SelectedWorkspace.DisplayStatus;
                tItem.HasChildern = topLevelFolders != null && topLevelFolders.Length != 0;			// only show node expansion if child items
                tItem.DisplayName = WorkspacePresenter.SelectedWorkspace.DisplayName;
                tItem.Type = WorkspacePresenter.GetExchangeType(WorkspacePresenter.SelectedWorkspace);
                tItem.Parent = null;
                // The root becomes the selection at once, so a dirty-object event arriving before
                // the user clicks has a starting point.
                selectedUITreeNodeItem = tItem;
                bind(tItem, WorkspacePresenter.SelectedWorkspace);
                mView.Display(tItem);
                // Focusing the root in the view raises the same path as a user click, which
                // updates the context menu and the shared selection.
                mView.TreeFocusChanged(tItem);

            }
        }

        /// <summary>
        /// Only a true ShowDeleted option changes the view. A false option leaves MarkDeleted as it
        /// was.
        /// </summary>
        private void OnUserOptionChanged(object sender, OptionChangedEventArgs e)
        {
            if (e == null)
                return;

            if (e.ShowDeleted)
                mView.MarkDeleted = e.ShowDeleted;
        }

        /// <summary>
        /// Fills a content item's children on demand. Each child gets this same method as its
        /// callback, so grandchildren load only when asked for. Unlike expandTree, documents and
        /// deleted content are included. Non-folders and unbound items get an empty list rather
        /// than null.
        /// </summary>
        private void GetChildren(object sender, ContentChildernEventArgs e)
        {
            IBusinessObject mItem = findBusinessObject(e.UiContentItem);
            UIContentList childern = new UIContentList();
            if (mItem != null && mItem is IFolder)
            {
                IFolder folder = mItem as IFolder;
                IContent[] children = folder.Children;
                if (children != null)
                {
                    foreach (IContent content in children)
                    {
                        if (content != null)
                        {
                            childern.Add(new UIContentItem(content, GetChildren));
                        }
                    }
                }
            }
            e.UiContentItem.Children = childern;
        }

        #endregion

        #region Common Data Events

        /// <summary>
        /// Only the ShowDeleted preference is handled. The view's deleted marking is switched, the
        /// tree is rebuilt from the root, and the workspace becomes the selection, which collapses
        /// any expanded folders.
        /// </summary>
        private void OnPreferenceChanged(object sender, PreferenceEventArgs preferenceArgs)
        {
            if (preferenceArgs != null && preferenceArgs.Preference == Preference.ShowDeleted)
            {
                mView.MarkDeleted = preferenceArgs.ToggleOption;
                ClientGetTopLevelFolder();
                UpdateSelections(WorkspacePresenter.SelectedWorkspace);
            }
        }

        /// <summary>
        /// Makes a given object visible and focused in the tree. The node is looked up again after
        /// each expansion, because expandTree unbinds the children and binds new nodes, so a node
        /// found before expanding may no longer be the bound one.
        /// </summary>
        private void OnExpandFolder(object sender, WorkspaceEventArgs e)
        {
            UITreeNodeItem item = findUIObject(e.BusinessObject) as UITreeNodeItem;

            //if item is a document
            if (item != null && item.Parent != null)
            {
                mView.ExpandTreeNode(item.Parent);
                item = findUIObject(e.BusinessObject) as UITreeNodeItem;
            }
            //if item is a folder
            else if (this.selectedUITreeNodeItem != null)
            {
                mView.ExpandTreeNode(this.selectedUITreeNodeItem);
                item = findUIObject(e.BusinessObject) as UITreeNodeItem;
            }

            // If the object still has no node after expanding, the focus is left where it was.
            if (item != null)
                mView.TreeFocusChanged(item);
        }
        /// <summary>
        /// Rename starts in the tree only when the current gesture targets the tree
        /// (UserGesture.Into). Requests meant for other panes are ignored.
        /// </summary>
        private void OnRenameRequested(object sender, EventArgs args)
        {
            if (CommonData.Instance().CurrentGesture == UserGesture.Into)
            {
                mView.Rename();
            }
        }

        /// <summary>
        /// Builds a drop request carrying the single object bound to the given node. An unbound
        /// node adds whatever findBusinessObject returns for it.
        /// </summary>
        public DropRequest GetDropRequest(IUIObject tItem)
        {
            DropRequest dropRequest = new DropRequest();
            IBusinessObject reqObj = findBusinessObject(tItem);
            dropRequest.BusinessObjectList.Add(reqObj);

            return dropRequest;
        }
        /// <summary>
        /// Copies fresh values from each changed folder or workspace onto its bound node and
        /// returns those nodes without duplicates. Objects with null Ids, unbound objects and other
        /// types such as documents are skipped.
        /// </summary>
        private List<UITreeNodeItem> ProcessDirtyObjects(ICollection<IBusinessObject> bizObjectList)
        {
            List<UITreeNodeItem> dirtyItems = new List<UITreeNodeItem>();

            if (bizObjectList == null || bizObjectList.Count < 1)
                return dirtyItems;

            foreach (IBusinessObject businessObject in bizObjectList)
            {
                if (businessObject != null && businessObject.Id != null)
                {
                    UITreeNodeItem tItem = findUIObject(businessObject) as UITreeNodeItem;

                    if (tItem != null)
                    {
                        if (businessObject is IFolder)
                        {
                            IFolder folder = businessObject as IFolder;
                            tItem.DisplayName = folder.DisplayName;
                            tItem.Name = folder.getName();
                            tItem.Type = folder.DisplayType;
                            tItem.HasChildern = (folder.HasNotDeletedContainerChildrens || folder.HasDeletedContainerChildrens);
                            tItem.DisplayStatus = (ChangeStatus)folder.DisplayStatus;
                            // A folder that became Deleted is unbound but still returned, so the
                            // view redraws it one last time with its deleted status. Example:
                            // deleting folder F yields [node F], and later lookups of F find no
                            // node.
                            if ((ChangeStatus)folder.DisplayStatus == ChangeStatus.Deleted)
                            {
                                // not yet viewed
                                unbind(businessObject);
                            }
                            if (!dirtyItems.Contains(tItem))
                            {
                                dirtyItems.Add(tItem);
                            }
                        }
                        else if (businessObject is IWorkspace)
                        {
                            IWorkspace workspace = businessObject as IWorkspace;
                            tItem.DisplayName = workspace.DisplayName;
                            tItem.Type = WorkspacePresenter.GetExchangeType(workspace);
                            // A workspace node always keeps its expand arrow, whatever its folder
                            // count.
                            tItem.HasChildern = true;
                            tItem.DisplayStatus = (ChangeStatus)workspace.DisplayStatus;
                            if (!dirtyItems.Contains(tItem))
                            {
                                dirtyItems.Add(tItem);
                            }
                        }
                    }
                }
            }
            return dirtyItems;
        }

        /// <summary>
        /// Forwards the start or end of in-place editing to CommonData, so other parts of the
        /// client learn whether a tree label is being edited.
        /// </summary>
        private void processEditorStateChange(bool bEditing)
        {
            CommonData.Instance().RaiseEditItem(this, new StatusEventArgs(bEditing));
        }

        /// <summary>
        /// The shared copy and paste text commands are applied to the tree's label editor.
        /// </summary>
        private void OnCopyEditText(object sender, EventArgs e)
        {
            mView.GetEditorText();
        }

        private void OnPasteEditText(object sender, EventArgs e)
        {
            mView.PasteEditorText();
        }
        /// <summary>
        /// Hides the tree's bubble message when the application loses focus.
        /// </summary>
        private void OnAppLostFocus(object sender, EventArgs e)
        {
            mView.HideBubble();
        }
        private void OnCurrentActionsChanged(object sender, EventArgs e)
        {
            mView.SetAvailableActions(CommonData.Instance().CurrentActions);
        }

        #endregion

        #region UIUpdateRequests

        /// <summary>
        /// Shows the context-menu items that fit the selected object's type, then publishes the
        /// object as the shared selection with the Into gesture. A workspace gets exchange-level
        /// items, and a folder gets content items such as copy, delete and add document. Other
        /// types leave the menu unchanged but are still published.
        /// </summary>
        private void UpdateSelections(IBusinessObject businessObject)
        {
            ICollection<IBusinessObject> businessObjects = new List<IBusinessObject>();
            // The list is built before the null check, so a null selection is published as a
            // one-element list holding null.
            businessObjects.Add(businessObject);
            if (businessObject != null)
            {
                if (businessObject is IWorkspace)
                {
                    mView.ShowContextMenuItem(AvailableActions.Unfreeze_Index, false);
                    mView.ShowContextMenuItem(AvailableActions.Freeze_Index, true);
                    mView.ShowContextMenuItem(AvailableActions.Rename, true);
                    mView.ShowContextMenuItem(AvailableActions.PrintExchange, true);
                    mView.ShowContextMenuItem(AvailableActions.ALLOW_ADD, true);
                    mView.ShowContextMenuItem(AvailableActions.CopyWorkspace, true);
                    mView.ShowContextMenuItem(AvailableActions.DELETE_EXCHANGE, true);
                    mView.ShowContextMenuItem(AvailableActions.ViewUpdateWorkspaceSettings, true);
                    mView.ShowContextMenuItem(AvailableActions.DefineCustomFields, true);
                    mView.ShowContextMenuItem(AvailableActions.ImportDocumentUpdates, true);
                    mView.ShowContextMenuItem(AvailableActions.PrintFolder, true);
                    mView.ShowContextMenuItem(AvailableActions.ExportExchangeView, true);
                    mView.ShowContextMenuItem(AvailableActions.SetPermissionToContent, true);
                    mView.ShowContextMenuItem(AvailableActions.AddIndex, false);
                    mView.ShowContextMenuItem(AvailableActions.DownloadDocuments, true);
                    // The Arc-dependent items are updated only when a workspace is selected.
                    // Otherwise they keep their previous visibility.
                    if (WorkspacePresenter.SelectedWorkspace != null)
                    {
                        mView.ShowContextMenuItem(AvailableActions.UpdateCustomFieldValues, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                        mView.ShowContextMenuItem(AvailableActions.PasteContentPermissions, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                    }

                    mView.ShowContextMenuItem(AvailableActions.CopyContentPermissions, false);
                    mView.ShowContextMenuItem(AvailableActions.Paste, false);
                    mView.ShowContextMenuItem(AvailableActions.MOVE, false);
                    mView.ShowContextMenuItem(AvailableActions.Copy, false);
                    mView.ShowContextMenuItem(AvailableActions.Delete, false);
                    mView.ShowContextMenuItem(AvailableActions.AddDocument, false);
                    mView.ShowContextMenuItem(AvailableActions.AddPlaceholder, false);
                    mView.ShowContextMenuItem(AvailableActions.CREATE_FROM_DESKTOP, false);
                    // Same ArcEnabled rule as in OnOpenWorkspace, read here from the selected
                    // object itself.
                    mView.ShowContextMenuItem(AvailableActions.AddLinkedFolder, ((IWorkspace)businessObject).ArcEnabled);
                    mView.ShowContextMenuItem(AvailableActions.Undelete, false);
                }
                else if (businessObject is IFolder)
                {
                    mView.ShowContextMenuItem(AvailableActions.Rename, true);
                    // For folders, AddLinkedFolder is always shown, regardless of ArcEnabled.
                    mView.ShowContextMenuItem(AvailableActions.AddLinkedFolder, true);
                    mView.ShowContextMenuItem(AvailableActions.Paste, true);
                    mView.ShowContextMenuItem(AvailableActions.Undelete, true);
                    mView.ShowContextMenuItem(AvailableActions.PrintFolder, true);
                    mView.ShowContextMenuItem(AvailableActions.MOVE, true);
                    mView.ShowContextMenuItem(AvailableActions.SetPermissionToContent, true);
                    mView.ShowContextMenuItem(AvailableActions.Copy, true);
                    mView.ShowContextMenuItem(AvailableActions.Delete, true);
                    mView.ShowContextMenuItem(AvailableActions.AddDocument, true);
                    mView.ShowContextMenuItem(AvailableActions.AddPlaceholder, true);
                    mView.ShowContextMenuItem(AvailableActions.CREATE_FROM_DESKTOP, true);
                    mView.ShowContextMenuItem(AvailableActions.DownloadDocuments, true);
                    if (WorkspacePresenter.SelectedWorkspace != null)
                    {
                        mView.ShowContextMenuItem(AvailableActions.CopyContentPermissions, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                        mView.ShowContextMenuItem(AvailableActions.UpdateCustomFieldValues, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                        mView.ShowContextMenuItem(AvailableActions.PasteContentPermissions, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                    }
                    mView.ShowContextMenuItem(AvailableActions.Unfreeze_Index, false);
                    mView.ShowContextMenuItem(AvailableActions.Freeze_Index, false);
                    mView.ShowContextMenuItem(AvailableActions.CopyWorkspace, false);
                    mView.ShowContextMenuItem(AvailableActions.DELETE_EXCHANGE, false);
                    mView.ShowContextMenuItem(AvailableActions.ViewUpdateWorkspaceSettings, false);
                    mView.ShowContextMenuItem(AvailableActions.DefineCustomFields, false);
                    mView.ShowContextMenuItem(AvailableActions.ImportDocumentUpdates, false);
                    mView.ShowContextMenuItem(AvailableActions.ExportExchangeView, false);
                    mView.ShowContextMenuItem(AvailableActions.AddIndex, false);
                }
            }
            CommonData.Instance().UpdateSelections(businessObjects, businessObject, UserGesture.Into);
        }
        #endregion

        /// <summary>
        /// Leaving the tree control clears the actions CommonData holds for this view.
        /// </summary>
        private void OnLeaveControl(EventArgs e)
        {
            CommonData.Instance().ClearActions(mView, e);
        }

        /// <summary>
        /// These overrides let the base presenter show bubbles and set the key-check flag through
        /// this view.
        /// </summary>
        protected override void ShowBubble(string message, string title)
        {
            mView.ShowBubble(message, title);
        }
        protected override void KeyDownCheck(bool check)
        {
            mView.KeyDownCheck = check;
        }

        /// <summary>
        /// Downloads a single document directly when it is downloadable. Deleted documents, locally
        /// created documents not yet uploaded and placeholders are refused with a message. Anything
        /// else, such as a folder, the workspace or an unbound node, opens the download wizard with
        /// that one item.
        /// </summary>
        private void processDownload(ActionEventArgs e)
        {
            List<IBusinessObject> selectedContent = new List<IBusinessObject>();
            selectedContent.Add(findBusinessObject(e.Item));
            if (selectedContent != null
                && selectedContent.Count == 1
                && selectedContent[0] is IDocument)
            {
                IDocument selectedDoc = selectedContent[0] as IDocument;
                bool status = true;
                // The status checks run in order and the first match wins. Example: a document
                // that is both Deleted and Created shows only the deleted message.
                if (selectedDoc.hasStatus(ChangeStatus.Deleted))
                {
                    ILMessageBox.Show(Resources.DL_File_Deleted, Resources.ABV_Title);
                    status = false;
                }
                else if (selectedDoc.hasStatus(ChangeStatus.Created)) // Forbid download when selected file is local pending
                {
                    ILMessageBox.Show(Resources.DL_File_Created, Resources.ABV_Title);
                    status = false;
                }
                else if (String.Compare(selectedDoc.DisplayType, "PLACEHOLDER", true) == 0) // Forbid download when selected file is a place holder
                {
                    ILMessageBox.Show(Resources.DL_File_Placeholder, Resources.ABV_Title);
                    status = false;
                }
                if(status)
                    DownloadSingleDocument(selectedDoc);
            }

            else
            {
                SelectedPubEventArgs eDL = new SelectedPubEventArgs(selectedContent, WorkspacePresenter.SelectedWorkspace);
                CommonData.Instance().RaiseShowDownloadWizard(this, eDL);
            }
        }

        /// <summary>
        /// On single document download, before show folder selection dialog, 
        /// try to retrieve default download path from DownloadStorage. If one is available: use it, else show the selection dialog.
        /// Then create a threat to do actual download.
        /// </summary>
        /// <param name="document"></param>

        private void DownloadSingleDocument(IDocument document)
        {
            if (WorkspacePresenter.SelectedWorkspace != null && document != null)
            {
                // A stored default download path skips the folder dialog. Only an empty or null
                // path asks the user.
                string folderPath = GetDefaultDownloadPath();
                if (String.IsNullOrEmpty(folderPath))
                {
                    FolderBrowserDialog dialog = new FolderBrowserDialog();
                    dialog.Description = Resources.DL_Select_Folder;
                    dialog.ShowNewFolderButton = true;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        folderPath = dialog.SelectedPath;
                    }
                    else
                    {
                        return;
                    }
                }
                // The download runs on a separate thread so the UI thread is not blocked. The
                // workspace is read from SelectedWorkspace when the thread starts, not when the
                // user picked the document. If the folder dialog was cancelled, no download is
                // started.
                System.Threading.Thread thread = 
                    new System.Threading.Thread(() =>
                    {
                        // Exceptions are caught inside the thread because an unhandled exception
                        // on a worker thread would end the process. A user cancel is reported
                        // separately from other errors.
                        try
                        {
                            DownloadDocumentAsync(WorkspacePresenter.SelectedWorkspace, document, folderPath);
                        }
                        catch (UserCancelledException cancelEx) { ILCException.HandleException(cancelEx); }
                        catch (Exception ex) { ILCException.HandleException(ex, LogMessageType.Error); }
                    });
                thread.Start();
            }
        }
        /// <summary>
        /// Execute actual document download in thread
        /// 1: First pass parent workspace to download manager so that workspace does not go away while performing the download.
        /// 2: If this is the first download, try to validate download and 2FA entry. If no download has been in progress and user has not validate 2FA 
        ///     on that workspace yet, show workspace agreement dialog and 2FA dialog to validate the user.
        /// </summary>
        /// <param name="workspace"></param>
        /// <param name="document"></param>
        /// <param name="folderPath"></param>
        private void DownloadDocumentAsync(IWorkspace workspace, IDocument document, string folderPath)
        {
            // The placeholder check is repeated here because this method receives the document
            // directly and may also be reached without processDownload.
            if (workspace != null && document != null && String.Compare(document.DisplayType, "PLACEHOLDER", true) != 0)
            {
                
                // The download manager's user is set once, on the first download, and is not
                // replaced afterwards.
                if (DownloadDocumentManager.Instance.CurrentUser == null)
                {
                    DownloadDocumentManager.Instance.CurrentUser = base.CurrentUser;
                }
              

                //The below check is to validate the incase of 2FA where it was shown one more time
                if (!DownloadDocumentManager.Instance.IsDownloadInProgressFor(workspace.WorkSpaceID))
                {
                    workspace.PreCallCheckForDownload();	

                    if (!workspace.IsExchange2FAValidated())
                    {
                        workspace.AcceptWorkspaceAgreement();
                        workspace.GetMultiFactorEntry();
                    }   

                }

                // The download is started on the workspace and then queued with the chosen folder.
                // The false flag is passed to the manager unchanged.
                IDownloadDocumentResponse documentResponse = workspace.InitializeDocumentDownload(document);
                DownloadDocumentManager.Instance.AddDocumentToQueue(documentResponse, folderPath, false);
            }
        }

        /// <summary>
        /// Sends the whole shared selection to the print wizard. A null selection sends an empty
        /// list.
        /// </summary>
        private void PrintDocument(ActionEventArgs e)
        {
            List<IBusinessObject> printItems = new List<IBusinessObject>();

            ICollection<IBusinessObject> selection = CommonData.Instance().SelectedItems;
            if (selection != null)
            {
                foreach (IBusinessObject bo in selection)
                {
                    printItems.Add(bo);
                }
            }

            SelectedPubEventArgs ePrint = new SelectedPubEventArgs(printItems,
                WorkspacePresenter.SelectedWorkspace);

            CommonData.Instance().RaisePrintWizard(this, ePrint);
        }

        /// <summary>
        /// Prints the entire exchange by passing only the selected workspace as the item.
        /// </summary>
        private void PrintDocumentsInExchange(ActionEventArgs e)
        {
            List<IBusinessObject> printItems = new List<IBusinessObject>();

            IBusinessObject bo = WorkspacePresenter.SelectedWorkspace;
            printItems.Add(bo);
            
            SelectedPubEventArgs ePrint = new SelectedPubEventArgs(printItems,
                WorkspacePresenter.SelectedWorkspace);

            CommonData.Instance().RaisePrintWizard(this, ePrint);
        }
        /// <summary>
        /// Like PrintDocument, but the first workspace in the selection is replaced by the selected
        /// workspace and ends the list. Example: [F1, W, F2] becomes [F1, SelectedWorkspace].
        /// </summary>
        private void PrintDocumentsInThisView(ActionEventArgs e)
        {
            List<IBusinessObject> printItems = new List<IBusinessObject>();

            ICollection<IBusinessObject> selection = CommonData.Instance().SelectedItems;
            if (selection != null)
            {
                foreach (IBusinessObject bo in selection)
                {
                    IBusinessObject fol = bo;
                    if(fol is IWorkspace)
                    {
                        fol = WorkspacePresenter.SelectedWorkspace;
                        printItems.Add(fol);
                        break;
                    }
                    printItems.Add(fol);
                }
            }

            SelectedPubEventArgs ePrint = new SelectedPubEventArgs(printItems,
                WorkspacePresenter.SelectedWorkspace);

            CommonData.Instance().RaisePrintWizard(this, ePrint);
        }

        /// <summary>
        /// Toggles delay loading. Switching it off rebuilds the tree only if a workspace open was
        /// deferred while it was on. Example: delay on, a workspace opens (m_isDelay becomes true),
        /// delay off, the root is built.
        /// </summary>
        private void OnToggleViewMode(object sender, StatusEventArgs e)
        {
            m_delayLoad = e.Status;
            if (!m_delayLoad && m_isDelay)
            {
                ClientGetTopLevelFolder();
            }
        }
    }
}
