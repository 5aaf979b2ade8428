/*
 * Marks a bulk operation as a print job. All behaviour comes from BulkOperationSurrogate, and this
 * class adds only the IPrintJob type and a typed view of the core.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.Surrogate
{
    [Serializable()]
    public class FilePrintSurrogate : BulkOperationSurrogate, IPrintJob
    {
        public FilePrintSurrogate()
        {
        }

        public FilePrintSurrogate(IPrintJob core)
            : base(core)
        {
        }

        private IPrintJob getCore()
        {
            return core as IPrintJob;
        }
    }
}
