/*
 * Adapts the Aspera listener interface to a FileTransferClient_Callback: each session event is
 * forwarded unchanged to the callback given at construction, with none of the file and batch
 * counting that FileTransferClient does. It also exposes a transfer state and an error message
 * through getters.
 */
using System;
using Aspera.Transfer;
using Lanvivio.Common.Utilities;
using Lanvivio.Communicator.ARC;


namespace HighSpeedFileTransfer
{
    class FileTransferClient_Transfer : FileTransferListener
    {
        private FileTransferClient.CurrentTransferState currentState;

        private String errorMessage;

        private FileTransferClient_Callback callback;

        // Constructor.
        public FileTransferClient_Transfer(FileTransferClient_Callback callback)
        {
            this.callback = callback;
        }

        void FileTransferListener.fileSessionEvent(TransferEvent asperaEvent, SessionStats sessionStats, FileStats fileStats)
        {
            // Events are forwarded on whatever thread FaspManager uses to deliver them, with no
            // locking here.
            callback.processTransferEvent(asperaEvent, sessionStats, fileStats);
        }

        public FileTransferClient.CurrentTransferState getCurrentTransferState()
        {
            return this.currentState;
        }

        public String getErrorMessage()
        {
            return this.errorMessage;
        }

    }
}
