/*
 * Serializable action that holds the inputs for an upload comparison report: a starting business
 * object, a local path and an only-errors flag.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGenerateUploadCompReport : AbstractAction
    {
        /// <summary>
        /// Null until set. The assigned object must be serializable for the action to serialize.
        /// </summary>
        private IBusinessObject startBusinessObject;
        /// <summary>
        /// Explicitly false, which is also the default, so the flag stays off unless a caller sets
        /// it.
        /// </summary>
        private bool onlyErrors = false;
        /// <summary>
        /// Starts empty rather than null, so reads before any set return an empty string.
        /// </summary>
        private string localSystemPath = string.Empty;

        public WorkspaceActionGenerateUploadCompReport(ObjectId id)
            : base(id)
        {
        }

        public IBusinessObject StartBusinessObject
        {
            get { return startBusinessObject; }
            set { startBusinessObject = value; }
        }

        public string LocalSystemPath
        {
            get { return localSystemPath; }
            set { localSystemPath = value; }
        }

        public bool OnlyErrors
        {
            get { return onlyErrors; }
            set { onlyErrors = value; }
        }
    }
}
