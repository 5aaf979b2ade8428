/*
 * Decides at startup how the client executable ILWSBClientV3.exe gets launched. A .zip beside the
 * launcher first triggers a patcher upgrade dialog. Then the registry is checked for .NET
 * Framework 4.6.1 or later. If it is missing, the user either runs the framework web installer or
 * reverts to an older package described by a downloaded manifest and handed to AutoPatcherV2.exe.
 * If it is present, a staged patcher in AutoUpdate_New is released and the client starts. Every
 * dialog is modal on the single STA thread, so the steps run strictly in this order.
 */
using System;
using Lanvivio.Common.Utilities;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using Lanvivio.InstallComponents.Auto_Updater;
using Lanvivio.InstallComponents.ProxyUtility;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Threading;

namespace Lanvivio.InstallComponents
{
    static class Program
    {
        #region Public Methods

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Any exception in these steps is caught below and ends the launcher with an error
            // message, without starting the client.
            try
            {
                // These two calls must come before any form is created;
                // SetCompatibleTextRenderingDefault throws once a window already exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // step 1 : Upgrading Autopatcher if new patcher exists                
                if (IsEmbeddedBuildCopied())
                {
                    ApplicationUpgradeView view = new ApplicationUpgradeView(false);
                    DialogResult result = view.ShowDialog();
                    // Anything but OK from the upgrade dialog stops here, so neither the framework
                    // check nor the client start runs.
                    if (result != DialogResult.OK)
                    {
                        MessageBox.Show(Properties.Resources.InstallComponents_Error, Properties.Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Application.Exit();
                        return;
                    }
                }

                // step 2 : Check if .Net 4.6.1 or later is installed
                if (!IsDotNetVersionInstalled(DotNetVersion.DotNet_4_6_1))
                {
                    PrerequisiteCheckView checkView = new PrerequisiteCheckView();
                    // OK comes from the Install Now button; closing the dialog any other way leads
                    // to the revert question.
                    if (checkView.ShowDialog() == DialogResult.OK)
                    {
                        InstallDotNetFrameWorkAndLaunchMainApplication();
                    }
                    else
                    {
                        DialogResult result = MessageBox.Show(Properties.Resources.ConfirmationForRevertingToOlderVersion, Properties.Resources.AutoUpdateMsgBx_Title,
                            MessageBoxButtons.YesNo);

                        // Answering No to the revert question ends Main without starting the
                        // client or installing anything.
                        if (result == DialogResult.Yes)
                        {
                            AutoUpdater updater = GetManifestDetails();

                            if (updater != null)
                            {
                                // The fallback package is applied only when the manifest's
                                // WORKBENCH entry enables reverting; otherwise only the
                                // DotNetUpgrade_Fallback_Dropped message is shown and the client
                                // is not started.
                                if (updater.Is_Reverting_Fucntion)
                                {
                                    DownloadAndUpdateFallBackPackage(updater);
                                }
                                else
                                {
                                    MessageBox.Show(Properties.Resources.DotNetUpgrade_Fallback_Dropped, Properties.Resources.ABV_Title, MessageBoxButtons.OK);
                                }
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // step 3 : Release Autopatcher update if any
                    if (IsNewAutoPatcherAvailable())
                    {
                        ApplicationUpgradeView view = new ApplicationUpgradeView(true);
                        // The result of this dialog is ignored; the client starts afterwards
                        // whatever the user chose.
                        view.ShowDialog();
                    }

                    // step 4 : Start Main Application
                    StartMainApplication();
                }
            }
            catch (Exception)
            {                
                // Failures from any step, including a refused elevation prompt or a missing
                // executable, end here with the same message used for a failed upgrade.
                MessageBox.Show(Properties.Resources.InstallComponents_Error, Properties.Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Check for embedded build zip
        private static bool IsEmbeddedBuildCopied()
        {
            bool isBuildZIPAvailable = false;

            DirectoryInfo dirInfo = new DirectoryInfo(Application.StartupPath);
            // Only the launcher folder itself is searched, not subfolders; one .zip of any name is
            // enough to count as an embedded build.
            FileInfo[] fileInfoZip = dirInfo.GetFiles("*.zip");
            if (fileInfoZip != null && fileInfoZip.Length >= 1)
            {
                isBuildZIPAvailable = true;
            }

            return isBuildZIPAvailable;
        }

        // Check if new autopatcher exists
        private static bool IsNewAutoPatcherAvailable()
        {
            bool isAvailable = false;

            // Only the folder's existence is tested, so an empty AutoUpdate_New folder still
            // triggers the release dialog.
            string directoryPath = Path.Combine(Application.StartupPath, "AutoUpdate_New"); // check if the new patcher folder is present

            if (Directory.Exists(directoryPath))
            {
                isAvailable = true;
            }

            return isAvailable;
        }

        // Apply  .Net step
        private static void InstallDotNetFrameWorkAndLaunchMainApplication()
        {
            // The runas verb asks Windows to elevate the installer; it is started by file name
            // only, so it must be found through the working directory or the search path rather
            // than Application.StartupPath.
            Process installerExe = Process.Start(new ProcessStartInfo("NDP462-KB3151802-Web.exe") { Verb = "runas" });
            // Blocks the UI thread until the installer ends; ExitCode can only be read after the
            // process has exited.
            installerExe.WaitForExit();

            // Exit code 0 starts the client, 1641 or 3010 only show the restart message without
            // starting it, and any other code returns silently.
            if (installerExe.ExitCode == 0)
            {
                // Successful Installation
                StartMainApplication();
            }
            else if (installerExe.ExitCode == 1641 || installerExe.ExitCode == 3010)
            {
                // Restart Required
                MessageBox.Show(Properties.Resources.DotNet_Install_Restart_Msg, Properties.Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // Start Main Application
        private static void StartMainApplication()
        {
            // The launcher does not wait for the client; Main returns right after this call, so
            // the launcher exits while the client keeps running.
            Process.Start(new ProcessStartInfo("ILWSBClientV3.exe"));
        }

        // Start .Net revert flow
        private static void DownloadAndUpdateFallBackPackage(AutoUpdater updater)
        {
            // The patcher and its config are copied from the launcher folder into AutoUpdate,
            // overwriting older copies, so the executable started below is the current one; a
            // missing source file is simply skipped, while a missing AutoUpdate folder makes
            // File.Copy throw into Main's catch.
            if (File.Exists(Application.StartupPath + "\\AutoPatcherV2.exe"))
            {
                File.Copy(Application.StartupPath + "\\AutoPatcherV2.exe", Application.StartupPath + "\\AutoUpdate\\AutoPatcherV2.exe", true);
            }
            if (File.Exists(Application.StartupPath + "\\AutoPatcherV2.exe.config"))
            {
                File.Copy(Application.StartupPath + "\\AutoPatcherV2.exe.config", Application.StartupPath + "\\AutoUpdate\\AutoPatcherV2.exe.config", true);
            }

            Wait waitForm = new Wait(updater);
            // Only an OK result from the Wait dialog, which is given the manifest details, hands
            // control to the patcher.
            if (waitForm.ShowDialog() == DialogResult.OK)
            {
                // The current thread culture is passed as a single argument, for example
                // "UserCulture=en-US".
                Process.Start(Path.Combine(Application.StartupPath, "AutoUpdate", "AutoPatcherV2.exe"), "UserCulture=" + Thread.CurrentThread.CurrentCulture.ToString());
                // Killing the own process ends the launcher at once, so nothing after this call in
                // Main runs and the patcher is left to replace files.
                Process.GetCurrentProcess().Kill();
            }

        }

        // Get version detauls for reverting
        private static AutoUpdater GetManifestDetails()
        {
            AutoUpdater autoUpdater = new AutoUpdater();
            WebProxy proxy = new WebProxy();
            ProxyInfo proxyInfo = new ProxyInfo();
            // Builds the proxy from four configuration values; its result replaces the WebProxy
            // created just above.
            proxy = proxyInfo.DoProxyCheck(BusinessConfiguration.GetProxySettingConfigValue("PACFileURL"), BusinessConfiguration.GetProxySettingConfigValue("ProxyIp"),
                        BusinessConfiguration.GetProxySettingConfigValue("ProxyAuthenticationTypes"), BusinessConfiguration.GetProxySettingConfigValue("AuthenticationType"), string.Empty, string.Empty);

            WProxy clsProxy = new WProxy();
            clsProxy.CurrentProxy = proxy;
            // Credentials are set after the proxy check so the manifest request authenticates to
            // the proxy with the logged-on Windows account.
            proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
            autoUpdater.SetWebProxy(proxy);

            // The same proxy object is shared by the communicator that downloads the manifest and
            // by the returned AutoUpdater.
            UpdateCommunicator updateCommunicator = new UpdateCommunicator(proxy);
            UpdateData updates = updateCommunicator.GetManifest();
            string appType = "WORKBENCH";
            foreach (ApplicationInfo appInfo in updates.ApplicationInfos)
            {
                // CompareTo is case-sensitive and culture-aware; the first entry equal to
                // WORKBENCH wins and later entries are ignored.
                if (appInfo.ApplicationType.CompareTo(appType) == 0)
                {
                    autoUpdater.UpdateURL_FallBack = appInfo.UpdateSourceUrl_Fallback;
                    // Convert.ToBoolean accepts "True" or "False" in any case and throws on other
                    // text, and new Version throws on a malformed string; both exceptions reach
                    // Main's catch.
                    autoUpdater.Is_Reverting_Fucntion = Convert.ToBoolean(appInfo.UpdateSupport_FallBack);
                    autoUpdater.UpdateVersionFallBack = new Version(appInfo.UpdateVersion_FallBack);
                    break;
                }
            }

            return autoUpdater;
        }

        // Verify whether .Net 4.6 or later is installed
        private static bool IsDotNetFrameWork462OrLaterVersionInstalled()
        {
            bool dotNetInstalled = false;

            try
            {
                var versions = InstalledDotNetVersions();

                foreach (var version in versions)
                {
                    // The text parses to Version 4.6.0, so 4.6.1055 passes while 4.5.51209 does
                    // not; the first match returns true, and any registry or parse exception
                    // returns false.
                    if (version >= new Version("4.6.00000"))
                    {
                        dotNetInstalled = true;
                        return dotNetInstalled;
                    }
                }

                return dotNetInstalled;
            }
            catch
            {
                return dotNetInstalled;
            }
        }


        /// <summary>
        /// Walks the NDP subkeys whose names start with "v", stripping every "v" from the name. For
        /// 2.0 and 3.5 a prefix match is enough, for example "v3.5" becomes "3.5". Every 4.x
        /// request needs a key named exactly "v4" with a "Full" subkey; 4.0 is satisfied by that
        /// subkey alone, later versions are decided by the Release value. Any exception leaves the
        /// result false.
        /// </summary>
        public static bool IsDotNetVersionInstalled(DotNetVersion dotNetVersion)
        {
            bool dotNetInstalled = false;

            try
            {
                RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP");
                string[] keyNames = ndpKey.GetSubKeyNames();
                // parent key v depends on version            
                if (ndpKey != null && keyNames != null && keyNames.Length > 0)
                {
                    foreach (string key in keyNames)
                    {
                        if (!string.IsNullOrEmpty(key) && key.ToLower().StartsWith("v") && !string.IsNullOrEmpty(key))
                        {
                            string keyName = key.ToLower().Replace("v", "");

                            if (dotNetVersion == DotNetVersion.DotNet_2_0)
                            {
                                if (keyName.StartsWith("2.0"))
                                {
                                    dotNetInstalled = true;
                                    break;
                                }
                            }

                            if (dotNetVersion == DotNetVersion.DotNet_3_5)
                            {
                                if (keyName.StartsWith("3.5"))
                                {
                                    dotNetInstalled = true;
                                    break;
                                }
                            }

                            // A key such as "v4.0" becomes "4.0", which does not equal "4", so it
                            // never satisfies a 4.x request.
                            if (dotNetVersion == DotNetVersion.DotNet_4_0 || dotNetVersion == DotNetVersion.DotNet_4_5 || dotNetVersion == DotNetVersion.DotNet_4_5_1
                                || dotNetVersion == DotNetVersion.DotNet_4_5_2 || dotNetVersion == DotNetVersion.DotNet_4_6 || dotNetVersion == DotNetVersion.DotNet_4_6_1
                                || dotNetVersion == DotNetVersion.DotNet_4_6_2 || dotNetVersion == DotNetVersion.DotNet_4_7)
                            {
                                if (keyName == "4")
                                {
                                    RegistryKey ndp40Key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4");
                                    string[] subkeyNames = ndp40Key.GetSubKeyNames();
                                    if (ndp40Key != null && subkeyNames != null && subkeyNames.Length > 0)
                                    {
                                        foreach (string dotkey in subkeyNames)
                                        {
                                            if (!string.IsNullOrEmpty(dotkey) && dotkey.ToLower() == "full")
                                            {
                                                if (dotNetVersion == DotNetVersion.DotNet_4_0)
                                                {
                                                    dotNetInstalled = true;
                                                    break;
                                                }

                                                dotNetInstalled = IsDotNet45OrLaterInstalled(dotNetVersion);

                                                // This break leaves only the inner loop; the Release
                                                // check's answer stands even when false, because no
                                                // other key name equals "4".
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        
                    }
                }
            }
            catch (Exception)
            {

            }

            return dotNetInstalled;
        }

        
        private static bool IsDotNet45OrLaterInstalled(DotNetVersion dotNetVersion)
        {
            bool dotNetInstalled = false;
            try
            {
                // Reads the Release DWORD under v4\Full; a missing key or value returns false, and
                // a value that is not an int makes the cast throw, which is caught and also
                // returns false.
                RegistryKey dotNetKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full");
                if (dotNetKey != null)
                {
                    if (dotNetKey.GetValue("Release") == null)
                    {
                        return dotNetInstalled;
                    }
                    int releaseKey = (int)dotNetKey.GetValue("Release");
                    // Thresholds are minimums, so newer releases pass older requests: Release
                    // 394802 with DotNet_4_6_1 gives 394802 >= 394254, true. DotNet_2_0,
                    // DotNet_3_5 and DotNet_4_0 match no clause and yield false.
                    return
                        dotNetVersion == DotNetVersion.DotNet_4_5 && releaseKey >= 378389 ||
                        dotNetVersion == DotNetVersion.DotNet_4_5_1 && releaseKey >= 378675 ||
                        dotNetVersion == DotNetVersion.DotNet_4_5_2 && releaseKey >= 379893 ||
                        dotNetVersion == DotNetVersion.DotNet_4_6 && releaseKey >= 393295 ||
                        dotNetVersion == DotNetVersion.DotNet_4_6_1 && releaseKey >= 394254 ||
                        dotNetVersion == DotNetVersion.DotNet_4_6_2 && releaseKey >= 394802 ||
                        dotNetVersion == DotNetVersion.DotNet_4_7 && releaseKey >= 460798; 
                }
            }
            catch { }

            return dotNetInstalled;
        }

        private static Collection<Version> InstalledDotNetVersions()
        {
            Collection<Version> versions = new Collection<Version>();

            RegistryKey installedVersions =
                Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP");
            if (installedVersions != null)
            {
                // Each NDP subkey is checked itself and through its Client and Full children, so
                // one framework can report several versions, which GetDotNetVersion collapses.
                foreach (string versionKeyName in installedVersions.GetSubKeyNames())
                {
                    GetDotNetVersion(installedVersions.OpenSubKey(versionKeyName),
                    versionKeyName, versions);

                    GetDotNetVersion(installedVersions.OpenSubKey(versionKeyName).OpenSubKey("Client"),
                       versionKeyName, versions);

                    GetDotNetVersion(installedVersions.OpenSubKey(versionKeyName).OpenSubKey("Full"),
                       versionKeyName, versions);
                }
            }

            return versions;
        }

        private static void GetDotNetVersion(RegistryKey parentKey,
            string subVersionName, Collection<Version> versions)
        {
            // Only keys whose Install value converts to "1" count; Convert.ToString turns a DWORD
            // 1 into "1".
            if (parentKey != null && Convert.ToString(parentKey.GetValue("Install")) == "1")
            {
                string version = Convert.ToString(parentKey.GetValue("Version"));
                // Without a Version value the key name is used, minus a leading "v": "v3.5"
                // becomes Version 3.5.
                if (string.IsNullOrEmpty(version))
                {
                    if (subVersionName.StartsWith("v"))
                    {
                        version = subVersionName.Substring(1);
                    }
                    else
                    {
                        version = subVersionName;
                    }
                }

                Version installedVersion = new Version(version);

                // Contains uses Version equality, so a version found under both Client and Full is
                // added once.
                if (!versions.Contains(installedVersion))
                {
                    versions.Add(installedVersion);
                }
            }
        }

        #endregion

        /// <summary>
        /// Values run 0 to 9 in release order, but the checks compare them only for equality, never
        /// by order.
        /// </summary>
        public enum DotNetVersion
        {
            DotNet_2_0 = 0,
            DotNet_3_5 = 1,
            DotNet_4_0 = 2,
            DotNet_4_5 = 3,
            DotNet_4_5_1 = 4,
            DotNet_4_5_2 = 5,
            DotNet_4_6 = 6,
            DotNet_4_6_1 = 7,
            DotNet_4_6_2 = 8,
            DotNet_4_7 = 9
        }
    }
}
