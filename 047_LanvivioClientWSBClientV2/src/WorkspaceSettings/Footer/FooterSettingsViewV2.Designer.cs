namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    partial class FooterSettingsViewV2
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

        private void InitializeComponent()
        {
            this.tblLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblTextLinkURL = new System.Windows.Forms.Label();
            this.lblDisplayedText = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblImages = new System.Windows.Forms.Label();
            this.lblImageLinkURL = new System.Windows.Forms.Label();
            this.selectImageControl1 = new Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer.SelectImageControl();
            this.imageLinkURLControl1 = new Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer.SelectURLControl();
            this.selectImageControl2 = new Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer.SelectImageControl();
            this.imageLinkURLControl2 = new Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer.SelectURLControl();
            this.selectImageControl3 = new Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer.SelectImageControl();
            this.imageLinkURLControl3 = new Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer.SelectURLControl();
            this.displayedTextControl1 = new Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer.SelectURLControl();
            this.displayedTextControl2 = new Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer.SelectURLControl();
            this.displayedTextControl3 = new Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer.SelectURLControl();
            this.textLinkURLControl1 = new Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer.SelectURLControl();
            this.textLinkURLControl2 = new Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer.SelectURLControl();
            this.textLinkURLControl3 = new Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer.SelectURLControl();
            this.btnPreview = new System.Windows.Forms.Button();
            this.tblLayoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblLayoutMain
            // 
            this.tblLayoutMain.ColumnCount = 2;
            this.tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayoutMain.Controls.Add(this.lblTextLinkURL, 1, 7);
            this.tblLayoutMain.Controls.Add(this.lblDisplayedText, 0, 7);
            this.tblLayoutMain.Controls.Add(this.lblDesc, 0, 1);
            this.tblLayoutMain.Controls.Add(this.lblInfo, 0, 0);
            this.tblLayoutMain.Controls.Add(this.lblImages, 0, 2);
            this.tblLayoutMain.Controls.Add(this.lblImageLinkURL, 1, 2);
            this.tblLayoutMain.Controls.Add(this.selectImageControl1, 0, 3);
            this.tblLayoutMain.Controls.Add(this.imageLinkURLControl1, 1, 3);
            this.tblLayoutMain.Controls.Add(this.selectImageControl2, 0, 4);
            this.tblLayoutMain.Controls.Add(this.imageLinkURLControl2, 1, 4);
            this.tblLayoutMain.Controls.Add(this.selectImageControl3, 0, 5);
            this.tblLayoutMain.Controls.Add(this.imageLinkURLControl3, 1, 5);
            this.tblLayoutMain.Controls.Add(this.displayedTextControl1, 0, 8);
            this.tblLayoutMain.Controls.Add(this.displayedTextControl2, 0, 9);
            this.tblLayoutMain.Controls.Add(this.displayedTextControl3, 0, 10);
            this.tblLayoutMain.Controls.Add(this.textLinkURLControl1, 1, 8);
            this.tblLayoutMain.Controls.Add(this.textLinkURLControl2, 1, 9);
            this.tblLayoutMain.Controls.Add(this.textLinkURLControl3, 1, 10);
            this.tblLayoutMain.Controls.Add(this.btnPreview, 0, 12);
            this.tblLayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutMain.Margin = new System.Windows.Forms.Padding(2);
            this.tblLayoutMain.Name = "tblLayoutMain";
            this.tblLayoutMain.RowCount = 13;
            this.tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tblLayoutMain.Size = new System.Drawing.Size(665, 436);
            this.tblLayoutMain.TabIndex = 0;
            // 
            // lblTextLinkURL
            // 
            this.lblTextLinkURL.AutoSize = true;
            this.lblTextLinkURL.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTextLinkURL.Location = new System.Drawing.Point(336, 192);
            this.lblTextLinkURL.Margin = new System.Windows.Forms.Padding(4);
            this.lblTextLinkURL.Name = "lblTextLinkURL";
            this.lblTextLinkURL.Size = new System.Drawing.Size(89, 13);
            this.lblTextLinkURL.TabIndex = 11;
            this.lblTextLinkURL.Text = "Text Link URL";
            // 
            // lblDisplayedText
            // 
            this.lblDisplayedText.AutoSize = true;
            this.lblDisplayedText.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisplayedText.Location = new System.Drawing.Point(4, 192);
            this.lblDisplayedText.Margin = new System.Windows.Forms.Padding(4);
            this.lblDisplayedText.Name = "lblDisplayedText";
            this.lblDisplayedText.Size = new System.Drawing.Size(91, 13);
            this.lblDisplayedText.TabIndex = 10;
            this.lblDisplayedText.Text = "Displayed Text";
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.tblLayoutMain.SetColumnSpan(this.lblDesc, 2);
            this.lblDesc.Location = new System.Drawing.Point(4, 25);
            this.lblDesc.Margin = new System.Windows.Forms.Padding(4);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(277, 26);
            this.lblDesc.TabIndex = 1;
            this.lblDesc.Text = "Select up to 3 images (.gif or .jpg format).\r\nThe images should be 100 pixels wid" +
    "e and 25 pixels high.";
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.tblLayoutMain.SetColumnSpan(this.lblInfo, 2);
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(4, 4);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(4);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(125, 13);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Footer Image Usage:";
            // 
            // lblImages
            // 
            this.lblImages.AutoSize = true;
            this.lblImages.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImages.Location = new System.Drawing.Point(4, 59);
            this.lblImages.Margin = new System.Windows.Forms.Padding(4);
            this.lblImages.Name = "lblImages";
            this.lblImages.Size = new System.Drawing.Size(47, 13);
            this.lblImages.TabIndex = 2;
            this.lblImages.Text = "Images";
            // 
            // lblImageLinkURL
            // 
            this.lblImageLinkURL.AutoSize = true;
            this.lblImageLinkURL.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImageLinkURL.Location = new System.Drawing.Point(336, 59);
            this.lblImageLinkURL.Margin = new System.Windows.Forms.Padding(4);
            this.lblImageLinkURL.Name = "lblImageLinkURL";
            this.lblImageLinkURL.Size = new System.Drawing.Size(98, 13);
            this.lblImageLinkURL.TabIndex = 3;
            this.lblImageLinkURL.Text = "Image Link URL";
            // 
            // selectImageControl1
            // 
            this.selectImageControl1.ImageData = null;
            this.selectImageControl1.ImageId = ((long)(0));
            this.selectImageControl1.ImageURL = null;
            this.selectImageControl1.ImageURLPath = null;
            this.selectImageControl1.Location = new System.Drawing.Point(2, 78);
            this.selectImageControl1.Margin = new System.Windows.Forms.Padding(2);
            this.selectImageControl1.Name = "selectImageControl1";
            this.selectImageControl1.OrderNumber = 0;
            this.selectImageControl1.SelectedImagePath = null;
            this.selectImageControl1.Size = new System.Drawing.Size(326, 30);
            this.selectImageControl1.TabIndex = 4;
            this.selectImageControl1.ControlImageChanged += new System.EventHandler<System.EventArgs>(this.selectImageControl1_ControlImageChanged);
            // 
            // imageLinkURLControl1
            // 
            this.imageLinkURLControl1.IsText = false;
            this.imageLinkURLControl1.Location = new System.Drawing.Point(334, 78);
            this.imageLinkURLControl1.Margin = new System.Windows.Forms.Padding(2);
            this.imageLinkURLControl1.Name = "imageLinkURLControl1";
            this.imageLinkURLControl1.OrderNumber = 0;
            this.imageLinkURLControl1.Size = new System.Drawing.Size(328, 27);
            this.imageLinkURLControl1.TabIndex = 5;
            this.imageLinkURLControl1.TextId = ((long)(0));
            this.imageLinkURLControl1.ControlTextChanged += new System.EventHandler<System.EventArgs>(this.imageLinkURLControl1_ControlTextChanged);
            // 
            // selectImageControl2
            // 
            this.selectImageControl2.ImageData = null;
            this.selectImageControl2.ImageId = ((long)(0));
            this.selectImageControl2.ImageURL = null;
            this.selectImageControl2.ImageURLPath = null;
            this.selectImageControl2.Location = new System.Drawing.Point(2, 112);
            this.selectImageControl2.Margin = new System.Windows.Forms.Padding(2);
            this.selectImageControl2.Name = "selectImageControl2";
            this.selectImageControl2.OrderNumber = 0;
            this.selectImageControl2.SelectedImagePath = null;
            this.selectImageControl2.Size = new System.Drawing.Size(328, 27);
            this.selectImageControl2.TabIndex = 6;
            this.selectImageControl2.ControlImageChanged += new System.EventHandler<System.EventArgs>(this.selectImageControl2_ControlImageChanged);
            // 
            // imageLinkURLControl2
            // 
            this.imageLinkURLControl2.IsText = false;
            this.imageLinkURLControl2.Location = new System.Drawing.Point(334, 112);
            this.imageLinkURLControl2.Margin = new System.Windows.Forms.Padding(2);
            this.imageLinkURLControl2.Name = "imageLinkURLControl2";
            this.imageLinkURLControl2.OrderNumber = 0;
            this.imageLinkURLControl2.Size = new System.Drawing.Size(328, 27);
            this.imageLinkURLControl2.TabIndex = 7;
            this.imageLinkURLControl2.TextId = ((long)(0));
            this.imageLinkURLControl2.ControlTextChanged += new System.EventHandler<System.EventArgs>(this.imageLinkURLControl2_ControlTextChanged);
            // 
            // selectImageControl3
            // 
            this.selectImageControl3.ImageData = null;
            this.selectImageControl3.ImageId = ((long)(0));
            this.selectImageControl3.ImageURL = null;
            this.selectImageControl3.ImageURLPath = null;
            this.selectImageControl3.Location = new System.Drawing.Point(2, 143);
            this.selectImageControl3.Margin = new System.Windows.Forms.Padding(2);
            this.selectImageControl3.Name = "selectImageControl3";
            this.selectImageControl3.OrderNumber = 0;
            this.selectImageControl3.SelectedImagePath = null;
            this.selectImageControl3.Size = new System.Drawing.Size(328, 27);
            this.selectImageControl3.TabIndex = 8;
            this.selectImageControl3.ControlImageChanged += new System.EventHandler<System.EventArgs>(this.selectImageControl3_ControlImageChanged);
            // 
            // imageLinkURLControl3
            // 
            this.imageLinkURLControl3.IsText = false;
            this.imageLinkURLControl3.Location = new System.Drawing.Point(334, 143);
            this.imageLinkURLControl3.Margin = new System.Windows.Forms.Padding(2);
            this.imageLinkURLControl3.Name = "imageLinkURLControl3";
            this.imageLinkURLControl3.OrderNumber = 0;
            this.imageLinkURLControl3.Size = new System.Drawing.Size(328, 27);
            this.imageLinkURLControl3.TabIndex = 9;
            this.imageLinkURLControl3.TextId = ((long)(0));
            this.imageLinkURLControl3.ControlTextChanged += new System.EventHandler<System.EventArgs>(this.imageLinkURLControl3_ControlTextChanged);
            // 
            // displayedTextControl1
            // 
            this.displayedTextControl1.IsText = false;
            this.displayedTextControl1.Location = new System.Drawing.Point(2, 211);
            this.displayedTextControl1.Margin = new System.Windows.Forms.Padding(2);
            this.displayedTextControl1.Name = "displayedTextControl1";
            this.displayedTextControl1.OrderNumber = 0;
            this.displayedTextControl1.Size = new System.Drawing.Size(328, 27);
            this.displayedTextControl1.TabIndex = 12;
            this.displayedTextControl1.TextId = ((long)(0));
            this.displayedTextControl1.ControlTextChanged += new System.EventHandler<System.EventArgs>(this.displayedTextControl1_ControlTextChanged);
            // 
            // displayedTextControl2
            // 
            this.displayedTextControl2.IsText = false;
            this.displayedTextControl2.Location = new System.Drawing.Point(2, 242);
            this.displayedTextControl2.Margin = new System.Windows.Forms.Padding(2);
            this.displayedTextControl2.Name = "displayedTextControl2";
            this.displayedTextControl2.OrderNumber = 0;
            this.displayedTextControl2.Size = new System.Drawing.Size(328, 27);
            this.displayedTextControl2.TabIndex = 13;
            this.displayedTextControl2.TextId = ((long)(0));
            this.displayedTextControl2.ControlTextChanged += new System.EventHandler<System.EventArgs>(this.displayedTextControl2_ControlTextChanged);
            // 
            // displayedTextControl3
            // 
            this.displayedTextControl3.IsText = false;
            this.displayedTextControl3.Location = new System.Drawing.Point(2, 273);
            this.displayedTextControl3.Margin = new System.Windows.Forms.Padding(2);
            this.displayedTextControl3.Name = "displayedTextControl3";
            this.displayedTextControl3.OrderNumber = 0;
            this.displayedTextControl3.Size = new System.Drawing.Size(328, 27);
            this.displayedTextControl3.TabIndex = 14;
            this.displayedTextControl3.TextId = ((long)(0));
            this.displayedTextControl3.ControlTextChanged += new System.EventHandler<System.EventArgs>(this.displayedTextControl3_ControlTextChanged);
            // 
            // textLinkURLControl1
            // 
            this.textLinkURLControl1.IsText = false;
            this.textLinkURLControl1.Location = new System.Drawing.Point(334, 211);
            this.textLinkURLControl1.Margin = new System.Windows.Forms.Padding(2);
            this.textLinkURLControl1.Name = "textLinkURLControl1";
            this.textLinkURLControl1.OrderNumber = 0;
            this.textLinkURLControl1.Size = new System.Drawing.Size(328, 27);
            this.textLinkURLControl1.TabIndex = 15;
            this.textLinkURLControl1.TextId = ((long)(0));
            this.textLinkURLControl1.ControlTextChanged += new System.EventHandler<System.EventArgs>(this.textLinkURLControl1_ControlTextChanged);
            // 
            // textLinkURLControl2
            // 
            this.textLinkURLControl2.IsText = false;
            this.textLinkURLControl2.Location = new System.Drawing.Point(334, 242);
            this.textLinkURLControl2.Margin = new System.Windows.Forms.Padding(2);
            this.textLinkURLControl2.Name = "textLinkURLControl2";
            this.textLinkURLControl2.OrderNumber = 0;
            this.textLinkURLControl2.Size = new System.Drawing.Size(328, 27);
            this.textLinkURLControl2.TabIndex = 16;
            this.textLinkURLControl2.TextId = ((long)(0));
            this.textLinkURLControl2.ControlTextChanged += new System.EventHandler<System.EventArgs>(this.textLinkURLControl2_ControlTextChanged);
            // 
            // textLinkURLControl3
            // 
            this.textLinkURLControl3.IsText = false;
            this.textLinkURLControl3.Location = new System.Drawing.Point(334, 273);
            this.textLinkURLControl3.Margin = new System.Windows.Forms.Padding(2);
            this.textLinkURLControl3.Name = "textLinkURLControl3";
            this.textLinkURLControl3.OrderNumber = 0;
            this.textLinkURLControl3.Size = new System.Drawing.Size(328, 27);
            this.textLinkURLControl3.TabIndex = 17;
            this.textLinkURLControl3.TextId = ((long)(0));
            this.textLinkURLControl3.ControlTextChanged += new System.EventHandler<System.EventArgs>(this.textLinkURLControl3_ControlTextChanged);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(4, 322);
            this.btnPreview.Margin = new System.Windows.Forms.Padding(4);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(127, 36);
            this.btnPreview.TabIndex = 18;
            this.btnPreview.Text = "Preview Footer";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // FooterSettingsViewV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblLayoutMain);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FooterSettingsViewV2";
            this.Size = new System.Drawing.Size(665, 436);
            this.tblLayoutMain.ResumeLayout(false);
            this.tblLayoutMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblLayoutMain;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblImageLinkURL;
        private System.Windows.Forms.Label lblImages;
        private SelectImageControl selectImageControl1;
        private SelectURLControl imageLinkURLControl1;
        private SelectImageControl selectImageControl2;
        private SelectURLControl imageLinkURLControl2;
        private SelectImageControl selectImageControl3;
        private SelectURLControl imageLinkURLControl3;
        private System.Windows.Forms.Label lblTextLinkURL;
        private System.Windows.Forms.Label lblDisplayedText;
        private SelectURLControl displayedTextControl1;
        private SelectURLControl displayedTextControl2;
        private SelectURLControl displayedTextControl3;
        private SelectURLControl textLinkURLControl1;
        private SelectURLControl textLinkURLControl2;
        private SelectURLControl textLinkURLControl3;
        private System.Windows.Forms.Button btnPreview;
    }
}
