/*
 * Builds a GET request for users of a deal group at /dms/dmsUsers, optionally filtered by role and
 * with returnAllUsers set. Unlike the other builders it sends no client field and puts the
 * parameters both into the URL query string and into LoadBytes. Its constructor with arguments
 * delegates to GetRequest, while the parameterless constructor leaves the URL empty until
 * GetRequest is called.
 */
using System;
using System.Text;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    class GetDMSUserRequest : ARCRequest
    {
        #region"Variable"
        string _mUrl = string.Empty;
        #endregion

        #region"Constructor"
        internal GetDMSUserRequest()
        {

        }
        /// <summary>
        ///  This  API returns list of users
        /// </summary>
        internal GetDMSUserRequest(string dealGroupId, string role)
        {
            GetRequest(dealGroupId, role);
        }
        #endregion

        /// <summary>
        /// Call this once per instance, because a second call appends another path and query onto
        /// _mUrl.
        /// </summary>
        internal void GetRequest(string dealGroupId, string role)
        {
            Method = "GET";
            _mUrl += "/dms/dmsUsers";
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("method=GET");
            strBuilder.Append("&dealGroupId=" + dealGroupId);
            // A null or empty role omits the role field entirely.
            if (!string.IsNullOrEmpty(role))
                strBuilder.Append("&role=" + role);
            // true.ToString() yields "True", so the field reads returnAllUsers=True.
            strBuilder.Append("&returnAllUsers=" + true.ToString());
            if (!string.IsNullOrEmpty(CsfToken))
            {
                strBuilder.Append(CsfToken);
            }
            _mUrl = _mUrl + "?" + strBuilder;
            LoadBytes(strBuilder.ToString());
            // Both the URL and the payload are logged with the token text removed.
            ILCLogging.HandleLogging("API - " + (string.IsNullOrEmpty(CsfToken) ? _mUrl : _mUrl.Replace(CsfToken, string.Empty)) + Environment.NewLine + "XML - " + (string.IsNullOrEmpty(CsfToken) ? strBuilder.ToString() : strBuilder.ToString().Replace(CsfToken, string.Empty)), LogMessageType.Info);
        }

        /// <summary>
        /// Returns the URI for the API call.
        /// </summary>
        public override string URI
        {
            get
            {
                return BaseAddress + _mUrl;
            }
        }


        /// <summary>
        /// Create blank object of GetDMSUserResponse
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetDMSUserResponse();
            }
        }
    }
}
