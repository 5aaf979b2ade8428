/*
 * Callback contract for a transfer client: each transfer event with session and file statistics,
 * plus batch start and completion notices by batch number.
 */
namespace HighSpeedFileTransfer
{
    public interface FileTransferClient_Callback
    {
        void processTransferEvent(Aspera.Transfer.TransferEvent asperaEvent, Aspera.Transfer.SessionStats sessionStats, Aspera.Transfer.FileStats fileStats);
        void processingBatch(int batchNumber);
        void asperaBatchCompleted(int batchNumber);
    }
}
