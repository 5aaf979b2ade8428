using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// Class that represents structure serialized SearchExchangesGetRequest.
    /// </summary>
    [XmlRoot("searchRequest")]
    public class SearchExchangesGetRequest
    {
        /// <summary>
        /// This property specifies entityType of type string. 
        /// </summary>
        [XmlElement("entityType")]
        public string EntityType { set; get; }

        /// <summary>
        /// This property specifies Term of type string. 
        /// </summary>
        [XmlElement("term")]
        public string Term { set; get; }

        /// <summary>
        /// This property specifies checkWorkspacesFiltered of type string. 
        /// </summary>
        [XmlElement("checkWorkspacesFiltered")]
        public string CheckWorkspacesFiltered { set; get; }

        /// <summary>
        /// This property specifies SearchFields of type FieldDetail[].
        /// </summary>
        [XmlArray("searchFields"), XmlArrayItem("field")]
        public FieldDetail[] Fields { set; get; }

        /// <summary>
        /// This property specifies sortOrder of type SortOrder. 
        /// </summary>
        [XmlElement("sortOrder")]
        public SortOrder SortOrder { get; set; }

        /// <summary>
        /// This property specifies dashboardView of type string. 
        /// </summary>
        [XmlElement("dashboardView")]
        public string DashboardView { set; get; }

    }//End of Class
    
    /// <summary>
    /// Each field is a name with one or more terms to match. The terms are written as repeated
    /// "term" elements with no wrapper.
    /// </summary>
    [Serializable]
    public class FieldDetail
    {
        [XmlElement("name")]
        public string Name { set; get; }

        [XmlElement("term")]
        public string[] Terms { set; get; }
    }

    /// <summary>
    /// Both the field name and the direction go out as raw strings. Nothing here checks that the
    /// field exists or that the direction is a valid value.
    /// </summary>
    [Serializable]
    public class SortOrder
    {
        [XmlElement("fieldName")]
        public string FieldName { set; get; }

        [XmlElement("direction")]
        public string Direction { set; get; }
    }
}//End of namespace
