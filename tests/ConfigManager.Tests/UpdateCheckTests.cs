using System;
using Lanvivio.AutoUpdate;
using Lanvivio.Common.Utilities;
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
    }
}
