// Stands in for the Lightstreamer client exceptions (Lightstreamer.DotNet.Client).
using System;

namespace Lightstreamer.DotNet.Client
{
    /// <summary>
    /// The push server could not be reached.
    /// </summary>
    public class PushConnException : Exception
    {
        public PushConnException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The push server refused the user.
    /// </summary>
    public class PushUserException : Exception
    {
        public PushUserException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The push server answered with an error.
    /// </summary>
    public class PushServerException : Exception
    {
        public PushServerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
