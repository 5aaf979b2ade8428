using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// Mapped response object for CreateBatch API request
    /// </summary>
    [XmlRootAttribute("createBatchResponse")]
    public class CreateBatchXMLResponse
    {
        /// <summary>
        /// The batch id is returned as text and is not parsed.
        /// </summary>
        private string batchID;

        [XmlElement("batchId")]
        public string BatchID
        {
            get { return batchID; }
            set { batchID = value; }
        }
    }
}
