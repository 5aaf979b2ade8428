/*
 * Serializable action with nothing but a constructor, which forwards its ObjectId to
 * AbstractAction; no fields or properties are declared here.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionItemActionDiscardChanges : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionItemActionDiscardChanges.
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionDiscardChanges(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
