/*
 * Shows a workspace as a tree of folder nodes and keeps that tree in step with changes to the
 * underlying business objects. The constructor subscribes to events from the view, from the shared
 * CommonData instance and from DirtyObjectsRenderer. Each tree node is bound to a business object
 * through the base class's bind, unbind, findBusinessObject and findUIObject. The root node is
 * built when a workspace is opened or browsed, and child folder nodes are built lazily when the
 * view reports an expansion. Dirty-object notifications refresh the affected nodes and move the
 * focus to a surviving ancestor if the selected node lost its object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Logging;
using System.Globalization;
using Lanvivio.Common.Utilities;
using Action = Lanvivio.Client.WSBClientV2.Common.Action;
namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    /// <summary>
    /// Presenter behind the workspace browser tree. It turns view actions into calls on
    /// WorkspacePresenter and keeps the last focused node so that selection can be restored or
    /// returned to the caller.
    /// </summary>
    public class BrowseWorkspacePresenter : WorkspacePresenter
    {
        /// <summary>
        /// Kept as the browse-specific view interface so its extra members can be reached, while
        /// the same instance is also passed to the base constructor.
        /// </summary>
        private IBrowseWorkspaceView mView;
        /// <summary>
        /// Last focused node. It is set by OnFocusChanged, by ClientGetTopLevelFolder (reset to the
        /// root) and by OnDirtyObject (the recovered ancestor). OnBrowseWorkspace reads it to
        /// report which object the user chose.
        /// </summary>
        private UITreeNodeItem selectedUITreeNodeItem;
        /// <summary>
        /// Set to true only by OnWorkspaceBrowserClose, and no shown code resets it. Once it is
        /// set, OnBrowseWorkspace stops after rebuilding the tree and does not show the browser.
        /// </summary>
        private bool serverError = false;
        #region Construction
        /// <summary>
        /// Most of these subscriptions are removed again in OnWorkspaceBrowserClose. The four view
        /// events (ProcessAction, FocusChanged, TreeExpanded, TreeDragDrop) are not removed there.
        /// </summary>
        public BrowseWorkspacePresenter(IBrowseWorkspaceView view)
            : base(view)
        {
            mView = view;
            // DirtyObjectsRenderer is reached through its type name, so this handler keeps the
            // presenter referenced until OnWorkspaceBrowserClose removes it.
            DirtyObjectsRenderer.dirtyObjectHandler += new ClientCommon.DirtyObjectEventHandler(OnDirtyObject);
            mView.ProcessAction += new EventHandler<ActionEventArgs>(OnProcessAction);
            mView.FocusChanged += new EventHandler<FocusEventArgs>(OnFocusChanged);
            mView.TreeExpanded += new EventHandler<TreeExpandedEventArgs>(OnTreeExpanded);
            mView.TreeDragDrop += new EventHandler<TreeDragDropEventArgs>(OnTreeDragDrop);
            CommonData.Instance().OpenWorkspace += new EventHandler<Lanvivio.Client.BaseUI.WorkspaceEventArgs>(OnOpenWorkspace);
            CommonData.Instance().PreferenceChanged += new EventHandler<Lanvivio.Client.ClientCommon.PreferenceEventArgs>(OnPreferenceChanged);
            CommonData.Instance().ExpandWSFolder += new EventHandler<BaseUI.WorkspaceEventArgs>(OnExpandFolder);
            CommonData.Instance().CopyEditText += new EventHandler<EventArgs>(OnCopyEditText);
            CommonData.Instance().PasteEditText += new EventHandler<EventArgs>(OnPasteEditText);
            CommonData.Instance().CurrentActionsChanged += new EventHandler<EventArgs>(OnCurrentActionsChanged);
            CommonData.Instance().Rename += new EventHandler<EventArgs>(OnRenameRequested);
            CommonData.Instance().AppLostFocus += new EventHandler<EventArgs>(OnAppLostFocus);
            CommonData.Instance().BrowseWorkspace += new EventHandler<WorkspaceEventArgs>(OnBrowseWorkspace);
            CommonData.Instance().CloseWorkspaceBrowser += new EventHandler<EventArgs>(OnWorkspaceBrowserClose);
        }
        #endregion
        /// <summary>
        /// A move within the workspace takes its objects straight from the drop request. Any other
        /// drag maps each dragged node back to its bound object. The drop target is always resolved
        /// from the target node.
        /// </summary>
        private void OnTreeDragDrop(object sender, TreeDragDropEventArgs e)
        {
            IBusinessObject target = findBusinessObject(e.TargetNodeItem);
            ICollection<IBusinessObject> sourceObjects = new List<IBusinessObject>();
            if (e.IsWorkspaceMove)
            {
                sourceObjects = e.DropRequest.BusinessObjectList;
            }
            else
            {
                foreach (UITreeNodeItem item in e.SourceNodeItem)
                {
                    sourceObjects.Add(findBusinessObject(item));
                }
            }
            // Uses the same DayLightContent location that the AllowDrop action passes to
            // AllowMove, so the move runs under the same location as the earlier check.
            WorkspacePresenter.ProcessMove(sourceObjects, target, ContentLocation.DayLightContent);
        }
        private void OnTreeExpanded(object sender, TreeExpandedEventArgs e)
        {
            // The view may report an expansion without a node, and that case is ignored.
            if (e.UiTreeNodeItem != null)
            {
                expandTree(e.UiTreeNodeItem);
            }
        }

        /// <summary>
        /// Rebuilds the child folder nodes of an expanded node. A workspace supplies its top-level
        /// folders, and a null result is logged and stops the rebuild. A folder supplies its
        /// Children. Any other object type leaves the list null, so nothing changes.
        /// </summary>
        private void expandTree(UITreeNodeItem item)
        {
            if (item != null)
            {
                IBusinessObject bizObject = findBusinessObject(item);

                IContent[] iContents = null;
     
                if (bizObject is IWorkspace)
                {
                    iContents = (bizObject as IWorkspace).getTopLevelFolders();
                    if (iContents == null)
                    {
                        ILCLogging.HandleLogging("getTopLevelFolders returned null for " + (bizObject as IWorkspace).DisplayName, 
                            LogMessageType.Error);
                        return;
                    }
                }
                else if (bizObject is Lanvivio.Common.BusinessObject.Interface.IFolder)
                {
                    iContents = (bizObject as Lanvivio.Common.BusinessObject.Interface.IFolder).Children;
                }

                if (iContents != null)
                {
                    // Every old child mapping is dropped first, including non-folders and deleted
                    // entries. Each expansion therefore creates fresh node objects, and no stale
                    // node stays bound to a child.
                    for (int ix = 0; ix < iContents.Length; ix++)
                    {
                        unbind(iContents[ix]);
                    }

                    for (int ix = 0; ix < iContents.Length; ix++)
                    {
                        // Only folders whose status is not Deleted get a node. Deleted children
                        // stay unbound after the first loop.
                        if (iContents[ix] is IFolder
                            && (ChangeStatus)iContents[ix].DisplayStatus != ChangeStatus.Deleted)
                        {
                            UITreeNodeItem uiFolder = mView.createUIObject();
                            uiFolder.DisplayStatus = (ChangeStatus)iContents[ix].DisplayStatus;
                            // The expander is shown when the folder has any container children,
                            // deleted or not. A folder whose only subfolders are deleted still
                            // looks expandable.
                            uiFolder.HasChildern = iContents[ix].HasNotDeletedContainerChildrens || iContents[ix].HasDeletedContainerChildrens;
                            uiFolder.DisplayName = iContents[ix].DisplayName;
                            uiFolder.Name = iContents[ix].getName();
                            uiFolder.Type = iContents[ix].DisplayType;

                            // For Publication-type folders a node object is created but never
                            // parented, displayed or bound, so it is simply discarded.
                            if (iContents[ix].DisplayType != "Publication")
                            {
                                uiFolder.Parent = item;
                                mView.Display(uiFolder);
                                bind(uiFolder, iContents[ix]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs for each batch of changed objects. The changed nodes are refreshed in the view, and
        /// if the selection was affected the focus moves to the nearest ancestor that still has a
        /// node.
        /// </summary>
        protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
        {
            if (bizObjectList == null || bizObjectList.Count < 1)
            {
                return;
            }
            // The selected object must be read before ProcessDirtyObjects runs, because that call
            // unbinds deleted folders. After it, a lookup from the selected node returns null.
            IBusinessObject selectedBizObject = findBusinessObject(selectedUITreeNodeItem);
            List<UITreeNodeItem> uiObjList = ProcessDirtyObjects(bizObjectList);

            if (uiObjList == null || uiObjList.Count < 1)
            {
                return;            
            }
            mView.RefreshDirtyItems(uiObjList);

            // Recovery runs when the selected object's Id is in the batch, or when its node no
            // longer maps to any object (for example, it was just unbound as deleted).
            if (SelectedObjectIsDirty(selectedBizObject, bizObjectList) || findBusinessObject(selectedUITreeNodeItem) == null )
            {
                UITreeNodeItem uiSel = null;
                // Walks up from the old selection until some ancestor still has a node.
                // GetParentObjectItem falls back to the selected workspace. The loop exits when a
                // node is found, when the next object is null (for example when there is no
                // selected workspace), or when the next object is the same one again.
                do
                {
                    if (selectedBizObject == null)
                    {
                        break;
                    }

                    // Worked example: folder B sits under folder A in workspace W, and B was
                    // deleted and unbound. The first pass finds no node for B and moves to A. The
                    // second pass finds A's node and the loop ends with the focus on A.
                    uiSel = findUIObject(selectedBizObject) as UITreeNodeItem;
                    IBusinessObject parentBizObject = GetParentObjectItem(selectedBizObject);
                    selectedBizObject = ReferenceEquals(parentBizObject, selectedBizObject) ? null : parentBizObject;

                } while (uiSel == null);
                if (uiSel != null)
                {
                    // The view may return a different node than the one requested, or null. On
                    // null the error is logged and the stored selection is left unchanged.
                    uiSel = mView.ChangeTreeFocus(uiSel);
                    if (uiSel == null)
                    {
                        ILCLogging.HandleLogging(String.Format(CultureInfo.CurrentCulture, "{0}: {1} ", DateTime.Now, "OnDirtyObject: ChangeTreeFocus return null"), LogMessageType.Error);
                        return;
                    }
                    // The view is notified of the new focus before the field is updated, in the
                    // same order that OnFocusChanged uses.
                    FocusChanged(uiSel);
                    selectedUITreeNodeItem = uiSel;
                }
            }
        }

        /// <summary>
        /// A folder with a parent yields that parent. A top-level folder, a workspace or any other
        /// object falls back to SelectedWorkspace. For the workspace itself the result is the same
        /// object, and the loop in OnDirtyObject uses that to stop.
        /// </summary>
        private static IBusinessObject GetParentObjectItem(IBusinessObject selectedBizObject)
        {
            if (selectedBizObject is IFolder)
            {
                IFolder folder = selectedBizObject as IFolder;
                if (folder.Parent != null)
                {
                    return folder.Parent;
                }
            }
            return SelectedWorkspace;
        }

        /// <summary>
        /// Matches by Id, not by object reference. Returns false when the selection or its Id is
        /// null or when the batch is null or empty. Null entries and entries without an Id are
        /// skipped.
        /// </summary>
        static private bool SelectedObjectIsDirty(IBusinessObject selectedBizObject, ICollection<IBusinessObject> bizObjectList)
        {
            if (selectedBizObject == null || selectedBizObject.Id == null
                || bizObjectList == null || bizObjectList.Count < 1)
            {
                return false;
            }
            foreach (IBusinessObject obizObject in bizObjectList)
            {
                if (obizObject != null && obizObject.Id != null
                    && obizObject.Id == selectedBizObject.Id)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Dispatches one view command to the matching base-class or local handler. Every command,
        /// including unknown ones handled by default, ends with EnableUpdateCommand so the enabled
        /// commands reflect the new state.
        /// </summary>
        private void OnProcessAction(object sender, ActionEventArgs e)
        {
            switch (e.Command)
            {
                case Action.Copy:
                    ExecuteCopy();
                    break;
                case Action.Rename:
                    {
                        ProcessRename(GetBusinessObject(e.Item), e.NewName);
                        break;
                    }
                case Action.Delete:
                    Delete();
                    break;
                case Action.Paste:
                    {
                        Paste();
                        break;
                    }
                case Action.UndoDelete:
                    UnDelete();
                    break;
                case Action.RefreshActions:
                    // Pulls the current action set from the shared CommonData instance instead of
                    // from the event arguments.
                    mView.SetAvailableActions(CommonData.Instance().CurrentActions);
                    break;
                case Action.NewFolder:
                    {
                        RequestNewItem(NewItemType.Folder);
                        break;
                    }
                case Action.NewPublication:
                    {
                        RequestNewItem(NewItemType.Publication);
                        break;
                    }
                case Action.ValidateRename:
                    // Passes the view's current key-down flag along. The KeyDownCheck override
                    // below writes the result back to the view.
                    ProcessValidateRename(GetBusinessObject(e.Item), e.NewName, mView.KeyDownCheck);
                    break;
                case Action.CreateFromDeskTop:
                    ProcessCreateFromDeskTop(e.FileSystemContent, GetBusinessObject(e.Item), ContentLocation.DayLightContent);
                    break;
                case Action.Index:
                {
                    IndexFolderandContents();
                    }
                break;
                case Action.UnIndex:
                {
                    UnIndexFolderandContents();
                    }
                break;
                // A drag that carries a DropRequest (objects from this workspace) is checked as a
                // move. Otherwise the drag content is checked as an incoming drop. The answer is
                // stored on the view's DropAllowed flag for the view to read back.
                case Action.AllowDrop:
                    {
                        if (e.DropRequest != null)
                        {
                            mView.DropAllowed = WorkspacePresenter.AllowMove
                                (e.DropRequest, GetBusinessObject(e.Item), ContentLocation.DayLightContent);
                        }
                        else
                        {
                            mView.DropAllowed = AllowDrop(GetBusinessObject(e.Item), e.DragContent);
                        }
                        break;
                    }
                case Action.NewPlaceHolder:
                {
                    WorkspacePresenter.CreateNewPlaceholder();
                }
                break;
                case Action.EditorActivated:
                    processEditorStateChange(true);
                    break;
                case Action.EditorDeactivated:
                    processEditorStateChange(false);
                    break;

                case Action.Leave:
                    {
                        // Clears the actions this view registered in CommonData when the control
                        // loses focus.
                        OnLeaveControl(e);
                        break;
                    }
                case Action.Download:
                    this.processDownload(e);
                    break;
                default:
                    break;
            }
            EnableUpdateCommand();
        }

        /// <summary>
        /// The node is stored even when it is null, while FocusChanged ignores a null node. A null
        /// focus therefore clears the stored selection without notifying anything else.
        /// </summary>
        private void OnFocusChanged(object sender, FocusEventArgs e)
        {
            selectedUITreeNodeItem = e.UiTreeNodeItem;
            FocusChanged(e.UiTreeNodeItem);
        }

        /// <summary>
        /// Resolves the node to its bound object and passes it on only when the node is still
        /// bound.
        /// </summary>
        private void FocusChanged(UITreeNodeItem item)
        {
            if (item == null)
            {
                return;
            }
            IBusinessObject selectedBizObject = findBusinessObject(item);

            if (selectedBizObject != null)
            {
                UpdateSelections(selectedBizObject);
            }
        }
        /// <summary>
        /// Rebuilds the tree for the newly opened workspace. Exactly one of the two archival menu
        /// items is shown: server archival when ArcEnabled is true, client archival otherwise.
        /// </summary>
        private void OnOpenWorkspace(object sender, Lanvivio.Client.BaseUI.WorkspaceEventArgs e)
        {
            if (e.CurrentWorkSpace != null)
            {
                ClientGetTopLevelFolder(e.CurrentWorkSpace);
                mView.ShowContextMenuItem(AvailableActions.WSBCEServerArchival, e.CurrentWorkSpace.ArcEnabled);
                mView.ShowContextMenuItem(AvailableActions.WSBCEClientArchival, !e.CurrentWorkSpace.ArcEnabled);
            }
        }

        /// <summary>
        /// Clears every node and every binding before building, so no mapping is left pointing at a
        /// removed node. Only the root node is created here, and child nodes are added by
        /// expandTree when the view reports an expansion.
        /// </summary>
        private void ClientGetTopLevelFolder(IWorkspace workspace)
        {
            if (workspace != null)
            {
                mView.ClearAllNodes();
                UnbindAll(); //Free all cached objects
                Lanvivio.Common.BusinessObject.Interface.IFolder[] iContents = null;

                // In file-split mode the folder list comes from GetOnlyFolders(false) instead of
                // the top-level folder list. The list is used only to decide whether the root node
                // shows an expander.
                if (!CurrentUser.IsFileSplitMode())
                {
                    iContents = workspace.getTopLevelFolders();
                }
                else
                {
                    iContents = workspace.GetOnlyFolders(false);
                }

                // A null list is logged but does not stop the build. The root node is still shown,
                // with HasChildern set to false.
                if (iContents == null)
                {
                    ILCLogging.HandleLogging("getTopLevelFolders returned null for " + workspace.DisplayName,
                        LogMessageType.Error);
                }
                UITreeNodeItem uiWorkspace = mView.createUIObject();
                uiWorkspace.DisplayStatus = (ChangeStatus)workspace.DisplayStatus;
                uiWorkspace.HasChildern = (iContents != null && iContents.Length > 0 ? true : false);
                uiWorkspace.DisplayName = workspace.DisplayName;
                uiWorkspace.Type = GetExchangeType(workspace);
                uiWorkspace.Parent = null;
                mView.Display(uiWorkspace);
                // The selection is reset to the root, and the view is then told to focus the root
                // once it is bound.
                selectedUITreeNodeItem = uiWorkspace;
                bind(uiWorkspace, workspace);
                mView.TreeFocusChanged(uiWorkspace);
            }
        }

        private void OnUserOptionChanged(object sender, OptionChangedEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (e.ShowDeleted)
            {
                mView.MarkDeleted = e.ShowDeleted;
            }
        }

        private void GetChildren(object sender, ContentChildernEventArgs e)
        {
            IBusinessObject bizObject = findBusinessObject(e.UiContentItem);
            UIContentList uiContentChildren = new UIContentList();

            if (bizObject != null && bizObject is IFolder)
            {
                IContent[] iContents = (bizObject as IFolder).Children;

                if (iContents != null)
                {
                    foreach (IContent oContent in iContents)
                    {
                        if (oContent != null)
                        {
                            uiContentChildren.Add(new Lanvivio.Client.WSBClientV2.Common.UIContentItem(oContent, new EventHandler<ContentChildernEventArgs>(GetChildren)));
                        }
                    }
                }
            }
            e.UiContentItem.Children = uiContentChildren;
        }

        /// <summary>
        /// Turning Show Deleted on or off rebuilds the whole tree from SelectedWorkspace, because
        /// deleted folders are filtered in expandTree. Existing expanded nodes are cleared along
        /// with everything else.
        /// </summary>
        private void OnPreferenceChanged(object sender, PreferenceEventArgs preferenceArgs)
        {
            if (preferenceArgs != null)
            {
                if (preferenceArgs.Preference == Preference.ShowDeleted)
                {
                    mView.MarkDeleted = preferenceArgs.ToggleOption;
                    ClientGetTopLevelFolder(SelectedWorkspace);
                    UpdateSelections(SelectedWorkspace);
                }
            }
        }

        /// <summary>
        /// Brings a folder into view and focuses it. If its node is known and has a parent, the
        /// parent is expanded. Otherwise the current selection is expanded, in case the folder is
        /// one of its children.
        /// </summary>
        private void OnExpandFolder(object sender, BaseUI.WorkspaceEventArgs e)
        {
            UITreeNodeItem targetNode = findUIObject(e.BusinessObject) as UITreeNodeItem;

            if (targetNode != null && targetNode.Parent != null)
            {
                mView.ExpandTreeNode(targetNode.Parent);
                // The node must be looked up again, because expanding calls expandTree, which
                // unbinds the children and binds newly created node objects. The earlier reference
                // may no longer be the bound one.
                targetNode = findUIObject(e.BusinessObject) as UITreeNodeItem;
            }
            else if (selectedUITreeNodeItem != null)
            {
                mView.ExpandTreeNode(selectedUITreeNodeItem);
                targetNode = findUIObject(e.BusinessObject) as UITreeNodeItem;
            }

            if (targetNode != null)
            {
                mView.TreeFocusChanged(targetNode);
            }
        }

        private void OnRenameRequested(object sender, EventArgs args)
        {
            // Rename is started here only for context-menu clicks. Other gestures are not acted on
            // by this handler.
            if (CommonData.Instance().CurrentGesture == UserGesture.ContextMenuClick)
            {
                mView.Rename();
            }
        }

        /// <summary>
        /// Wraps the single object bound to the dragged node in a new drop request. If the node is
        /// unbound, the list receives whatever findBusinessObject returns for it.
        /// </summary>
        public DropRequest GetDropRequest(IUIObject tItem)
        {
            DropRequest request = new DropRequest();
            IBusinessObject sourceBizObj = findBusinessObject(tItem);
            request.BusinessObjectList.Add(sourceBizObj);
            return request;
        }
        /// <summary>
        /// Refreshes the nodes of changed objects and returns the ones the view should redraw.
        /// Objects without an Id or without a bound node are skipped. Only folders and workspaces
        /// are handled. The Contains checks keep a node from being listed twice when the batch
        /// repeats an object.
        /// </summary>
        private List<UITreeNodeItem> ProcessDirtyObjects(ICollection<IBusinessObject> bizObjectList)
        {
            List<UITreeNodeItem> uiList = new List<UITreeNodeItem>();
            if (bizObjectList == null || bizObjectList.Count < 1)
            {
                return uiList;
            }
            foreach (IBusinessObject item in bizObjectList)
            {
                if (item != null && item.Id != null)
                {
                    UITreeNodeItem uiObject = findUIObject(item) as UITreeNodeItem;
                    if (uiObject != null)
                    {
                        if (item is IFolder)
                        {
                            IFolder folder = item as IFolder;
                            uiObject.DisplayName = folder.DisplayName;
                            uiObject.Name = folder.getName();
                            uiObject.Type = folder.DisplayType;
                            uiObject.HasChildern = folder.HasNotDeletedContainerChildrens || folder.HasDeletedContainerChildrens;
                            uiObject.DisplayStatus = (ChangeStatus)folder.DisplayStatus;
                            // A deleted folder's node is still updated and returned so the view
                            // can redraw it. It is unbound afterwards, so a later lookup from that
                            // node returns null, which starts selection recovery in OnDirtyObject.
                            if ((ChangeStatus)folder.DisplayStatus == ChangeStatus.Deleted)
                            {
                                unbind(item);
                            }
                            if (!uiList.Contains(uiObject))
                            {
                                uiList.Add(uiObject);
                            }
                        }
                        else if (item is IWorkspace)
                        {
                            IWorkspace workspace = item as IWorkspace;
                            uiObject.DisplayName = workspace.DisplayName;
                            uiObject.Type = WorkspacePresenter.GetExchangeType(workspace);
                            // A workspace node is always marked expandable, whatever its current
                            // folders are.
                            uiObject.HasChildern = true;
                            uiObject.DisplayStatus = (ChangeStatus)workspace.DisplayStatus;
                            if (!uiList.Contains(uiObject))
                            {
                                uiList.Add(uiObject);
                            }
                        }
                    }
                }
            }
            return uiList;
        }

        /// <summary>
        /// Reports the inline editor opening (true) or closing (false) through CommonData's
        /// RaiseEditItem.
        /// </summary>
        private void processEditorStateChange(Boolean bEditing)
        {
            CommonData.Instance().RaiseEditItem(this, new StatusEventArgs(bEditing));
        }
        
        /// <summary>
        /// Application-wide copy and paste requests are sent to the tree's inline editor text.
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
        /// The bubble is hidden whenever the application loses focus.
        /// </summary>
        private void OnAppLostFocus(object sender, EventArgs e)
        {
            mView.HideBubble();
        }

        private void OnCurrentActionsChanged(object sender, EventArgs e)
        {
            mView.SetAvailableActions(CommonData.Instance().CurrentActions);
        }

        static private void UpdateSelections(IBusinessObject businessObject)
        {
        }

        private void OnLeaveControl(EventArgs e)
        {
            CommonData.Instance().ClearActions(mView, e);
        }
        #region WSBPresenter Implementation

        /// <summary>
        /// Base-class messages are shown as a bubble on this view.
        /// </summary>
        protected override void ShowBubble(string message, string title)
        {
            mView.ShowBubble(message, title);
        }

        protected override void KeyDownCheck(Boolean check)
        {
            mView.KeyDownCheck =  check;
        }

        #endregion
        private void processDownload(ActionEventArgs e)
        {
        }

        #region BrowseWorkspace Support
        /// <summary>
        /// Prepares and shows the browser for a workspace. Pending paste candidates are cleared and
        /// the tree is rebuilt. If the browser returns true, the caller receives the object bound
        /// to the selected node through e.BusinessObject. Otherwise the request is marked
        /// cancelled.
        /// </summary>
        private void OnBrowseWorkspace(object sender, Lanvivio.Client.BaseUI.WorkspaceEventArgs e)
        {
            if (e.CurrentWorkSpace != null)
            {
                Lanvivio.Client.BaseUI.ILClipBoard.PasteCandidates = null;
                mView.AllowExchangeSelection = e.AllowExchangeSelection;
                ClientGetTopLevelFolder(e.CurrentWorkSpace);
                // Stops after the tree has been built but before the menu items are set or the
                // browser is shown.
                if (serverError)
                    return;                
                mView.ShowContextMenuItem(AvailableActions.WSBCEServerArchival, e.CurrentWorkSpace.ArcEnabled);
                mView.ShowContextMenuItem(AvailableActions.WSBCEClientArchival, !e.CurrentWorkSpace.ArcEnabled);

                if (mView.ShowBrowser(sender))
                {
                    e.BusinessObject = findBusinessObject(selectedUITreeNodeItem);
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Hides the view and detaches from CommonData and the dirty-object notifications. Removing
        /// new delegate instances works because delegates compare equal when they have the same
        /// target and method. The view's own events stay subscribed.
        /// </summary>
        private void OnWorkspaceBrowserClose(object sender, EventArgs e)
        {
            serverError = true;
            mView.HideView();
            DirtyObjectsRenderer.dirtyObjectHandler -= new ClientCommon.DirtyObjectEventHandler(OnDirtyObject);
            CommonData.Instance().OpenWorkspace -= new EventHandler<Lanvivio.Client.BaseUI.WorkspaceEventArgs>(OnOpenWorkspace);
            CommonData.Instance().PreferenceChanged -= new EventHandler<Lanvivio.Client.ClientCommon.PreferenceEventArgs>(OnPreferenceChanged);
            CommonData.Instance().ExpandWSFolder -= new EventHandler<BaseUI.WorkspaceEventArgs>(OnExpandFolder);
            CommonData.Instance().CopyEditText -= new EventHandler<EventArgs>(OnCopyEditText);
            CommonData.Instance().PasteEditText -= new EventHandler<EventArgs>(OnPasteEditText);
            CommonData.Instance().CurrentActionsChanged -= new EventHandler<EventArgs>(OnCurrentActionsChanged);
            CommonData.Instance().Rename -= new EventHandler<EventArgs>(OnRenameRequested);
            CommonData.Instance().AppLostFocus -= new EventHandler<EventArgs>(OnAppLostFocus);
            CommonData.Instance().BrowseWorkspace -= new EventHandler<WorkspaceEventArgs>(OnBrowseWorkspace);
            CommonData.Instance().CloseWorkspaceBrowser -= new EventHandler<EventArgs>(OnWorkspaceBrowserClose);
        }
        #endregion BrowseWorkspace Support
    }
}
