/*
 * Read-only profile parameters: Geometrie1 and Profiltyp are always present, while Geometrie2 to
 * Geometrie4, SonderprofilId and SchieberOeffnungsweite may be null.
 */
using Evdania.Extran.Simulation;

namespace Evdania.Gui.Controls
{
    public interface IKanteProfilParameters
    {
        double Geometrie1 { get; }
        double? Geometrie2 { get; }
        double? Geometrie3 { get; }
        double? Geometrie4 { get; }
        EProfiltyp Profiltyp { get; }
        int? SonderprofilId { get; }
        double? SchieberOeffnungsweite { get; }
    }
}
