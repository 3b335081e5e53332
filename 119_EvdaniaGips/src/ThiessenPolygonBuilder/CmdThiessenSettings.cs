using Autodesk.AutoCAD.Geometry;
using Gips.Interface;
using Evdania.Gips.Core.Importer.PolygonCreators;
using NetTopologySuite.Geometries;
using System.Collections.Generic;
using System.Threading;
using Evdania.Gui.Controls;

namespace Evdania.Gips.ThiessenPolygonBuilder
{
    public partial class CmdThiessenSettings
    {
        /// <summary>
        /// Set by the dialog from the radio buttons: true means the boundary is generated
        /// automatically, false means Berechnungsgrenze is used instead.
        /// </summary>
        public bool AutoGenerateCatchment { get; set; }

        /// <summary>
        /// Offset of voronoi cells that are extended to the boundary
        /// (this avoids automatically created points from occurring in the network)
        /// </summary>
        public int EdgeLengthOffset { get; set; }

        /// <summary>
        /// Closed boundary picked in the drawing; null when nothing valid was picked, and only
        /// meaningful when AutoGenerateCatchment is false.
        /// </summary>
        public Polygon Berechnungsgrenze { get; set; }

        /// <summary>
        /// Only read when FilterFlags contains Gruppe; can be null if no group was selected in the
        /// combo box.
        /// </summary>
        public string Gruppe { get; set; }

        public EGipsEinzugsflaechenTypExtended FlaechenTyp { get; set; }

        /// <summary>
        /// Only read when FilterFlags contains Haltungslaenge; stays 0 if the entered text did not
        /// parse.
        /// </summary>
        public double Haltungslaenge { get; set; }

        /// <summary>
        /// Fortschrittsanzeige, wird von Berechnung aus keinen Methoden gefüllt (das ist ja in der sich auch
        /// im GIPS selber ablaufenden Thread, während die Berechnung im extra-Thread macht).
        /// </summary>
        public GipsThiessenProgressBar ProgressBar { get; set; }

        public double MaxAreaPolygon { get; set; }

        public bool BerechnungAbbrechen { get; set; }

        public bool CreateNewEinzugsflaeche { get; set; }

        public string ThiessenPolygonsOutputLayer { get; set; }

        public List<int> ExcludedHaltungenList { get; set; }

        /// <summary>
        ///     Thievsenpolygone auf Haltungen mit dem Attribut Loeschmarkiert = true werden nicht berücksichtigt
        /// </summary>
        public bool IgnoreHaltungenLoeschmarkiert { get; set; }

        public bool TransportHaltungenIgnorieren { get; set; }

        /// <summary>
        ///     Wichtige Information für die Aktualisierung der Progressbar, falls man bekannt machen möchte, dass ein
        ///     Task allm Anfang (bei diesem Schritt/zu diesem Prozentwert beginnt).
        /// </summary>
        public int ProgressBarStartPercent { get; set; }

        /// <summary>
        ///     s.o.
        /// </summary>
        public int ProgressBarEndPercent { get; set; }

        /// <summary>
        ///     Zum Abschicken von Nachrichten von der GIPS API in den Thread.
        /// </summary>
        public SynchronizationContext SynchronizationContext { get; set; }

        /// <summary>
        ///     Es kann sein, dass man das Ergebnis verkleinere oder ganz entfernen möchte, weil man bestimmte Knoten überhaupt nicht im Output haben möchte. Mit dieser Liste können solche Knoten ausgeschlossen werden.
        /// </summary>
        public List<string> ExcludedKnotenList { get; set; }

        /// <summary>
        /// Flags accumulate with |=; the dialog only ever adds flags and never clears them.
        /// </summary>
        public FilterOn FilterFlags { get; set; }

        /// <summary>
        /// The three channel-type switches are only set when FilterFlags contains Kanalart and
        /// otherwise stay false.
        /// </summary>
        public bool FilterDoRW { get; set; }

        public bool FilterDoSW { get; set; }

        public bool FilterDoMW { get; set; }
    }
}
