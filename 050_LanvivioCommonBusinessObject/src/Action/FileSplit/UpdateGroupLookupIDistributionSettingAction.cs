/*
 * Serializable action whose payload is a single MappingColumn, GroupLookup, beside the ObjectId
 * forwarded to AbstractAction.
 */
using System;
using Lanvivio.Common.BusinessObject.FileSplit;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateGroupLookupIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateGroupLookupIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateGroupLookupIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Holds default(MappingColumn) until assigned; the object stored here travels with the
        /// action when it is serialized, so it must be serializable.
        /// </summary>
        private MappingColumn groupLookup;
        public MappingColumn GroupLookup
        {
            get { return groupLookup; }
            set { groupLookup = value; }
        }
    }
}
