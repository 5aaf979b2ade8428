/*
 * Sets up the distribution settings user control and turns user actions and presenter input into
 * control state. The parameterless constructor localizes every label, builds the exact-match
 * tooltip, caps the alert text lengths, fills the data type combo and flattens the layout
 * appearance. Button handlers record a DistributionSettingsAction in CurrentAction and then raise
 * ProcessAction, so subscribers read CurrentAction to learn what was asked. Assigning the saved
 * settings list refills the value sets, and selecting a setting rebinds the form and finds its
 * combo position by Name. The Show* setters switch layout groups on or off, and most of them force
 * a group visible when the selected setting has an empty ExchangeID.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Controls;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Models;
using Lanvivio.Client.FileSplit.UI.Presenters;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lanvivio.Client.FileSplit.UI.Views
{
	public partial class DistributionSettingsView : DevExpress.XtraEditors.XtraUserControl, IDistributionSettingsView, IValueSetBase, IView
	{
		#region Private Members

		/// <summary>
		/// Starts as an empty array, so reading it before assignment yields zero columns rather
		/// than null.
		/// </summary>
		private string[] dataSourceColumns = new string[0];

		/// <summary>
		/// Raised by the button handlers only after CurrentAction has been set, so a subscriber can
		/// switch on CurrentAction to decide what to do.
		/// </summary>
		public event System.EventHandler<System.EventArgs> ProcessAction;

		#endregion Private Members

		#region Constructors

		public DistributionSettingsView()
		{
			InitializeComponent();

			// Created after InitializeComponent, so the presenter receives a view whose designer
			// controls already exist.
			presenter = new DistributionSettingsViewPresenter(this);
			settingsControlLayout.AllowCustomizationMenu = false;

			ItemForNameMatch.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_NameMatch;
			PrefixLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Prefix;
			ExcelColumnLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_ExcelColumn;
			SuffixLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Suffix;

			SaveasSetButton.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_SaveAsDefault;
			chkStorePdf.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Yes;
			btnSelectFolder.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Select;
			SettingsLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Settings;
			btnBrowse.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Browse;
			NamingConventionsLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_NamingConventions;
			RequiredLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Required;

			chkCreateFolder.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Yes;
			chkCreateGroup.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Yes;
			UploadCheckEdit.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Yes;

			AttributesLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Attributes;
			protectionLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Protection;

			btnSave.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Save;
			SaveButton.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Save;
			SaveSetting.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Save;

			// These replace the DSV_Yes texts given earlier to the same check boxes; only the last
			// assignment stays, so chkStorePdf shows DSV_SaveLocally and UploadCheckEdit shows
			// DSV_Upload.
			UploadCheckEdit.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Upload;
			SendImdAlertLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_OverrideAlertPreference;
			chkStorePdf.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_SaveLocally;
			chkCreateFolder.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_CreateFolder;
			chkCreateGroup.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_CreateGroup;
			ItemForNameMatch.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_NameMatch;
			NamingHelpHyperLinkEdit.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_LearnMore;
			ExampleFolderHyperLinkEdit.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_LearnMore;
			SettingsHelpLinkEdit.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_SettingsHelpLinkTitle;
			AlertNoteLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_UseDefaultAlertNote;
			CustomFieldsLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_CustomFields;
			AlertSubjectLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_UseDefaultAlertSubject;
			lblSendMeCopy.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_SendMeACopy;
			GroupMemberLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_AssignPermissionsPrefix;
			PermissionsSuffixLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_AssignPermissionsSuffix;
			DelayPermissionsLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_AssignPermissionOnExecHint;
			PermissionCheckEdit.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_AssignPermissionOnExec;
			PermissionHintLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_AssignPermissionHint;
			
			// The handler hooked below lets name validation requests from this rename control
			// reach OnValidateNameRequested.
			renameControl = new RenameControl();

			//Control Labels for output PDF name section
			ItemForOutputPDF.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_FileNameAsPdf;

			//Control label for exchange group name
			ItemForExchangeGroup.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_GroupLookup;

			//Publication name label
			ItemForPublicationLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_PublicationTitle;

			//Permission label
			PermissionLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Permission;

			//Fill out form grid header
			CompleteFormLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_CompleteFormHint;

			//Manage Settings button
			ManageSettingsButton.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Manage;

			//Fill out form label
			FillOutFormLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_FillForm;

			//Section for alerts
			AlertsLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_Alerts;
			SendAlertInfoLabel.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.EDISC_SendAlert;

			//Exact Match
			CheckExactMatch.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_ExactMatch;

			// The title and body go into the setup args first, and Setup copies them into the
			// tooltip before it is attached to the exact-match check box.
			SuperToolTip superToolTip = new SuperToolTip();
			SuperToolTipSetupArgs superToolTipSetupArgs = new SuperToolTipSetupArgs();
			superToolTipSetupArgs.Title.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_ExactMatchTipHeader;
			superToolTipSetupArgs.Contents.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.DSV_ExactMatchTipDesc;
			superToolTip.Setup(superToolTipSetupArgs);
			CheckExactMatch.SuperTip = superToolTip;

			//Sets the maximum length of custom alert subject
			CustomAlertSubjectTextEdit.Properties.MaxLength = AlertDetailsValidation.AlertSubjectMaxLength;

			//Sets the maximum length of custom alert message
			CustomAlertMessageMemoEdit.Properties.MaxLength = AlertDetailsValidation.AlertMessageMaxLength;

			// Hooked after MaxLength is set, so the handler sees edits to the alert message before
			// they are committed.
			CustomAlertMessageMemoEdit.EditValueChanging += CustomAlertMessageMemoEdit_EditValueChanging;

			if (renameControl != null)
				renameControl.ValidateName += OnValidateNameRequested;

			/* No need to display if no sets are saved */
			NoSavedSetsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// Both saved-set groups start hidden and are only shown once saved sets are handled
			// elsewhere in the class.
			SavedSetsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

			// Cleared first so items from the designer are not duplicated. Each item uses the
			// localized enum string as both display text and value, with image indexes 0 to 3
			// following the order None, DATE, DATETIME, NUMBER.
			DataTypeRepositoryEditItem.Items.Clear();
			DataTypeRepositoryEditItem.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DataTypes.None), ILResources.GetEnumString(DataTypes.None), 0));
			DataTypeRepositoryEditItem.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DataTypes.DATE), ILResources.GetEnumString(DataTypes.DATE), 1));
			DataTypeRepositoryEditItem.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DataTypes.DATETIME), ILResources.GetEnumString(DataTypes.DATETIME), 2));
			DataTypeRepositoryEditItem.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(DataTypes.NUMBER), ILResources.GetEnumString(DataTypes.NUMBER), 3));

			// Setting BackColor2 to Empty removes the gradient, so rows, header and empty area all
			// take the control's own background color.
			CustomFieldsTree.Appearance.Row.BackColor2 = System.Drawing.Color.Empty;
			CustomFieldsTree.Appearance.Row.BackColor = this.BackColor;

			CustomFieldsTree.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.Empty;
			CustomFieldsTree.Appearance.HeaderPanel.BackColor = this.BackColor;

			CustomFieldsTree.Appearance.Empty.BackColor2 = System.Drawing.Color.Empty;
			CustomFieldsTree.Appearance.Empty.BackColor = this.BackColor;

			// Hiding group borders lets these groups sit in the layout without visible frames.
			layoutControlGroup1.GroupBordersVisible = false;
			EffectiveDateItemsGroup.GroupBordersVisible = false;
			ProtectedItemsGroup.GroupBordersVisible = false;
			AlertControlsGroup.GroupBordersVisible = false;
            OutputPDFNameGroup.GroupBordersVisible = false;

			// Appended in this order, so the secured workspace image always follows the plain
			// HTML-enabled one in the collection.
			workspaceTypeImageColl.AddImage(Lanvivio.Client.FileSplit.UI.Properties.Resources.HtmlEnabledWorkspace);
			workspaceTypeImageColl.AddImage(Lanvivio.Client.FileSplit.UI.Properties.Resources.HtmlEnabledSecuredArcWorkspace);
		}

		/// <summary>
		/// Used when a ShowDistributionSettings context is supplied. Only the presenter, the
		/// context and the workspace images are set up here; none of the label localization,
		/// tooltip, length limits or combo setup from the parameterless constructor runs on this
		/// path.
		/// </summary>
		public DistributionSettingsView(ShowDistributionSettings show)
		{
			InitializeComponent();

			presenter = new DistributionSettingsViewPresenter(this);
			SettingsContext = show;

			workspaceTypeImageColl.AddImage(Lanvivio.Client.FileSplit.UI.Properties.Resources.HtmlEnabledWorkspace);
			workspaceTypeImageColl.AddImage(Lanvivio.Client.FileSplit.UI.Properties.Resources.HtmlEnabledSecuredArcWorkspace);
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Hidden from designer serialization, so the designer never writes a value for it into
		/// InitializeComponent.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DistributionSettingsAction CurrentAction
		{
			get { return currentAction; }
			set { currentAction = value; }
		}

		#endregion Properties

		#region Public methods

		/// <summary>
		/// Sets the action before raising the event so the subscriber sees Save; the null check
		/// skips the raise when nothing is subscribed.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			CurrentAction = DistributionSettingsAction.Save;

			if (ProcessAction != null)
				ProcessAction(this, new EventArgs());
		}

		/// <summary>
		/// The alert and permission combos store the enum values themselves as item values, unlike
		/// the data type combo, which stores strings. Value sets are filled here only if the list
		/// was assigned before Load. The save buttons start disabled until EnableSave turns them
		/// on, while Save As stays available.
		/// </summary>
		private void DistributionSettingsView_Load(object sender, EventArgs e)
		{
			cmbSendAlert.Properties.Items.Clear();
			cmbSendAlert.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(SendAlertType.Default), SendAlertType.Default, 0));
			cmbSendAlert.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(SendAlertType.Always), SendAlertType.Always, 1));
			cmbSendAlert.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(SendAlertType.Never), SendAlertType.Never, 2));

			cmbPermissions.Properties.Items.Clear();
			cmbPermissions.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(FileSplitPermissions.ReadAndPrintAccess), FileSplitPermissions.ReadAndPrintAccess, 0));
			cmbPermissions.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(FileSplitPermissions.ReadOnly), FileSplitPermissions.ReadOnly, 1));

			if (distributionSettingsUI != null)
				FillValueSets();
			
			btnSave.Enabled = false;
			SaveSetting.Enabled = false ;
			SaveasSetButton.Enabled = true;
		}

		/// <summary>
		/// Returns true only when the user picks the first button, which is labelled Replace and
		/// maps to OK; Cancel or closing the box returns false.
		/// </summary>
		public bool ShowMessageSettingModified(string errorMessage)
		{
			return (DialogResult.OK == ILMessageBox.Show(errorMessage, Lanvivio.Client.FileSplit.UI.Properties.Resources.ILFileSplit, MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
					new string[] { Lanvivio.Client.FileSplit.UI.Properties.Resources.WDV_Replace, Lanvivio.Client.FileSplit.UI.Properties.Resources.TV_Cancel }));
		}

		/// <summary>
		/// Clears before the null check, so a null list leaves the combo empty instead of keeping
		/// old entries. Each item carries only the exchange name as text.
		/// </summary>
		private void FillComboBoxValues(ComboBoxEdit cmbSavedDefaultValue, List<ExchangeUIObject> bos)
		{
			cmbSavedDefaultValue.Properties.Items.Clear();

			if (bos == null)
				return;

			foreach (ExchangeUIObject exchangeBO in bos)
			{
				var comboBoxItem = new DevExpress.XtraEditors.Controls.ComboBoxItem(exchangeBO.ExchangeName);

				if (cmbSavedDefaultValue != null && cmbSavedDefaultValue.Properties != null && cmbSavedDefaultValue.Properties.Items != null)
					cmbSavedDefaultValue.Properties.Items.Add(comboBoxItem);
			}
		}

		/// <summary>
		/// A null edit leaves everything untouched, and a null list leaves the combo cleared.
		/// ExchangeType is matched case-insensitively to pick the image index, so "5x", "FIVEX" and
		/// "fivex" all map to ExchangeType.FiveX. A null or unrecognized type produces a text-only
		/// item.
		/// </summary>
		private void FillComboBoxValues(ImageComboBoxEdit imagecomboBoxEdit, List<ExchangeUIObject> bos)
		{
			if (imagecomboBoxEdit == null)
				return;

			imagecomboBoxEdit.Properties.Items.Clear();

			if (bos == null)
				return;

            if (imagecomboBoxEdit == workspaceImageCombo)
            {
                // The workspace combo alone gets a leading blank entry with image index -1, so a
                // "no workspace" choice is always listed first.
                imagecomboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(string.Empty, string.Empty, -1));
            }

			foreach (ExchangeUIObject exchangeBO in bos)
			{
				int imageIndex = 0;

				ImageComboBoxItem comboBoxItem = null;

				if (exchangeBO.ExchangeType != null)
				{
					if (string.Compare(exchangeBO.ExchangeType, "ARC", StringComparison.InvariantCultureIgnoreCase) == 0)
					{
						imageIndex = (int)ExchangeType.ARC;
						comboBoxItem = new ImageComboBoxItem(exchangeBO.ExchangeName, exchangeBO.ExchangeID, imageIndex);
					}
					else if (string.Compare(exchangeBO.ExchangeType, "FIVEX", StringComparison.InvariantCultureIgnoreCase) == 0 || string.Compare(exchangeBO.ExchangeType, "5X", StringComparison.InvariantCultureIgnoreCase) == 0)
					{
						imageIndex = (int)ExchangeType.FiveX;
						comboBoxItem = new ImageComboBoxItem(exchangeBO.ExchangeName, exchangeBO.ExchangeID, imageIndex);
					}
					else if (string.Compare(exchangeBO.ExchangeType, "ARCSECURE", StringComparison.InvariantCultureIgnoreCase) == 0)
					{
						imageIndex = (int)ExchangeType.ARCSecure;
						comboBoxItem = new ImageComboBoxItem(exchangeBO.ExchangeName, exchangeBO.ExchangeID, imageIndex);
					}
					else if (string.Compare(exchangeBO.ExchangeType, "ARCHTMLVIEW", StringComparison.InvariantCultureIgnoreCase) == 0)
					{
						imageIndex = (int)ExchangeType.ARCHTMLVIEW;
						comboBoxItem = new ImageComboBoxItem(exchangeBO.ExchangeName, exchangeBO.ExchangeID, imageIndex);
					}
					else if (string.Compare(exchangeBO.ExchangeType, "ARCHTMLVIEWSECURE", StringComparison.InvariantCultureIgnoreCase) == 0)
					{
						imageIndex = (int)ExchangeType.ARCHTMLVIEWSECURE;
						comboBoxItem = new ImageComboBoxItem(exchangeBO.ExchangeName, exchangeBO.ExchangeID, imageIndex);
					}
				}
				else
					comboBoxItem = new ImageComboBoxItem(exchangeBO.ExchangeName);

				// Catches types that matched none of the known names, so every exchange still gets
				// an item.
				if (comboBoxItem == null)
					comboBoxItem = new ImageComboBoxItem(exchangeBO.ExchangeName);

				// Applied after the branches so fallback items also carry the ExchangeID as their
				// value.
				comboBoxItem.Value = exchangeBO.ExchangeID;

				if (imagecomboBoxEdit != null && imagecomboBoxEdit.Properties != null && imagecomboBoxEdit.Properties.Items != null)
					imagecomboBoxEdit.Properties.Items.Add(comboBoxItem);
			}
		}

		/// <summary>
		/// The button is disabled, isLoading is set and the wait cursor is shown while subscribers
		/// run synchronously. The sender is the parent control when one exists, otherwise this
		/// view. All three are restored once the event returns.
		/// </summary>
		private void btnSelectFolder_Click(object sender, EventArgs e)
		{
			btnSelectFolder.Enabled = false;
			isLoading = true;
			this.Cursor = Cursors.WaitCursor;
			CurrentAction = DistributionSettingsAction.SelectFolder;
			if (ProcessAction != null)
				ProcessAction(this.Parent != null ? this.Parent : this, new EventArgs());

			btnSelectFolder.Enabled = true;

			isLoading = false;
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Walks up at most four ancestor levels and stops at the first null parent. For example,
		/// if Parent.Parent is null, only the direct parent is changed.
		/// </summary>
		private void EnableParentControls(bool enable)
		{
			if (this.Parent != null)
			{
				this.Parent.Enabled = enable;

				if (this.Parent.Parent != null)
				{
					this.Parent.Parent.Enabled = enable;
					if (this.Parent.Parent.Parent != null)
					{
						this.Parent.Parent.Parent.Enabled = enable;
						if (this.Parent.Parent.Parent.Parent != null)
							this.Parent.Parent.Parent.Parent.Enabled = enable;
					}
				}
			}
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			OpenDataFileDialog();
		}

		/// <summary>
		/// Opens at the Desktop. Cancelling leaves txtPath as it was; otherwise the chosen path is
		/// normalized by GetFullPathIO before it is shown.
		/// </summary>
		private void OpenDataFileDialog()
		{
			localFolderOpenDialog.RootFolder = Environment.SpecialFolder.Desktop;
			if (localFolderOpenDialog.ShowDialog(this) != DialogResult.OK)
				return;

			txtPath.Text = Lanvivio.Common.Utilities.CommonUtilities.GetFullPathIO(localFolderOpenDialog.SelectedPath);
		}

		#endregion Public methods

		#region Public Properties

		/// <summary>
		/// The setter stores the list and rebuilds the value sets only when it is non-null;
		/// assigning null clears the field but leaves the combo items in place.
		/// </summary>
		public List<DistributionSettingsUIObject> DistributionSettingsUI
		{
			set
			{
				distributionSettingsUI = value;
				if (distributionSettingsUI != null)
					FillValueSets();
			}
			get { return distributionSettingsUI; }
		}

		/// <summary>
		/// Reads straight from the combo and returns null whenever the current EditValue is not a
		/// DistributionSettingsUIObject.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DistributionSettingsUIObject NewlySelectedDistributionSetting
		{
			get
			{
				return imagecmbSavedDefaultValue.EditValue as DistributionSettingsUIObject;
			}
		}

		/// <summary>
		/// The binding source is only switched for a non-null value, so null keeps the old binding.
		/// The combo index is set only when the combo has items; a null or unknown setting gives
		/// -1, which clears the selection. Validation runs only for a non-null setting.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DistributionSettingsUIObject SelectedDistributionSetting
		{
			set
			{
				selectedDistributionSetting = value;

				if (value != null)
				{
					bindingSourceDistributionSetting.DataSource = value;
				}
				if (imagecmbSavedDefaultValue.Properties.Items.Count > 0)
					imagecmbSavedDefaultValue.SelectedIndex = GetValueSetIndex(value);

				if (value != null)
				{
					CheckValidation();
				}
			}

			get { return selectedDistributionSetting; }
		}

		/// <summary>
		/// Returns the position of the first entry whose Name equals the setting's Name, skipping
		/// null entries. For example, with entries [A, null, B] and a setting named B, the result
		/// is 2. The index is used directly as SelectedIndex, so it relies on the combo items being
		/// in the same order as distributionSettingsUI.
		/// </summary>
		private int GetValueSetIndex(DistributionSettingsUIObject postingSetting)
		{
			if (postingSetting != null && distributionSettingsUI != null && distributionSettingsUI.Count > 0)
			{
				for (int index = 0; index < distributionSettingsUI.Count; ++index)
				{
					if (distributionSettingsUI[index] != null && distributionSettingsUI[index].Name == postingSetting.Name)
						return index;
				}
			}

			return -1;
		}

		/// <summary>
		/// A selected setting named "none" in any letter case disables SaveSetting and returns
		/// early, leaving btnSave unchanged. Otherwise both save buttons follow the value.
		/// </summary>
		public bool EnableSave
		{
			set
			{
				if (selectedDistributionSetting != null && !string.IsNullOrEmpty(selectedDistributionSetting.Name) && selectedDistributionSetting.Name.ToLower() == "none")
				{
					SaveSetting.Enabled = false;
					return;
				}
				btnSave.Enabled = value;
				SaveSetting.Enabled = value;
			}
		}

		/// <summary>
		/// The logic runs the opposite way to the other Show* setters: custom fields are hidden
		/// when the selected setting has an empty ExchangeID or the value is false. They are shown
		/// only for true with either no selection or a non-empty ExchangeID.
		/// </summary>
		public bool ShowCustomFields
		{
			set
			{
				if ((selectedDistributionSetting != null && string.IsNullOrEmpty(SelectedDistributionSetting.ExchangeID)) || !value)
				{
					ItemForCFLabel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
					ItemForCFGrid.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
					ItemforCFLine.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				}
				else
				{
					ItemForCFLabel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
					ItemForCFGrid.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
					ItemforCFLine.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				}
			}
		}

		/// <summary>
		/// A selected setting with an empty ExchangeID forces the section visible whatever the
		/// value is; with no selection or a set ExchangeID, the value alone decides. For example,
		/// ExchangeID "" and value false still gives Always.
		/// </summary>
		public bool ShowAlertSection
		{
			set
			{
				if ((selectedDistributionSetting != null && string.IsNullOrEmpty(SelectedDistributionSetting.ExchangeID)) || value)
				{
					ItemForAlertsLabel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
					AlertControlsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				}
				else
				{
					ItemForAlertsLabel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
					AlertControlsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				}
			}
		}

		/// <summary>
		/// Same override as ShowAlertSection, applied to the protection group.
		/// </summary>
		public bool ShowProtection
		{
			set
			{
				if ((selectedDistributionSetting != null && string.IsNullOrEmpty(SelectedDistributionSetting.ExchangeID)) || value)
				{
					ProtectedItemsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				}
				else
				{
					ProtectedItemsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				}
			}
		}

		/// <summary>
		/// Same override rule, applied to the permission group.
		/// </summary>
		public bool ShowPermissions
		{
			set
			{
				if ((selectedDistributionSetting != null && string.IsNullOrEmpty(SelectedDistributionSetting.ExchangeID)) || value)
				{
					PermissionItemsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				}
				else
				{
					PermissionItemsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				}
			}
		}

		/// <summary>
		/// Has no ExchangeID override; the value alone decides whether layoutControlItem12 is
		/// shown.
		/// </summary>
		public bool ShowExactMatch
		{
			set
			{
				if (value)
				{
					layoutControlItem12.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				}
				else
				{
					layoutControlItem12.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				}
			}
		}

		/// <summary>
		/// Same override rule, applied to the create-folder controls.
		/// </summary>
		public bool ShowCreateFolders
		{
			set
			{
				if ((selectedDistributionSetting != null && string.IsNullOrEmpty(SelectedDistributionSetting.ExchangeID)) || value)
				{
					CreateFolderControlsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				}
				else
				{
					CreateFolderControlsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				}
			}
		}

		/// <summary>
		/// Same override rule, applied to the create-groups controls.
		/// </summary>
		public bool ShowCreateGroups
		{
			set
			{
				if ((selectedDistributionSetting != null && string.IsNullOrEmpty(SelectedDistributionSetting.ExchangeID)) || value)
				{
					CreateGroupsContolGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				}
				else
				{
					CreateGroupsContolGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				}
			}
		}

		/// <summary>
		/// Same override rule, applied to the exchange group name section.
		/// </summary>
		public bool ShowGroupSection
		{
			set
			{
				if ((selectedDistributionSetting != null && string.IsNullOrEmpty(SelectedDistributionSetting.ExchangeID)) || value)
				{
					ExchangeGroupNameGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				}
				else
				{
					ExchangeGroupNameGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				}
			}
		}

		/// <summary>
		/// Same override rule, applied to the publication name section.
		/// </summary>
		public bool ShowPublicationSection
		{
			set
			{
				if ((selectedDistributionSetting != null && string.IsNullOrEmpty(SelectedDistributionSetting.ExchangeID)) || value)
				{
					PublicationNameGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				}
				else
				{
					PublicationNameGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				}
			}
		}

		#endregion Public Properties
	}
}
