/*
 * Left-pads an index string with zeros to the digit count of the parent folder's child total; when
 * the parent's Children is null the index is returned as given.
 */
using Lanvivio.Platform.ObjectImpl;
using System;

namespace Lanvivio.Platform.X5.ObjectImpl
{
    [Serializable]
    public class X5IndexManager : AbstractIndexManager
    {
        public override string SetPadding(AbstractFolder parentFolder, string indexValue)
        {
            string paddedIndex = indexValue;

            if (parentFolder.Children != null)
            {
                int NumberOfDigits = 0;
                // For example, 12 children give a width of 2, so "3" becomes "03". An empty array
                // gives width 1. PadLeft never shortens a longer value.
                NumberOfDigits = parentFolder.Children.Length.ToString().Length;
                paddedIndex = indexValue.PadLeft(NumberOfDigits, '0');
            }

            return paddedIndex;
        }
    }
}
