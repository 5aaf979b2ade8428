/*
 * Holds the participant-manager action values. Each action takes its own bit, so actions can be
 * combined and tested with bitwise operators.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;

namespace ParticipantManager.Presenters
{
    public static class PMCommon
    {
        public enum PMActions
        {
            None             = 0,
            AddParticipant   = 1,
            RemoveParticipant = 2,
            AddGroup = 4,
            RemoveGroup = 8,
            AddToQueue = 16,
            Import = 32,
            Export = 64,
            Search = 128,
            /// <summary>
            /// The OR of all eight bits is 1+2+4+8+16+32+64+128 = 255.
            /// </summary>
            All = AddParticipant | RemoveParticipant | AddGroup | RemoveGroup
                | AddToQueue | Import | Export | Search
        }       
    }
}
