/*
 * Declares the custom field import dialog. Its single ProcessAction event covers all three
 * ImportCustomFieldsAction values, so handlers read CurrentAction to learn whether to download the
 * sample, import the source file or download the error file.
 */
namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    using System;
    using BaseUI;

    public interface IImportCustomFieldsView : IProgressNotificationView
    {
        bool ShowImportCustomFieldsView();

        event EventHandler<EventArgs> ProcessAction;

        string SourceFilePath { get; set; }

        string SampleFileSavePath { get; }

        string ErrorFileSavePath { get; }

        bool ShowErrors { set; }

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
