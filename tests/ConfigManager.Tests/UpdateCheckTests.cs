using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Lanvivio.AutoUpdate;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Lanvivio.MELTEVEL.CheckUpdate.UpdateForms;
using Xunit;

namespace ConfigManager.Tests
{
    /// <summary>
    /// The start-up check of the settings manager against the update manifest the server publishes.
    /// </summary>
    [Collection("Settings program")]
    public class UpdateCheckTests
    {
        private readonly SettingsProgram program;

        public UpdateCheckTests(SettingsProgram program)
        {
            this.program = program;
        }

        /// <summary>
        /// The manifest requires an update of this version, and the form that says so shows the
        /// server's forced-update message.
        /// </summary>
        [Fact]
        public void ServerManifestRequiresAnUpdateOfThisVersionWithItsMessage()
        {
            AutoUpdater updater = new AutoUpdater();

            UpdateData manifest = updater.GetManifestData();

            Assert.True(updater.IsMustUpdateVersion(new Version(CommonUtilities.GetProductVersion()), manifest));
            Assert.False(string.IsNullOrEmpty(CommonUtilities.MustUpdateVersion));
            using (MustUpdateForm form = new MustUpdateForm(updater))
            {
                Assert.Equal("This version is no longer supported. Install the new version to go on working.", form.Controls["labelMessage"].Text);
            }
            Assert.Contains("GET /updates/ILC-WSB/UpdateMessages.xml -> 200", program.ServerOutput);
        }

        /// <summary>
        /// With update checks on, the user agrees to the mandatory update but the updater cannot be
        /// started (it is not beside the program): the outdated version still does not open.
        /// </summary>
        [Fact]
        public void AgreedMandatoryUpdateThatCannotStartTheUpdaterStillEndsTheProgram()
        {
            string config = Path.Combine(program.Folder, "Config", "WSB.config");
            string stamp = Path.Combine(program.Folder, "Template.dat");
            string shipped = File.ReadAllText(config);
            string shippedStamp = File.ReadAllText(stamp);
            File.WriteAllText(config, shipped.Replace("<add key=\"AdminCheckForUpdates\" value=\"0\" />", "<add key=\"AdminCheckForUpdates\" value=\"1\" />"));
            File.WriteAllText(stamp, CRCAlgoritham.FileCRC(config).ToString());
            try
            {
                using (Process window = program.StartWindow(new StringBuilder()))
                {
                    try
                    {
                        ExecutionOptionsTests.Click("Upgrade", 10, 10);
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
            }
            finally
            {
                File.WriteAllText(config, shipped);
                File.WriteAllText(stamp, shippedStamp);
            }
        }
    }
}
