using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.ConfigManagerUI;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using Xunit;

namespace ConfigManager.Tests
{
    /// <summary>
    /// Each option page as the main window joins it: the page's presenter on the main presenter,
    /// a change made on the page, Apply, and the option read back from the adapter file.
    /// </summary>
    [Collection("Settings program")]
    public class OptionPagesTests
    {
        private readonly SettingsProgram program;

        public OptionPagesTests(SettingsProgram program)
        {
            this.program = program;
        }

        private string NewFolder()
        {
            string folder = Path.Combine(program.Folder, Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void ManualProxyIsWrittenToTheProxyFileAndShownAgain()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            ProxyPage page = new ProxyPage();
            page.Presenter = new ProxySettingsPresenter(page, main);
            page.Load();

            page.ManualProxy = true;
            page.ProxyText = "proxy.example.local";
            page.ProxyPort = "8080";
            page.BasicProxy = true;

            Assert.True(window.Apply(page.Presenter).Status);
            Assert.Equal("proxy.example.local:8080", BusinessConfiguration.GetProxySettingConfigValue("ProxyIp"));
            Assert.Equal("BASIC", BusinessConfiguration.GetProxySettingConfigValue("ProxyAuthenticationTypes"));

            ProxyPage reopened = new ProxyPage();
            reopened.Presenter = new ProxySettingsPresenter(reopened, main);
            reopened.Load();
            Assert.True(reopened.ManualProxy);
            Assert.Equal("proxy.example.local", reopened.ProxyText);
            Assert.Equal("8080", reopened.ProxyPort);
        }

        [Fact]
        public void InputFoldersAndFileNameAreSaved()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            InputPage page = new InputPage();
            page.Presenter = new InputOptionsPresenter(page, main);
            string input = NewFolder();
            string hiPriority = NewFolder();

            Assert.True(page.EnterInputFolder(input).Status);
            Assert.True(page.EnterHiPriorityFolder(hiPriority).Status);
            page.EnterFileName("users.xml");

            Assert.True(window.Apply(page.Presenter).Status);
            InputXMLOptions stored = program.Stored<InputXMLOptions>();
            Assert.Equal(input, stored.InputXMLPath);
            Assert.Equal(hiPriority, stored.HiPriorityXMLPath);
            Assert.Equal("users.xml", stored.InputXMLName);
        }

        [Fact]
        public void MissingInputFolderIsRefusedAndTheOldFolderKept()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            InputPage page = new InputPage();
            page.Presenter = new InputOptionsPresenter(page, main);
            string input = NewFolder();
            page.EnterInputFolder(input);

            StatusEventArgs refused = page.EnterInputFolder(Path.Combine(program.Folder, "no-such-folder"));

            Assert.False(refused.Status);
            Assert.False(string.IsNullOrEmpty(refused.Message));
            StatusEventArgs applied = window.Apply(page.Presenter);
            Assert.False(applied.Status);
            Assert.Equal(refused.Message, applied.Message);
            Assert.Equal(input, program.Stored<InputXMLOptions>().InputXMLPath);
        }

        [Fact]
        public void OutputFolderNamingAndCleanUpAreSaved()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            OutputPage page = new OutputPage();
            page.Presenter = new OutputOptionsPresenter(page, main);
            string output = NewFolder();

            Assert.True(page.EnterOutputFolder(output).Status);
            page.ValidOutputFileNameOption = (int)OutputOptions.FileName;
            page.InvalidOutputFileNameOption = InvalidOutputFileNameOptions.FileNameWithTimeStamp;
            page.RemoveOldFiles = true;
            page.RemoveOldFilesDays = 10;

            Assert.True(window.Apply(page.Presenter).Status);
            OutputXMLOptions stored = program.Stored<OutputXMLOptions>();
            Assert.Equal(output, stored.OutputXMLPath);
            Assert.Equal(OutputOptions.FileName, stored.ValidOutputStaticOption);
            Assert.True(stored.OutputRemoveOld);
            Assert.Equal(10, stored.OutputRemoveOldDays);
        }

        [Fact]
        public void StaticOutputNameWithInvalidCharactersIsRefusedOnApply()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            OutputPage page = new OutputPage();
            page.Presenter = new OutputOptionsPresenter(page, main);
            page.EnterOutputFolder(NewFolder());

            page.ValidOutputFileNameOption = (int)OutputOptions.NotSet;
            page.ValidStaticOutputFileName = "valid/output";
            page.InvalidOutputFileNameOption = InvalidOutputFileNameOptions.FileNameWithTimeStamp;

            StatusEventArgs applied = window.Apply(page.Presenter);
            Assert.False(applied.Status);
            Assert.Equal(page.Errors["OutputFile"], applied.Message);
        }

        [Fact]
        public void ArchiveFolderAndRetentionAreSaved()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            ArchivePage page = new ArchivePage();
            page.Presenter = new ArchiveOptionsPresenter(page, main);
            string archive = NewFolder();

            Assert.True(page.EnterArchiveFolder(archive).Status);
            page.RemoveOldFiles = true;
            page.RemoveOldFilesDays = 15;

            Assert.True(window.Apply(page.Presenter).Status);
            ArchiveOptions stored = program.Stored<ArchiveOptions>();
            Assert.Equal(archive, stored.ArchiveDirectory);
            Assert.True(stored.ArchiveRemoveOld);
            Assert.Equal(15, stored.ArchiveRemoveOldDays);
        }

        [Fact]
        public void EmptyArchiveFolderIsRefused()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            ArchivePage page = new ArchivePage();
            page.Presenter = new ArchiveOptionsPresenter(page, main);

            StatusEventArgs refused = page.EnterArchiveFolder(string.Empty);

            Assert.False(refused.Status);
            Assert.False(string.IsNullOrEmpty(refused.Message));
            Assert.False(window.Apply(page.Presenter).Status);
        }

        [Fact]
        public void FileProcessingChoicesAreSaved()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            FileProcPage page = new FileProcPage();
            page.Presenter = new FileProcOptionsPresenter(page, main);

            page.CreateFolders = false;
            page.DeleteUploadLocalFiles = true;

            Assert.True(window.Apply(page.Presenter).Status);
            ProcessingOptions stored = program.Stored<ProcessingOptions>();
            Assert.False(stored.CreateFoldersOption);
            Assert.True(stored.DeleteUploadFile);
        }

        [Fact]
        public void DefaultRoleLanguageAndAlertForNewUsersAreSaved()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            UserProcPage page = new UserProcPage();
            page.Presenter = new UserProcOptionsPresenter(page, main);
            string german = LanguagePreferences.GetLocalizedUserLanguage(UserLanguage.German);
            Assert.Contains(WorkspaceUserRoleType.DataRoom, page.AllRoles);
            Assert.Contains(german, page.Languages);

            page.DefaultRole = WorkspaceUserRoleType.DataRoom;
            page.DefaultLangauage = german;
            page.SendAlertImmediate = true;

            Assert.True(window.Apply(page.Presenter).Status);
            ProcessingOptions stored = program.Stored<ProcessingOptions>();
            Assert.Equal(WorkspaceUserRoleType.DataRoom, stored.DefaultParticipantRole);
            Assert.Equal(UserLanguage.German, stored.DefaultLanguagePreference);
            Assert.True(stored.SendAlertImmediately);
        }

        [Fact]
        public void TurningOnGroupDeletionSelectsEveryGroupTypeAndBlankAttributeValuesAreDropped()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            GroupProcPage page = new GroupProcPage();
            page.Presenter = new GroupProcOptionsPresenter(page, main);

            page.RemoveEmptyGroups = true;
            page.ChangeDeleteGroup();
            page.GroupReconcileSettings.ReconcileType = GroupReconciliationTypes.Attributes;
            page.GroupReconcileSettings.First.AttributeLabel = "Region";
            page.GroupReconcileSettings.First.AttributeValues = new List<string> { "EMEA", string.Empty, "APAC" };

            Assert.True(page.RemoveWorkspaceGroups && page.RemoveBuyerGroups && page.RemoveCollabGroups);
            Assert.True(window.Apply(page.Presenter).Status);
            ProcessingOptions stored = program.Stored<ProcessingOptions>();
            Assert.True(stored.DeleteGroupOption && stored.WorkspaceGroup && stored.BuyerGroup && stored.CollaborationGroup);
            Assert.Equal(GroupReconciliationTypes.Attributes, stored.GroupReconcileSettings.ReconcileType);
            Assert.Equal(new[] { "EMEA", "APAC" }, stored.GroupReconcileSettings.First.AttributeValues);
        }

        [Fact]
        public void ExcludedRoleLeavesTheRoleListAndIsSaved()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            RolePage page = new RolePage();
            page.Presenter = new RoleExclusionListPresenter(page, main);

            page.Exclude(WorkspaceUserRoleType.IMX);

            Assert.Contains(WorkspaceUserRoleType.IMX, page.ExcludedRoles);
            Assert.DoesNotContain(WorkspaceUserRoleType.IMX, page.AllRoles);
            Assert.True(window.Apply(page.Presenter).Status);
            Assert.Contains(WorkspaceUserRoleType.IMX, program.Stored<RoleExclusionOptions>().ExcludedRoles);
        }

        [Fact]
        public void ExcludedDomainIsSavedInUpperCase()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            DomainPage page = new DomainPage();
            page.Presenter = new DomainExclusionListPresenter(page, main);

            Assert.True(page.Add("partner.example").Status);

            Assert.Contains("PARTNER.EXAMPLE", page.ExcludedDomains);
            Assert.True(window.Apply(page.Presenter).Status);
            Assert.Contains("PARTNER.EXAMPLE", program.Stored<DomainExclusionOptions>().ExcludedEDomains);
        }

        [Fact]
        public void RemovingADomainSavesAFileWithNothingAfterTheSettings()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            DomainPage page = new DomainPage();
            page.Presenter = new DomainExclusionListPresenter(page, main);
            Assert.True(page.Add("retired-partner.example").Status);
            Assert.True(window.Apply(page.Presenter).Status);

            Assert.True(page.Remove("RETIRED-PARTNER.EXAMPLE").Status);
            Assert.True(window.Apply(page.Presenter).Status);

            using (FileStream file = File.OpenRead(SettingsProgram.AdapterFile))
            {
                new BinaryFormatter().Deserialize(file);
                Assert.Equal(file.Length, file.Position);
            }
        }

        [Fact]
        public void DomainWithSpacesIsRefused()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            DomainPage page = new DomainPage();
            page.Presenter = new DomainExclusionListPresenter(page, main);

            StatusEventArgs refused = page.Add("not a domain");

            Assert.False(refused.Status);
            Assert.False(string.IsNullOrEmpty(refused.Message));
            Assert.DoesNotContain("NOT A DOMAIN", page.ExcludedDomains);
            Assert.False(window.Apply(page.Presenter).Status);
        }

        [Fact]
        public void ReplacementCharacterForGroupNamesIsSaved()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            UnsupportedCharsPage page = new UnsupportedCharsPage();
            page.Presenter = new UnsupportedCharactersSettingsViewPresenter(page, main);

            page.EnableReplaceOrRemoveInvalidCharacter = true;
            Assert.True(page.EnterGroupReplacement("-").Status);

            Assert.True(window.Apply(page.Presenter).Status);
            UnsupportedCharsSettings stored = program.Stored<UnsupportedCharsSettings>();
            Assert.True(stored.IsReplaceOrRemoveInvalidChars);
            Assert.Equal("-", stored.GroupNameReplacementChar);
        }

        [Fact]
        public void ReplacementCharacterThatIsItselfNotAllowedInNamesIsRefused()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            UnsupportedCharsPage page = new UnsupportedCharsPage();
            page.Presenter = new UnsupportedCharactersSettingsViewPresenter(page, main);

            StatusEventArgs refused = page.EnterUserNameReplacement("@");

            Assert.False(refused.Status);
            Assert.False(string.IsNullOrEmpty(refused.Message));
            Assert.Equal(refused.Message, page.ValidationErrors);
        }

        [Fact]
        public void ProtectionDaysAreSaved()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            ProtectionPage page = new ProtectionPage();
            page.Presenter = new ProtectionPeriodOptionPresenter(page, main);

            page.ChangeAddDays(5);
            page.ChangeRemoveDays(2);

            Assert.True(window.Apply(page.Presenter).Status);
            ProtectionPeriodOptions stored = program.Stored<ProtectionPeriodOptions>();
            Assert.Equal(5, stored.AddDaysProtected);
            Assert.Equal(2, stored.RemoveDaysProtected);
        }

        /// <summary>
        /// The page shows the stored byte range choice (on by default); unticking it is saved and
        /// shown again when the settings are opened anew.
        /// </summary>
        [Fact]
        public void DownloadFolderAndByteRangeChoiceAreSaved()
        {
            File.Delete(SettingsProgram.AdapterFile);
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            DownloadPage page = new DownloadPage();
            page.Presenter = new FileDownloadOptionsPresenter(page, main);
            string downloads = NewFolder();
            Assert.True(page.ByteRangeDownloadSupport);

            Assert.True(page.EnterDownloadFolder(downloads).Status);
            page.TickByteRange(false);

            Assert.True(window.Apply(page.Presenter).Status);
            GARRORIX.AdminSettings.Platform.ObjectImplementation.Options.FileDownloadOptions stored = program.Stored<GARRORIX.AdminSettings.Platform.ObjectImplementation.Options.FileDownloadOptions>();
            Assert.Equal(downloads, stored.FileDownloadPath);
            Assert.False(stored.ByteRangeDownloadSupport);
            DownloadPage reopened = new DownloadPage();
            reopened.Presenter = new FileDownloadOptionsPresenter(reopened, MainWindow.Open(out window));
            Assert.False(reopened.ByteRangeDownloadSupport);
        }

        [Fact]
        public void MissingDownloadFolderIsRefused()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            DownloadPage page = new DownloadPage();
            page.Presenter = new FileDownloadOptionsPresenter(page, main);

            StatusEventArgs refused = page.EnterDownloadFolder(Path.Combine(program.Folder, "no-such-folder"));

            Assert.False(refused.Status);
            Assert.False(window.Apply(page.Presenter).Status);
        }

        [Fact]
        public void SmtpSettingsAreSaved()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            EmailSetupPage page = new EmailSetupPage();
            page.Presenter = new EmailSetupOptionsPresenter(page, main);

            page.SmtpServer = "smtp.example.com";
            page.SmtpPort = 587;
            Assert.True(page.EnterSendFrom("alerts@example.com").Status);
            Assert.True(page.EnterUser("mailer@example.com").Status);
            page.SmtpPassword = "Mail-2024";

            Assert.True(window.Apply(page.Presenter).Status);
            EmailSetupOptions stored = program.Stored<EmailSetupOptions>();
            Assert.Equal("smtp.example.com", stored.SmtpServer);
            Assert.Equal(587, stored.SmtpPort);
            Assert.Equal("alerts@example.com", stored.SendFrom);
            Assert.Equal("mailer@example.com", stored.UserId);
        }

        [Fact]
        public void SenderThatIsNotAnEmailAddressIsRefused()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            EmailSetupPage page = new EmailSetupPage();
            page.Presenter = new EmailSetupOptionsPresenter(page, main);

            StatusEventArgs refused = page.EnterSendFrom("alerts at example");

            Assert.False(refused.Status);
            Assert.False(string.IsNullOrEmpty(refused.Message));
        }

        [Fact]
        public void NotificationContactIsAddedAndSaved()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            NotificationListPage page = new NotificationListPage();
            page.Presenter = new NotificationEmailListPresenter(page, main);

            StatusEventArgs added = page.Add("Ana Lopez", "ana.lopez@example.com");

            Assert.True(added.Status);
            Assert.Contains(page.Contacts, c => c.Email == "ana.lopez@example.com");
            Assert.True(window.Apply(page.Presenter).Status);
            Assert.Contains(program.Stored<NotificationEMailListOptions>().EMailList, d => d.emailAddress == "ana.lopez@example.com" && d.name == "Ana Lopez");
        }

        [Fact]
        public void NotificationContactWithoutValidEmailIsRefused()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            NotificationListPage page = new NotificationListPage();
            page.Presenter = new NotificationEmailListPresenter(page, main);

            StatusEventArgs refused = page.Add("Ben Okafor", "ben.okafor");

            Assert.False(refused.Status);
            Assert.False(string.IsNullOrEmpty(refused.Message));
            Assert.DoesNotContain(page.Contacts, c => c.Email == "ben.okafor");
        }

        [Fact]
        public void NotificationContactEditWithoutValidEmailKeepsTheContact()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            NotificationListPage page = new NotificationListPage();
            page.Presenter = new NotificationEmailListPresenter(page, main);
            Assert.True(page.Add("Carla Diaz", "carla.diaz@example.com").Status);

            StatusEventArgs refused = page.Update(page.Contacts.Single(c => c.Email == "carla.diaz@example.com"), "Carla Diaz", "carla.diaz");

            Assert.False(refused.Status);
            Assert.True(window.Apply(page.Presenter).Status);
            Assert.Contains(program.Stored<NotificationEMailListOptions>().EMailList, d => d.emailAddress == "carla.diaz@example.com" && d.name == "Carla Diaz");
        }

        [Fact]
        public void NotificationEventsAndTheStartAndCompletionMessagesAreSaved()
        {
            MainWindow window;
            MainOptionsPresenter main = MainWindow.Open(out window);
            NotificationPage events = new NotificationPage();
            events.Presenter = new EmailNotificationOptionsPresenter(events, main);
            NoticePage started = new NoticePage();
            started.Presenter = new EmailInitiateNotifyPresenter(started, main);
            NoticePage completed = new NoticePage();
            completed.Presenter = new EmailCompleteNotifyPresenter(completed, main);

            events.OnStart = true;
            events.OnComplete = true;
            started.Subject = "Sync started";
            started.Body = "The user sync has started.";
            completed.Subject = "Sync finished";
            completed.IncludeOutput = true;

            Assert.True(window.Apply(events.Presenter).Status);
            Assert.True(window.Apply(started.Presenter).Status);
            Assert.True(window.Apply(completed.Presenter).Status);
            EmailNotificationOptions storedEvents = program.Stored<EmailNotificationOptions>();
            Assert.True(storedEvents.OnJobInitiation && storedEvents.OnSuccess);
            EmailInitiateOptions storedStart = program.Stored<EmailInitiateOptions>();
            Assert.Equal("Sync started", storedStart.Subject);
            Assert.Equal("The user sync has started.", storedStart.Body);
            EmailCompleteOptions storedComplete = program.Stored<EmailCompleteOptions>();
            Assert.Equal("Sync finished", storedComplete.Subject);
            Assert.True(storedComplete.IncludeOutputFile);
        }

        /// <summary>
        /// Where the adapter file cannot be written (a folder holds its name), both saves say so.
        /// </summary>
        [Fact]
        public void SavingWhereTheAdapterFileCannotBeWrittenReportsFailure()
        {
            string folder = NewFolder();
            Directory.CreateDirectory(Path.Combine(folder, "GARRORIXAdapter.dat"));
            AdapterProvider provider = new AdapterProvider();
            provider.ConfigFilePath = folder + Path.DirectorySeparatorChar;
            provider.SetAdapterType(AdapterType.File, SettingsProgram.UserName);

            Assert.False(provider.SaveChanges(new ProtectionPeriodOptions(), SettingsProgram.UserName));
            Assert.False(provider.SaveChanges());
        }
    }

    internal sealed class ProxyPage : Page, IProxySettingsView
    {
        private enum Mode { None, Browser, Script, Manual }

        private Mode mode;

        public event EventHandler<StatusEventArgs> LoadProxy;

        public ProxyPage()
        {
            ProxyID = string.Empty;
            ProxyPassword = string.Empty;
            ProxyURL = string.Empty;
            ProxyText = string.Empty;
            ProxyPort = string.Empty;
        }

        public void Load()
        {
            LoadProxy(this, null);
        }

        public void UpdateProxyOptionsVisibility()
        {
        }

        public string ViewTitle
        {
            set { }
        }

        // The three modes are radio buttons of one group: choosing one clears the others.
        public bool UseIESettings
        {
            get { return mode == Mode.Browser; }
            set { Choose(Mode.Browser, value); }
        }

        public bool UseProxyURL
        {
            get { return mode == Mode.Script; }
            set { Choose(Mode.Script, value); }
        }

        public bool ManualProxy
        {
            get { return mode == Mode.Manual; }
            set { Choose(Mode.Manual, value); }
        }

        private void Choose(Mode chosen, bool value)
        {
            if (value)
            {
                mode = chosen;
            }
            else if (mode == chosen)
            {
                mode = Mode.None;
            }
        }

        public bool ProxyAuthenticated { get; set; }
        public string ProxyID { get; set; }
        public string ProxyPassword { get; set; }
        public bool ProxyUnAuthenticated { get; set; }
        public string ProxyURL { get; set; }
        public string ProxyText { get; set; }
        public string ProxyPort { get; set; }
        public bool BasicProxy { get; set; }
        public bool NTLMProxy { get; set; }
    }

    internal sealed class InputPage : Page, IInputOptionsView
    {
        public event EventHandler<StatusEventArgs> NewInputPath;
        public event EventHandler<StatusEventArgs> NewInputFile;
        public event EventHandler<StatusEventArgs> NewHiPriorityPath;

        public string ViewTitle
        {
            set { }
        }

        public string InputFileName { get; set; }
        public string InputFilePath { get; set; }
        public string HiPriorityPath { get; set; }

        public string InputPathError
        {
            set { Errors["InputPath"] = value; }
        }

        public string InputFileError
        {
            set { Errors["InputFile"] = value; }
        }

        public string HiPriorityPathError
        {
            set { Errors["HiPriorityPath"] = value; }
        }

        public StatusEventArgs EnterInputFolder(string path)
        {
            InputFilePath = path;
            return Raise(NewInputPath, "InputPath");
        }

        public StatusEventArgs EnterHiPriorityFolder(string path)
        {
            HiPriorityPath = path;
            return Raise(NewHiPriorityPath, "HiPriorityPath");
        }

        public StatusEventArgs EnterFileName(string name)
        {
            InputFileName = name;
            return Raise(NewInputFile, "InputFile");
        }
    }

    internal sealed class OutputPage : Page, IOutputOptionsView
    {
        public event EventHandler<StatusEventArgs> NewOutputPath;
        public event EventHandler<StatusEventArgs> NewOutputFile;
        public event EventHandler<StatusEventArgs> NewInvalidOutputFile;

        public string ViewTitle
        {
            set { }
        }

        private string outputFilePath = string.Empty;
        private string validStaticOutputFileName = string.Empty;
        private string invalidStaticOutputFileName = string.Empty;

        // Text boxes: a null value shows as empty text.
        public string OutputFilePath
        {
            get { return outputFilePath; }
            set { outputFilePath = value ?? string.Empty; }
        }

        public string ValidStaticOutputFileName
        {
            get { return validStaticOutputFileName; }
            set { validStaticOutputFileName = value ?? string.Empty; }
        }

        public string InvalidStaticOutputFileName
        {
            get { return invalidStaticOutputFileName; }
            set { invalidStaticOutputFileName = value ?? string.Empty; }
        }

        public bool RemoveOldFiles { get; set; }
        public int RemoveOldFilesDays { get; set; }
        public int ValidOutputFileNameOption { get; set; }
        public InvalidOutputFileNameOptions InvalidOutputFileNameOption { get; set; }

        public string OutputPathError
        {
            set { Errors["OutputPath"] = value; }
        }

        public string OutputFileError
        {
            set { Errors["OutputFile"] = value; }
        }

        public string OutputOldDaysError
        {
            set { Errors["OutputOldDays"] = value; }
        }

        public string OutputInvalidFileError
        {
            set { Errors["OutputInvalidFile"] = value; }
        }

        public StatusEventArgs EnterOutputFolder(string path)
        {
            OutputFilePath = path;
            return Raise(NewOutputPath, "OutputPath");
        }
    }

    internal sealed class ArchivePage : Page, IArchiveOptionsView
    {
        public event EventHandler<StatusEventArgs> NewArchivePath;

        public string ViewTitle
        {
            set { }
        }

        public string ArchiveFilePath { get; set; }
        public bool RemoveOldFiles { get; set; }
        public int RemoveOldFilesDays { get; set; }

        public string ArchivePathError
        {
            set { Errors["ArchivePath"] = value; }
        }

        public string OldFileDaysError
        {
            set { Errors["OldFileDays"] = value; }
        }

        public StatusEventArgs EnterArchiveFolder(string path)
        {
            ArchiveFilePath = path;
            return Raise(NewArchivePath, "ArchivePath");
        }
    }

    internal sealed class FileProcPage : Page, IFileProcOptionsView
    {
        public bool CreateFolders { get; set; }
        public bool DeleteUploadLocalFiles { get; set; }

        public bool CreateFoldersVisible
        {
            set { }
        }
    }

    internal sealed class UserProcPage : Page, IUserProcOptionsView
    {
        public ICollection<WorkspaceUserRoleType> AllRoles { get; set; }

        public List<string> Languages { get; private set; }

        public List<string> AvailableLangauges
        {
            set { Languages = value; }
        }

        public WorkspaceUserRoleType DefaultRole { get; set; }
        public string DefaultLangauage { get; set; }
        public bool SendAlertImmediate { get; set; }
    }

    internal sealed class GroupProcPage : Page, IGroupProcOptionsView
    {
        public event EventHandler<EventArgs> DeleteGroupChanged;

        public bool CreateGroups { get; set; }
        public bool RemoveEmptyGroups { get; set; }
        public bool RemoveWorkspaceGroups { get; set; }
        public bool RemoveBuyerGroups { get; set; }
        public bool RemoveCollabGroups { get; set; }
        public GroupReconciliationSettings GroupReconcileSettings { get; set; }

        public bool ShowGroupReconciliationOptions
        {
            set { }
        }

        public void ChangeDeleteGroup()
        {
            DeleteGroupChanged(this, EventArgs.Empty);
        }
    }

    internal sealed class RolePage : Page, IRoleExclusionListView
    {
        public event EventHandler<WorkspaceRoleEventArgs> RemoveRoleRequest;
        public event EventHandler<WorkspaceRoleEventArgs> AddRoleRequest;

        public ICollection<WorkspaceUserRoleType> AllRoles { get; set; }
        public ICollection<WorkspaceUserRoleType> ExcludedRoles { get; set; }

        public void Exclude(WorkspaceUserRoleType role)
        {
            AddRoleRequest(this, new WorkspaceRoleEventArgs(role));
        }
    }

    internal sealed class DomainPage : Page, IDomainExclusionListView
    {
        public event EventHandler<StatusEventArgs> AddDomain;
        public event EventHandler<StatusEventArgs> RemoveDomain;

        public string CurrentDomain { get; private set; }

        public List<string> ExcludedDomains { get; set; }

        public StatusEventArgs Add(string domain)
        {
            CurrentDomain = domain;
            StatusEventArgs args = new StatusEventArgs(true);
            AddDomain(this, args);
            Errors["Domain"] = args.Message;
            return args;
        }

        public StatusEventArgs Remove(string domain)
        {
            CurrentDomain = domain;
            StatusEventArgs args = new StatusEventArgs(true);
            RemoveDomain(this, args);
            return args;
        }
    }

    internal sealed class UnsupportedCharsPage : Page, IUnsupportedCharactersSettingsView
    {
        public event EventHandler<StatusEventArgs> NewUserNameReplacementChar;
        public event EventHandler<StatusEventArgs> NewOrgReplacementChar;
        public event EventHandler<StatusEventArgs> NewPhoneReplacementChar;
        public event EventHandler<StatusEventArgs> NewGroupReplacementChar;
        public event EventHandler<StatusEventArgs> RemoveUnSupCharsInFirstLastNameChanged;
        public event EventHandler<StatusEventArgs> RemoveUnSupCharsInOrgNameChanged;
        public event EventHandler<StatusEventArgs> RemoveUnSupCharsInGroupNameChanged;
        public event EventHandler<StatusEventArgs> RemoveUnSupCharsInTelephoneNumberChanged;

        public bool EnableReplaceOrRemoveInvalidCharacter { get; set; }
        public string FirstLastNameReplaceCharacter { get; set; }
        public string OrganizationNameReplaceCharacter { get; set; }
        public string GroupNameReplaceCharacter { get; set; }
        public string TelephoneNumeberReplaceCharacter { get; set; }
        public bool RemoveFirstLastNameInvalidCharacter { get; set; }
        public bool RemoveOrganizationNameInvalidCharacter { get; set; }
        public bool RemoveGroupNameInvalidCharacter { get; set; }
        public bool RemoveTelephoneNumeberInvalidCharacter { get; set; }

        public string FirstLastNameReplaceCharacterError
        {
            set { Errors["FirstLastName"] = value; }
        }

        public string OrganizationNameReplaceCharacterError
        {
            set { Errors["OrganizationName"] = value; }
        }

        public string GroupNameReplaceCharacterError
        {
            set { Errors["GroupName"] = value; }
        }

        public string TelephoneNumeberReplaceCharacterError
        {
            set { Errors["TelephoneNumber"] = value; }
        }

        public StatusEventArgs EnterUserNameReplacement(string replacement)
        {
            FirstLastNameReplaceCharacter = replacement;
            return Raise(NewUserNameReplacementChar, "FirstLastName");
        }

        public StatusEventArgs EnterGroupReplacement(string replacement)
        {
            GroupNameReplaceCharacter = replacement;
            return Raise(NewGroupReplacementChar, "GroupName");
        }
    }

    internal sealed class ProtectionPage : Page, IProtectionPeriodOptionView
    {
        public event EventHandler<EventArgs> AddProtectDaysChanged;
        public event EventHandler<EventArgs> RemoveProtectDaysChanged;

        public int AddProtectionDays { get; set; }
        public int RemoveProtectionDays { get; set; }

        public string AddProtectionDaysError
        {
            set { Errors["AddDays"] = value; }
        }

        public string RemoveProtectionDaysError
        {
            set { Errors["RemoveDays"] = value; }
        }

        public void ChangeAddDays(int days)
        {
            AddProtectionDays = days;
            AddProtectDaysChanged(this, EventArgs.Empty);
        }

        public void ChangeRemoveDays(int days)
        {
            RemoveProtectionDays = days;
            RemoveProtectDaysChanged(this, EventArgs.Empty);
        }
    }

    internal sealed class DownloadPage : Page, IFileDownloadOptionsView
    {
        public event EventHandler<StatusEventArgs> NewPath;
        public event EventHandler<StatusEventArgs> ByteRangeSupportChange;

        public bool ByteRangeDownloadSupport { get; set; }
        public bool EnableByteRangeDownload { get; set; }

        public void TickByteRange(bool ticked)
        {
            ByteRangeDownloadSupport = ticked;
            ByteRangeSupportChange(this, new StatusEventArgs(true));
        }

        public string ViewTitle
        {
            set { }
        }

        public string DownloadPath { get; set; }

        public string DownloadPathError
        {
            set { Errors["DownloadPath"] = value; }
        }

        public StatusEventArgs EnterDownloadFolder(string path)
        {
            DownloadPath = path;
            return Raise(NewPath, "DownloadPath");
        }
    }

    internal sealed class EmailSetupPage : Page, IEmailSetupOptionsView
    {
        public event EventHandler<StatusEventArgs> NewFromEmail;
        public event EventHandler<StatusEventArgs> NewCredEmail;

        public string SmtpServer { get; set; }
        public int SmtpPort { get; set; }
        public string SendFrom { get; set; }
        public string SmtpUser { get; set; }
        public string SmtpPassword { get; set; }

        public StatusEventArgs EnterSendFrom(string address)
        {
            SendFrom = address;
            return Raise(NewFromEmail, "SendFrom");
        }

        public StatusEventArgs EnterUser(string address)
        {
            SmtpUser = address;
            return Raise(NewCredEmail, "SmtpUser");
        }
    }

    internal sealed class NotificationListPage : Page, INotificationEmailListView
    {
        public event EventHandler<StatusEventArgs> AddUser;
        public event EventHandler<StatusEventArgs> UpdateUser;
        public event EventHandler<StatusEventArgs> DeleteUser;

        public List<NotificationContact> Contacts { get; private set; }

        public List<NotificationContact> SetNotificationList
        {
            set { Contacts = value; }
        }

        public NotificationContact CurrentSelectedUser { get; set; }
        public NotificationContact CurrentEditUser { get; set; }

        public void ClearEditFields()
        {
            CurrentEditUser = null;
        }

        public bool AskMessage(string msg, string title)
        {
            return true;
        }

        public StatusEventArgs Add(string name, string email)
        {
            CurrentEditUser = new NotificationContact(name, email, false);
            StatusEventArgs args = new StatusEventArgs(true);
            AddUser(this, args);
            Errors["Email"] = args.Message;
            return args;
        }

        public StatusEventArgs Update(NotificationContact selected, string name, string email)
        {
            CurrentSelectedUser = selected;
            CurrentEditUser = new NotificationContact(name, email, false);
            StatusEventArgs args = new StatusEventArgs(true);
            UpdateUser(this, args);
            return args;
        }
    }

    internal sealed class NotificationPage : Page, IEmailNotificationOptionsView
    {
        public bool OnStart { get; set; }
        public bool OnError { get; set; }
        public bool OnComplete { get; set; }
        public bool OnAll { get; set; }
    }

    internal sealed class NoticePage : Page, IEmailInitiateNotifyView, IEmailCompleteNotifyView
    {
        public string Body { get; set; }
        public string Subject { get; set; }
        public bool IncludeOutput { get; set; }
    }
}
