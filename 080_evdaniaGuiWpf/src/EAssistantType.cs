/*
 * Kinds of assistant dialog accepted by ShowModalAssistDialog.
 */
namespace evdania.Gui.Wpf;

public enum EAssistantType
{
    Abflusskonzentrationsparameter,
}
