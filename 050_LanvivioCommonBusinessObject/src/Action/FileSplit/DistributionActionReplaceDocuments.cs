/*
 * Serializable action with two booleans, IsSet and ReplaceDocuments, both false until assigned;
 * the constructor only forwards the ObjectId to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionActionReplaceDocuments : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionActionReplaceDocuments.
        /// </summary>
        /// <param name="id"></param>
        public DistributionActionReplaceDocuments(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Neither setter touches the other field, so setting ReplaceDocuments leaves IsSet false
        /// unless the caller also sets it.
        /// </summary>
        private bool isSet;
        public bool IsSet
        {
            get
            {
                return this.isSet;
            }
            set
            {
                this.isSet = value;
            }
        }

        public bool ReplaceDocuments
        {
            get
            {
                return this.replaceDocuments;
            }
            set
            {
                this.replaceDocuments = value;
            }
        }
        /// <summary>
        /// Backing field for ReplaceDocuments; declaring it after the property is legal C#.
        /// </summary>
        private bool replaceDocuments;

    }
}
