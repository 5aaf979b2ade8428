using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.TableOfContents;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Xunit;
using ClientFixture;

namespace Content.Tests
{
    /// <summary>
    /// What the client shows or fetches of the content without changing it.
    /// </summary>
    [Collection("Client")]
    public class ViewJobsTests
    {
        private readonly SignedInClient client;

        public ViewJobsTests(SignedInClient client)
        {
            this.client = client;
        }

        [Fact]
        public void TableOfContentsListsTheFoldersAndDocumentsOfTheWorkspaceAndExportsThem()
        {
            IWorkspace workspace = Steps.Open(client, "Project Borealis");
            List<string> titles = new List<string>();
            string export = Path.Combine(client.Folder.Path, "contents-" + Path.GetRandomFileName() + ".xls");
            bool exported = false;
            using (Steps.Watch().Answer<TableOfContentsView>(view =>
            {
                foreach (object item in (IEnumerable)((Control)Steps.Field(view, "treeList_TableOfContents")).GetType().GetProperty("DataSource").GetValue(Steps.Field(view, "treeList_TableOfContents")))
                {
                    titles.Add((string)item.GetType().GetProperty("Title").GetValue(item));
                }
                // Export asks for the file in a save dialog (which opens on the desktop) and writes
                // the list into it.
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                using (Steps.Watch())
                using (Steps.ChooseFile(export))
                {
                    ((Button)Steps.Field(view, "simpleButton_Export")).PerformClick();
                }
                exported = SignedInClient.WaitFor(() => File.Exists(export) && new FileInfo(export).Length > 0);
                view.Close();
            }))
            {
                Steps.Select(workspace, workspace);
                Steps.Menu(client, CommandTypes.TableOfContents);
            }
            Assert.Equal("Project Borealis", titles[0]);
            Assert.Contains("1.0 Term Sheets", titles);
            Assert.Contains("1.1 Indicative Terms", titles);
            Assert.True(exported);
        }

        [Fact]
        public void DownloadOfOneDocumentWritesItIntoTheDownloadFolder()
        {
            IWorkspace workspace = Steps.Open(client, "Project Borealis");
            string folder = Path.Combine(client.Folder.Path, "downloads-" + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            IUser user = client.ClientManager.User;
            UserPreferences preferences = user.RetrieveUserOption();
            preferences.General.DownloadPath = folder;
            user.SaveUserOption(preferences);
            IFolder terms = Steps.TopFolder(workspace, "Term Sheets");
            Steps.Select(terms, Steps.Child(terms, "Indicative Terms"));
            using (Steps.Watch())
            {
                Steps.Menu(client, CommandTypes.Download);
                Assert.True(SignedInClient.WaitFor(() => Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Length > 0));
            }
            string file = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Single();
            Assert.Equal("1.1 Indicative Terms.txt", Path.GetFileName(file));
            Assert.True(SignedInClient.WaitFor(() => File.ReadAllText(file).Length > 0));
            Assert.Equal("Facility: 250m revolving credit, 5 years.", File.ReadAllText(file));
        }

        [Fact]
        public void PdfChosenInTheLocalFilePaneIsShownInThePreviewPane()
        {
            string pdf = Path.Combine(client.Folder.Path, "Site Plan " + Path.GetRandomFileName() + ".pdf");
            System.Reflection.Assembly sharp = System.Reflection.Assembly.LoadFrom(Path.Combine(ProgramFolder.BinFolder, "PdfSharp.dll"));
            object document = Activator.CreateInstance(sharp.GetType("PdfSharp.Pdf.PdfDocument"));
            document.GetType().GetMethod("AddPage", Type.EmptyTypes).Invoke(document, null);
            document.GetType().GetMethod("Save", new[] { typeof(string) }).Invoke(document, new object[] { pdf });

            CommonData.Instance().RaiseFileSysSelected(this, new FileSysSelectedArgs(pdf));
            using (Steps.Watch())
            {
                Steps.Menu(client, CommandTypes.ShowPDFViewer);
            }
            Assert.Equal(pdf, client.Main.PreviewDocView.PDFDocument);
        }
    }
}
