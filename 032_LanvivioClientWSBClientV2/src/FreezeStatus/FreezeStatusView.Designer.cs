namespace Lanvivio.Client.WSBClientV2.FreezeStatus
{
    partial class FreezeStatusView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::Lanvivio.Client.WSBClientV2.FreezeStatus.FreezeStatusView));
            this.labelControl_FreezeUnfreeze = new global::DevExpress.XtraEditors.LabelControl();
            this.hyperLinkEdit1 = new global::DevExpress.XtraEditors.HyperLinkEdit();
            this.pictureEdit1 = new global::DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl_FreezeUnfreeze
            // 
            this.labelControl_FreezeUnfreeze.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl_FreezeUnfreeze.Appearance.Options.UseTextOptions = true;
            this.labelControl_FreezeUnfreeze.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl_FreezeUnfreeze.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl_FreezeUnfreeze.Location = new System.Drawing.Point(33, 0);
            this.labelControl_FreezeUnfreeze.MaximumSize = new System.Drawing.Size(1200, 0);
            this.labelControl_FreezeUnfreeze.Name = "labelControl_FreezeUnfreeze";
            this.labelControl_FreezeUnfreeze.Size = new System.Drawing.Size(112, 13);
            this.labelControl_FreezeUnfreeze.TabIndex = 0;
            this.labelControl_FreezeUnfreeze.Text = "freez status text";
            // 
            // hyperLinkEdit1
            // 
            this.hyperLinkEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.hyperLinkEdit1.EditValue = "To unfreeze click here";
            this.hyperLinkEdit1.Location = new System.Drawing.Point(231, 3);
            this.hyperLinkEdit1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.hyperLinkEdit1.Name = "hyperLinkEdit1";
            this.hyperLinkEdit1.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.hyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEdit1.Size = new System.Drawing.Size(142, 18);
            this.hyperLinkEdit1.TabIndex = 1;
            this.hyperLinkEdit1.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit1_OpenLink);
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureEdit1.EditValue = resources.GetObject("pictureEdit1.EditValue");
            this.pictureEdit1.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(24, 21);
            this.pictureEdit1.TabIndex = 2;
            // 
            // FreezeStatusView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.hyperLinkEdit1);
            this.Controls.Add(this.labelControl_FreezeUnfreeze);
            this.Name = "FreezeStatusView";
            this.Size = new System.Drawing.Size(373, 21);
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private global::DevExpress.XtraEditors.LabelControl labelControl_FreezeUnfreeze;
        private global::DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;
        private global::DevExpress.XtraEditors.PictureEdit pictureEdit1;
    }
}
