/*
 * Serializable action that declares no data and only forwards its ObjectId to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class DocumentActionGetOwningGroup : AbstractAction
    {
        public DocumentActionGetOwningGroup(ObjectId id) : base(id){}
    }
}
