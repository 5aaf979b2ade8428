/*
 * Builds the form body for a workspace entry call sent to the ARC service. A caller creates the
 * request, which the constructor fixes to POST, and sets WorkspaceId, ReturnSplash and
 * ReturnContentDeclaration. The caller then calls enterWorkspaceRequest, which appends
 * /workspaces/entry to m_url, writes the fields into data and hands the string to LoadBytes. URI
 * joins BaseAddress with that path, and EmptyResponseObject supplies an EnterWorkspaceResponse for
 * the reply.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Platform.Arc.CommunicationManager;
using System.Web;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Communicator.ARC.Request
{
    public class EnterWorkspaceRequest : ARCRequest
    {
        /// <summary>
        /// Every field key except the first carries its own leading ampersand, so appending them in
        /// the order used below gives a well-formed query string. httpStatus and method carry fixed
        /// values.
        /// </summary>
        private string WRKSPC_ID = "workspaceId=";
        private string HTTP_STATUS = "&httpStatus=F";
        private string CLIENT = "&client=";
        private string METHOD = "&method=GET";
        private string RETURN_SPLASH = "&splashReturn=";
        private string RETURN_CONTENT_DECLARATION = "&contentDeclarationReturn=";

        private string WORKSPACE_ENTRY_URI = "/workspaces/entry";
        
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        private string workspaceId = string.Empty;
        private EnterWorkspaceReturnFlag returnSplash;
        /// <summary>
        /// Defaults to Always, which GetEnterWorkspaceFlag sends as A. returnSplash keeps the
        /// enum's default value until it is set.
        /// </summary>
        private EnterWorkspaceReturnFlag returnContentDeclaration = EnterWorkspaceReturnFlag.Always;


        public EnterWorkspaceRequest()
        {
            Method = HTTPTransferMethod.POST.ToString();
        }

        /// <summary>
        /// Call this once per instance, after setting the properties. m_url and data are appended
        /// to rather than reset, so a second call repeats the path and every field. With workspace
        /// 42 and both flags set to Always, the body reads
        /// workspaceId=42&amp;httpStatus=F&amp;client=&lt;client
        /// id&gt;&amp;method=GET&amp;splashReturn=A&amp;contentDeclarationReturn=A.
        /// </summary>
        internal void enterWorkspaceRequest()
        {
            m_url += WORKSPACE_ENTRY_URI;

            data.Append(WRKSPC_ID + workspaceId);
            data.Append(HTTP_STATUS);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(METHOD);
            data.Append(RETURN_SPLASH + GetEnterWorkspaceFlag(ReturnSplash));
            data.Append(RETURN_CONTENT_DECLARATION + GetEnterWorkspaceFlag(ReturnContentDeclaration));

            // CsfToken is appended only when it is non-empty, and as it stands, with no separator
            // added here.
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());
            // Every occurrence of CsfToken is removed from the logged copy of the body, so the
            // token text does not reach the log.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.INCOMING, LogMessagePriority.MEDIUM);
        }

        public string WorkspaceId
        {
            get { return workspaceId; }
            set { workspaceId = value; }
        }
        public EnterWorkspaceReturnFlag ReturnSplash
        {
            get { return returnSplash; }
            set { returnSplash = value; }
        }
        public EnterWorkspaceReturnFlag ReturnContentDeclaration
        {
            get { return returnContentDeclaration; }
            set { returnContentDeclaration = value; }
        }

        public override string URI
        {
            // Before enterWorkspaceRequest runs, m_url is empty and this returns BaseAddress
            // alone.
            get { return BaseAddress + m_url; }
        }

        /// <summary>
        /// Maps Never to N and Only_When_Required to C. Any other value, Always included, maps to
        /// A.
        /// </summary>
        private string GetEnterWorkspaceFlag(EnterWorkspaceReturnFlag enterWorkspaceReturnFlag)
        {
            string returnFlag = "A";
            if (enterWorkspaceReturnFlag == EnterWorkspaceReturnFlag.Never)
            {
                returnFlag = "N";
            }
            else if (enterWorkspaceReturnFlag == EnterWorkspaceReturnFlag.Only_When_Required)
            {
                returnFlag = "C";
            }
            return returnFlag;
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new EnterWorkspaceResponse(); }
        }
    }
}
