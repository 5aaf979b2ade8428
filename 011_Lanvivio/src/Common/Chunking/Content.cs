/*
 * Defines the XML-serializable records for a content item and for the user who created or changed
 * it. Content stores a content item's name, size, paths, type, ids, version, progress, error text
 * and download/update flags behind plain get/set properties. Its XmlInclude lets a Document-typed
 * object be written and read through a Content-typed reference. createdBy stores a user's id,
 * first and last name, organisation and email, and some of its XML element names differ from its
 * property names. Neither class checks any value: each property only stores and returns what it
 * was given.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.CompilerServices;



namespace Lanvivio.Common.Chunking
{
    /// <summary>
    /// XmlInclude registers the derived Document type with XmlSerializer, so a Document can be
    /// serialized where a Content is declared and is read back as a Document rather than causing a
    /// serialization error.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(Document))]
   
    public class Content 
    {
        /// <summary>
        /// The backing fields are protected, so Document and other subclasses can read and set them
        /// without going through the properties.
        /// </summary>
        protected string _name;
        protected long _size;
        protected string _courierAttPath;
        protected string _path;
        protected string _protection;
        protected eContentType _type;
        /// <summary>
        /// _id and _parentId are plain longs that default to 0 when no value is set or none appears
        /// in the XML.
        /// </summary>
        protected long _id;
        protected double _progressValue;
        private string _version;

        private bool _isProgressValueAdded;
        private bool shouldDownloadFile;
        private AttachmentType _attachmentType;

        public AttachmentType AttachmentType
        {
            get { return _attachmentType; }
            set { _attachmentType = value; }

        } 

        private long _parentId;

        /// <summary>
        /// Properties with no XmlElement attribute, such as this one, are still serialized by
        /// XmlSerializer under their own property name because they are public and read/write.
        /// </summary>
        public DownloadStatus FileDownloadStatus { get; set; }

        public long Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
            }
        }

        /// <summary>
        /// The backing field _fileURL is declared further down and starts as the empty string, so
        /// an unset URL reads as "" rather than null.
        /// </summary>
        public string FileURL
        {
            get
            {
                return _fileURL;
            }
            set
            {
                _fileURL = value;
            }
        }
        public string CourierAttPath
        {
            get
            {
                return _courierAttPath;
            }
            set
            {
                _courierAttPath = value;
            }
        }
        public string Protection
        {
            get
            {
                return _protection;
            }
            set
            {
                _protection = value;
            }
        }

        public eContentType Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        /// <summary>
        /// This property has no attribute, so its lower-case name "id" is used as the XML element
        /// name as it stands.
        /// </summary>
        public long id
        {

            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        [XmlElement("ProgressValue")]
        public double ProgressValue
        {
            get { return _progressValue; }
            set { _progressValue = value; }
        }

        /// <summary>
        /// IsProgressValueAdded is kept beside ProgressValue and serialized with it; both default
        /// to false and 0.
        /// </summary>
        [XmlElement("IsProgressValueAdded")]
        public bool IsProgressValueAdded
        {
            get { return _isProgressValueAdded; }
            set { _isProgressValueAdded = value; }
        }

        



        [XmlElement("parentId")]
        public long parentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }

        [XmlElement("version")]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
        private string _innerPath;
        public string InnerPath
        {
            get { return _innerPath; }
            set { _innerPath = value; }
        }

        /// <summary>
        /// Starts as the empty string, so callers can append to or compare ErrorMessage without a
        /// null check.
        /// </summary>
        private string _ErrorMessage = "";
        public string ErrorMessage
        {
            get { return _ErrorMessage; }
            set { _ErrorMessage = value; }
        }

        private bool _updateFile;
        /// <summary>
        /// The element name "upDateFile" differs in case from the property name, and XML element
        /// names are case-sensitive, so incoming data must use this exact spelling.
        /// </summary>
        [XmlElement("upDateFile")]
        public bool UpdateFile
        {
            get { return _updateFile; }
            set { _updateFile = value; }
        }
        [XmlElement("ModificationType")]
        public ModifiedType ModificationType { get; set; }
        /// <summary>
        /// The ModifiedFileAction property is written under the element name "FileModifiedStatus",
        /// not under its own name.
        /// </summary>
        [XmlElement("FileModifiedStatus")]
        public ModifiedAction ModifiedFileAction { get; set; }

        /// <summary>
        /// Both ChunkFileId and FileURL default to empty strings, unlike the other string fields,
        /// which start as null.
        /// </summary>
        string _chunkFileId = string.Empty;
        string _fileURL = string.Empty;

        [XmlElement("ChunkFileId")]
        public string ChunkFileId
        {
            get { return _chunkFileId; }
            set { _chunkFileId = value; }
        }

        [XmlElement("ShouldDownloadFile")]
        public bool ShouldDownloadFile
        {
            get
            {
                return shouldDownloadFile;
            }
            set
            {
                shouldDownloadFile = value;
            }
        }
        
    }

    /// <summary>
    /// createdBy is used by Document for both the creator and the last modifier of a document.
    /// </summary>
    [Serializable]
    public class createdBy
    {
        private long _userId;

        private string firstname;

        private string lastName;
        [XmlElement("firstName")]
        public string Firstname
        {
            get
            {
                return firstname;
            }
            set
            {
                firstname = value;
            }
        }
        /// <summary>
        /// Secondname maps to the XML element "lastName", so the property name and the wire name
        /// differ.
        /// </summary>
        [XmlElement("lastName")]

        public string Secondname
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

        [XmlElement("userId")]
        public long UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                _userId = value;
            }
        }

        private string _org;

        private string _email;
       
        /// <summary>
        /// The name fields are set to "" so that unset names read as empty, while org and email
        /// stay null and userId stays 0. Being public and parameterless, this constructor is also
        /// the one XmlSerializer uses.
        /// </summary>
        public createdBy()
        {
            firstname = "";
            lastName = "";
        }


        public string org
        {
            get { return _org; }
            set { _org = value; }
        }
        public string email
        {
            get { return _email; }
            set { _email = value; }
        }
    }
}
