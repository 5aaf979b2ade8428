/*
 * Bundles the state of one table-of-contents task in plain get/set properties: a list position,
 * item and document counts, a total size, an ArrayList data source, an AutoResetEvent, a workspace
 * and a response. Nothing is validated here, and the class adds no locking of its own.
 */
using System.Collections;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using System.Threading;

namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    public class TOCTaskInfo
    {
        private int listIndex;
        private int itemCount;
        private int documentCount;
        private long documentsSize;
        private ArrayList dataSource;
        private AutoResetEvent autoEvent;
        private IWorkspace workspace;
        private Response response;


        public int ListIndex {
            get { return this.listIndex; }
            set { this.listIndex = value; }
        }


        public int ItemCount {
            get { return this.itemCount; }
            set { this.itemCount = value; }
        }


        public int DocumentCount {
            get { return this.documentCount; }
            set { this.documentCount = value; }
        }


        public long DocumentsSize {
            get { return this.documentsSize; }
            set { this.documentsSize = value; }
        }


        public ArrayList DataSource {
            get { return this.dataSource; }
            set { this.dataSource = value; }
        }


        /// <summary>
        /// An AutoResetEvent releases one waiting thread per Set and then resets itself; this class
        /// only stores the reference and never signals or disposes it.
        /// </summary>
        public AutoResetEvent AutoEvent {
            get { return this.autoEvent; }
            set { this.autoEvent = value; }
        }


        public IWorkspace Workspace {
            get { return this.workspace; }
            set { this.workspace = value; }
        }


        public Response Response {
            get { return this.response; }
            set { this.response = value; }
        }
    }
}
