namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    using System;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Action;
    using Lanvivio.Common.BusinessObject.Interface;

    [Serializable]
    public class CustomFieldsImportResultsProxy :
        ImportBaseResultProxy,ICustomFieldsImportResults
    {
        public CustomFieldsImportResultsProxy(ObjectId id)
            : base(id)
        {
        }

      /// <summary>
      /// The controller's result is discarded, so a failure shows up only as an exception from
      /// send.
      /// </summary>
      public void SetCustomFieldsType(CustomFieldType customFieldType)
      {
        CustomFieldsImportResultsSetCustomFieldsType action = new CustomFieldsImportResultsSetCustomFieldsType(Id);
        action.FieldType = customFieldType;
        send(action);
      }
    }
}
