/*
 * Shows distribution items in a multi-select grid, marks invalid rows, and passes edit, delete and
 * replace-option actions to its host through events. The host assigns Data, and PopulateValues
 * binds that list and enables Edit and Delete only when it has rows. Row painting turns an item
 * red when IsValid is false or when its MappingColumnName appears in the static InValidDataList,
 * and bolds rows whose MatchingDocumentFound is set. EditItem and DeleteItem carry no payload, so
 * handlers read CurrentItem or DeleteDistributionItemList to learn the selection; the control
 * removes nothing itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Properties;
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace Lanvivio.Client.FileSplit.UI.Controls
{
    public partial class CorrectionsControl : XtraUserControl
    {
        public CorrectionsControl()
        {
            InitializeComponent();

            CorrectionsLayout.AllowCustomizationMenu = false;
            EditButton.Text = Resources.CRC_Edit;
            DeleteButton.Text = Resources.CRC_Delete;
            distribItemsGridView.OptionsMenu.EnableColumnMenu = false;

            LabelDocuments.Text = Resources.CC_Documents;
            labelBold.Text = Resources.CC_Bold;
            LabelHint.Text = Resources.CC_Hint;
            // Items are rebuilt here with values 0 (replace) and 1 (keep), which
            // ReplaceExistingDocuments relies on; selecting index 0 makes replacing the default.
            ReplaceRadioGroup.Properties.Items.Clear();
            ReplaceRadioGroup.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(0, Resources.CC_ReplaceExistingDocuments));
            ReplaceRadioGroup.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(1, Resources.CC_KeepOriginals));
            ReplaceRadioGroup.SelectedIndex = 0;
        }
        /// <summary>
        /// Only the first selected row is returned, even when several are selected; null when
        /// nothing is selected.
        /// </summary>
        public DistributionItemUIObject CurrentItem { get => GetSelectedItem(); }
        /// <summary>
        /// Returns null, not an empty list, when no row is selected.
        /// </summary>
        public List<DistributionItemUIObject> DeleteDistributionItemList { get => GetSelectedItems(); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<DistributionItemUIObject> Data
        {
            get { return bindingList; }
            set
            {
                // Assigning the same list again does nothing, so the grid is not rebound
                // needlessly.
                if (bindingList == value) return;

                bindingList = value;

                // A null value is swapped for an empty list, so the grid always has a source and
                // the buttons end up disabled.
                if( bindingList == null ) {
                    bindingList = new BindingList<DistributionItemUIObject>();
                }
                PopulateValues();
            }
        }
        private BindingList<DistributionItemUIObject> bindingList = new BindingList<DistributionItemUIObject>();
        /// <summary>
        /// Static, so every instance of the control reads the same list; rows are matched against
        /// it by MappingColumnName only.
        /// </summary>
        public static List<DistributionItemUIObject> InValidDataList = new List<DistributionItemUIObject>();
        /// <summary>
        /// Rebinds the grid and ties both buttons to whether any rows exist; for example, an empty
        /// list disables both Edit and Delete.
        /// </summary>
        private void PopulateValues()
        {
            this.distribItemsGridControl.DataSource = bindingList;
            bool setButtonEnableFlag = false;
            if ((bindingList != null) && (bindingList.Count > 0))
                setButtonEnableFlag = true;
            this.EditButton.Enabled = setButtonEnableFlag;
            this.DeleteButton.Enabled =  setButtonEnableFlag;
        }
        /// <summary>
        /// Only additions re-run PopulateValues, so the buttons become enabled when the first row
        /// arrives; removals leave the button state as it was.
        /// </summary>
        private void bindingList_ListChanged(object sender, ListChangedEventArgs args)
        {
            if (   args.ListChangedType == ListChangedType.ItemAdded)
                PopulateValues();
        }

        private void CorrectionsView_Load(object sender, EventArgs e)
        {
            // Subscribes to the list held at load time; a list assigned later through Data gets no
            // ListChanged handler here.
            bindingList.ListChanged += new ListChangedEventHandler(bindingList_ListChanged);
        }
        private void distribItemsGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }
            DistributionItemUIObject item = view.GetRow(e.RowHandle) as DistributionItemUIObject;
            if (item != null)
            {
                if(!item.IsValid)
                    e.Appearance.BackColor = Color.Red;

                // A match in the shared list also sets IsValid to false on the item, so the row
                // indicator then draws the error icon and the item stays invalid afterwards.
                if (InValidDataList != null && InValidDataList.Count > 0)
                {
                    foreach (var info in InValidDataList)
                    {
                        if (info.MappingColumnName == item.MappingColumnName)
                        {
                            e.Appearance.BackColor = Color.Red;
                            item.IsValid = false; //set record invalid
                            break;
                        }
                    }
                }

                var oldFont = e.Appearance.Font;
                var oldFontStyle = oldFont.Style;
                oldFontStyle = FontStyle.Bold;

                // Bold is applied by copying the current font with only the style changed.
                if (oldFont != null && item.MatchingDocumentFound)
                    e.Appearance.Font = new Font(oldFont.FontFamily, oldFont.Size, oldFontStyle, oldFont.Unit, oldFont.GdiCharSet, oldFont.GdiVerticalFont);
            }
        }



        private void distribItemsGridView_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            GridView view = sender as GridView;
            // The context menu opens only over a row, and that row is focused first so Edit and
            // Delete act on the clicked row.
            GridHitInfo hitInfo = view.CalcHitInfo(e.Point);
            if (hitInfo.InRow)
            {
                view.FocusedRowHandle = hitInfo.RowHandle;
                correctionsContextMenu.Show(view.GridControl, e.Point);
            }
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (EditItem != null)
            {
                EditItem(this, EventArgs.Empty);
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Delete goes ahead only when the user picks OK in the warning box; Cancel or closing
            // the box returns without raising DeleteItem.
            DialogResult result = ILMessageBox.Show(Resources.CC_ConfirmItemDelete + Environment.NewLine +
                 Resources.CC_DeleteItemMessage + Environment.NewLine + Resources.CC_DeleteItemResult,
                 Resources.ILFileSplit, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
                 new string[] { Resources.CC_DeleteItem, Resources.CC_Cancel });

            if (result != DialogResult.OK)
                return;

            if (DeleteItem != null)
            {
                DeleteItem(this, EventArgs.Empty);
            }
        }

        private DistributionItemUIObject GetSelectedItem()
        {
            var selectedIndex = distribItemsGridView.GetSelectedRows();
            if ( (selectedIndex != null) &&  (selectedIndex.Length >= 1 ))
            {
                DistributionItemUIObject item = distribItemsGridView.GetRow(selectedIndex[0]) as DistributionItemUIObject;
                return item;
            }
            return null;
        }

        private List<DistributionItemUIObject> GetSelectedItems()
        {
            // Each selected row handle is turned into its bound item in selection order.
            List<DistributionItemUIObject> dataToBeDeleted = new List<DistributionItemUIObject>();
            var selectedIndex = distribItemsGridView.GetSelectedRows();
            if ((selectedIndex != null) && (selectedIndex.Length >= 1))
            {
                foreach (var index in selectedIndex)
                {
                    DistributionItemUIObject item = distribItemsGridView.GetRow(index) as DistributionItemUIObject;
                    dataToBeDeleted.Add(item);
                }
                return dataToBeDeleted;
            }
            return null;
        }

        public event EventHandler<EventArgs> EditItem;
        public event EventHandler<EventArgs> DeleteItem;

        public event EventHandler<EventArgs> ReplaceDocumentsOptionChanged;

        private void distribItemsGridView_DragObjectOver(object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e)
        {
            // Rejects a column drop whose target index is negative, so dragging a column header
            // can only move it among the grid's column positions.
            if (e.DragObject is GridColumn && e.DropInfo.Index < 0)
                e.DropInfo.Valid = false;
        }

        private void distribItemsGridView_DoubleClick(object sender, EventArgs e)
        {
            if (EditItem != null)
            {
                    EditItem(this, EventArgs.Empty);
            }
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            if (EditItem != null)
            {
                EditItem(this, EventArgs.Empty);
            }
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            DialogResult result = ILMessageBox.Show(Resources.CC_ConfirmItemDelete + Environment.NewLine +
 Resources.CC_DeleteItemMessage + Environment.NewLine + Resources.CC_DeleteItemResult,
 Resources.ILFileSplit, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
 new string[] { Resources.CC_DeleteItem, Resources.CC_Cancel });

            if (result != DialogResult.OK)
                return;

            if (DeleteItem != null)
            {
                // The focused handle is saved before the handler runs, because deleting rows
                // changes which row is focused.
                int fc = distribItemsGridView.FocusedRowHandle;
                DeleteItem(this, EventArgs.Empty);
                // After a delete, focus moves up one row, for example from handle 3 to 2; when the
                // first row (handle 0) was focused, or no rows remain, focus is left to the grid.
                if (fc > 0 && distribItemsGridView.RowCount > 0)
                {
                    distribItemsGridView.FocusedRowHandle = fc - 1;
                }
            }
        }

        private void distribItemsGridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null) return;

            var item = view.GetRow(e.RowHandle) as DistributionItemUIObject;

            if (item != null)
            {
                if (item.IsValid)
                {
                    // The icon is drawn 3 pixels below the row top, and Handled stops the grid's
                    // default indicator drawing.
                    e.Graphics.DrawImage(Resources.complete_16, new Point(e.Bounds.Location.X, e.Bounds.Y + 3));
                    e.Handled = true;
                }
                else
                {
                    e.Graphics.DrawImage(Resources.errors_16, new Point(e.Bounds.Location.X, e.Bounds.Y + 3));
                    e.Appearance.BackColor = Color.Red;
                    e.Handled = true;
                }
            }
        }

        public bool ShowReplaceExistingDocuments
        {
            set
            {
                // The spacer and the replace panel are hidden or shown together, so the top row of
                // the layout stays consistent.
                TopLeftEmptySpaceItem.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                ReplaceLayoutItem.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }
        public bool ReplaceExistingDocuments
        {
            get
            {
                // Index 0 is the replace option added in the constructor; any other selection
                // means keep the originals.
                return ReplaceRadioGroup.SelectedIndex == 0 ;
            }
            set
            {
                // Setting EditValue to the item value 0 or 1 selects the matching radio item,
                // which in turn raises SelectedIndexChanged and ReplaceDocumentsOptionChanged.
                ReplaceRadioGroup.EditValue = value ? 0 : 1;
            }
        }

        public bool ShowUploadColumn
        {
            set
            {
                this.colUpload.Visible = value;
            }
        }
        public bool ShowGroupColumn
        {
            set
            {
                this.colGroup.Visible = value;
            }
        }

        private void ReplaceRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(ReplaceDocumentsOptionChanged != null)
            {
                ReplaceDocumentsOptionChanged(this, EventArgs.Empty);
            }
        }
    }
}
