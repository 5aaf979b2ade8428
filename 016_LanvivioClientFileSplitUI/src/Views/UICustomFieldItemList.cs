/*
 * Serves a DevExpress TreeList in virtual mode from a bindable list of custom field items. The
 * tree calls these methods to read each cell, to expand a node into its child items and to write
 * an edited cell back. Reading maps a column's field name to a property of the node's item.
 * Writing changes only the field value, whose handling depends on the item's data type, and the
 * modified flag.
 */
using System.ComponentModel;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Data;

using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    public class UICustomFieldItemList : BindingList<UICustomFieldItem>, TreeList.IVirtualTreeListData
    {
        public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            UICustomFieldItem item = info.Node as UICustomFieldItem;

            // The column named columnObject receives the whole item; the switch below matches on
            // FieldName, a separate property.
            if (info.Column.Name == "columnObject")
                info.CellData = item;

            switch (info.Column.FieldName)
            {
                case "FieldName":
                    if (item != null) info.CellData = item.FieldName;
                    break;

                case "FieldValue":
                    if (item != null) info.CellData = item.FieldValue;
                    break;

                case "Required":
                    if (item != null) info.CellData = item.Required;
                    break;

                case "DataType":
                    // The data type is shown as resource text, not as the raw enum value.
                    if (item != null) info.CellData = ILResources.GetEnumString(item.DataType);
                    break;

                case "IsModified":
                    if (item != null) info.CellData = item.IsModified;
                    break;
            }
        }

        public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            UICustomFieldItem item = info.Node as UICustomFieldItem;
            // A node that is not a UICustomFieldItem gets no children set here.
            if (item == null) return;

            // A new list is built on every call, so an item without children still gets an empty
            // collection rather than null.
            var children = new UICustomFieldItemList();
            if (item.Children != null && item.Children.Count > 0)
            {
                foreach (UICustomFieldItem child in item.Children)
                {
                    children.Add(child);
                }
            }
            info.Children = children;
        }

        public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            UICustomFieldItem item = info.Node as UICustomFieldItem;
            // Only these two columns are written back; edits to other columns are dropped.
            switch (info.Column.FieldName)
            {
                case "FieldValue":
                    if (item == null) break;

                    switch (item.DataType)
                    {
                        case DataTypes.Boolean:
                            // Boolean and number values are stored as the editor's text without
                            // parsing, and new data that is not a string becomes null.
                            item.FieldValue = info.NewCellData as string;
                            break;

                        case DataTypes.NUMBER:
                            item.FieldValue = info.NewCellData as string;
                            break;

                        case DataTypes.DATETIME:
                            // A cleared value is stored as null, and text that cannot be read as a
                            // date leaves the value as it was. A date is written in the current
                            // culture's format, in which the custom field reads it back.
                            System.DateTime date;
                            // Convert.ToString turns null into an empty string, so a null cell
                            // also clears the value.
                            string text = System.Convert.ToString(info.NewCellData);
                            if (string.IsNullOrEmpty(text)) item.FieldValue = null;
                            else if (System.DateTime.TryParse(text, out date)) item.FieldValue = date.ToString();
                            break;

                        case DataTypes.STRING:
                            item.FieldValue = info.NewCellData as string;
                            break;

                        // Edits to items of any other data type leave the value unchanged.
                        default:
                            break;
                    }
                    
                    break;

                case "IsModified":
                    // Convert.ToBoolean gives false for null and throws on text other than "True"
                    // or "False".
                    if (item != null) item.IsModified = System.Convert.ToBoolean(info.NewCellData);
                    break;
            }
        }
    }
}
