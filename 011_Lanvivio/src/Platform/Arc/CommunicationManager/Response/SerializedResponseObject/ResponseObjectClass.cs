/*
 * Defines the plain data classes that the .NET XmlSerializer fills from XML response bodies and
 * can write back out. Each class marked with XmlRoot is the top-level type for one kind of
 * response. Its members lead, through nested classes, down to leaf classes that hold only strings.
 * Each mapping comes only from the attributes: every XmlElement or XmlArray name must match the
 * incoming tag exactly, including case. A tag with no matching member is skipped, and a member
 * with no matching tag keeps whatever its field was initialised to. Nearly all leaf values are
 * kept as raw text, so flags, numbers and ids arrive unparsed and callers must interpret the
 * strings themselves.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    #region WorkspaceSplash

    /// <summary>
    /// Top-level type for a workspaceSplashGetResponse document. A status element and any number of
    /// splash elements sit directly under the root, with no wrapper element around the splash list.
    /// </summary>
    [XmlRoot("workspaceSplashGetResponse")]
    public class WorkspaceSplashGetResponse
    {
        private status m_status = null;
        private WorkspaceSplash[] m_workspaceSplash;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        /// <summary>
        /// XmlElement on an array makes each repeated splash child become one entry, in document
        /// order. A wrapper element such as splashes would not match this mapping.
        /// </summary>
        [XmlElement("splash")]
        public WorkspaceSplash[] WorkspaceSplash
        {
            get
            {
                return m_workspaceSplash;
            }
            set
            {
                m_workspaceSplash = value;
            }
        }
    }

    /// <summary>
    /// One splash entry inside WorkspaceSplashGetResponse. It has no XmlRoot, so the element name
    /// comes from the referring member (splash). Every value, including the image flag in HasImage,
    /// is the raw element text.
    /// </summary>
    public class WorkspaceSplash
    {
        string displayType;
        string splashType;
        /// <summary>
        /// Only splashText has an initialiser. If a splash element omits splashText, SplashText
        /// reads as an empty string, while any other omitted element such as splashUrl leaves its
        /// property null.
        /// </summary>
        string splashText = string.Empty;
        string hasImage;
        string acceptText;
        string splashUrl;
        string splashImageName;
        [XmlElement("displayType")]
        public string DisplayType
        {
            get { return displayType; }
            set { displayType = value; }
        }
        [XmlElement("splashType")]
        public string SplashType
        {
            get { return splashType; }
            set { splashType = value; }
        }
        [XmlElement("splashText")]
        public string SplashText
        {
            get { return splashText; }
            set { splashText = value; }
        }
        [XmlElement("hasImage")]
        public string HasImage
        {
            get { return hasImage; }
            set { hasImage = value; }
        }
        [XmlElement("acceptText")]
        public string AcceptText
        {
            get { return acceptText; }
            set { acceptText = value; }
        }
        [XmlElement("splashUrl")]
        public string SplashUrl
        {
            get { return splashUrl; }
            set { splashUrl = value; }
        }
        [XmlElement("splashImageName")]
        public string SplashImageName
        {
            get { return splashImageName; }
            set { splashImageName = value; }
        }
    }
    #endregion

    #region MasterUsers
    /// <summary>
    /// Top-level type for masterUsersResponse. Unlike most classes here it binds public fields
    /// rather than properties, which XmlSerializer handles in the same way.
    /// </summary>
    [XmlRoot("masterUsersResponse")]
    public class MasterUsersResponse
    {
        /// <summary>
        /// A public field named m_status still maps to the status element, because the XmlElement
        /// name rather than the member name decides the tag.
        /// </summary>
        [XmlElement("status")]
        public status m_status = null;
        /// <summary>
        /// The users element is a single wrapper whose user children are collected by
        /// MasterUserProfiles. The path is masterUsersResponse, then users, then user repeated. If
        /// users is absent, this field stays null.
        /// </summary>
        [XmlElement("users")]
        public MasterUserProfiles Users = null;
    }

    /// <summary>
    /// The Serializable attribute matters to binary and other runtime serializers. XmlSerializer
    /// does not need it, and it does not change the XML mapping.
    /// </summary>
    [Serializable]
    public class MasterUserProfiles // COntainer for all User profiles
    {
        /// <summary>
        /// Each user element under the users wrapper becomes one MasterUserProfile, in document
        /// order. The field starts null and is filled only when the wrapper is read.
        /// </summary>
        [XmlElement("user")]
        public MasterUserProfile[] UserProfileList = null;

    }

    /// <summary>
    /// One user record from masterUsersResponse. Every backing field starts as an empty string, so
    /// any element missing from a user entry reads as an empty string rather than null. Yes/no
    /// values such as IsLinkedUp and IsAdminUser, and the time-zone offset, stay as raw text.
    /// </summary>
    [Serializable]
    public class MasterUserProfile
    {
        string userId = string.Empty;
        string prefix = string.Empty;
        string firstName = string.Empty; // Name within a user's individual Profile settings.
        string lastName = string.Empty;
        string firstNameSort = string.Empty;
        string lastNameSort = string.Empty;
        string firstNameAlphabetical = string.Empty;
        string lastNameAlphabetical = string.Empty;
        string organization = string.Empty;
        string organizationSort = string.Empty;
        string industry = string.Empty;
        string emailId = string.Empty;
        string country = string.Empty;
        string postalCode = string.Empty;
        string state = string.Empty;
        string city = string.Empty;
        string address1 = string.Empty;
        string address2 = string.Empty;
        string officePhone = string.Empty;
        string mobilePhone = string.Empty;
        string fax = string.Empty;
        string timeZone = string.Empty;
        string timeZoneOffset = string.Empty;
        string isLinkedUp = string.Empty;
        string status = string.Empty;
        string userAliasId = string.Empty;
        string isAdminUser = string.Empty;
        string languagePreference = string.Empty;

        [XmlElement("userId")]
        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }
        [XmlElement("prefix")]
        public string Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }
        [XmlElement("firstName")]
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }
        [XmlElement("lastName")]
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }
        [XmlElement("firstNameSort")]
        public string FirstNameSort
        {
            get { return firstNameSort; }
            set { firstNameSort = value; }
        }
        [XmlElement("lastNameSort")]
        public string LastNameSort
        {
            get { return lastNameSort; }
            set { lastNameSort = value; }
        }
        [XmlElement("firstNameAlphabetical")]
        public string FirstNameAlphabetical
        {
            get { return firstNameAlphabetical; }
            set { firstNameAlphabetical = value; }
        }
        [XmlElement("lastNameAlphabetical")]
        public string LastNameAlphabetical
        {
            get { return lastNameAlphabetical; }
            set { lastNameAlphabetical = value; }
        }
        [XmlElement("organization")]
        public string Organization
        {
            get { return organization; }
            set { organization = value; }
        }
        [XmlElement("organizationSort")]
        public string OrganizationSort
        {
            get { return organizationSort; }
            set { organizationSort = value; }
        }
        [XmlElement("industry")]
        public string Industry
        {
            get { return industry; }
            set { industry = value; }
        }
        [XmlElement("emailId")]
        public string EmailId
        {
            get { return emailId; }
            set { emailId = value; }
        }
        [XmlElement("country")]
        public string Country
        {
            get { return country; }
            set { country = value; }
        }
        [XmlElement("postalCode")]
        public string PostalCode
        {
            get { return postalCode; }
            set { postalCode = value; }
        }
        [XmlElement("state")]
        public string State
        {
            get { return state; }
            set { state = value; }
        }
        [XmlElement("city")]
        public string City
        {
            get { return city; }
            set { city = value; }
        }
        [XmlElement("address1")]
        public string Address1
        {
            get { return address1; }
            set { address1 = value; }
        }
        [XmlElement("address2")]
        public string Address2
        {
            get { return address2; }
            set { address2 = value; }
        }
        [XmlElement("officePhone")]
        public string OfficePhone
        {
            get { return officePhone; }
            set { officePhone = value; }
        }
        [XmlElement("mobilePhone")]
        public string MobilePhone
        {
            get { return mobilePhone; }
            set { mobilePhone = value; }
        }
        [XmlElement("fax")]
        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }
        [XmlElement("timeZone")]
        public string TimeZone
        {
            get { return timeZone; }
            set { timeZone = value; }
        }
        [XmlElement("timeZoneOffset")]
        public string TimeZoneOffset
        {
            get { return timeZoneOffset; }
            set { timeZoneOffset = value; }
        }
        [XmlElement("isLinkedUp")]
        public string IsLinkedUp
        {
            get { return isLinkedUp; }
            set { isLinkedUp = value; }
        }
        /// <summary>
        /// This maps a per-user status element as a plain string. It is unrelated to the status
        /// object that the response classes bind at their top level.
        /// </summary>
        [XmlElement("status")]
        public string Status
        {
            get { return this.status; }
            set { this.status = value; }
        }
        [XmlElement("userAliasId")]
        public string UserAliasId
        {
            get { return userAliasId; }
            set { userAliasId = value; }
        }
        [XmlElement("isAdminUser")]
        public string IsAdminUser
        {
            get { return isAdminUser; }
            set { isAdminUser = value; }
        }

        /// <summary>
        /// The property name does not match the tag: the value is read from the userLocale element.
        /// Renaming the property is harmless, but changing the attribute would stop the locale
        /// being read.
        /// </summary>
        [XmlElement("userLocale")]
        public string LanguagePreference
        {
            get { return languagePreference; }
            set { languagePreference = value; }
        }
    }

    #endregion

    #region Workspace Permissioned Groups
    /// <summary>
    /// Top-level type for folderPermissionsResponse. The data path is permissions, then
    /// permissioned, then permissionInfo repeated, then granteeInfo, with one nested class per
    /// level.
    /// </summary>
    [XmlRoot("folderPermissionsResponse")]
    public class PermissionedGroupsResponse
    {
        private status m_status = null;
        private FolderGroupPermissions permissions = null;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        [XmlElement("permissions")]
        public FolderGroupPermissions Permissions
        {
            get { return permissions; }
            set { permissions = value; }
        }
    }

    /// <summary>
    /// Wrapper for the single permissions element. It exists only so that the XML nesting can reach
    /// the permissioned level.
    /// </summary>
    public class FolderGroupPermissions
    {
        private GroupsPermissioned permissioned = null;

        [XmlElement("permissioned")]
        public GroupsPermissioned Permissioned
        {
            get { return permissioned; }
            set { permissioned = value; }
        }
    }

    /// <summary>
    /// Holds the repeated permissionInfo elements found directly inside permissioned, one array
    /// entry per element.
    /// </summary>
    public class GroupsPermissioned
    {
        private GroupPermissionInfo[] permissionInfo;

        [XmlElement("permissionInfo")]
        public GroupPermissionInfo[] PermissionInfo
        {
            get { return permissionInfo; }
            set { permissionInfo = value; }
        }

    }

    /// <summary>
    /// One permission entry. Its three text fields start as empty strings, so a missing drm,
    /// isInherited or permission element reads as empty. The nested granteeInfo starts null and
    /// stays null if that element is absent.
    /// </summary>
    public class GroupPermissionInfo
    {
        string drm = String.Empty;
        string isInherited = String.Empty;
        string permission = String.Empty;
        PermissionGranteeInfo granteeInfo = null;

        [XmlElement("granteeInfo")]
        public PermissionGranteeInfo GranteeInfo
        {
            get { return granteeInfo; }
            set { granteeInfo = value; }
        }

        [XmlElement("drm")]
        public string DRM
        {
            get { return drm; }
            set { drm = value; }
        }
        [XmlElement("isInherited")]
        public string IsInherited
        {
            get { return isInherited; }
            set { isInherited = value; }
        }
        [XmlElement("permission")]
        public string Permission
        {
            get { return permission; }
            set { permission = value; }
        }
    }

    /// <summary>
    /// Describes the group or user that a permission applies to. None of its fields has an
    /// initialiser, so any element missing from granteeInfo leaves its property null. The allow
    /// flags are kept as raw strings.
    /// </summary>
    public class PermissionGranteeInfo
    {
        string granteeId;
        string createAllowed;
        string createFolderAllowed;
        string updateFolderCFAllowed;
        string groupName;
        string granteeType;
        string isWorkspaceUser;

        [XmlElement("granteeId")]
        public string GranteeId
        {
            get { return granteeId; }
            set { granteeId = value; }
        }
        [XmlElement("createAllowed")]
        public string CreateAllowed
        {
            get { return createAllowed; }
            set { createAllowed = value; }
        }
        /// <summary>
        /// The tag order is reversed from the property name. The value is read from
        /// folderCreateAllowed, not createFolderAllowed.
        /// </summary>
        [XmlElement("folderCreateAllowed")]
        public string CreateFolderAllowed
        {
            get { return createFolderAllowed; }
            set { createFolderAllowed = value; }
        }
        /// <summary>
        /// As with the previous property, the XML tag is folderCFUpdateAllowed while the property
        /// is UpdateFolderCFAllowed.
        /// </summary>
        [XmlElement("folderCFUpdateAllowed")]
        public string UpdateFolderCFAllowed
        {
            get { return updateFolderCFAllowed; }
            set { updateFolderCFAllowed = value; }
        }
        [XmlElement("groupName")]
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }
        [XmlElement("granteeType")]
        public string GranteeType
        {
            get { return granteeType; }
            set { granteeType = value; }
        }
        [XmlElement("isWorkspaceUser")]
        public string IsWorkspaceUser
        {
            get { return isWorkspaceUser; }
            set { isWorkspaceUser = value; }
        }
    }
    #endregion

    #region Get Removed Users
    /// <summary>
    /// Top-level type whose root element must be smartFolderItems. The workspace users sit under a
    /// single workspaceUsers wrapper.
    /// </summary>
    [XmlRoot("smartFolderItems")]
    public class RemovedWorkspaceUsersResponse
    {
        private status m_status = null;

        private WorkspaceUser[] m_workspaceUsers;

        /// <summary>
        /// XmlArray plus XmlArrayItem expects one workspaceUsers wrapper containing repeated
        /// workspaceUser children. This nesting differs from the unwrapped XmlElement arrays
        /// elsewhere in this namespace.
        /// </summary>
        [XmlArray("workspaceUsers")]
        [XmlArrayItem("workspaceUser")]
        public WorkspaceUser[] WorkspaceUsers
        {
            get
            {
                return m_workspaceUsers;
            }
            set
            {
                m_workspaceUsers = value;
            }
        }

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }
    }
    #endregion


    #region Sort Order Create Response
    /// <summary>
    /// Top-level type whose root element is xmlWorkspaceContainedResponse. Only the status child is
    /// bound, and any other content in the reply is skipped.
    /// </summary>
    [XmlRoot("xmlWorkspaceContainedResponse")]
    public class SortOrderCreateResponse
    {
        private status m_status = null;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }
    }
    #endregion

    #region Tag Set Response
    /// <summary>
    /// One tag-set record. It has no XmlRoot, so if it is used directly as the root type,
    /// XmlSerializer expects the element name TagSetResponse. When it is nested, the referring
    /// member's name applies instead.
    /// </summary>
    [Serializable]
    public class TagSetResponse
    {
        string collectionId;
        string tagSetId;
        string isLeaf;
        string name;

        [XmlElement("collectionId")]
        public string CollectionId
        {
            get
            {
                return collectionId;
            }
            set
            {
                collectionId = value;
            }
        }

        /// <summary>
        /// The identifier is read from a plain id element, not from a tagSetId element.
        /// </summary>
        [XmlElement("id")]
        public string TagSetId
        {
            get
            {
                return tagSetId;
            }
            set
            {
                tagSetId = value;
            }
        }

        [XmlElement("isLeaf")]
        public string IsLeaf
        {
            get
            {
                return isLeaf;
            }
            set
            {
                isLeaf = value;
            }
        }
        [XmlElement("name")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
    }
    #endregion

    #region Workspace Entry Response


    /// <summary>
    /// Top-level type for workspaceEntryResponse. It combines the status, a single content
    /// declaration, any number of splash entries and a user-access block.
    /// </summary>
    [XmlRoot("workspaceEntryResponse")]
    public class WorkspaceEntryResponse
    {
        private status m_status = null;
        private ContentDeclaration contentDeclaration;
        private WorkspaceUserAccess workspaceUserAccess;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        [XmlElement("contentDeclaration")]
        public ContentDeclaration ContentDeclaration
        {
            get { return contentDeclaration; }
            set { contentDeclaration = value; }
        }

        /// <summary>
        /// This reuses the tag name splash, but maps to SplashDetails rather than WorkspaceSplash.
        /// It reads splashRequired and workspaceName and does not read splashImageName. Repeated
        /// splash elements sit directly under the root.
        /// </summary>
        [XmlElement("splash")]
        public SplashDetails[] SplashDetails { get; set; }

        [XmlElement("workspaceUserAccess")]
        public WorkspaceUserAccess WorkspaceUserAccess
        {
            get { return workspaceUserAccess; }
            set { workspaceUserAccess = value; }
        }
    }

    /// <summary>
    /// Wrapper for the workspaceUserAccess element, which carries a single flag value.
    /// </summary>
    public class WorkspaceUserAccess
    {
        private string cgflag;

        /// <summary>
        /// The tag must be written CGFlag with this exact capitalisation. A lower-case cgFlag
        /// element would be skipped and leave the property null.
        /// </summary>
        [XmlElement("CGFlag")]
        public string CGFlag
        {
            get { return cgflag; }
            set { cgflag = value; }
        }
    }

    /// <summary>
    /// A splash entry as carried by workspaceEntryResponse. Auto-properties without initialisers
    /// mean that any missing element leaves its value null.
    /// </summary>
    public class SplashDetails
    {
        [XmlElement("displayType")]
        public string DisplayType { get; set; }
        [XmlElement("splashType")]
        public string SplashType { get; set; }
        [XmlElement("splashText")]
        public string SplashText { get; set; }
        [XmlElement("hasImage")]
        public string HasImage { get; set; }
        [XmlElement("acceptText")]
        public string AcceptText { get; set; }
        [XmlElement("splashUrl")]
        public string SplashUrl { get; set; }
        [XmlElement("splashRequired")]
        public string SplashRequired { get; set; }
        [XmlElement("workspaceName")]
        public string WorkspaceName { get; set; }
    }

    /// <summary>
    /// Content-declaration settings for the workspace being entered. Its selectable and forced
    /// flags are kept as raw strings. The workspace id and name repeat here at this nested level
    /// rather than at the root.
    /// </summary>
    public class ContentDeclaration
    {

        private string contentDeclarationRequired;
        private string privateSideSelectable;
        private string publicSideForcedByCG;
        private string publicSideSelectable;
        private string workspaceId;
        private string workspaceName;

        [XmlElement("contentDeclarationRequired")]
        public string ContentDeclarationRequired
        {
            get { return contentDeclarationRequired; }
            set { contentDeclarationRequired = value; }
        }
        [XmlElement("privateSideSelectable")]
        public string PrivateSideSelectable
        {
            get { return privateSideSelectable; }
            set { privateSideSelectable = value; }
        }
        [XmlElement("publicSideForcedByCG")]
        public string PublicSideForcedByCG
        {
            get { return publicSideForcedByCG; }
            set { publicSideForcedByCG = value; }
        }

        [XmlElement("publicSideSelectable")]
        public string PublicSideSelectable
        {
            get { return publicSideSelectable; }
            set { publicSideSelectable = value; }
        }

        [XmlElement("workspaceId")]
        public string WorkspaceId
        {
            get { return workspaceId; }
            set { workspaceId = value; }
        }

        [XmlElement("workspaceName")]
        public string WorkspaceName
        {
            get { return workspaceName; }
            set { workspaceName = value; }
        }
    }

    #endregion

    #region Get Folderstruct
    /// <summary>
    /// Top-level type for folderTreeCreateResponse. The lower-case class name has no effect on the
    /// XML, because the root name comes from this attribute.
    /// </summary>
    [XmlRoot("folderTreeCreateResponse")]
    public class folderTreeResponseRootNode
    {
        private status m_status = null;
        /// <summary>
        /// Because the list is created up front, the serializer adds each folderNode element to
        /// this existing instance. With no folderNode elements, FolderNode is an empty list rather
        /// than null.
        /// </summary>
        private List<folderNode> folderNode = new List<folderNode>();
        [XmlElement("status")]
        public status Status
        {
            get
            {
                return m_status;
            }
            set
            {
                m_status = value;
            }
        }
        /// <summary>
        /// XmlElement on a List means each folderNode element sits directly under the root, with no
        /// wrapper.
        /// </summary>
        [XmlElement("folderNode")]
        public List<folderNode> FolderNode
        {
            get { return folderNode; }
            set { folderNode = value; }
        }
    }

    #endregion

    #region Document
    /// <summary>
    /// Top-level type for documentListResponse. Only the first-level document element is bound,
    /// into a public field.
    /// </summary>
    [XmlRoot("documentListResponse")]
    public class GetDocumentEntityXMLResponse
    {
        /// <summary>
        /// A single document element is read into this field. A public field is serialized in the
        /// same way as a property.
        /// </summary>
        [XmlElement("document")]
        public documentDW entityDocument;
    }
    #endregion

    #region Document Note

    /// <summary>
    /// One note attached to a document. It has no XmlRoot and no initialisers, so each missing
    /// element leaves its property null. The index, order and version values stay as strings.
    /// </summary>
    [Serializable]
    public class DocumentNote
    {
        string id;
        string name;
        string indexNumber;
        string orderNumber;
        string version;
        string note;

        [XmlElement("id")]
        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        [XmlElement("name")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        [XmlElement("indexNumber")]
        public string IndexNumber
        {
            get
            {
                return indexNumber;
            }
            set
            {
                indexNumber = value;
            }
        }

        [XmlElement("orderNumber")]
        public string OrderNumber
        {
            get
            {
                return orderNumber;
            }
            set
            {
                orderNumber = value;
            }
        }

        [XmlElement("version")]
        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }

        [XmlElement("note")]
        public string Note
        {
            get
            {
                return note;
            }
            set
            {
                note = value;
            }
        }

    }

    #endregion


    /// <summary>
    /// Container whose repeated field children become the fields array, one entry per element. The
    /// array stays null when no field element is read.
    /// </summary>
    [Serializable]
    public class CustomFields
    {
        /// <summary>
        /// This is a public field, not a property. The XML tag is field, while the member name is
        /// fields.
        /// </summary>
        [XmlElement("field")]
        public Field[] fields = null;
    }

    /// <summary>
    /// One custom-field value, pairing an id element with a value element.
    /// </summary>
    [Serializable]
    public class Field
    {

        string id;
        string fieldValue;


        [XmlElement("id")]
        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        /// <summary>
        /// The property is FieldValue, but the tag it reads is value.
        /// </summary>
        [XmlElement("value")]
        public string FieldValue
        {
            get
            {
                return fieldValue;
            }
            set
            {
                fieldValue = value;
            }
        }
    }




    /// <summary>
    /// Ownership block that holds an ownershipType string plus a group element and a user element.
    /// Each nested object stays null if its element is absent. Which of the two is present is not
    /// enforced here, so callers should check both for null.
    /// </summary>
    [Serializable]
    public class Ownership
    {
        private string ownershipType;
        private OwnershipGroup ownershipGroup;
        private OwnershipUser ownershipUser;

        [XmlElement("ownershipType")]
        public string OwnershipType
        {
            get { return ownershipType; }
            set { ownershipType = value; }
        }

        /// <summary>
        /// The group element maps to OwnershipGroup and the user element maps to OwnershipUser,
        /// despite the longer property names.
        /// </summary>
        [XmlElement("group")]
        public OwnershipGroup OwnershipGroup
        {
            get { return ownershipGroup; }
            set { ownershipGroup = value; }
        }

        [XmlElement("user")]
        public OwnershipUser OwnershipUser
        {
            get { return ownershipUser; }
            set { ownershipUser = value; }
        }

    }

    /// <summary>
    /// Group details within an ownership block. The group's identifier comes from a plain id
    /// element.
    /// </summary>
    [Serializable]
    public class OwnershipGroup
    {
        string groupName;
        string groupType;
        string groupId;

        [XmlElement("groupName")]
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        [XmlElement("groupType")]
        public string GroupType
        {
            get { return groupType; }
            set { groupType = value; }
        }

        /// <summary>
        /// This reads the id element, not a groupId element.
        /// </summary>
        [XmlElement("id")]
        public string GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }

    }


    /// <summary>
    /// User details within an ownership block. The class carries both a userId element and a
    /// separate id element, each mapped to its own property.
    /// </summary>
    [Serializable]
    public class OwnershipUser
    {
        string emailId;
        string firstName;
        string firstNameSort;
        string lastName;
        string lastNameSort;
        string organization;
        string organizationSort;
        string roleType;
        string userId;
        string id;

        [XmlElement("emailId")]
        public string EmailId
        {
            get { return emailId; }
            set { emailId = value; }
        }


        [XmlElement("firstName")]
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }


        [XmlElement("firstNameSort")]
        public string FirstNameSort
        {
            get { return firstNameSort; }
            set { firstNameSort = value; }
        }


        [XmlElement("lastName")]
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }


        [XmlElement("lastNameSort")]
        public string LastNameSort
        {
            get { return lastNameSort; }
            set { lastNameSort = value; }
        }


        [XmlElement("organization")]
        public string Organization
        {
            get { return organization; }
            set { organization = value; }
        }


        [XmlElement("organizationSort")]
        public string OrganizationSort
        {
            get { return organizationSort; }
            set { organizationSort = value; }
        }


        [XmlElement("roleType")]
        public string RoleType
        {
            get { return roleType; }
            set { roleType = value; }
        }


        [XmlElement("userId")]
        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        /// <summary>
        /// This is kept separate from UserId. The id and userId elements are read independently,
        /// and one can be present without the other.
        /// </summary>
        [XmlElement("id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }


    }
}
