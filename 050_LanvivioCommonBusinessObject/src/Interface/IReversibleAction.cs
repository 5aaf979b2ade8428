/*
 * Action tied to a settable acting business object, with an OnRelease hook and a nullable
 * content-changed flag whose null is a third state beside true and false.
 */
using System;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IReversibleAction
    {
        IBusinessObject ActingObject { get; set; }
        void OnRelease();
        Nullable<Boolean> WorkspaceContentChanged { get; set; }
    }
}
