/*
 * Builds the settings form: editors bound to DistributionSettingsUIObject fields, laid out in
 * settings, naming-convention and attribute rows.
 */
using DevExpress.XtraDataLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    public partial class LocalSettingsView : XtraUserControl
    {
        /// <summary>
        /// Id, Name, boID, boName, FolderID and IsDefault stay bound but sit in hidden layout
        /// items.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SettingsDataLayout = new DataLayoutControl();
            SaveButton = new SimpleButton();
            GoButton = new SimpleButton();
            SettingsCombo = new ImageComboBoxEdit();
            BrowseButton = new SimpleButton();
            FolderHelpPictureEdit = new PictureEdit();
            NamingConventionsPictureEdit = new PictureEdit();
            ProtectionLabel = new LabelControl();
            BeforeTextLabel = new LabelControl();
            UseUniqueIdentifierLabel = new LabelControl();
            AfterTextLabel = new LabelControl();
            AttributesLabel = new LabelControl();
            NamingConventionsLabel = new LabelControl();
            SettingsLabel = new LabelControl();
            WorkspaceComboBox = new ImageComboBoxEdit();
            IdTextEdit = new TextEdit();
            distributionSettingsUIObjectBindingSource = new BindingSource(components);
            NameTextEdit = new TextEdit();
            IsDefaultCheckEdit = new CheckEdit();
            IsCreateGroupCheckEdit = new CheckEdit();
            IsCreateFolderCheckEdit = new CheckEdit();
            SendAlertOptionTextEdit = new TextEdit();
            PreventSavingCheckEdit = new CheckEdit();
            PreventPrintingCheckEdit = new CheckEdit();
            EffectiveDateDateEdit = new DateEdit();
            PermissionTextEdit = new TextEdit();
            LocalPathLookUpEdit = new LookUpEdit();
            IsSaveLocallyCheckEdit = new CheckEdit();
            UploadCheckEdit = new CheckEdit();
            FileNameUseMapingColumnCheckEdit = new CheckEdit();
            FileNameBeforeMappingColumnTextTextEdit = new TextEdit();
            FileNameAfterMappingColumnTextTextEdit = new TextEdit();
            FolderNameUseMapingColumnCheckEdit = new CheckEdit();
            FolderNameBeforeMappingColumnTextTextEdit = new TextEdit();
            FolderNameAfterMappingColumnTextTextEdit = new TextEdit();
            GroupUseMapingColumnCheckEdit = new CheckEdit();
            GroupBeforeMappingColumnTextTextEdit = new TextEdit();
            GroupAfterMappingColumnTextTextEdit = new TextEdit();
            PublicationUseMapingColumnCheckEdit = new CheckEdit();
            PublicationBeforeMappingColumnTextTextEdit = new TextEdit();
            PublicationAfterMappingColumnTextTextEdit = new TextEdit();
            boIDTextEdit = new TextEdit();
            boNameTextEdit = new TextEdit();
            FolderNameTextEdit = new TextEdit();
            FolderIDTextEdit = new TextEdit();
            ItemForId = new LayoutControlItem();
            ItemForName = new LayoutControlItem();
            ItemForboID = new LayoutControlItem();
            ItemForboName = new LayoutControlItem();
            ItemForFolderID = new LayoutControlItem();
            ItemForIsDefault = new LayoutControlItem();
            layoutControlGroup1 = new LayoutControlGroup();
            ItemForWorkspaceComboBox = new LayoutControlItem();
            emptySpaceItem3 = new EmptySpaceItem();
            ItemForFolderName = new LayoutControlItem();
            ItemForIsSaveLocally = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            emptySpaceItem2 = new EmptySpaceItem();
            ItemForLocalPath = new LayoutControlItem();
            ItemForSettingsHeader = new LayoutControlItem();
            ItemForEffectiveDate = new LayoutControlItem();
            ItemForUpload = new LayoutControlItem();
            ItemForPreventSaving = new LayoutControlItem();
            emptySpaceItem7 = new EmptySpaceItem();
            emptySpaceItem8 = new EmptySpaceItem();
            ItemNamingConventions = new LayoutControlItem();
            emptySpaceItem11 = new EmptySpaceItem();
            emptySpaceItem10 = new EmptySpaceItem();
            ItemAttributesHeader = new LayoutControlItem();
            ItemForProtection = new LayoutControlItem();
            emptySpaceItem14 = new EmptySpaceItem();
            emptySpaceItem15 = new EmptySpaceItem();
            emptySpaceItem13 = new EmptySpaceItem();
            ItemNamingConventionsHelp = new LayoutControlItem();
            ItemForFolderHelpPicture = new LayoutControlItem();
            ItemForBrowseButton = new LayoutControlItem();
            ItemForDistributionSettings = new LayoutControlItem();
            emptySpaceItem17 = new EmptySpaceItem();
            emptySpaceItem18 = new EmptySpaceItem();
            emptySpaceItem12 = new EmptySpaceItem();
            ItemForGoButton = new LayoutControlItem();
            ItemForSaveDistributionSetting = new LayoutControlItem();
            emptySpaceItem16 = new EmptySpaceItem();
            ItemForSendAlertOption = new LayoutControlItem();
            emptySpaceItem5 = new EmptySpaceItem();
            ItemForPermission = new LayoutControlItem();
            ItemForPreventPrinting = new LayoutControlItem();
            IdentifierHeaderGroup = new LayoutControlGroup();
            ItemForUseUniqueIdentifier = new LayoutControlItem();
            ItemForTextBeforeUniqueIdentifier = new LayoutControlItem();
            emptySpaceItem6 = new EmptySpaceItem();
            ItemForTextAfterUniqueIdentifier = new LayoutControlItem();
            FileNameIdentifierGroup2 = new LayoutControlGroup();
            ItemForFileNameBeforeMappingColumnText = new LayoutControlItem();
            emptySpaceItem35 = new EmptySpaceItem();
            ItemForFileNameUseMapingColumn = new LayoutControlItem();
            emptySpaceItem32 = new EmptySpaceItem();
            ItemForFileNameAfterMappingColumnText = new LayoutControlItem();
            PublicationIdentifierGroup = new LayoutControlGroup();
            ItemForPublicationBeforeMappingColumnText = new LayoutControlItem();
            emptySpaceItem4 = new EmptySpaceItem();
            ItemForPublicationUseMapingColumn = new LayoutControlItem();
            emptySpaceItem29 = new EmptySpaceItem();
            ItemForPublicationAfterMappingColumnText = new LayoutControlItem();
            CreateGroupControlGroup = new LayoutControlGroup();
            ItemForIsCreateGroup = new LayoutControlItem();
            emptySpaceItem9 = new EmptySpaceItem();
            CreateFolderGroup = new LayoutControlGroup();
            ItemForIsCreateFolder = new LayoutControlItem();
            emptySpaceItem36 = new EmptySpaceItem();
            GroupIdentifierGroup = new LayoutControlGroup();
            ItemForGroupBeforeMappingColumnText = new LayoutControlItem();
            emptySpaceItem33 = new EmptySpaceItem();
            ItemForGroupUseMapingColumn = new LayoutControlItem();
            emptySpaceItem30 = new EmptySpaceItem();
            ItemForGroupAfterMappingColumnText = new LayoutControlItem();
            FolderNameIdentifierGroup = new LayoutControlGroup();
            ItemForFolderNameBeforeMappingColumnText = new LayoutControlItem();
            emptySpaceItem34 = new EmptySpaceItem();
            ItemForFolderNameUseMapingColumn = new LayoutControlItem();
            emptySpaceItem31 = new EmptySpaceItem();
            ItemForFolderNameAfterMappingColumnText = new LayoutControlItem();
            emptySpaceItem19 = new EmptySpaceItem();
            layoutControlGroup2 = new LayoutControlGroup();
            emptySpaceItem21 = new EmptySpaceItem();
            emptySpaceItem20 = new EmptySpaceItem();
            emptySpaceItem22 = new EmptySpaceItem();
            emptySpaceItem23 = new EmptySpaceItem();
            emptySpaceItem24 = new EmptySpaceItem();
            emptySpaceItem25 = new EmptySpaceItem();
            emptySpaceItem26 = new EmptySpaceItem();
            FileNameIdentifierGroup = new LayoutControlGroup();
            emptySpaceItem27 = new EmptySpaceItem();
            emptySpaceItem28 = new EmptySpaceItem();
            ((ISupportInitialize)SettingsDataLayout).BeginInit();
            SettingsDataLayout.SuspendLayout();
            ((ISupportInitialize)SettingsCombo.Properties).BeginInit();
            ((ISupportInitialize)FolderHelpPictureEdit.Properties).BeginInit();
            ((ISupportInitialize)NamingConventionsPictureEdit.Properties).BeginInit();
            ((ISupportInitialize)WorkspaceComboBox.Properties).BeginInit();
            ((ISupportInitialize)IdTextEdit.Properties).BeginInit();
            ((ISupportInitialize)distributionSettingsUIObjectBindingSource).BeginInit();
            ((ISupportInitialize)NameTextEdit.Properties).BeginInit();
            ((ISupportInitialize)IsDefaultCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)IsCreateGroupCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)IsCreateFolderCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)SendAlertOptionTextEdit.Properties).BeginInit();
            ((ISupportInitialize)PreventSavingCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)PreventPrintingCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)EffectiveDateDateEdit.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)EffectiveDateDateEdit.Properties).BeginInit();
            ((ISupportInitialize)PermissionTextEdit.Properties).BeginInit();
            ((ISupportInitialize)LocalPathLookUpEdit.Properties).BeginInit();
            ((ISupportInitialize)IsSaveLocallyCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)UploadCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)FileNameUseMapingColumnCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)FileNameBeforeMappingColumnTextTextEdit.Properties).BeginInit();
            ((ISupportInitialize)FileNameAfterMappingColumnTextTextEdit.Properties).BeginInit();
            ((ISupportInitialize)FolderNameUseMapingColumnCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)FolderNameBeforeMappingColumnTextTextEdit.Properties).BeginInit();
            ((ISupportInitialize)FolderNameAfterMappingColumnTextTextEdit.Properties).BeginInit();
            ((ISupportInitialize)GroupUseMapingColumnCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)GroupBeforeMappingColumnTextTextEdit.Properties).BeginInit();
            ((ISupportInitialize)GroupAfterMappingColumnTextTextEdit.Properties).BeginInit();
            ((ISupportInitialize)PublicationUseMapingColumnCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)PublicationBeforeMappingColumnTextTextEdit.Properties).BeginInit();
            ((ISupportInitialize)PublicationAfterMappingColumnTextTextEdit.Properties).BeginInit();
            ((ISupportInitialize)boIDTextEdit.Properties).BeginInit();
            ((ISupportInitialize)boNameTextEdit.Properties).BeginInit();
            ((ISupportInitialize)FolderNameTextEdit.Properties).BeginInit();
            ((ISupportInitialize)FolderIDTextEdit.Properties).BeginInit();
            ((ISupportInitialize)ItemForId).BeginInit();
            ((ISupportInitialize)ItemForName).BeginInit();
            ((ISupportInitialize)ItemForboID).BeginInit();
            ((ISupportInitialize)ItemForboName).BeginInit();
            ((ISupportInitialize)ItemForFolderID).BeginInit();
            ((ISupportInitialize)ItemForIsDefault).BeginInit();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)ItemForWorkspaceComboBox).BeginInit();
            ((ISupportInitialize)emptySpaceItem3).BeginInit();
            ((ISupportInitialize)ItemForFolderName).BeginInit();
            ((ISupportInitialize)ItemForIsSaveLocally).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)emptySpaceItem2).BeginInit();
            ((ISupportInitialize)ItemForLocalPath).BeginInit();
            ((ISupportInitialize)ItemForSettingsHeader).BeginInit();
            ((ISupportInitialize)ItemForEffectiveDate).BeginInit();
            ((ISupportInitialize)ItemForUpload).BeginInit();
            ((ISupportInitialize)ItemForPreventSaving).BeginInit();
            ((ISupportInitialize)emptySpaceItem7).BeginInit();
            ((ISupportInitialize)emptySpaceItem8).BeginInit();
            ((ISupportInitialize)ItemNamingConventions).BeginInit();
            ((ISupportInitialize)emptySpaceItem11).BeginInit();
            ((ISupportInitialize)emptySpaceItem10).BeginInit();
            ((ISupportInitialize)ItemAttributesHeader).BeginInit();
            ((ISupportInitialize)ItemForProtection).BeginInit();
            ((ISupportInitialize)emptySpaceItem14).BeginInit();
            ((ISupportInitialize)emptySpaceItem15).BeginInit();
            ((ISupportInitialize)emptySpaceItem13).BeginInit();
            ((ISupportInitialize)ItemNamingConventionsHelp).BeginInit();
            ((ISupportInitialize)ItemForFolderHelpPicture).BeginInit();
            ((ISupportInitialize)ItemForBrowseButton).BeginInit();
            ((ISupportInitialize)ItemForDistributionSettings).BeginInit();
            ((ISupportInitialize)emptySpaceItem17).BeginInit();
            ((ISupportInitialize)emptySpaceItem18).BeginInit();
            ((ISupportInitialize)emptySpaceItem12).BeginInit();
            ((ISupportInitialize)ItemForGoButton).BeginInit();
            ((ISupportInitialize)ItemForSaveDistributionSetting).BeginInit();
            ((ISupportInitialize)emptySpaceItem16).BeginInit();
            ((ISupportInitialize)ItemForSendAlertOption).BeginInit();
            ((ISupportInitialize)emptySpaceItem5).BeginInit();
            ((ISupportInitialize)ItemForPermission).BeginInit();
            ((ISupportInitialize)ItemForPreventPrinting).BeginInit();
            ((ISupportInitialize)IdentifierHeaderGroup).BeginInit();
            ((ISupportInitialize)ItemForUseUniqueIdentifier).BeginInit();
            ((ISupportInitialize)ItemForTextBeforeUniqueIdentifier).BeginInit();
            ((ISupportInitialize)emptySpaceItem6).BeginInit();
            ((ISupportInitialize)ItemForTextAfterUniqueIdentifier).BeginInit();
            ((ISupportInitialize)FileNameIdentifierGroup2).BeginInit();
            ((ISupportInitialize)ItemForFileNameBeforeMappingColumnText).BeginInit();
            ((ISupportInitialize)emptySpaceItem35).BeginInit();
            ((ISupportInitialize)ItemForFileNameUseMapingColumn).BeginInit();
            ((ISupportInitialize)emptySpaceItem32).BeginInit();
            ((ISupportInitialize)ItemForFileNameAfterMappingColumnText).BeginInit();
            ((ISupportInitialize)PublicationIdentifierGroup).BeginInit();
            ((ISupportInitialize)ItemForPublicationBeforeMappingColumnText).BeginInit();
            ((ISupportInitialize)emptySpaceItem4).BeginInit();
            ((ISupportInitialize)ItemForPublicationUseMapingColumn).BeginInit();
            ((ISupportInitialize)emptySpaceItem29).BeginInit();
            ((ISupportInitialize)ItemForPublicationAfterMappingColumnText).BeginInit();
            ((ISupportInitialize)CreateGroupControlGroup).BeginInit();
            ((ISupportInitialize)ItemForIsCreateGroup).BeginInit();
            ((ISupportInitialize)emptySpaceItem9).BeginInit();
            ((ISupportInitialize)CreateFolderGroup).BeginInit();
            ((ISupportInitialize)ItemForIsCreateFolder).BeginInit();
            ((ISupportInitialize)emptySpaceItem36).BeginInit();
            ((ISupportInitialize)GroupIdentifierGroup).BeginInit();
            ((ISupportInitialize)ItemForGroupBeforeMappingColumnText).BeginInit();
            ((ISupportInitialize)emptySpaceItem33).BeginInit();
            ((ISupportInitialize)ItemForGroupUseMapingColumn).BeginInit();
            ((ISupportInitialize)emptySpaceItem30).BeginInit();
            ((ISupportInitialize)ItemForGroupAfterMappingColumnText).BeginInit();
            ((ISupportInitialize)FolderNameIdentifierGroup).BeginInit();
            ((ISupportInitialize)ItemForFolderNameBeforeMappingColumnText).BeginInit();
            ((ISupportInitialize)emptySpaceItem34).BeginInit();
            ((ISupportInitialize)ItemForFolderNameUseMapingColumn).BeginInit();
            ((ISupportInitialize)emptySpaceItem31).BeginInit();
            ((ISupportInitialize)ItemForFolderNameAfterMappingColumnText).BeginInit();
            ((ISupportInitialize)emptySpaceItem19).BeginInit();
            ((ISupportInitialize)layoutControlGroup2).BeginInit();
            ((ISupportInitialize)emptySpaceItem21).BeginInit();
            ((ISupportInitialize)emptySpaceItem20).BeginInit();
            ((ISupportInitialize)emptySpaceItem22).BeginInit();
            ((ISupportInitialize)emptySpaceItem23).BeginInit();
            ((ISupportInitialize)emptySpaceItem24).BeginInit();
            ((ISupportInitialize)emptySpaceItem25).BeginInit();
            ((ISupportInitialize)emptySpaceItem26).BeginInit();
            ((ISupportInitialize)FileNameIdentifierGroup).BeginInit();
            ((ISupportInitialize)emptySpaceItem27).BeginInit();
            ((ISupportInitialize)emptySpaceItem28).BeginInit();
            SuspendLayout();
            // 
            // SettingsDataLayout
            // 
            SettingsDataLayout.Controls.Add(SaveButton);
            SettingsDataLayout.Controls.Add(GoButton);
            SettingsDataLayout.Controls.Add(SettingsCombo);
            SettingsDataLayout.Controls.Add(BrowseButton);
            SettingsDataLayout.Controls.Add(FolderHelpPictureEdit);
            SettingsDataLayout.Controls.Add(NamingConventionsPictureEdit);
            SettingsDataLayout.Controls.Add(ProtectionLabel);
            SettingsDataLayout.Controls.Add(BeforeTextLabel);
            SettingsDataLayout.Controls.Add(UseUniqueIdentifierLabel);
            SettingsDataLayout.Controls.Add(AfterTextLabel);
            SettingsDataLayout.Controls.Add(AttributesLabel);
            SettingsDataLayout.Controls.Add(NamingConventionsLabel);
            SettingsDataLayout.Controls.Add(SettingsLabel);
            SettingsDataLayout.Controls.Add(WorkspaceComboBox);
            SettingsDataLayout.Controls.Add(IdTextEdit);
            SettingsDataLayout.Controls.Add(NameTextEdit);
            SettingsDataLayout.Controls.Add(IsDefaultCheckEdit);
            SettingsDataLayout.Controls.Add(IsCreateGroupCheckEdit);
            SettingsDataLayout.Controls.Add(IsCreateFolderCheckEdit);
            SettingsDataLayout.Controls.Add(SendAlertOptionTextEdit);
            SettingsDataLayout.Controls.Add(PreventSavingCheckEdit);
            SettingsDataLayout.Controls.Add(PreventPrintingCheckEdit);
            SettingsDataLayout.Controls.Add(EffectiveDateDateEdit);
            SettingsDataLayout.Controls.Add(PermissionTextEdit);
            SettingsDataLayout.Controls.Add(LocalPathLookUpEdit);
            SettingsDataLayout.Controls.Add(IsSaveLocallyCheckEdit);
            SettingsDataLayout.Controls.Add(UploadCheckEdit);
            SettingsDataLayout.Controls.Add(FileNameUseMapingColumnCheckEdit);
            SettingsDataLayout.Controls.Add(FileNameBeforeMappingColumnTextTextEdit);
            SettingsDataLayout.Controls.Add(FileNameAfterMappingColumnTextTextEdit);
            SettingsDataLayout.Controls.Add(FolderNameUseMapingColumnCheckEdit);
            SettingsDataLayout.Controls.Add(FolderNameBeforeMappingColumnTextTextEdit);
            SettingsDataLayout.Controls.Add(FolderNameAfterMappingColumnTextTextEdit);
            SettingsDataLayout.Controls.Add(GroupUseMapingColumnCheckEdit);
            SettingsDataLayout.Controls.Add(GroupBeforeMappingColumnTextTextEdit);
            SettingsDataLayout.Controls.Add(GroupAfterMappingColumnTextTextEdit);
            SettingsDataLayout.Controls.Add(PublicationUseMapingColumnCheckEdit);
            SettingsDataLayout.Controls.Add(PublicationBeforeMappingColumnTextTextEdit);
            SettingsDataLayout.Controls.Add(PublicationAfterMappingColumnTextTextEdit);
            SettingsDataLayout.Controls.Add(boIDTextEdit);
            SettingsDataLayout.Controls.Add(boNameTextEdit);
            SettingsDataLayout.Controls.Add(FolderNameTextEdit);
            SettingsDataLayout.Controls.Add(FolderIDTextEdit);
            SettingsDataLayout.DataSource = distributionSettingsUIObjectBindingSource;
            SettingsDataLayout.Dock = DockStyle.Fill;
            SettingsDataLayout.HiddenItems.AddRange(new BaseLayoutItem[] { ItemForId, ItemForName, ItemForboID, ItemForboName, ItemForFolderID, ItemForIsDefault });
            SettingsDataLayout.Location = new Point(0, 0);
            SettingsDataLayout.Name = "SettingsDataLayout";
            SettingsDataLayout.Root = layoutControlGroup1;
            SettingsDataLayout.Size = new Size(622, 718);
            SettingsDataLayout.TabIndex = 0;
            SettingsDataLayout.Text = "dataLayoutControl1";
            // 
            // SaveButton
            // 
            SaveButton.Location = new Point(473, 23);
            SaveButton.Name = "SaveButton";
            SaveButton.Size = new Size(137, 22);
            SaveButton.StyleController = SettingsDataLayout;
            SaveButton.TabIndex = 47;
            SaveButton.Text = "Save Distribution Setting";
            // 
            // GoButton
            // 
            GoButton.Location = new Point(226, 23);
            GoButton.Name = "GoButton";
            GoButton.Size = new Size(37, 22);
            GoButton.StyleController = SettingsDataLayout;
            GoButton.TabIndex = 46;
            GoButton.Text = "GO";
            // 
            // SettingsCombo
            // 
            SettingsCombo.Location = new Point(12, 23);
            SettingsCombo.Name = "SettingsCombo";
            SettingsCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            SettingsCombo.Size = new Size(210, 20);
            SettingsCombo.StyleController = SettingsDataLayout;
            SettingsCombo.TabIndex = 45;
            // 
            // BrowseButton
            // 
            BrowseButton.Location = new Point(375, 94);
            BrowseButton.Name = "BrowseButton";
            BrowseButton.Size = new Size(90, 22);
            BrowseButton.StyleController = SettingsDataLayout;
            BrowseButton.TabIndex = 44;
            BrowseButton.Text = "Browse...";
            // 
            // FolderHelpPictureEdit
            // 
            FolderHelpPictureEdit.EditValue = Properties.Resources.help_icon;
            FolderHelpPictureEdit.Location = new Point(469, 94);
            FolderHelpPictureEdit.Name = "FolderHelpPictureEdit";
            FolderHelpPictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            FolderHelpPictureEdit.Size = new Size(28, 27);
            FolderHelpPictureEdit.StyleController = SettingsDataLayout;
            FolderHelpPictureEdit.TabIndex = 43;
            // 
            // NamingConventionsPictureEdit
            // 
            NamingConventionsPictureEdit.EditValue = Properties.Resources.help_icon;
            NamingConventionsPictureEdit.Location = new Point(131, 214);
            NamingConventionsPictureEdit.Name = "NamingConventionsPictureEdit";
            NamingConventionsPictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            NamingConventionsPictureEdit.Size = new Size(27, 20);
            NamingConventionsPictureEdit.StyleController = SettingsDataLayout;
            NamingConventionsPictureEdit.TabIndex = 42;
            NamingConventionsPictureEdit.EditValueChanged += NamingConventionsPictureEdit_EditValueChanged;
            // 
            // ProtectionLabel
            // 
            ProtectionLabel.Location = new Point(100, 632);
            ProtectionLabel.Name = "ProtectionLabel";
            ProtectionLabel.Size = new Size(73, 20);
            ProtectionLabel.StyleController = SettingsDataLayout;
            ProtectionLabel.TabIndex = 41;
            ProtectionLabel.Text = "Protection";
            // 
            // BeforeTextLabel
            // 
            BeforeTextLabel.Location = new Point(197, 250);
            BeforeTextLabel.Name = "BeforeTextLabel";
            BeforeTextLabel.Size = new Size(140, 13);
            BeforeTextLabel.StyleController = SettingsDataLayout;
            BeforeTextLabel.TabIndex = 40;
            BeforeTextLabel.Text = "Text Before Unique Identifier";
            // 
            // UseUniqueIdentifierLabel
            // 
            UseUniqueIdentifierLabel.Location = new Point(341, 250);
            UseUniqueIdentifierLabel.Name = "UseUniqueIdentifierLabel";
            UseUniqueIdentifierLabel.Size = new Size(101, 13);
            UseUniqueIdentifierLabel.StyleController = SettingsDataLayout;
            UseUniqueIdentifierLabel.TabIndex = 39;
            UseUniqueIdentifierLabel.Text = "Use Unique Identifier";
            // 
            // AfterTextLabel
            // 
            AfterTextLabel.Location = new Point(446, 250);
            AfterTextLabel.Name = "AfterTextLabel";
            AfterTextLabel.Size = new Size(133, 13);
            AfterTextLabel.StyleController = SettingsDataLayout;
            AfterTextLabel.TabIndex = 38;
            AfterTextLabel.Text = "Text After Unique Identifier";
            // 
            // AttributesLabel
            // 
            AttributesLabel.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            AttributesLabel.Appearance.Options.UseFont = true;
            AttributesLabel.Location = new Point(12, 567);
            AttributesLabel.Name = "AttributesLabel";
            AttributesLabel.Size = new Size(58, 13);
            AttributesLabel.StyleController = SettingsDataLayout;
            AttributesLabel.TabIndex = 37;
            AttributesLabel.Text = "Attributes";
            // 
            // NamingConventionsLabel
            // 
            NamingConventionsLabel.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            NamingConventionsLabel.Appearance.Options.UseFont = true;
            NamingConventionsLabel.Location = new Point(12, 214);
            NamingConventionsLabel.Name = "NamingConventionsLabel";
            NamingConventionsLabel.Size = new Size(115, 13);
            NamingConventionsLabel.StyleController = SettingsDataLayout;
            NamingConventionsLabel.TabIndex = 36;
            NamingConventionsLabel.Text = "Naming Conventions";
            // 
            // SettingsLabel
            // 
            SettingsLabel.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            SettingsLabel.Appearance.Options.UseFont = true;
            SettingsLabel.Location = new Point(12, 53);
            SettingsLabel.Name = "SettingsLabel";
            SettingsLabel.Size = new Size(47, 13);
            SettingsLabel.StyleController = SettingsDataLayout;
            SettingsLabel.TabIndex = 35;
            SettingsLabel.Text = "Settings";
            // 
            // WorkspaceComboBox
            // 
            WorkspaceComboBox.Location = new Point(201, 70);
            WorkspaceComboBox.Name = "WorkspaceComboBox";
            WorkspaceComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            WorkspaceComboBox.Size = new Size(296, 20);
            WorkspaceComboBox.StyleController = SettingsDataLayout;
            WorkspaceComboBox.TabIndex = 34;
            // 
            // IdTextEdit
            // 
            IdTextEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "Id", true));
            IdTextEdit.Location = new Point(0, 0);
            IdTextEdit.Name = "IdTextEdit";
            IdTextEdit.Size = new Size(0, 20);
            IdTextEdit.StyleController = SettingsDataLayout;
            IdTextEdit.TabIndex = 4;
            // 
            // distributionSettingsUIObjectBindingSource
            // 
            distributionSettingsUIObjectBindingSource.DataSource = typeof(DistributionSettingsUIObject);
            // 
            // NameTextEdit
            // 
            NameTextEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "Name", true));
            NameTextEdit.Location = new Point(0, 0);
            NameTextEdit.Name = "NameTextEdit";
            NameTextEdit.Size = new Size(0, 20);
            NameTextEdit.StyleController = SettingsDataLayout;
            NameTextEdit.TabIndex = 5;
            // 
            // IsDefaultCheckEdit
            // 
            IsDefaultCheckEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "IsDefault", true));
            IsDefaultCheckEdit.Location = new Point(7, 194);
            IsDefaultCheckEdit.Name = "IsDefaultCheckEdit";
            IsDefaultCheckEdit.Properties.Caption = "IsDefault";
            IsDefaultCheckEdit.Size = new Size(545, 20);
            IsDefaultCheckEdit.StyleController = SettingsDataLayout;
            IsDefaultCheckEdit.TabIndex = 6;
            // 
            // IsCreateGroupCheckEdit
            // 
            IsCreateGroupCheckEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "IsCreateGroup", true));
            IsCreateGroupCheckEdit.Location = new Point(113, 483);
            IsCreateGroupCheckEdit.Name = "IsCreateGroupCheckEdit";
            IsCreateGroupCheckEdit.Properties.Caption = "Create missing groups:";
            IsCreateGroupCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            IsCreateGroupCheckEdit.Size = new Size(138, 20);
            IsCreateGroupCheckEdit.StyleController = SettingsDataLayout;
            IsCreateGroupCheckEdit.TabIndex = 7;
            // 
            // IsCreateFolderCheckEdit
            // 
            IsCreateFolderCheckEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "IsCreateFolder", true));
            IsCreateFolderCheckEdit.Location = new Point(113, 531);
            IsCreateFolderCheckEdit.Name = "IsCreateFolderCheckEdit";
            IsCreateFolderCheckEdit.Properties.Caption = "Create missing folders:";
            IsCreateFolderCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            IsCreateFolderCheckEdit.Size = new Size(138, 20);
            IsCreateFolderCheckEdit.StyleController = SettingsDataLayout;
            IsCreateFolderCheckEdit.TabIndex = 8;
            // 
            // SendAlertOptionTextEdit
            // 
            SendAlertOptionTextEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "SendAlertOption", true));
            SendAlertOptionTextEdit.Location = new Point(204, 680);
            SendAlertOptionTextEdit.Name = "SendAlertOptionTextEdit";
            SendAlertOptionTextEdit.Size = new Size(62, 20);
            SendAlertOptionTextEdit.StyleController = SettingsDataLayout;
            SendAlertOptionTextEdit.TabIndex = 9;
            // 
            // PreventSavingCheckEdit
            // 
            PreventSavingCheckEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "PreventSaving", true));
            PreventSavingCheckEdit.Location = new Point(177, 632);
            PreventSavingCheckEdit.Name = "PreventSavingCheckEdit";
            PreventSavingCheckEdit.Properties.Caption = "Prevent Saving";
            PreventSavingCheckEdit.Size = new Size(110, 20);
            PreventSavingCheckEdit.StyleController = SettingsDataLayout;
            PreventSavingCheckEdit.TabIndex = 10;
            // 
            // PreventPrintingCheckEdit
            // 
            PreventPrintingCheckEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "PreventPrinting", true));
            PreventPrintingCheckEdit.Location = new Point(291, 632);
            PreventPrintingCheckEdit.Name = "PreventPrintingCheckEdit";
            PreventPrintingCheckEdit.Properties.Caption = "Prevent Printing";
            PreventPrintingCheckEdit.Size = new Size(232, 20);
            PreventPrintingCheckEdit.StyleController = SettingsDataLayout;
            PreventPrintingCheckEdit.TabIndex = 11;
            // 
            // EffectiveDateDateEdit
            // 
            EffectiveDateDateEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "EffectiveDate", true));
            EffectiveDateDateEdit.EditValue = null;
            EffectiveDateDateEdit.Location = new Point(204, 656);
            EffectiveDateDateEdit.Name = "EffectiveDateDateEdit";
            EffectiveDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            EffectiveDateDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            EffectiveDateDateEdit.Size = new Size(90, 20);
            EffectiveDateDateEdit.StyleController = SettingsDataLayout;
            EffectiveDateDateEdit.TabIndex = 13;
            // 
            // PermissionTextEdit
            // 
            PermissionTextEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "Permission", true));
            PermissionTextEdit.Location = new Point(204, 608);
            PermissionTextEdit.Name = "PermissionTextEdit";
            PermissionTextEdit.Size = new Size(61, 20);
            PermissionTextEdit.StyleController = SettingsDataLayout;
            PermissionTextEdit.TabIndex = 14;
            // 
            // LocalPathLookUpEdit
            // 
            LocalPathLookUpEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "LocalPath", true));
            LocalPathLookUpEdit.Location = new Point(332, 125);
            LocalPathLookUpEdit.Name = "LocalPathLookUpEdit";
            LocalPathLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            LocalPathLookUpEdit.Size = new Size(165, 20);
            LocalPathLookUpEdit.StyleController = SettingsDataLayout;
            LocalPathLookUpEdit.TabIndex = 16;
            // 
            // IsSaveLocallyCheckEdit
            // 
            IsSaveLocallyCheckEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "IsSaveLocally", true));
            IsSaveLocallyCheckEdit.Location = new Point(97, 125);
            IsSaveLocallyCheckEdit.Name = "IsSaveLocallyCheckEdit";
            IsSaveLocallyCheckEdit.Properties.Caption = "Store PDFs Locally:  ";
            IsSaveLocallyCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            IsSaveLocallyCheckEdit.Size = new Size(127, 20);
            IsSaveLocallyCheckEdit.StyleController = SettingsDataLayout;
            IsSaveLocallyCheckEdit.TabIndex = 17;
            IsSaveLocallyCheckEdit.CheckedChanged += IsSaveLocallyCheckEdit_CheckedChanged;
            // 
            // UploadCheckEdit
            // 
            UploadCheckEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "Upload", true));
            UploadCheckEdit.Location = new Point(100, 584);
            UploadCheckEdit.Name = "UploadCheckEdit";
            UploadCheckEdit.Properties.Caption = "Upload";
            UploadCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            UploadCheckEdit.Size = new Size(93, 20);
            UploadCheckEdit.StyleController = SettingsDataLayout;
            UploadCheckEdit.TabIndex = 15;
            // 
            // FileNameUseMapingColumnCheckEdit
            // 
            FileNameUseMapingColumnCheckEdit.AutoSizeInLayoutControl = true;
            FileNameUseMapingColumnCheckEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "FileNameUseMapingColumn", true));
            FileNameUseMapingColumnCheckEdit.Location = new Point(375, 291);
            FileNameUseMapingColumnCheckEdit.Name = "FileNameUseMapingColumnCheckEdit";
            FileNameUseMapingColumnCheckEdit.Properties.Caption = "";
            FileNameUseMapingColumnCheckEdit.Size = new Size(20, 20);
            FileNameUseMapingColumnCheckEdit.StyleController = SettingsDataLayout;
            FileNameUseMapingColumnCheckEdit.TabIndex = 18;
            // 
            // FileNameBeforeMappingColumnTextTextEdit
            // 
            FileNameBeforeMappingColumnTextTextEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "FileNameBeforeMappingColumnText", true));
            FileNameBeforeMappingColumnTextTextEdit.Location = new Point(217, 291);
            FileNameBeforeMappingColumnTextTextEdit.Name = "FileNameBeforeMappingColumnTextTextEdit";
            FileNameBeforeMappingColumnTextTextEdit.Size = new Size(115, 20);
            FileNameBeforeMappingColumnTextTextEdit.StyleController = SettingsDataLayout;
            FileNameBeforeMappingColumnTextTextEdit.TabIndex = 19;
            // 
            // FileNameAfterMappingColumnTextTextEdit
            // 
            FileNameAfterMappingColumnTextTextEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "FileNameAfterMappingColumnText", true));
            FileNameAfterMappingColumnTextTextEdit.Location = new Point(439, 291);
            FileNameAfterMappingColumnTextTextEdit.Name = "FileNameAfterMappingColumnTextTextEdit";
            FileNameAfterMappingColumnTextTextEdit.Size = new Size(140, 20);
            FileNameAfterMappingColumnTextTextEdit.StyleController = SettingsDataLayout;
            FileNameAfterMappingColumnTextTextEdit.TabIndex = 20;
            // 
            // FolderNameUseMapingColumnCheckEdit
            // 
            FolderNameUseMapingColumnCheckEdit.AutoSizeInLayoutControl = true;
            FolderNameUseMapingColumnCheckEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "FolderNameUseMapingColumn", true));
            FolderNameUseMapingColumnCheckEdit.Location = new Point(376, 339);
            FolderNameUseMapingColumnCheckEdit.Name = "FolderNameUseMapingColumnCheckEdit";
            FolderNameUseMapingColumnCheckEdit.Properties.Caption = "";
            FolderNameUseMapingColumnCheckEdit.Size = new Size(20, 20);
            FolderNameUseMapingColumnCheckEdit.StyleController = SettingsDataLayout;
            FolderNameUseMapingColumnCheckEdit.TabIndex = 21;
            // 
            // FolderNameBeforeMappingColumnTextTextEdit
            // 
            FolderNameBeforeMappingColumnTextTextEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "FolderNameBeforeMappingColumnText", true));
            FolderNameBeforeMappingColumnTextTextEdit.Location = new Point(217, 339);
            FolderNameBeforeMappingColumnTextTextEdit.Name = "FolderNameBeforeMappingColumnTextTextEdit";
            FolderNameBeforeMappingColumnTextTextEdit.Size = new Size(116, 20);
            FolderNameBeforeMappingColumnTextTextEdit.StyleController = SettingsDataLayout;
            FolderNameBeforeMappingColumnTextTextEdit.TabIndex = 22;
            // 
            // FolderNameAfterMappingColumnTextTextEdit
            // 
            FolderNameAfterMappingColumnTextTextEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "FolderNameAfterMappingColumnText", true));
            FolderNameAfterMappingColumnTextTextEdit.Location = new Point(440, 339);
            FolderNameAfterMappingColumnTextTextEdit.Name = "FolderNameAfterMappingColumnTextTextEdit";
            FolderNameAfterMappingColumnTextTextEdit.Size = new Size(139, 20);
            FolderNameAfterMappingColumnTextTextEdit.StyleController = SettingsDataLayout;
            FolderNameAfterMappingColumnTextTextEdit.TabIndex = 23;
            // 
            // GroupUseMapingColumnCheckEdit
            // 
            GroupUseMapingColumnCheckEdit.AutoSizeInLayoutControl = true;
            GroupUseMapingColumnCheckEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "GroupUseMapingColumn", true));
            GroupUseMapingColumnCheckEdit.Location = new Point(376, 387);
            GroupUseMapingColumnCheckEdit.Name = "GroupUseMapingColumnCheckEdit";
            GroupUseMapingColumnCheckEdit.Properties.Caption = "";
            GroupUseMapingColumnCheckEdit.Size = new Size(20, 20);
            GroupUseMapingColumnCheckEdit.StyleController = SettingsDataLayout;
            GroupUseMapingColumnCheckEdit.TabIndex = 24;
            // 
            // GroupBeforeMappingColumnTextTextEdit
            // 
            GroupBeforeMappingColumnTextTextEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "GroupBeforeMappingColumnText", true));
            GroupBeforeMappingColumnTextTextEdit.Location = new Point(217, 387);
            GroupBeforeMappingColumnTextTextEdit.Name = "GroupBeforeMappingColumnTextTextEdit";
            GroupBeforeMappingColumnTextTextEdit.Size = new Size(116, 20);
            GroupBeforeMappingColumnTextTextEdit.StyleController = SettingsDataLayout;
            GroupBeforeMappingColumnTextTextEdit.TabIndex = 25;
            // 
            // GroupAfterMappingColumnTextTextEdit
            // 
            GroupAfterMappingColumnTextTextEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "GroupAfterMappingColumnText", true));
            GroupAfterMappingColumnTextTextEdit.Location = new Point(439, 387);
            GroupAfterMappingColumnTextTextEdit.Name = "GroupAfterMappingColumnTextTextEdit";
            GroupAfterMappingColumnTextTextEdit.Size = new Size(140, 20);
            GroupAfterMappingColumnTextTextEdit.StyleController = SettingsDataLayout;
            GroupAfterMappingColumnTextTextEdit.TabIndex = 26;
            // 
            // PublicationUseMapingColumnCheckEdit
            // 
            PublicationUseMapingColumnCheckEdit.AutoSizeInLayoutControl = true;
            PublicationUseMapingColumnCheckEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "PublicationUseMapingColumn", true));
            PublicationUseMapingColumnCheckEdit.Location = new Point(376, 435);
            PublicationUseMapingColumnCheckEdit.Name = "PublicationUseMapingColumnCheckEdit";
            PublicationUseMapingColumnCheckEdit.Properties.Caption = "";
            PublicationUseMapingColumnCheckEdit.Size = new Size(20, 20);
            PublicationUseMapingColumnCheckEdit.StyleController = SettingsDataLayout;
            PublicationUseMapingColumnCheckEdit.TabIndex = 27;
            // 
            // PublicationBeforeMappingColumnTextTextEdit
            // 
            PublicationBeforeMappingColumnTextTextEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "PublicationBeforeMappingColumnText", true));
            PublicationBeforeMappingColumnTextTextEdit.Location = new Point(217, 435);
            PublicationBeforeMappingColumnTextTextEdit.Name = "PublicationBeforeMappingColumnTextTextEdit";
            PublicationBeforeMappingColumnTextTextEdit.Size = new Size(116, 20);
            PublicationBeforeMappingColumnTextTextEdit.StyleController = SettingsDataLayout;
            PublicationBeforeMappingColumnTextTextEdit.TabIndex = 28;
            // 
            // PublicationAfterMappingColumnTextTextEdit
            // 
            PublicationAfterMappingColumnTextTextEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "PublicationAfterMappingColumnText", true));
            PublicationAfterMappingColumnTextTextEdit.Location = new Point(440, 435);
            PublicationAfterMappingColumnTextTextEdit.Name = "PublicationAfterMappingColumnTextTextEdit";
            PublicationAfterMappingColumnTextTextEdit.Size = new Size(139, 20);
            PublicationAfterMappingColumnTextTextEdit.StyleController = SettingsDataLayout;
            PublicationAfterMappingColumnTextTextEdit.TabIndex = 29;
            // 
            // boIDTextEdit
            // 
            boIDTextEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "boID", true));
            boIDTextEdit.Location = new Point(0, 0);
            boIDTextEdit.Name = "boIDTextEdit";
            boIDTextEdit.Size = new Size(0, 20);
            boIDTextEdit.StyleController = SettingsDataLayout;
            boIDTextEdit.TabIndex = 30;
            // 
            // boNameTextEdit
            // 
            boNameTextEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "boName", true));
            boNameTextEdit.Location = new Point(0, 0);
            boNameTextEdit.Name = "boNameTextEdit";
            boNameTextEdit.Size = new Size(0, 20);
            boNameTextEdit.StyleController = SettingsDataLayout;
            boNameTextEdit.TabIndex = 31;
            // 
            // FolderNameTextEdit
            // 
            FolderNameTextEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "FolderName", true));
            FolderNameTextEdit.Location = new Point(201, 94);
            FolderNameTextEdit.Name = "FolderNameTextEdit";
            FolderNameTextEdit.Size = new Size(170, 20);
            FolderNameTextEdit.StyleController = SettingsDataLayout;
            FolderNameTextEdit.TabIndex = 32;
            // 
            // FolderIDTextEdit
            // 
            FolderIDTextEdit.DataBindings.Add(new Binding("EditValue", distributionSettingsUIObjectBindingSource, "FolderID", true));
            FolderIDTextEdit.Location = new Point(0, 0);
            FolderIDTextEdit.Name = "FolderIDTextEdit";
            FolderIDTextEdit.Size = new Size(0, 20);
            FolderIDTextEdit.StyleController = SettingsDataLayout;
            FolderIDTextEdit.TabIndex = 33;
            // 
            // ItemForId
            // 
            ItemForId.Control = IdTextEdit;
            ItemForId.CustomizationFormText = "Id";
            ItemForId.Location = new Point(0, 0);
            ItemForId.Name = "ItemForId";
            ItemForId.Size = new Size(0, 0);
            ItemForId.Text = "Id";
            ItemForId.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForId.TextSize = new Size(50, 20);
            // 
            // ItemForName
            // 
            ItemForName.Control = NameTextEdit;
            ItemForName.CustomizationFormText = "Name";
            ItemForName.Location = new Point(0, 0);
            ItemForName.Name = "ItemForName";
            ItemForName.Size = new Size(0, 0);
            ItemForName.Text = "Name";
            ItemForName.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForName.TextSize = new Size(50, 20);
            // 
            // ItemForboID
            // 
            ItemForboID.Control = boIDTextEdit;
            ItemForboID.CustomizationFormText = "boID";
            ItemForboID.Location = new Point(0, 0);
            ItemForboID.Name = "ItemForboID";
            ItemForboID.Size = new Size(0, 0);
            ItemForboID.Text = "boID";
            ItemForboID.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForboID.TextSize = new Size(50, 20);
            // 
            // ItemForboName
            // 
            ItemForboName.Control = boNameTextEdit;
            ItemForboName.CustomizationFormText = "boName";
            ItemForboName.Location = new Point(0, 0);
            ItemForboName.Name = "ItemForboName";
            ItemForboName.Size = new Size(0, 0);
            ItemForboName.Text = "boName";
            ItemForboName.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForboName.TextSize = new Size(50, 20);
            // 
            // ItemForFolderID
            // 
            ItemForFolderID.Control = FolderIDTextEdit;
            ItemForFolderID.CustomizationFormText = "FolderID";
            ItemForFolderID.Location = new Point(0, 0);
            ItemForFolderID.Name = "ItemForFolderID";
            ItemForFolderID.Size = new Size(0, 0);
            ItemForFolderID.Text = "FolderID";
            ItemForFolderID.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForFolderID.TextSize = new Size(50, 20);
            // 
            // ItemForIsDefault
            // 
            ItemForIsDefault.Control = IsDefaultCheckEdit;
            ItemForIsDefault.CustomizationFormText = "IsDefault";
            ItemForIsDefault.Location = new Point(0, 187);
            ItemForIsDefault.Name = "ItemForIsDefault";
            ItemForIsDefault.Size = new Size(556, 30);
            ItemForIsDefault.Text = "IsDefault";
            ItemForIsDefault.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForIsDefault.TextSize = new Size(0, 0);
            ItemForIsDefault.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { ItemForWorkspaceComboBox, emptySpaceItem3, ItemForFolderName, ItemForIsSaveLocally, emptySpaceItem1, emptySpaceItem2, ItemForLocalPath, ItemForSettingsHeader, ItemForEffectiveDate, ItemForUpload, ItemForPreventSaving, emptySpaceItem7, emptySpaceItem8, ItemNamingConventions, emptySpaceItem11, emptySpaceItem10, ItemAttributesHeader, ItemForProtection, emptySpaceItem14, emptySpaceItem15, emptySpaceItem13, ItemNamingConventionsHelp, ItemForFolderHelpPicture, ItemForBrowseButton, ItemForDistributionSettings, emptySpaceItem17, emptySpaceItem18, emptySpaceItem12, ItemForGoButton, ItemForSaveDistributionSetting, emptySpaceItem16, ItemForSendAlertOption, emptySpaceItem5, ItemForPermission, ItemForPreventPrinting, IdentifierHeaderGroup, FileNameIdentifierGroup2, PublicationIdentifierGroup, CreateGroupControlGroup, CreateFolderGroup, GroupIdentifierGroup, FolderNameIdentifierGroup });
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Size = new Size(622, 718);
            layoutControlGroup1.TextVisible = false;
            // 
            // ItemForWorkspaceComboBox
            // 
            ItemForWorkspaceComboBox.Control = WorkspaceComboBox;
            ItemForWorkspaceComboBox.CustomizationFormText = "*Workspace:";
            ItemForWorkspaceComboBox.Location = new Point(85, 58);
            ItemForWorkspaceComboBox.Name = "ItemForWorkspaceComboBox";
            ItemForWorkspaceComboBox.Size = new Size(404, 24);
            ItemForWorkspaceComboBox.Text = "*Workspace:";
            ItemForWorkspaceComboBox.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForWorkspaceComboBox.TextSize = new Size(92, 13);
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            emptySpaceItem3.Location = new Point(255, 11);
            emptySpaceItem3.MinSize = new Size(110, 30);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new Size(206, 30);
            emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem3.TextSize = new Size(0, 0);
            // 
            // ItemForFolderName
            // 
            ItemForFolderName.Control = FolderNameTextEdit;
            ItemForFolderName.CustomizationFormText = "FolderName";
            ItemForFolderName.Location = new Point(85, 82);
            ItemForFolderName.Name = "ItemForFolderName";
            ItemForFolderName.Size = new Size(278, 31);
            ItemForFolderName.Text = "*FolderName";
            ItemForFolderName.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForFolderName.TextSize = new Size(92, 13);
            // 
            // ItemForIsSaveLocally
            // 
            ItemForIsSaveLocally.Control = IsSaveLocallyCheckEdit;
            ItemForIsSaveLocally.CustomizationFormText = "IsSaveLocally";
            ItemForIsSaveLocally.Location = new Point(85, 113);
            ItemForIsSaveLocally.Name = "ItemForIsSaveLocally";
            ItemForIsSaveLocally.Size = new Size(131, 24);
            ItemForIsSaveLocally.Text = "IsSaveLocally";
            ItemForIsSaveLocally.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForIsSaveLocally.TextSize = new Size(0, 0);
            ItemForIsSaveLocally.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new Point(0, 58);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(85, 79);
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            emptySpaceItem2.Location = new Point(489, 58);
            emptySpaceItem2.MinSize = new Size(110, 30);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new Size(113, 79);
            emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // ItemForLocalPath
            // 
            ItemForLocalPath.Control = LocalPathLookUpEdit;
            ItemForLocalPath.CustomizationFormText = "LocalPath";
            ItemForLocalPath.Location = new Point(216, 113);
            ItemForLocalPath.Name = "ItemForLocalPath";
            ItemForLocalPath.Size = new Size(273, 24);
            ItemForLocalPath.Text = "LocalPath";
            ItemForLocalPath.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForLocalPath.TextSize = new Size(92, 13);
            // 
            // ItemForSettingsHeader
            // 
            ItemForSettingsHeader.Control = SettingsLabel;
            ItemForSettingsHeader.CustomizationFormText = "layoutControlItem1";
            ItemForSettingsHeader.Location = new Point(0, 41);
            ItemForSettingsHeader.Name = "ItemForSettingsHeader";
            ItemForSettingsHeader.Size = new Size(602, 17);
            ItemForSettingsHeader.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForSettingsHeader.TextSize = new Size(0, 0);
            ItemForSettingsHeader.TextVisible = false;
            // 
            // ItemForEffectiveDate
            // 
            ItemForEffectiveDate.Control = EffectiveDateDateEdit;
            ItemForEffectiveDate.CustomizationFormText = "EffectiveDate";
            ItemForEffectiveDate.Location = new Point(88, 644);
            ItemForEffectiveDate.Name = "ItemForEffectiveDate";
            ItemForEffectiveDate.Size = new Size(198, 24);
            ItemForEffectiveDate.Text = "EffectiveDate";
            ItemForEffectiveDate.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForEffectiveDate.TextSize = new Size(92, 13);
            // 
            // ItemForUpload
            // 
            ItemForUpload.Control = UploadCheckEdit;
            ItemForUpload.CustomizationFormText = "Upload";
            ItemForUpload.Location = new Point(88, 572);
            ItemForUpload.Name = "ItemForUpload";
            ItemForUpload.Size = new Size(97, 24);
            ItemForUpload.Text = "Upload";
            ItemForUpload.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForUpload.TextSize = new Size(0, 0);
            ItemForUpload.TextVisible = false;
            // 
            // ItemForPreventSaving
            // 
            ItemForPreventSaving.Control = PreventSavingCheckEdit;
            ItemForPreventSaving.CustomizationFormText = "PreventSaving";
            ItemForPreventSaving.Location = new Point(165, 620);
            ItemForPreventSaving.Name = "ItemForPreventSaving";
            ItemForPreventSaving.Size = new Size(114, 24);
            ItemForPreventSaving.Text = "PreventSaving";
            ItemForPreventSaving.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForPreventSaving.TextSize = new Size(0, 0);
            ItemForPreventSaving.TextVisible = false;
            // 
            // emptySpaceItem7
            // 
            emptySpaceItem7.AllowHotTrack = false;
            emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            emptySpaceItem7.Location = new Point(0, 572);
            emptySpaceItem7.Name = "emptySpaceItem7";
            emptySpaceItem7.Size = new Size(88, 126);
            emptySpaceItem7.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem8
            // 
            emptySpaceItem8.AllowHotTrack = false;
            emptySpaceItem8.CustomizationFormText = "emptySpaceItem8";
            emptySpaceItem8.Location = new Point(515, 572);
            emptySpaceItem8.Name = "emptySpaceItem8";
            emptySpaceItem8.Size = new Size(87, 126);
            emptySpaceItem8.TextSize = new Size(0, 0);
            // 
            // ItemNamingConventions
            // 
            ItemNamingConventions.Control = NamingConventionsLabel;
            ItemNamingConventions.CustomizationFormText = "layoutControlItem2";
            ItemNamingConventions.Location = new Point(0, 202);
            ItemNamingConventions.Name = "ItemNamingConventions";
            ItemNamingConventions.Size = new Size(119, 24);
            ItemNamingConventions.TextLocation = DevExpress.Utils.Locations.Left;
            ItemNamingConventions.TextSize = new Size(0, 0);
            ItemNamingConventions.TextVisible = false;
            // 
            // emptySpaceItem11
            // 
            emptySpaceItem11.AllowHotTrack = false;
            emptySpaceItem11.CustomizationFormText = "emptySpaceItem11";
            emptySpaceItem11.Location = new Point(583, 226);
            emptySpaceItem11.MaxSize = new Size(19, 0);
            emptySpaceItem11.MinSize = new Size(19, 10);
            emptySpaceItem11.Name = "emptySpaceItem11";
            emptySpaceItem11.Size = new Size(19, 329);
            emptySpaceItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem11.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem10
            // 
            emptySpaceItem10.AllowHotTrack = false;
            emptySpaceItem10.CustomizationFormText = "emptySpaceItem10";
            emptySpaceItem10.Location = new Point(0, 226);
            emptySpaceItem10.MaxSize = new Size(89, 0);
            emptySpaceItem10.MinSize = new Size(89, 10);
            emptySpaceItem10.Name = "emptySpaceItem10";
            emptySpaceItem10.Size = new Size(89, 329);
            emptySpaceItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem10.TextSize = new Size(0, 0);
            // 
            // ItemAttributesHeader
            // 
            ItemAttributesHeader.Control = AttributesLabel;
            ItemAttributesHeader.CustomizationFormText = "layoutControlItem3";
            ItemAttributesHeader.Location = new Point(0, 555);
            ItemAttributesHeader.Name = "ItemAttributesHeader";
            ItemAttributesHeader.Size = new Size(602, 17);
            ItemAttributesHeader.TextLocation = DevExpress.Utils.Locations.Left;
            ItemAttributesHeader.TextSize = new Size(0, 0);
            ItemAttributesHeader.TextVisible = false;
            // 
            // ItemForProtection
            // 
            ItemForProtection.Control = ProtectionLabel;
            ItemForProtection.CustomizationFormText = "layoutControlItem4";
            ItemForProtection.Location = new Point(88, 620);
            ItemForProtection.MinSize = new Size(60, 24);
            ItemForProtection.Name = "ItemForProtection";
            ItemForProtection.Size = new Size(77, 24);
            ItemForProtection.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ItemForProtection.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForProtection.TextSize = new Size(0, 0);
            ItemForProtection.TextVisible = false;
            // 
            // emptySpaceItem14
            // 
            emptySpaceItem14.AllowHotTrack = false;
            emptySpaceItem14.CustomizationFormText = "emptySpaceItem14";
            emptySpaceItem14.Location = new Point(185, 572);
            emptySpaceItem14.Name = "emptySpaceItem14";
            emptySpaceItem14.Size = new Size(330, 24);
            emptySpaceItem14.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem15
            // 
            emptySpaceItem15.AllowHotTrack = false;
            emptySpaceItem15.CustomizationFormText = "emptySpaceItem15";
            emptySpaceItem15.Location = new Point(286, 644);
            emptySpaceItem15.Name = "emptySpaceItem15";
            emptySpaceItem15.Size = new Size(229, 24);
            emptySpaceItem15.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem13
            // 
            emptySpaceItem13.AllowHotTrack = false;
            emptySpaceItem13.CustomizationFormText = "emptySpaceItem13";
            emptySpaceItem13.Location = new Point(150, 202);
            emptySpaceItem13.Name = "emptySpaceItem13";
            emptySpaceItem13.Size = new Size(452, 24);
            emptySpaceItem13.TextSize = new Size(0, 0);
            // 
            // ItemNamingConventionsHelp
            // 
            ItemNamingConventionsHelp.Control = NamingConventionsPictureEdit;
            ItemNamingConventionsHelp.CustomizationFormText = "ItemNamingConventionsHelp";
            ItemNamingConventionsHelp.Location = new Point(119, 202);
            ItemNamingConventionsHelp.Name = "ItemNamingConventionsHelp";
            ItemNamingConventionsHelp.Size = new Size(31, 24);
            ItemNamingConventionsHelp.TextLocation = DevExpress.Utils.Locations.Left;
            ItemNamingConventionsHelp.TextSize = new Size(0, 0);
            ItemNamingConventionsHelp.TextVisible = false;
            // 
            // ItemForFolderHelpPicture
            // 
            ItemForFolderHelpPicture.Control = FolderHelpPictureEdit;
            ItemForFolderHelpPicture.CustomizationFormText = "ItemForFolderHelpPicture";
            ItemForFolderHelpPicture.Location = new Point(457, 82);
            ItemForFolderHelpPicture.MinSize = new Size(31, 31);
            ItemForFolderHelpPicture.Name = "ItemForFolderHelpPicture";
            ItemForFolderHelpPicture.Size = new Size(32, 31);
            ItemForFolderHelpPicture.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ItemForFolderHelpPicture.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForFolderHelpPicture.TextSize = new Size(0, 0);
            ItemForFolderHelpPicture.TextVisible = false;
            // 
            // ItemForBrowseButton
            // 
            ItemForBrowseButton.Control = BrowseButton;
            ItemForBrowseButton.CustomizationFormText = "ItemForBrowseButton";
            ItemForBrowseButton.Location = new Point(363, 82);
            ItemForBrowseButton.Name = "ItemForBrowseButton";
            ItemForBrowseButton.Size = new Size(94, 31);
            ItemForBrowseButton.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForBrowseButton.TextSize = new Size(0, 0);
            ItemForBrowseButton.TextVisible = false;
            // 
            // ItemForDistributionSettings
            // 
            ItemForDistributionSettings.Control = SettingsCombo;
            ItemForDistributionSettings.CustomizationFormText = "ItemForDistributionSettings";
            ItemForDistributionSettings.Location = new Point(0, 11);
            ItemForDistributionSettings.Name = "ItemForDistributionSettings";
            ItemForDistributionSettings.Size = new Size(214, 30);
            ItemForDistributionSettings.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForDistributionSettings.TextSize = new Size(0, 0);
            ItemForDistributionSettings.TextVisible = false;
            // 
            // emptySpaceItem17
            // 
            emptySpaceItem17.AllowHotTrack = false;
            emptySpaceItem17.CustomizationFormText = "emptySpaceItem17";
            emptySpaceItem17.Location = new Point(0, 148);
            emptySpaceItem17.Name = "emptySpaceItem17";
            emptySpaceItem17.Size = new Size(602, 54);
            emptySpaceItem17.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem18
            // 
            emptySpaceItem18.AllowHotTrack = false;
            emptySpaceItem18.CustomizationFormText = "emptySpaceItem18";
            emptySpaceItem18.Location = new Point(0, 137);
            emptySpaceItem18.Name = "emptySpaceItem18";
            emptySpaceItem18.Size = new Size(602, 11);
            emptySpaceItem18.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem12
            // 
            emptySpaceItem12.AllowHotTrack = false;
            emptySpaceItem12.CustomizationFormText = "emptySpaceItem12";
            emptySpaceItem12.Location = new Point(0, 0);
            emptySpaceItem12.Name = "emptySpaceItem12";
            emptySpaceItem12.Size = new Size(602, 11);
            emptySpaceItem12.TextSize = new Size(0, 0);
            // 
            // ItemForGoButton
            // 
            ItemForGoButton.Control = GoButton;
            ItemForGoButton.CustomizationFormText = "ItemForGoButton";
            ItemForGoButton.Location = new Point(214, 11);
            ItemForGoButton.Name = "ItemForGoButton";
            ItemForGoButton.Size = new Size(41, 30);
            ItemForGoButton.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForGoButton.TextSize = new Size(0, 0);
            ItemForGoButton.TextVisible = false;
            // 
            // ItemForSaveDistributionSetting
            // 
            ItemForSaveDistributionSetting.Control = SaveButton;
            ItemForSaveDistributionSetting.CustomizationFormText = "ItemForSaveDistributionSetting";
            ItemForSaveDistributionSetting.Location = new Point(461, 11);
            ItemForSaveDistributionSetting.Name = "ItemForSaveDistributionSetting";
            ItemForSaveDistributionSetting.Size = new Size(141, 30);
            ItemForSaveDistributionSetting.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForSaveDistributionSetting.TextSize = new Size(0, 0);
            ItemForSaveDistributionSetting.TextVisible = false;
            // 
            // emptySpaceItem16
            // 
            emptySpaceItem16.AllowHotTrack = false;
            emptySpaceItem16.CustomizationFormText = "emptySpaceItem16";
            emptySpaceItem16.Location = new Point(258, 668);
            emptySpaceItem16.MinSize = new Size(110, 30);
            emptySpaceItem16.Name = "emptySpaceItem16";
            emptySpaceItem16.Size = new Size(257, 30);
            emptySpaceItem16.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem16.TextSize = new Size(0, 0);
            // 
            // ItemForSendAlertOption
            // 
            ItemForSendAlertOption.Control = SendAlertOptionTextEdit;
            ItemForSendAlertOption.CustomizationFormText = "SendAlertOption";
            ItemForSendAlertOption.Location = new Point(88, 668);
            ItemForSendAlertOption.Name = "ItemForSendAlertOption";
            ItemForSendAlertOption.Size = new Size(170, 30);
            ItemForSendAlertOption.Text = "SendAlertOption";
            ItemForSendAlertOption.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForSendAlertOption.TextSize = new Size(92, 13);
            // 
            // emptySpaceItem5
            // 
            emptySpaceItem5.AllowHotTrack = false;
            emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            emptySpaceItem5.Location = new Point(257, 596);
            emptySpaceItem5.Name = "emptySpaceItem5";
            emptySpaceItem5.Size = new Size(258, 24);
            emptySpaceItem5.TextSize = new Size(0, 0);
            // 
            // ItemForPermission
            // 
            ItemForPermission.Control = PermissionTextEdit;
            ItemForPermission.CustomizationFormText = "Permission";
            ItemForPermission.Location = new Point(88, 596);
            ItemForPermission.Name = "ItemForPermission";
            ItemForPermission.Size = new Size(169, 24);
            ItemForPermission.Text = "Permission";
            ItemForPermission.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForPermission.TextSize = new Size(92, 13);
            // 
            // ItemForPreventPrinting
            // 
            ItemForPreventPrinting.Control = PreventPrintingCheckEdit;
            ItemForPreventPrinting.CustomizationFormText = "PreventPrinting";
            ItemForPreventPrinting.Location = new Point(279, 620);
            ItemForPreventPrinting.Name = "ItemForPreventPrinting";
            ItemForPreventPrinting.Size = new Size(236, 24);
            ItemForPreventPrinting.Text = "PreventPrinting";
            ItemForPreventPrinting.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForPreventPrinting.TextSize = new Size(0, 0);
            ItemForPreventPrinting.TextVisible = false;
            // 
            // IdentifierHeaderGroup
            // 
            IdentifierHeaderGroup.CustomizationFormText = " ";
            IdentifierHeaderGroup.Items.AddRange(new BaseLayoutItem[] { ItemForUseUniqueIdentifier, ItemForTextBeforeUniqueIdentifier, emptySpaceItem6, ItemForTextAfterUniqueIdentifier });
            IdentifierHeaderGroup.Location = new Point(89, 226);
            IdentifierHeaderGroup.Name = "IdentifierHeaderGroup";
            IdentifierHeaderGroup.Size = new Size(494, 41);
            IdentifierHeaderGroup.Text = " ";
            IdentifierHeaderGroup.TextVisible = false;
            // 
            // ItemForUseUniqueIdentifier
            // 
            ItemForUseUniqueIdentifier.Control = UseUniqueIdentifierLabel;
            ItemForUseUniqueIdentifier.CustomizationFormText = "Use Unique Identifier";
            ItemForUseUniqueIdentifier.Location = new Point(228, 0);
            ItemForUseUniqueIdentifier.Name = "ItemForUseUniqueIdentifier";
            ItemForUseUniqueIdentifier.Size = new Size(105, 17);
            ItemForUseUniqueIdentifier.Text = "Use Unique Identifier";
            ItemForUseUniqueIdentifier.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForUseUniqueIdentifier.TextSize = new Size(0, 0);
            ItemForUseUniqueIdentifier.TextVisible = false;
            // 
            // ItemForTextBeforeUniqueIdentifier
            // 
            ItemForTextBeforeUniqueIdentifier.Control = BeforeTextLabel;
            ItemForTextBeforeUniqueIdentifier.CustomizationFormText = "ItemForTextBeforeUniqueIdentifier";
            ItemForTextBeforeUniqueIdentifier.Location = new Point(84, 0);
            ItemForTextBeforeUniqueIdentifier.Name = "ItemForTextBeforeUniqueIdentifier";
            ItemForTextBeforeUniqueIdentifier.Size = new Size(144, 17);
            ItemForTextBeforeUniqueIdentifier.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForTextBeforeUniqueIdentifier.TextSize = new Size(0, 0);
            ItemForTextBeforeUniqueIdentifier.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            emptySpaceItem6.AllowHotTrack = false;
            emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            emptySpaceItem6.Location = new Point(0, 0);
            emptySpaceItem6.Name = "emptySpaceItem6";
            emptySpaceItem6.Size = new Size(84, 17);
            emptySpaceItem6.TextSize = new Size(0, 0);
            // 
            // ItemForTextAfterUniqueIdentifier
            // 
            ItemForTextAfterUniqueIdentifier.Control = AfterTextLabel;
            ItemForTextAfterUniqueIdentifier.CustomizationFormText = "Text After Unique Identifier";
            ItemForTextAfterUniqueIdentifier.Location = new Point(333, 0);
            ItemForTextAfterUniqueIdentifier.Name = "ItemForTextAfterUniqueIdentifier";
            ItemForTextAfterUniqueIdentifier.Size = new Size(137, 17);
            ItemForTextAfterUniqueIdentifier.Text = "Text After Unique Identifier";
            ItemForTextAfterUniqueIdentifier.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForTextAfterUniqueIdentifier.TextSize = new Size(0, 0);
            ItemForTextAfterUniqueIdentifier.TextVisible = false;
            // 
            // FileNameIdentifierGroup2
            // 
            FileNameIdentifierGroup2.CustomizationFormText = "layoutControlGroup3";
            FileNameIdentifierGroup2.Items.AddRange(new BaseLayoutItem[] { ItemForFileNameBeforeMappingColumnText, emptySpaceItem35, ItemForFileNameUseMapingColumn, emptySpaceItem32, ItemForFileNameAfterMappingColumnText });
            FileNameIdentifierGroup2.Location = new Point(89, 267);
            FileNameIdentifierGroup2.Name = "FileNameIdentifierGroup2";
            FileNameIdentifierGroup2.Size = new Size(494, 48);
            FileNameIdentifierGroup2.TextVisible = false;
            // 
            // ItemForFileNameBeforeMappingColumnText
            // 
            ItemForFileNameBeforeMappingColumnText.Control = FileNameBeforeMappingColumnTextTextEdit;
            ItemForFileNameBeforeMappingColumnText.CustomizationFormText = "FileNameBeforeMappingColumnText";
            ItemForFileNameBeforeMappingColumnText.Location = new Point(0, 0);
            ItemForFileNameBeforeMappingColumnText.Name = "ItemForFileNameBeforeMappingColumnText";
            ItemForFileNameBeforeMappingColumnText.Size = new Size(223, 24);
            ItemForFileNameBeforeMappingColumnText.Text = "*File Name as PDF:";
            ItemForFileNameBeforeMappingColumnText.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForFileNameBeforeMappingColumnText.TextSize = new Size(92, 13);
            // 
            // emptySpaceItem35
            // 
            emptySpaceItem35.AllowHotTrack = false;
            emptySpaceItem35.CustomizationFormText = "emptySpaceItem35";
            emptySpaceItem35.Location = new Point(223, 0);
            emptySpaceItem35.MaxSize = new Size(39, 0);
            emptySpaceItem35.MinSize = new Size(39, 10);
            emptySpaceItem35.Name = "emptySpaceItem35";
            emptySpaceItem35.Size = new Size(39, 24);
            emptySpaceItem35.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem35.TextSize = new Size(0, 0);
            // 
            // ItemForFileNameUseMapingColumn
            // 
            ItemForFileNameUseMapingColumn.Control = FileNameUseMapingColumnCheckEdit;
            ItemForFileNameUseMapingColumn.CustomizationFormText = "FileNameUseMapingColumn";
            ItemForFileNameUseMapingColumn.Location = new Point(262, 0);
            ItemForFileNameUseMapingColumn.Name = "ItemForFileNameUseMapingColumn";
            ItemForFileNameUseMapingColumn.Size = new Size(24, 24);
            ItemForFileNameUseMapingColumn.Text = "FileNameUseMapingColumn";
            ItemForFileNameUseMapingColumn.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForFileNameUseMapingColumn.TextSize = new Size(0, 0);
            ItemForFileNameUseMapingColumn.TextVisible = false;
            // 
            // emptySpaceItem32
            // 
            emptySpaceItem32.AllowHotTrack = false;
            emptySpaceItem32.CustomizationFormText = "emptySpaceItem32";
            emptySpaceItem32.Location = new Point(286, 0);
            emptySpaceItem32.MaxSize = new Size(40, 0);
            emptySpaceItem32.MinSize = new Size(40, 10);
            emptySpaceItem32.Name = "emptySpaceItem32";
            emptySpaceItem32.Size = new Size(40, 24);
            emptySpaceItem32.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem32.TextSize = new Size(0, 0);
            // 
            // ItemForFileNameAfterMappingColumnText
            // 
            ItemForFileNameAfterMappingColumnText.Control = FileNameAfterMappingColumnTextTextEdit;
            ItemForFileNameAfterMappingColumnText.CustomizationFormText = "FileNameAfterMappingColumnText";
            ItemForFileNameAfterMappingColumnText.Location = new Point(326, 0);
            ItemForFileNameAfterMappingColumnText.Name = "ItemForFileNameAfterMappingColumnText";
            ItemForFileNameAfterMappingColumnText.Size = new Size(144, 24);
            ItemForFileNameAfterMappingColumnText.Text = "FileNameAfterMappingColumnText";
            ItemForFileNameAfterMappingColumnText.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForFileNameAfterMappingColumnText.TextSize = new Size(0, 0);
            ItemForFileNameAfterMappingColumnText.TextVisible = false;
            // 
            // PublicationIdentifierGroup
            // 
            PublicationIdentifierGroup.CustomizationFormText = "PublicationIdentifierGroup";
            PublicationIdentifierGroup.Items.AddRange(new BaseLayoutItem[] { ItemForPublicationBeforeMappingColumnText, emptySpaceItem4, ItemForPublicationUseMapingColumn, emptySpaceItem29, ItemForPublicationAfterMappingColumnText });
            PublicationIdentifierGroup.Location = new Point(89, 411);
            PublicationIdentifierGroup.Name = "PublicationIdentifierGroup";
            PublicationIdentifierGroup.Size = new Size(494, 48);
            PublicationIdentifierGroup.TextVisible = false;
            // 
            // ItemForPublicationBeforeMappingColumnText
            // 
            ItemForPublicationBeforeMappingColumnText.Control = PublicationBeforeMappingColumnTextTextEdit;
            ItemForPublicationBeforeMappingColumnText.CustomizationFormText = "PublicationBeforeMappingColumnText";
            ItemForPublicationBeforeMappingColumnText.Location = new Point(0, 0);
            ItemForPublicationBeforeMappingColumnText.Name = "ItemForPublicationBeforeMappingColumnText";
            ItemForPublicationBeforeMappingColumnText.Size = new Size(224, 24);
            ItemForPublicationBeforeMappingColumnText.Text = "*Publication Title:";
            ItemForPublicationBeforeMappingColumnText.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForPublicationBeforeMappingColumnText.TextSize = new Size(92, 13);
            // 
            // emptySpaceItem4
            // 
            emptySpaceItem4.AllowHotTrack = false;
            emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            emptySpaceItem4.Location = new Point(224, 0);
            emptySpaceItem4.MaxSize = new Size(39, 0);
            emptySpaceItem4.MinSize = new Size(39, 10);
            emptySpaceItem4.Name = "emptySpaceItem4";
            emptySpaceItem4.Size = new Size(39, 24);
            emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem4.TextSize = new Size(0, 0);
            // 
            // ItemForPublicationUseMapingColumn
            // 
            ItemForPublicationUseMapingColumn.Control = PublicationUseMapingColumnCheckEdit;
            ItemForPublicationUseMapingColumn.CustomizationFormText = "PublicationUseMapingColumn";
            ItemForPublicationUseMapingColumn.Location = new Point(263, 0);
            ItemForPublicationUseMapingColumn.Name = "ItemForPublicationUseMapingColumn";
            ItemForPublicationUseMapingColumn.Size = new Size(24, 24);
            ItemForPublicationUseMapingColumn.Text = "PublicationUseMapingColumn";
            ItemForPublicationUseMapingColumn.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForPublicationUseMapingColumn.TextSize = new Size(0, 0);
            ItemForPublicationUseMapingColumn.TextVisible = false;
            // 
            // emptySpaceItem29
            // 
            emptySpaceItem29.AllowHotTrack = false;
            emptySpaceItem29.CustomizationFormText = "emptySpaceItem29";
            emptySpaceItem29.Location = new Point(287, 0);
            emptySpaceItem29.MaxSize = new Size(40, 0);
            emptySpaceItem29.MinSize = new Size(40, 10);
            emptySpaceItem29.Name = "emptySpaceItem29";
            emptySpaceItem29.Size = new Size(40, 24);
            emptySpaceItem29.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem29.TextSize = new Size(0, 0);
            // 
            // ItemForPublicationAfterMappingColumnText
            // 
            ItemForPublicationAfterMappingColumnText.Control = PublicationAfterMappingColumnTextTextEdit;
            ItemForPublicationAfterMappingColumnText.CustomizationFormText = "PublicationAfterMappingColumnText";
            ItemForPublicationAfterMappingColumnText.Location = new Point(327, 0);
            ItemForPublicationAfterMappingColumnText.Name = "ItemForPublicationAfterMappingColumnText";
            ItemForPublicationAfterMappingColumnText.Size = new Size(143, 24);
            ItemForPublicationAfterMappingColumnText.Text = "PublicationAfterMappingColumnText";
            ItemForPublicationAfterMappingColumnText.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForPublicationAfterMappingColumnText.TextSize = new Size(0, 0);
            ItemForPublicationAfterMappingColumnText.TextVisible = false;
            // 
            // CreateGroupControlGroup
            // 
            CreateGroupControlGroup.CustomizationFormText = "CreateGroupControlGroup";
            CreateGroupControlGroup.Items.AddRange(new BaseLayoutItem[] { ItemForIsCreateGroup, emptySpaceItem9 });
            CreateGroupControlGroup.Location = new Point(89, 459);
            CreateGroupControlGroup.Name = "CreateGroupControlGroup";
            CreateGroupControlGroup.Size = new Size(494, 48);
            CreateGroupControlGroup.TextVisible = false;
            // 
            // ItemForIsCreateGroup
            // 
            ItemForIsCreateGroup.Control = IsCreateGroupCheckEdit;
            ItemForIsCreateGroup.CustomizationFormText = "IsCreateGroup";
            ItemForIsCreateGroup.Location = new Point(0, 0);
            ItemForIsCreateGroup.Name = "ItemForIsCreateGroup";
            ItemForIsCreateGroup.Size = new Size(142, 24);
            ItemForIsCreateGroup.Text = "IsCreateGroup";
            ItemForIsCreateGroup.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForIsCreateGroup.TextSize = new Size(0, 0);
            ItemForIsCreateGroup.TextVisible = false;
            // 
            // emptySpaceItem9
            // 
            emptySpaceItem9.AllowHotTrack = false;
            emptySpaceItem9.CustomizationFormText = "emptySpaceItem9";
            emptySpaceItem9.Location = new Point(142, 0);
            emptySpaceItem9.Name = "emptySpaceItem9";
            emptySpaceItem9.Size = new Size(328, 24);
            emptySpaceItem9.TextSize = new Size(0, 0);
            // 
            // CreateFolderGroup
            // 
            CreateFolderGroup.CustomizationFormText = "CreateFolderGroup";
            CreateFolderGroup.Items.AddRange(new BaseLayoutItem[] { ItemForIsCreateFolder, emptySpaceItem36 });
            CreateFolderGroup.Location = new Point(89, 507);
            CreateFolderGroup.Name = "CreateFolderGroup";
            CreateFolderGroup.Size = new Size(494, 48);
            CreateFolderGroup.TextVisible = false;
            // 
            // ItemForIsCreateFolder
            // 
            ItemForIsCreateFolder.Control = IsCreateFolderCheckEdit;
            ItemForIsCreateFolder.CustomizationFormText = "IsCreateFolder";
            ItemForIsCreateFolder.Location = new Point(0, 0);
            ItemForIsCreateFolder.Name = "ItemForIsCreateFolder";
            ItemForIsCreateFolder.Size = new Size(142, 24);
            ItemForIsCreateFolder.Text = "IsCreateFolder";
            ItemForIsCreateFolder.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForIsCreateFolder.TextSize = new Size(0, 0);
            ItemForIsCreateFolder.TextVisible = false;
            // 
            // emptySpaceItem36
            // 
            emptySpaceItem36.AllowHotTrack = false;
            emptySpaceItem36.CustomizationFormText = "emptySpaceItem36";
            emptySpaceItem36.Location = new Point(142, 0);
            emptySpaceItem36.Name = "emptySpaceItem36";
            emptySpaceItem36.Size = new Size(328, 24);
            emptySpaceItem36.TextSize = new Size(0, 0);
            // 
            // GroupIdentifierGroup
            // 
            GroupIdentifierGroup.CustomizationFormText = "GroupIdentifierGroup";
            GroupIdentifierGroup.Items.AddRange(new BaseLayoutItem[] { ItemForGroupBeforeMappingColumnText, emptySpaceItem33, ItemForGroupUseMapingColumn, emptySpaceItem30, ItemForGroupAfterMappingColumnText });
            GroupIdentifierGroup.Location = new Point(89, 363);
            GroupIdentifierGroup.Name = "GroupIdentifierGroup";
            GroupIdentifierGroup.Size = new Size(494, 48);
            GroupIdentifierGroup.TextVisible = false;
            // 
            // ItemForGroupBeforeMappingColumnText
            // 
            ItemForGroupBeforeMappingColumnText.Control = GroupBeforeMappingColumnTextTextEdit;
            ItemForGroupBeforeMappingColumnText.CustomizationFormText = "GroupBeforeMappingColumnText";
            ItemForGroupBeforeMappingColumnText.Location = new Point(0, 0);
            ItemForGroupBeforeMappingColumnText.Name = "ItemForGroupBeforeMappingColumnText";
            ItemForGroupBeforeMappingColumnText.Size = new Size(224, 24);
            ItemForGroupBeforeMappingColumnText.Text = "*Group:";
            ItemForGroupBeforeMappingColumnText.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForGroupBeforeMappingColumnText.TextSize = new Size(92, 13);
            // 
            // emptySpaceItem33
            // 
            emptySpaceItem33.AllowHotTrack = false;
            emptySpaceItem33.CustomizationFormText = "emptySpaceItem33";
            emptySpaceItem33.Location = new Point(224, 0);
            emptySpaceItem33.MaxSize = new Size(39, 0);
            emptySpaceItem33.MinSize = new Size(39, 10);
            emptySpaceItem33.Name = "emptySpaceItem33";
            emptySpaceItem33.Size = new Size(39, 24);
            emptySpaceItem33.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem33.TextSize = new Size(0, 0);
            // 
            // ItemForGroupUseMapingColumn
            // 
            ItemForGroupUseMapingColumn.Control = GroupUseMapingColumnCheckEdit;
            ItemForGroupUseMapingColumn.CustomizationFormText = "GroupUseMapingColumn";
            ItemForGroupUseMapingColumn.Location = new Point(263, 0);
            ItemForGroupUseMapingColumn.Name = "ItemForGroupUseMapingColumn";
            ItemForGroupUseMapingColumn.Size = new Size(24, 24);
            ItemForGroupUseMapingColumn.Text = "GroupUseMapingColumn";
            ItemForGroupUseMapingColumn.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForGroupUseMapingColumn.TextSize = new Size(0, 0);
            ItemForGroupUseMapingColumn.TextVisible = false;
            // 
            // emptySpaceItem30
            // 
            emptySpaceItem30.AllowHotTrack = false;
            emptySpaceItem30.CustomizationFormText = "emptySpaceItem30";
            emptySpaceItem30.Location = new Point(287, 0);
            emptySpaceItem30.MaxSize = new Size(39, 0);
            emptySpaceItem30.MinSize = new Size(39, 10);
            emptySpaceItem30.Name = "emptySpaceItem30";
            emptySpaceItem30.Size = new Size(39, 24);
            emptySpaceItem30.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem30.TextSize = new Size(0, 0);
            // 
            // ItemForGroupAfterMappingColumnText
            // 
            ItemForGroupAfterMappingColumnText.Control = GroupAfterMappingColumnTextTextEdit;
            ItemForGroupAfterMappingColumnText.CustomizationFormText = "GroupAfterMappingColumnText";
            ItemForGroupAfterMappingColumnText.Location = new Point(326, 0);
            ItemForGroupAfterMappingColumnText.Name = "ItemForGroupAfterMappingColumnText";
            ItemForGroupAfterMappingColumnText.Size = new Size(144, 24);
            ItemForGroupAfterMappingColumnText.Text = "GroupAfterMappingColumnText";
            ItemForGroupAfterMappingColumnText.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForGroupAfterMappingColumnText.TextSize = new Size(0, 0);
            ItemForGroupAfterMappingColumnText.TextVisible = false;
            // 
            // FolderNameIdentifierGroup
            // 
            FolderNameIdentifierGroup.CustomizationFormText = "FolderNameIdentifierGroup";
            FolderNameIdentifierGroup.Items.AddRange(new BaseLayoutItem[] { ItemForFolderNameBeforeMappingColumnText, emptySpaceItem34, ItemForFolderNameUseMapingColumn, emptySpaceItem31, ItemForFolderNameAfterMappingColumnText });
            FolderNameIdentifierGroup.Location = new Point(89, 315);
            FolderNameIdentifierGroup.Name = "FolderNameIdentifierGroup";
            FolderNameIdentifierGroup.Size = new Size(494, 48);
            FolderNameIdentifierGroup.TextVisible = false;
            // 
            // ItemForFolderNameBeforeMappingColumnText
            // 
            ItemForFolderNameBeforeMappingColumnText.Control = FolderNameBeforeMappingColumnTextTextEdit;
            ItemForFolderNameBeforeMappingColumnText.CustomizationFormText = "FolderNameBeforeMappingColumnText";
            ItemForFolderNameBeforeMappingColumnText.Location = new Point(0, 0);
            ItemForFolderNameBeforeMappingColumnText.Name = "ItemForFolderNameBeforeMappingColumnText";
            ItemForFolderNameBeforeMappingColumnText.Size = new Size(224, 24);
            ItemForFolderNameBeforeMappingColumnText.Text = "*Folder Name:";
            ItemForFolderNameBeforeMappingColumnText.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForFolderNameBeforeMappingColumnText.TextSize = new Size(92, 13);
            // 
            // emptySpaceItem34
            // 
            emptySpaceItem34.AllowHotTrack = false;
            emptySpaceItem34.CustomizationFormText = "emptySpaceItem34";
            emptySpaceItem34.Location = new Point(224, 0);
            emptySpaceItem34.MaxSize = new Size(39, 0);
            emptySpaceItem34.MinSize = new Size(39, 10);
            emptySpaceItem34.Name = "emptySpaceItem34";
            emptySpaceItem34.Size = new Size(39, 24);
            emptySpaceItem34.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem34.TextSize = new Size(0, 0);
            // 
            // ItemForFolderNameUseMapingColumn
            // 
            ItemForFolderNameUseMapingColumn.Control = FolderNameUseMapingColumnCheckEdit;
            ItemForFolderNameUseMapingColumn.CustomizationFormText = "FolderNameUseMapingColumn";
            ItemForFolderNameUseMapingColumn.Location = new Point(263, 0);
            ItemForFolderNameUseMapingColumn.Name = "ItemForFolderNameUseMapingColumn";
            ItemForFolderNameUseMapingColumn.Size = new Size(24, 24);
            ItemForFolderNameUseMapingColumn.Text = "FolderNameUseMapingColumn";
            ItemForFolderNameUseMapingColumn.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForFolderNameUseMapingColumn.TextSize = new Size(0, 0);
            ItemForFolderNameUseMapingColumn.TextVisible = false;
            // 
            // emptySpaceItem31
            // 
            emptySpaceItem31.AllowHotTrack = false;
            emptySpaceItem31.CustomizationFormText = "emptySpaceItem31";
            emptySpaceItem31.Location = new Point(287, 0);
            emptySpaceItem31.MaxSize = new Size(40, 0);
            emptySpaceItem31.MinSize = new Size(40, 10);
            emptySpaceItem31.Name = "emptySpaceItem31";
            emptySpaceItem31.Size = new Size(40, 24);
            emptySpaceItem31.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem31.TextSize = new Size(0, 0);
            // 
            // ItemForFolderNameAfterMappingColumnText
            // 
            ItemForFolderNameAfterMappingColumnText.Control = FolderNameAfterMappingColumnTextTextEdit;
            ItemForFolderNameAfterMappingColumnText.CustomizationFormText = "FolderNameAfterMappingColumnText";
            ItemForFolderNameAfterMappingColumnText.Location = new Point(327, 0);
            ItemForFolderNameAfterMappingColumnText.Name = "ItemForFolderNameAfterMappingColumnText";
            ItemForFolderNameAfterMappingColumnText.Size = new Size(143, 24);
            ItemForFolderNameAfterMappingColumnText.Text = "FolderNameAfterMappingColumnText";
            ItemForFolderNameAfterMappingColumnText.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForFolderNameAfterMappingColumnText.TextSize = new Size(0, 0);
            ItemForFolderNameAfterMappingColumnText.TextVisible = false;
            // 
            // emptySpaceItem19
            // 
            emptySpaceItem19.AllowHotTrack = false;
            emptySpaceItem19.CustomizationFormText = "emptySpaceItem19";
            emptySpaceItem19.Location = new Point(61, 530);
            emptySpaceItem19.Name = "emptySpaceItem19";
            emptySpaceItem19.Size = new Size(711, 70);
            emptySpaceItem19.TextSize = new Size(0, 0);
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            layoutControlGroup2.Items.AddRange(new BaseLayoutItem[] { emptySpaceItem21, emptySpaceItem20 });
            layoutControlGroup2.Location = new Point(0, 0);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.Size = new Size(512, 55);
            // 
            // emptySpaceItem21
            // 
            emptySpaceItem21.AllowHotTrack = false;
            emptySpaceItem21.CustomizationFormText = "emptySpaceItem21";
            emptySpaceItem21.Location = new Point(327, 0);
            emptySpaceItem21.Name = "emptySpaceItem21";
            emptySpaceItem21.Size = new Size(39, 31);
            emptySpaceItem21.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem20
            // 
            emptySpaceItem20.AllowHotTrack = false;
            emptySpaceItem20.CustomizationFormText = "emptySpaceItem20";
            emptySpaceItem20.Location = new Point(256, 0);
            emptySpaceItem20.Name = "emptySpaceItem20";
            emptySpaceItem20.Size = new Size(37, 31);
            emptySpaceItem20.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem22
            // 
            emptySpaceItem22.AllowHotTrack = false;
            emptySpaceItem22.CustomizationFormText = "emptySpaceItem22";
            emptySpaceItem22.Location = new Point(505, 244);
            emptySpaceItem22.Name = "emptySpaceItem22";
            emptySpaceItem22.Size = new Size(10, 30);
            emptySpaceItem22.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem23
            // 
            emptySpaceItem23.AllowHotTrack = false;
            emptySpaceItem23.CustomizationFormText = "emptySpaceItem23";
            emptySpaceItem23.Location = new Point(0, 0);
            emptySpaceItem23.Name = "emptySpaceItem23";
            emptySpaceItem23.Size = new Size(365, 28);
            emptySpaceItem23.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem24
            // 
            emptySpaceItem24.AllowHotTrack = false;
            emptySpaceItem24.CustomizationFormText = "emptySpaceItem24";
            emptySpaceItem24.Location = new Point(505, 214);
            emptySpaceItem24.Name = "emptySpaceItem24";
            emptySpaceItem24.Size = new Size(10, 30);
            emptySpaceItem24.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem25
            // 
            emptySpaceItem25.AllowHotTrack = false;
            emptySpaceItem25.CustomizationFormText = "emptySpaceItem25";
            emptySpaceItem25.Location = new Point(92, 400);
            emptySpaceItem25.Name = "emptySpaceItem25";
            emptySpaceItem25.Size = new Size(10, 31);
            emptySpaceItem25.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem26
            // 
            emptySpaceItem26.AllowHotTrack = false;
            emptySpaceItem26.CustomizationFormText = "emptySpaceItem26";
            emptySpaceItem26.Location = new Point(0, 0);
            emptySpaceItem26.Name = "emptySpaceItem26";
            emptySpaceItem26.Size = new Size(11, 23);
            emptySpaceItem26.TextSize = new Size(0, 0);
            // 
            // FileNameIdentifierGroup
            // 
            FileNameIdentifierGroup.CustomizationFormText = "FileNameIdentifierGroup";
            FileNameIdentifierGroup.Items.AddRange(new BaseLayoutItem[] { emptySpaceItem27, emptySpaceItem28 });
            FileNameIdentifierGroup.Location = new Point(0, 0);
            FileNameIdentifierGroup.Name = "FileNameIdentifierGroup";
            FileNameIdentifierGroup.Size = new Size(417, 44);
            // 
            // emptySpaceItem27
            // 
            emptySpaceItem27.AllowHotTrack = false;
            emptySpaceItem27.CustomizationFormText = "emptySpaceItem27";
            emptySpaceItem27.Location = new Point(0, 41);
            emptySpaceItem27.Name = "emptySpaceItem27";
            emptySpaceItem27.Size = new Size(411, 10);
            emptySpaceItem27.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem28
            // 
            emptySpaceItem28.AllowHotTrack = false;
            emptySpaceItem28.CustomizationFormText = "emptySpaceItem28";
            emptySpaceItem28.Location = new Point(0, 31);
            emptySpaceItem28.Name = "emptySpaceItem28";
            emptySpaceItem28.Size = new Size(411, 10);
            emptySpaceItem28.TextSize = new Size(0, 0);
            // 
            // LocalSettingsView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(SettingsDataLayout);
            Name = "LocalSettingsView";
            Size = new Size(622, 718);
            Load += LocalSettingsView_Load;
            ((ISupportInitialize)SettingsDataLayout).EndInit();
            SettingsDataLayout.ResumeLayout(false);
            ((ISupportInitialize)SettingsCombo.Properties).EndInit();
            ((ISupportInitialize)FolderHelpPictureEdit.Properties).EndInit();
            ((ISupportInitialize)NamingConventionsPictureEdit.Properties).EndInit();
            ((ISupportInitialize)WorkspaceComboBox.Properties).EndInit();
            ((ISupportInitialize)IdTextEdit.Properties).EndInit();
            ((ISupportInitialize)distributionSettingsUIObjectBindingSource).EndInit();
            ((ISupportInitialize)NameTextEdit.Properties).EndInit();
            ((ISupportInitialize)IsDefaultCheckEdit.Properties).EndInit();
            ((ISupportInitialize)IsCreateGroupCheckEdit.Properties).EndInit();
            ((ISupportInitialize)IsCreateFolderCheckEdit.Properties).EndInit();
            ((ISupportInitialize)SendAlertOptionTextEdit.Properties).EndInit();
            ((ISupportInitialize)PreventSavingCheckEdit.Properties).EndInit();
            ((ISupportInitialize)PreventPrintingCheckEdit.Properties).EndInit();
            ((ISupportInitialize)EffectiveDateDateEdit.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)EffectiveDateDateEdit.Properties).EndInit();
            ((ISupportInitialize)PermissionTextEdit.Properties).EndInit();
            ((ISupportInitialize)LocalPathLookUpEdit.Properties).EndInit();
            ((ISupportInitialize)IsSaveLocallyCheckEdit.Properties).EndInit();
            ((ISupportInitialize)UploadCheckEdit.Properties).EndInit();
            ((ISupportInitialize)FileNameUseMapingColumnCheckEdit.Properties).EndInit();
            ((ISupportInitialize)FileNameBeforeMappingColumnTextTextEdit.Properties).EndInit();
            ((ISupportInitialize)FileNameAfterMappingColumnTextTextEdit.Properties).EndInit();
            ((ISupportInitialize)FolderNameUseMapingColumnCheckEdit.Properties).EndInit();
            ((ISupportInitialize)FolderNameBeforeMappingColumnTextTextEdit.Properties).EndInit();
            ((ISupportInitialize)FolderNameAfterMappingColumnTextTextEdit.Properties).EndInit();
            ((ISupportInitialize)GroupUseMapingColumnCheckEdit.Properties).EndInit();
            ((ISupportInitialize)GroupBeforeMappingColumnTextTextEdit.Properties).EndInit();
            ((ISupportInitialize)GroupAfterMappingColumnTextTextEdit.Properties).EndInit();
            ((ISupportInitialize)PublicationUseMapingColumnCheckEdit.Properties).EndInit();
            ((ISupportInitialize)PublicationBeforeMappingColumnTextTextEdit.Properties).EndInit();
            ((ISupportInitialize)PublicationAfterMappingColumnTextTextEdit.Properties).EndInit();
            ((ISupportInitialize)boIDTextEdit.Properties).EndInit();
            ((ISupportInitialize)boNameTextEdit.Properties).EndInit();
            ((ISupportInitialize)FolderNameTextEdit.Properties).EndInit();
            ((ISupportInitialize)FolderIDTextEdit.Properties).EndInit();
            ((ISupportInitialize)ItemForId).EndInit();
            ((ISupportInitialize)ItemForName).EndInit();
            ((ISupportInitialize)ItemForboID).EndInit();
            ((ISupportInitialize)ItemForboName).EndInit();
            ((ISupportInitialize)ItemForFolderID).EndInit();
            ((ISupportInitialize)ItemForIsDefault).EndInit();
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)ItemForWorkspaceComboBox).EndInit();
            ((ISupportInitialize)emptySpaceItem3).EndInit();
            ((ISupportInitialize)ItemForFolderName).EndInit();
            ((ISupportInitialize)ItemForIsSaveLocally).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)emptySpaceItem2).EndInit();
            ((ISupportInitialize)ItemForLocalPath).EndInit();
            ((ISupportInitialize)ItemForSettingsHeader).EndInit();
            ((ISupportInitialize)ItemForEffectiveDate).EndInit();
            ((ISupportInitialize)ItemForUpload).EndInit();
            ((ISupportInitialize)ItemForPreventSaving).EndInit();
            ((ISupportInitialize)emptySpaceItem7).EndInit();
            ((ISupportInitialize)emptySpaceItem8).EndInit();
            ((ISupportInitialize)ItemNamingConventions).EndInit();
            ((ISupportInitialize)emptySpaceItem11).EndInit();
            ((ISupportInitialize)emptySpaceItem10).EndInit();
            ((ISupportInitialize)ItemAttributesHeader).EndInit();
            ((ISupportInitialize)ItemForProtection).EndInit();
            ((ISupportInitialize)emptySpaceItem14).EndInit();
            ((ISupportInitialize)emptySpaceItem15).EndInit();
            ((ISupportInitialize)emptySpaceItem13).EndInit();
            ((ISupportInitialize)ItemNamingConventionsHelp).EndInit();
            ((ISupportInitialize)ItemForFolderHelpPicture).EndInit();
            ((ISupportInitialize)ItemForBrowseButton).EndInit();
            ((ISupportInitialize)ItemForDistributionSettings).EndInit();
            ((ISupportInitialize)emptySpaceItem17).EndInit();
            ((ISupportInitialize)emptySpaceItem18).EndInit();
            ((ISupportInitialize)emptySpaceItem12).EndInit();
            ((ISupportInitialize)ItemForGoButton).EndInit();
            ((ISupportInitialize)ItemForSaveDistributionSetting).EndInit();
            ((ISupportInitialize)emptySpaceItem16).EndInit();
            ((ISupportInitialize)ItemForSendAlertOption).EndInit();
            ((ISupportInitialize)emptySpaceItem5).EndInit();
            ((ISupportInitialize)ItemForPermission).EndInit();
            ((ISupportInitialize)ItemForPreventPrinting).EndInit();
            ((ISupportInitialize)IdentifierHeaderGroup).EndInit();
            ((ISupportInitialize)ItemForUseUniqueIdentifier).EndInit();
            ((ISupportInitialize)ItemForTextBeforeUniqueIdentifier).EndInit();
            ((ISupportInitialize)emptySpaceItem6).EndInit();
            ((ISupportInitialize)ItemForTextAfterUniqueIdentifier).EndInit();
            ((ISupportInitialize)FileNameIdentifierGroup2).EndInit();
            ((ISupportInitialize)ItemForFileNameBeforeMappingColumnText).EndInit();
            ((ISupportInitialize)emptySpaceItem35).EndInit();
            ((ISupportInitialize)ItemForFileNameUseMapingColumn).EndInit();
            ((ISupportInitialize)emptySpaceItem32).EndInit();
            ((ISupportInitialize)ItemForFileNameAfterMappingColumnText).EndInit();
            ((ISupportInitialize)PublicationIdentifierGroup).EndInit();
            ((ISupportInitialize)ItemForPublicationBeforeMappingColumnText).EndInit();
            ((ISupportInitialize)emptySpaceItem4).EndInit();
            ((ISupportInitialize)ItemForPublicationUseMapingColumn).EndInit();
            ((ISupportInitialize)emptySpaceItem29).EndInit();
            ((ISupportInitialize)ItemForPublicationAfterMappingColumnText).EndInit();
            ((ISupportInitialize)CreateGroupControlGroup).EndInit();
            ((ISupportInitialize)ItemForIsCreateGroup).EndInit();
            ((ISupportInitialize)emptySpaceItem9).EndInit();
            ((ISupportInitialize)CreateFolderGroup).EndInit();
            ((ISupportInitialize)ItemForIsCreateFolder).EndInit();
            ((ISupportInitialize)emptySpaceItem36).EndInit();
            ((ISupportInitialize)GroupIdentifierGroup).EndInit();
            ((ISupportInitialize)ItemForGroupBeforeMappingColumnText).EndInit();
            ((ISupportInitialize)emptySpaceItem33).EndInit();
            ((ISupportInitialize)ItemForGroupUseMapingColumn).EndInit();
            ((ISupportInitialize)emptySpaceItem30).EndInit();
            ((ISupportInitialize)ItemForGroupAfterMappingColumnText).EndInit();
            ((ISupportInitialize)FolderNameIdentifierGroup).EndInit();
            ((ISupportInitialize)ItemForFolderNameBeforeMappingColumnText).EndInit();
            ((ISupportInitialize)emptySpaceItem34).EndInit();
            ((ISupportInitialize)ItemForFolderNameUseMapingColumn).EndInit();
            ((ISupportInitialize)emptySpaceItem31).EndInit();
            ((ISupportInitialize)ItemForFolderNameAfterMappingColumnText).EndInit();
            ((ISupportInitialize)emptySpaceItem19).EndInit();
            ((ISupportInitialize)layoutControlGroup2).EndInit();
            ((ISupportInitialize)emptySpaceItem21).EndInit();
            ((ISupportInitialize)emptySpaceItem20).EndInit();
            ((ISupportInitialize)emptySpaceItem22).EndInit();
            ((ISupportInitialize)emptySpaceItem23).EndInit();
            ((ISupportInitialize)emptySpaceItem24).EndInit();
            ((ISupportInitialize)emptySpaceItem25).EndInit();
            ((ISupportInitialize)emptySpaceItem26).EndInit();
            ((ISupportInitialize)FileNameIdentifierGroup).EndInit();
            ((ISupportInitialize)emptySpaceItem27).EndInit();
            ((ISupportInitialize)emptySpaceItem28).EndInit();
            ResumeLayout(false);
        }
    }
}
