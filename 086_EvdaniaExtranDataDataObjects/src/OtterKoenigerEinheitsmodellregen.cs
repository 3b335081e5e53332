/*
 * Holds the Otter/Könige model rain as a fixed lookup table in which each of 14 event durations,
 * from 5 to 720 minutes, maps to a count of preceding rains and an array of per-interval
 * percentage shares. The table is built once by the static initializer. ModellregenStufen returns
 * that same dictionary instance, not a copy, so a change made through it reaches every caller.
 * Callers pick an entry by duration, then read its counts and shares through the nested type. A
 * duration between the keys, such as 25, has no entry, so indexing the dictionary with it throws
 * KeyNotFoundException.
 */
using System.Collections.Generic;

namespace Evdania.Extran.Data.DataObjects;

/// <summary>
/// Die Klasse OtterKoenigerEinheitsmodellregen beinhaltet alle wichtigen Werte zu den prozentualen Anteilen an der
/// Gesamtregenhöhe pro Zeitintervall aller Ereignisdauern nach Otter/Könige von 5 bis 720 Min.
/// </summary>
public class OtterKoenigerEinheitsmodellregen
{
    /// <summary>
    /// Die Tabellen beginnen bei 5 Minuten Intervall. Alle weiteren in Minuten-Teilstücken von 5 Minuten.
    /// Für die Ermittlung der benötigten Minutenstücke dient auch diese Variable.
    /// </summary>
    public static int IntervallBreite = 5;

    /// <summary>
    /// Das Differenzdictionary enthält zu jedem Eregnis die zugehörigen Regenwerte pro Intervall.
    /// <para>
    /// Key - Intervallregenhöhe in Min</para>
    /// <para>
    /// Value - Relative Regenhöhe in Prozentform - Objekt</para>
    /// </summary>
    private static readonly Dictionary<int, RelNiederschlagsHoeheFuerIntervalle>
        Stufen = new Dictionary<int, RelNiederschlagsHoeheFuerIntervalle>()
    {
        {5, new RelNiederschlagsHoeheFuerIntervalle(0,
            new[] { 100.0 })},//Einheitssintervall

        {10, new RelNiederschlagsHoeheFuerIntervalle(0,
            new[] { 50.0, 50.0})},//Einheitssintervall

        {15, new RelNiederschlagsHoeheFuerIntervalle(1,
            new[] { 2.049, 34.221, 38.370, 27.409, 8.279, 4.725, 2.816, 1.922, 1.412 })},

        {20, new RelNiederschlagsHoeheFuerIntervalle(1,
            new[] { 1.343, 24.738, 31.873, 28.152, 15.236, 5.407, 3.421, 2.254, 1.662, 1.226 })},

        {30, new RelNiederschlagsHoeheFuerIntervalle(1,
            new[] { 0.852, 14.150, 23.736, 24.518, 19.691, 12.150, 5.756, 3.092, 2.310, 1.690, 1.4, 1.109 })},

        {45, new RelNiederschlagsHoeheFuerIntervalle(1,
            new[] { 0.656, 7.316, 15.277, 19.373, 18.559, 14.551, 10.768, 7.068, 4.296, 2.793, 2.042, 1.590, 1.261,
                1.023, 0.844 })},

        {60, new RelNiederschlagsHoeheFuerIntervalle(1,
            new[] { 0.557, 4.9, 10.932,14.957, 15.658, 14.145, 11.077, 8.582, 6.637, 5.056, 3.586, 2.549,
                1.922, 1.494,1.246, 0.967, 0.815, 0.617 })},

        {90, new RelNiederschlagsHoeheFuerIntervalle(2,
            new[] { .139, .562, 2.158, 4.828, 7.393, 9.362, 11.367, 11.314, 10.267, 8.541, 7.365,
                5.889, 4.957, 4.001, 3.225, 2.76, 2.262, 1.769, 1.399, 1.144, .915, .795, .661, .485, .45, .406 })},

        {120, new RelNiederschlagsHoeheFuerIntervalle(2,
            new[] { .228, .516, 1.677, 3.232, 4.578, 5.535, 6.706, 7.617, 8.270, 8.323, 7.403, 6.675, 5.924,
                5.237, 4.536, 3.938, 3.478, 3.151, 2.779, 2.455, 2.066, 1.763, 1.496, 1.225, 1.024, .914, .78, .684, .536,
                .439, .370, .304, .261, .230 })},

        {180, new RelNiederschlagsHoeheFuerIntervalle(4,
            new[] { .061, .093, .190, .3, .752, 1.414, 1.78, 2.274, 2.887, 3.437, 4.06, 4.378, 4.760, 4.843, 5.027,
                5.002, 4.909, 4.732, 4.429, 4.122, 3.813, 3.567, 3.379, 3.264, 3.048, 2.854, 2.533, 2.488, 2.281,
                2.158, 1.983, 1.791, 1.628, 1.474, 1.202, .984, .842, .730, .631, .544, .449, .368, .318, .281, .254,
                .232, .211, .159, .135, .124, .112, .123
            })},

        {240, new RelNiederschlagsHoeheFuerIntervalle(5,
            new[] { .098, .109, .142, .278, .316, .579, .939, 1.083, 1.356, 1.602, 1.856, 2.063, 2.254, 2.524, 2.826,
                3.035, 3.215, 3.413, 3.488, 3.472, 3.479, 3.495, 3.406, 3.347, 3.134, 3.062, 2.989, 2.871, 2.797,
                2.815, 2.646, 2.549, 2.513, 2.38, 2.258, 2.159, 2.09, 1.986, 1.862, 1.796, 1.649, 1.575, 1.406, 1.282,
                1.174, .995, .856, .783, .702, .653, .595, .528, .463, .377, .303, .301, .250, .228, .218, .184, .186,
                .172, .165, .144, .127, .107, .099, .099, .089
            })},

        {360, new RelNiederschlagsHoeheFuerIntervalle(7,
            new[] { .074, .092, .124, .144, .219, .243, .282, .419, .48, .586, .643, .754, .865, .941, 1.030, 1.140,
                1.271, 1.388, 1.426, 1.508, 1.646, 1.640, 1.647, 1.705, 1.75, 1.867, 1.944, 1.979, 2.037, 2.057, 2.108,
                2.146, 2.14, 2.172, 2.18, 2.126, 2.125, 2.123, 2.076, 2.017, 1.969, 1.944, 1.883, 1.875, 1.886, 1.850,
                1.820, 1.754, 1.718, 1.692, 1.676, 1.609, 1.594, 1.578, 1.53, 1.472, 1.419, 1.422, 1.330, 1.308, 1.256,
                1.246, 1.186, 1.116, 1.020, .959, .945, .889, .834, .768, .736, .65, .571, .525, .489, .424, .392, .376,
                .359, .315, .256, .232, .222, .218, .197, .169, .160, .143, .137, .137, .11, .104, .097, .090, .075,
                .067, .062, .056, .049, .044, .039, .038, .036 })},

        {540, new RelNiederschlagsHoeheFuerIntervalle(11,
            new[] { .034, .039, .046, .068, .077, .091, .1, .120, .133, .161, .187, .280, .319, .331, .385, .435,
                .478, .514, .544, .587, .618, .651, .703, .700, .741, .803, .810, .883, .887, .926, .971, 1.011,
                1.012, 1.050, 1.046, 1.063, 1.079, 1.074, 1.087, 1.119, 1.160, 1.181, 1.221, 1.232, 1.234, 1.241,
                1.261, 1.279, 1.304, 1.280, 1.303, 1.318, 1.309, 1.310, 1.291, 1.312, 1.353, 1.325, 1.315, 1.310,
                1.280, 1.258, 1.281, 1.318, 1.314, 1.323, 1.318, 1.272, 1.287, 1.273, 1.233, 1.247, 1.216, 1.222,
                1.230, 1.199, 1.185, 1.147, 1.156, 1.122, 1.112, 1.102, 1.082, 1.038, 1.047, 1.025, .998, .978, .976,
                .942, .908, .892, .863, .864, .842, .853, .834, .79, .764, .733, .715, .699, .66, .623, .597, .573, .555,
                .511, .502, .468, .409, .395, .343, .331, .330, .315, .293, .265, .249, .227, .219, .204, .189, .173,
                .146, .142, .133, .113, .103, .094, .096, .095, .089, .081, .071, .068, .065, .061, .053, .051, .047,
                .046, .038, .038, .044, .043, .043, .039, .039, .037, .033, .030, .024, .026, .022
            })},

        {720, new RelNiederschlagsHoeheFuerIntervalle(14,
            new[] { .031,.029, .035, .039, .041, .039, .053, .075, .088, .092, .101, .104, .112, .126, .185, .202, .214, .226, .263, .275, .293, .325, .321, .325, .341, .356, .400, .413, .435,
                .444, .470, .51, .518, .541, .57, .583, .633, .628, .642, .677, .725, .721, .755, .784, .793, .790, .817, .826, .835, .829, .844, .832, .831, .871, .883, .875, .877, .889, .925,
                .924, .959, .968, .961, .977, .994, 1.002, .977, .975, .964, .984, .966, .970, .980, .976, .997, .985, .969, .977, .946, .932, .951, .944, .934, .950, .945, .957, .949, .931,
                .932, .928, .964, .972, .966, .944, .943, .925, .925, .942, .925, .902, .904, .912, .893, .878, .876, .866, .870, .894, .886, .864, .834, .819, .836, .816, .806, .820, .805,
                .795, .757, .742, .714, .695, .684, .695, .675, .648, .617, .613, .598, .583, .574, .559, .567, .566, .546, .515, .504, .52, .496, .471, .448, .422, .413, .418, .402, .367,
                .374, .354, .324, .307, .288, .265, .245, .227, .201, .191, .175, .170, .146, .132, .121, .110, .107, .104, .099, .092, .083, .082, .075, .080, .076, .066, .060, .058, .051,
                .051, .048, .048, .04, .038, .033, .030, .025, .022, .021, .021, .020, .016, .016, .015, .013, .011, .010, .010, .009, .006, .006, .005, .005, .006, .006, .006, .007, .005, .006,
                .005
            })},
    };

    /// <summary>
    /// Getter für Ereignisdauern und zugehörigen prozentualen Niederschlagsanteilen.
    /// <para>
    /// <para>
    /// Key - Intervallregenhöhe in Min</para>
    /// <para>
    /// Value - Relative Regenhöhe in Prozentform - Objekt</para>
    /// </para>
    /// </summary>
    public static Dictionary<int, RelNiederschlagsHoeheFuerIntervalle> ModellregenStufen => Stufen;

    /// <summary>
    /// Wraps one duration's row of the table: its count of preceding rains (AnzahlVorregen) and its
    /// share values, which can only be read by index. For the 10-minute entry, AnzahlVorregen is 0
    /// and the array is {50.0, 50.0}, so AnzahlInterval is 2 and this[1] returns 50.0. For the
    /// 60-minute entry, AnzahlVorregen is 1 and AnzahlInterval is 18. The shares are not normalised
    /// to one total: only the 5- and 10-minute rows add up to exactly 100, while the 15-minute row
    /// already exceeds 100 after its fourth value.
    /// </summary>
    public class RelNiederschlagsHoeheFuerIntervalle
    {
        /// <summary>
        /// Keeps the percentage shares in interval order, and its length is what AnzahlInterval
        /// reports. Being readonly fixes only which array is referenced, not its contents. An index
        /// outside 0 to Length-1 given to the indexer throws IndexOutOfRangeException; for example,
        /// this[2] fails on the two-value 10-minute row.
        /// </summary>
        private readonly double[] Werte;

        /// <summary>
        /// Konstruktor für einen Vorgängerregen (wenn AnzahlVorregen nicht gleich Null) oder kompletten Regen je
        /// Ereignisdauer.
        /// </summary>
        /// <param name="anzahlVorregen">Anzahl der Vorregen je Ereignisdauer</param>
        /// <param name="werte">Feld mit relativen Niederschlagsanteilen</param>
        public RelNiederschlagsHoeheFuerIntervalle(int anzahlVorregen, double[] werte)
        {
            // The constructor is the only place that assigns AnzahlVorregen, because its setter is
            // private and nothing else in the class writes it. The count is stored as given, with
            // no check against the array length, so the 720-minute row keeps its 14 alongside its
            // much longer array.
            AnzahlVorregen = anzahlVorregen;
            // The array is stored by reference rather than copied, so anyone still holding it
            // could change the shares later. The table sidesteps this by passing freshly created
            // array literals that nothing else references. A null array is accepted here and fails
            // with NullReferenceException only once AnzahlInterval or the indexer is used.
            Werte = werte;
        }

        /// <summary>
        /// Anzahl der Intervalle einer Ereignisdauer.
        /// </summary>
        public int AnzahlInterval => Werte.Length;

        /// <summary>
        /// Anzahl der Vorregen je Ereignisdauer.
        /// </summary>
        public int AnzahlVorregen { get; private set; }

        /// <summary>
        /// Indexzugriff auf die relativen Niederschlagsanteile.
        /// </summary>
        /// <param name="index">Laufindex</param>
        /// <returns>Relativer Niederschlagsanteil des Intervalls</returns>
        public double this[int index] => Werte[index];
    }
}
