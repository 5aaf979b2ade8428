using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System.Text;
using System.Web;
namespace Lanvivio.Platform.Arc.CommunicationManager.Request
{
	public class GetSSOPartnerIdpIdRequest : ARCRequest
    {
        private string GET_SSO_PARTNERIDPID_URI_PREFIX = "/delta-services";
        private string GET_SSO_PARTNERIDPID_URI_SUFFIX = "/user/partnerIdpId?client={0}&method=GET&r={1}";
        private string GET_SSO_EMAIL_SUFFIX = "&email={0}";
        private string HASH="&hash={0}";
        private StringBuilder data = new StringBuilder();
        /// <summary>
        /// Returns the URI for the request
        /// </summary>
        public override string URI
        {
            get
            {
                // A fresh 10-character salt is made on every read of URI, so two reads give
                // different URLs and hashes.
                var randomSaltString = CommonUtilities.GenerateRandomStringForSSO(10);
                // The hash covers only the client id and salt in the suffix. The email parameter
                // is appended afterwards and is not part of the hashed text.
                var getPartnerIdPURI = BaseAddress + GET_SSO_PARTNERIDPID_URI_PREFIX + string.Format(GET_SSO_PARTNERIDPID_URI_SUFFIX, ConnectionParameters.GetClientId(),randomSaltString) + string.Format(GET_SSO_EMAIL_SUFFIX, HttpUtility.UrlEncode(EmailAddress))+string.Format(HASH,GeneratePBKDF2Hash(randomSaltString));
                ILCLogging.HandleLogging("API - " + getPartnerIdPURI, LogMessageType.Information, LogMessagePriority.Low);
                return getPartnerIdPURI;
            }
        }


        /// <summary>
        /// Encrypts the data using the PBKDF2 algo
        /// </summary>
        /// <param name="salt">Generated salt string</param>
        /// <returns>Encrypted string if success or string.Empty in case of error</returns>
        private string GeneratePBKDF2Hash(string salt)
        {
            string encryptedString = "";

            try
            {
               // The text to hash is the same suffix that is sent, for example
               // "/user/partnerIdpId?client=C&method=GET&r=<salt>", so the server can recompute it
               // from the request.
               string dataToHash = String.Format(GET_SSO_PARTNERIDPID_URI_SUFFIX, ConnectionParameters.GetClientId(), salt);
               encryptedString = CommonUtilities.GeneratePBKDF2Hash(dataToHash, salt);
            }
            catch (Exception)
            {
                // In case of error handling, the logging will be done from lower level.
            }

            return encryptedString;
        }


        /// <summary>
        /// Holds the null
        /// intializezed GetSSOPartnerIdpIdResponse object
        /// </summary>
        public override ARCResponse EmptyResponseObject
        {
            get
            {
                return new GetSSOPartnerIdpIdResponse();
            }
        }

        public string EmailAddress
        {
            get;
            set;
        }

        public GetSSOPartnerIdpIdRequest()
        : base()
        {
            Method = HTTPTransferMethod.GET.ToString();
        }
    }
}
