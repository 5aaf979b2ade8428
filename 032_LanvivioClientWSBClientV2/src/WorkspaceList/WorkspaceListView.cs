/*
 * Shows a user's workspace items in a read-only grid, keeps only the items that pass the current
 * filter, and passes user gestures on as events. Setting Workspaces or UserItemsFilter rebuilds a
 * new list from the stored collection and binds it to the grid view. DisabledWorkspaces and the
 * row styling both read that bound list, so their row positions follow the filtered order, not the
 * original collection. Each context menu item is registered under both a CommandTypes key and an
 * AvailableActions key, so EnableMenuItem and ShowContextMenuItem reach the same menu item. The
 * presenter is created last, after the grid and menu exist.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Menu;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.WorkspaceList
{
    /// <summary>
    /// The list of the user's exchanges, working sets and templates shown when no exchange is
    /// open. A click selects an item, a double click opens it, and the context menu offers the
    /// commands the presenter enables for the selection.
    /// </summary>
    public class WorkspaceListView : XtraUserControl, IWorkspaceListView
    {
        private readonly GridControl workspaceGrid;
        private readonly GridView workspaceGridView;
        private readonly GridColumn nameColumn;
        private readonly GridColumn hostColumn;
        private readonly GridColumn lastAccessColumn;
        private readonly GridColumn cusipColumn;
        private readonly ContextMenuStrip workspaceContextMenu;
        /// <summary>
        /// This dictionary and actionItems hold the same ToolStripMenuItem objects under different
        /// keys. EnableMenuItem looks items up here by command, and ShowContextMenuItem looks them
        /// up in actionItems by action.
        /// </summary>
        private readonly Dictionary<CommandTypes, ToolStripMenuItem> commandItems = new Dictionary<CommandTypes, ToolStripMenuItem>();
        private readonly Dictionary<AvailableActions, ToolStripMenuItem> actionItems = new Dictionary<AvailableActions, ToolStripMenuItem>();
        private readonly WorkspaceListViewPresenter presenter;
        private ICollection<UIWorkspaceItem> workspaces;
        /// <summary>
        /// AllItems matches no case in PassesFilter, so it falls to the default branch and lets
        /// every non-null item through.
        /// </summary>
        private FilterTypes userItemsFilter = FilterTypes.AllItems;

        /// <summary>
        /// Hides the inherited Control.DoubleClick. It is raised on every grid double click, before
        /// any check of the focused row, so it fires even on an empty or disabled row.
        /// </summary>
        public new event EventHandler<EventArgs> DoubleClick;
        public event EventHandler<SelectedWorkspaceEventArg> OnDoubleClick;
        public event EventHandler<SelectedWorkspaceEventArg> OnMouseClick;
        public event EventHandler<CommandItemClickEventArgs> CommandItemClick;

        public WorkspaceListView()
        {
            this.workspaceGrid = new GridControl();
            this.workspaceGridView = new GridView();
            this.nameColumn = new GridColumn();
            this.hostColumn = new GridColumn();
            this.lastAccessColumn = new GridColumn();
            this.cusipColumn = new GridColumn();
            this.workspaceContextMenu = new ContextMenuStrip();

            this.nameColumn.FieldName = "Name";
            this.nameColumn.Caption = "Name";
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            this.hostColumn.FieldName = "Host";
            this.hostColumn.Caption = "Host";
            this.hostColumn.Visible = true;
            this.hostColumn.VisibleIndex = 1;
            this.lastAccessColumn.FieldName = "LastAccess";
            this.lastAccessColumn.Caption = "Last Access";
            this.lastAccessColumn.Visible = true;
            this.lastAccessColumn.VisibleIndex = 2;
            this.cusipColumn.FieldName = "CUSIP";
            this.cusipColumn.Caption = "CUSIP";
            // Hidden until ShowCusipColumn is set to true.
            this.cusipColumn.Visible = false;
            this.workspaceGridView.Columns.AddRange(new GridColumn[] { this.nameColumn, this.hostColumn, this.lastAccessColumn, this.cusipColumn });
            this.workspaceGridView.OptionsBehavior.Editable = false;
            // Disabled items are only greyed here. Selecting them is still allowed, and
            // WorkspaceGrid_DoubleClick is what refuses to open them.
            this.workspaceGridView.RowStyle += new RowStyleEventHandler(this.WorkspaceGridView_RowStyle);

            this.workspaceGrid.MainView = this.workspaceGridView;
            this.workspaceGrid.Dock = DockStyle.Fill;
            this.workspaceGrid.ContextMenuStrip = this.workspaceContextMenu;
            this.workspaceGrid.MouseUp += new MouseEventHandler(this.WorkspaceGrid_MouseUp);
            this.workspaceGrid.DoubleClick += new EventHandler(this.WorkspaceGrid_DoubleClick);

            // Menu items appear in the order of these calls. Each one starts disabled until
            // EnableMenuItem turns it on.
            AddCommandItem(CommandTypes.NewExchangeFromExisting, AvailableActions.CopyWorkspace);
            AddCommandItem(CommandTypes.Download, AvailableActions.DownloadDocuments);
            AddCommandItem(CommandTypes.Print, AvailableActions.PrintDocument);
            AddCommandItem(CommandTypes.ViewUpdateExchangeSettings, AvailableActions.ViewUpdateWorkspaceSettings);

            this.Controls.Add(this.workspaceGrid);
            this.presenter = new WorkspaceListViewPresenter(this);
        }

        public WorkspaceListViewPresenter workspaceListViewPresenter
        {
            get { return this.presenter; }
        }

        /// <summary>
        /// The items of the list. Only those that pass the user item filter are shown.
        /// </summary>
        public ICollection<UIWorkspaceItem> Workspaces
        {
            get { return this.workspaces; }
            set
            {
                this.workspaces = value;
                // Every assignment refilters and rebinds the grid, even if the same collection is
                // assigned again.
                ShowWorkspaces();
            }
        }

        /// <summary>
        /// Row positions of the shown items that cannot be worked on.
        /// </summary>
        public ICollection<int> DisabledWorkspaces
        {
            get
            {
                List<int> disabled = new List<int>();
                // ShowWorkspaces always binds a List<UIWorkspaceItem>, so this is null only before
                // the first rebind. In that case the result is empty. Example: if the shown rows
                // are A (enabled), B (disabled) and C (disabled), the result is {1, 2}.
                List<UIWorkspaceItem> shown = this.workspaceGridView.DataSource as List<UIWorkspaceItem>;
                if (shown != null)
                {
                    for (int i = 0; i < shown.Count; i++)
                    {
                        if (shown[i].DisableForWork)
                        {
                            disabled.Add(i);
                        }
                    }
                }
                return disabled;
            }
        }

        public FilterTypes UserItemsFilter
        {
            set
            {
                this.userItemsFilter = value;
                // Refilters the collection already stored, so changing the filter needs no new
                // data.
                ShowWorkspaces();
            }
        }

        public bool ShowCusipColumn
        {
            set
            {
                this.cusipColumn.Visible = value;
                if (value)
                {
                    // Hiding leaves VisibleIndex unchanged. Showing puts the column fourth, after
                    // Name, Host and Last Access.
                    this.cusipColumn.VisibleIndex = 3;
                }
            }
        }

        public void ShowException(Exception ex)
        {
            ILMessageBox.Show(this, ex.Message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ClearGridSelection()
        {
            this.workspaceGridView.ClearSelection();
        }

        public void EnableMenuItem(CommandTypes menuID, bool value)
        {
            ToolStripMenuItem item;
            // Only the four commands added in the constructor are registered. Any other command is
            // ignored without error.
            if (this.commandItems.TryGetValue(menuID, out item))
            {
                item.Enabled = value;
            }
        }

        public void ShowContextMenuItem(AvailableActions action, bool value)
        {
            ToolStripMenuItem item;
            if (this.actionItems.TryGetValue(action, out item))
            {
                item.Visible = value;
            }
        }

        private void AddCommandItem(CommandTypes command, AvailableActions action)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(ILResources.GetEnumString(command));
            item.Enabled = false;
            // The anonymous delegate captures this call's command, so each menu item reports its
            // own command in CommandItemClick.
            item.Click += delegate(object sender, EventArgs e)
            {
                if (CommandItemClick != null)
                {
                    CommandItemClick(this, new CommandItemClickEventArgs(command));
                }
            };
            this.workspaceContextMenu.Items.Add(item);
            // Indexer assignment means a repeated command or action key points to the newest item.
            // The earlier item stays in the menu.
            this.commandItems[command] = item;
            this.actionItems[action] = item;
        }

        private void ShowWorkspaces()
        {
            // A new list is built on every call, so the grid always receives a fresh data source
            // rather than a changed one.
            List<UIWorkspaceItem> shown = new List<UIWorkspaceItem>();
            if (this.workspaces != null)
            {
                foreach (UIWorkspaceItem item in this.workspaces)
                {
                    // Null entries are dropped. They never reach the grid, the row style or
                    // DisabledWorkspaces.
                    if (item != null && PassesFilter(item))
                    {
                        shown.Add(item);
                    }
                }
            }
            this.workspaceGridView.DataSource = shown;
        }

        private bool PassesFilter(UIWorkspaceItem item)
        {
            switch (this.userItemsFilter)
            {
                case FilterTypes.Workingsets:
                    return item.Type == ExchangeItemTypes.WorkingSet;
                case FilterTypes.Templates:
                    return item.Type == ExchangeItemTypes.ArcTemplate || item.Type == ExchangeItemTypes.X5Template;
                case FilterTypes.Exchanges:
                    // Exchanges is the complement of the other two filters. Any type that is
                    // neither a working set nor one of the two templates passes, including types
                    // not named here.
                    return item.Type != ExchangeItemTypes.WorkingSet && item.Type != ExchangeItemTypes.ArcTemplate && item.Type != ExchangeItemTypes.X5Template;
                default:
                    return true;
            }
        }

        private UIWorkspaceItem FocusedWorkspace()
        {
            // Null when the grid has no rows or the focused row is not a UIWorkspaceItem. Both
            // mouse handlers check for this.
            return this.workspaceGridView.GetFocusedRow() as UIWorkspaceItem;
        }

        private void WorkspaceGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            UIWorkspaceItem item = this.workspaceGridView.GetRow(e.RowHandle) as UIWorkspaceItem;
            if (item != null && item.DisableForWork)
            {
                e.Appearance.ForeColor = SystemColors.GrayText;
            }
        }

        private void WorkspaceGrid_MouseUp(object sender, MouseEventArgs e)
        {
            // Runs on mouse up with any button and anywhere on the grid. It reports the focused
            // row, not the row under the pointer.
            UIWorkspaceItem item = FocusedWorkspace();
            if (item != null && OnMouseClick != null)
            {
                SelectedWorkspaceEventArg args = new SelectedWorkspaceEventArg();
                args.SlectedWorkspace = item;
                OnMouseClick(this, args);
            }
        }

        private void WorkspaceGrid_DoubleClick(object sender, EventArgs e)
        {
            if (DoubleClick != null)
            {
                DoubleClick(this, e);
            }
            UIWorkspaceItem item = FocusedWorkspace();
            // Null or disabled items stop here, so OnDoubleClick is never raised for them. The
            // plain DoubleClick event has already fired above.
            if (item == null || item.DisableForWork)
            {
                return;
            }
            if (OnDoubleClick != null)
            {
                SelectedWorkspaceEventArg args = new SelectedWorkspaceEventArg();
                args.SlectedWorkspace = item;
                OnDoubleClick(this, args);
            }
        }
    }
}
