/*
 * Builds a Word letter with two merge fields and a workbook of two recipient rows, and turns the
 * licence flag on for the run. It then drives the wizard through Data, Settings, Document and
 * Preview to posting. The test checks how the fields are matched to columns, the merged PDF text
 * for each row, the posting status, the server's upload lines and the folder contents read back
 * from the workspace. The flag is switched off in finally, so a failure does not leave later tests
 * licensed.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Views;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using UglyToad.PdfPig;
using Xunit;
using ClientFixture;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// A distribution of a Word template merged with the rows of a workbook, behind the Word and
    /// spreadsheet licence check.
    /// </summary>
    [Collection("Client")]
    public class MailMergeDistributionTests
    {
        private readonly SignedInClient client;

        public MailMergeDistributionTests(SignedInClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// A Word letter with merge fields for the name and balance, and a workbook with a row per
        /// recipient naming the group that receives the letter.
        /// </summary>
        private void WriteFiles(string template, string data)
        {
            // Each field gets its own paragraph: a literal run, then a simple MERGEFIELD whose
            // shown text is a placeholder that merging replaces with the row's value.
            using (WordprocessingDocument word = WordprocessingDocument.Create(template, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = word.AddMainDocumentPart();
                // Space = Preserve keeps the trailing space after each literal run. Without it the
                // label and the merged value could become one word in the extracted text.
                main.Document = new Document(new Body(
                    new Paragraph(new Run(new Text("Statement for ") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve }), new SimpleField(new Run(new Text("\u00abName\u00bb"))) { Instruction = " MERGEFIELD Name " }),
                    new Paragraph(new Run(new Text("Balance: ") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve }), new SimpleField(new Run(new Text("\u00abBalance\u00bb"))) { Instruction = " MERGEFIELD Balance " })));
            }
            using (NPOI.XSSF.UserModel.XSSFWorkbook workbook = new NPOI.XSSF.UserModel.XSSFWorkbook())
            {
                NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet("Recipients");
                // Row 0 is the header naming the columns the fields and the group are matched to,
                // and each later row becomes one document. Every value, the balances too, is
                // written as a string cell.
                string[][] rows = { new[] { "Name", "Balance", "Group" }, new[] { "Greta", "1200", "Deal Team" }, new[] { "Hugo", "830", "Bidder A" } };
                for (int r = 0; r < rows.Length; r++)
                {
                    NPOI.SS.UserModel.IRow row = sheet.CreateRow(r);
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        row.CreateCell(c).SetCellValue(rows[r][c]);
                    }
                }
                using (FileStream stream = File.Create(data))
                {
                    workbook.Write(stream);
                }
            }
        }

        /// <summary>
        /// Joins the words of every page with single spaces, so line breaks and layout vanish. The
        /// two paragraphs read as "Statement for X Balance: N".
        /// </summary>
        private static string Text(string pdf)
        {
            using (PdfDocument document = PdfDocument.Open(pdf))
            {
                return string.Join(" ", document.GetPages().SelectMany(page => page.GetWords()).Select(word => word.Text));
            }
        }

        /// <summary>
        /// New distribution of a Word template with spreadsheet data, behind the licence check:
        /// the template's merge fields are matched to the workbook's columns, the settings name
        /// the workspace, folder and the column of each row's group, the preview holds one merged
        /// document per row, and starting the posting uploads each one to the folder for its
        /// group.
        /// </summary>
        [Fact]
        public void MergingAWordTemplateWithSpreadsheetRowsPostsADocumentPerRow()
        {
            string template = Path.Combine(client.Folder.Path, "Statement.docx");
            string data = Path.Combine(client.Folder.Path, "Recipients.xlsx");
            WriteFiles(template, data);
            client.ClientManager.GetWorkspaces();
            int before = client.Server.Output.Length;
            string[] merged = null;
            IDistribution posted = null;
            // Set before the wizard opens and cleared in finally.
            Aspose.LicenseFile.Licensed = true;
            try
            {
                Screen.Distributions(client, list =>
                {
                    // The update log offered at the end of the posting is closed without opening it.
                    using (MessageWatcher watcher = new MessageWatcher(DialogResult.Cancel))
                    {
                        posted = Screen.Create(list, "Statements merged", 0, wizard =>
                        {
                            wizard.CurrentTemplateFile.FilePath = template;
                            wizard.CurrentDataFile.FilePath = data;
                            Screen.Next(wizard, DistributionStage.Data);
                            // Each merge field is matched to the workbook column with the same
                            // header.
                            Assert.Equal(new[] { "Name=Name", "Balance=Balance" }, wizard.TemplateFields.Select(field => field.Name + "=" + field.HeaderColumn));
                            Screen.Next(wizard, DistributionStage.Settings);
                            DistributionSettingsUIObject settings = Screen.Find<DistributionSettingsView>(wizard, "defaultValuesView1").SelectedDistributionSetting;
                            settings.ExchangeID = "101";
                            settings.ExampleFolderPath = "Financials";
                            // File names come from the Name column and groups from the Group
                            // column. With an empty folder column, both documents land in the one
                            // example folder, as the upload lines below show.
                            settings.FileNameUseMapingColumn = "Name";
                            settings.FolderNameUseMapingColumn = string.Empty;
                            settings.GroupUseMapingColumn = "Group";
                            settings.Upload = true;
                            Screen.Next(wizard, DistributionStage.Document);
                            Screen.Next(wizard, DistributionStage.Preview);
                            Assert.Equal(new[] { "Greta", "Hugo" }, wizard.DistributionItems.Select(item => item.ModifiedFileName));
                            // The text is extracted inside the wizard and compared after the
                            // screen closes.
                            merged = wizard.DistributionItems.Select(item => Text(item.GeneratedFilePath)).ToArray();
                            SimpleButton start = Screen.Find<SimpleButton>(wizard, "startDistributionButton");
                            Assert.True(start.Enabled);
                            start.PerformClick();
                        });
                        // Only one message is expected, the update-log offer answered Cancel.
                        Assert.True(watcher.Messages.Count == 1, string.Join(" | ", watcher.Messages));
                    }
                });
            }
            finally
            {
                Aspose.LicenseFile.Licensed = false;
            }

            Assert.Equal(new[] { "Statement for Greta Balance: 1200", "Statement for Hugo Balance: 830" }, merged);
            Assert.Equal(DistributionStatus.Completed, posted.Status);
            string server = client.Server.Output.Substring(before);
            // The trailing space keeps the permission number from matching as the prefix of a
            // longer one.
            Assert.Matches("Document \\d+ Greta in folder 2001 of workspace 101 permissioned to: 8001 ", server);
            Assert.Matches("Document \\d+ Hugo in folder 2001 of workspace 101 permissioned to: 8002 ", server);
            // The workspace is refreshed and retrieved from the server, so its folders reflect the
            // uploads rather than what was loaded before the posting.
            IWorkspace workspace = client.ClientManager.RefreshUserRootItems().OfType<IWorkspace>().Single(w => w.DisplayName == "Project Atlas");
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            // Single throws unless exactly one top-level folder is named Financials.
            IContent[] documents = workspace.getTopLevelFolders().Single(f => f.Name == "Financials").Children;
            Assert.Contains(documents, c => c.Name == "Greta");
            Assert.Contains(documents, c => c.Name == "Hugo");
        }
    }
}
