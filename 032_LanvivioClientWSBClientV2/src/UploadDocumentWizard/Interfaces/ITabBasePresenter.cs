/*
 * Presenter behind each wizard tab. It offers Activate, flags that gate back, next, import and
 * saving results, and GoNext and Skip, which each return a bool.
 */
using System;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Interfaces
{
    public interface ITabBasePresenter
    {
        void Activate();
        Boolean CanGoBack { get;}
        Boolean CanGoNext { get;}
        Boolean CanGoImport { get;}

        Boolean CanSaveResult { get; }
        Boolean GoNext();
        Boolean Skip();
    }

}
