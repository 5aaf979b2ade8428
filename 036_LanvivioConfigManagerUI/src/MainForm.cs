/*
 * Runs either as a one-shot console tool or as the options dialog, depending on the command line.
 * The constructor scans the arguments for an export or an import switch. Either switch exports the
 * stored configuration to an XML file or loads one into the local store, prints the outcome and
 * ends the process with exit code 0 or 1, so the form is never shown. Otherwise it builds the
 * localized window and a tree of option views that all share one MainOptionsPresenter; the tree's
 * shape depends on the adapter type and on package support. Selecting a node puts its view in the
 * right pane. Apply saves the current view, OK saves every node depth-first through the
 * SaveChanges event, and a footer ribbon shows either a warning or a notice about users.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.Globalization;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common;
using Lanvivio.Client.ClientCommon;
using Lanvivio.ConfigManagerUI.Presenters;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;
using GARRORIX.AdminSettings.Platform.Interfaces;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.ConfigManagerUI.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.ConfigManagerUI.Views;
using Lanvivio.ConfigManagerUI.Properties;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using System.Configuration;
using Lanvivio.MELTEVEL.CheckUpdate;

namespace Lanvivio.ConfigManagerUI
{
    public partial class MainForm : Form, IMainOptionsView
    {   
		/// <summary>
		/// Raised by Apply and OK with an option view's presenter as sender and a StatusEventArgs
		/// whose Status starts true. A handler clears Status to report that the save or its
		/// validation failed, which keeps the dialog open and shows an error.
		/// </summary>
		public event EventHandler<StatusEventArgs> SaveChanges;
        /// <summary>
        /// Shared by every option view built in the constructor and queried by the footer refresh.
        /// It is created only after the command-line branches, so the console paths never use it.
        /// </summary>
        private MainOptionsPresenter m_presenter;
        /// <summary>
        /// Handles the Shut-Down option
        /// </summary>
        public event EventHandler<EventArgs> ShutDown;
        /// <summary>
        /// Caption of every message box. It is set from resources for the Monitor and Local
        /// adapters only, so any other adapter type leaves it null unless ViewTitle is assigned.
        /// </summary>
        private string m_title;
        /// <summary>
        /// The view shown in the right pane. Apply saves only this view, and its InvalidSettings
        /// event stays subscribed only while it is selected.
        /// </summary>
        private IBaseOptionsView m_curSelectedView;

        /// <summary>
        /// This is public to be set by ILSA child launch only. This must be set to True only when child (reconciler) launch is required. 
        /// </summary>
        public bool IsChildLaunch { get; set; }

        /// <summary>
        /// Static, so a value set anywhere in the assembly applies to every form instance. When
        /// non-empty, it outranks the user notice in ShowFooterMessage.
        /// </summary>
        internal static string warning_Message = string.Empty;
        /// <summary>
        /// Kept as a field so the constructor can subscribe to its user-list changes. Both fields
        /// stay null for the Monitor adapter.
        /// </summary>
        private UserManagementOptionView umView = null;
        private NotificationEmailListView nelView = null;

        /// <summary>
        /// Constructor to Create instance of ConfigManagerUI Form
        /// </summary>
        public MainForm() : this(AdapterType.Local, "test user")
        {
        }

        /// <summary>
        /// Top-level nodes of the options tree, in display order. OK walks this list in the same
        /// order, so it also fixes the order in which views are saved.
        /// </summary>
        private List<OptionTreeItem> m_optionViews = new List<OptionTreeItem>();

        /// <summary>
        /// Constructor to Create instance of ConfigManagerUI Form
        /// </summary>
        public MainForm(AdapterType adapterType, string userName)
        {
            // Any exception in the command-line handling below is caught at the end of this block,
            // printed, and ends the process with exit code 1.
            try
            {
                string[] commandLineArgs = Environment.GetCommandLineArgs();

                string configType = "";
                string filePath = "";
                if (commandLineArgs != null && commandLineArgs.Length != 0)
                {
                    // Every argument is checked, including the first. If a switch appears more
                    // than once, the last one wins, and the argument right after a switch is taken
                    // as its file path; for example, import switch, a.xml, export switch ends in
                    // export mode with an empty path.
                    for (int i = 0; i < commandLineArgs.Length; i++)
                    {
                        switch (commandLineArgs[i])
                        {
                            case "MELTEVELExportConfigFile":
                                configType = "MELTEVELExportConfigFile";

                                // A switch in the last position yields an empty path, which each
                                // mode treats differently below.
                                if (i + 1 < commandLineArgs.Length)
                                    filePath = commandLineArgs[i + 1];
                                else
                                    filePath = string.Empty;

                                break;

                            case "MELTEVELConfigFile":
                                configType = "MELTEVELConfigFile";

                                if (i + 1 < commandLineArgs.Length)
                                    filePath = commandLineArgs[i + 1];
                                else
                                    filePath = string.Empty;

                                break;
                        }
                    }
                }

                // configType holds one of the two literals set above, or stays empty when no
                // switch was given. In that case both branches are skipped and the dialog is
                // built.
                if (string.Compare(configType, "MELTEVELExportConfigFile", true) == 0)
                {
                    if (string.IsNullOrEmpty(filePath))
                    {
                        // With no path given, the file goes beside the running assembly, named
                        // with the current time down to milliseconds, so exports made at different
                        // times get different names.
                        filePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "MELTEVELConfig_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xml");
                    }

                    Console.WriteLine("Configuration XML will be saved to - " + filePath);
                    Console.WriteLine("Your configurations are being exported. Please wait for a while...");

                    try
                    {
                        ConfigurationUpdateHelper.UpdateDataStoragePath();

                        AdapterProvider adapterProvider = new AdapterProvider();                                            
                        adapterProvider.SetAdapterType(adapterType, userName);

                        // ConfigFileParser works through a static adapter field, so that field
                        // must be assigned before the export call.
                        ConfigFileParser.m_Adapter = adapterProvider.GetAdapter();

                        // The parser's collected errors are printed on success as well as on
                        // failure. Environment.Exit ends the process, so no later code in the
                        // constructor runs.
                        if (ConfigFileParser.ExportConfigurationOptions(filePath))
                        {
                            foreach (string errorMessage in ConfigFileParser.errors)
                            {
                                Console.WriteLine(errorMessage);
                            }

                            Console.WriteLine("Exported configurations to - " + filePath);

                            Environment.Exit(0);
                        }
                        else
                        {
                            Console.WriteLine("Error exporting configurations : ");

                            foreach (string errorMessage in ConfigFileParser.errors)
                            {
                                Console.WriteLine(errorMessage);
                            }

                            Environment.Exit(1);
                        }
                    }
                    catch (Exception exp)
                    {
                        Console.WriteLine("Exception - " + exp.Message);

                        Environment.Exit(1);
                    } 
                }
                else if (string.Compare(configType, "MELTEVELConfigFile", true) == 0)
                {
                    // Import checks three things in this order: a non-empty path, an existing
                    // file, and the Local adapter. Each failed check prints a message and exits
                    // with code 1.
                    if (!string.IsNullOrEmpty(filePath))
                    {
                        FileInfo fileInfo = new FileInfo(filePath);
                        if (fileInfo.Exists)
                        {
                            if (adapterType == AdapterType.Local)
                            {
                                Console.WriteLine("Data is being saved. Please wait for a while...");

                                ConfigurationUpdateHelper.UpdateDataStoragePath();

                                AdapterProvider adapterProvider = new AdapterProvider();

                                // Import prepares the adapter with a different setup call from the
                                // one export uses.
                                adapterProvider.SetAdapterType_ForMELTEVELConfig(adapterType, userName);

                                ConfigFileParser.m_Adapter = adapterProvider.GetAdapter();

                                // FullName resolves a relative argument against the current
                                // directory. At this point the constructor has not yet switched
                                // that directory to the assembly folder.
                                if (ConfigFileParser.PopulateDataFromConfigFile(fileInfo.FullName))
                                {
                                    #region Apply pre store settings changes

                                    // Before saving, byte-range downloads are switched off
                                    // whenever concurrent downloads are not allowed. This way the
                                    // stored settings never combine one transfer at a time with
                                    // byte-range downloading.
                                    if (adapterProvider != null)
                                    {
                                        IAdapter storedAdapter = adapterProvider.GetAdapter();
                                        if (storedAdapter != null)
                                        {

                                            // A missing execution or download option skips the
                                            // adjustment and leaves the imported values as they
                                            // are.
                                            IExecutionOptions storedExecutionOptions = (IExecutionOptions)storedAdapter.GetConfigOption(typeof(IExecutionOptions));
                                            if (storedExecutionOptions != null)
                                            {
                                                // Apply pre store settings changes, as required specially when limit to one transfer at a time is selected 
                                                if (!storedExecutionOptions.AllowConcurrentDownloads)
                                                {
                                                    IFileDownloadOptions storedFileDownloadOptions = (IFileDownloadOptions)storedAdapter.GetConfigOption(typeof(IFileDownloadOptions));

                                                    if (storedFileDownloadOptions != null)
                                                    {
                                                        if (storedFileDownloadOptions.ByteRangeDownloadSupport)
                                                        {
                                                            storedFileDownloadOptions.ByteRangeDownloadSupport = false;
                                                        }
                                                    }
                                                }

                                            }

                                        }
                                    }

                                    #endregion

                                    // Stores everything the adapter collected, including the
                                    // adjustment above. The parser's messages are still printed
                                    // even though the import succeeded.
                                    adapterProvider.SaveChanges();

                                    foreach (string errorMessage in ConfigFileParser.errors)
                                    {
                                        Console.WriteLine(errorMessage);
                                    }

                                    // AdapterFile names the store that received the imported data.
                                    Console.WriteLine("Data saved successfully in file " + adapterProvider.AdapterFile);

                                    Environment.Exit(0);
                                }
                                else
                                {
                                    Console.WriteLine("Error saving data : ");

                                    foreach (string errorMessage in ConfigFileParser.errors)
                                    {
                                        Console.WriteLine(errorMessage);
                                    }

                                    Environment.Exit(1);
                                }
                            }
                            else
                            {
                                Console.WriteLine("Configuration only supported for " + AdapterType.Local);

                                Environment.Exit(1);
                            }
                        }
                        else
                        {
                            Console.WriteLine("The specified file " + filePath + " does not exist");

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
            catch (Exception e)
            {
                // Exceptions from either mode land here, and the text says saving even when the
                // failure happened during export.
                Console.WriteLine("Error saving data : ");
                Console.WriteLine("Following error occured : " + e.Message);
                Environment.Exit(1);
            }
            // Set before InitializeComponent and the resource lookups below, so every localized
            // string follows the current culture.
            Properties.Resources.Culture = System.Globalization.CultureInfo.CurrentCulture;

            InitializeComponent();
            // Replaces the designer's fixed button captions with localized ones.
            btnApply.Text = Resources.MOV_ApplyBtn;
            btnCancel.Text = Resources.MOV_CancelBtn;
            btnOk.Text = Resources.MOV_OKBtn;
            
            if (adapterType == AdapterType.Monitor)
            {
                m_title = Resources.GARRORIX_PMConfigMgr;
            }
            else if (adapterType == AdapterType.Local)
            {
                m_title = Resources.GARRORIX_ConfigMngr;
            }

            Version appversion = Assembly.GetExecutingAssembly().GetName().Version;
            String ret = string.Format(CultureInfo.CurrentCulture, "{0}.{1}.{2}.{3}", appversion.Major,
                appversion.Minor, appversion.Build, appversion.Revision);

            // Makes relative paths resolve against the program folder before the presenter and
            // views are created.
            Environment.CurrentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            m_presenter = new MainOptionsPresenter(this, adapterType, userName);

            // For the Monitor adapter, the tree gets a UI folder with character, user and group
            // views, plus top-level role and domain exclusion lists. It has no proxy, execution,
            // files or email nodes.
            if (adapterType == AdapterType.Monitor)
            {
                this.Text = string.Format(CultureInfo.CurrentCulture, "{0}", m_title);

                OptionTreeItem twUIFolder = new OptionTreeItem(new ParentFolderView(), OptionTreeItem.OptionImage.SubFolder);
                twUIFolder.Name = Resources.POV_UITitle;
                m_optionViews.Add(twUIFolder);

                UnsupportedCharactersSettingsView charView = new UnsupportedCharactersSettingsView(m_presenter);
                twUIFolder.SubItems.Add(new OptionTreeItem(charView));

                UserProcOptionsView userView = new UserProcOptionsView(m_presenter);
                twUIFolder.SubItems.Add(new OptionTreeItem(userView));

                GroupProcOptionsView groupView = new GroupProcOptionsView(m_presenter);
                twUIFolder.SubItems.Add(new OptionTreeItem(groupView));

                RoleExclusionListView roleExclusionListView = new RoleExclusionListView(m_presenter);
                DomainExclusionListView domainExclusionListView = new DomainExclusionListView(m_presenter);
                m_optionViews.Add(new OptionTreeItem(roleExclusionListView));
                m_optionViews.Add(new OptionTreeItem(domainExclusionListView));
            }
            else
            {                
                // Every non-Monitor adapter type takes this branch, not only Local.
                this.Text = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", m_title, ret);


                umView = new UserManagementOptionView(m_presenter);
                ExecutionOptionsView execView = new ExecutionOptionsView(m_presenter);
                ProxySettingView proxyView = new ProxySettingView(m_presenter);
                
                // Top-level order is proxy, user management and execution, followed by the folders
                // and lists added below.
                m_optionViews.Add(new OptionTreeItem(proxyView));
                m_optionViews.Add(new OptionTreeItem(umView));
                m_optionViews.Add(new OptionTreeItem(execView));
                umView.UserListUpdated += UmView_UserListUpdated;

                bool isPackageSupported = CommonUtilities.IsPackageSupported();

                // Without package support, the UI folder gets four views and four more top-level
                // nodes are added. With support, the UI folder holds only the file view, built
                // with the support flag.
                if (!isPackageSupported)
                {
                    OptionTreeItem twUIFolder = new OptionTreeItem(new ParentFolderView(), OptionTreeItem.OptionImage.SubFolder);
                    twUIFolder.Name = Resources.POV_UITitle;
                    m_optionViews.Add(twUIFolder);

                    UnsupportedCharactersSettingsView charView = new UnsupportedCharactersSettingsView(m_presenter);
                    twUIFolder.SubItems.Add(new OptionTreeItem(charView));

                    UserProcOptionsView userView = new UserProcOptionsView(m_presenter);
                    twUIFolder.SubItems.Add(new OptionTreeItem(userView));

                    GroupProcOptionsView groupView = new GroupProcOptionsView(m_presenter);
                    twUIFolder.SubItems.Add(new OptionTreeItem(groupView));

                    FileProcOptionsView fileView = new FileProcOptionsView(m_presenter);
                    twUIFolder.SubItems.Add(new OptionTreeItem(fileView));

                    RoleExclusionListView roleExclusionListView = new RoleExclusionListView(m_presenter);
                    DomainExclusionListView domainExclusionListView = new DomainExclusionListView(m_presenter);
                    ProtectionPeriodOptionView protectionPeriodView = new ProtectionPeriodOptionView(m_presenter);
                    FileDownloadOptionsView fileDownloadView = new FileDownloadOptionsView(m_presenter);
                    m_optionViews.Add(new OptionTreeItem(roleExclusionListView));
                    m_optionViews.Add(new OptionTreeItem(domainExclusionListView));
                    m_optionViews.Add(new OptionTreeItem(protectionPeriodView));
                    m_optionViews.Add(new OptionTreeItem(fileDownloadView));
                }
                else
                {
                    OptionTreeItem twUIFolder = new OptionTreeItem(new ParentFolderView(), OptionTreeItem.OptionImage.SubFolder);
                    twUIFolder.Name = Resources.POV_UITitle;
                    m_optionViews.Add(twUIFolder);

                    FileProcOptionsView fileView = new FileProcOptionsView(m_presenter, isPackageSupported);
                    twUIFolder.SubItems.Add(new OptionTreeItem(fileView));
                }

                OptionTreeItem filesDirsFolder = new OptionTreeItem(new ParentFolderView(), OptionTreeItem.OptionImage.SubFolder);
                filesDirsFolder.Name = Resources.MOV_FilesAndDirs;
                m_optionViews.Add(filesDirsFolder);

                InputOptionsView inView = new InputOptionsView(m_presenter);
                OutputOptionsView outView = new OutputOptionsView(m_presenter);
                ArchiveOptionsView archView = new ArchiveOptionsView(m_presenter);
                ScheduledJobsView scheduledJobsView = new ScheduledJobsView(m_presenter);
                // These four views use the XML settings icon. In the email folder, only the
                // notification list gets its own icon.
                filesDirsFolder.SubItems.Add(new OptionTreeItem(inView, OptionTreeItem.OptionImage.XMLSetting));
                filesDirsFolder.SubItems.Add(new OptionTreeItem(outView, OptionTreeItem.OptionImage.XMLSetting));
                filesDirsFolder.SubItems.Add(new OptionTreeItem(archView, OptionTreeItem.OptionImage.XMLSetting));
                filesDirsFolder.SubItems.Add(new OptionTreeItem(scheduledJobsView, OptionTreeItem.OptionImage.XMLSetting));               

                OptionTreeItem emailNotFolder = new OptionTreeItem(new ParentFolderView(), OptionTreeItem.OptionImage.SubFolder);
                emailNotFolder.Name = Resources.MOV_EmailNotify;
                m_optionViews.Add(emailNotFolder);

                EmailSetupOptionView emailSetupView = new EmailSetupOptionView(m_presenter);
                nelView = new NotificationEmailListView(m_presenter);
                EmailNotificationOptionsView emailOptionsView = new EmailNotificationOptionsView(m_presenter);
                EmailInitiateNotifyView emailInitNotifyView = new EmailInitiateNotifyView(m_presenter);
                EmailCompleteNotifyView emailCompleteNotifyView = new EmailCompleteNotifyView(m_presenter);
                emailNotFolder.SubItems.Add(new OptionTreeItem(emailSetupView));
                emailNotFolder.SubItems.Add(new OptionTreeItem(nelView, OptionTreeItem.OptionImage.EMailSetting));
                emailNotFolder.SubItems.Add(new OptionTreeItem(emailOptionsView));
                emailNotFolder.SubItems.Add(new OptionTreeItem(emailInitNotifyView));
                emailNotFolder.SubItems.Add(new OptionTreeItem(emailCompleteNotifyView));
            }

            // Handlers are attached before Options is assigned, so they are in place by the time
            // the tree holds its items.
            optionsTreeView.OptionSelected += OnOptionSelected;
            optionsTreeView.ValidateOption += OnValidateOption;
            optionsTreeView.Options = m_optionViews;

        }

        /// <summary>
        /// Umvs the view user list updated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void UmView_UserListUpdated(object sender, EventArgs e)
        {
            // The footer notice depends on user details, so it is re-evaluated whenever the user
            // list changes.
            RefreshUsersFooterMessage();
        }

        /// <summary>
        /// Displays error message on UI
        /// </summary>
        /// <param name="message">The message.</param>
        public void ShowErrorMessage(string message)
        {
            MessageBox.Show(this, message, m_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Called when [option selected].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnOptionSelected(object sender, EventArgs e)
        {
            // Clears any validation message left by the previous view.
            labelStatus.Text = "";
            if (m_curSelectedView != null)
            {
                // Unsubscribing stops a hidden view from changing the buttons and avoids stacked
                // handlers when a view is selected again.
                m_curSelectedView.InvalidSettings -= m_curSelectedView_InvalidSettings;
            }
            m_curSelectedView = sender as IBaseOptionsView;
            // When sender is not an option view, the pane keeps its old content but no view counts
            // as selected, so Apply does nothing until another node is chosen. saveChanges also
            // calls this to show a failing view.
            if (m_curSelectedView == null)
            {
                return;
            }
            panelView.Controls.Clear();
            m_curSelectedView.InvalidSettings += m_curSelectedView_InvalidSettings;
            ((Control)m_curSelectedView).Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            panelView.Controls.Add((Control)m_curSelectedView);
        }

        
        void m_curSelectedView_InvalidSettings(object sender, EventArgs e)
        {
            // Other EventArgs types are ignored. A valid result re-enables the buttons, and the
            // message replaces the status text.
            if (e is InvalidSettingsArg)
            {
                InvalidSettingsArg arg = e as InvalidSettingsArg;
                // The delegate is invoked directly, so this runs on whichever thread raised the
                // event.
                new SetEnabledDelegate(SetOKApplyEnabled)(arg.IsValid, arg.SettingName, arg.Message);
            }
        }

        /// <summary>
        /// Delegate for MainForm update UI
        /// </summary>
        protected delegate void SetEnabledDelegate(bool isEnabled, string name, string message);

        /// <summary>
        /// Enables or disables the OK and Apply buttons and shows the status message
        /// </summary>
        /// <param name="isEnabled"></param>
        /// <param name="name"></param>
        /// <param name="message"></param>
        protected void SetOKApplyEnabled(bool isEnabled, string name, string message)
        {
            // OK and Apply always change together. The status line shows the message as given, so
            // an empty message clears it.
            btnOk.Enabled = isEnabled;
            btnApply.Enabled = isEnabled;
            labelStatus.Text = message;
        }

        /// <summary>
        /// Called when [validate option].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanvivio.Client.ClientCommon.StatusEventArgs"/> instance containing the event data.</param>
        private void OnValidateOption(object sender, StatusEventArgs e)
        {
            // Validation also makes the sender the current view, so a later Apply saves that view.
            m_curSelectedView = sender as IBaseOptionsView;
            string errors = m_curSelectedView.ValidationErrors;
            // Empty errors leave e.Status untouched. Otherwise the errors are shown inside the
            // localized template, and Status is set to true to report them back to the tree.
            if (!string.IsNullOrEmpty(errors))
            {
                string message = String.Format(Lanvivio.ConfigManagerUI.Properties.Resources.OTV_TabError, errors);

                MessageBox.Show(this, message, m_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Status = true;
            }
        }

        /// <summary>
        /// Gets or sets the view title.
        /// </summary>
        /// <value>The view title.</value>
        public string ViewTitle
        {
            // Changing the title affects only message box captions; the window text set in the
            // constructor stays as it is.
            set
            {
                m_title = value;
            }
            get
            {
                return m_title;
            }
        }

        /// <summary>
        /// Saves current selected item changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // Without a subscriber or a selected view, Apply does nothing.
            if (SaveChanges != null)
            {
                if (m_curSelectedView != null)
                {
                    StatusEventArgs statusArg = new StatusEventArgs(true);
                    SaveChanges(m_curSelectedView.Presenter, statusArg);
                    if (!statusArg.Status)
                    {
                        MessageBox.Show(this, Resources.MOV_ValidateError, m_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // After a successful apply Cancel reads Close, and nothing in this form
                    // changes it back.
                    btnCancel.Text = Resources.MOV_CloseBtn;
                }
            }
        }
        
        /// <summary>
        /// Called when [ok click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // btnOk carries DialogResult.OK, so a modal dialog would close on the click. On a
            // failure the result is reset to None, which keeps the form open with the failing view
            // selected; success closes it explicitly.
            foreach (OptionTreeItem item in m_optionViews)
            {
                if(!saveChanges(item))
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }

            }
            this.Close();

        }
        /// <summary>
        /// Saves the changes of an option item and its sub items.
        /// </summary>
        /// <param name="opItem">The option item.</param>
        /// <returns>False if validation of any item failed.</returns>
        private bool saveChanges(OptionTreeItem opItem)
        {
            // With no subscriber nothing is saved and true is returned, so OK simply closes the
            // form.
            if (SaveChanges != null)
            {
                StatusEventArgs statusArg = new StatusEventArgs(true);
                SaveChanges(opItem.View.Presenter, statusArg);
                // A parent is saved before its children, depth-first. The first failure selects
                // that view, shows the error and stops the walk, and items handled before it are
                // not revisited.
                if (!statusArg.Status)
                {
                    OnOptionSelected(opItem.View, null);
                    MessageBox.Show(this, Resources.MOV_ValidateError, m_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Folder nodes built from ParentFolderView are passed to SaveChanges too, before
                // their children.
                if (opItem.SubItems != null && opItem.SubItems.Count > 0)
                {
                    foreach (OptionTreeItem subItem in opItem.SubItems)
                    {
                        if(!saveChanges(subItem))
                        {
                            return false;
                        }
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// Called when [cancel click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which may in turn raise ShutDown.
            this.Close();
        }
        /// <summary>
        /// Mains the form_ form closing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        /// <summary>
        /// Mains the form_ form closed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosedEventArgs"/> instance containing the event data.</param>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A child launch closes without raising ShutDown. Otherwise, subscribers are told that
            // the form has closed.
            if (!IsChildLaunch && ShutDown != null)
            {
                ShutDown(sender, e);               
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The footer is set once the form loads, when the presenter built in the constructor
            // is available.
            RefreshUsersFooterMessage();
        }
        private void ribbonMessageCtrl_CloseButtonClick(object sender, EventArgs e)
        {
            ribbonMessageCtrl.Visible = false;
            // With a 542-pixel client height and the default 4-pixel splitter, 510 leaves 28
            // pixels for the lower pane, about the button strip alone.
            splitContainer1.SplitterDistance = 510;
        }
        private void RefreshUsersFooterMessage()
        {
            bool showUserMsg = false;
            try
            {
                // The user notice is shown when any user has a non-empty Ticket, and the search
                // stops at the first one. An exception while reading is swallowed and leaves the
                // notice off.
                if (m_presenter != null)
                {
                    IConfigOption userMgmt = m_presenter.GetConfigOption(typeof(UserManagement));
                    if (userMgmt != null)
                    {
                        CSAUser[] users = ((IUserManagement)userMgmt).GetUserDetails();
                        if (users != null && users.Length > 0)
                        {
                            foreach (CSAUser user in users)
                            {
                                if (!string.IsNullOrEmpty(user.Ticket))
                                {
                                    showUserMsg = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch { }
            ShowFooterMessage(showUserMsg);
        }

        private void ShowFooterMessage(bool showUserMsg = false)
        {   
            // A non-empty warning_Message takes priority and shows the upgrade link. This branch
            // leaves the splitter where it already was, while the user notice hides the link.
            if (!string.IsNullOrEmpty(warning_Message))
            {
                ribbonMessageCtrl.ShowUpgradeLink = true;
                ribbonMessageCtrl.SetWarningMessage(warning_Message);
                ribbonMessageCtrl.Visible = true;
            }
            else if (showUserMsg)
            {
                ribbonMessageCtrl.ShowUpgradeLink = false;
                ribbonMessageCtrl.SetWarningMessage(Resources.VUM_OldUsersMsg);
                ribbonMessageCtrl.Visible = true;
                // 542 − 456 − 4 = 82 pixels for the lower pane, which is exactly the 50-pixel
                // ribbon plus the 32-pixel button strip.
                splitContainer1.SplitterDistance = 456;
            }
            else
            {
                ribbonMessageCtrl.Visible = false;
                splitContainer1.SplitterDistance = 510;
            }
        }
    }
}
