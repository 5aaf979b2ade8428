namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    partial class FooterImageControl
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TestURLButton = new DevExpress.XtraEditors.SimpleButton();
            this.AddUrlButton = new DevExpress.XtraEditors.SimpleButton();
            this.ReplaceButton = new DevExpress.XtraEditors.SimpleButton();
            this.ImageURLTextEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.ImagePathTextEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.ImageURLLabel = new System.Windows.Forms.Label();
            this.ImageLabel = new System.Windows.Forms.Label();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ImageURLTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagePathTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // TestURLButton
            // 
            this.TestURLButton.Enabled = false;
            this.TestURLButton.Location = new System.Drawing.Point(434, 25);
            this.TestURLButton.Name = "TestURLButton";
            this.TestURLButton.Size = new System.Drawing.Size(91, 22);
            this.TestURLButton.TabIndex = 27;
            this.TestURLButton.Text = "Test URL";
            this.TestURLButton.Click += new System.EventHandler(this.TestURLButton_Click);
            // 
            // AddUrlButton
            // 
            this.AddUrlButton.Enabled = false;
            this.AddUrlButton.Location = new System.Drawing.Point(435, 1);
            this.AddUrlButton.Name = "AddUrlButton";
            this.AddUrlButton.Size = new System.Drawing.Size(90, 22);
            this.AddUrlButton.TabIndex = 26;
            this.AddUrlButton.Text = "Add URL";
            this.AddUrlButton.Click += new System.EventHandler(this.AddUrlButton_Click);
            // 
            // ReplaceButton
            // 
            this.ReplaceButton.Location = new System.Drawing.Point(346, 1);
            this.ReplaceButton.Name = "ReplaceButton";
            this.ReplaceButton.Size = new System.Drawing.Size(87, 22);
            this.ReplaceButton.TabIndex = 25;
            this.ReplaceButton.Text = "Browse...";
            this.ReplaceButton.Click += new System.EventHandler(this.ReplaceButton_Click);
            // 
            // ImageURLTextEdit
            // 
            this.ImageURLTextEdit.Location = new System.Drawing.Point(144, 25);
            this.ImageURLTextEdit.Name = "ImageURLTextEdit";
            this.ImageURLTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.ImageURLTextEdit.Properties.MaxLength = 255;
            this.ImageURLTextEdit.Size = new System.Drawing.Size(288, 21);
            this.ImageURLTextEdit.TabIndex = 24;
            this.ImageURLTextEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ImageURLTextEdit_ButtonClick);
            this.ImageURLTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ImageURLTextEdit_Validating);
            this.ImageURLTextEdit.EditValueChanged += new System.EventHandler(this.ImageURLTextEdit_EditValueChanged);
            this.ImageURLTextEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ImageURLTextEdit_ButtonClick);
            // 
            // ImagePathTextEdit
            // 
            this.ImagePathTextEdit.Location = new System.Drawing.Point(72, 2);
            this.ImagePathTextEdit.Name = "ImagePathTextEdit";
            this.ImagePathTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.ImagePathTextEdit.Properties.ReadOnly = true;
            this.ImagePathTextEdit.Size = new System.Drawing.Size(272, 21);
            this.ImagePathTextEdit.TabIndex = 23;
            this.ImagePathTextEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ImagePathTextEdit_ButtonClick);
            this.ImagePathTextEdit.EditValueChanged += new System.EventHandler(this.ImagePathTextEdit_EditValueChanged);
            this.ImagePathTextEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ImagePathTextEdit_ButtonClick);
            // 
            // ImageURLLabel
            // 
            this.ImageURLLabel.AutoEllipsis = true;
            this.ImageURLLabel.Location = new System.Drawing.Point(3, 28);
            this.ImageURLLabel.Name = "ImageURLLabel";
            this.ImageURLLabel.Size = new System.Drawing.Size(140, 13);
            this.ImageURLLabel.TabIndex = 22;
            this.ImageURLLabel.Text = "Image 1 URL:";
            this.ImageURLLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ImageLabel
            // 
            this.ImageLabel.Location = new System.Drawing.Point(3, 5);
            this.ImageLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ImageLabel.Name = "ImageLabel";
            this.ImageLabel.Size = new System.Drawing.Size(66, 13);
            this.ImageLabel.TabIndex = 21;
            this.ImageLabel.Text = "Image 1:";
            this.ImageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // FooterImageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TestURLButton);
            this.Controls.Add(this.AddUrlButton);
            this.Controls.Add(this.ReplaceButton);
            this.Controls.Add(this.ImageURLTextEdit);
            this.Controls.Add(this.ImagePathTextEdit);
            this.Controls.Add(this.ImageURLLabel);
            this.Controls.Add(this.ImageLabel);
            this.Name = "FooterImageControl";
            this.Size = new System.Drawing.Size(525, 25);
            ((System.ComponentModel.ISupportInitialize)(this.ImageURLTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagePathTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton TestURLButton;
        private DevExpress.XtraEditors.SimpleButton AddUrlButton;
        private DevExpress.XtraEditors.SimpleButton ReplaceButton;
        private DevExpress.XtraEditors.ButtonEdit ImageURLTextEdit;
        private DevExpress.XtraEditors.ButtonEdit ImagePathTextEdit;
        private System.Windows.Forms.Label ImageURLLabel;
        private System.Windows.Forms.Label ImageLabel;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
    }
}
