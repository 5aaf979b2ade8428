/*
 * Extends Content with the metadata that a document carries in XML. Mime type, notes, index and
 * order numbers, keywords, creator and modifier stamps, location, size, hash, page count and
 * similar values are public fields, mostly strings, each mapped to an XML element. Upload and
 * download pause states, pause details, the local modification time, the document name and the
 * last chunk number are serialized as well. The Stream property is excluded so that the object as
 * a whole can still be serialized.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.CompilerServices;
using Lanvivio.Communicator.ARC;

namespace Lanvivio.Common.Chunking
{
    [Serializable]
    public class Document : Content
    {
        #region XmlElementAttributes
        /// <summary>
        /// Values that look numeric or boolean, such as fileSize, pageCount, indexingDisabled and
        /// isFavorite, are stored as strings, so deserialization does no parsing and callers must
        /// convert them.
        /// </summary>
        [XmlElement("mimeType")]
        public string m_mimeType;
        [XmlElement("noteRequired")]
        public string m_noteRequired;
        [XmlElement("indexNumber")]
        public string m_indexNumber;
        [XmlElement("orderNumber")]
        public string m_orderNumber;
        [XmlElement("indexingDisabled")]
        public string m_indexingDisabled;
        [XmlElement("note")]
        public string m_note;
        [XmlElement("keywords")]
        public string m_keywords;
        /// <summary>
        /// The effectiveDate type is used for three timestamps here, and createdBy is reused for
        /// both the creator and the last modifier.
        /// </summary>
        [XmlElement("CreatedOn")]
        public effectiveDate m_CreatedOn;
        [XmlElement("createdBy")]
        public createdBy m_createdBy;
        [XmlElement("lastModifiedOn")]
        public effectiveDate m_lastModifiedOn;
        [XmlElement("lastModifiedBy")]
        public createdBy m_lastModifiedBy;
        [XmlElement("location")]
        public string m_location;
        [XmlElement("fileSize")]
        public string m_fileSize;
        [XmlElement("fileHash")]
        public string m_fileHash;
        [XmlElement("pageCount")]
        public string m_pageCount;
        [XmlElement("effectiveDate")]
        public effectiveDate m_effectiveDate;
        [XmlElement("isFavorite")]
        public string m_isFavorite;
        [XmlElement("updateReason")]
        public string m_updateReason;
        [XmlElement("pdfProtection")]
        public string m_pdfProtection;
        [XmlElement("parentName")]
        public string m_parentName;
        /// <summary>
        /// Upload and download each get their own _pauseChunkStatus, so the two directions can be
        /// paused and tracked independently.
        /// </summary>
        [XmlElement("uploadStatus")]
        public _pauseChunkStatus uploadStatus;
        [XmlElement("downloadStatus")]
        public _pauseChunkStatus downloadStatus;
        [XmlElement("folderId")]
        public string FolderId;
        /// <summary>
        /// This private field has no attribute of its own; XmlSerializer ignores private fields, so
        /// the pause details reach the XML only through the PauseInfo property as
        /// "documentPauseInfo".
        /// </summary>
        DocumentPauseDetail pauseInfo;
        #endregion

        #region Document Properties
        [XmlElement("documentPauseInfo")]
        public DocumentPauseDetail PauseInfo
        {
            get
            {
                return this.pauseInfo;
            }
            set
            {
                this.pauseInfo = value;
            }
        }
        /// <summary>
        /// If never set, this holds DateTime.MinValue, and that value is also what gets serialized.
        /// </summary>
        private DateTime _localLastModifiedOn;
        [XmlElement("localLastModifiedOn")]
        public DateTime LocalLastModifiedOn
        {
            get { return _localLastModifiedOn; }
            set { _localLastModifiedOn = value; }
        }
        private string _documentName;
        [XmlElement("documentName")]
        public string DocumentName
        {
            get { return _documentName; }
            set { _documentName = value; }
        }

        /// <summary>
        /// LastChunkNumber defaults to 0 and is stored and returned as given, with no range check
        /// against the file size.
        /// </summary>
        private int _lastChunkNumber;
        [XmlElement("lastChunkNumber")]
        public int LastChunkNumber
        {
            get { return _lastChunkNumber; }
            set { _lastChunkNumber = value; }
        }
        /// <summary>
        /// Public and read-write but marked XmlIgnore, since a Stream cannot be
        /// serialized by XmlSerializer.
        /// </summary>
        private Stream _stream;

        [XmlIgnore]
        public Stream Stream
        {
            get { return _stream; }
            set { _stream = value; }
        }
        #endregion

    }
}
