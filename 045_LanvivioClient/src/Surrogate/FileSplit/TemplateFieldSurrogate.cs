/*
 * Presents an ITemplateField by forwarding its name, mapped Excel field, validity and update call
 * to the wrapped core; the setter writes through to it.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;

namespace Lanvivio.Client.Surrogate.FileSplit
{
    [Serializable]
    public class TemplateFieldSurrogate : AbstractSurrogate, ITemplateField
    {
        #region Constructors
        /// <summary>
        /// Protected, so code outside this class and its subclasses can only use the parameterless
        /// constructor, which attaches no core here.
        /// </summary>
        protected TemplateFieldSurrogate(IBusinessObject core) : base(core) { }

        public TemplateFieldSurrogate()
        {
        }
        #endregion

        #region Private Methods
        ITemplateField Core { get { return core as ITemplateField; } }
        #endregion

        #region ITemplateField Members
        public string Name
        {
            get { return Core.Name; }
        }

        public string MappedExcelField
        {
            get { return Core.MappedExcelField; }
            set { Core.MappedExcelField = value; }
        }

        public bool IsValid
        {
            get { return Core.IsValid; }
        }

        /// <summary>
        /// Returns the core's Response unchanged; the surrogate neither checks the argument nor
        /// caches the new mapping.
        /// </summary>
        public Response UpdateMappedExcelField(string mappedExcelField)
        {
            return Core.UpdateMappedExcelField(mappedExcelField);
        }
        #endregion
    }
}
