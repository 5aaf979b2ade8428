#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This class represent the get content declaration action for workspace
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetContentDeclaration : AbstractAction
    {
        /// <summary>
        /// Carries only the id given to the base constructor and has no parameters of its own.
        /// </summary>
        public WorkspaceActionGetContentDeclaration(ObjectId id)
            : base(id)
        {
        }
    }
}
