/*
 * A DevExpress grid panel that shows a queue of sync jobs, tells listeners which job is focused,
 * and lets the user drag a Ready job onto another Ready row to ask for a new queue position.
 * UpdateJobs rebinds the grid while m_updatingGrid mutes FocusedRowChanged, then restores the
 * previous row handle or falls back to row zero. m_selJobStatus and m_selJobId cache the last
 * reported job, so a refresh raises SyncJobSelected again only when the focused job's id or
 * display status has changed. Dragging runs in order through MouseDown (records a start point),
 * MouseMove (starts the drag past a 3-pixel threshold), DragOver (computes the 1-based target
 * position and shows a hint label) and DragDrop (raises MoveQueuedJob with that position).
 */
#pragma warning disable
namespace Lanvivio.Client.WSBUpdater.UpdateWorkspace
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using Lanvivio.Client.BaseUI;
    using Lanvivio.Client.ClientCommon;
    using Lanvivio.Client.Surrogate;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.ILResources;

    /// <summary>
    /// Representation and logic of the Update Workspaces Panel.
    /// </summary>
    public class UpdateWorkspaceView : XtraUserControl, IUpdateWorkspaceView, IView
    {
        /// <summary>
        /// Associated presenter.
        /// </summary>
        private readonly UpdateWorkspacePresenter m_presenter;

        /// <summary>
        /// Ensures proper status of selected sync job.
        /// </summary>
        private SyncJobStatus m_selJobStatus;

        /// <summary>
        /// Ensures proper identity of selected sync job.
        /// </summary>
        private long m_selJobId;

        /// <summary>
        /// Is currently dragging a job in the grid?
        /// </summary>
        private bool m_dragging;

        /// <summary>
        /// Dragged job will be moved to this queue index.
        /// </summary>
        private int m_newQueuePos;

        /// <summary>
        /// Suppression of indirect recursion when we set focused row by code.
        /// </summary>
        private bool m_updatingGrid;

        /// <summary>
        /// Point where a possible drag operation started.
        /// </summary>
        private Point m_dragStartPt = Point.Empty;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer-created grid parts; they stay null until InitializeComponent runs, so the
        /// constructor must call it before touching any of them.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridJobs;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colRow;
        private DevExpress.XtraGrid.Columns.GridColumn colWorkspace;
        private DevExpress.XtraGrid.Columns.GridColumn colUpdateSize;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colProgress;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repItemProgressBarOk;
        private DevExpress.XtraEditors.LabelControl labelMoveTo;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateWorkspaceView"/> class.
        /// </summary>
        public UpdateWorkspaceView()
        {
            // InitializeComponent must run first because the column setup below dereferences the
            // column fields it creates.
            this.InitializeComponent();
            this.m_presenter = new UpdateWorkspacePresenter(this);

            // The Custom format type makes the grid pass UpdateSize values to the supplied
            // FileSizeFormatter instead of applying a standard numeric format.
            this.colUpdateSize.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colUpdateSize.DisplayFormat.Format = new FileSizeFormatter();
            // These overwrite the designer captions ("Index", "Workspace", and so on) with
            // resource strings.
            this.colRow.Caption = Properties.Resources.UWV_ColIndex;
            this.colWorkspace.Caption = Properties.Resources.UWV_ColWorkspace;
            this.colUpdateSize.Caption = Properties.Resources.UWV_ColUpdSize;
            this.colStatus.Caption = Properties.Resources.UWV_ColStatus;
            this.colProgress.Caption = Properties.Resources.UWV_ColProgress;
        }

        /// <summary>
        /// Occurs when an update queue job is selected in grid.
        /// </summary>
        public event EventHandler<JobSelectArgs> SyncJobSelected;

        /// <summary>
        /// Occurs when a job is about to be moved in update queue.
        /// </summary>
        public event EventHandler<MoveQueueJobArgs> MoveQueuedJob;

        /// <summary>
        /// Gets the associated presenter.
        /// </summary>
        public UpdateWorkspacePresenter Presenter
        {
            get { return this.m_presenter; }
        }

        /// <summary>
        /// Updates the view.
        /// </summary>
        /// <param name="jobs">The list of jobs to show.</param>
        public void UpdateJobs(ISyncJob[] jobs)
        {
            // The handle is captured before rebinding because KeepFocusedRowOnUpdate is false, so
            // the rebind itself can move focus.
            int currentRow = this.gridView1.FocusedRowHandle;
            // While this flag is set, gridView1_FocusedRowChanged returns at once, so rows passing
            // through focus during the rebind raise no SyncJobSelected.
            this.m_updatingGrid = true;
            this.gridJobs.DataSource = jobs;
            this.gridJobs.RefreshDataSource();
            this.m_updatingGrid = false;
            if (jobs != null && jobs.Length > 0)
            {
                // The old handle is reused only if it still exists: with focus on handle 3, a new
                // list of 5 rows keeps handle 3, while a list of 2 rows (or an old handle of -1)
                // takes the row-zero branch.
                if (currentRow >= 0 && currentRow < this.gridView1.RowCount)
                {
                    // Keep row
                    this.gridView1.FocusedRowHandle = currentRow;
                    // Setting FocusedRowHandle above happens after the flag is cleared, so a real
                    // focus change already runs the handler and refreshes the cache; the check
                    // below then finds no difference and raises nothing a second time.
                    var row = this.gridView1.GetRow(currentRow) as ISyncJob;
                    // The event is raised only when the cached id or status differs, e.g. job 42
                    // going from Ready to Running; an unchanged job on a periodic refresh stays
                    // silent. With no subscribers the cache is left as it was.
                    if (row != null && ((SyncJobStatus)row.DisplayStatus != this.m_selJobStatus || row.Id.Index != this.m_selJobId) && this.SyncJobSelected != null)
                    {
                        this.m_selJobStatus = (SyncJobStatus)row.DisplayStatus;
                        this.m_selJobId = row.Id.Index;
                        this.SyncJobSelected.Invoke(this, new JobSelectArgs(row));
                    }
                }
                else if (this.SyncJobSelected != null)
                {
                    // Keep row-zero
                    var row = this.gridView1.GetRow(0) as ISyncJob;
                    // In this fallback, row zero is reported and cached whatever the cache held,
                    // but FocusedRowHandle is not set here.
                    this.m_selJobStatus = (SyncJobStatus)row.DisplayStatus;
                    this.m_selJobId = row.Id.Index;
                    this.SyncJobSelected.Invoke(this, new JobSelectArgs(row));
                }
            }
            else
            {
                // A null or empty list clears focus and reports a null job, so listeners can clear
                // any detail they show.
                this.gridView1.FocusedRowHandle = -1;
                if (this.SyncJobSelected != null)
                {
                    this.SyncJobSelected.Invoke(this, new JobSelectArgs(null));
                }
            }
        }

        /// <summary>
        /// New workspace is being added - focus on it.
        /// </summary>
        /// <param name="newJobId">Job id of new workspace.</param>
        public void SelectNewWorkspace(long newJobId)
        {
            // Linear scan over row handles; if no row has the id, focus stays where it was.
            // Setting FocusedRowHandle raises FocusedRowChanged, which reports the job through
            // SyncJobSelected.
            for (int i = 0; i < this.gridView1.RowCount; i++)
            {
                var row = this.gridView1.GetRow(i) as ISyncJob;
                if (row != null && row.Id.Index == newJobId)
                {
                    this.gridView1.FocusedRowHandle = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on the managed (disposing) path.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Focused row changed in grid.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event info.</param>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Guards against events arriving when the view field is already null.
            if (this.gridView1 == null)
            {
                return;
            }

            // Muted during UpdateJobs, which does its own reporting against the cache.
            if (this.m_updatingGrid)
            {
                return;
            }

            // A negative or stale handle gives a null job; the cache is then kept, but listeners
            // are still told of a null selection.
            var job = this.gridView1.GetRow(e.FocusedRowHandle) as ISyncJob;
            if (job != null)
            {
                this.m_selJobStatus = (SyncJobStatus)job.DisplayStatus;
                this.m_selJobId = job.Id.Index;
            }

            if (this.SyncJobSelected != null)
            {
                // The grid view is passed as sender here, whereas UpdateJobs passes this control.
                this.SyncJobSelected.Invoke(sender, new JobSelectArgs(job));
            }
        }

        /// <summary>
        /// Draw cells in grid.
        /// </summary>
        /// <param name="sender">Sender gridView.</param>
        /// <param name="e">Event info.</param>
        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView == null)
            {
                return;
            }

            // Rows without a sync job behind them keep default drawing in every column.
            var j = gridView.GetRow(e.RowHandle) as ISyncJob;
            if (j == null)
            {
                return;
            }

            // Row index
            if (e.Column.FieldName == "Step")
            {
                // The index column shows the row handle plus one, not the bound Step value, so
                // handle 0 shows "1".
                string s = string.Format(CultureInfo.CurrentCulture, "{0}", e.RowHandle + 1);
                var bounds = e.Bounds;
                e.Appearance.DrawString(e.Cache, s, bounds);
                e.Handled = true;
                return;
            }

            // Workspaace + icon
            if (e.Column.FieldName == "WorkspaceName")
            {
                Image icon = this.GetWorkspaceType(j);
                var bounds = e.Bounds;
                // The icon is drawn as a square as tall as the row at the left edge, and the text
                // is shifted past it with a 4-pixel gap: a 16-pixel row starts its text 20 pixels
                // right and 20 pixels narrower.
                e.Graphics.DrawImage(icon, bounds.Left, bounds.Top, bounds.Height, bounds.Height);
                bounds.Width -= bounds.Height + 4;
                bounds.X += bounds.Height + 4;
                e.Appearance.DrawString(e.Cache, e.DisplayText, bounds);
                e.Handled = true;
                return;
            }

            // Status enum
            if (e.Column.FieldName == "DisplayStatus")
            {
                // Only the text is replaced with the localized enum name; Handled stays false so
                // the grid still draws the cell itself.
                e.DisplayText = ILResources.GetEnumString(j.DisplayStatus);
                e.Handled = false;
            }
        }

        /// <summary>
        /// Checks run in order and the first match wins: Arc plus both HTML flags gives the secured
        /// HTML icon; Arc plus HTML alone gives the plain HTML icon even if IsSecuredWorkspace is
        /// set; any job without Arc gets Workspace5x whatever its other flags.
        /// </summary>
        private Bitmap GetWorkspaceType(ISyncJob workspace)
        {
            if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace && workspace.IsHTMLViewEnabledSecuredWorkspace)
            {
                return Properties.Resources.HtmlEnabledSecuredArcWorkspace;
            }
            else if (workspace.ArcEnabled && workspace.IsHTMLViewEnabledWorkspace)
            {
                return Properties.Resources.HtmlEnabledWorkspace;
            }
            else if (workspace.ArcEnabled && workspace.IsSecuredWorkspace)
            {
                return Properties.Resources.securedarcworkspace;
            }
            else if (workspace.ArcEnabled)
            {
                return Properties.Resources.WorkspaceArc;
            }
            else
            {
                return Properties.Resources.Workspace5x;
            }
        }

        /// <summary>
        /// Check if dragging from LIST is to start.
        /// </summary>
        /// <param name="sender">Sender gridView.</param>
        /// <param name="e">Event info.</param>
        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Remember point to see if we are going to drag-drop or not
            this.m_dragStartPt = Point.Empty;
            // Drag state is reset on every press, and a start point is recorded only for a
            // left-button press inside a row, so presses on headers or empty space cannot start a
            // drag.
            this.m_dragging = false;
            GridHitInfo hitInfo = this.gridView1.CalcHitInfo(new Point(e.X, e.Y));
            if (hitInfo == null || !hitInfo.InRow)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                this.m_dragStartPt = new Point(e.X, e.Y);
            }
        }

        /// <summary>
        /// Check if dragging from LIST is to really start.
        /// </summary>
        /// <param name="sender">Sender gridView.</param>
        /// <param name="e">Event info.</param>
        private void gridView1_MouseMove(object sender, MouseEventArgs e)
        {
            // Point.Empty marks "no pending drag", so a drag can start at most once per press, and
            // only while the left button is held.
            if (e.Button == MouseButtons.Left && !this.m_dragging && this.m_dragStartPt != Point.Empty)
            {
                // Take care of 3-pixel dragging step...
                if (Math.Abs(this.m_dragStartPt.X - e.X) > 3 || Math.Abs(this.m_dragStartPt.Y - e.Y) > 3)
                {
                    // Is job movable?
                    var job = this.gridView1.GetRow(this.gridView1.FocusedRowHandle) as ISyncJob;
                    // Only the focused job is dragged, and only while it is Ready; other statuses
                    // cannot be moved.
                    if (job == null || (SyncJobStatus)job.DisplayStatus != SyncJobStatus.Ready)
                    {
                        return;
                    }

                    // The start point is cleared before DoDragDrop, which does not return until
                    // the drag ends, so moves that arrive later cannot start a second drag.
                    this.m_dragStartPt = Point.Empty;
                    this.m_dragging = true;
                    this.gridJobs.DoDragDrop(job, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// A sync job has been dropped from another list.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event info.</param>
        private void gridJobs_DragDrop(object sender, DragEventArgs e)
        {
            // Drag state and the hint label are reset first, so even a rejected drop leaves no
            // label behind.
            this.m_dragging = false;
            this.labelMoveTo.Visible = false;

            // Does this list handle data from another list? Yes, if data is a sync job surrogate....
            var job = e.Data.GetData(typeof(SyncJobSurrogate)) as ISyncJob;
            if (job == null)
            {
                return;
            }

            // PointToClient converts screen coordinates to this control's client area, which
            // matches the grid's because the grid is docked to fill at (0,0). m_newQueuePos is the
            // value from the last DragOver.
            GridHitInfo hitInfo = this.gridView1.CalcHitInfo(this.PointToClient(new Point(e.X, e.Y)));
            if (hitInfo != null && hitInfo.InRow && this.MoveQueuedJob != null)
            {
                this.MoveQueuedJob.Invoke(sender, new MoveQueueJobArgs(job, this.m_newQueuePos));
            }
        }

        /// <summary>
        /// Mouse has exited list whilst dragging.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event info.</param>
        private void gridJobs_DragLeave(object sender, EventArgs e)
        {
            // Hides the hint when the cursor leaves the grid mid-drag.
            if (this.labelMoveTo.Visible)
            {
                this.labelMoveTo.Visible = false;
            }
        }

        /// <summary>
        /// List may become destination for drag-drop operation.
        /// </summary>
        /// <param name="sender">Sender gridView.</param>
        /// <param name="e">Event info.</param>
        private void gridJobs_DragOver(object sender, DragEventArgs e)
        {
            // The effect defaults to None, so every early return below refuses the drop.
            e.Effect = DragDropEffects.None;

            // Does this list handle data from another list? Enlist if its a surrogate....
            var job = e.Data.GetData(typeof(SyncJobSurrogate)) as ISyncJob;
            if (job == null)
            {
                return;
            }

            var p = this.PointToClient(new Point(e.X, e.Y));
            GridHitInfo hitInfo = this.gridView1.CalcHitInfo(p);
            // Hovering over headers or empty space hides the hint and refuses the drop.
            if (!hitInfo.InRow)
            {
                this.labelMoveTo.Visible = false;
                return;
            }

            // Moving into another job is not allowed...
            // and we only accept moving within update queue zone
            var rowJob = this.gridView1.GetRow(hitInfo.RowHandle) as ISyncJob;
            if (rowJob != null)
            {
                // The target row must itself be Ready and must not be the dragged job, so drops
                // stay inside the waiting part of the queue.
                if ((SyncJobStatus)rowJob.DisplayStatus != SyncJobStatus.Ready || job == rowJob)
                {
                    this.labelMoveTo.Visible = false;
                    return;
                }
            }

            // Calculate new queue position
            this.m_newQueuePos = 1;
            // Position is 1 plus the number of Ready rows above the target. For rows Running,
            // Ready, Ready, Ready, hovering handle 3 finds two Ready rows above it and gives 3.
            // The dragged job is counted too if it lies above the target.
            for (int i = 0; i < hitInfo.RowHandle; i++)
            {
                var scanJob = this.gridView1.GetRow(i) as ISyncJob;
                if (scanJob != null && (SyncJobStatus)scanJob.DisplayStatus == SyncJobStatus.Ready)
                {
                    this.m_newQueuePos++;
                }
            }

            // Let user know drop result
            this.labelMoveTo.Visible = true;
            // The label sits 20 pixels right of and 10 pixels below the cursor, so it does not
            // cover the target row.
            this.labelMoveTo.Left = p.X + 20;
            this.labelMoveTo.Top = p.Y + 10;
            // The ordinal suffix has its own resource for positions 1, 2 and 3; every other
            // position uses the TH resource.
            this.labelMoveTo.Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.UWV_MoveQueueJob, this.m_newQueuePos, this.m_newQueuePos == 1 ? Properties.Resources.UWV_ST : this.m_newQueuePos == 2 ? Properties.Resources.UWV_ND : this.m_newQueuePos == 3 ? Properties.Resources.UWV_RD : Properties.Resources.UWV_TH);

            // Move is allowed only after every check has passed, which gives DragDrop a valid
            // m_newQueuePos.
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Drag is going on and shifts to another drop location, which compromises drop segment of tree.
        /// </summary>
        /// <param name="sender">Sender gridView.</param>
        /// <param name="e">Event info.</param>
        private void gridView1_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            // Column headers dropped outside a valid position are rejected,
            // so no column-drag image is shown and the sort order is kept.
            if (e.DragObject is DevExpress.XtraGrid.Columns.GridColumn)
            {
                // A drop index below zero means the header has no valid column position, so the
                // drop is marked invalid and the column layout stays as it was.
                if (e.DropInfo.Index < 0)
                {
                    e.DropInfo.Valid = false;
                }
            }
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridJobs = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRow = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWorkspace = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUpdateSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProgress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemProgressBarOk = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.labelMoveTo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)this.gridJobs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.repItemProgressBarOk).BeginInit();
            this.SuspendLayout();

            // gridJobs
            this.gridJobs.AllowDrop = true;
            this.gridJobs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridJobs.EmbeddedNavigator.Name = "";
            this.gridJobs.Location = new System.Drawing.Point(0, 0);
            this.gridJobs.MainView = this.gridView1;
            this.gridJobs.Name = "gridJobs";
            this.gridJobs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repItemProgressBarOk });
            this.gridJobs.Size = new System.Drawing.Size(620, 183);
            this.gridJobs.TabIndex = 0;
            this.gridJobs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            this.gridJobs.DragLeave += new System.EventHandler(this.gridJobs_DragLeave);
            this.gridJobs.DragOver += new System.Windows.Forms.DragEventHandler(this.gridJobs_DragOver);
            this.gridJobs.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridJobs_DragDrop);

            // gridView1
            this.gridView1.ActiveFilterEnabled = false;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colRow, this.colWorkspace, this.colUpdateSize, this.colStatus, this.colProgress });
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gridJobs;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colRow, DevExpress.Data.ColumnSortOrder.Ascending) });
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseMove);
            this.gridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseDown);
            this.gridView1.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.gridView1_DragObjectOver);

            // colRow
            this.colRow.Caption = "Index";
            this.colRow.FieldName = "Step";
            this.colRow.MinWidth = 25;
            this.colRow.Name = "colRow";
            this.colRow.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colRow.OptionsColumn.FixedWidth = true;
            this.colRow.OptionsFilter.AllowAutoFilter = false;
            this.colRow.OptionsFilter.AllowFilter = false;
            this.colRow.Visible = true;
            this.colRow.VisibleIndex = 0;
            this.colRow.Width = 52;

            // colWorkspace
            this.colWorkspace.AppearanceCell.Options.UseTextOptions = true;
            this.colWorkspace.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.colWorkspace.Caption = "Workspace";
            this.colWorkspace.FieldName = "WorkspaceName";
            this.colWorkspace.Name = "colWorkspace";
            this.colWorkspace.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colWorkspace.OptionsColumn.FixedWidth = true;
            this.colWorkspace.OptionsFilter.AllowAutoFilter = false;
            this.colWorkspace.OptionsFilter.AllowFilter = false;
            this.colWorkspace.Visible = true;
            this.colWorkspace.VisibleIndex = 1;
            this.colWorkspace.Width = 150;

            // colUpdateSize
            this.colUpdateSize.Caption = "Update size";
            this.colUpdateSize.FieldName = "UpdateSize";
            this.colUpdateSize.Name = "colUpdateSize";
            this.colUpdateSize.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colUpdateSize.OptionsColumn.FixedWidth = true;
            this.colUpdateSize.OptionsFilter.AllowAutoFilter = false;
            this.colUpdateSize.OptionsFilter.AllowFilter = false;
            this.colUpdateSize.Visible = true;
            this.colUpdateSize.VisibleIndex = 2;
            this.colUpdateSize.Width = 100;

            // colStatus
            this.colStatus.Caption = "Status";
            this.colStatus.FieldName = "DisplayStatus";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colStatus.OptionsColumn.FixedWidth = true;
            this.colStatus.OptionsFilter.AllowAutoFilter = false;
            this.colStatus.OptionsFilter.AllowFilter = false;
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 3;
            this.colStatus.Width = 100;

            // colProgress
            this.colProgress.Caption = "Progress";
            this.colProgress.ColumnEdit = this.repItemProgressBarOk;
            this.colProgress.FieldName = "Progress";
            this.colProgress.Name = "colProgress";
            this.colProgress.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colProgress.OptionsFilter.AllowAutoFilter = false;
            this.colProgress.OptionsFilter.AllowFilter = false;
            this.colProgress.Visible = true;
            this.colProgress.VisibleIndex = 4;
            this.colProgress.Width = 214;

            // repItemProgressBarOk
            this.repItemProgressBarOk.AllowFocused = false;
            this.repItemProgressBarOk.EndColor = System.Drawing.Color.Green;
            this.repItemProgressBarOk.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.repItemProgressBarOk.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repItemProgressBarOk.Name = "repItemProgressBarOk";
            this.repItemProgressBarOk.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.repItemProgressBarOk.ReadOnly = true;
            this.repItemProgressBarOk.ShowTitle = true;
            this.repItemProgressBarOk.StartColor = System.Drawing.Color.Green;

            // labelMoveTo
            this.labelMoveTo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelMoveTo.Location = new System.Drawing.Point(137, 102);
            this.labelMoveTo.Name = "labelMoveTo";
            this.labelMoveTo.Size = new System.Drawing.Size(56, 15);
            this.labelMoveTo.TabIndex = 1;
            this.labelMoveTo.Text = "Move to ...";
            this.labelMoveTo.Visible = false;

            // UpdateWorkspaceView
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.labelMoveTo);
            this.Controls.Add(this.gridJobs);
            this.Name = "UpdateWorkspaceView";
            this.Size = new System.Drawing.Size(620, 183);
            ((System.ComponentModel.ISupportInitialize)this.gridJobs).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.repItemProgressBarOk).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
#pragma warning restore
