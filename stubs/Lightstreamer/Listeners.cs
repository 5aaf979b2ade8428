// Stands in for the Lightstreamer connection and table listener interfaces (Lightstreamer.DotNet.Client).
namespace Lightstreamer.DotNet.Client
{
    /// <summary>
    /// Told how the connection opened, failed or closed.
    /// </summary>
    public interface IConnectionListener
    {
        void OnConnectionEstablished();
        void OnSessionStarted(bool isPolling);
        void OnNewBytes(long newBytes);
        void OnClose();
        void OnFailure(PushServerException e);
        void OnFailure(PushUserException e);
        void OnFailure(PushConnException e);
    }

    /// <summary>
    /// Receives the updates of subscribed items and the end of each subscription.
    /// </summary>
    public interface ITableListener
    {
        void OnUpdate(int itemPos, string itemName, IUpdateInfo update);
        void OnUnsubscr(int itemPos, string itemName);
    }

    /// <summary>
    /// The field values carried by one update.
    /// </summary>
    public interface IUpdateInfo
    {
        string GetNewValue(string fieldName);
    }
}
