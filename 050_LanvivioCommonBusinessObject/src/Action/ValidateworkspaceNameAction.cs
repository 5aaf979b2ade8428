/*
 * Serializable action that carries an object id and one workspace name string.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class ValidateworkspaceNameAction : AbstractAction
    {
        public string WorkspaceName { get; set; }
        
        public ValidateworkspaceNameAction(ObjectId id)
            : base(id)
        {
        }
    }
}
