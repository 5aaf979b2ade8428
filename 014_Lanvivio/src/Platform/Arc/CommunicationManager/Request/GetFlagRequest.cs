/*
 * Builds a POST to "/flags" whose body carries the client id, a fixed httpStatus of F, a method
 * value of GET and the optional CsfToken. The constructor sets only the transport method.
 * PrepareFlagsRequest must be called before URI is read, because it is what adds the path to
 * m_url.
 */
using System;
using System.Text;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
  public class GetFlagRequest: ARCRequest
    {
        private string GET_FLAGS_URI = "/flags";
        private const string CLIENT = "client=";
        /// <summary>
        /// The status value is fixed here rather than taken from a RequestProperty.
        /// </summary>
        private const string HTTP_STATUS = "&httpStatus=F";
        private const string METHOD = "&method=GET";        
        private StringBuilder data = new StringBuilder();
        private string m_url = string.Empty;
        public GetFlagRequest()
            : base()
        {
            Method = HTTPTransferMethod.POST.ToString();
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
        /// Pepare the string for the URL. The string contains does not contain the server url.
        /// </summary>
        public void PrepareFlagsRequest()
        {
            // Appends to m_url and data, so it is meant to run once per instance.
            m_url +=  GET_FLAGS_URI;            
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(HTTP_STATUS);
            data.Append(METHOD);
            if (!string.IsNullOrEmpty(CsfToken))
                data.Append(CsfToken);
            LoadBytes(data.ToString());
            string msg = "API - " + this.m_url + Environment.NewLine + "XML - " + data.ToString();
            // The token is removed from the log message only, and the body that is sent still
            // contains it.
            if (!string.IsNullOrEmpty(CsfToken))
                msg = msg.Replace(CsfToken, string.Empty);
            ILCLogging.HandleLogging(msg, LogMessageType.Information, LogMessagePriority.Low);
        }
        /// <summary>
        /// Holds the null
        /// intializezed GetFlagResponse object
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetFlagResponse();
            }
        }
    }
}
