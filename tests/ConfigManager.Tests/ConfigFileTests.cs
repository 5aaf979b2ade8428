/*
 * Drives the settings program from its command line through the shared SettingsProgram fixture.
 * Settings are first set on option pages and saved with the main window's Apply; the program then
 * runs with a switch and a file path, and its exit code, output and the written or stored options
 * are checked. Export writes the saved options as XML and import replaces them from such a file.
 * The round trip exports, imports back and exports again, comparing the two files entry by entry,
 * and a file with a bad section exits with 1 and saves nothing.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.PersistenceManager;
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
        /// <summary>
        /// Shared by every test in the collection, so these tests run one after another on the same
        /// folder and stored settings.
        /// </summary>
        private readonly SettingsProgram program;

        /// <summary>
        /// xUnit passes in the collection's shared fixture.
        /// </summary>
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
            // ChangeAddDays sets the value and raises the page's change event, which is how the
            // presenter learns of it.
            page.ChangeAddDays(9);
            window.Apply(page.Presenter);
            string file = Path.Combine(program.Folder, "exported.xml");

            // Exit code 0 is success; the output file path follows the switch as the second
            // argument.
            Assert.Equal(0, program.Run("MELTEVELExportConfigFile", file));

            Assert.Contains("Exported configurations to - " + file, program.Output);
            XElement protection = XDocument.Load(file).Root.Element("ProtectionPeriodOptions");
            // The 9 set on the page comes back from the exported element, so export writes what
            // Apply saved.
            Assert.Equal("9", protection.Element("AddDaysProtected").Value);
        }

        [Fact]
        public void ExportLeavesTheMailPasswordOut()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            EmailSetupPage mail = new EmailSetupPage();
            mail.Presenter = new EmailSetupOptionsPresenter(mail, main);
            mail.SmtpServer = "smtp.example.com";
            // The user address must pass the presenter's check before the password is set and
            // applied.
            Assert.True(mail.EnterUser("mailer@example.com").Status);
            mail.SmtpPassword = "Mail-2024";
            Assert.True(window.Apply(mail.Presenter).Status);
            string file = Path.Combine(program.Folder, "mail.xml");

            Assert.Equal(0, program.Run("MELTEVELExportConfigFile", file));

            // The password was applied and saved, yet its text must appear nowhere in the exported
            // file.
            Assert.DoesNotContain("Mail-2024", File.ReadAllText(file));
        }

        [Fact]
        public void ImportReplacesTheSettingsWithTheFileContents()
        {
            string file = Path.Combine(program.Folder, "imported.xml");
            // A file with only two sections; the import must still exit with 0.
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
            // The domain given in lower case is stored in upper case.
            Assert.Equal(new[] { "LENDER.EXAMPLE" }, program.Stored<DomainExclusionOptions>().ExcludedEDomains);
        }

        /// <summary>
        /// Settings changed on every page, with a service user signed in by client id and secret,
        /// are exported, imported from that file with the secret filled in by hand, and exported
        /// again: the second file is the first one, the values changed are still set, and the
        /// secret is saved encrypted and read back for the next sign-in.
        /// </summary>
        [Fact]
        public void ExportedSettingsImportBackAsTheyWere()
        {
            // The user signs in by client id and secret, so the import must keep the secret for
            // later sign-ins.
            const string ServiceUser = "sync.service@example.com", Secret = "n0rthbr1dge-s3cret";
            // Starting with no adapter file means only what this test saves is there.
            File.Delete(SettingsProgram.AdapterFile);
            string userFile = Path.Combine(program.Folder, "users.xml");
            XElement user = new XElement("User", new XAttribute("Id", ServiceUser), new XAttribute("ClientId", "northbridge-sync"), new XAttribute("ClientSecret", Secret));
            new XElement("MELTEVELConfigOptions", new XElement("UserManagementOptions", new XElement("Users", user))).Save(userFile);
            // The program output is the failure message, so a failed import shows what the program
            // printed.
            Assert.True(program.Run("MELTEVELConfigFile", userFile) == 0, program.Output);
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            // The execution page reads the configs beside the entry program, which the test
            // runner lacks: its process count is set on the option as the page sets it.
            ((ExecutionOptions)main.GetConfigOption(typeof(ExecutionOptions))).MaxConcurrentProcesses = 4;
            FileProcPage files = new FileProcPage();
            files.Presenter = new FileProcOptionsPresenter(files, main);
            files.CreateFolders = false;
            files.DeleteUploadLocalFiles = true;
            UserProcPage users = new UserProcPage();
            users.Presenter = new UserProcOptionsPresenter(users, main);
            users.DefaultRole = WorkspaceUserRoleType.REVIEWER;
            // Languages holds the list the presenter passed to AvailableLangauges; the first entry
            // is chosen.
            users.DefaultLangauage = users.Languages[0];
            users.SendAlertImmediate = true;
            RolePage roles = new RolePage();
            roles.Presenter = new RoleExclusionListPresenter(roles, main);
            roles.Exclude(WorkspaceUserRoleType.Encrypted);
            roles.Exclude(WorkspaceUserRoleType.IMX);
            DownloadPage downloads = new DownloadPage();
            downloads.Presenter = new FileDownloadOptionsPresenter(downloads, main);
            Assert.True(downloads.EnterDownloadFolder(program.Folder).Status);
            downloads.TickByteRange(false);
            InputPage input = new InputPage();
            input.Presenter = new InputOptionsPresenter(input, main);
            Assert.True(input.EnterInputFolder(program.Folder).Status);
            // The high-priority folder is created first, since an entered folder that does not
            // exist is refused.
            Assert.True(input.EnterHiPriorityFolder(Directory.CreateDirectory(Path.Combine(program.Folder, "urgent")).FullName).Status);
            input.EnterFileName("users.xml");
            OutputPage output = new OutputPage();
            output.Presenter = new OutputOptionsPresenter(output, main);
            Assert.True(output.EnterOutputFolder(program.Folder).Status);
            // The page keeps this option as an int, so the enum is cast.
            output.ValidOutputFileNameOption = (int)OutputOptions.FileName;
            output.InvalidOutputFileNameOption = InvalidOutputFileNameOptions.FileNameWithTimeStamp;
            output.RemoveOldFiles = true;
            output.RemoveOldFilesDays = 10;
            ArchivePage archive = new ArchivePage();
            archive.Presenter = new ArchiveOptionsPresenter(archive, main);
            Assert.True(archive.EnterArchiveFolder(program.Folder).Status);
            archive.RemoveOldFiles = true;
            archive.RemoveOldFilesDays = 15;
            EmailSetupPage mail = new EmailSetupPage();
            mail.Presenter = new EmailSetupOptionsPresenter(mail, main);
            mail.SmtpServer = "smtp.example.com";
            mail.SmtpPort = 587;
            Assert.True(mail.EnterSendFrom("alerts@example.com").Status);
            Assert.True(mail.EnterUser("mailer@example.com").Status);
            mail.SmtpPassword = "Mail-2024";
            NotificationPage events = new NotificationPage();
            events.Presenter = new EmailNotificationOptionsPresenter(events, main);
            events.OnStart = true;
            events.OnComplete = true;
            NoticePage completed = new NoticePage();
            completed.Presenter = new EmailCompleteNotifyPresenter(completed, main);
            completed.IncludeOutput = true;
            // Each presenter is applied on its own, and every Apply must report success.
            foreach (BaseConfigPresenter page in new BaseConfigPresenter[] { completed.Presenter, files.Presenter, users.Presenter, roles.Presenter, downloads.Presenter, input.Presenter, output.Presenter, archive.Presenter, mail.Presenter, events.Presenter })
            {
                Assert.True(window.Apply(page).Status);
            }
            string first = Path.Combine(program.Folder, "first.xml");
            string second = Path.Combine(program.Folder, "second.xml");

            Assert.Equal(0, program.Run("MELTEVELExportConfigFile", first));
            XDocument filled = XDocument.Load(first);
            // ReplaceAttributes removes every attribute the export wrote on the user and puts back
            // the original id, client id and secret, adding DMSAdmin as False.
            filled.Descendants("User").Single().ReplaceAttributes(user.Attributes(), new XAttribute("DMSAdmin", "False"));
            filled.Save(userFile);
            Assert.True(program.Run("MELTEVELConfigFile", userFile) == 0, program.Output);
            // The import's own success text confirms the second import saved the data.
            Assert.Contains("Data saved successfully", program.Output);
            Assert.Equal(0, program.Run("MELTEVELExportConfigFile", second));

            // Entries are compared rather than raw text, so an empty element matches whether
            // self-closed or not; order, attributes and text still must agree.
            Assert.Equal(Entries(first), Entries(second));
            ProcessingOptions processing = program.Stored<ProcessingOptions>();
            Assert.True(processing.DeleteUploadFile && processing.SendAlertImmediately);
            Assert.False(processing.CreateFoldersOption);
            Assert.Contains(WorkspaceUserRoleType.Encrypted, program.Stored<RoleExclusionOptions>().ExcludedRoles);
            EmailNotificationOptions notices = program.Stored<EmailNotificationOptions>();
            Assert.True(notices.OnJobInitiation && notices.OnSuccess);
            Assert.Equal(4, program.Stored<ExecutionOptions>().MaxConcurrentProcesses);
            Assert.True(program.Stored<EmailCompleteOptions>().IncludeOutputFile);
            Assert.False(program.Stored<FileDownloadOptions>().ByteRangeDownloadSupport);
            // Reads the adapter file straight from disk through PersistenceManager for the
            // fixture's user name, rather than through Stored.
            IAdapter saved = (IAdapter)new PersistenceManager(SettingsProgram.UserName).retrievePersistedData(SettingsProgram.AdapterFile);
            // On disk the secret is not its plain text, yet Stored gives the secret itself, so it
            // is saved transformed and read back.
            Assert.NotEqual(Secret, ((UserManagement)saved.GetConfigOption(typeof(UserManagement))).GetUserByID(ServiceUser).ClientSecret);
            Assert.Equal(Secret, program.Stored<UserManagement>().GetUserByID(ServiceUser).ClientSecret);
        }

        /// <summary>
        /// Each element of a settings file with its attributes and, for a leaf, its text (an empty
        /// element reads the same written either way).
        /// </summary>
        private static string[] Entries(string file)
        {
            // One string per element in document order: the name, each attribute after a space as
            // name="value", and for a leaf " = " and its text; an element AddDaysProtected holding
            // 9 gives AddDaysProtected = 9.
            return XDocument.Load(file).Descendants()
                .Select(e => e.Name + string.Concat(e.Attributes().Select(a => " " + a)) + (e.HasElements ? string.Empty : " = " + e.Value)).ToArray();
        }

        [Fact]
        public void ImportWithAnInvalidDomainStopsWithTheSectionErrorAndSavesNothing()
        {
            // With no adapter file beforehand, any file that appears afterwards could only come
            // from this import.
            File.Delete(SettingsProgram.AdapterFile);
            string file = Path.Combine(program.Folder, "invalid.xml");
            new XElement("MELTEVELConfigOptions",
                new XElement("DomainExclusionOptions",
                    new XElement("DomainsToExclude",
                        new XElement("Domain", new XAttribute("Name", "not a domain"))))).Save(file);

            // Exit code 1 marks the failed import, and the section name appears in the output.
            Assert.Equal(1, program.Run("MELTEVELConfigFile", file));

            Assert.Contains("Error In Section 'DomainExclusionOptions'", program.Output);
            Assert.False(File.Exists(SettingsProgram.AdapterFile));
        }
    }
}
