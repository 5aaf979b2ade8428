/*
 * Event data carrying an optional new name; the parameterless constructor leaves NewName null, and
 * either constructor lets it be set later.
 */
using System;

namespace Lanvivio.Client.FileSplit.UI.Common.EventArgClasses
{
    public class DistributionActionEventArgs : EventArgs
    {
        private string newName;

        public string NewName
        {
            get { return newName; }
            set { newName = value; }
        }

        public DistributionActionEventArgs()
        {
        }

        public DistributionActionEventArgs(string newName)
        {
            this.newName = newName;
        }
    }
}
