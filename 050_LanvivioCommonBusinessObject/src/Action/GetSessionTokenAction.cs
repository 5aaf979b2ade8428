using System;

namespace Lanvivio.Common.BusinessObject.Action
{
	/// <summary>
	/// This class a serializable action.
	/// </summary>    
	[Serializable()]
	public class GetSessionTokenAction : AbstractAction
	{
		/// <summary>
		/// Parameterless request; any token comes back through the action framework, not through a
		/// field here.
		/// </summary>
		public GetSessionTokenAction(ObjectId id) : base(id){}				
	}
}
