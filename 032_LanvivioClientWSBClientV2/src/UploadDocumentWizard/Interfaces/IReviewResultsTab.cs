/*
 * Review tab of the upload wizard. It holds the review results array and raises events to open the
 * report or edit custom fields and effective dates. It shows a wait window whose message can be
 * updated while work runs.
 */
using System;

using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models;


namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Interfaces
{
    public interface IReviewResultsTab : IUploadDocumentWizardTab
    {
        void InitializeView();

        UIReviewResult[] ReviewResults
        {
            get;
            set;
        }

        event EventHandler<EventArgs> OpenReviewReport;
        event EventHandler<EventArgs> EditDocumentCustomFields;
        event EventHandler<EventArgs> EditEffectiveDate;


        void ShowWaitWindow(bool show);
        void UpdateWaitStatusMessage(String message);
    }

}
