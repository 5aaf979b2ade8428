/*
 * Walks a workspace and collects the CompareResult items produced by each part's own Compare
 * method into one list. It covers the workspace itself, each top-level folder and, recursively,
 * that folder's subfolders and documents, then the workspace users, groups and naming rules.
 * CompareWorkspaces replaces the shared compareResultList at the start of each call, and the
 * recursive helper appends to that same field. Because of this, one instance should not run two
 * comparisons at the same time. Results appear in traversal order: depth-first under each
 * top-level folder, and each folder's own results come before those of its contents.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform
{
    public class WorkspaceComparer
    {
        /// <summary>
        /// This list is shared by CompareWorkspaces and the recursive helper. Each comparison gets
        /// a new list, so a list returned earlier is not changed by later calls.
        /// </summary>
        private IList<CompareResult> compareResultList;

        public WorkspaceComparer() { }

        public IList<CompareResult> CompareWorkspaces(AbstractWorkspace workspace)
        {
            compareResultList = new List<CompareResult>();
            // The workspace's own Compare returns a single result, while folders, documents,
            // users, groups and naming rules each return a sequence that is flattened into the
            // list.
            try
            {
                // Compare workspace data
                compareResultList.Add(CompareActualWorkspaces(workspace));

                // Compare workspace top level folder list
                if (workspace.TopLevelFolders.Count > 0)
                {
                    // Each top-level folder is used as an AbstractContent. Its own results are
                    // added here, and then the helper adds everything beneath it.
                    foreach (AbstractFolder childFolder in workspace.TopLevelFolders)
                    {
                        AbstractContent abstractChildFolder = childFolder as AbstractContent;

                        foreach (CompareResult compareResult in abstractChildFolder.Compare())
                        {
                            compareResultList.Add(compareResult);
                        }

                        // Compare children of a workspace folder
                        CompareWorkspaceFolderContent(abstractChildFolder);
                    }
                }

                // Compare workspace users
                if (workspace.workspaceUsers != null)
                {
                    foreach (AbstractWorkspaceUser workspaceUser in workspace.workspaceUsers)
                    {
                        foreach (CompareResult compareResult in workspaceUser.Compare())
                        {
                            compareResultList.Add(compareResult);
                        }
                    }
                }

                // Compare workspace groups
                if (workspace.workspaceGroups!=null)
                {
                    foreach (WorkspaceUserGroup workspaceUserGroup in workspace.workspaceGroups)
                    {
                        foreach (CompareResult compareResult in workspaceUserGroup.Compare())
                        {
                            compareResultList.Add(compareResult);
                        }
                    }
                }

                // Compare naming rules
                if (workspace.namingRules != null)
                {
                    foreach (NamingConvention namingConvention in workspace.namingRules)
                    {
                        foreach (CompareResult compareResult in namingConvention.Compare())
                        {
                            compareResultList.Add(compareResult);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is passed to the handler and then rethrown, so the caller gets an
                // exception instead of a partial list.
                ILCException.HandleException(ex);
                throw ex;
            }

            return compareResultList;
        }

        private CompareResult CompareActualWorkspaces(AbstractWorkspace workspace)
        {
            return workspace.Compare();
        }

        /// <summary>
        /// Only folders are descended into; a child that is neither a folder nor a document adds
        /// nothing. Example: a folder A holding folder B (which contains document d) and document e
        /// yields B's results, then d's, then e's. A's own results are added by the caller before
        /// this call.
        /// </summary>
        private void CompareWorkspaceFolderContent(AbstractContent abstractContent)
        {
            if (abstractContent is AbstractFolder)
            {
                foreach (IContent childContent in (abstractContent as AbstractFolder).Children)
                {
                    // Recursive call if the child content is still a folder content
                    if (childContent is AbstractFolder)
                    {
                        AbstractFolder childFolder = childContent as AbstractFolder;

                        // A subfolder's own results are added before the recursive call, so each
                        // folder comes before its contents.
                        foreach (CompareResult compareResult in childFolder.Compare())
                        {
                            compareResultList.Add(compareResult);
                        }

                        CompareWorkspaceFolderContent(childFolder);
                    }
                    else if (childContent is AbstractDocument)
                    {
                        foreach (CompareResult compareResult in (childContent as AbstractDocument).Compare())
                        {
                            compareResultList.Add(compareResult);
                        }
                    }
                }
            }
        }
    }
}
