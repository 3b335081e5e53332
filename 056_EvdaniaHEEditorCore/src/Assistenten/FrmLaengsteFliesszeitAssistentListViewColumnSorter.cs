using System;
using System.Collections;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.Assistenten
{
    /// <summary>
    /// Defines the <see cref="FrmLaengsteFliesszeitAssistentListViewColumnSorter" />.
    /// </summary>
    internal class FrmLaengsteFliesszeitAssistentListViewColumnSorter : IComparer
    {
        #region Fields

        private int ColumnToSort;
        private SortOrder OrderOfSort;
        private CaseInsensitiveComparer ObjectCompare;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmLaengsteFliesszeitAssistentListViewColumnSorter"/> class.
        /// </summary>
        public FrmLaengsteFliesszeitAssistentListViewColumnSorter()
        {
            ColumnToSort = 0;
            OrderOfSort = SortOrder.None;
            ObjectCompare = new CaseInsensitiveComparer();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the SortColumn
        /// </summary>
        public int SortColumn
        {
            get
            {
                return ColumnToSort;
            }
            set
            {
                ColumnToSort = value;
            }
        }

        /// <summary>
        /// Gets or sets the Order
        /// </summary>
        public SortOrder Order
        {
            get
            {
                return OrderOfSort;
            }
            set
            {
                OrderOfSort = value;
            }
        }
        #endregion

        #region IComparer implementation
        /// <summary>
        /// The Compare.
        /// </summary>
        /// <param name="x">The x<see cref="object"/>.</param>
        /// <param name="y">The y<see cref="object"/>.</param>
        /// <returns>The <see cref="int"/>.</returns>
        public int Compare(object x, object y)
        {
            int compareResult;
            // Both items must be ListViewItem; any other object throws on the cast.
            ListViewItem lviX = (ListViewItem)x;
            ListViewItem lviY = (ListViewItem)y;
            // A row with fewer subitems than the sort column yields null; null parses as neither
            // time nor number, so that pair falls through to the string comparison.
            string lviXSub = ColumnToSort < lviX.SubItems.Count ? lviX.SubItems[ColumnToSort].Text : null;
            string lviYSub = ColumnToSort < lviY.SubItems.Count ? lviY.SubItems[ColumnToSort].Text : null;
            object objX = lviXSub;
            object objY = lviYSub;

            //try to convert to timespan and double as these are the interesting values in this dlg
            if (TimeSpan.TryParse(lviXSub, out var tsX) && TimeSpan.TryParse(lviYSub, out var tsY))
            {
                compareResult = ObjectCompare.Compare(tsX, tsY);
            }
            else if (double.TryParse(lviXSub, out var valX) && double.TryParse(lviYSub, out var valY))
            {
                compareResult = ObjectCompare.Compare(valX, valY);
            }
            else
            {
                // else compare the strings..
                compareResult = ObjectCompare.Compare(objX, objY);
            }
            // Calculate correct return value based on object comparison
            if (OrderOfSort == SortOrder.Ascending)
            {
                // Ascending sort is selected, return normal result of compare operation
                return compareResult;
            }
            else if (OrderOfSort == SortOrder.Descending)
            {
                // Descending sort is selected, return negative result of compare operation
                return (-compareResult);
            }
            else
            {
                // Return '0' to indicate they are equal
                return 0;
            }
        }
        #endregion
    }
}
