/*
 * Copy-exchange wizard that also reports progress. The caller pushes in content, group, user,
 * business-process and exchange-setting lists, plus the group types and user role types, then
 * reads back the selected group type and role type. ProcessAction carries no data, so steps are
 * read from CurrentAction. The caller sets AllowCreate and the validity and error flags for groups
 * and users.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;

namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
    public interface ICopyExchangeWizardView : IView, IProgressNotificationView
    {
        bool ShowCopyExchangeWizardView();
        void ShowErrorMessage(string message);


        CopyExchangeWizardAction CurrentAction { get; }

        UIContentList FlatContentUIList
        {
            set;
        }
        UIContentList UIGroupList
        {
            set;
        }
        List<UIUserSelectionItem> UIUserList
        {
            set;
        }
        UIContentList UIBusinessProcessList
        {
            set;
        }
        event EventHandler<EventArgs> ProcessAction;

        bool AllowCreate
        {
            set;
        }

        WorkspaceCloningOptionType EditOptionType
        {
            set;
        }

        bool ShowGroupSelectionErrors
        {
            set;
        }

        bool ShowUserSelectionErrors
        {
            set;
        }

        ICollection<WorkspaceUserGroupType> ExchangeGroupTypes
        {
            set;
        }
        ICollection<WorkspaceUserRoleType> ExchangeUserRoleTypes
        {
            set;
        }

        WorkspaceUserGroupType SelectedExchangeGroupType
        {
            get;
        }
        WorkspaceUserRoleType SelectedExchangeUserRoleType
        {
            get;
        }

        /// <summary>
        /// AllGroupsSelected and AllUsersSelected are two-way, so both the view and the caller can
        /// change the select-all state.
        /// </summary>
        bool AllGroupsSelected
        {
            get;
            set;
        }
        bool AllUsersSelected
        {
            get;
            set;
        }

        bool UsersSelectionValid
        {
            set;
        }
        bool GroupsSelectionValid
        {
            set;
        }

        /// <summary>
        /// FilterUnAssignedItems can only be read, so only the view decides whether unassigned
        /// items are filtered.
        /// </summary>
        bool FilterUnAssignedItems { get; }

        List<UIExchangeSettingCloneItem> UIExchangeSettingsList
        {
            set;
        }

        bool ShowExchangeSettingsCopyStatus
        {
            set;
        }
    }

   
}
