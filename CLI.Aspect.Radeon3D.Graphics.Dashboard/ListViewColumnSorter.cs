using System;
using System.Collections;
using System.Windows.Forms;


namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
	/// <summary>
	/// This class is an implementation of the 'IComparer' interface.
	/// </summary>
	internal class ListViewColumnSorter : IComparer
	{
		#region Private Properties

		/// <summary>
		/// Specifies the column to be sorted
		/// </summary>
		private int columnToSort;

        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        private SortOrder orderOfSort;

		/// <summary>
		/// Case insensitive comparer object
		/// </summary>
		private readonly CaseInsensitiveComparer objectCompare;
		#endregion

		#region Constructor

        /// <summary>
        /// Specifies parameters 
        /// </summary>
		internal ListViewColumnSorter()
		{
			// Initialize the column to '0'.
			this.columnToSort = 0;

			// Initialize the sort order to 'none'.
            this.orderOfSort = SortOrder.None;
			   
			// Initialize the CaseInsensitiveComparer object
			this.objectCompare = new CaseInsensitiveComparer();
		}

		#endregion
		#region Comparer Method

		/// <summary>
		/// This method is inherited from the IComparer interface. It compares the two objects 
		/// passed using a case insensitive comparison.
		/// </summary>
		/// <param name="x">First object to be compared</param>
		/// <param name="y">Second object to be compared</param>
		/// <returns>The result of the comparison. "0" if equal, negative if 'x' is 
		/// less than 'y' and positive if 'x' is greater than 'y'</returns>
		public int Compare(Object x, Object y) 
		{
            // Cast the objects to be compared to ListViewItem objects
		    ListViewItem listviewX = (ListViewItem)x;
		    // Both casts throw InvalidCastException if the list holds anything other than
		    // ListViewItem objects.
		    ListViewItem listviewY = (ListViewItem)y;

            // Compare the two items
            int compareResult = objectCompare.Compare(listviewX.SubItems[columnToSort].Text, listviewY.SubItems[columnToSort].Text);

            // Calculate correct return value based on object comparison
            return orderOfSort == SortOrder.Ascending ? compareResult : orderOfSort == SortOrder.Descending ? (-compareResult) : 0;
		}
		#endregion


        #region IComparer Members
        
        /// <summary>
        /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
        /// </summary>
        internal int SortColumn
        {
            // No range check; a column index beyond an item's SubItems count makes Compare throw
            // when sorting.
            set
            {
                columnToSort = value;
            }
            get
            {
                return columnToSort;
            }
        }

        /// <summary>
        /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
        /// </summary>
        internal SortOrder Order
        {
            // With SortOrder.None, Compare returns 0 for every pair, so the items keep no defined
            // order.
            set
            {
                orderOfSort = value;
            }
            get
            {
                return orderOfSort;
            }
        }

	    #endregion
    }
}
