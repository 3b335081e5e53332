using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace C1.TalreNex
{
    /// <summary>
    /// Represent collection of <see cref="UserCellGroup"/>.
    /// </summary>
    [SerializableType(true)]
    internal class UserCellGroupCollection : CollectionBase
    {
        /// <summary>
        /// Set only by the owner-taking constructor; stays null when the parameterless constructor
        /// is used.
        /// </summary>
        RenderTable _owner = null;

        internal UserCellGroupCollection() { }

        internal UserCellGroupCollection(RenderTable owner)
        {
            _owner = owner;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void OnRemoveComplete(int index, object value)
        {
            ((UserCellGroup)value).OwnerInt = null;
            // Clears the removed group's back-reference so it no longer points at this collection.
            base.OnRemoveComplete(index, value);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            // Detaches the replaced group and attaches the new one, so only groups held in the
            // list point back here.
            base.OnSetComplete(index, oldValue, newValue);
            ((UserCellGroup)oldValue).OwnerInt = null;
            ((UserCellGroup)newValue).OwnerInt = this;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void OnInsertComplete(int index, object value)
        {
            ((UserCellGroup)value).OwnerInt = this;
            // Calls OnInsert rather than OnInsertComplete on the base, after the owner has already
            // been set.
            base.OnInsert(index, value);
        }

        // When rows or columns are removed from a table, some of the cell groups may also need to be removed.
        internal void Delete(int col, int colCount, int row, int rowCount)
        {
            // Make rects with right bottom cells included
            int rightColInclusiveRect = col + colCount;
            // Exclusive bottom edge of the removed rows, used the same way as the column edge
            // above.
            int rightBottomInclusiveRect = row + rowCount;

            // The index only advances when a group is kept, because RemoveAt shifts the next group
            // into slot i.
            for (int i = 0; i < Count; )
            {
                // Check for every cell group, that is not about to be deleted, whether the range need to be modified or not.
                UserCellGroup group = this[i];
                // Counts ranges that survive: a range is dropped only when both its columns and
                // its rows fall inside the removed band.
                int validRangesLength = 0;
                for (int j = 0; j < group.Ranges.Length; j++)
                {
                    // rect[j] is about to be deleted if either its columns or its rows are covered completely by the removed column or row range.
                    if ((group.Ranges[j].Left < col || group.Ranges[j].Right > rightColInclusiveRect)
                        && (group.Ranges[j].Top < row || group.Ranges[j].Bottom > rightBottomInclusiveRect))
                        validRangesLength++;
                }

                // A group whose every range is swallowed is removed through InnerList, so
                // OnRemoveComplete does not run and its OwnerInt is left as is.
                if (validRangesLength == 0)       //there are  no ranges are left, remove entire group
                {
                    this.InnerList.RemoveAt(i);
                    continue;
                }
                Rectangle[] ranges = new Rectangle[validRangesLength];
                // Each surviving range is copied into slot k, and k advances only when the
                // adjuster keeps it, so a rejected copy is overwritten by the next one.
                for (int j = 0, k = 0; j < group.Ranges.Length && k < ranges.Length; j++)
                {
                    ranges[k] = group.Ranges[j];
                    // try to modify range after deletion to get modified range:
                    // if modified rect has zero length then it means that we deleted it: 
                    // row range and column range after some modifictions are never become negative.
                    if (RangeAdjuster.ModifyRectAfterInsertion(ref ranges[k], col, colCount, row, rowCount))
                        k++;
                }
                // Replaces the whole array rather than editing in place, so the group holds only
                // the adjusted ranges.
                group.RangesInt = ranges;
                i++;
            }
        }

        // When rows or columns are inserted in a table, might need to increase the extent of some of the cell groups as well.
        internal void Insert(int col, int colCount, int row, int rowCount)
        {
            // A range that starts before the insertion point widens, and one that starts at or
            // after it moves. For example, with X=2, Width=3 and an insertion at column 3 of 2
            // columns, Width becomes 5. With an insertion at column 2 instead, X becomes 4.
            foreach (UserCellGroup group in this.InnerList)
                for (int i = 0; i < group.Ranges.Length; i++)
                {
                    // Col
                    if (group.Ranges[i].Right > col)
                        if (group.Ranges[i].Left < col)
                            group.Ranges[i].Width += colCount; // increase the width.
                        else
                            group.Ranges[i].X += colCount; // shift right.

                    // Row
                    if (group.Ranges[i].Bottom > row)
                        if (group.Ranges[i].Top < row)
                            group.Ranges[i].Height += rowCount; // increase the height.
                        else
                            group.Ranges[i].Y += rowCount; // shift down.
                }
        }

        /// <summary>
        /// Scans groups in list order and returns the first non-null value, so an earlier group
        /// wins where groups overlap. Null means no group covering the cell sets the property.
        /// </summary>
        internal object GetPropValueNoDefTable(int row, int col, int propKey, PropertyContext context)
        {
            foreach (UserCellGroup group in this.InnerList)
            {
                if (group.HasStyle && group.ContainsCell(row, col))
                {
                    object res = group.Style.GetPropValueNoDefTable(propKey, context);
                    if (res != null)
                        return res;
                }
            }
            return null;
        }

        /// <summary>
        /// Same first-match rule as above, but reads each group's CellStyle instead of Style.
        /// </summary>
        internal object GetPropValueNoDefTableFromCellStyle(int row, int col, int propKey, PropertyContext context)
        {
            foreach (UserCellGroup group in this.InnerList)
            {
                if (group.HasCellStyle && group.ContainsCell(row, col))
                {
                    object res = group.CellStyle.GetPropValueNoDefTable(propKey, context);
                    if (res != null)
                        return res;
                }
            }
            return null;
        }

        public void AssignFrom(UserCellGroupCollection source)
        {
            // Clear goes through CollectionBase, so the old groups are detached before the copies
            // are added.
            Clear();
            foreach (UserCellGroup group in source)
            {
                // Builds each copy from the source ranges, then copies the rest of the group's
                // state across.
                UserCellGroup newGroup = new UserCellGroup(group.Ranges);
                newGroup.AssignFrom(group);
                Add(newGroup);
            }
        }


        /// <summary>
        /// Add user cell group into collection.
        /// </summary>
        /// <param name="cellGroup"><see cref="UserCellGroup"/> to add.</param>
        /// <returns>The position into which the new element was inserted.</returns>
        public int Add(UserCellGroup cellGroup)
        {
            // Goes through the same hooks a list insert would, so the new group's owner is set.
            int index = Count;
            OnInsert(index, cellGroup);
            InnerList.Add(cellGroup);
            OnInsertComplete(index, cellGroup);
            return index;
        }

        // all groups which associate with the same row and column.
        public ArrayList FindGroupsAtPos(int row, int col)
        {
            // Returns null, never an empty list, both when the collection is empty and when
            // nothing matches.
            if (InnerList.Count == 0)
                return null;

            ArrayList al = new ArrayList();
            foreach (UserCellGroup group in this.InnerList)
            {
                if (group.ContainsCell(row, col))
                    al.Add(group);
            }
            if (al.Count > 0)
                return al;
            else
                return null;
        }

        /// <summary>
        /// Gives the largest exclusive right and bottom edges over all ranges, or 0 by 0 when there
        /// are no groups.
        /// </summary>
        public Size GetRightBottomBounds()
        {
            Size cellBound = new Size(0, 0);
            foreach (UserCellGroup group in this.InnerList)
                for (int i = 0; i < group.Ranges.Length; i++)
                {
                    cellBound.Width = Math.Max(cellBound.Width, group.Ranges[i].Right);
                    cellBound.Height = Math.Max(cellBound.Height, group.Ranges[i].Bottom);
                }
            return cellBound;
        }


        public RenderTable Owner
        {
            get
            {
                return _owner;
            }
        }

        /// <summary>
        /// Gets the element at the specified index.
        /// </summary>
        public UserCellGroup this[int index]
        {
            get { return ((UserCellGroup)(InnerList[index])); }
        }
    }
}
