using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// Defines a Download Bulk Job Entry. A Download Bulk Job Entry corresponds to 
    /// an action against a single document to be done as part of a Download Operation
    /// Corresponds to an entry in the Download History Table
    /// </summary>
    [Serializable]
    public class DownloadJobEntry : BulkJobEntry
    {
    }
}
