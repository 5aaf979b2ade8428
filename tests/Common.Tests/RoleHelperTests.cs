/*
 * Checks how RoleHelper reads a role name given as text. Server codes match in any case, a
 * bracketed label maps to the hidden role, and anything else gives UNKNOWN.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.PM;
using Xunit;

namespace Common.Tests
{
    public class RoleHelperTests
    {
        [Fact]
        public void ServerRoleCodesMapToRoles()
        {
            Assert.Equal(WorkspaceUserRoleType.MANAGERLTD, RoleHelper.GetWorkspaceUserRoleFromEngString("manager_ltd"));
            Assert.Equal(WorkspaceUserRoleType.HIDDENMANAGERPLUS, RoleHelper.GetWorkspaceUserRoleFromEngString("HIDDEN_MANAGER_PLUS"));
        }

        [Fact]
        public void BracketedManagerPlusLabelIsTheHiddenRole()
        {
            // Only the brackets separate the hidden manager-plus role from the visible one checked
            // next.
            Assert.Equal(WorkspaceUserRoleType.HIDDENMANAGERPLUS, RoleHelper.GetWorkspaceUserRoleFromEngString("(Manager+)"));
            Assert.Equal(WorkspaceUserRoleType.MANAGERPLUS, RoleHelper.GetWorkspaceUserRoleFromEngString("Manager+"));
        }

        [Fact]
        public void UnknownRoleNameGivesUnknown()
        {
            // Two spaces in place of the underscore do not match, so spacing is not folded away.
            Assert.Equal(WorkspaceUserRoleType.UNKNOWN, RoleHelper.GetWorkspaceUserRoleFromEngString("manager  ltd"));
        }
    }
}
