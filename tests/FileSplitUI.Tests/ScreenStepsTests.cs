using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.FileSplit.UI;
using DevExpress.XtraGrid.Views.Grid;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Views;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Xunit;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using ClientFixture;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// What a user does on the file split screens: opening them from View › ViewDistributions,
    /// choosing a distribution and an item of its context menu, answering the dialogs the program
    /// opens, and writing the PDF a run splits.
    /// </summary>
    public static class Screen
    {
        /// <summary>The delimiter line that starts each recipient's pages in the PDF.</summary>
        public const string Delimiter = "URL:LanviVio:PDFDocumentDelimiter";

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// View › ViewDistributions of the main window, which has to be enabled: the steps run on
        /// the distributions list while the screen is shown, and the screen is closed after them.
        /// </summary>
        public static void Distributions(SignedInClient client, Action<DistributionsView> steps)
        {
            ToolStripMenuItem item = ((Dictionary<CommandTypes, ToolStripMenuItem>)Field(Field(client.Main, "menuView1"), "menuItems"))[CommandTypes.ViewDistributions];
            Assert.True(item.Enabled, "View › ViewDistributions is disabled");
            using (When<MainScreen>(main =>
            {
                try
                {
                    // The messages the screen shows as it opens are answered first.
                    WaitFor(() => !Application.OpenForms.OfType<Lanvivio.Client.BaseUI.Messaging.ILMessageBox>().Any(box => box.Visible));
                    steps(Find<DistributionsView>(main, "distributionsView1"));
                }
                finally
                {
                    main.Close();
                }
            }))
            {
                item.PerformClick();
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
        /// Runs the steps on the next form of the type that the program shows (once); a failing
        /// step closes the form and is thrown again when the watch ends.
        /// </summary>
        public static IDisposable When<T>(Action<T> steps) where T : Form
        {
            return new FormStep<T>(steps);
        }

        private sealed class FormStep<T> : IDisposable where T : Form
        {
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            private Exception failure;

            public FormStep(Action<T> steps)
            {
                timer.Interval = 200;
                timer.Tick += (sender, e) =>
                {
                    T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (form == null)
                    {
                        return;
                    }
                    timer.Stop();
                    try
                    {
                        steps(form);
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                        if (form.Visible)
                        {
                            form.Close();
                        }
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Dispose();
                if (failure != null)
                {
                    throw new InvalidOperationException("A step on " + typeof(T).Name + " failed", failure);
                }
            }
        }

        /// <summary>
        /// Whether the item of the list's context menu is offered: the menu works out its items
        /// for the chosen distribution as it opens.
        /// </summary>
        public static bool Offered(DistributionsView list, string item)
        {
            list.CurrentAction = DistributionAction.Select;
            BarItem barItem = (BarItem)Field(list, item);
            return barItem.Enabled && barItem.Visibility != BarItemVisibility.Never;
        }

        /// <summary>
        /// Opens the list's context menu, checks that the item (for example
        /// "rollbackDistribContextItem") is offered, and clicks it.
        /// </summary>
        public static void ClickMenu(DistributionsView list, string item)
        {
            Assert.True(Offered(list, item), item + " is not offered");
            typeof(DistributionsView).GetMethod(item + "_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { null, null });
            Application.DoEvents();
        }

        /// <summary>
        /// Create distribution in the context menu of the list with nothing chosen: the name and
        /// kind (0 Word template with Excel data, 1 PDF by text search, 2 PDF by delimiter, 3
        /// existing files) are entered and Create pressed; the wizard the program then opens for
        /// the new distribution gets the steps, which end it as a user does (Save as draft or
        /// Start).
        /// </summary>
        public static IDistribution Create(DistributionsView list, string name, int kind, Action<DistributionWizardView> wizardSteps)
        {
            ChooseNothing(list);
            IDistribution created = null;
            using (When<CreateNewDistributionView>(create =>
            {
                Find<RadioGroup>(create, "distribTypeRadioGroup").SelectedIndex = kind;
                Find<TextEdit>(create, "newNameTextEdit").Text = name;
                Find<SimpleButton>(create, "createButton").PerformClick();
            }))
            using (When<DistributionWizardView>(wizard =>
            {
                created = Fecilitator.Instance.CurrentDistribution;
                Assert.Equal(name, created.Name);
                wizardSteps(wizard);
                if (wizard.Visible)
                {
                    wizard.Close();
                }
            }))
            {
                ClickMenu(list, "newDistribContextItem");
            }
            Assert.NotNull(created);
            return created;
        }

        /// <summary>
        /// Edit in the context menu of the chosen distribution; the wizard the program opens gets
        /// the steps, which end it as a user does.
        /// </summary>
        public static void Edit(DistributionsView list, string name, Action<DistributionWizardView> wizardSteps)
        {
            Choose(list, name);
            using (When<DistributionWizardView>(wizard =>
            {
                wizardSteps(wizard);
                if (wizard.Visible)
                {
                    wizard.Close();
                }
            }))
            {
                ClickMenu(list, "editDistribContextItem");
            }
        }

        /// <summary>
        /// Splits a statement per recipient (a delimiter line aimed at folder 2001 of workspace 101,
        /// See for groups 8001 and 8002 in turn, alert sent) and runs the posting through the wizard.
        /// </summary>
        public static IDistribution Post(SignedInClient client, DistributionsView list, string name, params string[] recipients)
        {
            return Post(client, list, name, "SAT", (IEnumerable<string>)recipients);
        }

        /// <summary>
        /// As Post, with the alert option of each delimiter line (SAT sends, SAD delays, SAF does not).
        /// </summary>
        public static IDistribution Post(SignedInClient client, DistributionsView list, string name, string alert, IEnumerable<string> recipients)
        {
            return Post(client, list, name, StatementsPdf(client, alert, recipients), wizard => { });
        }

        /// <summary>
        /// The multi-page statements PDF: a cover page, then per recipient a delimiter page aimed at
        /// folder 2001 of workspace 101 for groups 8001 and 8002 in turn, and a second page.
        /// </summary>
        public static string StatementsPdf(SignedInClient client, string alert, IEnumerable<string> recipients)
        {
            List<string> pages = new List<string>();
            pages.Add("Cover letter");
            int group = 8001;
            foreach (string recipient in recipients)
            {
                pages.Add(Delimiter + "?" + recipient + "_URL?101,2001,GRP.PRV." + group + ",SEE,,,," + alert + "\nStatement for " + recipient);
                pages.Add(recipient + ", page two");
                group = group == 8001 ? 8002 : 8001;
            }
            return WritePdf(client.Folder.Path, pages.ToArray());
        }

        /// <summary>
        /// Creates a distribution of the PDF and starts its posting from the wizard's last step;
        /// the settings steps run on the wizard before it moves on.
        /// </summary>
        public static IDistribution Post(SignedInClient client, DistributionsView list, string name, string pdf, Action<DistributionWizardView> settings)
        {
            client.ClientManager.GetWorkspaces();
            // The update log offered at the end of the posting is closed without opening it.
            using (MessageWatcher watcher = new MessageWatcher(DialogResult.Cancel))
            {
                IDistribution posted = Create(list, name, 2, wizard =>
                {
                    wizard.CurrentTemplateFile.FilePath = pdf;
                    settings(wizard);
                    Next(wizard, DistributionStage.Data);
                    Next(wizard, DistributionStage.Document);
                    Next(wizard, DistributionStage.Preview);
                    Find<SimpleButton>(wizard, "startDistributionButton").PerformClick();
                });
                Assert.True(watcher.Messages.Count == 1, string.Join(" | ", watcher.Messages));
                return posted;
            }
        }

        /// <summary>
        /// Creates a distribution of one statement that is not uploaded and saves it as a draft.
        /// </summary>
        public static IDistribution SaveDraft(SignedInClient client, DistributionsView list, string name)
        {
            string pdf = WritePdf(client.Folder.Path, Delimiter + "?Kim_URL?DONOTUPLOAD\nStatement for Kim");
            using (MessageWatcher watcher = new MessageWatcher())
            {
                return Create(list, name, 2, wizard =>
                {
                    wizard.CurrentTemplateFile.FilePath = pdf;
                    Find<SimpleButton>(wizard, "saveAsDraftButton").PerformClick();
                });
            }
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

        /// <summary>
        /// As a click on the empty area of the list: nothing is chosen.
        /// </summary>
        public static void ChooseNothing(DistributionsView list)
        {
            Grid(list).ClearSelection();
            typeof(DistributionsView).GetField("selectedDistribution", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(list, null);
        }

        /// <summary>The row of the named distribution as the list shows it.</summary>
        public static DistributionUIObject Row(DistributionsView list, string name)
        {
            return list.Data.Single(distribution => distribution.Name == name);
        }

        public static GridView Grid(DistributionsView list)
        {
            return (GridView)typeof(DistributionsView).GetField("distributionsGridView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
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
