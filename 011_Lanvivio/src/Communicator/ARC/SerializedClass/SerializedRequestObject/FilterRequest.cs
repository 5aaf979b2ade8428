using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
	/// <summary>
	/// Class that represents structure serialized FilterRequest.
	/// </summary>
    [Serializable]
    [XmlRoot("filterRequest")]
	public class FilterRequest
	{
        /// <summary>
        /// This property specifies Filters of type Filter[]. 
        /// </summary>
        [XmlArray("filters"), XmlArrayItem("filter")]
        public Filter[] Filters { get; set; }

    }//End of Class
    /// <summary>
    /// A filter pairs one field name with its terms. The terms repeat as "term" elements directly
    /// under "filter", with no wrapper.
    /// </summary>
    [Serializable]
    public class Filter
    {
        /// <summary>
        /// Name of the field on which filter is to be applied 
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Array of terms on which filter is to be applied
        /// </summary>
        [XmlElement("term")]
        public string[] Term { get; set; }
    }
      
}//End of namespace
