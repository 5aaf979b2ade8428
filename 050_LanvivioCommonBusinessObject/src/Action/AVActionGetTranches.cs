/*
 * A serializable action whose only data is the ObjectId handed to the base class.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [System.Serializable]
    public class AVActionGetTranches : AbstractAction
    {
        public AVActionGetTranches(ObjectId id)
            : base(id)
        { }
    }
}
