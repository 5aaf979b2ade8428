/*
 * Action codes for the reports screen, numbered 0 to 3.
 */
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    public enum ReportsAction
    {
        Export = 0,
        Exit,
        Load,
        ImportFileNames
    }
}
