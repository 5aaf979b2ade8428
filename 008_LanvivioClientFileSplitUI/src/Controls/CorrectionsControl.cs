using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Properties;
using DevExpress.Utils;
using Lanvivio.Client.BaseUI.Messaging;

namespace Lanvivio.Client.FileSplit.UI.Controls
{
    public partial class CorrectionsControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Shared by every instance of this control. Any row whose MappingColumnName matches an
        /// entry here is painted red and marked invalid in RowStyle.
        /// </summary>
        public static List<DistributionItemUIObject> InValidDataList = new List<DistributionItemUIObject>();
        private DistributionItemUIObject currentItem;

        /// <summary>
        /// holds the list of Distribution items to be deleted
        /// </summary>
        private List<DistributionItemUIObject> deleteDistributionItemList;
 
        /// <summary>
        /// These events carry no data. Subscribers read CurrentItem, DeleteDistributionItemList or
        /// ReplaceExistingDocuments from the sender.
        /// </summary>
        public event EventHandler<EventArgs> EditItem;
        public event EventHandler<EventArgs> DeleteItem;
        public event EventHandler<EventArgs> ReplaceDocumentsOptionChanged;

        /// <summary>
        /// Current selected distribution item to be corrected
        /// </summary>
        public DistributionItemUIObject CurrentItem
        {
            get
            {
                // Returns the first handle reported by GetSelectedRows, or null when nothing is
                // selected, even if several rows are selected.
                return this.GetSelectedItem();
            }
        }

        /// <summary>
        /// Distribution item list to be removed
        /// </summary>
        public List<DistributionItemUIObject> DeleteDistributionItemList
        {
            get
            {
                // Returns null, not an empty list, when no row is selected.
                return this.GetSelectedItems();
            }
        }

        /// <summary>
        /// Holds the List of DistributionItemUIObject
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<DistributionItemUIObject> Data
        {
            get
            {
                return bindingList;
            }

            set
            {
                // Reassigning the same instance does not rebind the grid or recompute the button
                // state.
                if (bindingList == value) return;
                if (this.bindingList != null)
                {
                    this.bindingList.ListChanged -= this.bindingList_ListChanged;
                }

                bindingList = value;

                // A null assignment is replaced by an empty list, so Data never returns null.
                if (bindingList == null)
                {
                    this.bindingList = new BindingList<DistributionItemUIObject>();
                }

                this.bindingList.ListChanged += this.bindingList_ListChanged;
                this.PopulateValues();
            }

        }

        private BindingList<DistributionItemUIObject> bindingList = new BindingList<DistributionItemUIObject>();

        public CorrectionsControl()
        {
            this.InitializeComponent();
            this.CorrectionsLayout.AllowCustomizationMenu = false;

            // Assign text to controls
            this.EditButton.Text = Resources.CRC_Edit;
            this.DeleteButton.Text = Resources.CRC_Delete;
            this.distribItemsGridView.OptionsMenu.EnableColumnMenu = false;
            //rename messages
            this.LabelDocuments.Text = Resources.CC_Documents;
            this.labelBold.Text = Resources.CC_Bold;
            this.LabelHint.Text = Resources.CC_Hint;
           
            // The items set by the designer are dropped, so only the values 0 and 1 exist.
            // ReplaceExistingDocuments relies on these values.
            this.ReplaceRadioGroup.Properties.Items.Clear();
            this.ReplaceRadioGroup.Properties.Items.Add(new RadioGroupItem(0, Resources.CC_ReplaceExistingDocuments));
            this.ReplaceRadioGroup.Properties.Items.Add(new RadioGroupItem(1, Resources.CC_KeepOriginals));
            // Replace is the default. This raises SelectedIndexChanged before any outside handler
            // can be attached.
            this.ReplaceRadioGroup.SelectedIndex = 0;
        }

        private void bindingList_ListChanged(object sender, ListChangedEventArgs args)
        {
            // A new row was added to the list. So refresh the grid
            if (args.ListChangedType == ListChangedType.ItemAdded)
            {
                this.PopulateValues();
            }
        }

        /// <summary>
        /// Hanlder for the corrections View Load event
        /// </summary>
        /// <param name="sender">Corrections Control</param>
        /// <param name="e">Event Args</param>
        private void CorrectionsView_Load(object sender, EventArgs e)
        {
            // The Data setter subscribes each list it is given; this subscribes the list held when
            // the control loads, once.
            this.bindingList.ListChanged -= this.bindingList_ListChanged;
            this.bindingList.ListChanged += this.bindingList_ListChanged;
        }

        /// <summary>
        /// Event called for row draw in Grid which colors invalid rows red and makes rows with matching documents bold
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event Args</param>
        private void distribItemsGridView_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            var gv = sender as GridView;
            if (gv == null)
            {
                return;
            }

            var distribObj = gv.GetRow(e.RowHandle) as DistributionItemUIObject;
            if (distribObj != null)
            {
                if (!distribObj.IsValid)
                {
                    e.Appearance.BackColor = Color.Red;
                }

                // This match writes IsValid back to the item. Nothing in this control sets it true
                // again, so the row stays invalid after its name leaves the list.
                if (InValidDataList != null && InValidDataList.Count > 0)
                {
                    foreach (var item in InValidDataList)
                    {
                        if (item.MappingColumnName == distribObj.MappingColumnName)
                        {
                            e.Appearance.BackColor = Color.Red;
                            distribObj.IsValid = false;
                            break;
                        }
                    }
                }

                var font = e.Appearance.Font;
                var style = font.Style;
                style = FontStyle.Bold;
                // Only rows with MatchingDocumentFound get bold text. A new Font is built on each
                // row draw, with Bold replacing the current style.
                if (font != null && distribObj.MatchingDocumentFound)
                {
                    e.Appearance.Font = new Font(font.FontFamily, font.Size, style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
                }
            }
        }

        /// <summary>
        /// Show Grid context menu for the clicked row
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event Args</param>
        private void distribItemsGridView_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            var gridView = sender as GridView;
            var hitInfo = gridView.CalcHitInfo(e.Point);
            if (hitInfo.InRow)
            {
                // Focus moves to the clicked row before the menu opens, so the menu relates to the
                // row under the pointer.
                gridView.FocusedRowHandle = hitInfo.RowHandle;
                this.correctionsContextMenu.Show(gridView.GridControl, e.Point);
            }
        }

        /// <summary>
        /// Menu item click event for Edit item menu
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event Args</param>
        private void editToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (this.EditItem != null)
            {
                this.EditItem(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Menu item click event for Delete item menu
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event Args</param>
        private void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DialogResult result = ILMessageBox.Show(
                Resources.CC_ConfirmItemDelete + Environment.NewLine + Resources.CC_DeleteItemMessage + Environment.NewLine + Resources.CC_DeleteItemResult,
                Resources.ILFileSplit,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Exclamation,
                new string[] { Resources.CC_DeleteItem, Resources.CC_Cancel });
            if (result == DialogResult.OK)
            {
                if (this.DeleteItem != null)
                {
                    this.DeleteItem(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Get the selected distribution item from the distribution items Grid
        /// </summary>
        /// <returns>Returns the selected distribution object</returns>
        private DistributionItemUIObject GetSelectedItem()
        {
            int[] rowHandles = this.distribItemsGridView.GetSelectedRows();
            if (rowHandles == null || rowHandles.Length < 1)
            {
                return null;
            }

            var distributionItem = this.distribItemsGridView.GetRow(rowHandles[0]) as DistributionItemUIObject;
            return distributionItem;
        }

        /// <summary>
        /// Get the selected distribution items from the distribution items Grid
        /// </summary>
        /// <returns>Returns the selected distribution objects</returns>
        private List<DistributionItemUIObject> GetSelectedItems()
        {
            List<DistributionItemUIObject> selectedItems = new List<DistributionItemUIObject>();
            int[] rowHandles = this.distribItemsGridView.GetSelectedRows();
            if (rowHandles == null || rowHandles.Length < 1)
            {
                return null;
            }

            foreach (int rowHandle in rowHandles)
            {
                var distributionItem = this.distribItemsGridView.GetRow(rowHandle) as DistributionItemUIObject;
                selectedItems.Add(distributionItem);
            }
            return selectedItems;
        }

        private void distribItemsGridView_DragObjectOver(object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e)
        {
            // A negative drop index means the column header is dragged out of the header panel.
            // Rejecting the drop keeps columns from being removed by dragging.
            if (e.DragObject is DevExpress.XtraGrid.Columns.GridColumn && e.DropInfo.Index < 0)
                e.DropInfo.Valid = false;
        }

        /// <summary>
        /// Populates DistributionItems
        /// </summary>
        private void PopulateValues()
        {
            this.distribItemsGridControl.DataSource = this.bindingList;
            // Edit and Delete are enabled only while at least one row exists.
            bool isRowsAvailable = this.bindingList != null && this.bindingList.Count > 0;
            this.EditButton.Enabled = isRowsAvailable;
            this.DeleteButton.Enabled = isRowsAvailable;
        }

        /// <summary>
        /// Distribution Grid Double Click Event Handler
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event Args</param>
        private void distribItemsGridView_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.EditItem != null)
            {
                this.EditItem(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Edit Button Click Handler
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs</param>
        private void EditButton_Click(object sender, System.EventArgs e)
        {
            if (this.EditItem != null)
            {
                this.EditItem(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Delete Button Click Event Handler
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs</param>
        private void DeleteButton_Click(object sender, System.EventArgs e)
        {
            DialogResult result = ILMessageBox.Show(
                Resources.CC_ConfirmItemDelete + Environment.NewLine + Resources.CC_DeleteItemMessage + Environment.NewLine + Resources.CC_DeleteItemResult,
                Resources.ILFileSplit,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Exclamation,
                new string[] { Resources.CC_DeleteItem, Resources.CC_Cancel });
            if (result == DialogResult.OK)
            {
                if (this.DeleteItem != null)
                {
                    // The handle is captured before DeleteItem because its handlers may remove
                    // rows and shift focus.
                    int focusedRowHandle = this.distribItemsGridView.FocusedRowHandle;
                    this.DeleteItem(this, EventArgs.Empty);
                    // Focus moves up one row after a delete, so deleting row 3 leaves row 2
                    // focused. When handle 0 was focused, the grid keeps its own focus.
                    if (focusedRowHandle > 0)
                    {
                        // If the list is now empty, no focus is set.
                        if (distribItemsGridView.RowCount > 0)
                        {
                            distribItemsGridView.FocusedRowHandle = focusedRowHandle - 1;
                        }
                           
                    }
                }
            }
        }

        private void distribItemsGridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            var gv = sender as GridView;
            if (gv == null)
            {
                return;
            }

            var distribObj = gv.GetRow(e.RowHandle) as DistributionItemUIObject;
            if (distribObj != null)
            {
                if (distribObj.IsValid)
                {
                    // Handled suppresses the default indicator drawing, so the indicator shows
                    // only the status icon.
                    e.Graphics.DrawImage(Resources.complete_16, new Point(e.Bounds.Location.X, e.Bounds.Y + 3));
                    e.Handled = true;
                }
                else
                {
                    // Invalid rows get the error icon and a red indicator, in line with the red
                    // row from RowStyle.
                    e.Graphics.DrawImage(Resources.errors_16, new Point(e.Bounds.Location.X, e.Bounds.Y + 3));
                    e.Appearance.BackColor = Color.Red;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Displays/Hides the Replace Existing Documents options
        /// </summary>
        public bool ShowReplaceExistingDocuments { set { this.TopLeftEmptySpaceItem.Visibility = this.ReplaceLayoutItem.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never; } }

        /// <summary>
        /// Gets or sets whether the Replace Existing Documents and Keep Duplicate Documents options
        /// are selected (true = Replace Existing Documents, false = Keep Duplicate Documents).
        /// </summary>
        public bool ReplaceExistingDocuments
        {
            // Index 0 is "replace existing documents" and index 1 is "keep originals", matching
            // the items added in the constructor.
            get { return this.ReplaceRadioGroup.SelectedIndex == 0; }
            // The setter goes through EditValue, so a change raises SelectedIndexChanged and
            // therefore ReplaceDocumentsOptionChanged.
            set { this.ReplaceRadioGroup.EditValue = (value ? 0 : 1); }
        }

        /// <summary>
        /// Displays/Hides the Upload column
        /// </summary>
        public bool ShowUploadColumn { set { this.colUpload.Visible = value; } }


        /// <summary>
        /// Displays/Hides the Group column
        /// </summary>
        public bool ShowGroupColumn { set { this.colGroup.Visible = value; } }
        
        /// <summary>
        /// Fires the event when the Replace Existing Docs/Duplicate Docs option has changed in the radio group.
        /// </summary>
        /// <param name="sender">RadioGroup</param>
        /// <param name="e">Event Args</param>
        private void ReplaceRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Relays the radio change as this control's own event, so callers need not reach into
            // ReplaceRadioGroup.
            if (this.ReplaceDocumentsOptionChanged != null)
            {
                this.ReplaceDocumentsOptionChanged(this, EventArgs.Empty);
            }
        }
    }
}
