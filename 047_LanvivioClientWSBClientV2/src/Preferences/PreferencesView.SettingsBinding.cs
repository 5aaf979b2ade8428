/*
 * Connects the user and workspace preference objects to the controls of the preferences dialog.
 * Bind and Referesh methods copy values from currentUserPreferences and
 * currentWorkspacePreferences into editors. Update methods copy edited values back, and
 * SaveGeneralOptions and SaveVisualOptions run an update step before SaveUserOptions. Workspace
 * choice spans three lists: workspaceList feeds the start-up pickers, while x5WorkspaceList and
 * arcWorkspaceList feed the two workspace pages. selectedWorkspace and openedWorkspace decide
 * which entry those pages select. Changing tab or workspace raises ReloadWorkspacePreferences so a
 * handler can supply that workspace's settings.
 */
using DevExpress.LookAndFeel;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Client.WSBClientV2.WorkspaceList;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Lanvivio.Common.Utilities.LongPaths;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;


namespace Lanvivio.Client.WSBClientV2.Preferences {
	public partial class PreferencesView : XtraForm, IPreferencesView, Lanvivio.Client.BaseUI.IView {
		/// <summary>
		/// Sets the footer buttons and tab groups for the requested start tab, then selects it.
		/// General and LookNFeel show all six items and differ only in the selected page. Workspace
		/// hides all six and selects the workspace page. Any other value changes nothing.
		/// </summary>
		private void SetIntialTab(IntialTab tab) {
			switch (tab) {
				case IntialTab.General:
					workspaceCancelLayout.Visibility = LayoutVisibility.Always;
					workspaceRestoreDefaultLayout.Visibility = LayoutVisibility.Always;
					workspaceApplyLayout.Visibility = LayoutVisibility.Always;
					generalLayoutGroup.Visibility = LayoutVisibility.Always;
					visualSettingsTabGroup.Visibility = LayoutVisibility.Always;
					currentWorkSpaceLayout.Visibility = LayoutVisibility.Always;
					preferencesTab.SelectedTabPage = generalLayoutGroup;
					break;
				case IntialTab.LookNFeel:
					workspaceCancelLayout.Visibility = LayoutVisibility.Always;
					workspaceRestoreDefaultLayout.Visibility = LayoutVisibility.Always;
					workspaceApplyLayout.Visibility = LayoutVisibility.Always;
					generalLayoutGroup.Visibility = LayoutVisibility.Always;
					visualSettingsTabGroup.Visibility = LayoutVisibility.Always;
					currentWorkSpaceLayout.Visibility = LayoutVisibility.Always;
					preferencesTab.SelectedTabPage = visualSettingsTabGroup;
					break;
				case IntialTab.Workspace:
					workspaceCancelLayout.Visibility = LayoutVisibility.Never;
					workspaceRestoreDefaultLayout.Visibility = LayoutVisibility.Never;
					workspaceApplyLayout.Visibility = LayoutVisibility.Never;
					generalLayoutGroup.Visibility = LayoutVisibility.Never;
					visualSettingsTabGroup.Visibility = LayoutVisibility.Never;
					currentWorkSpaceLayout.Visibility = LayoutVisibility.Never;
					preferencesTab.SelectedTabPage = workspaceLayoutGroup;
					break;
			}
		}

		/// <summary>
		/// Apply is disabled before DialogResult is set; on a form shown with ShowDialog, setting
		/// DialogResult closes it with Cancel.
		/// </summary>
		private void generalCancel_Click(object sender, EventArgs e) {
			generalApply.Enabled = false;
			DialogResult = DialogResult.Cancel;
		}

		private void syncReportPathButton_Click(object sender, EventArgs e) {
			SelectSyncReportPath();
		}

		private void downloadPathButton_Click(object sender, EventArgs e) {
			SelectDownloadPath();
		}

		private void stagedSavePathButton_Click(object sender, EventArgs e) {
			SelectStagedWorkSpaceSavePath();
		}

		/// <summary>
		/// Lets the user pick the folder for staged workspace saves and stores the normalised full
		/// path in the button edit. The browser starts at the Personal folder only when the field
		/// is empty. A cancelled dialog, or an empty result from GetFullPathIO, leaves the text
		/// unchanged. The current text is not passed in as the starting selection.
		/// </summary>
		private void SelectStagedWorkSpaceSavePath() {
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			fbd.Description = Resources.UPV_SaveStagedTitle;
			fbd.ShowNewFolderButton = true;
			if (string.IsNullOrEmpty(stagedSavePathButton.Text)) {
				fbd.RootFolder = Environment.SpecialFolder.Personal;
			}
			if (fbd.ShowDialog(this) == DialogResult.OK) {
				string downloadpath = fbd.SelectedPath;
				string fullPath = CommonUtilities.GetFullPathIO(downloadpath);
				if (!string.IsNullOrEmpty(fullPath)) {
					stagedSavePathButton.Text = fullPath;
				}
			}
		}

		/// <summary>
		/// Same steps as the staged-save picker, with the download title and target control.
		/// </summary>
		private void SelectDownloadPath() {
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			fbd.Description = Resources.UPV_DownloadPathSelect;
			fbd.ShowNewFolderButton = true;
			if (string.IsNullOrEmpty(downloadPathButton.Text)) {
				fbd.RootFolder = Environment.SpecialFolder.Personal;
			}
			if (fbd.ShowDialog(this) == DialogResult.OK) {
				string downloadpath = fbd.SelectedPath;
				string fullPath = CommonUtilities.GetFullPathIO(downloadpath);
				if (!string.IsNullOrEmpty(fullPath)) {
					downloadPathButton.Text = fullPath;
				}
			}
		}

		/// <summary>
		/// Same steps as the staged-save picker, with the sync-report title and target control.
		/// </summary>
		private void SelectSyncReportPath() {
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			fbd.Description = Resources.UPV_SyncPathTitle;
			fbd.ShowNewFolderButton = true;
			if (string.IsNullOrEmpty(syncReportPathButton.Text)) {
				fbd.RootFolder = Environment.SpecialFolder.Personal;
			}
			if (fbd.ShowDialog(this) == DialogResult.OK) {
				string downloadpath = fbd.SelectedPath;
				string fullPath = CommonUtilities.GetFullPathIO(downloadpath);
				if (!string.IsNullOrEmpty(fullPath)) {
					syncReportPathButton.Text = fullPath;
				}
			}
		}

		/// <summary>
		/// Builds the drop-down as a copy of the inline skin gallery, then shows item captions and
		/// group captions, turns off filtering and lays items out in two columns of 70x36 images.
		/// Hover images are turned off, so each item's Image is replaced by its HoverImage to keep
		/// that picture shown at all times.
		/// </summary>
		private void skinGalleryBar_Gallery_InitDropDownGallery(object sender, InplaceGalleryEventArgs e) {
			e.PopupGallery.CreateFrom(skinGalleryBar.Gallery);
			e.PopupGallery.AllowFilter = false;
			e.PopupGallery.ShowItemText = true;
			e.PopupGallery.ShowGroupCaption = true;
			e.PopupGallery.AllowHoverImages = false;
			foreach (GalleryItemGroup group in e.PopupGallery.Groups) {
				foreach (GalleryItem item in group.Items) {
					item.Image = item.HoverImage;
				}
			}
			e.PopupGallery.ColumnCount = 2;
			e.PopupGallery.ImageSize = new Size(70, 36);
		}

		/// <summary>
		/// Applies the clicked skin at once by its caption and records it in Theme.CurrentSkinName
		/// and selectedSkin. UpdateVisualSettings later writes selectedSkin into the preferences.
		/// Apply is enabled so the choice can be saved. An empty caption does nothing.
		/// </summary>
		private void skinGalleryBar_Gallery_ItemClick(object sender, GalleryItemClickEventArgs e) {
			try {
				if (!string.IsNullOrEmpty(e.Item.Caption) && UserLookAndFeel.Default != null) {
					UserLookAndFeel.Default.SetSkinStyle(e.Item.Caption);
					Theme.CurrentSkinName = e.Item.Caption;
					selectedSkin = e.Item.Caption;
					visualApplyButton.Enabled = true;
				}
			}
			catch (ArgumentException) {
				// When SetSkinStyle on the default look-and-feel throws ArgumentException, the
				// caption is set on a new SimpleButton's LookAndFeel instead. The name is still
				// recorded and Apply is still enabled. An exception from this second call is not
				// caught here.
				DevExpress.XtraEditors.SimpleButton tempButton = new DevExpress.XtraEditors.SimpleButton();
				if (!string.IsNullOrEmpty(e.Item.Caption) && tempButton.LookAndFeel != null) {
					tempButton.LookAndFeel.SetSkinStyle(e.Item.Caption);
					Theme.CurrentSkinName = e.Item.Caption;
					selectedSkin = e.Item.Caption;
					visualApplyButton.Enabled = true;
				}
			}
		}

		private void lookNfeelradioGroup_SelectedIndexChanged(object sender, EventArgs e) {
			// Index 1 is the modern view, matching BindVisualSettings and UpdateVisualSettings;
			// only then is the skin ribbon shown. Index 0 and -1 hide it.
			if (lookNfeelradioGroup.SelectedIndex == 1) {
				skinsRibbonControl.Visible = true;
			}
			else {
				skinsRibbonControl.Visible = false;
			}
		}

		/// <summary>
		/// For the archive or workspace page, this clears permissionTabLoaded and picks the opened
		/// workspace if that page's list contains it, otherwise the list's first entry. It then
		/// raises ReloadWorkspacePreferences for that workspace. For every page it then refreshes
		/// the lookup data sources and reapplies the skin stored in currentUserPreferences. That
		/// replaces any skin previewed from the gallery but not yet stored.
		/// </summary>
		private void preferencesTab_SelectedPageChanged(object sender, LayoutTabPageChangedEventArgs e) {
			#region SetCurrentWorkspace

			if (e.Page == arcLayoutControlGroup) {
				permissionTabLoaded = false;
				// Contains uses the list's own equality, while the index comes from an ID match in
				// GetUIWorkspaceItemIndex. When the list is empty, selectedWorkspace keeps its
				// earlier value.
				if (openedWorkspace != null && arcWorkspaceList.Contains(openedWorkspace)) {
					arcWSLookupSettings.ItemIndex = GetUIWorkspaceItemIndex(openedWorkspace, arcWorkspaceList);
					selectedWorkspace = openedWorkspace;
				}
				else if (arcWorkspaceList != null && arcWorkspaceList.Count > 0) {
					selectedWorkspace = arcWorkspaceList[0];
					arcWSLookupSettings.ItemIndex = 0;
				}

				if (ReloadWorkspacePreferences != null && selectedWorkspace != null) {
					// The event carries currentWorkspacePreferences together with the chosen
					// workspace. The handler runs synchronously, before the lookups are refreshed
					// below.
					WorkspacePreferenceArgs wsArgs = new WorkspacePreferenceArgs(currentWorkspacePreferences);
					wsArgs.SelectedWorkspace = this.selectedWorkspace;
					ReloadWorkspacePreferences(this, wsArgs);
				}
			}
			else if (e.Page == workspaceLayoutGroup) {
				permissionTabLoaded = false;
				if (openedWorkspace != null && x5WorkspaceList.Contains(openedWorkspace)) {
					workspaceLookupSettings.ItemIndex = GetUIWorkspaceItemIndex(openedWorkspace, x5WorkspaceList);
					selectedWorkspace = openedWorkspace;
				}
				else if (x5WorkspaceList != null && x5WorkspaceList.Count > 0) {
					workspaceLookupSettings.ItemIndex = 0;
					selectedWorkspace = x5WorkspaceList[0];
				}
				if (ReloadWorkspacePreferences != null && selectedWorkspace != null) {
					WorkspacePreferenceArgs wsArgs = new WorkspacePreferenceArgs(currentWorkspacePreferences);
					wsArgs.SelectedWorkspace = this.selectedWorkspace;
					ReloadWorkspacePreferences(this, wsArgs);
				}
			}

			#endregion SetCurrentWorkspace

			// Runs after the selection above, so each lookup re-selects selectedWorkspace in
			// whichever list holds it.
			UpdateWorkspaceLookUpItems();

			if (currentUserPreferences != null && currentUserPreferences.LookAndFeel != null && !string.IsNullOrEmpty(currentUserPreferences.LookAndFeel.SkinName)) {
				try {
					if (UserLookAndFeel.Default != null) {
						UserLookAndFeel.Default.SetSkinStyle(currentUserPreferences.LookAndFeel.SkinName);
						Theme.CurrentSkinName = currentUserPreferences.LookAndFeel.SkinName;
					}
				}
				catch (ArgumentException) {
					// Same ArgumentException fallback as in the gallery click handler, using a
					// temporary button's LookAndFeel.
					DevExpress.XtraEditors.SimpleButton tempButton = new DevExpress.XtraEditors.SimpleButton();
					if (tempButton.LookAndFeel != null) {
						tempButton.LookAndFeel.SetSkinStyle(currentUserPreferences.LookAndFeel.SkinName);
						Theme.CurrentSkinName = currentUserPreferences.LookAndFeel.SkinName;
					}
				}
			}
		}

		/// <summary>
		/// ClassicView maps to index 0 and ModernView to index 1. If both are true, ModernView wins
		/// because it is checked second. If neither is true, the current selection is left as it
		/// is.
		/// </summary>
		private void BindVisualSettings() {
			if (currentUserPreferences != null && currentUserPreferences.LookAndFeel != null) {
				if (currentUserPreferences.LookAndFeel.ClassicView == true) {
					lookNfeelradioGroup.SelectedIndex = 0;
				}
				if (currentUserPreferences.LookAndFeel.ModernView == true) {
					lookNfeelradioGroup.SelectedIndex = 1;
				}
			}
		}

		/// <summary>
		/// Reverse of BindVisualSettings: index 0 or 1 sets exactly one flag and clears the other,
		/// while any other index leaves both flags alone. SkinName is overwritten with selectedSkin
		/// whenever LookAndFeel is present, whether or not a skin was clicked.
		/// </summary>
		private void UpdateVisualSettings() {
			if (currentUserPreferences != null && currentUserPreferences.LookAndFeel != null) {
				if (lookNfeelradioGroup.SelectedIndex == 0) {
					currentUserPreferences.LookAndFeel.ClassicView = true;
					currentUserPreferences.LookAndFeel.ModernView = false;
				}
				if (lookNfeelradioGroup.SelectedIndex == 1) {
					currentUserPreferences.LookAndFeel.ModernView = true;
					currentUserPreferences.LookAndFeel.ClassicView = false;
				}
				currentUserPreferences.LookAndFeel.SkinName = selectedSkin;
			}
		}

		/// <summary>
		/// Rebinds the workspace controls only when workspace preferences exist. With no entry in
		/// x5WorkspaceList the workspace page is disabled, and nothing here enables it again. The
		/// archive page is hidden when its list is empty and shown again otherwise.
		/// </summary>
		private void RefereshWorkspaceSettings() {
			if (currentWorkspacePreferences != null) {
				BindWorkspaceSettings();
			}

			if (x5WorkspaceList == null || x5WorkspaceList.Count < 1) {
				workspaceLayoutGroup.Enabled = false;
			}

			if (arcWorkspaceList == null || arcWorkspaceList.Count < 1) {
				arcLayoutControlGroup.Visibility = LayoutVisibility.Never;
			}
			else {
				arcLayoutControlGroup.Visibility = LayoutVisibility.Always;
			}
		}

		private void BindFolderPermissionSettings() {
			// Copies the eight folder-permission alert flags onto their check boxes. Without
			// preferences or FolderPermissionMessages, the boxes keep their current state.
			if (currentUserPreferences != null && currentUserPreferences.FolderPermissionMessages != null) {
				FPAlertAddContent.Checked = currentUserPreferences.FolderPermissionMessages.AddContent;
				FPAlertCopyFolder.Checked = currentUserPreferences.FolderPermissionMessages.CopyFolder;
				FPAlertNewFolder.Checked = currentUserPreferences.FolderPermissionMessages.CreateFolder;
				FPAlerMoveContent.Checked = currentUserPreferences.FolderPermissionMessages.MoveContent;
				FPAlertMoveFolder.Checked = currentUserPreferences.FolderPermissionMessages.MoveFolder;
				FPAlertMoveDocuments.Checked = currentUserPreferences.FolderPermissionMessages.MoveDocuments;
				FPAlertPasteFolder.Checked = currentUserPreferences.FolderPermissionMessages.PasteFolder;
				FPAlertPermissionMultiDocuments.Checked = currentUserPreferences.FolderPermissionMessages.PermissionMultiDocs;
			}
		}
		/// <summary>
		/// Fills the General page, starting with the folder-permission alerts. Only the download
		/// path falls back to a default (GetDefaultDownloadPath) when the stored value is empty.
		/// The sync-report, staged-save and link-remapping paths are shown exactly as stored, empty
		/// or not.
		/// </summary>
		private void BindGeneralSettings() {
			BindFolderPermissionSettings();
			if (currentUserPreferences != null && currentUserPreferences.General != null) {
				startWithWindowsCheckEdit.Checked = currentUserPreferences.General.StartWithWindows;
				syncReportPathButton.Text = currentUserPreferences.General.SynchReportPath;
				if (!string.IsNullOrEmpty(currentUserPreferences.General.DownloadPath)) {
					downloadPathButton.Text = currentUserPreferences.General.DownloadPath;
				}
				else {
					downloadPathButton.Text = CommonUtilities.GetDefaultDownloadPath();
				}
				syncReportPathButton.ToolTip = currentUserPreferences.General.SynchReportPath;
				stagedSavePathButton.Text = currentUserPreferences.General.StagedWorkspaceSavePath;
				stagedSavePathButton.ToolTip = currentUserPreferences.General.StagedWorkspaceSavePath;

				saveLinkRemappingTempPathButton.Text = currentUserPreferences.General.LinkRemappingTempFilesPath;
				saveLinkRemappingTempPathButton.ToolTip = currentUserPreferences.General.LinkRemappingTempFilesPath;

				ChkEnableSendMeCopyOption.Checked = currentUserPreferences.General.EnablePostingSendMeACopy;

				// fileSplitSupport controls whether the file-split and send-me-a-copy rows appear
				// at all. FileSplitSharedModeOn maps to index 0, and only index 0 shows the
				// shared-path row. The shared path text is bound in both branches.
				if (fileSplitSupport) {
					FileSplitModeRadioGroup.SelectedIndex = currentUserPreferences.General.FileSplitSharedModeOn ? 0 : 1;
					ItemForFileSplitMode.Visibility = LayoutVisibility.Always;
					ItemForSharedModePath.Visibility = FileSplitModeRadioGroup.SelectedIndex == 0 ? LayoutVisibility.Always : LayoutVisibility.Never;
					layoutControlItemEnableSendMeACopy.Visibility = LayoutVisibility.Always;
				}
				else {
					ItemForFileSplitMode.Visibility = LayoutVisibility.Never;
					ItemForSharedModePath.Visibility = LayoutVisibility.Never;
					layoutControlItemEnableSendMeACopy.Visibility = LayoutVisibility.Never;
				}
				SharedModePathTextEdit.Text = currentUserPreferences.General.FileSplitSharedModePath;

				// WorkspaceListOnStart selects index 0. Otherwise index 1 is selected, and the
				// start-up pickers show the stored workspace when its ID resolves to a member of
				// workspaceList, else the first workspace.
				if (currentUserPreferences.General.WorkspaceListOnStart) {
					workSpaceStartRadio.SelectedIndex = 0;
				}
				else {
					workSpaceStartRadio.SelectedIndex = 1;
					if(currentUserPreferences.General.StartupWorkspace != null && workspaceList.Contains(GetWorkspaceByID(currentUserPreferences.General.StartupWorkspace)))
					{
						UIWorkspaceItem workspace = GetWorkspaceByID(currentUserPreferences.General.StartupWorkspace);
						initialWorkspaceLookUp.EditValue = workspace.ID;
						initialWSImageCombo.SelectedIndex = workspaceList.IndexOf(workspace);
					}
					else {
						initialWorkspaceLookUp.ItemIndex = workspaceList.IndexOf(GetSelected(0));
						initialWSImageCombo.SelectedIndex = workspaceList.IndexOf(GetSelected(0));
					}					
				}

                CustomFieldsEnterCheckEdit.Checked = currentUserPreferences.DontShowCustomFieldDialogAgain;
                ShowPermissionsWarningCheckEdit.Checked = currentUserPreferences.ShowContentPermissionWarning;
                // The AutoResume check box is only updated when the key has a value. An unparsable
                // value unchecks it, because bool.TryParse sets its output to false on failure.
                string autoSyncEnabled = BusinessConfiguration.GetConfigurationValueFromConfigFile("AutoResume");

                bool enableAutoResumeSyncjobs = false;
                if (!string.IsNullOrEmpty(autoSyncEnabled))
                {                    
                    bool.TryParse(autoSyncEnabled, out enableAutoResumeSyncjobs);
                    ChkAutoSaveSyncJobs.Checked = enableAutoResumeSyncjobs;
                }

                bool enableConcurrentUploads = false;
                bool enableConcurrentDownloads = false;
                bool checkNetworkBandWidth = false;
                // Reads appSettings from ValnoRelV3.exe.config next to the entry assembly. A missing
                // file, missing keys or unparsable values leave all three transfer options
                // unchecked.
                string configFileName = "ValnoRelV3.exe.config";
                string configFilePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                configFilePath = Path.Combine(configFilePath, configFileName);
                if (File.Exists(configFilePath))
                {
                    // The file must be set before GetAllAppSettings, which reads from the file set
                    // here.
                    AppConfigUpdate.setAppConfigFile(configFilePath);
                    Dictionary<string, string> configurationSettings = AppConfigUpdate.GetAllAppSettings();

                    if (configurationSettings != null && configurationSettings.Count > 0)
                    {
                        if (configurationSettings.ContainsKey("EnableConcurrentUploads"))
                        {
                            bool.TryParse(configurationSettings["EnableConcurrentUploads"], out enableConcurrentUploads);
                        }

                        if (configurationSettings.ContainsKey("EnableConcurrentDownloads"))
                        {
                            bool.TryParse(configurationSettings["EnableConcurrentDownloads"], out enableConcurrentDownloads);
                        }

                        if (configurationSettings.ContainsKey("CheckNetworkBandwidthForFileTransfer"))
                        {
                            bool.TryParse(configurationSettings["CheckNetworkBandwidthForFileTransfer"], out checkNetworkBandWidth);
                        }
                    }
                }

                // All three are assigned unconditionally, so a missing file or key replaces any
                // earlier check with false.
                ChkAllowConcurrentDocumentUploads.Checked = enableConcurrentUploads;
                ChkAllowConcurrentDocumentDownloads.Checked = enableConcurrentDownloads;
                ChkUseNWBandwidth.Checked = checkNetworkBandWidth;
            }
		}

		private void RefereshVisualSettings() {
			BindVisualSettings();
		}

		/// <summary>
		/// Callers must make sure currentWorkspacePreferences is not null;
		/// RefereshWorkspaceSettings checks before calling. The three publication flags map true to
		/// index 1, whereas Indexunindex maps true to index 0.
		/// </summary>
		private void BindWorkspaceSettings() {
			if (currentWorkspacePreferences.CreatePublicationForEachFile == true) {
				individualFilesRadioGroup.SelectedIndex = 1;
			}
			else {
				individualFilesRadioGroup.SelectedIndex = 0;
			}

			if (currentWorkspacePreferences.CreatePublicationForEachFolderFilesFolders == true) {
				filesNfoldersRadioGroup.SelectedIndex = 1;
			}
			else {
				filesNfoldersRadioGroup.SelectedIndex = 0;
			}

			if (currentWorkspacePreferences.CreatePublicationForEachFolderFile == true) {
				onlyFilesRadioGroup.SelectedIndex = 1;
			}
			else {
				onlyFilesRadioGroup.SelectedIndex = 0;
			}

			if (currentWorkspacePreferences.Indexunindex) {
				indexTypeRadioGroup.SelectedIndex = 0;
			}
			else {
				indexTypeRadioGroup.SelectedIndex = 1;
			}
			

			if (currentWorkspacePreferences.UseFileFolderCreateOptionsEverywhere) {
				remWorspaceSelCheckEdit.Checked = true;
			}
			else {
				remWorspaceSelCheckEdit.Checked = false;
			}

			if (currentWorkspacePreferences.IsViewPreferencePromt) {
				remIndexSelCheckEdit.Checked = true;
			}
			else {
				remIndexSelCheckEdit.Checked = false;
			}
			replacementCheckEdit.Checked = currentWorkspacePreferences.ReplacementOption;

            // Bound directly from the preference values, like the replacement option above.
            localFolderCheckEdit.Checked = currentWorkspacePreferences.UseLocalFolderName;

		}

		private void RefereshGeneralSettings() {
			BindGeneralSettings();
		}

		/// <summary>
		/// Writes the workspace page back into currentWorkspacePreferences, and does nothing when
		/// it is null. The three publication flags become false for any index other than 1,
		/// including -1. Indexunindex changes only for index 0 or 1, so index -1 keeps the stored
		/// value.
		/// </summary>
		private void UpdateModifiedWorkSpaceSettings() {
			if (currentWorkspacePreferences == null) {
				return;
			}
			if (individualFilesRadioGroup.SelectedIndex == 1) {
				currentWorkspacePreferences.CreatePublicationForEachFile = true;
			}
			else {
				currentWorkspacePreferences.CreatePublicationForEachFile = false;
			}

			if (filesNfoldersRadioGroup.SelectedIndex == 1) {
				currentWorkspacePreferences.CreatePublicationForEachFolderFilesFolders = true;
			}
			else {
				currentWorkspacePreferences.CreatePublicationForEachFolderFilesFolders = false;
			}

			if (onlyFilesRadioGroup.SelectedIndex == 1) {
				currentWorkspacePreferences.CreatePublicationForEachFolderFile = true;
			}
            else {
				currentWorkspacePreferences.CreatePublicationForEachFolderFile = false;
			}

			if (indexTypeRadioGroup.SelectedIndex == 0) {
				currentWorkspacePreferences.Indexunindex = true;
			}
			else if (indexTypeRadioGroup.SelectedIndex == 1) {
				currentWorkspacePreferences.Indexunindex = false;
			}

			currentWorkspacePreferences.ReplacementOption = replacementCheckEdit.Checked;
            currentWorkspacePreferences.UseLocalFolderName = localFolderCheckEdit.Checked;
		}

		/// <summary>
		/// GetSelected5x returns null for an index of -1 or one out of range, and then no reload is
		/// raised. Workspace Apply is enabled in every case.
		/// </summary>
		private void workspaceLookupSettings_EditValueChanged(object sender, EventArgs e) {
			UIWorkspaceItem x5Workspace = GetSelected5x(workspaceLookupSettings.ItemIndex);

			if (ReloadWorkspacePreferences != null && x5Workspace != null) {
				WorkspacePreferenceArgs wsArgs = new WorkspacePreferenceArgs(currentWorkspacePreferences);
				wsArgs.SelectedWorkspace = x5Workspace;
				this.selectedWorkspace = x5Workspace;
				ReloadWorkspacePreferences(this, wsArgs);
			}
			workSpaceOptionsApply.Enabled = true;
		}

		/// <summary>
		/// Picks the start-up workspace from the stored ID when it resolves, else the first
		/// workspace, then rebuilds the sources of both start-up pickers and both workspace
		/// lookups.
		/// </summary>
		private void UpdateWorkspaceLookUpItems() {
			UIWorkspaceItem selected = GetSelected(0);
			if (currentUserPreferences != null && GetWorkspaceByID(currentUserPreferences.General.StartupWorkspace) != null) {
				selected = GetWorkspaceByID(currentUserPreferences.General.StartupWorkspace);
			}

			initialWorkspaceLookUp.Properties.DataSource = workspaceList;
			if(initialWSImageCombo != null && initialWSImageCombo.Properties != null && initialWSImageCombo.Properties.Items != null)
			initialWSImageCombo.Properties.Items.Clear();
			if (workspaceList != null) {
				foreach (UIWorkspaceItem currentItem in workspaceList) {
					// The image index is the numeric value of the workspace Type, so the combo's
					// image list must follow that enum's order. For example, a Type whose value is
					// 2 shows image 2. Each item's value is the workspace ID, which matches what
					// initialWorkspaceLookUp.EditValue holds.
					int index = (int)currentItem.Type;
					ImageComboBoxItem comboItem = new ImageComboBoxItem(currentItem.Name, index);
					comboItem.Value = currentItem.ID;
					if (initialWSImageCombo != null && initialWSImageCombo.Properties != null && initialWSImageCombo.Properties.Items != null)
						initialWSImageCombo.Properties.Items.Add(comboItem);
				}
				if (selected != null && initialWSImageCombo != null) {
					initialWSImageCombo.SelectedIndex = workspaceList.IndexOf(selected);
				}
			}

			workspaceLookupSettings.Properties.DataSource = x5WorkspaceList;
			arcWSLookupSettings.Properties.DataSource = arcWorkspaceList;
			// Re-selects selectedWorkspace in whichever list contains it; an entry found in
			// neither list leaves both lookup indexes as they are.
			if (selectedWorkspace != null && x5WorkspaceList.Contains(selectedWorkspace)) {
				workspaceLookupSettings.ItemIndex = x5WorkspaceList.IndexOf(selectedWorkspace);

			}
			if (selectedWorkspace != null && arcWorkspaceList.Contains(selectedWorkspace)) {
				arcWSLookupSettings.ItemIndex = arcWorkspaceList.IndexOf(selectedWorkspace);
			}
		}

		/// <summary>
		/// Same rule as the tab-change handler, applied to both lookups at once. Only the workspace
		/// list updates selectedWorkspace; the archive lookup only moves its index.
		/// </summary>
		private void UpdateWorkspaceLookUpSelections() {
			if (openedWorkspace != null && x5WorkspaceList.Contains(openedWorkspace)) {
				workspaceLookupSettings.ItemIndex = GetUIWorkspaceItemIndex(openedWorkspace, x5WorkspaceList);
				selectedWorkspace = openedWorkspace;
			}
			else if (x5WorkspaceList != null && x5WorkspaceList.Count > 0) {
				workspaceLookupSettings.ItemIndex = 0;
				selectedWorkspace = x5WorkspaceList[0];
			}

			if (openedWorkspace != null && arcWorkspaceList.Contains(openedWorkspace)) {
				arcWSLookupSettings.ItemIndex = GetUIWorkspaceItemIndex(openedWorkspace, arcWorkspaceList);
			}
			else if (arcWorkspaceList != null && arcWorkspaceList.Count > 0) {
				arcWSLookupSettings.ItemIndex = 0;
			}
		}

		/// <summary>
		/// Linear search by ID rather than by reference. Returns -1 for a null item, a null or
		/// empty list, or no match. For example, with IDs A, B, C and an item whose ID is B, the
		/// result is 1.
		/// </summary>
		private int GetUIWorkspaceItemIndex(UIWorkspaceItem item, IList<UIWorkspaceItem> workspaces) {
			if (item == null || workspaces == null || workspaces.Count < 1) {
				return -1;
			}

			for (int index = 0; index < workspaces.Count; index++) {
				if (item.ID == workspaces[index].ID) {
					return index;
				}
			}
			return -1;
		}

		/// <summary>
		/// Bounds-checked lookup in workspaceList; an index of -1 from a lookup with no selection
		/// gives null.
		/// </summary>
		private UIWorkspaceItem GetSelected(int index) {
			if (index >= 0 && index < workspaceList.Count) {
				return workspaceList[index];
			}
			return null;
		}

		/// <summary>
		/// Same bounds check against x5WorkspaceList.
		/// </summary>
		private UIWorkspaceItem GetSelected5x(int index) {
			if (index >= 0 && index < x5WorkspaceList.Count) {
				return x5WorkspaceList[index];
			}
			return null;
		}

		/// <summary>
		/// Same bounds check against arcWorkspaceList.
		/// </summary>
		private UIWorkspaceItem GetSelectedArc(int index) {
			if (index >= 0 && index < arcWorkspaceList.Count) {
				return arcWorkspaceList[index];
			}
			return null;
		}

		/// <summary>
		/// The update must run first so SaveUserOptions saves the edited values. Returns
		/// SaveUserOptions' result unchanged.
		/// </summary>
		private string SaveGeneralOptions() {
			UpdateGeneralSettings();
			return SaveUserOptions();
		}
		/// <summary>
		/// Copies the radio choice and selectedSkin into the preferences before saving, and returns
		/// SaveUserOptions' result.
		/// </summary>
		private string SaveVisualOptions() {
			UpdateVisualSettings();
			return SaveUserOptions();
		}
	}
}
