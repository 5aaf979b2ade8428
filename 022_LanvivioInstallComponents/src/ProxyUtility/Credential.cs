/*
 * Serializable holder for the ID, password and domain used to sign in to a proxy. Each value
 * starts as an empty string, but the setters store whatever they are given, null included.
 */
namespace Lanvivio.InstallComponents.ProxyUtility
{
    using System;

    /// <summary>
    /// Login for a proxy that asks for its own credentials (AuthenticationType PROXYCREDS).
    /// </summary>
    [Serializable]
    public class Credential
    {
        private string proxyId = string.Empty;

        private string proxyPassword = string.Empty;

        private string domainName = string.Empty;

        public string ProxyId
        {
            get { return this.proxyId; }
            set { this.proxyId = value; }
        }

        public string ProxyPassword
        {
            get { return this.proxyPassword; }
            set { this.proxyPassword = value; }
        }

        public string DomainName
        {
            get { return this.domainName; }
            set { this.domainName = value; }
        }
    }
}
