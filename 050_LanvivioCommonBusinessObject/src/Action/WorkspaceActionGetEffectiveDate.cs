#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// The action to get the effective date for the given business objects
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetEffectiveDate : AbstractAction, IUndoIgnoreAction
    {
        /// <summary>
        /// Null unless it is set. The array is stored as given.
        /// </summary>
        private IBusinessObject[] contentObjects;

        /// <summary>
        /// Marked IUndoIgnoreAction. The objects are supplied through the property.
        /// </summary>
        public WorkspaceActionGetEffectiveDate(ObjectId id)
            : base(id)
        {
        }

        public IBusinessObject[] ContentObjects
        {
            get { return contentObjects; }
            set { contentObjects = value; }
        }
    }
}
