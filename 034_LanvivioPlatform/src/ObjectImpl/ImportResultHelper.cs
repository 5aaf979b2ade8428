/*
 * Turns a comma-separated list of role names into the workspace's matching
 * WorkspaceGroupMemberRole objects. The string overload checks the workspace and input, splits on
 * commas, and passes the pieces to the array overload, which does the matching.
 */
using Lanvivio.Common.BusinessObject.PM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public static class ImportResultHelper
    {
        public static WorkspaceGroupMemberRole[] GenerateGroupUserRoleSet(string groupMemberRoles, AbstractWorkspace workspace)
        {
            // Stays empty when the workspace is null, not ArcEnabled, or the role list is null or
            // empty.
            WorkspaceGroupMemberRole[] userGroupUserRoleSet = new WorkspaceGroupMemberRole[0];
            if (workspace != null && workspace.ArcEnabled && !string.IsNullOrEmpty(groupMemberRoles))
            {
                userGroupUserRoleSet = GenerateGroupUserRoleSet(groupMemberRoles.Split(','), workspace);
            }

            return userGroupUserRoleSet;
        }

        public static WorkspaceGroupMemberRole[] GenerateGroupUserRoleSet(string[] groupMemberRoleAry, AbstractWorkspace workspace)
        {
            List<WorkspaceGroupMemberRole> list = new List<WorkspaceGroupMemberRole>();
            // Called before WorkspaceGroupMemberRoles is read below.
            workspace.GetWorkspaceGroupMemberRoles();
            if (groupMemberRoleAry != null && workspace.WorkspaceGroupMemberRoles != null)
            {
                foreach (string roleName in groupMemberRoleAry)
                {
                    foreach (WorkspaceGroupMemberRole mrole in workspace.WorkspaceGroupMemberRoles)
                    {
                        // Trimmed, upper-cased comparison, so " admin" matches "Admin"; the break
                        // keeps only the first matching role per name.
                        if (roleName.Trim().ToUpper() == mrole.Name.Trim().ToUpper())
                        {
                            list.Add(mrole);
                            break;
                        }
                    }
                }
            }
            // Output follows input order, unmatched names are dropped and repeated names repeat,
            // so "a,foo,a" yields role a twice.
            return list.ToArray();
        }
    }
}
