/*
 * Hosts the configuration manager window and a command-line export and import mode that runs
 * before any UI is built. The constructor first scans the process arguments; if an export or
 * import flag is found it drives ConfigFileParser against an adapter from AdapterProvider, prints
 * results to the console and ends the process with exit code 0 or 1. Otherwise it builds a list of
 * OptionTreeItem entries, each wrapping an options view bound to a shared MainOptionsPresenter,
 * and hands the list to the tree on the left. Selecting a node shows its view on the right, and
 * Apply and OK raise SaveChanges for one presenter or for every item in the tree. A static IAM
 * status, filled in lazily by CheckIAMStatusSwitch, decides which warning the footer ribbon shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#region using
using GARRORIX.AdminSettings.Platform;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;
using Lanvivio.Client;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.GARRORIX.AdminSettings.Platform;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Views;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using System.Globalization;
using Lanvivio.Common.Utilities.LongPaths;
using System.IO;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
#endregion

namespace Lanvivio.ConfigManagerUI
{
    /// <summary>
    /// Acts as the view for MainOptionsPresenter: the presenter subscribes to SaveChanges and
    /// ShutDown, and clears StatusEventArgs.Status when a save or validation fails.
    /// </summary>
    public class MainForm : Form, IMainOptionsView, Lanvivio.Client.BaseUI.IView
    {
        /// <summary>
        /// Single presenter shared by every options view built in the constructor, so all views
        /// read and write through the same instance.
        /// </summary>
        private MainOptionsPresenter m_presenter;
        /// <summary>
        /// Top-level tree entries, in display order; btnOk_Click also saves in this order,
        /// recursing into SubItems.
        /// </summary>
        private List<OptionTreeItem> m_optionViews = new List<OptionTreeItem>();
        private string m_title;
        /// <summary>
        /// View currently shown in panelView; its InvalidSettings event is the only one this form
        /// listens to at a time, and its presenter is the one Apply saves.
        /// </summary>
        private IBaseOptionsView m_curSelectedView;
        /// <summary>
        /// When non-empty, this message wins over the old-users notice in ShowFooterMessage and is
        /// shown with the upgrade link.
        /// </summary>
        internal static string warning_Message;
        /// <summary>
        /// Static, so all MainForm instances share it; CheckIAMStatusSwitch only queries the
        /// platform while it is still null, and RefreshUsersFooterMessage only looks for old users
        /// when it is true.
        /// </summary>
        internal static bool? isNewIAMAuthService; // null means, public system is not accessible yet.
        /// <summary>
        /// Kept as fields so CheckIAMStatusSwitch can tell these two views to refresh once the IAM
        /// status is known; both stay null on the LDAP path.
        /// </summary>
        private UserManagementOptionView umView;
        private NotificationEmailListView nelView;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer adminSpliter;
        private OptionsTreeView optionsTreeView;
        private System.Windows.Forms.Panel panelView;
        private Lanvivio.MELTEVEL.CheckUpdate.UserControls.RibbonMessageControl ribbonMessageCtrl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label labelStatus;

        public event EventHandler<StatusEventArgs> SaveChanges;
        public event EventHandler<EventArgs> ShutDown;

        /// <summary>
        /// This delegate is used to set enable true/false outside a thread
        /// </summary>
        /// <param name="isEnabled"></param>
        protected delegate void SetEnabledDelegate(bool isEnabled, string name, string message);

        /// <summary>
        /// When true, closing the form does not raise ShutDown and a successful Apply does not run
        /// CheckIAMStatusSwitch.
        /// </summary>
        public bool IsChildLaunch
        {
            get;
            set;
        }

        /// <summary>
        /// Chains to the main constructor with the File adapter and a fixed user name.
        /// </summary>
        public MainForm()
            : this(AdapterType.File, @"test user")
        {

        }


        /// <summary>
        /// Command-line handling comes first, and both its branches end the process with
        /// Environment.Exit, so the UI below is only built when neither flag is present.
        /// </summary>
        public MainForm(AdapterType adapterType, string userName)
        {
            string cmdArguments;
            try
            {
                //Exporting configurations to the XML
                string[] commandLine = Environment.GetCommandLineArgs();

                string tempVal = "";
                string commandLineArg = "";

                if ((commandLine != null) && (commandLine.Length != 0))
                {
                    // Scans every argument; when a flag appears more than once, the last
                    // occurrence wins because the loop keeps going.
                    for (int iCmdCount = 0; iCmdCount < commandLine.Length; iCmdCount++)
                    {
                        switch (commandLine[iCmdCount])
                        {
                            case "MELTEVELExportConfigFile":
                                {
                                    tempVal = "MELTEVELExportConfigFile";
                                    // The value is the next argument, or empty when the flag is
                                    // last. Example: arguments "app.exe MELTEVELConfigFile in.xml"
                                    // give tempVal "MELTEVELConfigFile" and commandLineArg
                                    // "in.xml". The switch matches the flag's exact case, while
                                    // the checks below compare case-insensitively.
                                    commandLineArg = (((iCmdCount + 1) != commandLine.Length) ? commandLine[iCmdCount + 1] : string.Empty);
                                    continue;
                                }
                            case "MELTEVELConfigFile":
                                {
                                    tempVal = "MELTEVELConfigFile";
                                    commandLineArg = (((iCmdCount + 1) != commandLine.Length) ? commandLine[iCmdCount + 1] : string.Empty);
                                    continue;
                                }
                            default:
                                {
                                    continue;
                                }
                        }
                    }
                }
                //Whether to export configurations to the XML or import configs from a XML
                if (string.Compare(tempVal, "MELTEVELExportConfigFile", true) == 0)
                {
                    // With no path given, export writes next to the executable to a file named
                    // with a timestamp down to milliseconds, so repeated exports do not overwrite
                    // each other.
                    if (string.IsNullOrEmpty(commandLineArg))
                        commandLineArg = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "MELTEVELConfig_" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xml");
                    Console.WriteLine("Configuration XML will be saved to - " + commandLineArg);
                    Console.WriteLine("Your configurations are being exported. Please wait for a while...");
                    try
                    {
                        // Runs before the adapter is created, in both the export and the import
                        // branch.
                        ConfigurationUpdateHelper.UpdateDataStoragePath();
                        //Populates the configurations in XML format
                        AdapterProvider m_AdapterProvider = new AdapterProvider();
                        // The adapter is built from the constructor's adapterType and userName and
                        // placed in the static ConfigFileParser.m_Adapter, which the parser reads
                        // from.
                        m_AdapterProvider.SetAdapterType(adapterType, userName);
                        ConfigFileParser.m_Adapter = m_AdapterProvider.GetAdapter();
                        // Messages collected in ConfigFileParser.errors are printed on success
                        // too, then the process ends with code 0; failure prints them and ends
                        // with code 1.
                        if (ConfigFileParser.ExportConfigurationOptions(commandLineArg))
                        {
                            foreach (string error in ConfigFileParser.errors)
                            {
                                Console.WriteLine(error);
                            }
                            Console.WriteLine("Exported configurations to - " + commandLineArg);
                            Environment.Exit(0);
                        }
                        else
                        {
                            Console.WriteLine("Error exporting configurations : ");
                            foreach (string error in ConfigFileParser.errors)
                            {
                                Console.WriteLine(error);
                            }
                            Environment.Exit(1);
                        }

                    }
                    catch (Exception exception)
                    {
                        // Any exception thrown during export is reported only by its message and
                        // ends the process with code 1, so the outer catch is not reached for
                        // these.
                        Console.WriteLine("Exception - " + exception.Message);
                        Environment.Exit(1);
                    }
                }
                else if (string.Compare(tempVal, "MELTEVELConfigFile", true) == 0)
                {
                    // Import needs an explicit file path; there is no default as there is for
                    // export.
                    if (!string.IsNullOrEmpty(commandLineArg))
                    {
                        Lanvivio.Common.Utilities.LongPaths.FileInfo inBoundMapFile = new Lanvivio.Common.Utilities.LongPaths.FileInfo(commandLineArg);
                        if (inBoundMapFile.Exists)
                        {
                            // Import is only carried out for the File adapter; any other adapter
                            // type prints a notice and exits with code 1.
                            if (adapterType == AdapterType.File)
                            {
                                Console.WriteLine("Data is being saved. Please wait for a while...");
                                ConfigurationUpdateHelper.UpdateDataStoragePath();

                                //Populates the configurations in XML format
                                AdapterProvider m_AdapterProvider = new AdapterProvider();
                                // Import uses SetAdapterType_ForMELTEVELConfig, while export above
                                // uses SetAdapterType.
                                m_AdapterProvider.SetAdapterType_ForMELTEVELConfig(adapterType, userName);
                                ConfigFileParser.m_Adapter = m_AdapterProvider.GetAdapter();
                                // Parsing loads the file's values into the adapter; only when it
                                // returns true does SaveChanges persist them through the provider,
                                // whose AdapterFile is then reported.
                                if (ConfigFileParser.PopulateDataFromConfigFile(inBoundMapFile.FullName))
                                {
                                    m_AdapterProvider.SaveChanges();
                                    foreach (string error in ConfigFileParser.errors)
                                    {
                                        Console.WriteLine(error);
                                    }
                                    Console.WriteLine("Data saved successfully in file " + m_AdapterProvider.AdapterFile);
                                    Environment.Exit(0);
                                }
                                else
                                {
                                    Console.WriteLine("Error saving data : ");
                                    foreach (string error in ConfigFileParser.errors)
                                    {
                                        Console.WriteLine(error);
                                    }
                                    Environment.Exit(1);
                                }
                            }
                            else
                            {
                                Console.WriteLine("Configuration only supported for " + AdapterType.File);
                                Environment.Exit(1);
                            }
                        }
                        else
                        {
                            Console.WriteLine("The specified file " + commandLineArg + " does not exist");
                            Environment.Exit(1);
                        }
                    }
                    else
                    {
                        Console.WriteLine("Please provide a valid config file");
                        Environment.Exit(1);
                    }
                }

            }
            catch (Exception exception)
            {
                // Catches failures from argument parsing and the import path; every one of them
                // ends the process with code 1 before any window is created.
                Console.WriteLine("Error saving data : ");
                Console.WriteLine("Following error occured : " + exception.Message);
                Environment.Exit(1);
            }
            //Getting current resources set in the resx CONFIGMGR.Resources
            Lanvivio.ConfigManagerUI.Properties.Resources.Culture = CultureInfo.CurrentCulture;
            // The resource culture is set first, so the button captions read below come from the
            // current culture's resources.
            InitializeComponent();

            btnApply.Text = Lanvivio.ConfigManagerUI.Properties.Resources.MOV_ApplyBtn;
            btnCancel.Text = Lanvivio.ConfigManagerUI.Properties.Resources.MOV_CancelBtn;
            btnOk.Text = Lanvivio.ConfigManagerUI.Properties.Resources.MOV_OKBtn;

            // LDAP and File pick different titles; the LDAP window title omits the assembly
            // version, while every other adapter type takes the else branch below and appends it.
            if (adapterType == AdapterType.LDAP)
            {
                m_title = Lanvivio.ConfigManagerUI.Properties.Resources.GARRORIX_PMConfigMgr;
            }
            else if (adapterType == AdapterType.File)
            {
                m_title = Lanvivio.ConfigManagerUI.Properties.Resources.GARRORIX_ConfigMngr;
            }

            #region "setting config manager title verison"
            Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            string camVersion = string.Format(CultureInfo.CurrentCulture, "{0}.{1}.{2}.{3}", ver.Major, ver.Minor, ver.Build, ver.Revision);
            #endregion

            // setting the current folder to the application folder, irrespective of launching location of ConfigManager.exe
            Environment.CurrentDirectory = Lanvivio.Common.Utilities.LongPaths.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            // Created after the working directory is set and before any view, since every view
            // constructor below receives it.
            m_presenter = new MainOptionsPresenter(this, adapterType, userName);


            if (adapterType == AdapterType.LDAP)
            {
                Text = string.Format(CultureInfo.CurrentCulture, "{0}", m_title);

                #region PM Configurations

                // Folder nodes wrap a ParentFolderView with the SubFolder image and need an
                // explicit Name; their children go into SubItems and show as nested nodes.
                OptionTreeItem pmFolder = new OptionTreeItem(new ParentFolderView(), OptionTreeItem.OptionImage.SubFolder);
                pmFolder.Name = Lanvivio.ConfigManagerUI.Properties.Resources.POV_UITitle;
                m_optionViews.Add(pmFolder);

                UnsupportedCharactersSettingsView ucView = new UnsupportedCharactersSettingsView(m_presenter);
                pmFolder.SubItems.Add(new OptionTreeItem(ucView));

                UserProcOptionsView userView = new UserProcOptionsView(m_presenter);
                pmFolder.SubItems.Add(new OptionTreeItem(userView));

                GroupProcOptionsView groupView = new GroupProcOptionsView(m_presenter);
                pmFolder.SubItems.Add(new OptionTreeItem(groupView));


                // The role and domain exclusion lists sit at top level, not inside the folder.
                RoleExclusionListView roleView = new RoleExclusionListView(m_presenter);
                DomainExclusionListView domainView = new DomainExclusionListView(m_presenter);
                m_optionViews.Add(new OptionTreeItem(roleView));
                m_optionViews.Add(new OptionTreeItem(domainView));

                #endregion
            }

            else
            {
                Text = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", m_title, camVersion);

                #region Platform and  MELTEVEL configuration
                //User Options Tab
                umView = new UserManagementOptionView(m_presenter);
                //Execution Options Tab
                ExecutionOptionsView execView = new ExecutionOptionsView(m_presenter);
                //Proxy Settings Tab
                ProxySettingView proxyView = new ProxySettingView(m_presenter);
                //Proxy Settings Tab to view
                m_optionViews.Add(new OptionTreeItem(proxyView));
                //Add the user tab to the normal list as well
                m_optionViews.Add(new OptionTreeItem(umView));
                //Execution Tab to view
                m_optionViews.Add(new OptionTreeItem(execView));
                //refresh the footer message when the user list changes
                umView.UserListUpdated += new EventHandler<EventArgs>(UmView_UserListUpdated);

                // The result picks between the full set of processing views and a single
                // FileProcOptionsView that is told the package is supported.
                bool IsPackageSupported = CommonUtilities.IsPackageSupported();


                #region MELTEVEL configuration
                if (!IsPackageSupported)
                {

                    // Unsupported package: the folder gets four processing views, and four more
                    // views are added at top level after it.
                    OptionTreeItem meltevelFolder = new OptionTreeItem(new ParentFolderView(), OptionTreeItem.OptionImage.SubFolder);
                    meltevelFolder.Name = Lanvivio.ConfigManagerUI.Properties.Resources.POV_UITitle;
                    m_optionViews.Add(meltevelFolder);

                    UnsupportedCharactersSettingsView ucView = new UnsupportedCharactersSettingsView(m_presenter);
                    meltevelFolder.SubItems.Add(new OptionTreeItem(ucView));

                    UserProcOptionsView userView = new UserProcOptionsView(m_presenter);
                    meltevelFolder.SubItems.Add(new OptionTreeItem(userView));

                    GroupProcOptionsView groupView = new GroupProcOptionsView(m_presenter);
                    meltevelFolder.SubItems.Add(new OptionTreeItem(groupView));

                    FileProcOptionsView fileView = new FileProcOptionsView(m_presenter);
                    meltevelFolder.SubItems.Add(new OptionTreeItem(fileView));

                    RoleExclusionListView roleView = new RoleExclusionListView(m_presenter);
                    DomainExclusionListView domainView = new DomainExclusionListView(m_presenter);
                    ProtectionPeriodOptionView protectionView = new ProtectionPeriodOptionView(m_presenter);
                    FileDownloadOptionsView downloadoptionview = new FileDownloadOptionsView(m_presenter);
                    m_optionViews.Add(new OptionTreeItem(roleView));
                    m_optionViews.Add(new OptionTreeItem(domainView));
                    m_optionViews.Add(new OptionTreeItem(protectionView));
                    m_optionViews.Add(new OptionTreeItem(downloadoptionview));
                }

                else
                {
                    // Supported package: the folder holds only the file processing view, built
                    // with the flag so it can adapt itself.
                    OptionTreeItem meltevelFolder = new OptionTreeItem(new ParentFolderView(), OptionTreeItem.OptionImage.SubFolder);
                    meltevelFolder.Name = Lanvivio.ConfigManagerUI.Properties.Resources.POV_UITitle;
                    m_optionViews.Add(meltevelFolder);

                    FileProcOptionsView fileView = new FileProcOptionsView(m_presenter, IsPackageSupported);
                    meltevelFolder.SubItems.Add(new OptionTreeItem(fileView));
                }
                #endregion

                //Files and directories
                OptionTreeItem fileFolder = new OptionTreeItem(new ParentFolderView(), OptionTreeItem.OptionImage.SubFolder);
                fileFolder.Name = Lanvivio.ConfigManagerUI.Properties.Resources.MOV_FilesAndDirs;
                m_optionViews.Add(fileFolder);

                InputOptionsView inputView = new InputOptionsView(m_presenter);
                OutputOptionsView outputView = new OutputOptionsView(m_presenter);
                ArchiveOptionsView archiveView = new ArchiveOptionsView(m_presenter);
                // The three file views use the XMLSetting image instead of the default one.
                fileFolder.SubItems.Add(new OptionTreeItem(inputView, OptionTreeItem.OptionImage.XMLSetting));
                fileFolder.SubItems.Add(new OptionTreeItem(outputView, OptionTreeItem.OptionImage.XMLSetting));
                fileFolder.SubItems.Add(new OptionTreeItem(archiveView, OptionTreeItem.OptionImage.XMLSetting));

                //Email Notificatioons
                OptionTreeItem emailFolder = new OptionTreeItem(new ParentFolderView(), OptionTreeItem.OptionImage.SubFolder);
                emailFolder.Name = Lanvivio.ConfigManagerUI.Properties.Resources.MOV_EmailNotify;
                m_optionViews.Add(emailFolder);

                EmailSetupOptionView emailSetupView = new EmailSetupOptionView(m_presenter);
                // Stored in a field, unlike the other email views, so CheckIAMStatusSwitch can
                // update it.
                nelView = new NotificationEmailListView(m_presenter);
                EmailNotificationOptionsView emailNotifyView = new EmailNotificationOptionsView(m_presenter);
                EmailInitiateNotifyView emailInitiateView = new EmailInitiateNotifyView(m_presenter);
                EmailCompleteNotifyView emailCompleteView = new EmailCompleteNotifyView(m_presenter);
                emailFolder.SubItems.Add(new OptionTreeItem(emailSetupView));
                emailFolder.SubItems.Add(new OptionTreeItem(nelView, OptionTreeItem.OptionImage.EMailSetting));
                emailFolder.SubItems.Add(new OptionTreeItem(emailNotifyView));
                emailFolder.SubItems.Add(new OptionTreeItem(emailInitiateView));
                emailFolder.SubItems.Add(new OptionTreeItem(emailCompleteView));
                #endregion

            }

            // OptionSelected swaps the displayed view; ValidateOption lets the form veto leaving a
            // view that still has validation errors.
            optionsTreeView.OptionSelected += new EventHandler<EventArgs>(OnOptionSelected);
            optionsTreeView.ValidateOption += new EventHandler<StatusEventArgs>(OnValidateOption);

            // Assigning the list fills the tree; its order here is also the save order used by OK.
            optionsTreeView.Options = m_optionViews;

        }

        /// <summary>
        /// Re-evaluates the old-users notice each time the user management view changes its list.
        /// </summary>
        private void UmView_UserListUpdated(object sender, EventArgs e)
        {
            RefreshUsersFooterMessage();
        }

        /// <summary>
        /// used to display the confirmation message using a Message box
        /// </summary>
        /// <param name="message">Messge to be displayed on message box</param>
        public void ShowErrorMessage(String message)
        {
            // Uses the form as owner and the current title as caption.
            MessageBox.Show(this, message, m_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Called by the tree and also by saveChanges to jump to a view that failed to save; a
        /// sender that is not an IBaseOptionsView leaves m_curSelectedView null and returns before
        /// the panel is touched.
        /// </summary>
        private void OnOptionSelected(object sender, EventArgs e)
        {
            //clear the status text before showing the new text
            labelStatus.Text = "";
            if (m_curSelectedView != null)
            {
                // Detaches from the outgoing view so its later InvalidSettings events no longer
                // toggle the buttons.
                m_curSelectedView.InvalidSettings -= m_curSelectedView_InvalidSettings;
            }

            m_curSelectedView = sender as IBaseOptionsView;
            if (m_curSelectedView == null)
            {
                return;
            }

            panelView.Controls.Clear();

            m_curSelectedView.InvalidSettings += m_curSelectedView_InvalidSettings;
            ((Control)m_curSelectedView).Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelView.Controls.Add((Control)m_curSelectedView);
        }

        private void m_curSelectedView_InvalidSettings(object sender, EventArgs e)
        {
            // Events carrying any other argument type are ignored.
            if (e is InvalidSettingsArg)
            {
                InvalidSettingsArg inv = e as InvalidSettingsArg;
                // The delegate is invoked directly, so the buttons are updated on the thread that
                // raised the event.
                new MainForm.SetEnabledDelegate(SetOKApplyEnabled)(inv.IsValid, inv.SettingName, inv.Message);
            }
        }

        /// <summary>
        /// OK and Apply are always enabled or disabled together, and the status label takes the
        /// message even when the settings are valid.
        /// </summary>
        protected void SetOKApplyEnabled(bool isEnabled, string name, string message)
        {
            btnOk.Enabled = isEnabled;
            btnApply.Enabled = isEnabled;
            labelStatus.Text = message;
        }

        private void OnValidateOption(object sender, StatusEventArgs e)
        {
            // Also replaces the current view with the sender.
            m_curSelectedView = sender as IBaseOptionsView;
            string error = m_curSelectedView.ValidationErrors;
            if (!string.IsNullOrEmpty(error))
            {
                string message = string.Format(Lanvivio.ConfigManagerUI.Properties.Resources.OTV_TabError, error);
                MessageBox.Show(this, message, m_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Setting Status to true reports the failed validation back to the tree that
                // raised the event.
                e.Status = true;
            }
        }

        #region IView Members

        /// <summary>
        /// Changing the title changes the caption used by message boxes, but not the window's Text,
        /// which is set once in the constructor.
        /// </summary>
        public string ViewTitle
        {
            get
            {
                return m_title;
            }
            set
            {
                m_title = value;
            }
        }
        #endregion

        /// <summary>
        /// Saves only the view on screen, by passing its presenter as the sender of SaveChanges;
        /// nothing happens when no handler is attached or nothing is selected.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (SaveChanges != null && m_curSelectedView != null)
            {
                // Status starts true; a handler clears it to report a failed save.
                StatusEventArgs arg = new StatusEventArgs(true);
                this.SaveChanges(m_curSelectedView.Presenter, arg);

                if (!arg.Status)
                {
                    MessageBox.Show(this, Lanvivio.ConfigManagerUI.Properties.Resources.MOV_ValidateError,
                        m_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    if (!IsChildLaunch && !isNewIAMAuthService.HasValue)
                    {
                        // After a successful save the IAM status is queried only while still
                        // unknown, and never for a child launch.
                        CheckIAMStatusSwitch();
                    }
                }

                btnCancel.Text = Lanvivio.ConfigManagerUI.Properties.Resources.MOV_CloseBtn; // Close button text should be changed, a feature used in MELTEVEL.
            }
        }

        /// <summary>
        /// Saves every item depth-first, folders before their children, and stops at the first
        /// failure without saving the rest.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            foreach (OptionTreeItem optionItem in m_optionViews)
            {
                if (!saveChanges(optionItem))
                {
                    // btnOk carries DialogResult.OK, so resetting the form's result to None keeps
                    // a modally shown form open after a failed save.
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
            }
            Close();
        }

        /// <summary>
        /// Returns true without saving anything, including sub-items, when no SaveChanges handler
        /// is attached. Folder items are saved too, through their ParentFolderView's presenter.
        /// </summary>
        private bool saveChanges(OptionTreeItem opItem)
        {
            if (SaveChanges != null)
            {
                StatusEventArgs arg = new StatusEventArgs(true);
                this.SaveChanges(opItem.View.Presenter, arg);

                if (!arg.Status)
                {
                    // Shows the failing view so the user sees which settings were rejected.
                    OnOptionSelected(opItem.View, null);
                    MessageBox.Show(this, Lanvivio.ConfigManagerUI.Properties.Resources.MOV_ValidateError,
                        m_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //if the item has sub items then loop through the different set of items inside and save the changes.
                if (opItem.SubItems != null && opItem.SubItems.Count > 0)
                {
                    foreach (OptionTreeItem item in opItem.SubItems)
                    {
                        if (!saveChanges(item))
                            return false;
                    }
                }

            }

            return true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which may trigger ShutDown.
            Close();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A child-launched form never raises ShutDown.
            if (!IsChildLaunch && ShutDown != null)
            {
                ShutDown(sender, e);
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Sets the footer once at startup; the old-users check only runs when the IAM status
            // is already true.
            RefreshUsersFooterMessage();
        }

        /// <summary>
        /// Starts the platform to learn whether the new IAM authentication service is present, then
        /// stops it. Does nothing once the status is known; any exception is swallowed and leaves
        /// the status null, so a later Apply tries again.
        /// </summary>
        public void CheckIAMStatusSwitch()
        {
            if (!isNewIAMAuthService.HasValue)
            {
                bool shutdownPFormAtEnd = false;
                try
                {
                    // Records whether the process was already running, so StopPlatform gets true
                    // only when this method caused it to start.
                    if (!PlatformSetup.IsProcessAlreadyRunning("PrivoNo"))
                    {
                        shutdownPFormAtEnd = true;
                    }

                    PlatformSetup.StartPlatform();
                    ((ClientManager)Lanvivio.Common.Protocol.Remoting.AbstractController.m_instance).PublicSystemAccess();
                    // Only a non-null result updates the user and notification views; a null
                    // result leaves them as they were.
                    isNewIAMAuthService = PlatformSetup.IsNewIAMAuthServiceAvailable();
                    if (isNewIAMAuthService.HasValue)
                    {
                        if (umView != null)
                        {
                            umView.UpdateUIForIAMSwitch();
                        }

                        if (nelView != null)
                        {
                            nelView.UpdateUIForIAMSwitch();
                        }
                    }
                }
                catch // Suppress all exception
                {

                }
                finally
                {
                    // Runs after both success and a swallowed exception, so the platform is
                    // stopped on every path through the try.
                    PlatformSetup.StopPlatform(shutdownPFormAtEnd);
                }
            }
            
        }

        /// <summary>
        /// Hides the ribbon and moves the splitter back to the same position ShowFooterMessage uses
        /// when no message is shown.
        /// </summary>
        private void ribbonMessageCtrl_CloseButtonClick(object sender, EventArgs e)
        {
            ribbonMessageCtrl.Visible = false;
            splitContainer1.SplitterDistance = 510;
        }

        /// <summary>
        /// Looks for users that still carry a Ticket, but only when the IAM status is true; any
        /// exception is swallowed and counts as no such users.
        /// </summary>
        private void RefreshUsersFooterMessage()
        {
            bool oldUserExists = false;
            try
            {
                if (isNewIAMAuthService == true && m_presenter != null)
                {
                    var item = m_presenter.GetConfigOption(typeof(GARRORIX.AdminSettings.Platform.ObjectImplementation.Options.UserManagement));
                    if (item != null)
                    {
                        var users = (item as GARRORIX.AdminSettings.Platform.Interfaces.IUserManagement).GetUserDetails();
                        if (users != null && users.Length > 0)
                        {
                            foreach (var u in users)
                            {
                                // The first user with a non-empty Ticket is enough to show the
                                // notice, so the loop stops there.
                                if (!string.IsNullOrEmpty(u.Ticket))
                                {
                                    oldUserExists = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            
            // Always called, so the footer is refreshed even when the lookup failed.
            this.ShowFooterMessage(oldUserExists);
        }

        /// <summary>
        /// Priority order: a non-empty warning_Message, then the old-users notice, then no ribbon.
        /// The warning branch leaves the splitter where it is.
        /// </summary>
        private void ShowFooterMessage(bool showUserMsg = false)
        {
            if(!string.IsNullOrEmpty(warning_Message))
            {
                ribbonMessageCtrl.ShowUpgradeLink = true;
                ribbonMessageCtrl.SetWarningMessage(warning_Message);
                ribbonMessageCtrl.Visible = true;
                return;
            }
            else if(showUserMsg)
            {
                ribbonMessageCtrl.ShowUpgradeLink = false;
                ribbonMessageCtrl.SetWarningMessage(Lanvivio.ConfigManagerUI.Properties.Resources.VUM_OldUsersMsg);
                ribbonMessageCtrl.Visible = true;
                // 542 pixels of height minus the 456 splitter distance minus the default 4-pixel
                // splitter leaves 82 for the lower pane, which fits the 50-pixel ribbon above the
                // 32-pixel button bar.
                splitContainer1.SplitterDistance = 456; // Designer value that leaves room for the ribbon
                return;
            }
            ribbonMessageCtrl.Visible = false;
            // Moves the splitter down to hand the hidden ribbon's space back to the upper pane.
            splitContainer1.SplitterDistance = 510; // Default value to 510
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is only released on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out a 756 by 542 window: a horizontal split with the option tree (250 wide) and
        /// view panel on top, and the yellow ribbon over the button bar below. OK and Cancel carry
        /// dialog results, and the control box is turned off.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.adminSpliter = new System.Windows.Forms.SplitContainer();
            this.optionsTreeView = new OptionsTreeView();
            this.panelView = new System.Windows.Forms.Panel();
            this.ribbonMessageCtrl = new Lanvivio.MELTEVEL.CheckUpdate.UserControls.RibbonMessageControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.adminSpliter)).BeginInit();
            this.adminSpliter.Panel1.SuspendLayout();
            this.adminSpliter.Panel2.SuspendLayout();
            this.adminSpliter.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.adminSpliter);
            this.splitContainer1.Panel1MinSize = 0;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ribbonMessageCtrl);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Size = new System.Drawing.Size(756, 542);
            this.splitContainer1.SplitterDistance = 456;
            this.splitContainer1.TabIndex = 2;
            // 
            // adminSpliter
            // 
            this.adminSpliter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.adminSpliter.Location = new System.Drawing.Point(0, 0);
            this.adminSpliter.Name = "adminSpliter";
            // 
            // adminSpliter.Panel1
            // 
            this.adminSpliter.Panel1.Controls.Add(this.optionsTreeView);
            // 
            // adminSpliter.Panel2
            // 
            this.adminSpliter.Panel2.Controls.Add(this.panelView);
            this.adminSpliter.Size = new System.Drawing.Size(756, 456);
            this.adminSpliter.SplitterDistance = 250;
            this.adminSpliter.TabIndex = 1;
            // 
            // optionsTreeView
            // 
            this.optionsTreeView.BackColor = System.Drawing.SystemColors.Window;
            this.optionsTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.optionsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsTreeView.Location = new System.Drawing.Point(0, 0);
            this.optionsTreeView.Name = "optionsTreeView";
            this.optionsTreeView.Size = new System.Drawing.Size(250, 456);
            this.optionsTreeView.TabIndex = 0;
            // 
            // panelView
            // 
            this.panelView.AutoScroll = true;
            this.panelView.BackColor = System.Drawing.SystemColors.Window;
            this.panelView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelView.Location = new System.Drawing.Point(0, 0);
            this.panelView.Name = "panelView";
            this.panelView.Size = new System.Drawing.Size(502, 456);
            this.panelView.TabIndex = 1;
            // 
            // ribbonMessageCtrl
            // 
            this.ribbonMessageCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.ribbonMessageCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonMessageCtrl.Location = new System.Drawing.Point(0, 0);
            this.ribbonMessageCtrl.Name = "ribbonMessageCtrl";
            this.ribbonMessageCtrl.Size = new System.Drawing.Size(756, 50);
            this.ribbonMessageCtrl.TabIndex = 3;
            this.ribbonMessageCtrl.CloseButtonClick += new System.EventHandler(this.ribbonMessageCtrl_CloseButtonClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnApply);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.labelStatus);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(756, 32);
            this.panel1.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(678, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Location = new System.Drawing.Point(516, 6);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 5;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(597, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(12, 9);
            this.labelStatus.Margin = new System.Windows.Forms.Padding(3);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(0, 13);
            this.labelStatus.TabIndex = 0;
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 542);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.adminSpliter.Panel1.ResumeLayout(false);
            this.adminSpliter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.adminSpliter)).EndInit();
            this.adminSpliter.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
