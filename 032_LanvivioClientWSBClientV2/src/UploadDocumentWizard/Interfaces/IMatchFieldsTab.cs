using System;

using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models;


namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Interfaces
{
    /// <summary>
    /// Wizard tab that maps the worksheet columns onto the target fields.
    /// </summary>
    public interface IMatchFieldsTab : IUploadDocumentWizardTab
    {
        /// <summary>
        /// Raised when a mapping changes, so the presenter can check the mapping again and call
        /// EnableNextBtn.
        /// </summary>
        event EventHandler<EventArgs> ImportFieldChanged;

        // Available fields in the import worksheet.
        String[] ImportFields { set; }

        // To bind to the UI.
        UIMappingField[] MatchFields
        {
            get;
            set;
        }
        void EnableNextBtn(bool enable);
    }

}
