/*
 * Pairs a column's text before and after mapping with an optional mapping column name and an error
 * code. These are serializable string properties, and the constructor leaves them null.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.FileSplit
{
    /// <summary>
    /// This class is to mapp two document properties
    /// </summary>
    [Serializable]
    public class MappingColumn
    {
        #region Member Variable

        private string useMapingColumn;
        private string beforeMappingColumnText;
        private string afterMappingColumnText;
        /// <summary>
        /// ErrorCode is only stored here. Nothing in this class sets it or checks the mapping
        /// texts, so any validation result has to be written by the caller.
        /// </summary>
        private string errorCode;
        #endregion

        /// <summary>
        /// Public Construction
        /// </summary>
        #region public MappingColumn()

        public MappingColumn()
        { 
        
        }
        #endregion

        #region Member Properties

        public string UseMapingColumn
        {
            get { return useMapingColumn; }
            set { useMapingColumn = value; }
        }
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }
        public string BeforeMappingColumnText
        {
            get { return beforeMappingColumnText; }
            set { beforeMappingColumnText = value; }
        }
        public string AfterMappingColumnText
        {
            get { return afterMappingColumnText; }
            set { afterMappingColumnText = value; }
        }
        #endregion
    }
   
}
