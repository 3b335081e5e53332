/*
 * Kinds of list a combo box can be filled with, passed to GetGipsComboBoxListItems.
 */
namespace evdania.Gui.Wpf.Controls;

public enum GipsComboBoxTypeEnum
{
    LineType,
    TextStyle,
    Block
}
