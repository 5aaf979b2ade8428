/*
 * Reads the result of a workflow document copy: an overall status plus a list of pairs, each
 * linking a source entity to its copied entity. Both entities in a pair are identified by an id
 * and a type string. Root and item names are used exactly as written in the attributes, so they
 * must match the XML sent back letter for letter.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;


namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRoot("workflowDocumentsCopyReponse")]
    public class WorkflowDocumentsCopyResponse
    {
        status m_status;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        CopyResponse[] m_CopyResponses;

        [XmlArray("copyResponses")]
        [XmlArrayItem("copyReponse")]
        public CopyResponse[] CopyResponses
        {

            get { return m_CopyResponses; }
            set { m_CopyResponses = value; }
        
        }
    }


    [Serializable()]
    public class CopyResponse
    {
        /// <summary>
        /// Source and copy share the Entity type, so a caller can match an original to its copy by
        /// comparing the ids within one CopyResponse.
        /// </summary>
        Entity m_sourceEntity;
        
        [XmlElement("sourceEntity")]
        public Entity SourceEntity
        {
            get { return m_sourceEntity; }
            set { m_sourceEntity = value; }
        }

        Entity m_CopiedEntity;
        [XmlElement("copiedEntity")]
        public Entity CopiedEntity
        {
            get { return m_CopiedEntity; }
            set { m_CopiedEntity = value; }
        }


    }

    [Serializable()]
    public class Entity
    {
        string id;
        [XmlElement("id")]
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        string type;
        [XmlElement("type")]
        public string Type
        {
            get { return this.type; }
            set { this.type = value; }
        } 

       

    }
}
