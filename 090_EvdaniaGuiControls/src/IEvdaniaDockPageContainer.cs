/*
 * Contract for a dock page host: it keeps a list of shown pages and supplies the docking settings,
 * the template tab and the dock.
 */
using C1.Win.Command;

namespace Evdania.Gui.Controls
{
  public interface IEvdaniaDockPageContainer
  {
    void AddToFensterliste(UcDockPage dockPage);
    void RemoveFromFensterliste(UcDockPage dockPage);

    bool SettingsShowMenueAktion { get; }
    bool SettingsMultipleDockingDialogs { get; }
    int SettingsDiagramDockHeight { get; }
    C1DockingTab DockTabVorlage { get; }
    C1CommandDock DockButton { get; }
  }
}
