using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lanvivio.Client.ClientCommon;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.Common.NewItem;
using Lanvivio.Client.WSBClientV2.CustomFields;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Xunit;
using ClientFixture;

namespace Content.Tests
{
    /// <summary>
    /// The steps the content jobs share: choosing a menu command of the main window, selecting
    /// items as the tree and details views announce them, and File › Update until the staged
    /// job has run.
    /// </summary>
    public static class Steps
    {
        public static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }

        public static void Menu(SignedInClient client, CommandTypes command)
        {
            ToolStripMenuItem item = Item(client, command);
            Assert.True(item.Enabled, command + " is disabled");
            item.PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// The entry of the command in the main menu.
        /// </summary>
        public static ToolStripMenuItem Item(SignedInClient client, CommandTypes command)
        {
            return ((Dictionary<CommandTypes, ToolStripMenuItem>)Field(Field(client.Main, "menuView1"), "menuItems"))[command];
        }

        /// <summary>
        /// Chooses the node of the named top-level folder in the Documents tree, or the
        /// workspace's own node for null, as a click on it does.
        /// </summary>
        public static void Tree(SignedInClient client, string name)
        {
            TreeList tree = (TreeList)Field(Field(client.Main, "workspaceTreeView1"), "workspaceTree");
            TreeListNode root = tree.Nodes.FirstNode;
            tree.FocusedNode = name == null ? root : root.Nodes.Cast<TreeListNode>().Single(n => ((UITreeNodeItem)n.Tag).Name == name);
            Application.DoEvents();
        }

        /// <summary>
        /// Watches the dialogs of a step; the custom field values asked for new content are
        /// saved as shown.
        /// </summary>
        public static DialogWatcher Watch()
        {
            return new DialogWatcher()
                .Answer<ApplyCustomFieldValuesView>(view => ((Button)view.Controls.Find("SaveButton", true)[0]).PerformClick())
                .Answer<AcceptAgreeForm>(view => ((Button)view.Controls.Find("btnAgree", true)[0]).PerformClick());
        }

        /// <summary>
        /// Answers the next file or folder dialog (the window the dialog shows while it is open)
        /// with the given path: a file is typed into the name box and opened, a folder is chosen.
        /// </summary>
        public static IDisposable ChooseFile(string file)
        {
            return DialogWatcher.ChooseFile(file);
        }

        /// <summary>
        /// Raises an action of the details view as the view raises it from its grid.
        /// </summary>
        public static void Details(SignedInClient client, ActionEventArgs action)
        {
            Raise(client, "workspaceDetailsView1", action);
        }

        /// <summary>
        /// Drops the file from the desktop into the folder's details view, as a drag does, and
        /// waits until the folder holds the item that starts with the given name.
        /// </summary>
        public static void Drop(SignedInClient client, IFolder folder, string file, string name)
        {
            Select(folder, folder);
            ActionEventArgs drop = new ActionEventArgs();
            drop.Command = Lanvivio.Client.WSBClientV2.Common.Action.CreateFromDeskTop;
            drop.FileSystemContent = new List<Lanvivio.Common.Utilities.LongPaths.FileSystemInfo> { new Lanvivio.Common.Utilities.LongPaths.FileInfo(file) };
            using (Watch())
            {
                Details(client, drop);
                Assert.True(SignedInClient.WaitFor(() => folder.Children.Any(c => c.Name.StartsWith(name))));
            }
        }

        /// <summary>
        /// Raises an action of the named view of the main window as the view raises it.
        /// </summary>
        public static void Raise(SignedInClient client, string viewName, ActionEventArgs action)
        {
            object view = Field(client.Main, viewName);
            Delegate handler = (Delegate)view.GetType().GetField("ProcessAction", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            handler.DynamicInvoke(view, action);
            Application.DoEvents();
        }

        /// <summary>
        /// The row of the details grid that shows the named item.
        /// </summary>
        public static UIContentItem Row(SignedInClient client, string title)
        {
            GridView grid = (GridView)Field(Field(client.Main, "workspaceDetailsView1"), "detailGridView");
            for (int i = 0; i < grid.RowCount; i++)
            {
                UIContentItem row = grid.GetRow(i) as UIContentItem;
                if (row != null && row.Title == title)
                {
                    return row;
                }
            }
            return null;
        }

        public static void Select(IBusinessObject parent, params IBusinessObject[] items)
        {
            CommonData.Instance().UpdateSelections(items.ToList(), parent, items.Length == 1 && items[0] == parent ? UserGesture.Into : UserGesture.After);
            Application.DoEvents();
        }

        public static IFolder TopFolder(IWorkspace workspace, string name)
        {
            return workspace.getTopLevelFolders().Single(f => f.Name == name);
        }

        public static IContent Child(IBusinessObject parent, string name)
        {
            IContent[] children = parent is IFolder ? ((IFolder)parent).Children : ((IWorkspace)parent).getTopLevelFolders();
            return children.SingleOrDefault(c => c.Name == name);
        }

        /// <summary>
        /// Opens the workspace as a double-click in the workspace list does, agreeing to its
        /// entry page when it is shown.
        /// </summary>
        public static IWorkspace Open(SignedInClient client, string name)
        {
            using (Watch())
            {
                return client.Open(name);
            }
        }

        /// <summary>
        /// File › Update: the toolbar presenter stages the changes as a job and shows the update
        /// queue, where the job is submitted and runs to its end. The workspace is then opened
        /// again as the server has it.
        /// </summary>
        public static SyncJobStatus Update(SignedInClient client, ref IWorkspace workspace)
        {
            string name = workspace.DisplayName;
            IUser user = client.ClientManager.User;
            string id = workspace.WorkSpaceID;
            using (DialogWatcher watcher = Watch())
            {
                Menu(client, CommandTypes.UpdateWorkspace);
                Assert.True(user.getSyncJobProxyList() != null, "nothing staged: " + string.Join(" | ", watcher.Messages));
            }
            ISyncJob job = user.getSyncJobProxyList().Single(j => j.WorkspaceID == id && (SyncJobStatus)j.DisplayStatus == SyncJobStatus.Staged);
            job.addToQueue();
            SyncJobStatus status = SyncJobStatus.Ready;
            for (int i = 0; i < 600 && status != SyncJobStatus.Completed && status != SyncJobStatus.Failed && status != SyncJobStatus.PartiallyCompleted && status != SyncJobStatus.Cancelled; i++)
            {
                Thread.Sleep(100);
                Application.DoEvents();
                status = (SyncJobStatus)user.getSyncJobProxyList().Single(j => j.Id.Index == job.Id.Index).DisplayStatus;
            }
            foreach (Form queue in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "WSBSyncQueueForm").ToList())
            {
                queue.Close();
            }
            Application.DoEvents();
            workspace = Open(client, name);
            return status;
        }
    }

    [Collection("Client")]
    public class NewItemJobsTests
    {
        private readonly SignedInClient client;

        public NewItemJobsTests(SignedInClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// A new folder made "Un indexed" in the dialog takes no number, in the list and on the
        /// server.
        /// </summary>
        [Fact]
        public void NewFolderFromTheEditMenuReachesTheServerOnUpdate()
        {
            IWorkspace workspace = Steps.Open(client, "Project Atlas");
            IFolder legal = Steps.TopFolder(workspace, "Legal");
            Steps.Select(legal, legal);
            bool indexChoice = false;
            using (Steps.Watch().Answer<CreateItemView>(view =>
            {
                DevExpress.XtraEditors.RadioGroup index = (DevExpress.XtraEditors.RadioGroup)view.Controls.Find("indexTypeRadioGroup", true)[0];
                indexChoice = index.Enabled;
                index.SelectedIndex = 1;
                view.Controls.Find("newItemTextEdit", true)[0].Text = "Board Minutes";
                ((Button)view.Controls.Find("createItemButton", true)[0]).PerformClick();
            }))
            {
                Steps.Menu(client, CommandTypes.NewFolder);
            }
            Assert.True(indexChoice);
            Assert.Equal("Board Minutes", Steps.Child(legal, "Board Minutes").DisplayName);

            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            IContent minutes = Steps.Child(Steps.TopFolder(workspace, "Legal"), "Board Minutes");
            Assert.False(minutes.Indexer.IsIndexed);
            Assert.Equal("Board Minutes", minutes.DisplayName);
        }

        /// <summary>
        /// A new placeholder is still a placeholder after the exchange is opened again, and a
        /// name given to it with a dot is kept whole on the server.
        /// </summary>
        [Fact]
        public void NewPlaceholderInAFolderReachesTheServerOnUpdate()
        {
            IWorkspace workspace = Steps.Open(client, "Project Atlas");
            IFolder legal = Steps.TopFolder(workspace, "Legal");
            List<string> before = legal.Children.Select(c => c.Name).ToList();
            Steps.Select(legal, legal);
            using (Steps.Watch())
            {
                Steps.Menu(client, CommandTypes.NewPlaceholder);
            }
            Assert.Equal(before.Count + 1, legal.Children.Length);

            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            IContent placeholder = Steps.TopFolder(workspace, "Legal").Children.Single(c => !before.Contains(c.Name));
            Assert.Equal("Placeholder", placeholder.DisplayType);
            Steps.Tree(client, "Legal");
            GridView grid = (GridView)Steps.Field(Steps.Field(client.Main, "workspaceDetailsView1"), "detailGridView");
            int row = Enumerable.Range(0, grid.RowCount).Single(i => grid.GetRow(i) == Steps.Row(client, placeholder.Name));
            grid.ClearSelection();
            grid.FocusedRowHandle = row;
            grid.SelectRow(row);
            Application.DoEvents();
            using (Steps.Watch())
            {
                Steps.Menu(client, CommandTypes.Cut);
                grid.ActiveEditor.Text = "Side Letter.2024";
                SignedInClient.Press((Control)grid.ActiveEditor, Keys.Enter);
            }

            Assert.Equal(SyncJobStatus.Completed, Steps.Update(client, ref workspace));
            Assert.Equal("Placeholder", Steps.Child(Steps.TopFolder(workspace, "Legal"), "Side Letter.2024").DisplayType);
        }
    }
}
