using System;

namespace Lanvivio.Platform.Preprocess
{
    /// <summary>
    /// We want to pass a pair of values to our List of Directories which would allow a caller to determine
    /// if the given index is valid as well as the target it was valid for, which can be used as the Parent.
    /// </summary>
    [Serializable]
    internal class ValidateIndex
    {
        /// <summary>
        /// A value which when "valid" will tell you if the index given is valid.
        /// </summary>
        private IndexValidate status;
        /// <summary>
        /// If we sent in a folder to be verified we want to know what our next highest folder is.
        /// </summary>
        private StagedContent holdContent;

        /// <summary>
        /// A value which when "valid" will tell you if the index given is valid.
        /// </summary>
        public IndexValidate Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// If we sent in a folder to be verified we want to know what our next highest folder is.
        /// </summary>
        public StagedContent HoldContent
        {
            get { return holdContent; }
            set { holdContent = value; }
        }
    }
}
