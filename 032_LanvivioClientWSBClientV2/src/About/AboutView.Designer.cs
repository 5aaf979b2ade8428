using Lanvivio.Common.ILResources;
namespace Lanvivio.Client.WSBClientV2.About
{
    partial class AboutView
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
            this.wsbVersionLabel = new DevExpress.XtraEditors.LabelControl();
            this.copyRightLabel = new DevExpress.XtraEditors.LabelControl();
            this.userAgmntLabel = new DevExpress.XtraEditors.LabelControl();
            this.pdfTranLabel = new DevExpress.XtraEditors.LabelControl();
            this.AppTitleLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // wsbVersionLabel
            // 
            this.wsbVersionLabel.Appearance.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.wsbVersionLabel.Appearance.ForeColor = System.Drawing.Color.White;
            this.wsbVersionLabel.Appearance.Options.UseFont = true;
            this.wsbVersionLabel.Appearance.Options.UseForeColor = true;
            this.wsbVersionLabel.Location = new System.Drawing.Point(52, 184);
            this.wsbVersionLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.wsbVersionLabel.Name = "wsbVersionLabel";
            this.wsbVersionLabel.Size = new System.Drawing.Size(84, 18);
            this.wsbVersionLabel.TabIndex = 0;
            this.wsbVersionLabel.Text = "Version: 3.7";
            // 
            // copyRightLabel
            // 
            this.copyRightLabel.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.copyRightLabel.Appearance.ForeColor = System.Drawing.Color.White;
            this.copyRightLabel.Appearance.Options.UseFont = true;
            this.copyRightLabel.Appearance.Options.UseForeColor = true;
            this.copyRightLabel.Location = new System.Drawing.Point(120, 322);
            this.copyRightLabel.Margin = new System.Windows.Forms.Padding(0);
            this.copyRightLabel.Name = "copyRightLabel";
            this.copyRightLabel.Size = new System.Drawing.Size(52, 15);
            this.copyRightLabel.TabIndex = 1;
            this.copyRightLabel.Text = "Copyright";
            // 
            // userAgmntLabel
            // 
            this.userAgmntLabel.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.userAgmntLabel.Appearance.ForeColor = System.Drawing.Color.White;
            this.userAgmntLabel.Appearance.Options.UseFont = true;
            this.userAgmntLabel.Appearance.Options.UseForeColor = true;
            this.userAgmntLabel.Location = new System.Drawing.Point(120, 343);
            this.userAgmntLabel.Margin = new System.Windows.Forms.Padding(0);
            this.userAgmntLabel.Name = "userAgmntLabel";
            this.userAgmntLabel.Size = new System.Drawing.Size(86, 15);
            this.userAgmntLabel.TabIndex = 3;
            this.userAgmntLabel.Tag = "";
            this.userAgmntLabel.Text = "Use Agreement";
            // 
            // pdfTranLabel
            // 
            this.pdfTranLabel.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.pdfTranLabel.Appearance.ForeColor = System.Drawing.Color.White;
            this.pdfTranLabel.Appearance.Options.UseFont = true;
            this.pdfTranLabel.Appearance.Options.UseForeColor = true;
            this.pdfTranLabel.Location = new System.Drawing.Point(120, 365);
            this.pdfTranLabel.Margin = new System.Windows.Forms.Padding(0);
            this.pdfTranLabel.Name = "pdfTranLabel";
            this.pdfTranLabel.Size = new System.Drawing.Size(38, 15);
            this.pdfTranLabel.TabIndex = 4;
            this.pdfTranLabel.Tag = "";
            this.pdfTranLabel.Text = "Label1";
            // 
            // AppTitleLabel
            // 
            this.AppTitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.AppTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.AppTitleLabel.ForeColor = System.Drawing.Color.White;
            this.AppTitleLabel.Location = new System.Drawing.Point(40, 132);
            this.AppTitleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.AppTitleLabel.Name = "AppTitleLabel";
            this.AppTitleLabel.Size = new System.Drawing.Size(764, 47);
            this.AppTitleLabel.TabIndex = 9;
            this.AppTitleLabel.Text = "Lanvivio Designer";
            // 
            // AboutView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BackgroundImage = global::Lanvivio.Client.WSBClientV2.Properties.Resources.Splash;
            this.ClientSize = new System.Drawing.Size(900, 434);
            this.ControlBox = false;
            this.Controls.Add(this.userAgmntLabel);
            this.Controls.Add(this.AppTitleLabel);
            this.Controls.Add(this.pdfTranLabel);
            this.Controls.Add(this.copyRightLabel);
            this.Controls.Add(this.wsbVersionLabel);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = Properties.Resources.IL;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutView";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AboutView";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.AboutView_Load);
            this.Click += new System.EventHandler(this.AboutView_Click);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.LabelControl wsbVersionLabel;
        private DevExpress.XtraEditors.LabelControl copyRightLabel;
        private DevExpress.XtraEditors.LabelControl userAgmntLabel;
        private DevExpress.XtraEditors.LabelControl pdfTranLabel;
        private System.Windows.Forms.Label AppTitleLabel;

    }
}
