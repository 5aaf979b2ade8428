/*
 * Runs the launcher under mono with a registry path inside the bin folder. It finds the client the
 * launcher starts by scanning /proc for a child process whose command line names the client
 * executable. Killing that child ends the launcher's wait, and the test checks the launcher then
 * exits with code 0 within 30 seconds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using ClientFixture;
using Xunit;

namespace Session.Tests
{
    public class LauncherTests
    {
        /// <summary>
        /// With .NET 4.6.1 in the registry and no update waiting beside it, the launcher starts the
        /// workspace client and waits for it.
        /// </summary>
        [Fact]
        public void LauncherStartsTheWorkspaceClient()
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "ILWSBClientV3.exe")
            {
                WorkingDirectory = ProgramFolder.BinFolder,
                UseShellExecute = false
            };
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(ProgramFolder.BinFolder, "registry");
            using (Process launcher = Process.Start(start))
            {
                int client = 0;
                // Polls every 50 ms for up to 600 rounds (30 seconds), stopping early once the
                // child is found or the launcher has exited. client stays 0 if the child never
                // appears.
                for (int i = 0; i < 600 && client == 0 && !launcher.HasExited; i++)
                {
                    Thread.Sleep(50);
                    client = Children(launcher.Id).FirstOrDefault(pid => CommandLine(pid).Contains("ValnoRelV3.exe"));
                }
                Assert.NotEqual(0, client);

                Process.GetProcessById(client).Kill();
                Assert.True(launcher.WaitForExit(30000));
                Assert.Equal(0, launcher.ExitCode);
            }
        }

        private static int[] Children(int parent)
        {
            // Only the numeric entries in /proc are processes; each one's parent id is read and
            // compared.
            return Directory.GetDirectories("/proc").Select(d => Path.GetFileName(d)).Where(n => n.All(char.IsDigit)).Select(int.Parse)
                .Where(pid => ParentOf(pid) == parent).ToArray();
        }

        private static int ParentOf(int pid)
        {
            try
            {
                string stat = File.ReadAllText("/proc/" + pid + "/stat");
                // The process name in stat sits in parentheses and may contain spaces, so parsing
                // starts two characters after the last ')'. Of the fields that follow, index 0 is
                // the state and index 1 is the parent id.
                return int.Parse(stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1]);
            }
            catch (IOException)
            {
                // A process that exits during the scan has an unreadable stat; returning 0 treats
                // it as no match.
                return 0;
            }
        }

        private static string CommandLine(int pid)
        {
            try
            {
                // cmdline separates arguments with NUL characters; turning them into spaces lets
                // Contains search the whole command line.
                return File.ReadAllText("/proc/" + pid + "/cmdline").Replace('\0', ' ');
            }
            catch (IOException)
            {
                return string.Empty;
            }
        }
    }
}
