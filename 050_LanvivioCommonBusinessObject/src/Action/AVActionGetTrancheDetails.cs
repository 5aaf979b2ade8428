/*
 * A serializable action bound to an ObjectId through the base constructor, carrying a tranche name
 * as its single input for the code that runs it.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [System.Serializable]
    public class AVActionGetTrancheDetails : AbstractAction
    {
        private string trancheName;

        public AVActionGetTrancheDetails(ObjectId id)
            : base(id)
        { }

        public string TrancheName
        {
            get
            {
                return trancheName;
            }
            set
            {
                trancheName = value;
            }
        }
    }
}
