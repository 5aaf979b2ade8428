/*
 * Event data holding a skin name, set once by the constructor and read-only afterwards.
 */
using System;

namespace Lanvivio.Client.ClientCommon
{
    public class SkinEventArgs : EventArgs
    {
        string skinName;

        public string SkinName
        {
            get { return (skinName); }
        }

        public SkinEventArgs(string skinName)
        {
            this.skinName = skinName;
        }
    }
}
