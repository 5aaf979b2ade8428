/*
 * Adapter-specific rules for workspace users and groups. SetAdapterType takes an adapter type and
 * a user name. The other members check email-domain and role exclusions, supply a default role and
 * language, say whether groups are created or may be deleted, and strip unsupported characters
 * from names, organizations, phones and groups.
 */
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface.Adapters
{
    public interface IAdapterProvider
    {
        void SetAdapterType(AdapterType adapterType, string userName);

        bool IsUserDomainOrRoleExcluded(string userEmail, WorkspaceUserRoleType userRole);

        /// <summary>
        /// Besides the result, the out list hands back the domain exclusions the email is checked
        /// against.
        /// </summary>
        bool IsUserDomainExcluded(string userEmail, out List<string> listDomainExclusion);

        bool IsUserRoleExcluded(WorkspaceUserRoleType userRole, out List<string> listRoleExclusion);

        WorkspaceUserRoleType GetDefaultUserRole();

        bool CreateGroup { get; }

        bool ValidateGroupDelete(WorkspaceUserGroupType workspaceUserGroupType);

        UserLanguage DefaultLanguagePreference { get; }

        string HandleUserNameUnsupportedChars(string firstName);

        string HandleOrgNameUnsupportedChars(string orgName);

        string HandlePhoneUnsupportedChars(string phone);

        string HandleUnsupportedCharacters(string groupName);
    }
}
