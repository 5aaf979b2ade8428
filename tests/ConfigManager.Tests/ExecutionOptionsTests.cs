using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Xunit;

namespace ConfigManager.Tests
{
    /// <summary>
    /// The execution page of the settings manager window: its transfer and session choices go to
    /// the worker process and service configs beside the program, so the program is run from the
    /// test's own folder and its window is worked with the pointer and keys on the display.
    /// </summary>
    [Collection("Settings program")]
    public class ExecutionOptionsTests
    {
        private readonly SettingsProgram program;

        public ExecutionOptionsTests(SettingsProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void ExecutionChoicesAreWrittenToTheConfigsBesideTheProgram()
        {
            using (Process window = program.StartWindow(new StringBuilder()))
            {
                try
                {
                    // The tree opens on its first page; the execution page is the third.
                    Click("Configuration Options", 80, 32);
                    Xdotool("key Down Down");
                    Click("Enable Update Check", 5, 8);
                    Click("Maximum Concurrent Document Uploads:", 5, 8);
                    Click("Enable Session Sharing", 5, 8);
                    Click("Enable Managed File Transfer (MFT) Lite", 5, 8);
                    Click("Apply", 10, 10);
                    Click("Close", 10, 10);
                    Assert.True(window.WaitForExit(60000));
                }
                finally
                {
                    if (!window.HasExited)
                    {
                        window.Kill();
                    }
                }
            }

            AppConfigUpdate.setAppConfigFile(Path.Combine(program.Folder, "MELTEVELWorkerProcess.exe.config"));
            Dictionary<string, string> worker = AppConfigUpdate.GetAllAppSettings();
            Assert.Equal("true", worker["EnableConcurrentUploads"]);
            Assert.Equal("false", worker["EnableConcurrentDownloads"]);
            Assert.Equal("true", worker["CheckNetworkBandwidthForFileTransfer"]);
            AppConfigUpdate.setAppConfigFile(Path.Combine(program.Folder, "CSAService.exe.config"));
            Assert.Equal("true", AppConfigUpdate.GetAllAppSettings()["UseSessionSharing"]);
            Assert.True(program.StoredByWindow<ExecutionOptions>().CheckForUpdates);
        }

        /// <summary>
        /// Clicks at a point of the control that shows the given text, once it is on screen.
        /// </summary>
        internal static void Click(string text, int x, int y)
        {
            string pattern = "^" + text.Replace("(", "\\(").Replace(")", "\\)") + "$";
            string found = string.Empty;
            for (int i = 0; i < 120 && found.Length == 0; i++)
            {
                Thread.Sleep(500);
                found = Xdotool("search --onlyvisible --name \"" + pattern + "\"").Trim();
            }
            Assert.False(found.Length == 0, text);
            Xdotool("mousemove --window " + found.Split('\n')[0] + " " + x + " " + y + " click 1");
        }

        internal static string Xdotool(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("xdotool", arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process xdotool = Process.Start(start))
            {
                string output = xdotool.StandardOutput.ReadToEnd();
                xdotool.WaitForExit();
                return output;
            }
        }
    }
}
