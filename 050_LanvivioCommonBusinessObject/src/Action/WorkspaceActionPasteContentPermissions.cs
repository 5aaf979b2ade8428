/*
 * Serializable action whose only data is an IBusinessObject array, kept by reference without
 * copying and null until it is assigned.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{    
    [Serializable()]
    public class WorkspaceActionPasteContentPermissions : AbstractAction
    {
        private IBusinessObject[] contentObjects;

        public WorkspaceActionPasteContentPermissions(ObjectId id) : base(id){}

        public IBusinessObject[] ContentObjects
        {
            get { return contentObjects; }
            set { contentObjects = value; }
        }
    }
}
