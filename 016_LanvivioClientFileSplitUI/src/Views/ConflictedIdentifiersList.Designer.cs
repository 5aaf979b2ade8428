namespace Lanvivio.Client.FileSplit.UI.Views
{
    partial class ConflictedIdentifiersList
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConflictedIdentifiersList));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.exportToExcelButton = new DevExpress.XtraEditors.HyperLinkEdit();
            this.ConflictedListGrid = new DevExpress.XtraGrid.GridControl();
            this.editFieldValuesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.valueTextEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.lblDescription = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportToExcelButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConflictedListGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFieldValuesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueTextEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.exportToExcelButton, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.ConflictedListGrid, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDescription, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(450, 419);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // exportToExcelButton
            // 
            this.exportToExcelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportToExcelButton.EditValue = "Export to Excel";
            this.exportToExcelButton.Location = new System.Drawing.Point(2, 394);
            this.exportToExcelButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.exportToExcelButton.Name = "exportToExcelButton";
            this.exportToExcelButton.Properties.AllowFocused = false;
            this.exportToExcelButton.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.exportToExcelButton.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.exportToExcelButton.Properties.Appearance.Options.UseBackColor = true;
            this.exportToExcelButton.Properties.Appearance.Options.UseForeColor = true;
            this.exportToExcelButton.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.exportToExcelButton.Properties.Image = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.ExcelDoc;
            this.exportToExcelButton.Size = new System.Drawing.Size(446, 22);
            this.exportToExcelButton.TabIndex = 13;
            this.exportToExcelButton.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.exportToExcelButton_OpenLink);
            // 
            // ConflictedListGrid
            // 
            this.ConflictedListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConflictedListGrid.Location = new System.Drawing.Point(3, 69);
            this.ConflictedListGrid.MainView = this.editFieldValuesGridView;
            this.ConflictedListGrid.Name = "ConflictedListGrid";
            this.ConflictedListGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.valueTextEditor});
            this.ConflictedListGrid.Size = new System.Drawing.Size(444, 320);
            this.ConflictedListGrid.TabIndex = 8;
            this.ConflictedListGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.editFieldValuesGridView});
            // 
            // editFieldValuesGridView
            // 
            this.editFieldValuesGridView.DetailHeight = 223;
            this.editFieldValuesGridView.GridControl = this.ConflictedListGrid;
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
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(2, 0);
            this.lblDescription.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(446, 66);
            this.lblDescription.TabIndex = 9;
            this.lblDescription.Text = resources.GetString("lblDescription.Text");
            // 
            // ConflictedIdentifiersList
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 419);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("ConflictedIdentifiersList.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConflictedIdentifiersList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conflicted Identifiers";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ConflictedIdentifiersList_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exportToExcelButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConflictedListGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFieldValuesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueTextEditor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraGrid.GridControl ConflictedListGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView editFieldValuesGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit valueTextEditor;
        private System.Windows.Forms.Label lblDescription;
        private DevExpress.XtraEditors.HyperLinkEdit exportToExcelButton;
    }
}
