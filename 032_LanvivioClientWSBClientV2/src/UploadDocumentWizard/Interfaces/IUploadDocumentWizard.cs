/*
 * Wizard shell for numbered steps. It raises next, previous, cancel and report events, shows a
 * step by index below StepCount, enables its four buttons on request, and closes with an accepted
 * flag.
 */
using System;

using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Presenters;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Interfaces
{
    public interface IUploadDocumentWizard
    {
        UploadDocumentWizardPresenter Presenter { get; }

        event EventHandler<EventArgs> NextTab;
        event EventHandler<EventArgs> PreviousTab;
        event EventHandler<EventArgs> Cancel;
        event EventHandler<EventArgs> OpenReviewReport;

        Int32 StepCount { get; }

        void ShowStep(Int32 step);

        void EnableNextBtn(Boolean enable);
        void EnableBackBtn(Boolean enable);
        void EnableImportBtn(Boolean enable);
        void EnableSaveReviewResultBtn(Boolean enable);

        IUploadDocumentWizardTab CurrentTab { get; }

        void CloseForm(Boolean accepted);

        Boolean SkipTab(Int32 step);

        void ShowProgress(Boolean visible);

        /// <summary>
        /// When ViewInvokeRequired is true, calls that touch the view go through ViewInvoke, which
        /// takes a delegate and its arguments and returns the result as object.
        /// </summary>
        Boolean ViewInvokeRequired { get; }
        Object ViewInvoke(Delegate method, params Object[] args);
        Boolean ShowWaitWindow { get; set; }
        string StatusMessage { set;}
    }

}
