/*
 * Entry point for the configuration manager UI. Main attaches to the parent console and sets up
 * WinForms rendering. It then runs the version check, which can stop start-up. Only when that
 * check returns true does it run a second platform pass that requests public system access, and
 * then open MainForm_New. Each helper starts the platform, requests public system access and stops
 * the platform in its finally block, so the two sessions run one after the other. Exceptions that
 * reach Main are logged and shown in a message box.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace Lanvivio.ConfigManagerUI
{
	internal static class Program
	{
	    // we use this constant to attach the output to the parent process
        private const Int32 ATTACH_PARENT_PROCESS = -1;
        /// <summary>
        /// Passing -1 attaches the process to its parent's console, so console output appears when
        /// the program is started from a command prompt.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern Boolean AttachConsole(Int32 dwProcessId);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int SetErrorMode(int wMode);

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
            // The result is ignored; when there is no parent console the call fails and start-up
            // goes on.
            AttachConsole(ATTACH_PARENT_PROCESS);
            // These calls must come before any window is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Any exception from the update check or the main window is logged and shown before
            // the process ends.
            try
            {
                // A false result ends the process without opening the main window.
                if (CheckForVersionUpdate())
                {
                    CheckForNewIAMAuthService();
                    Application.Run(new MainForm_New());
                }
            }
            catch (Exception ex)
            {
                Common.Utilities.Exceptions.ILCException.HandleException(ex, Common.Utilities.LogMessageType.Error);
                MessageBox.Show(ex.Message);
            }
		}

        /// <summary>
        /// Starts the platform and requests public system access
        /// </summary>
        private static void CheckForNewIAMAuthService()
        {
            Common.Utilities.Logging.ILCLogging.HandleLogging("Begin ConfigManagerUIV2.CheckForNewIAMAuthService()", Common.Utilities.LogMessageType.Information, Common.Utilities.LogMessagePriority.Medium);
            // The flag is set before StartPlatform, so the finally block calls StopPlatform with
            // true even when the start throws.
            bool isPlatformStarted = false;
            // Any exception from the platform calls is discarded, so the main window opens whether
            // or not access was granted.
            try
            {
                isPlatformStarted = true;
                Client.GARRORIX.AdminSettings.Platform.PlatformSetup.StartPlatform();

                (Common.Protocol.Remoting.AbstractController.m_instance as Client.ClientManager).PublicSystemAccess();
            }
            catch
            {
            }
            finally
            {
                Client.GARRORIX.AdminSettings.Platform.PlatformSetup.StopPlatform(isPlatformStarted);
                Common.Utilities.Logging.ILCLogging.HandleLogging("End ConfigManagerUIV2.CheckForNewIAMAuthService()", Common.Utilities.LogMessageType.Information, Common.Utilities.LogMessagePriority.Medium);
            }
        }


        /// <summary>
        /// Check Auto Update link for new version - Is mustupdateform
        /// </summary>
        /// <returns>false when the application must not continue</returns>
        private static bool CheckForVersionUpdate()
        {
            // Starts as true, so the application continues when the check is turned off or fails
            // before any dialog is shown.
            bool continueProcess = true;
            AutoUpdate.AutoUpdater autoUpdater = new AutoUpdate.AutoUpdater();
            Common.Utilities.Logging.ILCLogging.HandleLogging("Begin ConfigManagerUIV2.CheckForVersionUpdate()", Common.Utilities.LogMessageType.Information, Common.Utilities.LogMessagePriority.Medium);
            bool isPlatformStarted = false;
            // The check runs only when the setting is exactly "1"; otherwise the platform is never
            // started and true is returned.
            if (Common.Utilities.BusinessConfiguration.GetConfigurationValue("AdminCheckForUpdates") == "1")
            {
                try
                {
                    isPlatformStarted = true;
                    Client.GARRORIX.AdminSettings.Platform.PlatformSetup.StartPlatform();
                    (Common.Protocol.Remoting.AbstractController.m_instance as Client.ClientManager).PublicSystemAccess();

                    Common.BusinessObject.WProxy currentProxy = ((Common.Protocol.Remoting.AbstractController)(Common.Protocol.Remoting.AbstractController.m_instance as Client.ClientManager)).GetWebProxy();
                    // When no proxy is configured, the system default proxy is used with the
                    // current user's network credentials.
                    if (currentProxy.CurrentProxy == null)
                    {
                        currentProxy.CurrentProxy = System.Net.WebProxy.GetDefaultProxy();
                        currentProxy.CurrentProxy.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;
                    }
                    autoUpdater.SetWebProxy(currentProxy.CurrentProxy);

                    AutoUpdate.UpdateData updateData = autoUpdater.GetManifestData();

                    if (autoUpdater.IsMustUpdateVersion(new System.Version(Common.Utilities.CommonUtilities.GetProductVersion()), updateData))
                    {
                        MELTEVEL.CheckUpdate.UpdateForms.MustUpdateForm mustUpdateForm = new MELTEVEL.CheckUpdate.UpdateForms.MustUpdateForm(autoUpdater);
                        // A mandatory update stops start-up whether or not the user accepts it;
                        // only OK launches the updater.
                        if (mustUpdateForm.ShowDialog() == DialogResult.OK)
                        {
                            // The runas verb with shell execution asks Windows for elevation
                            // before the updater starts with the startDownload argument.
                            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo("MELTEVELUpdateUI.exe");
                            startInfo.Verb = "runas";
                            startInfo.UseShellExecute = true;
                            startInfo.Arguments = "startDownload";
                            // continueProcess is cleared first, so the main window stays closed
                            // even if Process.Start throws.
                            continueProcess = false;
                            System.Diagnostics.Process.Start(startInfo);
                        }
                        else
                        {
                            continueProcess = false;
                        }
                    }
                    else
                    {
                        // For a version that is not forced to update, a warning is stored in a
                        // static field of MainForm_New only when this is the last supported
                        // version and LastSupportedVersion is set. Main creates that form
                        // afterwards.
                        if (autoUpdater.IsLastSupportedVersion(new System.Version(Common.Utilities.CommonUtilities.GetProductVersion()), updateData)
                            && (!string.IsNullOrEmpty(Common.Utilities.CommonUtilities.LastSupportedVersion)))
                        {
                            MainForm_New.warning_Message = autoUpdater.GetUpdateMessage(AutoUpdate.UpdateMessageType.LastSupportedVersion);
                        }
                    }
                }

                catch (System.Exception ex)
                {
                    // A failure is logged and continueProcess keeps its earlier value, so start-up
                    // continues unless a mandatory update has already been answered.
                    Common.Utilities.Exceptions.ILCException.HandleException(ex, Common.Utilities.LogMessageType.Error);
                }

                finally
                {
                    // Stops the session started above and logs the end whether or not an exception
                    // occurred.
                    Client.GARRORIX.AdminSettings.Platform.PlatformSetup.StopPlatform(isPlatformStarted);
                    Common.Utilities.Logging.ILCLogging.HandleLogging("End ConfigManagerUIV2.CheckForVersionUpdate()", Common.Utilities.LogMessageType.Information, Common.Utilities.LogMessagePriority.Medium);
                }
            }
            return continueProcess;
        }
	}
}
