namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Views
{
    public partial class ImportFileView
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportFileView));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.labelImportSample = new DevExpress.XtraEditors.LabelControl();
            this.gridSampleFile = new DevExpress.XtraGrid.GridControl();
            this.gridViewSample = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pnlSelectImportFile = new System.Windows.Forms.TableLayoutPanel();
            this.lblNote = new DevExpress.XtraEditors.LabelControl();
            this.editbtnSearch = new DevExpress.XtraEditors.ButtonEdit();
            this.labelSelFile = new DevExpress.XtraEditors.LabelControl();
            this.pnlImportControls = new System.Windows.Forms.TableLayoutPanel();
            this.lblError = new DevExpress.XtraEditors.LabelControl();
            this.labelImportCount = new DevExpress.XtraEditors.LabelControl();
            this.labelMaxRows = new DevExpress.XtraEditors.LabelControl();
            this.spinLastRow = new DevExpress.XtraEditors.SpinEdit();
            this.labelLastRow = new DevExpress.XtraEditors.LabelControl();
            this.spinFirstRow = new DevExpress.XtraEditors.SpinEdit();
            this.labelFirstRow = new DevExpress.XtraEditors.LabelControl();
            this.spinHeaderCol = new DevExpress.XtraEditors.SpinEdit();
            this.labelColHdr = new DevExpress.XtraEditors.LabelControl();
            this.tblSampleFile = new System.Windows.Forms.TableLayoutPanel();
            this.lblSampleImportFile = new DevExpress.XtraEditors.LabelControl();
            this.lnkSampleFile = new System.Windows.Forms.LinkLabel();
            this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSampleFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSample)).BeginInit();
            this.pnlSelectImportFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editbtnSearch.Properties)).BeginInit();
            this.pnlImportControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinLastRow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFirstRow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinHeaderCol.Properties)).BeginInit();
            this.tblSampleFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.ColumnCount = 1;
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.Controls.Add(this.labelImportSample, 0, 3);
            this.pnlMain.Controls.Add(this.gridSampleFile, 0, 4);
            this.pnlMain.Controls.Add(this.pnlSelectImportFile, 0, 0);
            this.pnlMain.Controls.Add(this.pnlImportControls, 0, 2);
            this.pnlMain.Controls.Add(this.tblSampleFile, 0, 1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RowCount = 5;
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 146F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 263F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.Size = new System.Drawing.Size(900, 682);
            this.pnlMain.TabIndex = 0;
            // 
            // labelImportSample
            // 
            this.labelImportSample.Location = new System.Drawing.Point(8, 445);
            this.labelImportSample.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.labelImportSample.Name = "labelImportSample";
            this.labelImportSample.Size = new System.Drawing.Size(171, 19);
            this.labelImportSample.TabIndex = 22;
            this.labelImportSample.Text = "Import file sample data:";
            // 
            // gridSampleFile
            // 
            this.gridSampleFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSampleFile.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gridSampleFile.Location = new System.Drawing.Point(4, 474);
            this.gridSampleFile.MainView = this.gridViewSample;
            this.gridSampleFile.Margin = new System.Windows.Forms.Padding(4);
            this.gridSampleFile.Name = "gridSampleFile";
            this.gridSampleFile.Size = new System.Drawing.Size(892, 204);
            this.gridSampleFile.TabIndex = 19;
            this.gridSampleFile.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSample});
            // 
            // gridViewSample
            // 
            this.gridViewSample.GridControl = this.gridSampleFile;
            this.gridViewSample.Name = "gridViewSample";
            this.gridViewSample.OptionsBehavior.Editable = false;
            this.gridViewSample.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewSample.OptionsCustomization.AllowSort = false;
            this.gridViewSample.OptionsFilter.AllowFilterEditor = false;
            this.gridViewSample.OptionsMenu.EnableColumnMenu = false;
            this.gridViewSample.OptionsView.ColumnAutoWidth = false;
            this.gridViewSample.OptionsView.ShowGroupPanel = false;
            this.gridViewSample.OptionsView.ShowIndicator = false;
            // 
            // pnlSelectImportFile
            // 
            this.pnlSelectImportFile.ColumnCount = 2;
            this.pnlSelectImportFile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.pnlSelectImportFile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlSelectImportFile.Controls.Add(this.lblNote, 0, 1);
            this.pnlSelectImportFile.Controls.Add(this.editbtnSearch, 0, 0);
            this.pnlSelectImportFile.Controls.Add(this.labelSelFile, 0, 0);
            this.pnlSelectImportFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelectImportFile.Location = new System.Drawing.Point(4, 4);
            this.pnlSelectImportFile.Margin = new System.Windows.Forms.Padding(4);
            this.pnlSelectImportFile.Name = "pnlSelectImportFile";
            this.pnlSelectImportFile.RowCount = 2;
            this.pnlSelectImportFile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlSelectImportFile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlSelectImportFile.Size = new System.Drawing.Size(892, 138);
            this.pnlSelectImportFile.TabIndex = 23;
            // 
            // lblNote
            // 
            this.lblNote.Appearance.Options.UseTextOptions = true;
            this.lblNote.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblNote.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.pnlSelectImportFile.SetColumnSpan(this.lblNote, 2);
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNote.Location = new System.Drawing.Point(8, 76);
            this.lblNote.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.lblNote.Name = "lblNote";
            this.lblNote.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.lblNote.Size = new System.Drawing.Size(876, 55);
            this.lblNote.TabIndex = 28;
            this.lblNote.Text = resources.GetString("lblNote.Text");
            // 
            // editbtnSearch
            // 
            this.editbtnSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editbtnSearch.Location = new System.Drawing.Point(184, 22);
            this.editbtnSearch.Margin = new System.Windows.Forms.Padding(4, 22, 22, 4);
            this.editbtnSearch.Name = "editbtnSearch";
            serializableAppearanceObject1.ForeColor = System.Drawing.Color.Black;
            serializableAppearanceObject1.Options.UseForeColor = true;
            this.editbtnSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Browse...", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null)});
            this.editbtnSearch.Properties.ReadOnly = true;
            this.editbtnSearch.Size = new System.Drawing.Size(686, 26);
            this.editbtnSearch.TabIndex = 19;
            this.editbtnSearch.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.editbtnSearch_ButtonClick);
            // 
            // labelSelFile
            // 
            this.labelSelFile.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelSelFile.Location = new System.Drawing.Point(22, 22);
            this.labelSelFile.Margin = new System.Windows.Forms.Padding(22, 22, 4, 4);
            this.labelSelFile.Name = "labelSelFile";
            this.labelSelFile.Size = new System.Drawing.Size(154, 19);
            this.labelSelFile.TabIndex = 18;
            this.labelSelFile.Text = "Select import file:";
            // 
            // pnlImportControls
            // 
            this.pnlImportControls.ColumnCount = 3;
            this.pnlImportControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 378F));
            this.pnlImportControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 111F));
            this.pnlImportControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 547F));
            this.pnlImportControls.Controls.Add(this.lblError, 0, 4);
            this.pnlImportControls.Controls.Add(this.labelImportCount, 0, 3);
            this.pnlImportControls.Controls.Add(this.labelMaxRows, 2, 2);
            this.pnlImportControls.Controls.Add(this.spinLastRow, 1, 2);
            this.pnlImportControls.Controls.Add(this.labelLastRow, 0, 2);
            this.pnlImportControls.Controls.Add(this.spinFirstRow, 1, 1);
            this.pnlImportControls.Controls.Add(this.labelFirstRow, 0, 1);
            this.pnlImportControls.Controls.Add(this.spinHeaderCol, 1, 0);
            this.pnlImportControls.Controls.Add(this.labelColHdr, 0, 0);
            this.pnlImportControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImportControls.Location = new System.Drawing.Point(22, 200);
            this.pnlImportControls.Margin = new System.Windows.Forms.Padding(22);
            this.pnlImportControls.Name = "pnlImportControls";
            this.pnlImportControls.RowCount = 5;
            this.pnlImportControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.pnlImportControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.pnlImportControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.pnlImportControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.pnlImportControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.pnlImportControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.pnlImportControls.Size = new System.Drawing.Size(856, 219);
            this.pnlImportControls.TabIndex = 24;
            // 
            // lblError
            // 
            this.lblError.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblError.Appearance.Options.UseFont = true;
            this.lblError.Appearance.Options.UseForeColor = true;
            this.pnlImportControls.SetColumnSpan(this.lblError, 3);
            this.lblError.Location = new System.Drawing.Point(8, 183);
            this.lblError.Margin = new System.Windows.Forms.Padding(8, 7, 4, 4);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 21);
            this.lblError.TabIndex = 26;
            // 
            // labelImportCount
            // 
            this.labelImportCount.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelImportCount.Appearance.Options.UseFont = true;
            this.pnlImportControls.SetColumnSpan(this.labelImportCount, 3);
            this.labelImportCount.Location = new System.Drawing.Point(8, 139);
            this.labelImportCount.Margin = new System.Windows.Forms.Padding(8, 7, 4, 4);
            this.labelImportCount.Name = "labelImportCount";
            this.labelImportCount.Size = new System.Drawing.Size(367, 21);
            this.labelImportCount.TabIndex = 25;
            this.labelImportCount.Text = "Number of documents to be imported: {0}";
            this.labelImportCount.Visible = false;
            // 
            // labelMaxRows
            // 
            this.labelMaxRows.Location = new System.Drawing.Point(497, 95);
            this.labelMaxRows.Margin = new System.Windows.Forms.Padding(8, 7, 4, 4);
            this.labelMaxRows.Name = "labelMaxRows";
            this.labelMaxRows.Size = new System.Drawing.Size(105, 19);
            this.labelMaxRows.TabIndex = 24;
            this.labelMaxRows.Text = "Maximum: {0}";
            this.labelMaxRows.Visible = false;
            // 
            // spinLastRow
            // 
            this.spinLastRow.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLastRow.Location = new System.Drawing.Point(386, 95);
            this.spinLastRow.Margin = new System.Windows.Forms.Padding(8, 7, 4, 4);
            this.spinLastRow.Name = "spinLastRow";
            this.spinLastRow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinLastRow.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinLastRow.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinLastRow.Properties.IsFloatValue = false;
            this.spinLastRow.Properties.Mask.EditMask = "N00";
            this.spinLastRow.Size = new System.Drawing.Size(99, 26);
            this.spinLastRow.TabIndex = 21;
            this.spinLastRow.EditValueChanged += new System.EventHandler(this.spinLastRow_EditValueChanged);
            // 
            // labelLastRow
            // 
            this.labelLastRow.Location = new System.Drawing.Point(8, 95);
            this.labelLastRow.Margin = new System.Windows.Forms.Padding(8, 7, 4, 4);
            this.labelLastRow.Name = "labelLastRow";
            this.labelLastRow.Size = new System.Drawing.Size(137, 19);
            this.labelLastRow.TabIndex = 20;
            this.labelLastRow.Text = "Last row to import:";
            // 
            // spinFirstRow
            // 
            this.spinFirstRow.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinFirstRow.Location = new System.Drawing.Point(386, 51);
            this.spinFirstRow.Margin = new System.Windows.Forms.Padding(8, 7, 4, 4);
            this.spinFirstRow.Name = "spinFirstRow";
            this.spinFirstRow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinFirstRow.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinFirstRow.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinFirstRow.Properties.IsFloatValue = false;
            this.spinFirstRow.Properties.Mask.EditMask = "N00";
            this.spinFirstRow.Size = new System.Drawing.Size(99, 26);
            this.spinFirstRow.TabIndex = 19;
            this.spinFirstRow.EditValueChanged += new System.EventHandler(this.spinFirstRow_EditValueChanged);
            // 
            // labelFirstRow
            // 
            this.labelFirstRow.Location = new System.Drawing.Point(8, 51);
            this.labelFirstRow.Margin = new System.Windows.Forms.Padding(8, 7, 4, 4);
            this.labelFirstRow.Name = "labelFirstRow";
            this.labelFirstRow.Size = new System.Drawing.Size(139, 19);
            this.labelFirstRow.TabIndex = 18;
            this.labelFirstRow.Text = "First row to import:";
            // 
            // spinHeaderCol
            // 
            this.spinHeaderCol.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinHeaderCol.Location = new System.Drawing.Point(386, 7);
            this.spinHeaderCol.Margin = new System.Windows.Forms.Padding(8, 7, 4, 4);
            this.spinHeaderCol.Name = "spinHeaderCol";
            this.spinHeaderCol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinHeaderCol.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinHeaderCol.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinHeaderCol.Properties.IsFloatValue = false;
            this.spinHeaderCol.Properties.Mask.EditMask = "N00";
            this.spinHeaderCol.Size = new System.Drawing.Size(99, 26);
            this.spinHeaderCol.TabIndex = 17;
            this.spinHeaderCol.EditValueChanged += new System.EventHandler(this.spinHeaderCol_EditValueChanged);
            // 
            // labelColHdr
            // 
            this.labelColHdr.Location = new System.Drawing.Point(8, 7);
            this.labelColHdr.Margin = new System.Windows.Forms.Padding(8, 7, 4, 4);
            this.labelColHdr.Name = "labelColHdr";
            this.labelColHdr.Size = new System.Drawing.Size(198, 19);
            this.labelColHdr.TabIndex = 15;
            this.labelColHdr.Text = "Column headers are at row:";
            // 
            // tblSampleFile
            // 
            this.tblSampleFile.ColumnCount = 2;
            this.tblSampleFile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblSampleFile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 663F));
            this.tblSampleFile.Controls.Add(this.lblSampleImportFile, 0, 0);
            this.tblSampleFile.Controls.Add(this.lnkSampleFile, 1, 0);
            this.tblSampleFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblSampleFile.Location = new System.Drawing.Point(3, 149);
            this.tblSampleFile.Name = "tblSampleFile";
            this.tblSampleFile.RowCount = 1;
            this.tblSampleFile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblSampleFile.Size = new System.Drawing.Size(894, 26);
            this.tblSampleFile.TabIndex = 25;
            // 
            // lblSampleImportFile
            // 
            this.lblSampleImportFile.Location = new System.Drawing.Point(8, 4);
            this.lblSampleImportFile.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.lblSampleImportFile.Name = "lblSampleImportFile";
            this.lblSampleImportFile.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.lblSampleImportFile.Size = new System.Drawing.Size(219, 19);
            this.lblSampleImportFile.TabIndex = 23;
            this.lblSampleImportFile.Text = "Sample import spreadsheet:";
            // 
            // lnkSampleFile
            // 
            this.lnkSampleFile.AutoSize = true;
            this.lnkSampleFile.Location = new System.Drawing.Point(234, 0);
            this.lnkSampleFile.Name = "lnkSampleFile";
            this.lnkSampleFile.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lnkSampleFile.Size = new System.Drawing.Size(80, 22);
            this.lnkSampleFile.TabIndex = 24;
            this.lnkSampleFile.TabStop = true;
            this.lnkSampleFile.Text = "Download";
            this.lnkSampleFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSampleFile_LinkClicked);
            // 
            // ImportFileView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ImportFileView";
            this.Size = new System.Drawing.Size(900, 682);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSampleFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSample)).EndInit();
            this.pnlSelectImportFile.ResumeLayout(false);
            this.pnlSelectImportFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editbtnSearch.Properties)).EndInit();
            this.pnlImportControls.ResumeLayout(false);
            this.pnlImportControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinLastRow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFirstRow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinHeaderCol.Properties)).EndInit();
            this.tblSampleFile.ResumeLayout(false);
            this.tblSampleFile.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel pnlMain;
        private DevExpress.XtraGrid.GridControl gridSampleFile;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSample;
        private DevExpress.XtraEditors.LabelControl labelImportSample;
        private System.Windows.Forms.TableLayoutPanel pnlSelectImportFile;
        private DevExpress.XtraEditors.LabelControl labelSelFile;
        private DevExpress.XtraEditors.ButtonEdit editbtnSearch;
        private System.Windows.Forms.TableLayoutPanel pnlImportControls;
        private DevExpress.XtraEditors.LabelControl labelColHdr;
        private DevExpress.XtraEditors.SpinEdit spinHeaderCol;
        private DevExpress.XtraEditors.LabelControl labelFirstRow;
        private DevExpress.XtraEditors.SpinEdit spinFirstRow;
        private DevExpress.XtraEditors.LabelControl labelLastRow;
        private DevExpress.XtraEditors.SpinEdit spinLastRow;
        private DevExpress.XtraEditors.LabelControl labelMaxRows;
        private DevExpress.XtraEditors.LabelControl labelImportCount;
        private System.Windows.Forms.OpenFileDialog openFileDlg;
        private DevExpress.XtraEditors.LabelControl lblError;
        private DevExpress.XtraEditors.LabelControl lblNote;
        private System.Windows.Forms.TableLayoutPanel tblSampleFile;
        private DevExpress.XtraEditors.LabelControl lblSampleImportFile;
        private System.Windows.Forms.LinkLabel lnkSampleFile;
    }
}
