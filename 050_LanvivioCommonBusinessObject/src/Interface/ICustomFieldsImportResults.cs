/*
 * Import result for custom fields. SetCustomFieldsType sets which CustomFieldType the result
 * covers.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface ICustomFieldsImportResults : IImportBaseResult, IBusinessObject
    {
        void SetCustomFieldsType(CustomFieldType customFieldType);
    }
}
