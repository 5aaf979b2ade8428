/*
 * Builds the request that fetches a named resource bundle for a locale from /resourcebundle. It
 * posts client, locale, bundleName, httpStatus and method=GET, plus the optional token. The
 * constructor assembles, loads and logs the string. URI adds BaseAddress to the path, and
 * EmptyResponseObject returns a new ResourceBundleResponse.
 */
using System;
using System.Text;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;


namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    public class GetResourceBundleRequest : ARCRequest
    {
        #region"Constant"
        private const string HTTP_STATUS = "&httpStatus=";
        private const string CLIENT = "client=";
        private const string LOCALE = "&locale=";
        private const string BUNDLE_NAME = "&bundleName=";
        private const string METHOD = "&method=";
        private const string CHALLENGE_QUESTION_REQUEST_URI = "/resourcebundle";
        #endregion

        #region"Variables"
        private string m_url = string.Empty;
        private StringBuilder data = new StringBuilder();
        #endregion

        #region Constructor
        public GetResourceBundleRequest(string bundleName, string locale, RequestProperty p_request)
        {
            m_url += CHALLENGE_QUESTION_REQUEST_URI;
            Method = HTTPTransferMethod.POST.ToString();
            // Every status other than No is sent as Yes.
            if (p_request.HttpStatus != HTTPSTATUS.No)
            {
                p_request.HttpStatus = HTTPSTATUS.Yes;
            }
            data.Append(CLIENT + ConnectionParameters.GetClientId());
            // locale and bundleName are appended as given, not URL-encoded, so they must not
            // contain & or =; locale en_US and bundle Labels give &locale=en_US&bundleName=Labels.
            data.Append(LOCALE + locale);
            data.Append(BUNDLE_NAME + bundleName);
            data.Append(HTTP_STATUS + p_request.HttpStatus.ToString());
            data.Append(METHOD + "GET");
            if (!string.IsNullOrEmpty(CsfToken))
            {
                data.Append(CsfToken);
            }
            LoadBytes(data.ToString());
            // The log line shows m_url, the relative path, and the payload with the token text
            // removed.
            ILCLogging.HandleLogging("API - " + m_url + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? data.ToString() : data.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Info);
        }
        #endregion
        #region Public methods
        public override string URI
        {
            get
            {
                return BaseAddress + m_url;
            }
        }


        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new ResourceBundleResponse();
            }
        }
        #endregion
    }
}
