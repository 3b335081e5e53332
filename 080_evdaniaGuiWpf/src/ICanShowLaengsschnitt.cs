/*
 * Contract for anything that can be asked to show a Laengsschnitt.
 */
namespace evdania.Gui.Wpf;

public interface ICanShowLaengsschnitt
{
    void ShowLaengsschnitt();
}
