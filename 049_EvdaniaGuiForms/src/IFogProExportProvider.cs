/*
 * Supplies an IFogProExport; unlike the action provider, its result is not nullable.
 */
namespace Evdania.Gui.Forms
{
    public interface IFogProExportProvider
    {
        IFogProExport GetFogProExport();
    }
}
