namespace Lanvivio.Client.WSBClientV2.Auto_Updater
{
    partial class AutoUpdateForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoUpdateForm));
            this.pictureIcon = new DevExpress.XtraEditors.PictureEdit();
            this.labelMessage = new DevExpress.XtraEditors.LabelControl();
            this.checkRemind = new DevExpress.XtraEditors.CheckEdit();
            this.btnYes = new DevExpress.XtraEditors.SimpleButton();
            this.btnNo = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIcon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRemind.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureIcon
            // 
            this.pictureIcon.Location = new System.Drawing.Point(17, 16);
            this.pictureIcon.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pictureIcon.Name = "pictureIcon";
            this.pictureIcon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureIcon.Size = new System.Drawing.Size(43, 39);
            this.pictureIcon.TabIndex = 0;
            // 
            // labelMessage
            // 
            this.labelMessage.Appearance.Options.UseTextOptions = true;
            this.labelMessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelMessage.Location = new System.Drawing.Point(68, 16);
            this.labelMessage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(655, 94);
            this.labelMessage.TabIndex = 1;
            this.labelMessage.Text = resources.GetString("labelMessage.Text");
            // 
            // checkRemind
            // 
            this.checkRemind.Location = new System.Drawing.Point(89, 117);
            this.checkRemind.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkRemind.Name = "checkRemind";
            this.checkRemind.Properties.Caption = "Don't remind me again.";
            this.checkRemind.Size = new System.Drawing.Size(363, 21);
            this.checkRemind.TabIndex = 2;
            // 
            // btnYes
            // 
            this.btnYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnYes.Location = new System.Drawing.Point(497, 172);
            this.btnYes.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(100, 28);
            this.btnYes.TabIndex = 4;
            this.btnYes.Text = "Yes";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.Location = new System.Drawing.Point(605, 172);
            this.btnNo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(100, 28);
            this.btnNo.TabIndex = 5;
            this.btnNo.Text = "No";
            // 
            // AutoUpdateForm
            // 
            this.AcceptButton = this.btnYes;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnNo;
            this.ClientSize = new System.Drawing.Size(739, 222);
            this.ControlBox = false;
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.checkRemind);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.pictureIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = global::Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "AutoUpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AutoUpadateForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureIcon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRemind.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PictureEdit pictureIcon;
        private DevExpress.XtraEditors.LabelControl labelMessage;
        private DevExpress.XtraEditors.CheckEdit checkRemind;
        private DevExpress.XtraEditors.SimpleButton btnYes;
        private DevExpress.XtraEditors.SimpleButton btnNo;
    }
}
