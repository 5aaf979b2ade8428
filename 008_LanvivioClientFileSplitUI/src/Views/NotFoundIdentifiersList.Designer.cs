namespace Lanvivio.Client.FileSplit.UI.Views
{
    partial class NotFoundIdentifiersList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.HyperLinkEdit exportToExcelButton;
        private DevExpress.XtraGrid.GridControl NotFoundListGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView editFieldValuesGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit valueTextEditor;
        private System.Windows.Forms.Label lblDescription;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotFoundIdentifiersList));
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.exportToExcelButton = new DevExpress.XtraEditors.HyperLinkEdit();
            this.NotFoundListGrid = new DevExpress.XtraGrid.GridControl();
            this.editFieldValuesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.valueTextEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.lblDescription = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportToExcelButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NotFoundListGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFieldValuesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueTextEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // barDockControl3
            // 
            this.barDockControl3.Margin = new System.Windows.Forms.Padding(4);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(4);
            // 
            // barDockControl2
            // 
            this.barDockControl2.Margin = new System.Windows.Forms.Padding(4);
            // 
            // barDockControl1
            // 
            this.barDockControl1.Margin = new System.Windows.Forms.Padding(4);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.exportToExcelButton, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.NotFoundListGrid, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDescription, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(643, 658);
            this.tableLayoutPanel1.TabIndex = 17;
            // 
            // exportToExcelButton
            // 
            this.exportToExcelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportToExcelButton.EditValue = "Export to Excel";
            this.exportToExcelButton.Location = new System.Drawing.Point(3, 620);
            this.exportToExcelButton.Name = "exportToExcelButton";
            this.exportToExcelButton.Properties.AllowFocused = false;
            this.exportToExcelButton.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.exportToExcelButton.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.exportToExcelButton.Properties.Appearance.Options.UseBackColor = true;
            this.exportToExcelButton.Properties.Appearance.Options.UseForeColor = true;
            this.exportToExcelButton.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.exportToExcelButton.Properties.Image = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.ExcelDoc;
            this.exportToExcelButton.Size = new System.Drawing.Size(637, 24);
            this.exportToExcelButton.TabIndex = 13;
            // 
            // NotFoundListGrid
            // 
            this.NotFoundListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NotFoundListGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.NotFoundListGrid.Location = new System.Drawing.Point(4, 109);
            this.NotFoundListGrid.MainView = this.editFieldValuesGridView;
            this.NotFoundListGrid.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.NotFoundListGrid.Name = "NotFoundListGrid";
            this.NotFoundListGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.valueTextEditor});
            this.NotFoundListGrid.Size = new System.Drawing.Size(635, 503);
            this.NotFoundListGrid.TabIndex = 8;
            this.NotFoundListGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.editFieldValuesGridView});
            // 
            // editFieldValuesGridView
            // 
            this.editFieldValuesGridView.GridControl = this.NotFoundListGrid;
            this.editFieldValuesGridView.Name = "editFieldValuesGridView";
            // 
            // valueTextEditor
            // 
            this.valueTextEditor.AutoHeight = false;
            this.valueTextEditor.Name = "valueTextEditor";
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(3, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(637, 104);
            this.lblDescription.TabIndex = 9;
            this.lblDescription.Text = "Following identifiers were not found in source PDF.";
            // 
            // NotFoundIdentifiersList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(643, 658);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NotFoundIdentifiersList";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Identifiers not found";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.NotFoundIdentifiersList_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exportToExcelButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NotFoundListGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFieldValuesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueTextEditor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
