using System;

namespace Lanvivio.Platform.Preprocess
{
    /// <summary>
    /// This class encapsulates an index with no number, which is used to represent the root node.
    /// </summary>
    public class RootIndex : Index
    {
        /// <summary>
        /// Constructor.       
        /// </summary>
        public RootIndex()
            : base() { }
    }
}
