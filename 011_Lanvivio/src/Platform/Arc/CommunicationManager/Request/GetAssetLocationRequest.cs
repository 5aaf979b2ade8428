using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Builds the asset-location lookup for a workspace. Set AssetId before calling
    /// AssetLocationRequest, because its value is read while the body is built.
    /// </summary>
    public class GetAssetLocationRequest : ARCRequest
    {
        #region Constant strings

        private string ASSET_LOCATION_URI = "/assetLocations";
        private string CLIENT = "client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string ASSET_ID = "&assetId=";
        /// <summary>
        /// The asset type is fixed, so this request only ever looks up workspace locations.
        /// </summary>
        private string ASSET_TYPE = "&assetType=il.workspace";
        private string METHOD = "&method=";

        #endregion

        #region Private Member Variables

        
        /// <summary>
        /// Member variable to hold the URL
        /// </summary>
        private string m_url = string.Empty;

        /// <summary>
        /// The data object that will be populated as per the name value collection.
        /// </summary>
        private System.Text.StringBuilder data = new System.Text.StringBuilder();

        #endregion

        #region Request Property
        /// <summary>
        /// Gets and sets the AssetId
        /// </summary>
        public string AssetId
        {
            get;set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// This fills the shared data buffer and appends to m_url, so call it once per instance; a
        /// second call would duplicate the path and parameters.
        /// </summary>
        internal void AssetLocationRequest(RequestProperty p_request)
        {
            //Prepare the url by appending the asset location URI
            m_url += ASSET_LOCATION_URI;

            //Method for our webservice call will be POST
            this.Method = HTTPTransferMethod.POST.ToString();

            //This will ensure that no context is provided and the response will contain HTTP 200
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                // Any value other than T is forced to F. Because p_request is changed in place,
                // the caller sees the normalised value afterwards.
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }

            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // A null AssetId adds nothing after the equals sign, so the server receives an empty
            // assetId.
            data.Append(ASSET_ID + this.AssetId);
            data.Append(ASSET_TYPE);
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The transport is POST, but method=GET tells the service which operation the call
            // stands for.
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // All parameters travel in the body, so URI is only the base address plus the path.
            LoadBytes(data.ToString());
           
            Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)));


        }
        #endregion

        #region Overrides
        /// <summary>
        /// Gets the Complete URL of the Web Service to be called
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Property to return a blank object of the corresponding response class.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get { return new GetAssetLocationResponse(); }
        }

        #endregion
    }
}
