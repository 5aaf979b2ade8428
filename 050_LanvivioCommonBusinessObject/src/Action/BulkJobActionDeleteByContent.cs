/*
 * A serializable action carrying a list of selected business objects for the handler to act on.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action {
    [Serializable]
    public class BulkJobActionDeleteByContent : AbstractAction {

        /// <summary>
        /// Stored by reference, so changes the caller makes to the list afterwards are visible
        /// here; null until set.
        /// </summary>
        private IList<IBusinessObject> selectedObjects;
        public BulkJobActionDeleteByContent(ObjectId id)
            : base(id) {
        }

        public IList<IBusinessObject> SelectedObjects {
            get { return selectedObjects; }
            set { selectedObjects = value; }
        }
    }
}
