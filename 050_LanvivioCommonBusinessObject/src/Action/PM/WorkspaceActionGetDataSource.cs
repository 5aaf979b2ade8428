/*
 * Serializable action that forwards an ObjectId to AbstractAction and carries three enum
 * selectors: data source type, operation type and import object type.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.PM
{
	[Serializable]
	public class WorkspaceActionGetDataSource : AbstractAction
	{
		private DataSourceType dataSourceType;
		private OperationType operationType;
		/// <summary>
		/// Exposed through the singular property ImportObjectType. Until set, each of these enum
		/// fields holds its zero value.
		/// </summary>
		private ImportObjectTypes importObjectTypes;
		
        public DataSourceType DataSourceType 
		{
			get 
			{
				return dataSourceType;
			}
			set 
			{
				dataSourceType = value;
			}
		}
		public OperationType OperationType 
		{
			get 
			{
				return operationType;
			}
			set 
			{
				operationType = value;
			}
		}		
		public ImportObjectTypes ImportObjectType
		{
			get
			{
				return importObjectTypes;
			}
			set
			{
                importObjectTypes = value;
			}
		}		
		public WorkspaceActionGetDataSource(ObjectId id)
			:base(id)
		{
		}
	}
}
