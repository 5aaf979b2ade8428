/*
 * Has no fields of its own; the ObjectId handed to AbstractAction is its only input.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CommitImportedUserChangesAction : AbstractAction
    {
        public CommitImportedUserChangesAction(ObjectId id) : base(id)
        { }
    }
}
