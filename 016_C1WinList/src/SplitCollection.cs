using System;
using System.Collections;
using C1.Win.List.ListBase;
using C1.Win.List.Localization;
using C1.Win.List.Util.Xml.Serialization;
using ComponentModel = System.ComponentModel;

namespace C1.Win.List
{
    /// <summary>
    /// The collection of the split views.
    /// </summary>
    public class SplitCollection : CollectionBase, IMemberTypeEncoder
    {
        /// <summary>
        /// Maps each view type to the name written into saved layouts and read back on load;
        /// changing a name stops older saved layouts from resolving.
        /// </summary>
        private static MemberTypeEncoderHelper helper = new MemberTypeEncoderHelper(new object[,]
        {
            {typeof(Split), "C1.Win.List.MergeView"},
            {typeof(global::MergeWithHeaderView), "C1.Win.List.MultipleLinesView"},
            {typeof(ListBoxView), "C1.Win.List.ListBoxView"}
        });

#region IMemberTypeEncoder Members

		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		public string TypeToString(object o)
		{
			return helper.TypeToString(o);
		}
		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		public Type StringToType(string str)
		{
			return helper.StringToType(str);
		}
#endregion

        internal Frame frame;

        internal int rowc = 0, colc = 0;

        internal SplitCollection()
        {
        }

        internal SplitCollection(Frame frame)
        {
            this.frame = frame;
        }

        /// <summary>
        /// Gets or sets Split at specified index.
        /// </summary>
        public Split this[int index]
        {
            get { return (Split)InnerList[index]; }
            set { InnerList[index] = value; }
        }

		/// <summary>
		/// Gets Split having specified name
		/// </summary>
		/// <exception cref="System.ArgumentException">If the collection does not contain such split.</exception>
		public Split this[string name]
		{
			get
			{
				// The first view whose name matches is returned.
				foreach(View view in InnerList)
				{
					if(view.name == name)
					{
						return (Split)view;
					}
				}
				throw new ArgumentException(Strings.InvalidSplitName);
			}
		}

        public Split this[int row, int col]
        {
            // Splits are stored row by row, so the index is colc * row + col; with 3 columns, row
            // 1, column 2 is index 5. A col beyond the column count lands in the next row.
            get { return (Split)InnerList[(colc * row) + col]; }
            set { InnerList[(colc * row) + col] = value; }
        }

        /// <summary>
        /// Removes split at the specified index.
        /// </summary>
        [Obsolete("This method is not allowed to call from user's code.")]
        public new void RemoveAt(int index)
        {
            base.RemoveAt (index);
        }

        internal View IndexOf(int row, int col)
        {
            return (View)InnerList[(colc * row) + col];
        }

        internal int Add(View view)
        {
            // The view is given this collection's frame before it is stored.
            view.frame = frame;
            // The first view added makes the grid 1 by 1; later adds leave the row and column
            // counts unchanged.
            if (colc == 0 || rowc == 0)
            {
                colc = rowc = 1;
            }
            return InnerList.Add(view);
        }

        internal void InsertAt(int i, View view)
        {
            view.frame = frame;
            InnerList.Insert(i, view);
        }

        /// <summary>
        /// Gets the index of the specified view in the collection.
        /// </summary>
        public int IndexOf(View v)
        {
            return InnerList.IndexOf(v);
        }

        /// <summary>
        /// Gets the number of the row of the table of the splits.
        /// </summary>
        public int RowCount
        {
            get { return rowc; }
        }

        /// <summary>
        /// Gets the number of the columns of the splits.
        /// </summary>
        public int ColCount
        {
            get { return colc;}
        }
    }
}
