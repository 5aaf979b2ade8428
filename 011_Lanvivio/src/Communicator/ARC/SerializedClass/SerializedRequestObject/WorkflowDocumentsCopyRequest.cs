using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject; 

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// Class that represents structure serialized WorkflowDocumentsCopy .
    /// </summary>
    [Serializable]
    [XmlRoot("workflowDocumentsCopyRequest")]
    public class WorkflowDocumentsCopyRequest
    {
        /// <summary>
        /// Property that Specifies the EntityIds.
        /// </summary>
        private Entity[] m_EntityIds;
        /// <summary>
        /// Each Entity becomes an "entityId" item inside the "entityIds" wrapper. A null array
        /// leaves out the wrapper.
        /// </summary>
        [XmlArray("entityIds"), XmlArrayItem("entityId")] 
        public Entity[] EntityIds
        {
            set
            {
                m_EntityIds = value;
            }
            get
            {
                return m_EntityIds;
            }
        }

    } // End of class

}//End of namespace
