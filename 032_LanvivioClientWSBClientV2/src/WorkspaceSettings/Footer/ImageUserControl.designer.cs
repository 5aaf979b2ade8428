namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    partial class ImageUserControl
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
            this.CurrentPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.CurrentPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // CurrentPictureBox
            // 
            this.CurrentPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CurrentPictureBox.Location = new System.Drawing.Point(0, 0);
            this.CurrentPictureBox.Name = "CurrentPictureBox";
            this.CurrentPictureBox.Size = new System.Drawing.Size(65, 25);
            this.CurrentPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.CurrentPictureBox.TabIndex = 0;
            this.CurrentPictureBox.TabStop = false;
            this.CurrentPictureBox.Click += new System.EventHandler(this.CurrentPictureBox_Click);
            // 
            // ImageUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CurrentPictureBox);
            this.Name = "ImageUserControl";
            this.Size = new System.Drawing.Size(65, 25);
            ((System.ComponentModel.ISupportInitialize)(this.CurrentPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox CurrentPictureBox;
    }
}
