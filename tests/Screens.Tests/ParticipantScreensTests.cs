using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject.Interface;
using ParticipantManager.Presenters;
using ParticipantManager.Views;
using Xunit;
using Xunit.Abstractions;

namespace Screens.Tests
{
    [Collection("Platform")]
    public class ParticipantScreensTests
    {
        private readonly SignedInPlatform platform;
        private readonly ITestOutputHelper output;

        public ParticipantScreensTests(SignedInPlatform platform, ITestOutputHelper output)
        {
            this.platform = platform;
            this.output = output;
        }

        [Fact]
        public void ListTheGroupsAndParticipantsOfAWorkspace()
        {
            IWorkspace workspace = platform.ClientManager.RefreshUserRootItems().OfType<IWorkspace>().Single(w => w.DisplayName == "Project Atlas");
            workspace.getTopLevelFolders();
            using (Form form = new Form())
            {
                UserGroupsTree tree = new UserGroupsTree();
                ParticipantListView2 list = new ParticipantListView2();
                tree.Dock = DockStyle.Left;
                list.Dock = DockStyle.Fill;
                form.Controls.Add(list);
                form.Controls.Add(tree);
                form.Show();
                CommonData.Instance().RaiseToggleViewMode(this, new StatusEventArgs(true));
                CommonData.Instance().RaiseOpenWorkspace(this, new WorkspaceEventArgs(workspace));
                TreeList treeList = (TreeList)tree.Controls.Find("treeListGroups", true)[0];
                output.WriteLine("nodes " + treeList.Nodes.Count);
                foreach (TreeListNode n in treeList.Nodes) { output.WriteLine("root " + n.GetValue(0)); foreach (TreeListNode c in n.Nodes) output.WriteLine(" child " + c.GetValue(0)); }
                treeList.FocusedNode = treeList.Nodes[0].Nodes[0];
                Application.DoEvents();
                output.WriteLine("participants " + (list.Participants == null ? -1 : list.Participants.Length));
                if (list.Participants != null) foreach (var p in list.Participants) output.WriteLine(" p " + p.EmailID);
                Assert.True(false);
            }
        }
    }
}
