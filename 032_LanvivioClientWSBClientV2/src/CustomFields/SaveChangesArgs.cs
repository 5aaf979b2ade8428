namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    using System;

    /// <summary>
    /// Asks the presenter to save the custom field changes. IsChangesSaved is set to false by a
    /// handler when the changes could not be saved.
    /// </summary>
    public class SaveChangesArgs : EventArgs
    {
        private bool isChangesSaved;

        public SaveChangesArgs(bool isChangesSaved)
        {
            this.isChangesSaved = isChangesSaved;
        }

        public bool IsChangesSaved
        {
            get
            {
                return this.isChangesSaved;
            }
            set
            {
                this.isChangesSaved = value;
            }
        }
    }
}
