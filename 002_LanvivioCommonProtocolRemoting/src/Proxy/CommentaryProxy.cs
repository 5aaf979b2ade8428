/*
 * Commentary proxy that holds its details only in a local property; unlike its sibling proxies it
 * sends no remote requests.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    /// <summary>
    /// Standard proxy for commentary
    /// </summary>
    [System.Serializable]
    public class CommentaryProxy : AbstractProxy, ICommentary
    {        
        /// <summary>
        /// Set and read locally, with no remote call.
        /// </summary>
        public DMSCommentary CommentaryDetails { get; set; }

        public CommentaryProxy(ObjectId id) : base(id)
        {
        }
    }
}
