using System;
using System.ComponentModel;

namespace C1.FenleVel
{
    /// <summary>
    /// The body area's column. 
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PageColumn : ChildPageArea
    {
        internal PageColumn() { }
        /// <summary>
        /// Initializes a new instance of the PageColumn class.
        /// </summary>
        public PageColumn(PageArea parent)
            : base(parent)
        {

        }

        /// <summary>
        /// Gets the index of the PageColumn.
        /// </summary>
        public int Index { get { return Parent.IndexOfColumn(this); } }

        /// <summary>
        /// Gets the parent PageAreaBody.
        /// </summary>
        new public PageAreaBody Parent
        {
            // The cast fails if the column was created with a parent that is not a PageAreaBody.
            get { return (PageAreaBody)base.Parent; }
        }

        /// <summary>
        /// Gets a value indicating whether this PageColumn object is located at the end of the PageAreaBody.
        /// </summary>
        public bool IsLast
        {
            // Throws when the parent has no columns, since index -1 is then read.
            get { return Parent[Parent.ColumnCount - 1] == this; }
        }
        /// <summary>
        /// Gets a value indicating whether this PageColumn object is located at the beginning of the PageAreaBody.
        /// </summary>
        public bool IsFirst
        {
            get { return Parent[0] == this; }
        }

        /// <summary>
        /// Gets the column following this one in the PageAreaBody, or null if this column is last.
        /// </summary>
        public PageColumn Next
        {
            get
            {
                int i = this.Index;
                // A column missing from the parent has Index -1 and so returns the first column
                // here.
                if (i >= Parent.ColumnCount - 1)
                    return null;
                return Parent[i + 1];
            }
        }

        /// <summary>
        /// Gets the column preceding this one in the PageAreaBody, or null if this column is first.
        /// </summary>
        public PageColumn Prev
        {
            get
            {
                int i = this.Index;
                // Covers both the first column and a column no longer found in the parent.
                if (i <= 0)
                    return null;
                return Parent[i - 1];
            }
        }
    }
}
