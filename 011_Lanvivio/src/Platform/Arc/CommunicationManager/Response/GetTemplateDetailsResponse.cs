/*
 * Deserializes a template details reply into a TemplateDetailsResponse and keeps it in the public
 * field, replacing any earlier value.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetTemplateDetailsResponse : ARCResponse
    {
        public TemplateDetailsResponse m_TemplateDetailsResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            m_TemplateDetailsResponse = (TemplateDetailsResponse)deserializeFromXmlString(p_xmlResponse, typeof(TemplateDetailsResponse));
        }
    }
}
