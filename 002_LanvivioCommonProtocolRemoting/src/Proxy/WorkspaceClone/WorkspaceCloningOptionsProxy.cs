/*
 * Acts on the client for server-side workspace cloning options keyed by Id. GetCloningOptions
 * fetches the option list, SetCloningOption sends one option type with its selection, and
 * SetTemplate sends a source template, each through the inherited send. SourceTemplate is a local
 * field that none of those calls reads or writes.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface.WorkspaceClonnig;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Workspace;

namespace Lanvivio.Common.Protocol.Remoting.Proxy.WorkspaceClone
{
	[Serializable()]
	public class WorkspaceCloningOptionsProxy : AbstractProxy, IWorkspaceCloningOptions
	{
		public WorkspaceCloningOptionsProxy(ObjectId id)
			: base(id)
		{ 
		
		}

		#region IWorkspaceCloningOptions Members

		public WorkspaceCloningOption[] GetCloningOptions()
		{
			WorkspaceCloningOptionsActionGetCloningOptions myAction = new WorkspaceCloningOptionsActionGetCloningOptions(Id);
			// The as cast yields null instead of throwing when the reply is null or is not a
			// WorkspaceCloningOption[].
			return send(myAction) as WorkspaceCloningOption[];
			
		}

		public WSBResponse SetCloningOption(WorkspaceCloningOptionType cloningOptionType, WorkspaceCloningOptionSelectionType selection)
		{
			WorkspaceCloningOptionsActionSetCloningOptions myAction = new WorkspaceCloningOptionsActionSetCloningOptions(Id);
			myAction.CloningOptionType = cloningOptionType;
			myAction.Selection = selection;
			// Unlike the as cast above, this direct cast throws InvalidCastException when the
			// reply is of another type.
			return (WSBResponse)send(myAction);
		}

		private IWorkspaceTemplate sourceTemplate;
		public WSBResponse SetTemplate(IWorkspaceTemplate sourceTemplate)
		{
			try
			{
				WorkspaceCloningOptionsActionSetTemplate myAction = new WorkspaceCloningOptionsActionSetTemplate(Id);
				myAction.SourceWorkspaceTemplate = sourceTemplate;
				return (WSBResponse)send(myAction);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public IWorkspaceTemplate SourceTemplate
		{
			get
			{
				return sourceTemplate;
			}
			set
			{
				sourceTemplate = value;
			}
		}
		#endregion
	}
}
