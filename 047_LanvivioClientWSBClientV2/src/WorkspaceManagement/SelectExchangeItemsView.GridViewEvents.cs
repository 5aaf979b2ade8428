/*
 * Handles the mouse, check-box, sort, tooltip and disposal events of the groups and users grids in
 * the wizard view for choosing exchange items to copy. A single right click builds a context menu
 * that offers Select, Deselect or both, depending on the SelectedForCloning flags of the selected
 * rows. The menu actions then set or clear that flag on every selected row's UIContentItem. A
 * single left click on the selection column header sets CurrentAction to select all groups or all
 * users, but only when the click lands on the check glyph drawn there.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using System.Drawing.Design;
using DevExpress.XtraLayout;
using DevExpress.Data;
using DevExpress.Utils;

namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
  /// <summary>
  /// View to select Exchanges Item for Copy [Clone]
  /// </summary>
  public partial class SelectExchangeItemsView : BaseProgressNotificationForm, ICopyExchangeWizardView
  {
    #region GroupGridViewHandlers
    
    private void GroupsGridView_MouseDown(Object sender, MouseEventArgs e)
    {
      // Only a single right click rebuilds the menu. A single left click is handled in the else
      // branch, and other clicks are ignored.
      if (e.Button == MouseButtons.Right && e.Clicks == 1)
      {
        try
        {
          // With no selected rows, the menu from the previous right click is left on the grid
          // unchanged.
          if (GroupsGridView.SelectedRowsCount <= 0) return;
          int[] selectedRows = GroupsGridView.GetSelectedRows();
          int isSelected = 0, isDeSelected = 0;

          if (selectedRows != null && selectedRows.Length > 0)
          {
            for (int i = 0; i < selectedRows.Length; i++)
            {
              UIContentItem rowItem2 = GroupsGridView.GetRow(selectedRows[i]) as UIContentItem;
              if (rowItem2 != null && rowItem2.SelectedForCloning == true)
                isSelected++;
              else if (rowItem2 != null && rowItem2.SelectedForCloning == false)
                isDeSelected++;
              // Once both a flagged and an unflagged row have been seen, both menu items will be
              // offered, so the remaining rows need not be counted. For example, with flags true,
              // false, true, the loop stops after the second row with both counts at 1.
              if (isSelected > 0 && isDeSelected > 0)
              {
                break;
              }
            }
          }
          // If no selected row is a UIContentItem, both counts stay zero and the previous menu
          // remains.
          if (isSelected > 0 || isDeSelected > 0)
          {
            // A new menu replaces the old one on each right click, so items from earlier clicks do
            // not pile up.
            GroupsGrid.ContextMenu = new ContextMenu();
            GroupsGrid.ContextMenu.MenuItems.Clear();
            // Select is offered only when at least one selected row is still unflagged. Deselect
            // is offered only when at least one is flagged.
            if (isDeSelected > 0)
              GroupsGrid.ContextMenu.MenuItems.Add(new MenuItem(Resources.SEIV_SelectMenu, (s, sevt) =>
              {
                // SelectItemsForCloning reads the selection again when the item is clicked, so it
                // acts on the rows selected at that moment, not when the menu was built.
                SelectItemsForCloning(GroupsGridView);
              }));
            if (isSelected > 0)
              GroupsGrid.ContextMenu.MenuItems.Add(new MenuItem(Resources.SEIV_DeselectMenu, (s, sevt) =>
              {
                DeselectItemsForCloning(GroupsGridView);
              }));
          }
        }
        catch
        {

        }
      }
      else if (e.Clicks == 1 && e.Button == MouseButtons.Left)
      {
        GridHitInfo gridHitInfo = GroupsGridView.CalcHitInfo(e.Location);
        if (gridHitInfo.Column == null)
          return;
        // Only the header of the selection column can trigger select-all.
        if (gridHitInfo.Column != ColGroupSelectedForCloning)
          return;
        // The header editor's view info is laid over the bounds of this column header. This works
        // out where its check glyph is drawn, so the click point can be tested against the glyph
        // alone.
        Rectangle rectangle = ((GridViewInfo)GroupsGridView.GetViewInfo()).ColumnsInfo[gridHitInfo.Column].Bounds;
        Graphics graphics = Graphics.FromHwnd(GroupsGridView.GridControl.Handle);
        CheckEditViewInfo checkEditGroupViewInfo = (CheckEditViewInfo)allGroupsCheckEdit.CreateViewInfo();
        checkEditGroupViewInfo.Bounds = rectangle;
        checkEditGroupViewInfo.CalcViewInfo(graphics);
        // A click elsewhere on the header, outside the glyph, does not change CurrentAction.
        if (checkEditGroupViewInfo.CheckInfo.GlyphRect.Contains(gridHitInfo.HitPoint))
        {
          CurrentAction = CopyExchangeWizardAction.SelectAllGroups;
        }
        graphics.Dispose();
      }
    }

    #endregion GroupGridViewHandlers
    #region UserGridViewHandlers

    /// <summary>
    /// Mirrors GroupsGridView_MouseDown for the users grid, using its own column, check editor and
    /// select-all action.
    /// </summary>
    private void UsersGridView_MouseDown(Object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right && e.Clicks == 1)
      {
        try
        {
          if (UsersGridView.SelectedRowsCount <= 0) return;
          int[] selectedRows = UsersGridView.GetSelectedRows();
          int isSelected = 0, isDeSelected = 0;

          if (selectedRows != null && selectedRows.Length > 0)
          {
            for (int i = 0; i < selectedRows.Length; i++)
            {
              UIContentItem rowItem2 = UsersGridView.GetRow(selectedRows[i]) as UIContentItem;
              if (rowItem2 != null && rowItem2.SelectedForCloning == true)
                isSelected++;
              else if (rowItem2 != null && rowItem2.SelectedForCloning == false)
                isDeSelected++;
              if (isSelected > 0 && isDeSelected > 0)
              {
                break;
              }
            }
          }
          // If no selected row is a UIContentItem, both counts stay zero and the previous menu
          // remains.
          if (isSelected > 0 || isDeSelected > 0)
          {
            // A new menu replaces the old one on each right click, so items from earlier clicks do
            // not pile up.
            UsersGridControl.ContextMenu = new ContextMenu();
            UsersGridControl.ContextMenu.MenuItems.Clear();
            if (isDeSelected > 0)
              UsersGridControl.ContextMenu.MenuItems.Add(new MenuItem(Resources.SEIV_SelectMenu, (s, sevt) =>
              {
                SelectItemsForCloning(UsersGridView);
              }));
            if (isSelected > 0)
              UsersGridControl.ContextMenu.MenuItems.Add(new MenuItem(Resources.SEIV_DeselectMenu, (s, sevt) =>
              {
                DeselectItemsForCloning(UsersGridView);
              }));
          }
        }
        catch
        {

        }
      }
      else if (e.Clicks == 1 && e.Button == MouseButtons.Left)
      {
        GridHitInfo gridHitInfo = UsersGridView.CalcHitInfo(e.Location);
        if (gridHitInfo.Column == null)
          return;
        if (gridHitInfo.Column != ColUserSelectedForCloning)
          return;
        Rectangle rectangle = ((GridViewInfo)UsersGridView.GetViewInfo()).ColumnsInfo[gridHitInfo.Column].Bounds;
        Graphics graphics = Graphics.FromHwnd(UsersGridView.GridControl.Handle);
        CheckEditViewInfo checkEditUserViewInfo = (CheckEditViewInfo)allUsersCheckEdit.CreateViewInfo();
        checkEditUserViewInfo.Bounds = rectangle;
        checkEditUserViewInfo.CalcViewInfo(graphics);
        // A click elsewhere on the header, outside the glyph, does not change CurrentAction.
        if (checkEditUserViewInfo.CheckInfo.GlyphRect.Contains(gridHitInfo.HitPoint))
        {
          CurrentAction = CopyExchangeWizardAction.SelectAllUsers;
        }
        graphics.Dispose();
      }
    }
    
    /// <summary>
    /// Select clone for selected items
    /// </summary>
    /// <param name="gridView"></param>
    private void SelectItemsForCloning(GridView gridView)
    {
      // A null view is ignored. The same applies in DeselectItemsForCloning.
      if (gridView == null) return;
      int[] selectedRows = gridView.GetSelectedRows();
      if (selectedRows != null && selectedRows.Length > 0)
      {
        for (int i = 0; i < selectedRows.Length; i++)
        {
          // Rows whose object is not a UIContentItem are skipped and keep their state.
          UIContentItem rowItem2 = gridView.GetRow(selectedRows[i]) as UIContentItem;
          if (rowItem2 != null)
            rowItem2.SelectedForCloning = true;
        }
      }
    }

    /// <summary>
    /// De-select clone for selected items
    /// </summary>
    /// <param name="gridView"></param>
    private void DeselectItemsForCloning(GridView gridView)
    {
      if (gridView == null) return;
      int[] selectedRows = gridView.GetSelectedRows();
      if (selectedRows != null && selectedRows.Length > 0)
      {
        for (int i = 0; i < selectedRows.Length; i++)
        {
          // Rows whose object is not a UIContentItem are skipped and keep their state.
          UIContentItem rowItem2 = gridView.GetRow(selectedRows[i]) as UIContentItem;
          if (rowItem2 != null)
            rowItem2.SelectedForCloning = false;
        }
      }
    }

    private void UserSelectedForCloningCheckEdit_CheckedChanged(object sender, EventArgs e)
    {
      // PostEditor pushes the in-cell check value into the row first. Without it, RefreshGridCount
      // would count the state from before the click.
      this.UsersGridView.PostEditor();
      this.RefreshGridCount(UsersGridView);
    }

    #endregion UserGridViewHandlers

    #region Clone Item Sort Handlers
    private void GroupsGridView_CustomColumnSort(Object sender, CustomColumnSortEventArgs e)
    {
      // Only the group type column gets custom sorting. Other columns keep the grid's default
      // order.
      if (e.Column == ColGroupType)
      {
        // Setting Handled makes the grid use e.Result instead of comparing the raw enum values.
        e.Handled = true;
        string firstType = ILResources.GetEnumString((WorkspaceUserGroupType)e.Value1);
        string secondType = ILResources.GetEnumString((WorkspaceUserGroupType)e.Value2);
        // Rows are ordered by the localized text shown for each type, not by the enum's numeric
        // value, so the sort follows what the user reads.
        e.Result = System.Collections.Comparer.Default.Compare(firstType, secondType);
      }
    }

    #endregion Clone Item Sort Handlers

    #region ToolTip Handlers

    /// <summary>
    /// Controls when to show the tooltip
    /// </summary>    
    private void GridToolTipController_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
    {
      //No tool tip is shown over the view's scroll bar
      e.Show = !(e.SelectedObject == (object)"ViewScrollBar");
    }

    /// <summary>
    /// Every change forwards the current SendWelcomeAlertForUsers value to the presenter, which
    /// keeps its state in step with the check box.
    /// </summary>
    private void chkSendWelcomeAlert_CheckedChanged(object sender, EventArgs e)
    {
      presenter.UpdateSendWelcomeAlertsToUser(SendWelcomeAlertForUsers);
    }

    #endregion ToolTip Handlers

    #region Cleanup
    protected override void Dispose(bool disposing)
    {
      // The designer components are disposed only on an explicit Dispose, not from finalization.
      // The base form then releases its own resources.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion Cleanup
  }
}
