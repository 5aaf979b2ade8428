namespace Lanvivio.InstallComponents
{
    partial class Wait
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
            this.lblWait = new System.Windows.Forms.Label();
            this.grpWait = new System.Windows.Forms.GroupBox();
            this.prgWait = new System.Windows.Forms.ProgressBar();
            this.grpWait.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblWait
            // 
            this.lblWait.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWait.Location = new System.Drawing.Point(19, 26);
            this.lblWait.Name = "lblWait";
            this.lblWait.Size = new System.Drawing.Size(327, 55);
            this.lblWait.TabIndex = 0;
            this.lblWait.Text = "Downloading. Please wait...";
            // 
            // grpWait
            // 
            this.grpWait.Controls.Add(this.prgWait);
            this.grpWait.Controls.Add(this.lblWait);
            this.grpWait.Location = new System.Drawing.Point(22, 12);
            this.grpWait.Name = "grpWait";
            this.grpWait.Size = new System.Drawing.Size(367, 134);
            this.grpWait.TabIndex = 1;
            this.grpWait.TabStop = false;
            // 
            // prgWait
            // 
            this.prgWait.Location = new System.Drawing.Point(22, 91);
            this.prgWait.MarqueeAnimationSpeed = 50;
            this.prgWait.Name = "prgWait";
            this.prgWait.Size = new System.Drawing.Size(324, 23);
            this.prgWait.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.prgWait.TabIndex = 1;
            // 
            // Wait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(406, 160);
            this.Controls.Add(this.grpWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Wait";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lanvivio Designer";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Wait_Load);
            this.grpWait.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblWait;
        private System.Windows.Forms.GroupBox grpWait;
        private System.Windows.Forms.ProgressBar prgWait;
    }
}
