/*
 * Adds change tracking to the platform business object used by file-split objects, and serializes
 * a list of available actions with it. Calling MarkDirty here sets HasChanges and then runs the
 * base MarkDirty. Because hasChanges is not serialized, a deserialized copy starts with no changes
 * recorded.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Context;
using Lanvivio.Common.BusinessObject.Interface.Tools;

namespace PlatformFileSplit.ObjectImpl
{
    [Serializable]
    public abstract class AbstractFileSplitBusinessObject : AbstractBusinessObject, IFileSplitBusinessObject
    {
        protected bool resetAvailActionsListFlag = false;
        #region Members

        protected List<AvailableActions> availActionsList = new List<AvailableActions>();

        [NonSerialized]
        private bool hasChanges = false;

        #endregion

        #region Constructors

        public AbstractFileSplitBusinessObject() : base() 
        {            

        }
        
        public AbstractFileSplitBusinessObject (AbstractWorkspace workspace) : base(workspace)
        { 
        }

        #endregion

        #region Properties
        public bool HasChanges
        {
            get { return hasChanges; }
            set { hasChanges = value; }
        }
        #endregion
        
        #region  Methods
        /// <summary>
        /// This hides the base method rather than overriding it. A call made through an
        /// AbstractBusinessObject reference runs only the base method and leaves HasChanges
        /// unchanged.
        /// </summary>
        public new void MarkDirty()
        {
            this.HasChanges = true;
            base.MarkDirty();
        }
        #endregion
    }
}
