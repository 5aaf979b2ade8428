// Stands in for the Aspera FASP session events, states and listener (Aspera.Transfer).
namespace Aspera.Transfer
{
    public enum TransferEvent
    {
        SERVER_START,
        SESSION_START,
        SESSION_CANCEL,
        NEW_FILE,
        STARTING_FILE,
        FILE,
        TRANSFER_FILE_PRESTART,
        TRANSFER_FILE_FINISH,
        TRANSFER_SESSION_PROGRESS,
        TRANSFER_DONE,
        TRANSFER_ERR
    }

    public enum SessionState
    {
        Running,
        Failed
    }

    public enum FileState
    {
        COMPLETED,
        FAILED,
        FILE_STATE_FINISH,
        FILE_STATE_FAILURE
    }

    public class SessionStats
    {
        internal SessionStats(SessionState state)
        {
            State = state;
        }

        public SessionState State { get; internal set; }
    }

    /// <summary>
    /// One file of a session: its path and where it stands.
    /// </summary>
    public class FileStats
    {
        public string name;
        public FileState state;
    }

    /// <summary>
    /// Receives the events of the sessions it was registered with; fileStats is null for events
    /// that concern the whole session.
    /// </summary>
    public interface FileTransferListener
    {
        void fileSessionEvent(TransferEvent transferEvent, SessionStats sessionStats, FileStats fileStats);
    }
}
