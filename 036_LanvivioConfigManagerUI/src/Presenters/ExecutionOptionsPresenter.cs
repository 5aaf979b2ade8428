/*
 * Binds the execution settings page to two sources. Login, update and process-count values come
 * from the config option fetched through the main presenter, while the concurrent transfer,
 * bandwidth and session sharing flags are read from the worker process and service .exe.config
 * files beside the entry assembly. The constructor fills the view from both sources and only then
 * subscribes to the view's change events, whose handlers copy each edited value into
 * m_configOption. SaveChanges re-reads both config files, writes back just the flags that differ
 * from the view, and then runs the base save. The bandwidth option stays usable only while
 * concurrent downloads or uploads are allowed.
 */
using System;
using System.Linq;

using Lanvivio.ConfigManagerUI.Interfaces;

using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    /// <summary>
    /// Each cast of m_configOption to IExecutionOptions assumes GetConfigOption returned an
    /// ExecutionOptions instance for that type; any other object makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public class ExecutionOptionsPresenter : BaseConfigPresenter
    {
        #region Public Methods
        public ExecutionOptionsPresenter(IExecutionOptionsView view, MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {
            // m_configOption must be assigned before the view is filled, because every read below
            // and every change handler goes through it.
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(ExecutionOptions));
            ((IExecutionOptionsView)m_view).LoginAttempts = ((IExecutionOptions)m_configOption).LoginAttempts;
            ((IExecutionOptionsView)m_view).WaitPeriod = ((IExecutionOptions)m_configOption).ReLoginWaitPeriod;
            ((IExecutionOptionsView)m_view).CheckUpdate = ((IExecutionOptions)m_configOption).CheckForUpdates;
            ((IExecutionOptionsView)m_view).UpdateFrequency = ((IExecutionOptions)m_configOption).UpdateFrequency;
            ((IExecutionOptionsView)m_view).MaxConcurrentProcesses = ((IExecutionOptions)m_configOption).MaxConcurrentProcesses;
            // Get Config value from MELTEVELWorkerProcess
            bool enableConcurrentUploads = false;
            // Each flag starts false, so a missing file, empty settings, an absent key or an
            // unparsable value all leave the view showing false.
            bool enableConcurrentDownloads = false;
            bool checkNetworkBandwidth = false;
            string filename = "MELTEVELWorkerProcess.exe.config";
            // The config file is looked up in the folder of the entry assembly, not in the current
            // working directory.
            string xmlPath = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);

            xmlPath = Path.Combine(xmlPath, filename);
            // If the file does not exist, nothing is read and the three flags keep their false
            // defaults.
            if (File.Exists(xmlPath) == true)
            {
                // The file is chosen before the read because GetAllAppSettings takes no path.
                AppConfigUpdate.setAppConfigFile(xmlPath);
                var allAppSettings = AppConfigUpdate.GetAllAppSettings();
                if (allAppSettings != null && allAppSettings.Count > 0)
                {
                    if (allAppSettings.ContainsKey("EnableConcurrentUploads"))
                    {
                        // TryParse ignores case and sets the out value to false on failure, so
                        // "True" gives true while "yes" or "1" gives false.
                        bool.TryParse(allAppSettings["EnableConcurrentUploads"], out enableConcurrentUploads);
                    }
                    if (allAppSettings.ContainsKey("EnableConcurrentDownloads"))
                    {
                        bool.TryParse(allAppSettings["EnableConcurrentDownloads"], out enableConcurrentDownloads);
                    }
                    if (allAppSettings.ContainsKey("CheckNetworkBandwidthForFileTransfer"))
                    {
                        bool.TryParse(allAppSettings["CheckNetworkBandwidthForFileTransfer"], out checkNetworkBandwidth);
                    }
                }
            }
            ((IExecutionOptionsView)m_view).AllowConcurrentDownloads = enableConcurrentDownloads;
            ((IExecutionOptionsView)m_view).AllowConcurrentUploads = enableConcurrentUploads;
            ((IExecutionOptionsView)m_view).UtilizeNetworkBandwidth = checkNetworkBandwidth;
            // Bandwidth use only matters when some transfer runs concurrently. With both flags
            // false it is cleared and its control disabled; if either is true, for example
            // downloads true and uploads false, the control is enabled and the value read from the
            // file is kept.
            if (!((IExecutionOptionsView)m_view).AllowConcurrentDownloads && !((IExecutionOptionsView)m_view).AllowConcurrentUploads)
            {
                ((IExecutionOptionsView)m_view).UtilizeNetworkBandwidth = false;
                ((IExecutionOptionsView)m_view).UtilizeNetworkBandwidthEnabled = false;
            }
            else if (((IExecutionOptionsView)m_view).AllowConcurrentDownloads || ((IExecutionOptionsView)m_view).AllowConcurrentUploads)
            {
                ((IExecutionOptionsView)m_view).UtilizeNetworkBandwidthEnabled = true;
            }
            // Get Config value from CSAService
            bool useSessionSharing = false;
            // Session sharing is read the same way from the service's config file and falls back
            // to false in the same missing or unparsable cases.
            string filenameService = "CSAService.exe.config";
            string xmlPathService = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);

            xmlPathService = Path.Combine(xmlPathService, filenameService);
            if (File.Exists(xmlPathService))
            {
                // Choosing this file moves AppConfigUpdate away from the worker process file
                // selected above.
                AppConfigUpdate.setAppConfigFile(xmlPathService);
                var allAppSettings = AppConfigUpdate.GetAllAppSettings();
                if (allAppSettings != null && allAppSettings.Count > 0)
                {
                    if (allAppSettings.ContainsKey("UseSessionSharing"))
                    {
                        bool.TryParse(allAppSettings["UseSessionSharing"], out useSessionSharing);
                    }
                }
            }
            ((IExecutionOptionsView)m_view).EnableSessionSharing = useSessionSharing;

            ((IExecutionOptionsView)m_view).LoginAttemptsChanged += new EventHandler<EventArgs>(OnLoginAttemptsChanged);
            ((IExecutionOptionsView)m_view).WaitPeriodChanged += new EventHandler<EventArgs>(OnWaitPeriodChanged);
            ((IExecutionOptionsView)m_view).UpdateChanged += new EventHandler<EventArgs>(OnUpdateChanged);
            ((IExecutionOptionsView)m_view).UpdateFrequencyChanged += new EventHandler<EventArgs>(OnUpdateFrequencyChanged);
            ((IExecutionOptionsView)m_view).MaxConcurrentProcessesChanged += new EventHandler<EventArgs>(OnMaxConcurrentProcessesChanged);
            ((IExecutionOptionsView)m_view).AllowConcurrentDownloadsChanged += new EventHandler<EventArgs>(OnAllowConcurrentDownloadsChanged);
            ((IExecutionOptionsView)m_view).AllowConcurrentUploadsChanged += new EventHandler<EventArgs>(OnAllowConcurrentUploadsChanged);
            ((IExecutionOptionsView)m_view).UtilizeNetowkBandwidthChanged += new EventHandler<EventArgs>(OnUtilizeNetowkBandwidthChanged);
            ((IExecutionOptionsView)m_view).EnableSessionSharingChanged += new EventHandler<EventArgs>(OnEnableSessionSharingChanged);
        }

        /// <summary>
        /// Compares each flag in the config files with the view and calls SetValue only for flags
        /// that differ, so unchanged settings are not rewritten. MainOptionsPresenter.OnSaveChanges
        /// calls this and then saves ConfigOption through its adapter.
        /// </summary>
        public override void SaveChanges()
        {
            // Save Config Value to MELTEVELWorkerProcess
            bool enableConcurrentUploads = false;
            // As in the constructor, a missing key or unparsable value counts as false, so a view
            // value of true is then written.
            bool enableConcurrentDownloads = false;
            bool checkNetworkBandwidth = false;
            string filename = "MELTEVELWorkerProcess.exe.config";
            string xmlPath = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);

            xmlPath = Path.Combine(xmlPath, filename);
            if (File.Exists(xmlPath) == true)
            {
                AppConfigUpdate.setAppConfigFile(xmlPath);
                var allAppSettings = AppConfigUpdate.GetAllAppSettings();
                if (allAppSettings != null && allAppSettings.Count > 0)
                {
                    if (allAppSettings.ContainsKey("EnableConcurrentUploads"))
                    {
                        bool.TryParse(allAppSettings["EnableConcurrentUploads"], out enableConcurrentUploads);
                    }
                    if (allAppSettings.ContainsKey("EnableConcurrentDownloads"))
                    {
                        bool.TryParse(allAppSettings["EnableConcurrentDownloads"], out enableConcurrentDownloads);
                    }
                    if (allAppSettings.ContainsKey("CheckNetworkBandwidthForFileTransfer"))
                    {
                        bool.TryParse(allAppSettings["CheckNetworkBandwidthForFileTransfer"], out checkNetworkBandwidth);
                    }
                }
                // These comparisons sit outside the settings check, so they still run when the
                // file has no appSettings, comparing the view against false.
                if (enableConcurrentDownloads != ((IExecutionOptionsView)m_view).AllowConcurrentDownloads)
                {
                    // bool.ToString gives "True" or "False", and ToLower stores "true" or "false".
                    AppConfigUpdate.SetValue("EnableConcurrentDownloads", ((IExecutionOptionsView)m_view).AllowConcurrentDownloads.ToString().ToLower());
                }
                if (enableConcurrentUploads != ((IExecutionOptionsView)m_view).AllowConcurrentUploads)
                {
                    AppConfigUpdate.SetValue("EnableConcurrentUploads", ((IExecutionOptionsView)m_view).AllowConcurrentUploads.ToString().ToLower());
                }
                if (checkNetworkBandwidth != ((IExecutionOptionsView)m_view).UtilizeNetworkBandwidth)
                {
                    // The value written is the view's, which the transfer handlers force to false
                    // whenever both concurrent flags are off.
                    AppConfigUpdate.SetValue("CheckNetworkBandwidthForFileTransfer", ((IExecutionOptionsView)m_view).UtilizeNetworkBandwidth.ToString().ToLower());
                }
            }

            // Save Config value to CSAService
            bool useSessionSharing = false;
            string filenameService = "CSAService.exe.config";
            string xmlPathService = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);

            xmlPathService = Path.Combine(xmlPathService, filenameService);
            // Session sharing is saved only when the service's config file exists beside the entry
            // assembly.
            if (File.Exists(xmlPathService))
            {
                // The file must be selected again because the worker process file is still the
                // current target for GetAllAppSettings and SetValue.
                AppConfigUpdate.setAppConfigFile(xmlPathService);
                var allAppSettings = AppConfigUpdate.GetAllAppSettings();
                if (allAppSettings != null && allAppSettings.Count > 0)
                {
                    if (allAppSettings.ContainsKey("UseSessionSharing"))
                    {
                        bool.TryParse(allAppSettings["UseSessionSharing"], out useSessionSharing);
                    }
                }
                if (useSessionSharing != ((IExecutionOptionsView)m_view).EnableSessionSharing)
                {
                    AppConfigUpdate.SetValue("UseSessionSharing", ((IExecutionOptionsView)m_view).EnableSessionSharing.ToString().ToLower());
                }
            }

            // The base save runs only after both config files have been handled.
            base.SaveChanges();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Copies the view's value into m_configOption; the value written to the service file comes
        /// from the view in SaveChanges.
        /// </summary>
        void OnEnableSessionSharingChanged(object sender, EventArgs e)
        {
            ((IExecutionOptions)m_configOption).EnableSessionSharing = ((IExecutionOptionsView)m_view).EnableSessionSharing;
        }

        void OnUtilizeNetowkBandwidthChanged(object sender, EventArgs e)
        {
            ((IExecutionOptions)m_configOption).UtilizeNetworkBandwidth = ((IExecutionOptionsView)m_view).UtilizeNetworkBandwidth;
        }

        /// <summary>
        /// Stores the new upload flag, then applies the constructor's rule. If uploads and
        /// downloads are both off, the bandwidth option is cleared and disabled; otherwise it is
        /// enabled without changing its value.
        /// </summary>
        void OnAllowConcurrentUploadsChanged(object sender, EventArgs e)
        {
            ((IExecutionOptions)m_configOption).AllowConcurrentUploads = ((IExecutionOptionsView)m_view).AllowConcurrentUploads;
            if (!((IExecutionOptionsView)m_view).AllowConcurrentDownloads && !((IExecutionOptionsView)m_view).AllowConcurrentUploads)
            {
                ((IExecutionOptionsView)m_view).UtilizeNetworkBandwidth = false;
                ((IExecutionOptionsView)m_view).UtilizeNetworkBandwidthEnabled = false;
            }
            else if (((IExecutionOptionsView)m_view).AllowConcurrentDownloads || ((IExecutionOptionsView)m_view).AllowConcurrentUploads)
            {
                ((IExecutionOptionsView)m_view).UtilizeNetworkBandwidthEnabled = true;
            }
        }

        /// <summary>
        /// Mirrors the upload handler. Both handlers must keep the same rule, since either change
        /// can turn off the last concurrent flag.
        /// </summary>
        void OnAllowConcurrentDownloadsChanged(object sender, EventArgs e)
        {
            ((IExecutionOptions)m_configOption).AllowConcurrentDownloads = ((IExecutionOptionsView)m_view).AllowConcurrentDownloads;
            if (!((IExecutionOptionsView)m_view).AllowConcurrentDownloads && !((IExecutionOptionsView)m_view).AllowConcurrentUploads)
            {
                ((IExecutionOptionsView)m_view).UtilizeNetworkBandwidth = false;
                ((IExecutionOptionsView)m_view).UtilizeNetworkBandwidthEnabled = false;
            }
            else if (((IExecutionOptionsView)m_view).AllowConcurrentDownloads || ((IExecutionOptionsView)m_view).AllowConcurrentUploads)
            {
                ((IExecutionOptionsView)m_view).UtilizeNetworkBandwidthEnabled = true;
            }
        }

        /// <summary>
        /// Copies the wait period into ReLoginWaitPeriod; no range is checked here.
        /// </summary>
        void OnWaitPeriodChanged(object sender, EventArgs e)
        {
            ((IExecutionOptions)m_configOption).ReLoginWaitPeriod = ((IExecutionOptionsView)m_view).WaitPeriod;
        }

        /// <summary>
        /// Copies the login attempt count into the option unchecked.
        /// </summary>
        void OnLoginAttemptsChanged(object sender, EventArgs e)
        {
            ((IExecutionOptions)m_configOption).LoginAttempts = ((IExecutionOptionsView)m_view).LoginAttempts;
        }

        void OnUpdateChanged(object sender, EventArgs e)
        {
            ((IExecutionOptions)m_configOption).CheckForUpdates = ((IExecutionOptionsView)m_view).CheckUpdate;
        }

        /// <summary>
        /// Copies the update frequency into the option as the view reports it.
        /// </summary>
        void OnUpdateFrequencyChanged(object sender, EventArgs e)
        {
            ((IExecutionOptions)m_configOption).UpdateFrequency = ((IExecutionOptionsView)m_view).UpdateFrequency;
        }

        /// <summary>
        /// Copies the process limit into the option unchecked.
        /// </summary>
        void OnMaxConcurrentProcessesChanged(object sender, EventArgs e)
        {
            ((IExecutionOptions)m_configOption).MaxConcurrentProcesses = ((IExecutionOptionsView)m_view).MaxConcurrentProcesses;
        }
        #endregion

    }
}
