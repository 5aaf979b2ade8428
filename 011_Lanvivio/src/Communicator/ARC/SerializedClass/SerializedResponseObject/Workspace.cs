/*
 * Maps two workspace XML responses. workspaceDocumentsResponse nests a documents element whose
 * repeated modifiedDocument children each pair a document id with a workspace id.
 * workspaceStatisticsResponse holds a wrapped list of per-workspace counts. Every id and count is
 * kept as a string.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// This class represents a get modified  documents response object 
    /// </summary>
    #region XmlRoot
    [XmlRoot("workspaceDocumentsResponse")]
    public class WorkspaceDocumentsResponse
    {
        #region XmlElement
        [XmlElement("status")]
        public status Status { get; set; }

        /// <summary>
        /// A single documents element, not a list; the repeated entries live one level down in
        /// Document.
        /// </summary>
        [XmlElement("documents")]
        public Document Documents { get; set; }
        #endregion XmlElement
    }
    #endregion XmlRoot

    /// <summary>
    /// Wraps the documents element's children so that they can repeat without another wrapper
    /// element.
    /// </summary>
    [Serializable]
    public class Document
    {
        /// <summary>
        /// XmlElement on an array means each modifiedDocument element sits directly inside
        /// documents with no extra wrapper, unlike XmlArray, which expects one.
        /// </summary>
        [XmlElement("modifiedDocument")]
        public ModifiedDocument[] ModifiedDocument { get; set; }
    }

    /// <summary>
    /// One changed document: ids only, both as strings.
    /// </summary>
    [Serializable]
    public class ModifiedDocument
    {
        [XmlElement("documentId")]
        public string DocumentId { get; set; }

        [XmlElement("workspaceId")]
        public string WorkspaceId { get; set; }
    }
    #region XmlRoot
    /// <summary>
    /// Reads statistics for one or more workspaces from a wrapped list.
    /// </summary>
    [XmlRoot("workspaceStatisticsResponse")]
    public class WorkspaceStatisticsResponse
    {
        /// <summary>
        /// Backing field for the statistics list, set by the serializer through the property.
        /// </summary>
        private WorkspaceStatistics[] m_WorkspaceStatistics;

        #region XmlElement
        [XmlElement("status")]
        public status Status { get; set; }

        /// <summary>
        /// Here XmlArray does expect the workspaceStatisticsList wrapper around the repeated
        /// workspaceStatistics items; an absent wrapper leaves the array null.
        /// </summary>
        [XmlArray("workspaceStatisticsList")]
        [XmlArrayItem("workspaceStatistics")]
        public WorkspaceStatistics[] WorkspaceStatistics{
            get { return m_WorkspaceStatistics; }
            set { m_WorkspaceStatistics = value; }
        }
        #endregion XmlElement
    }
    #endregion XmlRoot

    /// <summary>
    /// One workspace's counters, each tied to the workspaceId it reports on.
    /// </summary>
    [Serializable]
    public class WorkspaceStatistics
    {
        #region Member Variables
        /// <summary>
        /// Counts are stored as text, so a value like "12" has to be parsed before any arithmetic.
        /// </summary>
        private string numOfDocuments;
        private string numOfFolders;
        private string numOfGroups;
        private string numOfPermissions;
        /// <summary>
        /// Read from its own numOfPermissionsForWS element, apart from numOfPermissions.
        /// </summary>
        private string numOfPermissionsForWS;
        private string numOfUsers;
        private string workspaceId;
        
        #endregion Member Variables

        #region XmlElement Variable
        [XmlElement("numOfDocuments")]
        public string NumOfDocuments {
            get { return numOfDocuments; }
            set { numOfDocuments = value; }
        }

        [XmlElement("numOfFolders")]
        public string NumOfFolders {
            get { return numOfFolders; }
            set { numOfFolders = value; }
        }

        [XmlElement("numOfGroups")]
        public string NumOfGroups
        {
            get { return numOfGroups; }
            set { numOfGroups = value; }
        }

        [XmlElement("numOfPermissions")]
        public string NumOfPermissions {
            get { return numOfPermissions; }
            set { numOfPermissions = value; }
        }

        [XmlElement("numOfPermissionsForWS")]
        public string NumOfPermissionsForWS {
            get { return numOfPermissionsForWS; }
            set { numOfPermissionsForWS = value; }
        }

        [XmlElement("numOfUsers")]
        public string NumOfUsers {
            get { return numOfUsers; }
            set { numOfUsers = value; }
        }

        /// <summary>
        /// Identifies the workspace these counts belong to.
        /// </summary>
        [XmlElement("workspaceId")]
        public string WorkspaceId {
            get { return workspaceId; }
            set { workspaceId = value; }
        }
        #endregion XmlElement Variable

    }
}
