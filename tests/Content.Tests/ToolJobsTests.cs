/*
 * Tests two tools that work from local files against the open workspace. The first is the upload
 * comparison tool, whose report is read from a temp folder named after the workspace ID. The
 * second is the linked-folder dialog, which uploads a local folder of PDFs as a new top folder.
 * Both tests drive their dialogs through Steps.Watch().Answer, reach private controls by field
 * name, and build their input under the client's folder with random names so runs do not collide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.LinkedFolder;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Xunit;
using ClientFixture;

namespace Content.Tests
{
    /// <summary>
    /// The tools of the main window that compare or prepare local files against the open workspace.
    /// </summary>
    [Collection("Client")]
    public class ToolJobsTests
    {
        /// <summary>
        /// The shared collection fixture; its main window and folder are used by both tests.
        /// </summary>
        private readonly SignedInClient client;

        public ToolJobsTests(SignedInClient client)
        {
            this.client = client;
        }

        [Fact]
        public void UploadComparisonReportListsTheLocalFileTheWorkspaceLacks()
        {
            IWorkspace workspace = Steps.Open(client, "Project Borealis");
            string local = Path.Combine(client.Folder.Path, "compare-" + Path.GetRandomFileName());
            // The local tree mirrors the workspace folder Term Sheets: Indicative Terms has the
            // same name and text as the server document, while Fee Letter has no counterpart.
            Directory.CreateDirectory(Path.Combine(local, "Term Sheets"));
            File.WriteAllText(Path.Combine(local, "Term Sheets", "Indicative Terms.txt"), "Facility: 250m revolving credit, 5 years.");
            File.WriteAllText(Path.Combine(local, "Term Sheets", "Fee Letter.txt"), "Arrangement fee 1%.");
            string reports = Path.Combine(Path.GetTempPath(), workspace.WorkSpaceID + " Upload Comparison Reports");
            // Reports already present are recorded, so the new one is found by set difference
            // whether or not the folder existed.
            string[] before = Directory.Exists(reports) ? Directory.GetFiles(reports) : new string[0];

            Steps.Select(workspace, workspace);
            using (DialogWatcher watcher = Steps.Watch().Answer<UploadComparisionView>(view =>
            {
                DevExpress.XtraTreeList.TreeList tree = (DevExpress.XtraTreeList.TreeList)Steps.Field(view, "workspaceTree");
                // The first tree node is focused as the workspace part to compare.
                tree.FocusedNode = tree.Nodes.First();
                using (Steps.ChooseFile(local))
                {
                    ((Button)Steps.Field(view, "browseButton")).PerformClick();
                }
                ((Button)Steps.Field(view, "OKButton")).PerformClick();
            }))
            {
                Steps.Menu(client, CommandTypes.LaunchUploadComparisonTool);
                // A message recorded by the watcher marks the end of the comparison run.
                Assert.True(SignedInClient.WaitFor(() => watcher.Messages.Count > 0));
            }
            // Single requires exactly one new report.
            string report = Directory.GetFiles(reports).Except(before).Single();
            // The report is read as UTF-32; decoding it any other way would garble the names
            // searched below.
            string[] lines = File.ReadAllLines(report, new UTF32Encoding());
            Assert.Contains(lines, l => l.Contains("Fee Letter"));
            // The workspace's document matches its local file, so the errors-only report leaves it out.
            Assert.DoesNotContain(lines, l => l.Contains("Indicative Terms"));
            File.Delete(report);
        }

        [Fact]
        public void LinkedFolderOfPdfsIsUploadedIntoTheWorkspace()
        {
            IWorkspace workspace = Steps.Open(client, "Project Atlas");
            // The 4-character random suffix makes the new top folder's name unique per run, so
            // TopFolder finds only this one.
            string name = "Site Surveys " + Path.GetRandomFileName().Substring(0, 4);
            string local = Path.Combine(client.Folder.Path, "linked-" + Path.GetRandomFileName(), name);
            Directory.CreateDirectory(local);
            // PdfSharp is loaded from the program's bin folder and used only through reflection.
            Assembly sharp = Assembly.LoadFrom(Path.Combine(ProgramFolder.BinFolder, "PdfSharp.dll"));
            foreach (string file in new[] { "North Site.pdf", "South Site.pdf" })
            {
                object document = Activator.CreateInstance(sharp.GetType("PdfSharp.Pdf.PdfDocument"));
                object page = document.GetType().GetMethod("AddPage", Type.EmptyTypes).Invoke(document, null);
                // Each survey links to the other, so the second pass has links to remap.
                object area = Activator.CreateInstance(sharp.GetType("PdfSharp.Pdf.PdfRectangle"), Activator.CreateInstance(sharp.GetType("PdfSharp.Drawing.XRect"), 10.0, 10.0, 100.0, 20.0));
                // Each file's link points at the other file's name.
                page.GetType().GetMethod("AddFileLink").Invoke(page, new[] { area, file == "North Site.pdf" ? "South Site.pdf" : "North Site.pdf" });
                // The Save overload taking a string path is picked explicitly by its parameter
                // types.
                document.GetType().GetMethod("Save", new[] { typeof(string) }).Invoke(document, new object[] { Path.Combine(local, file) });
            }

            // The root keeps the item after a folder has been chosen in the tree.
            Steps.Tree(client, "Legal");
            // Tree with null selects the workspace root, where the item is checked.
            Steps.Tree(client, null);
            // The context item is read from the tree view's private dictionary of actions.
            ToolStripMenuItem linked = ((Dictionary<AvailableActions, ToolStripMenuItem>)Steps.Field(Steps.Field(client.Main, "workspaceTreeView1"), "contextItems"))[AvailableActions.AddLinkedFolder];
            Assert.True(linked.Available && linked.Enabled, "New linked folder is not offered");
            bool completed = false;
            using (Steps.Watch().Answer<LinkedFolderView>(view =>
            {
                using (Steps.ChooseFile(local))
                {
                    // OnClick is protected, so it is invoked by reflection to raise Click on the
                    // button edit; the choose-file scope answers the folder chooser this opens.
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Steps.Field(view, "LinkedFolderButtonEdit"), new object[] { EventArgs.Empty });
                }
                ((Button)Steps.Field(view, "CreateButton")).PerformClick();
                Button close = (Button)Steps.Field(view, "CloseButton");
                // The Close button being visible and fully inside its parent marks the end of the
                // upload.
                completed = SignedInClient.WaitFor(() => close.Visible && close.Parent.ClientRectangle.Contains(close.Bounds));
                if (completed)
                {
                    close.PerformClick();
                }
                else
                {
                    // On timeout the dialog is cancelled, so it closes and the test fails on
                    // completed instead of hanging.
                    view.DialogResult = DialogResult.Cancel;
                }
            }))
            {
                linked.PerformClick();
                Application.DoEvents();
            }
            Assert.True(completed);

            // Reopening the workspace shows what the server now holds.
            workspace = Steps.Open(client, "Project Atlas");
            IFolder folder = Steps.TopFolder(workspace, name);
            // Children are compared by name without extension, sorted.
            Assert.Equal(new[] { "North Site", "South Site" }, folder.Children.Select(c => c.Name).OrderBy(n => n).ToArray());
        }
    }
}
