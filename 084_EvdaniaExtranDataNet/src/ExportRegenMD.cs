/*
 * Exports a rain series of one rain gauge in MD format. The constructor wraps the gauge and series
 * in import/export adapters and gives them to an MD core exporter, which it stores in the
 * inherited m_coreExporter; Write on the base class then produces the file. ExportManyYears splits
 * a span into one export per calendar year, each disposed by using, and gathers the errors of
 * those yearly exports into one returned text.
 */
using System;
using System.Text;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// [Export Regenreihen] [Modulbeschreibung 4.1.3]
    /// </summary>
    public class ExportRegenMD : ExportRegenBase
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
        public ExportRegenMD(RegenschreiberDO schreiber, RegenreiheDO reihe, DateTime dtFrom, DateTime dtTo, string dateiname, Business.Framework.EvdaniaSystem system)
            : base(dateiname, system)
        {
            Evdania.ImportExport.Adapters.RegenschreiberAdapter rsAd = ImportExportApdaterHelper.GetRegenschreiberAdapter(schreiber);
            Evdania.ImportExport.Adapters.RegenreiheAdapter rrAd = ImportExportApdaterHelper.GetRegenreiheAdpater(reihe);

            // Uses this.Dateiname as set by the base constructor, so the core writes to the path
            // the base class was given, and dtFrom and dtTo are handed on unchanged.
            this.m_coreExporter = new Evdania.ImportExport.MD.ExportRegenMdCore(rsAd, rrAd, dtFrom, dtTo, this.Dateiname);
        }

        /// <summary>
        /// Es wird eine beliebig lange Regenreihe im MD-Format exportiert
        /// </summary>
        /// <param name="schreiber"></param>
        /// <param name="reihe"></param>
        /// <param name="dtFrom"></param>
        /// <param name="dtTo"></param>
        /// <param name="dateiname">Name der Klimadatei.</param>
        /// <param name="system">EvdaniaSystem</param>
        /// <returns>Entstehende Fehlermeldungen</returns>
        public static string ExportManyYears(RegenschreiberDO schreiber, RegenreiheDO reihe,
            DateTime dtFrom, DateTime dtTo, string dateiname, Business.Framework.EvdaniaSystem system
            , bool consoleOutput, bool yearStyleForOne)
        {
            StringBuilder errorMeldungen = new StringBuilder();

            // Yearly chunks start on 1 January of dtFrom's year, so the multi-year branch does not
            // apply dtFrom's month and day.
            DateTime start = new DateTime(dtFrom.Year, 1, 1, 0, 0, 0);

            string justName = System.IO.Path.GetFileNameWithoutExtension(dateiname);
            string extName = System.IO.Path.GetExtension(dateiname);
            string directName = System.IO.Path.GetDirectoryName(dateiname);

            // A span inside one year gives a single file with the caller's exact dtFrom and dtTo.
            // An exception from Write here is not caught, so it reaches the caller instead of the
            // returned text.
            if (dtFrom.Year == dtTo.Year)
            {
                string datei = dateiname;

                if (yearStyleForOne)
                {
                    String sNr = String.Format("N{0}", start.Year);
                    datei = System.IO.Path.Combine(directName, justName + sNr + extName);
                }

                using (ExportRegenMD exp = new ExportRegenMD(schreiber, reihe, dtFrom, dtTo, datei, system))
                {
                    exp.Write();
                }
            }
            else
            {

                // For dtFrom in year Y and dtTo in year Y+2 this runs three times and writes
                // regenNY, regenN(Y+1) and regenN(Y+2). Each file covers its whole year, so dtTo's
                // month and day are not applied either.
                while (start.Year <= dtTo.Year)
                {
                    DateTime end = new DateTime(start.Year, 12, 31, 23, 59, 0);

                    String sNr = String.Format("N{0}", start.Year);
                    string datei = System.IO.Path.Combine(directName, justName + sNr + extName);

                    if (consoleOutput)
                    {
                        System.Console.WriteLine(start.Year.ToString());
                    }
                    using (ExportRegenMD exp = new ExportRegenMD(schreiber, reihe, start, end, datei, system))
                    {
                        try
                        {
                            exp.Write();
                        }
                        catch (Exception ex)
                        {
                            // A failing year is recorded with its start, end and message, and the
                            // loop goes on with the next year, so one bad year does not stop the
                            // rest.
                            errorMeldungen.AppendLine(String.Format(Properties.Resources.FehlerRegenreiheMD, start.ToShortDateString(), end.ToShortDateString(), ex.Message));
                            if (consoleOutput)
                            {
                                System.Console.WriteLine(String.Format(Properties.Resources.FehlerRegenreiheMD, start.ToShortDateString(), end.ToShortDateString(), ex.Message));
                            }
                        }
                    }
                    start = new DateTime(start.Year + 1, 1, 1, 0, 0, 0);
                }
            }
            // Empty when no year failed.
            return errorMeldungen.ToString();
        }
    }
}
