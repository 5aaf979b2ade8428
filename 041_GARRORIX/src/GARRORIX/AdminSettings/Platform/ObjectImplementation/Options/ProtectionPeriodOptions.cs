/*
 * Defines serializable option objects for admin settings: protection periods, excluded roles,
 * scheduled jobs and replacement characters for unsupported characters. Instead of throwing,
 * setters and helpers record a problem in an ErrorCd property beside the value and clear it when a
 * later value passes. A caller learns whether input was accepted only by reading those properties
 * after the assignment. Role exclusion keeps two collections in step, moving a role between
 * AllRoles and ExcludedRoles.
 */
using System;
using System.Collections.Generic;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation.Options
{
    /// <summary>
    /// Keeps two day counts, each paired with its own error code that reports the last assignment.
    /// </summary>
    [Serializable]
    public class ProtectionPeriodOptions : Interfaces.IProtectionPeriodOption, Interfaces.IConfigOption
    {

        public ProtectionPeriodOptions()
        {

        }

        /// <summary>
        /// Both counts start at zero and, through the setters, never become negative.
        /// </summary>
        int m_addDaysProtected = 0;
        int m_removeDaysProtected = 0;

        /// <summary>
        /// Empty means the matching count's last assignment was accepted.
        /// </summary>
        string m_addProtectPeriodErrorCd = string.Empty;
        string m_removeProtectPeriodErrorCd = string.Empty;

        public int AddDaysProtected
        {
            get
            {
                return m_addDaysProtected;
            }
            set
            {
                // A negative value is rejected without changing the count: after AddDaysProtected
                // = 5 then -1, the count stays 5 and the error code holds the invalid-period
                // message.
                if (value < 0)
                {
                    m_addProtectPeriodErrorCd = Properties.Resources.GARRORIX_ProtectPeriodInvalid;
                    return;
                }
                // An accepted value, zero included, also clears any error left by an earlier
                // rejected one.
                m_addDaysProtected = value;
                m_addProtectPeriodErrorCd = string.Empty;
            }
        }
        public int RemoveDaysProtected
        {
            get
            {
                return m_removeDaysProtected;
            }
            set
            {
                // Same rule as AddDaysProtected but with its own error field, so a rejection here
                // leaves the other count's error untouched.
                if (value < 0)
                {
                    m_removeProtectPeriodErrorCd = Properties.Resources.GARRORIX_ProtectPeriodInvalid;
                    return;
                }
                m_removeDaysProtected = value;
                m_removeProtectPeriodErrorCd = string.Empty;
            }
        }

        /// <summary>
        /// Settable directly, so a caller can change the error without touching the count.
        /// </summary>
        public string AddProtectPeriodErrorCd
        {
            get
            {
                return m_addProtectPeriodErrorCd;
            }
            set
            {
                m_addProtectPeriodErrorCd = value;
            }
        }

        public string RemoveProtectPeriodErrorCd
        {
            get
            {
                return m_removeProtectPeriodErrorCd;
            }
            set
            {
                m_removeProtectPeriodErrorCd = value;
            }
        }
    }

    /// <summary>
    /// Splits the fixed role list into roles still available and roles excluded, moving each role
    /// between the two collections.
    /// </summary>
    [Serializable]
    public class RoleExclusionOptions : Interfaces.IRoleExclusion, Interfaces.IConfigOption
    {
        public RoleExclusionOptions()
        {
            // RoleList builds a fresh list on each call, so removing roles here does not change
            // any other instance; a new instance starts with all nine roles and nothing excluded.
            allRoles = Lanvivio.Client.GARRORIX.AdminSettings.Platform.Common.RoleList();
            excludedRoles = new System.Collections.Generic.List<Lanvivio.Common.WorkspaceUserRoleType>();
        }

        System.Collections.Generic.ICollection<Lanvivio.Common.WorkspaceUserRoleType> excludedRoles;

        /// <summary>
        /// Set the collection of rules to exclude.
        /// </summary>
        public System.Collections.Generic.ICollection<Lanvivio.Common.WorkspaceUserRoleType> ExcludedRoles
        {
            get
            {
                return excludedRoles;
            }
            set
            {
                excludedRoles = value;
            }
        }

        /// <summary>
        /// AddExcludeRole takes a role out with a single Remove call, which drops only its first
        /// occurrence.
        /// </summary>
        System.Collections.Generic.ICollection<Lanvivio.Common.WorkspaceUserRoleType> allRoles;

        /// <summary>
        /// Collection of all roles
        /// </summary>
        public System.Collections.Generic.ICollection<Lanvivio.Common.WorkspaceUserRoleType> AllRoles
        {
            get
            {
                return allRoles;
            }
            set
            {
                allRoles = value;
            }
        }

        /// <summary>
        /// Null until assigned from outside; AddExcludeRole resets it to null and nothing in this
        /// class sets a message.
        /// </summary>
        string excludedRolesErrorCd;

        /// <summary>
        /// Returns the error message key to use to display excluded roles
        /// </summary>
        public string ExcludedRolesErrorCd
        {
            get
            {
                return excludedRolesErrorCd;
            }
            set
            {
                excludedRolesErrorCd = value;
            }
        }

        /// <summary>
        /// Mark the rule to be excluded.
        /// The role is added to the exclude list and removed from AllRoles.
        /// </summary>
        /// <param name="Role"></param>
        /// <returns></returns>
        public bool AddExcludeRole(Lanvivio.Common.WorkspaceUserRoleType Role)
        {
            // Clears any earlier error before acting; this method sets no new one.
            excludedRolesErrorCd = null;
            // Covers a null assigned through ExcludedRoles, so the first exclusion after that
            // still works.
            if (null == excludedRoles)
            {
                excludedRoles = new System.Collections.Generic.List<Lanvivio.Common.WorkspaceUserRoleType>();
            }
            
            // Adding an already excluded role is a no-op, so AllRoles is not shrunk again; the
            // result is true either way.
            if (false == excludedRoles.Contains(Role))
            {
                excludedRoles.Add(Role);
                allRoles.Remove(Role);
            }
            return true;
        }

        /// <summary>
        /// Remove the role from the exclude list and return it to AllRoles.
        /// </summary>
        /// <param name="Role"></param>
        /// <returns></returns>
        public bool RemoveExcludeRole(Lanvivio.Common.WorkspaceUserRoleType Role)
        {
            excludedRoles.Remove(Role);
            // The role is appended at the end of AllRoles, so it does not regain its place in
            // RoleList order; true is always returned.
            allRoles.Add(Role);
            return true;
        }
    }

    /// <summary>
    /// Scheduled Jobs
    /// </summary>
    [Serializable]
    public class ScheduledJobsOptions : Interfaces.IScheduledJobsOptions, Interfaces.IConfigOption
    {
        /// <summary>
        /// Starts as an empty list so jobs can be added at once, though the setter can still
        /// replace it with any list or null.
        /// </summary>
        List<ScheduledJob> scheduledJobs = new List<ScheduledJob>();
        public List<ScheduledJob> ScheduledJobs
        {
            get
            {
                return scheduledJobs;
            }
            set
            {
                scheduledJobs = value;
            }
        }
        /// <summary>
        /// Stays DateTime.MinValue until a caller assigns a time.
        /// </summary>
        DateTime lastUpdated = DateTime.MinValue;
        public DateTime LastUpdated
        {
            get
            {
                return lastUpdated;
            }
            set
            {
                lastUpdated = value;
            }
        }
    }

    /// <summary>
    /// Unsupported Chars Settings
    /// </summary>
    [Serializable]
    public class UnsupportedCharsSettings : Interfaces.IUnsupportedCharactersSettings, Interfaces.IConfigOption
    {
        /// <summary>
        /// Fields are assigned directly rather than through the properties, so the default
        /// characters are not validated here and all four ErrorCd values start as null, not empty.
        /// </summary>
        public UnsupportedCharsSettings()
        {
            // Replacement or removal is off by default, and the four Remove*InvalidChars flags
            // also start false.
            this.isReplaceOrRemoveInvalidChars = false;
            this.userNameReplacementChar = "_";
            this.orgNameReplacementChar = "_";
            this.phoneNoReplacementChar = "-";
            this.groupNameReplacementChar = "_";
        }

        bool isReplaceOrRemoveInvalidChars;
        string userNameReplacementChar;
        string orgNameReplacementChar;
        string phoneNoReplacementChar;
        string groupNameReplacementChar;
        bool removeUserNameInvalidChars;

        public bool IsReplaceOrRemoveInvalidChars
        {
            get
            {
                return isReplaceOrRemoveInvalidChars;
            }
            set
            {
                isReplaceOrRemoveInvalidChars = value;
            }
        }

        public string UserNameReplacementChar
        {
            get
            {
                return userNameReplacementChar;
            }
            set
            {
                userNameReplacementChar = value;
                // Each replacement-character setter stores the value first and validates
                // afterwards, so a rejected value is still kept; only the ErrorCd property shows
                // it failed.
                ValidateUserNameReplacementChar(userNameReplacementChar);
            }
        }
        private void ValidateUserNameReplacementChar(string userNameReplacementChar)
        {
            userNameReplacementCharErrorCd = string.Empty;
            // A value containing any of ParticipantFieldValidation.NotAllowedChars is rejected; a
            // null value throws, since IndexOfAny is called on it.
            if (userNameReplacementChar.IndexOfAny(Lanvivio.Common.ParticipantFieldValidation.NotAllowedChars) > -1)
            {
                userNameReplacementCharErrorCd = Lanvivio.Common.ILResources.ILResources.GetString("PM_InvalidUserNameReplacementChar");
            }
        }

        public string OrgNameReplacementChar
        {
            get
            {
                return orgNameReplacementChar;
            }
            set
            {
                orgNameReplacementChar = value;
                ValidateOrgNameReplacementChar(orgNameReplacementChar);
            }
        }
        private void ValidateOrgNameReplacementChar(string orgNameReplacementChar)
        {
            orgNameReplacementCharErrorCd = string.Empty;
            // Organization names are checked against their own disallowed set, separate from the
            // one for user names.
            if (orgNameReplacementChar.IndexOfAny(Lanvivio.Common.ParticipantFieldValidation.OrganizationNotAllowedChars) > -1)
            {
                orgNameReplacementCharErrorCd = Lanvivio.Common.ILResources.ILResources.GetString("PM_InvalidOrgReplacementChars");
            }
        }

        public string PhoneNoReplacementChar
        {
            get
            {
                return phoneNoReplacementChar;
            }
            set
            {
                phoneNoReplacementChar = value;
                ValidatePhoneNoReplacementChar(phoneNoReplacementChar);
            }
        }
        private void ValidatePhoneNoReplacementChar(string phoneNoReplacementChar)
        {
            phoneNoReplacementCharErrorCd = string.Empty;
            // The test is a substring search, not a per-character one: "-" is found at index 12
            // and passes, "_" gives -1 and is rejected, a run such as "()" also passes, and an
            // empty string returns 0 so it passes too.
            if (("1234567890()-+.x".IndexOf(phoneNoReplacementChar) < 0))
            {
                phoneNoReplacementCharErrorCd = Lanvivio.Common.ILResources.ILResources.GetString("PM_InvalidPhoneReplacementChars");
            }
        }

        public string GroupNameReplacementChar
        {
            get
            {
                return groupNameReplacementChar;
            }
            set
            {
                groupNameReplacementChar = value;
                ValidateGroupNameReplacementChar(groupNameReplacementChar);
            }
        }
        private void ValidateGroupNameReplacementChar(string groupNameReplacementChar)
        {
            groupNameReplacementCharErrorCd = string.Empty;
            // Rejected if it contains any of GroupValidation.NotAllowedChars, equals
            // GroupValidation.NotAllowedStr exactly, or contains a tab; any one condition is
            // enough.
            if (groupNameReplacementChar.IndexOfAny(Lanvivio.Common.GroupValidation.NotAllowedChars) >= 0 ||
                groupNameReplacementChar == Lanvivio.Common.GroupValidation.NotAllowedStr ||
                groupNameReplacementChar.IndexOf('\t') >= 0)
            {
                groupNameReplacementCharErrorCd = Lanvivio.Common.ILResources.ILResources.GetString("PM_InvalidGroupReplacementChars");
            }
        }

        /// <summary>
        /// The Remove* flags are plain values with no validation and no link to the replacement
        /// characters.
        /// </summary>
        public bool RemoveUserNameInvalidChars
        {
            get
            {
                return removeUserNameInvalidChars;
            }
            set
            {
                removeUserNameInvalidChars = value;
            }
        }

        bool removeOrgInvalidChars;
        public bool RemoveOrgInvalidChars
        {
            get
            {
                return removeOrgInvalidChars;
            }
            set
            {
                removeOrgInvalidChars = value;
            }
        }

        bool removeGroupInvalidChars;
        public bool RemoveGroupInvalidChars
        {
            get
            {
                return removeGroupInvalidChars;
            }
            set
            {
                removeGroupInvalidChars = value;
            }
        }

        bool removePhoneInvalidChars;
        public bool RemovePhoneInvalidChars
        {
            get
            {
                return removePhoneInvalidChars;
            }
            set
            {
                removePhoneInvalidChars = value;
            }
        }

        /// <summary>
        /// The four ErrorCd values are written by the validators and can also be set directly, for
        /// example to clear them.
        /// </summary>
        string userNameReplacementCharErrorCd;
        public string UserNameReplacementCharErrorCd
        {
            get
            {
                return userNameReplacementCharErrorCd;
            }
            set
            {
                userNameReplacementCharErrorCd = value;
            }
        }
        string orgNameReplacementCharErrorCd;
        public string OrgNameReplacementCharErrorCd
        {
            get
            {
                return orgNameReplacementCharErrorCd;
            }
            set
            {
                orgNameReplacementCharErrorCd = value;
            }
        }
        string phoneNoReplacementCharErrorCd;
        public string PhoneNoReplacementCharErrorCd
        {
            get
            {
                return phoneNoReplacementCharErrorCd;
            }
            set
            {
                phoneNoReplacementCharErrorCd = value;
            }
        }
        string groupNameReplacementCharErrorCd;
        public string GroupNameReplacementCharErrorCd
        {
            get
            {
                return groupNameReplacementCharErrorCd;
            }
            set
            {
                groupNameReplacementCharErrorCd = value;
            }
        }
    }
}
