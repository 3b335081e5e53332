/*
 * Builds a fixed set of nine exchange columns and registers them with the given table during
 * construction, so each definition's Index is set as soon as the object exists. The table receives
 * the columns in the order listed in RegisterForExchangeTable. A registration failure is written
 * to the console by ExchangeColumnDefinition and then rethrown, so it escapes from this
 * constructor.
 */
namespace Evdania.HE2D.CouplingInterface
{
    public class ExchangeColumnDefinitions
    {
        protected IExchangeTable _exchangeTable;

        /// <summary>
        /// Field initializers run before the constructor body, so all nine definitions exist before
        /// registration starts.
        /// </summary>
        public ExchangeColumnDefinition VExchange_1 = new ExchangeColumnDefinition("VExchange_1", EColumnType.WaterVolume);
        public ExchangeColumnDefinition HWaterLevelSurface = new ExchangeColumnDefinition("HWaterLevelSurface", EColumnType.Other);
        public ExchangeColumnDefinition ModuleCheck = new ExchangeColumnDefinition("ModuleCheck", EColumnType.Other);
        public ExchangeColumnDefinition RainHeight = new ExchangeColumnDefinition("RainHeight", EColumnType.Other);
        public ExchangeColumnDefinition EffectiveRainHeight = new ExchangeColumnDefinition("EffectiveRainHeight", EColumnType.Other);
        public ExchangeColumnDefinition HysteamArea = new ExchangeColumnDefinition("HysteamArea", EColumnType.Other);
        public ExchangeColumnDefinition PipeVelocity = new ExchangeColumnDefinition("PipeVelocity", EColumnType.Other);
        public ExchangeColumnDefinition Area1D = new ExchangeColumnDefinition("Area1D", EColumnType.Other);
        public ExchangeColumnDefinition ExtranNodeVolume = new ExchangeColumnDefinition("ExtranNodeVolume", EColumnType.Other);

        public ExchangeColumnDefinitions(IExchangeTable exchangeTable)
        {
            // This must be assigned before registering, because RegisterForExchangeTable reads
            // _exchangeTable.
            _exchangeTable = exchangeTable;
            RegisterForExchangeTable();
        }

        /// <summary>
        /// Each call stores the index returned by the table on that definition's Index, which is
        /// what callers later pass as the column index.
        /// </summary>
        protected void RegisterForExchangeTable()
        {
            VExchange_1.RegisterForExchangeTable(_exchangeTable);
            HWaterLevelSurface.RegisterForExchangeTable(_exchangeTable);
            ModuleCheck.RegisterForExchangeTable(_exchangeTable);
            RainHeight.RegisterForExchangeTable(_exchangeTable);
            EffectiveRainHeight.RegisterForExchangeTable(_exchangeTable);
            HysteamArea.RegisterForExchangeTable(_exchangeTable);
            PipeVelocity.RegisterForExchangeTable(_exchangeTable);
            Area1D.RegisterForExchangeTable(_exchangeTable);
            ExtranNodeVolume.RegisterForExchangeTable(_exchangeTable);
        }
    }
}
