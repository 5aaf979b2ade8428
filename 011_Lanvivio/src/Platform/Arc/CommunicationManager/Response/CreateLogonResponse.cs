using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Summary description for LogonResponse.
    /// </summary>
    public class CreateLogonResponse : ARCResponse
    {
        #region Public variables
        public LogonResponse logonResponse;
        #endregion Public variable end
        #region Constructor
        #endregion Constructor end
        /// <summary>
        /// Processes the response XML.
        /// </summary>
        /// <param name="xmlResponse">The XML response.</param>
        public override void processResponseXML(string xmlResponse)
        {
            // The field and the serialized type share the name LogonResponse, while the class
            // itself is CreateLogonResponse.
            this.logonResponse = (LogonResponse)this.deserializeFromXmlString(xmlResponse, typeof(LogonResponse));
        }
    }//end LogonResponse ---------------------------------
}
