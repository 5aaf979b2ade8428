using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.OpenWorkspace;
using Lanvivio.Client.WSBClientV2.WorkspaceList;
using Lanvivio.Client.WSBClientV2.WorkspaceSettings;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using Lanvivio.Client.WSBClientV2.WorkspaceManagement;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Xunit;
using ClientFixture;

namespace Workspaces.Tests
{
    /// <summary>
    /// The workspace jobs of the client, run through its menu commands and presenters against the
    /// stand-in server.
    /// </summary>
    [Collection("Client")]
    public class WorkspaceJobsTests : IDisposable
    {
        private readonly SignedInClient client;
        private readonly List<Exception> failures = new List<Exception>();
        private readonly DialogWatcher messages = new DialogWatcher()
            .Answer<AcceptAgreeForm>(form => form.DialogResult = DialogResult.OK)
            .Answer<OpenWorkspaceView>(form => form.DialogResult = DialogResult.OK);

        public WorkspaceJobsTests(SignedInClient client)
        {
            this.client = client;
        }

        public void Dispose()
        {
            messages.Dispose();
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                form.DialogResult = DialogResult.Cancel;
            }
            Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures.Select(f => f.ToString()).Concat(messages.Messages)));
        }

        [Fact]
        public void RefreshingTheListShowsTheUsersWorkspaces()
        {
            object listView = Screens.Field<object>(client.Main, "workspaceListView1");

            Assert.True(Screens.Click(client, CommandTypes.RefreshWorkspaceList));

            string[] shown = ((WorkspaceListView)listView).Workspaces.Select(i => i.Name).ToArray();
            Assert.Contains("Project Atlas", shown);
            Assert.Contains("Project Borealis", shown);
        }

        /// <summary>
        /// File › Import from Excel template with the workspace list shown opens the participant
        /// import that is not bound to one workspace: it ends in the bulk results step.
        /// </summary>
        [Fact]
        public void ImportingFromAnExcelTemplateOpensTheBulkParticipantImport()
        {
            Screens.Click(client, CommandTypes.RefreshWorkspaceList);
            string[] steps = null;
            using (new DialogWatcher().Answer<ParticipantManager.Views.BulkJob.BulkUserJobWizard>(Screens.Guarded<ParticipantManager.Views.BulkJob.BulkUserJobWizard>(failures, wizard =>
            {
                steps = Screens.Field<List<ParticipantManager.Presenters.BulkJob.IWizardTab>>(wizard, "m_tabs").Select(t => t.GetType().Name).ToArray();
                Screens.Field<SimpleButton>(wizard, "btnCancel").PerformClick();
            })))
            {
                Assert.True(Screens.Click(client, CommandTypes.File_Import_ExcelTemplate), "import entry disabled");
            }

            Assert.Equal(new[] { "SelectFileTab", "MatchFieldsTab", "MatchBulkResultsTab" }, steps);
        }

        [Fact]
        public void OpeningAWorkspaceShowsItsTopLevelFolders()
        {
            Screens.Click(client, CommandTypes.RefreshWorkspaceList);

            Screens.ClickInList(client, "Project Atlas", true);

            Assert.Equal("Project Atlas", CommonData.Instance().CurrentWorkspace.DisplayName);
            string[] nodes = Screens.TreeNodes(client);
            Assert.Equal(2, nodes.Length);
            Assert.Equal("1.0 Financials", nodes[0]);
        }

        [Fact]
        public void SelectingAFolderShowsItsContents()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            IFolder financials = workspace.getTopLevelFolders().Single(f => f.Name == "Financials");

            CommonData.Instance().UpdateSelections(new List<IBusinessObject> { financials }, financials, UserGesture.Into);
            Application.DoEvents();

            object details = Screens.Field<object>(client.Main, "workspaceDetailsView1");
            DevExpress.XtraGrid.Views.Grid.GridView grid = Screens.Field<DevExpress.XtraGrid.Views.Grid.GridView>(details, "detailGridView");
            string[] rows = Enumerable.Range(0, grid.RowCount).Select(r => Convert.ToString(grid.GetRowCellDisplayText(r, Screens.Field<DevExpress.XtraGrid.Columns.GridColumn>(details, "titleColumn")))).ToArray();
            Assert.Equal(new[] { "2023 Accounts", "Budget Summary" }, rows.OrderBy(r => r).ToArray());
        }

        [Fact]
        public void CreatingAWorkspaceFromATemplateAddsItOnTheServer()
        {
            Screens.Click(client, CommandTypes.RefreshWorkspaceList);
            Screens.ClickInList(client, "Project Atlas", false);
            string name = "Project Cygnus";
            using (DialogWatcher watcher = new DialogWatcher().Answer<CreateWorkspaceView>(Screens.Guarded<CreateWorkspaceView>(failures, view =>
            {
                DevExpress.XtraEditors.LookUpEdit templates = Screens.Field<DevExpress.XtraEditors.LookUpEdit>(view, "TemplateLookUpEdit");
                templates.EditValue = ((IEnumerable<UIWorkspaceTemplateItem>)templates.Properties.DataSource).First();
                Screens.Field<DevExpress.XtraEditors.TextEdit>(view, "WorkspaceTextEdit").Text = name;
                Screens.Field<DevExpress.XtraEditors.TextEdit>(view, "HostTextEdit").Text = "Cygnus Ltd";
                Assert.True(Screens.Field<SimpleButton>(view, "CreateButton").Enabled, "create stays disabled");
                Screens.Field<DevExpress.XtraEditors.SimpleButton>(view, "CreateButton").PerformClick();
            })))
            {
                Assert.True(Screens.Click(client, CommandTypes.NewExchange));
                Assert.Empty(watcher.Messages);
            }

            Assert.Contains(name, client.ClientManager.RefreshUserRootItems().OfType<IWorkspace>().Select(w => w.DisplayName));
            Assert.Equal(name, CommonData.Instance().CurrentWorkspace.DisplayName);
        }

        /// <summary>
        /// The Users and Groups tab puts the participant actions in the Action menu; back on the
        /// workspace list, the menu offers New Exchange again.
        /// </summary>
        [Fact]
        public void TheListOffersNewExchangeAfterTheUsersTabWasShown()
        {
            client.Open("Project Atlas");
            DevExpress.XtraTab.XtraTabControl tabs = Screens.Field<DevExpress.XtraTab.XtraTabControl>(client.Main, "ExchangeViewTabControl");
            tabs.SelectedTabPageIndex = 1;
            Application.DoEvents();
            Screens.Click(client, CommandTypes.RefreshWorkspaceList);
            ToolStripMenuItem item = Screens.Field<Dictionary<CommandTypes, ToolStripMenuItem>>(Screens.Field<object>(client.Main, "menuView1"), "menuItems")[CommandTypes.NewExchange];
            bool shown = false;
            using (new DialogWatcher().Answer<CreateWorkspaceView>(view => { shown = true; view.DialogResult = DialogResult.Cancel; }))
            {
                bool offered = item.Available && Screens.Click(client, CommandTypes.NewExchange);
                tabs.SelectedTabPageIndex = 0;
                Assert.True(offered, "New Exchange is not offered");
            }

            Assert.True(shown);
        }

        [Fact]
        public void RenamingAFolderAndUpdatingSendsTheNewNameToTheServer()
        {
            client.Open("Project Atlas");

            // An empty name is refused and the folder keeps its name.
            Screens.RenameInTree(client, "2.0 Legal", "");
            Assert.Contains("2.0 Legal", Screens.TreeNodes(client));
            Screens.RenameInTree(client, "2.0 Legal", "Legal and Tax");
            Assert.Contains("2.0 Legal and Tax", Screens.TreeNodes(client));

            Screens.UpdateAndWait(client, "/workspaces/folders [PUT] -> 200");

            Assert.Contains("Legal and Tax", client.Open("Project Atlas").getTopLevelFolders().Select(f => f.Name));
        }

        [Fact]
        public void UndoAndRedoTakeBackAndRepeatARename()
        {
            Screens.WithSetting("EnabledUndoRedo", "true", () =>
            {
                // The updates of earlier tests end first: the tray's notice of an ended job reads
                // the job, and that clears the history.
                Assert.True(SignedInClient.WaitFor(() => !client.ClientManager.User.IsAnyJobRunning()));
                for (Stopwatch noticed = Stopwatch.StartNew(); noticed.ElapsedMilliseconds < 3000; Thread.Sleep(50))
                {
                    Application.DoEvents();
                }
                IWorkspace workspace = client.Open("Project Borealis");
                IFolder folder = workspace.getTopLevelFolders().First();
                string name = folder.Name;
                string shown = Screens.TreeNodes(client).First();
                Screens.RenameInTree(client, shown, "Renamed " + name);
                Assert.Equal("Renamed " + name, folder.Name);

                Assert.True(Screens.Click(client, CommandTypes.Undo));
                Assert.Equal(name, folder.Name);
                Assert.Contains(shown, Screens.TreeNodes(client));
                // The tray polls the job list meanwhile; that read leaves the history alone.
                Thread.Sleep(1500);

                Assert.True(Screens.Click(client, CommandTypes.Redo));
                Assert.Equal("Renamed " + name, folder.Name);

                Assert.True(Screens.Click(client, CommandTypes.Undo));
                Assert.Equal(name, folder.Name);
            });
        }

        [Fact]
        public void UndoStaysOffWithTheShippedSettings()
        {
            IWorkspace workspace = client.Open("Project Borealis");
            IFolder folder = workspace.getTopLevelFolders().First();
            string name = folder.Name;
            Assert.Equal(Response.Success, folder.Rename("Renamed " + name));
            CommonData.Instance().UpdateSelections(new List<IBusinessObject> { folder }, workspace, UserGesture.Into);
            Application.DoEvents();

            Assert.False(Screens.Click(client, CommandTypes.Undo));

            Assert.Equal("Renamed " + name, folder.Name);
            Assert.Equal(Response.Success, folder.Rename(name));
        }

        [Fact]
        public void PreProcessingIsSwitchedOffAndOnForTheWorkspace()
        {
            Dictionary<CommandTypes, ToolStripMenuItem> items = Screens.Field<Dictionary<CommandTypes, ToolStripMenuItem>>(Screens.Field<object>(client.Main, "menuView1"), "menuItems");
            // Without the setting neither switch is offered.
            client.Open("Project Atlas");
            Assert.False(items[CommandTypes.ProcessingOn].Available || items[CommandTypes.ProcessingOff].Available);
            Screens.WithSetting("PreProcessingSupport", "true", () =>
            {
                IWorkspace workspace = client.Open("Project Atlas");
                Assert.True(items[CommandTypes.ProcessingOn].Available && items[CommandTypes.ProcessingOff].Available);
                Assert.Equal(Response.Failure, workspace.IsPreprocessingEnable().MainResponse);

                Assert.True(Screens.Click(client, CommandTypes.ProcessingOn));
                Assert.Equal(Response.Success, workspace.IsPreprocessingEnable().MainResponse);

                Assert.True(Screens.Click(client, CommandTypes.ProcessingOff));
                Assert.Equal(Response.Failure, workspace.IsPreprocessingEnable().MainResponse);
            });
        }

        /// <summary>
        /// The saved copy (with the workspace's custom fields) is offered when the workspace is
        /// opened again, and opens with its folders and documents.
        /// </summary>
        [Fact]
        public void SavingTheWorkspaceKeepsALocalCopyThatOpensAgain()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            Assert.NotEqual(Response.Success, workspace.IsWorkspaceAvailableLocally());
            string[] folders = Screens.TreeNodes(client);
            string[] contents = workspace.getTopLevelFolders().SelectMany(f => f.Children).Select(c => c.Name).ToArray();

            Assert.True(Screens.Click(client, CommandTypes.Save));

            Assert.Equal(Response.Success, workspace.IsWorkspaceAvailableLocally());
            Assert.Single(Directory.GetFiles(client.Folder.Path, "WorkSpace_*_" + workspace.WorkSpaceID + ".dat", SearchOption.AllDirectories));

            bool offered = false;
            messages.Answer<OpenWorkspaceView>(form =>
            {
                SimpleButton saved = Screens.Field<SimpleButton>(form, "btnOpenSaved");
                offered = saved.Enabled;
                saved.PerformClick();
            });
            workspace = client.Open("Project Atlas");
            Assert.True(offered);
            Assert.Empty(messages.Messages);
            Assert.Equal(folders, Screens.TreeNodes(client));
            Assert.Equal(contents, workspace.getTopLevelFolders().SelectMany(f => f.Children).Select(c => c.Name).ToArray());
        }

        [Fact]
        public void FreezingAndUnfreezingTheIndexIsStoredOnTheServerOnUpdate()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            Assert.Equal(Response.Failure, workspace.isFreezeIndex());

            Assert.True(Screens.Click(client, CommandTypes.FreezeWorkspaceItems), "freeze entry disabled");
            Assert.True(workspace.isFreezeIndex() == Response.Success, "not frozen by the menu");
            Screens.UpdateAndWait(client, "/workspaces/workspaceSettings [PUT] -> 200");

            workspace = client.Open("Project Atlas");
            Assert.True(workspace.isFreezeIndex() == Response.Success, "the server does not hold the freeze");

            Assert.True(Screens.Click(client, CommandTypes.FreezeWorkspaceItems), "freeze entry disabled");
            Assert.True(workspace.isFreezeIndex() == Response.Failure, "still frozen");
            Screens.UpdateAndWait(client, "/workspaces/workspaceSettings [PUT] -> 200");

            Assert.True(client.Open("Project Atlas").isFreezeIndex() == Response.Failure, "the server still holds the freeze");
        }

        /// <summary>
        /// The settings window, shown again after a Cancel, shows the workspace's name and
        /// description, the description's caption whole beside it, and its Save sends the edited
        /// description.
        /// </summary>
        [Fact]
        public void ChangingTheDescriptionInTheSettingsSavesItOnTheServer()
        {
            IWorkspace workspace = client.Open("Project Borealis");
            string[] names = { "WorkspaceName", "WorkSpaceDescription" };
            string[] current = names.Select(n => workspace.GetWorkspaceData().Single(d => d.PropertyName == n).PropertyValue).ToArray();
            using (new DialogWatcher().Answer<WorkspaceSettingsView>(Screens.Guarded<WorkspaceSettingsView>(failures, view => Screens.Field<SimpleButton>(view, "CancelButton").PerformClick())))
            {
                Assert.True(Screens.Click(client, CommandTypes.ViewUpdateExchangeSettings));
            }
            string[] shown = null;
            string caption = null;
            using (DialogWatcher watcher = new DialogWatcher().Answer<WorkspaceSettingsView>(Screens.Guarded<WorkspaceSettingsView>(failures, view =>
            {
                shown = names.Select(n => Screens.WorkspaceDataEdit(view, n).Text).ToArray();
                Control description = Screens.WorkspaceDataEdit(view, "WorkSpaceDescription");
                Label label = (Label)((TableLayoutPanel)description.Parent).GetControlFromPosition(0, ((TableLayoutPanel)description.Parent).GetRow(description));
                caption = label.Width >= label.PreferredWidth && label.Height >= label.PreferredHeight ? label.Text : label.Bounds.ToString();
                Screens.EditWorkspaceData(view, "WorkSpaceDescription", "Refinancing of the senior loan");
                Screens.Field<SimpleButton>(view, "SaveButton").PerformClick();
            })))
            {
                Assert.True(Screens.Click(client, CommandTypes.ViewUpdateExchangeSettings));
                Assert.True(SignedInClient.WaitFor(() => !Application.OpenForms.OfType<WorkspaceSettingsView>().Any(f => f.Visible)));
            }

            Assert.Equal(current, shown);
            Assert.Equal(ILResources.GetString("WD_WorkSpaceDescription"), caption);
            Assert.Contains("Refinancing of the senior loan", client.Open("Project Borealis").GetWorkspaceData().Select(d => Convert.ToString(d.PropertyValue)));
        }

        [Fact]
        public void ChangingTheFooterTextSavesItOnTheServer()
        {
            client.Open("Project Atlas");
            using (new DialogWatcher().Answer<WorkspaceSettingsView>(Screens.Guarded<WorkspaceSettingsView>(failures, view =>
            {
                Screens.Field<XtraTabControl>(view, "tabControlMain").SelectedTabPage = Screens.Field<XtraTabPage>(view, "tabAdvancedSettings");
                Screens.Field<SimpleButton>(view, "CancelButton").PerformClick();
            })))
            {
                Assert.True(Screens.Click(client, CommandTypes.ViewUpdateExchangeSettings));
            }
            Control shown = null;
            using (DialogWatcher watcher = new DialogWatcher().Answer<WorkspaceSettingsView>(Screens.Guarded<WorkspaceSettingsView>(failures, view =>
            {
                XtraTabControl tabs = Screens.Field<XtraTabControl>(view, "tabControlMain");
                tabs.SelectedTabPage = Screens.Field<XtraTabPage>(view, "FooterTabPage");
                shown = tabs.GetChildAtPoint(new System.Drawing.Point(tabs.Width / 2, tabs.Height / 2), GetChildAtPointSkip.Invisible);
                ButtonEdit text = Screens.FindAll<ButtonEdit>(view).FirstOrDefault(b => b.Text == "Strictly confidential");
                Assert.True(text != null, string.Join("; ", Screens.FindAll<ButtonEdit>(view).Select(b => b.Name + "=" + b.Text)));
                text.Text = "Strictly private and confidential";
                Screens.Field<SimpleButton>(view, "SaveButton").PerformClick();
            })))
            {
                Assert.True(Screens.Click(client, CommandTypes.ViewUpdateExchangeSettings));
                Assert.True(SignedInClient.WaitFor(() => !Application.OpenForms.OfType<WorkspaceSettingsView>().Any(f => f.Visible)));
            }

            string[] footers = null;
            using (DialogWatcher watcher = new DialogWatcher().Answer<WorkspaceSettingsView>(Screens.Guarded<WorkspaceSettingsView>(failures, view =>
            {
                footers = Screens.FindAll<ButtonEdit>(view).Select(b => b.Text).ToArray();
                Screens.Field<SimpleButton>(view, "CancelButton").PerformClick();
            })))
            {
                Assert.True(Screens.Click(client, CommandTypes.ViewUpdateExchangeSettings));
            }
            Assert.Equal("FooterTabPage", shown.Name);
            Assert.Contains("Strictly private and confidential", footers);
        }

        /// <summary>
        /// Preview in the footer settings after a preview window has been disposed opens a new
        /// preview window with the footer.
        /// </summary>
        [Fact]
        public void FooterPreviewAfterAPreviewWindowIsDisposedOpensANewOne()
        {
            client.Open("Project Atlas");
            new Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer.FooterPreview().Dispose();
            bool previewed = false;
            using (new DialogWatcher().Answer<WorkspaceSettingsView>(Screens.Guarded<WorkspaceSettingsView>(failures, view =>
            {
                Screens.Field<XtraTabControl>(view, "tabControlMain").SelectedTabPage = Screens.Field<XtraTabPage>(view, "FooterTabPage");
                using (new DialogWatcher().Answer<Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer.FooterPreview>(preview => { previewed = true; preview.Close(); }))
                {
                    Screens.FindAll<SimpleButton>(view).Single(b => b.Name == "PreviewFooterButton").PerformClick();
                }
                Screens.Field<SimpleButton>(view, "CancelButton").PerformClick();
            })))
            {
                Assert.True(Screens.Click(client, CommandTypes.ViewUpdateExchangeSettings));
                Assert.True(SignedInClient.WaitFor(() => !Application.OpenForms.OfType<WorkspaceSettingsView>().Any(f => f.Visible)));
            }
            Assert.True(previewed);
        }

        [Fact]
        public void SettingASplashPageSavesItOnTheServer()
        {
            client.Open("Project Atlas");
            using (DialogWatcher watcher = new DialogWatcher().Answer<WorkspaceSettingsView>(Screens.Guarded<WorkspaceSettingsView>(failures, view =>
            {
                ImageComboBoxEdit options = Screens.FindAll<ImageComboBoxEdit>(view).Single(c => c.Name == "SpashOptionComboEdit");
                options.SelectedIndex = options.Properties.Items.Cast<ImageComboBoxItem>().ToList().FindIndex(i => SplashOptionsType.Once.Equals(i.Value));
                Screens.FindAll<MemoEdit>(view).Single(m => m.Name == "PublicNoteMemoEdit").Text = "Access to Project Atlas is confidential.";
                Screens.Field<SimpleButton>(view, "SaveButton").PerformClick();
            })))
            {
                Assert.True(Screens.Click(client, CommandTypes.ViewUpdateExchangeSettings));
                Assert.True(SignedInClient.WaitFor(() => !Application.OpenForms.OfType<WorkspaceSettingsView>().Any(f => f.Visible)));
            }

            string splash = null;
            object option = null;
            using (DialogWatcher watcher = new DialogWatcher().Answer<WorkspaceSettingsView>(Screens.Guarded<WorkspaceSettingsView>(failures, view =>
            {
                splash = Screens.FindAll<MemoEdit>(view).Single(m => m.Name == "PublicNoteMemoEdit").Text;
                option = Screens.FindAll<ImageComboBoxEdit>(view).Single(c => c.Name == "SpashOptionComboEdit").EditValue;
                Screens.Field<SimpleButton>(view, "CancelButton").PerformClick();
            })))
            {
                Assert.True(Screens.Click(client, CommandTypes.ViewUpdateExchangeSettings));
            }
            Assert.Equal("Access to Project Atlas is confidential.", splash);
            Assert.Equal(SplashOptionsType.Once, option);
        }

        /// <summary>
        /// Copying needs the deal owner's role (or a delegated owner's, or a system
        /// administrator's) in the workspace; the workspace's manager is refused before the copy
        /// window opens, and nothing is created.
        /// </summary>
        [Fact]
        public void CloningIsRefusedToAWorkspaceManager()
        {
            Screens.Click(client, CommandTypes.RefreshWorkspaceList);
            Screens.ClickInList(client, "Project Atlas", false);
            int before = client.ClientManager.RefreshUserRootItems().OfType<IWorkspace>().Count();

            Screens.ClickListCommand(client, CommandTypes.NewExchangeFromExisting);

            Assert.Single(messages.Messages, m => m.EndsWith(ILResources.GetString("CloneExchange_NotPermissioned")));
            messages.Messages.Clear();
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is CloneExchangeView && f.Visible);
            Assert.Equal(before, client.ClientManager.RefreshUserRootItems().OfType<IWorkspace>().Count());
        }

        /// <summary>
        /// In the copy's selection, choosing every folder for its security keeps the documents as
        /// they were chosen for copying: none here, after the contents were all cleared.
        /// </summary>
        [Fact]
        public void ChoosingAllFoldersForSecurityLeavesTheDocumentsChosenForCopying()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            Assert.NotNull(workspace.GetApplicableCloningOptions());
            workspace.SetForCloneAll(false, WorkspaceCloningOptionType.Content, false);

            workspace.SetForCloneAll(true, WorkspaceCloningOptionType.Security, false);
            bool security = workspace.IsSelectedAllForCloning(WorkspaceCloningOptionType.Security, false);
            bool content = workspace.IsSelectedAllForCloning(WorkspaceCloningOptionType.Content, false);
            workspace.CancelCloningSelection(WorkspaceCloningOptionType.Content);

            Assert.True(security);
            Assert.False(content, "choosing the folders' security chose their documents for copying");
        }

        /// <summary>
        /// The update queue window lists the commands of the selected update by their names
        /// (read from the commands' copies on a worker thread).
        /// </summary>
        [Fact]
        public void TheUpdateQueueListsTheCommandsOfTheStagedUpdate()
        {
            IWorkspace workspace = client.Open("Project Borealis");
            IFolder folder = workspace.getTopLevelFolders().First();
            Assert.Equal(Response.Success, folder.Rename(folder.Name + " (final)"));
            Application.DoEvents();
            string[] steps = null;
            int sent = Screens.Count(client, "/workspaces/folders [PUT] -> 200");

            Assert.True(Screens.Click(client, CommandTypes.UpdateWorkspace));
            Screens.SubmitFromUpdateQueue(queue =>
            {
                Control details = Screens.FindAll<Control>(queue).First(c => c.GetType().Name == "UpdateDetailsView");
                DevExpress.XtraGrid.Views.Grid.GridView commands = Screens.Field<DevExpress.XtraGrid.Views.Grid.GridView>(details, "gridDetails");
                DevExpress.XtraGrid.Columns.GridColumn name = Screens.Field<DevExpress.XtraGrid.Columns.GridColumn>(details, "colDesc");
                Assert.True(SignedInClient.WaitFor(() => commands.RowCount > 0), "no commands shown");
                steps = Enumerable.Range(0, commands.RowCount).Select(r => commands.GetRowCellDisplayText(r, name)).ToArray();
            });

            Assert.Contains(steps, step => step.Contains(folder.Name));
            Assert.True(SignedInClient.WaitFor(() => Screens.Count(client, "/workspaces/folders [PUT] -> 200") > sent), client.Server.Output);
            Assert.True(SignedInClient.WaitFor(() => !workspace.IsInSynchQueue()));
        }
    }
}
