/*
 * Holds an issuer, a certificate name, the certificate's raw bytes and its password as a
 * serializable settings object.
 */
using System;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation
{
    [Serializable()]
    public class SSOSettings
    {
        /// <summary>
        /// Leaves all four properties null until they are set.
        /// </summary>
        public SSOSettings() { }

        public SSOSettings(string issuer, string certificateInUse, byte[] certificateContent, string certificatePassword)
        {
            Issuer = issuer;
            CertificateInUse = certificateInUse;
            // The array reference is kept as given, so later changes to the caller's array show
            // through this property.
            CertificateContent = certificateContent;
            CertificatePassword = certificatePassword;
        }
        public string Issuer { get; set; }
        public string CertificateInUse { get; set; }
        public byte[] CertificateContent { get; set; }
        public string CertificatePassword { get; set; }
    }
}
