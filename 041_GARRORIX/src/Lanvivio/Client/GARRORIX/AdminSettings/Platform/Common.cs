/*
 * Static helpers for admin settings: a pattern check for e-mail strings and the default list of
 * workspace roles.
 */
using System.Text.RegularExpressions;

namespace Lanvivio.Client.GARRORIX.AdminSettings.Platform
{
    /// <summary>
    /// Common class
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Check for valid email
        /// </summary>
        /// <param name="emailId"></param>
        /// <returns></returns>
        public static bool ValidEmail(string emailId)
        {
            // The local part allows letters, digits, _, - and .; the domain is dot-separated
            // labels or a bracketed three-number prefix, ending in 2 to 4 letters or 1 to 3 digits
            // plus an optional closing bracket. A five-letter ending fails; a null input throws.
            Regex rv = new Regex(
                  @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
                  @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" +
                  @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
            if (rv.IsMatch(emailId))
                return (true);
            return (false);
        }

        /// <summary>
        /// Default role list
        /// </summary>
        public static System.Collections.Generic.List<Lanvivio.Common.WorkspaceUserRoleType> RoleList()
        {
            // Returns a new list of nine roles on every call, so callers may change it freely.
            return new System.Collections.Generic.List<Lanvivio.Common.WorkspaceUserRoleType>()
            {
                Lanvivio.Common.WorkspaceUserRoleType.DataRoom,
                Lanvivio.Common.WorkspaceUserRoleType.ViewOnly,
                Lanvivio.Common.WorkspaceUserRoleType.IMX,
                Lanvivio.Common.WorkspaceUserRoleType.SingleView,
                Lanvivio.Common.WorkspaceUserRoleType.SingleEdit,
                Lanvivio.Common.WorkspaceUserRoleType.MultiEdit,
                Lanvivio.Common.WorkspaceUserRoleType.EDITOR,
                Lanvivio.Common.WorkspaceUserRoleType.Viewer,
                Lanvivio.Common.WorkspaceUserRoleType.Encrypted
            };
        }
    }
}
