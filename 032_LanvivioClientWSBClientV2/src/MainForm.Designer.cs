namespace Lanvivio.Client.WSBClientV2
{
    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.menuContainer = new DevExpress.XtraEditors.PanelControl();
            this.menuView1 = new Lanvivio.Client.WSBClientV2.Menu.MenuView();
            this.wSBUIContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.LocalViewsTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.MyComputerTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.localFileSystemView1 = new Lanvivio.Client.WSBClientV2.LocalFileSystem.LocalFileSystemView();
            this.MySharepointTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.workspacePanel = new DevExpress.XtraEditors.PanelControl();
            this.workspaceViewContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.ExchangeViewTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.DocumentsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.workspaceTreeView1 = new Lanvivio.Client.WSBClientV2.WorkspaceTree.WorkspaceTreeView();
            this.UsersTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.userGroupsTree = new ParticipantManager.Views.UserGroupsTree();
            this.DetailsTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.DocumentDetailsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.workspaceDetailsView1 = new Lanvivio.Client.WSBClientV2.WorkspaceDetails.WorkspaceDetailsView();
            this.UserDetailsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.participantListView = new ParticipantManager.Views.ParticipantListView2();
            this.panel1 = new System.Windows.Forms.Panel();
            this.baredit_Filter = new DevExpress.XtraEditors.ButtonEdit();
            this.workspaceListView1 = new Lanvivio.Client.WSBClientV2.WorkspaceList.WorkspaceListView();
            this.freezeStatusContainer = new DevExpress.XtraEditors.PanelControl();
            this.freezeStatusView1 = new Lanvivio.Client.WSBClientV2.FreezeStatus.FreezeStatusView();
            this.offlineModePanel = new DevExpress.XtraEditors.PanelControl();
            this.offlineModeView1 = new Lanvivio.Client.WSBClientV2.OfflineMode.OfflineModeView();
            this.toolBarContainer = new DevExpress.XtraEditors.PanelControl();
            this.workspaceToolbarView1 = new Lanvivio.Client.WSBClientV2.WorkspaceToolbar.WorkspaceToolbarView();
            this.statusContainer = new DevExpress.XtraEditors.PanelControl();
            this.applicationStatusView1 = new Lanvivio.Client.WSBClientV2.ApplicationStatus.ApplicationStatusView();
            this.dockMgrPreview = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPanelPreview = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanelPreviewContainer = new DevExpress.XtraBars.Docking.ControlContainer();
            this.wsbSkinManager = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.menuContainer)).BeginInit();
            this.menuContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wSBUIContainer)).BeginInit();
            this.wSBUIContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LocalViewsTabControl)).BeginInit();
            this.LocalViewsTabControl.SuspendLayout();
            this.MyComputerTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.workspacePanel)).BeginInit();
            this.workspacePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceViewContainer)).BeginInit();
            this.workspaceViewContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeViewTabControl)).BeginInit();
            this.ExchangeViewTabControl.SuspendLayout();
            this.DocumentsTabPage.SuspendLayout();
            this.UsersTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsTabControl)).BeginInit();
            this.DetailsTabControl.SuspendLayout();
            this.DocumentDetailsTabPage.SuspendLayout();
            this.UserDetailsTabPage.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.baredit_Filter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.freezeStatusContainer)).BeginInit();
            this.freezeStatusContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.offlineModePanel)).BeginInit();
            this.offlineModePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarContainer)).BeginInit();
            this.toolBarContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusContainer)).BeginInit();
            this.statusContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockMgrPreview)).BeginInit();
            this.dockPanelPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuContainer
            // 
            this.menuContainer.Controls.Add(this.menuView1);
            this.menuContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.menuContainer.Location = new System.Drawing.Point(0, 0);
            this.menuContainer.Name = "menuContainer";
            this.menuContainer.Size = new System.Drawing.Size(892, 58);
            this.menuContainer.TabIndex = 2;
            // 
            // menuView1
            // 
            this.menuView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuView1.FreezeStatus = false;
            this.menuView1.Location = new System.Drawing.Point(2, 2);
            this.menuView1.Name = "menuView1";
            this.menuView1.Size = new System.Drawing.Size(888, 54);
            this.menuView1.TabIndex = 0;
            // 
            // wSBUIContainer
            // 
            this.wSBUIContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wSBUIContainer.Horizontal = false;
            this.wSBUIContainer.Location = new System.Drawing.Point(0, 90);
            this.wSBUIContainer.Name = "wSBUIContainer";
            this.wSBUIContainer.Panel1.Controls.Add(this.LocalViewsTabControl);
            this.wSBUIContainer.Panel1.Text = "fileSystemContainerPanel";
            this.wSBUIContainer.Panel2.Controls.Add(this.workspacePanel);
            this.wSBUIContainer.Panel2.Controls.Add(this.freezeStatusContainer);
            this.wSBUIContainer.Panel2.Controls.Add(this.offlineModePanel);
            this.wSBUIContainer.Panel2.Text = "WorkspaceContainer";
            this.wSBUIContainer.Size = new System.Drawing.Size(892, 597);
            this.wSBUIContainer.SplitterPosition = 199;
            this.wSBUIContainer.TabIndex = 3;
            this.wSBUIContainer.Text = "splitContainerControl1";
            // 
            // LocalViewsTabControl
            // 
            this.LocalViewsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LocalViewsTabControl.Location = new System.Drawing.Point(0, 0);
            this.LocalViewsTabControl.Name = "LocalViewsTabControl";
            this.LocalViewsTabControl.SelectedTabPage = this.MyComputerTabPage;
            this.LocalViewsTabControl.Size = new System.Drawing.Size(892, 199);
            this.LocalViewsTabControl.TabIndex = 2;
            this.LocalViewsTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.MyComputerTabPage,
            this.MySharepointTabPage});
            // 
            // MyComputerTabPage
            // 
            this.MyComputerTabPage.Controls.Add(this.localFileSystemView1);
            this.MyComputerTabPage.Name = "MyComputerTabPage";
            this.MyComputerTabPage.Size = new System.Drawing.Size(883, 168);
            this.MyComputerTabPage.Text = "My Computer";
            // 
            // localFileSystemView1
            // 
            this.localFileSystemView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localFileSystemView1.Location = new System.Drawing.Point(0, 0);
            this.localFileSystemView1.Name = "localFileSystemView1";
            this.localFileSystemView1.Size = new System.Drawing.Size(883, 168);
            this.localFileSystemView1.TabIndex = 0;
            // 
            // MySharepointTabPage
            // 
            this.MySharepointTabPage.Name = "MySharepointTabPage";
            this.MySharepointTabPage.Size = new System.Drawing.Size(883, 168);
            this.MySharepointTabPage.Text = "My SharePoint";
            // 
            // workspacePanel
            // 
            this.workspacePanel.Controls.Add(this.workspaceViewContainer);
            this.workspacePanel.Controls.Add(this.workspaceListView1);
            this.workspacePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workspacePanel.Location = new System.Drawing.Point(0, 74);
            this.workspacePanel.Name = "workspacePanel";
            this.workspacePanel.Size = new System.Drawing.Size(892, 318);
            this.workspacePanel.TabIndex = 1;
            // 
            // workspaceViewContainer
            // 
            this.workspaceViewContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workspaceViewContainer.Location = new System.Drawing.Point(2, 2);
            this.workspaceViewContainer.Name = "workspaceViewContainer";
            this.workspaceViewContainer.Panel1.Controls.Add(this.ExchangeViewTabControl);
            this.workspaceViewContainer.Panel1.Text = "WorkspaceTreeContainer";
            this.workspaceViewContainer.Panel2.Controls.Add(this.DetailsTabControl);
            this.workspaceViewContainer.Panel2.Text = "WorkspaceDetailsViewContainer";
            this.workspaceViewContainer.Size = new System.Drawing.Size(888, 314);
            this.workspaceViewContainer.SplitterPosition = 210;
            this.workspaceViewContainer.TabIndex = 0;
            this.workspaceViewContainer.Text = "splitContainerControl1";
            this.workspaceViewContainer.Visible = false;
            // 
            // ExchangeViewTabControl
            // 
            this.ExchangeViewTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExchangeViewTabControl.Location = new System.Drawing.Point(0, 0);
            this.ExchangeViewTabControl.Name = "ExchangeViewTabControl";
            this.ExchangeViewTabControl.SelectedTabPage = this.DocumentsTabPage;
            this.ExchangeViewTabControl.Size = new System.Drawing.Size(210, 314);
            this.ExchangeViewTabControl.TabIndex = 1;
            this.ExchangeViewTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.DocumentsTabPage,
            this.UsersTabPage});
            this.ExchangeViewTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.ExchangeViewTabControl_SelectedPageChanged);
            // 
            // DocumentsTabPage
            // 
            this.DocumentsTabPage.Controls.Add(this.workspaceTreeView1);
            this.DocumentsTabPage.Name = "DocumentsTabPage";
            this.DocumentsTabPage.Size = new System.Drawing.Size(201, 283);
            this.DocumentsTabPage.Text = "Documents";
            // 
            // workspaceTreeView1
            // 
            this.workspaceTreeView1.AllowCopy = false;
            this.workspaceTreeView1.AllowDrop = true;
            this.workspaceTreeView1.AllowPaste = false;
            this.workspaceTreeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workspaceTreeView1.DocReportPath = null;
            this.workspaceTreeView1.KeyDownCheck = false;
            this.workspaceTreeView1.Location = new System.Drawing.Point(0, 0);
            this.workspaceTreeView1.Name = "workspaceTreeView1";
            this.workspaceTreeView1.Size = new System.Drawing.Size(201, 283);
            this.workspaceTreeView1.TabIndex = 0;
            // 
            // UsersTabPage
            // 
            this.UsersTabPage.Controls.Add(this.userGroupsTree);
            this.UsersTabPage.Name = "UsersTabPage";
            this.UsersTabPage.Size = new System.Drawing.Size(201, 285);
            this.UsersTabPage.Text = "Users && Groups";
            // 
            // userGroupsTree
            // 
            this.userGroupsTree.CurrentAction = default(Lanvivio.Common.AvailableActions);
            this.userGroupsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userGroupsTree.Location = new System.Drawing.Point(0, 0);
            this.userGroupsTree.Name = "userGroupsTree";
            this.userGroupsTree.Size = new System.Drawing.Size(201, 285);
            this.userGroupsTree.TabIndex = 0;
            // 
            // DetailsTabControl
            // 
            this.DetailsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DetailsTabControl.Location = new System.Drawing.Point(0, 0);
            this.DetailsTabControl.Name = "DetailsTabControl";
            this.DetailsTabControl.SelectedTabPage = this.DocumentDetailsTabPage;
            this.DetailsTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.DetailsTabControl.Size = new System.Drawing.Size(672, 314);
            this.DetailsTabControl.TabIndex = 1;
            this.DetailsTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.DocumentDetailsTabPage,
            this.UserDetailsTabPage});
            // 
            // DocumentDetailsTabPage
            // 
            this.DocumentDetailsTabPage.Controls.Add(this.workspaceDetailsView1);
            this.DocumentDetailsTabPage.Name = "DocumentDetailsTabPage";
            this.DocumentDetailsTabPage.Size = new System.Drawing.Size(663, 305);
            this.DocumentDetailsTabPage.Text = "xtraTabPage3";
            // 
            // workspaceDetailsView1
            // 
            this.workspaceDetailsView1.AllowCopy = false;
            this.workspaceDetailsView1.AllowPaste = false;
            this.workspaceDetailsView1.AutoSize = true;
            this.workspaceDetailsView1.ContentList = null;
            this.workspaceDetailsView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workspaceDetailsView1.KeyDownCheck = false;
            this.workspaceDetailsView1.Location = new System.Drawing.Point(0, 0);
            this.workspaceDetailsView1.MaximumSize = new System.Drawing.Size(1200, 1200);
            this.workspaceDetailsView1.Name = "workspaceDetailsView1";
            this.workspaceDetailsView1.Size = new System.Drawing.Size(663, 305);
            this.workspaceDetailsView1.TabIndex = 0;
            // 
            // UserDetailsTabPage
            // 
            this.UserDetailsTabPage.Controls.Add(this.participantListView);
            this.UserDetailsTabPage.Controls.Add(this.panel1);
            this.UserDetailsTabPage.Name = "UserDetailsTabPage";
            this.UserDetailsTabPage.Size = new System.Drawing.Size(659, 307);
            // 
            // participantListView
            // 
            this.participantListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.participantListView.Location = new System.Drawing.Point(0, 24);
            this.participantListView.Name = "participantListView";
            this.participantListView.Participants = null;
            this.participantListView.ShowGroupMemberRoles = true;
            this.participantListView.Size = new System.Drawing.Size(659, 283);
            this.participantListView.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.baredit_Filter);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(659, 24);
            this.panel1.TabIndex = 1;
            // 
            // baredit_Filter
            // 
            this.baredit_Filter.Location = new System.Drawing.Point(447, 0);
            this.baredit_Filter.Name = "baredit_Filter";
            this.baredit_Filter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Lanvivio.Client.WSBClientV2.Properties.Resources.Search, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null)});
            this.baredit_Filter.Size = new System.Drawing.Size(207, 22);
            this.baredit_Filter.TabIndex = 16;
            this.baredit_Filter.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.UserFilter_ButtonPressed);
            this.baredit_Filter.EditValueChanged += new System.EventHandler(this.UserFilter_EditValueChanged);
            this.baredit_Filter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserFilter_KeyDown);
            this.baredit_Filter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UserFilter_MouseDown);
            // 
            // workspaceListView1
            // 
            this.workspaceListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workspaceListView1.Location = new System.Drawing.Point(2, 2);
            this.workspaceListView1.Name = "workspaceListView1";
            this.workspaceListView1.Size = new System.Drawing.Size(888, 314);
            this.workspaceListView1.TabIndex = 1;
            this.workspaceListView1.Workspaces = null;
            // 
            // freezeStatusContainer
            // 
            this.freezeStatusContainer.Controls.Add(this.freezeStatusView1);
            this.freezeStatusContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.freezeStatusContainer.Location = new System.Drawing.Point(0, 40);
            this.freezeStatusContainer.Name = "freezeStatusContainer";
            this.freezeStatusContainer.Size = new System.Drawing.Size(892, 34);
            this.freezeStatusContainer.TabIndex = 2;
            this.freezeStatusContainer.Visible = false;
            // 
            // freezeStatusView1
            // 
            this.freezeStatusView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.freezeStatusView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freezeStatusView1.Location = new System.Drawing.Point(2, 2);
            this.freezeStatusView1.Name = "freezeStatusView1";
            this.freezeStatusView1.Size = new System.Drawing.Size(888, 30);
            this.freezeStatusView1.TabIndex = 0;
            // 
            // offlineModePanel
            // 
            this.offlineModePanel.Controls.Add(this.offlineModeView1);
            this.offlineModePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.offlineModePanel.Location = new System.Drawing.Point(0, 0);
            this.offlineModePanel.Name = "offlineModePanel";
            this.offlineModePanel.Size = new System.Drawing.Size(892, 40);
            this.offlineModePanel.TabIndex = 3;
            this.offlineModePanel.Visible = false;
            // 
            // offlineModeView1
            // 
            this.offlineModeView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.offlineModeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.offlineModeView1.Location = new System.Drawing.Point(2, 2);
            this.offlineModeView1.Name = "offlineModeView1";
            this.offlineModeView1.Size = new System.Drawing.Size(888, 36);
            this.offlineModeView1.TabIndex = 0;
            // 
            // toolBarContainer
            // 
            this.toolBarContainer.Controls.Add(this.workspaceToolbarView1);
            this.toolBarContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolBarContainer.Location = new System.Drawing.Point(0, 58);
            this.toolBarContainer.Name = "toolBarContainer";
            this.toolBarContainer.Size = new System.Drawing.Size(892, 32);
            this.toolBarContainer.TabIndex = 0;
            // 
            // workspaceToolbarView1
            // 
            this.workspaceToolbarView1.AutoSize = true;
            this.workspaceToolbarView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workspaceToolbarView1.Location = new System.Drawing.Point(2, 2);
            this.workspaceToolbarView1.Name = "workspaceToolbarView1";
            this.workspaceToolbarView1.PreviousIndex = -1;
            this.workspaceToolbarView1.Size = new System.Drawing.Size(888, 28);
            this.workspaceToolbarView1.TabIndex = 0;
            // 
            // statusContainer
            // 
            this.statusContainer.Controls.Add(this.applicationStatusView1);
            this.statusContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusContainer.Location = new System.Drawing.Point(0, 687);
            this.statusContainer.Name = "statusContainer";
            this.statusContainer.Size = new System.Drawing.Size(892, 29);
            this.statusContainer.TabIndex = 4;
            // 
            // applicationStatusView1
            // 
            this.applicationStatusView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.applicationStatusView1.Location = new System.Drawing.Point(2, 2);
            this.applicationStatusView1.Name = "applicationStatusView1";
            this.applicationStatusView1.Size = new System.Drawing.Size(888, 25);
            this.applicationStatusView1.TabIndex = 0;
            // 
            // dockMgrPreview
            // 
            this.dockMgrPreview.Form = this;
            this.dockMgrPreview.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanelPreview});
            this.dockMgrPreview.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // dockPanelPreview
            // 
            this.dockPanelPreview.Controls.Add(this.dockPanelPreviewContainer);
            this.dockPanelPreview.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.dockPanelPreview.FloatLocation = new System.Drawing.Point(76, 212);
            this.dockPanelPreview.FloatSize = new System.Drawing.Size(691, 467);
            this.dockPanelPreview.ID = new System.Guid("3b049d64-8c9b-4251-aa31-a6a3290c6bc9");
            this.dockPanelPreview.Location = new System.Drawing.Point(-32768, -32768);
            this.dockPanelPreview.Name = "dockPanelPreview";
            this.dockPanelPreview.SavedIndex = 0;
            this.dockPanelPreview.Size = new System.Drawing.Size(691, 467);
            this.dockPanelPreview.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            this.dockPanelPreview.ClosingPanel += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dockPanel1_ClosingPanel);
            // 
            // dockPanelPreviewContainer
            // 
            this.dockPanelPreviewContainer.Location = new System.Drawing.Point(2, 24);
            this.dockPanelPreviewContainer.Name = "dockPanelPreviewContainer";
            this.dockPanelPreviewContainer.Size = new System.Drawing.Size(687, 441);
            this.dockPanelPreviewContainer.TabIndex = 0;
            // 
            // MainForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 716);
            this.Controls.Add(this.wSBUIContainer);
            this.Controls.Add(this.toolBarContainer);
            this.Controls.Add(this.menuContainer);
            this.Controls.Add(this.statusContainer);
            this.Icon = global::Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lanvivio Designer";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.menuContainer)).EndInit();
            this.menuContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wSBUIContainer)).EndInit();
            this.wSBUIContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LocalViewsTabControl)).EndInit();
            this.LocalViewsTabControl.ResumeLayout(false);
            this.MyComputerTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.workspacePanel)).EndInit();
            this.workspacePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.workspaceViewContainer)).EndInit();
            this.workspaceViewContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeViewTabControl)).EndInit();
            this.ExchangeViewTabControl.ResumeLayout(false);
            this.DocumentsTabPage.ResumeLayout(false);
            this.UsersTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DetailsTabControl)).EndInit();
            this.DetailsTabControl.ResumeLayout(false);
            this.DocumentDetailsTabPage.ResumeLayout(false);
            this.DocumentDetailsTabPage.PerformLayout();
            this.UserDetailsTabPage.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.baredit_Filter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.freezeStatusContainer)).EndInit();
            this.freezeStatusContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.offlineModePanel)).EndInit();
            this.offlineModePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolBarContainer)).EndInit();
            this.toolBarContainer.ResumeLayout(false);
            this.toolBarContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusContainer)).EndInit();
            this.statusContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockMgrPreview)).EndInit();
            this.dockPanelPreview.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl menuContainer;
        private DevExpress.XtraEditors.SplitContainerControl wSBUIContainer;
        private DevExpress.XtraEditors.PanelControl workspacePanel;
        private DevExpress.XtraEditors.PanelControl statusContainer;
        private DevExpress.XtraEditors.SplitContainerControl workspaceViewContainer;
        private DevExpress.XtraBars.Docking.DockManager dockMgrPreview;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelPreview;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanelPreviewContainer;
        private DevExpress.XtraEditors.PanelControl freezeStatusContainer;
        private DevExpress.LookAndFeel.DefaultLookAndFeel wsbSkinManager;
        private DevExpress.XtraEditors.PanelControl offlineModePanel;
        private DevExpress.XtraEditors.PanelControl toolBarContainer;
        private Lanvivio.Client.WSBClientV2.Menu.MenuView menuView1;
        private Lanvivio.Client.WSBClientV2.LocalFileSystem.LocalFileSystemView localFileSystemView1;
        private Lanvivio.Client.WSBClientV2.WorkspaceTree.WorkspaceTreeView workspaceTreeView1;
        private Lanvivio.Client.WSBClientV2.WorkspaceDetails.WorkspaceDetailsView workspaceDetailsView1;
        private Lanvivio.Client.WSBClientV2.OfflineMode.OfflineModeView offlineModeView1;
        private Lanvivio.Client.WSBClientV2.FreezeStatus.FreezeStatusView freezeStatusView1;
        private Lanvivio.Client.WSBClientV2.WorkspaceToolbar.WorkspaceToolbarView workspaceToolbarView1;
        private Lanvivio.Client.WSBClientV2.ApplicationStatus.ApplicationStatusView applicationStatusView1;
        private Lanvivio.Client.WSBClientV2.WorkspaceList.WorkspaceListView workspaceListView1;
        private Lanvivio.Client.WSBClientV2.SharePointSiteView.SPSiteView spSiteView1;
        private DevExpress.XtraTab.XtraTabControl LocalViewsTabControl;
        private DevExpress.XtraTab.XtraTabPage MyComputerTabPage;
        private DevExpress.XtraTab.XtraTabPage MySharepointTabPage;
        private ParticipantManager.Views.UserGroupsTree userGroupsTree;
        private ParticipantManager.Views.ParticipantListView2 participantListView;
        private DevExpress.XtraTab.XtraTabControl ExchangeViewTabControl;
        private DevExpress.XtraTab.XtraTabPage DocumentsTabPage;
        private DevExpress.XtraTab.XtraTabPage UsersTabPage;
        private DevExpress.XtraTab.XtraTabControl DetailsTabControl;
        private DevExpress.XtraTab.XtraTabPage DocumentDetailsTabPage;
        private DevExpress.XtraTab.XtraTabPage UserDetailsTabPage;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.ButtonEdit baredit_Filter;
    }
}
