using System;
using System.Linq;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject.Interface;
using Xunit;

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

        [Fact]
        public void OpenAtlas()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            foreach (string ev in new[] { "RequestNewItem", "OpenWorkspace", "RefreshWorkspaceList", "LaunchApplyCustomFieldsView" })
            {
                var f = typeof(CommonData).GetField(ev, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                var d = f == null ? null : f.GetValue(CommonData.Instance()) as Delegate;
                Console.WriteLine(ev + ": " + (d == null ? "none" : string.Join(",", d.GetInvocationList().Select(x => x.Method.DeclaringType.Name + "." + x.Method.Name))));
            }
            Console.WriteLine("ACTIONS: " + string.Join(",", CommonData.Instance().CurrentActions));
            Console.WriteLine("WSACTIONS: " + string.Join(",", workspace.getAvailableActions(new IBusinessObject[] { workspace })));
            Assert.Equal(2, workspace.getTopLevelFolders().Length);
        }
    }
}
