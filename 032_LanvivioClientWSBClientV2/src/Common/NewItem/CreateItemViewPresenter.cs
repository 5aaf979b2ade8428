using System;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.WSBClientV2.Common.NewItem
{
    /// <summary>
    /// Answers the requests for a new folder or publication: asks the user for the name in the
    /// new item dialog, checks each typed name and creates the item in the workspace.
    /// </summary>
    public class CreateItemViewPresenter : WorkspacePresenter
    {
        private readonly ICreateItemView view;
        private NewItemArgs currentRequest;

        public CreateItemViewPresenter(ICreateItemView view)
            : base(view)
        {
            this.view = view;
            this.view.ProcessAction += new EventHandler<ActionEventArgs>(OnProcessAction);
            CommonData.Instance().RequestNewItem += new EventHandler<NewItemArgs>(OnRequestNewItem);
        }

        private void OnRequestNewItem(object sender, NewItemArgs e)
        {
            if (e == null || e.TargetWorkSpace == null || e.TargetItem == null)
            {
                return;
            }

            currentRequest = e;
            try
            {
                InputDetails input = view.GetUserInput(e.TargetWorkSpace.Indexed, e.ItemType, e.TargetWorkSpace.Indexed);
                if (input == null)
                {
                    return;
                }

                if (e.ItemType == NewItemType.Folder)
                {
                    CreateFolder(e.TargetWorkSpace, input.NewItemName, input.Indexed, e.TargetItem, e.InsideTarget);
                }
                else if (e.ItemType == NewItemType.PublicationFromDeskTop)
                {
                    CreateContentFromDeskTop(e.FileSystemContent, e.TargetWorkSpace, e.TargetItem, e.InsideTarget, input.NewItemName);
                }
                else
                {
                    CreatePublication(e.TargetWorkSpace, input.NewItemName, input.Indexed, e.TargetItem, e.InsideTarget);
                }
            }
            finally
            {
                currentRequest = null;
            }
        }

        private void OnProcessAction(object sender, ActionEventArgs e)
        {
            if (e.Command == Action.ValidateNewName && currentRequest != null)
            {
                IBusinessObject sibling = GetSibling(currentRequest);
                // Without an item beside the new one there is nothing the name can clash with.
                if (sibling != null)
                {
                    ProcessValidateRename(sibling, e.NewName, view.KeyDownCheck);
                }
            }
        }

        /// <summary>
        /// An existing item at the place of the new one: the target itself when the new item goes
        /// beside it, else the first child of the target.
        /// </summary>
        private static IBusinessObject GetSibling(NewItemArgs request)
        {
            if (!request.InsideTarget)
            {
                return request.TargetItem;
            }

            IContent[] children = null;
            if (request.TargetItem is IFolder)
            {
                children = (request.TargetItem as IFolder).Children;
            }
            else if (request.TargetItem is IWorkspace)
            {
                children = (request.TargetItem as IWorkspace).getTopLevelFolders();
            }
            return (children != null && children.Length > 0) ? children[0] as IBusinessObject : null;
        }

        protected override void ShowBubble(string message, string title)
        {
            view.ShowBubble(message, title);
        }

        protected override void KeyDownCheck(bool check)
        {
            view.KeyDownCheck = check;
        }
    }
}
