/*
 * Forwards each session and token query unchanged to m_serviceDelegate. GetServiceDelegate
 * refreshes that delegate from m_sessionManager and reports whether one was obtained. The getters
 * dereference the field directly, so they throw NullReferenceException unless an earlier
 * GetServiceDelegate call returned true.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Protocol.Remoting;

namespace Lanvivio.Client
{
    public sealed partial class WSBController
    {
        public override WProxy GetWebProxy()
        {
            return m_serviceDelegate.getWebProxy();
        }

        public override string GetGlobalSessionId()
        {
            return m_serviceDelegate.getGlobalSessionId();
        }

        public override string GetSessionId()
        {
            return m_serviceDelegate.getSessionId();
        }

        public override string GetSessionToken()
        {
            return m_serviceDelegate.getSessionToken();
        }

        public override string GetConnectSid()
        {
            return m_serviceDelegate.getConnectSid();
        }

        public override string GetIAMToken()
        {
            return m_serviceDelegate.getIAMToken();
        }

        public override string GetIAMAccessToken()
        {
            return m_serviceDelegate.getIAMAccessToken();
        }

        public override string GetIAMRefreshToken()
        {
            return m_serviceDelegate.getIAMRefreshToken();
        }

        public override bool GetServiceDelegate()
        {
            // Overwrites the previous delegate even when the new one is null, so a false result
            // leaves the getters unusable.
            m_serviceDelegate = m_sessionManager.GetServiceDelegate();
            return m_serviceDelegate != null;
        }
    }
}
