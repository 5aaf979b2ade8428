/*
 * Turns role text into WorkspaceUserRoleType values. GetWorkspaceUserRoleType only delegates to
 * GetEnumFromString, which first compares the input with each value's resource string and then
 * falls back to underscore-style codes. GetWorkspaceUserRoleFromEngString uses no resources: it
 * matches fixed uppercase codes, then fixed lowercase display names. Input that no step recognises
 * comes back as UNKNOWN rather than as an exception. A null argument throws NullReferenceException
 * on the first ToLower or ToUpper call.
 */
using Lanvivio.Common.ILResources;

namespace Lanvivio.Common.BusinessObject.PM
{
    public static class RoleHelper
    {
        public static WorkspaceUserRoleType GetWorkspaceUserRoleType(string roleType)
        {
            return GetEnumFromString(roleType);
        }

        public static WorkspaceUserRoleType GetEnumFromString(string enumString)
        {
            foreach (WorkspaceUserRoleType role in System.Enum.GetValues(typeof(WorkspaceUserRoleType)))
            {
                // Both sides are lowercased and stripped of spaces, so if GetEnumString returned
                // "Manager Plus", the inputs "managerplus" and "MANAGER PLUS" would both match.
                // The first value that matches, in the order GetValues returns them, wins.
                if (ILResources.ILResources.GetEnumString(role).ToLower().Replace(" ", "") == enumString.ToLower().Replace(" ", ""))
                {
                    return role;
                }
            }
            // Reached only when no resource string matched. Spaces are removed and the text is
            // uppercased while underscores are kept, so "manager_plus" and "MANAGER_ PLUS" both
            // become "MANAGER_PLUS" and map to MANAGERPLUS.
            switch (enumString.Replace(" ", "").ToUpper())
            {
                case "MANAGER_LTD":
                return WorkspaceUserRoleType.MANAGERLTD;
                case "REVIEWER_PLUS":
                    return WorkspaceUserRoleType.REVIEWERPLUS;
                case "PUBLISHER_PLUS":
                    return WorkspaceUserRoleType.PUBLISHERPLUS;
                case "HIDDEN_MANAGER_PLUS":
                    return WorkspaceUserRoleType.HIDDENMANAGERPLUS;
                case "MANAGER_PLUS":
                    return WorkspaceUserRoleType.MANAGERPLUS;
            }

            // Any input that neither the resource loop nor the code switch recognised ends up
            // here.
            return WorkspaceUserRoleType.UNKNOWN;
        }

        public static WorkspaceUserRoleType GetWorkspaceUserRoleFromEngString(string roleType)
        {

            WorkspaceUserRoleType tmpRoleType;
            // First pass: case-insensitive match on underscore codes, with spaces kept. For
            // example, "Reviewer+" becomes "REVIEWER+", matches nothing here, and is left as
            // UNKNOWN for the second pass.
            switch (roleType.ToUpper())
            {
                case "REVIEWER":
                    tmpRoleType = WorkspaceUserRoleType.REVIEWER;
                    break;
                case "PREVIEWER":
                    tmpRoleType = WorkspaceUserRoleType.PREVIEWER;
                    break;
                case "PUBLISHER":
                    tmpRoleType = WorkspaceUserRoleType.PUBLISHER;
                    break;
                case "MANAGER_LTD":
                    tmpRoleType = WorkspaceUserRoleType.MANAGERLTD;
                    break;
                case "MANAGER":
                    tmpRoleType = WorkspaceUserRoleType.MANAGER;
                    break;
                case "REVIEWER_PLUS":
                    tmpRoleType = WorkspaceUserRoleType.REVIEWERPLUS;
                    break;
                case "PUBLISHER_PLUS":
                    tmpRoleType = WorkspaceUserRoleType.PUBLISHERPLUS;
                    break;
                case "HIDDEN_MANAGER_PLUS":
                   tmpRoleType = WorkspaceUserRoleType.HIDDENMANAGERPLUS;
                    break;
                case "MANAGER_PLUS":
                    tmpRoleType = WorkspaceUserRoleType.MANAGERPLUS;
                    break;
                default:
                    tmpRoleType = WorkspaceUserRoleType.UNKNOWN;
                    break;
            }
            // The second pass runs only when the first gave UNKNOWN. The plain names shared by
            // both passes, such as "reviewer", are already caught by the first pass, so only the
            // display forms with spaces, "+" or parentheses can change the result here.
            if (tmpRoleType == WorkspaceUserRoleType.UNKNOWN)
            {
                switch (roleType.ToLower())
                {
                    case "reviewer":
                        tmpRoleType = WorkspaceUserRoleType.REVIEWER;
                        break;
                    case "previewer":
                        tmpRoleType = WorkspaceUserRoleType.PREVIEWER;
                        break;
                    case "publisher":
                        tmpRoleType = WorkspaceUserRoleType.PUBLISHER;
                        break;
                    case "manager ltd":
                        tmpRoleType = WorkspaceUserRoleType.MANAGERLTD;
                        break;
                    case "manager":
                        tmpRoleType = WorkspaceUserRoleType.MANAGER;
                        break;
                    case "reviewer+":
                        tmpRoleType = WorkspaceUserRoleType.REVIEWERPLUS;
                        break;
                    case "publisher+":
                        tmpRoleType = WorkspaceUserRoleType.PUBLISHERPLUS;
                        break;
                    // The exact text "(manager+)", parentheses included, is the only input that
                    // yields HIDDENMANAGERPLUS in this pass. "manager+" without parentheses maps
                    // to MANAGERPLUS.
                    case "(manager+)":
                        tmpRoleType = WorkspaceUserRoleType.HIDDENMANAGERPLUS;
                        break;
                    case "manager+":
                        tmpRoleType = WorkspaceUserRoleType.MANAGERPLUS;
                        break;
                    default:
                        tmpRoleType = WorkspaceUserRoleType.UNKNOWN;
                        break;
                }

            }
            return tmpRoleType;
        }
    }


  
   


   
}
