using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;


namespace Lanvivio.Client
{
    /// <summary>
    /// Interface that the client needs to implement n order to for the UX Library to provide it with real time updates
    /// </summary>
    public interface ClientCallback
    {
        /// <summary>
        ///  Client is called on this method with list of dirty objects
        /// </summary>
        /// <param name="dirtyObjects">List of dirty objects</param>
        void ProcessCallbackMessage(List<IBusinessObject> dirtyObjects);
    }
}
