using System.Windows.Forms;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    partial class FooterPreview
    {
        #region Private Variables
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private FlowLayoutPanel FooterPreviewFlowLayoutPanel;
        private FooterPreviewPresenter presenter;
        #endregion

        #region Component Designer generated code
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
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
            this.FooterPreviewFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FooterPreviewFlowLayoutPanel.Name = "FooterPreviewFlowLayoutPanel";
            this.FooterPreviewFlowLayoutPanel.Size = new System.Drawing.Size(891, 80);
            this.FooterPreviewFlowLayoutPanel.TabIndex = 0;
            //
            // FooterPreview
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(891, 80);
            this.Controls.Add(this.FooterPreviewFlowLayoutPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("FooterPreview.IconOptions.Icon")));
            this.IconOptions.Image = global::Lanvivio.Client.WSBClientV2.Properties.Resources.IDCard;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FooterPreview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Footer Preview";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
