/*
 * Holds one application-wide update trigger for text bindings, defaulting to PropertyChanged.
 */
namespace evdania.Gui.Wpf.CustomBehaviour;

using System.Windows.Data;

public static class UpdateSourceTriggers
{
    public static UpdateSourceTrigger UpdateSourceTriggerText
    {
        get;set;
    } = UpdateSourceTrigger.PropertyChanged;
}
