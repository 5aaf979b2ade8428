/*
 * Serializable action that pairs an object id with one UserPvPDeclaration, exposed as
 * ContentDeclaration.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This class represent the update content declaration action for workspace
    /// </summary>
    [Serializable]
    public class WorkspaceActionUpdateContentDeclaration : AbstractAction
    {
        /// <summary>
        /// Null until set. The object is held by reference and must be serializable for the action
        /// to serialize.
        /// </summary>
        private UserPvPDeclaration contentDeclaration;

        public WorkspaceActionUpdateContentDeclaration(ObjectId id)
            : base(id)
        {
        }

        public UserPvPDeclaration ContentDeclaration
        {
            get { return contentDeclaration; }
            set { contentDeclaration = value; }
        }
    }
}
