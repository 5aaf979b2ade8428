/*
 * Routes a SystemCodesLookupAction sent to this business object to GetSystemCodesLookups, passing
 * the action's lookup type and returning the lookups as the action's result.
 */
using System;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.FileSplit.ObjectImpl
{
    [Serializable]
    public abstract partial class AbstractSystemCodesLookups : AbstractBusinessObject, ISystemCodesLookups
    {
        protected override void addHandlers()
        {
            base.addHandler(typeof(SystemCodesLookupAction),
                                new Lanvivio.Platform.ObjectImpl.AbstractBusinessObject.ActionHandler(this.HandleSystemCodesLookupAction));
        }

        private Object HandleSystemCodesLookupAction(Lanvivio.Common.BusinessObject.Action.AbstractAction baseAction)
        {
            // Any action that is not a SystemCodesLookupAction gives a null result instead of an
            // exception.
            var action = baseAction as SystemCodesLookupAction;
            Object result = null;
            if (action != null)
            {
                result = GetSystemCodesLookups(action.SysCodesLookupsType);
            }
            return result;
        }
    }
}
