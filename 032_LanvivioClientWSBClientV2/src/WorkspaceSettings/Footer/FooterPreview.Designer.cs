namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    partial class FooterPreview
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
            if (disposing)
            {
                presenter.RemoveHandlers();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FooterPreview));
            this.FooterPreviewFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // FooterPreviewFlowLayoutPanel
            // 
            this.FooterPreviewFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FooterPreviewFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.FooterPreviewFlowLayoutPanel.Name = "FooterPreviewFlowLayoutPanel";
            this.FooterPreviewFlowLayoutPanel.Size = new System.Drawing.Size(764, 65);
            this.FooterPreviewFlowLayoutPanel.TabIndex = 0;
            // 
            // FooterPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(764, 65);
            this.Controls.Add(this.FooterPreviewFlowLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FooterPreview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Footer Preview";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel FooterPreviewFlowLayoutPanel;
    }
}
