/*
 * Locates the client executable on disk by three independent strategies, each returning the full
 * exe path or an empty string. One reads the local machine's uninstall registry entry, one reads a
 * recorded install folder from a text file under the business data storage path, and one probes
 * fixed folders under the system drive root and the program files folder. The registry and
 * known-location strategies share versionMap, which turns a product name plus major.minor version
 * into a folder relative to an install root. Every strategy confirms the exe exists before
 * returning and turns any exception into an empty result after passing it to
 * ILCException.HandleException.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;

using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.Utilities
{
    public class InstallChecker
    {

        #region Private and Static Variables

        /// <summary>
        /// Uninstall subkey read under HKEY_LOCAL_MACHINE; its InstallLocation, DisplayName and
        /// DisplayVersion values feed GetInstallPathFromRegistry.
        /// </summary>
        private const string REG_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{C8986116-FDA2-4BB5-B1A1-DD78D2CCB01C}";
        private const string CLIENT_EXE_NAME = "ILWSBClient.exe";
        /// <summary>
        /// Keys are lowercased display names ending in major.minor; values are folders relative to
        /// an install root. Filled once in the static constructor and only read afterwards.
        /// </summary>
        private static Dictionary<String, String> versionMap;

        /// <summary>
        /// Folder and file name under the data storage path whose text holds a previously recorded
        /// install directory.
        /// </summary>
        private const string APP_DATA_FOLDER = "ILClient";
        private const string APP_DATA_INSTALL_FILE = "WSBInstallLocation.dat";

        static InstallChecker()
        {
            versionMap = new Dictionary<String, String>();
            versionMap.Add("lanvivio workspace builder 2.0", "Lanvivio\\Workspace Builder 2.0");
            versionMap.Add("lanvivio workspace builder 2.1", "Lanvivio\\Workspace Builder 2.1");
            versionMap.Add("lanvivio workspace builder 2.2", "Lanvivio\\Workspace Builder 2.2");
            versionMap.Add("lanvivio workspace builder 2.5", "Lanvivio\\Workspace Builder 2.5");
            versionMap.Add("lanvivio workspace builder 2.6", "Lanvivio\\Workspace Builder 2.6");
            // The newest entry maps to a folder name without a version suffix, unlike the older
            // ones.
            versionMap.Add("lanvivio workspace builder 3.0", "LanviVio\\LanviVio Workspace Builder");
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Method to fetch WSB installpath from registry
        /// returns string.empty if not found
        /// </summary>
        /// <returns>install path (including exe name) or string.empty if not found</returns>
        public static string GetInstallPathFromRegistry()
        {

            string path = string.Empty;

            try
            {
                // Key for all users on the local machine.
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(REG_KEY);

                // If the key is not present then WSB is not installed.
                if (regKey != null)
                {
                    // A missing registry value yields null and ToString then throws, which the
                    // catch below turns into an empty result instead of an error for the caller.
                    String installroot = regKey.GetValue("InstallLocation").ToString();

                    if (!String.IsNullOrEmpty(installroot))
                    {
                        String versionName = regKey.GetValue("DisplayName").ToString();

                        if (!String.IsNullOrEmpty(versionName))
                        {
                            if (versionName.IndexOf('.') < 0)
                            {
                                String ver = regKey.GetValue("DisplayVersion").ToString();
                                if (!String.IsNullOrEmpty(ver))
                                {
                                    String[] verdigits = ver.Split('.');
                                    if (verdigits != null && verdigits.Length >= 2)
                                    {
                                        versionName = versionName  + " " + verdigits[0] + "." + verdigits[1];
                                    }
                                }
                            }
                            // An unknown name throws KeyNotFoundException, so unrecognised
                            // versions end in the catch and return empty.
                            String instDir = versionMap[versionName.ToLower().Trim()];
                            path = Path.Combine(installroot,instDir );
                            path = Path.Combine(path, CLIENT_EXE_NAME );
                        }
                    }
                }

                // Existence check on the final exe path, so a registry entry pointing at a removed
                // install still returns empty.
                if (!String.IsNullOrEmpty(path) && path.Length > 0 && !File.Exists(path))
                {
                    path = String.Empty;
                }

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                path = string.Empty;
            }
            

            return path;
        }

        /// <summary>
        /// Method to fetch install path from apppdata
        /// returns string.empty if not found
        /// </summary>
        /// <returns>install path (including exe name) or string.empty if not found</returns>
        public static string GetInstallPathFromAppData()
        {

            string installDir = string.Empty;

            try
            {
                string dataStoragePath = BusinessConfiguration.GetDataStoragePath();
                dataStoragePath = Path.Combine(dataStoragePath, APP_DATA_FOLDER);
                dataStoragePath = Path.Combine(dataStoragePath, APP_DATA_INSTALL_FILE);
                if (!String.IsNullOrEmpty(dataStoragePath) && File.Exists(dataStoragePath))
                {
                    System.IO.StreamReader oReader = new System.IO.StreamReader(dataStoragePath);
                    installDir = oReader.ReadToEnd();
                    oReader.Close();


                    if (!string.IsNullOrEmpty(installDir))
                    {
                        // The file's whole text is treated as a folder path; line breaks are
                        // removed and whitespace trimmed so a trailing newline stored with the
                        // path does not make Directory.Exists fail.
                        installDir = installDir.Replace(Environment.NewLine, "");
                        installDir = installDir.Trim();
                        // A folder that no longer exists clears the result, so the exe name is
                        // appended only to a folder that is present.
                        if (Directory.Exists(installDir))
                        {
                            installDir = Path.Combine(installDir, CLIENT_EXE_NAME);
                        }
                        else
                        {
                            installDir = string.Empty;
                        }
                    }
                }

                if (!String.IsNullOrEmpty(installDir) && installDir.Length > 0 && !File.Exists(installDir))
                {
                    installDir = String.Empty;
                }

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                installDir = string.Empty;
            }


            if (!String.IsNullOrEmpty(installDir) && !File.Exists(installDir))
            {
                installDir = String.Empty;
            }

            return installDir;
        }

        /// <summary>
        /// Method to generically search known locations
        /// for WSB Installations
        /// returns string.empty if not found
        /// </summary>
        /// <returns>install path (including exe name) or string.empty if not found</returns>
        public static string GetInstallPathFromKnownLocations()
        {

            string path = string.Empty;

            try
            {

                // Builds the drive root with a trailing backslash so Path.Combine yields an
                // absolute path under it.
                string systemDrive = Environment.ExpandEnvironmentVariables("%SystemDrive%");
                systemDrive += "\\";

                // Takes the first mapped folder that exists, in the dictionary's enumeration
                // order; the loop stops there even if that folder lacks the exe, and the file
                // check below then returns empty without trying the program files folder.
                foreach (var item in versionMap.Keys)
                {
                    string wsbDir = Path.Combine(systemDrive, versionMap[item]);
                    if (Directory.Exists(wsbDir))
                    {
                        path = Path.Combine(wsbDir, CLIENT_EXE_NAME);
                        break;
                    }
                }

                if (String.IsNullOrEmpty(path))
                {

                    // Second pass, reached only when no mapped folder exists at the drive root,
                    // repeats the probe under the folder that
                    // Environment.SpecialFolder.ProgramFiles returns for this process.
                    string programFilesX86 = Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
                    foreach (var item in versionMap.Keys)
                    {
                        string wsbDir = Path.Combine(programFilesX86, versionMap[item]);
                        if (Directory.Exists(wsbDir))
                        {
                            path = Path.Combine(wsbDir, CLIENT_EXE_NAME);
                            break;
                        }
                    }
                }

                if (!String.IsNullOrEmpty(path) && path.Length > 0 && !File.Exists(path))
                {
                    path = String.Empty;
                }

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                path = string.Empty;
            }
            return path;
        }
        #endregion

    }
}
