/*
 * A serializable action holding one flag, IsDownloadForPrint, whose backing field is declared
 * below the property and starts false.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action {
    [Serializable]
    public class DownloadJobActionSetDownloadForPrint : AbstractAction {
        public DownloadJobActionSetDownloadForPrint(ObjectId id)
            : base(id) {
        }
        
        public bool IsDownloadForPrint {
            get { return isDownloadForPrint; }

            set { isDownloadForPrint = value; }
        }

        private bool isDownloadForPrint;
    }
}
