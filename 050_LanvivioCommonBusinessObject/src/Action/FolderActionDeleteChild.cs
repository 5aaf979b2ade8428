/*
 * A serializable action carrying an array of content children as input, kept by reference and null
 * until set.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class FolderActionDeleteChild : AbstractAction
    {
        private IContent[] children;

        public IContent[] Children
        {
            get { return children; }

            set { children = value; }
        }

        public FolderActionDeleteChild(ObjectId id)
            : base(id)
        { }
    }
}
