/*
 * Base contract for each wizard step. It links to its parent wizard and its presenter, names and
 * describes the step, and raises status events to enable next, back or import.
 */
using System;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Interfaces
{
    public interface IUploadDocumentWizardTab
    {
        IUploadDocumentWizard ParentView { get; }

        ITabBasePresenter Presenter { get; }

        event EventHandler<StatusEventArgs> EnableNext;
        event EventHandler<StatusEventArgs> EnableBack;
        event EventHandler<StatusEventArgs> EnableImport;


        String StepName { get;}
        String StepDescription { get; }

    }

}
