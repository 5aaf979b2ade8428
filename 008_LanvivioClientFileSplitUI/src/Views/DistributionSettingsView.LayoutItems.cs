/*
 * Places the permission, protection and naming layout items, wires the Load handler, then calls
 * EndInit on each component and ResumeLayout(false).
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.FileSplit.UI.Interface;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    public partial class DistributionSettingsView : DevExpress.XtraEditors.XtraUserControl, IDistributionSettingsView, IValueSetBase, IView
    {
        #region Load
        /// <summary>
        /// EndInit and ResumeLayout must stay last, after every item is positioned.
        /// </summary>
        private void InitializeComponentPart5()
        {
            ((DevExpress.XtraLayout.LayoutItemContainer)(this.PermissionItemsGroup)).AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraLayout.LayoutItemContainer)(this.PermissionItemsGroup)).AppearanceGroup.Options.UseBorderColor = true;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.PermissionItemsGroup)).CustomizationFormText = "PermissionItemsGroup";
            ((DevExpress.XtraLayout.LayoutGroup)(this.PermissionItemsGroup)).GroupBordersVisible = false;
            ((DevExpress.XtraLayout.Utils.BaseItemCollection)(this.PermissionItemsGroup.Items)).AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForPermissionLabel,
            this.emptySpaceItem11,
            this.emptySpaceItem8,
            this.ItemForDelayPermissionsHint,
            this.ItemForPermissionCheckEdit,
            this.emptySpaceItem13,
            this.layoutControlItem2,
            this.ItemForPermissionsComboEdit,
            this.ItemForGroupMembersCheckEdit,
            this.layoutControlItem3,
            this.emptySpaceItem10,
            this.emptySpaceItem6,
            this.ItemForPermissionHint});
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.PermissionItemsGroup)).Location = new System.Drawing.Point(0, 26);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.PermissionItemsGroup)).Name = "PermissionItemsGroup";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.PermissionItemsGroup)).Size = new System.Drawing.Size(898, 89);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.PermissionItemsGroup)).Text = "PermissionItemsGroup";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.PermissionItemsGroup)).TextVisible = false;
            // 
            // ItemForPermissionLabel
            // 
            this.ItemForPermissionLabel.Control = this.PermissionLabel;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionLabel)).CustomizationFormText = "layoutControlItem19";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionLabel)).Location = new System.Drawing.Point(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionLabel)).Name = "ItemForPermissionLabel";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionLabel)).Size = new System.Drawing.Size(94, 30);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionLabel)).Text = "ItemForPermissionLabel";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionLabel)).TextLocation = DevExpress.Utils.Locations.Top;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionLabel)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionLabel)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionLabel)).TextVisible = false;
            // 
            // emptySpaceItem11
            // 
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem11)).CustomizationFormText = "emptySpaceItem11";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem11)).Location = new System.Drawing.Point(0, 30);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem11)).MaxSize = new System.Drawing.Size(65, 52);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem11)).MinSize = new System.Drawing.Size(65, 52);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem11)).Name = "emptySpaceItem11";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem11)).Size = new System.Drawing.Size(94, 59);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.emptySpaceItem11)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem11)).Text = "emptySpaceItem11";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem11)).TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem8
            // 
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem8)).CustomizationFormText = "emptySpaceItem8";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem8)).Location = new System.Drawing.Point(94, 69);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem8)).MaxSize = new System.Drawing.Size(10, 14);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem8)).MinSize = new System.Drawing.Size(10, 14);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem8)).Name = "emptySpaceItem8";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem8)).Size = new System.Drawing.Size(10, 20);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.emptySpaceItem8)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem8)).Text = "emptySpaceItem8";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem8)).TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForDelayPermissionsHint
            // 
            this.ItemForDelayPermissionsHint.Control = this.DelayPermissionsLabel;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForDelayPermissionsHint)).CustomizationFormText = "layoutControlItem28";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForDelayPermissionsHint)).Location = new System.Drawing.Point(104, 69);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForDelayPermissionsHint)).Name = "ItemForDelayPermissionsHint";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForDelayPermissionsHint)).Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForDelayPermissionsHint)).Size = new System.Drawing.Size(794, 20);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForDelayPermissionsHint)).Text = "ItemForDelayPermissionsHint";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForDelayPermissionsHint)).TextLocation = DevExpress.Utils.Locations.Top;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForDelayPermissionsHint)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForDelayPermissionsHint)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForDelayPermissionsHint)).TextVisible = false;
            // 
            // ItemForPermissionCheckEdit
            // 
            this.ItemForPermissionCheckEdit.Control = this.PermissionCheckEdit;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionCheckEdit)).CustomizationFormText = "layoutControlItem25";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionCheckEdit)).Location = new System.Drawing.Point(94, 44);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionCheckEdit)).MaxSize = new System.Drawing.Size(368, 25);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionCheckEdit)).MinSize = new System.Drawing.Size(368, 25);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionCheckEdit)).Name = "ItemForPermissionCheckEdit";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionCheckEdit)).Padding = new DevExpress.XtraLayout.Utils.Padding(12, 5, 5, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionCheckEdit)).Size = new System.Drawing.Size(368, 25);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.ItemForPermissionCheckEdit)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionCheckEdit)).Text = "ItemForPermissionCheckEdit";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionCheckEdit)).TextLocation = DevExpress.Utils.Locations.Top;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionCheckEdit)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionCheckEdit)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionCheckEdit)).TextVisible = false;
            // 
            // emptySpaceItem13
            // 
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem13)).CustomizationFormText = "emptySpaceItem13";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem13)).Location = new System.Drawing.Point(94, 30);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem13)).MaxSize = new System.Drawing.Size(10, 14);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem13)).MinSize = new System.Drawing.Size(10, 14);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem13)).Name = "emptySpaceItem13";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem13)).Size = new System.Drawing.Size(10, 14);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.emptySpaceItem13)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem13)).Text = "emptySpaceItem13";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem13)).TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.GroupMemberLabel;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem2)).CustomizationFormText = "layoutControlItem2";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem2)).Location = new System.Drawing.Point(126, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem2)).Name = "layoutControlItem2";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem2)).Size = new System.Drawing.Size(185, 30);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem2)).Text = "layoutControlItem2";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem2)).TextLocation = DevExpress.Utils.Locations.Top;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem2)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem2)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem2)).TextVisible = false;
            // 
            // ItemForPermissionsComboEdit
            // 
            this.ItemForPermissionsComboEdit.Control = this.cmbPermissions;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionsComboEdit)).CustomizationFormText = "Permissions";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionsComboEdit)).Location = new System.Drawing.Point(311, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionsComboEdit)).MaxSize = new System.Drawing.Size(93, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionsComboEdit)).MinSize = new System.Drawing.Size(93, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionsComboEdit)).Name = "ItemForPermissionsComboEdit";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionsComboEdit)).Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 1, 2);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionsComboEdit)).Size = new System.Drawing.Size(93, 30);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.ItemForPermissionsComboEdit)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionsComboEdit)).Text = "file.";
            this.ItemForPermissionsComboEdit.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionsComboEdit)).TextLocation = DevExpress.Utils.Locations.Right;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionsComboEdit)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionsComboEdit)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionsComboEdit)).TextVisible = false;
            // 
            // ItemForGroupMembersCheckEdit
            // 
            this.ItemForGroupMembersCheckEdit.Control = this.GroupMembersCheckEdit;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForGroupMembersCheckEdit)).CustomizationFormText = "ItemForGroupMembersCheckEdit";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForGroupMembersCheckEdit)).Location = new System.Drawing.Point(94, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForGroupMembersCheckEdit)).MaxSize = new System.Drawing.Size(32, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForGroupMembersCheckEdit)).MinSize = new System.Drawing.Size(32, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForGroupMembersCheckEdit)).Name = "ItemForGroupMembersCheckEdit";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForGroupMembersCheckEdit)).Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForGroupMembersCheckEdit)).Size = new System.Drawing.Size(32, 30);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.ItemForGroupMembersCheckEdit)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForGroupMembersCheckEdit)).Text = "ItemForGroupMembersCheckEdit";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForGroupMembersCheckEdit)).TextLocation = DevExpress.Utils.Locations.Right;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForGroupMembersCheckEdit)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForGroupMembersCheckEdit)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForGroupMembersCheckEdit)).TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.PermissionsSuffixLabel;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem3)).CustomizationFormText = "layoutControlItem3";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem3)).Location = new System.Drawing.Point(404, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem3)).Name = "layoutControlItem3";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem3)).Size = new System.Drawing.Size(32, 30);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem3)).Text = "layoutControlItem3";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem3)).TextLocation = DevExpress.Utils.Locations.Top;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem3)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem3)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem3)).TextVisible = false;
            // 
            // emptySpaceItem10
            // 
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem10)).CustomizationFormText = "emptySpaceItem10";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem10)).Location = new System.Drawing.Point(436, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem10)).Name = "emptySpaceItem10";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem10)).Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem10)).Size = new System.Drawing.Size(462, 30);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem10)).Text = "emptySpaceItem10";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem10)).TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem6)).CustomizationFormText = "emptySpaceItem6";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem6)).Location = new System.Drawing.Point(462, 44);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem6)).Name = "emptySpaceItem6";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem6)).Size = new System.Drawing.Size(436, 25);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem6)).Text = "emptySpaceItem6";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem6)).TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForPermissionHint
            // 
            this.ItemForPermissionHint.Control = this.PermissionHintLabel;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionHint)).CustomizationFormText = "layoutControlItem23";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionHint)).Location = new System.Drawing.Point(104, 30);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionHint)).MaxSize = new System.Drawing.Size(488, 14);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionHint)).MinSize = new System.Drawing.Size(358, 14);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionHint)).Name = "ItemForPermissionHint";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionHint)).Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionHint)).Size = new System.Drawing.Size(794, 14);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.ItemForPermissionHint)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionHint)).Text = "ItemForPermissionHint";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionHint)).TextLocation = DevExpress.Utils.Locations.Top;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionHint)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionHint)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPermissionHint)).TextVisible = false;
            // 
            // ProtectedItemsGroup
            // 
            ((DevExpress.XtraLayout.LayoutItemContainer)(this.ProtectedItemsGroup)).AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraLayout.LayoutItemContainer)(this.ProtectedItemsGroup)).AppearanceGroup.Options.UseBorderColor = true;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ProtectedItemsGroup)).CustomizationFormText = "ProtectedItemsGroup";
            ((DevExpress.XtraLayout.LayoutGroup)(this.ProtectedItemsGroup)).GroupBordersVisible = false;
            ((DevExpress.XtraLayout.Utils.BaseItemCollection)(this.ProtectedItemsGroup.Items)).AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForProtectionLabel,
            this.ItemForNoSave,
            this.ItemForPreventPrint,
            this.emptySpaceItem15});
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ProtectedItemsGroup)).Location = new System.Drawing.Point(0, 115);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ProtectedItemsGroup)).Name = "ProtectedItemsGroup";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ProtectedItemsGroup)).Size = new System.Drawing.Size(898, 30);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ProtectedItemsGroup)).Text = "ProtectedItemsGroup";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ProtectedItemsGroup)).TextVisible = false;
            // 
            // ItemForProtectionLabel
            // 
            this.ItemForProtectionLabel.Control = this.protectionLabel;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForProtectionLabel)).CustomizationFormText = "layoutControlItem24";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForProtectionLabel)).Location = new System.Drawing.Point(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForProtectionLabel)).Name = "ItemForProtectionLabel";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForProtectionLabel)).Size = new System.Drawing.Size(82, 30);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForProtectionLabel)).Text = "ItemForProtectionLabel";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForProtectionLabel)).TextLocation = DevExpress.Utils.Locations.Top;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForProtectionLabel)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForProtectionLabel)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForProtectionLabel)).TextVisible = false;
            // 
            // ItemForNoSave
            // 
            this.ItemForNoSave.Control = this.chkAllowSave;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNoSave)).CustomizationFormText = "layoutControlItem2";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNoSave)).Location = new System.Drawing.Point(82, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNoSave)).MaxSize = new System.Drawing.Size(92, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNoSave)).MinSize = new System.Drawing.Size(92, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNoSave)).Name = "ItemForNoSave";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNoSave)).Padding = new DevExpress.XtraLayout.Utils.Padding(12, 2, 2, 2);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNoSave)).Size = new System.Drawing.Size(92, 30);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.ItemForNoSave)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNoSave)).Text = "ItemForNoSave";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNoSave)).TextLocation = DevExpress.Utils.Locations.Top;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNoSave)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNoSave)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNoSave)).TextVisible = false;
            // 
            // ItemForPreventPrint
            // 
            this.ItemForPreventPrint.Control = this.chkAllowPrint;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPreventPrint)).CustomizationFormText = "layoutControlItem19";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPreventPrint)).Location = new System.Drawing.Point(174, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPreventPrint)).MaxSize = new System.Drawing.Size(144, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPreventPrint)).MinSize = new System.Drawing.Size(144, 24);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPreventPrint)).Name = "ItemForPreventPrint";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPreventPrint)).Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPreventPrint)).Size = new System.Drawing.Size(144, 30);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.ItemForPreventPrint)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPreventPrint)).Text = "ItemForPreventPrint";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPreventPrint)).TextLocation = DevExpress.Utils.Locations.Top;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPreventPrint)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPreventPrint)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForPreventPrint)).TextVisible = false;
            // 
            // emptySpaceItem15
            // 
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem15)).CustomizationFormText = "emptySpaceItem15";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem15)).Location = new System.Drawing.Point(318, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem15)).Name = "emptySpaceItem15";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem15)).Size = new System.Drawing.Size(580, 30);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem15)).Text = "emptySpaceItem15";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem15)).TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForAttributes
            // 
            this.ItemForAttributes.Control = this.AttributesLabel;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForAttributes)).CustomizationFormText = "ItemForAttributes";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForAttributes)).Location = new System.Drawing.Point(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForAttributes)).Name = "ItemForAttributes";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForAttributes)).Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForAttributes)).Size = new System.Drawing.Size(898, 26);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForAttributes)).Text = "ItemForAttributes";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForAttributes)).TextLocation = DevExpress.Utils.Locations.Top;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForAttributes)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForAttributes)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForAttributes)).TextVisible = false;
            // 
            // ItemForNamingConventions
            // 
            this.ItemForNamingConventions.Control = this.NamingConventionsLabel;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventions)).CustomizationFormText = "ItemForNamingConventions";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventions)).Location = new System.Drawing.Point(0, 276);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventions)).Name = "ItemForNamingConventions";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventions)).Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 4, 2);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventions)).Size = new System.Drawing.Size(181, 29);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventions)).Text = "ItemForNamingConventions";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventions)).TextLocation = DevExpress.Utils.Locations.Top;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventions)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventions)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventions)).TextVisible = false;
            // 
            // ItemForNamingConventionHelp
            // 
            this.ItemForNamingConventionHelp.Control = this.NamingHelpHyperLinkEdit;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventionHelp)).CustomizationFormText = "ItemForNamingConventionHelp";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventionHelp)).Location = new System.Drawing.Point(181, 276);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventionHelp)).Name = "ItemForNamingConventionHelp";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventionHelp)).Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventionHelp)).Size = new System.Drawing.Size(97, 29);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventionHelp)).Text = "ItemForNamingConventionHelp";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventionHelp)).TextLocation = DevExpress.Utils.Locations.Top;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventionHelp)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventionHelp)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.ItemForNamingConventionHelp)).TextVisible = false;
            // 
            // emptySpaceItem14
            // 
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem14)).CustomizationFormText = "emptySpaceItem14";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem14)).Location = new System.Drawing.Point(278, 276);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem14)).Name = "emptySpaceItem14";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem14)).Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem14)).Size = new System.Drawing.Size(620, 29);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem14)).Text = "emptySpaceItem14";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem14)).TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Control = this.LinePictureBox2;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).CustomizationFormText = "layoutControlItem27";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).Location = new System.Drawing.Point(0, 255);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).MaxSize = new System.Drawing.Size(0, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).MinSize = new System.Drawing.Size(101, 21);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).Name = "layoutControlItem27";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).Size = new System.Drawing.Size(898, 21);
            ((DevExpress.XtraLayout.LayoutControlItem)(this.layoutControlItem27)).SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).Text = "layoutControlItem27";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).TextLocation = DevExpress.Utils.Locations.Top;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem27)).TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem1)).CustomizationFormText = "emptySpaceItem1";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem1)).Location = new System.Drawing.Point(105, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem1)).Name = "emptySpaceItem1";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem1)).Size = new System.Drawing.Size(18, 144);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem1)).Text = "emptySpaceItem1";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem1)).TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem5)).CustomizationFormText = "layoutControlItem5";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem5)).Location = new System.Drawing.Point(41, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem5)).Name = "layoutControlItem5";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem5)).Size = new System.Drawing.Size(64, 30);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem5)).Text = "layoutControlItem5";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem5)).TextLocation = DevExpress.Utils.Locations.Top;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem5)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem5)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem5)).TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem5)).CustomizationFormText = "emptySpaceItem5";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem5)).Location = new System.Drawing.Point(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem5)).Name = "emptySpaceItem5";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem5)).Size = new System.Drawing.Size(41, 144);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem5)).Text = "emptySpaceItem5";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.emptySpaceItem5)).TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem6
            // 
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem6)).CustomizationFormText = "layoutControlItem6";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem6)).Location = new System.Drawing.Point(41, 30);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem6)).Name = "layoutControlItem6";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem6)).Size = new System.Drawing.Size(64, 30);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem6)).Text = "layoutControlItem6";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem6)).TextLocation = DevExpress.Utils.Locations.Top;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem6)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem6)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem6)).TextVisible = false;
            // 
            // layoutControlItem7
            // 
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem7)).CustomizationFormText = "layoutControlItem7";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem7)).Location = new System.Drawing.Point(41, 60);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem7)).Name = "layoutControlItem7";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem7)).Size = new System.Drawing.Size(64, 30);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem7)).Text = "layoutControlItem7";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem7)).TextLocation = DevExpress.Utils.Locations.Top;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem7)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem7)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem7)).TextVisible = false;
            // 
            // layoutControlItem8
            // 
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem8)).CustomizationFormText = "layoutControlItem8";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem8)).Location = new System.Drawing.Point(41, 90);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem8)).Name = "layoutControlItem8";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem8)).Size = new System.Drawing.Size(64, 54);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem8)).Text = "layoutControlItem8";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem8)).TextLocation = DevExpress.Utils.Locations.Top;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem8)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem8)).TextToControlDistance = 0;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem8)).TextVisible = false;
            // 
            // layoutControlGroup4
            // 
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlGroup4)).CustomizationFormText = "layoutControlGroup4";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlGroup4)).Location = new System.Drawing.Point(0, 124);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlGroup4)).Name = "layoutControlGroup4";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlGroup4)).Size = new System.Drawing.Size(345, 54);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlGroup4)).Text = "layoutControlGroup4";
            this.settingsErrorProvider.ContainerControl = this;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.txtBeforePublicationTitle;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem20)).CustomizationFormText = "Publication Title";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem20)).Location = new System.Drawing.Point(0, 50);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem20)).Name = "layoutControlItem12";
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem20)).Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem20)).Size = new System.Drawing.Size(308, 25);
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem20)).Text = "Publication:";
            this.layoutControlItem20.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem20)).TextLocation = DevExpress.Utils.Locations.Top;
            ((DevExpress.XtraLayout.BaseLayoutItem)(this.layoutControlItem20)).TextSize = new System.Drawing.Size(106, 20);
            // 
            // NewNametoolTipController
            // 
            this.newNametoolTipController.ImageIndex = 0;
            // 
            // uICustomFieldColumnBindingSource
            // 
            this.uICustomFieldColumnBindingSource.DataSource = typeof(UICustomFieldItem);
            // 
            // DistributionSettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.settingsControlLayout);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "DistributionSettingsView";
            this.Size = new System.Drawing.Size(900, 1462);
            this.Load += new System.EventHandler(this.DistributionSettingsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.settingsControlLayout)).EndInit();
            this.settingsControlLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldsTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredRepoCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICustomFieldItemListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueDateEditor.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueDateEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueOptionEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomFieldValueNumberEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsModifiedCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataTypeRepositoryEditItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CFLinePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LinePictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LinePictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LineSeparatorPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertMessageMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDistributionSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverrideAlertPreferenceCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFolderColumn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPublicationColumn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGroupColumn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFileColumn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExampleFolderHyperLinkEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NamingHelpHyperLinkEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsHelpLinkEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckExactMatch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UploadCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowSave.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupMembersCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceImageCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workspaceTypeImageColl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagecmbSavedDefaultValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkStorePdf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefault.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deditEffectiveDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deditEffectiveDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMappingColumn1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSendAlert.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertSubjectCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPermissions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAfterPublicationTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAfterGroupLookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertNoteCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAfterFolderNameLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAfterFileNameasPdf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBeforePublicationTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBeforeGroupLookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBeforeFolderNameLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBeforeFileNameasPdf.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomAlertSubjectTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemSettingsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDefaultButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLineSeparatorOne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NoSavedSetsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFormCompleteLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNoSettingsSaveButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSettingHelpLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptyItemNextToHelpLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SavedSetsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFillOutFormLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForValueSets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSaveButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSaveAsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForManageButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptyItemNextToManage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupItemForSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemUploadCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExchangeImageCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemExchangeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDestinationFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNameMatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSelectFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExampleFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptyItemForSavePDFCopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSavePdfCopyCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForLocalFilePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBrowseButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemGroupForNamingConventions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeGroupNameGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExchangeGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemforGroupSuffix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PublicationNameGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPublicationLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPublicationPrefix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPublicationExcelColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPublicationSuffix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NamingHeaderControlsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrefixLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExcelColumnLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SuffixLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputPDFNameGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOutputPdfSuffix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOutputPdfColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOutputPdfName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOutputPDF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateFolderControlsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCreateFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateGroupsContolGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCreateGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemGroupForAttributes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmptyItemBeforeSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlertControlsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertSubjectCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCustomAlertSubjectText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCustomAlertNoteText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertNoteCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertSubjectLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertNoteLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSendAlert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOverrideAlert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForImmdAlert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemforCFLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAlertsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCFGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForCFLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EffectiveDateItemsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEffectiveDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PermissionItemsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermissionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDelayPermissionsHint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermissionCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermissionsComboEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForGroupMembersCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPermissionHint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProtectedItemsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForProtectionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNoSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForPreventPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForAttributes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNamingConventions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForNamingConventionHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICustomFieldColumnBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
