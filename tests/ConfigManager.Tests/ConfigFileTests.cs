using System.IO;
using System.Linq;
using System.Xml.Linq;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.ConfigManagerUI.Presenters;
using Xunit;

namespace ConfigManager.Tests
{
    /// <summary>
    /// Export and import of the settings XML from the command line of ConfigManagerUIV2.exe.
    /// </summary>
    [Collection("Settings program")]
    public class ConfigFileTests
    {
        private readonly SettingsProgram program;

        public ConfigFileTests(SettingsProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void ExportWritesTheSavedSettingsToTheGivenFile()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            ProtectionPage page = new ProtectionPage();
            page.Presenter = new ProtectionPeriodOptionPresenter(page, main);
            page.ChangeAddDays(9);
            window.Apply(page.Presenter);
            string file = Path.Combine(program.Folder, "exported.xml");

            Assert.Equal(0, program.Run("MELTEVELExportConfigFile", file));

            Assert.Contains("Exported configurations to - " + file, program.Output);
            XElement protection = XDocument.Load(file).Root.Element("ProtectionPeriodOptions");
            Assert.Equal("9", protection.Element("AddDaysProtected").Value);
        }

        [Fact]
        public void ImportReplacesTheSettingsWithTheFileContents()
        {
            string file = Path.Combine(program.Folder, "imported.xml");
            new XElement("MELTEVELConfigOptions",
                new XElement("ExecutionOptions",
                    new XElement("LoginAttempts", "5"),
                    new XElement("ReLoginWaitPeriod", "2"),
                    new XElement("CheckForUpdates", "true"),
                    new XElement("UpdateFrequency", "14")),
                new XElement("DomainExclusionOptions",
                    new XElement("DomainsToExclude",
                        new XElement("Domain", new XAttribute("Name", "lender.example"))))).Save(file);

            Assert.Equal(0, program.Run("MELTEVELConfigFile", file));

            ExecutionOptions execution = program.Stored<ExecutionOptions>();
            Assert.Equal(5, execution.LoginAttempts);
            Assert.Equal(2, execution.ReLoginWaitPeriod);
            Assert.True(execution.CheckForUpdates);
            Assert.Equal(14, execution.UpdateFrequency);
            Assert.Equal(new[] { "LENDER.EXAMPLE" }, program.Stored<DomainExclusionOptions>().ExcludedEDomains);
        }

        [Fact]
        public void ImportWithAnInvalidDomainStopsWithTheSectionErrorAndSavesNothing()
        {
            File.Delete(SettingsProgram.AdapterFile);
            string file = Path.Combine(program.Folder, "invalid.xml");
            new XElement("MELTEVELConfigOptions",
                new XElement("DomainExclusionOptions",
                    new XElement("DomainsToExclude",
                        new XElement("Domain", new XAttribute("Name", "not a domain"))))).Save(file);

            Assert.Equal(1, program.Run("MELTEVELConfigFile", file));

            Assert.Contains("Error In Section 'DomainExclusionOptions'", program.Output);
            Assert.False(File.Exists(SettingsProgram.AdapterFile));
        }
    }
}
