using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    /// <summary>
    /// Base of the light-weight cores that stand for a business object by its id.
    /// </summary>
    [Serializable]
    public abstract class AbstractCore
    {
        private ObjectId id;

        protected AbstractCore(ObjectId id)
        {
            this.id = id;
        }

        public abstract ObjectRecord toObjectRecord();
    }
}
