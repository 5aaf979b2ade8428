using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// Class that represents structure serialized WorkspaceStatisticsRequest.
    /// </summary>
    [Serializable]
    [XmlRoot("workspaceStatisticsRequest")]
    public class WorkspaceStatisticsRequest
    {
        /// <summary>
        /// This property specifies m_workspaceIds of type string[]. 
        /// </summary>
        private string[] m_workspaceIds;
        /// <summary>
        /// The ids are strings, not numbers, and each one is wrapped as a "workspaceId" item inside
        /// "workspaceIds". A null array leaves out the whole wrapper.
        /// </summary>
        [XmlArray("workspaceIds"), XmlArrayItem("workspaceId")]
        public string[] WorkspaceIds
        {
            set
            {
                m_workspaceIds = value;
            }
            get
            {
                return m_workspaceIds;
            }
        }
    }//End of class

}//End of namespace
