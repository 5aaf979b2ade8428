/*
 * Sets up the user version of the bulk job wizard: the base constructor passes the workspace and
 * operation type to InitializeWizard, which sets the title and adds tabs in the order they will
 * appear. File selection and field matching always come first, and the result tabs depend on
 * whether a workspace was given.
 */
using System.Collections.Generic;
using System.Windows.Forms;


using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Client.ClientCommon;

using ParticipantManager.Presenters.BulkJob;
using ParticipantManager.Views.Properties;


namespace ParticipantManager.Views.BulkJob
{
    public partial class BulkUserJobWizard : BulkJobWizard
    {
        public BulkUserJobWizard(IWorkspace workspace, OperationType opType)
            : base(workspace, opType)
        {
        }

        protected override void InitializeWizard(IWorkspace workspace, OperationType opType)
        {
            // DELETE and CREATE have their own titles, and every other operation type uses the
            // sync title.
            Text = (opType == OperationType.DELETE) ? Resources.BJW_Title_Remove
                    : (opType == OperationType.CREATE) ? Resources.BJW_Title_Add : Resources.BJW_Title_Sync;

            IWizardTab tab = new SelectFileTab(this, ImportObjectTypes.Users);
            AddTab(tab);
            tab = new MatchFieldsTab(this);
            AddTab(tab);

            if (workspace != null)
            {
                tab = new GroupResultsTab(this, ImportObjectTypes.Users);
                AddTab(tab);
                tab = new MatchResultsTab(this);
                AddTab(tab);
            }
            else if (opType == OperationType.CREATE)
            {
                // Runs only when there is no workspace; for any other operation without a
                // workspace the wizard ends after field matching.
                tab = new MatchBulkResultsTab(this);
                AddTab(tab);
            }
        }
    }
}
