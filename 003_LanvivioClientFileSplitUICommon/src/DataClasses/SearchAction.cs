/*
 * Two action codes, with Search as 0 and Load as 1.
 */
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    public enum SearchAction
    {
        Search,
        Load

    }
}
