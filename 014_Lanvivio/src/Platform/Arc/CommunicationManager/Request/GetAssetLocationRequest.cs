/*
 * Builds a POST asking where a workspace asset is stored. The caller sets AssetId, calls
 * AssetLocationRequest with a RequestProperty and then reads URI, which is BaseAddress plus
 * "/assetLocations". The body carries the client id, the asset id, a fixed asset type, the context
 * and status flags, a method value of GET and the optional CsfToken. The same text, minus the
 * token, is logged.
 */
using System;
using System.Text;
using System.Web;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class GetAssetLocationRequest : ARCRequest
    {
        private string ASSET_LOCATION_URI = "/assetLocations";
        private string CLIENT = "client=";        
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string ASSET_ID = "&assetId=";
        private string ASSET_TYPE = "&assetType=il.workspace";
        private string METHOD = "&method=";        
        private string m_url = string.Empty;        
        private StringBuilder data = new StringBuilder();        
        /// <summary>
        /// Gets or sets the asset id.
        /// </summary>
        /// <value>
        /// The asset id.
        /// </value>
        public string AssetId { get; set; }
        /// <summary>
        /// Pepare the string for the URL. The string contains does not contain the server url.
        /// </summary>
        internal void AssetLocationRequest(RequestProperty p_request)
        {
            // Appends to the URL and body builders, so it is meant to run once per instance.
            m_url += ASSET_LOCATION_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Context other than WORKSPACE_CONTEXT is set to NONE and status other than OFF is set
            // to ON, directly on the caller's RequestProperty.
            if (p_request.ProvideContext != PROVIDECONTEXT.WORKSPACE_CONTEXT)
                p_request.ProvideContext = PROVIDECONTEXT.NONE;
            if (p_request.HttpStatus != HTTPSTATUS.HTTP_STATUS_OFF)
                p_request.HttpStatus = HTTPSTATUS.HTTP_STATUS_ON;

            data.Append(CLIENT + Common.BusinessObject.ConnectionParameters.GetClientId());
            // AssetId must be set before this call. A null AssetId concatenates as an empty value,
            // giving "&assetId=" with nothing after it.
            data.Append(ASSET_ID + this.AssetId);
            // The asset type is the same workspace value for every request built by this class.
            data.Append(ASSET_TYPE);
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());            
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            // The token goes at the end of the body exactly as stored.
            if (!string.IsNullOrEmpty(CsfToken))
                data.Append(CsfToken);
            LoadBytes(data.ToString());
            // The message reuses the body text, and the token is then cut out so it is not logged.
            string msg = "API - " + this.m_url + Environment.NewLine + "XML - " + data.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
                msg = msg.Replace(CsfToken, string.Empty);
            ILCLogging.HandleLogging(msg, LogMessageType.Information, LogMessagePriority.Low);
        }
        /// <summary>
        /// Returns the URI for the request
        /// </summary>
        public override string URI
        {
            get
            {
              
                return BaseAddress + m_url;
            }
        }
        /// <summary>
        /// Holds the null
        /// intializezed GetAssetLocationResponse object
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetAssetLocationResponse();
            }
        }
    }
}
