/*
 * Serializable action carrying a single boolean, PreventPrinting, and the ObjectId the constructor
 * passes to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdatePreventPrintingIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdatePreventPrintingIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdatePreventPrintingIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// False by default; the setter writes the value directly, so unset and explicitly false
        /// are indistinguishable here.
        /// </summary>
        private bool preventPrinting;
        public bool PreventPrinting
        {
            get { return preventPrinting; }
            set { preventPrinting = value; }
        }
    }
}
