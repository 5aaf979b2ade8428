using System;
namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// class to represent the action for enabling pdf link remapping during move operation(IW to OW and OW to OW),
    /// pdf retrieval and sort-out
    /// </summary>
    [Serializable]
    public class WorkspaceActionEnablePDFLinkRemapping: AbstractAction
    {
        #region Variables
        /// <summary>
        /// Both flags default to false.
        /// </summary>
        private bool pdfLinkRemapping;
        private bool isRetrieval;
        #endregion

        #region Contructor
        public WorkspaceActionEnablePDFLinkRemapping(ObjectId id)
            : base(id)
        { 
        }
        #endregion

        #region Properties
        public bool PDFLinkRemapping
        {
            get
            {
                return pdfLinkRemapping;
            }

            set
            {
                pdfLinkRemapping = value;
            }
        }

        /// <summary>
        /// Marks a retrieval rather than a move, as opposed to the plain remapping toggle.
        /// </summary>
        public bool IsRetrieval
        {
            get
            {
                return isRetrieval;
            }

            set
            {
                isRetrieval = value;
            }
        }
        #endregion
    }
}
