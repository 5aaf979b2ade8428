extern alias installer;

using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using installer::Lanvivio.InstallComponents.Auto_Updater;
using Lanvivio.AutoUpdate.AutoPatcher.Properties;
using Xunit;

namespace SmallPrograms.Tests
{
    public class InstallComponentsTests : ProgramFolderTests
    {
        private const string Manifest =
            "<UpdateData><Application_Hierarchy>" +
            "<ApplicationInfo><ApplicationType>ADMIN</ApplicationType><UpdateVersion>9.0</UpdateVersion></ApplicationInfo>" +
            "<ApplicationInfo><ApplicationType>WORKBENCH</ApplicationType><UpdateVersion>5.2</UpdateVersion>" +
            "<UpdateSourceUrl>http://127.0.0.1/builds/5.2.zip</UpdateSourceUrl><VersionUpdateInfos>" +
            "<VersionUpdateInfo><From>5.1</From><UpdateInfoUrl>http://127.0.0.1/notes/from-5.1.html</UpdateInfoUrl></VersionUpdateInfo>" +
            "<VersionUpdateInfo><From>4.0</From><UpdateInfoUrl>http://127.0.0.1/notes/from-4.0.html</UpdateInfoUrl></VersionUpdateInfo>" +
            "</VersionUpdateInfos></ApplicationInfo>" +
            "</Application_Hierarchy></UpdateData>";

        [Fact]
        public void ServedManifestDecidesWhetherThereIsAnUpdate()
        {
            int port = FreePort();
            WriteClientConfig(Root, "URLScheme", "http", "ArcHostName", "127.0.0.1:" + port,
                "UpdateManifestPath", "/update/manifest.xml", "ApplicationType", "WORKBENCH");

            using (HttpListener server = Serve(port, "/update/manifest.xml", Manifest))
            {
                AutoUpdater updater = new AutoUpdater();

                Assert.True(updater.IsUpdateAvailable(new Version("5.1.7")));
                Assert.Equal(new Version("5.2"), updater.UpdateVersion);
                Assert.Equal("http://127.0.0.1/builds/5.2.zip", updater.UpdateURL);
                Assert.Equal("http://127.0.0.1/notes/from-5.1.html", updater.UpdateInfoUrl);
                Assert.False(updater.IsUpdateAvailable(new Version("5.2")));
            }
        }

        [Fact]
        public void UnreachableUpdateServerIsReported()
        {
            WriteClientConfig(Root, "URLScheme", "http", "ArcHostName", "127.0.0.1:" + FreePort(),
                "UpdateManifestPath", "/update/manifest.xml", "ApplicationType", "WORKBENCH");

            Exception error = Assert.Throws<Exception>(() => new AutoUpdater().IsUpdateAvailable(new Version("5.1")));

            Assert.Contains("unable to connect to the updates server", error.Message);
        }

        [Fact(Skip = "Mono's ServiceController.Close throws NotImplementedException, which ends ApplicationUpgradeView's update right after extraction (StopService).")]
        public void ComponentZipBesideTheLauncherUpdatesTheInstallation()
        {
            string app = InstallLauncher();
            File.WriteAllText(Path.Combine(app, "Lanvivio.AutoUpdate.dll"), "old build");
            using (ZipArchive zip = ZipFile(Path.Combine(app, "build.WORKBENCH.5.2.zip")))
            {
                Entry(zip, "Lanvivio.AutoUpdate.dll", "new build");
                Entry(zip, "Plugins/Extra.dll", "plugin");
                Entry(zip, "WSBIncrement.Config", "<configuration><appSettings><add key=\"NewFeature\" value=\"on\" /></appSettings></configuration>");
            }

            Assert.Equal(0, RunLauncher(app));

            Assert.Equal("new build", File.ReadAllText(Path.Combine(app, "Lanvivio.AutoUpdate.dll")));
            Assert.True(File.Exists(Path.Combine(app, "Plugins", "Extra.dll")));
            Assert.False(File.Exists(Path.Combine(app, "build.WORKBENCH.5.2.zip")));
            Assert.Contains("NewFeature", File.ReadAllText(Path.Combine(app, "Config", "WSB.config")));
            Assert.Equal(CRCAlgoritham.FileCRC(Path.Combine(app, "Config", "WSB.config")).ToString(), File.ReadAllText(Path.Combine(app, "Template.dat")));
        }

        [Fact]
        public void ComponentZipWithAnEntryOutsideTheBuildFolderIsNotApplied()
        {
            string app = InstallLauncher();
            File.WriteAllText(Path.Combine(app, "Lanvivio.AutoUpdate.dll"), "old build");
            using (ZipArchive zip = ZipFile(Path.Combine(app, "build.zip")))
            {
                Entry(zip, "Lanvivio.AutoUpdate.dll", "new build");
                Entry(zip, "../outside.dll", "escaped");
            }

            Assert.Equal(0, RunLauncher(app));

            Assert.Equal("old build", File.ReadAllText(Path.Combine(app, "Lanvivio.AutoUpdate.dll")));
            Assert.True(File.Exists(Path.Combine(app, "build.zip")));
            Assert.True(File.Exists(Path.Combine(Root, "appdata", "ILClient", "current", "Lanvivio.AutoUpdate.dll")));
            Assert.False(File.Exists(Path.Combine(Root, "appdata", "ILClient", "outside.dll")));
        }

        [Fact]
        public void NewPatcherFolderReplacesTheInstalledPatcher()
        {
            string app = InstallLauncher();
            Write(Path.Combine(app, "AutoUpdate", "AutoPatcherV2.exe"), "old patcher");
            Write(Path.Combine(app, "AutoUpdate", "AutoPatcherLog.txt"), "kept");
            Write(Path.Combine(app, "AutoUpdate_New", "AutoPatcherV2.exe"), "new patcher");
            Write(Path.Combine(app, "AutoUpdate_New", "de", "AutoPatcherV2.resources.dll"), "satellite");

            Assert.Equal(0, RunLauncher(app));

            Assert.Equal("new patcher", File.ReadAllText(Path.Combine(app, "AutoUpdate", "AutoPatcherV2.exe")));
            Assert.True(File.Exists(Path.Combine(app, "AutoUpdate", "de", "AutoPatcherV2.resources.dll")));
            Assert.True(File.Exists(Path.Combine(app, "AutoUpdate", "AutoPatcherLog.txt")));
            Assert.False(Directory.Exists(Path.Combine(app, "AutoUpdate_New")));
        }

        /// <summary>
        /// Copies the launcher and the libraries it loads into Root/app, with a client config and a
        /// registry that reports .NET 4.8, as on an installed client.
        /// </summary>
        private string InstallLauncher()
        {
            string app = Folder("app");
            string bin = Path.GetDirectoryName(typeof(AutoUpdater).Assembly.Location);
            foreach (string file in new[] { "Lanvivio.InstallComponents.exe", "DotNetZip.dll", "System.Resources.Extensions.dll",
                "System.Memory.dll", "System.Buffers.dll", "System.Runtime.CompilerServices.Unsafe.dll", "System.Numerics.Vectors.dll" })
            {
                File.Copy(Path.Combine(bin, file), Path.Combine(app, file));
            }

            WriteClientConfig(app, "ClientName", "ilc-wsb", "URLScheme", "http", "ArcHostName", "127.0.0.1", "X5HostName", "127.0.0.1");
            Write(Path.Combine(Root, "registry", "LocalMachine", "software", "microsoft", "net framework setup", "ndp", "v4", "full", "values.xml"),
                "<values><value name=\"Install\" type=\"int\">1</value><value name=\"Release\" type=\"int\">528040</value></values>");
            return app;
        }

        /// <summary>
        /// Runs the copied launcher in its folder, with AppData under Root, and returns its exit code.
        /// </summary>
        private int RunLauncher(string app)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "Lanvivio.InstallComponents.exe");
            start.WorkingDirectory = app;
            start.UseShellExecute = false;
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Folder("appdata");
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(Root, "registry");
            start.EnvironmentVariables["MONO_IOMAP"] = "all";

            using (Process launcher = Process.Start(start))
            {
                if (!launcher.WaitForExit(60000))
                {
                    launcher.Kill();
                    throw new TimeoutException("The launcher did not end.");
                }
                return launcher.ExitCode;
            }
        }

        private static ZipArchive ZipFile(string path)
        {
            return new ZipArchive(File.Create(path), ZipArchiveMode.Create);
        }

        private static void Entry(ZipArchive zip, string name, string text)
        {
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open()))
            {
                writer.Write(text);
            }
        }

        private static int FreePort()
        {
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
            new Thread(() =>
            {
                try
                {
                    while (server.IsListening)
                    {
                        HttpListenerContext context = server.GetContext();
                        byte[] bytes = Encoding.UTF8.GetBytes(body);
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
