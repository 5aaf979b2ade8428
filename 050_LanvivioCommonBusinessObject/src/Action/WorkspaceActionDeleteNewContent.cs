/*
 * Serializable action that pairs an object id with an array of IBusinessObject content references.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionDeleteNewContent : AbstractAction
    {
        /// <summary>
        /// Null until set. The array is held by reference, and its elements must be serializable.
        /// </summary>
        private IBusinessObject[] contentObjects;

        public WorkspaceActionDeleteNewContent(ObjectId id)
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
