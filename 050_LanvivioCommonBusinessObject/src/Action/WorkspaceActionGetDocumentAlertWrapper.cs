/*
 * A serializable action with no inputs of its own beyond the ObjectId passed to the base class.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGetDocumentAlertWrapper : AbstractAction
    {
        public WorkspaceActionGetDocumentAlertWrapper(ObjectId id)
            : base(id)
        { }
    }
}
