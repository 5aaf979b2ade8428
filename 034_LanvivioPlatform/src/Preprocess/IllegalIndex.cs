using System;

namespace Lanvivio.Platform.Preprocess
{
    /// <summary>
    /// This class encapsulates a bad index.
    /// </summary>
    public class IllegalIndex : Index
    {
        /// <summary>
        /// Kept so the rejected text, including null, can still be reported.
        /// </summary>
        private String stringIndex;
        public String StringIndex { get { return stringIndex; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="strIdx">The bad index in its string form</param>
        public IllegalIndex(String strIdx)
        {
            // The numbers list stays empty, so Position on an illegal index throws.
            this.stringIndex = strIdx;
        }
    }

}
