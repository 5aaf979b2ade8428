/*
 * Exposes a commentary's details through ICommentary by reading CommentaryDetails from the wrapped
 * core on each access; getCore yields null, and the read throws, if core is not an ICommentary.
 */
using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.Surrogate
{   
    [Serializable]
    public class CommentarySurrogate : AbstractSurrogate, ICommentary
    {
        public DMSCommentary CommentaryDetails
        { get { return getCore().CommentaryDetails; } }
        #region Constructor
        public CommentarySurrogate() { }
        public CommentarySurrogate(ICommentary core)
            : base(core) { }
        private ICommentary getCore()
        {
            return core as ICommentary;
        }
        #endregion
    }
}
