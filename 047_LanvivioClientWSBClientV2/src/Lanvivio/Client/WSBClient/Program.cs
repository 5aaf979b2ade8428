/*
 * Decides at startup whether to run the main program or an elevated component installer. Main
 * routes to the installer if the startup folder holds a zip, an AutoUpdate_New folder exists, or
 * the registry check for .NET 4.6.1 fails. Otherwise it starts ValnoRelV3.exe with the joined
 * arguments and waits for it to exit. The .NET checks read the NDP key under HKEY_LOCAL_MACHINE
 * and use the subkey names, the v4 Full subkey and its Release value. A second set of public
 * helpers collects every installed version as Version objects from the same key.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Lanvivio.Client.WSBClient.Properties;
using Microsoft.Win32;


namespace Lanvivio.Client.WSBClient
{
    static class Program
    {
        /// <summary>
        /// Only used as a selector: every check compares these values by equality, never by their
        /// order.
        /// </summary>
        public enum DotNetVersion { DotNet_2_0, DotNet_3_5, DotNet_4_0, DotNet_4_5, DotNet_4_5_1, DotNet_4_5_2, DotNet_4_6, DotNet_4_6_1, DotNet_4_6_2, DotNet_4_7 } 

        /// <summary>
        /// Win32 call that sets this process's error mode and returns the previous mode, which is
        /// ignored here.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        static extern int SetErrorMode(int wMode);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            // Any exception from the checks or from either Process.Start call ends up here, is
            // shown in a message box with the resource title, and the launcher then exits.
            try
            {
                bool installComponents = false;

                // Because of short-circuit evaluation, the AutoUpdate_New folder is only checked
                // when no zip was found.
                if (IsEmbeddedBuildCopied() || IsNewAutoPatcherAvailable())
                {
                    installComponents = true;
                }

                // This check runs even when installComponents is already true.
                if (!IsDotNetVersionInstalled(Program.DotNetVersion.DotNet_4_6_1))
                {
                    installComponents = true;
                }

                if (!installComponents)
                {
                    StartMainApplication(Args);
                }
                else
                {
                    InstallComponents();
                }
            }
            catch (Exception Ex)
            {
                string errorMessage = Ex.Message;
                MessageBox.Show(Ex.Message, Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns true when at least one file matching *.zip is in the startup folder; GetFiles
        /// returns an empty array when none match. A three-letter extension pattern also matches
        /// longer extensions that begin with zip.
        /// </summary>
        private static bool IsEmbeddedBuildCopied()
        {
            bool rvyes = false;
            DirectoryInfo CurrentDirectory = new DirectoryInfo(Application.StartupPath);
            FileInfo[] AvailableFiles = CurrentDirectory.GetFiles("*.zip");
            if (AvailableFiles != null && AvailableFiles.Length >= 1)
            {
                rvyes = true;
            }
            return rvyes;
        }

        /// <summary>
        /// Only the folder's existence counts; its contents are not looked at.
        /// </summary>
        private static bool IsNewAutoPatcherAvailable()
        {
            bool rvyes = false;
            if (Directory.Exists(Path.Combine(Application.StartupPath, "AutoUpdate_New")))
            {
                rvyes = true;
            }
            return rvyes;
        }

        private static void StartMainApplication(string[] Args)
        {

            // Each argument is prefixed with one space, so {"-a", "b c"} becomes " -a b c". No
            // quotes are added, so the child receives "b c" as two words.
            string JoinedArgs = string.Empty;
            if (Args != null && Args.Length > 0)
            {
                foreach (string arg in Args)
                {
                    JoinedArgs = JoinedArgs + " " + arg;
                }
            }

            // With UseShellExecute false, the file name is resolved by CreateProcess and not by
            // the shell. ValnoRelV3.exe must therefore be found relative to the current directory
            // or the search path.
            Process rv = Process.Start(new ProcessStartInfo("ValnoRelV3.exe") { UseShellExecute = false, Arguments = JoinedArgs });
            // Runs after the child has been started, so it changes this launcher's error mode from
            // that point on and not the mode in place when the child was created.
            SetErrorMode(0x0003);
            // Blocks until the main program exits and then pauses 500 ms before Main returns.
            rv.WaitForExit();
            System.Threading.Thread.Sleep(500);
        }

        private static void InstallComponents()
        {
            // With UseShellExecute true, the runas verb asks the shell for elevation. If the user
            // cancels the prompt, Process.Start throws a Win32Exception, which Main catches. The
            // launcher does not wait for the installer.
            Process rv = Process.Start(new ProcessStartInfo("Lanvivio.InstallComponents.exe") { Verb = "runas", UseShellExecute = true });
        }

        /// <summary>
        /// Walks the subkeys of NDP and only looks at names that start with "v". For 2.0 and 3.5 a
        /// prefix match on the name is enough. Every 4.x request needs a subkey named exactly v4
        /// that has a Full child: 4.0 is satisfied by Full existing, and later versions are passed
        /// to the Release check. Any exception leaves the result false.
        /// </summary>
        public static Boolean IsDotNetVersionInstalled(DotNetVersion dotNetVersion)
        {
            bool IsDotNetInstalled = false;
            try
            {
                RegistryKey dotNetSubKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP");
                string[] subKeyNames = dotNetSubKey.GetSubKeyNames();
                if (dotNetSubKey != null && subKeyNames != null && subKeyNames.Length > 0)
                {
                    //use for loop to go thru each of the sub key names, which are dotnet version. 
                    foreach (string givenLocalVersion in subKeyNames)
                    {
                        //we just want givenLocalVersion starting with v, e.g. v2.0.50727
                        //need the v4.0 full dotnet
                        if (!string.IsNullOrEmpty(givenLocalVersion) && givenLocalVersion.ToLower().StartsWith("v") && !string.IsNullOrEmpty(givenLocalVersion))
                        {
                            // Replace removes every "v", so "v4" becomes "4" while "v4.0" becomes
                            // "4.0", which fails the exact match below.
                            string match = givenLocalVersion.ToLower().Replace("v", "");

                            if (dotNetVersion == DotNetVersion.DotNet_2_0)
                            {
                                if (match.StartsWith("2.0"))
                                {
                                    IsDotNetInstalled = true;
                                    break;
                                }
                            }
                            else if (dotNetVersion == DotNetVersion.DotNet_3_5)
                            {
                                if (match.StartsWith("3.5"))
                                {
                                    IsDotNetInstalled = true;
                                    break;
                                }
                            }
                            else if (dotNetVersion == DotNetVersion.DotNet_4_0 ||
                                     dotNetVersion == DotNetVersion.DotNet_4_5 ||
                                     dotNetVersion == DotNetVersion.DotNet_4_5_1 ||
                                     dotNetVersion == DotNetVersion.DotNet_4_5_2 ||
                                     dotNetVersion == DotNetVersion.DotNet_4_6 ||
                                     dotNetVersion == DotNetVersion.DotNet_4_6_1 ||
                                     dotNetVersion == DotNetVersion.DotNet_4_6_2 ||
                                     dotNetVersion == DotNetVersion.DotNet_4_7)
                            {
                                // Exact equality, so only a subkey named v4 (any case) leads into
                                // the Full lookup.
                                if (match == "4")
                                {
                                    string[] fullSubKeyNames = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4").GetSubKeyNames();
                                    if (fullSubKeyNames != null && fullSubKeyNames.Length > 0)
                                    {
                                        foreach (string fullLocalVersion in fullSubKeyNames)
                                        {
                                            if (!string.IsNullOrEmpty(fullLocalVersion))
                                            {
                                                if (fullLocalVersion.ToLower() == "full")
                                                {
                                                    if (dotNetVersion == DotNetVersion.DotNet_4_0)
                                                    {
                                                        IsDotNetInstalled = true;
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        // The loop stops at the first Full subkey, and the
                                                        // answer comes from that subkey's Release value.
                                                        IsDotNetInstalled = IsDotNet45OrLaterInstalled(dotNetVersion);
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
            }
            catch (System.Exception)
            {
                //we don't have to do anything due to the exception except providing another false.
            }
            return IsDotNetInstalled;
        }
        /// <summary>
        /// Reads the Release value under v4\Full and compares it with a threshold chosen by the
        /// requested enum value. Using &gt;= means any higher Release also passes; for example, a
        /// request for DotNet_4_6_1 with Release 394802 passes because 394802 &gt;= 394254. A
        /// missing key or value, a value that is not an int (the cast throws and is caught), or a
        /// request for 2.0, 3.5 or 4.0 all return false.
        /// </summary>
        private static Boolean IsDotNet45OrLaterInstalled(DotNetVersion dotNetVersion)
        {
            bool IsDotNetInstalled = false;
            try
            {
                RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full");
                if (registryKey != null && registryKey.GetValue("Release") != null)
                {
                    //exmple of how to check the dot net registry variable
                    //https://msdn.microsoft.com/en-us/library/hh925568(v=vs.110).aspx
                    int ver = (int)registryKey.GetValue("Release");

                    if (dotNetVersion == DotNetVersion.DotNet_4_5)
                    {
                        // Checking the version using >= enables forward compatibility.
                        if (ver >= 378389) return true;
                    }
                    else if (dotNetVersion == DotNetVersion.DotNet_4_5_1)
                    {
                        // Checking the version using >= enables forward compatibility.
                        if (ver >= 378675) return true;
                    }
                    else if (dotNetVersion == DotNetVersion.DotNet_4_5_2)
                    {
                        // Checking the version using >= enables forward compatibility.
                        if (ver >= 379893) return true;
                    }
                    else if (dotNetVersion == DotNetVersion.DotNet_4_6)
                    {
                        // Checking the version using >= enables forward compatibility.
                        if (ver >= 393295) return true;
                    }
                    else if (dotNetVersion == DotNetVersion.DotNet_4_6_1)
                    {
                        // Checking the version using >= enables forward compatibility.
                        if (ver >= 394254) return true;
                    }
                    else if (dotNetVersion == DotNetVersion.DotNet_4_6_2)
                    {
                        // Checking the version using >= enables forward compatibility.
                        if (ver >= 394802) return true;
                    }
                    else if (dotNetVersion == DotNetVersion.DotNet_4_7)
                    {
                        // Checking the version using >= enables forward compatibility.
                        if (ver >= 460798) return true;
                    }
                }
            }
            catch
            {

            }
            return IsDotNetInstalled;
        }

        /// <summary>
        /// Returns true on the first collected version &gt;= 4.6.0; "00000" parses as a build
        /// number of 0. An exception while collecting the versions gives false.
        /// </summary>
        public static bool IsDotNetFrameWork462OrLaterVersionInstalled()
        {
            bool rvyes = false;
            try
            {
                // Versions come back in registry enumeration order, so the loop can stop as soon
                // as one passes.
                foreach (Version Ver in InstalledDotNetVersions())
                {
                    if (Ver >= new Version("4.6.00000"))
                    {
                        rvyes = true;
                        return rvyes;
                    }
                }
                return rvyes;
            }
            catch
            {
            }
            return rvyes;
        }

        /// <summary>
        /// For each NDP subkey, looks at the subkey itself and at its Client and Full children. All
        /// three results are added to one shared collection, so one version key can add up to three
        /// entries.
        /// </summary>
        public static System.Collections.ObjectModel.Collection<Version> InstalledDotNetVersions()
        {
            System.Collections.ObjectModel.Collection<Version> versions = new System.Collections.ObjectModel.Collection<Version>();

            RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP");

            if (ndpKey != null)
            {
                foreach (string versionKeyName in ndpKey.GetSubKeyNames())
                {
                    // The subkey name is passed along so that a key without a Version value can
                    // still give a version.
                    GetDotNetVersion(ndpKey.OpenSubKey(versionKeyName), versionKeyName, versions);
                    // Support .NET 4.0 Setup Version names and .NET 4.5
                    GetDotNetVersion(ndpKey.OpenSubKey(versionKeyName).OpenSubKey("Client"), versionKeyName, versions);
                    GetDotNetVersion(ndpKey.OpenSubKey(versionKeyName).OpenSubKey("Full"), versionKeyName, versions);
                }
            }
            return versions;
        }

        /// <summary>
        /// Only keys whose Install value converts to "1" count. The Version value is used first; if
        /// it is empty, the subkey name is used, with one leading "v" removed, so "v2.0.50727"
        /// gives 2.0.50727. A string that Version cannot parse, such as a bare "4", throws and ends
        /// the caller's enumeration.
        /// </summary>
        private static void GetDotNetVersion(RegistryKey parentKey, string subVersionName, System.Collections.ObjectModel.Collection<Version> versions)
        {
            if (parentKey != null && Convert.ToString(parentKey.GetValue("Install")) == "1")
            {
                string version = Convert.ToString(parentKey.GetValue("Version"));

                // For .NET 1.x, try to get the version number from the name of the subkey
                if (String.IsNullOrEmpty(version))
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

                // Contains uses Version equality, so a version reported by both Client and Full is
                // added once.
                if (!versions.Contains(installedVersion))
                {
                    versions.Add(installedVersion);
                }
            }
        }

    }
}
