/*
 * Sign in against a freshly started server and walk the client proxies: the root item list,
 * opening a workspace and reading its folder tree. All tests share the in-process platform
 * fixture. FindWorkspace and Open are public static so other test classes can reuse the same
 * steps. Each test starts its own server in a using block, so the server stops when the test ends.
 */
using System.Linq;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Xunit;

namespace PlatformJobs.Tests
{
    /// <summary>
    /// The workspace list, opening a workspace and browsing it, through the proxies the list,
    /// open and tree presenters use.
    /// </summary>
    [Collection("Platform")]
    public class WorkspaceJobsTests
    {
        private readonly PlatformInProcess platform;

        public WorkspaceJobsTests(PlatformInProcess platform)
        {
            this.platform = platform;
        }

        /// <summary>
        /// Refreshes the root items from the server on every call. Returns null, not an exception,
        /// when no workspace has that display name.
        /// </summary>
        public static IWorkspace FindWorkspace(PlatformInProcess platform, string name)
        {
            IBusinessObject[] items = platform.ClientManager.RefreshUserRootItems();
            Assert.NotNull(items);
            return items.OfType<IWorkspace>().FirstOrDefault(w => w.DisplayName == name);
        }

        /// <summary>
        /// The checks the open presenter makes before it shows a workspace that has no saved copy:
        /// content declaration, workspace agreement and index errors; then the tree asks for the
        /// top-level folders.
        /// </summary>
        public static IFolder[] Open(IWorkspace workspace)
        {
            // Any response other than Success is accepted here, so this path covers a workspace
            // with no local copy.
            Assert.NotEqual(Response.Success, workspace.IsWorkspaceAvailableLocally());
            // The content declaration is fetched only for Arc-enabled workspaces; a null
            // declaration is accepted the same as one that is not required.
            if (workspace.ArcEnabled)
            {
                ContentDeclarationDetails declaration = workspace.GetContentDeclaration();
                Assert.True(declaration == null || !declaration.ContentDeclarationRequired);
            }
            Assert.False(workspace.NeedToAcceptWorkspaceAgreement());
            IndexErrorReport indexErrors = workspace.GetIndexErrorReport();
            Assert.NotNull(indexErrors);
            // Reached only after every check above has passed.
            return workspace.getTopLevelFolders();
        }

        [Fact]
        public void ListMyWorkspaces()
        {
            using (RunningProgram server = platform.StartServer())
            {
                // LogIn is expected to return a non-null result on success.
                Assert.NotNull(SessionJobsTests.LogIn(platform.ClientManager, SessionJobsTests.UserEmail, SessionJobsTests.UserPassword));

                IBusinessObject[] items = platform.ClientManager.RefreshUserRootItems();

                Assert.NotNull(items);
                string[] names = items.OfType<IWorkspace>().Select(w => w.DisplayName).OrderBy(n => n).ToArray();
                Assert.Equal(new[] { "Project Atlas", "Project Borealis" }, names);
            }
        }

        [Fact]
        public void OpenAWorkspace()
        {
            using (RunningProgram server = platform.StartServer())
            {
                Assert.NotNull(SessionJobsTests.LogIn(platform.ClientManager, SessionJobsTests.UserEmail, SessionJobsTests.UserPassword));
                IWorkspace workspace = FindWorkspace(platform, "Project Atlas");

                IFolder[] folders = Open(workspace);

                // The server's output goes into the failure message to show why the folder list
                // was null.
                Assert.True(folders != null, server.Output);
                Assert.Equal("Atlas Holdings", workspace.Host);
            }
        }

        [Fact]
        public void BrowseTheFolderTreeAndItsDocuments()
        {
            using (RunningProgram server = platform.StartServer())
            {
                Assert.NotNull(SessionJobsTests.LogIn(platform.ClientManager, SessionJobsTests.UserEmail, SessionJobsTests.UserPassword));
                IFolder[] folders = Open(FindWorkspace(platform, "Project Atlas"));

                // No sort is applied, so the expected array depends on the order the folders come
                // back in.
                Assert.Equal(new[] { "Financials", "Legal" }, folders.Select(f => f.Name).ToArray());
                // Financials must hold exactly one subfolder and one document; Single fails on
                // zero or on more than one.
                IContent[] children = folders[0].Children;
                Assert.Equal("2023 Accounts", children.OfType<IFolder>().Single().Name);
                IDocument document = children.OfType<IDocument>().Single();
                Assert.Equal("Budget Summary", document.Name);
                Assert.True(document.Size > 0);
                Assert.Equal("Audit Letter", children.OfType<IFolder>().Single().Children.OfType<IDocument>().Single().Name);
            }
        }
    }
}
