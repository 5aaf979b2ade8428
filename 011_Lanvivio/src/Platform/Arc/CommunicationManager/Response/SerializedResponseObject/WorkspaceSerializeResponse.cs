/*
 * Defines plain data classes that XmlSerializer maps between XML documents and object trees. Each
 * class marked XmlRoot names the root element of one document, and its members point to nested
 * classes declared here or in the imported namespaces, so one serializer call on a root type fills
 * or writes the whole tree. No member does more than store or return a value, and nothing is
 * shared between instances, so whatever the XML holds is exactly what callers see. Collections
 * take two shapes: XmlArray with XmlArrayItem expects a wrapper element holding repeated children,
 * while XmlElement on an array expects the repeated children directly under the parent.
 */
#region Using Directives
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using System;
using System.Xml.Serialization;

#endregion Using Directives

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// Holds each deal value as text except the nested owner, arranger, fee and date objects, so
    /// amounts such as Commitment or UnderwrittenValue arrive as raw strings and any parsing or
    /// empty-value handling falls to the reader. The Serializable attribute matters only to runtime
    /// serialization; XmlSerializer ignores it. With no XmlRoot, the class maps as a child element
    /// of another type, or as a root named DealItem if serialized on its own.
    /// </summary>
    [Serializable]
    public class DealItem
    {
        [XmlElement("dealId")]
        public string DealId { get; set; }

        /// <summary>
        /// The property name and the element name differ here, so renaming DealName leaves the XML
        /// unchanged, while editing the attribute string changes which element is read.
        /// </summary>
        [XmlElement("name")]
        public String DealName { set; get; }

        [XmlElement("stage")]
        public string Stage { get; set; }

        [XmlElement("status")]
        public string Status { get; set; }

        [XmlElement("version")]
        public string Version { get; set; }

        [XmlElement("clientRelationshipRank")]
        public string ClientRelationshipRank { get; set; }

        [XmlElement("commitment")]
        public string Commitment { get; set; }

        [XmlElement("currency")]
        public string Currency { get; set; }

        [XmlElement("cusip")]
        public string Cusip { get; set; }

        [XmlElement("dealTeamRegion")]
        public string DealTeamRegion { get; set; }

        /// <summary>
        /// Kept as a string rather than bool, so "true", "false", empty or any other text passes
        /// through untouched; a bool here would make deserialization throw on text that is not a
        /// valid XML boolean.
        /// </summary>
        [XmlElement("isJbr")]
        public string IsJbr { get; set; }

        [XmlElement("sector")]
        public string Sector { get; set; }

        [XmlElement("syndicationType")]
        public string SyndicationType { get; set; }

        [XmlElement("primaryBorrowerId")]
        public string PrimaryBorrowerId { get; set; }

        /// <summary>
        /// Expects a titles wrapper holding one title element per string; when the wrapper is
        /// absent the property stays null, so callers check before iterating.
        /// </summary>
        [XmlArray("titles")]
        [XmlArrayItem("title")]
        public string[] Titles { get; set; }

        [XmlElement("underwrittenValue")]
        public string UnderwrittenValue { get; set; }

        [XmlElement("arrangerId")]
        public string ArrangerId { get; set; }

        [XmlElement("lendingType")]
        public string LendingType { get; set; }

        /// <summary>
        /// A single nested element; when it is absent the property stays null rather than holding
        /// an empty DealOwner.
        /// </summary>
        [XmlElement("dealOwner")]
        public DealOwner DealOwner { get; set; }

        /// <summary>
        /// Reads the arrangers wrapper, turning each arranger child into one Arranger instance
        /// declared below, in document order.
        /// </summary>
        [XmlArray("arrangers")]
        [XmlArrayItem("arranger")]
        public Arranger[] ArrangerList { get; set; }

        /// <summary>
        /// Same wrapper pattern as the arrangers: fees holding repeated fee children.
        /// </summary>
        [XmlArray("fees")]
        [XmlArrayItem("fee")]
        public Fee[] FeeDetails { get; set; }

        /// <summary>
        /// Both dates map to DealDate, so their format is whatever that class defines; nothing here
        /// parses them into DateTime.
        /// </summary>
        [XmlElement("proposedCloseDate")]
        public DealDate ProposedCloseDate { get; set; }

        [XmlElement("effectiveDate")]
        public DealDate EffectiveDate { get; set; }

        [XmlElement("externalId")]
        public string ExternalId { get; set; }

        [XmlElement("borrowerRegion")]
        public string BorrowerRegion { get; set; }

    }

    /// <summary>
    /// Carries its own underwrittenValue, arrangerId and titles, separate from the same-named
    /// elements on DealItem, so a deal-level value and an arranger-level value are read and stored
    /// independently.
    /// </summary>
    [Serializable]
    public class Arranger
    {
        [XmlElement("organizationId")]
        public string OrganizationId { get; set; }

        [XmlElement("underwrittenValue")]
        public String UnderwrittenValue { set; get; }

        [XmlElement("organizationName")]
        public string OrganizationName { get; set; }

        [XmlElement("jbrPermissionType")]
        public string JbrPermissionType { get; set; }

        [XmlElement("arrangerId")]
        public string ArrangerId { get; set; }

        /// <summary>
        /// Same titles/title wrapper shape as on DealItem, but scoped to one arranger.
        /// </summary>
        [XmlArray("titles")]
        [XmlArrayItem("title")]
        public string[] Titles { get; set; }
    }

    /// <summary>
    /// The only root type in this file with no status member, so a caller reading it has no status
    /// to check and gets just the list.
    /// </summary>
    [XmlRoot("voteCommitmentResponse")]
    public class VoteCommitmentResponse
    {
        /// <summary>
        /// The getter returns this same array reference, so changing an element through the
        /// property changes the stored response.
        /// </summary>
        private VoteCommitmentItem[] voteCommitments;

        [XmlArray("voteCommitments")]
        [XmlArrayItem("voteCommitment")]
        public VoteCommitmentItem[] VoteCommitments
        {
            get { return voteCommitments; }
            set { voteCommitments = value; }
        }

    }

    /// <summary>
    /// Mixes a public field with properties; XmlSerializer maps public fields and public read/write
    /// properties alike, so status is read even though it has no accessor.
    /// </summary>
    [XmlRoot("templateDetailsResponse")]
    public class TemplateDetailsResponse
    {
        [XmlElement("status")]
        public status status;

        /// <summary>
        /// Private fields are invisible to XmlSerializer; only the public properties that wrap them
        /// decide the XML shape.
        /// </summary>
        private workspaceSetting[] templateSettings;

        private TemplateRole[] m_templateRoles;

        /// <summary>
        /// The element names workspaceSettings and workspaceSetting feed a property called
        /// TemplateSettings, so searches for the element name will not find the property by name.
        /// </summary>
        [XmlArray("workspaceSettings")]
        [XmlArrayItem("workspaceSetting")]
        public workspaceSetting[] TemplateSettings
        {
            get { return templateSettings; }
            set { templateSettings = value; }
        }

        /// <summary>
        /// Likewise workspaceRoles with workspaceRole children fill TemplateRoles.
        /// </summary>
        [XmlArray("workspaceRoles")]
        [XmlArrayItem("workspaceRole")]
        public TemplateRole[] TemplateRoles
        {
            get { return this.m_templateRoles; }
            set { this.m_templateRoles = value; }
        }
    }

    [System.Xml.Serialization.XmlRoot("workspacesResponse")]
    public class WorkspacesResponse
    {

        /// <summary>
        /// The field status and the property Status differ only in case, which C# treats as
        /// distinct names; the field's type is also named status.
        /// </summary>
        private status status;

        private WorkSpace[] workspaces;

        [XmlElement("status")]
        public status Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        /// <summary>
        /// Expects a workspaces wrapper with repeated workspace children; an absent wrapper leaves
        /// the property null.
        /// </summary>
        [XmlArray("workspaces")]
        [XmlArrayItem("workspace")]
        public WorkSpace[] Workspaces
        {
            get
            {
                return this.workspaces;
            }
            set
            {
                this.workspaces = value;
            }
        }
    }

    /// <summary>
    /// The permission data is three levels deep: permissioned, then repeated permissionInfo, then
    /// granteeInfo, and any level can be null if its element is absent, so each needs a check
    /// before use.
    /// </summary>
    [XmlRoot("folderPermissionsResponse")]
    public class FolderPermissionsResponse
    {
        private status m_status;
        private FolderGroupsPermissioned permissioned;

        [XmlElement("status")]
        public status Status
        {
            get
            {
                return this.m_status;
            }
            set
            {
                this.m_status = value;
            }
        }

        [XmlElement("permissioned")]
        public FolderGroupsPermissioned Permissioned
        {
            get
            {
                return permissioned;
            }
            set
            {
                permissioned = value;
            }
        }
    }
    /// <summary>
    /// No XmlRoot; it exists only to hold the repeated permissionInfo elements under the
    /// permissioned element.
    /// </summary>
    public class FolderGroupsPermissioned
    {
        private FolderGroupPermissionInfo[] permissionInfo;

        /// <summary>
        /// XmlElement on an array means permissionInfo elements sit directly inside permissioned
        /// with no extra wrapper, and each one becomes one array entry in document order.
        /// </summary>
        [XmlElement("permissionInfo")]
        public FolderGroupPermissionInfo[] PermissionInfo
        {
            get
            {
                return permissionInfo;
            }
            set
            {
                permissionInfo = value;
            }
        }
    }
    /// <summary>
    /// One grantee's entry: which grantee, whether it is a workspace user, and nested group
    /// details.
    /// </summary>
    public class FolderGroupPermissionInfo
    {
        /// <summary>
        /// Flags are kept as strings, so values such as "true" or "1" are not normalised here and
        /// comparisons must match the exact text sent.
        /// </summary>
        private string isWorkspaceUser;
        private string granteeId;
        private FolderPermissionGranteeInfo granteeInfo;

        [XmlElement("isWorkspaceUser")]
        public string IsWorkspaceUser
        {
            get
            {
                return isWorkspaceUser;
            }
            set
            {
                isWorkspaceUser = value;
            }
        }

        [XmlElement("granteeId")]
        public string GranteeId
        {
            get
            {
                return granteeId;
            }
            set
            {
                granteeId = value;
            }
        }

        /// <summary>
        /// Nested object; absent granteeInfo leaves this null even when granteeId is set.
        /// </summary>
        [XmlElement("granteeInfo")]
        public FolderPermissionGranteeInfo GranteeInfo
        {
            get
            {
                return granteeInfo;
            }
            set
            {
                granteeInfo = value;
            }
        }


    }

    /// <summary>
    /// Group details for one grantee; the private field order has no effect on the XML, since only
    /// the public properties are mapped.
    /// </summary>
    public class FolderPermissionGranteeInfo
    {
        private string ftsEnabled;
        private string groupDescription;
        private string groupName;
        private string groupType;
        private string version;

        /// <summary>
        /// A text flag, compared as a string by whoever reads it.
        /// </summary>
        [XmlElement("ftsEnabled")]
        public string FtsEnabled
        {
            get
            {
                return ftsEnabled;
            }
            set
            {
                ftsEnabled = value;
            }
        }

        [XmlElement("groupName")]
        public string GroupName
        {
            get
            {
                return groupName;
            }
            set
            {
                groupName = value;
            }
        }

        [XmlElement("groupDescription")]
        public string GroupDescription
        {
            get
            {
                return groupDescription;
            }
            set
            {
                groupDescription = value;
            }
        }

        [XmlElement("groupType")]
        public string GroupType
        {
            get
            {
                return groupType;
            }
            set
            {
                groupType = value;
            }
        }

        /// <summary>
        /// Version is kept as text, so ordering two versions needs parsing by the caller.
        /// </summary>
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


    }

    /// <summary>
    /// The root element name starts with an uppercase W, and XML names match case-sensitively, so a
    /// document rooted at a differently cased name fails to deserialize into this type. Only status
    /// is mapped; other children are skipped.
    /// </summary>
    [XmlRoot("WorkspaceFooterTextResponse")]
    public class WorkspaceFooterTextResponse
    {
        private status m_status;

        [XmlElement("status")]
        public status Status
        {
            get
            {
                return this.m_status;
            }
            set
            {
                this.m_status = value;
            }
        }
    }
    /// <summary>
    /// The root is workspaceFooterListResponse, a different name from the class, so the element
    /// name and the class name must be tracked separately.
    /// </summary>
    [XmlRoot("workspaceFooterListResponse")]
    public class WorkspaceFooterGetResponse
    {
        private status m_status;
        private WorkspaceFooter[] m_workspaceFooter;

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
        /// Inside the workspaceFooters wrapper only children named footer are collected; children
        /// with any other name are skipped.
        /// </summary>
        [XmlArray("workspaceFooters")]
        [XmlArrayItem("footer")]
        public WorkspaceFooter[] WorkspaceFooter
        {
            get
            {
                return m_workspaceFooter;
            }
            set
            {
                m_workspaceFooter = value;
            }
        }

    }
    /// <summary>
    /// One footer entry with identity, image, ordering, type, name and link, all as strings.
    /// </summary>
    public class WorkspaceFooter
    {
        private string footerId;
        private string imageId;
        private string imageName;
        private string footerOrderNo;
        private string footerType;
        private string footerName;
        private string footerURL;

        /// <summary>
        /// The short element name id maps to FooterId.
        /// </summary>
        [XmlElement("id")]
        public string FooterId
        {
            get
            {
                return footerId;
            }
            set
            {
                footerId = value;
            }
        }

        [XmlElement("imageId")]
        public string ImageId
        {
            get
            {
                return imageId;
            }
            set
            {
                imageId = value;
            }
        }

        [XmlElement("imageName")]
        public string ImageName
        {
            get
            {
                return imageName;
            }
            set
            {
                imageName = value;
            }
        }

        /// <summary>
        /// The order number is text, so a plain string sort puts "10" before "9"; parse it to a
        /// number before sorting footers.
        /// </summary>
        [XmlElement("orderNo")]
        public string FooterOrderNo
        {
            get
            {
                return footerOrderNo;
            }
            set
            {
                footerOrderNo = value;
            }
        }

        [XmlElement("type")]
        public string FooterType
        {
            get
            {
                return footerType;
            }
            set
            {
                footerType = value;
            }
        }

        [XmlElement("name")]
        public string FooterName
        {
            get
            {
                return footerName;
            }
            set
            {
                footerName = value;
            }
        }
        /// <summary>
        /// The link is stored as a string, not a Uri, so nothing here checks that it is well
        /// formed.
        /// </summary>
        [XmlElement("url")]
        public string FooterURL
        {
            get
            {
                return footerURL;
            }
            set
            {
                footerURL = value;
            }
        }
    }

    /// <summary>
    /// ElementName fixes the root as aggregatorResponse regardless of the class name.
    /// </summary>
    [XmlRoot(ElementName = "aggregatorResponse", IsNullable = false)]
    public class AggregatorSerializeResponse
    {
        private status m_Status;
        private string[] responses;
        #region Public Properties

        [XmlElement("status")]
        public status Status
        {
            get { return this.m_Status; }
            set { this.m_Status = value; }
        }

        /// <summary>
        /// With no wrapper, each response element under the root becomes one string in the array,
        /// in document order.
        /// </summary>
        [XmlElement("response")]
        public string[] Responses
        {
            get
            {
                return this.responses;
            }
            set
            {
                this.responses = value;
            }
        }

        #endregion Public Properties
    }

    /// <summary>
    /// The business groups sit two objects deep: BusinessGroups holds the repeated businessGroup
    /// elements, and each group holds a Templates object with its template list.
    /// </summary>
    [XmlRoot("businessGroupsResponse")]
    public class BusinessGroupsResponse
    {
        private status m_status;

        private BusinessGroups m_BusinessGroup;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; this empty one satisfies it, and
        /// adding a constructor with parameters must keep one like it.
        /// </summary>
        public BusinessGroupsResponse()
        {
        }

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
        /// Mapped as an object that wraps the array rather than through XmlArray, so callers reach
        /// the list as BusinessGroups.BusinessGroup.
        /// </summary>
        [XmlElement("businessGroups")]
        public BusinessGroups BusinessGroups
        {
            get
            {
                return this.m_BusinessGroup;
            }
            set
            {
                this.m_BusinessGroup = value;
            }
        }
    }
    public class BusinessGroups
    {
        private BusinessGroup[] businessGroup;

        /// <summary>
        /// Repeated businessGroup elements directly under businessGroups, one entry each.
        /// </summary>
        [XmlElement("businessGroup")]
        public BusinessGroup[] BusinessGroup
        {
            get
            {
                return businessGroup;
            }
            set
            {
                businessGroup = value;
            }
        }
    }

    /// <summary>
    /// Plays the same wrapping role for templates that BusinessGroups plays for groups.
    /// </summary>
    public class Templates
    {
        private Template[] template;

        /// <summary>
        /// Repeated template elements directly inside templates, one Template each.
        /// </summary>
        [XmlElement("template")]
        public Template[] Template
        {
            get
            {
                return this.template;
            }
            set
            {
                this.template = value;
            }
        }
    }

    /// <summary>
    /// One business group with its id, name, organization name and its templates.
    /// </summary>
    public class BusinessGroup
    {
        private string id;
        private string name;
        private string orgName;
        private Templates templates;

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

        [XmlElement("orgName")]
        public string OrgName
        {
            get
            {
                return orgName;
            }
            set
            {
                orgName = value;
            }
        }

        /// <summary>
        /// Absent templates leaves this null, so callers check it before reaching
        /// Templates.Template.
        /// </summary>
        [XmlElement("templates")]
        public Templates Templates
        {
            get
            {
                return templates;
            }
            set
            {
                templates = value;
            }
        }


    }

    /// <summary>
    /// One template's settings; the two enabled flags are text and are not converted to bool.
    /// </summary>
    public class Template
    {
        private string arcEnabled;
        private string host;
        private string id;
        private string industryTemplateId;
        private string cusipEnabled;
        private string name;

        [XmlElement("arcEnabled")]
        public string ArcEnabled
        {
            get
            {
                return arcEnabled;
            }
            set
            {
                arcEnabled = value;
            }
        }

        [XmlElement("host")]
        public string Host
        {
            get
            {
                return host;
            }
            set
            {
                host = value;
            }
        }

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
        /// A second identifier kept separately from Id; the two are independent elements.
        /// </summary>
        [XmlElement("industryTemplateId")]
        public string IndustryTemplateId
        {
            get
            {
                return industryTemplateId;
            }
            set
            {
                industryTemplateId = value;
            }
        }

        [XmlElement("cusipEnabled")]
        public string CusipEnabled
        {
            get
            {
                return cusipEnabled;
            }
            set
            {
                cusipEnabled = value;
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

    /// <summary>
    /// Pairs a status with the list of business processes.
    /// </summary>
    [XmlRoot("businessProcessListResponse")]
    public class BusinessProcessListResponse
    {
        private status m_status;

        private BusinessProcessResponse[] m_BusinessProcesses;

        /// <summary>
        /// Kept public and parameterless so XmlSerializer can create the object.
        /// </summary>
        public BusinessProcessListResponse()
        {
        }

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
        /// Expects a businessProcesses wrapper with businessProcess children, each mapped to
        /// BusinessProcessResponse.
        /// </summary>
        [XmlArray("businessProcesses")]
        [XmlArrayItem("businessProcess")]
        public BusinessProcessResponse[] BusinessProcesses
        {
            get
            {
                return this.m_BusinessProcesses;
            }
            set
            {
                this.m_BusinessProcesses = value;
            }
        }
    }
    /// <summary>
    /// Holds a single collection element, not a list, plus the response status.
    /// </summary>
    [XmlRoot("collectionsResponse")]
    public class CollectionsReponse
    {
        private CollectionResponse m_CollectionResponse;

        /// <summary>
        /// Private field named after its type; inside the class this.status always refers to the
        /// field.
        /// </summary>
        private status status;

        /// <summary>
        /// Public parameterless constructor required by XmlSerializer.
        /// </summary>
        public CollectionsReponse()
        {
        }

        [XmlElement("collection")]
        public CollectionResponse Collection
        {
            get
            {
                return this.m_CollectionResponse;
            }
            set
            {
                this.m_CollectionResponse = value;
            }
        }

        [XmlElement("status")]
        public status Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }
    }
    /// <summary>
    /// Its Status is a plain string read from a status element, while the enclosing response maps
    /// an element of the same name to the status type, so the same element name yields different
    /// types depending on its parent.
    /// </summary>
    [Serializable]
    public class CollectionResponse
    {
        private string id;
        private string description;
        private string name;
        private string status;
        private string type;
        private string version;

        private TagSetResponse[] tagSets;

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
        [XmlElement("description")]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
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

        [XmlElement("status")]
        public string Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        [XmlElement("type")]
        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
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
        /// <summary>
        /// Expects a tagSets wrapper with tagSet children; absent wrapper leaves this null.
        /// </summary>
        [XmlArray("tagSets")]
        [XmlArrayItem("tagSet")]
        public TagSetResponse[] TagSets
        {
            get
            {
                return this.tagSets;
            }
            set
            {
                this.tagSets = value;
            }
        }
    }

    /// <summary>
    /// Content permissions nest four levels: contentPermissionsList, repeated contentPermissions,
    /// then content and permissions, then repeated permissionInfo, each of which may be null when
    /// missing.
    /// </summary>
    [XmlRoot("contentPermissionsResponse")]
    public class ContentPermissionsResponse
    {
        private status m_status;
        private ContentPermissionsList contentPermisssionsList;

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

        [XmlElement("contentPermissionsList")]
        public ContentPermissionsList ContentPermissionsList
        {
            get
            {
                return this.contentPermisssionsList;
            }
            set
            {
                this.contentPermisssionsList = value;
            }
        }
    }
    /// <summary>
    /// No XmlRoot; it only groups the repeated contentPermissions elements.
    /// </summary>
    public class ContentPermissionsList
    {
        private ContentPermissions[] contentPermissions;

        /// <summary>
        /// No wrapper: each contentPermissions element under the list becomes one entry.
        /// </summary>
        [XmlElement("contentPermissions")]
        public ContentPermissions[] ContentPermissions
        {
            get { return contentPermissions; }
            set { contentPermissions = value; }
        }
    }
    /// <summary>
    /// Pairs one content item with its permission entries.
    /// </summary>
    public class ContentPermissions
    {
        private Content content;
        private ContentPermission permissions;

        [XmlElement("content")]
        public Content Content
        {
            get { return content; }
            set { content = value; }
        }

        [XmlElement("permissions")]
        public ContentPermission Permissions
        {
            get { return permissions; }
            set { permissions = value; }
        }
    }
    /// <summary>
    /// Identifies a content item by id and descriptor.
    /// </summary>
    public class Content
    {
        private string id;
        private string descriptor;

        [XmlElement("id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [XmlElement("descriptor")]
        public string Descriptor
        {
            get { return descriptor; }
            set { descriptor = value; }
        }

    }
    /// <summary>
    /// Holds the permissionInfo elements for one content item.
    /// </summary>
    public class ContentPermission
    {
        private ContentPermissionInfo[] contentPermissionInfo;

        /// <summary>
        /// Reads the same element name, permissionInfo, as FolderGroupsPermissioned does, but into
        /// a different class with more fields.
        /// </summary>
        [XmlElement("permissionInfo")]
        public ContentPermissionInfo[] ContentPermissionInfo
        {
            get { return contentPermissionInfo; }
            set { contentPermissionInfo = value; }
        }


    }
    /// <summary>
    /// One grantee's access to one content item; flags and permission level stay as text.
    /// </summary>
    public class ContentPermissionInfo
    {
        private string granteeId;
        private string isWorkspaceUser;
        private string permission;
        private string drm;
        private string canCreateDoc;
        private string isInhertied;
        private string isImplicit;

        [XmlElement("granteeId")]
        public string GranteeId
        {
            get { return granteeId; }
            set { granteeId = value; }
        }
        [XmlElement("isWorkspaceUser")]
        public string IsWorkspaceUser
        {
            get { return isWorkspaceUser; }
            set { isWorkspaceUser = value; }
        }
        [XmlElement("permission")]
        public string Permission
        {
            get { return permission; }
            set { permission = value; }
        }
        [XmlElement("drm")]
        public string Drm
        {
            get { return drm; }
            set { drm = value; }
        }
        [XmlElement("canCreateDoc")]
        public string CanCreateDoc
        {
            get { return canCreateDoc; }
            set { canCreateDoc = value; }
        }

        /// <summary>
        /// Auto-properties map exactly like the field-backed ones, since XmlSerializer sees only
        /// the public members.
        /// </summary>
        [XmlElement("canCreateFolder")]
        public string CanCreateFolder
        {
            get;
            set;
        }

        [XmlElement("canEditFolderCF")]
        public string CanEditFolderCF
        {
            get;
            set;
        }
        
        /// <summary>
        /// The element name string must match the incoming XML exactly, so changing its spelling
        /// stops this value from being read.
        /// </summary>
        [XmlElement("isInhertied")]
        public string IsInhertied
        {
            get { return isInhertied; }
            set { isInhertied = value; }
        }
        [XmlElement("isImplicit")]
        public string IsImplicit
        {
            get { return isImplicit; }
            set { isImplicit = value; }
        }


    }
    /// <summary>
    /// The root name has no Response suffix, unlike most root types here.
    /// </summary>
    [XmlRoot("documentAssertionState")]
    public class DocumentAssertionState
    {
        private status m_status;

        private AssertionState[] m_assertionState;

        [XmlElement("status")]
        public status Status
        {
            get
            {
                return this.m_status;
            }
            set
            {
                this.m_status = value;
            }
        }

        /// <summary>
        /// Repeated state elements sit directly under the root with no wrapper, each becoming one
        /// AssertionState.
        /// </summary>
        [XmlElement("state")]
        public AssertionState[] AssertionState
        {
            get
            {
                return m_assertionState;
            }
            set
            {
                m_assertionState = value;
            }
        }
    }
    /// <summary>
    /// One name and value pair.
    /// </summary>
    public class AssertionState
    {
        /// <summary>
        /// Starts as an empty string, so an absent name or value element leaves an empty string
        /// rather than null.
        /// </summary>
        private string m_name = string.Empty;
        private string m_value = string.Empty;
        [XmlElement("name")]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        [XmlElement("value")]
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
    }
    /// <summary>
    /// The root is xmlWorkspaceReportResponse, and the reports come from a reportResponse wrapper
    /// whose children are named dataSet.
    /// </summary>
    [XmlRoot("xmlWorkspaceReportResponse")]
    public class DocumentAccessReportResponse
    {
        private status m_status;

        private DocumentAccessReport[] m_DocumentAccessReport;

        /// <summary>
        /// Public parameterless constructor required by XmlSerializer.
        /// </summary>
        public DocumentAccessReportResponse()
        {
        }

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

        [XmlArray("reportResponse")]
        [XmlArrayItem("dataSet")]
        public DocumentAccessReport[] DocumentAccessReport
        {
            get
            {
                return this.m_DocumentAccessReport;
            }
            set
            {
                this.m_DocumentAccessReport = value;
            }
        }
    }

    /// <summary>
    /// One data set: an id attribute and the rows it holds.
    /// </summary>
    [Serializable]
    public class DocumentAccessReport
    {

        private DocumentAccessReportRow[] m_DocumentAccessReportRow;
        private string id;

        /// <summary>
        /// Read from the id attribute on the dataSet element; an id child element would not be read
        /// here.
        /// </summary>
        [XmlAttribute(AttributeName = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// Its position among the members has no effect on the mapping.
        /// </summary>
        public DocumentAccessReport()
        {
        }

        /// <summary>
        /// Repeated row elements directly inside dataSet, one DocumentAccessReportRow each.
        /// </summary>
        [XmlElement("row")]
        public DocumentAccessReportRow[] DocumentAccessReportRow
        {
            get
            {
                return this.m_DocumentAccessReportRow;
            }
            set
            {
                this.m_DocumentAccessReportRow = value;
            }
        }
    }
    /// <summary>
    /// One access record for a grantee; the counters are long and the dates are nested createdOn
    /// objects.
    /// </summary>
    [Serializable]
    public class DocumentAccessReportRow
    {
        private string groupId;
        private string userId;
        private string descriptor;
        private string groupType;
        private string access;
        /// <summary>
        /// Counters are long, so an absent element leaves 0, which cannot be told apart from a real
        /// zero, and empty or non-numeric text makes deserialization throw instead of yielding a
        /// value.
        /// </summary>
        private long printed;
        private long viewed;
        /// <summary>
        /// Each date maps to a nested createdOn element; absent dates stay null.
        /// </summary>
        private createdOn viewedOn;
        private long viewedVersion;
        private createdOn firstViewedOn;
        private createdOn lastViewedOn;
        private createdOn firstAlert;
        private createdOn lastAlert;
        /// <summary>
        /// Also a long, with the same absent-means-zero and bad-text-throws behaviour as the other
        /// counters.
        /// </summary>
        private long alertFailure;
        private string errorCode;

        [XmlElement("groupId")]
        public string GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }

        [XmlElement("userId")]
        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        [XmlElement("descriptor")]
        public string Descriptor
        {
            get { return descriptor; }
            set { descriptor = value; }
        }
        [XmlElement("groupType")]
        public string GroupType
        {
            get { return groupType; }
            set { groupType = value; }
        }
        [XmlElement("access")]
        public string Access
        {
            get { return access; }
            set { access = value; }
        }
        [XmlElement("printed")]
        public long Printed
        {
            get { return printed; }
            set { printed = value; }
        }
        [XmlElement("viewed")]
        public long Viewed
        {
            get { return viewed; }
            set { viewed = value; }
        }
        [XmlElement("viewedOn")]
        public createdOn ViewedOn
        {
            get { return viewedOn; }
            set { viewedOn = value; }
        }
        [XmlElement("viewedVersion")]
        public long ViewedVersion
        {
            get { return viewedVersion; }
            set { viewedVersion = value; }
        }
        [XmlElement("firstViewedOn")]
        public createdOn FirstViewedOn
        {
            get { return firstViewedOn; }
            set { firstViewedOn = value; }
        }
        [XmlElement("lastViewedOn")]
        public createdOn LastViewedOn
        {
            get { return lastViewedOn; }
            set { lastViewedOn = value; }
        }
        [XmlElement("firstAlert")]
        public createdOn FirstAlert
        {
            get { return firstAlert; }
            set { firstAlert = value; }
        }
        [XmlElement("lastAlert")]
        public createdOn LastAlert
        {
            get { return lastAlert; }
            set { lastAlert = value; }
        }
        [XmlElement("alertFailure")]
        public long AlertFailure
        {
            get { return alertFailure; }
            set { alertFailure = value; }
        }
        [XmlElement("errorCode")]
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }


    }

    /// <summary>
    /// Uses public fields rather than properties, which XmlSerializer maps the same way, and its
    /// status is of type statusIndex rather than status.
    /// </summary>
    [XmlRoot("workingSetItemsResponse")]
    public class GetWorkingSetChildrensResponse
    {
        [XmlElement("status")]
        public statusIndex status;

        [XmlElement("transactionId")]
        public string transactionId;

        /// <summary>
        /// Repeated workspace elements directly under the root, each becoming one WorkspaceDetails
        /// entry.
        /// </summary>
        [XmlElement("workspace")]
        public WorkspaceDetails[] workspaces;
    }
    /// <summary>
    /// One workspace entry; all values are strings, including phase and security level.
    /// </summary>
    [Serializable]
    public class WorkspaceDetails
    {
        private string id;
        private string workspaceName;
        private string phase;
        private string workspaceType;
        private string host;
        private string securityLevel;

        [XmlElement("id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [XmlElement("workspaceName")]
        public string WorkspaceName
        {
            get { return workspaceName; }
            set { workspaceName = value; }
        }
        [XmlElement("phase")]
        public string Phase
        {
            get { return phase; }
            set { phase = value; }
        }
        /// <summary>
        /// The property name WorkspaceType is fed from the type element.
        /// </summary>
        [XmlElement("type")]
        public string WorkspaceType
        {
            get { return workspaceType; }
            set { workspaceType = value; }
        }
        [XmlElement("host")]
        public string Host
        {
            get { return host; }
            set { host = value; }
        }
        [XmlElement("securityLevel")]
        public string SecurityLevel
        {
            get { return securityLevel; }
            set { securityLevel = value; }
        }
    }

    /// <summary>
    /// Also built on public fields with a statusIndex status.
    /// </summary>
    [XmlRoot("workingSetResponse")]
    public class GetWorkingSetsResponse
    {
        [XmlElement("status")]
        public statusIndex status;

        /// <summary>
        /// Repeated workingSet elements directly under the root, with no wrapper.
        /// </summary>
        [XmlElement("workingSet")]
        public WorkingSet[] workingSets;
    }

    /// <summary>
    /// Pairs the status with the workspace group role list.
    /// </summary>
    [XmlRoot("workspaceGroupRolesListResponse")]
    public class GetWorkspaceGroupRoleResponse
    {
        private status m_status;
        private WorkspaceGroupRole[] m_workspaceGroupRole;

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
        /// Expects a workspaceGroupRoles wrapper whose workspaceGroupRole children each become one
        /// WorkspaceGroupRole; absent wrapper leaves this null.
        /// </summary>
        [XmlArray("workspaceGroupRoles")]
        [XmlArrayItem("workspaceGroupRole")]
        public WorkspaceGroupRole[] workspaceGroupRole
        {
            get
            {
                return m_workspaceGroupRole;
            }
            set
            {
                m_workspaceGroupRole = value;
            }
        }
    }

}
