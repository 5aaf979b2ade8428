/*
 * Maps a categoryListResponse reply onto a status and a list of categories, read from category
 * items inside a categoryList wrapper. Each category has a name, note, linked folder id, days
 * until due and two collaboration flags. It also has a routing wrapper whose destination items
 * each give a workspace group, a days-until-due value and an alert flag. Every value, numbers and
 * flags included, is held as a string, so callers must parse what they need.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region QnA
    [XmlRoot("categoryListResponse")]
    public class QnACategoryResponse
    {
        private status m_status;
        private Category[] m_Category;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        [XmlArray("categoryList")]
        [XmlArrayItem("category")]
        public Category[] Category
        {
            get { return m_Category; }
            set { m_Category = value; }
        }
    }

    /// <summary>
    /// One routing target of a category. Its days-until-due value is separate from the category's
    /// own value of the same name.
    /// </summary>
    [Serializable()]
    public class Destination
    {
        #region Property
        private string workspaceGroupId;
        [XmlElement("workspaceGroupId")]
        public string WorkspaceGroupId
        {
            get { return workspaceGroupId; }
            set { workspaceGroupId = value; }
        }

        /// <summary>
        /// Kept as text. An absent element leaves it null rather than zero, so callers must handle
        /// both null and non-numeric text before using it as a count.
        /// </summary>
        private string daysUntilDue;
        [XmlElement("daysUntilDue")]
        public string DaysUntilDue
        {
            get { return daysUntilDue; }
            set { daysUntilDue = value; }
        }

        private string alertRequired;
        [XmlElement("alertRequired")]
        public string AlertRequired
        {
            get { return alertRequired; }
            set { alertRequired = value; }
        }
        #endregion
    }
    [Serializable()]
    public class Category
    {
        #region Property
        private string name;
        [XmlElement("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string note;
        [XmlElement("note")]
        public string Note
        {
            get { return note; }
            set { note = value; }
        }

        private string linkedFolderId;
        [XmlElement("linkedFolderId")]
        public string LinkedFolderId
        {
            get { return linkedFolderId; }
            set { linkedFolderId = value; }
        }

        private string daysUntilDue;
        [XmlElement("daysUntilDue")]
        public string DaysUntilDue
        {
            get { return daysUntilDue; }
            set { daysUntilDue = value; }
        }
        /// <summary>
        /// The collaboration flags arrive as element text. Neither is converted to bool, so any
        /// test on them is a string comparison done by the caller.
        /// </summary>
        private string isCollaboration;
        [XmlElement("isCollaboration")]      
        public string IsCollaboration
        {
            get { return isCollaboration; }
            set { isCollaboration = value; }
        }

        private string isOverrideCollaborationEnabled;
        [XmlElement("isOverrideCollaborationEnabled")]
        public string IsOverrideCollaborationEnabled
        {
            get { return isOverrideCollaborationEnabled; }
            set { isOverrideCollaborationEnabled = value; }
        }
        /// <summary>
        /// Destinations are read from destination items inside a routing element. Changing either
        /// the XmlArray name or the XmlArrayItem name stops the routing list from deserializing.
        /// </summary>
        private Destination[] destinations;
        [XmlArray("routing")]
        [XmlArrayItem("destination")]
        public Destination[] Destinations
        {
            get { return destinations; }
            set { destinations = value; }
        }
        #endregion
    }
    #endregion
}
