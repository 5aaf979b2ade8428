using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Summary description for GetAssetLocationResponse.
    /// </summary>
    public class GetAssetLocationResponse : ARCResponse
    {
        #region Public Variable

        public AssetLocationResponse getAssetLocationResponse;

        #endregion Public Variable end

        #region Constructor
        #endregion Constructor end

        #region Public Method
        /// <summary>
        /// processResponseXML is to deserialize the XML to corresponding objects
        /// </summary>
        /// <param name="p_xmlResponse">p_xmlResponse</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            // The field stays null until this method is called.
            this.getAssetLocationResponse = (AssetLocationResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(AssetLocationResponse));
        }
        #endregion Public Method end

    }//end GetAssetLocationResponse --------------------------------
}
