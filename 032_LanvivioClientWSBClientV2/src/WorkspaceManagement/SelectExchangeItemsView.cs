/*
 * Runs a modal dialog for one selection step of a copy-exchange wizard. It shows one of five pages
 * with hidden tab headers: the content tree (0), groups grid (1), business-process grid (2), users
 * grid (3) and a read-only settings result grid (4). The constructor creates a
 * SelectExchangeItemsPresenter around this view. Lists and options come in through write-only
 * properties, and EditOptionType picks the page and the panels around it. User gestures are
 * reported by assigning CurrentAction, which raises ProcessAction at once, so handlers run and may
 * set properties such as UsersSelectionValid before the gesture's handler reads them back. The
 * count label, the unassigned filter and the header "select all" boxes all read the
 * SelectedForCloning flags of the bound rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;

using Lanvivio.Common;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement {
    /// <summary>
    /// User interface used by the Copy Exchange Wizard for ARC Builder
    /// </summary>
    public class SelectExchangeItemsView : BaseProgressNotificationForm, ICopyExchangeWizardView {
        #region Private Attribute Declarations

        //parent Control that is being updated as the wizard progress
        private Control parentForm;

        //reference of the presenter
        private SelectExchangeItemsPresenter presenter = null;

        //action performed by the user
        private CopyExchangeWizardAction currentAction;

        //Auto Selectable all Users Checbox
        private RepositoryItemCheckEdit allUsersCheckEdit;
        //Auto Selectable all Groups Checbox
        private RepositoryItemCheckEdit allGroupsCheckEdit;

        //auto-updatable countcaption
        private string refreshcountMessage;

        //user inputted User Group Type
        private WorkspaceUserGroupType selectedExchangeGroupType;
        //user inputted User Role
        private WorkspaceUserRoleType selectedExchangeUserRoleType;

        //If all the groups are selected
        private bool allGroupsSelected = false;
        //If all the users are selected
        private bool allUsersSelected = false;

        //If groups selected are valid
        private bool groupsSelectionValid = false;
        //If users selected are valid
        private bool usersSelectionValid = false;

        // option type that user is enterring now
        private WorkspaceCloningOptionType editOptionType;
        #endregion

        #region Public Constructors
        /// <summary>
        /// CopyExchange Wizard's 3rd step - user is asked to select which group is desired to copy over
        /// Apply to Users grids
        /// </summary>
        /// <param name="parentForm"></param>
        public SelectExchangeItemsView(Control parentForm) {

            // Initialize component instance as specified in Visual Studio .NET Window Form designer
            InitializeComponent();
            // Kept only as the owner window for ShowDialog in ShowCopyExchangeWizardView.
            this.parentForm = parentForm;
            // Built after InitializeComponent, so every designer control already exists if the
            // presenter reaches into the view while it is being constructed.
            this.presenter = new SelectExchangeItemsPresenter(this);
            // Makes the tree finish its internal setup now rather than on first display, so
            // FlatContentUIList can bind data before the form is shown.
            ContentsTree.ForceInitialize();

            // Initialize User CheckBoxes
            allUsersCheckEdit = new RepositoryItemCheckEdit();
            // These two repository items are never attached to a grid column; they exist only so
            // the header draw handlers can paint a check glyph and the MouseDown handlers can
            // measure where that glyph lies.
            allUsersCheckEdit.Caption = string.Empty; // if don't set Caption property, all user name will be lost !
            // Centring matters beyond looks: UsersGridView_MouseDown recomputes the glyph
            // rectangle with this same item, so the clickable area only matches the painted box
            // while both use the same alignment.
            allUsersCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;

            // Initialize Group CheckBoxes
            allGroupsCheckEdit = new RepositoryItemCheckEdit();
            allGroupsCheckEdit.Caption = string.Empty; // if don't set Caption property, all group name will be lost !
            // Same centring as the users box; GroupsGridView_MouseDown depends on it for its hit
            // test on the header glyph.
            allGroupsCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;

            // These assignments run after InitializeComponent, so they override the designer
            // values for this grid (designer: focused-row appearance off, no horizontal or
            // vertical lines, RowFocus rectangle).
            UsersGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            UsersGridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            UsersGridView.OptionsView.ShowHorzLines = true;
            UsersGridView.FocusRectStyle = DrawFocusRectStyle.CellFocus;
            UsersGridView.OptionsView.ShowVertLines = true;

            // Same overrides for the groups grid, whose designer values also turn lines and
            // focused-row appearance off.
            GroupsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            GroupsGridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            GroupsGridView.OptionsView.ShowHorzLines = true;
            GroupsGridView.FocusRectStyle = DrawFocusRectStyle.CellFocus;
            GroupsGridView.OptionsView.ShowVertLines = true;

            // Runs last so the images and captions go onto controls that are already created and
            // configured.
            InitResources();
        }

        /// <summary>
        /// This method initializes caption, text and tooltip texts for this view.
        /// Also this method loads the icons into controls
        /// </summary>
        private void InitResources() {
            //load images
            LoadImages();

            //textcaption
            ColGroupTitle.Caption = Resources.SEIV_GroupName;
            // ColGroupType's caption is only the header text; its cell text is replaced at draw
            // time in detailGridView_CustomDrawCell.
            ColGroupType.Caption = Resources.SEIV_GroupType;
            colBizProcTitle.Caption = Resources.SEIV_ProcessName;
            // The status column is bound to StatusString on the business-process grid and is shown
            // as plain text.
            colBizProcStatus.Caption = Resources.SEIV_Status;

            // Overwritten with the Close text when ShowExchangeSettingsCopyStatus is set to true.
            CancelButton.Text = Resources.SEIV_Cancel;
            SaveButton.Text = Resources.SEIV_Save;

            // The link and the info label sit together in BatchErrorsPanel, which stays hidden
            // until ShowGroupSelectionErrors or ShowUserSelectionErrors is set to true.
            AssignBatchValueLinkLabel.Text = Resources.SEIV_AssignInBatchLink;
            AssignBatchInfoLabel.Text = Resources.SEIV_AssignInfo;

            // Captions for the read-only settings grid shown on page 4.
            colSettingName.Caption = Resources.SEIV_SettingName;
            colCopyStatus.Caption = Resources.SEIV_CopyStatus;
            colNotCopiedReason.Caption = Resources.SEIV_NotCopiedReason;
        }

        /// <summary>
        /// Load images in image collection
        /// </summary>
        private void LoadImages() {
            #region  Image Collection for Content Tree

            // typeImageList is the tree's StateImageList, so the order of these Add calls fixes
            // the index of each image; moving a line shifts every later index.
            typeImageList.Images.Add(Resources.Workspace5x);
            typeImageList.Images.Add(Resources.WorkspaceArc);
            typeImageList.Images.Add(Resources.securedarcworkspace);
            typeImageList.Images.Add(Resources.Publication);
            typeImageList.Images.Add(Resources.PublicationDelete);
            typeImageList.Images.Add(Resources.NewPlaceholder);

            // Folder images, open and closed, plus delete variants, follow the workspace and
            // publication images.
            typeImageList.Images.Add(Resources.FolderClosed);
            typeImageList.Images.Add(Resources.FolderOpen);
            typeImageList.Images.Add(Resources.FolderClosedDelete);
            typeImageList.Images.Add(Resources.FolderOpenDelete);
            typeImageList.Images.Add(Resources.sharepoint_icon);

            // Document-type images are appended in one run after the folder block.
            typeImageList.Images.Add(Resources.AudioDoc);
            typeImageList.Images.Add(Resources.ImageDoc);
            typeImageList.Images.Add(Resources.TextDoc);
            typeImageList.Images.Add(Resources.VideoDoc);
            typeImageList.Images.Add(Resources.ZipDoc);
            typeImageList.Images.Add(Resources.ExcelDoc);
            typeImageList.Images.Add(Resources.FlashDoc);
            typeImageList.Images.Add(Resources.PdfDoc);
            typeImageList.Images.Add(Resources.PowerPtDoc);
            typeImageList.Images.Add(Resources.ProjectDoc);
            typeImageList.Images.Add(Resources.VisioDoc);
            typeImageList.Images.Add(Resources.WordDoc);
            typeImageList.Images.Add(Resources.XmlDoc);
            typeImageList.Images.Add(Resources.Document);

            // The HTML-enabled workspace images come last, so adding them did not shift the
            // earlier indices.
            typeImageList.Images.Add(Resources.HtmlEnabledWorkspace);
            typeImageList.Images.Add(Resources.HtmlEnabledSecuredArcWorkspace);
            #endregion

            #region Image Collection for Group selection
            // Index math in both draw handlers assumes runs of four for each group kind: base,
            // Add, Del, Mod. Images Add appends, so these line up at 0–11 only if the designer
            // ImageStream put nothing in front. Example: DisplayType 1 with status Added gives
            // 1*4+1 = 5, which is GroupBuyerAdd.
            imagesGroups.Images.Add(Resources.GroupWrkspc);
            imagesGroups.Images.Add(Resources.GroupWrkspcAdd);
            imagesGroups.Images.Add(Resources.GroupWrkspcDel);
            imagesGroups.Images.Add(Resources.GroupWrkspcMod);
            imagesGroups.Images.Add(Resources.GroupBuyer);
            imagesGroups.Images.Add(Resources.GroupBuyerAdd);
            imagesGroups.Images.Add(Resources.GroupBuyerDel);
            imagesGroups.Images.Add(Resources.GroupBuyerMod);
            imagesGroups.Images.Add(Resources.GroupCollab);
            imagesGroups.Images.Add(Resources.GroupCollabAdd);
            imagesGroups.Images.Add(Resources.GroupCollabDel);
            imagesGroups.Images.Add(Resources.GroupCollabMod);
            // The five workspace images follow the three four-image group runs, at indices 12 to
            // 16 when the collection started empty.
            imagesGroups.Images.Add(Resources.WorkspaceArc);
            imagesGroups.Images.Add(Resources.Workspace5x);
            imagesGroups.Images.Add(Resources.securedarcworkspace);
            imagesGroups.Images.Add(Resources.HtmlEnabledWorkspace);
            imagesGroups.Images.Add(Resources.HtmlEnabledSecuredArcWorkspace);
            #endregion

            #region Captions for Users selection
            // The name caption comes from local Resources; role, organization, phone and e-mail
            // captions are looked up by key in ILResources.
            ColUserTitle.Caption = Resources.FSV_NameCol;
            ColUserRole.Caption = ILResources.GetString("ILField_Role");
            colOrganizationName.Caption = ILResources.GetString("ILField_Organization");
            colPhoneNumber.Caption = ILResources.GetString("ILField_Phone");
            colEmailAddress.Caption = ILResources.GetString("ILField_EMail");
            #endregion
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// to show the wizard
        /// </summary>
        /// <returns>DialogResult of the wizard - success/failure</returns>
        public bool ShowCopyExchangeWizardView() {
            ((ColumnView)GroupsGridView).ActiveFilter.NonColumnFilter = string.Empty;
            ((ColumnView)UsersGridView).ActiveFilter.NonColumnFilter = string.Empty;
            // Unchecking fires FilterUnAssignedCheckEdit_CheckedChanged if the box was checked,
            // which raises ProcessAction with ShowUnassignedItemsToggled before the dialog
            // appears; both filters are already cleared by then.
            FilterUnAssignedCheckEdit.Checked = false;

            // Each show restores normal window state, so a dialog left maximized on a previous run
            // opens at its normal size.
            if (WindowState != FormWindowState.Normal) { // Form show only in window mode ( not maximized mode )
                WindowState = FormWindowState.Normal;
            }

            // Returns true only when SaveButton_Click sets DialogResult to OK; the Cancel or Close
            // button and the window close box both give false.
            return this.ShowDialog(parentForm) == DialogResult.OK;
        }

        /// <summary>
        /// Shows the generic error messages
        /// </summary>
        /// <param name="message">error message</param>
        public void ShowErrorMessage(string message) {
            // Error-icon box with an OK button, titled with the ILResources workspace-builder
            // string.
            ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion Public Methods

        #region Public Properties
        /// <summary>
        /// Property to get the current action
        /// </summary>
        public CopyExchangeWizardAction CurrentAction {
            // Returns the last action assigned; handlers of ProcessAction read it to learn what
            // triggered the event.
            get {
                return currentAction;
            }
            set {
                // The setter doesn't compare old and new values; assigning the same action twice
                // raises ProcessAction twice.
                currentAction = value;
                // ProcessAction runs synchronously inside the setter, so whatever handlers change
                // is visible to the code right after the assignment.
                RequestProcessAction();
            }
        }

        /// <summary>
        /// raised upon the action properties are set
        /// </summary>
        public event EventHandler<System.EventArgs> ProcessAction;

        /// <summary>
        /// to raise the processaction event
        /// </summary>
        private void RequestProcessAction() {
            // With no subscriber the action is stored and nothing else happens.
            if (ProcessAction != null) {
                this.ProcessAction(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets and sets the Save Button Status
        /// </summary>
        public bool AllowCreate {
            set {
                // Write-only; the presenter side switches the Save button on or off without
                // reading it back.
                SaveButton.Enabled = value;
            }
        }

        /// <summary>
        /// Shows or hides the batch-assignment panel for the groups page. Turning errors off also
        /// unchecks the unassigned filter, which may raise ShowUnassignedItemsToggled through the
        /// checkbox handler.
        /// </summary>
        public bool ShowGroupSelectionErrors {
            set {
                if (!value) {
                    FilterUnAssignedCheckEdit.Checked = false;
                }
                // The count label below is shown for both true and false; only the error panel
                // follows the value.
                ItemForBatchErrors.Visibility = value == true ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                ItemForUserCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
        }

        /// <summary>
        /// Same body as ShowGroupSelectionErrors; the page shown at the time decides which grid the
        /// filter handler touches.
        /// </summary>
        public bool ShowUserSelectionErrors {
            set {
                if (!value) {
                    FilterUnAssignedCheckEdit.Checked = false;
                }
                ItemForBatchErrors.Visibility = value == true ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                ItemForUserCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
        }

        /// <summary>
        /// Set only by AssignBatchValueLinkLabel_LinkClicked from the chosen combo item, just
        /// before it raises SelectedGroupTypeUpdate.
        /// </summary>
        public WorkspaceUserGroupType SelectedExchangeGroupType {
            get {
                return selectedExchangeGroupType;
            }
        }

        /// <summary>
        /// Set only by the batch-assign link on the users page, just before it raises
        /// SelectedUserRoleUpdate.
        /// </summary>
        public WorkspaceUserRoleType SelectedExchangeUserRoleType {
            get {
                return selectedExchangeUserRoleType;
            }
        }

        /// <summary>
        /// Read live from the checkbox, so it reflects programmatic checks made by the alert
        /// methods too.
        /// </summary>
        public bool FilterUnAssignedItems {
            get {
                return FilterUnAssignedCheckEdit.Checked;
            }
        }

        public ICollection<WorkspaceUserGroupType> ExchangeGroupTypes {
            set {
                // Items are cleared first, so a null or empty collection leaves the group-type
                // editor and the batch dialog with no choices.
                GroupTypeImageComboBox.Items.Clear();

                if (value != null && value.Count > 0) {
                    foreach (WorkspaceUserGroupType g in value) {
                        // Each item shows localized enum text and stores the enum itself as Value.
                        // The batch link handler casts Value back, and its returned index counts
                        // in this insertion order.
                        GroupTypeImageComboBox.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ILResources.GetEnumString(g), g));
                    }
                }
            }
        }

        public ICollection<WorkspaceUserRoleType> ExchangeUserRoleTypes {
            set {
                // Cleared first; null or empty leaves no role choices for the cell editor or the
                // batch dialog.
                UserRoleImageComboBox.Items.Clear();

                if (value != null && value.Count > 0) {
                    foreach (WorkspaceUserRoleType g in value) {
                        // Same item shape as the group types: localized text shown, enum kept as
                        // Value for the cast in the batch link handler.
                        UserRoleImageComboBox.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ILResources.GetEnumString(g), g));
                    }
                }
            }
        }

        /// <summary>
        /// To set the list of UIContent, assigned to the copy exchange wizard view
        /// </summary>
        public UIContentList FlatContentUIList {
            set {
                // The Begin/End pair wraps the data-source swap so the tree rebuilds once;
                // RefreshDataSource then reloads nodes from the new list.
                ContentsTree.BeginUnboundLoad();
                ContentsTree.DataSource = value;
                ContentsTree.EndUnboundLoad();

                ContentsTree.RefreshDataSource();
            }
        }

        /// <summary>
        /// to set the list of GroupTypes, assigned to the copy exchange wizard view
        /// </summary>
        public UIContentList UIGroupList {
            set {
                // After binding, the count label is recomputed. refreshcountMessage is only
                // assigned by EditOptionType for Users or Groups, and string.Format throws on a
                // null format, so this property must be set after that.
                GroupsGrid.DataSource = value;
                RefreshGridCount(GroupsGridView);
            }
        }

        public List<UIUserSelectionItem> UIUserList {
            set {
                // Same ordering rule as UIGroupList: the count label needs refreshcountMessage,
                // which EditOptionType sets for the Users case.
                UsersGridControl.DataSource = value;
                RefreshGridCount(UsersGridView);
            }
        }

        public List<UIExchangeSettingCloneItem> UIExchangeSettingsList {
            set {
                // The settings grid is not editable and has no count label, so binding is all that
                // is needed.
                SettingsGridControl.DataSource = value;
            }
        }

        /// <summary>
        /// To set the list of process definitions, assigned to the copy exchange wizard view
        /// </summary>
        public UIContentList UIBusinessProcessList {
            set {
                // No count is kept for business processes; their checkbox only posts its value.
                BizProcessGridControl.DataSource = value;
            }
        }
        #endregion Public Properties

        #region UI Events
        /// <summary>
        /// This method is called from the groups, business processes and users grids when their cells are drawn.
        /// This method rewrites the display type text (display order in grids) instead of datarow values
        /// This method also triggers converting statuses to images.
        /// </summary>
        /// <param name="sender">Gridview instance</param>
        /// <param name="e">Arguments</param>
        private void detailGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
            // This handler is shared by the groups, business-process and users grids, so every
            // branch checks the column it is drawing.
            GridView curView = sender as GridView;
            if (curView == null) {
                return;
            }

            // Rows that are not UIContentItem get default drawing, including the expand-button
            // step at the end.
            UIContentItem uiContentItem = curView.GetRow(e.RowHandle) as UIContentItem;
            if (uiContentItem == null) {
                return;
            }

            // The Title column is matched by field name, so it covers the title column of every
            // grid that shares this handler.
            if (string.Compare(e.Column.FieldName, "Title") == 0) {
                Rectangle bounds = e.Bounds;

                // Fetched before the branch, but drawn only in the generic branch.
                Image typeImage = DisplayTypes.GetDisplayTypeImage(uiContentItem.Type);
                // DisplayType 4 marks an unassigned group (the filter and the type column treat it
                // so), and there is no image run for it, so such rows fall through to the generic
                // type image.
                if (uiContentItem.Type == "WorkspaceUserGroup" && uiContentItem.DisplayType != 4) {
                    // Example: DisplayType 2 with GroupMembershipModified gives 2*4+3 = 11, the
                    // GroupCollabMod slot; an unchanged status adds 0 and picks the run's base
                    // image.
                    int displayTypeIndex = uiContentItem.DisplayType * 4 +
                        (uiContentItem.DisplayStatus == ChangeStatus.Added ? 1 :
                        uiContentItem.DisplayStatus == ChangeStatus.Deleted ? 2 :
                        uiContentItem.DisplayStatus == ChangeStatus.GroupMembershipModified ? 3 : 0);
                    e.Graphics.DrawImage(imagesGroups.Images[displayTypeIndex], e.Bounds.Location);
                } else if (uiContentItem.Type != null && uiContentItem.Type != "Arc") {
                    e.Graphics.DrawImage(typeImage, e.Bounds.Location);
                }

                // Text moves 28 px right only when an icon could have been drawn; null and "Arc"
                // types keep the full cell width.
                if (uiContentItem.Type != null && uiContentItem.Type != "Arc") {
                    bounds.Width -= 28;
                    bounds.X += 28;
                }
                // Drawing the text by hand and setting Handled stops the grid from painting the
                // default cell over the icon.
                e.Appearance.DrawString(e.Cache, e.DisplayText, bounds);
                e.Handled = true;
            } else if (e.Column == ColGroupType) {
                // 4 is the unassigned marker; any other DisplayType is cast to
                // WorkspaceUserGroupType to get its localized name.
                if (uiContentItem.DisplayType == 4) {
                    e.DisplayText = Resources.SEIV_NotAssigned;
                    // Red text draws the eye to rows that block ValidateGroupSelections.
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                } else {
                    e.DisplayText = ILResources.GetEnumString((WorkspaceUserGroupType)uiContentItem.DisplayType);
                }
            } else if (e.Column == colIsKeyContact) {
                // Only the icon is drawn; Handled is set even for non-key contacts, so the raw
                // boolean text never shows.
                UIUserSelectionItem uiUser = uiContentItem as UIUserSelectionItem;
                if (uiUser != null && uiUser.IsKeyContact) {
                    e.Graphics.DrawImage(Resources.KeyContact, e.Bounds.Location);
                }
                e.Handled = true;
            } else if (e.Column == ColUserRole) {
                UIUserSelectionItem uiUser = uiContentItem as UIUserSelectionItem;
                // Undefined roles show the not-assigned text in red; defined roles show their
                // localized enum name.
                if (uiUser != null && uiUser.UserRole == WorkspaceUserRoleType.Undefined) {
                    e.DisplayText = Resources.SEIV_NotAssigned;
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                } else if (uiUser != null) {
                    e.DisplayText = ILResources.GetEnumString(uiUser.UserRole);
                }
            } 

            // Hide the expand buttons(+/-) for all the users.
            if ((e.Column.VisibleIndex == 0 &&
                curView.IsMasterRowEmpty(e.RowHandle))) {

                // Only the first visible column, and only rows with no detail, get their cell
                // button rectangle cleared, so the +/- expander isn't painted where there is
                // nothing to expand.
                if (e.Cell is GridCellInfo) {
                    ((GridCellInfo)e.Cell).CellButtonRect = Rectangle.Empty;
                }
            }
        }

        /// <summary>
        /// This is for future usages
        /// </summary>
        /// <param name="sender">CTabPage instance</param>
        /// <param name="e">Arguments</param>
        private void CopyExchangeWizardTabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e) {

        }

        /// <summary>
        /// This method is for Groups selection
        /// 
        /// This method controls to prevent dragging the column to outside of the grid
        /// </summary>
        /// <param name="sender">(MouseEventArgs instance from mouse down event</param>
        /// <param name="e">Arguments</param>
        private void OnGridViewDragObjectOver(object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e) {
            // A negative drop index means the column is being dropped outside the header row;
            // marking it invalid stops columns from being dragged off the grid.
            if (e.DragObject is GridColumn && e.DropInfo.Index < 0)
                e.DropInfo.Valid = false;
        }

        /// <summary>
        /// Whether all the groups are selected.
        /// Getter returns the value of allGroupsSeleccted
        /// setter makes the grid to redraw the grid since user checked/unchecked the "select all" checkbox.
        /// </summary>
        public bool AllGroupsSelected {
            get {
                // Read by GroupsGridView_CustomDrawColumnHeader to decide the state of the header
                // check glyph.
                return allGroupsSelected;
            }
            set {
                allGroupsSelected = value;
                // The header is painted from this flag, so it must be invalidated or the old glyph
                // stays on screen.
                GroupsGridView.InvalidateColumnHeader(ColGroupSelectedForCloning);
                // RefreshData re-reads the rows so the per-row checkboxes match the data, and the
                // count then reflects the new flags.
                GroupsGridView.RefreshData();
                RefreshGridCount(GroupsGridView);
            }
        }

        /// <summary>
        /// This is for Groups selection
        /// 
        /// This method sets whether the group selections are valid and alerts the user when they are not
        /// </summary>
        public bool GroupsSelectionValid {
            set {
                // Stored for SaveButton_Click, which reads it right after raising
                // ValidateGroupSelections.
                groupsSelectionValid = value;

                if (!groupsSelectionValid) {
                    // Only a false value alerts; the alert can check the filter box and so narrow
                    // the grid to unassigned groups.
                    AlertGroupTypeIsNotAssigned();
                }
            }
        }

        /// <summary>
        /// Whether all the users are selected.
        /// Getter returns the value of allUsersSeleccted
        /// setter makes the grid to redraw the grid since user checked/unchecked the "select all" checkbox.
        /// </summary>
        public bool AllUsersSelected {
            get {
                // Read by UsersGridView_CustomDrawColumnHeader for the header glyph state.
                return allUsersSelected;
            }
            set {
                allUsersSelected = value;
                // Invalidate the header, reload row values, then recount, in that order, so both
                // glyph and label match the new flag.
                UsersGridView.InvalidateColumnHeader(ColUserSelectedForCloning);
                UsersGridView.RefreshData();
                RefreshGridCount(UsersGridView);
            }
        }

        /// <summary>
        /// This is for users selection
        /// 
        /// This method sets whether the user selections are valid and alerts the user when they are not
        /// </summary>
        public bool UsersSelectionValid {
            set {
                // Stored for SaveButton_Click, which checks it after raising
                // ValidateUserSelections.
                usersSelectionValid = value;

                if (!usersSelectionValid) {
                    // A false value shows the missing-role alert, which can turn on the unassigned
                    // filter.
                    AlertUserRoleIsNotAssigned();
                }
            }
        }

        /// <summary>
        /// this is for Settings sections
        /// 
        /// This method re-shape the window as like cloning Copy Settings section.
        /// </summary>
        public bool ShowExchangeSettingsCopyStatus {
            set {
                // Only true reshapes the window; false leaves the layout untouched.
                if (value) {
                    ItemForBatchErrors.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    ItemForUserCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    
                    ItemForInformationPanel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    this.Text = Resources.SEIV_ExchangeSettingsDetails;
                    // Raises ProcessAction with Info in the middle of the reshaping, before the
                    // hint text, button and page change below.
                    CurrentAction = CopyExchangeWizardAction.Info;

                    labelControl_Info.Text = Resources.SEIV_CopySettingsInfo;
                    // ItemForNextButton holds SaveButton, so hiding it leaves Close (Cancel) as
                    // the only way out, and ShowCopyExchangeWizardView then returns false.
                    ItemForNextButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    CancelButton.Text = Resources.SEIV_Close;

                    // Page index 4 is SettingsTabPage in the TabPages order.
                    CopyExchangeWizardTabControl.SelectedTabPageIndex = 4;

                }
            }
        }

        /// <summary>
        /// This is for rapid editing option
        /// 
        /// This method is called by the presenter to indicate what kind of items to select
        /// </summary>
        public WorkspaceCloningOptionType EditOptionType {
            set {
                // Stored for the combo-box handlers, which only recount when the matching option
                // is being edited.
                this.editOptionType = value;
                switch (value) {
                    case WorkspaceCloningOptionType.Users:
                        // Becomes the format string for ItemCountLabel; RefreshGridCount passes
                        // the selection count as its first argument.
                        refreshcountMessage = Resources.SEIV_UsersCount;
                        ErrorMessageLabel.Text = Resources.SEIV_UsersErrorMessage;
                        // The information panel is hidden here; the batch panel and count label
                        // keep whatever visibility they had until a Show…SelectionErrors setter
                        // changes them.
                        ItemForInformationPanel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        // ProcessAction is raised before the page switch below, so a handler still
                        // sees the previous SelectedTabPageIndex.
                        this.CurrentAction = CopyExchangeWizardAction.SelectUsers;
                        // Page 3 is SelectUsersTabPage; the batch link, filter and Save handlers
                        // all test for 3 to mean users.
                        CopyExchangeWizardTabControl.SelectedTabPageIndex = 3;
                        FilterUnAssignedCheckEdit.Text = Resources.SEIV_UsersFilter;
                        this.Text = Resources.SEIV_SelectUsersTitle;
                        ItemForNextButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        break;
                    case WorkspaceCloningOptionType.Groups:
                        // Group count format for ItemCountLabel.
                        refreshcountMessage = Resources.SEIV_GroupsCount;
                        ErrorMessageLabel.Text = Resources.SEIV_GroupsErrorMessage;
                        ItemForInformationPanel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

                        this.Text = Resources.SEIV_SelectGroups;
                        // Raised before switching to page 1, like the Users case.
                        this.CurrentAction = CopyExchangeWizardAction.SelectGroups;
                        labelControl_Info.Text = Resources.SEIV_SelectGroupsHint;
                        FilterUnAssignedCheckEdit.Text = Resources.SEIV_GroupsFilter;

                        // Page 1 is SelectGroupsTabPage; the handlers test for 1 to mean groups.
                        CopyExchangeWizardTabControl.SelectedTabPageIndex = 1;

                        // The window title set a few lines above is replaced here, so
                        // SEIV_SelectGroupsTitle is the one shown.
                        this.Text = Resources.SEIV_SelectGroupsTitle;

                        ItemForNextButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        break;
                    case WorkspaceCloningOptionType.ContentOnly:
                        // Content pages have no count label or error panel, so both are hidden and
                        // refreshcountMessage stays unchanged.
                        ItemForBatchErrors.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        ItemForUserCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        
                        ItemForInformationPanel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        this.Text = Resources.SEIV_SelectFoldersDocs;
                        this.CurrentAction = CopyExchangeWizardAction.SelectContent;
                        labelControl_Info.Text = Resources.SEIV_SelectFoldersDocsHint;
                        // Page 0 holds ContentsTree, where selection is toggled by
                        // ContentsTree_MouseDown.
                        CopyExchangeWizardTabControl.SelectedTabPageIndex = 0;

                        ItemForNextButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        break;
                    case WorkspaceCloningOptionType.ContentFoldersOnly:
                        ItemForBatchErrors.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        ItemForUserCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        
                        ItemForInformationPanel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        this.Text = Resources.SEIV_SelectFolders;
                        // Same page as ContentOnly; only the action, title and hint text differ,
                        // so ProcessAction handlers are what treat the two differently.
                        this.CurrentAction = CopyExchangeWizardAction.SelectContentFolders;
                        labelControl_Info.Text = Resources.SEIV_SelectFoldersHint;
                        CopyExchangeWizardTabControl.SelectedTabPageIndex = 0;

                        ItemForNextButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        break;
                    case WorkspaceCloningOptionType.ProcessConfigs:
                        ItemForBatchErrors.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        ItemForUserCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        
                        ItemForInformationPanel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        this.Text = Resources.SEIV_SelectProcConfigs;
                        // Raised before the switch to page 2.
                        this.CurrentAction = CopyExchangeWizardAction.SelectProcessConfigs;
                        labelControl_Info.Text = Resources.SEIV_SelectProcConfigsHint;
                        // Page 2 is the business-process grid, whose checkbox only posts its value
                        // and keeps no count.
                        CopyExchangeWizardTabControl.SelectedTabPageIndex = 2;

                        ItemForNextButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        break;
                    // Any other option value is only stored in editOptionType; the layout stays as
                    // it was.
                    default:
                        break;

                }


            }
        }

        /// <summary>
        /// UI Event: when user checked/unchecked the business process selection checkbox
        /// 
        /// Ensures the the grid value invalidates the cell value
        /// </summary>
        /// <param name="sender">Checkbox instance</param>
        /// <param name="e">Arguments</param>
        private void SelectBizProcCheckEdit_CheckedChanged(object sender, EventArgs e) {
            // PostEditor writes the in-place checkbox value to the row now, not when the cell
            // loses focus.
            BizProcessGridView.PostEditor();
        }

        /// <summary>
        /// UI Event: when user checked/unchecked the Group selection checkbox
        /// 
        /// Ensures the the grid value invalidates the cell value.
        /// Also checks the number of selections and refreshes the caption count.
        /// </summary>
        /// <param name="sender">Checkbox instance</param>
        /// <param name="e">Arguments</param>
        private void SelectGroupCheckEdit_CheckedChanged(object sender, EventArgs e) {            
            // The value must be posted first, because GetGridSelectionCount reads
            // SelectedForCloning from the row objects, not from the editor.
            GroupsGridView.PostEditor();
            RefreshGridCount(GroupsGridView);
        }

        /// <summary>
        /// This method sets the caption count to the Groups/Users count labels
        /// </summary>
        /// <param name="inputGridView">Grid reference selected by the caller</param>
        private void RefreshGridCount(GridView inputGridView) {
            // The count goes in as the first format argument; refreshcountMessage must be non-null
            // or string.Format throws.
            ItemCountLabel.Text = string.Format(refreshcountMessage, GetGridSelectionCount(inputGridView));
        }

        /// <summary>
        /// This method enumerates the gridview rows and checks the number of Selections made by the user.
        /// </summary>
        /// <param name="inputGridView">Grid reference selected by the caller</param>
        /// <returns>integer count of the selected rows</returns>
        private int GetGridSelectionCount(GridView inputGridView) {
            int selectionCount = 0;
            // A null grid or one with no visible rows yields 0.
            if (inputGridView != null && inputGridView.RowCount > 0) {
                // RowCount covers only rows passing the active filter, so the count narrows with
                // the unassigned filter. Example: 5 rows with 3 selected, filter shows 2 of which
                // 1 is selected, so the label shows 1.
                for (int gridRow = 0; gridRow < inputGridView.RowCount; gridRow++) {
                    // Loop indices are used as row handles; with grouping turned off in these
                    // grids, data-row handles run 0 to RowCount-1.
                    UIContentItem uiContentItem = inputGridView.GetRow(gridRow) as UIContentItem;
                    if (uiContentItem != null && uiContentItem.SelectedForCloning) {
                        selectionCount += 1;
                    }
                }
            }
            // Items that are not UIContentItem, or are unselected, add nothing.
            return selectionCount;
        }

        /// <summary>
        /// This is for Content Selections / Business process selections
        /// 
        /// This event draws the type image, the private marker and the indexed title of the content tree cells.
        /// </summary>
        /// <param name="sender">Content tree instance</param>
        /// <param name="e">Arguments</param>
        private void ContentsTree_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e) {
            if (e.Node == null) {
                return;
            }

            // colObject yields the bound UIContentItem itself; nodes without one get default
            // drawing.
            UIContentItem uiContentItem = e.Node.GetValue(colObject) as UIContentItem;
            if (uiContentItem == null) {
                return;
            }

            // Set on every draw from the item's Children, so the expand button appears only when
            // the item really has children.
            e.Node.HasChildren = (uiContentItem.Children != null && uiContentItem.Children.Count > 0);

            if (string.Compare(e.Column.FieldName, "Title") == 0) {
                Rectangle bounds = e.Bounds;

                Image typeImage = DisplayTypes.GetDisplayTypeImage(uiContentItem.Type);
                // Group nodes use the same image formula as the grids, but here DisplayType 4 is
                // not excluded.
                if (uiContentItem.Type == "WorkspaceUserGroup") {
                    // Example: DisplayType 0 with status Deleted gives 0*4+2 = 2, the
                    // GroupWrkspcDel slot.
                    int displayTypeIndex = uiContentItem.DisplayType * 4 +
                            (uiContentItem.DisplayStatus == ChangeStatus.Added ? 1 : uiContentItem.DisplayStatus == ChangeStatus.Deleted ? 2 : (uiContentItem.DisplayStatus == ChangeStatus.GroupMembershipModified) ? 3 : 0);

                    e.Graphics.DrawImage(imagesGroups.Images[displayTypeIndex], e.Bounds.Location);
                } else if (uiContentItem.Type != "Arc") {
                    // For other non-"Arc" items, the private marker (if any) is drawn at the left
                    // edge 2 px lower, scaled to the type image's size, and the type image goes 14
                    // px to the right.
                    Point point = e.Bounds.Location;
                    if (uiContentItem.IsPrivate) {
                        e.Graphics.DrawImage(Resources.privatePvP, point.X, point.Y + 2, typeImage.Width, typeImage.Height);
                    }
                    point.X = bounds.X + 14;
                    e.Graphics.DrawImage(typeImage, point);
                }

                // Text for non-"Arc" items starts 32 px in (28 + 4) but loses only 28 px of width;
                // "Arc" items are shifted 18 px.
                if (uiContentItem.Type != "Arc") {
                    bounds.Width -= 28;
                    bounds.X += 28 + 4;
                } else {
                    bounds.X += 18;
                }

                // A non-empty Index is prefixed to the title; example: Index "1.2" and title
                // "Docs" draw as "1.2 Docs".
                if (!string.IsNullOrEmpty(uiContentItem.Index)) {
                    e.Appearance.DrawString(e.Cache, uiContentItem.Index + " " + e.CellText, bounds);
                } else {
                    e.Appearance.DrawString(e.Cache, e.CellText, bounds);
                }
                // Handled stops the default title text from being painted over the icons.
                e.Handled = true;
            }
        }

        /// <summary>
        /// This is for Content Selections / business process selections
        /// 
        /// The selection itself is toggled in ContentsTree_MouseDown.
        /// </summary>
        /// <param name="sender">Checkbox instance</param>
        /// <param name="e">Arguments</param>
        private void CloneSelectionCheckEdit_CheckedChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// This is for Content Selections / Business process selections
        /// 
        /// This method is called when user clicked a cell at the tree. This method controls Content tree.
        /// i.e. not only the checkbox, also the clicking would act as same reaction
        /// </summary>
        /// <param name="sender">Checkbox instance</param>
        /// <param name="e">Arguments</param>
        private void ContentsTree_MouseDown(object sender, MouseEventArgs e) {
            // The tree is set not editable, so this handler is the only way a tree click changes
            // SelectedForCloning.
            TreeList tree = sender as DevExpress.XtraTreeList.TreeList;
            if (tree == null) { return; }

            // The hit test uses the mouse-down point, so the toggle happens on press, not on
            // release.
            TreeListHitInfo hitInfo = tree.CalcHitInfo(new Point(e.X, e.Y));
            if (hitInfo == null) { return; }

            // if selected Node == clone node && hit's node column
            if (hitInfo.Node != null) {
                // Only clicks on the selection column or on a node's state image toggle; clicks on
                // the title just focus the node through ContentsTree_Click.
                if ((hitInfo.Column == colSelectedForClone) ||
                    (hitInfo.HitInfoType == HitInfoType.StateImage)) {

                    if ((hitInfo.HitInfoType == HitInfoType.Cell) ||
                        (hitInfo.HitInfoType == HitInfoType.StateImage) ||
                        (hitInfo.HitInfoType == HitInfoType.RightIndent) ||
                        (hitInfo.HitInfoType == HitInfoType.Row) ||
                        (hitInfo.HitInfoType == HitInfoType.Button)
                        ) {
                        if (hitInfo.Node == null) { return; }

                        UIContentItem uiContentItem = hitInfo.Node.GetValue(colObject) as UIContentItem;
                        if (uiContentItem == null) { return; }

                        // Flips the flag on the item itself; a press on a selected node clears it,
                        // a second press sets it again.
                        uiContentItem.SelectedForCloning = !uiContentItem.SelectedForCloning;
                    }
                }
            }
        }

        /// <summary>
        /// This is for Content Selections / Businesss process
        /// 
        /// This method is called when user clicked a cell at the tree. This method focuses and expands the clicked node
        /// </summary>
        /// <param name="sender">Content Tree instance</param>
        /// <param name="e">Arguments</param>
        private void ContentsTree_Click(object sender, EventArgs e) {
            // Click carries no position, so the current cursor position is converted into tree
            // coordinates.
            Point point = ContentsTree.PointToClient(Control.MousePosition);
            TreeListHitInfo info = ContentsTree.CalcHitInfo(point);
            if (info == null) { return; }

            if (info.HitInfoType == HitInfoType.StateImage || info.HitInfoType == HitInfoType.Cell ||
                            info.HitInfoType == HitInfoType.RightIndent || info.HitInfoType == HitInfoType.Row ||
                            info.HitInfoType == HitInfoType.Button) {
                if (info.Node != null) {
                    // Focusing and expanding happen only when a different node is hit; clicking
                    // the focused node again leaves it as is, even if it was collapsed.
                    if (ContentsTree.FocusedNode != info.Node) {
                        ContentsTree.FocusedNode = info.Node;
                        ContentsTree.FocusedNode.Expanded = true;
                    }
                }
            }
        }

        /// <summary>
        /// This is for users selection
        /// 
        /// This method draws the user selection checkbox and the key contact image onto the grid header
        /// </summary>
        /// <param name="sender">Grid control instance</param>
        /// <param name="e">Grid argument instance</param>
        private void UsersGridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e) {
            if (e.Column == ColUserSelectedForCloning) {
                // The standard header background is painted first, and the check glyph is drawn on
                // top of it.
                e.Painter.DrawObject(e.Info);

                RepositoryItemCheckEdit checkEditRepo = allUsersCheckEdit;

                // A fresh view info is built from allUsersCheckEdit each paint, so the glyph
                // always reflects the current AllUsersSelected value.
                BaseEditViewInfo viewInfo = checkEditRepo.CreateViewInfo();

                viewInfo.EditValue = AllUsersSelected;

                viewInfo.Bounds = e.Bounds;

                // CalcViewInfo lays out the glyph within the header bounds; the same call in
                // UsersGridView_MouseDown recreates this layout for hit testing.
                viewInfo.CalcViewInfo(e.Graphics);

                ControlGraphicsInfoArgs info = new ControlGraphicsInfoArgs(viewInfo, new GraphicsCache(e.Graphics), e.Bounds);

                checkEditRepo.CreatePainter().Draw(info);

                // The GraphicsCache wraps e.Graphics and is disposed right after drawing.
                info.Cache.Dispose();

                // Handled keeps the grid from repainting the default header over the glyph.
                e.Handled = true;
            } else if (e.Column == colIsKeyContact) {
                e.Painter.DrawObject(e.Info);
                // The key-contact image is drawn 2 px right and 5 px down from the header's
                // top-left corner.
                e.Graphics.DrawImage(Resources.KeyContact, e.Bounds.Location.X + 2, e.Bounds.Location.Y + 5);

                e.Handled = true;
            }
        }

        /// <summary>
        /// This is for Groups selection
        /// 
        /// This method is just to draw the group selection checkbox onto the grid header
        /// </summary>
        /// <param name="sender">Grid control instance</param>
        /// <param name="e">Grid argument instance</param>
        private void GroupsGridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e) {
            // Same drawing sequence as the users header, with allGroupsCheckEdit and
            // AllGroupsSelected.
            if (e.Column == ColGroupSelectedForCloning) {
                e.Painter.DrawObject(e.Info);

                RepositoryItemCheckEdit checkEditRepo = allGroupsCheckEdit;

                BaseEditViewInfo viewInfo = checkEditRepo.CreateViewInfo();

                // The header glyph reads only AllGroupsSelected, not the rows, so that property
                // must change for the glyph to change.
                viewInfo.EditValue = AllGroupsSelected;

                viewInfo.Bounds = e.Bounds;

                viewInfo.CalcViewInfo(e.Graphics);

                ControlGraphicsInfoArgs info = new ControlGraphicsInfoArgs(viewInfo, new GraphicsCache(e.Graphics), e.Bounds);

                checkEditRepo.CreatePainter().Draw(info);

                info.Cache.Dispose();

                // Handled stops the default header drawing from covering the glyph.
                e.Handled = true;
            }
        }

        /// <summary>
        /// This is for users/groups selection
        /// 
        /// This method is called when user clicks the "Assign in batch" link on users/groups selection window
        /// </summary>
        /// <param name="sender">Link instance</param>
        /// <param name="e">Argument instance</param>
        private void AssignBatchValueLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {

            // Only a left-button click opens the batch dialog.
            if (e.Button != MouseButtons.Left) {
                return;
            }

            // proceed with batch valuation
            AssignBatchValue assignBatchDlg = new AssignBatchValue();
            //display form as child of parent form
            assignBatchDlg.StartPosition = FormStartPosition.CenterParent;

            //if the selected tab is users
            if (CopyExchangeWizardTabControl.SelectedTabPageIndex == 3) {
                // The dialog receives the role combo's Items and returns an index into them; a
                // negative value means nothing was chosen.
                int retValue = assignBatchDlg.ShowAssignBatchValueForm(this, Resources.SEIV_SelectUserRole, Resources.SEIV_SelectUserRoleInfo, UserRoleImageComboBox.Items);
                if (retValue >= 0) {
                    // The Value stored by ExchangeUserRoleTypes is cast back to
                    // WorkspaceUserRoleType and kept for SelectedExchangeUserRoleType.
                    selectedExchangeUserRoleType = (WorkspaceUserRoleType)((DevExpress.XtraEditors.Controls.ImageComboBoxItem)UserRoleImageComboBox.Items[retValue]).Value;
                    // Handlers read SelectedExchangeUserRoleType during this raise to apply the
                    // role to rows.
                    this.CurrentAction = CopyExchangeWizardAction.SelectedUserRoleUpdate;
                    // The filter string is cleared before the box is unchecked, so the checkbox
                    // handler (if it fires) finds the grid already unfiltered, and RefreshData
                    // then shows all rows with their new roles.
                    UsersGridView.ActiveFilter.NonColumnFilter = string.Empty;
                    FilterUnAssignedCheckEdit.Checked = false;
                    UsersGridView.RefreshData();
                }
            } 
            //if the selected tab is groups 
            else if (CopyExchangeWizardTabControl.SelectedTabPageIndex == 1) {
                // Same flow for groups: the index points into GroupTypeImageComboBox.Items.
                int retValue = assignBatchDlg.ShowAssignBatchValueForm(this, Resources.SEIV_SelectGroupType, Resources.SEIV_SelectGroupTypeInfo, GroupTypeImageComboBox.Items);
                if (retValue >= 0) {
                    selectedExchangeGroupType = (WorkspaceUserGroupType)((DevExpress.XtraEditors.Controls.ImageComboBoxItem)GroupTypeImageComboBox.Items[retValue]).Value;
                    // Handlers apply SelectedExchangeGroupType during this raise.
                    this.CurrentAction = CopyExchangeWizardAction.SelectedGroupTypeUpdate;
                    GroupsGridView.ActiveFilter.NonColumnFilter = string.Empty;
                    FilterUnAssignedCheckEdit.Checked = false;
                    // Reloads the rows so updated DisplayType values and their red not-assigned
                    // markers redraw.
                    GroupsGridView.RefreshData();
                }
            }
        }

        /// <summary>
        /// This is for users/groups selection
        /// 
        /// This method is called when user checked the "show only non-assigned groups/users".
        /// Then the grids that do not meet the requirement will be filtered out
        /// </summary>
        /// <param name="sender">Checkedit instance</param>
        /// <param name="e">Arguments of this event</param>
        private void FilterUnAssignedCheckEdit_CheckedChanged(object sender, EventArgs e) {

            //if selected tab is groups
            if (CopyExchangeWizardTabControl.SelectedTabPageIndex == 1) {
                // On the groups page, a checked box shows only rows whose DisplayType is 4, the
                // unassigned marker.
                if (FilterUnAssignedCheckEdit.Checked) {
                    GroupsGridView.ActiveFilter.NonColumnFilter = "[DisplayType] == 4"; // show only unassigned
                } else {
                    GroupsGridView.ActiveFilter.NonColumnFilter = string.Empty;
                }
                // Raised after the filter changes, and the count is then taken over the newly
                // filtered rows.
                this.CurrentAction = CopyExchangeWizardAction.ShowUnassignedItemsToggled;
                RefreshGridCount(GroupsGridView);
                
            } 
            //if selected tab is users
            else if (CopyExchangeWizardTabControl.SelectedTabPageIndex == 3) {
                // On the users page, a checked box shows only rows whose UserRole is 0.
                if (FilterUnAssignedCheckEdit.Checked) {
                    UsersGridView.ActiveFilter.NonColumnFilter = "[UserRole] == 0";
                } else {
                    UsersGridView.ActiveFilter.NonColumnFilter = string.Empty;
                }

                this.CurrentAction = CopyExchangeWizardAction.ShowUnassignedItemsToggled;
                // On pages other than 1 and 3 the checkbox changes nothing and raises no action.
                RefreshGridCount(UsersGridView);
            }
        }
        #endregion

        #region Other events
        private void SaveButton_Click(object sender, EventArgs e) {
            // On the users page, ValidateUserSelections is raised and usersSelectionValid is read
            // right after, so the flag must be set through UsersSelectionValid during that raise;
            // it starts as false.
            if (CopyExchangeWizardTabControl.SelectedTabPageIndex == 3) { // users        
                this.CurrentAction = CopyExchangeWizardAction.ValidateUserSelections;
                // An invalid selection keeps the dialog open, and the setter has already shown the
                // alert.
                if (!usersSelectionValid) {
                    return;
                }
            } else if (CopyExchangeWizardTabControl.SelectedTabPageIndex == 1) { // groups
                // Same validate-then-read sequence for groups, using groupsSelectionValid.
                this.CurrentAction = CopyExchangeWizardAction.ValidateGroupSelections;
                if (!groupsSelectionValid) {
                    return;
                }
            }
            // Pages other than 1 and 3 close with OK without validation.
            this.DialogResult = DialogResult.OK;
        }

        private void AlertGroupTypeIsNotAssigned() {
            // Error box with OK and Cancel, plus the SEIV_ShowMe caption passed as an extra button
            // string.
            DialogResult retValue = ILMessageBox.Show(Resources.SEIV_GroupMissingTypeMessage, Resources.SEIV_InfoRequired, Resources.SEIV_GroupMissingType, MessageBoxButtons.OKCancel, MessageBoxIcon.Error, new string[] { Resources.SEIV_ShowMe });
            // On OK, the filter is turned on only if it is not already; checking it runs the
            // filter handler, which narrows the grid to unassigned groups and raises
            // ShowUnassignedItemsToggled.
            if (retValue == DialogResult.OK && !FilterUnAssignedCheckEdit.Checked) { 

                // set filter
                FilterUnAssignedCheckEdit.Checked = true;
            }
        }

        private void AlertUserRoleIsNotAssigned() {
            DialogResult retValue = ILMessageBox.Show(Resources.SEIV_UserProfileMissingRoleMessage, Resources.SEIV_InfoRequired, Resources.SEIV_UserProfileMissingRole, MessageBoxButtons.OKCancel, MessageBoxIcon.Error, new string[] { Resources.SEIV_ShowMe });
            // Same as the group alert, but the filter handler then narrows the users grid to rows
            // with UserRole 0.
            if (retValue == DialogResult.OK && !FilterUnAssignedCheckEdit.Checked) {
                // set filter
                FilterUnAssignedCheckEdit.Checked = true;
            }
        }

        private void GroupTypeImageComboBox_EditValueChanged(object sender, EventArgs e) {
            // The chosen type is posted to the row before RefreshData, so an active unassigned
            // filter can drop the row at once.
            GroupsGridView.PostEditor();
            GroupsGridView.RefreshData();
            // The group count is refreshed only while editing groups, which keeps
            // refreshcountMessage on the group format.
            if (editOptionType == WorkspaceCloningOptionType.Groups) {
                RefreshGridCount(GroupsGridView);
            }
        }

        private void UserRoleImageComboBox_EditValueChanged(object sender, EventArgs e) {
            // Posted before refresh, so a role picked for an unassigned user can move the row out
            // of the filtered list right away.
            UsersGridView.PostEditor();
            UsersGridView.RefreshData();
            if (editOptionType == WorkspaceCloningOptionType.Users) {
                RefreshGridCount(UsersGridView);
            }
        }

        private void GroupsGridView_MouseDown(object sender, MouseEventArgs e) {

            //allow only left button clicking
            if (e.Clicks != 1 || e.Button != MouseButtons.Left) {
                // Double clicks and non-left buttons are ignored, so each press toggles at most
                // once.
                return;
            }

            //identify the hitinfo - where the cell was hit
            GridHitInfo info = GroupsGridView.CalcHitInfo(e.Location);
            // Hits outside any column end here.
            if (info.Column == null) {
                return;
            }

            //allow clicking header
            if (info.Column != ColGroupSelectedForCloning) {
                // Only the selection column can carry the header glyph; other columns are left to
                // default handling.
                return;
            }

            //user clicked the header - so update the variables
            Rectangle gridRowBounds = ((GridViewInfo)GroupsGridView.GetViewInfo()).ColumnsInfo[info.Column].Bounds;

            Graphics g = Graphics.FromHwnd(GroupsGridView.GridControl.Handle);
            // allGroupsCheckEdit is the item used for painting, so the computed GlyphRect matches
            // the centred box drawn in the header.
            CheckEditViewInfo checkeditViewInfo = (CheckEditViewInfo)allGroupsCheckEdit.CreateViewInfo();
            checkeditViewInfo.Bounds = gridRowBounds;
            checkeditViewInfo.CalcViewInfo(g);

            if (checkeditViewInfo.CheckInfo.GlyphRect.Contains(info.HitPoint)) {
                // Only the action is raised; the header glyph changes only when AllGroupsSelected
                // is set.
                this.CurrentAction = CopyExchangeWizardAction.ToggleSelectAllGroups;
            }

            // The Graphics made from the grid handle is released after the hit test.
            g.Dispose();
        }

        private void UsersGridView_MouseDown(object sender, MouseEventArgs e) {

            //allow clicking left mouse button
            if (e.Clicks != 1 || e.Button != MouseButtons.Left) {
                // Same single-left-click guard as the groups grid.
                return;
            }

            //hitinfo - cell that was clicked
            GridHitInfo info = UsersGridView.CalcHitInfo(e.Location);
            if (info.Column == null) {
                return;
            }

            //if user hasn't clicked the header - then its cellselection
            if (info.Column != ColUserSelectedForCloning) {
                // Only the selection column's header holds the glyph.
                return;
            }

            //user has clicked the grid header - so prepare thevariables
            Rectangle gridRowBounds = ((GridViewInfo)UsersGridView.GetViewInfo()).ColumnsInfo[info.Column].Bounds;

            // A Graphics from the grid's handle is needed only to run CalcViewInfo for the hit
            // test.
            Graphics g = Graphics.FromHwnd(UsersGridView.GridControl.Handle);
            CheckEditViewInfo checkeditViewInfo = (CheckEditViewInfo)allUsersCheckEdit.CreateViewInfo();
            checkeditViewInfo.Bounds = gridRowBounds;
            checkeditViewInfo.CalcViewInfo(g);

            // The click counts only inside the glyph laid out in header bounds with
            // allUsersCheckEdit, the item used for painting.
            if (checkeditViewInfo.CheckInfo.GlyphRect.Contains(info.HitPoint)) {
                this.CurrentAction = CopyExchangeWizardAction.ToggleSelectAllUsers;
            }
            // Released once the hit test is done.
            g.Dispose();
        }

        private void UserSelectedForCloningCheckEdit_CheckedChanged(object sender, EventArgs e) {
            // Posting first lets GetGridSelectionCount see the new flag on the row object.
            UsersGridView.PostEditor();
            RefreshGridCount(UsersGridView);
        }

        private void GroupsGridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e) {
            // ColGroupType uses custom sort mode, so sorting compares the localized type names
            // instead of the numeric DisplayType values.
            if (e.Column == ColGroupType) {
                e.Handled = true;
                string x = ILResources.GetEnumString((WorkspaceUserGroupType)e.Value1);
                string y = ILResources.GetEnumString((WorkspaceUserGroupType)e.Value2);
                // Comparer.Default compares the two name strings under the current culture; the
                // sign gives the row order.
                e.Result = System.Collections.Comparer.Default.Compare(x, y);
            }
        }

        private void GridToolTipController_BeforeShow(object sender, ToolTipControllerShowEventArgs e) {
            // Show is false only for the "ViewScrollBar" selected object; every other grid tooltip
            // is allowed.
            e.Show = (e.SelectedObject != "ViewScrollBar");
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {

            // components holds the tooltip controllers, image collections and binding sources
            // built with it in InitializeComponent.
            if (disposing && (components != null)) {
                components.Dispose();
            }

            // The base call disposes the form and the controls in its Controls collection.
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectExchangeItemsView));
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.CopyExchangeLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.ItemCountLabel = new DevExpress.XtraEditors.LabelControl();
            this.BatchErrorsPanel = new DevExpress.XtraEditors.PanelControl();
            this.FilterUnAssignedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.AssignBatchValueLinkLabel = new System.Windows.Forms.LinkLabel();
            this.AssignBatchInfoLabel = new DevExpress.XtraEditors.LabelControl();
            this.ErrorMessageLabel = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.SaveButton = new DevExpress.XtraEditors.SimpleButton();
            this.CopyExchangeWizardTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.SelectGroupsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.GroupsLayout = new DevExpress.XtraLayout.LayoutControl();
            this.GroupsGrid = new DevExpress.XtraGrid.GridControl();
            this.uIContentItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.GroupsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ColGroupOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColGroupTitle = new DevExpress.XtraGrid.Columns.GridImageColumn();
            this.ColGroupSelectedForCloning = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SelectGroupCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ColGroupType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GroupTypeImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.GridToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.InformationPanel = new System.Windows.Forms.Panel();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl_Info = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.SelectContentTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.ContentSelectionLayout = new DevExpress.XtraLayout.LayoutControl();
            this.ContentsTree = new DevExpress.XtraTreeList.TreeList();
            this.colObject = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colSelectedForClone = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.CloneSelectionCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.titleColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.titleEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.typeImageList = new DevExpress.Utils.ImageCollection(this.components);
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.SelectBusinessProcesses = new DevExpress.XtraTab.XtraTabPage();
            this.BizProcessSelectionLayout = new DevExpress.XtraLayout.LayoutControl();
            this.BizProcessGridControl = new DevExpress.XtraGrid.GridControl();
            this.BizProcessGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colBizProcOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBizProcTitle = new DevExpress.XtraGrid.Columns.GridImageColumn();
            this.colBizProcIsSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SelectBizProcCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colBizProcStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.SelectUsersTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.UsersGridControl = new DevExpress.XtraGrid.GridControl();
            this.uIUserSelectionItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.UsersGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ColUserOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColUserSelectedForCloning = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UserSelectedForCloningCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colIsKeyContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColUserTitle = new DevExpress.XtraGrid.Columns.GridImageColumn();
            this.ColUserRole = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UserRoleImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colOrganizationName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhoneNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SettingsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.SettingsGridControl = new DevExpress.XtraGrid.GridControl();
            this.uIExchangeSettingCloneItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.SettingsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSettingName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCopyStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNotCopiedReason = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CopyExchangeLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForCopyExchangeWizardTabControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForNextButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForInformationPanel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForBatchErrors = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForUserCount = new DevExpress.XtraLayout.LayoutControlItem();
            this.imagesGroups = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.uICloneOptionFieldColumnBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ItemForWorkspaceName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForExchangeDesc = new DevExpress.XtraLayout.LayoutControlItem();
            this.SelectExchangeLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.ExchangeItemsListLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.renameToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.EditCustomFieldPermissionsButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CopyExchangeLayoutControl)).BeginInit();
            this.CopyExchangeLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BatchErrorsPanel)).BeginInit();
            this.BatchErrorsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FilterUnAssignedCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CopyExchangeWizardTabControl)).BeginInit();
            this.CopyExchangeWizardTabControl.SuspendLayout();
            this.SelectGroupsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsLayout)).BeginInit();
            this.GroupsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIContentItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectGroupCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupTypeImageComboBox)).BeginInit();
            this.InformationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            this.SelectContentTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentSelectionLayout)).BeginInit();
            this.ContentSelectionLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentsTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CloneSelectionCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SelectBusinessProcesses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BizProcessSelectionLayout)).BeginInit();
            this.BizProcessSelectionLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BizProcessGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BizProcessGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectBizProcCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            this.SelectUsersTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UsersGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIUserSelectionItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsersGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserSelectedForCloningCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserRoleImageComboBox)).BeginInit();
            this.SettingsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIExchangeSettingCloneItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CopyExchangeLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCopyExchangeWizardTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNextButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForInformationPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBatchErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUserCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICloneOptionFieldColumnBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWorkspaceName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExchangeDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectExchangeLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeItemsListLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditCustomFieldPermissionsButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // CopyExchangeLayoutControl
            // 
            this.CopyExchangeLayoutControl.Controls.Add(this.ItemCountLabel);
            this.CopyExchangeLayoutControl.Controls.Add(this.BatchErrorsPanel);
            this.CopyExchangeLayoutControl.Controls.Add(this.CancelButton);
            this.CopyExchangeLayoutControl.Controls.Add(this.SaveButton);
            this.CopyExchangeLayoutControl.Controls.Add(this.CopyExchangeWizardTabControl);
            this.CopyExchangeLayoutControl.Controls.Add(this.InformationPanel);
            this.CopyExchangeLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CopyExchangeLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.CopyExchangeLayoutControl.Margin = new System.Windows.Forms.Padding(4);
            this.CopyExchangeLayoutControl.Name = "CopyExchangeLayoutControl";
            this.CopyExchangeLayoutControl.Root = this.CopyExchangeLayoutControlGroup;
            this.CopyExchangeLayoutControl.Size = new System.Drawing.Size(680, 512);
            this.CopyExchangeLayoutControl.TabIndex = 0;
            this.CopyExchangeLayoutControl.Text = "layoutControl1";
            // 
            // ItemCountLabel
            // 
            this.ItemCountLabel.Location = new System.Drawing.Point(12, 85);
            this.ItemCountLabel.Margin = new System.Windows.Forms.Padding(4);
            this.ItemCountLabel.Name = "ItemCountLabel";
            this.ItemCountLabel.Size = new System.Drawing.Size(135, 16);
            this.ItemCountLabel.StyleController = this.CopyExchangeLayoutControl;
            this.ItemCountLabel.TabIndex = 5;
            this.ItemCountLabel.Text = "0 groups to be copied";
            // 
            // BatchErrorsPanel
            // 
            this.BatchErrorsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.BatchErrorsPanel.Controls.Add(this.FilterUnAssignedCheckEdit);
            this.BatchErrorsPanel.Controls.Add(this.AssignBatchValueLinkLabel);
            this.BatchErrorsPanel.Controls.Add(this.AssignBatchInfoLabel);
            this.BatchErrorsPanel.Controls.Add(this.ErrorMessageLabel);
            this.BatchErrorsPanel.Controls.Add(this.pictureEdit1);
            this.BatchErrorsPanel.Location = new System.Drawing.Point(2, 2);
            this.BatchErrorsPanel.Margin = new System.Windows.Forms.Padding(4);
            this.BatchErrorsPanel.Name = "BatchErrorsPanel";
            this.BatchErrorsPanel.Size = new System.Drawing.Size(677, 82);
            this.GridToolTipController.SetSuperTip(this.BatchErrorsPanel, null);
            this.renameToolTipController.SetSuperTip(this.BatchErrorsPanel, null);
            this.BatchErrorsPanel.TabIndex = 13;
            // 
            // FilterUnAssignedCheckEdit
            // 
            this.FilterUnAssignedCheckEdit.Location = new System.Drawing.Point(39, 49);
            this.FilterUnAssignedCheckEdit.Margin = new System.Windows.Forms.Padding(4);
            this.FilterUnAssignedCheckEdit.Name = "FilterUnAssignedCheckEdit";
            this.FilterUnAssignedCheckEdit.Properties.Caption = "Filter list. Show only groups without a type assigned.";
            this.FilterUnAssignedCheckEdit.Size = new System.Drawing.Size(589, 21);
            this.FilterUnAssignedCheckEdit.TabIndex = 4;
            this.FilterUnAssignedCheckEdit.CheckedChanged += new System.EventHandler(this.FilterUnAssignedCheckEdit_CheckedChanged);
            // 
            // AssignBatchValueLinkLabel
            // 
            this.AssignBatchValueLinkLabel.AutoSize = true;
            this.AssignBatchValueLinkLabel.Location = new System.Drawing.Point(304, 22);
            this.AssignBatchValueLinkLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AssignBatchValueLinkLabel.Name = "AssignBatchValueLinkLabel";
            this.AssignBatchValueLinkLabel.Size = new System.Drawing.Size(102, 17);
            this.GridToolTipController.SetSuperTip(this.AssignBatchValueLinkLabel, null);
            this.renameToolTipController.SetSuperTip(this.AssignBatchValueLinkLabel, null);
            this.AssignBatchValueLinkLabel.TabIndex = 3;
            this.AssignBatchValueLinkLabel.TabStop = true;
            this.AssignBatchValueLinkLabel.Text = "assign in batch.";
            this.AssignBatchValueLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AssignBatchValueLinkLabel_LinkClicked);
            // 
            // AssignBatchInfoLabel
            // 
            this.AssignBatchInfoLabel.Location = new System.Drawing.Point(41, 22);
            this.AssignBatchInfoLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AssignBatchInfoLabel.Name = "AssignBatchInfoLabel";
            this.AssignBatchInfoLabel.Size = new System.Drawing.Size(237, 16);
            this.AssignBatchInfoLabel.TabIndex = 2;
            this.AssignBatchInfoLabel.Text = " You may assign this value individually or ";
            // 
            // ErrorMessageLabel
            // 
            this.ErrorMessageLabel.Location = new System.Drawing.Point(41, 6);
            this.ErrorMessageLabel.Margin = new System.Windows.Forms.Padding(4);
            this.ErrorMessageLabel.Name = "ErrorMessageLabel";
            this.ErrorMessageLabel.Size = new System.Drawing.Size(536, 16);
            this.ErrorMessageLabel.TabIndex = 1;
            this.ErrorMessageLabel.Text = "There are one or more users whose role is not supported by the selected exchange " +
    "template.";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::Lanvivio.Client.WSBClientV2.Properties.Resources.warningPvP;
            this.pictureEdit1.Location = new System.Drawing.Point(5, 9);
            this.pictureEdit1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit1.Size = new System.Drawing.Size(32, 30);
            this.pictureEdit1.TabIndex = 0;
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(489, 484);
            this.CancelButton.Margin = new System.Windows.Forms.Padding(4);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(85, 22);
            this.CancelButton.StyleController = this.CopyExchangeLayoutControl;
            this.CancelButton.TabIndex = 12;
            this.CancelButton.Text = "Cancel";
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(585, 484);
            this.SaveButton.Margin = new System.Windows.Forms.Padding(4);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(89, 22);
            this.SaveButton.StyleController = this.CopyExchangeLayoutControl;
            this.SaveButton.TabIndex = 11;
            this.SaveButton.Text = "Save";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CopyExchangeWizardTabControl
            // 
            this.CopyExchangeWizardTabControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.CopyExchangeWizardTabControl.Appearance.Options.UseBackColor = true;
            this.CopyExchangeWizardTabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.CopyExchangeWizardTabControl.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.CopyExchangeWizardTabControl.Location = new System.Drawing.Point(2, 165);
            this.CopyExchangeWizardTabControl.Margin = new System.Windows.Forms.Padding(4);
            this.CopyExchangeWizardTabControl.Name = "CopyExchangeWizardTabControl";
            this.CopyExchangeWizardTabControl.SelectedTabPage = this.SelectGroupsTabPage;
            this.CopyExchangeWizardTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.CopyExchangeWizardTabControl.Size = new System.Drawing.Size(677, 291);
            this.CopyExchangeWizardTabControl.TabIndex = 4;
            this.CopyExchangeWizardTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.SelectContentTabPage,
            this.SelectGroupsTabPage,
            this.SelectBusinessProcesses,
            this.SelectUsersTabPage,
            this.SettingsTabPage});
            this.CopyExchangeWizardTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.CopyExchangeWizardTabControl_SelectedPageChanged);
            // 
            // SelectGroupsTabPage
            // 
            this.SelectGroupsTabPage.Controls.Add(this.GroupsLayout);
            this.SelectGroupsTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.SelectGroupsTabPage.Name = "SelectGroupsTabPage";
            this.SelectGroupsTabPage.Size = new System.Drawing.Size(668, 282);
            this.SelectGroupsTabPage.Text = "Choose Groups";
            // 
            // GroupsLayout
            // 
            this.GroupsLayout.Controls.Add(this.GroupsGrid);
            this.GroupsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupsLayout.Location = new System.Drawing.Point(0, 0);
            this.GroupsLayout.Margin = new System.Windows.Forms.Padding(4);
            this.GroupsLayout.Name = "GroupsLayout";
            this.GroupsLayout.Root = this.layoutControlGroup2;
            this.GroupsLayout.Size = new System.Drawing.Size(668, 282);
            this.GroupsLayout.TabIndex = 0;
            this.GroupsLayout.Text = "layoutControl2";
            // 
            // GroupsGrid
            // 
            this.GroupsGrid.AllowDrop = true;
            this.GroupsGrid.DataSource = this.uIContentItemBindingSource;
            this.GroupsGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.GroupsGrid.EmbeddedNavigator.Name = "";
            this.GroupsGrid.Location = new System.Drawing.Point(7, 7);
            this.GroupsGrid.MainView = this.GroupsGridView;
            this.GroupsGrid.Margin = new System.Windows.Forms.Padding(4);
            this.GroupsGrid.Name = "GroupsGrid";
            this.GroupsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SelectGroupCheckEdit,
            this.GroupTypeImageComboBox});
            this.GroupsGrid.Size = new System.Drawing.Size(655, 269);
            this.GroupsGrid.TabIndex = 13;
            this.GroupsGrid.ToolTipController = this.GridToolTipController;
            this.GroupsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GroupsGridView});
            // 
            // GroupsGridView
            // 
            this.GroupsGridView.ActiveFilterEnabled = true;
            this.GroupsGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.GroupsGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.GroupsGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.GroupsGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.GroupsGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.GroupsGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.GroupsGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.GroupsGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.GroupsGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.GroupsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ColGroupOrder,
            this.ColGroupTitle,
            this.ColGroupSelectedForCloning,
            this.ColGroupType});
            this.GroupsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.GroupsGridView.GridControl = this.GroupsGrid;
            this.GroupsGridView.Name = "GroupsGridView";
            this.GroupsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.GroupsGridView.OptionsCustomization.AllowGroup = false;
            this.GroupsGridView.OptionsCustomization.AllowRowSizing = true;
            this.GroupsGridView.OptionsDetail.ShowDetailTabs = false;
            this.GroupsGridView.OptionsFilter.AllowFilterEditor = false;
            this.GroupsGridView.OptionsMenu.EnableColumnMenu = false;
            this.GroupsGridView.OptionsMenu.EnableFooterMenu = false;
            this.GroupsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.GroupsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.GroupsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.GroupsGridView.OptionsSelection.MultiSelect = true;
            this.GroupsGridView.OptionsView.ShowDetailButtons = false;
            this.GroupsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.GroupsGridView.OptionsView.ShowGroupPanel = false;
            this.GroupsGridView.OptionsView.ShowHorzLines = false;
            this.GroupsGridView.OptionsView.ShowIndicator = false;
            this.GroupsGridView.OptionsView.ShowVertLines = false;
            this.GroupsGridView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.GroupsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.detailGridView_CustomDrawCell);
            this.GroupsGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.GroupsGridView_CustomColumnSort);
            this.GroupsGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GroupsGridView_MouseDown);
            this.GroupsGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.OnGridViewDragObjectOver);
            this.GroupsGridView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.GroupsGridView_CustomDrawColumnHeader);
            // 
            // ColGroupOrder
            // 
            this.ColGroupOrder.Caption = "Order";
            this.ColGroupOrder.FieldName = "Order";
            this.ColGroupOrder.Name = "ColGroupOrder";
            this.ColGroupOrder.OptionsColumn.AllowEdit = false;
            // 
            // ColGroupTitle
            // 
            this.ColGroupTitle.AppearanceCell.Options.UseTextOptions = true;
            this.ColGroupTitle.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.ColGroupTitle.Caption = "Title";
            this.ColGroupTitle.FieldName = "Title";
            this.ColGroupTitle.Name = "ColGroupTitle";
            this.ColGroupTitle.OptionsColumn.AllowEdit = false;
            this.ColGroupTitle.OptionsColumn.ReadOnly = true;
            this.ColGroupTitle.Visible = true;
            this.ColGroupTitle.VisibleIndex = 1;
            this.ColGroupTitle.Width = 308;
            // 
            // ColGroupSelectedForCloning
            // 
            this.ColGroupSelectedForCloning.ColumnEdit = this.SelectGroupCheckEdit;
            this.ColGroupSelectedForCloning.FieldName = "SelectedForCloning";
            this.ColGroupSelectedForCloning.Name = "ColGroupSelectedForCloning";
            this.ColGroupSelectedForCloning.OptionsColumn.AllowMove = false;
            this.ColGroupSelectedForCloning.OptionsColumn.AllowSize = false;
            this.ColGroupSelectedForCloning.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.ColGroupSelectedForCloning.OptionsColumn.FixedWidth = true;
            this.ColGroupSelectedForCloning.OptionsColumn.ShowCaption = false;
            this.ColGroupSelectedForCloning.OptionsFilter.AllowAutoFilter = false;
            this.ColGroupSelectedForCloning.OptionsFilter.AllowFilter = false;
            this.ColGroupSelectedForCloning.Visible = true;
            this.ColGroupSelectedForCloning.VisibleIndex = 0;
            this.ColGroupSelectedForCloning.Width = 20;
            // 
            // SelectGroupCheckEdit
            // 
            this.SelectGroupCheckEdit.AutoHeight = false;
            this.SelectGroupCheckEdit.Caption = "";
            this.SelectGroupCheckEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.SelectGroupCheckEdit.Name = "SelectGroupCheckEdit";
            this.SelectGroupCheckEdit.CheckedChanged += new System.EventHandler(this.SelectGroupCheckEdit_CheckedChanged);
            // 
            // ColGroupType
            // 
            this.ColGroupType.Caption = "Type";
            this.ColGroupType.ColumnEdit = this.GroupTypeImageComboBox;
            this.ColGroupType.FieldName = "DisplayType";
            this.ColGroupType.Name = "ColGroupType";
            this.ColGroupType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.ColGroupType.Visible = true;
            this.ColGroupType.VisibleIndex = 2;
            this.ColGroupType.Width = 139;
            // 
            // GroupTypeImageComboBox
            // 
            this.GroupTypeImageComboBox.AutoHeight = false;
            this.GroupTypeImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.GroupTypeImageComboBox.Name = "GroupTypeImageComboBox";
            this.GroupTypeImageComboBox.EditValueChanged += new System.EventHandler(this.GroupTypeImageComboBox_EditValueChanged);
            // 
            // GridToolTipController
            // 
            this.GridToolTipController.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.GridToolTipController_BeforeShow);
            // 
            // InformationPanel
            // 
            this.InformationPanel.BackColor = System.Drawing.Color.Transparent;
            this.InformationPanel.Controls.Add(this.pictureEdit2);
            this.InformationPanel.Controls.Add(this.labelControl_Info);
            this.InformationPanel.Location = new System.Drawing.Point(7, 107);
            this.InformationPanel.Margin = new System.Windows.Forms.Padding(4);
            this.InformationPanel.Name = "InformationPanel";
            this.InformationPanel.Size = new System.Drawing.Size(667, 52);
            this.renameToolTipController.SetSuperTip(this.InformationPanel, null);
            this.GridToolTipController.SetSuperTip(this.InformationPanel, null);
            this.InformationPanel.TabIndex = 6;
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.EditValue = global::Lanvivio.Client.WSBClientV2.Properties.Resources.warningPvP;
            this.pictureEdit2.Location = new System.Drawing.Point(5, 6);
            this.pictureEdit2.Margin = new System.Windows.Forms.Padding(4);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit2.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit2.Size = new System.Drawing.Size(37, 28);
            this.pictureEdit2.TabIndex = 3;
            // 
            // labelControl_Info
            // 
            this.labelControl_Info.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl_Info.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl_Info.Appearance.Options.UseBackColor = true;
            this.labelControl_Info.Appearance.Options.UseForeColor = true;
            this.labelControl_Info.Appearance.Options.UseTextOptions = true;
            this.labelControl_Info.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl_Info.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl_Info.Location = new System.Drawing.Point(51, 0);
            this.labelControl_Info.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl_Info.Name = "labelControl_Info";
            this.labelControl_Info.Size = new System.Drawing.Size(612, 46);
            this.labelControl_Info.TabIndex = 2;
            this.labelControl_Info.Text = "Any exchange settings that will not be copied as part of the cloning of the excha" +
    "nge will be listed below. Settings that will be copied will also be listed below" +
    ".";
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(668, 282);
            this.layoutControlGroup2.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.GroupsGrid;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(666, 280);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // SelectContentTabPage
            // 
            this.SelectContentTabPage.Controls.Add(this.ContentSelectionLayout);
            this.SelectContentTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.SelectContentTabPage.Name = "SelectContentTabPage";
            this.SelectContentTabPage.Size = new System.Drawing.Size(668, 282);
            this.SelectContentTabPage.Text = "Choose Folders and Documents";
            // 
            // ContentSelectionLayout
            // 
            this.ContentSelectionLayout.Controls.Add(this.ContentsTree);
            this.ContentSelectionLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentSelectionLayout.Location = new System.Drawing.Point(0, 0);
            this.ContentSelectionLayout.Margin = new System.Windows.Forms.Padding(4);
            this.ContentSelectionLayout.Name = "ContentSelectionLayout";
            this.ContentSelectionLayout.Root = this.layoutControlGroup1;
            this.ContentSelectionLayout.Size = new System.Drawing.Size(668, 282);
            this.ContentSelectionLayout.TabIndex = 3;
            this.ContentSelectionLayout.Text = "layoutControl1";
            // 
            // ContentsTree
            // 
            this.ContentsTree.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.ContentsTree.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.ContentsTree.Appearance.SelectedRow.Options.UseBackColor = true;
            this.ContentsTree.Appearance.SelectedRow.Options.UseForeColor = true;
            this.ContentsTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ContentsTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colObject,
            this.colSelectedForClone,
            this.titleColumn});
            this.ContentsTree.DataSource = this.uIContentItemBindingSource;
            this.ContentsTree.Location = new System.Drawing.Point(2, 2);
            this.ContentsTree.Margin = new System.Windows.Forms.Padding(4);
            this.ContentsTree.Name = "ContentsTree";
            this.ContentsTree.OptionsBehavior.Editable = false;
            this.ContentsTree.OptionsBehavior.KeepSelectedOnClick = false;
            this.ContentsTree.OptionsMenu.EnableColumnMenu = false;
            this.ContentsTree.OptionsMenu.EnableFooterMenu = false;
            this.ContentsTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.ContentsTree.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.ContentsTree.OptionsView.ShowColumns = false;
            this.ContentsTree.OptionsView.ShowFocusedFrame = false;
            this.ContentsTree.OptionsView.ShowHorzLines = false;
            this.ContentsTree.OptionsView.ShowIndicator = false;
            this.ContentsTree.OptionsView.ShowVertLines = false;
            this.ContentsTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.titleEditor,
            this.CloneSelectionCheckEdit});
            this.ContentsTree.Size = new System.Drawing.Size(665, 279);
            this.ContentsTree.StateImageList = this.typeImageList;
            this.ContentsTree.TabIndex = 13;
            this.ContentsTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ContentsTree_MouseDown);
            this.ContentsTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.ContentsTree_CustomDrawNodeCell);
            this.ContentsTree.Click += new System.EventHandler(this.ContentsTree_Click);
            // 
            // colObject
            // 
            this.colObject.Name = "colObject";
            // 
            // colSelectedForClone
            // 
            this.colSelectedForClone.ColumnEdit = this.CloneSelectionCheckEdit;
            this.colSelectedForClone.FieldName = "SelectedForCloning";
            this.colSelectedForClone.Name = "colSelectedForClone";
            this.colSelectedForClone.OptionsColumn.AllowEdit = false;
            this.colSelectedForClone.OptionsColumn.FixedWidth = true;
            this.colSelectedForClone.OptionsColumn.ReadOnly = true;
            this.colSelectedForClone.Visible = true;
            this.colSelectedForClone.VisibleIndex = 0;
            this.colSelectedForClone.Width = 20;
            // 
            // CloneSelectionCheckEdit
            // 
            this.CloneSelectionCheckEdit.AutoHeight = false;
            this.CloneSelectionCheckEdit.Caption = "";
            this.CloneSelectionCheckEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.CloneSelectionCheckEdit.Name = "CloneSelectionCheckEdit";
            this.CloneSelectionCheckEdit.CheckedChanged += new System.EventHandler(this.CloneSelectionCheckEdit_CheckedChanged);
            // 
            // titleColumn
            // 
            this.titleColumn.FieldName = "Title";
            this.titleColumn.Name = "titleColumn";
            this.titleColumn.OptionsColumn.AllowEdit = false;
            this.titleColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.titleColumn.Visible = true;
            this.titleColumn.VisibleIndex = 1;
            // 
            // titleEditor
            // 
            this.titleEditor.AppearanceFocused.Options.UseBackColor = true;
            this.titleEditor.AppearanceFocused.Options.UseForeColor = true;
            this.titleEditor.AutoHeight = false;
            this.titleEditor.HideSelection = false;
            this.titleEditor.Name = "titleEditor";
            // 
            // typeImageList
            // 
            this.typeImageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("typeImageList.ImageStream")));
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(668, 282);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.ContentsTree;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(666, 280);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // SelectBusinessProcesses
            // 
            this.SelectBusinessProcesses.Controls.Add(this.BizProcessSelectionLayout);
            this.SelectBusinessProcesses.Margin = new System.Windows.Forms.Padding(4);
            this.SelectBusinessProcesses.Name = "SelectBusinessProcesses";
            this.SelectBusinessProcesses.Size = new System.Drawing.Size(668, 282);
            this.SelectBusinessProcesses.Text = "Choose Business Processes";
            // 
            // BizProcessSelectionLayout
            // 
            this.BizProcessSelectionLayout.Controls.Add(this.BizProcessGridControl);
            this.BizProcessSelectionLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BizProcessSelectionLayout.Location = new System.Drawing.Point(0, 0);
            this.BizProcessSelectionLayout.Margin = new System.Windows.Forms.Padding(4);
            this.BizProcessSelectionLayout.Name = "BizProcessSelectionLayout";
            this.BizProcessSelectionLayout.Root = this.layoutControlGroup3;
            this.BizProcessSelectionLayout.Size = new System.Drawing.Size(668, 282);
            this.BizProcessSelectionLayout.TabIndex = 0;
            this.BizProcessSelectionLayout.Text = "layoutControl3";
            // 
            // BizProcessGridControl
            // 
            this.BizProcessGridControl.AllowDrop = true;
            this.BizProcessGridControl.DataSource = this.uIContentItemBindingSource;
            this.BizProcessGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.BizProcessGridControl.EmbeddedNavigator.Name = "";
            this.BizProcessGridControl.Location = new System.Drawing.Point(7, 7);
            this.BizProcessGridControl.MainView = this.BizProcessGridView;
            this.BizProcessGridControl.Margin = new System.Windows.Forms.Padding(4);
            this.BizProcessGridControl.Name = "BizProcessGridControl";
            this.BizProcessGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SelectBizProcCheckEdit});
            this.BizProcessGridControl.Size = new System.Drawing.Size(655, 269);
            this.BizProcessGridControl.TabIndex = 14;
            this.BizProcessGridControl.ToolTipController = this.GridToolTipController;
            this.BizProcessGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.BizProcessGridView});
            // 
            // BizProcessGridView
            // 
            this.BizProcessGridView.ActiveFilterEnabled = false;
            this.BizProcessGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.BizProcessGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.BizProcessGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.BizProcessGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.BizProcessGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.BizProcessGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.BizProcessGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.BizProcessGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.BizProcessGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.BizProcessGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colBizProcOrder,
            this.colBizProcTitle,
            this.colBizProcIsSelected,
            this.colBizProcStatus});
            this.BizProcessGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.BizProcessGridView.GridControl = this.BizProcessGridControl;
            this.BizProcessGridView.Name = "BizProcessGridView";
            this.BizProcessGridView.OptionsCustomization.AllowGroup = false;
            this.BizProcessGridView.OptionsCustomization.AllowRowSizing = true;
            this.BizProcessGridView.OptionsDetail.ShowDetailTabs = false;
            this.BizProcessGridView.OptionsFilter.AllowFilterEditor = false;
            this.BizProcessGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.BizProcessGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.BizProcessGridView.OptionsSelection.MultiSelect = true;
            this.BizProcessGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.BizProcessGridView.OptionsView.ShowGroupPanel = false;
            this.BizProcessGridView.OptionsView.ShowHorzLines = false;
            this.BizProcessGridView.OptionsView.ShowIndicator = false;
            this.BizProcessGridView.OptionsView.ShowVertLines = false;
            this.BizProcessGridView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.BizProcessGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.detailGridView_CustomDrawCell);
            this.BizProcessGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.OnGridViewDragObjectOver);
            // 
            // colBizProcOrder
            // 
            this.colBizProcOrder.Caption = "Order";
            this.colBizProcOrder.FieldName = "Order";
            this.colBizProcOrder.Name = "colBizProcOrder";
            this.colBizProcOrder.OptionsColumn.AllowEdit = false;
            // 
            // colBizProcTitle
            // 
            this.colBizProcTitle.AppearanceCell.Options.UseTextOptions = true;
            this.colBizProcTitle.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.colBizProcTitle.Caption = "Title";
            this.colBizProcTitle.FieldName = "Title";
            this.colBizProcTitle.Name = "colBizProcTitle";
            this.colBizProcTitle.OptionsColumn.AllowEdit = false;
            this.colBizProcTitle.OptionsColumn.ReadOnly = true;
            this.colBizProcTitle.Visible = true;
            this.colBizProcTitle.VisibleIndex = 1;
            this.colBizProcTitle.Width = 490;
            // 
            // colBizProcIsSelected
            // 
            this.colBizProcIsSelected.ColumnEdit = this.SelectBizProcCheckEdit;
            this.colBizProcIsSelected.FieldName = "SelectedForCloning";
            this.colBizProcIsSelected.Name = "colBizProcIsSelected";
            this.colBizProcIsSelected.Visible = true;
            this.colBizProcIsSelected.VisibleIndex = 0;
            this.colBizProcIsSelected.Width = 20;
            // 
            // SelectBizProcCheckEdit
            // 
            this.SelectBizProcCheckEdit.AutoHeight = false;
            this.SelectBizProcCheckEdit.Name = "SelectBizProcCheckEdit";
            this.SelectBizProcCheckEdit.CheckedChanged += new System.EventHandler(this.SelectBizProcCheckEdit_CheckedChanged);
            // 
            // colBizProcStatus
            // 
            this.colBizProcStatus.Caption = "Status";
            this.colBizProcStatus.FieldName = "StatusString";
            this.colBizProcStatus.Name = "colBizProcStatus";
            this.colBizProcStatus.OptionsColumn.AllowEdit = false;
            this.colBizProcStatus.OptionsColumn.ReadOnly = true;
            this.colBizProcStatus.Visible = true;
            this.colBizProcStatus.VisibleIndex = 2;
            this.colBizProcStatus.Width = 100;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem11});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(668, 282);
            this.layoutControlGroup3.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup3.Text = "layoutControlGroup3";
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.BizProcessGridControl;
            this.layoutControlItem11.CustomizationFormText = "layoutControlItem11";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(666, 280);
            this.layoutControlItem11.Text = "layoutControlItem11";
            this.layoutControlItem11.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextToControlDistance = 0;
            this.layoutControlItem11.TextVisible = false;
            // 
            // SelectUsersTabPage
            // 
            this.SelectUsersTabPage.Controls.Add(this.UsersGridControl);
            this.SelectUsersTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.SelectUsersTabPage.Name = "SelectUsersTabPage";
            this.SelectUsersTabPage.Size = new System.Drawing.Size(668, 282);
            this.SelectUsersTabPage.Text = "Users";
            // 
            // UsersGridControl
            // 
            this.UsersGridControl.AllowDrop = true;
            this.UsersGridControl.DataSource = this.uIUserSelectionItemBindingSource;
            this.UsersGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UsersGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.UsersGridControl.EmbeddedNavigator.Name = "";
            this.UsersGridControl.Location = new System.Drawing.Point(0, 0);
            this.UsersGridControl.MainView = this.UsersGridView;
            this.UsersGridControl.Margin = new System.Windows.Forms.Padding(4);
            this.UsersGridControl.Name = "UsersGridControl";
            this.UsersGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.UserSelectedForCloningCheckEdit,
            this.UserRoleImageComboBox});
            this.UsersGridControl.Size = new System.Drawing.Size(668, 282);
            this.UsersGridControl.TabIndex = 15;
            this.UsersGridControl.ToolTipController = this.GridToolTipController;
            this.UsersGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.UsersGridView});
            // 
            // uIUserSelectionItemBindingSource
            // 
            this.uIUserSelectionItemBindingSource.DataSource = typeof(UIUserSelectionItem);
            // 
            // UsersGridView
            // 
            this.UsersGridView.ActiveFilterEnabled = true;
            this.UsersGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.UsersGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.UsersGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.UsersGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.UsersGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.UsersGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.UsersGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.UsersGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.UsersGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.UsersGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ColUserOrder,
            this.ColUserSelectedForCloning,
            this.colIsKeyContact,
            this.ColUserTitle,
            this.ColUserRole,
            this.colOrganizationName,
            this.colPhoneNumber,
            this.colEmailAddress});
            this.UsersGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.UsersGridView.GridControl = this.UsersGridControl;
            this.UsersGridView.Name = "UsersGridView";
            this.UsersGridView.OptionsCustomization.AllowColumnMoving = false;
            this.UsersGridView.OptionsCustomization.AllowGroup = false;
            this.UsersGridView.OptionsCustomization.AllowRowSizing = true;
            this.UsersGridView.OptionsDetail.EnableMasterViewMode = false;
            this.UsersGridView.OptionsDetail.ShowDetailTabs = false;
            this.UsersGridView.OptionsDetail.SmartDetailExpand = false;
            this.UsersGridView.OptionsFilter.AllowFilterEditor = false;
            this.UsersGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.UsersGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.UsersGridView.OptionsSelection.MultiSelect = true;
            this.UsersGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.UsersGridView.OptionsView.ShowGroupPanel = false;
            this.UsersGridView.OptionsView.ShowHorzLines = false;
            this.UsersGridView.OptionsView.ShowIndicator = false;
            this.UsersGridView.OptionsView.ShowVertLines = false;
            this.UsersGridView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.UsersGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.detailGridView_CustomDrawCell);
            this.UsersGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UsersGridView_MouseDown);
            this.UsersGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.OnGridViewDragObjectOver);
            this.UsersGridView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.UsersGridView_CustomDrawColumnHeader);
            // 
            // ColUserOrder
            // 
            this.ColUserOrder.FieldName = "Order";
            this.ColUserOrder.Name = "ColUserOrder";
            this.ColUserOrder.OptionsColumn.AllowEdit = false;
            this.ColUserOrder.OptionsColumn.ReadOnly = true;
            // 
            // ColUserSelectedForCloning
            // 
            this.ColUserSelectedForCloning.ColumnEdit = this.UserSelectedForCloningCheckEdit;
            this.ColUserSelectedForCloning.FieldName = "SelectedForCloning";
            this.ColUserSelectedForCloning.Name = "ColUserSelectedForCloning";
            this.ColUserSelectedForCloning.OptionsColumn.AllowMove = false;
            this.ColUserSelectedForCloning.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.ColUserSelectedForCloning.OptionsFilter.AllowAutoFilter = false;
            this.ColUserSelectedForCloning.OptionsFilter.AllowFilter = false;
            this.ColUserSelectedForCloning.Visible = true;
            this.ColUserSelectedForCloning.VisibleIndex = 0;
            this.ColUserSelectedForCloning.Width = 31;
            // 
            // UserSelectedForCloningCheckEdit
            // 
            this.UserSelectedForCloningCheckEdit.AutoHeight = false;
            this.UserSelectedForCloningCheckEdit.Name = "UserSelectedForCloningCheckEdit";
            this.UserSelectedForCloningCheckEdit.CheckedChanged += new System.EventHandler(this.UserSelectedForCloningCheckEdit_CheckedChanged);
            // 
            // colIsKeyContact
            // 
            this.colIsKeyContact.FieldName = "IsKeyContact";
            this.colIsKeyContact.Name = "colIsKeyContact";
            this.colIsKeyContact.OptionsColumn.AllowEdit = false;
            this.colIsKeyContact.OptionsColumn.ReadOnly = true;
            this.colIsKeyContact.Visible = true;
            this.colIsKeyContact.VisibleIndex = 1;
            this.colIsKeyContact.Width = 30;
            // 
            // ColUserTitle
            // 
            this.ColUserTitle.AppearanceCell.Options.UseTextOptions = true;
            this.ColUserTitle.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.ColUserTitle.Caption = "Name";
            this.ColUserTitle.FieldName = "Title";
            this.ColUserTitle.Name = "ColUserTitle";
            this.ColUserTitle.OptionsColumn.AllowEdit = false;
            this.ColUserTitle.OptionsColumn.ReadOnly = true;
            this.ColUserTitle.Visible = true;
            this.ColUserTitle.VisibleIndex = 2;
            this.ColUserTitle.Width = 91;
            // 
            // ColUserRole
            // 
            this.ColUserRole.Caption = "Role";
            this.ColUserRole.ColumnEdit = this.UserRoleImageComboBox;
            this.ColUserRole.FieldName = "UserRole";
            this.ColUserRole.Name = "ColUserRole";
            this.ColUserRole.Visible = true;
            this.ColUserRole.VisibleIndex = 3;
            this.ColUserRole.Width = 92;
            // 
            // UserRoleImageComboBox
            // 
            this.UserRoleImageComboBox.AutoHeight = false;
            this.UserRoleImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.UserRoleImageComboBox.Name = "UserRoleImageComboBox";
            this.UserRoleImageComboBox.EditValueChanged += new System.EventHandler(this.UserRoleImageComboBox_EditValueChanged);
            // 
            // colOrganizationName
            // 
            this.colOrganizationName.Caption = "Organization";
            this.colOrganizationName.FieldName = "OrganizationName";
            this.colOrganizationName.Name = "colOrganizationName";
            this.colOrganizationName.OptionsColumn.AllowEdit = false;
            this.colOrganizationName.OptionsColumn.ReadOnly = true;
            this.colOrganizationName.Visible = true;
            this.colOrganizationName.VisibleIndex = 4;
            this.colOrganizationName.Width = 69;
            // 
            // colPhoneNumber
            // 
            this.colPhoneNumber.Caption = "Phone";
            this.colPhoneNumber.FieldName = "PhoneNumber";
            this.colPhoneNumber.Name = "colPhoneNumber";
            this.colPhoneNumber.OptionsColumn.AllowEdit = false;
            this.colPhoneNumber.OptionsColumn.ReadOnly = true;
            this.colPhoneNumber.Visible = true;
            this.colPhoneNumber.VisibleIndex = 5;
            this.colPhoneNumber.Width = 69;
            // 
            // colEmailAddress
            // 
            this.colEmailAddress.Caption = "Email";
            this.colEmailAddress.FieldName = "EmailAddress";
            this.colEmailAddress.Name = "colEmailAddress";
            this.colEmailAddress.OptionsColumn.AllowEdit = false;
            this.colEmailAddress.OptionsColumn.ReadOnly = true;
            this.colEmailAddress.Visible = true;
            this.colEmailAddress.VisibleIndex = 6;
            this.colEmailAddress.Width = 48;
            // 
            // SettingsTabPage
            // 
            this.SettingsTabPage.Controls.Add(this.SettingsGridControl);
            this.SettingsTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.SettingsTabPage.Name = "SettingsTabPage";
            this.SettingsTabPage.Size = new System.Drawing.Size(668, 282);
            this.SettingsTabPage.Text = "Settings";
            // 
            // SettingsGridControl
            // 
            this.SettingsGridControl.AllowDrop = true;
            this.SettingsGridControl.DataSource = this.uIExchangeSettingCloneItemBindingSource;
            this.SettingsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SettingsGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.SettingsGridControl.EmbeddedNavigator.Name = "";
            this.SettingsGridControl.Location = new System.Drawing.Point(0, 0);
            this.SettingsGridControl.MainView = this.SettingsGridView;
            this.SettingsGridControl.Margin = new System.Windows.Forms.Padding(4);
            this.SettingsGridControl.Name = "SettingsGridControl";
            this.SettingsGridControl.Size = new System.Drawing.Size(668, 282);
            this.SettingsGridControl.TabIndex = 15;
            this.SettingsGridControl.ToolTipController = this.GridToolTipController;
            this.SettingsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.SettingsGridView});
            // 
            // uIExchangeSettingCloneItemBindingSource
            // 
            this.uIExchangeSettingCloneItemBindingSource.DataSource = typeof(UIExchangeSettingCloneItem);
            // 
            // SettingsGridView
            // 
            this.SettingsGridView.ActiveFilterEnabled = false;
            this.SettingsGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.SettingsGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.SettingsGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.SettingsGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.SettingsGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.SettingsGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.SettingsGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.SettingsGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.SettingsGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SettingsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSettingName,
            this.colCopyStatus,
            this.colNotCopiedReason});
            this.SettingsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.SettingsGridView.GridControl = this.SettingsGridControl;
            this.SettingsGridView.Name = "SettingsGridView";
            this.SettingsGridView.OptionsBehavior.Editable = false;
            this.SettingsGridView.OptionsCustomization.AllowGroup = false;
            this.SettingsGridView.OptionsCustomization.AllowRowSizing = true;
            this.SettingsGridView.OptionsDetail.ShowDetailTabs = false;
            this.SettingsGridView.OptionsFilter.AllowFilterEditor = false;
            this.SettingsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.SettingsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.SettingsGridView.OptionsSelection.MultiSelect = true;
            this.SettingsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.SettingsGridView.OptionsView.ShowGroupPanel = false;
            this.SettingsGridView.OptionsView.ShowIndicator = false;
            this.SettingsGridView.OptionsView.ShowVertLines = false;
            this.SettingsGridView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.SettingsGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.OnGridViewDragObjectOver);
            // 
            // colSettingName
            // 
            this.colSettingName.Caption = "SettingName";
            this.colSettingName.FieldName = "SettingName";
            this.colSettingName.Name = "colSettingName";
            this.colSettingName.OptionsColumn.ReadOnly = true;
            this.colSettingName.Visible = true;
            this.colSettingName.VisibleIndex = 0;
            this.colSettingName.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            // 
            // colCopyStatus
            // 
            this.colCopyStatus.Caption = "CopyStatus";
            this.colCopyStatus.FieldName = "CopyStatus";
            this.colCopyStatus.Name = "colCopyStatus";
            this.colCopyStatus.OptionsColumn.ReadOnly = true;
            this.colCopyStatus.Visible = true;
            this.colCopyStatus.VisibleIndex = 1;
            this.colCopyStatus.Width = 40;
            // 
            // colNotCopiedReason
            // 
            this.colNotCopiedReason.Caption = "NotCopiedReason";
            this.colNotCopiedReason.FieldName = "NotCopiedReason";
            this.colNotCopiedReason.Name = "colNotCopiedReason";
            this.colNotCopiedReason.OptionsColumn.ReadOnly = true;
            this.colNotCopiedReason.Visible = true;
            this.colNotCopiedReason.VisibleIndex = 2;
            // 
            // CopyExchangeLayoutControlGroup
            // 
            this.CopyExchangeLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.CopyExchangeLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForCopyExchangeWizardTabControl,
            this.ItemForNextButton,
            this.ItemForCancelButton,
            this.emptySpaceItem4,
            this.emptySpaceItem6,
            this.ItemForInformationPanel,
            this.ItemForBatchErrors,
            this.ItemForUserCount});
            this.CopyExchangeLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.CopyExchangeLayoutControlGroup.Name = "CopyExchangeLayoutControlGroup";
            this.CopyExchangeLayoutControlGroup.Size = new System.Drawing.Size(680, 512);
            this.CopyExchangeLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.CopyExchangeLayoutControlGroup.Text = "CopyExchangeLayoutControlGroup";
            this.CopyExchangeLayoutControlGroup.TextVisible = false;
            // 
            // ItemForCopyExchangeWizardTabControl
            // 
            this.ItemForCopyExchangeWizardTabControl.Control = this.CopyExchangeWizardTabControl;
            this.ItemForCopyExchangeWizardTabControl.CustomizationFormText = "ItemForCopyExchangeWizardTabControl";
            this.ItemForCopyExchangeWizardTabControl.Location = new System.Drawing.Point(0, 163);
            this.ItemForCopyExchangeWizardTabControl.Name = "ItemForCopyExchangeWizardTabControl";
            this.ItemForCopyExchangeWizardTabControl.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemForCopyExchangeWizardTabControl.Size = new System.Drawing.Size(678, 292);
            this.ItemForCopyExchangeWizardTabControl.Text = "ItemForCopyExchangeWizardTabControl";
            this.ItemForCopyExchangeWizardTabControl.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForCopyExchangeWizardTabControl.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCopyExchangeWizardTabControl.TextToControlDistance = 0;
            this.ItemForCopyExchangeWizardTabControl.TextVisible = false;
            // 
            // ItemForNextButton
            // 
            this.ItemForNextButton.Control = this.SaveButton;
            this.ItemForNextButton.CustomizationFormText = "layoutControlItem5";
            this.ItemForNextButton.Location = new System.Drawing.Point(578, 477);
            this.ItemForNextButton.MaxSize = new System.Drawing.Size(100, 33);
            this.ItemForNextButton.MinSize = new System.Drawing.Size(100, 33);
            this.ItemForNextButton.Name = "ItemForNextButton";
            this.ItemForNextButton.Size = new System.Drawing.Size(100, 33);
            this.ItemForNextButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForNextButton.Text = "ItemForNextButton";
            this.ItemForNextButton.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForNextButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForNextButton.TextToControlDistance = 0;
            this.ItemForNextButton.TextVisible = false;
            // 
            // ItemForCancelButton
            // 
            this.ItemForCancelButton.Control = this.CancelButton;
            this.ItemForCancelButton.CustomizationFormText = "layoutControlItem6";
            this.ItemForCancelButton.Location = new System.Drawing.Point(482, 477);
            this.ItemForCancelButton.MaxSize = new System.Drawing.Size(96, 33);
            this.ItemForCancelButton.MinSize = new System.Drawing.Size(96, 33);
            this.ItemForCancelButton.Name = "ItemForCancelButton";
            this.ItemForCancelButton.Size = new System.Drawing.Size(96, 33);
            this.ItemForCancelButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForCancelButton.Text = "ItemForCancelButton";
            this.ItemForCancelButton.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCancelButton.TextToControlDistance = 0;
            this.ItemForCancelButton.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(482, 455);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(196, 22);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 455);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(482, 55);
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForInformationPanel
            // 
            this.ItemForInformationPanel.Control = this.InformationPanel;
            this.ItemForInformationPanel.CustomizationFormText = "layoutControlItem13";
            this.ItemForInformationPanel.Location = new System.Drawing.Point(0, 100);
            this.ItemForInformationPanel.MinSize = new System.Drawing.Size(111, 31);
            this.ItemForInformationPanel.Name = "ItemForInformationPanel";
            this.ItemForInformationPanel.Size = new System.Drawing.Size(678, 63);
            this.ItemForInformationPanel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForInformationPanel.Text = "ItemForInformationPanel";
            this.ItemForInformationPanel.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForInformationPanel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForInformationPanel.TextToControlDistance = 0;
            this.ItemForInformationPanel.TextVisible = false;
            this.ItemForInformationPanel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ItemForBatchErrors
            // 
            this.ItemForBatchErrors.Control = this.BatchErrorsPanel;
            this.ItemForBatchErrors.CustomizationFormText = "ItemForBatchErrors";
            this.ItemForBatchErrors.Location = new System.Drawing.Point(0, 0);
            this.ItemForBatchErrors.Name = "ItemForBatchErrors";
            this.ItemForBatchErrors.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemForBatchErrors.Size = new System.Drawing.Size(678, 83);
            this.ItemForBatchErrors.Text = "ItemForBatchErrors";
            this.ItemForBatchErrors.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForBatchErrors.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForBatchErrors.TextToControlDistance = 0;
            this.ItemForBatchErrors.TextVisible = false;
            this.ItemForBatchErrors.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ItemForUserCount
            // 
            this.ItemForUserCount.Control = this.ItemCountLabel;
            this.ItemForUserCount.CustomizationFormText = "ItemForUserCount";
            this.ItemForUserCount.Location = new System.Drawing.Point(0, 83);
            this.ItemForUserCount.Name = "ItemForUserCount";
            this.ItemForUserCount.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 0, 0, 0);
            this.ItemForUserCount.Size = new System.Drawing.Size(678, 17);
            this.ItemForUserCount.Text = "ItemForUserCount";
            this.ItemForUserCount.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForUserCount.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForUserCount.TextToControlDistance = 0;
            this.ItemForUserCount.TextVisible = false;
            this.ItemForUserCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // imagesGroups
            // 
            this.imagesGroups.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imagesGroups.ImageStream")));
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // uICloneOptionFieldColumnBindingSource
            // 
            this.uICloneOptionFieldColumnBindingSource.DataSource = typeof(Lanvivio.Client.ClientCommon.CloningOptionUIObject);
            // 
            // ItemForWorkspaceName
            // 
            this.ItemForWorkspaceName.CustomizationFormText = "ItemForWorkspaceName";
            this.ItemForWorkspaceName.Location = new System.Drawing.Point(0, 0);
            this.ItemForWorkspaceName.Name = "ItemForWorkspaceName";
            this.ItemForWorkspaceName.Size = new System.Drawing.Size(558, 56);
            this.ItemForWorkspaceName.Text = "ItemForWorkspaceName";
            this.ItemForWorkspaceName.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForWorkspaceName.TextSize = new System.Drawing.Size(150, 20);
            // 
            // ItemForExchangeDesc
            // 
            this.ItemForExchangeDesc.CustomizationFormText = "ItemForExchangeDesc";
            this.ItemForExchangeDesc.Location = new System.Drawing.Point(0, 56);
            this.ItemForExchangeDesc.Name = "ItemForExchangeDesc";
            this.ItemForExchangeDesc.Size = new System.Drawing.Size(558, 116);
            this.ItemForExchangeDesc.Text = "ItemForExchangeDesc";
            this.ItemForExchangeDesc.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForExchangeDesc.TextSize = new System.Drawing.Size(150, 20);
            // 
            // SelectExchangeLayoutItem
            // 
            this.SelectExchangeLayoutItem.CustomizationFormText = "Select exchange:";
            this.SelectExchangeLayoutItem.Location = new System.Drawing.Point(0, 172);
            this.SelectExchangeLayoutItem.Name = "SelectExchangeLayoutItem";
            this.SelectExchangeLayoutItem.Size = new System.Drawing.Size(558, 31);
            this.SelectExchangeLayoutItem.Text = "Select exchange:";
            this.SelectExchangeLayoutItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.SelectExchangeLayoutItem.TextSize = new System.Drawing.Size(150, 20);
            // 
            // ExchangeItemsListLayoutItem
            // 
            this.ExchangeItemsListLayoutItem.CustomizationFormText = "Select items that will be copied:";
            this.ExchangeItemsListLayoutItem.Location = new System.Drawing.Point(0, 203);
            this.ExchangeItemsListLayoutItem.Name = "ExchangeItemsListLayoutItem";
            this.ExchangeItemsListLayoutItem.Size = new System.Drawing.Size(558, 194);
            this.ExchangeItemsListLayoutItem.Text = "Select items that will be copied:";
            this.ExchangeItemsListLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.ExchangeItemsListLayoutItem.TextSize = new System.Drawing.Size(150, 20);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(10, 280);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(160, 33);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem7.Location = new System.Drawing.Point(170, 280);
            this.layoutControlItem7.Name = "layoutControlItem1";
            this.layoutControlItem7.Size = new System.Drawing.Size(88, 33);
            this.layoutControlItem7.Text = "layoutControlItem1";
            this.layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem8.Location = new System.Drawing.Point(258, 280);
            this.layoutControlItem8.Name = "layoutControlItem2";
            this.layoutControlItem8.Size = new System.Drawing.Size(87, 33);
            this.layoutControlItem8.Text = "layoutControlItem2";
            this.layoutControlItem8.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem3.Location = new System.Drawing.Point(345, 280);
            this.emptySpaceItem3.Name = "emptySpaceItem1";
            this.emptySpaceItem3.Size = new System.Drawing.Size(67, 33);
            this.emptySpaceItem3.Text = "emptySpaceItem1";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem9.Location = new System.Drawing.Point(258, 280);
            this.layoutControlItem9.Name = "layoutControlItem2";
            this.layoutControlItem9.Size = new System.Drawing.Size(87, 33);
            this.layoutControlItem9.Text = "layoutControlItem2";
            this.layoutControlItem9.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem10.Location = new System.Drawing.Point(170, 280);
            this.layoutControlItem10.Name = "layoutControlItem1";
            this.layoutControlItem10.Size = new System.Drawing.Size(88, 33);
            this.layoutControlItem10.Text = "layoutControlItem1";
            this.layoutControlItem10.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextToControlDistance = 0;
            this.layoutControlItem10.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem2.Location = new System.Drawing.Point(10, 280);
            this.emptySpaceItem2.Name = "emptySpaceItem5";
            this.emptySpaceItem2.Size = new System.Drawing.Size(160, 33);
            this.emptySpaceItem2.Text = "emptySpaceItem5";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(345, 280);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(67, 33);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // renameToolTipController
            // 
            this.renameToolTipController.AppearanceTitle.Image = global::Lanvivio.Client.WSBClientV2.Properties.Resources.AudioDoc;
            this.renameToolTipController.AppearanceTitle.Options.UseImage = true;
            this.renameToolTipController.ShowBeak = true;
            this.renameToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // treeList1
            // 
            this.treeList1.Appearance.Empty.BackColor = System.Drawing.Color.Transparent;
            this.treeList1.Appearance.Empty.Options.UseBackColor = true;
            this.treeList1.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.Highlight;
            this.treeList1.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            this.treeList1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeList1.Appearance.FocusedCell.Options.UseForeColor = true;
            this.treeList1.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.treeList1.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.treeList1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.treeList1.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.treeList1.Appearance.Row.BackColor = System.Drawing.Color.Transparent;
            this.treeList1.Appearance.Row.Options.UseBackColor = true;
            this.treeList1.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.treeList1.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.treeList1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.treeList1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.treeList1.DataSource = this.uIContentItemBindingSource;
            this.treeList1.Location = new System.Drawing.Point(7, 36);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsBehavior.KeepSelectedOnClick = false;
            this.treeList1.OptionsMenu.EnableColumnMenu = false;
            this.treeList1.OptionsMenu.EnableFooterMenu = false;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeList1.OptionsView.ShowFocusedFrame = false;
            this.treeList1.Size = new System.Drawing.Size(400, 200);
            this.treeList1.TabIndex = 0;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Name = "treeListColumn5";
            // 
            // treeListColumn7
            // 
            this.treeListColumn7.Name = "treeListColumn7";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemCheckEdit4
            // 
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 143);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(284, 31);
            this.layoutControlItem6.Text = "layoutControlItem6";
            this.layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(50, 20);
            // 
            // EditCustomFieldPermissionsButtonEdit
            // 
            this.EditCustomFieldPermissionsButtonEdit.AutoHeight = false;
            this.EditCustomFieldPermissionsButtonEdit.Name = "EditCustomFieldPermissionsButtonEdit";
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            // 
            // SelectExchangeItemsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 512);
            this.Controls.Add(this.CopyExchangeLayoutControl);
            this.Icon = global::Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "SelectExchangeItemsView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.GridToolTipController.SetSuperTip(this, null);
            this.renameToolTipController.SetSuperTip(this, null);
            this.Text = "Copy Exchange Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CopyExchangeLayoutControl)).EndInit();
            this.CopyExchangeLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BatchErrorsPanel)).EndInit();
            this.BatchErrorsPanel.ResumeLayout(false);
            this.BatchErrorsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FilterUnAssignedCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CopyExchangeWizardTabControl)).EndInit();
            this.CopyExchangeWizardTabControl.ResumeLayout(false);
            this.SelectGroupsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GroupsLayout)).EndInit();
            this.GroupsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIContentItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectGroupCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupTypeImageComboBox)).EndInit();
            this.InformationPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            this.SelectContentTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContentSelectionLayout)).EndInit();
            this.ContentSelectionLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContentsTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CloneSelectionCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.SelectBusinessProcesses.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BizProcessSelectionLayout)).EndInit();
            this.BizProcessSelectionLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BizProcessGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BizProcessGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectBizProcCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            this.SelectUsersTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UsersGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIUserSelectionItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsersGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserSelectedForCloningCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserRoleImageComboBox)).EndInit();
            this.SettingsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SettingsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIExchangeSettingCloneItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CopyExchangeLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCopyExchangeWizardTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNextButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForInformationPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBatchErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUserCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICloneOptionFieldColumnBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWorkspaceName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExchangeDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectExchangeLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeItemsListLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditCustomFieldPermissionsButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container passed to the non-control components in InitializeComponent and disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl CopyExchangeLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup CopyExchangeLayoutControlGroup;
        /// <summary>
        /// Pages in order: SelectContentTabPage 0, SelectGroupsTabPage 1, SelectBusinessProcesses
        /// 2, SelectUsersTabPage 3, SettingsTabPage 4; headers are hidden, so only code switches
        /// pages.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl CopyExchangeWizardTabControl;
        private DevExpress.XtraTab.XtraTabPage SelectContentTabPage;
        private DevExpress.XtraTab.XtraTabPage SelectGroupsTabPage;
        private DevExpress.XtraTab.XtraTabPage SelectBusinessProcesses;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCopyExchangeWizardTabControl;
        private DevExpress.XtraLayout.LayoutControlItem ItemForWorkspaceName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForExchangeDesc;
        private DevExpress.XtraLayout.LayoutControlItem SelectExchangeLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem ExchangeItemsListLayoutItem;
        /// <summary>
        /// Its DialogResult is Cancel, so pressing it closes the modal dialog without going through
        /// SaveButton_Click.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton CancelButton;
        /// <summary>
        /// Its Click runs SaveButton_Click, the only place that sets DialogResult to OK.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton SaveButton;
        private System.Windows.Forms.BindingSource uICloneOptionFieldColumnBindingSource;
        private DevExpress.Utils.ImageCollection imageCollection1;
        /// <summary>
        /// Despite its name this item holds SaveButton; hiding it hides Save.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem ItemForNextButton;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCancelButton;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.Utils.ToolTipController renameToolTipController;
        private DevExpress.XtraLayout.LayoutControl ContentSelectionLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControl GroupsLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControl BizProcessSelectionLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        /// <summary>
        /// Used as ContentsTree's StateImageList; LoadImages appends to it in a fixed order.
        /// </summary>
        private DevExpress.Utils.ImageCollection typeImageList;
        private System.Windows.Forms.BindingSource uIContentItemBindingSource;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        /// <summary>
        /// Indexed by DisplayType*4 plus a status offset in both draw handlers.
        /// </summary>
        private DevExpress.Utils.ImageCollection imagesGroups;
        private System.Windows.Forms.Panel InformationPanel;
        private DevExpress.XtraEditors.LabelControl labelControl_Info;
        /// <summary>
        /// Shown for content, process and settings pages; hidden for users and groups.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem ItemForInformationPanel;
        private DevExpress.XtraGrid.GridControl GroupsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView GroupsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn ColGroupOrder;
        private DevExpress.XtraGrid.Columns.GridImageColumn ColGroupTitle;
        private DevExpress.XtraGrid.Columns.GridColumn ColGroupSelectedForCloning;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit SelectGroupCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraGrid.GridControl BizProcessGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView BizProcessGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colBizProcOrder;
        private DevExpress.XtraGrid.Columns.GridImageColumn colBizProcTitle;
        private DevExpress.XtraGrid.Columns.GridColumn colBizProcIsSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit SelectBizProcCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit EditCustomFieldPermissionsButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn ColGroupType;
        private DevExpress.XtraGrid.Columns.GridColumn colBizProcStatus;
        /// <summary>
        /// Bound to FlatContentUIList and drawn entirely by ContentsTree_CustomDrawNodeCell for the
        /// title column.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList ContentsTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn titleColumn;
        /// <summary>
        /// Its value is read with Node.GetValue to get the UIContentItem behind each node.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn colObject;
        /// <summary>
        /// Hit-tested in ContentsTree_MouseDown to decide whether a click toggles the node's
        /// selection.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSelectedForClone;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit titleEditor;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit CloneSelectionCheckEdit;
        private DevExpress.XtraTab.XtraTabPage SelectUsersTabPage;
        private DevExpress.XtraGrid.GridControl UsersGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView UsersGridView;
        private DevExpress.XtraGrid.Columns.GridColumn ColUserOrder;
        private DevExpress.XtraGrid.Columns.GridImageColumn ColUserTitle;
        private DevExpress.XtraGrid.Columns.GridColumn ColUserSelectedForCloning;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit UserSelectedForCloningCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn ColUserRole;
        private System.Windows.Forms.BindingSource uIUserSelectionItemBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colOrganizationName;
        private DevExpress.XtraGrid.Columns.GridColumn colPhoneNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        /// <summary>
        /// Cell editor for ColGroupType and the source of choices for batch group-type assignment.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox GroupTypeImageComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn colIsKeyContact;
        /// <summary>
        /// Cell editor for ColUserRole and the source of choices for batch role assignment.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox UserRoleImageComboBox;
        private DevExpress.XtraEditors.PanelControl BatchErrorsPanel;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        /// <summary>
        /// Holds BatchErrorsPanel; hidden at start and shown by the Show…SelectionErrors setters.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem ItemForBatchErrors;
        private System.Windows.Forms.LinkLabel AssignBatchValueLinkLabel;
        private DevExpress.XtraEditors.LabelControl AssignBatchInfoLabel;
        private DevExpress.XtraEditors.LabelControl ErrorMessageLabel;
        /// <summary>
        /// Text comes from refreshcountMessage formatted with the current selection count.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl ItemCountLabel;
        /// <summary>
        /// Shared by the groups and users pages; its handler chooses a grid by
        /// SelectedTabPageIndex.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit FilterUnAssignedCheckEdit;
        /// <summary>
        /// Holds ItemCountLabel; hidden at start and shown by the Show…SelectionErrors setters.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem ItemForUserCount;
        /// <summary>
        /// Tooltip controller shared by all four grids; its BeforeShow handler filters out
        /// scroll-bar tooltips.
        /// </summary>
        private DevExpress.Utils.ToolTipController GridToolTipController;
        private DevExpress.XtraGrid.Columns.GridColumn ColSelectedForCloning;
        private DevExpress.XtraTab.XtraTabPage SettingsTabPage;
        private DevExpress.XtraGrid.GridControl SettingsGridControl;
        /// <summary>
        /// Read-only grid on page 4 bound to UIExchangeSettingsList.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView SettingsGridView;
        private System.Windows.Forms.BindingSource uIExchangeSettingCloneItemBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colSettingName;
        private DevExpress.XtraGrid.Columns.GridColumn colCopyStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colNotCopiedReason;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        #endregion
    }
}
