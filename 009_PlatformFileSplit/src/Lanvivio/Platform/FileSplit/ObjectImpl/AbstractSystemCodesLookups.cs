/*
 * Base class for system-code lookup business objects. It registers a handler for
 * SystemCodesLookupAction and passes the action's lookup type to the abstract
 * GetSystemCodesLookups that subclasses implement, returning its string as the response.
 */
using System;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.BusinessObject.Action;

namespace Lanvivio.Platform.FileSplit.ObjectImpl
{
 [Serializable()]
 public abstract class AbstractSystemCodesLookups : AbstractBusinessObject, ISystemCodesLookups 
 {

  public abstract string GetSystemCodesLookups(SystemCodesLookupsType sysCodeLookupType);

  public abstract SystemCodesLookupsType SysCodesLookupsType { get; set; }

  protected override void addHandlers()
  {
   base.addHandler(typeof(SystemCodesLookupAction), new ActionHandler(HandleSystemCodesLookupAction));
  }

  /// <summary>
  /// If the action is not a SystemCodesLookupAction, the cast yields null and the handler returns
  /// null without calling the lookup.
  /// </summary>
  private object HandleSystemCodesLookupAction(AbstractAction baseAction)
  {
   SystemCodesLookupAction action = baseAction as SystemCodesLookupAction;
   object response = null;
   if (action != null)
   {
    response = GetSystemCodesLookups(action.SysCodesLookupsType);
   }
   return response;
  }
 }
}
