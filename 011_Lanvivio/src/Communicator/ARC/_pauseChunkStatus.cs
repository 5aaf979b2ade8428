/*
 * Progress states of a paused chunk, from queued through complete or paused.
 */
namespace Lanvivio.Communicator.ARC
{
    public enum _pauseChunkStatus
    {
        inQueue,
        inProgress,
        Erroneous,
        Complete,
        Paused
    }
}
