/*
 * Index manager for the Arc platform whose padding step hands back the index value unchanged.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.WSBException;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    [Serializable]
    public class ArcIndexManager : AbstractIndexManager
    {
        
        /// <summary>
        /// The parent folder is ignored, so an index such as "7" comes back as "7" without any
        /// padding.
        /// </summary>
        public override string SetPadding(AbstractFolder parentFolder, string indexValue)
        {
            return indexValue;
        }
    }
}
