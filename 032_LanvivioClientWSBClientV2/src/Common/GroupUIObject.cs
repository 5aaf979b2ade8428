namespace Lanvivio.Client.WSBClientV2.Common
{
    using Lanvivio.Client.BaseUI;

    /// <summary>
    /// A workspace group shown in a list: its name and its type as text.
    /// </summary>
    public class GroupUIObject : IUIObject
    {
        private string groupName;
        private string groupType;

        public GroupUIObject()
        {
        }

        public GroupUIObject(string groupName, string groupType)
        {
            this.groupName = groupName;
            this.groupType = groupType;
        }

        public string GroupName
        {
            get { return this.groupName; }
            set { this.groupName = value; }
        }

        public string GroupType
        {
            get { return this.groupType; }
            set { this.groupType = value; }
        }
    }
}
