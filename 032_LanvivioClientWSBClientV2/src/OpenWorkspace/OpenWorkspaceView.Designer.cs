namespace Lanvivio.Client.WSBClientV2.OpenWorkspace
{
    partial class OpenWorkspaceView
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.MemoEdit memoSaveWorkspace;
        private DevExpress.XtraEditors.MemoEdit memoWorkspaceInfo;
        private DevExpress.XtraEditors.MemoEdit memoSaveOptions;
        private DevExpress.XtraEditors.SimpleButton btnOpenSaved;
        private DevExpress.XtraEditors.SimpleButton btnOpenCurrent;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.PictureEdit picIcon;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.memoSaveWorkspace = new DevExpress.XtraEditors.MemoEdit();
            this.memoWorkspaceInfo = new DevExpress.XtraEditors.MemoEdit();
            this.memoSaveOptions = new DevExpress.XtraEditors.MemoEdit();
            this.btnOpenSaved = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpenCurrent = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.picIcon = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.memoSaveWorkspace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoWorkspaceInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoSaveOptions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // memoSaveWorkspace
            // 
            this.memoSaveWorkspace.EditValue = "Do you want to open the saved copy of Project Cloud?\"";
            this.memoSaveWorkspace.Location = new System.Drawing.Point(80, 20);
            this.memoSaveWorkspace.Name = "memoSaveWorkspace";
            this.memoSaveWorkspace.Properties.AllowFocused = false;
            this.memoSaveWorkspace.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.memoSaveWorkspace.Properties.Appearance.Options.UseForeColor = true;
            this.memoSaveWorkspace.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoSaveWorkspace.Properties.ReadOnly = true;
            this.memoSaveWorkspace.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoSaveWorkspace.Size = new System.Drawing.Size(304, 36);
            this.memoSaveWorkspace.TabIndex = 2;
            this.memoSaveWorkspace.TabStop = false;
            // 
            // memoWorkspaceInfo
            // 
            this.memoWorkspaceInfo.EditValue = "A local copy of this workspace was saved on 11/6/2006 at 10:30 AM.";
            this.memoWorkspaceInfo.Location = new System.Drawing.Point(80, 62);
            this.memoWorkspaceInfo.Name = "memoWorkspaceInfo";
            this.memoWorkspaceInfo.Properties.AllowFocused = false;
            this.memoWorkspaceInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoWorkspaceInfo.Properties.ReadOnly = true;
            this.memoWorkspaceInfo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoWorkspaceInfo.Size = new System.Drawing.Size(304, 36);
            this.memoWorkspaceInfo.TabIndex = 3;
            this.memoWorkspaceInfo.TabStop = false;
            // 
            // memoSaveOptions
            // 
            this.memoSaveOptions.EditValue = "Do you want to open the saved copy or a copy of the current version of the workspace?";
            this.memoSaveOptions.Location = new System.Drawing.Point(80, 104);
            this.memoSaveOptions.Name = "memoSaveOptions";
            this.memoSaveOptions.Properties.AllowFocused = false;
            this.memoSaveOptions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoSaveOptions.Properties.ReadOnly = true;
            this.memoSaveOptions.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoSaveOptions.Size = new System.Drawing.Size(304, 36);
            this.memoSaveOptions.TabIndex = 4;
            this.memoSaveOptions.TabStop = false;
            // 
            // btnOpenSaved
            // 
            this.btnOpenSaved.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnOpenSaved.Location = new System.Drawing.Point(14, 157);
            this.btnOpenSaved.Name = "btnOpenSaved";
            this.btnOpenSaved.Size = new System.Drawing.Size(139, 23);
            this.btnOpenSaved.TabIndex = 5;
            this.btnOpenSaved.Text = "Open saved copy";
            // 
            // btnOpenCurrent
            // 
            this.btnOpenCurrent.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOpenCurrent.Location = new System.Drawing.Point(159, 157);
            this.btnOpenCurrent.Name = "btnOpenCurrent";
            this.btnOpenCurrent.Size = new System.Drawing.Size(137, 23);
            this.btnOpenCurrent.TabIndex = 6;
            this.btnOpenCurrent.Text = "Open current copy";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(302, 157);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(114, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(36, 12);
            this.picIcon.Name = "picIcon";
            this.picIcon.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.picIcon.Properties.Appearance.Options.UseBackColor = true;
            this.picIcon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picIcon.Properties.ReadOnly = true;
            this.picIcon.Properties.ShowMenu = false;
            this.picIcon.Size = new System.Drawing.Size(32, 32);
            this.picIcon.TabIndex = 8;
            // 
            // OpenWorkspaceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(427, 192);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOpenCurrent);
            this.Controls.Add(this.btnOpenSaved);
            this.Controls.Add(this.memoSaveOptions);
            this.Controls.Add(this.memoWorkspaceInfo);
            this.Controls.Add(this.memoSaveWorkspace);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenWorkspaceView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Workspace Builder";
            this.Load += new System.EventHandler(this.OpenWorkspaceView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.memoSaveWorkspace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoWorkspaceInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoSaveOptions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
