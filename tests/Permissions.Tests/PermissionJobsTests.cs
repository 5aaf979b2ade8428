using System;
using System.Diagnostics;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.CustomFields;
using Lanvivio.Client.WSBClientV2.GroupPermissions;
using Lanvivio.Client.WSBClientV2.Permissions;
using Lanvivio.Client.WSBClientV2.WorkspaceDetails.ViewOptions;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;
using Xunit;
using ClientFixture;
using Timer = System.Windows.Forms.Timer;

namespace Permissions.Tests
{
    /// <summary>
    /// Permissions, custom field values and list columns as the client sets them: through the
    /// main window's list, menu and dialogs, against the stand-in server.
    /// </summary>
    [Collection("Client")]
    public class PermissionJobsTests
    {
        private readonly SignedInClient client;
        private Exception answerFailure;

        public PermissionJobsTests(SignedInClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// A control or component a screen keeps in a field of its own.
        /// </summary>
        private static object F(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// A click on a context menu item of a screen.
        /// </summary>
        private static void Click(object view, string itemName)
        {
            BarItem item = (BarItem)F(view, itemName);
            typeof(BarItem).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, null);
            Application.DoEvents();
        }

        /// <summary>
        /// Shows the folder's contents in the list, as choosing it in the tree does, and selects
        /// the named rows.
        /// </summary>
        private void SelectRows(IBusinessObject parent, params string[] titles)
        {
            CommonData.Instance().UpdateSelections(new List<IBusinessObject> { parent }, parent, UserGesture.Into);
            Application.DoEvents();
            GridView list = (GridView)F(F(client.Main, "workspaceDetailsView1"), "detailGridView");
            list.ClearSelection();
            for (int i = 0; i < list.RowCount; i++)
            {
                if (titles.Contains(((UIContentItem)list.GetRow(i)).Title))
                {
                    list.FocusedRowHandle = i;
                    list.SelectRow(i);
                }
            }
            Application.DoEvents();
        }

        /// <summary>
        /// The steps taken in a dialog; the dialog is closed whatever they do, and what failed is
        /// reported once it has closed.
        /// </summary>
        private Action<T> Closing<T>(Action<T> steps) where T : Form
        {
            return view =>
            {
                try
                {
                    steps(view);
                }
                catch (Exception ex)
                {
                    answerFailure = ex;
                }
                finally
                {
                    if (view.Visible && view.DialogResult == DialogResult.None)
                    {
                        view.DialogResult = DialogResult.Cancel;
                    }
                }
            };
        }

        private void ThrowAnswerFailure()
        {
            if (answerFailure != null)
            {
                throw new Exception("A step in the dialog failed", answerFailure);
            }
        }

        /// <summary>
        /// File › Update: the staged changes become a job, which the update queue submits and runs
        /// to its end.
        /// </summary>
        private SyncJobStatus Update(IWorkspace workspace)
        {
            return Update(client, workspace);
        }

        internal static SyncJobStatus Update(SignedInClient client, IWorkspace workspace)
        {
            Assert.Equal(Response.Success, workspace.UpdateWorkspace());
            ISyncJob job = client.ClientManager.User.getSyncJobProxyList().Single(j => j.WorkspaceID == workspace.WorkSpaceID && (SyncJobStatus)j.DisplayStatus == SyncJobStatus.Staged);
            job.addToQueue();
            SyncJobStatus status = SyncJobStatus.Ready;
            for (int i = 0; i < 600 && status != SyncJobStatus.Completed && status != SyncJobStatus.Failed && status != SyncJobStatus.PartiallyCompleted; i++)
            {
                System.Threading.Thread.Sleep(100);
                // A job's index is counted per registration, so the whole id tells the jobs apart.
                status = (SyncJobStatus)client.ClientManager.User.getSyncJobProxyList().Single(j => j.Id.Equals(job.Id)).DisplayStatus;
            }
            // The ended job's notice and the workspace's reload after it come a moment later.
            for (Stopwatch settled = Stopwatch.StartNew(); settled.ElapsedMilliseconds < 3000; System.Threading.Thread.Sleep(50))
            {
                Application.DoEvents();
            }
            return status;
        }

        /// <summary>
        /// The row of the permissions grid that shows the group.
        /// </summary>
        private static int RowHandle(GridView grid, string groupName)
        {
            return Enumerable.Range(0, grid.RowCount).Single(i => ((GroupPermissionUIObject)grid.GetRow(i)).GroupName == groupName);
        }

        /// <summary>
        /// The group's permission on the content as the workspace has it now, or null.
        /// </summary>
        private static IGroupPermission Permission(IWorkspace workspace, IBusinessObject content, string groupName)
        {
            return (workspace.GetGroupPermissions(new[] { content }) ?? new IGroupPermission[0]).SingleOrDefault(p => p.GetGroupPermissionDetails().DisplayName == groupName);
        }

        /// <summary>
        /// Set permissions from the list's context menu: the dialog lists the groups with their
        /// rights on the document; taking Control from a group and applying stages the change,
        /// which Update sends to the server.
        /// </summary>
        [Fact]
        public void SetDocumentPermissionsReachTheServerOnUpdate()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            IFolder legal = workspace.getTopLevelFolders().Single(f => f.Name == "Legal");
            SelectRows(legal, "NDA Template");
            IBusinessObject nda = CommonData.Instance().SelectedItems.Single();
            object details = F(client.Main, "workspaceDetailsView1");
            string[] before = null;
            using (new DialogWatcher().Answer<PermissionsOverview>(Closing<PermissionsOverview>(view =>
            {
                GridView grid = (GridView)F(view, "PermissionsGridView");
                before = Enumerable.Range(0, grid.RowCount).Select(i => ((GroupPermissionUIObject)grid.GetRow(i)).GroupName + " " + ((GroupPermissionUIObject)grid.GetRow(i)).GroupPermission).ToArray();
                grid.SetRowCellValue(RowHandle(grid, "Deal Team"), (GridColumn)F(view, "colGroupPermission"), false);
                ((SimpleButton)F(view, "ApplyButton")).PerformClick();
            })))
            {
                Assert.True(((BarItem)F(details, "permissionsContextItem")).Enabled);
                Click(details, "permissionsContextItem");
            }
            ThrowAnswerFailure();

            Assert.Contains("Deal Team Full", before);
            Assert.True(nda.hasStatus(ChangeStatus.PermissionChanged));
            Assert.Equal(SyncJobStatus.Completed, Update(workspace));
            Assert.Contains("/services/workspaces/permissions [PUT] -> 200", client.Server.Output);
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            legal = workspace.getTopLevelFolders().Single(f => f.Name == "Legal");
            nda = legal.Children.Single(c => c.Name == "NDA Template");
            IGroupPermission dealTeam = Permission(workspace, nda, "Deal Team");
            Assert.Equal(PermissionApplied.Full, dealTeam.Permission.IsSeeAllowed);
            Assert.Equal(PermissionApplied.None, dealTeam.Permission.IsControlAllowed);
        }

        /// <summary>
        /// Set permissions on a folder through the list's permissions item (enabled for the
        /// folder; the menus that offer the dialog for a folder name the action otherwise): the
        /// See box that sets every row lies over the See column; Control given to a group that
        /// only sees the folder is kept on the folder, whose contents follow it, and Update sends
        /// the folder's permissions.
        /// </summary>
        [Fact]
        public void ControlGrantedOnAFolderReachesTheServerOnUpdate()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            SelectRows(workspace, "Financials");
            IBusinessObject financials = CommonData.Instance().SelectedItems.Single();
            object details = F(client.Main, "workspaceDetailsView1");
            Rectangle seeBox = Rectangle.Empty, seeColumn = Rectangle.Empty;
            using (new DialogWatcher().Answer<PermissionsOverview>(Closing<PermissionsOverview>(view =>
            {
                DataGridView shown = (DataGridView)F(view, "PermissionsGridControl");
                seeBox = ((Control)((BandInplaceEditorHelper)F(view, "SeeBandInPlaceEditor")).ActiveEditor).Bounds;
                seeColumn = shown.GetColumnDisplayRectangle(shown.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == F(view, "colAllowSee")).Index, false);
                GridView grid = (GridView)F(view, "PermissionsGridView");
                grid.SetRowCellValue(RowHandle(grid, "Bidder A"), (GridColumn)F(view, "colGroupPermission"), true);
                ((SimpleButton)F(view, "ApplyButton")).PerformClick();
            })))
            {
                Assert.True(((BarItem)F(details, "permissionsContextItem")).Enabled);
                Click(details, "permissionsContextItem");
            }
            ThrowAnswerFailure();

            Assert.True(seeBox.Left >= seeColumn.Left && seeBox.Right <= seeColumn.Right, seeBox + " " + seeColumn);
            Assert.Equal(PermissionApplied.Full, Permission(workspace, financials, "Bidder A").Permission.IsControlAllowed);
            Assert.Equal(SyncJobStatus.Completed, Update(workspace));
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            IFolder folder = workspace.getTopLevelFolders().Single(f => f.Name == "Financials");
            Assert.Equal(PermissionApplied.Full, Permission(workspace, folder, "Bidder A").Permission.IsControlAllowed);
        }

        /// <summary>
        /// A group added on Users &amp; Groups holds no right yet: Set permissions on a folder lists
        /// it with every other group, and See given to it there reaches the server on Update.
        /// </summary>
        [Fact]
        public void SeeGivenToAGroupWithoutRightsReachesTheServerOnUpdate()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            workspace.AddWorkspaceGroup(new WorkspaceGroupDetails { GroupName = "Bidder B", GroupType = WorkspaceUserGroupType.WORKSPACE });
            Assert.Equal(SyncJobStatus.Completed, Update(workspace));
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            SelectRows(workspace, "Financials");
            object details = F(client.Main, "workspaceDetailsView1");
            string[] shown = null;
            using (new DialogWatcher().Answer<PermissionsOverview>(Closing<PermissionsOverview>(view =>
            {
                GridView grid = (GridView)F(view, "PermissionsGridView");
                shown = Enumerable.Range(0, grid.RowCount).Select(i => ((GroupPermissionUIObject)grid.GetRow(i)).GroupName + " " + ((GroupPermissionUIObject)grid.GetRow(i)).AllowSee).ToArray();
                grid.SetRowCellValue(RowHandle(grid, "Bidder B"), (GridColumn)F(view, "colAllowSee"), true);
                ((SimpleButton)F(view, "ApplyButton")).PerformClick();
            })))
            {
                Assert.True(((BarItem)F(details, "permissionsContextItem")).Enabled);
                Click(details, "permissionsContextItem");
            }
            ThrowAnswerFailure();

            Assert.Equal(workspace.GetWorkspaceGroups(false).Select(g => g.DisplayName).OrderBy(n => n), shown.Select(s => s.Substring(0, s.LastIndexOf(' '))).OrderBy(n => n));
            Assert.Contains("Bidder B None", shown);
            Assert.Equal(SyncJobStatus.Completed, Update(workspace));
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            IFolder folder = workspace.getTopLevelFolders().Single(f => f.Name == "Financials");
            Assert.Equal(PermissionApplied.Full, Permission(workspace, folder, "Bidder B").Permission.IsSeeAllowed);
        }

        /// <summary>
        /// Action › SetPermissionToNewContent for a placeholder just made in a folder without
        /// subfolders shows it under its folders and lists every group with the right the folder
        /// passes down; See given there to a group without one is sent with the placeholder on Update.
        /// </summary>
        [Fact]
        public void SeeGivenOnANewPlaceholderReachesTheServerOnUpdate()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            IBusinessObject accounts = workspace.getTopLevelFolders().Single(f => f.Name == "Financials").Children.Single(c => c.Name == "2023 Accounts");
            CommonData.Instance().UpdateSelections(new List<IBusinessObject> { accounts }, accounts, UserGesture.Into);
            Application.DoEvents();
            System.Collections.IDictionary menu = (System.Collections.IDictionary)F(F(client.Main, "menuView1"), "menuItems");
            using (new DialogWatcher().Answer<ApplyCustomFieldValuesView>(view => ((SimpleButton)F(view, "SaveButton")).PerformClick()))
            {
                ((ToolStripMenuItem)menu[CommandTypes.NewPlaceholder]).PerformClick();
                Application.DoEvents();
            }
            string[] shown = null;
            string tree = null;
            using (new DialogWatcher().Answer<PermissionsOverview>(Closing<PermissionsOverview>(view =>
            {
                TreeListNode folder = ((TreeList)F(view, "ContentsTree")).Nodes[0];
                tree = folder.GetValue("Title") + " > " + folder.Nodes[0].GetValue("Title") + " > " + string.Join(", ", folder.Nodes[0].Nodes.Cast<TreeListNode>().Select(n => n.GetValue("Title")));
                GridView grid = (GridView)F(view, "PermissionsGridView");
                shown = Enumerable.Range(0, grid.RowCount).Select(i => ((GroupPermissionUIObject)grid.GetRow(i)).GroupName + " " + ((GroupPermissionUIObject)grid.GetRow(i)).AllowSee).ToArray();
                grid.SetRowCellValue(RowHandle(grid, "Deal Team"), (GridColumn)F(view, "colAllowSee"), true);
                ((SimpleButton)F(view, "ApplyButton")).PerformClick();
            })))
            {
                Assert.True(((ToolStripMenuItem)menu[CommandTypes.SetPermissionToNewContent]).Enabled);
                ((ToolStripMenuItem)menu[CommandTypes.SetPermissionToNewContent]).PerformClick();
            }
            ThrowAnswerFailure();

            Assert.Matches(@"^[\d.]* ?Financials > [\d.]* ?2023 Accounts > [\d.]* ?Placeholder$", tree);
            Assert.Contains("Bidder A Full", shown);
            Assert.Contains("Deal Team None", shown);
            Assert.Equal(SyncJobStatus.Completed, Update(workspace));
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            IContent placeholder = ((IFolder)workspace.getTopLevelFolders().Single(f => f.Name == "Financials").Children.Single(c => c.Name == "2023 Accounts")).Children.Single(c => c.Name == "Placeholder");
            Assert.Equal(PermissionApplied.Full, Permission(workspace, placeholder, "Deal Team").Permission.IsSeeAllowed);
        }

        /// <summary>
        /// The group permissions screen, opened from Action › GroupPermissionManager: a group
        /// chosen in its list shows the content with that group's rights. Opened again with Set
        /// permissions in the menu of another group on the Users &amp; Groups tab: for that group,
        /// ticking See on a folder stages the right on the folder and what it holds; Apply saves
        /// the staging and Update sends it.
        /// </summary>
        [Fact]
        public void GroupPermissionsGrantAGroupAFolderOnUpdate()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            object seeBefore = null, dealTeamSee = null;
            ToolStripMenuItem manager = (ToolStripMenuItem)((System.Collections.IDictionary)F(F(client.Main, "menuView1"), "menuItems"))[CommandTypes.GroupPermissionManager];
            Assert.True(manager.Enabled, "GroupPermissionManager is disabled");
            using (new DialogWatcher().Answer<GroupPermissionsView>(Closing<GroupPermissionsView>(view =>
            {
                // A click on the group's row chooses it.
                GridView list = (GridView)F(view, "GroupsGridView");
                Rectangle cell = ((DataGridView)F(view, "GroupsGrid")).GetCellDisplayRectangle(0, Enumerable.Range(0, list.RowCount).Single(i => ((GroupUIObject)list.GetRow(i)).GroupName == "Deal Team"), false);
                MouseEventArgs pick = new MouseEventArgs(MouseButtons.Left, 1, cell.Left + 5, cell.Top + cell.Height / 2, 0);
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(F(view, "GroupsGrid"), new object[] { pick });
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(F(view, "GroupsGrid"), new object[] { pick });
                Application.DoEvents();
                TreeListNode root = ((TreeList)F(view, "ContentsTree")).Nodes[0];
                root.Expanded = true;
                dealTeamSee = root.Nodes.Cast<TreeListNode>().Single(n => ((string)n.GetValue("Title")).EndsWith("Legal")).GetValue("See");
                ((SimpleButton)F(view, "CancelButton")).PerformClick();
            })))
            {
                manager.PerformClick();
            }
            ThrowAnswerFailure();
            Assert.Equal(true, dealTeamSee);
            CommonData.Instance().RaiseToggleViewMode(this, new StatusEventArgs(true));
            try
            {
                // A right-click on the group selects it and opens its menu.
                object tree = F(client.Main, "userGroupsTree");
                TreeList groups = (TreeList)F(tree, "treeListGroups");
                Rectangle row = groups.Nodes[0].Nodes.Cast<TreeListNode>().Single(n => (string)n.GetValue(0) == "Bidder A").Bounds;
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Right, 1, row.Left + 5, row.Top + row.Height / 2, 0);
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(groups, new object[] { click });
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(groups, new object[] { click });
                Application.DoEvents();
                Assert.True(((BarItem)F(tree, "barmenu_SetPermission")).Enabled, "Set permissions is disabled");
                ((ContextMenuStrip)typeof(PopupMenu).GetField("menu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(F(tree, "popupMenu_Group"))).Close();
                using (new DialogWatcher().Answer<GroupPermissionsView>(Closing<GroupPermissionsView>(view =>
                {
                    TreeListNode root = ((TreeList)F(view, "ContentsTree")).Nodes[0];
                    root.Expanded = true;
                    TreeListNode legalNode = root.Nodes.Cast<TreeListNode>().Single(n => ((string)n.GetValue("Title")).EndsWith("Legal"));
                    seeBefore = legalNode.GetValue("See");
                    legalNode.SetValue("See", true);
                    ((SimpleButton)F(view, "ApplyButton")).PerformClick();
                })))
                {
                    Click(tree, "barmenu_SetPermission");
                }
            }
            finally
            {
                CommonData.Instance().RaiseToggleViewMode(this, new StatusEventArgs(false));
            }
            ThrowAnswerFailure();

            Assert.Equal(false, seeBefore);
            Assert.Equal(new[] { "Financials", "Legal" }, workspace.getTopLevelFolders().Select(f => f.Name).ToArray());
            Assert.Equal(SyncJobStatus.Completed, Update(workspace));
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            IFolder legal = workspace.getTopLevelFolders().Single(f => f.Name == "Legal");
            Assert.Equal(PermissionApplied.Full, Permission(workspace, legal, "Bidder A").Permission.IsSeeAllowed);
            Assert.Equal(PermissionApplied.Full, Permission(workspace, legal.Children.Single(c => c.Name == "NDA Template"), "Bidder A").Permission.IsSeeAllowed);
        }

        /// <summary>
        /// Answers every message box the screens open with the given button while it is alive.
        /// </summary>
        private sealed class MessageAnswer : IDisposable
        {
            private readonly Timer timer = new Timer();

            public MessageAnswer(DialogResult result)
            {
                Messages = new List<string>();
                timer.Interval = 200;
                timer.Tick += (sender, e) =>
                {
                    foreach (ILMessageBox box in Application.OpenForms.OfType<ILMessageBox>().Where(f => f.Visible && f.DialogResult == DialogResult.None).ToList())
                    {
                        Messages.Add(box.Text);
                        box.DialogResult = result;
                    }
                };
                timer.Start();
            }

            public List<string> Messages { get; private set; }

            public void Dispose()
            {
                timer.Dispose();
            }
        }

        /// <summary>
        /// Copy permissions on one document and paste them on another in the list: after the
        /// confirmation the second document holds the first one's group rights, and Update sends
        /// them.
        /// </summary>
        [Fact]
        public void CopiedPermissionsPastedOnADocumentReachTheServerOnUpdate()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            IFolder legal = workspace.getTopLevelFolders().Single(f => f.Name == "Legal");
            IFolder financials = workspace.getTopLevelFolders().Single(f => f.Name == "Financials");
            object details = F(client.Main, "workspaceDetailsView1");
            SelectRows(legal, "NDA Template");
            PermissionApplied control = Permission(workspace, CommonData.Instance().SelectedItems.Single(), "Deal Team").Permission.IsControlAllowed;
            Assert.True(((BarItem)F(details, "CopyPermissionsBarButtonItem")).Enabled);
            Click(details, "CopyPermissionsBarButtonItem");

            SelectRows(financials, "Budget Summary");
            IBusinessObject budget = CommonData.Instance().SelectedItems.Single();
            // The group cannot see the document (it may hold a revoked entry from the folder).
            IGroupPermission before = Permission(workspace, budget, "Deal Team");
            Assert.True(before == null || before.Permission.IsSeeAllowed == PermissionApplied.None);
            using (MessageAnswer answer = new MessageAnswer(DialogResult.Yes))
            {
                Click(details, "PastePermissionsBarButtonItem");
                Assert.Single(answer.Messages);
            }

            Assert.True(budget.hasStatus(ChangeStatus.PermissionChanged));
            Assert.Equal(SyncJobStatus.Completed, Update(workspace));
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            financials = workspace.getTopLevelFolders().Single(f => f.Name == "Financials");
            IGroupPermission pasted = Permission(workspace, financials.Children.Single(c => c.Name == "Budget Summary"), "Deal Team");
            Assert.Equal(PermissionApplied.Full, pasted.Permission.IsSeeAllowed);
            Assert.Equal(control, pasted.Permission.IsControlAllowed);
        }

        /// <summary>
        /// Edit custom field values from the menu for the selected document: the new value is
        /// staged on the document and Update sends it.
        /// </summary>
        [Fact]
        public void EditedDocumentFieldValueReachesTheServerOnUpdate()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            SelectRows(workspace.getTopLevelFolders().Single(f => f.Name == "Financials"), "Budget Summary");
            ToolStripMenuItem menuItem = (ToolStripMenuItem)((System.Collections.IDictionary)F(F(client.Main, "menuView1"), "menuItems"))[CommandTypes.EditCustomFieldValues];
            string[] shown = null;
            Assert.True(menuItem.Enabled);
            using (new DialogWatcher().Answer<ApplyCustomFieldValuesView>(Closing<ApplyCustomFieldValuesView>(view =>
            {
                TreeList tree = (TreeList)F(view, "CustomFieldsTree");
                UICustomFieldItem[] items = tree.Nodes.Cast<TreeListNode>().Select(n => (UICustomFieldItem)tree.GetDataRecordByNode(n)).ToArray();
                shown = items.Select(i => i.FieldName + "=" + i.FieldValue).ToArray();
                items.Single(i => i.FieldName == "Region").FieldValue = "APAC";
                ((SimpleButton)F(view, "SaveButton")).PerformClick();
            })))
            {
                menuItem.PerformClick();
            }
            ThrowAnswerFailure();

            Assert.Equal(new[] { "Region=EMEA" }, shown);
            Assert.Equal(SyncJobStatus.Completed, Update(workspace));
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            IContent budget = workspace.getTopLevelFolders().Single(f => f.Name == "Financials").Children.Single(c => c.Name == "Budget Summary");
            Assert.Equal("APAC", budget.CustomFields.Single(v => v.CustomField.Label == "Region").FieldValue);
        }

        /// <summary>
        /// Edit custom field values from the list's context menu on a folder: the dialog opens for
        /// the folder's fields (and then for those of the documents it holds, left as they are);
        /// the value is staged on the folder and Update sends it.
        /// </summary>
        [Fact]
        public void FieldValuesEditedFromTheListReachTheServerOnUpdate()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            object details = F(client.Main, "workspaceDetailsView1");
            SelectRows(workspace, "Legal");
            Assert.True(((BarItem)F(details, "EditCustomFieldsContextItem")).Enabled);
            // The dialog is one window shown again for each kind with new rows, so each set of
            // rows is answered once.
            List<string> kinds = new List<string>();
            UICustomFieldItem answered = null;
            using (Timer answer = new Timer { Interval = 200 })
            {
                answer.Tick += (sender, e) =>
                {
                    ApplyCustomFieldValuesView view = Application.OpenForms.OfType<ApplyCustomFieldValuesView>().FirstOrDefault(f => f.Visible);
                    TreeList tree = view != null ? (TreeList)F(view, "CustomFieldsTree") : null;
                    UICustomFieldItem item = tree != null ? tree.Nodes.Cast<TreeListNode>().Select(n => (UICustomFieldItem)tree.GetDataRecordByNode(n)).OrderBy(i => i.FieldName != "Confidentiality").FirstOrDefault(i => i.FieldName == "Confidentiality" || i.FieldName == "Region") : null;
                    if (item == null || item == answered)
                    {
                        return;
                    }
                    answered = item;
                    kinds.Add(item.FieldName);
                    if (item.FieldName == "Confidentiality")
                    {
                        item.FieldValue = "Public";
                    }
                    ((SimpleButton)F(view, item.FieldName == "Confidentiality" ? "SaveButton" : "CancelButton")).PerformClick();
                };
                answer.Start();
                Click(details, "EditCustomFieldsContextItem");
            }

            Assert.Equal(new[] { "Confidentiality", "Region" }, kinds);
            Assert.Equal(SyncJobStatus.Completed, Update(workspace));
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            IFolder legal = workspace.getTopLevelFolders().Single(f => f.Name == "Legal");
            Assert.Equal("Public", legal.CustomFieldsList[workspace.GetFieldDefinitions().Single(f => f.Label == "Confidentiality").FieldId]);
        }

        /// <summary>
        /// Document view options: ticking a custom field and saving keeps the choice in the
        /// user's workspace options and shows the field as a column of the list.
        /// </summary>
        [Fact]
        public void ChosenFieldBecomesAColumnOfTheList()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            SelectRows(workspace.getTopLevelFolders().Single(f => f.Name == "Financials"), "Budget Summary");
            GridView list = (GridView)F(F(client.Main, "workspaceDetailsView1"), "detailGridView");
            Assert.DoesNotContain(list.Columns.Cast<GridColumn>(), c => c.Visible && c.Caption == "Region");
            string[] offered = null;
            ToolStripMenuItem viewOptions = (ToolStripMenuItem)((System.Collections.IDictionary)F(F(client.Main, "menuView1"), "menuItems"))[CommandTypes.DocumentViewOptions];
            Assert.True(viewOptions.Enabled);
            using (new DialogWatcher().Answer<ListViewOptionsView>(Closing<ListViewOptionsView>(view =>
            {
                GridView grid = (GridView)F(view, "ListOptionsGridView");
                UICustomFieldItem[] items = Enumerable.Range(0, grid.RowCount).Select(i => (UICustomFieldItem)grid.GetRow(i)).ToArray();
                offered = items.Select(i => i.FieldName + (i.Selected ? "+" : "-")).ToArray();
                items.Single(i => i.FieldName == "Region").Selected = true;
                ((SimpleButton)F(view, "SaveButton")).PerformClick();
            })))
            {
                viewOptions.PerformClick();
            }
            ThrowAnswerFailure();

            Assert.Equal(new[] { "Region-" }, offered);
            Assert.Contains(list.Columns.Cast<GridColumn>(), c => c.Visible && c.Caption == "Region");
            Assert.True(workspace.GetFieldDefinitions().Single(f => f.Label == "Region").IsUserSelected);
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(client.Folder.Path, "ILClient", SignedInClient.UserEmail, "ILC-WSB", "WorkspaceOptions_" + SignedInClient.UserEmail + "_101.dat")));
        }

        /// <summary>
        /// The permissions overview sets one right for all the listed groups of a document at once;
        /// the workspace gives each group the right and answers that it did.
        /// </summary>
        [Fact]
        public void SeeGivenToTheListedGroupsTogetherIsReportedDone()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            IFolder accounts = (IFolder)workspace.getTopLevelFolders().Single(f => f.Name == "Financials").Children.Single(c => c.Name == "2023 Accounts");
            IBusinessObject letter = accounts.Children.Single(c => c.CurrentID == "3002");
            Assert.True(SignedInClient.WaitFor(() => Permission(workspace, letter, "Bidder A") != null), client.Server.Output);
            IGroupPermission[] permissions = workspace.GetGroupPermissions(new[] { letter });

            WSBResponse response = workspace.SetPermissionApplied(permissions, PermissionOptionType.See, true);

            Assert.Equal(Response.Success, response.MainResponse);
            Assert.All(permissions, p => Assert.Equal(PermissionApplied.Full, p.SeeAllowed));
        }

        /// <summary>
        /// Cancel in the permissions dialog puts the staged rights back: the document keeps its
        /// permission and has nothing to send.
        /// </summary>
        [Fact]
        public void CancelledPermissionsDialogLeavesTheDocumentAsItWas()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            SelectRows(workspace.getTopLevelFolders().Single(f => f.Name == "Legal"), "NDA Template");
            IBusinessObject nda = CommonData.Instance().SelectedItems.Single();
            // The document's rights are read once the opened workspace holds them.
            Assert.True(SignedInClient.WaitFor(() => Permission(workspace, nda, "Deal Team") != null), client.Server.Output);
            PermissionApplied control = Permission(workspace, nda, "Deal Team").Permission.IsControlAllowed;
            using (new DialogWatcher().Answer<PermissionsOverview>(Closing<PermissionsOverview>(view =>
            {
                GridView grid = (GridView)F(view, "PermissionsGridView");
                grid.SetRowCellValue(RowHandle(grid, "Deal Team"), (GridColumn)F(view, "colGroupPermission"), control != PermissionApplied.Full);
                ((SimpleButton)F(view, "Cancel_Button")).PerformClick();
            })))
            {
                Click(F(client.Main, "workspaceDetailsView1"), "permissionsContextItem");
            }
            ThrowAnswerFailure();

            Assert.False(nda.hasStatus(ChangeStatus.PermissionChanged));
            Assert.Equal(control, Permission(workspace, nda, "Deal Team").Permission.IsControlAllowed);
        }
    }
}
