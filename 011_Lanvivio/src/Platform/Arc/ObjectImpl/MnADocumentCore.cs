/*
 * Core data for a document: its name and parent folder, held in plain fields with no checks on
 * what is stored.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities.Exceptions;


namespace Lanvivio.Platform.Arc.ObjectImpl
{
    public class MnADocumentCore : AbstractCore
    {

        private String name;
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



        public MnADocumentCore(ObjectId id) : base(id)
        {

        }

        /// <summary>
        /// Only the record's object id is passed to the base; nothing else in the record is read.
        /// </summary>
        public MnADocumentCore(ObjectRecord record) : base(record.getObjectId())
        {
            

        }

        /// <summary>
        /// Returns null, so this core produces no record.
        /// </summary>
        public override Lanvivio.Platform.ObjectImpl.ObjectRecord toObjectRecord()
        {
            return null;
        }
    }
}
