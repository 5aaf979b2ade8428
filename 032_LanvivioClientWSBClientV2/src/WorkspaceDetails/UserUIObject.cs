namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails
{
    using Lanvivio.Client.BaseUI;

    /// <summary>
    /// A user offered as document owner: the display name and the line shown in the list.
    /// </summary>
    public class UserUIObject : IUIObject
    {
        private string displayName;
        private string userInfo;

        public UserUIObject(string displayName, string userInfo)
        {
            this.displayName = displayName;
            this.userInfo = userInfo;
        }

        public string DisplayName
        {
            get { return this.displayName; }
        }

        public string UserInfo
        {
            get { return this.userInfo; }
        }
    }
}
