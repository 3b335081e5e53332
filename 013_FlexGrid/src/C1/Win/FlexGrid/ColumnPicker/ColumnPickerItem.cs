using C1.Win.FlexGrid;

namespace C1.Win.FlexGrid.ColumnPicker
{
    /// <summary>
    /// Represents a column item derived from <see cref="ColumnPickerItemBase"/>.
    /// </summary>
    public class ColumnPickerItem : ColumnPickerItemBase
    {
        /// <summary>
        /// Gets the column associated to this item.
        /// </summary>
        public Column Column { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnPickerItem"/> class.
        /// </summary>
        /// <param name="column">The column to bind.</param>
        public ColumnPickerItem(Column column)
        {
            Column = column;
        }
    }
}
