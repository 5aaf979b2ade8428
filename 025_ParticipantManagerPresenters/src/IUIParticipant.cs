/*
 * Wraps a workspace user for display and editing by copying its detail fields into local fields
 * when the user is assigned. The UI edits those copies through setters, and UserDetails builds a
 * fresh details object from them, so the wrapped user is left as it was until a caller saves that
 * object. Status and RoleString turn enum values into localized text through ILResources, while
 * Groups still reads the wrapped user directly. The presenter fills Action and GroupMemberRoles
 * separately when a group is shown.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;


using Lanvivio.Client.BaseUI;

using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;

namespace ParticipantManager.Presenters
{
    public class IUIParticipant : IUIObject
    {
        private IWorkspaceUser m_user;
        private ChangeStatus m_action;
        private string m_eMail;
        private string m_FName;
        private string m_LName;
        private UserDeclarationType m_declType;
        private DateTime? m_lastAccess;
        private string m_organization;
        private string m_phone;
        private WorkspaceUserRoleType m_role;
        private UserLanguage m_langauge;
        private UserStatusType m_status;
        private System.Collections.Generic.ICollection<UserField> userFields;

        private string displayName = null;
        private string groupMemberRoles = null;
        private bool m_isPlaceHolderUser = false;
        public bool IsPlaceHolderUser
        {
            get
            {
                return this.m_isPlaceHolderUser;
            }
            set
            {
                this.m_isPlaceHolderUser = value;
            }
        }

        /// <summary>
        /// Defaults to true and keeps that value if the wrapper is built with a null user, since
        /// the copy happens only for a non-null user.
        /// </summary>
        private bool m_keyContact = true;
        /// <summary>
        /// Goes through the User setter, so construction and later reassignment fill the copies the
        /// same way.
        /// </summary>
        public IUIParticipant(IWorkspaceUser user)
        {
            User = user;
        }

        public IWorkspaceUser User
        {
            get
            {
                return m_user;
            }

            // Assigning null keeps whatever copies are already stored; a non-null user must have
            // non-null UserDetails, because each field is read from it without a check.
            set
            {
                m_user = value;
                if (m_user != null)
                {
                    // The user's display status is cast straight to ChangeStatus; the presenter
                    // may overwrite it with a group-specific status afterwards.
                    m_action = (ChangeStatus)m_user.DisplayStatus;
                    m_keyContact = m_user.UserDetails.KeyContact;
                    m_eMail = m_user.UserDetails.EmailId;
                    m_FName = m_user.UserDetails.FirstName;
                    m_LName = m_user.UserDetails.LastName;
                    m_declType = m_user.UserDetails.Declaration;
                    m_lastAccess = m_user.UserDetails.LastAccessDate;
                    m_organization = m_user.UserDetails.Organization;
                    m_phone = m_user.UserDetails.Phone;
                    m_role = m_user.UserDetails.Role;
                    m_langauge = m_user.UserDetails.LanguagePreference;
                    m_status = m_user.UserDetails.Status;
                    userFields = m_user.UserDetails.UserFields;
                    displayName = m_user.UserDetails.DisplayName;
                    m_isPlaceHolderUser = m_user.UserDetails.IsPlaceHolderUser;
                }
            }
        }

        public ChangeStatus Action
        {
            get
            {
                return m_action;
            }
            set
            {
                m_action = value;
            }
        }

        /// <summary>
        /// Read-only text built from the copied status; the status is not part of the UserDetails
        /// snapshot.
        /// </summary>
        public string Status
        {
            get
            {
                return Lanvivio.Common.ILResources.ILResources.GetEnumString(m_status);
            }
        }

        /// <summary>
        /// Read live from the wrapped user, not from a copy, so it reflects current membership and
        /// throws if the wrapper holds no user.
        /// </summary>
        public IWorkspaceUserGroup[] Groups
        {
            get
            {
                return m_user.MembersOf;
            }
        }

        public UserDeclarationType Declaration
        {
            get
            {
                return m_declType;
            }
        }

        public string EmailID
        {
            get
            {
                return m_eMail;
            }
            set
            {
                m_eMail = value;
            }
        }

        public string FirstName
        {
            get
            {
                return m_FName;
            }
            set
            {
                m_FName = value;
            }
        }

        public bool KeyContact
        {
            get
            {
                return m_keyContact;
            }
            set
            {
                m_keyContact = value;
            }
        }
        public DateTime? LastAccessDate
        {
            get
            {
                return m_lastAccess;
            }
        }

        public string LastName
        {
            get
            {
                return m_LName;
            }
            set
            {
                m_LName = value;
            }
        }

        public string Organization
        {
            get
            {
                return m_organization;
            }
            set
            {
                m_organization = value;
            }
        }

        public string Phone
        {
            get
            {
                return m_phone;
            }
            set
            {
                m_phone = value;
            }
        }

        public WorkspaceUserRoleType Role
        {
            get
            {
                return m_role;
            }
            set
            {
                m_role = value;
            }
        }

        public UserLanguage Language
        {
            get
            {
                return m_langauge;
            }
            set
            {
                m_langauge = value;
            }
        }

        /// <summary>
        /// The setter turns display text back into a role through UserRoleConvert, so RoleString
        /// and Role share one field.
        /// </summary>
        public string RoleString
        {
            get
            {
                return Lanvivio.Common.ILResources.ILResources.GetEnumString(m_role);
            }
            set
            {
                m_role = UserRoleConvert.ConvertUIToRole(value);
            }
        }

        /// <summary>
        /// Returns the copied display name; edits to FirstName or LastName do not change it.
        /// </summary>
        public string FullName
        {
            get
            {
                return displayName;
            }
        }
        /// <summary>
        /// Null unless the presenter sets it; it holds the member roles joined for display in a
        /// group view.
        /// </summary>
        public string GroupMemberRoles
        {
            get
            {
                return groupMemberRoles;
            }
            set
            {
                groupMemberRoles = value;
            }
        }

        /// <summary>
        /// Builds a new details object on every read from the current, possibly edited values;
        /// Status, Action and the display name are not carried over.
        /// </summary>
        public WorkspaceUserDetails UserDetails
        {
            get
            {
                WorkspaceUserDetails u = new WorkspaceUserDetails();

                u.Declaration = Declaration;
                u.EmailId = EmailID;
                u.FirstName = FirstName;
                u.KeyContact = KeyContact;
                u.LastAccessDate = LastAccessDate;
                u.LastName = LastName;
                u.Organization = Organization;
                u.Phone = Phone;
                u.Role = Role;
                u.LanguagePreference = Language;
                u.UserFields = this.userFields;
                u.IsPlaceHolderUser = this.IsPlaceHolderUser;

                return u;
            }
        }
    }
}
