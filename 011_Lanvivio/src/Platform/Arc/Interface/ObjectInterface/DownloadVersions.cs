using System;

namespace Lanvivio.Platform.Arc.Interface.ObjectInterface
{
    /// <summary>
    /// The version of a document a download asks for; the name is sent as the openIn value.
    /// </summary>
    [Serializable]
    public enum DownloadVersions
    {
        native
    }
}
