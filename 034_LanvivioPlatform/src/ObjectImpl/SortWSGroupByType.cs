namespace Lanvivio.Platform.ObjectImpl
{
	using System;

    using System.Collections.Generic;
	
		/// <summary>
		/// Sorts workspace groups with administrator groups first, then by name.
		/// </summary>
		public class SortWSGroupByType : IComparer<WorkspaceUserGroup>
        {      
            /// <summary>
            /// Compares 2 objects, either x or y
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <returns></returns>
			public int Compare(WorkspaceUserGroup x, WorkspaceUserGroup y)
			{
                // Reference equality on the ids, so only the same id instance compares equal;
                // equal values held in separate instances fall through to the type and name
                // checks.
                if (Object.ReferenceEquals(x.Id, y.Id))
				{
					return 0;
				}
				else if(x.GroupDetails.GroupType == Common.WorkspaceUserGroupType.ADMINISTRATOR && y.GroupDetails.GroupType != Common.WorkspaceUserGroupType.ADMINISTRATOR)
				{
					return -1;
				}
				else if(y.GroupDetails.GroupType == Common.WorkspaceUserGroupType.ADMINISTRATOR && x.GroupDetails.GroupType != Common.WorkspaceUserGroupType.ADMINISTRATOR)
				{
					return 1;
                }
				else
				{
					// Case-insensitive name order for the remaining groups.
					return string.Compare(x.Name, y.Name, true);
				}
			}
		}
}
