/*
 * Serializable action carrying an IFolder reference, alongside the ObjectId the constructor passes
 * to AbstractAction.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionItemActionUpdateFolder : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionItemActionUpdateFolder.
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionUpdateFolder(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Because the class is [Serializable], formatter serialization also walks this field, so
        /// the object assigned must be serializable too.
        /// </summary>
        private IFolder folder;
        public IFolder Folder
        {
            get { return folder; }
            set { folder = value; }
        }
    }
}
