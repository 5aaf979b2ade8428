/*
 * Moves preference values between the preferences form's controls and two in-memory objects:
 * currentUserPreferences for user-wide settings and currentWorkspacePreferences for per-workspace
 * settings. The Bind and Referesh methods copy stored values into controls. The Update methods
 * copy control state back and create missing preference sub-objects first. The Save methods run
 * the matching Update and then raise SaveUserPreferences or SaveWorkspacePreferences, carrying the
 * preference object. Workspaces come from three lists: workspaceList feeds the startup-workspace
 * pickers, while x5WorkspaceList and arcWorkspaceList feed the two workspace-settings lookups.
 * selectedWorkspace records which workspace the workspace preferences belong to, and tab or lookup
 * changes raise ReloadWorkspacePreferences for it.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.WSBClientV2.WorkspaceList;
using DevExpress.LookAndFeel;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.WSBClientV2.Login;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.ILResources;
using Lanvivio.Client.BaseUI2;
using DevExpress.XtraBars.Ribbon;
using DevExpress.Skins;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject;
using System.Text;
using Lanvivio.Common.BusinessObject.Enumerations;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Client.WSBClientV2.DataPropagation;
using Lanvivio.Client.WSBClientV2.AccessManager;
using Lanvivio.Client.WSBClientV2.MessageQueue;
using System.Windows.Forms.Integration;
using Lanvivio.AutoUpdate;
using ConfigManagementUI;
using Lanvivio.CommonBusinessObject.Common.BusinessEntity;
using Lanvivio.Common.BusinessObject.PublicationObject;
using Lanvivio.Common.BusinessObject.Enumeration;

namespace Lanvivio.Client.WSBClientV2.Preferences
{
    public partial class PreferencesView : DevExpress.XtraEditors.XtraForm, IPreferencesView, Lanvivio.Client.BaseUI.IView
    {

        #region Folder Permission Preferences
        #region UI Methods
        #region Custom Methods
        /// <summary>
        /// Only the button text changes here; the path is written to preferences later, when
        /// UpdateGeneralSettings copies stagedSavePathButton.Text. The dialog is rooted at the
        /// Personal folder only while the button is empty. Cancelling the dialog, or a selection
        /// that GetFullPathIO turns into an empty string, leaves the current text as it is.
        /// </summary>
        private void SelectStagedWorkSpaceSavePath()
        {
            FolderBrowserDialog browseDialouge = new FolderBrowserDialog();
            browseDialouge.Description = Resources.UPV_SaveStagedTitle;
            browseDialouge.ShowNewFolderButton = true;
            if (string.IsNullOrEmpty(stagedSavePathButton.Text))
                browseDialouge.RootFolder = Environment.SpecialFolder.Personal;
            if (browseDialouge.ShowDialog(this) == DialogResult.OK)
            {
                // The selected path is passed through GetFullPathIO before it is stored, and only
                // a non-empty result replaces the button text.
                string saveFolder = CommonUtilities.GetFullPathIO(browseDialouge.SelectedPath);
                if (!string.IsNullOrEmpty(saveFolder))
                {
                    stagedSavePathButton.Text = saveFolder;
                }
            }
        }

        /// <summary>
        /// Uses the same pattern as the staged-save picker, but for the download folder. An empty
        /// download path shown here is replaced by GetDefaultDownloadPath the next time
        /// BindGeneralSettings runs.
        /// </summary>
        private void SelectDownloadPath()
        {
            FolderBrowserDialog browseDialouge = new FolderBrowserDialog();
            browseDialouge.Description = Resources.UPV_DownloadPathSelect;
            browseDialouge.ShowNewFolderButton = true;
            if (string.IsNullOrEmpty(downloadPathButton.Text))
                browseDialouge.RootFolder = Environment.SpecialFolder.Personal;
            if (browseDialouge.ShowDialog(this) == DialogResult.OK)
            {
                string saveFolder = CommonUtilities.GetFullPathIO(browseDialouge.SelectedPath);
                if (!string.IsNullOrEmpty(saveFolder))
                {
                    downloadPathButton.Text = saveFolder;
                }
            }
        }

        /// <summary>
        /// Uses the same pattern again, for the sync report folder. BindGeneralSettings also copies
        /// the stored path into this button's tooltip.
        /// </summary>
        private void SelectSyncReportPath()
        {
            FolderBrowserDialog browseDialouge = new FolderBrowserDialog();
            browseDialouge.Description = Resources.UPV_SyncPathTitle;
            browseDialouge.ShowNewFolderButton = true;
            if (string.IsNullOrEmpty(syncReportPathButton.Text))
                browseDialouge.RootFolder = Environment.SpecialFolder.Personal;
            if (browseDialouge.ShowDialog(this) == DialogResult.OK)
            {
                string vaidSaveFolder = CommonUtilities.GetFullPathIO(browseDialouge.SelectedPath);
                if (!string.IsNullOrEmpty(vaidSaveFolder))
                {
                    syncReportPathButton.Text = vaidSaveFolder;
                }
            }
        }
        #endregion
        #region Control Events

        /// <summary>
        /// The popup starts as a copy of skinGalleryBar's gallery, and then its display settings
        /// are overridden.
        /// </summary>
        private void skinGalleryBar_Gallery_InitDropDownGallery(object sender, InplaceGalleryEventArgs e)
        {
            e.PopupGallery.CreateFrom(skinGalleryBar.Gallery);

            //call the DropDown Gallery's appearance properties
            e.PopupGallery.AllowFilter = false;
            e.PopupGallery.ShowItemText = true;
            e.PopupGallery.ShowGroupCaption = true;
            e.PopupGallery.AllowHoverImages = false;
            // Hover images are switched off on the popup, so each item's normal Image is replaced
            // with its HoverImage. The popup then shows that artwork statically, laid out in two
            // columns of 70x36 images.
            foreach (GalleryItemGroup grp in e.PopupGallery.Groups)
            {
                foreach (GalleryItem itm in grp.Items)
                {
                    itm.Image = itm.HoverImage;
                }
            }
            e.PopupGallery.ColumnCount = 2;

            e.PopupGallery.ImageSize = new Size(70, 36);
        }

        /// <summary>
        /// A click applies the skin at once through the default look and feel and records the skin
        /// name in Theme.CurrentSkinName and selectedSkin. Nothing is persisted until the visual
        /// apply path calls UpdateVisualSettings, which writes selectedSkin into the preferences.
        /// </summary>
        private void skinGalleryBar_Gallery_ItemClick(object sender, GalleryItemClickEventArgs e)
        { 
            try
            {
                if (!string.IsNullOrEmpty(e.Item.Caption))
                {
                    if (UserLookAndFeel.Default != null)
                    {
                        UserLookAndFeel.Default.SetSkinStyle(e.Item.Caption);
                        Theme.CurrentSkinName = e.Item.Caption;
                        selectedSkin = e.Item.Caption;

                        visualApplyButton.Enabled = true;
                    }
                }
            }
            catch (ArgumentException)      //don't delete this catch block because we need to handle this expception
            {
                // If SetSkinStyle throws ArgumentException, the skin is set on the look and feel
                // of a new, unused SimpleButton instead. Because SetSkinStyle runs first in the
                // try block, the name may not have been recorded yet, so this branch records it
                // and enables apply itself.
                SimpleButton skinButton = new SimpleButton();
                if (!string.IsNullOrEmpty(e.Item.Caption) && skinButton.LookAndFeel != null)
                {
                    skinButton.LookAndFeel.SetSkinStyle(e.Item.Caption);
                    Theme.CurrentSkinName = e.Item.Caption;
                    selectedSkin = e.Item.Caption;
                    visualApplyButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Index 1 (modern view) shows the skin gallery ribbon, and any other index hides it. This
        /// matches the mapping used by BindVisualSettings and UpdateVisualSettings.
        /// </summary>
        private void lookNfeelradioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lookNfeelradioGroup.SelectedIndex == 1)
            {
                skinsRibbonControl.Visible = true;
            }
            else
                skinsRibbonControl.Visible = false;
        }

        /// <summary>
        /// Only the archive tab and the 5x workspace tab pick a workspace and raise
        /// ReloadWorkspacePreferences. Every tab change then rebuilds the lookup items and
        /// re-applies the stored skin.
        /// </summary>
        private void preferencesTab_SelectedPageChanged(object sender, DevExpress.XtraLayout.LayoutTabPageChangedEventArgs e)
        {
            if (e.Page == arcLayoutControlGroup)
            {
                // permissionTabLoaded is cleared whenever either workspace tab is entered.
                permissionTabLoaded = false;

                // The opened workspace is preferred when the archive list contains it. Membership
                // is tested with Contains, but the lookup index is found by matching IDs.
                if (openedWorkspace != null && arcWorkspaceList.Contains(openedWorkspace))
                {
                    arcWSLookupSettings.ItemIndex = GetUIWorkspaceItemIndex(openedWorkspace, arcWorkspaceList);
                    selectedWorkspace = openedWorkspace;
                }
                else
                    if (arcWorkspaceList != null && arcWorkspaceList.Count > 0)
                    {
                        selectedWorkspace = arcWorkspaceList[0];
                        arcWSLookupSettings.ItemIndex = 0;
                    }

                if (ReloadWorkspacePreferences != null && selectedWorkspace != null)
                {
                    // The handler receives the current workspace preferences object together with
                    // the workspace whose preferences should be loaded.
                    WorkspacePreferenceArgs x = new WorkspacePreferenceArgs(currentWorkspacePreferences);
                    x.SelectedWorkspace = selectedWorkspace;
                    ReloadWorkspacePreferences(this, x);
                }
            }
            else
                if (e.Page == workspaceLayoutGroup)
                {
                    permissionTabLoaded = false;

                    // The lookup index and the fallback below both come from the x5 list, so the
                    // lookup and the selected workspace point at the same item.
                    if (openedWorkspace != null && x5WorkspaceList.Contains(openedWorkspace))
                    {
                        workspaceLookupSettings.ItemIndex = GetUIWorkspaceItemIndex(openedWorkspace, x5WorkspaceList);
                        selectedWorkspace = openedWorkspace;
                    }
                    else
                        if (x5WorkspaceList != null && x5WorkspaceList.Count > 0)
                        {
                            workspaceLookupSettings.ItemIndex = 0;
                            selectedWorkspace = x5WorkspaceList[0];
                        }

                    if (ReloadWorkspacePreferences != null && selectedWorkspace != null)
                    {
                        WorkspacePreferenceArgs x = new WorkspacePreferenceArgs(currentWorkspacePreferences);
                        x.SelectedWorkspace = selectedWorkspace;
                        ReloadWorkspacePreferences(this, x);
                    }
                }

            // The lookups are rebuilt after the selection is made, so their ItemIndex values can
            // be pointed at the new selectedWorkspace.
            UpdateWorkspaceLookUpItems();

            // This restores the saved skin on every tab change, which undoes a gallery preview
            // that was never applied. selectedSkin is left holding the previewed name.
            if (currentUserPreferences != null && currentUserPreferences.LookAndFeel != null && !string.IsNullOrEmpty(currentUserPreferences.LookAndFeel.SkinName))
            {
                try
                {
                    if (UserLookAndFeel.Default != null)
                    {
                        UserLookAndFeel.Default.SetSkinStyle(currentUserPreferences.LookAndFeel.SkinName);
                        Theme.CurrentSkinName = currentUserPreferences.LookAndFeel.SkinName;
                    }
                }
                catch (ArgumentException)      //don't delete this catch block because we need to handle this expception
                {
                    // Uses the same ArgumentException fallback as the gallery click handler: the
                    // stored skin is set on a new SimpleButton's look and feel.
                    SimpleButton skinButton = new SimpleButton();
                    if (skinButton.LookAndFeel != null)
                    {
                        skinButton.LookAndFeel.SetSkinStyle(currentUserPreferences.LookAndFeel.SkinName);
                        Theme.CurrentSkinName = currentUserPreferences.LookAndFeel.SkinName;
                    }
                }
            }

        }


        #endregion
        #region Rebind Methods
        /// <summary>
        /// ClassicView maps to radio index 0 and ModernView to index 1. If both flags are true,
        /// index 1 wins because it is assigned second. If neither is true, the radio keeps its
        /// current index.
        /// </summary>
        private void BindVisualSettings()
        {
            if (currentUserPreferences != null && currentUserPreferences.LookAndFeel != null)
            {
                if (currentUserPreferences.LookAndFeel.ClassicView)
                {
                    lookNfeelradioGroup.SelectedIndex = 0;
                }
                if (currentUserPreferences.LookAndFeel.ModernView)
                {
                    lookNfeelradioGroup.SelectedIndex = 1;
                }

            }


        }
        /// <summary>
        /// This is the inverse of BindVisualSettings: index 0 sets only ClassicView, and index 1
        /// sets only ModernView. Any other index leaves both flags alone. SkinName is overwritten
        /// with whatever selectedSkin holds, whether or not a gallery item was clicked.
        /// </summary>
        private void UpdateVisualSettings()
        {
            if (currentUserPreferences != null && currentUserPreferences.LookAndFeel != null)
            {
                if (lookNfeelradioGroup.SelectedIndex == 0)
                {
                    currentUserPreferences.LookAndFeel.ClassicView = true;
                    currentUserPreferences.LookAndFeel.ModernView = false;
                }
                if (lookNfeelradioGroup.SelectedIndex == 1)
                {
                    currentUserPreferences.LookAndFeel.ModernView = true;
                    currentUserPreferences.LookAndFeel.ClassicView = false;
                }
                currentUserPreferences.LookAndFeel.SkinName = selectedSkin;
            }

        }


        /// <summary>
        /// The workspace controls are bound only when workspace preferences have been loaded,
        /// because BindWorkspaceSettings dereferences currentWorkspacePreferences without a null
        /// check.
        /// </summary>
        private void RefereshWorkspaceSettings()
        {
            if (currentWorkspacePreferences != null)
            {
                BindWorkspaceSettings();
            }

            // An empty or missing 5x list disables the workspace group. An empty or missing
            // archive list hides the archive group completely, and a non-empty one shows it again.
            if (x5WorkspaceList == null || x5WorkspaceList.Count < 1)
            {
                workspaceLayoutGroup.Enabled = false;
            }
            if (arcWorkspaceList == null || arcWorkspaceList.Count < 1)
            {
                arcLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            else
            {
                arcLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
        }

        /// <summary>
        /// Copies the eight folder-permission message flags into their check edits. If the
        /// preferences or the message object is null, the check edits keep their current state.
        /// </summary>
        private void BindFolderPermissionSettings()
        {
            if (currentUserPreferences != null && currentUserPreferences.FolderPermissionMessages != null)
            {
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
        /// Folder-permission checks are bound first, and then the general tab is filled. These are
        /// the same fields that UpdateGeneralSettings reads back.
        /// </summary>
        private void BindGeneralSettings()
        {
            BindFolderPermissionSettings();
            if (currentUserPreferences != null && currentUserPreferences.General != null)
            {
                startWithWindowsCheckEdit.Checked = currentUserPreferences.General.StartWithWindows;
                syncReportPathButton.Text = currentUserPreferences.General.SynchReportPath;

                // When no download path is stored, the button shows
                // CommonUtilities.GetDefaultDownloadPath. That default is then saved as the user's
                // path on the next general apply.
                if (!string.IsNullOrEmpty(currentUserPreferences.General.DownloadPath))
                    downloadPathButton.Text = currentUserPreferences.General.DownloadPath;
                else
                    downloadPathButton.Text = CommonUtilities.GetDefaultDownloadPath();

                syncReportPathButton.ToolTip = currentUserPreferences.General.SynchReportPath;

                stagedSavePathButton.Text = currentUserPreferences.General.StagedWorkspaceSavePath;
                stagedSavePathButton.ToolTip = currentUserPreferences.General.StagedWorkspaceSavePath;
                saveLinkRemappingTempPathButton.Text = currentUserPreferences.General.LinkRemappingTempFilesPath;
                saveLinkRemappingTempPathButton.ToolTip = currentUserPreferences.General.LinkRemappingTempFilesPath;

                // fileSplitSupport controls whether the split-mode choice appears at all. Shared
                // mode on maps to index 0 and off maps to index 1, and the shared path field is
                // visible only for index 0. Without split support both items are hidden, but the
                // shared path text is still filled below.
                if (fileSplitSupport)
                {
                    if (currentUserPreferences.General.FileSplitSharedModeOn)
                        this.FileSplitModeRadioGroup.SelectedIndex = 0;
                    else
                        this.FileSplitModeRadioGroup.SelectedIndex = 1;

                    this.ItemForFileSplitMode.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    this.ItemForSharedModePath.Visibility = (this.FileSplitModeRadioGroup.SelectedIndex == 0)?
                        DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
                else
                {
                    this.ItemForFileSplitMode.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    this.ItemForSharedModePath.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }

                this.SharedModePathTextEdit.Text = currentUserPreferences.General.FileSplitSharedModePath;

                // Index 0 means the workspace list is shown at startup, and index 1 means a
                // specific workspace opens. The stored StartupWorkspace ID is used only when it
                // resolves to an item in workspaceList.
                if (currentUserPreferences.General.WorkspaceListOnStart)
                    workSpaceStartRadio.SelectedIndex = 0;
                else
                {
                    workSpaceStartRadio.SelectedIndex = 1;
                    if (currentUserPreferences.General.StartupWorkspace != null && workspaceList.Contains(GetWorkspaceByID(currentUserPreferences.General.StartupWorkspace)))
                    {
                        UIWorkspaceItem x = GetWorkspaceByID(currentUserPreferences.General.StartupWorkspace);
                        // The lookup is positioned by assigning the workspace ID as its EditValue.
                        // The image combo is positioned by the item's index in workspaceList.
                        this.initialWorkspaceLookUp.EditValue = x.ID;
                        this.initialWSImageCombo.SelectedIndex = workspaceList.IndexOf(x);
                    }
                    else
                    {
                        // Falls back to the first workspace in both controls. When workspaceList
                        // is empty, GetSelected(0) returns null and both controls receive the
                        // result of IndexOf(null).
                        initialWorkspaceLookUp.ItemIndex = workspaceList.IndexOf(GetSelected(0));
                        this.initialWSImageCombo.SelectedIndex = workspaceList.IndexOf(GetSelected(0));
                    }
                }
                CustomFieldsEnterCheckEdit.Checked = currentUserPreferences.DontShowCustomFieldDialogAgain;
                ShowPermissionsWarningCheckEdit.Checked = currentUserPreferences.ShowContentPermissionWarning;
            }
        }


        private void RefereshVisualSettings()
        {
            BindVisualSettings();
        }

        /// <summary>
        /// Each of the three CreatePublicationForEach flags maps to index 1 when true and index 0
        /// when false. The index-type radio runs the other way: Indexunindex true maps to index 0.
        /// This method requires currentWorkspacePreferences to be non-null.
        /// </summary>
        private void BindWorkspaceSettings()
        {
            if (currentWorkspacePreferences.CreatePublicationForEachFile)
            {
                individualFilesRadioGroup.SelectedIndex = 1;
            }
            else
                individualFilesRadioGroup.SelectedIndex = 0;

            if (currentWorkspacePreferences.CreatePublicationForEachFolderFilesFolders)
            {
                filesNfoldersRadioGroup.SelectedIndex = 1;
            }
            else
                filesNfoldersRadioGroup.SelectedIndex = 0;

            if (currentWorkspacePreferences.CreatePublicationForEachFolderFile)
            {
                onlyFilesRadioGroup.SelectedIndex = 1;
            }
            else
                onlyFilesRadioGroup.SelectedIndex = 0;

            if (currentWorkspacePreferences.Indexunindex) //Index UnIndex radio Buttons

            {
                indexTypeRadioGroup.SelectedIndex = 0;
            }
            else if (!currentWorkspacePreferences.Indexunindex)
            {
                indexTypeRadioGroup.SelectedIndex = 1;
            }

            // The two check edits mirror UseFileFolderCreateOptionsEverywhere and
            // IsViewPreferencePromt directly.
            if (currentWorkspacePreferences.UseFileFolderCreateOptionsEverywhere)
                remWorspaceSelCheckEdit.Checked = true;
            else remWorspaceSelCheckEdit.Checked = false;
            if (currentWorkspacePreferences.IsViewPreferencePromt)
                remIndexSelCheckEdit.Checked = true;
            else
                remIndexSelCheckEdit.Checked = false;

            replacementCheckEdit.Checked = currentWorkspacePreferences.ReplacementOption;
            localFolderCheckEdit.Checked = currentWorkspacePreferences.UseLocalFolderName;
        }

        private void RefereshGeneralSettings()
        {
            BindGeneralSettings();
        }
        #endregion
        #region  Update Methods
        /// <summary>
        /// This is the inverse of BindWorkspaceSettings, and it returns without changing anything
        /// when no workspace preferences are loaded. A radio index other than 0 or 1 leaves
        /// Indexunindex unchanged, while each publication flag becomes false unless its index is
        /// exactly 1.
        /// </summary>
        private void UpdateModifiedWorkSpaceSettings()
        {
            if (currentWorkspacePreferences == null)
                return;

            if (individualFilesRadioGroup.SelectedIndex == 1)
            {
                currentWorkspacePreferences.CreatePublicationForEachFile = true;
            }
            else
                currentWorkspacePreferences.CreatePublicationForEachFile = false;

            if (filesNfoldersRadioGroup.SelectedIndex == 1)
            {
                currentWorkspacePreferences.CreatePublicationForEachFolderFilesFolders = true;
            }
            else
                currentWorkspacePreferences.CreatePublicationForEachFolderFilesFolders = false;

            if (onlyFilesRadioGroup.SelectedIndex == 1)
            {
                currentWorkspacePreferences.CreatePublicationForEachFolderFile = true;
            }
            else
                currentWorkspacePreferences.CreatePublicationForEachFolderFile = false;

            if (indexTypeRadioGroup.SelectedIndex == 0) //Index UnIndex radio Buttons
            {
                currentWorkspacePreferences.Indexunindex = true;
            }
            else if (indexTypeRadioGroup.SelectedIndex == 1)
                currentWorkspacePreferences.Indexunindex = false;

            currentWorkspacePreferences.ReplacementOption = replacementCheckEdit.Checked;
            currentWorkspacePreferences.UseLocalFolderName = localFolderCheckEdit.Checked;
            currentWorkspacePreferences.UseFileFolderCreateOptionsEverywhere = remWorspaceSelCheckEdit.Checked;
            currentWorkspacePreferences.IsViewPreferencePromt = remIndexSelCheckEdit.Checked;
        }
        #endregion
        #region Helper methods
        /// <summary>
        /// The lookup's ItemIndex is translated through GetSelected5x, which returns null for an
        /// out-of-range index such as -1. In that case no reload is raised and selectedWorkspace is
        /// kept. The apply button is enabled in every case.
        /// </summary>
        private void workspaceLookupSettings_EditValueChanged(object sender, EventArgs e)
        {
            UIWorkspaceItem x = GetSelected5x(workspaceLookupSettings.ItemIndex);
            if (ReloadWorkspacePreferences != null && x != null)
            {
                WorkspacePreferenceArgs args = new WorkspacePreferenceArgs(currentWorkspacePreferences);
                args.SelectedWorkspace = x;
                selectedWorkspace = x;
                ReloadWorkspacePreferences(this, args);
            }

            workSpaceOptionsApply.Enabled = true;
        }

        /// <summary>
        /// Rebuilds the startup-workspace controls and then rebinds both settings lookups. The
        /// image combo is cleared first, so repeated calls do not duplicate its items.
        /// </summary>
        private void UpdateWorkspaceLookUpItems()
        {
            UIWorkspaceItem x = GetSelected(0);
            // The stored startup workspace is preselected when its ID resolves; otherwise the
            // first workspace in workspaceList is used.
            if (currentUserPreferences != null && GetWorkspaceByID(currentUserPreferences.General.StartupWorkspace) != null)
                x = GetWorkspaceByID(currentUserPreferences.General.StartupWorkspace);
            this.initialWorkspaceLookUp.Properties.DataSource = workspaceList;
            if (initialWSImageCombo != null && initialWSImageCombo.Properties != null && initialWSImageCombo.Properties.Items != null)
                initialWSImageCombo.Properties.Items.Clear();
            if (workspaceList != null)
            {
                foreach (UIWorkspaceItem item in workspaceList)
                {
                    // Each item's image index is the integer value of its Type. For example, a
                    // Type whose underlying value is 2 shows image 2. The item's value is the
                    // workspace ID, which UpdateGeneralSettings reads back as EditValue.
                    int i = (int)item.Type;
                    ImageComboBoxItem comboItem = new ImageComboBoxItem(item.Name, i);
                    comboItem.Value = item.ID;
                    if (initialWSImageCombo != null && initialWSImageCombo.Properties != null && initialWSImageCombo.Properties.Items != null)
                        initialWSImageCombo.Properties.Items.Add(comboItem);
                }
                if (x != null && initialWSImageCombo != null)
                    this.initialWSImageCombo.SelectedIndex = workspaceList.IndexOf(x);
            }

            // The archive and 5x lookups are moved to selectedWorkspace only when their own list
            // contains it; otherwise they keep their current index.
            this.workspaceLookupSettings.Properties.DataSource = x5WorkspaceList;
            this.arcWSLookupSettings.Properties.DataSource = arcWorkspaceList;

            if (selectedWorkspace != null && x5WorkspaceList.Contains(selectedWorkspace))
                workspaceLookupSettings.ItemIndex = x5WorkspaceList.IndexOf(selectedWorkspace);
            if (selectedWorkspace != null && arcWorkspaceList.Contains(selectedWorkspace))
                arcWSLookupSettings.ItemIndex = arcWorkspaceList.IndexOf(selectedWorkspace);
        }

        /// <summary>
        /// Applies the same opened-workspace-or-first rules as the tab handler, but raises no
        /// reload event. selectedWorkspace follows only the 5x list, and the archive lookup's index
        /// changes without changing selectedWorkspace.
        /// </summary>
        private void UpdateWorkspaceLookUpSelections()
        {
            if (openedWorkspace != null && x5WorkspaceList.Contains(openedWorkspace))
            {
                workspaceLookupSettings.ItemIndex = GetUIWorkspaceItemIndex(openedWorkspace, x5WorkspaceList);
                selectedWorkspace = openedWorkspace;
            }
            else
                if (x5WorkspaceList != null && x5WorkspaceList.Count > 0)
                {
                    workspaceLookupSettings.ItemIndex = 0;
                    selectedWorkspace = x5WorkspaceList[0];
                }

            if (openedWorkspace != null && arcWorkspaceList.Contains(openedWorkspace))
            {
                arcWSLookupSettings.ItemIndex = GetUIWorkspaceItemIndex(openedWorkspace, arcWorkspaceList);
            }
            else
                if (arcWorkspaceList != null && arcWorkspaceList.Count > 0)
                {
                    arcWSLookupSettings.ItemIndex = 0;
                }
        }

        /// <summary>
        /// Performs a linear search that compares IDs rather than references. It returns -1 for a
        /// null item, a null or empty list, or no match, and callers assign the result directly to
        /// a lookup's ItemIndex.
        /// </summary>
        private int GetUIWorkspaceItemIndex(UIWorkspaceItem item, IList<UIWorkspaceItem> workspaces)
        {
            if (item == null || workspaces == null || workspaces.Count < 1)
                return -1;
            for (int i = 0; i < workspaces.Count; i++)
            {
                if (item.ID == workspaces[i].ID)
                    return i;
            }
            return -1;
        }
        #endregion





        #endregion


        #region Save Options flow
        #region Get Selected Workspaces
        /// <summary>
        /// These three accessors are bounds-checked and return null for any index outside their
        /// list. For example, GetSelected5x(-1) or GetSelected5x(Count) both give null.
        /// </summary>
        private UIWorkspaceItem GetSelected(int index)
        {
            if (index >= 0 && index < workspaceList.Count)
                return workspaceList[index];
            return null;
        }

        private UIWorkspaceItem GetSelected5x(int index)
        {
            if (index >= 0 && index < x5WorkspaceList.Count)
                return x5WorkspaceList[index];
            return null;
        }

        private UIWorkspaceItem GetSelectedArc(int index)
        {
            if (index >= 0 && index < arcWorkspaceList.Count)
                return arcWorkspaceList[index];
            return null;
        }


        #endregion

        /// <summary>
        /// Returns the error code from SaveUserOptions, or null when there is no handler or no
        /// error. The caller in generalApply_Click ignores this value because the message box has
        /// already been shown.
        /// </summary>
        private string SaveGeneralOptions()
        {
            UpdateGeneralSettings();
            return SaveUserOptions();
        }

        /// <summary>
        /// Writes the radio state and selectedSkin into the preferences before saving the whole
        /// user preferences object.
        /// </summary>
        private string SaveVisualOptions()
        {
            UpdateVisualSettings();
            return SaveUserOptions();
        }

        /// <summary>
        /// Unlike the user save, this returns nothing and reports no error code. The args pair the
        /// edited preferences with selectedWorkspace, so the save goes to whichever workspace was
        /// last selected.
        /// </summary>
        private void SaveWorkspaceOptions()
        {
            UpdateModifiedWorkSpaceSettings();
            if (SaveWorkspacePreferences != null)
            {
                WorkspacePreferenceArgs x = new WorkspacePreferenceArgs(currentWorkspacePreferences);
                x.SelectedWorkspace = selectedWorkspace;
                SaveWorkspacePreferences(this, x);
            }
        }

        /// <summary>
        /// The handler reports back through the args object. enableApply is copied before the error
        /// check, so it is updated even when an error occurs. A non-empty ErrorCode is turned into
        /// text with ILResources.GetString, shown to the user, and returned.
        /// </summary>
        private string SaveUserOptions()
        {
            if (SaveUserPreferences != null)
            {
                UserPreferenceArgs x = new UserPreferenceArgs(currentUserPreferences);
                SaveUserPreferences(this, x);
                enableApply = x.EnableApply;
                if (!string.IsNullOrEmpty(x.ErrorCode))
                {
                    ILMessageBox.Show(ILResources.GetString(x.ErrorCode), Resources.DALVIRIA,
                                        MessageBoxButtons.OK);
                    return x.ErrorCode;
                }
            }
            return null;
        }

        #region Folder Permission Preferences
        #region Folder Permission
        #region  Save Methods
        /// <summary>
        /// Creates the preferences object and the folder-permission message object when they are
        /// missing, so the eight check states always have somewhere to be stored.
        /// </summary>
        private void UpdateFolderPermissionSettings()
        {
            if (currentUserPreferences == null)
            {
                currentUserPreferences = new UserPreferences();
            }
            if (currentUserPreferences.FolderPermissionMessages == null)
            {
                currentUserPreferences.FolderPermissionMessages = new FolderPermissionMessages();
            }
            if (currentUserPreferences != null && currentUserPreferences.FolderPermissionMessages != null)
            {
                currentUserPreferences.FolderPermissionMessages.AddContent = FPAlertAddContent.Checked;
                currentUserPreferences.FolderPermissionMessages.CopyFolder = FPAlertCopyFolder.Checked;
                currentUserPreferences.FolderPermissionMessages.CreateFolder = FPAlertNewFolder.Checked;
                currentUserPreferences.FolderPermissionMessages.MoveContent = FPAlerMoveContent.Checked;
                currentUserPreferences.FolderPermissionMessages.MoveFolder = FPAlertMoveFolder.Checked;
                currentUserPreferences.FolderPermissionMessages.MoveDocuments = FPAlertMoveDocuments.Checked;
                currentUserPreferences.FolderPermissionMessages.PasteFolder = FPAlertPasteFolder.Checked;
                currentUserPreferences.FolderPermissionMessages.PermissionMultiDocs = FPAlertPermissionMultiDocuments.Checked;
            }
        }

        /// <summary>
        /// Folder-permission flags are saved first. Then the General section is created if it is
        /// missing and filled from the controls.
        /// </summary>
        private void UpdateGeneralSettings()
        {
            UpdateFolderPermissionSettings();
            if (currentUserPreferences == null)
            {
                currentUserPreferences = new UserPreferences();
            }
            if (currentUserPreferences.General == null)
            {
                currentUserPreferences.General = new GeneralPreferences();
            }
            if (currentUserPreferences != null && currentUserPreferences.General != null)
            {
                currentUserPreferences.General.StartWithWindows = startWithWindowsCheckEdit.Checked;
                currentUserPreferences.General.SynchReportPath = syncReportPathButton.Text;

                currentUserPreferences.General.DownloadPath = downloadPathButton.Text;

                currentUserPreferences.General.StagedWorkspaceSavePath = stagedSavePathButton.Text;
                currentUserPreferences.General.LinkRemappingTempFilesPath = saveLinkRemappingTempPathButton.Text;
                // ClientPath is always set to the running application's startup folder, whatever
                // the user has chosen.
                currentUserPreferences.General.ClientPath = Application.StartupPath;

                // Shared split mode is stored as on only for radio index 0. This happens even when
                // fileSplitSupport hid the radio group.
                currentUserPreferences.General.FileSplitSharedModeOn = (this.FileSplitModeRadioGroup.SelectedIndex == 0)? true:false;
                currentUserPreferences.General.FileSplitSharedModePath = this.SharedModePathTextEdit.Text;

                // StartupWorkspace is rewritten only when index 1 is selected; choosing the
                // workspace list keeps the previously stored ID. The as-cast stores null when
                // EditValue is not a string.
                if (workSpaceStartRadio.SelectedIndex == 0)
                    currentUserPreferences.General.WorkspaceListOnStart = true;
                else if (workSpaceStartRadio.SelectedIndex == 1)
                {
                    currentUserPreferences.General.WorkspaceListOnStart = false;
                    currentUserPreferences.General.StartupWorkspace = (this.initialWorkspaceLookUp.EditValue) as string;
                    currentUserPreferences.General.StartupWorkspace = (this.initialWSImageCombo.EditValue) as string;
                }
                currentUserPreferences.DontShowCustomFieldDialogAgain = CustomFieldsEnterCheckEdit.Checked;
                currentUserPreferences.ShowContentPermissionWarning = ShowPermissionsWarningCheckEdit.Checked;
            }
        }
        #endregion
        /// <summary>
        /// Matches by exact ID string and skips null items and items with an empty ID, so an empty
        /// ID never matches anything. It returns null for a null ID or an empty workspaceList.
        /// </summary>
        private UIWorkspaceItem GetWorkspaceByID(string workspaceID)
        {
            if (workspaceID == null || workspaceList == null || workspaceList.Count < 1)
                return null;
            foreach (UIWorkspaceItem item in workspaceList)
            {
                if (item != null && !string.IsNullOrEmpty(item.ID) && workspaceID == item.ID)
                    return item;
            }
            return null;
        }
        #endregion
        #endregion

        /// <summary>
        /// After saving, the apply button's enabled state follows the EnableApply value that the
        /// save handler set.
        /// </summary>
        private void generalApply_Click(object sender, EventArgs e)
        {
            SaveGeneralOptions();
            this.generalApply.Enabled = enableApply;
        }

        /// <summary>
        /// The reset work is done by DefaultUserOptions; this handler does not change the apply
        /// button.
        /// </summary>
        private void generalResetToDefault_Click(object sender, EventArgs e)
        {
            DefaultUserOptions();
        }
        private void workspaceResetToDefault_Click(object sender, EventArgs e)
        {
            DefaultWorkspaceOptions();
        }

        /// <summary>
        /// The apply button is disabled after saving regardless of what the save handler did. It is
        /// enabled again when another workspace is picked in the lookup.
        /// </summary>
        private void workSpaceOptionsApply_Click(object sender, EventArgs e)
        {
            SaveWorkspaceOptions();
            this.workSpaceOptionsApply.Enabled = false;
        }

        /// <summary>
        /// Setting DialogResult on a form that was shown modally closes it. The workspace edits are
        /// not saved on this path.
        /// </summary>
        private void workspaceOptionCancel_Click(object sender, EventArgs e)
        {
            this.workSpaceOptionsApply.Enabled = false;
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion
        #endregion
    }
}
