/*
 * Serializable action that declares no data and passes its ObjectId straight to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class ContentActionCopyPermissions : AbstractAction
    {

        public ContentActionCopyPermissions(ObjectId id) : base(id) { }
    }
}
