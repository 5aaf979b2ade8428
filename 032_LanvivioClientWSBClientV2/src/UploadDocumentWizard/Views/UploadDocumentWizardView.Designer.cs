namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Views
{
    partial class UploadDocumentWizardView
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadDocumentWizardView));
            this.tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlHeader = new DevExpress.XtraEditors.PanelControl();
            this.panelSteps = new DevExpress.XtraEditors.PanelControl();
            this.labelStep = new DevExpress.XtraEditors.LabelControl();
            this.pnlUserControl = new DevExpress.XtraEditors.PanelControl();
            this.pnlButtons = new DevExpress.XtraEditors.PanelControl();
            this.importButton = new DevExpress.XtraEditors.SimpleButton();
            this.exportResultsButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.backButton = new DevExpress.XtraEditors.SimpleButton();
            this.nextButton = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).BeginInit();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlUserControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutMain
            // 
            this.tableLayoutMain.ColumnCount = 1;
            this.tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutMain.Controls.Add(this.pnlHeader, 0, 0);
            this.tableLayoutMain.Controls.Add(this.pnlUserControl, 0, 1);
            this.tableLayoutMain.Controls.Add(this.pnlButtons, 0, 2);
            this.tableLayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutMain.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tableLayoutMain.Name = "tableLayoutMain";
            this.tableLayoutMain.RowCount = 3;
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.tableLayoutMain.Size = new System.Drawing.Size(1490, 844);
            this.tableLayoutMain.TabIndex = 0;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.panelSteps);
            this.pnlHeader.Controls.Add(this.labelStep);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHeader.Location = new System.Drawing.Point(4, 4);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1482, 94);
            this.pnlHeader.TabIndex = 17;
            // 
            // panelSteps
            // 
            this.panelSteps.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSteps.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSteps.Location = new System.Drawing.Point(16, 54);
            this.panelSteps.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelSteps.Name = "panelSteps";
            this.panelSteps.Size = new System.Drawing.Size(1456, 26);
            this.panelSteps.TabIndex = 17;
            this.panelSteps.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSteps_Paint);
            // 
            // labelStep
            // 
            this.labelStep.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStep.Appearance.Options.UseTextOptions = true;
            this.labelStep.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.labelStep.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelStep.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelStep.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelStep.Location = new System.Drawing.Point(16, 15);
            this.labelStep.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.labelStep.Name = "labelStep";
            this.labelStep.Size = new System.Drawing.Size(857, 29);
            this.labelStep.TabIndex = 16;
            // 
            // pnlUserControl
            // 
            this.pnlUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUserControl.Location = new System.Drawing.Point(4, 106);
            this.pnlUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlUserControl.Name = "pnlUserControl";
            this.pnlUserControl.Size = new System.Drawing.Size(1482, 646);
            this.pnlUserControl.TabIndex = 16;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.Appearance.Options.UseBackColor = true;
            this.pnlButtons.Controls.Add(this.importButton);
            this.pnlButtons.Controls.Add(this.exportResultsButton);
            this.pnlButtons.Controls.Add(this.cancelButton);
            this.pnlButtons.Controls.Add(this.backButton);
            this.pnlButtons.Controls.Add(this.nextButton);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Location = new System.Drawing.Point(4, 760);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(1482, 80);
            this.pnlButtons.TabIndex = 14;
            // 
            // importButton
            // 
            this.importButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.importButton.Enabled = false;
            this.importButton.Location = new System.Drawing.Point(1322, 17);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(148, 45);
            this.importButton.TabIndex = 10;
            this.importButton.Text = "Import";
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // exportResultsButton
            // 
            this.exportResultsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.exportResultsButton.Appearance.Options.UseTextOptions = true;
            this.exportResultsButton.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.exportResultsButton.Enabled = false;
            this.exportResultsButton.Location = new System.Drawing.Point(24, 17);
            this.exportResultsButton.Name = "exportResultsButton";
            this.exportResultsButton.Size = new System.Drawing.Size(220, 45);
            this.exportResultsButton.TabIndex = 11;
            this.exportResultsButton.Text = "Export to CSV";
            this.exportResultsButton.Visible = false;
            this.exportResultsButton.Click += new System.EventHandler(this.exportResultsButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(944, 17);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(111, 45);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // backButton
            // 
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.backButton.Enabled = false;
            this.backButton.Location = new System.Drawing.Point(1061, 17);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(123, 44);
            this.backButton.TabIndex = 8;
            this.backButton.Text = "<Back";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nextButton.Location = new System.Drawing.Point(1190, 17);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(124, 45);
            this.nextButton.TabIndex = 9;
            this.nextButton.Text = "Next>";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // UploadDocumentWizardView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1490, 844);
            this.Controls.Add(this.tableLayoutMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1008, 710);
            this.Name = "UploadDocumentWizardView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Upload Documents to Multiple Locations";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UploadDocumentWizardView_FormClosed);
            this.tableLayoutMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlUserControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutMain;
        private DevExpress.XtraEditors.PanelControl pnlButtons;
        private DevExpress.XtraEditors.SimpleButton importButton;
        private DevExpress.XtraEditors.SimpleButton exportResultsButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton backButton;
        private DevExpress.XtraEditors.SimpleButton nextButton;
        private DevExpress.XtraEditors.PanelControl pnlUserControl;
        private DevExpress.XtraEditors.PanelControl pnlHeader;
        private DevExpress.XtraEditors.LabelControl labelStep;
        private DevExpress.XtraEditors.PanelControl panelSteps;
    }
}
