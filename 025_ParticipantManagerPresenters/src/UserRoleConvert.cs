/*
 * Converts workspace roles between three forms: raw role strings, the WorkspaceUserRoleType enum,
 * and localized display names. ConvertWorkspaceRoleToRole accepts both spelling families.
 * ConvertRoleToWorkspaceRoleString writes the upper-case underscore spelling when IsArc is true
 * and the lower-case spelling otherwise. ConvertUIToRole matches display text against each role's
 * localized name. Input that is not recognised gives None, or an empty string for
 * ConvertRoleToWorkspaceRoleString.
 */
using Lanvivio.Common;

using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.ILResources;

using Lanvivio.Client.ClientCommon;

namespace ParticipantManager.Presenters
{
    public static class UserRoleConvert
    {
        /// <summary>
        /// Matching is exact and case-sensitive, and only the listed spellings of each role
        /// match. Null, empty or unknown text returns None.
        /// </summary>
        public static WorkspaceUserRoleType ConvertWorkspaceRoleToRole(string workspaceRole)
        {
            WorkspaceUserRoleType result = WorkspaceUserRoleType.None;
            switch (workspaceRole)
            {
                case "reviewer":
                case "REVIEWER":
                    result = WorkspaceUserRoleType.REVIEWER;
                    break;
                case "previewer":
                case "PREVIEWER":
                    result = WorkspaceUserRoleType.PREVIEWER;
                    break;
                case "publisher":
                case "PUBLISHER":
                    result = WorkspaceUserRoleType.PUBLISHER;
                    break;
                // The lower-case input may be "manager ltd" with a space, or "manager_ltd" as
                // written by ConvertRoleToWorkspaceRoleString.
                case "manager ltd":
                case "manager_ltd":
                case "MANAGER_LTD":
                    result = WorkspaceUserRoleType.MANAGERLTD;
                    break;
                case "manager":
                case "MANAGER":
                    result = WorkspaceUserRoleType.MANAGER;
                    break;
                // Lower-case plus roles end in '+', and upper-case ones use a _PLUS suffix. So
                // "reviewer+" and "REVIEWER_PLUS" both give REVIEWERPLUS, while "REVIEWER+" gives
                // None.
                case "reviewer+":
                case "REVIEWER_PLUS":
                    result = WorkspaceUserRoleType.REVIEWERPLUS;
                    break;
                case "publisher+":
                case "PUBLISHER_PLUS":
                    result = WorkspaceUserRoleType.PUBLISHERPLUS;
                    break;
                // The whole string must match, so the parenthesized "(manager+)" maps to
                // HIDDENMANAGERPLUS while "manager+" maps to MANAGERPLUS.
                case "(manager+)":
                case "HIDDEN_MANAGER_PLUS":
                    result = WorkspaceUserRoleType.HIDDENMANAGERPLUS;
                    break;
                case "manager+":
                case "MANAGER_PLUS":
                    result = WorkspaceUserRoleType.MANAGERPLUS;
                    break;
            }
            // Mixed case such as "Manager" matches no case and returns the None default.
            return result;
        }

        public static string ConvertRoleToWorkspaceRoleString(WorkspaceUserRoleType role, bool IsArc)
        {
            // Starts empty, so None and any role not listed return an empty string.
            string result = string.Empty;
            switch (role)
            {
                case WorkspaceUserRoleType.REVIEWER:
                    // Each role has one spelling for each IsArc value. For example, REVIEWERPLUS
                    // gives "REVIEWER_PLUS" with IsArc and "reviewer+" without, and
                    // ConvertWorkspaceRoleToRole maps both back to the same role.
                    result = IsArc ? "REVIEWER" : "reviewer";
                    break;
                case WorkspaceUserRoleType.PREVIEWER:
                    result = IsArc ? "PREVIEWER" : "previewer";
                    break;
                case WorkspaceUserRoleType.PUBLISHER:
                    result = IsArc ? "PUBLISHER" : "publisher";
                    break;
                case WorkspaceUserRoleType.MANAGERLTD:
                    result = IsArc ? "MANAGER_LTD" : "manager_ltd";
                    break;
                case WorkspaceUserRoleType.MANAGER:
                    result = IsArc ? "MANAGER" : "manager";
                    break;
                case WorkspaceUserRoleType.REVIEWERPLUS:
                    result = IsArc ? "REVIEWER_PLUS" : "reviewer+";
                    break;
                case WorkspaceUserRoleType.PUBLISHERPLUS:
                    result = IsArc ? "PUBLISHER_PLUS" : "publisher+";
                    break;
                case WorkspaceUserRoleType.HIDDENMANAGERPLUS:
                    result = IsArc ? "HIDDEN_MANAGER_PLUS" : "(manager+)";
                    break;
                case WorkspaceUserRoleType.MANAGERPLUS:
                    result = IsArc ? "MANAGER_PLUS" : "manager+";
                    break;
            }
            return result;
        }

        public static WorkspaceUserRoleType ConvertUIToRole(string strRole)
        {
            // Comparisons ignore case and run in the order written, returning the first role whose
            // localized name equals the text.
            if (string.Compare(strRole, ILResources.GetEnumString(WorkspaceUserRoleType.HIDDENMANAGERPLUS), true) == 0)
            {
                return WorkspaceUserRoleType.HIDDENMANAGERPLUS;
            }
            else if (string.Compare(strRole, ILResources.GetEnumString(WorkspaceUserRoleType.MANAGER), true) == 0)
            {
                return WorkspaceUserRoleType.MANAGER;
            }
            else if (string.Compare(strRole, ILResources.GetEnumString(WorkspaceUserRoleType.MANAGERLTD), true) == 0)
            {
                return WorkspaceUserRoleType.MANAGERLTD;
            }
            else if (string.Compare(strRole, ILResources.GetEnumString(WorkspaceUserRoleType.MANAGERPLUS), true) == 0)
            {
                return WorkspaceUserRoleType.MANAGERPLUS;
            }
            else if (string.Compare(strRole, ILResources.GetEnumString(WorkspaceUserRoleType.PREVIEWER), true) == 0)
            {
                return WorkspaceUserRoleType.PREVIEWER;
            }
            else if (string.Compare(strRole, ILResources.GetEnumString(WorkspaceUserRoleType.PUBLISHER), true) == 0)
            {
                return WorkspaceUserRoleType.PUBLISHER;
            }
            else if (string.Compare(strRole, ILResources.GetEnumString(WorkspaceUserRoleType.PUBLISHERPLUS), true) == 0)
            {
                return WorkspaceUserRoleType.PUBLISHERPLUS;
            }
            else if (string.Compare(strRole, ILResources.GetEnumString(WorkspaceUserRoleType.REVIEWER), true) == 0)
            {
                return WorkspaceUserRoleType.REVIEWER;
            }
            else if (string.Compare(strRole, ILResources.GetEnumString(WorkspaceUserRoleType.REVIEWERPLUS), true) == 0)
            {
                return WorkspaceUserRoleType.REVIEWERPLUS;
            }
            // Text that matches no role's localized name returns None.
            return WorkspaceUserRoleType.None;
        }
    }
}
