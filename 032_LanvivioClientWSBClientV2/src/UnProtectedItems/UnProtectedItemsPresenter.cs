/*
 * Builds the tree shown by the unprotected-items view each time the CommonData singleton raises
 * LaunchUnProtectedItemsView. Each selected folder or document gets a new UIContentItem bound to
 * it. That item is placed under the item already bound to its parent or, failing that, under a
 * chain of ancestor folder items that GetHierarchy creates and binds. The top item of that chain
 * becomes a root of the returned list, and workspace user groups become roots directly. Parents
 * are found through bindings made earlier in the same pass, so items in one folder share one
 * parent item.
 */
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.UnProtectedItems;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using Lanvivio.Common.BusinessObject.Interface;


namespace Lanvivio.Client.WSBClientV2.UnProtectedItems
{
	public class UnProtectedItemsPresenter : Common.WorkspacePresenter
	{
		private IUnProtectedItemsView view;


		public UnProtectedItemsPresenter(IUnProtectedItemsView view)
			: base(view)
		{
			this.view = view;

			CommonData.Instance().LaunchUnProtectedItemsView += new System.EventHandler<SelectedItemsCancelEventArgs>(OnLaunchUnProtectedItemsView);
		}

		private void OnLaunchUnProtectedItemsView(object sender, System.EventArgs e)
		{
			this.UnbindAll();

			if((e as SelectedItemsCancelEventArgs) == null)
				return;

			view.FlatContentUIList = GetFlatContentUIList(((e as SelectedItemsCancelEventArgs).SelectedItems));

			// A false result from the view marks the event as cancelled, so whoever raised it can
			// read that back.
			if(!view.ShowUnProtectedItemsView())
				((e as SelectedItemsCancelEventArgs)).Cancel = true;
		}

		private UIContentList GetFlatContentUIList(IBusinessObject[] selectedObjects)
		{
			UIContentList flatContentUIList = new UIContentList();
			// A null selection yields an empty list rather than null.
			if (selectedObjects == null)
			{ 
				return flatContentUIList;
			}
			foreach (IBusinessObject selectedObject in selectedObjects)
			{
				// Objects that are neither folder, document nor user group are bound here but
				// never added to the list.
				Common.UIContentItem selectedUItem = new Common.UIContentItem(selectedObject);

				this.unbind(selectedObject);
				this.bind(selectedUItem, selectedObject);

				if (selectedObject is IFolder)
				{
					IFolder selectedFolder = (selectedObject as IFolder);
					// Found only when the parent was bound earlier in this pass, either as a
					// selected item or as an ancestor created by GetHierarchy.
					Common.UIContentItem hierarchyItem = (findUIObject(selectedFolder.Parent) as Common.UIContentItem);

					if (hierarchyItem != null)
					{
						if (hierarchyItem.Children == null)
							hierarchyItem.Children = new UIContentList();

						hierarchyItem.Children.Add(selectedUItem);
						this.unbind(selectedFolder);
						this.bind(selectedUItem, selectedFolder);
					}
					else
					{
						// Example: document D in folder B inside root folder A, nothing bound yet.
						// GetHierarchy creates items for B and A, nests A > B > D and returns A,
						// which is added once; a later document in B then finds B's item directly.
						UIContentItem hierarchyParentItem = GetHierarchy(selectedFolder.Parent, selectedUItem);
						if(hierarchyParentItem!=null && !flatContentUIList.Contains(hierarchyParentItem))
							flatContentUIList.Add(hierarchyParentItem);

						this.unbind(selectedFolder);
						this.bind (selectedUItem, selectedFolder);
					}
				}
				else if (selectedObject is IDocument)
				{
					IDocument selectedDocument = (selectedObject as IDocument);
					Common.UIContentItem hierarchyItem = (findUIObject(selectedDocument.Parent) as Common.UIContentItem);

					if (hierarchyItem != null)
					{
						if (hierarchyItem.Children == null)
							hierarchyItem.Children = new UIContentList();

						hierarchyItem.Children.Add(selectedUItem);
						this.unbind(selectedDocument);
						this.bind(selectedUItem, selectedDocument);
					}
					else
					{
						UIContentItem hierarchyParentItem = GetHierarchy(selectedDocument.Parent, selectedUItem);
						if(hierarchyParentItem!=null && !flatContentUIList.Contains(hierarchyParentItem))
							flatContentUIList.Add(hierarchyParentItem);

						this.unbind(selectedDocument);
						this.bind(selectedUItem ,selectedDocument);
					}
				}
				else if (selectedObject is IWorkspaceUserGroup)
				{
					IWorkspaceUserGroup selectedGroup = (selectedObject as IWorkspaceUserGroup);

					// Without group details the item keeps its default display type and type.
					if (selectedGroup.GroupDetails != null)
					{
						selectedUItem.DisplayType = (int)selectedGroup.GroupDetails.GroupType;
						selectedUItem.Type = "WorkspaceUserGroup";
					}
					flatContentUIList.Add(selectedUItem);
				}
			}
			return flatContentUIList;
		}

		/// <summary>
		/// Climbs from a parent folder towards the root, reusing or creating and binding an item
		/// per folder and nesting the item from the level below under it. It stops at a folder with
		/// no parent or at a non-folder parent and returns the topmost item reached. A starting
		/// parent that is not a folder returns currentItem unchanged, so that item becomes a root.
		/// </summary>
		private UIContentItem GetHierarchy(IBusinessObject selectedFolder, UIContentItem currentItem)
		{
			if (selectedFolder is IFolder)
			{
				IFolder parentFolder = (selectedFolder as IFolder);
				UIContentItem hItem = null;
				hItem = (findUIObject(parentFolder) as Common.UIContentItem);
				if (hItem == null)
				{
					hItem = new UIContentItem(parentFolder);
					this.unbind(parentFolder);
					this.bind(hItem, parentFolder);
				}
				if (currentItem != null)
				{
					if (hItem.Children == null)
						hItem.Children = new UIContentList();

					// The Contains check keeps repeated climbs through the same folder from adding
					// a child twice.
					if (hItem.Children != null && !hItem.Children.Contains(currentItem))
						hItem.Children.Add(currentItem);

					currentItem = hItem;
				}
				else
				{
					currentItem = hItem;
				}

				if (parentFolder.Parent == null)
					return currentItem;

				currentItem = GetHierarchy(parentFolder.Parent, currentItem);
			}
			return currentItem;
		}
	}
}
