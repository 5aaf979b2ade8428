/*
 * Manages the custom-field tree in the distribution settings control. Clicking a node's state
 * image toggles that field's IsModified flag. The Required cell is left unpainted for fields that
 * are not required. RefreshData reloads the tree and then applies the auto-expansion step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Common;


namespace Lanvivio.Client.FileSplit.UI.Views
{
    public partial class DistributionSettingsView : DevExpress.XtraEditors.XtraUserControl, IDistributionSettingsView, IValueSetBase, IView
    {
        #region Public Methods
        private void CustomFieldsGrid_Click(object sender, EventArgs e)
        {
            TreeList customGrid = sender as TreeList;
            if (customGrid == null)
            {
                return;
            }
            // The Click event carries no position, so the current screen cursor position is
            // converted to tree client coordinates for the hit test.
            TreeListHitInfo hitInfo = customGrid.CalcHitInfo(customGrid.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y)));
            // Only clicks on the state image count; clicks elsewhere on the node leave the flag
            // unchanged.
            if (hitInfo != null && hitInfo.Node != null && hitInfo.HitInfoType == HitInfoType.StateImage)
            {
                UICustomFieldItem customField = hitInfo.Node.GetValue(this.columnObject) as UICustomFieldItem;
                if (customField != null)
                {
                    customField.IsModified = !customField.IsModified;
                }
            }
        }
        public void RefreshData()
        {
            CustomFieldsTree.RefreshDataSource();
            // Expansion is applied after the reload so it acts on the refreshed nodes.
            AutoExpandMasterRows();
        }
        #endregion
        private void CustomFieldsTree_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Column == colRequired)
            {
                UICustomFieldItem customField = e.Node.GetValue(this.columnObject) as UICustomFieldItem;
                if (customField != null && !customField.Required)
                {
                    // Setting Handled skips default painting, so the Required cell appears blank
                    // for optional fields.
                    e.Handled = true;
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
