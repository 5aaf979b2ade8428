/*
 * Declares the linked-folder view. ProcessAction together with CurrentAction carries each request,
 * StageProgress and StageStatus report progress, and the link and upload report paths are pushed
 * in.
 */
namespace Lanvivio.Client.WSBClientV2.LinkedFolder
{
    using System;
    using BaseUI;

    public interface ILinkedFolderView : IView
    {
        string LinkedFolderPath { get; }

        int StageProgress { set; }

        string StageStatus { set; }

        event EventHandler<EventArgs> ProcessAction;

        LinkedFolderAction CurrentAction { get; }

        void ShowErrorMessage(string errorMessage);

        bool ShowLinkedFolderView();

        bool ShowProgress();

        bool ShowProgressCompleted();

        string LinkReportPath { set; }

        string UploadReportPath { set; }
    }

    /// <summary>
    /// Values start at 1, so 0 names no action.
    /// </summary>
    public enum LinkedFolderAction
    {
        Create = 1,
        Permission = 2,
        Upload = 3,
        Cancel = 4,
        ViewUploadReport = 5,
        ViewLinkReport = 6
    }
}
