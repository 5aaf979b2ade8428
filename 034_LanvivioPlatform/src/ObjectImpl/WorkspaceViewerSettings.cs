/*
 * Holds document-viewer options as booleans and decodes them from an integer bit mask. A caller
 * sets BitMask and then calls ProcessBitMask, which converts it to a binary string of at least
 * eight characters and reads one flag per fixed character position.
 * DefaultInILViewerForProtectedOnly is not among the decoded flags.
 */
using System;

namespace Lanvivio.Platform.ObjectImpl
{
    public class WorkspaceViewerSettings
    {
        public bool ILViewerEnabled { get; set; }

        public bool DefaultInILViewer { get; set; }

        public bool DefaultInILViewerForProtectedOnly { get; set; }

        public bool ForceProtectedInILViewer { get; set; }

        public bool ForceAllInILViewer { get; set; }

        public bool AllowManagersAccessOriginalFile { get; set; }

        public bool AllowOnlyManagersAccessOriginalFileIfConversionFail { get; set; }

        public bool AllowAllUsersAccessOriginalFileIfConversionFail { get; set; }

        public bool AllowProtectedFileViewInAcrobat { get; set; }

        /// <summary>
        /// Raw flag value; it has no effect on the booleans until ProcessBitMask is called.
        /// </summary>
        public int BitMask { get; set; }

        /// <summary>
        /// Every flag starts false and BitMask starts at 0.
        /// </summary>
        public WorkspaceViewerSettings()
        {
            BitMask = 0;
            ILViewerEnabled = false;
            DefaultInILViewer = false;
            DefaultInILViewerForProtectedOnly = false;
            ForceProtectedInILViewer = false;
            ForceAllInILViewer = false;
            AllowManagersAccessOriginalFile = false;
            AllowOnlyManagersAccessOriginalFileIfConversionFail = false;
            AllowAllUsersAccessOriginalFileIfConversionFail = false;
            AllowProtectedFileViewInAcrobat = false;
        }

        public void ProcessBitMask()
        {
            string binaryValue = IntegerToBinary(BitMask);
            if (!String.IsNullOrEmpty(binaryValue))
            {
                // Index 7 is the lowest bit (value 1) and index 0 is the bit with value 128.
                // Example: BitMask 5 gives "00000101", so ILViewerEnabled and
                // ForceProtectedInILViewer are true and the other six are false.
                ILViewerEnabled = binaryValue[7] == '1' ? true : false;
                DefaultInILViewer = binaryValue[6] == '1' ? true : false;
                ForceProtectedInILViewer = binaryValue[5] == '1' ? true : false;
                ForceAllInILViewer = binaryValue[4] == '1' ? true : false;
                AllowManagersAccessOriginalFile = binaryValue[3] == '1' ? true : false;
                AllowOnlyManagersAccessOriginalFileIfConversionFail = binaryValue[2] == '1' ? true : false;
                AllowAllUsersAccessOriginalFileIfConversionFail = binaryValue[1] == '1' ? true : false;
                AllowProtectedFileViewInAcrobat = binaryValue[0] == '1' ? true : false;
            }
            else
            {
                ILViewerEnabled = false;
                DefaultInILViewer = false;
                ForceProtectedInILViewer = false;
                ForceAllInILViewer = false;
                AllowManagersAccessOriginalFile = false;
                AllowOnlyManagersAccessOriginalFileIfConversionFail = false;
                AllowAllUsersAccessOriginalFileIfConversionFail = false;
                AllowProtectedFileViewInAcrobat = false;
            }
        }

        /// <summary>
        /// Builds most-significant bit first, then left-pads to 8 characters. Values above 255
        /// yield more than 8 characters and the fixed indexes then read the high bits; negative
        /// values give a string of '0's because the loop only runs for positive values.
        /// </summary>
        private string IntegerToBinary(int value)
        {

            string BinaryValue = "";
            // Each pass prepends the lowest bit and halves the value. Example: 6 gives "0", then 3
            // gives "10", then 1 gives "110", which padding turns into "00000110".
            for (; value > 0; value /= 2)
            {

                if ((value % 2) == 0)
                {
                    BinaryValue = "0" + BinaryValue;
                }
                else
                {
                    BinaryValue = "1" + BinaryValue;
                    value -= 1;
                }
            }

            if (BinaryValue.Length < 8)
            {
                // Prepends '0' until the string is exactly eight characters, so an input of 0
                // returns "00000000" rather than an empty string.
                for (; BinaryValue.Length != 8; BinaryValue = "0" + BinaryValue)
                {
                }
            }

            return BinaryValue;
        }
    }
}
