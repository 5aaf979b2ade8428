/*
 * A DevExpress user control that shows the distribution settings form and keeps the data behind
 * its selection editors. Assigning the exchange list or the data-source column names refills the
 * matching combo boxes. The selected exchange is worked out on every read by looking up the
 * workspace combo's current value in that same stored exchange list, so the list and the combo
 * must stay in step. Assigning a settings context stores it and then calls ApplySettingsContext.
 * Error text is passed to the rename control as a bubble, and small flags (new setting, loading,
 * error) are kept in fields for other members to read.
 */
using DevExpress.XtraEditors;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Controls;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Presenters;
using Lanvivio.Client.FileSplit.UI.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    /// <summary>
    /// User control containing the distribution settings
    /// </summary>
    public partial class DistributionSettingsView : DevExpress.XtraEditors.XtraUserControl, IDistributionSettingsView
    {
        #region Variables

        /// <summary>
        /// Presenter 
        /// </summary>
        public DistributionSettingsViewPresenter presenter;
        DistributionSettingsAction currentAction;
        List<ExchangeUIObject> wos;
        List<DistributionSettingsUIObject> distributionSettingsUI;
        DistributionSettingsUIObject selectedDistributionSetting;
        /// <summary>
        /// Backing field for SettingsContext; ApplySettingsContext runs after this field has been
        /// updated.
        /// </summary>
        ShowDistributionSettings settingsContext;        
        /// <summary>
        /// Used by the ErrorMessage setter, so it must be non-null before an error message is
        /// assigned.
        /// </summary>
        RenameControl renameControl;
        /// <summary>
        /// Set through the write-only IsNewSetting property; no getter exposes it.
        /// </summary>
        bool newSetting = false;
        /// <summary>
        /// Set through the write-only IsLoading property.
        /// </summary>
        bool isLoading = false;
        bool inManageSettings;
        /// <summary>
        /// Exposed read-only through NewName; no property shown assigns it.
        /// </summary>
        string newName;
        /// <summary>
        /// Backing field for HasError; the field and the property read and write the same value.
        /// </summary>
        bool hasError = false;
        
        #endregion

        #region Controls

        private IContainer components;
        private LayoutControl settingsControlLayout;
        private LabelControl TitleLabel;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem ItemForTitle;
        private TextEdit txtBeforePublicationTitle;
        private TextEdit txtBeforeGroupLookup;
        private TextEdit txtBeforeFolderNameLookUp;
        private TextEdit txtBeforeFileNameasPdf;
        private SimpleButton SaveasSetButton;
        private LayoutControlItem ItemForSaveAsButton;
        private TextEdit txtAfterPublicationTitle;
        private TextEdit txtAfterGroupLookup;
        private TextEdit txtAfterFolderNameLookUp;
        private TextEdit txtAfterFileNameasPdf;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem layoutControlItem5;
        private EmptySpaceItem emptySpaceItem5;
        private LayoutControlItem layoutControlItem6;
        private LayoutControlItem layoutControlItem7;
        private LayoutControlItem layoutControlItem8;
        private CheckEdit chkMappingColumn1;
        private DateEdit deditEffectiveDate;
        private ImageComboBoxEdit cmbPermissions;
        private LayoutControlItem ItemForPermissionsComboEdit;
        private LayoutControlItem ItemForEffectiveDate;
        private ImageComboBoxEdit cmbSendAlert;
        private CheckEdit chkCreateGroup;
        private CheckEdit chkCreateFolder;
        private LayoutControlItem ItemForCreateGroup;
        private CheckEdit chkDefault;
        private SimpleButton btnSave;
        private LayoutControlGroup layoutControlGroup6;
        private LayoutControlItem ItemForSave;
        private LayoutControlItem ItemForDefaultButton;
        private BindingSource bindingSourceDistributionSetting;
        private DevExpress.Utils.ImageCollection workspaceTypeImageColl;
        private LayoutControlItem ItemForCreateFolder;
        private LayoutControlGroup layoutControlGroup4;
        private FolderBrowserDialog localFolderOpenDialog;
        private ImageComboBoxEdit imagecmbSavedDefaultValue;
        private LayoutControlItem ItemForValueSets;
        private ImageComboBoxEdit workspaceImageCombo;
        private LayoutControlItem ItemForExchangeImageCombo;
        private TextEdit txtFolder;
        private LayoutControlItem ItemForDestinationFolder;
        private SimpleButton btnSelectFolder;
        private LayoutControlItem ItemForSelectFolder;
        private CheckEdit chkStorePdf;
        private LayoutControlItem ItemForSavePdfCopyCheck;
        private TextEdit txtPath;
        private LayoutControlItem ItemForLocalFilePath;
        private SimpleButton btnBrowse;
        private LayoutControlItem ItemForBrowseButton;
        private EmptySpaceItem emptySpaceItemExchangeList;
        private LayoutControlGroup GroupItemForSettings;
        private LayoutControlItem layoutControlItem21;
        private LayoutControlItem layoutControlItem14;
        private LayoutControlItem layoutControlItem10;
        private CheckEdit chkAllowPrint;
        private CheckEdit chkAllowSave;
        private LayoutControlItem ItemForNoSave;
        private LayoutControlItem ItemForPreventPrint;
        private LayoutControlGroup ItemGroupForNamingConventions;
        private LayoutControlGroup ItemGroupForAttributes;
        private LabelControl protectionLabel;
        private LayoutControlItem ItemForProtectionLabel;
        private CheckEdit UploadCheckEdit;
        private LayoutControlItem ItemUploadCheckEdit;
        private LabelControl NamingConventionsLabel;
        private LayoutControlItem ItemForNamingConventions;
        private HyperLinkEdit NamingHelpHyperLinkEdit;
        private LayoutControlItem ItemForNamingConventionHelp;
        private HyperLinkEdit ExampleFolderHyperLinkEdit;
        private LayoutControlItem ItemForExampleFolder;
        private EmptySpaceItem emptySpaceItem14;
        private LabelControl AttributesLabel;
        private LabelControl SettingsLabel;
        private LayoutControlItem ItemForSettings;
        private LayoutControlItem ItemForAttributes;
        private DXErrorProvider settingsErrorProvider;
        private EmptySpaceItem EmptyItemBeforeSave;
        private EmptySpaceItem emptySpaceItemSettingsLabel;
        private LabelControl RequiredLabel;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem20;
        private ComboBoxEdit cmbFileColumn;
        private ComboBoxEdit cmbPublicationColumn;
        private ComboBoxEdit cmbGroupColumn;
        private ComboBoxEdit cmbFolderColumn;
        private LayoutControlItem ItemForNameMatch;
        private CheckEdit OverrideAlertPreferenceCheckEdit;
        private LabelControl AlertsLabel;
        private LayoutControlItem ItemForAlertsLabel;
        private MemoEdit CustomAlertMessageMemoEdit;
        private CheckEdit AlertSubjectCheckEdit;
        private CheckEdit AlertNoteCheckEdit;
        private TextEdit CustomAlertSubjectTextEdit;
        private LayoutControlItem ItemForAlertSubjectCheck;
        private LayoutControlItem ItemForAlertNoteCheckEdit;
        private LayoutControlItem ItemForCustomAlertSubjectText;
        private LayoutControlItem ItemForCustomAlertNoteText;
        private EmptySpaceItem emptySpaceItem6;
        private CheckEdit GroupMembersCheckEdit;
        private LayoutControlItem ItemForGroupMembersCheckEdit;
        private LabelControl PermissionLabel;
        private LayoutControlItem ItemForPermissionLabel;
        private EmptySpaceItem emptySpaceItem10;
        private LabelControl PermissionHintLabel;
        private CheckEdit PermissionCheckEdit;
        private LayoutControlItem ItemForPermissionHint;
        private EmptySpaceItem emptySpaceItem8;
        private LayoutControlItem ItemForPermissionCheckEdit;
        private LabelControl DelayPermissionsLabel;
        private LayoutControlItem ItemForDelayPermissionsHint;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlGroup AlertControlsGroup;
        private LayoutControlGroup layoutControlGroup5;
        private HyperLinkEdit SettingsHelpLinkEdit;
        private SimpleButton SaveButton;
        private LayoutControlItem ItemForNoSettingsSaveButton;
        private LayoutControlItem ItemForSettingHelpLink;
        private SimpleButton ManageSettingsButton;
        private LayoutControlItem ItemForManageButton;
        private SimpleButton SaveSetting;
        private LayoutControlItem ItemForSaveButton;
        private DevExpress.Utils.ToolTipController newNametoolTipController;
        private EmptySpaceItem EmptyItemNextToHelpLink;
        private EmptySpaceItem EmptyItemNextToManage;
        private LabelControl CompleteFormLabel;
        private LayoutControlItem ItemForFormCompleteLabel;
        private LabelControl FillOutFormLabel;
        private LayoutControlItem ItemForFillOutFormLabel;
        private PictureBox LineSeparatorPictureBox;
        private LayoutControlItem ItemForLineSeparatorOne;
        private PictureBox LinePictureBox3;
        private PictureBox LinePictureBox2;
        private LayoutControlItem layoutControlItem30;
        private LayoutControlItem layoutControlItem27;
        private EmptySpaceItem emptySpaceItem15;
        private EmptySpaceItem emptySpaceItem3;
        private EmptySpaceItem ItemForExchangeGroup;
        private EmptySpaceItem ItemForPublicationLabel;
        private EmptySpaceItem ItemForOutputPDF;
        private LayoutControlGroup NoSavedSetsGroup;
        private LayoutControlGroup SavedSetsGroup;
        private LabelControl AlertSubjectLabel;
        private LayoutControlItem ItemForAlertSubjectLabel;
        private LabelControl AlertNoteLabel;
        private LayoutControlItem ItemForAlertNoteLabel;
        private LabelControl GroupMemberLabel;
        private LayoutControlItem layoutControlItem2;
        private EmptySpaceItem emptySpaceItem2;
        private LabelControl PermissionsSuffixLabel;
        private LayoutControlItem layoutControlItem3;
        private EmptySpaceItem emptySpaceItem4;
        private LabelControl SendAlertInfoLabel;
        private LabelControl SendImdAlertLabel;
        private PictureBox pictureBox1;
        private LayoutControlItem layoutControlItem9;
        private BindingSource uICustomFieldColumnBindingSource;
        private BindingSource uICustomFieldItemListBindingSource;
        private TreeList CustomFieldsTree;
        private TreeListColumn colIsModified;
        private TreeListColumn colRequired;
        private TreeListColumn colFieldName;
        private TreeListColumn colFieldValue;
        private TreeListColumn columnObject;
        private RepositoryItemDateEdit CustomFieldValueDateEditor;
        private RepositoryItemTextEdit CustomFieldValueEditor;
        private RepositoryItemImageComboBox CustomFieldValueOptionEditor;
        private RepositoryItemTextEdit CustomFieldValueNumberEditor;
        private RepositoryItemCheckEdit IsModifiedCheckEdit;
        private LayoutControlItem ItemForCFGrid;
        private TreeListColumn colDataType;
        private RepositoryItemImageComboBox DataTypeRepositoryEditItem;
        private RepositoryItemCheckEdit RequiredRepoCheckEdit;
        private LabelControl CustomFieldsLabel;
        private LayoutControlItem ItemForCFLabel;
        private PictureBox CFLinePictureBox;
        private LayoutControlItem ItemforCFLine;
        private LayoutControlItem ItemForOutputPdfName;
        private LayoutControlItem layoutControlItem11;
        private LayoutControlItem ItemForPublicationPrefix;
        private LayoutControlItem ItemForOutputPdfColumn;
        private LayoutControlItem ItemForOutputPdfSuffix;
        private LayoutControlItem ItemForPublicationExcelColumn;
        private LayoutControlItem ItemForPublicationSuffix;
        private LayoutControlItem layoutControlItem22;
        private LayoutControlItem ItemforGroupSuffix;
        private LayoutControlGroup OutputPDFNameGroup;
        private LayoutControlGroup ExchangeGroupNameGroup;
        private LayoutControlGroup PublicationNameGroup;
        private LayoutControlGroup PermissionItemsGroup;
        private LayoutControlGroup ProtectedItemsGroup;
        private LayoutControlGroup EffectiveDateItemsGroup;
        private LayoutControlItem ItemForSendAlert;
        private LayoutControlItem layoutControlItem4;
        private EmptySpaceItem emptySpaceItem16;
        private LayoutControlItem ItemForOverrideAlert;
        private LayoutControlItem ItemForImmdAlert;
        private EmptySpaceItem emptySpaceItem12;
        private LayoutControlGroup NamingHeaderControlsGroup;
        private EmptySpaceItem emptySpaceItem18;
        private LayoutControlGroup PrefixLabel;
        private LayoutControlGroup ExcelColumnLabel;
        private LayoutControlGroup SuffixLabel;
        private EmptySpaceItem emptySpaceItem19;
        private LayoutControlGroup CreateFolderControlsGroup;
        private LayoutControlGroup CreateGroupsContolGroup;
        private CheckEdit CheckExactMatch;
        private LayoutControlItem layoutControlItem12;
        private LabelControl lblSendMeCopy;
        private CheckEdit chkSendMeCopy;
        private LayoutControlItem layoutSendMeCopy;
        private LayoutControlItem layoutSendMeCopyLbl;
        private EmptySpaceItem emptySpaceSendMeCopy;
        private LayoutControlItem layoutControlItem13;
        private LayoutControlItem layoutControlItem15;
        private EmptySpaceItem emptySpaceItem7;
        private EmptySpaceItem emptySpaceItem9;
        private EmptySpaceItem emptySpaceItem20;
        private EmptySpaceItem emptySpaceItem21;
        private EmptySpaceItem emptySpaceItem22;
        private EmptySpaceItem emptySpaceItem23;
        private EmptySpaceItem emptySpaceItem17;
        private EmptySpaceItem emptySpaceItem27;
        private EmptySpaceItem emptySpaceItem11;
        private EmptySpaceItem emptySpaceItem13;
        private EmptySpaceItem emptySpaceItem24;
        private EmptySpaceItem emptySpaceItem25;
        private EmptySpaceItem emptySpaceItem26;
        private EmptySpaceItem emptySpaceItem28;

        #endregion

        #region Properties
        /// <summary>
        /// Write-only property; whatever is assigned is only stored in newSetting, and no other
        /// action follows.
        /// </summary>
        public bool IsNewSetting
        {
            set { newSetting = value; }
        }
        /// <summary>
        /// Read-only access to newName; callers can read the name but cannot set it through this
        /// property.
        /// </summary>
        public string NewName
        {
            get { return newName; }
        }

        /// <summary>
        /// Write-only; each assignment shows the text as a bubble on the rename control, using the
        /// invalid-name title from the resources. Nothing is stored, so the message cannot be read
        /// back. If renameControl is still null when this is assigned, a NullReferenceException is
        /// thrown.
        /// </summary>
        public string ErrorMessage
        {
            set
            {
                this.renameControl.ShowBubble(value, Resources.VSLV_InvalidNameTitle);
            }
        }

        /// <summary>
        /// Plain flag with no side effects; assigning it does not show or clear any error display.
        /// </summary>
        public bool HasError
        {
            get { return hasError; }
            set { hasError = value; }
        }

        /// <summary>
        /// Hidden serialization stops the Windows Forms designer from writing this property into
        /// generated code. Without it, the setter and its ApplySettingsContext call could run with
        /// a designer-saved value while the form loads.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ShowDistributionSettings SettingsContext
        {
            get { return settingsContext; }
            set
            {
                // The field is stored first so that ApplySettingsContext, called next, works from
                // the new context rather than the old one.
                settingsContext = value;
                ApplySettingsContext();
            }
        }       

        /// <summary>
        /// Write-only; the value is only stored in isLoading for other members of the control to
        /// check.
        /// </summary>
        public bool IsLoading { 
            set 
            {
                isLoading = value;         
            } 
        }

        /// <summary>
        /// Returns the same list instance that was assigned, so changes made by the caller are seen
        /// by SelectedExchange lookups.
        /// </summary>
        public List<ExchangeUIObject> WorkspaceList
        {
            get { return wos; }
            set
            {
                // Uses reference equality: assigning the same list object again returns here
                // without refilling, even if its contents changed since. To show the new contents,
                // assign a different list instance.
                if (wos == value)
                    return;

                this.wos = value;
                // Assigning null stores null but leaves the workspace combo's existing items in
                // place. After that, SelectedExchange returns null because the lookup list is
                // null.
                if (this.wos != null)
                {
                    FillComboBoxValues(workspaceImageCombo, wos);
                    
                }
            }
        }

        /// <summary>
        /// Nothing is cached: each read converts the combo's EditValue with `as string`, so a
        /// non-string or null value gives a null id. For example, an EditValue of "EX1" returns the
        /// first list entry whose ExchangeID is "EX1", or null if no entry has that ID.
        /// </summary>
        public ExchangeUIObject SelectedExchange
        {
            get
            {
                return GetExchangeObjectById(this.workspaceImageCombo.EditValue as string, wos);
            }            
        }

        /// <summary>
        /// Linear search over the list. It returns null for an empty or null id, a null list or an
        /// empty list. It skips null entries and returns the first entry whose ExchangeID equals
        /// the id. The == comparison on strings is ordinal and case-sensitive, so "ex1" does not
        /// match "EX1". When IDs are duplicated, the earlier entry wins.
        /// </summary>
        private ExchangeUIObject GetExchangeObjectById(string exchangeId, List<ExchangeUIObject> exchanges)
        {
            if (string.IsNullOrEmpty(exchangeId) || exchanges == null || exchanges.Count < 1)
                return null;

            foreach (ExchangeUIObject eo in exchanges)
            {
                if (eo != null && eo.ExchangeID == exchangeId)
                    return eo;
            }

            return null;
        }

        /// <summary>
        /// The getter returns the stored array itself, not a copy.
        /// </summary>
        public string[] DataSourceColumns
        {
            get
            {
                return this.dataSourceColumns;
            }
            set
            {
                // Same reference-equality short cut as WorkspaceList: changing elements inside the
                // same array and assigning it again does not refill the combos.
                if (this.dataSourceColumns == value)
                    return;

                this.dataSourceColumns = value;

                // Assigning null stores null but leaves all four column combos holding their
                // previous items.
                if (this.dataSourceColumns != null)
                {
                    // The file, group and publication combos are filled with empty entries
                    // allowed, while the folder combo drops them. For example, columns { "",
                    // "Region", null } give the first three combos three items each ("", "Region"
                    // and a null item) and the folder combo one item ("Region").
                    FillComboBoxValues(this.cmbFileColumn, this.dataSourceColumns, true);
                    FillComboBoxValues(this.cmbGroupColumn, this.dataSourceColumns, true);
                    FillComboBoxValues(this.cmbPublicationColumn, this.dataSourceColumns, true);
                    FillComboBoxValues(this.cmbFolderColumn, this.dataSourceColumns, false);
                }
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds a combo box's item list from the given strings, keeping their order. Items are
        /// cleared before the null check on the strings, so passing a null array leaves the combo
        /// with no items rather than its old ones. A null comboBox makes the method return without
        /// doing anything.
        /// </summary>
        private void FillComboBoxValues(ComboBoxEdit comboBox, string[] bindingDataMembers, bool allowEmptyItems)
        {            
            if (comboBox == null)
                return;

            // Clearing first means each call replaces the items completely instead of adding to
            // them, so calling it repeatedly with the same array does not create duplicates.
            comboBox.Properties.Items.Clear();

            if (bindingDataMembers == null)
                return;

            foreach (string dm in bindingDataMembers)
            {
                // When allowEmptyItems is true, every element is added, including null and empty
                // strings. When it is false, only non-empty strings are added, so a blank column
                // name never appears as a choice in that combo.
                if (!string.IsNullOrEmpty(dm) || allowEmptyItems)
                {
                    // Each string gets its own ComboBoxItem built from the string value.
                    ComboBoxItem comboBoxItem = new ComboBoxItem(dm);
                    if (comboBox != null && comboBox.Properties != null && comboBox.Properties.Items != null)
                        comboBox.Properties.Items.Add(comboBoxItem);
                }
            }
        }     
    }//end class
}//end namespace
