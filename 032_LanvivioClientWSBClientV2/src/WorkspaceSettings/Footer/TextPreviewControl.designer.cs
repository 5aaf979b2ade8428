namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    partial class TextPreviewControl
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
            this.PreviewTextLabel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // PreviewTextLabel
            // 
            this.PreviewTextLabel.AutoEllipsis = true;
            this.PreviewTextLabel.AutoSize = true;
            this.PreviewTextLabel.Location = new System.Drawing.Point(3, 0);
            this.PreviewTextLabel.Name = "PreviewTextLabel";
            this.PreviewTextLabel.Size = new System.Drawing.Size(0, 13);
            this.PreviewTextLabel.TabIndex = 0;
            this.PreviewTextLabel.DoubleClick += new System.EventHandler(this.PreviewTextLabel_DoubleClick);
            this.PreviewTextLabel.Click += new System.EventHandler(this.PreviewTextLabel_DoubleClick);
            // 
            // TextPreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PreviewTextLabel);
            this.Name = "TextPreviewControl";
            this.Size = new System.Drawing.Size(150, 25);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <summary>
        /// The PreviewTextLabel.
        /// </summary>
        private System.Windows.Forms.Label PreviewTextLabel;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
