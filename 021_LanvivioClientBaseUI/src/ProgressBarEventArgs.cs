/*
 * Event data with a single settable flag, Show, which is given at construction and can be changed
 * afterwards.
 */
using System;

namespace Lanvivio.Client.BaseUI
{
    public class ProgressBarEventArgs : System.EventArgs
    {
      private bool show;

      public  ProgressBarEventArgs(bool show)
      {
            this.show = show;
      }

      public bool Show
      {
        get { return show; }
        set { show = value; }
      }
        
    }
}
