using System;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
    /// <summary>
    /// Used for GET SSO PartnerIdpId data
    /// </summary>
    public class GetSSOPartnerIdpIdRequest : ARCRequest
    { 
        /// <summary>
        /// Property to store the Requested User's email
        /// </summary>
        public string EmailAddress { get; set; }
     
         /// <summary>
        /// Constructor
        /// </summary>
        public GetSSOPartnerIdpIdRequest() 
        {
            // This is the only request in this group that sends its parameters as a GET query
            // string instead of in a form body.
            this.Method = HTTPTransferMethod.GET.ToString();
        }
        /// <summary>
        /// Private member variable to hold the URL suffix for PartnerIdpId Get request
        /// e.g /delta-services/user/partnerIdpId?client={clientId}&amp;method=GET&amp;r={salt}&amp;email={EmailAddress}&amp;hash={hash}
        /// </summary>
        private string GET_SSO_PARTNERIDPID_URI_PREFIX = "/delta-services";
        /// <summary>
        /// The hash input is this formatted suffix, client plus salt, so the email and the hash
        /// itself are not covered by it.
        /// </summary>
        private string GET_SSO_PARTNERIDPID_URI_SUFFIX = "/user/partnerIdpId?client={0}&method=GET&r={1}";
        private string GET_SSO_EMAIL_SUFFIX = "&email={0}";
        private string HASH ="&hash={0}";
        private StringBuilder data = new StringBuilder();

        /// <summary>
        /// Gets the Complete URL of the API to be called
        /// </summary>
        public override string URI
        {
            get
            {
                //Generate a random string
                string salt = CommonUtilities.GenerateRandomStringForSSO(10);

                // Every read of URI generates a new salt and hash, so two reads give two different
                // URLs. Read it once per send.
                string requestUri = BaseAddress + GET_SSO_PARTNERIDPID_URI_PREFIX + string.Format(GET_SSO_PARTNERIDPID_URI_SUFFIX, ConnectionParameters.GetClientId(),salt) 
                                    + string.Format(GET_SSO_EMAIL_SUFFIX, Uri.EscapeDataString(EmailAddress ?? string.Empty))
                                    + string.Format(HASH, GeneratePBKDF2Hash(salt));
                ILCLogging.HandleLogging("API - " + requestUri);
                return requestUri;
            }
        }

        #region "Encebrypt URL"
        /// <summary>
        /// If hashing throws, the exception is swallowed and the empty string is returned, so the
        /// URL then ends with hash= and nothing after it.
        /// </summary>
        string GeneratePBKDF2Hash(string salt)
        {
            string hash = "";
            try
            {
                // This must use the same client ID and salt as the URI getter, or the server's
                // recomputed hash will not match.
                hash = CommonUtilities.GeneratePBKDF2Hash(string.Format(GET_SSO_PARTNERIDPID_URI_SUFFIX, ConnectionParameters.GetClientId(),salt), salt);
            }
            catch (Exception)
            {
               
            }

            return hash;
        }
        
        #endregion
        /// <summary>
        /// Get response for the sso request
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {

            get { return new GetSSOPartnerIdpIdResponse( ); }

        }
    }



}
