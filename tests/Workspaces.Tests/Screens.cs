using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.Grid;
using Lanvivio.Client.WSBClientV2.WorkspaceList;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2;
using ClientFixture;
using DevExpress.XtraEditors;
using Xunit;

namespace Workspaces.Tests
{
    /// <summary>
    /// Reaches the parts of the main window the tests work through: the main menu's entries and
    /// the views' own controls.
    /// </summary>
    internal static class Screens
    {
        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>
        /// Chooses the main menu entry of the command, as a click does; a disabled entry does nothing.
        /// </summary>
        public static int Count(SignedInClient client, string logLine)
        {
            return client.Server.Output.Split('\n').Count(l => l.Contains(logLine));
        }

        public static bool Click(SignedInClient client, CommandTypes command)
        {
            object menu = Field<object>(client.Main, "menuView1");
            ToolStripMenuItem item = Field<Dictionary<CommandTypes, ToolStripMenuItem>>(menu, "menuItems")[command];
            bool enabled = item.Enabled;
            item.PerformClick();
            Application.DoEvents();
            return enabled;
        }

        /// <summary>
        /// The names under the workspace node of the tree.
        /// </summary>
        public static string[] TreeNodes(SignedInClient client)
        {
            object treeView = Field<object>(client.Main, "workspaceTreeView1");
            TreeList tree = Field<TreeList>(treeView, "workspaceTree");
            return tree.Nodes.Cast<TreeListNode>().SelectMany(w => w.Nodes.Cast<TreeListNode>()).Select(n => Convert.ToString(n.GetValue(0))).ToArray();
        }

        /// <summary>
        /// Selects the tree node shown with the given text, chooses Edit, Rename (enabled for it),
        /// types the new name into the node's editor and presses Enter.
        /// </summary>
        public static void RenameInTree(SignedInClient client, string shown, string newName)
        {
            object treeView = Field<object>(client.Main, "workspaceTreeView1");
            TreeList tree = Field<TreeList>(treeView, "workspaceTree");
            tree.FocusedNode = tree.Nodes.Cast<TreeListNode>().SelectMany(w => w.Nodes.Cast<TreeListNode>()).Single(n => Convert.ToString(n.GetValue(0)) == shown);
            Application.DoEvents();
            Assert.True(Click(client, CommandTypes.Cut), "rename disabled");
            Control editor = tree.ActiveEditor as Control;
            Assert.NotNull(editor);
            editor.Text = newName;
            SignedInClient.Press(editor, Keys.Enter);
            Assert.Null(tree.ActiveEditor);
        }

        /// <summary>
        /// Clicks (or double-clicks) the row of the named workspace in the workspace list.
        /// </summary>
        public static void ClickInList(SignedInClient client, string name, bool twice)
        {
            object listView = Field<object>(client.Main, "workspaceListView1");
            GridView grid = Field<GridView>(listView, "workspaceGridView");
            int row = Enumerable.Range(0, grid.RowCount).Single(r => ((UIWorkspaceItem)grid.GetRow(r)).Name == name);
            grid.FocusedRowHandle = row;
            object gridControl = Field<object>(listView, "workspaceGrid");
            MethodInfo handler = listView.GetType().GetMethod(twice ? "WorkspaceGrid_DoubleClick" : "WorkspaceGrid_MouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
            handler.Invoke(listView, new object[] { gridControl, twice ? EventArgs.Empty : new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            Application.DoEvents();
        }
    
        /// <summary>
        /// Puts the workspace's staged update in the queue from the update queue window that the
        /// Update command opens, as its submit button does, and closes the window.
        /// </summary>
        public static void SubmitFromUpdateQueue()
        {
            SubmitFromUpdateQueue(null);
        }

        /// <summary>
        /// As above; the given step looks at the queue window once the staged update is selected.
        /// </summary>
        public static void SubmitFromUpdateQueue(Action<Form> inspect)
        {
            Form queue = null;
            Assert.True(SignedInClient.WaitFor(() => (queue = Application.OpenForms.OfType<Lanvivio.Client.WSBUpdater.WSBSyncQueueForm>().FirstOrDefault()) != null), "no update queue window");
            Control jobs = FindAll<Control>(queue).First(c => c.GetType().Name == "UpdateWorkspaceView");
            GridView jobGrid = Field<GridView>(jobs, "gridView1");
            Assert.True(SignedInClient.WaitFor(() => Enumerable.Range(0, jobGrid.RowCount).Any(r => IsStaged(jobGrid.GetRow(r)))), "no staged update");
            jobGrid.FocusedRowHandle = Enumerable.Range(0, jobGrid.RowCount).Last(r => IsStaged(jobGrid.GetRow(r)));
            Application.DoEvents();
            if (inspect != null)
            {
                inspect(queue);
            }
            SimpleButton submit = null;
            Assert.True(SignedInClient.WaitFor(() => (submit = FindAll<SimpleButton>(queue).FirstOrDefault(b => b.Name == "btnSubmit" || Field<object>(b.Parent, "btnSubmit") == b)) != null && submit.Enabled), "submit stays disabled");
            submit.PerformClick();
            Application.DoEvents();
            queue.Close();
        }

        public static IEnumerable<T> FindAll<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                {
                    yield return (T)child;
                }
                foreach (T inner in FindAll<T>(child))
                {
                    yield return inner;
                }
            }
        }

        /// <summary>
        /// An answer for the dialog watcher that closes the dialog with Cancel when it fails, and
        /// keeps the failure for the test to raise.
        /// </summary>
        public static Action<T> Guarded<T>(List<Exception> failures, Action<T> answer) where T : Form
        {
            return form =>
            {
                try
                {
                    answer(form);
                }
                catch (Exception ex)
                {
                    failures.Add(ex);
                }
                if (form.Visible && form.Modal && form.DialogResult == DialogResult.None)
                {
                    failures.Add(new InvalidOperationException(form.GetType().Name + " stayed open"));
                    form.DialogResult = DialogResult.Cancel;
                }
            };
        }

        /// <summary>
        /// The entry of the settings window bound to the presenter's workspace data of that name.
        /// </summary>
        public static Control WorkspaceDataEdit(Form view, string propertyName)
        {
            object presenter = Field<object>(view, "presenter");
            Lanvivio.Common.BusinessObject.WorkspaceData data = Field<List<Lanvivio.Common.BusinessObject.WorkspaceData>>(presenter, "wsDataList").Single(d => d.PropertyName == propertyName);
            return FindAll<Control>(view).Last(e => e.DataBindings.Count > 0 && e.DataBindings[0].DataSource == data);
        }

        /// <summary>
        /// Types a new value over a workspace data entry of the settings window and leaves the
        /// entry, so its binding writes the value back to the presenter's workspace data.
        /// </summary>
        public static void EditWorkspaceData(Form view, string propertyName, string newValue)
        {
            Control edit = WorkspaceDataEdit(view, propertyName);
            edit.Text = newValue;
            foreach (Binding binding in edit.DataBindings)
            {
                binding.WriteValue();
            }
        }

        /// <summary>
        /// Runs with a WSB.config value as an installation sets it (the client reads each value
        /// once and keeps it; the undo history keeps its switch too), and puts the shipped value back.
        /// </summary>
        public static void WithSetting(string key, string value, Action action)
        {
            Dictionary<string, string> cache = (Dictionary<string, string>)typeof(Lanvivio.Common.Utilities.BusinessConfiguration)
                .GetField("configValuesCache", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            string shipped = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue(key);
            Type undoRedo = Type.GetType("Lanvivio.Platform.ObjectImpl.UndoRedoManager, Lanvivio.Platform", true);
            object history = undoRedo.GetProperty("Instance").GetValue(null);
            FieldInfo enabled = undoRedo.GetField("isUndoRedoEnabled", BindingFlags.NonPublic | BindingFlags.Instance);
            cache[key] = value;
            enabled.SetValue(history, null);
            try
            {
                action();
            }
            finally
            {
                cache[key] = shipped;
                enabled.SetValue(history, null);
            }
        }

        /// <summary>
        /// Chooses a command of the workspace list's context menu.
        /// </summary>
        public static void ClickListCommand(SignedInClient client, CommandTypes command)
        {
            object listView = Field<object>(client.Main, "workspaceListView1");
            ToolStripMenuItem item = Field<Dictionary<CommandTypes, ToolStripMenuItem>>(listView, "commandItems")[command];
            Assert.True(item.Enabled, command + " is disabled");
            item.PerformClick();
            Application.DoEvents();
        }

        private static bool IsStaged(object row)
        {
            Lanvivio.Common.BusinessObject.Interface.ISyncJob job = row as Lanvivio.Common.BusinessObject.Interface.ISyncJob;
            return job != null && (Lanvivio.Common.SyncJobStatus)job.DisplayStatus == Lanvivio.Common.SyncJobStatus.Staged;
        }

        /// <summary>
        /// Chooses File, Update, puts the staged update in the queue and waits until the server
        /// has answered one more call of the given kind and the workspace has nothing left to send.
        /// </summary>
        public static void UpdateAndWait(SignedInClient client, string logLine)
        {
            int sent = Count(client, logLine);
            Lanvivio.Common.BusinessObject.Interface.IWorkspace workspace = CommonData.Instance().CurrentWorkspace;
            Assert.True(Click(client, CommandTypes.UpdateWorkspace), "update entry disabled");
            SubmitFromUpdateQueue();
            Assert.True(SignedInClient.WaitFor(() => Count(client, logLine) > sent), client.Server.Output);
            Assert.True(SignedInClient.WaitFor(() => !workspace.HasAnyChangesToBeUploaded && !workspace.IsInSynchQueue()), "changes left to upload");
        }
    }
}
