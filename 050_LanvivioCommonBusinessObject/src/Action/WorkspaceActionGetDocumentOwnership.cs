/*
 * Action that carries an array of IBusinessObject items. The array is stored and returned by
 * reference with no copy and no null check, so it stays null until it is assigned.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This class a serializable action.
    /// </summary>
    [Serializable()]
    public class WorkspaceActionGetDocumentOwnership : AbstractAction
    {
        private IBusinessObject[] businessObjects;

        public WorkspaceActionGetDocumentOwnership(ObjectId id) : base(id){}
        
        public IBusinessObject[] BusinessObjects
        {
            get { return businessObjects; }
            // Changes the caller later makes to the array's elements show through this property,
            // because the same array instance is kept.
            set { businessObjects = value; }
        }        
    }
}
