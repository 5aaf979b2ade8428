/*
 * Serializable action carrying one string, NewDelimiter, plus the ObjectId passed to
 * AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class ValidateDelisolneLioction : AbstractAction
    {
        #region [Constructors]

        public ValidateDelisolneLioction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        private string newDelimiter;
        public string NewDelimiter
        {
            get
            {
                return newDelimiter;
            }
            set
            {
                // Strings are compared by content: an equal delimiter returns early and keeps the
                // existing reference, while null or a different string is stored.
                if (this.newDelimiter == value)
                {
                    return;
                }

                newDelimiter = value;
            }
        }
    }
}
