using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;
using Teigha.Geometry;
using TopologySuite.Algorithm.ConstrainedDelauneyTriangulator;

#pragma warning disable 108,114,618

namespace Evdania.Gips.Einzugsflaechen
{
    /// <summary>
    /// Holds one pipe section's catchment share as a NetTopologySuite multipolygon and splits its
    /// area by a fixed degree of paving.
    /// </summary>
    internal class GipsHaltungsflacheMultiPolygon
    {
        RohrDO Haltung { get; }

        private MultiPolygon _haltungsflaeche;

        /// <summary>
        /// Erstellt ein GipsHaltungsflaeche-Objekt, das für die Einzugsgebietsberechnungen verwendet werden kann.
        /// </summary>
        /// <param name="haltungsflaeche">Fläche der Verschneindung des Einzugsgebiets mit der geometrischen Darstellung der Haltung</param>
        /// <param name="haltung">jeweilige Haltung</param>
        public GipsHaltungsflacheMultiPolygon(MultiPolygon haltungsflaeche, RohrDO haltung)
        {
            _haltungsflaeche = haltungsflaeche;

            Haltung = haltung;
        }

        /// <summary>
        /// Example: Area 2000 with befestigungsgrad 0.3 gives paved 600 and unpaved 1400. Area is
        /// taken unscaled, and a null shape yields 0 for both.
        /// </summary>
        public FlaechenGroesseBefUnbef BerechneBefUnbefFuerBefestigungsgrad(double befestigungsgrad)
        {
            double initialArea = _haltungsflaeche?.Area ?? 0;

            return new FlaechenGroesseBefUnbef(initialArea * befestigungsgrad, initialArea * (1.0 - befestigungsgrad));
        }
    }
}
