/*
 * Three internal values: Error, Warning and None, in that order.
 */
namespace Evdania.Gui.Forms
{
    internal enum EFehlertyp
    {
        Error,
        Warning,
        None,
    }
}
