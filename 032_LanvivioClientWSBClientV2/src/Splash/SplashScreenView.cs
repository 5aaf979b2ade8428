using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.WSBClientV2.Splash
{
	public class SplashScreenView : XtraForm
	{
		private IContainer components;

		private LabelControl wsbVersionLabel;
		private LabelControl userAgmntLabel;
		private LabelControl copyRightLabel;
		private PictureBox pictureBox1;
		private Label AppTitleLabel;
		private PictureBox picBird;

		public SplashScreenView()
		{
			InitializeComponent();
		}
		private void SplashScreenView_Load(Object sender, EventArgs e)
		{
			// This replaces the designer size of 598 by 301 with the size of the background image.
			// It relies on the background image that InitializeComponent assigns.
			ClientSize = BackgroundImage.Size;
			copyRightLabel.Text = ILResources.GetString("ABV_CopyRight") + " " + ILResources.GetString("ABV_RightsResv");
			userAgmntLabel.Text = ILResources.GetString("ABV_EULA");
			// The title resource depends on whether file splitting is enabled.
			if (CommonUtilities.IsFileSplitEnabled)
			{
				AppTitleLabel.Text = ILResources.GetString("ILWorkspaceBuilderWithFS");
			}
			else
			{
				AppTitleLabel.Text = ILResources.GetString("ILWorkspaceBuilder");
			}
			AppTitleLabel.Refresh();
			Version version = (Assembly.GetExecutingAssembly().GetName().Version);
			// The localised format string receives Major, Minor, Build and Revision as arguments 0
			// to 3.
			wsbVersionLabel.Text = String.Format((ILResources.GetString("ABV_Version")), version.Major, version.Minor, version.Build, version.Revision);
			wsbVersionLabel.Visible = true;
			wsbVersionLabel.Refresh();
		}

		protected override void Dispose(Boolean disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.wsbVersionLabel = new DevExpress.XtraEditors.LabelControl();
			this.userAgmntLabel = new DevExpress.XtraEditors.LabelControl();
			this.copyRightLabel = new DevExpress.XtraEditors.LabelControl();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.AppTitleLabel = new System.Windows.Forms.Label();
			this.picBird = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picBird)).BeginInit();
			this.SuspendLayout();
			// 
			// wsbVersionLabel
			// 
			this.wsbVersionLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.wsbVersionLabel.Appearance.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.wsbVersionLabel.Appearance.ForeColor = System.Drawing.Color.White;
			this.wsbVersionLabel.Appearance.Options.UseBackColor = true;
			this.wsbVersionLabel.Appearance.Options.UseFont = true;
			this.wsbVersionLabel.Appearance.Options.UseForeColor = true;
			this.wsbVersionLabel.Location = new System.Drawing.Point(36, 180);
			this.wsbVersionLabel.Name = "wsbVersionLabel";
			this.wsbVersionLabel.Size = new System.Drawing.Size(54, 18);
			this.wsbVersionLabel.TabIndex = 0;
			this.wsbVersionLabel.Text = "Version";
			// 
			// userAgmntLabel
			// 
			this.userAgmntLabel.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.userAgmntLabel.Appearance.ForeColor = System.Drawing.Color.White;
			this.userAgmntLabel.Appearance.Options.UseFont = true;
			this.userAgmntLabel.Appearance.Options.UseForeColor = true;
			this.userAgmntLabel.Location = new System.Drawing.Point(80, 274);
			this.userAgmntLabel.Margin = new System.Windows.Forms.Padding(0);
			this.userAgmntLabel.Name = "userAgmntLabel";
			this.userAgmntLabel.Size = new System.Drawing.Size(200, 15);
			this.userAgmntLabel.TabIndex = 6;
			this.userAgmntLabel.Text = "Use subject to End User Agreement.";
			// 
			// copyRightLabel
			// 
			this.copyRightLabel.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.copyRightLabel.Appearance.ForeColor = System.Drawing.Color.White;
			this.copyRightLabel.Appearance.Options.UseFont = true;
			this.copyRightLabel.Appearance.Options.UseForeColor = true;
			this.copyRightLabel.Location = new System.Drawing.Point(80, 254);
			this.copyRightLabel.Margin = new System.Windows.Forms.Padding(0);
			this.copyRightLabel.Name = "copyRightLabel";
			this.copyRightLabel.Size = new System.Drawing.Size(118, 15);
			this.copyRightLabel.TabIndex = 4;
			this.copyRightLabel.Text = "© 2022 Lanvivio, Inc.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = global::Lanvivio.Client.WSBClientV2.Properties.Resources.loading;
			this.pictureBox1.Location = new System.Drawing.Point(461, 178);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(71, 16);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 7;
			this.pictureBox1.TabStop = false;
			// 
			// AppTitleLabel
			// 
			this.AppTitleLabel.BackColor = System.Drawing.Color.Transparent;
			this.AppTitleLabel.Font = new System.Drawing.Font("Planer Medium", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.AppTitleLabel.ForeColor = System.Drawing.Color.White;
			this.AppTitleLabel.Location = new System.Drawing.Point(28, 136);
			this.AppTitleLabel.Name = "AppTitleLabel";
			this.AppTitleLabel.Size = new System.Drawing.Size(558, 36);
			this.AppTitleLabel.TabIndex = 8;
			this.AppTitleLabel.Text = "Lanvivio Designer";
			// 
			// picBird
			// 
			this.picBird.BackColor = System.Drawing.Color.Transparent;
			this.picBird.Image = global::Lanvivio.Client.WSBClientV2.Properties.Resources.IDCard;
			this.picBird.Location = new System.Drawing.Point(34, 60);
			this.picBird.Name = "picBird";
			this.picBird.Size = new System.Drawing.Size(55, 50);
			this.picBird.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picBird.TabIndex = 9;
			this.picBird.TabStop = false;
			// 
			// SplashScreenView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImageLayoutStore = System.Windows.Forms.ImageLayout.Tile;
			this.BackgroundImageStore = global::Lanvivio.Client.WSBClientV2.Properties.Resources.Splash;
			this.ClientSize = new System.Drawing.Size(598, 301);
			this.ControlBox = false;
			this.Controls.Add(this.picBird);
			this.Controls.Add(this.AppTitleLabel);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.userAgmntLabel);
			this.Controls.Add(this.copyRightLabel);
			this.Controls.Add(this.wsbVersionLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = global::Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SplashScreenView";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SplashScreen";
			this.Load += new System.EventHandler(this.SplashScreenView_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picBird)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
