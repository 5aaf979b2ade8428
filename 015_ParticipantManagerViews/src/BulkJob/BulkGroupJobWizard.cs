using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;

using ParticipantManager.Presenters.BulkJob;
using ParticipantManager.Views.Properties;

namespace ParticipantManager.Views.BulkJob
{
    /// <summary>
    /// Wizard that imports the workspace groups from a file: select the file, match its fields,
    /// then review the groups found.
    /// </summary>
    public class BulkGroupJobWizard : BulkJobWizard
    {
        public BulkGroupJobWizard(IWorkspace workspace, OperationType opType)
            : base(workspace, opType)
        {
        }

        protected override void InitializeWizard(IWorkspace workspace, OperationType opType)
        {
            Text = (opType == OperationType.DELETE) ? Resources.BJGW_Title_Remove
                    : (opType == OperationType.CREATE) ? Resources.BJGW_Title_Add : Resources.BJGW_Title_Sync;

            IWizardTab tab = new SelectFileTab(this, ImportObjectTypes.Groups);
            AddTab(tab);
            tab = new MatchFieldsTab(this);
            AddTab(tab);
            tab = new GroupResultsTab(this, ImportObjectTypes.Groups);
            AddTab(tab);
        }
    }
}
