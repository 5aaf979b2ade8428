namespace Lanvivio.Client.WSBClientV2.Common.NewItem
{
    /// <summary>
    /// What the user entered in the new item dialog: the name and whether the item is indexed.
    /// </summary>
    public class InputDetails
    {
        private string newItemName;
        private bool indexed;

        public InputDetails(string newItemName, bool indexed)
        {
            this.newItemName = newItemName;
            this.indexed = indexed;
        }

        public string NewItemName
        {
            get { return this.newItemName; }
        }

        public bool Indexed
        {
            get { return this.indexed; }
        }
    }
}
