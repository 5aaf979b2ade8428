using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Client.FileSplit.UI.Views;
using Xunit;
using ClientFixture;

[assembly: TestFramework("ClientFixture.LicensedStart", "FileSplitUI.Tests")]
namespace FileSplitUI.Tests
{
    /// <summary>
    /// Exporting a list of system codes from the reports form to a workbook the user names.
    /// </summary>
    [Collection("Client")]
    public class ReportsExportTests
    {
        private readonly SignedInClient client;

        public ReportsExportTests(SignedInClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// Answers the next file dialog the form opens by choosing the type at that place of its
        /// list, typing the path into its name box and pressing Save.
        /// </summary>
        internal static Timer SaveAs(string file, int type = 0)
        {
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().DeclaringType == typeof(CommonDialog));
                if (form != null)
                {
                    timer.Stop();
                    FileDialog dialog = (FileDialog)form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    ((ComboBox)typeof(FileDialog).GetField("fileTypeComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).SelectedIndex = type;
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = file;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Reports from the distributions screen's bar, behind the spreadsheet licence check: the
        /// first list of codes is exported, and the workbook written where the user chose holds
        /// the report's columns (the codes of that list have no rows of their own).
        /// </summary>
        [Fact]
        public void ExportingTheChosenCodesWritesTheirWorkbook()
        {
            string workbook = Path.Combine(client.Folder.Path, "Access codes.xlsx");
            // The form opens its Save dialog on the desktop folder, which is kept in the test's folder.
            string desktop = Environment.GetEnvironmentVariable("XDG_DESKTOP_DIR");
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", client.Folder.Path);
            Exception failure = null;
            Timer answer = new Timer();
            answer.Interval = 200;
            answer.Tick += (sender, e) =>
            {
                ReportsView reports = Application.OpenForms.OfType<ReportsView>().FirstOrDefault(f => f.Visible);
                if (reports == null)
                {
                    return;
                }
                answer.Stop();
                try
                {
                    ImageListBoxControl codes = Screen.Find<ImageListBoxControl>(reports, "iLstDBCodes");
                    codes.SelectedIndex = 0;
                    using (SaveAs(workbook))
                    {
                        Screen.Find<SimpleButton>(reports, "btnExport").PerformClick();
                    }
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                reports.Close();
            };
            Aspose.LicenseFile.Licensed = true;
            try
            {
                Screen.Distributions(client, list =>
                {
                    using (MessageWatcher watcher = new MessageWatcher())
                    {
                        Assert.True(((DevExpress.XtraBars.BarItem)typeof(DistributionsView).GetField("barButtonItem4", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).Enabled);
                        answer.Start();
                        Screen.ClickMenu(list, "barButtonItem4");
                        Assert.Null(failure);
                        Assert.Empty(watcher.Messages);
                    }
                });
            }
            finally
            {
                answer.Dispose();
                Aspose.LicenseFile.Licensed = false;
                Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            }
            using (FileStream stream = File.OpenRead(workbook))
            {
                NPOI.SS.UserModel.ISheet sheet = new NPOI.XSSF.UserModel.XSSFWorkbook(stream).GetSheetAt(0);
                string[] rows = Enumerable.Range(0, sheet.LastRowNum + 1).Where(r => sheet.GetRow(r) != null)
                    .Select(r => string.Join("|", sheet.GetRow(r).Cells.Select(c => c.ToString()))).ToArray();
                Assert.Equal(new[] { "Exchange_ID|Exchange_Name|ObjectType|ObjectName|ObjectId" }, rows);
            }
        }
    }
}
