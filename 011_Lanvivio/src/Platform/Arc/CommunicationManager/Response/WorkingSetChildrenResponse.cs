namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the Working Set Children Response XML string 
    /// to the Object which is defined in ARCResponse.cs
    /// </summary>
    public class WorkingSetChildrenResponse : ARCResponse
    {
        /// <summary>
        /// Declaring Class Object - WorkingSetChildrenResponse
        /// </summary>
        public SerializedResponseObject.GetWorkingSetChildrensResponse m_GetWorkingSetChildrensResponse;

        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // Parse first, then save, so the written file always matches a reply that produced
            // this object.
            m_GetWorkingSetChildrensResponse =(SerializedResponseObject.GetWorkingSetChildrensResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(SerializedResponseObject.GetWorkingSetChildrensResponse));
            //Response is store in variable
            this.Writexml(p_xmlResponse);
        }
    }
}
