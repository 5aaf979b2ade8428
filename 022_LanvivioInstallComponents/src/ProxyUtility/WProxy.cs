namespace Lanvivio.InstallComponents.ProxyUtility
{
    using System;
    using System.Net;

    /// <summary>
    /// Holds the proxy chosen by the proxy check.
    /// </summary>
    [Serializable]
    public class WProxy
    {
        private WebProxy currentProxy;

        public WebProxy CurrentProxy
        {
            get { return currentProxy; }
            set { currentProxy = value; }
        }
    }
}
