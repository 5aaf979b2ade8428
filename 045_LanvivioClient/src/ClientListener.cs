/*
 * Subclasses the remoting client listener, overriding its dirty-object notification with a body
 * that does nothing.
 */
using System.Collections.Generic;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Protocol.Remoting.Proxy;

namespace Lanvivio.Client
{
    public class ClientListener : AbstractClientListener
    {
        public const string RemoteObjectName = "ILClient";

        /// <summary>
        /// Takes the list of proxies but neither reads nor changes it.
        /// </summary>
        public override void NotifyDirtyObjects(List<AbstractProxy> dirtyObjects)
        {
        }
    }
}
