/*
 * Exercises the patcher's main window without showing it, by calling its steps directly on folders
 * under the test root. It covers finding the package for an application type, and the full backup,
 * uninstall, install and settings merge. A shell script named msiexec, placed first on PATH, logs
 * each argument list to a file and copies a prepared build folder into TARGETDIR. The test can
 * then check both the installer calls and the resulting install folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanvivio.AutoUpdate.AutoPatcher.Properties;
using Lanvivio.AutoUpdate.AutoUpdater;
using Xunit;

namespace SmallPrograms.Tests
{
    public class AutoPatcherTests : ProgramFolderTests
    {
        private readonly string install;
        private readonly string patcher;

        public AutoPatcherTests()
        {
            install = Folder("install");
            patcher = Folder("patcher");
        }

        [Fact]
        public void NoPackageInThePatcherFolderSaysThereIsNoUpdate()
        {
            using (NewMainWindow window = new NewMainWindow(install, "ilc-wsb", patcher, "5.1", "false"))
            {
                // With no package in the patcher folder, showing the window sets the no-update
                // status text, and the state still reads UpdateStarted.
                window.NewMainWindow_Shown(window, EventArgs.Empty);

                Assert.Equal(Resources.Patcher_UpdateNotAvailable, window.lblStatus.Text);
                Assert.Equal(NewMainWindow.State.UpdateStarted, window.patcherState);
            }
        }

        [Fact]
        public void PackageIsFoundByApplicationType()
        {
            // Both packages sit in one folder, so each window must choose by its application type.
            // The type matches regardless of case: ILC-WSB here and ilc-wsb elsewhere both find
            // the first package, and meltevel finds the second.
            Write(Path.Combine(patcher, "DALVIRIA-5.2.msi"), "package");
            Write(Path.Combine(patcher, "MELTEVEL-3.0.msi"), "package");

            using (NewMainWindow designer = new NewMainWindow(install, "ILC-WSB", patcher, "5.1", "false"))
            using (NewMainWindow service = new NewMainWindow(install, "meltevel", patcher, "3.0", "false"))
            using (NewMainWindow unknown = new NewMainWindow(install, "other", patcher, "1.0", "false"))
            {
                Assert.Equal("DALVIRIA-5.2.msi", Path.GetFileName(designer.VerifyBuild()));
                Assert.Equal("MELTEVEL-3.0.msi", Path.GetFileName(service.VerifyBuild()));
                // An unknown application type makes VerifyBuild throw a plain Exception;
                // Assert.Throws requires that exact type.
                Assert.Throws<Exception>(() => unknown.VerifyBuild());
            }
        }

        [Fact]
        public void PackageIsInstalledAndTheUsersSettingsAreCarriedOver()
        {
            // The user's current settings. ArcHostName is listed as must-use in the increment
            // file, so the build's value should win. DroppedKey is listed as removed, while
            // RequestTimeOut and OldKey are expected to keep the user's values.
            Write(Path.Combine(install, "Config", "WSB.config"), Settings(
                "ArcHostName", "customer.example", "RequestTimeOut", "300", "OldKey", "kept", "DroppedKey", "gone"));
            // Language keeps the user's value, while Theme is marked must-use in the build's own
            // config, so the build's value wins.
            Write(Path.Combine(install, "ILWSBClientV3.exe.config"), Settings("Language", "de-DE", "Theme", "Dark"));
            Write(Path.Combine(install, "Lanvivio.Old.dll"), "old build");
            // A non-binary file and a file under ILClient must survive the install; only the
            // top-level old .dll is expected to go.
            Write(Path.Combine(install, "readme.txt"), "not a binary");
            Write(Path.Combine(install, "ILClient", "cache.dll"), "user data");
            Write(Path.Combine(patcher, "DALVIRIA-5.2.msi"), "package");
            Write(Path.Combine(patcher, "WSBIncrement.Config"),
                "<configuration><appSettings /><mustUseAppSetting value=\"ArcHostName\" /><removedSetting value=\"DroppedKey\" /></configuration>");

            // What the package lays down when msiexec installs it.
            string build = Folder("build");
            Write(Path.Combine(build, "Config", "WSB.config"), Settings("ArcHostName", "new.example", "RequestTimeOut", "100", "NewKey", "fresh"));
            Write(Path.Combine(build, "ILWSBClientV3.exe.config"),
                Settings("Language", "en-US", "Theme", "Blue").Replace("</configuration>", "<mustUseAppSetting value=\"Theme\" /></configuration>"));
            Write(Path.Combine(build, "Lanvivio.New.dll"), "new build");
            InstallerOnPath(build);

            using (NewMainWindow window = new NewMainWindow(install, "ilc-wsb", patcher, "5.1", "false"))
            {
                // The steps run in order: find the package, back up, uninstall, install.
                // Pre_Install takes the package path that VerifyBuild returned.
                string package = window.VerifyBuild();
                window.SaveBackup_inAppdata();
                Assert.True(window.UninstallCurrentApp());
                window.Pre_Install(package);

                Assert.Equal(NewMainWindow.State.Completed, window.patcherState);
            }

            // The script appends one line per call, so the first line is the uninstall and the
            // second is the install into the install folder.
            string[] calls = File.ReadAllLines(Path.Combine(Root, "msiexec.log"));
            Assert.Equal("/X {C8986116-FDA2-4BB5-B1A1-DD78D2CCB01C} /qn", calls[0]);
            Assert.Equal("/i DALVIRIA-5.2.msi TARGETDIR=" + install + " QUIET=1 /qn", calls[1]);

            Assert.False(File.Exists(Path.Combine(install, "Lanvivio.Old.dll")));
            Assert.True(File.Exists(Path.Combine(install, "Lanvivio.New.dll")));
            Assert.True(File.Exists(Path.Combine(install, "readme.txt")));
            Assert.True(File.Exists(Path.Combine(install, "ILClient", "cache.dll")));

            // The merge traced: ArcHostName comes from the build (new.example), and the user's
            // RequestTimeOut of 300 beats the build's 100. OldKey is kept, the build's NewKey is
            // added and DroppedKey is gone.
            Dictionary<string, string> wsb = ReadSettings(Path.Combine(install, "Config", "WSB.config"));
            Assert.Equal("new.example", wsb["ArcHostName"]);
            Assert.Equal("300", wsb["RequestTimeOut"]);
            Assert.Equal("kept", wsb["OldKey"]);
            Assert.Equal("fresh", wsb["NewKey"]);
            Assert.False(wsb.ContainsKey("DroppedKey"));

            Dictionary<string, string> client = ReadSettings(Path.Combine(install, "ILWSBClientV3.exe.config"));
            Assert.Equal("de-DE", client["Language"]);
            Assert.Equal("Blue", client["Theme"]);

            // Both Template.dat copies must hold the CRC of the merged WSB.config as text.
            string crc = CRCAlgoritham.FileCRC(Path.Combine(install, "Config", "WSB.config")).ToString();
            Assert.Equal(crc, File.ReadAllText(Path.Combine(install, "Config", "Template.dat")));
            Assert.Equal(crc, File.ReadAllText(Path.Combine(install, "Template.dat")));
        }

        /// <summary>
        /// Puts a stand-in msiexec first on PATH: it logs its arguments and, for /i, copies the
        /// build folder into TARGETDIR.
        /// </summary>
        private void InstallerOnPath(string build)
        {
            // With the tools folder first on PATH, a process started by the name msiexec resolves
            // to this script.
            string tools = Folder("tools");
            string script = Write(Path.Combine(tools, "msiexec"),
                "#!/bin/sh\n" +
                "echo \"$*\" >> '" + Path.Combine(Root, "msiexec.log") + "'\n" +
                "for a in \"$@\"; do case \"$a\" in TARGETDIR=*) cp -R '" + build + "'/. \"${a#TARGETDIR=}\"/ ;; esac; done\n");
            // The script must be executable to be started through PATH.
            System.Diagnostics.Process.Start("chmod", "+x '" + script + "'").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", tools + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        /// <summary>
        /// Takes alternating keys and values; an odd count makes the last i + 1 index go out of
        /// range.
        /// </summary>
        private static string Settings(params string[] keysAndValues)
        {
            XElement appSettings = new XElement("appSettings");
            for (int i = 0; i < keysAndValues.Length; i += 2)
            {
                appSettings.Add(new XElement("add", new XAttribute("key", keysAndValues[i]), new XAttribute("value", keysAndValues[i + 1])));
            }
            return new XElement("configuration", appSettings).ToString();
        }

        private static Dictionary<string, string> ReadSettings(string path)
        {
            // Reads every add element in the file; a duplicate key makes ToDictionary throw.
            return XDocument.Load(path).Descendants("add").ToDictionary(a => (string)a.Attribute("key"), a => (string)a.Attribute("value"));
        }
    }
}
