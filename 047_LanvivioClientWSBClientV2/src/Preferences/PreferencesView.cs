/*
 * A modal preferences dialog built on DevExpress layout controls, with tabs for general,
 * workspace, visual, pre-processing and alert settings. The constructor localizes every caption,
 * creates the presenter, fills the skin gallery and reads the file-split flag from configuration.
 * The presenter then pushes workspace lists, the selected workspace and preference objects in
 * through write-only properties, and the preference setters refresh the matching tabs at once.
 * Launch binds the settings, enables or hides tabs according to which workspace lists are
 * non-empty, and shows the form modally. Save, reload and reset requests go back to the presenter
 * as events, which are raised only when a handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanvivio.AutoUpdate;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Win;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.WSBClientV2.WorkspaceList;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Client.WSBClientV2.Common;

namespace Lanvivio.Client.WSBClientV2.Preferences
{
    public partial class PreferencesView : XtraForm, IPreferencesView, IView
    {
        /// <summary>
        /// Workspace lists for the three workspace groups. Each starts empty, but its setter can
        /// replace it with null, so every count check in Launch and the Load handler tests for null
        /// first.
        /// </summary>
        private IList<UIWorkspaceItem> arcWorkspaceList = new List<UIWorkspaceItem>();
        private IList<UIWorkspaceItem> workspaceList = new List<UIWorkspaceItem>();
        private IList<UIWorkspaceItem> x5WorkspaceList = new List<UIWorkspaceItem>();
        /// <summary>
        /// Preference objects that the presenter assigns through the CurrentUserPreferences and
        /// CurrentWorkspacePreferences setters. Workspace binding is skipped while
        /// currentWorkspacePreferences is null.
        /// </summary>
        private Lanvivio.Common.BusinessObject.UserPreferences currentUserPreferences;
        private WorkspacePreferences currentWorkspacePreferences;
        /// <summary>
        /// The control passed to the constructor. Launch uses it as the owner in ShowDialog, so the
        /// dialog stays in front of it and closes with it.
        /// </summary>
        private Control m_parent;
        private PreferencesViewPresenter presenter;
        private string selectedSkin;
        /// <summary>
        /// Both fields are assigned together by the SelectedWorkspace setter. selectedWorkspace is
        /// what DefaultWorkspaceOptions sends with its reset request.
        /// </summary>
        private UIWorkspaceItem selectedWorkspace;
        private UIWorkspaceItem openedWorkspace;
        private bool enableApply = true;
        /// <summary>
        /// Filled from the "FileSplitSupport" configuration value in the constructor. It stays
        /// false when the value is missing or is not "true" or "false".
        /// </summary>
        private bool fileSplitSupport;
        private bool permissionTabLoaded;
        private string lastSelectedPath;

        /// <summary>
        /// Designer-managed container and controls. InitializeComponent must run before any of them
        /// is used, so the constructor touches none of them until that call returns.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl preferencesLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.RadioGroup individualFilesRadioGroup;
        private DevExpress.XtraLayout.TabbedControlGroup preferencesTab;
        private DevExpress.XtraLayout.LayoutControlGroup workspaceLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlGroup generalLayoutGroup;
        private DevExpress.XtraEditors.CheckEdit startWithWindowsCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.RadioGroup workSpaceStartRadio;
        private DevExpress.XtraLayout.LayoutControlGroup visualSettingsTabGroup;
        private DevExpress.XtraEditors.RadioGroup lookNfeelradioGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraBars.Ribbon.RibbonControl skinsRibbonControl;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup skinGallaryPageGroup;
        private DevExpress.XtraLayout.LayoutControlItem skinsLayoutControl;
        private DevExpress.XtraBars.BarStaticItem skinHeaderBarItem;
        /// <summary>
        /// Gallery that InitSkinGallery fills with one preview item per registered skin. The items
        /// go into its first group, so the designer must have created that group.
        /// </summary>
        private DevExpress.XtraBars.RibbonGalleryBarItem skinGalleryBar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup10;
        private DevExpress.XtraEditors.SimpleButton generalOK;
        private DevExpress.XtraEditors.SimpleButton generalApply;
        private DevExpress.XtraEditors.SimpleButton generalCancel;
        private DevExpress.XtraEditors.SimpleButton workSpaceOKButton;
        private DevExpress.XtraEditors.SimpleButton visualApplyButton;
        private DevExpress.XtraEditors.SimpleButton visualCancelButton;
        private DevExpress.XtraEditors.SimpleButton visualOKButton;
        private DevExpress.XtraEditors.SimpleButton workSpaceOptionsApply;
        private DevExpress.XtraEditors.SimpleButton workspaceOptionCancel;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraEditors.SimpleButton generalResetToDefault;
        private DevExpress.XtraEditors.SimpleButton workspaceResetToDefault;
        private DevExpress.XtraEditors.SimpleButton visualResetToDefault;
        private DevExpress.XtraEditors.RadioGroup indexTypeRadioGroup;
        private DevExpress.XtraLayout.LayoutControlItem defaultIndexOptionLayoutItem;
        private DevExpress.XtraEditors.LookUpEdit workspaceLookupSettings;
        private DevExpress.XtraLayout.LayoutControlItem currentWorkSpaceLayout;
        private DevExpress.XtraEditors.LookUpEdit initialWorkspaceLookUp;
        private System.Windows.Forms.BindingSource uIWorkspaceItemBindingSource;
        private DevExpress.XtraLayout.LayoutControlItem workspaceListLookupLayout;
        private DevExpress.XtraEditors.ButtonEdit syncReportPathButton;
        private DevExpress.XtraEditors.ButtonEdit downloadPathButton;
        private DevExpress.XtraEditors.ButtonEdit stagedSavePathButton;
        private DevExpress.XtraLayout.LayoutControlItem stagedSavePathLayout;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem workspaceStartOptionsLayout;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem workspaceCancelLayout;
        private DevExpress.XtraLayout.LayoutControlItem workspaceApplyLayout;
        private DevExpress.XtraLayout.LayoutControlItem workspaceRestoreDefaultLayout;
        private DevExpress.XtraLayout.EmptySpaceItem visualOptionsEmptySpaceItem;
        private DevExpress.XtraLayout.LayoutControlItem visualOKLayout;
        private DevExpress.XtraLayout.LayoutControlItem visualCancelLayout;
        private DevExpress.XtraLayout.LayoutControlItem visualApplyLayout;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem syncReportPathLayout;
        private DevExpress.XtraLayout.LayoutControlItem downloadPathLayout;
        private DevExpress.XtraEditors.RadioGroup filesNfoldersRadioGroup;
        private DevExpress.XtraEditors.RadioGroup onlyFilesRadioGroup;
        private DevExpress.XtraEditors.CheckEdit remIndexSelCheckEdit;
        private DevExpress.XtraEditors.CheckEdit remWorspaceSelCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem onlyFilesLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem filesNfoldersLayoutControls;
        private DevExpress.XtraLayout.LayoutControlItem individualFilesLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlGroup wsContentOptionsLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlGroup indexOptionsLayoutGroup;
        private DevExpress.XtraEditors.ImageComboBoxEdit initialWSImageCombo;
        private DevExpress.XtraLayout.LayoutControlItem initialWSImageComboLayout;
        private DevExpress.Utils.ImageCollection workspaceTypeImageColl;
        private DevExpress.XtraLayout.LayoutControlGroup arcLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem arcWorkspaceLayoutControl;
        private DevExpress.XtraEditors.LookUpEdit arcWSLookupSettings;
        private DevExpress.XtraLayout.LayoutControlItem arcWorspaceListLayout;
        private DevExpress.XtraEditors.CheckEdit localFolderCheckEdit;
        private DevExpress.XtraEditors.CheckEdit replacementCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem replacementLayout;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton arcWorkspaceOptionsOK;
        private DevExpress.XtraEditors.SimpleButton arcWorkspaceOptionsCancel;
        private DevExpress.XtraEditors.SimpleButton arcWorkspaceOptionsReset;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.SimpleButton arcWorkspaceOptionsApply;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlGroup preProcessingLayoutGroup;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.ButtonEdit SharedModePathTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSharedModePath;
        private DevExpress.XtraEditors.RadioGroup FileSplitModeRadioGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemForFileSplitMode;
        private DevExpress.XtraEditors.CheckEdit CustomFieldsEnterCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCustomFieldsEnterCheckEdit;
        private DevExpress.XtraEditors.CheckEdit ShowPermissionsWarningCheckEdit;
        private DevExpress.XtraEditors.CheckEdit ChkAutoSaveSyncJobs;
        private DevExpress.XtraEditors.CheckEdit ChkAllowConcurrentDocumentUploads;
        private DevExpress.XtraEditors.CheckEdit ChkAllowConcurrentDocumentDownloads;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAutoSave;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemConcurrentUploads;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemConcurrentDownloads;
        private DevExpress.XtraEditors.ButtonEdit saveLinkRemappingTempPathButton;
        private DevExpress.XtraLayout.LayoutControlItem LCILinkRemappingTempFolderPath;
        private DevExpress.XtraEditors.LabelControl LabelChooseSettings5X;
        private DevExpress.XtraLayout.LayoutControlItem ItemFor5XChooseSettings;
        private DevExpress.XtraEditors.CheckEdit FPAlertMoveFolder;
        private DevExpress.XtraEditors.CheckEdit FPAlertNewFolder;
        private DevExpress.XtraEditors.CheckEdit FPAlertCopyFolder;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem33;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem34;
        private DevExpress.XtraEditors.CheckEdit FPAlertAddContent;
        private DevExpress.XtraEditors.CheckEdit FPAlertPermissionMultiDocuments;
        private DevExpress.XtraEditors.CheckEdit FPAlertPasteFolder;
        private DevExpress.XtraEditors.CheckEdit FPAlertMoveDocuments;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem35;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem36;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem37;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem38;
        private DevExpress.XtraLayout.LayoutControlGroup FPAlertSettingsGroup;
        private DevExpress.XtraEditors.CheckEdit FPAlerMoveContent;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraEditors.CheckEdit ChkUseNWBandwidth;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemConcurrentDownloads1;
        private DevExpress.XtraEditors.CheckEdit ChkEnableSendMeCopyOption;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEnableSendMeACopy;

        /// <summary>
        /// Stores the owner, builds the designer controls and then overrides their captions with
        /// localized resource strings. After that it creates the presenter with this view and
        /// builds the skin previews. The presenter is created after every control exists, so
        /// anything it does with the view can reach fully built controls.
        /// </summary>
        public PreferencesView(Control parent)
        {
            m_parent = parent;
            InitializeComponent();
            // Captions are set after InitializeComponent so that the resource strings replace
            // whatever text the designer assigned. The four tab button sets (general, workspace,
            // visual, pre-processing) share the same OK, Cancel, Apply and Reset strings.
            Text = Resources.UPV_Title;
            generalResetToDefault.Text = Resources.UPV_ResetToDefault;
            workspaceResetToDefault.Text = Resources.UPV_ResetToDefault;
            visualResetToDefault.Text = Resources.UPV_ResetToDefault;
            arcWorkspaceOptionsReset.Text = Resources.UPV_ResetToDefault;
            LabelChooseSettings5X.Text = Resources.UPV_WorkspaceSettingsFor;

            generalCancel.Text = Resources.UPV_CANCEL;
            workspaceOptionCancel.Text = Resources.UPV_CANCEL;
            visualCancelButton.Text = Resources.UPV_CANCEL;
            arcWorkspaceOptionsCancel.Text = Resources.UPV_CANCEL;

            generalOK.Text = Resources.UPV_OK;
            workSpaceOKButton.Text = Resources.UPV_OK;
            visualOKButton.Text = Resources.UPV_OK;
            arcWorkspaceOptionsOK.Text = Resources.UPV_OK;

            generalApply.Text = Resources.UPV_APPLY;
            workSpaceOptionsApply.Text = Resources.UPV_APPLY;
            visualApplyButton.Text = Resources.UPV_APPLY;
            arcWorkspaceOptionsApply.Text = Resources.UPV_APPLY;

            ItemForFileSplitMode.Text = Resources.UPV_FileSplitModeTitle;
            ItemForSharedModePath.Text = Resources.UPV_FileSplitSharedModePath;
            CustomFieldsEnterCheckEdit.Text = Resources.UPV_DonotShowCustomFieldsDialog;
            ShowPermissionsWarningCheckEdit.Text = Resources.UPV_ShowPermissionWarning;
            ChkAutoSaveSyncJobs.Text = Resources.UPV_SyncJobsAutoResume;
            ChkAllowConcurrentDocumentUploads.Text = Resources.UPV_AllowConcurrentUploads;
            ChkAllowConcurrentDocumentDownloads.Text = Resources.UPV_AllowConcurrentDownloads;
            ChkUseNWBandwidth.Text = Resources.UPV_UtilizeNWBandwidth;
            ChkEnableSendMeCopyOption.Text = Resources.UPV_PostingEnableSendMeACopy;

            FPAlertAddContent.Text = Resources.FP_AlertAddContent;
            FPAlertCopyFolder.Text = Resources.FP_AlertCopyFolder;
            FPAlertNewFolder.Text = Resources.FP_AlertCreateFolder;
            FPAlertMoveFolder.Text = Resources.FP_AlertMoveFolder;
            FPAlertMoveDocuments.Text = Resources.FP_AlertMovingDocuments;
            FPAlertPasteFolder.Text = Resources.FP_AlertPasteFolders;
            FPAlertPermissionMultiDocuments.Text = Resources.FP_AlertPermissionMultipleDocuments;
            FPAlertSettingsGroup.Text = Resources.FP_UserAlertSettings;
            FPAlerMoveContent.Text = Resources.FP_AlertMoveContent;
            
            InitializeAutoPermissionResources();
            
            // Turns off the layout control's right-click customization menu, so users cannot
            // rearrange or hide layout items at run time.
            preferencesLayout.AllowCustomizationMenu = false;
            presenter = new PreferencesViewPresenter(this);
            InitSkinGallery();
            // TryParse sets fileSplitSupport to false when the configuration value is null or
            // unparseable, instead of throwing. Only "true", in any letter case, turns it on.
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("FileSplitSupport"),out fileSplitSupport);

         }

        #region     Initialize DI resources
        private void InitializeAutoPermissionResources()
        {
          
        }
        #endregion

        /// <summary>
        /// Read-write access to the presenter. Assigning a new one replaces the instance created in
        /// the constructor without detaching anything that instance set up.
        /// </summary>
        public PreferencesViewPresenter Presenter
        {
            get { return presenter; }
            set { presenter = value; }
        }

        /// <summary>
        /// Write-only switch that enables or disables the whole index-options group and every
        /// control inside it.
        /// </summary>
        public bool IndexFlag
        {
            set { indexOptionsLayoutGroup.Enabled = value; }
        }

        /// <summary>
        /// Write-only switch for the workspace-content options group, with the same effect as
        /// IndexFlag.
        /// </summary>
        public bool ContentFlag
        {
            set { wsContentOptionsLayoutGroup.Enabled = value; }
        }

        public UIWorkspaceItem SelectedWorkspace
        {
            get { return selectedWorkspace; }
            // Setting the selection also records it as the opened workspace, so both fields hold
            // the same item after each assignment.
            set
            {
                selectedWorkspace = value;
                openedWorkspace = value;
            }
        }

        public IList<UIWorkspaceItem> X5WorkspaceList
        {
            set { x5WorkspaceList = value; }
        }

        public IList<UIWorkspaceItem> ArcWorkspaceList
        {
            set { arcWorkspaceList = value; }
        }

        public Lanvivio.Common.BusinessObject.UserPreferences CurrentUserPreferences
        {
            // A null assignment is replaced by a fresh UserPreferences. If its General section is
            // null, it gets a new GeneralPreferences, so the refresh methods that follow always
            // receive a non-null object with a General section. Both the general and visual tabs
            // are refreshed on every assignment.
            set
            {
                currentUserPreferences = value;
                if (currentUserPreferences == null)
                {
                    currentUserPreferences = new Lanvivio.Common.BusinessObject.UserPreferences();
                    if (currentUserPreferences.General == null)
                    {
                        currentUserPreferences.General = new GeneralPreferences();
                    }
                }
              
                RefereshGeneralSettings();                
                RefereshVisualSettings();
            }
        }

        public WorkspacePreferences CurrentWorkspacePreferences
        {
            // Stores the workspace preferences and refreshes the workspace tab right away. The
            // value is not checked for null here, unlike CurrentUserPreferences.
            set
            {
                currentWorkspacePreferences = value;
                RefereshWorkspaceSettings();
            }
        }

        public event EventHandler<UserPreferenceArgs> SaveUserPreferences;

        public event EventHandler<WorkspacePreferenceArgs> SaveWorkspacePreferences;

        public event EventHandler<WorkspacePreferenceArgs> ReloadWorkspacePreferences;

        public event EventHandler<EventArgs> SetDefaultUserPreferences;

        public event EventHandler<WorkspacePreferenceArgs> SetDefaultWorkspacePreferences;

        /// <summary>
        /// Prepares and shows the dialog. It selects the initial tab, binds general, workspace
        /// (when present) and visual settings, sets which workspace tabs are available, and updates
        /// the workspace lookups. It returns true when the form is already open or closes with any
        /// result other than Cancel, and false on Cancel.
        /// </summary>
        public bool Launch(IntialTab tab)
        {
            SetIntialTab(tab);

            BindGeneralSettings();

            if (currentWorkspacePreferences != null)
            {
                BindWorkspaceSettings();
            }

            // The workspace tab is enabled only when at least one entry was supplied. A null list
            // and an empty list both disable it.
            if (x5WorkspaceList == null || x5WorkspaceList.Count < 1)
            {
                workspaceLayoutGroup.Enabled = false;
            }
            else
            {
                workspaceLayoutGroup.Enabled = true;
            }

            // The archive tab is hidden rather than disabled when it has no workspaces. The Load
            // handler repeats this check, so the first show ends with the same visibility.
            if (arcWorkspaceList == null || arcWorkspaceList.Count < 1)
            {
                arcLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            else
            {
                arcLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }

            BindVisualSettings();

            UpdateWorkspaceLookUpItems();

            // A form that is already on screen is only brought forward, because calling ShowDialog
            // on a visible form throws InvalidOperationException. In that case the Apply buttons
            // keep their current state.
            if (Visible)
            {
                BringToFront();
                return true;
            }

            // Apply starts disabled on each modal show. Nothing has been edited yet, so there is
            // nothing to apply.
            generalApply.Enabled = false;
            workSpaceOptionsApply.Enabled = false;

            // ShowDialog blocks until the form closes. On the first show the Load handler runs
            // before display and binds the settings a second time.
            var result = ShowDialog(m_parent);
            // The window state is reset once the dialog has closed, so a form that was minimized
            // or maximized opens at normal size on the next Launch.
            WindowState = FormWindowState.Normal;

            if (result == DialogResult.Cancel)
            {
                // Cancel hides the form explicitly and reports false, so the caller can tell a
                // cancelled session from a confirmed one.
                Hide();
                return false;
            }

            return true;
        }

        public IList<UIWorkspaceItem> WorkspaceList
        {
            set { workspaceList = value; }
        }

        public bool ShowPreProcessingOptions
        {
            // Adds the archive tab page when true and removes it when false. The Contains checks
            // stop a second add of a page already present and a removal of one already gone, so
            // repeated assignments of the same value change nothing.
            set
            {
                if (value)
                {
                    if (preferencesTab.TabPages != null)
                    {
                        if (!preferencesTab.TabPages.Contains(arcLayoutControlGroup))
                            preferencesTab.AddTabPage(arcLayoutControlGroup);
                    }
                }
                else
                {
                    if (preferencesTab.TabPages != null)
                    {
                        if (preferencesTab.TabPages.Contains(arcLayoutControlGroup))
                            preferencesTab.RemoveTabPage(arcLayoutControlGroup);
                    }                    
                }
            }
        }

        /// <summary>
        /// Builds one gallery item per skin registered with the default SkinManager. A single
        /// off-screen SimpleButton is switched to each skin in turn and painted into two bitmaps: a
        /// 32x17 thumbnail with a 2-pixel inset and a 70x36 hover image with a 5-pixel inset.
        /// </summary>
        private void InitSkinGallery()
        {
            SimpleButton sampleButton = new SimpleButton();

            foreach (SkinContainer skinContainer in SkinManager.Default.Skins)
            {
                try
                {
                    // The sample button must take the skin before GetSkinImage runs, because the
                    // images are drawn with that button's current painters.
                    sampleButton.LookAndFeel.SetSkinStyle(skinContainer.SkinName);
                    GalleryItem gallaryItem = new GalleryItem();

                    gallaryItem.Caption = skinContainer.SkinName;
                    gallaryItem.Image = GetSkinImage(sampleButton, 32, 17, 2);
                    gallaryItem.HoverImage = GetSkinImage(sampleButton, 70, 36, 5);
                    gallaryItem.Caption = skinContainer.SkinName;
                    gallaryItem.Hint = skinContainer.SkinName;
                    skinGalleryBar.Gallery.Groups[0].Items.Add(gallaryItem);
                }
                catch (FormatException ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);
                }
            }
        }

        /// <summary>
        /// Paints a skin preview into a new bitmap that the caller owns. The group panel background
        /// and border fill the whole area, then a button is drawn inset by the indent on every
        /// side. For 32x17 with indent 2, the button occupies (2,2) at 28x13. The Graphics object
        /// is disposed on exit, but the bitmap is not.
        /// </summary>
        private Bitmap GetSkinImage(SimpleButton button, int width, int height, int indent)
        {
            Bitmap result = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(result))
            {
                StyleObjectInfoArgs info = new StyleObjectInfoArgs(new GraphicsCache(graphics));
                info.Bounds = new Rectangle(0, 0, width, height);
                button.LookAndFeel.Painter.GroupPanel.DrawObject(info);
                button.LookAndFeel.Painter.Border.DrawObject(info);
                // The inner rectangle shrinks by twice the indent in each dimension, one indent
                // per side. An indent of at least half the width or height would give it zero or
                // negative size.
                info.Bounds = new Rectangle(indent, indent, width - indent * 2, height - indent * 2);
                button.LookAndFeel.Painter.Button.DrawObject(info);
            }
            return result;
        }

        /// <summary>
        /// Asks the presenter to restore default user preferences. Nothing happens when no handler
        /// is attached, and the view does not reset any controls itself.
        /// </summary>
        private void DefaultUserOptions()
        {
            if (SetDefaultUserPreferences != null)
            {
                SetDefaultUserPreferences(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sends the current workspace preferences and the selected workspace with the reset
        /// request, so the handler knows which workspace to restore. The arguments are built even
        /// when no handler is attached.
        /// </summary>
        private void DefaultWorkspaceOptions()
        {
            WorkspacePreferenceArgs arg = new WorkspacePreferenceArgs(currentWorkspacePreferences);
            arg.SelectedWorkspace = selectedWorkspace;
            if (SetDefaultWorkspacePreferences != null)
            {
                SetDefaultWorkspacePreferences(this, arg);
            }
        }

        /// <summary>
        /// Runs once, before the form is first shown. It binds general, workspace (when present)
        /// and visual settings, and always removes the workspace tab page if it is present. It
        /// repeats the archive-visibility rule from Launch.
        /// </summary>
        private void PreferencesView_Load(object sender, EventArgs e)
        {
            BindGeneralSettings();

            if (currentWorkspacePreferences != null)
            {
                BindWorkspaceSettings();
            }

            // Removal is guarded by Contains, so a page that is already gone is not removed a
            // second time.
            if (preferencesTab.TabPages != null)
            {
                if (preferencesTab.TabPages.Contains(workspaceLayoutGroup))
                    preferencesTab.RemoveTabPage(workspaceLayoutGroup);
            }

            if (arcWorkspaceList == null || arcWorkspaceList.Count < 1)
            {
                arcLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            else
            {
                arcLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }

            BindVisualSettings();
        }

    }
}
