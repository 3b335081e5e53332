/*
 * Contract with one method, AdaptForFogPro, which takes no arguments and returns nothing.
 */
namespace Evdania.Gui.Forms
{
    public interface IAdaptableDialog
    {
        void AdaptForFogPro();
    }
}
