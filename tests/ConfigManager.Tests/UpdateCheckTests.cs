using System;
using Lanvivio.AutoUpdate;
using Lanvivio.Common.Utilities;
using Xunit;

namespace ConfigManager.Tests
{
    /// <summary>
    /// The start-up check of the settings manager against the update manifest the server publishes.
    /// </summary>
    [Collection("Settings program")]
    public class UpdateCheckTests
    {
        public UpdateCheckTests(SettingsProgram program)
        {
        }

        [Fact]
        public void ServerManifestRequiresAnUpdateOfThisVersion()
        {
            AutoUpdater updater = new AutoUpdater();

            UpdateData manifest = updater.GetManifestData();

            Assert.True(updater.IsMustUpdateVersion(new Version(CommonUtilities.GetProductVersion()), manifest));
            Assert.False(string.IsNullOrEmpty(CommonUtilities.MustUpdateVersion));
        }
    }
}
