//This class file is used to Parse the system setting XML string to the Object
//which is defined in ARCResponse.cs
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
     public class SystemSettingResponse : ARCResponse
    {
         //Declaring Class Object
         public SerializedResponseObject.GetSystemSettingResponse m_SystemSettingResponse;

         //Process the XML string for the response
         //This funciton will be implemetned for the all response classes
         public override void processResponseXML(string p_xmlResponse)
         {
             // Parse then save; the saved file only appears when the system setting reply
             // deserialized without error.
             m_SystemSettingResponse = ((SerializedResponseObject.GetSystemSettingResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(SerializedResponseObject.GetSystemSettingResponse)));
             //Response is store in variable
             this.Writexml(p_xmlResponse);
         }
    } 
}
