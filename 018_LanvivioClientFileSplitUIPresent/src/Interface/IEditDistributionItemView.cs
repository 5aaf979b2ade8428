/*
 * View contract for editing distribution items, with progress reporting from
 * IProgressNotificationView. The presenter fills the distribution, type, workspace and group
 * lists, reads CurrentItem and CurrentItems back, and starts editing through
 * StartEditDistributionItem.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.FileSplit.UI.Interface
{
    public interface IEditDistributionItemView : IProgressNotificationView
    {
        event EventHandler<EventArgs> ProcessAction;

        DistributionAction CurrentAction { get; }

        DistributionUIObject CurrentDistribution { set; }

        DistributionType CurrentDistributionType { set; }

        DistributionItemUIObject CurrentItem { get; set; }

        BindingList<DistributionItemUIObject> CurrentItems { get; set; }

        /// <summary>
        /// Readable and writable, so field values edited in the bound list reach the presenter.
        /// </summary>
        BindingList<TemplateFieldValueUIObject> TemplateFieldValueItems { get; set; }

        ICollection<WorkspaceUIObject> WorkspacesList { set; }

        ICollection<GroupUIObject> GroupList { set; }

        void StartEditDistributionItem(DistributionItemUIObject editItem);

        void ShowUniqueIdentifierErrorMessage(string errorMessage);
    }
}
