// Stands in for the Lightstreamer connection and subscription descriptions (Lightstreamer.DotNet.Client).
namespace Lightstreamer.DotNet.Client
{
    public class ConnectionInfo
    {
        public string PushServerUrl { get; set; }
        public string Adapter { get; set; }
        public bool Polling { get; set; }
        public string User { get; set; }
    }

    /// <summary>
    /// A table of items to subscribe to. Mode, fields and snapshot shape the updates a server
    /// would push; none arrive here, so only the items are kept.
    /// </summary>
    public class ExtendedTableInfo
    {
        public ExtendedTableInfo(string[] items, string mode, string[] fields, bool snapshot)
        {
            Items = items;
        }

        public string DataAdapter { get; set; }

        internal string[] Items { get; private set; }
    }

    /// <summary>
    /// Handle of one subscribed item, used to unsubscribe it.
    /// </summary>
    public class SubscribedTableKey
    {
        internal SubscribedTableKey()
        {
        }
    }
}
