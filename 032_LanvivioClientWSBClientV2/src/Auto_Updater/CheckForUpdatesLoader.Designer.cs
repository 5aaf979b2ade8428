using Lanvivio.Common.Utilities;
using System;
using System.ComponentModel;
using System.Drawing;
using Lanvivio.Client.WSBClientV2.Properties;

namespace Lanvivio.Client.WSBClientV2.Auto_Updater
{
	public class CheckForUpdatesLoader : System.Windows.Forms.Form
	{
		private bool autoUpdateDisabled;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckForUpdatesLoader));
            this.pictLoader = new System.Windows.Forms.PictureBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblChecking = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictLoader)).BeginInit();
            this.SuspendLayout();
            // 
            // pictLoader
            // 
            this.pictLoader.Image = Lanvivio.Client.WSBClientV2.Properties.Resources.progressIcon;
            this.pictLoader.Location = new System.Drawing.Point(2, 3);
            this.pictLoader.Name = "pictLoader";
            this.pictLoader.Size = new System.Drawing.Size(70, 73);
            this.pictLoader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictLoader.TabIndex = 0;
            this.pictLoader.TabStop = false;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblVersion.Location = new System.Drawing.Point(77, 9);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(221, 25);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = "Installed Version: 5.17.0";
            // 
            // lblChecking
            // 
            this.lblChecking.AutoSize = true;
            this.lblChecking.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChecking.Location = new System.Drawing.Point(78, 44);
            this.lblChecking.Name = "lblChecking";
            this.lblChecking.Size = new System.Drawing.Size(335, 22);
            this.lblChecking.TabIndex = 2;
            this.lblChecking.Text = "Checking for new updates. Please wait...";
            // 
            // CheckForUpdatesLoader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(247, 245, 241);
            this.ClientSize = new System.Drawing.Size(712, 105);
            this.Controls.Add(this.lblChecking);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.pictLoader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckForUpdatesLoader";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lanvivio Designer";
            ((System.ComponentModel.ISupportInitialize)(this.pictLoader)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion

		private System.Windows.Forms.PictureBox pictLoader;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblChecking;
		public CheckForUpdatesLoader(bool autoUpdateDisabled)
		{
			this.autoUpdateDisabled = autoUpdateDisabled;
			this.InitializeComponent();
			this.InitializeResources();
		}


		//Initializes the form with the corersponding resourse values
		private void InitializeResources()
		{
            this.Text = Resources.ABV_Title;
			lblVersion.Text = string.Format(Resources.CFUL_InstalledVersion, CommonUtilities.GetProductVersion());
			if (autoUpdateDisabled)
			{
                lblChecking.Text = Resources.CFUL_StartingLanvivioDesigner;
			}
			else
            {
                lblChecking.Text = Resources.CFUL_CheckForUpdates;
			}
			
		}
	}
}
