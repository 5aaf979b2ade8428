using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.ILResources;
using Directory = Lanvivio.Common.Utilities.LongPaths.Directory;
using DirectoryInfo = Lanvivio.Common.Utilities.LongPaths.DirectoryInfo;
using FileInfo = Lanvivio.Common.Utilities.LongPaths.FileInfo;
using FileSystemInfo = Lanvivio.Common.Utilities.LongPaths.FileSystemInfo;

namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails
{
    public partial class WorkspaceDetailsView : DevExpress.XtraEditors.XtraUserControl, IWorkspaceDetailsView, IView
    {
        #region Constants

        /// <summary>
        /// Milliseconds between auto-scroll steps once scrolling is under way; OnTimer switches the
        /// timer to this after the first tick.
        /// </summary>
        private const int ScrollDelay = 120;
        /// <summary>
        /// First interval after a scroll direction is set, so a drag that only passes the top or
        /// bottom edge and leaves within 500 ms scrolls nothing.
        /// </summary>
        private const int ScrollStartDelay = 500;

        #endregion

        #region Member Variables

        /// <summary>
        /// Backing flag for AllowCopy; its setter also shows and enables the strip copy item in one
        /// step.
        /// </summary>
        private bool allowCopy;
        private bool allowPaste;
        /// <summary>
        /// Used only through the ContentList property; the grid itself is bound to whatever
        /// BindContents passes in.
        /// </summary>
        private BindingList<UIContentItem> contentList;
        /// <summary>
        /// Read only by ShowHideColumns, so DeclarationEnabled and EffectiveDateEnabled must be set
        /// before ArcEnable for the new values to reach the columns.
        /// </summary>
        private bool declarationEnabled;
        /// <summary>
        /// Row handle under the pointer when the grid popup opened; both paste handlers use it as
        /// their target. It stays -1 until a popup opens over a row, and GetRow(-1) yields null.
        /// </summary>
        private int contextRowHandle = -1;
        /// <summary>
        /// Hit info of a left-button press on a row with no modifier keys; while it is set,
        /// MouseMove starts a drag once the pointer leaves the drag rectangle. DragDrop also
        /// overwrites it with any GridHitInfo carried by the dropped data.
        /// </summary>
        private GridHitInfo downHitInfo;
        /// <summary>
        /// Answer slot for AllowDrop queries: it is cleared before each AllowDrop action is raised,
        /// and the listener is expected to set it through DropAllowed during that call.
        /// </summary>
        private bool dropAllowed;
        /// <summary>
        /// Row where the drop marker is drawn: -1 means no marker, and a value equal to
        /// DataRowCount means below the last row.
        /// </summary>
        private int dropTargetRowHandle = -1;
        /// <summary>
        /// Point just under the active editor where the rename error tip is shown; refreshed after
        /// each validated keystroke.
        /// </summary>
        private Point editCursorLocation;
        /// <summary>
        /// Item-to-row-handle map filled by CustomDrawCell and emptied by ClearDetailsView. Keys
        /// are item references, which is why ReDrawItem moves the handle over to the replacement
        /// item.
        /// </summary>
        private Dictionary<UIContentItem, int> nodeMap = new Dictionary<UIContentItem, int>();
        private bool effectiveDateEnabled;
        /// <summary>
        /// Extension cut off the title when rename starts and appended again on every validation
        /// and on commit, e.g. "report.pdf" is edited as "report" and committed as "report.pdf".
        /// </summary>
        private string m_extension;
        /// <summary>
        /// True only during the ValidateRename call made for a keystroke, and false during the one
        /// made when the edited cell value is committed; the listener reads it through
        /// KeyDownCheck.
        /// </summary>
        private bool keyDownCheck;
        /// <summary>
        /// Ctrl state from the last editor KeyDown; while true, titleEditor_KeyPress does no
        /// validation, so Ctrl shortcuts in the editor are not checked as typed characters.
        /// </summary>
        private bool m_controlKey;
        /// <summary>
        /// False filters rows whose DisplayStatus is Deleted out of the grid; true shows them, and
        /// CustomDrawCell shades them grey.
        /// </summary>
        private bool markDeleted;
        /// <summary>
        /// Set by every mouse press in the view and by Return; while true, ShowingEditor refuses to
        /// open the title editor, so a click or Enter on a row does not start a rename. Rename
        /// clears it just before ShowEditor.
        /// </summary>
        private bool mouseDown;
        private WorkspaceDetailsViewPresenter mPresenter;
        private ScrollDirection scrollDirection;
        /// <summary>
        /// Drives auto-scroll during drag and drop; it only runs while ScrollDirection is Up or
        /// Down.
        /// </summary>
        private Timer scrollTimer;
        /// <summary>
        /// Set true before each keystroke validation; ShowSuperTip sets it false, and the key press
        /// handler then drops the character.
        /// </summary>
        private bool validNewName;
        /// <summary>
        /// Title captured when an editor opens; written back when the committed name is refused or
        /// the value is null.
        /// </summary>
        private string valueBeforeRename;
        /// <summary>
        /// Set by ArcEnable; it chooses the column layout, and in Rename it limits extension
        /// stripping to newly created items.
        /// </summary>
        private bool isArcWorkspace;
        /// <summary>
        /// Custom field definitions behind the extra columns added by CreateColumnsForCustomFields;
        /// used to remove those columns again and to store width changes.
        /// </summary>
        private ICollection<UICustomFieldItem> customFieldsList;

        #endregion

        #region Private Properties

        /// <summary>
        /// The setter invalidates the grid so Paint moves the blue drop line to the new row, or
        /// removes it when the value is -1.
        /// </summary>
        private int DropTargetRowHandle
        {
            get { return dropTargetRowHandle; }
            set
            {
                dropTargetRowHandle = value;
                detailGrid.Invalidate();
            }
        }

        /// <summary>
        /// The timer is only restarted when the direction actually changes, so the stream of
        /// DragOver events with the same direction does not keep pushing the first scroll back by
        /// 500 ms.
        /// </summary>
        private ScrollDirection ScrollDirection
        {
            get { return scrollDirection; }
            set
            {
                if (ScrollDirection == value) return;
                scrollDirection = value;

                // Stopping first means a change to None ends scrolling, and a change between Up
                // and Down restarts the initial delay.
                scrollTimer.Stop();
                    
                if (ScrollDirection != ScrollDirection.None)
                {
                    // The first tick comes after ScrollStartDelay; OnTimer then shortens the
                    // interval to ScrollDelay for the following steps.
                    scrollTimer.Interval = ScrollStartDelay;
                    scrollTimer.Start();
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Designer controls are built first because the presenter and the size column setup below
        /// both use them; the presenter receives this view as its target.
        /// </summary>
        public WorkspaceDetailsView()
        {
            InitializeComponent();
            mPresenter = new WorkspaceDetailsViewPresenter(this);
            scrollTimer = new Timer();
            scrollTimer.Tick += OnTimer;

            // Initalize size column formatter
            sizeColumn.DisplayFormat.FormatType = FormatType.Custom;
            // Size values are shown through FileSizeFormatter instead of as the raw number.
            sizeColumn.DisplayFormat.Format = new FileSizeFormatter();

            // Replaces the designer caption with the localized resource text.
            declarationIconColumn.Caption = Resources.WDV_Private;
        }
        #endregion

        #region IWorkspaceDetailsView Implemetation

        /// <summary>
        /// Write-only; the new value only affects the grid at the next ShowHideColumns call, which
        /// ArcEnable triggers.
        /// </summary>
        public bool EffectiveDateEnabled
        {
            set
            {
                effectiveDateEnabled = value;
            }
        }

        public bool DeclarationEnabled
        {
            set
            {
                declarationEnabled = value;
            }
        }

        /// <summary>
        /// Read by the ProcessAction listener during rename validation to tell a keystroke check
        /// from a commit check.
        /// </summary>
        public bool KeyDownCheck
        {
            get
            {
                return keyDownCheck;
            }

            set
            {
                keyDownCheck = value;

            }
        }


        /// <summary>
        /// Enables or disables only the strip paste item; the popup paste item follows
        /// SetAvailableActions instead.
        /// </summary>
        public bool AllowPaste
        {
            get
            {
                return this.allowPaste;
            }
            set
            {
                this.allowPaste = value;
                this.pasteMenuItem.Enabled = value;
            }
        }

        /// <summary>
        /// Shows and enables the strip copy item together, so a false value hides it as well as
        /// disabling it.
        /// </summary>
        public bool AllowCopy
        {
            get
            {
                return this.allowCopy;
            }
            set
            {
                this.allowCopy = value;
                this.copyMenuItem.Visible = value;
                this.copyMenuItem.Enabled = value;
            }
        }

        /// <summary>
        /// Write-only; the listener sets it while handling an AllowDrop action, and both drag-over
        /// paths read dropAllowed right after raising that action.
        /// </summary>
        public bool DropAllowed
        {
            set { dropAllowed = value; }
        }

        public BindingList<UIContentItem> ContentList
        {
            get { return contentList; }
            set { contentList = value; }
        }

        /// <summary>
        /// Applies the arc or standard column layout at once through ShowHideColumns, using the
        /// current declaration and effective date flags.
        /// </summary>
        public bool ArcEnable
        {
            set
            {
                 this.isArcWorkspace = value;
                 this.ShowHideColumns(value);
            }
        }

        /// <summary>
        /// Clears the details view
        /// </summary>
        public void ClearDetailsView()
        {
            // Off the UI thread the same steps are posted with BeginInvoke and the method returns
            // without waiting, so the grid may still show the old rows when the caller continues.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                    {
                        detailGrid.DataSource = null;
                        // Cached row handles belong to the old rows, so the map is emptied
                        // together with the data source.
                        nodeMap.Clear();
                        // The focused row highlight stays off until the next selection change,
                        // which turns it back on.
                        detailGridView.OptionsSelection.EnableAppearanceFocusedRow = false;

                        if (detailGridView != null)
                        {
                            detailGridView.ClearSelection();
                        }

                    }));
                return;
            }

            this.detailGrid.DataSource = null;
            this.nodeMap.Clear();
            this.detailGridView.OptionsSelection.EnableAppearanceFocusedRow = false;

            if (this.detailGridView != null)
            {
                detailGridView.ClearSelection();
            }
        }

        /// <summary>
        /// Binds details view currently selected node
        /// </summary>
        /// <param name="uiContentList"></param>
        public void BindContents(UIContentList uiContentList)
        {
            // Off the UI thread, binding is posted with BeginInvoke exactly as in
            // ClearDetailsView, and the method returns before the grid is rebound.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                    {
                        // nodeMap is not cleared here; its entries are overwritten as the new rows
                        // are painted.
                        this.detailGrid.DataSource = uiContentList;

                        if (!markDeleted)
                        {
                            // The non-column filter compares DisplayStatus as text, hiding deleted
                            // items unless MarkDeleted was set true.
                            this.detailGridView.ActiveFilter.NonColumnFilter = "[DisplayStatus] != 'Deleted'";
                        }
                        else
                        {
                            this.detailGridView.ActiveFilter.NonColumnFilter = string.Empty;
                        }

                        this.detailGridView.OptionsSelection.EnableAppearanceFocusedRow = false;

                        if (this.detailGridView != null)
                        {
                            this.detailGridView.ClearSelection();
                        }

                    }));
                return;
            }

            // Same sequence as the posted branch: bind, apply the Deleted filter according to
            // markDeleted, turn off the focus highlight, clear the selection.
            this.detailGrid.DataSource = uiContentList;

            if (!markDeleted)
            {
                this.detailGridView.ActiveFilter.NonColumnFilter = "[DisplayStatus] != 'Deleted'";
            }
            else
            {
                this.detailGridView.ActiveFilter.NonColumnFilter = string.Empty;
            }

            this.detailGridView.OptionsSelection.EnableAppearanceFocusedRow = false;

            if (this.detailGridView != null)
            {
                this.detailGridView.ClearSelection();
            }
        }

        #endregion

        #region IView

        #region IView Implemetation

        /// <summary>
        /// The single channel through which every user request reaches the presenter side; each
        /// raise carries one Command and, depending on it, Data, ContentItem, NewName or drop
        /// details.
        /// </summary>
        public event EventHandler<ActionEventArgs> ProcessAction;

        public WorkspaceDetailsViewPresenter Presenter
        {
            get { return mPresenter; }
        }

        /// <summary>
        /// Re-applies the Deleted filter and redraws the rows at once through RepaintChangedOption.
        /// </summary>
        public bool MarkDeleted
        {
            set
            {
                this.markDeleted = value;
                RepaintChangedOption();
            }
        }

        /// <summary>
        /// Swaps olditem for newItem both in nodeMap (keeping the same row handle) and in the bound
        /// UIContentList at the same index. Returns false only when the grid is not bound to a
        /// UIContentList; it returns true even when olditem was not in the list.
        /// </summary>
        public bool ReDrawItem(UIContentItem olditem, UIContentItem newItem)
        {
            if (nodeMap.ContainsKey(olditem))
            {
                int handle = nodeMap[olditem];
                nodeMap.Remove(olditem);
                nodeMap.Add(newItem, handle);
            }
            // Begin and EndDataUpdate bracket the change so the grid refreshes once; the early
            // return below calls EndDataUpdate too, keeping the pair balanced.
            detailGridView.BeginDataUpdate();
            UIContentList contentList = detailGridView.DataSource as UIContentList;
            if (contentList == null)
            {
                detailGridView.EndDataUpdate();
                return false;
            }
            if (contentList.Contains(olditem))
            {
                int index = contentList.IndexOf(olditem);
                // Indexed assignment keeps the item in its original position in the list.
                contentList[index] = newItem;
            }

            detailGridView.EndDataUpdate();
            return true;
        }

        /// <summary>
        /// Raised with FocusEventArgs holding the selected items, on a grid double-click and on
        /// Return; not raised when nothing is selected.
        /// </summary>
        public event EventHandler<FocusEventArgs> DoubleClick;

        #endregion

        #endregion

        /// <summary>
        /// Affects only the strip paste item; unlike the AllowPaste setter it does not store the
        /// flag.
        /// </summary>
        public void EnablePaste(bool enable)
        {
            this.pasteMenuItem.Enabled = enable;
        }

        /// <summary>
        /// For a non-empty collection every popup item is enabled exactly when its action is in the
        /// collection, e.g. {Copy, Delete} enables copy and delete, shows delete and hides
        /// undelete, index and unindex. A null or empty collection disables all of them but leaves
        /// visibility as it was.
        /// </summary>
        public void SetAvailableActions(ICollection<AvailableActions> availableActions)
        {
            if (availableActions != null && availableActions.Count > 0)
            {
                this.deleteContextItem.Enabled = availableActions.Contains(AvailableActions.Delete);
                this.undeleteContextItem.Enabled = availableActions.Contains(AvailableActions.Undelete);
                this.copyContextItem.Enabled = availableActions.Contains(AvailableActions.Copy);
                this.renameContextItem.Enabled = availableActions.Contains(AvailableActions.Rename);
                this.newFolderContextItem.Enabled = availableActions.Contains(AvailableActions.AddFolder);
                this.newPublicationContextItem.Enabled = availableActions.Contains(AvailableActions.Publish);
                // All seven print items follow the single PrintDocuments action here, while
                // ShowContextMenuItem shows or hides each print item through its own action.
                this.printFolderContextItem.Enabled = availableActions.Contains(AvailableActions.PrintDocuments);
                this.printFoldersContextItem.Enabled = availableActions.Contains(AvailableActions.PrintDocuments);
                this.printDocumentContextItem.Enabled = availableActions.Contains(AvailableActions.PrintDocuments);
                this.printDocumentsContextItem.Enabled = availableActions.Contains(AvailableActions.PrintDocuments);
                this.printItemsContextItem.Enabled = availableActions.Contains(AvailableActions.PrintDocuments);
                this.printExchangeContextItem.Enabled = availableActions.Contains(AvailableActions.PrintDocuments);

                this.printDocumentsInViewContextItem.Enabled = availableActions.Contains(AvailableActions.PrintDocuments);

                this.pasteContextItem.Enabled = availableActions.Contains(AvailableActions.Paste);
                this.newPlaceHolderContextItem.Enabled = availableActions.Contains(AvailableActions.AddPlaceholder);
                this.editPubSettingsContextItem.Enabled = availableActions.Contains(AvailableActions.setDCMSettings);
                this.replaceDocumentContextItem.Enabled = availableActions.Contains(AvailableActions.ReplaceDocument);
                this.indexFolderNContentsContextItem.Enabled = availableActions.Contains(AvailableActions.AddIndex);
                this.unIndexFolderNContentsContextItem.Enabled = availableActions.Contains(AvailableActions.UnIndex);
                this.newPlaceHolderContextItem.Enabled = availableActions.Contains(AvailableActions.AddPlaceholder);
                this.permissionsContextItem.Enabled = availableActions.Contains(AvailableActions.SetPermissionToContent);
                this.SetAllowAddContextItem.Enabled = availableActions.Contains(AvailableActions.AllowAdd);
                this.EditCustomFieldsContextItem.Enabled = availableActions.Contains(AvailableActions.UpdateCustomFieldValues);
                // Only the index, unindex, delete and undelete items are hidden when disabled; the
                // other items stay visible and greyed out.
                this.indexFolderNContentsContextItem.Visibility = (indexFolderNContentsContextItem.Enabled) ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
                this.unIndexFolderNContentsContextItem.Visibility = (unIndexFolderNContentsContextItem.Enabled) ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
                this.deleteContextItem.Visibility = (deleteContextItem.Enabled) ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
                this.undeleteContextItem.Visibility = (undeleteContextItem.Enabled) ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
                this.CopyPermissionsBarButtonItem.Enabled = availableActions.Contains(AvailableActions.CopyContentPermissions);
                this.PastePermissionsBarButtonItem.Enabled = availableActions.Contains(AvailableActions.PasteContentPermissions);
            }
            else
            {
                // The download item is not touched by either branch, so it keeps whatever state it
                // had.
                this.deleteContextItem.Enabled = false;
                this.undeleteContextItem.Enabled = false;
                this.copyContextItem.Enabled = false;
                this.renameContextItem.Enabled = false;
                this.newFolderContextItem.Enabled = false;
                this.newPublicationContextItem.Enabled = false;
                this.pasteContextItem.Enabled = false;
                this.newPlaceHolderContextItem.Enabled = false;
                this.editPubSettingsContextItem.Enabled = false;
                this.indexFolderNContentsContextItem.Enabled = false;
                this.unIndexFolderNContentsContextItem.Enabled = false;
                this.newPlaceHolderContextItem.Enabled = false;
                this.permissionsContextItem.Enabled = false;
                this.SetAllowAddContextItem.Enabled = false;
                this.EditCustomFieldsContextItem.Enabled = false;
                this.CopyPermissionsBarButtonItem.Enabled = false;
                this.PastePermissionsBarButtonItem.Enabled = false;
                this.replaceDocumentContextItem.Enabled = false;
                this.printFolderContextItem.Enabled = false;
                this.printFoldersContextItem.Enabled = false;
                this.printDocumentContextItem.Enabled = false;
                this.printDocumentsContextItem.Enabled = false;
                this.printItemsContextItem.Enabled = false;
                this.printExchangeContextItem.Enabled = false;

                this.printDocumentsInViewContextItem.Enabled = false;

            }
        }

        /// <summary>
        /// Shows the rename error tip and keeps the title column editable so the user can go on
        /// correcting the name; through ShowSuperTip it also clears validNewName, which makes the
        /// key press being validated get rejected.
        /// </summary>
        public void ShowBubble(string message, string title)
        {
            ShowSuperTip(message, title);
            detailGridView.OptionsBehavior.Editable = true;
            titleColumn.OptionsColumn.AllowEdit = true;
        }

        /// <summary>
        /// Puts the view into rename mode: every column is locked except Title, then, for exactly
        /// one selected item that has been painted, the title editor opens and EditorActivated is
        /// raised. For documents the extension is moved into m_extension so only the base name is
        /// edited.
        /// </summary>
        public void Rename()
        {
            this.detailGridView.OptionsBehavior.Editable = true;
            foreach (var column in detailGridView.Columns)
            {
                ((GridColumn) column).OptionsColumn.AllowEdit = false;
            }

            titleColumn.OptionsColumn.AllowEdit = true;

            // With none or several rows selected the method returns here, leaving only the Title
            // column editable.
            var selectedItems = this.GetSelectedRows(detailGridView);

            if ((selectedItems == null) || (selectedItems.Count != 1))
            {
                return;
            }
            var item = selectedItems[0];
            if (item == null)
            {
                return;
            }
            if (nodeMap.ContainsKey(item))
            {
                titleColumn.BestFit();
                detailGridView.FocusedColumn = titleColumn;
                // Cleared so that ShowingEditor does not cancel the editor about to be opened.
                mouseDown = false;
                detailGridView.ShowEditor();
                // Reset first so folders, publications and placeholders are renamed with no
                // extension appended.
                m_extension = "";

                string filename = null;
                if (detailGridView.ActiveEditor != null)
                {
                    filename = detailGridView.ActiveEditor.Text;
                }

                //Raise this event for grid column alignment purposes (to see the full title in rename mode).
                if (ProcessAction != null)
                {
                    var act = new ActionEventArgs();
                    act.Command = Common.Action.EditorActivated;
                    this.ProcessAction(this, act);
                }

                string itemType = item.Type;

                // These exact type strings keep their full title; every other type is treated as a
                // file with an extension.
                if ((itemType != "Publication") && (itemType != "File Folder") && (itemType != "Placeholder"))
                {
                    // On an arc workspace only items still in Created status have their extension
                    // split off; others are edited with the full title and an empty m_extension.
                    if (item.DisplayStatus == ChangeStatus.Created || !isArcWorkspace)
                    {
                        if (!String.IsNullOrEmpty(filename))
                        {
                            // Only the last dot counts: "plan.v2.docx" gives ".docx" and is edited
                            // as "plan.v2"; a title with no dot keeps m_extension empty.
                            int last = filename.LastIndexOf('.');
                            if (last >= 0)
                            {
                                m_extension = filename.Substring(last);
                            }
                        }
                        else
                        {
                            m_extension = String.Empty;
                        }
                        if (detailGridView.ActiveEditor != null)
                        {
                            detailGridView.ActiveEditor.Text = RemoveFileExtension(filename);
                            // Selecting all lets the first keystroke replace the whole base name.
                            detailGridView.ActiveEditor.SelectAll();
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Selects by the row handle recorded at the item's last paint; an item never drawn is not
        /// in nodeMap and nothing changes.
        /// </summary>
        public void SelectThisItem(UIContentItem selectItem)
        {
            if (nodeMap.ContainsKey(selectItem))
            {
                int handle = nodeMap[selectItem];
                detailGridView.ClearSelection();
                this.detailGridView.SelectRow(handle);
            }
        }

        /// <summary>
        /// Unlocks only the declaration column (when visible) and the effective date column, then
        /// raises ReplaceDocument or EditPublicationSettings carrying all selected items. With
        /// nothing selected no action is raised, but the two columns stay unlocked.
        /// </summary>
        public void EditPubSettings(bool isReplaceDocument)
        {
            this.detailGridView.OptionsBehavior.Editable = true;
            foreach (var column in this.detailGridView.Columns)
            {
                ((GridColumn)column).OptionsColumn.AllowEdit = false;
            }

            if (declarationColumn.Visible)
                this.declarationColumn.OptionsColumn.AllowEdit = true;

            this.effectiveDateColumn.OptionsColumn.AllowEdit = true;

            var selectedItems = this.GetSelectedRows(detailGridView);
            if (selectedItems == null)
            {
                return;
            }

            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();

                if (selectedItems.Count >= 1)
                {
                    act.Data = selectedItems;

                    if (isReplaceDocument)
                    {
                        act.Command = Common.Action.ReplaceDocument;
                        this.ProcessAction(this, act);
                    }
                    else
                    {
                        act.Command = Common.Action.EditPublicationSettings;
                        this.ProcessAction(this, act);
                    }
                }
            }
        }

        /// <summary>
        /// Maps an action to the visibility of one popup item; actions without a case here, such as
        /// Undelete or ReplaceDocument, are ignored.
        /// </summary>
        public void ShowContextMenuItem(AvailableActions action, bool value)
        {
            var barItemVisibility =
                value
                    ? DevExpress.XtraBars.BarItemVisibility.Always
                    : DevExpress.XtraBars.BarItemVisibility.Never;

            switch (action)
            {
                case AvailableActions.AddFolder:
                    this.newFolderContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.AddPlaceholder:
                    this.newPlaceHolderContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.AddIndex:
                    this.indexFolderNContentsContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.UnIndex:
                    this.unIndexFolderNContentsContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.Publish:
                    this.newPublicationContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.setDCMSettings:
                    this.editPubSettingsContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.UpdateCustomFieldValues:
                    this.EditCustomFieldsContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.Delete:
                    this.deleteContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.Rename:
                    this.renameContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.SetPermissionToContent:
                    this.permissionsContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.Copy:
                    this.copyContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.Paste:
                    this.pasteContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.DownloadDocuments:
                    this.downloadContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.AllowAdd:
                    this.SetAllowAddContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.CopyContentPermissions:
                    this.CopyPermissionsBarButtonItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.PasteContentPermissions:
                    this.PastePermissionsBarButtonItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.PrintFolder:
                    this.printFolderContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.PrintFolders:
                    this.printFoldersContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.PrintDocument:
                    this.printDocumentContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.PrintDocuments:
                    this.printDocumentsContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.PrintItems:
                    this.printItemsContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.PrintExchange:
                    this.printExchangeContextItem.Visibility = barItemVisibility;
                    break;

                case AvailableActions.PrintDocumentsInThisView:
                    this.printDocumentsInViewContextItem.Visibility = barItemVisibility;
                    break;

            }
        }

        /// <summary>
        /// Copies the selection of the open title editor to the clipboard; does nothing when no
        /// editor is open or it is not a TextEdit.
        /// </summary>
        public void GetEditorText()
        {
            DevExpress.XtraEditors.TextEdit textEditor = detailGridView.ActiveEditor as DevExpress.XtraEditors.TextEdit;
            if (textEditor != null) textEditor.Copy();
        }

        /// <summary>
        /// Pastes into the open title editor under the same conditions as GetEditorText.
        /// </summary>
        public void PasteEditorText()
        {
            DevExpress.XtraEditors.TextEdit textEditor = detailGridView.ActiveEditor as DevExpress.XtraEditors.TextEdit;
            if (textEditor != null) textEditor.Paste();
        }

        /// <summary>
        /// Makes the grid re-read its bound list, e.g. after the listener changed items in place.
        /// </summary>
        public void RefreshDetailsView()
        {
            detailGrid.RefreshDataSource();
        }

        /// <summary>
        /// Grouping, filtering, detail buttons and the column header menu are switched off at load,
        /// and captions and declaration images are loaded here rather than in the constructor.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.detailGridView.OptionsView.ShowDetailButtons = false;
            this.detailGridView.OptionsView.ShowGroupPanel = false;
            this.detailGridView.OptionsCustomization.AllowGroup = false;
            this.detailGridView.OptionsCustomization.AllowFilter = false;
            InitResources();
            detailGridView.OptionsMenu.EnableColumnMenu = false;
        }

        /// <summary>
        /// Sets localized captions and appends two images to the declaration image list, which the
        /// declaration combo items use by ImageIndex.
        /// </summary>
        void InitResources()
        {
            this.indexColumn.Caption = Resources.WDV_Index;
            this.titleColumn.Caption = Resources.WDV_Title;
            this.effectiveDateColumn.Caption = Resources.WDV_EffectiveDate;
            this.declarationColumn.Caption = Resources.WDV_Declaration;
            this.typeColumn.Caption = Resources.WDV_Type;
            this.statusActionColumn.Caption = Resources.WDV_Action;
            this.lastModifiedColumn.Caption = Resources.WDV_LastModified;
            this.sizeColumn.Caption = Resources.WDV_Size;
            this.EditCustomFieldsContextItem.Caption = Resources.WDV_EditCustomFields;
            this.SetAllowAddContextItem.Caption = Resources.MNV_barButtonItem_AllowAdd;

            declarationImagelist.AddImage(Resources.HtmlEnabledWorkspace);
            declarationImagelist.AddImage(Resources.HtmlEnabledSecuredArcWorkspace);
        }

        /// <summary>
        /// Arc layout hides the declaration column and shows the private icon column when
        /// declarations are enabled; the standard layout does the reverse. ForceInitialize makes
        /// the grid finish setup before VisibleIndex values are assigned.
        /// </summary>
        public void ShowHideColumns(bool arcEnable)
        {
            if (arcEnable)
            {
                detailGrid.ForceInitialize();
                // Arc order is Index, icon, Title, LastModified, Size, Type, Action; the effective
                // date column gets no new index and keeps its earlier place when shown.
                this.declarationColumn.Visible = false;
                this.effectiveDateColumn.Visible = this.effectiveDateEnabled;
                this.indexColumn.VisibleIndex = 0;
                this.declarationIconColumn.VisibleIndex = 1;
                this.titleColumn.VisibleIndex = 2;
                this.lastModifiedColumn.VisibleIndex = 3;
                this.sizeColumn.VisibleIndex = 4;
                this.typeColumn.VisibleIndex = 5;
                this.statusActionColumn.VisibleIndex = 6;
                this.declarationIconColumn.Visible = this.declarationEnabled;
                this.editPubSettingsContextItem.Caption = Resources.WTLV_EditDocSettings;
            }
            else
            {
                detailGrid.ForceInitialize();
                // Standard order puts Declaration and EffectiveDate right after Title, pushing
                // LastModified to 5 and Action to 8.
                this.indexColumn.VisibleIndex = 0;
                this.declarationIconColumn.VisibleIndex = 1;
                this.titleColumn.VisibleIndex = 2;
                this.declarationColumn.VisibleIndex = 3;
                this.effectiveDateColumn.VisibleIndex = 4;
                this.lastModifiedColumn.VisibleIndex = 5;
                this.sizeColumn.VisibleIndex = 6;
                this.typeColumn.VisibleIndex = 7;
                this.statusActionColumn.VisibleIndex = 8;
                this.declarationColumn.Visible = this.declarationEnabled;
                this.effectiveDateColumn.Visible = this.effectiveDateEnabled;
                this.declarationIconColumn.Visible = false;
                this.editPubSettingsContextItem.Caption = Resources.WTLV_EditPubSettings;
            }
        }

        #region Event Handlers

        /// <summary>
        /// Handles drops in two families: a DropRequest from another view is passed on as a
        /// workspace move, and anything else is tried as files to create and then as an in-grid
        /// move described by a GridHitInfo. Targets for created content come from the row under the
        /// last DragOver marker.
        /// </summary>
        private void detailGrid_DragDrop(object sender, DragEventArgs e)
        {
            // Read before the sender checks so the branch choice below depends only on the data
            // object.
            var dropRequest = GetDropRequest(e.Data);

            var grid = sender as GridControl;
            if (grid == null)
            {
                return;
            }

            var view = grid.MainView as GridView;

            if (view == null)
            {
                return;
            }

            if (e.Data == null)
            {
                return;
            }

            GridHitInfo hitInfo = view.CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));
            if(hitInfo == null)
            {
                return;
            }

            // A drop outside the rows falls back to the last row, e.g. with 5 rows a drop below
            // them gives index 4.
            int index = hitInfo.RowHandle;
            if (index < 0 || index >= view.RowCount)
            {
                index = view.RowCount - 1;
                
            }
            var selectedItem = view.GetRow(index) as UIContentItem;

            if (dropRequest == null)
            {
                if (sender is GridControl)
                {
                    if (e.Data != null)
                    {
                        var fileList = e.Data.GetData(typeof(List<FileSystemInfo>)) as List<FileSystemInfo>;

                        if ((fileList != null) && (fileList.Count > 0))
                        {
                            // Content is created at the marker row from DragOver rather than at
                            // index; a marker of -1 gives a null target.
                            CreateContentFromDeskTop(fileList, view.GetRow(this.dropTargetRowHandle) as UIContentItem);
                            DropTargetRowHandle = -1;
                            return;
                        }

                        //Case: Drag a file/folder from the desktop and drop it to this window
                        var externalFiles = (string[]) e.Data.GetData(DataFormats.FileDrop, false);
                        if ((externalFiles != null && externalFiles.Length > 0))
                        {
                            // Paths are sorted so items are created in name order rather than in
                            // the order the source listed them.
                            Array.Sort(externalFiles);
                            CreateExternalContent(externalFiles,
                                                  view.GetRow(this.dropTargetRowHandle) as UIContentItem);
                        }
                        //Case: Drag a file/Message in outlook email and drop it to this window
                        else if (e.Data.GetDataPresent("FileGroupDescriptor") ||
                                 FormatPresentInIDataObject("FileGroupDescriptor", e.Data))
                        {
                            CreateContentFromSMTP(e.Data, view.GetRow(this.dropTargetRowHandle) as UIContentItem);
                        }
                    }

                    if (e.Data != null)
                    {
                        // Only data that carries a GridHitInfo reaches the move path below;
                        // otherwise the marker is cleared and the method ends.
                        downHitInfo = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;
                    }

                    if (downHitInfo == null)
                    {
                        DropTargetRowHandle = -1;
                        return;
                    }

                    var sourceRowHandle = downHitInfo.RowHandle;

                    //Case: Move item
                    IList<UIContentItem> selectedItems = new List<UIContentItem>();
                    foreach (int rowHandle in view.GetSelectedRows())
                    {
                        UIContentItem item = view.GetRow(rowHandle) as UIContentItem;
                        if (item != null)
                            selectedItems.Add(item);
                    }

                    var nextRow = view.GetRow(index + 1) as UIContentItem;
                    var sourceItem = view.GetRow(sourceRowHandle) as UIContentItem;

                    // Move is raised with every selected item and the drop row before the local
                    // Order update below.
                    if (ProcessAction != null)
                    {
                        var act = new ActionEventArgs();
                        act.Data = selectedItems;
                        act.ContentItem = selectedItem;
                        act.Command = Common.Action.Move;
                        ProcessAction(this, act);
                    }

                    if ((selectedItem == null) || (sourceItem == null))
                    {
                        DropTargetRowHandle = -1;
                        return;
                    }
                    // The source row's Order is put midway between the drop row and the next row,
                    // e.g. 4 and 8 give 6; with no next row it becomes drop Order + 1, e.g. 5.
                    var order = selectedItem.Order;
                    if (nextRow == null)
                    {
                        sourceItem.Order = order + 1;
                    }
                    else
                    {
                        var nextOrder = nextRow.Order;
                        sourceItem.Order = (order + nextOrder) / 2;
                    }
                    // Re-reads the data so the changed Order value shows in the grid.
                    view.RefreshData();
                }
            }
            else
            {
                if (ProcessAction != null)
                {
                    var act = new ActionEventArgs();
                    // A drop from another view is marked as a workspace move, with the marker row
                    // as the target.
                    act.IsWorkspaceMove = true;
                    act.DropRequest = dropRequest;
                    act.ContentItem = view.GetRow(this.dropTargetRowHandle) as UIContentItem;
                    act.Command = Common.Action.Move;
                    ProcessAction(this, act);
                }
            }

            // Ending any drop stops auto-scroll and removes the marker line.
            this.ScrollDirection = ScrollDirection.None;
            DropTargetRowHandle = -1;
        }

        /// <summary>
        /// Turns dropped path strings into long-path DirectoryInfo or FileInfo objects; paths that
        /// exist as neither are skipped, and if none remain CreateContentFromDeskTop raises
        /// nothing.
        /// </summary>
        private void CreateExternalContent(string[] externalFiles, UIContentItem uIContentItem)
        {
            if ((externalFiles != null) && (externalFiles.Length > 0))
            {
                var dockWindowFileSystemFiles = new List<FileSystemInfo>();

                foreach (var externalFile in externalFiles)
                {
                    if (Directory.Exists(externalFile))
                    {
                        var fInfo1 = new DirectoryInfo(externalFile);
                        dockWindowFileSystemFiles.Add(fInfo1);
                    }
                    else if (Lanvivio.Common.Utilities.LongPaths.File.Exists(externalFile))
                    {
                        var fInfo = new Lanvivio.Common.Utilities.LongPaths.FileInfo(externalFile);
                        dockWindowFileSystemFiles.Add(fInfo);
                    }
                }

                CreateContentFromDeskTop(dockWindowFileSystemFiles, uIContentItem);
            }
        }

        /// <summary>
        /// Draws cells by column and, for each painted row, records its handle in nodeMap, which is
        /// what makes rename and SelectThisItem work for that item.
        /// </summary>
        private void detailGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var view = sender as GridView;

            if (view == null)
            {
                return;
            }

            var uiContentItem = view.GetRow(e.RowHandle) as UIContentItem;
            if (uiContentItem == null)
            {
                return;
            }

            // Deleted rows are only present when markDeleted is on; the grey rectangle is enlarged
            // past the cell, e.g. a 100x20 cell at y 40 is filled from y 35, 30 high and 105 wide,
            // so no gaps show between cells.
            if (uiContentItem.DisplayStatus == ChangeStatus.Deleted && markDeleted)
            {
                e.Appearance.BackColor = Color.LightGray;
                Rectangle rect = e.Bounds;
                rect.Height += 10;
                rect.Width += 5;
                rect.Y -= 5;
                e.Graphics.FillRectangle(Brushes.LightGray, rect);

            }

            // The type icon is drawn at the cell origin at its own size, and the text starts 28
            // pixels to the right.
            if (string.Compare(e.Column.FieldName, "Title") == 0)
            {
                // draw item type icon
                Rectangle r = e.Bounds;
                Image img = DisplayTypes.GetDisplayTypeImage(uiContentItem.Type);
                e.Graphics.DrawImage(img, e.Bounds.Location);
                r.Width -= 28;
                r.X += 28;
                e.Appearance.DrawString(e.Cache, e.DisplayText, r);
                e.Handled = true;
            }
            else if (string.Compare(e.Column.FieldName, "Declaration") == 0)
            {
                // A missing declaration is displayed as Private; the item itself keeps no value.
                if (!uiContentItem.Declaration.HasValue)
                {
                    e.CellValue = PubsDeclaration.Private;
                }
            }
            else if (string.Compare(e.Column.FieldName, "Type") == 0)
            {
                // The raw type string is turned into a resource key and shown localized.
                e.DisplayText = ILResources.GetString(DisplayTypes.GetLocalizedDisplayTypeKey(uiContentItem.Type));
            }

                // DisplayStatus
            else if (string.Compare(e.Column.FieldName, "DisplayStatus") == 0)
            {
                // A null status returns before the nodeMap update, so such a row is not recorded
                // on this paint.
                if (e.CellValue == null)
                {
                    return;
                }
                var status = (ChangeStatus) e.CellValue;

                // draw status action icon
                Image img = GetActionImage(e);

                // The icon is a square the height of the row, and the text starts height + 4
                // pixels in, e.g. 24 pixels for a 20-pixel row.
                Rectangle r = e.Bounds;
                if (img != null)
                {
                    e.Graphics.DrawImage(img, r.Left, r.Top, r.Height, r.Height);
                }
                r.Width -= r.Height + 4;
                r.X += r.Height + 4;

                e.Appearance.DrawString(e.Cache, ChangeStatusLocalised.GetLocalisedActionString(status), r);
                e.Handled = true;
            }
            else
            {
                // Custom field columns are named with the field id, so the column name looks up
                // the value in the item's CustomFieldsList.
                if (uiContentItem.CustomFieldsList != null &&
                    uiContentItem.CustomFieldsList.Count > 0 &&
                    uiContentItem.CustomFieldsList.ContainsKey(e.Column.Name))
                {
                    e.DisplayText = uiContentItem.CustomFieldsList[e.Column.Name];
                }
            }

            // Updated on every cell paint, so a handle always reflects the row's latest drawn
            // position.
            if (!nodeMap.ContainsKey(uiContentItem))
            {
                nodeMap.Add(uiContentItem, e.RowHandle);
            }
            else
            {
                nodeMap[uiContentItem] = e.RowHandle;
            }

            // The icon column's field IsPrivate falls into the last branch above first; this check
            // then draws the padlock centred, e.g. a 55-pixel cell and 16-pixel image give x = 19.
            // Marking it handled also keeps the raw boolean text from being drawn.
            if (e.Column == declarationIconColumn)
            {
                Image img = null;
                if (uiContentItem.IsPrivate)
                {
                    img = Resources.privatePvP;
                }

                Rectangle r = e.Bounds;

                if (img != null)
                {
                    int x = (r.Width - img.Width)/2;

                    e.Graphics.DrawImage(img, r.Left + x, r.Top, img.Width, img.Height);
                    e.Column.ToolTip = Resources.WDV_Private;
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns null when the data object holds no DropRequest, which sends callers down the
        /// file and in-grid paths.
        /// </summary>
        private DropRequest GetDropRequest(IDataObject data)
        {
            return data.GetData(typeof(DropRequest)) as DropRequest;
        }

        /// <summary>
        /// Sets the drop marker row, the drag effect and the auto-scroll direction for each pointer
        /// move during a drag.
        /// </summary>
        private void detailGrid_DragOver(object sender, DragEventArgs e)
        {
            var dropRequest = GetDropRequest(e.Data);

            var hitInfo = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;

            var grid = sender as GridControl;
            if (grid == null)
            {
                return;
            }

            if (grid.MainView != null)
            {
                var view = grid.MainView as GridView;

                if (view == null)
                {
                    return;
                }

                var info = view.CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));
                
                if (info == null)
                {
                    this.ScrollDirection = ScrollDirection.None;
                    return;
                }

                if (info.HitTest == GridHitTest.EmptyRow)
                {
                    // Over the empty area below the rows the marker goes after the last row, which
                    // Paint draws under the final row.
                    DropTargetRowHandle = view.DataRowCount;
                }
                else
                {
                    DropTargetRowHandle = info.RowHandle;
                }

                Lanvivio.Client.WSBClientV2.Common.UIContentItem target = view.GetRow(DropTargetRowHandle) as Lanvivio.Client.WSBClientV2.Common.UIContentItem;

                if (dropRequest == null)
                {
                    if ((hitInfo != null) && info.InRow && info.RowHandle != hitInfo.RowHandle)
                    {
                        e.Effect = DragDropEffects.Move;
                    }

                    // Copy is offered only over a row or the empty area and only when the
                    // listener, via IsDropAllowed, accepts the data for the target item.
                    if ((info.InRow || info.HitTest == GridHitTest.EmptyRow) && IsDropAllowed(e.Data, target))
                    {
                        e.Effect = DragDropEffects.Copy;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
                else
                {
                    // The listener is asked only while the pointer is over a row; elsewhere the
                    // answer from the previous AllowDrop query decides the effect.
                    if (info.InRow)
                    {
                        var args = new ActionEventArgs();
                        args.DropRequest = dropRequest;
                        args.ContentItem = view.GetRow(DropTargetRowHandle) as UIContentItem;
                        args.Command = Common.Action.AllowDrop;

                        dropAllowed = false;
                        this.ProcessAction(this, args);
                    }

                    e.Effect = dropAllowed ? DragDropEffects.Move : DragDropEffects.None;
                }

                // Auto-scroll direction is recomputed only while the marker is past the first row;
                // on row 0 or -1 the current direction stays.
                if (DropTargetRowHandle > 0)
                {
                    this.ScrollDirection = CalcScrollDirection(getGridViewInfo(), grid.PointToClient(new Point(e.X, e.Y)));
                }
            }
        }

        /// <summary>
        /// Draws the drop marker as a blue line on the top edge of the target row, or on the bottom
        /// edge of the last row when the target is after the end.
        /// </summary>
        private void detailGrid_Paint(object sender, PaintEventArgs e)
        {
            if (DropTargetRowHandle < 0)
            {
                return;
            }

            var grid = (GridControl) sender;

            if (grid == null)
            {
                return;
            }

            var view = (GridView) grid.MainView;

            if (view == null)
            {
                return;
            }

            // With 5 data rows a marker of 5 means below the list, so row 4's bounds are used and
            // the line goes on its bottom edge.
            var emptyRow = DropTargetRowHandle == view.DataRowCount;

            var viewInfo = view.GetViewInfo() as GridViewInfo;
            if (viewInfo == null)
            {
                return;
            }
            // Rows scrolled out of view have no row info, so no line is drawn for them.
            var rowInfo = viewInfo.GetGridRowInfo(emptyRow ? DropTargetRowHandle - 1 : DropTargetRowHandle);

            if (rowInfo == null)
            {
                return;
            }
            Point p1, p2;
            if (emptyRow)
            {
                p1 = new Point(rowInfo.Bounds.Left, rowInfo.Bounds.Bottom - 1);
                p2 = new Point(rowInfo.Bounds.Right, rowInfo.Bounds.Bottom - 1);
            }
            else
            {
                p1 = new Point(rowInfo.Bounds.Left, rowInfo.Bounds.Top - 1);
                p2 = new Point(rowInfo.Bounds.Right, rowInfo.Bounds.Top - 1);

            }

            e.Graphics.DrawLine(Pens.Blue, p1, p2);

            PointF startPoint;
            startPoint = new PointF();
            startPoint.X = float.Parse((this.PointToClient(Cursor.Position).X + this.Cursor.Size.Width/2).ToString(
                System.Globalization.CultureInfo.CurrentCulture), System.Globalization.CultureInfo.CurrentCulture);
            startPoint.Y = float.Parse((this.PointToClient(Cursor.Position).Y + this.Cursor.Size.Height/2).ToString(
                System.Globalization.CultureInfo.CurrentCulture), System.Globalization.CultureInfo.CurrentCulture); 

            var item = view.GetRow(rowInfo.RowHandle) as UIContentItem;
            if (item == null)
            {
                return;
            }

            RectangleF textBounds = new RectangleF(startPoint, new SizeF(startPoint.X + 30, startPoint.Y + 10));

            var hitInfo = view.CalcHitInfo(grid.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y)));

            if (hitInfo == null)
            {
                return;
            }
            var text = Resources.WDV_Reindex;
            if (text == null)
            {
                return;
            }
        }

        /// <summary>
        /// Records every press in mouseDown, and arms a drag only for a left press on a row with no
        /// modifier keys; with Shift or Ctrl held the method returns early and the grid's own
        /// multi-select handles the click.
        /// </summary>
        private void detailGridView_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDown = true;
            downHitInfo = null;

            var view = sender as GridView;

            if (view == null)
            {
                return;
            }

            GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));

            if (hitInfo == null)
            {
                return;
            }

            if (ModifierKeys != Keys.None)
                return;

            if (e.Button == MouseButtons.Left && hitInfo.InRow)
            {
                downHitInfo = hitInfo;
            }

            //If its first line of grid, select it default when mouse down         
            if (hitInfo.RowHandle == 0 && detailGridView.ActiveEditor == null)
            {
                if (!view.IsRowSelected(hitInfo.RowHandle))
                {
                    view.SelectRow(hitInfo.RowHandle);
                }
            }
            else
            {
                if (hitInfo.HitTest == GridHitTest.EmptyRow)
                {
                    // A press on the empty area re-reports the current selection to the listener.
                    RaiseSelectionChanged();
                }
            }

            if (e.Button == MouseButtons.Right && detailGridView.ActiveEditor == null)
            {
                view.Focus();
            }

        }

        /// <summary>
        /// Once a left drag leaves a rectangle the size of the system drag size centred on the
        /// press point, starts a drag carrying the presenter's DropRequest for the selected items.
        /// For a 4x4 drag size and a press at (100,50) the rectangle spans 98..101 and 48..51, so
        /// moving to (103,50) starts the drag.
        /// </summary>
        private void detailGridView_MouseMove(object sender, MouseEventArgs e)
        {
            var view = sender as GridView;

            if (view == null)
            {
                return;
            }

            if (e.Button == MouseButtons.Left && downHitInfo != null)
            {
                SizeF dragsize = SystemInformation.DragSize;

                Rectangle dragRect = new Rectangle(new Point(
                        downHitInfo.HitPoint.X - ((int) dragsize.Width/2),
                        downHitInfo.HitPoint.Y - ((int) dragsize.Height/2)), Size.Truncate(dragsize));

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    IList<UIContentItem> selectedItems = new List<UIContentItem>();
                    foreach (int rowHandle in view.GetSelectedRows())
                    {
                        UIContentItem item = view.GetRow(rowHandle) as UIContentItem;
                        if (item != null)
                            selectedItems.Add(item);
                    }

                    var dropRequest = Presenter.GetDropRequest(selectedItems);

                    // A null request from the presenter means no drag; downHitInfo is kept, so the
                    // next move asks again.
                    if (dropRequest == null)
                    {
                        return;
                    }

                    // DoDragDrop returns only when the drag ends, so downHitInfo is cleared after
                    // the drop has been handled.
                    view.GridControl.DoDragDrop(dropRequest, DragDropEffects.All);

                    downHitInfo = null;
                }
            }
        }

        private void detailGrid_DragLeave(object sender, EventArgs e)
        {
            // Leaving the grid removes the marker; the scroll direction is left as it was.
            DropTargetRowHandle = -1;
        }

        private void detailGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Return marks mouseDown so that Enter opens the item rather than the title editor,
            // since ShowingEditor cancels while the flag is set.
            if (e.KeyCode == Keys.Return)
            {
                mouseDown = true;
            }
            var gridView = sender as GridView;

            if (gridView == null)
            {
                return;
            }

            var contentList = GetSelectedRows(gridView);
            if (contentList.Count <= 0)
            {
                return;
            }

            // Ctrl+C, Ctrl+V and F2 act only on a single selected item; Ctrl+X and Delete pass the
            // whole selection.
            if ((e.KeyData == (Keys.C | Keys.Control)) && ProcessAction != null)
            {
                var act = new ActionEventArgs();
                if (contentList.Count > 1)
                    return;
                act.Data = contentList;
                act.Command = Common.Action.Copy;
                this.ProcessAction(this, act);
            }

            if ((e.KeyData == (Keys.X | Keys.Control)) && ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.Cut;
                this.ProcessAction(this, act);
            }

            if ((e.KeyData == (Keys.V | Keys.Control)) && ProcessAction != null)
            {
                var act = new ActionEventArgs();
                if (contentList.Count > 1)
                    return;
                act.Data = contentList;
                act.Command = Common.Action.Paste;
                this.ProcessAction(this, act);
            }

            if (e.KeyCode == Keys.F2)
            {
                if (ProcessAction != null)
                {
                    var act = new ActionEventArgs();
                    if (contentList.Count > 1)
                        return;
                    act.Data = contentList;
                    act.Command = Common.Action.Rename;
                    this.ProcessAction(this, act);
                }
                return;
            }
            if ((e.KeyCode == Keys.Delete) && ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = GetSelectedRows(gridView);
                act.Command = Common.Action.Delete;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Returns the selected rows that are UIContentItem objects, in the order the view reports
        /// them; the result is always a list, empty when the view is null.
        /// </summary>
        private List<UIContentItem> GetSelectedRows(GridView view)
        {
            var selectedItems = new List<UIContentItem>();

            if (view == null)
            {
                return selectedItems;
            }

            foreach (var rowHandle in view.GetSelectedRows())
            {
                var item = view.GetRow(rowHandle) as UIContentItem;
                if (item != null)
                    selectedItems.Add(item);
            }
            return selectedItems;
        }

        /// <summary>
        /// Returns null for any handle without a UIContentItem row, including -1.
        /// </summary>
        private UIContentItem GetRow(int rowHandle)
        {
            return detailGridView.GetRow(rowHandle) as UIContentItem;
        }

        /// <summary>
        /// Raises Copy with all selected items; nothing happens with an empty selection.
        /// </summary>
        private void copyMenuItem_Click(object sender, EventArgs e)
        {
            var contentList = GetSelectedRows(this.detailGridView);
            if (contentList.Count <= 0)
            {
                return;
            }

            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.Copy;
                this.ProcessAction(this, act);
            }
        }

        private void pasteMenuItem_Click(object sender, EventArgs e)
        {
            var item = GetRow(this.contextRowHandle);

            IList<UIContentItem> contentList = new List<UIContentItem>();
            contentList.Add(item);

            if (contentList.Count <= 0)
            {
                return;
            }

            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                if (contentList.Count > 1)
                    return;
                act.Data = contentList;
                act.Command = Common.Action.Paste;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Same column locking as Rename but without the nodeMap check's extra steps: the title
        /// editor opens with the last extension removed from the text, and m_extension is left as
        /// it was.
        /// </summary>
        private void renameMenuItem_Click(object sender, EventArgs e)
        {
            this.detailGridView.OptionsBehavior.Editable = true;
            foreach (GridColumn column in this.detailGridView.Columns)
            {
                column.OptionsColumn.AllowEdit = false;
            }

            this.detailGridView.Columns["Title"].OptionsColumn.AllowEdit = true;

            var selectedItems = this.GetSelectedRows(detailGridView);
            if ((selectedItems == null) || selectedItems.Count != 1)
            {
                return;
            }
            var item = selectedItems[0];
            if (item == null)
            {
                return;
            }
            if (nodeMap.ContainsKey(item))
            {
                this.detailGridView.ShowEditor();
                if (this.detailGridView.ActiveEditor != null)
                {
                    var filename = this.detailGridView.ActiveEditor.Text;
                    this.detailGridView.ActiveEditor.Text = RemoveFileExtension(filename);
                }
            }
        }

        /// <summary>
        /// Clears the filter, then re-applies the Deleted filter according to markDeleted and
        /// redraws each row. With no rows it returns after the clear, so the filter stays off until
        /// BindContents sets it again.
        /// </summary>
        private void RepaintChangedOption()
        {
            if (detailGridView == null)
            {
                return;
            }
            if (this.detailGridView.ActiveFilter != null)
            {
                this.detailGridView.ActiveFilter.Clear();
            }
            if (detailGridView.RowCount < 1)
            {
                return;
            }

            if (this.detailGridView.ActiveFilter != null)
            {
                this.detailGridView.ActiveFilter.NonColumnFilter = !markDeleted
                                                                       ? "[DisplayStatus] != 'Deleted'"
                                                                       : "";
            }
            // RowCount is read after the new filter is set, so only rows still shown are
            // refreshed.
            for (int i = 0; i < detailGridView.RowCount; i++)
            {
                detailGridView.RefreshRow(i);
            }
        }

        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            var contentList = GetSelectedRows(this.detailGridView);
            if (contentList.Count <= 0)
            {
                return;
            }

            if (ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.Delete;
                ProcessAction(this, act);
            }
        }

        private void unDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var contentList = GetSelectedRows(this.detailGridView);
            if (contentList.Count <= 0)
            {
                return;
            }

            if (ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.UndoDelete;
                ProcessAction(this, act);
            }
        }

        /// <summary>
        /// A right-click on a row reports the selection, stores the row as paste target, focuses it
        /// and opens the popup. On the empty area the selection is cleared and Select is raised
        /// with null Data before the popup opens; on headers or other parts no popup is shown.
        /// </summary>
        private void detailGridView_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            var view = sender as GridView;

            if (view == null)
            {
                return;
            }
           
            GridHitInfo hitInfo = view.CalcHitInfo(e.Point);
            if (hitInfo.InRow)
            {
                RaiseSelectionChanged();
                contextRowHandle = hitInfo.RowHandle;
                view.FocusedRowHandle = hitInfo.RowHandle;
                popupGridMenu.ShowPopup(this.PointToScreen(e.Point));
            }
            else if (hitInfo.HitTest == GridHitTest.EmptyRow)
            {
                if (detailGridView != null)
                {
                    detailGridView.ClearSelection();
                }
                if (ProcessAction != null)
                {
                    var arg = new ActionEventArgs();
                    arg.Data = null;
                    arg.Command = Common.Action.Select;
                    this.ProcessAction(this, arg);
                }
                popupGridMenu.ShowPopup(this.PointToScreen(e.Point));
                return;
            }
        }

        /// <summary>
        /// Any selection change turns the focus highlight back on, reports the new selection, and
        /// switches editing off, which ends a rename mode opened by Rename or ShowBubble.
        /// </summary>
        private void detailGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
           
            detailGridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            RaiseSelectionChanged();
            this.detailGridView.OptionsBehavior.Editable = false;
        }

        /// <summary>
        /// Raises DoubleClick with the selected items, not with the row under the pointer.
        /// </summary>
        private void detailGrid_DoubleClick(object sender, EventArgs e)
        {
            var selectedItems = this.GetSelectedRows(detailGridView);
            if (selectedItems == null || selectedItems.Count <= 0)
            {
                return;
            }

            var eve = new FocusEventArgs(this, selectedItems);
            if (DoubleClick != null)
            {
                DoubleClick(sender, eve);
            }
        }

        /// <summary>
        /// Raises Select with the current selection, which may be an empty list.
        /// </summary>
        private void RaiseSelectionChanged()
        {
            var selectedItems = this.GetSelectedRows(detailGridView);

            if (selectedItems.Count < 0)
            {
                return;
            }

            if (ProcessAction != null)
            {
                var arg = new ActionEventArgs();
                arg.Data = selectedItems;
                arg.Command = Common.Action.Select;
                this.ProcessAction(this, arg);
            }
        }

        /// <summary>
        /// Cancels the editor for the title column after a mouse press or Return, and for any
        /// column when more than one row is selected.
        /// </summary>
        private void detailGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (mouseDown && detailGridView != null && detailGridView.FocusedColumn == titleColumn)
            {
                e.Cancel = true;
            }

            var view = sender as GridView;
            if (view == null)
            {
                return;
            }
            int[] rows = view.GetSelectedRows();
            if ((rows == null) || rows.Length > 1)
            {
                e.Cancel = true;
            }
        }

        private IList<UIContentItem> GetSelectedRows()
        {
            return GetSelectedRows(detailGridView);
        }

        /// <summary>
        /// Raises the final Rename with the validated new name; nothing happens for a null item or
        /// with no listener.
        /// </summary>
        private void DoRename(UIContentItem renameItem, string newName)
        {

            if (ProcessAction != null && renameItem != null)
            {
                var act = new ActionEventArgs();
                act.ContentItem = renameItem;
                act.NewName = newName;
                act.Command = Common.Action.Rename;
                ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Builds a super tip with the error icon, the title and the message and shows it at
        /// editCursorLocation converted to screen coordinates; it closes on click. Clearing
        /// validNewName first is what tells titleEditor_KeyPress to drop the key.
        /// </summary>
        private void ShowSuperTip(string message, string title)
        {
            this.validNewName = false;

            var titleItem = new ToolTipTitleItem();
            titleItem.Text = title;

            var item1 = new ToolTipItem();
            item1.Text = message;

            titleItem.Image = Resources.error;

            var item2 = new ToolTipItem();
            item2.Text = Resources.WTLV_RenameFooter;

            var args = new ToolTipControllerShowEventArgs();
            var superTip = new SuperToolTip();
            superTip.Items.Add(titleItem);
            superTip.Items.Add(item1);
            args.SuperTip = superTip;
            args.ToolTipType = ToolTipType.SuperTip;
            renameToolTipController.ToolTipLocation = ToolTipLocation.BottomLeft;
            renameToolTipController.CloseOnClick = DefaultBoolean.True;

            renameToolTipController.ShowHint(args, this.PointToScreen(editCursorLocation));
        }

        /// <summary>
        /// RenameAllowed starts false, so a name is accepted only if the listener sets it true
        /// during the call; without a listener the answer is false and no rename is committed.
        /// </summary>
        private bool ValidateRename(UIContentItem renameItem, string newName)
        {
            if (this.ProcessAction != null && renameItem != null)
            {
                var act = new ActionEventArgs();
                act.ContentItem = renameItem;
                act.NewName = newName;
                act.RenameAllowed = false;
                act.Command = Common.Action.ValidateRename;
                ProcessAction(this, act);
                return act.RenameAllowed;
            }
            return false;
        }

        private void newPublicationMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Captures the title before any edit so a refused rename can put it back.
        /// </summary>
        private void detailGridView_ShownEditor(object sender, EventArgs e)
        {
            UIContentItem node = detailGridView.GetFocusedRow() as UIContentItem;
            if (node != null)
            {
                this.valueBeforeRename = node.Title;
            }
        }

        /// <summary>
        /// Validates the name that would result from this keystroke before the editor applies it,
        /// and drops the character when the listener rejects it. Backspace and Ctrl combinations
        /// are not checked.
        /// </summary>
        private void titleEditor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (m_controlKey)
            {
                return;
            }

            if (this.detailGridView.ActiveEditor == null)
                return;

            if (e.KeyChar == (char)Keys.Back)
            {
                //We do not need to validate Back key press
                return;
            }

            // Builds the would-be name, e.g. text "repo", caret at 4, key 'r' and extension ".pdf"
            // give "repor.pdf".
            string newName = this.GetNewName(e.KeyChar);
            UIContentItem node = detailGridView.GetFocusedRow() as UIContentItem;

            if (node == null) return;

            // Any earlier error tip is hidden; a new one appears only if this validation calls
            // ShowBubble.
            renameToolTipController.HideHint();
            validNewName = true;
            KeyDownCheck = true;
            ValidateRename(node, newName);
            // KeyDownCheck is true only around this call, so the listener sees it as a keystroke
            // check.
            KeyDownCheck = false; //When we call validate rename, it takes current value of treelist (datasource) and checks whether valid or not..
            if (validNewName == false && e.KeyChar != (char)Keys.Back)
                //We do not need to handle invalid value for Back key.
            {
                e.Handled = true;
                this.detailGridView.ActiveEditor.Text = this.detailGridView.ActiveEditor.Text;
                //restore original value
            }

            // The tip anchor sits directly below the editor for the next error.
            this.editCursorLocation = new Point(this.detailGridView.ActiveEditor.Location.X, this.detailGridView.ActiveEditor.Location.Y + this.detailGridView.ActiveEditor.Height);
        }

        /// <summary>
        /// Computes the editor text as it would be after typing ch: a selection is replaced by the
        /// character, otherwise it is inserted at the caret. For "report" with "port" selected
        /// (start 2, length 4), key 'x' gives "rex" plus m_extension; without a text editor the
        /// result is empty.
        /// </summary>
        private string GetNewName(char ch)
        {
            var te = detailGrid.FocusedView.ActiveEditor as DevExpress.XtraEditors.TextEdit;
            if (te != null)
            {
                var selectedString = te.SelectedText;
                var currentString = this.detailGridView.ActiveEditor.Text;
                int selectionStart = te.SelectionStart;
                int selectedLength = te.SelectionLength;
                string newString;
                if (!String.IsNullOrEmpty(selectedString))
                {
                    newString = currentString.Remove(selectionStart, selectedLength);
                    newString = newString.Insert(selectionStart, Convert.ToString(ch, CultureInfo.CurrentCulture));
                }
                else
                {
                    newString = currentString.Insert(selectionStart,
                                                     Convert.ToString(ch, CultureInfo.CurrentCulture));
                }
                    return newString + m_extension;
            }
            return string.Empty;
        }

        private void detailGrid_EditorKeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Runs after a cell edit is committed: EditorDeactivated is raised first, then the change
        /// is routed by column to rename, declaration or effective date handling.
        /// </summary>
        private void detailGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Command = Common.Action.EditorDeactivated;
                this.ProcessAction(this, act);
            }

            var view = sender as GridView;

            if (view == null)
            {
                return;
            }

            UIContentItem node = view.GetRow(e.RowHandle) as UIContentItem;

            if (node == null)
            {
                return;
            }

            if (e.Column == titleColumn && e.Value != null)
            {
                // The new name is trimmed and the stored extension added, e.g. "  draft " with
                // ".docx" becomes "draft.docx".
                string newName = e.Value.ToString();
                newName = newName.Trim();
                newName += m_extension;
                // A refused name restores the old title and keeps rename mode open; an accepted
                // one is raised as Rename and editing is locked again.
                if (!this.ValidateRename(node, newName))
                {
                    //restore original value
                    node.Title = this.valueBeforeRename;
                    return;
                }

                this.DoRename(node, newName);
                this.detailGridView.OptionsBehavior.Editable = false;
                titleColumn.OptionsColumn.AllowEdit = false;
            }
            else if (e.Column == titleColumn && e.Value == null)
            {
                node.Title = this.valueBeforeRename;
            }
            else if (e.Column == declarationColumn && e.Value != null)
            {
                // The declaration is matched by the enum value's text; values other than Public or
                // Private raise nothing.
                var declaration = e.Value.ToString();
                if (declaration == "Public")
                {
                    this.UpdateDeclaration(node, PubsDeclaration.Public);
                }
                else if (declaration == "Private")
                {
                    this.UpdateDeclaration(node, PubsDeclaration.Private);
                }
            }
            else if (e.Column == effectiveDateColumn && e.Value != null)
            {
                // DateTime.MinValue, and any value that is not a DateTime, is turned into null,
                // which asks the listener to clear the effective date.
                DateTime? effectiveDate = e.Value as DateTime?;
                if (effectiveDate.HasValue && effectiveDate.Value == DateTime.MinValue)
                {
                    effectiveDate = null;
                }

                this.UpdateEffectiveDate(node, effectiveDate);
            }
        }

        /// <summary>
        /// Raises UpdateEffectiveDate for one item; null means no effective date.
        /// </summary>
        private void UpdateEffectiveDate(UIContentItem currentItem, DateTime? newEffectiveDate)
        {
            if (currentItem == null)
            {
                return;
            }

            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.ContentItem = currentItem;
                act.Command = Common.Action.UpdateEffectiveDate;
                act.EffectiveDate = newEffectiveDate;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Raises UpdateDeclaration for one item with the chosen declaration.
        /// </summary>
        private void UpdateDeclaration(UIContentItem currentItem, PubsDeclaration newDeclaration)
        {
            if (currentItem == null)
            {
                return;
            }

            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.ContentItem = currentItem;
                act.Command = Common.Action.UpdateDeclaration;
                act.PubsDeclaration = newDeclaration;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Raises Copy with every selected item; nothing happens with an empty selection.
        /// </summary>
        private void copyContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var contentList = GetSelectedRows(this.detailGridView);
            if (contentList.Count <= 0)
            {
                return;
            }

            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.Copy;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Raises CopyContentPermissions with the selected items; nothing happens with an empty
        /// selection.
        /// </summary>
        private void CopyPermissionsBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var contentList = GetSelectedRows(this.detailGridView);
            if (contentList.Count <= 0)
            {
                return;
            }

            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.CopyContentPermissions;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Raises PasteContentPermissions with the selected items, skipping an empty selection.
        /// </summary>
        private void PastePermissionsBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var contentList = GetSelectedRows(this.detailGridView);
            if (contentList.Count <= 0)
            {
                return;
            }

            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.PasteContentPermissions;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Raises Delete with every selected item; nothing happens with an empty selection.
        /// </summary>
        private void deleteContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var contentList = GetSelectedRows(this.detailGridView);
            if (contentList.Count <= 0)
            {
                return;
            }

            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.Delete;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// With nothing selected NewFolder carries a null ContentItem; otherwise it carries the
        /// last item of the selection list.
        /// </summary>
        private void newFolderContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var selectedItems = GetSelectedRows(this.detailGridView);
            if (selectedItems == null || selectedItems.Count < 1)
            {
                if (this.ProcessAction != null)
                {
                    var act = new ActionEventArgs();
                    act.ContentItem = null;
                    act.Command = Common.Action.NewFolder;
                    this.ProcessAction(this, act);
                }
                return;
            }

            var selectedItem = selectedItems[selectedItems.Count - 1];

            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.ContentItem = selectedItem;
                act.Command = Common.Action.NewFolder;
                this.ProcessAction(this, act);
            }
        }
        /// <summary>
        /// NewPublication carries the selected item only when exactly one row is selected; with
        /// none or several it carries null.
        /// </summary>
        private void newPublicationContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var selectedItems = GetSelectedRows(this.detailGridView);
            if (selectedItems == null || selectedItems.Count != 1)
            {
                ActionEventArgs act = new ActionEventArgs();
                act.ContentItem = null;
                act.Command = Common.Action.NewPublication;
                this.ProcessAction(this, act);
                return;
            }

            var selectedItem = selectedItems[0];

            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.ContentItem = selectedItem;
                act.Command = Common.Action.NewPublication;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// NewPlaceHolder uses the last selected item, or the last row of the view when nothing is
        /// selected.
        /// </summary>
        private void newPlaceHolderContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var selectedItems = this.GetSelectedRows(this.detailGridView);

            if (selectedItems == null || selectedItems.Count < 0)
            {
                return;
            }

            UIContentItem selectedItem;
            if (selectedItems.Count == 0)
            {
                selectedItem = detailGridView.GetRow(detailGridView.RowCount - 1) as UIContentItem;
            }
            else
            {
                selectedItem = selectedItems[selectedItems.Count - 1];
            }

            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.ContentItem = selectedItem;
                act.Command = Common.Action.NewPlaceHolder;
                this.ProcessAction(this, act);
            }
        }

        private void renameContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Rename();
        }

        /// <summary>
        /// A file list on the clipboard is created as external content at the row where the popup
        /// opened; otherwise Paste is raised for a selection of at most one item. An empty file
        /// list creates nothing.
        /// </summary>
        private void pasteContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UIContentItem item = GetRow(contextRowHandle);

            if (ILClipBoard.ContainsFileDropList())
            {
                StringCollection containedFiles = ILClipBoard.GetFileDropList();

                if (containedFiles == null)
                {
                    return;
                }

                // The clipboard's StringCollection is copied to an array because
                // CreateExternalContent takes string paths.
                var containedFileArray = new string[containedFiles.Count];

                if (containedFiles.Count > 0)
                {
                    containedFiles.CopyTo(containedFileArray, 0);

                    this.CreateExternalContent(containedFileArray, item);
                }
            }
            else
            {
                var selectedItems = this.GetSelectedRows();

                if (selectedItems == null)
                {
                    return;
                }

                if (this.ProcessAction != null)
                {
                    var act = new ActionEventArgs();
                    if (selectedItems.Count > 1)
                        return;
                    act.Data = selectedItems;
                    act.Command = Common.Action.Paste;
                    this.ProcessAction(this, act);
                }
            }
        }

        private void undeleteContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var contentList = GetSelectedRows(this.detailGridView);
            if (contentList.Count <= 0)
            {
                return;
            }

            if (ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.UndoDelete;
                ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Replace document shares the EditPubSettings flow and differs only in the command raised.
        /// </summary>
        private void replaceDocumentContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.EditPubSettings(true);
        }

        /// <summary>
        /// Opens the declaration and effective date columns for editing and raises
        /// EditPublicationSettings.
        /// </summary>
        private void editPubSettingsContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.EditPubSettings(false);
        }

        /// <summary>
        /// Raises UnIndex with the selected items; nothing happens with an empty selection.
        /// </summary>
        private void unIndexFolderNContentsContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var contentList = GetSelectedRows(this.detailGridView);
            if (contentList.Count < 1)
            {
                return;
            }

            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.UnIndex;
                this.ProcessAction(this, act);
            }
        }

        private void declarationEditor_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void declarationEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the date popup closes, the calendar is taken from the popup's first control; its
        /// date becomes the editor value, and for a single selected item UpdateEffectiveDate is
        /// raised directly, with null when the calendar date was cleared.
        /// </summary>
        private void effectiveDateEditor_CloseUp(object sender, CloseUpEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            var dateEdit = sender as DevExpress.XtraEditors.DateEdit;
            if (dateEdit == null)
            {
                return;
            }

            var dateEditCalendar = ((DevExpress.Utils.Win.IPopupControl)dateEdit).PopupWindow.Controls[0] as DevExpress.XtraEditors.Controls.DateEditCalendar;

            if (dateEditCalendar != null)
            {
                e.Value = dateEditCalendar.DateTime;
            }

            var selectedItems = this.GetSelectedRows(this.detailGridView);
            if (selectedItems == null || selectedItems.Count != 1)
            {
                return;
            }
            var selectedItem = selectedItems[0];

            if (selectedItem == null)
            {
                return;
            }

            if (dateEditCalendar != null)
            {
                this.UpdateEffectiveDate(
                    selectedItem,
                    dateEditCalendar.IsDateCleared
                        ? (DateTime?)null
                        : dateEditCalendar.DateTime);
            }
        }

        /// <summary>
        /// Raises CreateFromDeskTop for a non-empty list, with target as the item the content is
        /// dropped on (null when there is none).
        /// </summary>
        private void CreateContentFromDeskTop(ICollection<FileSystemInfo> fileList, UIContentItem target)
        {
            if (ProcessAction != null && (fileList != null) && (fileList.Count > 0))
            {
                var act = new ActionEventArgs();
                act.FileSystemContent = fileList;
                act.ContentItem = target;
                act.Command = Common.Action.CreateFromDeskTop;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Asks the listener whether the dragged data may go onto targetItem; without a listener
        /// the last stored dropAllowed value is returned.
        /// </summary>
        private bool IsDropAllowed(IDataObject iDataObject, UIContentItem targetItem)
        {
            if (ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.ContentItem = targetItem;
                act.Command = Common.Action.AllowDrop;
                act.DragContent = iDataObject;

                dropAllowed = false;
                this.ProcessAction(this, act);
            }
            return dropAllowed;
        }

        /// <summary>
        /// With the whole editor text selected, Left or Right only removes the selection and the
        /// key is consumed, so the caret does not move on that press. The Ctrl state is stored for
        /// titleEditor_KeyPress.
        /// </summary>
        private void detailGrid_EditorKeyDown(object sender, KeyEventArgs e)
        {
            var detailsView = this.detailGrid.FocusedView;
            
            if ((e.KeyCode == Keys.Left || e.KeyCode == Keys.Right) )
            {
                if (detailsView.ActiveEditor != null)
                {
                    var te = detailsView.ActiveEditor as DevExpress.XtraEditors.TextEdit;
                    if (te != null && (te.Text != null) && te.SelectionLength == te.Text.Length)
                    {
                        detailsView.ActiveEditor.DeselectAll();
                        e.Handled = true;
                    }
                }
            }
            m_controlKey = e.Control; 
        }

        /// <summary>
        /// Maps a change status to a fixed slot in imageCollection_Actions; statuses not listed,
        /// and slot 0, are not used, and a null image means only text is drawn.
        /// </summary>
        private Image GetActionImage(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            Image img = null;
            var status = (Lanvivio.Common.ChangeStatus)e.CellValue;
            switch (status)
            {
                case Lanvivio.Common.ChangeStatus.Indexed:
                    img = this.imageCollection_Actions.Images[4];
                    break;
                case Lanvivio.Common.ChangeStatus.Updated:
                    img = this.imageCollection_Actions.Images[5];
                    break;
                case Lanvivio.Common.ChangeStatus.Moved:
                    img = this.imageCollection_Actions.Images[2];
                    break;
                case Lanvivio.Common.ChangeStatus.Created:
                    img = this.imageCollection_Actions.Images[1];
                    break;
                case Lanvivio.Common.ChangeStatus.Deleted:
                    img = this.imageCollection_Actions.Images[3];
                    break;
                case Lanvivio.Common.ChangeStatus.RemarkModified:
                    img = this.imageCollection_Actions.Images[6];
                    break;
                case Lanvivio.Common.ChangeStatus.Renamed:
                    img = this.imageCollection_Actions.Images[7];
                    break;
                case Lanvivio.Common.ChangeStatus.Replaced:
                    img = this.imageCollection_Actions.Images[8];
                    break;
                case Lanvivio.Common.ChangeStatus.IndexRemoved:
                    img = this.imageCollection_Actions.Images[9];
                    break;
            }
            return img;
        }

        /// <summary>
        /// The Index column sorts by position in the bound list, e.g. list rows 3 and 7 compare as
        /// -1, so sorting this column follows list order; equal positions fall back to comparing
        /// the values as text.
        /// </summary>
        private void detailGridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column.FieldName == "Index")
            {
                e.Handled = true;
                if (e.ListSourceRowIndex1 > e.ListSourceRowIndex2)
                {
                    e.Result = 1;
                }
                else if (e.ListSourceRowIndex1 == e.ListSourceRowIndex2)
                {
                    e.Result = Comparer.Default.Compare(e.Value1.ToString(), e.Value2.ToString());
                }
                else
                {
                    e.Result = -1;
                }
            }
        }

        private void indexFolderNContentsContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var contentList = GetSelectedRows(this.detailGridView);
            if (contentList.Count < 1)
            {
                return;
            }

            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.Index;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Return on the grid acts like a double-click and raises DoubleClick with the selected
        /// items.
        /// </summary>
        private void detailGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                IList<UIContentItem> selectedItems = this.GetSelectedRows(detailGridView);
                if (selectedItems == null || selectedItems.Count <= 0)
                {
                    return;
                }

                var evn = new FocusEventArgs(this, selectedItems);
                if (DoubleClick != null)
                {
                    DoubleClick(sender, evn);
                }
            }
        }

        /// <summary>
        /// Returns the text before the last dot, e.g. "a.b.c" gives "a.b" and ".hidden" gives "";
        /// text with no dot is returned unchanged.
        /// </summary>
        private string RemoveFileExtension(string fileName)
        {
            int last = fileName.LastIndexOf('.');
            if (last >= 0)
            {
                return fileName.Substring(0, last);
            }
            return fileName;
        }

        /// <summary>
        /// A column dragged to a negative drop index is refused, so columns cannot be removed from
        /// the view by dragging them off the header.
        /// </summary>
        private void detailGridView_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            if (e.DragObject is GridColumn)
            {
                if (e.DropInfo.Index < 0) e.DropInfo.Valid = false;
            }
        }


        #region Mouse Over scroll routines

        /// <summary>
        /// Returns the current layout info of the main grid view, which the scroll routines measure
        /// against.
        /// </summary>
        private GridViewInfo getGridViewInfo()
        {
            return detailGridView.GetViewInfo() as GridViewInfo;
        }

        /// <summary>
        /// Within 10 pixels of the rows area top gives Up and within 10 of its bottom gives Down,
        /// e.g. rows area 20..300 with pointer y 25 gives Up and y 295 gives Down; Down wins where
        /// both hold.
        /// </summary>
        private static ScrollDirection CalcScrollDirection(GridViewInfo viewInfo, Point ptMouse)
        {
            ScrollDirection direction = ScrollDirection.None;

            // scroll up
            if (ptMouse.Y <= viewInfo.ViewRects.Rows.Top + 10)
                direction = ScrollDirection.Up;

            if (ptMouse.Y >= viewInfo.ViewRects.Rows.Bottom - 10)
                direction = ScrollDirection.Down;

            return direction;
        }

        /// <summary>
        /// One row per step: -1 up, 1 down, 0 for None.
        /// </summary>
        private int CalcScrollDelta(ScrollDirection direction)
        {
            if (direction == ScrollDirection.None)
                return 0;

            return ScrollDirection == ScrollDirection.Up ? -1 : 1;
        }

        /// <summary>
        /// On each tick the direction is recomputed from the current pointer; if it becomes None
        /// the setter stops the timer. The view then moves one row and the interval is set to
        /// ScrollDelay, even when a direction change has just restarted the timer at
        /// ScrollStartDelay.
        /// </summary>
        private void OnTimer(object sender, EventArgs e)
        {
            var view = detailGridView;
            ScrollDirection = CalcScrollDirection(getGridViewInfo(), view.GridControl.PointToClient(Cursor.Position));
            detailGridView.TopRowIndex += CalcScrollDelta(ScrollDirection);
            scrollTimer.Interval = ScrollDelay;
        }

        #endregion

        /// <summary>
        /// Tells the listener the in-place editor has closed, whether or not the value changed.
        /// </summary>
        private void detailGridView_HiddenEditor(object sender, EventArgs e)
        {
            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Command = Common.Action.EditorDeactivated;
                this.ProcessAction(this, act);
            }
        }

        private void detailGrid_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void detailGrid_MouseDown(object sender, MouseEventArgs e)
        {
        }


        /// <summary>
        /// Entering the control reports the current selection so the listener's actions match this
        /// view.
        /// </summary>
        private void WorkspaceDetailsView_Enter(object sender, EventArgs e)
        {
            this.RaiseSelectionChanged();
        }

        private void WorkspaceDetailsView_Leave(object sender, EventArgs e)
        {
        }

        private void detailGridView_LostFocus(object sender, EventArgs e)
        {           
            // Hides a rename error tip when the grid view loses focus.
            renameToolTipController.HideHint();
        }

        private void effectiveDateEditor_BeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            if (e != null && e.Menu != null && e.Menu.Items != null)
            {
                // Removes every entry of the date editor's context menu, so it opens empty.
                e.Menu.Items.Clear();
            }
        }

        /// <summary>
        /// Raises Download with the current selection, even when it is empty.
        /// </summary>
        private void downloadContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var contentList = GetSelectedRows(this.detailGridView);
            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.Download;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Wired to the exchange print item; raises PrintExchange with the current selection, even
        /// when it is empty.
        /// </summary>
        private void PrintContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var contentList = GetSelectedRows(this.detailGridView);
            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.PrintExchange;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Raises PrintDocument with the current selection, even when it is empty.
        /// </summary>
        private void PrintDocumentContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var contentList = GetSelectedRows(this.detailGridView);
            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.PrintDocument;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Raises PrintDocuments with the current selection, even when it is empty.
        /// </summary>
        private void PrintDocumentsContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var contentList = GetSelectedRows(this.detailGridView);
            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.PrintDocuments;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Raises PrintFolder with the current selection, even when it is empty.
        /// </summary>
        private void PrintFolderContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var contentList = GetSelectedRows(this.detailGridView);
            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.PrintFolder;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Raises PrintFolders with the current selection, even when it is empty.
        /// </summary>
        private void PrintFoldersContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var contentList = GetSelectedRows(this.detailGridView);
            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.PrintFolders;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Raises PrintItems with the current selection, even when it is empty.
        /// </summary>
        private void PrintItemsContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var contentList = GetSelectedRows(this.detailGridView);
            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.PrintItems;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Raises PrintDocumentsInThisView with the current selection, even when it is empty.
        /// </summary>
        private void PrintDocumentInThisViewContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var contentList = GetSelectedRows(this.detailGridView);
            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Data = contentList;
                act.Command = Common.Action.PrintDocumentsInThisView;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Saves dragged virtual files to the temp folder and creates content from them. With the
        /// "RenPrivateFileAttachments" format, OutlookDataObject supplies parallel name and stream
        /// arrays and each stream becomes its own CreateFromDeskTop call; otherwise one name is
        /// read from the descriptor bytes and one "FileContents" stream is written out.
        /// </summary>
        private void CreateContentFromSMTP(IDataObject dragData, UIContentItem targetItem)
        {
            if (dragData == null || (!(FormatPresentInIDataObject("FileGroupDescriptor", dragData) || dragData.GetDataPresent("FileGroupDescriptor"))))
            {
                return;
            }
            try
            {
                
                if (dragData.GetDataPresent("RenPrivateFileAttachments") )
                {
                    var odo = new OutlookDataObject(dragData);

                    var filenames = (string[])odo.GetData("FileGroupDescriptor");
                    var filestreams = (MemoryStream[])odo.GetData("FileContents");

                    if (filestreams == null)
                    {
                        return;
                    }
                    var filenum = 0;
                    foreach (var elm in filestreams)
                    {
                        //use the fileindex to get the name and write the file contents                 
                        var name = GetAttachmentFileName((filenames != null) && (filenum < filenames.Length) ? filenames[filenum] : string.Empty);

                        string tempFileName;
                        if (string.IsNullOrEmpty(name))
                        {
                            tempFileName = Lanvivio.Common.Utilities.LongPaths.Path.GetTempFileName();
                        }
                        else
                        {
                            tempFileName = Lanvivio.Common.Utilities.LongPaths.Path.GetTempPath() + name;
                        }

                        FileStream fs = Lanvivio.Common.Utilities.LongPaths.File.Create(tempFileName);
                        elm.WriteTo(fs);
                        fs.Close();

                        var fInfo = new Lanvivio.Common.Utilities.LongPaths.FileInfo(tempFileName);
                        if (fInfo.Exists)
                        {
                            List<FileSystemInfo> fileInfoList = new List<FileSystemInfo>();
                            fileInfoList.Add(fInfo);
                            CreateContentFromDeskTop(fileInfoList, targetItem);
                        }
                        // Counter advances once per stream, keeping it in step with the filenames
                        // array.
                        filenum++;
                    }
                }
                else
                {
                    var fsMemContentFileDesc = dragData.GetData("FileGroupDescriptor") as Stream;
                    string fName = Lanvivio.Common.Utilities.LongPaths.Path.GetTempFileName();

                    if (fsMemContentFileDesc != null)
                    {
                        // Only the first 512 descriptor bytes are read, and the name is collected
                        // from byte 76 up to the first zero byte.
                        byte[] fileGroupDescriptor = new byte[512];
                        fsMemContentFileDesc.Read(fileGroupDescriptor, 0, 512);

                        var fileName = new StringBuilder("");
                        // Each byte becomes one character through Convert.ToChar.
                        for (int i = 76; fileGroupDescriptor[i] != 0; i++)
                            fileName.Append(Convert.ToChar(fileGroupDescriptor[i]));
                        fsMemContentFileDesc.Close();

                        // When the collected name is an existing path, that file is used in place
                        // and nothing is written to the temp folder.
                        if (fileName != null && Lanvivio.Common.Utilities.LongPaths.File.Exists(fileName.ToString()))
                        {
                            List<FileSystemInfo> fileInfoList = new List<FileSystemInfo>();
                            FileInfo fInfo = new FileInfo(fileName.ToString());
                            fileInfoList.Add(fInfo);
                            CreateContentFromDeskTop(fileInfoList, targetItem);
                            return;
                        }

                        var attachmentName = GetAttachmentFileName(fileName.ToString());
                        if (!string.IsNullOrEmpty(attachmentName))
                        {
                            fName = Lanvivio.Common.Utilities.LongPaths.Path.GetTempPath() + attachmentName;
                        }
                    }

                    // The attachment bytes come from the "FileContents" format, with conversion
                    // allowed; a missing stream ends the drop with nothing created.
                    var memMailAttFile = dragData.GetData("FileContents", true) as MemoryStream;

                    if (memMailAttFile == null)
                    {
                        return;
                    }
                    var rawMailAttFile = new Byte[memMailAttFile.Length];
                    // The stream is rewound and read in one call, so the whole attachment is in
                    // memory before it is written.
                    memMailAttFile.Position = 0;
                    memMailAttFile.Read(rawMailAttFile, 0, (int)memMailAttFile.Length);

                    FileStream fStream = Lanvivio.Common.Utilities.LongPaths.File.Create(fName);
                    fStream.Write(rawMailAttFile, 0, rawMailAttFile.Length);
                    fStream.Close();

                    var fInfo2 = new FileInfo(fName);
                    if (fInfo2.Exists)
                    {
                        List<FileSystemInfo> fileInfoList = new List<FileSystemInfo>();
                        fileInfoList.Add(fInfo2);
                        CreateContentFromDeskTop(fileInfoList, targetItem);
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Keeps only the part after the last backslash, slash or colon, so the name added to the
        /// temp path cannot add folders, e.g. "C:\x\a.txt" gives "a.txt"; "." and ".." give an
        /// empty string, which makes callers use a temp file name.
        /// </summary>
        private static string GetAttachmentFileName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }
            int last = name.LastIndexOfAny(new[] { '\\', '/', ':' });
            string result = last >= 0 ? name.Substring(last + 1) : name;
            return (result == "." || result == "..") ? string.Empty : result;
        }

        /// <summary>
        /// Raises SetPermissions with no items or target attached.
        /// </summary>
        private void permissionsContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Command = Common.Action.SetPermissions;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// Checks for an exact, case-sensitive format name in GetFormats(), used together with
        /// GetDataPresent for the FileGroupDescriptor test.
        /// </summary>
        private bool FormatPresentInIDataObject(string formatToLookup, IDataObject dataObject)
        {
            if (dataObject == null || String.IsNullOrEmpty(formatToLookup))
                return false;
            string[] formats = dataObject.GetFormats();
            if (formats != null && formats.Length > 0)
            {
                foreach (string format in formats)
                {
                    if (format == formatToLookup)
                        return true;
                }
            }
            return false;
        }

        #region MD New Custom Fields Changes

        /// <summary>
        /// Removes columns added by the previous call, then appends one column per field, named
        /// with its FieldId so CustomDrawCell and width tracking can find it. With 9 existing
        /// columns the first new one gets index and VisibleIndex 9; a positive colWidth overrides
        /// the field's DisplayWidth. A null or empty list leaves customFieldsList holding the old
        /// definitions.
        /// </summary>
        public void CreateColumnsForCustomFields(ICollection<UICustomFieldItem> columnsList, int colWidth)
        {
            if (customFieldsList != null && customFieldsList.Count > 0)
                this.RemoveExistingColumnsCustomFields(customFieldsList);
            if (columnsList == null || columnsList.Count < 1)
                return;
            this.customFieldsList = columnsList;
            foreach (var column in columnsList)
            {
                GridImageColumn newColumn = new GridImageColumn();
                newColumn.Name = column.FieldId;
                newColumn.Caption = column.FieldName;
                newColumn.Width = column.DisplayWidth;

                int currentColumnCount = this.detailGridView.Columns.Count;
                this.detailGridView.Columns.Insert(currentColumnCount, newColumn);

                if (colWidth > 0)
                    newColumn.Width = colWidth;

                newColumn.Visible = true;
                newColumn.VisibleIndex = currentColumnCount;
            }
        }

        /// <summary>
        /// Removes the columns whose names match the given fields' ids; fields with no column are
        /// skipped.
        /// </summary>
        public void RemoveExistingColumnsCustomFields(ICollection<UICustomFieldItem> columnsList)
        {
            if (columnsList == null || columnsList.Count < 1)
                return;
            foreach (var field in columnsList)
            {
                if (field != null)
                {
                    GridColumn gc = this.detailGridView.Columns.ColumnByName(field.FieldId);
                    if (gc != null)
                    {
                        this.detailGridView.Columns.Remove(gc);
                    }
                }
            }
        }

        private void EditCustomFieldsContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.EditCustomFieldValues();
        }

        /// <summary>
        /// Raises EditCustomFieldValues with the selected items; nothing happens when the selection
        /// is empty.
        /// </summary>
        private void EditCustomFieldValues()
        {
            var selectedItems = this.GetSelectedRows(this.detailGridView);

            if (selectedItems == null)
            {
                return;
            }

            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();

                if (selectedItems.Count < 1)
                {
                    return;
                }
                act.Data = selectedItems;
                act.Command = Common.Action.EditCustomFieldValues;
                this.ProcessAction(this, act);
            }
        }

        /// <summary>
        /// A width change on a custom field column is stored in that field's DisplayWidth, which
        /// CreateColumnsForCustomFields uses for new columns unless colWidth is positive.
        /// </summary>
        private void detailGridView_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            if (e.Column == null)
                return;
            UICustomFieldItem field = GetCustomFieldByColumnName(e.Column.Name);
            if (field == null)
                return;
            field.DisplayWidth = e.Column.Width;
        }

        /// <summary>
        /// Linear search of the stored definitions by FieldId; null when none matches or no custom
        /// columns exist.
        /// </summary>
        private UICustomFieldItem GetCustomFieldByColumnName(string columnName)
        {
            if (this.customFieldsList == null || this.customFieldsList.Count<1)
                return null;

            foreach (UICustomFieldItem field in customFieldsList)
            {
                if (field != null && field.FieldId == columnName)
                {
                    return field;
                }
            }
            return null;
        }
        #endregion
        
        #region Dynamic Folder Changes

        /// <summary>
        /// Raises AllowAdd with no items or target attached.
        /// </summary>
        private void SetAllowAddContextItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.ProcessAction != null)
            {
                var act = new ActionEventArgs();
                act.Command = Common.Action.AllowAdd;
                this.ProcessAction(this, act);
            }
        }

        #endregion

        /// <summary>
        /// Supplies tooltips only for the private icon column, with text only for private items.
        /// The key combines row handle and column so moving to another cell counts as a new tip
        /// object.
        /// </summary>
        private void GridViewToolTipController_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.Info == null && e.SelectedControl == detailGrid)
            {
                GridView view = this.detailGrid.FocusedView as GridView;
                
                GridHitInfo info = view.CalcHitInfo(e.ControlMousePosition);
                object row = view.GetRow(info.RowHandle);
                if (row != null && row is UIContentItem)
                {
                    if (info.InRowCell && info.Column != null && info.Column == declarationIconColumn)
                    {
                        var txt = (row as UIContentItem).IsPrivate ? Resources.WDV_Private : string.Empty;
                        string key = info.RowHandle.ToString() + " - " + info.Column.ToString();
                        e.Info = new DevExpress.Utils.ToolTipControlInfo(key, txt);
                    }
                }
            }
        }

        /// <summary>
        /// Shows an error box with the given title; a null or empty message shows nothing.
        /// </summary>
        public void ShowErrorMessage(string title, string errorMessage)
        {
            if (string.IsNullOrEmpty(errorMessage) == false)
            {
                ILMessageBox.Show(
                    errorMessage,
                    Lanvivio.Client.WSBClientV2.Properties.Resources.DALVIRIA,
                    title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    new string[]{ILResources.MB_BtnOk});
            }
        }

        /// <summary>
        /// True only when the user answers Yes.
        /// </summary>
        public bool ShowConfirmationMessage(string message)
        {
            var returnValue = ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return returnValue == DialogResult.Yes;
        }
        #endregion
    }
}
