namespace Lanvivio.Client.WSBUpdater.UpdatePermission
{
    partial class UpdatePermissionView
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
            this.OverrideAlertPreferenceCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.checkOfcPDFConversion = new DevExpress.XtraEditors.CheckEdit();
            this.checkImagetoPdfConversion = new DevExpress.XtraEditors.CheckEdit();
            this.ExchangeNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.ExchangeTypePictureBox = new System.Windows.Forms.PictureBox();
            this.FileConversionLabel = new DevExpress.XtraEditors.LabelControl();
            this.DefaultAlertMessageCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.DefaultAlertSubjectCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.CustomAlertMessageMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.CustomAlertSubjectTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.AlertsDescriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.SendAlertComboEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.AlertsLabel = new DevExpress.XtraEditors.LabelControl();
            this.LineSeparatorPictureBox4 = new System.Windows.Forms.PictureBox();
            this.AlertErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.OverrideAlertPreferenceCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkOfcPDFConversion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkImagetoPdfConversion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeTypePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultAlertMessageCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultAlertSubjectCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertMessageMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertSubjectTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendAlertComboEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LineSeparatorPictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // OverrideAlertPreferenceCheckEdit
            // 
            this.OverrideAlertPreferenceCheckEdit.Location = new System.Drawing.Point(269, 158);
            this.OverrideAlertPreferenceCheckEdit.Name = "OverrideAlertPreferenceCheckEdit";
            this.OverrideAlertPreferenceCheckEdit.Properties.AutoWidth = true;
            this.OverrideAlertPreferenceCheckEdit.Properties.Caption = "Override alert preference";
            this.OverrideAlertPreferenceCheckEdit.Size = new System.Drawing.Size(146, 19);
            this.OverrideAlertPreferenceCheckEdit.TabIndex = 2;
            // 
            // checkOfcPDFConversion
            // 
            this.checkOfcPDFConversion.Location = new System.Drawing.Point(20, 65);
            this.checkOfcPDFConversion.Name = "checkOfcPDFConversion";
            this.checkOfcPDFConversion.Properties.AutoWidth = true;
            this.checkOfcPDFConversion.Properties.Caption = "Convert office documents to PDF";
            this.checkOfcPDFConversion.Size = new System.Drawing.Size(182, 19);
            this.checkOfcPDFConversion.TabIndex = 10;
            this.checkOfcPDFConversion.CheckedChanged += new System.EventHandler(this.checkPDFConversion_CheckedChanged);
            // 
            // checkImagetoPdfConversion
            // 
            this.checkImagetoPdfConversion.Location = new System.Drawing.Point(20, 89);
            this.checkImagetoPdfConversion.Name = "checkImagetoPdfConversion";
            this.checkImagetoPdfConversion.Properties.AutoWidth = true;
            this.checkImagetoPdfConversion.Properties.Caption = "Convert images to PDF";
            this.checkImagetoPdfConversion.Size = new System.Drawing.Size(133, 19);
            this.checkImagetoPdfConversion.TabIndex = 10;
            this.checkImagetoPdfConversion.CheckedChanged += new System.EventHandler(this.checkPDFConversion_CheckedChanged);
            // 
            // ExchangeNameLabel
            // 
            this.ExchangeNameLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ExchangeNameLabel.Appearance.Options.UseFont = true;
            this.ExchangeNameLabel.Location = new System.Drawing.Point(47, 13);
            this.ExchangeNameLabel.Name = "ExchangeNameLabel";
            this.ExchangeNameLabel.Size = new System.Drawing.Size(90, 13);
            this.ExchangeNameLabel.TabIndex = 76;
            this.ExchangeNameLabel.Text = "exchange name";
            // 
            // ExchangeTypePictureBox
            // 
            this.ExchangeTypePictureBox.Image = global::Lanvivio.Client.WSBUpdater.Properties.Resources.WorkspaceArc;
            this.ExchangeTypePictureBox.Location = new System.Drawing.Point(3, 3);
            this.ExchangeTypePictureBox.Name = "ExchangeTypePictureBox";
            this.ExchangeTypePictureBox.Size = new System.Drawing.Size(38, 36);
            this.ExchangeTypePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ExchangeTypePictureBox.TabIndex = 75;
            this.ExchangeTypePictureBox.TabStop = false;
            // 
            // FileConversionLabel
            // 
            this.FileConversionLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.FileConversionLabel.Appearance.Options.UseFont = true;
            this.FileConversionLabel.Location = new System.Drawing.Point(22, 50);
            this.FileConversionLabel.Name = "FileConversionLabel";
            this.FileConversionLabel.Size = new System.Drawing.Size(83, 13);
            this.FileConversionLabel.TabIndex = 77;
            this.FileConversionLabel.Text = "file Conversion";
            // 
            // DefaultAlertMessageCheckEdit
            // 
            this.DefaultAlertMessageCheckEdit.Location = new System.Drawing.Point(20, 215);
            this.DefaultAlertMessageCheckEdit.Name = "DefaultAlertMessageCheckEdit";
            this.DefaultAlertMessageCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.DefaultAlertMessageCheckEdit.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.DefaultAlertMessageCheckEdit.Properties.Caption = "use default message text";
            this.DefaultAlertMessageCheckEdit.Size = new System.Drawing.Size(211, 19);
            this.DefaultAlertMessageCheckEdit.TabIndex = 93;
            this.DefaultAlertMessageCheckEdit.CheckedChanged += new System.EventHandler(this.DefaultAlertMessageCheckEdit_CheckedChanged);
            // 
            // DefaultAlertSubjectCheckEdit
            // 
            this.DefaultAlertSubjectCheckEdit.Location = new System.Drawing.Point(20, 190);
            this.DefaultAlertSubjectCheckEdit.Name = "DefaultAlertSubjectCheckEdit";
            this.DefaultAlertSubjectCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.DefaultAlertSubjectCheckEdit.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.DefaultAlertSubjectCheckEdit.Properties.Caption = "use default subject text";
            this.DefaultAlertSubjectCheckEdit.Size = new System.Drawing.Size(211, 19);
            this.DefaultAlertSubjectCheckEdit.TabIndex = 94;
            this.DefaultAlertSubjectCheckEdit.CheckedChanged += new System.EventHandler(this.DefaultAlertSubjectCheckEdit_CheckedChanged);
            // 
            // CustomAlertMessageMemoEdit
            // 
            this.CustomAlertMessageMemoEdit.Enabled = false;
            this.CustomAlertMessageMemoEdit.ImeMode = System.Windows.Forms.ImeMode.On;
            this.CustomAlertMessageMemoEdit.Location = new System.Drawing.Point(237, 215);
            this.CustomAlertMessageMemoEdit.Name = "CustomAlertMessageMemoEdit";
            this.CustomAlertMessageMemoEdit.Properties.MaxLength = 4000;
            this.CustomAlertMessageMemoEdit.Size = new System.Drawing.Size(434, 77);
            this.CustomAlertMessageMemoEdit.TabIndex = 92;
            this.CustomAlertMessageMemoEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.CustomAlertMessageMemoEdit_EditValueChanging);
            // 
            // CustomAlertSubjectTextEdit
            // 
            this.CustomAlertSubjectTextEdit.Enabled = false;
            this.CustomAlertSubjectTextEdit.ImeMode = System.Windows.Forms.ImeMode.On;
            this.CustomAlertSubjectTextEdit.Location = new System.Drawing.Point(237, 189);
            this.CustomAlertSubjectTextEdit.Name = "CustomAlertSubjectTextEdit";
            this.CustomAlertSubjectTextEdit.Properties.MaxLength = 255;
            this.CustomAlertSubjectTextEdit.Size = new System.Drawing.Size(434, 20);
            this.CustomAlertSubjectTextEdit.TabIndex = 91;
            // 
            // AlertsDescriptionLabel
            // 
            this.AlertsDescriptionLabel.Location = new System.Drawing.Point(115, 160);
            this.AlertsDescriptionLabel.Name = "AlertsDescriptionLabel";
            this.AlertsDescriptionLabel.Size = new System.Drawing.Size(148, 13);
            this.AlertsDescriptionLabel.TabIndex = 90;
            this.AlertsDescriptionLabel.Text = "alerts when files are uploaded.";
            // 
            // SendAlertComboEdit
            // 
            this.SendAlertComboEdit.Location = new System.Drawing.Point(22, 157);
            this.SendAlertComboEdit.Name = "SendAlertComboEdit";
            this.SendAlertComboEdit.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.SendAlertComboEdit.Properties.Appearance.Options.UseBackColor = true;
            this.SendAlertComboEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SendAlertComboEdit.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Do not send", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Send", 1, -1)});
            this.SendAlertComboEdit.Size = new System.Drawing.Size(86, 20);
            this.SendAlertComboEdit.TabIndex = 89;
            this.SendAlertComboEdit.SelectedIndexChanged += new System.EventHandler(this.SendAlertComboEdit_SelectedIndexChanged);
            // 
            // AlertsLabel
            // 
            this.AlertsLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.AlertsLabel.Appearance.Options.UseFont = true;
            this.AlertsLabel.Location = new System.Drawing.Point(22, 138);
            this.AlertsLabel.Name = "AlertsLabel";
            this.AlertsLabel.Size = new System.Drawing.Size(33, 13);
            this.AlertsLabel.TabIndex = 88;
            this.AlertsLabel.Text = "alerts";
            // 
            // LineSeparatorPictureBox4
            // 
            this.LineSeparatorPictureBox4.Image = global::Lanvivio.Client.WSBUpdater.Properties.Resources.LineSeparator;
            this.LineSeparatorPictureBox4.Location = new System.Drawing.Point(22, 114);
            this.LineSeparatorPictureBox4.Name = "LineSeparatorPictureBox4";
            this.LineSeparatorPictureBox4.Size = new System.Drawing.Size(495, 20);
            this.LineSeparatorPictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.LineSeparatorPictureBox4.TabIndex = 87;
            this.LineSeparatorPictureBox4.TabStop = false;
            // 
            // AlertErrorProvider
            // 
            this.AlertErrorProvider.ContainerControl = this;
            // 
            // UpdatePermissionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OverrideAlertPreferenceCheckEdit);
            this.Controls.Add(this.DefaultAlertMessageCheckEdit);
            this.Controls.Add(this.DefaultAlertSubjectCheckEdit);
            this.Controls.Add(this.CustomAlertMessageMemoEdit);
            this.Controls.Add(this.CustomAlertSubjectTextEdit);
            this.Controls.Add(this.AlertsDescriptionLabel);
            this.Controls.Add(this.SendAlertComboEdit);
            this.Controls.Add(this.AlertsLabel);
            this.Controls.Add(this.LineSeparatorPictureBox4);
            this.Controls.Add(this.FileConversionLabel);
            this.Controls.Add(this.ExchangeNameLabel);
            this.Controls.Add(this.ExchangeTypePictureBox);
            this.Controls.Add(this.checkImagetoPdfConversion);
            this.Controls.Add(this.checkOfcPDFConversion);
            this.Name = "UpdatePermissionView";
            this.Size = new System.Drawing.Size(554, 304);
            this.Load += new System.EventHandler(this.UpdatePermission_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OverrideAlertPreferenceCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkOfcPDFConversion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkImagetoPdfConversion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeTypePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultAlertMessageCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultAlertSubjectCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertMessageMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertSubjectTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendAlertComboEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LineSeparatorPictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl ExchangeNameLabel;
        private System.Windows.Forms.PictureBox ExchangeTypePictureBox;
        private DevExpress.XtraEditors.LabelControl FileConversionLabel;
        private DevExpress.XtraEditors.CheckEdit DefaultAlertMessageCheckEdit;
        private DevExpress.XtraEditors.CheckEdit DefaultAlertSubjectCheckEdit;
        private DevExpress.XtraEditors.MemoEdit CustomAlertMessageMemoEdit;
        private DevExpress.XtraEditors.TextEdit CustomAlertSubjectTextEdit;
        private DevExpress.XtraEditors.LabelControl AlertsDescriptionLabel;
        private DevExpress.XtraEditors.ImageComboBoxEdit SendAlertComboEdit;
        private DevExpress.XtraEditors.LabelControl AlertsLabel;
        private System.Windows.Forms.PictureBox LineSeparatorPictureBox4;
        private DevExpress.XtraEditors.CheckEdit checkOfcPDFConversion;
        private DevExpress.XtraEditors.CheckEdit checkImagetoPdfConversion;
        private System.Windows.Forms.ErrorProvider AlertErrorProvider;
        private DevExpress.XtraEditors.CheckEdit OverrideAlertPreferenceCheckEdit;

    }
}
