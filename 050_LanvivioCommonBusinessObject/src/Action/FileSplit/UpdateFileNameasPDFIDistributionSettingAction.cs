/*
 * Serializable action carrying one MappingColumn, exposed as FileNameasPDF, plus the ObjectId
 * passed to AbstractAction.
 */
using System;
using Lanvivio.Common.BusinessObject.FileSplit;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateFileNameasPDFIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateFileNameasPDFIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateFileNameasPDFIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Holds default(MappingColumn) until set; under formatter serialization the assigned value
        /// must itself be serializable, since this field is included.
        /// </summary>
        private MappingColumn fileNameasPDF;
        public MappingColumn FileNameasPDF
        {
            get { return fileNameasPDF; }
            set { fileNameasPDF = value; }
        }
    }
}
