/*
 * Carries the options for a Thiessen polygon command: the output layer, the catchment type,
 * filters for sewer types and transport lines, a calculation boundary and a progress bar. The
 * constructor sets NoFilter to true. Assigning FilterFlags clears it, so a consumer can tell
 * whether any flag-based filter was chosen. Haltungslaenge, Kanalart and Gruppe hold the criteria
 * that match those flags.
 */
namespace Evdania.Gips.ThiessenPolygonBuilder.UI
{
    using System;
    using Evdania.Extran.Data.DataObjects;
    using NetTopologySuite.Geometries;
    using Thiessen;
    using EGipsEinzugsflaechenTypExtended = global::Gips.Interface.EGipsEinzugsflaechenTypExtended;
    internal class CmdThiessenSettings
    {
        /// <summary>
        /// The values are powers of two so they can be combined, e.g. Haltungslaenge | Gruppe gives
        /// 5.
        /// </summary>
        [Flags]
        public enum FilterOn
        {
            Haltungslaenge = 1,
            Kanalart = 2,
            Gruppe = 4
        }

        private FilterOn _filterFlags;

        public CmdThiessenSettings()
        {
            NoFilter = true;
        }

        public bool AutoGenerateCatchment { get; set; }

        public bool NoFilter { get; private set; }

        public string ThiessenPolygonsOutputLayer { get; set; }

        public EGipsEinzugsflaechenTypExtended FlaechenTyp { get; set; }

        public bool FilterDoSW { get; set; }

        public bool FilterDoMW { get; set; }

        public bool FilterDoRW { get; set; }

        public bool TransportHaltungenIgnorieren { get; set; }

        public FilterOn FilterFlags
        {
            get => _filterFlags;
            set
            {
                _filterFlags = value;
                NoFilter = false;
            }
        }

        public EKanalart Kanalart { get; set; }

        public IThiessenProgressBar ProgressBar { get; set; }

        public double Haltungslaenge { get; set; }

        public string Gruppe { get; set; }

        public int EdgeLengthOffset { get; set; }

        public Polygon Berechnungsgrenze { get; set; }
    }
}
