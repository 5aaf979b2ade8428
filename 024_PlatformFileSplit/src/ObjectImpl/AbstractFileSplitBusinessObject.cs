/*
 * Base class for file-split business objects. It adds a local change flag to the platform business
 * object. MarkDirty sets this flag first and then runs the base class's dirty marking.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using System;
using System.Collections.Generic;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;

namespace PlatformFileSplit.ObjectImpl
{
    [Serializable]
    public abstract class AbstractFileSplitBusinessObject : AbstractBusinessObject, IFileSplitBusinessObject
    {
        /// <summary>
        /// This field is not serialized, so a deserialized object starts with the flag false until
        /// MarkDirty or the setter sets it again.
        /// </summary>
        [NonSerialized]
        private bool hasChanges = false;
        protected bool resetAvailActionsListFlag = false;

        protected List<AvailableActions> availActionsList = new List<AvailableActions>();

		public AbstractFileSplitBusinessObject() : base() { }

		public AbstractFileSplitBusinessObject(AbstractWorkspace workspace) : base(workspace) { }

        public bool HasChanges
        {
            get
            {
                return hasChanges;
            }
            set
            {
                hasChanges = value;
            }

        }

        public void MarkDirty()
        {
            HasChanges = true;
            base.MarkDirty();
        }
    }
}
