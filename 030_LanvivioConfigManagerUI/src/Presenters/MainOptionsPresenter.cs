/*
 * Owns the main options window and the admin adapter that supplies and saves each option object.
 * Page presenters call GetConfigOption for their object. When the view raises SaveChanges,
 * OnSaveChanges has the sending page copy view values into its option, hands that option to the
 * adapter with the current user, and reports any validation error through the event args.
 * StartPlatform and OnShutDown share two flags, whether a start was requested and whether the
 * named process was absent then, which decide if and how the platform is stopped before the
 * process exits.
 */
using GARRORIX.AdminSettings.Platform;
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.Client.ClientCommon;
using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface.Adapters;
using Lanvivio.Client.GARRORIX.AdminSettings.Platform;
using Lanvivio.Common.Utilities;
using ILResources = Lanvivio.ConfigManagerUI.Properties.Resources;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.ConfigManagerUI.Presenters
{


    /// <summary>
    /// Object that controls the main panel
    /// </summary>
    public class MainOptionsPresenter
    {
        private IMainOptionsView m_view = null;
        private IAdminAdapter m_adapter = null;

        private string m_curUser;
        private bool m_requestPlatformStart;
        private bool m_platformStarted;

        public MainOptionsPresenter(IMainOptionsView mView, AdapterType adapterType, string userName)
        {
            m_view = mView;
            m_curUser = userName;

            m_view.SaveChanges += new System.EventHandler<StatusEventArgs>(OnSaveChanges);
            m_view.ShutDown += new System.EventHandler<EventArgs>(OnShutDown);

            // For these two client ids the data storage path update is skipped. Every other client
            // runs it before the adapter is created.
            if (ConnectionParameters.GetClientId() != "ILC-WSB" && ConnectionParameters.GetClientId() != "ILC-FileSplit")
            {
                ConfigurationUpdateHelper.UpdateDataStoragePath();
            }

            m_adapter = new AdapterProvider();
            //cluster mode update
            string adapterFilePath = PlatformSetup.GetClusterModeSharedPath();

            // A null or empty shared path leaves the adapter's default config path in place. A
            // non-empty path is used only if the directory exists; otherwise an error is shown and
            // the default remains.
            if (!string.IsNullOrEmpty(adapterFilePath))
            {

                if(Lanvivio.Common.Utilities.LongPaths.Directory.Exists(adapterFilePath))
                {
                    m_adapter.ConfigFilePath = adapterFilePath;
                }
                else
                {
                    m_view.ShowErrorMessage(ILResources.MOP_BadClusterModePath);
                }
            }

            ((IAdapterProvider)m_adapter).SetAdapterType(adapterType, userName);
        }

        /// <summary>
        /// Each call goes through m_adapter.GetAdapter() rather than a cached option object.
        /// </summary>
        public IConfigOption GetConfigOption(Type configOptionType)
        {
            return m_adapter.GetAdapter().GetConfigOption(configOptionType);
        }

        public string MainViewTitle
        {
            get
            {
                return m_view.ViewTitle;
            }
        }

        private void OnSaveChanges(object sender, StatusEventArgs e)
        {
            ILCLogging.HandleLogging("Save Config Manager UI changes start at OnSaveChanges:", LogMessageType.Information, LogMessagePriority.Low);

            // Senders other than a BaseConfigPresenter are ignored, leaving e unchanged.
            BaseConfigPresenter presenter = sender as BaseConfigPresenter;
            if (presenter != null)
            {
                presenter.SaveChanges();
                IConfigOption curOption = presenter.ConfigOption;
                // The adapter save runs before the validation error is read. An error therefore
                // only sets e.Status to false with the message; it does not skip the save.
                m_adapter.SaveChanges(curOption, m_curUser);
                string validationError = presenter.ValidationError;

                if (!string.IsNullOrEmpty(validationError))
                {
                    e.Status = false;
                    e.Message = validationError;
                }
            }
            ILCLogging.HandleLogging("Save Config Manager UI changes End at OnSaveChanges:", LogMessageType.Information, LogMessagePriority.Low);
        }

        private void OnShutDown(object sender, EventArgs e)
        {
            //check if the platform started event ISNT running
            if (m_requestPlatformStart)
            {
                // Stops the platform only after StartPlatform was called, passing whether the
                // process was found not running at that moment. The whole process then exits with
                // code 0.
                PlatformSetup.StopPlatform(m_platformStarted);
            }
            System.Environment.Exit(0);
        }

        public bool PlatformStartedByUI
        {
            get { return m_platformStarted; }
        }

        public bool RequestPlatformStart
        {
            get { return m_requestPlatformStart; }
        }

        public bool StartPlatform()
        {

            // The request flag is set even when the named process is already running, so
            // OnShutDown still calls StopPlatform, in that case with false.
            m_requestPlatformStart = true;

            //check if the platform is already running
            if (!PlatformSetup.IsProcessAlreadyRunning("PrivoNo"))
            { 
                m_platformStarted = true;
            }
            return PlatformSetup.StartPlatform();

        }

        public void StopPlatform()
        {
            PlatformSetup.StopPlatform(true);
        }

        public AdapterType AdapterType
        {
            get
            {
                return m_adapter.GetAdapter().AdapterType;
            }
        }


      
    }
}
