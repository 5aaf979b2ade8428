/*
 * Turns a ChangeStatus value into the display text held in the project resources under the
 * matching WDV_ entry. A single static switch does the lookup, and the class keeps no state.
 */
#region
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common;
#endregion

namespace Lanvivio.Client.WSBClientV2.Common
{
    /// <summary>
    /// Maps a change status to its localized action string.
    /// </summary>
    internal class ChangeStatusLocalised
    {
        /// <summary>
        /// Each handled status reads the resource property of the same name with a WDV_ prefix. For
        /// example, ChangeStatus.Moved returns Resources.WDV_Moved. The result is the resource text
        /// itself, not a key to be looked up again. A status with no case here, including any value
        /// later added to ChangeStatus, returns null, so callers that display the result must
        /// handle null.
        /// </summary>
        public static string GetLocalisedActionString(ChangeStatus status)
        {
            // Starting at null is what makes an unmatched status return null, because the switch
            // has no default branch to assign anything.
            string localizedKey = null;

            // Every case only assigns and breaks. The order of the cases does not matter, since
            // each status appears once.
            switch (status)
            {
                case ChangeStatus.NotChanged:
                    localizedKey = Resources.WDV_NotChanged;
                    break;
                case ChangeStatus.Created:
                    localizedKey = Resources.WDV_Created;
                    break;
                case ChangeStatus.Deleted:
                    localizedKey = Resources.WDV_Deleted;
                    break;
                case ChangeStatus.Moved:
                    localizedKey = Resources.WDV_Moved;
                    break;
                case ChangeStatus.MovedDeleted:
                    localizedKey = Resources.WDV_MovedDeleted;
                    break;
                case ChangeStatus.ChildMovedAdded:
                    localizedKey = Resources.WDV_ChildMovedAdded;
                    break;
                case ChangeStatus.ChildMovedDeleted:
                    localizedKey = Resources.WDV_ChildMovedDeleted;
                    break;
                case ChangeStatus.Renamed:
                    localizedKey = Resources.WDV_Renamed;
                    break;
                case ChangeStatus.Replaced:
                    localizedKey = Resources.WDV_Replaced;
                    break;
                case ChangeStatus.Reordered:
                    localizedKey = Resources.WDV_Reordered;
                    break;
                case ChangeStatus.Reindexed:
                    localizedKey = Resources.WDV_Reindexed;
                    break;
                case ChangeStatus.ChildrenAdded:
                    localizedKey = Resources.WDV_ChildrenAdded;
                    break;
                case ChangeStatus.ChildrenToBeDeleted:
                    localizedKey = Resources.WDV_ChildrenToBeDeleted;
                    break;
                case ChangeStatus.EffectiveDate:
                    localizedKey = Resources.WDV_EffectiveDate;
                    break;
                case ChangeStatus.SyncFailed:
                    localizedKey = Resources.WDV_SyncFailed;
                    break;
                case ChangeStatus.Removed:
                    localizedKey = Resources.WDV_Removed;
                    break;
                case ChangeStatus.SortOrderRemoved:
                    localizedKey = Resources.WDV_SortOrderRemoved;
                    break;
                case ChangeStatus.DCMChanged:
                    localizedKey = Resources.WDV_DCMChanged;
                    break;
                case ChangeStatus.Indexed:
                    localizedKey = Resources.WDV_Indexed;
                    break;
                case ChangeStatus.IndexRemoved:
                    localizedKey = Resources.WDV_IndexRemoved;
                    break;
                case ChangeStatus.PermissionChanged:
                    localizedKey = Resources.WDV_PermissionChanged;
                    break;
                case ChangeStatus.UpdatedCustomField:
                    localizedKey = Resources.WDV_UpdatedCustomField;
                    break;
                case ChangeStatus.UpdateDocOwnership:
                    localizedKey = Resources.WDV_UpdateDocOwnership;
                    break;
            }
            // Returns either the localized text or null, and never an empty placeholder.
            return localizedKey;
        }
    }
}
