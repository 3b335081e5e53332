/*
 * Writes the network held by the extran system into a SWMM input file. WriteFile calls a fixed
 * series of section writers; each one fetches one kind of data object, writes a bracketed section
 * header and then one space-separated line per object. All output goes through a small set of
 * Write helpers that share the writer, the invariant number format and a line-start flag that
 * decides whether a separator is needed. Before any section is written, the constant inflows of
 * pipes are spread onto their end manholes. Some writers leave state for later ones: area
 * polygons, kinked pipes, a constant-inflow flag, and default curve names stored on the data
 * objects. Rain series assigned to gauges go into separate cumulative rain files next to the main
 * file, and Close releases the main writer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using NetTopologySuite.Geometries;
#pragma warning disable CS8632 // The annotation for nullable reference types should only be used in code within a '#nullable' annotations context.

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Exportiert in eine SWMM-Datei.
    /// </summary>
    public class ExportSWMMDatei : ExportBasis
    {
        #region Felder

        /// <summary>
        /// Die Ausgabedatei.
        /// </summary>
        private StreamWriter? datei;
        /// <summary>
        /// Der Provider zur Formatierung der Zahlen.
        /// </summary>
        private IFormatProvider? format;
        /// <summary>
        /// True, wenn es Schächte mit konstantem Zufluss gibt.
        /// </summary>
        private bool hasConstantInflow;
        /// <summary>
        /// Der Parameter zur Rechenlaufsteuerung.
        /// </summary>
        private ExtranParametersatzDO? extranParameter;
        /// <summary>
        /// Der Parameter zur Regensteuerung.
        /// </summary>
        private HystemParametersatzDO? hystemParameter;
        /// <summary>
        /// Zeilenanfang.
        /// </summary>
        private bool zeilenanfang;
        /// <summary>
        /// Die Liste der Rohre.
        /// </summary>
        private List<RohrDO> rohrListe;

        /// <summary>
        /// Die Liste der Schächte.
        /// </summary>
        private List<SchachtDO> schachtListe;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// True, um in SWMM nicht erlaubte Leerzeichen zu ersetzen.
        /// </summary>
        public bool ErsetzeLeerzeichen { get; set; }

        /// <summary>
        /// Der Parameter zur Steuerung des Rechenlaufs.
        /// </summary>
        public ExtranParametersatzDO? ExtranParameter
        {
            // Read by WriteOptions. When it is null, the export writes only the fixed options,
            // with no title, no routing model and no run-control dates or steps.
            get { return extranParameter; }
            set { extranParameter = value; }
        }

        /// <summary>
        /// Der Parameter zur Steuerung des Regenaufrufs.
        /// </summary>
        public HystemParametersatzDO? HystemParameter
        {
            // Read by WriteRegenschreiber, which looks up gauge assignments by comparing against
            // this exact instance. When it is null, neither the raingage section nor any rain data
            // file is written.
            get { return hystemParameter; }
            set { hystemParameter = value; }
        }


        /// <summary>
        /// Die Liste der Flächen mit Geometrie.
        /// </summary>
        private List<FlaecheDO> flaecheMitGeometrie = new List<FlaecheDO>();

        /// <summary>
        /// Die Liste der Rohre mit Knick in Haltung.
        /// </summary>
        private List<RohrDO> rohrHmK = new List<RohrDO>();

        #endregion

        /// <summary>
        /// Die Erstellung.
        /// </summary>
        /// <param name="dateiname">Die Ausgabedatei.</param>
        /// <param name="system">Das System der Anwendung.</param>
        public ExportSWMMDatei(string? dateiname, EvdaniaSystem? system)
            : base(dateiname, system)
        {
            // Space replacement is on by default, so a name such as "Schacht 1" is written as
            // Schacht_1 unless a caller turns the property off before exporting.
            ErsetzeLeerzeichen = true;
        }

        /// <summary>
        /// Kennzeichnet einen Wiedereintritt.
        /// </summary>
        private bool firstKurve = true;

        #region Schreiben

        /// <summary>
        /// Einen Zeilenenumbruch schreiben.
        /// </summary>
        private void WriteLine()
        {
            // Marks the next field as the first of a new line, so the following Write or WritePure
            // emits no leading separator.
            datei.WriteLine();
            zeilenanfang = true;
        }

        /// <summary>
        /// Einen Text samt Zeilenenumbruch schreiben.
        /// </summary>
        /// <param name="text">Der zu schreibende Text.</param>
        private void WriteLine(string text)
        {
            // Writes the text raw: no separator, no quoting and no underscore replacement. It is
            // used for section headers and for complete option lines assembled by the caller.
            datei.Write(text);
            datei.WriteLine();
        }

        /// <summary>
        /// Einen Namen schreiben.
        /// </summary>
        /// <param name="text">Der zu schreibende Name.</param>
        private void WriteName(string? text)
        {
            // Replacement happens only when it is enabled and the text is non-empty. A null name
            // falls through to Write, which emits an empty quoted pair so the field position is
            // kept.
            if (ErsetzeLeerzeichen && !string.IsNullOrEmpty(text))
            {
                Write(text!.Replace(' ', '_'));
            }
            else
            {
                Write(text);
            }
        }

        /// <summary>
        /// Einen Text schreiben.
        /// </summary>
        /// <param name="text">Der zu schreibende Text.</param>
        private void Write(string? text)
        {
            // Fields within a line are separated by exactly one space. The first field after a
            // WriteLine gets no separator and clears the flag, so every later field in that line
            // gets one.
            if (!zeilenanfang)
            {
                datei.Write(" ");
            }
            else
            {
                zeilenanfang = false;
            }

            // A null text becomes an empty quoted string, so SWMM still sees a field in this
            // position and the following columns are not shifted.
            if (text == null)
            {
                datei.Write("\"\"");
            }
            else
            {
                // Text containing a space is wrapped in double quotes so it stays one field. For
                // example, the text Rain gauge is written in quotes, while Rain_gauge is written
                // bare.
                if (text.Contains(' '))
                {
                    datei.Write('"');
                }

                datei.Write(text);

                if (text.Contains(' '))
                {
                    datei.Write('"');
                }
            }
        }

        /// <summary>
        /// Einen Text schreiben.
        /// </summary>
        /// <param name="text">Der zu schreibende Text.</param>
        private void WritePure(string? text)
        {
            // Uses the same separator handling as Write but skips null handling and quoting. Text
            // with spaces, such as a treatment expression or a literal pair of quotes, therefore
            // goes out exactly as given.
            if (!zeilenanfang)
            {
                datei.Write(" ");
            }
            else
            {
                zeilenanfang = false;
            }

            datei.Write(text);
        }

        /// <summary>
        /// Eine Zahl schreiben.
        /// </summary>
        /// <param name="zahl">Die zu schreibende Zahl.</param>
        private void Write(double zahl)
        {
            // Numbers are formatted with the provider set in WriteFile, so 12.5 is written as 12.5
            // and never with a decimal comma. Integer arguments such as Write(0) or Write(1)
            // resolve to this overload.
            this.Write(string.Format(format, "{0}", zahl));
        }

        /// <summary>
        /// Einen möglicherweise undefinierten Wert schreiben.
        /// </summary>
        /// <param name="zahl">Der zu schreibende Wert.</param>
        private void Write(double? zahl)
        {
            // A null value formats to an empty string, so only the separator is written for it. A
            // present value is formatted the same way as in the non-nullable overload.
            this.Write(string.Format(format, "{0}", zahl));
        }

        /// <summary>
        /// Einen möglicherweise undefinierten Wert schreiben.
        /// </summary>
        /// <param name="wert">Der zu schreibende Wert.</param>
        private void Write(bool? wert)
        {
            // Null and false both give NO; only true gives YES. This is the form used for the flap
            // gate fields of outfalls, orifices, weirs, outlets and losses.
            if (!wert.HasValue || !wert.Value)
            {
                this.Write("NO");
            }
            else
            {
                this.Write("YES");
            }
        }

        #endregion

        /// <summary>
        /// Exportiert die Datei.
        /// </summary>
        protected override void WriteFile()
        {
            // Code page 1252 can only be requested after the code pages provider is registered on
            // .NET Core and later. WriteRegenreihe relies on this registration for its rain files
            // as well.
            System.Text.Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            // Opens the output file for overwriting, not appending. Every section is written
            // through this one writer, which Close releases.
            this.datei = new StreamWriter(this.Dateiname!, false, System.Text.Encoding.GetEncoding(1252));
            // Resets the line-start flag so the first field of the file gets no leading space.
            zeilenanfang = true;
            // Every numeric field uses the invariant culture, independent of the regional settings
            // of the machine running the export.
            this.format = CultureInfo.InvariantCulture;

            // Wer Ein - oder Ausläufe benutzt, bekommt konstanten Zufluss.
            this.schachtListe = this.extranSystem.GetList<SchachtDO>();
            // Resets the totals before accumulating. Without this, a second export on the same
            // objects would add the pipe shares on top of the totals from the previous run.
            foreach (SchachtDO schacht in this.schachtListe)
            {
                schacht.KonstanterZufluss = 0;
            }

            this.rohrListe = this.extranSystem.GetList<RohrDO>();
            foreach (RohrDO rohr in this.rohrListe)
            {
                // Each pipe's constant inflow is split equally between its two end manholes. For
                // example, 0.04 on a pipe adds 0.02 to the upper and 0.02 to the lower manhole,
                // and a manhole shared by several pipes collects the sum of their halves. If an
                // end reference is missing, that half is not assigned anywhere.
                if (rohr.KonstanterZuflussTezg > 0)
                {
                    if (rohr.SchachtObenRef != null)
                    {
                        rohr.SchachtObenRef.KonstanterZufluss += rohr.KonstanterZuflussTezg * 0.5;
                    }

                    if (rohr.SchachtUntenRef != null)
                    {
                        rohr.SchachtUntenRef.KonstanterZufluss += rohr.KonstanterZuflussTezg * 0.5;
                    }
                }
            }

            // The order of calls is the section order in the file and also carries dependencies.
            // WriteFlaechen fills the polygon list for WriteFlaechenKoordinaten, WriteSchacht sets
            // the inflow flag for WriteInflow, and WriteRohr records kinked pipes for WriteHmK.
            // The outfall, divider, storage, pump and outlet writers assign default table names
            // that WriteKurven later filters on.
            WriteOptions();
            this.WriteRegenschreiber();
            this.WriteFlaechen();
            this.WriteSchacht();
            this.WriteAuslass();
            this.WriteAbzweig();
            this.WriteSpeicherschacht();
            this.WriteRohr();
            this.WritePumpe();
            this.WriteGrundseitenauslass();
            this.WriteWehr();
            this.WriteDrossel();
            this.WriteProfil();
            this.WriteProfilTransects();
            this.WriteVerluste();
            this.WriteRegeln();
            this.WriteSchmutzfracht();
            this.WriteInflow();
            this.WriteAbwasserbehandlung();
            this.WriteMuster();
            this.WriteKurven();
            this.WriteZeitreihen();
            this.WriteKoordinaten();
            this.WriteHmK();
            this.WriteFlaechenKoordinaten();
            this.WriteRegenschreiberKoordinaten();
        }

        /// <summary>
        /// Schreibt die Options-Sektion.
        /// </summary>
        private void WriteOptions()
        {
            // A title section is written only when the first comment of the parameter set is
            // non-empty, and it holds that comment as one raw line.
            if (this.extranParameter != null && !string.IsNullOrEmpty(this.extranParameter.Kommentar1))
            {
                this.WriteLine("[TITLE]");
                this.WriteLine(this.extranParameter.Kommentar1!);
            }

            this.WriteLine("[OPTIONS]");
            // These options are fixed: flows in cubic metres per second, and link offsets given as
            // depths above the node invert. The depth setting matches the offset arithmetic in
            // WriteRohr, WriteGrundseitenauslass and WriteWehr.
            this.WriteLine("FLOW_UNITS CMS");
            this.WriteLine("LINK_OFFSETS DEPTH");
            this.WriteLine("INERTIAL_DAMPING NONE");
            this.WriteLine("NORMAL_FLOW_LIMITED BOTH");
            if (this.extranParameter != null)
            {
                // Routing models not listed in this switch produce no FLOW_ROUTING line.
                switch (this.extranParameter.RoutingModell)
                {
                    //Dynamic-Wave
                    case ERoutingModell.DynamischeWelle:
                        this.WriteLine("FLOW_ROUTING DYNWAVE");
                        break;
                    case ERoutingModell.KinematischeWelle:
                        this.WriteLine("FLOW_ROUTING KINWAVE");
                        break;
                    case ERoutingModell.ReineTranslation:
                        this.WriteLine("FLOW_ROUTING STEADY");
                        break;
                }
                #region Rechenlaufsteuerung

                // Dates use the en-US short date pattern (month/day/year) regardless of the local
                // culture. The times use ToShortTimeString, which follows the current culture
                // instead.
                var formatProvider = new CultureInfo("en-US");
                this.WriteLine("START_DATE " + this.ExtranParameter!.SimulationAnfang.ToString("d", formatProvider));
                this.WriteLine("START_TIME " + this.ExtranParameter.SimulationAnfang.ToShortTimeString());
                this.WriteLine("END_DATE " + this.ExtranParameter.SimulationEnde.ToString("d", formatProvider));
                this.WriteLine("END_TIME " + this.ExtranParameter.SimulationEnde.ToShortTimeString());
                this.WriteLine("REPORT_START_DATE " + this.extranParameter.BerichtAnfang.ToString("d", formatProvider));
                this.WriteLine("REPORT_START_TIME " + this.extranParameter.BerichtAnfang.ToShortTimeString());
                this.WriteLine("REPORT_STEP " + this.extranParameter.BerichtZeitschritt.ToString());
                // ROUTING_STEP is assembled from separate fields. WritePure clears the line-start
                // flag, so the step value that follows is written after one space and formatted
                // with the invariant provider.
                WritePure("ROUTING_STEP");
                Write(this.extranParameter.SimulationZeitschritt);
                this.WriteLine();
                // The steady-state flag becomes YES when set and NO otherwise.
                this.WriteLine("SKIP_STEADY_STATE " + (this.extranParameter.UeberspringeStabilenZustand ? "YES" : "NO"));

                #endregion
            }
        }

        /// <summary>
        /// Schreibt die Regenschreiber-Sektion.
        /// </summary>
        private void WriteRegenschreiber()
        {
            // Without a rain parameter set, no gauge can be matched to a rain series, so the whole
            // section and all rain files are skipped.
            if (this.hystemParameter == null)
            {
                return;
            }

            List<RegenschreiberDO> regenschreiberListe = this.extranSystem.GetList<RegenschreiberDO>();
            if (regenschreiberListe.Any())
            {
                this.WriteLine("[RAINGAGES]");
                foreach (RegenschreiberDO regenschreiberDO in regenschreiberListe)
                {
                    WriteName(regenschreiberDO.Name);
                    // Takes the first assignment that links this gauge to the current rain
                    // parameter set. If none is found, the defaults below are used for the
                    // interval and the file name.
                    RegenschreiberZuordnungDO? zuordnung = this.extranSystem.GetList<RegenschreiberZuordnungDO>(z => z.HystemParametersatzRef == this.hystemParameter && z.RegenschreiberRef == regenschreiberDO)
                        .FirstOrDefault();

                    string datenquelle;
                    this.Write("CUMULATIVE");
                    // The recording interval is written as hours:minutes, using the series
                    // interval width as two-digit minutes. For example, 5 gives 0:05 and 15 gives
                    // 0:15. Without an assigned series, 0:05 is used.
                    if (zuordnung == null || zuordnung.RegenreiheRef == null)
                    {
                        this.Write("0:05");
                    }
                    else
                    {
                        this.Write(string.Format("0:{0:00}", zuordnung.RegenreiheRef.Intervallbreite));
                    }
                    // Writes a snow catch factor of 1, followed by the FILE keyword that names the
                    // data source type.
                    this.Write(1);
                    this.Write("FILE");
                    // Without a file name in the assignment, the data file is called Rain.dat. The
                    // same name is passed to WriteRegenreihe, so the gauge line and the written
                    // file agree.
                    if (zuordnung == null || string.IsNullOrEmpty(zuordnung.Dateiname))
                    {
                        datenquelle = "Rain.dat";
                    }
                    else
                    {
                        datenquelle = zuordnung.Dateiname!;
                    }

                    this.Write(datenquelle);
                    // The station name is written here and is also repeated at the start of every
                    // line of the rain file, which is how the file identifies the station.
                    this.Write(regenschreiberDO.Station!);
                    this.Write("MM");
                    this.WriteLine();
                    // A rain file is written only when a rain series is assigned. Without one, the
                    // gauge line still names the file but this export does not create it.
                    if (zuordnung != null && zuordnung.RegenreiheRef != null)
                    {
                        this.WriteRegenreihe(regenschreiberDO.Station!, zuordnung.RegenreiheRef, datenquelle);
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt eine Regenreihen-Datei.
        /// </summary>
        /// <param name="regen">Der Regen.</param>
        /// <param name="dateiname">Der Name der zu schreibenden Datei.</param>
        private void WriteRegenreihe(string regenschreiber, RegenreiheDO regen, string dateiname)
        {
            // The rain file is placed in the same directory as the main output file and uses the
            // same code page, which depends on the provider registration done in WriteFile.
            StreamWriter regenDatei = new StreamWriter(Path.Combine(Path.GetDirectoryName(this.Dateiname!)!, dateiname), false, System.Text.Encoding.GetEncoding(1252));

            // Values are summed to match the CUMULATIVE form declared for the gauge. For example,
            // 0.2, no value, 0.3 gives lines ending in 0.2 and 0.5. An interval without a value
            // gets no line at all.
            double kumuliert = 0;
            foreach (EvdaniaKeyValuePair<DateTime, double?> paar in regen.Niederschlag)
            {
                if (paar.Value.HasValue)
                {
                    kumuliert += paar.Value.Value;
                    // Each line holds the station, year, month, day, hour and minute of the
                    // interval, followed by the running total, all formatted with the invariant
                    // culture.
                    regenDatei.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} {5} {6}", regenschreiber, paar.Key.Year, paar.Key.Month, paar.Key.Day, paar.Key.Hour, paar.Key.Minute, kumuliert));
                }
            }

            // The file is closed here, so each call leaves one complete rain file behind
            // independently of the main writer.
            regenDatei.Close();
        }

        /// <summary>
        /// Schreibt die Subcatchment-Sektion.
        /// </summary>
        private void WriteFlaechen()
        {
            List<FlaecheDO> flaechenListe = this.extranSystem.GetList<FlaecheDO>();
            if (flaechenListe.Any())
            {
                WriteLine("[SUBCATCHMENTS]");
                foreach (FlaecheDO flaecheDO in flaechenListe)
                {
                    // Only areas attached to a rain gauge are exported, and only these can later
                    // receive polygon coordinates.
                    if (flaecheDO.RegenschreiberRef != null)
                    {
                        WriteName(flaecheDO.Name);
                        WriteName(flaecheDO.Regenschreiber);
                        // The outlet is the upper manhole of the linked pipe. Without a linked
                        // pipe, the field becomes an empty quoted name.
                        WriteName(flaecheDO.HaltungRef?.SchachtOben);
                        Write(flaecheDO.Groesse);

                        // An area without a parameter set is written as fully pervious, the same
                        // as any non-paved area type.
                        if (flaecheDO.ParametersatzRef != null)
                        {
                            //wenn undurchlässig dann PercImperv = 100 sonst 0
                            if (flaecheDO.ParametersatzRef.Typ == ETypFlaechenArt.Befestigt)
                            {
                                Write(100.0);
                            }
                            else
                            {
                                Write(0.0);
                            }
                        }
                        else
                        {
                            Write(0.0);
                        }

                        // Width is area times 5000 divided by the centroid flow time. For example,
                        // area 2 and time 10 give 1000. A zero or negative flow time leaves the
                        // width at 0 instead of dividing.
                        double flaechenbreite = 0;
                        if (flaecheDO.Schwerpunktlaufzeit > 0)
                        {
                            flaechenbreite = flaecheDO.Groesse * 5000 / flaecheDO.Schwerpunktlaufzeit;
                        }
                        this.Write(flaechenbreite);

                        //Die Standardgefällebereiche sind
                        //Bereich	Zahl 
                        //-Fehlt-       0
                        //1 - 0.5 %	    1
                        //0.5 - 3.0 %   2
                        //3 - 10 %      3
                        //>= 10 %       4

                        switch (flaecheDO.Neigungsklasse)
                        {
                            // Each slope class is written as one representative slope inside its
                            // range: eins becomes 0.5, zwei 2, drei 7 and vier 12. A missing class
                            // gives 0.
                            case ENeigungsklasse.eins:
                                this.Write(0.5);
                                break;
                            case ENeigungsklasse.zwei:
                                this.Write(2.0);
                                break;
                            case ENeigungsklasse.drei:
                                this.Write(7.0);
                                break;
                            case ENeigungsklasse.vier:
                                this.Write(12.0);
                                break;
                            default:
                                this.Write(0.0);
                                break;
                        }
                        // The trailing zero fills the curb length field of the subcatchment line.
                        this.Write(0.0);
                        this.WriteLine();

                        // Areas with geometry are remembered here, so the polygon section written
                        // near the end of the export has their outlines.
                        if (flaecheDO.Geometry != null)
                        {
                            this.flaecheMitGeometrie.Add(flaecheDO);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Schreibt die Junctions-Sektion.
        /// </summary>
        private void WriteSchacht()
        {

            // Infiltration elements are exported as ordinary junctions after the manholes, so the
            // header is needed when either list has entries.
            List<VersickerungselementDO> versickerungsListe = this.extranSystem.GetList<VersickerungselementDO>();
            if (this.schachtListe.Any() || versickerungsListe.Any())
            {
                WriteLine("[JUNCTIONS]");
                foreach (SchachtDO schachtDO in this.schachtListe)
                {
                    this.WriteName(schachtDO.Name);
                    this.Write(schachtDO.Sohlhoehe);
                    // Maximum depth is ground level minus invert. For example, ground 105.3 over
                    // invert 102.0 gives 3.3.
                    this.Write(schachtDO.Gelaendehoehe - schachtDO.Sohlhoehe);

                    // Sets the flag that WriteInflow checks. The totals themselves were computed
                    // in WriteFile before any section was written.
                    if (schachtDO.KonstanterZufluss > 0)
                    {
                        this.hasConstantInflow = true;
                    }
                    this.WriteLine();
                }

                foreach (VersickerungselementDO versickerungsanlageDO in versickerungsListe)
                {
                    this.WriteName(versickerungsanlageDO.Name);
                    this.Write(versickerungsanlageDO.Sohlhoehe);
                    this.Write(versickerungsanlageDO.Gelaendehoehe - versickerungsanlageDO.Sohlhoehe);

                    this.WriteLine();
                }

            }
        }

        /// <summary>
        /// Schreibt die INFLOWS.
        /// </summary>
        private void WriteInflow()
        {
            // The section is written only when WriteSchacht found at least one manhole with a
            // positive constant inflow, which is why it must run after WriteSchacht.
            if (this.hasConstantInflow)
            {
                this.WriteLine("[INFLOWS]");
                foreach (SchachtDO schachtDO in this.extranSystem.GetList<SchachtDO>())
                {
                    if (schachtDO.KonstanterZufluss > 0)
                    {
                        // Each line holds the node, constituent FLOW, an empty time series name
                        // and inflow type FLOW, then the two factors of 1 and the constant inflow
                        // as the baseline value.
                        this.WriteName(schachtDO.Name);
                        this.Write("FLOW");
                        // Emits the literal empty quotes as a separate field, keeping the position
                        // of the time series name so the baseline lands in the correct column.
                        this.WritePure("\"\"");
                        this.Write("FLOW");
                        this.Write(1);        // Umrechnungsfaktor
                        this.Write(1);        // Skalierung
                        this.Write(schachtDO.KonstanterZufluss);
                        this.WriteLine();
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt die Outfalls-Sektion.
        /// </summary>
        private void WriteAuslass()
        {
            List<AuslassDO> auslassDOListe = this.extranSystem.GetList<AuslassDO>();
            if (auslassDOListe.Any())
            {
                this.datei.WriteLine("[OUTFALLS]");
                {
                    foreach (AuslassDO auslassDO in auslassDOListe)
                    {
                        this.WriteName(auslassDO.Name);
                        this.Write(auslassDO.Sohlhoehe);

                        // Outfall types not listed in this switch write no type keyword, leaving
                        // only name, elevation and the flap gate field.
                        switch (auslassDO.Typ)
                        {
                            case EAuslasstyp.Frei:
                                this.Write("FREE");
                                break;

                            case EAuslasstyp.Normal:
                                this.Write("NORMAL");
                                break;

                            // A fixed outfall also writes its constant water level as the stage.
                            case EAuslasstyp.Konstant:
                                this.Write("FIXED");
                                this.Write(auslassDO.KonstanterWasserspiegel);
                                break;

                            case EAuslasstyp.Tide:
                                this.Write("TIDAL");
                                // A tidal outfall without a table name gets T_ plus its name. The
                                // name is stored on the object, so WriteKurven writes the matching
                                // TIDAL curve under the same name.
                                if (string.IsNullOrEmpty(auslassDO.NameTabelle))
                                {
                                    auslassDO.NameTabelle = "T_" + auslassDO.Name;
                                }

                                this.WriteName(auslassDO.NameTabelle);
                                break;

                            case EAuslasstyp.Zeitreihe:
                                this.Write("TIMESERIES");
                                this.WriteName(auslassDO.NameZeitreihe);
                                break;
                        }

                        // The flap gate field closes every outfall line, whatever the type.
                        this.Write(auslassDO.Rueckschlagklappe);
                        this.WriteLine();
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt die Dividers-Sektion.
        /// </summary>
        private void WriteAbzweig()
        {
            List<AbzweigDO> abzweigDOListe = this.extranSystem.GetList<AbzweigDO>();
            if (abzweigDOListe.Any())
            {
                this.WriteLine("[DIVIDERS]");
                {
                    foreach (AbzweigDO abzweigDO in abzweigDOListe)
                    {
                        this.WriteName(abzweigDO.Name);
                        this.Write(abzweigDO.Sohlhoehe);
                        // The diverted link is written by name right after the node elevation.
                        this.WriteName(abzweigDO.Abzweigrohr);

                        switch (abzweigDO.Typ)
                        {
                            case EAbzweig.Ueberfluss:
                                this.Write("OVERFLOW");
                                break;

                            case EAbzweig.Abschlag:
                                this.Write("CUTOFF");
                                // Both cutoff and weir dividers write the start flow as their
                                // first type-specific value.
                                this.Write(abzweigDO.Startdurchfluss);
                                break;

                            case EAbzweig.Tabellarisch:
                                this.Write("TABULAR");
                                // A tabular divider without a table name gets D_ plus its name.
                                // This stored name is the one WriteKurven later uses for the
                                // DIVERSION curve.
                                if (string.IsNullOrEmpty(abzweigDO.NameTabelle))
                                {
                                    abzweigDO.NameTabelle = "D_" + abzweigDO.Name;
                                }

                                this.Write(abzweigDO.NameTabelle);
                                break;

                            case EAbzweig.Wehr:
                                this.Write("WEIR");
                                this.Write(abzweigDO.Startdurchfluss);
                                this.Write(abzweigDO.Wehrhoehe);
                                this.Write(abzweigDO.Ueberfallbeiwert);
                                break;
                        }

                        // All depths are relative values. For example, invert 100.0, ground 103.0
                        // and cover 103.5 give a maximum depth of 3.0 and a surcharge depth of
                        // 0.5, while the initial depth is always 0.
                        this.Write(abzweigDO.Gelaendehoehe - abzweigDO.Sohlhoehe);    // max depth
                        this.Write(0);  // initial depth
                        this.Write(abzweigDO.Deckelhoehe - abzweigDO.Gelaendehoehe);  // surcharge depth
                        // A missing ponded area is written as 0.
                        if (abzweigDO.Ueberstauflaeche.HasValue)
                        {
                            this.Write(abzweigDO.Ueberstauflaeche.Value);  // ponded area
                        }
                        else
                        {
                            this.Write(0);
                        }

                        this.WriteLine();
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt die Storage-Sektion.
        /// </summary>
        private void WriteSpeicherschacht()
        {
            // This local list shadows the manhole field and holds only storage nodes.
            List<SpeicherschachtDO> schachtListe = this.extranSystem.GetList<SpeicherschachtDO>();
            if (schachtListe.Any())
            {
                this.WriteLine("[STORAGE]");
                {
                    foreach (SpeicherschachtDO schachtDO in schachtListe)
                    {
                        this.WriteName(schachtDO.Name);
                        this.Write(schachtDO.Sohlhoehe);
                        // Depths are measured from the invert. For example, full height 104.0,
                        // invert 100.0 and initial level 101.5 give a maximum depth of 4.0 and an
                        // initial depth of 1.5. A missing initial level is written as 0.
                        this.Write(schachtDO.HoeheVollfuellung - schachtDO.Sohlhoehe);    // MaxDepth
                        if (schachtDO.Anfangswasserstand != null)
                        {
                            this.Write(schachtDO.Anfangswasserstand - schachtDO.Sohlhoehe);
                        }
                        else
                        {
                            this.Write(0);
                        }

                        // Functional storage writes its coefficient, exponent and constant. Every
                        // other type is written as tabular, with an S_ default name stored on the
                        // object for the STORAGE curve.
                        if (schachtDO.Typ == ESpeicherschacht.Funktional)
                        {
                            this.Write("FUNCTIONAL");
                            this.Write(schachtDO.Koeffizient);
                            this.Write(schachtDO.Exponent);
                            this.Write(schachtDO.Konstante);
                        }
                        else
                        {
                            this.Write("TABULAR");
                            if (string.IsNullOrEmpty(schachtDO.NameTabelle))
                            {
                                schachtDO.NameTabelle = "S_" + schachtDO.Name;
                            }

                            this.WriteName(schachtDO.NameTabelle);
                        }

                        this.WriteLine();
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt die Conduit-Sektion.
        /// </summary>
        private void WriteRohr()
        {
            // Uses the pipe list loaded in WriteFile, the same objects whose constant inflows were
            // distributed there.
            if (this.rohrListe.Any())
            {
                this.WriteLine("[CONDUITS]");
                {
                    foreach (RohrDO rohrDo in this.rohrListe)
                    {
                        // Pipe ends are given by manhole names, so they must match the names
                        // written in the node sections for SWMM to connect them.
                        this.WriteName(rohrDo.Name);
                        this.WriteName(rohrDo.SchachtOben);
                        this.WriteName(rohrDo.SchachtUnten);
                        this.Write(rohrDo.Laenge);
                        // The roughness coefficient is written unchanged in the Manning field.
                        double manningwert = rohrDo.Rauigkeitsbeiwert;
                        this.Write(manningwert);

                        // Offsets are pipe invert minus manhole invert, matching the LINK_OFFSETS
                        // DEPTH option. For example, pipe invert 100.40 over manhole invert 100.00
                        // gives 0.40, up to floating-point rounding. If the manhole reference is
                        // null, the difference is null and only an empty field is written.
                        double fromoffset = rohrDo.SohlhoeheObenOr0;
                        
                        this.Write(fromoffset - rohrDo.SchachtObenRef?.Sohlhoehe);

                        double tooffset = rohrDo.SohlhoeheUntenOr0;
                       
                        this.Write(tooffset - rohrDo.SchachtUntenRef?.Sohlhoehe);
                        this.Write(0);  // InitFlow

                        // Flow regulators write their maximum into the maximum flow field; all
                        // other pipes write 0 there.
                        if (rohrDo is QReglerDO qRegler)
                        {
                            this.Write(qRegler.Maximum);
                        }
                        else
                        {
                            this.Write(0);
                        }

                        this.WriteLine();
                        // Kinked pipes are recorded so WriteHmK can write their inner vertices
                        // later.
                        if (rohrDo.IsHaltungMitKnick)
                        {
                            this.rohrHmK.Add(rohrDo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt die Pumps-Sektion.
        /// </summary>
        private void WritePumpe()
        {
            List<PumpeDO> pumpenListe = this.extranSystem.GetList<PumpeDO>();
            if (pumpenListe.Any())
            {
                this.WriteLine("[PUMPS]");
                {
                    foreach (PumpeDO pumpeDO in pumpenListe)
                    {
                        this.WriteName(pumpeDO.Name);
                        this.WriteName(pumpeDO.SchachtOben);
                        this.WriteName(pumpeDO.SchachtUnten);
                        // A pump without a table name gets P_ plus its name, stored on the object.
                        // WriteKurven writes the curve as PUMP1 to PUMP4 depending on the pump
                        // type, so a pump whose type matches none of the four gets a name here but
                        // no curve.
                        if (string.IsNullOrEmpty(pumpeDO.NameTabelle))
                        {
                            pumpeDO.NameTabelle = "P_" + pumpeDO.Name;
                        }

                        this.WriteName(pumpeDO.NameTabelle);
                        this.WriteLine();
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt die Orifices-Sektion.
        /// </summary>
        private void WriteGrundseitenauslass()
        {
            List<GrundSeitenauslassDO> grundSeitenauslassListe = this.extranSystem.GetList<GrundSeitenauslassDO>();
            if (grundSeitenauslassListe.Any())
            {
                this.datei.WriteLine("[ORIFICES]");
                {
                    foreach (GrundSeitenauslassDO grundseitenauslassDO in grundSeitenauslassListe)
                    {
                        this.WriteName(grundseitenauslassDO.Name);
                        this.WriteName(grundseitenauslassDO.SchachtOben);
                        this.WriteName(grundseitenauslassDO.SchachtUnten);
                        // A lateral outlet is written as SIDE and every other type as BOTTOM.
                        this.Write(grundseitenauslassDO.Typ == EGrundSeitenauslass.Seitenauslass ? "SIDE" : "BOTTOM");
                        // The offset is the lower edge minus the upstream manhole invert. The
                        // upstream manhole reference must be set, otherwise this line throws.
                        this.Write(grundseitenauslassDO.HoeheUnterkante - grundseitenauslassDO.SchachtObenRef!.Sohlhoehe);
                        this.Write(grundseitenauslassDO.Auslassbeiwert);
                        this.Write(grundseitenauslassDO.Rueckschlagklappe);
                        this.WriteLine();
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt die Weirs-Sektion.
        /// </summary>
        private void WriteWehr()
        {
            List<WehrDO> wehrListe = this.extranSystem.GetList<WehrDO>();
            if (wehrListe.Any())
            {
                this.datei.WriteLine("[WEIRS]");
                {
                    foreach (WehrDO wehrDO in wehrListe)
                    {
                        this.WriteName(wehrDO.Name);
                        this.WriteName(wehrDO.SchachtOben);
                        this.WriteName(wehrDO.SchachtUnten);

                        // Weir types not listed in this switch write no type keyword.
                        switch (wehrDO.Typ)
                        {
                            case EWehr.Dreieck:
                                this.Write("V-NOTCH");
                                break;

                            case EWehr.Querwehr:
                                this.Write("TRANSVERSE");
                                break;

                            case EWehr.Seitenwehr:
                                this.Write("SIDEFLOW");
                                break;

                            case EWehr.Trapez:
                                this.Write("TRAPEZOIDAL");
                                break;
                        }
                        // The crest offset is measured from the upstream manhole invert, which
                        // again requires the upstream reference to be set.
                        this.Write(wehrDO.Schwellenhoehe - wehrDO.SchachtObenRef!.Sohlhoehe);

                        // The discharge coefficient is multiplied by the fixed factor 2.96797724
                        // before writing. For example, 0.6 becomes about 1.7808.
                        this.Write(wehrDO.Ueberfallbeiwert * 2.96797724);
                        this.Write(wehrDO.Rueckschlagklappe);
                        this.Write(wehrDO.EndCon);              // lateral contractions
                        this.Write(wehrDO.SeitenUeberfallbeiwert);    // end coefficient
                        this.WriteLine();
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt die Outlets-Sektion.
        /// </summary>
        private void WriteDrossel()
        {
            List<DrosselDO> drosselDOListe = this.extranSystem.GetList<DrosselDO>();
            if (drosselDOListe.Any())
            {
                this.datei.WriteLine("[OUTLETS]");
                {
                    foreach (DrosselDO drosselDO in drosselDOListe)
                    {
                        this.WriteName(drosselDO.Name);
                        this.WriteName(drosselDO.SchachtOben!);
                        this.WriteName(drosselDO.SchachtUnten!);
                        // The offset is taken directly from Sohlabstand, without subtracting a
                        // node invert as the other link sections do.
                        this.Write(drosselDO.Sohlabstand);
                        // A functional outlet writes coefficient and exponent. Every other type is
                        // tabular, with an O_ default name stored on the object for the RATING
                        // curve.
                        if (drosselDO.Typ == EDrossel.Funktional)
                        {
                            this.Write("FUNCTIONAL");
                            this.Write(drosselDO.Koeffizient);
                            this.Write(drosselDO.Exponent);
                        }
                        else
                        {
                            this.Write("TABULAR");
                            if (string.IsNullOrEmpty(drosselDO.NameTabelle))
                            {
                                drosselDO.NameTabelle = "O_" + drosselDO.Name;
                            }

                            this.WriteName(drosselDO.NameTabelle);
                        }

                        this.Write(drosselDO.Rueckschlagklappe);
                        this.WriteLine();
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt die Xsections-Sektion.
        /// </summary>
        private void WriteProfil()
        {
            List<KanteProfilDO> profilListe = this.extranSystem.GetList<KanteProfilDO>();
            if (profilListe.Any())
            {
                this.datei.WriteLine("[XSECTIONS]");
                {
                    foreach (KanteProfilDO profilDO in profilListe)
                    {
                        // Profiles of unknown type are skipped entirely. Profile types without a
                        // case below still get a line that holds only the name.
                        if (profilDO.Profiltyp != EProfiltyp.Unbekannt)
                        {
                            this.WriteName(profilDO.Name);

                            switch (profilDO.Profiltyp)
                            {
                                // Custom shapes write Geometrie1 and the special profile name as
                                // the shape curve name. WriteKurven writes the matching curves of
                                // special profiles under the type SHAPE.
                                case EProfiltyp.BenutzerdefinierterProfilTyp:
                                    this.Write("CUSTOM");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(profilDO.Sonderprofilbezeichnung);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                // Each line carries four geometry fields. Shapes defined by one
                                // value pad with three zeros, and shapes defined by two values pad
                                // with two.
                                case EProfiltyp.Kreis:
                                    this.Write("CIRCULAR");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(0);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                case EProfiltyp.Ei:
                                    this.Write("EGG");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(0);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                case EProfiltyp.Hufeisen:
                                    this.Write("HORSESHOE");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(0);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                case EProfiltyp.Rechteck:
                                    this.Write("RECT_CLOSED");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(profilDO.Geometrie2);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                case EProfiltyp.RechteckOffen:
                                    this.Write("RECT_OPEN");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(profilDO.Geometrie2);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                case EProfiltyp.SemiElliptisch:
                                    this.Write("SEMIELLIPTICAL");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(0);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                case EProfiltyp.SemiKreis:
                                    this.Write("SEMICIRCULAR");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(0);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                case EProfiltyp.BasketHandle:
                                    this.Write("BASKETHANDLE");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(0);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                case EProfiltyp.Catenary:
                                    this.Write("CATENARY");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(0);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                case EProfiltyp.Gotisch:
                                    this.Write("GOTHIC");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(0);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                case EProfiltyp.Parabolic:
                                    this.Write("PARABOLIC");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(profilDO.Geometrie2);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                case EProfiltyp.EllipseHorizontal:
                                    this.Write("HORIZ_ELLIPSE");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(profilDO.Geometrie2);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                case EProfiltyp.EllipseVertikal:
                                    this.Write("VERT_ELLIPSE");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(profilDO.Geometrie2);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                case EProfiltyp.FilledCircular:
                                    this.Write("FILLED_CIRCULAR");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(profilDO.Geometrie2);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                case EProfiltyp.Druckrohrleitung:
                                    this.Write("FORCE_MAIN");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(profilDO.Geometrie2);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                case EProfiltyp.Dreieck:
                                    this.Write("TRIANGULAR");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(profilDO.Geometrie2);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                case EProfiltyp.RechteckRund:
                                    this.Write("RECT_ROUND");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(profilDO.Geometrie2);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                case EProfiltyp.RechteckSpitz:
                                    this.Write("RECT_TRIANGULAR");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(profilDO.Geometrie2);
                                    this.Write(0);
                                    this.Write(0);
                                    break;

                                // The power shape uses three geometry values and pads only the
                                // fourth.
                                case EProfiltyp.Power:
                                    this.Write("POWER");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(profilDO.Geometrie2);
                                    this.Write(profilDO.Geometrie3);
                                    this.Write(0);
                                    break;

                                // The trapezoid is the only shape that fills all four geometry
                                // fields from the profile.
                                case EProfiltyp.Trapez:
                                    this.Write("TRAPEZOIDAL");
                                    this.Write(profilDO.Geometrie1);
                                    this.Write(profilDO.Geometrie2); //Breite
                                    this.Write(profilDO.Geometrie3); //Z1
                                    this.Write(profilDO.Geometrie4); //Z2
                                    break;

                                // Both special profile types become IRREGULAR. They name the
                                // transect that WriteProfilTransects writes under the same name.
                                case EProfiltyp.Sonderprofil_neu:
                                case EProfiltyp.Sonderprofil:
                                    this.Write("IRREGULAR");
                                    this.Write(profilDO.Sonderprofilbezeichnung);
                                    this.Write(0);
                                    this.Write(0);
                                    this.Write(0);
                                    break;
                            }

                            this.WriteLine();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt die Transects-Sektion.
        /// </summary>
        private void WriteProfilTransects()
        {
            // The section is written only when open special profiles exist; in that case every
            // pipe is scanned for the two special profile types.
            if (this.extranSystem.GetList<OffenesSonderprofilDO>().Count == 0)
            {
                return;
            }

            this.WriteLine("[TRANSECTS]");

            {
                {
                    foreach (RohrDO rohrDo in this.extranSystem.GetList<RohrDO>())
                    {
                        //Wenn Offenen Profil, werden Parameter geschrieben.
                        if (rohrDo.Profiltyp == EProfiltyp.Sonderprofil_neu || rohrDo.Profiltyp == EProfiltyp.Sonderprofil)
                        {
                            // The transect is looked up by the pipe's special profile name, and an
                            // open special profile of that name must exist.
                            OffenesSonderprofilDO offGSP = this.extranSystem.GetByName<OffenesSonderprofilDO>(rohrDo.Sonderprofilbezeichnung);
                            // The NC line carries the three roughness values of the open profile
                            // in the order left, channel, right.
                            this.Write("NC");
                            this.Write(offGSP.NLinks);
                            this.Write(offGSP.NKanal);
                            this.Write(offGSP.NRechts);
                            this.WriteLine();

                            // The X1 line holds the transect name, the number of station points,
                            // the left and right bank stations, and five zeros for the remaining
                            // fields.
                            this.Write("X1");
                            this.Write(offGSP.Name);
                            this.Write(offGSP.Tabelle.Count);
                            this.Write(offGSP.UebergangLinks);
                            this.Write(offGSP.UebergangRechts);
                            this.Write(0);
                            this.Write(0);
                            this.Write(0);
                            this.Write(0);
                            this.Write(0);
                            this.WriteLine();

                            // GR lines list elevation then station (the table value before its
                            // key), at most five pairs per line. For example, 12 points give lines
                            // of 5, 5 and 2 pairs, each starting with GR.
                            this.Write("GR");
                            int zaehler = 0;
                            foreach (EvdaniaKeyValuePair<double, double> koord in offGSP.Tabelle)
                            {
                                if (zaehler >= 5)
                                {
                                    this.WriteLine();
                                    this.Write("GR");
                                    zaehler = 0;
                                }

                                this.Write(koord.Value);
                                this.Write(koord.Key);
                                zaehler++;
                            }

                            this.WriteLine();
                            // The second line break leaves a blank line between consecutive
                            // transects.
                            this.WriteLine();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt die Losses-Sektion.
        /// </summary>
        private void WriteVerluste()
        {
            // The header is written whenever pipes exist, even if none of them has loss data.
            List<RohrDO> rohrListe = this.extranSystem.GetList<RohrDO>();
            if (rohrListe.Any())
            {
                this.WriteLine("[LOSSES]");
                {
                    foreach (RohrDO rohrDo in rohrListe)
                    {
                        // A pipe gets a line only if it has at least one loss value or a flap
                        // gate. Missing losses are then written as 0.
                        if (rohrDo.Eintrittsverlust != null || rohrDo.Austrittsverlust != null ||
                            rohrDo.Wandreibungsverlust != null || rohrDo.Rueckschlagklappe)
                        {
                            this.WriteName(rohrDo.Name);
                            this.Write(rohrDo.Eintrittsverlust ?? 0); // InletLoss    Eintrittsverlust     Schacht oben
                            this.Write(rohrDo.Austrittsverlust ?? 0); // OutletLoss    Austrittsverlust     Schacht unten
                            this.Write(rohrDo.Wandreibungsverlust ?? 0); // AverageLoss    Verlust
                            this.Write(rohrDo.Rueckschlagklappe); // FlapGate    Rückschlagklappe
                            this.WriteLine();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt die Pattern-Sektion.
        /// </summary>
        private void WriteMuster()
        {
            List<ZeitmusterDO> zeitmusterDOListe = this.extranSystem.GetList<ZeitmusterDO>();
            if (zeitmusterDOListe.Any())
            {
                this.WriteLine("[PATTERNS]");
                {
                    foreach (ZeitmusterDO masterDO in zeitmusterDOListe)
                    {
                        this.WriteName(masterDO.Name);

                        // Each non-null factor list becomes its own line, introduced by its
                        // pattern type. The pattern name is written once, before the first of
                        // these lines.
                        if (masterDO.FaktorStunde != null)     // Pattern HOUR
                        {
                            this.Write("HOURLY");
                            foreach (double faktor in masterDO.FaktorStunde)
                            {
                                this.Write(faktor);
                            }

                            this.WriteLine();
                        }

                        if (masterDO.FaktorStundeWochenende != null)     // Pattern WEEKEND
                        {
                            this.Write("WEEKEND");
                            foreach (double faktor in masterDO.FaktorStundeWochenende)
                            {
                                this.Write(faktor);
                            }

                            this.WriteLine();
                        }

                        if (masterDO.FaktorMonat != null)     // Pattern MONTH
                        {
                            this.Write("MONTHLY");
                            foreach (double faktor in masterDO.FaktorMonat)
                            {
                                this.Write(faktor);
                            }

                            this.WriteLine();
                        }

                        if (masterDO.FaktorWochentag != null)     // Pattern DAILY
                        {
                            this.Write("DAILY");
                            foreach (double faktor in masterDO.FaktorWochentag)
                            {
                                this.Write(faktor);
                            }

                            this.WriteLine();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt eine einzelne Kurve.
        /// </summary>
        /// <typeparam name="TSource">Der Typ der Annahmen.</typeparam>
        /// <param name="predicate">Das Kriterium, das in jeder zurückgegebenen Annahme erfüllt sein muss.</param>
        /// <param name="typ">Der Name des Kurventyps.</param>
        private void Write1Kurve<TSource>(Func<TSource, bool> predicate, string typ)
            where TSource : ITabelle
        {
            // Collects all objects of the given type that pass the filter. The filter decides
            // which objects yield a curve of this type.
            IEnumerable<TSource> annahmen = this.extranSystem.GetList<TSource>().Where(predicate);
            if (annahmen != null && annahmen.Any())
            {
                // Whichever call finds the first curve writes the [CURVES] header. The flag then
                // stays false, so later calls add their curves under the same header.
                if (this.firstKurve)
                {
                    this.WriteLine("[CURVES]");
                    this.firstKurve = false;
                }

                foreach (TSource elem in annahmen)
                {
                    this.WriteName(elem.NameTabelle);
                    this.Write(typ);
                    int count = 0;
                    foreach (EvdaniaKeyValuePair<double, double> paar in elem.Tabelle)
                    {
                        // At most eight pairs go on one line. Continuation lines repeat the curve
                        // name but not the type; for example, 10 pairs give 8 on the first line
                        // with the type and 2 on the next.
                        if (count >= 8)
                        {
                            this.WriteLine();
                            this.WriteName(elem.NameTabelle);
                            count = 0;
                        }

                        // Each pair is written key first, then value.
                        this.Write(paar.Key);
                        this.Write(paar.Value);
                        count++;
                    }

                    this.WriteLine();
                }
            }
        }

        /// <summary>
        /// Rechnet alle Kurven.
        /// </summary>
        private void WriteKurven()
        {
            // The table names filled in by the section writers make these filters match. Objects
            // without a table name produce no curve.
            this.Write1Kurve<SpeicherschachtDO>(e => e.NameTabelle != null && e.NameTabelle.Length > 0, "STORAGE");
            this.Write1Kurve<AbzweigDO>(e => e.NameTabelle != null && e.NameTabelle.Length > 0, "DIVERSION");
            this.Write1Kurve<AuslassDO>(e => e.NameTabelle != null && e.NameTabelle.Length > 0, "TIDAL");
            // Pump curves are split by pump type into PUMP1 to PUMP4, so one pump appears under at
            // most one of these four calls.
            this.Write1Kurve<PumpeDO>(e => e.NameTabelle != null && e.NameTabelle.Length > 0 && e.Typ == EPumpentyp.OffLine, "PUMP1");
            this.Write1Kurve<PumpeDO>(e => e.NameTabelle != null && e.NameTabelle.Length > 0 && e.Typ == EPumpentyp.OnLineWasserstand, "PUMP2");
            this.Write1Kurve<PumpeDO>(e => e.NameTabelle != null && e.NameTabelle.Length > 0 && e.Typ == EPumpentyp.OnLineWasserstandsdifferenz, "PUMP3");
            this.Write1Kurve<PumpeDO>(e => e.NameTabelle != null && e.NameTabelle.Length > 0 && e.Typ == EPumpentyp.OnLineWasserstandKontinuierlich, "PUMP4");
            this.Write1Kurve<DrosselDO>(e => e.NameTabelle != null && e.NameTabelle.Length > 0, "RATING");
            // Special profiles and control curves are written for every object of their type, each
            // under its own table name.
            this.Write1Kurve<SonderprofilDO>(e => true, "SHAPE");
            this.Write1Kurve<KurveDO>(e => true, "CONTROL");
        }

        /// <summary>
        /// Rechnet die Zeitreihen.
        /// </summary>
        private void WriteZeitreihen()
        {
            // Only outfalls with a time series name contribute. That name is the one WriteAuslass
            // wrote after the TIMESERIES keyword.
            IEnumerable<AuslassDO> auslaesse = this.extranSystem.GetList<AuslassDO>().Where(e => e.NameZeitreihe != null && e.NameZeitreihe.Length > 0);
            if (auslaesse.Any())
            {
                this.WriteLine("[TIMESERIES]");
                foreach (AuslassDO auslass in auslaesse)
                {
                    this.WriteName(auslass.NameZeitreihe);
                    int count = 0;
                    foreach (EvdaniaKeyValuePair<TimeSpan, double> paar in auslass.Zeitreihe)
                    {
                        if (count >= 8)
                        {
                            this.WriteLine();
                            this.WriteName(auslass.NameZeitreihe);
                            count = 0;
                        }

                        // Time is written as an offset in decimal hours; for example, 1 h 30 min
                        // becomes 1.5. Lines wrap after eight pairs and repeat the name, as curves
                        // do.
                        this.Write(paar.Key.TotalHours);
                        this.Write(paar.Value);
                        count++;
                    }

                    this.WriteLine();
                }
            }
        }

        /// <summary>
        /// Schreibt die "Controls"-Sektion.
        /// </summary>
        private void WriteRegeln()
        {
            List<RegelDO> regelListe = this.extranSystem.GetList<RegelDO>();
            if (regelListe.Any())
            {
                this.WriteLine("[CONTROLS]");
                foreach (RegelDO regelDO in regelListe)
                {
                    // Each rule contributes only its RULE line with the rule name.
                    this.Write("RULE");
                    this.WriteName(regelDO.Name);
                    this.WriteLine();
                }
            }
        }

        /// <summary>
        /// Schreibt die "Pollutants"-Sektion.
        /// </summary>
        private void WriteSchmutzfracht()
        {
            List<StoffgroesseDO> stoffgroessenListe = this.extranSystem.GetList<StoffgroesseDO>();
            if (stoffgroessenListe.Any())
            {
                this.WriteLine("[POLLUTANTS]");
                foreach (StoffgroesseDO stoffgroesseDO in stoffgroessenListe)
                {
                    this.WriteName(stoffgroesseDO.Name);
                    // Every pollutant is written in MG/L with four zero values and NO as the last
                    // field.
                    this.Write("MG/L");
                    this.Write(0);
                    this.Write(0);
                    this.Write(0);
                    this.Write(0);
                    this.Write("NO");
                    this.WriteLine();
                }
            }
        }

        /// <summary>
        /// Schreibt die "Treatment"-Sektion.
        /// </summary>
        private void WriteAbwasserbehandlung()
        {
            List<AbwasserbehandlungDO> behandlungListe = this.extranSystem.GetList<AbwasserbehandlungDO>();
            if (behandlungListe.Any())
            {
                this.WriteLine("[TREATMENT]");
                foreach (AbwasserbehandlungDO behandlungDO in behandlungListe)
                {
                    this.WriteName(behandlungDO.Knoten);
                    this.WriteName(behandlungDO.Stoff);
                    // An outflow concentration treatment writes C; every other type writes R.
                    this.Write(behandlungDO.Typ == EAbwasserbehandlung.Abflusskonzentration ? "C" : "R");
                    this.Write("=");
                    // The expression goes through WritePure, so it is written verbatim after the
                    // equals sign, spaces included and without quotes.
                    this.WritePure(behandlungDO.Ausdruck);
                    this.WriteLine();
                }
            }
        }

        /// <summary>
        /// Schreibt die "Coordinates"-Sektion.
        /// </summary>
        private void WriteKoordinaten()
        {
            // Covers every KnotenDO in the system. Nodes lacking either coordinate are left out,
            // but the header is written whenever any node exists.
            List<KnotenDO> schachtListe = this.extranSystem.GetList<KnotenDO>();
            if (schachtListe.Any())
            {
                this.WriteLine("[COORDINATES]");
                foreach (KnotenDO knotenDO in schachtListe)
                {
                    if (knotenDO.XKoordinate != null && knotenDO.YKoordinate != null)
                    {
                        this.WriteName(knotenDO.Name);
                        this.Write(knotenDO.XKoordinate);
                        this.Write(knotenDO.YKoordinate);
                        this.WriteLine();
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt die Regenschreiber-Sektion.
        /// </summary>
        private void WriteRegenschreiberKoordinaten()
        {
            List<RegenschreiberDO> regenschreiberListe = this.extranSystem.GetList<RegenschreiberDO>();
            if (regenschreiberListe.Any())
            {
                // Gauge positions go into the symbols section. This runs even without a rain
                // parameter set, and gauges missing either coordinate are skipped.
                this.WriteLine("[SYMBOLS]");
                foreach (RegenschreiberDO regenschreiberDO in regenschreiberListe)
                {
                    if (regenschreiberDO.XKoordinate != null && regenschreiberDO.YKoordinate != null)
                    {
                        this.WriteName(regenschreiberDO.Name);
                        this.Write(regenschreiberDO.XKoordinate);
                        this.Write(regenschreiberDO.YKoordinate);
                        this.WriteLine();
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt die Vertices-Sektion.
        /// </summary>
        private void WriteHmK()
        {
            if (this.rohrHmK.Any())
            {
                this.WriteLine("[VERTICES]");
                foreach (RohrDO rohrDO in this.rohrHmK)
                {
                    // Only inner points are written: the first and last coordinates are skipped.
                    // For example, a line of 5 points yields vertices at indices 1, 2 and 3.
                    // Geometry must be set for every recorded pipe.
                    for (int i = 1;
                         i < rohrDO.Geometry!.Coordinates.Length - 1;
                         i++)
                    {
                        var koordinate = rohrDO.Geometry.Coordinates[i];
                        this.WriteName(rohrDO.Name);
                        this.Write(koordinate.X);
                        this.Write(koordinate.Y);
                        this.WriteLine();
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt die Polygon-Sektion.
        /// </summary>
        private void WriteFlaechenKoordinaten()
        {
            if (this.flaecheMitGeometrie.Any())
            {
                this.WriteLine("[POLYGONS]");
                foreach (FlaecheDO flaecheDO in this.flaecheMitGeometrie)
                {
                    // Only the first member of the area geometry is used, and only if it is a
                    // polygon. Its exterior ring is closed, so the first point is written again at
                    // the end; holes are not exported.
                    if (flaecheDO.Geometry!.Geometries[0] is Polygon poly)
                    {
                        foreach (Coordinate coordinate in poly.ExteriorRing.Coordinates)
                        {
                            this.WriteName(flaecheDO.Name);
                            this.Write(coordinate.X);
                            this.Write(coordinate.Y);
                            this.WriteLine();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gibt die verwendeten Ressourcen frei.
        /// </summary>
        public override void Close()
        {
            // The null check and the reset make repeated calls harmless: the writer is released
            // once, and a later call finds the field null and does nothing.
            if (this.datei != null)
            {
                this.datei.Close();
                this.datei.Dispose();
                this.datei = null;
            }
        }
    }
}
#pragma warning restore CS8632 // The annotation for nullable reference types should only be used in code within a '#nullable' annotations context.
