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
            this.picBird = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picBird)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // wsbVersionLabel
            // 
            this.wsbVersionLabel.Appearance.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.wsbVersionLabel.Appearance.ForeColor = System.Drawing.Color.White;
            this.wsbVersionLabel.Appearance.Options.UseFont = true;
            this.wsbVersionLabel.Appearance.Options.UseForeColor = true;
            this.wsbVersionLabel.Location = new System.Drawing.Point(35, 158);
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
            this.copyRightLabel.Location = new System.Drawing.Point(105, 220);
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
            this.userAgmntLabel.Location = new System.Drawing.Point(105, 235);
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
            this.pdfTranLabel.Location = new System.Drawing.Point(105, 250);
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
            this.AppTitleLabel.Location = new System.Drawing.Point(28, 122);
            this.AppTitleLabel.Name = "AppTitleLabel";
            this.AppTitleLabel.Size = new System.Drawing.Size(537, 32);
            this.AppTitleLabel.TabIndex = 9;
            this.AppTitleLabel.Text = "Lanvivio Designer";
            // 
            // picBird
            // 
            this.picBird.BackColor = System.Drawing.Color.Transparent;
            this.picBird.Image = global::Lanvivio.Client.WSBClientV2.Properties.Resources.ALNOLIO_IL_Logo;
            this.picBird.Location = new System.Drawing.Point(35, 12);
            this.picBird.Name = "picBird";
            this.picBird.Size = new System.Drawing.Size(154, 57);
            this.picBird.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBird.TabIndex = 10;
            this.picBird.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = global::Lanvivio.Client.WSBClientV2.Properties.Resources.IL_Logo;
            this.pictureBox2.Location = new System.Drawing.Point(31, 213);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(66, 56);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 11;
            this.pictureBox2.TabStop = false;
            // 
            // AboutView
            // 
            this.Appearance.BackColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 297);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.picBird);
            this.Controls.Add(this.userAgmntLabel);
            this.Controls.Add(this.AppTitleLabel);
            this.Controls.Add(this.pdfTranLabel);
            this.Controls.Add(this.copyRightLabel);
            this.Controls.Add(this.wsbVersionLabel);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = global::Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutView";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AboutView";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.AboutView_Load);
            this.Click += new System.EventHandler(this.AboutView_Click);
            ((System.ComponentModel.ISupportInitialize)(this.picBird)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl wsbVersionLabel;
        private DevExpress.XtraEditors.LabelControl copyRightLabel;
        private DevExpress.XtraEditors.LabelControl userAgmntLabel;
        private DevExpress.XtraEditors.LabelControl pdfTranLabel;
        private System.Windows.Forms.Label AppTitleLabel;
        private System.Windows.Forms.PictureBox picBird;
        private System.Windows.Forms.PictureBox pictureBox2;
    }
}
