/*
 * Contract for reading the names of the currently selected node and link.
 */
namespace Evdania.Gui.Forms
{
    public interface INetzansichtSelectedNodeAndLink
    {
        string GetSelectedNodeName();

        string GetSelectedLinkName();
    }
}
