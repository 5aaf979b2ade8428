#region Using Directives
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using LongPath = Lanvivio.Common.Utilities.LongPaths.Path;

using Lanvivio.Client.WSBClientV2.WorkspaceList;


#endregion
namespace Lanvivio.Client.WSBClientV2.Preferences
{
    #region Class Definition
    /// <summary>
    /// Represents the user preferences view
    /// </summary>
    public partial class PreferencesView : XtraForm, IPreferencesView, IView
    {   
        /// <summary>
        /// Save the user preferences
        /// </summary>
        private void SaveWorkspaceOptions()
        {
            // Control values are copied into currentWorkspacePreferences before the event is
            // raised, and this copy happens even when there is no subscriber.
            this.UpdateModifiedWorkSpaceSettings();
            if (SaveWorkspacePreferences != null)
            {
                WorkspacePreferenceArgs preferenceArgs = new WorkspacePreferenceArgs(this.currentWorkspacePreferences);
                preferenceArgs.SelectedWorkspace = this.selectedWorkspace;
                SaveWorkspacePreferences(this, preferenceArgs);              
                
            }
        }

        /// <summary>
        /// Save the user preferences
        /// </summary>
        private string SaveUserOptions()
        {
            // Returns the handler's error code, or null when there is no error or no subscriber.
            // enableApply is updated only when a subscriber exists; otherwise it keeps its
            // previous value.
            if (SaveUserPreferences != null)
            {
                UserPreferenceArgs preferenceArgs = new UserPreferenceArgs(currentUserPreferences);
                SaveUserPreferences(this, preferenceArgs);
                enableApply = preferenceArgs.EnableApply;

                // On an error the message is shown here and the code is returned, so callers such
                // as generalOK_Click can keep the dialog open.
                if (!string.IsNullOrEmpty(preferenceArgs.ErrorCode))
                {
                    BaseUI.Messaging.ILMessageBox.Show(ILResources.GetString(preferenceArgs.ErrorCode), Properties.Resources.DALVIRIA, MessageBoxButtons.OK);
                    return preferenceArgs.ErrorCode;
                }
            }
            return null;
        }

        /// <summary>
        ///  Update folder permission settings
        /// </summary>
        private void UpdateFolderPermissionSettings()
        {
            // The preferences object and its alert section are created when missing, so the eight
            // checkbox states below are always recorded.
            if (null == currentUserPreferences)
            {
                this.currentUserPreferences = new UserPreferences();
            }

            if (null == currentUserPreferences.FolderPermissionMessages)
            {
                this.currentUserPreferences.FolderPermissionMessages = new FolderPermissionMessages();
            }

            if (null != currentUserPreferences && null != currentUserPreferences.FolderPermissionMessages)
            {
                this.currentUserPreferences.FolderPermissionMessages.AddContent = this.FPAlertAddContent.Checked;
                this.currentUserPreferences.FolderPermissionMessages.CopyFolder = this.FPAlertCopyFolder.Checked;
                this.currentUserPreferences.FolderPermissionMessages.CreateFolder = this.FPAlertNewFolder.Checked;
                this.currentUserPreferences.FolderPermissionMessages.MoveContent = this.FPAlerMoveContent.Checked;
                this.currentUserPreferences.FolderPermissionMessages.MoveFolder = this.FPAlertMoveFolder.Checked;
                this.currentUserPreferences.FolderPermissionMessages.MoveDocuments = this.FPAlertMoveDocuments.Checked;
                this.currentUserPreferences.FolderPermissionMessages.PasteFolder = this.FPAlertPasteFolder.Checked;
                this.currentUserPreferences.FolderPermissionMessages.PermissionMultiDocs = this.FPAlertPermissionMultiDocuments.Checked;
            }

        }

        /// <summary>
        /// Update general settings
        /// </summary>
        private void UpdateGeneralSettings()
        {
            // Folder permission alerts are written first. That call also creates
            // currentUserPreferences when it is null.
            UpdateFolderPermissionSettings();

            if (null == currentUserPreferences)
            {
                this.currentUserPreferences = new UserPreferences();
            }

            if (null == currentUserPreferences.General)
            {
                this.currentUserPreferences.General = new GeneralPreferences();
            }

            if(null != currentUserPreferences && null != currentUserPreferences.General)
            {
                this.currentUserPreferences.General.StartWithWindows = this.startWithWindowsCheckEdit.Checked;
                this.currentUserPreferences.General.SynchReportPath = this.syncReportPathButton.Text;
                this.currentUserPreferences.General.DownloadPath = this.downloadPathButton.Text;
                this.currentUserPreferences.General.StagedWorkspaceSavePath = this.stagedSavePathButton.Text;
                this.currentUserPreferences.General.LinkRemappingTempFilesPath = this.saveLinkRemappingTempPathButton.Text;
                // ClientPath is always taken from the application's startup folder, never from a
                // control.
                this.currentUserPreferences.General.ClientPath = Application.StartupPath;
                // Index 0 means shared mode is on and any other index turns it off. This matches
                // FileSplitModeRadioGroup_SelectedIndexChanged, which shows the shared path item
                // only at index 0.
                this.currentUserPreferences.General.FileSplitSharedModeOn = (this.FileSplitModeRadioGroup.SelectedIndex != 0) ? false: true;
                // The shared path is stored only while shared mode is on. Otherwise it is saved as
                // an empty string, so an earlier shared path is not kept once the mode is switched
                // off.
                if (this.currentUserPreferences.General.FileSplitSharedModeOn == true)
                {
                    this.currentUserPreferences.General.FileSplitSharedModePath = this.SharedModePathTextEdit.Text;
                }
                else
                {
                    this.currentUserPreferences.General.FileSplitSharedModePath = string.Empty;
                }
                this.currentUserPreferences.General.EnablePostingSendMeACopy = this.ChkEnableSendMeCopyOption.Checked;
                // Index 0 opens the workspace list on start and index 1 uses a chosen startup
                // workspace. Any other index leaves both WorkspaceListOnStart and StartupWorkspace
                // as they were.
                if (this.workSpaceStartRadio.SelectedIndex == 0)
                {
                    this.currentUserPreferences.General.WorkspaceListOnStart = true;
                }
                else if (this.workSpaceStartRadio.SelectedIndex == 1)
                {
                    this.currentUserPreferences.General.WorkspaceListOnStart = false;
                    this.currentUserPreferences.General.StartupWorkspace = this.initialWorkspaceLookUp.EditValue as string;
                    this.currentUserPreferences.General.StartupWorkspace = this.initialWSImageCombo.EditValue as string;
                }

                currentUserPreferences.DontShowCustomFieldDialogAgain = this.CustomFieldsEnterCheckEdit.Checked;

                currentUserPreferences.ShowContentPermissionWarning = this.ShowPermissionsWarningCheckEdit.Checked;


                // A missing, empty or unparsable AutoResume value counts as false, so a checked
                // box differs from it and triggers a write below.
                string storedAutoResume = BusinessConfiguration.GetConfigurationValueFromConfigFile("AutoResume");
                bool isChecked = false;
                if (!string.IsNullOrEmpty(storedAutoResume))
                {
                    bool.TryParse(storedAutoResume, out isChecked);
                }

                // The file is written only when the checkbox differs from the stored value, so an
                // unchanged setting leaves the file and the CRC step untouched. AutoResume and
                // SaveWorkspaceWhileSync are both driven by this one checkbox and are always
                // written together.
                if (isChecked != this.ChkAutoSaveSyncJobs.Checked)
                {
                    var commonUseFilesPath = BusinessConfiguration.GetConfigurationFilePath();
                    // The target file is set before the SetValue calls. The AutoResume block uses
                    // the path from BusinessConfiguration, while the concurrency blocks below use
                    // the config file beside the entry assembly.
                    AppConfigUpdate.setAppConfigFile(commonUseFilesPath);

                    // bool.ToString gives "True" or "False"; ToLower stores "true" or "false".
                    // bool.TryParse accepts either case when the value is read back.
                    AppConfigUpdate.SetValue("AutoResume", this.ChkAutoSaveSyncJobs.Checked.ToString().ToLower());
                    AppConfigUpdate.SetValue("SaveWorkspaceWhileSync", this.ChkAutoSaveSyncJobs.Checked.ToString().ToLower());

                    // This runs only after both keys are written. It is given the config file path
                    // and the directory of the executing assembly.
                    CommonUtilities.ApplyCRC(commonUseFilesPath, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

                    var autoResumeValue = BusinessConfiguration.GetConfigurationValueFromConfigFile("AutoResume");
                    var saveWorkspaceWhileSyncValue = BusinessConfiguration.GetConfigurationValueFromConfigFile("SaveWorkspaceWhileSync");
                }

                bool isConcurrentUploadsOn = false;
                ConfigurationManager.RefreshSection("appSettings");
                // ConfigurationManager.AppSettings reads the configuration loaded by the running
                // process and caches the section. A value written to the file earlier in the same
                // session is therefore not seen here unless the section is refreshed. A missing
                // key gives null, TryParse fails, and the value stays false.
                bool.TryParse(ConfigurationManager.AppSettings["EnableConcurrentUploads"], out isConcurrentUploadsOn);

                if (isConcurrentUploadsOn != this.ChkAllowConcurrentDocumentUploads.Checked)
                {
                    // The path is the entry assembly's directory joined with the fixed config file
                    // name. Each block sets the target file again before its own SetValue, so the
                    // blocks do not depend on one another's order.
                    var clientConfigFile = LongPath.Combine(LongPath.GetDirectoryName(Assembly.GetEntryAssembly().Location), "ValnoRelV3.exe.config");
                    AppConfigUpdate.setAppConfigFile(clientConfigFile);

                    AppConfigUpdate.SetValue("EnableConcurrentUploads", this.ChkAllowConcurrentDocumentUploads.Checked.ToString().ToLower());
                }

                bool isConcurrentDownloadsOn = false;
                bool.TryParse(ConfigurationManager.AppSettings["EnableConcurrentDownloads"], out isConcurrentDownloadsOn);

                // Same rule as uploads: the file is written only when the checkbox differs from
                // the value read from the refreshed section.
                if (isConcurrentDownloadsOn != this.ChkAllowConcurrentDocumentDownloads.Checked)
                {
                    var clientConfigFile = LongPath.Combine(LongPath.GetDirectoryName(Assembly.GetEntryAssembly().Location), "ValnoRelV3.exe.config");
                    AppConfigUpdate.setAppConfigFile(clientConfigFile);

                    AppConfigUpdate.SetValue("EnableConcurrentDownloads", this.ChkAllowConcurrentDocumentDownloads.Checked.ToString().ToLower());
                }

                bool isUseNWBandwidthOn = false;
                bool.TryParse(ConfigurationManager.AppSettings["CheckNetworkBandwidthForFileTransfer"], out isUseNWBandwidthOn);

                // Same rule again. ChkUseNWBandwidth may have been cleared by the concurrency
                // handlers, and that cleared state is what gets written here.
                if (isUseNWBandwidthOn != this.ChkUseNWBandwidth.Checked)
                {
                    var clientConfigFile = LongPath.Combine(LongPath.GetDirectoryName(Assembly.GetEntryAssembly().Location), "ValnoRelV3.exe.config");
                    AppConfigUpdate.setAppConfigFile(clientConfigFile);

                    AppConfigUpdate.SetValue("CheckNetworkBandwidthForFileTransfer", this.ChkUseNWBandwidth.Checked.ToString().ToLower());
                }
            }

            
        }

        /// <summary>
        /// Returns null for a null ID, a null or empty list, or no match. Null entries and entries
        /// with an empty ID are skipped. String == is an ordinal, case-sensitive comparison, and
        /// with duplicate IDs the first match wins.
        /// </summary>
        private UIWorkspaceItem GetWorkspaceByID(string workspaceID)
        { 
            if (workspaceID == null || this.workspaceList == null || this.workspaceList.Count < 1)
            {
                return null;
            }

            foreach (UIWorkspaceItem ws in this.workspaceList)
            {
                if (ws != null && string.IsNullOrEmpty(ws.ID) == false && workspaceID == ws.ID)
                {
                    return ws;
                }
            }
            return null;            
        }        
      
     
        #region Control Events
        /// <summary>
        /// Raises the general settings ok control click event
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void generalApply_Click(object sender, EventArgs e)
        {
            // enableApply holds the value last set from the handler's arguments in
            // SaveUserOptions, so Apply can stay enabled when the save asks for it.
            SaveGeneralOptions();
            this.generalApply.Enabled = enableApply;
            
        }

        /// <summary>
        /// Event called when reset button is clicked   
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void generalResetToDefault_Click(object sender, EventArgs e)
        {
            DefaultUserOptions();
        }

        /// <summary>
        /// Event called when reset button is clicked   
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void workspaceResetToDefault_Click(object sender, EventArgs e)
        { 
            DefaultWorkspaceOptions();
        }

        /// <summary>
        /// Event raised when workspace tab OK button is clicked
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void workSpaceOptionsApply_Click(object sender, EventArgs e)
        {            
            this.SaveWorkspaceOptions();
            // The workspace save returns no result, so Apply is always disabled afterwards.
            this.workSpaceOptionsApply.Enabled = false;
        }

        /// <summary>
        /// Event raised when workspace tab Cancel button is clicked
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void workspaceOptionCancel_Click(object sender, EventArgs e)
        {            
            this.workSpaceOptionsApply.Enabled = false;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Event called when reset button is clicked   
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void visualResetToDefault_Click(object sender, EventArgs e)
        {
            // Defaults are restored first, and then the skin from the resulting preferences is
            // applied at once. An empty or missing skin name skips this step.
            this.DefaultUserOptions();
            if (this.currentUserPreferences != null && this.currentUserPreferences.LookAndFeel != null && !string.IsNullOrEmpty(this.currentUserPreferences.LookAndFeel.SkinName))
            {
                try
                {
                    if (UserLookAndFeel.Default != null)
                    {
                        UserLookAndFeel.Default.SetSkinStyle(currentUserPreferences.LookAndFeel.SkinName);

                        Theme.CurrentSkinName = currentUserPreferences.LookAndFeel.SkinName;

                        // selectedSkin is updated only when UserLookAndFeel.Default accepts the
                        // name, not in the fallback branch below.
                        this.selectedSkin = this.currentUserPreferences.LookAndFeel.SkinName;

                    }
                }
                catch (ArgumentException)
                {
                    // When the default look and feel throws ArgumentException for the name, the
                    // skin is set on a new SimpleButton's LookAndFeel instead, and
                    // Theme.CurrentSkinName is still recorded.
                    SimpleButton btn = new SimpleButton();

                    if (btn.LookAndFeel != null)
                    {
                        btn.LookAndFeel.SetSkinStyle(currentUserPreferences.LookAndFeel.SkinName);

                        Theme.CurrentSkinName = currentUserPreferences.LookAndFeel.SkinName;
                    }
                }
            }

        }

        /// <summary>
        /// Event called when ok button is clicked
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void visualOKButton_Click(object sender, EventArgs e)
        {
            // Unlike generalOK_Click, this saves all three tabs without checking the general save
            // result and always closes with OK.
            this.SaveGeneralOptions();
            this.SaveWorkspaceOptions();
            this.SaveVisualOptions();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Event called when ok button is clicked
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void generalOK_Click(object sender, EventArgs e)
        {
           // If the general save reports an error, the dialog stays open and the workspace and
           // visual options are not saved.
           string errorCodeValue = this.SaveGeneralOptions();

           if (!string.IsNullOrEmpty(errorCodeValue))
           {
               return;
           }

            this.SaveWorkspaceOptions();
            this.SaveVisualOptions();

            this.DialogResult = DialogResult.OK;            
        }

        /// <summary>
        /// Event called when ok button is clicked
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void workSpaceOKButton_Click(object sender, EventArgs e)
        {
            this.SaveGeneralOptions(); 
            this.SaveWorkspaceOptions();
            this.SaveVisualOptions();
            this.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Event raised when apply button on visual tab is clicked
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void visualApplyButton_Click(object sender, EventArgs e)
        {
            this.SaveVisualOptions();
            this.visualApplyButton.Enabled = false;
        }

        /// <summary>
        /// Event called when cancel button is clicked
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void visualCancelButton_Click(object sender, EventArgs e)
        {
            // Cancel reapplies the skin held in currentUserPreferences, so any other skin set on
            // UserLookAndFeel.Default while the dialog was open is replaced.
            if (this.currentUserPreferences != null && this.currentUserPreferences.LookAndFeel != null && this.currentUserPreferences.LookAndFeel.SkinName != null)
            {
                try
                {
                    if (UserLookAndFeel.Default != null)
                    {
                        UserLookAndFeel.Default.SetSkinStyle(currentUserPreferences.LookAndFeel.SkinName);

                        Theme.CurrentSkinName = currentUserPreferences.LookAndFeel.SkinName;
                    }
                }
                catch (ArgumentException)
                {
                    // The fallback matches visualResetToDefault_Click: a new SimpleButton's
                    // LookAndFeel takes the name, and Theme.CurrentSkinName is still recorded.
                    SimpleButton btn = new SimpleButton();

                    if (btn.LookAndFeel != null)
                    {
                        btn.LookAndFeel.SetSkinStyle(currentUserPreferences.LookAndFeel.SkinName);

                        Theme.CurrentSkinName = currentUserPreferences.LookAndFeel.SkinName;
                    }
                }
            }

            this.visualApplyButton.Enabled = false;
            this.DialogResult = DialogResult.Cancel;
            
        }

        /// <summary>
        /// Raises the workspace start radio group selected index changed event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void workSpaceStartRadio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only index 1 enables the two startup workspace pickers, matching
            // UpdateGeneralSettings, which reads them only at index 1.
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
        /// Raises the start with windows checkbox checked changed control event
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void startWithWindowsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }

        /// <summary>
        /// Raises Enable login if online option change to any of the options on the 
        /// General Preferences screen 
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void chkSyncJobsAutoResume_CheckedChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }

        /// <summary>
        /// Event raised when the synch report path changes
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void syncReportPathButton_EditValueChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }

        /// <summary>
        /// Event raised when the download path changes
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void downloadPathButton_EditValueChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }
        /// <summary>
        /// event handler to enable general apply button after changing staged path
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void stagedSavePathButton_EditValueChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }

        /// <summary>
        /// Event raised when the workspace start option changes
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void workSpaceStartRadio_EditValueChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }

        /// <summary>
        /// Event raised when a different initial workspace is selected 
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void initialWorkspaceLookUp_EditValueChanged_1(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }

        /// <summary>
        /// Event raised when a the filesnfolders radio button changes
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void individualFilesRadioGroup_EditValueChanged(object sender, EventArgs e)
        {
            this.workSpaceOptionsApply.Enabled = true;
        }

        /// <summary>
        /// Event raised when a the filesnfolders radio button changes
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void indexTypeRadioGroup_EditValueChanged(object sender, EventArgs e)
        {
            this.workSpaceOptionsApply.Enabled = true;
        }
        /// <summary>
        /// Event raised when a the filesnfolders radio button changes
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void filesNfoldersRadioGroup_EditValueChanged(object sender, EventArgs e)
        {
            this.workSpaceOptionsApply.Enabled = true;
        }

        /// <summary>
        /// Event raised when a the onlyfilesnfolders radio button changes
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void onlyFilesRadioGroup_EditValueChanged(object sender, EventArgs e)
        {
            this.workSpaceOptionsApply.Enabled = true;
        }

        /// <summary>
        /// Workspace radio button events
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void remWorspaceSelCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
                // This writes straight into currentWorkspacePreferences instead of enabling Apply,
                // so the change takes effect in memory before OK or Apply, and the Cancel handlers
                // do not revert it. currentWorkspacePreferences must be set before this checkbox
                // changes.
                currentWorkspacePreferences.UseFileFolderCreateOptionsEverywhere = this.remWorspaceSelCheckEdit.Checked ? true : false;
        }

        /// <summary>
        ///Check edit index
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void remIndexSelCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
                // Same as above: the value goes directly into currentWorkspacePreferences, which
                // must not be null.
                currentWorkspacePreferences.IsViewPreferencePromt = this.remIndexSelCheckEdit.Checked ? true : false;
        }

        /// <summary>
        /// Event raised when a the initial workspace image  changes
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void initialWSImageCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }


        /// <summary>
        /// event raised when arc selection is changed
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">event args</param>
        private void arcWSLookupSettings_EditValueChanged(object sender, EventArgs e)
        {
            // The workspace is resolved from the lookup's item index. Preferences are reloaded,
            // and selectedWorkspace changed, only when there is a subscriber and a workspace is
            // found.
            UIWorkspaceItem targetWorkspace = this.GetSelectedArc(this.arcWSLookupSettings.ItemIndex);

            if (ReloadWorkspacePreferences != null && targetWorkspace != null)
            {
                WorkspacePreferenceArgs preferenceArgs = new WorkspacePreferenceArgs(currentWorkspacePreferences);

                preferenceArgs.SelectedWorkspace = targetWorkspace;
                selectedWorkspace = targetWorkspace;
                ReloadWorkspacePreferences(this, preferenceArgs);
            }

            // Reset is enabled and Apply disabled in every case, since the displayed values now
            // come from stored preferences.
            this.arcWorkspaceOptionsReset.Enabled = true;
            this.arcWorkspaceOptionsApply.Enabled = false;
        }

        /// <summary>
        /// reset button click event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void arcWorkspaceOptionsReset_Click(object sender, EventArgs e)
        {
            this.DefaultWorkspaceOptions();
        }

        /// <summary>
        /// Cancel button click handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void arcWorkspaceOptionsCancel_Click(object sender, EventArgs e)
        {
            this.workSpaceOptionsApply.Enabled = false;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// ok button click event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void arcWorkspaceOptionsOK_Click(object sender, EventArgs e)
        {
            // Here workspace options are saved before general options, the reverse of the other OK
            // handlers, and no error result is checked.
            this.SaveWorkspaceOptions();
            this.SaveGeneralOptions();
            this.SaveVisualOptions();
            this.arcWorkspaceOptionsApply.Enabled = false;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// apply button click event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void arcWorkspaceOptionsApply_Click(object sender, EventArgs e)
        {
            SaveWorkspaceOptions();
            this.arcWorkspaceOptionsApply.Enabled = false;
        } 

        /// <summary>
        /// Handles the CheckedChanged event of the replacementCheckEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void replacementCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.arcWorkspaceOptionsApply.Enabled = true;
        }

        /// <summary>
        /// Handes the checked changed event of the local folder check edit.
        /// </summary>
        /// <param name="sender">The source of the controll.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the evend data.</param>
        private void localFolderCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.arcWorkspaceOptionsApply.Enabled = true;
        }

        private void SharedModePathTextEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            SelectFileSplitSharedModePath();
        }

        #endregion
       
        private void SelectFileSplitSharedModePath()
        {
            FolderBrowserDialog selectFileSplitSharedPathDialog = new FolderBrowserDialog();
            selectFileSplitSharedPathDialog.Description = Properties.Resources.UPV_SharedModePathTitle;
            selectFileSplitSharedPathDialog.ShowNewFolderButton = true;
            selectFileSplitSharedPathDialog.SelectedPath = lastSelectedPath;

            if (string.IsNullOrEmpty(syncReportPathButton.Text))
            {
                selectFileSplitSharedPathDialog.RootFolder = Environment.SpecialFolder.Personal;
            }

            if (selectFileSplitSharedPathDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // The chosen folder is normalised through GetFullPathIO. An empty result is
                // ignored, leaving the text box and lastSelectedPath unchanged.
                string selectedPath = CommonUtilities.GetFullPathIO(selectFileSplitSharedPathDialog.SelectedPath);

                if (string.IsNullOrEmpty(selectedPath) == false)
                {
                    this.SharedModePathTextEdit.Text = selectedPath;
                    // The last chosen folder seeds SelectedPath the next time this dialog opens.
                    lastSelectedPath = selectedPath;
                    this.generalApply.Enabled = true;
                }
            }
        }

        /// <summary>
        /// brings up or hides the shared mode layout item based on users choice
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void FileSplitModeRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is shared mode, the same meaning UpdateGeneralSettings gives it, so the path
            // field is visible only when it will be saved.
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

        private void FPAlertOption_CheckedChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }

        /// <summary>
        /// Event raised when the temprary file path changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveLinkRemappingTempPathButton_EditValueChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }

        private void saveLinkRemappingTempPathButton_Click(object sender, EventArgs e)
        {
            SelectLinkRemappingTempFilesSavePath();
        }

        private void SelectLinkRemappingTempFilesSavePath()
        {
            FolderBrowserDialog selectFolderDialog = new FolderBrowserDialog();
            selectFolderDialog.Description = Properties.Resources.UPV_LinkRemappingTempFilesPath;
            selectFolderDialog.ShowNewFolderButton = true;

            if (string.IsNullOrEmpty(saveLinkRemappingTempPathButton.Text))
            {
                selectFolderDialog.RootFolder = Environment.SpecialFolder.Personal;
            }

            if (selectFolderDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // An empty result from GetFullPathIO leaves the current text unchanged.
                string selectedPath = CommonUtilities.GetFullPathIO(selectFolderDialog.SelectedPath);

                if (string.IsNullOrEmpty(selectedPath) == false)
                {
                    this.saveLinkRemappingTempPathButton.Text = selectedPath;
                }
            }
        }


        /// <summary>
        /// Concurrent uploads checkbox checked event handler
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void ChkAllowConcurrentDocumentUploads_CheckedChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;

            // The bandwidth option applies only while at least one concurrent transfer mode is on.
            // When both are off, it is cleared and disabled. Clearing it raises
            // ChkUseNWBandwidth_CheckedChanged, which also enables Apply.
            if( !this.ChkAllowConcurrentDocumentDownloads.Checked && !this.ChkAllowConcurrentDocumentUploads.Checked)
            {
                this.ChkUseNWBandwidth.Checked = false;
                this.ChkUseNWBandwidth.Enabled = false;
            }
            else if (this.ChkAllowConcurrentDocumentDownloads.Checked || this.ChkAllowConcurrentDocumentUploads.Checked)
            {
                this.ChkUseNWBandwidth.Enabled = true;
            }
        }



        /// <summary>
        /// Concurrent Dowbnloads checkbox checked event handler
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void ChkAllowConcurrentDocumentDownloads_CheckedChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
             
            // Same rule as the uploads handler; both handlers must stay in step so either checkbox
            // can re-enable the bandwidth option.
            if (!this.ChkAllowConcurrentDocumentDownloads.Checked && !this.ChkAllowConcurrentDocumentUploads.Checked)
            {
                this.ChkUseNWBandwidth.Checked = false;
                this.ChkUseNWBandwidth.Enabled = false;
            }
            else if ( this.ChkAllowConcurrentDocumentDownloads.Checked || this.ChkAllowConcurrentDocumentUploads.Checked)
            {
                this.ChkUseNWBandwidth.Enabled = true;
            }
        }




        /// <summary>
        /// Analogous to other settings this checkbox "Use network bandwidth during concurrent file transfers
        /// </summary>
        /// <param name="sender">Calling control.</param>
        /// <param name="e">Event arguments.</param>
        private void ChkUseNWBandwidth_CheckedChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }
        /// <summary>
        /// Control checked changed handler
        /// </summary>
        /// <param name="sender">The calling control</param>
        /// <param name="e">The event arguments</param>
        private void ChkEnableSendMeCopyOption_CheckedChanged(object sender, EventArgs e)
        {
            this.generalApply.Enabled = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, while the base class is
            // always called.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    #endregion
}
