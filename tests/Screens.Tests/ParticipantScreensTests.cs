using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using ParticipantManager.Presenters;
using ParticipantManager.Presenters.BulkJob;
using ParticipantManager.Views;
using ParticipantManager.Views.BulkJob;
using Xunit;

[assembly: TestFramework("ClientFixture.LicensedStart", "Screens.Tests")]
namespace Screens.Tests
{
    /// <summary>
    /// The participant manager as the client shows it: the group tree and the participant list of
    /// the open workspace, and the dialogs they open. Changes are staged in the workspace until
    /// Update sends them.
    /// </summary>
    [Collection("Platform")]
    public class ParticipantScreensTests
    {
        private static Form screen;
        private static UserGroupsTree tree;
        private static ParticipantListView2 list;
        private static IWorkspace workspace;

        private readonly SignedInPlatform platform;

        public ParticipantScreensTests(SignedInPlatform platform)
        {
            this.platform = platform;
            if (screen == null)
            {
                // The main window holds one tree and one list for the whole session, and shows
                // each workspace in them as it is opened.
                workspace = platform.ClientManager.RefreshUserRootItems().OfType<IWorkspace>().Single(w => w.DisplayName == "Project Atlas");
                workspace.getTopLevelFolders();
                screen = new Form();
                screen.Size = new Size(1000, 600);
                tree = new UserGroupsTree();
                list = new ParticipantListView2();
                tree.Dock = DockStyle.Left;
                tree.Width = 300;
                list.Dock = DockStyle.Fill;
                screen.Controls.Add(list);
                screen.Controls.Add(tree);
                screen.Show();
                CommonData.Instance().RaiseToggleViewMode(this, new StatusEventArgs(true));
                CommonData.Instance().RaiseOpenWorkspace(this, new WorkspaceEventArgs(workspace));
            }
            else if (CommonData.Instance().CurrentWorkspace != workspace)
            {
                CommonData.Instance().RaiseOpenWorkspace(this, new WorkspaceEventArgs(workspace));
            }
        }

        /// <summary>
        /// Runs a step that opens a modal screen of the given type and answers it from the screen's
        /// message loop; a screen still open after a minute is closed, so the step returns.
        /// </summary>
        private static void Answering<T>(System.Action step, Func<T, bool> ready, Action<T> answer) where T : Form
        {
            Timer timer = new Timer { Interval = 200 };
            Stopwatch elapsed = Stopwatch.StartNew();
            bool answered = false;
            timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && ready(f));
                if (form == null)
                {
                    return;
                }
                if (!answered)
                {
                    answered = true;
                    form.BeginInvoke((System.Action)(() => answer(form)));
                }
                else if (elapsed.Elapsed > TimeSpan.FromMinutes(1))
                {
                    form.BeginInvoke((System.Action)(() => form.Close()));
                }
            };
            timer.Start();
            try
            {
                step();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static TreeList GroupTree
        {
            get { return Find<TreeList>(tree, "treeListGroups"); }
        }

        private static TreeListNode Node(string name)
        {
            TreeListNode root = GroupTree.Nodes[0];
            return name == null ? root : root.Nodes.Cast<TreeListNode>().Single(n => (string)n.GetValue(0) == name);
        }

        /// <summary>
        /// Selects a node of the group tree as a click does; the list then shows its members.
        /// </summary>
        private static void SelectNode(string name)
        {
            GroupTree.FocusedNode = Node(name);
            Application.DoEvents();
        }

        private static string[] ListedEmails()
        {
            return list.Participants == null ? new string[0] : list.Participants.Select(p => p.EmailID).OrderBy(e => e).ToArray();
        }

        private static void SelectParticipant(string email)
        {
            GridView view = (GridView)Find<DevExpress.XtraGrid.GridControl>(list, "gridParticipants").MainView;
            int row = Array.FindIndex(list.Participants, p => p.EmailID == email);
            view.ClearSelection();
            view.FocusedRowHandle = row;
            view.SelectRow(row);
            Application.DoEvents();
        }

        /// <summary>
        /// A click on a context menu item.
        /// </summary>
        private static void Click(Control view, string itemName)
        {
            BarItem item = (BarItem)view.GetType().GetField(itemName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            typeof(BarItem).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, null);
            Application.DoEvents();
        }

        private static readonly MethodInfo MouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly MethodInfo MouseUp = typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>
        /// A right-click on the control at the point: the view selects what is under it and opens
        /// its context menu with each item enabled for that selection.
        /// </summary>
        private static void RightClick(Control control, Point point)
        {
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Right, 1, point.X, point.Y, 0);
            MouseDown.Invoke(control, new object[] { click });
            MouseUp.Invoke(control, new object[] { click });
            Application.DoEvents();
        }

        /// <summary>
        /// A right-click on the named group of the tree (null: the workspace itself).
        /// </summary>
        private static void RightClickNode(string name)
        {
            Rectangle row = Node(name).Bounds;
            RightClick(GroupTree, new Point(row.Left + 5, row.Top + row.Height / 2));
        }

        /// <summary>
        /// A right-click on the participant's row of the list.
        /// </summary>
        private static void RightClickParticipant(string email)
        {
            SelectParticipant(email);
            DataGridView grid = Find<DevExpress.XtraGrid.GridControl>(list, "gridParticipants");
            Rectangle row = grid.GetRowDisplayRectangle(grid.CurrentCell.RowIndex, false);
            RightClick(grid, new Point(row.Left + row.Width / 2, row.Top + row.Height / 2));
        }

        /// <summary>
        /// Chooses an item of the context menu the last right-click opened on the view; the item
        /// must be shown and enabled there.
        /// </summary>
        private static void Choose(Control view, string popupName, string itemName)
        {
            PopupMenu popup = (PopupMenu)view.GetType().GetField(popupName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            BarItem item = (BarItem)view.GetType().GetField(itemName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            Assert.True(popup.Visible, "no context menu");
            Assert.True(item.Visibility != BarItemVisibility.Never && item.Enabled, itemName + " is not offered");
            ((ContextMenuStrip)typeof(PopupMenu).GetField("menu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(popup)).Close();
            Click(view, itemName);
        }

        private static IWorkspaceUser User(string email)
        {
            return workspace.GetWorkspaceUsers().Single(u => u.UserDetails.EmailId == email);
        }

        /// <summary>
        /// File › Update: the staged changes become a job, which the update queue submits and runs
        /// to its end.
        /// </summary>
        private SyncJobStatus Update(IWorkspace updated)
        {
            Assert.Equal(Response.Success, updated.UpdateWorkspace());
            return RunStagedJob(updated);
        }

        /// <summary>
        /// File › Update of a workspace that may hold changes staged by earlier steps: nothing
        /// staged leaves no job.
        /// </summary>
        private void UpdateIfChanged(IWorkspace updated)
        {
            if (updated.UpdateWorkspace() == Response.Success)
            {
                Assert.Equal(SyncJobStatus.Completed, RunStagedJob(updated));
            }
        }

        private string updateLog;

        private SyncJobStatus RunStagedJob(IWorkspace updated)
        {
            ISyncJob job = platform.ClientManager.User.getSyncJobProxyList().Single(j => j.WorkspaceID == updated.WorkSpaceID && (SyncJobStatus)j.DisplayStatus == SyncJobStatus.Staged);
            job.addToQueue();
            SyncJobStatus status = SyncJobStatus.Ready;
            for (int i = 0; i < 600 && status != SyncJobStatus.Completed && status != SyncJobStatus.Failed && status != SyncJobStatus.PartiallyCompleted; i++)
            {
                System.Threading.Thread.Sleep(100);
                status = (SyncJobStatus)platform.ClientManager.User.getSyncJobProxyList().Single(j => j.Id.Index == job.Id.Index).DisplayStatus;
            }
            updateLog = job.getGeneratedSyncReportLogFilePath();
            // The finished job is taken off the update list, as Remove in the sync dialog does.
            job.remove();
            return status;
        }

        private static void Fill(AddParticipantView view, string email, string firstName, string lastName, string organization, string phone)
        {
            Find<TextEdit>(view, "editEMail").Text = email;
            Find<TextEdit>(view, "editFName").Text = firstName;
            Find<TextEdit>(view, "editLName").Text = lastName;
            Find<TextEdit>(view, "editOrg").Text = organization;
            Find<TextEdit>(view, "editPhone").Text = phone;
            view.ValidateChildren();
        }

        [Fact]
        public void ListTheGroupsAndParticipantsOfAWorkspace()
        {
            string[] groups = GroupTree.Nodes[0].Nodes.Cast<TreeListNode>().Select(n => (string)n.GetValue(0)).ToArray();
            Assert.Equal("Project Atlas", GroupTree.Nodes[0].GetValue(0));
            Assert.Contains("Deal Team", groups);
            Assert.Contains("Bidder A", groups);

            SelectNode("Deal Team");
            Assert.Contains("ana.lopez@example.com", ListedEmails());
            Assert.DoesNotContain("ben.okafor@example.com", ListedEmails());

            SelectNode(null);
            Assert.Contains("ben.okafor@example.com", ListedEmails());
        }

        /// <summary>
        /// The workspace's menu of the group tree lists its exchange settings again after a group
        /// was selected; Close exchange stays hidden where the workspace does not offer it.
        /// </summary>
        [Fact]
        public void TheWorkspaceMenuListsExchangeSettingsAfterAGroup()
        {
            SelectNode("Deal Team");
            SelectNode(null);

            Func<string, BarItemVisibility> shown = name => ((BarItem)typeof(UserGroupsTree).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tree)).Visibility;
            Assert.Equal(BarItemVisibility.Always, shown("barItem_ViewUpdateSettings"));
            Assert.Equal(BarItemVisibility.Never, shown("barItem_CloseExchange"));
        }

        /// <summary>
        /// Add participant in the group tree's menu of the workspace: the dialog takes only a valid
        /// e-mail address, and Update adds the participant on the server.
        /// </summary>
        [Fact]
        public void AddAParticipantWhoseEmailTheViewAccepts()
        {
            bool[] addEnabled = new bool[2];
            RightClickNode(null);
            Answering<AddParticipantView>(() => Choose(tree, "popupMenu_Group", "barmenu_AddUser"), view => true, view =>
            {
                SimpleButton addClose = Find<SimpleButton>(view, "btnAddClose");
                Fill(view, "carol.diaz@example", "Carol", "Diaz", "Diaz Legal", "+1 415 555 0144");
                addEnabled[0] = addClose.Enabled;
                Fill(view, "carol.diaz@example.com", "Carol", "Diaz", "Diaz Legal", "+1 415 555 0144");
                addEnabled[1] = addClose.Enabled;
                addClose.PerformClick();
            });

            Assert.Equal(new[] { false, true }, addEnabled);
            Assert.Equal("Diaz Legal", User("carol.diaz@example.com").UserDetails.Organization);
            SelectNode(null);
            Assert.Contains("carol.diaz@example.com", ListedEmails());

            Assert.Equal(SyncJobStatus.Completed, Update(workspace));
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            IWorkspaceUser carol = User("carol.diaz@example.com");
            Assert.Equal(ChangeStatus.NotChanged, (ChangeStatus)carol.DisplayStatus);
            Assert.Equal("Diaz Legal", carol.UserDetails.Organization);
        }

        /// <summary>
        /// Edit user in the list's menu: the workspace role and Key Contact chosen in the dialog
        /// are sent on Update.
        /// </summary>
        [Fact]
        public void EditTheRoleAndKeyContactOfAParticipant()
        {
            string publisher = Lanvivio.Common.ILResources.ILResources.GetEnumString(WorkspaceUserRoleType.PUBLISHER);
            SelectNode(null);
            string edited = null;
            RightClickParticipant("ben.okafor@example.com");
            Answering<AddParticipantView>(() => Choose(list, "popupMenuParticipants", "barmenu_Edit"), view => true, view =>
            {
                edited = Find<TextEdit>(view, "editEMail").Text;
                Find<ComboBoxEdit>(view, "comboRole").SelectedItem = publisher;
                Find<CheckEdit>(view, "checkKey").Checked = true;
                view.ValidateChildren();
                Find<SimpleButton>(view, "btnAddClose").PerformClick();
            });

            Assert.Equal("ben.okafor@example.com", edited);
            Assert.Equal(publisher, list.Participants.Single(p => p.EmailID == "ben.okafor@example.com").RoleString);

            Assert.Equal(SyncJobStatus.Completed, Update(workspace));
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            IWorkspaceUser ben = User("ben.okafor@example.com");
            Assert.Equal(WorkspaceUserRoleType.PUBLISHER, ben.UserDetails.Role);
            Assert.True(ben.UserDetails.KeyContact);
        }

        [Fact]
        public void RemoveAParticipantFromTheWorkspace()
        {
            SelectNode(null);
            RightClickParticipant("sync.service@example.com");
            using (MessageWatcher watcher = new MessageWatcher(DialogResult.Yes))
            {
                Choose(list, "popupMenuParticipants", "barmenu_Delete");
                Assert.Single(watcher.Messages);
            }

            Assert.True(User("sync.service@example.com").hasStatus(ChangeStatus.Deleted));

            // Update sends the removal to the server.
            Assert.Equal(SyncJobStatus.Completed, Update(workspace));
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            Assert.DoesNotContain(workspace.GetWorkspaceUsers(), u => u.UserDetails.EmailId == "sync.service@example.com");
        }

        [Fact]
        public void DropParticipantsOnAGroup()
        {
            SelectNode(null);
            IUIParticipant ana = list.Participants.Single(p => p.EmailID == "ana.lopez@example.com");
            TreeListNode bidder = Node("Bidder A");
            Rectangle row = bidder.Bounds;
            Point target = GroupTree.PointToScreen(new Point(row.Left + 5, row.Top + row.Height / 2));
            DataObject data = new DataObject();
            data.SetData(typeof(IUIParticipant[]), new[] { ana });
            DragEventArgs drag = new DragEventArgs(data, 0, target.X, target.Y, DragDropEffects.Copy, DragDropEffects.None);
            MethodInfo over = typeof(Control).GetMethod("OnDragOver", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo drop = typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance);

            over.Invoke(GroupTree, new object[] { drag });
            Assert.Equal(DragDropEffects.Copy, drag.Effect);
            drop.Invoke(GroupTree, new object[] { drag });

            IWorkspaceUserGroup group = workspace.GetWorkspaceGroups(false).Single(g => g.DisplayName == "Bidder A");
            Assert.Contains(group.Members, u => u.UserDetails.EmailId == "ana.lopez@example.com");
            SelectNode("Bidder A");
            Assert.Contains("ana.lopez@example.com", ListedEmails());

            // Update adds the member to the group on the server.
            Assert.Equal(SyncJobStatus.Completed, Update(workspace));
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            group = workspace.GetWorkspaceGroups(false).Single(g => g.DisplayName == "Bidder A");
            Assert.Equal(ChangeStatus.NotChanged, (ChangeStatus)group.DisplayStatus);
            Assert.Contains(group.Members, u => u.UserDetails.EmailId == "ana.lopez@example.com");
        }

        [Fact]
        public void AddAGroupToTheWorkspace()
        {
            // New group in the menu of a group: an empty name is not taken.
            bool[] addEnabled = new bool[2];
            RightClickNode("Deal Team");
            Answering<AddGroupView>(() => Choose(tree, "popupMenu_Group", "barmenu_AddGroup"), view => true, view =>
            {
                SimpleButton addClose = Find<SimpleButton>(view, "btnAddClose");
                Find<TextEdit>(view, "editName").Text = string.Empty;
                view.ValidateChildren();
                addEnabled[0] = addClose.Enabled;
                Find<TextEdit>(view, "editName").Text = "Bidder B";
                view.ValidateChildren();
                addEnabled[1] = addClose.Enabled;
                addClose.PerformClick();
            });

            Assert.Equal(new[] { false, true }, addEnabled);

            Assert.Equal(ChangeStatus.Added, (ChangeStatus)workspace.GetWorkspaceGroups(false).Single(g => g.DisplayName == "Bidder B").DisplayStatus);
            CommonData.Instance().RaiseOpenWorkspace(this, new WorkspaceEventArgs(workspace));
            Assert.NotNull(Node("Bidder B"));

            // Update creates the group on the server.
            Assert.Equal(SyncJobStatus.Completed, Update(workspace));
            Assert.Contains("\"Bidder B\"\t\t\"The change was made.\"", File.ReadAllText(updateLog, System.Text.Encoding.UTF32));
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            Assert.Single(workspace.GetWorkspaceGroups(false), g => g.DisplayName == "Bidder B" && (ChangeStatus)g.DisplayStatus == ChangeStatus.NotChanged);
        }

        /// <summary>
        /// Delete group in the group tree's menu: the remove dialog stages the removal of the group
        /// alone, to be sent on Update.
        /// </summary>
        [Fact]
        public void RemoveAGroupFromTheWorkspace()
        {
            IWorkspace borealis = platform.ClientManager.RefreshUserRootItems().OfType<IWorkspace>().Single(w => w.DisplayName == "Project Borealis");
            borealis.getTopLevelFolders();
            try
            {
                CommonData.Instance().RaiseOpenWorkspace(this, new WorkspaceEventArgs(borealis));
                screen.Activate();
                RightClickNode("Lenders");
                Assert.True(tree.HasFocus);
                string question = null;
                using (new MessageWatcher(DialogResult.Yes))
                {
                    Answering<RemoveGroupView>(() => Choose(tree, "popupMenu_Group", "barmenu_DeleteGroup"), view => true, view =>
                    {
                        question = string.Join(" | ", new[] { "labelRemoveGroup", "rbnRemoveGroup", "rbnRemoveBoth" }.Select(name => Find<Control>(view, name).Text));
                        Find<SimpleButton>(view, "btnRemove").PerformClick();
                    });
                }
                Assert.Equal("Are you sure you want to remove the group 'Lenders'? | Remove the group only | Remove the group and its participants", question);
                IWorkspaceUserGroup lenders = borealis.GetWorkspaceGroups(true).Single(g => g.DisplayName == "Lenders");
                Assert.True(lenders.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE));

                // Update deletes the group on the server; a workspace without groups lists none.
                Assert.Equal(SyncJobStatus.Completed, Update(borealis));
                Assert.Equal(Response.Success, borealis.RetrieveWorkspaceFromServer());
                Assert.DoesNotContain(borealis.GetWorkspaceGroups(true) ?? new IWorkspaceUserGroup[0], g => g.DisplayName == "Lenders");
            }
            finally
            {
                workspace.getTopLevelFolders();
                CommonData.Instance().RaiseOpenWorkspace(this, new WorkspaceEventArgs(workspace));
            }
        }

        /// <summary>
        /// A group added and removed again before Update has nothing to send: Update stages no
        /// job and the server never gets the group.
        /// </summary>
        [Fact]
        public void AGroupAddedAndRemovedBeforeUpdateIsNotSent()
        {
            IWorkspace borealis = platform.ClientManager.RefreshUserRootItems().OfType<IWorkspace>().Single(w => w.DisplayName == "Project Borealis");
            borealis.getTopLevelFolders();
            try
            {
                CommonData.Instance().RaiseOpenWorkspace(this, new WorkspaceEventArgs(borealis));
                using (AddGroupView view = new AddGroupView(new IUIWorkspace(borealis)))
                {
                    view.Show();
                    Find<TextEdit>(view, "editName").Text = "Arrangers";
                    view.ValidateChildren();
                    Find<SimpleButton>(view, "btnAddClose").PerformClick();
                }
                IWorkspaceUserGroup arrangers = borealis.GetWorkspaceGroups(true).Single(g => g.DisplayName == "Arrangers");
                Assert.Equal(Response.Success, borealis.DeleteWorkspaceGroups(new[] { arrangers }, false).MainResponse);
                Assert.Equal(ChangeStatus.PENDING_WORKSPACE_DELETE, (ChangeStatus)borealis.GetWorkspaceGroups(true).Single(g => g.DisplayName == "Arrangers").DisplayStatus);

                Assert.Equal(Response.Failure, borealis.UpdateWorkspace());
                Assert.DoesNotContain(platform.ClientManager.User.getSyncJobProxyList() ?? new ISyncJob[0], j => j.WorkspaceID == borealis.WorkSpaceID && (SyncJobStatus)j.DisplayStatus == SyncJobStatus.Staged);
                Assert.Equal(Response.Success, borealis.RetrieveWorkspaceFromServer());
                Assert.DoesNotContain(borealis.GetWorkspaceGroups(true) ?? new IWorkspaceUserGroup[0], g => g.DisplayName == "Arrangers");
            }
            finally
            {
                workspace.getTopLevelFolders();
                CommonData.Instance().RaiseOpenWorkspace(this, new WorkspaceEventArgs(workspace));
            }
        }

        /// <summary>
        /// Export participants in the workspace's menu of the group tree: the participants the list shows are
        /// written to the file chosen in the save dialog, one line each.
        /// </summary>
        [Fact]
        public void ExportTheListedParticipantsToAFile()
        {
            RightClickNode(null);
            string file = Path.Combine(platform.Folder.Path, "participants-" + Path.GetRandomFileName() + ".csv");
            SaveFileDialog save = (SaveFileDialog)list.GetType().GetField("savefileExport", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
            Answering<Form>(() => Choose(tree, "popupMenu_Group", "barmenu_Export"), form => form.GetType().DeclaringType == typeof(CommonDialog), form =>
            {
                // The save dialog's own name box and button.
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(save)).Text = file;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(save)).PerformClick();
            });

            string[] lines = File.ReadAllLines(file);
            Assert.Contains(lines, l => l.Contains("ana.lopez@example.com") && l.Contains("Northbridge Capital"));
            Assert.Contains(lines, l => l.Contains("ben.okafor@example.com") && l.Contains("Okafor Partners"));
        }

        /// <summary>
        /// Copy participants in the list's menu and Paste participants in the group tree's menu
        /// of another workspace: the copied participant is added there with the same details.
        /// Within the workspace, Paste is offered once the participant is no longer there.
        /// </summary>
        [Fact]
        public void CopyAParticipantIntoAnotherWorkspaceAndBack()
        {
            SelectNode(null);
            RightClickParticipant("ben.okafor@example.com");
            Choose(list, "popupMenuParticipants", "barmenu_Copy");

            IWorkspace borealis = platform.ClientManager.RefreshUserRootItems().OfType<IWorkspace>().Single(w => w.DisplayName == "Project Borealis");
            borealis.getTopLevelFolders();
            try
            {
                CommonData.Instance().RaiseOpenWorkspace(this, new WorkspaceEventArgs(borealis));
                RightClickNode(null);
                Choose(tree, "popupMenu_Group", "barmenu_PasteUsers");
                Assert.True(borealis.GetWorkspaceUsers().Single(u => u.UserDetails.EmailId == "ben.okafor@example.com").hasStatus(ChangeStatus.Created));
                Assert.Contains("ben.okafor@example.com", ListedEmails());
                Assert.Equal("Okafor Partners", list.Participants.Single(p => p.EmailID == "ben.okafor@example.com").Organization);

                // Update adds the participant to the other workspace on the server.
                Assert.Equal(SyncJobStatus.Completed, Update(borealis));
                Assert.Equal(Response.Success, borealis.RetrieveWorkspaceFromServer());
                IWorkspaceUser pasted = borealis.GetWorkspaceUsers().Single(u => u.UserDetails.EmailId == "ben.okafor@example.com");
                Assert.Equal(ChangeStatus.NotChanged, (ChangeStatus)pasted.DisplayStatus);
                Assert.Equal("Okafor Partners", pasted.UserDetails.Organization);
            }
            finally
            {
                workspace.getTopLevelFolders();
                CommonData.Instance().RaiseOpenWorkspace(this, new WorkspaceEventArgs(workspace));
            }

            RightClickNode(null);
            Assert.False(((BarItem)tree.GetType().GetField("barmenu_PasteUsers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tree)).Enabled);
            RightClickParticipant("ben.okafor@example.com");
            using (new MessageWatcher(DialogResult.Yes))
            {
                Choose(list, "popupMenuParticipants", "barmenu_Delete");
            }
            Assert.Equal(SyncJobStatus.Completed, Update(workspace));
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            CommonData.Instance().RaiseOpenWorkspace(this, new WorkspaceEventArgs(workspace));
            Assert.DoesNotContain("ben.okafor@example.com", ListedEmails());

            RightClickNode(null);
            Choose(tree, "popupMenu_Group", "barmenu_PasteUsers");
            Assert.Contains("ben.okafor@example.com", ListedEmails());
            Assert.Equal(SyncJobStatus.Completed, Update(workspace));
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            Assert.Equal("Okafor Partners", User("ben.okafor@example.com").UserDetails.Organization);
        }

        /// <summary>
        /// Edit member role in the list's menu of a group: the main window creates the member
        /// editor on the first request; the role ticked there is staged for the member and sent
        /// on Update.
        /// </summary>
        [Fact]
        public void EditTheRoleOfAGroupMember()
        {
            EventHandler<EventArgs> create = (sender, e) => new EditGroupMemberView(screen);
            CommonData.Instance().CreateEditGroupMemberView += create;
            try
            {
                SelectNode("Deal Team");
                RightClickParticipant("ana.lopez@example.com");
                bool asked = false;
                Answering<EditGroupMemberView>(() => Choose(list, "popupMenuParticipants", "barmenu_EditMemberRole"), view => true, view =>
                {
                    asked = true;
                    CheckedListBoxControl roles = Find<CheckedListBoxControl>(view, "MemberRolegroupList");
                    roles.SetItemChecked(roles.FindString("Adviser"), true);
                    Application.DoEvents();
                    Find<SimpleButton>(view, "btnSave").PerformClick();
                });
                Assert.True(asked);
            }
            finally
            {
                CommonData.Instance().CreateEditGroupMemberView -= create;
            }

            IWorkspaceUserGroup team = workspace.GetWorkspaceGroups(false).Single(g => g.DisplayName == "Deal Team");
            Assert.Equal(new[] { "Adviser" }, team.GetGroupMemberRoles(User("ana.lopez@example.com")));
            Assert.Equal("Adviser", list.Participants.Single(p => p.EmailID == "ana.lopez@example.com").GroupMemberRoles.Trim());

            // Update gives the member the role on the server.
            Assert.Equal(SyncJobStatus.Completed, Update(workspace));
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            team = workspace.GetWorkspaceGroups(false).Single(g => g.DisplayName == "Deal Team");
            Assert.Equal(new[] { "Adviser" }, team.GetGroupMemberRoles(User("ana.lopez@example.com")));
        }

        /// <summary>
        /// Undo delete group in the group tree's menu: a group removed and restored before Update
        /// is kept on the server with its members.
        /// </summary>
        [Fact]
        public void UndeleteARemovedGroup()
        {
            // View › Show deleted: a removed group stays in the tree, marked.
            CommonData.Instance().RaisePreferenceChanged(this, new PreferenceEventArgs(Preference.ShowDeleted, true));
            try
            {
                screen.Activate();
                RightClickNode("Deal Team");
                bool asked = false;
                using (new MessageWatcher(DialogResult.Yes))
                {
                    Answering<RemoveGroupView>(() => Choose(tree, "popupMenu_Group", "barmenu_DeleteGroup"), view => true, view => Find<SimpleButton>(view, "btnRemove").PerformClick());
                    Assert.True(workspace.GetWorkspaceGroups(true).Single(g => g.DisplayName == "Deal Team").hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE));

                    screen.Activate();
                    RightClickNode("Deal Team");
                    Assert.True(tree.HasFocus);
                    Answering<RemoveGroupView>(() => Choose(tree, "popupMenu_Group", "barmenu_UndelGroup"), view => true, view =>
                    {
                        asked = true;
                        Find<SimpleButton>(view, "btnRemove").PerformClick();
                    });
                }
                Assert.True(asked);
            }
            finally
            {
                CommonData.Instance().RaisePreferenceChanged(this, new PreferenceEventArgs(Preference.ShowDeleted, false));
            }
            Assert.False(workspace.GetWorkspaceGroups(true).Single(g => g.DisplayName == "Deal Team").hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE));

            UpdateIfChanged(workspace);
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            IWorkspaceUserGroup team = workspace.GetWorkspaceGroups(true).Single(g => g.DisplayName == "Deal Team");
            Assert.Contains(team.Members, u => u.UserDetails.EmailId == "ana.lopez@example.com");
        }

        /// <summary>
        /// Undelete in the list's menu: a participant removed and restored before Update stays a
        /// participant on the server.
        /// </summary>
        [Fact]
        public void UndeleteARemovedParticipant()
        {
            // View › Show deleted: a removed participant stays in the list, marked.
            CommonData.Instance().RaisePreferenceChanged(this, new PreferenceEventArgs(Preference.ShowDeleted, true));
            try
            {
                SelectNode(null);
                RightClickParticipant("ben.okafor@example.com");
                using (new MessageWatcher(DialogResult.Yes))
                {
                    Choose(list, "popupMenuParticipants", "barmenu_Delete");
                }
                Assert.True(User("ben.okafor@example.com").hasStatus(ChangeStatus.Deleted));

                RightClickParticipant("ben.okafor@example.com");
                Choose(list, "popupMenuParticipants", "barmenu_Undelete");
            }
            finally
            {
                CommonData.Instance().RaisePreferenceChanged(this, new PreferenceEventArgs(Preference.ShowDeleted, false));
            }
            Assert.False(User("ben.okafor@example.com").hasStatus(ChangeStatus.Deleted));

            UpdateIfChanged(workspace);
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            Assert.Single(workspace.GetWorkspaceUsers(), u => u.UserDetails.EmailId == "ben.okafor@example.com");
        }

        /// <summary>
        /// The main window's filter box: its text, handed on as the main window's presenter does,
        /// leaves the participants whose details hold it; an empty filter lists all again.
        /// </summary>
        [Fact]
        public void FilterTheListedParticipants()
        {
            SelectNode(null);
            try
            {
                CommonData.Instance().RaiseParticipantFilterChanged(this, new FilterEventArg("OKAFOR"));
                Assert.Equal(new[] { "ben.okafor@example.com" }, ListedEmails());

                CommonData.Instance().RaiseParticipantFilterChanged(this, new FilterEventArg("northbridge"));
                Assert.Contains("ana.lopez@example.com", ListedEmails());
                Assert.DoesNotContain("ben.okafor@example.com", ListedEmails());
            }
            finally
            {
                CommonData.Instance().RaiseParticipantFilterChanged(this, new FilterEventArg(string.Empty));
            }
            Assert.Contains("ana.lopez@example.com", ListedEmails());
            Assert.Contains("ben.okafor@example.com", ListedEmails());
        }

        /// <summary>
        /// Raises an event of a view as its control raises it, for a step whose control is a
        /// system dialog (the open file dialog).
        /// </summary>
        private static void Raise(object view, string eventName, EventArgs args)
        {
            Delegate handler = (Delegate)view.GetType().GetField(eventName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            handler.DynamicInvoke(view, args);
            Application.DoEvents();
        }

        /// <summary>
        /// Import participants in the workspace's menu of the group tree, behind the spreadsheet
        /// licence check: the wizard reads the workbook, matches its columns with the participant
        /// fields and its row with the user the server knows, lists the participant, and Accept
        /// stages the addition, which Update sends to the server.
        /// </summary>
        [Fact]
        public void ImportedParticipantsReachTheServerOnUpdate()
        {
            string file = Path.Combine(Path.GetTempPath(), "participants-" + Path.GetRandomFileName() + ".xlsx");
            string[][] rows =
            {
                new[] { "Email", "First Name", "Last Name", "Organization", "Phone", "Role" },
                new[] { "dana.ilic@example.com", "Dana", "Ilic", "Northbridge Capital", "+1 212 555 0104", "REVIEWER" }
            };
            XSSFWorkbook book = new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("Participants");
            for (int r = 0; r < rows.Length; r++)
            {
                IRow row = sheet.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++)
                {
                    row.CreateCell(c).SetCellValue(rows[r][c]);
                }
            }
            using (FileStream stream = File.Create(file))
            {
                book.Write(stream);
            }

            string[] listed = null;
            string stoppedAt = null;
            DialogResult result = DialogResult.None;
            MessageWatcher watcher = new MessageWatcher();
            RightClickNode(null);
            Aspose.LicenseFile.Licensed = true;
            try
            {
                Answering<BulkUserJobWizard>(() => Choose(tree, "popupMenu_Group", "barmenu_Import"), wizard => wizard.CurrentTab is SelectFileTab, wizard =>
                {
                    SelectFileTab selectFile = (SelectFileTab)wizard.CurrentTab;
                    Find<ButtonEdit>(selectFile, "editbtnSearch").Text = file;
                    Raise(selectFile, "OpenFile", new FileSysSelectedArgs(file));
                    // Next through the file, the field matching and the groups to the matched
                    // participants, and Accept there.
                    SimpleButton next = Find<SimpleButton>(wizard, "btnNext");
                    while (wizard.Visible && stoppedAt == null)
                    {
                        for (int wait = 0; wait < 100 && !next.Enabled; wait++)
                        {
                            System.Threading.Thread.Sleep(100);
                            Application.DoEvents();
                        }
                        MatchResultsTab results = wizard.CurrentTab as MatchResultsTab;
                        if (results != null)
                        {
                            GridView view = (GridView)Find<DevExpress.XtraGrid.GridControl>(results, "gridParticipants").MainView;
                            listed = Enumerable.Range(0, view.RowCount).Select(i => (IUIImportParticipant)view.GetRow(i))
                                .Select(p => p.EmailID + " " + p.Organization + " " + p.ErrorCode).ToArray();
                        }
                        if (!next.Enabled)
                        {
                            stoppedAt = wizard.CurrentTab.GetType().Name;
                            Find<SimpleButton>(wizard, "btnCancel").PerformClick();
                        }
                        else
                        {
                            next.PerformClick();
                            Application.DoEvents();
                        }
                    }
                    result = wizard.DialogResult;
                });
            }
            finally
            {
                Aspose.LicenseFile.Licensed = false;
                watcher.Dispose();
                File.Delete(file);
            }

            Assert.Empty(watcher.Messages);
            Assert.Null(stoppedAt);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(new[] { "dana.ilic@example.com Northbridge Capital " }, listed);
            SelectNode(null);
            Assert.Contains("dana.ilic@example.com", ListedEmails());
            Assert.True(User("dana.ilic@example.com").hasStatus(ChangeStatus.Created));

            // Update adds the participant to the workspace on the server.
            Assert.Equal(SyncJobStatus.Completed, Update(workspace));
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            IWorkspaceUser dana = User("dana.ilic@example.com");
            Assert.Equal(ChangeStatus.NotChanged, (ChangeStatus)dana.DisplayStatus);
            Assert.Equal(WorkspaceUserRoleType.REVIEWER, dana.UserDetails.Role);
        }

        /// <summary>
        /// A file the import cannot load as a workbook is reported with the participant import's
        /// own message.
        /// </summary>
        [Fact]
        public void AFileThatIsNotAWorkbookIsReportedByTheParticipantImport()
        {
            string file = Path.Combine(Path.GetTempPath(), "participants-" + Path.GetRandomFileName() + ".xlsx");
            File.WriteAllText(file, "not a workbook");
            MessageWatcher watcher = new MessageWatcher();
            RightClickNode(null);
            try
            {
                Answering<BulkUserJobWizard>(() => Choose(tree, "popupMenu_Group", "barmenu_Import"), wizard => wizard.CurrentTab is SelectFileTab, wizard =>
                {
                    SelectFileTab selectFile = (SelectFileTab)wizard.CurrentTab;
                    Find<ButtonEdit>(selectFile, "editbtnSearch").Text = file;
                    Raise(selectFile, "OpenFile", new FileSysSelectedArgs(file));
                    for (Stopwatch waited = Stopwatch.StartNew(); watcher.Messages.Count == 0 && waited.Elapsed < TimeSpan.FromSeconds(30); System.Threading.Thread.Sleep(100))
                    {
                        Application.DoEvents();
                    }
                    Find<SimpleButton>(wizard, "btnCancel").PerformClick();
                });
            }
            finally
            {
                watcher.Dispose();
                File.Delete(file);
            }

            string expected = new System.Resources.ResourceManager("ParticipantManager.Views.Properties.Resources", typeof(SelectFileTab).Assembly).GetString("SFT_InvalidFile");
            Assert.Contains(watcher.Messages, m => m.EndsWith(": " + expected));
        }
    }
}
