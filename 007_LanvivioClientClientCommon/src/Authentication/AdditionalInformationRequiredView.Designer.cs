namespace Lanvivio.Client.ClientCommon.Authentication
{
    partial class AdditionalInformationRequiredView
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
            this.AuthCodeLabel = new System.Windows.Forms.Label();
            this.CancelButton = new System.Windows.Forms.Button();
            this.SendCodeButton = new System.Windows.Forms.Button();
            this.FlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // AuthCodeLabel
            // 
            this.AuthCodeLabel.Location = new System.Drawing.Point(12, 8);
            this.AuthCodeLabel.Name = "AuthCodeLabel";
            this.AuthCodeLabel.Size = new System.Drawing.Size(246, 47);
            this.AuthCodeLabel.TabIndex = 6;
            this.AuthCodeLabel.Text = "An authentication code is required. Please select a delivery method for the code. Standard text messaging rates may apply.";
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(12, 194);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(64, 23);
            this.CancelButton.TabIndex = 5;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // SendCodeButton
            // 
            this.SendCodeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.SendCodeButton.Location = new System.Drawing.Point(167, 194);
            this.SendCodeButton.Name = "SendCodeButton";
            this.SendCodeButton.Size = new System.Drawing.Size(91, 23);
            this.SendCodeButton.TabIndex = 6;
            this.SendCodeButton.Text = "SEND CODE";
            this.SendCodeButton.UseVisualStyleBackColor = true;
            this.SendCodeButton.Click += new System.EventHandler(this.SendCodeButton_Click);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.FlowLayoutPanel.Location = new System.Drawing.Point(12, 56);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size =new System.Drawing.Size(246, 132);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // AdditionalInformationRequiredView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(268, 218);
            this.Controls.Add(this.FlowLayoutPanel);
            this.Controls.Add(this.SendCodeButton);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.AuthCodeLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = global::Lanvivio.Client.ClientCommon.Properties.Resource.IL;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdditionalInformationRequiredView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Additional Information Required";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AdditionalInformationRequiredView_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label AuthCodeLabel;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button SendCodeButton;
        private System.Windows.Forms.FlowLayoutPanel FlowLayoutPanel;
    }
}
