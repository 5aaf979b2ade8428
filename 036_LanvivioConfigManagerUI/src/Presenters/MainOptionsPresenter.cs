using System;
using System.Linq;

using Lanvivio.ConfigManagerUI.Interfaces;

using GARRORIX.AdminSettings.Platform;
using GARRORIX.AdminSettings.Platform.Interfaces;
using Lanvivio.ConfigManagerUI.Properties;
using Lanvivio.Client.GARRORIX.AdminSettings.Platform;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    /// <summary>
    /// Main presenter.
    /// </summary>
    public class MainOptionsPresenter
    {
        #region Private variables
        /// <summary>
        /// Presenter that owns the admin adapter, saves each page's option and stops the platform
        /// on shutdown when this UI asked for it to start.
        /// </summary>
        private IMainOptionsView m_view = null;
        private IAdminAdapter m_adapter = null;
        private string m_curUser = null;
        private bool m_requestPlatformStart;
        private bool m_platformStarted;
        #endregion

        #region Public Methods
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="mView">Main view.</param>
        /// <param name="adapterType">Adapter type.</param>
        /// <param name="userName">Current user.</param>
        public MainOptionsPresenter(IMainOptionsView mView, Common.AdapterType adapterType, string userName)
        {
            m_view = mView;
            m_curUser = userName;
            m_view.SaveChanges += new EventHandler<StatusEventArgs>(OnSaveChanges);
            m_view.ShutDown += new EventHandler<EventArgs>(OnShutDown);
            // The data storage path is updated for every client id except the two listed.
            if (Common.BusinessObject.ConnectionParameters.GetClientId() != "ILC-WSB" && Common.BusinessObject.ConnectionParameters.GetClientId() != "ILC-FileSplit")
            {
                Lanvivio.Common.Utilities.ConfigurationUpdate.ConfigurationUpdateHelper.UpdateDataStoragePath();
            }
            //Instantiate the adapter
            this.m_adapter = new GARRORIX.AdminSettings.Platform.ObjectImplementation.AdapterProvider();
            //Get the Shared Path from client configuration
            string sharedPath = PlatformSetup.GetClusterModeSharedPath();

            // An empty shared path means cluster mode is not used and the adapter keeps its
            // default config location.
            if (!string.IsNullOrEmpty(sharedPath))
            {
                //Check the path, if directory exists then only go forward.
                if (Directory.Exists(sharedPath))
                {
                    // Settings are read from the shared folder only if it exists; otherwise a
                    // warning is shown and the local settings are used.
                    m_adapter.ConfigFilePath = sharedPath;
                }
                else
                {
                    //Display an warning message to say that the shared path does
                    //not exists and settings will be picked from the local.
                    m_view.ShowErrorMessage(Resources.MOP_BadClusterModePath);
                }
            }
            ((Lanvivio.Common.BusinessObject.Interface.Adapters.IAdapterProvider)m_adapter).SetAdapterType(adapterType, userName);
        }

        /// <summary>
        /// Get a specific config option.
        /// </summary>
        /// <param name="configOptionType">Type of config option.</param>
        /// <returns>Config option.</returns>
        public IConfigOption GetConfigOption(Type configOptionType)
        {
            return m_adapter.GetAdapter().GetConfigOption(configOptionType);
        }

        /// <summary>
        /// The title of the main view.
        /// </summary>
        public string MainViewTitle
        {
            get
            {
                return m_view.ViewTitle;
            }
        }
        #endregion

        #region Event Handlers
        private void OnSaveChanges(object sender, StatusEventArgs e)
        {
            ILCLogging.HandleLogging("Save Config Manager UI changes start at OnSaveChanges:", Common.Utilities.LogMessageType.Debug,Common.Utilities.LogMessagePriority.Low);
            // Only senders that derive from BaseConfigPresenter are saved; other senders leave e
            // unchanged.
            BaseConfigPresenter presenter = sender as BaseConfigPresenter;
            if (presenter != null)
            {
                // The page writes its own extra files first, then the adapter stores the option; a
                // validation error is reported through e only after both have run.
                presenter.SaveChanges();
                IConfigOption configOption = presenter.ConfigOption;
                m_adapter.SaveChanges(configOption, m_curUser);
                string errorMessage = presenter.ValidationError;
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    e.Status = false;
                    e.Message = errorMessage;
                }

            }
            ILCLogging.HandleLogging("Save Config Manager UI changes End at OnSaveChanges:", Common.Utilities.LogMessageType.Debug, Common.Utilities.LogMessagePriority.Low);
        }

        private void OnShutDown(object sender, EventArgs e)
        {
            // The platform is stopped only when this UI asked for it to start, and
            // m_platformStarted tells StopPlatform whether this UI actually started it.
            if (m_requestPlatformStart)
            {
                PlatformSetup.StopPlatform(m_platformStarted);
            }
            // Exits the whole process with code 0, whatever the outcome of the stop call.
            Environment.Exit(0);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Indicates whether the platform was started by this UI.
        /// </summary>
        public bool PlatformStartedByUI
        {
            get
            {
                return m_platformStarted;
            }
        }

        /// <summary>
        /// Indicates if the platform was requested to start by this UI. This ensures that
        /// the platform will be shut down when this UI shuts down.
        /// </summary>
        public bool RequestPlatformStart
        {
            get
            {
                return m_requestPlatformStart;
            }
        }

        /// <summary>
        /// Start the platform.
        /// </summary>
        /// <returns>True indicates the platform was started by this UI. False indicates it was already
        /// started and was not started by this UI.</returns>
        public bool StartPlatform()
        {
            // The request flag is set even if the platform was already running, so shutdown will
            // still call StopPlatform.
            m_requestPlatformStart = true;
            if (!PlatformSetup.IsProcessAlreadyRunning("PrivoNo"))
            {
                m_platformStarted = true;
            }
            return PlatformSetup.StartPlatform();
        }

        /// <summary>
        /// Stop the platform.
        /// </summary>
        public void StopPlatform()
        {
            // Always passes true, unlike shutdown, which passes whether this UI started the
            // platform.
            PlatformSetup.StopPlatform(true);
        }

        /// <summary>
        /// Returns the Adapter type the admin UI is using.
        /// </summary>
        public Common.AdapterType AdapterType
        {
            get
            {
                return m_adapter.GetAdapter().AdapterType;
            }
        }

        #endregion Public Methods
    }
}
