/*
 * Serializable action with no fields of its own; it only forwards its ObjectId to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class AppendErrorsToSourceFileAction : AbstractAction
    {
        public AppendErrorsToSourceFileAction(ObjectId id) : base(id) { }
    }
}
