/*
 * Lists three column caption height factors: Einfach, Doppelt and Dreifach.
 */
namespace Evdania.Gui.Forms;

public enum ColumnCaptionHeightFaktor
{
    Einfach,
    Doppelt,
    Dreifach
}
