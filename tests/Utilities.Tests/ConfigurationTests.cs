/*
 * Checks that configuration values are read from Config/WSB.config under the current working
 * folder, and that a copy whose contents no longer match the CRC kept in Template.dat is refused
 * with an error code. Each test changes Environment.CurrentDirectory and puts it back in finally.
 * The assembly-wide attribute turns off parallel tests because the working folder is shared by the
 * whole process.
 */
using System;
using System.IO;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Utilities.Tests
{
    /// <summary>
    /// The programs run with their own folder as the working folder, where Config/WSB.config and
    /// Template.dat are found first.
    /// </summary>
    public class ConfigurationTests
    {
        /// <summary>
        /// Base directory of the test run, which holds the shipped Config folder and Template.dat
        /// that both tests read.
        /// </summary>
        private static readonly string ProgramFolder = AppDomain.CurrentDomain.BaseDirectory;

        [Fact]
        public void ReadsAValueFromTheShippedConfig()
        {
            string previous = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = ProgramFolder;

                Assert.Equal("{0}://{1}/services", BusinessConfiguration.GetConfigurationValue("ArcServerURL"));
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }
        }

        [Fact]
        public void RefusesAConfigWhoseCrcDoesNotMatch()
        {
            string previous = Environment.CurrentDirectory;
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "Config"));
            try
            {
                // The copy differs from the shipped config in one address only, yet its CRC no
                // longer matches the number in the copied Template.dat, so resolving the config
                // path must throw.
                File.WriteAllText(Path.Combine(folder, "Config", "WSB.config"),
                    File.ReadAllText(Path.Combine(ProgramFolder, "Config", "WSB.config")).Replace("127.0.0.1:8642", "127.0.0.1:9999"));
                File.Copy(Path.Combine(ProgramFolder, "Template.dat"), Path.Combine(folder, "Template.dat"));
                Environment.CurrentDirectory = folder;

                ILCConfigurationException refused = Assert.Throws<ILCConfigurationException>(() => BusinessConfiguration.GetConfigurationFilePath());
                Assert.Equal("IL_1_1_99", refused.ErrorCode);
            }
            finally
            {
                Environment.CurrentDirectory = previous;
                // The temp folder is removed with its contents only after the working folder has
                // been moved back out of it.
                Directory.Delete(folder, true);
            }
        }
    }
}
