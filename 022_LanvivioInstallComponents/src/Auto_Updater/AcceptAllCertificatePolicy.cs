/*
 * Decides whether the server certificate of a web request is accepted, through the
 * ICertificatePolicy hook of System.Net. It accepts a certificate only when the framework reports
 * no problem with it.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Lanvivio.InstallComponents.Auto_Updater
{
    /// <summary>
    /// This class defines the class for web service certificate policy.
    /// </summary>
    public class AcceptAllCertificatePolicy : ICertificatePolicy
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AcceptAllCertificatePolicy()
        {
        }

        /// <summary>
        /// Validates the server certificate of a web request.
        /// </summary>
        /// <param name="srvPoint">ServicePoint object.</param>
        /// <param name="certificate">Certificate object.</param>
        /// <param name="request">Web service request object</param>
        /// <param name="certificateProblem">Certificate problem.</param>
        /// <returns>True if the certificate has no problem.</returns>
        public bool CheckValidationResult(ServicePoint srvPoint, X509Certificate certificate,
                                          WebRequest request, int certificateProblem)
        {
            // A certificateProblem of zero means the framework found no fault with the
            // certificate, so any nonzero code is rejected.
            return certificateProblem == 0;
        }
    }
}
