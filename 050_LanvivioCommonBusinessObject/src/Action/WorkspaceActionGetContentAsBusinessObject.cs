/*
 * Serializable action that declares IUndoIgnoreAction and carries an object id and one CurrentID
 * string.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This Action will return the IBusinessObject for the path specified.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetContentAsBusinessObject : AbstractAction, IUndoIgnoreAction
    {
        /// <summary>
        /// Private by default and null until set. The value is stored unchecked.
        /// </summary>
        string currentID;

        public WorkspaceActionGetContentAsBusinessObject(ObjectId id) : base(id)
        {
        }

        public string CurrentID
        {
            get { return currentID; }
            set { currentID = value; }
        }
    }
}
