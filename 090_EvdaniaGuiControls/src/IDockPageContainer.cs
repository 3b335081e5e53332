/*
 * Extends IFrmMain with C1 docking controls and three settings: diagram dock height, multiple
 * docking dialogs, and menu action display.
 */
using C1.Win.Command;
using HEManagerInterface;

namespace Evdania.Gui.Controls
{
    public interface IDockPageContainer : IFrmMain
    {
        C1CommandDock DockBottom { get; }
        C1DockingTab DockTabVorlage { get; }
        int SettingsDiagramDockHeight { get; }
        bool SettingsMultipleDockingDialogs { get; }
        bool SettingsShowMenueAktion { get; }
    }
}
