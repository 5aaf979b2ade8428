namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the Working Sets Response XML string 
    /// to the Object which is defined in ARCResponse.cs
    /// </summary>
    public class WorkingSetsResponse : ARCResponse
    {
        /// <summary>
        /// Declaring Class Object - WorkingSetsResponse
        /// </summary>
        public SerializedResponseObject.GetWorkingSetsResponse m_WorkingSetsResponse;

        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // Order matters as in sibling classes: a parse failure throws before the raw reply is
            // saved.
            m_WorkingSetsResponse = (SerializedResponseObject.GetWorkingSetsResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(SerializedResponseObject.GetWorkingSetsResponse));
            //Response is store in variable
            this.Writexml(p_xmlResponse);
        }
    }
}
