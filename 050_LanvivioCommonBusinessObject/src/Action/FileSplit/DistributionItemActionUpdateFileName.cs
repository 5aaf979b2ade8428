/*
 * Serializable action holding one string, FileName, stored as given, alongside the ObjectId
 * forwarded to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionItemActionUpdateFileName : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionItemActionUpdateFileName.
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionUpdateFileName(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Null until set; the setter stores any value, including null or empty, without checks.
        /// </summary>
        private string fileName;
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
    }
}
