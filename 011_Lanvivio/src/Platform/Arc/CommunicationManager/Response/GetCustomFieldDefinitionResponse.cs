/*
 * Deserializes a custom-field-definition reply into a FieldDefinitionsResponse, the type
 * DeleteCustomFieldDefinitionResponse also reads. The result is held in
 * getFieldDefinitionsResponse.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetCustomFieldDefinitionResponse : ARCResponse
    {
        public FieldDefinitionsResponse getFieldDefinitionsResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            getFieldDefinitionsResponse = (FieldDefinitionsResponse)deserializeFromXmlString(p_xmlResponse, typeof(FieldDefinitionsResponse));
        }
    }
}
