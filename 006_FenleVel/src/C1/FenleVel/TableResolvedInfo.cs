using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace C1.FenleVel
{
    /// <summary>
    /// This class contains information about visual presentation of the RenderFragment derived object that owns it.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class TableResolvedInfo : FragmentResolvedInfo
	{
        /// <summary>
        /// These bits share one long flag word with the base class, so each value must stay a
        /// single distinct bit that no other flag in that word uses.
        /// </summary>
        internal const long VertHeadersResolvedFlag = 0x00000040000000;
        internal const long HorzHeadersResolvedFlag = 0x00000080000000;
        internal const long ColsResolvedFlag         = 0x00000400000000;
        internal const long RowsResolvedFlag         = 0x00000800000000L;
        internal const long GridLinesResolvedFlag = 0x00000100000000;
        /// <summary>
        /// Set while the row and column vectors are being resolved, so a nested call made during
        /// resolving can see the work is already under way and return instead of recursing.
        /// </summary>
        internal const long VectorsResolvingFlag = 0x00000200000000;
        /// <summary>
        /// Gets or sets the flag indicating whether the vert headers are resolved.
        /// </summary>
        public bool VertHeadersResolved
        {
            // Every property below only reads or writes its own bit, leaving all other flags in
            // the shared word unchanged.
            get { return GetFlag(VertHeadersResolvedFlag); }
            set { SetFlag(VertHeadersResolvedFlag, value); }
        }

        /// <summary>
        /// Gets or sets the flag indicating whether the horz headers are resolved.
        /// </summary>
        public bool HorzHeadersResolved
        {
            get { return GetFlag(HorzHeadersResolvedFlag); }
            set { SetFlag(HorzHeadersResolvedFlag, value); }
        }
        /// <summary>
        /// Gets or sets the flag indicating whether the cols are resolved.
        /// </summary>
        public bool ColsResolved
        {
            get { return GetFlag(ColsResolvedFlag); }
            set { SetFlag(ColsResolvedFlag, value); }
        }
        /// <summary>
        /// Gets or sets the flag indicating whether the rows are resolved.
        /// </summary>
        public bool RowsResolved
        {
            get { return GetFlag(RowsResolvedFlag); }
            set { SetFlag(RowsResolvedFlag, value); }
        }
        /// <summary>
        /// Gets or sets the flag indicating whether the grid lines are resolved.
        /// </summary>
        public bool GridLinesResolved
        {
            get { return GetFlag(GridLinesResolvedFlag); }
            set { SetFlag(GridLinesResolvedFlag, value); }
        }
        /// <summary>
        /// Gets or sets the flag indicating whether the vectors resolving is being held. Used for preventing re-entrancy.
        /// </summary>
        public bool VectorsResolving
        {
            get { return GetFlag(VectorsResolvingFlag); }
            set { SetFlag(VectorsResolvingFlag, value); }
        }


        /// <summary>
        /// Contains ordinals of the columns whose grid lines are treated differently from the RepeatGridLinesVert setting of the table.
        /// Null if the table fragment doesn't have such columns.
        /// </summary>
        public List<int> RepeatGridLinesCols;
        /// <summary>
        /// Contains ordinals of the rows whose grid lines are treated differently from the RepeatGridLinesHorz setting of the table.
        /// Null if the table fragment doesn't have such rows.
        /// </summary>
        public List<int> RepeatGridLinesRows;
        /// <summary>
        /// Contains the vertical header titles information.
        /// Null when no vertical header not printed.
        /// </summary>
        public TitleResolvedInfo VertPageHeader;
        /// <summary>
        /// Contains the vertical footer titles information.
        /// Null when no vertical footer not printed.
        /// </summary>
        public TitleResolvedInfo VertPageFooter;
        /// <summary>
        /// Contains the horizontal page header titles information.
        /// Null when no horizontal page header not printed.
        /// </summary>
        public TitleResolvedInfo HorzPageHeader;
        /// <summary>
        /// Contains the horizontal page footer titles information.
        /// Null when no horizontal page footer not printed.
        /// </summary>
        public TitleResolvedInfo HorzPageFooter;
        /// <summary>
        /// Contains the horizontal column header titles information.
        /// Null when no horizontal column header not printed.
        /// </summary>
        public TitleResolvedInfo HorzColumnHeader;
        /// <summary>
        /// Contains the horizontal column footer titles information.
        /// Null when no horizontal column footer not printed.
        /// </summary>
        public TitleResolvedInfo HorzColumnFooter;
        /// <summary>
        /// Deals with the stretched cols.
        /// Null if the table has no stretched cols.
        /// </summary>
        public StretchedVectorCollection StretchedCols;
        /// <summary>
        /// Deals with the stretched rows.
        /// Null if the table has no stretched rows.
        /// </summary>
        public StretchedVectorCollection StretchedRows;

        /// <summary>
        /// Creates a new TableResolvedInfo instance.
        /// </summary>
        /// <param name="owner">The owner of this object.</param>
        public TableResolvedInfo(IResolvedInfoOwner owner) : base(owner)
        {
        }
        /// <summary>
        /// Checks whether a row has cells whose height affect or are affected by toggling of RepeatGridLinesHorz.
        /// </summary>
        /// <param name="tableRepeatGridLinesHorz">Value of RepeatGridLinesHorz of the owner table fragment.</param>
        /// <param name="row">Ordinal of the row to check.</param> 
        /// <returns>True if the row is one of "different" rows of the table owning this TableResolvedInfo object.</returns>
        public bool RowContainsCellsWithRepeatedGridLines(bool tableRepeatGridLinesHorz, int row)
        {
            // With repeated grid lines on for the whole table, the list holds the exceptions, so a
            // null list means every row qualifies; with them off, the list holds the only rows
            // that qualify.
            if (tableRepeatGridLinesHorz)
                return RepeatGridLinesRows == null || !RepeatGridLinesRows.Contains(row);
            else
                return RepeatGridLinesRows != null && RepeatGridLinesRows.Contains(row);
        }
        /// <summary>
        /// Checks whether a column has cells whose height affect or are affected by toggling of RepeatGridLinesVert.
        /// </summary>
        /// <param name="tableRepeatGridLinesVert">Value of RepeatGridLinesVert of the owner table fragment.</param>
        /// <param name="col">Ordinal of the column to check.</param> 
        /// <returns>True if the column is one of "different" columns of the table owning this TableResolvedInfo object.</returns>
        public bool ColContainsCellsWithRepeatedGridLines(bool tableRepeatGridLinesVert, int col)
        {
            // Same rule as for rows: when RepeatGridLinesVert is true the list names the columns
            // excluded, otherwise it names the only columns included; a null list means no
            // exceptions.
            if (tableRepeatGridLinesVert)
                return RepeatGridLinesCols == null || !RepeatGridLinesCols.Contains(col);
            else
                return RepeatGridLinesCols != null && RepeatGridLinesCols.Contains(col);
        }
        /// <summary>
        /// This class helps to deal with the table stretched cols/rows.
        /// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public class StretchedVector
		{
            /// <summary>
            /// The Vector index.
            /// </summary>
            public int Ordinal;
            /// <summary>
            /// The vector normal size. This is calculated with NORMAL size of all the OTHER vectors. 
            /// </summary>
            public double NormalSize;
            /// <summary>
            /// The stretched size of the vector calculated with FINAL size of all the OTHER vectors. 
            /// </summary>
            public double StretchedSize;
            /// <summary>
            /// Indicated whether the vector is resizable
            /// </summary>
            public bool Resizable;
            /// <summary>
            /// Creates a new StretchedVector instance.
            /// </summary>
            /// <param name="number">Ordinal of the vector.</param>
            /// <param name="normalSize">The normalized vector size.</param>
            /// <param name="resizable">Boolean indicated wheather the vector is re-sizable.</param>
            public StretchedVector(int number, double normalSize, bool resizable)
            {
                // The stretched size starts equal to the normal size, so a vector that is never
                // stretched still reports a usable final size.
                Ordinal = number;
                NormalSize = normalSize;
                StretchedSize = normalSize;
                Resizable = resizable;
            }
        }
        /// <summary>
        /// This class represents a collection of the stretched vectors.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class StretchedVectorCollection : List<StretchedVector>
        {
            /// <summary>
            /// Finds a stretched vector in collection.
            /// </summary>
            /// <param name="colNumber">Ordinal of the vector to find.</param>
            /// <returns>Desired vector data if found, null otherwise.</returns>
            public StretchedVector Find(int colNumber)
            {
                // Linear scan that returns the first entry with a matching ordinal; if ordinals
                // repeat, later entries are never found.
                foreach (StretchedVector _stv in this)
                    if (_stv.Ordinal == colNumber)
                    {
                        return _stv;
                    }
                // No entry has that ordinal, which callers take to mean the vector is not
                // stretched.
                return null;
            }
        }
    }
}
