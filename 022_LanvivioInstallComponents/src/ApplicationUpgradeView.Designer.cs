namespace Lanvivio.InstallComponents
{
    partial class ApplicationUpgradeView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblUpgrade;
        private System.Windows.Forms.GroupBox grpUpgrade;
        private System.Windows.Forms.ProgressBar prgUpgrade;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationUpgradeView));
            this.lblUpgrade = new System.Windows.Forms.Label();
            this.grpUpgrade = new System.Windows.Forms.GroupBox();
            this.prgUpgrade = new System.Windows.Forms.ProgressBar();
            this.grpUpgrade.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUpgrade
            // 
            this.lblUpgrade.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpgrade.Location = new System.Drawing.Point(19, 26);
            this.lblUpgrade.Name = "lblUpgrade";
            this.lblUpgrade.Size = new System.Drawing.Size(327, 55);
            this.lblUpgrade.TabIndex = 0;
            this.lblUpgrade.Text = "Lanvivio Designer is preparing for first run after upgrade. Please wait...";
            // 
            // grpUpgrade
            // 
            this.grpUpgrade.Controls.Add(this.prgUpgrade);
            this.grpUpgrade.Controls.Add(this.lblUpgrade);
            this.grpUpgrade.Location = new System.Drawing.Point(22, 12);
            this.grpUpgrade.Name = "grpUpgrade";
            this.grpUpgrade.Size = new System.Drawing.Size(367, 134);
            this.grpUpgrade.TabIndex = 1;
            this.grpUpgrade.TabStop = false;
            // 
            // prgUpgrade
            // 
            this.prgUpgrade.Location = new System.Drawing.Point(22, 91);
            this.prgUpgrade.MarqueeAnimationSpeed = 50;
            this.prgUpgrade.Name = "prgUpgrade";
            this.prgUpgrade.Size = new System.Drawing.Size(324, 23);
            this.prgUpgrade.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.prgUpgrade.TabIndex = 1;
            // 
            // ApplicationUpgradeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(406, 160);
            this.Controls.Add(this.grpUpgrade);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ApplicationUpgradeView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lanvivio Designer";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ApplicationUpgradeView_Load);
            this.grpUpgrade.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
