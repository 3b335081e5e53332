using System;
using System.Data;
using System.IO;
using System.Linq;
using Evdania.Extran.Database;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Regressionstest der Ergebnisse: CreateTest legt die aktuelle Ergebnisdatenbank als Testdatenbank ab,
    /// RunTest vergleicht die Ergebnisdatenbank Tabelle für Tabelle und Zeile für Zeile mit ihr.
    /// </summary>
    public class Testdatenbank
    {
        private readonly string pfad;
        private readonly DirectDatabase ergebnis;
        private DirectDatabase test;

        public Testdatenbank(string pfad, DirectDatabase ergebnis)
        {
            this.pfad = pfad;
            this.ergebnis = ergebnis;
        }

        public void CreateTest()
        {
            ergebnis.Commit();
            File.Copy(ergebnis.DatabaseName, pfad, true);
        }

        /// <summary>
        /// Protokolliert jede Abweichung und wirft am Ende, wenn es welche gibt.
        /// </summary>
        public void RunTest()
        {
            test = new DirectDatabase(ergebnis.DbManagerType);
            test.Open(pfad);
            int abweichungen = 0;
            var ergebnisTabellen = ergebnis.GetTableNames();
            foreach (string tabelle in test.GetTableNames().OrderBy(t => t))
            {
                if (!ergebnisTabellen.Contains(tabelle))
                {
                    Logger.Log.Message($"Test: Tabelle {tabelle} fehlt in den Ergebnissen");
                    abweichungen++;
                    continue;
                }
                abweichungen += Vergleiche(tabelle, test.GetTable(tabelle), ergebnis.GetTable(tabelle));
            }
            if (abweichungen > 0)
            {
                throw new EvdaniaDatabaseException($"Test: {abweichungen} Abweichungen zu {pfad}");
            }
        }

        private static int Vergleiche(string tabelle, DataTable soll, DataTable ist)
        {
            int abweichungen = 0;
            if (soll.Rows.Count != ist.Rows.Count)
            {
                Logger.Log.Message($"Test: {tabelle} hat {ist.Rows.Count} statt {soll.Rows.Count} Zeilen");
                return 1;
            }
            for (int i = 0; i < soll.Rows.Count; i++)
            {
                foreach (DataColumn spalte in soll.Columns)
                {
                    object a = soll.Rows[i][spalte.ColumnName];
                    object b = ist.Columns.Contains(spalte.ColumnName) ? ist.Rows[i][spalte.ColumnName] : null;
                    if (!Equals(a, b) && !(a is byte[] x && b is byte[] y && x.SequenceEqual(y)))
                    {
                        Logger.Log.Message($"Test: {tabelle} Zeile {i + 1} {spalte.ColumnName}: {b} statt {a}");
                        abweichungen++;
                    }
                }
            }
            return abweichungen;
        }

        public void Close()
        {
            test?.Close();
            test = null;
        }
    }
}
