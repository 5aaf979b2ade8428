/*
 * Shows workspace participants in a DevExpress grid and turns user actions into events. It
 * implements IParticipantList2 for a ParticipantListPresenter that it creates itself, so the
 * presenter fills the grid through Participants and reads selections back. Rows whose Action is
 * 'Deleted' are filtered out unless MarkDeleted is set. Custom drawing paints the key-contact,
 * action and declaration icons. Mouse handlers start dragging the selected participants once the
 * pointer moves more than 3 pixels. Export binds the rows to a hidden second grid and writes that
 * grid to XLS or CSV, going through a temp file for long paths.
 */
namespace ParticipantManager.Views
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    using Lanvivio.Client.BaseUI.Messaging;
    using Lanvivio.Client.ClientCommon;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.ILResources;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.LongPaths;
    using ParticipantManager.Presenters;
    using ParticipantManager.Presenters.BulkJob;
    using ParticipantManager.Views.BulkJob;

    public partial class ParticipantListView2 : DevExpress.XtraEditors.XtraUserControl, IParticipantList2
    {
        /// <summary>
        /// Client point of the last mouse-down. MouseMove measures distance from it to decide when
        /// a drag starts.
        /// </summary>
        private Point m_dragPt;
        /// <summary>
        /// Set once a drag has started so later moves during the same press do not start another.
        /// MouseDown and MouseUp clear it.
        /// </summary>
        private bool m_beginDrag;
        /// <summary>
        /// Created in the constructor with this view. It is exposed read-only through Presenter.
        /// </summary>
        private ParticipantManager.Presenters.ParticipantListPresenter m_presenter;
        /// <summary>
        /// Only stored here. The IsArcEnabled setter reads it, so it must be set before
        /// IsArcEnabled to have any effect.
        /// </summary>
        private bool declarationEnabled;
        /// <summary>
        /// When false, both the Participants setter and RepaintChangedOption hide rows whose Action
        /// is 'Deleted'.
        /// </summary>
        private bool markDeleted;

        /// <summary>
        /// Raised with the current selection when the selection changes and when the control gains
        /// focus. The Participants array is null if no rows are selected.
        /// </summary>
        public event EventHandler<GroupSelectedArg> ParticipantSelected;

        public event EventHandler<EventArgs> AddUser;
        public event EventHandler<EventArgs> EditUser;
        public event EventHandler<EventArgs> DeleteUser;
        public event EventHandler<EventArgs> CopyUser;
        public event EventHandler<EventArgs> Undelete;
        public event EventHandler<System.EventArgs> EditGroupMember;

        /// <summary>
        /// The resource culture is set first so every caption below is read in the current thread's
        /// culture. The presenter is built after InitializeComponent, so the controls already exist
        /// when it receives this view.
        /// </summary>
        public ParticipantListView2()
        {
            ParticipantManager.Views.Properties.Resources.Culture = Thread.CurrentThread.CurrentCulture;
            InitializeComponent();
            m_presenter = new ParticipantListPresenter(this);

            //Fill column header captions
            colName.Caption = ParticipantManager.Views.Properties.Resources.PLV_ColName;
            colOrg.Caption = ParticipantManager.Views.Properties.Resources.PLV_ColOrg;
            colPhone.Caption = ParticipantManager.Views.Properties.Resources.PLV_ColPhone;
            colEMail.Caption = ParticipantManager.Views.Properties.Resources.PLV_ColEMail;
            colStatus.Caption = ParticipantManager.Views.Properties.Resources.PLV_ColStatus;
            colRole.Caption = ParticipantManager.Views.Properties.Resources.PLV_ColRole;
            colLastAccessDate.Caption = ParticipantManager.Views.Properties.Resources.PLV_ColLastAccessDate;
            colAction.Caption = ParticipantManager.Views.Properties.Resources.PLV_ColAction;
            // Left blank because gridViewParticipants_CustomDrawColumnHeader paints an icon in
            // this header instead of text.
            colDeclarationIcon.Caption = string.Empty;

            colFirstName.Caption = ParticipantManager.Views.Properties.Resources.MRT_ColFName;
            colLastName.Caption = ParticipantManager.Views.Properties.Resources.MRT_ColLName;
            colOrganization.Caption = ParticipantManager.Views.Properties.Resources.PLV_ColOrg;
            colPhone1.Caption = ParticipantManager.Views.Properties.Resources.PLV_ColPhone;
            colEmailID.Caption = ParticipantManager.Views.Properties.Resources.PLV_ColEMail;
            colRole1.Caption = ParticipantManager.Views.Properties.Resources.PLV_ColRole;
            colStatus1.Caption = ParticipantManager.Views.Properties.Resources.PLV_ColStatus;
            colLastAccessDate1.Caption = ParticipantManager.Views.Properties.Resources.PLV_ColLastAccessDate;
            colKeyContact.Caption = ParticipantManager.Views.Properties.Resources.PLV_ColKey;
            colGroupMemberRoles.Caption = ParticipantManager.Views.Properties.Resources.PLV_GroupMemberRoles;
            colGroupMemberRoles1.Caption = ParticipantManager.Views.Properties.Resources.PLV_GroupMemberRoles;

            //Fill popup menu item captions
            barmenu_Copy.Caption = ParticipantManager.Views.Properties.Resources.PLV_CMenuCopy;
            barmenu_Edit.Caption = ParticipantManager.Views.Properties.Resources.PLV_CMenuEdit;
            barmenu_Delete.Caption = ParticipantManager.Views.Properties.Resources.PLV_CMenuDelete;
            barmenu_Undelete.Caption = ParticipantManager.Views.Properties.Resources.PLV_CMenuUndelete;
            barmenu_EditMemberRole.Caption = ParticipantManager.Views.Properties.Resources.PLV_CMenuEditMemberRole;
            //Fill save dialog file filter
            savefileExport.Filter = ILResources.GetString("BulkExport_ExcelCSVFilter");
            savefileExport.RestoreDirectory = true;

            // Column header menus are turned off. gridViewParticipants_ShowGridMenu opens the
            // participant popup only for clicks on a row.
            gridViewParticipants.OptionsMenu.EnableColumnMenu = false;
        }

        /// <summary>
        /// Write-only flag. Changing it later does not update column visibility; only the next
        /// IsArcEnabled assignment does.
        /// </summary>
        public bool DeclarationEnabled
        {
            set { this.declarationEnabled = value; }
        }

        /// <summary>
        /// Both declaration columns, in the list and in the export grid, are shown only when this
        /// value and declarationEnabled are both true. For example, IsArcEnabled = true while
        /// DeclarationEnabled is false hides both.
        /// </summary>
        public bool IsArcEnabled
        {
            set 
            {
                if (value && this.declarationEnabled == true)
                {
                    this.colDeclarationIcon.Visible = true;
                    this.colDeclarationChild.Visible = true;
                }
                else
                {
                    this.colDeclarationIcon.Visible = false;
                    this.colDeclarationChild.Visible = false;
                }
            }
        }

        public ParticipantListPresenter Presenter
        {
            get { return m_presenter; }
        }

        #region IParticipantList2 Members
        #region Properties
        /// <summary>
        /// The getter casts the grid's DataSource to an array. It returns null while the designer's
        /// binding source is still bound, or whenever the source is not an IUIParticipant array.
        /// </summary>
        public IUIParticipant[] Participants
        {
            get
            {
                return gridParticipants.DataSource as IUIParticipant[];
            }
            set
            {
                // Each assignment rebinds, then reapplies the deleted-row filter according to
                // markDeleted, then clears the selection so the new rows start unselected.
                gridParticipants.DataSource = value;

                //Bug 108345 - add code to filter by deleted users when MarkDeleted=false and vice versa
                if (!markDeleted)
                {
                    // A non-column filter is separate from column filters and uses this criteria
                    // text to hide every row whose Action is 'Deleted'.
                    gridViewParticipants.ActiveFilter.NonColumnFilter = "[Action] != 'Deleted'";
                }
                else
                {
                    gridViewParticipants.ActiveFilter.NonColumnFilter = "";
                }

                //need to disable Focused Row to show m_beginDrag property
                gridViewParticipants.OptionsSelection.EnableAppearanceFocusedRow = false;
                gridViewParticipants.ClearSelection();
            }
        }

        public IUIParticipant FocusedParticipant
        {
            get
            {
                // Null when the focused handle has no IUIParticipant behind it, for example when
                // the grid is empty.
                return gridViewParticipants.GetRow(gridViewParticipants.FocusedRowHandle) as IUIParticipant;
            }
        }

        public IUIParticipant[] SelectedParticipants
        {
            get
            {
                // Returns null rather than an empty array when nothing is selected.
                return this.getSelectedParticipants();
            }
        }
        #endregion

        #region Methods

        public void RefreshParticipantsView()
        {
            // Re-reads the bound array so changes made to the participant objects show in the
            // grid.
            this.gridParticipants.RefreshDataSource();
        }

        public void AddEditUser(IUIWorkspace workspace, IUIParticipant participant)
        {
            // The dialog is modal, so this call returns only after it closes.
            AddParticipantView dlg = new AddParticipantView(workspace.Workspace, participant);

            dlg.ShowDialog(this);
        }

        /// <summary>
        /// Returns false without asking for null or empty input. Several users get a
        /// count-formatted message followed by a confirmation line; a single user is named by
        /// FullName. The result is true only for Yes.
        /// </summary>
        public bool PromptDeleteUsers(IUIParticipant[] users)
        {
            if (users == null || users.Length == 0)
            {
                return false;
            }

            string msg = string.Empty;

            if (users.Length > 1)
            {
                msg = string.Format(ParticipantManager.Views.Properties.Resources.PLV_NoSelDelUsers, users.Length) +
                      Environment.NewLine + Environment.NewLine +
                      ParticipantManager.Views.Properties.Resources.PLV_DeleteUsers;
            }
            else
            {
                msg = string.Format(ParticipantManager.Views.Properties.Resources.PLV_DeleteUser,
                                    users[0].FullName);
            }

            return ILMessageBox.Show(this,
                                   msg,
                                   ParticipantManager.Views.Properties.Resources.PMV_Title,
                                   MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question) == DialogResult.Yes;

        }

        /// <summary>
        /// Follows the same pattern as PromptDeleteUsers, but a single user is named by
        /// User.DisplayName instead of FullName.
        /// </summary>
        public bool PromptRemoveUsers(IUIParticipant[] users)
        {
            if (users == null || users.Length == 0)
            {
                return false;
            }

            string msg = string.Empty;

            if (users.Length > 1)
            {
                msg = string.Format(ParticipantManager.Views.Properties.Resources.PLV_NoSelRemUsers, users.Length) +
                      Environment.NewLine + Environment.NewLine +
                      ParticipantManager.Views.Properties.Resources.PLV_RemoveUsers;
            }
            else
            {
                msg = string.Format(ParticipantManager.Views.Properties.Resources.PLV_RemoveUser,
                                    users[0].User.DisplayName);
            }

            return ILMessageBox.Show(this,
                                   msg,
                                   ParticipantManager.Views.Properties.Resources.PMV_Title,
                                   MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question) == DialogResult.Yes;


        }

        /// <summary>
        /// Runs the bulk user wizard modally. The workspace-updated notification is raised only
        /// when the wizard returns OK and the workspace, or its Workspace, is null.
        /// </summary>
        public void ShowImportWizard(IUIWorkspace workspace, OperationType opType)
        {
            BulkUserJobWizard dlg = new BulkUserJobWizard(workspace.Workspace, opType);
            DialogResult res = dlg.ShowDialog(this);

            if (DialogResult.OK == res)
            {
                if (workspace == null || workspace.Workspace == null )
                {
                    CommonData.Instance().RaiseWorkspaceUpdated(this, null);
                }
            }
        }

        /// <summary>
        /// Same flow as ShowImportWizard, using the group wizard.
        /// </summary>
        public void ShowGroupImportWizard(IUIWorkspace workspace, OperationType opType)
        {
            BulkGroupJobWizard dlg = new BulkGroupJobWizard(workspace.Workspace, opType);
            DialogResult res = dlg.ShowDialog(this);

            if (DialogResult.OK == res)
            {
                if (workspace == null || workspace.Workspace == null)
                {
                    CommonData.Instance().RaiseWorkspaceUpdated(this, null);
                }
            }
        }

        /// <summary>
        /// With no rows it shows a notice and writes nothing. Otherwise it asks for a target path,
        /// resolves the full path, then exports through the hidden grid.
        /// </summary>
        public void ExportParticipants(IUIExportParticipant[] users)
        {
            if (users == null || users.Length == 0)
            {
                ILMessageBox.Show(this,
                                ParticipantManager.Views.Properties.Resources.PLV_NoUsersToExport,
                                ParticipantManager.Views.Properties.Resources.PMV_Title,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return;
            }

            string filePath = string.Empty;
            try
            {
                // Reset clears the previous file name and settings, which is why the filter is set
                // again afterwards. ValidateNames = false lets the dialog return names it would
                // otherwise reject, and GetFullPathIO then resolves them.
                savefileExport.Reset();
                savefileExport.ValidateNames = false;
                savefileExport.Filter = ILResources.GetString("BulkExport_ExcelCSVFilter");

				if (savefileExport.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    filePath = CommonUtilities.GetFullPathIO(savefileExport.FileName);                    
                }
                catch (NotSupportedException)
                {
                    // After this message the method calls itself to ask for a path again. When
                    // that inner call returns, filePath here is still empty, so the export block
                    // below is skipped for this call.
                    ILMessageBox.Show(ILResources.GetString("FileOpenSave_LongPath_Error"),
                                ParticipantManager.Views.Properties.Resources.PMV_Title,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                    this.ExportParticipants(users);
                }
                
            }
            catch (Exception ex)
            {
                // Any other failure while choosing the file is logged and reported, and nothing is
                // written.
                ILCException.HandleException(ex);
                ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"),
                            ParticipantManager.Views.Properties.Resources.PMV_Title,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                return;
            }
            

            if (!string.IsNullOrEmpty(filePath))
            {
                // gridExport is never shown. Binding the rows to it lets its own column set and
                // order shape the exported file.
                gridExport.DataSource = users;
                
                try
                {
                    string extension = Path.GetExtension(filePath);
                    // With no extension, FilterIndex (1-based) decides the format: 1 gives .xls,
                    // anything else gives .csv. For example, "report" chosen with the second
                    // filter becomes "report.csv".
                    if (string.IsNullOrEmpty(extension))
                    {
                        if (savefileExport.FilterIndex == 1)
                        {
                            extension = ".xls";
                            filePath = filePath + ".xls";
                        }
                        else
                        {
                            extension = ".csv";
                            filePath = filePath + ".csv";
                        }
                    }

                    string tmpFile = filePath;
                    bool moveFile = false;
                    // For paths IsLongPathExcel flags, the export goes to a temp file with the
                    // same extension. MoveLongFile then moves it to the chosen path.
                    if (CommonUtilities.IsLongPathExcel(filePath))
                    {
                        tmpFile = CommonUtilities.GetTempFileName(Path.GetExtension(filePath));
                        moveFile = true;
                    }

                    // The comparison ignores case, and both .xls and .xlsx go through ExportToXls.
                    // Every other extension is written as comma-separated text.
                    if ((string.Compare(extension, ".xls", true) == 0) || (string.Compare(extension, ".xlsx", true) == 0))
                    {
                        gridExport.ExportToXls(tmpFile);
                    }
                    else
                    {
                        gridExport.ExportToText(tmpFile, ",", true);
                    }

                    if (moveFile)
                    {
                        CommonUtilities.MoveLongFile(tmpFile, filePath);
                    }

                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);
                    string msg = string.Format(ParticipantManager.Views.Properties.Resources.PLV_ExportError,
                                                             ex.Message);
                    // The inner exception's message replaces the outer one in the error text
                    // whenever there is one.
                    if (ex.InnerException != null)
                    {
                        msg = string.Format(ParticipantManager.Views.Properties.Resources.PLV_ExportError,
                                                                 ex.InnerException.Message);
                    }
                    ILMessageBox.Show(this, msg, ParticipantManager.Views.Properties.Resources.PMV_Title, 
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }
        #endregion
        #endregion

        public bool HasFocus
        {
            // True when this control or any of its children holds focus.
            get { return ContainsFocus; }
        }

        /// <summary>
        /// Maps selected row handles to participants in selection order. An entry is null if its
        /// handle has no IUIParticipant row. With no selection the result is null.
        /// </summary>
        private IUIParticipant[] getSelectedParticipants()
        {
            int[] handles = gridViewParticipants.GetSelectedRows();
            if (handles == null || handles.Length == 0)
            {
                return null;
            }

            IUIParticipant[] participants = new IUIParticipant[handles.Length];
            for (int i = 0; i < handles.Length; i++)
            {
                participants[i] = gridViewParticipants.GetRow(handles[i]) as IUIParticipant;
            }

            return participants;
        }

        private void gridParticipants_DragOver(object sender, DragEventArgs e)
        {
            // Rejects every drop onto the grid; the grid only acts as a drag source.
            e.Effect = DragDropEffects.None;
        }

        private void gridParticipants_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the press point and resets the drag flag. The focused-row highlight is
            // turned on here because the Participants setter turns it off.
            m_dragPt = e.Location;
            m_beginDrag = false;
            gridViewParticipants.OptionsSelection.EnableAppearanceFocusedRow = true;
        }

        private void gridParticipants_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts only with the left button, when no drag is running yet, over a row,
            // and after moving more than 3 pixels on either axis. For example, a press at (10,10)
            // then a move to (14,10) gives an X difference of 4 and starts it; a move to (12,12)
            // does not.
            if (e.Button == MouseButtons.Left && !m_beginDrag)
            {
                GridHitInfo hit = gridViewParticipants.CalcHitInfo(e.X, e.Y);
                if (!hit.InRow)
                {
                    return;
                }

                if (Math.Abs(m_dragPt.X - e.X) > 3 || Math.Abs(m_dragPt.Y - e.Y) > 3)
                {
                    IUIParticipant[] selParticipants = getSelectedParticipants();
                    if (selParticipants != null && selParticipants.Length != 0)
                    {
                        m_beginDrag = true;
                        // The flag is set before DoDragDrop, which runs the drag loop. Later moves
                        // in the same press then do not start a second drag.
                        gridParticipants.DoDragDrop(getSelectedParticipants(), DragDropEffects.All);
                    }
                }
            }
        }

        private void gridParticipants_MouseUp(object sender, MouseEventArgs e)
        {
            m_beginDrag = false;
        }

        private void gridViewParticipants_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Rows without a participant, such as empty handles, keep the default drawing.
            IUIParticipant info = gridViewParticipants.GetRow(e.RowHandle) as IUIParticipant;
            if (info == null)
            {
                return;
            }

            if (e.Column == colKeyContact)
            {
                // The key-contact image is drawn only for key contacts, centred horizontally at
                // the cell top. For example, a 22-pixel cell and a 16-pixel image give an offset
                // of 3.
                if (info.KeyContact)
                {
                    Image image = Properties.Resources.KeyContact;
                    Rectangle r = e.Bounds;

                    if (image != null)
                    {
                        int x = (r.Width - image.Width) / 2;
                        e.Graphics.DrawImage(image, r.Left + x, r.Top,
                            image.Width, image.Height);
                    }
                }
            }
            else if (e.Column == colAction)
            {
                Image image = null;

                // Added and Created use image 0, Updated and the user-role update use image 1,
                // Cloned uses image 2. Other statuses draw no icon, but their text is still
                // shifted.
                switch (info.Action)
                {
                    case ChangeStatus.Added:
                    case ChangeStatus.Created:
                        image = imagesActions.Images[0];
                        break;

                    case ChangeStatus.Updated:
                    case ChangeStatus.WORKSPACE_USER_GROUP_UPDATE_USER_ROLE:
                        image = imagesActions.Images[1];
                        break;

                    case ChangeStatus.Cloned:
                        image = imagesActions.Images[2];
                        break;
                }

                Rectangle r = e.Bounds;

                if (image != null)
                {
                    e.Graphics.DrawImage(image, r.Left, r.Top, r.Height, r.Height);
                }

                // The text starts after a square icon slot one row-height wide plus a 4-pixel gap,
                // whether or not an icon was drawn. For example, bounds 72 wide and 18 high leave
                // text at Left + 22 with width 50.
                r.Width -= r.Height + 4;
                r.X += r.Height + 4;

                string str = ILResources.GetEnumString(info.Action);

                e.Appearance.DrawString(e.Cache, str, r);

                // Handled suppresses the default cell text, which would otherwise draw over the
                // icon and localized string.
                e.Handled = true;
            }
            if (e.Column == colDeclarationIcon)
            {
                // The warning image is the default for any declaration that is neither PRIVATE nor
                // PUBLIC.
                Image image = Properties.Resources.warningPvP;
                if (info.Declaration == UserDeclarationType.PRIVATE)
                {
                    image = Properties.Resources.privatePvP;
                }
                else if (info.Declaration == UserDeclarationType.PUBLIC)
                {
                    image = Properties.Resources.publicPvP;
                }

                Rectangle r = e.Bounds;
                if (image != null)
                {
                    int x = (r.Width - image.Width) / 2;
                    e.Graphics.DrawImage(image, r.Left + x, r.Top,
                        image.Width, image.Height);
                }
                e.Handled = true;
            }
        }

        private void gridViewParticipants_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            // Focuses the view first. Then, only for a right-click on a row, each menu item is
            // enabled from the current action set and the popup opens at the screen position of
            // the click.
            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }

            if (!view.IsFocusedView)
            {
                view.Focus();
            }

            GridHitInfo hit = view.CalcHitInfo(e.Point);
            if (hit.InRow)
            {
                ICollection<AvailableActions> availableActions = CommonData.Instance().CurrentActions;

                barmenu_Copy.Enabled = availableActions.Contains(AvailableActions.Copy);
                barmenu_Edit.Enabled = availableActions.Contains(AvailableActions.UPDATEUSER);
                barmenu_Delete.Enabled = availableActions.Contains(AvailableActions.Delete);
                // Undelete is enabled by the AddUser permission, not by a separate undelete
                // action.
                barmenu_Undelete.Enabled = availableActions.Contains(AvailableActions.AddUser);
                barmenu_EditMemberRole.Enabled = availableActions.Contains(AvailableActions.EditGroupMemberRoles);

                popupMenuParticipants.ShowPopup(this.PointToScreen(e.Point));
            }
        }

        private void barmenu_Edit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Forwards to the presenter's subscriber, with the menu item as sender.
            if (EditUser != null)
            {
                EditUser(sender, e);
            }
        }

        private void barmenu_Delete_ItemClick(object sender, ItemClickEventArgs e)
        {

            if (DeleteUser != null)
            {
                DeleteUser(sender, e);
            }
        }

        /// <summary>
        /// Stores the flag and reapplies the filter at once, so toggling it updates the visible
        /// rows.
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
        /// Clears the filter, then reapplies the deleted-row filter only when rows exist. With zero
        /// rows the filter stays cleared until the Participants setter runs again. Finally every
        /// row is redrawn.
        /// </summary>
        private void RepaintChangedOption()
        {
            if (gridViewParticipants == null)
                return;
            if (gridViewParticipants.ActiveFilter != null)
                gridViewParticipants.ActiveFilter.Clear();

            if (gridViewParticipants.RowCount < 1)
                return;
            if (gridViewParticipants.ActiveFilter != null)
            {
                gridViewParticipants.ActiveFilter.NonColumnFilter =
                     (this.markDeleted) ? "" : "[Action] != 'Deleted'";
            }

            for (int i = 0; i < gridViewParticipants.RowCount; i++)
                gridViewParticipants.RefreshRow(i);
        }

        private void gridViewParticipants_DoubleClick(object sender, EventArgs e)
        {
            // Converts the cursor's screen position into this control's coordinates before
            // hit-testing, because the event carries no location.
            Point pt = Cursor.Position;
            pt = PointToClient(pt);

            GridHitInfo hit = gridViewParticipants.CalcHitInfo(pt);
            if (!hit.InRow)
            {
                return;
            }

            // Uses the same UPDATEUSER permission that enables the Edit menu item, so a
            // double-click never edits when the menu would not allow it.
            if (CommonData.Instance().CurrentActions.Contains(AvailableActions.UPDATEUSER) && EditUser != null)
            {
                EditUser(sender, e);
            }
        }

        private void barmenu_Copy_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CopyUser != null)
            {
                CopyUser(sender, e);
            }
        }

        private void barmenu_Undelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (Undelete != null)
            {
                Undelete(sender, e);
            }
        }

        private void gridViewParticipants_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Nothing is built when there are no subscribers.
            if (ParticipantSelected != null)
            {
                GroupSelectedArg arg = new GroupSelectedArg();
                arg.Participants = this.getSelectedParticipants();

                ParticipantSelected(sender, arg);
            }
        }

        private void ParticipantListView2_Enter(object sender, EventArgs e)
        {
            // Re-sends the current selection when focus enters the control, so listeners stay in
            // step after focus returns.
            if (ParticipantSelected != null)
            {
                GroupSelectedArg arg = new GroupSelectedArg();
                arg.Participants = this.getSelectedParticipants();

                ParticipantSelected(sender, arg);
            }
        }

        private void barmenu_EditMemberRole_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (EditGroupMember != null)
            {
                // Unlike the other menu handlers, this one passes the view itself as sender.
                EditGroupMember(this, e);
            }
        }

        /// <summary>
        /// When shown, the list column moves to visible index 5. The export column is placed at
        /// index 7 or hidden with -1, and the Edit Member Role menu item follows the same
        /// visibility.
        /// </summary>
        public bool ShowGroupMemberRoles
        {
            get
            {
                return this.colGroupMemberRoles.Visible;
            }
            set
            {
                this.colGroupMemberRoles.Visible = value;
                if (this.colGroupMemberRoles.Visible)
                {
                    this.colGroupMemberRoles.VisibleIndex = 5;
                }
                // The export grid has its own column, shown and hidden together with this one.
                this.colGroupMemberRoles1.VisibleIndex = value ? 7 : -1;
                this.barmenu_EditMemberRole.Visibility = value ? DevExpress.XtraBars.BarItemVisibility.Always :
                                                                 DevExpress.XtraBars.BarItemVisibility.Never;
            }
        }

        private void GridViewToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Supplies tooltips only when none is set yet and the pointer is over the participant
            // grid.
            if (e.Info == null && e.SelectedControl == this.gridParticipants)
            {
                GridView view = this.gridParticipants.FocusedView as GridView;
                GridHitInfo hi = view.CalcHitInfo(e.ControlMousePosition);
                IUIParticipant row = view.GetRow(hi.RowHandle) as IUIParticipant;
                // A tooltip appears only over a data cell in the declaration column. Its text
                // depends on whether the declaration is PRIVATE, PUBLIC or neither.
                if (row != null && hi.InRowCell && hi.Column != null && hi.Column == colDeclarationIcon)
                {
                    // Set tooltip text
                    string text = string.Empty;
                    if (row.Declaration == UserDeclarationType.PRIVATE)
                    {
                        text = ParticipantManager.Views.Properties.Resources.PLV_PrivateToolTip;
                    }
                    else if (row.Declaration == UserDeclarationType.PUBLIC)
                    {
                        text = ParticipantManager.Views.Properties.Resources.PLV_PublicToolTip;
                    }
                    else
                    {
                        text = ParticipantManager.Views.Properties.Resources.PLV_UnDeclaredToolTip;
                    }

                    // The id joins the row handle and column, so the tooltip changes when the
                    // pointer moves to another cell.
                    string id = hi.RowHandle.ToString() + " - " + hi.Column.ToString();
                    e.Info = new ToolTipControlInfo(id, text);
                }
            }
        }

        private void gridViewParticipants_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            // Draws the default header first, then the private icon 4 pixels below the top,
            // centred. It also sets the column tooltip; the event is handled only when the image
            // exists.
            if (e.Column == colDeclarationIcon)
            {
                Image image = Properties.Resources.privatePvP;

                Rectangle r = e.Bounds;
                if (image != null)
                {
                    int x = (r.Width - image.Width) / 2;

                    e.Painter.DrawObject(e.Info);
                    e.Graphics.DrawImage(image, r.Left + x, r.Top+4, image.Width, image.Height);

                    e.Column.ToolTip = ParticipantManager.Views.Properties.Resources.PLV_PrivateColumnToolTip;

                    e.Handled = true;
                }
            }
        }

        private void gridViewParticipants_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            // Rejects dropping a dragged column at a negative index, which is outside the header
            // row.
            if (e.DragObject is GridColumn && e.DropInfo.Index < 0)
            {
                e.DropInfo.Valid = false;
            }
        }

        /// <summary>
        /// Subscribed in InitializeComponent; does nothing.
        /// </summary>
        private void ParticipantListView2_Load(object sender, EventArgs e)
        {
        }
    }
}
