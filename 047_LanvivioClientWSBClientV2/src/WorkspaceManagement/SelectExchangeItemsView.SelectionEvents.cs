/*
 * Switches a tabbed selection form between modes and tracks which tree nodes and grid rows are
 * flagged for cloning. The mode and tab index decide which grid the filter, batch-assign and save
 * actions touch. Setting EditOptionType picks the tab, titles, count message and CurrentAction for
 * one kind of item, and the count label and count branch later read that choice, so it must be set
 * before any recount. Row items carry a SelectedForCloning flag, which in-place editors post and
 * mouse clicks toggle; it is counted into ItemCountLabel. The header check boxes are painted by
 * hand from allUsersSelected and allGroupsSelected, and the OK result depends on the
 * groupsSelectionValid and usersSelectionValid flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using Lanvivio.Common;

namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
    public partial class SelectExchangeItemsView : BaseProgressNotificationForm, ICopyExchangeWizardView
    {
        #region Event Handlers and Helper Methods

        private void CopyExchangeWizardTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {}

        private void OnGridViewDragObjectOver(object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e)
        {
            // Only column-header drags are checked; a drop whose target index is negative is
            // rejected, so only drops at a non-negative position are accepted.
            if (e.DragObject is GridColumn)
            {
                if (e.DropInfo.Index < 0)
                {
                    e.DropInfo.Valid = false;
                }
            }
        }

        public bool AllGroupsSelected
        {
            set
            {
                // The field is stored first because the header invalidation below repaints the
                // check box from allGroupsSelected in GroupsGridView_CustomDrawColumnHeader.
                allGroupsSelected = value;
                GroupsGridView.InvalidateColumnHeader(ColGroupSelectedForCloning);
                // RefreshData and the recount make the rows and the count label match the new
                // header state at once.
                GroupsGridView.RefreshData();
                RefreshGridCount(GroupsGridView);
            }
            get { return allGroupsSelected; }
        }

        public bool GroupsSelectionValid
        {
            set
            {
                // Only a false value has a visible effect: it shows the missing-type alert, and
                // confirming that alert can switch on the row filter.
                groupsSelectionValid = value;
                if (!groupsSelectionValid)
                {
                      AlertGroupTypeIsNotAssigned();
                }
            }
        }

        public bool AllUsersSelected
        {
            set
            {
                // Same sequence as AllGroupsSelected: the stored flag drives the header check box
                // drawn in UsersGridView_CustomDrawColumnHeader, so it must be set before the
                // invalidation.
                allUsersSelected = value;
                UsersGridView.InvalidateColumnHeader(ColUserSelectedForCloning);
                UsersGridView.RefreshData();
                RefreshGridCount(UsersGridView);
            }
            get { return allUsersSelected; }
        }

        public bool UsersSelectionValid
        {
            set
            {
                // A false value raises the missing-role alert. SaveButton_Click later reads the
                // stored flag to decide whether the form may close.
                usersSelectionValid = value;
                if (!usersSelectionValid)
                {
                      AlertUserRoleIsNotAssigned();
                }
            }
        }

        public bool ShowExchangeSettingsCopyStatus
        {
            set
            {
                // Only true changes anything; false leaves the current layout untouched. The form
                // becomes a read-only status page on tab 4, with the Next button hidden and Cancel
                // relabelled to close.
                if (value)
                {
                    ItemForBatchErrors.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    ItemForUserCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    ItemForInformationPanel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    Text = Resources.SEIV_ExchangeSettingsDetails;
                    CurrentAction = CopyExchangeWizardAction.UpdateExchangeSettingsCopyStatus;
                    labelControl_Info.Text = Resources.SEIV_CopySettingsInfo;
                    ItemForNextButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    CancelButton.Text = Resources.SEIV_Close;
                    CopyExchangeWizardTabControl.SelectedTabPageIndex = 4;
                }
            }
        }

        public WorkspaceCloningOptionType EditOptionType
        {
            set
            {
                // The mode is stored before the switch because GetGridSelectionCount branches on
                // editOptionType. Tabs map as: Documents and Folders to 0, Groups to 1, BPM to 2,
                // Users to 3. Values outside these five cases only store the mode.
                editOptionType = value;
                switch (value)
                {
                    case WorkspaceCloningOptionType.Users:
                        // Only the Users and Groups modes set refreshcountMessage, the format
                        // string used by RefreshGridCount. Other modes keep whatever message was
                        // set before.
                        refreshcountMessage = Resources.SEIV_UsersCount;
                        ErrorMessageLabel.Text = Resources.SEIV_UsersErrorMessage;
                        ItemForInformationPanel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        CurrentAction = CopyExchangeWizardAction.UpdateUsers;
                        CopyExchangeWizardTabControl.SelectedTabPageIndex = 3;
                        FilterUnAssignedCheckEdit.Text = Resources.SEIV_UsersFilter;
                        Text = Resources.SEIV_SelectUsersTitle;
                        ItemForNextButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        break;
                    case WorkspaceCloningOptionType.Groups:
                        refreshcountMessage = Resources.SEIV_GroupsCount;
                        ErrorMessageLabel.Text = Resources.SEIV_GroupsErrorMessage;
                        ItemForInformationPanel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        Text = Resources.SEIV_SelectGroups;
                        CurrentAction = CopyExchangeWizardAction.UpdateGroups;
                        labelControl_Info.Text = Resources.SEIV_SelectGroupsHint;
                        FilterUnAssignedCheckEdit.Text = Resources.SEIV_GroupsFilter;
                        CopyExchangeWizardTabControl.SelectedTabPageIndex = 1;
                        Text = Resources.SEIV_SelectGroupsTitle;
                        ItemForNextButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        break;
                    case WorkspaceCloningOptionType.Documents:
                        // The three document-like modes hide the error and count items and show
                        // the information panel, because their counts are not shown in this mode.
                        ItemForBatchErrors.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        ItemForUserCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        ItemForInformationPanel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        Text = Resources.SEIV_SelectFoldersDocs;
                        CurrentAction = CopyExchangeWizardAction.UpdateDocuments;
                        labelControl_Info.Text = Resources.SEIV_SelectFoldersDocsHint;
                        CopyExchangeWizardTabControl.SelectedTabPageIndex = 0;
                        ItemForNextButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        break;
                    case WorkspaceCloningOptionType.Folders:
                        ItemForBatchErrors.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        ItemForUserCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        ItemForInformationPanel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        Text = Resources.SEIV_SelectFolders;
                        CurrentAction = CopyExchangeWizardAction.UpdateFolders;
                        labelControl_Info.Text = Resources.SEIV_SelectFoldersHint;
                        CopyExchangeWizardTabControl.SelectedTabPageIndex = 0;
                        ItemForNextButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        break;
                    case WorkspaceCloningOptionType.BPM:
                        ItemForBatchErrors.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        ItemForUserCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        ItemForInformationPanel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        Text = Resources.SEIV_SelectProcConfigs;
                        CurrentAction = CopyExchangeWizardAction.UpdateBusinessProcess;
                        labelControl_Info.Text = Resources.SEIV_SelectProcConfigsHint;
                        CopyExchangeWizardTabControl.SelectedTabPageIndex = 2;
                        ItemForNextButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        break;
                }
            }
        }

        private void SelectBizProcCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // PostEditor commits the in-place check box value to the row item at once, instead of
            // waiting for the cell to lose focus.
            BizProcessGridView.PostEditor();
        }

        private void SelectGroupCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The value is posted before the recount; without PostEditor the count would still see
            // the row's previous SelectedForCloning value.
            GroupsGridView.PostEditor();
            RefreshGridCount(GroupsGridView);
        }

        private void RefreshGridCount(GridView inputGridView)
        {
            // The count fills the message's format placeholder. For example, with the Groups
            // message and 3 flagged groups, the label shows that message formatted with 3.
            ItemCountLabel.Text = string.Format(refreshcountMessage, GetGridSelectionCount(inputGridView));
        }

        /// <summary>
        /// The Users and Groups modes count over the whole bound data source and ignore
        /// inputGridView and any active filter. Other modes count only the rows the given view
        /// currently exposes.
        /// </summary>
        private int GetGridSelectionCount(GridView inputGridView)
        {
            int count = 0;
            if (editOptionType == WorkspaceCloningOptionType.Users)
            {
                // The cast requires DataSource to be a List<UIUserSelectionItem> or null. If 5
                // users are bound and 2 are flagged, the result is 2 even when the filter shows
                // only 1 row.
                List<UIUserSelectionItem> selectitems = (List<UIUserSelectionItem>)UsersGridControl.DataSource;
                if (selectitems != null && selectitems.Count > 0)
                {
                    List<UIUserSelectionItem> userSelectionCollection =
                        selectitems.FindAll(x => x.SelectedForCloning);

                    if (userSelectionCollection != null)
                    {
                        count = userSelectionCollection.Count;
                    }
                }
            }
            else if (editOptionType == WorkspaceCloningOptionType.Groups)
            {
                // Null entries in the list are skipped, and each non-null item with
                // SelectedForCloning set adds one to the count.
                UIContentList selectedWsbContents = (UIContentList)GroupsGrid.DataSource;

                if (selectedWsbContents != null)
                {
                    foreach (UIContentItem item in selectedWsbContents)
                    {
                        if (item != null && item.SelectedForCloning)
                        {
                            count++;
                        }
                    }
                }
            }
            else if (inputGridView != null && inputGridView.RowCount > 0)
            {
                // RowCount reflects the view's current filtering. Rows that are not UIContentItem
                // yield null from the 'as' cast and are not counted.
                for (int nodeIndex = 0; nodeIndex < inputGridView.RowCount; nodeIndex++)
                {
                    UIContentItem aContentItem = inputGridView.GetRow(nodeIndex) as UIContentItem;
                    if (aContentItem != null)
                    {
                        if (aContentItem.SelectedForCloning)
                        {
                            count++;
                        }
                    }
                }
            }
            return count;
        }

        private void ContentsTree_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // Nodes without a UIContentItem in colObject fall through to the tree's default
            // drawing.
            if (e.Node == null)
            {
                return;
            }
            UIContentItem item = e.Node.GetValue(colObject) as UIContentItem;

            if (item == null)
            {
                return;
            }

            // HasChildren is recomputed from item.Children on each paint, so the expand button
            // follows the item's current child list; null or empty means no button.
            e.Node.HasChildren = item.Children != null ? item.Children.Count > 0 : false;

            // Only the Title cell is owner-drawn; every other column keeps default painting
            // because Handled stays false.
            if (string.Compare(e.Column.FieldName, "Title") == 0)
            {
                Rectangle bound = e.Bounds;
                Image image = DisplayTypes.GetDisplayTypeImage(item.Type);
                if (item.Type == "WorkspaceUserGroup")
                {
                    // Four images exist per DisplayType, offset by status: 1 for Added, 2 for
                    // Deleted, 3 for the listed raw status value, 0 otherwise. Example:
                    // DisplayType 2 with Deleted gives 2*4+2 = 10.
                    int index = item.DisplayType * 4 + (item.DisplayStatus == ChangeStatus.Added ? 1 : (item.DisplayStatus == ChangeStatus.Deleted ? 2 : ((long)item.DisplayStatus == 1048576L ? 3 : 0)));
                    e.Graphics.DrawImage(imagesGroups.Images[index], e.Bounds.Location);
                }
                else if (item.Type != "Arc")
                {
                    Point loc = e.Bounds.Location;
                    // The private overlay is drawn at the cell's left edge, sized like the type
                    // image. The type image itself starts 14 pixels further right.
                    if (item.IsPrivate)
                    {
                        e.Graphics.DrawImage(Resources.privatePvP, loc.X, loc.Y + 2, image.Width, image.Height);
                    }
                    loc.X = bound.X + 14;
                    e.Graphics.DrawImage(image, loc);
                }
                // Text is shifted 32 pixels right and narrowed by 28 to clear the icons. "Arc"
                // items draw no icon here, so their text shifts only 18.
                if (item.Type != "Arc")
                {
                    bound.Width = bound.Width - 28;
                    bound.X = bound.X + 32;
                }
                else
                {
                    bound.X += 18;
                }
                // A non-empty item.Index is prefixed to the cell text with a space, for example
                // "2.1 Reports".
                if (!string.IsNullOrEmpty(item.Index))
                {
                    e.Appearance.DrawString(e.Cache, item.Index + " " + e.CellText, bound);
                }
                else
                {
                    e.Appearance.DrawString(e.Cache, e.CellText, bound);
                }
                // Handled stops the tree from painting the cell again over the custom drawing.
                e.Handled = true;
                return;
            }
        }

        private void CloneSelectionCheckEdit_CheckedChanged(object sender, EventArgs e)
        {}

        private void ContentsTree_MouseDown(object sender, MouseEventArgs e)
        {
            // The handler works for any TreeList that raises it, not only ContentsTree, because it
            // reads the tree from sender.
            TreeList List = sender as TreeList;
            if (List == null)
            {
                return;
            }
            TreeListHitInfo hi = List.CalcHitInfo(new Point(e.X, e.Y));
            if (hi == null)
            {
                return;
            }
            if (hi.Node != null)
            {
                // A press toggles the flag only on the selection column or on the node's state
                // image, and only for the listed hit types. Presses elsewhere leave
                // SelectedForCloning unchanged.
                if (hi.Column == colSelectedForClone || hi.HitInfoType == HitInfoType.StateImage)
                {
                    if (hi.HitInfoType == HitInfoType.Column || hi.HitInfoType == HitInfoType.Row || hi.HitInfoType == HitInfoType.StateImage || hi.HitInfoType == HitInfoType.Empty || hi.HitInfoType == HitInfoType.EmptyRow)
                    {
                        if (hi.Node == null)
                        {
                            return;
                        }
                        UIContentItem item = hi.Node.GetValue(colObject) as UIContentItem;
                        if (item == null)
                        {
                            return;
                        }
                        // The flag is flipped directly on the bound item, so each press inverts
                        // it: true becomes false and false becomes true.
                        item.SelectedForCloning = !item.SelectedForCloning;
                    }
                }
            }
        }

        private void ContentsTree_Click(object sender, EventArgs e)
        {
            // EventArgs carries no position, so the cursor's screen position is converted to tree
            // coordinates for hit-testing.
            Point p = ContentsTree.PointToClient(Control.MousePosition);

            TreeListHitInfo hi = ContentsTree.CalcHitInfo(p);
            if (hi == null)
            {
                return;
            }

            if (hi.HitInfoType == HitInfoType.Column || hi.HitInfoType == HitInfoType.Row || hi.HitInfoType == HitInfoType.StateImage || hi.HitInfoType == HitInfoType.Empty || hi.HitInfoType == HitInfoType.EmptyRow)
            {
                // Focus moves and the node expands only when the clicked node differs from the
                // focused one; clicking the focused node again does not re-expand a node the user
                // collapsed.
                if (hi.Node != null && ContentsTree.FocusedNode != hi.Node)
                {
                    ContentsTree.FocusedNode = hi.Node;
                    ContentsTree.FocusedNode.Expanded = true;
                }
            }
        }

        private void UsersGridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column == ColUserSelectedForCloning)
            {
                // The default header is painted first, then a check box from allUsersCheckEdit is
                // drawn over the full header bounds, showing allUsersSelected.
                e.Painter.DrawObject(e.Info);
                RepositoryItemCheckEdit checkEdit = allUsersCheckEdit;
                BaseEditViewInfo viewInfo = checkEdit.CreateViewInfo();
                viewInfo.EditValue = allUsersSelected;
                viewInfo.Bounds = e.Bounds;
                // CalcViewInfo must run after EditValue and Bounds are set so the painter lays out
                // the check box at the right size and state.
                viewInfo.CalcViewInfo(e.Graphics);
                ControlGraphicsInfoArgs args =
                    new ControlGraphicsInfoArgs(viewInfo, new DevExpress.Utils.Drawing.GraphicsCache(e.Graphics), e.Bounds);
                checkEdit.CreatePainter().Draw(args);
                // The GraphicsCache is created per paint and disposed right after drawing.
                args.Cache.Dispose();
                // Handled prevents the grid from drawing its own header over the custom one.
                e.Handled = true;
            }
            else if (e.Column == colIsKeyContact)
            {
                e.Painter.DrawObject(e.Info);
                // The key-contact icon replaces the header content, offset 2 pixels right and 5
                // down from the header's corner.
                e.Graphics.DrawImage(Properties.Resources.KeyContact, e.Bounds.Location.X + 2, e.Bounds.Location.Y + 5);
                e.Handled = true;
            }
            else
            {
                return;
            }
        }

        private void GroupsGridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            // Mirrors the users header: the check box reflects allGroupsSelected and is redrawn
            // when AllGroupsSelected invalidates this column.
            if (e.Column == ColGroupSelectedForCloning)
            {
                e.Painter.DrawObject(e.Info);
                RepositoryItemCheckEdit checkEdit = allGroupsCheckEdit;
                BaseEditViewInfo viewInfo = checkEdit.CreateViewInfo();
                viewInfo.EditValue = allGroupsSelected;
                viewInfo.Bounds = e.Bounds;
                viewInfo.CalcViewInfo(e.Graphics);
                ControlGraphicsInfoArgs args =
                    new ControlGraphicsInfoArgs(viewInfo, new DevExpress.Utils.Drawing.GraphicsCache(e.Graphics), e.Bounds);
                checkEdit.CreatePainter().Draw(args);
                args.Cache.Dispose();
                e.Handled = true;
            }
            else
            {
                return;
            }
        }

        private void AssignBatchValueLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only left clicks open the dialog. The tab index decides the target: tab 3 assigns a
            // user role, tab 1 a group type, and other tabs do nothing.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            AssignBatchValue assignBatchValueForm = new AssignBatchValue();
            assignBatchValueForm.StartPosition = FormStartPosition.CenterParent;
            if (CopyExchangeWizardTabControl.SelectedTabPageIndex == 3)
            {
                int index = -1;
                index =
                        assignBatchValueForm.ShowAssignBatchValueForm(this, Resources.SEIV_SelectUserRole,
                            Resources.SEIV_SelectUserRoleInfo, UserRoleImageComboBox.Items);
                // A negative index means no entry was chosen, and nothing changes. Otherwise the
                // index addresses the same combo items that were passed to the dialog.
                if (index >= 0)
                {
                    // The chosen role is stored before CurrentAction is set, so it is already in
                    // place when that assignment runs.
                    this.selectedExchangeUserRoleType =
                        (WorkspaceUserRoleType)((ComboBoxItem)UserRoleImageComboBox.Items[index]).Value;
                    this.CurrentAction = CopyExchangeWizardAction.AssignBulkUserRole;
                    // The row filter is cleared and the filter box unchecked so that every row is
                    // visible again after the batch change.
                    UsersGridView.ActiveFilter.NonColumnFilter = "";
                    FilterUnAssignedCheckEdit.Checked = false;
                    UsersGridView.RefreshData();
                }
            }
            else if (CopyExchangeWizardTabControl.SelectedTabPageIndex == 1)
            {
                int index = -1;
                index = assignBatchValueForm.ShowAssignBatchValueForm(this, Resources.SEIV_SelectGroupType,
                            Resources.SEIV_SelectGroupTypeInfo, GroupTypeImageComboBox.Items);
                if (index >= 0)
                {
                    // Same pattern as the users branch: the group type is stored first, then
                    // CurrentAction, then the filter is cleared.
                    this.selectedExchangeGroupType =
                        (WorkspaceUserGroupType)((ComboBoxItem)GroupTypeImageComboBox.Items[index]).Value;

                    this.CurrentAction = CopyExchangeWizardAction.AssignBulkGroupType;
                    GroupsGridView.ActiveFilter.NonColumnFilter = "";
                    FilterUnAssignedCheckEdit.Checked = false;
                    GroupsGridView.RefreshData();
                }
            }
        }

        private void FilterUnAssignedCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Tab 1 filters groups to DisplayType 4 and tab 3 filters users to UserRole 0.
            // Unchecking sets an empty NonColumnFilter, which removes the filter; other tabs are
            // ignored.
            if (CopyExchangeWizardTabControl.SelectedTabPageIndex == 1)
            {
                GroupsGridView.ActiveFilter.NonColumnFilter = FilterUnAssignedCheckEdit.Checked
                    ? "[DisplayType] == 4"
                    : "";
                // CurrentAction is set before the recount. The Groups and Users counts ignore the
                // filter, so the number shown stays the same when the filter changes.
                this.CurrentAction = CopyExchangeWizardAction.FilterChanged;
                RefreshGridCount(GroupsGridView);
                return;
            }
            if (CopyExchangeWizardTabControl.SelectedTabPageIndex == 3)
            {
                UsersGridView.ActiveFilter.NonColumnFilter = FilterUnAssignedCheckEdit.Checked ? "[UserRole] == 0" : "";
                this.CurrentAction = CopyExchangeWizardAction.FilterChanged;
                RefreshGridCount(UsersGridView);
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // On tabs 3 and 1, the validity flag is read right after CurrentAction is set, so the
            // value that counts is the one it holds once that assignment returns. A false flag
            // keeps the form open.
            if (CopyExchangeWizardTabControl.SelectedTabPageIndex == 3)
            {
                this.CurrentAction = CopyExchangeWizardAction.ValidateUsersSelection;
                if (!usersSelectionValid)
                {
                    return;
                }
            }
            else if (CopyExchangeWizardTabControl.SelectedTabPageIndex == 1)
            {
                this.CurrentAction = CopyExchangeWizardAction.ValidateGroupsSelection;
                if (!groupsSelectionValid)
                {
                    return;
                }
            }

            // Other tabs skip validation. Setting DialogResult on a modal form closes it with OK.
            DialogResult = DialogResult.OK;
        }

        private void AlertGroupTypeIsNotAssigned()
        {
            // Choosing OK ("show me") switches on the row filter. Checked is set only when it is
            // currently off, so an unchanged value is not reassigned.
            if (ILMessageBox.Show(Resources.SEIV_GroupMissingTypeMessage, Resources.SEIV_InfoRequired,
                    Resources.SEIV_GroupMissingType, MessageBoxButtons.OKCancel, MessageBoxIcon.Error,
                    new string[] { Resources.SEIV_ShowMe }) == DialogResult.OK)
            {
                if (!FilterUnAssignedCheckEdit.Checked)
                {
                    FilterUnAssignedCheckEdit.Checked = true;
                }
            }
        }

        private void AlertUserRoleIsNotAssigned()
        {
            // Same behaviour as the group alert, for users without a role on the users tab.
            if (ILMessageBox.Show(Resources.SEIV_UserProfileMissingRoleMessage, Resources.SEIV_InfoRequired,
                    Resources.SEIV_UserProfileMissingRole, MessageBoxButtons.OKCancel, MessageBoxIcon.Error,
                    new string[] { Resources.SEIV_ShowMe }) == DialogResult.OK)
            {
                if (!FilterUnAssignedCheckEdit.Checked)
                {
                    FilterUnAssignedCheckEdit.Checked = true;
                }
            }
        }

        private void GroupTypeImageComboBox_EditValueChanged(object sender, EventArgs e)
        {
                // Posting before RefreshData lets the grid re-evaluate the active filter with the
                // new type, so an edited row can drop out of a filtered list at once.
                GroupsGridView.PostEditor();
                GroupsGridView.RefreshData();
                // The count is refreshed only in Groups mode, because RefreshGridCount uses the
                // message that mode set.
                if (editOptionType == WorkspaceCloningOptionType.Groups)
                {
                    RefreshGridCount(GroupsGridView);
                }
        }

        private void UserRoleImageComboBox_EditValueChanged(object sender, EventArgs e)
        {
            // Same sequence as the group-type editor: commit the role, refresh the filter, then
            // recount only in Users mode.
            UsersGridView.PostEditor();
            UsersGridView.RefreshData();
            if (editOptionType == WorkspaceCloningOptionType.Users)
            {
                RefreshGridCount(UsersGridView);
            }
        }

        #endregion        
    }
}
