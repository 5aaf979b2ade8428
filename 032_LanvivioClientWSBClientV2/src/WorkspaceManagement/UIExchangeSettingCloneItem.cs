/*
 * Supplies row objects and a list for the cloning screens: a read-only record of one setting's
 * copy outcome, a user row built from a workspace user business object, and a binding list that
 * serves those user rows to a DevExpress virtual tree list. The tree list calls the list's three
 * callbacks to read cell values, fetch child nodes and write edited cells back, and each callback
 * acts only when the node is a UIUserSelectionItem.
 */
using System;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using System.ComponentModel;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.Interface;
using DevExpress.XtraTreeList;
using Lanvivio.Common;


namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
  /// <summary>
  /// All three values are fixed at construction and have no setters, so showing a different outcome
  /// needs a new instance.
  /// </summary>
  public  class UIExchangeSettingCloneItem: IUIObject
    {

        string settingName=null;
        /// <summary>
        /// SettingName 
        /// </summary>
        public string SettingName
        {
            get { return settingName; }
        }


        string copyStatus = null;
        /// <summary>
        /// CopyStatus 
        /// </summary>
        public string CopyStatus
        {
            get { return copyStatus; }
        }


        string notCopiedReason;
        /// <summary>
        /// NotCopiedReason 
        /// </summary>
        public string NotCopiedReason
        {
            get { return notCopiedReason; }
        }
        /// <summary>
        /// UIExchangeSettingCloneItem 
        /// </summary>
        public UIExchangeSettingCloneItem(string settingName, string copyStatus, string notCopiedReason)
        {
            this.settingName = settingName;
            this.copyStatus = copyStatus;
            this.notCopiedReason = notCopiedReason;
        }
    }
    /// <summary>
    /// UIUser SelectionItem
    /// </summary>
    public class UIUserSelectionItem : UIContentItem
    {
        private string organizationName;
        /// <summary>
        /// OrganizationName 
        /// </summary>
        public string OrganizationName
        {
            get { return organizationName; }
        }


        private string emailAddress;
        /// <summary>
        /// Gets EmailAddress 
        /// </summary>
        public string EmailAddress
        {
            get { return emailAddress; }
        }


        private string phoneNumber;
        /// <summary>
        /// Gets PhoneNumber 
        /// </summary>
        public string PhoneNumber
        {
            get { return phoneNumber; }
        }

        private bool isKeyContact;
        /// <summary>
        /// indicates whether user is key contact
        /// </summary>
        public bool IsKeyContact
        {

            get
            {
                return isKeyContact;
            }

        }

        #region The user role type variables


        private WorkspaceUserRoleType? userRole;
        /// <summary>
        /// User Role Type 
        /// </summary>
        public WorkspaceUserRoleType? UserRole
        {
            get { return userRole; }
            // Unlike the read-only contact fields, the role can change after construction, and
            // each change calls the inherited FirePropertyChanged with "UserRole".
            set
            {
                this.userRole = value;
                FirePropertyChanged("UserRole");
            }
        }

        #endregion
        /// <summary>
        /// The base receives the business object and null. Contact fields are filled only when both
        /// the object and its UserDetails are non-null; otherwise the strings stay null and
        /// IsKeyContact stays false.
        /// </summary>
        public UIUserSelectionItem(IWorkspaceUser userBizObject)
            : base(userBizObject, null)
        {
            if (userBizObject != null)
            {
                WorkspaceUserDetails userDetails = userBizObject.UserDetails;
                if (userDetails != null)
                {
                    this.emailAddress = userDetails.EmailId;
                    this.organizationName = userDetails.Organization;
                    this.phoneNumber = userDetails.Phone;
                    this.isKeyContact = userDetails.KeyContact;
                }
            }
        }
    }

    /// <summary>
    /// Acts as the data source for a virtual-mode tree list, which pulls cell values and child
    /// lists and pushes edits through the callbacks below.
    /// </summary>
    public class UIUserSelectionList : BindingList<UIUserSelectionItem>, TreeList.IVirtualTreeListData
    {
        #region IVirtualTreeListData Members

        #region IVirtualTreeListData Members


        /// <summary>
        /// The node is cast with as, so a node of another type gives null and every field case
        /// below then leaves CellData untouched.
        /// </summary>
        public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            UIUserSelectionItem userItem = info.Node as UIUserSelectionItem;
            // Tested on the column Name, not FieldName, and before the switch: a column named
            // colObject gets the item itself (or null), and if its FieldName also matches a case
            // below, that case overwrites the value.
            if (info.Column.Name == "colObject")
            {
                info.CellData = userItem;
            }

            switch (info.Column.FieldName)
            {
                case "Title":
                    if (userItem != null)
                    {
                        info.CellData = userItem.Title;
                    }
                    break;
                case "StatusAction":
                    if (userItem != null)
                    {
                        // The status is turned into a string here, so the cell holds text rather
                        // than the status value itself.
                        info.CellData = userItem.DisplayStatus.ToString();
                    }
                    break;
                case "SelectedForCloning":
                    if (userItem != null)
                    {
                        info.CellData = userItem.SelectedForCloning;
                    }
                    break;
                // Unlisted fields leave CellData as the control supplied it, apart from the
                // colObject assignment above.
                default:
                    break;
            }

        }

        public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            UIUserSelectionItem node = info.Node as UIUserSelectionItem;
            // Children are handed over only when HasChildrean is true; otherwise info.Children is
            // left as it was.
            if (node != null && node.HasChildrean)
            {
                info.Children = node.Children;
            }

        }

        public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            UIUserSelectionItem node = info.Node as UIUserSelectionItem;
            switch (info.Column.FieldName)
            {
                case "Title":
                    if (node != null)
                    {
                        // The as cast turns any non-string value into null, so a non-text edit
                        // clears the title.
                        node.Title = info.NewCellData as string;
                    }
                    break;
                case "Id":
                    if (node != null)
                    {
                        node.Title = info.NewCellData as string;
                    }
                    break;
                case "SelectedForCloning":
                    if (node != null)
                    {
                        // Convert.ToBoolean maps null to false and parses strings such as "True";
                        // other strings throw FormatException, which escapes to the caller.
                        node.SelectedForCloning = Convert.ToBoolean(info.NewCellData);
                    }
                    break;
                default:
                    break;
            }

        }

        #endregion

        #endregion
    }
}
