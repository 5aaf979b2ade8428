/*
 * Action that carries a target IBusinessObject, an array of ICustomField definitions and an array
 * of string values. All three are stored by reference exactly as assigned, with no copying and no
 * null checks. The class itself does not check that the two arrays have the same length; any
 * pairing of fields with values is left to the code that fills and reads them.
 */
using System;
using Lanvivio.Common.BusinessObject.CustomFields;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This class is a serializable action.
    /// </summary>
    [Serializable()]
    public class WorkspaceActionSetCFValuesOnBO : AbstractAction
    {
        private IBusinessObject businessObject;
        private ICustomField[] customFields;
        /// <summary>
        /// Until it is assigned, this array is null, not empty, so readers have to handle null.
        /// </summary>
        private string[] fieldValues;

        public WorkspaceActionSetCFValuesOnBO(ObjectId id) : base(id){}

        public IBusinessObject BusinessObject
        {
            get { return businessObject; }
            set { businessObject = value; }
        }

        public ICustomField[] CustomFields
        {
            get { return customFields; }
            set { customFields = value; }
        }

        public string[] FieldValues
        {
            get { return fieldValues; }
            set { fieldValues = value; }
        }
    }
}
