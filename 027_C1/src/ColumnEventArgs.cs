using System;
using C1.Win.TrueDBGrid;

// carries the column an event refers to
internal class ColumnEventArgs : EventArgs
{
    private C1DataColumn _column;

    /// <summary>
    /// Stores the column as passed; a null column is not rejected.
    /// </summary>
    internal ColumnEventArgs(C1DataColumn column)
    {
        _column = column;
    }
}
