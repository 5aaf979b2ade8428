/*
 * Declares the custom field import view. ProcessAction carries plain EventArgs, so a handler reads
 * CurrentAction to tell a sample file download, an import and an error file download apart.
 */
using System;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    public interface IImportCustomFieldsView : IView, IProgressNotificationView
    {
        bool ShowImportCustomFieldsView();
        event EventHandler<EventArgs> ProcessAction;

        /// <summary>
        /// This is the only path with a setter; the sample and error save paths are read-only.
        /// </summary>
        string SourceFilePath { set; get; }
        string SampleFileSavePath { get; }
        string ErrorFileSavePath { get; }

        bool ShowErrors{ set; }
        bool EnableImport { set; }

        ImportCustomFieldsAction CurrentAction { get; }

        void ShowErrorMessage(string message, string errorCode);
        void ResetImportFileSelection();
    }

    public enum ImportCustomFieldsAction
    {
        DownloadSampleFile,
        ImportFromSourceFile,
        DownloadErrorFile
    }
}
