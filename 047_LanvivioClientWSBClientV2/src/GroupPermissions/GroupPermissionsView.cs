using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Client.WSBClientV2.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using EventArgs = System.EventArgs;

namespace Lanvivio.Client.WSBClientV2.GroupPermissions
{
    public partial class GroupPermissionsView : XtraForm, IGroupPermissionsView, IView
    {
        private Control parentForm;

        private readonly GroupPermissionsPresenter presenter = null;

        private GroupPermissionAction currentAction;
        /// <summary>
        /// keep simple list that will be used to bind
        /// tree control
        /// </summary>
        private UIPermissionContentList flatContentUIList;

        /// <summary>
        /// keep the data returned from presenter/model
        /// in a list,so that grid will be easier to bind
        /// to
        /// </summary>
        private List<GroupUIObject> groupsList = null;

        /// <summary>
        /// Depending on user action
        /// this variable will be set
        /// </summary>
        private GroupUIObject selectedGroup = null;

        /// <summary>
        /// This is set on load and cleared by the first mouse down on the group grid.
        /// </summary>
        private bool firstMouseDown = false;

        /// <summary>
        /// This stays false until Load has run the presenter's launch. Until then, focused-row
        /// changes are ignored.
        /// </summary>
        private bool viewLoaded = false;

        /// <summary>
        /// This is true only inside RequestProcessAction during a group change. It tells the
        /// progress handlers to keep the bar up and the grid disabled.
        /// </summary>
        private bool isGroupDataIsloading = false;

        /// <summary>
        /// Main constructor for the group permissions view, need to pass in the
        /// groups arguments structure to initialize
        /// onto which groups permissions need to be
        /// applied and workspace object. If user
        /// has not made any changes,then group permissions
        /// will be applied to all groups,if user has
        /// selected group,then applied to only selected
        /// group
        /// </summary>
        /// <param name="args"></param>
        public GroupPermissionsView(Control parentForm, WorkspaceGroupArgs args)
        {
            this.InitializeComponent();
            this.parentForm = parentForm;
            // The presenter receives this view before its group arguments are set.
            this.presenter = new GroupPermissionsPresenter(this);
            presenter.WSGroupArgs = args;
            // add key mapping for each image
            typeImageList.Images.Add(Properties.Resources.Workspace5x);
            typeImageList.Images.Add(Properties.Resources.WorkspaceArc);
            typeImageList.Images.Add(Properties.Resources.securedarcworkspace);
            typeImageList.Images.Add(Properties.Resources.Publication);
            typeImageList.Images.Add(Properties.Resources.PublicationDelete);
            typeImageList.Images.Add(Properties.Resources.NewPlaceholder);
            typeImageList.Images.Add(Properties.Resources.FolderClosed);
            typeImageList.Images.Add(Properties.Resources.FolderOpen);
            typeImageList.Images.Add(Properties.Resources.FolderClosedDelete);
            typeImageList.Images.Add(Properties.Resources.FolderOpenDelete);
            typeImageList.Images.Add(Properties.Resources.sharepoint_icon);
            typeImageList.Images.Add(Properties.Resources.AudioDoc);
            typeImageList.Images.Add(Properties.Resources.ImageDoc);
            typeImageList.Images.Add(Properties.Resources.TextDoc);
            typeImageList.Images.Add(Properties.Resources.VideoDoc);
            typeImageList.Images.Add(Properties.Resources.ZipDoc);
            typeImageList.Images.Add(Properties.Resources.ExcelDoc);
            typeImageList.Images.Add(Properties.Resources.FlashDoc);
            typeImageList.Images.Add(Properties.Resources.PdfDoc);
            typeImageList.Images.Add(Properties.Resources.PowerPtDoc);
            typeImageList.Images.Add(Properties.Resources.ProjectDoc);
            typeImageList.Images.Add(Properties.Resources.VisioDoc);
            typeImageList.Images.Add(Properties.Resources.WordDoc);
            typeImageList.Images.Add(Properties.Resources.XmlDoc);
            typeImageList.Images.Add(Properties.Resources.Document);
            typeImageList.Images.Add(Properties.Resources.HtmlEnabledWorkspace);
            typeImageList.Images.Add(Properties.Resources.HtmlEnabledSecuredArcWorkspace);
            this.Text = Properties.Resources.GPV_Title;
            this.ApplyButton.Text = Properties.Resources.GPV_Apply;
            this.CancelButton.Text = Properties.Resources.GPV_Cancel;
            this.colGroupName.Caption = Properties.Resources.GPV_SelectGroup;
            this.colTitle.Caption = Properties.Resources.GPV_ContentTitle;
            this.colSee.Caption = Properties.Resources.GPV_See;
            this.colControl.Caption = Properties.Resources.GPV_Control;
            this.colPreventPrint.Caption = Properties.Resources.GPV_BlockPrint;
            this.colProtect.Caption = Properties.Resources.GPV_Protect;
            this.colAllowCreate.Caption = Properties.Resources.GPV_AllowCreate;
            // The column menu is disabled on the group grid, so the admin cannot sort, hide or
            // filter its single column.
            this.GroupsGridView.OptionsMenu.EnableColumnMenu = false;
        }

        /// <summary>
        /// Expose the presenter
        /// </summary>
        public GroupPermissionsPresenter Presenter
        {
            get
            {
                return this.presenter;
            }
        }

        /// <summary>
        /// Show the group permissions launch
        /// </summary>
        /// <returns></returns>
        public bool ShowGroupPermissions()
        {
            // Load runs on the first launch only; later launches reuse this view.
            if (this.IsHandleCreated)
            {
                this.firstMouseDown = true;
                this.viewLoaded = true;
            }
            this.ShowDialog(this.parentForm);
            return true;
        }

        /// <summary>
        /// Method to set the group and content tree initial state
        /// </summary>
        public void LoadInitialGroupData()
        {
            //set the uigroups list object here
            //the binding source will take care of
            //data binding
            if (selectedGroup != null && this.groupsList != null)
            {
                GroupsGridView.OptionsSelection.EnableAppearanceFocusedRow = true;
                // The list index is mapped to a row handle because the view's row order can differ
                // from the list's order.
                var groupHandle = GroupsGridView.GetRowHandle(this.groupsList.IndexOf(selectedGroup));
                this.GroupsGridView.FocusedRowHandle = groupHandle;
            }

            //also need to loadthe group contents also
            if (ContentsTree.Nodes != null && ContentsTree.Nodes.Count > 0
                && ContentsTree.Nodes != null && ContentsTree.Nodes.FirstNode != null)
            {
                ContentsTree.Nodes.FirstNode.Expanded = true;
            }
        }

        /// <summary>
        /// Set the flat content list which are  returned form the
        /// presenter(model)current value,do not returned
        /// the structured content
        /// </summary>
        public UIPermissionContentList FlatContentUIList
        {
            set
            {
                flatContentUIList = value;
                // The data source is swapped inside an unbound-load bracket, then refreshed. Nodes
                // are rebuilt, so the root has to be expanded again afterwards.
                this.ContentsTree.BeginUnboundLoad();
                this.ContentsTree.DataSource = this.flatContentUIList;
                this.ContentsTree.EndUnboundLoad();
                this.ContentsTree.RefreshDataSource();
                // Only the first root node is expanded. Deeper levels stay collapsed.
                if (ContentsTree.Nodes != null && ContentsTree.Nodes.FirstNode != null)
                {
                    ContentsTree.Nodes.FirstNode.Expanded = true;
                }
            }
        }

        /// <summary>
        /// Set the groups list,which is returned by presenter(model)
        /// </summary>
        public List<GroupUIObject> GroupsList
        {
            set
            {
                this.groupsList = value;
                // A new groups list means the grid is about to rebind. Clearing viewLoaded keeps
                // the focus changes raised by that binding from being taken as a user's group
                // change.
                this.viewLoaded = false;
                this.GroupsGrid.DataSource = groupsList;
            }
        }

        /// <summary>
        /// while the current action belongs to
        /// group change or apply press,
        /// groups or related content information
        /// will be changed
        /// </summary>
        public GroupPermissionAction CurrentAction
        {
            get { return currentAction; }
            set
            {
                // Every assignment starts processing at once, even when the value has not changed.
                // Assigning GroupChange twice loads the group twice.
                this.currentAction = value;
                this.RequestProcessAction();
            }
        }

        /// <summary>
        /// Method to request the presenter to the
        /// current action
        /// </summary>
        private void RequestProcessAction()
        {
            this.Cursor = Cursors.WaitCursor;

            // Apply stays disabled while the group's permissions load, so changes cannot be
            // applied to a half-loaded tree.
            if (this.CurrentAction == GroupPermissionAction.GroupChange)
            {
                this.ApplyButton.Enabled = false;
                // While this flag is set, OnStartProgress disables the group grid and pumps
                // messages, and OnFinishProgress ignores finish events, so the bar stays up for
                // the whole group load.
                this.isGroupDataIsloading = true;
            }
            if (this.ProcessAction != null)
            {
                // ProcessAction runs synchronously on the UI thread, so the wait cursor and the
                // disabled Apply button stay in place until every handler has returned.
                this.ProcessAction(this, EventArgs.Empty);
            }

            // The loading flag has to be cleared before OnFinishProgress is called, because that
            // handler returns early while the flag is set. Progress events raised during
            // ProcessAction therefore cannot hide the bar; only this block hides it, once the
            // group change has run.
            if (this.isGroupDataIsloading)
            {
                this.isGroupDataIsloading = false;
                this.OnFinishProgress(this, EventArgs.Empty);
                this.ApplyButton.Enabled = true;
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Store the selected group, so
        /// if needed other method or presenter class can
        /// retrive
        /// </summary>
        public GroupUIObject SelectedGroup
        {
            get { return selectedGroup; }
            set
            {
                selectedGroup = value;
                // focused row changed event is fired while loading the Permissions UI
                // that rests the selected row to 0. For detail refer IL-47496
                if (selectedGroup == null)
                {
                    GroupsGridView.ClearSelection();
                    GroupsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
                    this.InformationLabel.Text = Properties.Resources.GPV_SelectGroupMessage;
                    this.FlatContentUIList = new UIPermissionContentList();                    
                }
                else
                {
                    // The designer starts with focused-row highlighting off, so nothing looks
                    // chosen before a group is picked. It is turned on once there is a selection.
                    GroupsGridView.OptionsSelection.EnableAppearanceFocusedRow = true;
                    InformationLabel.Text = string.Empty;
                }

            }
        }

        /// <summary>
        /// Prompting a confirmation on applying group permissions
        /// </summary>
        /// <param name="message"></param>
        public bool ShowPermissionsAlert(string message)
        {
            return (DialogResult.Yes == ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.YesNo, MessageBoxIcon.Question));
        }

        /// <summary>
        /// Method to show permission messages popup
        /// </summary>
        /// <param name="message"></param>
        public void ShowPermissionsMessage(string message)
        {
            ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Whether to show the control column on the
        /// content permission tree
        /// </summary>
        public bool ShowControlColumn
        {
            set
            {
                colControl.Visible = value;
            }
        }

        /// <summary>
        /// Whether to show the protect column on the
        /// content permission tree
        /// </summary>
        public bool ShowProtectColumn
        {
            set
            {
                colProtect.Visible = value;
            }
        }

        /// <summary>
        /// Whether to show the Create checkbox on the
        /// content permission tree
        /// </summary>
        public bool ShowCreateColumn
        {
            set
            {
                colAllowCreate.Visible = value;
            }
        }

        /// <summary>
        /// Whether to show the change column captions while
        /// connected to an ARC. Editing these permissions does
        /// not affect anything in ARC.
        /// </summary>
        public bool IsArcWorkspace
        {
            set
            {
                if (value == true)
                {
                    colProtect.Caption = Properties.Resources.GPV_Protect;
                    colPreventPrint.Caption = Properties.Resources.GPV_BlockPrint;
                }
                else
                {
                    colProtect.Caption = Properties.Resources.GPV_Protect;
                    colPreventPrint.Caption = Properties.Resources.GPV_BlockPrint;
                }
            }
        }

        /// <summary>
        /// Whether to show the PreventPrint? column on the
        /// content permission tree
        /// </summary>
        public bool ShowPreventPrintColumn
        {
            set
            {
                colPreventPrint.Visible = value;
            }
        }

        /// <summary>
        /// Event which hadles whether node can be dragged, hovered etc
        /// based on public member value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContentsTree_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            //can't drag the node,nothing to reflect within content
            //tree control at this point of time
            e.CanDrag = false;
        }

        /// <summary>
        /// Handle it to set the custom images while
        /// node image is being drawn
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContentsTree_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            if (e.Node == null)
                return;
            // Nodes without a UIPermissionContentItem keep whatever image the tree assigned.
            var currentItem = e.Node.GetValue(this.colObject) as UIPermissionContentItem;
            if (currentItem == null)
                return;
            var contentItemType = DisplayTypes.GetDisplayType(currentItem.ItemType);
            // The display type's numeric value is used directly as the image index. See the image
            // order in the constructor.
            e.NodeImageIndex = (int)contentItemType;

            //little more special handling since image requires 
            //that item change status is also known
            if (e.NodeImageIndex == (int)DocImageTypes.CloseFolder)
            {
                if (currentItem.DisplayStatus == ChangeStatus.Deleted)
                {
                    e.NodeImageIndex = (int)DocImageTypes.CloseFolderDel;
                    if (e.Node.Expanded)
                    {
                        e.NodeImageIndex = (int)DocImageTypes.OpenFolderDel;
                    }
                }
                else
                {

                    // A folder gets the open image only when it is both focused and expanded. An
                    // expanded folder that is not focused keeps the closed image.
                    if (e.Node.Focused && e.Node.Expanded)
                    {
                        e.NodeImageIndex = (int)DocImageTypes.OpenFolder;
                    }
                }
            }
            else if (e.NodeImageIndex == (int)DocImageTypes.PublicationDoc
                && currentItem.DisplayStatus == ChangeStatus.Deleted)
            {
                e.NodeImageIndex = (int)DocImageTypes.PublicationDocDelete;
            }
            //try to be more safe about imagelist for tree usage
            if (e.NodeImageIndex >= this.typeImageList.Images.Count)
            {
                //if failed to get valid type then set the default one
                e.NodeImageIndex = (int)DocImageTypes.CloseFolder;
            }
        }

        /// <summary>
        /// To determine drawing of indicator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContentsTree_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {
        }

        /// <summary>
        /// Event triggered when the object pointer is about to be
        /// hovered over any node,so based on certain this need to be 
        /// restricted from being hovered over
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContentsTree_DragObjectOver(object sender, DevExpress.XtraTreeList.DragObjectOverEventArgs e)
        {
            // A column cannot be dropped at position zero, so the title column always stays first.
            if ((e.DragObject is TreeListColumn) && (e.DropInfo.Index <= 0)) e.DropInfo.Valid = false;
        }

        /// <summary>
        /// when grid control is about
        /// to hover over within view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GroupsGridView_DragObjectOver(object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e)
        {
            // A column cannot be dropped at position zero, so the first grid column keeps its
            // place.
            if ((e.DragObject is GridColumn) && (e.DropInfo.Index <= 0)) e.DropInfo.Valid = false;
        }

        /// <summary>
        /// Event triggered when the grid view selection has changed,essentially
        /// need to reflect the same to presenter/model.Supposedly only one item being
        /// selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GroupsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            var view = sender as GridView;
            if (view == null)
                return;
            GroupsGridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            var selectedRows = view.GetSelectedRows();
            GroupUIObject gObject = null;
            if (selectedRows != null && selectedRows.Length > 0)
                gObject = view.GetRow(selectedRows[0]) as GroupUIObject;
            // The field is written directly, so the SelectedGroup setter does not run here: the
            // label and the tree are not reset. If no row is selected, the selected group becomes
            // null before the group change is requested.
            this.selectedGroup = gObject;
            this.CurrentAction = GroupPermissionAction.GroupChange;
        }

        /// <summary>
        /// Event trigger to detect whether the user changed the
        /// focus on grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GroupsGridView_FocusedRowChanged(object sender,
            FocusedRowChangedEventArgs e)
        {
            //to avoid issue when focus is changed by default
            //on opening group permissions
            if (!this.viewLoaded)
                return;
            // The group is taken from the first selected row, not from the focused row handle in
            // the event arguments.
            var view = sender as GridView;
            if (view == null)
                return;
            var selectedRows = view.GetSelectedRows();
            GroupsGridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            GroupUIObject gObject = null;
            if (selectedRows != null && selectedRows.Length > 0)
                gObject = view.GetRow(selectedRows[0]) as GroupUIObject;
            this.selectedGroup = gObject;
            this.CurrentAction = GroupPermissionAction.GroupChange;
        }

        /// <summary>
        /// Evnet to detect the choice of users permission and apply settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PermissionCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            //allow the data to propagate
            ContentsTree.PostEditor();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Check before the editor is getting editor before
        /// determine whether the check box should be editable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContentsTree_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var tree = sender as TreeList;
            if (tree == null)
                return;
            var treeNode = tree.FocusedNode;
            if (treeNode == null)
                return;
            var item = treeNode.GetValue(colObject) as UIPermissionContentItem;
            if (item == null)
                return;
            // Cells holding ATTACHMENT cannot be edited. CustomDrawNodeCell blanks the same cells,
            // so a new permission column needs matching branches in both handlers.
            if (tree.FocusedColumn == this.colSee)
            {
                if (item.See == PermissionApplied.NotAvailable)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (tree.FocusedColumn == this.colControl)
            {
                if (item.Control == PermissionApplied.NotAvailable)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (tree.FocusedColumn == this.colProtect)
            {
                if (item.Protect == PermissionApplied.NotAvailable)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (tree.FocusedColumn == this.colPreventPrint)
            {
                if (item.PreventPrint == PermissionApplied.NotAvailable)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (tree.FocusedColumn == this.colAllowCreate)
            {
                if (item.AllowCreate == PermissionApplied.NotAvailable)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Restrict the area on screen on 
        /// the checkedit glyph to react to the
        /// mouse down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckEdit_MouseDown(object sender, MouseEventArgs e)
        {
            var checkedEdit = sender as CheckEdit;
            if (checkedEdit == null)
                return;
            var viewInfo = checkedEdit.GetViewInfo() as DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo;
            if (viewInfo == null)
                return;
            // A mouse down outside the check box glyph is marked as handled, so clicking the empty
            // part of a cell does not toggle the permission.
            var pt = checkedEdit.PointToClient(Control.MousePosition);
            DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled =
                !viewInfo.CheckInfo.GlyphRect.Contains(pt);
        }

        /// <summary>
        /// User selects group by onging click or presses key down
        /// and releases, Event tigger to realize the list of users
        /// as soon as there are any changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GroupsGridView_MouseDown(object sender, MouseEventArgs e)
        {
            var view = sender as GridView;
            if (view == null) return;
            var hitTest = view.CalcHitInfo(new Point(e.X, e.Y));
            if (hitTest == null) return;
            // Clicks with Ctrl, Shift or Alt are left to the grid's own multi-select handling.
            if (Control.ModifierKeys != Keys.None)
                return;
            GroupsGridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            //on clicking the first row, if another row is already selected
            //then the row selection chosen will be zero, so to avoid that
            //,below line will keep the selected row
            if (hitTest.RowHandle == 0 && GroupsGridView.ActiveEditor == null
                        && view.IsRowSelected(hitTest.RowHandle) == false)
            {
                // The first row is selected explicitly so the click does not leave row zero
                // unselected while another row stays selected.
                view.SelectRow(hitTest.RowHandle);
            }
            // This runs only once after load. It goes through the SelectedGroup setter and forces
            // a group change even when the clicked row was already selected, in which case no
            // selection event would fire.
            if (firstMouseDown)
            {
                this.firstMouseDown = false;
                this.SelectedGroup = view.GetRow(hitTest.RowHandle) as GroupUIObject;
                this.CurrentAction = GroupPermissionAction.GroupChange;
            }

            if (e.Button == MouseButtons.Right && GroupsGridView.ActiveEditor == null)
            {
                // A right click only moves focus to the grid. It never changes the selected group.
                view.Focus();
            }
        }

        /// <summary>
        /// Let the tree control be handled from 
        /// outside
        /// </summary>
        public void RefreshData()
        {
            this.ContentsTree.RefreshDataSource();
        }

        /// <summary>
        /// Handler to realize usercheck box set to be editable,if not
        /// set to readonly and image change if not applied
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContentsTree_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // The bound item is read from the hidden object column. Rows without a
            // UIPermissionContentItem are painted normally.
            var item = e.Node.GetValue(colObject) as UIPermissionContentItem;
            if (item == null)
                return;
            if (e.Column == this.colSee)
            {
                if (item.See == PermissionApplied.NotAvailable)
                {
                    // Clearing the text and marking the event as handled skips the default
                    // painting, so no check box is drawn at all for ATTACHMENT cells.
                    e.CellText = string.Empty;   
                    e.Handled = true;
                }
            }
            else if (e.Column == this.colControl)
            {
                if (item.Control == PermissionApplied.NotAvailable)
                {
                    e.CellText = string.Empty;   
                    e.Handled = true;
                }
            }
            else if (e.Column == this.colProtect)
            {
                if (item.Protect == PermissionApplied.NotAvailable)
                {
                    e.CellText = string.Empty;   
                    e.Handled = true;
                }
            }
            else if (e.Column == this.colPreventPrint)
            {
                if (item.PreventPrint == PermissionApplied.NotAvailable)
                {
                    e.CellText = string.Empty;    
                    e.Handled = true;
                }
            }
            else if (e.Column == this.colAllowCreate)
            {
                if (item.AllowCreate == PermissionApplied.NotAvailable)
                {
                    e.CellText = string.Empty;   
                    e.Handled = true;
                }
            }            
        }

        /// <summary>
        /// Event triggered on launch of the dialog
        /// need to set some initial settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GroupPermissionsView_Load(object sender, EventArgs e)
        {
            // The presenter is launched before viewLoaded is set. If it sets GroupsList, that
            // setter clears viewLoaded, and focus changes raised while the grid binds are ignored
            // until this method sets it again.
            this.presenter.OnLaunchGroupPermissions();
            // The first mouse down on the grid after load is treated as an explicit group choice.
            // See GroupsGridView_MouseDown.
            this.firstMouseDown = true;
            this.viewLoaded = true;
            this.marqueeProgressBar.Properties.ShowTitle = true;
            this.marqueeProgressBar.Text = Properties.Resources.GPV_WaitText;
            if (AbstractController.getInstance() != null)
            {
                // The progress handlers are attached only after OnLaunchGroupPermissions returns,
                // so progress raised during launch does not reach this view.
                AbstractController.m_instance.StartProgress += OnStartProgress;
                AbstractController.m_instance.FinishProgress += OnFinishProgress;
            }
        }

        /// <summary>
        /// Triggered when progress of some method is beginning
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStartProgress(object sender, EventArgs e)
        {
            // Progress events can arrive off the UI thread, so they are marshalled back with a
            // blocking Invoke before any control is touched.
            if (this.InvokeRequired)
            {
                Invoke(new UpdateProgress(OnStartProgress), new object[] { sender, e });
                return;
            }
            // Only progress raised by this view, or raised with no sender, is shown here. Progress
            // from other senders is ignored.
            if (sender != null && sender != this)
            {
                return;
            }
            // If the bar is already visible for the current group load, repeated start events
            // change nothing.
            if (this.isGroupDataIsloading && this.marqueeProgressBar.Visible)
            {
                return;
            }
            if (this.isGroupDataIsloading)
            {
                this.GroupsGrid.Enabled = false;
            }
            ContentsTree.Visible = false;
            if (this.selectedGroup != null)
                this.marqueeProgressBar.Text = string.Format(Properties.Resources.GPV_WaitText, this.selectedGroup.GroupName);
            else this.marqueeProgressBar.Text = Properties.Resources.GPV_Loading;
            this.marqueeProgressBar.Visible = true;
            if (this.isGroupDataIsloading)
            {
                // This pumps pending messages so the progress bar paints before the synchronous
                // group load goes on. It happens only during a group change, when the group grid
                // has already been disabled above.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Triggered when the progess of some method is about to finish
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFinishProgress(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                Invoke(new UpdateProgress(OnFinishProgress), new object[] { sender, e });
                return;
            }
            if (sender != null && sender != this)
            {
                return;
            }
            // While a group is loading, finish events are dropped. RequestProcessAction hides the
            // bar itself once the load ends.
            if (this.isGroupDataIsloading)
            {
                return;
            }
            this.marqueeProgressBar.Visible = false;
            this.GroupsGrid.Enabled = true;
            ContentsTree.Visible = true;
        }

        /// <summary>
        /// Load the initial group data once the view is shown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GroupPermissionsView_Shown(object sender, EventArgs e)
        {
            // Shown fires after Load, so the groups and the selection set by the presenter's
            // launch are already available here.
            this.LoadInitialGroupData();
        }

        /// <summary>
        /// Triggered on Apply button click,
        /// set changes
        /// </summary>
        private void ApplyButton_Click(object sender, EventArgs e)
        {
            // The controls are disabled while the presenter applies, because ProcessAction runs
            // synchronously. They are turned back on before DialogResult is set, so the form
            // closes if it was shown modally.
            this.GroupsGrid.Enabled = false;
            this.ContentsTree.Enabled = false;
            this.ApplyButton.Enabled = false;
            
            this.CurrentAction = GroupPermissionAction.Apply;
            
            this.GroupsGrid.Enabled = true;
            this.ContentsTree.Enabled = true;
            this.ApplyButton.Enabled = true;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Triggered on cancel button click,so no need to persist
        /// changes
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Cancel goes through the presenter the same way Apply does, with the controls
            // disabled until it returns.
            this.GroupsGrid.Enabled = false;
            this.ContentsTree.Enabled = false;
            this.ApplyButton.Enabled = false;
            
            this.CurrentAction = GroupPermissionAction.Cancel;
            
            this.GroupsGrid.Enabled = true;
            this.ContentsTree.Enabled = true;
            this.ApplyButton.Enabled = true;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// This delegate matches the progress handlers' signature, so they can re-invoke themselves
        /// through Invoke.
        /// </summary>
        private delegate void UpdateProgress(object sender, EventArgs e);

        #region IView Members
        /// <summary>
        /// Exposes ProcessAction event
        /// </summary>

        public event EventHandler<EventArgs> ProcessAction;
        #endregion
    }
}
