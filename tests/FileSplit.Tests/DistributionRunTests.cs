using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;
using PlatformFileSplit.ObjectImpl;
using FileSplitCommunicator = PlatformFileSplit.ObjectImpl.Communicator.FileSplitCommunicator;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FileSplit.Tests
{
    /// <summary>
    /// The distribution wizard's stage run as the platform executes it: a signed-in user's
    /// distribution is moved stage by stage through UpdateStage, and the job is polled until done.
    /// </summary>
    public class DistributionRunTests : IDisposable
    {
        private const string Delimiter = "URL:LanviVio:PDFDocumentDelimiter";
        private readonly string previousDirectory = Environment.CurrentDirectory;
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string userName = "fs" + Path.GetRandomFileName().Replace(".", string.Empty);

        public DistributionRunTests()
        {
            // The platform reads Config/WSB.config from its own folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(folder);

            User user = new User();
            user.Name = userName;
            ObjectRegistry.getInstance().registerUser(user);
            user.online();
            // The signed-in user holds no workspaces, so items are only saved locally.
            typeof(User).GetField("workspaceList", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(user, new IWorkspace[0]);
            new Context(null, user, null).bind();
        }

        public void Dispose()
        {
            Context.currentContext.unbind();
            // The user's settings and temporary files are kept under the data storage folder.
            string userData = Path.Combine(Path.Combine(BusinessConfiguration.GetDataStoragePath(), "ILClient"), userName);
            if (Directory.Exists(userData))
            {
                Directory.Delete(userData, true);
            }
            Environment.CurrentDirectory = previousDirectory;
            Directory.Delete(folder, true);
        }

        [Fact]
        public void APdfWithADelimiterLinePerRecipientIsSplitIntoOneFileEach()
        {
            string template = WritePdf(
                "Cover letter",
                Marker("Alice") + "\nStatement for Alice",
                "Alice, page two",
                Marker("Bob") + "\nStatement for Bob",
                Marker("Carol") + "\nStatement for Carol",
                "Carol, page two");
            string local = Directory.CreateDirectory(Path.Combine(folder, "local")).FullName;

            Distribution distribution = (Distribution)new FileSplitCommunicator().CreateDistribution("Statements", DistributionType.Custom);
            distribution.TemplateFileSource.UpdateTemplateFilePath(template, DistributionType.PDF);
            distribution.DistributionSettings.UpdateLocalPath(local);
            distribution.DistributionSettings.UpdateIsSaveLocally(true);

            Run(distribution.UpdateStage(DistributionStage.Document));
            Run(distribution.UpdateStage(DistributionStage.Preview));

            Assert.Equal(new[] { "Alice", "Bob", "Carol" }, distribution.DistributionItems.Select(item => item.FileName).ToArray());
            // The cover page before the first delimiter goes to nobody; each recipient's pages run
            // up to the next delimiter page.
            Assert.Equal(new[] { "Statement for Alice|Alice, page two", "Statement for Bob", "Statement for Carol|Carol, page two" },
                new[] { "Alice", "Bob", "Carol" }.Select(name => PageTexts(Path.Combine(local, name + ".pdf"))).ToArray());
        }

        /// <summary>
        /// A saved distribution read back again keeps its items' choice of folder permissions and
        /// their unique-document finding.
        /// </summary>
        [Fact]
        public void ASavedDistributionReadBackKeepsItsItemsFolderPermissionsAndUniqueDocumentFinding()
        {
            string template = WritePdf(Marker("Alice") + "\nStatement for Alice");
            Distribution distribution = (Distribution)new FileSplitCommunicator().CreateDistribution("Statements", DistributionType.Custom);
            distribution.TemplateFileSource.UpdateTemplateFilePath(template, DistributionType.PDF);
            Run(distribution.UpdateStage(DistributionStage.Document));
            DistributionItem saved = (DistributionItem)distribution.DistributionItems.Single();
            saved.ApplyFolderPermissions = true;
            distribution.SaveAsDraft();

            IDistribution[] loaded = new FileSplitCommunicator().GetDistributionList(new SearchFilterCriteria(), false);
            DistributionItem item = (DistributionItem)((Distribution)loaded.Single(d => d.Name == "Statements")).DistributionItems.Single();

            Assert.NotSame(saved, item);
            Assert.True(item.ApplyFolderPermissions);
            Assert.Equal(saved.UniqueDocumentFound, item.UniqueDocumentFound);
        }

        /// <summary>
        /// The distributions list searched by status alone, with no name asked for, holds the
        /// saved distributions in that status.
        /// </summary>
        [Fact]
        public void ASearchByStatusAloneFindsTheSavedDistributionsInThatStatus()
        {
            Distribution distribution = (Distribution)new FileSplitCommunicator().CreateDistribution("Statements", DistributionType.Custom);
            distribution.SaveAsDraft();

            SearchFilterCriteria criteria = new SearchFilterCriteria();
            criteria.DisplayAll = false;
            criteria.Status = distribution.Status;
            IDistribution[] found = new FileSplitCommunicator().GetDistributionList(criteria, false);

            Assert.Equal(new[] { "Statements" }, found.Select(item => item.Name).ToArray());
        }

        /// <summary>
        /// A delimiter may be the last line of its page, with nothing after it: it still names its
        /// recipient's document.
        /// </summary>
        [Fact]
        public void ADelimiterOnThePagesLastLineStillNamesItsDocument()
        {
            string template = WritePdf(Marker("Alice"), "Statement for Alice", Marker("Bob") + "\nStatement for Bob");
            string local = Directory.CreateDirectory(Path.Combine(folder, "local")).FullName;

            Distribution distribution = (Distribution)new FileSplitCommunicator().CreateDistribution("Statements", DistributionType.Custom);
            distribution.TemplateFileSource.UpdateTemplateFilePath(template, DistributionType.PDF);
            distribution.DistributionSettings.UpdateLocalPath(local);
            distribution.DistributionSettings.UpdateIsSaveLocally(true);

            Run(distribution.UpdateStage(DistributionStage.Document));

            Assert.Equal(new[] { "Alice", "Bob" }, distribution.DistributionItems.Select(item => item.FileName).ToArray());
            Assert.All(distribution.DistributionItems, item => Assert.True(item.IsValid, item.FileName));
        }

        /// <summary>
        /// Each recipient's document is also saved to the local folder: when one of them cannot
        /// be saved there, the stage ends failed, even though a later one was saved.
        /// </summary>
        [Fact]
        public void ADocumentThatCannotBeSavedLocallyFailsTheStageThoughALaterOneIsSaved()
        {
            // A name of dots only leaves no file name, so the first document cannot be saved.
            string template = WritePdf(Marker("...") + "\nStatement", Marker("Bob") + "\nStatement for Bob");
            string local = Directory.CreateDirectory(Path.Combine(folder, "local")).FullName;

            Distribution distribution = (Distribution)new FileSplitCommunicator().CreateDistribution("Statements", DistributionType.Custom);
            distribution.TemplateFileSource.UpdateTemplateFilePath(template, DistributionType.PDF);
            distribution.DistributionSettings.UpdateLocalPath(local);
            distribution.DistributionSettings.UpdateIsSaveLocally(true);

            Run(distribution.UpdateStage(DistributionStage.Document));
            IJob preview = distribution.UpdateStage(DistributionStage.Preview);
            Run(preview);

            Assert.True(File.Exists(Path.Combine(local, "Bob.pdf")));
            Assert.Equal(ProcessingStatus.Failed, ((AbstractJob)preview).ProcessStatus);
        }

        /// <summary>
        /// The Word component is licensed from Aspose.Total.lic beside the program, which the
        /// project does not ship: the template is refused before any merge, and the distribution
        /// cannot go on.
        /// </summary>
        [Fact]
        public void AWordTemplateForTheMailMergeIsRefusedWithoutTheComponentLicence()
        {
            string template = WriteWordTemplate("Recipient");
            Distribution distribution = (Distribution)new FileSplitCommunicator().CreateDistribution("Letters", DistributionType.SpreadSheet);

            WSBResponse response = distribution.TemplateFileSource.UpdateTemplateFilePath(template, DistributionType.SpreadSheet);

            Assert.Equal(Response.Failure, response.MainResponse);
            Assert.Equal("FileSplit_TemplateFileInvalidFileFormat", distribution.TemplateFileSource.ErrorCode);
            Assert.False(distribution.IsValid);
        }

        /// <summary>
        /// Moving up to the Document stage fails when the template file has gone: the
        /// distribution stays at the stage it was at.
        /// </summary>
        [Fact]
        public void AMoveUpThatFailsForAMissingTemplateLeavesTheStageAsItWas()
        {
            string template = WritePdf(Marker("Alice") + "\nStatement for Alice");
            Distribution distribution = (Distribution)new FileSplitCommunicator().CreateDistribution("Statements", DistributionType.Custom);
            distribution.TemplateFileSource.UpdateTemplateFilePath(template, DistributionType.PDF);
            DistributionStage before = distribution.Stage;
            File.Delete(template);

            IJob document = distribution.UpdateStage(DistributionStage.Document);
            Run(document);

            Assert.Equal(ProcessingStatus.Failed, ((AbstractJob)document).ProcessStatus);
            Assert.Equal(before, distribution.Stage);
        }

        /// <summary>
        /// A save that waits while another save of the same distribution ends still writes the
        /// distribution to the distributions folder, though the other save set the folder back as
        /// it ended.
        /// </summary>
        [Fact]
        public void ASaveThatWaitsForAnotherSaveStillWritesToTheDistributionsFolder()
        {
            Distribution distribution = (Distribution)new FileSplitCommunicator().CreateDistribution("Statements", DistributionType.Custom);
            object saving = typeof(Distribution).GetField("lockObj", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(distribution);
            // As a job's thread does, the second save runs in the user's context.
            Context context = Context.currentContext;
            Thread waiting = new Thread(() =>
            {
                context.bind();
                distribution.SaveAsDraft();
            });

            lock (saving)
            {
                waiting.Start();
                DateTime until = DateTime.Now.AddSeconds(30);
                while ((waiting.ThreadState & ThreadState.WaitSleepJoin) == 0)
                {
                    Assert.True(DateTime.Now < until, "The second save did not wait.");
                    Thread.Sleep(50);
                }
                // The other save writes nothing, and sets the folder back as it ends.
                distribution.SaveAsDraft(true);
            }

            Assert.True(waiting.Join(TimeSpan.FromSeconds(30)), "The second save did not finish.");
            Assert.Equal(new[] { "Statements" }, new FileSplitCommunicator().GetDistributionList(new SearchFilterCriteria(), false).Select(item => item.Name).ToArray());
        }

        /// <summary>
        /// Save as new tries "Copy of", then numbered copy names, while a name is taken; a name
        /// refused for a character no name may hold gives no copy, at once.
        /// </summary>
        [Fact]
        public void SaveAsNewGivesNoCopyWhenTheCopyNameIsRefusedForItsCharacters()
        {
            Distribution distribution = (Distribution)new FileSplitCommunicator().CreateDistribution("Q1: Statements", DistributionType.Custom);

            Task<IDistribution> copy = Task.Run(() => distribution.SaveAsNew());

            Assert.True(copy.Wait(TimeSpan.FromSeconds(30)), "Save as new did not finish.");
            Assert.Null(copy.Result);
        }

        private string WriteWordTemplate(string field)
        {
            string path = Path.Combine(folder, "letter.docx");
            using (WordprocessingDocument word = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = word.AddMainDocumentPart();
                main.Document = new Document(new Body(
                    new Paragraph(new Run(new Text("Dear "))),
                    new Paragraph(new SimpleField(new Run(new Text("\u00ab" + field + "\u00bb"))) { Instruction = " MERGEFIELD " + field + " " })));
            }
            return path;
        }

        private static string Marker(string recipient)
        {
            return Delimiter + "?" + recipient + "_URL?DONOTUPLOAD";
        }

        private string WritePdf(params string[] pages)
        {
            PdfDocumentBuilder builder = new PdfDocumentBuilder();
            PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
            foreach (string pageText in pages)
            {
                PdfPageBuilder page = builder.AddPage(595, 842);
                double top = 780;
                foreach (string line in pageText.Split('\n'))
                {
                    page.AddText(line, 10, new PdfPoint(40, top), font);
                    top -= 20;
                }
            }
            string path = Path.Combine(folder, "template.pdf");
            File.WriteAllBytes(path, builder.Build());
            return path;
        }

        /// <summary>
        /// The words of each page without its delimiter line, pages joined with '|'.
        /// </summary>
        private static string PageTexts(string path)
        {
            using (PdfDocument document = PdfDocument.Open(path))
            {
                return string.Join("|", document.GetPages().Select(page => string.Join(" ", page.GetWords().Where(word => !word.Text.Contains(Delimiter)).Select(word => word.Text))));
            }
        }

        private static void Run(IJob job)
        {
            DateTime until = DateTime.Now.AddMinutes(2);
            while (!job.IsJobCompleted())
            {
                Assert.True(DateTime.Now < until, "The stage job did not finish.");
                Thread.Sleep(100);
            }
        }
    }
}
