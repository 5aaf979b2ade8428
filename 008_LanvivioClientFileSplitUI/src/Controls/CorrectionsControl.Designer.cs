namespace Lanvivio.Client.FileSplit.UI.Controls
{
    partial class CorrectionsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.distribItemsGridControl = new DevExpress.XtraGrid.GridControl();
            this.distributionItemUIObjectBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.distribItemsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colMappingColName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWorkspaceName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUpload = new DevExpress.XtraGrid.Columns.GridColumn();
            this.correctionsContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CorrectionsLayout = new DevExpress.XtraLayout.LayoutControl();
            this.ReplaceDocumentsPanel = new DevExpress.XtraEditors.PanelControl();
            this.RenameMessageFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.LabelDocuments = new DevExpress.XtraEditors.LabelControl();
            this.labelBold = new DevExpress.XtraEditors.LabelControl();
            this.LabelHint = new DevExpress.XtraEditors.LabelControl();
            this.ReplaceRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.DeleteButton = new DevExpress.XtraEditors.SimpleButton();
            this.EditButton = new DevExpress.XtraEditors.SimpleButton();
            this.CorrectionsLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForPostingItems = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForEditButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForDeleteButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.BottomLeftEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ReplaceLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.TopLeftEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.distribItemsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionItemUIObjectBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribItemsGridView)).BeginInit();
            this.correctionsContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CorrectionsLayout)).BeginInit();
            this.CorrectionsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ReplaceDocumentsPanel)).BeginInit();
            this.ReplaceDocumentsPanel.SuspendLayout();
            this.RenameMessageFlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ReplaceRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CorrectionsLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPostingItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEditButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDeleteButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomLeftEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReplaceLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopLeftEmptySpaceItem)).BeginInit();
            this.SuspendLayout();
            // 
            // distribItemsGridControl
            // 
            this.distribItemsGridControl.DataSource = this.distributionItemUIObjectBindingSource;
            this.distribItemsGridControl.EmbeddedNavigator.Name = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_Yes;
            this.distribItemsGridControl.Location = new System.Drawing.Point(2, 64);
            this.distribItemsGridControl.MainView = this.distribItemsGridView;
            this.distribItemsGridControl.Name = "distribItemsGridControl";
            this.distribItemsGridControl.Size = new System.Drawing.Size(597, 302);
            this.distribItemsGridControl.TabIndex = 0;
            this.distribItemsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.distribItemsGridView});
            // 
            // distributionItemUIObjectBindingSource
            // 
            this.distributionItemUIObjectBindingSource.DataSource = typeof(Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionItemUIObject);
            // 
            // distribItemsGridView
            // 
            this.distribItemsGridView.ActiveFilterEnabled = false;
            this.distribItemsGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.distribItemsGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.distribItemsGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.distribItemsGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.distribItemsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMappingColName,
            this.colGroup,
            this.colWorkspaceName,
            this.colUpload});
            this.distribItemsGridView.GridControl = this.distribItemsGridControl;
            this.distribItemsGridView.Name = "distribItemsGridView";
            this.distribItemsGridView.OptionsCustomization.AllowGroup = false;
            this.distribItemsGridView.OptionsCustomization.AllowRowSizing = true;
            this.distribItemsGridView.OptionsDetail.SmartDetailExpand = false;
            this.distribItemsGridView.OptionsFilter.AllowFilterEditor = false;
            this.distribItemsGridView.OptionsMenu.EnableColumnMenu = false;
            this.distribItemsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.distribItemsGridView.OptionsSelection.MultiSelect = true;
            this.distribItemsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.distribItemsGridView.OptionsView.ShowGroupPanel = false;
            this.distribItemsGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.distribItemsGridView_DragObjectOver);
            this.distribItemsGridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.distribItemsGridView_CustomDrawRowIndicator);
            this.distribItemsGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.distribItemsGridView_RowStyle);
            this.distribItemsGridView.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.distribItemsGridView_ShowGridMenu);
            this.distribItemsGridView.DoubleClick += new System.EventHandler(this.distribItemsGridView_DoubleClick);
            // 
            // colMappingColName
            // 
            this.colMappingColName.Caption = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.CRC_UniqueIdentifier;
            this.colMappingColName.FieldName = "MappingColumnName";
            this.colMappingColName.Name = "colMappingColName";
            this.colMappingColName.OptionsColumn.AllowEdit = false;
            this.colMappingColName.Visible = true;
            this.colMappingColName.VisibleIndex = 0;
            this.colMappingColName.Width = 104;
            // 
            // colGroup
            // 
            this.colGroup.Caption = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.CRC_Group;
            this.colGroup.FieldName = "Group";
            this.colGroup.Name = "colGroup";
            this.colGroup.OptionsColumn.AllowEdit = false;
            this.colGroup.Visible = true;
            this.colGroup.VisibleIndex = 1;
            this.colGroup.Width = 87;
            // 
            // colWorkspaceName
            // 
            this.colWorkspaceName.Caption = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.CRC_Workspace;
            this.colWorkspaceName.FieldName = "WorkspaceName";
            this.colWorkspaceName.Name = "colWorkspaceName";
            this.colWorkspaceName.OptionsColumn.AllowEdit = false;
            this.colWorkspaceName.Visible = true;
            this.colWorkspaceName.VisibleIndex = 2;
            this.colWorkspaceName.Width = 88;
            // 
            // colUpload
            // 
            this.colUpload.Caption = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_Upload;
            this.colUpload.FieldName = "Upload";
            this.colUpload.Name = "colUpload";
            this.colUpload.OptionsColumn.AllowEdit = false;
            this.colUpload.OptionsColumn.ReadOnly = true;
            this.colUpload.Visible = true;
            this.colUpload.VisibleIndex = 3;
            // 
            // correctionsContextMenu
            // 
            this.correctionsContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.correctionsContextMenu.Name = "correctionsContextMenu";
            this.correctionsContextMenu.Size = new System.Drawing.Size(106, 48);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.editToolStripMenuItem.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.CRC_Edit;
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.deleteToolStripMenuItem.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.CRC_Delete;
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // CorrectionsLayout
            // 
            this.CorrectionsLayout.Controls.Add(this.ReplaceDocumentsPanel);
            this.CorrectionsLayout.Controls.Add(this.DeleteButton);
            this.CorrectionsLayout.Controls.Add(this.EditButton);
            this.CorrectionsLayout.Controls.Add(this.distribItemsGridControl);
            this.CorrectionsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CorrectionsLayout.Location = new System.Drawing.Point(0, 0);
            this.CorrectionsLayout.Name = "CorrectionsLayout";
            this.CorrectionsLayout.Root = this.CorrectionsLayoutControlGroup;
            this.CorrectionsLayout.Size = new System.Drawing.Size(600, 400);
            this.CorrectionsLayout.TabIndex = 1;
            this.CorrectionsLayout.Text = "layoutControl1";
            // 
            // ReplaceDocumentsPanel
            // 
            this.ReplaceDocumentsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ReplaceDocumentsPanel.Controls.Add(this.RenameMessageFlowLayoutPanel);
            this.ReplaceDocumentsPanel.Controls.Add(this.ReplaceRadioGroup);
            this.ReplaceDocumentsPanel.Location = new System.Drawing.Point(109, 2);
            this.ReplaceDocumentsPanel.Name = "ReplaceDocumentsPanel";
            this.ReplaceDocumentsPanel.Size = new System.Drawing.Size(490, 61);
            this.ReplaceDocumentsPanel.TabIndex = 10;
            // 
            // RenameMessageFlowLayoutPanel
            // 
            this.RenameMessageFlowLayoutPanel.Controls.Add(this.LabelDocuments);
            this.RenameMessageFlowLayoutPanel.Controls.Add(this.labelBold);
            this.RenameMessageFlowLayoutPanel.Controls.Add(this.LabelHint);
            this.RenameMessageFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.RenameMessageFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.RenameMessageFlowLayoutPanel.Name = "RenameMessageFlowLayoutPanel";
            this.RenameMessageFlowLayoutPanel.Size = new System.Drawing.Size(490, 21);
            this.RenameMessageFlowLayoutPanel.TabIndex = 10;
            // 
            // LabelDocuments
            // 
            this.LabelDocuments.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelDocuments.Appearance.ForeColor = System.Drawing.Color.Red;
            this.LabelDocuments.Appearance.Options.UseFont = true;
            this.LabelDocuments.Appearance.Options.UseForeColor = true;
            this.LabelDocuments.Location = new System.Drawing.Point(3, 3);
            this.LabelDocuments.Name = "LabelDocuments";
            this.LabelDocuments.Size = new System.Drawing.Size(98, 16);
            this.LabelDocuments.TabIndex = 7;
            this.LabelDocuments.Text = "the documents in";
            // 
            // labelBold
            // 
            this.labelBold.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBold.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelBold.Appearance.Options.UseFont = true;
            this.labelBold.Appearance.Options.UseForeColor = true;
            this.labelBold.Location = new System.Drawing.Point(107, 3);
            this.labelBold.Name = "labelBold";
            this.labelBold.Size = new System.Drawing.Size(27, 16);
            this.labelBold.TabIndex = 8;
            this.labelBold.Text = "Bold";
            // 
            // LabelHint
            // 
            this.LabelHint.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelHint.Appearance.ForeColor = System.Drawing.Color.Red;
            this.LabelHint.Appearance.Options.UseFont = true;
            this.LabelHint.Appearance.Options.UseForeColor = true;
            this.LabelHint.Location = new System.Drawing.Point(140, 3);
            this.LabelHint.Name = "LabelHint";
            this.LabelHint.Size = new System.Drawing.Size(332, 16);
            this.LabelHint.TabIndex = 9;
            this.LabelHint.Text = "Exist already on the Exchange. What would you like to do?";
            // 
            // ReplaceRadioGroup
            // 
            this.ReplaceRadioGroup.AutoSizeInLayoutControl = true;
            this.ReplaceRadioGroup.Location = new System.Drawing.Point(44, 20);
            this.ReplaceRadioGroup.Name = "ReplaceRadioGroup";
            this.ReplaceRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ReplaceRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.ReplaceRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ReplaceRadioGroup.Size = new System.Drawing.Size(441, 39);
            this.ReplaceRadioGroup.TabIndex = 6;
            this.ReplaceRadioGroup.SelectedIndexChanged += new System.EventHandler(this.ReplaceRadioGroup_SelectedIndexChanged);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(532, 372);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(62, 22);
            this.DeleteButton.StyleController = this.CorrectionsLayout;
            this.DeleteButton.TabIndex = 5;
            this.DeleteButton.Text = "Delete";
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // EditButton
            // 
            this.EditButton.Location = new System.Drawing.Point(460, 372);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(61, 22);
            this.EditButton.StyleController = this.CorrectionsLayout;
            this.EditButton.TabIndex = 4;
            this.EditButton.Text = "Edit";
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // CorrectionsLayoutControlGroup
            // 
            this.CorrectionsLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.CorrectionsLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForPostingItems,
            this.ItemForEditButton,
            this.ItemForDeleteButton,
            this.BottomLeftEmptySpaceItem,
            this.ReplaceLayoutItem,
            this.TopLeftEmptySpaceItem});
            this.CorrectionsLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.CorrectionsLayoutControlGroup.Name = "CorrectionsLayoutControlGroup";
            this.CorrectionsLayoutControlGroup.Size = new System.Drawing.Size(600, 400);
            this.CorrectionsLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.CorrectionsLayoutControlGroup.Text = "CorrectionsLayoutControlGroup";
            this.CorrectionsLayoutControlGroup.TextVisible = false;
            // 
            // ItemForPostingItems
            // 
            this.ItemForPostingItems.Control = this.distribItemsGridControl;
            this.ItemForPostingItems.CustomizationFormText = "layoutControlItem1";
            this.ItemForPostingItems.Location = new System.Drawing.Point(0, 62);
            this.ItemForPostingItems.Name = "ItemForPostingItems";
            this.ItemForPostingItems.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemForPostingItems.Size = new System.Drawing.Size(598, 303);
            this.ItemForPostingItems.Text = "ItemForPostingItems";
            this.ItemForPostingItems.TextLocation = DevExpress.Utils.Locations.Right;
            this.ItemForPostingItems.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForPostingItems.TextToControlDistance = 0;
            this.ItemForPostingItems.TextVisible = false;
            // 
            // ItemForEditButton
            // 
            this.ItemForEditButton.Control = this.EditButton;
            this.ItemForEditButton.CustomizationFormText = "layoutControlItem2";
            this.ItemForEditButton.Location = new System.Drawing.Point(453, 365);
            this.ItemForEditButton.MaxSize = new System.Drawing.Size(72, 33);
            this.ItemForEditButton.MinSize = new System.Drawing.Size(72, 33);
            this.ItemForEditButton.Name = "ItemForEditButton";
            this.ItemForEditButton.Size = new System.Drawing.Size(72, 33);
            this.ItemForEditButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForEditButton.Text = "ItemForEditButton";
            this.ItemForEditButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForEditButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForEditButton.TextToControlDistance = 0;
            this.ItemForEditButton.TextVisible = false;
            // 
            // ItemForDeleteButton
            // 
            this.ItemForDeleteButton.Control = this.DeleteButton;
            this.ItemForDeleteButton.CustomizationFormText = "layoutControlItem3";
            this.ItemForDeleteButton.Location = new System.Drawing.Point(525, 365);
            this.ItemForDeleteButton.MaxSize = new System.Drawing.Size(73, 33);
            this.ItemForDeleteButton.MinSize = new System.Drawing.Size(73, 33);
            this.ItemForDeleteButton.Name = "ItemForDeleteButton";
            this.ItemForDeleteButton.Size = new System.Drawing.Size(73, 33);
            this.ItemForDeleteButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForDeleteButton.Text = "ItemForDeleteButton";
            this.ItemForDeleteButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForDeleteButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForDeleteButton.TextToControlDistance = 0;
            this.ItemForDeleteButton.TextVisible = false;
            // 
            // BottomLeftEmptySpaceItem
            // 
            this.BottomLeftEmptySpaceItem.CustomizationFormText = "emptySpaceItem1";
            this.BottomLeftEmptySpaceItem.Location = new System.Drawing.Point(0, 365);
            this.BottomLeftEmptySpaceItem.Name = "BottomLeftEmptySpaceItem";
            this.BottomLeftEmptySpaceItem.Size = new System.Drawing.Size(453, 33);
            this.BottomLeftEmptySpaceItem.Text = "BottomLeftEmptySpaceItem";
            this.BottomLeftEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ReplaceLayoutItem
            // 
            this.ReplaceLayoutItem.Control = this.ReplaceDocumentsPanel;
            this.ReplaceLayoutItem.CustomizationFormText = "layoutControlItem1";
            this.ReplaceLayoutItem.Location = new System.Drawing.Point(107, 0);
            this.ReplaceLayoutItem.Name = "ReplaceLayoutItem";
            this.ReplaceLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ReplaceLayoutItem.Size = new System.Drawing.Size(491, 62);
            this.ReplaceLayoutItem.Text = "ReplaceLayoutItem";
            this.ReplaceLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.ReplaceLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.ReplaceLayoutItem.TextToControlDistance = 0;
            this.ReplaceLayoutItem.TextVisible = false;
            // 
            // TopLeftEmptySpaceItem
            // 
            this.TopLeftEmptySpaceItem.CustomizationFormText = "emptySpaceItem1";
            this.TopLeftEmptySpaceItem.Location = new System.Drawing.Point(0, 0);
            this.TopLeftEmptySpaceItem.Name = "TopLeftEmptySpaceItem";
            this.TopLeftEmptySpaceItem.Size = new System.Drawing.Size(107, 62);
            this.TopLeftEmptySpaceItem.Text = "TopLeftEmptySpaceItem";
            this.TopLeftEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // CorrectionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CorrectionsLayout);
            this.Name = "CorrectionsControl";
            this.Size = new System.Drawing.Size(600, 400);
            this.Load += new System.EventHandler(this.CorrectionsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.distribItemsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionItemUIObjectBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribItemsGridView)).EndInit();
            this.correctionsContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CorrectionsLayout)).EndInit();
            this.CorrectionsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ReplaceDocumentsPanel)).EndInit();
            this.ReplaceDocumentsPanel.ResumeLayout(false);
            this.RenameMessageFlowLayoutPanel.ResumeLayout(false);
            this.RenameMessageFlowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ReplaceRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CorrectionsLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPostingItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEditButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDeleteButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomLeftEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReplaceLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopLeftEmptySpaceItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl distribItemsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView distribItemsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colMappingColName;
        private DevExpress.XtraGrid.Columns.GridColumn colGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colWorkspaceName;
        private System.Windows.Forms.BindingSource distributionItemUIObjectBindingSource;
        private System.Windows.Forms.ContextMenuStrip correctionsContextMenu;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private DevExpress.XtraLayout.LayoutControl CorrectionsLayout;
        private DevExpress.XtraLayout.LayoutControlGroup CorrectionsLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemForPostingItems;
        private DevExpress.XtraEditors.SimpleButton DeleteButton;
        private DevExpress.XtraEditors.SimpleButton EditButton;
        private DevExpress.XtraLayout.LayoutControlItem ItemForEditButton;
        private DevExpress.XtraLayout.LayoutControlItem ItemForDeleteButton;
        private DevExpress.XtraLayout.EmptySpaceItem BottomLeftEmptySpaceItem;
        private DevExpress.XtraGrid.Columns.GridColumn colUpload;
        private DevExpress.XtraEditors.LabelControl LabelDocuments;
        private DevExpress.XtraEditors.RadioGroup ReplaceRadioGroup;
        private DevExpress.XtraEditors.LabelControl LabelHint;
        private DevExpress.XtraEditors.LabelControl labelBold;
        private DevExpress.XtraEditors.PanelControl ReplaceDocumentsPanel;
        private DevExpress.XtraLayout.LayoutControlItem ReplaceLayoutItem;
        private DevExpress.XtraLayout.EmptySpaceItem TopLeftEmptySpaceItem;
        private System.Windows.Forms.FlowLayoutPanel RenameMessageFlowLayoutPanel;
    }
}
