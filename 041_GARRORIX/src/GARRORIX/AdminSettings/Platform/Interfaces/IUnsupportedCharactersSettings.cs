/*
 * Config option for invalid characters in user names, organisation names, phone numbers and group
 * names: an IsReplaceOrRemoveInvalidChars flag, then for each of the four fields a replacement
 * string, a remove flag and an error-code string.
 */
namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    public interface IUnsupportedCharactersSettings : IConfigOption
    {
        bool IsReplaceOrRemoveInvalidChars { get; set; }

        string UserNameReplacementChar { get; set; }

        string OrgNameReplacementChar { get; set; }

        string PhoneNoReplacementChar { get; set; }

        string GroupNameReplacementChar { get; set; }

        bool RemoveUserNameInvalidChars { get; set; }

        bool RemoveOrgInvalidChars { get; set; }

        bool RemovePhoneInvalidChars { get; set; }

        bool RemoveGroupInvalidChars { get; set; }

        string UserNameReplacementCharErrorCd { get; set; }

        string OrgNameReplacementCharErrorCd { get; set; }

        string PhoneNoReplacementCharErrorCd { get; set; }

        string GroupNameReplacementCharErrorCd { get; set; }
    }
}
