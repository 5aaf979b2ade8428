using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Lanvivio.AutoUpdate;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.GARRORIX.AdminSettings.Platform;
using Lanvivio.Client.WSBClientV2.Auto_Updater;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Client.WSBClientV2
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // A second start only brings the running client to the front; MainForm.WndProc
            // handles the broadcast message.
            if (PlatformSetup.RunningInstance() != null)
            {
                Win32NativeMethods.PostMessage((IntPtr)Win32NativeMethods.HWND_BROADCAST, Win32NativeMethods.WM_SHOWWSB, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            PlatformSetup.StartPlatform();

            Lanvivio.Client.ClientCommon.LoginPopUp dialog = new Lanvivio.Client.ClientCommon.LoginPopUp();
            if (DialogResult.OK != dialog.ShowDialog())
            {
                PlatformSetup.StopPlatform(true);
                return;
            }
            SetUserLangauge();

            // Same rule as the Check For Updates menu item.
            if (BusinessConfiguration.GetConfigurationValue("AdminCheckForUpdates") == "1" && CommonUtilities.HasWriteAccess(Application.StartupPath))
            {
                if (!CheckForNewerVersion(true, true))
                {
                    PlatformSetup.StopPlatform(true);
                    return;
                }
            }

            // As after a re-login, the tray shows the session as connected.
            MainForm mainForm = new MainForm();
            mainForm.SystemTray.Connected = true;
            Application.Run(mainForm);
        }

        /// <summary>
        /// Applies the language preference of the signed-in user to this thread and to the
        /// resources. Without a user or a preference the culture stays as it is.
        /// </summary>
        public static void SetUserLangauge()
        {
            IUser user = AbstractController.m_instance.User;
            if (user == null)
                user = ((ClientManager)AbstractController.m_instance).GetUser;

            if (user != null && !string.IsNullOrEmpty(user.LanguagePreference))
            {
                CultureInfo culture = new CultureInfo(user.LanguagePreference);
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
                ILResources.SetCulture(culture);
                Resources.Culture = culture;
            }
        }

        /// <summary>
        /// Asks the update server for a newer client and offers it to the user. Returns false when
        /// the client must not go on: a mandatory update was declined at startup, or the check
        /// failed when it was asked for from the menu. When the user installs the update, the
        /// patcher is started and this process ends.
        /// </summary>
        /// <param name="atStartup">True for the check before the main window opens</param>
        /// <param name="showDonotRemindMe">Shows the "Don't show again" button of the update dialog</param>
        public static bool CheckForNewerVersion(bool atStartup, bool showDonotRemindMe)
        {
            bool proceed = true;
            CheckForUpdatesLoader loader = new CheckForUpdatesLoader(false);
            loader.Show();
            Application.DoEvents();
            try
            {
                AutoUpdater autoUpdater = new AutoUpdater();
                WProxy proxy = ProxyHelper.DoProxyCheck(AbstractController.m_instance.GetWebProxy().Credentials, false);
                autoUpdater.SetWebProxy(proxy.CurrentProxy);
                UpdateData updateData = autoUpdater.GetManifestData();

                Version currentVersion = new Version(CommonUtilities.GetProductVersion());
                bool mustUpdate = autoUpdater.IsMustUpdateVersion(currentVersion, updateData);
                if (mustUpdate || autoUpdater.IsNewUpdateAvailable(currentVersion, updateData))
                {
                    loader.Close();
                    AutoUpdateNew updateView = new AutoUpdateNew(autoUpdater, showDonotRemindMe && !mustUpdate);
                    if (updateView.ShowDialog() == DialogResult.Yes)
                    {
                        InstallUpdate(autoUpdater);
                    }
                    else if (mustUpdate && atStartup)
                    {
                        proceed = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                // At startup a failed check does not keep the client from starting.
                proceed = atStartup;
            }
            finally
            {
                loader.Close();
            }
            return proceed;
        }

        /// <summary>
        /// Downloads the new build into the AutoUpdate folder and hands it to the patcher, which
        /// installs it while this client is closed.
        /// </summary>
        private static void InstallUpdate(AutoUpdater autoUpdater)
        {
            string autoPatcherPath = Lanvivio.Common.Utilities.LongPaths.Path.Combine(Application.StartupPath, "AutoUpdate");
            autoUpdater.DownloadBuild(autoPatcherPath);
            if (autoUpdater.downloadException != null)
            {
                throw autoUpdater.downloadException;
            }

            Process.Start(Lanvivio.Common.Utilities.LongPaths.Path.Combine(autoPatcherPath, "AutoPatcherV2.exe"),
                string.Format(CultureInfo.InvariantCulture, "UserCulture={0} \"InstallationFolder={1}\" ApplicationType={2} \"AutoPatcherPath={3}\" ApplicationVersion={4}",
                    Thread.CurrentThread.CurrentCulture, Application.StartupPath, autoUpdater.ApplicationType, autoPatcherPath, autoUpdater.UpdateVersion));
            PlatformSetup.StopPlatform(true);
            Environment.Exit(0);
        }
    }
}
