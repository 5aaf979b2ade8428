/*
 * Tests drive the cleanup utility through a scripted view. The presenter subscribes to the view's
 * events, and the tests raise those events with Next, Save and Restart to step through the cleanup
 * stages. The constructor builds a data tree and writes a client config whose storage path points
 * at it. That tree mixes cached files, logs, temporary mail-merge files, user documents, a
 * file-split folder and a mapping folder, and each test then checks which of them survive. The
 * presenter must be constructed before any event is raised, because the view's methods invoke the
 * event delegates without a null check.
 */
extern alias cleanup;

using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using cleanup::Lanvivio.Client.DALVIRIADataUtility;
using Xunit;

namespace SmallPrograms.Tests
{
    public class CleanupUtilityTests : ProgramFolderTests
    {
        private readonly string storage;
        private readonly string clientData;

        /// <summary>
        /// Each test gets a fresh tree, so the deletions made by one test never affect another.
        /// </summary>
        public CleanupUtilityTests()
        {
            storage = Folder("storage");
            clientData = Folder("storage", "ILClient");
            // Config keys and values alternate. The storage path setting aims the utility at the
            // folder built here, and the file-split name matches the "FileSplit" folder created
            // under the first profile.
            WriteClientConfig(Root, "ClientName", "ilc-wsb", "FileSplitFolderName", "FileSplit", "WSB_Storage_Path", storage);

            // Eleven files in all, which is the count the checksum test expects to remain. A full
            // cleanup keeps only the .docx, the file under the workspace's Reports folder and the
            // proxy config.
            Write(Path.Combine(clientData, "logfiles", "client.log"), "log");
            Write(Path.Combine(clientData, "config", "Proxy.config"), "<appSettings />");
            Write(Path.Combine(clientData, "alice", "WS1", "report.xls"), "cache");
            Write(Path.Combine(clientData, "alice", "WS1", "workspacelist.dat"), "cache");
            Write(Path.Combine(clientData, "alice", "WS1", "notes.docx"), "user file");
            Write(Path.Combine(clientData, "alice", "WS1", "MailMergeTemp", "merge.doc"), "temp");
            Write(Path.Combine(clientData, "alice", "WS1", "Reports", "kept.txt"), "user file");
            Write(Path.Combine(clientData, "alice", "FileSplit", "Reports", "r1.csv"), "report");
            // The second profile holds nothing but cache-type files, so the test expects its whole
            // folder to be removed.
            Write(Path.Combine(clientData, "bob", "WS2", "sync01.dat"), "cache");
            Write(Path.Combine(clientData, "bob", "WS2", "export.csv"), "cache");
            // This mapping file sits directly under storage, outside the client data folder, so
            // the test shows that cleanup also reaches this sibling folder.
            Write(Path.Combine(storage, "LM", "x", "map.tmp"), "link mapping");
        }

        [Fact]
        public void CleanupRemovesCachedDataAndKeepsUserFiles()
        {
            CleanupView view = new CleanupView();
            new CleanupUtilityViewPresenter(view);
            // Starting at Warning means the first Next moves to CleanupInfo, which fills in the
            // profile list, and the second Next runs the cleanup through to CleanupComplete.
            view.CurrentCleanupStage = CleanupStage.Warning;

            view.Next();
            Assert.Equal(CleanupStage.CleanupInfo, view.CurrentCleanupStage);
            // Only the user folders count as profiles; the logfiles and config folders must not
            // appear in this list.
            Assert.Equal(new[] { "alice", "bob" }, view.Profiles.OrderBy(p => p).ToArray());

            view.Next();
            Assert.Equal(CleanupStage.CleanupComplete, view.CurrentCleanupStage);

            // Each path is made relative by cutting the client data prefix plus one separator, and
            // backslashes are normalised. An ordinal sort puts ".../Reports/kept.txt" before
            // ".../notes.docx" because 'R' (0x52) sorts below 'n' (0x6E).
            string[] left = Directory.GetFiles(storage, "*", SearchOption.AllDirectories)
                .Select(f => f.Substring(clientData.Length + 1).Replace('\\', '/')).OrderBy(f => f, StringComparer.Ordinal).ToArray();
            Assert.Equal(new[] { "alice/WS1/Reports/kept.txt", "alice/WS1/notes.docx", "config/Proxy.config" }, left);
            Assert.False(Directory.Exists(Path.Combine(clientData, "bob")));
            Assert.False(Directory.Exists(Path.Combine(clientData, "logfiles")));
            Assert.False(Directory.Exists(Path.Combine(storage, "LM")));
        }

        [Fact]
        public void CleanupKeepsAProfileWhoseUserFilesAreOnlyInDeepFolders()
        {
            // The user file lies four levels below the profile folder, so a scan that looked only
            // one level deep would find no user file and wrongly drop the whole profile.
            string deep = Write(Path.Combine(clientData, "carol", "WS3", "Docs", "2020", "contract.docx"), "user file");
            // The job is run directly, with no view or presenter, so no stage handling takes part.
            CleanupJob job = new CleanupJob();

            job.CleanUpData();

            Assert.True(File.Exists(deep));
        }

        [Fact]
        public void SavingTheFailureLogWhereNoFolderExistsShowsTheError()
        {
            CleanupView view = new CleanupView();
            new CleanupUtilityViewPresenter(view);
            // Starting at CleanupInfo means a single Next runs the cleanup, after which the
            // failure log can be saved.
            view.CurrentCleanupStage = CleanupStage.CleanupInfo;
            view.Next();

            // The "missing" folder is never created, so the write must fail. The presenter is
            // expected to report that failure through ShowErrorMessage rather than throw, and to
            // leave no file behind.
            view.FileLocation = Path.Combine(Root, "missing", "failures.xls");
            view.Save();

            Assert.False(string.IsNullOrEmpty(view.ErrorShown));
            Assert.False(File.Exists(view.FileLocation));
        }

        [Fact]
        public void ConfigChangedAfterItsChecksumRemovesNothing()
        {
            // Appending one space changes the config's bytes, so its stored checksum no longer
            // matches. The job must then stop before deleting anything: IsJobCompleted stays false
            // and all eleven files remain.
            File.AppendAllText(Path.Combine(Root, "Config", "WSB.config"), " ");
            CleanupJob job = new CleanupJob();

            job.CleanUpData();

            Assert.False(job.IsJobCompleted);
            Assert.Equal(11, Directory.GetFiles(storage, "*", SearchOption.AllDirectories).Length);
        }

        /// <summary>
        /// The client and PrivoNo are copies of sleep under their process names; the client started
        /// by bare name from the working folder records the folder it was started in.
        /// </summary>
        [Fact]
        public void RestartEndsTheClientProcessesAndStartsTheClient()
        {
            // Two copies of /bin/sleep are started under the process names the restart must end.
            // With an argument of 60 seconds they outlive the test unless something kills them.
            string standIns = Folder("running");
            Process[] running = new[] { "ILWSBClient", "PrivoNo" }.Select(name =>
            {
                string path = Path.Combine(standIns, name);
                File.Copy("/bin/sleep", path);
                return Process.Start(new ProcessStartInfo(path, "60") { UseShellExecute = false });
            }).ToArray();
            string started = Path.Combine(Root, "started.txt");
            // The script writes pwd to a temporary file and then renames it, so the result file
            // appears all at once and the polling loop never reads a partial write.
            string client = Write(Path.Combine(Root, "ILWSBClient.exe"), "#!/bin/sh\npwd > '" + started + ".tmp' && mv '" + started + ".tmp' '" + started + "'\n");
            // The script needs the execute bit before the restart can start it.
            Process.Start("chmod", "+x '" + client + "'").WaitForExit();
            try
            {
                CleanupView view = new CleanupView();
                new CleanupUtilityViewPresenter(view);

                view.Restart();

                // Each sleeping process must have been ended by the restart within 5 seconds.
                Assert.All(running, p => Assert.True(p.WaitForExit(5000)));
                // Polls for the result file for up to 50 × 100 ms = 5 s, because the client is
                // started without being waited for.
                for (int i = 0; i < 50 && !File.Exists(started); i++)
                {
                    Thread.Sleep(100);
                }
                // The recorded working folder must equal the folder of the utility's assembly.
                Assert.Equal(Path.GetDirectoryName(typeof(CleanupUtilities).Assembly.Location), File.ReadAllText(started).Trim());
            }
            finally
            {
                // Kills whatever is still running, so that a failed assertion does not leave sleep
                // processes behind for a minute.
                foreach (Process p in running.Where(p => !p.HasExited))
                {
                    p.Kill();
                }
            }
        }

        /// <summary>
        /// Records the profile list and the last error message, and discards progress and error
        /// details. Next, Save and Restart simply raise the matching events.
        /// </summary>
        private class CleanupView : ICleanupUtilityView
        {
            public event EventHandler<EventArgs> MoveNextStage;

            public event EventHandler<EventArgs> RestartDALVIRIA;

            public event EventHandler<EventArgs> SaveErrors;

            public CleanupStage CurrentCleanupStage { get; set; }

            public string[] Profiles { get; private set; }

            /// <summary>
            /// The view interface only sets this list; it is copied into Profiles so the tests can
            /// read it back.
            /// </summary>
            public string[] UserProfiles
            {
                set { Profiles = value; }
            }

            /// <summary>
            /// Progress and error details are accepted and dropped, since no test inspects them.
            /// </summary>
            public int CleanupProgress
            {
                set { }
            }

            public DataTable ErrorDetails
            {
                set { }
            }

            public string FileLocation { get; set; }

            public string ErrorShown { get; private set; }

            public void ShowErrorMessage(string errorMessage)
            {
                ErrorShown = errorMessage;
            }

            public void Next()
            {
                MoveNextStage(this, EventArgs.Empty);
            }

            public void Save()
            {
                SaveErrors(this, EventArgs.Empty);
            }

            public void Restart()
            {
                RestartDALVIRIA(this, EventArgs.Empty);
            }
        }
    }
}
