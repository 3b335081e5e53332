using System;

namespace Evdania.HE2D.CouplingInterface
{
    /// <summary>
    /// Defines a column for the exchange data
    /// </summary>
    public class ExchangeColumnDefinition : IColumnDefinition
    {
        /// <summary>
        /// Column Index gets determined when registering this definition at the exchange table
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Fixed at construction; only Index can change later.
        /// </summary>
        public EColumnType ColumnType { get; }

        public string Name { get; }

        public ExchangeColumnDefinition(string name, EColumnType columnType)
        {
            Name = name;
            ColumnType = columnType;
        }

        public void RegisterForExchangeTable(IExchangeTable exchangeTable)
        {
            try
            {
                // Index stays 0 until this succeeds, which cannot be told apart from a real first
                // column.
                Index = exchangeTable.RegisterColumn(this);
            }
            catch (Exception e)
            {
                Console.WriteLine($"Error in Extran.Communication::InitSim => RegisterExchangeAttribute: {ToString()} ({e})");
                // Rethrows the original exception after logging so callers still see the failure.
                throw;
            }
        }

        public override string ToString()
        {
            return $"Exchange-Attribute {Name}";
        }
    }
}
