/*
 * Writes pollutant-load time series to a CSV file in either a Kosim 6.3 or a Kosim 7.1 layout,
 * chosen by KosimVersion. Open must run first: it keeps the start info, opens the writer with code
 * page 1252, writes the version header and adds the column titles only when a HysPar parameter set
 * exists. Zeitschritt then appends one row per time step, and Close releases the writer.
 */
using System;
using System.Text;
using Evdania.IO;
using Evdania.Extran.Data.DataObjects;
using System.Reflection;
using static Evdania.Business.Framework.Configuration;

namespace Evdania.Extran.Data.Net
{
    public class ErgebnisKosimCSV : FormatBasis, IErgebnisHystem
    {
        public enum KosimCSVVersion
        {
            Kosim_6_3=6,
            Kosim_7_1=7

        }

        /// <summary>
        /// Must be set before Open, because Open and Zeitschritt both branch on it; changing it in
        /// between mixes the two layouts in one file.
        /// </summary>
        public KosimCSVVersion KosimVersion = KosimCSVVersion.Kosim_6_3;
        private CSVWriter datei;
        private StartinformationHystem info;
        private HysParParametersatzDO hyspar;

        public void Open(StartinformationHystem info)
        {
            this.info = info;
            this.Ausgabedatei = true;
            this.UseDirectoryHint();

            // Registering the code-pages provider lets GetEncoding(1252) resolve on .NET runtimes
            // that ship only Unicode encodings.
            Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            datei = new CSVWriter(this.Dateiname, System.Text.Encoding.GetEncoding(1252));

            if (KosimVersion == KosimCSVVersion.Kosim_6_3)
            {
                WriteHeader6();
            }
            else
            {
                WriteHeader7();
            }
            

            // Without a parameter set no title rows are written, but Zeitschritt still writes data
            // rows. WriteTitel7 reads hyspar, so it may only run inside this check.
            hyspar = extranSystem.GetFirst<HysParParametersatzDO>();
            if (hyspar != null)
            {
                if (KosimVersion == KosimCSVVersion.Kosim_6_3)
                {
                    WriteTitel6();
                }
                else
                {
                    WriteTitel7();
                }
                
            }
        }

        private void WriteHeader6()
        {
            datei.WriteLine("EVDANIA KOSIM 6.3 GANGLINIE");
            datei.Write("VERSION");
            datei.Write("HYSTEM");
            // ToString(3) keeps major.minor.build, e.g. "8.2.1".
            datei.Write(Assembly.GetExecutingAssembly().GetName().Version.ToString(3));
            datei.NextLine();
        }

        private void WriteHeader7()
        {
            datei.WriteLine("EVDANIA KOSIM 7.1 GANG PROG");
            datei.Write("VERSION");
            datei.Write("HYSTEM");
            datei.Write(Assembly.GetExecutingAssembly().GetName().Version.ToString(3));
            datei.NextLine();
        }

        private void WriteTitel6()
        {
            datei.Write("Datum / Zeit");
            foreach (StoffgroesseDO stoff in info.StoffListe)
            {
                datei.Write(stoff.Name + " [kg/s]");
            }
            datei.NextLine();
        }

        private void WriteTitel7()
        {
            // This header is one literal line that carries its own quotes and commas, unlike the
            // rows built cell by cell.
            datei.WriteLine("\"HEADER_ZEITRAUM\",\"Start\",\"Ende\",\"DeltaT_sek\"");
            datei.Write("ZEITRAUM");
            datei.Write(hyspar.SimulationAnfang);
            datei.Write(hyspar.SimulationEnde);
            // The step setting times 60 fills the DeltaT_sek column, e.g. 5 becomes 300.
            datei.Write(Cfg.ExtranIO.ZeitschrittHystem * 60);
            datei.NextLine();

            datei.Write("HEADER_STOFFGROESSEN");
            datei.Write("Anzahl");
            for (int i = 0; i < info.StoffListe.Count; i++)
            {
                // Column names are zero-based, so three substances give SG_0, SG_1 and SG_2.
                datei.Write("SG_" + i.ToString());
            }
            datei.NextLine();

            datei.Write("STOFFGROESSEN");
            datei.Write(info.StoffListe.Count);
            foreach (StoffgroesseDO stoff in info.StoffListe)
            {
                datei.Write(stoff.Name);
            }
            datei.NextLine();

            datei.WriteLine("\"HEADER_KVALUE\",\"IDElement\",\"IDKStream\",\"IndexStream\",\"Bezeichnung\",\"Einheit\"");
            int counter = 0;
            foreach (StoffgroesseDO stoff in info.StoffListe)
            {
                datei.Write("KVALUE");
                datei.Write(1);     // IDElement: aktuell gehen fast alle unserer Ergebnisse zum Kläranlagen Control. !Vorsicht:  Ganglinie und Zielkennlinie!
                datei.Write(1);     // IDKStream (Outlet)
                // The zero-based counter matches the SG_ column order written above.
                datei.Write(counter++);
                datei.Write("Ablauf " + stoff.Name);
                datei.Write("kg/s");
                datei.NextLine();
            }

            datei.Write("HEADER_V");
            datei.Write("Zeitpunkt");
            foreach (StoffgroesseDO stoff in info.StoffListe)
            {
                datei.Write("Ablauf " + stoff.Name);
            }
            datei.NextLine();
        }

        public void Zeitschritt(DateTime zeitpunkt)
        {
            if (KosimVersion == KosimCSVVersion.Kosim_7_1)
            {
                // In the 7.1 layout each data row starts with the record tag V, to match the
                // HEADER_V line.
                datei.Write("V");
            }
            datei.Write(zeitpunkt);
            foreach (StoffgroesseDO stoff in info.StoffListe)
            {
                // Values follow StoffListe order, matching the title columns. They are read at
                // call time, so the rates must already hold this step's values.
                datei.Write(stoff.FrachtrateZeitschritt);
            }
            datei.NextLine();
        }

        /// <summary>
        /// This format has no balance output.
        /// </summary>
        public void Bilanz(BilanzdatenHystem daten)
        {
        }

        public override void Close()
        {
            if (datei != null)
            {
                datei.Close();
                datei.Dispose();
            }
            // Nulling the field makes a second Close do nothing.
            datei = null;
        }
    }
}
