/*
 * Answers the shared ShowFooterPreview request by loading the current workspace's footer data into
 * its view and showing that view. The subscription is made in the constructor and stays in place
 * until RemoveHandlers is called.
 */
using System;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;
using Res = Lanvivio.Common.ILResources.ILResources;
using WSBRes = Lanvivio.Client.WSBClientV2.Properties.Resources;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    public class FooterPreviewPresenter : BasePresenter
    {
        #region Data Members
        IFooterPreview footerView;
        #endregion

        #region Constructors
        public FooterPreviewPresenter(IFooterPreview footerView)
            : base(footerView)
        {
            this.footerView = footerView;
            CommonData.Instance().ShowFooterPreview += new EventHandler<EventArgs>(OnShowFooterPreview);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Detaches the CommonData event, for when the preview window is disposed.
        /// </summary>
        public void RemoveHandlers()
        {
            // Removing a newly created delegate works because delegates for the same method and
            // target compare equal.
            CommonData.Instance().ShowFooterPreview -= new EventHandler<EventArgs>(OnShowFooterPreview);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns quietly when there is no workspace or no footer data. The view is cleared first
        /// because its data setters append; images are then filled before text, which fixes their
        /// order in the preview. Only UserCancelledException is caught and handled here, so other
        /// exceptions propagate to whoever raised the event.
        /// </summary>
        private void OnShowFooterPreview(object sender, EventArgs e)
        {
            try
            {
                IWorkspace currentWorkspace = CommonData.Instance().CurrentWorkspace;
                if (currentWorkspace == null)
                {
                    return;
                }
                
                IFooterData footerData = currentWorkspace.GetFooterData();
                if(footerData == null)
                {
                    return;
                }

                footerView.ClearFooterData();
                footerView.FooterImageData = footerData.GetFooterImageData();
                footerView.FooterTextData = footerData.GetFooterTextData();

                if (footerView != null)
                {
                    footerView.ShowFooterPreview();
                }
            }
            catch (UserCancelledException ex)
            {
                ILCException.HandleException(ex);
            }
        }
        #endregion


    }

}
