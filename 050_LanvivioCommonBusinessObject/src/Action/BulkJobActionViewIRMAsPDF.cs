/*
 * A serializable action holding two booleans, IsGet and ViewIRMDocumentsAsPDF, for the handler to
 * read.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action {
    [Serializable]
    public class BulkJobActionViewIRMAsPDF : AbstractAction {
        /// <summary>
        /// Both flags start false and are stored independently; setting one never changes the
        /// other.
        /// </summary>
        private bool isGet;
        private bool viewIRMDocumentsAsPDF;
        public BulkJobActionViewIRMAsPDF(ObjectId id)
            : base(id) {
        }

        public bool IsGet {
            get { return isGet; }
            set { isGet = value; }
        }

        public bool ViewIRMDocumentsAsPDF {
            get { return viewIRMDocumentsAsPDF; }
            set { viewIRMDocumentsAsPDF = value; }
        }
    }
}
