using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI.Properties;
using DevExpress.XtraTab;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    partial class ReportsView
	{
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage dbCodesTabPage;
        private DevExpress.XtraEditors.ImageListBoxControl iLstDBCodes;
        private DevExpress.XtraEditors.LabelControl lblLastUpdatedDate;
        private DevExpress.XtraEditors.LabelControl LastUpdatedLabel;
        private DevExpress.XtraEditors.LabelControl CurrentCodesLabel;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private System.Windows.Forms.SaveFileDialog DestinationFolderDialog;
        private DevExpress.XtraEditors.ImageComboBoxEdit WorkspaceNameComboBoxEdit;
        private DevExpress.XtraEditors.LabelControl SelectWorkspaceLabel;
        private DevExpress.Utils.ImageCollection workspaceImageCollection;
        private DevExpress.XtraTab.XtraTabPage fileSelectionListTabPage;
        private System.Windows.Forms.FolderBrowserDialog FolderSelectionDialog;
        private SimpleButton btnExit;
        private TemplateFileControl templateFileControl;
        private DevExpress.Utils.ToolTipController exchangeNameToolTipController;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportsView));
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.dbCodesTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.WorkspaceNameComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.workspaceImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.SelectWorkspaceLabel = new DevExpress.XtraEditors.LabelControl();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.iLstDBCodes = new DevExpress.XtraEditors.ImageListBoxControl();
            this.lblLastUpdatedDate = new DevExpress.XtraEditors.LabelControl();
            this.LastUpdatedLabel = new DevExpress.XtraEditors.LabelControl();
            this.CurrentCodesLabel = new DevExpress.XtraEditors.LabelControl();
            this.fileSelectionListTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.templateFileControl = new Lanvivio.Client.FileSplit.UI.Views.TemplateFileControl();
            this.DestinationFolderDialog = new System.Windows.Forms.SaveFileDialog();
            this.FolderSelectionDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.btnExit = new DevExpress.XtraEditors.SimpleButton();
            this.exchangeNameToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.dbCodesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WorkspaceNameComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iLstDBCodes)).BeginInit();
            this.fileSelectionListTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Location = new System.Drawing.Point(16, 16);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.dbCodesTabPage;
            this.xtraTabControl1.Size = new System.Drawing.Size(443, 300);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.dbCodesTabPage,
            this.fileSelectionListTabPage});
            // 
            // dbCodesTabPage
            // 
            this.dbCodesTabPage.Controls.Add(this.WorkspaceNameComboBoxEdit);
            this.dbCodesTabPage.Controls.Add(this.SelectWorkspaceLabel);
            this.dbCodesTabPage.Controls.Add(this.btnExport);
            this.dbCodesTabPage.Controls.Add(this.iLstDBCodes);
            this.dbCodesTabPage.Controls.Add(this.lblLastUpdatedDate);
            this.dbCodesTabPage.Controls.Add(this.LastUpdatedLabel);
            this.dbCodesTabPage.Controls.Add(this.CurrentCodesLabel);
            this.dbCodesTabPage.Name = "dbCodesTabPage";
            this.dbCodesTabPage.Size = new System.Drawing.Size(441, 275);
            this.dbCodesTabPage.Text = "Access to DB codes";
            // 
            // WorkspaceNameComboBoxEdit
            // 
            this.WorkspaceNameComboBoxEdit.Location = new System.Drawing.Point(178, 174);
            this.WorkspaceNameComboBoxEdit.Name = "WorkspaceNameComboBoxEdit";
            this.WorkspaceNameComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.WorkspaceNameComboBoxEdit.Properties.SmallImages = this.workspaceImageCollection;
            this.WorkspaceNameComboBoxEdit.Size = new System.Drawing.Size(244, 20);
            this.WorkspaceNameComboBoxEdit.TabIndex = 6;
            this.WorkspaceNameComboBoxEdit.Popup += new System.EventHandler(this.WorkspaceNameComboBoxEdit_Popup);
            // 
            // workspaceImageCollection.ImageStream
            // 
            this.workspaceImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("workspaceImageCollection.ImageStream")));
            // 
            // SelectWorkspaceLabel
            // 
            this.SelectWorkspaceLabel.Location = new System.Drawing.Point(14, 177);
            this.SelectWorkspaceLabel.Name = "SelectWorkspaceLabel";
            this.SelectWorkspaceLabel.Size = new System.Drawing.Size(119, 13);
            this.SelectWorkspaceLabel.TabIndex = 5;
            this.SelectWorkspaceLabel.Text = "Please Select Workspace";
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(347, 238);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 4;
            this.btnExport.Text = "Export";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // iLstDBCodes
            // 
            this.iLstDBCodes.Location = new System.Drawing.Point(178, 17);
            this.iLstDBCodes.Name = "iLstDBCodes";
            this.iLstDBCodes.Size = new System.Drawing.Size(244, 149);
            this.iLstDBCodes.TabIndex = 3;
            this.iLstDBCodes.SelectedValueChanged += new System.EventHandler(this.iLstDBCodes_SelectedValueChanged);
            // 
            // lblLastUpdatedDate
            // 
            this.lblLastUpdatedDate.Location = new System.Drawing.Point(102, 209);
            this.lblLastUpdatedDate.Name = "lblLastUpdatedDate";
            this.lblLastUpdatedDate.Size = new System.Drawing.Size(56, 13);
            this.lblLastUpdatedDate.TabIndex = 2;
            this.lblLastUpdatedDate.Text = "09/08/2008";
            // 
            // LastUpdatedLabel
            // 
            this.LastUpdatedLabel.Location = new System.Drawing.Point(14, 209);
            this.LastUpdatedLabel.Name = "LastUpdatedLabel";
            this.LastUpdatedLabel.Size = new System.Drawing.Size(82, 13);
            this.LastUpdatedLabel.TabIndex = 1;
            this.LastUpdatedLabel.Text = "Last updated on:";
            // 
            // CurrentCodesLabel
            // 
            this.CurrentCodesLabel.Location = new System.Drawing.Point(14, 17);
            this.CurrentCodesLabel.Name = "CurrentCodesLabel";
            this.CurrentCodesLabel.Size = new System.Drawing.Size(70, 13);
            this.CurrentCodesLabel.TabIndex = 0;
            this.CurrentCodesLabel.Text = "Current Codes";
            // 
            // fileSelectionListTabPage
            // 
            this.fileSelectionListTabPage.Controls.Add(this.templateFileControl);
            this.fileSelectionListTabPage.Name = "fileSelectionListTabPage";
            this.fileSelectionListTabPage.Size = new System.Drawing.Size(441, 275);
            this.fileSelectionListTabPage.Text = "File Selection List";
            // 
            // templateFileControl
            // 
            this.templateFileControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.templateFileControl.FilePath = null;
            this.templateFileControl.Location = new System.Drawing.Point(0, 0);
            this.templateFileControl.Name = "templateFileControl";
            this.templateFileControl.Size = new System.Drawing.Size(441, 275);
            this.templateFileControl.TabIndex = 0;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(384, 327);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 4;
            this.btnExit.Text = "exit";
            this.btnExit.Click += new System.EventHandler(this.Exit_Click);
            // 
            // exchangeNameToolTipController
            // 
            this.exchangeNameToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.exchangeNameToolTipController_GetActiveObjectInfo);
            // 
            // ReportsView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 359);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.Icon = Lanvivio.Client.FileSplit.UI.Properties.Resources.wsb32;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportsView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "reports";
            this.Load += new System.EventHandler(this.ReportsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.dbCodesTabPage.ResumeLayout(false);
            this.dbCodesTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WorkspaceNameComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iLstDBCodes)).EndInit();
            this.fileSelectionListTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
	}
}
