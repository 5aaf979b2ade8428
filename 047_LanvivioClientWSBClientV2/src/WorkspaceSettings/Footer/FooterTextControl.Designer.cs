namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    partial class FooterTextControl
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
            this.TestURLButton = new DevExpress.XtraEditors.SimpleButton();
            this.AddUrlButton = new DevExpress.XtraEditors.SimpleButton();
            this.TextURLTextEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.FooterTextEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.ImageURLLabel = new System.Windows.Forms.Label();
            this.TextLabel = new System.Windows.Forms.Label();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.TextURLTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FooterTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // TestURLButton
            // 
            this.TestURLButton.Enabled = false;
            this.TestURLButton.Location = new System.Drawing.Point(408, 26);
            this.TestURLButton.Name = "TestURLButton";
            this.TestURLButton.Size = new System.Drawing.Size(90, 22);
            this.TestURLButton.TabIndex = 20;
            this.TestURLButton.Text = "test URL";
            this.TestURLButton.Click += new System.EventHandler(this.TestURLButton_Click);
            // 
            // AddUrlButton
            // 
            this.AddUrlButton.Enabled = false;
            this.AddUrlButton.Location = new System.Drawing.Point(408, 3);
            this.AddUrlButton.Name = "AddUrlButton";
            this.AddUrlButton.Size = new System.Drawing.Size(90, 22);
            this.AddUrlButton.TabIndex = 19;
            this.AddUrlButton.Text = "add URL";
            this.AddUrlButton.Click += new System.EventHandler(this.AddUrlButton_Click);
            // 
            // TextURLTextEdit
            // 
            this.TextURLTextEdit.Location = new System.Drawing.Point(128, 26);
            this.TextURLTextEdit.Name = "TextURLTextEdit";
            this.TextURLTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.TextURLTextEdit.Properties.MaxLength = 85;
            this.TextURLTextEdit.Size = new System.Drawing.Size(274, 21);
            this.TextURLTextEdit.TabIndex = 17;
            this.TextURLTextEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TextURLTextEdit_ButtonClick);
            this.TextURLTextEdit.Validating += new System.ComponentModel.CancelEventHandler(this.TextURLTextEdit_Validating);
            this.TextURLTextEdit.EditValueChanged += new System.EventHandler(this.TextURLTextEdit_EditValueChanged);
            this.TextURLTextEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TextURLTextEdit_ButtonClick);
            // 
            // FooterTextEdit
            // 
            this.FooterTextEdit.Location = new System.Drawing.Point(65, 3);
            this.FooterTextEdit.Name = "FooterTextEdit";
            this.FooterTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.FooterTextEdit.Properties.MaxLength = 85;
            this.FooterTextEdit.Size = new System.Drawing.Size(337, 21);
            this.FooterTextEdit.TabIndex = 16;
            this.FooterTextEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.FooterTextEdit_ButtonClick);
            this.FooterTextEdit.EditValueChanged += new System.EventHandler(this.FooterTextEdit_EditValueChanged);
            this.FooterTextEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FooterTextEdit_KeyPress);
            this.FooterTextEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FooterTextEdit_KeyDown);
            this.FooterTextEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.FooterTextEdit_ButtonClick);
            // 
            // ImageURLLabel
            // 
            this.ImageURLLabel.AutoEllipsis = true;
            this.ImageURLLabel.Location = new System.Drawing.Point(4, 29);
            this.ImageURLLabel.Name = "ImageURLLabel";
            this.ImageURLLabel.Size = new System.Drawing.Size(122, 13);
            this.ImageURLLabel.TabIndex = 15;
            this.ImageURLLabel.Text = "text 1 URL:";
            this.ImageURLLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TextLabel
            // 
            this.TextLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextLabel.Location = new System.Drawing.Point(1, 6);
            this.TextLabel.Margin = new System.Windows.Forms.Padding(0);
            this.TextLabel.Name = "TextLabel";
            this.TextLabel.Size = new System.Drawing.Size(57, 13);
            this.TextLabel.TabIndex = 14;
            this.TextLabel.Text = "text 1:";
            this.TextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // FooterTextControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TestURLButton);
            this.Controls.Add(this.AddUrlButton);
            this.Controls.Add(this.TextURLTextEdit);
            this.Controls.Add(this.FooterTextEdit);
            this.Controls.Add(this.ImageURLLabel);
            this.Controls.Add(this.TextLabel);
            this.Name = "FooterTextControl";
            this.Size = new System.Drawing.Size(500, 25);
            ((System.ComponentModel.ISupportInitialize)(this.TextURLTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FooterTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton TestURLButton;
        private DevExpress.XtraEditors.SimpleButton AddUrlButton;
        private DevExpress.XtraEditors.ButtonEdit TextURLTextEdit;
        private DevExpress.XtraEditors.ButtonEdit FooterTextEdit;
        private System.Windows.Forms.Label ImageURLLabel;
        private System.Windows.Forms.Label TextLabel;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
    }
}
