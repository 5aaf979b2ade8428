/*
 * File-selection wizard tab that reports whether a valid file is chosen and holds an error
 * message.
 */
using System;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Interfaces
{
    public interface ISelectFileTab : IUploadDocumentWizardTab
    {
        Boolean IsValidFileSelected { get;}
        String ErrorMessage { get;set;}
    }

}
