/*
 * A serializable action carrying a proposed new name, and implementing IUndoIgnoreAction alongside
 * AbstractAction.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class ContentActionValidateRename : AbstractAction, IUndoIgnoreAction
    {
        /// <summary>
        /// Null until a caller sets NewName.
        /// </summary>
        private string newName;

        public string NewName
        {
            get { return newName; }

            set { newName = value; }
        }

        public ContentActionValidateRename(ObjectId id)
            : base(id)
        { }
    }
}
