/*
 * Reads an xmlWorkspaceReportResponse reply down a chain of wrappers. The root holds a status and
 * a reportResponse, which holds a dataSet, and each of its row elements becomes one DataSetRow. A
 * row records a user id, first and last name, role, an event name and a viewed version, all as
 * strings. Every level is a plain get/set property with no constructor, so a missing element
 * leaves that level null, and reading Rows means handling null at each step.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region Workspace Report Response

    [XmlRoot("xmlWorkspaceReportResponse")]
    public class WorkspaceReportResponse
    {
        private status m_status;
        private ReportResponse reportResponse;


        /// <summary>
        /// Gets or sets the status of the response.
        /// </summary>
        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }
        /// <summary>
        /// Gets or sets the values of the response.
        /// </summary>
        [XmlElement("reportResponse")]
        public ReportResponse ReportResponse
        {
            get { return reportResponse; }
            set { reportResponse = value; }
        }
        
    }


    public class ReportResponse
    {
        [XmlElement("dataSet")]
        public DataSet DataSet
        {
            get { return dataSet; }
            set { dataSet = value; }
        }

        private DataSet dataSet;
        
    }

    /// <summary>
    /// This DataSet is a local class, not System.Data.DataSet. The file does not import
    /// System.Data, so the name resolves to this type.
    /// </summary>
    public class DataSet
    {
        private DataSetRow[] rows;

        /// <summary>
        /// XmlElement on the array means row elements sit directly under dataSet, with no wrapper
        /// element between them.
        /// </summary>
        [XmlElement("row")]
        public DataSetRow[] Rows
        {
            get { return rows; }
            set { rows = value; }
        }
    }

    public class DataSetRow
    {
        private string userId;
        [XmlElement("userId")]
        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }
        private string firstName;
        [XmlElement("firstName")]
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }
        private string lastName;
        [XmlElement("lastName")]
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }
        private string role;
        [XmlElement("role")]
        public string Role
        {
            get { return role; }
            set { role = value; }
        }
        private string eventName;
        /// <summary>
        /// The element is named event, which is a C# keyword. The property is therefore called
        /// EventName, and the element name is given explicitly.
        /// </summary>
        [XmlElement("event")]
        public string EventName
        {
            get { return eventName; }
            set { eventName = value; }
        }
        private string viewedVersion;
        [XmlElement("viewedVersion")]
        public string ViewedVersion
        {
            get { return viewedVersion; }
            set { viewedVersion = value; }
        }
    }
    #endregion
}
