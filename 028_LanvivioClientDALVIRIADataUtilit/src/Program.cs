namespace Lanvivio.Client.DALVIRIADataUtility
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Reflection;
    using System.Security.Principal;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Class represents the program as an entry point.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The main function that manages the culture
        /// </summary>
        /// <param name="args">Command line args</param>
        [STAThread]
        private static void Main(string[] args)
        {
            // Arguments have the form key=value, and keys match without regard to case. For
            // example, "userculture=de-DE" yields "de-DE". A missing key yields an empty string.
            string culture = ExtractConnectionParameters("UserCulture", args);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CultureInfo cultureInformation = System.Threading.Thread.CurrentThread.CurrentCulture;

            if (!string.IsNullOrEmpty(culture))
            {
                // A name that .NET does not recognise throws CultureNotFoundException at this
                // point.
                cultureInformation = new System.Globalization.CultureInfo(culture);
            }

            if (cultureInformation != null)
            {
                // Resource lookups, formatting and UI text all use the same culture from here on.
                Lanvivio.Client.DALVIRIADataUtility.Properties.Resources.Culture = cultureInformation;
                System.Threading.Thread.CurrentThread.CurrentCulture = cultureInformation;
                System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInformation;
            }

            CleanupUtilities cleanupUtilities = new CleanupUtilities();
            // If this user already runs a copy of this utility, WM_SHOWCLU is broadcast to it and
            // this copy ends without opening a window.
            if (RunningInstance() != null)
            {
                Win32NativeMethods.PostMessage(
                    (IntPtr)Win32NativeMethods.HWND_BROADCAST,
                    Win32NativeMethods.WM_SHOWCLU,
                    IntPtr.Zero,
                    IntPtr.Zero);
            }
            else if (CheckIfOlderDALVIRIARunning())
            {
                // This is reached when ILWSBClientV2 was running and ILWSBClient.exe was started
                // again; no window is shown in this run.
                Application.Exit();
            }
            else
            {
                // Only an exact first argument "Error" selects the parameterless view; every other
                // case passes true.
                if (args != null && args.Length > 0 && args[0] == "Error")
                {
                    Application.Run(new CleanupUtilityView());
                }
                else
                {
                    Application.Run(new CleanupUtilityView(true));
                }
            }
        }

        /// <summary>
        /// Check if the older version of DALVIRIA exists and if so and terminate
        /// the older version
        /// </summary>
        /// <returns>true if the older version of DALVIRIA was terminated else false</returns>
        private static bool CheckIfOlderDALVIRIARunning()
        {
            // The result is true only when an ILWSBClientV2 process was found and ILWSBClient.exe
            // was started. PrivoNo processes are killed only in that case.
            bool isOlderVersionDALVIRIAClosed = false;

            try
            {
                bool isILWSBRunning = false;
                Process[] runningILWSBApps = Process.GetProcessesByName("ILWSBClientV2");

                // Check if older ILWSB process is running and terminate it
                if (runningILWSBApps.Length >= 1)
                {
                    isILWSBRunning = true;
                    foreach (Process p in runningILWSBApps)
                    {
                        // A failure to kill one process is ignored, so the remaining ones are
                        // still tried.
                        try
                        {
                            // The current process is skipped so the utility never kills itself.
                            if (p.Id != Process.GetCurrentProcess().Id)
                            {
                                p.Kill();
                                // There is a half-second pause after each kill; for example, three
                                // processes add 1.5 seconds.
                                Thread.Sleep(500);
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                // Check if older PrivoNo process is running and terminate it
                if (isILWSBRunning)
                {
                    // PrivoNo processes are looked at only when ILWSBClientV2 was running.
                    Process[] runningPrivoNoApps = Process.GetProcessesByName("PrivoNo");
                    if (runningPrivoNoApps != null && runningPrivoNoApps.Length >= 1)
                    {
                        foreach (Process p in runningPrivoNoApps)
                        {
                            try
                            {
                                if (p.Id != Process.GetCurrentProcess().Id)
                                {
                                    p.Kill();
                                    Thread.Sleep(500);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    // Restart the Designer.
                    ProcessStartInfo info = new ProcessStartInfo
                    {
                        UseShellExecute = true,
                        WindowStyle = ProcessWindowStyle.Normal
                    };
                    {
                        // The start uses the folder that holds this utility's assembly as its
                        // working directory.
                        FileInfo fileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
                        info.WorkingDirectory = fileInfo.DirectoryName;
                        info.FileName = "ILWSBClient.exe";
                        Process.Start(info);
                        // This is set only after Process.Start returns. If the start throws, the
                        // outer catch leaves the result false, even though processes may already
                        // have been killed.
                        isOlderVersionDALVIRIAClosed = true;
                    }
                }
            }
            catch
            {
            }

            // Any exception in the checks above leaves the result false.
            return isOlderVersionDALVIRIAClosed;
        }

        /// <summary>
        /// Extract connection parameters from the command line args using the key
        /// </summary>
        /// <param name="key">Key for identifying the value from the command line args</param>
        /// <param name="args">args specified in command line</param>
        /// <returns>string containing the value corresponding to the key in the arguments</returns>
        private static string ExtractConnectionParameters(string key, string[] args)
        {
            string value = string.Empty;
            try
            {
                if (args != null && args.Length > 0)
                {
                    foreach (string item in args)
                    {
                        // An entry counts only if '=' is not its first character. Both key sides
                        // are trimmed and lowercased before comparing.
                        if (!string.IsNullOrEmpty(item) && item.IndexOf('=') > 0 && item.Trim().Substring(0, item.IndexOf('=')).Trim().ToLower() == key.Trim().ToLower())
                        {
                            // The value is everything after the first '=', trimmed. For example,
                            // "a=b=c" gives "b=c" for key "a". The first matching entry wins.
                            value = item.Substring(item.IndexOf('=') + 1).Trim();
                            break;
                        }
                    }
                }
            }
            catch
            {
            }

            // An exception while scanning leaves the value empty.
            return value;
        }

        /// <summary>
        /// Check if the process has another instance running
        /// </summary>
        /// <returns>Another running instance owned by the current user,
        /// or null if there is none</returns>
        private static Process RunningInstance()
        {
            // Copies are matched first by process name and then by owner SID. A copy run by
            // another user on the same machine is therefore not returned.
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(current.ProcessName);

            // If only this process has the name, no other copy is running.
            if (processes.Length <= 1)
            {
                return null;
            }

            foreach (Process process in processes)
            {
                if (process.Id != current.Id)
                {
                    WindowsIdentity currentIdentity = WindowsIdentity.GetCurrent();

                    string processSid = Program.getProcessSID(process.Id);

                    // SIDs are compared without regard to case. If the owner lookup failed, the
                    // SID is empty and does not equal the user's SID.
                    if (currentIdentity != null && string.Compare(currentIdentity.User.Value, processSid, true, System.Threading.Thread.CurrentThread.CurrentCulture) == 0)
                    {
                        return process;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Get the SID value of the process id
        /// </summary>
        /// <param name="pid">Process ID</param>
        /// <returns>SID value of the process ID</returns>
        private static string getProcessSID(int pid)
        {
            string sid = string.Empty;
            try
            {
                // This WMI query selects the single process with this id; for example, pid 4120
                // gives "ProcessID = '4120'".
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(new ObjectQuery("Select * from Win32_Process Where ProcessID = '" + pid + "'"));
                // A process that has already exited gives no result and an empty SID.
                if (searcher.Get().Count == 0)
                {
                    return sid;
                }

                foreach (ManagementObject mo in searcher.Get())
                {
                    string[] s = new string[1];
                    // GetOwnerSid returns its output through the argument array, so s[0] receives
                    // the SID string.
                    mo.InvokeMethod("GetOwnerSid", (object[])s);
                    sid = s[0];
                }
            }
            catch
            {
                // Any WMI error returns an empty SID.
                sid = string.Empty;
            }

            return sid;
        }
    }
}
