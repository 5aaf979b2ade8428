namespace Lanvivio.ConfigManagerUI.Views
{
    partial class GroupAttributesControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelAttrLabel;
        private System.Windows.Forms.Label labelAttrValue;
        private System.Windows.Forms.TextBox textBoxAttrLabel;
        private System.Windows.Forms.TextBox textBoxAttrValue;
        private System.Windows.Forms.LinkLabel linkLabelAdd;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelAttrLabel = new System.Windows.Forms.Label();
            this.labelAttrValue = new System.Windows.Forms.Label();
            this.textBoxAttrLabel = new System.Windows.Forms.TextBox();
            this.textBoxAttrValue = new System.Windows.Forms.TextBox();
            this.linkLabelAdd = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // labelAttrLabel
            // 
            this.labelAttrLabel.AutoSize = true;
            this.labelAttrLabel.ForeColor = System.Drawing.Color.Black;
            this.labelAttrLabel.Location = new System.Drawing.Point(5, 5);
            this.labelAttrLabel.Name = "labelAttrLabel";
            this.labelAttrLabel.Size = new System.Drawing.Size(88, 16);
            this.labelAttrLabel.TabIndex = 0;
            this.labelAttrLabel.Text = "Attribute Label:";
            // 
            // labelAttrValue
            // 
            this.labelAttrValue.AutoSize = true;
            this.labelAttrValue.ForeColor = System.Drawing.Color.Black;
            this.labelAttrValue.Location = new System.Drawing.Point(5, 39);
            this.labelAttrValue.Name = "labelAttrValue";
            this.labelAttrValue.Size = new System.Drawing.Size(86, 16);
            this.labelAttrValue.TabIndex = 1;
            this.labelAttrValue.Text = "Attribute Value:";
            // 
            // textBoxAttrLabel
            // 
            this.textBoxAttrLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxAttrLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxAttrLabel.ForeColor = System.Drawing.Color.Black;
            this.textBoxAttrLabel.Location = new System.Drawing.Point(131, 1);
            this.textBoxAttrLabel.Name = "textBoxAttrLabel";
            this.textBoxAttrLabel.Size = new System.Drawing.Size(233, 22);
            this.textBoxAttrLabel.TabIndex = 2;
            this.textBoxAttrLabel.TextChanged += new System.EventHandler(this.textBoxNotBlank_TextChanged);
            // 
            // textBoxAttrValue
            // 
            this.textBoxAttrValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxAttrValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxAttrValue.ForeColor = System.Drawing.Color.Black;
            this.textBoxAttrValue.Location = new System.Drawing.Point(131, 35);
            this.textBoxAttrValue.Name = "textBoxAttrValue";
            this.textBoxAttrValue.Size = new System.Drawing.Size(234, 22);
            this.textBoxAttrValue.TabIndex = 3;
            this.textBoxAttrValue.TextChanged += new System.EventHandler(this.tx_TextChanged);
            // 
            // linkLabelAdd
            // 
            this.linkLabelAdd.AutoSize = true;
            this.linkLabelAdd.Location = new System.Drawing.Point(127, 69);
            this.linkLabelAdd.Name = "linkLabelAdd";
            this.linkLabelAdd.Size = new System.Drawing.Size(99, 16);
            this.linkLabelAdd.TabIndex = 4;
            this.linkLabelAdd.TabStop = true;
            this.linkLabelAdd.Text = "Add another value";
            this.linkLabelAdd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAdd_LinkClicked);
            // 
            // GroupAttributesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.linkLabelAdd);
            this.Controls.Add(this.textBoxAttrValue);
            this.Controls.Add(this.textBoxAttrLabel);
            this.Controls.Add(this.labelAttrValue);
            this.Controls.Add(this.labelAttrLabel);
            this.Font = new System.Drawing.Font("Barlow", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "GroupAttributesControl";
            this.Size = new System.Drawing.Size(367, 98);
            this.EnabledChanged += new System.EventHandler(this.GroupAttributesControl_EnabledChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
