using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// class which represents the action for renaming the PDF hyperlinks while moving
    /// documents or folders within workspace, removing hyper links while deleting the documents or
    /// folders, setting effective time
    /// </summary>
    [Serializable]
    public class WorkspaceActionPDFLinkRemapping : AbstractAction
    {

        #region Variables
        /// <summary>
        /// Array reference is kept as given and not copied; its format is set by the handler.
        /// </summary>
        private string[] contentInfo;
        /// <summary>
        /// Defaults to the enum's zero value until assigned.
        /// </summary>
        private PDFLinkRemappingStatus status;
        #endregion

        #region Contructor
        /// <summary>
        /// Every field keeps its default until the caller sets it.
        /// </summary>
        public WorkspaceActionPDFLinkRemapping(ObjectId id)
            : base(id)
        {
        }
        #endregion

        #region Properties
        public string[] ContentInfo
        {
            get
            {
                return contentInfo;
            }

            set
            {
                contentInfo = value;
            }
        }

        public PDFLinkRemappingStatus Status
        {
            get
            {
                return status;
            }

            set
            {
                status = value;
            }
        }
        #endregion
    }
}
