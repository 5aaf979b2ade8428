/*
 * Builds the POST body that reads workspace permissions from the service whose address
 * GetCGLServiceURL returns. The caller sets IncludeUserPermissions, then calls
 * GetContentPermissions with a workspace id. That call writes the parameters, always asks for
 * folder permissions, fixes the two implicit-permission flags, loads the body and turns on the
 * base class's XML text reader option. URI then gives that base address plus the permissions path.
 */
using System;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// This is the Class having parameters and their values for GetContentPermissions
    /// </summary>
    internal class GetContentPermissionsRequest : ARCRequest
    {
        private string GET_CONTENT_PERMISSIONS_URI = "/workspaces/permissions";
        private string WRKSPC_ID = "workspaceId=";
        private string CLIENT = "&client=";
        private string METHOD = "&method=";
        private string INCLUDE_USERS = "&includeUserPermissions=";
        private string INCLUDE_FOLDER_PERMISSIONS = "&includeFolderPermissions=";
        private string EXCLUDE_IMPLICIT_PERMISSIONS = "&excludeImplicitPermissions=T";
        private string EXCLUDE_NONIMPLICIT_PERMISSIONS = "&excludeNonImplicitPermissions=F";
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Backing field for IncludeUserPermissions; it defaults to false, which sends F.
        /// </summary>
        private bool includeUserPermissions;

        /// <summary>
        /// This function will retrieve the request parameters
        /// </summary>
        /// <param name="workspaceId"> workspace Id. </param>
        internal void GetContentPermissions(string workspaceId)
        {
            m_url = m_url + GET_CONTENT_PERMISSIONS_URI;
            data.Append(WRKSPC_ID + workspaceId);
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            // The flag is read only here, so setting it after GetContentPermissions has no effect
            // on the body already loaded.
            if (this.IncludeUserPermissions)
            {
                data.Append(INCLUDE_USERS + "T");
            }
            else
            {
                data.Append(INCLUDE_USERS + "F");
            }
            // Folder permissions are always requested, whatever the caller sets.
            data.Append(INCLUDE_FOLDER_PERMISSIONS + "T");
            data.Append(EXCLUDE_IMPLICIT_PERMISSIONS);//- to Exclude Group Case - Used to avold Complication for Group Case
            // Together with the line above, this sends implicit T and non-implicit F on every
            // call.
            data.Append(EXCLUDE_NONIMPLICIT_PERMISSIONS);
            if (!string.IsNullOrEmpty(this.CsfToken))
            {
                data.Append(this.CsfToken);
            }
            LoadBytes(data.ToString());
            this.Method = HTTPTransferMethod.POST.ToString();
            // The option is set after LoadBytes and only on this request path.
            UseXmlTextReader = true;
            ILCLogging.HandleLogging("API - " + m_url + System.Environment.NewLine + "XML - " + (string.IsNullOrEmpty(this.CsfToken) ? data.ToString() : data.ToString().Replace(this.CsfToken, string.Empty)), LogMessageType.Information);
        }

        

        /// <summary>
        /// Boolean value to either include User Permisisons or not
        /// </summary>
        public bool IncludeUserPermissions
        {
            // Must be set before GetContentPermissions runs, because the body is built from it
            // only once.
            get
            {
                return includeUserPermissions;
            }
            set
            {
                includeUserPermissions = value;
            }
        }

        /// <summary>
        /// URI to fetch the data
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Base URL of the service.
        /// </summary>
        public override string BaseAddress
        {
            get
            {
                // The host and scheme are read from ConnectionParameters on every read.
                return CommonUtilities.GetCGLServiceURL(ConnectionParameters.ArcHostName, ConnectionParameters.UrlScheme); 
            }
        }

        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new Response.GetContentPermissionsResponse();
            }
        }


    }
}
