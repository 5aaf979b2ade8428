/*
 * Serializable action that carries an object id and an array of IBusinessObject references.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionApplyCustomFieldValues : AbstractAction
    {
        /// <summary>
        /// Array held by reference and null until set. Each element must be serializable for the
        /// action to serialize.
        /// </summary>
        private IBusinessObject[] businessObjects;

        public WorkspaceActionApplyCustomFieldValues(ObjectId id)
            : base(id)
        {
        }

        public IBusinessObject[] BusinessObjects
        {
            get { return businessObjects; }
            set { businessObjects = value; }
        }
    }
}
