using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.BaseUI.SetPathView
{
    /// <summary>
    /// SetPathPresenter and SetPathForm interaction
    /// methods and properties which will be accessed from SetPathForm.
    /// </summary>
    public interface ISetPathView : IView
    {
        /// <summary>
        /// Gets Presenter object.
        /// </summary>
        SetPathPresenter Presenter
        {
            // Getter only, so code holding the view can reach its presenter but cannot replace it.
            get;
        }

        /// <summary>
        /// Ask user for what he wants to do with current workspace when user click close button:
        /// we cannot close current workspace for database mode products without checkin all documents in it
        /// We cannot save current workspace if not in database mode
        /// </summary>
        /// <param name="workspace">current workspace</param>
        /// <param name="noCancelBtn">Flag to set cancel button, if true then cancel button will be hidden </param>
        /// <returns>user choices</returns>
        System.Windows.Forms.DialogResult PromptSaveWorkspace(IWorkspace workspace, bool noCancelBtn);


        /// <summary>
        ///   此方法以简单模式打开窗体  (This method opens form in simple mode).
        /// </summary>
        /// <param name="errorCode">当前网盘文件类型(Current file type).</param>
        /// <param name="folder">默认路径(Full path).</param>
        /// <param name="saveParam">是否记住选择(Remember choose or not).</param>
        /// <returns>True or false.正确完成返回true ;否则返回false．</returns>
        bool ShowHandleError(string errorCode, out string folder, out bool saveParam);

        /// <summary>
        /// 文件路径类型：
        /// <para>Double:上传/下载操作</para>
        /// <para>Single:离线下载</para>
        /// <para>None:设置/IL路径</para>
        /// </summary>
        SetPathView.PathType FormType { get; set; }
    }
}
