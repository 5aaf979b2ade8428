/*
 * Distinguishes internal links within PDF content from those within XML content, with the values
 * pinned to 0 and 1.
 */
#region USING STATEMENTS

using Lanvivio.Lib;
using Lanvivio.Common;
using Lanvivio.Common.Exceptions;
using Lanvivio.Platform;
using Lanvivio.Platform.EventLog;
using Lanvivio.Platform.Delegates;
using Lanvivio.Platform.Common;
using DZ.Services;
#endregion USING STATEMENTS

namespace Lanvivio.Platform.PDFLinkRemapping
{
    #region CLASSES
    public enum LinkType
    {
        PdfInternal = 0,
        XmlInternal = 1
    }
    #endregion
}
