/*
 * Starts the updater's UI: command-line arguments of the form Key=value are split into six
 * settings, an optional culture is applied to the thread and resources, and the settings are
 * handed to NewMainWindow, whose message loop runs until it closes. A separate helper looks up a
 * value by key, case-insensitively, in an argument array.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Lanvivio.AutoUpdate.AutoUpdater
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            // Each setting stays empty when its argument is absent, and the window then receives
            // the empty string.
            string cultureFromBatch = string.Empty;
            string installationFolder = string.Empty;
            string applicationType = string.Empty;
            string autoPatcherPath = string.Empty;
            string applicationVersion = string.Empty;
            string forceClose = string.Empty;
            if (Args != null && Args.Length > 0)
            {
                foreach (string arg in Args)
                {
                    // Prefix matching is case-sensitive; unrecognized arguments are ignored, and
                    // if a key repeats, its last occurrence wins.
                    if (!string.IsNullOrEmpty(arg))
                    {
                        if (arg.StartsWith("UserCulture="))
                        {
                            cultureFromBatch = arg.Replace("UserCulture=", "").Trim();
                        }
                        else if (arg.StartsWith("InstallationFolder="))
                        {
                            installationFolder = arg.Replace("InstallationFolder=", "").Trim();
                        }
                        else if (arg.StartsWith("ApplicationType="))
                        {
                            applicationType = arg.Replace("ApplicationType=", "").Trim();
                        }
                        else if (arg.StartsWith("AutoPatcherPath="))
                        {
                            autoPatcherPath = arg.Replace("AutoPatcherPath=", "").Trim();
                        }
                        else if (arg.StartsWith("ApplicationVersion="))
                        {
                            applicationVersion = arg.Replace("ApplicationVersion=", "").Trim();
                        }
                        else if (arg.StartsWith("ForceClose="))
                        {
                            forceClose = arg.Replace("ForceClose=", "").Trim();
                        }
                    }
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The culture is set before the window is built so its resources load in that
            // language; a name CultureInfo does not recognize throws here.
            if (!string.IsNullOrEmpty(cultureFromBatch))
            {
                System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(cultureFromBatch);
                AutoPatcher.Properties.Resources.Culture = culture;
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }
            Application.Run(new NewMainWindow(installationFolder, applicationType, autoPatcherPath, applicationVersion, forceClose));
        }

        private static string ExtractConnectionParameters(string key, string[] args)
        {
          string output = string.Empty;
          try
          {
            if (args != null && args.Length > 0)
            {
              foreach (string oneEntry in args)
              {
                // The key part is the text before the first '=', trimmed and lower-cased; for key
                // "user", the entry "User = bob" matches and yields "bob".
                if (!string.IsNullOrEmpty(oneEntry) && oneEntry.IndexOf('=') > 0 && oneEntry.Trim().Substring(0, oneEntry.IndexOf('=')).Trim().ToLower() == key.Trim().ToLower())
                {
                  output = oneEntry.Substring(oneEntry.IndexOf('=') + 1).Trim();
                  // Only the first matching entry is used.
                  break;
                }
              }
            }
          }
          catch
          {
          }
          // An exception or no match leaves the result as the empty string.
          return output;
        }
    }
}
