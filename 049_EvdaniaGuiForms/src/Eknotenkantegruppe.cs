/*
 * Four public values: Knoten, Kante, Gruppe and Flaeche, in order.
 */
namespace Evdania.Gui.Forms
{
    public enum EKnotenKanteGruppe
    {
        Knoten,
        Kante,
        Gruppe,
        Flaeche,
    }
}
