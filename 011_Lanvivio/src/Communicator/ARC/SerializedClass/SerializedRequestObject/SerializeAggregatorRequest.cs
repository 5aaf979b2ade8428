/*
 * Builds an aggregatorRequest that bundles up to two sub-requests, each pairing a relativeURL with
 * an xmlBody. The xmlBody has one member per supported operation. Callers fill the members they
 * need and leave the rest null, so those members are omitted from the XML.
 */
using Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using Lanvivio.Platform.Arc.CommunicationManager.SerializedRequestObject;
using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// Both fields map to the element name request, so the document and folder payloads share one
    /// element name inside aggregatorRequest; the order tells them apart, the document one first.
    /// </summary>
    [XmlRoot(ElementName = "aggregatorRequest", IsNullable = false)]
    public class SerializeAggregatorRequest
    {
        [XmlElement("request", Order = 1)]
        public AggregatorDocumentCreateRequest request;
        [XmlElement("request", Order = 2)]
        public AggregatorFolderCreateRequest aggregatorRequest;
    }

    /// <summary>
    /// Has the same members as AggregatorFolderCreateRequest. Which of the two types is used
    /// decides which aggregator slot the entry fills.
    /// </summary>
    public class AggregatorDocumentCreateRequest
    {
        private string relativeURL;

        [XmlElement("xmlBody")]
        public XMLBodyRequest xmlBody;

        [XmlElement("relativeURL")]
        public string RelativeURL
        {
            get { return relativeURL; }
            set { relativeURL = value; }
        }
    }

    public class AggregatorFolderCreateRequest
    {
        private string relativeURL;

        [XmlElement("xmlBody")]
        public XMLBodyRequest xmlBody;

        [XmlElement("relativeURL")]
        public string RelativeURL
        {
            get { return relativeURL; }
            set { relativeURL = value; }
        }
    }

    /// <summary>
    /// These fields have no attributes, so each nested request is written under its field name, not
    /// under its own XmlRoot name. For example, documentupdateRequest keeps the lowercase u, and a
    /// WorkspaceSettingsUpdateRequest appears as workspaceSetting.
    /// </summary>
    public class XMLBodyRequest
    {
        public FolderUpdateRequest folderUpdateRequest;
        public FolderCreateRequest folderCreateRequest;
        public FolderDeleteRequest folderDeleteRequest;
        public MoveContent moveContent;
        public DocumentUpdateRequest documentupdateRequest;
        public DocumentCreateRequest documentCreateRequest;
        public DocumentDeleteRequest documentDeleteRequest;
        public WorkspaceSettingsUpdateRequest workspaceSetting;
    }

    [XmlRoot("undoMove")]
    class undoMove
    {

    }

    [Serializable]
    class moveDetail
    {
        public String sourceFolderId;

        /// <summary>
        /// Sets sourceFolderId so it is never null after construction.
        /// </summary>
        public moveDetail()
        {
            this.sourceFolderId = "";
        }
    }
}
