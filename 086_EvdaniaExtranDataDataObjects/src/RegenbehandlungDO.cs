/*
 * Exposes a database-write action on this partial class; the attribute registers it as a parameter
 * action, and calling it only delegates to Speicher_SQL_WriteVerknuepfungen.
 */
using Evdania.Extran.Database;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    public partial class RegenbehandlungDO : EvdaniaObjektDO, IEIntRegenbehandlung
    {

        #region "Aktionen"

        [ EvdaniaParameterAktion("Schreibe Verknüpfungen in Datenbank", false,EvdaniaParameterAktionAttribute.EThreadHandling.STARepent, null, null)]
        public override void Speicher_DBWrite()
        {
            Speicher_SQL_WriteVerknuepfungen();
        }
        #endregion
    }
}
