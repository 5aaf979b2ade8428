/*
 * Presents one template field value through ITemplateFieldValue, forwarding each read, the
 * FieldValue setter and both methods to the wrapped core, so nothing is stored locally.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;

namespace Lanvivio.Client.Surrogate.FileSplit
{
    [Serializable]
    public class TemplateFieldValueSurrogate : AbstractSurrogate, ITemplateFieldValue
    {
        #region Constructors
        /// <summary>
        /// Protected like the one in TemplateFieldSurrogate, so outside callers get only the
        /// parameterless form, which sets no core itself.
        /// </summary>
        protected TemplateFieldValueSurrogate(IBusinessObject core) : base(core) { }

        public TemplateFieldValueSurrogate() 
        {
        }
        #endregion

        #region Private Methods
        ITemplateFieldValue Core { get { return core as ITemplateFieldValue; } }
        #endregion

        #region ITemplateFieldValue Members
        public ITemplateField FieldDetails
        {
            get { return Core.FieldDetails; }
        }

        public string FieldValue
        {
            get { return Core.FieldValue; }
            // Assigns directly on the core, whereas UpdateFieldValue below goes through the core's
            // method and returns a Response. Any check on the value is left to the core in both
            // cases.
            set { Core.FieldValue = value; }
        }

        public bool IsValid
        {
            get { return Core.IsValid; }
        }

        public string ErrorCode
        {
            get { return Core.ErrorCode; }
        }

        public ITemplateField GetTemplateField()
        {
            return Core.GetTemplateField();
        }

        public Response UpdateFieldValue(string newValue)
        {
            return Core.UpdateFieldValue(newValue);
        }
        #endregion
    }
}
