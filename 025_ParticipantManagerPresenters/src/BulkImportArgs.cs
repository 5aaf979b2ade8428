/*
 * Event argument carrying the OperationType of a bulk import; the value is set by the constructor
 * and can be changed later through ImportType.
 */
using System;
using Lanvivio.Common;

namespace ParticipantManager.Presenters
{
    public class BulkImportArgs : EventArgs
    {
        OperationType m_importType;

        public BulkImportArgs(OperationType type)
        {
            m_importType = type;
        }

        public OperationType ImportType
        {
            get{return m_importType;}
            set{m_importType = value;}
        }
    }
}
