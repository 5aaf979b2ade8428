namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the Alert Response XML string to the Object which is defined in ARCResponse.cs
    /// </summary>
     public class SendAlertResponce : ARCResponse
    {
        //Declaring Class Object
        public Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.GetSendAlertResponce m_SendAlertResponce;
        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // Alert replies are parsed only and not saved; cast and type argument must name the
            // same class.
            m_SendAlertResponce = ((Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.GetSendAlertResponce)base.deserializeFromXmlString(p_xmlResponse, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.GetSendAlertResponce)));
        }
    }
}
