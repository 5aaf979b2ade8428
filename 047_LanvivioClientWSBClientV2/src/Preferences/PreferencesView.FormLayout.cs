/*
 * Builds the preferences window as one layout control with four tab pages. Each page has its own
 * option editors and OK, Cancel, Apply and Reset buttons, all wired to handlers.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.WSBClientV2.WorkspaceList;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Client.WSBClientV2.Preferences;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraBars.Ribbon;

namespace Lanvivio.Client.WSBClientV2.Preferences
{
    public partial class PreferencesView : XtraForm, IPreferencesView, IView
    {
        /// <summary>
        /// Every component is wrapped in BeginInit/SuspendLayout before its properties are set and
        /// EndInit/ResumeLayout afterwards, so the layout is computed only once.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesView));
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            this.preferencesLayout = new DevExpress.XtraLayout.LayoutControl();
            this.lookNfeelradioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.initialWorkspaceLookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.uIWorkspaceItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.saveLinkRemappingTempPathButton = new DevExpress.XtraEditors.ButtonEdit();
            this.FPAlerMoveContent = new DevExpress.XtraEditors.CheckEdit();
            this.FPAlertAddContent = new DevExpress.XtraEditors.CheckEdit();
            this.FPAlertPermissionMultiDocuments = new DevExpress.XtraEditors.CheckEdit();
            this.FPAlertPasteFolder = new DevExpress.XtraEditors.CheckEdit();
            this.FPAlertMoveDocuments = new DevExpress.XtraEditors.CheckEdit();
            this.FPAlertMoveFolder = new DevExpress.XtraEditors.CheckEdit();
            this.FPAlertNewFolder = new DevExpress.XtraEditors.CheckEdit();
            this.FPAlertCopyFolder = new DevExpress.XtraEditors.CheckEdit();
            this.FileSplitModeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.SharedModePathTextEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.initialWSImageCombo = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.workspaceTypeImageColl = new DevExpress.Utils.ImageCollection(this.components);
            this.workSpaceStartRadio = new DevExpress.XtraEditors.RadioGroup();
            this.stagedSavePathButton = new DevExpress.XtraEditors.ButtonEdit();
            this.generalResetToDefault = new DevExpress.XtraEditors.SimpleButton();
            this.generalApply = new DevExpress.XtraEditors.SimpleButton();
            this.generalCancel = new DevExpress.XtraEditors.SimpleButton();
            this.generalOK = new DevExpress.XtraEditors.SimpleButton();
            this.startWithWindowsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.syncReportPathButton = new DevExpress.XtraEditors.ButtonEdit();
            this.downloadPathButton = new DevExpress.XtraEditors.ButtonEdit();
            this.CustomFieldsEnterCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.ShowPermissionsWarningCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.ChkAutoSaveSyncJobs = new DevExpress.XtraEditors.CheckEdit();
            this.ChkAllowConcurrentDocumentUploads = new DevExpress.XtraEditors.CheckEdit();
            this.ChkAllowConcurrentDocumentDownloads = new DevExpress.XtraEditors.CheckEdit();
            this.ChkUseNWBandwidth = new DevExpress.XtraEditors.CheckEdit();
            this.LabelChooseSettings5X = new DevExpress.XtraEditors.LabelControl();
            this.remWorspaceSelCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.filesNfoldersRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.onlyFilesRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.workspaceLookupSettings = new DevExpress.XtraEditors.LookUpEdit();
            this.indexTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.workspaceResetToDefault = new DevExpress.XtraEditors.SimpleButton();
            this.workSpaceOptionsApply = new DevExpress.XtraEditors.SimpleButton();
            this.workspaceOptionCancel = new DevExpress.XtraEditors.SimpleButton();
            this.workSpaceOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.individualFilesRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.remIndexSelCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.arcWorkspaceOptionsApply = new DevExpress.XtraEditors.SimpleButton();
            this.arcWorkspaceOptionsOK = new DevExpress.XtraEditors.SimpleButton();
            this.arcWorkspaceOptionsCancel = new DevExpress.XtraEditors.SimpleButton();
            this.arcWorkspaceOptionsReset = new DevExpress.XtraEditors.SimpleButton();
            this.localFolderCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.replacementCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.arcWSLookupSettings = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.arcWorspaceListLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.preProcessingLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.replacementLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.visualOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.skinsRibbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.skinHeaderBarItem = new DevExpress.XtraBars.BarStaticItem();
            this.skinGalleryBar = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.skinGallaryPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.visualResetToDefault = new DevExpress.XtraEditors.SimpleButton();
            this.visualApplyButton = new DevExpress.XtraEditors.SimpleButton();
            this.visualCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.ChkEnableSendMeCopyOption = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.preferencesTab = new DevExpress.XtraLayout.TabbedControlGroup();
            this.generalLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.stagedSavePathLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.syncReportPathLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.downloadPathLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForFileSplitMode = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCustomFieldsEnterCheckEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAutoSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemConcurrentUploads = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemConcurrentDownloads = new DevExpress.XtraLayout.LayoutControlItem();
            this.FPAlertSettingsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem38 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem37 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem36 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem35 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem34 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem33 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
            this.LCILinkRemappingTempFolderPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.workspaceStartOptionsLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.initialWSImageComboLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSharedModePath = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemConcurrentDownloads1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEnableSendMeACopy = new DevExpress.XtraLayout.LayoutControlItem();
            this.workspaceLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.currentWorkSpaceLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.workspaceCancelLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.workspaceApplyLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.workspaceRestoreDefaultLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.wsContentOptionsLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.onlyFilesLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.filesNfoldersLayoutControls = new DevExpress.XtraLayout.LayoutControlItem();
            this.individualFilesLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.indexOptionsLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.defaultIndexOptionLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemFor5XChooseSettings = new DevExpress.XtraLayout.LayoutControlItem();
            this.visualSettingsTabGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.skinsLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.visualOptionsEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.visualOKLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.visualCancelLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.visualApplyLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.arcLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.arcWorkspaceLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.ribbonPageGroup10 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.workspaceListLookupLayout = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.preferencesLayout)).BeginInit();
            this.preferencesLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookNfeelradioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.initialWorkspaceLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIWorkspaceItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveLinkRemappingTempPathButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FPAlerMoveContent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FPAlertAddContent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FPAlertPermissionMultiDocuments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FPAlertPasteFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FPAlertMoveDocuments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FPAlertMoveFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FPAlertNewFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FPAlertCopyFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileSplitModeRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SharedModePathTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.initialWSImageCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceTypeImageColl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workSpaceStartRadio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stagedSavePathButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startWithWindowsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncReportPathButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.downloadPathButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldsEnterCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShowPermissionsWarningCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkAutoSaveSyncJobs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkAllowConcurrentDocumentUploads.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkAllowConcurrentDocumentDownloads.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkUseNWBandwidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.remWorspaceSelCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesNfoldersRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.onlyFilesRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceLookupSettings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexTypeRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.individualFilesRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.remIndexSelCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.localFolderCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.replacementCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcWSLookupSettings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcWorspaceListLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.preProcessingLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.replacementLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinsRibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkEnableSendMeCopyOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.preferencesTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.generalLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stagedSavePathLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncReportPathLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.downloadPathLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFileSplitMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCustomFieldsEnterCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAutoSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConcurrentUploads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConcurrentDownloads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FPAlertSettingsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LCILinkRemappingTempFolderPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceStartOptionsLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.initialWSImageComboLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSharedModePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConcurrentDownloads1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEnableSendMeACopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentWorkSpaceLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceCancelLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceApplyLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceRestoreDefaultLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wsContentOptionsLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.onlyFilesLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesNfoldersLayoutControls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.individualFilesLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexOptionsLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultIndexOptionLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemFor5XChooseSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualSettingsTabGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinsLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualOptionsEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualOKLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualCancelLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualApplyLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcWorkspaceLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceListLookupLayout)).BeginInit();
            this.SuspendLayout();
            // 
            // preferencesLayout
            // 
            this.preferencesLayout.Controls.Add(this.lookNfeelradioGroup);
            this.preferencesLayout.Controls.Add(this.initialWorkspaceLookUp);
            this.preferencesLayout.Controls.Add(this.saveLinkRemappingTempPathButton);
            this.preferencesLayout.Controls.Add(this.FPAlerMoveContent);
            this.preferencesLayout.Controls.Add(this.FPAlertAddContent);
            this.preferencesLayout.Controls.Add(this.FPAlertPermissionMultiDocuments);
            this.preferencesLayout.Controls.Add(this.FPAlertPasteFolder);
            this.preferencesLayout.Controls.Add(this.FPAlertMoveDocuments);
            this.preferencesLayout.Controls.Add(this.FPAlertMoveFolder);
            this.preferencesLayout.Controls.Add(this.FPAlertNewFolder);
            this.preferencesLayout.Controls.Add(this.FPAlertCopyFolder);
            this.preferencesLayout.Controls.Add(this.FileSplitModeRadioGroup);
            this.preferencesLayout.Controls.Add(this.SharedModePathTextEdit);
            this.preferencesLayout.Controls.Add(this.initialWSImageCombo);
            this.preferencesLayout.Controls.Add(this.workSpaceStartRadio);
            this.preferencesLayout.Controls.Add(this.stagedSavePathButton);
            this.preferencesLayout.Controls.Add(this.generalResetToDefault);
            this.preferencesLayout.Controls.Add(this.generalApply);
            this.preferencesLayout.Controls.Add(this.generalCancel);
            this.preferencesLayout.Controls.Add(this.generalOK);
            this.preferencesLayout.Controls.Add(this.startWithWindowsCheckEdit);
            this.preferencesLayout.Controls.Add(this.syncReportPathButton);
            this.preferencesLayout.Controls.Add(this.downloadPathButton);
            this.preferencesLayout.Controls.Add(this.CustomFieldsEnterCheckEdit);
            this.preferencesLayout.Controls.Add(this.ShowPermissionsWarningCheckEdit);
            this.preferencesLayout.Controls.Add(this.ChkAutoSaveSyncJobs);
            this.preferencesLayout.Controls.Add(this.ChkAllowConcurrentDocumentUploads);
            this.preferencesLayout.Controls.Add(this.ChkAllowConcurrentDocumentDownloads);
            this.preferencesLayout.Controls.Add(this.ChkUseNWBandwidth);
            this.preferencesLayout.Controls.Add(this.ChkEnableSendMeCopyOption);
            this.preferencesLayout.Controls.Add(this.LabelChooseSettings5X);
            this.preferencesLayout.Controls.Add(this.remWorspaceSelCheckEdit);
            this.preferencesLayout.Controls.Add(this.filesNfoldersRadioGroup);
            this.preferencesLayout.Controls.Add(this.onlyFilesRadioGroup);
            this.preferencesLayout.Controls.Add(this.workspaceLookupSettings);
            this.preferencesLayout.Controls.Add(this.indexTypeRadioGroup);
            this.preferencesLayout.Controls.Add(this.workspaceResetToDefault);
            this.preferencesLayout.Controls.Add(this.workSpaceOptionsApply);
            this.preferencesLayout.Controls.Add(this.workspaceOptionCancel);
            this.preferencesLayout.Controls.Add(this.workSpaceOKButton);
            this.preferencesLayout.Controls.Add(this.individualFilesRadioGroup);
            this.preferencesLayout.Controls.Add(this.remIndexSelCheckEdit);
            this.preferencesLayout.Controls.Add(this.layoutControl1);
            this.preferencesLayout.Controls.Add(this.visualOKButton);
            this.preferencesLayout.Controls.Add(this.skinsRibbonControl);
            this.preferencesLayout.Controls.Add(this.visualResetToDefault);
            this.preferencesLayout.Controls.Add(this.visualApplyButton);
            this.preferencesLayout.Controls.Add(this.visualCancelButton);
            this.preferencesLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preferencesLayout.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem15});
            this.preferencesLayout.Location = new System.Drawing.Point(0, 0);
            this.preferencesLayout.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.preferencesLayout.Name = "preferencesLayout";
            this.preferencesLayout.Root = this.layoutControlGroup1;
            this.preferencesLayout.Size = new System.Drawing.Size(933, 927);
            this.preferencesLayout.TabIndex = 0;
            this.preferencesLayout.Text = "layoutControl1";
            // 
            // lookNfeelradioGroup
            // 
            this.lookNfeelradioGroup.Location = new System.Drawing.Point(19, 47);
            this.lookNfeelradioGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookNfeelradioGroup.Name = "lookNfeelradioGroup";
            this.lookNfeelradioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lookNfeelradioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.lookNfeelradioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lookNfeelradioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_ClassicLookNFeel),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_ModernLookNFeel)});
            this.lookNfeelradioGroup.Size = new System.Drawing.Size(673, 54);
            this.lookNfeelradioGroup.StyleController = this.preferencesLayout;
            this.lookNfeelradioGroup.TabIndex = 13;
            this.lookNfeelradioGroup.SelectedIndexChanged += new System.EventHandler(this.lookNfeelradioGroup_SelectedIndexChanged);
            // 
            // initialWorkspaceLookUp
            // 
            this.initialWorkspaceLookUp.EditValue = "<Null>";
            this.initialWorkspaceLookUp.Location = new System.Drawing.Point(19, 367);
            this.initialWorkspaceLookUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.initialWorkspaceLookUp.Name = "initialWorkspaceLookUp";
            this.initialWorkspaceLookUp.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.initialWorkspaceLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            // 
            // initialWorkspaceLookUp.Properties
            // 
            this.initialWorkspaceLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_WorkspaceNameLookup, 38, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.initialWorkspaceLookUp.Properties.DataSource = this.uIWorkspaceItemBindingSource;
            this.initialWorkspaceLookUp.Properties.DisplayMember = "Name";
            this.initialWorkspaceLookUp.Properties.NullText = "";
            this.initialWorkspaceLookUp.Properties.ValueMember = "ID";
            this.initialWorkspaceLookUp.Size = new System.Drawing.Size(673, 20);
            this.initialWorkspaceLookUp.StyleController = this.preferencesLayout;
            this.initialWorkspaceLookUp.TabIndex = 34;
            this.initialWorkspaceLookUp.EditValueChanged += new System.EventHandler(this.initialWorkspaceLookUp_EditValueChanged_1);
            // 
            // uIWorkspaceItemBindingSource
            // 
            this.uIWorkspaceItemBindingSource.DataSource = typeof(Lanvivio.Client.WSBClientV2.WorkspaceList.UIWorkspaceItem);
            // 
            // saveLinkRemappingTempPathButton
            // 
            this.saveLinkRemappingTempPathButton.Location = new System.Drawing.Point(244, 244);
            this.saveLinkRemappingTempPathButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.saveLinkRemappingTempPathButton.Name = "saveLinkRemappingTempPathButton";
            this.saveLinkRemappingTempPathButton.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.saveLinkRemappingTempPathButton.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.saveLinkRemappingTempPathButton.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.saveLinkRemappingTempPathButton.Size = new System.Drawing.Size(665, 20);
            this.saveLinkRemappingTempPathButton.StyleController = this.preferencesLayout;
            this.saveLinkRemappingTempPathButton.TabIndex = 2;
            this.saveLinkRemappingTempPathButton.EditValueChanged += new System.EventHandler(this.saveLinkRemappingTempPathButton_EditValueChanged);
            this.saveLinkRemappingTempPathButton.Click += new System.EventHandler(this.saveLinkRemappingTempPathButton_Click);
            // 
            // FPAlerMoveContent
            // 
            this.FPAlerMoveContent.Location = new System.Drawing.Point(36, 678);
            this.FPAlerMoveContent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FPAlerMoveContent.Name = "FPAlerMoveContent";
            // 
            // FPAlerMoveContent.Properties
            // 
            this.FPAlerMoveContent.Properties.Caption = "checkEdit1";
            this.FPAlerMoveContent.Size = new System.Drawing.Size(861, 24);
            this.FPAlerMoveContent.StyleController = this.preferencesLayout;
            this.FPAlerMoveContent.TabIndex = 59;
            this.FPAlerMoveContent.CheckedChanged += new System.EventHandler(this.FPAlertOption_CheckedChanged);
            // 
            // FPAlertAddContent
            // 
            this.FPAlertAddContent.Location = new System.Drawing.Point(36, 790);
            this.FPAlertAddContent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FPAlertAddContent.Name = "FPAlertAddContent";
            // 
            // FPAlertAddContent.Properties
            // 
            this.FPAlertAddContent.Properties.Caption = "checkEdit8";
            this.FPAlertAddContent.Size = new System.Drawing.Size(861, 24);
            this.FPAlertAddContent.StyleController = this.preferencesLayout;
            this.FPAlertAddContent.TabIndex = 57;
            this.FPAlertAddContent.CheckedChanged += new System.EventHandler(this.FPAlertOption_CheckedChanged);
            // 
            // FPAlertPermissionMultiDocuments
            // 
            this.FPAlertPermissionMultiDocuments.Location = new System.Drawing.Point(36, 762);
            this.FPAlertPermissionMultiDocuments.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FPAlertPermissionMultiDocuments.Name = "FPAlertPermissionMultiDocuments";
            // 
            // FPAlertPermissionMultiDocuments.Properties
            // 
            this.FPAlertPermissionMultiDocuments.Properties.Caption = "checkEdit7";
            this.FPAlertPermissionMultiDocuments.Size = new System.Drawing.Size(861, 24);
            this.FPAlertPermissionMultiDocuments.StyleController = this.preferencesLayout;
            this.FPAlertPermissionMultiDocuments.TabIndex = 56;
            this.FPAlertPermissionMultiDocuments.CheckedChanged += new System.EventHandler(this.FPAlertOption_CheckedChanged);
            // 
            // FPAlertPasteFolder
            // 
            this.FPAlertPasteFolder.Location = new System.Drawing.Point(36, 734);
            this.FPAlertPasteFolder.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FPAlertPasteFolder.Name = "FPAlertPasteFolder";
            // 
            // FPAlertPasteFolder.Properties
            // 
            this.FPAlertPasteFolder.Properties.Caption = "checkEdit6";
            this.FPAlertPasteFolder.Size = new System.Drawing.Size(861, 24);
            this.FPAlertPasteFolder.StyleController = this.preferencesLayout;
            this.FPAlertPasteFolder.TabIndex = 55;
            this.FPAlertPasteFolder.CheckedChanged += new System.EventHandler(this.FPAlertOption_CheckedChanged);
            // 
            // FPAlertMoveDocuments
            // 
            this.FPAlertMoveDocuments.Location = new System.Drawing.Point(36, 706);
            this.FPAlertMoveDocuments.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FPAlertMoveDocuments.Name = "FPAlertMoveDocuments";
            // 
            // FPAlertMoveDocuments.Properties
            // 
            this.FPAlertMoveDocuments.Properties.Caption = "checkEdit5";
            this.FPAlertMoveDocuments.Size = new System.Drawing.Size(861, 24);
            this.FPAlertMoveDocuments.StyleController = this.preferencesLayout;
            this.FPAlertMoveDocuments.TabIndex = 54;
            this.FPAlertMoveDocuments.CheckedChanged += new System.EventHandler(this.FPAlertOption_CheckedChanged);
            // 
            // FPAlertMoveFolder
            // 
            this.FPAlertMoveFolder.Location = new System.Drawing.Point(36, 650);
            this.FPAlertMoveFolder.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FPAlertMoveFolder.Name = "FPAlertMoveFolder";
            // 
            // FPAlertMoveFolder.Properties
            // 
            this.FPAlertMoveFolder.Properties.Caption = "checkEdit4";
            this.FPAlertMoveFolder.Size = new System.Drawing.Size(861, 24);
            this.FPAlertMoveFolder.StyleController = this.preferencesLayout;
            this.FPAlertMoveFolder.TabIndex = 53;
            this.FPAlertMoveFolder.CheckedChanged += new System.EventHandler(this.FPAlertOption_CheckedChanged);
            // 
            // FPAlertNewFolder
            // 
            this.FPAlertNewFolder.Location = new System.Drawing.Point(36, 622);
            this.FPAlertNewFolder.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FPAlertNewFolder.Name = "FPAlertNewFolder";
            // 
            // FPAlertNewFolder.Properties
            // 
            this.FPAlertNewFolder.Properties.Caption = "checkEdit3";
            this.FPAlertNewFolder.Size = new System.Drawing.Size(861, 24);
            this.FPAlertNewFolder.StyleController = this.preferencesLayout;
            this.FPAlertNewFolder.TabIndex = 52;
            this.FPAlertNewFolder.CheckedChanged += new System.EventHandler(this.FPAlertOption_CheckedChanged);
            // 
            // FPAlertCopyFolder
            // 
            this.FPAlertCopyFolder.Location = new System.Drawing.Point(36, 594);
            this.FPAlertCopyFolder.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FPAlertCopyFolder.Name = "FPAlertCopyFolder";
            // 
            // FPAlertCopyFolder.Properties
            // 
            this.FPAlertCopyFolder.Properties.Caption = "checkEdit1";
            this.FPAlertCopyFolder.Size = new System.Drawing.Size(861, 24);
            this.FPAlertCopyFolder.StyleController = this.preferencesLayout;
            this.FPAlertCopyFolder.TabIndex = 50;
            this.FPAlertCopyFolder.CheckedChanged += new System.EventHandler(this.FPAlertOption_CheckedChanged);
            // 
            // FileSplitModeRadioGroup
            // 
            this.FileSplitModeRadioGroup.Location = new System.Drawing.Point(24, 287);
            this.FileSplitModeRadioGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.FileSplitModeRadioGroup.Name = "FileSplitModeRadioGroup";
            this.FileSplitModeRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.FileSplitModeRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.FileSplitModeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.FileSplitModeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_FileSplitSharedMode),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_IndividualMode)});
            this.FileSplitModeRadioGroup.Size = new System.Drawing.Size(885, 45);
            this.FileSplitModeRadioGroup.StyleController = this.preferencesLayout;
            this.FileSplitModeRadioGroup.TabIndex = 42;
            this.FileSplitModeRadioGroup.SelectedIndexChanged += new System.EventHandler(this.FileSplitModeRadioGroup_SelectedIndexChanged);
            // 
            // SharedModePathTextEdit
            // 
            this.SharedModePathTextEdit.Location = new System.Drawing.Point(134, 336);
            this.SharedModePathTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SharedModePathTextEdit.Name = "SharedModePathTextEdit";
            this.SharedModePathTextEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SharedModePathTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.SharedModePathTextEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.SharedModePathTextEdit.Size = new System.Drawing.Size(775, 20);
            this.SharedModePathTextEdit.StyleController = this.preferencesLayout;
            this.SharedModePathTextEdit.TabIndex = 40;
            this.SharedModePathTextEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.SharedModePathTextEdit_ButtonClick);
            // 
            // initialWSImageCombo
            // 
            this.initialWSImageCombo.Location = new System.Drawing.Point(24, 133);
            this.initialWSImageCombo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.initialWSImageCombo.Name = "initialWSImageCombo";
            this.initialWSImageCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.initialWSImageCombo.Properties.LargeImages = this.workspaceTypeImageColl;
            this.initialWSImageCombo.Properties.SmallImages = this.workspaceTypeImageColl;
            this.initialWSImageCombo.Size = new System.Drawing.Size(885, 22);
            this.initialWSImageCombo.StyleController = this.preferencesLayout;
            this.initialWSImageCombo.TabIndex = 3;
            this.initialWSImageCombo.SelectedIndexChanged += new System.EventHandler(this.initialWSImageCombo_SelectedIndexChanged);
            // 
            // workspaceTypeImageColl
            // 
            this.workspaceTypeImageColl.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("workspaceTypeImageColl.ImageStream")));
            // 
            // workSpaceStartRadio
            // 
            this.workSpaceStartRadio.Location = new System.Drawing.Point(24, 90);
            this.workSpaceStartRadio.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.workSpaceStartRadio.Name = "workSpaceStartRadio";
            this.workSpaceStartRadio.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.workSpaceStartRadio.Properties.Appearance.Options.UseBackColor = true;
            this.workSpaceStartRadio.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.workSpaceStartRadio.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_WorkspaceListOnStart),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_SpecificWorkspace)});
            this.workSpaceStartRadio.Size = new System.Drawing.Size(885, 39);
            this.workSpaceStartRadio.StyleController = this.preferencesLayout;
            this.workSpaceStartRadio.TabIndex = 2;
            this.workSpaceStartRadio.SelectedIndexChanged += new System.EventHandler(this.workSpaceStartRadio_SelectedIndexChanged);
            this.workSpaceStartRadio.EditValueChanged += new System.EventHandler(this.workSpaceStartRadio_EditValueChanged);
            // 
            // stagedSavePathButton
            // 
            this.stagedSavePathButton.Location = new System.Drawing.Point(184, 220);
            this.stagedSavePathButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.stagedSavePathButton.Name = "stagedSavePathButton";
            this.stagedSavePathButton.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.stagedSavePathButton.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.stagedSavePathButton.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.stagedSavePathButton.Size = new System.Drawing.Size(725, 20);
            this.stagedSavePathButton.StyleController = this.preferencesLayout;
            this.stagedSavePathButton.TabIndex = 1;
            this.stagedSavePathButton.EditValueChanged += new System.EventHandler(this.stagedSavePathButton_EditValueChanged);
            this.stagedSavePathButton.Click += new System.EventHandler(this.stagedSavePathButton_Click);
            // 
            // generalResetToDefault
            // 
            this.generalResetToDefault.Location = new System.Drawing.Point(24, 866);
            this.generalResetToDefault.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.generalResetToDefault.Name = "generalResetToDefault";
            this.generalResetToDefault.Size = new System.Drawing.Size(156, 27);
            this.generalResetToDefault.StyleController = this.preferencesLayout;
            this.generalResetToDefault.TabIndex = 4;
            this.generalResetToDefault.Text = "Reset Defaults";
            this.generalResetToDefault.Click += new System.EventHandler(this.generalResetToDefault_Click);
            // 
            // generalApply
            // 
            this.generalApply.Enabled = false;
            this.generalApply.Location = new System.Drawing.Point(796, 866);
            this.generalApply.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.generalApply.Name = "generalApply";
            this.generalApply.Size = new System.Drawing.Size(113, 37);
            this.generalApply.StyleController = this.preferencesLayout;
            this.generalApply.TabIndex = 7;
            this.generalApply.Text = "Apply";
            this.generalApply.Click += new System.EventHandler(this.generalApply_Click);
            // 
            // generalCancel
            // 
            this.generalCancel.Location = new System.Drawing.Point(679, 866);
            this.generalCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.generalCancel.Name = "generalCancel";
            this.generalCancel.Size = new System.Drawing.Size(113, 37);
            this.generalCancel.StyleController = this.preferencesLayout;
            this.generalCancel.TabIndex = 6;
            this.generalCancel.Text = "Cancel";
            this.generalCancel.Click += new System.EventHandler(this.generalCancel_Click);
            // 
            // generalOK
            // 
            this.generalOK.Location = new System.Drawing.Point(562, 866);
            this.generalOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.generalOK.Name = "generalOK";
            this.generalOK.Size = new System.Drawing.Size(113, 37);
            this.generalOK.StyleController = this.preferencesLayout;
            this.generalOK.TabIndex = 5;
            this.generalOK.Text = "OK";
            this.generalOK.Click += new System.EventHandler(this.generalOK_Click);
            // 
            // startWithWindowsCheckEdit
            // 
            this.startWithWindowsCheckEdit.Location = new System.Drawing.Point(24, 52);
            this.startWithWindowsCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.startWithWindowsCheckEdit.Name = "startWithWindowsCheckEdit";
            this.startWithWindowsCheckEdit.Properties.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_StartWithWindows;
            this.startWithWindowsCheckEdit.Size = new System.Drawing.Size(885, 24);
            this.startWithWindowsCheckEdit.StyleController = this.preferencesLayout;
            this.startWithWindowsCheckEdit.TabIndex = 8;
            this.startWithWindowsCheckEdit.CheckedChanged += new System.EventHandler(this.startWithWindowsCheckEdit_CheckedChanged);
            // 
            // syncReportPathButton
            // 
            this.syncReportPathButton.Location = new System.Drawing.Point(218, 172);
            this.syncReportPathButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.syncReportPathButton.Name = "syncReportPathButton";
            this.syncReportPathButton.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.syncReportPathButton.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.syncReportPathButton.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.syncReportPathButton.Size = new System.Drawing.Size(691, 20);
            this.syncReportPathButton.StyleController = this.preferencesLayout;
            this.syncReportPathButton.TabIndex = 0;
            this.syncReportPathButton.EditValueChanged += new System.EventHandler(this.syncReportPathButton_EditValueChanged);
            this.syncReportPathButton.Click += new System.EventHandler(this.syncReportPathButton_Click);
            // 
            // downloadPathButton
            // 
            this.downloadPathButton.Location = new System.Drawing.Point(119, 196);
            this.downloadPathButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.downloadPathButton.Name = "downloadPathButton";
            this.downloadPathButton.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.downloadPathButton.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.downloadPathButton.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.downloadPathButton.Size = new System.Drawing.Size(790, 20);
            this.downloadPathButton.StyleController = this.preferencesLayout;
            this.downloadPathButton.TabIndex = 0;
            this.downloadPathButton.EditValueChanged += new System.EventHandler(this.downloadPathButton_EditValueChanged);
            this.downloadPathButton.Click += new System.EventHandler(this.downloadPathButton_Click);
            // 
            // CustomFieldsEnterCheckEdit
            // 
            this.CustomFieldsEnterCheckEdit.Location = new System.Drawing.Point(24, 388);
            this.CustomFieldsEnterCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CustomFieldsEnterCheckEdit.Name = "CustomFieldsEnterCheckEdit";
            this.CustomFieldsEnterCheckEdit.Properties.Caption = "do not prompt for customfields when creating new content";
            this.CustomFieldsEnterCheckEdit.Size = new System.Drawing.Size(885, 24);
            this.CustomFieldsEnterCheckEdit.StyleController = this.preferencesLayout;
            this.CustomFieldsEnterCheckEdit.TabIndex = 8;
            this.CustomFieldsEnterCheckEdit.CheckedChanged += new System.EventHandler(this.startWithWindowsCheckEdit_CheckedChanged);
            // 
            // ShowPermissionsWarningCheckEdit
            // 
            this.ShowPermissionsWarningCheckEdit.Location = new System.Drawing.Point(24, 416);
            this.ShowPermissionsWarningCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ShowPermissionsWarningCheckEdit.Name = "ShowPermissionsWarningCheckEdit";
            this.ShowPermissionsWarningCheckEdit.Properties.Caption = "show warning when over writing existing permissions";
            this.ShowPermissionsWarningCheckEdit.Size = new System.Drawing.Size(885, 24);
            this.ShowPermissionsWarningCheckEdit.StyleController = this.preferencesLayout;
            this.ShowPermissionsWarningCheckEdit.TabIndex = 8;
            this.ShowPermissionsWarningCheckEdit.CheckedChanged += new System.EventHandler(this.startWithWindowsCheckEdit_CheckedChanged);
            // 
            // ChkAutoSaveSyncJobs
            // 
            this.ChkAutoSaveSyncJobs.Location = new System.Drawing.Point(24, 444);
            this.ChkAutoSaveSyncJobs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ChkAutoSaveSyncJobs.Name = "ChkAutoSaveSyncJobs";
            this.ChkAutoSaveSyncJobs.Properties.Caption = "Allow sync jobs to resume automatically";
            this.ChkAutoSaveSyncJobs.Size = new System.Drawing.Size(885, 24);
            this.ChkAutoSaveSyncJobs.StyleController = this.preferencesLayout;
            this.ChkAutoSaveSyncJobs.TabIndex = 9;
            this.ChkAutoSaveSyncJobs.CheckedChanged += new System.EventHandler(this.chkSyncJobsAutoResume_CheckedChanged);
            // 
            // ChkAllowConcurrentDocumentUploads
            // 
            this.ChkAllowConcurrentDocumentUploads.Location = new System.Drawing.Point(24, 500);
            this.ChkAllowConcurrentDocumentUploads.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ChkAllowConcurrentDocumentUploads.Name = "ChkAllowConcurrentDocumentUploads";
            this.ChkAllowConcurrentDocumentUploads.Properties.Caption = "Allow concurrent upload of documents";
            this.ChkAllowConcurrentDocumentUploads.Size = new System.Drawing.Size(885, 24);
            this.ChkAllowConcurrentDocumentUploads.StyleController = this.preferencesLayout;
            this.ChkAllowConcurrentDocumentUploads.TabIndex = 15;
            this.ChkAllowConcurrentDocumentUploads.CheckedChanged += new System.EventHandler(this.ChkAllowConcurrentDocumentUploads_CheckedChanged);
            // 
            // ChkAllowConcurrentDocumentDownloads
            // 
            this.ChkAllowConcurrentDocumentDownloads.Location = new System.Drawing.Point(24, 528);
            this.ChkAllowConcurrentDocumentDownloads.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ChkAllowConcurrentDocumentDownloads.Name = "ChkAllowConcurrentDocumentDownloads";
            this.ChkAllowConcurrentDocumentDownloads.Properties.Caption = "Allow concurrent download of documents";
            this.ChkAllowConcurrentDocumentDownloads.Size = new System.Drawing.Size(885, 24);
            this.ChkAllowConcurrentDocumentDownloads.StyleController = this.preferencesLayout;
            this.ChkAllowConcurrentDocumentDownloads.TabIndex = 16;
            this.ChkAllowConcurrentDocumentDownloads.CheckedChanged += new System.EventHandler(this.ChkAllowConcurrentDocumentDownloads_CheckedChanged);
            // 
            // ChkUseNWBandwidth
            // 
            this.ChkUseNWBandwidth.Location = new System.Drawing.Point(24, 472);
            this.ChkUseNWBandwidth.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ChkUseNWBandwidth.Name = "ChkUseNWBandwidth";
            this.ChkUseNWBandwidth.Properties.Caption = "Utilitze network bandwidth to optimize document upload and download";
            this.ChkUseNWBandwidth.Size = new System.Drawing.Size(885, 24);
            this.ChkUseNWBandwidth.StyleController = this.preferencesLayout;
            this.ChkUseNWBandwidth.TabIndex = 16;
            this.ChkUseNWBandwidth.CheckedChanged += new System.EventHandler(this.ChkUseNWBandwidth_CheckedChanged);
            // 
            // LabelChooseSettings5X
            // 
            this.LabelChooseSettings5X.Location = new System.Drawing.Point(24, 52);
            this.LabelChooseSettings5X.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.LabelChooseSettings5X.Name = "LabelChooseSettings5X";
            this.LabelChooseSettings5X.Size = new System.Drawing.Size(885, 16);
            this.LabelChooseSettings5X.StyleController = this.preferencesLayout;
            this.LabelChooseSettings5X.TabIndex = 48;
            this.LabelChooseSettings5X.Text = "choose exchange settings for:";
            // 
            // remWorspaceSelCheckEdit
            // 
            this.remWorspaceSelCheckEdit.Location = new System.Drawing.Point(36, 516);
            this.remWorspaceSelCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.remWorspaceSelCheckEdit.Name = "remWorspaceSelCheckEdit";
            this.remWorspaceSelCheckEdit.Properties.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_RememberSelection;
            this.remWorspaceSelCheckEdit.Size = new System.Drawing.Size(861, 24);
            this.remWorspaceSelCheckEdit.StyleController = this.preferencesLayout;
            this.remWorspaceSelCheckEdit.TabIndex = 4;
            this.remWorspaceSelCheckEdit.CheckedChanged += new System.EventHandler(this.remWorspaceSelCheckEdit_CheckedChanged);
            // 
            // filesNfoldersRadioGroup
            // 
            this.filesNfoldersRadioGroup.Location = new System.Drawing.Point(36, 254);
            this.filesNfoldersRadioGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.filesNfoldersRadioGroup.Name = "filesNfoldersRadioGroup";
            this.filesNfoldersRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.filesNfoldersRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.filesNfoldersRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.filesNfoldersRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_PubwithParentFolderName),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_SeparatePublication)});
            this.filesNfoldersRadioGroup.Size = new System.Drawing.Size(861, 101);
            this.filesNfoldersRadioGroup.StyleController = this.preferencesLayout;
            this.filesNfoldersRadioGroup.TabIndex = 2;
            this.filesNfoldersRadioGroup.EditValueChanged += new System.EventHandler(this.filesNfoldersRadioGroup_EditValueChanged);
            // 
            // onlyFilesRadioGroup
            // 
            this.onlyFilesRadioGroup.Location = new System.Drawing.Point(36, 127);
            this.onlyFilesRadioGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.onlyFilesRadioGroup.Name = "onlyFilesRadioGroup";
            this.onlyFilesRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.onlyFilesRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.onlyFilesRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.onlyFilesRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_MakeFolderPublication),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_MaintainAsILfolder)});
            this.onlyFilesRadioGroup.Size = new System.Drawing.Size(861, 104);
            this.onlyFilesRadioGroup.StyleController = this.preferencesLayout;
            this.onlyFilesRadioGroup.TabIndex = 1;
            this.onlyFilesRadioGroup.EditValueChanged += new System.EventHandler(this.onlyFilesRadioGroup_EditValueChanged);
            // 
            // workspaceLookupSettings
            // 
            this.workspaceLookupSettings.Location = new System.Drawing.Point(24, 72);
            this.workspaceLookupSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.workspaceLookupSettings.Name = "workspaceLookupSettings";
            this.workspaceLookupSettings.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.workspaceLookupSettings.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            // 
            // workspaceLookupSettings.Properties
            // 
            this.workspaceLookupSettings.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_WorkspaceNameLookup, 38, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.workspaceLookupSettings.Properties.DataSource = this.uIWorkspaceItemBindingSource;
            this.workspaceLookupSettings.Properties.DisplayMember = "Name";
            this.workspaceLookupSettings.Properties.ValueMember = "ID";
            this.workspaceLookupSettings.Size = new System.Drawing.Size(885, 20);
            this.workspaceLookupSettings.StyleController = this.preferencesLayout;
            this.workspaceLookupSettings.TabIndex = 0;
            this.workspaceLookupSettings.EditValueChanged += new System.EventHandler(this.workspaceLookupSettings_EditValueChanged);
            // 
            // indexTypeRadioGroup
            // 
            this.indexTypeRadioGroup.Location = new System.Drawing.Point(36, 587);
            this.indexTypeRadioGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.indexTypeRadioGroup.Name = "indexTypeRadioGroup";
            this.indexTypeRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.indexTypeRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.indexTypeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.indexTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(0)), global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_Indexed),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(1)), global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_UnIndexed)});
            this.indexTypeRadioGroup.Size = new System.Drawing.Size(861, 83);
            this.indexTypeRadioGroup.StyleController = this.preferencesLayout;
            this.indexTypeRadioGroup.TabIndex = 5;
            this.indexTypeRadioGroup.EditValueChanged += new System.EventHandler(this.indexTypeRadioGroup_EditValueChanged);
            // 
            // workspaceResetToDefault
            // 
            this.workspaceResetToDefault.Location = new System.Drawing.Point(24, 866);
            this.workspaceResetToDefault.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.workspaceResetToDefault.Name = "workspaceResetToDefault";
            this.workspaceResetToDefault.Size = new System.Drawing.Size(176, 27);
            this.workspaceResetToDefault.StyleController = this.preferencesLayout;
            this.workspaceResetToDefault.TabIndex = 7;
            this.workspaceResetToDefault.Text = "Reset Defaults";
            this.workspaceResetToDefault.Click += new System.EventHandler(this.workspaceResetToDefault_Click);
            // 
            // workSpaceOptionsApply
            // 
            this.workSpaceOptionsApply.Enabled = false;
            this.workSpaceOptionsApply.Location = new System.Drawing.Point(796, 866);
            this.workSpaceOptionsApply.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.workSpaceOptionsApply.Name = "workSpaceOptionsApply";
            this.workSpaceOptionsApply.Size = new System.Drawing.Size(113, 37);
            this.workSpaceOptionsApply.StyleController = this.preferencesLayout;
            this.workSpaceOptionsApply.TabIndex = 10;
            this.workSpaceOptionsApply.Text = "Apply";
            this.workSpaceOptionsApply.Click += new System.EventHandler(this.workSpaceOptionsApply_Click);
            // 
            // workspaceOptionCancel
            // 
            this.workspaceOptionCancel.Location = new System.Drawing.Point(679, 866);
            this.workspaceOptionCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.workspaceOptionCancel.Name = "workspaceOptionCancel";
            this.workspaceOptionCancel.Size = new System.Drawing.Size(113, 37);
            this.workspaceOptionCancel.StyleController = this.preferencesLayout;
            this.workspaceOptionCancel.TabIndex = 9;
            this.workspaceOptionCancel.Text = "Cancel";
            this.workspaceOptionCancel.Click += new System.EventHandler(this.workspaceOptionCancel_Click);
            // 
            // workSpaceOKButton
            // 
            this.workSpaceOKButton.Location = new System.Drawing.Point(562, 866);
            this.workSpaceOKButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.workSpaceOKButton.Name = "workSpaceOKButton";
            this.workSpaceOKButton.Size = new System.Drawing.Size(113, 37);
            this.workSpaceOKButton.StyleController = this.preferencesLayout;
            this.workSpaceOKButton.TabIndex = 8;
            this.workSpaceOKButton.Text = "OK";
            this.workSpaceOKButton.Click += new System.EventHandler(this.workSpaceOKButton_Click);
            // 
            // individualFilesRadioGroup
            // 
            this.individualFilesRadioGroup.Location = new System.Drawing.Point(36, 378);
            this.individualFilesRadioGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.individualFilesRadioGroup.Name = "individualFilesRadioGroup";
            this.individualFilesRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.individualFilesRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.individualFilesRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.individualFilesRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_GroupIntoSinglePub),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_SeparatePublication)});
            this.individualFilesRadioGroup.Size = new System.Drawing.Size(861, 134);
            this.individualFilesRadioGroup.StyleController = this.preferencesLayout;
            this.individualFilesRadioGroup.TabIndex = 3;
            this.individualFilesRadioGroup.EditValueChanged += new System.EventHandler(this.individualFilesRadioGroup_EditValueChanged);
            // 
            // remIndexSelCheckEdit
            // 
            this.remIndexSelCheckEdit.Location = new System.Drawing.Point(36, 674);
            this.remIndexSelCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.remIndexSelCheckEdit.Name = "remIndexSelCheckEdit";
            this.remIndexSelCheckEdit.Properties.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_RememberSelection;
            this.remIndexSelCheckEdit.Size = new System.Drawing.Size(861, 24);
            this.remIndexSelCheckEdit.StyleController = this.preferencesLayout;
            this.remIndexSelCheckEdit.TabIndex = 6;
            this.remIndexSelCheckEdit.CheckedChanged += new System.EventHandler(this.remIndexSelCheckEdit_CheckedChanged);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.arcWorkspaceOptionsApply);
            this.layoutControl1.Controls.Add(this.arcWorkspaceOptionsOK);
            this.layoutControl1.Controls.Add(this.arcWorkspaceOptionsCancel);
            this.layoutControl1.Controls.Add(this.arcWorkspaceOptionsReset);
            this.layoutControl1.Controls.Add(this.localFolderCheckEdit);
            this.layoutControl1.Controls.Add(this.replacementCheckEdit);
            this.layoutControl1.Controls.Add(this.arcWSLookupSettings);
            this.layoutControl1.Location = new System.Drawing.Point(24, 52);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup3;
            this.layoutControl1.Size = new System.Drawing.Size(885, 851);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // arcWorkspaceOptionsApply
            // 
            this.arcWorkspaceOptionsApply.Location = new System.Drawing.Point(760, 787);
            this.arcWorkspaceOptionsApply.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.arcWorkspaceOptionsApply.Name = "arcWorkspaceOptionsApply";
            this.arcWorkspaceOptionsApply.Size = new System.Drawing.Size(113, 52);
            this.arcWorkspaceOptionsApply.StyleController = this.layoutControl1;
            this.arcWorkspaceOptionsApply.TabIndex = 6;
            this.arcWorkspaceOptionsApply.Text = "Apply";
            this.arcWorkspaceOptionsApply.Click += new System.EventHandler(this.arcWorkspaceOptionsApply_Click);
            // 
            // arcWorkspaceOptionsOK
            // 
            this.arcWorkspaceOptionsOK.Location = new System.Drawing.Point(526, 787);
            this.arcWorkspaceOptionsOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.arcWorkspaceOptionsOK.Name = "arcWorkspaceOptionsOK";
            this.arcWorkspaceOptionsOK.Size = new System.Drawing.Size(113, 52);
            this.arcWorkspaceOptionsOK.StyleController = this.layoutControl1;
            this.arcWorkspaceOptionsOK.TabIndex = 4;
            this.arcWorkspaceOptionsOK.Text = "OK";
            this.arcWorkspaceOptionsOK.Click += new System.EventHandler(this.arcWorkspaceOptionsOK_Click);
            // 
            // arcWorkspaceOptionsCancel
            // 
            this.arcWorkspaceOptionsCancel.Location = new System.Drawing.Point(643, 787);
            this.arcWorkspaceOptionsCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.arcWorkspaceOptionsCancel.Name = "arcWorkspaceOptionsCancel";
            this.arcWorkspaceOptionsCancel.Size = new System.Drawing.Size(113, 52);
            this.arcWorkspaceOptionsCancel.StyleController = this.layoutControl1;
            this.arcWorkspaceOptionsCancel.TabIndex = 5;
            this.arcWorkspaceOptionsCancel.Text = "Cancel";
            this.arcWorkspaceOptionsCancel.Click += new System.EventHandler(this.arcWorkspaceOptionsCancel_Click);
            // 
            // arcWorkspaceOptionsReset
            // 
            this.arcWorkspaceOptionsReset.Location = new System.Drawing.Point(12, 787);
            this.arcWorkspaceOptionsReset.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.arcWorkspaceOptionsReset.Name = "arcWorkspaceOptionsReset";
            this.arcWorkspaceOptionsReset.Size = new System.Drawing.Size(162, 52);
            this.arcWorkspaceOptionsReset.StyleController = this.layoutControl1;
            this.arcWorkspaceOptionsReset.TabIndex = 3;
            this.arcWorkspaceOptionsReset.Text = "Reset Defaults";
            this.arcWorkspaceOptionsReset.Click += new System.EventHandler(this.arcWorkspaceOptionsReset_Click);
            // 
            // localFolderCheckEdit
            // 
            this.localFolderCheckEdit.Location = new System.Drawing.Point(24, 121);
            this.localFolderCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.localFolderCheckEdit.Name = "localFolderCheckEdit";
            this.localFolderCheckEdit.Properties.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_Pre_UseLocalFolderName;
            this.localFolderCheckEdit.Size = new System.Drawing.Size(837, 24);
            this.localFolderCheckEdit.StyleController = this.layoutControl1;
            this.localFolderCheckEdit.TabIndex = 2;
            this.localFolderCheckEdit.CheckedChanged += new System.EventHandler(this.localFolderCheckEdit_CheckedChanged);
            // 
            // replacementCheckEdit
            // 
            this.replacementCheckEdit.Location = new System.Drawing.Point(24, 93);
            this.replacementCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.replacementCheckEdit.Name = "replacementCheckEdit";
            this.replacementCheckEdit.Properties.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_Pre_Replacement;
            this.replacementCheckEdit.Size = new System.Drawing.Size(837, 24);
            this.replacementCheckEdit.StyleController = this.layoutControl1;
            this.replacementCheckEdit.TabIndex = 1;
            this.replacementCheckEdit.CheckedChanged += new System.EventHandler(this.replacementCheckEdit_CheckedChanged);
            // 
            // arcWSLookupSettings
            // 
            this.arcWSLookupSettings.EditValue = "";
            this.arcWSLookupSettings.Location = new System.Drawing.Point(12, 31);
            this.arcWSLookupSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.arcWSLookupSettings.Name = "arcWSLookupSettings";
            this.arcWSLookupSettings.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.arcWSLookupSettings.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.arcWSLookupSettings.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_WorkspaceNameLookup, 38, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.arcWSLookupSettings.Properties.DataSource = this.uIWorkspaceItemBindingSource;
            this.arcWSLookupSettings.Properties.DisplayMember = "Name";
            this.arcWSLookupSettings.Properties.NullText = "";
            this.arcWSLookupSettings.Properties.ValueMember = "ID";
            this.arcWSLookupSettings.Size = new System.Drawing.Size(861, 20);
            this.arcWSLookupSettings.StyleController = this.layoutControl1;
            this.arcWSLookupSettings.TabIndex = 0;
            this.arcWSLookupSettings.EditValueChanged += new System.EventHandler(this.arcWSLookupSettings_EditValueChanged);
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup3";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.arcWorspaceListLayout,
            this.emptySpaceItem1,
            this.layoutControlItem9,
            this.layoutControlItem14,
            this.emptySpaceItem2,
            this.layoutControlItem16,
            this.preProcessingLayoutGroup,
            this.layoutControlItem13});
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(885, 851);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // arcWorspaceListLayout
            // 
            this.arcWorspaceListLayout.Control = this.arcWSLookupSettings;
            this.arcWorspaceListLayout.CustomizationFormText = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_WorkspaceSettingsFor;
            this.arcWorspaceListLayout.Location = new System.Drawing.Point(0, 0);
            this.arcWorspaceListLayout.Name = "arcWorspaceListLayout";
            this.arcWorspaceListLayout.Size = new System.Drawing.Size(865, 43);
            this.arcWorspaceListLayout.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_WorkspaceSettingsFor;
            this.arcWorspaceListLayout.TextLocation = DevExpress.Utils.Locations.Top;
            this.arcWorspaceListLayout.TextSize = new System.Drawing.Size(173, 16);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 149);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(865, 626);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.arcWorkspaceOptionsReset;
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 775);
            this.layoutControlItem9.MinSize = new System.Drawing.Size(106, 41);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(166, 56);
            this.layoutControlItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem9.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.arcWorkspaceOptionsOK;
            this.layoutControlItem14.CustomizationFormText = "layoutControlItem14";
            this.layoutControlItem14.Location = new System.Drawing.Point(514, 775);
            this.layoutControlItem14.MaxSize = new System.Drawing.Size(117, 0);
            this.layoutControlItem14.MinSize = new System.Drawing.Size(117, 41);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(117, 56);
            this.layoutControlItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem14.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(166, 775);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(128, 37);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(348, 56);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.arcWorkspaceOptionsApply;
            this.layoutControlItem16.CustomizationFormText = "layoutControlItem16";
            this.layoutControlItem16.Location = new System.Drawing.Point(748, 775);
            this.layoutControlItem16.MaxSize = new System.Drawing.Size(117, 0);
            this.layoutControlItem16.MinSize = new System.Drawing.Size(117, 41);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(117, 56);
            this.layoutControlItem16.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem16.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextVisible = false;
            // 
            // preProcessingLayoutGroup
            // 
            this.preProcessingLayoutGroup.CustomizationFormText = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_Preprocessing;
            this.preProcessingLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem12,
            this.replacementLayout});
            this.preProcessingLayoutGroup.Location = new System.Drawing.Point(0, 43);
            this.preProcessingLayoutGroup.Name = "preProcessingLayoutGroup";
            this.preProcessingLayoutGroup.Size = new System.Drawing.Size(865, 106);
            this.preProcessingLayoutGroup.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_Preprocessing;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.localFolderCheckEdit;
            this.layoutControlItem12.CustomizationFormText = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_Pre_Replacement;
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItem12.Name = "localFolderNameLayout";
            this.layoutControlItem12.Size = new System.Drawing.Size(841, 28);
            this.layoutControlItem12.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_Pre_Replacement;
            this.layoutControlItem12.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextVisible = false;
            // 
            // replacementLayout
            // 
            this.replacementLayout.Control = this.replacementCheckEdit;
            this.replacementLayout.CustomizationFormText = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_Pre_Replacement;
            this.replacementLayout.Location = new System.Drawing.Point(0, 0);
            this.replacementLayout.Name = "replacementLayout";
            this.replacementLayout.Size = new System.Drawing.Size(841, 28);
            this.replacementLayout.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_Pre_Replacement;
            this.replacementLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.replacementLayout.TextSize = new System.Drawing.Size(0, 0);
            this.replacementLayout.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.arcWorkspaceOptionsCancel;
            this.layoutControlItem13.CustomizationFormText = "layoutControlItem13";
            this.layoutControlItem13.Location = new System.Drawing.Point(631, 775);
            this.layoutControlItem13.MaxSize = new System.Drawing.Size(117, 0);
            this.layoutControlItem13.MinSize = new System.Drawing.Size(117, 41);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(117, 56);
            this.layoutControlItem13.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem13.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextVisible = false;
            // 
            // visualOKButton
            // 
            this.visualOKButton.Location = new System.Drawing.Point(562, 866);
            this.visualOKButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.visualOKButton.Name = "visualOKButton";
            this.visualOKButton.Size = new System.Drawing.Size(113, 37);
            this.visualOKButton.StyleController = this.preferencesLayout;
            this.visualOKButton.TabIndex = 1;
            this.visualOKButton.Text = "OK";
            this.visualOKButton.Click += new System.EventHandler(this.visualOKButton_Click);
            // 
            // skinsRibbonControl
            // 
            this.skinsRibbonControl.Dock = System.Windows.Forms.DockStyle.None;
            this.skinsRibbonControl.EmptyAreaImageOptions.ImagePadding = new System.Windows.Forms.Padding(35, 37, 35, 37);
            // 
            // 
            // 
            this.skinsRibbonControl.ExpandCollapseItem.Id = 0;
            this.skinsRibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.skinsRibbonControl.ExpandCollapseItem,
            this.skinsRibbonControl.SearchEditItem,
            this.skinHeaderBarItem,
            this.skinGalleryBar});
            this.skinsRibbonControl.Location = new System.Drawing.Point(24, 52);
            this.skinsRibbonControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.skinsRibbonControl.MaxItemId = 2;
            this.skinsRibbonControl.Name = "skinsRibbonControl";
            this.skinsRibbonControl.OptionsMenuMinWidth = 385;
            this.skinsRibbonControl.OptionsPageCategories.Alignment = DevExpress.XtraBars.Ribbon.RibbonPageCategoryAlignment.Right;
            this.skinsRibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.skinsRibbonControl.QuickToolbarItemLinks.Add(this.skinHeaderBarItem);
            this.skinsRibbonControl.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.skinsRibbonControl.ShowToolbarCustomizeItem = false;
            this.skinsRibbonControl.Size = new System.Drawing.Size(885, 153);
            // 
            // 
            // 
            this.skinsRibbonControl.Toolbar.ShowCustomizeItem = false;
            this.skinsRibbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            this.skinsRibbonControl.TransparentEditorsMode = DevExpress.Utils.DefaultBoolean.True;
            this.skinsRibbonControl.Visible = false;
            // 
            // skinHeaderBarItem
            // 
            this.skinHeaderBarItem.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_SkinHeader;
            this.skinHeaderBarItem.Id = 0;
            this.skinHeaderBarItem.Name = "skinHeaderBarItem";
            // 
            // skinGalleryBar
            // 
            this.skinGalleryBar.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_Skins;
            // 
            // skinGalleryBar.Gallery
            // 
            this.skinGalleryBar.Gallery.AllowHoverImages = true;
            this.skinGalleryBar.Gallery.ColumnCount = 4;
            this.skinGalleryBar.Gallery.FixedHoverImageSize = false;
            galleryItemGroup1.Caption = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_OfficeSkins;
            this.skinGalleryBar.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1});
            this.skinGalleryBar.Gallery.ImageSize = new System.Drawing.Size(37, 21);
            this.skinGalleryBar.Gallery.ItemImageLocation = DevExpress.Utils.Locations.Top;
            this.skinGalleryBar.Gallery.RowCount = 4;
            this.skinGalleryBar.Gallery.ShowItemText = true;
            this.skinGalleryBar.Gallery.InitDropDownGallery += new DevExpress.XtraBars.Ribbon.InplaceGalleryEventHandler(this.skinGalleryBar_Gallery_InitDropDownGallery);
            this.skinGalleryBar.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.skinGalleryBar_Gallery_ItemClick);
            this.skinGalleryBar.Id = 1;
            this.skinGalleryBar.Name = "skinGalleryBar";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.skinGallaryPageGroup});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "ribbonPage1";
            // 
            // skinGallaryPageGroup
            // 
            this.skinGallaryPageGroup.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.skinGallaryPageGroup.ItemLinks.Add(this.skinGalleryBar);
            this.skinGallaryPageGroup.Name = "skinGallaryPageGroup";
            this.skinGallaryPageGroup.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_SkinHeader;
            // 
            // visualResetToDefault
            // 
            this.visualResetToDefault.Location = new System.Drawing.Point(24, 866);
            this.visualResetToDefault.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.visualResetToDefault.Name = "visualResetToDefault";
            this.visualResetToDefault.Size = new System.Drawing.Size(164, 27);
            this.visualResetToDefault.StyleController = this.preferencesLayout;
            this.visualResetToDefault.TabIndex = 0;
            this.visualResetToDefault.Text = "Reset Defaults";
            this.visualResetToDefault.Click += new System.EventHandler(this.visualResetToDefault_Click);
            // 
            // visualApplyButton
            // 
            this.visualApplyButton.Enabled = false;
            this.visualApplyButton.Location = new System.Drawing.Point(796, 866);
            this.visualApplyButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.visualApplyButton.Name = "visualApplyButton";
            this.visualApplyButton.Size = new System.Drawing.Size(113, 37);
            this.visualApplyButton.StyleController = this.preferencesLayout;
            this.visualApplyButton.TabIndex = 3;
            this.visualApplyButton.Text = "Apply";
            this.visualApplyButton.Click += new System.EventHandler(this.visualApplyButton_Click);
            // 
            // visualCancelButton
            // 
            this.visualCancelButton.Location = new System.Drawing.Point(679, 866);
            this.visualCancelButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.visualCancelButton.Name = "visualCancelButton";
            this.visualCancelButton.Size = new System.Drawing.Size(113, 37);
            this.visualCancelButton.StyleController = this.preferencesLayout;
            this.visualCancelButton.TabIndex = 2;
            this.visualCancelButton.Text = "Cancel";
            this.visualCancelButton.Click += new System.EventHandler(this.visualCancelButton_Click);
            // 
            // ChkEnableSendMeCopyOption
            // 
            this.ChkEnableSendMeCopyOption.Location = new System.Drawing.Point(24, 360);
            this.ChkEnableSendMeCopyOption.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ChkEnableSendMeCopyOption.Name = "ChkEnableSendMeCopyOption";
            this.ChkEnableSendMeCopyOption.Properties.Caption = "Enable \"Send me a copy\" option when creating new posting";
            this.ChkEnableSendMeCopyOption.Size = new System.Drawing.Size(885, 24);
            this.ChkEnableSendMeCopyOption.StyleController = this.preferencesLayout;
            this.ChkEnableSendMeCopyOption.TabIndex = 16;
            this.ChkEnableSendMeCopyOption.CheckedChanged += new System.EventHandler(this.ChkEnableSendMeCopyOption_CheckedChanged);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.lookNfeelradioGroup;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(0, 68);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(71, 68);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(588, 55);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.initialWorkspaceLookUp;
            this.layoutControlItem15.CustomizationFormText = "layoutControlItem15";
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 260);
            this.layoutControlItem15.MinSize = new System.Drawing.Size(71, 38);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(588, 150);
            this.layoutControlItem15.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem15.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.preferencesTab});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(933, 927);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // preferencesTab
            // 
            this.preferencesTab.CustomizationFormText = "tabbedControlGroup1";
            this.preferencesTab.Location = new System.Drawing.Point(0, 0);
            this.preferencesTab.Name = "preferencesTab";
            this.preferencesTab.SelectedTabPage = this.generalLayoutGroup;
            this.preferencesTab.Size = new System.Drawing.Size(913, 907);
            this.preferencesTab.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.generalLayoutGroup,
            this.workspaceLayoutGroup,
            this.visualSettingsTabGroup,
            this.arcLayoutControlGroup});
            this.preferencesTab.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_Visual;
            this.preferencesTab.SelectedPageChanged += new DevExpress.XtraLayout.LayoutTabPageChangedEventHandler(this.preferencesTab_SelectedPageChanged);
            // 
            // generalLayoutGroup
            // 
            this.generalLayoutGroup.CustomizationFormText = "layoutControlGroup2";
            this.generalLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.stagedSavePathLayout,
            this.layoutControlItem5,
            this.layoutControlItem4,
            this.emptySpaceItem3,
            this.layoutControlItem6,
            this.syncReportPathLayout,
            this.downloadPathLayout,
            this.layoutControlItem8,
            this.emptySpaceItem4,
            this.ItemForFileSplitMode,
            this.ItemForCustomFieldsEnterCheckEdit,
            this.layoutControlItem17,
            this.layoutControlItemAutoSave,
            this.layoutControlItemConcurrentUploads,
            this.layoutControlItemConcurrentDownloads,
            this.FPAlertSettingsGroup,
            this.LCILinkRemappingTempFolderPath,
            this.workspaceStartOptionsLayout,
            this.initialWSImageComboLayout,
            this.ItemForSharedModePath,
            this.layoutControlItemConcurrentDownloads1,
            this.layoutControlItemEnableSendMeACopy});
            this.generalLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.generalLayoutGroup.Name = "generalLayoutGroup";
            this.generalLayoutGroup.Size = new System.Drawing.Size(889, 855);
            this.generalLayoutGroup.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_General;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.startWithWindowsCheckEdit;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(71, 37);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(889, 38);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // stagedSavePathLayout
            // 
            this.stagedSavePathLayout.Control = this.stagedSavePathButton;
            this.stagedSavePathLayout.CustomizationFormText = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_StagedWorkspaceSavePath;
            this.stagedSavePathLayout.Location = new System.Drawing.Point(0, 168);
            this.stagedSavePathLayout.Name = "stagedSavePathLayout";
            this.stagedSavePathLayout.Size = new System.Drawing.Size(889, 24);
            this.stagedSavePathLayout.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_StagedWorkspaceSavePath;
            this.stagedSavePathLayout.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.stagedSavePathLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.stagedSavePathLayout.TextSize = new System.Drawing.Size(155, 16);
            this.stagedSavePathLayout.TextToControlDistance = 5;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.generalCancel;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(655, 814);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(117, 0);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(117, 41);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(117, 41);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.generalOK;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(538, 814);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(117, 0);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(117, 41);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(117, 41);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(160, 814);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(378, 41);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.generalApply;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(772, 814);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(117, 0);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(117, 41);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(117, 41);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // syncReportPathLayout
            // 
            this.syncReportPathLayout.Control = this.syncReportPathButton;
            this.syncReportPathLayout.CustomizationFormText = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_SynchReportPath;
            this.syncReportPathLayout.Location = new System.Drawing.Point(0, 120);
            this.syncReportPathLayout.Name = "syncReportPathLayout";
            this.syncReportPathLayout.Size = new System.Drawing.Size(889, 24);
            this.syncReportPathLayout.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_SynchReportPath;
            this.syncReportPathLayout.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.syncReportPathLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.syncReportPathLayout.TextSize = new System.Drawing.Size(189, 16);
            this.syncReportPathLayout.TextToControlDistance = 5;
            // 
            // downloadPathLayout
            // 
            this.downloadPathLayout.Control = this.downloadPathButton;
            this.downloadPathLayout.CustomizationFormText = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_DownloadPath;
            this.downloadPathLayout.Location = new System.Drawing.Point(0, 144);
            this.downloadPathLayout.Name = "downloadPathLayout";
            this.downloadPathLayout.Size = new System.Drawing.Size(889, 24);
            this.downloadPathLayout.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_DownloadPath;
            this.downloadPathLayout.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.downloadPathLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.downloadPathLayout.TextSize = new System.Drawing.Size(90, 16);
            this.downloadPathLayout.TextToControlDistance = 5;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.generalResetToDefault;
            this.layoutControlItem8.CustomizationFormText = "layoutControlItem8";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 814);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(160, 41);
            this.layoutControlItem8.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 778);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(889, 36);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForFileSplitMode
            // 
            this.ItemForFileSplitMode.Control = this.FileSplitModeRadioGroup;
            this.ItemForFileSplitMode.CustomizationFormText = "Operate File Split in";
            this.ItemForFileSplitMode.Location = new System.Drawing.Point(0, 216);
            this.ItemForFileSplitMode.Name = "ItemForFileSplitMode";
            this.ItemForFileSplitMode.Size = new System.Drawing.Size(889, 68);
            this.ItemForFileSplitMode.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForFileSplitMode.TextSize = new System.Drawing.Size(513, 16);
            this.ItemForFileSplitMode.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ItemForCustomFieldsEnterCheckEdit
            // 
            this.ItemForCustomFieldsEnterCheckEdit.Control = this.CustomFieldsEnterCheckEdit;
            this.ItemForCustomFieldsEnterCheckEdit.CustomizationFormText = "ItemForCustomFieldsEnterCheckEdit";
            this.ItemForCustomFieldsEnterCheckEdit.Location = new System.Drawing.Point(0, 336);
            this.ItemForCustomFieldsEnterCheckEdit.Name = "ItemForCustomFieldsEnterCheckEdit";
            this.ItemForCustomFieldsEnterCheckEdit.Size = new System.Drawing.Size(889, 28);
            this.ItemForCustomFieldsEnterCheckEdit.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForCustomFieldsEnterCheckEdit.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCustomFieldsEnterCheckEdit.TextVisible = false;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.ShowPermissionsWarningCheckEdit;
            this.layoutControlItem17.CustomizationFormText = "layoutControlItem17";
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 364);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(889, 28);
            this.layoutControlItem17.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextVisible = false;
            this.layoutControlItem17.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItemAutoSave
            // 
            this.layoutControlItemAutoSave.Control = this.ChkAutoSaveSyncJobs;
            this.layoutControlItemAutoSave.CustomizationFormText = "layoutControlItemAutoSave";
            this.layoutControlItemAutoSave.Location = new System.Drawing.Point(0, 392);
            this.layoutControlItemAutoSave.Name = "layoutControlItemAutoSave";
            this.layoutControlItemAutoSave.Size = new System.Drawing.Size(889, 28);
            this.layoutControlItemAutoSave.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItemAutoSave.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAutoSave.TextVisible = false;
            // 
            // layoutControlItemConcurrentUploads
            // 
            this.layoutControlItemConcurrentUploads.Control = this.ChkAllowConcurrentDocumentUploads;
            this.layoutControlItemConcurrentUploads.CustomizationFormText = "layoutControlItemConcurrentUploads";
            this.layoutControlItemConcurrentUploads.Location = new System.Drawing.Point(0, 448);
            this.layoutControlItemConcurrentUploads.Name = "layoutControlItemConcurrentUploads";
            this.layoutControlItemConcurrentUploads.Size = new System.Drawing.Size(889, 28);
            this.layoutControlItemConcurrentUploads.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItemConcurrentUploads.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemConcurrentUploads.TextVisible = false;
            // 
            // layoutControlItemConcurrentDownloads
            // 
            this.layoutControlItemConcurrentDownloads.Control = this.ChkAllowConcurrentDocumentDownloads;
            this.layoutControlItemConcurrentDownloads.CustomizationFormText = "layoutControlItemConcurrentDownloads";
            this.layoutControlItemConcurrentDownloads.Location = new System.Drawing.Point(0, 476);
            this.layoutControlItemConcurrentDownloads.Name = "layoutControlItemConcurrentDownloads";
            this.layoutControlItemConcurrentDownloads.Size = new System.Drawing.Size(889, 28);
            this.layoutControlItemConcurrentDownloads.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItemConcurrentDownloads.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemConcurrentDownloads.TextVisible = false;
            // 
            // FPAlertSettingsGroup
            // 
            this.FPAlertSettingsGroup.CustomizationFormText = "FPAlertSettingsGroup";
            this.FPAlertSettingsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem38,
            this.layoutControlItem37,
            this.layoutControlItem36,
            this.layoutControlItem35,
            this.layoutControlItem34,
            this.layoutControlItem33,
            this.layoutControlItem19,
            this.layoutControlItem32});
            this.FPAlertSettingsGroup.Location = new System.Drawing.Point(0, 504);
            this.FPAlertSettingsGroup.Name = "FPAlertSettingsGroup";
            this.FPAlertSettingsGroup.Size = new System.Drawing.Size(889, 274);
            // 
            // layoutControlItem38
            // 
            this.layoutControlItem38.Control = this.FPAlertAddContent;
            this.layoutControlItem38.CustomizationFormText = "layoutControlItem38";
            this.layoutControlItem38.Location = new System.Drawing.Point(0, 196);
            this.layoutControlItem38.Name = "layoutControlItem38";
            this.layoutControlItem38.Size = new System.Drawing.Size(865, 28);
            this.layoutControlItem38.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem38.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem38.TextVisible = false;
            // 
            // layoutControlItem37
            // 
            this.layoutControlItem37.Control = this.FPAlertPermissionMultiDocuments;
            this.layoutControlItem37.CustomizationFormText = "layoutControlItem37";
            this.layoutControlItem37.Location = new System.Drawing.Point(0, 168);
            this.layoutControlItem37.Name = "layoutControlItem37";
            this.layoutControlItem37.Size = new System.Drawing.Size(865, 28);
            this.layoutControlItem37.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem37.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem37.TextVisible = false;
            // 
            // layoutControlItem36
            // 
            this.layoutControlItem36.Control = this.FPAlertPasteFolder;
            this.layoutControlItem36.CustomizationFormText = "layoutControlItem36";
            this.layoutControlItem36.Location = new System.Drawing.Point(0, 140);
            this.layoutControlItem36.Name = "layoutControlItem36";
            this.layoutControlItem36.Size = new System.Drawing.Size(865, 28);
            this.layoutControlItem36.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem36.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem36.TextVisible = false;
            // 
            // layoutControlItem35
            // 
            this.layoutControlItem35.Control = this.FPAlertMoveDocuments;
            this.layoutControlItem35.CustomizationFormText = "layoutControlItem35";
            this.layoutControlItem35.Location = new System.Drawing.Point(0, 112);
            this.layoutControlItem35.Name = "layoutControlItem35";
            this.layoutControlItem35.Size = new System.Drawing.Size(865, 28);
            this.layoutControlItem35.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem35.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem35.TextVisible = false;
            // 
            // layoutControlItem34
            // 
            this.layoutControlItem34.Control = this.FPAlertMoveFolder;
            this.layoutControlItem34.CustomizationFormText = "layoutControlItem34";
            this.layoutControlItem34.Location = new System.Drawing.Point(0, 56);
            this.layoutControlItem34.Name = "layoutControlItem34";
            this.layoutControlItem34.Size = new System.Drawing.Size(865, 28);
            this.layoutControlItem34.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem34.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem34.TextVisible = false;
            // 
            // layoutControlItem33
            // 
            this.layoutControlItem33.Control = this.FPAlertNewFolder;
            this.layoutControlItem33.CustomizationFormText = "layoutControlItem33";
            this.layoutControlItem33.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItem33.Name = "layoutControlItem33";
            this.layoutControlItem33.Size = new System.Drawing.Size(865, 28);
            this.layoutControlItem33.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem33.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem33.TextVisible = false;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.FPAlertCopyFolder;
            this.layoutControlItem19.CustomizationFormText = "layoutControlItem19";
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(865, 28);
            this.layoutControlItem19.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextVisible = false;
            // 
            // layoutControlItem32
            // 
            this.layoutControlItem32.Control = this.FPAlerMoveContent;
            this.layoutControlItem32.CustomizationFormText = "layoutControlItem32";
            this.layoutControlItem32.Location = new System.Drawing.Point(0, 84);
            this.layoutControlItem32.Name = "layoutControlItem32";
            this.layoutControlItem32.Size = new System.Drawing.Size(865, 28);
            this.layoutControlItem32.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem32.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem32.TextVisible = false;
            // 
            // LCILinkRemappingTempFolderPath
            // 
            this.LCILinkRemappingTempFolderPath.Control = this.saveLinkRemappingTempPathButton;
            this.LCILinkRemappingTempFolderPath.CustomizationFormText = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_LinkRemappingTempFilesPath;
            this.LCILinkRemappingTempFolderPath.Location = new System.Drawing.Point(0, 192);
            this.LCILinkRemappingTempFolderPath.Name = "LCILinkRemappingTempFolderPath";
            this.LCILinkRemappingTempFolderPath.Size = new System.Drawing.Size(889, 24);
            this.LCILinkRemappingTempFolderPath.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_LinkRemappingTempFilesPath;
            this.LCILinkRemappingTempFolderPath.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.LCILinkRemappingTempFolderPath.TextLocation = DevExpress.Utils.Locations.Left;
            this.LCILinkRemappingTempFolderPath.TextSize = new System.Drawing.Size(215, 16);
            this.LCILinkRemappingTempFolderPath.TextToControlDistance = 5;
            // 
            // workspaceStartOptionsLayout
            // 
            this.workspaceStartOptionsLayout.Control = this.workSpaceStartRadio;
            this.workspaceStartOptionsLayout.CustomizationFormText = "workspaceStartOptionsLayout";
            this.workspaceStartOptionsLayout.Location = new System.Drawing.Point(0, 38);
            this.workspaceStartOptionsLayout.MinSize = new System.Drawing.Size(71, 42);
            this.workspaceStartOptionsLayout.Name = "workspaceStartOptionsLayout";
            this.workspaceStartOptionsLayout.Size = new System.Drawing.Size(889, 43);
            this.workspaceStartOptionsLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.workspaceStartOptionsLayout.TextLocation = DevExpress.Utils.Locations.Top;
            this.workspaceStartOptionsLayout.TextSize = new System.Drawing.Size(0, 0);
            this.workspaceStartOptionsLayout.TextVisible = false;
            // 
            // initialWSImageComboLayout
            // 
            this.initialWSImageComboLayout.Control = this.initialWSImageCombo;
            this.initialWSImageComboLayout.CustomizationFormText = "initialWSImageComboLayout";
            this.initialWSImageComboLayout.Location = new System.Drawing.Point(0, 81);
            this.initialWSImageComboLayout.MinSize = new System.Drawing.Size(71, 38);
            this.initialWSImageComboLayout.Name = "initialWSImageComboLayout";
            this.initialWSImageComboLayout.Size = new System.Drawing.Size(889, 39);
            this.initialWSImageComboLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.initialWSImageComboLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.initialWSImageComboLayout.TextSize = new System.Drawing.Size(0, 0);
            this.initialWSImageComboLayout.TextVisible = false;
            // 
            // ItemForSharedModePath
            // 
            this.ItemForSharedModePath.Control = this.SharedModePathTextEdit;
            this.ItemForSharedModePath.CustomizationFormText = "Shared Mode Path";
            this.ItemForSharedModePath.Location = new System.Drawing.Point(0, 284);
            this.ItemForSharedModePath.Name = "ItemForSharedModePath";
            this.ItemForSharedModePath.Size = new System.Drawing.Size(889, 24);
            this.ItemForSharedModePath.Text = "Shared Mode Path";
            this.ItemForSharedModePath.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.ItemForSharedModePath.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSharedModePath.TextSize = new System.Drawing.Size(105, 16);
            this.ItemForSharedModePath.TextToControlDistance = 5;
            this.ItemForSharedModePath.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItemConcurrentDownloads1
            // 
            this.layoutControlItemConcurrentDownloads1.Control = this.ChkUseNWBandwidth;
            this.layoutControlItemConcurrentDownloads1.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItemConcurrentDownloads1.CustomizationFormText = "layoutControlItemConcurrentDownloads";
            this.layoutControlItemConcurrentDownloads1.Location = new System.Drawing.Point(0, 420);
            this.layoutControlItemConcurrentDownloads1.Name = "layoutControlItemConcurrentDownloads1";
            this.layoutControlItemConcurrentDownloads1.Size = new System.Drawing.Size(889, 28);
            this.layoutControlItemConcurrentDownloads1.Text = "layoutControlItemConcurrentDownloads";
            this.layoutControlItemConcurrentDownloads1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItemConcurrentDownloads1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemConcurrentDownloads1.TextVisible = false;
            // 
            // layoutControlItemEnableSendMeACopy
            // 
            this.layoutControlItemEnableSendMeACopy.Control = this.ChkEnableSendMeCopyOption;
            this.layoutControlItemEnableSendMeACopy.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItemEnableSendMeACopy.CustomizationFormText = "layoutControlItemConcurrentDownloads";
            this.layoutControlItemEnableSendMeACopy.Location = new System.Drawing.Point(0, 308);
            this.layoutControlItemEnableSendMeACopy.Name = "layoutControlItemEnableSendMeACopy";
            this.layoutControlItemEnableSendMeACopy.Size = new System.Drawing.Size(889, 28);
            this.layoutControlItemEnableSendMeACopy.Text = "layoutControlItemConcurrentDownloads";
            this.layoutControlItemEnableSendMeACopy.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItemEnableSendMeACopy.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemEnableSendMeACopy.TextVisible = false;
            // 
            // workspaceLayoutGroup
            // 
            this.workspaceLayoutGroup.AllowHide = false;
            this.workspaceLayoutGroup.CustomizationFormText = "workspaceLayoutGroup";
            this.workspaceLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.currentWorkSpaceLayout,
            this.emptySpaceItem5,
            this.layoutControlItem11,
            this.workspaceCancelLayout,
            this.workspaceApplyLayout,
            this.workspaceRestoreDefaultLayout,
            this.wsContentOptionsLayoutGroup,
            this.indexOptionsLayoutGroup,
            this.ItemFor5XChooseSettings});
            this.workspaceLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.workspaceLayoutGroup.Name = "workspaceLayoutGroup";
            this.workspaceLayoutGroup.Size = new System.Drawing.Size(889, 855);
            this.workspaceLayoutGroup.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_WorkSpace;
            // 
            // currentWorkSpaceLayout
            // 
            this.currentWorkSpaceLayout.AppearanceItemCaption.Options.UseTextOptions = true;
            this.currentWorkSpaceLayout.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.currentWorkSpaceLayout.Control = this.workspaceLookupSettings;
            this.currentWorkSpaceLayout.CustomizationFormText = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_WorkspaceSettingsFor;
            this.currentWorkSpaceLayout.Location = new System.Drawing.Point(0, 20);
            this.currentWorkSpaceLayout.Name = "currentWorkSpaceLayout";
            this.currentWorkSpaceLayout.Size = new System.Drawing.Size(889, 24);
            this.currentWorkSpaceLayout.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_WorkspaceSettingsFor;
            this.currentWorkSpaceLayout.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.currentWorkSpaceLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.currentWorkSpaceLayout.TextSize = new System.Drawing.Size(0, 0);
            this.currentWorkSpaceLayout.TextToControlDistance = 0;
            this.currentWorkSpaceLayout.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(180, 814);
            this.emptySpaceItem5.MinSize = new System.Drawing.Size(128, 37);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(358, 41);
            this.emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.workSpaceOKButton;
            this.layoutControlItem11.CustomizationFormText = "layoutControlItem11";
            this.layoutControlItem11.Location = new System.Drawing.Point(538, 814);
            this.layoutControlItem11.MaxSize = new System.Drawing.Size(117, 41);
            this.layoutControlItem11.MinSize = new System.Drawing.Size(117, 41);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(117, 41);
            this.layoutControlItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem11.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextVisible = false;
            // 
            // workspaceCancelLayout
            // 
            this.workspaceCancelLayout.Control = this.workspaceOptionCancel;
            this.workspaceCancelLayout.CustomizationFormText = "layoutControlItem12";
            this.workspaceCancelLayout.Location = new System.Drawing.Point(655, 814);
            this.workspaceCancelLayout.MaxSize = new System.Drawing.Size(117, 41);
            this.workspaceCancelLayout.MinSize = new System.Drawing.Size(117, 41);
            this.workspaceCancelLayout.Name = "workspaceCancelLayout";
            this.workspaceCancelLayout.Size = new System.Drawing.Size(117, 41);
            this.workspaceCancelLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.workspaceCancelLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.workspaceCancelLayout.TextSize = new System.Drawing.Size(0, 0);
            this.workspaceCancelLayout.TextVisible = false;
            // 
            // workspaceApplyLayout
            // 
            this.workspaceApplyLayout.Control = this.workSpaceOptionsApply;
            this.workspaceApplyLayout.CustomizationFormText = "layoutControlItem13";
            this.workspaceApplyLayout.Location = new System.Drawing.Point(772, 814);
            this.workspaceApplyLayout.MaxSize = new System.Drawing.Size(117, 41);
            this.workspaceApplyLayout.MinSize = new System.Drawing.Size(117, 41);
            this.workspaceApplyLayout.Name = "workspaceApplyLayout";
            this.workspaceApplyLayout.Size = new System.Drawing.Size(117, 41);
            this.workspaceApplyLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.workspaceApplyLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.workspaceApplyLayout.TextSize = new System.Drawing.Size(0, 0);
            this.workspaceApplyLayout.TextVisible = false;
            // 
            // workspaceRestoreDefaultLayout
            // 
            this.workspaceRestoreDefaultLayout.Control = this.workspaceResetToDefault;
            this.workspaceRestoreDefaultLayout.CustomizationFormText = "layoutControlItem9";
            this.workspaceRestoreDefaultLayout.Location = new System.Drawing.Point(0, 814);
            this.workspaceRestoreDefaultLayout.Name = "workspaceRestoreDefaultLayout";
            this.workspaceRestoreDefaultLayout.Size = new System.Drawing.Size(180, 41);
            this.workspaceRestoreDefaultLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.workspaceRestoreDefaultLayout.TextSize = new System.Drawing.Size(0, 0);
            this.workspaceRestoreDefaultLayout.TextVisible = false;
            // 
            // wsContentOptionsLayoutGroup
            // 
            this.wsContentOptionsLayoutGroup.CustomizationFormText = "layoutControlGroup3";
            this.wsContentOptionsLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.onlyFilesLayoutControl,
            this.filesNfoldersLayoutControls,
            this.individualFilesLayoutControl,
            this.layoutControlItem2});
            this.wsContentOptionsLayoutGroup.Location = new System.Drawing.Point(0, 44);
            this.wsContentOptionsLayoutGroup.Name = "wsContentOptionsLayoutGroup";
            this.wsContentOptionsLayoutGroup.Size = new System.Drawing.Size(889, 460);
            this.wsContentOptionsLayoutGroup.TextVisible = false;
            // 
            // onlyFilesLayoutControl
            // 
            this.onlyFilesLayoutControl.Control = this.onlyFilesRadioGroup;
            this.onlyFilesLayoutControl.CustomizationFormText = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_FilesOnly;
            this.onlyFilesLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.onlyFilesLayoutControl.Name = "onlyFilesLayoutControl";
            this.onlyFilesLayoutControl.Size = new System.Drawing.Size(865, 127);
            this.onlyFilesLayoutControl.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_FilesOnly;
            this.onlyFilesLayoutControl.TextLocation = DevExpress.Utils.Locations.Top;
            this.onlyFilesLayoutControl.TextSize = new System.Drawing.Size(513, 16);
            // 
            // filesNfoldersLayoutControls
            // 
            this.filesNfoldersLayoutControls.Control = this.filesNfoldersRadioGroup;
            this.filesNfoldersLayoutControls.CustomizationFormText = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_FilesandFolders;
            this.filesNfoldersLayoutControls.Location = new System.Drawing.Point(0, 127);
            this.filesNfoldersLayoutControls.Name = "filesNfoldersLayoutControls";
            this.filesNfoldersLayoutControls.Size = new System.Drawing.Size(865, 124);
            this.filesNfoldersLayoutControls.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_FilesandFolders;
            this.filesNfoldersLayoutControls.TextLocation = DevExpress.Utils.Locations.Top;
            this.filesNfoldersLayoutControls.TextSize = new System.Drawing.Size(513, 16);
            // 
            // individualFilesLayoutControl
            // 
            this.individualFilesLayoutControl.Control = this.individualFilesRadioGroup;
            this.individualFilesLayoutControl.CustomizationFormText = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_IndividualFiles;
            this.individualFilesLayoutControl.Location = new System.Drawing.Point(0, 251);
            this.individualFilesLayoutControl.MinSize = new System.Drawing.Size(428, 97);
            this.individualFilesLayoutControl.Name = "individualFilesLayoutControl";
            this.individualFilesLayoutControl.Size = new System.Drawing.Size(865, 157);
            this.individualFilesLayoutControl.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.individualFilesLayoutControl.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_IndividualFiles;
            this.individualFilesLayoutControl.TextLocation = DevExpress.Utils.Locations.Top;
            this.individualFilesLayoutControl.TextSize = new System.Drawing.Size(513, 16);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.remWorspaceSelCheckEdit;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 408);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(865, 28);
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // indexOptionsLayoutGroup
            // 
            this.indexOptionsLayoutGroup.CustomizationFormText = "layoutControlGroup4";
            this.indexOptionsLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem7,
            this.defaultIndexOptionLayoutItem,
            this.emptySpaceItem6});
            this.indexOptionsLayoutGroup.Location = new System.Drawing.Point(0, 504);
            this.indexOptionsLayoutGroup.Name = "indexOptionsLayoutGroup";
            this.indexOptionsLayoutGroup.Size = new System.Drawing.Size(889, 310);
            this.indexOptionsLayoutGroup.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.remIndexSelCheckEdit;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 106);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(865, 28);
            this.layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // defaultIndexOptionLayoutItem
            // 
            this.defaultIndexOptionLayoutItem.Control = this.indexTypeRadioGroup;
            this.defaultIndexOptionLayoutItem.CustomizationFormText = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_DefaultIndexOption;
            this.defaultIndexOptionLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.defaultIndexOptionLayoutItem.MinSize = new System.Drawing.Size(58, 74);
            this.defaultIndexOptionLayoutItem.Name = "defaultIndexOptionLayoutItem";
            this.defaultIndexOptionLayoutItem.Size = new System.Drawing.Size(865, 106);
            this.defaultIndexOptionLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.defaultIndexOptionLayoutItem.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_DefaultIndexOption;
            this.defaultIndexOptionLayoutItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.defaultIndexOptionLayoutItem.TextSize = new System.Drawing.Size(513, 16);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 134);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(865, 152);
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemFor5XChooseSettings
            // 
            this.ItemFor5XChooseSettings.Control = this.LabelChooseSettings5X;
            this.ItemFor5XChooseSettings.CustomizationFormText = "ItemFor5XChooseSettings";
            this.ItemFor5XChooseSettings.Location = new System.Drawing.Point(0, 0);
            this.ItemFor5XChooseSettings.Name = "ItemFor5XChooseSettings";
            this.ItemFor5XChooseSettings.Size = new System.Drawing.Size(889, 20);
            this.ItemFor5XChooseSettings.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemFor5XChooseSettings.TextSize = new System.Drawing.Size(0, 0);
            this.ItemFor5XChooseSettings.TextVisible = false;
            // 
            // visualSettingsTabGroup
            // 
            this.visualSettingsTabGroup.CustomizationFormText = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_Visual;
            this.visualSettingsTabGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.skinsLayoutControl,
            this.emptySpaceItem7,
            this.visualOptionsEmptySpaceItem,
            this.visualOKLayout,
            this.visualCancelLayout,
            this.visualApplyLayout,
            this.layoutControlItem10});
            this.visualSettingsTabGroup.Location = new System.Drawing.Point(0, 0);
            this.visualSettingsTabGroup.Name = "visualSettingsTabGroup";
            this.visualSettingsTabGroup.Size = new System.Drawing.Size(889, 855);
            this.visualSettingsTabGroup.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_Visual;
            // 
            // skinsLayoutControl
            // 
            this.skinsLayoutControl.Control = this.skinsRibbonControl;
            this.skinsLayoutControl.CustomizationFormText = "skinsLayoutControl";
            this.skinsLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.skinsLayoutControl.Name = "skinsLayoutControl";
            this.skinsLayoutControl.Size = new System.Drawing.Size(889, 542);
            this.skinsLayoutControl.TextLocation = DevExpress.Utils.Locations.Left;
            this.skinsLayoutControl.TextSize = new System.Drawing.Size(0, 0);
            this.skinsLayoutControl.TextVisible = false;
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 542);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(889, 272);
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // visualOptionsEmptySpaceItem
            // 
            this.visualOptionsEmptySpaceItem.AllowHotTrack = false;
            this.visualOptionsEmptySpaceItem.CustomizationFormText = "emptySpaceItem4";
            this.visualOptionsEmptySpaceItem.Location = new System.Drawing.Point(168, 814);
            this.visualOptionsEmptySpaceItem.MinSize = new System.Drawing.Size(128, 37);
            this.visualOptionsEmptySpaceItem.Name = "visualOptionsEmptySpaceItem";
            this.visualOptionsEmptySpaceItem.Size = new System.Drawing.Size(370, 41);
            this.visualOptionsEmptySpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.visualOptionsEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // visualOKLayout
            // 
            this.visualOKLayout.Control = this.visualOKButton;
            this.visualOKLayout.CustomizationFormText = "layoutControlItem8";
            this.visualOKLayout.Location = new System.Drawing.Point(538, 814);
            this.visualOKLayout.MaxSize = new System.Drawing.Size(117, 0);
            this.visualOKLayout.MinSize = new System.Drawing.Size(117, 41);
            this.visualOKLayout.Name = "visualOKLayout";
            this.visualOKLayout.Size = new System.Drawing.Size(117, 41);
            this.visualOKLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.visualOKLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.visualOKLayout.TextSize = new System.Drawing.Size(0, 0);
            this.visualOKLayout.TextVisible = false;
            // 
            // visualCancelLayout
            // 
            this.visualCancelLayout.Control = this.visualCancelButton;
            this.visualCancelLayout.CustomizationFormText = "layoutControlItem9";
            this.visualCancelLayout.Location = new System.Drawing.Point(655, 814);
            this.visualCancelLayout.MaxSize = new System.Drawing.Size(117, 0);
            this.visualCancelLayout.MinSize = new System.Drawing.Size(117, 41);
            this.visualCancelLayout.Name = "visualCancelLayout";
            this.visualCancelLayout.Size = new System.Drawing.Size(117, 41);
            this.visualCancelLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.visualCancelLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.visualCancelLayout.TextSize = new System.Drawing.Size(0, 0);
            this.visualCancelLayout.TextVisible = false;
            // 
            // visualApplyLayout
            // 
            this.visualApplyLayout.Control = this.visualApplyButton;
            this.visualApplyLayout.CustomizationFormText = "layoutControlItem10";
            this.visualApplyLayout.Location = new System.Drawing.Point(772, 814);
            this.visualApplyLayout.MaxSize = new System.Drawing.Size(117, 0);
            this.visualApplyLayout.MinSize = new System.Drawing.Size(117, 41);
            this.visualApplyLayout.Name = "visualApplyLayout";
            this.visualApplyLayout.Size = new System.Drawing.Size(117, 41);
            this.visualApplyLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.visualApplyLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.visualApplyLayout.TextSize = new System.Drawing.Size(0, 0);
            this.visualApplyLayout.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.visualResetToDefault;
            this.layoutControlItem10.CustomizationFormText = "layoutControlItem10";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 814);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(168, 41);
            this.layoutControlItem10.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // arcLayoutControlGroup
            // 
            this.arcLayoutControlGroup.CustomizationFormText = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_Arc_Title;
            this.arcLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.arcWorkspaceLayoutControl});
            this.arcLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.arcLayoutControlGroup.Name = "arcLayoutControlGroup";
            this.arcLayoutControlGroup.Size = new System.Drawing.Size(889, 855);
            this.arcLayoutControlGroup.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_Arc_Title;
            // 
            // arcWorkspaceLayoutControl
            // 
            this.arcWorkspaceLayoutControl.Control = this.layoutControl1;
            this.arcWorkspaceLayoutControl.CustomizationFormText = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_WorkspaceSettingsFor;
            this.arcWorkspaceLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.arcWorkspaceLayoutControl.Name = "arcWorkspaceLayoutControl";
            this.arcWorkspaceLayoutControl.Size = new System.Drawing.Size(889, 855);
            this.arcWorkspaceLayoutControl.Text = global::Lanvivio.Client.WSBClientV2.Properties.Resources.UPV_WorkspaceSettingsFor;
            this.arcWorkspaceLayoutControl.TextLocation = DevExpress.Utils.Locations.Top;
            this.arcWorkspaceLayoutControl.TextSize = new System.Drawing.Size(0, 0);
            this.arcWorkspaceLayoutControl.TextVisible = false;
            // 
            // ribbonPageGroup10
            // 
            this.ribbonPageGroup10.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup10.Name = "ribbonPageGroup10";
            this.ribbonPageGroup10.Text = "Skins";
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 255);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(588, 57);
            // 
            // workspaceListLookupLayout
            // 
            this.workspaceListLookupLayout.Control = this.workspaceLookupSettings;
            this.workspaceListLookupLayout.CustomizationFormText = "layoutControlItem14";
            this.workspaceListLookupLayout.Location = new System.Drawing.Point(519, 0);
            this.workspaceListLookupLayout.Name = "layoutControlItem14";
            this.workspaceListLookupLayout.Size = new System.Drawing.Size(69, 33);
            this.workspaceListLookupLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.workspaceListLookupLayout.TextSize = new System.Drawing.Size(0, 0);
            this.workspaceListLookupLayout.TextVisible = false;
            // 
            // PreferencesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 927);
            this.Controls.Add(this.preferencesLayout);
            this.IconOptions.Icon = global::Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(800, 700);
            this.Name = "PreferencesView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lanvivio Workspace Builder Options";
            this.Load += new System.EventHandler(this.PreferencesView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.preferencesLayout)).EndInit();
            this.preferencesLayout.ResumeLayout(false);
            this.preferencesLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookNfeelradioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.initialWorkspaceLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIWorkspaceItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveLinkRemappingTempPathButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FPAlerMoveContent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FPAlertAddContent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FPAlertPermissionMultiDocuments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FPAlertPasteFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FPAlertMoveDocuments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FPAlertMoveFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FPAlertNewFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FPAlertCopyFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileSplitModeRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SharedModePathTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.initialWSImageCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceTypeImageColl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workSpaceStartRadio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stagedSavePathButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startWithWindowsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncReportPathButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.downloadPathButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldsEnterCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShowPermissionsWarningCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkAutoSaveSyncJobs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkAllowConcurrentDocumentUploads.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkAllowConcurrentDocumentDownloads.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkUseNWBandwidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.remWorspaceSelCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesNfoldersRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.onlyFilesRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceLookupSettings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexTypeRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.individualFilesRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.remIndexSelCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.localFolderCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.replacementCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcWSLookupSettings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcWorspaceListLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.preProcessingLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.replacementLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinsRibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkEnableSendMeCopyOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.preferencesTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.generalLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stagedSavePathLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncReportPathLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.downloadPathLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFileSplitMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCustomFieldsEnterCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAutoSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConcurrentUploads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConcurrentDownloads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FPAlertSettingsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem35)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LCILinkRemappingTempFolderPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceStartOptionsLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.initialWSImageComboLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSharedModePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemConcurrentDownloads1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEnableSendMeACopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentWorkSpaceLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceCancelLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceApplyLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceRestoreDefaultLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wsContentOptionsLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.onlyFilesLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesNfoldersLayoutControls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.individualFilesLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexOptionsLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultIndexOptionLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemFor5XChooseSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualSettingsTabGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinsLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualOptionsEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualOKLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualCancelLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualApplyLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcWorkspaceLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceListLookupLayout)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
