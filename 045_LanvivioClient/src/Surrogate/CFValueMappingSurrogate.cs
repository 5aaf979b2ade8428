/*
 * Wraps one option value of a custom field behind ICFValueMapping, reading its id, value and
 * display settings from the core and forwarding updates and deletion to it. Update and Delete
 * return the core's WSBResponse without inspecting it, so callers must check that result
 * themselves. Reads afterwards show a change only if the core applied it.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Client.Surrogate
{
    [Serializable]
    public class CFValueMappingSurrogate : AbstractSurrogate,  ICFValueMapping
    {
        #region Constructor
        public CFValueMappingSurrogate() { }
        public CFValueMappingSurrogate(ICFValueMapping core)
            : base(core) { }
        /// <summary>
        /// As-cast: a missing or mismatched core makes every member throw NullReferenceException.
        /// </summary>
        private ICFValueMapping getCore()
        {
            return core as ICFValueMapping;
        }
        #endregion

    
        public string MappedCFId { get { return getCore().MappedCFId; } }
        public string CFValue { get { return getCore().CFValue; } }


        public WSBResponse UpdateOptionValue(string optionValue)
        {
           return getCore().UpdateOptionValue(optionValue);
        }

        public WSBResponse UpdateDisplayOrder(int displayOrder)
        {
            return getCore().UpdateDisplayOrder(displayOrder);
        }

        public WSBResponse Delete()
        {
            return getCore().Delete();
        }

        public bool IsReadOnly { get { return getCore().IsReadOnly; } }
         public int DisplayOrder { get { return getCore().DisplayOrder; } }
        public bool IsDefault { get { return getCore().IsDefault; } }

    }
}
