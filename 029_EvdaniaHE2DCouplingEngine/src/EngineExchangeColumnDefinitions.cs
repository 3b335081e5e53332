/*
 * Extends the shared exchange column set with two more columns, Hmax and VExchange_1_backup, and
 * registers all columns with the given exchange table during construction.
 */
using Evdania.HE2D.CouplingInterface;

namespace Evdania.HE2D.CouplingEngine
{
  /// <summary>
  /// Column definitions for engine exchange table
  /// </summary>
  internal class EngineExchangeColumnDefinitions : ExchangeColumnDefinitions
  {
    public ExchangeColumnDefinition Hmax = new ExchangeColumnDefinition("Hmax",
                    EColumnType.Other);

    public ExchangeColumnDefinition VExchange_1_backup = new ExchangeColumnDefinition("VExchange_1_backup",
                EColumnType.Other);


    public EngineExchangeColumnDefinitions(IExchangeTable exchangeTable)
      : base(exchangeTable)
    {
      RegisterForExchangeTable();
    }

    private void RegisterForExchangeTable()
    {
      // Base columns are registered first, so the two extra columns follow them in registration
      // order.
      base.RegisterForExchangeTable();
      Hmax.RegisterForExchangeTable(_exchangeTable);
      VExchange_1_backup.RegisterForExchangeTable(_exchangeTable);
    }

  }
}
