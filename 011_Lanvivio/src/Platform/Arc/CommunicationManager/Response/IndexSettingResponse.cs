namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    //Class : Forms request response for Index setting 
    /// <summary>
    /// This class will parse the Index setting Response XML string to the Object which is defined in ARCResponse.cs
    /// </summary>
    public class IndexSettingResponse : ARCResponse
    {
        //Declaring Class Object
        public SerializedResponseObject.GetIndexSettingResponse m_IndexSettingResponse;

        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // Parse before save, so a malformed index setting reply throws and leaves no saved
            // copy behind.
            m_IndexSettingResponse = (SerializedResponseObject.GetIndexSettingResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(SerializedResponseObject.GetIndexSettingResponse));
            //Response is store in variable
            this.Writexml(p_xmlResponse);
        }
    }
}
