/*
 * Wizard tab that shows imported participants split into valid and invalid tables and can ask for
 * the errors to be downloaded together with the input file.
 */
using System.Collections.Generic;
using System.Data;

namespace ParticipantManager.Presenters.BulkJob
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.PM;

    public interface IMatchBulkResultsTab : IWizardTab
    {
        event EventHandler<EventArgs> DownloadErrorsWithInputFile;

        DataTable ValidParticipants
        {
            set;
        }

        DataTable InValidParticipants
        {
            set;
        }

        /// <summary>
        /// The presenter drives the Next button, the role choices, the messages shown and the error
        /// flag; ShowWrkspcInQueError returns a bool, the user's answer to that prompt.
        /// </summary>
        void EnableNextBtn(bool enable);
        void SetRoleTypes(List<string> roleTypes);
        void ShowNoChangesMessage();
        void ShowError(string errorCode);
        bool ShowWrkspcInQueError(string errorCode);
        void ShowDownloadExcelFileMessage(string downloadFilePath);
        void ShowErrorMessage(string errorMessage);

        /// <summary>
        /// Indicates that the bulk import has errors(invalid participants)
        /// </summary>
        bool HasErrors { set; }

    }
}
