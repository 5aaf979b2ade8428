/*
 * Serializable action with a single boolean, PreventSaving, plus the ObjectId that the constructor
 * passes to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionItemActionUpdatePreventSaving : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionItemActionUpdatePreventSaving.
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionUpdatePreventSaving(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Starts false; the setter stores any value without comparing it to the current one.
        /// </summary>
        private bool preventSaving;
        public bool PreventSaving
        {
            get { return preventSaving; }
            set { preventSaving = value; }
        }
    }
}
