/*
 * Lets a DevExpress TreeList in virtual mode read and edit custom field items. The list itself is
 * the tree's data source, so the tree calls back into these three methods.
 * VirtualTreeGetChildNodes gives each node a fresh list holding that item's Children.
 * VirtualTreeGetCellValue maps a column's field name to the matching property of the item.
 * VirtualTreeSetCellValue writes edits back only for the FieldValue and IsModified columns, and
 * FieldValue edits go through a conversion chosen by the item's DataType.
 */
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using System;
using System.ComponentModel;

using DevExpress.XtraTreeList;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    public class UICustomFieldItemList : BindingList<UICustomFieldItem>, TreeList.IVirtualTreeListData
    {
        #region IVirtualTreeListData Members

        public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            UICustomFieldItem sourceItem = info.Node as UICustomFieldItem;

            // The object column is matched by its control Name rather than its FieldName, and it
            // receives the whole item. The switch below still runs afterwards, so a field name
            // that matches one of its cases would replace this value.
            if (info.Column.Name == "columnObject")
            {
                info.CellData = sourceItem;
            }

            // A field name with no case here leaves CellData as the tree supplied it. A node that
            // is not a UICustomFieldItem also gets no value, because each case checks for null.
            switch (info.Column.FieldName)
            {
                case "FieldName":
                    if (sourceItem != null)
                    {
                        info.CellData = sourceItem.FieldName;
                    }
                    break;
                case "FieldValue":
                    if (sourceItem != null)
                    {
                        info.CellData = sourceItem.FieldValue;
                    }
                    break;

                case "RequiredString":
                    if (sourceItem != null)
                    {
                        info.CellData = sourceItem.RequiredString;
                    }
                    break;
                case "IsModified":
                    if (sourceItem != null)
                    {
                        info.CellData = sourceItem.IsModified;
                    }
                    break;
            }
        }

        public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            UICustomFieldItem sourceItem = info.Node as UICustomFieldItem;
            if (sourceItem != null)
            {
                // A new list is built on every call, but it holds references to the same child
                // items, so edits made through the tree reach the items in Children.
                UICustomFieldItemList children = new UICustomFieldItemList();
               
                // A null or empty Children still assigns an empty list, so the node reports no
                // children instead of leaving info.Children unset.
                if ((sourceItem.Children != null) && (sourceItem.Children.Count > 0))
                {
                    foreach (UICustomFieldItem item in sourceItem.Children)
                    {
                        children.Add(item);
                    }
                }
                info.Children = children;
            }

        }

        public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            UICustomFieldItem item = info.Node as UICustomFieldItem;

            // Only FieldValue and IsModified can be written back; edits to any other column are
            // dropped.
            switch (info.Column.FieldName)
            {
                case "FieldValue":
                    if (item != null)
                    {
                        // STRING, NUMBER and LIST store the new cell data unchanged, and "as
                        // string" turns any value that is not a string into null. A DataType with
                        // no case here leaves FieldValue untouched.
                        switch (item.DataType)
                        {
                            case DataTypes.STRING:
                                do
                                {
                                    item.FieldValue = info.NewCellData as string;
                                } while (false);
                                break;
                            case DataTypes.NUMBER:
                                do
                                {
                                    item.FieldValue = info.NewCellData as string;
                                } while (false);
                                break;
                            case DataTypes.DATE:
                                do
                                {
                                    // The date is stored as text in the current culture's format.
                                    // A cleared value is stored as null, and text that cannot be
                                    // read as a date leaves the value as it was.
                                    DateTime date;
                                    // Convert.ToString turns a null cell into an empty string, so
                                    // clearing the editor takes the null branch below.
                                    string text = Convert.ToString(info.NewCellData);
                                    if (string.IsNullOrEmpty(text))
                                    {
                                        item.FieldValue = null;
                                    }
                                    else if (DateTime.TryParse(text, out date))
                                    {
                                        // ToString with no format also writes the time of day, so
                                        // a parsed date with no time is stored with a midnight
                                        // time part.
                                        item.FieldValue = date.ToString();
                                    }
                                } while (false);
                                break;
                            case DataTypes.LIST:
                                do
                                {
                                    item.FieldValue = info.NewCellData as string;
                                } while (false);
                                break;
                        }
                    }
                    break;
                case "IsModified":
                    if (item != null)
                        item.IsModified = Convert.ToBoolean(info.NewCellData);
                    break;
            }
        }

        #endregion
    }
}
