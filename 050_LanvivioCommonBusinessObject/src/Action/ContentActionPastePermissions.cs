/*
 * Serializable action that declares nothing beyond a constructor forwarding its ObjectId to
 * AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class ContentActionPastePermissions : AbstractAction
    {
        public ContentActionPastePermissions(ObjectId id) : base(id) { }
    }
}
