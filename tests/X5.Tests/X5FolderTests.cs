using Lanvivio.Common;
using Lanvivio.Platform.X5.ObjectImpl;
using Xunit;

namespace X5.Tests
{
    /// <summary>
    /// Name checks of a folder inside another folder, in a workspace built locally.
    /// </summary>
    public class X5FolderTests
    {
        [Fact]
        public void RenamingANestedFolderToItsSiblingsNameIsADuplicate()
        {
            X5Workspace workspace = new X5Workspace();
            X5Folder parent = new X5Folder(workspace) { Name = "Deals" };
            X5Folder reports = new X5Folder(workspace) { Name = "Reports" };
            X5Folder drafts = new X5Folder(workspace) { Name = "Drafts" };
            parent.addChild(reports);
            parent.addChild(drafts);

            Assert.Equal(NameValidation.DuplicateName, drafts.validateRename("Reports").result);
            Assert.Equal(NameValidation.Success, drafts.validateRename("Minutes").result);
        }
    }
}
