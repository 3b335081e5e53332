/*
 * Builds the draw calls for a table of labelled rows (the "Schriftband") beneath the current
 * element of a longitudinal section, with one rectangular cell per configured column. DrawTabelle
 * resets the row state, loads the column list once from the configuration or the defaults, and
 * hands each column to DrawSchriftbandCol. That method sizes the cell from the shared
 * Measurements, adds the outline, fills in content, hatches even rows and then moves the row index
 * and vertical offset on. Content comes from the edge, from its front and back nodes, or from
 * simulation results, and is formatted with per-column digit counts. When MeasureMode is set, the
 * same pass grows the stored cell heights to fit the widest or tallest text, and later passes read
 * those heights.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Laengsschnitt.config;
using Evdania.Laengsschnitt.Export;
using Evdania.Laengsschnitt.Visuals;
using netDxf;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Evdania.Laengsschnitt.Drawing
{
    /// <summary>
    /// Base for the element drawers; subclasses supply Draw, and the shared table logic keeps
    /// per-row state in the protected fields, so one instance draws one table at a time.
    /// </summary>
    internal abstract class BaseDrawer
    {
        /// <summary>
        /// Source of everything the table reads: current element, its front and back nodes,
        /// station, length, configuration, results, digit settings and the shared Measurements that
        /// measure passes enlarge.
        /// </summary>
        public ElementDrawerManager DrawingManager { get; set; }

        /// <summary>Colors to which the object can be set</summary>
        public ColorSet ColorSet;

        /// <summary>Current cell height, might be adjusted beforehand, e.g. to scale</summary>
        protected double _currentCellHeight;

        /// <summary>Internally built list to optimize</summary>
        protected List<EEvdaniaLaengsschnittColumns> _schriftbandColumns;

        /// <summary>
        /// Static and shared by every drawer; MeasureText calls it without a null check, so it has
        /// to be assigned before any text is measured.
        /// </summary>
        public static IEvdaniaLaengsschnittMeasureAdapter MeasureAdapter { get; set; }

        /// <summary>
        /// Text shown when a column does not apply to the element, a required value is missing or
        /// no results exist.
        /// </summary>
        private const string _cellContentNA = "-";

        /// <summary>Current cell/row index, starting at 0, reset before new drawcalls</summary>
        protected int _currentRowIdx;

        /// <summary>A cell has some internal padding, scaled by this constant</summary>
        private const double _growBy = 1.1;

        /// <summary>The offset at which the next cell top begins. Because the cell heights may vary</summary>
        protected double verticalCellOffset = 0;

        /// <summary>
        /// Each concrete drawer returns its own draw calls; DrawTabelle is the shared table part it
        /// can add to them.
        /// </summary>
        public abstract DrawCalls Draw();

        #region PROPERTIES

        /// <summary>
        /// Used as a horizontal text inset by ApplyLeftPadding; it is the same factor that
        /// MeasureText uses as the font size.
        /// </summary>
        protected double PaddingText => TextDrawCall.TexthoehenFaktor;
        /// <summary>
        /// Scales the measured edge-row height by the text height factor, e.g. a height of 5 with a
        /// factor of 2.5 gives 12.5.
        /// </summary>
        public double Spacing => DrawingManager.Measurements.RohrCellHeight * TextDrawCall.TexthoehenFaktor;

        /// <summary>
        /// Row 0 counts as even, so with the index reset in DrawTabelle the first drawn row is
        /// always hatched when hatching is on.
        /// </summary>
        protected bool IsEvenRow => _currentRowIdx % 2 == 0;

        protected bool IsSchraffurRow => IsEvenRow;

        #endregion PROPERTIES

        #region CREATING COLLECTION OF DRAWCALLS

        /// <summary>
        /// Fills the column list either from the default entries or by parsing the configured entry
        /// string. The list is reversed because rows are stacked from offset 0 upwards in list
        /// order, so the first configured entry ends up with the largest offset. If parsing reports
        /// failure the list is left as GetColumnList filled it, unreversed.
        /// </summary>
        protected void InitSchriftbandColumns()
        {
            _schriftbandColumns = new List<EEvdaniaLaengsschnittColumns>();

            if (string.IsNullOrEmpty(DrawingManager.Konfiguration.SchriftbandEintraege))
            {
                _schriftbandColumns = EvdaniaLaengsschnittColumnHelper.GetDefaultEntries();
                _schriftbandColumns.Reverse();
            }
            else
            {
                // GetColumnList fills the list passed in; only a successful result reverses it.
                if (EvdaniaLaengsschnittColumnHelper.GetColumnList(DrawingManager.Konfiguration.SchriftbandEintraege, _schriftbandColumns))
                {
                    _schriftbandColumns.Reverse();
                }
            }
        }

        /// <summary>
        /// Builds a list of DrawCalls which make up the Schriftband Tabelle
        /// NOTE: Not all rows are necessarily present, it depends on the Wrapper
        /// </summary>
        /// <returns></returns>
        public DrawCalls DrawTabelle()
        {
            // Required here to ensure that column info of previous element does not influence current element.
            verticalCellOffset = 0;
            // The row index drives the hatch parity, so it must start at 0 for each element just
            // like the offset.
            _currentRowIdx = 0;

            // The column list is built lazily and then kept for later elements; it is rebuilt only
            // while it is still null or empty.
            if (_schriftbandColumns == null || !_schriftbandColumns.Any())
            {
                InitSchriftbandColumns();
            }

            // Nodes get no table of their own; their values are written by the edges that touch
            // them.
            if (DrawingManager.CurrentElement is KnotenDO)
            {
                return DrawCalls.Empty;
            }

            DrawCalls ret = new DrawCalls();

            // InitSchriftbandColumns always assigns a list, so this guard matters only if a
            // subclass sets the field to null.
            if (_schriftbandColumns != null)
            {
                foreach (EEvdaniaLaengsschnittColumns column in _schriftbandColumns)
                {
                    DrawSchriftbandCol(ret, column);
                }
            }

            return ret;
        }

        /// <summary>
        /// It does two things -
        /// If row fits within the wrapper, draws correct content at appropriate place
        /// If it is not, draw a stroked cell
        /// NOTE: Not all of those rows paint into existence. The wrapper decides.
        /// </summary>
        /// <param name="schriftbandColumn">Schriftband column to be drawn.</param>
        private void DrawSchriftbandCol(DrawCalls drawCalls, EEvdaniaLaengsschnittColumns schriftbandColumn)
        {
            // The height has to be set before CreateCell, which reads it for the top edge, and
            // before the content helpers, which use it for the cell centre.
            _currentCellHeight = GetScaledCellHeight(schriftbandColumn);
            PolylineDrawCall pdc = new PolylineDrawCall() { DefiningGeometry = CreateCell() };
            drawCalls.Add(pdc);
            // Short elements keep their outline and hatching but get no text; measurement is
            // skipped as well, so they do not widen the shared heights.
            if (!HideColContent())
            {
                DrawSchriftbandColInternal(drawCalls, schriftbandColumn);
            }
            if (DrawingManager.Konfiguration.SchraffSchriftband)
            {
                // Hatching is added after the content, so in the draw-call order it follows the
                // text of the same row.
                SchraffiereZeile(drawCalls, pdc);
            }

            // Advancing only after the row is drawn keeps parity and offset tied to the current
            // row. Example: heights 4.4 and 6.6 give the second row a bottom at 4.4 and the third
            // at 11.0.
            ++_currentRowIdx;
            verticalCellOffset += _currentCellHeight;
        }

        /// <summary>
        /// True when the element is shorter than the configured hide length; equal length still
        /// shows content.
        /// </summary>
        private bool HideColContent()
        {
            if (DrawingManager.ElementLaenge < DrawingManager.Konfiguration.LaengeTextVersteckt)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Dispatches by column kind; the order of checks decides the branch if a column were in
        /// more than one kind, and a column in none of them draws no content.
        /// </summary>
        private void DrawSchriftbandColInternal(DrawCalls drawCalls, EEvdaniaLaengsschnittColumns schriftbandColumn)
        {
            if (EvdaniaLaengsschnittColumnHelper.IsRohrColumn(schriftbandColumn))
            {
                DrawKantenColContent(drawCalls, schriftbandColumn);
            }
            else if (EvdaniaLaengsschnittColumnHelper.IsFliesszeitColumn(schriftbandColumn))
            {
                DrawFliesszeitColContent(drawCalls, schriftbandColumn);
            }
            else if (EvdaniaLaengsschnittColumnHelper.IsSchachtColumn(schriftbandColumn))
            {
                DrawKnotenColContent(drawCalls, schriftbandColumn);
            }
            else if (EvdaniaLaengsschnittColumnHelper.IsWasserstandsColumn(schriftbandColumn))
            {
                DrawWasserstandColContent(drawCalls, schriftbandColumn);
            }
        }

        /// <summary>
        /// Edge values go horizontally centred in the cell, and in measure mode the text height
        /// raises the shared edge-row height for all elements.
        /// </summary>
        private void DrawKantenColContent(DrawCalls drawCalls, EEvdaniaLaengsschnittColumns spalte)
        {
            // Text own points depend on the measured height of the string
            var text = GetKantenColText(spalte, out var propInfo);

            // Example: station 100, length 50, offset 10 and cell height 6 give the midpoint (125,
            // 13).
            Vector2 cellMidPoint = GetCellMidPoint();
            // Shifts left by half the measured width and up by half the height; a text 8 wide and
            // 2.2 high at (125, 13) starts at (121, 14.1).
            Vector2 rotatedInsertionPoint = OffsetTextInsertionPointHorzVert(text, cellMidPoint);

            if (DrawingManager.MeasureMode)
            {
                DrawingManager.Measurements.RohrCellHeight = System.Math.Max(MeasureText(text).Height, DrawingManager.Measurements.RohrCellHeight);
            }

            // The midpoint is passed as the rotation centre; when propInfo is set the text is
            // bound to the edge property instead of drawn as a fixed string.
            CreateText(drawCalls, rotatedInsertionPoint, cellMidPoint, 0, text, DrawingManager.CurrentElement, propInfo);
        }

        /// <summary>
        /// Returns the label for an edge-based column and, for bound columns, the property to edit
        /// through. Columns that do not apply to the element type, element kinds without the needed
        /// data, and missing values all return the dash. Numbers use the column's digit count via
        /// an "N" format.
        /// </summary>
        private string GetKantenColText(EEvdaniaLaengsschnittColumns spalte, out PropertyInfo propInfo)
        {
            propInfo = null;

            // Exact-type test on the current element; see IsSkipColumn.
            if (IsSkipColumn(spalte, DrawingManager.CurrentElement.GetType()))
            {
                return _cellContentNA;
            }

            // Digits are within the digit range extracted from Attributbeschriftungsstil
            short digits = DrawingManager.ColumnAttributeHelper.GetDigits(spalte);
            string numberFormat = GetFloatingPointFormatString(digits);

            // A direct cast, so this method relies on the dispatcher only sending edge columns
            // while the current element is an edge.
            var kante = (KanteDO)DrawingManager.CurrentElement;

            switch (spalte)
            {
                // min
                case EEvdaniaLaengsschnittColumns.HydrWasserstand2:
                    // Results come as a map from run number to value; GetColText joins them or
                    // takes the maximum.
                    var results = DrawingManager.ResultsManager.GetRohrResults(
                        kante,
                        EEvdaniaLaengsschnittColumns.HydrWasserstand2);
                    // An empty map would make GetColText produce an empty string or fail on Max,
                    // so it is turned into the dash here.
                    if (results.Count == 0)
                    {
                        return _cellContentNA;
                    }
                    return GetColText(results, numberFormat);

                // max
                case EEvdaniaLaengsschnittColumns.HydrWasserstand1:
                    var resultsMax = DrawingManager.ResultsManager.GetRohrResults(
                        kante,
                        EEvdaniaLaengsschnittColumns.HydrWasserstand1);
                    if (resultsMax.Count == 0)
                    {
                        return _cellContentNA;
                    }
                    return GetColText(resultsMax, numberFormat);

                case EEvdaniaLaengsschnittColumns.HydrGeschVollf:
                    var rohrTempGesch = kante as RohrDO;
                    if (rohrTempGesch == null || rohrTempGesch.GeschwindigkeitVollfuellung == null)
                    {
                        return _cellContentNA;
                    }
                    // Full-flow velocity is a stored value on the pipe, unlike the two
                    // result-based velocity columns below.
                    return rohrTempGesch.GeschwindigkeitVollfuellung.Value.ToString(numberFormat);

                case EEvdaniaLaengsschnittColumns.HydrDurchVollFuell:
                    var rohrTempDurchVoll = kante as RohrDO;
                    if (rohrTempDurchVoll == null || rohrTempDurchVoll.DurchflussVollfuellung == null)
                    {
                        return _cellContentNA;
                    }
                    return rohrTempDurchVoll.DurchflussVollfuellung.Value.ToString(numberFormat);

                // The stored full-flow velocity is only a precondition here; the value shown comes
                // from the simulation results for this column.
                case EEvdaniaLaengsschnittColumns.HydrGeschVollf2:
                    var rohrTempGeschMax2 = kante as RohrDO;
                    if (rohrTempGeschMax2 == null || rohrTempGeschMax2.GeschwindigkeitVollfuellung == null)
                    {
                        return _cellContentNA;
                    }

                    var geschResultsMax = DrawingManager.ResultsManager.GetRohrResults(
                        rohrTempGeschMax2,
                        EEvdaniaLaengsschnittColumns.HydrGeschVollf2);
                    if (geschResultsMax.Count == 0)
                    {
                        return _cellContentNA;
                    }
                    return GetColText(geschResultsMax, numberFormat);

                case EEvdaniaLaengsschnittColumns.HydrGeschVollf3:
                    var rohrTempGeschMin2 = kante as RohrDO;
                    if (rohrTempGeschMin2 == null || rohrTempGeschMin2.GeschwindigkeitVollfuellung == null)
                    {
                        return _cellContentNA;
                    }

                    var geschResults2 = DrawingManager.ResultsManager.GetRohrResults(
                            rohrTempGeschMin2,
                            EEvdaniaLaengsschnittColumns.HydrGeschVollf3);
                    if (geschResults2.Count == 0)
                    {
                        return _cellContentNA;
                    }
                    return GetColText(geschResults2, numberFormat);

                case EEvdaniaLaengsschnittColumns.ProfBeschreibung:
                    var rohrTempRauh = kante as RohrDO;
                    if (rohrTempRauh == null)
                        return _cellContentNA;
                    // This column shows the roughness display value in millimetres, formatted with
                    // the column digits.
                    return rohrTempRauh.RauhigkeitAnzeigeMM.ToString(numberFormat);

                // Averages ground level minus sole level over both end nodes. Example: front 102.5
                // − 100.0 = 2.5, back 103.0 − 99.5 = 3.5, giving 3.0.
                case EEvdaniaLaengsschnittColumns.ProfHoeheMitte:
                    KnotenDO schachtVorne = DrawingManager.KnotenVorneRef;
                    KnotenDO schachtHinten = DrawingManager.KnotenHintenRef;
                    double? geHoeheVorne = schachtVorne.Gelaendehoehe0;
                    double? geHoeheHinten = schachtHinten.Gelaendehoehe0;
                    double? soHoeheVorne = schachtVorne.Sohlhoehe0;
                    double? soHoeheHinten = schachtHinten.Sohlhoehe0;

                    // Any one missing level makes the whole average unavailable rather than using
                    // a single end.
                    if (!geHoeheVorne.HasValue
                        || !geHoeheHinten.HasValue
                        || !soHoeheVorne.HasValue
                        || !soHoeheHinten.HasValue)
                    {
                        return _cellContentNA;
                    }
                    return (((geHoeheVorne.Value - soHoeheVorne.Value) + (geHoeheHinten.Value - soHoeheHinten.Value)) / 2).ToString(numberFormat);

                // Same averaging as the column above but from the cover level returned by
                // GetDeckelhoehe instead of the ground level.
                case EEvdaniaLaengsschnittColumns.ProfEinbaumitte:
                    KnotenDO deckVorne = DrawingManager.KnotenVorneRef;
                    KnotenDO deckHinten = DrawingManager.KnotenHintenRef;
                    double? deckHoeheVorne = deckVorne.GetDeckelhoehe();
                    double? deckHoeheHinten = deckHinten.GetDeckelhoehe();
                    double? sohleHoeheVorne = deckVorne.Sohlhoehe0;
                    double? sohleHoeheHinten = deckHinten.Sohlhoehe0;

                    if (!deckHoeheVorne.HasValue
                        || !deckHoeheHinten.HasValue
                        || !sohleHoeheVorne.HasValue
                        || !sohleHoeheHinten.HasValue)
                    {
                        return _cellContentNA;
                    }

                    return (((deckHoeheVorne.Value - sohleHoeheVorne.Value)
                        + (deckHoeheHinten.Value - sohleHoeheHinten.Value))
                        / 2).ToString(numberFormat);

                case EEvdaniaLaengsschnittColumns.KniSOHLGEFAELLE:
                    var rohrTempSohleGef = kante as RohrDO;
                    if (rohrTempSohleGef == null)
                    {
                        return _cellContentNA;
                    }
                    // The stored slope is multiplied by 10 before formatting; a slope of 0.5 shows
                    // as 5 with N0.
                    return (rohrTempSohleGef.Gefaelle * 10).ToString(numberFormat);

                case EEvdaniaLaengsschnittColumns.KniSOHLGEFAELLE2:
                    var rohrTempSohleGef2 = kante as RohrDO;
                    if (rohrTempSohleGef2 == null)
                    {
                        return _cellContentNA;
                    }
                    // Shows the stored slope unchanged.
                    return (rohrTempSohleGef2.Gefaelle).ToString(numberFormat);

                case EEvdaniaLaengsschnittColumns.KniSOHLGEFAELLE3:
                    var rohrTempSohleGef3 = kante as RohrDO;
                    if (rohrTempSohleGef3 == null)
                    {
                        return _cellContentNA;
                    }

                    // Converts the slope to a ratio. Example: slope 0.5 gives (1 / 0.5) × 100 =
                    // 200, shown as "1:200.00" with two digits.
                    double gefProm = (1 / rohrTempSohleGef3.Gefaelle) * 100;

                    return "1:" + (gefProm.ToString(numberFormat));

                case EEvdaniaLaengsschnittColumns.ProfBreit:
                    var rohrTempProfB = kante as RohrDO;
                    // The null-conditional call leaves the value empty for non-pipe edges, so they
                    // fall through to the dash like a pipe without a profile height.
                    double? profHoeheInMM = rohrTempProfB?.GetProfilHoeheMM();
                    if (!profHoeheInMM.HasValue)
                    {
                        return _cellContentNA;
                    }
                    // The profile text formats its numbers with default formatting, not the column
                    // digit setting.
                    return GetProfilbeschreibung(rohrTempProfB, profHoeheInMM.Value);

                case EEvdaniaLaengsschnittColumns.ProfLaenge:
                    var rohrTempProfL = kante as RohrDO;
                    if (rohrTempProfL == null)
                    {
                        return _cellContentNA;
                    }

                    // With the setting on, the simulation length is used; otherwise the calculated
                    // length wins and the stored length is only the fallback.
                    double laengeMeter = 0;
                    if (DrawingManager.Konfiguration.UseRohrSimLaenge)
                    {
                        laengeMeter = rohrTempProfL.Laenge;
                    }
                    else
                    {
                        if (rohrTempProfL.BerechneteLaenge.HasValue)
                        {
                            laengeMeter = rohrTempProfL.BerechneteLaenge.Value;
                        }
                        else
                        {
                            laengeMeter = rohrTempProfL.Laenge;
                        }
                    }
                    return laengeMeter.ToString(numberFormat);

                case EEvdaniaLaengsschnittColumns.Haltung:
                    // The edge name is used as is and may be empty, in which case CreateText draws
                    // nothing.
                    return kante.Name;
                case EEvdaniaLaengsschnittColumns.HaltungsName:

                    var rohrTemp = kante as RohrDO;
                    if (rohrTemp == null)
                        return _cellContentNA;
                    return rohrTemp.Strasse;

                case EEvdaniaLaengsschnittColumns.Material:
                    return kante.Material;

                case EEvdaniaLaengsschnittColumns.Kommentar:
                    // Setting the property makes CreateText emit a bound text, so the comment can
                    // be edited on the edge through the drawing.
                    propInfo = typeof(KanteDO).GetProperty("Kommentar");
                    return kante.Kommentar;

                default:
                    return _cellContentNA;
            }
        }

        /// <summary>
        /// Writes node values at the cell's vertical edges, rotated 90 degrees: the front node at
        /// the left edge and, with lastElem, the back node at the right edge. Each node is
        /// therefore labelled by the edge that starts at it, and the last edge of the section adds
        /// one extra pass for its back node. Rotated text is measured by width, because width
        /// becomes its vertical extent.
        /// </summary>
        private void DrawKnotenColContent(DrawCalls drawCalls, EEvdaniaLaengsschnittColumns spalte, bool lastElem = false)
        {
            Vector2 bottomLeft = GetCellLowerLeftPoint();
            Vector2 bottomRight = GetCellLowerRightPoint();

            KnotenDO knoten = DrawingManager.KnotenVorneRef;
            KnotenDO knotenHinten = DrawingManager.KnotenHintenRef;

            // The text is read from the back node on the extra pass and from the front node
            // otherwise.
            var text = GetKnotenColText(lastElem ? knotenHinten : knoten, spalte, out var propInfo);

            short digits = DrawingManager.ColumnAttributeHelper.GetDigits(spalte);
            string numberFormat = GetFloatingPointFormatString(digits);

            // Horizontal shift used to place a second rotated text beside the first one at the
            // same corner.
            double padding = DrawingManager.Measurements.TextHeight;

            // The two left positions share one height; one is shifted left by the padding so two
            // rotated texts can sit side by side at the same corner.
            Vector3D topRow = new Vector3D(bottomLeft.X - padding, bottomLeft.Y + DrawingManager.Konfiguration.Texthoehe, 0);
            Vector3D topRowRotated = new Vector3D(bottomLeft.X, bottomLeft.Y + DrawingManager.Konfiguration.Texthoehe, 0);

            Vector3D bottomRow = new Vector3D(bottomRight.X - padding, bottomRight.Y + DrawingManager.Konfiguration.Texthoehe, 0);
            Vector3D bottomRowRotated = new Vector3D(bottomRight.X, bottomRight.Y + DrawingManager.Konfiguration.Texthoehe, 0);

            // The name column draws two texts per node, the name and the station value, each as a
            // fixed string.
            if (spalte == EEvdaniaLaengsschnittColumns.SchachtNAME)
            {
                string nameTopRow = !lastElem ? knoten.Name : knotenHinten.Name;
                // The front node's station is the element start plus the offset; the back node
                // adds the element length, e.g. 120 + 0 + 35.5 gives "155.50" with the default N
                // format.
                string stationTopRow = !lastElem
                    ? (DrawingManager.StationierungText + DrawingManager.StationierungOffset).ToString("N")
                    : (DrawingManager.StationierungText + DrawingManager.StationierungOffset + DrawingManager.ElementLaengeText).ToString("N");

                if (!lastElem)
                {
                    drawCalls.Add(new TextDrawCall(nameTopRow, topRow, null, 90));
                    drawCalls.Add(new TextDrawCall(stationTopRow, topRowRotated, null, 90));
                }
                else
                {
                    drawCalls.Add(new TextDrawCall(nameTopRow, bottomRow, null, 90));
                    drawCalls.Add(new TextDrawCall(stationTopRow, bottomRowRotated, null, 90));
                }

                if (DrawingManager.MeasureMode)
                {
                    // Both texts raise the shared name-row height; the larger width wins.
                    DrawingManager.Measurements.SchachtNameCellHeight = System.Math.Max(MeasureText(nameTopRow).Width, DrawingManager.Measurements.SchachtNameCellHeight);
                    DrawingManager.Measurements.SchachtNameCellHeight = System.Math.Max(MeasureText(stationTopRow).Width, DrawingManager.Measurements.SchachtNameCellHeight);
                }

                // Only the first call of the last edge recurses, and the recursive call passes
                // lastElem true, so there is at most one extra pass.
                if (DrawingManager.CurrentKanteIsLast && !lastElem)
                {
                    DrawKnotenColContent(drawCalls, spalte, true);
                    return;
                }
            }
            else if (spalte == EEvdaniaLaengsschnittColumns.SchachtSohlhoeheOben)
            {
                // Both sole heights belong to the edge, so both ends are drawn in one call and no
                // extra pass follows. flipped is true when the edge's upper node is the front
                // node. Example: flipped gives the upper-end property on the left; otherwise the
                // left shows the lower-end value, so the left always shows the sole at the front
                // node.
                bool flipped = ((DrawingManager.CurrentElement as KanteDO).SchachtObenRef == DrawingManager.KnotenVorneRef);
                PropertyInfo propOben = flipped
                    ? typeof(KanteSohleDO).GetProperty("SohlhoeheObenOr0")
                    : typeof(KanteSohleDO).GetProperty("SohlhoeheUntenOr0");
                PropertyInfo propUnten = !flipped
                    ? typeof(KanteSohleDO).GetProperty("SohlhoeheObenOr0")
                    : typeof(KanteSohleDO).GetProperty("SohlhoeheUntenOr0");

                // The numeric getters are cast straight to double; these strings are used only to
                // pick the longer one for measurement.
                string objNameOben = ((double)propOben.GetValue(DrawingManager.CurrentElement)).ToString(numberFormat);
                string objNameUnten = ((double)propUnten.GetValue(DrawingManager.CurrentElement)).ToString(numberFormat);

                text = objNameOben.Length > objNameUnten.Length ? objNameOben : objNameUnten;

                if (DrawingManager.MeasureMode)
                {
                    DrawingManager.Measurements.SchachtCellHeight = System.Math.Max(MeasureText(text).Width, DrawingManager.Measurements.SchachtCellHeight);
                    DrawingManager.Measurements.SchachtCellHeight = System.Math.Max(MeasureText(text).Width, DrawingManager.Measurements.SchachtCellHeight);
                }

                // Bound calls read their value from the property, so the formatted strings above
                // are not what gets displayed.
                BoundTextDrawCall topRowText = new BoundTextDrawCall(DrawingManager.CurrentElement, propOben, topRowRotated, null, 90);
                BoundTextDrawCall bottomRowText = new BoundTextDrawCall(DrawingManager.CurrentElement, propUnten, bottomRow, null, 90);

                drawCalls.Add(topRowText);
                drawCalls.Add(bottomRowText);
                return;
            }
            else
            {
                // Remaining node columns use the text from GetKnotenColText and the property it
                // chose for binding.
                var entity = DrawingManager.CurrentElement;
                if (entity == null)
                {
                    return;
                }

                bool flipped = ((entity as KanteDO).SchachtObenRef == DrawingManager.KnotenVorneRef);

                // Cover and ground levels are bound to the node object the text was read from,
                // so that an edited value lands on the node that was read.
                if (spalte == EEvdaniaLaengsschnittColumns.SchachtHoehen || spalte == EEvdaniaLaengsschnittColumns.SchachtHoehen2)
                {
                    // For level columns the edit target switches from the edge to the node that
                    // supplied the value; for other node columns entity stays the edge, and
                    // propInfo is null there, so plain text is drawn.
                    entity = lastElem ? knotenHinten : knoten;
                }

                if (!lastElem)
                {
                    // No rotation centre is passed, so CreateText sets none; the rotation is only
                    // the 90-degree angle.
                    CreateText(drawCalls, new Vector2(topRowRotated.X, topRowRotated.Y), null, 90, text, entity, propInfo);
                }
                else
                {
                    CreateText(drawCalls, new Vector2(bottomRowRotated.X, bottomRowRotated.Y), null, 90, text, entity, propInfo);
                }

                // This measures the text read from the front node or, on the extra pass, the back
                // node, which is also the node chosen for binding above.
                if (DrawingManager.MeasureMode)
                {
                    DrawingManager.Measurements.SchachtCellHeight = System.Math.Max(MeasureText(text).Width, DrawingManager.Measurements.SchachtCellHeight);
                }

                // Same single extra pass as in the name branch, so the last edge also labels its
                // back node.
                if (DrawingManager.CurrentKanteIsLast && !lastElem)
                {
                    DrawKnotenColContent(drawCalls, spalte, true);
                }
            }
        }

        /// <summary>
        /// Returns the label for a node column from the given node, plus the property to bind for
        /// editable levels. The skip test still checks the current element's type, not the node's
        /// type.
        /// </summary>
        private string GetKnotenColText(KnotenDO knoten, EEvdaniaLaengsschnittColumns spalte, out PropertyInfo propInfo)
        {
            propInfo = null;

            if (IsSkipColumn(spalte, DrawingManager.CurrentElement.GetType()))
            {
                return _cellContentNA;
            }

            // Digits are within the digit range extracted from Attributbeschriftungsstil
            short digits = DrawingManager.ColumnAttributeHelper.GetDigits(spalte);
            string numberFormat = GetFloatingPointFormatString(digits);

            switch (spalte)
            {
                case EEvdaniaLaengsschnittColumns.SchachtNAME:
                    return knoten.Name;

                // Depth is ground level minus sole level; either value missing gives the dash.
                case EEvdaniaLaengsschnittColumns.SchachtTIEFE:
                    double? sohleHoeheGelaendehoehe = knoten.Gelaendehoehe0;

                    if (!sohleHoeheGelaendehoehe.HasValue)
                    {
                        return _cellContentNA;
                    }

                    double? sohleHoeheSohlehoehe = knoten.Sohlhoehe0;

                    if (!sohleHoeheSohlehoehe.HasValue)
                    {
                        return _cellContentNA;
                    }

                    return (sohleHoeheGelaendehoehe.Value - sohleHoeheSohlehoehe.Value).ToString(numberFormat);

                case EEvdaniaLaengsschnittColumns.SchachtEinbautiefe:
                    double? einbautiefe = knoten.GetEinbautiefeDeckel();
                    if (einbautiefe.HasValue)
                    {
                        return einbautiefe.Value.ToString(numberFormat);
                    }
                    return _cellContentNA;

                case EEvdaniaLaengsschnittColumns.SchachtHoehen:
                    double? deckHoehe = knoten.GetDeckelhoehe();
                    // Binding is offered only for SchachtDO nodes, and it is set even when the
                    // value is missing; CreateText skips the dash only when it is empty, so the
                    // dash is drawn as a bound text.
                    if (knoten is SchachtDO)
                    {
                        propInfo = typeof(SchachtDO).GetProperty("Deckelhoehe");
                    }

                    if (deckHoehe.HasValue)
                    {
                        return deckHoehe.Value.ToString(numberFormat);
                    }

                    return _cellContentNA;

                case EEvdaniaLaengsschnittColumns.SchachtHoehen2:
                    double? gelaendeHoehe = knoten.Gelaendehoehe0;
                    if (knoten is SchachtDO)
                    {
                        propInfo = typeof(SchachtDO).GetProperty("Gelaendehoehe");
                    }

                    if (gelaendeHoehe.HasValue)
                    {
                        return gelaendeHoehe.Value.ToString(numberFormat);
                    }

                    return _cellContentNA;

                default:
                    return _cellContentNA;
            }
        }

        /// <summary>
        /// Draws one rotated text at the lower-right corner of the cell, inset by the measured text
        /// height. Its vertical offset uses the manager's text height factor rather than the
        /// configured text height used by the node columns.
        /// </summary>
        private void DrawFliesszeitColContent(DrawCalls drawCalls, EEvdaniaLaengsschnittColumns spalte, bool lastElem = false)
        {
            Vector2 bottomRight = GetCellLowerRightPoint();

            double paddingRight = DrawingManager.Measurements.TextHeight;
            Vector3D fliesszeitRightRow = new Vector3D(bottomRight.X - paddingRight, bottomRight.Y + DrawingManager.TextHoehenFaktor, 0);

            var text = GetFliesszeitColText(spalte);

            if (DrawingManager.MeasureMode)
            {
                DrawingManager.Measurements.SchachtCellHeight = System.Math.Max(MeasureText(text).Width, DrawingManager.Measurements.SchachtCellHeight);
            }

            // Columns that do not match a flow-time case return null, so no text is added for
            // them.
            if (!string.IsNullOrEmpty(text))
            {
                drawCalls.Add(new TextDrawCall(text, fliesszeitRightRow, null, 90));
            }
        }

        /// <summary>
        /// Returns flow-time text from the results per run for the current pipe, or the dash when
        /// it is missing. Unknown flow-time columns return null instead of the dash, and the caller
        /// then draws nothing.
        /// </summary>
        private string GetFliesszeitColText(EEvdaniaLaengsschnittColumns spalte)
        {
            if (IsSkipColumn(spalte, DrawingManager.CurrentElement.GetType()))
            {
                return _cellContentNA;
            }

            // Direct cast, as in GetKantenColText; a node-only element would fail here.
            var kante = (KanteDO)DrawingManager.CurrentElement;

            switch (spalte)
            {
                case EEvdaniaLaengsschnittColumns.HydrFliesszeit:
                    var rohrFliesszeit = kante as RohrDO;
                    if (rohrFliesszeit == null)
                    {
                        return _cellContentNA;
                    }

                    var results = DrawingManager.ResultsManager.GetRohrResults(rohrFliesszeit, EEvdaniaLaengsschnittColumns.HydrFliesszeit);

                    if (results.Count == 0)
                    {
                        return _cellContentNA;
                    }

                    return GetFliesszeitColText(results);

                case EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelleMin2:
                    var rohrFliesszeit2 = kante as RohrDO;
                    if (rohrFliesszeit2 == null)
                    {
                        return _cellContentNA;
                    }

                    var geschResultsMax = DrawingManager.ResultsManager.GetRohrResults(rohrFliesszeit2, EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelleMin2);

                    if (geschResultsMax.Count == 0)
                    {
                        return _cellContentNA;
                    }

                    return GetFliesszeitColText(geschResultsMax);

                case EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelle3:
                    var rohrFliesszeit3 = kante as RohrDO;
                    if (rohrFliesszeit3 == null)
                    {
                        return _cellContentNA;
                    }

                    var geschResults2 = DrawingManager.ResultsManager.GetRohrResults(rohrFliesszeit3, EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelle3);

                    if (geschResults2.Count == 0)
                    {
                        return _cellContentNA;
                    }

                    return GetFliesszeitColText(geschResults2);

                case EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelleMax:
                    var rohrFliesszeit1 = kante as RohrDO;
                    if (rohrFliesszeit1 == null)
                    {
                        return _cellContentNA;
                    }

                    var geschResultsMin1 = DrawingManager.ResultsManager.GetRohrResults(rohrFliesszeit1, EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelleMax);

                    if (geschResultsMin1.Count == 0)
                    {
                        return _cellContentNA;
                    }

                    return GetFliesszeitColText(geschResultsMin1);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Draws the water level at both end nodes in one call, the front node at the left edge and
        /// the back node at the right, so unlike the node columns it needs no extra pass for the
        /// last edge.
        /// </summary>
        private void DrawWasserstandColContent(DrawCalls drawCalls, EEvdaniaLaengsschnittColumns spalte, bool lastElem = false)
        {
            Vector2 bottomLeft = GetCellLowerLeftPoint();
            Vector2 bottomRight = GetCellLowerRightPoint();

            KnotenDO knoten = DrawingManager.KnotenVorneRef;
            KnotenDO knotenHinten = DrawingManager.KnotenHintenRef;

            Vector3D wasserstandLeftRow = new Vector3D(bottomLeft.X, bottomLeft.Y + DrawingManager.Konfiguration.Texthoehe, 0);
            Vector3D wasserstandRightRow = new Vector3D(bottomRight.X - DrawingManager.Measurements.TextHeight, bottomRight.Y + DrawingManager.Konfiguration.Texthoehe, 0);

            // Returns all the text that is displayable for the Wasserstand column, if no values could be found
            // it will instead show "-".
            var textVorne = GetWasserstandColText(knoten, spalte);
            // Texts that resolve to an empty string are still added as draw calls here, unlike in
            // CreateText.
            var textHinten = GetWasserstandColText(knotenHinten, spalte);

            if (DrawingManager.MeasureMode)
            {
                DrawingManager.Measurements.SchachtCellHeight = System.Math.Max(MeasureText(textHinten).Width, DrawingManager.Measurements.SchachtCellHeight);
                DrawingManager.Measurements.SchachtCellHeight = System.Math.Max(MeasureText(textVorne).Width, DrawingManager.Measurements.SchachtCellHeight);
            }

            TextDrawCall upper = new TextDrawCall(textVorne, wasserstandLeftRow, null, 90);
            TextDrawCall lower = new TextDrawCall(textHinten, wasserstandRightRow, null, 90);
            drawCalls.Add(upper);
            drawCalls.Add(lower);
        }

        /// <summary>
        /// Node water levels come from the result set for this column. The skip test again uses the
        /// current element's type, so the dash here means the column does not apply to that
        /// element.
        /// </summary>
        private string GetWasserstandColText(KnotenDO knoten, EEvdaniaLaengsschnittColumns spalte)
        {
            if (IsSkipColumn(spalte, DrawingManager.CurrentElement.GetType()))
            {
                return _cellContentNA;
            }

            // Digits are within the digit range extracted from Attributbeschriftungsstil
            short digits = DrawingManager.ColumnAttributeHelper.GetDigits(spalte);
            string numberFormat = GetFloatingPointFormatString(digits);

            switch (spalte)
            {
                case EEvdaniaLaengsschnittColumns.HydrWasserstand3:
                case EEvdaniaLaengsschnittColumns.HydrWasserstand4:
                case EEvdaniaLaengsschnittColumns.HydrWasserstand5:
                case EEvdaniaLaengsschnittColumns.HydrWasserstand6:
                    // The four water-level columns share one lookup; the column value itself
                    // selects the result series.
                    var results = DrawingManager.ResultsManager.GetWasserstaendeAll(knoten, spalte);
                    if (results.Count == 0)
                    {
                        return _cellContentNA;
                    }

                    return GetColText(results, numberFormat);

                default:
                    return _cellContentNA;
            }
        }

        /// <summary>
        /// Formats flow times in seconds as hh:mm:ss, either the largest value only or one per run,
        /// joined by the same rules as GetColText.
        /// </summary>
        private string GetFliesszeitColText(Dictionary<int, double> values)
        {
            if (DrawingManager.LaengsschnittWrapper.UseMaximum)
            {
                // Callers have already returned the dash for an empty map, so Max always has
                // values here.
                var max = values.Values.Max();
                return SecondsToDateTime(max);
            }

            Dictionary<int, string> textValues = new Dictionary<int, string>();
            foreach (KeyValuePair<int, double> kvp in values)
            {
                textValues.Add(kvp.Key, SecondsToDateTime(kvp.Value));
            }

            return GetColText(textValues);
        }

        /// <summary>
        /// With UseMaximum set, only the largest value across runs is shown; otherwise each run is
        /// formatted and handed to the string overload for filtering and joining.
        /// </summary>
        private string GetColText(Dictionary<int, double> values, string strDecimalFormat)
        {
            if (DrawingManager.LaengsschnittWrapper.UseMaximum)
            {
                var max = values.Values.Max();
                return max.ToString(strDecimalFormat);
            }

            Dictionary<int, string> textValues = new Dictionary<int, string>();

            foreach (KeyValuePair<int, double> kvp in values)
            {
                textValues.Add(kvp.Key, kvp.Value.ToString(strDecimalFormat));
            }

            return GetColText(textValues);
        }

        /// <summary>
        /// Joins the values of runs that are flagged for the label table, in ascending run order,
        /// separated by " / ". Example: {2: "1.20", 1: "1.05", 3: "0.90"} with run 2 not flagged
        /// gives "1.05 / 0.90". If no run is flagged the result is an empty string, and CreateText
        /// then skips the text.
        /// </summary>
        private string GetColText(Dictionary<int, string> values)
        {
            string[] text = new string[values.Count];

            int counter = 0;
            foreach (int key in values.Keys.OrderBy(i => i))
            {
                // The key is narrowed to short to index the run table; every key in the map must
                // exist there.
                if (DrawingManager.LaengsschnittWrapper.Rechenlaeufe[(short)key].Schriftband)
                {
                    text[counter] = values[key];

                    counter++;
                }
            }

            // The array is sized for all values, but only the first counter entries were filled.
            return string.Join(" / ", text.Take(counter));
        }

        /// <summary>
        /// Height of the cell for the given column, enlarged by the internal cell padding.
        /// </summary>
        /// <returns></returns>
        protected double GetScaledCellHeight(EEvdaniaLaengsschnittColumns schriftbandColumn)
        {
            // Heights come from the shared Measurements, enlarged by 10 percent. Example: a text
            // 20 wide is stored as 22 by MeasureText and gives a cell height of 24.2.
            if (schriftbandColumn == EEvdaniaLaengsschnittColumns.SchachtNAME)
            {
                return DrawingManager.Measurements.SchachtNameCellHeight * _growBy;
            }
            else if (EvdaniaLaengsschnittColumnHelper.IsRohrColumn(schriftbandColumn))
            {
                return DrawingManager.Measurements.RohrCellHeight * _growBy;
            }
            else if (EvdaniaLaengsschnittColumnHelper.IsSchachtColumn(schriftbandColumn)
                 || EvdaniaLaengsschnittColumnHelper.IsWasserstandsColumn(schriftbandColumn)
                 || EvdaniaLaengsschnittColumnHelper.IsFliesszeitColumn(schriftbandColumn))
            {
                return DrawingManager.Measurements.SchachtCellHeight * _growBy;
            }
            else
            {
                // A column outside all known kinds gets a fixed height of 1 drawing unit.
                return 1;
            }
        }

        #endregion CREATING COLLECTION OF DRAWCALLS

        #region LEVEL CALCULATIONS

        /// <summary>
        /// Closed rectangle for the current row: lower left, upper left, upper right, lower right,
        /// then the first point again to close the outline. It spans the element along x and the
        /// row along y.
        /// </summary>
        private List<Vector3D> CreateCell()
        {
            return new List<Vector3D>()
            {
                new Vector3D(DrawingManager.Stationierung, verticalCellOffset, 0),
                new Vector3D(DrawingManager.Stationierung, verticalCellOffset + _currentCellHeight, 0),
                new Vector3D(DrawingManager.Stationierung + DrawingManager.ElementLaenge, verticalCellOffset + _currentCellHeight, 0),
                new Vector3D(DrawingManager.Stationierung + DrawingManager.ElementLaenge, verticalCellOffset, 0),
                new Vector3D(DrawingManager.Stationierung, verticalCellOffset, 0)
            };
        }

        /// <summary>
        /// Centre of the current cell; used both as the anchor for centred text and as the rotation
        /// centre.
        /// </summary>
        private Vector2 GetCellMidPoint()
        {
            return new Vector2(
                DrawingManager.Stationierung + DrawingManager.ElementLaenge / 2,
                verticalCellOffset + _currentCellHeight / 2);
        }

        /// <summary>
        /// Lower corners are at the row's bottom, verticalCellOffset; the rotated texts are raised
        /// from there by a text height.
        /// </summary>
        private Vector2 GetCellLowerLeftPoint()
        {
            return new Vector2(
                DrawingManager.Stationierung,
                verticalCellOffset);
        }

        private Vector2 GetCellLowerRightPoint()
        {
            return new Vector2(
                DrawingManager.Stationierung + DrawingManager.ElementLaenge,
                verticalCellOffset);
        }

        /// <summary>
        /// Adds one text draw call, or nothing when the text is null or empty. When both an entity
        /// and a property are given, a bound text is created that takes its value from the
        /// property, so the text string only decides whether anything is drawn; otherwise a fixed
        /// text is drawn. The optional centre point becomes a 3D point with z = 0.
        /// </summary>
        protected void CreateText(DrawCalls drawCalls,
            Vector2 insertionPoint, Vector2? centerPoint,
            int angle = 0, string text = null, EvdaniaObjektDO entity = null, PropertyInfo info = null)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            Vector3D? center = null;
            if (centerPoint.HasValue)
            {
                center = new Vector3D(centerPoint.Value.X, centerPoint.Value.Y, 0);
            }

            DrawCall text_;
            if (entity != null && info != null)
            {
                text_ = new BoundTextDrawCall(
                        entity,
                        info,
                        new Vector3D(insertionPoint.X, insertionPoint.Y, 0),
                        center,
                        angle);
            }
            else
            {
                text_ = new TextDrawCall(text, new Vector3D(
                        insertionPoint.X,
                        insertionPoint.Y,
                        0
                    ), center, angle);
            }
            drawCalls.Add(text_);
        }

        #endregion LEVEL CALCULATIONS

        #region TEXT ORIENTATION

        /// <summary>
        /// Centres text on a point in both directions, with measurements already enlarged by 10
        /// percent.
        /// </summary>
        protected Vector2 OffsetTextInsertionPointHorzVert(string text, Vector2 insertionPoint)
        {
            System.Windows.Size textBounds = MeasureText(text);
            // Just use the upleft corner as the insertion point
            // It has the area of the cell.
            return new Vector2(
                insertionPoint.X - textBounds.Width / 2,
                insertionPoint.Y + textBounds.Height / 2);
        }

        /// <summary>
        /// Centres horizontally only; the y coordinate is kept.
        /// </summary>
        protected Vector2 OffsetTextInsertionPointHorz(string text, Vector2 insertionPoint)
        {
            System.Windows.Size textBounds = MeasureText(text);
            // Just use the upleft corner as the insertion point
            // It has the area of the cell.
            return new Vector2(
                insertionPoint.X - textBounds.Width / 2,
                insertionPoint.Y);
        }

        /// <summary>
        /// Centres vertically only, raising the point by half the measured height.
        /// </summary>
        protected Vector2 OffsetTextInsertionPointVert(string text, Vector2 insertionPoint)
        {
            System.Windows.Size textBounds = MeasureText(text);
            // Just use the upleft corner as the insertion point
            // It has the area of the cell.
            return new Vector2(insertionPoint.X, insertionPoint.Y + textBounds.Height / 2);
        }

        protected Vector2 ApplyLeftPadding(Vector2 insertionPoint)
        {
            return new Vector2(PaddingText + insertionPoint.X, insertionPoint.Y);
        }

        #endregion TEXT ORIENTATION

        #region HATCHING

        /// <summary>
        /// Adds a translucent fill over the cell outline on even rows. The outline points are
        /// copied into a new list, so the hatch and the polyline do not share one list instance.
        /// </summary>
        protected void SchraffiereZeile(DrawCalls drawCalls, PolylineDrawCall pdc)
        {
            if (IsSchraffurRow)
            {
                List<Vector3D> cloned = new List<Vector3D>();
                for (int i = 0; i < pdc.DefiningGeometry.Count; ++i)
                {
                    cloned.Add(pdc.DefiningGeometry[i]);
                }

                // Turns the configured percentage into an inverted alpha. Example: 40 percent
                // gives 255 − round(0.4 × 255) = 255 − 102 = 153; 0 percent gives fully opaque,
                // 100 percent fully transparent.
                byte alpha = (byte)((255 - System.Math.Round((DrawingManager.Konfiguration.SchraffSchriftbandAlphaPcnt / 100.0) * 255)));
                Color color = Color.FromArgb(alpha, 255, 255, 255);

                // Without a configured colour the fill is white; with one, only its RGB parts are
                // kept and the computed alpha replaces its own.
                if (DrawingManager.Konfiguration.SchraffFarbeSchriftRGB.HasValue)
                {
                    System.Drawing.Color color_ = System.Drawing.Color.FromArgb(DrawingManager.Konfiguration.SchraffFarbeSchriftRGB.Value);
                    color = Color.FromArgb(alpha, color_.R, color_.G, color_.B);
                }

                HatchDrawCall hdc = new HatchDrawCall()
                {
                    DefiningGeometry = cloned,
                    SchraffurTyp = EEvdaniaLaengsschnittSchraffurTyp.Keine,
                    HatchColor = color
                };

                drawCalls.Add(hdc);
            }
        }

        #endregion HATCHING

        #region HELPERS

        /// <summary>
        /// Standard numeric format with group separators, e.g. 2 digits gives "N2", and 1234.5
        /// shows as "1,234.50" under an English culture.
        /// </summary>
        private string GetFloatingPointFormatString(int decimalPlaces)
        {
            return $"N{decimalPlaces}";
        }

        /// <summary>
        /// Circular profiles show the short name and height, e.g. "&lt;short&gt; 300"; other types
        /// add the width in brackets, converted by × 1000 (0.5 gives 500), or 0 when no width is
        /// known.
        /// </summary>
        private string GetProfilbeschreibung(RohrDO rohr, double hoehe)
        {
            string returnValue;

            var profiltyp = rohr.Profiltyp;
            if (profiltyp == EProfiltyp.Kreis)
            {
                returnValue = $"{KanteProfilDO.ProfilKuerzel(profiltyp, true)} {hoehe}";
            }
            else
            {
                double breite = 0;
                if (rohr.GetProfilBreite().HasValue)
                {
                    breite = rohr.GetProfilBreite().Value * 1000;
                }
                returnValue = $"{KanteProfilDO.ProfilKuerzel(profiltyp, true)} ({hoehe}/{breite})";
            }

            return returnValue;
        }

        /// <summary>
        /// Rounds to whole seconds, e.g. 3725.4 gives "01:02:05"; the hh part holds only the hours
        /// within a day, so durations of a day or more lose the day count.
        /// </summary>
        private string SecondsToDateTime(double seconds)
        {
            var t = new System.TimeSpan(0, 0, (int)System.Math.Round(seconds));
            return t.ToString("hh\\:mm\\:ss");
        }

        /// <summary>
        /// Measures with the configured font at the text height factor and enlarges both sizes by
        /// 10 percent, the same factor GetScaledCellHeight applies again to cell heights.
        /// </summary>
        protected System.Windows.Size MeasureText(string textContent)
        {
            System.Windows.Size size = MeasureAdapter.MeasureText(
                textContent,
                new System.Drawing.Font(DrawingManager.Konfiguration.Schriftart, (float)TextDrawCall.TexthoehenFaktor)
            );
            return new System.Windows.Size(size.Width * _growBy, size.Height * _growBy);
        }

        /// <summary>
        /// Lists the columns that have no meaning for special edge types and should show the dash.
        /// The match is by exact runtime type, so a subclass of one of these types is not matched.
        /// Types not listed, and columns not listed for a type, return false.
        /// </summary>
        private bool IsSkipColumn(EEvdaniaLaengsschnittColumns col, System.Type t)
        {
            if (t == typeof(WehrDO))
            {
                if (col == EEvdaniaLaengsschnittColumns.ProfBreit
                    || col == EEvdaniaLaengsschnittColumns.ProfLaenge
                    || col == EEvdaniaLaengsschnittColumns.KniSOHLGEFAELLE
                    || col == EEvdaniaLaengsschnittColumns.KniSOHLGEFAELLE2
                    || col == EEvdaniaLaengsschnittColumns.KniSOHLGEFAELLE3
                    || col == EEvdaniaLaengsschnittColumns.HydrWasserstand2
                    || col == EEvdaniaLaengsschnittColumns.HydrGeschVollf
                    || col == EEvdaniaLaengsschnittColumns.HydrDurchVollFuell
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeit
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelleMin2
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelle3
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelleMax)
                {
                    return true;
                }
            }
            else if (t == typeof(GrundSeitenauslassDO))
            {
                if (col == EEvdaniaLaengsschnittColumns.KniSOHLGEFAELLE
                    || col == EEvdaniaLaengsschnittColumns.KniSOHLGEFAELLE2
                    || col == EEvdaniaLaengsschnittColumns.KniSOHLGEFAELLE3
                    || col == EEvdaniaLaengsschnittColumns.HydrWasserstand2
                    || col == EEvdaniaLaengsschnittColumns.HydrGeschVollf
                    || col == EEvdaniaLaengsschnittColumns.HydrDurchVollFuell
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeit
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelleMin2
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelle3
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelleMax
                    || col == EEvdaniaLaengsschnittColumns.ProfLaenge)
                {
                    return true;
                }
            }
            else if (t == typeof(SchieberDO))
            {
                if (col == EEvdaniaLaengsschnittColumns.KniSOHLGEFAELLE
                    || col == EEvdaniaLaengsschnittColumns.KniSOHLGEFAELLE2
                    || col == EEvdaniaLaengsschnittColumns.KniSOHLGEFAELLE3
                    || col == EEvdaniaLaengsschnittColumns.HydrWasserstand2
                    || col == EEvdaniaLaengsschnittColumns.HydrGeschVollf
                    || col == EEvdaniaLaengsschnittColumns.HydrDurchVollFuell
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeit
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelleMin2
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelle3
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelleMax
                    || col == EEvdaniaLaengsschnittColumns.ProfLaenge)
                {
                    return true;
                }
            }
            else if (t == typeof(DrosselDO))
            {
                if (col == EEvdaniaLaengsschnittColumns.HydrWasserstand2
                    || col == EEvdaniaLaengsschnittColumns.HydrGeschVollf
                    || col == EEvdaniaLaengsschnittColumns.HydrDurchVollFuell
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeit
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelleMin2
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelle3
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelleMax
                    || col == EEvdaniaLaengsschnittColumns.ProfLaenge)
                {
                    return true;
                }
            }
            else if (t == typeof(HReglerDO))
            {
                // The two regulator types keep their length column, unlike the other special
                // types.
                if (col == EEvdaniaLaengsschnittColumns.HydrWasserstand2
                    || col == EEvdaniaLaengsschnittColumns.HydrGeschVollf
                    || col == EEvdaniaLaengsschnittColumns.HydrDurchVollFuell
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeit
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelleMin2
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelle3
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelleMax)
                {
                    return true;
                }
            }
            else if (t == typeof(QReglerDO))
            {
                if (col == EEvdaniaLaengsschnittColumns.HydrWasserstand2
                    || col == EEvdaniaLaengsschnittColumns.HydrGeschVollf
                    || col == EEvdaniaLaengsschnittColumns.HydrDurchVollFuell
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeit
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelleMin2
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelle3
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelleMax)
                {
                    return true;
                }
            }
            else if (t == typeof(PumpeDO))
            {
                if (col == EEvdaniaLaengsschnittColumns.HydrWasserstand2
                    || col == EEvdaniaLaengsschnittColumns.HydrGeschVollf
                    || col == EEvdaniaLaengsschnittColumns.HydrDurchVollFuell
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeit
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelleMin2
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelle3
                    || col == EEvdaniaLaengsschnittColumns.HydrFliesszeitGefaelleMax
                    || col == EEvdaniaLaengsschnittColumns.ProfLaenge)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Scales a vertical value by the manager's height factor, e.g. 2.5 with a factor of 10
        /// gives 25.
        /// </summary>
        protected double AdjustHeight(double height)
        {
            return height * DrawingManager.Hoehenfaktor;
        }

        #endregion HELPERS
    }
}
