using System;
using System.Collections.Generic;
using DevExpress.XtraTreeList;

namespace Lanvivio.Client.SharePointCommunicator.Common
{
    /// <summary>
    /// Sites, folders or documents of a SharePoint site, in the order they were read. As the data
    /// source of a virtual tree list it gives each site its sub-sites and libraries, and each
    /// library or folder its folders, as child nodes; documents are not nodes.
    /// </summary>
    [Serializable]
    public class UISiteContentList : List<ListItem>, TreeList.IVirtualTreeListData
    {
        public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            ListItem node = info.Node as ListItem;
            // The object column carries the item itself, which the view reads back from a node.
            if (info.Column.Name == "colObject")
            {
                info.CellData = node;
            }
            else if (info.Column.FieldName == "FileName" && node != null)
            {
                info.CellData = node.FileName;
            }
        }

        public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            ListItem node = info.Node as ListItem;
            if (node == null)
            {
                return;
            }
            UISiteContentList children = new UISiteContentList();
            if (node.SubSites != null)
            {
                children.AddRange(node.SubSites);
            }
            if (node.Folders != null)
            {
                children.AddRange(node.Folders);
            }
            info.Children = children;
        }

        public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            // The site contents are read only.
        }
    }
}
