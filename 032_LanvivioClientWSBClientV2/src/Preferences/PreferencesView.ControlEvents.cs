using System;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Lanvivio.Client.AutoUpdate;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.CommonBusinessObject.UIServices;
using Lanvivio.Client.ConfigManagerUIV2.Presenter;
using Lanvivio.Client.ConfigManagerUIV2.Views;
using Lanvivio.Client.ExcelHelper;
using Lanvivio.Client.WSBClientV2.PageFlow;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Client.WSBClientV2.ServicesHelper;
using Lanvivio.Client.WSBClientV2.Utilities;
using Lanvivio.Client.WSBClientV2.WorkspaceDetails;
using Lanvivio.Client.WSBClientV2.WorkspaceList;
using Lanvivio.Client.WSBClientV2.WorkspaceList.ArcWorkspacesV2;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Constants;
using Lanvivio.Common.Utilities;
using Lanvivio.Utilities.Logging;
using WorkspaceUpType = Lanvivio.Common.BusinessObject.WorkspaceUploadType;

namespace Lanvivio.Client.WSBClientV2.Preferences
{
    public partial class PreferencesView : XtraForm, IPreferencesView, IView
    {
        #region Private Methods

        /// <summary>
        /// Handles the Click event of the visualResetToDefault control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void visualResetToDefault_Click(object sender, EventArgs e)
        {
            // The general options return to their defaults in the form; nothing is saved until
            // Apply or OK.
            this.DefaultUserOptions();
            // Resetting the form does not switch the skin by itself, so the last saved skin is
            // applied again. A null or empty saved name leaves the current skin as it is.
            if (this.currentUserPreferences != null && this.currentUserPreferences.LookAndFeel != null &&
                !string.IsNullOrEmpty(this.currentUserPreferences.LookAndFeel.SkinName))
            {
                try
                {
                    if (UserLookAndFeel.Default != null)
                    {
                        UserLookAndFeel.Default.SetSkinStyle(this.currentUserPreferences.LookAndFeel.SkinName);
                        Theme.CurrentSkinName = this.currentUserPreferences.LookAndFeel.SkinName;
                    }
                }
                catch (ArgumentException)
                {
                    SimpleButton simpleButton = new SimpleButton();
                    if (simpleButton.LookAndFeel != null)
                    {
                        simpleButton.LookAndFeel.SetSkinStyle(this.currentUserPreferences.LookAndFeel.SkinName);
                        Theme.CurrentSkinName = this.currentUserPreferences.LookAndFeel.SkinName;
                    }
                }
                
            }
            
        }

        /// <summary>
        /// Handles the Click event of the visualOKButton control for the Visual tab.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void visualOKButton_Click(object sender, EventArgs e)
        {
            // Every OK saves all three tabs, not only the one it sits on.
            this.SaveGeneralOptions();
            this.SaveWorkspaceOptions();
            this.SaveVisualOptions();
            this.DialogResult = DialogResult.OK;
        }
      
        /// <summary>
        /// Handles the Click event of the generalOK control for the General tab.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void generalOK_Click(object sender, EventArgs e)
        {
            // SaveGeneralOptions returns a message when the general settings cannot be saved. A
            // non-empty result keeps the dialog open, and the workspace and visual options are
            // left unsaved. The other OK buttons ignore this result and close anyway.
            if (!string.IsNullOrEmpty(this.SaveGeneralOptions()))
            {
                return;
            }

            this.SaveWorkspaceOptions();
            this.SaveVisualOptions();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Handles the Click event of the workSpaceOKButton control for the WorkSpace Options tab.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void workSpaceOKButton_Click(object sender, EventArgs e)
        {
            this.SaveGeneralOptions();
            this.SaveWorkspaceOptions();
            this.SaveVisualOptions();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Handles the Click event of the visualApplyButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void visualApplyButton_Click(object sender, EventArgs e)
        {
            // Apply saves only the visual options. The general and workspace tabs keep their own
            // Apply buttons.
            this.SaveVisualOptions();
            this.visualApplyButton.Enabled = false;
        }

        /// <summary>
        /// Handles the Click event of the visualCancelButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void visualCancelButton_Click(object sender, EventArgs e)
        {
            // Cancel undoes any skin previewed since the last save by reapplying the saved skin.
            // Unlike the reset handler, only a null name is skipped here.
            if (this.currentUserPreferences != null && this.currentUserPreferences.LookAndFeel != null &&
                this.currentUserPreferences.LookAndFeel.SkinName != null)
            {
                try
                {
                    if (UserLookAndFeel.Default != null)
                    {
                        UserLookAndFeel.Default.SetSkinStyle(this.currentUserPreferences.LookAndFeel.SkinName);
                        Theme.CurrentSkinName = this.currentUserPreferences.LookAndFeel.SkinName;
                    }
                }
                catch (ArgumentException)
                {
                    SimpleButton simpleButton = new SimpleButton();
                    if (simpleButton.LookAndFeel != null)
                    {
                        simpleButton.LookAndFeel.SetSkinStyle(this.currentUserPreferences.LookAndFeel.SkinName);
                        Theme.CurrentSkinName = this.currentUserPreferences.LookAndFeel.SkinName;
                    }
                }
                
            }
           
            // Apply is turned off before closing so a reopened tab does not show changes as
            // pending.
            this.visualApplyButton.Enabled = false;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the workSpaceStartRadio control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void workSpaceStartRadio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The initial workspace pickers apply only to the choice at index 1. Every other
            // choice disables them.
            if (this.workSpaceStartRadio.SelectedIndex == 1)
            {
                this.initialWorkspaceLookUp.Enabled = true;
                this.initialWSImageCombo.Enabled = true;
            }
            else
            {
                this.initialWorkspaceLookUp.Enabled = false;
                this.initialWSImageCombo.Enabled = false;
            }
        }      

        /// <summary>
        /// Handles the CheckedChanged event of the startWithWindowsCheckEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void startWithWindowsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Each handler below only marks the general tab as having unsaved changes; the values
            // are read when the options are saved.
            this.generalApply.Enabled = true;
        }        

        /// <summary>
        /// Handles the EditValueChanged event of the syncReportPathButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void syncReportPathButton_EditValueChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }

        /// <summary>
        /// Handles the EditValueChanged event of the downloadPathButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void downloadPathButton_EditValueChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }

        /// <summary>
        /// Handles the EditValueChanged event of the stagedSavePathButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void stagedSavePathButton_EditValueChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }

        /// <summary>
        /// Handles the EditValueChanged event of the workSpaceStartRadio control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void workSpaceStartRadio_EditValueChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }

        /// <summary>
        /// Handles the EditValueChanged event of the initialWorkspaceLookUp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void initialWorkspaceLookUp_EditValueChanged_1(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }

        /// <summary>
        /// Handles the EditValueChanged event of the individualFilesRadioGroup control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void individualFilesRadioGroup_EditValueChanged(object sender, EventArgs e)
        {
            // These workspace radio groups mark the workspace options tab as changed.
            this.workSpaceOptionsApply.Enabled = true;
        }

        /// <summary>
        /// Handles the EditValueChanged event of the indexTypeRadioGroup control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void indexTypeRadioGroup_EditValueChanged(object sender, EventArgs e)
        {
            this.workSpaceOptionsApply.Enabled = true;
        }

        /// <summary>
        /// Handles the EditValueChanged event of the filesNfoldersRadioGroup control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void filesNfoldersRadioGroup_EditValueChanged(object sender, EventArgs e)
        {
            this.workSpaceOptionsApply.Enabled = true;
        }

        /// <summary>
        /// Handles the EditValueChanged event of the onlyFilesRadioGroup control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void onlyFilesRadioGroup_EditValueChanged(object sender, EventArgs e)
        {
            this.workSpaceOptionsApply.Enabled = true;
        }

        /// <summary>
        /// Handles the Checked event of the remWorspaceSelCheckEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void remWorspaceSelCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The value goes straight into currentWorkspacePreferences without enabling any Apply
            // button. So the setting already holds in that object before OK or Apply.
            // currentWorkspacePreferences must be set before this control raises events.
            currentWorkspacePreferences.UseFileFolderCreateOptionsEverywhere = remWorspaceSelCheckEdit.Checked;
        }

        /// <summary>
        /// Handles the Checked event of the remIndexSelCheckEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void remIndexSelCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // As above, the prompt setting is written into currentWorkspacePreferences at once,
            // without enabling Apply.
            currentWorkspacePreferences.IsViewPreferencePromt = remIndexSelCheckEdit.Checked;
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the initialWSImageCombo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void initialWSImageCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }

        /// <summary>
        /// Handles the EditValueChanged event of the arcWSLookupSettings control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void arcWSLookupSettings_EditValueChanged(object sender, EventArgs e)
        {
            // The selected workspace changes, and the preferences reload, only when a workspace is
            // found for the index and a handler is attached. Otherwise the previous selection
            // stays.
            UIWorkspaceItem selectedArc = this.GetSelectedArc(this.arcWSLookupSettings.ItemIndex);
            if (this.ReloadWorkspacePreferences != null && selectedArc != null)
            {
                // The current preferences go to the handler along with the newly selected
                // workspace, so that workspace's options can be loaded into the form.
                WorkspacePreferenceArgs wkPreferenceArgs = new WorkspacePreferenceArgs(this.currentWorkspacePreferences);
                wkPreferenceArgs.SelectedWorkspace = selectedArc;
                this.selectedWorkspace = selectedArc;
                this.ReloadWorkspacePreferences(this, wkPreferenceArgs);

            }
            // The freshly loaded options match what is stored, so Apply turns off while Reset
            // stays available. This happens even when nothing was reloaded.
            this.arcWorkspaceOptionsReset.Enabled = true;
            this.arcWorkspaceOptionsApply.Enabled = false;
        }

        /// <summary>
        /// Handles the Click event of the arcWorkspaceOptionsReset control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void arcWorkspaceOptionsReset_Click(object sender, EventArgs e)
        {
            // Only the form controls return to the workspace defaults; nothing is saved until
            // Apply or OK.
            this.DefaultWorkspaceOptions();
        }


        /// <summary>
        /// Handles the Click event of the arcWorkspaceOptionsCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void arcWorkspaceOptionsCancel_Click(object sender, EventArgs e)
        {
            this.workSpaceOptionsApply.Enabled = false;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Handles the Click event of the arcWorkspaceOptionsOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void arcWorkspaceOptionsOK_Click(object sender, EventArgs e)
        {
            // This OK saves the workspace options before the general and visual ones, while the
            // other OK buttons save the general options first.
            SaveWorkspaceOptions();
            SaveGeneralOptions();
            SaveVisualOptions();
            this.arcWorkspaceOptionsApply.Enabled = false;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Handles the Click event of the arcWorkspaceOptionsApply control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void arcWorkspaceOptionsApply_Click(object sender, EventArgs e)
        {
            // Only the workspace options are saved here. Pending general or visual edits wait for
            // their own Apply or an OK.
            this.SaveWorkspaceOptions();
            this.arcWorkspaceOptionsApply.Enabled = false;
        }

        /// <summary>
        /// Handles the CheckedChanged event of the replacementCheckEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void replacementCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // These check boxes belong to the per-workspace options and enable that tab's Apply.
            this.arcWorkspaceOptionsApply.Enabled = true;
        }

        /// <summary>
        /// Handles the Checked event of the localFolderCheckEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void localFolderCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.arcWorkspaceOptionsApply.Enabled = true;
        }       

        /// <summary>
        /// Handles the ButtonClick event of the SharedModePathTextEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraEditors.Controls.ButtonPressedEventArgs"/> instance containing the event data.</param>
        private void SharedModePathTextEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            this.SelectFileSplitSharedModePath();
        }


        /// <summary>
        /// File Split Shared Path
        /// </summary>
        private void SelectFileSplitSharedModePath()
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = Properties.Resources.UPV_SharedModePathTitle;
            dialog.ShowNewFolderButton = true;
            // The browser opens at the folder picked last time in this form.
            dialog.SelectedPath = this.lastSelectedPath;
            // With no path set yet, browsing is limited to the user's Documents tree. With a path
            // set, the default root is used.
            if (string.IsNullOrEmpty(this.SharedModePathTextEdit.Text))
            {
                dialog.RootFolder = Environment.SpecialFolder.Personal;
            }

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // A folder is taken only if the selected path resolves to a non-empty full path.
                // Cancelling or an empty result leaves the text, the remembered folder and Apply
                // unchanged.
                string path = CommonUtilities.GetFullPathIO(dialog.SelectedPath);
                if (!string.IsNullOrEmpty(path))
                {
                    this.SharedModePathTextEdit.Text = path;
                    this.lastSelectedPath = path;
                    // The shared folder belongs to the general settings, so the general Apply is
                    // enabled, not the workspace one.
                    this.generalApply.Enabled = true;
                }
            }
        }

        /// <summary>
        /// FileSplitModeRadioGroup_SelectedIndexChanged
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void FileSplitModeRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The shared folder path is shown only for the file-split mode at index 0. It is
            // hidden, not cleared, for the other modes, so a typed path survives switching modes.
            if (this.FileSplitModeRadioGroup.SelectedIndex == 0)
            {
                this.ItemForSharedModePath.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                this.ItemForSharedModePath.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }

            this.generalApply.Enabled = true;
        }

        /// <summary>
        /// FPAlertOption_CheckedChanged
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void FPAlertOption_CheckedChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }

        /// <summary>
        /// Handles the EditValueChanged event of the saveLinkRemappingTempPathButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void saveLinkRemappingTempPathButton_EditValueChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }

        /// <summary>
        /// Select LinkRemappingTempFiles Save Path
        /// </summary>
        private void saveLinkRemappingTempPathButton_Click(object sender, EventArgs e)
        {
            this.SelectLinkRemappingTempFilesSavePath();
        }

        /// <summary>
        /// Select LinkRemappingTempFiles Save Path
        /// </summary>
        private void SelectLinkRemappingTempFilesSavePath()
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = Properties.Resources.UPV_LinkRemappingTempFilesPath;
            dialog.ShowNewFolderButton = true;

            // Same rule as the shared folder: with no path yet, browsing starts under Documents.
            // No previous choice is remembered here.
            if (string.IsNullOrEmpty(this.saveLinkRemappingTempPathButton.Text))
            {
                dialog.RootFolder = Environment.SpecialFolder.Personal;
            }

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // Only a non-empty resolved path replaces the text. Apply is not enabled here
                // directly; the EditValueChanged handler above does that when the value changes.
                string path = CommonUtilities.GetFullPathIO(dialog.SelectedPath);
                if (!string.IsNullOrEmpty(path))
                {
                    this.saveLinkRemappingTempPathButton.Text = path;
                }
            }
        }
        #endregion

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components and is null when the form has none.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
