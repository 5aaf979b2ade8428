namespace Lanvivio.Common.Protocol.Remoting
{
    using System;
    using System.Collections.Generic;
    using Lanvivio.Common.Protocol.Remoting.Proxy;

    /// <summary>
    /// This class holds the result of a remoting method invocation. The result could be
    /// a user defined class. In such case, it should be serialized. To improve remoting
    /// performance, we also include a list of dirty objects as additional info in the 
    /// remoting invocation. We consider an object to be dirty if its state has been changed.
    /// For instance, after a calling documentProxy.Save(). The result of this call will
    /// contain not only the expect remopting call result but also a list of dirty objects,
    /// which includes the given document. The benefits of including a list of dirty object
    /// can be enormous in terms of performance. Just imagined a couple of cases:
    /// 1. A user performs a bulk operation, say, applying bookmark, on a list of document
    /// 2. The remoting client does not perform client side object caching and its business
    /// object layer fetches a new instance from the remoting layer for each query
    /// Without the dirty objects as part of remoting invocation result, the client of 
    /// document proxy won't be able to notified and therefore would have to re-fetch its 
    /// content, say visible documents, every time the api is triggered.
    /// </summary>
    [Serializable]
    public class InvocationResult
    {
        /// <summary>
        /// The return value may hold any type, but it must be serializable to cross the remoting
        /// boundary because the class is [Serializable].
        /// </summary>
        private object returnValue;
        /// <summary>
        /// This list may be null when nothing changed. Listeners receive these proxies through
        /// AbstractClientListener.NotifyDirtyObjects.
        /// </summary>
        private List<AbstractProxy> dirtyObjects;

        public object ReturnValue
        {
            get
            {
                return returnValue;
            }
            set
            {
                returnValue = value;
            }
        }

        public List<AbstractProxy> DirtyObjects
        {
            get
            {
                return dirtyObjects;
            }
            set
            {
                dirtyObjects = value;
            }
        }
    }
}
