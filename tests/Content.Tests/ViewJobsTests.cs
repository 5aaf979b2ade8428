/*
 * Tests features that show or fetch content without changing it. It covers the table of contents
 * list and its export, download of one document into the user's download path, and a folder
 * download through the download wizard with errors ignored and then with stop-on-error. It also
 * covers the PDF preview of a file chosen locally. Dialogs are answered through Steps.Watch, and
 * the wizard is driven by finding its controls by name.
 */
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
using Lanvivio.FileDownloadWizard.MainWizard;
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
        /// <summary>
        /// The shared collection fixture for all tests in this class.
        /// </summary>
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
                // The tree list's DataSource is read by reflection, and each item's Title is
                // collected in order.
                foreach (object item in (IEnumerable)((Control)Steps.Field(view, "treeList_TableOfContents")).GetType().GetProperty("DataSource").GetValue(Steps.Field(view, "treeList_TableOfContents")))
                {
                    titles.Add((string)item.GetType().GetProperty("Title").GetValue(item));
                }
                // Export asks for the file in a save dialog (which opens on the desktop) and writes
                // the list into it.
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                // The inner watch handles the save dialog that export raises while the outer
                // Answer callback is still running.
                using (Steps.Watch())
                using (Steps.ChooseFile(export))
                {
                    ((Button)Steps.Field(view, "simpleButton_Export")).PerformClick();
                }
                // The test polls until the file exists and is not empty, since writing can finish
                // after the click returns.
                exported = SignedInClient.WaitFor(() => File.Exists(export) && new FileInfo(export).Length > 0);
                // Closing the view ends the dialog the outer watch is waiting on.
                view.Close();
            }))
            {
                Steps.Select(workspace, workspace);
                Steps.Menu(client, CommandTypes.TableOfContents);
            }
            // The first title is the workspace itself, and folders and documents carry their index
            // prefix.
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
            // The download path is the user's saved preference; pointing it at a fresh folder
            // means the only file there is this download.
            preferences.General.DownloadPath = folder;
            user.SaveUserOption(preferences);
            IFolder terms = Steps.TopFolder(workspace, "Term Sheets");
            Steps.Select(terms, Steps.Child(terms, "Indicative Terms"));
            using (Steps.Watch())
            {
                Steps.Menu(client, CommandTypes.Download);
                // Subfolders are searched too, since the download may place the file in one.
                Assert.True(SignedInClient.WaitFor(() => Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Length > 0));
            }
            string file = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Single();
            // The downloaded name carries the index prefix and the .txt extension.
            Assert.Equal("1.1 Indicative Terms.txt", Path.GetFileName(file));
            // The file can appear before its content is written, so the test waits for content.
            Assert.True(SignedInClient.WaitFor(() => File.ReadAllText(file).Length > 0));
            Assert.Equal("Facility: 250m revolving credit, 5 years.", File.ReadAllText(file));
        }

        /// <summary>
        /// A folder holding a document and a placeholder is downloaded through the wizard: the
        /// document is written, the placeholder's row reads Failed, and the job ends partially
        /// completed. With the Settings tab's stop-on-error choice the job stops at a placeholder
        /// and ends failed.
        /// </summary>
        [Fact]
        public void DownloadOfAFolderHoldingAPlaceholderEnds()
        {
            IWorkspace workspace = Steps.Open(client, "Project Atlas");
            IFolder legal = Steps.TopFolder(workspace, "Legal");
            // Names present before are kept, so the items this test adds can be told apart after
            // Update.
            List<string> before = legal.Children.Select(c => c.Name).ToList();
            string file = Path.Combine(client.Folder.Path, "Holdings.csv");
            File.WriteAllText(file, "Holder,Shares\r\nNorthbridge,1200\r\n");
            Steps.Drop(client, legal, file, "Holdings");
            Steps.Select(legal, legal);
            using (Steps.Watch())
            {
                Steps.Menu(client, CommandTypes.NewPlaceholder);
            }
            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            IContent[] added = Steps.TopFolder(workspace, "Legal").Children.Where(c => !before.Contains(c.Name)).ToArray();
            // Display names are what the wizard's detail rows begin with, so they are taken for
            // the checks below.
            string holdings = added.Single(c => c.DisplayType != "Placeholder").DisplayName;
            string placeholder = added.Single(c => c.DisplayType == "Placeholder").DisplayName;

            string target = Path.Combine(client.Folder.Path, "downloads-" + Path.GetRandomFileName());
            // The first pass ignores errors.
            List<string> rows = DownloadThroughTheWizard(workspace, target, false);
            Assert.Equal("Download process partially completed", rows[0]);
            Assert.Equal("Partially completed", rows[1]);
            Assert.Contains(rows, r => r.StartsWith(holdings + ": Completed "));
            Assert.Contains(rows, r => r.StartsWith(placeholder + ": Failed "));
            // The file is found by pattern because the downloaded name carries more than
            // "Holdings", and its text must equal the local source.
            Assert.Equal(File.ReadAllText(file), File.ReadAllText(Directory.GetFiles(target, "*Holdings*", SearchOption.AllDirectories).Single()));

            // A separate target folder keeps the first pass's files out of the second.
            rows = DownloadThroughTheWizard(workspace, target + "-stop", true);
            Assert.Equal("Download failed", rows[0]);
            // With stop-on-error, at least one row must read Failed.
            Assert.Contains(rows, r => r.Contains(": Failed "));
        }

        /// <summary>
        /// Right-click › Download on the folder Legal, the wizard's Next, the download folder and
        /// the error choice on the Settings tab, Next and Start; waits for the end and gives the
        /// completion text, the job's status and each document's name and status.
        /// </summary>
        private List<string> DownloadThroughTheWizard(IWorkspace workspace, string target, bool stopOnError)
        {
            Directory.CreateDirectory(target);
            Steps.Select(workspace, Steps.TopFolder(workspace, "Legal"));
            Steps.Menu(client, CommandTypes.Download);
            // Download on a folder opens the wizard as an open form; Single requires exactly one,
            // which the ExitWizard in finally keeps true for the next call.
            MainWizard wizard = Application.OpenForms.OfType<MainWizard>().Single();
            try
            {
                // Controls.Find searches nested controls by name; indexing [0] throws if the name
                // is missing.
                Func<string, Control> find = name => wizard.Controls.Find(name, true)[0];
                Button next = (Button)find("btnNext");
                // Next is only pressed once the target list is filled and the button is enabled.
                Assert.True(SignedInClient.WaitFor(() => ((ListView)find("listTarget")).Items.Count > 0 && next.Enabled));
                next.PerformClick();
                // The second page takes the target folder and the error choice.
                find("textSaveDownload").Text = target;
                ((RadioButton)find(stopOnError ? "rbnStopProcess" : "rbnIgnoreError")).Checked = true;
                next.PerformClick();
                ((Button)find("btnStart")).PerformClick();
                // The completion panel being shown with Next enabled again marks the end of the
                // job.
                Assert.True(SignedInClient.WaitFor(() => find("panelComplete").Visible && next.Enabled));
                // rows[0] is the completion text and rows[1] is column 3 of the first workspace
                // row; each detail row adds "name: status" from columns 4 and 6.
                List<string> rows = new List<string> { find("labelDownComplete").Text, ((ListView)find("listWorkspaces")).Items[0].SubItems[3].Text };
                rows.AddRange(((ListView)find("listDetails")).Items.Cast<ListViewItem>().Select(i => i.SubItems[4].Text + ": " + i.SubItems[6].Text));
                return rows;
            }
            finally
            {
                // Exiting in finally closes the wizard even when an assertion fails.
                wizard.ExitWizard();
            }
        }

        [Fact]
        public void PdfChosenInTheLocalFilePaneIsShownInThePreviewPane()
        {
            string pdf = Path.Combine(client.Folder.Path, "Site Plan " + Path.GetRandomFileName() + ".pdf");
            System.Reflection.Assembly sharp = System.Reflection.Assembly.LoadFrom(Path.Combine(ProgramFolder.BinFolder, "PdfSharp.dll"));
            // A one-page PDF is built through PdfSharp by reflection and saved under a random
            // name.
            object document = Activator.CreateInstance(sharp.GetType("PdfSharp.Pdf.PdfDocument"));
            document.GetType().GetMethod("AddPage", Type.EmptyTypes).Invoke(document, null);
            document.GetType().GetMethod("Save", new[] { typeof(string) }).Invoke(document, new object[] { pdf });

            // Raising the file-system selection event makes the PDF the current local file, the
            // same as choosing it in the local file pane.
            CommonData.Instance().RaiseFileSysSelected(this, new FileSysSelectedArgs(pdf));
            using (Steps.Watch())
            {
                Steps.Menu(client, CommandTypes.ShowPDFViewer);
            }
            // The preview pane holds the path of the shown PDF.
            Assert.Equal(pdf, client.Main.PreviewDocView.PDFDocument);
        }
    }
}
