using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Holds the service's answer to a folder delete; its own static deserializer hides the
    /// inherited one.
    /// </summary>
    public class DeleteFolderResponse : ARCResponse
    {
        #region Public Declarations

        /// <summary>
        /// This variable holds the deleteResponse object
        /// </summary>
        public DeleteContainedResponse m_deleteResponse;

        #endregion

        #region Public Methods

        /// <summary>
        /// This function processs the XML Response.
        /// </summary>
        /// <param name="p_xmlResponse">Xml respone.</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            // Resolves to the static method in this class, which also echoes the parsed object to
            // the console.
            m_deleteResponse = (DeleteContainedResponse)deserializeFromXmlString(p_xmlResponse, typeof(DeleteContainedResponse));
            // Runs only after deserialization succeeds; malformed XML throws first and nothing is
            // written.
            Writexml(p_xmlResponse);
        }

        /// <summary>
        /// This function deserialize given xml string.
        /// </summary>
        /// <param name="p_objectXml">Xmlstring to deserialize.</param>
        /// <param name="p_targetType">Class name for deserialize</param>
        /// <returns>Object class.</returns>
        public static object deserializeFromXmlString(string p_objectXml, System.Type p_targetType)
        {
            // Stays null only if Deserialize throws, since success always assigns it before the
            // return.
            object l_returnObj = null;

            //
            // Create instance of XMLSERIALIZER
            //
            XmlSerializer x = new XmlSerializer(p_targetType);

            //
            // Create stringReader object
            //
            StringReader l_strRead = new StringReader(p_objectXml);

            //
            // Create an instance of XMLTEXTREADER class.
            //
            XmlTextReader l_xmlTextReader = new XmlTextReader(l_strRead);
            // With no resolver, external DTDs and entities referenced by the reply are not
            // fetched.
            l_xmlTextReader.XmlResolver = null;

            // Deserialize response string value to response instance
            l_returnObj = x.Deserialize(l_xmlTextReader);

            //
            // Prints XML
            //
                x.Serialize(System.Console.Out, l_returnObj);

            // Callers must cast the result to the type passed in p_targetType.
            return l_returnObj;
        }

        #endregion
    }
}
