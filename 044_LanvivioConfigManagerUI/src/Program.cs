/*
 * Decides at startup whether an installer step must run before the main program is launched. The
 * installer is needed when an AutoUpdate_New folder exists beside the launcher, or when the
 * registry does not show .NET Framework 4.6.1 or later. Otherwise the main executable is started
 * directly. If the installer runs elevated and exits with code 0, the main executable is started
 * afterwards. Version detection reads the .NET setup keys under HKEY_LOCAL_MACHINE: it first
 * confirms a v4 Full install, then compares its Release value against a minimum for each version.
 */
namespace Lanvivio.ConfigManagerUI
{
    #region Using Directives

    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;
    using Microsoft.Win32;
    #endregion

    /// <summary>
    /// Main Program Class that launches the main application
    /// </summary>
    static class Program
    {
        /// <summary>
        /// .NET versions
        /// </summary>
        public enum DotNetVersion
        {
            /// <summary>
            /// 2.0 and 3.5 are detected by key name and 4.0 by the presence of the v4 Full subkey.
            /// Every later member is detected by a minimum Release value in
            /// IsDotNet45OrLaterInstalled.
            /// </summary>
            DotNet_2_0, DotNet_3_5, DotNet_4_0, DotNet_4_5, DotNet_4_5_1, DotNet_4_5_2, DotNet_4_6, DotNet_4_6_1, DotNet_4_6_2, DotNet_4_7
        }

        /// <summary>
        /// The main entry code
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // Both checks below always run, and either one alone sends startup through the
                // installer instead of launching directly.
                bool runInstallers = false;
                if (IsNewAutoPatcherAvailable())
                {
                    runInstallers = true;
                }

                // 4.6.1 is treated as a minimum, so a 4.7 install also counts as present.
                // Unreadable or missing keys report false and so force the installer.
                if (!IsDotNetVersionInstalled(DotNetVersion.DotNet_4_6_1))
                {
                    runInstallers = true;
                }

                if (!runInstallers)
                {
                    StartMainApplication();
                }
                else
                {
                    InstallComponents();
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                // Failures from Process.Start, such as a missing executable or a refused elevation
                // prompt, surface here as a message box, after which Main returns and the launcher
                // exits.
                MessageBox.Show(ex.Message, "Lanvivio Integration Adapter", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static bool IsNewAutoPatcherAvailable()
        {
            bool result = false;
            // Only the folder's existence is checked, so an empty folder still triggers the
            // installer. Application.StartupPath keeps the check independent of the current
            // working directory.
            string autopatchFolderPath = Path.Combine(Application.StartupPath, "AutoUpdate_New");
            if(Directory.Exists(autopatchFolderPath))
            {
                result = true;
            }

            return result;
        }

        private static void InstallComponents()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("Lanvivio.MELTEVEL.InstallComponents.exe");
            // The runas verb asks Windows to start the installer elevated, and that verb only
            // takes effect with UseShellExecute set to true.
            startInfo.Verb = "runas";
            startInfo.UseShellExecute = true;
            Process processInstaller = Process.Start(startInfo);
            // Waiting makes the exit code available and ensures the main executable starts only
            // after the installer has finished.
            processInstaller.WaitForExit();
            // Any nonzero exit code ends the launcher silently, without starting the main program.
            if (processInstaller.ExitCode == 0)
            {
                StartMainApplication();
            }
        }

        private static void StartMainApplication()
        {
            // The launcher does not wait for this process, so Main returns while the main program
            // keeps running on its own.
            ProcessStartInfo startInfoNew = new ProcessStartInfo("ConfigManagerUIV2.exe");
            startInfoNew.UseShellExecute = false;
            Process.Start(startInfoNew);
        }

        /// <summary>
        /// Check if the .NET version is installed
        /// </summary>
        /// <param name="dotNetVersion">version to check</param>
        /// <returns>True if installed</returns>
        public static bool IsDotNetVersionInstalled(DotNetVersion dotNetVersion)
        {
            bool isDotNetVersionInstalled = false;
            try
            {
                // NDP holds one subkey per installed Framework line, named with a leading v
                // followed by the version. The loop below matches those names.
                RegistryKey netFrameworkKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP");
                string[] netFrameworkInstalledSubKeys = netFrameworkKey.GetSubKeyNames();
                if (netFrameworkKey != null && netFrameworkInstalledSubKeys != null && netFrameworkInstalledSubKeys.Length > 0)
                {
                    foreach (string subKey in netFrameworkInstalledSubKeys)
                    {
                        if (!string.IsNullOrEmpty(subKey) && subKey.ToLower().StartsWith("v") && !string.IsNullOrEmpty(subKey))
                        {
                            // Example: v3.5 becomes 3.5, which passes the 3.5 prefix check, and v4
                            // becomes 4, the only form that enters the 4.x branch.
                            string name = subKey.ToLower().Replace("v", "");
                            if (dotNetVersion == DotNetVersion.DotNet_2_0)
                            {
                                if (name.StartsWith("2.0"))
                                {
                                    isDotNetVersionInstalled = true;
                                    break;
                                }
                            }
                            else if (dotNetVersion == DotNetVersion.DotNet_3_5)
                            {
                                if (name.StartsWith("3.5"))
                                {
                                    isDotNetVersionInstalled = true;
                                    break;
                                }
                            }
                            else if (dotNetVersion == DotNetVersion.DotNet_4_0 || dotNetVersion == DotNetVersion.DotNet_4_5 || dotNetVersion == DotNetVersion.DotNet_4_5_1 || dotNetVersion == DotNetVersion.DotNet_4_5_2 || dotNetVersion == DotNetVersion.DotNet_4_6 || dotNetVersion == DotNetVersion.DotNet_4_6_1 || dotNetVersion == DotNetVersion.DotNet_4_6_2 || dotNetVersion == DotNetVersion.DotNet_4_7)
                            {
                                // An exact match is required, so a key named v4.0 does not take
                                // this branch.
                                if (name == "4")
                                {
                                    RegistryKey netFrameworkFullKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4");
                                    string[] netFrameworkInstalledSubKeysFull = netFrameworkFullKey.GetSubKeyNames();
                                    if (netFrameworkInstalledSubKeysFull != null && netFrameworkInstalledSubKeysFull.Length > 0)
                                    {
                                        foreach (string subKeyFull in netFrameworkInstalledSubKeysFull)
                                        {
                                            // Only a Full subkey counts; a v4 key with only a
                                            // Client subkey leaves the result false.
                                            if (!string.IsNullOrEmpty(subKeyFull) && subKeyFull.ToLower() == "full")
                                            {
                                                if (dotNetVersion == DotNetVersion.DotNet_4_0)
                                                {
                                                    isDotNetVersionInstalled = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    // For 4.5 and later, the presence of Full is not
                                                    // enough, and the Release value decides the result.
                                                    isDotNetVersionInstalled = IsDotNet45OrLaterInstalled(dotNetVersion);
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
            }
            catch (Exception)
            {
            }
            // Any registry error, including a missing NDP or v4 key, is swallowed above and
            // reported as false.
            return isDotNetVersionInstalled;
        }

        /// <summary>
        /// Check if .Net 4.5 or version is installed
        /// </summary>
        /// <param name="dotNetVersion">The .Net version</param>
        /// <returns>True if installed</returns>
        private static bool IsDotNet45OrLaterInstalled(DotNetVersion dotNetVersion)
        {
            bool isDotNetVersionInstalled = false;
            try
            {
                // Release is written for 4.5 and later and increases with each newer version. That
                // is why every check below is a minimum rather than an exact match.
                RegistryKey netFrameworkKeyDotNet45 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full");
                if (netFrameworkKeyDotNet45 != null && netFrameworkKeyDotNet45.GetValue("Release") != null)
                {
                    // read kvp release at the registry key
                    int releaseKey = (int)netFrameworkKeyDotNet45.GetValue("Release");
                    // Example: a Release of 394802 passes the 4.6.1 check because it is at least
                    // 394254. It also passes every earlier check from 4.5 through 4.6.2, but fails
                    // the 4.7 check.
                    if (dotNetVersion == DotNetVersion.DotNet_4_5)
                    {
                        // check any version >= .NET 4.5
                        // this brings you to .NET 4.5 in the list of First Release
                        if (releaseKey >= 378389)
                        {
                            // A met threshold returns at once, skipping the shared false result at
                            // the end.
                            return true;
                        }
                    }
                    else if (dotNetVersion == DotNetVersion.DotNet_4_5_1)
                    {
                        // check any version >= .NET 4.5.1
                        // this brings you to .NET 4.5.1+ in the list of First Release
                        if (releaseKey >= 378675)
                        {
                            return true;
                        }
                    }
                    else if (dotNetVersion == DotNetVersion.DotNet_4_5_2)
                    {
                        // check any version >= .NET 4.5.2
                        // this brings you to .NET 4.5.2+ in the list of First Release
                        if (releaseKey >= 379893)
                        {
                            return true;
                        }
                    }
                    else if (dotNetVersion == DotNetVersion.DotNet_4_6)
                    {
                        // check any version >= .NET 4.6
                        if (releaseKey >= 393295)
                        {
                            return true;
                        }
                    }
                    else if (dotNetVersion == DotNetVersion.DotNet_4_6_1)
                    {
                        // check any version >= .NET 4.6.1
                        if (releaseKey >= 394254)
                        {
                            return true;
                        }
                    }
                    else if (dotNetVersion == DotNetVersion.DotNet_4_6_2)
                    {
                        // check any version >= .NET 4.6.2
                        if (releaseKey >= 394802)
                        {
                            return true;
                        }
                    }
                    else if (dotNetVersion == DotNetVersion.DotNet_4_7)
                    {
                        // check any version >= .NET 4.7
                        if (releaseKey >= 460798)
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }
            // Reached when Release is absent, when the threshold is not met, or when the version
            // is 2.0, 3.5 or 4.0, which have no Release check here. It is also reached when
            // reading throws, such as when Release is not stored as an integer and the cast fails.
            return isDotNetVersionInstalled;
        }
    }
}
