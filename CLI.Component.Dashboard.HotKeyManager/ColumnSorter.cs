#region Using Directives

//  Microsoft

using System;
using System.Collections;
using System.Windows.Forms;

//  PRIRETIA

using VELVIVEX.LOG.Foundation;

#endregion

namespace VELVIVEX.CLI.Component.Dashboard.HotKeyManager
{
    /// <summary>
    /// Implements a column sorter used for sorting hotkeys listview
    /// </summary>
    internal class ColumnSorter : IComparer
    {
        /// <summary>
        /// Column index to sort by. 0 sorts by checked state and any other value by that sub-item's
        /// text. It defaults to 0 until set.
        /// </summary>
        private int _col;

        #region --- PROPERTIES ---

        /// <summary>
        /// Sets the column for the sorting
        /// </summary>
        public int ColumnNumber
        {
            set
            {
                this._col = value;
            }
        }

        /// <summary>
        /// Sets or gets the ascending or descending sort direction
        /// </summary>
        public bool Direction
        {
            get
            {
                return this._dir;
            }
            set
            {
                this._dir = value;
            }
        }

        #endregion
        /// <summary>
        /// Defaults to true, which reverses the comparison. Checked items and later text therefore
        /// come first until Direction is set to false.
        /// </summary>
        private bool _dir = true;

        #region --- PUBLIC METHODS ---

        /// <summary>
        /// Method Compare. Implements the IComparer interface. Compares two 
        /// ListViewItem objects for comparison reasons
        /// </summary>
        public int Compare(object x, object y)
        {
            // Stays 0 (items equal) when either argument is not a ListViewItem or the comparison
            // throws.
            int compareResult = 0;
            ListViewItem itemXListView = x as ListViewItem;
            ListViewItem itemYListView = y as ListViewItem;
            if (itemXListView != null && itemYListView != null)
            {
                try
                {
                    //  Testing whether the item being compared is a checked item
                    //	If yes, the compare result will be a checked item
                    if (this._col == 0)
                    {
                        int checkedXCompare = itemXListView.Checked ? 1 : 0;
                        int checkedYCompare = itemYListView.Checked ? 1 : 0;
                        // Example: x checked, y unchecked gives 1 - 0 = 1, which the direction
                        // step may then flip to -1.
                        compareResult = checkedXCompare - checkedYCompare;
                    }
                    else
                    {
                        // Culture-sensitive comparison of the sub-items' texts. A column
                        // index past an item's sub-items throws here and is caught below.
                        compareResult = string.Compare(itemXListView.SubItems[this._col].Text, itemYListView.SubItems[this._col].Text);
                    }
                }
                catch (Exception ex)
                {
                    // A failed comparison is logged and treated as equal, so sorting continues
                    // instead of aborting.
                    LogMessages.Exception(ex, "HotKey Column[" + this._col.ToString() + "]");
                }
            }

            //  Compensating for the sort order direction
            if (this._dir)
            {
                // Negating 0 leaves it 0, so items treated as equal stay equal in both directions.
                compareResult = -compareResult;
            }

            return compareResult;
        }

        #endregion
    }
}
