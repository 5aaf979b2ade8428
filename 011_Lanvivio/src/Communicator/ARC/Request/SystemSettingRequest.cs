namespace Lanvivio.Communicator.ARC.Request
{
    using System;
    using System.Linq;
    using System.Text;
    using Lanvivio.Platform.Arc.CommunicationManager;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Common.BusinessObject;

    /// <summary>
    /// Request object to handle System Setting Call 
    /// </summary>
    internal class SystemSettingRequest : ARCRequest
    {
        /// <summary>
        /// Constant variable for storing System setting Uri
        /// </summary>
        private string SYSTEM_SETTING_URI = "/settings";

        /// <summary>
        /// Constant Variable to store SettingCategory
        /// </summary>
        private string SETTINGCATEGORY = "settingCategory=";

        /// <summary>
        /// Constant Variable to store Client
        /// </summary>
        private string CLIENT = "&client=";

        /// <summary>
        /// Constant Variable to store HttpStatus
        /// </summary>
        private string HTTP_STATUS = "&httpStatus=";

        /// <summary>
        /// Constant Variable to store Method Type
        /// </summary>
        private string METHOD = "&method=";

        /// <summary>
        /// Variable to store module specific Uri
        /// </summary>
        private string m_url = String.Empty;

        /// <summary>
        /// StringBuilder Object to store ARC Request Data
        /// </summary>
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Creating ARC Request body for System Setting 
        /// <param name="p_request">Setting parameter to create ARC Request Body</param>
        /// <param name="settingCategory">Setting parameter to create ARC Request Body</param>
        /// </summary>
        internal void getSystemSettingRequest(RequestProperty p_request, string settingCategory)
        {
            //Creating complete Uri 
            m_url += SYSTEM_SETTING_URI;

            //Setting Method Type
            this.Method = HTTPTransferMethod.POST.ToString();

            //Creating complete ARC Request Data        
            data.Append(SETTINGCATEGORY + settingCategory.ToString());
            // Values are concatenated without URL encoding, so settingCategory and the client id
            // must not contain '&' or '='. settingCategory must not be null, or ToString throws.
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // HttpStatus is sent as the caller set it; unlike the workspace requests, no default
            // is applied.
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            // The request travels as POST; this field separately names GET in the body.
            data.Append(METHOD + HTTPTransferMethod.GET.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                // CsfToken is appended as it is, after the method field, with no key or separator
                // added here.
                data.Append(CsfToken);
            }

            //Loadbytes for ARC Call
            this.LoadBytes(data.ToString());
            // The bytes are already loaded, so stripping the token from this copy affects only the
            // log.
            string logData = data.ToString();
            if (!string.IsNullOrEmpty(CsfToken))
            {
                logData = logData.Replace(CsfToken, string.Empty);
            }
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + logData);
        }

        /// <summary>
        /// Overriding URI to get complete URI to perform ARC Call
        /// </summary>
        public override string URI
        {
            // Empty path until getSystemSettingRequest runs; calling it twice appends the path and
            // body twice.
            get
            {
                return BaseAddress + m_url;
            }
        }

        /// <summary>
        /// Overriding EmptyResponseObject to return Response Object for System Settings
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            // A new, unfilled response object on every read.
            get
            {
                return new Lanvivio.Platform.Arc.CommunicationManager.Response.SystemSettingResponse();
            }
        }
    }
}
