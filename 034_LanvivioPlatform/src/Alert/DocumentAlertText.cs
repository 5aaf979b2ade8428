using System;

namespace Lanvivio.Platform.Alert
{
    /// <summary>
    /// Subject and message of a document alert, and the alert type they belong to.
    /// </summary>
    [Serializable]
    public class DocumentAlertText
    {
        public string DocumentAlertSubjectText { get; set; }

        public string DocumentAlertMessageText { get; set; }

        public string WorkspaceAlertType { get; set; }
    }
}
