/*
 * Serializable action that passes an ObjectId to AbstractAction and carries an array of
 * MappingField values.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;


namespace Lanvivio.Common.BusinessObject.Action.PM
{
    [Serializable]
    public class FileSourceUpdatePMMappingFieldsAction : AbstractAction
    {

        /// <summary>
        /// The setter stores the caller's array reference without copying it, so later edits to
        /// that array show through here.
        /// </summary>
        private MappingField[] mappingFields;

        public MappingField[] MappingFields
        {
            get { return mappingFields; }
            set { mappingFields = value; }
        }

		public FileSourceUpdatePMMappingFieldsAction(ObjectId id)
			:base(id)
		{
		}
    }

}
