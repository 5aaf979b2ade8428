/*
 * Shows a modal dialog listing content items in a read-only tree, with an icon chosen from each
 * item's type and change status. The constructor builds the controls, sets the localized texts,
 * appends the icon images, hides the Cancel button and creates the presenter with this view. A
 * caller binds items by assigning FlatContentUIList, then calls ShowUnProtectedItemsView, which
 * blocks until the dialog closes and returns true only for OK. While the tree is shown, its event
 * handlers pick each node's icon, draw a marker beside newly created items and stop nodes from
 * being dragged.
 */
using System;

using System.Collections.Generic;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.SystemTray;
using System.Windows.Forms;

using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using Lanvivio.Client.WSBClientV2;
using System.Drawing;
using Microsoft.Win32;

namespace Lanvivio.Client.WSBClientV2.UnProtectedItems
{
    public class UnProtectedItemsView : DevExpress.XtraEditors.XtraForm, IUnProtectedItemsView
    {
        /// <summary>
        /// Created in the constructor and given this view as its IUnProtectedItemsView.
        /// </summary>
        private UnProtectedItemsPresenter presenter;
        /// <summary>
        /// Owner window passed to ShowDialog, so the dialog is modal to it and centred on it
        /// (StartPosition is CenterParent).
        /// </summary>
        private Control parentForm;

        /// <summary>
        /// Holds the list last assigned through FlatContentUIList; the same list becomes the tree's
        /// data source.
        /// </summary>
        private Lanvivio.Client.WSBClientV2.WorkspaceTree.UIContentList flatContentUIList;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton SaveButton;
        private DevExpress.XtraEditors.SimpleButton CancelButton;
        private DevExpress.XtraLayout.LayoutControl ContentsLayout;
        private DevExpress.XtraLayout.LayoutControlGroup ContentsLayoutControlGroup;
        private DevExpress.XtraEditors.LabelControl SelectedItemsLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSelectedItems;
        private DevExpress.XtraTreeList.TreeList ContentsTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn titleColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colObject;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit titleEditor;
        private DevExpress.XtraLayout.LayoutControlItem ItemForContentsTree;
        private System.Windows.Forms.BindingSource uIContentItemBindingSource;
        private DevExpress.Utils.ImageCollection typeImageList;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCancel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem ItemForOK;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;

        public UnProtectedItemsView(Control parentForm)
        {
            InitializeComponent();

            // Runs after InitializeComponent so the localized resource strings replace the
            // designer's placeholder texts.
            this.InitResources(); 
            this.parentForm = parentForm;
            presenter = new UnProtectedItemsPresenter(this);

            //type and mode
            this.typeImageList.Images.Add(Properties.Resources.Workspace5x);
            // Together with the Add call just above, these calls append the images in a fixed
            // order after whatever the designer's image stream loaded. The numeric indexes used in
            // ContentsTree_GetStateImage point into this list, so reordering or inserting images
            // changes which icon each index shows.
            this.typeImageList.Images.Add(Properties.Resources.WorkspaceArc);
            this.typeImageList.Images.Add(Properties.Resources.securedarcworkspace);
            this.typeImageList.Images.Add(Properties.Resources.Publication);
            this.typeImageList.Images.Add(Properties.Resources.PublicationDelete);
            this.typeImageList.Images.Add(Properties.Resources.NewPlaceholder);
            this.typeImageList.Images.Add(Properties.Resources.FolderClosed);
            this.typeImageList.Images.Add(Properties.Resources.FolderOpen);
            this.typeImageList.Images.Add(Properties.Resources.FolderClosedDelete);
            this.typeImageList.Images.Add(Properties.Resources.FolderOpenDelete);
            this.typeImageList.Images.Add(Properties.Resources.sharepoint_icon);
            this.typeImageList.Images.Add(Properties.Resources.AudioDoc);
            this.typeImageList.Images.Add(Properties.Resources.ImageDoc);
            this.typeImageList.Images.Add(Properties.Resources.TextDoc);
            this.typeImageList.Images.Add(Properties.Resources.VideoDoc);
            this.typeImageList.Images.Add(Properties.Resources.ZipDoc);
            this.typeImageList.Images.Add(Properties.Resources.ExcelDoc);
            this.typeImageList.Images.Add(Properties.Resources.FlashDoc);
            this.typeImageList.Images.Add(Properties.Resources.PdfDoc);
            this.typeImageList.Images.Add(Properties.Resources.PowerPtDoc);
            this.typeImageList.Images.Add(Properties.Resources.ProjectDoc);
            this.typeImageList.Images.Add(Properties.Resources.VisioDoc);
            this.typeImageList.Images.Add(Properties.Resources.WordDoc);
            this.typeImageList.Images.Add(Properties.Resources.XmlDoc);
            this.typeImageList.Images.Add(Properties.Resources.Document);
            this.typeImageList.Images.Add(Properties.Resources.HtmlEnabledWorkspace);
            this.typeImageList.Images.Add(Properties.Resources.HtmlEnabledSecuredArcWorkspace);
            
            this.ContentsTree.OptionsView.ShowColumns = false;

            SelectedItemsLabel.Text = Properties.Resources.UPCV_Info;
            this.ContentsLayout.AllowCustomizationMenu = false;
            // With Cancel hidden, the visible button is OK; closing the window any other way gives
            // a result other than OK, so ShowUnProtectedItemsView returns false.
            this.ItemForCancel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }


        /// <summary>
        /// Write-only. The data source is swapped inside BeginUnboundLoad/EndUnboundLoad, then
        /// refreshed and fully expanded so every nested item is visible at once.
        /// </summary>
        public UIContentList FlatContentUIList
        {
            set
            {
                this.flatContentUIList = value;
                this.ContentsTree.BeginUnboundLoad();

                this.ContentsTree.DataSource = flatContentUIList; 
                this.ContentsTree.EndUnboundLoad();
                this.ContentsTree.RefreshDataSource();
                this.ContentsTree.ExpandAll();
               
            }
        }

        /// <summary>
        /// Chooses the state image index for a node from its UIContentItem; a node without one
        /// keeps its default image.
        /// </summary>
        private void ContentsTree_GetStateImage(object sender, DevExpress.XtraTreeList.GetStateImageEventArgs e)
        {
            if (e.Node != null)
            {
                UIContentItem uIContent = e.Node.GetValue(colObject) as UIContentItem;
                if (uIContent == null)
                {
                    return;
                }

                if (uIContent.Type == "WorkspaceUserGroup")
                {
                    // Each display type owns a block of four images: Created adds 1, Deleted adds
                    // 2, and any other status adds 0. For example, DisplayType 2 with status
                    // Deleted gives 2 * 4 + 2 = 10.
                    e.NodeImageIndex = uIContent.DisplayType * 4 + (uIContent.DisplayStatus == Lanvivio.Common.ChangeStatus.Created ? 1 : (uIContent.DisplayStatus == Lanvivio.Common.ChangeStatus.Deleted ? 2 : (uIContent.DisplayStatus == Lanvivio.Common.ChangeStatus.Deleted ? 3 : 0)));
                    return;
                }

                // For other item types, the index starts from the display type's numeric value and
                // is then adjusted for folders and publications below.
                e.NodeImageIndex = (int)DisplayTypes.GetDisplayType(uIContent.Type);

                if (e.NodeImageIndex == 6) //in case of a folder, check for the expansion, focus and status to decide on the correct indexes
                {
                    if (uIContent.DisplayStatus == Lanvivio.Common.ChangeStatus.Deleted)
                    {
                        // Deleted folders use 9 when expanded and 8 when collapsed.
                        e.NodeImageIndex = e.Node.Expanded ? 9 : 8;
                    }
                    else
                    {
                        // A folder shows the open image (7) only when it is both focused and
                        // expanded. An expanded folder that is not focused keeps the closed image
                        // (6).
                        e.NodeImageIndex = (e.Node.Focused && e.Node.Expanded) ? 7 : 6;
                    }
                }
                else if (e.NodeImageIndex == 3 && uIContent.DisplayStatus == Lanvivio.Common.ChangeStatus.Deleted)
                {
                    //in case of a Publication that is open
                    e.NodeImageIndex = 4;
                }

                // Catches an index beyond the image list, for example a display type value of 30
                // when the list holds fewer images, so the tree never asks for a missing image.
                if (e.NodeImageIndex >= this.typeImageList.Images.Count)
                {
                    e.NodeImageIndex = 6; //nothing else worked so fall back to the folder image
                }
            }
        }

        private void ContentsTree_BeforeDragNode(object sender, DevExpress.XtraTreeList.BeforeDragNodeEventArgs e)
        {
            // Blocks every drag, so the tree order stays as the bound list supplies it.
            e.CanDrag = false;
        }

        /// <summary>
        /// Draws the NewContent image in the row indicator of items whose status is Created, placed
        /// 3 pixels below the indicator's top.
        /// </summary>
        private void ContentsTree_CustomDrawNodeIndicator(object sender, DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventArgs e)
        {
            if (e.Node != null)
            {
                UIContentItem uIContent = e.Node.GetValue(colObject) as UIContentItem;
                if (uIContent == null)
                {
                    return;
                }

                if (uIContent.DisplayStatus == Lanvivio.Common.ChangeStatus.Created)
                {
                    e.Graphics.DrawImage(Properties.Resources.NewContent, new Point(e.Bounds.Location.X, e.Bounds.Y + 3));
                }
                // Set for every node that has an item, including those with no drawn image, so the
                // tree's default indicator is never painted for them.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sets the window title, label and button captions from the localized resources.
        /// </summary>
        private void InitResources()
        {
            this.Text = Properties.Resources.UPCV_Title;
            SelectedItemsLabel.Text = Properties.Resources.UPCV_Info;
            CancelButton.Text = Properties.Resources.UPCV_Cancel;
            SaveButton.Text = Properties.Resources.UPCV_OK;
        }

        
        /// <summary>
        /// Restores the window state first so the dialog does not open minimised or maximised. The
        /// result is true only when the dialog closes with DialogResult.OK, which the designer
        /// assigns to SaveButton.
        /// </summary>
        public bool ShowUnProtectedItemsView()
        {
            this.WindowState = FormWindowState.Normal;
            return this.ShowDialog(this.parentForm) == DialogResult.OK;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the binding source and the image collection, so they
            // are released together with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnProtectedItemsView));
            this.SaveButton = new DevExpress.XtraEditors.SimpleButton();
            this.ContentsLayout = new DevExpress.XtraLayout.LayoutControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.ContentsTree = new DevExpress.XtraTreeList.TreeList();
            this.titleColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colObject = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.uIContentItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.titleEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.typeImageList = new DevExpress.Utils.ImageCollection(this.components);
            this.SelectedItemsLabel = new DevExpress.XtraEditors.LabelControl();
            this.ContentsLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForSelectedItems = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForContentsTree = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForOK = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.ContentsLayout)).BeginInit();
            this.ContentsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContentsTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIContentItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContentsLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSelectedItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForContentsTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // SaveButton
            // 
            this.SaveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.SaveButton.Location = new System.Drawing.Point(417, 317);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(76, 22);
            this.SaveButton.StyleController = this.ContentsLayout;
            this.SaveButton.TabIndex = 11;
            this.SaveButton.Text = "ok";
            // 
            // ContentsLayout
            // 
            this.ContentsLayout.Controls.Add(this.pictureEdit1);
            this.ContentsLayout.Controls.Add(this.CancelButton);
            this.ContentsLayout.Controls.Add(this.SaveButton);
            this.ContentsLayout.Controls.Add(this.ContentsTree);
            this.ContentsLayout.Controls.Add(this.SelectedItemsLabel);
            this.ContentsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentsLayout.Location = new System.Drawing.Point(0, 0);
            this.ContentsLayout.Name = "ContentsLayout";
            this.ContentsLayout.Root = this.ContentsLayoutControlGroup;
            this.ContentsLayout.Size = new System.Drawing.Size(586, 345);
            this.ContentsLayout.TabIndex = 0;
            this.ContentsLayout.Text = "layoutControl1";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::Lanvivio.Client.WSBClientV2.Properties.Resources.information;
            this.pictureEdit1.Location = new System.Drawing.Point(7, 7);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            this.pictureEdit1.Size = new System.Drawing.Size(33, 24);
            this.pictureEdit1.StyleController = this.ContentsLayout;
            this.pictureEdit1.TabIndex = 12;
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(504, 317);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(76, 22);
            this.CancelButton.StyleController = this.ContentsLayout;
            this.CancelButton.TabIndex = 10;
            this.CancelButton.Text = "cancel";
            // 
            // ContentsTree
            // 
            this.ContentsTree.Appearance.Empty.BackColor = System.Drawing.Color.Transparent;
            this.ContentsTree.Appearance.Empty.Options.UseBackColor = true;
            this.ContentsTree.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.Highlight;
            this.ContentsTree.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            this.ContentsTree.Appearance.FocusedCell.Options.UseBackColor = true;
            this.ContentsTree.Appearance.FocusedCell.Options.UseForeColor = true;
            this.ContentsTree.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ContentsTree.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.ContentsTree.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.ContentsTree.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.ContentsTree.Appearance.Row.BackColor = System.Drawing.Color.Transparent;
            this.ContentsTree.Appearance.Row.Options.UseBackColor = true;
            this.ContentsTree.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.ContentsTree.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.ContentsTree.Appearance.SelectedRow.Options.UseBackColor = true;
            this.ContentsTree.Appearance.SelectedRow.Options.UseForeColor = true;
            this.ContentsTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.titleColumn,
            this.colObject,
            this.colStatus});
            this.ContentsTree.DataSource = this.uIContentItemBindingSource;
            this.ContentsTree.Location = new System.Drawing.Point(7, 42);
            this.ContentsTree.Name = "ContentsTree";
            this.ContentsTree.OptionsBehavior.Editable = false;
            this.ContentsTree.OptionsBehavior.KeepSelectedOnClick = false;
            this.ContentsTree.OptionsMenu.EnableColumnMenu = false;
            this.ContentsTree.OptionsMenu.EnableFooterMenu = false;
            this.ContentsTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.ContentsTree.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.ContentsTree.OptionsView.ShowFocusedFrame = false;
            this.ContentsTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.titleEditor});
            this.ContentsTree.Size = new System.Drawing.Size(573, 264);
            this.ContentsTree.StateImageList = this.typeImageList;
            this.ContentsTree.TabIndex = 10;
            this.ContentsTree.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.ContentsTree_CustomDrawNodeIndicator);
            this.ContentsTree.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.ContentsTree_BeforeDragNode);
            this.ContentsTree.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.ContentsTree_GetStateImage);
            // 
            // titleColumn
            // 
            this.titleColumn.FieldName = "Title";
            this.titleColumn.Name = "titleColumn";
            this.titleColumn.OptionsColumn.AllowSort = false;
            this.titleColumn.Visible = true;
            this.titleColumn.VisibleIndex = 0;
            // 
            // colObject
            // 
            this.colObject.Name = "colObject";
            // 
            // colStatus
            // 
            this.colStatus.FieldName = "StatusAction";
            this.colStatus.Format.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colStatus.Name = "colStatus";
            // 
            // uIContentItemBindingSource
            // 
            this.uIContentItemBindingSource.DataSource = typeof(Lanvivio.Client.WSBClientV2.Common.UIContentItem);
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
            // SelectedItemsLabel
            // 
            this.SelectedItemsLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.SelectedItemsLabel.Location = new System.Drawing.Point(51, 7);
            this.SelectedItemsLabel.Name = "SelectedItemsLabel";
            this.SelectedItemsLabel.Size = new System.Drawing.Size(529, 24);
            this.SelectedItemsLabel.StyleController = this.ContentsLayout;
            this.SelectedItemsLabel.TabIndex = 7;
            this.SelectedItemsLabel.Text = "The following documents cannot be protected. These file types are not supported by" +
    " Lanvivio protection tools..";
            // 
            // ContentsLayoutControlGroup
            // 
            this.ContentsLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.ContentsLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForSelectedItems,
            this.ItemForContentsTree,
            this.ItemForCancel,
            this.emptySpaceItem1,
            this.ItemForOK,
            this.layoutControlItem3});
            this.ContentsLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.ContentsLayoutControlGroup.Name = "ContentsLayoutControlGroup";
            this.ContentsLayoutControlGroup.Size = new System.Drawing.Size(586, 345);
            this.ContentsLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ContentsLayoutControlGroup.Text = "ContentsLayoutControlGroup";
            this.ContentsLayoutControlGroup.TextVisible = false;
            // 
            // ItemForSelectedItems
            // 
            this.ItemForSelectedItems.Control = this.SelectedItemsLabel;
            this.ItemForSelectedItems.CustomizationFormText = "layoutControlItem1";
            this.ItemForSelectedItems.Location = new System.Drawing.Point(44, 0);
            this.ItemForSelectedItems.MinSize = new System.Drawing.Size(21, 24);
            this.ItemForSelectedItems.Name = "ItemForSelectedItems";
            this.ItemForSelectedItems.Size = new System.Drawing.Size(540, 35);
            this.ItemForSelectedItems.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Minimum;
            this.ItemForSelectedItems.Text = "ItemForSelectedItems";
            this.ItemForSelectedItems.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSelectedItems.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSelectedItems.TextToControlDistance = 0;
            this.ItemForSelectedItems.TextVisible = false;
            // 
            // ItemForContentsTree
            // 
            this.ItemForContentsTree.Control = this.ContentsTree;
            this.ItemForContentsTree.CustomizationFormText = "layoutControlItem6";
            this.ItemForContentsTree.Location = new System.Drawing.Point(0, 35);
            this.ItemForContentsTree.Name = "ItemForContentsTree";
            this.ItemForContentsTree.Size = new System.Drawing.Size(584, 275);
            this.ItemForContentsTree.Text = "ItemForContentsTree";
            this.ItemForContentsTree.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForContentsTree.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForContentsTree.TextToControlDistance = 0;
            this.ItemForContentsTree.TextVisible = false;
            // 
            // ItemForCancel
            // 
            this.ItemForCancel.Control = this.CancelButton;
            this.ItemForCancel.CustomizationFormText = "layoutControlItem2";
            this.ItemForCancel.Location = new System.Drawing.Point(497, 310);
            this.ItemForCancel.Name = "ItemForCancel";
            this.ItemForCancel.Size = new System.Drawing.Size(87, 33);
            this.ItemForCancel.Text = "ItemForCancel";
            this.ItemForCancel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForCancel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCancel.TextToControlDistance = 0;
            this.ItemForCancel.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 310);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(410, 33);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForOK
            // 
            this.ItemForOK.Control = this.SaveButton;
            this.ItemForOK.CustomizationFormText = "layoutControlItem1";
            this.ItemForOK.Location = new System.Drawing.Point(410, 310);
            this.ItemForOK.MaxSize = new System.Drawing.Size(87, 33);
            this.ItemForOK.MinSize = new System.Drawing.Size(87, 33);
            this.ItemForOK.Name = "ItemForOK";
            this.ItemForOK.Size = new System.Drawing.Size(87, 33);
            this.ItemForOK.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Minimum;
            this.ItemForOK.Text = "ItemForOK";
            this.ItemForOK.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForOK.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForOK.TextToControlDistance = 0;
            this.ItemForOK.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.pictureEdit1;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(31, 31);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(44, 35);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Minimum;
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // UnProtectedItemsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 345);
            this.Controls.Add(this.ContentsLayout);
            this.Icon = global::Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.Name = "UnProtectedItemsView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "documents not protected";
            ((System.ComponentModel.ISupportInitialize)(this.ContentsLayout)).EndInit();
            this.ContentsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContentsTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIContentItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContentsLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSelectedItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForContentsTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
