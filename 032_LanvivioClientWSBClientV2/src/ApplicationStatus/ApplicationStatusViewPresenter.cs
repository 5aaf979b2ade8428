/*
 * Turns application-wide events into status-bar text for an IApplicationStatusView. The
 * constructor subscribes to CommonData events (workspace opened, progress bar, workspace list
 * refreshed, network status, current actions) and to the download manager's progress event. Two
 * fields hold the item count and byte size of the folder or workspace currently entered. They are
 * set when one is entered, cleared when the workspace list refreshes, and read whenever the
 * selection message is formatted. Download progress overwrites the login message area. That area
 * returns to user and connection text only when no download is running and a workspace opens or
 * the list refreshes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Client.WSBClientV2.ApplicationStatus
{
    public class ApplicationStatusViewPresenter : ClientPresenter
    {
        /// <summary>
        /// Set once in the constructor. It is used only through its setters.
        /// </summary>
        private readonly IApplicationStatusView m_applicationStatusView;

        /// <summary>
        /// Binary units: KB is 1024 bytes and MB is 1048576 bytes. showWorkspaceMessage uses them
        /// to scale sizes.
        /// </summary>
        private const long KB = 1024;

        private const long MB = KB * 1024;

        /// <summary>
        /// The current folder doc count.
        /// </summary>
        private int m_curFolderDocCount;

        /// <summary>
        /// Byte size of the entered folder, or the sum of a workspace's top-level folder sizes. It
        /// is zero after a workspace list refresh.
        /// </summary>
        private long m_curFolderSize;
        private Form m_parentWindow;

        public ApplicationStatusViewPresenter(IApplicationStatusView applicationStatusView) : base(applicationStatusView)
        {
            // Read once here. If it is null or not a MainForm, completion and failure popups are
            // skipped, and so is opening a finished download.
            m_parentWindow = MainForm.WSBMainForm;
            this.m_applicationStatusView = applicationStatusView;

            //EPM #940157 -Login Immediately after logout, Open link of previous download will not working.
            //Resolution - Subscribe OpenWorkspace event to reset ShowOpenLink flag.
            CommonData.Instance().OpenWorkspace += new System.EventHandler<WorkspaceEventArgs>(this.OnWorkspaceSelectionChanged);
            // These subscriptions are on singleton instances, so those instances keep a reference
            // to this presenter for as long as they live.
            CommonData.Instance().ShowProgressBar += this.OnShowProgressBar;

            CommonData.Instance().RefreshWorkspaceListComplete += this.OnWorkspaceListRefreshed;
            CommonData.Instance().NetworkStatusChange += this.OnNetworkStatusChange;
            CommonData.Instance().CurrentActionsChanged += this.OnCurrentActionsChanged;

            DownloadDocumentManager.Instance.DocumentProgressEvent += Instance_DocumentProgressEvent;
        }

        #region Methods

        /// <summary>
        /// Names whose base part has 40 or more characters keep their first 37 characters plus
        /// "...", then the extension. For example, a 45-character name with ".pdf" becomes 37
        /// characters + "..." + ".pdf". Null or empty input is returned unchanged. Any directory
        /// part is dropped, because only the base name and the extension are recombined.
        /// </summary>
        private string GetTruncatedDocumentName(string documentName)
        {
            string _documentName = documentName;
           
            if (!string.IsNullOrEmpty(documentName))
            {
                string documentNameWithoutExtension = LongPaths.Path.GetFileNameWithoutExtension(documentName);
                string docExtension = LongPaths.Path.GetExtension(documentName);

                if (!string.IsNullOrEmpty(documentNameWithoutExtension)
                   && documentNameWithoutExtension.Length >= 40)
                {
                   documentNameWithoutExtension = documentNameWithoutExtension.Substring(0, 37) + "...";
                }
                _documentName = documentNameWithoutExtension + docExtension;
            }
           return _documentName;
        }

        /// <summary>
        /// The cases are checked in order. Below 100 percent shows progress. Otherwise a non-empty
        /// download path means completed, and a non-empty error code means failed. At 100 percent
        /// with neither path nor error, only the tooltip is cleared. The tooltip is written last in
        /// every case where args has a document name.
        /// </summary>
        private void Instance_DocumentProgressEvent(DownloadManagerEventArgs args)
        {
            if (args != null && !string.IsNullOrEmpty(args.CurrentDocument))
            {
                var _documentName = GetTruncatedDocumentName(args.CurrentDocument);

                #region DOWNLOAD IN PROGRESS
                string curentDocTooltip = string.Empty;
                if (args.Percentage < 100)
                {
                    // A positive pending count selects the format that also shows how many
                    // documents remain. Both formats take the shortened name and the percentage.
                    if (args.PendingDocuments > 0)
                    {
                        m_applicationStatusView.LoginMessage = string.Format(Resources.ASV_Download_Multiple, _documentName, args.Percentage, args.PendingDocuments);
                        // The tooltip uses the untruncated name, so the full name stays visible on
                        // hover.
                        curentDocTooltip = string.Format(Resources.ASV_DownloadingTooltip, args.CurrentDocument);
                    }
                    else
                    {
                        m_applicationStatusView.LoginMessage = string.Format(Resources.ASV_Download_Single_File, _documentName, args.Percentage);
                        curentDocTooltip = string.Format(Resources.ASV_DownloadingTooltip, args.CurrentDocument);
                    }
                }
                #endregion
                
                #region DOWNLOAD COMPLETED
                else if (!string.IsNullOrEmpty(args.DocumentDownloadPath))
                {
                    m_applicationStatusView.LoginMessage = Resources.ASV_Download_Complete;
                    // The link stays visible until ResetLoginMessage hides it on the next
                    // workspace open or list refresh while no download is running.
                    m_applicationStatusView.ShowOpenLink = true;
                    curentDocTooltip = string.Empty;

                    if (m_parentWindow != null && m_parentWindow is MainForm)
                    {
                        string alertTitle = Resources.DL_Complete;                        
                        string alertMessage = string.Format(Resources.DL_Complete_File, LongPaths.Path.GetFileName(args.DocumentDownloadPath));

                        (m_parentWindow as MainForm).ShowBalloonMsg(alertTitle, alertMessage);

                        if (args.OpenDocument)
                        {
                            // Starting the downloaded file path hands it to the shell, which opens
                            // it with its associated application.
                            Process.Start(args.DocumentDownloadPath);
                        }
                    }
                }
                #endregion
                
                #region DOWNLOAD Failed
                else if (!string.IsNullOrEmpty(args.ErrorCode))
                {
                    curentDocTooltip = string.Empty;
                    if (m_parentWindow != null && m_parentWindow is MainForm)
                    {
                        // The failure text replaces the progress text only when the main form is
                        // available. Otherwise the last progress message remains.
                        m_applicationStatusView.LoginMessage = Resources.DL_Failed;

                        string popUpTitle = Resources.DL_Failed;
                        string popUpMessage = string.Format(Resources.DL_Failed_File, _documentName);

                        // The error code is used as a resource key to look up readable details.
                        string errorDetails = ILResources.GetString(args.ErrorCode);

                        (m_parentWindow as MainForm).ShowBalloonMsg(popUpTitle, popUpMessage);

                        // The balloon gets the short message. The message box appends the details
                        // after a blank line and blocks this handler until dismissed.
                        popUpMessage = popUpMessage + Environment.NewLine + Environment.NewLine + errorDetails;

                        MessageBox.Show(popUpMessage, popUpTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                #endregion
                m_applicationStatusView.LoginMessageTooltip = curentDocTooltip;
            }
        }

        /// <summary>
        /// The on work space tree changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnWorkspaceTreeChanged(object sender, TreeFocusChangedEventsArgs e)
        {
            // For a folder, the count is its number of children (0 if Children is null) and the
            // size is the folder's own size.
            IFolder f = e.SelectedBusinessObject as IFolder;
            if (f != null)
            {
                this.m_curFolderDocCount = f.Children != null ? f.Children.Length : 0;
                this.m_curFolderSize = f.Size;
            }
            else if (e.SelectedBusinessObject is IWorkspace)
            {
                // For a workspace, the count includes null entries but only non-null folders add
                // to the size. If the array is null, the previous totals are kept.
                IFolder[] tfolders = (e.SelectedBusinessObject as IWorkspace).getTopLevelFolders();
                if (tfolders != null)
                {
                    this.m_curFolderDocCount = tfolders.Length;
                    this.m_curFolderSize = 0;

                    foreach (IFolder folder in tfolders)
                    {
                        if (folder != null)
                        {
                            this.m_curFolderSize += folder.Size;
                        }
                    }
                }
            }

            // Entering a folder shows zero selected items against the new folder totals.
            this.showWorkspaceMessage(0, 0);
        }

        /// <summary>
        /// The on network status change.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnNetworkStatusChange(object sender, NetStatusChangeArg e)
        {
            // Without a user the previous login message is left in place.
            if (e == null || e.User == null)
            {
                return;
            }
            // Clears any download tooltip, since the message becomes connection text.
            m_applicationStatusView.LoginMessageTooltip = string.Empty;

            string user = e.User.Name;

            if (e.User.NetWorkStatus == NetWorkStatus.Offline)
            {
                m_applicationStatusView.LoginMessage = string.Format(CultureInfo.CurrentCulture, Resources.MVP_LoginOfflineMsg, user);
            }
            else
            {
                string connectedTo = e.User.ConnectedTo;
                m_applicationStatusView.LoginMessage = string.Format(CultureInfo.CurrentCulture, Resources.MVP_LoginOnlineMsg, connectedTo, user);
            }            
        }       

        private void ResetLoginMessage()
        {
            try
            {
                // Skipped while a download is running, so progress text is not overwritten. Any
                // exception is discarded, leaving the current text.
                if (!DownloadDocumentManager.Instance.IsDownloadInProgress && this.CurrentUser != null)
                {
                    string user = this.CurrentUser.Name;
                    if (this.CurrentUser.NetWorkStatus == NetWorkStatus.Offline)
                    {
                        m_applicationStatusView.LoginMessage = string.Format(CultureInfo.CurrentCulture, Resources.MVP_LoginOfflineMsg, user);
                    }
                    else
                    {
                        string connectedTo = this.CurrentUser.ConnectedTo;
                        m_applicationStatusView.LoginMessage = string.Format(CultureInfo.CurrentCulture, Resources.MVP_LoginOnlineMsg, connectedTo, user);
                    }
                    // Hides the Open link together with the message reset, so a link left from an
                    // earlier download does not stay after a workspace opens.
                    m_applicationStatusView.ShowOpenLink = false;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// With both totals at zero, ProcessSelectionsChange keeps the message empty until a folder
        /// or workspace is entered.
        /// </summary>
        private void OnWorkspaceListRefreshed(object sender, WorkspaceListEventArg e)
        {
            this.m_curFolderDocCount = 0;
            this.m_curFolderSize = 0;

            this.m_applicationStatusView.WorkSpaceMessage = string.Empty;

            ResetLoginMessage();
        }
        private void OnWorkspaceSelectionChanged(object sender, WorkspaceEventArgs e)
        {
            // A cancelled open leaves the totals and the messages untouched.
            if (e.Cancel)
            {
                return;
            }

            // The workspace is wrapped in tree-focus args so the tree handler's workspace branch
            // computes the totals.
            var ev = new TreeFocusChangedEventsArgs();
            ev.SelectedBusinessObject = e.CurrentWorkSpace;

            this.OnWorkspaceTreeChanged(this, ev);

            ResetLoginMessage();
        }

        /// <summary>
        /// The show work space message.
        /// </summary>
        /// <param name="selItems">
        /// The sel items.
        /// </param>
        /// <param name="selSize">
        /// The sel size.
        /// </param>
        private void showWorkspaceMessage(int selItems, long selSize)
        {
            // Examples: 500 stays "500" Bytes, 1536 becomes 1.5 KB, and 3145728 becomes 3 MB.
            // "#0.##" keeps at most two decimals and drops trailing zeros, so 1100 bytes shows as
            // "1.07" KB.
            string unit = Resources.Bytes;
            double size = selSize;
            if ((selSize >= KB) && (selSize < MB))
            {
                size = (double)selSize / KB;
                unit = Resources.KB;
            }
            else if (selSize >= MB)
            {
                size = (double)selSize / MB;
                unit = Resources.MB;
            }

            string sSize = string.Format(CultureInfo.CurrentCulture, "{0} {1}", size.ToString("#0.##", CultureInfo.CurrentCulture), unit);

            // The unit is reset before scaling the folder size, so the selection's unit does not
            // carry over.
            unit = Resources.Bytes;
            double curFSize = this.m_curFolderSize;
            if ((this.m_curFolderSize >= KB) && (this.m_curFolderSize < MB))
            {
                curFSize = (double)this.m_curFolderSize / KB;
                unit = Resources.KB;
            }
            else if (this.m_curFolderSize >= MB)
            {
                curFSize = (double)this.m_curFolderSize / MB;
                unit = Resources.MB;
            }

            string sCurFolderSize = string.Format(CultureInfo.CurrentCulture, "{0} {1}", curFSize.ToString("#0.##", CultureInfo.CurrentCulture), unit);


            // The format receives, in order, the selected count, the folder item count, the
            // selected size text and the folder size text.
            string msg = string.Format(CultureInfo.CurrentCulture, Resources.ASP_SelectedItems, selItems, this.m_curFolderDocCount, sSize, sCurFolderSize);
            m_applicationStatusView.WorkSpaceMessage = msg;
        }

        private void OnShowProgressBar(object sender, ProgressBarEventArgs pe)
        {
            m_applicationStatusView.ShowProgressBar = pe.Show;
        }
        /// <summary>
        /// The record current actions change.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnCurrentActionsChanged(object sender, EventArgs e)
        {
            // The reference check treats a selection that is exactly the tree's parent item as
            // entering that item. If SelectedItems is not a List, the cast gives null and the
            // selection path is taken.
            List<IBusinessObject> l = CommonData.Instance().SelectedItems as List<IBusinessObject>;
            if (l != null && l.Count == 1 && l[0] == CommonData.Instance().ParentItem)
            {
                // the feeded event args contains a selection of only 1 item = parentitem of the tree
                this.ProcessParentItemChange(CommonData.Instance().ParentItem);
            }
            else
            {
                this.ProcessSelectionsChange(CommonData.Instance().SelectedItems);
            }
        }

        /// <summary>
        /// Determine view display base on selected Items
        /// </summary>
        /// <param name="selectedItems">
        /// The selected items.
        /// </param>
        private void ProcessSelectionsChange(ICollection<IBusinessObject> selectedItems)
        {
            // Zero count and zero size mean nothing is entered, so an empty folder also clears the
            // message here.
            if (this.m_curFolderSize == 0 && this.m_curFolderDocCount == 0)
            {
                m_applicationStatusView.WorkSpaceMessage = string.Empty;
                return;
            }

            long selectedSize = 0;
            int selectedItem = 0;

            // Only folders and documents add bytes, but the count shown is the whole collection's
            // size.
            if (selectedItems != null && selectedItems.Count > 0)
            {
                foreach (IBusinessObject bo in selectedItems)
                {
                    if (bo is IFolder)
                    {
                        selectedSize += ((IFolder)bo).Size;
                    }
                    else if (bo is IDocument)
                    {
                        selectedSize += ((IDocument)bo).Size;
                    }
                }

                selectedItem = selectedItems.Count;
            }

            this.showWorkspaceMessage(selectedItem, selectedSize);
        }

        /// <summary>
        /// Display folder bar when enter a new folder or reload folder
        /// </summary>
        /// <param name="parentItem">
        /// The parent item.
        /// </param>
        private void ProcessParentItemChange(IBusinessObject parentItem)
        {
            // The same totals rule as OnWorkspaceTreeChanged: children count for a folder, and the
            // top-level folder count and summed size for a workspace.
            IFolder f = parentItem as IFolder;
            if (f != null)
            {
                // folder selected
                this.m_curFolderDocCount = f.Children != null ? f.Children.Length : 0;
                this.m_curFolderSize = f.Size;
            }
            else if (parentItem is IWorkspace)
            {
                // workspace selected
                IFolder[] tfolders = (parentItem as IWorkspace).getTopLevelFolders();
                if (tfolders != null)
                {
                    this.m_curFolderDocCount = tfolders.Length;
                    this.m_curFolderSize = 0;

                    foreach (IFolder folder in tfolders)
                    {
                        if (folder != null)
                        {
                            this.m_curFolderSize += folder.Size;
                        }
                    }
                }
            }

            this.showWorkspaceMessage(0, 0);
        }

        public string GetDefaultDownloadPath()
        {
            string downloadPath = string.Empty;
            // A path from preferences is returned without an existence check. Only the fallback is
            // checked, so the view checks again before opening it.
            if (this.CurrentUser != null)
            {
                UserPreferences userPref = this.CurrentUser.RetrieveUserOption();
                if (userPref != null && userPref.General != null)
                {
                    downloadPath = userPref.General.DownloadPath;
                }
            }

            if (string.IsNullOrEmpty(downloadPath))
            {
                downloadPath = CommonUtilities.GetDefaultDownloadPath();
                // A fallback folder that does not exist yields an empty string, which the view
                // treats as nothing to open.
                if(string.IsNullOrEmpty(downloadPath)|| !LongPaths.Directory.Exists(downloadPath))
                {
                    downloadPath = string.Empty;
                }
            }
            return downloadPath;
        }

        #endregion
    }
}
