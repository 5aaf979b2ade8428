/*
 * Supplies a DevExpress virtual tree list with the rows, children and cell values of permission
 * content items, and writes edits back to them. Each permission column is shown as a check value:
 * Full becomes true and None becomes false, while Partial is passed through as the enum itself.
 * Edits go through GetPermissionApplied, which combines the checked value and the item's current
 * state into the new PermissionApplied.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Data;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client.WSBClientV2.GroupPermissions
{
    /// <summary>
    /// Virtual tree data source for permission content items.
    /// </summary>
    public class UIPermissionContentList : BindingList<UIPermissionContentItem>, IVirtualTreeListData
    {
        public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            UIPermissionContentItem item = info.Node as UIPermissionContentItem;
            // A column named colObject gets the whole item; the switch below matches on FieldName,
            // so a matching field name would overwrite it.
            if (info.Column.Name == "colObject")
            {
                info.CellData = item;
            }
            switch (info.Column.FieldName)
            {
                case "Title":
                    if (item != null)
                    {
                        info.CellData = item.Title;
                    }
                    break;
                case "PreventPrint":
                    if (item != null)
                    {
                        // GetBooleanFromPermissionApplied returns object, which lets this
                        // conditional mix the enum and a bool; Partial stays Partial, Full gives
                        // true and None gives false.
                        info.CellData = item.PreventPrint == PermissionApplied.Partial ? item.PreventPrint : GetBooleanFromPermissionApplied(item.PreventPrint);
                    }
                    break;
                case "Protect":
                    if (item != null)
                    {
                        info.CellData = item.Protect == PermissionApplied.Partial ? item.Protect : GetBooleanFromPermissionApplied(item.Protect);
                    }
                    break;
                case "See":
                    if (item != null)
                    {
                        info.CellData = item.See == PermissionApplied.Partial ? item.See : GetBooleanFromPermissionApplied(item.See);
                    }
                    break;
                case "Control":
                    if (item != null)
                    {
                        info.CellData = item.Control == PermissionApplied.Partial ? item.Control : GetBooleanFromPermissionApplied(item.Control);
                    }
                    break;
                case "AllowCreate":
                    if (item != null)
                    {
                        info.CellData = item.AllowCreate == PermissionApplied.Partial ? item.AllowCreate : GetBooleanFromPermissionApplied(item.AllowCreate);
                    }
                    break;

                case "DisplayStatus":
                    if (item != null)
                    {
                        // Shown as text only; VirtualTreeSetCellValue has no case for this field,
                        // so it is never written back.
                        info.CellData = item.DisplayStatus.ToString();
                    }
                    break;
            }
        }

        public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            UIPermissionContentItem item = info.Node as UIPermissionContentItem;
            // When there are no children, info.Children is left as the tree list supplied it.
            if (item != null && item.HasChildren) // In order to avoid objects without childnodes
            {
                info.Children = item.Children;
            }
        }
        public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            UIPermissionContentItem item = info.Node as UIPermissionContentItem;
            // Fields without a case here are not written back, and a null item leaves all values
            // unchanged.
            switch (info.Column.FieldName)
            {
                case "Title":
                    if (item != null)
                    {
                        item.Title = info.NewCellData as string;
                    }
                    break;
                case "Id":
                    if (item != null)
                    {
                        item.Title = info.NewCellData as string;
                    }
                    break;
                case "PreventPrint":
                    if (item != null)
                    {
                        // The current value is passed in because the result depends on whether the
                        // cell was Partial.
                        item.PreventPrint = GetPermissionApplied(info.NewCellData, item.PreventPrint);
                    }
                    break;
                case "Protect":
                    if (item != null)
                    {
                        item.Protect = GetPermissionApplied(info.NewCellData, item.Protect);
                    }
                    break;
                case "See":
                    if (item != null)
                    {
                        item.See = GetPermissionApplied(info.NewCellData, item.See);
                    }
                    break;
                case "AllowCreate":
                    if (item != null)
                    {
                        item.AllowCreate = GetPermissionApplied(info.NewCellData, item.AllowCreate);
                    }
                    break;
                case "Control":
                    if (item != null)
                    {
                        item.Control = GetPermissionApplied(info.NewCellData, item.Control);
                    }
                    break;
            }
        }
        /// <summary>
        /// Get Permission Applied
        /// </summary>
        public static PermissionApplied GetPermissionApplied(object newCellData, PermissionApplied currentValue)
        {
            // Convert.ToBoolean turns a null cell value into false and throws FormatException for
            // a string other than true or false. Worked cases: Partial checked gives None,
            // anything unchecked gives None, and None or Full checked gives Full, so the first
            // click on a Partial cell clears it.
            bool newValue = Convert.ToBoolean(newCellData);

            /* NoChange => No */
            if (currentValue == PermissionApplied.Partial && newValue == true)
                return PermissionApplied.None;

            /* Ones(Yes/No) => No */
            if (newValue == false)
                return PermissionApplied.None;

            /* Otherwise */
            return PermissionApplied.Full;
        }
        /// <summary>
        /// Get Boolean From Permission Applied
        /// </summary>
        public static object GetBooleanFromPermissionApplied(PermissionApplied permissionValue)
        {
            // Partial and None both map to false, so callers test for Partial first to keep it
            // distinct; the bool is returned boxed as object.
            return permissionValue == PermissionApplied.Full;
        }
    }
}
