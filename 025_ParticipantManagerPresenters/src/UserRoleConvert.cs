using Lanvivio.Common;

using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.ILResources;

using Lanvivio.Client.ClientCommon;

namespace ParticipantManager.Presenters
{
    /// <summary>
    /// Maps workspace roles between the enum, two text spellings and the localized UI label. The
    /// non-Arc form is lower case with "+" suffixes, and the Arc form is upper case with
    /// underscores.
    /// </summary>
    public static class UserRoleConvert
    {
        /// <summary>
        /// Matching is exact and case-sensitive, and only the two listed spellings of each role
        /// match. Null, empty or unknown text returns None.
        /// </summary>
        public static WorkspaceUserRoleType ConvertWorkspaceRoleToRole(string workspaceRole)
        {
            WorkspaceUserRoleType result = WorkspaceUserRoleType.None;
            switch (workspaceRole)
            {
                case "reviewer":
                case "REVIEWER":
                    result = WorkspaceUserRoleType.Reviewer;
                    break;
                case "previewer":
                case "PREVIEWER":
                    result = WorkspaceUserRoleType.Previewer;
                    break;
                case "publisher":
                case "PUBLISHER":
                    result = WorkspaceUserRoleType.Publisher;
                    break;
                // The lower-case input "manager ltd" has a space, but
                // ConvertRoleToWorkspaceRoleString writes "manager_ltd". That output therefore
                // reads back as None.
                case "manager ltd":
                case "MANAGER_LTD":
                    result = WorkspaceUserRoleType.Manager_Limited;
                    break;
                case "manager":
                case "MANAGER":
                    result = WorkspaceUserRoleType.Manager;
                    break;
                case "reviewer+":
                case "REVIEWER_PLUS":
                    result = WorkspaceUserRoleType.Reviewer_Plus;
                    break;
                case "publisher+":
                case "PUBLISHER_PLUS":
                    result = WorkspaceUserRoleType.Publisher_Plus;
                    break;
                // The parenthesized "(manager+)" is a different role from "manager+". Each string
                // matches only its own case label.
                case "(manager+)":
                case "HIDDEN_MANAGER_PLUS":
                    result = WorkspaceUserRoleType.Hidden_Manager_Plus;
                    break;
                case "manager+":
                case "MANAGER_PLUS":
                    result = WorkspaceUserRoleType.Manager_Plus;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Roles without a case, such as None, give an empty string. IsArc picks upper-case
        /// underscore names over lower-case "+" names.
        /// </summary>
        public static string ConvertRoleToWorkspaceRoleString(WorkspaceUserRoleType role, bool IsArc)
        {
            string result = string.Empty;
            switch (role)
            {
                case WorkspaceUserRoleType.Reviewer:
                    result = IsArc ? "REVIEWER" : "reviewer";
                    break;
                case WorkspaceUserRoleType.Previewer:
                    result = IsArc ? "PREVIEWER" : "previewer";
                    break;
                case WorkspaceUserRoleType.Publisher:
                    result = IsArc ? "PUBLISHER" : "publisher";
                    break;
                case WorkspaceUserRoleType.Manager_Limited:
                    result = IsArc ? "MANAGER_LTD" : "manager_ltd";
                    break;
                case WorkspaceUserRoleType.Manager:
                    result = IsArc ? "MANAGER" : "manager";
                    break;
                case WorkspaceUserRoleType.Reviewer_Plus:
                    result = IsArc ? "REVIEWER_PLUS" : "reviewer+";
                    break;
                case WorkspaceUserRoleType.Publisher_Plus:
                    result = IsArc ? "PUBLISHER_PLUS" : "publisher+";
                    break;
                case WorkspaceUserRoleType.Hidden_Manager_Plus:
                    result = IsArc ? "HIDDEN_MANAGER_PLUS" : "(manager+)";
                    break;
                case WorkspaceUserRoleType.Manager_Plus:
                    result = IsArc ? "MANAGER_PLUS" : "manager+";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Compares the text to each role's localized enum label, ignoring case. The first match
        /// wins, so if two labels were equal, the earlier branch would decide.
        /// </summary>
        public static WorkspaceUserRoleType ConvertUIToRole(string strRole)
        {
            if (string.Compare(strRole, ILResources.GetEnumString(WorkspaceUserRoleType.Hidden_Manager_Plus), true) == 0)
            {
                return WorkspaceUserRoleType.Hidden_Manager_Plus;
            }
            else if (string.Compare(strRole, ILResources.GetEnumString(WorkspaceUserRoleType.Manager), true) == 0)
            {
                return WorkspaceUserRoleType.Manager;
            }
            else if (string.Compare(strRole, ILResources.GetEnumString(WorkspaceUserRoleType.Manager_Limited), true) == 0)
            {
                return WorkspaceUserRoleType.Manager_Limited;
            }
            else if (string.Compare(strRole, ILResources.GetEnumString(WorkspaceUserRoleType.Manager_Plus), true) == 0)
            {
                return WorkspaceUserRoleType.Manager_Plus;
            }
            else if (string.Compare(strRole, ILResources.GetEnumString(WorkspaceUserRoleType.Previewer), true) == 0)
            {
                return WorkspaceUserRoleType.Previewer;
            }
            else if (string.Compare(strRole, ILResources.GetEnumString(WorkspaceUserRoleType.Publisher), true) == 0)
            {
                return WorkspaceUserRoleType.Publisher;
            }
            else if (string.Compare(strRole, ILResources.GetEnumString(WorkspaceUserRoleType.Publisher_Plus), true) == 0)
            {
                return WorkspaceUserRoleType.Publisher_Plus;
            }
            else if (string.Compare(strRole, ILResources.GetEnumString(WorkspaceUserRoleType.Reviewer), true) == 0)
            {
                return WorkspaceUserRoleType.Reviewer;
            }
            else if (string.Compare(strRole, ILResources.GetEnumString(WorkspaceUserRoleType.Reviewer_Plus), true) == 0)
            {
                return WorkspaceUserRoleType.Reviewer_Plus;
            }
            // Null or unrecognized text falls through to None.
            return WorkspaceUserRoleType.None;
        }
    }
}
