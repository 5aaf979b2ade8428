/*
 * Declares the linked folder view and its actions. ProcessAction carries plain EventArgs, so the
 * handler reads CurrentAction; progress is pushed through StageProgress and StageStatus, and
 * report paths are set for viewing.
 */
using System;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.WSBClientV2.LinkedFolder
{
    /// <summary>
    /// Values start at 1, so a default LinkedFolderAction of 0 matches no member.
    /// </summary>
    public enum LinkedFolderAction
    {
        Create = 1,
        Permission = 2,
        Upload = 3,
        Cancel = 4,
        ViewUploadReport=5,
        ViewLinkReport=6,
    }
    public interface ILinkedFolderView : IView
    {
        bool ShowLinkedFolderView();
        string LinkedFolderPath { get; }
        int StageProgress { set; }
        string StageStatus { set; }
        void ShowErrorMessage(string errorMessage);
        event EventHandler<EventArgs> ProcessAction;
        LinkedFolderAction CurrentAction { get;  }

        bool ShowProgress();
        bool ShowProgressCompleted();

        string LinkReportPath { set; }
        string UploadReportPath { set; }
    }
}
