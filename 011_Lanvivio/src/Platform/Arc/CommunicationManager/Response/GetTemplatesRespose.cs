namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetTemplatesRespose : ARCResponse
    {
        //Declaration of Class
        public Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.BusinessGroupsResponse businessGroupsResponse;
        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // The cast assumes the XML root matches BusinessGroupsResponse; a reply of another
            // shape fails here instead of leaving the field null.
            this.businessGroupsResponse = (Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.BusinessGroupsResponse)(base.deserializeFromXmlString(p_xmlResponse, typeof(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.BusinessGroupsResponse)));
        }
    }
}
