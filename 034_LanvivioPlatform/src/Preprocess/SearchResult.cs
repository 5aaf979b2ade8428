using System;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Preprocess
{
    /// <summary>
    /// Outcome of looking up an index in the workspace: its status and, when taken, the existing
    /// item there.
    /// </summary>
    [Serializable]
    /// <summary>
    /// This class represents the result of an index search.
    /// </summary>
    public class SearchResult
    {
        private IndexStatus status;
        /// <summary>
        /// Index status.
        /// </summary>
        public IndexStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        private AbstractContent target;
        /// <summary>
        /// The target peer found after index search
        /// </summary>
        public AbstractContent Target
        {
            get { return target; }
            set { target = value; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public SearchResult() { }
    }
}
