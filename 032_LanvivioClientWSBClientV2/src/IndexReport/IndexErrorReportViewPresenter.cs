/*
 * Turns an index error report into localized rows, shows them in the report view with the report's
 * folder, pub and attachment totals, and asks the workspace to cancel its index error changes when
 * the view returns false. Rows accumulate in a list owned by the presenter.
 */
using System;
using System.Collections;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.WSBClientV2.IndexReport
{
    public class IndexErrorReportViewPresenter : WorkspacePresenter
    {
        /// <summary>
        /// Rows handed to the view; created once in the constructor and appended to by each
        /// ShowIndexErrorReport call.
        /// </summary>
        private ArrayList m_indexErrorList;
        IWorkspace m_selectedWorkspace;
        IIndexErrorReportView m_view;

        public IndexErrorReportViewPresenter(IIndexErrorReportView indexErrorReportView, IWorkspace workspace)
            : base(indexErrorReportView)
        {
			m_view = indexErrorReportView;
			m_selectedWorkspace = workspace;
            
            m_indexErrorList = new ArrayList();
        }

        /// <summary>
        /// Each row gets its position in the report, counted from 0, and parentLine stays -1 for
        /// every row. The view's return value is passed back to the caller.
        /// </summary>
        public bool ShowIndexErrorReport(System.Windows.Forms.Control parent, IndexErrorReport report)
        {
            int count = 0;
            int parentLine = -1;
            
            // Generate index error list
            foreach (IndexError indexError in report)
            {
                string errCodeMsg = "";
                // Get localized error code
                try
                {
                    // An error code that is empty, or whose lookup yields empty text, falls back
                    // to the default resource code, as does a lookup that throws
                    // ArgumentNullException.
                    if (!String.IsNullOrEmpty(indexError.ErrorCode))
                    {
                        errCodeMsg = ILResources.GetString(indexError.ErrorCode);
                    }
                    // If error code string is blank, use default error code
                    if (String.IsNullOrEmpty(errCodeMsg))
                    {
                        errCodeMsg = ILResources.GetString("IL_2_13_099");
                    }
                }
                catch (ArgumentNullException)
                {
                    errCodeMsg = ILResources.GetString("IL_2_13_099");
                }

                m_indexErrorList.Add(new IndexErrorItem(indexError.OldName, indexError.NewName, errCodeMsg, indexError.ItemType,
                                                        count, parentLine));
                count++;
            }

            bool isOK = m_view.ShowReport(parent, m_indexErrorList, report.GetTotalFolders(), report.GetTotalPubs(), report.GetTotalAttachs());
            
            // A false result from the view is what causes the workspace's index error changes to
            // be cancelled.
            if (!isOK)
            {
                // Cancel adding errors to workspace report changes array
                m_selectedWorkspace.CancelIndexErrorChanges();
            }
			
            return isOK;
        }		

    }
}
