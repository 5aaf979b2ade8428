using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI.Views;
using Xunit;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// Exporting a list of system codes from the reports form to a workbook the user names.
    /// </summary>
    [Collection("Platform")]
    public class ReportsExportTests
    {
        private readonly SignedInPlatform platform;

        public ReportsExportTests(SignedInPlatform platform)
        {
            this.platform = platform;
        }

        /// <summary>
        /// Answers the next file dialog the form opens by typing the path into its name box and
        /// pressing Save.
        /// </summary>
        private static Timer SaveAs(string file)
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
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = file;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// The exported codes are turned into the workbook by the spreadsheet library, whose
        /// licence check refuses without a licence file: the workbook is not written.
        /// </summary>
        [Fact]
        public void ExportingTheChosenCodesStopsAtTheSpreadsheetLicenceCheck()
        {
            string workbook = Path.Combine(platform.Folder.Path, "Access codes.xlsx");
            // The form opens its Save dialog on the desktop folder, which is kept in the test's folder.
            string desktop = Environment.GetEnvironmentVariable("XDG_DESKTOP_DIR");
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", platform.Folder.Path);
            try
            {
                using (MessageWatcher watcher = new MessageWatcher())
                using (ReportsView reports = new ReportsView())
                {
                    InvalidOperationException stopped = Assert.Throws<InvalidOperationException>(() => Screen.ShowModal(reports, form =>
                    {
                        Screen.Find<ImageListBoxControl>(reports, "iLstDBCodes").SelectedIndex = 0;
                        using (SaveAs(workbook))
                        {
                            Screen.Find<SimpleButton>(reports, "btnExport").PerformClick();
                        }
                    }));

                    Assert.Contains("Aspose.Total.lic", stopped.InnerException.InnerException.Message);
                    Assert.Empty(watcher.Messages);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            }
            Assert.False(File.Exists(workbook));
        }
    }
}
