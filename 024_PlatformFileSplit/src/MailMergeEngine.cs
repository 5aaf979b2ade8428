/*
 * Offers mail merge as one static call that passes the template path, destination path and data
 * table straight to WordHelper.ProcessMailMerge, adding no checks or work of its own.
 */
using System.Data;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Common.ILResources;
using PlatformFileSplit.ObjectImpl;
using System.Data.OleDb;

namespace PlatformFileSplit
{
    public class MailMergeEngine
    {
        public static void ProcessMailMerge(string templateFilePath, string destinationFilePath, DataTable dataSource)
        {
            PlatformFileSplit.ObjectImpl.WordHelper.ProcessMailMerge(templateFilePath, destinationFilePath, dataSource);
        }
    }
}
