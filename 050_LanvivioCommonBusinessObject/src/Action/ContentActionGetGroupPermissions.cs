/*
 * Serializable, field-free action whose only state is the ObjectId handed to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{    
    [Serializable()]
    public class ContentActionGetGroupPermissions : AbstractAction
    {
        public ContentActionGetGroupPermissions(ObjectId id) : base(id) { }
    }
}
