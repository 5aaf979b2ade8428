/*
 * Holds one workspace user's profile, contact, role and status data, and moves it through custom
 * ISerializable persistence. GetObjectData writes every property under its own name key. The
 * deserialization constructor reads each key back through PersistenceUtility, turning missing
 * flags into false and casting object values to their enum or collection types; a failure in
 * either direction is passed to ILCException.HandleException and rethrown as
 * SaveRetrievePersistedDataException. DisplayName is computed on each read from the name fields,
 * the UserFields collection and the current thread culture. CompareTo decides whether two records
 * stand for the same user, and CanBeKeyContact gates the key-contact flag by role.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Threading;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.BusinessObject.PM
{
    [Serializable()]
    public class WorkspaceUserDetails : ISerializable
    {
        #region private variable declarations
        /// <summary>
        /// Backing fields for the properties below. Each starts at its type default (null strings
        /// and references, false flags, null dates, the zero value of each enum) until it is set or
        /// restored by the deserialization constructor.
        /// </summary>
        private string userId;
        private string emailId;
        private string aliasEmailId;
        private bool isOrganizationNameTruncated;
        private string firstName;
        private string lastName;
        private bool isPlaceHolderUser;
        private string organization;
        private string phone;
        private bool keyContact;
        private bool doNotSendAlert;
        private string customAlertText;
        private string fax;
        private string mobile;
        private string jobTitle;
        private string industryName;
        private string functionalArea;
        private string timeZone;
        private string city;
        private string country;
        private string state;
        private string zip;
        private string address1;
        private string address2;
        private string address3;
        private WorkspaceUserRoleType role;
        /// <summary>
        /// Dates are nullable so a record can carry no date at all; they are written as nullable
        /// values and read back through PersistenceUtility.GetDatePropertyValue.
        /// </summary>
        private DateTime? lastAccessDate;
        private DateTime? createdDate;
        private DateTime? lastUpdatedDate;
        private string lastUpdatedById;
        private UserDeclarationType declaration;
        private UserStatusType status;
        private QnAAttributes qnAAttributes;
        /// <summary>
        /// It has no access modifier, so this field is private like the others.
        /// </summary>
        UserLanguage languagePreference;
        #endregion

        #region Public Properties
        public string UserID
        {
            get
            {
                return userId;
            }
            set
            {
                userId = value;
            }
        }
        /// <summary>
        /// EmailId is the matching key for non-placeholder users in CompareTo, where it is compared
        /// case-insensitively after trimming.
        /// </summary>
        public string EmailId
        {
            get
            {
                return emailId;
            }
            set
            {
                emailId = value;
            }
        }
        public string AliasEmailId
        {
            get
            {
                return aliasEmailId;
            }
            set
            {
                aliasEmailId = value;
            }
        }
        public bool IsOrganizationNameTruncated
        {
            get
            {
                return isOrganizationNameTruncated;
            }
            set
            {
                isOrganizationNameTruncated = value;
            }
        }
        public string FirstName
        {
            get
            {
                return firstName;
            }
            set
            {
                firstName = value;
            }
        }
        public string LastName
        {
            get
            {
                return lastName;
            }
            set
            {
                lastName = value;
            }
        }

        /// <summary>
        /// IsPlaceHolderUser chooses the matching rule in CompareTo: placeholders are matched on
        /// name, organization and phone, and other users on email.
        /// </summary>
        public bool IsPlaceHolderUser
        {
            get
            {
                return isPlaceHolderUser;
            }
            set
            {
                isPlaceHolderUser = value;
            }
        }
        public string Organization
        {
            get
            {
                return organization;
            }
            set
            {
                organization = value;
            }
        }
        public string Phone
        {
            get
            {
                return phone;
            }
            set
            {
                phone = value;
            }
        }
        /// <summary>
        /// KeyContact is stored as given; nothing here checks CanBeKeyContact when it is set.
        /// </summary>
        public bool KeyContact
        {
            get
            {
                return keyContact;
            }
            set
            {
                keyContact = value;
            }
        }

        public bool DoNotSendAlert
        {
            get
            {
                return doNotSendAlert;
            }
            set
            {
                doNotSendAlert = value;
            }
        }

        /// <summary>
        /// Gets or sets the custom alert text.
        /// </summary>
        /// <value>CustomAlertText value.</value>
        public string CustomAlertText
        {
            get
            {
                return customAlertText;
            }
            set
            {
                customAlertText = value;
            }
        }

        public string Fax
        {
            get
            {
                return fax;
            }
            set
            {
                fax = value;
            }
        }
        public string Mobile
        {
            get
            {
                return mobile;
            }
            set
            {
                mobile = value;
            }
        }
        public string JobTitle
        {
            get
            {
                return jobTitle;
            }
            set
            {
                jobTitle = value;
            }
        }
        public string IndustryName
        {
            get
            {
                return industryName;
            }
            set
            {
                industryName = value;
            }
        }
        public string FunctionalArea
        {
            get
            {
                return functionalArea;
            }
            set
            {
                functionalArea = value;
            }
        }
        public string TimeZone
        {
            get
            {
                return timeZone;
            }
            set
            {
                timeZone = value;
            }
        }
        public string City
        {
            get
            {
                return city;
            }
            set
            {
                city = value;
            }
        }
        public string Country
        {
            get
            {
                return country;
            }
            set
            {
                country = value;
            }
        }
        public string State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }
        public string Zip
        {
            get
            {
                return zip;
            }
            set
            {
                zip = value;
            }
        }
        public string Address1
        {
            get
            {
                return address1;
            }
            set
            {
                address1 = value;
            }
        }
        public string Address2
        {
            get
            {
                return address2;
            }
            set
            {
                address2 = value;
            }
        }
        public string Address3
        {
            get
            {
                return address3;
            }
            set
            {
                address3 = value;
            }
        }
        /// <summary>
        /// Setting Role does not touch KeyContact; CanBeKeyContact reads Role afresh on each call.
        /// </summary>
        public WorkspaceUserRoleType Role
        {
            get
            {
                return role;
            }
            set
            {
                role = value;
            }
        }
        public DateTime? LastAccessDate
        {
            get
            {
                return lastAccessDate;
            }
            set
            {
                lastAccessDate = value;
            }
        }
        public DateTime? CreatedDate
        {
            get
            {
                return createdDate;
            }
            set
            {
                createdDate = value;
            }
        }
        public DateTime? LastUpdatedDate
        {
            get
            {
                return lastUpdatedDate;
            }
            set
            {
                lastUpdatedDate = value;
            }
        }
        public string LastUpdatedById
        {
            get
            {
                return lastUpdatedById;
            }
            set
            {
                lastUpdatedById = value;
            }
        }
        public UserDeclarationType Declaration
        {
            get
            {
                return declaration;
            }
            set
            {
                declaration = value;
            }
        }

       

        /// <summary>
        /// Like Role and Declaration, Status is stored as an enum value and restored by a cast from
        /// the helper's object result.
        /// </summary>
        public UserStatusType Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        public QnAAttributes QnAAttributes
        {
            get
            {
                return qnAAttributes;
            }
            set
            {
                qnAAttributes = value;
            }
        }
        /// <summary>
        /// LanguagePreference is written as the value itself and restored by a cast to UserLanguage
        /// in the constructor.
        /// </summary>
        public UserLanguage LanguagePreference
        {
            get { return languagePreference; }
            set { languagePreference = value; }
        }

        /// <summary>
        /// The getter recomputes this value from GetPreferencedName and stores it on every read. A
        /// value assigned through the setter, including one restored during deserialization, is
        /// therefore replaced by the computed name the next time DisplayName is read.
        /// </summary>
        private string _displayName;
        public string DisplayName
        {
            get
            {
                _displayName = GetPreferencedName();
                return _displayName;
            }
            set
            {
                _displayName = value;
            }
        }

        /// <summary>
        /// Get the preferenced name.The preferenced name is the name that should
        /// be used when displaying or sorting users in a ui. This method returns
        /// the 'last-name first-name' for japanese users.
        /// </summary>
        /// <returns>Returns the preferenced name.</returns>
        private string GetPreferencedName()
        {
            //Perform if the current language is Japanese
            if (System.Threading.Thread.CurrentThread.CurrentCulture.ToString() == "ja-JP" && 
                (!string.IsNullOrEmpty(FirstName) && !string.IsNullOrEmpty(LastName)))
            {
                // In the ja-JP culture, with both top-level names present, the last name comes
                // first: FirstName "F" and LastName "L" give "L F". The culture is matched by its
                // exact name string, so any other culture name falls through to the default order.
                return LastName + " " + FirstName;
            }
            // This is reached in ja-JP only when FirstName or LastName is null or empty. The names
            // are then looked for in UserFields, and a null collection skips straight to the
            // default order at the end.
            if (System.Threading.Thread.CurrentThread.CurrentCulture.ToString() == "ja-JP" && UserFields != null)
            {
                // Sort forms and Alphabet forms are collected separately, and each starts empty so
                // a missing entry counts as absent in the checks below.
                var sortLastName = string.Empty;
                var sortFirstName = string.Empty;

                var lastName = string.Empty;
                var firstName = string.Empty;

                // Each entry must match both its type and the exact, case-sensitive field name. If
                // several entries match the same pair, the last one in the collection's
                // enumeration order wins. A null entry in the collection throws when its FieldType
                // is read.
                foreach (UserField userField in UserFields)
                {
                    if (userField.FieldType == UserFieldTypes.Alphabet && userField.FieldName == "First Name")
                    {
                        firstName = userField.FieldValue;
                    }
                    else if (userField.FieldType == UserFieldTypes.Alphabet && userField.FieldName == "Last Name")
                    {
                        lastName = userField.FieldValue;
                    }
                    else if (userField.FieldType == UserFieldTypes.Sort && userField.FieldName == "First Name")
                    {
                        sortFirstName = userField.FieldValue;
                    }
                    else if (userField.FieldType == UserFieldTypes.Sort && userField.FieldName == "Last Name")
                    {
                        sortLastName = userField.FieldValue;
                    }
                }
                //Give preference to sort values and if they are empty fall back to 'Standard' attributes
                if (!string.IsNullOrEmpty(sortLastName) && !string.IsNullOrEmpty(sortFirstName))
                {
                    // Sort values are used only when both are non-empty: a sort last name "SL" and
                    // a sort first name "SF" give "SL SF", even if Alphabet values are also
                    // present.
                    return sortLastName + " " + sortFirstName;
                }
                if (!string.IsNullOrEmpty(firstName) && !string.IsNullOrEmpty(lastName))
                {
                    // Alphabet values are also used only as a pair; if just one is present, the
                    // method falls through to the default order.
                    return lastName + " " + firstName;
                }
                
            }
            // This default order is also used outside ja-JP. Null parts concatenate as empty
            // strings, so FirstName null and LastName "L" give " L", and both null give a single
            // space.
            return FirstName + " " + LastName; 
        }
        /// <summary>
        /// UserFields is null until it is set or restored; apart from serialization, only
        /// GetPreferencedName reads it in this class.
        /// </summary>
        private ICollection<UserField> _userFields;
        public ICollection<UserField> UserFields
        {
            get { return _userFields; }
            set { _userFields = value; }
        }

        #endregion

        #region ISerializable Members
        /// <summary>
        /// serializable method implemeting Iserializable interface
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Each property is stored under a key equal to its property name. The constructor
            // below reads by those keys, so renaming a key on one side needs the same change on
            // the other; the order of the AddValue calls does not matter.
            try
            {
                //Add properties as serialized properties

                info.AddValue("Address1", Address1);
                info.AddValue("Address2", Address2);
                info.AddValue("Address3", Address3);
                info.AddValue("LastUpdatedById", LastUpdatedById);
                info.AddValue("DoNotSendAlert", this.DoNotSendAlert);
                info.AddValue("City", City);
                info.AddValue("Country", this.Country);
                info.AddValue("CreatedDate", CreatedDate);
                info.AddValue("LastUpdatedDate", LastUpdatedDate);
                info.AddValue("Declaration", Declaration);
                // DisplayName is evaluated here, so the stored text follows the current thread
                // culture at the moment of serialization, not the value last assigned.
                info.AddValue("DisplayName", DisplayName);
                info.AddValue("EmailId", EmailId);
                info.AddValue("AliasEmailId", AliasEmailId);
                info.AddValue("IsOrganizationNameTruncated", IsOrganizationNameTruncated);
                info.AddValue("CustomAlertText", CustomAlertText);
                info.AddValue("IsPlaceHolderUser", IsPlaceHolderUser);
                info.AddValue("Fax", Fax);
                info.AddValue("FirstName", FirstName);
                info.AddValue("FunctionalArea", FunctionalArea);
                info.AddValue("IndustryName", IndustryName);
                info.AddValue("JobTitle", JobTitle);
                info.AddValue("KeyContact", KeyContact);
                info.AddValue("LanguagePreference", LanguagePreference);
                info.AddValue("LastAccessDate", LastAccessDate);
                info.AddValue("LastName", LastName);
                info.AddValue("Mobile", Mobile);
                info.AddValue("Organization", Organization);
                info.AddValue("Phone", Phone);
                info.AddValue("Role", Role);
                info.AddValue("State", this.State);
                info.AddValue("Status", Status);
                info.AddValue("TimeZone", TimeZone);
                // The collection object itself is added, so its runtime type must be serializable
                // by the formatter in use for the save to succeed.
                info.AddValue("UserFields", UserFields);
                info.AddValue("Zip", Zip);
                info.AddValue("QnAAttributes", this.QnAAttributes);
            }
            catch (Exception ex)
            {
                // Any failure is first passed to ILCException.HandleException and then rethrown
                // wrapped, with the original kept as the inner exception.
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving WorkspaceUserDetails", ex);
            }
        }
        #endregion

        /// <summary>
        /// Default .ctor
        /// </summary>
        public WorkspaceUserDetails() { }

        /// <summary>
        /// Paramterized ctor used for deserialization
        /// </summary>
        public WorkspaceUserDetails(SerializationInfo info, StreamingContext context)
        {
            // Keys are read by name, so the order here differs from GetObjectData without effect.
            try
            {
                //Get properties from serialized information
                Address1 = PersistenceUtility.GetStringPropertyValue(info, "Address1");
                Address2 = PersistenceUtility.GetStringPropertyValue(info, "Address2");
                Address3 = PersistenceUtility.GetStringPropertyValue(info, "Address3");
                City = PersistenceUtility.GetStringPropertyValue(info, "City");
                LastUpdatedById = PersistenceUtility.GetStringPropertyValue(info, "LastUpdatedById");
                this.Country = PersistenceUtility.GetStringPropertyValue(info, "Country");
                // Dates come back through GetDatePropertyValue into the nullable properties,
                // matching the nullable values written on save.
                CreatedDate = PersistenceUtility.GetDatePropertyValue(info, "CreatedDate");
                LastUpdatedDate = PersistenceUtility.GetDatePropertyValue(info, "LastUpdatedDate");
                Declaration = (UserDeclarationType)PersistenceUtility.GetObjectPropertyValue(info, "Declaration", typeof(UserDeclarationType));
                // This value is restored into the backing field, but the DisplayName getter
                // replaces it with a freshly computed name on its first read.
                DisplayName = PersistenceUtility.GetStringPropertyValue(info, "DisplayName");
                EmailId = PersistenceUtility.GetStringPropertyValue(info, "EmailId");
                AliasEmailId = PersistenceUtility.GetStringPropertyValue(info, "AliasEmailId");
                CustomAlertText = PersistenceUtility.GetStringPropertyValue(info, "CustomAlertText");
                Fax = PersistenceUtility.GetStringPropertyValue(info, "Fax");
                FirstName = PersistenceUtility.GetStringPropertyValue(info, "FirstName");
                FunctionalArea = PersistenceUtility.GetStringPropertyValue(info, "FunctionalArea");
                IndustryName = PersistenceUtility.GetStringPropertyValue(info, "IndustryName");
                JobTitle = PersistenceUtility.GetStringPropertyValue(info, "JobTitle");
                // The four flags are read as nullable bools. Where the helper returns null, the
                // flag falls back to false; otherwise the stored value is used.
                bool?_keyContact = PersistenceUtility.GetBoolPropertyValue(info, "KeyContact");
                bool? _isPlaceHolderUser = PersistenceUtility.GetBoolPropertyValue(info, "IsPlaceHolderUser");                
                bool? _doNotSendAlert=PersistenceUtility.GetBoolPropertyValue(info, "DoNotSendAlert");
                bool? _isOrganizationNameTruncated = PersistenceUtility.GetBoolPropertyValue(info, "IsOrganizationNameTruncated");
                // For example, a stored false and a null result both give KeyContact false; only a
                // stored true gives true.
                if (_keyContact == null)
                    KeyContact = default(bool);
                else
                    KeyContact = (bool)_keyContact;
                if (_isPlaceHolderUser == null)
                    IsPlaceHolderUser = default(bool);
                else
                    IsPlaceHolderUser = (bool)_isPlaceHolderUser;
                if (_doNotSendAlert == null)
                    DoNotSendAlert = default(bool);
                else
                    DoNotSendAlert = (bool)_doNotSendAlert;
                if (_isOrganizationNameTruncated == null)
                    IsOrganizationNameTruncated = default(bool);
                else
                    IsOrganizationNameTruncated = (bool)_isOrganizationNameTruncated;

                // Object values are cast to their declared types. A null result cast to one of
                // these enums throws, and the catch below turns that into
                // SaveRetrievePersistedDataException.
                LanguagePreference = (UserLanguage)PersistenceUtility.GetObjectPropertyValue(info, "LanguagePreference", typeof(UserLanguage));
                LastAccessDate = PersistenceUtility.GetDatePropertyValue(info, "LastAccessDate");
                LastName = PersistenceUtility.GetStringPropertyValue(info, "LastName");
                Mobile = PersistenceUtility.GetStringPropertyValue(info, "Mobile");
                Organization = PersistenceUtility.GetStringPropertyValue(info, "Organization");
                Phone = PersistenceUtility.GetStringPropertyValue(info, "Phone");
                Role = (WorkspaceUserRoleType)PersistenceUtility.GetObjectPropertyValue(info, "Role", typeof(WorkspaceUserRoleType));
                this.State = PersistenceUtility.GetStringPropertyValue(info, "State");
                Status = (UserStatusType)PersistenceUtility.GetObjectPropertyValue(info, "Status", typeof(UserStatusType));
                TimeZone = PersistenceUtility.GetStringPropertyValue(info, "TimeZone");
                // UserFields is cast to ICollection<UserField>; a null result stays null, which
                // GetPreferencedName handles by skipping the lookup.
                UserFields = (ICollection<UserField>)PersistenceUtility.GetObjectPropertyValue(info, "UserFields", typeof(ICollection<UserField>));
                Zip = PersistenceUtility.GetStringPropertyValue(info, "Zip");
                this.QnAAttributes = (QnAAttributes)PersistenceUtility.GetObjectPropertyValue(info, "QnAAttributes", typeof(QnAAttributes));
                
            }
            catch (Exception ex)
            {
                // Retrieval failures are wrapped the same way as on save, with a message naming
                // retrieval.
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving WorkspaceUserDetails", ex);
            }
        }

        /// <summary>
        /// Compare workspaceUserDetails With this object
        /// </summary>
        /// <param name="workspaceUserDetails">workspaceUserDetails</param>
        /// <returns>true or false</returns>
        public bool CompareTo(WorkspaceUserDetails workspaceUserDetails)
        {
            // CompareTo returns whether both objects stand for the same user, not an ordering; a
            // null argument never matches.
            if (workspaceUserDetails == null)
                return false;
            // When both users are placeholders, the match uses FirstName, LastName, Organization
            // and Phone and no email, and each of the four must be non-empty on the argument.
            if (this.IsPlaceHolderUser && workspaceUserDetails.isPlaceHolderUser)
            {
                // Matching ignores case and surrounding spaces; a null value on this object gives
                // no match.
                if (!string.IsNullOrEmpty(workspaceUserDetails.FirstName) && this.FirstName != null && this.FirstName.ToUpper().Trim() == workspaceUserDetails.FirstName.ToUpper().Trim() &&
                    !string.IsNullOrEmpty(workspaceUserDetails.LastName) && this.LastName != null && this.LastName.ToUpper().Trim() == workspaceUserDetails.LastName.ToUpper().Trim() &&
                    !string.IsNullOrEmpty(workspaceUserDetails.Organization) && this.Organization != null && this.Organization.ToUpper().Trim() == workspaceUserDetails.Organization.ToUpper().Trim() &&
                    !string.IsNullOrEmpty(workspaceUserDetails.Phone) && this.Phone != null && this.Phone.ToUpper().Trim() == workspaceUserDetails.Phone.ToUpper().Trim() &&
                    workspaceUserDetails.IsPlaceHolderUser)
                {
                    return true;
                }
            }
            else
            {
                // This branch is reached when at most one user is a placeholder, and a mixed pair
                // fails the two placeholder checks here. Two regular users match on EmailId
                // lowercased and trimmed, so " Ab " equals "ab". Both EmailId values must be
                // non-null, since ToLower is called on each.
                if (!workspaceUserDetails.IsPlaceHolderUser && !this.IsPlaceHolderUser && (this.EmailId.ToLower().Trim() == workspaceUserDetails.EmailId.ToLower().Trim()))
                {
                    return true;
                }
            }
            // This line is also reached when two placeholders differ in any of the four compared
            // fields.
            return false;
        }

        /// <summary>
        /// The result depends on the numeric order of WorkspaceUserRoleType's members.
        /// HIDDENMANAGERPLUS is always excluded, even if it sorts at or above MANAGER. MANAGERLTD
        /// is always allowed, wherever it sorts. Every other role qualifies only at or above
        /// MANAGER.
        /// </summary>
        public bool CanBeKeyContact()
        {
            // The variable starts false, but each branch below assigns it, so this initial value
            // never reaches the return.
            var canBeKeyContact = false;

            if (Role == WorkspaceUserRoleType.HIDDENMANAGERPLUS)
                canBeKeyContact = false;
            else if (Role == WorkspaceUserRoleType.MANAGERLTD)
                canBeKeyContact = true;
            else
                canBeKeyContact = Role >= WorkspaceUserRoleType.MANAGER;

            return canBeKeyContact;
        }
    }

   
}
