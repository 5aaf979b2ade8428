using System;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// This class represents a specialization of a BulkJobEntry that when run
    /// will start a PrintJobDocumentEntry thread to perform a print operation
    /// on the file resulting from downloading a specific document.
    /// </summary> 
    [Serializable]
    public class PrintJobEntry : BulkJobEntry
    {
        /// <summary>
        /// Adds no behaviour of its own beyond the base BulkJobEntry.
        /// </summary>
        public PrintJobEntry()
            : base()
        {
        }
    }
}
