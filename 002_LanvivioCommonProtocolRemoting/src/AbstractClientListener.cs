namespace Lanvivio.Common.Protocol.Remoting
{
    using System;
    using System.Collections.Generic;
    using Lanvivio.Common.Protocol.Remoting.Proxy;

    /// <summary>
    /// AbstractClientListener is an abstract base class for all the client of CommonRemoting.
    /// It's clients' responsibility to implement the actual logic of NotifyDirtyObjects
    /// </summary>
    public abstract class AbstractClientListener : MarshalByRefObject
    {
        /// <summary>
        /// Notification sent by CommonRemoting about dirty objects. After receiving
        /// this notification, clients could use the dirtyObjects to perform cleanup
        /// </summary>
        /// <param name="dirtyObjects"></param>
        public abstract void NotifyDirtyObjects(List<AbstractProxy> dirtyObjects);
    }
}
