/*
 * Serializable action carrying one IDistribution reference, with the ObjectId its constructor
 * forwards to AbstractAction.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UserActionDeleteDistribution : AbstractAction
    {
        #region [Constructors]

        public UserActionDeleteDistribution(ObjectId id)
            : base(id)
        {
        }
        #endregion

        private IDistribution distribution;
        public IDistribution Distribution
        {
            get { return distribution; }
            set
            {
                // On an interface type == compares references, so assigning the same instance
                // returns early; a different instance, even one holding equal data, is stored.
                if (this.distribution == value)
                {
                    return;
                }

                distribution = value;
            }
        }
    }
}
