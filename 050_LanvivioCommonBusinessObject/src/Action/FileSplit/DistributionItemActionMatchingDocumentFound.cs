/*
 * Serializable action declaring no members besides its constructor; the ObjectId is passed through
 * to AbstractAction and the class adds no result or input fields.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionItemActionMatchingDocumentFound : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionItemActionMatchingDocumentFound.
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionMatchingDocumentFound(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
