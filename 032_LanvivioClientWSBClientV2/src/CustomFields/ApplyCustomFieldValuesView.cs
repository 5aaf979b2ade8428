/*
 * Modal form where the user fills in custom field values for a set of content items. The left tree
 * lists the items and the right tree shows one editable row per custom field. Callers feed it
 * through public members: FlatContentUIList binds the items, ShowItemsForCustomFields binds the
 * field rows, and ContextCustomFieldType, ExchangeName and FolderPath set the values that
 * SetWindowText then reads, so those must be set first. ShowApplyCustomFieldsView shows the
 * dialog. Edits go straight onto the bound UICustomFieldItem objects through the per-row editors
 * chosen in CustomFieldsGrid_CustomNodeCellEdit. The row indicator both shows and toggles each
 * item's IsModified flag, and content state images are chosen by index into the image lists the
 * constructor fills.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using Lanvivio.Client.WSBClientV2.Common;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Utils.Win;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using Lanvivio.Client.BaseUI;
using DevExpress.XtraGrid.Columns;
using Lanvivio.Client.BaseUI.Messaging;
using System.Drawing.Drawing2D;
using Lanvivio.Common.ILResources;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    public partial class ApplyCustomFieldValuesView : DevExpress.XtraEditors.XtraForm, IApplyCustomFieldsView, IView
    {
        #region Data Fields
        /// <summary>
        /// Created in the constructor with this form as its view.
        /// </summary>
        private ApplyCustomFieldsPresenter presenter;
        /// <summary>
        /// Owner passed to ShowDialog in ShowApplyCustomFieldsView; with StartPosition set to
        /// CenterParent the dialog opens centred over it.
        /// </summary>
        Control parentForm;
        /// <summary>
        /// Set only through FlatContentUIList, which also makes it the content tree's data source.
        /// </summary>
        private WorkspaceTree.UIContentList flatContentUIList;
        /// <summary>
        /// Read by SetWindowText to pick the noun in the caption and the do-not-show text, so
        /// ContextCustomFieldType must be set before SetWindowText; until then it holds the enum's
        /// default value.
        /// </summary>
        private CustomFieldType contextCustomFieldType;
        /// <summary>
        /// Inserted into the NewExchange message by SetWindowText; it starts as an empty string, so
        /// formatting before the setter runs inserts nothing rather than failing.
        /// </summary>
        private string exchangeName = String.Empty;
        /// <summary>
        /// Passed to the NewExchange message format ahead of exchangeName, and likewise starts
        /// empty.
        /// </summary>
        private string folderPath = String.Empty;

        /// <summary>
        /// Raised only by RequestSelectionChange, with the form as sender and EventArgs.Empty.
        /// </summary>
        public event EventHandler<EventArgs> SelectionChange;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ApplyCustomFieldValuesView(Control parentForm)
        {
            // Must run first, because InitResources and the image loading below touch controls
            // that it creates.
            InitializeComponent();
            // Replaces the designer's literal captions with resource strings.
            this.InitResources();
            this.parentForm = parentForm;
            // Gets this form as its view; created after parentForm is stored.
            presenter = new ApplyCustomFieldsPresenter(this);

            // Turns off the layout control's runtime customization menu, which this view does not
            // use.
            EnterCustomFieldsLayout.AllowCustomizationMenu = false;

            //Type of content image rows
            typeImageList.Images.Add((Image)Resources.Workspace5x);                     //0
            // The order of these Add calls fixes the indices GetStateImage relies on: 3 and 4 for
            // publications, 6 to 9 for folder states, and the numeric DisplayTypes value for
            // everything else. Reordering them changes which icon each item shows.
            typeImageList.Images.Add((Image)Resources.WorkspaceArc);                    //1
            typeImageList.Images.Add((Image)Resources .securedarcworkspace);            //2
            typeImageList.Images.Add((Image)Resources.Publication);                     //3
            typeImageList.Images.Add((Image)Resources.PublicationDelete);               //4
            typeImageList.Images.Add((Image)Resources.NewPlaceholder);                  //5

            // Indices 6 to 9 are the four folder images that GetStateImage picks between by
            // deletion, focus and expansion.
            typeImageList.Images.Add((Image)Resources.FolderClosed);                    //6
            typeImageList.Images.Add((Image)Resources.FolderOpen);                      //7
            typeImageList.Images.Add((Image)Resources.FolderClosedDelete);              //8
            typeImageList.Images.Add((Image)Resources.FolderOpenDelete);                //9
            typeImageList.Images.Add((Image)Resources.sharepoint_icon);                 //10

            typeImageList.Images.Add((Image)Resources.AudioDoc);                        //11
            typeImageList.Images.Add((Image)Resources.ImageDoc);                        //12
            typeImageList.Images.Add((Image)Resources.TextDoc);                         //13
            typeImageList.Images.Add((Image)Resources.VideoDoc);                        //14
            typeImageList.Images.Add((Image)Resources.ZipDoc);                          //15
            typeImageList.Images.Add((Image)Resources.ExcelDoc);                         //16

            typeImageList.Images.Add((Image)Resources.FlashDoc);                        //17
            typeImageList.Images.Add((Image)Resources.PdfDoc);                          //18
            typeImageList.Images.Add((Image)Resources.PowerPtDoc);                      //19
            typeImageList.Images.Add((Image)Resources.ProjectDoc);                      //20
            typeImageList.Images.Add((Image)Resources.VisioDoc);                        //21

            typeImageList.Images.Add((Image)Resources.WordDoc);                         //22
            typeImageList.Images.Add((Image)Resources.XmlDoc);                          //23
            typeImageList.Images.Add((Image)Resources.Document);                        //24

            // Last of the type images; GetStateImage falls back to index 6 for any index at or
            // beyond this list's count.
            typeImageList.Images.Add((Image)Resources.HtmlEnabledWorkspace);            //25
            typeImageList.Images.Add((Image)Resources.HtmlEnabledSecuredArcWorkspace);  //26

            //Type of groups image rows
            imagesGroups.Images.Add((Image)Resources.GroupWrkspc);           //0
            // Grouped in fours per group kind (base, added, deleted, modified), which matches the
            // DisplayType * 4 + status offset arithmetic in GetStateImage. This list becomes the
            // content tree's state image list only when ContextCustomFieldType is set to Group.
            imagesGroups.Images.Add((Image)Resources.GroupWrkspcAdd);        //1
            imagesGroups.Images.Add((Image)Resources.GroupWrkspcDel);        //2
            imagesGroups.Images.Add((Image)Resources.GroupWrkspcMod);        //3
            imagesGroups.Images.Add((Image)Resources.GroupBuyer);            //4
            imagesGroups.Images.Add((Image)Resources.GroupBuyerAdd);         //5
            imagesGroups.Images.Add((Image)Resources.GroupBuyerDel);         //6
            imagesGroups.Images.Add((Image)Resources.GroupBuyerMod);         //7
            imagesGroups.Images.Add((Image)Resources.GroupCollab);           //8
            imagesGroups.Images.Add((Image)Resources.GroupCollabAdd);        //9
            imagesGroups.Images.Add((Image)Resources.GroupCollabDel);        //10
            imagesGroups.Images.Add((Image)Resources.GroupCollabMod);        //11
            // Entries 12 to 16 follow the three blocks of four group images.
            imagesGroups.Images.Add((Image)Resources.WorkspaceArc);          //12
            imagesGroups.Images.Add((Image)Resources.Workspace5x);           //13
            imagesGroups.Images.Add((Image)Resources.securedarcworkspace);   //14
            imagesGroups.Images.Add((Image)Resources.HtmlEnabledWorkspace);            //15
            imagesGroups.Images.Add((Image)Resources.HtmlEnabledSecuredArcWorkspace);  //16

            // Hides the content tree's column headers so only the titles with their icons show.
            ContentsTree.OptionsView.ShowColumns = false;

            //set user assist text
            this.SelectedItemsLabel.Text = Resources.PV_SelectedItems;

            //The customize function is not make sense for this view.
            ContentsLayout.AllowCustomizationMenu = false;
            EnterCustomFieldsLayout.AllowCustomizationMenu = false;
        }
        #endregion

        #region Data Methods

        /// <summary>
        /// IProperty
        /// </summary>
        public WorkspaceTree.UIContentList FlatContentUIList
        {
            // Setter only, with no getter; the list is kept in flatContentUIList.
            set 
            {
                this.flatContentUIList = value;
                // Tree updates are suspended while the data source is swapped, then
                // RefreshDataSource makes the tree read the new list.
                this.ContentsTree.BeginUnboundLoad();
                ContentsTree.DataSource = this.flatContentUIList;
                this.ContentsTree.EndUnboundLoad();
                ContentsTree.RefreshDataSource();

                //expand every node
                if (this.ContentsTree.Nodes != null && this.ContentsTree.Nodes.Count > 0)
                {
                    // Expands each root's subtree and then the whole tree; a null or empty Nodes
                    // collection skips expansion.
                    foreach (TreeListNode node in this.ContentsTree.Nodes)
                    {
                        if (node != null)
                        {
                            node.ExpandAll();
                        }
                    }

                    this.ContentsTree.ExpandAll();
                }
            }
        }
        
        /// <summary>
        /// Supplies the state image for each content node from the UIContentItem read through
        /// colObject; a null node, or a row without such an item, leaves the index the tree
        /// supplied.
        /// </summary>
        private void ContentsTree_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            if (e.Node != null)
            {
                UIContentItem item = e.Node.GetValue(this.colObject) as UIContentItem;
                if (item == null)
                {
                    return;
                }

                // Group rows index into imagesGroups, which is the state image list once
                // ContextCustomFieldType is set to Group.
                if (item.Type == "WorkspaceUserGroup")
                {
                    // Four images per DisplayType, offset by status: Created 1, Deleted 2, Updated
                    // 3, anything else 0. Example: DisplayType 2 with status Deleted gives 2 * 4 +
                    // 2 = 10, the GroupCollabDel image.
                    e.NodeImageIndex = item.DisplayType * 4 + (item.DisplayStatus == ChangeStatus.Created ? 1 : (item.DisplayStatus == ChangeStatus.Deleted ? 2 : (item.DisplayStatus == ChangeStatus.Updated ? 3 : 0)));
                }
                else
                {
                    // Other rows start from the numeric value of the DisplayTypes entry for the
                    // item's type, used as an index into typeImageList in constructor order.
                    e.NodeImageIndex = (int)DisplayTypes.GetDisplayType(item.Type);

                    // Add special case for the publications.
                    // Those are folder types but we want to display them as documents.
                    if (e.NodeImageIndex == 6)   // FolderClosed
                    {
                        // A deleted folder shows the delete variant: open (9) when expanded,
                        // closed (8) otherwise, whatever its focus.
                        if (item.DisplayStatus == ChangeStatus.Deleted)
                        {
                            e.NodeImageIndex = 8;   // FolderClosedDelete Clock
                            if (e.Node.Expanded)
                            {
                                e.NodeImageIndex = 9;   // FolderOpenDelete Clock
                            }
                        }
                        else if (e.Node.Focused && e.Node.Expanded)
                        {
                            // A folder that is not deleted shows open only when it is both focused
                            // and expanded; an expanded but unfocused folder stays closed at 6.
                            e.NodeImageIndex = 7;   // FolderOpen
                        }
                    }
                    else if (e.NodeImageIndex == 3 && item.DisplayStatus == ChangeStatus.Deleted)
                    {
                        // A deleted publication moves from 3 to 4; any other status keeps 3.
                        e.NodeImageIndex = 4;       // Publication Delete
                    }

                    // Make sure we're not trying to show images that don't exist.
                    if (e.NodeImageIndex >= this.typeImageList.Images.Count)
                    {
                        // Any index at or past Images.Count, for example one equal to the count,
                        // is replaced by the closed folder so the tree never asks for a missing
                        // image.
                        e.NodeImageIndex = 6;       // FolderClosed
                    }
                }
            }
        }

        private void ContentsTree_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            // Dragging is refused for every node, so the content list cannot be rearranged.
            e.CanDrag = false;
        }

        private void ContentsTree_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {
            if (e.Node != null)
            {
                // The indicator column is drawn here instead of by the tree.
                UIContentItem item = e.Node.GetValue(this.colObject) as UIContentItem;
                if (item == null)
                {
                    return;
                }

                if (item.DisplayStatus == ChangeStatus.Created)
                {
                    // Created items get the NewContent image at the indicator's left edge, 3
                    // pixels below its top.
                    e.Graphics.DrawImage(Resources.NewContent, new Point(e.Bounds.Location.X, e.Bounds.Y + 3));
                }

                // Set for every node that has a UIContentItem, so default indicator drawing is
                // suppressed even when nothing was drawn; rows without an item returned earlier
                // and keep the default indicator.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Init string values
        /// </summary>
        private void InitResources()
        {
            // Default title; SetWindowText may replace it later.
            this.Text = Resources.ACV_Title;

            //Property dialog buttons and lable
            this.ItemForCustomFieldValues.Text = Resources.ACV_EnterMessage;
            this.RequiredLabel.Text = Resources.ACV_Required;
            // Document wording by default; SetWindowText swaps in the folder wording for the
            // Folder type.
            this.donotShowLabel.Text = Resources.ACV_DontShowMessage;
            this.CancelButton.Text = Resources.ACV_Cancel;
            this.SaveButton.Text = Resources.ACV_Save;

            CustomFieldsTree.OptionsMenu.EnableColumnMenu = false;
        }
        
        /// <summary>
        /// Shows the view modally; returns true when the user saved
        /// </summary>
        public bool ShowApplyCustomFieldsView()
        {
            // Restores a minimized or maximized state before showing.
            WindowState = FormWindowState.Normal;
            // The designer gives SaveButton DialogResult.OK and CancelButton DialogResult.Cancel,
            // so Save returns true, while Cancel or closing the window returns false.
            return ShowDialog(this.parentForm) == DialogResult.OK;  
        }

        /// <summary>
        /// Sets the title and description of the view to the apropiate text.
        /// </summary>
        /// <param name="applyMode">The apply mode.</param>
        public void SetWindowText(ApplyCustomFieldsMode applyMode)
        {
            // Every switch branch below assigns a resource string to this.
            string message = string.Empty;
            switch (applyMode)
            {
                // New workspace, folder and document share the default title and enter message.
                case ApplyCustomFieldsMode.NewWorkspace:
                case ApplyCustomFieldsMode.NewFolder:
                case ApplyCustomFieldsMode.NewDocument:
                    this.Text = Resources.ACV_Title;
                    message = Resources.ACV_EnterMessage;
                    break;
                case ApplyCustomFieldsMode.NewExchange:
                    this.Text = Resources.ACV_Title1;
                    // folderPath fills the first format slot and exchangeName the second. The
                    // result is then formatted again below with the type noun, so this text goes
                    // through string.Format twice.
                    message = string.Format(Resources.AVC_MultiCFEditMessage, this.folderPath, this.exchangeName);
                    break;
                default:
                    // Every other mode uses the alternate title and the edit message.
                    this.Text = Resources.ACV_Title1;
                    message = Resources.ACV_EditMessage;
                    break;
            }

            // If the chosen resource string is empty, the caption and label keep their earlier
            // text.
            if (!string.IsNullOrEmpty(message))
            {
                // The noun inserted into the message comes from contextCustomFieldType; for a
                // value outside these four the caption is left unchanged.
                switch (contextCustomFieldType)
                {
                    case CustomFieldType.Group:
                        this.ItemForCustomFieldValues.Text = string.Format(message, Resources.ACV_Groups);
                        break;
                    case CustomFieldType.Document:
                        this.ItemForCustomFieldValues.Text = string.Format(message, Resources.ACV_Documents);
                        // Only the Document and Folder cases change donotShowLabel; Group and
                        // Exchange keep whatever text it already has.
                        this.donotShowLabel.Text = Resources.ACV_DontShowMessage;
                        break;
                    case CustomFieldType.Folder:
                        this.ItemForCustomFieldValues.Text = string.Format(message, Resources.ACV_Folders);
                        this.donotShowLabel.Text = Resources.ACV_DontShowMessageFolder; 
                        break;
                    case CustomFieldType.Exchange:
                        this.ItemForCustomFieldValues.Text = string.Format(message, Resources.ACV_Exchange);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// IView members
        /// </summary>
        public bool DonotShow
        {
            // Reads and writes the check box directly, with no backing field.
            get { return DonotShowCheckEdit.Checked; }
            set { DonotShowCheckEdit.Checked = value; }
        }
        
        /// <summary>
        /// set custom grid data source
        /// </summary>
        /// <param name="columnsList"></param>
        public void ShowItemsForCustomFields(ICollection<UICustomFieldItem> columnsList)
        {
            // A new list every call, so the tree never holds the caller's collection object. The
            // items themselves are the same references, so edits in the tree change the caller's
            // items.
            UICustomFieldItemList itemList = new UICustomFieldItemList();

            // A null or empty collection binds an empty list, which clears the tree.
            if (columnsList != null && columnsList.Count > 0)
            {
                foreach (UICustomFieldItem item in columnsList)
                {
                    itemList.Add(item);
                }
            }

            //set the tree grid data source
            CustomFieldsTree.DataSource = itemList;

            //refresh grid data
            CustomFieldsTree.RefreshDataSource();
            // Makes the tree build its nodes now so that AutoExpandMasterRows finds them.
            CustomFieldsTree.ForceInitialize();
            this.AutoExpandMasterRows();
        }

        /// <summary>
        /// Show error message
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool ShowErrorMessage(string message, bool confirm)
        {
            DialogResult result;
            // confirm selects Yes/No buttons instead of OK; the error icon is used in both cases.
            result = ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder, confirm ? MessageBoxButtons.YesNo : MessageBoxButtons.OK, MessageBoxIcon.Error);
            // True for Yes or OK and false for No or any other result; with confirm false,
            // pressing OK gives true.
            return (result == DialogResult.Yes || result == DialogResult.OK);
        }
        #endregion

        #region GUI Methods

        /// <summary>
        /// refresh data manually
        /// </summary>
        public void RefreshData()
        {
            // Re-reads the bound list after item values change outside the tree, then expands
            // again.
            CustomFieldsTree.RefreshDataSource();
            AutoExpandMasterRows();
        }

        /// <summary>
        /// Only allow enter numbers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomFieldValueNumberEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // Editing and cursor keys always pass, even at the length limit.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back || e.KeyCode == Keys.Return ||
                e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                return;
            }

            // Tag holds the row last given the number editor by the editor-selection handlers.
            if (CustomFieldValueNumberEditor.Tag != null)
            {
                UICustomFieldItem columnItem = CustomFieldValueNumberEditor.Tag as UICustomFieldItem;
                if (columnItem != null && !string.IsNullOrEmpty(columnItem.MaxLength))
                {
                    // Blocks further keys once the text reaches MaxLength: with MaxLength "4" and
                    // text "1234", a fifth key press is suppressed. int.Parse throws if MaxLength
                    // is not a whole number.
                    if ((sender as TextEdit).Text.Length >= int.Parse(columnItem.MaxLength))
                    {
                        e.SuppressKeyPress = true;
                    }
                }
            }
        }

        #region GridView
        /// <summary>
        /// GridView counterpart of CustomFieldsGrid_CustomNodeCellEdit; it reads the row by handle,
        /// and for LIST rows it refills the shared option editor instead of creating a new one.
        /// </summary>
        private void CustomFieldsGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }

            // Only the value column gets a per-row editor; the other columns keep their defaults.
            if (e.Column.FieldName == "FieldValue")//if is "FieldValue" column
            {
                UICustomFieldItem groupItem = view.GetRow(e.RowHandle) as UICustomFieldItem;
                if (groupItem != null)
                {
                    //based on the data type load different kinds of editor
                    switch (groupItem.DataType)
                    {
                        case DataTypes.NUMBER:
                            if (!string.IsNullOrEmpty(groupItem.MaxLength))
                            {
                                // int.Parse throws on a MaxLength that is not a whole number.
                                CustomFieldValueNumberEditor.MaxLength = int.Parse(groupItem.MaxLength);
                            }
                            else
                            {
                                // The same editor instance serves every number row, so 0 clears a
                                // limit left over from an earlier row.
                                CustomFieldValueNumberEditor.MaxLength = 0;
                            }
                            e.RepositoryItem = CustomFieldValueNumberEditor;
                            // Lets the number key handler read this row's MaxLength.
                            CustomFieldValueNumberEditor.Tag = groupItem;
                            break;
                        case DataTypes.STRING:
                            if (!string.IsNullOrEmpty(groupItem.MaxLength))
                            {
                                CustomFieldValueEditor.MaxLength = int.Parse(groupItem.MaxLength);
                            }
                            else
                            {
                                // Resets the shared string editor's limit for rows without a
                                // MaxLength.
                                CustomFieldValueEditor.MaxLength = 0;
                            }
                            e.RepositoryItem = CustomFieldValueEditor;
                            break;
                        case DataTypes.DATE:
                            e.RepositoryItem = CustomFieldValueDateEditor;
                            break;
                        case DataTypes.LIST:
                            if (groupItem.OptionsString != null)
                            {
                                string[] options = groupItem.OptionsString;
                                // Cleared and refilled for each row, skipping null or empty
                                // options; a null OptionsString leaves the column's default
                                // editor.
                                this.CustomFieldValueOptionEditor.Items.Clear();
                                if (options != null)
                                {
                                    foreach (string info in options)
                                    {
                                        if (!string.IsNullOrEmpty(info))
                                        {
                                            CustomFieldValueOptionEditor.Items.Add(new ImageComboBoxItem(info));
                                        }
                                    }
                                }

                                e.RepositoryItem = CustomFieldValueOptionEditor;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Refresh master grid
        /// </summary>
        /// <param name="masterItem"></param>
        public void RefreshMasterRow(UICustomFieldItem masterItem)
        {
            
        }
       
        /// <summary>
        /// Only can sort arrange master rows
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomFieldsGridView_DragObjectOver(object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e)
        {
            // Column drags whose drop index is negative are marked invalid.
            if (e.DragObject is GridColumn && e.DropInfo.Index < 0)
            {
                e.DropInfo.Valid = false;
            }
        }

        private void CustomFieldsGridView_MasterRowGetChildList(object sender, MasterRowGetChildListEventArgs e)
        { 
        }

        private void CustomFieldsGridView_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
        }

        /// <summary>
        /// Auto expand master rows
        /// </summary>
        private void AutoExpandMasterRows()
        {
            //set grid view master row expand
            if (CustomFieldsTree.Nodes != null && this.CustomFieldsTree.Nodes.Count > 0)
            {
                // Same expansion as FlatContentUIList, applied to the field tree.
                foreach (TreeListNode node in CustomFieldsTree.Nodes)
                {
                    if (node != null)
                    {
                        node.ExpandAll();
                    }
                }

                CustomFieldsTree.ExpandAll();
            }
        }

        private void CustomFieldsGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null || e.Column == null)
            {
                return;
            }
            // For the first visible column of a row with no detail rows, an empty button rectangle
            // hides the expand button.
            if ((e.Column.VisibleIndex == 0) && (view.IsMasterRowEmpty(e.RowHandle)))
            {
                GridCellInfo cell = e.Cell as GridCellInfo;
                if (cell != null)
                {
                    cell.CellButtonRect = Rectangle.Empty;
                }
            }
        }
        #endregion

        #region CustomFieldsTree
        private void CustomFieldValueDateEditor_CloseUp(object sender, CloseUpEventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            DateEdit editor = sender as DateEdit;
            if (editor == null)
            {
                return;
            }
            // Reads the calendar from the first control of the editor's popup window; if that
            // control is not a DateEditCalendar, e.Value stays as the popup supplied it.
            DateEditCalendar calendar = (editor as IPopupControl).PopupWindow.Controls[0] as DateEditCalendar;
            if (calendar != null)
            {
                // A cleared calendar gives a null value.
                if (calendar.IsDateCleared)
                {
                    e.Value = null;
                }
                else
                {
                    e.Value = calendar.DateTime;
                }
            }

            // The value is written to the item of the focused row, so nothing is stored when no
            // row is focused.
            if (this.CustomFieldsTree.FocusedNode == null)
            {
                return;
            }

            UICustomFieldItem item = this.CustomFieldsTree.FocusedNode.GetValue(this.columnObject) as UICustomFieldItem;
            if (item == null)
            {
                return;
            }

            // Stored as Convert.ToString of the value, so a date becomes text in the current
            // culture's format; null stays null.
            item.FieldValue = e.Value == null ? null : Convert.ToString(e.Value);
            // Accepts the value so the editor keeps it after closing.
            e.AcceptValue = true;
        }
        private void CustomFieldValueOptionEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Commits the chosen option to the bound item immediately, instead of waiting until
            // the cell loses focus.
            this.CustomFieldsTree.PostEditor();
        }

        /// <summary>
        /// Chooses the editor for each value cell from the row's DataType; the tree calls this for
        /// every cell it shows or edits.
        /// </summary>
        private void CustomFieldsGrid_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }

            if (e.Column.FieldName == "FieldValue")
            {
                // Rows reach their UICustomFieldItem through columnObject.
                UICustomFieldItem item = e.Node.GetValue(this.columnObject) as UICustomFieldItem;
                if (item != null)
                {
                    switch (item.DataType)
                    {
                        case DataTypes.NUMBER:
                            if (!string.IsNullOrEmpty(item.MaxLength))
                            {
                                // int.Parse throws on a MaxLength that is not a whole number.
                                CustomFieldValueNumberEditor.MaxLength = int.Parse(item.MaxLength);
                            }
                            else
                            {
                                // 0 resets the shared editor's limit left by an earlier row.
                                CustomFieldValueNumberEditor.MaxLength = 0;
                            }
                            e.RepositoryItem = CustomFieldValueNumberEditor;
                            // Lets the number key handler find the current row's MaxLength.
                            CustomFieldValueNumberEditor.Tag = item;
                            break;
                        case DataTypes.STRING:
                            if (!string.IsNullOrEmpty(item.MaxLength))
                            {
                                CustomFieldValueEditor.MaxLength = int.Parse(item.MaxLength);
                            }
                            else
                            {
                                CustomFieldValueEditor.MaxLength = 0;
                            }
                            e.RepositoryItem = CustomFieldValueEditor;
                            break;
                        case DataTypes.DATE:
                            // All DATE rows share one editor, whose CloseUp handler writes the
                            // chosen value.
                            e.RepositoryItem = CustomFieldValueDateEditor;
                            break;
                        case DataTypes.LIST:
                            if (item.OptionsString != null)
                            {
                                // Each call for a LIST row creates a new combo box filled only
                                // with that row's non-empty options; a null OptionsString leaves
                                // the default editor.
                                RepositoryItemImageComboBox editor = new RepositoryItemImageComboBox();
                                string[] options = item.OptionsString;
                                if (options != null)
                                {
                                    foreach (string info in options)
                                    {
                                        if (!string.IsNullOrEmpty(info))
                                        {
                                            editor.Items.Add(new ImageComboBoxItem(info));
                                        }
                                    }
                                }
                                    
                                // Uses the same handler as the shared option editor, so picking an
                                // option posts the value at once.
                                editor.SelectedIndexChanged += new EventHandler(this.CustomFieldValueOptionEditor_SelectedIndexChanged);
                                e.RepositoryItem = editor;
                            }
                            break;
                        // Other data types keep the column's default editor.
                        default:
                            break;
                    }
                }
            }
        }
        #endregion

        private void CustomFieldsDetailGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null || e.Column == null)
            {
                return;
            }
            if ((e.Column.VisibleIndex == 0) && (view.IsMasterRowEmpty(e.RowHandle)))
            {
                GridCellInfo cell = e.Cell as GridCellInfo;
                if (cell != null)
                {
                    cell.CellButtonRect = Rectangle.Empty;
                }
            }
        }

        private void CustomFieldsGridView_MasterRowGetRelationName(object sender, MasterRowGetRelationNameEventArgs e)
        {
            // Every master row uses the relation named Children for its detail rows.
            e.RelationName = "Children";
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// IApplyCustomFieldView:hide doNotShowCheckbox
        /// </summary>
        public bool HideDonotShowItem
        {
            set
            {
                // true hides both the check box and its label; false shows both.
                this.ItemForDonotShow.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.ItemForDonotShowLabel.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
        }

        public bool ShowContentList
        {
            set 
            { 
                // When false, the left panel collapses and the field tree fills the form; the
                // label switches between the two resource strings.
                this.ContentsLayout.Visible = value;
                this.CustomFieldsSplitContainer.Panel1Collapsed = !value;
                this.SelectedItemsLabel.Text = value ? Resources.CFV_RequiredItems : Resources.PV_SelectedItems;
            }
        }

        private void ContentsTree_SelectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// THis method raises an event indicating the the current selection has changed
        /// </summary>
        private void RequestSelectionChange()
        {
            // Raises SelectionChange only when there is at least one subscriber.
            if (this.SelectionChange != null)
            {
                this.SelectionChange(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Object Properties  
        /// <summary>
        /// Set the selected items
        /// </summary>
        public ICollection<IUIObject> CurrentItems
        {
            get
            {
                // Null when the tree has no selection collection; otherwise a new list, which may
                // be empty.
                if (this.ContentsTree.Selection == null)
                {
                    return null;
                }

                ICollection<IUIObject> selection = new List<IUIObject>();
                foreach (TreeListNode node in this.ContentsTree.Selection)
                {
                    if (node != null)
                    {
                        // Nodes without a UIContentItem are skipped.
                        UIContentItem item = node.GetValue(this.colObject) as UIContentItem;
                        
                        if (item != null)
                        {
                            selection.Add(item as IUIObject);
                        }
                    }
                }

                return selection;
            }
        }

        /// <summary>
        /// set context Custom field type
        /// </summary>
        public CustomFieldType ContextCustomFieldType
        {
            set
            {
                // Also picks the state image list, imagesGroups for Group and typeImageList
                // otherwise, matching the two branches in ContentsTree_GetStateImage.
                this.contextCustomFieldType = value;
                if (value == CustomFieldType.Group)
                {
                    ContentsTree.StateImageList = this.imagesGroups;
                }
                else
                {
                    ContentsTree.StateImageList = this.typeImageList;
                }
            }
        }

        /// <summary>
        /// set exchange name
        /// </summary>
        string IApplyCustomFieldsView.ExchangeName
        {
            // Explicit interface member, settable only through an IApplyCustomFieldsView
            // reference; read by SetWindowText in NewExchange mode.
            set { this.exchangeName = value; }
        }

        /// <summary>
        /// Set folder path
        /// </summary>
        string IApplyCustomFieldsView.FolderPath
        {
            // Explicit interface member as well; also read by SetWindowText in NewExchange mode.
            set { this.folderPath = value; }
        }
        #endregion
        #region Grid View
        /// <summary>
        /// Gray out rows that cannot be edited
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomFieldsGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView view = sender as GridView;

            if (view == null)
            {
                return;
            }

            UICustomFieldItem item = view.GetRow(e.RowHandle) as UICustomFieldItem;

            if (item == null)
            {
                return;
            }
            // Rows with AllowEdit false are drawn grey on a whitesmoke background.
            if (!item.AllowEdit)
            {
                e.Appearance.BackColor = Color.WhiteSmoke;
                e.Appearance.BorderColor = Color.Transparent;
                e.Appearance.ForeColor = Color.Gray;
            }
        }

        private void CustomFieldsGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView view = sender as GridView;

            if (view == null)
            {
                return;
            }

            UICustomFieldItem item = view.GetRow(view.FocusedRowHandle) as UICustomFieldItem;

            if (item == null)
            {
                return;
            }
            // Cancels editing on rows whose AllowEdit is false.
            e.Cancel = !item.AllowEdit;
        }
        #endregion

        /// <summary>
        /// Before a LIST value cell opens its editor, refills the shared option editor with that
        /// row's non-empty options; it does not cancel the edit.
        /// </summary>
        private void CustomFieldsGrid_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (this.CustomFieldsTree.FocusedNode == null || this.CustomFieldsTree.FocusedColumn == null)
            {
                return;
            }

            if (this.CustomFieldsTree.FocusedColumn.FieldName == "FieldValue")
            {
                UICustomFieldItem item = this.CustomFieldsTree.FocusedNode.GetValue(this.columnObject) as UICustomFieldItem;
                if (item != null)
                {
                    DataTypes dataType = item.DataType;

                    if (dataType == DataTypes.LIST && item.OptionsString != null)
                    {
                        string[] options = item.OptionsString;
                        this.CustomFieldValueOptionEditor.Items.Clear();
                        if (options != null)
                        {
                            foreach (string info in options)
                            {
                                if (!string.IsNullOrEmpty(info))
                                {
                                    CustomFieldValueOptionEditor.Items.Add(new ImageComboBoxItem(info));
                                }
                            }
                        }
                    }
                }
            }
        }

        private void CustomFieldsGrid_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {
            // Paints the shared IsModified check editor into each row indicator in place of the
            // default indicator.
            RepositoryItemCheckEdit checkBoxEdit = IsModifiedCheckEdit;
            BaseEditViewInfo viewInfo = checkBoxEdit.CreateViewInfo();
            UICustomFieldItem item = e.Node.GetValue(columnObject) as UICustomFieldItem;
            // Checked when the row's item is modified; rows without an item draw unchecked.
            viewInfo.EditValue = item != null && item.IsModified;
            
            viewInfo.Bounds = e.Bounds;
            viewInfo.CalcViewInfo(e.Graphics);
            // The GraphicsCache is created for this one paint and disposed right after it.
            ControlGraphicsInfoArgs args = new ControlGraphicsInfoArgs(viewInfo, new DevExpress.Utils.Drawing.GraphicsCache(e.Graphics), e.Bounds);
            checkBoxEdit.CreatePainter().Draw(args);
            args.Cache.Dispose();
            // Stops the tree from drawing its own indicator over the check box.
            e.Handled = true;
        }

        private void CustomFieldsGrid_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Node == null || e.Column == null)
            {
                return;
            }

            // Only value cells are restyled: white with black text when editable, light grey with
            // grey text otherwise.
            if (e.Column.FieldName == "FieldValue")
            {
                UICustomFieldItem item = e.Node.GetValue(this.columnObject) as UICustomFieldItem;

                if (item == null)
                {
                    return;
                }
                if (item.AllowEdit)
                {
                    e.Appearance.BackColor = Color.White;
                    e.Appearance.BorderColor = Color.Transparent;
                    e.Appearance.ForeColor = Color.Black;
                }
                else
                {
                    e.Appearance.BackColor = Color.LightGray;
                    e.Appearance.BorderColor = Color.Transparent;
                    e.Appearance.ForeColor = Color.Gray;
                }
            }
        }

        private void CustomFieldsGrid_Click(object sender, EventArgs e)
        {
            TreeList grid = sender as TreeList;

            if (grid == null)
            {
                return;
            }

            // Click carries no position, so the current cursor position is converted to tree
            // coordinates and hit-tested.
            TreeListHitInfo info = grid.CalcHitInfo(grid.PointToClient(Cursor.Position));
            if (info != null && info.Node != null)
            {
                // Only clicks on the row indicator toggle the flag; clicks on cells do nothing
                // here.
                if (info.HitInfoType == HitInfoType.RowIndicator)
                {
                    UICustomFieldItem item = info.Node.GetValue(this.columnObject) as UICustomFieldItem;
                    if (item != null)
                    {
                        // Flips IsModified; an unchecked indicator, for example, is drawn checked
                        // on its next paint, because the indicator drawing reads this flag.
                        item.IsModified = !item.IsModified;
                    }
                }
            }
        }
    }
}
