/*
 * Builds the request for the flags endpoint. The constructor sets the HTTP verb to POST.
 * PrepareFlagsRequest then adds the flags path to m_url and writes a form body: the client id, a
 * fixed httpStatus=F and method=GET, plus CsfToken when it is set. URI joins BaseAddress with that
 * path, so it returns the bare base address until PrepareFlagsRequest has run. EmptyResponseObject
 * supplies a GetFlagResponse for the reply.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class GetFlagRequest : ARCRequest
    {
        #region Private Variables
        private const string CLIENT = "client=";
        /// <summary>
        /// The status value is fixed at F in this constant rather than read from a RequestProperty.
        /// </summary>
        private const string HTTP_STATUS = "&httpStatus=F";
        /// <summary>
        /// This GET is only a body parameter; the HTTP verb actually sent is the POST set in the
        /// constructor.
        /// </summary>
        private const string METHOD = "&method=GET";

        private string GET_FLAGS_URI = "/flags";
        private StringBuilder data = new StringBuilder();
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public GetFlagRequest()
        {

            this.Method = HTTPTransferMethod.POST.ToString();
        }
        #endregion

        #region Public Members
        public override string URI
        {
            get
            {
                return this.BaseAddress + m_url;

            }
        }

        private string m_url = string.Empty;
        #endregion

        public void PrepareFlagsRequest()
        {
            //Prepare the url by appending the flags URI
            m_url += GET_FLAGS_URI;

            // CLIENT has no leading ampersand because it is the first pair in the body.
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(HTTP_STATUS);
            data.Append(METHOD);

            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }

            this.LoadBytes(data.ToString());
            // The logged body has the CsfToken text removed, and the path is logged without the
            // base address.
            Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)));
            
        }
       
        public override ARCResponse EmptyResponseObject
        {
            get { return new Response.GetFlagResponse(); }
        }


    }


}
