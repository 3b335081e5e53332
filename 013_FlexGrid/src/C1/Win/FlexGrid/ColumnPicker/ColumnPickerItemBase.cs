namespace C1.Win.FlexGrid.ColumnPicker
{
    /// <summary>
    /// Represents the base class of column item. 
    /// </summary>
    public abstract class ColumnPickerItemBase
    {
        /// <summary>
        /// Indicates whether the item shold be visible in the ColumnPicker.
        /// </summary>
        public bool Visible = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnPickerItemBase"/> class. 
        /// </summary>
        protected ColumnPickerItemBase()
        {
        }
    }
}
