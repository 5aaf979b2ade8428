// Stands in for the Aspera FASP job description types (Aspera.Transfer.JobOrder and its locations and parameters).
namespace Aspera.Transfer
{
    public enum OverwritePolicy
    {
        DIFFERENT
    }

    /// <summary>
    /// Transfer settings of a job: rate limit, overwrite rule, directory creation and whether the
    /// session stays open for sources added later.
    /// </summary>
    public class XferParams
    {
        public int targetRateKbps;
        public OverwritePolicy overwritePolicy;
        public bool createDirs;
        public bool persist;
    }

    /// <summary>
    /// Local side of a job; sources are added to the session later.
    /// </summary>
    public class LocalFileLocation
    {
    }

    /// <summary>
    /// Remote side of a job. The password is not kept: there is no engine to sign in with it.
    /// </summary>
    public class RemoteFileLocation
    {
        public RemoteFileLocation(string host, string userName, string password)
        {
            Host = host;
            UserName = userName;
        }

        internal string Host { get; private set; }
        internal string UserName { get; private set; }
    }

    public class JobOrder
    {
        public JobOrder(LocalFileLocation source, RemoteFileLocation destination, XferParams parameters)
        {
            Destination = destination;
            Parameters = parameters;
        }

        internal RemoteFileLocation Destination { get; private set; }
        internal XferParams Parameters { get; private set; }
    }
}
