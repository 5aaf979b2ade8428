/*
 * Lists the documents of a workspace. getDocuments builds a form body with fixed flags and the
 * optional custom field and ownership flags, loads it and logs only the path. ReturnCustomFields
 * and ReturnDocumentOwnership must be set before that call. Unlike the other requests, this class
 * overrides BaseAddress to use the CGL service URL built from the connection's host name and
 * scheme, so URI points there.
 */
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Responsible for sending  document request
    /// </summary>
    internal class GetDocumentRequest : ARCRequest
    {
        /// <summary>
        /// Gets or sets the work space id
        /// </summary>
        public int WorkspaceId { get; set; }

        private string GET_DOCUMENT_URI = "/workspaces/documents";

        /// <summary>
        /// Without a leading "&amp;", this must stay the first field written.
        /// </summary>
        private string TYPE = "type=document";

        private string PROVIDECONTEXT = "&provideContext=T";
        private string CLIENT = "&client=";
        private string HTTPSTATUS = "&httpStatus=F";
        private string METHOD = "&method=GET";
        private string INCLUDEACTIONS = "&includeActions=F";

        /// <summary>
        /// workspaceId comes last among the fixed fields here, so it carries the "&amp;" prefix.
        /// </summary>
        private string WORKSPACEID = "&workspaceId=";
        private bool returnCustomFields = false;
        private bool returnDocumentOwnership = false;
        private string RETURN_CUSTOM_FIELD = "&returnCustomFields=";
        private string RETURN_DOCUMENT_OWNERSHIP = "&returnDocumentOwnershipDetails=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        public GetDocumentRequest()
        {
            // POST is fixed at construction; GET travels as the method field.
            this.Method = HTTPTransferMethod.POST.ToString();
        }

        /// <summary>
        /// Gets list of document through API
        /// </summary>
        /// <param name="p_workspaceID">workspaceID</param>
        public void getDocuments(int p_workspaceID)
        {
            // The property is overwritten with the argument, so a value set earlier is replaced.
            this.WorkspaceId = p_workspaceID;
            this.m_url += GET_DOCUMENT_URI;
            // With both options off and workspace 7, the body reads
            // "type=document&provideContext=T&client=…&httpStatus=F&method=GET&includeActions=F&workspaceId=7",
            // plus the token.
            data.Append(TYPE);
            data.Append(PROVIDECONTEXT);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(HTTPSTATUS);
            data.Append(METHOD);
            data.Append(INCLUDEACTIONS);
            data.Append(WORKSPACEID + p_workspaceID);
            // Each option field is written only when true, as T; a false option sends nothing and
            // leaves the server default.
            if (ReturnCustomFields)
            {
                data.Append(RETURN_CUSTOM_FIELD + "T");
            }
            if (ReturnDocumentOwnership)
            {
                data.Append(RETURN_DOCUMENT_OWNERSHIP + "T");
            }
            if (!string.IsNullOrEmpty(this.CsfToken)) data.Append(this.CsfToken);

            LoadBytes(data.ToString());
            // Only the path is logged, so neither the body nor the token appears in the log.
            Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("API - " + this.m_url, LogMessageType.APIRequest, LogMessagePriority.Low);
        }

        /// <summary>
        /// Gets  property of URI 
        /// </summary>
        public override string URI
        {
            get
            {
                return this.BaseAddress + this.m_url;
            }
        }
        public override string BaseAddress
        {
            get
            {
               // Recomputed on each read from ConnectionParameters, so a change of host or scheme
               // is picked up by the next URI read.
               return (CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName,ConnectionParameters.UrlScheme));
            }
        }

        /// <summary>
        /// Gets property of ARCResponse object
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get { return new GetDocumentResponse(); }
        }

        public bool ReturnCustomFields
        {
            get { return returnCustomFields; }
            set { returnCustomFields = value; }
        }

        public bool ReturnDocumentOwnership
        {
            get { return returnDocumentOwnership; }
            set { returnDocumentOwnership = value; }
        }
    }
}
