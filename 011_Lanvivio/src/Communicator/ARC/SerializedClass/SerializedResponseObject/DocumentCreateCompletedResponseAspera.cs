/*
 * Reads a createAsperaDocumentResponse: an overall status plus a fileList element. Each document
 * child of fileList carries its own status, a document id and a version string, so results are
 * reported per document as well as for the whole response.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [Serializable()]
    [XmlRoot("createAsperaDocumentResponse")]
    public class DocumentCreateCompletedResponseAspera
    {
        status m_status;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        AsperaDocuments m_fileItem;

        [XmlElement("fileList")]
        public AsperaDocuments FileItems
        {
            get { return this.m_fileItem; }
            set { this.m_fileItem = value; }
        }
    }

   [Serializable()]
    public class AsperaDocuments {

       /// <summary>
       /// A public field rather than a property, which XmlSerializer binds in the same way.
       /// Repeated document children of fileList fill it in order, and a fileList with none leaves
       /// it null.
       /// </summary>
       [XmlElement("document")]
       public fileItem[] AsperaDocumentList;
   }

    [Serializable()]
    public class fileItem
    {
        status m_fileItemStatus;

        [XmlElement("status")]
        public status Status
        {
            get { return m_fileItemStatus; }
            set { m_fileItemStatus = value; }
        }

        string m_documentId;

        [XmlElement("documentId")]
        public string DocumentId
        {
            get { return m_documentId; }
            set { m_documentId = value; }
        }



        string m_version;

        [XmlElement("version")]
        public string Version
        {
            get { return this.m_version; }
            set { this.m_version = value; }
        }

    }
}
