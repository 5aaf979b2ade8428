/*
 * Callback signature that receives a collection of business objects and returns nothing.
 */
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.ClientCommon
{
    public delegate void DirtyObjectEventHandler(ICollection<IBusinessObject> bo);
}
