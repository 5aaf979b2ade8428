/*
 * Wraps a group name for display; it raises no change notification, and its setter only skips
 * equal strings before storing.
 */
using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    public class GroupUIObject : IUIObject
    {
        private string groupName;

        public string GroupName
        {
            get { return groupName; }
            set 
            {
                if (groupName == value) return;
                groupName = value; 
            }
        }

        public GroupUIObject(string groupName)
        {
            this.groupName = groupName;
        }
    }
}
