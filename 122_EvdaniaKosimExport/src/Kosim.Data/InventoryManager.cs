// Written for 122 from its callers (the KOSIM data library with the namespaces Evdania.Kosim.Data and
// Evdania.Kosim.Data.Inventory is not in this repository): the manager that holds a KOSIM inventory and writes it as
// the kdtx project file.
using System;
using System.Data;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data
{
    /// <summary>
    /// Dateiformat des Inventars.
    /// </summary>
    public enum Formattyp
    {
        XmlFormat = 0
    }
}

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Verwaltet das Inventar eines KOSIM-Projekts: Anlegen (Clear, New, Complete), Objekt-Ids und Schreiben der Datei.
    /// </summary>
    public class InventoryManager
    {
        /// <summary>Version, die ein neues Inventar im Kopf ("kosim") trägt.</summary>
        public const string VERSION = "7.8.2";

        /// <summary>Name der konstanten Periode, die jedes vollständige Inventar hat.</summary>
        public const string PERIODE_KONSTANT = "Konstant";

        private int m_iLetzteId;

        /// <summary>KF-Werte berechnen (Projekteinstellung im Kopf der Datei).</summary>
        public static bool KfWert { get; set; }

        /// <summary>Frachten berechnen (Projekteinstellung im Kopf der Datei).</summary>
        public static bool Fracht { get; set; }

        /// <summary>Versickerung berechnen (Projekteinstellung im Kopf der Datei).</summary>
        public static bool Versickerung { get; set; }

        /// <summary>Beim Schreiben auch eine DSN-Datei anlegen; dieses Inventar schreibt nur die Projektdatei.</summary>
        public static bool CreateDSNFile { get; set; }

        public KosimInventory dsKosimInventory { get; } = new KosimInventory();

        public string Filename { get; set; }

        public Formattyp Format { get; set; } = Formattyp.XmlFormat;

        public InventoryManager(string strFilename)
        {
            Filename = strFilename;
        }

        /// <summary>Leert alle Tabellen; die Ids beginnen wieder bei 1.</summary>
        public void Clear()
        {
            dsKosimInventory.Clear();
            m_iLetzteId = 0;
        }

        /// <summary>Legt den Kopf eines neuen Inventars an.</summary>
        public void New()
        {
            KosimInventory.kosimRow kopf = dsKosimInventory.kosim.NewRow();
            kopf.id = NeueId();
            kopf.Bezeichnung = System.IO.Path.GetFileNameWithoutExtension(Filename ?? string.Empty);
            kopf.version = VERSION;
            dsKosimInventory.kosim.Rows.Add(kopf);
        }

        /// <summary>Ergänzt die Einträge, die jedes Inventar hat: die konstante Periode und die Vorgaben der Gebietsdatengenerierung.</summary>
        public void Complete()
        {
            InventoryManager im = this;
            if (Periode.GetID(ref im, PERIODE_KONSTANT) == 0)
            {
                KosimInventory.PeriodeRow periode = dsKosimInventory.Periode.NewRow();
                periode.id = NeueId();
                periode.Bezeichnung = PERIODE_KONSTANT;
                dsKosimInventory.Periode.Rows.Add(periode);
            }
            if (dsKosimInventory.GenerierungGebietsdaten.Rows.Count == 0)
            {
                KosimInventory.GenerierungGebietsdatenRow gen = dsKosimInventory.GenerierungGebietsdaten.NewRow();
                gen.id = NeueId();
                dsKosimInventory.GenerierungGebietsdaten.Rows.Add(gen);
            }
        }

        /// <summary>Schreibt das Inventar nach <see cref="Filename"/>; die Berechnungsschalter stehen im Kopf.</summary>
        public void Write()
        {
            foreach (KosimInventory.kosimRow kopf in dsKosimInventory.kosim.Rows)
            {
                kopf.fracht = Fracht;
                kopf.kfwert = KfWert;
                kopf.versickerung = Versickerung;
            }
            switch (Format)
            {
                case Formattyp.XmlFormat:
                    dsKosimInventory.WriteXml(Filename, XmlWriteMode.IgnoreSchema);
                    break;
                default:
                    throw new NotSupportedException(Format.ToString());
            }
        }

        /// <summary>Nächste freie Id (Ids sind über alle Tabellen eindeutig, 0 heißt "nicht angelegt").</summary>
        internal int NeueId() => ++m_iLetzteId;

        /// <summary>Legt eine Zeile mit neuer Id an und gibt die Id zurück.</summary>
        internal int Neu<TRow>(KosimTable<TRow> table, Action<TRow> init = null) where TRow : KosimInventory.KosimRow
        {
            TRow row = table.NewRow();
            row.id = NeueId();
            init?.Invoke(row);
            table.Rows.Add(row);
            return row.id;
        }
    }
}
