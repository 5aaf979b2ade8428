namespace Lanvivio.Client.WSBClientV2.IndexReport
{
    /// <summary>
    /// One line of the index error report: an item renamed to comply with the indexing rule.
    /// ID and ParentID are the key fields the report tree links its lines by.
    /// </summary>
    public class IndexErrorItem
    {
        private string oldName;
        private string newName;
        private string reason;
        private string itemType;
        private int id;
        private int parentId;

        public IndexErrorItem(string oldName, string newName, string reason, string itemType, int id, int parentId)
        {
            this.oldName = oldName;
            this.newName = newName;
            this.reason = reason;
            this.itemType = itemType;
            this.id = id;
            this.parentId = parentId;
        }

        public string OldName
        {
            get { return this.oldName; }
        }

        public string NewName
        {
            get { return this.newName; }
        }

        public string Reason
        {
            get { return this.reason; }
        }

        public string ItemType
        {
            get { return this.itemType; }
        }

        public int ID
        {
            get { return this.id; }
        }

        public int ParentID
        {
            get { return this.parentId; }
        }
    }
}
