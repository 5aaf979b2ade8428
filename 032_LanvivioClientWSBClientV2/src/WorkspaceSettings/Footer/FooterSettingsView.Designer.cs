namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    partial class FooterSettingsView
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
            this.FooterFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.ImageLimitLabel = new DevExpress.XtraEditors.LabelControl();
            this.FooterLabel = new DevExpress.XtraEditors.LabelControl();
            this.ImageSizeNoteLabel = new DevExpress.XtraEditors.LabelControl();
            this.AddImageHyperLinkEdit = new DevExpress.XtraEditors.HyperLinkEdit();
            this.ImagesSectionLinePictureBox = new System.Windows.Forms.PictureBox();
            this.TextLimitNoteLabel = new DevExpress.XtraEditors.LabelControl();
            this.AddTextHyperLinkEdit = new DevExpress.XtraEditors.HyperLinkEdit();
            this.FooterTextSectionLinePictureBox = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.PreviewFooterButton = new DevExpress.XtraEditors.SimpleButton();
            this.FooterFlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AddImageHyperLinkEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesSectionLinePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddTextHyperLinkEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FooterTextSectionLinePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // FooterFlowLayoutPanel
            // 
            this.FooterFlowLayoutPanel.AutoScroll = true;
            this.FooterFlowLayoutPanel.Controls.Add(this.ImageLimitLabel);
            this.FooterFlowLayoutPanel.Controls.Add(this.FooterLabel);
            this.FooterFlowLayoutPanel.Controls.Add(this.ImageSizeNoteLabel);
            this.FooterFlowLayoutPanel.Controls.Add(this.AddImageHyperLinkEdit);
            this.FooterFlowLayoutPanel.Controls.Add(this.ImagesSectionLinePictureBox);
            this.FooterFlowLayoutPanel.Controls.Add(this.TextLimitNoteLabel);
            this.FooterFlowLayoutPanel.Controls.Add(this.AddTextHyperLinkEdit);
            this.FooterFlowLayoutPanel.Controls.Add(this.FooterTextSectionLinePictureBox);
            this.FooterFlowLayoutPanel.Controls.Add(this.label1);
            this.FooterFlowLayoutPanel.Controls.Add(this.PreviewFooterButton);
            this.FooterFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FooterFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.FooterFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.FooterFlowLayoutPanel.Name = "FooterFlowLayoutPanel";
            this.FooterFlowLayoutPanel.Size = new System.Drawing.Size(585, 367);
            this.FooterFlowLayoutPanel.TabIndex = 6;
            this.FooterFlowLayoutPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.FooterFlowLayoutPanel_Paint);
            // 
            // ImageLimitLabel
            // 
            this.ImageLimitLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.ImageLimitLabel.Location = new System.Drawing.Point(73, 3);
            this.ImageLimitLabel.Name = "ImageLimitLabel";
            this.ImageLimitLabel.Size = new System.Drawing.Size(509, 32);
            this.ImageLimitLabel.TabIndex = 4;
            this.ImageLimitLabel.Text = "include up to 5 images and 3 text links.";
            // 
            // FooterLabel
            // 
            this.FooterLabel.Appearance.Options.UseTextOptions = true;
            this.FooterLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.FooterLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.FooterLabel.Location = new System.Drawing.Point(0, 0);
            this.FooterLabel.Margin = new System.Windows.Forms.Padding(0);
            this.FooterLabel.Name = "FooterLabel";
            this.FooterLabel.Size = new System.Drawing.Size(70, 35);
            this.FooterLabel.TabIndex = 9;
            this.FooterLabel.Text = " footer:";
            // 
            // ImageSizeNoteLabel
            // 
            this.ImageSizeNoteLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.ImageSizeNoteLabel.Location = new System.Drawing.Point(75, 41);
            this.ImageSizeNoteLabel.Name = "ImageSizeNoteLabel";
            this.ImageSizeNoteLabel.Size = new System.Drawing.Size(507, 13);
            this.ImageSizeNoteLabel.TabIndex = 4;
            this.ImageSizeNoteLabel.Text = "note: Images must be 65 x 25 pixels to avoid distortion.";
            // 
            // AddImageHyperLinkEdit
            // 
            this.AddImageHyperLinkEdit.EditValue = "add another image";
            this.AddImageHyperLinkEdit.Location = new System.Drawing.Point(89, 60);
            this.AddImageHyperLinkEdit.Name = "AddImageHyperLinkEdit";
            this.AddImageHyperLinkEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.AddImageHyperLinkEdit.Properties.Appearance.Options.UseBackColor = true;
            this.AddImageHyperLinkEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.AddImageHyperLinkEdit.Size = new System.Drawing.Size(493, 18);
            this.AddImageHyperLinkEdit.TabIndex = 7;
            this.AddImageHyperLinkEdit.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.AddImageHyperLinkEdit_OpenLink);
            // 
            // ImagesSectionLinePictureBox
            // 
            this.ImagesSectionLinePictureBox.Image = global::Lanvivio.Client.WSBClientV2.Properties.Resources.LineSeparator;
            this.ImagesSectionLinePictureBox.Location = new System.Drawing.Point(89, 84);
            this.ImagesSectionLinePictureBox.Name = "ImagesSectionLinePictureBox";
            this.ImagesSectionLinePictureBox.Size = new System.Drawing.Size(493, 20);
            this.ImagesSectionLinePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.ImagesSectionLinePictureBox.TabIndex = 72;
            this.ImagesSectionLinePictureBox.TabStop = false;
            // 
            // TextLimitNoteLabel
            // 
            this.TextLimitNoteLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.TextLimitNoteLabel.Location = new System.Drawing.Point(87, 110);
            this.TextLimitNoteLabel.Name = "TextLimitNoteLabel";
            this.TextLimitNoteLabel.Size = new System.Drawing.Size(495, 16);
            this.TextLimitNoteLabel.TabIndex = 6;
            this.TextLimitNoteLabel.Text = "note: Each text field is limited to 85 characters.";
            // 
            // AddTextHyperLinkEdit
            // 
            this.AddTextHyperLinkEdit.EditValue = "add another text link";
            this.AddTextHyperLinkEdit.Location = new System.Drawing.Point(89, 132);
            this.AddTextHyperLinkEdit.Name = "AddTextHyperLinkEdit";
            this.AddTextHyperLinkEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.AddTextHyperLinkEdit.Properties.Appearance.Options.UseBackColor = true;
            this.AddTextHyperLinkEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.AddTextHyperLinkEdit.Size = new System.Drawing.Size(493, 18);
            this.AddTextHyperLinkEdit.TabIndex = 7;
            this.AddTextHyperLinkEdit.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.AddTextHyperLinkEdit_OpenLink);
            // 
            // FooterTextSectionLinePictureBox
            // 
            this.FooterTextSectionLinePictureBox.Image = global::Lanvivio.Client.WSBClientV2.Properties.Resources.LineSeparator;
            this.FooterTextSectionLinePictureBox.Location = new System.Drawing.Point(89, 156);
            this.FooterTextSectionLinePictureBox.Name = "FooterTextSectionLinePictureBox";
            this.FooterTextSectionLinePictureBox.Size = new System.Drawing.Size(493, 20);
            this.FooterTextSectionLinePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.FooterTextSectionLinePictureBox.TabIndex = 73;
            this.FooterTextSectionLinePictureBox.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(219, 179);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(363, 23);
            this.label1.TabIndex = 11;
            // 
            // PreviewFooterButton
            // 
            this.PreviewFooterButton.Location = new System.Drawing.Point(87, 182);
            this.PreviewFooterButton.Name = "PreviewFooterButton";
            this.PreviewFooterButton.Size = new System.Drawing.Size(126, 24);
            this.PreviewFooterButton.TabIndex = 8;
            this.PreviewFooterButton.Text = "preview Footer";
            this.PreviewFooterButton.Click += new System.EventHandler(this.PreviewFooterButton_Click);
            // 
            // FooterSettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FooterFlowLayoutPanel);
            this.Name = "FooterSettingsView";
            this.Size = new System.Drawing.Size(585, 367);
            this.FooterFlowLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AddImageHyperLinkEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesSectionLinePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddTextHyperLinkEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FooterTextSectionLinePictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel FooterFlowLayoutPanel;
        private DevExpress.XtraEditors.LabelControl ImageLimitLabel;
        private DevExpress.XtraEditors.LabelControl ImageSizeNoteLabel;
        private DevExpress.XtraEditors.HyperLinkEdit AddImageHyperLinkEdit;
        private System.Windows.Forms.PictureBox ImagesSectionLinePictureBox;
        private DevExpress.XtraEditors.LabelControl TextLimitNoteLabel;
        private DevExpress.XtraEditors.HyperLinkEdit AddTextHyperLinkEdit;
        private System.Windows.Forms.PictureBox FooterTextSectionLinePictureBox;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton PreviewFooterButton;
        private DevExpress.XtraEditors.LabelControl FooterLabel;
    }
}
