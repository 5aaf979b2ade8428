/*
 * Serializable action that pairs an object id with one ContentWriterItem, exposed under the same
 * name.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionWriteConvertedPDFToServer : AbstractAction
    {
        /// <summary>
        /// Null until set. The assigned item must be serializable, or serializing the action fails.
        /// </summary>
        private ContentWriterItem contentWriterItem;

        public UserActionWriteConvertedPDFToServer(ObjectId id)
            : base(id)
        {
        }

        public ContentWriterItem ContentWriterItem
        {
            get { return contentWriterItem; }
            set { contentWriterItem = value; }
        }
    }
}
