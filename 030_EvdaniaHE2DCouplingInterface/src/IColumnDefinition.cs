namespace Evdania.HE2D.CouplingInterface
{
    /// <summary>
    /// One column in an ExchangeTable that one module can read from or write to.
    /// </summary>
    public interface IColumnDefinition
    {
        /// <summary>
        /// Used to tell volume columns from all others.
        /// </summary>
        EColumnType ColumnType { get; }

        /// <summary>
        /// The shown definitions use the field name here, which keeps column names unique within
        /// one set of definitions.
        /// </summary>
        string Name { get; }
    }
}
