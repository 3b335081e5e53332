/*
 * Carries the options for one Thiessen polygon run: output layer, area type, sewer-type toggles,
 * filter criteria, a progress bar and a boundary polygon. Filtering starts disabled, and within
 * this class only the FilterFlags setter turns NoFilter off. NoFilter then stays false even if the
 * assigned flags are zero.
 */
using System;
using Gips.Interface;
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;

namespace Evdania.Gips.ThiessenPolygonBuilder.UI
{
    internal class CmdThiessenSettings
    {
        public CmdThiessenSettings()
        {
            NoFilter = true;
        }

        public bool AutoGenerateCatchment { get; set; }

        /// <summary>Whether the polygons made are assigned to their pipes (pipe areas), or left unassigned (catchments).</summary>
        public bool WithAssignment { get; set; }

        public bool NoFilter { get; private set; }

        /// <summary>
        /// The values are single bits, so criteria combine with bitwise OR; for example,
        /// Haltungslaenge | Gruppe gives 0x5.
        /// </summary>
        [Flags]
        public enum FilterOn
        {
            Haltungslaenge = 0x1,
            Kanalart = 0x2,
            Gruppe = 0x4,
        }

        public string ThiessenPolygonsOutputLayer { get; set; }
        public EGipsEinzugsflaechenTypExtended FlaechenTyp { get; set; }
        private FilterOn _filterFlags;

        public bool FilterDoSW { get; set; }
        public bool FilterDoMW { get; set; }
        public bool FilterDoRW { get; set; }
        public bool TransportHaltungenIgnorieren { get; set; }

        public FilterOn FilterFlags
        {
            get { return _filterFlags; }
            set
            {
                _filterFlags = value;
                // Once false, NoFilter has no path back to true, so a settings object cannot
                // return to unfiltered.
                NoFilter = false;
            }
        }
        public EKanalart Kanalart { get; set; }
        public Thiessen.IThiessenProgressBar ProgressBar { get; set; }


        public double Haltungslaenge { get; set; }
        public string Gruppe { get; set; }
        public int EdgeLengthOffset { get; set; }

        public Polygon Berechnungsgrenze { get; set; }

    }
}
