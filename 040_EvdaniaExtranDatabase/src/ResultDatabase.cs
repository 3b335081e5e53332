using System.Collections.Generic;
using System.Linq;
using Evdania.Basestructures;

namespace Evdania.Extran.Database
{
    /// <summary>
    /// Eine geöffnete Ergebnisdatenbank mit ihren Ergebnisarten (je Ansicht eine ResultConfig),
    /// von denen eine aktiv ist. Geschrieben aus den Aufrufern (085 ViewerManager, 079, 056, 119).
    /// </summary>
    public class ResultDatabase : IResultDatabase
    {
        public string Dateiname { get; set; }

        /// <summary>Die Datenbank (ihre Aufrufer lesen und schreiben direkt auf ihr)</summary>
        public DirectDatabase DataBase { get; set; }

        IDirectDatabase IResultDatabase.DataBase
        {
            get => DataBase;
            set => DataBase = (DirectDatabase)value;
        }

        public List<string> Produktnamen { get; } = new List<string>();

        public List<ResultConfig> ResultConfigs { get; } = new List<ResultConfig>();

        public List<IResultConfig> ListResultConfigs => ResultConfigs.Cast<IResultConfig>().ToList();

        /// <summary>Ergebnisart der aktiven Ansicht</summary>
        public string ActiveResultType { get; set; }

        /// <summary>Die Ergebnisart mit dem Typ ActiveResultType (null, wenn keine passt)</summary>
        public IResultConfig ActiveResultconfig => ResultConfigs.FirstOrDefault(rc => rc.ResultType == ActiveResultType);
    }
}
