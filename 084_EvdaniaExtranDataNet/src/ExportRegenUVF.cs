using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.ImportExport.UVF;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Export einer Regenreihe verschiedener Schreiber nach Kalypso (UVF)
    /// 
    /// [Export Regenreihen] [Modulbeschreibung 4.1.1]
    /// </summary>
    public class ExportRegenUVF : ExportRegenBase
    {
        /// <summary>
        /// Konstruktor zum Exportieren von Regenreihen in eine Klimadatei.
        /// </summary>
        /// <param name="schreiber">Regenschreiber</param>
        /// <param name="reihe">Regenreihe</param>
        /// <param name="dtFrom">Startzeit. Es wird nur ab einschließlich dieser Zeit exportiert.</param>
        /// <param name="dtTo">Endzei. Es wird nur bis einschließlich Zeit exportiert.</param>
        /// <param name="dateiname">Name der Klimadatei.</param>
        /// <param name="system">EvdaniaSystem</param>
        public ExportRegenUVF(RegenschreiberDO schreiber, RegenreiheDO reihe, DateTime dtFrom, DateTime dtTo, string dateiname
            , Business.Framework.EvdaniaSystem system, bool exportAlsSummenganglinie)
            : base(dateiname, system)
        {
            // Schreiber and Reihe are wrapped in adapters so the UVF core works independently of
            // the data objects.
            Evdania.ImportExport.Adapters.RegenschreiberAdapter rsAd = ImportExportApdaterHelper.GetRegenschreiberAdapter(schreiber);
            Evdania.ImportExport.Adapters.RegenreiheAdapter rrAd = ImportExportApdaterHelper.GetRegenreiheAdpater(reihe);

            // exportAlsSummenganglinie is passed straight through; this class adds nothing beyond
            // choosing the UVF core.
            this.m_coreExporter = new Evdania.ImportExport.UVF.ExportRegenUvfCore(rsAd, rrAd, dtFrom, dtTo, this.Dateiname, exportAlsSummenganglinie);
        }





    }
}
