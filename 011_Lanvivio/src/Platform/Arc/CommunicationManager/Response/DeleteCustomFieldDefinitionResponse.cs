/*
 * Deserializes the reply to a custom-field-definition delete into FieldDefinitionsResponse, the
 * same type GetCustomFieldDefinitionResponse reads. The result is held in
 * deleteCustomFieldDefinitionResponse.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class DeleteCustomFieldDefinitionResponse : ARCResponse
    {
        public FieldDefinitionsResponse deleteCustomFieldDefinitionResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            deleteCustomFieldDefinitionResponse = (FieldDefinitionsResponse)deserializeFromXmlString(p_xmlResponse, typeof(FieldDefinitionsResponse));
        }
    }
}
