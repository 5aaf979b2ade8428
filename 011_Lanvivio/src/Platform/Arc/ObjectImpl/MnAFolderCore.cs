/*
 * Core data for a folder: a name, a parent and a private list of child contents. Both constructors
 * create the list empty, so it is never null. Outside code sees the list only as an array copy.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.ObjectImpl;
using System.Collections.Generic;
using Lanvivio.Common.Utilities.Exceptions;


namespace Lanvivio.Platform.Arc.ObjectImpl
{

    public class MnAFolderCore : AbstractCore
    {

        private String name;
        private List<AbstractContent> children;
        private MnAFolder parent;

        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public MnAFolder Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        public MnAFolderCore(ObjectId id) : base(id)
        {
            this.children = new List<AbstractContent>();

        }

        /// <summary>
        /// This constructor starts a core built from a record with an empty child list.
        /// </summary>
        public MnAFolderCore(ObjectRecord record) : base(record.getObjectId())
        {
            this.children = new List<AbstractContent>();
        }

        /// <summary>
        /// Returns null, so this core yields no record.
        /// </summary>
        public override Lanvivio.Platform.ObjectImpl.ObjectRecord toObjectRecord()
        {
            return null;
        }

        /// <summary>
        /// Returns true only when the child is non-null and present in the list. A null or absent
        /// child leaves the list unchanged and gives false. Remove takes out only the first equal
        /// entry, so a duplicate stays in.
        /// </summary>
        public bool deleteChild(AbstractContent child)
        {
            bool result = false;
            if (child != null && children.Contains(child))
            {
                children.Remove(child);
                result = true;
            }
            return result;
        }

        public AbstractContent[] Children
        {
            // ToArray builds a new array on each call, so changes to the returned array do not
            // reach the folder's list.
            get { return children.ToArray(); }
        }
    }
}
