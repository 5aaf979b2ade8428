using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Xunit;
using ClientFixture;

namespace Content.Tests
{
    [Collection("Client")]
    public class NewItemJobsTests
    {
        private readonly SignedInClient client;

        public NewItemJobsTests(SignedInClient client)
        {
            this.client = client;
        }

        static object F(object o, string n) { return o.GetType().GetField(n, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o); }

        [Fact]
        public void Explore()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            IFolder fin = workspace.getTopLevelFolders().Single(f => f.Name == "Financials");
            IBusinessObject doc = fin.Children.Single(c => c.Name == "Budget Summary");
            CommonData.Instance().UpdateSelections(new List<IBusinessObject> { fin }, fin, UserGesture.Into);
            Application.DoEvents();
            var details = F(client.Main, "workspaceDetailsView1");
            var gv = (DevExpress.XtraGrid.Views.Grid.GridView)F(details, "detailGridView");
            Console.WriteLine("ROWS " + gv.RowCount);
            gv.ClearSelection(); gv.FocusedRowHandle = 0; gv.SelectRow(0);
            Application.DoEvents();
            Console.WriteLine("SEL " + string.Join(",", CommonData.Instance().SelectedItems.Select(s => s.DisplayName)) + " gesture " + CommonData.Instance().CurrentGesture);
            CommonData.Instance().RaiseRenameItem(this, EventArgs.Empty);
            Application.DoEvents();
            Console.WriteLine("EDITOR " + (gv.ActiveEditor == null ? "null" : gv.ActiveEditor.GetType().Name + " " + gv.ActiveEditor.EditValue));
            gv.ActiveEditor.Text = "Budget 2024";
            gv.CloseEditor();
            Application.DoEvents();
            Console.WriteLine("NAME " + ((IContent)doc).Name + " status " + doc.DisplayStatus);
            var title = (DevExpress.XtraGrid.Columns.GridColumn)F(details, "titleColumn");
            Console.WriteLine("TITLE " + title.FieldName + " allowedit=" + title.OptionsColumn.AllowEdit + " focus=" + title.OptionsColumn.AllowFocus + " vis=" + title.Visible + " ctl=" + (typeof(DevExpress.XtraGrid.Columns.GridColumn).GetProperty("GridColumnControl", BindingFlags.NonPublic|BindingFlags.Instance|BindingFlags.Public).GetValue(title) != null) + " editable=" + gv.OptionsBehavior.Editable + " focusedcol=" + (gv.FocusedColumn == null ? "null" : gv.FocusedColumn.FieldName));
        }
    }
}
