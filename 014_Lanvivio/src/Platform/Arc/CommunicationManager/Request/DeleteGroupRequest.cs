/*
 * Builds a form body that asks the ARC workspace groups endpoint to delete one group, given by
 * wsGrpId, with method=DELETE and removeUsers=F as fields. The caller's context and status flags
 * are forced to F unless they are T before they are written. The body is loaded and logged with
 * the token removed, and URI is BaseAddress plus the path appended by deleteGroupRequest.
 */
using System;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Resource;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Created for delete group Request...
    /// </summary>
    internal class DeleteGroupRequest : ARCRequest
    {
        /// <summary>
        /// Despite its name, this path is used here for the delete; the verb comes from the method
        /// field.
        /// </summary>
        private string CREATE_GROUP_URI = "/workspaces/workspaceGroups";

        private string WRKSPC_ID = "workspaceId=";
        private string WSGROUP_ID = "&workspaceGroupId=";
        private string VERSION = "&version=";
        private string PROVIDE_CONTEXT = "&provideContext=";
        private string HTTP_STATUS = "&httpStatus=";
        private string METHOD = "&method=";
        private string CLIENT = "&client=";
        /// <summary>
        /// The field and its value F are a single constant, so every delete sent by this class asks
        /// the server not to remove users.
        /// </summary>
        private string REMOVEUSERS = "&removeUsers=F";
        private string XML_STRING = "&xml=";

        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Request to Delete Group in Arc
        /// </summary>
        internal void deleteGroupRequest(RequestProperty p_request, string wsGrpId)
        {
            this.m_url += CREATE_GROUP_URI;
            this.Method = HTTPTransferMethod.POST.ToString();
            StringBuilder postData = new StringBuilder();

            //Setting default values (temp fix)
            if (p_request.ProvideContext != PROVIDECONTEXT.T)
                p_request.ProvideContext = PROVIDECONTEXT.F;
            if (p_request.HttpStatus != HTTPSTATUS.T)
                p_request.HttpStatus = HTTPSTATUS.F;

            postData.Append(WRKSPC_ID + p_request.WorkspaceId.ToString());
            postData.Append(CLIENT + ConnectionParameters.GetClientId());
            // The method field comes right after client here, so the field order differs from the
            // other delete requests. Each field is still a separate name=value pair.
            postData.Append(METHOD + HTTPTransferMethod.DELETE.ToString());
            postData.Append(PROVIDE_CONTEXT + p_request.ProvideContext.ToString());
            postData.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            postData.Append(WSGROUP_ID + wsGrpId);
            postData.Append(REMOVEUSERS);
            // Version is written in its default string form; the server can compare it with the
            // current group version.
            postData.Append(VERSION + p_request.Version.ToString());
            if (!string.IsNullOrEmpty(this.CsfToken)) postData.Append(this.CsfToken);
            // System.Web.HttpUtility.UrlEncode encodes a space as "+", which form decoding reads
            // back as a space.
            postData.Append(XML_STRING + System.Web.HttpUtility.UrlEncode(p_request.Xml));

            LoadBytes(postData.ToString());
            // Replace runs only when a token exists, since Replace with an empty search string
            // throws.
            Logging.ILCLogging.HandleLogging("API - " + this.m_url + System.Environment.NewLine
                + "XML - " + (string.IsNullOrEmpty(this.CsfToken) ? postData.ToString() : postData.ToString().Replace(this.CsfToken, string.Empty)), LogMessageType.APIRequest, LogMessagePriority.Low);

        }

        public override string URI
        {
            get
            {
                return this.BaseAddress + this.m_url;
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get { return new DeleteGroupResponse(); }
        }
    }
}
