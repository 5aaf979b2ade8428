/*
 * Shows and manages the contents of the currently focused workspace or folder in a details list
 * view. The constructor wires the view's action and double-click events and several CommonData
 * singleton events to handlers here. Whenever the workspace, parent item or view mode changes, the
 * list is rebuilt as UI content items, each linked to its business object through the inherited
 * bind and findBusinessObject pairing. View actions arrive through OnActionProcess, which
 * dispatches to copy, move, rename, delete, print, download, permission and custom-field handlers
 * and then refreshes command state. Dirty-object notifications update bound items in place and
 * re-publish the selection. Single-document downloads run on a worker thread that performs
 * workspace checks and then queues the document with the download manager.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Linq;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Action = Lanvivio.Client.WSBClientV2.Common.Action;
using File = Lanvivio.Common.Utilities.LongPaths.File;

namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails
{
    public class WorkspaceDetailsViewPresenter : WorkspacePresenter
    {
        /// <summary>
        /// True only while TreeFocusChanged is binding a new list into the view. While it is set,
        /// OnActionProcess ignores Select actions, so selection events raised by the binding itself
        /// do not reach CommonData.
        /// </summary>
        private bool bindSelection = false;
        /// <summary>
        /// Set by GetContentsForChildern when a placeholder was requested and a Created placeholder
        /// item appears among the children. TreeFocusChanged then selects that item and starts an
        /// in-place rename on it.
        /// </summary>
        private UIContentItem createdPlaceHolder ;
        private IWorkspaceDetailsView mView;
        /// <summary>
        /// Set by OnRequestNewPlaceholder. It is cleared only in TreeFocusChanged, after a matching
        /// placeholder item has been selected and renamed. If no such item turns up, it stays true
        /// for later reloads.
        /// </summary>
        private bool newPlaceHolderRequested = false;
        /// <summary>
        /// The container whose contents are listed. It is set from the opened workspace or from
        /// CommonData.ParentItem, is reloaded on view-mode toggles, and is passed to
        /// UpdateSelections as the parent of every published selection.
        /// </summary>
        private IBusinessObject parentItem = null;
        /// <summary>
        /// The business objects published by the last selectionChanged call, which may be an empty
        /// list. OnDirtyObject compares dirty objects against it to decide whether the selection
        /// must be re-published.
        /// </summary>
        private ICollection<IBusinessObject> selectedObjects;
        /// <summary>
        /// While true, TreeFocusChanged returns at once and leaves the current list untouched.
        /// OnToggleViewMode sets it and reloads parentItem when it turns false.
        /// </summary>
        private bool m_delayLoad = false;
        /// <summary>
        /// Static, so it is shared by all presenters. It is set to true for the ReplaceDocument
        /// action and to false for EditPublicationSettings just before EditPublicationSettings
        /// runs, which lets code without an instance tell the two requests apart.
        /// </summary>
        public static bool IsReplaceDocument = false;
        /// <summary>
        /// Parent form reference for message box
        /// </summary>
        private Form m_parentWindow;
        public event EventHandler<EventArgs> CopySuccessful;
        /// <summary>
        /// All subscriptions are made here, to the view, to the static DirtyObjectsRenderer handler
        /// and to the CommonData singleton. Each handler therefore runs for every matching event
        /// raised after construction.
        /// </summary>
        public WorkspaceDetailsViewPresenter(IWorkspaceDetailsView view) : base(view)
        {
            mView = view;
            m_parentWindow = MainForm.WSBMainForm;
            DirtyObjectsRenderer.dirtyObjectHandler += new DirtyObjectEventHandler(OnDirtyObject);
            mView.ProcessAction += new EventHandler<ActionEventArgs>(OnActionProcess);
            mView.DoubleClick += new EventHandler<FocusEventArgs>(OnDoubleClick);
            CopySuccessful += new EventHandler<EventArgs>(OnCopySuccessful);
            // Only the exact string "1" turns on marking of deleted items. A missing key returns
            // null and leaves MarkDeleted at the view's default, as does any other value.
            if (System.Configuration.ConfigurationManager.AppSettings["MarkDeleted"] == "1")
            {
                mView.MarkDeleted = true;
            }

            CommonData.Instance().OpenWorkspace += new EventHandler<WorkspaceEventArgs>(OnWorkspaceChanged);
            CommonData.Instance().ParentItemChanged += new EventHandler<EventArgs>(OnParentItemChanged);
            CommonData.Instance().PreferenceChanged += new EventHandler<PreferenceEventArgs>(OnPreferenceChanged);

            CommonData.Instance().RequestNewPlaceholder += new EventHandler<EventArgs>(OnRequestNewPlaceholder);
            CommonData.Instance().EditPublicationSettings += new EventHandler<EventArgs>(OnEditPublicationSettings);

            CommonData.Instance().CopyEditText += new EventHandler<EventArgs>(OnCopyEditText);
            CommonData.Instance().PasteEditText += new EventHandler<EventArgs>(OnPasteEditText);
            CommonData.Instance().Rename += new EventHandler<EventArgs>(OnRenameRequested);
            CommonData.Instance().ToggleViewMode += new EventHandler<StatusEventArgs>(OnToggleViewMode);
            CommonData.Instance().RefreshListViewOptions += new EventHandler<EventArgs>(OnRefreshListViewOptions);
        }

        /// <summary>
        /// Handeled events to refresh list view options ex. custom field column width
        /// </summary>
        /// <param name="sender">sender event</param>
        /// <param name="e">event argument</param>
        private void OnRefreshListViewOptions(object sender, EventArgs e)
        {
            // Rebuilds the custom-field columns for the current workspace and does nothing when no
            // workspace is open. The column width falls back to 0 when the workspace has no stored
            // option.
            var workspace = CommonData.Instance().CurrentWorkspace;
            if (workspace != null)
            {
                var workSpacePreference = workspace.RetrieveWorkspaceOption();
                var columnWidth = 0;
                if (workSpacePreference != null)
                {
                    columnWidth = workSpacePreference.SelectedCustomFieldColumnWidth;
                }
                // Document field definitions are flattened into the user-selected document fields,
                // turned into UI column items and handed to the view together with the width.
                mView.CreateColumnsForCustomFields(GetCustomFieldUIColumns(GetUserSelectedCustomFields(workspace.GetFieldDefinitions(CustomFieldType.Document), CustomFieldType.Document)),columnWidth);
            }
        }

        /// <summary>
        /// Only the first item in e.Data is acted on, so a double-click on a multi-selection
        /// behaves like a double-click on its first item.
        /// </summary>
        private void OnDoubleClick(object sender, FocusEventArgs e)
        {
            if (e.Data == null)
                return;
            IBusinessObject bizObj = findBusinessObject(e.Data[0]);
            UIContentList uiContentItems = new UIContentList();

            bool isPrivate = false;
            // For a folder, the view is refilled with its children right away, one UI item per
            // child, with Removed children included. The expand event is then raised with the
            // folder as its BusinessObject.
            if (bizObj is IFolder)
            {
                IContent[] childern = (bizObj as IFolder).Children;
                if (childern != null)
                {
                    for (int index = 0; index < childern.Length; index++)
                    {
                        // These defaults stay in place for a child that is neither a folder nor a
                        // document: an empty index, no effective date, no declaration and no
                        // custom fields.
                        String indexText = String.Empty;
                        DateTime? effectiveDate = null;
                        PubsDeclaration? declaration = null;
                        IFolder fld = childern[index] as IFolder;
                        Dictionary<string, string> customFields = null;
                        if (fld != null)
                        {
                            indexText = fld.Indexer.Index;
                            effectiveDate = fld.EffectiveDate;
                            declaration = fld.Declaration;
                            customFields = fld.CustomFieldsList;
                        }
                        else if (childern[index] is IDocument)
                        {
                            indexText = childern[index].Indexer.Index;
                            effectiveDate = childern[index].EffectiveDate;

                            customFields = (childern[index] as IDocument).CustomFieldsList;
                            isPrivate = (childern[index] as IDocument).IsPrivate;
                        }
                        UIContentItem oCI = new UIContentItem(index, indexText, childern[index].getName(), childern[index].LastUpdatedDate,
                            childern[index].Size, childern[index].DisplayType, (ChangeStatus)((IBusinessObject)childern[index]).DisplayStatus,
                            (ChangeStatus)((IBusinessObject)childern[index]).DisplayStatus, 0, childern[index].HasNotDeletedContainerChildrens,
                            declaration, effectiveDate, customFields, isPrivate);
                        // Binding each new item makes findBusinessObject resolve it later for
                        // selection, rename and the other actions.
                        bind(oCI, childern[index]);
                        uiContentItems.Add(oCI);
                    }
                }
                mView.BindContents(uiContentItems);
                WorkspaceEventArgs e1 = new WorkspaceEventArgs();
                e1.BusinessObject = bizObj;
                CommonData.Instance().RaiseExpandWSFolder(this, e1);
          }
            else if (bizObj is IDocument)
            {
                IDocument doc = bizObj as IDocument;
                // Placeholders have no file, so double-clicking one does nothing. The type check
                // ignores case.
                if (doc != null && String.Compare(doc.DisplayType, "PLACEHOLDER", true) != 0)
                {
                    //Check if the document is in the Created status
                    if (doc.hasStatus(ChangeStatus.Created))
                    {
                        //Open the file from local path
                        if(!string.IsNullOrEmpty(doc.SysFilePath) 
                            && File.Exists(doc.SysFilePath))
                        {
                            try
                            {
                                Process.Start(doc.SysFilePath);
                            }
                            catch
                            {
                                //Do not allow the Winforms exception to proceed from here.
                                //Do nothing, fail silently
                            }
                        }
                    }
                    else
                    {
                        //Download file and open after downloading
                        DownloadSingleDocument(doc, true);
                    }
                }
            }
        }

        /// <summary>
        /// Handles change notifications in three steps: bail out if the listed container itself
        /// changed, update each bound UI item in place, then re-publish the selection if it holds a
        /// dirty object.
        /// </summary>
        protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
        {
            if (bizObjectList == null || bizObjectList.Count < 1)
                return;

            bool refreshView = false;

            //if parent is dirty then there is no need to update the details view.
		    // Refresh Tree View will handle it.	
            if (CommonData.Instance().ParentItem != null)
            {
                ICollection<IBusinessObject> workspaceObjectList = new List<IBusinessObject>();
                workspaceObjectList.Add(CommonData.Instance().ParentItem );
            	if(IsDirtyItemSelected(bizObjectList, workspaceObjectList))
            		return;
            }

            // Dirty objects with no bound UI item, such as items in other folders, are skipped.
            // Each match is updated with GetChildren as its callback, so its children are only
            // built when they are asked for.
            foreach (IBusinessObject bizObject in bizObjectList)
            {
                if (Properties.Settings.Default.LogDirtyObject)
                {
                    LogBusinessObject("TreeViewPresenter:OnDirtyObject at  ", bizObject);
                }
                if (bizObject != null)
                {
                    UIContentItem uiObject = findUIObject(bizObject) as UIContentItem;
                    if (uiObject != null)
                    {
                        uiObject.UpdateItem(bizObject, new EventHandler<ContentChildernEventArgs>(GetChildren));
                        refreshView = true;
                    }
                }
            }
            
            // The view is redrawn once after all updates, not once per item.
            if(refreshView)
            {
                mView.RefreshDetailsView();
            }
            
            // Re-publishing through UpdateSelections lets listeners pick up the new state of a
            // selected object that has just changed.
            if (selectedObjects != null && selectedObjects.Count > 0
            	&& IsDirtyItemSelected(bizObjectList, selectedObjects))
            {
				CommonData.Instance().UpdateSelections(selectedObjects, parentItem, UserGesture.After);
            }
        }

		/// <summary>
		/// Returns true when any non-null dirty object shares an Id with a selected object. Both
		/// Ids are cast to object, so the == test compares references, not values. Null or empty
		/// lists and null Ids never match.
		/// </summary>
		private static bool IsDirtyItemSelected(ICollection<IBusinessObject> dirtyBizObjectList, ICollection<IBusinessObject> selectedObjects)
		{
			if(selectedObjects == null 
			   || selectedObjects.Count < 1
				||dirtyBizObjectList == null
				|| dirtyBizObjectList.Count < 1)
				return false;
			foreach(IBusinessObject dirtyBizObject in dirtyBizObjectList)
			{
				if(dirtyBizObject != null
					&& dirtyBizObject.Id != null)
				{
					foreach(IBusinessObject selectedBusinessObject in selectedObjects)
					{
						if(selectedBusinessObject.Id != null 
							&& (object)dirtyBizObject.Id == (object)selectedBusinessObject.Id)
						    return true;
					}
				}
			}	
			return false;
		}
        
        private void OnActionProcess(object sender, ActionEventArgs e)
        {
            if (e == null)
                return;
            
            // The drop or action target is the folder behind e.ContentItem. When there is none,
            // the current parent item is used and the location becomes Top.
            IBusinessObject destination = GetBusinessObject(e.ContentItem);
            ContentLocation contentLocation = ContentLocation.Folder;
            if (destination == null)
            {
                destination = CommonData.Instance().ParentItem;
                contentLocation = ContentLocation.Top;
            }
			
			Action action = e.Command;
            switch (action)
            {
                case Action.Copy:
                    ExecuteCopy();
                    break;
				case Action.Rename:
                    ProcessRename( GetBusinessObject(e.ContentItem), e.NewName);
                    break;
                case Action.Delete:
                    Delete();
                    break;
                case Action.UndoDelete:
                    UnDelete();
                    break;
                case Action.Move:
                    // Content dragged in from a site is first passed to CommonData for processing.
                    // DownloadedSiteContent is checked right after that call, so only content
                    // filled in by the time it returns is created as new items. The early return
                    // also skips EnableUpdateCommand.
                    if (e != null && e.DropRequest != null && e.DropRequest.SiteContent != null && e.DropRequest.SiteContent.Count > 0)
                    {
                        CommonData.Instance().RequestSiteContentProcessing(sender, e);
                        if (e.DropRequest.DownloadedSiteContent != null && e.DropRequest.DownloadedSiteContent.Count > 0)
                        {
                            ProcessCreateFromDeskTop(CreateFileSystemContentFromPath(e.DropRequest.DownloadedSiteContent), destination, contentLocation);
                        }
                        return;
                    }
                    
                    // Items dragged within this view come from e.Data. A move flagged as a
                    // workspace move uses the objects already resolved into the DropRequest. A
                    // Folder location becomes Into for both.
                    if(!e.IsWorkspaceMove)
                        ProcessMove(GetBusinessObjectList(e.Data), destination, contentLocation == ContentLocation.Folder ? ContentLocation.Into : contentLocation);
                    else
                    {
                        if (e.DropRequest != null)
                            ProcessMove(e.DropRequest.BusinessObjectList, destination, contentLocation == ContentLocation.Folder ? ContentLocation.Into : contentLocation);
                    }
                	break;
                case Action.RefreshActions:
                    mView.SetAvailableActions(CommonData.Instance().CurrentActions);
                    break;
                case Action.NewFolder:
                    RequestNewItem(NewItemType.Folder);
                    break;
                case Action.NewPublication:
                    RequestNewItem(NewItemType.Publication);
                    break;
                case Action.ValidateRename:
					e.RenameAllowed = ProcessValidateRename(GetBusinessObject( e.ContentItem), e.NewName, mView.KeyDownCheck);
                	break;
                case Action.Paste:
                    Paste();
                    break;
                case Action.Select:
                    // Selections raised while TreeFocusChanged is binding the list are ignored, so
                    // loading a folder does not publish a selection by itself.
                    if (!bindSelection)
                    {
                        selectionChanged(e);
                    }
                    break;
                case Action.EditPublicationSettings:
                    IsReplaceDocument = false;
                    EditPublicationSettings(e.Data);
                    break;
                case Action.ReplaceDocument:
                    IsReplaceDocument = true;
                    EditPublicationSettings(e.Data);
                    break;
                case Action.UnIndex:
                    UnIndexFolderandContents();
                    break;
                case Action.UpdateDeclaration:
                    UpdateDeclaration(e.ContentItem, e.PubsDeclaration);
                    break;
                case Action.UpdateEffectiveDate:
                    UpdateEffectiveDate(e.ContentItem, e.EffectiveDate);
                    break;
                case Action.Index:
                    IndexFolderandContents();
                    break;
                case Action.CreateFromDeskTop:
                    ProcessCreateFromDeskTop(e.FileSystemContent, destination, contentLocation);
                    break;
                case Action.AllowDrop:                    
                    // With a DropRequest, the test is whether these objects may be moved to the
                    // resolved destination. Without one, outside drag content is always tested
                    // against the current parent item, whatever the drop target.
                    mView.DropAllowed = e.DropRequest != null ? AllowMove(e.DropRequest, destination, contentLocation) : AllowDrop(CommonData.Instance().ParentItem, e.DragContent);
                    break;
                case Action.NewPlaceHolder:
                    CreateNewPlaceholder();
                    break;
                case Action.EditorActivated:
                    processEditorStateChange(true);
                    break;
                case Action.EditorDeactivated:
                    processEditorStateChange(false);
                    break;
                case Action.Leave:
                    OnLeaveControl(e);
                    break;
                case Action.Download:
                    processDownload(e);
                    break;
                case Action.PrintExchange:
                    PrintDocumentsInExchange(e);
                    break;
                case Action.PrintDocumentsInThisView:
                    PrintDocumentsInThisView(e);
                    break;
                case Action.PrintDocument:
                    PrintDocument(e);
                    break;
                case Action.PrintDocuments:
                    PrintDocument(e);
                    break;
                case Action.PrintFolder:
                    PrintDocument(e);
                    break;
                case Action.PrintFolders:
                    PrintDocument(e);
                    break;
                case Action.PrintItems:
                    PrintDocument(e);
                    break;
                case Action.SetPermissions:
                    CommonData.Instance().ShowPermissions(mView, false, false);
                    break;
                case Action.AllowAdd:
                    CommonData.Instance().ShowPermissions(mView, false, true);                    
                    break;
                case Action.EditCustomFieldValues:
                    // An empty selection returns at once, which skips EnableUpdateCommand. A mixed
                    // selection opens the edit dialog twice, first for folder fields and then for
                    // document fields.
                    var selectedItems = CommonData.Instance().SelectedItems;
                    if(selectedItems==null || selectedItems.Count<1)
                    {
                        return;
                    }
                    if (selectedItems.Count >= 1)
                    {
                        if (HasAnyFolder(selectedItems))
                        {
                            CommonData.Instance().ShowApplyCustomFieldsView(this, new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.Edit, CustomFieldType.Folder));
                        }
                        if (HasAnyDocumentAvailable(selectedItems))
                        {
                            CommonData.Instance().ShowApplyCustomFieldsView(this, new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.Edit, CustomFieldType.Document));
                        }
                    }
                    break;
                case Action.CopyContentPermissions:
                    // Only the first resolved object is used as the source of the copied
                    // permissions, while a paste applies the stored permissions to every resolved
                    // object.
                    var copiedBusinessObjects = GetBusinessObjectList(e.Data) as List<IBusinessObject>;
                    if (copiedBusinessObjects != null && copiedBusinessObjects.Count > 0)
                    {
                        CopyContentPermissions(copiedBusinessObjects[0]);
                    }
                    break;
                case Action.PasteContentPermissions:
                    var pastedBusinessObjects = GetBusinessObjectList(e.Data) as List<IBusinessObject>;
                    if (pastedBusinessObjects != null && pastedBusinessObjects.Count > 0)
                    {
                        PasteContentPermissions(pastedBusinessObjects.ToArray());
                    }
                    break;
                default:
                    break;
            }
            // Runs after every branch except the early returns above, so command availability
            // follows the outcome of the action.
            EnableUpdateCommand();
        }

        /// <summary>
        /// Asks the platform to copy the permissions of one content item. Objects that are not
        /// IContent are ignored. Success and failure are logged, and the error dialog appears only
        /// when the failure carries an error code. Any other response value is neither logged nor
        /// shown.
        /// </summary>
        private void CopyContentPermissions(IBusinessObject contentObject)
        {
            if (contentObject == null || !(contentObject is IContent))
            {
                return;
            }
            WSBResponse response = (contentObject as IContent).CopyPermissions();
            if (response.MainResponse == Response.Success)
            {
                ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Copy Content Permissions Request Sucess Response from Platform at  {0} ", DateTime.Now), LogMessageType.INFO, LogMessagePriority.INFO);    
            }
            else if (response.MainResponse == Response.Failure)
            {
                ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Copy Content Permissions Request Failure Response from Platform at  {0} ", DateTime.Now), LogMessageType.INFO, LogMessagePriority.INFO);
                if (!String.IsNullOrEmpty(response.ErrorCode))
                {
                    mView.ShowErrorMessage(GetErrorMessage("WS_CopyPaste_Permissions_Error"), GetErrorMessage(response.ErrorCode));
                }
            }
        }

        /// <summary>
        /// Applies previously copied permissions to the given items through the current workspace,
        /// but only after the user confirms. There must be an open workspace and at least one item.
        /// </summary>
        private void PasteContentPermissions(IBusinessObject[] contentObjects)
        {
            if (CommonData.Instance().CurrentWorkspace == null || contentObjects == null
                || contentObjects.Length == 0)
            {
                return;
            }
            if (mView.ShowConfirmationMessage(GetErrorMessage("WS_Paste_Permissions_Confirmation")))
            {
                WSBResponse response = CommonData.Instance().CurrentWorkspace.PasteContentPermissions(contentObjects);
                if (response.MainResponse == Response.Success)
                {
                    ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Paste Content Permissions Request Sucess Response from Platform at  {0} ", DateTime.Now), LogMessageType.INFO, LogMessagePriority.INFO);
                }
                else if (response.MainResponse == Response.Failure)
                {
                    ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Paste Content Permissions Request Failure Response from Platform at  {0} ", DateTime.Now), LogMessageType.INFO, LogMessagePriority.INFO);
                    if (!String.IsNullOrEmpty(response.ErrorCode))
                    {
                        mView.ShowErrorMessage(GetErrorMessage("WS_CopyPaste_Permissions_Error"), GetErrorMessage(response.ErrorCode));
                    }
                }
            }
        }
        
        /// <summary>
        /// The business object lookup only checks that the item still resolves. UpdateDCMSettings
        /// receives the new declaration together with the item's current effective date, not the
        /// object itself.
        /// </summary>
        private void UpdateDeclaration(UIContentItem contentItem, PubsDeclaration newDeclaration)
        {
            if (GetBusinessObject(contentItem) == null)
                return;
            UpdateDCMSettings(newDeclaration, contentItem.EffectiveDate);
        }

        /// <summary>
        /// Documents are always sent as Public with the new date. Folders keep their own
        /// declaration, and a null declaration counts as Public. For example, a Private folder
        /// given a new date calls UpdateDCMSettings(Private, date). A folder with any other
        /// declaration triggers no update.
        /// </summary>
        private void UpdateEffectiveDate(UIContentItem contentItem, DateTime? effectiveDate)
        {
            IBusinessObject bizObject = GetBusinessObject(contentItem);
            if (bizObject == null)
                return;
            
            if(bizObject is IDocument)
            {
                UpdateDCMSettings(PubsDeclaration.Public,effectiveDate);
                return;
            }
            
            IFolder fld = bizObject as IFolder;
            if (fld == null)
                return;
                
            PubsDeclaration? declaration = fld.Declaration;
            
            if (declaration == null || declaration == PubsDeclaration.Public)
            {
                UpdateDCMSettings(PubsDeclaration.Public,effectiveDate);
                return;
            }
            
            if (declaration == PubsDeclaration.Private)
            {
                UpdateDCMSettings(PubsDeclaration.Private,effectiveDate);
            }
        }

        /// <summary>
        /// One document anywhere in the selection is enough to launch document settings. Folder
        /// settings open only when the selection holds no document. Both receive the whole resolved
        /// list.
        /// </summary>
        private void EditPublicationSettings(ICollection<UIContentItem> selectedList)
        {
            List<IBusinessObject> selectedObjectList = GetBusinessObjectList(selectedList) as List<IBusinessObject>;
            
            if (selectedObjectList == null || selectedObjectList.Count < 1)
                return;
                
            if (HasAnyDocument(selectedObjectList))
            {
                //Launch document settings.
                CommonData.Instance().RaiseLaunchDocumentSettings(this, new SelectedPubEventArgs(selectedObjectList, WorkspacePresenter.SelectedWorkspace));
            }
            else
            {
                //only folders are selected so launch folder settings.
                CommonData.Instance().RaiseLaunchDCMSettings(this, new SelectedPubEventArgs(selectedObjectList, WorkspacePresenter.SelectedWorkspace));
            }
        }
        
        /// <summary>
        /// Publishes the new selection to CommonData and sets the visibility of context-menu items
        /// from what was selected. An empty selection publishes an empty list with the parent item.
        /// The list is always stored in selectedObjects, and the view's actions are refreshed at
        /// the end.
        /// </summary>
        private void selectionChanged(ActionEventArgs e)
        {
            ICollection<IBusinessObject> businessObjectList = new List<IBusinessObject>();
            if (e.Data == null || e.Data.Count == 0)
            {
                //select parent.
				CommonData.Instance().UpdateSelections(businessObjectList, parentItem, UserGesture.After);
            }
            else
            {
                #region Build business object list.
                // While binding is in progress, the parent item stands in for the clicked items.
                if (bindSelection)
                {
                    businessObjectList.Add(parentItem);
                }
                else
                {
                    businessObjectList = GetBusinessObjectList(e.Data);
                }
                #endregion

                if (businessObjectList != null && businessObjectList.Count > 0)
                {
					CommonData.Instance().UpdateSelections(businessObjectList, parentItem, UserGesture.After);
                
                    // Three cases follow: documents mixed with folders, documents only and folders
                    // only. A selection with neither kind, such as the parent workspace, leaves
                    // the menu as it was.
                    bool hasDocument = HasAnyDocument(businessObjectList);
                    bool hasFolder = HasAnyFolder(businessObjectList);
                    bool isMultiSelect = businessObjectList.Count > 1;

                    // Mixed selections keep only download, permission copy, custom-field editing
                    // and the marking items. The marking items depend on the workspace's
                    // ArcEnabled flag, and every single-kind action is hidden.
                    if (hasDocument && hasFolder)
                    {
                        mView.ShowContextMenuItem(AvailableActions.DownloadDocuments, true);
                        mView.ShowContextMenuItem(AvailableActions.CopyContentPermissions, true);
                        mView.ShowContextMenuItem(AvailableActions.UpdateCustomFieldValues, true);
                        mView.ShowContextMenuItem(AvailableActions.MarkAsModified, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                        mView.ShowContextMenuItem(AvailableActions.MarkAsRead, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                        mView.ShowContextMenuItem(AvailableActions.MarkAsFavourite, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                        mView.ShowContextMenuItem(AvailableActions.IndexAll, false);
                        mView.ShowContextMenuItem(AvailableActions.AllowAdd_FldrNode, false);
                        mView.ShowContextMenuItem(AvailableActions.AllowAdd_all, false);
                        mView.ShowContextMenuItem(AvailableActions.SetPermissionToContent, false);
                        mView.ShowContextMenuItem(AvailableActions.SetPermissionsBulk, false);
                        mView.ShowContextMenuItem(AvailableActions.Paste, false);
                        mView.ShowContextMenuItem(AvailableActions.MenuEditPublicationSettings, false);
                        mView.ShowContextMenuItem(AvailableActions.MenuMarkAs, false);
                        mView.ShowContextMenuItem(AvailableActions.MenuSetPermissions, false);
                        mView.ShowContextMenuItem(AvailableActions.AddIndex, false);
                        mView.ShowContextMenuItem(AvailableActions.AddedTO, false);
                        mView.ShowContextMenuItem(AvailableActions.Cut, false);
                        mView.ShowContextMenuItem(AvailableActions.Delete, false);
                        mView.ShowContextMenuItem(AvailableActions.Undelete, false);
                        mView.ShowContextMenuItem(AvailableActions.Rename, false);
                    }
                    else if (hasDocument && !hasFolder)
                    {
                        mView.ShowContextMenuItem(AvailableActions.DownloadDocuments, true);
                        mView.ShowContextMenuItem(AvailableActions.Cut, true);
                        mView.ShowContextMenuItem(AvailableActions.Delete, true);
                        mView.ShowContextMenuItem(AvailableActions.Undelete, true);
                        mView.ShowContextMenuItem(AvailableActions.CopyContentPermissions, true);
                        mView.ShowContextMenuItem(AvailableActions.Rename, true);
                        mView.ShowContextMenuItem(AvailableActions.UpdateCustomFieldValues, true);
                        // Several documents get the bulk permission item and one document gets the
                        // single-item version, each only when ArcEnabled. The other version is
                        // hidden just below.
                        if (isMultiSelect)
                        {
                            mView.ShowContextMenuItem(AvailableActions.SetPermissionsBulk, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                        }
                        else
                        {
                            mView.ShowContextMenuItem(AvailableActions.SetPermissionToContent, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                        }
                        mView.ShowContextMenuItem(AvailableActions.MarkAsRead, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                        mView.ShowContextMenuItem(AvailableActions.MarkAsFavourite, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                        mView.ShowContextMenuItem(AvailableActions.IndexAll, false);
                        mView.ShowContextMenuItem(AvailableActions.AllowAdd_FldrNode, false);
                        mView.ShowContextMenuItem(AvailableActions.AllowAdd_all, false);
                        if (isMultiSelect)
                        {
                            mView.ShowContextMenuItem(AvailableActions.SetPermissionToContent, false);
                        }
                        else
                        {
                            mView.ShowContextMenuItem(AvailableActions.SetPermissionsBulk, false);
                        }
                        mView.ShowContextMenuItem(AvailableActions.MarkAsModified, false);
                        mView.ShowContextMenuItem(AvailableActions.Paste, false);
                        mView.ShowContextMenuItem(AvailableActions.MenuEditPublicationSettings, false);
                        mView.ShowContextMenuItem(AvailableActions.MenuMarkAs, false);
                        mView.ShowContextMenuItem(AvailableActions.MenuSetPermissions, false);
                        mView.ShowContextMenuItem(AvailableActions.AddIndex, false);
                        mView.ShowContextMenuItem(AvailableActions.AddedTO, false);
                    }
                    else if (!hasDocument && hasFolder)
                    {
                        mView.ShowContextMenuItem(AvailableActions.DownloadDocuments, true);
                        mView.ShowContextMenuItem(AvailableActions.Cut, true);
                        // Delete and Undelete are offered for folders only when the workspace is
                        // not ArcEnabled, unlike documents, where they are always offered.
                        mView.ShowContextMenuItem(AvailableActions.Delete, !WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                        mView.ShowContextMenuItem(AvailableActions.Undelete, !WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                        mView.ShowContextMenuItem(AvailableActions.CopyContentPermissions, true);
                        mView.ShowContextMenuItem(AvailableActions.Rename, true);
                        mView.ShowContextMenuItem(AvailableActions.UpdateCustomFieldValues, true);

                        // Several folders get the AllowAdd item for all of them and one folder
                        // gets the per-node item, each only when ArcEnabled. The other version is
                        // hidden further down.
                        if (isMultiSelect)
                        {
                            mView.ShowContextMenuItem(AvailableActions.AllowAdd_all, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                        }
                        else
                        {
                            mView.ShowContextMenuItem(AvailableActions.AllowAdd_FldrNode, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                        }
                        
                        mView.ShowContextMenuItem(AvailableActions.MarkAsRead, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                        mView.ShowContextMenuItem(AvailableActions.MarkAsFavourite, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                        mView.ShowContextMenuItem(AvailableActions.IndexAll, true);
                        mView.ShowContextMenuItem(AvailableActions.SetPermissionToContent, false);
                        mView.ShowContextMenuItem(AvailableActions.SetPermissionsBulk, false);

                        if (isMultiSelect)
                        {
                            mView.ShowContextMenuItem(AvailableActions.AllowAdd_FldrNode, false);
                        }
                        else
                        {
                            mView.ShowContextMenuItem(AvailableActions.AllowAdd_all, false);
                        }

                        mView.ShowContextMenuItem(AvailableActions.MarkAsModified, false);
                        mView.ShowContextMenuItem(AvailableActions.Paste, true);
                        mView.ShowContextMenuItem(AvailableActions.MenuEditPublicationSettings, true);
                        mView.ShowContextMenuItem(AvailableActions.MenuMarkAs, true);
                        mView.ShowContextMenuItem(AvailableActions.MenuSetPermissions, true);
                        mView.ShowContextMenuItem(AvailableActions.AddIndex, true);
                        mView.ShowContextMenuItem(AvailableActions.AddedTO, true);
                    }
                }
            }

            selectedObjects = businessObjectList;
            mView.SetAvailableActions(CommonData.Instance().CurrentActions);
        }

        /// <summary>
        /// A workspace being opened sets the view's effective-date, declaration and ArcEnabled
        /// flags, makes the workspace the parent item and loads its top-level folders. It then sets
        /// Paste and Copy visibility from the selected workspace's ArcEnabled flag and rebuilds the
        /// custom-field columns. Events without a workspace are ignored.
        /// </summary>
        private void OnWorkspaceChanged(object sender, WorkspaceEventArgs e)
        {
            if (e.CurrentWorkSpace != null)
            {
                mView.EffectiveDateEnabled = e.CurrentWorkSpace.IsEffectiveDateEnabled() == Response.Success;
                mView.DeclarationEnabled = e.CurrentWorkSpace.IsPublicPrivateEnabled() == Response.Success;
                mView.ArcEnable = e.CurrentWorkSpace.ArcEnabled;

                parentItem = e.CurrentWorkSpace;

                TreeFocusChanged(e.CurrentWorkSpace);

                mView.ShowContextMenuItem(AvailableActions.Paste, WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                mView.ShowContextMenuItem(AvailableActions.Copy,!WorkspacePresenter.SelectedWorkspace.ArcEnabled);
                mView.ShowContextMenuItem(AvailableActions.Delete, true);
                var workSpacePreference = e.CurrentWorkSpace.RetrieveWorkspaceOption();
                var columnWidth = 0;
                if (workSpacePreference != null)
                {
                    columnWidth = workSpacePreference.SelectedCustomFieldColumnWidth;
                }
                mView.CreateColumnsForCustomFields(GetCustomFieldUIColumns(GetUserSelectedCustomFields(e.CurrentWorkSpace.GetFieldDefinitions(CustomFieldType.Document), CustomFieldType.Document)),columnWidth);
            }
        }

        private void OnToggleViewMode(object sender, StatusEventArgs e)
        {
            // True suspends all list reloading. Switching back to false reloads the stored parent
            // item at once, but only when a workspace is open.
            m_delayLoad = e.Status;

            if (m_delayLoad == false && CommonData.Instance().CurrentWorkspace != null)
            {
                TreeFocusChanged(parentItem);
            }
        }

        private void OnParentItemChanged(object sender, EventArgs e)
        {
            // The parent item is stored before reloading, so later toggles and selections use the
            // same container.
            parentItem = CommonData.Instance().ParentItem;
            TreeFocusChanged(CommonData.Instance().ParentItem);
        }

        /// <summary>
        /// The view is cleared and every UI binding dropped before the null check, so a null object
        /// leaves an empty list. A workspace lists its top-level folders and a folder lists its
        /// children. Any other object leaves the list empty.
        /// </summary>
        private void TreeFocusChanged(IBusinessObject bo)
        {
            if (m_delayLoad == true)
            {
                return;
            }

            UIContentList uiContentItems = null;

            mView.ClearDetailsView();
            UnbindAll();

            if (bo == null)
                return;

            if (bo is IWorkspace)
            {
                uiContentItems = GetContentItemsForTopLevelFolders(bo);
            }
            else if (bo is IFolder)
            {
                uiContentItems = GetContentsForChildern(bo as IBusinessObject);
            }

            if (uiContentItems != null && uiContentItems.Count > 0)
            {
                // The flag is set around BindContents so that selection events raised during
                // binding are ignored, and it is reset right afterwards.
                bindSelection = true;
                mView.BindContents(uiContentItems);
                bindSelection = false;
                // Selecting the captured placeholder and calling Rename puts it straight into edit
                // mode. The request flag is then cleared so the next reload does not rename it
                // again.
                if (newPlaceHolderRequested && createdPlaceHolder != null)
                {
                    mView.SelectThisItem(createdPlaceHolder);
                    mView.Rename();
                    newPlaceHolderRequested = false;
                }
            }
        }

        /// <summary>
        /// Builds one UI item per child that is not Removed. The position passed to each item is
        /// the child's index in the Children array, so skipped children leave gaps. For example,
        /// children A, removed B and C produce items numbered 0 and 2.
        /// </summary>
        private UIContentList GetContentsForChildern(IBusinessObject bo)
        {
            IContent[] childern;
            UIContentList contentItems = new UIContentList();
	
            UIContentItem oCI = null;
			
            if (!(bo is IFolder))
                return contentItems;
				
            childern = (bo as IFolder).Children;
            if (childern != null)
            {
                for (int intCount = 0; intCount <= childern.Length - 1; intCount++)
                {
                    if (childern[intCount] is IFolder)
                    {
                        IFolder fld = childern[intCount] as IFolder;
                        if (fld != null && (ChangeStatus)((IBusinessObject)fld).DisplayStatus != ChangeStatus.Removed)
                        {
                            // A folder is marked as having children when it has deleted or
                            // non-deleted container children, so a folder whose children are all
                            // deleted can still expand.
                            oCI = new UIContentItem(intCount, fld.Indexer.Index
                                                , fld.getName(), fld.LastUpdatedDate, fld.Size
                                                , fld.DisplayType, (ChangeStatus)((IBusinessObject)fld).DisplayStatus
                                                , (ChangeStatus)((IBusinessObject)fld).DisplayStatus
                                                , 0, fld.HasNotDeletedContainerChildrens || fld.HasDeletedContainerChildrens
                                                , fld.Declaration, fld.EffectiveDate, fld.CustomFieldsList);
                            bind(oCI, fld);
                        }
                    }
                    else if (childern[intCount] is IDocument)
                    {
                        IDocument doc = childern[intCount] as IDocument;
                        if (doc != null && (ChangeStatus)((IBusinessObject)doc).DisplayStatus != ChangeStatus.Removed)
                        {
                            oCI = new UIContentItem(intCount, doc.Indexer.Index
                                                , doc.getName(), doc.LastUpdatedDate
                                                , doc.Size, doc.DisplayType, (ChangeStatus)((IBusinessObject)doc).DisplayStatus
                                                , (ChangeStatus)((IBusinessObject)doc).DisplayStatus
                                                , 0, doc.HasNotDeletedContainerChildrens, null, doc.EffectiveDate,
                                                doc.CustomFieldsList, doc.IsPrivate);
                            // The placeholder match needs the exact Type string "Placeholder" and
                            // the Created status, and only applies while a new placeholder was
                            // requested.
                            if (newPlaceHolderRequested && oCI.Type == "Placeholder" && oCI.StatusAction == ChangeStatus.Created)
                            {
                                createdPlaceHolder = oCI;
                            }
                            bind(oCI, doc);
                        }
                    }
                    // oCI is reset after each add so that a skipped child does not add the
                    // previous item a second time.
                    if (oCI != null)
                    {
                        contentItems.Add(oCI);
                        oCI = null;
                    }
                }
            }
            return contentItems;
        }

        /// <summary>
        /// Lists the workspace's top-level folders, skipping Removed ones and numbering them by
        /// array position. Unlike child items, these are built without custom-field values.
        /// </summary>
        private UIContentList GetContentItemsForTopLevelFolders(IBusinessObject bo)
        {
            UIContentItem oCI = null;
            UIContentList uiItems = new UIContentList();
             
            if (!(bo is IWorkspace))
                return uiItems;

            IFolder[] topLevelChildern = (bo as IWorkspace).getTopLevelFolders();
            if (topLevelChildern == null)
            {
                // A null folder array is logged as a warning and null is returned, which
                // TreeFocusChanged treats the same as an empty list.
                ILCLogging.HandleLogging("getTopLevelFolders returned null for " + (bo as IWorkspace).DisplayName,
                                    LogMessageType.WARNING, LogMessagePriority.LOW);
                return null;
            }
            for (int intCount = 0; intCount <= topLevelChildern.Length - 1; intCount++)
            {
                IFolder fld = topLevelChildern[intCount];
                if (fld != null && (ChangeStatus)((IBusinessObject)fld).DisplayStatus != ChangeStatus.Removed)
                {
                    oCI = new UIContentItem(intCount, fld.Indexer.Index,
                        fld.getName(), fld.LastUpdatedDate ,fld.Size, fld.DisplayType, (ChangeStatus)((IBusinessObject)fld).DisplayStatus
                        , (ChangeStatus)((IBusinessObject)fld).DisplayStatus
                        , 0, fld.HasNotDeletedContainerChildrens || fld.HasDeletedContainerChildrens, fld.Declaration, fld.EffectiveDate, null);

                    bind(oCI, fld);
                }
                if (oCI != null)
                {
                    uiItems.Add(oCI);
                    oCI = null;
                }
            }
            return uiItems;
        }

        private void OnUserOptionChanged(object sender, OptionChangedEventArgs e)
        {
            if (e == null)
                return;

            // This handler can only switch marking of deleted items on. A false ShowDeleted leaves
            // the view unchanged.
            if (e.ShowDeleted)
            {
                mView.MarkDeleted = e.ShowDeleted;
            }
        }

        /// <summary>
        /// Callback handed to UIContentItem for lazy loading. It resolves the item back to its
        /// folder and builds one UI item per non-null child, each with this same callback so that
        /// deeper levels load on demand. Items that are not folders get an empty children list.
        /// </summary>
        private void GetChildren(object sender, ContentChildernEventArgs e)
        {
            IBusinessObject bo = findBusinessObject(e.UiContentItem);
            UIContentList l = new UIContentList();
            if (bo != null && bo is IFolder)
            {
                IContent[] treeitems = (bo as IFolder).Children;
                if (treeitems != null)
                {
                    foreach (IContent item in treeitems)
                    {
                        if (item != null)
                        {
                            l.Add(new UIContentItem(item, new EventHandler<ContentChildernEventArgs>(GetChildren)));
                        }
                    }
                }
            }
            e.UiContentItem.Children = l;
        }

        /// <summary>
        /// Always returns a new List and never null. Items that are null or not bound are dropped,
        /// so the result can be shorter than the input.
        /// </summary>
        private ICollection<IBusinessObject> GetBusinessObjectList(ICollection<UIContentItem> contentList)
        {
            ICollection<IBusinessObject> businessObjectList = new List<IBusinessObject>();
            if (contentList == null || contentList.Count < 1)
                return businessObjectList;

            foreach (UIContentItem uiContentItem in contentList)
            {
                if (uiContentItem != null)
                {
                    IBusinessObject bo = findBusinessObject(uiContentItem);
                    if (bo != null)
                    {
                        businessObjectList.Add(bo);
                    }
                }
            }
            return businessObjectList;
        }


		private void OnPreferenceChanged(object sender, PreferenceEventArgs preferenceArgs)
		{
			if(preferenceArgs == null )
					return;
			
			// Only the ShowDeleted preference matters here. Its toggle value switches the marking
			// of deleted items on or off.
			if(preferenceArgs.Preference ==  Preference.ShowDeleted )
				mView.MarkDeleted = preferenceArgs.ToggleOption;
		}

		private void OnCopySuccessful(object sender, EventArgs e)
		{
		}

        private void OnEditPublicationSettings(object sender, EventArgs args)
        {
            //If gesture is coming from the list view, go ahead with launching the document settings
            if (CommonData.Instance().CurrentGesture == UserGesture.List)
            {
                CommonData.Instance().RaiseLaunchDCMSettings(this, new SelectedPubEventArgs(CommonData.Instance().SelectedItems, WorkspacePresenter.SelectedWorkspace));
            }
            else //otherwise, get documents in edit mode on the details view.
            {
                mView.EditPubSettings(false);
            }
        }

        private void OnRenameRequested(object sender, EventArgs args)
        {
            // A rename starts only when the gesture came from this details view.
            if (CommonData.Instance().CurrentGesture == UserGesture.After)
                mView.Rename();
        }

        /// <summary>
        /// Get the Business Objects from the selected Ui Container Items
        /// </summary>
        /// <param name="cList"></param>
        /// <returns></returns>
        public DropRequest GetDropRequest(IList<UIContentItem> cList)
        {
            // All or nothing: if any UI item no longer resolves to a business object, null is
            // returned instead of a partial request.
            DropRequest request = new DropRequest();
			IBusinessObject bizObject = null;
            foreach (UIContentItem uiItem in cList)
            {
                bizObject = findBusinessObject(uiItem);
                if (bizObject == null)
                {
                    return null;
                }
                request.BusinessObjectList.Add(bizObject);
            }
            return request;
        }
        
        private void OnRequestNewPlaceholder(object sender, EventArgs e)
        {
            // Only records the request. The placeholder is picked up on the next reload through
            // GetContentsForChildern and TreeFocusChanged.
            newPlaceHolderRequested = true;
        }

        private void processEditorStateChange(bool bEditing)
        {
            CommonData.Instance().RaiseEditItem(this, new StatusEventArgs(bEditing));
        }

        private void OnCopyEditText(object sender, EventArgs e)
        {
            mView.GetEditorText();
        }

        private void OnPasteEditText(object sender, EventArgs e)
        {
            mView.PasteEditorText();
        }

        private void OnLeaveControl(EventArgs e)
        {
            CommonData.Instance().ClearActions(mView, e);
        }

        protected override void ShowBubble(string message, string title)
        {
            mView.ShowBubble(message, title);
        }

        protected override void KeyDownCheck(bool check)
        {
            mView.KeyDownCheck = check;
        }
        
        /// <summary>
        /// Resolves the selected items, dropping any that are not bound. A single document is
        /// checked and downloaded directly. Anything else, including no items, several items or one
        /// folder, opens the download wizard with the resolved list.
        /// </summary>
        private void processDownload(ActionEventArgs e)
        {
            List<IBusinessObject> bizObjList = new List<IBusinessObject>();
            if (e.Data != null)       
            {
                foreach (var selectedItem in e.Data)
                {
                    var sourceBusinessObject = findBusinessObject(selectedItem);
                    if (sourceBusinessObject != null)
                    {
                        bizObjList.Add(sourceBusinessObject);
                    }
                }
            }

            //Single Document Selection
            if (bizObjList != null && bizObjList.Count == 1 && bizObjList[0] is IDocument)
            {
                var doc = bizObjList[0] as IDocument;
                bool displayMsgBox = true;

                // Deleted, Created and placeholder documents cannot be downloaded. Each case shows
                // its own message and ends without a download or the wizard.
                if (doc.hasStatus(ChangeStatus.Deleted))
                {
                    ILMessageBox.Show(Properties.Resources.DL_File_Deleted, 
                        Properties.Resources.ABV_Title);
                    displayMsgBox = false;
                }
                else if (doc.hasStatus(ChangeStatus.Created))
                {
                    ILMessageBox.Show(Properties.Resources.DL_File_Created, 
                        Properties.Resources.ABV_Title);
                    displayMsgBox = false;
                }
                else if(String.Compare(doc.DisplayType, "PLACEHOLDER", true) == 0)
                {
                    ILMessageBox.Show(Properties.Resources.DL_File_Placeholder,
                      Properties.Resources.ABV_Title);
                    displayMsgBox = false;
                }

                if (displayMsgBox)
                {
                    DownloadSingleDocument(doc);
                    return;
                }
            }
            else
            {
                SelectedPubEventArgs args = new SelectedPubEventArgs(bizObjList, WorkspacePresenter.SelectedWorkspace);
                CommonData.Instance().RaiseShowDownloadWizard(this, args);
            }
         }

        /// <summary>
        /// Uses the default download path if one is set and otherwise asks for a folder. Cancelling
        /// the dialog aborts the download. The transfer starts on a new thread so the UI stays
        /// responsive, and the file opens afterwards only when openDoc is true.
        /// </summary>
        private void DownloadSingleDocument(IDocument document, bool openDoc = false)
        {
            if (WorkspacePresenter.SelectedWorkspace != null)
            {
                if(document != null)
                {
                    String downloadPath = GetDefaultDownloadPath();

                    if (string.IsNullOrEmpty(downloadPath))
                    {
                        var selectFolderDialog = new FolderBrowserDialog();
                        selectFolderDialog.Description = Properties.Resources.DL_Select_Folder;
                        selectFolderDialog.ShowNewFolderButton = true;
                        if (selectFolderDialog.ShowDialog() == DialogResult.OK)
                        {
                            downloadPath = selectFolderDialog.SelectedPath;
                        }
                        else
                        {
                            return;
                        }
                    }

                    // The lambda captures document, downloadPath and openDoc. A user cancellation
                    // is passed to HandleException without the Error type, and any other exception
                    // is logged as an error instead of ending the thread.
                    Thread th = new Thread(() =>
                        {
                            try
                            {
                                DownloadDocumentAsync(WorkspacePresenter.SelectedWorkspace
                                    , document, downloadPath, openDoc);
                            }
                            catch (UserCancelledException cancelEx) { ILCException.HandleException(cancelEx); }
                            catch (Exception ex) { ILCException.HandleException(ex, LogMessageType.Error); }
                        });
                    th.Start();
                }
            }
        }

        /// <summary>
        /// Runs on the download thread. The manager's CurrentUser is filled only when it is still
        /// null. Placeholders and null arguments are skipped without doing anything.
        /// </summary>
        private void DownloadDocumentAsync(IWorkspace workspace, IDocument document, String folderPath, bool openDoc=false)
        {
            if ((workspace != null) && (document != null) 
                && String.Compare(document.DisplayType, "PLACEHOLDER", true) != 0)
            {
                if(DownloadDocumentManager.Instance.CurrentUser == null)
                {
                    DownloadDocumentManager.Instance.CurrentUser = CurrentUser;
                }

                // The pre-call check, the agreement and the second factor run unless a download of
                // this workspace is in progress. Its downloads queued meanwhile reuse that session.
                if (DownloadDocumentManager.Instance.IsDownloadInProgressFor(workspace.WorkSpaceID) == false)
                {
                    //Call the Workspace processing stated by EC API
                    //1. PreCallCheck, 2. Post Disclaimer Accepted, 3. Multi Factor Authentication Required
                    workspace.PreCallCheckForDownload();
                    //Check to see if user needs to be authenticated.
                    if (!workspace.IsExchange2FAValidated())
                    {
                        workspace.AcceptWorkspaceAgreement();
                        workspace.GetMultiFactorEntry();
                    }
                }

                //Get the 'tickets' to Download the original document and optimized PDF document
                IDownloadDocumentResponse response = workspace.InitializeDocumentDownload(document);

                //Document download response is tracked inside the 'Download Document Manager'
                DownloadDocumentManager.Instance.AddDocumentToQueue(response, folderPath, openDoc);
            }
        }

        /// <summary>
        /// Always prints the whole selected workspace, whatever items are in the action arguments.
        /// </summary>
        private void PrintDocumentsInExchange(ActionEventArgs e)
        {
            List<IBusinessObject> bizObjList = new List<IBusinessObject>();
            IBusinessObject ws = WorkspacePresenter.SelectedWorkspace;
            bizObjList.Add(ws);
            SelectedPubEventArgs args = new SelectedPubEventArgs(bizObjList, WorkspacePresenter.SelectedWorkspace);
            CommonData.Instance().RaisePrintWizard(this, args);
        }

        /// <summary>
        /// Sends every resolved selected item to the print wizard. Items that do not resolve are
        /// dropped.
        /// </summary>
        private void PrintDocument(ActionEventArgs e)
        {
            List<IBusinessObject> bizObjList = new List<IBusinessObject>();
            if (e.Data != null)
            {
                foreach (var selectedItem in e.Data)
                {
                    var sourceBusinessObject = findBusinessObject(selectedItem);
                    if (sourceBusinessObject != null)
                    {
                        bizObjList.Add(sourceBusinessObject);
                    }
                }
            }
            SelectedPubEventArgs args = new SelectedPubEventArgs(bizObjList, WorkspacePresenter.SelectedWorkspace);
            CommonData.Instance().RaisePrintWizard(this, args);
        }

        /// <summary>
        /// Prints the container that holds the selection. The first resolved folder or document
        /// decides it: a folder's Parent, or the workspace for a top-level folder, or a document's
        /// Parent, after which the loop stops. Resolved items of any other type are added as they
        /// are and the loop goes on. For example, selecting a document in folder F prints F.
        /// </summary>
        private void PrintDocumentsInThisView(ActionEventArgs e)
        {
            List<IBusinessObject> bizObjList = new List<IBusinessObject>();
            if (e.Data != null)
            {
                foreach (var selectedItem in e.Data)
                {
                    var sourceBusinessObject = findBusinessObject(selectedItem);
                    if (sourceBusinessObject != null)
                    {
                        if (sourceBusinessObject is IFolder)
                        {
                            sourceBusinessObject = (sourceBusinessObject as IFolder).Parent;
                            if (sourceBusinessObject == null)
                            {
                                sourceBusinessObject = WorkspacePresenter.SelectedWorkspace;
                            }
                            bizObjList.Add(sourceBusinessObject);
                            break;
                        }
                        else if (sourceBusinessObject is IDocument)
                        {
                            sourceBusinessObject = (sourceBusinessObject as IDocument).Parent;
                            bizObjList.Add(sourceBusinessObject);
                            break;
                        }
                        else
                            bizObjList.Add(sourceBusinessObject);
                    }
                }
            }
            SelectedPubEventArgs args = new SelectedPubEventArgs(bizObjList, WorkspacePresenter.SelectedWorkspace);
            CommonData.Instance().RaisePrintWizard(this, args);
        }

        /// <summary>
        /// Flattens a custom-field tree depth first. The children of each field are searched
        /// whether or not the parent is selected, and they are added before it. Only a null input
        /// returns early, and an empty one yields an empty list. For example, a selected document
        /// parent P with a selected document child C gives [C, P].
        /// </summary>
        protected ICollection<ICustomField> GetUserSelectedCustomFields(ICollection<ICustomField> cfieldsArray, CustomFieldType customfieldType)
        {
            List<ICustomField> cfieldsItems = new List<ICustomField>();
            if (cfieldsArray == null || cfieldsArray.Count < 0)
            {
                return cfieldsItems;
            }
            foreach (var eachCustomField in cfieldsArray)
            {
                if (eachCustomField != null)
                {
                    var childCustomFields = eachCustomField.GetAllChildrens();
                    if (childCustomFields != null)
                    {
                        var fieldsFromChildrens = GetUserSelectedCustomFields(childCustomFields, customfieldType);
                        if (fieldsFromChildrens != null && fieldsFromChildrens.Count > 0)
                        {
                            cfieldsItems.AddRange(fieldsFromChildrens);
                        }
                    }
                    if (eachCustomField.IsUserSelected && eachCustomField.FieldType == customfieldType)
                    {
                        cfieldsItems.Add(eachCustomField);
                    }
                }
            }
            return cfieldsItems;
        }

        /// <summary>
        /// Builds one UI column per non-null field, with its children converted recursively. Each
        /// field is unbound and then bound to its new column so that it maps only to the latest UI
        /// item. DisplayOrder goes through Convert.ToInt32, and a null input gives an empty list.
        /// </summary>
        protected List<UICustomFieldItem> GetCustomFieldUIColumns(ICollection<ICustomField> customFields)
        {
            List<UICustomFieldItem> uiCustomFields = new List<UICustomFieldItem>();
            if (customFields == null)
            {
                return uiCustomFields;
            }
            foreach(var eachCustomField in customFields)
            {
                if(eachCustomField !=null)
                {
                    var customField = new UICustomFieldItem(eachCustomField.Label,
                                                  eachCustomField.DataType,
                                                  eachCustomField.FieldId,
                                                  eachCustomField.FieldType,
                                                  Convert.ToInt32(eachCustomField.DisplayOrder),
                                                  eachCustomField.IsActive,
                                                  eachCustomField.IsReadOnly,
                                                  eachCustomField.IsRequired,
                                                  GetOptionsCSVString(eachCustomField.Options),
                                                  eachCustomField.IsUserSelected,
                                                  eachCustomField.FieldValue,
                                                  eachCustomField.DisplayWidth,
                                                  eachCustomField.DefaultValue,
                                                  eachCustomField.IsEditable,
                                                  eachCustomField.CanApplyPermissions,
                                                  eachCustomField.DefaultValueDateType);
                    // Width changes made in the view reach OnCustomFieldColumnPropertyChanged
                    // through this subscription and are saved from there.
                    customField.PropertyChanged += OnCustomFieldColumnPropertyChanged;
                    if (eachCustomField.GetAllChildrens() != null)
                    {
                        customField.Children = GetCustomFieldUIColumns(eachCustomField.GetAllChildrens());
                    }
                    unbind(eachCustomField);
                    bind(customField, eachCustomField);
                    uiCustomFields.Add(customField);
                }
            }
            return uiCustomFields;
        }
        
        /// <summary>
        /// Saves a column width change for its custom field. If the column is not bound, the field
        /// is looked up by FieldId among the user-selected document fields. Other property changes
        /// are ignored, and a failure that carries an error code is shown as a bubble.
        /// </summary>
        void OnCustomFieldColumnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var customFieldColumn = sender as UICustomFieldItem;
            if(customFieldColumn == null)
            {
                return;
            }
            var bizObject = GetBusinessObject(customFieldColumn) as ICustomField;
            if(bizObject == null)
            {
                bizObject = GetUserSelectedCustomFieldbyId(customFieldColumn.FieldId);
            }
            if(bizObject == null)
            {
                return;
            }
            switch (e.PropertyName)
            {
                case "DisplayWidth":
                    var response = bizObject.UpdateCustomFieldDisplayWidth(Convert.ToInt32(customFieldColumn.DisplayWidth));
                    if(response.MainResponse == Response.Failure && !string.IsNullOrEmpty(response.ErrorCode))
                    {
                        mView.ShowBubble(GetErrorMessage(response.ErrorCode), Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder);
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the first user-selected document field of the current workspace whose FieldId
        /// equals the given value, using string equality. It returns null when no workspace is open
        /// or no field matches.
        /// </summary>
        private ICustomField GetUserSelectedCustomFieldbyId(string fieldID)
        {
            if(CommonData.Instance().CurrentWorkspace==null)
            return null;
            var fieldItems = GetUserSelectedCustomFields(CommonData.Instance().CurrentWorkspace.GetFieldDefinitions(CustomFieldType.Document), CustomFieldType.Document);
            if(fieldItems!=null && fieldItems.Count >0)
            {
                foreach(var eachField in fieldItems)
                {
                    if(eachField!=null && eachField.FieldId == fieldID)
                    {
                        return eachField;
                    }
                }
            }
            return null;
        }
    }
}
