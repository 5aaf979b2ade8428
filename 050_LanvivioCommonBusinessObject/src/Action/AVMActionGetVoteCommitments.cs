/*
 * A serializable action carrying a process name in an auto-property next to the ObjectId given to
 * the base class.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class AVMActionGetVoteCommitments : AbstractAction
    {
        public string ProcessName
        {
            get;
            set;
        }

        public AVMActionGetVoteCommitments(ObjectId id)
            : base(id)
        { }
    }
}
