namespace Lanvivio.Client.FileSplit.UI.Controls {
    partial class EditDistributionItemFieldsControl {
		private System.ComponentModel.IContainer components;

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.editFieldValuesGrid = new DevExpress.XtraGrid.GridControl();
			this.templateFieldValueUIObjectBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.editFieldValuesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.valueTextEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			((System.ComponentModel.ISupportInitialize)(this.editFieldValuesGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.templateFieldValueUIObjectBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editFieldValuesGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.valueTextEditor)).BeginInit();
			this.SuspendLayout();
			// 
			// editFieldValuesGrid
			// 
			this.editFieldValuesGrid.DataSource = this.templateFieldValueUIObjectBindingSource;
			this.editFieldValuesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.editFieldValuesGrid.EmbeddedNavigator.Name = "";
			this.editFieldValuesGrid.Location = new System.Drawing.Point(0, 0);
			this.editFieldValuesGrid.MainView = this.editFieldValuesGridView;
			this.editFieldValuesGrid.Name = "editFieldValuesGrid";
			this.editFieldValuesGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.valueTextEditor});
			this.editFieldValuesGrid.Size = new System.Drawing.Size(383, 212);
			this.editFieldValuesGrid.TabIndex = 0;
			this.editFieldValuesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.editFieldValuesGridView});
			// 
			// templateFieldValueUIObjectBindingSource
			// 
			this.templateFieldValueUIObjectBindingSource.DataSource = typeof(Lanvivio.Client.FileSplit.UI.Common.DataClasses.TemplateFieldValueUIObject);
			// 
			// editFieldValuesGridView
			// 
			this.editFieldValuesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colValue});
			this.editFieldValuesGridView.GridControl = this.editFieldValuesGrid;
			this.editFieldValuesGridView.Name = "editFieldValuesGridView";
			this.editFieldValuesGridView.OptionsCustomization.AllowGroup = false;
			this.editFieldValuesGridView.OptionsCustomization.AllowRowSizing = true;
			this.editFieldValuesGridView.OptionsDetail.SmartDetailExpand = false;
			this.editFieldValuesGridView.OptionsFilter.AllowFilterEditor = false;
			this.editFieldValuesGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.editFieldValuesGridView.OptionsView.ShowGroupPanel = false;
			this.editFieldValuesGridView.OptionsView.ShowIndicator = false;
			this.editFieldValuesGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.editFieldValuesGridView_DragObjectOver);
			// 
			// colName
			// 
			this.colName.Caption = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDIFC_Name;
			this.colName.FieldName = "Name";
			this.colName.Name = "colName";
			this.colName.OptionsColumn.AllowEdit = false;
			this.colName.Visible = true;
			this.colName.VisibleIndex = 0;
			// 
			// colValue
			// 
			this.colValue.Caption = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.EDIFC_Value;
			this.colValue.ColumnEdit = this.valueTextEditor;
			this.colValue.FieldName = "FieldValue";
			this.colValue.Name = "colValue";
			this.colValue.Visible = true;
			this.colValue.VisibleIndex = 1;
			// 
			// valueTextEditor
			// 
			this.valueTextEditor.AutoHeight = false;
			this.valueTextEditor.Name = "valueTextEditor";
			// 
			// EditDistributionItemFieldsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.editFieldValuesGrid);
			this.Name = "EditDistributionItemFieldsControl";
			this.Size = new System.Drawing.Size(383, 212);
			((System.ComponentModel.ISupportInitialize)(this.editFieldValuesGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.templateFieldValueUIObjectBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editFieldValuesGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueTextEditor)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraGrid.GridControl editFieldValuesGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView editFieldValuesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit valueTextEditor;
        private System.Windows.Forms.BindingSource templateFieldValueUIObjectBindingSource;
    }
}
