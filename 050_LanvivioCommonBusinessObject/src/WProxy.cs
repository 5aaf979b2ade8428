/*
 * Pairs a WebProxy with a Credential in one serializable holder; ProxyHelper fills only
 * CurrentProxy and leaves Credentials null.
 */
using System;
using System.Net;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class WProxy
    {        
        private WebProxy currentProxy;
        private Credential credentials;

        public WebProxy CurrentProxy
        {
	        get { return currentProxy; }
	        set { currentProxy = value; }
        }
        public Credential Credentials
        {
	        get { return credentials; }
	        set { credentials = value; }
        }
    }
}
