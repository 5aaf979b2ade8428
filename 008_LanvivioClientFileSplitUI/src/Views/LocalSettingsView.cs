/*
 * Builds a DevExpress layout of editors, each bound by property name to a binding source typed as
 * DistributionSettingsUIObject, with six bound items kept hidden.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;
using Lanvivio.Client.FileSplit.UI.Properties;
using Lanvivio.Client.FileSplit.UI.Presenters.Common;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Interface;
using Binding = System.Windows.Forms.Binding;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    public partial class LocalSettingsView : XtraUserControl
    {       
        /// <summary>
        /// Layout items and editor properties are set between BeginInit and EndInit, so the layout
        /// settles once, after every value has been assigned.
        /// </summary>
        private void InitializeComponent()
        {
            this.SettingsDataLayout = new DevExpress.XtraDataLayout.DataLayoutControl();
            this.SaveButton = new DevExpress.XtraEditors.SimpleButton();
            this.GoButton = new DevExpress.XtraEditors.SimpleButton();
            this.SettingsCombo = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.BrowseButton = new DevExpress.XtraEditors.SimpleButton();
            this.FolderHelpPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.NamingConventionsPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.ProtectionLabel = new DevExpress.XtraEditors.LabelControl();
            this.BeforeTextLabel = new DevExpress.XtraEditors.LabelControl();
            this.UseUniqueIdentifierLabel = new DevExpress.XtraEditors.LabelControl();
            this.AfterTextLabel = new DevExpress.XtraEditors.LabelControl();
            this.AttributesLabel = new DevExpress.XtraEditors.LabelControl();
            this.NamingConventionsLabel = new DevExpress.XtraEditors.LabelControl();
            this.SettingsLabel = new DevExpress.XtraEditors.LabelControl();
            this.WorkspaceComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.IdTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.distributionSettingsUIObjectBindingSource = new System.Windows.Forms.BindingSource();
            this.NameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.IsDefaultCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.IsCreateGroupCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.IsCreateFolderCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.SendAlertOptionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.PreventSavingCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.PreventPrintingCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.EffectiveDateDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.PermissionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.LocalPathLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.IsSaveLocallyCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.UploadCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.FileNameUseMapingColumnCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.FileNameBeforeMappingColumnTextTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.FileNameAfterMappingColumnTextTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.FolderNameUseMapingColumnCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.FolderNameBeforeMappingColumnTextTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.FolderNameAfterMappingColumnTextTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.GroupUseMapingColumnCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.GroupBeforeMappingColumnTextTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.GroupAfterMappingColumnTextTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.PublicationUseMapingColumnCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.PublicationBeforeMappingColumnTextTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.PublicationAfterMappingColumnTextTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.boIDTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.boNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.FolderNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.FolderIDTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ItemForId = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForboID = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForboName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForFolderID = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForIsDefault = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForFolderNameUseMapingColumn = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForGroupUseMapingColumn = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForFileNameUseMapingColumn = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForFileNameBeforeMappingColumnText = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForFileNameAfterMappingColumnText = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForFolderNameBeforeMappingColumnText = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForFolderNameAfterMappingColumnText = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForGroupBeforeMappingColumnText = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForGroupAfterMappingColumnText = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPublicationBeforeMappingColumnText = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPublicationAfterMappingColumnText = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPublicationUseMapingColumn = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForWorkspaceComboBox = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForFolderName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForIsSaveLocally = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForLocalPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSettingsHeader = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForIsCreateGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForIsCreateFolder = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForEffectiveDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForUpload = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPreventSaving = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemNamingConventions = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem11 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemAttributesHeader = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForProtection = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem14 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem15 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem13 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemNamingConventionsHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForFolderHelpPicture = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForBrowseButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForDistributionSettings = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem17 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem18 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem12 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForGoButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSaveDistributionSetting = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem16 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForSendAlertOption = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForPermission = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPreventPrinting = new DevExpress.XtraLayout.LayoutControlItem();
            this.IdentifierHeaderGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForUseUniqueIdentifier = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForTextBeforeUniqueIdentifier = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForTextAfterUniqueIdentifier = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem19 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem21 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem20 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem22 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem23 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem24 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem25 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem26 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.FileNameIdentifierGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem27 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem28 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem29 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem30 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem31 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem32 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem33 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem34 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem35 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.FileNameIdentifierGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.FolderNameIdentifierGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem36 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.GroupIdentifierGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.PublicationIdentifierGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.CreateGroupControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.CreateFolderGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsDataLayout)).BeginInit();
            this.SettingsDataLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderHelpPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NamingConventionsPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkspaceComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IdTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionSettingsUIObjectBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsDefaultCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsCreateGroupCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsCreateFolderCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendAlertOptionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreventSavingCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreventPrintingCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EffectiveDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EffectiveDateDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocalPathLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsSaveLocallyCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UploadCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileNameUseMapingColumnCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileNameBeforeMappingColumnTextTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileNameAfterMappingColumnTextTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderNameUseMapingColumnCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderNameBeforeMappingColumnTextTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderNameAfterMappingColumnTextTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupUseMapingColumnCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBeforeMappingColumnTextTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupAfterMappingColumnTextTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PublicationUseMapingColumnCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PublicationBeforeMappingColumnTextTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PublicationAfterMappingColumnTextTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boIDTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderIDTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForboID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForboName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForIsDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderNameUseMapingColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupUseMapingColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFileNameUseMapingColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFileNameBeforeMappingColumnText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFileNameAfterMappingColumnText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderNameBeforeMappingColumnText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderNameAfterMappingColumnText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupBeforeMappingColumnText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupAfterMappingColumnText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPublicationBeforeMappingColumnText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPublicationAfterMappingColumnText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPublicationUseMapingColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWorkspaceComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForIsSaveLocally)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLocalPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSettingsHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForIsCreateGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForIsCreateFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEffectiveDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPreventSaving)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemNamingConventions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemAttributesHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProtection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemNamingConventionsHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderHelpPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBrowseButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDistributionSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGoButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSaveDistributionSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSendAlertOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPreventPrinting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IdentifierHeaderGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUseUniqueIdentifier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTextBeforeUniqueIdentifier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTextAfterUniqueIdentifier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileNameIdentifierGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileNameIdentifierGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderNameIdentifierGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupIdentifierGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PublicationIdentifierGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateGroupControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateFolderGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // SettingsDataLayout
            // 
            this.SettingsDataLayout.Controls.Add(this.SaveButton);
            this.SettingsDataLayout.Controls.Add(this.GoButton);
            this.SettingsDataLayout.Controls.Add(this.SettingsCombo);
            this.SettingsDataLayout.Controls.Add(this.BrowseButton);
            this.SettingsDataLayout.Controls.Add(this.FolderHelpPictureEdit);
            this.SettingsDataLayout.Controls.Add(this.NamingConventionsPictureEdit);
            this.SettingsDataLayout.Controls.Add(this.ProtectionLabel);
            this.SettingsDataLayout.Controls.Add(this.BeforeTextLabel);
            this.SettingsDataLayout.Controls.Add(this.UseUniqueIdentifierLabel);
            this.SettingsDataLayout.Controls.Add(this.AfterTextLabel);
            this.SettingsDataLayout.Controls.Add(this.AttributesLabel);
            this.SettingsDataLayout.Controls.Add(this.NamingConventionsLabel);
            this.SettingsDataLayout.Controls.Add(this.SettingsLabel);
            this.SettingsDataLayout.Controls.Add(this.WorkspaceComboBox);
            this.SettingsDataLayout.Controls.Add(this.IdTextEdit);
            this.SettingsDataLayout.Controls.Add(this.NameTextEdit);
            this.SettingsDataLayout.Controls.Add(this.IsDefaultCheckEdit);
            this.SettingsDataLayout.Controls.Add(this.IsCreateGroupCheckEdit);
            this.SettingsDataLayout.Controls.Add(this.IsCreateFolderCheckEdit);
            this.SettingsDataLayout.Controls.Add(this.SendAlertOptionTextEdit);
            this.SettingsDataLayout.Controls.Add(this.PreventSavingCheckEdit);
            this.SettingsDataLayout.Controls.Add(this.PreventPrintingCheckEdit);
            this.SettingsDataLayout.Controls.Add(this.EffectiveDateDateEdit);
            this.SettingsDataLayout.Controls.Add(this.PermissionTextEdit);
            this.SettingsDataLayout.Controls.Add(this.LocalPathLookUpEdit);
            this.SettingsDataLayout.Controls.Add(this.IsSaveLocallyCheckEdit);
            this.SettingsDataLayout.Controls.Add(this.UploadCheckEdit);
            this.SettingsDataLayout.Controls.Add(this.FileNameUseMapingColumnCheckEdit);
            this.SettingsDataLayout.Controls.Add(this.FileNameBeforeMappingColumnTextTextEdit);
            this.SettingsDataLayout.Controls.Add(this.FileNameAfterMappingColumnTextTextEdit);
            this.SettingsDataLayout.Controls.Add(this.FolderNameUseMapingColumnCheckEdit);
            this.SettingsDataLayout.Controls.Add(this.FolderNameBeforeMappingColumnTextTextEdit);
            this.SettingsDataLayout.Controls.Add(this.FolderNameAfterMappingColumnTextTextEdit);
            this.SettingsDataLayout.Controls.Add(this.GroupUseMapingColumnCheckEdit);
            this.SettingsDataLayout.Controls.Add(this.GroupBeforeMappingColumnTextTextEdit);
            this.SettingsDataLayout.Controls.Add(this.GroupAfterMappingColumnTextTextEdit);
            this.SettingsDataLayout.Controls.Add(this.PublicationUseMapingColumnCheckEdit);
            this.SettingsDataLayout.Controls.Add(this.PublicationBeforeMappingColumnTextTextEdit);
            this.SettingsDataLayout.Controls.Add(this.PublicationAfterMappingColumnTextTextEdit);
            this.SettingsDataLayout.Controls.Add(this.boIDTextEdit);
            this.SettingsDataLayout.Controls.Add(this.boNameTextEdit);
            this.SettingsDataLayout.Controls.Add(this.FolderNameTextEdit);
            this.SettingsDataLayout.Controls.Add(this.FolderIDTextEdit);
            this.SettingsDataLayout.DataSource = this.distributionSettingsUIObjectBindingSource;
            this.SettingsDataLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SettingsDataLayout.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForId,
            this.ItemForName,
            this.ItemForboID,
            this.ItemForboName,
            this.ItemForFolderID,
            this.ItemForIsDefault});
            this.SettingsDataLayout.Location = new System.Drawing.Point(0, 0);
            this.SettingsDataLayout.Name = "SettingsDataLayout";
            this.SettingsDataLayout.Root = this.layoutControlGroup1;
            this.SettingsDataLayout.Size = new System.Drawing.Size(622, 600);
            this.SettingsDataLayout.TabIndex = 0;
            this.SettingsDataLayout.Text = "dataLayoutControl1";
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(468, -25);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(131, 22);
            this.SaveButton.TabIndex = 47;
            this.SaveButton.Text = "Save Distribution Setting";
            // 
            // GoButton
            // 
            this.GoButton.Location = new System.Drawing.Point(221, -25);
            this.GoButton.Name = "GoButton";
            this.GoButton.Size = new System.Drawing.Size(29, 22);
            this.GoButton.TabIndex = 46;
            this.GoButton.Text = "GO";
            // 
            // SettingsCombo
            // 
            this.SettingsCombo.Location = new System.Drawing.Point(7, -25);
            this.SettingsCombo.Name = "SettingsCombo";
            this.SettingsCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SettingsCombo.Size = new System.Drawing.Size(203, 20);
            this.SettingsCombo.TabIndex = 45;
            // 
            // BrowseButton
            // 
            this.BrowseButton.Location = new System.Drawing.Point(378, 63);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(80, 22);
            this.BrowseButton.TabIndex = 44;
            this.BrowseButton.Text = "Browse...";
            // 
            // FolderHelpPictureEdit
            // 
            this.FolderHelpPictureEdit.EditValue = Resources.help_icon;
            this.FolderHelpPictureEdit.Location = new System.Drawing.Point(469, 63);
            this.FolderHelpPictureEdit.Name = "FolderHelpPictureEdit";
            this.FolderHelpPictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.FolderHelpPictureEdit.Size = new System.Drawing.Size(20, 22);
            this.FolderHelpPictureEdit.TabIndex = 43;
            // 
            // NamingConventionsPictureEdit
            // 
            this.NamingConventionsPictureEdit.EditValue = Resources.help_icon;
            this.NamingConventionsPictureEdit.Location = new System.Drawing.Point(133, 147);
            this.NamingConventionsPictureEdit.Name = "NamingConventionsPictureEdit";
            this.NamingConventionsPictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.NamingConventionsPictureEdit.Size = new System.Drawing.Size(20, 20);
            this.NamingConventionsPictureEdit.TabIndex = 42;
            this.NamingConventionsPictureEdit.EditValueChanged += new System.EventHandler(this.NamingConventionsPictureEdit_EditValueChanged);
            // 
            // ProtectionLabel
            // 
            this.ProtectionLabel.Location = new System.Drawing.Point(96, 513);
            this.ProtectionLabel.Name = "ProtectionLabel";
            this.ProtectionLabel.Size = new System.Drawing.Size(83, 19);
            this.ProtectionLabel.TabIndex = 41;
            this.ProtectionLabel.Text = "Protection";
            // 
            // BeforeTextLabel
            // 
            this.BeforeTextLabel.Location = new System.Drawing.Point(181, 181);
            this.BeforeTextLabel.Name = "BeforeTextLabel";
            this.BeforeTextLabel.Size = new System.Drawing.Size(140, 13);
            this.BeforeTextLabel.TabIndex = 40;
            this.BeforeTextLabel.Text = "Text Before Unique Identifier";
            // 
            // UseUniqueIdentifierLabel
            // 
            this.UseUniqueIdentifierLabel.Location = new System.Drawing.Point(332, 181);
            this.UseUniqueIdentifierLabel.Name = "UseUniqueIdentifierLabel";
            this.UseUniqueIdentifierLabel.Size = new System.Drawing.Size(101, 13);
            this.UseUniqueIdentifierLabel.TabIndex = 39;
            this.UseUniqueIdentifierLabel.Text = "Use Unique Identifier";
            // 
            // AfterTextLabel
            // 
            this.AfterTextLabel.Location = new System.Drawing.Point(444, 181);
            this.AfterTextLabel.Name = "AfterTextLabel";
            this.AfterTextLabel.Size = new System.Drawing.Size(133, 13);
            this.AfterTextLabel.TabIndex = 38;
            this.AfterTextLabel.Text = "Text After Unique Identifier";
            // 
            // AttributesLabel
            // 
            this.AttributesLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.AttributesLabel.Appearance.Options.UseFont = true;
            this.AttributesLabel.Location = new System.Drawing.Point(7, 428);
            this.AttributesLabel.Name = "AttributesLabel";
            this.AttributesLabel.Size = new System.Drawing.Size(58, 13);
            this.AttributesLabel.TabIndex = 37;
            this.AttributesLabel.Text = "Attributes";
            // 
            // NamingConventionsLabel
            // 
            this.NamingConventionsLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.NamingConventionsLabel.Appearance.Options.UseFont = true;
            this.NamingConventionsLabel.Location = new System.Drawing.Point(7, 147);
            this.NamingConventionsLabel.Name = "NamingConventionsLabel";
            this.NamingConventionsLabel.Size = new System.Drawing.Size(115, 13);
            this.NamingConventionsLabel.TabIndex = 36;
            this.NamingConventionsLabel.Text = "Naming Conventions";
            // 
            // SettingsLabel
            // 
            this.SettingsLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.SettingsLabel.Appearance.Options.UseFont = true;
            this.SettingsLabel.Location = new System.Drawing.Point(7, 8);
            this.SettingsLabel.Name = "SettingsLabel";
            this.SettingsLabel.Size = new System.Drawing.Size(47, 13);
            this.SettingsLabel.TabIndex = 35;
            this.SettingsLabel.Text = "Settings";
            // 
            // WorkspaceComboBox
            // 
            this.WorkspaceComboBox.Location = new System.Drawing.Point(190, 32);
            this.WorkspaceComboBox.Name = "WorkspaceComboBox";
            this.WorkspaceComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.WorkspaceComboBox.Size = new System.Drawing.Size(299, 20);
            this.WorkspaceComboBox.TabIndex = 34;
            // 
            // IdTextEdit
            // 
            this.IdTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "Id", true));
            this.IdTextEdit.Location = new System.Drawing.Point(0, 0);
            this.IdTextEdit.Name = "IdTextEdit";
            this.IdTextEdit.Size = new System.Drawing.Size(0, 20);
            this.IdTextEdit.TabIndex = 4;
            // 
            // distributionSettingsUIObjectBindingSource
            // 
            this.distributionSettingsUIObjectBindingSource.DataSource = typeof(Lanvivio.Client.FileSplit.UI.Common.DataClasses.DistributionSettingsUIObject);
            // 
            // NameTextEdit
            // 
            this.NameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "Name", true));
            this.NameTextEdit.Location = new System.Drawing.Point(0, 0);
            this.NameTextEdit.Name = "NameTextEdit";
            this.NameTextEdit.Size = new System.Drawing.Size(0, 20);
            this.NameTextEdit.TabIndex = 5;
            // 
            // IsDefaultCheckEdit
            // 
            this.IsDefaultCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "IsDefault", true));
            this.IsDefaultCheckEdit.Location = new System.Drawing.Point(7, 194);
            this.IsDefaultCheckEdit.Name = "IsDefaultCheckEdit";
            this.IsDefaultCheckEdit.Properties.Caption = "IsDefault";
            this.IsDefaultCheckEdit.Size = new System.Drawing.Size(545, 19);
            this.IsDefaultCheckEdit.TabIndex = 6;
            // 
            // IsCreateGroupCheckEdit
            // 
            this.IsCreateGroupCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "IsCreateGroup", true));
            this.IsCreateGroupCheckEdit.Location = new System.Drawing.Point(99, 359);
            this.IsCreateGroupCheckEdit.Name = "IsCreateGroupCheckEdit";
            this.IsCreateGroupCheckEdit.Properties.Caption = "Create missing groups:";
            this.IsCreateGroupCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.IsCreateGroupCheckEdit.Size = new System.Drawing.Size(133, 19);
            this.IsCreateGroupCheckEdit.TabIndex = 7;
            // 
            // IsCreateFolderCheckEdit
            // 
            this.IsCreateFolderCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "IsCreateFolder", true));
            this.IsCreateFolderCheckEdit.Location = new System.Drawing.Point(99, 395);
            this.IsCreateFolderCheckEdit.Name = "IsCreateFolderCheckEdit";
            this.IsCreateFolderCheckEdit.Properties.Caption = "Create missing folders:";
            this.IsCreateFolderCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.IsCreateFolderCheckEdit.Size = new System.Drawing.Size(133, 19);
            this.IsCreateFolderCheckEdit.TabIndex = 8;
            // 
            // SendAlertOptionTextEdit
            // 
            this.SendAlertOptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "SendAlertOption", true));
            this.SendAlertOptionTextEdit.Location = new System.Drawing.Point(193, 574);
            this.SendAlertOptionTextEdit.Name = "SendAlertOptionTextEdit";
            this.SendAlertOptionTextEdit.Size = new System.Drawing.Size(62, 20);
            this.SendAlertOptionTextEdit.TabIndex = 9;
            // 
            // PreventSavingCheckEdit
            // 
            this.PreventSavingCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "PreventSaving", true));
            this.PreventSavingCheckEdit.Location = new System.Drawing.Point(190, 513);
            this.PreventSavingCheckEdit.Name = "PreventSavingCheckEdit";
            this.PreventSavingCheckEdit.Properties.Caption = "Prevent Saving";
            this.PreventSavingCheckEdit.Size = new System.Drawing.Size(92, 19);
            this.PreventSavingCheckEdit.TabIndex = 10;
            // 
            // PreventPrintingCheckEdit
            // 
            this.PreventPrintingCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "PreventPrinting", true));
            this.PreventPrintingCheckEdit.Location = new System.Drawing.Point(293, 513);
            this.PreventPrintingCheckEdit.Name = "PreventPrintingCheckEdit";
            this.PreventPrintingCheckEdit.Properties.Caption = "Prevent Printing";
            this.PreventPrintingCheckEdit.Size = new System.Drawing.Size(219, 19);
            this.PreventPrintingCheckEdit.TabIndex = 11;
            // 
            // EffectiveDateDateEdit
            // 
            this.EffectiveDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "EffectiveDate", true));
            this.EffectiveDateDateEdit.EditValue = null;
            this.EffectiveDateDateEdit.Location = new System.Drawing.Point(193, 543);
            this.EffectiveDateDateEdit.Name = "EffectiveDateDateEdit";
            this.EffectiveDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.EffectiveDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.EffectiveDateDateEdit.Size = new System.Drawing.Size(90, 20);
            this.EffectiveDateDateEdit.TabIndex = 13;
            // 
            // PermissionTextEdit
            // 
            this.PermissionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "Permission", true));
            this.PermissionTextEdit.Location = new System.Drawing.Point(193, 482);
            this.PermissionTextEdit.Name = "PermissionTextEdit";
            this.PermissionTextEdit.Size = new System.Drawing.Size(61, 20);
            this.PermissionTextEdit.TabIndex = 14;
            // 
            // LocalPathLookUpEdit
            // 
            this.LocalPathLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "LocalPath", true));
            this.LocalPathLookUpEdit.Location = new System.Drawing.Point(322, 96);
            this.LocalPathLookUpEdit.Name = "LocalPathLookUpEdit";
            this.LocalPathLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LocalPathLookUpEdit.Size = new System.Drawing.Size(167, 20);
            this.LocalPathLookUpEdit.TabIndex = 16;
            // 
            // IsSaveLocallyCheckEdit
            // 
            this.IsSaveLocallyCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "IsSaveLocally", true));
            this.IsSaveLocallyCheckEdit.Location = new System.Drawing.Point(93, 96);
            this.IsSaveLocallyCheckEdit.Name = "IsSaveLocallyCheckEdit";
            this.IsSaveLocallyCheckEdit.Properties.Caption = "Store PDFs Locally:  ";
            this.IsSaveLocallyCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.IsSaveLocallyCheckEdit.Size = new System.Drawing.Size(121, 19);
            this.IsSaveLocallyCheckEdit.TabIndex = 17;
            this.IsSaveLocallyCheckEdit.CheckedChanged += new System.EventHandler(this.IsSaveLocallyCheckEdit_CheckedChanged);
            // 
            // UploadCheckEdit
            // 
            this.UploadCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "Upload", true));
            this.UploadCheckEdit.Location = new System.Drawing.Point(96, 452);
            this.UploadCheckEdit.Name = "UploadCheckEdit";
            this.UploadCheckEdit.Properties.Caption = "Upload";
            this.UploadCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.UploadCheckEdit.Size = new System.Drawing.Size(112, 19);
            this.UploadCheckEdit.TabIndex = 15;
            // 
            // FileNameUseMapingColumnCheckEdit
            // 
            this.FileNameUseMapingColumnCheckEdit.AutoSizeInLayoutControl = true;
            this.FileNameUseMapingColumnCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "FileNameUseMapingColumn", true));
            this.FileNameUseMapingColumnCheckEdit.Location = new System.Drawing.Point(370, 211);
            this.FileNameUseMapingColumnCheckEdit.Name = "FileNameUseMapingColumnCheckEdit";
            this.FileNameUseMapingColumnCheckEdit.Properties.Caption = "";
            this.FileNameUseMapingColumnCheckEdit.Size = new System.Drawing.Size(23, 19);
            this.FileNameUseMapingColumnCheckEdit.TabIndex = 18;
            // 
            // FileNameBeforeMappingColumnTextTextEdit
            // 
            this.FileNameBeforeMappingColumnTextTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "FileNameBeforeMappingColumnText", true));
            this.FileNameBeforeMappingColumnTextTextEdit.Location = new System.Drawing.Point(196, 211);
            this.FileNameBeforeMappingColumnTextTextEdit.Name = "FileNameBeforeMappingColumnTextTextEdit";
            this.FileNameBeforeMappingColumnTextTextEdit.Size = new System.Drawing.Size(124, 20);
            this.FileNameBeforeMappingColumnTextTextEdit.TabIndex = 19;
            // 
            // FileNameAfterMappingColumnTextTextEdit
            // 
            this.FileNameAfterMappingColumnTextTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "FileNameAfterMappingColumnText", true));
            this.FileNameAfterMappingColumnTextTextEdit.Location = new System.Drawing.Point(444, 211);
            this.FileNameAfterMappingColumnTextTextEdit.Name = "FileNameAfterMappingColumnTextTextEdit";
            this.FileNameAfterMappingColumnTextTextEdit.Size = new System.Drawing.Size(133, 20);
            this.FileNameAfterMappingColumnTextTextEdit.TabIndex = 20;
            // 
            // FolderNameUseMapingColumnCheckEdit
            // 
            this.FolderNameUseMapingColumnCheckEdit.AutoSizeInLayoutControl = true;
            this.FolderNameUseMapingColumnCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "FolderNameUseMapingColumn", true));
            this.FolderNameUseMapingColumnCheckEdit.Location = new System.Drawing.Point(371, 248);
            this.FolderNameUseMapingColumnCheckEdit.Name = "FolderNameUseMapingColumnCheckEdit";
            this.FolderNameUseMapingColumnCheckEdit.Properties.Caption = "";
            this.FolderNameUseMapingColumnCheckEdit.Size = new System.Drawing.Size(23, 19);
            this.FolderNameUseMapingColumnCheckEdit.TabIndex = 21;
            // 
            // FolderNameBeforeMappingColumnTextTextEdit
            // 
            this.FolderNameBeforeMappingColumnTextTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "FolderNameBeforeMappingColumnText", true));
            this.FolderNameBeforeMappingColumnTextTextEdit.Location = new System.Drawing.Point(196, 248);
            this.FolderNameBeforeMappingColumnTextTextEdit.Name = "FolderNameBeforeMappingColumnTextTextEdit";
            this.FolderNameBeforeMappingColumnTextTextEdit.Size = new System.Drawing.Size(125, 20);
            this.FolderNameBeforeMappingColumnTextTextEdit.TabIndex = 22;
            // 
            // FolderNameAfterMappingColumnTextTextEdit
            // 
            this.FolderNameAfterMappingColumnTextTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "FolderNameAfterMappingColumnText", true));
            this.FolderNameAfterMappingColumnTextTextEdit.Location = new System.Drawing.Point(445, 248);
            this.FolderNameAfterMappingColumnTextTextEdit.Name = "FolderNameAfterMappingColumnTextTextEdit";
            this.FolderNameAfterMappingColumnTextTextEdit.Size = new System.Drawing.Size(132, 20);
            this.FolderNameAfterMappingColumnTextTextEdit.TabIndex = 23;
            // 
            // GroupUseMapingColumnCheckEdit
            // 
            this.GroupUseMapingColumnCheckEdit.AutoSizeInLayoutControl = true;
            this.GroupUseMapingColumnCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "GroupUseMapingColumn", true));
            this.GroupUseMapingColumnCheckEdit.Location = new System.Drawing.Point(371, 285);
            this.GroupUseMapingColumnCheckEdit.Name = "GroupUseMapingColumnCheckEdit";
            this.GroupUseMapingColumnCheckEdit.Properties.Caption = "";
            this.GroupUseMapingColumnCheckEdit.Size = new System.Drawing.Size(23, 19);
            this.GroupUseMapingColumnCheckEdit.TabIndex = 24;
            // 
            // GroupBeforeMappingColumnTextTextEdit
            // 
            this.GroupBeforeMappingColumnTextTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "GroupBeforeMappingColumnText", true));
            this.GroupBeforeMappingColumnTextTextEdit.Location = new System.Drawing.Point(196, 285);
            this.GroupBeforeMappingColumnTextTextEdit.Name = "GroupBeforeMappingColumnTextTextEdit";
            this.GroupBeforeMappingColumnTextTextEdit.Size = new System.Drawing.Size(125, 20);
            this.GroupBeforeMappingColumnTextTextEdit.TabIndex = 25;
            // 
            // GroupAfterMappingColumnTextTextEdit
            // 
            this.GroupAfterMappingColumnTextTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "GroupAfterMappingColumnText", true));
            this.GroupAfterMappingColumnTextTextEdit.Location = new System.Drawing.Point(444, 285);
            this.GroupAfterMappingColumnTextTextEdit.Name = "GroupAfterMappingColumnTextTextEdit";
            this.GroupAfterMappingColumnTextTextEdit.Size = new System.Drawing.Size(133, 20);
            this.GroupAfterMappingColumnTextTextEdit.TabIndex = 26;
            // 
            // PublicationUseMapingColumnCheckEdit
            // 
            this.PublicationUseMapingColumnCheckEdit.AutoSizeInLayoutControl = true;
            this.PublicationUseMapingColumnCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "PublicationUseMapingColumn", true));
            this.PublicationUseMapingColumnCheckEdit.Location = new System.Drawing.Point(371, 322);
            this.PublicationUseMapingColumnCheckEdit.Name = "PublicationUseMapingColumnCheckEdit";
            this.PublicationUseMapingColumnCheckEdit.Properties.Caption = "";
            this.PublicationUseMapingColumnCheckEdit.Size = new System.Drawing.Size(23, 19);
            this.PublicationUseMapingColumnCheckEdit.TabIndex = 27;
            // 
            // PublicationBeforeMappingColumnTextTextEdit
            // 
            this.PublicationBeforeMappingColumnTextTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "PublicationBeforeMappingColumnText", true));
            this.PublicationBeforeMappingColumnTextTextEdit.Location = new System.Drawing.Point(196, 322);
            this.PublicationBeforeMappingColumnTextTextEdit.Name = "PublicationBeforeMappingColumnTextTextEdit";
            this.PublicationBeforeMappingColumnTextTextEdit.Size = new System.Drawing.Size(125, 20);
            this.PublicationBeforeMappingColumnTextTextEdit.TabIndex = 28;
            // 
            // PublicationAfterMappingColumnTextTextEdit
            // 
            this.PublicationAfterMappingColumnTextTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "PublicationAfterMappingColumnText", true));
            this.PublicationAfterMappingColumnTextTextEdit.Location = new System.Drawing.Point(445, 322);
            this.PublicationAfterMappingColumnTextTextEdit.Name = "PublicationAfterMappingColumnTextTextEdit";
            this.PublicationAfterMappingColumnTextTextEdit.Size = new System.Drawing.Size(132, 20);
            this.PublicationAfterMappingColumnTextTextEdit.TabIndex = 29;
            // 
            // boIDTextEdit
            // 
            this.boIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "boID", true));
            this.boIDTextEdit.Location = new System.Drawing.Point(0, 0);
            this.boIDTextEdit.Name = "boIDTextEdit";
            this.boIDTextEdit.Size = new System.Drawing.Size(0, 20);
            this.boIDTextEdit.TabIndex = 30;
            // 
            // boNameTextEdit
            // 
            this.boNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "boName", true));
            this.boNameTextEdit.Location = new System.Drawing.Point(0, 0);
            this.boNameTextEdit.Name = "boNameTextEdit";
            this.boNameTextEdit.Size = new System.Drawing.Size(0, 20);
            this.boNameTextEdit.TabIndex = 31;
            // 
            // FolderNameTextEdit
            // 
            this.FolderNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "FolderName", true));
            this.FolderNameTextEdit.Location = new System.Drawing.Point(190, 63);
            this.FolderNameTextEdit.Name = "FolderNameTextEdit";
            this.FolderNameTextEdit.Size = new System.Drawing.Size(177, 20);
            this.FolderNameTextEdit.TabIndex = 32;
            // 
            // FolderIDTextEdit
            // 
            this.FolderIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.distributionSettingsUIObjectBindingSource, "FolderID", true));
            this.FolderIDTextEdit.Location = new System.Drawing.Point(0, 0);
            this.FolderIDTextEdit.Name = "FolderIDTextEdit";
            this.FolderIDTextEdit.Size = new System.Drawing.Size(0, 20);
            this.FolderIDTextEdit.TabIndex = 33;
            // 
            // ItemForId
            // 
            this.ItemForId.Control = this.IdTextEdit;
            this.ItemForId.CustomizationFormText = "Id";
            this.ItemForId.Location = new System.Drawing.Point(0, 0);
            this.ItemForId.Name = "ItemForId";
            this.ItemForId.Size = new System.Drawing.Size(0, 0);
            this.ItemForId.Text = "Id";
            this.ItemForId.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForId.TextSize = new System.Drawing.Size(50, 20);
            // 
            // ItemForName
            // 
            this.ItemForName.Control = this.NameTextEdit;
            this.ItemForName.CustomizationFormText = "Name";
            this.ItemForName.Location = new System.Drawing.Point(0, 0);
            this.ItemForName.Name = "ItemForName";
            this.ItemForName.Size = new System.Drawing.Size(0, 0);
            this.ItemForName.Text = "Name";
            this.ItemForName.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForName.TextSize = new System.Drawing.Size(50, 20);
            // 
            // ItemForboID
            // 
            this.ItemForboID.Control = this.boIDTextEdit;
            this.ItemForboID.CustomizationFormText = "boID";
            this.ItemForboID.Location = new System.Drawing.Point(0, 0);
            this.ItemForboID.Name = "ItemForboID";
            this.ItemForboID.Size = new System.Drawing.Size(0, 0);
            this.ItemForboID.Text = "boID";
            this.ItemForboID.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForboID.TextSize = new System.Drawing.Size(50, 20);
            // 
            // ItemForboName
            // 
            this.ItemForboName.Control = this.boNameTextEdit;
            this.ItemForboName.CustomizationFormText = "boName";
            this.ItemForboName.Location = new System.Drawing.Point(0, 0);
            this.ItemForboName.Name = "ItemForboName";
            this.ItemForboName.Size = new System.Drawing.Size(0, 0);
            this.ItemForboName.Text = "boName";
            this.ItemForboName.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForboName.TextSize = new System.Drawing.Size(50, 20);
            // 
            // ItemForFolderID
            // 
            this.ItemForFolderID.Control = this.FolderIDTextEdit;
            this.ItemForFolderID.CustomizationFormText = "FolderID";
            this.ItemForFolderID.Location = new System.Drawing.Point(0, 0);
            this.ItemForFolderID.Name = "ItemForFolderID";
            this.ItemForFolderID.Size = new System.Drawing.Size(0, 0);
            this.ItemForFolderID.Text = "FolderID";
            this.ItemForFolderID.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFolderID.TextSize = new System.Drawing.Size(50, 20);
            // 
            // ItemForIsDefault
            // 
            this.ItemForIsDefault.Control = this.IsDefaultCheckEdit;
            this.ItemForIsDefault.CustomizationFormText = "IsDefault";
            this.ItemForIsDefault.Location = new System.Drawing.Point(0, 187);
            this.ItemForIsDefault.Name = "ItemForIsDefault";
            this.ItemForIsDefault.Size = new System.Drawing.Size(556, 30);
            this.ItemForIsDefault.Text = "IsDefault";
            this.ItemForIsDefault.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForIsDefault.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForIsDefault.TextToControlDistance = 0;
            this.ItemForIsDefault.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForWorkspaceComboBox,
            this.emptySpaceItem3,
            this.ItemForFolderName,
            this.ItemForIsSaveLocally,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.ItemForLocalPath,
            this.ItemForSettingsHeader,
            this.ItemForEffectiveDate,
            this.ItemForUpload,
            this.ItemForPreventSaving,
            this.emptySpaceItem7,
            this.emptySpaceItem8,
            this.ItemNamingConventions,
            this.emptySpaceItem11,
            this.emptySpaceItem10,
            this.ItemAttributesHeader,
            this.ItemForProtection,
            this.emptySpaceItem14,
            this.emptySpaceItem15,
            this.emptySpaceItem13,
            this.ItemNamingConventionsHelp,
            this.ItemForFolderHelpPicture,
            this.ItemForBrowseButton,
            this.ItemForDistributionSettings,
            this.emptySpaceItem17,
            this.emptySpaceItem18,
            this.emptySpaceItem12,
            this.ItemForGoButton,
            this.ItemForSaveDistributionSetting,
            this.emptySpaceItem16,
            this.ItemForSendAlertOption,
            this.emptySpaceItem5,
            this.ItemForPermission,
            this.ItemForPreventPrinting,
            this.IdentifierHeaderGroup,
            this.FileNameIdentifierGroup2,
            this.PublicationIdentifierGroup,
            this.CreateGroupControlGroup,
            this.CreateFolderGroup,
            this.GroupIdentifierGroup,
            this.FolderNameIdentifierGroup});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, -42);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(605, 642);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // ItemForFolderNameUseMapingColumn
            // 
            this.ItemForFolderNameUseMapingColumn.Control = this.FolderNameUseMapingColumnCheckEdit;
            this.ItemForFolderNameUseMapingColumn.CustomizationFormText = "FolderNameUseMapingColumn";
            this.ItemForFolderNameUseMapingColumn.Location = new System.Drawing.Point(272, 0);
            this.ItemForFolderNameUseMapingColumn.MaxSize = new System.Drawing.Size(34, 30);
            this.ItemForFolderNameUseMapingColumn.MinSize = new System.Drawing.Size(34, 30);
            this.ItemForFolderNameUseMapingColumn.Name = "ItemForFolderNameUseMapingColumn";
            this.ItemForFolderNameUseMapingColumn.Size = new System.Drawing.Size(34, 31);
            this.ItemForFolderNameUseMapingColumn.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForFolderNameUseMapingColumn.Text = "FolderNameUseMapingColumn";
            this.ItemForFolderNameUseMapingColumn.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFolderNameUseMapingColumn.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForFolderNameUseMapingColumn.TextToControlDistance = 0;
            this.ItemForFolderNameUseMapingColumn.TextVisible = false;
            // 
            // ItemForGroupUseMapingColumn
            // 
            this.ItemForGroupUseMapingColumn.Control = this.GroupUseMapingColumnCheckEdit;
            this.ItemForGroupUseMapingColumn.CustomizationFormText = "GroupUseMapingColumn";
            this.ItemForGroupUseMapingColumn.Location = new System.Drawing.Point(272, 0);
            this.ItemForGroupUseMapingColumn.MaxSize = new System.Drawing.Size(34, 30);
            this.ItemForGroupUseMapingColumn.MinSize = new System.Drawing.Size(34, 30);
            this.ItemForGroupUseMapingColumn.Name = "ItemForGroupUseMapingColumn";
            this.ItemForGroupUseMapingColumn.Size = new System.Drawing.Size(34, 31);
            this.ItemForGroupUseMapingColumn.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForGroupUseMapingColumn.Text = "GroupUseMapingColumn";
            this.ItemForGroupUseMapingColumn.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGroupUseMapingColumn.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForGroupUseMapingColumn.TextToControlDistance = 0;
            this.ItemForGroupUseMapingColumn.TextVisible = false;
            // 
            // ItemForFileNameUseMapingColumn
            // 
            this.ItemForFileNameUseMapingColumn.Control = this.FileNameUseMapingColumnCheckEdit;
            this.ItemForFileNameUseMapingColumn.CustomizationFormText = "FileNameUseMapingColumn";
            this.ItemForFileNameUseMapingColumn.Location = new System.Drawing.Point(271, 0);
            this.ItemForFileNameUseMapingColumn.MaxSize = new System.Drawing.Size(34, 30);
            this.ItemForFileNameUseMapingColumn.MinSize = new System.Drawing.Size(34, 30);
            this.ItemForFileNameUseMapingColumn.Name = "ItemForFileNameUseMapingColumn";
            this.ItemForFileNameUseMapingColumn.Size = new System.Drawing.Size(34, 31);
            this.ItemForFileNameUseMapingColumn.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForFileNameUseMapingColumn.Text = "FileNameUseMapingColumn";
            this.ItemForFileNameUseMapingColumn.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFileNameUseMapingColumn.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForFileNameUseMapingColumn.TextToControlDistance = 0;
            this.ItemForFileNameUseMapingColumn.TextVisible = false;
            // 
            // ItemForFileNameBeforeMappingColumnText
            // 
            this.ItemForFileNameBeforeMappingColumnText.Control = this.FileNameBeforeMappingColumnTextTextEdit;
            this.ItemForFileNameBeforeMappingColumnText.CustomizationFormText = "FileNameBeforeMappingColumnText";
            this.ItemForFileNameBeforeMappingColumnText.Location = new System.Drawing.Point(0, 0);
            this.ItemForFileNameBeforeMappingColumnText.Name = "ItemForFileNameBeforeMappingColumnText";
            this.ItemForFileNameBeforeMappingColumnText.Size = new System.Drawing.Size(232, 31);
            this.ItemForFileNameBeforeMappingColumnText.Text = "*File Name as PDF:";
            this.ItemForFileNameBeforeMappingColumnText.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFileNameBeforeMappingColumnText.TextSize = new System.Drawing.Size(92, 13);
            // 
            // ItemForFileNameAfterMappingColumnText
            // 
            this.ItemForFileNameAfterMappingColumnText.Control = this.FileNameAfterMappingColumnTextTextEdit;
            this.ItemForFileNameAfterMappingColumnText.CustomizationFormText = "FileNameAfterMappingColumnText";
            this.ItemForFileNameAfterMappingColumnText.Location = new System.Drawing.Point(345, 0);
            this.ItemForFileNameAfterMappingColumnText.Name = "ItemForFileNameAfterMappingColumnText";
            this.ItemForFileNameAfterMappingColumnText.Size = new System.Drawing.Size(144, 31);
            this.ItemForFileNameAfterMappingColumnText.Text = "FileNameAfterMappingColumnText";
            this.ItemForFileNameAfterMappingColumnText.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFileNameAfterMappingColumnText.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForFileNameAfterMappingColumnText.TextToControlDistance = 0;
            this.ItemForFileNameAfterMappingColumnText.TextVisible = false;
            // 
            // ItemForFolderNameBeforeMappingColumnText
            // 
            this.ItemForFolderNameBeforeMappingColumnText.Control = this.FolderNameBeforeMappingColumnTextTextEdit;
            this.ItemForFolderNameBeforeMappingColumnText.CustomizationFormText = "FolderNameBeforeMappingColumnText";
            this.ItemForFolderNameBeforeMappingColumnText.Location = new System.Drawing.Point(0, 0);
            this.ItemForFolderNameBeforeMappingColumnText.Name = "ItemForFolderNameBeforeMappingColumnText";
            this.ItemForFolderNameBeforeMappingColumnText.Size = new System.Drawing.Size(233, 31);
            this.ItemForFolderNameBeforeMappingColumnText.Text = "*Folder Name:";
            this.ItemForFolderNameBeforeMappingColumnText.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFolderNameBeforeMappingColumnText.TextSize = new System.Drawing.Size(92, 13);
            // 
            // ItemForFolderNameAfterMappingColumnText
            // 
            this.ItemForFolderNameAfterMappingColumnText.Control = this.FolderNameAfterMappingColumnTextTextEdit;
            this.ItemForFolderNameAfterMappingColumnText.CustomizationFormText = "FolderNameAfterMappingColumnText";
            this.ItemForFolderNameAfterMappingColumnText.Location = new System.Drawing.Point(346, 0);
            this.ItemForFolderNameAfterMappingColumnText.Name = "ItemForFolderNameAfterMappingColumnText";
            this.ItemForFolderNameAfterMappingColumnText.Size = new System.Drawing.Size(143, 31);
            this.ItemForFolderNameAfterMappingColumnText.Text = "FolderNameAfterMappingColumnText";
            this.ItemForFolderNameAfterMappingColumnText.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFolderNameAfterMappingColumnText.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForFolderNameAfterMappingColumnText.TextToControlDistance = 0;
            this.ItemForFolderNameAfterMappingColumnText.TextVisible = false;
            // 
            // ItemForGroupBeforeMappingColumnText
            // 
            this.ItemForGroupBeforeMappingColumnText.Control = this.GroupBeforeMappingColumnTextTextEdit;
            this.ItemForGroupBeforeMappingColumnText.CustomizationFormText = "GroupBeforeMappingColumnText";
            this.ItemForGroupBeforeMappingColumnText.Location = new System.Drawing.Point(0, 0);
            this.ItemForGroupBeforeMappingColumnText.Name = "ItemForGroupBeforeMappingColumnText";
            this.ItemForGroupBeforeMappingColumnText.Size = new System.Drawing.Size(233, 31);
            this.ItemForGroupBeforeMappingColumnText.Text = "*Group:";
            this.ItemForGroupBeforeMappingColumnText.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGroupBeforeMappingColumnText.TextSize = new System.Drawing.Size(92, 13);
            // 
            // ItemForGroupAfterMappingColumnText
            // 
            this.ItemForGroupAfterMappingColumnText.Control = this.GroupAfterMappingColumnTextTextEdit;
            this.ItemForGroupAfterMappingColumnText.CustomizationFormText = "GroupAfterMappingColumnText";
            this.ItemForGroupAfterMappingColumnText.Location = new System.Drawing.Point(345, 0);
            this.ItemForGroupAfterMappingColumnText.Name = "ItemForGroupAfterMappingColumnText";
            this.ItemForGroupAfterMappingColumnText.Size = new System.Drawing.Size(144, 31);
            this.ItemForGroupAfterMappingColumnText.Text = "GroupAfterMappingColumnText";
            this.ItemForGroupAfterMappingColumnText.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGroupAfterMappingColumnText.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForGroupAfterMappingColumnText.TextToControlDistance = 0;
            this.ItemForGroupAfterMappingColumnText.TextVisible = false;
            // 
            // ItemForPublicationBeforeMappingColumnText
            // 
            this.ItemForPublicationBeforeMappingColumnText.Control = this.PublicationBeforeMappingColumnTextTextEdit;
            this.ItemForPublicationBeforeMappingColumnText.CustomizationFormText = "PublicationBeforeMappingColumnText";
            this.ItemForPublicationBeforeMappingColumnText.Location = new System.Drawing.Point(0, 0);
            this.ItemForPublicationBeforeMappingColumnText.Name = "ItemForPublicationBeforeMappingColumnText";
            this.ItemForPublicationBeforeMappingColumnText.Size = new System.Drawing.Size(233, 31);
            this.ItemForPublicationBeforeMappingColumnText.Text = "*Publication Title:";
            this.ItemForPublicationBeforeMappingColumnText.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForPublicationBeforeMappingColumnText.TextSize = new System.Drawing.Size(92, 13);
            // 
            // ItemForPublicationAfterMappingColumnText
            // 
            this.ItemForPublicationAfterMappingColumnText.Control = this.PublicationAfterMappingColumnTextTextEdit;
            this.ItemForPublicationAfterMappingColumnText.CustomizationFormText = "PublicationAfterMappingColumnText";
            this.ItemForPublicationAfterMappingColumnText.Location = new System.Drawing.Point(346, 0);
            this.ItemForPublicationAfterMappingColumnText.Name = "ItemForPublicationAfterMappingColumnText";
            this.ItemForPublicationAfterMappingColumnText.Size = new System.Drawing.Size(143, 31);
            this.ItemForPublicationAfterMappingColumnText.Text = "PublicationAfterMappingColumnText";
            this.ItemForPublicationAfterMappingColumnText.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForPublicationAfterMappingColumnText.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForPublicationAfterMappingColumnText.TextToControlDistance = 0;
            this.ItemForPublicationAfterMappingColumnText.TextVisible = false;
            // 
            // ItemForPublicationUseMapingColumn
            // 
            this.ItemForPublicationUseMapingColumn.Control = this.PublicationUseMapingColumnCheckEdit;
            this.ItemForPublicationUseMapingColumn.CustomizationFormText = "PublicationUseMapingColumn";
            this.ItemForPublicationUseMapingColumn.Location = new System.Drawing.Point(272, 0);
            this.ItemForPublicationUseMapingColumn.MaxSize = new System.Drawing.Size(34, 30);
            this.ItemForPublicationUseMapingColumn.MinSize = new System.Drawing.Size(34, 30);
            this.ItemForPublicationUseMapingColumn.Name = "ItemForPublicationUseMapingColumn";
            this.ItemForPublicationUseMapingColumn.Size = new System.Drawing.Size(34, 31);
            this.ItemForPublicationUseMapingColumn.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForPublicationUseMapingColumn.Text = "PublicationUseMapingColumn";
            this.ItemForPublicationUseMapingColumn.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForPublicationUseMapingColumn.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForPublicationUseMapingColumn.TextToControlDistance = 0;
            this.ItemForPublicationUseMapingColumn.TextVisible = false;
            // 
            // ItemForWorkspaceComboBox
            // 
            this.ItemForWorkspaceComboBox.Control = this.WorkspaceComboBox;
            this.ItemForWorkspaceComboBox.CustomizationFormText = "*Workspace:";
            this.ItemForWorkspaceComboBox.Location = new System.Drawing.Point(86, 67);
            this.ItemForWorkspaceComboBox.Name = "ItemForWorkspaceComboBox";
            this.ItemForWorkspaceComboBox.Size = new System.Drawing.Size(407, 31);
            this.ItemForWorkspaceComboBox.Text = "*Workspace:";
            this.ItemForWorkspaceComboBox.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForWorkspaceComboBox.TextSize = new System.Drawing.Size(92, 13);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(254, 10);
            this.emptySpaceItem3.MinSize = new System.Drawing.Size(110, 30);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(207, 33);
            this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForFolderName
            // 
            this.ItemForFolderName.Control = this.FolderNameTextEdit;
            this.ItemForFolderName.CustomizationFormText = "FolderName";
            this.ItemForFolderName.Location = new System.Drawing.Point(86, 98);
            this.ItemForFolderName.Name = "ItemForFolderName";
            this.ItemForFolderName.Size = new System.Drawing.Size(285, 33);
            this.ItemForFolderName.Text = "*FolderName";
            this.ItemForFolderName.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFolderName.TextSize = new System.Drawing.Size(92, 13);
            // 
            // ItemForIsSaveLocally
            // 
            this.ItemForIsSaveLocally.Control = this.IsSaveLocallyCheckEdit;
            this.ItemForIsSaveLocally.CustomizationFormText = "IsSaveLocally";
            this.ItemForIsSaveLocally.Location = new System.Drawing.Point(86, 131);
            this.ItemForIsSaveLocally.Name = "ItemForIsSaveLocally";
            this.ItemForIsSaveLocally.Size = new System.Drawing.Size(132, 31);
            this.ItemForIsSaveLocally.Text = "IsSaveLocally";
            this.ItemForIsSaveLocally.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForIsSaveLocally.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForIsSaveLocally.TextToControlDistance = 0;
            this.ItemForIsSaveLocally.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 67);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(86, 95);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(493, 67);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(110, 30);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(110, 95);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForLocalPath
            // 
            this.ItemForLocalPath.Control = this.LocalPathLookUpEdit;
            this.ItemForLocalPath.CustomizationFormText = "LocalPath";
            this.ItemForLocalPath.Location = new System.Drawing.Point(218, 131);
            this.ItemForLocalPath.Name = "ItemForLocalPath";
            this.ItemForLocalPath.Size = new System.Drawing.Size(275, 31);
            this.ItemForLocalPath.Text = "LocalPath";
            this.ItemForLocalPath.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForLocalPath.TextSize = new System.Drawing.Size(92, 13);
            // 
            // ItemForSettingsHeader
            // 
            this.ItemForSettingsHeader.Control = this.SettingsLabel;
            this.ItemForSettingsHeader.CustomizationFormText = "layoutControlItem1";
            this.ItemForSettingsHeader.Location = new System.Drawing.Point(0, 43);
            this.ItemForSettingsHeader.Name = "ItemForSettingsHeader";
            this.ItemForSettingsHeader.Size = new System.Drawing.Size(603, 24);
            this.ItemForSettingsHeader.Text = "ItemForSettingsHeader";
            this.ItemForSettingsHeader.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSettingsHeader.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSettingsHeader.TextToControlDistance = 0;
            this.ItemForSettingsHeader.TextVisible = false;
            // 
            // ItemForIsCreateGroup
            // 
            this.ItemForIsCreateGroup.Control = this.IsCreateGroupCheckEdit;
            this.ItemForIsCreateGroup.CustomizationFormText = "IsCreateGroup";
            this.ItemForIsCreateGroup.Location = new System.Drawing.Point(0, 0);
            this.ItemForIsCreateGroup.Name = "ItemForIsCreateGroup";
            this.ItemForIsCreateGroup.Size = new System.Drawing.Size(144, 30);
            this.ItemForIsCreateGroup.Text = "IsCreateGroup";
            this.ItemForIsCreateGroup.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForIsCreateGroup.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForIsCreateGroup.TextToControlDistance = 0;
            this.ItemForIsCreateGroup.TextVisible = false;
            // 
            // ItemForIsCreateFolder
            // 
            this.ItemForIsCreateFolder.Control = this.IsCreateFolderCheckEdit;
            this.ItemForIsCreateFolder.CustomizationFormText = "IsCreateFolder";
            this.ItemForIsCreateFolder.Location = new System.Drawing.Point(0, 0);
            this.ItemForIsCreateFolder.Name = "ItemForIsCreateFolder";
            this.ItemForIsCreateFolder.Size = new System.Drawing.Size(144, 30);
            this.ItemForIsCreateFolder.Text = "IsCreateFolder";
            this.ItemForIsCreateFolder.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForIsCreateFolder.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForIsCreateFolder.TextToControlDistance = 0;
            this.ItemForIsCreateFolder.TextVisible = false;
            // 
            // ItemForEffectiveDate
            // 
            this.ItemForEffectiveDate.Control = this.EffectiveDateDateEdit;
            this.ItemForEffectiveDate.CustomizationFormText = "EffectiveDate";
            this.ItemForEffectiveDate.Location = new System.Drawing.Point(89, 578);
            this.ItemForEffectiveDate.Name = "ItemForEffectiveDate";
            this.ItemForEffectiveDate.Size = new System.Drawing.Size(198, 31);
            this.ItemForEffectiveDate.Text = "EffectiveDate";
            this.ItemForEffectiveDate.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForEffectiveDate.TextSize = new System.Drawing.Size(92, 13);
            // 
            // ItemForUpload
            // 
            this.ItemForUpload.Control = this.UploadCheckEdit;
            this.ItemForUpload.CustomizationFormText = "Upload";
            this.ItemForUpload.Location = new System.Drawing.Point(89, 487);
            this.ItemForUpload.Name = "ItemForUpload";
            this.ItemForUpload.Size = new System.Drawing.Size(123, 30);
            this.ItemForUpload.Text = "Upload";
            this.ItemForUpload.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForUpload.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForUpload.TextToControlDistance = 0;
            this.ItemForUpload.TextVisible = false;
            // 
            // ItemForPreventSaving
            // 
            this.ItemForPreventSaving.Control = this.PreventSavingCheckEdit;
            this.ItemForPreventSaving.CustomizationFormText = "PreventSaving";
            this.ItemForPreventSaving.Location = new System.Drawing.Point(183, 548);
            this.ItemForPreventSaving.Name = "ItemForPreventSaving";
            this.ItemForPreventSaving.Size = new System.Drawing.Size(103, 30);
            this.ItemForPreventSaving.Text = "PreventSaving";
            this.ItemForPreventSaving.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForPreventSaving.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForPreventSaving.TextToControlDistance = 0;
            this.ItemForPreventSaving.TextVisible = false;
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 487);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(89, 153);
            this.emptySpaceItem7.Text = "emptySpaceItem7";
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.CustomizationFormText = "emptySpaceItem8";
            this.emptySpaceItem8.Location = new System.Drawing.Point(516, 487);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(87, 153);
            this.emptySpaceItem8.Text = "emptySpaceItem8";
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemNamingConventions
            // 
            this.ItemNamingConventions.Control = this.NamingConventionsLabel;
            this.ItemNamingConventions.CustomizationFormText = "layoutControlItem2";
            this.ItemNamingConventions.Location = new System.Drawing.Point(0, 182);
            this.ItemNamingConventions.Name = "ItemNamingConventions";
            this.ItemNamingConventions.Size = new System.Drawing.Size(126, 31);
            this.ItemNamingConventions.Text = "ItemNamingConventions";
            this.ItemNamingConventions.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemNamingConventions.TextSize = new System.Drawing.Size(0, 0);
            this.ItemNamingConventions.TextToControlDistance = 0;
            this.ItemNamingConventions.TextVisible = false;
            // 
            // emptySpaceItem11
            // 
            this.emptySpaceItem11.CustomizationFormText = "emptySpaceItem11";
            this.emptySpaceItem11.Location = new System.Drawing.Point(584, 213);
            this.emptySpaceItem11.MaxSize = new System.Drawing.Size(19, 0);
            this.emptySpaceItem11.MinSize = new System.Drawing.Size(19, 10);
            this.emptySpaceItem11.Name = "emptySpaceItem11";
            this.emptySpaceItem11.Size = new System.Drawing.Size(19, 250);
            this.emptySpaceItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem11.Text = "emptySpaceItem11";
            this.emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem10
            // 
            this.emptySpaceItem10.CustomizationFormText = "emptySpaceItem10";
            this.emptySpaceItem10.Location = new System.Drawing.Point(0, 213);
            this.emptySpaceItem10.MaxSize = new System.Drawing.Size(89, 0);
            this.emptySpaceItem10.MinSize = new System.Drawing.Size(89, 10);
            this.emptySpaceItem10.Name = "emptySpaceItem10";
            this.emptySpaceItem10.Size = new System.Drawing.Size(89, 250);
            this.emptySpaceItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem10.Text = "emptySpaceItem10";
            this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemAttributesHeader
            // 
            this.ItemAttributesHeader.Control = this.AttributesLabel;
            this.ItemAttributesHeader.CustomizationFormText = "layoutControlItem3";
            this.ItemAttributesHeader.Location = new System.Drawing.Point(0, 463);
            this.ItemAttributesHeader.Name = "ItemAttributesHeader";
            this.ItemAttributesHeader.Size = new System.Drawing.Size(603, 24);
            this.ItemAttributesHeader.Text = "ItemAttributesHeader";
            this.ItemAttributesHeader.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemAttributesHeader.TextSize = new System.Drawing.Size(0, 0);
            this.ItemAttributesHeader.TextToControlDistance = 0;
            this.ItemAttributesHeader.TextVisible = false;
            // 
            // ItemForProtection
            // 
            this.ItemForProtection.Control = this.ProtectionLabel;
            this.ItemForProtection.CustomizationFormText = "layoutControlItem4";
            this.ItemForProtection.Location = new System.Drawing.Point(89, 548);
            this.ItemForProtection.MinSize = new System.Drawing.Size(60, 24);
            this.ItemForProtection.Name = "ItemForProtection";
            this.ItemForProtection.Size = new System.Drawing.Size(94, 30);
            this.ItemForProtection.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForProtection.Text = "ItemForProtection";
            this.ItemForProtection.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForProtection.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForProtection.TextToControlDistance = 0;
            this.ItemForProtection.TextVisible = false;
            // 
            // emptySpaceItem14
            // 
            this.emptySpaceItem14.CustomizationFormText = "emptySpaceItem14";
            this.emptySpaceItem14.Location = new System.Drawing.Point(212, 487);
            this.emptySpaceItem14.Name = "emptySpaceItem14";
            this.emptySpaceItem14.Size = new System.Drawing.Size(304, 30);
            this.emptySpaceItem14.Text = "emptySpaceItem14";
            this.emptySpaceItem14.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem15
            // 
            this.emptySpaceItem15.CustomizationFormText = "emptySpaceItem15";
            this.emptySpaceItem15.Location = new System.Drawing.Point(287, 578);
            this.emptySpaceItem15.Name = "emptySpaceItem15";
            this.emptySpaceItem15.Size = new System.Drawing.Size(229, 31);
            this.emptySpaceItem15.Text = "emptySpaceItem15";
            this.emptySpaceItem15.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem13
            // 
            this.emptySpaceItem13.CustomizationFormText = "emptySpaceItem13";
            this.emptySpaceItem13.Location = new System.Drawing.Point(157, 182);
            this.emptySpaceItem13.Name = "emptySpaceItem13";
            this.emptySpaceItem13.Size = new System.Drawing.Size(446, 31);
            this.emptySpaceItem13.Text = "emptySpaceItem13";
            this.emptySpaceItem13.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemNamingConventionsHelp
            // 
            this.ItemNamingConventionsHelp.Control = this.NamingConventionsPictureEdit;
            this.ItemNamingConventionsHelp.CustomizationFormText = "ItemNamingConventionsHelp";
            this.ItemNamingConventionsHelp.Location = new System.Drawing.Point(126, 182);
            this.ItemNamingConventionsHelp.Name = "ItemNamingConventionsHelp";
            this.ItemNamingConventionsHelp.Size = new System.Drawing.Size(31, 31);
            this.ItemNamingConventionsHelp.Text = "ItemNamingConventionsHelp";
            this.ItemNamingConventionsHelp.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemNamingConventionsHelp.TextSize = new System.Drawing.Size(0, 0);
            this.ItemNamingConventionsHelp.TextToControlDistance = 0;
            this.ItemNamingConventionsHelp.TextVisible = false;
            // 
            // ItemForFolderHelpPicture
            // 
            this.ItemForFolderHelpPicture.Control = this.FolderHelpPictureEdit;
            this.ItemForFolderHelpPicture.CustomizationFormText = "ItemForFolderHelpPicture";
            this.ItemForFolderHelpPicture.Location = new System.Drawing.Point(462, 98);
            this.ItemForFolderHelpPicture.MinSize = new System.Drawing.Size(31, 31);
            this.ItemForFolderHelpPicture.Name = "ItemForFolderHelpPicture";
            this.ItemForFolderHelpPicture.Size = new System.Drawing.Size(31, 33);
            this.ItemForFolderHelpPicture.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForFolderHelpPicture.Text = "ItemForFolderHelpPicture";
            this.ItemForFolderHelpPicture.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForFolderHelpPicture.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForFolderHelpPicture.TextToControlDistance = 0;
            this.ItemForFolderHelpPicture.TextVisible = false;
            // 
            // ItemForBrowseButton
            // 
            this.ItemForBrowseButton.Control = this.BrowseButton;
            this.ItemForBrowseButton.CustomizationFormText = "ItemForBrowseButton";
            this.ItemForBrowseButton.Location = new System.Drawing.Point(371, 98);
            this.ItemForBrowseButton.MinSize = new System.Drawing.Size(91, 33);
            this.ItemForBrowseButton.Name = "ItemForBrowseButton";
            this.ItemForBrowseButton.Size = new System.Drawing.Size(91, 33);
            this.ItemForBrowseButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForBrowseButton.Text = "ItemForBrowseButton";
            this.ItemForBrowseButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForBrowseButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForBrowseButton.TextToControlDistance = 0;
            this.ItemForBrowseButton.TextVisible = false;
            // 
            // ItemForDistributionSettings
            // 
            this.ItemForDistributionSettings.Control = this.SettingsCombo;
            this.ItemForDistributionSettings.CustomizationFormText = "ItemForDistributionSettings";
            this.ItemForDistributionSettings.Location = new System.Drawing.Point(0, 10);
            this.ItemForDistributionSettings.Name = "ItemForDistributionSettings";
            this.ItemForDistributionSettings.Size = new System.Drawing.Size(214, 33);
            this.ItemForDistributionSettings.Text = "ItemForDistributionSettings";
            this.ItemForDistributionSettings.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForDistributionSettings.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForDistributionSettings.TextToControlDistance = 0;
            this.ItemForDistributionSettings.TextVisible = false;
            // 
            // emptySpaceItem17
            // 
            this.emptySpaceItem17.CustomizationFormText = "emptySpaceItem17";
            this.emptySpaceItem17.Location = new System.Drawing.Point(0, 172);
            this.emptySpaceItem17.Name = "emptySpaceItem17";
            this.emptySpaceItem17.Size = new System.Drawing.Size(603, 10);
            this.emptySpaceItem17.Text = "emptySpaceItem17";
            this.emptySpaceItem17.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem18
            // 
            this.emptySpaceItem18.CustomizationFormText = "emptySpaceItem18";
            this.emptySpaceItem18.Location = new System.Drawing.Point(0, 162);
            this.emptySpaceItem18.Name = "emptySpaceItem18";
            this.emptySpaceItem18.Size = new System.Drawing.Size(603, 10);
            this.emptySpaceItem18.Text = "emptySpaceItem18";
            this.emptySpaceItem18.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem12
            // 
            this.emptySpaceItem12.CustomizationFormText = "emptySpaceItem12";
            this.emptySpaceItem12.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem12.Name = "emptySpaceItem12";
            this.emptySpaceItem12.Size = new System.Drawing.Size(603, 10);
            this.emptySpaceItem12.Text = "emptySpaceItem12";
            this.emptySpaceItem12.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForGoButton
            // 
            this.ItemForGoButton.Control = this.GoButton;
            this.ItemForGoButton.CustomizationFormText = "ItemForGoButton";
            this.ItemForGoButton.Location = new System.Drawing.Point(214, 10);
            this.ItemForGoButton.MaxSize = new System.Drawing.Size(40, 33);
            this.ItemForGoButton.MinSize = new System.Drawing.Size(40, 33);
            this.ItemForGoButton.Name = "ItemForGoButton";
            this.ItemForGoButton.Size = new System.Drawing.Size(40, 33);
            this.ItemForGoButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForGoButton.Text = "ItemForGoButton";
            this.ItemForGoButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForGoButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForGoButton.TextToControlDistance = 0;
            this.ItemForGoButton.TextVisible = false;
            // 
            // ItemForSaveDistributionSetting
            // 
            this.ItemForSaveDistributionSetting.Control = this.SaveButton;
            this.ItemForSaveDistributionSetting.CustomizationFormText = "ItemForSaveDistributionSetting";
            this.ItemForSaveDistributionSetting.Location = new System.Drawing.Point(461, 10);
            this.ItemForSaveDistributionSetting.Name = "ItemForSaveDistributionSetting";
            this.ItemForSaveDistributionSetting.Size = new System.Drawing.Size(142, 33);
            this.ItemForSaveDistributionSetting.Text = "ItemForSaveDistributionSetting";
            this.ItemForSaveDistributionSetting.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSaveDistributionSetting.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSaveDistributionSetting.TextToControlDistance = 0;
            this.ItemForSaveDistributionSetting.TextVisible = false;
            // 
            // emptySpaceItem16
            // 
            this.emptySpaceItem16.CustomizationFormText = "emptySpaceItem16";
            this.emptySpaceItem16.Location = new System.Drawing.Point(259, 609);
            this.emptySpaceItem16.MinSize = new System.Drawing.Size(110, 30);
            this.emptySpaceItem16.Name = "emptySpaceItem16";
            this.emptySpaceItem16.Size = new System.Drawing.Size(257, 31);
            this.emptySpaceItem16.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem16.Text = "emptySpaceItem16";
            this.emptySpaceItem16.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForSendAlertOption
            // 
            this.ItemForSendAlertOption.Control = this.SendAlertOptionTextEdit;
            this.ItemForSendAlertOption.CustomizationFormText = "SendAlertOption";
            this.ItemForSendAlertOption.Location = new System.Drawing.Point(89, 609);
            this.ItemForSendAlertOption.MinSize = new System.Drawing.Size(158, 31);
            this.ItemForSendAlertOption.Name = "ItemForSendAlertOption";
            this.ItemForSendAlertOption.Size = new System.Drawing.Size(170, 31);
            this.ItemForSendAlertOption.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForSendAlertOption.Text = "SendAlertOption";
            this.ItemForSendAlertOption.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSendAlertOption.TextSize = new System.Drawing.Size(92, 13);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(258, 517);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(258, 31);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForPermission
            // 
            this.ItemForPermission.Control = this.PermissionTextEdit;
            this.ItemForPermission.CustomizationFormText = "Permission";
            this.ItemForPermission.Location = new System.Drawing.Point(89, 517);
            this.ItemForPermission.Name = "ItemForPermission";
            this.ItemForPermission.Size = new System.Drawing.Size(169, 31);
            this.ItemForPermission.Text = "Permission";
            this.ItemForPermission.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForPermission.TextSize = new System.Drawing.Size(92, 13);
            // 
            // ItemForPreventPrinting
            // 
            this.ItemForPreventPrinting.Control = this.PreventPrintingCheckEdit;
            this.ItemForPreventPrinting.CustomizationFormText = "PreventPrinting";
            this.ItemForPreventPrinting.Location = new System.Drawing.Point(286, 548);
            this.ItemForPreventPrinting.Name = "ItemForPreventPrinting";
            this.ItemForPreventPrinting.Size = new System.Drawing.Size(230, 30);
            this.ItemForPreventPrinting.Text = "PreventPrinting";
            this.ItemForPreventPrinting.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForPreventPrinting.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForPreventPrinting.TextToControlDistance = 0;
            this.ItemForPreventPrinting.TextVisible = false;
            // 
            // IdentifierHeaderGroup
            // 
            this.IdentifierHeaderGroup.CustomizationFormText = " ";
            this.IdentifierHeaderGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForUseUniqueIdentifier,
            this.ItemForTextBeforeUniqueIdentifier,
            this.emptySpaceItem6,
            this.ItemForTextAfterUniqueIdentifier});
            this.IdentifierHeaderGroup.Location = new System.Drawing.Point(89, 213);
            this.IdentifierHeaderGroup.Name = "IdentifierHeaderGroup";
            this.IdentifierHeaderGroup.Size = new System.Drawing.Size(495, 30);
            this.IdentifierHeaderGroup.Text = " ";
            this.IdentifierHeaderGroup.TextVisible = false;
            // 
            // ItemForUseUniqueIdentifier
            // 
            this.ItemForUseUniqueIdentifier.Control = this.UseUniqueIdentifierLabel;
            this.ItemForUseUniqueIdentifier.CustomizationFormText = "Use Unique Identifier";
            this.ItemForUseUniqueIdentifier.Location = new System.Drawing.Point(233, 0);
            this.ItemForUseUniqueIdentifier.Name = "ItemForUseUniqueIdentifier";
            this.ItemForUseUniqueIdentifier.Size = new System.Drawing.Size(112, 24);
            this.ItemForUseUniqueIdentifier.Text = "Use Unique Identifier";
            this.ItemForUseUniqueIdentifier.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForUseUniqueIdentifier.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForUseUniqueIdentifier.TextToControlDistance = 0;
            this.ItemForUseUniqueIdentifier.TextVisible = false;
            // 
            // ItemForTextBeforeUniqueIdentifier
            // 
            this.ItemForTextBeforeUniqueIdentifier.Control = this.BeforeTextLabel;
            this.ItemForTextBeforeUniqueIdentifier.CustomizationFormText = "ItemForTextBeforeUniqueIdentifier";
            this.ItemForTextBeforeUniqueIdentifier.Location = new System.Drawing.Point(82, 0);
            this.ItemForTextBeforeUniqueIdentifier.Name = "ItemForTextBeforeUniqueIdentifier";
            this.ItemForTextBeforeUniqueIdentifier.Size = new System.Drawing.Size(151, 24);
            this.ItemForTextBeforeUniqueIdentifier.Text = "ItemForTextBeforeUniqueIdentifier";
            this.ItemForTextBeforeUniqueIdentifier.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForTextBeforeUniqueIdentifier.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForTextBeforeUniqueIdentifier.TextToControlDistance = 0;
            this.ItemForTextBeforeUniqueIdentifier.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(82, 24);
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForTextAfterUniqueIdentifier
            // 
            this.ItemForTextAfterUniqueIdentifier.Control = this.AfterTextLabel;
            this.ItemForTextAfterUniqueIdentifier.CustomizationFormText = "Text After Unique Identifier";
            this.ItemForTextAfterUniqueIdentifier.Location = new System.Drawing.Point(345, 0);
            this.ItemForTextAfterUniqueIdentifier.Name = "ItemForTextAfterUniqueIdentifier";
            this.ItemForTextAfterUniqueIdentifier.Size = new System.Drawing.Size(144, 24);
            this.ItemForTextAfterUniqueIdentifier.Text = "Text After Unique Identifier";
            this.ItemForTextAfterUniqueIdentifier.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForTextAfterUniqueIdentifier.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForTextAfterUniqueIdentifier.TextToControlDistance = 0;
            this.ItemForTextAfterUniqueIdentifier.TextVisible = false;
            // 
            // emptySpaceItem19
            // 
            this.emptySpaceItem19.CustomizationFormText = "emptySpaceItem19";
            this.emptySpaceItem19.Location = new System.Drawing.Point(61, 530);
            this.emptySpaceItem19.Name = "emptySpaceItem19";
            this.emptySpaceItem19.Size = new System.Drawing.Size(711, 70);
            this.emptySpaceItem19.Text = "emptySpaceItem19";
            this.emptySpaceItem19.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem21,
            this.emptySpaceItem20});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(512, 55);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            // 
            // emptySpaceItem21
            // 
            this.emptySpaceItem21.CustomizationFormText = "emptySpaceItem21";
            this.emptySpaceItem21.Location = new System.Drawing.Point(327, 0);
            this.emptySpaceItem21.Name = "emptySpaceItem21";
            this.emptySpaceItem21.Size = new System.Drawing.Size(39, 31);
            this.emptySpaceItem21.Text = "emptySpaceItem21";
            this.emptySpaceItem21.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem20
            // 
            this.emptySpaceItem20.CustomizationFormText = "emptySpaceItem20";
            this.emptySpaceItem20.Location = new System.Drawing.Point(256, 0);
            this.emptySpaceItem20.Name = "emptySpaceItem20";
            this.emptySpaceItem20.Size = new System.Drawing.Size(37, 31);
            this.emptySpaceItem20.Text = "emptySpaceItem20";
            this.emptySpaceItem20.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem22
            // 
            this.emptySpaceItem22.CustomizationFormText = "emptySpaceItem22";
            this.emptySpaceItem22.Location = new System.Drawing.Point(505, 244);
            this.emptySpaceItem22.Name = "emptySpaceItem22";
            this.emptySpaceItem22.Size = new System.Drawing.Size(10, 30);
            this.emptySpaceItem22.Text = "emptySpaceItem22";
            this.emptySpaceItem22.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem23
            // 
            this.emptySpaceItem23.CustomizationFormText = "emptySpaceItem23";
            this.emptySpaceItem23.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem23.Name = "emptySpaceItem23";
            this.emptySpaceItem23.Size = new System.Drawing.Size(365, 28);
            this.emptySpaceItem23.Text = "emptySpaceItem23";
            this.emptySpaceItem23.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem24
            // 
            this.emptySpaceItem24.CustomizationFormText = "emptySpaceItem24";
            this.emptySpaceItem24.Location = new System.Drawing.Point(505, 214);
            this.emptySpaceItem24.Name = "emptySpaceItem24";
            this.emptySpaceItem24.Size = new System.Drawing.Size(10, 30);
            this.emptySpaceItem24.Text = "emptySpaceItem24";
            this.emptySpaceItem24.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem25
            // 
            this.emptySpaceItem25.CustomizationFormText = "emptySpaceItem25";
            this.emptySpaceItem25.Location = new System.Drawing.Point(92, 400);
            this.emptySpaceItem25.Name = "emptySpaceItem25";
            this.emptySpaceItem25.Size = new System.Drawing.Size(10, 31);
            this.emptySpaceItem25.Text = "emptySpaceItem25";
            this.emptySpaceItem25.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem26
            // 
            this.emptySpaceItem26.CustomizationFormText = "emptySpaceItem26";
            this.emptySpaceItem26.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem26.Name = "emptySpaceItem26";
            this.emptySpaceItem26.Size = new System.Drawing.Size(11, 23);
            this.emptySpaceItem26.Text = "emptySpaceItem26";
            this.emptySpaceItem26.TextSize = new System.Drawing.Size(0, 0);
            // 
            // FileNameIdentifierGroup
            // 
            this.FileNameIdentifierGroup.CustomizationFormText = "FileNameIdentifierGroup";
            this.FileNameIdentifierGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem27,
            this.emptySpaceItem28});
            this.FileNameIdentifierGroup.Location = new System.Drawing.Point(0, 0);
            this.FileNameIdentifierGroup.Name = "FileNameIdentifierGroup";
            this.FileNameIdentifierGroup.Size = new System.Drawing.Size(417, 44);
            this.FileNameIdentifierGroup.Text = "FileNameIdentifierGroup";
            // 
            // emptySpaceItem27
            // 
            this.emptySpaceItem27.CustomizationFormText = "emptySpaceItem27";
            this.emptySpaceItem27.Location = new System.Drawing.Point(0, 41);
            this.emptySpaceItem27.Name = "emptySpaceItem27";
            this.emptySpaceItem27.Size = new System.Drawing.Size(411, 10);
            this.emptySpaceItem27.Text = "emptySpaceItem27";
            this.emptySpaceItem27.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem28
            // 
            this.emptySpaceItem28.CustomizationFormText = "emptySpaceItem28";
            this.emptySpaceItem28.Location = new System.Drawing.Point(0, 31);
            this.emptySpaceItem28.Name = "emptySpaceItem28";
            this.emptySpaceItem28.Size = new System.Drawing.Size(411, 10);
            this.emptySpaceItem28.Text = "emptySpaceItem28";
            this.emptySpaceItem28.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem29
            // 
            this.emptySpaceItem29.CustomizationFormText = "emptySpaceItem29";
            this.emptySpaceItem29.Location = new System.Drawing.Point(306, 0);
            this.emptySpaceItem29.MaxSize = new System.Drawing.Size(40, 0);
            this.emptySpaceItem29.MinSize = new System.Drawing.Size(40, 10);
            this.emptySpaceItem29.Name = "emptySpaceItem29";
            this.emptySpaceItem29.Size = new System.Drawing.Size(40, 31);
            this.emptySpaceItem29.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem29.Text = "emptySpaceItem29";
            this.emptySpaceItem29.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem30
            // 
            this.emptySpaceItem30.CustomizationFormText = "emptySpaceItem30";
            this.emptySpaceItem30.Location = new System.Drawing.Point(306, 0);
            this.emptySpaceItem30.MaxSize = new System.Drawing.Size(39, 0);
            this.emptySpaceItem30.MinSize = new System.Drawing.Size(39, 10);
            this.emptySpaceItem30.Name = "emptySpaceItem30";
            this.emptySpaceItem30.Size = new System.Drawing.Size(39, 31);
            this.emptySpaceItem30.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem30.Text = "emptySpaceItem30";
            this.emptySpaceItem30.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem31
            // 
            this.emptySpaceItem31.CustomizationFormText = "emptySpaceItem31";
            this.emptySpaceItem31.Location = new System.Drawing.Point(306, 0);
            this.emptySpaceItem31.MaxSize = new System.Drawing.Size(40, 0);
            this.emptySpaceItem31.MinSize = new System.Drawing.Size(40, 10);
            this.emptySpaceItem31.Name = "emptySpaceItem31";
            this.emptySpaceItem31.Size = new System.Drawing.Size(40, 31);
            this.emptySpaceItem31.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem31.Text = "emptySpaceItem31";
            this.emptySpaceItem31.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem32
            // 
            this.emptySpaceItem32.CustomizationFormText = "emptySpaceItem32";
            this.emptySpaceItem32.Location = new System.Drawing.Point(305, 0);
            this.emptySpaceItem32.MaxSize = new System.Drawing.Size(40, 0);
            this.emptySpaceItem32.MinSize = new System.Drawing.Size(40, 10);
            this.emptySpaceItem32.Name = "emptySpaceItem32";
            this.emptySpaceItem32.Size = new System.Drawing.Size(40, 31);
            this.emptySpaceItem32.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem32.Text = "emptySpaceItem32";
            this.emptySpaceItem32.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(233, 0);
            this.emptySpaceItem4.MaxSize = new System.Drawing.Size(39, 0);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(39, 10);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(39, 31);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem33
            // 
            this.emptySpaceItem33.CustomizationFormText = "emptySpaceItem33";
            this.emptySpaceItem33.Location = new System.Drawing.Point(233, 0);
            this.emptySpaceItem33.MaxSize = new System.Drawing.Size(39, 0);
            this.emptySpaceItem33.MinSize = new System.Drawing.Size(39, 10);
            this.emptySpaceItem33.Name = "emptySpaceItem33";
            this.emptySpaceItem33.Size = new System.Drawing.Size(39, 31);
            this.emptySpaceItem33.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem33.Text = "emptySpaceItem33";
            this.emptySpaceItem33.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem34
            // 
            this.emptySpaceItem34.CustomizationFormText = "emptySpaceItem34";
            this.emptySpaceItem34.Location = new System.Drawing.Point(233, 0);
            this.emptySpaceItem34.MaxSize = new System.Drawing.Size(39, 0);
            this.emptySpaceItem34.MinSize = new System.Drawing.Size(39, 10);
            this.emptySpaceItem34.Name = "emptySpaceItem34";
            this.emptySpaceItem34.Size = new System.Drawing.Size(39, 31);
            this.emptySpaceItem34.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem34.Text = "emptySpaceItem34";
            this.emptySpaceItem34.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem35
            // 
            this.emptySpaceItem35.CustomizationFormText = "emptySpaceItem35";
            this.emptySpaceItem35.Location = new System.Drawing.Point(232, 0);
            this.emptySpaceItem35.MaxSize = new System.Drawing.Size(39, 0);
            this.emptySpaceItem35.MinSize = new System.Drawing.Size(39, 10);
            this.emptySpaceItem35.Name = "emptySpaceItem35";
            this.emptySpaceItem35.Size = new System.Drawing.Size(39, 31);
            this.emptySpaceItem35.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem35.Text = "emptySpaceItem35";
            this.emptySpaceItem35.TextSize = new System.Drawing.Size(0, 0);
            // 
            // FileNameIdentifierGroup2
            // 
            this.FileNameIdentifierGroup2.CustomizationFormText = "layoutControlGroup3";
            this.FileNameIdentifierGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForFileNameBeforeMappingColumnText,
            this.emptySpaceItem35,
            this.ItemForFileNameUseMapingColumn,
            this.emptySpaceItem32,
            this.ItemForFileNameAfterMappingColumnText});
            this.FileNameIdentifierGroup2.Location = new System.Drawing.Point(89, 243);
            this.FileNameIdentifierGroup2.Name = "FileNameIdentifierGroup2";
            this.FileNameIdentifierGroup2.Size = new System.Drawing.Size(495, 37);
            this.FileNameIdentifierGroup2.Text = "FileNameIdentifierGroup2";
            this.FileNameIdentifierGroup2.TextVisible = false;
            // 
            // FolderNameIdentifierGroup
            // 
            this.FolderNameIdentifierGroup.CustomizationFormText = "FolderNameIdentifierGroup";
            this.FolderNameIdentifierGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForFolderNameBeforeMappingColumnText,
            this.emptySpaceItem34,
            this.ItemForFolderNameUseMapingColumn,
            this.emptySpaceItem31,
            this.ItemForFolderNameAfterMappingColumnText});
            this.FolderNameIdentifierGroup.Location = new System.Drawing.Point(89, 280);
            this.FolderNameIdentifierGroup.Name = "FolderNameIdentifierGroup";
            this.FolderNameIdentifierGroup.Size = new System.Drawing.Size(495, 37);
            this.FolderNameIdentifierGroup.Text = "FolderNameIdentifierGroup";
            this.FolderNameIdentifierGroup.TextVisible = false;
            // 
            // emptySpaceItem36
            // 
            this.emptySpaceItem36.CustomizationFormText = "emptySpaceItem36";
            this.emptySpaceItem36.Location = new System.Drawing.Point(144, 0);
            this.emptySpaceItem36.Name = "emptySpaceItem36";
            this.emptySpaceItem36.Size = new System.Drawing.Size(345, 30);
            this.emptySpaceItem36.Text = "emptySpaceItem36";
            this.emptySpaceItem36.TextSize = new System.Drawing.Size(0, 0);
            // 
            // GroupIdentifierGroup
            // 
            this.GroupIdentifierGroup.CustomizationFormText = "GroupIdentifierGroup";
            this.GroupIdentifierGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForGroupBeforeMappingColumnText,
            this.emptySpaceItem33,
            this.ItemForGroupUseMapingColumn,
            this.emptySpaceItem30,
            this.ItemForGroupAfterMappingColumnText});
            this.GroupIdentifierGroup.Location = new System.Drawing.Point(89, 317);
            this.GroupIdentifierGroup.Name = "GroupIdentifierGroup";
            this.GroupIdentifierGroup.Size = new System.Drawing.Size(495, 37);
            this.GroupIdentifierGroup.Text = "GroupIdentifierGroup";
            this.GroupIdentifierGroup.TextVisible = false;
            // 
            // PublicationIdentifierGroup
            // 
            this.PublicationIdentifierGroup.CustomizationFormText = "PublicationIdentifierGroup";
            this.PublicationIdentifierGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForPublicationBeforeMappingColumnText,
            this.emptySpaceItem4,
            this.ItemForPublicationUseMapingColumn,
            this.emptySpaceItem29,
            this.ItemForPublicationAfterMappingColumnText});
            this.PublicationIdentifierGroup.Location = new System.Drawing.Point(89, 354);
            this.PublicationIdentifierGroup.Name = "PublicationIdentifierGroup";
            this.PublicationIdentifierGroup.Size = new System.Drawing.Size(495, 37);
            this.PublicationIdentifierGroup.Text = "PublicationIdentifierGroup";
            this.PublicationIdentifierGroup.TextVisible = false;
            // 
            // emptySpaceItem9
            // 
            this.emptySpaceItem9.CustomizationFormText = "emptySpaceItem9";
            this.emptySpaceItem9.Location = new System.Drawing.Point(144, 0);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(345, 30);
            this.emptySpaceItem9.Text = "emptySpaceItem9";
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // CreateGroupControlGroup
            // 
            this.CreateGroupControlGroup.CustomizationFormText = "CreateGroupControlGroup";
            this.CreateGroupControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForIsCreateGroup,
            this.emptySpaceItem9});
            this.CreateGroupControlGroup.Location = new System.Drawing.Point(89, 391);
            this.CreateGroupControlGroup.Name = "CreateGroupControlGroup";
            this.CreateGroupControlGroup.Size = new System.Drawing.Size(495, 36);
            this.CreateGroupControlGroup.Text = "CreateGroupControlGroup";
            this.CreateGroupControlGroup.TextVisible = false;
            // 
            // CreateFolderGroup
            // 
            this.CreateFolderGroup.CustomizationFormText = "CreateFolderGroup";
            this.CreateFolderGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForIsCreateFolder,
            this.emptySpaceItem36});
            this.CreateFolderGroup.Location = new System.Drawing.Point(89, 427);
            this.CreateFolderGroup.Name = "CreateFolderGroup";
            this.CreateFolderGroup.Size = new System.Drawing.Size(495, 36);
            this.CreateFolderGroup.Text = "CreateFolderGroup";
            this.CreateFolderGroup.TextVisible = false;
            // 
            // LocalSettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SettingsDataLayout);
            this.Name = "LocalSettingsView";
            this.Size = new System.Drawing.Size(622, 600);
            this.Load += new System.EventHandler(this.LocalSettingsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.SettingsDataLayout)).EndInit();
            this.SettingsDataLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SettingsCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderHelpPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NamingConventionsPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkspaceComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IdTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distributionSettingsUIObjectBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsDefaultCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsCreateGroupCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsCreateFolderCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendAlertOptionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreventSavingCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreventPrintingCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EffectiveDateDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EffectiveDateDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocalPathLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsSaveLocallyCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UploadCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileNameUseMapingColumnCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileNameBeforeMappingColumnTextTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileNameAfterMappingColumnTextTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderNameUseMapingColumnCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderNameBeforeMappingColumnTextTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderNameAfterMappingColumnTextTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupUseMapingColumnCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupBeforeMappingColumnTextTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupAfterMappingColumnTextTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PublicationUseMapingColumnCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PublicationBeforeMappingColumnTextTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PublicationAfterMappingColumnTextTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boIDTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderIDTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForboID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForboName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForIsDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderNameUseMapingColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupUseMapingColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFileNameUseMapingColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFileNameBeforeMappingColumnText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFileNameAfterMappingColumnText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderNameBeforeMappingColumnText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderNameAfterMappingColumnText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupBeforeMappingColumnText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupAfterMappingColumnText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPublicationBeforeMappingColumnText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPublicationAfterMappingColumnText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPublicationUseMapingColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWorkspaceComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForIsSaveLocally)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLocalPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSettingsHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForIsCreateGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForIsCreateFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEffectiveDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUpload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPreventSaving)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemNamingConventions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemAttributesHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProtection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemNamingConventionsHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFolderHelpPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBrowseButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDistributionSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGoButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSaveDistributionSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSendAlertOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPreventPrinting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IdentifierHeaderGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForUseUniqueIdentifier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTextBeforeUniqueIdentifier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTextAfterUniqueIdentifier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileNameIdentifierGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileNameIdentifierGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderNameIdentifierGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupIdentifierGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PublicationIdentifierGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateGroupControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateFolderGroup)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
