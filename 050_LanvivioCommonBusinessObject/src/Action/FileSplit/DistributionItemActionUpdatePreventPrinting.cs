/*
 * Serializable action carrying one boolean, PreventPrinting, beside the ObjectId forwarded to
 * AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionItemActionUpdatePreventPrinting : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionItemActionUpdatePreventPrinting.
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionUpdatePreventPrinting(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// False on a new instance, so leaving the property unset produces the same payload as
        /// setting it to false.
        /// </summary>
        private bool preventPrinting;
        public bool PreventPrinting
        {
            get { return preventPrinting; }
            set { preventPrinting = value; }
        }
    }
}
