/*
 * Callback type that receives the collection of current physical domains.
 */
namespace Evdania.Gui.Controls.CrossSectionChart
{
    internal delegate void OnPhysicalExtentChanged(IDomain2dCollection currentPhysicalDomains);
}
