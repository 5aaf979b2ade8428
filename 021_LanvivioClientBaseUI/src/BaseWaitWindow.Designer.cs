namespace Lanvivio.Client.BaseUI
{
    partial class BaseWaitWindow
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseWaitWindow));
            this.WaitPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.WaitLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.WaitPictureEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // WaitPictureEdit
            // 
            this.WaitPictureEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.WaitPictureEdit.EditValue = global::Lanvivio.Client.BaseUI.Properties.Resources.loading;
            this.WaitPictureEdit.Location = new System.Drawing.Point(0, 50);
            this.WaitPictureEdit.Name = "WaitPictureEdit";
            this.WaitPictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.WaitPictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.WaitPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.WaitPictureEdit.Properties.ReadOnly = true;
            this.WaitPictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            this.WaitPictureEdit.Size = new System.Drawing.Size(252, 60);
            this.WaitPictureEdit.TabIndex = 1;
            // 
            // WaitLabel
            // 
            this.WaitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.WaitLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.WaitLabel.Location = new System.Drawing.Point(44, 23);
            this.WaitLabel.Name = "WaitLabel";
            this.WaitLabel.Size = new System.Drawing.Size(173, 13);
            this.WaitLabel.TabIndex = 2;
            this.WaitLabel.Text = "we are processing your information.";
            // 
            // BaseWaitWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(252, 110);
            this.ControlBox = false;
            this.Controls.Add(this.WaitLabel);
            this.Controls.Add(this.WaitPictureEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = global::Lanvivio.Client.BaseUI.Properties.Resources.IL;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseWaitWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Please wait...";
            this.Shown += new System.EventHandler(this.BaseWaitWindow_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BaseWaitWindow_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.WaitPictureEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.PictureEdit WaitPictureEdit;
        private DevExpress.XtraEditors.LabelControl WaitLabel;
    }
}
