using System.Windows.Input;

namespace evdania.Hub.UI.Util;

/// <summary>
/// One action offered on a product tile: its text, its icon, its kind and, for
/// <see cref="CommonActionType.RunParameter"/>, the command it runs.
/// </summary>
public class CommonAction
{
    public string ActionText { get; set; } = string.Empty;

    public object? Icon { get; set; }

    public CommonActionType ActionType { get; set; }

    public ICommand? Parameter { get; set; }
}
