using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Interface for one element which could produce an individalized context menu (most probably making visible, or invisible sub items)
    /// </summary>
    public interface IContextMenuProvider<T>
    {
        /// <summary>
        /// Returns individualised context menu strip for one element of type T
        /// </summary>
        /// <returns>corwesponding context menu strip</returns>
        ContextMenuStrip GetContextMenu(T element);
    }
}
