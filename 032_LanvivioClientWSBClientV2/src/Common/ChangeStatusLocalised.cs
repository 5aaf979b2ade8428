/*
 * Turns a ChangeStatus value into a display string read from the assembly's resource table, with
 * one resource property for each listed status. The single static method is a plain switch that
 * keeps no state, so it can be called from anywhere and in any order.
 */
using Lanvivio.Common;
using Lanvivio.Client.WSBClientV2.Properties;

namespace Lanvivio.Client.WSBClientV2.Common
{
	class ChangeStatusLocalised
	{
		/// <summary>
		/// Statuses that the switch does not name leave the result null, so any caller that shows
		/// this text must allow for a null string.
		/// </summary>
		public static string GetLocalisedActionString(ChangeStatus status)
		{
			// Null is the value that survives when no case matches, because the switch has no
			// default branch.
			string retValue = null;

			switch (status)
			{
				case ChangeStatus.ChildMovedAdded:
					retValue = Resources.WDV_ChildMovedAdded;
					break;
				case ChangeStatus.ChildMovedDeleted:
					retValue = Resources.WDV_ChildMovedDeleted;
					break;
				case ChangeStatus.ChildrenAdded:
					retValue = Resources.WDV_ChildrenAdded;
					break;
				case ChangeStatus.ChildrenToBeDeleted:
					retValue = Resources.WDV_ChildrenToBeDeleted;
					break;
				case ChangeStatus.Created:
					retValue = Resources.WDV_Created;
					break;
				case ChangeStatus.DCMChanged:
					retValue = Resources.WDV_DCMChanged;
					break;
				case ChangeStatus.Deleted:
					retValue = Resources.WDV_Deleted;
					break;
				case ChangeStatus.EffectiveDateTime:
					retValue = Resources.WDV_EffectiveDate;
					break;
				case ChangeStatus.Indexed:
					retValue = Resources.WDV_Indexed;
					break;
				case ChangeStatus.IndexRemoved:
					retValue = Resources.WDV_IndexRemoved;
					break;
				case ChangeStatus.Moved:
					retValue = Resources.WDV_Moved;
					break;
				case ChangeStatus.MovedDeleted:
					retValue = Resources.WDV_MovedDeleted;
					break;
				case ChangeStatus.NotChanged:
					retValue = Resources.WDV_NotChanged;
					break;
				case ChangeStatus.Reindexed:
					retValue = Resources.WDV_Reindexed;
					break;
				case ChangeStatus.Removed:
					retValue = Resources.WDV_Removed;
					break;
				case ChangeStatus.Renamed:
					retValue = Resources.WDV_Renamed;
					break;
				case ChangeStatus.Reordered:
					retValue = Resources.WDV_Reordered;
					break;
				case ChangeStatus.Replaced:
					retValue = Resources.WDV_Replaced;
					break;
				case ChangeStatus.SortOrderChanged:
					retValue = Resources.WDV_SortOrderRemoved;
					break;
				case ChangeStatus.SyncFailed:
					retValue = Resources.WDV_SyncFailed;
					break;
				case ChangeStatus.PermissionChanged:
				    retValue = Resources.WDV_PermissionChanged;
                    break;
                case ChangeStatus.UpdatedCustomField:
                    retValue = Resources.WDV_UpdatedCustomField;
                    break;
                // Resource names do not always mirror the enum names, as here and with
                // EffectiveDateTime reading WDV_EffectiveDate, so check the resource table when
                // adding a status.
                case ChangeStatus.DocumentOwnershipChanged:
                    retValue = Resources.WDV_UpdateDocOwnership;
                    break;
			}
			return retValue;
		}
	}
}
