/*
 * Describes the fileChunkJobRequest body that starts a chunked upload job. The root carries
 * chunkRequestInfo with the chunk count, plus a documentCreateRequest for a new document or a
 * documentUpdateRequest for an existing one; whichever reference is left null is not written. Both
 * branches end in the same ILPChunkDocument and ILPChunkPermissions types, so document fields,
 * custom fields and permission entries serialize identically for create and update. Every value,
 * including sizes and counts, is a string that the caller formats.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    /// <summary>
    /// these classes are used for starting chunkeding of document
    /// </summary>
    [XmlRootAttribute("fileChunkJobRequest", Namespace = "", IsNullable = false)]
    public class ILPStartChunkingSerializedRequest
    {
        /// <summary>
        /// Null members are omitted from the XML, so setting only chunkRequestInfo and one of the
        /// two request branches yields just those elements.
        /// </summary>
        private ILPChunkRequestInfo chunkRequestInfo;
        private ILPChunkDocumentCreateRequest chunkDocumentCreateRequest;
        private ILPChunkDocumentUpdateRequest chunkDocumentUpdateRequest;

        [XmlElement("chunkRequestInfo")]
        public ILPChunkRequestInfo ChunkRequestInfo  
        {
            get
            {
                return chunkRequestInfo;
            }
            set
            {
                chunkRequestInfo = value;
            }
        }

        /// <summary>
        /// Set this for a new document and leave ChunkDocumentUpdateRequest null; nothing in the
        /// class stops both from being set, in which case both elements are written.
        /// </summary>
        [XmlElement("documentCreateRequest")]
        public ILPChunkDocumentCreateRequest ChunkDocumentCreateRequest
        {
            get
            {
                return chunkDocumentCreateRequest;
            }
            set
            {
                chunkDocumentCreateRequest = value;
            }
        }

        [XmlElement("documentUpdateRequest")]
        public ILPChunkDocumentUpdateRequest ChunkDocumentUpdateRequest
        {
            get
            {
                return chunkDocumentUpdateRequest;
            }
            set
            {
                chunkDocumentUpdateRequest = value;
            }
        }

    }

    /// <summary>
    /// Unlike the create branch, update puts document and permissions directly under
    /// documentUpdateRequest with no inner documentCreate element.
    /// </summary>
    public class ILPChunkDocumentUpdateRequest
    {
        private ILPChunkDocument chunkDocument;
        private ILPChunkPermissions chunkPermissions;



        [XmlElement("document")]
        public ILPChunkDocument ChunkDocument
        {
            get
            {
                return chunkDocument;
            }
            set
            {
                chunkDocument = value;
            }
        }

        [XmlElement("permissions")]
        public ILPChunkPermissions ChunkPermissions
        {
            get
            {
                return chunkPermissions;
            }
            set
            {
                chunkPermissions = value;
            }
        }
    }

    /// <summary>
    /// Adds the documentCreate level, so the create path reads documentCreateRequest,
    /// documentCreate, then document and permissions.
    /// </summary>
    public class ILPChunkDocumentCreateRequest
    {
        private ILPChunkDocumentCreate chunkDocumentCreate;

        [XmlElement("documentCreate")]
        public ILPChunkDocumentCreate ChunkDocumentCreate
        {
            get
            {
                return chunkDocumentCreate;
            }
            set
            {
                chunkDocumentCreate = value;
            }
        }
    }

    public class ILPChunkDocumentCreate
    {
        private ILPChunkDocument chunkDocument;
        private ILPChunkPermissions chunkPermissions;



        [XmlElement("document")]
        public ILPChunkDocument ChunkDocument
        {
            get
            {
                return chunkDocument;
            }
            set
            {
                chunkDocument = value;
            }
        }

        [XmlElement("permissions")]
        public ILPChunkPermissions ChunkPermissions
        {
            get
            {
                return chunkPermissions;
            }
            set
            {
                chunkPermissions = value;
            }
        }

    }

    /// <summary>
    /// Fields is an XmlElement array, so each entry appears as a field element straight under
    /// customFields; two entries give two field elements and no list wrapper.
    /// </summary>
    public class ILPChunkCustomFields
    {
        [XmlElement("field")]
        public ILPChunkCustomField[] Fields;
    }

    [Serializable]
    public class ILPChunkCustomField
    {
        private string id;
        private string fieldValue;

        /// <summary>
        /// The id names which custom field to set and value carries its text; both are strings, so
        /// any field value must already be in the text form the server expects.
        /// </summary>
        [XmlElement("id")]
        public string Id
        {
            set
            {
                this.id = value;
            }
            get
            {
                return this.id;
            }

        }

        [XmlElement("value")]
        public string FieldValue
        {
            set
            {
                this.fieldValue = value;
            }
            get
            {
                return this.fieldValue;
            }

        }


    }

    /// <summary>
    /// Adds the permissioned level between permissions and the entries, giving the path
    /// permissions, permissioned, permissionInfo.
    /// </summary>
    public class ILPChunkPermissions
    {
        private ILPChunkPermissioned chunkPermissioned;



        [XmlElement("permissioned")]
        public ILPChunkPermissioned ChunkPermissioned
        {
            get
            {
                return chunkPermissioned;
            }
            set
            {
                chunkPermissioned = value;
            }
        }
    }

    public class ILPChunkPermissioned
    {
        private ILPChunkPermissionInfo[] permissionInfo;

        /// <summary>
        /// One permissionInfo element per array entry, with no wrapper beyond permissioned; a null
        /// array leaves permissioned empty.
        /// </summary>
        [XmlElement("permissionInfo")]
        public ILPChunkPermissionInfo[] PermissionInfo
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
    /// One grant: who receives it in granteeInfo, plus the permission, drm, keepExistingProtection
    /// and isInherited settings as strings.
    /// </summary>
    public class ILPChunkPermissionInfo
    {
        private Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.GranteeInfo m_granteeInfo;
        private string permission;
        private string drm;
        private string keepExistingProtection;
        private string isInherited;

        /// <summary>
        /// The full name pins the platform namespace's GranteeInfo type.
        /// </summary>
        [XmlElement("granteeInfo")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.GranteeInfo GranteeInfo
        {
            get
            {
                return this.m_granteeInfo;
            }
            set
            {
                this.m_granteeInfo = value;
            }
        }

        [XmlElement("permission")]
        public string Permission
        {
            get
            {
                return this.permission;
            }
            set
            {
                this.permission = value;
            }
        }

        [XmlElement("drm")]
        public string Drm
        {
            get
            {
                return this.drm;
            }
            set
            {
                this.drm = value;
            }
        }

        [XmlElement("keepExistingProtection")]
        public string KeepExistingProtection
        {
            get
            {
                return this.keepExistingProtection;
            }
            set
            {
                this.keepExistingProtection = value;
            }
        }

        [XmlElement("isInherited")]
        public string IsInherited
        {
            get
            {
                return this.isInherited;
            }
            set
            {
                this.isInherited = value;
            }
        }
    }

    /// <summary>
    /// The name, id, fileSize, extension, parentId and version auto-properties become elements of
    /// the same names; an unset one stays null and is skipped.
    /// </summary>
    public class ILPChunkDocument
    {
        private ILPChunkCustomFields customFields;

        [XmlElement("name")]
        public string Name
        {
            set;
            get;

        }

        [XmlElement("id")]
        public string Id
        {
            set;
            get;

        }

        /// <summary>
        /// fileSize is a string here, so a byte count such as 5242880 must be converted to text by
        /// the caller.
        /// </summary>
        [XmlElement("fileSize")]
        public string FileSize
        {
            set;
            get;
        }
        [XmlElement("extension")]
        public string Extension
        {
            get;
            set;
        }
        [XmlElement("parentId")]
        public string ParentId
        {
            set;
            get;
        }
        [XmlElement("version")]
        public string Version
        {
            set;
            get;
        }

        /// <summary>
        /// Optional; when null, no customFields element is written.
        /// </summary>
        [XmlElement("customFields")]
        public ILPChunkCustomFields CustomFields
        {
            get
            {
                return customFields;
            }
            set
            {
                customFields = value;
            }
        }

    }

    /// <summary>
    /// The chunk count travels as a string, for example "4" for a file split into four parts,
    /// whereas ChunkingInfo in the other start request uses an int.
    /// </summary>
    public class ILPChunkRequestInfo
    {
        [XmlElement("numberOfChunks")]
        public string NumberOfChunks
        {
            get;
            set;

        }

    }
}
