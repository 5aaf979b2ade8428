using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.FileSplit.UI;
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
