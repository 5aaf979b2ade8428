/*
 * Shows workspace participants in a DevExpress grid and keeps a second, hidden grid that is used
 * only to write exports to Excel or CSV files. The constructor creates a ParticipantListPresenter
 * bound to this view. Data comes in through Participants, and dialogs and prompts are opened on
 * request, while user gestures go out as events: selection, double-click, context-menu items and
 * drag. The markDeleted flag controls the row filter both when data is loaded and when MarkDeleted
 * changes. The mouse handlers share a drag start point and flag, and the custom-draw handlers
 * paint icons for the key-contact, action and declaration columns.
 */
namespace ParticipantManager.Views {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using Lanvivio.Client.BaseUI.Messaging;
    using Lanvivio.Client.ClientCommon;
    using Lanvivio.Common;
    using Lanvivio.Common.ILResources;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.LongPaths;
    using ParticipantManager.Presenters;
    using ParticipantManager.Presenters.BulkJob;
    using ParticipantManager.Views.BulkJob;
    using Path = Lanvivio.Common.Utilities.LongPaths.Path;
    using ParticipantManager.Views.Properties;

    /// <summary>
    /// Summary description for PariticipantList.
    /// </summary>
    public class ParticipantListView2 : XtraUserControl, IParticipantList2 {
        #region control declarations

        private System.ComponentModel.IContainer components;
        private GridControl gridParticipants;
        private GridView gridViewParticipants;
        private GridColumn colKeyContact;
        private GridColumn colName;
        private GridColumn colOrg;
        private GridColumn colPhone;
        private GridColumn colEMail;
        private GridColumn colStatus;
        private GridColumn colRole;
        private GridColumn colLastAccessDate;
        private GridColumn colAction;

        /// <summary>
        /// Mouse position recorded on MouseDown, used by MouseMove to measure how far the pointer
        /// has travelled before a drag starts.
        /// </summary>
        private Point m_dragPt;
        /// <summary>
        /// True once DoDragDrop has been started for the current press, so MouseMove does not start
        /// a second drag until MouseDown or MouseUp clears it.
        /// </summary>
        private bool m_beginDrag;

        private RepositoryItemCheckedComboBoxEdit repcheckedCombo;
        private BindingSource iUIParticipantBindingSource;
        private SaveFileDialog savefileExport;

        private ImageCollection imagesActions;
        private ImageCollection imagesPCols;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private PopupMenu popupMenuParticipants;
        private BarButtonItem barmenu_Delete;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barmenu_Copy;
        private BarButtonItem barmenu_Edit;
        private BarButtonItem barmenu_Undelete;
        private BarStaticItem barStaticItem1;
        /// <summary>
        /// Hidden grid (Visible = false) bound to export rows; ExportParticipants fills it and
        /// writes it to disk, so export columns are independent of the visible grid.
        /// </summary>
        private GridControl gridExport;
        private GridView gridViewExport;
        private GridColumn colEmailID;
        private GridColumn colFirstName;
        private GridColumn colLastName;
        private GridColumn colOrganization;
        private GridColumn colPhone1;
        private GridColumn colStatus1;
        private GridColumn colRole1;
        private GridColumn colLastAccessDate1;
        private BindingSource iUIExportParticipantBindingSource;
        private BindingSource groupsBindingSource;
        private GridColumn colGroupMemberRoles;
        private BarButtonItem barmenu_EditMemberRole;
        private GridColumn colDeclarationIcon;
        private ToolTipController GridViewToolTipController;
        private GridColumn colDeclarationChild;

        /// <summary>
        /// Created once in the constructor with this view and exposed read-only through Presenter.
        /// </summary>
        private ParticipantListPresenter m_presenter;

        #endregion

        #region public

        #region constructors

        public ParticipantListView2() {
            // The resource culture is set before InitializeComponent and before any caption is
            // read, so all captions and menu texts below come from the current thread's culture.
            Properties.Resources.Culture = Thread.CurrentThread.CurrentCulture;
            InitializeComponent();
            // instantiate presenter
            m_presenter = new ParticipantListPresenter(this);

            // set localized strings
            colName.Caption = Properties.Resources.PLV_ColName;
            colOrg.Caption = Properties.Resources.PLV_ColOrg;
            colPhone.Caption = Properties.Resources.PLV_ColPhone;
            colEMail.Caption = Properties.Resources.PLV_ColEMail;
            colStatus.Caption = Properties.Resources.PLV_ColStatus;
            colRole.Caption = Properties.Resources.PLV_ColRole;
            colLastAccessDate.Caption = Properties.Resources.PLV_ColLastAccessDate;
            colAction.Caption = Properties.Resources.PLV_ColAction;
            // The declaration column header gets no text because
            // gridViewParticipants_CustomDrawColumnHeader paints an image there instead.
            colDeclarationIcon.Caption = string.Empty;

            colFirstName.Caption = Properties.Resources.MRT_ColFName;
            colLastName.Caption = Properties.Resources.MRT_ColLName;
            colOrganization.Caption = Properties.Resources.PLV_ColOrg;
            colPhone1.Caption = Properties.Resources.PLV_ColPhone;
            colEmailID.Caption = Properties.Resources.PLV_ColEMail;
            colRole1.Caption = Properties.Resources.PLV_ColRole;
            colStatus1.Caption = Properties.Resources.PLV_ColStatus;
            colLastAccessDate1.Caption = Properties.Resources.PLV_ColLastAccessDate;
            colKeyContact.Caption = Properties.Resources.PLV_ColKey;
            colGroupMemberRoles.Caption = Properties.Resources.PLV_GroupMemberRoles;
            barmenu_Copy.Caption = Properties.Resources.PLV_CMenuCopy;
            barmenu_Edit.Caption = Properties.Resources.PLV_CMenuEdit;
            barmenu_Delete.Caption = Properties.Resources.PLV_CMenuDelete;
            barmenu_Undelete.Caption = Properties.Resources.PLV_CMenuUndelete;
            barmenu_EditMemberRole.Caption = Properties.Resources.PLV_CMenuEditMemberRole;

            // The filter text is localized here and applied again in ExportParticipants, because
            // SaveFileDialog.Reset clears it.
            savefileExport.Filter = Properties.Resources.PLV_ExportFilter;
            savefileExport.RestoreDirectory = true;
            // Turning off the column header menu leaves ShowGridMenu to open only the participant
            // popup.
            gridViewParticipants.OptionsMenu.EnableColumnMenu = false;
        }

        /// <summary>
        /// Read only by the IsArcEnabled setter, so DeclarationEnabled must be assigned before
        /// IsArcEnabled for the declaration columns to be shown.
        /// </summary>
        private bool declarationEnabled;
        public bool DeclarationEnabled {
            set { this.declarationEnabled = value; }

        }

        /// <summary>
        /// Both declaration columns, the icon column in the visible grid and the text column in the
        /// export grid, are shown only when this value and declarationEnabled are both true. The
        /// check is made at assignment time, so a later change to DeclarationEnabled has no effect
        /// until this is set again.
        /// </summary>
        public bool IsArcEnabled {
            set {
                if (value && this.declarationEnabled) {
                    colDeclarationIcon.Visible = true;
                    colDeclarationChild.Visible = true;
                } else {
                    colDeclarationIcon.Visible = false;
                    colDeclarationChild.Visible = false;
                }
            }
        }

        #endregion // constructors

        #region IParticipantList Implementation

        public ParticipantListPresenter Presenter {
            get {
                return m_presenter;
            }
        }

        // set the list of participants
        public IUIParticipant[] Participants {
            get {
                // Returns null when the data source is not an IUIParticipant array, for example
                // the binding source that InitializeComponent assigns before any data arrives.
                return gridParticipants.DataSource as IUIParticipant[];
            }

            set {
                gridParticipants.DataSource = value;
                // Rows whose Action is Deleted are hidden unless markDeleted is set; an empty
                // NonColumnFilter shows every row.
                if (!markDeleted) {
                    gridViewParticipants.ActiveFilter.NonColumnFilter = "[Action] != 'Deleted'";
                } else {
                    gridViewParticipants.ActiveFilter.NonColumnFilter = "";
                }

                // The focused-row highlight is switched off after each load so no row looks
                // focused until the user presses the mouse, which turns it back on in
                // gridParticipants_MouseDown.
                gridViewParticipants.OptionsSelection.EnableAppearanceFocusedRow = false;
                gridViewParticipants.ClearSelection();
            }
        }

        public IUIParticipant FocusedParticipant {
            get {
                // Reads the row at the grid's focused handle; gives null when that row is not an
                // IUIParticipant.
                return gridViewParticipants.GetRow(gridViewParticipants.FocusedRowHandle) as IUIParticipant;
            }
        }

        public IUIParticipant[] SelectedParticipants {
            get {
                // Returns null rather than an empty array when nothing is selected.
                return getSelectedParticipants();
            }
        }

        public void RefreshParticipantsView() {
            gridParticipants.RefreshDataSource();
        }

        /// <summary>
        /// Show the form for add/edit a user based on the passed user, optional
        /// </summary>
        /// <param name="participant"></param>
        public void AddEditUser(IUIWorkspace workspace, IUIParticipant participant) {
            // The dialog is built from the inner workspace object, so workspace must not be null;
            // participant is passed through as given.
            AddParticipantView view = new AddParticipantView(workspace.Workspace, participant);
            view.ShowDialog(this); // Modal
        }

        /// <summary>
        /// Returns false without showing any dialog for null or empty input. For several users the
        /// message uses the count followed by a second paragraph; for one user it names that user's
        /// FullName. Only a Yes answer returns true.
        /// </summary>
        public bool PromptDeleteUsers(IUIParticipant[] users) {
            if (users == null || users.Length == 0) {
                return false;
            }

            string msg = string.Empty;
            if (users.Length > 1) {
                msg = string.Format(Properties.Resources.PLV_NoSelDelUsers, users.Length) + Environment.NewLine + Environment.NewLine + Properties.Resources.PLV_DeleteUsers;
            } else {
                msg = string.Format(Properties.Resources.PLV_DeleteUser, users[0].FullName);
            }
            DialogResult result = ILMessageBox.Show(this, msg, Properties.Resources.PMV_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Same flow as PromptDeleteUsers, but a single user is named by User.DisplayName instead
        /// of FullName.
        /// </summary>
        public bool PromptRemoveUsers(IUIParticipant[] users) {
            if (users == null || users.Length == 0) {
                return false;
            }
            string msg = string.Empty;
            if (users.Length > 1) {
                msg = string.Format(Properties.Resources.PLV_NoSelRemUsers, users.Length) + Environment.NewLine + Environment.NewLine + Properties.Resources.PLV_RemoveUsers;
            } else {
                msg = string.Format(Properties.Resources.PLV_RemoveUser, users[0].User.DisplayName);
            }
            DialogResult result = ILMessageBox.Show(this, msg, Properties.Resources.PMV_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// The wizard is modal. After an OK result, the global workspace-updated notification is
        /// raised only when the passed wrapper holds no inner workspace.
        /// </summary>
        public void ShowImportWizard(IUIWorkspace workspace, OperationType opType) {
            BulkUserJobWizard dlg = new BulkUserJobWizard(workspace.Workspace, opType);

            DialogResult cmdResult = dlg.ShowDialog(this);

            if (DialogResult.OK == cmdResult) {
                if (workspace == null || workspace.Workspace == null) {
                    CommonData.Instance().RaiseWorkspaceUpdated(this, null);
                }
            }
        }

        /// <summary>
        /// Works like ShowImportWizard, but opens the group bulk-job wizard.
        /// </summary>
        public void ShowGroupImportWizard(IUIWorkspace workspace, OperationType opType) {
            BulkGroupJobWizard dlg = new BulkGroupJobWizard(workspace.Workspace, opType);

            DialogResult cmdResult = dlg.ShowDialog(this);

            if (DialogResult.OK == cmdResult) {
                if (workspace == null || workspace.Workspace == null) {
                    CommonData.Instance().RaiseWorkspaceUpdated(this, null);
                }
            }
        }

        public void ExportParticipants(IUIExportParticipant[] users) {
            // An empty or null list shows an information box and returns before any file dialog
            // opens.
            if (users == null || users.Length == 0) {
                // Show error
                ILMessageBox.Show(this, Properties.Resources.PLV_NoUsersToExport, Properties.Resources.PMV_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string filePath = string.Empty;
            try {
                // Reset clears any state left by an earlier export, so the filter and
                // RestoreDirectory are set again. ValidateNames is off so the dialog accepts names
                // that GetFullPathIO checks afterwards.
                savefileExport.Reset();
                savefileExport.Filter = Properties.Resources.PLV_ExportFilter;
                savefileExport.RestoreDirectory = true;
                savefileExport.ValidateNames = false;
                if (savefileExport.ShowDialog(this) != DialogResult.OK) {
                    return;
                }

                try {
                    filePath = CommonUtilities.GetFullPathIO(savefileExport.FileName);
                } catch (NotSupportedException) {
                    // A NotSupportedException from the path check shows the long-path message and
                    // reopens the dialog by calling this method again. When that inner call
                    // returns, filePath is still empty, so this call stops at the empty-path check
                    // below.
                    ILMessageBox.Show(ILResources.GetString("FileOpenSave_LongPath_Error"),
                                 Properties.Resources.PMV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ExportParticipants(users);
                }

            } catch (Exception e) {
                // Any other failure while choosing the file is logged, reported as a load error,
                // and ends the export.
                ILCException.HandleException(e);
                ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Properties.Resources.PMV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrEmpty(filePath)) {
                return;
            }

            // The hidden export grid is rebound to the current rows just before writing, so each
            // export reflects only the users passed in.
            gridExport.DataSource = users;

            try {
                bool extensionChanged = false;
                if (!string.IsNullOrEmpty(filePath)) {
                    string extension = Path.GetExtension(filePath);
                    // Filter index 1 is the Excel entry; any other index means CSV.
                    string requestedNewExtension = (savefileExport.FilterIndex == 1 ? ".xls" : ".csv");
                    if (string.IsNullOrEmpty(extension)) {
                        // A name with no extension gets the format's extension, for example "list"
                        // with the CSV filter becomes "list.csv".
                        filePath = Path.ChangeExtension(filePath, requestedNewExtension);
                        extensionChanged = true;
                    }
                    else if (extension.ToLower() != requestedNewExtension) {
                        // A mismatched extension is changed only for Excel: "report.txt" becomes
                        // "report.txt.xls", while ".xlsx" is kept as chosen. For CSV a different
                        // extension such as ".txt" is left unchanged.
                        if (requestedNewExtension == ".xls" &&
                            extension.ToLower() != ".xlsx") {
                            filePath = filePath + requestedNewExtension;
                            extensionChanged = true;
                        }
                    }
                }

                // The dialog only saw the name the user typed, so when the name was extended here,
                // the new file's existence is checked and the user is asked before it is replaced.
                // A No answer reopens the dialog through a recursive call and then ends this call.
                if (extensionChanged && Lanvivio.Common.Utilities.LongPaths.File.Exists(filePath)) {
                        if (DialogResult.Yes != ILMessageBox.Show(this, string.Format(Properties.Resources.PMV_ReplaceWarning, filePath), Properties.Resources.PMV_Title,
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                                            new string[] { ILResources.MB_BtnYes, ILResources.MB_BtnNo })) {
                            ExportParticipants(users);
                            return;
                        }
                }

                string outputFileName = filePath;
                bool moveFile = false;
                // For Excel targets that IsLongPathExcel reports as long paths, the grid writes to
                // a temporary file with the same extension, and the result is moved to the real
                // path afterwards.
                if (CommonUtilities.IsLongPathExcel(filePath)) {
                    outputFileName = CommonUtilities.GetTempFileName(Path.GetExtension(filePath));
                    moveFile = true;
                }

                if (savefileExport.FilterIndex == 1) {
                    gridExport.ExportToXls(outputFileName);
                } else {
                    // CSV output uses a comma separator; the third argument is passed as true.
                    gridExport.ExportToText(outputFileName, ",", true);
                }

                // The move runs only after a successful write, so a failed export leaves the
                // target path untouched.
                if (moveFile) {
                    CommonUtilities.MoveLongFile(outputFileName, filePath);
                }
            } catch (Exception e) {
                // Write or move failures are logged as errors. The message shown uses the inner
                // exception's text when there is one, otherwise the outer exception's text.
                ILCException.HandleException(e, LogMessageType.Error);
                string msg = string.Format(Properties.Resources.PLV_ExportError, e.Message);
                if (e.InnerException != null) {
                    msg = string.Format(Properties.Resources.PLV_ExportError, e.InnerException.Message);
                }
                ILMessageBox.Show(this, msg, Properties.Resources.PMV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// return the bool to determine whether this view has focus or not
        /// </summary>
        public bool HasFocus {
            get {
                // True when this control or any of its children, including the grid, holds input
                // focus.
                return ContainsFocus;
            }
        }
        #endregion // IParticipantList Implementation


        #endregion //public

        #region private /  protected

        /// <summary>
        /// retrieve selected participants from the grid.
        /// return null is non is selected
        /// </summary>
        private IUIParticipant[] getSelectedParticipants() {
            // Row handles come back in the grid's selection order, and each one is mapped to its
            // bound participant. An entry is null when its row is not an IUIParticipant.
            int[] selectedRows = gridViewParticipants.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0) {
                return null;
            }

            IUIParticipant[] selectedParticipants = new IUIParticipant[selectedRows.Length];

            for (int i = 0; i < selectedRows.Length; i++) {
                selectedParticipants[i] = gridViewParticipants.GetRow(selectedRows[i]) as IUIParticipant;
            }
            return selectedParticipants;
        }

        #region event handling

        private void gridParticipants_DragOver(object sender, DragEventArgs e) {
            // Refuses every drop onto this grid, so dragging participants out of it never lands
            // back on it.
            e.Effect = DragDropEffects.None;
        }

        private void gridParticipants_MouseDown(object sender, MouseEventArgs e) {
            // Records the press point for the drag threshold and re-arms dragging for this press.
            m_dragPt = e.Location;
            m_beginDrag = false;

            gridViewParticipants.OptionsSelection.EnableAppearanceFocusedRow = true;
        }

        private void gridParticipants_MouseMove(object sender, MouseEventArgs e) {
            // Only a left-button move, with no drag already started for this press, can begin a
            // drag, and only when the pointer is over a data row.
            if (e.Button == MouseButtons.Left && !m_beginDrag) {
                GridHitInfo info = gridViewParticipants.CalcHitInfo(e.X, e.Y);
                if (!info.InRow) {
                    return;
                }

                // The drag starts once the pointer has moved more than 3 pixels on either axis.
                // For example, a press at (10,10) and a move to (14,10) gives dx = 4, so the drag
                // starts; a move to (13,12) does not.
                if ((Math.Abs(m_dragPt.X - e.X) > 3) || (Math.Abs(m_dragPt.Y - e.Y) > 3)) {
                    IUIParticipant[] participants = getSelectedParticipants();
                    // Nothing is dragged when no rows are selected; the flag stays false, so a
                    // later move can try again.
                    if (participants == null || participants.Length == 0) {
                        return;
                    }
                    m_beginDrag = true;
                    // The drag data is the selected participants array, and the call blocks until
                    // the drop completes.
                    gridParticipants.DoDragDrop(getSelectedParticipants(), DragDropEffects.All);
                }
            }
        }

        private void gridParticipants_MouseUp(object sender, MouseEventArgs e) {
            m_beginDrag = false;
        }

        private void gridViewParticipants_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
            // Rows that do not map to a participant are left to default drawing.
            IUIParticipant participant = gridViewParticipants.GetRow(e.RowHandle) as IUIParticipant;
            if (participant == null) {
                return;
            }

            if (e.Column == colKeyContact) {
                if (participant.KeyContact) {
                    // The key-contact image is centered horizontally at the top of the cell and
                    // drawn only for key contacts. For example, a 22-pixel column with a 16-pixel
                    // image gives an offset of (22 - 16) / 2 = 3. e.Handled is not set, so the
                    // grid also draws the cell's default content.
                    Image img = Resources.KeyContact;  // get the image to be displayed
                    Rectangle r = e.Bounds;
                    if (img != null) {
                        int imgLeft = (r.Width - img.Width) / 2;
                        e.Graphics.DrawImage(img, r.Left + imgLeft, r.Top, img.Width, img.Height);
                    }
                }
            } else if(e.Column == colAction) {
                Image img = null;
                // Created and AddedToWorkspace share the first action image, Modified and
                // AddedToGroup the second, and Deleted the third. RemovedFromGroup and any status
                // not listed here get no image.
                switch (participant.Action) {
                    case ChangeStatus.Created:
                    case ChangeStatus.AddedToWorkspace:
                        img = imagesActions.Images[0];
                        break;
                    case ChangeStatus.Modified:
                    case ChangeStatus.AddedToGroup:
                        img = imagesActions.Images[1];
                        break;
                    case ChangeStatus.RemovedFromGroup:
                        break;
                    case ChangeStatus.Deleted:
                        img = imagesActions.Images[2];
                        break;
                }

                Rectangle bounds = e.Bounds;
                if (img != null) {
                    // The icon is drawn as a square whose side equals the row height.
                    e.Graphics.DrawImage(img, bounds.Left, bounds.Top, bounds.Height, bounds.Height);
                }

                // The text area is shifted right by the row height plus a 4-pixel gap, even when
                // no icon is drawn. For example, a height of 18 moves the text 22 pixels right and
                // narrows it by 22.
                bounds.Width -= (bounds.Height + 4);
                bounds.X += (bounds.Height + 4);
                // The localized status name comes from the enum value, and the cell is marked
                // handled so the grid does not paint its own text over it.
                string text = ILResources.GetEnumString(participant.Action);
                e.Appearance.DrawString(e.Cache, text, bounds);
                e.Handled = true;
            }

            if (e.Column == colDeclarationIcon) {
                // The warning image is the default and is replaced only for Private or Public, so
                // every other declaration value shows the warning icon.
                Image img = global::ParticipantManager.Views.Properties.Resources.warningPvP;  // get the image to be displayed
                if (participant.Declaration == UserDeclarationType.Private) {
                    img = global::ParticipantManager.Views.Properties.Resources.privatePvP;  // get the image to be displayed
                } else if(participant.Declaration == UserDeclarationType.Public) {
                    img = global::ParticipantManager.Views.Properties.Resources.publicPvP;  // get the image to be displayed
                }

                Rectangle r = e.Bounds;
                if (img != null) {
                    int imgLeft = (r.Width - img.Width) / 2;
                    e.Graphics.DrawImage(img, r.Left + imgLeft, r.Top, img.Width, img.Height);
                }

                // Marked handled, so only the centered icon appears, never the raw Declaration
                // value.
                e.Handled = true;
            }
        }
        #endregion //event handling

        #region contextMenu
        private void gridViewParticipants_ShowGridMenu(object sender, GridMenuEventArgs e) {
            GridView view = sender as GridView;
            if (view == null) {
                return;
            }

            // Focusing the view first makes the context menu act on this grid's selection.
            if (!view.IsFocusedView) {
                view.Focus();
            }

            // The popup opens only when the right-click lands on a row. Each item is enabled from
            // the shared CommonData action set, so availability follows the current selection
            // state kept there rather than this grid.
            if (view.CalcHitInfo(e.Point).InRow) {
                // check which participants are selected or what are the current actions.
                ICollection<AvailableActions> actions = CommonData.Instance().CurrentActions;

                barmenu_Copy.Enabled = actions.Contains(AvailableActions.CopyUsers);
                barmenu_Edit.Enabled = actions.Contains(AvailableActions.EditUsers);
                barmenu_Delete.Enabled = actions.Contains(AvailableActions.DeleteUsers);
                barmenu_Undelete.Enabled = actions.Contains(AvailableActions.UndeleteUsers);
                barmenu_EditMemberRole.Enabled = actions.Contains(AvailableActions.EditMemberRole);

                popupMenuParticipants.ShowPopup(PointToScreen(e.Point));
            }
        }

        private void barmenu_Edit_ItemClick(object sender, ItemClickEventArgs e) {
            // These menu handlers only forward the click to subscribers, passing the menu item as
            // sender; the action itself is carried out by whoever handles the event.
            if (EditUser != null) {
                EditUser(sender, e);
            }
        }

        private void barmenu_Delete_ItemClick(object sender, ItemClickEventArgs e) {
            if (DeleteUser != null) {
                DeleteUser(sender, e);
            }
        }
        #endregion  //contextMenu

        /// <summary>
        /// When true, rows whose Action is Deleted stay visible; the Participants setter and
        /// RepaintChangedOption both read it.
        /// </summary>
        private bool markDeleted;
        public bool MarkDeleted {
            set {
                markDeleted = value;
                // The setter applies the new filter right away on the rows already loaded; later
                // loads read markDeleted in the Participants setter.
                RepaintChangedOption();
            }
        }

        /// <summary>
        /// the filter string changes base on whether marked deleted is displayed
        /// hence we need to force a repaint for the grid.
        /// </summary>
        private void RepaintChangedOption() {
            // this is called before the grid is initialized by DevExpress internal code
            // just go back if this is the case
            if (gridViewParticipants == null) {
                // Returns when the grid view does not exist yet, before any filter is changed.
                return;
            }

            if (gridViewParticipants.ActiveFilter != null) {
                // The old filter is cleared first, so RowCount below counts every loaded row,
                // including deleted ones.
                gridViewParticipants.ActiveFilter.Clear();
            }

            if (gridViewParticipants.RowCount < 1) {
                // With no rows, nothing is filtered or refreshed; the next Participants assignment
                // applies the filter.
                return;
            }

            if (gridViewParticipants.ActiveFilter != null) {
                gridViewParticipants.ActiveFilter.NonColumnFilter = !markDeleted ? "[Action] != 'Deleted'" : "";
            }

            // Each row is refreshed by index so the action column's custom drawing is repainted
            // under the new filter.
            for (int i = 0; i < gridViewParticipants.RowCount; i++) {
                gridViewParticipants.RefreshRow(i);
            }
        }

        private void gridViewParticipants_DoubleClick(object sender, EventArgs e) {
            // thie double click event handler fires whether or not the user clicks outside the grid area.
            // we need to ignore all the click that does not take place inside.
            System.Drawing.Point pt = Cursor.Position;
            // The screen cursor position is converted to this control's coordinates and
            // hit-tested, so double-clicks outside a data row do nothing.
            pt = PointToClient(pt);
            if (!this.gridViewParticipants.CalcHitInfo(pt).InRow) {
                return;
            }

            // Double-click edits only when the shared action set currently allows EditUsers,
            // matching the enabled state of the Edit menu item.
            if (CommonData.Instance().CurrentActions.Contains(AvailableActions.EditUsers) && EditUser != null) {
                EditUser(sender, e);
            }
        }

        private void barmenu_Copy_ItemClick(object sender, ItemClickEventArgs e) {
            if (CopyUser != null) {
                CopyUser(sender, e);
            }
        }

        private void barmenu_Undelete_ItemClick(object sender, ItemClickEventArgs e) {
            if (Undelete != null) {
                Undelete(sender, e);
            }
        }

        /// <summary>
        /// Each selection change sends the selected participants (null when none) to subscribers,
        /// wrapped in a GroupSelectedArg.
        /// </summary>
        private void gridViewParticipants_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (ParticipantSelected != null) {
                GroupSelectedArg arg = new GroupSelectedArg();
                arg.Participants = getSelectedParticipants();
                ParticipantSelected(sender, arg);
            }
        }

        /// <summary>
        /// Entering the control sends the current selection again, so subscribers can sync with
        /// this list when focus comes back to it.
        /// </summary>
        private void ParticipantListView2_Enter(object sender, EventArgs e) {
            if (ParticipantSelected != null) {
                GroupSelectedArg arg = new GroupSelectedArg();
                arg.Participants = getSelectedParticipants();
                ParticipantSelected(sender, arg);
            }
        }

        #endregion //private / protected

        #region events

        /// <summary>
        /// Raised from both SelectionChanged and Enter, always carrying the current selection.
        /// </summary>
        public event EventHandler<GroupSelectedArg> ParticipantSelected;

        public event EventHandler<EventArgs> AddUser;

        public event EventHandler<EventArgs> EditUser;

        public event EventHandler<EventArgs> DeleteUser;

        public event EventHandler<EventArgs> CopyUser;

        public event EventHandler<EventArgs> Undelete;
        
        public event EventHandler<EventArgs> EditGroupMember;

        #endregion

        private void barmenu_EditMemberRole_ItemClick(object sender, ItemClickEventArgs e) {
            if (EditGroupMember != null) {
                // Unlike the other menu forwards, this passes the view itself as sender rather
                // than the clicked menu item.
                EditGroupMember(this,e);
            }

        }

        /// <summary>
        /// Showing the column puts it at visible position 5 and shows the Edit Member Role menu
        /// item; hiding the column also hides that item.
        /// </summary>
        public bool ShowGroupMemberRoles {
            get {
                return this.colGroupMemberRoles.Visible;
            }
            set {
                this.colGroupMemberRoles.Visible = value;
                if (this.colGroupMemberRoles.Visible) {
                    colGroupMemberRoles.VisibleIndex = 5;
                }
                barmenu_EditMemberRole.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
        }

        private void GridViewToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e) {
            // Builds a tooltip only when none has been supplied yet and the pointer is over the
            // participant grid. Tooltips are given only for cells in the declaration icon column,
            // with text chosen by the row's declaration value; any other value gets the undeclared
            // text.
            if (e.Info == null && e.SelectedControl == this.gridParticipants) {
                DevExpress.XtraGrid.Views.Grid.GridView view = this.gridParticipants.FocusedView as // Get the current View  
                    GridView;
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi = view.CalcHitInfo(e.ControlMousePosition); // Calculate hit info  
                IUIParticipant participant = view.GetRow(hi.RowHandle) as IUIParticipant;
                if (participant != null) {
                    if (hi.InRowCell && hi.Column != null) {
                        if (hi.Column == this.colDeclarationIcon) {
                            string tooltip = string.Empty;
                            if (participant.Declaration == UserDeclarationType.Private) {
                                tooltip = Resources.PLV_PrivateToolTip;
                            } else if (participant.Declaration == UserDeclarationType.Public) {
                                tooltip = Resources.PLV_PublicToolTip;
                            } else {
                                tooltip = Resources.PLV_UnDeclaredToolTip;
                            }

                            // The key combines row handle and column, so moving to another cell
                            // gives a new key and the tooltip is refreshed for that cell.
                            string name = hi.RowHandle.ToString() + " - " + hi.Column.ToString();
                            e.Info = new DevExpress.Utils.ToolTipControlInfo(name, tooltip);
                        }
                    }
                }
            }

        }

        private void gridViewParticipants_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e) {
            if (e.Column == this.colDeclarationIcon) {
                // The declaration header is drawn with the default header first, then the private
                // image is centered and placed 4 pixels below the top. The column tooltip is set
                // during painting, and the handled flag stops the grid from drawing over it.
                Image img = global::ParticipantManager.Views.Properties.Resources.privatePvP;  // get the image to be displayed

                Rectangle r = e.Bounds;
                if (img != null) {
                    int imgLeft = (r.Width - img.Width) / 2;
                    e.Painter.DrawObject(e.Info);
                    e.Graphics.DrawImage(img, r.Left + imgLeft, r.Top + 4, img.Width, img.Height);
                    e.Column.ToolTip = Resources.PLV_PrivateColumnToolTip;
                    e.Handled = true;
                }

            }
        }

        private void gridViewParticipants_DragObjectOver(object sender, DragObjectOverEventArgs e) {
            // Column drags whose drop position has a negative index are marked invalid, so such
            // drops are refused.
            if (e.DragObject is GridColumn && e.DropInfo.Index < 0)
                e.DropInfo.Valid = false;
        }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
        // Disposing the container releases the components created with it, including the image
        // collections, binding sources, tooltip controller, popup menu and bar manager;
        // base.Dispose handles the child controls such as both grids.
        if( disposing ) {
            if (this.components != null) {
                this.components.Dispose();
            }
        }
        base.Dispose( disposing );
    }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParticipantListView2));
            this.gridParticipants = new DevExpress.XtraGrid.GridControl();
            this.iUIParticipantBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewParticipants = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colKeyContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeclarationIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrg = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEMail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRole = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastAccessDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroupMemberRoles = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imagesPCols = new DevExpress.Utils.ImageCollection(this.components);
            this.repcheckedCombo = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.GridViewToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.savefileExport = new System.Windows.Forms.SaveFileDialog();
            this.imagesActions = new DevExpress.Utils.ImageCollection(this.components);
            this.popupMenuParticipants = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barmenu_Copy = new DevExpress.XtraBars.BarButtonItem();
            this.barmenu_Edit = new DevExpress.XtraBars.BarButtonItem();
            this.barmenu_EditMemberRole = new DevExpress.XtraBars.BarButtonItem();
            this.barmenu_Delete = new DevExpress.XtraBars.BarButtonItem();
            this.barmenu_Undelete = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.gridExport = new DevExpress.XtraGrid.GridControl();
            this.iUIExportParticipantBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewExport = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colLastName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFirstName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrganization = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRole1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastAccessDate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeclarationChild = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridParticipants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUIParticipantBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParticipants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesPCols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repcheckedCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuParticipants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUIExportParticipantBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // gridParticipants
            // 
            this.gridParticipants.AllowDrop = true;
            this.gridParticipants.DataSource = this.iUIParticipantBindingSource;
            this.gridParticipants.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridParticipants.EmbeddedNavigator.Name = "";
            this.gridParticipants.Location = new System.Drawing.Point(0, 0);
            this.gridParticipants.MainView = this.gridViewParticipants;
            this.gridParticipants.Name = "gridParticipants";
            this.gridParticipants.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repcheckedCombo,
            this.repositoryItemTextEdit1});
            this.gridParticipants.Size = new System.Drawing.Size(601, 385);
            this.gridParticipants.TabIndex = 3;
            this.gridParticipants.ToolTipController = this.GridViewToolTipController;
            this.gridParticipants.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewParticipants});
            this.gridParticipants.DragOver += new System.Windows.Forms.DragEventHandler(this.gridParticipants_DragOver);
            this.gridParticipants.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridParticipants_MouseUp);
            this.gridParticipants.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridParticipants_MouseMove);
            this.gridParticipants.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridParticipants_MouseDown);
            // 
            // iUIParticipantBindingSource
            // 
            this.iUIParticipantBindingSource.DataSource = typeof(ParticipantManager.Presenters.IUIParticipant);
            // 
            // gridViewParticipants
            // 
            this.gridViewParticipants.ActiveFilterEnabled = true;
            this.gridViewParticipants.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.gridViewParticipants.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.gridViewParticipants.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewParticipants.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewParticipants.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridViewParticipants.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewParticipants.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewParticipants.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewParticipants.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKeyContact,
            this.colDeclarationIcon,
            this.colName,
            this.colOrg,
            this.colPhone,
            this.colEMail,
            this.colStatus,
            this.colRole,
            this.colLastAccessDate,
            this.colAction,
            this.colGroupMemberRoles});
            this.gridViewParticipants.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewParticipants.GridControl = this.gridParticipants;
            this.gridViewParticipants.Images = this.imagesPCols;
            this.gridViewParticipants.Name = "gridViewParticipants";
            this.gridViewParticipants.OptionsCustomization.AllowGroup = false;
            this.gridViewParticipants.OptionsDetail.SmartDetailExpand = false;
            this.gridViewParticipants.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewParticipants.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewParticipants.OptionsSelection.MultiSelect = true;
            this.gridViewParticipants.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewParticipants.OptionsView.ShowGroupPanel = false;
            this.gridViewParticipants.OptionsView.ShowIndicator = false;
            this.gridViewParticipants.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.gridViewParticipants.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewParticipants_SelectionChanged);
            this.gridViewParticipants.DoubleClick += new System.EventHandler(this.gridViewParticipants_DoubleClick);
            this.gridViewParticipants.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewParticipants_CustomDrawCell);
            this.gridViewParticipants.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.gridViewParticipants_DragObjectOver);
            this.gridViewParticipants.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridViewParticipants_ShowGridMenu);
            this.gridViewParticipants.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.gridViewParticipants_CustomDrawColumnHeader);
            // 
            // colKeyContact
            // 
            this.colKeyContact.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.colKeyContact.ImageIndex = 0;
            this.colKeyContact.Name = "colKeyContact";
            this.colKeyContact.OptionsColumn.AllowEdit = false;
            this.colKeyContact.OptionsColumn.AllowMove = false;
            this.colKeyContact.OptionsColumn.AllowSize = false;
            this.colKeyContact.OptionsFilter.AllowAutoFilter = false;
            this.colKeyContact.OptionsFilter.AllowFilter = false;
            this.colKeyContact.Visible = true;
            this.colKeyContact.VisibleIndex = 0;
            this.colKeyContact.Width = 22;
            // 
            // colDeclarationIcon
            // 
            this.colDeclarationIcon.Caption = "gridColumn1";
            this.colDeclarationIcon.FieldName = "Declaration";
            this.colDeclarationIcon.Name = "colDeclarationIcon";
            this.colDeclarationIcon.OptionsColumn.AllowEdit = false;
            this.colDeclarationIcon.Visible = true;
            this.colDeclarationIcon.VisibleIndex = 1;
            this.colDeclarationIcon.Width = 73;
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "FullName";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 2;
            this.colName.Width = 54;
            // 
            // colOrg
            // 
            this.colOrg.Caption = "Organization";
            this.colOrg.FieldName = "Organization";
            this.colOrg.Name = "colOrg";
            this.colOrg.OptionsColumn.AllowEdit = false;
            this.colOrg.Visible = true;
            this.colOrg.VisibleIndex = 3;
            this.colOrg.Width = 54;
            // 
            // colPhone
            // 
            this.colPhone.Caption = "Phone";
            this.colPhone.FieldName = "Phone";
            this.colPhone.Name = "colPhone";
            this.colPhone.OptionsColumn.AllowEdit = false;
            this.colPhone.Visible = true;
            this.colPhone.VisibleIndex = 4;
            this.colPhone.Width = 53;
            // 
            // colEMail
            // 
            this.colEMail.Caption = "E-Mail";
            this.colEMail.FieldName = "EmailID";
            this.colEMail.Name = "colEMail";
            this.colEMail.OptionsColumn.AllowEdit = false;
            this.colEMail.Visible = true;
            this.colEMail.VisibleIndex = 5;
            this.colEMail.Width = 53;
            // 
            // colStatus
            // 
            this.colStatus.Caption = "Status";
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 6;
            this.colStatus.Width = 53;
            // 
            // colRole
            // 
            this.colRole.Caption = "Role";
            this.colRole.FieldName = "RoleString";
            this.colRole.Name = "colRole";
            this.colRole.OptionsColumn.AllowEdit = false;
            this.colRole.Visible = true;
            this.colRole.VisibleIndex = 8;
            this.colRole.Width = 53;
            // 
            // colLastAccessDate
            // 
            this.colLastAccessDate.Caption = "Last Access Date";
            this.colLastAccessDate.FieldName = "LastAccessDate";
            this.colLastAccessDate.Name = "colLastAccessDate";
            this.colLastAccessDate.OptionsColumn.AllowEdit = false;
            this.colLastAccessDate.Visible = true;
            this.colLastAccessDate.VisibleIndex = 9;
            this.colLastAccessDate.Width = 53;
            // 
            // colAction
            // 
            this.colAction.Caption = "Action";
            this.colAction.FieldName = "Action";
            this.colAction.Name = "colAction";
            this.colAction.OptionsColumn.AllowEdit = false;
            this.colAction.Visible = true;
            this.colAction.VisibleIndex = 10;
            this.colAction.Width = 72;
            // 
            // colGroupMemberRoles
            // 
            this.colGroupMemberRoles.Caption = "Group Member Role";
            this.colGroupMemberRoles.FieldName = "GroupMemberRoles";
            this.colGroupMemberRoles.Name = "colGroupMemberRoles";
            this.colGroupMemberRoles.OptionsColumn.AllowEdit = false;
            this.colGroupMemberRoles.OptionsColumn.ReadOnly = true;
            this.colGroupMemberRoles.Visible = true;
            this.colGroupMemberRoles.VisibleIndex = 7;
            this.colGroupMemberRoles.Width = 57;
            // 
            // imagesPCols
            // 
            this.imagesPCols.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imagesPCols.ImageStream")));
            // 
            // repcheckedCombo
            // 
            this.repcheckedCombo.AutoHeight = false;
            this.repcheckedCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repcheckedCombo.Name = "repcheckedCombo";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // GridViewToolTipController
            // 
            this.GridViewToolTipController.ShowBeak = true;
            this.GridViewToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.GridViewToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.GridViewToolTipController_GetActiveObjectInfo);
			// 
			// barDockControlTop
			// 
			this.GridViewToolTipController.SetSuperTip(this.barDockControlTop, null);
            // 
            // barDockControlBottom
            // 
			this.GridViewToolTipController.SetSuperTip(this.barDockControlBottom, null);
            // 
            // barDockControlLeft
            // 
			this.GridViewToolTipController.SetSuperTip(this.barDockControlLeft, null);
            // 
            // barDockControlRight
            // 
			this.GridViewToolTipController.SetSuperTip(this.barDockControlRight, null);
            // 
            // savefileExport
            // 
            this.savefileExport.Filter = "Excel files|*.xls|CSV files|*.csv";
            // 
            // imagesActions
            // 
            this.imagesActions.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imagesActions.ImageStream")));
            // 
            // popupMenuParticipants
            // 
            this.popupMenuParticipants.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_Copy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_Edit),
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_EditMemberRole),
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_Delete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barmenu_Undelete)});
            this.popupMenuParticipants.Manager = this.barManager1;
            this.popupMenuParticipants.Name = "popupMenuParticipants";
            // 
            // barmenu_Copy
            // 
            this.barmenu_Copy.Caption = "Copy Participants";
            this.barmenu_Copy.Id = 4;
            this.barmenu_Copy.Name = "barmenu_Copy";
            this.barmenu_Copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_Copy_ItemClick);
            // 
            // barmenu_Edit
            // 
            this.barmenu_Edit.Caption = "Edit  Participant...";
            this.barmenu_Edit.Id = 7;
            this.barmenu_Edit.Name = "barmenu_Edit";
            this.barmenu_Edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_Edit_ItemClick);
            // 
            // barmenu_EditMemberRole
            // 
            this.barmenu_EditMemberRole.Caption = "Edit Member Role ....";
            this.barmenu_EditMemberRole.Id = 10;
            this.barmenu_EditMemberRole.Name = "barmenu_EditMemberRole";
            this.barmenu_EditMemberRole.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_EditMemberRole_ItemClick);
            // 
            // barmenu_Delete
            // 
            this.barmenu_Delete.Caption = "Delete Participant";
            this.barmenu_Delete.Id = 1;
            this.barmenu_Delete.Name = "barmenu_Delete";
            this.barmenu_Delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_Delete_ItemClick);
            // 
            // barmenu_Undelete
            // 
            this.barmenu_Undelete.Caption = "Undelete Participant";
            this.barmenu_Undelete.Id = 8;
            this.barmenu_Undelete.Name = "barmenu_Undelete";
            this.barmenu_Undelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barmenu_Undelete_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barmenu_Delete,
            this.barmenu_Copy,
            this.barmenu_Edit,
            this.barmenu_Undelete,
            this.barStaticItem1,
            this.barmenu_EditMemberRole});
            this.barManager1.MaxItemId = 11;
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "barStaticItem1";
            this.barStaticItem1.Id = 9;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // gridExport
            // 
            this.gridExport.DataSource = this.iUIExportParticipantBindingSource;
            this.gridExport.EmbeddedNavigator.Name = "";
            this.gridExport.Location = new System.Drawing.Point(14, 94);
            this.gridExport.MainView = this.gridViewExport;
            this.gridExport.Name = "gridExport";
            this.gridExport.Size = new System.Drawing.Size(400, 125);
            this.gridExport.TabIndex = 4;
            this.gridExport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewExport});
            this.gridExport.Visible = false;
            // 
            // iUIExportParticipantBindingSource
            // 
            this.iUIExportParticipantBindingSource.DataSource = typeof(ParticipantManager.Presenters.BulkJob.IUIExportParticipant);
            // 
            // gridViewExport
            // 
            this.gridViewExport.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLastName,
            this.colFirstName,
            this.colOrganization,
            this.colPhone1,
            this.colEmailID,
            this.colStatus1,
            this.colRole1,
            this.colGroupMemberRoles,
            this.colLastAccessDate1,
            this.colDeclarationChild});
            this.gridViewExport.GridControl = this.gridExport;
            this.gridViewExport.Name = "gridViewExport";
            // 
            // colLastName
            // 
            this.colLastName.Caption = "LastName";
            this.colLastName.FieldName = "LastName";
            this.colLastName.Name = "colLastName";
            this.colLastName.Visible = true;
            this.colLastName.VisibleIndex = 0;
            // 
            // colFirstName
            // 
            this.colFirstName.Caption = "FirstName";
            this.colFirstName.FieldName = "FirstName";
            this.colFirstName.Name = "colFirstName";
            this.colFirstName.Visible = true;
            this.colFirstName.VisibleIndex = 1;
            // 
            // colOrganization
            // 
            this.colOrganization.Caption = "Organization";
            this.colOrganization.FieldName = "Organization";
            this.colOrganization.Name = "colOrganization";
            this.colOrganization.Visible = true;
            this.colOrganization.VisibleIndex = 2;
            // 
            // colPhone1
            // 
            this.colPhone1.Caption = "Phone";
            this.colPhone1.FieldName = "Phone";
            this.colPhone1.Name = "colPhone1";
            this.colPhone1.Visible = true;
            this.colPhone1.VisibleIndex = 3;
            // 
            // colEmailID
            // 
            this.colEmailID.Caption = "EmailID";
            this.colEmailID.FieldName = "EmailID";
            this.colEmailID.Name = "colEmailID";
            this.colEmailID.Visible = true;
            this.colEmailID.VisibleIndex = 4;
            // 
            // colStatus1
            // 
            this.colStatus1.Caption = "Status";
            this.colStatus1.FieldName = "Status";
            this.colStatus1.Name = "colStatus1";
            this.colStatus1.Visible = true;
            this.colStatus1.VisibleIndex = 5;
            // 
            // colRole1
            // 
            this.colRole1.Caption = "Role";
            this.colRole1.FieldName = "RoleString";
            this.colRole1.Name = "colRole1";
            this.colRole1.Visible = true;
            this.colRole1.VisibleIndex = 6;
            // 
            // colLastAccessDate1
            // 
            this.colLastAccessDate1.Caption = "Last Access Date";
            this.colLastAccessDate1.FieldName = "LastAccessDate";
            this.colLastAccessDate1.Name = "colLastAccessDate1";
            this.colLastAccessDate1.Visible = true;
            this.colLastAccessDate1.VisibleIndex = 8;
            // 
            // colDeclarationChild
            // 
            this.colDeclarationChild.Caption = "Declaration";
            this.colDeclarationChild.FieldName = "Declaration";
            this.colDeclarationChild.Name = "colDeclarationChild";
            this.colDeclarationChild.Visible = true;
            this.colDeclarationChild.VisibleIndex = 9;
            // 
            // groupsBindingSource
            // 
            this.groupsBindingSource.DataMember = "Groups";
            this.groupsBindingSource.DataSource = this.iUIExportParticipantBindingSource;
            // 
            // ParticipantListView2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridExport);
            this.Controls.Add(this.gridParticipants);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ParticipantListView2";
            this.Size = new System.Drawing.Size(601, 385);
						this.GridViewToolTipController.SetSuperTip(this, null);
            this.Enter += new System.EventHandler(this.ParticipantListView2_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.gridParticipants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUIParticipantBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParticipants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesPCols)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repcheckedCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuParticipants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUIExportParticipantBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
