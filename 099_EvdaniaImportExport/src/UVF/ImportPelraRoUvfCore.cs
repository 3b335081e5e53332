using Evdania.Basestructures;
using Evdania.IO;
using Evdania.ImportExport.Adapters;
using Evdania.ImportExport.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Evdania.ImportExport.UVF
{
    /// <summary>
    /// Klasse zum Einlesen von EVDANIA-Niederschlagsdateien,
    /// die im EVDANIA-Regengeber-Bereich eingelesen werden können.
    /// Siehe auch "Import_uvf_zeitreihen.doc"
    /// </summary>
    public class ImportPelraRoUvfCore : ImportBaseCore, IRegenImporter, IDisposable
    {
        #region Variables

        /// <summary>
        /// evtl. der UVF-File Stream
        /// Ist nur belegt, wenn wir am Web sind.
        /// </summary>
        private Stream m_Stream;

        /// <summary>
        /// der Reader der Datei.
        /// </summary>
        private FortranReaderMitException m_datei;

        /// <summary>
        /// Summenlinie
        /// </summary>
        private readonly bool m_bIsSummenlinie;

        /// <summary>
        /// hier merken wir uns, ob im Lese-Analyze-Vorgang ein Jahrhunderwechsel vorgekommen ist.
        /// </summary>
        bool m_bJahrhWechsel;

        /// <summary>
        /// das Jahrhundert des ersten Jahres (z.B. 1900, 2000)
        /// </summary>
        int m_iAnfJH;

        /// <summary>
        /// das Jahrhundert des letzten Jahres (z.B. 1900, 2000)
        /// </summary>
        int m_iEndJH;

        /// <summary>
        /// das letzte Jahr
        /// </summary>
        int m_iLastJahr;

        /// <summary>
        /// das aktuelle Jahrhundert (z.B. 1900, 2000)
        /// </summary>
        int m_iCurrJH;

        /// <summary>
        /// letzten Wert merken
        /// </summary>
        private double m_dPrevWert;

        /// <summary>
        /// Datenkontainer (NL, Bemerkungen etc.)
        /// </summary>
        private RegenreiheAdapter m_regen;

        /// <summary>
        /// lokale Einheit
        /// </summary>
        string strEinheit = String.Empty;

        /// <summary>
        /// lokaler Parameter
        /// </summary>
        string strParameter = String.Empty;

        /// <summary>
        /// lokale Station
        /// </summary>
        string strStation = String.Empty;

        /// <summary>
        /// Number format
        /// </summary>
        protected NumberFormatInfo m_ni;

        #endregion Variables
        #region Properties

        /// <summary>
        /// Nur Regenreihen einlesen. Ansonsten wird auch andere Zeitreihen geprüft.
        /// </summary>
        public bool NurRegenEinlesen { get; set; } = true;

        /// <summary>
        /// gibt die Einheit zurück
        /// </summary>
        public string Einheit
        {
            get
            {
                return strEinheit;
            }
        }

        /// <summary>
        /// gibt den Parameter zurück
        /// </summary>
        public string Parameter
        {
            get
            {
                return strParameter;
            }
        }

        /// <summary>
        /// gibt die Station zurück
        /// </summary>
        public string Station
        {
            get
            {
                return strStation;
            }
        }

        public string StationName
        {
            get { return strStation; }
        }

        #endregion Properties
        #region Construction

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="datei"> der Dateiname. </param>
        /// <param name="bIsSummenlinie"> Summenlinie </param>
        public ImportPelraRoUvfCore(string datei, bool bIsSummenlinie = false)
        {
            // datei einlesen
            m_dateiname = datei;
            m_bIsSummenlinie = bIsSummenlinie;

            // A copy of the installed culture's number format, with only the decimal separator
            // forced to a point.
            CultureInfo format = CultureInfo.InstalledUICulture;
            m_ni = (NumberFormatInfo)format.NumberFormat.Clone();
            m_ni.NumberDecimalSeparator = ".";
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="stream">
        /// the stream
        /// </param>
        /// <param name="bIsSummenlinie">
        /// Summenlinie
        /// </param>
        public ImportPelraRoUvfCore(Stream stream, bool bIsSummenlinie = false)
        {
            // datei einlesen
            m_Stream = stream;
            m_bIsSummenlinie = bIsSummenlinie;

            CultureInfo format = CultureInfo.InstalledUICulture;
            m_ni = (NumberFormatInfo)format.NumberFormat.Clone();
            m_ni.NumberDecimalSeparator = ".";
        }
        #endregion Construction
        #region Methods

        /// <summary>
        /// kann die Datei eingelesen werden.
        /// </summary>
        /// <param name="regen"> User-Objekt (RegenreiheAdapter). </param>
        /// <param name="strMessage"> meldet durch den Aufruf der Funktion. </param>
        /// <returns> true: kann eingelesen werden, false: Fehler in den Daten. </returns>
		public bool CanImportFile(RegenreiheAdapter regen, out string strMessage)
        {
            return CanImportFile(regen, out strMessage, out DateTime _, out DateTime _);
        }

        /// <summary>
        /// kann die Datei eingelesen werden.
        /// </summary>
        /// <param name="regen"> User-Objekt (RegenreiheAdapter). </param>
        /// <param name="strMessage"> meldet durch den Aufruf der Funktion. </param>
        /// <param name="dtBegOut">
        /// anfang (gefüllt wenn !null und Rückgabewert true)
        /// </param>
        /// <param name="dtEndOut">
        /// ende (gefüllt wenn !null und Rückgabewert true)
        /// </param>
        /// <returns>
        ///  true: kann eingelesen werden, false: Fehler in den Daten.
        /// m_dateiname und messageBlock (Deutsch und Englisch) muss dazu gefüllt werden
        /// </returns>
        public bool CanImportFile(
            RegenreiheAdapter regen,
            out string strMessage,
            out DateTime dtBegOut,
            out DateTime dtEndOut)
        {
            strMessage = "";
            DateTime dtBegin = DateTime.MaxValue;
            DateTime dtEnde = DateTime.MinValue;
            dtBegOut = dtBegin;
            dtEndOut = dtEnde;

            try
            {
                if (m_Stream != null)
                {
                    // am FILESTREAM müssen wir uns bescheiden
                    m_datei = new FortranReaderMitException(m_Stream, Encoding.Default);
                }
                else
                {
                    if (!CheckFile(out strMessage))
                    {
                        return false;
                    }

                    m_datei = new FortranReaderMitException(m_dateiname, Encoding.Default);
                }

                if (m_datei == null) // Wenn Datei nicht geöffnet werden konnte
                {
                    strMessage = string.Format(Resources.KannDateiNichtLesen, m_dateiname);
                    return false;
                }

                ReadHeader(out dtBegin, out dtEnde, out _, out _, out _);
                dtBegOut = dtBegin;
                dtEndOut = dtEnde;

                if (regen != null)
                {
                    if (regen.Niederschlag == null)
                    {
                        regen.Niederschlag = new List<EvdaniaKeyValuePair<DateTime, double?>>();
                    }
                    else
                    {
                        // drüber liegende Bereiche überprüfen
                        List<EvdaniaKeyValuePair<DateTime, double?>> tmp = regen.Niederschlag.Where(n => n.Key >= dtBegin && n.Key <= dtEnde).ToList();
                        if (tmp.Count > 0)
                        {
                            strMessage = string.Format(Resources.MdImportUeberlappenderBereich, dtBegin, dtEnde, tmp.Count);
                            return false;
                        }

                        // The interval is compared only when the series already has values. An
                        // empty series accepts any interval.
                        if (regen.Niederschlag.Count > 0)
                        {
                            List<EvdaniaKeyValuePair<DateTime, double?>> liste = ReadDaten();
                            CheckAequidistant(liste, out int iIntervall);
                            if (iIntervall != regen.Intervallbreite)
                            {
                                strMessage = string.Format(Resources.MdImportUnterschiedlIntervall, iIntervall);
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message adds the reader's row and column where parsing stopped, or
                // placeholders if no reader was opened.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(ex.Message);
                sb.AppendLine(m_datei != null ?
                    string.Format(Resources.ImportFormatFalsch, m_datei.CurrentRow, m_datei.CurrentColumnFrom) :
                    string.Format(Resources.ImportFormatFalsch, Resources.KeineAngabe, Resources.KeineAngabe));
                strMessage = sb.ToString();
                return false;
            }
            finally
            {
                // The reader is rewound in every case, so a later ReadFile starts again from the
                // top of the file.
                m_datei?.Reset();
            }

            return true;
        }

        /// <summary>
        /// read header
        /// </summary>
        /// <param name="begin">
        /// output begin
        /// </param>
        /// <param name="end">
        /// output ende
        /// </param>
        /// <param name="x">
        /// output: gauge x
        /// </param>
        /// <param name="y">
        /// output: gauge y
        /// </param>
        /// <param name="z">
        /// output: gauge z
        /// </param>
        private void ReadHeader(out DateTime begin, out DateTime end, out double?x, out double?y, out double?z)
        {
            // Leading lines starting with '$' and blank lines are skipped. The first token must
            // then be *Z, with any letter case.
            if (string.Compare(GetIdentifier(m_datei), "*Z", StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                throw new EvdaniaImportExportCoreException(string.Format(Resources.KeineUVFZeitreihe, m_dateiname), m_datei.CurrentRow);
            }

            m_datei.NextLine();

            strParameter = m_datei.A(10);
            // The parameter and unit checks apply only when NurRegenEinlesen is set. Otherwise,
            // other time series are accepted too.
            if (string.Compare(strParameter, "niederschl", StringComparison.InvariantCultureIgnoreCase) != 0 && NurRegenEinlesen)
            {
                throw new EvdaniaImportExportCoreException(string.Format(Resources.KeinNiederschlag, m_dateiname), m_datei.CurrentRow);
            }

            _ = m_datei.X(5);

            strEinheit = m_datei.A(15).Trim();

            const string strEinheitMM = "mm";
            // An empty unit field is treated as mm.
            if (strEinheit.Length == 0)
            {
                strEinheit = strEinheitMM;
            }

            if (string.Compare(strEinheit, strEinheitMM, StringComparison.InvariantCultureIgnoreCase) != 0 && NurRegenEinlesen)
            {
                throw new EvdaniaImportExportCoreException(string.Format(Resources.EinheitNichtErlaubt, strEinheit, strEinheitMM), m_datei.CurrentRow);
            }

            // The first 4 digits are the century of the first year, and the next 4 are the century
            // of the last. A larger last century switches on the wraparound handling in
            // ReadDateTimeData.
            m_iAnfJH = m_datei.I(4);
            m_iCurrJH = m_iAnfJH;

            // Gemäß EVDANIA-Formattbeschreibung:
            // Einzelne Jahre werden angegeben durch z.B.: 1961_1961 oder 1961
            // Bereich von Jahren wird angegeben durch:    1961_1970
            _ = m_datei.X(1);
            string strJahr = m_datei.A(4).Trim();

            // If the second field is empty, the series is treated as lying within one century.
            if (strJahr.Length != 0)
            {
                m_iEndJH = int.Parse(strJahr);
            }
            else
            {
                m_iEndJH = m_iAnfJH;
            }

            if (m_iEndJH > m_iAnfJH)
            {
                m_bJahrhWechsel = true;
            }

            m_datei.NextLine();

            strStation = m_datei.A(15).Trim();

            x = null;
            y = null;
            z = null;

            // Each coordinate is optional. An empty field or one that cannot be parsed leaves it
            // null and does not stop the import.
            try
            {
                string sX = m_datei.A(10);
                if (!string.IsNullOrWhiteSpace(sX))
                {
                    x = Convert.ToDouble(sX, CultureInfo.InvariantCulture);
                }
            }
            catch
            {
            }

            try
            {
                string sY = m_datei.A(10);
                if (!string.IsNullOrWhiteSpace(sY))
                {
                    y = Convert.ToDouble(sY, CultureInfo.InvariantCulture);
                }
            }
            catch
            {
            }

            try
            {
                string sZ = m_datei.A(10);
                if (!string.IsNullOrWhiteSpace(sZ))
                {
                    z = Convert.ToDouble(sZ, CultureInfo.InvariantCulture);
                }
            }
            catch
            {
            }

            m_datei.NextLine();

            // The begin and end lines go through the same year logic as the data lines. This can
            // move the current century, so it is reset afterwards.
            _ = ReadDateTimeData(out begin);
            _ = ReadDateTimeData(out end);

            m_iCurrJH = m_iAnfJH;
            m_iLastJahr = 0;
        }

        /// <summary>
        /// Find IndentifierToken
        /// </summary>
        /// <param name="datei">
        /// The datei.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        protected string GetIdentifier(FortranReaderMitException datei)
        {
            bool gefunden = false;
            string identifier = string.Empty;

            // Returns the first non-empty two-character token outside '$' lines. At the end of the
            // stream, it returns the last token read, or an empty string.
            while (!datei.EndOfStream && !gefunden)
            {
                identifier = datei.A(2);
                if (identifier.Length > 0)
                {
                    if (identifier[0] == '$')
                    {
                        datei.NextLine();
                        continue;
                    }

                    gefunden = true;
                }
                else
                {
                    datei.NextLine();
                }
            }

            return identifier;
        }

        /// <summary>
        /// Reads the data for creating an Obsobject.
        /// </summary>
        /// <returns/>
        private List<EvdaniaKeyValuePair<DateTime, double?>> ReadDaten()
        {
            // Regenhöhe oder auch Kumulativ abprüfen
            m_datei.NextLine(); // eine Zeile weiter: erste echte Daten

            List<EvdaniaKeyValuePair<DateTime, double?>> liste = new List<EvdaniaKeyValuePair<DateTime,double?>>();
            m_dPrevWert = 0;
            m_iLastJahr = 0;
            // Lines that are not data are skipped without creating an entry. The line is advanced
            // in either case.
            while (!m_datei.EOF)
            {
                if (ReadDateTimeData(out DateTime date))
                {
                    // Values are parsed with a point as the decimal separator, whatever the
                    // installed culture.
                    double dW = double.Parse(m_datei.A(10), m_ni);
                    // The value -777 is stored as null. It is skipped when taking differences, so
                    // the next cumulative value is measured against the last real reading.
                    if (dW == -777)
                    {
                        liste.Add(new EvdaniaKeyValuePair<DateTime, double?>(date, null));
                    }
                    else
                    {
                        // Cumulative lines are turned into increments from the previous reading.
                        // The first reading is measured against 0, so it stays unchanged.
                        if (m_bIsSummenlinie)
                        {
                            liste.Add(new EvdaniaKeyValuePair<DateTime, double?>(date, dW - m_dPrevWert));
                        }
                        else
                        {
                            liste.Add(new EvdaniaKeyValuePair<DateTime, double?>(date, dW));
                        }

                        m_dPrevWert = dW;
                    }
                }

                m_datei.NextLine();
            }

            return liste;
        }

        /// <summary>
        /// liest die Datei und speichert sie in der Regenreihe ab.
        /// </summary>
        /// <param name="regenreihe"> User-Objekt (RegenreiheAdapter). </param>
        /// <param name="schreiber"> Regenschreiber-Objekt (RegenschreiberAdapter). </param>
        /// <param name="warnings">
        /// evtl. aufgetretene Warnungen
        /// </param>
		public void ReadFile(
            RegenreiheAdapter regenreihe,
            RegenschreiberAdapter schreiber,
            out List<EvdaniaKeyValuePair<string, long>> warnings)
        {
            warnings = new List<EvdaniaKeyValuePair<string, long>>();
            m_regen = regenreihe;

            // Wenn Liste von Niederschlag null ist, wird Instanz angelegt.
            // Muss vor dem try Block sein! Sonst wird die Instanz zu null gesetzt wenn eine Exception geschoben wird.
            if (m_regen.Niederschlag == null)
            {
                m_regen.Niederschlag = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            }

            // Datei muss immer neu geöffnet werden wenn ReadFile mehrmals hintereinander aufgerufen wird.
            if (m_datei == null)
            {
                if (m_Stream != null)
                {
                    // am FILESTREAM müssen wir uns bescheiden
                    m_datei = new FortranReaderMitException(m_Stream, Encoding.Default);
                }
                else
                {
                    m_datei = new FortranReaderMitException(m_dateiname, Encoding.Default);
                }
            }
            else
            {
                // A reader left by CanImportFile is rewound, so the header is read again from the
                // first line.
                m_datei.Reset(); // Sonst wird die Datei zum zweiten Mal ganz normal ab der ersten Stelle eingelesen :)
            }

            ReadHeader(out _, out _, out double? x, out double? y, out double? z);
            // The series and the gauge always get this fixed station name, not the station read
            // from the header.
            var stationName = "XXXX";
            m_regen.Station = stationName;

            if (schreiber != null)
            {
                schreiber.Station = stationName;
                schreiber.XKoordinate = x;
                schreiber.YKoordinate = y;
                schreiber.ZKoordinate = z;
            }

            List<EvdaniaKeyValuePair<DateTime, double?>> list = ReadDaten();

            // The detected interval becomes the series interval. Uneven lists are spread onto this
            // grid before they are added.
            bool bAequidistant = CheckAequidistant(list, out int intervall);
            m_regen.Intervallbreite = intervall;
            List<EvdaniaKeyValuePair<DateTime, double?>> addList = bAequidistant ?
                list : MakeAequidistant(list, m_regen.Intervallbreite);

            m_regen.PrepareAddDatensatz();
            foreach (EvdaniaKeyValuePair<DateTime, double?> tuple in addList)
            {
                // Only null entries and positive amounts are added. Zero and negative values are
                // dropped, but they still widen the file's begin and end below.
                if (tuple.Value == null)
                {
                    m_regen.AddDatensatz(tuple.Key, tuple.Value);
                }
                else if (tuple.Value.Value > 0)
                {
                    m_regen.AddDatensatz(tuple.Key, tuple.Value);
                }

                m_regen.UpdateDateiBeginnAndEnd(tuple.Key);
            }

            m_regen.SortNiederschlag();

            if (m_regen.Uebersprungen > 0)
            {
                warnings.Add(new EvdaniaKeyValuePair<string, long>(
                    string.Format(Resources.RegenUeberspringen, m_regen.Uebersprungen), GetCurrentRow()));
            }

            // The reader is disposed here and the field is cleared, so a second call opens a new
            // reader.
            m_datei.Close();
            m_datei.Dispose();
            m_datei = null;
        }

        /// <summary>
        /// gibt den Stationsnamen zurück.
        /// </summary>
        /// <returns> der Stationsname. </returns>
        private string GetRaingaugeName()
        {
            if (m_Stream != null)
            {
                // A supplied stream belongs to the caller, and disposing a reader would close it:
                // the name is read from its start and the stream is left open and rewound.
                m_Stream.Seek(0, SeekOrigin.Begin);
                m_datei = new FortranReaderMitException(m_Stream, Encoding.Default);
            }
            else
            {
                Close();
                m_datei = new FortranReaderMitException(m_dateiname, Encoding.Default);
            }

            // The station name is taken from the third line, without the identifier search that
            // ReadHeader uses. The reader is closed again before returning.
            m_datei.NextLine();
            m_datei.NextLine();
            string stationName = m_datei.A(15);

            if (m_Stream != null)
            {
                m_Stream.Seek(0, SeekOrigin.Begin);
                m_datei = null;
            }
            else
            {
                Close();
            }

            return stationName;
        }

        /// <summary>
        /// Retrieves the name of the raingauge.
        /// </summary>
        public string RaingaugeName
        {
            get { return GetRaingaugeName(); }
        }

        /// <summary>
        /// Closes the Stream
        /// </summary>
        public void Close()
        {
            if (m_datei != null)
            {   // Close eines nicht geöffneten Streams löst ggf. eine Exception aus
                m_datei.Close();
                m_datei.Dispose();
                m_datei = null;
            }
        }

        /// <summary>
        /// Checks the aequidistant.
        /// </summary>
        /// <param name="WerteListe"> Die Werte liste. </param>
        /// <param name="iIntervall"> The i intervall. </param>
        /// <returns/>
        private bool CheckAequidistant(List<EvdaniaKeyValuePair<DateTime, double?>> WerteListe, out int iIntervall)
        {
            DateTime dtLast = DateTime.MinValue;
            // Needs at least two entries. The first gap sets the starting interval, so two equal
            // first timestamps make it 0 and the modulo below would divide by zero.
            TimeSpan timespan = WerteListe[1].Key - WerteListe[0].Key;
            iIntervall = (int)timespan.TotalMinutes;
            bool bIntOk = true;
            foreach (EvdaniaKeyValuePair<DateTime, double?> tuple in WerteListe)
            {
                if (dtLast != DateTime.MinValue)
                {
                    timespan = tuple.Key - dtLast;
                    // A gap that is a whole multiple of the interval still fits, so missing steps
                    // are allowed. Gaps of 10 and 20 minutes keep 10.
                    if ((int)timespan.TotalMinutes % iIntervall == 0)
                    {
                        // passt immer noch
                        continue;
                    }

                    // wir berechnen den Divisor
                    // z.B. 10-Min-Intervall, wir eine Zeitdifferenz von 15 Minuten
                    // passt nicht, aber mit Divisor 5 passt es wieder
                    // Werte müssen in Originaldaten bleiben!
                    if (iIntervall > 15 && iIntervall % 15 == 0)
                    {
                        timespan = tuple.Key - dtLast;
                        if ((int)timespan.TotalMinutes % 15 == 0)
                        {
                            iIntervall = 15;
                            continue;
                        }
                    }

                    if (iIntervall > 5 && iIntervall % 5 == 0)
                    {
                        timespan = tuple.Key - dtLast;
                        if ((int)timespan.TotalMinutes % 5 == 0)
                        {
                            iIntervall = 5;
                            continue;
                        }
                    }

                    // Any other gap ends the first pass as not equidistant.
                    bIntOk = false;
                    break;
                }

                dtLast = tuple.Key;
            }

            if (bIntOk)
            {
                return true;
            }

            // Prüfung 2
            dtLast = DateTime.MinValue;
            // Every whole minute count divides by 1, so this second pass accepts any list. It
            // returns true with an interval of 1 minute.
            iIntervall = 1;
            foreach (EvdaniaKeyValuePair<DateTime, double?> tuple in WerteListe)
            {
                if (dtLast != DateTime.MinValue)
                {
                    timespan = tuple.Key - dtLast;
                    if ((int)timespan.TotalMinutes % iIntervall == 0)
                    {
                        // passt immer noch
                        continue;
                    }
                    // muss fehlerhaft sein
                    iIntervall = 5;
                    return false;
                }

                dtLast = tuple.Key;
            }

            return true;
        }

        /// <summary>
        /// Wenn die Datei nicht äquidistant ist, müssen alle Zeiten gefüllt werden.
        /// </summary>
        /// <param name="list">
        /// The list.
        /// </param>
        /// <param name="iIntervallbreite">
        /// The i intervallbreite.
        /// </param>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        private List<EvdaniaKeyValuePair<DateTime, double?>> MakeAequidistant(
            List<EvdaniaKeyValuePair<DateTime, double?>> list,
            int iIntervallbreite)
        {
            List<EvdaniaKeyValuePair<DateTime, double?>> neueListe = new List<EvdaniaKeyValuePair<DateTime, double?>>();

            // The regular grid starts at the slot containing the first timestamp. It ends before
            // the slot boundary at or after the last one, and every slot starts at 0.
            DateTime AktDate = GetFullIntervallTime(list.First().Key, iIntervallbreite, false);

            // immer die vollen Intervallzeiten
            TimeSpan span = GetFullIntervallTime(list.Last().Key, iIntervallbreite, true) - AktDate;

            // Example: with 5 minutes from 12:00 to 12:15, the span is 15 minutes, giving 3 slots:
            // 12:00, 12:05 and 12:10.
            int iCount = (int)(span.TotalMinutes) / iIntervallbreite;

            for (int i = 0; i < iCount; i++)
            {
                neueListe.Add(new EvdaniaKeyValuePair<DateTime, double?>(AktDate.AddMinutes(i * iIntervallbreite), 0));
            }

            // Unäquidistante Zeitpunkte füllen
            List<EvdaniaKeyValuePair<DateTime, double?>> listNewvalues = null;
            int iAddOneMinute = 0;

            for (var i = 0; i < list.Count - 1; i++)
            {
                if (i == 0) // erster Datensatz
                {
                    // The first value is shared among the slots from the grid start up to its own
                    // time.
                    listNewvalues = neueListe.Where(n => n.Key >= AktDate && n.Key <= list[i].Key).ToList();
                    iAddOneMinute = 0;
                }
                else
                {
                    // Each later value is shared among the slots after the previous timestamp, up
                    // to and including its own. That is why index i + 1 is read below.
                    listNewvalues = neueListe.Where(n => n.Key > list[i].Key && n.Key <= list[i + 1].Key).ToList();
                    iAddOneMinute = 1;
                }

                if (listNewvalues.Count > 0)
                {
                    double? dWert = null;
                    if (list[i + iAddOneMinute].Value != null)
                    {
                        // The amount is split evenly, so a total stays the same. For example, 6 mm
                        // over 3 slots gives 2 mm each. A null value makes all of its slots null.
                        dWert = list[i + iAddOneMinute].Value / listNewvalues.Count;
                    }

                    foreach (var tuple in listNewvalues)
                    {
                        tuple.Value = dWert;
                    }
                }
            }

            return neueListe;
        }

        /// <summary>
        /// Rounds a timestamp down to the start of its interval slot, or up to the next slot
        /// boundary when bIsEnde is set. For a 10-minute interval, 12:37 gives 12:30, or 12:40 as
        /// an end. For 180 minutes, 14:20 gives 12:00, or 15:00 as an end, because hours are
        /// counted within each 3-hour block.
        /// </summary>
        private static DateTime GetFullIntervallTime(DateTime dt, int iIntervall, bool bIsEnde)
        {
            double dDiff = 0;

            switch (iIntervall)
            {
                case 1:
                case 2:
                case 3:
                case 5:
                case 10:
                case 15:
                case 30:
                case 60:
                    // For intervals of an hour or less, only the minutes are checked. With 15
                    // minutes, 12:37 gives a remainder of 7.
                    dDiff = dt.Minute % iIntervall;
                    break;
                case 60 * 3:
                    dDiff = dt.Minute + ((dt.Hour % 3) * 60);
                    break;
                case 60 * 4:
                    dDiff = dt.Minute + ((dt.Hour % 4) * 60);
                    break;
                case 60 * 6:
                    dDiff = dt.Minute + ((dt.Hour % 6) * 60);
                    break;
                case 60 * 12:
                    dDiff = dt.Minute + ((dt.Hour % 12) * 60);
                    break;
                case 60 * 24:
                    dDiff = dt.Minute + ((dt.Hour % 24) * 60);
                    break;
            }

            // A time already on a slot boundary is returned unchanged, even as an end. Intervals
            // not listed in the switch also leave dDiff at 0, so their times are never rounded.
            if (dDiff == 0)
            {
                return dt;
            }

            DateTime neueZeit = dt.AddMinutes(-1 * dDiff);

            if (bIsEnde)
            {
                // immer die vollen Intervallzeiten
                neueZeit = neueZeit.AddMinutes(iIntervall);
            }

            // Rebuilding the DateTime drops any seconds and fractions left on the input.
            return new DateTime(neueZeit.Year,
                neueZeit.Month,
                neueZeit.Day,
                neueZeit.Hour,
                neueZeit.Minute,
                0);
        }

        /// <summary>
        /// read date, time from string
        /// </summary>
        /// <param name="dt">
        /// The dt.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns> 
        private bool ReadDateTimeData(out DateTime dt)
        {
            return ReadDateTimeData(m_datei, out dt);
        }

        /// <summary>
        /// The read date time data.
        /// </summary>
        /// <param name="datei">
        /// The datei.
        /// </param>
        /// <param name="dt">
        /// The dt.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        /// <exception cref="EvdaniaImportExportCoreException">
        /// </exception>
        private bool ReadDateTimeData(FortranReaderMitException datei, out DateTime dt)
        {
            string token;

            // Empty tokens and lines starting with '$' are not data. The returned time is only a
            // placeholder, and callers must check the result.
            if (string.IsNullOrEmpty(token = datei.A(2)) || token[0] == '$')
            { // wenn es keine Datenzeile ist
                dt = DateTime.Now;
                return false; // nächste lesen
            }

            int iJahr = int.Parse(token);
            int iMonat = datei.I(2);
            int iTag = datei.I(2);
            int iStunde = datei.I(2);
            int iMinute = datei.I(2);

            // A century of 0 in the header is taken from the first data year instead: years below
            // 50 get 2000 and all others 1900. Crossing is then always enabled, so later
            // wraparounds are still counted.
            if (m_iAnfJH == 0)
            {
                if (iJahr < 50)
                {
                    m_iAnfJH = 2000;
                }
                else
                {
                    m_iAnfJH = 1900;
                }

                m_iEndJH = m_iAnfJH;
                m_iCurrJH = m_iAnfJH;
                m_bJahrhWechsel = true;
            }

            // Umwandlung von 2-stelliger in 4-stellige Jahreszahlen 
            // und einlesen der Dateistation entspr. des Beginns der Regenreihe bzw.
            // contruktiver Umgang mit Jahrhundertwechsel 1970 bzw. Jahrhundertswechsel bei 2060
            if (!m_bJahrhWechsel)
            { // kein Jahrhundertswechsel drin
                try
                {
                    dt = new DateTime(m_iAnfJH + iJahr, iMonat, iTag, iStunde, iMinute, 0);
                }
                catch (Exception ex)
                {
                    throw new EvdaniaImportExportCoreException(ex.Message, m_datei.CurrentRow);
                }
            }
            else
            { // Jahrhundertswechsel drin
                // The stored years are two-digit. When a year is lower than the one before, the
                // series has crossed into the next century. For example, with century 1900, a 98
                // followed by 02 becomes 2002.
                if (m_iLastJahr > iJahr)
                {
                    m_iCurrJH += 100;
                }

                try
                {
                    dt = new DateTime(m_iCurrJH + iJahr, iMonat, iTag, iStunde, iMinute, 0);
                }
                catch (Exception ex)
                {
                    throw new EvdaniaImportExportCoreException(ex.Message, m_datei.CurrentRow);
                }
            }

            // Holds the last two-digit year for the wraparound check above. ReadHeader and
            // ReadDaten reset it to 0, so each pass starts without a carried-over crossing.
            m_iLastJahr = iJahr;
            return true;
        }

        /// <summary>
        /// gibt die Position in der Datei zurück
        /// </summary>
        /// <returns> Position </returns>
        private long GetCurrentRow()
        {
            if (m_datei != null)
            {
                return m_datei.CurrentRow;
            }

            return -1;
        }

        /// <summary>
        /// gibt die Ressourcen frei.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        #endregion Methods
    }
}
