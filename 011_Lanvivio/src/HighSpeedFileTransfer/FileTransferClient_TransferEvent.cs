/*
 * Holds one transfer state together with a total byte size and the number of bytes written so far;
 * all three are set once in the constructor and read through getters.
 */
namespace HighSpeedFileTransfer
{
    public class FileTransferClient_TransferEvent
    {
        FileTransferClient.CurrentTransferState currentTransferState;
        long sizeBytes, writtenBytes;
        /// <summary>
        /// Values are stored exactly as passed, with no range checks; callers compute any progress
        /// ratio themselves.
        /// </summary>
        public FileTransferClient_TransferEvent(FileTransferClient.CurrentTransferState currentState, long sizeBytes, long writtenBytes)
        {
            this.sizeBytes = sizeBytes;
            this.writtenBytes = writtenBytes;
            this.currentTransferState = currentState;
        }

        public long getSizeBytes()
        {
            return this.sizeBytes;
        }

        public long getWrittenBytes()
        {
            return this.writtenBytes;
        }

        public FileTransferClient.CurrentTransferState getCurrentTransferState()
        {
            return this.currentTransferState;
        }

    }
}
