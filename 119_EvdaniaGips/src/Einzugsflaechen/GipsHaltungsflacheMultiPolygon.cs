/*
 * Splits the area of an optional NetTopologySuite MultiPolygon by a Befestigungsgrad; a null
 * MultiPolygon gives (0, 0), and grad 0.25 on area 100 gives (25, 75).
 */
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;

namespace Evdania.Gips.Einzugsflaechen;

#nullable enable

/// <summary>
/// Fasst die Berechnungs-MultiPolygone zusammen, die eine GIPS-Haltungsflaeche erzeugt
/// </summary>
internal class GipsHaltungsflacheMultiPolygon(MultiPolygon? haltungsflaeche, RohrDO haltung)
{
    private MultiPolygon? _haltungsflaeche = haltungsflaeche;

    private RohrDO Haltung { get; } = haltung;

    public FlaechenGroesseBefUnbef BerechneBefUnbefFuerBefestigungsgrad(double befestigungsgrad)
    {
        var flaeche = _haltungsflaeche?.Area ?? 0;

        return new FlaechenGroesseBefUnbef(flaeche * befestigungsgrad, flaeche * (1 - befestigungsgrad));
    }
}
