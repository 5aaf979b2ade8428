/*
 * Tests the launcher and its updater. The update check is tested against a local HttpListener; the
 * other tests run the whole launcher under mono in a scratch folder. InstallLauncher copies the
 * launcher, its libraries, a client config and a file-backed registry value into Root/app.
 * RunLauncher starts mono with AppData and the registry redirected under Root, and when dialog
 * answers are given it first compiles the LauncherHost source, which answers them. Programs the
 * launcher leaves running are found in /proc by that redirected environment and killed in finally
 * blocks, and the fallback test also starts a content server and waits until it accepts
 * connections.
 */
extern alias installer;

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using installer::Lanvivio.InstallComponents.Auto_Updater;
using Microsoft.CSharp;
using Xunit;

namespace SmallPrograms.Tests
{
    public class InstallComponentsTests : ProgramFolderTests
    {
        /// <summary>
        /// Two application entries, of which only the WORKBENCH one matches the configured
        /// ApplicationType, so the ADMIN entry's 9.0 must be ignored. The release notes are keyed
        /// by the "From" version, and the test expects the current version 5.1.7 to select the 5.1
        /// entry rather than the 4.0 one.
        /// </summary>
        private const string Manifest =
            "<UpdateData><Application_Hierarchy>" +
            "<ApplicationInfo><ApplicationType>ADMIN</ApplicationType><UpdateVersion>9.0</UpdateVersion></ApplicationInfo>" +
            "<ApplicationInfo><ApplicationType>WORKBENCH</ApplicationType><UpdateVersion>5.2</UpdateVersion>" +
            "<UpdateSourceUrl>http://127.0.0.1/builds/5.2.zip</UpdateSourceUrl><VersionUpdateInfos>" +
            "<VersionUpdateInfo><From>5.1</From><UpdateInfoUrl>http://127.0.0.1/notes/from-5.1.html</UpdateInfoUrl></VersionUpdateInfo>" +
            "<VersionUpdateInfo><From>4.0</From><UpdateInfoUrl>http://127.0.0.1/notes/from-4.0.html</UpdateInfoUrl></VersionUpdateInfo>" +
            "</VersionUpdateInfos></ApplicationInfo>" +
            "</Application_Hierarchy></UpdateData>";

        /// <summary>
        /// Runs the launcher's Main in a process of its own and answers its dialogs: each argument is
        /// FormType=DialogResult.
        /// </summary>
        private const string LauncherHost =
            "using System; using System.Collections; using System.IO; using System.Reflection; using System.Windows.Forms;\n" +
            "static class LauncherHost\n" +
            "{\n" +
            "    [STAThread]\n" +
            "    static void Main(string[] answers)\n" +
            "    {\n" +
            "        Timer timer = new Timer();\n" +
            "        timer.Interval = 200;\n" +
            "        timer.Tick += delegate\n" +
            "        {\n" +
            "            foreach (Form form in new ArrayList(Application.OpenForms))\n" +
            "            {\n" +
            "                foreach (string answer in answers)\n" +
            "                {\n" +
            "                    string[] parts = answer.Split('=');\n" +
            "                    if (form.Visible && form.GetType().Name == parts[0])\n" +
            "                    {\n" +
            "                        form.DialogResult = (DialogResult)Enum.Parse(typeof(DialogResult), parts[1]);\n" +
            "                    }\n" +
            "                }\n" +
            "            }\n" +
            "        };\n" +
            "        timer.Start();\n" +
            "        Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, \"Lanvivio.InstallComponents.exe\")).EntryPoint.Invoke(null, null);\n" +
            "    }\n" +
            "}\n";

        [Fact]
        public void ServedManifestDecidesWhetherThereIsAnUpdate()
        {
            // The config points the updater at this port on loopback, and the listener below
            // serves the manifest at exactly the configured path.
            int port = FreePort();
            WriteClientConfig(Root, "URLScheme", "http", "ArcHostName", "127.0.0.1:" + port,
                "UpdateManifestPath", "/update/manifest.xml", "ApplicationType", "WORKBENCH");

            using (HttpListener server = Serve(port, "/update/manifest.xml", Manifest))
            {
                AutoUpdater updater = new AutoUpdater();

                // 5.1.7 is below 5.2, so an update is available, and the version, source URL and
                // notes URL all come from the WORKBENCH entry.
                Assert.True(updater.IsUpdateAvailable(new Version("5.1.7")));
                Assert.Equal(new Version("5.2"), updater.UpdateVersion);
                Assert.Equal("http://127.0.0.1/builds/5.2.zip", updater.UpdateURL);
                Assert.Equal("http://127.0.0.1/notes/from-5.1.html", updater.UpdateInfoUrl);
                // An installed version equal to the offered one yields no update.
                Assert.False(updater.IsUpdateAvailable(new Version("5.2")));
            }
        }

        [Fact]
        public void UnreachableUpdateServerIsReported()
        {
            WriteClientConfig(Root, "URLScheme", "http", "ArcHostName", "127.0.0.1:" + FreePort(),
                "UpdateManifestPath", "/update/manifest.xml", "ApplicationType", "WORKBENCH");

            // The listener on the chosen port has already been stopped, so the connection is
            // refused. The updater is expected to turn that refusal into a plain Exception
            // carrying the message below.
            Exception error = Assert.Throws<Exception>(() => new AutoUpdater().IsUpdateAvailable(new Version("5.1")));

            Assert.Contains("unable to connect to the updates server", error.Message);
        }

        /// <summary>
        /// Under Mono the update unpacks the zip and then stops where it stops the service:
        /// ServiceController.Close is not implemented, so nothing is copied into the installation.
        /// </summary>
        [Fact]
        public void ComponentZipBesideTheLauncherIsUnpackedAndTheUpdateStopsAtTheServiceStop()
        {
            string app = InstallLauncher();
            File.WriteAllText(Path.Combine(app, "Lanvivio.AutoUpdate.dll"), "old build");
            // The zip lies beside the launcher and its name carries the application type and the
            // version.
            using (ZipArchive zip = ZipFile(Path.Combine(app, "build.WORKBENCH.5.2.zip")))
            {
                Entry(zip, "Lanvivio.AutoUpdate.dll", "new build");
                Entry(zip, "Plugins/Extra.dll", "plugin");
            }

            // No client is installed here, so starting it fails and the launcher says so.
            Assert.Equal(0, RunLauncher(app, "MessageBoxForm=OK"));

            // The launcher unpacks into AppData, which RunLauncher redirects to Root/appdata, so
            // this folder shows what was extracted.
            string current = Path.Combine(Root, "appdata", "ILClient", "current");
            Assert.Equal("new build", File.ReadAllText(Path.Combine(current, "Lanvivio.AutoUpdate.dll")));
            Assert.True(File.Exists(Path.Combine(current, "Plugins", "Extra.dll")));
            // The launcher writes exactly one log file, whose name starts with AutoPatcherLog_,
            // into its own folder.
            string log = File.ReadAllText(Directory.GetFiles(app, "AutoPatcherLog_*.txt").Single());
            // The log must name the session manager among the killed processes, but not the config
            // manager.
            Assert.Contains("Killing Process - ILC-SessionManager", log);
            Assert.DoesNotContain("Killing Process - ConfigManagerUI", log);
            // The installed file is unchanged and the zip is kept, because the update stopped
            // before copying.
            Assert.Equal("old build", File.ReadAllText(Path.Combine(app, "Lanvivio.AutoUpdate.dll")));
            Assert.True(File.Exists(Path.Combine(app, "build.WORKBENCH.5.2.zip")));
        }

        [Fact]
        public void ComponentZipWithAnEntryOutsideTheBuildFolderIsNotApplied()
        {
            string app = InstallLauncher();
            File.WriteAllText(Path.Combine(app, "Lanvivio.AutoUpdate.dll"), "old build");
            using (ZipArchive zip = ZipFile(Path.Combine(app, "build.zip")))
            {
                Entry(zip, "Lanvivio.AutoUpdate.dll", "new build");
                // The "../" entry would resolve outside the extraction folder, so the zip must not
                // be applied to the installation.
                Entry(zip, "../outside.dll", "escaped");
            }

            // No client is installed here, so starting it fails and the launcher says so.
            Assert.Equal(0, RunLauncher(app, "MessageBoxForm=OK"));

            Assert.Equal("old build", File.ReadAllText(Path.Combine(app, "Lanvivio.AutoUpdate.dll")));
            Assert.True(File.Exists(Path.Combine(app, "build.zip")));
            // The valid entry still appears in the current folder, while nothing is written one
            // level above it.
            Assert.True(File.Exists(Path.Combine(Root, "appdata", "ILClient", "current", "Lanvivio.AutoUpdate.dll")));
            Assert.False(File.Exists(Path.Combine(Root, "appdata", "ILClient", "outside.dll")));
        }

        [Fact]
        public void NewPatcherFolderReplacesTheInstalledPatcher()
        {
            string app = InstallLauncher();
            // The installed patcher folder holds an old executable and a log. The new folder holds
            // a replacement and a satellite assembly in a culture subfolder.
            Write(Path.Combine(app, "AutoUpdate", "AutoPatcherV2.exe"), "old patcher");
            Write(Path.Combine(app, "AutoUpdate", "AutoPatcherLog.txt"), "kept");
            Write(Path.Combine(app, "AutoUpdate_New", "AutoPatcherV2.exe"), "new patcher");
            Write(Path.Combine(app, "AutoUpdate_New", "de", "AutoPatcherV2.resources.dll"), "satellite");

            // No client is installed here, so starting it fails and the launcher says so.
            Assert.Equal(0, RunLauncher(app, "MessageBoxForm=OK"));

            // After the run the new files are in place, the culture subfolder has been carried
            // over, the old log is kept and the new folder is removed.
            Assert.Equal("new patcher", File.ReadAllText(Path.Combine(app, "AutoUpdate", "AutoPatcherV2.exe")));
            Assert.True(File.Exists(Path.Combine(app, "AutoUpdate", "de", "AutoPatcherV2.resources.dll")));
            Assert.True(File.Exists(Path.Combine(app, "AutoUpdate", "AutoPatcherLog.txt")));
            Assert.False(Directory.Exists(Path.Combine(app, "AutoUpdate_New")));
        }

        [Fact]
        public void LauncherStartsTheClient()
        {
            string app = InstallLauncher();
            InstallClient(app);

            try
            {
                // With no answers the launcher runs directly. The check waits up to 30 s for the
                // .ran file, because the client is started and not waited for.
                Assert.Equal(0, RunLauncher(app));

                Assert.True(WaitFor(() => File.Exists(Path.Combine(app, "ValnoRelV3.ran"))));
            }
            finally
            {
                EndStartedPrograms();
            }
        }

        [Fact]
        public void MissingRuntimeIsInstalledBeforeTheClientStarts()
        {
            string app = InstallLauncher();
            InstallClient(app);
            // Reports an older runtime release than InstallLauncher set, so the prerequisite check
            // must offer the installer.
            RuntimeRelease(379893);
            // Stands in for the runtime's web installer: it records the newer release, as the installer does.
            StandIn(Path.Combine(app, "NDP462-KB3151802-Web.exe"), "printf '%s' '" + RuntimeValues(394802) + "' > '" + RuntimeValuesPath() + "'");

            try
            {
                // OK accepts the runtime install on the prerequisite dialog.
                Assert.Equal(0, RunLauncher(app, "PrerequisiteCheckView=OK"));

                Assert.True(WaitFor(() => File.Exists(Path.Combine(app, "ValnoRelV3.ran"))));
            }
            finally
            {
                EndStartedPrograms();
            }
        }

        [Fact]
        public void DecliningTheRuntimeFallsBackToTheOlderRelease()
        {
            int port = FreePort();
            string app = InstallLauncher();
            RuntimeRelease(379893);
            // Written after InstallLauncher, this config replaces its one and points both host
            // names at the content server's port.
            WriteClientConfig(app, "ClientName", "ilc-wsb", "URLScheme", "http", "ArcHostName", "127.0.0.1:" + port, "X5HostName", "127.0.0.1:" + port,
                "UpdateManifestPath", "/updates/UpdateManifest.xml", "ApplicationType", "WORKBENCH");
            string bin = Path.GetDirectoryName(typeof(AutoUpdater).Assembly.Location);
            foreach (string file in new[] { "Lanvivio.Common.Utilities.dll", "Microsoft.Practices.EnterpriseLibrary.dll", "AutoPatcherV2.exe", "AutoPatcherV2.exe.config" })
            {
                File.Copy(Path.Combine(bin, file), Path.Combine(app, file));
            }
            // The patcher's own folder is copied as well, because the fallback starts the patcher
            // from AutoUpdate.
            foreach (string file in Directory.GetFiles(Path.Combine(bin, "AutoUpdate")))
            {
                File.Copy(file, Path.Combine(Folder("app", "AutoUpdate"), Path.GetFileName(file)));
            }
            // The server seed offers 5.2 with no source URL and allows a fallback to build 4.9.1,
            // whose URL is on this server's port.
            string seed = Write(Path.Combine(Root, "server", "ServerSeed.xml"),
                "<serverSeed manifestPath=\"/updates/UpdateManifest.xml\"><updates>" +
                "<application type=\"WORKBENCH\" updateVersion=\"5.2\" mustUpdateVersion=\"5.0\" lastSupportedVersion=\"5.0\" sourceUrl=\"\" sourceUrlMsi=\"\" " +
                "lastReleaseSupportsFallback=\"true\" lastReleaseBuildNumber=\"4.9.1\" lastReleaseBuildUrl=\"http://127.0.0.1:" + port + "/updates/builds/4.9.1.zip\" />" +
                "</updates></serverSeed>");
            // The build is plain text: the test checks only that it is downloaded byte for byte,
            // not that it unpacks.
            Write(Path.Combine(Root, "server", "updates", "builds", "4.9.1.zip"), "fallback build");

            using (Process server = StartServer(port, seed))
            {
                try
                {
                    // Cancel declines the runtime and Yes accepts the fallback offer. The exit
                    // code is not checked.
                    RunLauncher(app, "PrerequisiteCheckView=Cancel", "MessageBoxForm=Yes");

                    Assert.Equal("fallback build", File.ReadAllText(Path.Combine(app, "AutoUpdate", "build.WORKBENCH.4.9.1.zip")));
                    // The patcher's command line, with NULs turned into spaces, must contain its
                    // path and a UserCulture argument.
                    Assert.True(WaitFor(() => StartedPrograms().Values.Any(command => command.Contains("AutoUpdate/AutoPatcherV2.exe UserCulture="))));
                }
                finally
                {
                    // The launched programs are ended before the server, and the server is waited
                    // for, so no process survives the test.
                    EndStartedPrograms();
                    server.Kill();
                    server.WaitForExit();
                }
            }
        }

        /// <summary>
        /// Copies the launcher and the libraries it loads into Root/app, with a client config and a
        /// registry that reports .NET 4.8, as on an installed client.
        /// </summary>
        private string InstallLauncher()
        {
            // Everything goes into one folder, because the launcher and the compiled host load
            // their libraries from it.
            string app = Folder("app");
            string bin = Path.GetDirectoryName(typeof(AutoUpdater).Assembly.Location);
            foreach (string file in new[] { "Lanvivio.InstallComponents.exe", "DotNetZip.dll", "System.Resources.Extensions.dll",
                "System.Memory.dll", "System.Buffers.dll", "System.Runtime.CompilerServices.Unsafe.dll", "System.Numerics.Vectors.dll" })
            {
                File.Copy(Path.Combine(bin, file), Path.Combine(app, file));
            }

            // Host names point at loopback, so any server request fails fast instead of leaving
            // the machine.
            WriteClientConfig(app, "ClientName", "ilc-wsb", "URLScheme", "http", "ArcHostName", "127.0.0.1", "X5HostName", "127.0.0.1");
            RuntimeRelease(528040);
            return app;
        }

        /// <summary>
        /// Puts the client beside the launcher: the real ILWSBClientV3.exe, which starts ValnoRelV3.exe,
        /// here a stand-in that leaves ValnoRelV3.ran.
        /// </summary>
        private void InstallClient(string app)
        {
            string bin = Path.GetDirectoryName(typeof(AutoUpdater).Assembly.Location);
            foreach (string file in new[] { "ILWSBClientV3.exe", "ILWSBClientV3.exe.config" })
            {
                File.Copy(Path.Combine(bin, file), Path.Combine(app, file));
            }
            // The script echoes its arguments into a .ran file beside itself. It uses dirname of
            // $0, so the file lands in the app folder whatever the working directory is.
            StandIn(Path.Combine(app, "ValnoRelV3.exe"), "echo \"$@\" > \"$(dirname \"$0\")/ValnoRelV3.ran\"");
        }

        private string RuntimeValuesPath()
        {
            // Under MONO_REGISTRY_PATH, Mono's file registry keeps each key as a folder holding
            // values.xml; this is the .NET Framework 4 full setup key under LocalMachine.
            return Path.Combine(Root, "registry", "LocalMachine", "software", "microsoft", "net framework setup", "ndp", "v4", "full", "values.xml");
        }

        private static string RuntimeValues(int release)
        {
            // Install=1 and Release are stored as int values, the shape the launcher's registry
            // read expects.
            return "<values><value name=\"Install\" type=\"int\">1</value><value name=\"Release\" type=\"int\">" + release + "</value></values>";
        }

        /// <summary>
        /// The .NET Framework 4 release the registry reports (528040 is 4.8, 394802 is 4.6.2, 379893 is 4.5.2).
        /// </summary>
        private void RuntimeRelease(int release)
        {
            Write(RuntimeValuesPath(), RuntimeValues(release));
        }

        /// <summary>
        /// An executable shell script under the name of a program the launcher starts.
        /// </summary>
        private static void StandIn(string path, string script)
        {
            Write(path, "#!/bin/sh\n" + script + "\n");
            // The chmod is waited for, so the script is executable before the launcher can start
            // it.
            using (Process chmod = Process.Start(new ProcessStartInfo("chmod", "+x \"" + path + "\"") { UseShellExecute = false }))
            {
                chmod.WaitForExit();
            }
        }

        /// <summary>
        /// Runs the copied launcher in its folder, with AppData under Root, and returns its exit code.
        /// With answers, the launcher's Main runs in a host that answers its dialogs (see LauncherHost).
        /// </summary>
        private int RunLauncher(string app, params string[] answers)
        {
            string program = "Lanvivio.InstallComponents.exe";
            if (answers.Length > 0)
            {
                // The host is built into the app folder because it loads the launcher from its own
                // BaseDirectory.
                CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", "System.Windows.Forms.dll" }, Path.Combine(app, "LauncherHost.exe"));
                parameters.GenerateExecutable = true;
                CompilerResults host = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, LauncherHost);
                // On failure the assertion message lists the compiler errors.
                Assert.False(host.Errors.HasErrors, string.Join("\n", host.Errors.Cast<CompilerError>()));
                // Answers are joined by single spaces with no quoting, so each one must be free of
                // spaces.
                program = "LauncherHost.exe " + string.Join(" ", answers);
            }
            ProcessStartInfo start = new ProcessStartInfo("mono", program);
            start.WorkingDirectory = app;
            start.UseShellExecute = false;
            // Mono places the user's AppData under XDG_CONFIG_HOME, so the launcher's AppData
            // writes stay under Root/appdata, and StartedPrograms finds the launched programs by
            // this same variable.
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Folder("appdata");
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(Root, "registry");
            // Maps Windows-style paths, including backslashes and differing case, onto the real
            // files.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";

            using (Process launcher = Process.Start(start))
            {
                // A launcher still waiting on an unanswered dialog is killed after 60 s, so the
                // test fails instead of hanging.
                if (!launcher.WaitForExit(60000))
                {
                    launcher.Kill();
                    throw new TimeoutException("The launcher did not end.");
                }
                return launcher.ExitCode;
            }
        }

        /// <summary>
        /// The command lines of the processes the launcher started that still run (they inherit its AppData).
        /// </summary>
        private Dictionary<int, string> StartedPrograms()
        {
            // Entries in /proc/<pid>/environ are NUL-separated. Including the trailing NUL stops a
            // longer value with the same prefix from matching.
            string mark = "XDG_CONFIG_HOME=" + Folder("appdata") + "\0";
            Dictionary<int, string> started = new Dictionary<int, string>();
            // Only numeric folders in /proc are processes.
            foreach (string folder in Directory.GetDirectories("/proc").Where(d => Path.GetFileName(d).All(char.IsDigit)))
            {
                try
                {
                    // Command-line arguments are NUL-separated too; an empty cmdline is skipped.
                    string command = File.ReadAllText(Path.Combine(folder, "cmdline")).Replace('\0', ' ');
                    // Processes can exit or be unreadable between listing and reading, so any
                    // failure simply leaves that process out.
                    if (command.Length > 0 && File.ReadAllText(Path.Combine(folder, "environ")).Contains(mark))
                    {
                        started[int.Parse(Path.GetFileName(folder))] = command;
                    }
                }
                catch (Exception)
                {
                }
            }
            return started;
        }

        private void EndStartedPrograms()
        {
            foreach (int id in StartedPrograms().Keys)
            {
                try
                {
                    // The process may already have exited, so a failed kill is ignored.
                    Process.GetProcessById(id).Kill();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The stand-in content server on port, serving the given seed, once it listens.
        /// </summary>
        private static Process StartServer(int port, string seed)
        {
            string bin = Path.GetDirectoryName(typeof(AutoUpdater).Assembly.Location);
            // The content server takes the port and the seed path as its arguments.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "ContentServer.exe") + "\" " + port + " \"" + seed + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            Process server = Process.Start(start);
            // Waits up to 30 s for a TCP connection to succeed; if none does, the server is killed
            // before the timeout is thrown.
            if (!WaitFor(() => Listens(port)))
            {
                server.Kill();
                throw new TimeoutException("The content server does not listen.");
            }
            return server;
        }

        private static bool Listens(int port)
        {
            try
            {
                // A successful connection means the server listens, and it is closed at once.
                using (new TcpClient("127.0.0.1", port))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // Tries up to 300 times, 100 ms apart, so the condition has about 30 s to become true.
            for (int i = 0; i < 300; i++)
            {
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return false;
        }

        private static ZipArchive ZipFile(string path)
        {
            // The caller disposes the archive, which writes the zip directory and closes the file.
            return new ZipArchive(File.Create(path), ZipArchiveMode.Create);
        }

        private static void Entry(ZipArchive zip, string name, string text)
        {
            // Disposing the writer closes the entry stream, which must happen before the next
            // entry is created in Create mode.
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open()))
            {
                writer.Write(text);
            }
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose a free port, and the listener is stopped so the caller
            // can bind or leave that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Answers GETs of path (any query) with body until disposed.
        /// </summary>
        private static HttpListener Serve(int port, string path, string body)
        {
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            // A background thread answers requests, so it never keeps the test process alive.
            // Disposing the listener makes GetContext throw, and the catch ends the loop quietly.
            new Thread(() =>
            {
                try
                {
                    while (server.IsListening)
                    {
                        HttpListenerContext context = server.GetContext();
                        byte[] bytes = Encoding.UTF8.GetBytes(body);
                        // Other paths get 404, but the body is still written, so only the status
                        // shows the mismatch.
                        context.Response.StatusCode = context.Request.Url.AbsolutePath == path ? 200 : 404;
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            return server;
        }
    }
}
