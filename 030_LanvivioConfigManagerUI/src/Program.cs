/*
 * Program entry point: it attaches to the parent's console, then runs a version check whose result
 * can stop launch. It then checks for the new IAM auth service and finally runs MainForm. Each
 * check starts the platform, gets system access through the ClientManager, and stops the platform
 * in its finally block. It passes along whether this process started the platform. Results reach
 * MainForm through its static warning_Message and isNewIAMAuthService fields.
 */
using Lanvivio.Client.GARRORIX.AdminSettings.Platform;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.MELTEVEL.CheckUpdate.UpdateForms;
using System;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Lanvivio.ConfigManagerUI
{
    static class Program
    {
        /// <summary>
        /// Passing -1 to AttachConsole selects the console of the parent process.
        /// </summary>
        private const int ATTACH_PARENT_PROCESS = -1;

        [DllImport("kernel32.dll")]
        static extern bool AttachConsole(int dwProcessId);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int SetErrorMode(int wMode);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // When the program is started from a command prompt, console output goes to that
            // window. The return value is ignored, so a launch without a parent console simply
            // continues.
            AttachConsole(ATTACH_PARENT_PROCESS);
            
			Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Any exception here is logged and shown before the application exits.
            try
            {
                // False only when a mandatory update was answered, whether it was accepted and the
                // updater launched, or declined.
                bool bProceedtoLaunchMainForm = CheckForVersionUpdate();
                if (bProceedtoLaunchMainForm)
                {
                    // Runs only when launch will go ahead, so the platform is started a second
                    // time only in that case.
                    CheckForNewIAMAuthService();
                    Application.Run(new MainForm());
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Information);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// This method checks for IAMAuthService updates
        /// </summary>
        private static void CheckForNewIAMAuthService()
        {
            ILCLogging.HandleLogging("Begin ConfigManagerUIV2.CheckForNewIAMAuthService()"
                        , LogMessageType.Debug, LogMessagePriority.Medium);

            // This stays false unless PrivoNo was not running before this check. StopPlatform
            // gets the flag so it can tell a platform started here from one that was already
            // running.
            bool platformFromPlatformSetup = false;
            try
            {
                // Checked before StartPlatform, so the flag records whether the process was
                // running before this check.
                if (!PlatformSetup.IsProcessAlreadyRunning("PrivoNo"))
                    platformFromPlatformSetup = true;
                PlatformSetup.StartPlatform();
                (Lanvivio.Common.Protocol.Remoting.AbstractController.m_instance as Lanvivio.Client.ClientManager).PublicSystemAccess();
                // Assigned only if every earlier step succeeded. Otherwise the catch below
                // swallows the failure and the field keeps its previous value.
                MainForm.isNewIAMAuthService = PlatformSetup.IsNewIAMAuthServiceAvailable();
             }

            catch
            { 
                // Ignore Exception
            }
            finally
            {
                // Runs on both success and failure, so a platform started here is always asked to
                // stop before the main form opens.
                PlatformSetup.StopPlatform(platformFromPlatformSetup);
                ILCLogging.HandleLogging("End ConfigManagerUIV2.CheckForNewIAMAuthService()"
                        , LogMessageType.Debug, LogMessagePriority.Medium);
            }
        }

        /// <summary>
        /// This method checks for version updates
        /// </summary>
        private static bool CheckForVersionUpdate()
        {
            // Defaults to true, so a disabled update check or any exception during it still lets
            // the main form launch.
            bool bProceedtoLaunchMainForm = true;
            AutoUpdate.AutoUpdater autoUpdater = new Lanvivio.AutoUpdate.AutoUpdater();
            ILCLogging.HandleLogging("Begin ConfigManagerUIV2.CheckForVersionUpdate()"
                              , LogMessageType.Debug, LogMessagePriority.Medium);
            bool platformFromPlatformSetup = false;
            // The check runs only when the setting is exactly "1". Any other value skips it, does
            // not start the platform, and returns true.
            if (BusinessConfiguration.GetConfigurationValue("AdminCheckForUpdates") == "1")
            {
                try
                {
                    if (!PlatformSetup.IsProcessAlreadyRunning("PrivoNo"))
                        platformFromPlatformSetup = true;
                    PlatformSetup.StartPlatform();
                    (Lanvivio.Common.Protocol.Remoting.AbstractController.m_instance as Lanvivio.Client.ClientManager).PublicSystemAccess();

                    Common.BusinessObject.WProxy proxy = ((AbstractController)(Lanvivio.Common.Protocol.Remoting.AbstractController.m_instance as Lanvivio.Client.ClientManager)).GetWebProxy();
                    // With no configured proxy, the system default proxy is used with the current
                    // user's network credentials before the manifest is fetched.
                    if (proxy.CurrentProxy == null)
                    {
                        proxy.CurrentProxy = WebProxy.GetDefaultProxy();
                        proxy.CurrentProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    autoUpdater.SetWebProxy(proxy.CurrentProxy);
                    AutoUpdate.UpdateData updateData = autoUpdater.GetManifestData();

                    // Compares the running product version with the manifest to decide whether
                    // this version can no longer be used without updating.
                    if (autoUpdater.IsMustUpdateVersion(new Version(Common.Utilities.CommonUtilities.GetProductVersion()), updateData))                        
                    {
                        MustUpdateForm theForm = new MustUpdateForm(autoUpdater);
                        if (theForm.ShowDialog() == DialogResult.OK)
                        {
                            // The "runas" verb with UseShellExecute starts the updater elevated,
                            // passing "startDownload" as its argument.
                            System.Diagnostics.ProcessStartInfo proc = new System.Diagnostics.ProcessStartInfo("MELTEVELUpdateUIV2.exe")
                            {
                                Verb = "runas",
                                UseShellExecute = true,
                                Arguments = "startDownload"
                            };
                            // Set before Process.Start, so if starting the updater throws, the
                            // catch leaves the value false and the main form still does not open.
                            bProceedtoLaunchMainForm = false;
                            Process.Start(proc);
                        }
                        else
                        {
                            // Cancelling the mandatory update form also blocks launch.
                            bProceedtoLaunchMainForm = false;
                        }
                    }
                    else if (autoUpdater.IsLastSupportedVersion(new Version(Common.Utilities.CommonUtilities.GetProductVersion()), updateData)
                        && !string.IsNullOrEmpty(Common.Utilities.CommonUtilities.LastSupportedVersion))
                    {
                        // A version that is still supported but is the last one does not block
                        // launch. The message is only stored for the main form.
                        MainForm.warning_Message = autoUpdater.GetUpdateMessage(AutoUpdate.UpdateMessageType.LastSupportedVersion);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged at information level. The launch still proceeds unless a
                    // mandatory update has already been answered.
                    ILCException.HandleException(ex, LogMessageType.Information);
                }
                finally
                {
                    // Stops the platform after the version check and passes whether this process
                    // started it. The main form's check starts it again separately.
                    PlatformSetup.StopPlatform(platformFromPlatformSetup);
                    ILCLogging.HandleLogging("End ConfigManagerUIV2.CheckForVersionUpdate()"
                               , LogMessageType.Debug, LogMessagePriority.Medium);
                }
            }
            return bProceedtoLaunchMainForm;
        }

    }
}
