/*
 * Reads the .NET Framework entries under the registry key NDP in HKLM, builds a de-duplicated list
 * of installed versions, and if none is at least 4.6.1590 starts a local installer executable and
 * waits for it to exit.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Microsoft.Win32;

namespace UpgradeDotNet
{
    class Program
    {

        static void Main(string[] args)
        {
                if (!IsDotNetFrameWork462OrLaterVersionInstalled())
                {
                    OpenDotNetFramework461URL();
                }
        }

        /// <summary>
        /// Returns false both when no listed version qualifies and when any exception is thrown
        /// while the list is built, so a registry or parse failure also leads Main to start the
        /// installer.
        /// </summary>
        private static bool IsDotNetFrameWork462OrLaterVersionInstalled()
        {
            bool t = false;

            try
            {
                foreach (Version ver in InstalledDotNetVersions())
                {
                    // Version compares component by component, so 4.6.1586 fails this test while
                    // 4.6.1590 and 4.7.0 pass.
                    if (ver >= new Version("4.6.1590"))
                    {
                        t = true;
                        return t;
                    }
                }

                return t;
            }
            catch
            {
                return t;
            }
        }

        private static Collection<Version> InstalledDotNetVersions()
        {
            Collection<Version> versions = new Collection<Version>();

            RegistryKey baseKey = Registry.LocalMachine.OpenSubKey(
                @"SOFTWARE\Microsoft\NET Framework Setup\NDP");

            // A missing NDP key yields an empty list, which the caller treats as "no qualifying
            // version".
            if (baseKey != null)
            {
                foreach (string subVersionName in baseKey.GetSubKeyNames())
                {
                    GetDotNetVersion(
                        baseKey.OpenSubKey(subVersionName),
                        subVersionName,
                        versions);

                    // Each version subkey is read itself and through its Client and Full children;
                    // if OpenSubKey(subVersionName) returns null, this chained call throws rather
                    // than skipping.
                    GetDotNetVersion(
                        baseKey.OpenSubKey(subVersionName).OpenSubKey("Client"),
                        subVersionName,
                        versions);

                    GetDotNetVersion(
                        baseKey.OpenSubKey(subVersionName).OpenSubKey("Full"),
                        subVersionName,
                        versions);
                }
            }

            return versions;
        }

        /// <summary>
        /// Adds one version per key whose Install value reads "1"; a null key or any other Install
        /// value adds nothing.
        /// </summary>
        private static void GetDotNetVersion(
            RegistryKey parentKey,
            string subVersionName,
            Collection<Version> versions)
        {
            if (parentKey != null)
            {
                if (Convert.ToString(parentKey.GetValue("Install")) == "1")
                {
                    string version = Convert.ToString(parentKey.GetValue("Version"));

                    // Without a Version value the subkey name is used, minus a leading "v": "v3.5"
                    // becomes 3.5.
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

                    // Throws on text Version cannot parse; the exception reaches the catch in the
                    // caller.
                    Version ver = new Version(version);

                    // Client and Full often report the same version, and this check keeps each one
                    // listed only once.
                    if (!versions.Contains(ver))
                    {
                        versions.Add(ver);
                    }
                }
            }
        }

        public static void ShowDotNetFrameworkMessage()
        {
            OpenDotNetFramework461URL();
        }

        private static void OpenDotNetFramework461URL()
        {
            var uri = new Uri("https://www.microsoft.com/en-us/download/confirmation.aspx?id=49981");

            try
            {
                // WaitForExit blocks until the installer ends, and any failure to start it or wait
                // on it is caught and ignored.
                Process notepadProc = Process.Start("NDP462-KB3151802-Web.exe");
                notepadProc.WaitForExit();

            }
            catch (System.Exception ex)
            {
            }

        }
    }
}
