using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Logging;
using System.Web;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// GetCreateCourierAccountRequest: defines variables specific to ARC.svc call Create\update the Courier account 
    /// <see cref="Lanvivio.Platform.ARC.CommunicationManager.ARCRequest">ARCRequest</see> 
    /// </summary>
    internal class GetCreateCourierAccountRequest : ARCRequest
    {
        /// <summary>
        /// One endpoint serves create, update, remove and list; the "method" field chooses among
        /// them.
        /// </summary>
        private string CGL_Policy_Url = "/courier/accounts";
        private string METHOD = "method=";
        private string XML_STRING = "&xml=";
        /// <summary>
        /// Null until one of the four setup methods runs, so EmptyResponseObject returns null on a
        /// fresh instance.
        /// </summary>
        private ARCResponse emptyResponse;

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="GetCreateCourierAccountRequest"/> class.
        /// </summary>
        public GetCreateCourierAccountRequest()
        {
        }

        /// <summary>
        /// Gets the Create Courier account request
        /// </summary>
        /// <exception cref="">
        /// Throws an exception for any errors.
        /// </exception>
        /// <examples>
        /// <code>
        /// using system;
        /// using Lanvivio.Platform.CGL.CommunicationManager.Request;
        /// using Lanvivio.Platform.CGL.CommunicationManager;
        /// </code>
        /// </examples>
        internal void getCreateCourierAccountRequest(RequestProperty p_request)
        {
            // Only one setup method should be called per instance, because both m_url and data
            // accumulate.
            m_url += CGL_Policy_Url;
            Method = HTTPTransferMethod.POST.ToString();
            // Sends "method=CREATE"; the enum name becomes the operation text, so renaming the
            // enum member changes what is sent.
            data.Append(METHOD + HTTPTransferMethod.CREATE.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            // for InUrlData, the xml needs to be added directly, not as part of the byte array
           
                data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
           

            LoadBytes(data.ToString());

            // Set the empty response
            emptyResponse = new Response.GetCreateCourierAccountResponse();

            // Custom Logging
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.CoreTrace, LogMessagePriority.Lowest);
        }

        /// <summary>
        /// Gets the Update Courier account request
        /// </summary>
        /// <exception cref="">
        /// Throws an exception for any errors.
        /// </exception>
        /// <examples>
        /// <code>
        /// using system;
        /// using Lanvivio.Platform.CGL.CommunicationManager.Request;
        /// using Lanvivio.Platform.CGL.CommunicationManager;
        /// </code>
        /// </examples>
        internal void getUpdateCourierAccountRequest(RequestProperty p_request)
        {
            m_url += CGL_Policy_Url;
            Method = HTTPTransferMethod.POST.ToString();
            data.Append(METHOD + HTTPTransferMethod.UPDATE.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            // for InUrlData, the xml needs to be added directly, not as part of the byte array
           
                data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
           

            LoadBytes(data.ToString());

            // Set the empty response
            emptyResponse = new Response.GetUpdateDeleteCourierAccountResponse();

            // Custom Logging
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.CoreTrace, LogMessagePriority.Lowest);
        }


        /// <summary>
        /// Gets the Remove Courier account request
        /// </summary>
        /// <exception cref="">
        /// Throws an exception for any errors.
        /// </exception>
        /// <examples>
        /// <code>
        /// using system;
        /// using Lanvivio.Platform.CGL.CommunicationManager.Request;
        /// using Lanvivio.Platform.CGL.CommunicationManager;
        /// </code>
        /// </examples>
        internal void getRemoveCourierAccountRequest(RequestProperty p_request)
        {
            m_url += CGL_Policy_Url;
            Method = HTTPTransferMethod.POST.ToString();
            data.Append(METHOD + HTTPTransferMethod.DELETE.ToString());
            // Removal always sends hardDelete=T; the field comes right after method and before the
            // token.
            data.Append("&hardDelete=T");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            // for InUrlData, the xml needs to be added directly, not as part of the byte array
           
                data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
           

            LoadBytes(data.ToString());

            // Set the empty response
            emptyResponse = new Response.GetUpdateDeleteCourierAccountResponse();

            // Custom Logging
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.CoreTrace, LogMessagePriority.Lowest);
        }
        /// <summary>
        /// Gets the Courier accounts request
        /// </summary>
        /// <exception cref="">
        /// Throws an exception for any errors.
        /// </exception>
        /// <examples>
        /// <code>
        /// using system;
        /// using Lanvivio.Platform.CGL.CommunicationManager.Request;
        /// using Lanvivio.Platform.CGL.CommunicationManager;
        /// </code>
        /// </examples>
        internal void getCourierAccountsRequest(RequestProperty p_request)
        {
            m_url += CGL_Policy_Url;
            Method = HTTPTransferMethod.POST.ToString();
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            // for InUrlData, the xml needs to be added directly, not as part of the byte array
           
                data.Append(XML_STRING + HttpUtility.UrlEncode(p_request.Xml));
           

            LoadBytes(data.ToString());

            // Set the empty response
            emptyResponse = new Response.GetCourierAccountsResponse();

            // Custom Logging
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.CoreTrace, LogMessagePriority.Lowest);
        }

        /// <summary>
        /// CGL Request Method.  This particular Request uses the POST method
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }


        /// <summary>
        /// CGL Base URL, retrieved from the config files
        /// </summary>
        public override string BaseAddress
        {
            get
            {
                return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme);
            }
        }

        /// <summary>
        /// Builds the appropriate empty response
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                // Returns the same instance on every read, unlike the other requests, which build
                // a new one per call.
                return emptyResponse;
            }
        }
    }
}
