/*
 * Feeds UIContentItem rows to a DevExpress TreeList in virtual mode. The grid asks for cell values
 * and child lists, and reports edits, through these callbacks rather than binding fields directly.
 * Nodes that are not UIContentItem become null here and their cells are left unset.
 */
namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    using Common;
    using DevExpress.XtraTreeList;
    using System;
    using System.ComponentModel;

    public class UIContentList : BindingList<UIContentItem>, TreeList.IVirtualTreeListData
    {
        /// <summary>
        /// The colObject column, matched by Name, receives the whole item. The FieldName switch
        /// still runs afterwards, so a column matching both ends up with the field value. Unknown
        /// field names leave CellData unset.
        /// </summary>
        public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            UIContentItem node = info.Node as UIContentItem;
            if (info.Column.Name == "colObject")
            {
                info.CellData = node;
            }
            switch (info.Column.FieldName)
            {
                case "Title":
                    if (node != null)
                    {
                        info.CellData = node.Title;
                    }
                    return;

                case "StatusAction":
                    if (node != null)
                    {
                        // Shows the enum name of DisplayStatus as text.
                        info.CellData = node.DisplayStatus.ToString();
                    }
                    return;

                case "SelectedForCloning":
                    if (node != null)
                    {
                        info.CellData = node.SelectedForCloning;
                    }
                    return;
            }
        }

        /// <summary>
        /// Children are supplied only when HasChildrean is true; otherwise info.Children is left as
        /// it came in.
        /// </summary>
        public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            UIContentItem node = info.Node as UIContentItem;
            if ((node != null) && node.HasChildrean)
            {
                info.Children = node.Children;
            }
        }

        /// <summary>
        /// Title takes the new value through "as string", so a non-string value stores null.
        /// SelectedForCloning uses Convert.ToBoolean: null gives false, "True" gives true, and
        /// other text throws FormatException.
        /// </summary>
        public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            UIContentItem node = info.Node as UIContentItem;
            switch (info.Column.FieldName)
            {
                case "Title":
                    if (node != null)
                    {
                        node.Title = info.NewCellData as string;
                    }
                    break;

                case "SelectedForCloning":
                    if (node != null)
                    {
                        node.SelectedForCloning = Convert.ToBoolean(info.NewCellData);
                    }
                    break;

                case "Id":
                    if (node != null)
                    {
                        node.Title = info.NewCellData as string;
                    }
                    break;
            }
        }
    }
}
