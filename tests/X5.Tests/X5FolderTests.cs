using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.X5.ObjectImpl;
using Xunit;

namespace X5.Tests
{
    /// <summary>
    /// Name checks of a folder inside another folder, and the documents a download criteria picks,
    /// in a workspace built locally.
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

        [Fact]
        public void WorkspaceFindsADuplicateFolderNameInsideTheDestinationFolder()
        {
            X5Workspace workspace = new X5Workspace();
            X5Folder parent = new X5Folder(workspace) { Name = "Deals" };
            parent.addChild(new X5Folder(workspace) { Name = "Reports" });
            workspace.TopLevelFolders = new List<AbstractFolder> { parent };

            Assert.True(workspace.DuplicateOnSameLevel("Reports", parent, 0));
            Assert.False(workspace.DuplicateOnSameLevel("Minutes", parent, 0));
            Assert.True(workspace.DuplicateOnSameLevel("Deals", null, 0));
            Assert.False(workspace.DuplicateOnSameLevel("Reports", null, 0));
        }

        [Fact]
        public void DateCriteriaBeforeAndAfterPickTheDocumentsOnThatSide()
        {
            X5Workspace workspace = new X5Workspace();
            X5Attachment march = new X5Attachment(workspace) { CreatedOn = "2021-03-10" };
            X5Attachment july = new X5Attachment(workspace) { CreatedOn = "2021-07-20" };
            IBusinessObject[] documents = { march, july };

            Assert.Same(march, Assert.Single(workspace.GetDocumentCriteriaList(documents, "CreatedOn\b<D\b2021-06-01\b&", true, "")));
            Assert.Same(july, Assert.Single(workspace.GetDocumentCriteriaList(documents, "CreatedOn\b>D\b2021-06-01\b&", true, "")));
        }
    }
}
