/*
 * Serializable action that passes an ObjectId to AbstractAction and carries two business-object
 * arrays, a path string and an onlyFailedAlerts flag.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]    
	public class WorkspaceActionGetDocAccessReport : AbstractAction
	{
		/// <summary>
		/// Stored by reference, and serializing it needs every element's runtime type to be
		/// serializable.
		/// </summary>
		private IBusinessObject[] reportObjs;

		private string path;

		/// <summary>
		/// Kept separately from reportObjs, and, like it, stored without copying.
		/// </summary>
		private IBusinessObject[] groupsUsers;
		/// <summary>
		/// False until set.
		/// </summary>
		private bool onlyFailedAlerts;

		public WorkspaceActionGetDocAccessReport(ObjectId id)
			: base(id)
		{

		}

		public IBusinessObject[] ReportObjs
		{
			get
			{
				return reportObjs;
			}
			set
			{
				reportObjs = value;
			}
		}

		public string Path
		{
			get
			{
				return path;
			}
			set
			{
				path = value;
			}
		}

		public IBusinessObject[] GroupsUsers
		{
			get
			{
				return groupsUsers;
			}
			set
			{
				groupsUsers = value;
			}
		}

		public bool OnlyFailedAlerts
		{
			get
			{
				return onlyFailedAlerts;
			}
			set
			{
				onlyFailedAlerts = value;
			}
		}


	}
}
