/*
 * Event arguments that carry a list of business objects, such as removed or viewed rows. The
 * constructor and the setter keep the given list reference as is.
 */
using System.Collections.Generic;
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.FileDownloadWizard.Common
{
    public class SelectObjectArg : EventArgs
    {

        private List<IBusinessObject> m_selObjects = null;

        public SelectObjectArg(List<IBusinessObject> objs)
        {

            m_selObjects = objs;
        }

        public List<IBusinessObject> SelectedItems
        {

            get
            {

                return m_selObjects;
            }
            set
            {

                m_selObjects = value;
            }
        }
    }
}
