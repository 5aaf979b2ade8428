using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Summary description for AggregatorResponse.
    /// </summary>
    public class AggregatorResponse:ARCResponse
    {
        #region Variables
        public AggregatorSerializeResponse m_aggregatorResponse;
        #endregion Variables end

        #region Constructor
      
        #endregion Constructor end

        #region Public Methods
        /// <summary>
        /// processResponseXML is to deserialize the XML to corresponding objects
        /// </summary>
        /// <param name="p_xmlResponse">p_xmlResponse</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            // The direct cast throws InvalidCastException if the base method returns some other
            // type.
            m_aggregatorResponse = (AggregatorSerializeResponse)this.deserializeFromXmlString(p_xmlResponse, typeof(AggregatorSerializeResponse));
        }//end processResponseXML --------------------------------
        #endregion Public Methods end

    }//end AggregatorResponse ---------------------------------------
}
