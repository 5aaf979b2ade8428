using System;
using System.Collections;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Xunit;

namespace FileSplitUI.Tests
{
    /// <summary>
    /// A date field's value edited in the value column of the custom fields tree, on the
    /// distribution settings screen and on the workspace's apply values screen.
    /// </summary>
    public class CustomFieldDateValueTests
    {
        [Fact]
        public void ADateFieldClearedIsStoredEmptyAndTextThatIsNoDateLeavesItsValue()
        {
            DateTime day = new DateTime(2024, 3, 5, 9, 30, 0);
            IList[] trees =
            {
                new Lanvivio.Client.FileSplit.UI.Views.UICustomFieldItemList { new UICustomFieldItem { DataType = DataTypes.DATETIME } },
                new Lanvivio.Client.WSBClientV2.CustomFields.UICustomFieldItemList { new UICustomFieldItem { DataType = DataTypes.DATE } },
            };

            foreach (IList items in trees)
            {
                UICustomFieldItem item = (UICustomFieldItem)items[0];
                using (TreeList tree = new TreeList())
                {
                    tree.Columns.Add(new TreeListColumn { FieldName = "FieldValue" });
                    tree.DataSource = items;
                    TreeListNode node = tree.Nodes.FirstNode;

                    node.SetValue("FieldValue", day);
                    Assert.Equal(day.ToString(), item.FieldValue);

                    node.SetValue("FieldValue", "not a date");
                    Assert.Equal(day.ToString(), item.FieldValue);

                    node.SetValue("FieldValue", null);
                    Assert.Null(item.FieldValue);
                }
            }
        }
    }
}
