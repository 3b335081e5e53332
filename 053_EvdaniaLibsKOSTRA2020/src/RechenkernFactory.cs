using Evdania.Libs.KOSTRA2020.Core;

namespace Evdania.Libs.KOSTRA2020
{
    /// <summary>
    /// Liefert den Rechenkern für eine Abfrage: im Demo-Modus (<see cref="KOSTRA2020.IsDemo"/>) den Demo-Kern, sonst den Standard-Kern.
    /// </summary>
    internal class RechenkernFactory
    {
        private readonly KOSTRA2020Database _database;

        private RechenkernFactory(KOSTRA2020Database database)
        {
            _database = database;
        }

        internal static RechenkernFactory Create(KOSTRA2020Database database)
        {
            return new RechenkernFactory(database);
        }

        internal Rechenkern Get(DIN1986Params din1986Params)
        {
            Rechenkern rechenkern = KOSTRA2020.IsDemo ? new RechenkernDemo() : new RechenkernStandard();
            rechenkern.Database = _database;
            return rechenkern;
        }
    }
}
