/*
 * A DevExpress user control that serves as one step of a bulk-job wizard and lists import groups
 * in a grid. The constructor localizes the column captions, shows the group-specific columns only
 * when the import context is Groups, and then creates its presenter with this view. Data arrives
 * through the write-only Groups and GroupTypes setters. Grid activity goes back out through
 * events: a finished row edit raises GroupUpdated, a click on the custom-field link cell raises
 * EditGroupCustomFields, and EnableNextBtn forwards to EnableNext for the wizard.
 */
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ParticipantManager.Presenters;
using ParticipantManager.Presenters.BulkJob;
using ParticipantManager.Views.Properties;
using WinForms = System.Windows.Forms;

namespace ParticipantManager.Views.BulkJob
{
    public partial class GroupResultsTab : DevExpress.XtraEditors.XtraUserControl, IGroupResultsTab, IWizardTab
    {
        private GroupResultsTabPresenter m_presenter = null;
        private IBulkJobWizard m_parent;

        /// <summary>
        /// InitializeComponent must run before the caption and visibility assignments, because the
        /// column objects are created inside it.
        /// </summary>
        public GroupResultsTab(IBulkJobWizard parentView, ImportObjectTypes importObjectContext)
        {
            m_parent = parentView;

            InitializeComponent();

            this.colName.Caption = Resources.GRT_ColName;
            this.colStatus.Caption = Resources.GRT_Status;
            this.colAllowSearch.Caption = Resources.GRT_AllowSearch;
            this.colDescription.Caption = Resources.GRT_GroupNote;

            this.colGroupType.Caption = Resources.GRT_GroupType;
            this.colGroupDefaultFolder.Caption = Resources.GRT_GroupDefaultFolder;

            this.importObjectContext = importObjectContext;
            // For Groups, five columns are shown: GroupType, AllowSearch, GroupNote,
            // GroupDefaultFolder and the custom-field link. For any other context they are hidden,
            // leaving only Validate, Name and Status.
            if (importObjectContext == ImportObjectTypes.Groups)
            {
                this.colGroupType.Visible = true;

                this.colAllowSearch.Visible = true;
                this.colDescription.Visible = true;
                this.colEditCustomFieldValues.Visible = true;

                this.colGroupDefaultFolder.Visible = true;
            }
            else
            {
                this.colGroupType.Visible = false;

                this.colAllowSearch.Visible = false;
                this.colDescription.Visible = false;
                this.colEditCustomFieldValues.Visible = false;

                this.colGroupDefaultFolder.Visible = false;

            }
            // The presenter is built last, so the columns are already configured when it receives
            // this view.
            m_presenter = new GroupResultsTabPresenter(this, importObjectContext);
        }

        public event System.EventHandler<System.EventArgs> GroupUpdated;

        public event System.EventHandler<System.EventArgs> EditGroupCustomFields;

        public IUIImportGroup[] Groups
        {
            set
            {
                // Assigning the array replaces the binding source that InitializeComponent set as
                // the grid's data source.
                gridGroups.DataSource = value;
            }
        }

        public List<WorkspaceUserGroupType> GroupTypes
        {
            set
            {                
                // The items are cleared first so that repeated assignments do not pile up; a null
                // list leaves the combo empty. Items are always added in the order PUBLIC,
                // Category, Team, whatever the order of the list. For example, [Team, PUBLIC]
                // yields PUBLIC (image 0) and then Team (image 2), each storing the enum cast to
                // int.
                GroupTypeComboEdit.Items.Clear();
                if (value != null)
                {
                    if (value.Contains(WorkspaceUserGroupType.PUBLIC))
                        GroupTypeComboEdit.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ILResources.GetEnumString(WorkspaceUserGroupType.PUBLIC), (int)WorkspaceUserGroupType.PUBLIC, 0));

                    if (value.Contains(WorkspaceUserGroupType.Category))
                        GroupTypeComboEdit.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ILResources.GetEnumString(WorkspaceUserGroupType.Category), (int)WorkspaceUserGroupType.Category, 1));

                    if (value.Contains(WorkspaceUserGroupType.Team))
                        GroupTypeComboEdit.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ILResources.GetEnumString(WorkspaceUserGroupType.Team), (int)WorkspaceUserGroupType.Team, 2));
                    
                }
            }
        }

        public void EnableNextBtn(bool enable)
        {
            // With no subscriber this does nothing.
            if (EnableNext != null)
            {
                EnableNext(this, new StatusEventArgs(enable));
            }
        }

        public bool GroupsCustomFieldsEnabled
        {
            set
            {
                // This can override the visibility chosen in the constructor for the current
                // import context.
                colEditCustomFieldValues.Visible = value;
            }
        }

        private void gridGroupsView_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            IUIImportGroup group = e.Row as IUIImportGroup;
            // The group itself is passed as the sender, with null event args, so handlers read the
            // edited group from the sender.
            if (this.GroupUpdated != null && group != null)
                this.GroupUpdated(group, null);
        }

        private void gridGroupsView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Rows that are not IUIImportGroup instances keep the grid's default drawing.
            IUIImportGroup group = gridGroupsView.GetRow(e.RowHandle) as IUIImportGroup;
            if (group == null)
                return;
            if (e.Column == this.colStatus)
            {
                System.Drawing.Image image = null;
                // NotChanged and Updated use image 0, INVALID and SyncFailed use image 1, and
                // ADDABLE uses image 2. Any other status draws no icon, but its text is still
                // shifted right.
                switch (group.DisplayStatus)
                {
                    case ChangeStatus.NotChanged:
                    case ChangeStatus.Updated:
                        image = this.imagesActions.Images[0];
                        break;
                    case ChangeStatus.INVALID:
                    case ChangeStatus.SyncFailed:
                        image = this.imagesActions.Images[1];
                        break;
                    case ChangeStatus.ADDABLE:
                        image = this.imagesActions.Images[2];
                        break;
                }

                Rectangle cellBounds = e.Bounds;

                // The icon is drawn as a square whose side equals the cell height, at the left
                // edge.
                if (image != null)
                    e.Graphics.DrawImage(image, cellBounds.Left, cellBounds.Top, cellBounds.Height, cellBounds.Height);

                // The text area starts after the icon plus a 4-pixel gap. For example, a cell 39
                // wide and 16 high leaves text starting 20 pixels in, with a width of 19.
                cellBounds.Width -= cellBounds.Height + 4;
                cellBounds.X += cellBounds.Height + 4;
                e.Appearance.DrawString(e.Cache, e.DisplayText, cellBounds);
                // Setting Handled stops the grid from drawing the cell's default content over this
                // drawing.
                e.Handled = true;
            }
            else if (e.Column == colEditCustomFieldValues)
            {
                // This column has no FieldName, so the link text comes only from this localized
                // label.
                e.DisplayText = Resources.GRT_EditCFValues;
            }
        }

        private void gridGroupsView_MouseDown(object sender, WinForms.MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null)
                return;

            GridHitInfo info = view.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));

            if (info.InRowCell)
            {
                // Check if we are opening CustomFields dialog
                if (info.Column.ColumnEdit == EditCustomFieldValuesButtonEdit)
                {
                    // The cell is recognized by its editor rather than by its column, so any
                    // column using that editor triggers the event. It is raised on mouse down,
                    // with the group as the sender and the mouse args passed along.
                    IUIImportGroup groupToUpdate = view.GetRow(info.RowHandle) as IUIImportGroup;

                    if (this.EditGroupCustomFields != null && groupToUpdate != null)
                    {
                        this.EditGroupCustomFields(groupToUpdate, e);
                    }
                }
            }
        }

        public void ShowMessage(string message)
        {
            // The message box caption is looked up through ILResources by key.
            ILMessageBox.Show(message, ILResources.GetString("ILWorkspaceBuilder"), WinForms.MessageBoxButtons.OK);
        }

        #region IWizardTab Members

        public IBulkJobWizard ParentView
        {
            get { return m_parent; }
        }

        public IBulkBasePresenter Presenter
        {
            get { return m_presenter; }
        }

        public event System.EventHandler<StatusEventArgs> EnableNext;

        public event System.EventHandler<StatusEventArgs> EnableBack;

        public string StepName
        {
            get { return Resources.GRT_StepName; }
        }

        public string StepDescription
        {
            get { return Resources.GRT_StepDesc; }
        }
        #endregion

        private Lanvivio.Common.ImportObjectTypes importObjectContext;
    }
}
