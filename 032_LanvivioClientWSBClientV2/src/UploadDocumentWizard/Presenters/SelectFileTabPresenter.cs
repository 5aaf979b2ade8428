using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Interfaces;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Presenters
{
    /// <summary>
    /// The presenter that manages the Select File tab.
    /// </summary>
    public class SelectFileTabPresenter : ITabBasePresenter
    {
        /// <summary>
        /// The corresponding view for this presenter for Select File tab.
        /// </summary>
        private ISelectFileTab m_view;

        /// <summary>
        /// Initialize variables for the Select File view (ISelectFileTab).
        /// </summary>              
        /// <param name="view">The view to manage.</param>
        public SelectFileTabPresenter(ISelectFileTab view)
        {
            m_view = view;
        }

        /// <summary>
        /// Return whether or not the back button is active in the current state.
        /// </summary>
        public bool CanGoBack
        {
            get
            {
                // This is the first step of the wizard, so there is nothing to go back to.
                return false;
            }
        }

        /// <summary>
        ///Return whether or not the next button is active in the current state.
        /// </summary>
        public bool CanGoNext
        {
            get
            {
                // Next follows the view's file check. This tab adds no validation of its own.
                return m_view.IsValidFileSelected;
            }
        }

        /// <summary>
        /// Return whether or not the import button is active in the current state.
        /// </summary>
        public bool CanGoImport
        {
            get
            {
                // Import and save apply only to the review step, so both stay disabled here.
                return false;
            }
        }

        /// <summary>
        /// Return whether or not the save button is active in the current state.
        /// </summary>
        public bool CanSaveResult
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Called when this tab is made active.
        /// </summary>
        public void Activate()
        {
        }

        /// <summary>
        /// Called when the next button is clicked and CanGoNext is true.
        /// </summary>
        public bool GoNext()
        {
            return true;
        }

        /// <summary>
        /// Called when the skip button is clicked.
        /// </summary>
        public bool Skip()
        {
            return false;
        }


    }
}
