using System;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System.Text;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary> Summary description for MoveContentRequest.
    /// Builds the request that moves contents within a workspace.
    /// </summary>
    public class MoveContentRequest : ARCRequest
    {
        #region Constants
        private string MOVE_CONTENTS_URI = "/workspaces/movedContents";
        private string WRKSPC_ID = "workspaceId=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string CLIENT = "&client=";
        private string XML_STRING = "&xml=";
        #endregion

        #region Class level variables
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion Class level variables

        #region Constructor and main function

        public MoveContentRequest()
        {

        }

        /// <summary>
        /// method to create an outbound MoveContentRequest to the Platform Server
        /// </summary>
       internal void moveContentRequest(RequestProperty p_request)
        {
            // += makes the instance single-use, because a second call would repeat the path.
            m_url += MOVE_CONTENTS_URI;
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
            {
                p_request.ProvideContext = PROVIDECONTEXT.F;
            }
            if (p_request.HttpStatus != HTTPSTATUS.T)
            {
                p_request.HttpStatus = HTTPSTATUS.F;
            }
            data.Append(WRKSPC_ID + p_request.WorkspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            // The XML is URL encoded so that any ampersand or equals sign in it stays within
            // the xml form field.
            data.Append(XML_STRING + System.Net.WebUtility.UrlEncode(p_request.Xml));

            // Method is set after the body is built, which still works because it is only read
            // when the request is sent.
            Method = HTTPTransferMethod.POST.ToString();
            LoadBytes(data.ToString());

            //Log data
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.DEBUG, LogMessagePriority.LOW);

        }

        #endregion

        #region Properties

        /// <summary>
        /// Get the URI for the API
        /// </summary>
        public override string URI
        {
            get { return BaseAddress + m_url; }
        }

        /// <summary>
        /// Get the object of MoveContentResponse class
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get { return new CommunicationManager.Response.MoveContentResponse(); }
        }
        #endregion Properties
    }
}
