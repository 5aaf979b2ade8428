/*
 * A DevExpress preferences dialog that shows general, workspace, arc workspace and visual (skin)
 * settings and exposes events for saving, reloading and resetting them. The constructor localizes
 * captions, creates a PreferencesViewPresenter around this view, fills the skin gallery and reads
 * the FileSplitSupport configuration flag. Callers push data in through write-only properties; the
 * preference setters refresh controls at once, while the workspace lists only take effect on the
 * next Launch or Load. Launch then picks the starting tab, binds every settings group, enables or
 * hides tabs from the list contents, and either raises an already visible form or shows it
 * modally.
 */
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Lanvivio.AutoUpdate;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.StyleProvider;
using Lanvivio.Client.WSBClientV2.About;
using Lanvivio.Client.WSBClientV2.Accessibility;
using Lanvivio.Client.WSBClientV2.Controllers;
using Lanvivio.Client.WSBClientV2.WorkspaceList;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessRules;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Controller;
using Lanvivio.Remoting.Common.Interface;
using Lanvivio.Service.Utilities.Common;
using Lanvivio.WSBClient.Controller;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanvivio.Client.WSBClientV2.Properties;
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;
using Lanvivio.Common.Enums;
using Lanvivio.Controller.Mapper;
using Lanvivio.Controller.Service;
using System.Security.Policy;
using System.Diagnostics.CodeAnalysis;
using Lanvivio.Client.WSBClientV2.Controllers.PermissionProfile;

namespace Lanvivio.Client.WSBClientV2.Preferences
{
    public partial class PreferencesView : XtraForm, IPreferencesView, IView
    {
        /// <summary>
        /// Assigned only through CurrentUserPreferences, which replaces a null value with a fresh
        /// instance.
        /// </summary>
        private UserPreferences currentUserPreferences;
        private WorkspacePreferences currentWorkspacePreferences;
        /// <summary>
        /// Starts empty; Launch and Load hide the arc tab while this is null or empty, and the
        /// setter can store null.
        /// </summary>
        private IList<UIWorkspaceItem> arcWorkspaceList = new List<UIWorkspaceItem>();
        /// <summary>
        /// Owner window passed to ShowDialog in Launch.
        /// </summary>
        private Control m_parent;
        private PreferencesViewPresenter presenter;
        private string selectedSkin;
        /// <summary>
        /// Both this and openedWorkspace are set together by the SelectedWorkspace setter;
        /// DefaultWorkspaceOptions sends this one with its event.
        /// </summary>
        private UIWorkspaceItem selectedWorkspace;
        private UIWorkspaceItem openedWorkspace;
        private bool enableApply = true;
        private IList<UIWorkspaceItem> workspaceList = new List<UIWorkspaceItem>();
        /// <summary>
        /// Decides whether the workspace tab is enabled when Launch or Load runs.
        /// </summary>
        private IList<UIWorkspaceItem> x5WorkspaceList = new List<UIWorkspaceItem>();
        
        /// <summary>
        /// Parsed from configuration in the constructor; bool.TryParse leaves it false when the
        /// value is missing or is not "true" or "false".
        /// </summary>
        private bool fileSplitSupport;
        private bool permissionTabLoaded;

        private string lastSelectedPath;

        private IContainer components;
        /// <summary>
        /// The constructor reads these controls only after InitializeComponent, which must assign
        /// them first.
        /// </summary>
        private LayoutControl preferencesLayout;
        private LayoutControlGroup layoutControlGroup1;
        private RadioGroup individualFilesRadioGroup;
        private TabbedControlGroup preferencesTab;
        private LayoutControlGroup workspaceLayoutGroup;
        private LayoutControlGroup generalLayoutGroup;
        private CheckEdit startWithWindowsCheckEdit;
        private LayoutControlItem layoutControlItem1;
        private RadioGroup workSpaceStartRadio;
        private LayoutControlGroup visualSettingsTabGroup;
        private RadioGroup lookNfeelradioGroup;
        private LayoutControlItem layoutControlItem3;
        private RibbonControl skinsRibbonControl;
        private RibbonPage ribbonPage1;
        private RibbonPageGroup skinGallaryPageGroup;
        private LayoutControlItem skinsLayoutControl;
        private BarStaticItem skinHeaderBarItem;
        private RibbonGalleryBarItem skinGalleryBar;
        private RibbonPageGroup ribbonPageGroup10;
        private SimpleButton generalOK;
        private SimpleButton generalApply;
        private SimpleButton generalCancel;
        private SimpleButton workSpaceOKButton;
        private SimpleButton visualApplyButton;
        private SimpleButton visualCancelButton;
        private SimpleButton visualOKButton;
        private SimpleButton workSpaceOptionsApply;
        private SimpleButton workspaceOptionCancel;
        private LayoutControlGroup layoutControlGroup2;
        private EmptySpaceItem emptySpaceItem7;
        private SimpleButton generalResetToDefault;
        private SimpleButton workspaceResetToDefault;
        private SimpleButton visualResetToDefault;
        private RadioGroup indexTypeRadioGroup;
        private LayoutControlItem defaultIndexOptionLayoutItem;
        private LookUpEdit workspaceLookupSettings;
        private LayoutControlItem currentWorkSpaceLayout;
        private LookUpEdit initialWorkspaceLookUp;
        private BindingSource uIWorkspaceItemBindingSource;
        private LayoutControlItem workspaceListLookupLayout;
        private ButtonEdit syncReportPathButton;
        private ButtonEdit downloadPathButton;
        private ButtonEdit stagedSavePathButton;
        private LayoutControlItem stagedSavePathLayout;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem4;
        private EmptySpaceItem emptySpaceItem3;
        private LayoutControlItem layoutControlItem6;
        private LayoutControlItem layoutControlItem8;
        private LayoutControlItem layoutControlItem15;
        private LayoutControlItem workspaceStartOptionsLayout;
        private EmptySpaceItem emptySpaceItem5;
        private LayoutControlItem layoutControlItem11;
        private LayoutControlItem workspaceCancelLayout;
        private LayoutControlItem workspaceApplyLayout;
        private LayoutControlItem workspaceRestoreDefaultLayout;
        private EmptySpaceItem visualOptionsEmptySpaceItem;
        private LayoutControlItem visualOKLayout;
        private LayoutControlItem visualCancelLayout;
        private LayoutControlItem visualApplyLayout;
        private LayoutControlItem layoutControlItem10;
        private LayoutControlItem syncReportPathLayout;
        private LayoutControlItem downloadPathLayout;
        private RadioGroup filesNfoldersRadioGroup;
        private RadioGroup onlyFilesRadioGroup;
        private CheckEdit remIndexSelCheckEdit;
        private CheckEdit remWorspaceSelCheckEdit;
        private LayoutControlItem onlyFilesLayoutControl;
        private LayoutControlItem filesNfoldersLayoutControls;
        private LayoutControlItem individualFilesLayoutControl;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem7;
        private LayoutControlGroup wsContentOptionsLayoutGroup;
        private LayoutControlGroup indexOptionsLayoutGroup;
        private ImageComboBoxEdit initialWSImageCombo;
        private LayoutControlItem initialWSImageComboLayout;
        private ImageCollection workspaceTypeImageColl;
        private LayoutControlGroup arcLayoutControlGroup;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlItem arcWorkspaceLayoutControl;
        private LookUpEdit arcWSLookupSettings;
        private LayoutControlItem arcWorspaceListLayout;
        private CheckEdit localFolderCheckEdit;
        private CheckEdit replacementCheckEdit;
        private LayoutControlItem replacementLayout;
        private LayoutControlItem layoutControlItem12;
        private EmptySpaceItem emptySpaceItem1;
        private SimpleButton arcWorkspaceOptionsOK;
        private SimpleButton arcWorkspaceOptionsCancel;
        private SimpleButton arcWorkspaceOptionsReset;
        private LayoutControlItem layoutControlItem9;
        private LayoutControlItem layoutControlItem13;
        private LayoutControlItem layoutControlItem14;
        private EmptySpaceItem emptySpaceItem2;
        private SimpleButton arcWorkspaceOptionsApply;
        private LayoutControlItem layoutControlItem16;
        private LayoutControlGroup preProcessingLayoutGroup;
        private EmptySpaceItem emptySpaceItem4;
        private ButtonEdit SharedModePathTextEdit;
        private LayoutControlItem ItemForSharedModePath;
        private RadioGroup FileSplitModeRadioGroup;
        private LayoutControlItem ItemForFileSplitMode;
        private CheckEdit CustomFieldsEnterCheckEdit;
        private LayoutControlItem ItemForCustomFieldsEnterCheckEdit;
        private CheckEdit ShowPermissionsWarningCheckEdit;
        private LayoutControlItem layoutControlItem17;
        private ButtonEdit saveLinkRemappingTempPathButton;
        private LayoutControlItem LCILinkRemappingTempFolderPath;
        private LabelControl LabelChooseSettings5X;
        private LayoutControlItem ItemFor5XChooseSettings;
        private CheckEdit FPAlertMoveFolder;
        private CheckEdit FPAlertNewFolder;
        private CheckEdit FPAlertCopyFolder;
        private LayoutControlItem layoutControlItem19;
        private LayoutControlItem layoutControlItem33;
        private LayoutControlItem layoutControlItem34;
        private CheckEdit FPAlertAddContent;
        private CheckEdit FPAlertPermissionMultiDocuments;
        private CheckEdit FPAlertPasteFolder;
        private CheckEdit FPAlertMoveDocuments;
        private LayoutControlItem layoutControlItem35;
        private LayoutControlItem layoutControlItem36;
        private LayoutControlItem layoutControlItem37;
        private LayoutControlItem layoutControlItem38;
        private LayoutControlGroup FPAlertSettingsGroup;
        private CheckEdit FPAlerMoveContent;
        private LayoutControlItem layoutControlItem32;
        private EmptySpaceItem emptySpaceItem6;

        public PreferencesView(Control parent)
        {
            // Stored before anything else so Launch can later use it as the dialog owner.
            m_parent = parent;
            // Must run before the caption assignments below, since they dereference the controls
            // it sets up.
            InitializeComponent();
            // The four tabs each have their own Reset, Cancel, OK and Apply buttons, so the same
            // resource string is applied to each set of four.
            Text = Properties.Resources.UPV_Title;
            generalResetToDefault.Text = Properties.Resources.UPV_ResetToDefault;
            workspaceResetToDefault.Text = Properties.Resources.UPV_ResetToDefault;
            visualResetToDefault.Text = Properties.Resources.UPV_ResetToDefault;
            arcWorkspaceOptionsReset.Text = Properties.Resources.UPV_ResetToDefault;
            LabelChooseSettings5X.Text = Properties.Resources.UPV_WorkspaceSettingsFor;
            generalCancel.Text = Properties.Resources.UPV_CANCEL;
            workspaceOptionCancel.Text = Properties.Resources.UPV_CANCEL;
            visualCancelButton.Text = Properties.Resources.UPV_CANCEL;
            arcWorkspaceOptionsCancel.Text = Properties.Resources.UPV_CANCEL;
            generalOK.Text = Properties.Resources.UPV_OK;
            workSpaceOKButton.Text = Properties.Resources.UPV_OK;
            visualOKButton.Text = Properties.Resources.UPV_OK;
            arcWorkspaceOptionsOK.Text = Properties.Resources.UPV_OK;
            generalApply.Text = Properties.Resources.UPV_APPLY;
            workSpaceOptionsApply.Text = Properties.Resources.UPV_APPLY;
            visualApplyButton.Text = Properties.Resources.UPV_APPLY;
            arcWorkspaceOptionsApply.Text = Properties.Resources.UPV_APPLY;
            ItemForFileSplitMode.Text = Properties.Resources.UPV_FileSplitModeTitle;
            ItemForSharedModePath.Text = Properties.Resources.UPV_FileSplitSharedModePath;
            CustomFieldsEnterCheckEdit.Text = Properties.Resources.UPV_DonotShowCustomFieldsDialog;
            ShowPermissionsWarningCheckEdit.Text = Properties.Resources.UPV_ShowPermissionWarning;
            this.FPAlertSettingsGroup.Text = Properties.Resources.FP_UserAlertSettings;
            this.FPAlertAddContent.Text = Properties.Resources.FP_AlertAddContent;
            this.FPAlertCopyFolder.Text = Properties.Resources.FP_AlertCopyFolder;
            this.FPAlertNewFolder.Text = Properties.Resources.FP_AlertCreateFolder;
            this.FPAlertMoveFolder.Text = Properties.Resources.FP_AlertMoveFolder;
            this.FPAlertMoveDocuments.Text = Properties.Resources.FP_AlertMovingDocuments;
            this.FPAlertPasteFolder.Text = Properties.Resources.FP_AlertPasteFolders;
            this.FPAlertPermissionMultiDocuments.Text = Properties.Resources.FP_AlertPermissionMultipleDocuments;
            this.FPAlerMoveContent.Text = Properties.Resources.FP_AlertMoveContent;           
            InitializeAutoPermissionResources();

            // Stops users from opening the layout customization menu and rearranging the dialog at
            // runtime.
            preferencesLayout.AllowCustomizationMenu = false;
            // The presenter receives this view only after all controls and captions are ready.
            presenter = new PreferencesViewPresenter(this);
            InitSkinGallery();
            // The parse result is ignored; on failure the out value is false, so file splitting
            // counts as unsupported.
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("FileSplitSupport"), out fileSplitSupport);
        }

        private void InitializeAutoPermissionResources()
        {
        }

        /// <summary>
        /// Of these, DefaultUserOptions raises SetDefaultUserPreferences and
        /// DefaultWorkspaceOptions raises SetDefaultWorkspacePreferences; each raise checks for a
        /// null handler first.
        /// </summary>
        public event EventHandler<UserPreferenceArgs> SaveUserPreferences;
        public event EventHandler<WorkspacePreferenceArgs> SaveWorkspacePreferences;
        public event EventHandler<WorkspacePreferenceArgs> ReloadWorkspacePreferences;
        public event EventHandler<EventArgs> SetDefaultUserPreferences;
        public event EventHandler<WorkspacePreferenceArgs> SetDefaultWorkspacePreferences;

        public PreferencesViewPresenter Presenter
        {
            get { return presenter; }
            set { presenter = value; }
        }

        /// <summary>
        /// Write-only; enables or disables the whole index options group, including all its child
        /// controls.
        /// </summary>
        public bool IndexFlag
        {
            set { indexOptionsLayoutGroup.Enabled = value; }
        }
        /// <summary>
        /// Write-only; enables or disables the whole workspace content options group.
        /// </summary>
        public bool ContentFlag
        {
            set { wsContentOptionsLayoutGroup.Enabled = value; }
        }
        public UIWorkspaceItem SelectedWorkspace
        {
            get { return selectedWorkspace; }
            // Setting it also records the same item as openedWorkspace.
            set { selectedWorkspace = value; openedWorkspace = value; }
        }
        
        /// <summary>
        /// Only stores the list; the workspace tab's enabled state is recomputed from it when
        /// Launch or Load next runs.
        /// </summary>
        public IList<UIWorkspaceItem> X5WorkspaceList
        {
            set
            {
                x5WorkspaceList = value;               
            }
        }

        /// <summary>
        /// Only stores the list; the arc tab's visibility follows it on the next Launch or Load.
        /// </summary>
        public IList<UIWorkspaceItem> ArcWorkspaceList
        {
            set
            {
                arcWorkspaceList = value;
            }
        }

        /// <summary>
        /// Write-only entry point for user preferences; the general and visual controls are
        /// refreshed as soon as it is assigned.
        /// </summary>
        public UserPreferences CurrentUserPreferences
        {
            set
            {
                currentUserPreferences = value;
                // Only a null value is replaced: the new UserPreferences gets a GeneralPreferences
                // if its General is null. A non-null value is stored unchanged.
                if (currentUserPreferences == null)
                {
                    currentUserPreferences = new UserPreferences();
                    if (currentUserPreferences.General == null)
                        currentUserPreferences.General = new GeneralPreferences();
                }
                RefereshGeneralSettings();
                RefereshVisualSettings();
            }
        }

        public WorkspacePreferences CurrentWorkspacePreferences
        {
            set
            {
                // Null is stored as is; Launch and Load then skip BindWorkspaceSettings, though
                // RefereshWorkspaceSettings still runs here.
                currentWorkspacePreferences = value;
                RefereshWorkspaceSettings();
            }
        }

        /// <summary>
        /// Returns false only when the modal dialog ends with DialogResult.Cancel; any other
        /// result, or a form that was already visible, returns true. Example: generalCancel_Click
        /// sets Cancel, ShowDialog returns it, the form is hidden and Launch returns false.
        /// </summary>
        public bool Launch(IntialTab tab)
        {
            // The tab layout is fixed before binding, so the bound values land in groups whose
            // visibility is already decided.
            SetIntialTab(tab);
            BindGeneralSettings();
            if (currentWorkspacePreferences != null)
            {
                BindWorkspaceSettings();
            }

            // Unlike Load, Launch also re-enables the workspace tab when the list has items, so a
            // later launch with a non-empty list undoes an earlier disable.
            if (x5WorkspaceList == null || x5WorkspaceList.Count < 1)
            {
                workspaceLayoutGroup.Enabled = false;
            }
            else
            {
                workspaceLayoutGroup.Enabled = true;
            }

            // Hides the arc tab completely rather than disabling it, so no empty tab shows when no
            // arc workspaces exist.
            if (arcWorkspaceList == null || arcWorkspaceList.Count < 1)
            {
                arcLayoutControlGroup.Visibility = LayoutVisibility.Never;
            }
            else
            {
                arcLayoutControlGroup.Visibility = LayoutVisibility.Always;
            }

            BindVisualSettings();
            UpdateWorkspaceLookUpItems();
            // An already open dialog is only brought forward; ShowDialog is not called again and
            // its Apply buttons keep their current state.
            if (Visible)
            {
                BringToFront();
                return true;
            }
            else
            {
                // Apply buttons start disabled for each modal session.
                generalApply.Enabled = false;
                workSpaceOptionsApply.Enabled = false;
                // Blocks until the form closes, which setting DialogResult on a modal form causes.
                DialogResult result = this.ShowDialog(m_parent);
                // Resets the window state after the dialog closes, so a window left minimized or
                // maximized is not reused in that state.
                this.WindowState = FormWindowState.Normal;
                if (result == DialogResult.Cancel)
                {
                    this.Hide();
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Only stores the list; nothing here rebinds controls.
        /// </summary>
        public IList<UIWorkspaceItem> WorkspaceList
        {
            set { workspaceList = value; }
        }

        /// <summary>
        /// Adds or removes the arc group as a tab page. The Contains checks keep repeated calls
        /// from adding it twice or removing a page that is not present, and the tab page collection
        /// is checked for null first.
        /// </summary>
        public bool ShowPreProcessingOptions
        {
            set
            {
                if (value)
                {
                    if (preferencesTab.TabPages != null && !preferencesTab.TabPages.Contains(arcLayoutControlGroup))
                        preferencesTab.AddTabPage(arcLayoutControlGroup);
                }
                else
                {
                    if (preferencesTab.TabPages != null && preferencesTab.TabPages.Contains(arcLayoutControlGroup))
                        preferencesTab.RemoveTabPage(arcLayoutControlGroup);
                }
            }
        }

        /// <summary>
        /// Draws every skin registered with the skin manager on one off-screen button and renders a
        /// 32x17 thumbnail and a 70x36 hover image for it. Skins whose name contains "Office"
        /// (case-sensitive) go into gallery group 1 and all others into group 0, so the gallery
        /// must already have at least two groups. A FormatException is logged and only that skin is
        /// skipped; any other exception propagates out of the constructor.
        /// </summary>
        private void InitSkinGallery()
        {
            SimpleButton simpleButton1 = new SimpleButton();
            foreach (SkinContainer cnt in DevExpress.Skins.SkinManager.Default.Skins)
            {
                try
                {
                    // Switching the shared button's skin style changes the painters that
                    // GetSkinImage draws with, so this must come before both images are rendered.
                    simpleButton1.LookAndFeel.SetSkinStyle(cnt.SkinName);

                    GalleryItem item = new GalleryItem();
                    item.Caption = cnt.SkinName;
                    item.Image = GetSkinImage(simpleButton1, 32, 17, 2);

                    item.HoverImage = GetSkinImage(simpleButton1, 70, 36, 5);
                    item.Caption = cnt.SkinName;
                    item.Hint = cnt.SkinName;
                    int groupNo = 0;
                    if (cnt.SkinName.IndexOf("Office") > -1)
                    {
                        groupNo = 1;
                    }
                    skinGalleryBar.Gallery.Groups[groupNo].Items.Add(item);
                }
                catch (FormatException ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);
                }
            }
        }

        /// <summary>
        /// Paints the skin's group panel background and border over the whole bitmap, then a button
        /// inset by indent on every side. Example: 32x17 with indent 2 draws the button at (2,2)
        /// sized 28x13; 70x36 with indent 5 gives (5,5) sized 60x26. The Graphics is disposed, and
        /// the caller owns the returned bitmap.
        /// </summary>
        private Bitmap GetSkinImage(SimpleButton button, int width, int height, int indent)
        {
            Bitmap res = new Bitmap(width, height);
            using (Graphics gr = Graphics.FromImage(res))
            {
                StyleObjectInfoArgs info = new StyleObjectInfoArgs(new GraphicsCache(gr));
                info.Bounds = new Rectangle(0, 0, width, height);
                button.LookAndFeel.Painter.GroupPanel.DrawObject(info);
                button.LookAndFeel.Painter.Border.DrawObject(info);
                info.Bounds = new Rectangle(indent, indent, width - indent * 2, height - indent * 2);
                button.LookAndFeel.Painter.Button.DrawObject(info);
            }
            return res;
        }

        /// <summary>
        /// Does nothing when no handler is attached; the null check avoids a
        /// NullReferenceException.
        /// </summary>
        private void DefaultUserOptions()
        {
            if (SetDefaultUserPreferences != null)
                SetDefaultUserPreferences(this, EventArgs.Empty);
        }

        private void DefaultWorkspaceOptions()
        {
            // The args are built even without a subscriber and may wrap a null
            // currentWorkspacePreferences.
            WorkspacePreferenceArgs args = new WorkspacePreferenceArgs(currentWorkspacePreferences);
            args.SelectedWorkspace = selectedWorkspace;
            if (SetDefaultWorkspacePreferences != null)
                SetDefaultWorkspacePreferences(this, args);
        }

        /// <summary>
        /// Repeats most of Launch's binding, but never sets the starting tab, never refreshes the
        /// workspace lookup items, and only disables the workspace tab, never re-enabling it.
        /// </summary>
        private void PreferencesView_Load(object sender, EventArgs e)
        {
            
            //Binding general settings before starting from where user left
            BindGeneralSettings();

            //After going to where user left binding workspace settings
            if (currentWorkspacePreferences != null)
            {
                BindWorkspaceSettings();
            }

            if (x5WorkspaceList == null || x5WorkspaceList.Count < 1)
            {
                workspaceLayoutGroup.Enabled = false;
            }
            // Same rule as in Launch: the arc tab is hidden while its list is null or empty.
            if(arcWorkspaceList == null || arcWorkspaceList.Count < 1)
            {
                arcLayoutControlGroup.Visibility = LayoutVisibility.Never;
            }
            else
            {
                arcLayoutControlGroup.Visibility = LayoutVisibility.Always;
            }
            BindVisualSettings();
        }

        /// <summary>
        /// Sets every affected item's visibility explicitly in each case. This way a General or
        /// LookNFeel launch restores what an earlier Workspace launch hid. Any other value leaves
        /// the layout and the selected tab unchanged.
        /// </summary>
        private void SetIntialTab(IntialTab tab)
        {
            switch (tab)
            {
                // General and LookNFeel show the same items and differ only in which tab is
                // selected.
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
                // Workspace mode hides the general and visual tabs, the current-workspace item and
                // the workspace Cancel, Restore and Apply items, so only that tab and its OK
                // button remain.
                case IntialTab.Workspace:
                    workspaceCancelLayout.Visibility = LayoutVisibility.Never;
                    workspaceRestoreDefaultLayout.Visibility = LayoutVisibility.Never;
                    workspaceApplyLayout.Visibility = LayoutVisibility.Never;
                    generalLayoutGroup.Visibility = LayoutVisibility.Never;
                    visualSettingsTabGroup.Visibility = LayoutVisibility.Never;
                    currentWorkSpaceLayout.Visibility = LayoutVisibility.Never;
                    preferencesTab.SelectedTabPage = workspaceLayoutGroup;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Disables Apply and then sets DialogResult to Cancel, which closes the modal form and
        /// makes Launch hide it and return false.
        /// </summary>
        private void generalCancel_Click(object sender, EventArgs e)
        {
            generalApply.Enabled = false;
            this.DialogResult = DialogResult.Cancel;
        }

        private void syncReportPathButton_Click(object sender, EventArgs e)
        {
            
            // The path choice itself happens in SelectSyncReportPath.
            SelectSyncReportPath();
        }

        private void downloadPathButton_Click(object sender, EventArgs e)
        {
            // The path choice itself happens in SelectDownloadPath.
            SelectDownloadPath();
        }

        private void stagedSavePathButton_Click(object sender, EventArgs e)
        {
            // The path choice itself happens in SelectStagedWorkSpaceSavePath.
            SelectStagedWorkSpaceSavePath();
        }
    }
}
