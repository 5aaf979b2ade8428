using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Views
{
    public partial class SelectLocalFileView
    {
        private IContainer components;
        private TableLayoutPanel pnlMain;
        private TableLayoutPanel pnlSelectFile;
        private LabelControl fileToCopyLabel;
        private ButtonEdit editbtnSearch;
        private LabelControl lblError;
        private TableLayoutPanel pnlFileProperties;
        private LabelControl fileNameTextLabel;
        private LabelControl directoryTextLabel;
        private LabelControl fileSizeTextLabel;
        private LabelControl lastModeifiedTextLabel;
        private LabelControl CreatedOnTextLabel;
        private LabelControl fileNameValueLabel;
        private LabelControl directoryValueLabel;
        private LabelControl fileSizeValueLabel;
        private LabelControl lastModifiedValueLabel;
        private LabelControl createdOnValueLabel;
        private OpenFileDialog openFileDlg;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            this.pnlMain = new TableLayoutPanel();
            this.pnlSelectFile = new TableLayoutPanel();
            this.editbtnSearch = new ButtonEdit();
            this.fileToCopyLabel = new LabelControl();
            this.lblError = new LabelControl();
            this.pnlFileProperties = new TableLayoutPanel();
            this.createdOnValueLabel = new LabelControl();
            this.lastModifiedValueLabel = new LabelControl();
            this.fileSizeValueLabel = new LabelControl();
            this.directoryValueLabel = new LabelControl();
            this.fileNameValueLabel = new LabelControl();
            this.CreatedOnTextLabel = new LabelControl();
            this.fileNameTextLabel = new LabelControl();
            this.directoryTextLabel = new LabelControl();
            this.fileSizeTextLabel = new LabelControl();
            this.lastModeifiedTextLabel = new LabelControl();
            this.openFileDlg = new OpenFileDialog();
            this.pnlMain.SuspendLayout();
            this.pnlSelectFile.SuspendLayout();
            ((ISupportInitialize)(this.editbtnSearch.Properties)).BeginInit();
            this.pnlFileProperties.SuspendLayout();
            this.SuspendLayout();

            //
            // pnlMain
            //
            this.pnlMain.ColumnCount = 1;
            this.pnlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.pnlMain.Controls.Add(this.pnlSelectFile, 0, 0);
            this.pnlMain.Controls.Add(this.lblError, 0, 2);
            this.pnlMain.Controls.Add(this.pnlFileProperties, 0, 1);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Margin = new Padding(4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RowCount = 3;
            this.pnlMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 73F));
            this.pnlMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.pnlMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
            this.pnlMain.Size = new Size(900, 512);
            this.pnlMain.TabIndex = 0;

            //
            // pnlSelectFile
            //
            this.pnlSelectFile.ColumnCount = 2;
            this.pnlSelectFile.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 240F));
            this.pnlSelectFile.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.pnlSelectFile.Controls.Add(this.editbtnSearch, 1, 0);
            this.pnlSelectFile.Controls.Add(this.fileToCopyLabel, 0, 0);
            this.pnlSelectFile.Dock = DockStyle.Fill;
            this.pnlSelectFile.Location = new Point(4, 4);
            this.pnlSelectFile.Margin = new Padding(4);
            this.pnlSelectFile.Name = "pnlSelectFile";
            this.pnlSelectFile.RowCount = 1;
            this.pnlSelectFile.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.pnlSelectFile.Size = new Size(892, 65);
            this.pnlSelectFile.TabIndex = 0;

            //
            // editbtnSearch
            //
            this.editbtnSearch.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.editbtnSearch.Location = new Point(244, 22);
            this.editbtnSearch.Margin = new Padding(4, 22, 15, 4);
            this.editbtnSearch.Name = "editbtnSearch";
            serializableAppearanceObject1.ForeColor = Color.Black;
            serializableAppearanceObject1.Options.UseForeColor = true;
            this.editbtnSearch.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Glyph, "Browse...", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject1, string.Empty, null, null) });
            this.editbtnSearch.Properties.ReadOnly = true;
            this.editbtnSearch.Size = new Size(633, 26);
            this.editbtnSearch.TabIndex = 18;
            this.editbtnSearch.ButtonClick += new ButtonPressedEventHandler(this.editbtnSearch_ButtonClick);

            //
            // fileToCopyLabel
            //
            this.fileToCopyLabel.Appearance.Options.UseTextOptions = true;
            this.fileToCopyLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.fileToCopyLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.fileToCopyLabel.ImeMode = ImeMode.Off;
            this.fileToCopyLabel.Location = new Point(22, 22);
            this.fileToCopyLabel.Margin = new Padding(22, 22, 3, 3);
            this.fileToCopyLabel.MinimumSize = new Size(168, 23);
            this.fileToCopyLabel.Name = "fileToCopyLabel";
            this.fileToCopyLabel.Size = new Size(215, 23);
            this.fileToCopyLabel.TabIndex = 12;
            this.fileToCopyLabel.Text = "Select document to upload:";

            //
            // lblError
            //
            this.lblError.Appearance.ForeColor = Color.Red;
            this.lblError.Appearance.Options.UseForeColor = true;
            this.lblError.Appearance.Options.UseTextOptions = true;
            this.lblError.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.lblError.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.lblError.ImeMode = ImeMode.Off;
            this.lblError.Location = new Point(15, 475);
            this.lblError.Margin = new Padding(15, 7, 3, 3);
            this.lblError.MinimumSize = new Size(168, 23);
            this.lblError.Name = "lblError";
            this.lblError.Size = new Size(168, 23);
            this.lblError.TabIndex = 13;

            //
            // pnlFileProperties
            //
            this.pnlFileProperties.ColumnCount = 2;
            this.pnlFileProperties.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 243F));
            this.pnlFileProperties.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.pnlFileProperties.Controls.Add(this.createdOnValueLabel, 1, 4);
            this.pnlFileProperties.Controls.Add(this.lastModifiedValueLabel, 1, 3);
            this.pnlFileProperties.Controls.Add(this.fileSizeValueLabel, 1, 2);
            this.pnlFileProperties.Controls.Add(this.directoryValueLabel, 1, 1);
            this.pnlFileProperties.Controls.Add(this.fileNameValueLabel, 1, 0);
            this.pnlFileProperties.Controls.Add(this.CreatedOnTextLabel, 0, 4);
            this.pnlFileProperties.Controls.Add(this.fileNameTextLabel, 0, 0);
            this.pnlFileProperties.Controls.Add(this.directoryTextLabel, 0, 1);
            this.pnlFileProperties.Controls.Add(this.fileSizeTextLabel, 0, 2);
            this.pnlFileProperties.Controls.Add(this.lastModeifiedTextLabel, 0, 3);
            this.pnlFileProperties.Dock = DockStyle.Fill;
            this.pnlFileProperties.Location = new Point(30, 102);
            this.pnlFileProperties.Margin = new Padding(30, 29, 30, 29);
            this.pnlFileProperties.Name = "pnlFileProperties";
            this.pnlFileProperties.RowCount = 6;
            this.pnlFileProperties.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
            this.pnlFileProperties.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
            this.pnlFileProperties.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
            this.pnlFileProperties.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
            this.pnlFileProperties.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
            this.pnlFileProperties.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            this.pnlFileProperties.Size = new Size(840, 337);
            this.pnlFileProperties.TabIndex = 14;
            this.pnlFileProperties.Visible = false;

            //
            // createdOnValueLabel
            //
            this.createdOnValueLabel.AutoSizeMode = LabelAutoSizeMode.None;
            this.createdOnValueLabel.Dock = DockStyle.Fill;
            this.createdOnValueLabel.Location = new Point(251, 155);
            this.createdOnValueLabel.Margin = new Padding(8, 7, 3, 3);
            this.createdOnValueLabel.Name = "createdOnValueLabel";
            this.createdOnValueLabel.Size = new Size(586, 27);
            this.createdOnValueLabel.TabIndex = 14;

            //
            // lastModifiedValueLabel
            //
            this.lastModifiedValueLabel.AutoSizeMode = LabelAutoSizeMode.None;
            this.lastModifiedValueLabel.Dock = DockStyle.Fill;
            this.lastModifiedValueLabel.Location = new Point(251, 118);
            this.lastModifiedValueLabel.Margin = new Padding(8, 7, 3, 3);
            this.lastModifiedValueLabel.Name = "lastModifiedValueLabel";
            this.lastModifiedValueLabel.Size = new Size(586, 27);
            this.lastModifiedValueLabel.TabIndex = 13;

            //
            // fileSizeValueLabel
            //
            this.fileSizeValueLabel.AutoSizeMode = LabelAutoSizeMode.None;
            this.fileSizeValueLabel.Dock = DockStyle.Fill;
            this.fileSizeValueLabel.Location = new Point(251, 81);
            this.fileSizeValueLabel.Margin = new Padding(8, 7, 3, 3);
            this.fileSizeValueLabel.Name = "fileSizeValueLabel";
            this.fileSizeValueLabel.Size = new Size(586, 27);
            this.fileSizeValueLabel.TabIndex = 12;

            //
            // directoryValueLabel
            //
            this.directoryValueLabel.AutoSizeMode = LabelAutoSizeMode.None;
            this.directoryValueLabel.Dock = DockStyle.Fill;
            this.directoryValueLabel.Location = new Point(251, 44);
            this.directoryValueLabel.Margin = new Padding(8, 7, 3, 3);
            this.directoryValueLabel.Name = "directoryValueLabel";
            this.directoryValueLabel.Size = new Size(586, 27);
            this.directoryValueLabel.TabIndex = 11;

            //
            // fileNameValueLabel
            //
            this.fileNameValueLabel.AutoSizeMode = LabelAutoSizeMode.None;
            this.fileNameValueLabel.Dock = DockStyle.Fill;
            this.fileNameValueLabel.Location = new Point(251, 7);
            this.fileNameValueLabel.Margin = new Padding(8, 7, 3, 3);
            this.fileNameValueLabel.Name = "fileNameValueLabel";
            this.fileNameValueLabel.Size = new Size(586, 27);
            this.fileNameValueLabel.TabIndex = 10;

            //
            // CreatedOnTextLabel
            //
            this.CreatedOnTextLabel.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.CreatedOnTextLabel.Appearance.Options.UseFont = true;
            this.CreatedOnTextLabel.Location = new Point(8, 155);
            this.CreatedOnTextLabel.Margin = new Padding(8, 7, 3, 3);
            this.CreatedOnTextLabel.Name = "CreatedOnTextLabel";
            this.CreatedOnTextLabel.Size = new Size(111, 21);
            this.CreatedOnTextLabel.TabIndex = 9;
            this.CreatedOnTextLabel.Text = "Created On : ";

            //
            // fileNameTextLabel
            //
            this.fileNameTextLabel.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.fileNameTextLabel.Appearance.Options.UseFont = true;
            this.fileNameTextLabel.Location = new Point(8, 7);
            this.fileNameTextLabel.Margin = new Padding(8, 7, 3, 3);
            this.fileNameTextLabel.Name = "fileNameTextLabel";
            this.fileNameTextLabel.Size = new Size(158, 21);
            this.fileNameTextLabel.TabIndex = 5;
            this.fileNameTextLabel.Text = "Document Name : ";

            //
            // directoryTextLabel
            //
            this.directoryTextLabel.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.directoryTextLabel.Appearance.Options.UseFont = true;
            this.directoryTextLabel.Location = new Point(8, 44);
            this.directoryTextLabel.Margin = new Padding(8, 7, 3, 3);
            this.directoryTextLabel.Name = "directoryTextLabel";
            this.directoryTextLabel.Size = new Size(95, 21);
            this.directoryTextLabel.TabIndex = 6;
            this.directoryTextLabel.Text = "Directory : ";

            //
            // fileSizeTextLabel
            //
            this.fileSizeTextLabel.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.fileSizeTextLabel.Appearance.Options.UseFont = true;
            this.fileSizeTextLabel.Location = new Point(8, 81);
            this.fileSizeTextLabel.Margin = new Padding(8, 7, 3, 3);
            this.fileSizeTextLabel.Name = "fileSizeTextLabel";
            this.fileSizeTextLabel.Size = new Size(144, 21);
            this.fileSizeTextLabel.TabIndex = 7;
            this.fileSizeTextLabel.Text = "Document Size : ";

            //
            // lastModeifiedTextLabel
            //
            this.lastModeifiedTextLabel.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lastModeifiedTextLabel.Appearance.Options.UseFont = true;
            this.lastModeifiedTextLabel.Location = new Point(8, 118);
            this.lastModeifiedTextLabel.Margin = new Padding(8, 7, 3, 3);
            this.lastModeifiedTextLabel.Name = "lastModeifiedTextLabel";
            this.lastModeifiedTextLabel.Size = new Size(132, 21);
            this.lastModeifiedTextLabel.TabIndex = 8;
            this.lastModeifiedTextLabel.Text = "Last Modified : ";

            //
            // SelectLocalFileView
            //
            this.AutoScaleDimensions = new SizeF(9F, 19F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Margin = new Padding(4);
            this.Name = "SelectLocalFileView";
            this.Size = new Size(900, 512);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlSelectFile.ResumeLayout(false);
            this.pnlSelectFile.PerformLayout();
            ((ISupportInitialize)(this.editbtnSearch.Properties)).EndInit();
            this.pnlFileProperties.ResumeLayout(false);
            this.pnlFileProperties.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
