using System.Text;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Simulation;
using Evdania.IO;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Exportdatei für die Daten aus EXTRAN/XP die in ehemaligen Schnittstelle
    /// zu EvdaniaGIS benötigt wurden.
    /// Es stellt eine exportklasse für Daten bereit, die im CSV-Format kommenmieren.
    /// </summary>
    public class ExportEvdaniaGIS : ExportBasis
    {
        /// <summary>
        /// Created in WriteFile and released in Close.
        /// </summary>
        private CSVWriter datei;

        /// <summary>
        /// Art der Daten die exportiert werden sollen. Standardwert ist Unbekannt. 
        /// Es sollte ein anderer Wert Vorher gesetzt werden.
        /// </summary>
        private EArtExport artExport = EArtExport.Unbekannt;


        /// <summary>
        /// folgende Aufzählung beschreibt die Export-Arten des Datenexports in eine EvdaniaGISschnitstellendatei.
        /// </summary>
        public enum EArtExport
        {
            /// <summary>
            /// Wert wurde nicht gesetzt.
            /// </summary>
            Unbekannt = 0,

            /// <summary>
            /// Exportiert Bezeichnung, Koordinaten und Höhen eines jeden Knotens.
            /// </summary>
            Schachtkooordinaten = 1,

            /// <summary>
            /// Exportiert die Bezeichnungen aller Schächte für die Bestimmung der
            /// Ueberstauhaeufigkeit.
            /// </summary>
            Ueberstauhaeufigkeit = 2,

            /// <summary>
            /// Exportiert die Bezeichnungen aller Haltungen für die Bewertung.
            /// </summary>
            Bewertung = 3,

            /// <summary>
            /// Exportiert die Bezeichnungen aller Haltungen für die Hydraulik-Nummer.
            /// </summary>
            HydrHaltungsklasse = 4,
        }

        /// <summary>
        /// Legt fest, welche Art von Daten exportiert werden sollen.
        /// </summary>
        public ExportEvdaniaGIS.EArtExport ArtExport
        {
            // Write-only; must be set before the export runs, otherwise nothing beyond the header
            // is written.
            set { artExport = value; }
        }

        /// <summary>
        /// Konstruktor der Initialisiert die Variablen <value>extranSystem</value> und <value>dateiname</value>.
        /// </summary>
        /// <param name="dateiname">Name der Datei.</param>
        /// <param name="system">Systemobjekt der Schnittstelle.</param>
        public ExportEvdaniaGIS(string dateiname, EvdaniaSystem system)
            : base(dateiname, system)
        { }

        /// <summary>
        /// Schreibt die Daten in die Datei.
        /// </summary>
        protected override void WriteFile()
        {
            // Code page 1252 is not built into .NET Standard; the provider must be registered
            // before GetEncoding(1252), or that call throws.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            datei = new CSVWriter(Dateiname, Encoding.GetEncoding(1252));
            // Format header line, written for every export kind, including Unknown, which yields a
            // file with only this line.
            datei.WriteLine("EVDANIA-GIS 1.1");

            /*
             * Falls nur die Schachtkooordinaten gefragt,
             */
            if (artExport == ExportEvdaniaGIS.EArtExport.Schachtkooordinaten)
            {
                extranSystem.GetList<KnotenDO>().ForEach(delegate(KnotenDO knoten)
                    {
                        datei.Write("SCHACHTKOORDINATEN");
                        datei.Write(knoten.Name);
                        datei.Write(knoten.XKoordinate);
                        datei.Write(knoten.YKoordinate);
                        // The height column depends on the node type; other node types get an
                        // empty value so every row keeps the same column count.
                        if (knoten is SchachtDO)
                        {
                            datei.Write(((SchachtDO)knoten).Deckelhoehe);
                        }
                        else if (knoten is SpeicherbauwerkDO)
                        {
                            datei.Write(((SpeicherbauwerkDO)knoten).Gelaendehoehe);
                        }
                        else if (knoten is AuslassDO)
                        {
                            datei.Write(((AuslassDO)knoten).Gelaendehoehe);
                        }
                        else
                        {
                            datei.Write((double?)null);
                        }

                        datei.Write(knoten.Sohlhoehe);

                        datei.NextLine();
                    }
                );
            }

            /*
             * Falls nur die Haltungsbezeichnungen für die Bewertung gefragt
             */
            if (artExport == ExportEvdaniaGIS.EArtExport.Bewertung)
            {
                extranSystem.GetList<RohrDO>().ForEach(delegate(RohrDO rohr)
                    {
                        datei.Write("GIS_BEWERTUNG");
                        datei.Write(rohr.Name);
                        datei.NextLine();
                    }
                );
            }

            /*
             * Falls nur die Haltungsbezeichnungen für die
             * Hydraulik-Nummer gefragt sind
             */
            if (artExport == ExportEvdaniaGIS.EArtExport.HydrHaltungsklasse)
            {
                extranSystem.GetList<RohrDO>().ForEach(delegate(RohrDO rohr)
                    {
                        datei.Write("GIS_HYDR_NUMBER");
                        datei.Write(rohr.Name);
                        datei.NextLine();
                    }
                );
            }

            /*
             * Falls nur die Schachtbezeichnungen für die Bestimmung der Ueberstauhaeufigkeit gefragt
             */
            if (artExport == ExportEvdaniaGIS.EArtExport.Ueberstauhaeufigkeit)
            {
                // Only manholes are listed here, whereas the coordinate export covers every node
                // type.
                extranSystem.GetList<SchachtDO>().ForEach(delegate(SchachtDO knoten)
                    {
                        datei.Write("GIS_OVERFLOW");
                        datei.Write(knoten.Name);
                        datei.NextLine();
                    }
                );
            }
        }

        /// <summary>
        /// Schließt die Datei.
        /// </summary>
        public override void Close()
        {
            if (!(datei is null))
            {
                // The writer is flushed and released here and the field cleared, so calling Close
                // twice does nothing further.
                datei.Close();
                datei.Dispose();
                datei = null;
            }
        }
    }
}
