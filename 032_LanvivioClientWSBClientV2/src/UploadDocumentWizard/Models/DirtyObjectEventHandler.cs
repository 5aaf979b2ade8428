/*
 * Delegate that passes a handler a collection of business objects.
 */
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models
{
    public delegate void DirtyObjectEventHandler(
            ICollection<IBusinessObject> bo
            );
}
