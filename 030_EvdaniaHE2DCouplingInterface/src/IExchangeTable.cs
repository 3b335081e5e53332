namespace Evdania.HE2D.CouplingInterface
{
    /// Provides exchange data between different couplable modules.
    /// Columns contain Mapped values like the exchange volume or the hydraulic elevation
    /// Rows contain index for exchange locations, e. g. exchange nodes between different modules.
    public interface IExchangeTable
    {
        #region [Methods]

        /// <summary>
        /// Returns the row index to use for this location in GetValue and SetValue.
        /// </summary>
        int RegisterRow(string locationName);

        /// <summary>
        /// Returns the column index; ExchangeColumnDefinition stores it in Index.
        /// </summary>
        int RegisterColumn(IColumnDefinition columnDefinition);

        /// <summary>
        /// Both indices must come from earlier RegisterRow and RegisterColumn calls on this table.
        /// </summary>
        double GetValue(int locationIndex, int attributeIndex);

        void SetValue(int locationIndex, int attributeIndex, double value);

        #endregion
    }
}
