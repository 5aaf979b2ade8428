/*
 * Serializable action that carries an object id and a single string, FileTypesToProcess.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionGetNextFileForPDFConversion: AbstractAction
    {
        /// <summary>
        /// Private by default and starts as an empty string, so reads before any set return empty
        /// rather than null.
        /// </summary>
        string fileTypesToProcess = string.Empty;

        public UserActionGetNextFileForPDFConversion(ObjectId id)
            : base(id)
        {
        }

        public string FileTypesToProcess
        {
            get { return fileTypesToProcess; }
            set { fileTypesToProcess = value; }
        }
    }
}
