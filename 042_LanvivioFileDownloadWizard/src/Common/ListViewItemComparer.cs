using System;
using System.Collections;
using System.Windows.Forms;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.FileDownloadWizard.Common
{
    /// <summary>
    /// Compares list view items by column.
    /// </summary>
    internal class ListViewItemComparer : IComparer
    {

        private int _m_col = 0;
        private SortOrder _m_sortOrder = SortOrder.Ascending;
        private bool _m_customSort = true;

        /// <summary>
        /// Plain sort: column 0 ascending, with no tie-break.
        /// </summary>
        public ListViewItemComparer()
        {

            _m_customSort = false;
            _m_col = 0;
            _m_sortOrder = SortOrder.Ascending;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="column">a first sort column index, if the values are the same, index we will check th second column , etc</param>
        /// <param name="order"></param>
        public ListViewItemComparer(int column, SortOrder order)
        {

            // Custom sort adds the index/name tie-break when sorting by column 0.
            _m_customSort = true;
            _m_col = column;
            _m_sortOrder = order;
        }

        /// <summary>
        /// compare order (ascending/descending)
        /// </summary>
        public SortOrder SortOrder
        {

            get { return _m_sortOrder; }
            set { _m_sortOrder = value; }
        }

        /// <summary>
        /// first sort column
        /// </summary>
        public int Column
        {

            get { return _m_col; }
            set { _m_col = value; }
        }

        /// <summary>
        /// flag indicates custom sort
        /// </summary>
        public bool CustomSort
        {

            get { return _m_customSort; }
            set { _m_customSort = value; }
        }

        #region IComparer Members

        /// <summary>
        /// public int Compare( object x, object y ) 
        /// Compares two list view items by the sort column; returns more than zero
        /// if x goes after y, less than zero if x goes before y, and 
        /// zero if both are equal
        /// </summary>
        public int Compare(object x, object y)
        {

            ListViewItem itemX = x as ListViewItem;
            ListViewItem itemY = y as ListViewItem;
            // Anything that is not a ListViewItem compares equal.
            if (itemX == null || itemY == null) return 0;

            // A column outside the item's subitems leaves the order unchanged.
            if (_m_col < 0 || _m_col >= itemX.SubItems.Count) return 0;

            int lSortResult = 0;
            // call a routine for a first sort column
            lSortResult = sortColumn(_m_col, itemX.SubItems[_m_col].Text, itemY.SubItems[_m_col].Text);
            // if it is a custom sort, call a routine for a subsequent sort columns
            if (_m_customSort && _m_col == 0 && lSortResult == 0)
            {

                // On a tie in column 0, the index column (4) decides, then the name column (5).
                lSortResult = sortColumn(4, itemX.SubItems[4].Text, itemY.SubItems[4].Text);
                if (lSortResult == 0)
                {

                    lSortResult = sortColumn(5, itemX.SubItems[5].Text, itemY.SubItems[5].Text);
                }
            }

            // reverse the sort if descending 
            if (_m_sortOrder == SortOrder.Descending)
                lSortResult = (lSortResult == -1) ? 1 : ((lSortResult == 1) ? -1 : 0);

            return lSortResult;
        }
        /// <summary>
        /// Columns 4 (dotted index) and 7 (size text) compare as numbers; every other column
        /// compares as culture-sensitive strings. If parsing fails, the error goes to
        /// HandleException and the result reached so far is returned.
        /// </summary>
        private int sortColumn(int column, string x, string y)
        {

            int result = 0;
            try
            {
                // x.Text and  y.Text properties cannot be null, the problem is that some columns can be empty string
                // let's check this
                if (column == 4)        // index column
                {

                    // a index column always goes after documents
                    if (string.IsNullOrEmpty(x) || string.IsNullOrEmpty(y))
                    {

                        // Two empty indexes tie; when only x is empty, x sorts first.
                        if (string.IsNullOrEmpty(x) && string.IsNullOrEmpty(y))
                            result = 0;
                        else if (string.IsNullOrEmpty(x)) result = -1; else result = 1;
                        return result;
                    }

                    // Dotted parts compare as integers. For example, "1.2" sorts before "1.10"
                    // because 2 < 10, where a string compare would put "1.10" first.
                    string[] arrX = x.Split('.');
                    string[] arrY = y.Split('.');

                    for (int k = 0; k < arrX.Length; k++)
                    {

                        int xnum = Convert.ToInt32(arrX[k]);
                        int ynum = Convert.ToInt32(arrY[k]);
                        result = xnum.CompareTo(ynum);
                        if (result != 0) break;

                        if (k == arrX.Length - 1 || k == arrY.Length - 1)
                            return arrX.Length.CompareTo(arrY.Length);
                    }

                }
                else if (column == 7)   // file size column
                {

                    // Only the number before the first space is compared, so "12.5 KB" reads as
                    // 12.5.
                    string[] arrX = x.Split(' ');
                    string[] arrY = y.Split(' ');
                    double xnum = Convert.ToDouble(arrX[0]);
                    double ynum = Convert.ToDouble(arrY[0]);
                    result = xnum.CompareTo(ynum);
                }
                else
                {

                    result = string.Compare(x, y);
                }
            }
            catch (Exception e)
            {

                ILCException.HandleException(e);
            }

            return result;
        }

        #endregion
    }
}
