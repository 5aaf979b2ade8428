/*
 * Builds the flat, ordered row list for the table-of-contents view of the selected workspace, then
 * passes it to the view together with a title and footer totals. ShowTOC fills a TOCTaskInfo and
 * runs retrieveData on the calling thread. getDataForTOC adds the workspace row and the top-level
 * folders, and FillDataSource recurses depth first through folder children. During the walk, every
 * row takes the running ListIndex as its ID, and the task info accumulates document counts and
 * byte totals. Rows point to their containing folder by ParentID, so the view can rebuild the
 * hierarchy from the flat list.
 */
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common;
using Lanvivio.Client.WSBClientV2.Common;
using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.TableOfContents
{
	public class TableOfContentsViewPresenter : WSBProgressNotificationPresenter
	{
		/// <summary>
		/// These hold the totals and list from the most recent ShowTOC call, copied back from the
		/// task info.
		/// </summary>
		private int documentCount = 0;
		private long documentsSize = 0;
		private int listIndex = 0;
		private ITableOfContentsView m_view;
		private ArrayList dataSource = new ArrayList();

		public TableOfContentsViewPresenter(ITableOfContentsView tableOfContentsView) : base(tableOfContentsView)
		{
			this.m_view = tableOfContentsView;
		}

		public void ShowTOC(Control parent)
		{
			// The menu state comes from the workspace's ArcEnabled flag and from whether the
			// effective-date and public/private checks return Success.
			this.m_view.SetMenuItemsStatus(WorkspacePresenter.SelectedWorkspace.ArcEnabled, WorkspacePresenter.SelectedWorkspace.IsEffectiveDateEnabled() == Response.Success, WorkspacePresenter.SelectedWorkspace.IsPublicPrivateEnabled() == Response.Success);

			TOCTaskInfo tocTaskInfo = new TOCTaskInfo();
			tocTaskInfo.Workspace = WorkspacePresenter.SelectedWorkspace;
			tocTaskInfo.Response = Response.Success;
			tocTaskInfo.DataSource = this.dataSource;
			tocTaskInfo.AutoEvent = new AutoResetEvent(false);

			// This runs synchronously, so every count below is final before the view is updated.
			this.retrieveData(tocTaskInfo);

			listIndex = tocTaskInfo.ListIndex;
			documentCount = tocTaskInfo.DocumentCount;
			documentsSize = tocTaskInfo.DocumentsSize;
			dataSource = tocTaskInfo.DataSource;

			this.m_view.DataSource = this.dataSource;
			this.m_view.SetTitle(WorkspacePresenter.SelectedWorkspace.DisplayName);
			// ListIndex is the zero-based ID of the last row added, so adding 1 gives the row
			// count including the workspace row. For example, a workspace with one folder holding
			// two documents produces IDs 0 to 3 and a footer value of 4.
			this.m_view.SetSummaryFooter(listIndex + 1, documentCount, documentsSize);
			this.m_view.ShowTOCForm(parent);
		}

		private void retrieveData(Object stateInfo)
		{
			if (null != stateInfo)
			{
				TOCTaskInfo taskInfo = stateInfo as TOCTaskInfo;
				this.getDataForTOC(taskInfo);
				if (null != taskInfo)
				{
					// Once the list is complete, the event is signalled so that anything waiting
					// on it is released.
					taskInfo.AutoEvent.Set();
				}
			}
		}

		private void getDataForTOC(TOCTaskInfo ti)
		{
			string exchangeType = WorkspacePresenter.GetExchangeType(ti.Workspace);

			// The root row takes the current ListIndex, 0 for a fresh task, as its ID and has -1
			// as its parent. It has no size, dates or status.
			ti.DataSource.Add(new TOCItem(ti.Workspace.DisplayName, "", null, null, null, null, exchangeType, null, null, ti.ListIndex, -1, false));

			IFolder[] topLevelFolders = (ti.Workspace.getTopLevelFolders() as IFolder[]);
			if (topLevelFolders == null)
			{
				ILCLogging.HandleLogging("getTopLevelFolders returned null for " + ti.Workspace.DisplayName, Lanvivio.Common.Utilities.LogMessageType._ERROR, LogMessagePriority._ONE);
				return;
			}
			for (int i = 0; i < topLevelFolders.Length; i++)
			{
				// The index is advanced before each add, so IDs are consecutive and the first
				// folder gets 1.
				ti.ListIndex++;
				string strActionString = ChangeStatusLocalised.GetLocalisedActionString((Lanvivio.Common.ChangeStatus)topLevelFolders[i].DisplayStatus);
				ti.DataSource.Add(new TOCItem(topLevelFolders[i].DisplayName, topLevelFolders[i].Indexer.Index, topLevelFolders[i].Size, topLevelFolders[i].LastUpdatedDate, strActionString, (Lanvivio.Common.ChangeStatus)topLevelFolders[i].DisplayStatus, topLevelFolders[i].DisplayType, topLevelFolders[i].EffectiveDate, (topLevelFolders[i].Declaration), ti.ListIndex, 0, false));

				// The folder's own ID becomes the parent ID for everything inside it.
				FillDataSource(ti, topLevelFolders[i], ti.ListIndex);
			}
		}

		public static void FillDataSource(TOCTaskInfo ti, IFolder folder, int pid)
		{
			if (folder == null)
				return;

			// A document can show the Private declaration only if the workspace exists, is
			// ARC-enabled and passes the public/private check. This is evaluated on every call.
			bool isPublicPrivateEnabled = (ti.Workspace != null && ti.Workspace.ArcEnabled && ti.Workspace.IsPublicPrivateEnabled() == Response.Success);
			PubsDeclaration? privateDeclaration = PubsDeclaration.Private;

			IContent[] folderChildren = folder.Children;
			if (folderChildren == null)
				return;
			if (folderChildren.Length > 0)
			{
				foreach (IContent content in folderChildren)
				{
					if (content is IFolder)
					{
						IFolder iFolder = (content as IFolder);
						ti.ListIndex++;
						string strActionString = ChangeStatusLocalised.GetLocalisedActionString((Lanvivio.Common.ChangeStatus)iFolder.DisplayStatus);
						ti.DataSource.Add(new TOCItem(iFolder.DisplayName, iFolder.Indexer.Index, iFolder.Size, iFolder.LastUpdatedDate, strActionString, (Lanvivio.Common.ChangeStatus)iFolder.DisplayStatus, iFolder.DisplayType, iFolder.EffectiveDate, iFolder.Declaration, ti.ListIndex, pid, false));

						// Because this recursion is depth first, a subfolder's descendants take
						// the IDs immediately after it, before its next sibling.
						FillDataSource(ti, iFolder, ti.ListIndex);
					}
					if (content is IDocument)
					{
						IDocument iDoc = (content as IDocument);
						ti.ListIndex++;
						// Only documents count toward DocumentCount and DocumentsSize. Folder
						// sizes appear on their own rows but are never added to the totals.
						ti.DocumentCount++;
						ti.DocumentsSize += iDoc.Size;
						string strActionString = ChangeStatusLocalised.GetLocalisedActionString((Lanvivio.Common.ChangeStatus)iDoc.DisplayStatus);
						// The Declaration is Private only when the feature is enabled and the
						// document is private, and null otherwise. IsPrivate is passed through in
						// either case.
						ti.DataSource.Add(new TOCItem(iDoc.DisplayName, iDoc.Indexer.Index, iDoc.Size, iDoc.LastUpdatedDate, strActionString, (Lanvivio.Common.ChangeStatus)iDoc.DisplayStatus, iDoc.DisplayType, iDoc.EffectiveDate, isPublicPrivateEnabled && iDoc.IsPrivate ? privateDeclaration : null, ti.ListIndex, pid, iDoc.IsPrivate));
					}
				}
			}
		}
	}

	/// <summary>
	/// Mutable state passed by reference through the whole walk, so every recursion level updates
	/// the same index, totals and list.
	/// </summary>
	public class TOCTaskInfo
	{
		private AutoResetEvent autoEvent;
		private ArrayList dataSource;
		private int documentCount;
		private long documentsSize;
		private int itemCount;
		private int listIndex;
		private Response response;
		private IWorkspace workspace;

		public int ListIndex { get { return this.listIndex; } set { this.listIndex = value; } }
		public int ItemCount { get { return this.itemCount; } set { this.itemCount = value; } }
		public int DocumentCount { get { return this.documentCount; } set { this.documentCount = value; } }
		public long DocumentsSize { get { return this.documentsSize; } set { this.documentsSize = value; } }
		public ArrayList DataSource { get { return this.dataSource; } set { this.dataSource = value; } }
		public AutoResetEvent AutoEvent { get { return this.autoEvent; } set { this.autoEvent = value; } }
		public IWorkspace Workspace { get { return this.workspace; } set { this.workspace = value; } }
		public Response Response { get { return this.response; } set { this.response = value; } }
	}
}
