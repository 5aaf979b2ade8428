using System;
using System.Security.Permissions;

namespace PlatformFileSplit.ObjectImpl
{
    /// <summary>
    /// This struct is to hold folder details like folder Id and isNewlyCreated.
    /// </summary>
    [Serializable()]
    public struct FolderDetails
    {
        /// <summary>
        /// Id of the folder
        /// </summary>
        public string Id;

        /// <summary>
        /// isNewlyCreated to check for newly created folders.
        /// </summary>
        public Boolean IsNewlyCreated;
    }
}
