/*
 * Links a SharePoint site view to a SharePointHelper built from the configured host name and the
 * current user's default network credentials. At construction it subscribes to a shared
 * site-content event and to the view's action event, and fills the view's site list. When site
 * content arrives with a drop request, each item is downloaded in turn. The collected IDs are then
 * written back onto the same event arguments. View actions either test a URL or switch servers,
 * and both report whether the URL is valid.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.SharePointCommunicator;
using Lanvivio.Client.SharePointCommunicator.Common;
using Lanvivio.Client.WSBClientV2.Common;

namespace Lanvivio.Client.WSBClientV2.SharePointSiteView
{
    public class SPSiteViewPresenter : WorkspacePresenter
    {
        ISPSiteView mView;
        SharePointHelper spManager;

        public SPSiteViewPresenter(ISPSiteView view):
            base(view)
        {
            mView = view;
            
            // spManager is assigned only after this subscription, which is why
            // OnProcessSiteContent checks it for null before downloading.
            CommonData.Instance().ProcessSiteContent += new EventHandler<EventArgs>(OnProcessSiteContent);
            mView.ProcessSPAction += new EventHandler<EventArgs>(OnProcessAction);

            spManager = new SharePointHelper(BusinessConfiguration.GetConfigurationValue("SharePointHostName"), System.Net.CredentialCache.DefaultNetworkCredentials);
            mView.SiteList = spManager.SiteList;
        }

        #region Private functionality to process site content

        /// <summary>
        /// The result goes back to the raiser through the drop request on e. Nothing is returned.
        /// </summary>
        public void OnProcessSiteContent(object sender, EventArgs e)
        {
            List<String> downloadedContentIds = new List<string>();

            // A null e or a missing drop request leaves DownloadedSiteContent untouched. Otherwise
            // it is always set, even to an empty list when spManager is null or there are no
            // items.
            if (e == null)
                return;

            IList<ListItem> siteContent = GetSiteContent(e);
            if (siteContent == null)
                return;

            if (spManager != null && siteContent.Count > 0)
            {
                foreach (ListItem item in siteContent)
                {
                    // IDs from every item are merged, and null or empty results are skipped. For
                    // example, items returning ["a"] and null give ["a"].
                    List<String> downloadedIDs = spManager.DownloadSiteContent(item);

                    if (downloadedIDs != null && downloadedIDs.Count > 0)
                        downloadedContentIds.AddRange(downloadedIDs);
                }
            }

            SetSiteContent(e, downloadedContentIds);
        }

        /// <summary>
        /// ActionEventArgs is tried first. If it has no site content, the tree drag-drop type is
        /// tried, and null is returned when neither supplies content.
        /// </summary>
        private IList<ListItem> GetSiteContent(EventArgs args)
        {
            ActionEventArgs actArgs = args as ActionEventArgs;
            if (actArgs != null)
            {
                if (actArgs.DropRequest != null && actArgs.DropRequest.SiteContent != null)
                    return actArgs.DropRequest.SiteContent;
            }

            Lanvivio.Client.WSBClientV2.WorkspaceTree.TreeDragDropEventArgs treeDropArgs = args as Lanvivio.Client.WSBClientV2.WorkspaceTree.TreeDragDropEventArgs;
            if (treeDropArgs != null)
            {
                if (treeDropArgs.DropRequest != null && treeDropArgs.DropRequest.SiteContent != null)
                    return treeDropArgs.DropRequest.SiteContent;
            }

            return null;
        }

        private void SetSiteContent(EventArgs args, List<String> downloadedContent)
        {
            ActionEventArgs actArgs = args as ActionEventArgs;
            if (actArgs != null)
            {
                if (actArgs.DropRequest != null)
                    actArgs.DropRequest.DownloadedSiteContent = downloadedContent;
            }

            Lanvivio.Client.WSBClientV2.WorkspaceTree.TreeDragDropEventArgs treeDropArgs = args as Lanvivio.Client.WSBClientV2.WorkspaceTree.TreeDragDropEventArgs;
            if (treeDropArgs != null)
            {
                if (treeDropArgs.DropRequest != null)
                    treeDropArgs.DropRequest.DownloadedSiteContent = downloadedContent;
            }
        }

        #endregion

        #region Private functionality to process actions on view

        private void OnProcessAction(object sender, EventArgs e)
        {
            // Commands other than these two are ignored.
            switch (mView.CurrentAction)
            { 
                case SharePointCommand.TestConnection:
                    mView.ValidURL = spManager.TestConnection(mView.NewURL);
                    break;
                case SharePointCommand.ChangeServer:
                    mView.ValidURL = spManager.ChangeServer(mView.NewURL);
                    // The site list is refreshed after a server change whatever ValidURL reports.
                    mView.SiteList = spManager.SiteList;
                    break;
            }
        }

        #endregion
    }
}
