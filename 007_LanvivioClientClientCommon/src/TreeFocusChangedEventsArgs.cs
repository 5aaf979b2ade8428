/*
 * Event data naming the business object that received focus in a tree. The parameterless
 * constructor leaves it null until SelectedBusinessObject is assigned.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.ClientCommon
{
	public class TreeFocusChangedEventsArgs : EventArgs
	{
		#region Fields

		private IBusinessObject selectedBusinessObject;

		#endregion Fields

		#region Instance Properties

		public IBusinessObject SelectedBusinessObject
		{
			get{ return selectedBusinessObject; }
			set { selectedBusinessObject = value; }

		}
		#endregion Instance Properties

		#region Constructor
		public TreeFocusChangedEventsArgs()
		{
		}
		#endregion Constructor
	}
}
