namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    using System;

    /// <summary>
    /// Event data for a change of the user's view options.
    /// </summary>
    public class OptionChangedEventArgs : EventArgs
    {
        private bool showDeleted;

        public bool ShowDeleted
        {
            get
            {
                return this.showDeleted;
            }
            set
            {
                this.showDeleted = value;
            }
        }
    }
}
