using System;
using System.Collections.Generic;

namespace Lanvivio.Client.SharePointCommunicator.Common
{
    /// <summary>
    /// Sites, folders or documents of a SharePoint site, in the order they were read.
    /// </summary>
    [Serializable]
    public class UISiteContentList : List<ListItem>
    {
    }
}
