/*
 * An action with no inputs of its own, implementing IUndoIgnoreAction alongside AbstractAction.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    public class DocumentActionGetChildren : AbstractAction, IUndoIgnoreAction
    {
        public DocumentActionGetChildren(ObjectId id)
            : base(id)
        { }
    }
}
