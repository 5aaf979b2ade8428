/*
 * Serializable action that carries a dictionary from each WorkspaceUserDetails to its own
 * string-to-string map.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.PM;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Following action will generate comparison report base on different PVP's of the users.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGenerateUserComparisonReport : AbstractAction
    {
        /// <summary>
        /// Each key maps to a separate inner dictionary. Finding a key depends on how
        /// WorkspaceUserDetails implements equality and hashing, and both key and values must be
        /// serializable.
        /// </summary>
        private Dictionary<WorkspaceUserDetails, Dictionary<string,string>> dictUserDetails;

        public WorkspaceActionGenerateUserComparisonReport(ObjectId id)
            : base(id)
        {}
 
        public Dictionary<WorkspaceUserDetails, Dictionary<string, string>> DictUserDetails
        {
            get { return dictUserDetails; }
            set { dictUserDetails = value; }
        }
    }
}
