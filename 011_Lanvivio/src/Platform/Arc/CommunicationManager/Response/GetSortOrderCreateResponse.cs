/*
 * Deserializes a sort-order creation reply string into a SortOrderCreateResponse, held in
 * getSortOrderCreateResponse once processResponseXML has handled the raw XML.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetSortOrderCreateResponse : ARCResponse
    {
        public SortOrderCreateResponse getSortOrderCreateResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            getSortOrderCreateResponse = (SortOrderCreateResponse)deserializeFromXmlString(p_xmlResponse, typeof(SortOrderCreateResponse));
        }
    }
}
