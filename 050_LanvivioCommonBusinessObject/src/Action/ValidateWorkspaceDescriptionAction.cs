/*
 * Serializable action that pairs an object id with a workspace description string, held in an
 * auto-property.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class ValidateWorkspaceDescriptionAction : AbstractAction
    {
        public string WorkspaceDescription { get; set; }

        public ValidateWorkspaceDescriptionAction(ObjectId id)
            : base(id)
        {
        }
    }
}
