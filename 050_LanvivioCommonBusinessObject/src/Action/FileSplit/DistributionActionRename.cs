/*
 * Serializable action carrying one string, NewName, next to the ObjectId passed to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionActionRename : AbstractAction
    {
        private string newName;
        public string NewName
        {
            get { return newName; }
            set
            {
                // String == compares contents, so an equal value returns early and the stored
                // reference stays; null still overwrites a set name.
                if (this.newName == value)
                {
                    return;
                }

                newName = value;
            }
        }

        #region [Constructors]
        public DistributionActionRename(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
