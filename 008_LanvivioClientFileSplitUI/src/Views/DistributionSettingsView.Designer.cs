using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.StyleFormatConditions;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.Presenters.Interface;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Resources;
using Lanvivio.Client.UI.WorkspaceExplorers;
using DevExpress.XtraEditors;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    /// <summary>
    /// Distribution Settings view.
    /// </summary>
    public partial class DistributionSettingsView : DevExpress.XtraEditors.XtraUserControl, IDistributionSettingsView, IValueSetBase, IView
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Initialize the UI component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.settingsControlLayout = new DevExpress.XtraLayout.LayoutControl();
            this.CustomFieldsTree = new DevExpress.XtraTreeList.TreeList();
            this.colIsModified = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colRequired = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.RequiredRepoCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colFieldName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colFieldValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.columnObject = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDataType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.uICustomFieldItemListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.CustomFieldValueDateEditor = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.CustomFieldValueEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.CustomFieldValueOptionEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.CustomFieldValueNumberEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.IsModifiedCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.DataTypeRepositoryEditItem = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.SendImdAlertLabel = new DevExpress.XtraEditors.LabelControl();
            this.PermissionsSuffixLabel = new DevExpress.XtraEditors.LabelControl();
            this.AlertNoteLabel = new DevExpress.XtraEditors.LabelControl();
            this.SendAlertInfoLabel = new DevExpress.XtraEditors.LabelControl();
            this.AlertSubjectLabel = new DevExpress.XtraEditors.LabelControl();
            this.GroupMemberLabel = new DevExpress.XtraEditors.LabelControl();
            this.CFLinePictureBox = new System.Windows.Forms.PictureBox();
            this.LinePictureBox3 = new System.Windows.Forms.PictureBox();
            this.LinePictureBox2 = new System.Windows.Forms.PictureBox();
            this.FillOutFormLabel = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.CompleteFormLabel = new DevExpress.XtraEditors.LabelControl();
            this.LineSeparatorPictureBox = new System.Windows.Forms.PictureBox();
            this.PermissionHintLabel = new DevExpress.XtraEditors.LabelControl();
            this.CustomAlertMessageMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.bindingSourceDistributionSetting = new System.Windows.Forms.BindingSource(this.components);
            this.OverrideAlertPreferenceCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.cmbFolderColumn = new DevExpress.XtraEditors.ComboBoxEdit();
            this.DelayPermissionsLabel = new DevExpress.XtraEditors.LabelControl();
            this.cmbPublicationColumn = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbGroupColumn = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbFileColumn = new DevExpress.XtraEditors.ComboBoxEdit();
            this.SettingsLabel = new DevExpress.XtraEditors.LabelControl();
            this.ExampleFolderHyperLinkEdit = new DevExpress.XtraEditors.HyperLinkEdit();
            this.NamingHelpHyperLinkEdit = new DevExpress.XtraEditors.HyperLinkEdit();
            this.AttributesLabel = new DevExpress.XtraEditors.LabelControl();
            this.SettingsHelpLinkEdit = new DevExpress.XtraEditors.HyperLinkEdit();
            this.NamingConventionsLabel = new DevExpress.XtraEditors.LabelControl();
            this.CheckExactMatch = new DevExpress.XtraEditors.CheckEdit();
            this.UploadCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.protectionLabel = new DevExpress.XtraEditors.LabelControl();
            this.RequiredLabel = new DevExpress.XtraEditors.LabelControl();
            this.chkAllowPrint = new DevExpress.XtraEditors.CheckEdit();
            this.chkAllowSave = new DevExpress.XtraEditors.CheckEdit();
            this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.txtPath = new DevExpress.XtraEditors.TextEdit();
            this.AlertsLabel = new DevExpress.XtraEditors.LabelControl();
            this.btnSelectFolder = new DevExpress.XtraEditors.SimpleButton();
            this.PermissionLabel = new DevExpress.XtraEditors.LabelControl();
            this.SaveButton = new DevExpress.XtraEditors.SimpleButton();
            this.CustomFieldsLabel = new DevExpress.XtraEditors.LabelControl();
            this.GroupMembersCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.txtFolder = new DevExpress.XtraEditors.TextEdit();
            this.workspaceImageCombo = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.workspaceTypeImageColl = new DevExpress.Utils.ImageCollection(this.components);
            this.imagecmbSavedDefaultValue = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.chkStorePdf = new DevExpress.XtraEditors.CheckEdit();
            this.chkDefault = new DevExpress.XtraEditors.CheckEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.chkCreateGroup = new DevExpress.XtraEditors.CheckEdit();
            this.PermissionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.chkCreateFolder = new DevExpress.XtraEditors.CheckEdit();
            this.deditEffectiveDate = new DevExpress.XtraEditors.DateEdit();
            this.chkMappingColumn1 = new DevExpress.XtraEditors.CheckEdit();
            this.cmbSendAlert = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.AlertSubjectCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.cmbPermissions = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.txtAfterPublicationTitle = new DevExpress.XtraEditors.TextEdit();
            this.txtAfterGroupLookup = new DevExpress.XtraEditors.TextEdit();
            this.AlertNoteCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.txtAfterFolderNameLookUp = new DevExpress.XtraEditors.TextEdit();
            this.txtAfterFileNameasPdf = new DevExpress.XtraEditors.TextEdit();
            this.txtBeforePublicationTitle = new DevExpress.XtraEditors.TextEdit();
            this.txtBeforeGroupLookup = new DevExpress.XtraEditors.TextEdit();
            this.txtBeforeFolderNameLookUp = new DevExpress.XtraEditors.TextEdit();
            this.txtBeforeFileNameasPdf = new DevExpress.XtraEditors.TextEdit();
            this.SaveasSetButton = new DevExpress.XtraEditors.SimpleButton();
            this.TitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.ManageSettingsButton = new DevExpress.XtraEditors.SimpleButton();
            this.CustomAlertSubjectTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.SaveSetting = new DevExpress.XtraEditors.SimpleButton();
            this.ItemForTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForSettings = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemSettingsLabel = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForDefaultButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForLineSeparatorOne = new DevExpress.XtraLayout.LayoutControlItem();
            this.NoSavedSetsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForFormCompleteLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForNoSettingsSaveButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSettingHelpLink = new DevExpress.XtraLayout.LayoutControlItem();
            this.EmptyItemNextToHelpLink = new DevExpress.XtraLayout.EmptySpaceItem();
            this.SavedSetsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForFillOutFormLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForValueSets = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSaveButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSaveAsButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForManageButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.EmptyItemNextToManage = new DevExpress.XtraLayout.EmptySpaceItem();
            this.GroupItemForSettings = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemUploadCheckEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForExchangeImageCombo = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemExchangeList = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForDestinationFolder = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForNameMatch = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSelectFolder = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForExampleFolder = new DevExpress.XtraLayout.LayoutControlItem();
            this.EmptyItemForSavePDFCopy = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForSavePdfCopyCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForLocalFilePath = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForBrowseButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem17 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemGroupForNamingConventions = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ExchangeGroupNameGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForExchangeGroup = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemforGroupSuffix = new DevExpress.XtraLayout.LayoutControlItem();
            this.PublicationNameGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForPublicationLabel = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForPublicationPrefix = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPublicationExcelColumn = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPublicationSuffix = new DevExpress.XtraLayout.LayoutControlItem();
            this.NamingHeaderControlsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem18 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.PrefixLabel = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ExcelColumnLabel = new DevExpress.XtraLayout.LayoutControlGroup();
            this.SuffixLabel = new DevExpress.XtraLayout.LayoutControlGroup();
            this.OutputPDFNameGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForOutputPdfSuffix = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForOutputPdfColumn = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForOutputPdfName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForOutputPDF = new DevExpress.XtraLayout.EmptySpaceItem();
            this.CreateFolderControlsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForCreateFolder = new DevExpress.XtraLayout.LayoutControlItem();
            this.CreateGroupsContolGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForCreateGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem19 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemGroupForAttributes = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.EmptyItemBeforeSave = new DevExpress.XtraLayout.EmptySpaceItem();
            this.AlertControlsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForAlertSubjectCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCustomAlertSubjectText = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCustomAlertNoteText = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForAlertNoteCheckEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForAlertSubjectLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForAlertNoteLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSendAlert = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem16 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForOverrideAlert = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForImmdAlert = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem12 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemforCFLine = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForAlertsLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCFGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForCFLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.EffectiveDateItemsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForEffectiveDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.PermissionItemsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForPermissionLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem11 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForDelayPermissionsHint = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPermissionCheckEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem13 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPermissionsComboEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForGroupMembersCheckEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForPermissionHint = new DevExpress.XtraLayout.LayoutControlItem();
            this.ProtectedItemsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForProtectionLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForNoSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForPreventPrint = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem15 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForAttributes = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForNamingConventions = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForNamingConventionHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem14 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.localFolderOpenDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.settingsErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.newNametoolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.uICustomFieldColumnBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.settingsControlLayout)).BeginInit();
            this.settingsControlLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldsTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredRepoCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICustomFieldItemListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueDateEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueDateEditor.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueOptionEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueNumberEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsModifiedCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataTypeRepositoryEditItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CFLinePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LinePictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LinePictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LineSeparatorPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertMessageMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDistributionSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverrideAlertPreferenceCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFolderColumn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPublicationColumn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGroupColumn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFileColumn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExampleFolderHyperLinkEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NamingHelpHyperLinkEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsHelpLinkEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckExactMatch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UploadCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowSave.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupMembersCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceImageCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceTypeImageColl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagecmbSavedDefaultValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkStorePdf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefault.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deditEffectiveDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deditEffectiveDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMappingColumn1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSendAlert.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertSubjectCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPermissions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAfterPublicationTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAfterGroupLookup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertNoteCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAfterFolderNameLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAfterFileNameasPdf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBeforePublicationTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBeforeGroupLookup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBeforeFolderNameLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBeforeFileNameasPdf.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertSubjectTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemSettingsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDefaultButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLineSeparatorOne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NoSavedSetsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFormCompleteLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNoSettingsSaveButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSettingHelpLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptyItemNextToHelpLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SavedSetsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFillOutFormLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForValueSets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSaveButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSaveAsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForManageButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptyItemNextToManage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupItemForSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemUploadCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExchangeImageCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemExchangeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDestinationFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNameMatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSelectFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExampleFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptyItemForSavePDFCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSavePdfCopyCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLocalFilePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBrowseButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemGroupForNamingConventions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeGroupNameGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExchangeGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemforGroupSuffix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PublicationNameGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPublicationLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPublicationPrefix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPublicationExcelColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPublicationSuffix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NamingHeaderControlsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrefixLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExcelColumnLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SuffixLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputPDFNameGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOutputPdfSuffix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOutputPdfColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOutputPdfName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOutputPDF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateFolderControlsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCreateFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateGroupsContolGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCreateGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemGroupForAttributes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptyItemBeforeSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertControlsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertSubjectCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCustomAlertSubjectText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCustomAlertNoteText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertNoteCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertSubjectLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertNoteLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSendAlert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOverrideAlert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForImmdAlert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemforCFLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCFGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCFLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EffectiveDateItemsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEffectiveDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionItemsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermissionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDelayPermissionsHint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermissionCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermissionsComboEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupMembersCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermissionHint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProtectedItemsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProtectionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNoSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPreventPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAttributes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNamingConventions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNamingConventionHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICustomFieldColumnBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // settingsControlLayout
            // 
            this.settingsControlLayout.Controls.Add(this.CustomFieldsTree);
            this.settingsControlLayout.Controls.Add(this.SendImdAlertLabel);
            this.settingsControlLayout.Controls.Add(this.PermissionsSuffixLabel);
            this.settingsControlLayout.Controls.Add(this.AlertNoteLabel);
            this.settingsControlLayout.Controls.Add(this.SendAlertInfoLabel);
            this.settingsControlLayout.Controls.Add(this.AlertSubjectLabel);
            this.settingsControlLayout.Controls.Add(this.GroupMemberLabel);
            this.settingsControlLayout.Controls.Add(this.CFLinePictureBox);
            this.settingsControlLayout.Controls.Add(this.LinePictureBox3);
            this.settingsControlLayout.Controls.Add(this.LinePictureBox2);
            this.settingsControlLayout.Controls.Add(this.FillOutFormLabel);
            this.settingsControlLayout.Controls.Add(this.pictureBox1);
            this.settingsControlLayout.Controls.Add(this.CompleteFormLabel);
            this.settingsControlLayout.Controls.Add(this.LineSeparatorPictureBox);
            this.settingsControlLayout.Controls.Add(this.PermissionHintLabel);
            this.settingsControlLayout.Controls.Add(this.CustomAlertMessageMemoEdit);
            this.settingsControlLayout.Controls.Add(this.OverrideAlertPreferenceCheckEdit);
            this.settingsControlLayout.Controls.Add(this.cmbFolderColumn);
            this.settingsControlLayout.Controls.Add(this.DelayPermissionsLabel);
            this.settingsControlLayout.Controls.Add(this.cmbPublicationColumn);
            this.settingsControlLayout.Controls.Add(this.cmbGroupColumn);
            this.settingsControlLayout.Controls.Add(this.cmbFileColumn);
            this.settingsControlLayout.Controls.Add(this.SettingsLabel);
            this.settingsControlLayout.Controls.Add(this.ExampleFolderHyperLinkEdit);
            this.settingsControlLayout.Controls.Add(this.NamingHelpHyperLinkEdit);
            this.settingsControlLayout.Controls.Add(this.AttributesLabel);
            this.settingsControlLayout.Controls.Add(this.SettingsHelpLinkEdit);
            this.settingsControlLayout.Controls.Add(this.NamingConventionsLabel);
            this.settingsControlLayout.Controls.Add(this.CheckExactMatch);
            this.settingsControlLayout.Controls.Add(this.UploadCheckEdit);
            this.settingsControlLayout.Controls.Add(this.protectionLabel);
            this.settingsControlLayout.Controls.Add(this.RequiredLabel);
            this.settingsControlLayout.Controls.Add(this.chkAllowPrint);
            this.settingsControlLayout.Controls.Add(this.chkAllowSave);
            this.settingsControlLayout.Controls.Add(this.btnBrowse);
            this.settingsControlLayout.Controls.Add(this.txtPath);
            this.settingsControlLayout.Controls.Add(this.AlertsLabel);
            this.settingsControlLayout.Controls.Add(this.btnSelectFolder);
            this.settingsControlLayout.Controls.Add(this.PermissionLabel);
            this.settingsControlLayout.Controls.Add(this.SaveButton);
            this.settingsControlLayout.Controls.Add(this.CustomFieldsLabel);
            this.settingsControlLayout.Controls.Add(this.GroupMembersCheckEdit);
            this.settingsControlLayout.Controls.Add(this.txtFolder);
            this.settingsControlLayout.Controls.Add(this.workspaceImageCombo);
            this.settingsControlLayout.Controls.Add(this.imagecmbSavedDefaultValue);
            this.settingsControlLayout.Controls.Add(this.chkStorePdf);
            this.settingsControlLayout.Controls.Add(this.chkDefault);
            this.settingsControlLayout.Controls.Add(this.btnSave);
            this.settingsControlLayout.Controls.Add(this.chkCreateGroup);
            this.settingsControlLayout.Controls.Add(this.PermissionCheckEdit);
            this.settingsControlLayout.Controls.Add(this.chkCreateFolder);
            this.settingsControlLayout.Controls.Add(this.deditEffectiveDate);
            this.settingsControlLayout.Controls.Add(this.chkMappingColumn1);
            this.settingsControlLayout.Controls.Add(this.cmbSendAlert);
            this.settingsControlLayout.Controls.Add(this.AlertSubjectCheckEdit);
            this.settingsControlLayout.Controls.Add(this.cmbPermissions);
            this.settingsControlLayout.Controls.Add(this.txtAfterPublicationTitle);
            this.settingsControlLayout.Controls.Add(this.txtAfterGroupLookup);
            this.settingsControlLayout.Controls.Add(this.AlertNoteCheckEdit);
            this.settingsControlLayout.Controls.Add(this.txtAfterFolderNameLookUp);
            this.settingsControlLayout.Controls.Add(this.txtAfterFileNameasPdf);
            this.settingsControlLayout.Controls.Add(this.txtBeforePublicationTitle);
            this.settingsControlLayout.Controls.Add(this.txtBeforeGroupLookup);
            this.settingsControlLayout.Controls.Add(this.txtBeforeFolderNameLookUp);
            this.settingsControlLayout.Controls.Add(this.txtBeforeFileNameasPdf);
            this.settingsControlLayout.Controls.Add(this.SaveasSetButton);
            this.settingsControlLayout.Controls.Add(this.TitleLabel);
            this.settingsControlLayout.Controls.Add(this.ManageSettingsButton);
            this.settingsControlLayout.Controls.Add(this.CustomAlertSubjectTextEdit);
            this.settingsControlLayout.Controls.Add(this.SaveSetting);
            this.settingsControlLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsControlLayout.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForTitle,
            this.layoutControlItem10,
            this.layoutControlItem21,
            this.layoutControlItem14});
            this.settingsControlLayout.Location = new System.Drawing.Point(0, 0);
            this.settingsControlLayout.Margin = new System.Windows.Forms.Padding(4);
            this.settingsControlLayout.Name = "settingsControlLayout";
            this.settingsControlLayout.Root = this.layoutControlGroup1;
            this.settingsControlLayout.Size = new System.Drawing.Size(900, 1462);
            this.settingsControlLayout.TabIndex = 0;
            this.settingsControlLayout.Text = "layoutControl1";
            // 
            // CustomFieldsTree
            // 
            this.CustomFieldsTree.Appearance.Empty.BackColor = System.Drawing.Color.Transparent;
            this.CustomFieldsTree.Appearance.Empty.Options.UseBackColor = true;
            this.CustomFieldsTree.Appearance.EvenRow.BackColor = System.Drawing.Color.Transparent;
            this.CustomFieldsTree.Appearance.EvenRow.Options.UseBackColor = true;
            this.CustomFieldsTree.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.Highlight;
            this.CustomFieldsTree.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            this.CustomFieldsTree.Appearance.FocusedCell.Options.UseBackColor = true;
            this.CustomFieldsTree.Appearance.FocusedCell.Options.UseForeColor = true;
            this.CustomFieldsTree.Appearance.HeaderPanel.BackColor = System.Drawing.Color.Transparent;
            this.CustomFieldsTree.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.CustomFieldsTree.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.CustomFieldsTree.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.CustomFieldsTree.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.CustomFieldsTree.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.CustomFieldsTree.Appearance.Row.BackColor = System.Drawing.Color.Transparent;
            this.CustomFieldsTree.Appearance.Row.Options.UseBackColor = true;
            this.CustomFieldsTree.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.CustomFieldsTree.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.CustomFieldsTree.Appearance.SelectedRow.Options.UseBackColor = true;
            this.CustomFieldsTree.Appearance.SelectedRow.Options.UseForeColor = true;
            this.CustomFieldsTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colIsModified,
            this.colRequired,
            this.colFieldName,
            this.colFieldValue,
            this.columnObject,
            this.colDataType});
            this.CustomFieldsTree.DataSource = this.uICustomFieldItemListBindingSource;
            this.CustomFieldsTree.Location = new System.Drawing.Point(2, 785);
            this.CustomFieldsTree.Margin = new System.Windows.Forms.Padding(4);
            this.CustomFieldsTree.Name = "CustomFieldsTree";
            this.CustomFieldsTree.OptionsBehavior.AutoPopulateColumns = false;
            this.CustomFieldsTree.OptionsMenu.EnableColumnMenu = false;
            this.CustomFieldsTree.OptionsMenu.EnableFooterMenu = false;
            this.CustomFieldsTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.CustomFieldsTree.OptionsSelection.InvertSelection = true;
            this.CustomFieldsTree.OptionsView.AutoWidth = false;
            this.CustomFieldsTree.OptionsView.ShowFocusedFrame = false;
            this.CustomFieldsTree.OptionsView.ShowIndicator = false;
            this.CustomFieldsTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.CustomFieldValueDateEditor,
            this.CustomFieldValueEditor,
            this.CustomFieldValueOptionEditor,
            this.CustomFieldValueNumberEditor,
            this.IsModifiedCheckEdit,
            this.DataTypeRepositoryEditItem,
            this.RequiredRepoCheckEdit});
            this.CustomFieldsTree.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            this.CustomFieldsTree.Size = new System.Drawing.Size(897, 278);
            this.CustomFieldsTree.TabIndex = 80;
            this.CustomFieldsTree.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.CustomFieldsGrid_CustomNodeCellEdit);
            this.CustomFieldsTree.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.CustomFieldsGrid_NodeCellStyle);
            this.CustomFieldsTree.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.CustomFieldsGrid_CustomDrawNodeIndicator);
            this.CustomFieldsTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.CustomFieldsTree_CustomDrawNodeCell);
            this.CustomFieldsTree.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.CustomFieldsGrid_ShowingEditor);
            this.CustomFieldsTree.Click += new System.EventHandler(this.CustomFieldsGrid_Click);
            // 
            // colIsModified
            // 
            this.colIsModified.FieldName = "IsModified";
            this.colIsModified.MinWidth = 19;
            this.colIsModified.Name = "colIsModified";
            this.colIsModified.Width = 19;
            // 
            // colRequired
            // 
            this.colRequired.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.colRequired.AppearanceCell.ForeColor = System.Drawing.Color.Red;
            this.colRequired.AppearanceCell.Options.UseFont = true;
            this.colRequired.AppearanceCell.Options.UseForeColor = true;
            this.colRequired.AppearanceCell.Options.UseTextOptions = true;
            this.colRequired.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colRequired.Caption = "Required";
            this.colRequired.ColumnEdit = this.RequiredRepoCheckEdit;
            this.colRequired.FieldName = "Required";
            this.colRequired.Name = "colRequired";
            this.colRequired.OptionsColumn.AllowEdit = false;
            this.colRequired.OptionsColumn.ReadOnly = true;
            this.colRequired.Visible = true;
            this.colRequired.VisibleIndex = 1;
            // 
            // RequiredRepoCheckEdit
            // 
            this.RequiredRepoCheckEdit.AutoHeight = false;
            this.RequiredRepoCheckEdit.Name = "RequiredRepoCheckEdit";
            // 
            // colFieldName
            // 
            this.colFieldName.Caption = "Name";
            this.colFieldName.FieldName = "FieldName";
            this.colFieldName.Name = "colFieldName";
            this.colFieldName.OptionsColumn.AllowEdit = false;
            this.colFieldName.OptionsColumn.ReadOnly = true;
            this.colFieldName.Visible = true;
            this.colFieldName.VisibleIndex = 0;
            this.colFieldName.Width = 348;
            // 
            // colFieldValue
            // 
            this.colFieldValue.Caption = "Value";
            this.colFieldValue.FieldName = "FieldValue";
            this.colFieldValue.Name = "colFieldValue";
            this.colFieldValue.Visible = true;
            this.colFieldValue.VisibleIndex = 2;
            this.colFieldValue.Width = 280;
            // 
            // columnObject
            // 
            this.columnObject.Name = "columnObject";
            // 
            // colDataType
            // 
            this.colDataType.Caption = "Type";
            this.colDataType.FieldName = "DataType";
            this.colDataType.Name = "colDataType";
            this.colDataType.OptionsColumn.AllowEdit = false;
            this.colDataType.OptionsColumn.ReadOnly = true;
            this.colDataType.Visible = true;
            this.colDataType.VisibleIndex = 3;
            // 
            // CustomFieldValueDateEditor
            // 
            this.CustomFieldValueDateEditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.CustomFieldValueDateEditor.AutoHeight = false;
            this.CustomFieldValueDateEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CustomFieldValueDateEditor.Name = "CustomFieldValueDateEditor";
            this.CustomFieldValueDateEditor.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.CustomFieldValueDateEditor.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.CustomFieldValueDateEditor_CloseUp);
            // 
            // CustomFieldValueEditor
            // 
            this.CustomFieldValueEditor.AutoHeight = false;
            this.CustomFieldValueEditor.Name = "CustomFieldValueEditor";
            // 
            // CustomFieldValueOptionEditor
            // 
            this.CustomFieldValueOptionEditor.AutoHeight = false;
            this.CustomFieldValueOptionEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CustomFieldValueOptionEditor.Name = "CustomFieldValueOptionEditor";
            this.CustomFieldValueOptionEditor.SelectedIndexChanged += new System.EventHandler(this.CustomFieldValueOptionEditor_SelectedIndexChanged);
            // 
            // CustomFieldValueNumberEditor
            // 
            this.CustomFieldValueNumberEditor.AutoHeight = false;
            this.CustomFieldValueNumberEditor.Mask.EditMask = "([0-9])?+(\\.[0-9]*)?";
            this.CustomFieldValueNumberEditor.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.CustomFieldValueNumberEditor.Mask.ShowPlaceHolders = false;
            this.CustomFieldValueNumberEditor.Name = "CustomFieldValueNumberEditor";
            this.CustomFieldValueNumberEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CustomFieldValueNumberEditor_KeyDown);
            // 
            // IsModifiedCheckEdit
            // 
            this.IsModifiedCheckEdit.AutoHeight = false;
            this.IsModifiedCheckEdit.Name = "IsModifiedCheckEdit";
            // 
            // DataTypeRepositoryEditItem
            // 
            this.DataTypeRepositoryEditItem.AutoHeight = false;
            this.DataTypeRepositoryEditItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DataTypeRepositoryEditItem.Name = "DataTypeRepositoryEditItem";
            // 
            // SendImdAlertLabel
            // 
            this.SendImdAlertLabel.Location = new System.Drawing.Point(495, 1287);
            this.SendImdAlertLabel.Margin = new System.Windows.Forms.Padding(4);
            this.SendImdAlertLabel.Name = "SendImdAlertLabel";
            this.SendImdAlertLabel.Size = new System.Drawing.Size(348, 19);
            this.SendImdAlertLabel.TabIndex = 79;
            // 
            // PermissionsSuffixLabel
            // 
            this.PermissionsSuffixLabel.Location = new System.Drawing.Point(411, 581);
            this.PermissionsSuffixLabel.Margin = new System.Windows.Forms.Padding(4);
            this.PermissionsSuffixLabel.Name = "PermissionsSuffixLabel";
            this.PermissionsSuffixLabel.Size = new System.Drawing.Size(21, 19);
            this.PermissionsSuffixLabel.TabIndex = 77;
            this.PermissionsSuffixLabel.Text = "file";
            // 
            // AlertNoteLabel
            // 
            this.AlertNoteLabel.Location = new System.Drawing.Point(61, 1350);
            this.AlertNoteLabel.Margin = new System.Windows.Forms.Padding(4);
            this.AlertNoteLabel.Name = "AlertNoteLabel";
            this.AlertNoteLabel.Size = new System.Drawing.Size(172, 19);
            this.AlertNoteLabel.TabIndex = 75;
            this.AlertNoteLabel.Text = "use default Message text";
            // 
            // SendAlertInfoLabel
            // 
            this.SendAlertInfoLabel.AutoEllipsis = true;
            this.SendAlertInfoLabel.Location = new System.Drawing.Point(107, 1287);
            this.SendAlertInfoLabel.Margin = new System.Windows.Forms.Padding(4);
            this.SendAlertInfoLabel.Name = "SendAlertInfoLabel";
            this.SendAlertInfoLabel.Size = new System.Drawing.Size(332, 19);
            this.SendAlertInfoLabel.TabIndex = 78;
            // 
            // AlertSubjectLabel
            // 
            this.AlertSubjectLabel.Location = new System.Drawing.Point(61, 1318);
            this.AlertSubjectLabel.Margin = new System.Windows.Forms.Padding(4);
            this.AlertSubjectLabel.Name = "AlertSubjectLabel";
            this.AlertSubjectLabel.Size = new System.Drawing.Size(165, 19);
            this.AlertSubjectLabel.TabIndex = 73;
            this.AlertSubjectLabel.Text = "use default Subject text";
            this.AlertSubjectLabel.Visible = false;
            // 
            // GroupMemberLabel
            // 
            this.GroupMemberLabel.Location = new System.Drawing.Point(133, 581);
            this.GroupMemberLabel.Margin = new System.Windows.Forms.Padding(4);
            this.GroupMemberLabel.Name = "GroupMemberLabel";
            this.GroupMemberLabel.Size = new System.Drawing.Size(174, 19);
            this.GroupMemberLabel.TabIndex = 76;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
        #endregion
    }
}
