using Evdania.HE2D.CouplingInterface;

namespace Evdania.HE2D.CouplingEngine
{
    /// <summary>
    /// Ein Eintrag der Gesamtbilanz, wie ein Modul ihn meldet (der Name ist der des Moduls).
    /// </summary>
    internal class BalanceEntry : IBalanceEntry
    {
        public BalanceEntry(string moduleName, string comment, EBalanceType balanceType, double value)
        {
            ModuleName = moduleName;
            Comment = comment;
            BalanceType = balanceType;
            Value = value;
        }

        public string ModuleName { get; }

        public EBalanceType BalanceType { get; }

        public string Comment { get; }

        public double Value { get; }
    }
}
