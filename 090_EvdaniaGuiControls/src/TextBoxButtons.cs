using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>The clear button inside ClearableTextBox.</summary>
    public class ClearButton : Button
    {
    }

    /// <summary>The button inside ButtonTextBox.</summary>
    public class ButtonX : Button
    {
    }
}
