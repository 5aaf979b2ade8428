/*
 * Builds the form body for a POST to the workspace collections endpoint and supplies the URI and
 * response object that go with it. CollectionsRequest must run first. It sets m_url, which URI
 * appends to BaseAddress. It also fills the data builder, passes the finished text to LoadBytes
 * and logs it with the token text removed. The caller's operation type is always the last
 * parameter in the body.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System;
using System.Text;
using System.Web;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// The class defines the XML node for Web Service API URL and response data.
    /// </summary>
    public class CollectionsTagsRequest : ARCRequest
    {
        private string GET_COLLECTIONS_TAGS_URI = "/workspaces/collections";
        private string WRKSPC_ID = "workspaceId=";
        private string DETACH_TAG = "&detachTag=";
        private string COLLECTION_TYPE = "&type=";
        private string CLIENT = "&client=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string XML_STRING = "&xml=";
        private string m_url = string.Empty;
        /// <summary>
        /// The body builder is only ever appended to, so one instance builds one request.
        /// </summary>
        private StringBuilder data = new StringBuilder();
                              
        /// <summary>
        /// This function will load all the parameters required to send the request to API
        /// </summary>
        /// <param name="p_request">Object containg the request paramerters</param>
        internal void CollectionsRequest(RequestProperty p_request, string collectionType, string detachTag)
        {
            m_url = GET_COLLECTIONS_TAGS_URI;
            this.Method = HTTPTransferMethod.POST.ToString();

            // Any value other than Y is set to N, so the body only ever carries Y or N for these
            // two flags.
            if (p_request.ProvideContext != PROVIDECONTEXT.Y)
            {
                p_request.ProvideContext = PROVIDECONTEXT.N;
            }
            if (p_request.HttpStatus != HTTPSTATUS.Y)
            {
                p_request.HttpStatus = HTTPSTATUS.N;
            }

            data.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            data.Append(DETACH_TAG + detachTag);
            data.Append(COLLECTION_TYPE + collectionType);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());

            // The token is appended as-is, with no '&' added here. The empty check also protects
            // the Replace in the log line, because String.Replace throws on an empty search
            // string.
            if (!String.IsNullOrEmpty(this.CsfToken))
            {
                data.Append(this.CsfToken);
            }

            // When Xml is null the xml parameter is left out. Otherwise it is URL-encoded so that
            // characters such as '&' and '<' cannot break the form body.
            if (p_request.Xml != null)
            {
                data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
            }

            data.Append(METHOD + p_request.OperationType);
            LoadBytes(data.ToString());
            // Example: workspace 7, detach tag T, type X and no token give a logged body starting
            // "workspaceId=7&detachTag=T&type=X&client=" and ending "&method=" followed by the
            // operation type.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (String.IsNullOrEmpty(this.CsfToken) ? data.ToString() : data.ToString().Replace(this.CsfToken, String.Empty)), LogMessageType.Information);
        }

        /// <summary>
        /// URI to fetch the data
        /// </summary>
        public override string URI
        {
            get
            {
                // Until CollectionsRequest has run, m_url is empty and this returns only the base
                // address.
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Return the Get Collections Response class object.
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Response.GetCollectionsResponse();
            }
        }
    }
}
