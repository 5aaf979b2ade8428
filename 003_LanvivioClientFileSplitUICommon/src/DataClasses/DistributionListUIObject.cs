/*
 * Extends the base distribution fields with a status text and a size for list rows. Both setters
 * skip equal values and then raise a notification carrying the lowercase names "status" and
 * "size".
 */
using Lanvivio.Client.BaseUI;
using System;

namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    [Serializable]
    public class DistributionListUIObject : BaseDistributionUIObject
    {
        private int size;
        private string status;
        public string Status
        {
            get { return status; }
            set 
            {
                if (status == value) return;
                status = value;
                FirePropertyChanged("status");
            }
        }

        public int Size
        {
            get { return size; }
            set 
            {
                if (size == value) return;
                size = value;
                FirePropertyChanged("size");
            }
        }
    }
}
