namespace ParticipantManager.Views.BulkJob
{
    partial class MatchFieldsTab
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
            this.labelMatchFields = new DevExpress.XtraEditors.LabelControl();
            this.gridMappingFields = new DevExpress.XtraGrid.GridControl();
            this.iUIMappingFieldBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewMappingFields = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIsRequired = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colILField = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colImportField = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repcomboImportFields = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridMappingFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUIMappingFieldBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMappingFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repcomboImportFields)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMatchFields
            // 
            this.labelMatchFields.Location = new System.Drawing.Point(0, 3);
            this.labelMatchFields.Name = "labelMatchFields";
            this.labelMatchFields.Size = new System.Drawing.Size(61, 13);
            this.labelMatchFields.TabIndex = 0;
            this.labelMatchFields.Text = "Match fields:";
            // 
            // gridMappingFields
            // 
            this.gridMappingFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridMappingFields.DataSource = this.iUIMappingFieldBindingSource;
            // 
            // 
            // 
            this.gridMappingFields.EmbeddedNavigator.Name = "";
            this.gridMappingFields.Location = new System.Drawing.Point(0, 22);
            this.gridMappingFields.MainView = this.gridViewMappingFields;
            this.gridMappingFields.Name = "gridMappingFields";
            this.gridMappingFields.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repcomboImportFields});
            this.gridMappingFields.Size = new System.Drawing.Size(600, 328);
            this.gridMappingFields.TabIndex = 1;
            this.gridMappingFields.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMappingFields});
            // 
            // iUIMappingFieldBindingSource
            // 
            this.iUIMappingFieldBindingSource.DataSource = typeof(ParticipantManager.Presenters.BulkJob.IUIMappingField);
            // 
            // gridViewMappingFields
            // 
            this.gridViewMappingFields.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIsRequired,
            this.colILField,
            this.colImportField});
            this.gridViewMappingFields.GridControl = this.gridMappingFields;
            this.gridViewMappingFields.Name = "gridViewMappingFields";
            this.gridViewMappingFields.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewMappingFields.OptionsCustomization.AllowFilter = false;
            this.gridViewMappingFields.OptionsView.ShowDetailButtons = false;
            this.gridViewMappingFields.OptionsView.ShowGroupPanel = false;
            this.gridViewMappingFields.OptionsView.ShowIndicator = false;
            this.gridViewMappingFields.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewMappingFields_CellValueChanged);
            // 
            // colIsRequired
            // 
            this.colIsRequired.AppearanceCell.Options.UseTextOptions = true;
            this.colIsRequired.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colIsRequired.Caption = "Required";
            this.colIsRequired.FieldName = "ShowRequired";
            this.colIsRequired.Name = "colIsRequired";
            this.colIsRequired.OptionsColumn.AllowEdit = false;
            this.colIsRequired.OptionsColumn.AllowMove = false;
            this.colIsRequired.OptionsColumn.AllowSize = false;
            this.colIsRequired.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.colIsRequired.Visible = true;
            this.colIsRequired.VisibleIndex = 0;
            this.colIsRequired.Width = 57;
            // 
            // colILField
            // 
            this.colILField.Caption = "IL Field";
            this.colILField.FieldName = "ILDisplayField";
            this.colILField.Name = "colILField";
            this.colILField.OptionsColumn.AllowEdit = false;
            this.colILField.Visible = true;
            this.colILField.VisibleIndex = 1;
            this.colILField.Width = 250;
            // 
            // colImportField
            // 
            this.colImportField.Caption = "Import Field";
            this.colImportField.ColumnEdit = this.repcomboImportFields;
            this.colImportField.FieldName = "ImportField";
            this.colImportField.Name = "colImportField";
            this.colImportField.Visible = true;
            this.colImportField.VisibleIndex = 2;
            this.colImportField.Width = 251;
            // 
            // repcomboImportFields
            // 
            this.repcomboImportFields.AutoHeight = false;
            this.repcomboImportFields.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repcomboImportFields.Name = "repcomboImportFields";
            this.repcomboImportFields.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repcomboImportFields.EditValueChanged += new System.EventHandler(this.repcomboImportFields_EditValueChanged);
            // 
            // MatchFieldsTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridMappingFields);
            this.Controls.Add(this.labelMatchFields);
            this.Name = "MatchFieldsTab";
            this.Size = new System.Drawing.Size(600, 350);
            ((System.ComponentModel.ISupportInitialize)(this.gridMappingFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iUIMappingFieldBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMappingFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repcomboImportFields)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.LabelControl labelMatchFields;
        private DevExpress.XtraGrid.GridControl gridMappingFields;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMappingFields;

        private DevExpress.XtraGrid.Columns.GridColumn colIsRequired;
        private DevExpress.XtraGrid.Columns.GridColumn colILField;
        private DevExpress.XtraGrid.Columns.GridColumn colImportField;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repcomboImportFields;
        private System.Windows.Forms.BindingSource iUIMappingFieldBindingSource;
    }
}
