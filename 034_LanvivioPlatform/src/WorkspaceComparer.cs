/*
 * Walks a workspace and gathers every comparison result into one flat list. The workspace's own
 * result comes first. Next, for each top-level folder, come its results followed by those of all
 * nested folders and documents, depth-first. The results of users, groups and naming rules follow.
 * Any exception is passed to ILCException.HandleException and then rethrown.
 */
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform
{
    #region Using Directives

    using System;
    using System.Collections.Generic;

    #endregion

    public class WorkspaceComparer
    {
        #region Attributes

        /// <summary>
        /// Replaced with a new list on each CompareWorkspaces call and filled by both that method
        /// and the recursive helper. A list returned by one call is not altered by a later call,
        /// which builds a new list.
        /// </summary>
        private IList<CompareResult> compareResultList;

        #endregion Attributes

        #region Constructors

        public WorkspaceComparer()
        {
        }

        #endregion Constructors

        #region Methods

        public IList<CompareResult> CompareWorkspaces(AbstractWorkspace workspace)
        {
            this.compareResultList = new List<CompareResult>();
            try
            {
                this.compareResultList.Add(this.CompareActualWorkspaces(workspace));

                // Top-level folders are compared here, and the helper compares only their
                // descendants, so no folder is compared twice.
                if (workspace.TopLevelFolders.Count > 0)
                {
                    foreach (AbstractFolder workspaceFolder in workspace.TopLevelFolders)
                    {
                        AbstractContent workspaceContent = workspaceFolder as AbstractContent;

                        foreach (CompareResult result in workspaceContent.Compare())
                        {
                            compareResultList.Add(result);
                        }

                        this.CompareWorkspaceFolderContent(workspaceContent);
                    }
                }

                // Users, groups and naming rules are each optional; a null collection adds
                // nothing.
                if (workspace.workspaceUsers != null)
                {
                    foreach (AbstractWorkspaceUser workspaceUser in workspace.workspaceUsers)
                    {
                        foreach (CompareResult result in workspaceUser.Compare())
                        {
                            this.compareResultList.Add(result);
                        }
                    }
                }

                if (workspace.workspaceGroups != null)
                {
                    foreach (WorkspaceUserGroup workspaceUserGroup in workspace.workspaceGroups)
                    {
                        foreach (CompareResult result in workspaceUserGroup.Compare())
                        {
                            this.compareResultList.Add(result);
                        }
                    }
                }

                if (workspace.namingRules != null)
                {
                    foreach (NamingConvention namingRule in workspace.namingRules)
                    {
                        foreach (CompareResult result in namingRule.Compare())
                        {
                            this.compareResultList.Add(result);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Utilities.Exceptions.ILCException.HandleException(ex);
                throw ex;
            }

            return this.compareResultList;
        }

        private CompareResult CompareActualWorkspaces(AbstractWorkspace workspace)
        {
            CompareResult result = workspace.Compare();
            return result;
        }

        private void CompareWorkspaceFolderContent(AbstractContent abstractContent)
        {
            // Children that are neither folders nor documents are passed over. Each sub-folder
            // adds its own results before its children are visited. Example: if folder A holds
            // document d and then folder B, and B holds document e, the order after A is d, B, e.
            if (abstractContent is AbstractFolder)
            {
                foreach (Lanvivio.Common.BusinessObject.Interface.IContent subContent in
                    ((AbstractFolder)abstractContent).Children)
                {
                    if (subContent is AbstractFolder)
                    {
                        AbstractFolder subFolder = subContent as AbstractFolder;
                        foreach (CompareResult result in subFolder.Compare())
                        {
                            this.compareResultList.Add(result);
                        }
                        // Recursion depth equals the depth of folder nesting.
                        this.CompareWorkspaceFolderContent(subFolder);
                    }
                    else if (subContent is AbstractDocument)
                    {
                        foreach (CompareResult result in (subContent as AbstractDocument).Compare())
                        {
                            compareResultList.Add(result);
                        }
                    }
                }
            }
        }
        #endregion Methods
    }
}
