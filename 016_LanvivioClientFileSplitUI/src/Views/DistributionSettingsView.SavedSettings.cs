/*
 * Manages the saved distribution setting sets, the validation marks and alert options on the
 * settings form, and the editors of the custom field tree. Each user action stores a
 * DistributionSettingsAction in CurrentAction or currentAction and then raises ProcessAction, so
 * the subscriber reads the pending action back from the view; the action must be set before the
 * event is raised. Saving goes through PromptForSettingName, which raises a name validation action
 * first and raises the requested save action only if HasError is false afterwards. The
 * inManageSettings flag makes the saved-set combo ignore its own change events while the manage
 * dialog is open. In the custom field tree, the editor for each FieldValue cell is chosen from
 * that item's DataType, and key and close-up handlers enforce length and date values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;

using System.Linq;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using Lanvivio.Common;

using DevExpress.XtraEditors.Controls;
using Lanvivio.Client.ClientCommon;

using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Presenters;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.BaseUI;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Lanvivio.Client.FileSplit.UI.Properties;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    public partial class DistributionSettingsView : DevExpress.XtraEditors.XtraUserControl, IDistributionSettingsView
    {
        #region Properties

        /// <summary>
        /// Write-only switch between two layouts: true hides the PDF copy check, the local path and
        /// the browse button and labels the name field with DSV_FileNameLanvivio; false shows those
        /// three items again and uses DSV_FileNameAsPdf.
        /// </summary>
        public bool PostingExistingFiles
        {
            set
            {
                if (value)
                {
                    ItemForSavePdfCopyCheck.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    ItemForLocalFilePath.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    ItemForBrowseButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    ItemForOutputPdfName.Text = Properties.Resources.DSV_FileNameLanvivio;
                }
                else
                {
                    ItemForSavePdfCopyCheck.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    ItemForLocalFilePath.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    ItemForBrowseButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    ItemForOutputPdfName.Text = Properties.Resources.DSV_FileNameAsPdf;
                }
            }
        }
        #endregion
        #region Events

        /// <summary>
        /// Does nothing when no setting list is loaded or the saved-set combo has no selection
        /// (SelectedIndex -1); otherwise it raises the same SelectedSettingChanged action that
        /// changing the combo raises.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            if (distributionSettingsUI == null || imagecmbSavedDefaultValue.SelectedIndex < 0)
            {
                return;
            }

            //set the current action
            CurrentAction = DistributionSettingsAction.SelectedSettingChanged;
            if (ProcessAction != null)
            {
                ProcessAction(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises the DetachHandlers action; with no ProcessAction subscriber the call has no
        /// effect.
        /// </summary>
        public void DetachHandlers()
        {
            //set the current action
            CurrentAction = DistributionSettingsAction.DetachHandlers;
            if (ProcessAction != null)
            {
                ProcessAction(this, new EventArgs());
            }
        }

        private void imagecmbSavedDefaultValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            //set the current action
            if (inManageSettings)
                return;
            // Reached only when ManageSettingsButton_Click has not set inManageSettings, so
            // refilling the combo during FillSettingSets is not taken as the user picking a
            // setting.
            CurrentAction = DistributionSettingsAction.SelectedSettingChanged;
            if (ProcessAction != null)
            {
                ProcessAction(this, new EventArgs());
            }
        }

        private void btnSaveasDefault_Click(object sender, EventArgs e)
        {
            // CheckValidation refreshes the error marks, the folder button and the section
            // visibility before the name dialog opens.
            if (CheckValidation())
            {
                PromptForSettingName(DistributionSettingsAction.SaveAsDefault);
            }
        }

        private void ExampleFolderHyperLinkEdit_Click(object sender, EventArgs e)
        {
            // Opens the example-folder help modally, with this control as its owner.
            HelpView helpView = new HelpView
            {
                CurrentHelpType = HelpType.ExampleFolder
            };
            helpView.ShowDialog(this);
            
        }

        private void NamingHelpHyperLinkEdit_Click(object sender, EventArgs e)
        {
            // Opens the naming-conventions help modally, with this control as its owner.
            HelpView helpView = new HelpView
            {
                CurrentHelpType = HelpType.NamingConnventions
            };
            helpView.ShowDialog(this);
        }

        #endregion

        #region Functions
        /// <summary>
        /// Wizard hides the save and default buttons and the spacer before save; LocalSetting hides
        /// the value sets and the save, save-as and manage buttons and shows the default button,
        /// the save item and the spacer. Any other settingsContext value leaves the layout as
        /// designed.
        /// </summary>
        private void ApplySettingsContext()
        {
            switch (this.settingsContext)
            {
                case ShowDistributionSettings.Wizard:
                    {
                        this.ItemForSave.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        this.ItemForDefaultButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        this.EmptyItemBeforeSave.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        this.ItemForSave.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        break;
                    }
                case ShowDistributionSettings.LocalSetting:
                    {
                        this.ItemForValueSets.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        this.ItemForSaveAsButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        this.ItemForDefaultButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        this.ItemForSave.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        this.EmptyItemBeforeSave.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        this.ItemForValueSets.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        this.ItemForSaveButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        this.ItemForSaveAsButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        this.ItemForManageButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        break;
                    }
            }
        }

        /// <summary>
        /// Shows or hides all eight custom-alert layout items together, so the subject and note
        /// checks, labels and texts and the send-me-copy row never get out of step.
        /// </summary>
        public bool ShowCustomAlertOptions
        {
            set
            {
                DevExpress.XtraLayout.Utils.LayoutVisibility customAlertVisibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                
                ItemForAlertSubjectCheck.Visibility = customAlertVisibility;
                ItemForAlertSubjectLabel.Visibility = customAlertVisibility;
                ItemForCustomAlertSubjectText.Visibility = customAlertVisibility;
                ItemForCustomAlertNoteText.Visibility = customAlertVisibility;
                ItemForAlertNoteLabel.Visibility = customAlertVisibility;
                ItemForAlertNoteCheckEdit.Visibility = customAlertVisibility;
                layoutSendMeCopy.Visibility = customAlertVisibility;
                layoutSendMeCopyLbl.Visibility = customAlertVisibility;

            }
        }

        /// <summary>
        /// Clears the previous error marks first so that errors fixed since the last run disappear.
        /// With no selected setting it returns at once with no marks set. Error texts come from the
        /// selected setting object, and the method also sets the folder button, the
        /// publication-name group, the SaveSetting button and the alert-section visibility as side
        /// effects.
        /// </summary>
        private bool CheckValidation()
        {
            settingsErrorProvider.ClearErrors();

            if (selectedDistributionSetting == null) return true;

            // Index 0 counts as no workspace, just like a null EditValue; the exchange error is
            // shown and folder selection is blocked until a real workspace is chosen.
            if (workspaceImageCombo.EditValue == null || workspaceImageCombo.SelectedIndex <= 0)
            {
                settingsErrorProvider.SetError(workspaceImageCombo, selectedDistributionSetting.ExchangeError);
                btnSelectFolder.Enabled = false;
            }
            else
            {
                btnSelectFolder.Enabled = true;
                var exchange = SelectedExchange;
                if (exchange != null && !string.IsNullOrEmpty(exchange.ExchangeType))
                {
                    // Uppercased so that the comparison ignores case: "5x" or "fiveX" also shows
                    // the publication-name group, while any other type hides it.
                    string exchangeType = exchange.ExchangeType .ToUpper();
                    DevExpress.XtraLayout.Utils.LayoutVisibility publicationNameVisibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

                    if (exchangeType == "FIVEX" || exchangeType == "5X")
                        publicationNameVisibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

                    PublicationNameGroup.Visibility = publicationNameVisibility;
                }
            }

            // A local path is required only when storing a PDF copy is checked.
            if (chkStorePdf.Checked && string.IsNullOrEmpty(txtPath.Text))
            {
                settingsErrorProvider.SetError(txtPath, selectedDistributionSetting.LocalPathError);
            }

            // The alert subject and note errors are marked only in the Wizard context; in other
            // contexts they are ignored.
            if (settingsContext == ShowDistributionSettings.Wizard && !string.IsNullOrEmpty(selectedDistributionSetting.AlertSubjectError))
            {
                settingsErrorProvider.SetError(CustomAlertSubjectTextEdit, selectedDistributionSetting.AlertSubjectError);
            }

            if (settingsContext == ShowDistributionSettings.Wizard &&  !string.IsNullOrEmpty(selectedDistributionSetting.AlertNoteError))
            {
                 settingsErrorProvider.SetError(CustomAlertMessageMemoEdit, selectedDistributionSetting.AlertNoteError);
            }

            // A setting named "none", in any letter case, cannot be saved over.
            if (!string.IsNullOrEmpty(selectedDistributionSetting.Name) &&
                selectedDistributionSetting.Name.ToLower() == "none")
            {
                SaveSetting.Enabled = false;
            }

            // Update which set of alert section to show
            ShowCustomAlertOptions = (selectedDistributionSetting.EnableAlerts);

            return (true);
        }

        /// <summary>
        /// Clear all the setting fields
        /// </summary>
        public void ClearSelections()
        {
            txtAfterPublicationTitle.Text = "";
            txtAfterGroupLookup.Text = "";
            txtAfterFolderNameLookUp.Text = "";
            txtAfterFileNameasPdf.Text = "";
            txtBeforePublicationTitle.Text = "";
            txtBeforeGroupLookup.Text = "";
            txtBeforeFolderNameLookUp.Text = "";
            txtBeforeFileNameasPdf.Text = "";
            workspaceImageCombo.EditValue = "";
            txtFolder.Text = "";
            txtPath.Text = "";
            chkCreateGroup.Checked = false;
            chkCreateFolder.Checked = false;
            chkAllowPrint.Checked = false;
            chkAllowSave.Checked = false;
            chkStorePdf.Checked = false;
            UploadCheckEdit.Checked = false;
            CheckExactMatch.Checked = false;

            settingsErrorProvider.ClearErrors();
            // In the LocalSetting context the whole settings layout is disabled after clearing, so
            // nothing can be edited until it is enabled again.
            if (settingsContext == ShowDistributionSettings.LocalSetting)
            {
                settingsControlLayout.Enabled = false;
            }
        }

        /// <summary>
        /// Fills the modified available settings
        /// </summary>
        private void FillValueSets()
        {
            // Cleared first so that repeated calls do not duplicate entries; with a null or empty
            // list the combo stays empty and both group visibilities keep their current values.
            imagecmbSavedDefaultValue.Properties.Items.Clear();

            if (distributionSettingsUI == null || distributionSettingsUI.Count < 1)
                return;

            foreach (DistributionSettingsUIObject uiObject in distributionSettingsUI)
            {
                // The item text is the setting name, the item value is the UI object itself and
                // the image index is 0.
                imagecmbSavedDefaultValue.Properties.Items.Add
                    (new ImageComboBoxItem(uiObject.Name, uiObject, 0));
            }

            // In the Wizard context the saved-sets group appears only with two or more entries.
            // For example, a single entry shows NoSavedSetsGroup instead. Other contexts hide both
            // groups.
            if (settingsContext == ShowDistributionSettings.Wizard)
            {
                if (this.imagecmbSavedDefaultValue.Properties.Items.Count > 1)
                {
                    SavedSetsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    NoSavedSetsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
                else
                {
                    SavedSetsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    NoSavedSetsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
            }
            else 
            {
                SavedSetsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                NoSavedSetsGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Save/change settings
            PromptForSettingName(DistributionSettingsAction.SaveNew);
        }

        /// <summary>
        /// Clears the name left from the last prompt and marks it as a new item; nothing is raised
        /// if the dialog is not confirmed with OK. The event is raised synchronously, so HasError
        /// is read right after the ValidateNameShared pass, and the requested action is raised only
        /// if that pass left HasError false. The subscriber reads the chosen name from newName.
        /// </summary>
        private void PromptForSettingName(DistributionSettingsAction action)
        {
            //Erase previous name 
            this.renameControl.NewName = string.Empty;

            // New Name (prevent name clashes)
            this.renameControl.IsNewitem = true;
            if (this.renameControl.ShowDialog(this) == DialogResult.OK)
            {
                // Step1: validate the name
                this.newName = this.renameControl.NewName;
                this.currentAction = DistributionSettingsAction.ValidateNameShared;
                if (ProcessAction != null)
                {
                    ProcessAction(this, EventArgs.Empty);
                }

                // Step 2: Process the action if no errors in name
                if (!this.HasError)
                {
                    this.currentAction = action;
                    if (ProcessAction != null)
                    {
                        ProcessAction(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Modal error box titled with the ILFileSplit resource.
        /// </summary>
        public void ShowErrorMessage(string errorMessage)
        {
            ILMessageBox.Show(errorMessage, Properties.Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Same as ShowErrorMessage but with a warning icon.
        /// </summary>
        public void ShowWarningMessage(string errorMessage)
        {
            ILMessageBox.Show(errorMessage, Properties.Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Validates the name currently typed in the rename control using ValidateName, not
        /// ValidateNameShared, and raises no save action afterwards.
        /// </summary>
        private void OnValidateNameRequested(object sender, EventArgs args)
        {
            this.newName = this.renameControl.NewName;
            this.currentAction = DistributionSettingsAction.ValidateName;
            if (ProcessAction != null)
            {
                ProcessAction(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Builds a super tooltip with a help icon and the title in the header and the message
        /// below it, then shows it against SaveButton at the bottom-left; a click closes it.
        /// </summary>
        private void ShowSuperTip(string message, string title)
        {
            var superTipHeader = new DevExpress.Utils.ToolTipTitleItem();
            superTipHeader.Text = title;

            var superTipContent = new DevExpress.Utils.ToolTipItem();
            superTipContent.Text = message;
            superTipHeader.Image = Lanvivio.Client.FileSplit.UI.Properties.Resources.help_icon;

            var superTip = new DevExpress.Utils.ToolTipControllerShowEventArgs();
            var toolTip = new DevExpress.Utils.SuperToolTip();
            toolTip.Items.Add(superTipHeader);
            toolTip.Items.Add(superTipContent);
            superTip.SuperTip = toolTip;

            superTip.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;

            this.newNametoolTipController.ToolTipLocation = DevExpress.Utils.ToolTipLocation.BottomLeft;
            this.newNametoolTipController.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            Point tempLocation = new Point(SaveButton.Location.X, SaveButton.Location.Y + SaveButton.Height);
            this.newNametoolTipController.ShowHint(superTip, SaveButton);
        }

        private void SettingsHelpLinkEdit_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Opens the settings help modally, with this control as its owner.
            HelpView helpView = new HelpView
            {
                CurrentHelpType = HelpType.SettingsHelp
            };
            helpView.ShowDialog(this);
        }


        /// <summary>
        /// The flag is set before FillSettingSets so that the combo repopulation is ignored by
        /// imagecmbSavedDefaultValue_SelectedIndexChanged. The LocalSettings dialog is modal on the
        /// parent form, so the flag is cleared and the action reset to None (and raised once more)
        /// only after it closes.
        /// </summary>
        private void ManageSettingsButton_Click(object sender, EventArgs e)
        {
            inManageSettings = true;
            CurrentAction = DistributionSettingsAction.FillSettingSets;
            if (ProcessAction != null)
            {
                ProcessAction(this, new EventArgs());
            }
            LocalSettings localSettings = new LocalSettings(SettingOption.One);
            localSettings.ShowDialog(base.ParentForm);
            inManageSettings = false;
            CurrentAction = DistributionSettingsAction.None;
            if (ProcessAction != null)
            {
                ProcessAction(this, new EventArgs());
            }
        }

        /// <summary>
        /// A new setting first needs a name and goes through the SaveNew prompt; an existing one is
        /// passed to btnSave_Click with the same sender and arguments.
        /// </summary>
        private void SaveSetting_Click(object sender, EventArgs e)
        {
            if (newSetting)
            {
                PromptForSettingName(DistributionSettingsAction.SaveNew);
            }
            else
            {
                this.btnSave_Click(sender, e);
            }
        }

        public void ScrollToTop()
        {
            // Resets the vertical scroll of the settings layout to the top.
            this.settingsControlLayout.Scroller.VScrollPos = 0;
        }

        #endregion

        #region CustomAlertMessageMemoEdit events

        /// <summary>
        /// Measures the alert message in UTF-8 bytes, not characters, so multi-byte characters use
        /// up the limit faster; for example "é" counts as 2 bytes. A change over the limit is
        /// cancelled and the editor keeps its previous text.
        /// </summary>
        private void CustomAlertMessageMemoEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (e.NewValue != null)
            {
                byte[] bytesValue = new System.Text.UTF8Encoding().GetBytes(e.NewValue as string);

                if (bytesValue != null && bytesValue.Length > AlertDetailsValidation.AlertMessageMaxBytesLength)
                {
                    e.Cancel = true;
                }
            }
        }

        private void workspaceImageCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Update which set of alert section to show
            ShowCustomAlertOptions = (selectedDistributionSetting != null && selectedDistributionSetting.EnableAlerts);

            CheckValidation();

            // CanceledDeliveryMethod, Cancelled Authentication
            // UI would run an infinite alert dialog status,
            // hence this flag introduced
            if (CommonData.Instance().IsCanceledDeliveryMethod || CommonData.Instance().IsCancelledAuthentication)
            {
                // Clearing the selection and resetting both shared flags means the next selection
                // change does not see the same cancellation again.
                workspaceImageCombo.SelectedItem = null;
                CommonData.Instance().IsCanceledDeliveryMethod = false;
                CommonData.Instance().IsCancelledAuthentication = false;
            }
        }

        private void cmbSendAlert_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the alert choice reruns validation so that the error marks and the alert
            // sections follow it.
            CheckValidation();
        }
        #endregion

        #region Custom Fields

        public void ShowItemsForCustomFields(ICollection<UICustomFieldItem> columnsList)
        {
            // The collection is copied into a new UICustomFieldItemList; a null or empty
            // collection binds an empty tree.
            UICustomFieldItemList itemList = new UICustomFieldItemList();

            if (columnsList != null && columnsList.Count > 0)
            {
                foreach (UICustomFieldItem item in columnsList)
                {
                    itemList.Add(item);
                }
            }

            CustomFieldsTree.DataSource = itemList;
            CustomFieldsTree.RefreshDataSource();
            // Nodes are built by ForceInitialize before AutoExpandMasterRows runs, so there is
            // something to expand.
            CustomFieldsTree.ForceInitialize();
            AutoExpandMasterRows();
        }

        /// <summary>
        /// Blocks editing of the FieldValue cell for items with AllowEdit false. For LIST items it
        /// refills the shared option editor from OptionsString, skipping null and empty entries;
        /// this refill runs even when editing was just cancelled.
        /// </summary>
        private void CustomFieldsGrid_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (CustomFieldsTree.FocusedNode == null || CustomFieldsTree.FocusedColumn == null)
            {
                return;
            }

            if (CustomFieldsTree.FocusedColumn.FieldName == "FieldValue"
                && CustomFieldsTree.FocusedNode.GetValue(columnObject) is UICustomFieldItem item)
            {
                if (!item.AllowEdit)
                {
                    e.Cancel = true;
                }

                DataTypes dataType = item.DataType;

                if (dataType == DataTypes.LIST
                    && item.OptionsString != null)
                {
                    string[] options = item.OptionsString;
                    CustomFieldValueOptionEditor.Items.Clear();

                    if (options != null)
                    {
                        foreach (string op in options)
                        {
                            if (!string.IsNullOrEmpty(op))
                            {
                                CustomFieldValueOptionEditor.Items.Add(new ImageComboBoxItem(op));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Expands each top-level node with all of its children, then the whole tree; with no nodes
        /// it does nothing.
        /// </summary>
        private void AutoExpandMasterRows()
        {
            if (CustomFieldsTree.Nodes != null && CustomFieldsTree.Nodes.Count > 0)
            {
                foreach (TreeListNode node in CustomFieldsTree.Nodes)
                {
                    if (node != null)
                    {
                        node.ExpandAll();
                    }
                }
                CustomFieldsTree.ExpandAll();
            }
        }

        /// <summary>
        /// Replaces the default row indicator with a check box drawn from IsModifiedCheckEdit that
        /// is checked when the row's item has IsModified set; rows without a UICustomFieldItem show
        /// an unchecked box. The graphics cache is disposed after drawing, and Handled stops the
        /// default indicator from being painted.
        /// </summary>
        private void CustomFieldsGrid_CustomDrawNodeIndicator(object sender, DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventArgs e)
        {
            var checkEdit = IsModifiedCheckEdit;
            var checkInfo = checkEdit.CreateViewInfo();

            UICustomFieldItem item = e.Node.GetValue(columnObject) as UICustomFieldItem;

            checkInfo.EditValue = item != null && item.IsModified;
            checkInfo.Bounds = e.Bounds;
            checkInfo.CalcViewInfo(e.Graphics);

            var checkPainter = checkEdit.CreatePainter();
            var args = new DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs(
                checkInfo, new DevExpress.Utils.Drawing.GraphicsCache(e.Graphics), e.Bounds);

            checkPainter.Draw(args);
            args.Cache.Dispose();
            e.Handled = true;
        }

        private void CustomFieldValueDateEditor_CloseUp(object sender, CloseUpEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            DateEdit dateEditor = sender as DateEdit;

            if (dateEditor == null)
            {
                return;
            }

            // The calendar is taken from the first control of the popup window; a cleared calendar
            // gives a null value, otherwise the picked DateTime.
            var controls = ((DevExpress.Utils.Win.IPopupControl)dateEditor).PopupWindow.Controls;
            if (controls[0] is CalendarControl picker)
            {
                if (picker.IsDateCleared)
                {
                    e.Value = null;
                }
                else
                {
                    e.Value = picker.DateTime;
                }
            }

            if (CustomFieldsTree.FocusedNode == null)
            {
                return;
            }

            UICustomFieldItem customItem = CustomFieldsTree.FocusedNode.GetValue(columnObject) as UICustomFieldItem;

            if (customItem == null)
            {
                return;
            }

            // The value is stored on the item as text through Convert.ToString, in the current
            // culture's date format, or as null when the date was cleared; AcceptValue makes the
            // editor keep the value.
            customItem.FieldValue = e.Value == null ? null : Convert.ToString(e.Value);
            e.AcceptValue = true;
        }

        /// <summary>
        /// Editing and arrow keys always pass so that text can still be corrected at the limit. For
        /// any other key, if the item stored in the editor's Tag has a MaxLength, the key is
        /// dropped once the text has reached it; for example, with MaxLength "5" and text "12345" a
        /// sixth digit is suppressed.
        /// </summary>
        private void CustomFieldValueNumberEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete ||
                e.KeyCode == Keys.Back ||
                e.KeyCode == Keys.Return ||
                e.KeyCode == Keys.Left ||
                e.KeyCode == Keys.Right)
            {
                return;
            }

            if (CustomFieldValueNumberEditor.Tag != null)
            {
                UICustomFieldItem item = CustomFieldValueNumberEditor.Tag as UICustomFieldItem;
                if (item != null && !string.IsNullOrEmpty(item.MaxLength) &&
                    (sender as TextEdit).Text.Length >= Int32.Parse(item.MaxLength))
                {
                    e.SuppressKeyPress = true;
                }
            }
        }

        private void CustomFieldValueOptionEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The focused node is captured before PostEditor, which writes the chosen option into
            // the node at once; focus returns to the tree and the node is expanded again.
            TreeListNode node = CustomFieldsTree.FocusedNode;
            
            CustomFieldsTree.PostEditor();
            CustomFieldsTree.Focus();

            if (node != null)
            {
                node.ExpandAll();
            }
        }

        /// <summary>
        /// Every cell gets the control's background first; FieldValue cells are then painted white
        /// for editable items and gray on light gray for read-only ones, so the two can be told
        /// apart.
        /// </summary>
        private void CustomFieldsGrid_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            e.Appearance.BackColor = this.BackColor;
            e.Appearance.BorderColor = Color.Transparent;
            e.Appearance.ForeColor = Color.Black;

            if (e.Node == null || e.Column == null)
            {
                return;
            }

            if (e.Column.FieldName == "FieldValue" && e.Node.GetValue(this.columnObject) is UICustomFieldItem item)
            {
                if (item.AllowEdit)
                {
                    e.Appearance.BackColor = Color.White;
                    e.Appearance.BorderColor = Color.Transparent;
                    e.Appearance.ForeColor = Color.Black;
                    return;
                }

                e.Appearance.BackColor = Color.LightGray;
                e.Appearance.BorderColor = Color.Transparent;
                e.Appearance.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Chooses the editor for each FieldValue cell from the item's DataType: NUMBER and STRING
        /// use shared text editors whose MaxLength comes from the item (0 when empty, meaning no
        /// limit), DATE uses the shared date editor, and LIST gets a new combo holding the
        /// non-empty options. A LIST item with null options, or any other type, keeps the column's
        /// default editor.
        /// </summary>
        private void CustomFieldsGrid_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }

            if (e.Column.FieldName == "FieldValue" && 
                e.Node.GetValue(this.columnObject) is UICustomFieldItem item)
            {
                switch (item.DataType)
                {
                    case DataTypes.NUMBER:
                        if (!string.IsNullOrEmpty(item.MaxLength))
                        {
                            this.CustomFieldValueNumberEditor.MaxLength = Int32.Parse(item.MaxLength);
                        }
                        else
                        {
                            this.CustomFieldValueNumberEditor.MaxLength = 0;
                        }

                        e.RepositoryItem = CustomFieldValueNumberEditor;
                        // Tag is read by CustomFieldValueNumberEditor_KeyDown to apply the same
                        // item's length limit while typing.
                        CustomFieldValueNumberEditor.Tag = item;
                        break;
                    case DataTypes.STRING:
                        if (!string.IsNullOrEmpty(item.MaxLength))
                        {
                            this.CustomFieldValueEditor.MaxLength = Int32.Parse(item.MaxLength);
                        }
                        else
                        {
                            this.CustomFieldValueEditor.MaxLength = 0;
                        }
                        e.RepositoryItem = CustomFieldValueEditor;
                        break;
                    case DataTypes.DATE:
                        e.RepositoryItem = CustomFieldValueDateEditor;
                        break;
                    case DataTypes.LIST:
                        if (item.OptionsString != null)
                        {
                            DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox editorOption =
                                new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
                            string[] options = item.OptionsString;

                            if (options != null)
                            {
                                foreach (string op in options)
                                {
                                    if (!string.IsNullOrEmpty(op))
                                    {
                                        editorOption.Items.Add(new ImageComboBoxItem(op));
                                    }
                                }
                            }

                            // The new combo posts its value on each selection through
                            // CustomFieldValueOptionEditor_SelectedIndexChanged, in the same way
                            // as the shared option editor.
                            editorOption.SelectedIndexChanged += CustomFieldValueOptionEditor_SelectedIndexChanged;
                            e.RepositoryItem = editorOption;
                        }
                        break;
                }
            }
        }
        #endregion
    }
}
