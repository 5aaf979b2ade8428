/*
 * Event data wrapping an array of business objects. UserItems returns the same array reference
 * that was passed to the constructor.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.ClientCommon
{
    public class UserItemsListEventArg : EventArgs
    {
        private IBusinessObject[] userItems;
        public IBusinessObject[] UserItems { get { return userItems; } }

        public UserItemsListEventArg(IBusinessObject[] userItems)
        {
            this.userItems = userItems;
        }

    }
}
