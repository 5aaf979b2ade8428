/*
 * Runs the auto-updater against a local HTTP listener that serves an XML update manifest at the
 * address and path read from the business configuration, and checks what the updater derives from
 * it. The fixture switches the working directory to the updater assembly's folder before reading
 * that configuration, and restores the old directory on dispose. Each test sets the fixture's
 * Manifest text, creates a new updater, fetches the manifest through it and checks version
 * comparison, installer URLs and the error message raised when the listener answers 404.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Lanvivio.AutoUpdate;
using Lanvivio.Common.Utilities;
using Xunit;

namespace AutoUpdate.Tests
{
    /// <summary>
    /// Serves the update manifest at the address the shipped configuration names (URLScheme,
    /// ArcHostName, UpdateManifestPath). The configuration is read from Config/WSB.config below
    /// the working directory, as when a program is started from its own folder.
    /// </summary>
    public sealed class UpdateServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string previousDirectory;

        public UpdateServer()
        {
            previousDirectory = Environment.CurrentDirectory;
            // This must run before the configuration is read on the next lines, because those
            // reads depend on the working directory. The change applies to the whole process until
            // Dispose restores it.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(AutoUpdater).Assembly.Location);
            BaseUrl = BusinessConfiguration.GetConfigurationValue("URLScheme") + "://" + BusinessConfiguration.GetConfigurationValue("ArcHostName");
            ManifestPath = BusinessConfiguration.GetConfigurationValue("UpdateManifestPath");
            // HttpListener prefixes must end with a slash. The listener accepts every path under
            // the base URL, and Serve itself picks out the manifest path.
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            // The thread is a background thread, so a GetContext call that is still blocked does
            // not keep the test process alive after the tests end.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string BaseUrl { get; private set; }

        public string ManifestPath { get; private set; }

        /// <summary>
        /// The manifest body; null answers 404.
        /// </summary>
        public string Manifest { get; set; }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    // GetContext blocks until a request arrives. Closing the listener in Dispose
                    // makes it throw, and the loop then ends through the catch below.
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                // The property is read once, so the null check and the write below see the same
                // text even if a test replaces Manifest meanwhile.
                string manifest = Manifest;
                // Only the exact configured path gets the body. With a manifest set, a request for
                // any other path under BaseUrl still gets 404.
                if (manifest != null && context.Request.Url.AbsolutePath == ManifestPath)
                {
                    byte[] body = Encoding.UTF8.GetBytes(manifest);
                    context.Response.ContentType = "text/xml";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                // Close sends the response in both branches, including the 404 with its empty
                // body.
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
            Environment.CurrentDirectory = previousDirectory;
        }
    }

    /// <summary>
    /// One server is shared by all tests of the class. Each test sets Manifest before creating its
    /// updater, so the tests rely on running one at a time within the class.
    /// </summary>
    public class AutoUpdaterTests : IClassFixture<UpdateServer>
    {
        private readonly UpdateServer server;

        public AutoUpdaterTests(UpdateServer server)
        {
            this.server = server;
        }

        private static string Entry(string applicationType, string updateVersion, string mustUpdateVersion, string extra)
        {
            return "<ApplicationInfo><UpdateVersion>" + updateVersion + "</UpdateVersion>"
                + "<UpdateSourceUrl>http://updates.test/" + updateVersion + "/setup.exe</UpdateSourceUrl>"
                + "<UpdateSourceUrlMSI>http://updates.test/" + updateVersion + "/setup.msi</UpdateSourceUrlMSI>"
                + "<MustUpdateVersion>" + mustUpdateVersion + "</MustUpdateVersion>"
                + "<ApplicationType>" + applicationType + "</ApplicationType>" + extra + "</ApplicationInfo>";
        }

        private static string Manifest(params string[] entries)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><UpdateData><Application_Hierarchy>"
                + string.Concat(entries) + "</Application_Hierarchy></UpdateData>";
        }

        [Fact]
        public void NewerVersionInTheManifestIsOfferedWithItsInstaller()
        {
            server.Manifest = Manifest(Entry("", "9.2.0.0", "", "<VersionUpdateInfos>"
                + "<VersionUpdateInfo><From>6.0</From><UpdateInfoUrl>http://updates.test/from6</UpdateInfoUrl></VersionUpdateInfo>"
                + "<VersionUpdateInfo><From>5.0</From><UpdateInfoUrl>http://updates.test/from5</UpdateInfoUrl></VersionUpdateInfo>"
                + "</VersionUpdateInfos>"));
            AutoUpdater updater = new AutoUpdater();

            UpdateData manifest = updater.GetManifestData();

            Assert.True(updater.IsNewUpdateAvailable(new Version("5.5.0.0"), manifest));
            Assert.Equal(new Version("9.2.0.0"), updater.UpdateVersion);
            Assert.Equal("http://updates.test/9.2.0.0/setup.exe", updater.UpdateURL);
            Assert.Equal("http://updates.test/9.2.0.0/setup.msi", updater.UpdateMsi);
            Assert.Equal("http://updates.test/from5", updater.UpdateInfoUrl);
        }

        [Fact]
        public void NoUpdateWhenThisApplicationsEntryIsNotNewer()
        {
            server.Manifest = Manifest(Entry("OTHERAPP", "9.9.0.0", "", ""), Entry("", "5.5.0.0", "", ""));
            AutoUpdater updater = new AutoUpdater();

            Assert.False(updater.IsNewUpdateAvailable(new Version("5.5.0.0"), updater.GetManifestData()));
            Assert.Null(updater.UpdateVersion);
        }

        [Fact]
        public void UpdateIsMandatoryUpToAndIncludingTheMustUpdateBuild()
        {
            server.Manifest = Manifest(Entry("", "9.2.0.0", "5.5.3", ""));
            AutoUpdater updater = new AutoUpdater();
            UpdateData manifest = updater.GetManifestData();

            Assert.True(updater.IsMustUpdateVersion(new Version("5.5.3.0"), manifest));
            Assert.False(updater.IsMustUpdateVersion(new Version("5.5.4.0"), manifest));
        }

        [Fact]
        public void MissingManifestIsReportedAsUnreachableUpdatesServer()
        {
            // With no manifest text, the server answers every request with 404.
            server.Manifest = null;
            AutoUpdater updater = new AutoUpdater();

            // Assert.Throws<Exception> demands exactly the Exception type; a subclass thrown by
            // the updater would fail the test.
            Exception error = Assert.Throws<Exception>(() => updater.GetManifestData());

            Assert.Equal("The system was unable to connect to the updates server. Please contact administrator.", error.Message);
        }
    }
}
