namespace Lanvivio.Client.FileSplit.UI.Views
{
    partial class MatchFieldsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.fieldsControlLayout = new DevExpress.XtraLayout.LayoutControl();
            this.uniqueIdentifierComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.fieldsGridControl = new DevExpress.XtraGrid.GridControl();
            this.templateFieldBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.fieldsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHeaderColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.headerColumnComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.formatComboBoxEdit = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.RequiredCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.titleLabel = new DevExpress.XtraEditors.LabelControl();
            this.fieldsLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.titleLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.gridLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.HeaderUIObjectBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.fieldsControlLayout)).BeginInit();
            this.fieldsControlLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uniqueIdentifierComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateFieldBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerColumnComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.formatComboBoxEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldsLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderUIObjectBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // fieldsControlLayout
            // 
            this.fieldsControlLayout.Controls.Add(this.uniqueIdentifierComboBox);
            this.fieldsControlLayout.Controls.Add(this.fieldsGridControl);
            this.fieldsControlLayout.Controls.Add(this.titleLabel);
            this.fieldsControlLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fieldsControlLayout.Location = new System.Drawing.Point(0, 0);
            this.fieldsControlLayout.Name = "fieldsControlLayout";
            this.fieldsControlLayout.Root = this.fieldsLayoutGroup;
            this.fieldsControlLayout.Size = new System.Drawing.Size(300, 400);
            this.fieldsControlLayout.TabIndex = 0;
            this.fieldsControlLayout.Text = "layoutControl1";
            // 
            // uniqueIdentifierComboBox
            // 
            this.uniqueIdentifierComboBox.Location = new System.Drawing.Point(90, 31);
            this.uniqueIdentifierComboBox.Name = "uniqueIdentifierComboBox";
            this.uniqueIdentifierComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.uniqueIdentifierComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.uniqueIdentifierComboBox.Size = new System.Drawing.Size(204, 20);
            this.uniqueIdentifierComboBox.StyleController = this.fieldsControlLayout;
            this.uniqueIdentifierComboBox.TabIndex = 6;
            this.uniqueIdentifierComboBox.SelectedIndexChanged += new System.EventHandler(this.uniqueIdentifierComboBox_SelectedIndexChanged);
            // 
            // fieldsGridControl
            // 
            this.fieldsGridControl.DataSource = this.templateFieldBindingSource;
            this.fieldsGridControl.EmbeddedNavigator.Name = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_Yes;
            this.fieldsGridControl.Location = new System.Drawing.Point(7, 62);
            this.fieldsGridControl.MainView = this.fieldsGridView;
            this.fieldsGridControl.Name = "fieldsGridControl";
            this.fieldsGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.headerColumnComboBox,
            this.formatComboBoxEdit,
            this.RequiredCheckEdit});
            this.fieldsGridControl.Size = new System.Drawing.Size(287, 332);
            this.fieldsGridControl.TabIndex = 5;
            this.fieldsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.fieldsGridView});
            // 
            // templateFieldBindingSource
            // 
            this.templateFieldBindingSource.DataSource = typeof(Lanvivio.Client.FileSplit.UI.Common.DataClasses.TemplateFieldUIObject);
            // 
            // fieldsGridView
            // 
            this.fieldsGridView.ActiveFilterEnabled = false;
            this.fieldsGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.fieldsGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.fieldsGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.fieldsGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.fieldsGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.fieldsGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.fieldsGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.fieldsGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.fieldsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colHeaderColumn});
            this.fieldsGridView.GridControl = this.fieldsGridControl;
            this.fieldsGridView.Name = "fieldsGridView";
            this.fieldsGridView.OptionsCustomization.AllowGroup = false;
            this.fieldsGridView.OptionsCustomization.AllowRowSizing = true;
            this.fieldsGridView.OptionsDetail.SmartDetailExpand = false;
            this.fieldsGridView.OptionsFilter.AllowFilterEditor = false;
            this.fieldsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.fieldsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.fieldsGridView.OptionsSelection.MultiSelect = true;
            this.fieldsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.fieldsGridView.OptionsView.ShowGroupPanel = false;
            this.fieldsGridView.OptionsView.ShowIndicator = false;
            this.fieldsGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.fieldsGridView_CustomColumnDisplayText);
            this.fieldsGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.fieldsGridView_DragObjectOver);
            this.fieldsGridView.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.fieldsGridView_DragObjectDrop);
            // 
            // colName
            // 
            this.colName.Caption = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.MFV_FieldName;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // colHeaderColumn
            // 
            this.colHeaderColumn.Caption = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.MFV_HeaderColumn;
            this.colHeaderColumn.ColumnEdit = this.headerColumnComboBox;
            this.colHeaderColumn.FieldName = "HeaderColumn";
            this.colHeaderColumn.Name = "colHeaderColumn";
            this.colHeaderColumn.Visible = true;
            this.colHeaderColumn.VisibleIndex = 1;
            // 
            // headerColumnComboBox
            // 
            this.headerColumnComboBox.AutoHeight = false;
            this.headerColumnComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.headerColumnComboBox.Name = "headerColumnComboBox";
            this.headerColumnComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.headerColumnComboBox.EditValueChanged += new System.EventHandler(this.headerColumnComboBox_EditValueChanged);
            // 
            // formatComboBoxEdit
            // 
            this.formatComboBoxEdit.AutoHeight = false;
            this.formatComboBoxEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.formatComboBoxEdit.Name = "formatComboBoxEdit";
            // 
            // RequiredCheckEdit
            // 
            this.RequiredCheckEdit.AutoHeight = false;
            this.RequiredCheckEdit.Name = "RequiredCheckEdit";
            this.RequiredCheckEdit.CheckedChanged += new System.EventHandler(this.RequiredCheckEdit_CheckedChanged);
            // 
            // titleLabel
            // 
            this.titleLabel.Location = new System.Drawing.Point(92, 7);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(117, 13);
            this.titleLabel.StyleController = this.fieldsControlLayout;
            this.titleLabel.TabIndex = 4;
            this.titleLabel.Text = "Match Template Fields";
            // 
            // fieldsLayoutGroup
            // 
            this.fieldsLayoutGroup.CustomizationFormText = "layoutControlGroup1";
            this.fieldsLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.titleLayout,
            this.gridLayout,
            this.layoutControlItem1});
            this.fieldsLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.fieldsLayoutGroup.Name = "fieldsLayoutGroup";
            this.fieldsLayoutGroup.Size = new System.Drawing.Size(300, 400);
            this.fieldsLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.fieldsLayoutGroup.Text = "fieldsLayoutGroup";
            this.fieldsLayoutGroup.TextVisible = false;
            // 
            // titleLayout
            // 
            this.titleLayout.Control = this.titleLabel;
            this.titleLayout.ControlAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.titleLayout.CustomizationFormText = "layoutControlItem1";
            this.titleLayout.Location = new System.Drawing.Point(0, 0);
            this.titleLayout.Name = "titleLayout";
            this.titleLayout.Size = new System.Drawing.Size(298, 24);
            this.titleLayout.Text = "titleLayout";
            this.titleLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.titleLayout.TextSize = new System.Drawing.Size(0, 0);
            this.titleLayout.TextToControlDistance = 0;
            this.titleLayout.TextVisible = false;
            // 
            // gridLayout
            // 
            this.gridLayout.Control = this.fieldsGridControl;
            this.gridLayout.CustomizationFormText = "ABC_TEMPLATE.DOC";
            this.gridLayout.Location = new System.Drawing.Point(0, 55);
            this.gridLayout.Name = "gridLayout";
            this.gridLayout.Size = new System.Drawing.Size(298, 343);
            this.gridLayout.Text = "ABC_TEMPLATE.DOC";
            this.gridLayout.TextLocation = DevExpress.Utils.Locations.Right;
            this.gridLayout.TextSize = new System.Drawing.Size(0, 0);
            this.gridLayout.TextToControlDistance = 0;
            this.gridLayout.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.uniqueIdentifierComboBox;
            this.layoutControlItem1.CustomizationFormText = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.MFV_UniqueIdentifier;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(298, 31);
            this.layoutControlItem1.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.MFV_UniqueIdentifier;
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(78, 20);
            // 
            // HeaderUIObjectBindingSource
            // 
            this.HeaderUIObjectBindingSource.DataSource = typeof(Lanvivio.Client.FileSplit.UI.Common.DataClasses.HeaderUIObject);
            // 
            // MatchFieldsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fieldsControlLayout);
            this.Name = "MatchFieldsControl";
            this.Size = new System.Drawing.Size(300, 400);
            this.Load += new System.EventHandler(this.MatchFieldsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fieldsControlLayout)).EndInit();
            this.fieldsControlLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uniqueIdentifierComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.templateFieldBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerColumnComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.formatComboBoxEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fieldsLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderUIObjectBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl fieldsControlLayout;
        private DevExpress.XtraLayout.LayoutControlGroup fieldsLayoutGroup;
        private DevExpress.XtraGrid.GridControl fieldsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView fieldsGridView;
        private DevExpress.XtraEditors.LabelControl titleLabel;
        private DevExpress.XtraLayout.LayoutControlItem titleLayout;
        private DevExpress.XtraLayout.LayoutControlItem gridLayout;
        private System.Windows.Forms.BindingSource templateFieldBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colHeaderColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox headerColumnComboBox;
        private DevExpress.XtraEditors.ComboBoxEdit uniqueIdentifierComboBox;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private System.Windows.Forms.BindingSource HeaderUIObjectBindingSource;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox formatComboBoxEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit RequiredCheckEdit;
    }
}
