/*
 * Drives the wizard step where the columns of an import file are matched to participant fields.
 * Activate takes the current import task from the parent wizard presenter and fills the view with
 * its mapping fields and header names. Edits in the view go back to the task through
 * OnImportFieldChanged, and the view is refilled when the task is reported dirty. CanGoNext and
 * the Next button depend on m_hasErrors, which is set when any mapping field has an error code.
 * When no workspace is set, GoNext asks the server to start a bulk import before the wizard may
 * move on.
 */
using System;

namespace ParticipantManager.Presenters.BulkJob
{
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.BusinessObject.Interface.DataSource;
    using Lanvivio.Common.BusinessObject.PM;
    using Lanvivio.Common.Protocol.Remoting;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Client.ClientCommon;

    public class MatchFieldsTabPresenter : IBulkBasePresenter
    {
        /// <summary>
        /// The view must also implement IWizardTab, since every access to the parent wizard casts
        /// it; a view that doesn't would throw InvalidCastException.
        /// </summary>
        IMatchFieldsTab m_view;
        /// <summary>
        /// Set in Activate and null until then, so field edits made before the first activation are
        /// ignored.
        /// </summary>
        IImportTask m_iFile;
        bool m_hasErrors;

        public MatchFieldsTabPresenter(IMatchFieldsTab view)
        {
            m_view = view;
            m_view.ImportFieldChanged += new EventHandler<EventArgs>(OnImportFieldChanged);
            // Subscribing to the shared dirty-object event lets changes to the import task reach
            // this tab.
            DirtyObjectsRenderer.dirtyObjectHandler += new DirtyObjectEventHandler(OnDirtyObjectHandler);
        }

        #region IBulkBasePresenter Members

        public bool CanGoBack => true;

        public bool CanGoNext => !m_hasErrors;

        public void Activate()
        {
            m_iFile = ((IWizardTab)m_view).ParentView.Presenter.ImportFile;
            if (m_iFile != null)
            {
                showMappingFields(m_iFile.MappingFields, m_iFile.Headers);
            }
        }

        public bool GoNext()
        {
            // With no operation type nothing is started on the server and the step passes at once.
            if (((IWizardTab)m_view).ParentView.Presenter.OpType == OperationType.NONE) return true;

            // No bulk job on a inworkspace import
            if (((IWizardTab)m_view).ParentView.Presenter.Workspace == null)
            {
                // Without a workspace the import is started as a bulk job for the current user; a
                // non-success response keeps the wizard on this step.
                try
                {
                    Response response = AbstractController.m_instance.User.StartBulkImport().MainResponse;
                    if (response != Response.Success)
                    {
                        m_view.ShowNoChangesMessage();
                        return false;
                    }
                }
                catch (WSBCommunicationException wsx)
                {
                    ILCException.HandleException(wsx, LogMessageType.DEBUG);
                    // Error 001 keeps the wizard here. For 002 the user is prompted, and a
                    // workspace update is raised on a true answer. For 002 and any other code,
                    // control falls through to return true.
                    if (wsx.ErrorCode == "IL_PM_Batch_Import_001")
                    {
                        m_view.ShowError(wsx.ErrorCode);
                        return false;
                    }
                    else if(wsx.ErrorCode == "IL_PM_Batch_Import_002")
                    {
                        if (m_view.ShowWrkspcInQueError(wsx.ErrorCode))
                            CommonData.Instance().RaiseUpdateWorkspace(this, null);
                        
                    }
                    else 
                    {
                        m_view.ShowError(wsx.ErrorCode);
                    }
                }
                catch (UserCancelledException usrcx )
                {
                    // A user cancel is only logged at debug level and keeps the wizard on this
                    // step.
                    ILCLogging.HandleLogging(usrcx.Message, LogMessageType.DEBUG);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Determines whether the specified tab should be skipped
        /// </summary>
        /// <returns>Whether the tab should be skipped</returns>
        public bool Skip()
        {
            // do not skip from one view to another.
            return false;
        }
        #endregion

        void showMappingFields(MappingField[] fields, string[] headers)
        {
            // m_hasErrors is reset only when fields are supplied; with null fields the earlier
            // flag and Next state stay.
            if (fields != null)
            {
                m_hasErrors = false;

                IUIMappingField[] uiFields = new IUIMappingField[fields.Length];
                for (int i = 0; i < fields.Length; i++)
                {
                    if (!string.IsNullOrEmpty(fields[i].ErrorCode))
                    {
                        m_hasErrors = true;
                    }
                    uiFields[i] = new IUIMappingField(fields[i]);
                }
                m_view.MatchFields = uiFields;
                m_view.EnableNextBtn(!m_hasErrors);
            }

            if (headers != null && headers.Length > 0)
            {
                // An empty entry is put in front of the headers, so ["Name","Email"] becomes ["",
                // "Name", "Email"]; the view selects that first item when the list is set.
                string[] importFields = new string[headers.Length + 1];
                importFields[0] = string.Empty;
                for (int i = 0; i < headers.Length; i++)
                {
                    importFields[i + 1] = headers[i];
                }
                m_view.ImportFields = importFields;
            }
        }

        void OnDirtyObjectHandler(System.Collections.Generic.ICollection<IBusinessObject> bo)
        {
            foreach (IBusinessObject obj in bo)
            {
                IImportTask source = obj as IImportTask;
                // Repaints only for the same task instance and only while this tab is the current
                // one.
                if (source != null && source == m_iFile &&
                    ((IWizardTab)m_view).ParentView.CurrentTab == m_view)
                {
                    showMappingFields(m_iFile.MappingFields, m_iFile.Headers);
                }
            }
        }

        void OnImportFieldChanged(object sender, EventArgs e)
        {
            if (m_iFile != null)
            {
                // The edited list is read back and its MappingField objects are sent to the task
                // in the same order.
                IUIMappingField[] uiFields = m_view.MatchFields;
                if (uiFields != null)
                {
                    MappingField[] fields = new MappingField[uiFields.Length];
                    for (int i = 0; i < uiFields.Length; i++)
                    {
                        fields[i] = uiFields[i].MapField;
                    }
                    m_iFile.UpdateMappingFields(fields);
                }
            }
        }
    }
}
