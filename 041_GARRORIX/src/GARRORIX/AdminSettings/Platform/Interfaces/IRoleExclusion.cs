namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    using System.Collections.Generic;
    using Lanvivio.Common;

    /// <summary>
    /// Config option pairing the excluded roles with the full collection of roles, plus an
    /// error-code string; the add and remove methods each take one WorkspaceUserRoleType and return
    /// a bool.
    /// </summary>
    public interface IRoleExclusion : IConfigOption
    {
        ICollection<WorkspaceUserRoleType> ExcludedRoles { get; set; }

        ICollection<WorkspaceUserRoleType> AllRoles { get; set; }

        string ExcludedRolesErrorCd { get; set; }

        bool AddExcludeRole(WorkspaceUserRoleType Role);

        bool RemoveExcludeRole(WorkspaceUserRoleType Role);
    }
}
