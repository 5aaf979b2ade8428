using System;
using Lanvivio.Common.BusinessObject.Interface;
namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform to check files exceeds maximum limit
    /// </summary>
    [Serializable]
    public class WorkspaceActionCheckFilesExceedsMaxLimit : AbstractAction
    {
         /// <summary>
         /// One string per file to be checked; the array is held as given, without copying.
         /// </summary>
         private string[] contentInfo;

         public WorkspaceActionCheckFilesExceedsMaxLimit(ObjectId id) : base(id)
        {}

        public string[] ContentInfo
        {
            get { return contentInfo; }
            set { contentInfo = value; }
        }

    }
}
