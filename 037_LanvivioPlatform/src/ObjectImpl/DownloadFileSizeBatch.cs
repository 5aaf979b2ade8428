using System.IO;
using System.Web.Script.Serialization;
using Lanvivio.Common;

namespace Lanvivio.Platform.ObjectImpl
{
    #region Enums

    /// <summary>
    /// It indicates the batch size associated with the files to be downloaded.
    /// </summary>
    internal enum DownloadFileSizeBatch
    {
        /// <summary>
        /// File between 0 MB and 5 MB
        /// </summary>
        Size_0To5MB,

        /// <summary>
        /// File between 5 MB and 20 MB
        /// </summary>
        Size_5To20MB,

        /// <summary>
        /// File greater than 20 MB
        /// </summary>
        Size_Over_20MB
    }
    #endregion Enums
}
