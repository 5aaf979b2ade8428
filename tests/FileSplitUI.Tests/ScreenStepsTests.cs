using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI;
using DevExpress.XtraGrid.Views.Grid;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Views;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Xunit;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// What a user does on the file split screens: finding a control by its name, creating a
    /// distribution through the new-distribution dialog, and writing the PDF a run splits.
    /// </summary>
    public static class Screen
    {
        /// <summary>The delimiter line that starts each recipient's pages in the PDF.</summary>
        public const string Delimiter = "URL:LanviVio:PDFDocumentDelimiter";

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Types the name, picks the kind of distribution (0 Word template with Excel data,
        /// 1 PDF by text search, 2 PDF by delimiter, 3 existing files) and presses Create.
        /// </summary>
        public static void CreateDistribution(string name, int kind)
        {
            using (CreateNewDistributionView create = new CreateNewDistributionView())
            {
                create.Show();
                Find<RadioGroup>(create, "distribTypeRadioGroup").SelectedIndex = kind;
                Find<TextEdit>(create, "newNameTextEdit").Text = name;
                Find<SimpleButton>(create, "createButton").PerformClick();
            }
        }

        /// <summary>
        /// Shows the form modally, as the program does, and runs the user's steps once it is up.
        /// </summary>
        public static DialogResult ShowModal(Form form, Action<Form> steps)
        {
            Exception failure = null;
            form.Shown += (sender, e) =>
            {
                try
                {
                    steps(form);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                if (form.Visible)
                {
                    form.Close();
                }
            };
            DialogResult result = form.ShowDialog();
            if (failure != null)
            {
                throw new InvalidOperationException("A step on " + form.Name + " failed", failure);
            }
            return result;
        }

        /// <summary>
        /// Splits a statement per recipient (a delimiter line aimed at folder 2001 of workspace 101,
        /// See for groups 8001 and 8002 in turn, alert sent) and runs the posting through the wizard.
        /// </summary>
        public static IDistribution Post(SignedInPlatform platform, string name, params string[] recipients)
        {
            return Post(platform, name, "SAT", (IEnumerable<string>)recipients);
        }

        /// <summary>
        /// As Post, with the alert option of each delimiter line (SAT sends, SAD delays, SAF does not).
        /// </summary>
        public static IDistribution Post(SignedInPlatform platform, string name, string alert, IEnumerable<string> recipients)
        {
            platform.ClientManager.GetWorkspaces();
            List<string> pages = new List<string>();
            pages.Add("Cover letter");
            int group = 8001;
            foreach (string recipient in recipients)
            {
                pages.Add(Delimiter + "?" + recipient + "_URL?101,2001,GRP.PRV." + group + ",SEE,,,," + alert + "\nStatement for " + recipient);
                group = group == 8001 ? 8002 : 8001;
            }
            string pdf = WritePdf(platform.Folder.Path, pages.ToArray());
            CreateDistribution(name, 2);
            IDistribution posted = Fecilitator.Instance.CurrentDistribution;
            // The update log offered at the end of the posting is closed without opening it.
            using (MessageWatcher watcher = new MessageWatcher(DialogResult.Cancel))
            using (DistributionWizardView wizard = new DistributionWizardView(null))
            {
                DialogResult result = ShowModal(wizard, form =>
                {
                    wizard.CurrentTemplateFile.FilePath = pdf;
                    Next(wizard, DistributionStage.Data);
                    Next(wizard, DistributionStage.Document);
                    Next(wizard, DistributionStage.Preview);
                    Find<SimpleButton>(wizard, "startDistributionButton").PerformClick();
                });
                Assert.True(result == DialogResult.OK, string.Join(" | ", watcher.Messages));
                Assert.Single(watcher.Messages);
            }
            return posted;
        }

        /// <summary>
        /// Creates a distribution of one statement that is not uploaded and saves it as a draft.
        /// </summary>
        public static IDistribution SaveDraft(SignedInPlatform platform, string name)
        {
            string pdf = WritePdf(platform.Folder.Path, Delimiter + "?Kim_URL?DONOTUPLOAD\nStatement for Kim");
            CreateDistribution(name, 2);
            IDistribution draft = Fecilitator.Instance.CurrentDistribution;
            using (MessageWatcher watcher = new MessageWatcher())
            using (DistributionWizardView wizard = new DistributionWizardView(null))
            {
                DialogResult saved = ShowModal(wizard, form =>
                {
                    wizard.CurrentTemplateFile.FilePath = pdf;
                    Find<SimpleButton>(wizard, "saveAsDraftButton").PerformClick();
                });
                Assert.Equal(DialogResult.OK, saved);
            }
            return draft;
        }

        /// <summary>
        /// Presses Next and waits until the wizard shows the stage it moves to.
        /// </summary>
        public static void Next(DistributionWizardView wizard, DistributionStage stage)
        {
            SimpleButton next = Find<SimpleButton>(wizard, "nextButton");
            // Next stays off while the wizard works on the stage it shows.
            WaitFor(() => next.Enabled);
            next.PerformClick();
            WaitFor(() => wizard.CurrentDistribution.Stage == stage);
            Assert.Equal(stage, wizard.CurrentDistribution.Stage);
        }

        /// <summary>
        /// Lets the screens run until the condition holds (jobs run on their own threads) or a
        /// minute has passed; gives the condition's last value.
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            Stopwatch waited = Stopwatch.StartNew();
            while (!condition() && waited.ElapsedMilliseconds < 60000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        /// <summary>
        /// Chooses the named distribution in the list, as a click on its row does.
        /// </summary>
        public static void Choose(DistributionsView list, string name)
        {
            int row = list.Data.ToList().FindIndex(distribution => distribution.Name == name);
            Assert.True(row >= 0, name + " is not listed");
            GridView grid = Grid(list);
            grid.ClearSelection();
            grid.FocusedRowHandle = row;
            grid.SelectRow(row);
            Application.DoEvents();
            Assert.Equal(name, Fecilitator.Instance.CurrentDistribution.Name);
        }

        public static GridView Grid(DistributionsView list)
        {
            return (GridView)typeof(DistributionsView).GetField("distributionsGridView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
        }

        /// <summary>
        /// Runs the handler of a context menu item of the list (for example "rollbackDistribContextItem").
        /// </summary>
        public static void ClickMenu(DistributionsView list, string item)
        {
            typeof(DistributionsView).GetMethod(item + "_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { null, null });
            Application.DoEvents();
        }

        /// <summary>One page per entry; lines are separated by \n.</summary>
        public static string WritePdf(string folder, params string[] pages)
        {
            string path = Path.Combine(folder, Path.GetRandomFileName() + ".pdf");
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
            File.WriteAllBytes(path, builder.Build());
            return path;
        }
    }
}
