namespace Lanvivio.Client.FileSplit.UI
{
    public partial class DistributionWizardView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.distribWizardLayout = new DevExpress.XtraLayout.LayoutControl();
            this.startDistributionButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveDocumentsButton = new DevExpress.XtraEditors.SimpleButton();
            this.backButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveAsDraftButton = new DevExpress.XtraEditors.SimpleButton();
            this.nextButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.identifiersNotFoundButton = new DevExpress.XtraEditors.HyperLinkEdit();
            this.conflictedIdentifiersButton = new DevExpress.XtraEditors.HyperLinkEdit();
            this.newDistribTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.loadFilesTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.loadFilesSplitContainer = new System.Windows.Forms.SplitContainer();
            this.templateFileView = new Lanvivio.Client.FileSplit.UI.Views.TemplateFileControl();
            this.dataFileView = new Lanvivio.Client.FileSplit.UI.Views.DataFileControl();
            this.matchFieldsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.matchFieldsLayout = new DevExpress.XtraLayout.LayoutControl();
            this.matchFieldsView = new Lanvivio.Client.FileSplit.UI.Views.MatchFieldsControl();
            this.matchFieldsLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.settingsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.editValueSet1 = new Lanvivio.Client.FileSplit.UI.Views.EditValueSet();
            this.defaultValuesView1 = new Lanvivio.Client.FileSplit.UI.Views.DistributionSettingsView();
            this.correctionsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.correctionsView1 = new Lanvivio.Client.FileSplit.UI.Controls.CorrectionsControl();
            this.confirmationTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.distribWizardLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.wizardLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.wizardMiddleEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.saveAsDraftLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.backLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.nextLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.saveDocumentsLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.startDistributionLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.identifiersNotFoundLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.conflictedIdentifiersLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.templateFileControl1 = new Lanvivio.Client.FileSplit.UI.Views.TemplateFileControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deletToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.distribWizardLayout)).BeginInit();
            this.distribWizardLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.identifiersNotFoundButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conflictedIdentifiersButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDistribTabControl)).BeginInit();
            this.newDistribTabControl.SuspendLayout();
            this.loadFilesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadFilesSplitContainer)).BeginInit();
            this.loadFilesSplitContainer.Panel1.SuspendLayout();
            this.loadFilesSplitContainer.Panel2.SuspendLayout();
            this.loadFilesSplitContainer.SuspendLayout();
            this.matchFieldsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.matchFieldsLayout)).BeginInit();
            this.matchFieldsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.matchFieldsLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.settingsTabPage.SuspendLayout();
            this.correctionsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.distribWizardLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardMiddleEmptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveAsDraftLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveDocumentsLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDistributionLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.identifiersNotFoundLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conflictedIdentifiersLayout)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // distribWizardLayout
            // 
            this.distribWizardLayout.Controls.Add(this.startDistributionButton);
            this.distribWizardLayout.Controls.Add(this.saveDocumentsButton);
            this.distribWizardLayout.Controls.Add(this.backButton);
            this.distribWizardLayout.Controls.Add(this.saveAsDraftButton);
            this.distribWizardLayout.Controls.Add(this.nextButton);
            this.distribWizardLayout.Controls.Add(this.cancelButton);
            this.distribWizardLayout.Controls.Add(this.identifiersNotFoundButton);
            this.distribWizardLayout.Controls.Add(this.conflictedIdentifiersButton);
            this.distribWizardLayout.Controls.Add(this.newDistribTabControl);
            this.distribWizardLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.distribWizardLayout.Location = new System.Drawing.Point(0, 0);
            this.distribWizardLayout.Margin = new System.Windows.Forms.Padding(4);
            this.distribWizardLayout.Name = "distribWizardLayout";
            this.distribWizardLayout.Root = this.distribWizardLayoutGroup;
            this.distribWizardLayout.Size = new System.Drawing.Size(1238, 745);
            this.distribWizardLayout.TabIndex = 0;
            this.distribWizardLayout.Text = "layoutControl1";
            // 
            // startDistributionButton
            // 
            this.startDistributionButton.Location = new System.Drawing.Point(1112, 717);
            this.startDistributionButton.Margin = new System.Windows.Forms.Padding(4);
            this.startDistributionButton.Name = "startDistributionButton";
            this.startDistributionButton.Size = new System.Drawing.Size(120, 22);
            this.startDistributionButton.StyleController = this.distribWizardLayout;
            this.startDistributionButton.TabIndex = 10;
            this.startDistributionButton.Text = "Start Posting";
            this.startDistributionButton.Click += new System.EventHandler(this.startDistributionButton_Click);
            // 
            // saveDocumentsButton
            // 
            this.saveDocumentsButton.Location = new System.Drawing.Point(959, 717);
            this.saveDocumentsButton.Margin = new System.Windows.Forms.Padding(4);
            this.saveDocumentsButton.Name = "saveDocumentsButton";
            this.saveDocumentsButton.Size = new System.Drawing.Size(142, 22);
            this.saveDocumentsButton.StyleController = this.distribWizardLayout;
            this.saveDocumentsButton.TabIndex = 9;
            this.saveDocumentsButton.Text = "Save Documents";
            this.saveDocumentsButton.Click += new System.EventHandler(this.saveDocumentsButton_Click);
            // 
            // backButton
            // 
            this.backButton.Location = new System.Drawing.Point(7, 717);
            this.backButton.Margin = new System.Windows.Forms.Padding(4);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(99, 22);
            this.backButton.StyleController = this.distribWizardLayout;
            this.backButton.TabIndex = 8;
            this.backButton.Text = "Back";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // saveAsDraftButton
            // 
            this.saveAsDraftButton.Location = new System.Drawing.Point(693, 717);
            this.saveAsDraftButton.Margin = new System.Windows.Forms.Padding(4);
            this.saveAsDraftButton.Name = "saveAsDraftButton";
            this.saveAsDraftButton.Size = new System.Drawing.Size(145, 22);
            this.saveAsDraftButton.StyleController = this.distribWizardLayout;
            this.saveAsDraftButton.TabIndex = 7;
            this.saveAsDraftButton.Text = "Save as draft";
            this.saveAsDraftButton.Click += new System.EventHandler(this.saveAsDraftButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(849, 717);
            this.nextButton.Margin = new System.Windows.Forms.Padding(4);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(99, 22);
            this.nextButton.StyleController = this.distribWizardLayout;
            this.nextButton.TabIndex = 4;
            this.nextButton.Text = "Next";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(117, 717);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(4);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(99, 22);
            this.cancelButton.StyleController = this.distribWizardLayout;
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // identifiersNotFoundButton
            // 
            this.identifiersNotFoundButton.EditValue = "X";
            this.identifiersNotFoundButton.Location = new System.Drawing.Point(628, 717);
            this.identifiersNotFoundButton.Name = "identifiersNotFoundButton";
            this.identifiersNotFoundButton.Properties.AllowFocused = false;
            this.identifiersNotFoundButton.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.identifiersNotFoundButton.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.identifiersNotFoundButton.Properties.Appearance.Options.UseBackColor = true;
            this.identifiersNotFoundButton.Properties.Appearance.Options.UseForeColor = true;
            this.identifiersNotFoundButton.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.identifiersNotFoundButton.Size = new System.Drawing.Size(54, 24);
            this.identifiersNotFoundButton.TabIndex = 11;
            this.identifiersNotFoundButton.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.identifiersNotFoundButton_OpenLink);
            // 
            // conflictedIdentifiersButton
            // 
            this.conflictedIdentifiersButton.EditValue = "X";
            this.conflictedIdentifiersButton.Location = new System.Drawing.Point(563, 717);
            this.conflictedIdentifiersButton.Name = "conflictedIdentifiersButton";
            this.conflictedIdentifiersButton.Properties.AllowFocused = false;
            this.conflictedIdentifiersButton.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.conflictedIdentifiersButton.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.conflictedIdentifiersButton.Properties.Appearance.Options.UseBackColor = true;
            this.conflictedIdentifiersButton.Properties.Appearance.Options.UseForeColor = true;
            this.conflictedIdentifiersButton.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.conflictedIdentifiersButton.Size = new System.Drawing.Size(54, 24);
            this.conflictedIdentifiersButton.TabIndex = 12;
            this.conflictedIdentifiersButton.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.conflictedIdentifiersButton_OpenLink);
            // 
            // newDistribTabControl
            // 
            this.newDistribTabControl.Location = new System.Drawing.Point(7, 7);
            this.newDistribTabControl.Margin = new System.Windows.Forms.Padding(4);
            this.newDistribTabControl.Name = "newDistribTabControl";
            this.newDistribTabControl.SelectedTabPage = this.loadFilesTabPage;
            this.newDistribTabControl.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
            this.newDistribTabControl.Size = new System.Drawing.Size(1225, 699);
            this.newDistribTabControl.TabIndex = 6;
            this.newDistribTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.loadFilesTabPage,
            this.matchFieldsTabPage,
            this.settingsTabPage,
            this.correctionsTabPage,
            this.confirmationTabPage});
            this.newDistribTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.newDistribTabControl_SelectedPageChanged);
            // 
            // loadFilesTabPage
            // 
            this.loadFilesTabPage.Controls.Add(this.loadFilesSplitContainer);
            this.loadFilesTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.loadFilesTabPage.Name = "loadFilesTabPage";
            this.loadFilesTabPage.Size = new System.Drawing.Size(1216, 662);
            this.loadFilesTabPage.Text = "Load files";
            // 
            // loadFilesSplitContainer
            // 
            this.loadFilesSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadFilesSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.loadFilesSplitContainer.Margin = new System.Windows.Forms.Padding(4);
            this.loadFilesSplitContainer.Name = "loadFilesSplitContainer";
            this.loadFilesSplitContainer.Panel1.Controls.Add(this.templateFileView);
            this.loadFilesSplitContainer.Panel2.Controls.Add(this.dataFileView);
            this.loadFilesSplitContainer.Size = new System.Drawing.Size(1216, 662);
            this.loadFilesSplitContainer.SplitterDistance = 367;
            this.loadFilesSplitContainer.TabIndex = 0;
            // 
            // templateFileView
            // 
            this.templateFileView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.templateFileView.FilePath = null;
            this.templateFileView.Location = new System.Drawing.Point(0, 0);
            this.templateFileView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.templateFileView.Name = "templateFileView";
            this.templateFileView.Size = new System.Drawing.Size(367, 662);
            this.templateFileView.TabIndex = 0;
            // 
            // dataFileView
            // 
            this.dataFileView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataFileView.Location = new System.Drawing.Point(0, 0);
            this.dataFileView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dataFileView.Name = "dataFileView";
            this.dataFileView.Size = new System.Drawing.Size(845, 662);
            this.dataFileView.TabIndex = 0;
            // 
            // matchFieldsTabPage
            // 
            this.matchFieldsTabPage.Controls.Add(this.matchFieldsLayout);
            this.matchFieldsTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.matchFieldsTabPage.Name = "matchFieldsTabPage";
            this.matchFieldsTabPage.Size = new System.Drawing.Size(1216, 662);
            this.matchFieldsTabPage.Text = "Match fields";
            // 
            // matchFieldsLayout
            // 
            this.matchFieldsLayout.Controls.Add(this.matchFieldsView);
            this.matchFieldsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.matchFieldsLayout.Location = new System.Drawing.Point(0, 0);
            this.matchFieldsLayout.Margin = new System.Windows.Forms.Padding(4);
            this.matchFieldsLayout.Name = "matchFieldsLayout";
            this.matchFieldsLayout.Root = this.matchFieldsLayoutGroup;
            this.matchFieldsLayout.Size = new System.Drawing.Size(1216, 662);
            this.matchFieldsLayout.TabIndex = 0;
            this.matchFieldsLayout.Text = "layoutControl1";
            // 
            // matchFieldsView
            // 
            this.matchFieldsView.Location = new System.Drawing.Point(7, 7);
            this.matchFieldsView.Margin = new System.Windows.Forms.Padding(6);
            this.matchFieldsView.Name = "matchFieldsView";
            this.matchFieldsView.Size = new System.Drawing.Size(1203, 649);
            this.matchFieldsView.TabIndex = 4;
            // 
            // matchFieldsLayoutGroup
            // 
            this.matchFieldsLayoutGroup.CustomizationFormText = "layoutControlGroup1";
            this.matchFieldsLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.matchFieldsLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.matchFieldsLayoutGroup.Name = "matchFieldsLayoutGroup";
            this.matchFieldsLayoutGroup.Size = new System.Drawing.Size(1216, 662);
            this.matchFieldsLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.matchFieldsLayoutGroup.Text = "matchFieldsLayoutGroup";
            this.matchFieldsLayoutGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.matchFieldsView;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1214, 660);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // settingsTabPage
            // 
            this.settingsTabPage.Controls.Add(this.editValueSet1);
            this.settingsTabPage.Controls.Add(this.defaultValuesView1);
            this.settingsTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.settingsTabPage.Name = "settingsTabPage";
            this.settingsTabPage.Size = new System.Drawing.Size(1216, 662);
            this.settingsTabPage.Text = "Define settings";
            // 
            // editValueSet1
            // 
            this.editValueSet1.CurrentAction = default(Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionSettingsAction);
            this.editValueSet1.Location = new System.Drawing.Point(0, 0);
            this.editValueSet1.Margin = new System.Windows.Forms.Padding(6);
            this.editValueSet1.Name = "editValueSet1";
            this.editValueSet1.Size = new System.Drawing.Size(825, 576);
            this.editValueSet1.TabIndex = 1;
            this.editValueSet1.Visible = false;
            // 
            // defaultValuesView1
            // 
            this.defaultValuesView1.DataSourceColumns = new string[0];
            this.defaultValuesView1.DistributionSettingsUI = null;
            this.defaultValuesView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.defaultValuesView1.HasError = false;
            this.defaultValuesView1.Location = new System.Drawing.Point(0, 0);
            this.defaultValuesView1.Margin = new System.Windows.Forms.Padding(6);
            this.defaultValuesView1.Name = "defaultValuesView1";
            this.defaultValuesView1.Size = new System.Drawing.Size(1216, 662);
            this.defaultValuesView1.TabIndex = 0;
            this.defaultValuesView1.WorkspaceList = null;
            // 
            // correctionsTabPage
            // 
            this.correctionsTabPage.Controls.Add(this.correctionsView1);
            this.correctionsTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.correctionsTabPage.Name = "correctionsTabPage";
            this.correctionsTabPage.Size = new System.Drawing.Size(1216, 662);
            this.correctionsTabPage.Text = "Review results";
            // 
            // correctionsView1
            // 
            this.correctionsView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.correctionsView1.Location = new System.Drawing.Point(0, 0);
            this.correctionsView1.Margin = new System.Windows.Forms.Padding(6);
            this.correctionsView1.Name = "correctionsView1";
            this.correctionsView1.ReplaceExistingDocuments = true;
            this.correctionsView1.Size = new System.Drawing.Size(1216, 662);
            this.correctionsView1.TabIndex = 0;
            // 
            // confirmationTabPage
            // 
            this.confirmationTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.confirmationTabPage.Name = "confirmationTabPage";
            this.confirmationTabPage.Size = new System.Drawing.Size(1216, 662);
            this.confirmationTabPage.Text = "Confirm results";
            // 
            // distribWizardLayoutGroup
            // 
            this.distribWizardLayoutGroup.CustomizationFormText = "layoutControlGroup1";
            this.distribWizardLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.wizardLayout,
            this.wizardMiddleEmptySpace,
            this.saveAsDraftLayout,
            this.backLayout,
            this.cancelLayout,
            this.nextLayout,
            this.saveDocumentsLayout,
            this.startDistributionLayout,
            this.identifiersNotFoundLayout,
            this.conflictedIdentifiersLayout});
            this.distribWizardLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.distribWizardLayoutGroup.Name = "distribWizardLayoutGroup";
            this.distribWizardLayoutGroup.Size = new System.Drawing.Size(1238, 745);
            this.distribWizardLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.distribWizardLayoutGroup.Text = "distribWizardLayoutGroup";
            this.distribWizardLayoutGroup.TextVisible = false;
            // 
            // wizardLayout
            // 
            this.wizardLayout.Control = this.newDistribTabControl;
            this.wizardLayout.CustomizationFormText = "layoutControlItem3";
            this.wizardLayout.Location = new System.Drawing.Point(0, 0);
            this.wizardLayout.Name = "wizardLayout";
            this.wizardLayout.Size = new System.Drawing.Size(1236, 710);
            this.wizardLayout.Text = "wizardLayout";
            this.wizardLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.wizardLayout.TextSize = new System.Drawing.Size(0, 0);
            this.wizardLayout.TextToControlDistance = 0;
            this.wizardLayout.TextVisible = false;
            // 
            // wizardMiddleEmptySpace
            // 
            this.wizardMiddleEmptySpace.CustomizationFormText = "emptySpaceItem2";
            this.wizardMiddleEmptySpace.Location = new System.Drawing.Point(220, 710);
            this.wizardMiddleEmptySpace.Name = "wizardMiddleEmptySpace";
            this.wizardMiddleEmptySpace.Size = new System.Drawing.Size(336, 33);
            this.wizardMiddleEmptySpace.Text = "wizardMiddleEmptySpace";
            this.wizardMiddleEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // saveAsDraftLayout
            // 
            this.saveAsDraftLayout.Control = this.saveAsDraftButton;
            this.saveAsDraftLayout.CustomizationFormText = "layoutControlItem4";
            this.saveAsDraftLayout.Location = new System.Drawing.Point(686, 710);
            this.saveAsDraftLayout.MaxSize = new System.Drawing.Size(156, 33);
            this.saveAsDraftLayout.MinSize = new System.Drawing.Size(156, 33);
            this.saveAsDraftLayout.Name = "saveAsDraftLayout";
            this.saveAsDraftLayout.Size = new System.Drawing.Size(156, 33);
            this.saveAsDraftLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.saveAsDraftLayout.Text = "saveAsDraftLayout";
            this.saveAsDraftLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.saveAsDraftLayout.TextSize = new System.Drawing.Size(0, 0);
            this.saveAsDraftLayout.TextToControlDistance = 0;
            this.saveAsDraftLayout.TextVisible = false;
            // 
            // backLayout
            // 
            this.backLayout.Control = this.backButton;
            this.backLayout.CustomizationFormText = "layoutControlItem5";
            this.backLayout.Location = new System.Drawing.Point(0, 710);
            this.backLayout.MaxSize = new System.Drawing.Size(110, 33);
            this.backLayout.MinSize = new System.Drawing.Size(110, 33);
            this.backLayout.Name = "backLayout";
            this.backLayout.Size = new System.Drawing.Size(110, 33);
            this.backLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.backLayout.Text = "backLayout";
            this.backLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.backLayout.TextSize = new System.Drawing.Size(0, 0);
            this.backLayout.TextToControlDistance = 0;
            this.backLayout.TextVisible = false;
            // 
            // cancelLayout
            // 
            this.cancelLayout.Control = this.cancelButton;
            this.cancelLayout.CustomizationFormText = "layoutControlItem2";
            this.cancelLayout.Location = new System.Drawing.Point(110, 710);
            this.cancelLayout.MaxSize = new System.Drawing.Size(110, 33);
            this.cancelLayout.MinSize = new System.Drawing.Size(110, 33);
            this.cancelLayout.Name = "cancelLayout";
            this.cancelLayout.Size = new System.Drawing.Size(110, 33);
            this.cancelLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.cancelLayout.Text = "cancelLayout";
            this.cancelLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.cancelLayout.TextSize = new System.Drawing.Size(0, 0);
            this.cancelLayout.TextToControlDistance = 0;
            this.cancelLayout.TextVisible = false;
            // 
            // nextLayout
            // 
            this.nextLayout.Control = this.nextButton;
            this.nextLayout.CustomizationFormText = "layoutControlItem1";
            this.nextLayout.Location = new System.Drawing.Point(842, 710);
            this.nextLayout.MaxSize = new System.Drawing.Size(110, 33);
            this.nextLayout.MinSize = new System.Drawing.Size(110, 33);
            this.nextLayout.Name = "nextLayout";
            this.nextLayout.Size = new System.Drawing.Size(110, 33);
            this.nextLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.nextLayout.Text = "nextLayout";
            this.nextLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.nextLayout.TextSize = new System.Drawing.Size(0, 0);
            this.nextLayout.TextToControlDistance = 0;
            this.nextLayout.TextVisible = false;
            // 
            // saveDocumentsLayout
            // 
            this.saveDocumentsLayout.Control = this.saveDocumentsButton;
            this.saveDocumentsLayout.CustomizationFormText = "saveDocumentsLayout";
            this.saveDocumentsLayout.Location = new System.Drawing.Point(952, 710);
            this.saveDocumentsLayout.MaxSize = new System.Drawing.Size(153, 33);
            this.saveDocumentsLayout.MinSize = new System.Drawing.Size(153, 33);
            this.saveDocumentsLayout.Name = "saveDocumentsLayout";
            this.saveDocumentsLayout.Size = new System.Drawing.Size(153, 33);
            this.saveDocumentsLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.saveDocumentsLayout.Text = "saveDocumentsLayout";
            this.saveDocumentsLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.saveDocumentsLayout.TextSize = new System.Drawing.Size(0, 0);
            this.saveDocumentsLayout.TextToControlDistance = 0;
            this.saveDocumentsLayout.TextVisible = false;
            // 
            // startDistributionLayout
            // 
            this.startDistributionLayout.Control = this.startDistributionButton;
            this.startDistributionLayout.CustomizationFormText = "startDistributionLayout";
            this.startDistributionLayout.Location = new System.Drawing.Point(1105, 710);
            this.startDistributionLayout.MaxSize = new System.Drawing.Size(131, 0);
            this.startDistributionLayout.MinSize = new System.Drawing.Size(131, 33);
            this.startDistributionLayout.Name = "startDistributionLayout";
            this.startDistributionLayout.Size = new System.Drawing.Size(131, 33);
            this.startDistributionLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.startDistributionLayout.Text = "startDistributionLayout";
            this.startDistributionLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.startDistributionLayout.TextSize = new System.Drawing.Size(0, 0);
            this.startDistributionLayout.TextToControlDistance = 0;
            this.startDistributionLayout.TextVisible = false;
            // 
            // identifiersNotFoundLayout
            // 
            this.identifiersNotFoundLayout.Control = this.identifiersNotFoundButton;
            this.identifiersNotFoundLayout.CustomizationFormText = "layoutControlItem6";
            this.identifiersNotFoundLayout.Location = new System.Drawing.Point(621, 710);
            this.identifiersNotFoundLayout.MaxSize = new System.Drawing.Size(65, 33);
            this.identifiersNotFoundLayout.MinSize = new System.Drawing.Size(65, 33);
            this.identifiersNotFoundLayout.Name = "identifiersNotFoundLayout";
            this.identifiersNotFoundLayout.Size = new System.Drawing.Size(65, 33);
            this.identifiersNotFoundLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.identifiersNotFoundLayout.Text = "identifiersNotFoundLayout";
            this.identifiersNotFoundLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.identifiersNotFoundLayout.TextSize = new System.Drawing.Size(0, 0);
            this.identifiersNotFoundLayout.TextToControlDistance = 0;
            this.identifiersNotFoundLayout.TextVisible = false;
            // 
            // conflictedIdentifiersLayout
            // 
            this.conflictedIdentifiersLayout.Control = this.conflictedIdentifiersButton;
            this.conflictedIdentifiersLayout.CustomizationFormText = "layoutControlItem7";
            this.conflictedIdentifiersLayout.Location = new System.Drawing.Point(556, 710);
            this.conflictedIdentifiersLayout.MaxSize = new System.Drawing.Size(65, 33);
            this.conflictedIdentifiersLayout.MinSize = new System.Drawing.Size(65, 33);
            this.conflictedIdentifiersLayout.Name = "conflictedIdentifiersLayout";
            this.conflictedIdentifiersLayout.Size = new System.Drawing.Size(65, 33);
            this.conflictedIdentifiersLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.conflictedIdentifiersLayout.Text = "conflictedIdentifiersLayout";
            this.conflictedIdentifiersLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.conflictedIdentifiersLayout.TextSize = new System.Drawing.Size(0, 0);
            this.conflictedIdentifiersLayout.TextToControlDistance = 0;
            this.conflictedIdentifiersLayout.TextVisible = false;
            // 
            // templateFileControl1
            // 
            this.templateFileControl1.FilePath = null;
            this.templateFileControl1.Location = new System.Drawing.Point(0, 0);
            this.templateFileControl1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.templateFileControl1.Name = "templateFileControl1";
            this.templateFileControl1.Size = new System.Drawing.Size(427, 416);
            this.templateFileControl1.TabIndex = 0;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.deletToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(135, 68);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(134, 32);
            this.editToolStripMenuItem.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.DWV_Edit;
            // 
            // deletToolStripMenuItem
            // 
            this.deletToolStripMenuItem.Name = "deletToolStripMenuItem";
            this.deletToolStripMenuItem.Size = new System.Drawing.Size(134, 32);
            this.deletToolStripMenuItem.Text = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.DWV_Delete;
            // 
            // DistributionWizardView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1238, 745);
            this.Controls.Add(this.distribWizardLayout);
            this.Icon = global::Lanvivio.Client.FileSplit.UI.Properties.Resources.wsb32;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "DistributionWizardView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Posting Wizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DistributionWizardView_FormClosing);
            this.Load += new System.EventHandler(this.DistributionWizardView_Load);
            this.EnabledChanged += new System.EventHandler(this.DistributionWizardView_EnabledChanged);
            ((System.ComponentModel.ISupportInitialize)(this.distribWizardLayout)).EndInit();
            this.distribWizardLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.identifiersNotFoundButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conflictedIdentifiersButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDistribTabControl)).EndInit();
            this.newDistribTabControl.ResumeLayout(false);
            this.loadFilesTabPage.ResumeLayout(false);
            this.loadFilesSplitContainer.Panel1.ResumeLayout(false);
            this.loadFilesSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.loadFilesSplitContainer)).EndInit();
            this.loadFilesSplitContainer.ResumeLayout(false);
            this.matchFieldsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.matchFieldsLayout)).EndInit();
            this.matchFieldsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.matchFieldsLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.settingsTabPage.ResumeLayout(false);
            this.correctionsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.distribWizardLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardMiddleEmptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveAsDraftLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveDocumentsLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDistributionLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.identifiersNotFoundLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conflictedIdentifiersLayout)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl distribWizardLayout;
        private DevExpress.XtraLayout.LayoutControlGroup distribWizardLayoutGroup;
        private DevExpress.XtraTab.XtraTabControl newDistribTabControl;
        private DevExpress.XtraTab.XtraTabPage loadFilesTabPage;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton nextButton;
        private DevExpress.XtraEditors.HyperLinkEdit identifiersNotFoundButton;
        private DevExpress.XtraEditors.HyperLinkEdit conflictedIdentifiersButton;
        private DevExpress.XtraLayout.LayoutControlItem cancelLayout;
        private DevExpress.XtraLayout.LayoutControlItem identifiersNotFoundLayout;
        private DevExpress.XtraLayout.LayoutControlItem conflictedIdentifiersLayout;
        private DevExpress.XtraLayout.LayoutControlItem wizardLayout;
        private DevExpress.XtraLayout.LayoutControlItem nextLayout;
        private DevExpress.XtraLayout.EmptySpaceItem wizardMiddleEmptySpace;
        private DevExpress.XtraTab.XtraTabPage matchFieldsTabPage;
        private DevExpress.XtraTab.XtraTabPage settingsTabPage;
        private DevExpress.XtraTab.XtraTabPage correctionsTabPage;
        private DevExpress.XtraTab.XtraTabPage confirmationTabPage;
        private DevExpress.XtraEditors.SimpleButton backButton;
        private DevExpress.XtraEditors.SimpleButton saveAsDraftButton;
        private DevExpress.XtraLayout.LayoutControlItem saveAsDraftLayout;
        private DevExpress.XtraLayout.LayoutControlItem backLayout;
        private System.Windows.Forms.SplitContainer loadFilesSplitContainer;
        private Lanvivio.Client.FileSplit.UI.Views.TemplateFileControl templateFileView;
        private Lanvivio.Client.FileSplit.UI.Views.DataFileControl dataFileView;
        private Lanvivio.Client.FileSplit.UI.Views.DistributionSettingsView defaultValuesView1;
        private Lanvivio.Client.FileSplit.UI.Controls.CorrectionsControl correctionsView1;
        private DevExpress.XtraEditors.SimpleButton startDistributionButton;
        private DevExpress.XtraEditors.SimpleButton saveDocumentsButton;
        private DevExpress.XtraLayout.LayoutControlItem saveDocumentsLayout;
        private DevExpress.XtraLayout.LayoutControlItem startDistributionLayout;
        private Lanvivio.Client.FileSplit.UI.Views.TemplateFileControl templateFileControl1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deletToolStripMenuItem;
        private DevExpress.XtraLayout.LayoutControl matchFieldsLayout;
        private DevExpress.XtraLayout.LayoutControlGroup matchFieldsLayoutGroup;
        private Lanvivio.Client.FileSplit.UI.Views.MatchFieldsControl matchFieldsView;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private Lanvivio.Client.FileSplit.UI.Views.EditValueSet editValueSet1;
        private System.Windows.Forms.FolderBrowserDialog saveFolderBrowserDialog;
    }
}
