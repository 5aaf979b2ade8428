/*
 * Event data pairing a command with a boolean status; there is only the default constructor, so
 * both values are set through properties.
 */
using System;

using Lanvivio.Common;

namespace Lanvivio.Client.ClientCommon
{
   public class MenuStatusEventArg : EventArgs
    {
       private CommandTypes commandName;
       private bool status;

       public CommandTypes CommandName {
           get { return commandName; }
           set{ commandName = value; }
       
       }

       public bool Status
       {
           get { return status; }
           set { status = value; }

       }


   
   
   }
}
