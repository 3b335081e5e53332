/*
 * Which set of buttons an assistant window shows.
 */
namespace evdania.Gui.Wpf.ViewModels.Assistenten;

public enum WindowButtons
{
    SchliessenHilfe,
    OkAbbrechenHilfe
}
