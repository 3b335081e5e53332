/*
 * Lists three sort modes for grouped items: Display, Value, Item.
 */
namespace Evdania.Gui.Controls
{
    public enum GroupItemSortModes
    {
        Display,
        Value,
        Item,
    }
}
