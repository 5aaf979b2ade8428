/*
 * Serializable action carrying a Name string and a DistributionType, plus the ObjectId passed to
 * AbstractAction; only the Name setter has an equality guard.
 */
using System;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UserActionCreateDistribution : AbstractAction
    {
        #region [Constructors]

        public UserActionCreateDistribution(ObjectId id)
            : base(id)
        {
        }
        #endregion

        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                // String == compares contents, so an equal name returns early and the stored
                // reference stays; null replaces a set name.
                if (name == value)
                {
                    return;
                }

                name = value;
            }
        }

        private DistributionType distributionType;

        public DistributionType DistributionType
        {
            get { return distributionType; }
            set { distributionType = value; }
        }
    }
}
